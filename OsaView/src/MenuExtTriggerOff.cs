using AppMainPlatform;
using OsaClassLibrary;
using System;

namespace OsaView
{
    /// <summary>
    /// External Trigger setting menu Off
    /// </summary>
    public class MenuExtTriggerOff : MenuMenuBack
    {   
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="platform">Platform</param>
        /// <param name="paramArray">param array</param>
        public MenuExtTriggerOff(Platform platform, ParamBaseView[] paramArray) : base(platform, paramArray)
        {
            menuTitle = "";

            PageNo = 1;
            PageMax = 1;
        }

        /// <summary>
        /// Complete the buttons.
        /// </summary>
        /// <param name="menuArray"></param>
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);

            ParamBaseView[] paramArray = GetParamArray();

            if (menuArray != null && paramArray != null)
            {
                //menus
                Button1 = new ButtonInfo("Off", ButtonType.NORMAL);
                
                //Back Menu
                BackMenu = menuArray[(int)OSA_Menu.MENU_MEASUREMODE];
            }
        }

        /// <summary>
        /// Process before loading menu
        /// </summary>
        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();

            //Before loading menu, switch the button active/deactive
            SetButtons();

            //back from the child to menu
            if (LastMenu is MenuNumSet)
            {
                SaPlatform.SaEntryInfo.SetCurrentParameter(null);

                //Scale information
                SaPlatform.CurrentMenu = BackMenu;
            }
            else
            {
                //store last menu
                BackMenu = LastMenu;
            }
        }

        /// <summary>
        /// [Function 1] button press / long press function handler
        /// Make a [Function 1] button pressed / long pressed process
        /// </summary>
        public override void OnFunctionButton1_Down()
        {
            DocMsg param = new DocMsg();
            // IDP_LIST_COND_TRACE_EXT_TRIG_MODE
            param.ID = (int)ParamDef.IDP_LIST_COND_TRACE_EXT_TRIG_MODE;
            param.SaDocMsgKind = DocMsgKind.SETUP;
            param.Type = DocMsgType.SETUP_CHG_PARAM;
            param.Obj = (long)OnOffSwitch.SwOff;
            SaPlatform.SendToDocument(param);

            // The polarity is sent before going back, so the previous menu shows the trigger
            // already off.
            SaPlatform.LoadMenu(BackMenu);
        }

        #region
        /// <summary>
        /// Before loading this menu, switch active/deactive the buttons of the menu. 
        /// If the measure mode is FIXED and the measurement state is ON or OFF, disable the button.
        /// </summary>
        private void SetButtons()
        {
            bool button1enable = true;

            //ViewParamLib
            ViewParamLib viewParamLib = ViewParamLib.GetInstance();

            //get the parameter value : measure mode
            long measMode = viewParamLib.GetParamValue( (int)ParamDef.IDP_LIST_MEAS_PHASE  );
            long meas = viewParamLib.GetParamValue((int)ParamDef.IDP_LIST_SWEEP_TYPE);

            if (measMode == (int)MeasPhaseList.Repeat_Measure)
            {
                // Only a repeat sweep, of the repeat or single sweep type, disables the button; an error message
                // set here is not cleared when the button is enabled again.
                if (meas == (int)SweepTypeList.RepeatMeas || meas == (int)SweepTypeList.SingleMeas)
                {
                    Button1.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.Error_0210);
                    button1enable = false;
                }
            }

            Button1.Enabled = button1enable;
        }
        #endregion
    }
}
