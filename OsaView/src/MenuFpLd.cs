/*
 * Builds the single-page FP-LD test menu. Its only added button is an entry for
 * IDP_NUM_FP_LD_MODE_CUT_LEVEL, and the base class supplies the rest; BeforeLoadMenu refreshes
 * error text before each display.
 */
using AppMainPlatform;
using OsaClassLibrary;

namespace OsaView
{
    public class MenuFpLd : MenuTestBase
    {
        public MenuFpLd(Platform platform, ParamBaseView[] paramArray) : base(platform, paramArray)
        {
            menuTitle = "FP-LD";
            PageNo = 1;
            PageMax = 1;
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            var kParamArray = GetParamArray();
            if (menuArray != null && kParamArray != null)
            {
                Button1 = new ButtonInfo(kParamArray[(uint)ParamDef.IDP_NUM_FP_LD_MODE_CUT_LEVEL], ButtonType.BUTTON_TYPE_ENTRY);
                // The cut level ID is registered in CloseNeedParamDic, keyed by itself.
                CloseNeedParamDic.Add((ulong)ParamDef.IDP_NUM_FP_LD_MODE_CUT_LEVEL, (ulong)ParamDef.IDP_NUM_FP_LD_MODE_CUT_LEVEL);
            }
        }

        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
            SetErrorString();
        }
    }
}
