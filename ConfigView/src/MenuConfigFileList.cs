/*
 * File operation menu offering Select All, Delete and Close. Pressing Close first sends Escape to
 * the view as a system message with ID 3, and then lets the base handler run.
 */
using System.Windows.Forms;
using DCntlLibraryCs;

using AppMainPlatform;

namespace ConfigView
{
	// Ćú´ő Load/Save ¸Ţ´ş
	public class MenuConfigFileList : MenuConfigBase
	{

		MenuInfo[] m_MenuArray;

		public MenuConfigFileList(Platform platform, ParamBaseView[] paramArray)
			: base(platform,paramArray)
		{
			menuTitle = "FileOperation";

			PageNo = 1;
			PageMax = 1;
			EraseDialog = false;
		}
		
		public override void Initialize(MenuInfo[] menuArray)
		{
			base.Initialize(menuArray);

			m_MenuArray = menuArray;

			NextMenu = null;

			Button3 = new ButtonInfo("Select All", ButtonType.NORMAL);			
			Button6 = new ButtonInfo("Delete", ButtonType.NORMAL);			
			Button8 = new ButtonInfo("Close", ButtonType.NORMAL);
		}

		public override void OnFunctionButton8_Down()
		{
			SendToClose(Keys.Escape);
			base.OnFunctionButton8_Down();
		}

		/// <summary>
		/// Returns the result of SendToView, but OnFunctionButton8_Down ignores it and carries on
		/// either way.
		/// </summary>
		protected bool SendToClose(Keys key)
		{
			ViewMsg vmsg = new ViewMsg();

			vmsg.SaViewMsgType = ViewMsgType.SYSTEM;
			// ČŁĂâÇŃ ¸Ţ˝ĂÁö IDŔÇ ŔŔ´äŔÎ °ÍŔÎÁö °ËÁő
			vmsg.ID = 3;
			vmsg.Obj = key;

			bool ret = SaPlatform.SendToView(vmsg);
			return ret;
		}  
	}
}
