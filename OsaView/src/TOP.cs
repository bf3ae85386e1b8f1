/*
 * Builds the first page of a two-page test menu in which buttons 1 to 7 each open another menu.
 * The constructor sets the title and paging. Initialize then takes each target from the shared
 * menu table by its OSA_Menu index.
 */
using AppMainPlatform;

namespace OsaView
{
	/// <summary>
	/// TOP の概要の説明です。
	/// </summary>
	public class TOP : MenuMenuBack
	{
		public TOP( Platform platform, ParamBaseView[] paramArray )
			: base( platform, paramArray )
		{
			// First of two top pages; slot 8 is not set here and is left to MenuMenuBack.
			this.menuTitle = "Test 1/2";		// Menu タイトル
			this.PageNo = 1;					// ページ番号
			this.PageMax = 2;					// 最大ページ番号
		}

		public override void Initialize( MenuInfo[] menuArray )
		{
			base.Initialize( menuArray );
			ParamBaseView[] paramArray = this.GetParamArray();
			// If either array is null, buttons 1 to 7 are not assigned here.
			if( menuArray != null && paramArray != null )
			{
				// Each button reads its menuArray entry now, so an entry stored in the table later
				// is not seen. Button 4 is labelled Search but opens MENU_PEAKDIP.
				Button1 = new ButtonInfo( "Wave Length", ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_WAVELENGTH] );
				Button2 = new ButtonInfo( "Level Scale", ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_LEVELSCALE] );
				Button3 = new ButtonInfo( "ResVBWAvg", ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_RESVBWAVG] );
				Button4 = new ButtonInfo( "Search", ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_PEAKDIP] );
				Button5 = new ButtonInfo( "Analysis", ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_ANALYSIS] );
				Button6 = new ButtonInfo( "Trace", ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_TRACE] );
				Button7 = new ButtonInfo( "Save", ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)OSA_Menu.MENU_SAVE] );
			}
		}
	}
}
