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
                BackMenu = menuArray[(int)MenuID.INPUT_EXTTRIG_POLARITY];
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
            // MSC_EXTTRIG_POLO
            param.ID = (int)ParamDef.MSC_EXTTRIG_POLO;
            param.SaDocMsgKind = DocMsgKind.DOC_OBJ;
            param.Type = DocMsgType.SET_PARAM_VALUE_UINT;
            param.Obj = (long)TriggerPolarity.OFF;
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
            long measMode = viewParamLib.GetParamValue( (int)ParamDef.MEASMODE  );
            long meas = viewParamLib.GetParamValue((int)ParamDef.MEAS);

            if (measMode == (int)MeasMode.FIXED)
            {
                // Only FIXED mode with measurement ON or OFF disables the button; an error message
                // set here is not cleared when the button is enabled again.
                if (meas == (int)Meas.ON || meas == (int)Meas.OFF)
                {
                    Button1.ErrorMessage = ErrorControl.GetErrorMessage(OSA_ErrorCode.MODE_AUTOMEAS_MANUALMEAS_SINGLESWEEP);
                    button1enable = false;
                }
            }

            Button1.Enabled = button1enable;
        }
        #endregion
    }
}
