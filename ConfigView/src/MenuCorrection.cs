/*
 * Correction menu. Button 1 edits the CALIBRATION parameter, and buttons 2 and 3 open the save and
 * recall file-list menus for the correction table. Close goes back to the platform's top menu
 * after the base handler runs.
 */
using System.Windows.Forms;
using DCntlLibraryCs;

using AppMainPlatform;

namespace ConfigView
{
	public class MenuCorrection : MenuInfo
	{
		ParamBaseView[] m_ParamArray = null;

		public MenuCorrection(Platform platform, ParamBaseView[] paramArray)
			: base(platform, paramArray)
		{
			m_ParamArray = paramArray;
			menuTitle = "Correction";

			PageNo = 1;
			PageMax = 1;
		}

		public override void Initialize(MenuInfo[] menuArray)
		{
			base.Initialize(menuArray);

			// m_ParamArray must reach the CALIBRATION index, and menuArray must reach both
			// file-list indexes.
			Button1 = new ButtonInfo(m_ParamArray[(int)ConfigApplication.ParamDataName.CALIBRATION], ButtonType.BUTTON_TYPE_ENTRY);
			Button2 = new ButtonInfo("Save\nCorrection Table", ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)ConfigApplication.MenuCode.SAVE_FILE_LIST2]);
			Button3 = new ButtonInfo("Recall\nCorrection Table", ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)ConfigApplication.MenuCode.LOAD_FILE_LIST2]);
			Button8 = new ButtonInfo("Close", ButtonType.BUTTON_TYPE_NON);
		}

		public override void OnFunctionButton8_Down()
		{
			base.OnFunctionButton8_Down();

			SaPlatform.LoadMenu(SaPlatform.TopMenu);
		}
	}
}
