/*
 * Builds the message dialogs that sit on SaBaseDialog. MessageBase joins a MessageInfo into label
 * text, sizes itself by line count and shortens an over-wide remote command with an ellipsis.
 * MsgConfirm adds two buttons and a callback, MsgError passes keys on and closes on several
 * triggers, and MsgException shows a blocking dialog and then exits the application. SetMessage
 * runs SetDialogProperty, then AjustCmdWidth, then GetMessageString, and stops at the first
 * failure; subclasses override SetDialogProperty to place their buttons. DialogCreating is raised
 * during DisplayMessage so that OnClosing and MessageClose refuse to close mid-show, and OnLoad
 * and Dispose pair an "ON" and "OFF" notification through m_bAppMgrSwitch.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using static AppMainPlatform.LogWrapperPlatform;
using RemoteLocalStatus = AppMainPlatform.RemoteLocalType;

namespace AppMainPlatform
{
	/// <summary>
	/// メッセージダイアログ基底クラス
	/// </summary>
	public class MessageBase: SaBaseDialog
	{
		// カッコの定義
		protected const string PARENTHESIS_HEAD = "[";
		/// <summary>
		/// Head and tail are wrapped around the remote command both in AjustCmdWidth's width
		/// measurement and in GetMessageString's text, so the measured string matches the string
		/// shown.
		/// </summary>
		protected const string PARENTHESIS_TAIL = "]";

		/// <summary>
		/// Appended once after AjustCmdWidth has trimmed characters; the trimming loop measures
		/// with it included from the second pass on, so the final string still fits.
		/// </summary>
		protected const string ELLIPSIS = "...";
		
		// ダイアログの最大横幅
		protected const int MaxWidth = 800;

		// ダイアログの大きさ
		public enum DialogSmall
		{
			/// <summary>
			/// Client sizes in pixels; SetDialogProperty picks one of the three by line count and
			/// derives the label size from it.
			/// </summary>
			W = 400,
			H = 128,
		}
		public enum DialogMedium
		{
			W = 512,
			H = 192,
		}
		public enum DialogLarge
		{
			W = 608,
			H = 256,
		}

		// マージン
		[FlagsAttribute]
		public enum MsgLabelMargin
		{
			/// <summary>
			/// Used only as pixel numbers added together, never combined as flags. With Small and a
			/// 22-pixel title bar the label becomes 400 - (16 + 64) = 320 wide and 128 - (22 + 16 +
			/// 16) = 74 high, the same as the designer size; LEFT 64 leaves room for the 32-pixel
			/// symbol at x 16.
			/// </summary>
			TOP = 16,
			BOTTOM = 16,
			RIGHT = 16,
			LEFT = 64,
		}

		// コンポーネント
		private System.ComponentModel.Container components = null;

		// インフォメーション
		private Label m_lblInfomation;

		// 情報
		private MessageInfo m_Info;
		/// <summary>
		/// True only while DisplayMessage is inside Show and Refresh; OnClosing cancels, and
		/// MessageClose does nothing, while it is set.
		/// </summary>
		private bool m_bCreating;

		// 通知切替用
		bool m_bAppMgrSwitch;

		// プロパティ
		public Label lblInformation
		{
			get
			{
				return m_lblInfomation;
			}
			set
			{
				m_lblInfomation = value;
			}
		}

		/// <summary>
		/// Subclass constructors assign "ERROR" or "EXCEPTION" after the base constructor has reset
		/// it to empty.
		/// </summary>
		private string m_MessageType="";
		public string MessageType
		{
			get
			{
				return m_MessageType;
			}
			set
			{
				m_MessageType = value;
			}
		}

		/// <summary>
		/// Exposes the same guard that OnClosing and MessageClose test; setting it from outside
		/// also blocks closes.
		/// </summary>
		public bool DialogCreating
		{
			get
			{
				return m_bCreating;
			}
			set
			{
				m_bCreating = value;
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MessageBase()
		{
			// コントロールの初期化
			InitializeComponent();

			// ダイアログのIDを「MSG」とする
			DialogId = "MSG";
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="events"></param>
		public MessageBase( Platform platform, EventCollection events, MessageInfo info )
			: base( events, platform, (MenuInfo)null )
		{
			// コントロールの初期化
			InitializeComponent();

			// ダイアログのIDを「MSG」とする
			DialogId = "MSG";

			m_MessageType = "";

			// スタートアップポジションを中央に
			this.StartPosition = FormStartPosition.CenterScreen;

            // Hides the icon label and pins the title bar at (3,3), stretched to the form width
            // minus 6, a 3-pixel inset on each side. This must come before SetMessage, because
            // SetDialogProperty subtracts the bar's 22-pixel height when sizing the label.
            m_lblIcon.Visible = false;
            this.SaBaseTitleBar.Location = new Point(3, 3);
            this.SaBaseTitleBar.Size =new Size( this.Size.Width - 6, 22);

			// 表示内容を設定
			if ( info != null )
				SetMessage( info );
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="events"></param>
		public MessageBase( Platform platform, EventCollection events, MessageInfo info, Form ParentDialog )
			: base( events, platform, (MenuInfo)null, ParentDialog )
		{
			// コントロールの初期化
			InitializeComponent();

			m_MessageType = "";

			// スタートアップポジションを中央に
			this.StartPosition = FormStartPosition.CenterScreen;
            // Same title bar layout as the other overload, done before SetMessage so the bar's
            // height is in place for the label-size calculation.
            m_lblIcon.Visible = false;
            this.SaBaseTitleBar.Location = new Point(3, 3);
            this.SaBaseTitleBar.Size = new Size(this.Size.Width - 6, 22);
            
            // 表示内容を設定
			if ( info != null )
				SetMessage( info );
		}

		/// <summary>
		/// Sizing must come before AjustCmdWidth, because the trimming measures against the label
		/// width that SetDialogProperty has just set. AjustCmdWidth sets strRemoteCommand on the
		/// caller's own MessageInfo object, so the caller sees the shortened command afterwards.
		/// </summary>
		public void SetMessage( MessageInfo info )
		{
			// ダイアログのプロパティを設定
			if ( !SetDialogProperty( info ) )
				return;

			// コマンドが長すぎるか確認
			if ( !AjustCmdWidth( ref info ) )
				return;

			// メッセージを設定する
			string szMessage;
			// The text is built a second time after trimming so the label shows the shortened
			// command; the line count used for sizing came from the untrimmed text.
			if ( GetMessageString( info, out szMessage ) )
				m_lblInfomation.Text = szMessage;

			// 情報をコピーする
			m_Info = info;
		}

		#region " unmanaged code "

		/// <summary>
		/// リソースを開放
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Sends "OFF" only when OnLoad earlier sent "ON", AppMgrStat is still 0 and the
				// platform is not shutting down. The flag is cleared before sending, so a second
				// Dispose call does not send it again.
				if( (null != SaPlatform) &&		// プラットフォームから
					m_bAppMgrSwitch && 			// メッセージが出ている
					(0 == SaPlatform.AppMgrStat) &&	// AppMgr通信待ち状態で
					(SaPlatform.SaRunStatus != RunStatus.SHUTDOWN) ) // 終了中はない
				{
					// ダイアログ表示OFF
					SaPlatform.OutputEventLog(EventType.Dialog , SaPlatform.AppInfo.ShortName, "SendCmdErrDlg ---> OFF" );

					// メッセージを閉じるのでフラグを落とす
					m_bAppMgrSwitch = false;
					SaPlatform.AppSend.SendCmdErrDlg( "MGR" , "OFF" );
				}

				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_lblInfomation = new Label();
			this.SuspendLayout();
			// 
			// m_lblIcon
			// 
 
			this.m_lblIcon.Name = "m_lblIcon";
			// 
			// m_lblInfomation
			// 
			this.m_lblInfomation.Anchor = ( (AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right;
			this.m_lblInfomation.FlatStyle = FlatStyle.System;
			this.m_lblInfomation.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblInfomation.Location = new System.Drawing.Point(64, 38);
			this.m_lblInfomation.Name = "m_lblInfomation";
			this.m_lblInfomation.Size = new System.Drawing.Size(320, 74);
			this.m_lblInfomation.TabIndex = 0;
			this.m_lblInfomation.UseMnemonic = false;
			// 
			// MessageBase
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 16);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(400, 128);
			this.Controls.Add(this.m_lblInfomation);
			this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MessageBase";
			this.Text = "MessageBase";
			this.TopMost = true;
			this.Controls.SetChildIndex(this.m_lblIcon, 0);
			this.Controls.SetChildIndex(this.m_lblInfomation, 0);
			this.ResumeLayout(false);
		}
		#endregion

		
		/// <summary>
		/// Shows the form modelessly under a lock on this instance. DialogCreating is raised so
		/// that close requests arriving during Show and Refresh are cancelled, and Refresh forces a
		/// repaint before the flag drops.
		/// </summary>
		public virtual void DisplayMessage()
		{
			lock( this )
			{
				m_bCreating = true;
				base.Show();
				Refresh();
				m_bCreating = false;
			}
		}

		/// <summary>
		/// ダイアログロード時のイベント
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad( EventArgs e )
		{
			// 基本クラスの処理
			base.OnLoad( e );

			// 通知に表示されるメッセージを送信
			if(null != SaPlatform)
			{
				// The "ON" notice is sent only while m_bAppMgrSwitch is false, and setting the
				// flag tells Dispose that a matching "OFF" is owed; AppMgrStat must be 0 for
				// either notice to go out.
				if( (!m_bAppMgrSwitch)  &&	// メッセージがまだ出されていない
					(0 == SaPlatform.AppMgrStat) &&	// AppMgr通信待ち状態で
					(SaPlatform.SaRunStatus != RunStatus.SHUTDOWN) ) // 終了中はない
				{
					// ダイアログ表示ON
					SaPlatform.OutputEventLog(EventType.Dialog , SaPlatform.AppInfo.ShortName, "SendCmdErrDlg ---> ON" );
					SaPlatform.AppSend.SendCmdErrDlg( "MGR" , "ON" );

					// メッセージが出たのでフラグを立てる
					m_bAppMgrSwitch = true;
				}
				// Logs the final label text, with any bracketed command and additional message,
				// each time the dialog loads, whether or not the notice was sent.
				SaPlatform.OutputEventLog(EventType.Dialog , SaPlatform.AppInfo.ShortName, "Msg -> " + this.m_lblInfomation.Text );
			}
		}

		/// <summary>
		/// ダイアログクローズ直前のイベント
		/// </summary>
		/// <param name="e"></param>
		protected override void OnClosing( System.ComponentModel.CancelEventArgs e )
		{
			// 作成中でなければ、または終了中ならクローズする
			if( (false == m_bCreating) || (SaPlatform.SaRunStatus == RunStatus.SHUTDOWN) )
			{
				// A close while not creating, or any close during shutdown, goes on to the base
				// handler. Otherwise the close is cancelled and the base OnClosing is not called,
				// so its Closing handlers do not run.
				base.OnClosing( e );
				return;
			}

			// メッセージ作成中はクローズをキャンセルする
			e.Cancel = true;
		}

		#region " 継承先から呼ばれるメソッド "

		/// <summary>
		/// ダイアログのプロパティを設定する
		/// </summary>
		/// <param name="info"></param>
		protected virtual bool SetDialogProperty( MessageInfo info )
		{
			// 情報をセットする
			string szMsgString;
			long nLine;
			// A null info fails here, which makes SetMessage leave the dialog untouched.
			if ( !GetMessageString( info, out szMsgString, out nLine ) )
				return false;

			// メッセージの行数によって大きさをかえる
			int size_h=0, size_v=0;
			int inf_h, inf_v;
			// Up to 3 lines gives Small, 4 to 6 Medium and 7 to 9 Large; 10 or more returns false.
			// For example "[cmd]\r\nmsg\r\n\r\nadd" has three CRLF pairs, so 4 lines and Medium.
			if ( nLine <= 3 )
			{
				size_h = (int)(DialogSmall.W);
				size_v = (int)(DialogSmall.H);
			}
			else if ( (3<nLine) && (nLine<=6) )
			{
				size_h = (int)(DialogMedium.W);
				size_v = (int)(DialogMedium.H);
			}
			else if ( (6<nLine) && (nLine<=9) )
			{
				size_h = (int)(DialogLarge.W);
				size_v = (int)(DialogLarge.H);
			}
			else
				return false;

			// The label fills the client area less the side margins across, and less the title bar
			// and the top and bottom margins down. For Medium with a 22-pixel bar that is 512 - 80
			// = 432 by 192 - 54 = 138.
			inf_h = size_h - ((int)MsgLabelMargin.RIGHT + (int)MsgLabelMargin.LEFT);
			inf_v = size_v - ( SaBaseTitleBar.Size.Height + ((int)MsgLabelMargin.TOP + (int)MsgLabelMargin.BOTTOM) );

			// ApplicationName is Application.ProductName with everything up to the first dot
			// removed.
			this.Text = info.ApplicationName;
			this.ClientSize = new Size( size_h, size_v );
			this.m_lblInfomation.Size = new Size( inf_h, inf_v );

			return true;
		}

		/// <summary>
		/// コマンドの即時入力指示が長すぎる場合は別の表現をする
		/// </summary>
		/// <param name="info">ダイアログの情報オブジェクト</param>
		protected virtual bool AjustCmdWidth( ref MessageInfo info )
		{
			// Any exception while measuring or trimming is logged and turned into false, so
			// SetMessage stops before setting any text.
			try
			{
				// コントロールにAutoEllipsis機能がないので
				// コマンドの文字列を省略して表示する
				if( (null != info.strRemoteCommand) && 
					(0 != String.Compare(info.strRemoteCommand, "")) )
				{
					// コマンドの文字列をもとめる
					string szCmd = "";
					// Measures with the label's own font on a Graphics made from the label's
					// handle, so widths are in the label's pixels; reading Handle creates the
					// label's window if it does not exist yet.
					Graphics grIcon = Graphics.FromHwnd( this.m_lblInfomation.Handle );
					// Ceiling rounds the fractional width up, so a command that overflows by part
					// of a pixel still counts as too wide.
					float dwCmdWidth = (float)Math.Ceiling( grIcon.MeasureString(PARENTHESIS_HEAD + info.strRemoteCommand + PARENTHESIS_TAIL, this.m_lblInfomation.Font).Width );

					// 表示する最大文字列幅数を求める
					float dwCmdMax = this.m_lblInfomation.Width - 35;
					// The usable width is the label width less 35. When the bracketed command is
					// wider, the form grows by the overflow but not past MaxWidth, and the label,
					// anchored left and right, widens with it. For example, a 300-pixel command on
					// a 320-pixel label gives usable 285, overflow 15, and the form grows by 15.
					if( dwCmdMax < dwCmdWidth )
					{
						// 文字列のウィンドウ幅
						int nDiff = (int)dwCmdWidth - ((int)dwCmdMax);
						if( 0 < nDiff )
							this.Width = Math.Min( this.Width + nDiff, MaxWidth );
					}

					// Width再計算
					dwCmdMax = (float)(this.m_lblInfomation.Width - 35);

					// 文字列を省略して表示
					while( 0 < info.strRemoteCommand.Length )
					{
						// Each pass removes one trailing character and from then on measures with
						// "..." appended, stopping once the whole bracketed string fits. A command
						// that never fits ends empty and shows as just "...".
						if( dwCmdMax > grIcon.MeasureString(PARENTHESIS_HEAD + info.strRemoteCommand + szCmd + PARENTHESIS_TAIL, this.m_lblInfomation.Font).Width ) 
						{
							break;
						}
						info.strRemoteCommand = info.strRemoteCommand.Remove(info.strRemoteCommand.Length - 1 , 1);
						szCmd = ELLIPSIS;
					}
					// szCmd is still empty if the command fit on the first measurement, so nothing
					// is appended then.
					info.strRemoteCommand += szCmd;
				}
			}
			catch(Exception e)
			{
				SaPlatform.OutputEventLog(EventType.Dialog,this.ToString() , "AjustCmdWidth -> " + e.Message);
				return false;
			}
			return true;
		}


		/// <summary>
		/// インフォメーションに載せる文字列を抜き取る
		/// </summary>
		/// <param name="info"></param>
		/// <param name="szMsgString"></param>
		/// <returns></returns>
		protected virtual bool GetMessageString( MessageInfo info, out string szMsgString )
		{
			szMsgString = "";
			// 行数は必要ないので０を代入
			long nLine = 0;	
			// For callers that need only the text; the line count is thrown away.
			return GetMessageString( info, out szMsgString, out nLine );
		}

		/// <summary>
		/// インフォメーションに載せる文字列を抜き取る
		/// </summary>
		/// <param name="info"></param>
		/// <param name="szMsgString"></param>
		/// <returns></returns>
		protected virtual bool GetMessageString( MessageInfo info, out string szMsgString, out long nLine )
		{
			// Builds the text in this order: bracketed command with CRLF, main message, then a
			// blank line and the additional message. Null or empty parts are left out, and only a
			// null info returns false. For example, command "ABC" and message "Busy" give
			// "[ABC]\r\nBusy", which counts as 2 lines.
			string szMessage="";
			szMsgString = "";
			nLine = 0;

			// メッセージをセットする
			if ( info == null )
				return false;

			// 即時入力コマンド指示を設定
			if ( (0 != String.Compare(info.strRemoteCommand, "")) && (null != info.strRemoteCommand) )
				szMessage = PARENTHESIS_HEAD + info.strRemoteCommand + PARENTHESIS_TAIL + "\r\n";

			// メッセージ設定
			if( null != info.strMessage )
			{
				// A null main message adds nothing, so the text can end up empty; GetNumberOfLine
				// still counts empty text as one line.
				szMessage += info.strMessage;
			}

			// サブメッセージがあったら
			if ( (null != info.strAdditionalMessage) && (0 != String.Compare(info.strAdditionalMessage, "")) )
			{
				// Two CRLF pairs leave a blank line between the main and additional messages and
				// add two to the line count.
				szMessage += "\r\n\r\n";
				szMessage += info.strAdditionalMessage;
			}

			// 行数を取得して設定する
			nLine = GetNumberOfLine( szMessage );
			szMsgString = szMessage;

			return true;
		}

		/// <summary>
		/// メッセージの行数を戻す
		/// </summary>
		protected int GetNumberOfLine( string szMsgString )
		{
			// Counts one line plus one per break. CRLF pairs are removed and counted first, then
			// any remaining bare LF, so a pair is not counted twice. For example "a\r\nb\nc" gives
			// 1 + 1 + 1 = 3; a lone CR is not counted, and null gives 0.
			if ( szMsgString==null )
				return 0;
			
			// 先に改行で行数を決める
			int nLine = 1;						// 改行なくても1行ある
			while( true )
			{
				int nCRLF = szMsgString.IndexOf( "\r\n" );
				if ( nCRLF == -1 )
					break;
				// Removing the pair found is what lets the loop end; each pass searches again from
				// the start.
				szMsgString = szMsgString.Remove( nCRLF, 2 );	// ｒｎを消す
				nLine++;
			}

			// この後でLFを消す
			while( true )
			{
				int nLF = szMsgString.IndexOf( "\n" );
				if ( nLF == -1 )
					break;
				szMsgString = szMsgString.Remove( nLF, 1 );		// nを消す
				nLine++;
			}

			return nLine;
		}

		#endregion

		public override void KeyEvents( Keys key )
		{
			// 基本軸
			base.KeyEvents( key );
		}

		public override void OnMouseWheel( object sender, MouseEventArgs eventarg )
		{
            // 基本軸
            base.OnMouseWheel(sender, eventarg);
		}

		protected override void OnDeactivate(EventArgs e)
		{
			base.OnDeactivate(e);
		}

		/// <summary>
		/// Close requests routed through here are dropped while DialogCreating is set, in line with
		/// OnClosing's cancel during display.
		/// </summary>
		public override void MessageClose()
		{
			if ( DialogCreating == false )
				base.MessageClose();
		}

	}

	/// <summary>
	/// メッセージ情報クラス
	/// サポート状態 = A
	/// </summary>
	public class MessageInfo: System.ICloneable
	{
		// 表示する情報
		private string m_strMessage;
		// アプリケーション名
		private string m_strApplication;
		// ダイアログを閉じる時の情報
		private string m_strAdditionalMessage;
		// 遠隔指示を受け付けた時に表示する文字列
		private string m_strRemoteCommand;
		// メッセージ番号
		private long m_MsgCode;
		// 表示する情報
		public string strMessage
		{
			get
			{
				return m_strMessage;
			}
			set
			{
				m_strMessage = value;
			}
		}
		// ダイアログを閉じる時の情報
		public string strAdditionalMessage
		{
			get
			{
				return m_strAdditionalMessage;
			}
			set
			{
				m_strAdditionalMessage = value;
			}
		}
		// 遠隔指示を受け付けた時に表示する文字列
		public string strRemoteCommand
		{
			get
			{
				return m_strRemoteCommand;
			}
			set
			{
				m_strRemoteCommand = value;
			}
		}
		// メッセージ番号
		public long MsgCode
		{
			get
			{
				return m_MsgCode;
			}
			set
			{
				m_MsgCode = value;
			}
		}
		// メッセージ優先順位
		private int m_PriorityLevel = Int32.MaxValue;

		/// <summary>
		/// Defaults to Int32.MaxValue until a caller sets it.
		/// </summary>
		public int PriorityLevel
		{
			get
			{
				return m_PriorityLevel;
			}
			set
			{
				m_PriorityLevel = value;
			}
		}

		// アプリケーション名
		public string ApplicationName
		{
			get
			{
				return m_strApplication;
			}
		}

		// メッセージ情報のクローン
		public object Clone()
		{
			// Field-by-field copy; setting a string property on the copy, as AjustCmdWidth does,
			// replaces only the copy's reference and leaves the original's value unchanged.
			return this.MemberwiseClone();
		}


		// コンストラクタ
		public MessageInfo( string msg )
		{
			this.m_strMessage = msg;
			// ApplicationName has no setter, and each constructor derives it here.
			this.m_strApplication = GetApplicationName();
		}
		public MessageInfo( string msg, string add )
		{
			this.m_strMessage = msg;
			this.m_strAdditionalMessage = add;
			this.m_strApplication = GetApplicationName();
		}

		// メッセージコードも記述する
		public MessageInfo( string msg, string add, int code )
		{
			this.m_strMessage = msg;
			this.m_strAdditionalMessage = add;
			this.m_strApplication = GetApplicationName();
			this.m_MsgCode = code;
		}

		/// <summary>
		/// Only this constructor sets strRemoteCommand; with the others it stays null unless set
		/// through the property, and GetMessageString then adds no command line.
		/// </summary>
		public MessageInfo( string msg, string add, string cmd )
		{
			this.m_strMessage = msg;
			this.m_strAdditionalMessage = add;
			this.m_strRemoteCommand = cmd;
			this.m_strApplication = GetApplicationName();
		}

		// メッセージの複製
		public virtual MessageInfo CloneCopy()
		{
			// Returns the field-by-field Clone cast back to MessageInfo.
			return (MessageInfo)(Clone());
		}

		/// <summary>
		/// フルである形アプリケーション名からフルではないものを作る
		/// </summary>
		/// <returns></returns>
		private string GetApplicationName()
		{
			// 戻り値
			string szName;

			// アプリケーション名を取得
			string szRet = Application.ProductName;
			// Keeps the text after the first dot, so a name "X.Y.Z" becomes "Y.Z"; with no dot the
			// whole name is used.
			int nLine = szRet.IndexOf('.');		// 相対会社名を除く

			// アプリケーション名文字列が存在したらアプリケーションネームとする
			if( nLine != -1 )
				szName = szRet.Substring(nLine+1, szRet.Length-nLine-1);
			else	// 存在しなかったら会社名もいれてしまう
				szName = szRet;
			
			return szName;
		}

	}

	/// <summary>
	/// 確認メッセージダイアログクラス
	/// </summary>
	public class MsgConfirm: MessageBase
	{
		// マージン
		[FlagsAttribute]
			public enum ButtonMargin
		{
			/// <summary>
			/// Pixel gaps that SetDialogProperty uses to place the buttons from the bottom-right
			/// corner of the form.
			/// </summary>
			BOTTOM = 16,
			RIGHT = 16,
			SPACE = 8,
		}

		// コンポーネント
		private System.ComponentModel.IContainer components=null;

		// 選択がTRUEならLeftボタンにFocusを持つ
		bool m_LeftSelect;

		// ボタン
		private Button btnLeft;
		private Button btnRight;

		// シンボル
		private Label m_lblSymbol;

		// どっちのボタンが押されたかをハンドリングする
		private ConfirmMsgDelegate  m_MsgClosedDelegate=null;
	
		// 何かボタンが押されたかどうかの確認用
		bool m_bPress=false;

		
		public Button LeftButton
		{
			get
			{
				return btnLeft;
			}
			set
			{
				btnLeft = value;
			}
		}
		public Button RightButton
		{
			get
			{
				return this.btnRight;
			}
			set
			{
				this.btnRight = value;
			}
		}
		public bool LeftSelect
		{
			get
			{
				return m_LeftSelect;
			}
			set
			{
				m_LeftSelect = value;
			}
		}
		/// <summary>
		/// Receives true for the left button and false for the right, and also false when the
		/// dialog closes without any button press.
		/// </summary>
		public ConfirmMsgDelegate MsgClosedDelegate
		{
			get
			{
				return m_MsgClosedDelegate;
			}
			set
			{
				m_MsgClosedDelegate = value;
			}
		}
		/// <summary>
		/// True once either button has been clicked; OnClosing checks it to decide whether to
		/// report the close as a right-button choice.
		/// </summary>
		public bool Press
		{
			get
			{
				return m_bPress;
			}
			set
			{
				m_bPress = value;
			}
		}
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="events"></param>
		public MsgConfirm( Platform platform, EventCollection events )
			: base( platform, events, null )
		{
			// コントロールの初期化
			InitializeComponent();

			// エラーメッセージとする
			MessageType = "ERROR";
		}
		
		// MsgConfirmを使うときは必ずSetMessageは以下のように
		#region " One Button or Two Button "

		public void SetMessage( MessageInfo info, ConfirmMsgDelegate msgDelegate, 
			string LeftButton, string RightButton, bool LeftFocus )
		{
			// MsgConfirm_Activated reads this focus choice to focus the matching button each time
			// the form is activated.
			this.m_LeftSelect = LeftFocus;
			SetMessage( info, msgDelegate, LeftButton, RightButton );				
		}
		public void SetMessage( MessageInfo info, ConfirmMsgDelegate msgDelegate, 
			string LeftButton, string RightButton )
		{
			// ボタンに文字をセットする
			if ( (LeftButton != null) && (LeftButton != "") )
				btnLeft.Text = LeftButton;
			// Null or empty captions keep the current text, which is "Yes" and "No" from
			// InitializeComponent unless changed.
			if ( RightButton != null && (RightButton != "") )
				btnRight.Text = RightButton;

			// Every overload ends here. The callback is stored and the base SetMessage runs, and
			// its virtual SetDialogProperty resolves to this class's version.
			SetMessage( info, msgDelegate );
		}

		#endregion
		
		/// <summary>
		/// MsgClosedDelegateを含めたダイアログのセットをする
		/// </summary>
		/// <param name="info"></param>
		public void SetMessage( MessageInfo info, ConfirmMsgDelegate msgDelegate )
		{
			// ダイアログが閉じた時のイベントを追加する
			m_MsgClosedDelegate = msgDelegate;

			// 確認のダイアログの情報をセットする
			SetMessage( info );
		}

		#region " unmanaged code "

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			System.Resources.ResourceManager res_mgr = new System.Resources.ResourceManager(typeof(MsgConfirm));
    
			this.btnLeft = new System.Windows.Forms.Button();
			this.btnRight = new System.Windows.Forms.Button();
			this.m_lblSymbol = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_lblIcon
			// 
 
			this.m_lblIcon.Name = "m_lblIcon";
			// 
			// btnLeft
			// 
			this.btnLeft.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnLeft.Location = new System.Drawing.Point(176, 82);
			this.btnLeft.Name = "btnLeft";
			this.btnLeft.Size = new System.Drawing.Size(100, 30);
			this.btnLeft.TabIndex = 2;
			this.btnLeft.Text = "Yes";
			this.btnLeft.Click += new System.EventHandler(this.btnLeft_Click);
			// 
			// btnRight
			// 
			this.btnRight.BackColor = System.Drawing.SystemColors.Control;
			this.btnRight.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnRight.Location = new System.Drawing.Point(284, 82);
			this.btnRight.Name = "btnRight";
			this.btnRight.Size = new System.Drawing.Size(100, 30);
			this.btnRight.TabIndex = 3;
			this.btnRight.Text = "No";
			this.btnRight.Click += new System.EventHandler(this.btnRight_Click);
			// 
			// m_lblSymbol
			// 
			this.m_lblSymbol.Image = ((System.Drawing.Image)(res_mgr.GetObject("m_lblSymbol.Image")));
			this.m_lblSymbol.Location = new System.Drawing.Point(16, 38);
			this.m_lblSymbol.Name = "m_lblSymbol";
			this.m_lblSymbol.Size = new System.Drawing.Size(32, 32);
			this.m_lblSymbol.TabIndex = 0;
			// 
			// MsgConfirm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 16);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(400, 128);
			this.Controls.Add(this.btnRight);
			this.Controls.Add(this.btnLeft);
			this.Controls.Add(this.m_lblSymbol);
			this.Name = "MsgConfirm";
			this.Activated += new System.EventHandler(this.MsgConfirm_Activated);
			this.Controls.SetChildIndex(this.m_lblIcon, 0);
			this.Controls.SetChildIndex(this.m_lblSymbol, 0);
			this.Controls.SetChildIndex(this.btnLeft, 0);
			this.Controls.SetChildIndex(this.btnRight, 0);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// ダイアログのプロパティを表示する
		/// </summary>
		/// <param name="info"></param>
		/// <returns></returns>
		protected override bool SetDialogProperty( MessageInfo info )
		{
			// メッセージの文字列及び行数を求める
			string szMsgString;
			long nLine;
			bool bRet = GetMessageString( info, out szMsgString, out nLine );

			if ( bRet == false )
				return false;

			// メッセージの行数によって大きさをかえる
			int size_h = 0;
			int size_v = 0;
			// Tighter ranges than the base because the buttons take the bottom of the dialog: 1
			// line gives Small, 2 to 4 Medium, 5 to 7 Large, and 8 or more fails.
			if ( nLine <= 1 )
			{
				size_h = (int)(DialogSmall.W);
				size_v = (int)(DialogSmall.H);
			}
			else if ( (1<nLine) && (nLine<=4) )
			{
				size_h = (int)(DialogMedium.W);
				size_v = (int)(DialogMedium.H);
			}
			else if ( (4<nLine) && (nLine<=7) )
			{
				size_h = (int)(DialogLarge.W);
				size_v = (int)(DialogLarge.H);
			}
			else
				return false;

			int inf_h = size_h - ((int)MsgLabelMargin.RIGHT+(int)MsgLabelMargin.LEFT);
			int inf_v = size_v - ( this.SaBaseTitleBar.Size.Height + ((int)MsgLabelMargin.TOP+(int)MsgLabelMargin.BOTTOM) );

			// ダイアログの大きさを調節
			this.Text = info.ApplicationName;
			this.ClientSize = new Size( size_h, size_v );
			this.lblInformation.Size = new Size( inf_h, inf_v );

			// ボタンの位置を調節
			btnRight.Location = new Point( Size.Width-(int)(ButtonMargin.RIGHT+btnRight.Size.Width) , Size.Height-(int)(ButtonMargin.BOTTOM+btnRight.Size.Height) );
			// The buttons are placed from the form's outer Size, not ClientSize. The right button
			// sits 16 pixels in from the right and bottom edges, and the left one 8 pixels to its
			// left on the same row, taken from the right button's height.
			btnLeft.Location = new Point( btnRight.Location.X - (int)(ButtonMargin.SPACE+btnLeft.Size.Width) , Size.Height-(int)(ButtonMargin.BOTTOM+btnRight.Size.Height));

			return true;
		}

		/// <summary>
		/// m_bPress is set before closing so that OnClosing does not call the callback a second
		/// time.
		/// </summary>
		private void btnLeft_Click( object sender, EventArgs eventarg )
		{
			// ボタンはおされた
			m_bPress = true;

			// ボタンの選択
			this.m_LeftSelect = true;
	
			// デリゲートを実行して
			DoDelegate();

			// 自分を閉じる
			this.Close();
		}
		private void btnRight_Click( object sender, EventArgs eventarg )
		{
			// ボタンはおされた
			m_bPress = true;

			// ボタンの選択
			this.m_LeftSelect = false;
	
			// デリゲートを実行して
			DoDelegate();

			// 自分を閉じる
			this.Close();
		}

		/// <summary>
		/// Exceptions from the callback are logged and swallowed, so the click or close that
		/// triggered it still completes.
		/// </summary>
		private void DoDelegate()
		{
			try
			{
				// デリゲートが設定されていれば実行する
				if( m_MsgClosedDelegate != null )
				{
					// どちらのボタンが選択されたかを渡す
					m_MsgClosedDelegate( m_LeftSelect );
				}
			}
			catch( Exception e )
			{
				SaPlatform.OutputEventLog(EventType.Dialog , this.ToString() , "DoDelegate -> " + e.Message);
			}
		}
		/// <summary>
		/// Runs on every activation and returns focus to the button that LeftSelect names; clicks
		/// also change LeftSelect.
		/// </summary>
		private void MsgConfirm_Activated(object sender, EventArgs eventarg )
		{
			// フォーカスを適切に当てる
			if ( m_LeftSelect )
				this.btnLeft.Focus();
			else 
				this.btnRight.Focus();
		}

		
		/// <summary>
		/// 遠隔指示等を受けた時の操作
		/// </summary>
		/// <param name="key">キー</param>
		public override void KeyEvents( Keys key )
		{
			// 基本軸
			base.KeyEvents( key );
		}


		/// <summary>
		/// 1-2ボタンにＦＯＣＵＳを移すためのキー制御
		/// </summary>
		/// <param name="keyData"></param>
		/// <returns></returns>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Left and Up move focus back, Tab, Right and Down move it forward, and Escape closes;
			// these return true without reaching the base. Shift+Tab is a different Keys value, so
			// it falls through to the base ProcessDialogKey.
			bool bRet = true;
			switch(keyData)
			{
				// 左矢印は左へ
				case Keys.Left:
				// 上矢印も左へ
				case Keys.Up:
					// Moves among tab-stop controls, wrapping at the ends, so focus cycles between
					// the two buttons.
					this.SelectNextControl( this.ActiveControl, false, true, true, true );
					bRet = false;
					break;
				// タブ、右矢印は右へ
				case Keys.Tab:
				case Keys.Right:
				// 下矢印もはいつも右へ
				case Keys.Down:
					this.SelectNextControl( this.ActiveControl, true, true, true, true );
					bRet = false;
					break;
				// エスケープキーで閉じる
				case Keys.Escape:
					// The close goes through OnClosing, where, with no prior press, the callback
					// receives false as if the right button had been chosen.
					this.Close();
					bRet = false;
					break;
			}

			// キー処理
			return (bRet==false) ? true : base.ProcessDialogKey( keyData );
		}

		/// <summary>
		/// Losing activation closes the dialog through MessageClose, which does nothing while
		/// DialogCreating is set.
		/// </summary>
		protected override void OnDeactivate( EventArgs e )
		{
			base.OnDeactivate( e );

			// 自らを閉じる
			this.MessageClose();
		}

		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );

			// The platform's context menu stays off while the confirmation is loaded, and OnClosed
			// turns it back on.
			SaPlatform.ContextMenuEnable = false;
		}

		protected override void OnClosing( System.ComponentModel.CancelEventArgs e )
		{
			// When not creating, a close with no button press reports false to the callback and
			// CurrentMsg is cleared; while creating, the close is cancelled. The base OnClosing
			// runs afterwards in both cases.
			if ( !this.DialogCreating )
			{
				if ( !m_bPress )
				{
					this.m_LeftSelect = false;
					DoDelegate();
				}

				this.SaPlatform.CurrentMsg = null;
			}
			else 
				// 確認メッセージが表示中でダイアログが消えたらcancel
				e.Cancel = true;

			base.OnClosing( e );
		}

		protected override void OnClosed( EventArgs e )
		{
			base.OnClosed( e );

			SaPlatform.ContextMenuEnable = true;
		}

		protected override void OnCloseSubWnd( string param )
		{
			base.OnCloseSubWnd( param );

			// A param equal to "SUBWND" closes the dialog; other values are left to the base
			// handler.
			if( 0 == param.CompareTo("SUBWND"))
            {
            		// サブウィンドウから問い合わせが来たのでクローズする
				Close();
            }
		}
	}

	/// <summary>
	/// エラーメッセージダイアログクラス
	/// </summary>
	public class MsgError: MessageBase
	{
		// 警告シンボル
		private Label m_lblsymbol;

		// コンポーネント
		private System.ComponentModel.IContainer components=null;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="events"></param>
		public MsgError(Platform platform, EventCollection events, MessageInfo info)
			: base( platform, events, info ) 
		{
			// コントロールの初期化
			InitializeComponent();

			// ID
			MessageType = "ERROR";

			// 表示内容を設定
			if ( info != null )
				SetMessage( info );
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="events"></param>
		public MsgError(Platform platform, EventCollection events, MessageInfo info, Form ParentDialog ) : base( platform, events, info, ParentDialog )
		{
			// コントロールの初期化
			InitializeComponent();

			// ID
			MessageType = "ERROR";

			// 表示内容を設定
			if ( info != null )
				SetMessage( info );
		}

		#region " unmanaged code "

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			System.Resources.ResourceManager res_mgr = new System.Resources.ResourceManager(typeof(MsgError));
    
			this.m_lblsymbol = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_lblIcon
			// 

			this.m_lblIcon.Name = "m_lblIcon";
			// 
			// m_lblsymbol
			// 
			this.m_lblsymbol.Image = ((System.Drawing.Image)(res_mgr.GetObject("m_lblsymbol.Image")));
			this.m_lblsymbol.Location = new System.Drawing.Point(16, 38);
			this.m_lblsymbol.Name = "m_lblsymbol";
			this.m_lblsymbol.Size = new System.Drawing.Size(32, 32);
			this.m_lblsymbol.TabIndex = 3;
			// 
			// MsgError
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 16);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(400, 128);
			this.Controls.Add(this.m_lblsymbol);
			this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "MsgError";
			this.Controls.SetChildIndex(this.m_lblIcon, 0);
			this.Controls.SetChildIndex(this.m_lblsymbol, 0);
			this.ResumeLayout(false);
		}
		#endregion

		protected override void OnClosing( System.ComponentModel.CancelEventArgs e )
		{
			// CurrentMsg is cleared when not creating or during shutdown. A close while creating
			// outside shutdown is cancelled, and the base OnClosing then applies its own check.
			if ( (false == this.DialogCreating) || (SaPlatform.SaRunStatus == RunStatus.SHUTDOWN) )
			{
				// MsgErrorダイアログを開放する
				SaPlatform.CurrentMsg = null;
			}
			else if ( this.DialogCreating )
			{
				e.Cancel = true;
			}

			base.OnClosing( e );
		}


		/// <summary>
		/// エラーダイアログはキーをイベントとして通知する
		/// </summary>
		/// <param name="keyData"></param>
		/// <returns></returns>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// The base decides whether the key counts as handled, and its result is returned as
			// is. Removing a handler that is not attached does nothing, so repeating the removal
			// on every key has no further effect.
			bool kRet=false;

			// 基本クラスの処理
			kRet = base.ProcessDialogKey (keyData);

			// The key goes on from here alone: the KeyDown handler SaBaseDialog set would hand it on again.
			if (this.SaEvents != null)
				this.KeyDown -= new KeyEventHandler(this.SaEvents.KeyEvent);

			// キーイベントを通知する
			if (this.SaEvents != null)
				this.SaEvents.KeyEvent( this, new KeyEventArgs(keyData));

			// キー制御を実行する
			return kRet;
		}

		/// <summary>
		/// 遠隔指示等を受けた時の操作
		/// </summary>
		/// <param name="key">キー</param>
		public override void KeyEvents( Keys key )
		{
			// 基本軸
			base.KeyEvents( key );

			// 自らを閉じる
			this.Close();
		}

		public override void OnMouseWheel( object sender, MouseEventArgs eventarg )
		{
			// In LOCAL mode a wheel event closes the dialog; otherwise it is ignored, and the base
			// wheel handler is not called.
			if ( SaPlatform.RemoteLocalStatus == RemoteLocalStatus.LOCAL )		// エラーダイアログを閉じる
				this.Close();
		}
		protected override void OnDeactivate( EventArgs e )
		{
			base.OnDeactivate( e );
			// When another window takes focus the error dialog closes, unless it is still being
			// displayed.
			MessageClose();
		}

		protected override void OnCloseSubWnd( string param )
		{
			base.OnCloseSubWnd( param );

			// "SUBWND" closes the dialog; "ERRDLG" closes it only when the popup mode is
			// POPUP_MSG_NEW_ALWAYS.
			if( 0 == param.CompareTo("SUBWND"))
            {
            		// サブウィンドウから問い合わせが来たのでクローズする
				Close();
			}
			else if( (0 == param.CompareTo( "ERRDLG" ) ) &&
				(SaPlatform.SaPopupMsgMode == PopupMsgMode.POPUP_MSG_NEW_ALWAYS) )
			{
				// 二重ハードキーパネルに対応
				Close();
			}
		}

	}

	/// <summary>
	/// 例外エラーメッセージダイアログクラス
	/// </summary>
	public class MsgException: MessageBase
	{
		// マージン
		[FlagsAttribute]
			public enum ButtonMargin
		{
			BOTTOM = 16,
			RIGHT = 16,
			SPACE = 8,
		}
			
		// アプリケーション終了確認
		private Button btnClose;

		// 警告シンボル
		private Label m_lblSymbol;

		// コンポーネント
		private System.ComponentModel.IContainer components=null;

		// 例外エラーを要求したかどうかを取得する
		private bool m_ExceptStatus;

		/// <summary>
		/// 引数付コンストラクタ
		/// </summary>
		/// <param name="events"></param>
		public MsgException( EventCollection events ) : base( null, events, null ) 
		{
			// コントロールの初期化
			InitializeComponent();

			// Called after InitializeComponent, so btnClose exists when SetMessage's
			// SetDialogProperty positions it; the base constructor was given no info and set no
			// message.
			Initialize();
		}

		/// <summary>
		/// 引数付コンストラクタ
		/// </summary>
		/// <param name="events"></param>
		public MsgException( Platform platform, EventCollection events ) : base( platform, events, null )
		{
			// コントロールの初期化
			InitializeComponent();

			Initialize();
		}

		/// <summary>
		/// 引数付コンストラクタ
		/// </summary>
		/// <param name="events"></param>
		public MsgException( Platform platform, EventCollection events, Form ParentDialog ) : base( platform, events, null, ParentDialog )
		{
			InitializeComponent();

			Initialize();
		}

		/// <summary>
		/// 初期化子
		/// </summary>
		private void Initialize()
		{
			// ID
			MessageType = "EXCEPTION";

			// タイトル
			MessageInfo info = new MessageInfo( "This application has performed an illegal operation\nand will be shut down.\n");

			// The fixed text has two LF breaks, so GetNumberOfLine gives 3 and the dialog takes
			// the Medium size, 512 x 192. The designer caption is replaced by ApplicationName.
			SetMessage( info );

			// フラグを偽に
			m_ExceptStatus = false;
		}

		#region " unmanaged code "

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			System.Resources.ResourceManager res_mgr = new System.Resources.ResourceManager(typeof(MsgException));
    
			this.btnClose = new System.Windows.Forms.Button();
			this.m_lblSymbol = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_lblIcon
			// 
 
			this.m_lblIcon.Name = "m_lblIcon";
			// 
			// btnClose
			// 
			this.btnClose.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnClose.Location = new System.Drawing.Point(284, 82);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(100, 30);
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// m_lblSymbol
			// 
			this.m_lblSymbol.Image = ((System.Drawing.Image)(res_mgr.GetObject("m_lblSymbol.Image")));
			this.m_lblSymbol.Location = new System.Drawing.Point(16, 38);
			this.m_lblSymbol.Name = "m_lblSymbol";
			this.m_lblSymbol.Size = new System.Drawing.Size(32, 32);
			this.m_lblSymbol.TabIndex = 0;
			// 
			// MsgException
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 16);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(400, 128);
			this.Controls.Add(this.m_lblSymbol);
			this.Controls.Add(this.btnClose);
			this.Text = "Rendalor Signal Analyzer";
			this.Controls.SetChildIndex(this.btnClose, 0);
			this.Controls.SetChildIndex(this.m_lblSymbol, 0);
			this.Controls.SetChildIndex(this.m_lblIcon, 0);
			this.Name = "MsgException";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// メッセージの端的な初期化の命令
		/// </summary>
		/// <param name="info"></param>
		protected override bool SetDialogProperty( MessageInfo info )
		{
			// メッセージの文字列及び行数を求める
			string szMsgString;
			long nLine;
			bool bRet = GetMessageString( info, out szMsgString, out nLine );

			if ( bRet == false )
				return false;

			// メッセージの行数によって大きさをかえる
			int size_h = 0;
			int size_v = 0;
			// Same ranges as MsgConfirm: 1 line gives Small, 2 to 4 Medium, 5 to 7 Large, and more
			// fails.
			if ( nLine <= 1 )
			{
				size_h = (int)(DialogSmall.W);
				size_v = (int)(DialogSmall.H);
			}
			else if ( (1<nLine) && (nLine<=4) )
			{
				size_h = (int)(DialogMedium.W);
				size_v = (int)(DialogMedium.H);
			}
			else if ( (4<nLine) && (nLine<=7) )
			{
				size_h = (int)(DialogLarge.W);
				size_v = (int)(DialogLarge.H);
			}
			else
				return false;

			int inf_h = size_h - ((int)MsgLabelMargin.RIGHT+(int)MsgLabelMargin.LEFT);
			int inf_v = size_v - ( this.SaBaseTitleBar.Size.Height + ((int)MsgLabelMargin.TOP+(int)MsgLabelMargin.BOTTOM) );

			// ダイアログの大きさを調節
			this.Text = info.ApplicationName;
			this.ClientSize = new Size( size_h, size_v );
			this.lblInformation.Size = new Size( inf_h, inf_v );

			// ボタンの位置を調節
			btnClose.Location = new Point( Size.Width-(int)(ButtonMargin.RIGHT+btnClose.Size.Width) , Size.Height-(int)(ButtonMargin.BOTTOM+btnClose.Size.Height) );

			return true;
		}
		/// <summary>
		/// 閉じるボタン押下時の処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="eventarg"></param>
		private void btnClose_Click(object sender, EventArgs eventarg )
		{
			// A click is handled as an Enter key, so the button and the keyboard share one close
			// path through KeyEvents.
			KeyEvents( Keys.Return );
		}
		
		/// <summary>
		/// Enter closes the dialog first, and every key, Enter included, then reaches the base
		/// handler.
		/// </summary>
		public override void KeyEvents( Keys key )
		{
			// Enterキーでダイアログを閉じる
			if ( key == Keys.Return )
				Close();	

			// 基本クラスの処理
			base.KeyEvents( key );
		}

		/// <summary>
		/// データ表示
		/// </summary>
		public override void DisplayMessage()
		{
			// ブロッキングのダイアログを表示する
			DialogResult ret = ShowDialog();
	
            // 例外エラーでのクローズなのでどうにかしてアプリを消さねば
			System.Windows.Forms.Application.Exit();

			// エラーダイアログが表示されたのでフラグを立てる
			m_ExceptStatus = true;
		}

		// 例外エラーを要求したフラグを立てる
		public void SetExceptStatus()
		{
			// Lets a caller raise the flag without showing the dialog. DisplayMessage sets the
			// same flag after the modal dialog returns and Application.Exit has been called;
			// Application.Exit returns to its caller, so that assignment still runs.
			m_ExceptStatus = true;
		}

		// 例外エラーを要求したかどうかを取得する
		public bool CheckExceptStatus()
		{
			// Initialize clears the flag at construction; it turns true through SetExceptStatus or
			// DisplayMessage.
			return m_ExceptStatus;
		}
	}

}
