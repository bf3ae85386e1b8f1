/*
 * Builds the "Storage Mode" menu: five radio buttons bound to the storage-mode list parameter.
 * Write and Erase each have an enabled and a disabled variant. Initialize creates the buttons
 * against trace A's parameter. Before each display, BeforeLoadMenu rebinds the selectable buttons
 * to the active trace's parameter. It then swaps in the disabled Write and Erase buttons while an
 * analysis type is set. Any choice returns to the Trace menu.
 */
using System;
using AppMainPlatform;
using ClassLibrary;
using OsaClassLibrary;
using OsaClassLibrary.OSAUi;

namespace OsaView
{
	/// <summary>
	/// MenuStorageMode の概要の説明です。
	/// </summary>
	public class MenuStorageMode : MenuMenuBack
	{
		/// <summary>
		/// Buttons 3 and 4 each keep two prepared objects, and BeforeLoadMenu assigns one of each
		/// pair to Button3 or Button4.
		/// </summary>
		private ButtonInfo m_Button3_Enable;	// 書込み
		private ButtonInfo m_Button3_Disable;	// 書込み
		private ButtonInfo m_Button4_Enable;	// 消去
		private ButtonInfo m_Button4_Disable;	// 消去

		public MenuStorageMode( Platform platform, ParamBaseView[] paramArray )
			: base( platform, paramArray )
		{
			this.menuTitle = "Storage Mode";		// Menu タイトル
			this.PageNo = 1;						// ページ番号
			this.PageMax = 1;						// 最大ページ番号
		}
		public override void Initialize( MenuInfo[] menuArray )
		{
			base.Initialize ( menuArray );
			ParamBaseView[] paramArray = this.GetParamArray();
			if( menuArray != null && paramArray != null )
			{
				// The keys use list values 0, 3, 1, 2, 4, so the key order differs from the list
				// order: key 2 selects value 3, and keys 3 and 4 select values 1 and 2.
				Button1 = new ButtonInfo( paramArray[(int)ParamDef.IDP_LIST_COND_TRACE_STRAGE_A],
					ButtonType.BUTTON_TYPE_RADIO, 0 );
				Button2 = new ButtonInfo( paramArray[(int)ParamDef.IDP_LIST_COND_TRACE_STRAGE_A],
					ButtonType.BUTTON_TYPE_RADIO, 3 );
				// The parameter is assumed to be a ViewParamList; if it is not, the cast gives
				// null and GetList throws.
				ViewParamList list = paramArray[(int)ParamDef.IDP_LIST_COND_TRACE_STRAGE_A] as ViewParamList;
				string[] items = list.GetList();
				m_Button3_Enable = new ButtonInfo( list, ButtonType.BUTTON_TYPE_RADIO, 1 );
				// The disabled variants show the same list text, items[1] and items[2], but are
				// plain labels not bound to the parameter, so pressing them selects nothing.
				m_Button3_Disable = new ButtonInfo( items[1], ButtonType.BUTTON_TYPE_NON );
				m_Button4_Enable = new ButtonInfo( list, ButtonType.BUTTON_TYPE_RADIO, 2 );
				m_Button4_Disable = new ButtonInfo( items[2], ButtonType.BUTTON_TYPE_NON );
				Button5 = new ButtonInfo( paramArray[(int)ParamDef.IDP_LIST_COND_TRACE_STRAGE_A],
					ButtonType.BUTTON_TYPE_RADIO, 4 );

				BackMenu = menuArray[(int)OSA_Menu.MENU_TRACE];
			}
		}
		public override void BeforeLoadMenu()
		{
			ViewParamLib paramLib = ViewParamLib.GetInstance();
			// Each load rebinds the radio buttons from trace A's parameter to the active trace's
			// storage-mode parameter. The disabled variants carry no parameter and need no
			// rebinding.
			ParamBaseView paramRange = (ParamBaseView)paramLib.GetParamTraceStrageMode( TraceIndex.Active );

			if ( paramLib != null )
			{
				Button1.ButtonParameter = paramRange;
				Button2.ButtonParameter = paramRange;
				m_Button3_Enable.ButtonParameter = paramRange;
				m_Button4_Enable.ButtonParameter = paramRange;
				Button5.ButtonParameter = paramRange;
			}
			base.BeforeLoadMenu();
			// Any analysis type other than 0 blocks Write and Erase: both show the Error_0220
			// message and are disabled. With type 0 the enabled variants are restored, so the swap
			// undoes itself when the analysis is turned off.
			if(paramLib.GetParamValue(ParamDef.IDP_LIST_ANAL_TYPE)!=0)
			{
				string msg = ErrorControl.GetErrorMessage( OSA_ErrorCode.Error_0220 );
				m_Button3_Disable.ErrorMessage = msg;
				m_Button3_Disable.Enabled = false;
				Button3 = m_Button3_Disable;
				m_Button4_Disable.ErrorMessage = msg;
				m_Button4_Disable.Enabled = false;
				Button4 = m_Button4_Disable;
			}
			else
			{
				Button3 = m_Button3_Enable;
				Button4 = m_Button4_Enable;
			}

		}
		public override void OnFunctionButtonDownEvent(System.Object sender,
			System.EventArgs eventarg, int FKey)
		{
			base.OnFunctionButtonDownEvent(sender,eventarg,FKey);
			switch(FKey)
			{
				case 1:	// Separate
				case 2:	// Union
				case 3:	// 書き込み
				case 4:	// 消去
				case 5:	// 全消去
					// Every storage-mode choice returns to the Trace menu.
					SaPlatform.LoadMenu( BackMenu );
					break;
			}
		}
	}
}
