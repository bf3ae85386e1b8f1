using AppMainPlatform;
using OsaClassLibrary;
using System;

namespace OsaView
{
    /// <summary>
    /// Opt.Amp 2/2
    /// </summary>

    public class MenuOptamp2 : MenuMoreClose
    {


        ButtonInfo m_Button3Meth;

        public MenuOptamp2(Platform platform, ParamBaseView[] paramArray) : base(platform, paramArray)
        {
            menuTitle = "Opt.Amp　2/2";
            PageNo = 2;
            PageMax = 2;
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            var kParamArray = GetParamArray();
            if (menuArray != null && kParamArray != null)
            {
                Button1 = new ButtonInfo(kParamArray[(uint)ParamDef.OPAMP_INIT_CURR], ButtonType.ToggleSwitchMultiSelect, menuArray[(uint)OSA_Menu.OPTAMP_INITIAL_CURRENT]);
                Button2 = new ButtonInfo(kParamArray[(uint)ParamDef.OPAMP_OPERATING_CURR], ButtonType.ToggleSwitchMultiSelect, menuArray[(uint)OSA_Menu.OPTAMP_OPERATING_CURRENT]);
                m_Button3Meth = new ButtonInfo(kParamArray[(uint)ParamDef.OPAMP_METHOD], ButtonType.ToggleSwitchMultiSelect, menuArray[(uint)OSA_Menu.OPTAMP_CONTROL]);
                Button6 = new ButtonInfo("Off", ButtonType.Return);
                Button7.ButtonText = "More 2/2";
                NextMenu = menuArray[(uint)OSA_Menu.OPTAMP_SETTING];
                BackMenu = menuArray[(uint)OSA_Menu.ANALYSIS];
            }
        }

        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
            SetButtons();
            SetErrorString();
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
                // Trigger methods 0 and 1 hide the control method key; every other value shows it.
                switch (ExtTrigOut)
                {
                    case 0:
                    case 1:
                        Button3 = null;
                        break;
                    default:
                        Button3 = m_Button3Meth;
                        break;
                }



            }
        }

        private void SetErrorString()
        {
            SetAllButtonEnabled(CheckType.Menu | CheckType.Control);

            if (ViewParamLib.GetInstance().IsSweeping())
            {
                Button1.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.E_81020021);
                Button2.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.E_81020021);
                // The error text is set on the stored button even when it is hidden, so it is
                // already there when the button is shown again.
                m_Button3Meth.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.E_81020021);
            }



        }
    }
}
