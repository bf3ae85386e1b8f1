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
        /// The menu that F2 loads, so the delay can be edited alongside a way to turn the trigger
        /// off.
        /// </summary>
        private MenuInfo m_TriggerOff;
        /// <summary>
        /// Delay parameter made current for numeric entry when F2 is pressed.
        /// </summary>
        private ParamBaseView m_ExtTrigger;
        /// <summary>
        /// Cached copy of the trigger switch, kept in step by OnChangeExtTriggerSwitch so the
        /// button text can be rebuilt without another lookup.
        /// </summary>
        private bool m_bExtTriggerSwitch;

        /// <summary>
        /// 測定条件メニューのコンストラクタです。
        /// </summary>
        /// <param name="platform">プラットフォーム</param>
        /// <param name="paramArray">パラメータ</param>
        public MenuMeasureMode(Platform platform, ParamBaseView[] paramArray) : base(platform, paramArray)
        {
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
            // Base setup runs first so GetParamArray returns the array this menu was built with.
            base.Initialize(menuArray);
            ParamBaseView[] paramArray = this.GetParamArray();

            // With either array null no button or handler is set up, and the later handlers would
            // meet unset buttons.
            if (menuArray != null && paramArray != null)
            {
                Button1 = new ButtonInfo(paramArray[DefaultInfo.PID_TEST], ButtonType.changer);
                Button2 = new ButtonInfo("Ext\nTrigger\nDelay", paramArray[DefaultInfo.PID_EXT_TRG], ButtonType.back);
                Button3 = new ButtonInfo("Interval\nTime", paramArray[DefaultInfo.PID_INTERVAL], ButtonType.numset);

                Button4 = new ButtonInfo("Power\nMonitor", ButtonType.menulink, menuArray[LoadMenuInfo.PWR_MONITOR]);

                // The polarisation averaging button is only added when the POLARIZATION option is
                // reported off; otherwise Button5 is left as the base made it.
                if (!OSACommonDef.GetOptionStatus(this.SaPlatform, OSAOption.POLARIZATION))
                {
                    Button5 = new ButtonInfo(paramArray[DefaultInfo.PID_POLAR_AVG], ButtonType.changer);
                }

                m_TriggerOff = menuArray[LoadMenuInfo.EXT_TRG_OFF];
                m_ExtTrigger = paramArray[DefaultInfo.PID_EXT_TRG];

                // Seeds the cached switch from the current value, because the change notification
                // only fires on later changes.
                if ((long)paramArray[DefaultInfo.PID_EXT_TRG_SW].BaseValue == (long)OSAConstDef.EXT_TRIG_SWITCH.ON)
                {
                    m_bExtTriggerSwitch = true;
                }
                else
                {
                    m_bExtTriggerSwitch = false;
                }

                // Sets the label once now, since neither handler has fired yet.
                ChageExtTriggerButtonText();
                // Both the delay value and the switch feed the label, so both are watched.
                paramArray[DefaultInfo.PID_EXT_TRG].AddAfterNotification(new AfterFuncDelegate(OnChangeExtTriggerDelay));
                paramArray[DefaultInfo.PID_EXT_TRG_SW].AddAfterNotification(new AfterFuncDelegate(OnChangeExtTriggerSwitch));
                // Listed so the interval entry is closed when this menu closes.
                this.CloseNeedParamDic.Add(DefaultInfo.PID_INTERVAL, DefaultInfo.PID_INTERVAL);
            }
        }

        /// <summary>
        /// メニュー表示直前の処理を行います
        /// </summary>
        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
            // Enabling is worked out again on every load, because power monitor and application
            // state can change between visits.
            this.SetErrorString();
        }

        /// <summary>
        /// F2関数キーPush時の処理です。
        /// </summary>
        public override void OnFunctionButton2()
        {
            base.OnFunctionButton2();

            // A disabled button does nothing here, so the trigger is never switched on while the
            // menu forbids it.
            if (this.Button2.Enabled)
            {
                // The off menu is loaded before the delay is made current, so the entry belongs to
                // the newly shown menu.
                this.SaPlatform.LoadMenu(m_TriggerOff);
                this.SaPlatform.SaEntryInfo.SetCurrentParameter(m_ExtTrigger);
                DocMsg ms = new DocMsg();
                ms.SaDocMsgKind = DocMsgKind.PARAMETER;
                ms.Type = DocMsgType.SET_PARAMETER_VALUE;
                ms.ID = DefaultInfo.PID_EXT_TRG_SW;
                // Pressing the delay key also turns the external trigger on; the switch
                // notification then rewrites the button label.
                ms.Obj = (long)OSAConstDef.EXT_TRIG_SWITCH.ON;
                this.SaPlatform.SendToDocument(ms);
            }
        }

        /// <summary>
        /// F4関数キー押下時の処理です。
        /// </summary>
        public override void OnFunctionButton4_Down()
        {
            base.OnFunctionButton4_Down();

            DocMsg ms = new DocMsg();
            ms.SaDocMsgKind = DocMsgKind.PARAMETER;
            ms.Type = DocMsgType.SET_PARAMETER_VALUE;
            ms.ID = DefaultInfo.PID_OPT_MODE;
            // Pressing F4 puts the instrument in monitor mode as the power monitor menu opens.
            ms.Obj = (long)OSAConstDef.OPT_MODE.RPN_MONI; //Monitor;
            this.SaPlatform.SendToDocument(ms);
        }

        /// <summary>
        /// F1関数キー押下時の処理です。
        /// </summary>
        public override void OnFunctionButton1_Down()
        {
            base.OnFunctionButton1_Down();

            // Ends any open numeric entry, since the F1 changer does not take numeric input.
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

            // The entry is only closed when Button5 is enabled; if Initialize skipped Button5 this
            // relies on the base having set it.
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
                this.Button8.Enabled = this.IsEntryParamNeedClose();
                this.Button8.ErrorMessage = "";
            }

            // While the power monitor runs, its button is forced on so the user can get back to
            // it.
            if (ViewParamLib.GetInstance().IsPowerMonitorExec())
            {
                this.Button4.Enabled = true;
            }

            // Applied after the force-on above, so an active application wins and the button is
            // disabled with a message.
            if (this.Button4.Enabled && ViewParamLib.GetInstance().IsApplicationOn())
            {
                this.Button4.Enabled = false;
                this.Button4.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.POWER_MONITOR_ENABLE_ERR);
            }
        }

        private void OnChangeExtTriggerSwitch(long Id, object newvalue)
        {
            // Any value other than ON, including OFF, counts as switched off.
            if ((long)newvalue == (long)OSAConstDef.EXT_TRIG_SWITCH.ON)
            {
                m_bExtTriggerSwitch = true;
            }
            else
            {
                m_bExtTriggerSwitch = false;
            }

            ChageExtTriggerButtonText();
        }

        private void OnChangeExtTriggerDelay(long Id, object newvalue)
        {
            ChageExtTriggerButtonText();
        }
        
        private void ChageExtTriggerButtonText()
        {
            ViewParamLib paramLib = ViewParamLib.GetInstance();
            if (m_bExtTriggerSwitch)
            {
                // Shows the delay to microseconds, with a space after the third decimal; for
                // example 0.0012345 shows as "0.001 235s".
                string strTemp = String.Format("{0:0.000 000}s",paramLib.GetParamDouble(ParamDef.EXT_TRG));
                Button2.ButtonText = "Ext. Trigger\nDelay\n" +strTemp;
                return;
            }
            // While the trigger is off, "Off" is shown instead of the delay.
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
                Button1 = new ButtonInfo("Wavelength", ButtonType.menulink, menuArray[LoadMenuInfo.WAVE_LEN]);
                Button7 = new ButtonInfo("Off", ButtonType.basic);
                Button8 = new ButtonInfo("Back", ButtonType.back);
                BackMenu = menuArray[LoadMenuInfo.MEASURE_MODE];
            }
        }

        /// <summary>
        /// F7関数キー押下時の処理です。
        /// </summary>
        public override void OnFunctionButton7_Down()
        {
            base.OnFunctionButton7_Down();

            DocMsg ms = new DocMsg();
            ms.SaDocMsgKind = DocMsgKind.PARAMETER;
            ms.Type = DocMsgType.SET_PARAMETER_VALUE;
            ms.ID = DefaultInfo.PID_OPT_MODE;
            // Off puts the instrument back in normal measurement mode before returning.
            ms.Obj = (long)OSAConstDef.OPT_MODE.MEAS;
            this.SaPlatform.SendToDocument(ms);
            // The back menu is loaded after the mode message is sent, so the menu appears with the
            // mode already changed.
            this.SaPlatform.LoadMenu(BackMenu);
        }

        /// <summary>
        /// F8関数キー押下時の処理です。
        /// </summary>
        public override void OnFunctionButton8_Down()
        {
            base.OnFunctionButton8_Down();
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
                // Four preset choices of the center wavelength list, indexes 0 to 3.
                Button1 = new ButtonInfo(paramArray[DefaultInfo.PID_CENTER_WL],
                    ButtonType.chlistselect, 0);
                Button2 = new ButtonInfo(paramArray[DefaultInfo.PID_CENTER_WL],
                    ButtonType.chlistselect, 1);
                Button3 = new ButtonInfo(paramArray[DefaultInfo.PID_CENTER_WL],
                    ButtonType.chlistselect, 2);
                Button4 = new ButtonInfo(paramArray[DefaultInfo.PID_CENTER_WL],
                    ButtonType.chlistselect, 3);
                Button8 = new ButtonInfo("Back", ButtonType.back);
                BackMenu = menuArray[LoadMenuInfo.PWR_MONITOR];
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

            // Choosing a wavelength or pressing Back returns to the power monitor menu; other keys
            // leave this menu open.
            switch (FKey)
            {
                case (int)FunctionKey.F1:
                case (int)FunctionKey.F2:
                case (int)FunctionKey.F3:
                case (int)FunctionKey.F4:
                case (int)FunctionKey.F8:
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
                // Each button picks one measurement phase, and the choice list value is its index.
                Button1 = new ButtonInfo(paramArray[DefaultInfo.PID_MEAS_PHASE], ButtonType.chlistselect, (long)OSAConstDef.MEAS_PHASE.MEAS_PHASE);
                Button2 = new ButtonInfo(paramArray[DefaultInfo.PID_MEAS_PHASE], ButtonType.chlistselect, (long)OSAConstDef.MEAS_PHASE.PASS_PHASE);
                Button3 = new ButtonInfo(paramArray[DefaultInfo.PID_MEAS_PHASE], ButtonType.chlistselect, (long)OSAConstDef.MEAS_PHASE.ANALYSIS);
                Button4 = new ButtonInfo(paramArray[DefaultInfo.PID_MEAS_PHASE], ButtonType.chlistselect, (long)OSAConstDef.MEAS_PHASE.POLAR);
                Button5 = new ButtonInfo(paramArray[DefaultInfo.PID_MEAS_PHASE], ButtonType.chlistselect, (long)OSAConstDef.MEAS_PHASE.SLD_ABS_PWR);
                Button6 = new ButtonInfo(paramArray[DefaultInfo.PID_MEAS_PHASE], ButtonType.chlistselect, (long)OSAConstDef.MEAS_PHASE.MEAS_OFFSET);
                Button7 = new ButtonInfo(paramArray[DefaultInfo.PID_MEAS_PHASE], ButtonType.chlistselect, 7);
                // Any choice returns to the test menu.
                BackMenu = menuArray[LoadMenuInfo.LOAD_TEST];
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

            // Every phase button returns at once after the base has applied the choice.
            switch (FKey)
            {
                case (int)FunctionKey.F1:
                case (int)FunctionKey.F2:
                case (int)FunctionKey.F3:
                case (int)FunctionKey.F4:
                case (int)FunctionKey.F5:
                case (int)FunctionKey.F6:
                case (int)FunctionKey.F7:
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
                Button1 = new ButtonInfo("Start",ButtonType.basic);
                // Shows the current phase and links to the phase list.
                Button2 = new ButtonInfo(paramArray[DefaultInfo.PID_MEAS_PHASE],
                                ButtonType.menulink, menuArray[LoadMenuInfo.LOAD_TEST_PHASE]);
                Button3 = new ButtonInfo("TraceTest",ButtonType.basic);
                Button4 = new ButtonInfo("AnalysisTest", ButtonType.basic);
                Button5 = new ButtonInfo("TestSave", ButtonType.menulink, menuArray[LoadMenuInfo.SAVE_SELECT_TEST]);
                Button6 = new ButtonInfo("TestRecall", ButtonType.menulink, menuArray[LoadMenuInfo.RECALL_SELECT_TEST]);
                Button7 = new ButtonInfo("AppliTest", ButtonType.basic);
            }
        }
    }
}
