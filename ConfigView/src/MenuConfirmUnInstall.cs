/*
 * Software Uninstall menu that derives straight from MenuInfo. It therefore gets none of the
 * MenuConfigBase card buttons and defines no function keys of its own.
 */
using System.Windows.Forms;
using DCntlLibraryCs;

using AppMainPlatform;
using AppConfig;


namespace ConfigView
{
	public class MenuConfirmUnInstall : MenuInfo
	{
		MenuInfo[] m_MenuArray;

		public MenuConfirmUnInstall(Platform platform, ParamBaseView[] paramArray, EventCollection events)
			: base(platform, paramArray)
		{
			EraseDialog = false;

		}

		public override void Initialize(MenuInfo[] menuArray)
		{
			base.Initialize(menuArray);

			m_MenuArray = menuArray;

			menuTitle = "Software Uninstall";

		}
	}
}
