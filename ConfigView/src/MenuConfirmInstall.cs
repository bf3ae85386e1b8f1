/*
 * Software Install confirmation menu with Set and Cancel keys of BUTTON_TYPE_NON, added on top of
 * the MenuConfigBase card buttons.
 */
using System.Windows.Forms;
using DCntlLibraryCs;

using AppMainPlatform;


namespace ConfigView
{
	public class MenuConfirmInstall : MenuConfigBase
	{
		MenuInfo[] m_MenuArray;

		public MenuConfirmInstall(Platform platform, ParamBaseView[] paramArray, EventCollection events)
			: base (platform, paramArray)
		{
			EraseDialog = false;

		}

		public override void Initialize(MenuInfo[] menuArray)
		{
			base.Initialize(menuArray);

			m_MenuArray = menuArray;

            // The title is set only in Initialize, so until then the menu carries the base
            // Configuration title.
            menuTitle = "Software Install";

			Button7 = new ButtonInfo("Set", ButtonType.BUTTON_TYPE_NON);
			Button8 = new ButtonInfo("Cancel", ButtonType.BUTTON_TYPE_NON);
		}
	}
}
