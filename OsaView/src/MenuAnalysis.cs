/*
 * Builds the one-page Analysis menu. Each of its seven buttons, when enabled, picks an analysis
 * type by sending that type to the document. Buttons 1, 2, 4 and 5 also open a sub-menu. The
 * constructor prepares one DocMsg, and every send reuses it with only Obj changed. Initialize
 * hooks after-notifications on the side-mode and k·sigma parameters so that the captions of
 * buttons 3 and 5 follow their values, and it calls each handler once to set the first caption.
 * BeforeLoadMenu runs SetErrorString before the base class's BeforeLoadMenu. SetErrorString can
 * disable button 6.
 */
using AppMainPlatform;
using OsaClassLibrary;
using System;

namespace OsaView
{
    /// <summary>
    /// Analysisメニュー(1/1)クラス
    /// </summary>
    public class MenuAnalysis : OSAMenuBase
    {
        /// <summary>
        /// Initialize sets these sub-menus for buttons 1, 2, 4 and 5. They stay null if Initialize
        /// skipped its body because menuArray or paramArray was null.
        /// </summary>
        MenuInfo m_ThresholdMenu;
        MenuInfo m_ndBMenu;
        MenuInfo m_EnvMenu;
        MenuInfo m_RMSMenu;
        /// <summary>
        /// Caption prefix for button 3. SetSMSRText appends the selected side-mode name after the
        /// newline.
        /// </summary>
        string SMSR = "SMSR\n";
        /// <summary>
        /// The k·sigma parameter that OnFunctionButton5 makes the current entry parameter after it
        /// opens the RMS menu.
        /// </summary>
        ParamBaseView m_kParam;
        /// <summary>
        /// One message is shared by every analysis-type change. Kind, type and ID are fixed in the
        /// constructor, and only Obj is overwritten before each send.
        /// </summary>
        DocMsg m_docmsg = new DocMsg();
        ViewParamLib m_ParamLib;
        /// <summary>
        /// MenuAnalysisクラスの新しいインスタンスを初期化
        /// </summary>
        /// <param name="platform">OSAプラットフォーム</param>
        /// <param name="paramArray">パラメータ配列</param>
        public MenuAnalysis(AppMainPlatform.Platform platform, AppMainPlatform.ParamBaseView[] paramArray)
            : base(platform, paramArray)
        {
            this.menuTitle = "Analysis";
            this.PageNo = 1;
            this.PageMax = 1;
            m_ParamLib = ViewParamLib.GetInstance();
            // Because kind, type and ID never change afterwards, SendMsgforAnalTypeChange only has
            // to set Obj.
            m_docmsg.SaDocMsgKind = AppMainPlatform.DocMsgKind.SETUP;
            m_docmsg.Type = AppMainPlatform.DocMsgType.SETUP_CHG_PARAM;
            m_docmsg.ID = (long)ParamDef.IDP_LIST_ANAL_TYPE;
        }

        /// <summary>
        /// メニューを生成する。
        /// </summary>
        /// <param name="menuArray">メニュー配列</param>
        public override void Initialize(AppMainPlatform.MenuInfo[] menuArray)
        {
            // The base class is initialised first, and only then is the parameter array read
            // through GetParamArray.
            base.Initialize(menuArray);
            AppMainPlatform.ParamBaseView[] paramArray = GetParamArray();
            if (menuArray != null && paramArray != null)
            {
                // ファンクションボタン登録 
                this.Button1 = new AppMainPlatform.ButtonInfo(paramArray[(int)ParamDef.IDP_NUM_ANAL_THRESHOLD_CUT_LEVEL], AppMainPlatform.ButtonType.BUTTON_TYPE_ENTRY);
                this.Button2 = new AppMainPlatform.ButtonInfo(paramArray[(int)ParamDef.IDP_NUM_ANAL_NDB_LOSS_LEVEL], AppMainPlatform.ButtonType.BUTTON_TYPE_ENTRY);
                // Button 3 is a next-menu button that is given the side-mode menu when it is
                // built. OnFunctionButton3 itself loads no menu.
                this.Button3 = new AppMainPlatform.ButtonInfo(SMSR, AppMainPlatform.ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_SIDE_MODE]);
                this.Button4 = new AppMainPlatform.ButtonInfo(paramArray[(int)ParamDef.IDP_NUM_ANAL_ENVELOPE_CUT_LEVEL], AppMainPlatform.ButtonType.BUTTON_TYPE_ENTRY);
                // Button 5 is bound to the k·sigma parameter but has type NON. OnFunctionButton5
                // opens the RMS menu and sets the entry parameter itself, and SetKSigmaText
                // replaces the caption.
                this.Button5 = new AppMainPlatform.ButtonInfo(paramArray[(int)ParamDef.IDP_NUM_ANAL_RMS_K_SIGMA], AppMainPlatform.ButtonType.BUTTON_TYPE_NON);
                // Buttons 6 and 7 only select a type and open nothing. Their handlers react to the
                // down event.
                this.Button6 = new AppMainPlatform.ButtonInfo("Spectrum\nPower", AppMainPlatform.ButtonType.BUTTON_TYPE_NON);
                this.Button7 = new AppMainPlatform.ButtonInfo("Off", AppMainPlatform.ButtonType.BUTTON_TYPE_NON);
                // 押下時に呼ぶメニュー設定 
                m_ThresholdMenu = menuArray[(int)OSA_Menu.MENU_THRESH_CUTLEVEL];
                m_ndBMenu = menuArray[(int)OSA_Menu.MENU_NDB_WIDTH];
                m_EnvMenu = menuArray[(int)OSA_Menu.MENU_ENV_CUTLEVEL];
                m_RMSMenu = menuArray[(int)OSA_Menu.MENU_SIGMA];
                // RMSのパラメータ 
                m_kParam = paramArray[(int)ParamDef.IDP_NUM_ANAL_RMS_K_SIGMA];
                // After every change of k·sigma, the button 5 caption is rebuilt from the stored
                // value.
                paramArray[(int)ParamDef.IDP_NUM_ANAL_RMS_K_SIGMA].AddAfterNotification(SetKSigmaText);
                // SetKSigmaText ignores both arguments and reads the value from ViewParamLib, so 0
                // and null are enough to produce the first caption.
                SetKSigmaText(0, null);
                paramArray[(int)ParamDef.IDP_LIST_ANAL_SMSR_SIDE_MODE].AddAfterNotification(SetSMSRText);
                // The current BaseValue is passed so that the first caption shows the mode already
                // set. SetSMSRText unboxes it as long, so it must hold a boxed long.
                SetSMSRText((int)ParamDef.IDP_LIST_ANAL_SMSR_SIDE_MODE, ((ParamBaseView)paramArray[(int)ParamDef.IDP_LIST_ANAL_SMSR_SIDE_MODE]).BaseValue);
            }
        }

        /// <summary>
        /// メニューがロードされる前に行う処理
        /// </summary>
        public override void BeforeLoadMenu()
        {
            // Button states are adjusted before the base class prepares the menu.
            this.SetErrorString();
            base.BeforeLoadMenu();
        }
        /// <summary>
        /// FunctionButton1押下時の処理
        /// </summary>
        public override void OnFunctionButton1()
        {
            if (IsButtonEnabled(this.Button1))
            {
                // The sub-menu is loaded first and then the type is sent. Nothing happens while
                // the button is disabled.
                SaPlatform.LoadMenu(m_ThresholdMenu);
                SendMsgforAnalTypeChange((int)AnalTypeList.Threshold);
            }
        }

        /// <summary>
        /// FunctionButton2押下時の処理
        /// </summary>
        public override void OnFunctionButton2()
        {
            if (IsButtonEnabled(this.Button2))
            {
                SaPlatform.LoadMenu(m_ndBMenu);
                SendMsgforAnalTypeChange((int)AnalTypeList.ndB_Loss);
            }
        }

        /// <summary>
        /// FunctionButton3押下時の処理
        /// </summary>
        public override void OnFunctionButton3()
        {
            if (IsButtonEnabled(this.Button3))
            {
                // メニュー呼び出しは行わない
                SendMsgforAnalTypeChange((int)AnalTypeList.SMSR);
            }
        }
        /// <summary>
        /// FunctionButton4押下時の処理
        /// </summary>
        public override void OnFunctionButton4()
        {
            if (IsButtonEnabled(this.Button4))
            {
                SaPlatform.LoadMenu(m_EnvMenu);
                SendMsgforAnalTypeChange((int)AnalTypeList.Envelope);
            }
        }
        /// <summary>
        /// FunctionButton5押下時の処理
        /// </summary>
        public override void OnFunctionButton5()
        {
            if (IsButtonEnabled(this.Button5))
            {
                SaPlatform.LoadMenu(m_RMSMenu);
                // Making m_kParam current means numeric entry in the RMS menu edits the k·sigma
                // value.
                SaPlatform.SaEntryInfo.SetCurrentParameter(m_kParam);
                SendMsgforAnalTypeChange((int)AnalTypeList.RMS);
            }
        }
        /// <summary>
        /// FunctionButton6押下時の処理
        /// </summary>
        public override void OnFunctionButton6_Down()
        {
            // Buttons 6 and 7 act on the down event, whereas buttons 1 to 5 use the press
            // handlers.
            if (IsButtonEnabled(this.Button6))
            {
                // Sprctrum Power モード
                SendMsgforAnalTypeChange((int)AnalTypeList.Spectrum_Power);
            }
        }
        /// <summary>
        /// FunctionButton7押下時の処理
        /// </summary>
        public override void OnFunctionButton7_Down()
        {
            if (IsButtonEnabled(this.Button7))
            {
                // OFF
                SendMsgforAnalTypeChange((int)AnalTypeList.Off);
            }
        }

        /// <summary>
        /// SMSRのモード選択のボタンのエラー設定
        /// </summary>
        /// <param name="Id">ID</param>
        /// <param name="newvalue">新しい値</param>
        private void SetSMSRText(long Id, Object newvalue)
        {
            String str = string.Empty;
            // The cast unboxes newvalue, so it must be a boxed long; a boxed int or null throws.
            // Any value other than the three cases leaves str empty, so the caption is just
            // "SMSR\n". For example, Left (1) gives "SMSR\nLeft".
            switch ((long)newvalue)
            {
                case (long)SidModeList._2nd: //  = 0,
                    str = "2nd Peak";
                    break;
                case (long)SidModeList.Left:        //  = 1,
                    str = "Left";
                    break;
                case (long)SidModeList.Right:       //  = 2,
                    str = "Right";
                    break;
            }

            this.Button3.ButtonText = SMSR + str;
        }

        /// <summary>
        /// RMSのk・σ設定のエラー設定
        /// </summary>
        /// <param name="Id">ID</param>
        /// <param name="newvalue">新しい値</param>
        private void SetKSigmaText(long Id, Object newvalue)
        {
            // RMS
            String strRMS = "RMS" + "\n" + m_ParamLib.GetParamDouble(ParamDef.IDP_NUM_ANAL_RMS_K_SIGMA).ToString("0.00") + ParamLib.SIGMA;
            // The stored value is formatted with two decimals. For example, 2.35 gives "RMS", a
            // newline, "2.35" and then the SIGMA symbol string.
            this.Button5.ButtonText = strRMS;
        }

        /// <summary>
        /// Analysis Typeの送信メッセージ
        /// </summary>
        /// <param name="newvalue">新しい値</param>
        private void SendMsgforAnalTypeChange(long newvalue)
        {
            // Only Obj changes. The same DocMsg instance, with the analysis-type ID, is sent every
            // time.
            m_docmsg.Obj = newvalue;
            SaPlatform.SendToDocument(m_docmsg);
        }

        /// <summary>
        /// Analysisのランプ表示用文字列の設定
        /// </summary>
        private void SetErrorString()
        {
            // Without a ViewParamLib instance the method returns and leaves every button as it
            // was.
            ViewParamLib pLib = ViewParamLib.GetInstance();

            if (pLib == null)
            {
                return;
            }
            // When the base check for the power-monitor auto measurement/calibration state returns
            // true, the normalize and ACT checks are skipped.
            if (SetAllButtonEnabled(CheckType.PwrMonAutoMeasCal))
            {
                return;
            }

            // 正規化 
            if (pLib.IsNormalize())
            {
                // Spectrum Power Mode
                this.Button6.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0230);
                // Normalizing is checked first, and it returns before the ACT check. Only button 6
                // is disabled, and the other buttons are left untouched.
                this.Button6.Enabled = false;
                return;
            }
            // ACTトレース演算中 
            if (pLib.IsActTraceCalc())
            {
                // Reached only when not normalizing. A calculated active trace likewise disables
                // button 6 alone, with its own message.
                this.Button6.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0238);
                this.Button6.Enabled = false;
                return;
            }
        }

    }
}
