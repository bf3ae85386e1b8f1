/*
 * Receives and dispatches command messages for the application manager: activation, local/remote
 * switching, error-dialog flags, forwarded standard commands and queries, status-register updates,
 * menu-button clicks and OS shutdown. Nearly every public handler brackets its work with
 * Doc.CheckCmdStart and Doc.CheckCmdEnd, returning early when the start check fails and ending the
 * command in a finally block. Commands bound for applications go through SendCmdExt or SendQryExt.
 * These record each command in command-history stacks, look up per-command timeouts in the
 * application's command tables, and call OnTimeOut or pop the history entry when the send fails.
 * OnCmdEsr later pops the same history entries as results arrive and updates the matching
 * register. Shared state lives in m_Main.Doc, such as SysMode, RemoteTarget, Apps and the OCAS
 * flags.
 */
using System;
using System.Threading;
using System.Collections;
using System.Runtime.InteropServices;
using AppConfig;
using AppMgrInterface;
using AppMgrUserRemote;
using ConfigLib;
using AppMainPlatform.Scpi;
using AppMainPlatform;

namespace AppMgr
{
    /// <summary>
    /// AppMgr receiver function class
    /// </summary>
    public partial class AppMgrCtrl
    {
        // (Target = App-Mgr)
        //ACTIVATE
        public int OnCmdActivate(string sender, string receiver)
        {
            // Nonzero return codes mean failure; the caller-facing code comes from CheckCmdStart,
            // or becomes 1 when an exception is raised while switching windows.
            int retCode;

            retCode = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.ACTIVATE);
            if (retCode != 0)
            {
                return retCode;
            }

            try
            {

                // Activation is honoured only in local mode; any receiver other than the manager
                // or the config is ignored without error.
                if (m_Main.Doc.SysMode == eSysMode.LOCAL)
                {
                    if (receiver == m_MgrName)
                    {
                        m_Main.LauncherMenu.Visible = true;
                        // Change Active windows
                        ChangeActiveApp2(m_MgrName, "ACT");
                    }
                    else if (receiver == m_ConfigName)
                    {
                        // The config window is shown before the launcher is hidden, so the manager
                        // menu goes away only after the config window has been asked to appear.
                        ShowConfigWindow(m_MgrName, "ACT");
                        m_Main.LauncherMenu.Visible = false;
                        // Change Active windows
                        ChangeActiveApp2(m_ConfigName, "ACT");
                    }
                }
                else
                {
                    // In remote mode only an error is shown; retCode still holds the 0 from
                    // CheckCmdStart, so the call reports success to the sender.
                    m_Main.ShowError("It is an invalid operation in a remote mode.");
                }
            }
            catch (Exception e)
            {
                // The receiver picks the message, because the same try block serves both the
                // launcher case and the config case.
                if (receiver == m_MgrName)
                {
                    m_Main.ShowError("It failed in the launcher menu display.", e.Message);
                }
                else
                {
                    m_Main.ShowError("It failed in an active notification to the config.", e.Message);
                }
                retCode = 1;
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.ACTIVATE);
            }

            return retCode;
        }

        //(Target=All)
        //LOCAL
        public int OnCmdLocal(string sender, string receiver)
        {
            // Switches the system from remote to local control: it cancels a running calibration,
            // blocks TCP commands, closes user-remote mode, restores the display and hands the
            // token back to the active application.
            int retCode = 1;
            Thread thr = null;
            ThreadPriority pri = ThreadPriority.Normal;

            // Returning before CheckCmdStart means a LOCAL request in local mode is neither
            // registered nor ended, and it reports success.
            if (m_Main.Doc.SysMode == eSysMode.LOCAL)
            {
                return 0;
            }

            retCode = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.LOCAL);
            if (retCode != 0)
            {
                return retCode;
            }

            try
            {

                // When measuring, It stops.
                if (m_Main.Doc.IsExecutingCmd(eCmdMode.CALMEAS))
                {
                    OnCancelCalMeas();
                }

                // The thread priority is raised for the switch and the old value is saved in pri;
                // the finally block restores it only if thr was set, so an exception before this
                // point leaves the priority untouched.
                thr = Thread.CurrentThread;
                pri = thr.Priority;
                thr.Priority = ThreadPriority.Highest;

                // Stop accepting the standard command from TCP
                m_CmdQue.AcceptQue(false);

                // Close if it is ready for User-Remote window.
                retCode = ExecUserRemoteClose(sender);
                // On a failed close, queue acceptance is turned back on so remote commands keep
                // flowing while the system stays remote.
                if (retCode != 0)
                {
                    // Resume accepting a standard command from a TCP from User-Remote.
                    m_CmdQue.AcceptQue(true);
                    return retCode;
                }

                // Change the display mode
                retCode = ChangeDisplayMode(sender, "ON");
                if (retCode != 0)
                {
                    return retCode;
                }

                // Apps[0] is the first registered application; it reclaims the token only when a
                // config window exists, the application's window is active and it does not already
                // hold the token.
                if (m_Main.Doc.Apps.Count > 0)
                {
                    // The lock serialises the read of Apps[0] and the token transfer against other
                    // code that locks on this same instance.
                    lock (this)
                    {
                        AppInfo info = m_Main.Doc.Apps[0];
                        if ((m_Main.Doc.ConfigWindow != eWNDSTAT.NONE)
                            && (info.wnd == eWNDSTAT.ACT)
                            && (false == m_Main.Doc.HasToken(info.name))
                            )
                        {
                            retCode = CatchToken(m_MgrName, info.name);
                        }
                    }
                }

                //Message display of powerup is terminated.
                m_Main.EraseMsgDlg();

            }
            catch (Exception e)
            {
                m_Main.ShowError("System error", "It failed in the shift to a local mode. " + e.Message);
                retCode = 1;
            }
            finally
            {
                if (thr != null)
                {
                    thr.Priority = pri;
                }
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.LOCAL);
            }

            return retCode;
        }

        //<UserRemoteClose>
        private int ExecUserRemoteClose(string sender)
        {
            // Returns 0 on success, the timeout code when the user-remote side times out, 2 for
            // any other notification failure and 1 when an exception occurs.
            int ret = 0;
            try
            {
                // Local mode is set before the user-remote notification is sent; every early
                // failure path calls SetRemoteMode to undo it.
                m_Main.Doc.SetLocalMode();
                // It sets the operation after response to User-Remote end notification to remote-mode temporarily.

                if (sender != m_UserName)
                {
                    // Notification of User-Remote termination.
                    ret = m_UserRemoteInterface.SendLocalized();
                    if (ret != (int)ErrorCode2.ERR_SUCCESS)
                    {
                        if (ret == (int)ErrorCode2.ERR_TIMEOUT)
                        {
                            m_Main.ShowError("System error", "The time-out error occurred. UserRemoteClose");
                        }
                        else
                        {
                            // Every non-timeout failure code is collapsed into 2, while a timeout
                            // keeps its own code and also shows a dialog.
                            ret = 2;
                        }
                        m_Main.Doc.SetRemoteMode();
                        return ret;
                    }
                }

                // The application is notified of termination of the remote mode.
                // The operation is possible to a command by the local.
                // It stops remote operation.
                m_Main.Doc.RemoteTarget = null;

                // The remote mode end is reported to all the applications.
                ret = SendCmdExt(sender, m_TargetAll, m_LocalCmd, null, false, 0, false);
                if (ret != 0)
                {
                    throw new AppMgrException(eAppMgrCmd.MSG_LOCAL_FAILED);
                }

                // The local mode is reported to the config.
                m_ConfigInterface.SendLocalMode(sender, m_ConfigName);

                // The system mode is changed to all application models.
                m_Main.Doc.ChangeAllAppsSysMode(false);
            }
            catch (Exception ex)
            {
                m_Main.ShowError("System error", "It failed in the shift to a local mode. " + ex.Message);
                ret = 1;
            }
            return ret;
        }

        //Error Dialog
        // (Sender = APP/CFGManager, Receiver = AppMgr)
        public int OnCmdErrDlg(string sender, string receiver, string param)
        {
            // Records whether the sender currently shows an error dialog. Only "ON" sets the flag;
            // any other param, null included, clears it.
            int ret = 0;

            ret = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.APPERRDLG);
            if (ret != 0)
            {
                return ret;
            }

            try
            {
                if (sender == m_ConfigName)
                {
                    if (param == "ON")
                    {
                        m_Main.Doc.ConfigErrDlg = true;
                    }
                    else
                    {
                        m_Main.Doc.ConfigErrDlg = false;
                    }
                }
                else
                {
                    // Application senders must be registered and in the LOAD state; an unknown or
                    // unloaded sender throws, which gives return code 1 and leaves every flag
                    // unchanged.
                    AppInfo info = m_Main.Doc.Apps[sender];
                    if ((info == null) || (info.stat != eAPPSTAT.LOAD))
                    {
                        throw new Exception("Invalid application");
                    }
                    if (param == "ON")
                    {
                        info.errdlg = true;
                    }
                    else
                    {
                        info.errdlg = false;
                    }
                }

            }
            catch (Exception ex)
            {
                m_Main.ShowError("It failed in an error notification from the application program.", ex.Message);
                ret = 1;
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.APPERRDLG);
            }

            return ret;
        }

        /// <summary>
        /// Close the error window of applications.<br>
        /// The error window of applications is closed when switching into a
        /// local mode during displaying a error window. 
        /// </summary>
        public int CloseAppErrWnd()
        {
            // The config flag wins: when ConfigErrDlg is set, only the config is asked to close
            // its sub-window and the applications' errdlg flags are not checked.
            int ret = 0;

            if (m_Main.Doc.ConfigErrDlg)
            {
                m_ConfigInterface.SendCloseSubWnd(m_MgrName, m_ConfigName);
            }
            else
            {
                // Each application with errdlg set gets a CloseSubWnd command with the single
                // parameter "ERRDLG", sent asynchronously and without history; the flags
                // themselves are not cleared here, and the return value is always 0.
                foreach (AppInfo info in m_Main.Doc.Apps)
                {
                    if (info.errdlg)
                    {
                        ArrayList param = new ArrayList();
                        param.Add("ERRDLG");
                        SendCmdExt(m_MgrName, info.name, m_CloseSubWnd, param, false, 0, false);
                    }
                }
            }

            return ret;
        }


        //Standard Command-in-1
        // (Sender = APP/ConfigManager, Receiver = AppMgr/APP/ConfigManager)
        public int OnCmdExt(string sender, string receiver, string cmd, ArrayList param)
        {
            // Forwards a standard command to the config or to a loaded application. For
            // user-remote commands, the receiver is first replaced by Doc.RemoteTarget when one is
            // set.
            int retCode = 0;
            string orgRecv = "";
            m_CommandString = cmd;

            retCode = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.CMDEXT);
            if (retCode != 0)
            {
                return retCode;
            }

            // The original receiver is kept in orgRecv so the finally block can end the command
            // under the same sender/receiver pair that CheckCmdStart registered.
            if ((sender == m_UserName) && (m_Main.Doc.RemoteTarget != null) && (m_Main.Doc.RemoteTarget != receiver))
            {
                orgRecv = receiver;
                receiver = m_Main.Doc.RemoteTarget;
            }

            // These event flags only change RemoteTarget for later commands; the receiver for this
            // call was already chosen above.
            if (m_SCPICmdToApllication == (int)eSetEvent.EVENT)
            {
                m_Main.Doc.RemoteTarget = "OSA";
            }
            else if (m_SCPICmdToConfig == (int)eSetEvent.EVENT)
            {
                m_Main.Doc.RemoteTarget = m_ConfigName;
            }

            try
            {

                if (receiver == m_ConfigName)
                {
                    //Standard Command-in-1
                    retCode = m_ConfigInterface.SendCmdExt(sender, receiver, cmd, param);
                    // After a config command, the config and table-search flags are reset to
                    // NOEVENT; application commands reset only the application flag.
                    m_SCPICmdToConfig = (int)eSetEvent.NOEVENT;
                    m_SCPIAppMgrCmdTblSearch = (int)eSetEvent.NOEVENT;
                }
                else
                {
                    m_SCPICmdToApllication = (int)eSetEvent.NOEVENT;
                    AppInfo info = m_Main.Doc.Apps[receiver];
                    if ((info == null) || (info.stat != eAPPSTAT.LOAD))
                    {
                        throw new AppMgrException(eAppMgrCmd.MSG_PROGRAM_NOT_FOUND);
                    }
                    //Standard Command-in-1
                    retCode = SendCmdExt(sender, receiver, cmd, param, true, 0, true);

                    // For CONF-type or MEAS-OFF commands from the user, this blocks the flow until
                    // the app-sync history reports no pending operation, so later commands see the
                    // new configuration.
                    if ((sender == m_UserName) && IsAppSyncCommand(cmd))
                    {
                        // Application Sync command history is to wait for Application
                        m_AppSyncCmdHistory.WaitForNoOperationPendingOn(true);
                    }
                }

                // Only config failures are copied into the remote register here; application
                // failures are handled inside SendCmdExt.
                if ((retCode != 0) && (receiver == m_ConfigName))
                {
                    m_Register.SetRetError(retCode);
                }
            }
            catch (Exception ex)
            {
                // Any exception resets all three SCPI event flags, so a failed command cannot
                // leave a pending redirect for the next one.
                m_SCPICmdToConfig = (int)eSetEvent.NOEVENT;
                m_SCPICmdToApllication = (int)eSetEvent.NOEVENT;
                m_SCPIAppMgrCmdTblSearch = (int)eSetEvent.NOEVENT;

                // SCPI command error
                if (sender == m_UserName)
                {
                    m_Register.SetExeError();
                    SetErrorEventQueue(ErrorEventCode.ExecutionError, RemakeCmdList(cmd, param));
                }
                m_Main.ShowError(RemakeCmdList(cmd, param), ex.Message);
                retCode = 1;
            }
            finally
            {
                m_CommandString = cmd;
                if (sender == m_UserName)
                {
                    if (orgRecv != "")
                    {
                        receiver = orgRecv;
                    }
                }
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.CMDEXT, cmd);
            }

            return retCode;
        }


        //Standard Command-in-1(Void)
        // (Sender = APP/ConfigManager, Receiver = AppMgr/APP/ConfigManager)
        public int OnCmdExt(string sender, string receiver, string cmd, ArrayList param, int timeout)
        {
            // This overload takes an explicit timeout in milliseconds and has no remote redirect
            // and no SCPI flag handling; the receiver must be a loaded application.
            int retCode = 0;
            m_CommandString = cmd;

            retCode = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.CMDEXT);
            if (retCode != 0)
            {
                return retCode;
            }

            try
            {
                AppInfo info = m_Main.Doc.Apps[receiver];
                if ((info == null) || (info.stat != eAPPSTAT.LOAD))
                {
                    throw new AppMgrException(eAppMgrCmd.MSG_PROGRAM_NOT_FOUND);
                }
                //Standard Command-in-1
                retCode = SendCmdExt(sender, receiver, cmd, param, true, timeout, true);
            }
            catch (Exception ex)
            {
                m_Main.ShowError(RemakeCmdList(cmd, param), ex.Message);
                retCode = 1;
            }
            finally
            {
                m_CommandString = cmd;
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.CMDEXT, cmd);
            }

            return retCode;
        }

        //Result Query-in-1
        // (Sender = APP/ConfigManager, Receiver = AppMgr/APP/ConfigManager)
        public int OnQryExt(string sender, string receiver, string cmd, ArrayList param, out object result)
        {
            // Forwards a query to a loaded application and passes the application's answer back
            // through result, which stays null on any failure.
            int retCode = 0;

            result = null;
            m_CommandString = cmd;
            retCode = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.CMDEXT);
            if (retCode != 0)
            {
                return retCode;
            }
            try
            {
                AppInfo info = m_Main.Doc.Apps[receiver];
                if ((info == null) || (info.stat != eAPPSTAT.LOAD))
                {
                    throw new AppMgrException(eAppMgrCmd.MSG_PROGRAM_NOT_FOUND);
                }

                //Result Query-in-1 
                retCode = SendQryExt(sender, receiver, cmd, param, out result);
            }
            catch (Exception ex)
            {
                m_Main.ShowError(RemakeCmdList(cmd, param), ex.Message);
                retCode = 1;
            }
            finally
            {
                m_CommandString = cmd;
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.CMDEXT, cmd);
            }

            return retCode;
        }


        //Result Query-in-1(Void)
        // (Sender = APP/ConfigManager, Receiver = AppMgr/APP/ConfigManager)
        public int OnQryExt(string sender, string receiver, string cmd, ArrayList param)
        {
            // Handles a user-remote query: it routes to the config or an application, then pushes
            // the answer straight back through the user-remote interface instead of returning it.
            int retCode = 0;
            object result;
            string orgRecv = "";

            m_CommandString = cmd;
            retCode = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.CMDEXT);
            if (retCode != 0)
            {
                return retCode;
            }

            if ((sender == m_UserName) && (m_Main.Doc.RemoteTarget != null) && (m_Main.Doc.RemoteTarget != receiver))
            {
                orgRecv = receiver;
                receiver = m_Main.Doc.RemoteTarget;
            }

            try
            {

                if (receiver == m_ConfigName)
                {
                    //Result Query-in-1(Void)
                    retCode = m_ConfigInterface.SendQryExt(sender, receiver, cmd, param, out result);
                    m_SCPICmdToConfig = (int)eSetEvent.NOEVENT;
                }
                else
                {
                    AppInfo info = m_Main.Doc.Apps[receiver];
                    if ((info == null) || (info.stat != eAPPSTAT.LOAD))
                    {
                        throw new AppMgrException(eAppMgrCmd.MSG_PROGRAM_NOT_FOUND);
                    }
                    //Result Query-in-1(Void)
                    retCode = SendQryExt(sender, receiver, cmd, param, out result);
                }

                if (retCode == 0)
                {
                    // The answer is matched by its runtime type name; only string and char[]
                    // results are sent back, and any other type is silently dropped. A null result
                    // with a success code throws here and takes the execution-error path.
                    string resultType = result.GetType().ToString();
                    if (resultType == "System.String")
                    {
                        string retVal = (string)result;
                        m_UserRemoteInterface.SendQryResult(cmd, retVal);
                    }
                    else if (resultType == "System.Char[]")
                    {
                        // char[] answers are sent with an explicit length, so a 5-element array is
                        // sent as length 5 followed by the 5 characters.
                        char[] retVal = (char[])result;

                        // Length and return value are all set with the data.
                        int length = retVal.Length;

                        m_UserRemoteInterface.SendQryResult(cmd, length, retVal);
                    }
                }
                else
                {
                    // A failing config query is recorded with its return code in the register; a
                    // failing application query is not recorded here.
                    if (receiver == m_ConfigName)
                    {
                        m_Register.SetRetError(retCode);
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike OnCmdExt, this path marks an execution error for every sender, and the
                // error event carries only cmd without its parameters.
                m_Register.SetExeError();
                string str = RemakeCmdList(cmd, param);
                SetErrorEventQueue(ErrorEventCode.ExecutionError, cmd);
                m_Main.ShowError(cmd, "command error. " + ex.Message);
                retCode = 1;
            }
            finally
            {
                m_CommandString = cmd;
                if (sender == m_UserName)
                {
                    if (orgRecv != "")
                    {
                        receiver = orgRecv;
                    }
                }
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.CMDEXT, cmd);
            }

            return retCode;
        }

        //REMAKE CMD STRING
        private string RemakeCmdList(string cmd, ArrayList param)
        {
            // Builds a bracketed display string for error dialogs. For example, "FREQ" with params
            // {"1","2"} gives "[FREQ 1,2]"; an empty cmd with {"A"} gives "[A]", because the space
            // is added only when something already follows the bracket.
            string strRet = "[";

            if (cmd != null && cmd.Length > 0)
            {
                strRet += cmd;
            }

            for (int i = 0; ((param != null) && (i < param.Count)); i++)
            {
                if (i == 0 && strRet.Length > 1)
                {
                    strRet += " ";
                }
                else if (i > 0)
                {
                    strRet += ",";
                }
                // Null or empty elements still get their separator, so {null,"B"} after "X" gives
                // "[X ,B]". The cast to string throws InvalidCastException for any non-string
                // element.
                if (param[i] != null)
                {
                    string strTemp = (string)param[i];
                    if (strTemp.Length > 0)
                    {
                        strRet += strTemp;
                    }
                }
            }

            strRet += "]";
            return strRet;
        }
        /// <summary>
        /// This is the same formatting as the ArrayList overload for a string array, so no cast is
        /// needed; a null array yields just the bracketed cmd, such as "[CMD]".
        /// </summary>
        private string RemakeCmdList(string cmd, params string[] param)
        {
            string strRet = "[";

            if (cmd != null && cmd.Length > 0)
            {
                strRet += cmd;
            }

            for (int i = 0; ((param != null) && (i < param.Length)); i++)
            {
                if (i == 0 && strRet.Length > 1)
                {
                    strRet += " ";
                }
                else if (i > 0)
                {
                    strRet += ",";
                }
                if (param[i] != null)
                {
                    string strTemp = param[i];
                    if (strTemp.Length > 0)
                    {
                        strRet += strTemp;
                    }
                }
            }

            strRet += "]";
            return strRet;
        }


        //ESR
        // (Sender = APP/ConfigManager, Receiver = AppMgr)
        private int OnCmdEsr(string sender, string receiver, string cmd, string val)
        {
            // Handles an execution-result report: it pops the matching command from a history
            // stack and updates the corresponding status register.
            int retCode = 0;
            bool cmdResult = false;

            retCode = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.ESR);
            if (retCode != 0)
            {
                return retCode;
            }

            try
            {
                bool isRemote = false;
                if (sender == m_Main.Doc.RemoteTarget)
                {
                    isRemote = true;
                }

                // An execution result is received in the command transmission original application program in the standard command.
                // The not result queue result of receiver is received.
                for (int i = 0; ((i < 2) && (!cmdResult)); i++)
                {
                    // The remote pair is used only when m_CmdHistory exists; otherwise even a
                    // remote sender falls through to the application pair on this pass.
                    if (m_CmdHistory != null & isRemote)
                    {
                        // val must parse as an integer, so a non-numeric val throws
                        // FormatException and returns 1 with no history changed.
                        if (int.Parse(val) == (int)eSysEventBits.CMB_ECL)
                        {
                            m_Register.SetDdeError();
                        }
                        bool removed = m_CmdHistory.Remove(sender, cmd, out cmdResult);
                        if (cmdResult)
                        {
                            m_Register.SetEsrError(val);
                        }
                        // OCAS mode is one-shot: the first successful removal while it is set
                        // raises OPC and clears the mode.
                        if (removed && m_Main.Doc.OcasMode)
                        {
                            m_Register.SetOpc();
                            m_Main.Doc.OcasMode = false;
                        }
                        // App-sync commands are also popped from the sync history, which releases
                        // a wait started in OnCmdExt. This call writes cmdResult again, so it also
                        // decides whether a second pass runs.
                        if ((m_AppSyncCmdHistory != null) && IsAppSyncCommand(cmd))
                        {
                            m_AppSyncCmdHistory.Remove(sender, cmd, out cmdResult);
                        }
                        isRemote = false;
                    }
                    else
                    {
                        bool removed = m_AppCmdHistory.Remove(sender, cmd, out cmdResult);
                        if (cmdResult)
                        {
                            m_AppRegister.SetEsrError(val);
                        }
                        if (removed && m_Main.Doc.AppOcasMode)
                        {
                            m_AppRegister.SetOpc();
                            m_Main.Doc.AppOcasMode = false;
                        }
                        isRemote = true;
                    }
                }
            }
            catch (Exception ex)
            {
                m_Main.ShowError("[ESR]", "command error. " + ex.Message);
                retCode = 1;
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.ESR);
            }

            return retCode;
        }

        //STB
        // (Sender = APP/ConfigManager, Receiver = AppMgr)
        private int OnCmdStb(string sender, string receiver, string val)
        {
            // val is "name" or "name,flag". For example, "X" and "X,1" set the extended status bit
            // for X, while "X,0" clears it; only the exact text "0" clears it. A null val throws
            // and returns 1.
            int retCode = 0;
            string[] strVal;

            retCode = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.STB);
            if (retCode != 0)
            {
                return retCode;
            }

            try
            {
                strVal = val.Split(new Char[] { ',' });

                if (strVal.Length == 1)
                {
                    m_Register.SetExtendStb(strVal[0], true);
                }
                else if (strVal[1] == "0")
                {
                    m_Register.SetExtendStb(strVal[0], false);
                }
                else
                {
                    m_Register.SetExtendStb(strVal[0], true);
                }
            }
            catch (Exception ex)
            {
                m_Main.ShowError("[STB]", "command error. " + ex.Message);
                retCode = 1;
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.STB);
            }

            return retCode;
        }

        //To the query directory save, Receiver = AppMgr
        // (Sender = APP/ConfigManager)
        public int OnQrySvDir(string sender, string receiver, out string result)
        {
            // No catch is present, so an exception from reading SaveDir still ends the command and
            // then reaches the caller; otherwise MSG_SUCCESS is always returned.
            int retCode = 0;

            result = null;

            retCode = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.QRY);
            if (retCode != 0)
            {
                return retCode;
            }

            try
            {
                result = m_Main.Doc.SaveDir;
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.QRY);
            }

            return (int)eAppMgrCmd.MSG_SUCCESS;
        }


        //Standard Command-in execution Send-1
        public int SendCmdExt(string sender, string receiver, string cmd, ArrayList param, bool sync, int timeout, bool bHistory)
        {
            // Central send path for standard commands. It stacks history entries, chooses
            // per-command timeouts and sends through m_StdMgrSend. A timeout clears all histories
            // through OnTimeOut, and any other failure pops the entries this call added.
            int retCode = 0;    //return code
            ArrayList timeoutApps = null;

            try
            {
                //Error if a target application does not exist
                if (m_Main.Doc.Apps.Count == 0)
                {
                    retCode = 1;
                }

                // Three histories are fed: the app-sync stack for CONF-type user commands, the
                // command stack for every user command and the application stack when the sender
                // is a registered application. Each is gated by bHistory, so callers pass false
                // for internal notifications.
                if (bHistory && (sender == m_UserName) &&
                    (m_AppSyncCmdHistory != null) && (m_Main.Doc.Apps.Count > 0) && IsAppSyncCommand(cmd))
                {
                    m_AppSyncCmdHistory.Stack(receiver, cmd);
                }

                //Command record Stack for communication fault detection.
                if (bHistory && (sender == m_UserName) &&
                    (m_CmdHistory != null) && (m_Main.Doc.Apps.Count > 0)
                    )
                {
                    m_CmdHistory.Stack(receiver, cmd);
                }

                if (bHistory && (m_Main.Doc.Apps[sender] != null))
                {
                    m_AppCmdHistory.Stack(receiver, cmd);
                }

                // Cancel with the all-around
                if (cmd == m_CancelGeneral)
                {
                    retCode = m_StdMgrSend.SendCmdCancel();
                }

                    // One piece cancel
                else if (cmd == m_CancelSingle)
                {
                    retCode = m_StdMgrSend.SendCmdSingleCancel(receiver);
                }

                    // Standard Command-in-1
                else
                {
                    bool isRemote = false;
                    // For a broadcast, recvs and timeoutList are built in the same order as Apps,
                    // so timeoutList[i] belongs to recvs[i].
                    if (receiver == m_TargetAll)
                    {
                        bool bFindCommand = false;
                        ArrayList recvs = new ArrayList();
                        ArrayList timeoutList = new ArrayList();
                        foreach (AppInfo info in m_Main.Doc.Apps)
                        {
                            recvs.Add(info.name);
                            if (isRemote)
                            {
                                if (info.cmdlistScpi != null)
                                {
                                    bool apo;
                                    object time = info.cmdlistScpi.SearchCommand(cmd, out apo);
                                    if (time != null)
                                    {
                                        bFindCommand = true;
                                        timeoutList.Add((int)time * 1000);
                                    }
                                    else
                                    {
                                        timeoutList.Add(m_Main.Doc.Timeout);
                                    }
                                }
                                else
                                {
                                    timeoutList.Add(m_Main.Doc.Timeout);
                                }
                            }
                            else
                            {
                                // Command-table values are in seconds and are converted to
                                // milliseconds. For example, apps A listing cmd at 3 and B not
                                // listing it give {3000, Doc.Timeout}.
                                if (info.cmdlist != null && info.cmdlist.Contains(cmd))
                                {
                                    bFindCommand = true;
                                    timeoutList.Add((int)info.cmdlist[cmd] * 1000);
                                }
                                else
                                {
                                    timeoutList.Add(m_Main.Doc.Timeout);
                                }
                            }
                        }
                        // The per-application list is used only if at least one application lists
                        // cmd; otherwise the broadcast goes out under the caller's single timeout.
                        if (bFindCommand)
                        {
                            retCode = m_StdMgrSend.SendCmdExt(sender, recvs, cmd, param, sync, timeoutList, out timeoutApps);
                        }
                        else
                        {
                            retCode = m_StdMgrSend.SendCmdExt(sender, receiver, cmd, param, sync, timeout, out timeoutApps);
                        }
                    }
                    else
                    {
                        AppInfo info = m_Main.Doc.Apps[receiver];
                        if (info == null)
                        {
                            retCode = 1;
                        }
                        else
                        {
                            if (isRemote)
                            {
                                if (info.cmdlistScpi != null)
                                {
                                    bool apo;
                                    object time = info.cmdlistScpi.SearchCommand(cmd, out apo);

                                    if (time != null)
                                    {
                                        timeout = (int)time * 1000;
                                    }
                                }
                            }
                            else
                            {
                                // A table entry overrides the caller's timeout: an entry of 10
                                // turns timeout into 10000 ms.
                                if (info.cmdlist != null && info.cmdlist.Contains(cmd))
                                {
                                    timeout = (int)info.cmdlist[cmd] * 1000;
                                }
                            }
                            retCode = m_StdMgrSend.SendCmdExt(sender, receiver, cmd, param, sync, timeout, out timeoutApps);
                        }
                    }
                }

                if (retCode == (int)ErrorCode2.ERR_TIMEOUT)
                {
                    OnTimeOut(timeoutApps, cmd);
                }
                else if (retCode != (int)ErrorCode2.ERR_SUCCESS)
                {
                    bool cutStatus;
                    // Only the command and app-sync stacks are popped on failure; an entry pushed
                    // onto m_AppCmdHistory stays.
                    if (m_CmdHistory != null)
                    {
                        //Except 1 module for command record Stack
                        m_CmdHistory.Remove(receiver, cmd, out cutStatus);

                    }

                    if (m_AppSyncCmdHistory != null)
                    {
                        //Except 1 module for command record Stack
                        m_AppSyncCmdHistory.Remove(receiver, cmd, out cutStatus);
                    }
                }
            }

            catch
            {
                // An exception turns success into 1 but keeps any error code already received,
                // such as a timeout code.
                if (retCode == 0)
                {
                    retCode = 1;
                }
            }

            return retCode;
        }

        //Result Query-in execution Send-1
        public int SendQryExt(string sender, string receiver, string cmd, ArrayList param, out object result)
        {
            // Sends a query to one application with a timeout chosen from its command tables; the
            // default is 60 s when no entry matches.
            int retCode = 0;    //Return code
            result = null;
            ArrayList timeoutApps = new ArrayList();

            try
            {
                /// Command record Stack for communication fault detection.
                if (sender == m_UserName && m_CmdHistory != null)
                {
                    m_CmdHistory.Stack(receiver, cmd);
                }

                AppInfo info = m_Main.Doc.Apps[receiver];
                if (info == null)
                {
                    retCode = 1;
                }
                else
                {
                    int timeout = 60 * 1000; // Default is one minute
                    // SCPI timeouts are looked up with the full cmd, while the native table is
                    // searched with cmd minus its last character; for example "FREQ?" is looked up
                    // as "FREQ".
                    if (m_Main.Doc.RmtLangMode != RemoteLanguage.Mode.Native) // In a remote mode, It uses SCPI command to determine timeout.
                    {
                        if (info.cmdlistScpi != null)
                        {
                            bool apo;
                            object time = info.cmdlistScpi.SearchCommand(cmd, out apo);
                            if (time != null)
                            {
                                timeout = (int)time * 1000;
                            }
                        }
                    }
                    else // In a local mode, It uses spec file method command to determine timeout.
                    {
                        // An empty cmd makes Substring throw here; the catch turns that into
                        // return code 1 and result stays null.
                        string cuttedString = cmd.Substring(0, cmd.Length - 1);

                        if (info.cmdlist != null && info.cmdlist.Contains(cuttedString))
                        {
                            timeout = (int)info.cmdlist[cuttedString] * 1000;
                        }
                    }
                    //Result Query-in-1
                    retCode = m_StdMgrSend.SendQryExt(sender, receiver, cmd, param, timeout, out result);
                }

                if (retCode == (int)ErrorCode2.ERR_TIMEOUT)
                {
                    // The single receiver is wrapped in a list so OnTimeOut can treat query and
                    // broadcast timeouts alike.
                    timeoutApps.Add(receiver);
                    OnTimeOut(timeoutApps, cmd);
                }
                else if (retCode != (int)ErrorCode2.ERR_SUCCESS)
                {
                    bool cutStatus;
                    //Except 1 module for command record Stack
                    if (m_CmdHistory != null)
                    {
                        m_CmdHistory.Remove(receiver, cmd, out cutStatus);
                    }
                }
            }
            catch
            {
                if (retCode == 0)
                {
                    retCode = 1;
                }
            }

            return retCode;
        }

        /// <summary>
        /// Clears the command and app-sync histories after a timeout and shows a timeout dialog
        /// naming cmd. The finally block shows the dialog even when clearing throws.
        /// </summary>
        public void OnTimeOut(ArrayList timeoutApps, string cmd)
        {
            try
            {
                m_CmdHistory.Clear();
                m_AppSyncCmdHistory.Clear();
                return;
            }
            catch
            {
                return;
            }
            finally
            {
                // timeout error dialog displaying
                string str = "";
                for (int i = 0; i < timeoutApps.Count; i++)
                {
                    string name = (string)timeoutApps[i];
                    AppInfo info = m_Main.Doc.Apps[name];
                    if (str.Length > 0)
                    {
                        str += ", ";
                    }
                    str += info.username;
                }
                m_Main.ShowError("[" + cmd + "]", "The time-out error occurred.");
            }
        }

        // Entries whose phase timer is still pending, kept so that the timer stays reachable.
        private readonly ArrayList m_PendingPhaseEntries = ArrayList.Synchronized(new ArrayList());

        /// <summary>
        /// Creates a command entry and, when a callback is given, arms a one-shot timer that fires
        /// once after waitmsec milliseconds with the entry as its state. The entry is held in
        /// m_PendingPhaseEntries until the timer fires, and it is removed there before the callback
        /// runs. The method always returns MSG_SUCCESS.
        /// </summary>
        public int TransNextPhase(string sender, string receiver, eCmdMode cmdmode, TimerCallback callback, int waitmsec)
        {
            CmdEntry entry;

            entry = new CmdEntry(sender, receiver, cmdmode);

            if (callback != null)
            {
                m_PendingPhaseEntries.Add(entry);
                // The callback runs on a thread-pool thread, which is why the pending list is a
                // synchronized ArrayList.
                entry.Timer = new Timer(delegate(object state)
                {
                    m_PendingPhaseEntries.Remove(state);
                    callback(state);
                }, entry, waitmsec, Timeout.Infinite);
            }

            return (int)eAppMgrCmd.MSG_SUCCESS;

        }

        /// <summary>
        /// Spins with Sleep(0) until the entry's Timer is assigned, because the timer can fire
        /// before the assignment in TransNextPhase completes; only then is the timer disposed.
        /// </summary>
        public void TransTimerStop(CmdEntry ent)
        {
            while (ent.Timer == null)
            {
                System.Threading.Thread.Sleep(0);
            }
            ent.Timer.Dispose();
        }


        //[>]Button onMouseup event
        public void LaunchButton_Click(int PageNo, Int64 val)
        {
            // Handles the launcher menu: the close button hides the menu, and any other button
            // activates the loaded application bound to that page and button number.
            int retCode = 0;
            retCode = m_Main.Doc.CheckCmdStart(m_MgrName, m_MgrName, eCmdMode.SYS);
            if (retCode != 0)
            {
                return;
            }

            try
            {

                // [>]close button is pushed.
                if (7 == val)
                {
                    // The menu is hidden directly only when ChangeActiveApp2 returns false.
                    if (!ChangeActiveApp2(m_MgrName, "INACT"))
                    {
                        m_Main.LauncherMenu.Visible = false;
                    }
                }
                else
                {
                    //Other than closing the menu, other menu buttons are pushed.
                    ArrayList list = m_Main.Doc.Apps.GetAppsList();
                    // Only the first loaded application whose menupage equals PageNo and whose
                    // menuno equals val is activated. The loop breaks after it whether or not
                    // taking the token succeeds.
                    for (int i = 0; i < list.Count; i++)
                    {
                        AppInfo info = m_Main.Doc.Apps[(string)list[i]];
                        if (info.stat == eAPPSTAT.LOAD)
                        {
                            //[>] If the front screen number of the application matches the front screen number that displays this button.
                            if (PageNo == info.menupage)
                            {
                                if (val == info.menuno)
                                {
                                    string strWndStat = "ACT";
                                    // The application is told it is active and the active window
                                    // is switched before the token is taken, with CatchToken's
                                    // third argument set to true.
                                    SendWndStatToApp(info.name, strWndStat);
                                    ChangeActiveApp(info.name, strWndStat);

                                    retCode = CatchToken(m_MgrName, info.name, true);
                                    if (retCode != 0)
                                    {
                                        m_Main.ShowError("System error",
                                                         "The error occurred by the Application switching menu. ");
                                        break;
                                    }

                                    break;

                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                m_Main.ShowError("System error",
                                 "The error occurred by the Application switching menu. " + e.Message);
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(m_MgrName, m_MgrName, eCmdMode.SYS);
            }
        }

        //CANCEL button onMouseup event
        public void SplashButton_Click(int PageNo, Int64 val)
        {
            // Only button 7 does anything. A running recall-parameter command takes precedence
            // over calibration, and it is cancelled only in local mode, while calibration is
            // cancelled in any mode.
            if (7 == val)
            {
                if (m_Main.Doc.IsExecutingCmd(eCmdMode.RCPRM))
                {
                    if (m_Main.Doc.SysMode == eSysMode.LOCAL)
                    {
                        //Execute the lower limit/upper limit value setting cancel. (when rise switch)
                        OnCancelRcPrm((int)eRECAL_PARAM_CTRL.Cancel);
                    }
                }
                else if (m_Main.Doc.IsExecutingCmd(eCmdMode.CALMEAS))
                {
                    //Execute the calibration measurement cancel
                    OnCancelCalMeas();
                }
            }
        }

        // (Target = App-Mgr)
        //CAL Menu
        public void CalButton_Click(int PageNo, Int64 val)
        {
            // Value 7 closes the CAL menu, as in LaunchButton_Click. Any other button starts the
            // calibration function mapped from PageNo and val, and switches to the splash menu
            // with its button 7 hidden.
            if (m_Main.Doc.CheckCmdStart(m_MgrName, m_MgrName, eCmdMode.CALMEAS) != 0)
            {
                return;
            }

            try
            {

                if (val == 7)
                {
                    if (!ChangeActiveApp2(m_MgrName, "INACT"))
                    {
                        m_Main.CalMenu.Visible = false;
                    }
                }
                else
                {
                    // The CmdString stored in Doc is later used when building error text, for
                    // example "CAL" with the selected function name.
                    string strCal = m_Main.Doc.CurCal.GetCalFuncName(PageNo, (int)val);
                    m_Main.Doc.CmdString = new CmdString("CAL", new string[] { strCal });

                    // Change Active windows
                    ChangeActiveApp2(m_MgrName, "ACT");

                    // Panel key lock
                    LockPanelKey(true);

                    // Execute the calibration measurement start
                    CmdCalStart(m_MgrName, m_MgrName, strCal, false);

                    // Hide the button on the cancel menu
                    m_Main.SplashMenu.SetMenuButtonInvisible((int)eCHG_MENU_PATH_INHIBIT.MENU_PATH_SHIFT_GROUP_OPT, 7);
                    m_Main.SplashMenu.Visible = true;

                    // (to calibration window)
                    m_Main.CalMenu.Visible = false;
                }
            }
            catch (Exception e)
            {
                if (val == 7)
                {
                    m_Main.ShowError("System error",
                                     "The error occurred by CAL menu close. " + e.Message);
                }
                else
                {
                    m_Main.ShowError("System error",
                                     "It failed in CAL termination. " + e.Message);
                }
            }
            finally
            {
                // CheckCmdEnd runs only for the close button, so a started calibration leaves its
                // CALMEAS command open after this method returns, even when an exception occurred.
                if (val == 7)
                {
                    m_Main.Doc.CheckCmdEnd(m_MgrName, m_MgrName, eCmdMode.CALMEAS);
                }
            }
        }

        //Same processing as [>]button in cal
        public void OnDisplayCancelMenu()
        {
            // (to cancel screen)
            m_Main.SplashMenu.Visible = true;
            // (to calibration window)
            m_Main.CalMenu.Visible = false;

            // Change Active windows
            ChangeActiveApp2(m_MgrName, "ACT");
        }

        /// <summary>
        /// Reverses OnDisplayCancelMenu's visibility swap without changing the active window.
        /// </summary>
        public void OnDisplayCalMenu()
        {
            // (to calibration window)
            m_Main.CalMenu.Visible = true;
            // (to cancel screen)
            m_Main.SplashMenu.Visible = false;
        }

        // (Target = App-Mgr, Main.cs SetEnv Error notification)
        //Dialog For Exit OS
        private bool DoExitWindows(int flag)
        {
            // Returns false without trying to shut down when privilege setup throws; otherwise it
            // returns ExitWindowsEx's result for the given flag.
            try // SetShutdownPrivilege() is performed, and a privilege is acquired.
            {
                SetShutdownPrivilege();
            }
            catch (Exception)
            {
                return false;
            }
            return ExitWindowsEx(flag, 0);
        }

        // Privilege acquisition 
        private void SetShutdownPrivilege()
        {
            // Enables the shutdown privilege on the current process token in three steps. It opens
            // the token, looks up the privilege LUID, then adjusts the token with a single-entry
            // privilege list. Each failed step throws its own AppMgrException.
            IntPtr hProcess = System.Diagnostics.Process.GetCurrentProcess().Handle;
            IntPtr hAccessToken = IntPtr.Zero;

            //Process authority acquisition
            if (!OpenProcessToken(hProcess, 40, ref hAccessToken))
            {
                throw new AppMgrException(eAppMgrCmd.MSG_OPENING_SHUTDOWN_FAILED);
            }

            // The LUID of SE_SHUTDOWN_NAME is acquired.
            long ID = 0;
            if (!LookupPrivilegeValue(null, "SeShutdownPrivilege", ref ID))
            {
                throw new AppMgrException(eAppMgrCmd.MSG_LOOKUP_SHUTDOWN_FAILED);
            }

            //The authority of Shut down is set to Process.
            TOKEN_PRIVILEGES TP;
            TP = new TOKEN_PRIVILEGES();
            TP.PrivilegeCount = 1;
            TP.Privileges = new LUID_AND_ATTRIBUTES();
            TP.Privileges.Luid = ID;
            TP.Privileges.Attributes = 2;

            //Process authority setup execution
            if (!AdjustTokenPrivileges(hAccessToken, false, ref TP, 0, IntPtr.Zero, IntPtr.Zero))
            {
                throw new AppMgrException(eAppMgrCmd.MSG_SET_SHUTDOWN_FAILED);
            }
        }

        /// <summary>
        /// remote interface
        /// </summary>
        /// 
        public AppMgrInterface.UserRemoteInterface RemoteInterface
        {
            // Exposes the user-remote interface that query handlers use to return answers.
            get
            {
                return m_UserRemoteInterface;
            }
        }

        // Make command character string
        public string MakeCmdString(string cmd, params string[] prmlist)
        {
            // Joins cmd and its parameters as "cmd p1,p2". For example, "CAL" with {"A","B"} gives
            // "CAL A,B", and with no parameters the result keeps a trailing space: "CAL ".
            string retStr = cmd + " ";
            for (int i = 0; i < prmlist.Length; i++)
            {
                if (i != 0)
                {
                    retStr = retStr + ",";
                }

                retStr = retStr + prmlist[i];
            }

            return retStr;
        }

        private void ShowSavedMessage(string path)
        {
            // Store completion message display
            string strDisplay = "(" + FileControl.GetDriveName(path) + ":) " + FileControl.GetFileNameWithoutExtension(path);
            m_Main.ShowInformation(ErrorControlAppMgr.GetErrorMessage(ErrorCodeId_AppMgr.SaveRecall_SuccessSave, strDisplay));
        }

        public int GetBeepMode()
        {
            // The beep mode comes from the config, queried with the manager as sender.
            return m_ConfigInterface.GetBeepMode(m_MgrName, m_ConfigName);
        }

        private void NotifyUnloadApp(string appName)
        {
            // The unload notice is one "UNLOAD,<name>" parameter broadcast synchronously to all
            // applications without history; the send result is not checked.
            ArrayList param = new ArrayList();
            param.Add("UNLOAD," + appName);
            SendCmdExt(m_MgrName, m_TargetAll, m_SystemCmd, param, true, 0, false);
        }

        // Judgment of the command which requires app-synchronization
        public static bool IsAppSyncCommand(string cmd)
        {
            // Matches commands starting with "CONF" or ":CONF", or exactly "MEAS-OFF". These are
            // the commands tracked in the app-sync history, and a null cmd throws
            // NullReferenceException.
            if (cmd.StartsWith("CONF"))
            {
                return true;
            }
            if (cmd.StartsWith(":CONF"))
            {
                return true;
            }
            if (cmd == "MEAS-OFF")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// RcPrm Start [>]button display
        /// </summary>
        /// 
        private void ShowSplashMenuOnRcPrm()
        {
            // The splash-menu update is handed to m_Main.Invoke so it runs on m_Main's thread
            // rather than the caller's.
            VoidHandler method = new VoidHandler(OnShowSplashMenuOnRcPrm);
            m_Main.Invoke(method, null);
        }

        private void OnShowSplashMenuOnRcPrm()
        {
            if (m_Main.Doc.SysMode == eSysMode.LOCAL)
            {
                // Button 7 (cancel) is offered only in local mode; in remote mode it is hidden but
                // the splash menu is still shown.
                m_Main.SplashMenu.SetMenuButtonVisible((int)eCHG_MENU_PATH_INHIBIT.MENU_PATH_SHIFT_GROUP_OPT, 7);
            }
            else
            {
                m_Main.SplashMenu.SetMenuButtonInvisible((int)eCHG_MENU_PATH_INHIBIT.MENU_PATH_SHIFT_GROUP_OPT, 7);
            }
            m_Main.SplashMenu.Visible = true;
        }

        /// <summary>
        /// Register info
        /// </summary>
        public RemoteRegister RegisterData
        {
            // Exposes the remote status register updated by the ESR, STB and error paths.
            get
            {
                return m_Register;
            }
        }


        //System Error Mode Set
        // (Sender = APP/ConfigManager, Receiver = AppMgr)
        public int OnCmdDispErrMode(string sender, string receiver, string param)
        {
            // Short SCPI forms are expanded before ChangeRemDispMode: NORM becomes NORMAL, REM
            // becomes REMAIN and LAST becomes REMAIN_LAST; any other text passes through
            // unchanged.
            int retCode = 1;

            retCode = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.MODESET);
            if (retCode != 0)
            {
                return retCode;
            }

            try
            {
                if (param == "NORM")
                {
                    param = "NORMAL";
                }
                else if (param == "REM")
                {
                    param = "REMAIN";
                }
                else if (param == "LAST")
                {
                    param = "REMAIN_LAST";
                }
                //Remote reducing the display mode
                retCode = ChangeRemDispMode(sender, param);
            }
            catch (Exception ex)
            {
                //SCPI errors
                m_Register.SetExeError();
                // Error text here comes from Doc.CmdString rather than the param argument, and is
                // reported through the remote error path.
                string str = m_Main.Doc.CmdString.MakeCmdString();
                SetErrorEventQueue(ErrorEventCode.ExecutionError, str);
                m_Main.ShowErrorFromRemote(str, "command error. " + ex.Message);
                retCode = 1;
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.MODESET);
            }

            return retCode;
        }

        //System Error Mode Query
        // (Sender = APP/ConfigManager, Receiver = AppMgr)
        public int OnQryDispErrMode(string sender, string receiver)
        {
            // Maps the stored mode back to its short form and sends it through the user-remote
            // interface. NORMAL gives NORM, REMAIN gives REM, and every other value, including
            // REMAIN_LAST, gives LAST.
            int retCode = 1;

            retCode = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.QRY);

            if (retCode != 0)
            {
                return retCode;
            }

            try
            {
                string strDispErrMode = m_Main.Doc.RemDispModeApp;
                if ("NORMAL" == strDispErrMode)
                {
                    strDispErrMode = "NORM";
                }
                else if ("REMAIN" == strDispErrMode)
                {
                    strDispErrMode = "REM";
                }
                else
                {
                    strDispErrMode = "LAST";
                }

                m_UserRemoteInterface.SendQryResult((string)null, strDispErrMode);
                // After answering, any open application or config error window is closed.
                CloseAppErrWnd();
            }
            catch (Exception ex)
            {
                m_Register.SetExeError();
                string str = m_Main.Doc.CmdString.MakeCmdString();
                SetErrorEventQueue(ErrorEventCode.ExecutionError, str);
                m_Main.ShowErrorFromRemote(str, "command error. " + ex.Message);
                retCode = 1;
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.QRY);
            }

            return retCode;
        }

        //Instrument Application activation
        // (Sender = APP/ConfigManager, Receiver = AppMgr)
        public int OnCmdInst(string sender, string receiver, string apl)
        {
            // Instrument activation reuses the system command path with the application name and
            // "ACT".
            return OnCmdSys(sender, receiver, apl, "ACT");
        }
    }
    // end of class AppMgrCtrl
}
