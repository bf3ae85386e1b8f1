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
            this.PageNo = 2;					// ページ番号
            this.PageMax = 2;					// 最大ページ番号
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            ParamBaseView[] paramArray = this.GetParamArray();
            if (menuArray != null && paramArray != null)
            {
                // Second top page; its labels likewise do not match their targets, e.g.
                // Application opens MEN_OPEN_2.
                Button1 = new ButtonInfo("Application", ButtonType.ASSIGN_MENU, menuArray[(int)MenuKind.MEN_OPEN_2]);
                Button2 = new ButtonInfo("MeasureMode", ButtonType.ASSIGN_MENU, menuArray[(int)MenuKind.MEN_DISPLAY]);
                Button3 = new ButtonInfo("Cal", ButtonType.ASSIGN_MENU, menuArray[(int)MenuKind.MEN_OUTPUT]);
                Button4 = new ButtonInfo("Marker", ButtonType.ASSIGN_MENU, menuArray[(int)MenuKind.MEN_SCAN_TIME_VIEW]);
				Button5 = new ButtonInfo("Zone Marker", ButtonType.ASSIGN_MENU, menuArray[(int)MenuKind.MEN_TOOLS]);
                Button6 = new ButtonInfo("Others", ButtonType.ASSIGN_MENU, menuArray[(int)MenuKind.MEN_CONFIG]);
                Button7 = new ButtonInfo("Test", ButtonType.ASSIGN_MENU, menuArray[(int)MenuKind.MEN_DEBUG]);
            }
        }
    }
}
