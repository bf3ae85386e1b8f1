/*
 * Runs the status-register and common remote commands (*ESE, *ESR, *SRE, *STB, *CLS, *WAI, *OPC,
 * *IDN) and the display, print, PMOD and parameter-save commands for the manager and the
 * applications under it. Most handlers follow the same pattern: they call
 * m_Main.Doc.CheckCmdStart, return its non-zero result at once, and do their work in a try whose
 * finally calls CheckCmdEnd with the same sender, receiver and mode. Query results go out through
 * m_UserRemoteInterface. Failures usually set an execution error in a register, queue an error
 * event and show a dialog. When sender equals m_UserName, the manager's own history, register and
 * OCAS flag are used; otherwise the application-side ones are.
 */
#pragma warning disable 1591

using System;
using System.Collections;
using AppMainPlatform;
using AppMainPlatform.Scpi;

namespace AppMgr
{
    /// <summary>
    /// AppMgrのコントロールクラスの実装です。
    /// </summary>
    public partial class AppMgrCtrl
    {
        /// <summary>
        /// Sends the event status enable byte back as decimal text, for example 32 becomes "32".
        /// </summary>
        public int OnQryEse(string sender, string receiver)
        {
            int ret = 0;

            // A non-zero result rejects the command. Returning here skips the finally below, so
            // CheckCmdEnd is only paired with a CheckCmdStart that succeeded.
            ret = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.QRY);

            if (ret != 0)
            {
                return ret;
            }
            try
            {
                byte val;

                val = m_Register.GetEse();
                m_UserRemoteInterface.SendQryResult("*ESE?", val.ToString());
                //正常終了ならばアプリ側のエラー画面を前面に
                CloseAppErrWnd();
            }
            catch (Exception exp)
            {
                // On any failure, the execution error bit is set, an error event tagged with the
                // command text is queued, and a dialog is shown. ret is then forced to non-zero so
                // the caller also sees the failure.
                m_Register.SetExeError();
                SetErrorEventQueue(ErrorEventCode.ExecutionError, "*ESE?");
                m_Main.ShowError("[*ESE?]", "command error. " + exp.Message);
                if (ret == 0)
                {
                    ret = 1;
                }
            }
            finally
            {
                // Runs on success and on exception, closing the same QRY mode that CheckCmdStart
                // opened.
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.QRY);
            }
            return ret;
        }

        public int OnQryEsr(string sender, string receiver)
        {
            int ret = 0;

            ret = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.QRY);

            if (ret != 0)
            {
                return ret;
            }
            try
            {
                byte val;
                // Reads the event status register before it is cleared, so the reply carries the
                // bits that were set.
                val = m_Register.GetEsr();
                m_UserRemoteInterface.SendQryResult("*ESR?", val.ToString());
                // Clearing comes after the send. If SendQryResult throws, this line is skipped and
                // the bits remain for the next read.
                m_Register.ClearEsr();
                //正常終了ならばアプリ側のエラー画面を前面に
                CloseAppErrWnd();
            }
            catch (Exception exp)
            {
                m_Register.SetExeError();
                SetErrorEventQueue(ErrorEventCode.ExecutionError, "*ESR?");
                m_Main.ShowError("[*ESR?]", "command error. " + exp.Message);
                if (ret == 0)
                {
                    ret = 1;
                }
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.QRY);
            }
            return ret;
        }

        /// <summary>
        /// Sets the service request enable byte from decimal text. A value that int.Parse rejects,
        /// or a null one, throws into the catch and is reported as an execution error.
        /// </summary>
        public int OnCmdSre(string sender, string receiver, string val)
        {
            int ret = 0;

            ret = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.SETREG);

            if (ret != 0)
            {
                return ret;
            }
            try
            {
                byte value;
                // In an unchecked context the cast keeps only the low 8 bits, so "300" is stored
                // as 44. Negative input wraps as well: "-1" becomes 255.
                value = (byte)int.Parse(val);
                m_Register.SetSre(value);
                //正常終了ならばアプリ側のエラー画面を前面に
                CloseAppErrWnd();
            }
            catch (Exception exp)
            {
                m_Register.SetExeError();
                SetErrorEventQueue(ErrorEventCode.ExecutionError, "*SRE");
                m_Main.ShowError("[*SRE]", "command error. " + exp.Message);
                if (ret == 0)
                {
                    ret = 1;
                }
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.SETREG);
            }
            return ret;
        }

        public int OnQrySre(string sender, string receiver)
        {
            int ret = 0;

            ret = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.QRY);

            if (ret != 0)
            {
                return ret;
            }
            try
            {
                byte val;
                val = m_Register.GetSre();
                m_UserRemoteInterface.SendQryResult("*SRE?", val.ToString());
                //正常終了ならばアプリ側のエラー画面を前面に
                CloseAppErrWnd();
            }
            catch (Exception exp)
            {
                m_Register.SetExeError();
                SetErrorEventQueue(ErrorEventCode.ExecutionError, "*SRE?");
                m_Main.ShowError("[*SRE?]", "command error. " + exp.Message);
                if (ret == 0)
                {
                    ret = 1;
                }
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.QRY);
            }
            return ret;
        }

        /// <summary>
        /// Replies through SendQryStbResult instead of the generic SendQryResult used by the other
        /// queries.
        /// </summary>
        public int OnQryStb(string sender, string receiver)
        {
            // The initial 1 is always overwritten by CheckCmdStart on the next line.
            int ret = 1;

            ret = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.QRY);

            if (ret != 0)
            {
                return ret;
            }
            try
            {
                byte val;
                val = m_Register.GetStb();
                m_UserRemoteInterface.SendQryStbResult(val.ToString());
                //正常終了ならばアプリ側のエラー画面を前面に
                CloseAppErrWnd();
            }
            catch (Exception exp)
            {
                m_Register.SetExeError();
                SetErrorEventQueue(ErrorEventCode.ExecutionError, "*STB?");
                m_Main.ShowError("[*STB?]", "command error. " + exp.Message);
                ret = 1;
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.QRY);
            }
            return ret;
        }

        /// <summary>
        /// Sets the query error bit in the event status register. It runs under the manager's own
        /// identity and SETREG mode, because the caller passes no sender or receiver.
        /// </summary>
        public int OnCmdEsrQye()
        {
            int ret = 1;

            // QYEイベントなので、ここでは受け付け可
            ret = m_Main.Doc.CheckCmdStart(m_UserName, m_MgrName, eCmdMode.SETREG);
            if (ret != 0)
            {
                return ret;
            }
            try
            {
                m_Register.SetQyeError();
                // 正常終了ならばアプリ側のエラー画面を前面に
                CloseAppErrWnd();
            }
            catch (Exception exp)
            {
                m_Register.SetExeError();
                // No command is being executed here, so the error event carries an empty command
                // string.
                SetErrorEventQueue(ErrorEventCode.ExecutionError, String.Empty);
                m_Main.ShowError("ESR register setting failed.", exp.Message);
                ret = 1;
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(m_UserName, m_MgrName, eCmdMode.SETREG);
            }
            return ret;
        }

        /// <summary>
        /// Does the same register update as OnCmdEsrQye, but without the CheckCmdStart/CheckCmdEnd
        /// bracket, so it runs whatever the command-mode state is.
        /// </summary>
        public int OnCmdEsrQyeNoMsg()
        {
            int ret = 0;

            // QYEイベントなので、ここでは受け付け可
            try
            {
                m_Register.SetQyeError();
                // 正常終了ならばアプリ側のエラー画面を前面に
                CloseAppErrWnd();
            }
            catch (Exception exp)
            {
                m_Register.SetExeError();
                SetErrorEventQueue(ErrorEventCode.ExecutionError, String.Empty);
                m_Main.ShowError("ESR register setting failed.", exp.Message);
                ret = 1;
            }
            return ret;
        }

        /// <summary>
        /// Zeroes the whole status byte under the manager's own identity and SETREG mode.
        /// </summary>
        private int OnClearSTB()
        {
            int ret = 0;

            // ここでのみ使用しているレジスタなので、受け付け可
            ret = m_Main.Doc.CheckCmdStart(m_UserName, m_MgrName, eCmdMode.SETREG);
            if (ret != 0)
            {
                return ret;
            }
            try
            {
                m_Register.SetStb(0x00);
                // 正常終了ならばアプリ側のエラー画面を前面に
                CloseAppErrWnd();
            }
            catch (Exception exp)
            {
                m_Register.SetExeError();
                SetErrorEventQueue(ErrorEventCode.ExecutionError, String.Empty);
                m_Main.ShowError("STB register clearing failed.", exp.Message);
                ret = 1;
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(m_UserName, m_MgrName, eCmdMode.SETREG);
            }
            return ret;
        }

        /// <summary>
        /// Unlike the * commands, failures in the ESE0/ESR0/ESE1/ESR1 handlers set the execution
        /// error bit and show a dialog, but queue no error event.
        /// </summary>
        public int OnCmdEse0(string sender, string receiver, string val)
        {
            int ret = 0;

            ret = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.SETREG);

            if (ret != 0)
            {
                return ret;
            }
            try
            {
                byte value;
                // Parsed and narrowed the same way as in OnCmdSre, so only values 0 to 255
                // round-trip unchanged.
                value = (byte)int.Parse(val);
                m_Register.SetEse0(value);
                //正常終了ならばアプリ側のエラー画面を前面に
                CloseAppErrWnd();
            }
            catch (Exception exp)
            {
                m_Register.SetExeError();
                m_Main.ShowError("[ESE0]", "command error. " + exp.Message);
                if (ret == 0)
                {
                    ret = 1;
                }
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.SETREG);
            }
            return ret;
        }

        public int OnQryEse0(string sender, string receiver)
        {
            int ret = 0;

            ret = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.QRY);

            if (ret != 0)
            {
                return ret;
            }
            try
            {
                byte val;
                val = m_Register.GetEse0();
                m_UserRemoteInterface.SendQryResult("ESE0?", val.ToString());
                //正常終了ならばアプリ側のエラー画面を前面に
                CloseAppErrWnd();
            }
            catch (Exception exp)
            {
                m_Register.SetExeError();
                m_Main.ShowError("[ESE0?]", "command error. " + exp.Message);
                if (ret == 0)
                {
                    ret = 1;
                }
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.QRY);
            }
            return ret;
        }

        public int OnQryEsr0(string sender, string receiver)
        {
            int ret = 0;

            ret = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.QRY);

            if (ret != 0)
            {
                return ret;
            }
            try
            {
                byte val;
                val = m_Register.GetEsr0();
                m_UserRemoteInterface.SendQryResult("ESR0?", val.ToString());
                //正常終了ならばアプリ側のエラー画面を前面に
                CloseAppErrWnd();
            }
            catch (Exception exp)
            {
                m_Register.SetExeError();
                m_Main.ShowError("[ESR0?]", "command error. " + exp.Message);
                if (ret == 0)
                {
                    ret = 1;
                }
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.QRY);
            }
            return ret;
        }

        /// <summary>
        /// The ESE1/ESR1 handlers apply only when CheckTargetOsa accepts the command.
        /// </summary>
        public int OnCmdEse1(string sender, string receiver, string val)
        {
            int ret = 0;

            //OSAがなければ、エラーにしない
            if (!CheckTargetOsa("ESE1"))
            {
                // The command counts as a success without touching any register and without
                // CheckCmdStart/CheckCmdEnd.
                return 0;
            }

            ret = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.SETREG);

            if (ret != 0)
            {
                return ret;
            }
            try
            {
                byte value;
                value = (byte)int.Parse(val);
                m_Register.SetEse1(value);
                //正常終了ならばアプリ側のエラー画面を前面に
                CloseAppErrWnd();
            }
            catch (Exception exp)
            {
                m_Register.SetExeError();
                m_Main.ShowError("[ESE1]", "command error. " + exp.Message);
                if (ret == 0)
                {
                    ret = 1;
                }
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.SETREG);
            }
            return ret;
        }

        public int OnQryEse1(string sender, string receiver)
        {
            int ret = 0;

            //OSAがなければ、エラーにしない
            if (!CheckTargetOsa("ESE1?"))
            {
                return 0;
            }

            ret = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.QRY);

            if (ret != 0)
            {
                return ret;
            }
            try
            {
                byte val;
                val = m_Register.GetEse1();
                m_UserRemoteInterface.SendQryResult("ESE1?", val.ToString());
                //正常終了ならばアプリ側のエラー画面を前面に
                CloseAppErrWnd();
            }
            catch (Exception exp)
            {
                m_Register.SetExeError();
                m_Main.ShowError("[ESE1?]", "command error. " + exp.Message);
                if (ret == 0)
                {
                    ret = 1;
                }
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.QRY);
            }
            return ret;
        }

        public int OnQryEsr1(string sender, string receiver)
        {
            int ret = 0;

            //OSAがなければ、エラーにしない
            if (!CheckTargetOsa("ESR1?"))
            {
                return 0;
            }

            ret = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.QRY);

            if (ret != 0)
            {
                return ret;
            }
            try
            {
                byte val;
                val = m_Register.GetEsr1();
                m_UserRemoteInterface.SendQryResult("ESR1?", val.ToString());
                //正常終了ならばアプリ側のエラー画面を前面に
                CloseAppErrWnd();
            }
            catch (Exception exp)
            {
                m_Register.SetExeError();
                m_Main.ShowError("[ESR1?]", "command error. " + exp.Message);
                if (ret == 0)
                {
                    ret = 1;
                }
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.QRY);
            }
            return ret;
        }

        /// <summary>
        /// Sets or clears one entry of ESR0 from "id[,flag]" text under STB mode. A failure only
        /// shows a dialog: no register error, error event or CloseAppErrWnd call.
        /// </summary>
        private int OnCmdStb0(string sender, string receiver, string val)
        {
            int ret = 0;

            ret = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.STB);

            if (ret != 0)
            {
                return ret;
            }
            try
            {
                string[] value;

                // Examples: "3" gives SetEsr0("3", true), "3,0" gives SetEsr0("3", false), and
                // "3,1" or "3,x" gives true. Fields after the second are ignored.
                value = val.Split(new char[] { ',' });
                if (value.Length == 1)
                {
                    m_Register.SetEsr0(value[0], true);
                }
                else
                {
                    // Only the exact text "0" clears. Any other second field, including an empty
                    // one from "3,", sets.
                    if (value[1] == "0")
                    {
                        m_Register.SetEsr0(value[0], false);
                    }
                    else
                    {
                        m_Register.SetEsr0(value[0], true);
                    }
                }
            }
            catch (Exception exp)
            {
                m_Main.ShowError("[STB0]", "command error. " + exp.Message);
                ret = 1;
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.STB);
            }
            return ret;
        }

        /// <summary>
        /// Mirrors OnCmdStb0 for ESR1, with the same "id[,flag]" parsing and the same defaulting to
        /// true.
        /// </summary>
        private int OnCmdStb1(string sender, string receiver,
            string val)
        {
            int ret = 0;

            ret = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.STB);

            if (ret != 0)
            {
                return ret;
            }
            try
            {
                string[] value;

                value = val.Split(new char[] { ',' });
                if (value.Length == 1)
                {
                    m_Register.SetEsr1(value[0], true);
                }
                else
                {
                    if (value[1] == "0")
                    {
                        m_Register.SetEsr1(value[0], false);
                    }
                    else
                    {
                        m_Register.SetEsr1(value[0], true);
                    }
                }
            }
            catch (Exception exp)
            {
                m_Main.ShowError("[STB1]", "command error. " + exp.Message);
                ret = 1;
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.STB);
            }
            return ret;
        }

        /// <summary>
        /// Puts the document into local lockout under the manager's own identity and SETREG mode.
        /// </summary>
        private int OnLocalLockout()
        {
            int ret = 0;

            // ここでのみ使用しているレジスタなので、受け付け可
            ret = m_Main.Doc.CheckCmdStart(m_UserName, m_MgrName, eCmdMode.SETREG);
            if (ret != 0)
            {
                return ret;
            }
            try
            {
                m_Main.Doc.LocalLockout = true;

            }
            catch (Exception exp)
            {
                m_Register.SetExeError();
                SetErrorEventQueue(ErrorEventCode.ExecutionError, String.Empty);
                m_Main.ShowError("Transition to Local Lockout state failed.", exp.Message);
                ret = 1;
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(m_UserName, m_MgrName, eCmdMode.SETREG);
            }
            return ret;
        }

        /// <summary>
        /// Forwards the four register bytes to the user remote interface as they are, with no
        /// command-mode bracket and no error handling.
        /// </summary>
        public void OnUpdateRegister(byte esr, byte ese, byte stb, byte sre)
        {
            m_UserRemoteInterface.SendUpdateRegister(esr, ese, stb, sre);
        }

        /// <summary>
        /// Resets queued and recorded commands and leaves OCAS mode under CLEAR mode, using the
        /// manager's own identity.
        /// </summary>
        private int OnClearDevice()
        {
            int ret = 1;

            // Device Clear解除はOCMのトランザクションに依存しない     
            ret = m_Main.Doc.CheckCmdStart(m_UserName, m_MgrName, eCmdMode.CLEAR);
            if (ret != 0)
            {
                return ret;
            }
            try
            {
                ((Queue)m_CmdQue).Clear();
                m_CmdHistory.Clear();
                m_AppSyncCmdHistory.Clear();
                m_Main.Doc.OcasMode = false;
                // The histories are cleared only after the queue, so a failure part-way leaves the
                // later ones untouched.
                ret = 0;
            }
            catch (Exception exp)
            {
                m_Register.SetExeError();
                SetErrorEventQueue(ErrorEventCode.ExecutionError, String.Empty);
                m_Main.ShowError("Device Clear failed.", exp.Message);
                ret = 1;
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(m_UserName, m_MgrName, eCmdMode.CLEAR);
            }

            return 0;
        }

        /// <summary>
        /// The CheckCmdStart result is not tested, so the body and CheckCmdEnd run even when start
        /// rejects. That result becomes the return value unless the catch replaces it with 1.
        /// </summary>
        public int OnNotifyCmdCls() // AppSyncUnitからのCLS通知受け取り時
        {
            int ret = 0;

            ret = m_Main.Doc.CheckCmdStart(m_UserName, m_MgrName, eCmdMode.CLEAR);

            try
            {
                // The histories and OCAS mode are reset only while an OCAS command is running.
                // Otherwise the notification changes nothing.
                if (m_Main.Doc.IsExecutingCmd(eCmdMode.OCAS))
                {
                    m_CmdHistory.Clear();
                    m_AppSyncCmdHistory.Clear();
                    m_Main.Doc.OcasMode = false;
                }
            }
            catch (Exception exp)
            {
                m_Main.ShowError("[*CLS]", "command error. " + exp.Message);
                ret = 1;
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(m_UserName, m_MgrName, eCmdMode.CLEAR);
            }
            return ret;
        }

        /// <summary>
        /// Clears status for either the manager or an application, depending on sender.
        /// CheckCmdStart/CheckCmdEnd always use the manager's identity and CLEAR mode, not the
        /// passed sender and receiver.
        /// </summary>
        public int OnCmdCls(string sender, string receiver)
        {
            int ret = 0;

            ret = m_Main.Doc.CheckCmdStart(m_UserName, m_MgrName, eCmdMode.CLEAR);

            if (ret != 0)
            {
                return ret;
            }
            try
            {
                if (sender == m_UserName)
                {
                    // 自身の処理
                    m_CmdHistory.Clear();
                    // Leaving OCAS mode here stops a pending *OPC from setting its bit after the
                    // clear.
                    m_Main.Doc.OcasMode = false;

                    // 配下のアプリに対してのみ、配信
                    // 引数もAPPのみ確定のキーワードを指定
                    SendCmdExt(m_MgrName, m_TargetAll, m_ClsCmd, null, false);
                    m_ScpiRegister.ClearStatus();
                    // Registers are cleared after the forward. An exception in the forward leaves
                    // them as they were.
                    m_Register.ClearEsrStb();
                }
                else
                {
                    // アプリケーションの処理
                    m_AppCmdHistory.Clear();
                    // The application path resets the application-side history, OCAS flag and
                    // register, leaving the manager's own state as it is.
                    m_Main.Doc.AppOcasMode = false;

                    // レジスタ系以外は配下の最終アプリから上がってくるのでメッセージはなし
                    // Manager配下ではあるが、リモートコマンドは送らない
                    SendCmdExt(m_MgrName, m_TargetAll, m_ClsCmd, null, false);
                    m_ScpiRegister.ClearStatus();
                    m_AppRegister.ClearEsrStb();
                }
            }
            catch (Exception exp)
            {
                if (sender == m_UserName)
                {
                    // Only the manager path records the failure in m_Register and the error event
                    // queue. The application path only shows the dialog.
                    m_Register.SetExeError();
                    SetErrorEventQueue(ErrorEventCode.ExecutionError, "*CLS");
                }
                m_Main.ShowError("[*CLS]", "command error. " + exp.Message);
                ret = 1;
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(m_UserName, m_MgrName, eCmdMode.CLEAR);
            }
            return ret;
        }

        /// <summary>
        /// Blocks until no operation is pending in the history for the caller's side, under OCAS
        /// mode. Returns 0 when the wait reports success, 6 when it does not, and 1 on exception.
        /// </summary>
        public int OnCmdWai(string sender, string receiver)
        {
            int ret = 1;

            ret = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.OCAS);

            if (ret != 0)
            {
                return ret;
            }
            try
            {
                bool res = false;

                if (sender == m_UserName)
                {
                    // res starts false, so when the queue peek reports clear no wait is made and
                    // the result below is 6.
                    if (!m_CmdQue.IsPeekClear()) //キューに何か残ってたら
                    {
                        res = m_CmdHistory.WaitForNoOperationPendingOn(true);
                    }
                }
                else
                {
                    res = m_AppCmdHistory.WaitForNoOperationPendingOn(true);
                }

                if (res)
                {
                    ret = 0;
                }
                else
                {
                    // 6 is the result for a wait that did not confirm completion, separate from 1
                    // for an exception.
                    ret = 6;
                }
            }
            catch (Exception exp)
            {
                if (sender == m_UserName)
                {
                    m_Register.SetExeError();
                    SetErrorEventQueue(ErrorEventCode.ExecutionError, "*WAI");
                }
                else
                {
                    // Application-side failures set the error bit in m_AppRegister only, and queue
                    // no error event.
                    m_AppRegister.SetExeError();
                }
                m_Main.ShowError("[*WAI]", "command error. " + exp.Message);
                ret = 1;
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.OCAS);
            }
            return ret;
        }

        /// <summary>
        /// If nothing is pending, sets the operation-complete bit at once. Otherwise it turns on
        /// OCAS mode for the caller's side instead.
        /// </summary>
        public int OnCmdOpc(string sender, string receiver)
        {
            int ret = 1;

            ret = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.OCAS);

            if (ret != 0)
            {
                return ret;
            }
            // The history and register are chosen before the try so the catch can report the
            // failure on the same side's register.
            CmdHistory st_cmdHistory;
            RemoteRegister reg;
            if (sender == m_UserName)
            {
                st_cmdHistory = m_CmdHistory;
                reg = m_Register;
            }
            else
            {
                st_cmdHistory = m_AppCmdHistory;
                reg = m_AppRegister;
            }
            try
            {
                // Called with false, unlike the *WAI and *OPC? paths, which pass true.
                if (st_cmdHistory.WaitForNoOperationPendingOn(false))
                {
                    reg.SetOpc();
                }
                else
                {
                    if (sender == m_UserName)
                    {
                        m_Main.Doc.OcasMode = true;
                    }
                    else
                    {
                        m_Main.Doc.AppOcasMode = true;
                    }
                }
                // Both branches count as success. The caller cannot tell an immediate OPC bit from
                // a deferred OCAS mode.
                ret = 0;
            }
            catch (Exception exp)
            {
                reg.SetExeError();
                m_Main.ShowError("[*OPC]", "command error. " + exp.Message);
                ret = 1;
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.OCAS);
            }
            return ret;
        }

        /// <summary>
        /// Replies "1" only after the wait on the manager history succeeds, and always uses the
        /// manager history whatever the sender.
        /// </summary>
        public int OnQryOpc(string sender, string receiver)
        {
            int ret = 0;

            ret = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.OCAS);

            if (ret != 0)
            {
                return ret;
            }
            try
            {
                // An empty queue is treated as an execution error and no reply is sent. A wait
                // that returns false also sends nothing but leaves ret at 0.
                if (!m_CmdQue.IsPeekClear()) //キューに何か残ってたら
                {
                    if (m_CmdHistory.WaitForNoOperationPendingOn(true))
                    {
                        m_UserRemoteInterface.SendQryResult("*OPC?", "1");
                    }
                }
                else
                {
                    m_Register.SetExeError();
                    SetErrorEventQueue(ErrorEventCode.ExecutionError, "*OPC?");
                }
            }
            catch (Exception exp)
            {
                m_Register.SetExeError();
                SetErrorEventQueue(ErrorEventCode.ExecutionError, "*OPC?");
                m_Main.ShowError("[*OPC?]", "command error. " + exp.Message);
                ret = 1;
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.OCAS);
            }
            return ret;
        }

        /// <summary>
        /// Application-side variant that returns "1" through result instead of sending it. result
        /// stays null unless the wait succeeds, and a failed wait returns 6.
        /// </summary>
        public int OnQryOpc(string sender, string receiver, out string result)
        {
            int ret = 0;

            result = null;
            ret = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.OCAS);

            if (ret != 0)
            {
                return ret;
            }
            try
            {
                if (m_AppCmdHistory.WaitForNoOperationPendingOn(true))
                {
                    result = "1";
                }
                else
                {
                    ret = 6;
                }
            }
            catch (Exception exp)
            {
                m_AppRegister.SetExeError();
                m_Main.ShowError("[*OPC?]", "command error. " + exp.Message);
                ret = 1;
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.OCAS);
            }
            return ret;
        }

        // IDN?コマンドの実行です
        public int OnQryIdn(string sender, string receiver)
        {
            // Asks the configuration side for the identification string and sends it as the *IDN?
            // reply.
            int ret = 1;

            ret = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.QRY);

            if (ret != 0)
            {
                return ret;
            }
            try
            {
                string idnStr;

                // コンフィグに要求
                // CheckCmdStart/End内からそのまま呼出し 
                ret = m_ConfigInterface.SendQryIdn(sender, m_ConfigName, out idnStr);

                if (ret == 0)
                {
                    m_UserRemoteInterface.SendQryResult("*IDN?", idnStr);
                }
                else
                {
                    // Throwing sends the non-zero configuration result into the catch, where
                    // SetRetError records that code rather than a generic execution error.
                    throw new Exception("IDN information acquisition error");
                }

                // 正常終了ならばアプリ側のエラー画面を前面に
                CloseAppErrWnd();
            }
            catch (Exception exp)
            {
                m_Register.SetRetError(ret);
                // A zero ret here means the exception came from another step, such as the reply
                // send, so the caller still gets 1.
                if (ret == 0)
                {
                    ret = 1;
                }
                m_Main.ShowError("[*IDN?]", "command error. " + exp.Message);
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.QRY);
            }
            return ret;
        }

        /// <summary>
        /// Applies a display mode through ChangeDisplayMode under MODESET mode. A non-zero result
        /// is thrown, so the catch records it with SetRetError and shows the rebuilt command text.
        /// </summary>
        public int OnCmdDisplay(string sender, string receiver, string val)
        {
            int ret = 1;

            ret = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.MODESET);

            if (ret != 0)
            {
                return ret;
            }
            try
            {
                ret = ChangeDisplayMode(sender, val);
                if (ret != 0)
                {
                    throw new Exception("Change Display Mode error");
                }
            }
            catch (Exception exp)
            {
                m_Register.SetRetError(ret);
                m_Main.ShowErrorFromRemote(m_Main.Doc.CmdString.MakeCmdString(), "command error. " + exp.Message);
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.MODESET);
            }
            return ret;
        }

        /// <summary>
        /// Runs inside a transaction the caller already opened, so it makes no
        /// CheckCmdStart/CheckCmdEnd calls of its own.
        /// </summary>
        public int ChangeDisplayMode(string sender, string val)
        {
            int ret = 0;
            string strVal = val;

            // Applications and the configuration side get "OFF" in place of "INACT", while the
            // document keeps the original value. "INACT" is sent as "OFF" but stored as "INACT",
            // so OnQryDisplay can still report it as 2.
            if (strVal == "INACT")
            {
                // INACTの場合は
                // 配下のアプリ/Configには、"OFF"を渡す。
                strVal = "OFF";
            }

            // コマンドを配下に配信
            // トランザクション中なのでCmdStart、CmdEndは呼ばない
            ArrayList prm = new ArrayList();
            // The mode is passed as the single entry of the parameter list for the forwarded
            // display command.
            prm.Add(strVal);

            // 配下のアプリに対してのみ、配信
            // タイミングを合わせるため、リモートコマンド配信は待たない
            int ret1 = SendCmdExt(m_MgrName, m_TargetAll, m_DisplayCmd, prm, false);

            // コンフィグ["CONFIG"宛]に要求
            int ret2 = m_ConfigInterface.SendDisplay(sender, m_ConfigName, strVal);

            // Both sends are attempted even if the first fails. A failure in either one gives 1.
            if (ret1 != 0 || ret2 != 0)
            {
                ret = 1;
            }

            // Stored even when a send failed, so a later DISPLAY? reports the requested mode
            // rather than what the targets applied.
            m_Main.Doc.DisplayMode = val;

            return ret;
        }

        public int OnQryDisplay(string sender, string receiver)
        {
            int ret = 1;

            ret = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.QRY);

            if (ret != 0)
            {
                return ret;
            }
            try
            {
                string result = m_Main.Doc.DisplayMode;
                // In SCPI parameter mode the stored text becomes a number: OFF is 0, ON is 1 and
                // INACT is 2. Any other text, and any text outside SCPI mode, is sent unchanged.
                if (m_Main.Doc.CmdString.GetParamModeScpi() == true)
                {
                    if (result == "OFF")
                    {
                        result = "0";
                    }
                    else if (result == "ON")
                    {
                        result = "1";
                    }
                    else if (result == "INACT")
                    {
                        result = "2";
                    }
                }

                m_UserRemoteInterface.SendQryResult("DISPLAY?", result);//SCPI対応
                //正常終了ならばアプリ側のエラー画面を前面に
                CloseAppErrWnd();
            }
            catch (Exception exp)
            {
                m_Register.SetExeError();
                string cmd = m_Main.Doc.CmdString.MakeCmdString();
                SetErrorEventQueue(ErrorEventCode.ExecutionError, cmd);
                m_Main.ShowErrorFromRemote(cmd, "command error. " + exp.Message);
                ret = 1;
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.QRY);
            }
            return ret;
        }

        /// <summary>
        /// Sets the remote display mode under MODESET mode. A non-zero result from
        /// ChangeRemDispMode is returned but, unlike an exception, not recorded in a register or
        /// dialog.
        /// </summary>
        public int OnCmdRemDisp(string sender, string receiver, string param)
        {
            int ret = 1;

            ret = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.MODESET);

            if (ret != 0)
            {
                return ret;
            }
            try
            {
                if (param == "REMA")
                {
                    // The abbreviation "REMA" is expanded to "REMAIN" before forwarding. Any other
                    // text is passed as it is.
                    param = "REMAIN";
                }
                ret = ChangeRemDispMode(sender, param);
            }
            catch (Exception exp)
            {
                m_Register.SetExeError();
                m_Main.ShowError("[REMDISP]", "command error. " + exp.Message);
                ret = 1;

            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.MODESET);
            }
            return ret;
        }

        /// <summary>
        /// Forwards the mode to the applications and the configuration side, like
        /// ChangeDisplayMode, and makes no CheckCmdStart/CheckCmdEnd calls of its own.
        /// </summary>
        public int ChangeRemDispMode(string sender, string param)
        {
            int ret = 0;

            // コマンドを配下に配信
            // トランザクション中なのでCmdStart、CmdEndは呼ばない
            ArrayList prm = new ArrayList();
            prm.Add(param);

            // 配下のアプリに対してのみ、配信
            // タイミングを合わせるため、リモートコマンド配信は待たない
            int ret1 = SendCmdExt(m_MgrName, m_TargetAll, m_RemDispCmd, prm, false);
            // コンフィグに要求
            int ret2 = m_ConfigInterface.SendRemDisp(sender, m_ConfigName, param);
            // Unlike ChangeDisplayMode, the mode is stored only when both sends succeed, so
            // REMDISP? keeps the previous value after a failure.
            if (ret1 != 0 || ret2 != 0)
            {
                ret = 1;
            }
            else
            {
                m_Main.Doc.RemDispModeApp = param;
            }
            return ret;
        }

        public int OnQryRemDisp(string sender, string receiver)
        {
            int ret = 1;

            ret = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.QRY);

            if (ret != 0)
            {
                return ret;

            }
            try
            {
                // Replies with the stored mode text unchanged, with no SCPI numeric mapping.
                string result = m_Main.Doc.RemDispModeApp;
                m_UserRemoteInterface.SendQryResult("REMDISP?", result);
                //正常終了ならばアプリ側のエラー画面を前面に
                CloseAppErrWnd();
            }
            catch (Exception exp)
            {
                m_Register.SetExeError();
                m_Main.ShowError("[REMDISP?]", "command error. " + exp.Message);
                ret = 1;
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.QRY);
            }
            return ret;
        }

        /// <summary>
        /// Runs a two-step copy under CMDCONF mode: SendPrint first and then SendPrintScreen, each
        /// needing a zero result and an empty errMsg. Only when both pass is the success message
        /// shown with tmpFile.
        /// </summary>
        public int OnCmdPrint(string sender, string receiver, string fname, string drive)
        {
            // The reset happens before CheckCmdStart, so it takes effect even when the command is
            // rejected.
            m_SCPICmdToConfig = 0;

            int ret = 0;

            ret = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.CMDCONF);

            if (ret != 0)
            {
                return ret;
            }
            try
            {
                //正常終了ならばアプリ側のエラー画面を前面に
                CloseAppErrWnd();
                // Stays false unless both configuration calls succeed. That decides whether the
                // failure block below runs.
                bool saveEndFlag = false;
                // Passed by ref, so the configuration side can replace the 0 with its own code.
                // That code is then cast to ErrorEventCode for the queued event.
                int errcode = 0;
                string errMsg;
                string tmpFile;

                // コンフィグに要求
                ret = m_ConfigInterface.SendPrint(sender, m_ConfigName, fname, drive, out errMsg, out tmpFile, ref errcode);

                if (ret == 0)
                {
                    // A non-empty errMsg with a zero result also counts as failure, and the second
                    // step is skipped.
                    if (errMsg == null || errMsg.Length == 0)
                    {
                        // PrintScreenも実行する(Copy管理をこちらで行うため)
                        string str = "Now Copying...";
                        m_Main.ShowNotice(str);

                        // コンフィグに要求
                        ret = m_ConfigInterface.SendPrintScreen(sender, m_ConfigName, fname, drive, out errMsg, out tmpFile, ref errcode);
                        if (ret == 0)
                        {
                            if (errMsg == null || errMsg.Length == 0)
                            {
                                m_Main.ShowInformation(ErrorControlAppMgr.GetErrorMessage(ErrorCodeId_AppMgr.SaveRecall_SuccessSave, tmpFile));
                                saveEndFlag = true;
                            }
                        }
                    }
                }

                if (saveEndFlag == false)
                {
                    m_Register.SetExeError();
                    string cmdStr = m_Main.Doc.CmdString.MakeCmdString();
                    SetErrorEventQueue((ErrorEventCode)errcode, cmdStr);
                    // A non-zero ret shows a generic message. Otherwise tmpFile is used as the
                    // dialog text, falling back to "command error. " when it is empty.
                    if (ret != 0)
                    {
                        m_Main.ShowError(m_Main.Doc.CmdString.MakeBracketCmdString(), "command error. ");
                    }
                    else
                    {
                        if (tmpFile == null || tmpFile.Length == 0)
                        {
                            tmpFile = "command error. ";
                        }
                        m_Main.ShowError(m_Main.Doc.CmdString.MakeBracketCmdString(), tmpFile);
                    }
                }
            }
            catch (Exception exp)
            {
                m_Register.SetExeError();
                string cmdStr = m_Main.Doc.CmdString.MakeCmdString();
                SetErrorEventQueue(ErrorEventCode.ExecutionError, cmdStr);
                if (ret == 0)
                {
                    ret = 1;
                }
                m_Main.ShowErrorFromRemote(m_Main.Doc.CmdString.MakeCmdString(), "command error. " + exp.Message);
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.CMDCONF);
            }
            return ret;
        }

        /// <summary>
        /// Passes the format to the configuration side under MODESET mode. A non-zero result is
        /// recorded with SetRetError and returned, with no exception and no dialog.
        /// </summary>
        public int OnCmdPmod(string sender, string receiver, string format)
        {
            int ret = 0;
            ret = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.MODESET);
            if (ret != 0)
            {
                return ret;
            }
            try
            {
                // Passed by value, so nothing written to it by SendPmod reaches this method.
                string ErrMsg = "";
                ret = m_ConfigInterface.SendPmod(sender, receiver, format, ErrMsg);
                if (ret != 0)
                {
                    m_Register.SetRetError(ret);
                }
                //正常終了ならばアプリ側のエラー画面を前面に
                CloseAppErrWnd();
            }
            catch (Exception exp)
            {
                m_Register.SetRetError(ret);
                if (ret == 0)
                {
                    ret = 1;
                }
                m_Main.ShowErrorFromRemote(m_Main.Doc.CmdString.MakeCmdString(), "command error. " + exp.Message);
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.MODESET);
            }
            return ret;
        }

        /// <summary>
        /// Fetches the PMOD setting from the configuration side and replies with it. A non-zero
        /// result is thrown so the catch records that code through SetRetError.
        /// </summary>
        public int OnQryPmod(string sender, string receiver)
        {
            int ret = 0;
            ret = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.QRY);
            if (ret != 0)
            {
                return ret;
            }
            try
            {
                string result;

                // コンフィグに要求
                ret = m_ConfigInterface.SendQryPmod(sender, m_ConfigName, out result);

                if (ret == 0)
                {
                    m_UserRemoteInterface.SendQryResult("PMOD?", result);
                }
                else
                {
                    throw new Exception("PMOD information acquisition error");
                }

                //正常終了ならばアプリ側のエラー画面を前面に
                CloseAppErrWnd();
            }
            catch (Exception exp)
            {
                m_Register.SetRetError(ret);
                if (ret == 0)
                {
                    ret = 1;
                }
                m_Main.ShowErrorFromRemote(m_Main.Doc.CmdString.MakeCmdString(), "command error. " + exp.Message);
            }
            finally
            {
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.QRY);
            }
            return ret;
        }

        /// <summary>
        /// Saves parameters to a file built from fname under SVPRM mode, with panel keys locked for
        /// the duration. Any failure shows "File write error" and returns 1.
        /// </summary>
        public int OnCmdSvPrm(string sender, string receiver, string fname)
        {
            int ret = 0;
            ret = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.SVPRM);
            if (ret != 0)
            {
                return ret;
            }
            string nPath = "";

            try
            {
                // Locked inside the try, so the finally always unlocks it once CheckCmdStart has
                // succeeded, including when locking or path building throws.
                LockPanelKey(true);
                nPath = CreateSvPath(fname);

                // An unwritable target is treated like a failed save, so the error is reported
                // before anything is written.
                if (FileControl.IsWritableStatus(nPath, false) == false)
                {
                    throw new Exception();
                }
                ret = SvPrm(sender, receiver, nPath);
                if (ret != 0)
                {
                    // The specific SvPrm code is dropped here. The catch replaces every failure
                    // with 1 and sets no register error.
                    throw new Exception();
                }
                ShowSavedMessage(nPath);
            }
            catch (Exception)
            {
                m_Main.ShowError("File write error");
                ret = 1;
            }
            finally
            {
                // Unlocking comes before CheckCmdEnd, so the keys are free again before the
                // command mode ends.
                LockPanelKey(false);
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.SVPRM);
            }
            return ret;
        }
    }
}

#pragma warning restore 1591
