/*
 * Converts between comma-joined strings and ArrayLists, tracks a single pending reply, and
 * receives remote commands. ReturnInfo starts in the busy state (6). StartTimer arms an optional
 * timeout. The first IntReturn write of a new value signals the event and stops the timer, which
 * releases a thread blocked in WaitEvent. StdAppRecv is a MarshalByRefObject, so its Send* methods
 * run in the process that hosts it. Each one switches the thread culture to en-US, optionally
 * strips outer double quotes or splits the parameter with StringToArrayList, and then raises a
 * matching static event. Every instance shares those static events.
 */
using System;
using System.Collections;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Timer = System.Timers.Timer;

namespace AppMgrRemote
{
    //-------------------------------------------------------------------------
    // Remote library
    //-------------------------------------------------------------------------
    public class RemoteLib
    {
        /// <summary>
        /// Joins the items with "," and adds no quoting or escaping. A null or empty item still
        /// gets its separator, so ["a", null, "b"] gives "a,,b". Any element that is not a string
        /// throws InvalidCastException.
        /// </summary>
        public static void ArrayListToString(ArrayList param, out string stringParam)
        {
            // The out parameter must be assigned before the null check, so a null list yields ""
            // rather than leaving the value unset.
            stringParam = "";
            if (param == null)
                return;

            for (int c = 0; c < param.Count; c++)
            {
                if (param[c] != null && ((string)param[c]).Length > 0)
                    stringParam += (string)param[c];
                // The separator is written after every item except the last, even when that item
                // added no text.
                if ((c + 1) < param.Count)
                    stringParam += ",";
            }
        }

        /// <summary>
        /// Splits on commas that are outside quotes. Quote and backslash characters are kept in the
        /// item text, because each item is a substring of the input. For example, a,"b,c",d gives
        /// [a, "b,c", d] with the quotes still present. A null input throws on .Length.
        /// </summary>
        public static void StringToArrayList(string stringParam, out ArrayList arrayListParam)
        {
            arrayListParam = new ArrayList();

            // Either a double or a single quote toggles this flag, so one kind can close the
            // other. With an unclosed quote, the rest of the input becomes a single item.
            bool dqFlag = false;
            // Set by an unescaped backslash. It only stops the next character from toggling quotes
            // or starting another escape. An escaped comma outside quotes still splits, because
            // that comma lands in the else branch and the flag is cleared first.
            bool escFlag = false;
            // Start index of the item currently being collected. It moves just past each splitting
            // comma.
            int beginIdx = 0;
            for (int c = 0; c < stringParam.Length; c++)
            {
                if ((stringParam[c] == '\"' || stringParam[c] == '\'') && escFlag == false)
                {
                    if (dqFlag == true)
                        dqFlag = false;
                    else
                        dqFlag = true;
                }
                else if (stringParam[c] == '\\' && escFlag == false)
                    escFlag = true;
                else
                {
                    escFlag = false;

                    if (stringParam[c] == ',' && dqFlag == false)
                    {
                        // A leading comma or two adjacent commas produce an empty item, so ",a"
                        // gives ["", "a"].
                        if (beginIdx == c)
                            arrayListParam.Add("");
                        else
                        {
                            string item = stringParam.Substring(beginIdx, c - beginIdx);
                            arrayListParam.Add(item);
                        }

                        beginIdx = c + 1;
                    }
                }
            }

            // Adds the last item after the loop. An empty input returns an empty list instead of
            // [""]. A trailing comma gives a trailing empty item, so "a," becomes ["a", ""].
            if (stringParam.Length > 0)
            {
                if (beginIdx == stringParam.Length)
                    arrayListParam.Add("");
                else
                {
                    string item = stringParam.Substring(beginIdx, stringParam.Length - beginIdx);
                    arrayListParam.Add(item);
                }
            }
        }
    }

    //-------------------------------------------------------------------------
    // For using standard application
    //-------------------------------------------------------------------------
    // Class to manage return value
    public class ReturnInfo
    {
        /// <summary>
        /// Starts at 6 and is changed by the first IntReturn write of a value other than 6.
        /// </summary>
        private int m_Return;
        /// <summary>
        /// Result payload. Unlike the other state, it is read and written without the lock.
        /// </summary>
        private object m_Result;
        /// <summary>
        /// Signalled when a return value is stored. WaitEvent sets it to null afterwards, so a
        /// later Set is skipped by the null check in the setter.
        /// </summary>
        private AutoResetEvent m_Event;
        private string m_Receiver;
        /// <summary>
        /// Optional timeout timer. It is null when no positive timeout was given, and again after
        /// StopTimer has disposed it.
        /// </summary>
        private Timer m_Timer;

        public int IntReturn
        {
            get
            {
                lock (this)
                {
                    return m_Return;
                }
            }
            set
            {
                lock (this)
                {
                    // A value is accepted only while the stored value is still 6. Once anything
                    // else is stored, later writes are ignored, so the first reply or timeout
                    // result wins. Writing 6 itself signals the event but leaves the field open to
                    // another write.
                    if (m_Return == 6)
                    {
                        m_Return = value;
                        if (m_Event != null)
                            m_Event.Set();
                        // StopTimer takes the same lock again. Monitor locks are reentrant, so
                        // this nested call does not block.
                        StopTimer();
                    }
                }
            }
        }
        public object ObjResult
        {
            get
            {
                return m_Result;
            }
            set
            {
                m_Result = value;
            }
        }
        public AutoResetEvent Event
        {
            get
            {
                lock (this)
                {
                    return m_Event;
                }
            }
            // Replacing the event under the lock keeps the setter's null check and Set consistent
            // with this new value.
            set
            {
                lock (this)
                {
                    m_Event = value;
                }
            }
        }

        /// <summary>
        /// Fixed by the constructor. Nothing in this class reads it.
        /// </summary>
        public string Receiver
        {
            get { return m_Receiver; }
        }

        public Timer Timer
        {
            get { return m_Timer; }
            // Assigned without the lock. StopTimer later stops and disposes whatever timer is held
            // here.
            set { m_Timer = value; }
        }

        // Constructors
        public ReturnInfo(string receiver)
        {
            m_Return = 6;       // 6:BUSY
            m_Result = null;
            m_Event = new AutoResetEvent(false);
            m_Receiver = receiver;
        }

        /// <summary>
        /// The timeout is in milliseconds, because it becomes Timer.Interval. The timer is created
        /// but not started, so StartTimer must be called. It keeps firing the callback on
        /// thread-pool threads until StopTimer runs, since AutoReset is left at its default of
        /// true. Zero or a negative timeout creates no timer.
        /// </summary>
        public ReturnInfo(string receiver, ElapsedEventHandler callback, int timeout)
        {
            m_Return = 6;       // 6:BUSY
            m_Result = null;
            m_Event = new AutoResetEvent(false);
            m_Receiver = receiver;
            if (timeout > 0)
            {
                m_Timer = new Timer();
                m_Timer.Elapsed += callback;
                m_Timer.Interval = timeout;
            }
            else
                m_Timer = null;
        }

        /// <summary>
        /// Blocks with no time limit until the event is set. If IntReturn was already set, the
        /// AutoResetEvent is still signalled and WaitOne returns at once. Call it at most once: the
        /// event is nulled afterwards, so a second call throws NullReferenceException.
        /// </summary>
        public void WaitEvent()
        {
            m_Event.WaitOne();
            lock (this)
            {
                m_Event = null;
            }
        }

        /// <summary>
        /// Does nothing when no timer was configured or after StopTimer has disposed it.
        /// </summary>
        public void StartTimer()
        {
            lock (this)
            {
                if (m_Timer != null)
                    m_Timer.Start();
            }
        }

        /// <summary>
        /// Safe to call repeatedly, because the timer is nulled after Dispose. A stopped timer
        /// cannot be restarted through StartTimer.
        /// </summary>
        public void StopTimer()
        {
            lock (this)
            {
                if (m_Timer != null)
                {
                    m_Timer.Stop();
                    m_Timer.Dispose();
                    m_Timer = null;
                }
            }
        }
    }

    // Class to receive remote command
    public class StdAppRecv : MarshalByRefObject
    {
        // Delegate
        public delegate int RcCmdHandler(string sender);
        /// <summary>
        /// The remaining delegates add one or two strings, or a command name with a split argument
        /// list.
        /// </summary>
        public delegate int RcCmdHandlerString(string sender, string param);
        public delegate int RcCmdHandler2String(string sender, string param, string param2);
        public delegate int RcCmdHandlerExtStringArray(string sender, string cmd, ArrayList param);
        /// <summary>
        /// The query handler returns its data through the out parameter. SendQryExt passes that
        /// data back to the remote caller.
        /// </summary>
        public delegate int RcQryHandlerExt(string sender, string cmd, ArrayList param, out object result);

        // Event
        public static event RcCmdHandler CmdReady;
        /// <summary>
        /// Like CmdReady, every event is static, so handlers that the host registers once serve
        /// whichever StdAppRecv instance remoting creates.
        /// </summary>
        public static event RcCmdHandler CmdRemote;
        public static event RcCmdHandler CmdRelease;
        public static event RcCmdHandler CmdAbort;
        public static event RcCmdHandlerString CmdWndStat;
        public static event RcCmdHandlerString CmdDisplay;
        public static event RcCmdHandlerString CmdRemDisp;
        public static event RcCmdHandlerString CmdSystem;
        public static event RcCmdHandlerString CmdPreset;
        public static event RcCmdHandlerString CmdSvPrm;
        public static event RcCmdHandler2String CmdRcPrm;
        public static event RcCmdHandler CmdLocal;
        public static event RcCmdHandler CmdTerminate;
        public static event RcCmdHandlerExtStringArray CmdExt;
        public static event RcQryHandlerExt QryExt;
        public static event RcCmdHandler CmdCancel;
        public static event RcCmdHandler CmdWarmUp;
        public static event RcCmdHandler CmdEndWarmUp;
        public static event RcCmdHandler CmdCls;
        public static event RcCmdHandler CmdLockPanelKey;
        public static event RcCmdHandler CmdUnlockPanelKey;
        public static event RcCmdHandlerString CmdCloseSubWnd;
        public static event RcCmdHandlerString CmdRmtLangMode;
        public static event RcCmdHandlerString CmdMeasResMode;

        // Constructor
        public StdAppRecv()
        {
            // none
        }

        // Method (called from client)
        public int SendCmdReady(string sender, string receiver)
        {
            // Application.CurrentCulture sets the current thread's culture. Each remote call may
            // arrive on a different thread, so every Send* method repeats this before invoking its
            // handler, giving handlers en-US number and date formatting.
            System.Globalization.CultureInfo cul = new System.Globalization.CultureInfo("en-US");
            System.Windows.Forms.Application.CurrentCulture = cul;

            // Stays 1 when no handler is attached or when the handler throws, because the empty
            // catch discards the exception.
            int ret = 1;
            // With several handlers attached, the value returned by the last handler invoked
            // becomes ret.
            if (CmdReady != null)
                try
                {
                    ret = CmdReady(sender);
                }
                catch
                {
                }

            return ret;
        }

        public int SendCmdRemote(string sender, string receiver)
        {
            System.Globalization.CultureInfo cul = new System.Globalization.CultureInfo("en-US");
            System.Windows.Forms.Application.CurrentCulture = cul;

            int ret = 1;
            if (CmdRemote != null)
                try
                {
                    // Same pattern as SendCmdReady: en-US culture, then the handler, with 1 on no
                    // handler or an exception.
                    ret = CmdRemote(sender);
                }
                catch
                {
                }

            return ret;
        }

        public int SendCmdRelease(string sender, string receiver)
        {
            System.Globalization.CultureInfo cul = new System.Globalization.CultureInfo("en-US");
            System.Windows.Forms.Application.CurrentCulture = cul;

            int ret = 1;
            if (CmdRelease != null)
                try
                {
                    ret = CmdRelease(sender);
                }
                catch
                {
                }

            return ret;
        }

        public int SendCmdAbort(string sender, string receiver)
        {
            System.Globalization.CultureInfo cul = new System.Globalization.CultureInfo("en-US");
            System.Windows.Forms.Application.CurrentCulture = cul;

            int ret = 1;
            if (CmdAbort != null)
                try
                {
                    ret = CmdAbort(sender);
                }
                catch
                {
                }

            return ret;
        }

        public int SendCmdWndStat(string sender, string receiver, string param)
        {
            System.Globalization.CultureInfo cul = new System.Globalization.CultureInfo("en-US");
            System.Windows.Forms.Application.CurrentCulture = cul;

            int ret = 1;
            if (CmdWndStat != null)
                try
                {
                    // Removes one pair of surrounding double quotes, so "Main" becomes Main. An
                    // empty or null param, or a lone " character, makes this line throw. In this
                    // method, that or any handler exception returns 4 instead of 1.
                    if (param[0] == '\"' && param[param.Length - 1] == '\"')
                        param = param.Substring(1, param.Length - 2);
                    ret = CmdWndStat(sender, param);
                }
                catch
                {
                    ret = 4;        // 4: NOT AVAILABLE or not found
                }

            return ret;
        }

        public int SendCmdDisplay(string sender, string receiver, string param)
        {
            System.Globalization.CultureInfo cul = new System.Globalization.CultureInfo("en-US");
            System.Windows.Forms.Application.CurrentCulture = cul;

            int ret = 1;
            if (CmdDisplay != null)
                try
                {
                    // Same quote stripping as SendCmdWndStat, but a failure here leaves ret at 1.
                    if (param[0] == '\"' && param[param.Length - 1] == '\"')
                        param = param.Substring(1, param.Length - 2);
                    ret = CmdDisplay(sender, param);
                }
                catch
                {
                }

            return ret;
        }

        public int SendCmdRemDisp(string sender, string receiver, string param)
        {
            System.Globalization.CultureInfo cul = new System.Globalization.CultureInfo("en-US");
            System.Windows.Forms.Application.CurrentCulture = cul;

            int ret = 1;
            if (CmdRemDisp != null)
                try
                {
                    if (param[0] == '\"' && param[param.Length - 1] == '\"')
                        param = param.Substring(1, param.Length - 2);
                    ret = CmdRemDisp(sender, param);
                }
                catch
                {
                }

            return ret;
        }

        public int SendCmdSystem(string sender, string receiver, string param)
        {
            System.Globalization.CultureInfo cul = new System.Globalization.CultureInfo("en-US");
            System.Windows.Forms.Application.CurrentCulture = cul;

            int ret = 1;
            if (CmdSystem != null)
                try
                {
                    // Quote stripping as in SendCmdWndStat. An empty or null param throws and is
                    // caught, returning 1.
                    if (param[0] == '\"' && param[param.Length - 1] == '\"')
                        param = param.Substring(1, param.Length - 2);
                    ret = CmdSystem(sender, param);
                }
                catch
                {
                }

            return ret;
        }

        public int SendCmdPreset(string sender, string receiver, string param)
        {
            System.Globalization.CultureInfo cul = new System.Globalization.CultureInfo("en-US");
            System.Windows.Forms.Application.CurrentCulture = cul;

            int ret = 1;
            if (CmdPreset != null)
                try
                {
                    // Unlike most string commands, param is passed through with any quotes left in
                    // place.
                    ret = CmdPreset(sender, param);
                }
                catch
                {
                }

            return ret;
        }

        public int SendCmdSvPrm(string sender, string receiver, string param)
        {
            System.Globalization.CultureInfo cul = new System.Globalization.CultureInfo("en-US");
            System.Windows.Forms.Application.CurrentCulture = cul;

            int ret = 1;
            if (CmdSvPrm != null)
                try
                {
                    // Strips outer double quotes before the handler sees the parameter. Failures
                    // are swallowed with ret left at 1.
                    if (param[0] == '\"' && param[param.Length - 1] == '\"')
                        param = param.Substring(1, param.Length - 2);
                    ret = CmdSvPrm(sender, param);
                }
                catch
                {
                }

            return ret;
        }

        public int SendCmdRcPrm(string sender, string receiver, string param)
        {
            System.Globalization.CultureInfo cul = new System.Globalization.CultureInfo("en-US");
            System.Windows.Forms.Application.CurrentCulture = cul;

            int ret = 1;
            if (CmdRcPrm != null)
                try
                {
                    // Quotes are stripped first and the remainder is then split. For example,
                    // "a,b" becomes a,b and then ["a", "b"], so the handler gets "a" and "b".
                    // Fewer than two items throws and returns 1, and any extra items are ignored.
                    if (param[0] == '\"' && param[param.Length - 1] == '\"')
                        param = param.Substring(1, param.Length - 2);
                    ArrayList sArray;
                    RemoteLib.StringToArrayList(param, out sArray);
                    ret = CmdRcPrm(sender, (string)sArray[0], (string)sArray[1]);
                }
                catch
                {
                }

            return ret;
        }

        public int SendCmdLocal(string sender, string receiver)
        {
            System.Globalization.CultureInfo cul = new System.Globalization.CultureInfo("en-US");
            System.Windows.Forms.Application.CurrentCulture = cul;

            int ret = 1;
            if (CmdLocal != null)
                try
                {
                    ret = CmdLocal(sender);
                }
                catch
                {
                }

            return ret;
        }

        public int SendCmdTerminate(string sender, string receiver)
        {
            System.Globalization.CultureInfo cul = new System.Globalization.CultureInfo("en-US");
            System.Windows.Forms.Application.CurrentCulture = cul;

            int ret = 1;
            if (CmdTerminate != null)
                try
                {
                    // No parameter is involved. Only handler exceptions can reach the catch.
                    ret = CmdTerminate(sender);
                }
                catch
                {
                }

            return ret;
        }

        public int SendCmdCancel(string sender, string receiver)
        {
            System.Globalization.CultureInfo cul = new System.Globalization.CultureInfo("en-US");
            System.Windows.Forms.Application.CurrentCulture = cul;

            int ret = 1;
            if (CmdCancel != null)
                try
                {
                    ret = CmdCancel(sender);
                }
                catch
                {
                }

            return ret;
        }

        public int SendCmdWarmUp(string sender, string receiver)
        {
            System.Globalization.CultureInfo cul = new System.Globalization.CultureInfo("en-US");
            System.Windows.Forms.Application.CurrentCulture = cul;

            int ret = 1;
            if (CmdWarmUp != null)
                try
                {
                    ret = CmdWarmUp(sender);
                }
                catch
                {
                }

            return ret;
        }

        public int SendCmdEndWarmUp(string sender, string receiver)
        {
            System.Globalization.CultureInfo cul = new System.Globalization.CultureInfo("en-US");
            System.Windows.Forms.Application.CurrentCulture = cul;

            int ret = 1;
            if (CmdEndWarmUp != null)
                try
                {
                    ret = CmdEndWarmUp(sender);
                }
                catch
                {
                }

            return ret;
        }

        public int SendCmdCls(string sender, string receiver)
        {
            System.Globalization.CultureInfo cul = new System.Globalization.CultureInfo("en-US");
            System.Windows.Forms.Application.CurrentCulture = cul;

            int ret = 1;
            if (CmdCls != null)
                try
                {
                    ret = CmdCls(sender);
                }
                catch
                {
                }

            return ret;
        }

        public int SendCmdLockPanelKey(string sender, string receiver)
        {
            System.Globalization.CultureInfo cul = new System.Globalization.CultureInfo("en-US");
            System.Windows.Forms.Application.CurrentCulture = cul;

            int ret = 1;
            if (CmdLockPanelKey != null)
                try
                {
                    // Panel lock and unlock follow the same no-argument pattern, each returning
                    // its own handler's value.
                    ret = CmdLockPanelKey(sender);
                }
                catch
                {
                }

            return ret;
        }

        public int SendCmdUnlockPanelKey(string sender, string receiver)
        {
            System.Globalization.CultureInfo cul = new System.Globalization.CultureInfo("en-US");
            System.Windows.Forms.Application.CurrentCulture = cul;

            int ret = 1;
            if (CmdUnlockPanelKey != null)
                try
                {
                    ret = CmdUnlockPanelKey(sender);
                }
                catch
                {
                }

            return ret;
        }

        public int SendCmdCloseSubWnd(string sender, string receiver, string param)
        {
            System.Globalization.CultureInfo cul = new System.Globalization.CultureInfo("en-US");
            System.Windows.Forms.Application.CurrentCulture = cul;

            int ret = 1;
            if (CmdCloseSubWnd != null)
                try
                {
                    // Like SendCmdPreset, the raw param is passed on without quote stripping.
                    ret = CmdCloseSubWnd(sender, param);
                }
                catch
                {
                }

            return ret;
        }

        public int SendCmdExt(string sender, string receiver, string cmd, string param)
        {
            System.Globalization.CultureInfo cul = new System.Globalization.CultureInfo("en-US");
            System.Windows.Forms.Application.CurrentCulture = cul;

            int ret = 1;
            if (CmdExt != null)
                try
                {
                    ArrayList arrayListParam;
                    // The parameter is split without stripping quotes first, so quoted items keep
                    // their quote characters. A null param throws inside the try and returns 1.
                    RemoteLib.StringToArrayList(param, out arrayListParam);
                    ret = CmdExt(sender, cmd, arrayListParam);
                }
                catch
                {
                }

            return ret;
        }

        public int SendQryExt(string sender, string receiver, string cmd, string param, out object result)
        {
            System.Globalization.CultureInfo cul = new System.Globalization.CultureInfo("en-US");
            System.Windows.Forms.Application.CurrentCulture = cul;

            int ret = 1;
            // Assigned up front so the out value is defined when no handler is attached. If a
            // handler assigns result and then throws, that value is still returned alongside 1.
            result = null;
            if (QryExt != null)
                try
                {
                    ArrayList arrayListParam;
                    RemoteLib.StringToArrayList(param, out arrayListParam);
                    ret = QryExt(sender, cmd, arrayListParam, out result);
                }
                catch
                {
                }

            return ret;
        }

        public int SendCmdRmtLangMode(string sender, string receiver, string param)
        {
            System.Globalization.CultureInfo cul = new System.Globalization.CultureInfo("en-US");
            System.Windows.Forms.Application.CurrentCulture = cul;

            int ret = 1;
            if (CmdRmtLangMode != null)
                try
                {
                    // Same outer-quote stripping as SendCmdWndStat, with failures leaving ret at
                    // 1.
                    if (param[0] == '\"' && param[param.Length - 1] == '\"')
                        param = param.Substring(1, param.Length - 2);
                    ret = CmdRmtLangMode(sender, param);
                }
                catch
                {
                }

            return ret;
        }

        public int SendCmdMeasResMode(string sender, string receiver, string param)
        {
            System.Globalization.CultureInfo cul = new System.Globalization.CultureInfo("en-US");
            System.Windows.Forms.Application.CurrentCulture = cul;

            int ret = 1;
            if (CmdMeasResMode != null)
                try
                {
                    // Same outer-quote stripping. Unlike in SendCmdWndStat, an exception here
                    // keeps the default of 1.
                    if (param[0] == '\"' && param[param.Length - 1] == '\"')
                        param = param.Substring(1, param.Length - 2);
                    ret = CmdMeasResMode(sender, param);
                }
                catch
                {
                }

            return ret;
        }
    }
}
