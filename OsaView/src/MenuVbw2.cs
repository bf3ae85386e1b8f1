/*
 * Second VBW radio page with four values on keys 1 to 4: VBWList _2kHz, _200Hz, _1kHz_fast and
 * _200Hz_fast. Keys 5 and 6 are not filled here. Only keys 1 to 4 return to the MENU_RESVBWAVG
 * menu after the base key-down handling, and More on key 7 goes back to page 1.
 */
using System;
using AppMainPlatform;		// アプリ全体の管理
using OSAParam;				// スパアナのパラメータ

namespace OsaView
{
	/// <summary>
	/// 「Vbw」メニュー処理クラス.
    ///	created : 2008/3/26
	/// </summary>
	public class MenuVbw2 : MenuMoreBack
	{

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="platform">照会先</param>
		/// <param name="paramArray">パラメータ</param>
        public MenuVbw2(Platform platform, ParamBaseView[] paramArray)
			: base(platform, paramArray)
		{
			// メニューの名称
			menuTitle = "VBW 2/2";
			// このメニューのページ数
			PageNo = 2;
			// メニューの総ページ数をセット
			PageMax = 2;
		}

		//--------------------------------------------------------
		// ファンクション
		//--------------------------------------------------------
		// 初期化
		// メニューが作られた時に呼ばれる
		public override void Initialize(MenuInfo[] menuArray)
		{
			// Creates the Back and More keys that this page relabels below.
			base.Initialize(menuArray);

			ParamBaseView[] paramArray = GetParamArray();
			if (menuArray != null && paramArray != null)
			{
				// Each key binds the same parameter and differs only in the VBWList value.
				Button1 = new ButtonInfo(paramArray[(int)OsaClassLibrary.ParamDef.IDP_LIST_COND_VBW], ButtonType.BUTTON_TYPE_RADIO, (Int64)OsaClassLibrary.VBWList._2kHz);
				Button2 = new ButtonInfo(paramArray[(int)OsaClassLibrary.ParamDef.IDP_LIST_COND_VBW], ButtonType.BUTTON_TYPE_RADIO, (Int64)OsaClassLibrary.VBWList._200Hz);
				Button3 = new ButtonInfo(paramArray[(int)OsaClassLibrary.ParamDef.IDP_LIST_COND_VBW], ButtonType.BUTTON_TYPE_RADIO, (Int64)OsaClassLibrary.VBWList._1kHz_fast);
				Button4 = new ButtonInfo(paramArray[(int)OsaClassLibrary.ParamDef.IDP_LIST_COND_VBW], ButtonType.BUTTON_TYPE_RADIO, (Int64)OsaClassLibrary.VBWList._200Hz_fast);
				// Relabels the More key created by MenuMoreBack; base.Initialize must have run
				// first.
				Button7.ButtonText = "More 2/2";
				BackMenu = menuArray[(int)OSA_Menu.MENU_RESVBWAVG];
				// Pointing NextMenu at MENU_VBW makes More wrap from page 2 to page 1.
				NextMenu = menuArray[(int)OSA_Menu.MENU_VBW];
			}
		}

		// ファンクションキーイベント処理
		public override void OnFunctionButtonDownEvent(Object sender, EventArgs eventarg, int FKey)
		{
			base.OnFunctionButtonDownEvent(sender, eventarg, FKey);
			// Only keys 1 to 4 hold values on this page, so the switch stops at 4 and other keys
			// stay here.
			switch (FKey)
			{
				case 1:
				case 2:
				case 3:
				case 4:
					// このメニューは抜けるので、前のメニューを表示
					SaPlatform.LoadMenu(BackMenu);
					break;
				default:
					break;
			}
		}
	}
}
