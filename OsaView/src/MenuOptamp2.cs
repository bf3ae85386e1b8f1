/*
 * Second Opt.Amp page, with trace selection keys for Pin, Pout and PASE and an Off key. Initialize
 * builds the keys once, but the PASE key is kept aside in m_Button3Meth rather than placed on a
 * key. Each time the page loads, BeforeLoadMenu runs SetButtons to show or hide that key from the
 * stored amplifier method, then SetErrorString applies the general enabling and, while sweeping,
 * the sweep error text. The Off key sets the application type to 0 and returns to the application
 * menu.
 */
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


        /// <summary>
        /// Holds the PASE key so that SetButtons can put it back on Button3 after a method that
        /// hides it.
        /// </summary>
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
                Button1 = new ButtonInfo(kParamArray[(uint)ParamDef.IDP_LIST_OAMP_PIN], ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(uint)OSA_Menu.MENU_SEL_TRACE_PIN1]);
                Button2 = new ButtonInfo(kParamArray[(uint)ParamDef.IDP_LIST_OAMP_POUT], ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(uint)OSA_Menu.MENU_SEL_TRACE_POUT1]);
                m_Button3Meth = new ButtonInfo(kParamArray[(uint)ParamDef.IDP_LIST_OAMP_PASE], ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(uint)OSA_Menu.MENU_SEL_TRACE_PASE1]);
                Button6 = new ButtonInfo("Off", ButtonType.BUTTON_TYPE_NON);
                Button7.ButtonText = "More 2/2";
                NextMenu = menuArray[(uint)OSA_Menu.MENU_OPTAMP1];
                BackMenu = menuArray[(uint)OSA_Menu.MENU_APPLICATION];
            }
        }

        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
            // SetButtons runs first, so the enabling and error text that follow cover whichever
            // Button3 is now present.
            SetButtons();
            SetErrorString();
        }

        public override void OnFunctionButton6_Down()
        {
            // Sends application type 0 (Off) to the document before loading the application menu,
            // the same as page 1.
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
                // Only the stored method value is read, so the key matches the parameter at load
                // time.
                long ExtTrigOut = m_ParamLib.GetParamValue(ParamDef.IDP_LIST_OAMP_METHOD);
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
            SetAllButtonEnabled(CheckType.PwrMonAutoMeasCal | CheckType.ZeroSpan);

            // The sweep error texts are assigned after the general enabling, so these are the
            // texts that stay while sweeping.
            if (ViewParamLib.GetInstance().IsSweeping())
            {
                Button1.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0210);
                Button2.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0210);
                // The error text is set on the stored button even when it is hidden, so it is
                // already there when the button is shown again.
                m_Button3Meth.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0210);
            }



        }
    }
}
