/*
 * Radio menu for IDP_LIST_OAMP_METHOD that also records the pressed value in SetVal. MenuOptamp1
 * reads SetVal through LastMenu to choose its Button4. FN8 resets SetVal to the stored value and
 * rebuilds the previous page.
 */
using AppMainPlatform;
using OsaClassLibrary;
using System;

namespace OsaView
{
    public class MenuOptampMethod : MenuMenuBack
    {
        /// <summary>
        /// The pending method choice. It holds 0 until a choice or Back sets it.
        /// </summary>
        private long m_SetVal;
        public long SetVal
        {
            get { return m_SetVal; }
            set { m_SetVal = value; }
        }

        public MenuOptampMethod(Platform platform, ParamBaseView[] paramArray) : base(platform, paramArray)
        {
            menuTitle = "Ext TriggerDelay";
            PageNo = 1;
            PageMax = 1;
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            var kParamArray = GetParamArray();
            if (menuArray != null && kParamArray != null)
            {
                // Key order is not value order: FN1 to FN5 give 1, 0, 2, 3 and 4.
                Button1 = new ButtonInfo(kParamArray[(uint)ParamDef.IDP_LIST_OAMP_METHOD], ButtonType.BUTTON_TYPE_RADIO, 1L);
                Button2 = new ButtonInfo(kParamArray[(uint)ParamDef.IDP_LIST_OAMP_METHOD], ButtonType.BUTTON_TYPE_RADIO, 0L);
                Button3 = new ButtonInfo(kParamArray[(uint)ParamDef.IDP_LIST_OAMP_METHOD], ButtonType.BUTTON_TYPE_RADIO, 2L);
                Button4 = new ButtonInfo(kParamArray[(uint)ParamDef.IDP_LIST_OAMP_METHOD], ButtonType.BUTTON_TYPE_RADIO, 3L);
                Button5 = new ButtonInfo(kParamArray[(uint)ParamDef.IDP_LIST_OAMP_METHOD], ButtonType.BUTTON_TYPE_RADIO, 4L);
                BackMenu = menuArray[(uint)OSA_Menu.MENU_OPTAMP1];
            }
        }

        public override void OnFunctionButtonDownEvent(object sender, System.EventArgs eventarg, int FKey)
        {
            base.OnFunctionButtonDownEvent(sender, eventarg, FKey);
            switch (FKey)
            {
                case MENUKEYINFO.Functionkey1:
                case MENUKEYINFO.Functionkey2:
                case MENUKEYINFO.Functionkey3:
                case MENUKEYINFO.Functionkey4:
                case MENUKEYINFO.Functionkey5:
                    // The value is the pressed choice button's value, so FN1 gives 1 and FN2
                    // gives 0.
                    m_SetVal = GetButton(FKey - 1).SelectedValue;
                    // Example: FN4 stores 3, and MenuOptamp1 then shows its Ext Trigger button on
                    // Button4.
                    SaPlatform.LoadMenu(BackMenu);
                    break;
                case MENUKEYINFO.Functionkey8:
                    // Back throws away the pending choice and rebuilds the previous page from
                    // the stored parameter.
                    m_SetVal = ViewParamLib.GetInstance().GetParamValue(ParamDef.IDP_LIST_OAMP_METHOD);
                    // The method is called on BackMenu directly rather than through LoadMenu.
                    BackMenu.BeforeLoadMenu();
                    break;
                default:
                    break;
            }
        }
    }
}
