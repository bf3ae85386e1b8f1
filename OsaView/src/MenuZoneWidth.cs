/*
 * Offers five preset zone widths as fractions of the display span and returns to the zone marker
 * menu after a pick. Each button computes the width from the current span and sends it through one
 * SETUP_CHG_PARAM message that the constructor builds once, so only Obj changes from press to
 * press.
 */
using System;
using OsaClassLibrary;
using AppMainPlatform;
namespace OsaView
{
	/// <summary>
	/// ゾーンマーカ（ワイズ幅）メニュー
	/// </summary>
	public class MenuZoneWidth : MenuMenuBack
	{
		#region "Private変数"
		/// <summary>
		/// Reused for every press, with ID, kind and type fixed here and only Obj rewritten in
		/// SetParam.
		/// </summary>
		private DocMsg m_docMsg;
		private ParamBaseView m_param;
		#endregion

		#region "コンストラクタ"

		/// <summary>
		/// MenuZoneWidthクラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="platform">アプリケーションのプラットフォーム</param>
		/// <param name="paramArray">パラメータ配列</param>
        public MenuZoneWidth(Platform platform, ParamBaseView[] paramArray)
			: base(platform, paramArray)
		{
			//メニュータイトル
			this.menuTitle = "ZoneWidth";
			//メニュー表示ページ番号
			this.PageNo = 1;
			//メニュー最大ページ番号
			this.PageMax = 1;
            // The width parameter's Resolution scales the value into the integer units that
            // SETUP_CHG_PARAM carries.
            m_param = paramArray[(int)ParamDef.IDP_NUM_ZONE_MARKER_WIDTH];

            m_docMsg = new DocMsg();
            m_docMsg.ID = (long)ParamDef.IDP_NUM_ZONE_MARKER_WIDTH;
            m_docMsg.SaDocMsgKind = DocMsgKind.SETUP;   // パラメータに関するﾌﾟﾘﾐﾃｨﾌﾞ
            m_docMsg.Type = DocMsgType.SETUP_CHG_PARAM;
		}
		#endregion

		#region "Public メソッド"

		/// <summary>
		/// 初期化を行います。
		/// </summary>
		/// <param name="menuArray">メニューオブジェクトの配列</param>
		public override void Initialize(MenuInfo[] menuArray)
		{
			base.Initialize(menuArray);

			ParamBaseView[] paramArray = this.GetParamArray();

			if ((menuArray != null) && (paramArray != null))
			{
				//メニュー項目１設定
				Button1 = new ButtonInfo("0.2div", ButtonType.BUTTON_TYPE_NON);
				//メニュー項目２設定
				Button2 = new ButtonInfo("0.5div", ButtonType.BUTTON_TYPE_NON);
				//メニュー項目３設定
				Button3 = new ButtonInfo("1.0div", ButtonType.BUTTON_TYPE_NON);
				//メニュー項目４設定
				Button4 = new ButtonInfo("2.0div", ButtonType.BUTTON_TYPE_NON);
				//メニュー項目５設定
				Button5 = new ButtonInfo("5.0div", ButtonType.BUTTON_TYPE_NON);

				//戻るメニュー設定
				BackMenu = menuArray[(int)OSA_Menu.MENU_ZONE_MARKER];
			}
		}

		/// <summary>
		/// メニューのロード時の処理を行います。
		/// </summary>
		public override void BeforeLoadMenu()
		{
			base.BeforeLoadMenu();

			// Coming in from MenuUnitumnm ends the open entry and switches the current menu
			// straight to BackMenu, so this menu is not kept showing.
			if (LastMenu is MenuUnitumnm)
			{
				//エントリーパラメータを解除する
				SaPlatform.SaEntryInfo.SetCurrentParameter(null);

				//現在表示中のメニューを終了させる
				SaPlatform.CurrentMenu = BackMenu;
			}
		}

		/// <summary>
		/// 機能ボタン１が押されたときに処理を行います。
		/// </summary>
		public override void OnFunctionButton1_Down()
		{
			// Buttons 1 to 5 pass 0.2, 0.5, 1, 2 and 5 divisions.
			SetParam(0.2);
		}
		/// <summary>
		/// 機能ボタン2が押されたときに処理を行います。
		/// </summary>
		public override void OnFunctionButton2_Down()
		{
			SetParam(0.5);
		}
		/// <summary>
		/// 機能ボタン3が押されたときに処理を行います。
		/// </summary>
		public override void OnFunctionButton3_Down()
		{
			SetParam(1);
		}
		/// <summary>
		/// 機能ボタン4が押されたときに処理を行います。
		/// </summary>
		public override void OnFunctionButton4_Down()
		{
			SetParam(2);
		}
		/// <summary>
		/// 機能ボタン5が押された
		/// </summary>
		public override void OnFunctionButton5_Down()
		{
			SetParam(5);
		}

        /// <summary>
        /// The width is one tenth of the span for each division. Example: a span of 10.0 and 0.5
        /// div give 10.0 / 10.0 * 0.5 = 0.5, which is then scaled by the parameter's Resolution.
        /// </summary>
        private void SetParam(double dValue)
        {
            ViewParamLib paramLib = ViewParamLib.GetInstance();
            if (paramLib != null)
            {
                double dWaveValue = paramLib.GetParamDouble(ParamDef.IDP_NUM_COND_SPAN_WAVELENGTH) / 10.0 * dValue;

                // The cast to long drops any fraction left after scaling.
                m_docMsg.Obj = (long)(dWaveValue * ((ViewParamNum)m_param).Resolution);

                SaPlatform.SendToDocument(m_docMsg);
            }
        }

        /// <summary>
        /// Keys 1 to 5 all return to the zone marker menu after the base handling; other keys only
        /// get the base handling.
        /// </summary>
        public override void OnFunctionButtonDownEvent(object sender, EventArgs eventarg, int FKey)
        {
            base.OnFunctionButtonDownEvent(sender, eventarg, FKey);

            switch (FKey)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                    SaPlatform.LoadMenu(BackMenu);
                    break;
            }
        }
		#endregion

	}
}
