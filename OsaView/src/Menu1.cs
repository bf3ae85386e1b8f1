/*
 * Builds the measurement-setup menu pages: measure mode, power monitor on/off, power-monitor
 * wavelength choice, measure phase, and a test page. Each constructor sets the title and page
 * numbers. Each Initialize builds the function-key buttons from the shared parameter and menu
 * arrays, indexed by ParamDef and OSA_Menu values, and builds nothing when either array is null.
 * Key handlers either send SETUP_CHG_PARAM messages to the document through the platform or load
 * another menu, usually the BackMenu stored during Initialize. The measure mode page also keeps
 * its external-trigger label in step with the trigger mode and delay parameters through
 * after-change notifications registered in Initialize.
 */
using System;
using System.Windows.Forms;
using AppMainPlatform;
using OsaClassLibrary;

namespace OsaView
{
    /// <summary>
    /// 測定条件
    /// </summary>
    public class MenuMeasureMode : MenuMenuClose
    {
        /// <summary>
        /// Menu loaded when F2 is pressed; stored in Initialize and stays null if Initialize
        /// skipped its setup.
        /// </summary>
        private MenuInfo m_TriggerOff;
        /// <summary>
        /// Delay parameter made the current entry parameter on F2.
        /// </summary>
        private ParamBaseView m_ExtTrigger;
        /// <summary>
        /// Cached on/off state of the external trigger mode; ChageExtTriggerButtonText reads it to
        /// choose between showing the delay value and showing "Off".
        /// </summary>
        private bool m_bExtTriggerSwitch;

        /// <summary>
        /// 測定条件メニューのコンストラクタです。
        /// </summary>
        /// <param name="platform">プラットフォーム</param>
        /// <param name="paramArray">パラメータ</param>
        public MenuMeasureMode(Platform platform, ParamBaseView[] paramArray) : base(platform, paramArray)
        {
            // Single-page menu, so PageNo and PageMax are both 1.
            this.menuTitle = "Measure Mode";
            this.PageNo = 1;
            this.PageMax = 1;
        }

        /// <summary>
        /// 測定条件メニューの初期設定を行います。
        /// </summary>
        /// <param name="menuArray">メニュー配列</param>
        public override void Initialize(MenuInfo[] menuArray)
        {
            // The base setup runs first, so the button assignments below replace any
            // Button1–Button5 values it gave.
            base.Initialize(menuArray);
            ParamBaseView[] paramArray = this.GetParamArray();

            // With either array null, no buttons, fields or notifications are set up here, and the
            // two MenuInfo/ParamBaseView fields stay null.
            if (menuArray != null && paramArray != null)
            {
                Button1 = new ButtonInfo(paramArray[(long)ParamDef.IDP_NUM_COND_DYNAMIC_RANGE], ButtonType.BUTTON_TYPE_TOGGLE);
                // Although it carries the delay parameter, this button is typed BUTTON_TYPE_NON;
                // its press is handled in OnFunctionButton2. Its fixed text is replaced at once by
                // ChageExtTriggerButtonText below.
                Button2 = new ButtonInfo("Ext\nTrigger\nDelay", paramArray[(long)ParamDef.IDP_NUM_COND_TRACE_EXT_TRIG_TIME], ButtonType.BUTTON_TYPE_NON);
                // Interval time is entered directly; the same parameter ID is registered in
                // CloseNeedParamDic at the end of this block.
                Button3 = new ButtonInfo("Interval\nTime", paramArray[(long)ParamDef.IDP_NUM_COND_INTERVAL_TIME], ButtonType.BUTTON_TYPE_ENTRY);

                // F4 on this button also sends a "power monitor on" message in
                // OnFunctionButton4_Down.
                Button4 = new ButtonInfo("Power\nMonitor", ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_POWER_MONI]);

                // The MM Mode button is only added when the multi-mode fiber interface option is
                // reported off; otherwise Button5 is left as the base made it.
                if (!OSACommonDef.GetOptionStatus(this.SaPlatform, OSAOption.MModeFiberInterface))
                {
                    Button5 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_COND_MEMORY_MATH_MODE], ButtonType.BUTTON_TYPE_TOGGLE);
                }

                // Stored for OnFunctionButton2, which loads this menu and makes this parameter
                // current.
                m_TriggerOff = menuArray[(int)OSA_Menu.MENU_EXTTRIG_OFF];
                m_ExtTrigger = paramArray[(long)ParamDef.IDP_NUM_COND_TRACE_EXT_TRIG_TIME];

                // The initial switch state comes from the mode parameter's current BaseValue, so
                // the label is correct before any change notification arrives. Any value other
                // than SwOn counts as off.
                if ((long)paramArray[(long)ParamDef.IDP_LIST_COND_TRACE_EXT_TRIG_MODE].BaseValue == (long)OnOffSwitch.SwOn)
                {
                    m_bExtTriggerSwitch = true;
                }
                else
                {
                    m_bExtTriggerSwitch = false;
                }

                // The label is drawn once now; the two notifications below keep it current
                // afterwards.
                ChageExtTriggerButtonText();
                // A delay change only redraws the label, while a mode change first updates
                // m_bExtTriggerSwitch and then redraws it.
                paramArray[(long)ParamDef.IDP_NUM_COND_TRACE_EXT_TRIG_TIME].AddAfterNotification(new AfterFuncDelegate(OnChangeExtTriggerDelay));
                paramArray[(long)ParamDef.IDP_LIST_COND_TRACE_EXT_TRIG_MODE].AddAfterNotification(new AfterFuncDelegate(OnChangeExtTriggerSwitch));
                // Key and value are both the interval-time ID.
                this.CloseNeedParamDic.Add((long)ParamDef.IDP_NUM_COND_INTERVAL_TIME, (long)ParamDef.IDP_NUM_COND_INTERVAL_TIME);
            }
        }

        /// <summary>
        /// メニュー表示直前の処理を行います
        /// </summary>
        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
            // Enabled states are recomputed after the base preparation, each time the menu is
            // about to be shown, so they reflect the current measurement state.
            this.SetErrorString();
        }

        /// <summary>
        /// F2関数キーPush時の処理です。
        /// </summary>
        public override void OnFunctionButton2()
        {
            base.OnFunctionButton2();

            // Only when Button2 is enabled: load the trigger-off menu, make the delay the current
            // entry parameter, and ask the document to set the trigger mode to SwOn. When the mode
            // parameter changes, OnChangeExtTriggerSwitch updates the flag and the label.
            if (this.Button2.Enabled)
            {
                this.SaPlatform.LoadMenu(m_TriggerOff);
                this.SaPlatform.SaEntryInfo.SetCurrentParameter(m_ExtTrigger);
                DocMsg ms = new DocMsg();
                ms.SaDocMsgKind = DocMsgKind.SETUP;
                ms.Type = DocMsgType.SETUP_CHG_PARAM;
                ms.ID = (long)ParamDef.IDP_LIST_COND_TRACE_EXT_TRIG_MODE;
                ms.Obj = (long)OnOffSwitch.SwOn;
                this.SaPlatform.SendToDocument(ms);
            }
        }

        /// <summary>
        /// F4関数キー押下時の処理です。
        /// </summary>
        public override void OnFunctionButton4_Down()
        {
            base.OnFunctionButton4_Down();

            // F4 asks the document to turn the power monitor on, on every key-down, whether or not
            // the button is enabled.
            DocMsg ms = new DocMsg();
            ms.SaDocMsgKind = DocMsgKind.SETUP;
            ms.Type = DocMsgType.SETUP_CHG_PARAM;
            ms.ID = (long)ParamDef.IDP_LIST_POWER_MONITOR;
            ms.Obj = (long)OnOffSwitch.SwOn; //Monitor;
            this.SaPlatform.SendToDocument(ms);
        }

        /// <summary>
        /// F1関数キー押下時の処理です。
        /// </summary>
        public override void OnFunctionButton1_Down()
        {
            base.OnFunctionButton1_Down();

            // Clears the current entry parameter, but only when one is set; F1 itself is the
            // dynamic range toggle.
            if (this.SaPlatform.SaEntryInfo.entryParam!=null)
            {
                this.SaPlatform.SaEntryInfo.SetCurrentParameter(null);
            }
        }

        /// <summary>
        /// F5関数キー押下時の処理です。
        /// </summary>
        public override void OnFunctionButton5_Down()
        {
            base.OnFunctionButton5_Down();

            // Same clearing as F1, but also requires Button5 to be enabled. Button5 is either the
            // memory math toggle from Initialize or whatever the base left when the MM fiber
            // option is reported on.
            if (this.Button5.Enabled && this.SaPlatform.SaEntryInfo.entryParam != null)
            {
                this.SaPlatform.SaEntryInfo.SetCurrentParameter(null);
            }
        }

        /// <summary>
        /// ボタンの使用可・不可をを設定処理です
        /// </summary>
        private void SetErrorString()
        {
            //------------------------------------------------------------
            //ボタン使用可・不可共通設定
            if (!this.SetAllButtonEnabled(CheckType.PwrMonAutoMeasCal))
            {
                // When the common PwrMonAutoMeasCal check returns false, Button8 follows
                // IsEntryParamNeedClose and its error message is cleared.
                this.Button8.Enabled = this.IsEntryParamNeedClose();
                this.Button8.ErrorMessage = "";
            }

            if (ViewParamLib.GetInstance().IsPowerMonitorExec())
            {
                // A running power monitor forces Button4 on, overriding the common setting above.
                this.Button4.Enabled = true;
            }

            // This check runs after the forced enable, so an active application still wins. For
            // example, with the monitor running and an application on, Button4 becomes true and
            // then false with Error_0221.
            if (this.Button4.Enabled && ViewParamLib.GetInstance().IsApplicationOn())
            {
                this.Button4.Enabled = false;
                this.Button4.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0221);
            }
        }

        /// <summary>
        /// Notification from the trigger-mode parameter. newvalue must unbox to long; every value
        /// other than SwOn sets the flag false.
        /// </summary>
        private void OnChangeExtTriggerSwitch(long Id, object newvalue)
        {
            if ((long)newvalue == (long)OnOffSwitch.SwOn)
            {
                m_bExtTriggerSwitch = true;
            }
            else
            {
                m_bExtTriggerSwitch = false;
            }

            ChageExtTriggerButtonText();
        }

        /// <summary>
        /// Id and newvalue are ignored; the label reads the delay again from ViewParamLib.
        /// </summary>
        private void OnChangeExtTriggerDelay(long Id, object newvalue)
        {
            ChageExtTriggerButtonText();
        }
        
        /// <summary>
        /// Builds the three-line Button2 label. When the switch is on, the delay is rounded to six
        /// decimals, and the literal space splits the fractional digits into groups of three. For
        /// example, 0.0125 becomes "0.012 500s". When the switch is off, the last line is "Off".
        /// </summary>
        private void ChageExtTriggerButtonText()
        {
            ViewParamLib paramLib = ViewParamLib.GetInstance();
            if (m_bExtTriggerSwitch)
            {
                string strTemp = String.Format("{0:0.000 000}s",paramLib.GetParamDouble(ParamDef.IDP_NUM_COND_TRACE_EXT_TRIG_TIME));
                Button2.ButtonText = "Ext. Trigger\nDelay\n" +strTemp;
                return;
            }
            Button2.ButtonText = "Ext. Trigger\nDelay\nOff";
        }
    }

    /// <summary>
    /// パワーモニタメニュークラスです。
    /// </summary>
    public class MenuPowMoni : OSAMenuBase
    {
        /// <summary>
        /// パワーモニタメニューのコンストラクタです。
        /// </summary>
        /// <param name="platform">プラットフォーム</param>
        /// <param name="paramArray">パラメータ配列</param>
        public MenuPowMoni(Platform platform, ParamBaseView[] paramArray) : base(platform, paramArray)
        {
            // No title; single page.
            this.menuTitle = "";
            this.PageNo = 1;
            this.PageMax = 1;
        }

        /// <summary>
        /// パワーモニタメニューの初期設定を行います。
        /// </summary>
        /// <param name="menuArray">メニュー配列</param>
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            ParamBaseView[] paramArray = this.GetParamArray();

            if (menuArray != null && paramArray != null)
            {
                Button1 = new ButtonInfo("Wavelength", ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_PWRMON_WL]);
                // "Off" (F7) turns the power monitor off and returns to the measure mode page.
                Button7 = new ButtonInfo("Off", ButtonType.BUTTON_TYPE_NON);
                Button8 = new ButtonInfo("Back", ButtonType.BUTTON_TYPE_NON);
                // The measure mode page is used as the return target by both F7 and F8.
                BackMenu = menuArray[(int)OSA_Menu.MENU_MEASUREMODE];
            }
        }

        /// <summary>
        /// F7関数キー押下時の処理です。
        /// </summary>
        public override void OnFunctionButton7_Down()
        {
            base.OnFunctionButton7_Down();

            DocMsg ms = new DocMsg();
            ms.SaDocMsgKind = DocMsgKind.SETUP;
            ms.Type = DocMsgType.SETUP_CHG_PARAM;
            ms.ID = (long)ParamDef.IDP_LIST_POWER_MONITOR;
            ms.Obj = (long)OnOffSwitch.SwOff;
            this.SaPlatform.SendToDocument(ms);
            // The off message is sent before the menu switch.
            this.SaPlatform.LoadMenu(BackMenu);
        }

        /// <summary>
        /// F8関数キー押下時の処理です。
        /// </summary>
        public override void OnFunctionButton8_Down()
        {
            base.OnFunctionButton8_Down();
            // Back returns without changing any parameter.
            this.SaPlatform.LoadMenu(BackMenu);
        }
    }

    /// <summary>
    /// 中心波長入力メニュークラスです。
    /// </summary>
    public class MenuWaveLen : OSAMenuBase
    {
        /// <summary>
        /// 中心波長入力メニューのコンストラクタです。
        /// </summary>
        /// <param name="platform">プラットフォーム</param>
        /// <param name="paramArray">パラメータ配列</param>
        public MenuWaveLen(Platform platform, ParamBaseView[] paramArray) : base(platform, paramArray)
        {
            // No title; single page.
            this.menuTitle = "";
            this.PageNo = 1;
            this.PageMax = 1;
        }

        /// <summary>
        /// 中心波長入力メニューの初期設定を行います。
        /// </summary>
        /// <param name="menuArray">メニュー配列</param>
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            ParamBaseView[] paramArray = this.GetParamArray();

            if (menuArray != null && paramArray != null)
            {
                // The four radio buttons all share the wavelength parameter and select items 0 to
                // 3.
                Button1 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_POWER_MONITOR_WAVELENGTH],
                    ButtonType.BUTTON_TYPE_RADIO, 0);
                Button2 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_POWER_MONITOR_WAVELENGTH],
                    ButtonType.BUTTON_TYPE_RADIO, 1);
                Button3 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_POWER_MONITOR_WAVELENGTH],
                    ButtonType.BUTTON_TYPE_RADIO, 2);
                Button4 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_POWER_MONITOR_WAVELENGTH],
                    ButtonType.BUTTON_TYPE_RADIO, 3);
                Button8 = new ButtonInfo("Back", ButtonType.BUTTON_TYPE_NON);
                // Returns to the power monitor page.
                BackMenu = menuArray[(int)OSA_Menu.MENU_POWER_MONI];
            }
        }

        /// <summary>
        /// F1～F8関数キー押下時の処理です。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventarg"></param>
        /// <param name="FKey"></param>
        public override void OnFunctionButtonDownEvent(object sender, System.EventArgs eventarg, int FKey)
        {
            base.OnFunctionButtonDownEvent(sender, eventarg, FKey);

            // After the base handling, F1–F4 (a wavelength choice) and F8 (Back) return to the
            // power monitor page. F5–F7 have no buttons here and do nothing.
            switch (FKey)
            {
                case MENUKEYINFO.Functionkey1:
                case MENUKEYINFO.Functionkey2:
                case MENUKEYINFO.Functionkey3:
                case MENUKEYINFO.Functionkey4:
                case MENUKEYINFO.Functionkey8:
                    this.SaPlatform.LoadMenu(BackMenu);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// 位相モードメニュークラスです。
    /// </summary>
    public class MenuMeasPhase : MenuMenuBack
    {
        /// <summary>
        /// 位相モードメニューのコンストラクタです。
        /// </summary>
        /// <param name="platform">プラットフォーム</param>
        /// <param name="paramArray">パラメータ配列</param>
        public MenuMeasPhase(Platform platform, ParamBaseView[] paramArray) : base(platform, paramArray)
        {
            this.menuTitle = "MeasPhase";
            this.PageNo = 1;
            this.PageMax = 1;
        }

        /// <summary>
        /// 位相モードメニューの初期設定を行います。
        /// </summary>
        /// <param name="menuArray">メニュー配列</param>
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            ParamBaseView[] paramArray = this.GetParamArray();

            if (menuArray != null && paramArray != null)
            {
                // Each radio button selects one measure-phase value for the same parameter.
                // Button7 selects the value 7.
                Button1 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_MEAS_PHASE], ButtonType.BUTTON_TYPE_RADIO, (long)MeasPhaseList.Stop_Measure);
                Button2 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_MEAS_PHASE], ButtonType.BUTTON_TYPE_RADIO, (long)MeasPhaseList.Single_Measure);
                Button3 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_MEAS_PHASE], ButtonType.BUTTON_TYPE_RADIO, (long)MeasPhaseList.Repeat_Measure);
                Button4 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_MEAS_PHASE], ButtonType.BUTTON_TYPE_RADIO, (long)MeasPhaseList.Calibration);
                Button5 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_MEAS_PHASE], ButtonType.BUTTON_TYPE_RADIO, (long)MeasPhaseList.Auto_Measure);
                Button6 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_MEAS_PHASE], ButtonType.BUTTON_TYPE_RADIO, (long)MeasPhaseList.Interval);
                Button7 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_MEAS_PHASE], ButtonType.BUTTON_TYPE_RADIO, 7);
                // Returns to the test menu, which opens this page from its Button2.
                BackMenu = menuArray[(int)OSA_Menu.MENU_TEST];
            }
        }

        /// <summary>
        /// F1～F7関数キー押下時の処理です。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventarg"></param>
        /// <param name="FKey"></param>
        public override void OnFunctionButtonDownEvent(object sender, System.EventArgs eventarg, int FKey)
        {
            base.OnFunctionButtonDownEvent(sender, eventarg, FKey);

            // Each of F1–F7 (a phase choice) returns to the test menu after the base handling. F8
            // falls to default and does nothing here.
            switch (FKey)
            {
                case MENUKEYINFO.Functionkey1:
                case MENUKEYINFO.Functionkey2:
                case MENUKEYINFO.Functionkey3:
                case MENUKEYINFO.Functionkey4:
                case MENUKEYINFO.Functionkey5:
                case MENUKEYINFO.Functionkey6:
                case MENUKEYINFO.Functionkey7:
                    this.SaPlatform.LoadMenu(BackMenu);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// テストメニュークラスです。
    /// </summary>
    public class MenuTest : MenuMenuBack
    {
        /// <summary>
        /// テストメニューのコンストラクタです。
        /// </summary>
        /// <param name="platform">プラットフォーム</param>
        /// <param name="paramArray">パラメータ配列</param>
        public MenuTest(Platform platform, ParamBaseView[] paramArray) : base(platform, paramArray)
        {
            // Single page titled "Test".
            this.menuTitle = "Test";
            this.PageNo = 1;
            this.PageMax = 1;
        }

        /// <summary>
        /// テストメニューの初期設定を行います。
        /// </summary>
        /// <param name="menuArray">メニュー配列</param>
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            ParamBaseView[] paramArray = this.GetParamArray();

            if (menuArray != null && paramArray != null)
            {
                // Start, TraceTest, AnalysisTest and AppliTest are plain BUTTON_TYPE_NON buttons
                // with no key handlers in this class.
                Button1 = new ButtonInfo("Start",ButtonType.BUTTON_TYPE_NON);
                // Shows the current measure phase and opens the phase page.
                Button2 = new ButtonInfo(paramArray[(long)ParamDef.IDP_LIST_MEAS_PHASE],
                                ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_MEASURE_PHASE]);
                Button3 = new ButtonInfo("TraceTest",ButtonType.BUTTON_TYPE_NON);
                Button4 = new ButtonInfo("AnalysisTest", ButtonType.BUTTON_TYPE_NON);
                // Save and recall pages are reached through the shared menu array.
                Button5 = new ButtonInfo("TestSave", ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_SAVE]);
                Button6 = new ButtonInfo("TestRecall", ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_RECALL]);
                Button7 = new ButtonInfo("AppliTest", ButtonType.BUTTON_TYPE_NON);
            }
        }
    }
}
