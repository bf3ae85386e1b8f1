/*
 * Drives the WDM SNR test menu: two paging keys, a display-mode key, two parameter dialogs and a
 * noise-position key. The display mode decides both the page step and which keys sit on F5 and F6.
 * SetButtons reads the mode on every display and prefers the value just chosen in MenuWdmDisplay
 * when that was the last menu shown. Callbacks on the delta-lambda value, its on/off switch and
 * the noise detection type keep the Noise Position label and enabled state current. Both paging
 * keys write the page top number through one reused document message.
 */
using System;
using AppMainPlatform;
using OsaClassLibrary;
using OSAMenuBase;
using System.Windows.Forms;

namespace OsaView
{
    /// <summary>
    /// WDM SNR 測定画面クラス
    /// </summary>
    public class MenuWdm : MenuTestBase
    {
        /// <summary>
        /// Created anew on each enabled F4 press and attached to Button4 at that point.
        /// </summary>
        private SaBaseDialog m_PeakDlg;

        /// <summary>
        /// Created anew on each enabled F5 press, but only while F5 holds the Noise Parameter key.
        /// </summary>
        private SaBaseDialog m_DipDlg;
        /// <summary>
        /// Alternative keys for F5 and F6. SetButtons picks the pair that fits the display mode.
        /// </summary>
        private ButtonInfo m_Button5_DipParam;
        private ButtonInfo m_Button5_Rel;
        private ButtonInfo m_Button6_NoisePos;

        private ButtonInfo m_Button6_Rel;

        /// <summary>
        /// Shared by Next Page and Last Page.
        /// </summary>
        private DocMsg	m_docMsg;

        /// <summary>
        /// Menu that the Noise Position key opens.
        /// </summary>
        private MenuInfo m_OnOffMenu;
        /// <summary>
        /// Parameter-setting menu handed to each dialog when it is built.
        /// </summary>
        private MenuInfo m_paramMenu;
        private EventCollection m_Events;

        /// <summary>
        /// Delta-lambda parameter, made the entry's current parameter when the Noise Position key
        /// opens m_OnOffMenu.
        /// </summary>
        private ParamBaseView m_NoisePosition;
        /// <summary>
        /// True while the delta-lambda switch reads 0. The label then shows the position value, and
        /// otherwise it shows Off.
        /// </summary>
        private bool		m_bNoisePosition;


        private ViewParamLib	m_ParamLib;

        /// <summary>
        /// The amount one Next or Last Page press moves the page top number. It is refreshed from
        /// m_PageStepTbl on every display.
        /// </summary>
        private long	m_PageStep = 15;
        /// <summary>
        /// Indexed directly by the display-mode value in SetButtons: mode 0 gives 15, 1 gives 8, 2
        /// gives 5 and 3 gives 16. Modes must therefore stay within 0 to 3.
        /// </summary>
        private long[]  m_PageStepTbl = new long[] { 15, 8, 5, 16 };


        /// <summary>
        /// meni画面作成
        /// </summary>
        /// <param name="platform"></param>
        /// <param name="paramArray"></param>
        public MenuWdm(Platform platform, ParamBaseView[] paramArray, EventCollection events)
            : base(platform, paramArray)
        {
            menuTitle = "WDM SNR";

            PageNo = 1;
            PageMax = 1;

            // Singleton captured once here and used by every handler.
            m_ParamLib = ViewParamLib.GetInstance();
            m_Events = events;
            // One reusable message that always writes the page top number. Only Obj changes per press.
            m_docMsg = new DocMsg();
            m_docMsg.SaDocMsgKind = DocMsgKind.SETUP;
    		m_docMsg.Type = DocMsgType.SETUP_CHG_PARAM;
            m_docMsg.ID = (int)OsaClassLibrary.ParamDef.IDP_NUM_WDM_PAGE_TOP_NO;

        }

        /// <summary>
        /// 初期化．一度呼ばれる
        /// 初期化中の画面切り替えは不可
        /// </summary>
        /// <param name="menuArray"></param>
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);

            ParamBaseView[] paramArray = GetParamArray();

            if ((menuArray != null) && (paramArray != null))
            {
                // ボタン
                Button1 = new ButtonInfo("Next\nPage", ButtonType.BUTTON_TYPE_EXECUTE);
                Button2 = new ButtonInfo("Last\nPage", ButtonType.BUTTON_TYPE_EXECUTE);

                Button3 = new ButtonInfo(paramArray[(int)OsaClassLibrary.ParamDef.IDP_LIST_WDM_DISPLAY_MODE], ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_WDM_DISPLAY]);

                // OnFunctionButton4 replaces the dialog given here with a new one on each enabled
                // press.
                Button4 = new ButtonInfo("Signal\nParameter", ButtonType.BUTTON_TYPE_DIALOG, m_PeakDlg, menuArray[(int)OSA_Menu.MENU_PARAMS_SET]);
                m_Button5_DipParam = new ButtonInfo("Noise\nParameter", ButtonType.BUTTON_TYPE_DIALOG, m_DipDlg, menuArray[(int)OSA_Menu.MENU_PARAMS_SET]);
                m_Button6_NoisePos = new ButtonInfo("Noise\nPosition", ButtonType.BUTTON_TYPE_NON);
                // Noise Position starts with the Error_0228 text. F6 restores that text when
                // pressed while greyed, except in measurement phase 5.
                m_Button6_NoisePos.ErrorMessage = OsaClassLibrary.ErrorControl.GetErrorMessage(OsaClassLibrary.OSA_ErrorCode.Error_0228);


                m_Button5_Rel = new ButtonInfo("Ref\nNo.", paramArray[(int)OsaClassLibrary.ParamDef.IDP_NUM_WDM_REF_NO], ButtonType.BUTTON_TYPE_ENTRY);
                m_Button6_Rel = new ButtonInfo("Page\nTop No.", paramArray[(int)OsaClassLibrary.ParamDef.IDP_NUM_WDM_PAGE_TOP_NO], ButtonType.BUTTON_TYPE_ENTRY);

                //戻る・次へ画面指定
                BackMenu = menuArray[(int)OSA_Menu.MENU_APPLICATION];
                m_OnOffMenu = menuArray[(int)OSA_Menu.MENU_D_LAMBDA_SW];
                m_paramMenu = menuArray[(int)OSA_Menu.MENU_PARAMS_SET];

                m_NoisePosition = paramArray[(int)OsaClassLibrary.ParamDef.IDP_NUM_WDM_DELTA_LAMBDA];

                // Seeds m_bNoisePosition from the switch's current base value.
                // OnChangeNoisePositionSwitch keeps it in step afterwards.
                if ((long)((ParamBase)(paramArray[(int)OsaClassLibrary.ParamDef.IDP_LIST_WDM_DELTA_LAMBDA_SWITCH])).BaseValue == 0)
                {
                    m_bNoisePosition = true;
                }
                else
                {
                    m_bNoisePosition = false;
                }

                ((ParamBase)(paramArray[(int)OsaClassLibrary.ParamDef.IDP_NUM_WDM_DELTA_LAMBDA])).AddAfterNotification(OnChangeNoisePosition);
                ((ParamBase)(paramArray[(int)OsaClassLibrary.ParamDef.IDP_LIST_WDM_DELTA_LAMBDA_SWITCH])).AddAfterNotification(OnChangeNoisePositionSwitch);
                ((ParamBase)(paramArray[(int)OsaClassLibrary.ParamDef.IDP_LIST_WDM_NOISE_DETECTION_TYPE])).AddAfterNotification(OnChangeNoisePosition);

                // Sets the initial label and enabled state of the Noise Position key from the
                // current parameter values.
                ChageNoisePositionButtonText();


                // Ref No. and Page Top No. are registered in CloseNeedParamDic, each keyed and
                // valued by its own ID.
                CloseNeedParamDic.Add((long)OsaClassLibrary.ParamDef.IDP_NUM_WDM_REF_NO, (long)OsaClassLibrary.ParamDef.IDP_NUM_WDM_REF_NO);
                CloseNeedParamDic.Add((long)OsaClassLibrary.ParamDef.IDP_NUM_WDM_PAGE_TOP_NO, (long)OsaClassLibrary.ParamDef.IDP_NUM_WDM_PAGE_TOP_NO);
            }
        }

        /// <summary>
        /// 表示時処理．呼ばれるたびに実行
        /// </summary>
        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
            // SetButtons runs before the enable checks, so the checks below see the F5 and F6 keys
            // chosen for the current mode.
            SetButtons();

            SetErrorString();

            if (SetAllButtonEnabled(CheckType.PwrMonAutoMeasCal))
            {

            }
            else
            {
                // Runs after SetAllButtonEnabled, so the detection-type rule decides the Noise
                // Position key's enabled state last.
                SetNoisePositionEnable();

                Button8.Enabled = IsEntryParamNeedClose();
                Button8.ErrorMessage = "";
            }
        }

        /// <summary>
        /// NextPage使用
        /// </summary>
        public override void OnFunctionButton1_Down()
        {
            base.OnFunctionButton1_Down();
            if (Button1.Enabled)
            {
                long v;
                long min = 0;
                long max = 0;
                long curValue;

                if (m_ParamLib != null)
                {
                    m_ParamLib.GetRange(m_docMsg.ID, ref min, ref max);

                    // The current page top is read from the parameter library, not from
                    // m_docMsg.Obj, which holds only the last value sent.
                    curValue = m_ParamLib.GetParamValue(m_docMsg.ID);

                    if (curValue + m_PageStep <= min)
                    {
                        // The new page top is the current one plus the step for the display mode.
                        // For example, 1 plus 15 gives 16 in mode 0.
                        v = curValue + m_PageStep;

                        m_docMsg.Obj = (object)v;
                        SaPlatform.SendToDocument(m_docMsg);
                    }
                }
            }
        }

        /// <summary>
        /// LastPage使用
        /// </summary>
        public override void OnFunctionButton2_Down()
        {
            base.OnFunctionButton2_Down();
            if (Button2.Enabled)
            {
                if (m_ParamLib != null)
                {
                    // Moves the page top back by one step, clamped to 1. For example, a top of 10
                    // with step 15 gives -5 and sends 1, while a top of 20 with step 8 gives 12.
                    long min = m_ParamLib.GetParamValue(m_docMsg.ID) - m_PageStep;
                    if (min < 1)
                    {
                        min = 1;
                    }

                    m_docMsg.Obj = (object)min;
                    SaPlatform.SendToDocument(m_docMsg);
                }
            }
        }

        /// <summary>
        /// WdmPeakDialog使用
        /// </summary>
        public override void OnFunctionButton4()
        {
            base.OnFunctionButton4();
            if (Button4.Enabled)
            {
                // A new dialog is built on each enabled F4 press, from the shared events and the
                // parameter-setting menu.
                m_PeakDlg = new WDMPeakDialog(m_Events, SaPlatform, m_paramMenu);
                Button4.Dialog = m_PeakDlg;
            }
        }

        /// <summary>
        /// WdmDipDialog使用
        /// </summary>
        public override void OnFunctionButton5()
        {
            base.OnFunctionButton5();
            if (Button5.Enabled)
            {
                // F5 may be the Ref No. entry button in Relative mode. A dialog is attached only
                // for the Noise Parameter button.
                if(Button5.SaButtonType == ButtonType.BUTTON_TYPE_DIALOG)
                {
                    m_DipDlg = new WDMDipDialog(m_Events, SaPlatform, m_paramMenu);
                    Button5.Dialog = m_DipDlg;
                }
            }
        }

        /// <summary>
        /// Noiseposition位置設定
        /// </summary>
        public override void OnFunctionButton6()
        {
            base.OnFunctionButton6();
            if (Button6.Enabled)
            {
                // In Relative mode F6 holds the Page Top No. entry key, which this branch leaves
                // alone.
                if (Button6.Equals(m_Button6_NoisePos))
                {
                    SaPlatform.LoadMenu(m_OnOffMenu);
                    // The on/off menu is loaded first, and then delta lambda is made the entry's
                    // current parameter.
                    SaPlatform.SaEntryInfo.SetCurrentParameter(m_NoisePosition);
                }
            }
            else
            {
                // In measurement phase 5 (Auto Measure) the last message is kept. Otherwise the cannot-move text
                // is restored before the greyed key reports it.
                if (ViewParamLib.GetInstance().GetParamValue((long)OsaClassLibrary.ParamDef.IDP_LIST_MEAS_PHASE) != 5)
                {
                    m_Button6_NoisePos.ErrorMessage = OsaClassLibrary.ErrorControl.GetErrorMessage(OsaClassLibrary.OSA_ErrorCode.Error_0228);
                }
            }
        }

        /// <summary>
        /// Button設定
        /// </summary>
        private void SetButtons()
        {
            if (m_ParamLib != null)
            {
                long iVal;

                // iVal is a display-mode value. It serves both as the page-step table index and as
                // the switch selector.
                iVal = m_ParamLib.GetParamValue((int)OsaClassLibrary.ParamDef.IDP_LIST_WDM_DISPLAY_MODE);
                // MenuWdmDisplay's SetVal is the mode key just pressed there, or the stored mode
                // after its Back key, so it takes priority over the parameter.
                if(LastMenu is MenuWdmDisplay)
                {
                    iVal = ((MenuWdmDisplay)LastMenu).SetVal;
                }

                m_PageStep = m_PageStepTbl[iVal];

                switch (iVal)
                {
                    case (long)WDMDispTypList.Table:        // Both
                    case (long)WDMDispTypList.SNR:        // Noise Only
                        // Both and Noise Only put the noise-related keys on F5 and F6.
                        Button5 = m_Button5_DipParam;
                        Button6 = m_Button6_NoisePos;
                        break;

                    case (long)WDMDispTypList.Relative:    //Measurement 2ch x 4CH
                        Button5 = m_Button5_Rel;
                        Button6 = m_Button6_Rel;
                        break;

                    default:
                        // Any other mode, Multi Peak among them, leaves F5 and F6 empty.
                        Button5 = null;
                        Button6 = null;
                        break;
                }
            }
        }

        /// <summary>
        /// Noiseposition位置設定
        /// </summary>
        private void SetNoisePositionEnable()
        {
            // Detection type 1 greys out the Noise Position key, and any other value enables it.
            long mode = m_ParamLib.GetParamValue((int)OsaClassLibrary.ParamDef.IDP_LIST_WDM_NOISE_DETECTION_TYPE);
            if (mode == 1)
            {
                m_Button6_NoisePos.Enabled = false;
            }
            else
            {
                m_Button6_NoisePos.Enabled = true;
            }
        }

        ///ParamBase内後処理用関数設定
        private void OnChangeNoisePositionSwitch(long Id, Object newvalue)
        {
            // newvalue must be a boxed long for this unboxing cast. A value of 0 means the
            // position value is shown.
            if ((long)newvalue == 0)
            {
                m_bNoisePosition = true;
            }
            else
            {
                m_bNoisePosition = false;
            }

            ChageNoisePositionButtonText();
        }

        ///ParamBase内後処理用関数設定
        private void OnChangeNoisePosition(long Id, Object newvalue)
        {
            // Shared by the delta-lambda value and the detection type, since either can change the
            // label or the enabled state.
            ChageNoisePositionButtonText();
        }

        ///ボタン問いか文字列設定
        private void ChageNoisePositionButtonText()
        {
            SetNoisePositionEnable();

            if (m_bNoisePosition)
            {
                // Example: a delta lambda of 0.4 gives a three-line label ending in 0.40nm.
                String strNoisePos = string.Format("{0:0.00}nm", m_ParamLib.GetParamDouble((int)OsaClassLibrary.ParamDef.IDP_NUM_WDM_DELTA_LAMBDA));
                m_Button6_NoisePos.ButtonText = "Noise\nPosition\n" + strNoisePos;
            }
            else
            {
                m_Button6_NoisePos.ButtonText = "Noise\nPosition\nOff";
            }
        }

    }



}
