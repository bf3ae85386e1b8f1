/*
 * Second save menu: a single-page Save menu under the same tree top as MenuSave1, with EraseDialog
 * cleared. Its Set and Cancel buttons are added only when Initialize receives a non-null menu
 * array.
 */
using System.Windows.Forms;

namespace AppMainPlatform
{
	/// <summary>
	/// MenuSave2 inherits MenuSaveRecallBase.
	/// </summary>
	public class MenuSave2 : MenuSaveRecallBase
	{
		#region Constructor			
	
		/// <Override />
		public MenuSave2(
			Platform platform,
            ParamBaseView[] paramArray
			) : base(platform, paramArray)
		{
			menuTitle = "Save";
			
			PageNo = 1;
			PageMax = 1;
			
			NextMenu = null;

			// Parent Tree Diagram
			this.TreeTopMenuID = 5;

			EraseDialog = false;
		}

		#endregion
		
		#region public method

		/// <Override />
		public override void Initialize(MenuInfo[] menuArray)
		{
			base.Initialize(menuArray);

			if (null != menuArray)
			{
				Button7 = new ButtonInfo("Set", ButtonType.BUTTON_TYPE_NON);
				Button8 = new ButtonInfo("Cancel", ButtonType.BUTTON_TYPE_NON);
			}
		}
		#endregion
	}
}
