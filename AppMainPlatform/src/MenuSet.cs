/*
 * Untitled unit menu that adds only Set and Cancel buttons on top of MenuUnitBase, hides the top
 * and back buttons and clears EraseDialog.
 */
namespace AppMainPlatform
{
    public class MenuSet : MenuUnitBase
    {
		#region constructor

		public MenuSet(Platform platform, ParamBaseView[] paramArray) :
			base(platform, paramArray)
		{
			menuTitle = "";

			PageNo = 1;
			PageMax = 1;

			EraseDialog = false;
            HideTopButton = true;
            HideBackButton = true;
		}

		#endregion

        #region public method
        
        /// <Override />
		public override void Initialize(MenuInfo[] menuArray)
		{
			base.Initialize(menuArray);

			NextMenu = null;

			Button7 = new ButtonInfo("Set", ButtonType.BUTTON_TYPE_NON);
			Button8 = new ButtonInfo("Cancel", ButtonType.BUTTON_TYPE_NON);
		}

		#endregion

	}
}
