/*
 * A single-page menu with an empty title, hidden top and back buttons and no next menu. Its only
 * button is Close, placed in slot 8 by the constructor.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace AppMainPlatform
{
    public class MenuClose : MenuInfo
    {
        public MenuClose(Platform platform, ParamBaseView[] paramArray)
            : base(platform, paramArray)
        {

            // Initialize Menu properties.
            this.menuTitle = "";
            this.PageNo = 1;
            this.PageMax = 1;

            this.NextMenu = null;
            this.HideTopButton = true;
            this.HideBackButton = true;

            this.Button8 = new ButtonInfo("Close", ButtonType.BUTTON_TYPE_NON);
        }

        /// <summary>
        /// Does nothing and does not call base.Initialize, so the constructor's Button8 is left as
        /// it is.
        /// </summary>
        public override void Initialize(MenuInfo[] menuArray)
        {

        }
    }
}
