/*
 * Builds page 2 of 2 of the Application menu. Buttons 1 to 3 choose an application test and button
 * 7 returns to page 1. OnFunctionButtonDownEvent sends the chosen test type to the document
 * through a DocMsg built in the constructor. Buttons 1 and 2 also carry notifications that post an
 * OK/Cancel confirmation; choosing OK loads the matching test menu and sends the same type through
 * the same message. BeforeLoadMenu calls SetErrorString after the base class. SetErrorString
 * disables buttons while normalizing, while the active trace is a calculated trace, or during
 * power-monitor auto measurement setup.
 */
using System;
using AppMainPlatform;
using OsaClassLibrary;

namespace OsaView
{
    /// <summary>
    /// Application(2/2)メニュー(1/1)クラス
    /// </summary>
    public class MenuApplication2 : OSAMenuBase
    {
        /// <summary>
        /// Shared by all sends. Its ID stays the application-type parameter, and Obj is reset to
        /// null at the start of each button event.
        /// </summary>
        DocMsg m_docMsg = null;
        /// <summary>
        /// Kept because the confirmation callbacks run after Initialize has returned and need the
        /// test menus.
        /// </summary>
        MenuInfo[] m_MenuArray;
        /// <summary>
        /// Passed to every MsgConfirm this menu creates.
        /// </summary>
        EventCollection m_Events = null;
        /// <summary>
        /// MenuApplication2の新しいインスタンスを初期化
        /// </summary>
        public MenuApplication2(AppMainPlatform.Platform platform, AppMainPlatform.ParamBaseView[] paramArray,
            AppMainPlatform.EventCollection events)
            : base(platform, paramArray)
        {
            this.menuTitle = "Application";
            this.PageNo = 2;
            this.PageMax = 2;
            m_Events = events;

            m_docMsg = new DocMsg();
            m_docMsg.SaDocMsgKind = DocMsgKind.SETUP;
            m_docMsg.Type = DocMsgType.SETUP_CHG_PARAM;
            m_docMsg.ID = (long)ParamDef.IDP_LIST_APP_TYPE;
        }

        /// <summary>
        /// メニューを生成する。
        /// </summary>
        /// <param name="menuArray">メニュー配列</param>
        public override void Initialize(AppMainPlatform.MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            AppMainPlatform.ParamBaseView[] paramArray = GetParamArray();
            if (menuArray != null && paramArray != null)
            {
                // メニュー
                m_MenuArray = menuArray;
                // ファンクションボタン登録 
                this.Button1 = new AppMainPlatform.ButtonInfo("Opt Amp\nTest", AppMainPlatform.ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_OPTAMP1]);
                // OnCheckOptAmpCond ignores the value, posts the confirmation dialog and always
                // returns false.
                this.Button1.AddNotification(this.OnCheckOptAmpCond);

                this.Button2 = new AppMainPlatform.ButtonInfo("Opt Amp\n(Multi Channel)\nTest", AppMainPlatform.ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_OAMP_MLT1]);
                this.Button2.AddNotification(this.OnCheckOptAmpMultiCond);

                this.Button3 = new AppMainPlatform.ButtonInfo("WDM Filter\nTest", AppMainPlatform.ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_WDM_FLT]);
                // Button 7 has type NON. Its page change is done by hand in
                // OnFunctionButtonDownEvent under key 7.
                this.Button7 = new AppMainPlatform.ButtonInfo("More 2/2", AppMainPlatform.ButtonType.BUTTON_TYPE_NON);
                // 押下時に呼ぶメニュー設定
                this.NextMenu = menuArray[(int)OSA_Menu.MENU_APPLICATION];
            }
        }

        /// <summary>
        /// メニューがロードされる前に行う処理
        /// </summary>
        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
            SetErrorString();
        }

        /// <summary>
        /// ファンクションボタンが押された時の処理
        /// </summary>
        public override void OnFunctionButtonDownEvent(object sender, EventArgs eventarg, int FKey)
        {
            base.OnFunctionButtonDownEvent(sender, eventarg, FKey);
            // Obj is cleared first so that keys with no application type send nothing; the null
            // check after the switch relies on this.
            m_docMsg.Obj = null;
            switch (FKey)
            {
                case 1:
                    {
                        // Opt Amp
                        m_docMsg.Obj = (long)AppTypeList.Opt_Amp_Test;
                        break;
                    }
                case 2:
                    {
                        // Opt Amp (Multi Channel)
                        m_docMsg.Obj = (long)AppTypeList.OptAmp_Multi_Test;
                        break;
                    }
                case 3:
                    {
                        // WDM Filter
                        m_docMsg.Obj = (long)AppTypeList.WDM_Flt_Test;
                        break;
                    }
                case 7:
                    {
                        // Key 7 only switches back to page 1. Obj stays null, so no message
                        // follows.
                        SaPlatform.LoadMenu(this.NextMenu);
                        break;
                    }
            }
            // For example, FKey 3 sets Obj to WDM_Flt_Test and sends it, while FKey 5 matches no
            // case and sends nothing.
            if (m_docMsg.Obj != null)
            {
                SaPlatform.SendToDocument(m_docMsg);
            }
        }
        
        /// <summary>
        /// エラー出力文字列の設定
        /// </summary>
        void SetErrorString()
        {
            // bSetEnabled1_3 drives buttons 1 and 2, and bSetEnabled7 drives button 3. Both start
            // true, and each condition below can only clear them.
            bool bSetEnabled1_3 = true;
            bool bSetEnabled7 = true;
            ViewParamLib pLib = ViewParamLib.GetInstance();

            // Without a ViewParamLib instance no state or message is changed.
            if (pLib != null)
            {
                // 正規化中はErrorMsg出力とし、全てのアナリシスをDisableにする。
                if (pLib.IsNormalize())
                {
                    // “Normalizing”の表示をする 
                    String strErr = OsaClassLibrary.ErrorControl.GetErrorMessage(OsaClassLibrary.OSA_ErrorCode.Error_0230);
                    this.Button1.ErrorMessage = strErr;
                    this.Button2.ErrorMessage = strErr;
                    this.Button3.ErrorMessage = strErr;
                    // While normalizing, all three test buttons get the normalizing message and
                    // both flags are cleared.
                    bSetEnabled1_3 = false;
                    bSetEnabled7 = false;
                }
                // ACTトレース演算中にAct選択を行った場合
                if ((long)pLib.GetValueTraceType(OsaClassLibrary.TraceIndex.Active) == (long)TraceTypeList.Calculate)
                {
                    // A calculated active trace clears only the flag for buttons 1 and 2, so
                    // button 3 stays as it was. When normalizing as well, this message replaces
                    // the normalizing one on buttons 1 and 2.
                    String strErr = OsaClassLibrary.ErrorControl.GetErrorMessage(OsaClassLibrary.OSA_ErrorCode.Error_0238);
                    this.Button1.ErrorMessage = strErr;
                    this.Button2.ErrorMessage = strErr;
                    bSetEnabled1_3 = false;
                }
                // パワー計パワーメータ測定設定中はanalysisをdisableにする
                if (ViewParamLib.GetInstance().IsPowerMonAutoMeasCal())
                {
                    bSetEnabled1_3 = false;
                    bSetEnabled7 = false;

                    // This case sets no message itself and leaves the text to
                    // SetMeasPhaseErrorString.
                    SetMeasPhaseErrorString();
                }
                // The flags are applied once, after all checks, so any condition that cleared a
                // flag wins.
                this.Button1.Enabled = bSetEnabled1_3;
                this.Button2.Enabled = bSetEnabled1_3;
                this.Button3.Enabled = bSetEnabled7;
            }
        }

        /// <summary>
        /// The notification for button 1 ignores setVal, posts the confirmation dialog and always
        /// returns false.
        /// </summary>
        private bool OnCheckOptAmpCond(long setVal)
        {
            OptAmpDisplayConfirmDialog();
            return false;
        }

        /// <summary>
        /// Same as OnCheckOptAmpCond but for the multi-channel test on button 2.
        /// </summary>
        private bool OnCheckOptAmpMultiCond(long setVal)
        {
            OptAmpMultiDisplayConfirmDialog();
            return false;
        }

        /// <summary>
        /// Builds an OK/Cancel confirmation showing the Error_2007 message and hooks
        /// OnOptAmpConfirmButtonSelected as its closing callback. The dialog is then handed to the
        /// view inside a CONFIRM ViewMsg.
        /// </summary>
        private void OptAmpDisplayConfirmDialog()
        {                                   
            MsgConfirm confirm = new MsgConfirm(SaPlatform, m_Events);
            MessageInfo msgInfo = new MessageInfo(OsaClassLibrary.ErrorControl.GetErrorMessage(OsaClassLibrary.OSA_ErrorCode.Error_2007));
            confirm.SetMessage(msgInfo, null, "OK", "Cancel", true);
            confirm.MsgClosedDelegate = OnOptAmpConfirmButtonSelected;
            ViewMsg msg = new ViewMsg();
            msg.SaViewMsgType = ViewMsgType.CONFIRM;
            msg.Obj = confirm;
            SaPlatform.SendToView(msg);
        }

        /// <summary>
        /// Same dialog as OptAmpDisplayConfirmDialog, but its closing callback switches to the
        /// multi-channel test.
        /// </summary>
        private void OptAmpMultiDisplayConfirmDialog()
        {
            MsgConfirm confirm = new MsgConfirm(SaPlatform, m_Events);
            MessageInfo msgInfo = new MessageInfo(OsaClassLibrary.ErrorControl.GetErrorMessage(OsaClassLibrary.OSA_ErrorCode.Error_2007));
            confirm.SetMessage(msgInfo, null, "OK", "Cancel", true);
            confirm.MsgClosedDelegate = OnOptAmpMultiConfirmButtonSelected;
            ViewMsg msg = new ViewMsg();
            msg.SaViewMsgType = ViewMsgType.CONFIRM;
            msg.Obj = confirm;
            SaPlatform.SendToView(msg);
        }

        // 確認ダイアログ終了
        private void OnOptAmpConfirmButtonSelected(bool leftSelect)
        {
            // leftSelect is true for the left (OK) button. Cancel does nothing.
            if (leftSelect)             // OK
            {
                // メニューを Opt Amp に切り替
                SaPlatform.LoadMenu(m_MenuArray[(int)OSA_Menu.MENU_OPTAMP1]);
                // 解析リソースを Opt Amp に切り替
                m_docMsg.Obj = (long)AppTypeList.Opt_Amp_Test;
                // The shared m_docMsg still carries the application-type ID set in the
                // constructor, so only Obj is set before sending.
                SaPlatform.SendToDocument(m_docMsg);
            }
        }

        // 確認ダイアログ終了
        private void OnOptAmpMultiConfirmButtonSelected(bool leftSelect)
        {
            // OK loads the multi-channel test menu and then sends its type through the shared
            // message. Cancel does nothing.
            if (leftSelect)             // OK
            {
                // メニューを Opt Amp (Multi Channel) に切り替
                SaPlatform.LoadMenu(m_MenuArray[(int)OSA_Menu.MENU_OAMP_MLT1]);
                // 解析リソースを Opt Amp (Multi Channel) に切り替
                m_docMsg.Obj = (long)AppTypeList.OptAmp_Multi_Test;
                SaPlatform.SendToDocument(m_docMsg);
            }
        }
    }
}
