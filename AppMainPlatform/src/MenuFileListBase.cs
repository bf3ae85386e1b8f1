/*
 * Base menu for file-operation dialogs. It sets up a single-page menu with the top and back
 * buttons hidden and EraseDialog cleared, and offers Select All, Delete and Close buttons. Close
 * posts an Escape key message to the view before the base Close handling runs.
 */
namespace AppMainPlatform
{
	public class MenuFileListBase : MenuInfo
	{
		#region Constructor

		/// <Override />
		public MenuFileListBase(Platform platform, ParamBaseView[] paramArray) :
			base(platform, paramArray)
		{
			menuTitle = "FileOperation";

			PageNo = 1;
			PageMax = 1;

			EraseDialog = false;

			HideTopButton = true;
			HideBackButton = true;
		}

		#endregion
		
		#region public method

		/// <Override />
		public override void BeforeLoadMenu()
		{
			//no code required
		}

		/// <Override />
		public override void Initialize(MenuInfo[] menuArray)
		{
			base.Initialize(menuArray);

			NextMenu = null;

			Button3 = new ButtonInfo("Select All", ButtonType.BUTTON_TYPE_NON);
			Button6 = new ButtonInfo("Delete", ButtonType.BUTTON_TYPE_NON);
			Button8 = new ButtonInfo("Close", ButtonType.BUTTON_TYPE_NON);
			
		}

		/// <Override />
		public override void OnFunctionButton8_Down()
		{
			//send esc key to dialog for close
			this.SendToClose(System.Windows.Forms.Keys.Escape);
			base.OnFunctionButton8_Down();
		}

		#endregion

		#region protected method

		/// <summary>
		/// send to dialog for user operation
		/// </summary>
		/// <param name="key">key value</param>
		/// <returns>result</returns>
		protected bool SendToClose(System.Windows.Forms.Keys key)
		{
			ViewMsg view = new ViewMsg();

			view.SaViewMsgType = ViewMsgType.MESSAGE;
			view.ID = 3;
			// The pressed key travels as the message object. SendToView's result is returned to
			// the caller, but OnFunctionButton8_Down does not use it.
			view.Obj = key;

			return SaPlatform.SendToView(view);
		}
		#endregion
	}
}
