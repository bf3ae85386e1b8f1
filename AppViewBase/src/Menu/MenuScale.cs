/*
 * Defines the one-page Scale menu; apart from setting its title it only defers to MenuInfo, so it
 * adds no buttons of its own.
 */
namespace AppViewBase.Menu
{
    using AppMainPlatform;

    public class MenuScale : MenuInfo
    {
        public MenuScale(Platform platform, ParamBaseView[] paramArray) : base(platform, paramArray)
        {
            this.menuTitle = "Scale";
            this.PageNo = 1;
            this.PageMax = 1;
        }

        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
        }
    }
}
