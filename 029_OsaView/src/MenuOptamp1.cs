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
        private SaBaseDialog m_DlgParam;
        private EventCollection m_Events;
        private MenuInfo m_DialogMenu;
        private MenuInfo m_TriggerOff;
        private ParamBaseView m_ExtTrigger;
        private ButtonInfo m_ButtonExtTrigger;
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
                Button1 = new ButtonInfo(kParamArray[(uint)ParamDef.EXTTRIG_METHOD], ButtonType.ToggleSwitchMultiSelect, menuArray[(uint)OSA_Menu.OPTAMP_METHOD]);
                Button2 = new ButtonInfo("Parameter", ButtonType.Dialog, m_DlgParam, menuArray[(uint)OSA_Menu.DLG_LDVALUE]);
                Button3 = new ButtonInfo(kParamArray[(uint)ParamDef.EXTTRIG_OUTPUT], ButtonType.ToggleSwitchMultiSelect, menuArray[(uint)OSA_Menu.OPAMP_OUTPUT]);
                Button5 = new ButtonInfo("Res Cal", ButtonType.ToggleSwitchMultiSelect, menuArray[(uint)OSA_Menu.OPAMP_RESCAL]);
                Button6 = new ButtonInfo("Off", ButtonType.Return);
                Button7.ButtonText = "More 1/2";
                // This button is not placed on a key here; SetButtons moves it to Button4 only
                // when the trigger method is 3 or 4.
                m_ButtonExtTrigger = new ButtonInfo(kParamArray[(uint)ParamDef.EXTTRIG_DELAY], ButtonType.PopPup);
                NextMenu = menuArray[(uint)OSA_Menu.OPAMP_MORE];
                BackMenu = menuArray[(uint)OSA_Menu.ANALYSIS];
                m_DialogMenu = menuArray[(uint)OSA_Menu.DLG_LDVALUE];
                m_TriggerOff = menuArray[(uint)OSA_Menu.DLG_EXT_TRIGGER_OUT];
                m_ExtTrigger = kParamArray[(uint)ParamDef.EXTTRIG_DELAY];
                // An EXTTRIG_ONOFF value of 0 makes the button show the delay; any other value
                // makes it show "Off".
                if ((uint)(kParamArray[(uint)ParamDef.EXTTRIG_ONOFF].BaseValue) == (uint)(0))
                {
                    m_bExtTriggerSwitch = true;
                }
                else
                {
                    m_bExtTriggerSwitch = false;
                }
                // The label is set before the handlers are attached, so it is correct from the
                // start.
                ChageExtTriggerButtonText();
                kParamArray[(uint)ParamDef.EXTTRIG_DELAY].AddAfterNotification(OnChangeExtTriggerDelay);
                kParamArray[(uint)ParamDef.EXTTRIG_ONOFF].AddAfterNotification(OnChangeExtTriggerSwitch);

                Button3.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.E_81020021);

                CloseNeedParamDic.Add((ulong)ParamDef.EXTTRIG_DELAY, (ulong)ParamDef.EXTTRIG_DELAY);
            }
        }

        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
            // SetButtons has to run before SetErrorString, so the enabling and error text cover
            // the Button4 that is now present.
            SetButtons();
            SetErrorString();
        }

        public override void OnFunctionButton2()
        {
            base.OnFunctionButton2();
            // A new dialog is created on every press, whether or not Button2 is enabled.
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
                // Opening the delay menu also sends EXTTRIG_ONOFF with 0, which switches the delay
                // display into its value mode.
                SaPlatform.SaEntryInfo.SetCurrentParameter(m_ExtTrigger);
                DocMsg msg = new DocMsg();
                msg.SaDocMsgKind = DocMsgKind.COMMAND;
                msg.Type = DocMsgType.INT_COMMAND;
                msg.ID = (UInt64)ParamDef.EXTTRIG_ONOFF;
                msg.Obj = (object)0uL;
                SaPlatform.SendToDocument(msg);
            }
        }

        public override void OnFunctionButton6_Down()
        {
            DocMsg msg = new DocMsg();
            msg.SaDocMsgKind = DocMsgKind.COMMAND;
            msg.Type = DocMsgType.INT_COMMAND;
            msg.ID = (UInt64)ParamDef.SWEEPSTART;
            msg.Obj = (object)0uL;
            SaPlatform.SendToDocument(msg);

            SaPlatform.LoadMenu(BackMenu);
            base.OnFunctionButton6_Down();
        }

        private void SetButtons()
        {
            ViewParamLib m_ParamLib = ViewParamLib.GetInstance();
            if (m_ParamLib != null)
            {
                UInt64 ExtTrigOut = m_ParamLib.GetParamValue(ParamDef.EXTTRIG_METHOD);
                // Coming back from the method menu, its pending SetVal takes priority over the
                // stored parameter, so Button4 matches the key just pressed.
                if (LastMenu is MenuOptampMethod)
                {
                    ExtTrigOut = ((MenuOptampMethod)LastMenu).SetVal;
                }


                // Only methods 3 and 4 have a delay key; for any other method Button4 is removed.
                switch (ExtTrigOut)
                {
                    case 3:
                    case 4:
                        Button4 = m_ButtonExtTrigger;
                        break;
                    default:
                        Button4 = null;
                        break;
                }
            }
        }

        private void SetErrorString()
        {
            if (!SetAllButtonEnabled(CheckType.Menu | CheckType.Control))
            {
                Button8.Enabled = IsEntryParamNeedClose();
                Button8.ErrorMessage = "";
            }


            // While a sweep is running, the output key's error text is set again after the general
            // enabling.
            if (ViewParamLib.GetInstance().IsSweeping())
            {
                Button3.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.E_81020021);
            }
        }

        private void OnChangeExtTriggerSwitch(UInt64 Id, object newvalue)
        {
            if ((UInt64)newvalue == 0)
            {
                m_bExtTriggerSwitch = true;
            }
            else
            {
                m_bExtTriggerSwitch = false;
            }

            ChageExtTriggerButtonText();
        }

        private void OnChangeExtTriggerDelay(UInt64 Id, object newvalue)
        {
            ChageExtTriggerButtonText();
        }

        private void ChageExtTriggerButtonText()
        {
            ViewParamLib m_ParamLib = ViewParamLib.GetInstance();
            if (m_bExtTriggerSwitch)
            {
                // The custom format puts a space after three decimals, so 0.0012345 is shown as
                // "0.001 235s".
                string strBuf = (string.Format("{0:0.000 000}s", m_ParamLib.GetParamDouble(ParamDef.EXTTRIG_DELAY)));
                m_ButtonExtTrigger.ButtonText = "Ext. Trigger\nDelay\n" + strBuf;
            }
            else
            {
                m_ButtonExtTrigger.ButtonText = "Ext. Trigger\nDelay\nOff";
            }
        }

    }
}
