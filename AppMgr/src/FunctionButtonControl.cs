/*
 * Builds a narrow side panel with a title background, a date label and eight function buttons
 * stacked vertically, all filled in from a menu definition. SetMenu writes the menu title and page
 * text to the title background. It then walks button IDs 0 to 7, and for each one
 * SetFunctionButton finds the button through the array built by CreateButtonArray and applies the
 * name, image, disabled flag and visibility read from MenuInfo_AppMgr. A left click on a button is
 * forwarded to the matching FunctionButtonN_Click on the LaunchMenu given to the constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AppMainPlatform;

namespace AppMgr
{
	public sealed class FunctionButtonControl : AppMainPlatform.SaMenuBaseControl
	{
		/// <summary>
		/// Setting the title also pushes it to the title background's strAppliName, so the stored
		/// value and the one on screen stay the same.
		/// </summary>
		public string strTitle
		{
			set
			{
				m_AppliTitle = value;
				m_TitleBase.strAppliName = value;
			}
			get
			{
				return m_AppliTitle;
			}
		}
		public string BitmapName
		{
			set
			{
				m_MenuAppliBitmapName = value;
			}
		}

		#region Componet生成コード
		/// <summary>
		/// The buttons are 98 wide and 61 high and sit at x 6, starting at y 40 and stepping by 61
		/// (40, 101, ..., 467). The last one ends at 528, inside the 533-high panel.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FunctionButtonControl));
			this.m_TitleBase = new ButtonControlLibrary.TitleBG();
			this.functionButton1 = new ButtonControlLibrary.FunctionButton();
			this.functionButton2 = new ButtonControlLibrary.FunctionButton();
			this.functionButton3 = new ButtonControlLibrary.FunctionButton();
			this.functionButton4 = new ButtonControlLibrary.FunctionButton();
			this.functionButton5 = new ButtonControlLibrary.FunctionButton();
			this.functionButton6 = new ButtonControlLibrary.FunctionButton();
			this.functionButton7 = new ButtonControlLibrary.FunctionButton();
			this.functionButton8 = new ButtonControlLibrary.FunctionButton();
			this.m_lblDate = new ButtonControlLibrary.DateLabel();
			this.SuspendLayout();
			//
			// m_TitleBase
			//
			this.m_TitleBase.BackColor = System.Drawing.Color.White;
			this.m_TitleBase.bmpBackImage = ((System.Drawing.Bitmap)(resources.GetObject("m_TitleBase.bmpBackImage")));
			this.m_TitleBase.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_TitleBase.Location = new System.Drawing.Point(0, 0);
			this.m_TitleBase.Name = "m_TitleBase";
			this.m_TitleBase.Size = new System.Drawing.Size(104, 533);
			this.m_TitleBase.strAppliName = null;
			this.m_TitleBase.StringColor = System.Drawing.Color.Black;
			this.m_TitleBase.strMenuTitle = null;
			this.m_TitleBase.strPage = null;
			this.m_TitleBase.TabIndex = 0;
			this.m_TitleBase.Text = "titleBG1";
			//
			// functionButton1
			//
			this.functionButton1.AddImage = null;
			this.functionButton1.AddImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.functionButton1.BackColor = System.Drawing.Color.White;
			this.functionButton1.btnStatus = ButtonControlLibrary.FunctionButton.ButtonStatus.ENABLE;
			this.functionButton1.DispStringType = ButtonControlLibrary.FunctionButton.StringTypeEnum.StringType1;
			this.functionButton1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.functionButton1.ForeColor = System.Drawing.Color.Black;
			this.functionButton1.IcnButtonType = ButtonControlLibrary.FunctionButton.ButtonTypeEnum.TypeNormal;
			this.functionButton1.Location = new System.Drawing.Point(6, 40);
			this.functionButton1.Name = "functionButton1";
			this.functionButton1.RedrawFlag = true;
			this.functionButton1.SelectIndex = 0;
			this.functionButton1.Size = new System.Drawing.Size(98, 61);
			this.functionButton1.StringColor = System.Drawing.Color.Empty;
			this.functionButton1.TabIndex = 1;
			this.functionButton1.TabStop = false;
			this.functionButton1.Text = "F1";
			this.functionButton1.Click += new EventHandler(this.functionButton1_Click_1);
			//
			// functionButton2
			//
			this.functionButton2.AddImage = null;
			this.functionButton2.AddImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.functionButton2.BackColor = System.Drawing.Color.White;
			this.functionButton2.btnStatus = ButtonControlLibrary.FunctionButton.ButtonStatus.ENABLE;
			this.functionButton2.DispStringType = ButtonControlLibrary.FunctionButton.StringTypeEnum.StringType1;
			this.functionButton2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.functionButton2.ForeColor = System.Drawing.Color.Black;
			this.functionButton2.IcnButtonType = ButtonControlLibrary.FunctionButton.ButtonTypeEnum.TypeNormal;
			this.functionButton2.Location = new System.Drawing.Point(6, 101);
			this.functionButton2.Name = "functionButton2";
			this.functionButton2.RedrawFlag = true;
			this.functionButton2.SelectIndex = 0;
			this.functionButton2.Size = new System.Drawing.Size(98, 61);
			this.functionButton2.StringColor = System.Drawing.Color.Empty;
			this.functionButton2.TabIndex = 2;
			this.functionButton2.TabStop = false;
			this.functionButton2.Text = "F2";
			this.functionButton2.Click += new EventHandler(this.functionButton2_Click_1);
			//
			// functionButton3
			//
			this.functionButton3.AddImage = null;
			this.functionButton3.AddImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.functionButton3.BackColor = System.Drawing.Color.White;
			this.functionButton3.btnStatus = ButtonControlLibrary.FunctionButton.ButtonStatus.ENABLE;
			this.functionButton3.DispStringType = ButtonControlLibrary.FunctionButton.StringTypeEnum.StringType1;
			this.functionButton3.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.functionButton3.ForeColor = System.Drawing.Color.Black;
			this.functionButton3.IcnButtonType = ButtonControlLibrary.FunctionButton.ButtonTypeEnum.TypeNormal;
			this.functionButton3.Location = new System.Drawing.Point(6, 162);
			this.functionButton3.Name = "functionButton3";
			this.functionButton3.RedrawFlag = true;
			this.functionButton3.SelectIndex = 0;
			this.functionButton3.Size = new System.Drawing.Size(98, 61);
			this.functionButton3.StringColor = System.Drawing.Color.Empty;
			this.functionButton3.TabIndex = 3;
			this.functionButton3.TabStop = false;
			this.functionButton3.Text = "F3";
			this.functionButton3.Click += new EventHandler(this.functionButton3_Click_1);
			//
			// functionButton4
			//
			this.functionButton4.AddImage = null;
			this.functionButton4.AddImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.functionButton4.BackColor = System.Drawing.Color.White;
			this.functionButton4.btnStatus = ButtonControlLibrary.FunctionButton.ButtonStatus.ENABLE;
			this.functionButton4.DispStringType = ButtonControlLibrary.FunctionButton.StringTypeEnum.StringType1;
			this.functionButton4.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.functionButton4.ForeColor = System.Drawing.Color.Black;
			this.functionButton4.IcnButtonType = ButtonControlLibrary.FunctionButton.ButtonTypeEnum.TypeNormal;
			this.functionButton4.Location = new System.Drawing.Point(6, 223);
			this.functionButton4.Name = "functionButton4";
			this.functionButton4.RedrawFlag = true;
			this.functionButton4.SelectIndex = 0;
			this.functionButton4.Size = new System.Drawing.Size(98, 61);
			this.functionButton4.StringColor = System.Drawing.Color.Empty;
			this.functionButton4.TabIndex = 4;
			this.functionButton4.TabStop = false;
			this.functionButton4.Text = "F4";
			this.functionButton4.Click += new EventHandler(this.functionButton4_Click_1);
			//
			// functionButton5
			//
			this.functionButton5.AddImage = null;
			this.functionButton5.AddImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.functionButton5.BackColor = System.Drawing.Color.White;
			this.functionButton5.btnStatus = ButtonControlLibrary.FunctionButton.ButtonStatus.ENABLE;
			this.functionButton5.DispStringType = ButtonControlLibrary.FunctionButton.StringTypeEnum.StringType1;
			this.functionButton5.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.functionButton5.ForeColor = System.Drawing.Color.Black;
			this.functionButton5.IcnButtonType = ButtonControlLibrary.FunctionButton.ButtonTypeEnum.TypeNormal;
			this.functionButton5.Location = new System.Drawing.Point(6, 284);
			this.functionButton5.Name = "functionButton5";
			this.functionButton5.RedrawFlag = true;
			this.functionButton5.SelectIndex = 0;
			this.functionButton5.Size = new System.Drawing.Size(98, 61);
			this.functionButton5.StringColor = System.Drawing.Color.Empty;
			this.functionButton5.TabIndex = 5;
			this.functionButton5.TabStop = false;
			this.functionButton5.Text = "F5";
			this.functionButton5.Click += new EventHandler(this.functionButton5_Click_1);
			//
			// functionButton6
			//
			this.functionButton6.AddImage = null;
			this.functionButton6.AddImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.functionButton6.BackColor = System.Drawing.Color.White;
			this.functionButton6.btnStatus = ButtonControlLibrary.FunctionButton.ButtonStatus.ENABLE;
			this.functionButton6.DispStringType = ButtonControlLibrary.FunctionButton.StringTypeEnum.StringType1;
			this.functionButton6.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.functionButton6.ForeColor = System.Drawing.Color.Black;
			this.functionButton6.IcnButtonType = ButtonControlLibrary.FunctionButton.ButtonTypeEnum.TypeNormal;
			this.functionButton6.Location = new System.Drawing.Point(6, 345);
			this.functionButton6.Name = "functionButton6";
			this.functionButton6.RedrawFlag = true;
			this.functionButton6.SelectIndex = 0;
			this.functionButton6.Size = new System.Drawing.Size(98, 61);
			this.functionButton6.StringColor = System.Drawing.Color.Empty;
			this.functionButton6.TabIndex = 6;
			this.functionButton6.TabStop = false;
			this.functionButton6.Text = "F6";
			this.functionButton6.Click += new EventHandler(this.functionButton6_Click_1);
			//
			// functionButton7
			//
			this.functionButton7.AddImage = null;
			this.functionButton7.AddImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.functionButton7.BackColor = System.Drawing.Color.White;
			this.functionButton7.btnStatus = ButtonControlLibrary.FunctionButton.ButtonStatus.ENABLE;
			this.functionButton7.DispStringType = ButtonControlLibrary.FunctionButton.StringTypeEnum.StringType1;
			this.functionButton7.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.functionButton7.ForeColor = System.Drawing.Color.Black;
			this.functionButton7.IcnButtonType = ButtonControlLibrary.FunctionButton.ButtonTypeEnum.TypeNormal;
			this.functionButton7.Location = new System.Drawing.Point(6, 406);
			this.functionButton7.Name = "functionButton7";
			this.functionButton7.RedrawFlag = true;
			this.functionButton7.SelectIndex = 0;
			this.functionButton7.Size = new System.Drawing.Size(98, 61);
			this.functionButton7.StringColor = System.Drawing.Color.Empty;
			this.functionButton7.TabIndex = 7;
			this.functionButton7.TabStop = false;
			this.functionButton7.Text = "F7";
			this.functionButton7.Click += new EventHandler(this.functionButton7_Click_1);
			//
			// functionButton8
			//
			this.functionButton8.AddImage = null;
			this.functionButton8.AddImageRect = new System.Drawing.Rectangle(0, 0, 0, 0);
			this.functionButton8.BackColor = System.Drawing.Color.White;
			this.functionButton8.btnStatus = ButtonControlLibrary.FunctionButton.ButtonStatus.ENABLE;
			this.functionButton8.DispStringType = ButtonControlLibrary.FunctionButton.StringTypeEnum.StringType1;
			this.functionButton8.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.functionButton8.ForeColor = System.Drawing.Color.Black;
			this.functionButton8.IcnButtonType = ButtonControlLibrary.FunctionButton.ButtonTypeEnum.TypeNormal;
			this.functionButton8.Location = new System.Drawing.Point(6, 467);
			this.functionButton8.Name = "functionButton8";
			this.functionButton8.RedrawFlag = true;
			this.functionButton8.SelectIndex = 0;
			this.functionButton8.Size = new System.Drawing.Size(98, 61);
			this.functionButton8.StringColor = System.Drawing.Color.Empty;
			this.functionButton8.TabIndex = 8;
			this.functionButton8.TabStop = false;
			this.functionButton8.Text = "F8";
			this.functionButton8.Click += new EventHandler(this.functionButton8_Click_1);
			//
			// m_lblDate
			//
			this.m_lblDate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(63)))), ((int)(((byte)(63)))));
			this.m_lblDate.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.m_lblDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(176)))), ((int)(((byte)(176)))));
			this.m_lblDate.Location = new System.Drawing.Point(15, 6);
			this.m_lblDate.Name = "m_lblDate";
			this.m_lblDate.Size = new System.Drawing.Size(78, 24);
			this.m_lblDate.TabIndex = 12;
			this.m_lblDate.Text = "2009/05/14\n   21:40:56";
			this.m_lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// FunctionButtonControl
			//
			this.Controls.Add(this.m_lblDate);
			this.Controls.Add(this.functionButton8);
			this.Controls.Add(this.functionButton7);
			this.Controls.Add(this.functionButton6);
			this.Controls.Add(this.functionButton5);
			this.Controls.Add(this.functionButton4);
			this.Controls.Add(this.functionButton3);
			this.Controls.Add(this.functionButton2);
			this.Controls.Add(this.functionButton1);
			this.Controls.Add(this.m_TitleBase);
			this.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.Name = "FunctionButtonControl";
			this.Size = new System.Drawing.Size(104, 533);
			this.ResumeLayout(false);

		}
		#endregion

		#region 変数定義
		/// <summary>
		/// Receives left clicks; each button handler calls its own FunctionButtonN_Click on this
		/// object.
		/// </summary>
		private LaunchMenu m_LMenu;

		private string m_AppliTitle;

		private string m_MenuAppliBitmapName;
		#endregion

		/// <summary>
		/// Has eight slots, one per button. Slot i holds functionButton(i+1), so button ID 0 is F1
		/// and ID 7 is F8.
		/// </summary>
		private ButtonControlLibrary.FunctionButton[] m_ButtonArray =
			new ButtonControlLibrary.FunctionButton[8];
		#region コントロール

		private ButtonControlLibrary.TitleBG m_TitleBase;
		private ButtonControlLibrary.FunctionButton functionButton1;
		private ButtonControlLibrary.FunctionButton functionButton2;
		private ButtonControlLibrary.FunctionButton functionButton3;
		private ButtonControlLibrary.FunctionButton functionButton4;
		private ButtonControlLibrary.FunctionButton functionButton5;
		private ButtonControlLibrary.FunctionButton functionButton6;
		private ButtonControlLibrary.FunctionButton functionButton7;
		private ButtonControlLibrary.FunctionButton functionButton8;
		private ButtonControlLibrary.DateLabel m_lblDate;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion


		//コンストラクタ
		public FunctionButtonControl(AppMainPlatform.EventCollection events, LaunchMenu LMenu)
			: base(events, null)
		{
			// InitializeComponent has to run before CreateButtonArray. The array copies the button
			// fields, and before InitializeComponent runs those fields are still null.
			InitializeComponent();
			m_LMenu = LMenu;
			CreateButtonArray();
		}

		/// <summary>
		/// デストラクタ
		/// </summary>
		~FunctionButtonControl()
		{
			this.Dispose(false);
			GC.SuppressFinalize(this);
		}

		//*******************************************************************
		//機能：コンポーネント終了時用のメソッド（直接呼び出し用）
		//引数：disposing : 破棄の有無
		//戻値：
		//備考：
		//*******************************************************************
		public void Terminate(bool disposing)
		{
			this.Dispose(disposing);
		}
		//*******************************************************************
		//機能：コンポーネント破棄時用のメソッド
		//引数：disposing : 破棄の有無
		//戻値：
		//備考：
		//*******************************************************************
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// FunctionButtonコントロールの配列を作成
		/// </summary>
		private void CreateButtonArray()
		{
			// lCnt goes up after each store, filling slots 0 through 7 in F1-to-F8 order.
			long lCnt = 0;
			m_ButtonArray[lCnt++] = this.functionButton1;
			m_ButtonArray[lCnt++] = this.functionButton2;
			m_ButtonArray[lCnt++] = this.functionButton3;
			m_ButtonArray[lCnt++] = this.functionButton4;
			m_ButtonArray[lCnt++] = this.functionButton5;
			m_ButtonArray[lCnt++] = this.functionButton6;
			m_ButtonArray[lCnt++] = this.functionButton7;
			m_ButtonArray[lCnt++] = this.functionButton8;
		}
	

		/// <summary>
		/// ファンクションボタンにファンクションボタン定義リストの情報を設定
		/// </summary>
		/// <param name="buttonID">ファンクションボタンID</param>
		/// <param name="menu">ファンクションボタン定義リスト</param>
		public void SetFunctionButton(long buttonID, MenuInfo_AppMgr menu)
		{
			//ボタンIDから表示対象のボタンを取得
			ButtonControlLibrary.FunctionButton targetButtonControl = this.GetButtonFromID(buttonID);

			//ボタンIDから取得できなかったらNULL
			if (targetButtonControl == null)
				return;

			// Drawing is held off while the four setters below change the button, and turned back
			// on when they finish. The button is first reset to enabled and visible so that flags
			// left over from an earlier menu do not carry through.
			targetButtonControl.RedrawFlag = false;
			targetButtonControl.btnStatus = ButtonControlLibrary.FunctionButton.ButtonStatus.ENABLE;
			targetButtonControl.Visible = true;

			//ボタンタイトル表示
			this.SetButtonTitle(targetButtonControl, menu.GetButtonName(buttonID));
			//ボタンイメージ表示
			this.SetButtonImage(targetButtonControl, menu.GetButtonImage(buttonID));
			//ボタンの使用可/不可の判定
			this.SetButtonDisable(targetButtonControl, menu.GetButtonDisable(buttonID));
			//ボタンの表示/非表示の判定
			this.SetButtonVisible(targetButtonControl, menu.GetButtonVisible(buttonID));

			targetButtonControl.RedrawFlag = true;
		}

		/// <summary>
		/// ボタンIDから表示したいボタンコントロールを取得
		/// </summary>
		/// <param name="buttonID">ボタンID(0～)</param>
		/// <returns>表示したいボタンコントロール</returns>
		private ButtonControlLibrary.FunctionButton GetButtonFromID(long buttonID)
		{
			//引数の範囲判定
			if (buttonID < 0 || m_ButtonArray.Length <= buttonID)
				return null;

			// By this point buttonID is in the range 0 to 7, so the cast to int cannot lose any
			// value. For example, 8 or -1 returns null instead.
			return m_ButtonArray[(int)buttonID];
		}

		/// <summary>
		/// ボタンの初期化
		/// </summary>
		/// <param name="button">初期化するボタンコントロール</param>
		private void ClearButton(ButtonControlLibrary.FunctionButton button)
		{
			//表示文字列初期化
			button.Text = "";

			//アイコン種別初期化
			button.IcnButtonType = ButtonControlLibrary.FunctionButton.ButtonTypeEnum.TypeNormal;

			//表示／非表示 False 非表示
			button.Visible = false;
		}

		/// <summary>
		/// ボタンタイトルの表示
		/// </summary>
		/// <param name="button">表示するボタンコントロール</param>
		/// <param name="buttonName">ボタンタイトル文字列</param>
		private void SetButtonTitle(ButtonControlLibrary.FunctionButton button, string buttonName)
		{
			// A null name clears the text rather than leaving the previous label on the button.
			if (buttonName != null)
			{
				//ボタンタイトル設定
				button.Text = buttonName;
			}
			else
			{
				button.Text = "";
			}
		}

		/// <summary>
		/// ボタンイメージの表示
		/// </summary>
		/// <param name="button">表示するボタンコントロール</param>
		/// <param name="image">ボタンイメージ</param>
		private void SetButtonImage(ButtonControlLibrary.FunctionButton button, Image image)
		{
			// The image is placed 8 pixels from the left edge and centred vertically by integer
			// division. For example, on a 61-high button a 32-high image gets y = (61 - 32) / 2 =
			// 14.
			button.AddImage = image;
			if (image != null)
			{
				//アイコン表示
				button.AddImageRect = new System.Drawing.Rectangle(8, (button.Height - image.Height) / 2, image.Width, image.Height);
			}
			else
			{
				// With no image, an empty rectangle is used so that no icon area is left from an
				// earlier image.
				button.AddImageRect = new Rectangle(0, 0, 0, 0);
			}
		}

		/// <summary>
		/// ボタンの無効表示判定
		/// </summary>
		/// <param name="button">表示するボタンコントロール</param>
		/// <param name="flag">true/false</param>
		private void SetButtonDisable(ButtonControlLibrary.FunctionButton button, bool flag)
		{
			//ボタンの有効/無効判定
			if (flag == false)
			{
				// A false flag means the button is usable. Note that the flag says "disabled", not
				// "enabled".
				button.btnStatus = ButtonControlLibrary.FunctionButton.ButtonStatus.ENABLE;            // ボタン有効
			}
			else
			{
				// A true disable flag leaves the button visible but greyed out; whether it shows
				// at all is set separately by SetButtonVisible.
				button.btnStatus = ButtonControlLibrary.FunctionButton.ButtonStatus.DISABLE;           // ボタン無効
			}
		}

		/// <summary>
		/// ボタンの表示/非表示判定
		/// </summary>
		/// <param name="button">表示するボタンコントロール</param>
		/// <param name="flag">true/false</param>
		private void SetButtonVisible(ButtonControlLibrary.FunctionButton button, bool flag)
		{
			//ボタンの表示/非表示判定
			if (flag == false)
			{
				// This runs after SetButtonDisable, so a hidden button keeps whatever enabled or
				// disabled status was just set.
				button.Visible = false;            // ボタン表示しない
			}
			else
			{
				button.Visible = true;           // ボタン表示
			}
		}

		/// <summary>
		/// ボタン定義リストの情報を設定
		/// </summary>
		/// <param name="menu">メニュー定義リスト</param>
		public void SetMenu(MenuInfo_AppMgr menu)
		{
			//タイトルバー設定
			this.m_TitleBase.strMenuTitle = menu.menuTitle_AppMgr;

			// The page text appears only when there is more than one page. For example, PageN 2
			// and PageMax 3 give "2 of 3". One page or fewer leaves the text empty.
			if (1 < menu.PageMax_AppMgr)
			{
				//ページの切り替えがあるときだけページ指定を表示する
				this.m_TitleBase.strPage = menu.PageN_AppMgr.ToString() + " of " + menu.PageMax_AppMgr.ToString();
			}
			else
			{
				this.m_TitleBase.strPage = "";
			}

			// There are always exactly eight buttons here, matching the length of m_ButtonArray,
			// so every button is refreshed even if the menu defines fewer entries.
			long lCnt = 0;
			//ファンクションメニュー最大数分ループ
			while (lCnt < 8)
			{
				//ボタンに反映
				InvokeExtentions.InvokeIfRequired(this, () =>
				{
					// The lambda reads lCnt, the loop counter declared outside the loop, as the
					// button ID. SetFunctionButton returns without doing anything for IDs outside
					// 0 to 7.
					SetFunctionButton(lCnt, menu);
				});
				lCnt++;
			}
		}



		#region ファンクションボタンクリック処理
		//ボタンが押されたときの処理
		private void functionButton1_Click_1(object sender, EventArgs eventarg)
		{
			// Only clicks that carry MouseEventArgs are acted on. A Click raised with plain
			// EventArgs, such as one not coming from the mouse, does nothing.
			if (eventarg is System.Windows.Forms.MouseEventArgs)
			{
				MouseButtons EventButton = ((System.Windows.Forms.MouseEventArgs)eventarg).Button;
				// Only the left button opens the function. The right button and any other button
				// are ignored.
				if (EventButton == MouseButtons.Left)
				{
					m_LMenu.FunctionButton1_Click();
				}
				else if (EventButton == MouseButtons.Right)
				{
					//何もしない
				}
			}
		}

		//ボタンが押されたときの処理
		private void functionButton2_Click_1(object sender, EventArgs eventarg)
		{
			// Same handling as F1: only a left mouse click is passed on to LaunchMenu.
			if (eventarg is System.Windows.Forms.MouseEventArgs)
			{
				MouseButtons EventButton = ((System.Windows.Forms.MouseEventArgs)eventarg).Button;
				if (EventButton == MouseButtons.Left)
				{
					m_LMenu.FunctionButton2_Click();
				}
				else if (EventButton == MouseButtons.Right)
				{
					//何もしない
				}
			}
		}

		//ボタンが押されたときの処理
		private void functionButton3_Click_1(object sender, EventArgs eventarg)
		{
			// Same handling as F1, forwarding to FunctionButton3_Click.
			if (eventarg is System.Windows.Forms.MouseEventArgs)
			{
				MouseButtons EventButton = ((System.Windows.Forms.MouseEventArgs)eventarg).Button;
				if (EventButton == MouseButtons.Left)
				{
					m_LMenu.FunctionButton3_Click();
				}
				else if (EventButton == MouseButtons.Right)
				{
					//何もしない
				}
			}
		}

		//ボタンが押されたときの処理
		private void functionButton4_Click_1(object sender, EventArgs eventarg)
		{
			// Same handling as F1, forwarding to FunctionButton4_Click.
			if (eventarg is System.Windows.Forms.MouseEventArgs)
			{
				MouseButtons EventButton = ((System.Windows.Forms.MouseEventArgs)eventarg).Button;
				if (EventButton == MouseButtons.Left)
				{
					m_LMenu.FunctionButton4_Click();
				}
				else if (EventButton == MouseButtons.Right)
				{
					//何もしない
				}
			}
		}

		//ボタンが押されたときの処理
		private void functionButton5_Click_1(object sender, EventArgs eventarg)
		{
			// Same handling as F1, forwarding to FunctionButton5_Click.
			if (eventarg is System.Windows.Forms.MouseEventArgs)
			{
				MouseButtons EventButton = ((System.Windows.Forms.MouseEventArgs)eventarg).Button;
				if (EventButton == MouseButtons.Left)
				{
					m_LMenu.FunctionButton5_Click();
				}
				else if (EventButton == MouseButtons.Right)
				{
					//何もしない
				}
			}
		}

		//ボタンが押されたときの処理
		private void functionButton6_Click_1(object sender, EventArgs eventarg)
		{
			// Same handling as F1, forwarding to FunctionButton6_Click.
			if (eventarg is System.Windows.Forms.MouseEventArgs)
			{
				MouseButtons EventButton = ((System.Windows.Forms.MouseEventArgs)eventarg).Button;
				if (EventButton == MouseButtons.Left)
				{
					m_LMenu.FunctionButton6_Click();
				}
				else if (EventButton == MouseButtons.Right)
				{
					//何もしない
				}
			}
		}

		//ボタンが押されたときの処理
		private void functionButton7_Click_1(object sender, EventArgs eventarg)
		{
			// Same handling as F1, forwarding to FunctionButton7_Click.
			if (eventarg is System.Windows.Forms.MouseEventArgs)
			{
				MouseButtons EventButton = ((System.Windows.Forms.MouseEventArgs)eventarg).Button;
				if (EventButton == MouseButtons.Left)
				{
					m_LMenu.FunctionButton7_Click();
				}
				else if (EventButton == MouseButtons.Right)
				{
					//何もしない
				}
			}
		}

		//ボタンが押されたときの処理
		private void functionButton8_Click_1(object sender, EventArgs eventarg)
		{
			// Same handling as F1, forwarding to FunctionButton8_Click for the bottom button.
			if (eventarg is System.Windows.Forms.MouseEventArgs)
			{
				MouseButtons EventButton = ((System.Windows.Forms.MouseEventArgs)eventarg).Button;
				if (EventButton == MouseButtons.Left)
				{
					m_LMenu.FunctionButton8_Click();
				}
				else if (EventButton == MouseButtons.Right)
				{
					//何もしない
				}
			}
		}
		#endregion
	}
}
