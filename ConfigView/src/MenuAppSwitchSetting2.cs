/*
 * Set and Cancel menu used while a ConfigAppSwitchEdit dialog is open. Its two keys only forward
 * to that dialog's own Set and Cancel click handlers, passing null for sender and arguments.
 */
using System.Windows.Forms;
using DCntlLibraryCs;

using AppMainPlatform;

namespace ConfigView
{
	// ¸Ţ´ş>Set
	public class MenuAppSwitchSetting2 : MenuInfo
	{
		public MenuAppSwitchSetting2(Platform platform, ParamBaseView[] paramArray, EventCollection events)
			: base(platform, paramArray)
		{
		}

		public override void Initialize(MenuInfo[] menuArray)
		{
			base.Initialize(menuArray);

			menuTitle = "Setting";

			EraseDialog = false;
			PageMax = 1;
			PageNo = 1;

			NextMenu = null;
			BackMenu = null;

			Button7 = new ButtonInfo("Set", ButtonType.BUTTON_TYPE_NON);
			Button8 = new ButtonInfo("Cancel", ButtonType.BUTTON_TYPE_NON);
		}

		public override void OnFunctionButton7()
		{
			base.OnFunctionButton7();

			// With no dialog open the press does nothing. If the current dialog is any other type,
			// the cast throws InvalidCastException.
			if (SaPlatform.CurrentDialog != null)
			{
				((ConfigAppSwitchEdit)SaPlatform.CurrentDialog).SetButton_Click(null, null);
			}
		}

		public override void OnFunctionButton8()
		{
			base.OnFunctionButton8();

			if (SaPlatform.CurrentDialog != null)
			{
				((ConfigAppSwitchEdit)SaPlatform.CurrentDialog).CancelButton_Click(null, null);
			}

		}
	}
}
