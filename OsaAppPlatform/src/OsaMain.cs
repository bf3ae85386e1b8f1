/*
 * The main window for this application, built on the platform's `MainForm`. The constructor passes
 * the library paths, app info and arguments straight to the base. The overrides change four hooks:
 * dialog 0 opens this application's numeric entry dialog, the window-status manager is an
 * `OSAWndStatManager`, popup messages are filtered before display, and screen copy is skipped.
 * `DisplayLastMessage` and `OnScreenCopy` both read the fatal-error flag on the `OsaErrException`
 * singleton. Once that flag is set, neither shows messages nor copies the screen.
 */
using System;
using System.ComponentModel;
using AppMainPlatform;
using AppMainPlatform.Main;
using AppMainPlatform.PlatformManager;
using System.Windows.Forms;
using OsaView;
using OsaClassLibrary;

namespace OsaAppPlatform
{
    /// <summary>
    ///	OSA Main Window Class
    /// </summary>	
    public class OSAMain : MainForm
    {
        /// <summary>
        /// フォームコントロールを管理するコンポーネント
        /// </summary>
        private System.ComponentModel.IContainer components;

        public OSAMain(string ViewDllName, string DocDllName, AppMainPlatform.BaseAppInfo AppInfo, string[] args)
            : base(ViewDllName, DocDllName, AppInfo, args)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Windows Form Designer で使用中のリソースをクリーンアップ中
        /// </summary>		
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer で生成されたコード 
        /// <summary>
        /// デザイナのサポートに必要なコードです。
        /// Windows Form Designer で直接編集しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        /// <summary>
        /// ダイアログオープン
        /// </summary>
        /// <param name="param">パラメータ名称</param>
        /// <param name="menu">メニュー名称</param>
        /// <param name="key">押下キー</param>
        /// <param name="nDialog">ダイアログ番号</param>
        public override void OpenEntryDialog(ViewParamEntry param, MenuInfo menu, Keys key, long nDialog)
        {
            // Only dialog number 0 is handled here. Every other number falls through to the base
            // implementation.
            if (nDialog == 0)
            {
                // `param` must be a `ParamBaseView`, or this cast throws.
                SaBaseDialog box = new OSAnumDialog(m_Events, this, (ParamBaseView)param, menu);
                OpenDialog(box);
                // The key that triggered the entry is passed to the dialog only after it is open,
                // so the dialog receives that keystroke.
                box.KeyEvents(key);
                return;
            }

            base.OpenEntryDialog(param, menu, key, nDialog);
        }

        /// <summary>
        /// 拡張ステータスオブジェクトの生成(スペアナ固有処理)
        /// </summary>
        protected override WndStatManager OnCreateWndStatManager()
        {
            // Factory hook called by the base form to create its status manager.
            return new AppMainPlatform.OSAWndStatManager(this);
        }

        /// <summary>
        /// エラーメッセージ・情報表示処理
        /// </summary>
        /// <param name="bError">エラーフラグ</param>
        public override void DisplayLastMessage(bool bError)
        {
            // After a fatal error, no further messages are displayed.
            if (OsaClassLibrary.OsaErrException.Instance().FatalErrorOccured)
                return;

            // While in Error popup mode, a message of type "ERROR" that is already showing is not
            // replaced.
            if (SaPopupMsgMode == PopupMsgMode.Error && CurrentMsg != null
                && CurrentMsg.MessageType.CompareTo("ERROR") == 0)
                return;

            // If the current message already shows the text of `LastError`, nothing is
            // redisplayed, which avoids a duplicate popup and beep.
            if (CurrentMsg != null && LastError != null && CurrentMsg.lblInformation.Text == LastError.strMessage)
                return;

            MessageBase msg = null;

            // `bError` chooses between `LastError` and `LastMessage`. If the chosen one is null,
            // `msg` stays null and nothing is shown.
            if (bError && LastError != null)
                msg = new MsgError(this, m_Events, LastError);
            else if (!bError && LastMessage != null)
                msg = new MsgInformation(this, m_Events, LastMessage);

            if (msg != null)
            {
                // The open dialog loses `TopMost` so that it cannot cover the new message.
                if (CurrentDialog != null)
                    CurrentDialog.TopMost = false;

                // The previous message is closed before `CurrentMsg` is replaced, so only one
                // message is kept at a time.
                CurrentMsgClose();
                CurrentMsg = msg;
                CurrentMsg.DisplayMessage();
                OnBeep(msg.MessageType);
            }
        }

        #region スクリーンコピー
        /// <summary>
        /// スクリーンコピー
        /// </summary>
        /// <returns>処理の実行結果</returns>
        protected override bool OnScreenCopy()
        {
            // Starts as true, so that when a fatal error has occurred the copy is skipped but
            // success is still returned.
            Boolean bRet = true;

            if (!OsaClassLibrary.OsaErrException.Instance().FatalErrorOccured)
                bRet = base.OnScreenCopy();

            return bRet;
        }
        #endregion

    }
}
