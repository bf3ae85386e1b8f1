/*
 * Implements the multi-channel Opt.Amp menus: two pages linked by their More key, plus Display
 * Mode, Method and Write to pickers. Page 1 opens the pickers and two parameter dialogs. Page 2
 * opens the input and output power pickers and pages through channels by sending a new page top
 * number. The Display Mode picker keeps the chosen index in SetVal, which page 2 uses instead of
 * the stored parameter when the Display Mode picker was the last menu shown. The Off keys on both
 * pages set the application type to Off and return to the application menu.
 */
using System;
using System.Xml.Serialization;
using AppMainPlatform;
using OsaClassLibrary;

namespace OsaView
{
	/// <summary>
	/// メニュー: OPT.AMP画面１
	/// </summary>
	public class MenuOptampMLT1 : MenuMoreClose
	{
		/// <summary>試験系パラメータ設定ダイアログ</summary>
		private SaBaseDialog m_DlgParam;
		/// <summary>試験系パラメータ設定ダイアログ</summary>
		private SaBaseDialog m_DlgChParam;
		/// <summary>
		/// Event collection passed to each dialog built by the key 2 and key 3 handlers.
		/// </summary>
		private EventCollection m_Events;
		/// <summary>
		/// Menu handed to the dialogs built later, remembered here because Initialize is the only
		/// place that has the menu array.
		/// </summary>
		private MenuInfo m_DialogMenu;

		/// <summary>
		/// OPT.AMP画面１コンストラクタ
		/// </summary>
		/// <param name="platform">プラットフォーム</param>
		/// <param name="paramArray">パラメータ配列</param>
		public MenuOptampMLT1(Platform platform, ParamBaseView[] paramArray, EventCollection events)
			: base(platform, paramArray)
		{
			// Page 1 of 2; its More key leads to page 2.
			this.menuTitle = "Opt.Amp (Multi Channel)　1/2";
			this.PageNo = 1;
			this.PageMax = 2;
			this.m_Events = events;
		}

		public override void Initialize(MenuInfo[] menuArray)
		{
			// 排他チェック用パラメータ追加してからInitializeするため先に呼ぶ
			base.Initialize(menuArray);
            ParamBaseView[] paramArray = this.GetParamArray();
            // In this block, buttons 2 and 3 receive the dialog fields while those are still
            // unassigned; the key 2 and key 3 handlers build the dialogs and attach them. Button7
            // is expected to exist after the base call, because only its text is set here.
            if (null != menuArray && null != paramArray)
            {
                // function1
                this.Button1 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_OAMP_MULTI_METHOD], ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(long)OSA_Menu.MENU_OAMP_MLT_METHOD]);
                // function2
                this.Button2 = new ButtonInfo("Channel\nParameter", ButtonType.BUTTON_TYPE_DIALOG, m_DlgChParam, menuArray[(long)OSA_Menu.MENU_PARAMS_SET]);
                // function3
                this.Button3 = new ButtonInfo("Opt Amp Test\nParameter", ButtonType.BUTTON_TYPE_DIALOG, m_DlgParam, menuArray[(long)OSA_Menu.MENU_PARAMS_SET]);
                // function4
                this.Button4 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_OAMP_MULTI_WRITE_TO], ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(long)OSA_Menu.MENU_OAMP_MLT_WRITE_TO]);
                // function5
                this.Button5 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_OAMP_MULTI_DISPLAY_MODE], ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(long)OSA_Menu.MENU_OAMP_MLT_DISP]);
                // function6
                this.Button6 = new ButtonInfo("Off", ButtonType.NORMAL);
                // function7
                this.Button7.ButtonText = "More 1/2";
                // 次メニュー設定(MORE)
                this.NextMenu = menuArray[(long)OSA_Menu.MENU_OAMP_MLT2];
                // 前メニュー
                this.BackMenu = menuArray[(long)OSA_Menu.MENU_APPLICATION];
                // ダイアログメニューの記憶
                this.m_DialogMenu = menuArray[(long)OSA_Menu.MENU_PARAMS_SET];
                // Write toのエラー文字列設定
                this.Button4.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0210);
            }
        }

		public override void BeforeLoadMenu()
		{
			// The base preparation runs first, then the error state is refreshed on every load.
			base.BeforeLoadMenu();
			// エラー文字列設定
			this.SetErrorString();
		}

		/// <summary>
		/// A new dialog instance is built on every key 2 press, after the base handler, and
		/// replaces the one on button 2.
		/// </summary>
		public override void OnFunctionButton2()
		{
			base.OnFunctionButton2();
			m_DlgChParam = new OptAmpChannelDialog(m_Events, this.SaPlatform, m_DialogMenu);
			this.Button2.Dialog = m_DlgChParam;
		}

		/// <summary>
		/// Same pattern for the test parameter dialog on button 3.
		/// </summary>
		public override void OnFunctionButton3()
		{
			base.OnFunctionButton3();
			m_DlgParam = new OptAmpMultiDialog(m_Events, this.SaPlatform, m_DialogMenu);
			this.Button3.Dialog = m_DlgParam;
		}

		/// <summary>
		/// The document is told first, then the back menu loads, and the base handler runs last.
		/// </summary>
		public override void OnFunctionButton6_Down()
		{
			DocMsg docmsg = new DocMsg();
			docmsg.SaDocMsgKind = DocMsgKind.SETUP;
			docmsg.Type = DocMsgType.SETUP_CHG_PARAM;
			docmsg.ID = (long)ParamDef.IDP_LIST_APP_TYPE;
			docmsg.Obj = (object)(long)AppTypeList.Off;
			this.SaPlatform.SendToDocument(docmsg);
			this.SaPlatform.LoadMenu(this.BackMenu);
			base.OnFunctionButton6_Down();
		}

		/// <summary>
		/// エラー文字列設定
		/// </summary>
		private void SetErrorString()
		{
			// The return value is ignored; during a sweep, the Write to button's error text is
			// applied again.
			SetAllButtonEnabled(CheckType.PwrMonAutoMeasCal);
			if (ViewParamLib.GetInstance().IsSweeping())
			{
				this.Button4.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0210);
			}
		}
	}

    
	/// <summary>
	/// メニュー: OPT.AMP (MLT)画面２
	/// </summary>
	public class MenuOptampMLT2 : MenuMoreClose
	{
		/// <summary>
		/// Reused message for page changes; its ID is fixed to the page top number parameter, and
		/// only Obj changes per press.
		/// </summary>
		private DocMsg m_docMsg;
		private ViewParamLib m_ParamLib;
		/// <summary>
		/// Page step per display mode index: index 0 steps by 4 channels and index 1 by 16. Only
		/// indexes 0 and 1 exist.
		/// </summary>
		private long[] m_PageStepTbl = { 4, 16 };
		/// <summary>
		/// Starts at 16 until SetPageStep runs during BeforeLoadMenu.
		/// </summary>
		private long m_PageStep = 16;	// 16ch step

		/// <summary>
		/// OPT.AMP(MLT)画面２コンストラクタ
		/// </summary>
		/// <param name="platform">プラットフォーム</param>
		/// <param name="paramArray">パラメータ配列</param>
		public MenuOptampMLT2(Platform platform, ParamBaseView[] paramArray)
			: base(platform, paramArray)
		{
			this.menuTitle = "Opt.Amp (Multi Channel)　2/2";
			this.PageNo = 2;
			this.PageMax = 2;

			// The library instance is fetched once and cached here.
			m_ParamLib = ViewParamLib.GetInstance();

			m_docMsg = new DocMsg();
			m_docMsg.SaDocMsgKind = DocMsgKind.SETUP;
			m_docMsg.Type = DocMsgType.SETUP_CHG_PARAM;
			m_docMsg.ID = (long)ParamDef.IDP_NUM_OAMP_MULTI_PAGE_TOP_NO;
		}

		public override void Initialize(MenuInfo[] menuArray)
		{
			// 排他チェック用パラメータ追加してからInitializeするため先に呼ぶ
			base.Initialize(menuArray);
            ParamBaseView[] paramArray = this.GetParamArray();
            if (null != menuArray && null != paramArray)
            {
                // function1
                this.Button1 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_OAMP_MULTI_PIN], ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(long)OSA_Menu.MENU_OAMP_MLT_PIN1]);
                // function2
                this.Button2 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_OAMP_MULTI_POUT], ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(long)OSA_Menu.MENU_OAMP_MLT_POUT1]);
                // function4
                this.Button4 = new ButtonInfo("Next\nPage", ButtonType.NORMAL);
                // function5
                this.Button5 = new ButtonInfo("Last\nPage", ButtonType.NORMAL);
                // function6
                this.Button6 = new ButtonInfo("Off", ButtonType.NORMAL);
                // function7
                this.Button7.ButtonText = "More 2/2";
                // 次メニュー設定(MORE)
                this.NextMenu = menuArray[(long)OSA_Menu.MENU_OAMP_MLT1];
                // 前メニュー
                this.BackMenu = menuArray[(long)OSA_Menu.MENU_APPLICATION];
            }
        }

        public override void BeforeLoadMenu()
        {
            // The page step is refreshed on each load, so the Next and Last keys use the current
            // display mode.
            base.BeforeLoadMenu();
            // ページステップ取得
            this.SetPageStep();
            // エラー文字列設定
            this.SetErrorString();
        }

        public override void OnFunctionButton4_Down()
        {
            base.OnFunctionButton4_Down();
            // Does nothing when the button is disabled.
            if (this.Button4.Enabled)
            {
                long step = 0;
                long lValue = 0;
                long upper = 0;

                if (null != m_ParamLib)
                {
                    // Only the value written to upper is used, because lValue is read again on the
                    // next line.
                    m_ParamLib.GetRange(m_docMsg.ID, ref upper, ref lValue);
                    lValue = m_ParamLib.GetParamValue(m_docMsg.ID);
                    // 最大値超以外
                    if (lValue + m_PageStep <= upper)
                    {
                        // Example: with the top at 1, a step of 16 and an upper bound of 64, the
                        // new top is 17. With the top at 57 the sum is 73, which exceeds 64, so
                        // nothing is sent and the top stays where it is.
                        step = lValue + m_PageStep;
                        m_docMsg.Obj = step;
                        // ドキュメントクラスに送信
                        this.SaPlatform.SendToDocument(m_docMsg);
                    }
                }
            }
        }

        public override void OnFunctionButton5_Down()
        {
            base.OnFunctionButton5_Down();
            if (this.Button5.Enabled)
            {
                if (null != m_ParamLib)
                {
                    // パラメータ値を取得してステップ分引く
                    long step = m_ParamLib.GetParamValue(m_docMsg.ID) - m_PageStep;
                    // The top is clamped at 1: a top of 9 with a step of 16 gives -7, which is
                    // sent as 1, while a top of 33 gives 17.
                    if (1 > step)
                    {
                        step = 1;
                    }
                    m_docMsg.Obj = step;
                    // ドキュメントクラスに送信
                    this.SaPlatform.SendToDocument(m_docMsg);
                }
            }
        }

        /// <summary>
        /// Same Off sequence as page 1: send, then load the back menu, then call the base.
        /// </summary>
        public override void OnFunctionButton6_Down()
        {
			// ドキュメントへメッセージ送信
			DocMsg docMsg = new DocMsg();
			docMsg.SaDocMsgKind = DocMsgKind.SETUP;
			docMsg.Type = DocMsgType.SETUP_CHG_PARAM;
			docMsg.ID = (long)ParamDef.IDP_LIST_APP_TYPE;
			docMsg.Obj = (object)(long)AppTypeList.Off;
			this.SaPlatform.SendToDocument(docMsg);
			this.SaPlatform.LoadMenu(this.BackMenu);
            base.OnFunctionButton6_Down();
        }

        /// <summary>
        /// エラー文字列設定
        /// </summary>
        private void SetErrorString()
        {
            // During a sweep, buttons 1 and 2 get their error text.
            SetAllButtonEnabled(CheckType.PwrMonAutoMeasCal);
            if (ViewParamLib.GetInstance().IsSweeping())
            {
                this.Button1.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0210);
                this.Button2.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0210);
            }
        }

        /// <summary>
        /// ページステップの取得
        /// </summary>
        private void SetPageStep()
        {
            if (null != m_ParamLib)
            {
                long val = m_ParamLib.GetParamValue(ParamDef.IDP_LIST_OAMP_MULTI_DISPLAY_MODE);
                // When the previous menu was the Display Mode picker, its pending index is used
                // instead of the stored display mode.
                if (this.LastMenu is MenuOptampMLTDisplay)
                {
                    val = ((MenuOptampMLTDisplay)LastMenu).SetVal;
                }
                // The index chosen above selects the page step; for example, 0 gives 4.
                m_PageStep = m_PageStepTbl[val];
            }
        }
    }

    /// <summary>
    /// メニュー: OPT.AMP　DISPLAYメニュー
    /// </summary>
    public class MenuOptampMLTDisplay : MenuMenuBack
    {
        /// <summary>
        /// Index chosen with keys 1 to 3; it is 0 at construction, reset to the stored display mode
        /// on key 8, and read by page 2 through SetVal.
        /// </summary>
        private long m_SetVal;

        public long SetVal
        {
            get { return m_SetVal; }
            set { m_SetVal = value; }
        }
        
        public MenuOptampMLTDisplay(Platform platform, ParamBaseView[] paramArray)
            : base(platform, paramArray)
        {
            this.menuTitle = "Display Mode";
            this.PageNo = 1;
            this.PageMax = 1;
            m_SetVal = 0;
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);

            ParamBaseView[] paramArray = this.GetParamArray();
            if ((menuArray != null) && (paramArray != null))
            {
                // Only button 1 gets an explicit label; button 2 takes its text from the
                // parameter.
                this.Button1 = new ButtonInfo("Trace\n& Table", paramArray[(long)ParamDef.IDP_LIST_OAMP_MULTI_DISPLAY_MODE], ButtonType.BUTTON_TYPE_RADIO, 0);
                this.Button2 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_OAMP_MULTI_DISPLAY_MODE], ButtonType.BUTTON_TYPE_RADIO, 1);
                this.BackMenu = menuArray[(long)OSA_Menu.MENU_OAMP_MLT1];
            }
        }

        public override void OnFunctionButtonDownEvent(object sender, System.EventArgs eventarg, int FKey)
        {
            base.OnFunctionButtonDownEvent(sender, eventarg, FKey);

            switch (FKey)
            {
                // Each choice records its index before loading page 1.
                case MENUKEYINFO.Functionkey1:
                    m_SetVal = 0;
                    this.SaPlatform.LoadMenu(this.BackMenu);
                    break;
                case MENUKEYINFO.Functionkey2:
                    m_SetVal = 1;
                    this.SaPlatform.LoadMenu(this.BackMenu);
                    break;
                case MENUKEYINFO.Functionkey3:
                    m_SetVal = 2;
                    this.SaPlatform.LoadMenu(this.BackMenu);
                    break;
                default:
                    break;
            }

            // Key 8 resets the pending choice to the stored value before going back, so page 2
            // does not use a choice that was never made.
            if (FKey == MENUKEYINFO.Functionkey8)
            {
                m_SetVal = ViewParamLib.GetInstance().GetParamValue(ParamDef.IDP_LIST_OAMP_MULTI_DISPLAY_MODE);// Load Menu前に戻す
                this.BackMenu.BeforeLoadMenu();// 念のためBackメニューのBeforeLoadMenuで表示状態を戻しておく
            }
        }
    }

    /// <summary>
    /// メニュー: OPT.AMP　Methodメニュー
    /// </summary>
    public class MenuOptampMLTMethod : MenuMenuBack
    {
        /// <summary>
        /// Index of the last key pressed from 1 to 5, or the stored method value after key 8.
        /// </summary>
        private long m_SetVal;

        public MenuOptampMLTMethod(Platform platform, ParamBaseView[] paramArray)
            : base(platform, paramArray)
        {
            this.menuTitle = "Opt.Amp (Multi Channel) Method";
            this.PageNo = 1;
            this.PageMax = 1;
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);

            ParamBaseView[] paramArray = this.GetParamArray();
            if ((menuArray != null) && (paramArray != null))
            {
                // Three radio buttons, for method indexes 0 to 2.
                this.Button1 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_OAMP_MULTI_METHOD], ButtonType.BUTTON_TYPE_RADIO, 0);
                this.Button2 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_OAMP_MULTI_METHOD], ButtonType.BUTTON_TYPE_RADIO, 1);
                this.Button3 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_OAMP_MULTI_METHOD], ButtonType.BUTTON_TYPE_RADIO, 2);
                this.BackMenu = menuArray[(long)OSA_Menu.MENU_OAMP_MLT1];
            }
        }

        public override void OnFunctionButtonDownEvent(object sender, System.EventArgs eventarg, int FKey)
        {
            base.OnFunctionButtonDownEvent(sender, eventarg, FKey);

            switch (FKey)
            {
                case MENUKEYINFO.Functionkey1:
                    m_SetVal = 0;
                    this.SaPlatform.LoadMenu(this.BackMenu);
                    break;
                case MENUKEYINFO.Functionkey2:
                    m_SetVal = 1;
                    this.SaPlatform.LoadMenu(this.BackMenu);
                    break;
                case MENUKEYINFO.Functionkey3:
                    m_SetVal = 2;
                    this.SaPlatform.LoadMenu(this.BackMenu);
                    break;
                case MENUKEYINFO.Functionkey4:
                    m_SetVal = 3;
                    this.SaPlatform.LoadMenu(this.BackMenu);
                    break;
                case MENUKEYINFO.Functionkey5:
                    m_SetVal = 4;
                    this.SaPlatform.LoadMenu(this.BackMenu);
                    break;
                default:
                    break;
            }

            // Key 8 reaches the empty default case, so it is handled here after the switch: the
            // pending value returns to the stored method and the back menu's BeforeLoadMenu is
            // called.
            if (FKey == MENUKEYINFO.Functionkey8)
            {
                m_SetVal = ViewParamLib.GetInstance().GetParamValue(ParamDef.IDP_LIST_OAMP_MULTI_METHOD);// Load Menu前に戻す
                this.BackMenu.BeforeLoadMenu();// 念のためBackメニューのBeforeLoadMenuで表示状態を戻しておく
            }
        }
    }


    /// <summary>
    /// メニュー: OPT.AMP　Write Toメニュー
    /// </summary>
    public class MenuOptampMLTWrite : MenuMenuBack
    {
        public MenuOptampMLTWrite(Platform platform, ParamBaseView[] paramArray)
            : base(platform, paramArray)
        {
            this.menuTitle = "Write to";
            this.PageNo = 1;
            this.PageMax = 1;
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);

            ParamBaseView[] paramArray = this.GetParamArray();
            if ((menuArray != null) && (paramArray != null))
            {
                // Two radio choices, 0 and 1, on the multi-channel write-to list; both carry the
                // same error text.
                this.Button1 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_OAMP_MULTI_WRITE_TO], ButtonType.BUTTON_TYPE_RADIO, 0);
                this.Button2 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_OAMP_MULTI_WRITE_TO], ButtonType.BUTTON_TYPE_RADIO, 1);
                this.BackMenu = menuArray[(long)OSA_Menu.MENU_OAMP_MLT1];
                string errStr = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0210);
                this.Button1.ErrorMessage = errStr;
                this.Button2.ErrorMessage = errStr;
            }
        }

        public override void OnFunctionButtonDownEvent(object sender, System.EventArgs eventarg, int FKey)
        {
            base.OnFunctionButtonDownEvent(sender, eventarg, FKey);

            switch (FKey)
            {
                // Either choice returns to page 1 after the base handler has run.
                case MENUKEYINFO.Functionkey1:
                case MENUKEYINFO.Functionkey2:
                    this.SaPlatform.LoadMenu(this.BackMenu);
                    break;
                default:
                    break;
            }
        }
    }
}
