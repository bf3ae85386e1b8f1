/*
 * Defines the one-page Trace Mode menu; its Initialize runs only the base setup and adds no
 * buttons.
 */
namespace AppViewBase.Menu
{
    using AppMainPlatform;

    public class MenuTraceMode : MenuInfo
    {
        public MenuTraceMode(Platform platform, ParamBaseView[] paramArray) : base(platform, paramArray)
        {
            this.menuTitle = "Trace Mode";
            this.PageNo = 1;
            this.PageMax = 1;
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            base.GetParamArray();
        }
    }
}
