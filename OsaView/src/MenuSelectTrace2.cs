/*
 * Builds the second trace-selection page with four radio buttons bound to values 6 to 9 of the
 * same parameter as page one. Its More button points back to page one, so the two pages form a
 * loop. Selecting any trace returns to the Trace menu after the base class has handled the key.
 */
using System;
using AppMainPlatform;
using ClassLibrary;
using OsaClassLibrary;
using OsaClassLibrary.OSAUi;

namespace OsaView
{
	/// <summary>
	/// MenuSelectTrace2 の概要の説明です。
	/// </summary>
	public class MenuSelectTrace2 : MenuMoreBack
	{
		private long m_Id;
		public MenuSelectTrace2( Platform platform, ParamBaseView[] paramArray, ParamDef id)
			: base( platform, paramArray)
		{
            m_Id = (int)id;

			this.menuTitle = "Trace 2/2";		// Menu タイトル
			this.PageNo = 1;					// ページ番号
			this.PageMax = 2;					// 最大ページ番号
		}

		public override void Initialize(MenuInfo[] menuArray)
		{
			base.Initialize (menuArray);
			ParamBaseView[] paramArray = this.GetParamArray();
			if( menuArray != null && paramArray != null )
			{
				// Values 6 to 9 continue from page one's 0 to 5, so key 1 here selects value 6 and
				// key 4 selects value 9.
				Button1 = new ButtonInfo( paramArray[m_Id], ButtonType.BUTTON_TYPE_RADIO,6 );
				Button2 = new ButtonInfo( paramArray[m_Id], ButtonType.BUTTON_TYPE_RADIO,7 );
				Button3 = new ButtonInfo( paramArray[m_Id], ButtonType.BUTTON_TYPE_RADIO,8 );
				Button4 = new ButtonInfo( paramArray[m_Id], ButtonType.BUTTON_TYPE_RADIO,9 );
				// Buttons 5 and 6 are left as the base initialization set them.
				Button7.ButtonText = "More 2/2";

                BackMenu = menuArray[(int)OSA_Menu.MENU_TRACE];
				// More on this page goes to MENU_ACT_SELTRACE_1.
				NextMenu = menuArray[(int)OSA_Menu.MENU_ACT_SELTRACE_1];
			}
		}
		public override void OnFunctionButtonDownEvent(System.Object sender,
			System.EventArgs eventarg, int FKey)
		{
			base.OnFunctionButtonDownEvent(sender,eventarg,FKey);
			// Keys 5 and 6 have no case, so no menu is loaded for them here.
			switch(FKey)
			{
				case 1:	// TraceG
				case 2: // TraceH
				case 3: // TraceI
				case 4: // TraceJ
					// Choosing any of these traces returns to the Trace menu.
					SaPlatform.LoadMenu( BackMenu );
					break;
			}
		}
	}
}
