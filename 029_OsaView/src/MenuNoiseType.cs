using AppMainPlatform;
using OsaClassLibrary;
using System;

namespace OsaView
{
    /// <summary>
    /// Noise Type choice menu. Choices 0 to 3 of NDB_TYPE are placed on FN1 to FN4.
    /// </summary>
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
                Button1 = new ButtonInfo(kParamArray[(uint)ParamDef.NDB_TYPE], ButtonType.ChoiceButton, (Int64)(0));
                Button2 = new ButtonInfo(kParamArray[(uint)ParamDef.NDB_TYPE], ButtonType.ChoiceButton, (Int64)(1));
                Button3 = new ButtonInfo(kParamArray[(uint)ParamDef.NDB_TYPE], ButtonType.ChoiceButton, (Int64)(2));
                Button4 = new ButtonInfo(kParamArray[(uint)ParamDef.NDB_TYPE], ButtonType.ChoiceButton, (Int64)(3));
                BackMenu = menuArray[(uint)OSA_Menu.LDANAMETHODS];
            }
        }

        public override void OnFunctionButtonDownEvent(Object sender, EventArgs eventarg, Int32 FKey)
        {
            // The base handler applies the choice first, and then the menu goes back.
            base.OnFunctionButtonDownEvent(sender, eventarg, FKey);

            switch (FKey)
            {
                case (int)SoftKey.FN1:
                case (int)SoftKey.FN2:
                case (int)SoftKey.FN3:
                case (int)SoftKey.FN4:
                // FN5 has no choice button assigned here, but it still returns to the LD analysis
                // methods menu.
                case (int)SoftKey.FN5:
                    SaPlatform.LoadMenu(BackMenu);
                    break;
                default:
                    break;
            }
        }
    }
}
