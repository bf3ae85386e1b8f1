/*
 * Builds page 1 of the two-page Opt.Amp menu: method, parameter dialog, write-to, Res Cal and Off
 * buttons, and a More button to MENU_OPTAMP2. An Ext Trigger Delay button is built once into
 * m_ButtonExtTrigger. SetButtons places it on Button4 only when the method value is 3 or 4, taking
 * the pending choice from MenuOptampMethod when that was the last menu. The button's label follows
 * the trigger mode and the delay through two change notifications. Opening the delay menu also
 * writes mode 0 to the document.
 */
using AppMainPlatform;
using OsaClassLibrary;
using System;
using System.Windows.Forms;

namespace OsaView
{
    /// <summary>
    /// Opt.Amp 1/2
    /// </summary>

    public class MenuOptamp1 : MenuMoreClose
    {
        /// <summary>
        /// Still null when Initialize hands it to Button2; OnFunctionButton2 builds a new
        /// OptAmpDialog on every press.
        /// </summary>
        private SaBaseDialog m_DlgParam;
        private EventCollection m_Events;
        private MenuInfo m_DialogMenu;
        private MenuInfo m_TriggerOff;
        private ParamBaseView m_ExtTrigger;
        /// <summary>
        /// Built once in Initialize and then reused, so its label stays current even while it is
        /// off the menu.
        /// </summary>
        private ButtonInfo m_ButtonExtTrigger;
        /// <summary>
        /// True when IDP_LIST_COND_TRACE_EXT_TRIG_MODE is 0, in which case the label shows the
        /// delay.
        /// </summary>
        private bool m_bExtTriggerSwitch;

        public MenuOptamp1(Platform platform, ParamBaseView[] paramArray, EventCollection events) : base(platform, paramArray)
        {
            menuTitle = "Opt.Amp　1/2";
            PageNo = 1;
            PageMax = 2;
            m_Events = events;
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            var kParamArray = GetParamArray();
            if (menuArray != null && kParamArray != null)
            {
                Button1 = new ButtonInfo(kParamArray[(uint)ParamDef.IDP_LIST_OAMP_METHOD], ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(uint)OSA_Menu.MENU_OPTAMP_METHOD]);
                Button2 = new ButtonInfo("Parameter", ButtonType.BUTTON_TYPE_DIALOG, m_DlgParam, menuArray[(uint)OSA_Menu.MENU_PARAMS_SET]);
                Button3 = new ButtonInfo(kParamArray[(uint)ParamDef.IDP_LIST_OAMP_WRITE_TO], ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(uint)OSA_Menu.MENU_OPTAMP_WRITE]);
                Button5 = new ButtonInfo("Res Cal", ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(uint)OSA_Menu.MENU_OPTAMP_RESCAL]);
                Button6 = new ButtonInfo("Off", ButtonType.BUTTON_TYPE_NON);
                Button7.ButtonText = "More 1/2";
                m_ButtonExtTrigger = new ButtonInfo(kParamArray[(uint)ParamDef.IDP_NUM_COND_TRACE_EXT_TRIG_TIME], ButtonType.BUTTON_TYPE_NON);
                NextMenu = menuArray[(uint)OSA_Menu.MENU_OPTAMP2];
                BackMenu = menuArray[(uint)OSA_Menu.MENU_APPLICATION];
                m_DialogMenu = menuArray[(uint)OSA_Menu.MENU_PARAMS_SET];
                m_TriggerOff = menuArray[(uint)OSA_Menu.MENU_EXTTRIG_OFF];
                m_ExtTrigger = kParamArray[(uint)ParamDef.IDP_NUM_COND_TRACE_EXT_TRIG_TIME];
                // An ext trigger mode value of 0 (On) makes the button show the delay; any other value
                // makes it show "Off".
                if ((long)(kParamArray[(uint)ParamDef.IDP_LIST_COND_TRACE_EXT_TRIG_MODE].BaseValue) == (uint)(0))
                {
                    m_bExtTriggerSwitch = true;
                }
                else
                {
                    m_bExtTriggerSwitch = false;
                }
                // The label is written from the values read just above, before the notifications
                // are added.
                ChageExtTriggerButtonText();
                kParamArray[(uint)ParamDef.IDP_NUM_COND_TRACE_EXT_TRIG_TIME].AddAfterNotification(OnChangeExtTriggerDelay);
                kParamArray[(uint)ParamDef.IDP_LIST_COND_TRACE_EXT_TRIG_MODE].AddAfterNotification(OnChangeExtTriggerSwitch);

                // Set here, and set again in SetErrorString while a sweep is running.
                Button3.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0210);

                // Registers the delay ID in CloseNeedParamDic, keyed by itself.
                CloseNeedParamDic.Add((ulong)ParamDef.IDP_NUM_COND_TRACE_EXT_TRIG_TIME, (ulong)ParamDef.IDP_NUM_COND_TRACE_EXT_TRIG_TIME);
            }
        }

        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
            // Button4 is swapped in or out before SetErrorString runs its enabling checks.
            SetButtons();
            SetErrorString();
        }

        public override void OnFunctionButton2()
        {
            base.OnFunctionButton2();
            m_DlgParam = new OptAmpDialog(m_Events, SaPlatform, m_DialogMenu);
            Button2.Dialog = m_DlgParam;
        }

        public override void OnFunctionButton4()
        {
            base.OnFunctionButton4();

            if (Button4.Enabled)
            {
                // ExtTrigger On/Offメニューへ
                SaPlatform.LoadMenu(m_TriggerOff);
                // Opening the delay menu also sends the ext trigger mode with 0 (On), which switches the delay
                // display into its value mode.
                SaPlatform.SaEntryInfo.SetCurrentParameter(m_ExtTrigger);
                DocMsg msg = new DocMsg();
                msg.SaDocMsgKind = DocMsgKind.SETUP;
                msg.Type = DocMsgType.SETUP_CHG_PARAM;
                msg.ID = (long)ParamDef.IDP_LIST_COND_TRACE_EXT_TRIG_MODE;
                msg.Obj = (object)0L;
                SaPlatform.SendToDocument(msg);
            }
        }

        public override void OnFunctionButton6_Down()
        {
            // Same Off behavior as the LD pages: the application type is set to 0, then the menu
            // returns to MENU_APPLICATION.
            DocMsg msg = new DocMsg();
            msg.SaDocMsgKind = DocMsgKind.SETUP;
            msg.Type = DocMsgType.SETUP_CHG_PARAM;
            msg.ID = (long)ParamDef.IDP_LIST_APP_TYPE;
            msg.Obj = (object)0L;
            SaPlatform.SendToDocument(msg);

            SaPlatform.LoadMenu(BackMenu);
            base.OnFunctionButton6_Down();
        }

        private void SetButtons()
        {
            ViewParamLib m_ParamLib = ViewParamLib.GetInstance();
            if (m_ParamLib != null)
            {
                long ExtTrigOut = m_ParamLib.GetParamValue(ParamDef.IDP_LIST_OAMP_METHOD);
                // When coming back from the method menu, its SetVal wins over the stored
                // parameter. Example: choosing FN5 there gives 4, so Button4 holds the Ext Trigger
                // button even if the stored method differs.
                if (LastMenu is MenuOptampMethod)
                {
                    ExtTrigOut = ((MenuOptampMethod)LastMenu).SetVal;
                }


                switch (ExtTrigOut)
                {
                    case 3:
                    case 4:
                        Button4 = m_ButtonExtTrigger;
                        break;
                    default:
                        // Any other method value, such as 0, 1 or 2, sets Button4 to null.
                        Button4 = null;
                        break;
                }
            }
        }

        private void SetErrorString()
        {
            if (!SetAllButtonEnabled(CheckType.PwrMonAutoMeasCal | CheckType.ZeroSpan))
            {
                Button8.Enabled = IsEntryParamNeedClose();
                Button8.ErrorMessage = "";
            }


            // Checked after the general enabling, so the sweeping message is the last one written.
            if (ViewParamLib.GetInstance().IsSweeping())
            {
                Button3.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0210);
            }
        }

        private void OnChangeExtTriggerSwitch(long Id, object newvalue)
        {
            // Unboxing needs a boxed long, so a boxed int or a null throws here.
            if ((long)newvalue == 0)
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
        /// Ignores its arguments and rereads the delay from ViewParamLib.
        /// </summary>
        private void OnChangeExtTriggerDelay(long Id, object newvalue)
        {
            ChageExtTriggerButtonText();
        }

        private void ChageExtTriggerButtonText()
        {
            ViewParamLib m_ParamLib = ViewParamLib.GetInstance();
            if (m_bExtTriggerSwitch)
            {
                // The format puts a literal space after the third decimal, so 0.0015 gives "0.001
                // 500s".
                string strBuf = (string.Format("{0:0.000 000}s", m_ParamLib.GetParamDouble(ParamDef.IDP_NUM_COND_TRACE_EXT_TRIG_TIME)));
                m_ButtonExtTrigger.ButtonText = "Ext. Trigger\nDelay\n" + strBuf;
            }
            else
            {
                m_ButtonExtTrigger.ButtonText = "Ext. Trigger\nDelay\nOff";
            }
        }

    }
}
