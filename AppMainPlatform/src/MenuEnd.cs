/*
 * A single-page menu with an empty title and hidden top and back buttons, offering an End button
 * in slot 1 and a Close button in slot 8.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace AppMainPlatform
{
    public class MenuEnd : MenuInfo
    {

        public MenuEnd(Platform platform, ParamBaseView[] paramArray)
            : base(platform, paramArray)
        {

            // Initialize Menu properties.
            this.menuTitle = "";
            this.PageNo = 1;
            this.PageMax = 1;

            this.HideTopButton = true;
            this.HideBackButton = true;
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            // The buttons and NextMenu are set here after base.Initialize, not in the constructor.
            base.Initialize(menuArray);

            this.NextMenu = null;
            this.Button1 = new ButtonInfo("End", ButtonType.BUTTON_TYPE_NON);
            this.Button8 = new ButtonInfo("Close", ButtonType.BUTTON_TYPE_NON);
        }

    }
}
