/*
 * Capture menu that edits the capture interval and count, links to the save and replay submenus,
 * and offers a Stop Replaying button. Initialize builds the five buttons and subscribes
 * OnChangedReplayStatus to the analyze parameter. From then on, each change to that parameter sets
 * Button5's enabled state. Pressing Button5 runs the base handler and then posts a replay-stop
 * command to the document.
 */
using System;

using AppMainPlatform;
using AppLibBase;
using AppViewBase;
using AppDocBase;

namespace AppViewBase.Menu
{
    ///<summary>
    /// キャプチャーメニュークラス
    ///</summary>
    public class MenuCapture : MenuInfo
    {
        #region コンストラクタ ######################################################
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        /// <param name="platform"></param>
        /// <param name="paramArray"></param>
        public MenuCapture(Platform platform, ParamBaseView[] paramArray)
            :base(platform, paramArray)
        {
            this.menuTitle = "Capture";
            this.PageNo = 1;
            this.PageMax = 1;
        }
        #endregion

        #region オーバーライド #####################################################
        // ******************************************************
        /// <summary>
        /// MenuCaptureの初期化処理
        /// </summary>
        /// <param name="menuArray"></param>
        // ------------------------------------------------------
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            ParamBaseView[] paramArray = GetParamArray();

            this.Button1 = new ButtonInfo(paramArray[(byte)ParamID.PARAMID_CAP_INTERVAL], ButtonType.Entry);
            // Button2 edits the capture count parameter and links the MENU_ID_FILECAPTURE submenu;
            // its label is replaced just after the buttons are made.
            this.Button2 = new ButtonInfo(paramArray[(byte)ParamID.PARAMID_CAP_COUNT], ButtonType.Entry, menuArray[(byte)EnumMenuID.MENU_ID_FILECAPTURE]);
            // Buttons 3 and 4 are plain menu buttons with fixed text, and they only move to their
            // submenus.
            this.Button3 = new ButtonInfo("Save\nCaptured Data", ButtonType.Menu, menuArray[(byte)EnumMenuID.MENU_ID_CAPTURESAVE]);
            this.Button4 = new ButtonInfo("Replay", ButtonType.Menu, menuArray[(byte)EnumMenuID.MENU_ID_REPLAY]);
            this.Button5 = new ButtonInfo("Stop Replaying", ButtonType.NonConfig);
            this.Button2.ButtonText = "Capture\nTime Length";
            // Stop Replaying starts disabled. OnChangedReplayStatus enables it only while the
            // analyze value is 1.
            this.Button5.Enabled = false;
            string szReason = BaseMessageControl.GetMessage(50);

            this.Button1.ErrorMessage = szReason;
            this.Button2.ErrorMessage = szReason;
            // Button5 gets a different message from Buttons 1 and 2.
            szReason = BaseMessageControl.GetMessage(51);
            this.Button5.ErrorMessage = szReason;
            ((ParamBase)(paramArray[(byte)ParamID.PARAMID_ANALYZE])).AddAfterNotification(OnChangedReplayStatus);
        }

        // ******************************************************
        /// <summary>
        /// メニューが開かれる直前に呼ばれます。
        /// </summary>
        // ------------------------------------------------------
        public override void BeforeLoadMenu()
        {
            // Nothing is checked again on open, so Button5 keeps whatever state the last analyze
            // notification gave it.
            base.BeforeLoadMenu();
        }

        //リプレイ状態変更イベント通知
        protected virtual void OnChangedReplayStatus(long id, object newvalue)
        {
            // The analyze value is unboxed with a single (long) cast, which is the same type as
            // the Int64 cast other menus use, so a boxed value of any other type throws.
            ParamBaseView[] paramArray = GetParamArray();

            //リプレイ状態を取得
            long nReplay = (long)((ParamBase)(paramArray[(byte)ParamID.PARAMID_ANALYZE])).BaseValue;
            // //リプレイ中の場合
            if (nReplay == 1)
            {
                //Stopボタンを表示
                this.Button5.Enabled = true;
            }
            else
            {
                //Stopボタンを不表示
                this.Button5.Enabled = false;
            }
            // The button display is refreshed at once, because the change can arrive while the
            // menu is open.
            this.Button5.UpdateButtonInfo();
        }


        //FunctionButton5のハンドラです。
        public override void OnFunctionButton5_Down()
        {
            // The base handler runs before the stop command is posted.
            base.OnFunctionButton5_Down();

            //「Replay Stop」をドキュメントに送信
            DocMsg msg = new DocMsg();
            msg.SaDocMsgKind = DocMsgKind.CONTROL;
            msg.Type = DocMsgType.CTRL_APP_CMD;
            msg.ID = (long)CommandMessageID.CMD_REPLAY_STOP;
            // The stop command carries no payload; its ID alone tells the document what to do.
            msg.Obj = null;
            msg.Sender = SenderName.View;
            // Button5 is not disabled here; it changes only when the analyze parameter is notified
            // and OnChangedReplayStatus runs.
            SaPlatform.SendToDocument(msg);
        }
        #endregion
    }
}
