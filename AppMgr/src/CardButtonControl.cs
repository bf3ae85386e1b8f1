/*
 * Shows a strip of eight function buttons over a title background and passes left clicks on them
 * to the sub-menu launcher given to the constructor. The constructor builds the controls, keeps
 * that launcher and fills the slot array in button order, so SetMenu and SetFunctionButton only
 * work after construction. SetMenu writes the menu title and page text, then refreshes every slot
 * from the menu. Each slot reads the menu entry eight places above its own index. Each click
 * handler forwards only left-button mouse clicks.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AppMainPlatform;
using ButtonControlLibrary;


namespace AppMgr
{
	/// <summary>
	/// CardButtonControl の概要の説明です。
	/// </summary>
	public sealed class CardButtonControl : AppMainPlatform.SaMenuBaseControl
	{
		/// <summary>
		/// Receiver of left clicks; each button's handler calls the matching numbered click method
		/// on it.
		/// </summary>
		private LaunchSubMenu	m_LMenu;

		/// <summary>
		/// Buttons by slot, index 0 to 7 for CardButton1 to CardButton8, filled by
		/// CreateButtonArray; GetButtonFromID uses its length as the valid slot range.
		/// </summary>
		private FunctionButton[] m_ButtonArray = new FunctionButton[8];
		private ButtonControlLibrary.CardBG	 m_CardBase;
		private ButtonControlLibrary.CardButton CardButton1;
		private ButtonControlLibrary.CardButton CardButton2;
		private ButtonControlLibrary.CardButton CardButton3;
		private ButtonControlLibrary.CardButton CardButton4;
		private ButtonControlLibrary.CardButton CardButton5;
		private ButtonControlLibrary.CardButton CardButton6;
		private ButtonControlLibrary.CardButton CardButton7;
		/// <summary>
		/// The last slot is a CardMoreButton and, unlike the others, gets no text in
		/// InitializeComponent.
		/// </summary>
		private ButtonControlLibrary.CardMoreButton CardButton8;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CardButtonControl));
			this.m_CardBase = new ButtonControlLibrary.CardBG();
			this.CardButton1 = new ButtonControlLibrary.CardButton();
			this.CardButton2 = new ButtonControlLibrary.CardButton();
			this.CardButton3 = new ButtonControlLibrary.CardButton();
			this.CardButton4 = new ButtonControlLibrary.CardButton();
			this.CardButton5 = new ButtonControlLibrary.CardButton();
			this.CardButton6 = new ButtonControlLibrary.CardButton();
			this.CardButton7 = new ButtonControlLibrary.CardButton();
			this.CardButton8 = new ButtonControlLibrary.CardMoreButton();
			this.SuspendLayout();
			// 
			// m_CardBase
			// 
			this.m_CardBase.BackColor = System.Drawing.Color.White;
			this.m_CardBase.bmpBackImage = ((System.Drawing.Bitmap)(resources.GetObject("m_CardBase.bmpBackImage")));
			this.m_CardBase.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_CardBase.Location = new System.Drawing.Point(0, 0);
			this.m_CardBase.Name = "m_CardBase";
			this.m_CardBase.Size = new System.Drawing.Size(800, 67);
			this.m_CardBase.strAppliName = null;
			this.m_CardBase.StringColor = System.Drawing.Color.Black;
			this.m_CardBase.strMenuTitle = null;
			this.m_CardBase.strPage = null;
			this.m_CardBase.TabIndex = 0;
			this.m_CardBase.Text = "titleBG1";
			// 
			// CardButton1
			// 
			this.CardButton1.AddImage = null;
			this.CardButton1.AddImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.CardButton1.BackColor = System.Drawing.Color.White;
			this.CardButton1.btnStatus = ButtonControlLibrary.FunctionButton.ButtonStatus.BtnSts_NORMAL;
			this.CardButton1.DispStringType = ButtonControlLibrary.FunctionButton.StringTypeEnum.Title;
			this.CardButton1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.CardButton1.ForeColor = System.Drawing.Color.White;
			this.CardButton1.IcnButtonType = ButtonControlLibrary.FunctionButton.ButtonTypeEnum.ICONLYTYPE;
			this.CardButton1.Location = new System.Drawing.Point(8, 12);
			this.CardButton1.Name = "CardButton1";
			this.CardButton1.RedrawFlag = true;
			this.CardButton1.SelectIndex = 0;
			this.CardButton1.Size = new System.Drawing.Size(98, 55);
			this.CardButton1.StringColor = System.Drawing.Color.Empty;
			this.CardButton1.TabIndex = 1;
			this.CardButton1.TabStop = false;
			this.CardButton1.Text = "F1";
			this.CardButton1.Click += new System.EventHandler(this.CardButton1_Click_1);
			// 
			// CardButton2
			// 
			this.CardButton2.AddImage = null;
			this.CardButton2.AddImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.CardButton2.BackColor = System.Drawing.Color.White;
			this.CardButton2.btnStatus = ButtonControlLibrary.FunctionButton.ButtonStatus.BtnSts_NORMAL;
			this.CardButton2.DispStringType = ButtonControlLibrary.FunctionButton.StringTypeEnum.Title;
			this.CardButton2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.CardButton2.ForeColor = System.Drawing.Color.White;
			this.CardButton2.IcnButtonType = ButtonControlLibrary.FunctionButton.ButtonTypeEnum.ICONLYTYPE;
			this.CardButton2.Location = new System.Drawing.Point(106, 12);
			this.CardButton2.Name = "CardButton2";
			this.CardButton2.RedrawFlag = true;
			this.CardButton2.SelectIndex = 0;
			this.CardButton2.Size = new System.Drawing.Size(98, 55);
			this.CardButton2.StringColor = System.Drawing.Color.Empty;
			this.CardButton2.TabIndex = 2;
			this.CardButton2.TabStop = false;
			this.CardButton2.Text = "F2";
			this.CardButton2.Click += new System.EventHandler(this.CardButton2_Click_1);
			// 
			// CardButton3
			// 
			this.CardButton3.AddImage = null;
			this.CardButton3.AddImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.CardButton3.BackColor = System.Drawing.Color.White;
			this.CardButton3.btnStatus = ButtonControlLibrary.FunctionButton.ButtonStatus.BtnSts_NORMAL;
			this.CardButton3.DispStringType = ButtonControlLibrary.FunctionButton.StringTypeEnum.Title;
			this.CardButton3.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.CardButton3.ForeColor = System.Drawing.Color.White;
			this.CardButton3.IcnButtonType = ButtonControlLibrary.FunctionButton.ButtonTypeEnum.ICONLYTYPE;
			this.CardButton3.Location = new System.Drawing.Point(204, 12);
			this.CardButton3.Name = "CardButton3";
			this.CardButton3.RedrawFlag = true;
			this.CardButton3.SelectIndex = 0;
			this.CardButton3.Size = new System.Drawing.Size(98, 55);
			this.CardButton3.StringColor = System.Drawing.Color.Empty;
			this.CardButton3.TabIndex = 3;
			this.CardButton3.TabStop = false;
			this.CardButton3.Text = "F3";
			this.CardButton3.Click += new System.EventHandler(this.CardButton3_Click_1);
			// 
			// CardButton4
			// 
			this.CardButton4.AddImage = null;
			this.CardButton4.AddImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.CardButton4.BackColor = System.Drawing.Color.White;
			this.CardButton4.btnStatus = ButtonControlLibrary.FunctionButton.ButtonStatus.BtnSts_NORMAL;
			this.CardButton4.DispStringType = ButtonControlLibrary.FunctionButton.StringTypeEnum.Title;
			this.CardButton4.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.CardButton4.ForeColor = System.Drawing.Color.White;
			this.CardButton4.IcnButtonType = ButtonControlLibrary.FunctionButton.ButtonTypeEnum.ICONLYTYPE;
			this.CardButton4.Location = new System.Drawing.Point(302, 12);
			this.CardButton4.Name = "CardButton4";
			this.CardButton4.RedrawFlag = true;
			this.CardButton4.SelectIndex = 0;
			this.CardButton4.Size = new System.Drawing.Size(98, 55);
			this.CardButton4.StringColor = System.Drawing.Color.Empty;
			this.CardButton4.TabIndex = 4;
			this.CardButton4.TabStop = false;
			this.CardButton4.Text = "F4";
			this.CardButton4.Click += new System.EventHandler(this.CardButton4_Click_1);
			// 
			// CardButton5
			// 
			this.CardButton5.AddImage = null;
			this.CardButton5.AddImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.CardButton5.BackColor = System.Drawing.Color.White;
			this.CardButton5.btnStatus = ButtonControlLibrary.FunctionButton.ButtonStatus.BtnSts_NORMAL;
			this.CardButton5.DispStringType = ButtonControlLibrary.FunctionButton.StringTypeEnum.Title;
			this.CardButton5.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.CardButton5.ForeColor = System.Drawing.Color.White;
			this.CardButton5.IcnButtonType = ButtonControlLibrary.FunctionButton.ButtonTypeEnum.ICONLYTYPE;
			this.CardButton5.Location = new System.Drawing.Point(400, 12);
			this.CardButton5.Name = "CardButton5";
			this.CardButton5.RedrawFlag = true;
			this.CardButton5.SelectIndex = 0;
			this.CardButton5.Size = new System.Drawing.Size(98, 55);
			this.CardButton5.StringColor = System.Drawing.Color.Empty;
			this.CardButton5.TabIndex = 5;
			this.CardButton5.TabStop = false;
			this.CardButton5.Text = "F5";
			this.CardButton5.Click += new System.EventHandler(this.CardButton5_Click_1);
			// 
			// CardButton6
			// 
			this.CardButton6.AddImage = null;
			this.CardButton6.AddImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.CardButton6.BackColor = System.Drawing.Color.White;
			this.CardButton6.btnStatus = ButtonControlLibrary.FunctionButton.ButtonStatus.BtnSts_NORMAL;
			this.CardButton6.DispStringType = ButtonControlLibrary.FunctionButton.StringTypeEnum.Title;
			this.CardButton6.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.CardButton6.ForeColor = System.Drawing.Color.White;
			this.CardButton6.IcnButtonType = ButtonControlLibrary.FunctionButton.ButtonTypeEnum.ICONLYTYPE;
			this.CardButton6.Location = new System.Drawing.Point(498, 12);
			this.CardButton6.Name = "CardButton6";
			this.CardButton6.RedrawFlag = true;
			this.CardButton6.SelectIndex = 0;
			this.CardButton6.Size = new System.Drawing.Size(98, 55);
			this.CardButton6.StringColor = System.Drawing.Color.Empty;
			this.CardButton6.TabIndex = 6;
			this.CardButton6.TabStop = false;
			this.CardButton6.Text = "F6";
			this.CardButton6.Click += new System.EventHandler(this.CardButton6_Click_1);
			// 
			// CardButton7
			// 
			this.CardButton7.AddImage = null;
			this.CardButton7.AddImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.CardButton7.BackColor = System.Drawing.Color.White;
			this.CardButton7.btnStatus = ButtonControlLibrary.FunctionButton.ButtonStatus.BtnSts_NORMAL;
			this.CardButton7.DispStringType = ButtonControlLibrary.FunctionButton.StringTypeEnum.Title;
			this.CardButton7.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.CardButton7.ForeColor = System.Drawing.Color.White;
			this.CardButton7.IcnButtonType = ButtonControlLibrary.FunctionButton.ButtonTypeEnum.ICONLYTYPE;
			this.CardButton7.Location = new System.Drawing.Point(596, 12);
			this.CardButton7.Name = "CardButton7";
			this.CardButton7.RedrawFlag = true;
			this.CardButton7.SelectIndex = 0;
			this.CardButton7.Size = new System.Drawing.Size(98, 55);
			this.CardButton7.StringColor = System.Drawing.Color.Empty;
			this.CardButton7.TabIndex = 7;
			this.CardButton7.TabStop = false;
			this.CardButton7.Text = "F7";
			this.CardButton7.Click += new System.EventHandler(this.CardButton7_Click_1);
			// 
			// CardButton8
			// 
			this.CardButton8.AddImage = null;
			this.CardButton8.AddImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.CardButton8.BackColor = System.Drawing.Color.White;
			this.CardButton8.btnStatus = ButtonControlLibrary.FunctionButton.ButtonStatus.BtnSts_NORMAL;
			this.CardButton8.DispStringType = ButtonControlLibrary.FunctionButton.StringTypeEnum.Title;
			this.CardButton8.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.CardButton8.ForeColor = System.Drawing.Color.White;
			this.CardButton8.IcnButtonType = ButtonControlLibrary.FunctionButton.ButtonTypeEnum.ICONLYTYPE;
			this.CardButton8.Location = new System.Drawing.Point(694, 12);
			this.CardButton8.Name = "CardButton8";
			this.CardButton8.RedrawFlag = true;
			this.CardButton8.SelectIndex = 0;
			this.CardButton8.Size = new System.Drawing.Size(98, 55);
			this.CardButton8.StringColor = System.Drawing.Color.Empty;
			this.CardButton8.TabIndex = 8;
			this.CardButton8.TabStop = false;
			this.CardButton8.Click += new System.EventHandler(this.CardButton8_Click_1);
			// 
			// CardButtonControl
			// 
			this.Controls.Add(this.CardButton8);
			this.Controls.Add(this.CardButton7);
			this.Controls.Add(this.CardButton6);
			this.Controls.Add(this.CardButton5);
			this.Controls.Add(this.CardButton4);
			this.Controls.Add(this.CardButton3);
			this.Controls.Add(this.CardButton2);
			this.Controls.Add(this.CardButton1);
			this.Controls.Add(this.m_CardBase);
			this.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.Name = "CardButtonControl";
			this.Size = new System.Drawing.Size(800, 67);
			this.ResumeLayout(false);

		}
		#region ｺﾝｽﾄﾗｸﾀ/ﾃﾞｽﾄﾗｸﾀ
		/// <summary>
		/// メニューコントロールのコンストラクタ
		/// </summary>
		/// <param name="events">SA用共通イベント定義体</param>
		/// <param name="LMenu">サブメニュー起動元</param>
		public CardButtonControl(EventCollection events, LaunchSubMenu LMenu) : base(events,null)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			m_LMenu	= LMenu;

			// Must run after InitializeComponent, because it copies the button fields, which are
			// null until then.
			CreateButtonArray();
		}

		/// <summary>
		/// メニューコントロールのデストラクタ
		/// </summary>
		~CardButtonControl()
		{
			base.Dispose (false);
			GC.SuppressFinalize (this);
		}

		/// <summary>
		/// メニューコントロールの終了
		/// </summary>
		public void Terminate (bool disposing)
		{
			base.Dispose (disposing);
		}
		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container is disposed only when disposing is true, not on the
			// finalizer path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion //ｺﾝｽﾄﾗｸﾀ/ﾃﾞｽﾄﾗｸﾀ

		private void CreateButtonArray()
		{
			// This order fixes the slot numbers: slot 0 is CardButton1 and slot 7 is CardButton8,
			// and a ninth entry would overflow the eight-element array.
			long i=0;
			m_ButtonArray[i++] = CardButton1;
			m_ButtonArray[i++] = CardButton2;
			m_ButtonArray[i++] = CardButton3;
			m_ButtonArray[i++] = CardButton4;
			m_ButtonArray[i++] = CardButton5;
			m_ButtonArray[i++] = CardButton6;
			m_ButtonArray[i++] = CardButton7;
			m_ButtonArray[i++] = CardButton8;
		}

		/// <summary>
		/// Refreshes one slot from the menu; slot numbers outside 0 to 7 leave everything
		/// unchanged.
		/// </summary>
		public void SetFunctionButton(long buttonID, MenuInfo_AppMgr menu)
		{
			FunctionButton button = GetButtonFromID(buttonID);
			if (button == null) return;

			// Menu entries for this strip start at 8, so slot 0 reads entry 8 and slot 7 reads
			// entry 15.
			buttonID += 8;

			// Redraw stays off while the text, image, status and visibility change, and is turned
			// back on once all of them are set.
			button.RedrawFlag = false;
			button.btnStatus = FunctionButton.ButtonStatus.BtnSts_NORMAL;
			// Shown and enabled first as defaults; SetButtonDisable and SetButtonVisible then
			// apply the menu's own flags on top.
			button.Visible = true;
			SetButtonTitle(button, menu.GetButtonName(buttonID));
			SetButtonImage(button, menu.GetButtonImage(buttonID));
			SetButtonDisable(button, menu.GetButtonDisable(buttonID));
			SetButtonVisible(button, menu.GetButtonVisible(buttonID));

			button.RedrawFlag = true;
		}

		private FunctionButton GetButtonFromID(long buttonID)
		{
			// Returns null for a negative or too large ID, such as 8, so callers must check the
			// result.
			if ( buttonID < 0 || m_ButtonArray.Length <= buttonID ) return null;
			return m_ButtonArray[buttonID];
		}

		/// <summary>
		/// Puts a button back into a hidden, textless, icon-only state.
		/// </summary>
		private void ClearButton(FunctionButton button)
		{
			button.Text = "";
			button.IcnButtonType = FunctionButton.ButtonTypeEnum.ICONLYTYPE;
			button.Visible = false;
		}

		private void SetButtonTitle(FunctionButton button, string buttonName)
		{
			// A null name gives empty text, so a title from an earlier menu is not left on the
			// button.
			if (buttonName != null)
			{
				button.Text = buttonName;
			}
			else
			{
				button.Text = "";
			}
		}

		private void SetButtonImage(FunctionButton button, Image image)
		{
			button.AddImage = image;
			if (image != null)
			{
				// The image goes 8 px from the left and is centred vertically with integer
				// division: a 55 px button and a 32 px image give y = 11.
				button.AddImageRect = new Rectangle(8, (button.Height - image.Height) / 2, image.Width, image.Height);
			}
			else
			{
				// With no image, the rectangle is cleared to zero size.
				button.AddImageRect = new Rectangle(0, 0, 0, 0);
			}
		}
		private void SetButtonDisable(FunctionButton button, bool flag)
		{
			if (flag == false)
				button.btnStatus = FunctionButton.ButtonStatus.BtnSts_NORMAL;
			else
				button.btnStatus = FunctionButton.ButtonStatus.BtnSts_DISABLE;
		}
		private void SetButtonVisible(FunctionButton button, bool flag)
		{
			if (flag == false)
				button.Visible = false;
			else
				button.Visible = true;
		}
		public void SetMenu(MenuInfo_AppMgr menu)
		{
			m_CardBase.strMenuTitle = menu.menuTitle_AppMgr;
			// Page text appears only for menus with more than one page: page 2 of 3 gives "2 of
			// 3", and a single-page menu shows an empty string.
			if (menu.PageMax_AppMgr > 1)
			{
				m_CardBase.strPage
					= menu.PageN_AppMgr.ToString() + " of "
					+ menu.PageMax_AppMgr.ToString();
			}
			else
			{
				m_CardBase.strPage = "";
			}

			// Every slot is refreshed, so buttons from the previous menu are overwritten.
			for(int idx = 0; idx < 8; idx++)
			{
				this.SetFunctionButton(idx, menu);
			}
		}

		private void CardButton1_Click_1(object sender, System.EventArgs eventarg)
		{
			// A Click that carries no mouse data is ignored, as are right and other buttons; only
			// a left click reaches the launcher.
			if (eventarg is MouseEventArgs)
			{
				switch (((MouseEventArgs)eventarg).Button)
				{
					case MouseButtons.Left:
						m_LMenu.CardButton1_Click();
						break;
					case MouseButtons.Right:
						break;
					default:
						break;
				}
			}
		}

		private void CardButton2_Click_1(object sender, System.EventArgs eventarg)
		{
			if (eventarg is MouseEventArgs)
			{
				switch (((MouseEventArgs)eventarg).Button)
				{
					case MouseButtons.Left:
						m_LMenu.CardButton2_Click();
						break;
					case MouseButtons.Right:
						break;
					default:
						break;
				}
			}
		}

		private void CardButton3_Click_1(object sender, System.EventArgs eventarg)
		{
			if (eventarg is MouseEventArgs)
			{
				switch (((MouseEventArgs)eventarg).Button)
				{
					case MouseButtons.Left:
						m_LMenu.CardButton3_Click();
						break;
					case MouseButtons.Right:
						break;
					default:
						break;
				}
			}
		}

		private void CardButton4_Click_1(object sender, System.EventArgs eventarg)
		{
			if (eventarg is MouseEventArgs)
			{
				switch (((MouseEventArgs)eventarg).Button)
				{
					case MouseButtons.Left:
						m_LMenu.CardButton4_Click();
						break;
					case MouseButtons.Right:
						break;
					default:
						break;
				}
			}
		}

		private void CardButton5_Click_1(object sender, System.EventArgs eventarg)
		{
			if (eventarg is MouseEventArgs)
			{
				switch (((MouseEventArgs)eventarg).Button)
				{
					case MouseButtons.Left:
						m_LMenu.CardButton5_Click();
						break;
					case MouseButtons.Right:
						break;
					default:
						break;
				}
			}
		}

		private void CardButton6_Click_1(object sender, System.EventArgs eventarg)
		{
			if (eventarg is MouseEventArgs)
			{
				switch (((MouseEventArgs)eventarg).Button)
				{
					case MouseButtons.Left:
						m_LMenu.CardButton6_Click();
						break;
					case MouseButtons.Right:
						break;
					default:
						break;
				}
			}
		}

		private void CardButton7_Click_1(object sender, System.EventArgs eventarg)
		{
			if (eventarg is MouseEventArgs)
			{
				switch (((MouseEventArgs)eventarg).Button)
				{
					case MouseButtons.Left:
						m_LMenu.CardButton7_Click();
						break;
					case MouseButtons.Right:
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Same pattern for the CardMoreButton slot, where a left click calls CardButton8_Click.
		/// </summary>
		private void CardButton8_Click_1(object sender, System.EventArgs eventarg)
		{
			if (eventarg is MouseEventArgs)
			{
				switch (((MouseEventArgs)eventarg).Button)
				{
					case MouseButtons.Left:
						m_LMenu.CardButton8_Click();
						break;
					case MouseButtons.Right:
						break;
					default:
						break;
				}
			}
		}

	}

}
