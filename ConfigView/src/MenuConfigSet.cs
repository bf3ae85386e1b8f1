/*
 * Plain Set and Cancel menu with an empty title, built on the card buttons of MenuConfigBase. Its
 * keys have no handlers in this class, and MenuDeviceSet builds on it.
 */
using System.Windows.Forms;
using DCntlLibraryCs;

using AppMainPlatform;

namespace ConfigView
{
	// ¸Ţ´ş>Parameter Setting
	public class MenuConfigSet : MenuConfigBase
	{
		MenuInfo[] m_MenuArray;

		public MenuConfigSet(Platform platform, ParamBaseView[] paramArray)
			: base(platform, paramArray)
		{
			menuTitle = "";

			PageNo = 1;
			PageMax = 1;
			EraseDialog = false;
		}

		public override void Initialize(MenuInfo[] menuArray)
		{
			base.Initialize(menuArray);

			m_MenuArray = menuArray;

			NextMenu = null;

			Button7 = new ButtonInfo("Set", ButtonType.NORMAL);
			Button8 = new ButtonInfo("Cancel", ButtonType.NORMAL);
		}

	}
}
