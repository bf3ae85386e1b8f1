/*
 * Passes requests from a named sender to a named receiver by calling whichever handler delegate is
 * assigned to one of the public fields, and turns the handler's int reply into a status. There are
 * three calling styles. Blocking calls start the handler with BeginInvoke and then wait in
 * EndInvoke. Fire-and-forget calls only start the handler and return 0. Waited calls register a
 * SingleEvent, start the handler with a callback that stores its result in that SingleEvent, and
 * then wait in WaitEvent with a time limit. Pending SingleEvents sit in one list guarded by the
 * instance lock, so CancelCmd or InterruptRcPrm can mark each with 6. A 6 coming back from a wait
 * also makes WaitEvent send CancelEvent.
 */
namespace AppMgrInterface
{
    using System;
    using System.Collections;

    /// <summary>
    /// Status values seen here: most Send methods return 1 when the needed handler field is null,
    /// and fire-and-forget starts return 0. The cancel paths store 6, and SendRcPrm returns 9 when
    /// interrupted. Any other value is whatever the handler returned.
    /// </summary>
    public class ConfigInterface
    {
        /// <summary>
        /// Backing flag for the Interrupt property, which takes the instance lock on every read and
        /// write.
        /// </summary>
        private bool m_Interrupt;
        /// <summary>
        /// SingleEvents of waited calls still in progress. CreateEvent adds them and RemoveEvent
        /// takes them out after the wait. CancelCmd and InterruptRcPrm walk the list to mark each
        /// one. ArrayList has no locking of its own, so each access in this class goes through
        /// lock(this).
        /// </summary>
        private ArrayList m_StackEvents;
        /// <summary>
        /// Wait limit for the WaitEvent overloads that take no explicit timeout. It is set to 60000
        /// in the constructor and passed to SingleEvent.Wait in the same units as the 0x493e0 and
        /// 0x249f0 limits used elsewhere.
        /// </summary>
        private int m_Timeout;
        /// <summary>
        /// These are public delegate fields, not C# events, so outside code assigns or replaces a
        /// handler directly. The Send methods call BeginInvoke on them, and BeginInvoke on a
        /// delegate with more than one target throws ArgumentException. Combining two handlers into
        /// one field with += therefore makes the matching Send method throw instead of calling
        /// either handler.
        /// </summary>
        public String5EventHandler UpdateRemoteAddrEvent;
        public StringEventHandler UpdateRemoteLanguageEvent;
        public String2EventHandler NotifyScpiErrorEvent;
        public StringEventHandler UpdateRemoteTerminatorEvent;
        public StringEventHandler ReqSvPrmEvent;
        public StringEventHandler ReqRcPrmEvent;
        public StringEventHandler LoadAppEvent;
        public StringEventHandler UnloadAppEvent;
        public VoidEventHandler NotifyCloseEvent;
        public StringEventHandler NotifyWndStatEvent;
        public VoidEventHandler ReqPresetEvent;
        public VoidEventHandler SysInitEvent;
        public StringEventHandler ReqMainteEvent;
        public VoidEventHandler NotifyLauncherMenuPosEvent;
        public VoidEventHandler RebootEvent;
        public VoidEventHandler ReqLocalModeEvent;
        public VoidEventHandler ActivateEvent;
        public VoidEventHandler FatalEvent;
        public StringEventHandler NotifyErrDlgEvent;
        public VoidEventHandler SessionEndEvent;
        public VoidEventHandler RemoteModeEvent;
        public VoidEventHandler LocalModeEvent;
        public StringEventHandler PresetEvent;
        public StringEventHandler SvPrmEvent;
        public StringEventHandler RcPrmEvent;
        public StringEventHandler ReqOpenEvent;
        public VoidEventHandler ReqCloseEvent;
        public StringEventHandler DisplayEvent;
        public StringEventHandler RemDispEvent;
        /// <summary>
        /// Shares the two-strings-plus-int result shape with PrintScreenEvent and SvcsvEvent. Each
        /// of the three has its own Send method and callback doing the same packing.
        /// </summary>
        public String2QryString2Int32EventHandler PrintEvent;
        public String2QryString2Int32EventHandler PrintScreenEvent;
        public String2EventHandler PmodEvent;
        public VoidEventHandler CancelEvent;
        public VoidEventHandler LoadLastPrmEvent;
        public CmdExtEventHandler CmdExtEvent;
        public QryExtEventHandler QryExtEvent;
        public QryStringEventHandler QryIdnEvent;
        public QryStringEventHandler QryPmodEvent;
        /// <summary>
        /// The bool is the bNormal flag from SendTerminate, passed through unchanged.
        /// </summary>
        public BoolEventHandler TerminateEvent;
        public StringEventHandler MainteEvent;
        public QryStringEventHandler QryUsbTypeNameEvent;
        public QryString5EventHandler QryRemoteAddrEvent;
        public StringEventHandler MeasResModeEvent;
        public QryStringEventHandler QryMeasResModeEvent;
        public VoidEventHandler LockPanelKeyEvent;
        public VoidEventHandler UnlockPanelKeyEvent;
        /// <summary>
        /// Called directly, not through BeginInvoke, by GetBeepMode, so it runs on the caller's
        /// thread.
        /// </summary>
        public VoidEventHandler GetBeepModeEvent;
        public StringEventHandler CheckRcPrmFileEvent;
        public VoidEventHandler CloseSubWndEvent;
        public StringEventHandler SetLangModeEvent;
        /// <summary>
        /// Shared by SendCardKeyEvent and SendHardKeyEvent, which hand it different kinds of third
        /// argument.
        /// </summary>
        public StringEventHandler GeneralEvent;
        public String2QryString2Int32EventHandler SvcsvEvent;
        /// <summary>
        /// Creates the pending list before any waited call can run, since CreateEvent adds to it
        /// without a null check.
        /// </summary>
        public ConfigInterface()
        {
            m_Timeout = 60000;
            m_StackEvents = new ArrayList();
        }

        /// <summary>
        /// Defaults sync to true, so the caller waits until the NotifyCloseEvent handler returns
        /// and gets its value.
        /// </summary>
        public int SendNotifyClose(string sender, string receiver)
        {
            return this.SendNotifyClose(sender, receiver, true);
        }

        /// <summary>
        /// With sync false the handler is still started on a pool thread but never joined. The
        /// method returns 0 at once, and neither the handler's reply nor an exception it throws
        /// reaches the caller. Example: a handler returning 3 gives 3 with sync true and 0 with
        /// sync false; no handler gives 1.
        /// </summary>
        public int SendNotifyClose(string sender, string receiver, bool sync)
        {
            int result = 1;
            if (this.NotifyCloseEvent != null)
            {
                IAsyncResult async = this.NotifyCloseEvent.BeginInvoke(sender, receiver, null, null);
                if (sync)
                {
                    result = this.NotifyCloseEvent.EndInvoke(async);
                }
                else
                {
                    result = 0;
                }
            }
            return result;
        }

        /// <summary>
        /// Starts the handler asynchronously and then blocks in EndInvoke at once, so the caller
        /// waits with no time limit for the handler's value. EndInvoke rethrows any exception the
        /// handler threw, so it surfaces here. Calls made this way do not register a SingleEvent,
        /// so CancelCmd cannot mark them.
        /// </summary>
        public int SendLoadApp(string sender, string receiver, string app)
        {
            int num = 1;
            if (this.LoadAppEvent != null)
            {
                IAsyncResult async = this.LoadAppEvent.BeginInvoke(sender, receiver, app, null, null);
                num = this.LoadAppEvent.EndInvoke(async);
            }
            return num;
        }

        /// <summary>
        /// Same blocking BeginInvoke and EndInvoke pair as SendLoadApp, here for UnloadAppEvent.
        /// </summary>
        public int SendUnloadApp(string sender, string receiver, string app)
        {
            int num = 1;
            if (this.UnloadAppEvent != null)
            {
                IAsyncResult async = this.UnloadAppEvent.BeginInvoke(sender, receiver, app, null, null);
                num = this.UnloadAppEvent.EndInvoke(async);
            }
            return num;
        }

        /// <summary>
        /// Fire-and-forget: 0 means only that a handler was present and started, not that it
        /// succeeded. The handler's own return value and exceptions are never collected because
        /// EndInvoke is not called.
        /// </summary>
        public int SendReqPreset(string sender, string receiver)
        {
            int result = 1;
            if (this.ReqPresetEvent != null)
            {
                this.ReqPresetEvent.BeginInvoke(sender, receiver, null, null);
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Same fire-and-forget pattern as SendReqPreset. The method can return before the
        /// SysInitEvent handler has finished.
        /// </summary>
        public int SendSysInit(string sender, string receiver)
        {
            int result = 1;
            if (this.SysInitEvent != null)
            {
                this.SysInitEvent.BeginInvoke(sender, receiver, null, null);
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Fire-and-forget; path reaches the handler as given, with no check here.
        /// </summary>
        public int SendReqSvPrm(string sender, string receiver, string path)
        {
            int result = 1;
            if (this.ReqSvPrmEvent != null)
            {
                this.ReqSvPrmEvent.BeginInvoke(sender, receiver, path, null, null);
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Unlike SendRcPrm, this start ignores the Interrupt flag and registers no SingleEvent, so
        /// neither CancelCmd nor InterruptRcPrm can affect it.
        /// </summary>
        public int SendReqRcPrm(string sender, string receiver, string path)
        {
            int result = 1;
            if (this.ReqRcPrmEvent != null)
            {
                this.ReqRcPrmEvent.BeginInvoke(sender, receiver, path, null, null);
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Blocking call as in SendLoadApp, passing wnd through and returning the handler's value.
        /// </summary>
        public int SendWndStat(string sender, string receiver, string wnd)
        {
            int num = 1;
            if (this.NotifyWndStatEvent != null)
            {
                IAsyncResult async = this.NotifyWndStatEvent.BeginInvoke(sender, receiver, wnd, null, null);
                num = this.NotifyWndStatEvent.EndInvoke(async);
            }
            return num;
        }

        /// <summary>
        /// Forwards the five settings in the same order in which SendQryRemoteAddr reads them back:
        /// usbfunc, usbtype, portno, term, lang. Blocks as in SendLoadApp.
        /// </summary>
        public int SendRemoteAddr(string sender, string receiver, string usbfunc, string usbtype, string portno, string term, string lang)
        {
            int num = 1;
            if (this.UpdateRemoteAddrEvent != null)
            {
                IAsyncResult async = this.UpdateRemoteAddrEvent.BeginInvoke(sender, receiver, usbfunc, usbtype, portno, term, lang, null, null);
                num = this.UpdateRemoteAddrEvent.EndInvoke(async);
            }
            return num;
        }

        /// <summary>
        /// Blocking call returning the UpdateRemoteLanguageEvent handler's value, or 1 when none is
        /// assigned.
        /// </summary>
        public int SendRemoteLanguage(string sender, string receiver, string lang)
        {
            int num = 1;
            if (this.UpdateRemoteLanguageEvent != null)
            {
                IAsyncResult async = this.UpdateRemoteLanguageEvent.BeginInvoke(sender, receiver, lang, null, null);
                num = this.UpdateRemoteLanguageEvent.EndInvoke(async);
            }
            return num;
        }

        /// <summary>
        /// Blocking call returning the UpdateRemoteTerminatorEvent handler's value, or 1 when none
        /// is assigned.
        /// </summary>
        public int SendRemoteTerminator(string sender, string receiver, string term)
        {
            int num = 1;
            if (this.UpdateRemoteTerminatorEvent != null)
            {
                IAsyncResult async = this.UpdateRemoteTerminatorEvent.BeginInvoke(sender, receiver, term, null, null);
                num = this.UpdateRemoteTerminatorEvent.EndInvoke(async);
            }
            return num;
        }

        public int SendReqMainte(string sender, string receiver, string param)
        {
            int num = 1;
            if (this.ReqMainteEvent != null)
            {
                IAsyncResult async = this.ReqMainteEvent.BeginInvoke(sender, receiver, param, null, null);
                num = this.ReqMainteEvent.EndInvoke(async);
                num = 0;
            }
            return num;
        }

        /// <summary>
        /// Blocking call returning the handler's value, or 1 when NotifyLauncherMenuPosEvent is
        /// null.
        /// </summary>
        public int NotifyLauncherMenuPos(string sender, string receiver)
        {
            int num = 1;
            if (this.NotifyLauncherMenuPosEvent != null)
            {
                IAsyncResult async = this.NotifyLauncherMenuPosEvent.BeginInvoke(sender, receiver, null, null);
                num = this.NotifyLauncherMenuPosEvent.EndInvoke(async);
            }
            return num;
        }

        /// <summary>
        /// Fire-and-forget on RebootEvent; the 0 returned says nothing about the handler's outcome.
        /// </summary>
        public int SendReboot(string sender, string receiver)
        {
            int result = 1;
            if (this.RebootEvent != null)
            {
                this.RebootEvent.BeginInvoke(sender, receiver, null, null);
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Fire-and-forget start of ReqLocalModeEvent, returning 0 as soon as it is started.
        /// </summary>
        public int SendReqLocalMode(string sender, string receiver)
        {
            int result = 1;
            if (this.ReqLocalModeEvent != null)
            {
                this.ReqLocalModeEvent.BeginInvoke(sender, receiver, null, null);
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Fire-and-forget start of ActivateEvent, returning 0 as soon as it is started.
        /// </summary>
        public int SendActivate(string sender, string receiver)
        {
            int result = 1;
            if (this.ActivateEvent != null)
            {
                this.ActivateEvent.BeginInvoke(sender, receiver, null, null);
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Fire-and-forget on FatalEvent; the caller continues at once with 0.
        /// </summary>
        public int SendFatal(string sender, string receiver)
        {
            int result = 1;
            if (this.FatalEvent != null)
            {
                this.FatalEvent.BeginInvoke(sender, receiver, null, null);
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Invokes the handler directly on the caller's thread rather than through BeginInvoke. The
        /// handler finishes before this returns, and any exception it throws propagates straight to
        /// the caller.
        /// </summary>
        public int SendSessionEnd(string sender, string receiver)
        {
            int result = 1;
            if (this.SessionEndEvent != null)
            {
                result = this.SessionEndEvent(sender, receiver);
            }
            return result;
        }

        /// <summary>
        /// Blocking call that passes param to NotifyErrDlgEvent and returns the handler's value.
        /// </summary>
        public int SendErrDlg(string sender, string receiver, string param)
        {
            int num = 1;
            if (this.NotifyErrDlgEvent != null)
            {
                IAsyncResult async = this.NotifyErrDlgEvent.BeginInvoke(sender, receiver, param, null, null);
                num = this.NotifyErrDlgEvent.EndInvoke(async);
            }
            return num;
        }

        /// <summary>
        /// Passes code and addstr to NotifyScpiErrorEvent and blocks for its value as in
        /// SendLoadApp.
        /// </summary>
        public int SendErrorEventQueue(string sender, string receiver, string code, string addstr)
        {
            int num = 1;
            if (this.NotifyScpiErrorEvent != null)
            {
                IAsyncResult async = this.NotifyScpiErrorEvent.BeginInvoke(sender, receiver, code, addstr, null, null);
                num = this.NotifyScpiErrorEvent.EndInvoke(async);
            }
            return num;
        }

        /// <summary>
        /// Blocking call returning the ReqOpenEvent handler's value, or 1 without a handler.
        /// </summary>
        public int SendReqOpen(string sender, string receiver, string param)
        {
            int num = 1;
            if (this.ReqOpenEvent != null)
            {
                IAsyncResult async = this.ReqOpenEvent.BeginInvoke(sender, receiver, param, null, null);
                num = this.ReqOpenEvent.EndInvoke(async);
            }
            return num;
        }

        /// <summary>
        /// Blocking call returning the ReqCloseEvent handler's value, or 1 without a handler.
        /// </summary>
        public int SendReqClose(string sender, string receiver)
        {
            int num = 1;
            if (this.ReqCloseEvent != null)
            {
                IAsyncResult async = this.ReqCloseEvent.BeginInvoke(sender, receiver, null, null);
                num = this.ReqCloseEvent.EndInvoke(async);
            }
            return num;
        }

        /// <summary>
        /// Blocking call returning the RemoteModeEvent handler's value, or 1 without a handler.
        /// </summary>
        public int SendRemoteMode(string sender, string receiver)
        {
            int num = 1;
            if (this.RemoteModeEvent != null)
            {
                IAsyncResult async = this.RemoteModeEvent.BeginInvoke(sender, receiver, null, null);
                num = this.RemoteModeEvent.EndInvoke(async);
            }
            return num;
        }

        /// <summary>
        /// Invokes LocalModeEvent synchronously on the caller's thread, so an exception from the
        /// handler reaches the caller.
        /// </summary>
        public int SendLocalMode(string sender, string receiver)
        {
            int result = 1;
            if (this.LocalModeEvent != null)
            {
                this.LocalModeEvent(sender, receiver);
            }
            return result;
        }

        /// <summary>
        /// Registers the new SingleEvent in m_StackEvents under the instance lock before the
        /// handler is started. A CancelCmd or InterruptRcPrm arriving at any point during the
        /// handler's run therefore finds it. Every waited Send method pairs this with a WaitEvent,
        /// whose RemoveEvent takes the entry out again.
        /// </summary>
        private SingleEvent CreateEvent()
        {
            SingleEvent result;
            lock (this)
            {
                result = new SingleEvent();
                m_StackEvents.Add(result);
            }
            return result;
        }
        /// <summary>
        /// Waited call: the SingleEvent goes to BeginInvoke as the state argument and comes back as
        /// ar.AsyncState in OnPresetCallback. WaitEvent then collects the result within m_Timeout.
        /// </summary>
        public int SendPreset(string sender, string receiver, string szDetail)
        {
            int result = 1;
            if (this.PresetEvent != null)
            {
                SingleEvent state = CreateEvent();
                this.PresetEvent.BeginInvoke(sender, receiver, szDetail, new AsyncCallback(this.OnPresetCallback), state);
                result = WaitEvent(state);
            }
            return result;
        }

        /// <summary>
        /// Runs on the pool thread after the handler finishes, so EndInvoke returns at once with
        /// the handler's value and rethrows its exception inside this callback. The value is stored
        /// in the SingleEvent that SendPreset is waiting on. This callback takes no lock, unlike
        /// the query callbacks.
        /// </summary>
        private void OnPresetCallback(IAsyncResult ar)
        {
            SingleEvent asyncState = (SingleEvent) ar.AsyncState;
            if (asyncState != null)
            {
                asyncState.RetVal = this.PresetEvent.EndInvoke(ar);
            }
        }

        /// <summary>
        /// Stores 6 as RetVal on each SingleEvent still registered. The loop holds the instance
        /// lock, so no entry can be added or removed during it. Blocking and fire-and-forget calls
        /// register nothing and are unaffected. Unlike InterruptRcPrm, this leaves Interrupt alone.
        /// </summary>
        public void CancelCmd()
        {
            lock (this)
            {
                for (int i = 0; i < m_StackEvents.Count; i++)
                {
                    SingleEvent event2 = (SingleEvent) m_StackEvents[i];
                    if (event2 != null)
                    {
                        event2.RetVal = 6;
                    }
                }
            }
        }

        /// <summary>
        /// Waited like SendPreset, but with the longer limit 0x493e0, which is 300000, instead of
        /// m_Timeout.
        /// </summary>
        public int SendSvPrm(string sender, string receiver, string path)
        {
            int result = 1;
            if (this.SvPrmEvent != null)
            {
                SingleEvent state = CreateEvent();
                this.SvPrmEvent.BeginInvoke(sender, receiver, path, new AsyncCallback(this.OnSvPrmCallback), state);
                result = WaitEvent(state, 0x493e0);
            }
            return result;
        }

        /// <summary>
        /// Same as OnPresetCallback, reading the reply of SvPrmEvent.
        /// </summary>
        private void OnSvPrmCallback(IAsyncResult ar)
        {
            SingleEvent asyncState = (SingleEvent) ar.AsyncState;
            if (asyncState != null)
            {
                asyncState.RetVal = this.SvPrmEvent.EndInvoke(ar);
            }
        }

        /// <summary>
        /// Holds the instance lock only while checking Interrupt and starting the call. The wait of
        /// up to 0x493e0 ms (300000 ms, which is 5 minutes) runs outside the lock, so CancelCmd,
        /// InterruptRcPrm and other calls can still reach this instance. Returns 9 when
        /// Interrupt is set on entry. Interrupt is always cleared on exit, even when it was not
        /// set.
        /// </summary>
        public int SendRcPrm(string sender, string receiver, string path)
        {
            int result = 1;
            SingleEvent state = null;
            // The Interrupt check, the registration and the start all happen in one lock hold.
            // InterruptRcPrm, which needs the same lock, therefore runs either wholly before them
            // or after the SingleEvent is in the list.
            lock (this)
            {
                // The Interrupt property locks on this again. Monitor locks are reentrant on the
                // same thread, so this does not deadlock.
                if (!this.Interrupt)
                {
                    // With no handler, state stays null, the wait is skipped and 1 is returned.
                    if (this.RcPrmEvent != null)
                    {
                        state = this.CreateEvent();
                        this.RcPrmEvent.BeginInvoke(sender, receiver, path, new AsyncCallback(this.OnRcPrmCallback), state);
                    }
                }
                else
                {
                    result = 9;
                }
            }
            // WaitEvent runs outside the lock; RemoveEvent takes the lock on its own. The event
            // was registered under the lock, so an interrupt from then on marks it.
            if (state != null)
            {
                result = this.WaitEvent(state, 0x493e0);
            }
            this.Interrupt = false;
            return result;
        }

        /// <summary>
        /// Same as OnPresetCallback, reading the reply of RcPrmEvent.
        /// </summary>
        private void OnRcPrmCallback(IAsyncResult ar)
        {
            SingleEvent asyncState = (SingleEvent) ar.AsyncState;
            if (asyncState != null)
            {
                asyncState.RetVal = this.RcPrmEvent.EndInvoke(ar);
            }
        }

        /// <summary>
        /// Marks each registered SingleEvent with 6, as CancelCmd does. Interrupt is set and
        /// cleared within the same lock hold as the loop, so no SendRcPrm can register or start in
        /// between.
        /// </summary>
        public void InterruptRcPrm()
        {
            lock (this)
            {
                this.Interrupt = true;
                for (int i = 0; i < m_StackEvents.Count; i++)
                {
                    SingleEvent event2 = (SingleEvent) m_StackEvents[i];
                    if (event2 != null)
                    {
                        event2.RetVal = 6;
                    }
                }
                this.Interrupt = false;
            }
        }

        /// <summary>
        /// Fire-and-forget start of CancelEvent with no status. WaitEvent calls this with sender
        /// "MGR" and receiver "CONFIG" when a wait ends with 6. With no handler it does nothing.
        /// </summary>
        public void SendCancel(string sender, string receiver)
        {
            if (this.CancelEvent != null)
            {
                this.CancelEvent.BeginInvoke(sender, receiver, null, null);
            }
        }

        /// <summary>
        /// Waited with 0x249f0, which is 150000 and half the 0x493e0 used by SendSvPrm and
        /// SendRcPrm. The handler receives only sender and receiver.
        /// </summary>
        public int SendLoadLastPrm(string sender, string receiver)
        {
            int result = 1;
            if (this.LoadLastPrmEvent != null)
            {
                SingleEvent state = this.CreateEvent();
                this.LoadLastPrmEvent.BeginInvoke(sender, receiver, new AsyncCallback(this.OnLoadLastPrmCallback), state);
                result = this.WaitEvent(state, 0x249f0);
            }
            return result;
        }

        /// <summary>
        /// Same as OnPresetCallback, reading the reply of LoadLastPrmEvent.
        /// </summary>
        private void OnLoadLastPrmCallback(IAsyncResult ar)
        {
            SingleEvent asyncState = (SingleEvent) ar.AsyncState;
            if (asyncState != null)
            {
                asyncState.RetVal = this.LoadLastPrmEvent.EndInvoke(ar);
            }
        }

        /// <summary>
        /// Waited call with the default m_Timeout, passing val through to DisplayEvent.
        /// </summary>
        public int SendDisplay(string sender, string receiver, string val)
        {
            int result = 1;
            if (this.DisplayEvent != null)
            {
                SingleEvent state = CreateEvent();
                this.DisplayEvent.BeginInvoke(sender, receiver, val, new AsyncCallback(this.OnDisplayCallback), state);
                result = WaitEvent(state);
            }
            return result;
        }

        /// <summary>
        /// Same as OnPresetCallback, reading the reply of DisplayEvent.
        /// </summary>
        private void OnDisplayCallback(IAsyncResult ar)
        {
            SingleEvent asyncState = (SingleEvent) ar.AsyncState;
            if (asyncState != null)
            {
                asyncState.RetVal = this.DisplayEvent.EndInvoke(ar);
            }
        }

        /// <summary>
        /// Waited call with the default m_Timeout on RemDispEvent.
        /// </summary>
        public int SendRemDisp(string sender, string receiver, string param)
        {
            int result = 1;
            if (this.RemDispEvent != null)
            {
                SingleEvent state = this.CreateEvent();
                this.RemDispEvent.BeginInvoke(sender, receiver, param, new AsyncCallback(this.OnRemDispCallback), state);
                result = this.WaitEvent(state);
            }
            return result;
        }

        /// <summary>
        /// Same as OnPresetCallback, reading the reply of RemDispEvent.
        /// </summary>
        private void OnRemDispCallback(IAsyncResult ar)
        {
            SingleEvent asyncState = (SingleEvent) ar.AsyncState;
            if (asyncState != null)
            {
                asyncState.RetVal = this.RemDispEvent.EndInvoke(ar);
            }
        }

        /// <summary>
        /// Waited call with the default m_Timeout on MainteEvent. Unlike SendReqMainte, it returns
        /// what the wait yields.
        /// </summary>
        public int SendMainte(string sender, string receiver, string param)
        {
            int result = 1;
            if (this.MainteEvent != null)
            {
                SingleEvent state = this.CreateEvent();
                this.MainteEvent.BeginInvoke(sender, receiver, param, new AsyncCallback(this.OnMainteCallback), state);
                result = this.WaitEvent(state);
            }
            return result;
        }

        /// <summary>
        /// Same as OnPresetCallback, reading the reply of MainteEvent.
        /// </summary>
        private void OnMainteCallback(IAsyncResult ar)
        {
            SingleEvent asyncState = (SingleEvent) ar.AsyncState;
            if (asyncState != null)
            {
                asyncState.RetVal = this.MainteEvent.EndInvoke(ar);
            }
        }

        /// <summary>
        /// Waited call with three results. The out and ref arguments given to BeginInvoke are not
        /// where the answer arrives. OnSvcsvCallback takes msg1, msg2 and nErrCode from EndInvoke,
        /// packs them into an ArrayList in that order and stores it with SetResult. This method
        /// then unpacks that list after WaitEvent.
        /// </summary>
        public int SendSvcsv(string sender, string receiver, string fname, string drive, out string msg1, out string msg2, ref int nErrCode)
        {
            int num = 1;
            // Receives the ArrayList stored by OnSvcsvCallback through WaitEvent's ref object
            // overload. If no object comes back it stays null, and the unpacking below is skipped.
            object result = null;
            msg1 = null;
            msg2 = null;
            if (this.SvcsvEvent != null)
            {
                SingleEvent state = this.CreateEvent();
                this.SvcsvEvent.BeginInvoke(sender, receiver, fname, drive, out msg1, out msg2, ref nErrCode, new AsyncCallback(this.OnSvcsvCallback), state);
                num = this.WaitEvent(state, ref result);
                if (result != null)
                {
                    ArrayList list = (ArrayList) result;
                    // An index is copied only while it is below Count. The list built in
                    // OnSvcsvCallback has three entries: string, string, boxed int.
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (i == 0)
                        {
                            msg1 = (string) list[0];
                        }
                        if (i == 1)
                        {
                            msg2 = (string) list[1];
                        }
                        if (i == 2)
                        {
                            // Unboxes the int that OnSvcsvCallback added; a different boxed type
                            // here would throw InvalidCastException.
                            nErrCode = (int) list[2];
                        }
                    }
                }
            }
            return num;
        }

        /// <summary>
        /// num starts at 0 only because a ref argument must be assigned; EndInvoke overwrites str,
        /// str2 and num with the handler's final values. The lock makes SetResult and the marking
        /// loops in CancelCmd and InterruptRcPrm run one at a time.
        /// </summary>
        private void OnSvcsvCallback(IAsyncResult ar)
        {
            string str;
            string str2;
            int num = 0;
            lock (this)
            {
                SingleEvent asyncState = (SingleEvent) ar.AsyncState;
                int retval = this.SvcsvEvent.EndInvoke(out str, out str2, ref num, ar);
                if (asyncState != null)
                {
                    ArrayList ret = new ArrayList();
                    ret.Add(str);
                    ret.Add(str2);
                    ret.Add(num);
                    asyncState.SetResult(retval, ret);
                }
            }
        }

        /// <summary>
        /// Same packing and unpacking as SendSvcsv, on PrintEvent with OnPrintCallback.
        /// </summary>
        public int SendPrint(string sender, string receiver, string fname, string drive, out string msg1, out string msg2, ref int nErrCode)
        {
            int num = 1;
            object result = null;
            msg1 = null;
            msg2 = null;
            if (this.PrintEvent != null)
            {
                SingleEvent state = this.CreateEvent();
                this.PrintEvent.BeginInvoke(sender, receiver, fname, drive, out msg1, out msg2, ref nErrCode, new AsyncCallback(this.OnPrintCallback), state);
                num = this.WaitEvent(state, ref result);
                if (result != null)
                {
                    ArrayList list = (ArrayList) result;
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (i == 0)
                        {
                            msg1 = (string) list[0];
                        }
                        if (i == 1)
                        {
                            msg2 = (string) list[1];
                        }
                        if (i == 2)
                        {
                            nErrCode = (int) list[2];
                        }
                    }
                }
            }
            return num;
        }

        /// <summary>
        /// Same as OnSvcsvCallback, reading PrintEvent's two strings and int into a three-entry
        /// list.
        /// </summary>
        private void OnPrintCallback(IAsyncResult ar)
        {
            string str;
            string str2;
            int num = 0;
            lock (this)
            {
                SingleEvent asyncState = (SingleEvent) ar.AsyncState;
                int retval = this.PrintEvent.EndInvoke(out str, out str2, ref num, ar);
                if (asyncState != null)
                {
                    ArrayList ret = new ArrayList();
                    ret.Add(str);
                    ret.Add(str2);
                    ret.Add(num);
                    asyncState.SetResult(retval, ret);
                }
            }
        }

        /// <summary>
        /// Same packing and unpacking as SendSvcsv, on PrintScreenEvent with OnPrintScreenCallback.
        /// </summary>
        public int SendPrintScreen(string sender, string receiver, string fname, string drive, out string msg1, out string msg2, ref int nErrCode)
        {
            int num = 1;
            object result = null;
            msg1 = null;
            msg2 = null;
            if (this.PrintScreenEvent != null)
            {
                SingleEvent state = this.CreateEvent();
                this.PrintScreenEvent.BeginInvoke(sender, receiver, fname, drive, out msg1, out msg2, ref nErrCode, new AsyncCallback(this.OnPrintScreenCallback), state);
                num = this.WaitEvent(state, ref result);
                if (result != null)
                {
                    ArrayList list = (ArrayList) result;
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (i == 0)
                        {
                            msg1 = (string) list[0];
                        }
                        if (i == 1)
                        {
                            msg2 = (string) list[1];
                        }
                        if (i == 2)
                        {
                            nErrCode = (int) list[2];
                        }
                    }
                }
            }
            return num;
        }

        /// <summary>
        /// Same as OnSvcsvCallback, for PrintScreenEvent.
        /// </summary>
        private void OnPrintScreenCallback(IAsyncResult ar)
        {
            string str;
            string str2;
            int num = 0;
            lock (this)
            {
                SingleEvent asyncState = (SingleEvent) ar.AsyncState;
                int retval = this.PrintScreenEvent.EndInvoke(out str, out str2, ref num, ar);
                if (asyncState != null)
                {
                    ArrayList ret = new ArrayList();
                    ret.Add(str);
                    ret.Add(str2);
                    ret.Add(num);
                    asyncState.SetResult(retval, ret);
                }
            }
        }

        /// <summary>
        /// Waited call with the default m_Timeout, passing format and inf as the two strings of
        /// String2EventHandler.
        /// </summary>
        public int SendPmod(string sender, string receiver, string format, string inf)
        {
            int result = 1;
            if (this.PmodEvent != null)
            {
                SingleEvent state = CreateEvent();
                this.PmodEvent.BeginInvoke(sender, receiver, format, inf, new AsyncCallback(this.OnPmodCallback), state);
                result = WaitEvent(state);
            }
            return result;
        }

        /// <summary>
        /// Same as OnPresetCallback, reading the reply of PmodEvent.
        /// </summary>
        private void OnPmodCallback(IAsyncResult ar)
        {
            SingleEvent asyncState = (SingleEvent) ar.AsyncState;
            if (asyncState != null)
            {
                asyncState.RetVal = this.PmodEvent.EndInvoke(ar);
            }
        }

        /// <summary>
        /// Waited call with the default m_Timeout on MeasResModeEvent.
        /// </summary>
        public int SendMeasResMode(string sender, string receiver, string mode)
        {
            int result = 1;
            if (this.MeasResModeEvent != null)
            {
                SingleEvent state = this.CreateEvent();
                this.MeasResModeEvent.BeginInvoke(sender, receiver, mode, new AsyncCallback(this.OnMeasResModeCallback), state);
                result = this.WaitEvent(state);
            }
            return result;
        }

        /// <summary>
        /// Unlike OnPresetCallback, stores the result while holding the instance lock, so it cannot
        /// interleave with CancelCmd marking the same SingleEvent.
        /// </summary>
        private void OnMeasResModeCallback(IAsyncResult ar)
        {
            lock (this)
            {
                SingleEvent asyncState = (SingleEvent) ar.AsyncState;
                if (asyncState != null)
                {
                    asyncState.RetVal = this.MeasResModeEvent.EndInvoke(ar);
                }
            }
        }

        /// <summary>
        /// The string reply comes back from EndInvoke in OnQryMeasResModeCallback, is stored with
        /// SetResult, and is handed back into result through WaitEvent's ref string overload.
        /// result is set to null first so it has a value when no handler is assigned.
        /// </summary>
        public int SendQryMeasResMode(string sender, string receiver, out string result)
        {
            int num = 1;
            result = null;
            if (this.QryMeasResModeEvent != null)
            {
                SingleEvent state = this.CreateEvent();
                this.QryMeasResModeEvent.BeginInvoke(sender, receiver, out result, new AsyncCallback(this.OnQryMeasResModeCallback), state);
                num = this.WaitEvent(state, ref result);
            }
            return num;
        }

        /// <summary>
        /// Reads the out string from EndInvoke and stores it with the status in one SetResult call,
        /// under the instance lock.
        /// </summary>
        private void OnQryMeasResModeCallback(IAsyncResult ar)
        {
            lock (this)
            {
                string str;
                SingleEvent asyncState = (SingleEvent) ar.AsyncState;
                int retval = this.QryMeasResModeEvent.EndInvoke(out str, ar);
                if (asyncState != null)
                {
                    asyncState.SetResult(retval, str);
                }
            }
        }

        /// <summary>
        /// Blocking call returning the LockPanelKeyEvent handler's value, or 1 without a handler.
        /// </summary>
        public int LockPanelKey(string sender, string receiver)
        {
            int num = 1;
            if (this.LockPanelKeyEvent != null)
            {
                IAsyncResult async = this.LockPanelKeyEvent.BeginInvoke(sender, receiver, null, null);
                num = this.LockPanelKeyEvent.EndInvoke(async);
            }
            return num;
        }

        /// <summary>
        /// Blocking call returning the UnlockPanelKeyEvent handler's value, or 1 without a handler.
        /// </summary>
        public int UnlockPanelKey(string sender, string receiver)
        {
            int num = 1;
            if (this.UnlockPanelKeyEvent != null)
            {
                IAsyncResult async = this.UnlockPanelKeyEvent.BeginInvoke(sender, receiver, null, null);
                num = this.UnlockPanelKeyEvent.EndInvoke(async);
            }
            return num;
        }

        /// <summary>
        /// param reaches the handler as the same ArrayList reference, so changes the handler makes
        /// to it are visible to the caller's list.
        /// </summary>
        public int SendCmdExt(string sender, string receiver, string cmd, ArrayList param)
        {
            int result = 1;
            if (this.CmdExtEvent != null)
            {
                SingleEvent state = this.CreateEvent();
                this.CmdExtEvent.BeginInvoke(sender, receiver, cmd, param, new AsyncCallback(this.OnCmdExtCallback), state);
                result = this.WaitEvent(state);
            }
            return result;
        }

        /// <summary>
        /// Stores CmdExtEvent's reply under the instance lock, as OnMeasResModeCallback does.
        /// </summary>
        private void OnCmdExtCallback(IAsyncResult ar)
        {
            lock (this)
            {
                SingleEvent asyncState = (SingleEvent) ar.AsyncState;
                if (asyncState != null)
                {
                    asyncState.RetVal = this.CmdExtEvent.EndInvoke(ar);
                }
            }
        }

        /// <summary>
        /// Like SendQryMeasResMode but with an object result. Whatever the handler put in its out
        /// object comes back unchanged through WaitEvent's ref object overload.
        /// </summary>
        public int SendQryExt(string sender, string receiver, string cmd, ArrayList param, out object result)
        {
            int num = 1;
            result = null;
            if (this.QryExtEvent != null)
            {
                SingleEvent state = this.CreateEvent();
                this.QryExtEvent.BeginInvoke(sender, receiver, cmd, param, out result, new AsyncCallback(this.OnQryExtCallback), state);
                num = this.WaitEvent(state, ref result);
            }
            return num;
        }

        /// <summary>
        /// Reads the out object from EndInvoke and stores it with the status via SetResult, under
        /// the instance lock.
        /// </summary>
        private void OnQryExtCallback(IAsyncResult ar)
        {
            lock (this)
            {
                object obj2;
                SingleEvent asyncState = (SingleEvent) ar.AsyncState;
                int retval = this.QryExtEvent.EndInvoke(out obj2, ar);
                if (asyncState != null)
                {
                    asyncState.SetResult(retval, obj2);
                }
            }
        }

        /// <summary>
        /// Same query pattern as SendQryMeasResMode, on QryIdnEvent.
        /// </summary>
        public int SendQryIdn(string sender, string receiver, out string result)
        {
            int num = 1;
            result = null;
            if (this.QryIdnEvent != null)
            {
                SingleEvent state = this.CreateEvent();
                this.QryIdnEvent.BeginInvoke(sender, receiver, out result, new AsyncCallback(this.OnQryIdnCallback), state);
                num = this.WaitEvent(state, ref result);
            }
            return num;
        }

        /// <summary>
        /// Same as OnQryMeasResModeCallback, for QryIdnEvent.
        /// </summary>
        private void OnQryIdnCallback(IAsyncResult ar)
        {
            lock (this)
            {
                string str;
                SingleEvent asyncState = (SingleEvent) ar.AsyncState;
                int retval = this.QryIdnEvent.EndInvoke(out str, ar);
                if (asyncState != null)
                {
                    asyncState.SetResult(retval, str);
                }
            }
        }

        /// <summary>
        /// Same query pattern as SendQryMeasResMode, on QryPmodEvent.
        /// </summary>
        public int SendQryPmod(string sender, string receiver, out string result)
        {
            int num = 1;
            result = null;
            if (this.QryPmodEvent != null)
            {
                SingleEvent state = this.CreateEvent();
                this.QryPmodEvent.BeginInvoke(sender, receiver, out result, new AsyncCallback(this.OnQryPmodCallback), state);
                num = this.WaitEvent(state, ref result);
            }
            return num;
        }

        /// <summary>
        /// Same as OnQryMeasResModeCallback, for QryPmodEvent.
        /// </summary>
        private void OnQryPmodCallback(IAsyncResult ar)
        {
            lock (this)
            {
                string str;
                SingleEvent asyncState = (SingleEvent) ar.AsyncState;
                int retval = this.QryPmodEvent.EndInvoke(out str, ar);
                if (asyncState != null)
                {
                    asyncState.SetResult(retval, str);
                }
            }
        }

        /// <summary>
        /// Same query pattern as SendQryMeasResMode, on QryUsbTypeNameEvent.
        /// </summary>
        public int SendQryUsbTypeName(string sender, string receiver, out string result)
        {
            int num = 1;
            result = null;
            if (this.QryUsbTypeNameEvent != null)
            {
                SingleEvent state = this.CreateEvent();
                this.QryUsbTypeNameEvent.BeginInvoke(sender, receiver, out result, new AsyncCallback(this.OnQryUsbTypeNameCallback), state);
                num = this.WaitEvent(state, ref result);
            }
            return num;
        }

        /// <summary>
        /// Same as OnQryMeasResModeCallback, for QryUsbTypeNameEvent.
        /// </summary>
        private void OnQryUsbTypeNameCallback(IAsyncResult ar)
        {
            lock (this)
            {
                string str;
                SingleEvent asyncState = (SingleEvent) ar.AsyncState;
                int retval = this.QryUsbTypeNameEvent.EndInvoke(out str, ar);
                if (asyncState != null)
                {
                    asyncState.SetResult(retval, str);
                }
            }
        }

        /// <summary>
        /// Five-result form of the SendSvcsv pattern. OnQryRemoteAddrCallback packs the handler's
        /// five out strings into a list in parameter order, and they are copied back by index here.
        /// All five outs start as null and stay null if no list comes back.
        /// </summary>
        public int SendQryRemoteAddr(string sender, string receiver, out string usbfunc, out string usbtype, out string portno, out string term, out string lang)
        {
            int num = 1;
            object result = null;
            usbfunc = null;
            usbtype = null;
            portno = null;
            term = null;
            lang = null;
            if (this.QryRemoteAddrEvent != null)
            {
                SingleEvent state = this.CreateEvent();
                this.QryRemoteAddrEvent.BeginInvoke(sender, receiver, out usbfunc, out usbtype, out portno, out term, out lang, new AsyncCallback(this.OnQryRemoteAddrCallback), state);
                num = this.WaitEvent(state, ref result);
                if (result != null)
                {
                    // Index 0 through 4 map to usbfunc, usbtype, portno, term and lang, matching
                    // the Add order in OnQryRemoteAddrCallback.
                    ArrayList list = (ArrayList) result;
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (i == 0)
                        {
                            usbfunc = (string) list[0];
                        }
                        if (i == 1)
                        {
                            usbtype = (string) list[1];
                        }
                        if (i == 2)
                        {
                            portno = (string) list[2];
                        }
                        if (i == 3)
                        {
                            term = (string) list[3];
                        }
                        if (i == 4)
                        {
                            lang = (string) list[4];
                        }
                    }
                }
            }
            return num;
        }

        /// <summary>
        /// Collects the five out strings from EndInvoke under the instance lock and stores them
        /// with the status in one SetResult call.
        /// </summary>
        private void OnQryRemoteAddrCallback(IAsyncResult ar)
        {
            lock (this)
            {
                string str;
                string str2;
                string str3;
                string str4;
                string str5;
                SingleEvent asyncState = (SingleEvent) ar.AsyncState;
                int retval = this.QryRemoteAddrEvent.EndInvoke(out str, out str2, out str3, out str4, out str5, ar);
                if (asyncState != null)
                {
                    ArrayList ret = new ArrayList();
                    ret.Add(str);
                    ret.Add(str2);
                    ret.Add(str3);
                    ret.Add(str4);
                    ret.Add(str5);
                    asyncState.SetResult(retval, ret);
                }
            }
        }

        /// <summary>
        /// Synchronous direct call returning the handler's value. Unlike the Send methods, the
        /// result is 0 rather than 1 when no handler is assigned.
        /// </summary>
        public int SetLangMode(string sender, string receiver, string lang)
        {
            int result = 0;
            if (this.SetLangModeEvent != null)
            {
                result = this.SetLangModeEvent(sender, receiver, lang);
            }
            return result;
        }

        /// <summary>
        /// Same as SetLangMode: a direct call on the caller's thread, returning 0 when
        /// GetBeepModeEvent is null.
        /// </summary>
        public int GetBeepMode(string sender, string receiver)
        {
            int result = 0;
            if (this.GetBeepModeEvent != null)
            {
                result = this.GetBeepModeEvent(sender, receiver);
            }
            return result;
        }

        /// <summary>
        /// Waited with the default m_Timeout. Unlike SendRcPrm, it neither checks nor clears
        /// Interrupt.
        /// </summary>
        public int SendCheckRcPrmFile(string sender, string receiver, string path)
        {
            int result = 1;
            if (this.CheckRcPrmFileEvent != null)
            {
                SingleEvent state = this.CreateEvent();
                this.CheckRcPrmFileEvent.BeginInvoke(sender, receiver, path, new AsyncCallback(this.OnCheckRcPrmFileCallback), state);
                result = this.WaitEvent(state);
            }
            return result;
        }

        /// <summary>
        /// Same as OnPresetCallback, reading the reply of CheckRcPrmFileEvent.
        /// </summary>
        private void OnCheckRcPrmFileCallback(IAsyncResult ar)
        {
            SingleEvent asyncState = (SingleEvent) ar.AsyncState;
            if (asyncState != null)
            {
                asyncState.RetVal = this.CheckRcPrmFileEvent.EndInvoke(ar);
            }
        }

        /// <summary>
        /// Blocking call returning the CloseSubWndEvent handler's value, or 1 without a handler.
        /// </summary>
        public int SendCloseSubWnd(string sender, string receiver)
        {
            int num = 1;
            if (this.CloseSubWndEvent != null)
            {
                IAsyncResult async = this.CloseSubWndEvent.BeginInvoke(sender, receiver, null, null);
                num = this.CloseSubWndEvent.EndInvoke(async);
            }
            return num;
        }

        public int SendRmtLangMode(string sender, string receiver)
        {
            int num = 1;
            if (this.CloseSubWndEvent != null)
            {
                IAsyncResult async = this.CloseSubWndEvent.BeginInvoke(sender, receiver, null, null);
                num = this.CloseSubWndEvent.EndInvoke(async);
            }
            return num;
        }

        /// <summary>
        /// Blocking call; bNormal passes straight through to TerminateEvent.
        /// </summary>
        public int SendTerminate(string sender, string receiver, bool bNormal)
        {
            int num = 1;
            if (this.TerminateEvent != null)
            {
                IAsyncResult async = this.TerminateEvent.BeginInvoke(sender, receiver, bNormal, null, null);
                num = this.TerminateEvent.EndInvoke(async);
            }
            return num;
        }

        /// <summary>
        /// GeneralEvent receives the button text here and the hard key ID in SendHardKeyEvent. The
        /// handler gets the same three-string signature either way and can tell the two apart only
        /// by the values.
        /// </summary>
        public int SendCardKeyEvent(string szSender, string szReceiver, string szButtonText)
        {
            int result = 1;
            if (this.GeneralEvent == null)
            {
                return result;
            }
            IAsyncResult async = this.GeneralEvent.BeginInvoke(szSender, szReceiver, szButtonText, null, null);
            result = this.GeneralEvent.EndInvoke(async);
            return result;
        }

        /// <summary>
        /// Blocking call on GeneralEvent, returning 1 early when no handler is assigned.
        /// </summary>
        public int SendHardKeyEvent(string szSender, string szReceiver, string szHardKeyID)
        {
            int result = 1;
            if (this.GeneralEvent == null)
            {
                return result;
            }
            IAsyncResult async = this.GeneralEvent.BeginInvoke(szSender, szReceiver, szHardKeyID, null, null);
            result = this.GeneralEvent.EndInvoke(async);
            return result;
        }

        /// <summary>
        /// Takes the event out under the instance lock; an event no longer in the list leaves it
        /// unchanged.
        /// </summary>
        private void RemoveEvent(SingleEvent ev)
        {
            lock (this)
            {
                if (m_StackEvents.Contains(ev))
                {
                    m_StackEvents.Remove(ev);
                }
            }
        }
        /// <summary>
        /// Default-limit form for waited calls that pass no timeout, using m_Timeout (60000 as
        /// constructed).
        /// </summary>
        private int WaitEvent(SingleEvent ev)
        {
            return this.WaitEvent(ev, this.m_Timeout);
        }

        /// <summary>
        /// Waits on one pending call, then removes it from the cancellable set before checking the
        /// result. A result of 6 (the value CancelCmd and InterruptRcPrm store) makes this method
        /// send CancelEvent as "MGR" to "CONFIG" without waiting for it. If no CancelEvent handler
        /// is registered when 6 comes back, no cancel is sent and 6 is still returned.
        /// </summary>
        private int WaitEvent(SingleEvent ev, int nTimeOut)
        {
            int result = ev.Wait(nTimeOut);
            // Removal comes before the 6 check, so a CancelCmd or InterruptRcPrm after this point
            // no longer marks the finished wait.
            this.RemoveEvent(ev);
            if (result == 6)
            {
                this.SendCancel("MGR", "CONFIG");
            }
            return result;
        }

        /// <summary>
        /// Like WaitEvent(ev, nTimeOut) with m_Timeout, but passes result into SingleEvent.Wait's
        /// ref string overload, through which the query's string returns.
        /// </summary>
        private int WaitEvent(SingleEvent ev, ref string result)
        {
            int result2 = ev.Wait(this.m_Timeout, ref result);
            this.RemoveEvent(ev);
            if (result2 == 6)
            {
                this.SendCancel("MGR", "CONFIG");
            }
            return result2;
        }

        /// <summary>
        /// Object form used by SendQryExt and by the methods that get a packed ArrayList back. The
        /// limit is m_Timeout, and a 6 also sends CancelEvent.
        /// </summary>
        private int WaitEvent(SingleEvent ev, ref object result)
        {
            int result2 = ev.Wait(this.m_Timeout, ref result);
            this.RemoveEvent(ev);
            if (result2 == 6)
            {
                this.SendCancel("MGR", "CONFIG");
            }
            return result2;
        }

        /// <summary>
        /// Every get and set takes the instance lock. Because Monitor locks are reentrant,
        /// SendRcPrm and InterruptRcPrm can use the property while they already hold lock(this).
        /// </summary>
        private bool Interrupt
        {
            get
            {
                lock (this)
                {
                    return this.m_Interrupt;
                }
            }
            set
            {
                lock (this)
                {
                    this.m_Interrupt = value;
                }
            }
        }
        #region Nested type: BoolEventHandler

        /// <summary>
        /// Signature of TerminateEvent: a bool beside sender and receiver, with an int reply.
        /// </summary>
        public delegate int BoolEventHandler(string sender, string receiver, bool param);
        #endregion

        #region Nested type: CmdExtEventHandler

        /// <summary>
        /// Signature of CmdExtEvent: a command string and an ArrayList of arguments, with an int
        /// reply.
        /// </summary>
        public delegate int CmdExtEventHandler(string sender, string receiver, string cmd, ArrayList param);
        #endregion

        #region Nested type: QryExtEventHandler

        /// <summary>
        /// The out object lets the handler return a result of any type; SendQryExt hands it back as
        /// object without casting.
        /// </summary>
        public delegate int QryExtEventHandler(string sender, string receiver, string cmd, ArrayList param, out object result);
        #endregion

        #region Nested type: QryString5EventHandler

        /// <summary>
        /// Five string outputs, read from EndInvoke in OnQryRemoteAddrCallback in parameter order.
        /// </summary>
        public delegate int QryString5EventHandler(string sender, string receiver, out string result1, out string result2, out string result3, out string result4, out string result5);
        #endregion

        #region Nested type: QryStringEventHandler

        /// <summary>
        /// One string output plus the int status, as used by the Qry string queries.
        /// </summary>
        public delegate int QryStringEventHandler(string sender, string receiver, out string result);
        #endregion

        #region Nested type: String2EventHandler

        /// <summary>
        /// Two string inputs; used by NotifyScpiErrorEvent and PmodEvent.
        /// </summary>
        public delegate int String2EventHandler(string sender, string receiver, string param1, string param2);
        #endregion

        #region Nested type: String2QryString2EventHandler

        public delegate int String2QryString2EventHandler(string sender, string receiver, string param1, string param2, out string result1, out string result2);
        #endregion

        #region Nested type: String2QryString2Int32EventHandler

        /// <summary>
        /// Two string outputs plus a ref int. The ref int starts with the caller's nErrCode, and
        /// its final value returns through EndInvoke.
        /// </summary>
        public delegate int String2QryString2Int32EventHandler(string sender, string receiver, string param1, string param2, out string result1, out string result2, ref int result3);
        #endregion

        #region Nested type: String5EventHandler

        /// <summary>
        /// Five string inputs; used by UpdateRemoteAddrEvent.
        /// </summary>
        public delegate int String5EventHandler(string sender, string receiver, string param1, string param2, string param3, string param4, string param5);
        #endregion

        #region Nested type: StringEventHandler

        /// <summary>
        /// One string payload beside sender and receiver; the most common shape among the fields.
        /// </summary>
        public delegate int StringEventHandler(string sender, string receiver, string param);
        #endregion

        #region Nested type: VoidEventHandler

        /// <summary>
        /// Sender and receiver only, with an int status reply.
        /// </summary>
        public delegate int VoidEventHandler(string sender, string receiver);
        #endregion
    }
}
