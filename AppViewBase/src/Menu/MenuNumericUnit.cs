/*
 * Unit menu for plain numbers. It offers no unit buttons, only Set and Cancel on buttons 7 and 8,
 * has no next page, and keeps EraseDialog false as the other unit menus do.
 */
using AppMainPlatform;

namespace AppViewBase.Menu
{
	/// <summary>
	/// 数値単位メニュー
	/// </summary>
	public class MenuNumericUnit: MenuUnitBase
	{
		public MenuNumericUnit(Platform platform, ParamBaseView[] paramArray) : base(platform, paramArray)
		{
			this.menuTitle	= "Numeric Unit";
			this.PageNo		= 1;
			this.PageMax	= 1;
			this.EraseDialog = false;
		}
		public override void Initialize(MenuInfo[] menuArray)
		{
			base.Initialize(menuArray);
			this.NextMenu = null;
			this.Button7 = new AppMainPlatform.ButtonInfo("Set", ButtonType.None);
			this.Button8 = new AppMainPlatform.ButtonInfo("Cancel", ButtonType.None);
		}
	}
}
