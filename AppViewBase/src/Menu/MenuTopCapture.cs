/*
 * Adds a Capture button on slot 7, opening menu 0x24, to the top menu; the base call must run
 * first to build the other buttons.
 */
namespace AppViewBase.Menu
{
    using AppMainPlatform;

    public class MenuTopCapture : MenuTop
    {
        public MenuTopCapture(Platform platform, ParamBaseView[] paramArray) : base(platform, paramArray)
        {
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            base.Button7 = new ButtonInfo("Capture", ButtonType.Menu, menuArray[0x24]);
        }
    }
}
