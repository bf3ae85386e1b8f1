using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using LogWrapper;

namespace AppMainPlatform
{
	/// <summary>
	/// テキストメッセージをすべて表示するメッセージクラス.
	/// </summary>
	public class MsgInformation : MessageBase
	{
		/// <summary>
		/// Icon label that is shown next to the message text. The image for it comes from the form
		/// resources.
		/// </summary>
		private System.Windows.Forms.Label m_lblSymbol;

		/// <summary>
		/// 必要なデザイナ変数.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Constructor

		/// <summary>
		/// コンストラクタ.
		/// </summary>
		/// <param name="platform">プラットフォームクラスのインスタンス.</param>
		/// <param name="events">イベントクラスのインスタンス.</param>
		/// <param name="info">メッセージ情報.</param>
		public MsgInformation( Platform platform, EventCollection events , MessageInfo info ) : base( platform, events, info )
		{
			//
			// Windows フォーム デザイナ サポートに必要です
			//
			InitializeComponent();

			// VerUP(9)-ViewMessage_Color
			MessageType = "INFO";
			// VerUP(9)-ViewMessage_Color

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
		public MsgInformation( Platform platform, EventCollection events, MessageInfo info, System.Windows.Forms.Form ParentDialog )
			: base( platform, events, info, ParentDialog )
		{
			InitializeComponent();
			MessageType = "INFO";

			if( info != null )
			{
				SetMessage( info );
			}
		}
		#endregion

		#region 内部メソッド

		/// <summary>
		/// リソースの後始末を行う
		/// </summary>
		/// <param name="disposing">マネージド リソースは破棄。アンマネージド リソースは破棄しない場合は true、それ以外の場合は  false。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MsgInformation));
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
			this.m_lblSymbol.TabIndex = 3;
			//
			// MsgInformation
			//
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 16);
			this.ClientSize = new System.Drawing.Size(400, 128);
			this.Controls.Add(this.m_lblSymbol);
			this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.Name = "MsgInformation";
			this.Controls.SetChildIndex(this.m_lblIcon, 0);
			this.Controls.SetChildIndex(this.m_lblSymbol, 0);
			this.ResumeLayout(false);

		}
		#endregion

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
					// Closing is refused while the dialog is still being created, unless the
					// platform is shutting down. Every other close clears CurrentMsg so that the
					// platform no longer refers to this window.
					e.Cancel = true;
				}
			}

			base.OnClosing (e);
		}

		/// <summary>
		/// キー処理.
		/// </summary>
		/// <param name="keyData">イベント データ.</param>
		/// <returns>キーを処理された場合は True.</returns>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// The base handler runs before the key is forwarded to the event collection, so the
			// key is seen before the message is hidden.
			bool bResult = base.ProcessDialogKey (keyData);

			if( SaEvents != null )
			{
				// The key goes on from here alone: the KeyDown handler SaBaseDialog set would hand it on again.
				KeyDown -= new KeyEventHandler( SaEvents.KeyEvent );
				// 非表示にする前にキーイベント受理.
				SaEvents.KeyEvent( this, new KeyEventArgs( keyData ) );
			}

			return bResult;
		}

		#region Virtual Interface

		/// <summary>
		/// キー入力通知
		/// </summary>
		/// <param name="key">キー情報</param>
		public override void KeyEvents( System.Windows.Forms.Keys key )
		{
			base.KeyEvents(key);

			// Any key that reaches this method closes the information message.
			Close();
		}

		/// <summary>
		/// マウスホイールが回転したときの処理
		/// </summary>
		/// <param name="sender">イベントの引き金</param>
		/// <param name="eventarg">マウス情報</param>
		public override void OnMouseWheel( System.Object sender, System.Windows.Forms.MouseEventArgs eventarg )
		{
			// The wheel closes the message only when RemoteLocalStatus is 0.
			if( (int)SaPlatform.RemoteLocalStatus == 0 )
			{
				Close();
			}
		}

		/// <summary>
		/// このフォームが別のアプリケーションで最前面に上がったときの処理
		/// </summary>
		/// <param name="e">一般的なイベント</param>
		protected override void OnDeactivate(EventArgs e)
		{
			// Losing focus dismisses the message.
			base.OnDeactivate (e);

			// 画面を閉じる
			MessageClose();
		}

		/// <summary>
		/// サブ画面を閉じる通知
		/// </summary>
		/// <param name="param">パラメータ STRING</param>
		protected override void OnCloseSubWnd(string param)
		{
			base.OnCloseSubWnd (param);

			// "デフォルトの設定に戻すか"ダイアログ。
			if( param.CompareTo( "SUBWND" ) == 0 )
			{
				Close();
			}
			// エラーメッセージ表示系ダイアログ。
			else if( param.CompareTo( "ERRDLG" ) == 0 &&
					 SaPlatform.SaPopupMsgMode == PopupMsgMode.IMP )
			{
				Close();
			}
		}
		#endregion
	}
}
