/*
 * Builds the one-page Storage menu with two entry buttons bound to parameters 0x71 and 0x72.
 */
namespace AppViewBase.Menu
{
    using AppMainPlatform;

    public class MenuStorage : MenuInfo
    {
        public MenuStorage(Platform platform, ParamBaseView[] paramArray) : base(platform, paramArray)
        {
            this.menuTitle = "Storage";
            this.PageNo = 1;
            this.PageMax = 1;
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            ParamBaseView[] paramArray = base.GetParamArray();
            base.Button1 = new ButtonInfo(paramArray[0x71], ButtonType.Entry, menuArray[2]);
            base.Button2 = new ButtonInfo(paramArray[0x72], ButtonType.Entry, menuArray[0x22]);
            // The fixed labels set here replace whatever text the buttons were created with.
            base.Button1.ButtonText = "Mode";
            base.Button2.ButtonText = "Count";
        }
    }
}
