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
				// Each key writes one smoothing point count into the same trace-smoothing
				// parameter, with key 1 turning it off.
				Button1 = new ButtonInfo(paramArray[(int)OSAParam.ParamID.PID_TRACE_SMOOTHING]
										 , ButtonType.SelectButton
										 , (Int64)OSAParam.SMOOTH.OFF );
				Button2 = new ButtonInfo(paramArray[(int)OSAParam.ParamID.PID_TRACE_SMOOTHING]
										 , ButtonType.SelectButton
										 , (Int64)OSAParam.SMOOTH.PTS3);
				Button3 = new ButtonInfo(paramArray[(int)OSAParam.ParamID.PID_TRACE_SMOOTHING]
										 , ButtonType.SelectButton
										 , (Int64)OSAParam.SMOOTH.PTS5);
				Button4 = new ButtonInfo(paramArray[(int)OSAParam.ParamID.PID_TRACE_SMOOTHING]
										 , ButtonType.SelectButton
										 , (Int64)OSAParam.SMOOTH.PTS9);
				Button5 = new ButtonInfo(paramArray[(int)OSAParam.ParamID.PID_TRACE_SMOOTHING]
										 , ButtonType.SelectButton
										 , (Int64)OSAParam.SMOOTH.PTS15);
				Button6 = new ButtonInfo(paramArray[(int)OSAParam.ParamID.PID_TRACE_SMOOTHING]
										 , ButtonType.SelectButton
										 , (Int64)OSAParam.SMOOTH.PTS31);
				// Back returns to Res/VBW/Avg, the same place each selection goes.
				BackMenu = menuArray[(int)OSAParam.MENU_ID.Res_VBW_Avg];
			}
		}

		// ファンクションキーイベント処理
		public override void OnFunctionButtonDownEvent(Object sender, EventArgs eventarg, int FKey)
		{
			// The value is set by the base handler before the menu changes.
			base.OnFunctionButtonDownEvent(sender, eventarg, FKey);
			switch (FKey)
			{
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
				// Keys 7 and 8 are left to the base, which handles More and Back.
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
