/*
 * Offers five fixed multiples of sigma for one numeric parameter chosen at construction, and
 * writes the picked value to the document as a setup change. The constructor takes the parameter,
 * uses its title as the menu title and records the index of the back menu. SetParam scales the
 * chosen multiple by the parameter's resolution, sends it and returns to the back menu. When this
 * menu is reached from MenuNumSet, BeforeLoadMenu switches straight to the back menu.
 */
using System;
using System.Windows.Forms;
using AppMainPlatform;
using OsaClassLibrary;

namespace OsaView
{
	/// <summary>
	/// メニュー: Sigma
	/// </summary>
	public class MenuSigma : MenuMenuBack
	{
		// ドキュメントメッセージクラス
		private DocMsg m_docMsg;

		ViewParamEntry m_param;

		long m_lMenu;

		/// <summary>
		/// Sigmaメニューコンストラクタ
		/// </summary>
		/// <param name="platform">プラットフォーム</param>
		/// <param name="paramArray">パラメータ配列</param>
		public MenuSigma(Platform platform, ParamBaseView[] paramArray, ParamDef targetParam, OSA_Menu menu)
			: base(platform, paramArray)
		{
			this.PageNo = 1;
			this.PageMax = 1;

			// The cast throws InvalidCastException here if the entry at targetParam is not a
			// ViewParamEntry; SetParam later also casts the same entry to ViewParamNum.
			m_param = (ViewParamEntry)paramArray[(int)targetParam];

			this.menuTitle = m_param.strTitle;

			// Index into the menu array; Initialize uses it to pick the back menu.
			m_lMenu = (int)menu;

			m_docMsg = new DocMsg();
			// Each send changes the parameter given at construction.
			m_docMsg.ID = (int)targetParam;
			m_docMsg.SaDocMsgKind = DocMsgKind.SETUP;
			m_docMsg.Type = DocMsgType.SETUP_CHG_PARAM;
		}
        /// <summary>
        /// Multipliers for keys 1 to 5, in display units, matching the labels of buttons 1 to 5.
        /// </summary>
        private double Sigma_100 = 1;
        private double Sigma_200 = 2;
        private double Sigma_235 = 2.35;
        private double Sigma_300 = 3;
        private double Sigma_607 = 6.07;

		public override void Initialize(MenuInfo[] menuArray)
		{
			ViewParamLib param = ViewParamLib.GetInstance();

			string delta = ParamLib.DELTA;
			string lambda = ParamLib.LAMBDA;
			string sigma = ParamLib.SIGMA;

			base.Initialize(menuArray);
			ParamBaseView[] pParamArray = this.GetParamArray();

			if ((menuArray != null) && (pParamArray != null))
			{
				// Only the first label carries the delta and lambda prefix; the others show just
				// the multiple.
				this.Button1 = new ButtonInfo(delta + lambda + "= 1.00" + sigma,
												ButtonType.NORMAL);
				this.Button2 = new ButtonInfo("2.00" + sigma,
											   ButtonType.NORMAL);
				this.Button3 = new ButtonInfo("2.35" + sigma,
											   ButtonType.NORMAL);
				this.Button4 = new ButtonInfo("3.00" + sigma,
												ButtonType.NORMAL);
				this.Button5 = new ButtonInfo("6.07" + sigma,
											   ButtonType.NORMAL);

				this.BackMenu = menuArray[m_lMenu];
			}
		}

		public override void BeforeLoadMenu()
		{
			//メニュー表示更新
			base.BeforeLoadMenu();
			// When the previous menu was a MenuNumSet, the entry is cleared and the current menu
			// is set to the back menu, so this menu is passed over.
			if (this.LastMenu is MenuNumSet)
			{
				this.SaPlatform.SaEntryInfo.SetCurrentParameter(null);
				// メニュー変更
				this.SaPlatform.CurrentMenu = this.BackMenu;
			}
		}

		public override void OnFunctionButtonDownEvent(object sender, System.EventArgs eventarg, int FKey)
		{
			//メニュー表示更新
			base.OnFunctionButtonDownEvent(sender, eventarg, FKey);
			switch (FKey)
			{
				case MENUKEYINFO.Functionkey1:
					this.SetParam(Sigma_100);
					break;

				case MENUKEYINFO.Functionkey2:
					this.SetParam(Sigma_200);
					break;

				case MENUKEYINFO.Functionkey3:
					this.SetParam(Sigma_235);
					break;

				case MENUKEYINFO.Functionkey4:
					this.SetParam(Sigma_300);
					break;

				case MENUKEYINFO.Functionkey5:
					this.SetParam(Sigma_607);
					break;

				default:
					break;
			}
		}

		/// <summary>
		/// メニューの値をセット
		/// </summary>
		/// <param name="dValue">値（表示単位）</param>
		private void SetParam(double dValue)
		{
			// Converts display units into the integer sent to the document; for example, 2.35 with
			// a resolution of 100 gives 235. The cast to long truncates toward zero.
			m_docMsg.Obj = (long)(dValue * ((ViewParamNum)m_param).Resolution);
			// ドキュメントクラスに送信
			this.SaPlatform.SendToDocument(m_docMsg);
			// The back menu is loaded after the message is sent, whichever key was pressed.
			this.SaPlatform.LoadMenu(this.BackMenu);
		}
	}
}
