/*
 * A notice dialog without a close button that can close itself. Showing it disables application
 * input and the context menu. When Time is positive, a Windows Forms timer closes it after that
 * many milliseconds. Time must be set, through the four-argument constructor or the property,
 * before DisplayMessage reads it. The timer tick re-enables application input and calls
 * MessageClose. OnClosed re-enables the context menu and releases any timer still running. Key
 * input and deactivation only forward to the base here.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AppMainPlatform
{
	/// <summary>
	/// テキストメッセージをすべて表示するメッセージクラス.
	/// </summary>
	public class MsgNotice : MessageBase
	{
		#region Member

		// Noticeは「閉じる(Delete)」ボタンはいらない
		private System.Windows.Forms.Label m_lblSymbol;
		/// <summary>
		/// Created for each display by DisplayMessage and released by the tick or OnClosed. It is
		/// null whenever no countdown is running.
		/// </summary>
		private System.Windows.Forms.Timer m_CloseTimer = null;
		/// <summary>
		/// Milliseconds, used as Timer.Interval. The default of -1, or 0, keeps the notice open
		/// until it is closed another way.
		/// </summary>
		private int m_nTime = -1;	// 消えるまでの時間

		/// <summary>
		/// 消えるまでの時間.
		/// </summary>
		public int Time
		{
			get	{ return m_nTime; }
			set	{ m_nTime = value; }
		}

		#endregion

		#region 

		/// <summary>
		/// コンストラクタ.
		/// </summary>
		/// <param name="platform">プラットフォームクラスのインスタンス</param>
		/// <param name="events">イベントクラスのインスタンス</param>
		/// <param name="info">メッセージ情報</param>
		public MsgNotice( Platform platform, EventCollection events , MessageInfo info ) : base( platform, events, info )
		{
			//
			// Windows フォーム デザイナ サポートに必要です
			//
			InitializeComponent();
			this.ContextMenu = null;				// ポップアップメニューしない

			// VerUP(9)-ViewMessage_Color
			MessageType = "NOTICE";
			// VerUP(9)-ViewMessage_Color
			BtnClose.Visible = false;
			
			if( info != null )
			{
				SetMessage( info );
			}
		}
		/// <summary>
		/// Same as the three-argument form, but also sets the countdown.
		/// </summary>
		public MsgNotice( Platform platform, EventCollection events , MessageInfo info, int nTime ) : base( platform, events, info )
		{
			//
			// Windows フォーム デザイナ サポートに必要です
			//
			InitializeComponent();
			m_nTime = nTime;
			this.ContextMenu = null;				// ポップアップメニューしない

			// VerUP(9)-ViewMessage_Color
			MessageType = "NOTICE";
			// VerUP(9)-ViewMessage_Color
			BtnClose.Visible = false;
			
			if( info != null )
			{
				SetMessage( info );
			}
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="platform">プラットフォームクラスのインスタンス</param>
		/// <param name="events">イベントクラスのインスタンス</param>
		/// <param name="info">メッセージ情報</param>
		/// <param name="ParentDialog">親ダイアログ</param>
		public MsgNotice( Platform platform, EventCollection events, MessageInfo info, System.Windows.Forms.Form ParentDialog )
			: base( platform, events, info, ParentDialog )
		{
			InitializeComponent();
			this.ContextMenu = null;				// ポップアップメニューしない

			// VerUP(9)-ViewMessage_Color
			MessageType = "NOTICE";
			// VerUP(9)-ViewMessage_Color
			BtnClose.Visible = false;

			if( info != null )
			{
				SetMessage( info );
			}
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		///  コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MsgNotice));
			this.m_lblSymbol = new System.Windows.Forms.Label();
			this.SuspendLayout();
			//
			// m_lblIcon
			//
			this.m_lblIcon.Name = "m_lblIcon";
			//
			// m_lblSymbol
			//
			this.m_lblSymbol.Image = ((System.Drawing.Image)(resources.GetObject("m_lblSymbol.Image")));
			this.m_lblSymbol.Location = new System.Drawing.Point(16, 38);
			this.m_lblSymbol.Name = "m_lblSymbol";
			this.m_lblSymbol.Size = new System.Drawing.Size(32, 32);
			this.m_lblSymbol.TabIndex = 20;
			//
			// MsgNotice
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 16);
			this.ClientSize = new System.Drawing.Size(400, 128);
			this.Controls.Add(this.m_lblSymbol);
			this.Name = "MsgNotice";
			this.Controls.SetChildIndex(this.m_lblIcon, 0);
			this.Controls.SetChildIndex(this.m_lblSymbol, 0);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// ウィンドウ表示.
		/// </summary>
		public override void DisplayMessage()	
		{
			// コンテキストメニューOFF
			SaPlatform.RaiseAppEnableChangeEvent( false );
			// Application input and the context menu are both disabled before showing. OnClosed
			// re-enables only the context menu; application input is re-enabled on the timer path.
			SaPlatform.RaiseContextMenuEnableChangeEvent( false );

			// A timer left from an earlier display is stopped and disposed first, so repeated
			// calls never leave two countdowns running.
			if( m_CloseTimer != null )
			{
				m_CloseTimer.Stop();
				m_CloseTimer.Dispose();
				m_CloseTimer = null;
			}

			// メッセージウィンドを表示する
			base.DisplayMessage ();

			// The countdown starts after the base has shown the window; with m_nTime 3000 the tick
			// fires about three seconds later.
			if( m_nTime > 0 )
			{
				// 0秒以下が指定されたら残しっぱなし 
				m_CloseTimer = new System.Windows.Forms.Timer();
				m_CloseTimer.Tick += new System.EventHandler( OnCloseTimer );
				m_CloseTimer.Interval = m_nTime;
				m_CloseTimer.Enabled = true;
			}
		}


		/// <summary>
		/// アプリケーションの入力可能通知
		/// </summary>
		/// <param name="bEnabled">アプリケーションの入力状態</param>
		protected override void OnAppEnableChangeEvent( bool bEnabled )
		{
		}

		/// <summary>
		/// ウィンドウを閉じる際に呼ばれます。
		/// </summary>
		/// <param name="e"> イベント情報を格納する値が含まれている CancelEventArgs。</param>
		protected override void OnClosing(CancelEventArgs e)
		{
			// クリア要求無しに終了は チェック
			if( ! DialogCreating ||
				SaPlatform.SaRunStatus == RunStatus.SHUTDOWN )
			{
				// クリアして終了する
				SaPlatform.CurrentMsg = null;
			}
			else
			{
				// 終了しない
				if( DialogCreating )
				{
					// While DialogCreating is set and the platform is not shutting down, the close
					// is cancelled and CurrentMsg is kept.
					e.Cancel = true;
				}
			}

			base.OnClosing (e);
		}

		/// <summary>
		/// ウィンドウが破棄された場合に発生するイベント.
		/// </summary>
		/// <param name="e">一般的なイベント情報を格納するEventArgs.</param>
		protected override void OnClosed(System.EventArgs e)
		{
			// コンテキストメニューON
			SaPlatform.RaiseContextMenuEnableChangeEvent( true );

			// タイマー終了
			if( m_CloseTimer != null )
			{
				// Releases a countdown still running when the window closes by another route, so
				// the tick cannot fire on a closed window.
				m_CloseTimer.Stop();
				m_CloseTimer.Dispose();
				m_CloseTimer = null;
			}

			base.OnClosed (e);
		}

		/// <summary>
		/// キー処理.
		/// </summary>
		/// <param name="keyData">イベント データ.</param>
		/// <returns>キーを処理された場合は True.</returns>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			bool bResult = base.ProcessDialogKey (keyData);

			return bResult;
		}

		#region Virtual Interface

		/// <summary>
		/// キー入力通知
		/// </summary>
		/// <param name="key">キー情報</param>
		public override void KeyEvents( System.Windows.Forms.Keys key )
		{
			// Unlike the timer, key input does not call Close here.
			base.KeyEvents(key);

		}

		/// <summary>
		/// タイマーの経過を通知
		/// </summary>
		/// <param name="sender">イベントの引き金</param>
		/// <param name="e">一般的なイベント</param>
		protected virtual void OnCloseTimer(System.Object sender, System.EventArgs e)
		{
			if( m_CloseTimer != null )
			{
				// Stopped before closing, so the tick cannot fire again while the window is going
				// away.
				m_CloseTimer.Stop();
				m_CloseTimer.Dispose();
				m_CloseTimer = null;
			}
			// The timer path is where application input is turned back on, before MessageClose.
			SaPlatform.RaiseAppEnableChangeEvent(true);

			// 画面を閉じる
			MessageClose();

		}

		/// <summary>
		/// このフォームが別のアプリケーションで最前面に上がったときの処理
		/// </summary>
		/// <param name="e">一般的なイベント</param>
		protected override void OnDeactivate(EventArgs e)
		{
			// Deactivation does not close this notice.
			base.OnDeactivate (e);
		}

		#endregion
	}
}
