/*
 * Forwards commands from the static events of StdAppRecv to events on this component. The
 * constructor subscribes one OnBase method to each StdAppRecv event, and each OnBase method raises
 * the matching instance event with the same arguments and returns its result. When no handler is
 * attached, or a handler throws, the caller gets 1 and the exception is swallowed. Because the
 * source events are static, each new instance adds one more set of subscriptions, and a command
 * reaches every such instance.
 */
using System;
using System.ComponentModel;
using System.Collections;

namespace AppMgrRemote
{
    /// <summary>
    /// RecvMgr のイベントクラス
    /// </summary>
    public class RecvMgrEvent : System.ComponentModel.Component
    {
        /// <summary>
        /// RecvMgrコンポーネント のイベントハンドラのデリゲートを表します。
        /// </summary>
        /// <param name="sender">送信元アプリ名。</param>
        public delegate int RcCmdHandler(string sender);
        /// <summary>
        /// Parameter shapes for the events below; each handler returns an int that the OnBase
        /// method hands back to whoever raised the StdAppRecv event.
        /// </summary>
        public delegate int RcCmdHandler2String(string sender, string param, string param2);
        public delegate int RcCmdHandlerExtStringArray(string sender, string cmd, ArrayList param);
        public delegate int RcCmdHandlerString(string sender, string param);
        /// <summary>
        /// Query form: besides its int status, the handler hands back a value through result.
        /// </summary>
        public delegate int RcQryHandlerExt(string sender, string cmd, ArrayList param, out object result);

        /// <summary>
        /// Readyコンポーネント のイベントハンドラの＋＝メソッド。
        /// </summary>
        public event RecvMgrEvent.RcCmdHandler CmdReady;

        /// <summary>
        /// Remoteコンポーネント のイベントハンドラの＋＝メソッド。
        /// </summary>
        public event RecvMgrEvent.RcCmdHandler CmdRemote;

        /// <summary>
        /// Releaseコンポーネント のイベントハンドラの＋＝メソッド。
        /// </summary>
        public event RecvMgrEvent.RcCmdHandler CmdRelease;

        /// <summary>
        /// アボートコンポーネント のイベントハンドラの＋＝メソッド。
        /// </summary>
        public event RecvMgrEvent.RcCmdHandler CmdAbort;

        /// <summary>
        /// WndStateコンポーネント のイベントハンドラの＋＝メソッド。
        /// </summary>
        public event RecvMgrEvent.RcCmdHandlerString CmdWndStat;

        /// <summary>
        /// Displayコンポーネント のイベントハンドラの＋＝メソッド。
        /// </summary>
        public event RecvMgrEvent.RcCmdHandlerString CmdDisplay;

        /// <summary>
        /// Raised by OnBaseCmdRemDisp with the sender and one string parameter, the same shape as
        /// CmdDisplay.
        /// </summary>
        public event RecvMgrEvent.RcCmdHandlerString CmdRemDisp;

        /// <summary>
        /// Systemコンポーネント のイベントハンドラの＋＝メソッド。
        /// </summary>
        public event RecvMgrEvent.RcCmdHandlerString CmdSystem;

        /// <summary>
        /// Presetコンポーネント のイベントハンドラの＋＝メソッド。
        /// </summary>
        public event RecvMgrEvent.RcCmdHandlerString CmdPreset;

        /// <summary>
        /// SvPrmコンポーネント のイベントハンドラの＋＝メソッド。
        /// </summary>
        public event RecvMgrEvent.RcCmdHandlerString CmdSvPrm;

        /// <summary>
        /// RcPrmコンポーネント のイベントハンドラの＋＝メソッド。
        /// </summary>
        public event RecvMgrEvent.RcCmdHandler2String CmdRcPrm;

        /// <summary>
        /// Localコンポーネント のイベントハンドラの＋＝メソッド。
        /// </summary>
        public event RecvMgrEvent.RcCmdHandler CmdLocal;

        /// <summary>
        /// Terminateコンポーネント のイベントハンドラの＋＝メソッド。
        /// </summary>
        public event RecvMgrEvent.RcCmdHandler CmdTerminate;

        /// <summary>
        /// Cancelコンポーネント のイベントハンドラの＋＝メソッド。
        /// </summary>
        public event RecvMgrEvent.RcCmdHandler CmdCancel;

        /// <summary>
        /// WarmUpコンポーネント のイベントハンドラの＋＝メソッド。
        /// </summary>
        public event RecvMgrEvent.RcCmdHandler CmdWarmUp;

        /// <summary>
        /// EndWarmUpコンポーネント のイベントハンドラの＋＝メソッド。
        /// </summary>
        public event RecvMgrEvent.RcCmdHandler CmdEndWarmUp;

        /// <summary>
        /// Clsコンポーネント のイベントハンドラの＋＝メソッド。
        /// </summary>
        public event RecvMgrEvent.RcCmdHandler CmdCls;

        /// <summary>
        /// LockPanelKeyコンポーネント のイベントハンドラの＋＝メソッド。
        /// </summary>
        public event RecvMgrEvent.RcCmdHandler CmdLockPanelKey;

        /// <summary>
        /// UnlockPanelKeyコンポーネント のイベントハンドラの＋＝メソッド。
        /// </summary>
        public event RecvMgrEvent.RcCmdHandler CmdUnlockPanelKey;

        /// <summary>
        /// CloseSubWndコンポーネント のイベントハンドラの＋＝メソッド。
        /// </summary>
        public event RecvMgrEvent.RcCmdHandlerString CmdCloseSubWnd;

        /// <summary>
        /// Extコンポーネント のイベントハンドラの＋＝メソッド。
        /// 拡張コマンド
        /// </summary>
        public event RecvMgrEvent.RcCmdHandlerExtStringArray CmdExt;

        /// <summary>
        /// Extコンポーネント のイベントハンドラの＋＝メソッド。
        /// 拡張問合せ
        /// </summary>
        public event RcQryHandlerExt QryExt;

        /// <summary>
        /// Raised by OnBaseCmdRmtLangMode with the sender and one string parameter.
        /// </summary>
        public event RecvMgrEvent.RcCmdHandlerString CmdRmtLangMode;

        /// <summary>
        /// Raised by OnBaseCmdMeasResMode with the sender and one string parameter.
        /// </summary>
        public event RecvMgrEvent.RcCmdHandlerString CmdMeasResMode;

        //! ロギングサブシステム
        private RemoteLog m_RemoteLog;

        /// <summary>
        /// Logging setup and subscription share one try block. If RemoteLog construction or its
        /// trace call throws, EventEntry is skipped and this instance receives no commands; the
        /// error appears only in a message box.
        /// </summary>
        public RecvMgrEvent()
        {
            //! ロギングの実装
            try
            {
                // StackFrame(true) captures file and line data for this constructor's frame, which
                // is given to RemoteLog and to the first trace entry.
                System.Diagnostics.StackFrame sf = new System.Diagnostics.StackFrame(true);
                m_RemoteLog = new RemoteLog(sf);
                m_RemoteLog.TraceLog(sf, "StdBaseForm:Create");

                // イベントエントリー
                EventEntry();
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("RecvMgrEvent Error" + e.Message);
            }
        }

        /// <summary>
        /// Binds every forwarding method to its StdAppRecv event; the names differ in one pair,
        /// where CmdWndStat goes to OnBaseCmdWndState. The static events hold a reference to this
        /// instance, so it stays reachable and keeps receiving calls for as long as they do.
        /// </summary>
        private void EventEntry()
        {
            // イベントエントリー
            StdAppRecv.CmdReady += new StdAppRecv.RcCmdHandler(OnBaseCmdReady);
            StdAppRecv.CmdRemote += new StdAppRecv.RcCmdHandler(OnBaseCmdRemote);
            StdAppRecv.CmdRelease += new StdAppRecv.RcCmdHandler(OnBaseCmdRelease);
            StdAppRecv.CmdAbort += new StdAppRecv.RcCmdHandler(OnBaseCmdAbort);
            StdAppRecv.CmdWndStat += new StdAppRecv.RcCmdHandlerString(OnBaseCmdWndState);
            StdAppRecv.CmdDisplay += new StdAppRecv.RcCmdHandlerString(OnBaseCmdDisplay);
            StdAppRecv.CmdRemDisp += new StdAppRecv.RcCmdHandlerString(OnBaseCmdRemDisp);
            StdAppRecv.CmdSystem += new StdAppRecv.RcCmdHandlerString(OnBaseCmdSystem);
            StdAppRecv.CmdPreset += new StdAppRecv.RcCmdHandlerString(OnBaseCmdPreset);
            StdAppRecv.CmdSvPrm += new StdAppRecv.RcCmdHandlerString(OnBaseCmdSvPrm);
            StdAppRecv.CmdRcPrm += new StdAppRecv.RcCmdHandler2String(OnBaseCmdRcPrm);
            StdAppRecv.CmdLocal += new StdAppRecv.RcCmdHandler(OnBaseCmdLocal);
            StdAppRecv.CmdTerminate += new StdAppRecv.RcCmdHandler(OnBaseCmdTerminate);
            StdAppRecv.CmdCancel += new StdAppRecv.RcCmdHandler(OnBaseCmdCancel);
            StdAppRecv.CmdWarmUp += new StdAppRecv.RcCmdHandler(OnBaseCmdWarmUp);
            StdAppRecv.CmdEndWarmUp += new StdAppRecv.RcCmdHandler(OnBaseCmdEndWarmUp);
            StdAppRecv.CmdCls += new StdAppRecv.RcCmdHandler(OnBaseCmdCls);
            StdAppRecv.CmdExt += new StdAppRecv.RcCmdHandlerExtStringArray(OnBaseCmdExt);
            StdAppRecv.QryExt += new StdAppRecv.RcQryHandlerExt(OnBaseQryExt);
            StdAppRecv.CmdLockPanelKey += new StdAppRecv.RcCmdHandler(OnBaseCmdLockPanelKey);
            StdAppRecv.CmdUnlockPanelKey += new StdAppRecv.RcCmdHandler(OnBaseCmdUnlockPanelKey);
            StdAppRecv.CmdCloseSubWnd += new StdAppRecv.RcCmdHandlerString(OnBaseCmdCloseSubWnd);
            StdAppRecv.CmdRmtLangMode += new StdAppRecv.RcCmdHandlerString(OnBaseCmdRmtLangMode);
            StdAppRecv.CmdMeasResMode += new StdAppRecv.RcCmdHandlerString(OnBaseCmdMeasResMode);
        }

        /// <summary>
        /// This pattern is shared by every OnBase method: iRet starts at 1, the null check tells
        /// whether any handler is attached, and the empty catch stops a throwing handler from
        /// reaching the StdAppRecv side while iRet stays 1. With several handlers attached, the
        /// value returned comes from the last one invoked, and an exception skips the ones after
        /// it.
        /// </summary>
        public int OnBaseCmdReady(string sender)
        {
            int iRet = 1;
            if (this.CmdReady != null)
            {
                try
                {
                    iRet = CmdReady(sender);
                }
                catch
                {
                }
            }
            else
            {
            }

            return iRet;
        }

        /// <summary>
        /// Receives StdAppRecv.CmdRemote and returns the result of CmdRemote for the sender, or 1
        /// when nothing is attached or the handler throws.
        /// </summary>
        public int OnBaseCmdRemote(string sender)
        {
            int iRet = 1;
            if (this.CmdRemote != null)
            {
                try
                {
                    iRet = CmdRemote(sender);
                }
                catch
                {
                }
            }
            else
            {
            }

            return iRet;
        }

        /// <summary>
        /// Forwards to CmdRelease; the sender string is passed through unchanged, null included.
        /// </summary>
        public int OnBaseCmdRelease(string sender)
        {
            int iRet = 1;
            if (this.CmdRelease != null)
            {
                try
                {
                    iRet = CmdRelease(sender);
                }
                catch
                {
                }
            }
            else
            {
            }

            return iRet;
        }

        /// <summary>
        /// Forwards to CmdAbort; an exception inside the handler is discarded, and the caller still
        /// receives 1.
        /// </summary>
        public int OnBaseCmdAbort(string sender)
        {
            int iRet = 1;
            if (this.CmdAbort != null)
            {
                try
                {
                    iRet = CmdAbort(sender);
                }
                catch
                {
                }
            }
            else
            {
            }

            return iRet;
        }
        /// <summary>
        /// Bound to StdAppRecv.CmdWndStat despite the longer method name; passes sender and param
        /// to CmdWndStat.
        /// </summary>
        public int OnBaseCmdWndState(string sender, string param)
        {
            int iRet = 1;
            if (this.CmdWndStat != null)
            {
                try
                {
                    iRet = CmdWndStat(sender, param);
                }
                catch
                {
                }
            }
            else
            {
            }

            return iRet;
        }
        /// <summary>
        /// Passes sender and param to CmdDisplay; returns 1 when CmdDisplay has no handlers.
        /// </summary>
        public int OnBaseCmdDisplay(string sender, string param)
        {
            int iRet = 1;
            if (this.CmdDisplay != null)
            {
                try
                {
                    iRet = CmdDisplay(sender, param);
                }
                catch
                {
                }
            }
            else
            {
            }

            return iRet;
        }

        /// <summary>
        /// Forwards StdAppRecv.CmdRemDisp to CmdRemDisp with both strings unchanged.
        /// </summary>
        public int OnBaseCmdRemDisp(string sender, string param)
        {
            int iRet = 1;
            if (this.CmdRemDisp != null)
            {
                try
                {
                    iRet = CmdRemDisp(sender, param);
                }
                catch
                {
                }
            }
            else
            {
            }

            return iRet;
        }

        /// <summary>
        /// Forwards to CmdSystem; param is only passed on, never inspected here.
        /// </summary>
        public int OnBaseCmdSystem(string sender, string param)
        {
            int iRet = 1;
            if (this.CmdSystem != null)
            {
                try
                {
                    iRet = CmdSystem(sender, param);
                }
                catch
                {
                }
            }
            else
            {
            }

            return iRet;
        }

        /// <summary>
        /// Forwards to CmdPreset in the same way, with 1 returned when no handler is attached or
        /// the handler fails.
        /// </summary>
        public int OnBaseCmdPreset(string sender, string param)
        {
            int iRet = 1;
            if (this.CmdPreset != null)
            {
                try
                {
                    iRet = CmdPreset(sender, param);
                }
                catch
                {
                }
            }
            else
            {
            }

            return iRet;
        }

        /// <summary>
        /// Forwards to CmdSvPrm with sender and param.
        /// </summary>
        public int OnBaseCmdSvPrm(string sender, string param)
        {
            int iRet = 1;
            if (this.CmdSvPrm != null)
            {
                try
                {
                    iRet = CmdSvPrm(sender, param);
                }
                catch
                {
                }
            }
            else
            {
            }

            return iRet;
        }

        /// <summary>
        /// The third argument, named receiver here, is passed to CmdRcPrm as param2 of
        /// RcCmdHandler2String.
        /// </summary>
        public int OnBaseCmdRcPrm(string sender, string param, string receiver)
        {
            int iRet = 1;
            if (this.CmdRcPrm != null)
            {
                try
                {
                    iRet = CmdRcPrm(sender, param, receiver);
                }
                catch
                {
                }
            }
            else
            {
            }

            return iRet;
        }

        /// <summary>
        /// Forwards to CmdLocal; a handler that returns 1 looks the same to the caller as a missing
        /// or failed handler.
        /// </summary>
        public int OnBaseCmdLocal(string sender)
        {
            int iRet = 1;
            if (this.CmdLocal != null)
            {
                try
                {
                    iRet = CmdLocal(sender);
                }
                catch
                {
                }
            }
            else
            {
            }

            return iRet;
        }

        /// <summary>
        /// Forwards to CmdTerminate; the return value is the one from the last attached handler.
        /// </summary>
        public int OnBaseCmdTerminate(string sender)
        {
            int iRet = 1;
            if (this.CmdTerminate != null)
            {
                try
                {
                    iRet = CmdTerminate(sender);
                }
                catch
                {
                }
            }
            else
            {
            }

            return iRet;
        }

        /// <summary>
        /// Forwards to CmdCancel with the sender only.
        /// </summary>
        public int OnBaseCmdCancel(string sender)
        {
            int iRet = 1;
            if (this.CmdCancel != null)
            {
                try
                {
                    iRet = CmdCancel(sender);
                }
                catch
                {
                }
            }
            else
            {
            }

            return iRet;
        }

        /// <summary>
        /// Forwards to CmdWarmUp; CmdEndWarmUp is a separate event, so its handlers are not called
        /// here.
        /// </summary>
        public int OnBaseCmdWarmUp(string sender)
        {
            int iRet = 1;
            if (this.CmdWarmUp != null)
            {
                try
                {
                    iRet = CmdWarmUp(sender);
                }
                catch
                {
                }
            }
            else
            {
            }

            return iRet;
        }

        /// <summary>
        /// Forwards to CmdEndWarmUp under the same rule: 1 when nothing is attached or a handler
        /// throws.
        /// </summary>
        public int OnBaseCmdEndWarmUp(string sender)
        {
            int iRet = 1;
            if (this.CmdEndWarmUp != null)
            {
                try
                {
                    iRet = CmdEndWarmUp(sender);
                }
                catch
                {
                }
            }
            else
            {
            }

            return iRet;
        }

        /// <summary>
        /// Forwards to CmdCls with the sender only.
        /// </summary>
        public int OnBaseCmdCls(string sender)
        {
            int iRet = 1;
            if (this.CmdCls != null)
            {
                try
                {
                    iRet = CmdCls(sender);
                }
                catch
                {
                }
            }
            else
            {
            }

            return iRet;
        }

        /// <summary>
        /// Forwards to CmdLockPanelKey; CmdUnlockPanelKey handlers are not involved.
        /// </summary>
        public int OnBaseCmdLockPanelKey(string sender)
        {
            int iRet = 1;
            if (this.CmdLockPanelKey != null)
            {
                try
                {
                    iRet = CmdLockPanelKey(sender);
                }
                catch
                {
                }
            }
            else
            {
            }

            return iRet;
        }

        /// <summary>
        /// Forwards to CmdUnlockPanelKey, with the same default of 1.
        /// </summary>
        public int OnBaseCmdUnlockPanelKey(string sender)
        {
            int iRet = 1;
            if (this.CmdUnlockPanelKey != null)
            {
                try
                {
                    iRet = CmdUnlockPanelKey(sender);
                }
                catch
                {
                }
            }
            else
            {
            }

            return iRet;
        }

        /// <summary>
        /// Passes sender and param to CmdCloseSubWnd.
        /// </summary>
        public int OnBaseCmdCloseSubWnd(string sender, string param)
        {
            int iRet = 1;
            if (this.CmdCloseSubWnd != null)
            {
                try
                {
                    iRet = CmdCloseSubWnd(sender, param);
                }
                catch
                {
                }
            }
            else
            {
            }

            return iRet;
        }

        /// <summary>
        /// The ArrayList is passed by reference, so any change a CmdExt handler makes to its items
        /// is visible to the caller that raised StdAppRecv.CmdExt.
        /// </summary>
        public int OnBaseCmdExt(string sender, string cmd, ArrayList param)
        {
            int iRet = 1;
            if (this.CmdExt != null)
            {
                try
                {
                    iRet = CmdExt(sender, cmd, param);
                }
                catch
                {
                }
            }
            else
            {
            }

            return iRet;
        }

        /// <summary>
        /// result is set to null first because an out parameter has to be assigned on every path,
        /// including when no handler is attached. If a handler throws, result keeps whatever that
        /// handler wrote before throwing, or null.
        /// </summary>
        public int OnBaseQryExt(string sender, string cmd, ArrayList param, out object result)
        {
            int iRet = 1;
            result = null;
            if (this.QryExt != null)
            {
                try
                {
                    iRet = QryExt(sender, cmd, param, out result);
                }
                catch
                {
                }
            }
            else
            {
            }

            return iRet;
        }

        /// <summary>
        /// Forwards to CmdRmtLangMode with sender and param.
        /// </summary>
        public int OnBaseCmdRmtLangMode(string sender, string param)
        {
            int iRet = 1;
            if (this.CmdRmtLangMode != null)
            {
                try
                {
                    iRet = CmdRmtLangMode(sender, param);
                }
                catch
                {
                }
            }
            else
            {
            }

            return iRet;
        }

        /// <summary>
        /// Forwards to CmdMeasResMode with sender and param; like every OnBase method, it returns 1
        /// when no handler is attached or the handler fails.
        /// </summary>
        public int OnBaseCmdMeasResMode(string sender, string param)
        {
            int iRet = 1;
            if (this.CmdMeasResMode != null)
            {
                try
                {
                    iRet = CmdMeasResMode(sender, param);
                }
                catch
                {
                }
            }
            else
            {
            }

            return iRet;
        }
    }
}
