/*
 * Setting menu for the application switch. It has load and unload selection keys, a Position
 * Change key that opens a ConfigAppSwitchEdit dialog, and Set and Close keys. Button 3 is first
 * registered with whatever aseDlg holds at that moment. Each later press builds a new dialog and
 * attaches it only if that dialog initializes.
 */
using System.Windows.Forms;
using DCntlLibraryCs;

using AppMainPlatform;

namespace ConfigView
{
	// ¸Ţ´ş>Instrument Setting>Date Time Setting
	public class MenuAppSwitchSetting1 : MenuInfo
	{
		private ConfigAppSwitchEdit aseDlg = null;
		private EventCollection m_Events = null;
		private ParamBaseView[] m_ParamArray = null;
		private MenuInfo[] m_MenuArray = null;

		public MenuAppSwitchSetting1(Platform platform, ParamBaseView[] paramArray, EventCollection events)
			: base(platform, paramArray)
		{
			m_ParamArray = paramArray;
			m_Events = events;
		}

		public override void Initialize(MenuInfo[] menuArray)
		{
			base.Initialize(menuArray);
			m_MenuArray = menuArray;

			menuTitle = "Setting";

			EraseDialog = false;
			PageMax = 1;
			PageNo = 1;

			NextMenu = null;
			BackMenu = null;

			Button1 = new ButtonInfo("Load\nApplication Select", ButtonType.NORMAL);
			Button2 = new ButtonInfo("UnLoad\nApplication Select", ButtonType.NORMAL);
			// aseDlg is still null on the first Initialize; the real dialog is attached in
			// OnFunctionButton3. menuArray must be long enough to hold the APPLICATION_SELECT
			// index.
			Button3 = new ButtonInfo("Position Change", ButtonType.BUTTON_TYPE_DIALOG, aseDlg, menuArray[(int)ConfigApplication.MenuCode.APPLICATION_SELECT]);
			Button7 = new ButtonInfo("Set", ButtonType.NORMAL);
			Button8 = new ButtonInfo("Close", ButtonType.NORMAL);
		}

		public override void OnFunctionButton3()
		{
			base.OnFunctionButton3();

			// ´ŮŔĚľó·Î±×
			aseDlg = new ConfigAppSwitchEdit(m_Events, SaPlatform, m_ParamArray, m_MenuArray[(int)ConfigApplication.MenuCode.APPLICATION_SELECT], SaPlatform.SaMainForm);

			// A failed InitializeDialog clears the button's dialog, so a dialog that did not
			// initialize is never left attached to the key.
			if (aseDlg.InitializeDialog())
			{
				Button3.Dialog = aseDlg;
			}
			else
			{
				Button3.Dialog = null;
			}
		}
	}
}
