/*
 * Radio menu for IDP_LIST_COND_SMOOTH with six choices on keys 1 to 6: SmoothList Off, then _3pt,
 * _5pt, _7pt, _9pt and _11pt. Pressing any of these keys returns to the MENU_RESVBWAVG menu once
 * the base key-down handling has run. Key 8 is the inherited Back key to the same menu.
 */
using System;
using AppMainPlatform;		// アプリ全体の管理
using OSAParam;				// スパアナのパラメータ

namespace OsaView
{
	/// <summary>
	/// 「TrSet-Smoothメニュー」処理クラス.
    ///	created : 2008/3/26
	/// </summary>
	public class MenuSmooth : MenuMenuBack
	{

		// コンストラクタ
        public MenuSmooth(Platform platform, ParamBaseView[] paramArray)
			: base(platform, paramArray)
		{
			// メニューの名称
			menuTitle = "Smooth";
			// このメニューのページ数
			PageNo = 1;
			// メニューの総ページ数をセット
			PageMax = 1;
		}

		//--------------------------------------------------------
		// ファンクション
		//--------------------------------------------------------
		// 初期化
		// メニューが作られた時に呼ばれる
		public override void Initialize(MenuInfo[] menuArray)
		{
			base.Initialize(menuArray);

			ParamBaseView[] paramArray = GetParamArray();
			if (menuArray != null && paramArray != null)
			{
				// Each key binds the same parameter and differs only in the SmoothList value
				// passed as the third argument.
				Button1 = new ButtonInfo(paramArray[(int)OsaClassLibrary.ParamDef.IDP_LIST_COND_SMOOTH]
										 , ButtonType.BUTTON_TYPE_RADIO
										 , (Int64)OsaClassLibrary.SmoothList.Off );
				Button2 = new ButtonInfo(paramArray[(int)OsaClassLibrary.ParamDef.IDP_LIST_COND_SMOOTH]
										 , ButtonType.BUTTON_TYPE_RADIO
										 , (Int64)OsaClassLibrary.SmoothList._3pt);
				Button3 = new ButtonInfo(paramArray[(int)OsaClassLibrary.ParamDef.IDP_LIST_COND_SMOOTH]
										 , ButtonType.BUTTON_TYPE_RADIO
										 , (Int64)OsaClassLibrary.SmoothList._5pt);
				Button4 = new ButtonInfo(paramArray[(int)OsaClassLibrary.ParamDef.IDP_LIST_COND_SMOOTH]
										 , ButtonType.BUTTON_TYPE_RADIO
										 , (Int64)OsaClassLibrary.SmoothList._7pt);
				Button5 = new ButtonInfo(paramArray[(int)OsaClassLibrary.ParamDef.IDP_LIST_COND_SMOOTH]
										 , ButtonType.BUTTON_TYPE_RADIO
										 , (Int64)OsaClassLibrary.SmoothList._9pt);
				Button6 = new ButtonInfo(paramArray[(int)OsaClassLibrary.ParamDef.IDP_LIST_COND_SMOOTH]
										 , ButtonType.BUTTON_TYPE_RADIO
										 , (Int64)OsaClassLibrary.SmoothList._11pt);
				// Both the six key presses and Back return to this menu, so it must be set before
				// any key is pressed.
				BackMenu = menuArray[(int)OSA_Menu.MENU_RESVBWAVG];
			}
		}

		// ファンクションキーイベント処理
		public override void OnFunctionButtonDownEvent(Object sender, EventArgs eventarg, int FKey)
		{
			// The base runs first, then the menu is left for keys 1 to 6; other keys stay on this
			// menu.
			base.OnFunctionButtonDownEvent(sender, eventarg, FKey);
			switch (FKey)
			{
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
				case 6:
					// このメニューは抜けるので、前のメニューを表示
					SaPlatform.LoadMenu(BackMenu);
					break;
				default:
					break;
			}
		}
	}
}
