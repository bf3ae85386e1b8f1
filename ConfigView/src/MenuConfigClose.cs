/*
 * Configuration menu with an empty title and only a Close key, on top of the shared card buttons
 * from MenuConfigBase. The Close key has no handler in this class.
 */
using System.Windows.Forms;
using DCntlLibraryCs;

using AppMainPlatform;

namespace ConfigView
{
	// Ćú´ő Load/Save ¸Ţ´ş
	public class MenuConfigClose : MenuConfigBase
	{

		MenuInfo[] m_MenuArray;

		public MenuConfigClose(Platform platform, ParamBaseView[] paramArray)
			: base(platform,paramArray)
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

			Button8 = new ButtonInfo("Close", ButtonType.NORMAL);
		}
		
	}
}
