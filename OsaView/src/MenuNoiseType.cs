/*
 * Shows a single-page radio menu in which FN1 to FN4 set IDP_LIST_LD_NOISE_TYPE to 0, 1, 2 or 3.
 * Pressing any choice returns to the LD Module menu.
 */
using AppMainPlatform;
using OsaClassLibrary;
using System;

namespace OsaView
{
    public class MenuNoiseType : MenuMenuBack
    {
        public MenuNoiseType(Platform platform, ParamBaseView[] paramArray) : base(platform, paramArray)
        {
            menuTitle = "Noise Type";
            PageNo = 1;
            PageMax = 1;
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            var kParamArray = GetParamArray();
            if (menuArray != null && kParamArray != null)
            {
                // Each radio button carries its value as an Int64, so the stored choice is a long.
                Button1 = new ButtonInfo(kParamArray[(uint)ParamDef.IDP_LIST_LD_NOISE_TYPE], ButtonType.BUTTON_TYPE_RADIO, (Int64)(0));
                Button2 = new ButtonInfo(kParamArray[(uint)ParamDef.IDP_LIST_LD_NOISE_TYPE], ButtonType.BUTTON_TYPE_RADIO, (Int64)(1));
                Button3 = new ButtonInfo(kParamArray[(uint)ParamDef.IDP_LIST_LD_NOISE_TYPE], ButtonType.BUTTON_TYPE_RADIO, (Int64)(2));
                Button4 = new ButtonInfo(kParamArray[(uint)ParamDef.IDP_LIST_LD_NOISE_TYPE], ButtonType.BUTTON_TYPE_RADIO, (Int64)(3));
                // Back and every press of FN1 to FN5 lead to MENU_LD_MODULE.
                BackMenu = menuArray[(uint)OSA_Menu.MENU_LD_MODULE];
            }
        }

        public override void OnFunctionButtonDownEvent(Object sender, EventArgs eventarg, Int32 FKey)
        {
            // The base handler runs before the menu switch for every key.
            base.OnFunctionButtonDownEvent(sender, eventarg, FKey);

            switch (FKey)
            {
                case MENUKEYINFO.Functionkey1:
                case MENUKEYINFO.Functionkey2:
                case MENUKEYINFO.Functionkey3:
                case MENUKEYINFO.Functionkey4:
                // FN5 has no choice button assigned here, but it still returns to the LD Module
                // menu.
                case MENUKEYINFO.Functionkey5:
                    SaPlatform.LoadMenu(BackMenu);
                    break;
                // Any other key, Back on FN8 included, is left to the base handler alone.
                default:
                    break;
            }
        }
    }
}
