/*
 * First of two VBW radio pages, with each key binding IDP_LIST_COND_VBW to one VBWList value. Key
 * 7 is the More key from MenuMoreBack: it opens MENU_VBW2 and keeps the current entry. Keys 1 to 6
 * return to the MENU_RESVBWAVG menu after the base key-down handling.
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
	public class MenuVbw : MenuMoreBack
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="platform">照会先</param>
		/// <param name="paramArray">パラメータ</param>
        public MenuVbw(Platform platform, ParamBaseView[] paramArray)
			: base(platform, paramArray)
		{
			// メニューの名称
			menuTitle = "VBW 1/2";
			// このメニューのページ数
			PageNo = 1;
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
			// Creates the Back and More keys that this page relabels and points below.
			base.Initialize(menuArray);

			ParamBaseView[] paramArray = GetParamArray();
			if (menuArray != null && paramArray != null)
			{
				// Page 1 of 2; keys run down from 1 MHz to 10 Hz (VBWList 0 to 5), page 2 holds
				// the rest.
				Button1 = new ButtonInfo(paramArray[(int)OsaClassLibrary.ParamDef.IDP_LIST_COND_VBW], ButtonType.BUTTON_TYPE_RADIO, (Int64)OsaClassLibrary.VBWList._1MHz);
				Button2 = new ButtonInfo(paramArray[(int)OsaClassLibrary.ParamDef.IDP_LIST_COND_VBW], ButtonType.BUTTON_TYPE_RADIO, (Int64)OsaClassLibrary.VBWList._100kHz);
				Button3 = new ButtonInfo(paramArray[(int)OsaClassLibrary.ParamDef.IDP_LIST_COND_VBW], ButtonType.BUTTON_TYPE_RADIO, (Int64)OsaClassLibrary.VBWList._10kHz);
				Button4 = new ButtonInfo(paramArray[(int)OsaClassLibrary.ParamDef.IDP_LIST_COND_VBW], ButtonType.BUTTON_TYPE_RADIO, (Int64)OsaClassLibrary.VBWList._1kHz);
				Button5 = new ButtonInfo(paramArray[(int)OsaClassLibrary.ParamDef.IDP_LIST_COND_VBW], ButtonType.BUTTON_TYPE_RADIO, (Int64)OsaClassLibrary.VBWList._100Hz);
				Button6 = new ButtonInfo(paramArray[(int)OsaClassLibrary.ParamDef.IDP_LIST_COND_VBW], ButtonType.BUTTON_TYPE_RADIO, (Int64)OsaClassLibrary.VBWList._10Hz);

				// Button7 was created by MenuMoreBack.Initialize, so base.Initialize must run
				// first or there is no button to relabel.
				Button7.ButtonText = "More 1/2";
				BackMenu = menuArray[(int)OSA_Menu.MENU_RESVBWAVG];
				// Page 2 points its NextMenu back to MENU_VBW, so More cycles between the two
				// pages.
				NextMenu = menuArray[(int)OSA_Menu.MENU_VBW2];
			}
		}

		// ファンクションキーイベント処理
		public override void OnFunctionButtonDownEvent(Object sender, EventArgs eventarg, int FKey)
		{
			// Key 7 is not in the switch, so paging does not also load BackMenu.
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
