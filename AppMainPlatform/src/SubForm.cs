using System;
using System.Windows.Forms;

namespace AppMainPlatform
{
	/// <summary>
	/// フォーム情報
	/// </summary>
	public class SubForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// メインフォーム
		/// </summary>
		private Platform m_Platform;
		/// <summary>
		/// イベント管理部
		/// </summary>
		protected EventCollection m_Events = null;
		/// <summary>
		/// カードボタン
		/// </summary>
		private CardButtonControl m_CardButtonControl;
		/// <summary>
		/// カードボタンプロパティ
		/// </summary>
		public CardButtonControl CardButton
		{
			get { return m_CardButtonControl; }
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SubForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要
			//
			InitializeComponent();
			SetStyle( ControlStyles.Selectable, false );
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="events">イベント管理部</param>
		/// <param name="platform">メインフォーム</param>
		public SubForm( EventCollection events, Platform platform )
		{
			// デザイナサポートのため、InitializeComponentを呼び出す.
			InitializeComponent();

			// Must be set before Initialize, because the card button control is built from
			// m_Events and m_Platform.
			m_Platform = platform;

			// インスタンス生成時にパラメータから受け継いだイベント管理部を記憶しておく
			m_Events = events;

			//フォームを初期化
			Initialize();

			// フォームを選択不可に設定
			SetStyle( ControlStyles.Selectable, false );
		}
		/// <summary>
		/// 使用されているすべてのリソースをクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// フォームを初期化
		/// </summary>
		private void Initialize()
		{
			// KeyDownイベントの登録
			KeyDown += new System.Windows.Forms.KeyEventHandler( SubForm_KeyDown );

			//カードボタン
			m_CardButtonControl = new CardButtonControl( m_Events, m_Platform );
			// Keeps the buttons out of the tab order.
			m_CardButtonControl.TabStop = false;
			Controls.Add( m_CardButtonControl );
		}

		/// <summary>
		/// ファンクションボタン情報を格納
		/// </summary>
		/// <param name="buttonID">ボタンID</param>
		/// <param name="buttonInfo">ボタン情報</param>
		public void SetFunctionButton( long buttonID, ButtonInfo buttonInfo )
		{
			// Needs the two-argument constructor; the designer constructor leaves the control
			// null.
			m_CardButtonControl.SetFunctionButton( buttonID, buttonInfo );
		}

		/// <summary>
		/// キーダウンイベント
		/// </summary>
		/// <param name="sender">メソッドを具現しているオブジェクト</param>
		/// <param name="eventArg">イベント引数</param>
		private void SubForm_KeyDown( object sender, System.Windows.Forms.KeyEventArgs eventArg)
		{
			// KeyPreview is on, so keys reach this handler before the card buttons and are passed
			// to the main window.
			m_Platform.OnAppKeyDown( sender, eventArg );
		}
		/// <summary>
		///マウスホイールイベント
		/// </summary>
		/// <param name="e">イベント引数</param>
		protected override void OnMouseWheel( MouseEventArgs e )
		{
			// The main window handles the wheel first; base then raises MouseWheel for any other
			// handlers.
			m_Platform.OnAppMouseWheel( this, e );
			base.OnMouseWheel( e );

		}
		/// <summary>
		/// アクティブ化イベント
		/// </summary>
		/// <param name="sender">メソッドを具現しているオブジェクト</param>
		/// <param name="eventArg">イベント引数</param>
		private void SubForm_Activated( object sender, System.EventArgs eventArg )
		{
			//メインフォームをアクティブにする
			m_Platform.Activate();
		}
		#region メインフォーム連動処理

		/// <summary>
		/// メインフォームの最大化・最小化に連動して表示・非表示を切り替える
		/// </summary>
		/// <param name="MaxMinFlg">表示する場合true</param>
		public void MaxMinInterlockingMovement(bool MaxMinFlg)
		{
			if (MaxMinFlg)
			{
				// The window has no border, so this client size is also its outer size; setting it
				// before Show restores the fixed strip size.
				ClientSize = new System.Drawing.Size(800, 67);
				Show();
			}
			else
			{
				Hide();
			}
		}

		#endregion

		/// <summary>
		/// フォームのサイズ変更イベント
		/// </summary>
		/// <param name="e">イベント引数</param>
		protected override void OnSizeChanged(EventArgs e)
		{
			// Any resize snaps the window back to 800x67 at (0, 533); 533 + 67 = 600, so the strip
			// fills the bottom rows of an 800-wide, 600-high area.
			this.Location = new System.Drawing.Point(0, 533);
			this.Size = new System.Drawing.Size(800, 67);
		}

		/// <summary>Appイネーブル変更イベント</summary>
		/// <param name="bEnabled">イネーブルかどうか</param>
		public void OnAppEnableChangeEvent(bool bEnabled)
		{
			// The card button control is only touched through this call, so callers on any thread
			// can change it.
			InvokeExtentions.BeginInvokeIfRequired(this, new Action(() =>
			{
				this.m_CardButtonControl.Enabled = bEnabled;
			}));
		}

		/// <summary>
		/// AppMgrのDisplaySettingChangedイベントのハンドラ
		/// </summary>
		/// <param name="sender">イベント送出者</param>
		/// <param name="e">イベント引数</param>
		public void OnDisplaySettingChanged( object sender, EventArgs e )
		{
			// 背景画像の変更という特殊な処理はありません。
			// 変更が必要なのはレイアウトのみです。

			// 表示の座標
			this.Location = new System.Drawing.Point( 0, 533 );

			// 表示画面サイズ
			this.Size = new System.Drawing.Size( 800, 67 );
		}

		/// <summary>
		/// デザイナ サポート
		/// </summary>
		private void InitializeComponent()
		{
			AutoScale = false;
			AutoScaleBaseSize = new System.Drawing.Size( 10, 21 );
			ClientSize = new System.Drawing.Size( 800, 67 );
			BackColor = System.Drawing.Color.Black;
			Font = new System.Drawing.Font( "MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)) );
			ForeColor = System.Drawing.Color.White;
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			ImeMode = System.Windows.Forms.ImeMode.Disable;
			KeyPreview = true;
			Location = new System.Drawing.Point( 0, 533 );
			Name = "SubForm";
			ShowInTaskbar = false;
			SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			Activated += new System.EventHandler( SubForm_Activated );
		}
	}
}
