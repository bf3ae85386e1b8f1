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
			if( menuArray != null && paramArray != null )
			{
				// Labels differ from the menus they open (for example Wave Length opens
				// MEN_APPLICATION); the label is what is shown and the menu kind is what loads.
				Button1 = new ButtonInfo( "Wave Length", ButtonType.ASSIGN_MENU, menuArray[(int)MenuKind.MEN_APPLICATION] );
				Button2 = new ButtonInfo( "Level Scale", ButtonType.ASSIGN_MENU, menuArray[(int)MenuKind.MEN_MEASURE_MODE] );
				Button3 = new ButtonInfo( "ResVBWAvg", ButtonType.ASSIGN_MENU, menuArray[(int)MenuKind.MEN_STATUS_CAL] );
				Button4 = new ButtonInfo( "Search", ButtonType.ASSIGN_MENU, menuArray[(int)MenuKind.MEN_MARKER] );
				Button5 = new ButtonInfo( "Analysis", ButtonType.ASSIGN_MENU, menuArray[(int)MenuKind.MEN_ZONE_MARKER] );
				Button6 = new ButtonInfo( "Trace", ButtonType.ASSIGN_MENU, menuArray[(int)MenuKind.MEN_OTHERS] );
				Button7 = new ButtonInfo( "Save", ButtonType.ASSIGN_MENU, menuArray[(int)MenuKind.MEM_SAVE_1] );
			}
		}
	}
}
