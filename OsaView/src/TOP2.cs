/*
 * Builds the second test page, with PageNo 2 pairing with TOP's page 1. Initialize fills buttons 1
 * to 7, and each opens a menu taken from the shared table by its OSA_Menu index.
 */
using AppMainPlatform;

namespace OsaView
{
    /// <summary>
    /// TOP2 の概要の説明です。
    /// </summary>
    public class TOP2 : MenuMenuBack
    {
        public TOP2(Platform platform, ParamBaseView[] paramArray)
            : base(platform, paramArray)
        {
            this.menuTitle = "Test 2/2";		// Menu タイトル
            // This page sets PageNo to 2, unlike MenuSelectTrace2, which keeps 1 on its second
            // page.
            this.PageNo = 2;					// ページ番号
            this.PageMax = 2;					// 最大ページ番号
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            ParamBaseView[] paramArray = this.GetParamArray();
            // When either array is null, no button is assigned and the page has no navigation
            // targets.
            if (menuArray != null && paramArray != null)
            {
                Button1 = new ButtonInfo("Application", ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_APPLICATION]);
                Button2 = new ButtonInfo("MeasureMode", ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_MEASUREMODE]);
                Button3 = new ButtonInfo("Cal", ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_CAL1]);
                Button4 = new ButtonInfo("Marker", ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_MARKER]);
				Button5 = new ButtonInfo("Zone Marker", ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_ZONE_MARKER]);
                Button6 = new ButtonInfo("Others", ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_OTHER]);
                // Button 7 opens MENU_TEST, the menu entry in the table for the test menu.
                Button7 = new ButtonInfo("Test", ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_TEST]);
            }
        }
    }
}
