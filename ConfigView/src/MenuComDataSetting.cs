/*
 * Parameter Setting menu that drives a ConfigComDataSetDialog from the function keys. Buttons 1 to
 * 3 switch the dialog's tab control to index 0, 1 or 2. Set checks the numeric inputs, and only if
 * they pass does it apply the parameters and close. Cancel closes without applying anything. Each
 * handler reads the platform's current dialog again, so that dialog must be a
 * ConfigComDataSetDialog whenever these keys are pressed.
 */
using System.Windows.Forms;
using DCntlLibraryCs;

using AppMainPlatform;

namespace ConfigView
{
	// ¸Ţ´ş>Parameter Setting
	public class MenuComDataSetting : MenuConfigBase
	{
		private ConfigComDataSetDialog m_ConfigComDataSetDialog;
		private ParamBaseView[] m_ParamArray;
		private MenuInfo[] m_Menuarray;

		Platform m_Platform = null;

		public MenuComDataSetting(Platform platform, ParamBaseView[] paramArray)
			: base(platform, paramArray)
		{
			// This runs after the MenuConfigBase constructor and replaces its Configuration title.
			menuTitle = "Parameter Setting";

			PageNo = 1;
			PageMax = 1;
			EraseDialog = false;

			m_Platform = platform;
			m_ParamArray = paramArray;
		}

		public override void Initialize(MenuInfo[] menuArray)
		{
			m_Menuarray = menuArray;
			base.Initialize(menuArray);
			NextMenu = null;

			ParamBaseView[] BaseV = GetParamArray();

			// With a null menu array no function keys are created, although the base card setup
			// has already run.
			if (menuArray != null)
			{
				Button1 = new ButtonInfo("Interface\nSettings", ButtonType.BUTTON_TYPE_NON);
				Button2 = new ButtonInfo("Copy\nSettings", ButtonType.BUTTON_TYPE_NON);
				Button3 = new ButtonInfo("System\nSettings", ButtonType.BUTTON_TYPE_NON);
				Button7 = new ButtonInfo("Set", ButtonType.BUTTON_TYPE_NON);
				Button8 = new ButtonInfo("Cancel", ButtonType.BUTTON_TYPE_NON);
			}
		}
		public override void OnFunctionButton1()
		{
			base.OnFunctionButton1 ();
			m_ConfigComDataSetDialog = (ConfigComDataSetDialog)m_Platform.CurrentDialog;

			m_ConfigComDataSetDialog.tabControl.SelectedIndex = 0;
		}

		public override void OnFunctionButton2()
		{
			base.OnFunctionButton2 ();
			m_ConfigComDataSetDialog = (ConfigComDataSetDialog)m_Platform.CurrentDialog;

			m_ConfigComDataSetDialog.tabControl.SelectedIndex = 1;
		}

		public override void OnFunctionButton3()
		{
			base.OnFunctionButton3 ();
			m_ConfigComDataSetDialog = (ConfigComDataSetDialog)m_Platform.CurrentDialog;

			m_ConfigComDataSetDialog.tabControl.SelectedIndex = 2;
		}

		public override void OnFunctionButton7()
		{
			base.OnFunctionButton7 ();
			m_ConfigComDataSetDialog = (ConfigComDataSetDialog)m_Platform.CurrentDialog;

			// A false result leaves the dialog open with nothing written, so the entry can be
			// corrected and Set pressed again.
			bool bret = m_ConfigComDataSetDialog.customNumUpDown_InputAccept();

			if (bret == true)
			{
				// m_szParams·Î ĽłÁ¤
				// 1. today: ĽłÁ¤°Ş(±âÁ¸ ěöżěµµżě)°ú ŔĎÄˇÇĎÁö ľĘ´Â °ćżěżˇ.. write
				// 2. apply: ĽłÁ¤°Ş ŔúŔĺż©şÎ toggle (Store Parameter Setting - Apply: YES)
				m_ConfigComDataSetDialog.ConfigParameterSet();
				m_ConfigComDataSetDialog.Close();
			}
		}

		/// <summary>
		/// Cancel closes the dialog directly, skipping both the input check and ConfigParameterSet.
		/// </summary>
		public override void OnFunctionButton8()
		{
			base.OnFunctionButton8 ();

			m_ConfigComDataSetDialog = (ConfigComDataSetDialog)m_Platform.CurrentDialog;

			m_ConfigComDataSetDialog.Close();
		}
	}
}
