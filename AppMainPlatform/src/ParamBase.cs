/*
 * Holds a single value together with its default, a title and two lists of callbacks, and runs
 * those callbacks around each change. Setting BaseValue goes through a sameness check, the before
 * delegates (any of which can veto), the store, the OnParameterValueChanged hook and then the
 * after delegates. PresetRecallState switches the three Enable flags together, so a preset recall
 * can store values silently or ignore them entirely. The ParameterSet methods seed the value and
 * default directly and then call Initialize, which runs the after delegates once. A depth counter
 * shared across re-entrant DoAfterDelegates calls caps how deep after delegates may recurse.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace AppMainPlatform
{
    /// <summary>
    /// Holds one value with before and after callbacks. The Enable flags decide which steps of a
    /// set run.
    /// </summary>
    public class ParamBase
    {
        /// <summary>
        /// Passed as the first argument to every before and after delegate, and written into the
        /// after-delegate log text.
        /// </summary>
        private long m_Id;
        private string m_Title;
        /// <summary>
        /// Stored untyped: the numeric ParameterSet methods put a boxed long here and
        /// ParameterSetString puts a string.
        /// </summary>
        private object m_Value;
        private object m_Default;
        /// <summary>
        /// Entries are kept untyped and cast when invoked; a bad cast throws inside the try blocks,
        /// so it is logged like any other failure from a callback.
        /// </summary>
        private ArrayList m_BeforeFuncArray = new ArrayList(0);
        private ArrayList m_AfterFuncArray = new ArrayList(0);
        private bool m_Enabled = true;
        private bool m_SameSet = true;
        /// <summary>
        /// A limit of -1 means after delegates may re-enter without limit.
        /// </summary>
        private long m_LoopMax = -1;        // 処理回数制限 / loop maximum value (-1 : no limit)
        /// <summary>
        /// Counts how deeply DoAfterDelegates calls are nested. Any call that finishes its loop
        /// sets it back to 0, including a nested call.
        /// </summary>
        private long m_LoopCnt = 0;         // 処理カウント
        private bool m_EnableDelegate = true;
        private bool m_EnableNotifyChanged = true;
        private bool m_EnableValueChange = true;
        /// <summary>
        /// Starts as StateNone (0), which matches the initial true value of all three Enable flags.
        /// </summary>
        private PresetState m_PresetRecallState;

        #region Enum

        /// <summary>
        /// A combined value such as StateChangeValue | StateChangeEnvironment (3) matches neither
        /// case in the PresetRecallState switch and falls to default, so all three steps are
        /// enabled again.
        /// </summary>
        [Flags]
        public enum PresetState
        {
            StateNone = 0,
            StateChangeValue = 1,
            StateChangeEnvironment = 2
        }

        #endregion

        #region Property

        public long ID
        {
            get { return this.m_Id; }
            set { this.m_Id = value; }
        }

        public virtual string strTitle
        {
            get { return this.m_Title; }
            set { this.m_Title = value; }
        }

        /// <summary>
        /// The event is raised on every set, even when the value does not change.
        /// </summary>
        public virtual bool Enabled
        {
            get { return this.m_Enabled; }
            set
            {
                this.m_Enabled = value;
                this.RaiseParameterEnableChanged(value);
            }
        }

        public virtual bool SameSet
        {
            get { return this.m_SameSet; }
            set { this.m_SameSet = value; }
        }

        /// <summary>
        /// Equals compares boxed values by content, so a newly boxed 5L equals a stored 5L. A boxed
        /// int 5 does not equal a boxed long 5, so that set counts as a change.
        /// </summary>
        public virtual object BaseValue
        {
            get { return this.m_Value; }
            set
            {
                // A value equal to the current one is applied again only when SameSet is true.
                if ((this.BaseValue == null) || (!this.BaseValue.Equals(value)) || (this.BaseValue.Equals(value) && this.SameSet))
                {
                    // Any before delegate can veto the change; when delegates are off, the change
                    // is always applied.
                    if ((this.m_EnableDelegate && this.DoBeforeDelegates(value)) || !this.m_EnableDelegate)
                    {
                        // With EnableValueChange false, notification and after delegates still
                        // run. The hook receives the proposed value while m_Value keeps the old
                        // one.
                        if (this.m_EnableValueChange)
                        {
                            this.m_Value = value;
                        }
                        if (this.m_EnableNotifyChanged)
                        {
                            this.OnParameterValueChanged(value);
                        }
                        if (this.m_EnableDelegate)
                        {
                            // After delegates read BaseValue when they run, so they see the stored
                            // value, not necessarily the argument passed to the setter.
                            this.DoAfterDelegates();
                        }
                    }
                }
            }
        }

        public virtual object BaseDefault
        {
            get { return this.m_Default; }
            set { this.m_Default = value; }
        }

        public long LoopMax
        {
            get { return this.m_LoopMax; }
            set { this.m_LoopMax = value; }
        }

        public bool EnableDelegate
        {
            get { return this.m_EnableDelegate; }
            set { this.m_EnableDelegate = value; }
        }

        public bool EnableNotifyChanged
        {
            get { return this.m_EnableNotifyChanged; }
            set { this.m_EnableNotifyChanged = value; }
        }

        public bool EnableValueChange
        {
            get { return this.m_EnableValueChange; }
            set { this.m_EnableValueChange = value; }
        }

        public PresetState PresetRecallState
        {
            get { return this.m_PresetRecallState; }
            set
            {
                this.m_PresetRecallState = value;
                switch (this.m_PresetRecallState)
                {
                    // The value is stored, but no callbacks or notification run.
                    case PresetState.StateChangeValue:
                        this.m_EnableDelegate = false;
                        this.m_EnableNotifyChanged = false;
                        this.m_EnableValueChange = true;
                        break;
                    // Every step of the setter is off, so setting BaseValue has no effect in this
                    // state.
                    case PresetState.StateChangeEnvironment:
                        this.m_EnableDelegate = false;
                        this.m_EnableNotifyChanged = false;
                        this.m_EnableValueChange = false;
                        break;
                    // Covers StateNone and any combined flags, restoring normal sets.
                    default:
                        this.m_EnableDelegate = true;
                        this.m_EnableNotifyChanged = true;
                        this.m_EnableValueChange = true;
                        break;
                }
            }
        }
        #endregion

        public event ParameterEnableChangedEventHandler ParameterEnableChanged;
        public event DelegateCallExceptionEventHandler DelegateCallException;

        /// <summary>
        /// The value stays null until a ParameterSet method runs, which is why the BaseValue setter
        /// checks for null first.
        /// </summary>
        public ParamBase(long Id)
        {
            this.m_Id = Id;
        }

        /// <summary>
        /// Min, max and list are ignored here; subclasses use them.
        /// </summary>
        public virtual void ParameterSetList(string title, bool sameset, long defval, long min, long max, string[] list)
        {
            // The value is written straight to the field, skipping the before delegates and the
            // sameness check; Initialize then reports it to the after delegates.
            this.m_Value = defval;
            this.m_Default = defval;
            this.m_Title = title;
            this.m_SameSet = sameset;
            this.Initialize();
        }

        public virtual void ParameterSetListNum(string title, bool sameset, long defval, long min, long max, string[] list, long[] NumList)
        {
            this.m_Value = defval;
            this.m_Default = defval;
            this.m_Title = title;
            this.m_SameSet = sameset;
            this.Initialize();
        }

        public virtual void ParameterSetListUnique(string title, bool sameset, long defval, string[] list, long[] uniqueID, bool[] enable)
        {
            this.m_Value = defval;
            this.m_Default = defval;
            this.m_Title = title;
            this.m_SameSet = sameset;
            this.Initialize();
        }

        public virtual void ParameterSetNumDisp(string title, bool sameset, long defval, long reso, string unit)
        {
            this.m_Value = defval;
            this.m_Default = defval;
            this.m_Title = title;
            this.m_SameSet = sameset;
            this.Initialize();
        }

        /// <summary>
        /// Only the default is stored, and Initialize is not called, so no after delegates run.
        /// </summary>
        public virtual void ParameterSetUnitDisp(string title, bool sameset, long defval, long[] reso, string[] unit, ParamBase param, ParamBase inpedance)
        {
            this.m_Default = defval;
        }

        public virtual void ParameterSetNumVal(string title, bool sameset, long defval, long min, long max, long reso, string unit)
        {
            this.m_Value = defval;
            this.m_Default = defval;
            this.m_Title = title;
            this.m_SameSet = sameset;
            this.Initialize();
        }

        public virtual void ParameterSetUnitVal(string title, bool sameset, long defval, long min, long max, long[] reso, string[] unit, ParamBase param, ParamBase inpedance)
        {
            // Unlike the other ParameterSet methods, the value is left unset and Initialize is not
            // called.
            this.m_Default = defval;
            this.m_Title = title;
            this.m_SameSet = sameset;
        }

        public virtual void ParameterSetString(string title, bool sameset, string defval, long minlength, long maxlength, string disableletters)
        {
            this.m_Value = defval;
            this.m_Default = defval;
            this.m_Title = title;
            this.m_SameSet = sameset;
            this.Initialize();
        }

        /// <summary>
        /// Runs the after delegates regardless of EnableDelegate, so they fire even while a preset
        /// state has turned delegates off.
        /// </summary>
        public virtual void Initialize()
        {
            this.DoAfterDelegates();
        }

        public virtual string[] GetList()
        {
            return null;
        }

        public virtual string[] GetQryString()
        {
            return null;
        }

        #region NotificationEvent

        public void AddAfterNotification(AfterFuncDelegate DelegateFunc)
        {
            // Duplicates are allowed, and a delegate added twice runs twice.
            this.m_AfterFuncArray.Add(DelegateFunc);
        }

        public void SubtractAfterNotification(AfterFuncDelegate DelegateFunc)
        {
            // Only the first matching entry is removed. Delegate Equals compares the target object
            // and the method, so a new delegate built for the same method still matches.
            for (int i = 0; i < this.m_AfterFuncArray.Count; i++)
            {
                if (m_AfterFuncArray[i].Equals(DelegateFunc))
                {
                    this.m_AfterFuncArray.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// The count guards against recursion, since a callback that sets the value again re-enters
        /// here. Once the count passes LoopMax, the rest of the callbacks are skipped.
        /// </summary>
        public void DoAfterDelegates()
        {
            bool exceptionoccured = false;
            string exceptionstack = null;
            // The depth of this call: 1 for the outermost call, higher when a callback re-enters.
            long depth = ++this.m_LoopCnt;
            if (this.m_LoopMax != -1 && this.m_LoopCnt > this.m_LoopMax)
            {
                // The early return leaves the count raised for the enclosing calls; the outermost
                // call clears it.
                if (depth == 1)
                {
                    this.m_LoopCnt = 0;
                }
                return;
            }
            // Count is read on every pass, so a delegate added by a callback runs later in the
            // same loop.
            for (int i = 0; i < this.m_AfterFuncArray.Count; i++)
            {
                try
                {
                    ((AfterFuncDelegate)this.m_AfterFuncArray[i]).Invoke(this.m_Id, this.BaseValue);
                    // Example with LoopMax 2: the outer call is depth 1, a callback re-enters at
                    // depth 2, and that call's callback re-enters at depth 3, which exceeds 2 and
                    // returns with the count still at 3. Depth 2 then sees 3 > 2 here and returns,
                    // and depth 1 sees the same, clears the count and returns, so the whole chain
                    // stops.
                    if (this.m_LoopMax != -1 && this.m_LoopCnt > this.m_LoopMax)
                    {
                        if (depth == 1)
                        {
                            this.m_LoopCnt = 0;
                        }
                        return;
                    }
                }
                catch (Exception ex)
                {
                    LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.Dialog, this.ToString(), "[" + System.IO.Path.GetFileNameWithoutExtension(Application.ExecutablePath) + "]" + "DoAfterDelegates(ParamID = [" + this.ID.ToString() + "] -> " + ex.Message);
                    exceptionoccured = true;
                    // Only the stack trace of the latest failure is kept and reported.
                    exceptionstack = new string(ex.StackTrace.ToCharArray());
                }

                // Once one callback has failed, the flag stays set, so the exception event fires
                // again for every later callback in the loop.
                if (exceptionoccured && this.DelegateCallException != null)
                {
                    this.DelegateCallException(this.ID, exceptionstack);
                }
            }
            this.m_LoopCnt = 0;
        }

        public void AddBeforeNotification(BeforeFuncDelegate DelegateFunc)
        {
            this.m_BeforeFuncArray.Add(DelegateFunc);
        }

        public void SubtractBeforeNotification(BeforeFuncDelegate DelegateFunc)
        {
            for (int i = 0; i < this.m_BeforeFuncArray.Count; i++)
            {
                if (m_BeforeFuncArray[i].Equals(DelegateFunc))
                {
                    this.m_BeforeFuncArray.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Every before delegate runs, and a single false vetoes the change. An exception vetoes at
        /// once and skips the rest.
        /// </summary>
        public bool DoBeforeDelegates(object newvalue)
        {
            // With no before delegates registered, the change is allowed.
            bool ret = true;
            bool buffer;
            for (int i = 0; i < this.m_BeforeFuncArray.Count; i++)
            {
                try
                {
                    // Each delegate's result is cast to bool; a result that cannot be cast throws
                    // and counts as a veto through the catch.
                    buffer = (bool)((BeforeFuncDelegate)this.m_BeforeFuncArray[i]).Invoke(this.m_Id, newvalue);
                    if (buffer == false)
                    {
                        ret = buffer;
                    }
                }
                catch (Exception ex)
                {
                    LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.Dialog, this.ToString(), "DoBeforeDelegates -> " + ex.Message);
                    return false;
                }
            }
            return ret;
        }

        #endregion

        protected void RaiseParameterEnableChanged(bool value)
        {
            try
            {
                if (this.ParameterEnableChanged != null)
                {
                    // The sender is null and the event carries no new value; handlers must read
                    // Enabled.
                    this.ParameterEnableChanged(null, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.Dialog, this.ToString(), "RaiseParameterEnableChanged -> " + ex.Message);
            }
        }

        /// <summary>
        /// This always returns true, so callers get no validation from it.
        /// </summary>
        protected bool IsNumericValue(string value)
        {
            //帳尻合わせ
            return true;
        }

        /// <summary>
        /// Empty hook that receives the value passed to the setter; subclasses override it to react
        /// to changes.
        /// </summary>
        protected virtual void OnParameterValueChanged(object value)
        {
        }

        /// <summary>
        /// Sets the depth counter back to 0 from outside DoAfterDelegates.
        /// </summary>
        public void ResetLoopCount()
        {
            this.m_LoopCnt = 0;
        }
    }
}
