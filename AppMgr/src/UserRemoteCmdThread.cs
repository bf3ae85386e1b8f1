/*
 * Runs a worker loop that takes remote requests from a command queue, parses each one, and sends
 * it on to the manager controller. The constructor gets the AppMgrMain singleton and its
 * controller, and builds a parser that holds this instance. Run sends requests that parse as
 * manager commands to an AppMgrCtrl method by reflection, and all other valid requests to OnCmdExt
 * or OnQryExt. Parse errors are reported through OnCmdSystErr and flagged on the RemoteRegister.
 * Stop and GoAhead share m_bGoAhead under a lock on this instance.
 */
using System;
using System.Collections;
using AppConfig;
using AppMgrInterface;

namespace AppMgr {
	public class UserRemoteCmdThread {
		private AppMgrMain m_Main;						// AppMgrMain 参照
		private AppMgrCtrl m_MgrCtrl;					// AppMgrCtrl 参照
		/// <summary>
		/// Run keeps going only while Dequeue on this queue returns true.
		/// </summary>
		private AppMgrInterface.CmdQueue m_CmdQue;			// 自身の要求キュー
		private bool m_bGoAhead;						// スレッド継続を指示するフラグ
		private ParseUserCommand m_CmdParser;			// コマンドパーサ
		private RemoteRegister m_Register;
		
		public UserRemoteCmdThread( CmdQueue que, RemoteRegister reg ) {
			// データ周りのスレッドの Culture を  en-US　に変更
			System.Windows.Forms.Application.CurrentCulture = new System.Globalization.CultureInfo( "en-US" );

			m_Main = AppMgrMain.GetInstance();
			m_MgrCtrl = m_Main.MgrCtrl;
			
			m_CmdQue = que;
			m_Register = reg;

			m_bGoAhead = true;
			
			m_CmdParser = new ParseUserCommand( this );
		}

		public void Run() {
			int subsys = 0;				// 代理元のサブシステムコード
			int unitnum = 0;			// コマンドを受けたアプリケーションのユニット番号（無指定は０）
			int cmd_query_flag = 0;		// 要求が、０：コマンド 、１：クエリ 
			String cmd_str = null;			// コマンドメッセージ
			ArrayList cmd_arg = null;		// コマンド引数のリスト
			String cmd_method = null;		// メソッド名

			// データ周りのスレッドの Culture を  en-US　に変更
			System.Windows.Forms.Application.CurrentCulture = new System.Globalization.CultureInfo( "en-US" );

			// Each Dequeue call fills the five ref variables for one request; the counter i is
			// never read.
			for( int i=0; m_CmdQue.Dequeue( ref subsys, ref unitnum, ref cmd_query_flag, ref cmd_str, ref cmd_arg ); i++ ) {
				// 実行要求があるか?
				if( cmd_str != null ) {
					// メッセージダイアログを消去
					m_Main.EraseMsgDlg();

					// The parser and the code below both use cmd_arg, so a null list is replaced
					// with an empty one.
					if( cmd_arg == null ) {
						cmd_arg = new ArrayList();
					}

					eParseCmd parse_result = m_CmdParser.Parse( cmd_str, cmd_arg, ref cmd_method );
					// Any result other than the two accepted codes is a parse error. It is
					// reported as ("MGR", "MGR", numeric error code as text, rebuilt command
					// text). Exceptions from that report are swallowed, and SetExeError runs in
					// every case.
					if( parse_result != eParseCmd.APPMGRCMD && parse_result != eParseCmd.EXTCMD ) {
						try {
							object[] args = new object[] { 
								"MGR",
								"MGR", 
								( ( int )m_CmdParser.LastErrEvtCode ).ToString(), 
								m_CmdParser.MakeCmdString( cmd_str, cmd_arg )
							};
							int ret = ( int )typeof( AppMgrCtrl ).InvokeMember( "OnCmdSystErr", 
								System.Reflection.BindingFlags.InvokeMethod, null, m_MgrCtrl, args );
						}
						catch {}
						m_Register.SetExeError();
					}
					else {
						String sTarget = m_Main.Doc.DecideRemoteTarget();
						// In a non-native language mode, the static controller flags decide the
						// route. The application flag takes precedence and sends the request to
						// "OSA"; the config flag sends it to "CONFIG". Both routes force the
						// request into the external path.
						if ( m_Main.Doc.RmtLangMode != AppMainPlatform.RemoteLanguage.Mode.Native ) {
							if(AppMgrCtrl.m_SCPICmdToApllication == 1) 
							{
								m_Main.Doc.RemoteTarget = "OSA";
								sTarget = m_Main.Doc.RemoteTarget;
								parse_result = eParseCmd.EXTCMD;
								// The drive rewrite expects at least two arguments. The flag is
								// reset to 0 afterwards, so it affects only one command.
								if( AppMgrCtrl.m_isMMEMorySTOReTRACe == 1 ) {
									string drive = cmd_arg[1].ToString();
									cmd_arg[1] = modDrives( drive );
									AppMgrCtrl.m_isMMEMorySTOReTRACe = 0;
								} 
							}
							else if( AppMgrCtrl.m_SCPICmdToConfig == 1 ) 
							{
								m_Main.Doc.RemoteTarget = "CONFIG";
								sTarget = m_Main.Doc.RemoteTarget;
								parse_result = eParseCmd.EXTCMD;
							}    
						}

						if( parse_result == eParseCmd.APPMGRCMD ) {
							//パブリック形式コマンドをComに引数を変換せず借りてきたコマンドをそのまま投げる
							Object[] args = new object[cmd_arg.Count+2];
							args[0] = "USER";
							args[1] = "MGR";
							for( int j=0; j<cmd_arg.Count; j++ ) {
								args[j+2] = cmd_arg[j];
							}
							try {
								int ret = ( int )typeof( AppMgrCtrl ).InvokeMember( cmd_method, 
									System.Reflection.BindingFlags.InvokeMethod, null, m_MgrCtrl, args );
							}
							catch {
								m_Register.SetExeError();
							}
						}
						else {
							// A flag value of 0 marks a command; any other value is handled as a
							// query.
							if( cmd_query_flag == 0 ) {
								m_MgrCtrl.OnCmdExt( "USER",
									sTarget, cmd_str, cmd_arg );
							}
							else {
								m_MgrCtrl.OnQryExt( "USER",
									sTarget, cmd_str, cmd_arg );
							}
						}
					}
				}
			}
		}

		private bool GoAhead() {
			lock( this ) {
				return m_bGoAhead;
			}
		}

		public void Stop() {
			lock( this ) {
				m_bGoAhead = false;
			}
		}

		// 言語の自動切替
		public int autoChangeSystemLanguageMode( string lang ) {
			// Uses the same "USER"/"MGR" prefix as forwarded commands. Exceptions from the
			// reflection call are not caught here.
			Object[] args = new Object[3];
			args[0] = "USER";
			args[1] = "MGR";
			args[2] = lang;

			return (int)typeof( AppMgrCtrl ).InvokeMember( "OnCmdSystLang",
				 System.Reflection.BindingFlags.InvokeMethod, null, m_MgrCtrl, args );
		}

		/// <summary>
		/// Works in two stages. First, known names ending in ":\" are shortened, for example "C:\\"
		/// becomes "C", "INTERNAL:\\" becomes "INT" and "FLOPPY:\\" becomes "FLOP". Strings that
		/// match none of these pass through unchanged.
		/// </summary>
		public String modDrives(String drive) {
			if(drive == "A:\\".ToString())
				drive = "A";
			else if(drive == "B:\\".ToString())
				drive = "B";
			else if(drive == "C:\\".ToString())
				drive = "C";
			else if(drive == "D:\\".ToString())
				drive = "D";
			else if(drive == "E:\\".ToString())
				drive = "E";
			else if(drive == "F:\\".ToString())
				drive = "F";
			else if(drive == "G:\\".ToString())
				drive = "G";
			else if(drive == "H:\\".ToString())
				drive = "H";
			else if(drive == "I:\\".ToString())
				drive = "I";
			else if(drive == "J:\\".ToString())
				drive = "J";
			else if(drive == "K:\\".ToString())
				drive = "K";
			else if(drive == "L:\\".ToString())
				drive = "L";
			else if(drive == "M:\\".ToString())
				drive = "M";
			else if(drive == "N:\\".ToString())
				drive = "N";
			else if(drive == "O:\\".ToString())
				drive = "O";
			else if(drive == "P:\\".ToString())
				drive = "P";
			else if(drive == "Q:\\".ToString())
				drive = "Q";
			else if(drive == "R:\\".ToString())
				drive = "R";
			else if(drive == "S:\\".ToString())
				drive = "S";
			else if(drive == "T:\\".ToString())
				drive = "T";
			else if(drive == "U:\\".ToString())
				drive = "U";
			else if(drive == "V:\\".ToString())
				drive = "V";
			else if(drive == "W:\\".ToString())
				drive = "W";
			else if(drive == "X:\\".ToString())
				drive = "X";
			else if(drive == "Y:\\".ToString())
				drive = "Y";
			else if(drive == "Z:\\".ToString())
				drive = "Z";
			else if(drive == "INT:\\".ToString())
				drive = "INT";
			else if(drive == "INTERNAL:\\".ToString())
				drive = "INT";
			else if(drive == "EXT:\\".ToString())
				drive = "EXT";
			else if(drive == "EXTERNAL:\\".ToString())
				drive = "EXT";
			else if(drive == "FLOP:\\".ToString())
				drive = "FLOP";
			else if(drive == "FLOPPY:\\".ToString())
				drive = "FLOP";
			else if(drive == "FSH1:\\".ToString())
				drive = "FSH1";
			else if(drive == "FSH2:\\".ToString())
				drive = "FSH2";
			else if(drive == "FSH3:\\".ToString())
				drive = "FSH3";
			else if(drive == "FSH4:\\".ToString())
				drive = "FSH4";

			// The second stage maps the internal names to "D" and the external or floppy names to
			// a detected drive letter. It also sees unmatched input, so a bare "EXT" is handled
			// here too.
			switch( drive ) {
			case "INT":
			case "INTERNAL":
				drive = "D";
				break;
			case "FLOP":
			case "FLOPPY":
			case "EXT":
			case "EXTERNAL":
				// The logical drives are checked in the order returned. Each entry is tested for
				// the letters E through Z, and the first hit ends the loop. For example, ["C:\\",
				// "D:\\", "F:\\"] gives "F". If nothing matches, the value stays as it was, for
				// instance "EXT".
				string[] temp_drive = System.IO.Directory.GetLogicalDrives();
				for(int j=0; j<temp_drive.GetLength(0); j++ ){
					if( temp_drive[j].IndexOf("E") >= 0 ) {
						drive = "E";
						break;
					}
					if( temp_drive[j].IndexOf("F") >= 0 ) {
						drive = "F";
						break;
					}
					if( temp_drive[j].IndexOf("G") >= 0 ) {
						drive = "G";
						break;
					}
					if( temp_drive[j].IndexOf("H") >= 0 ) {
						drive = "H";
						break;
					}
					if( temp_drive[j].IndexOf("I") >= 0 ) {
						drive = "I";
						break;
					}
					if( temp_drive[j].IndexOf("J") >= 0 ) {
						drive = "J";
						break;
					}
					if( temp_drive[j].IndexOf("K") >= 0 ) {
						drive = "K";
						break;
					}
					if( temp_drive[j].IndexOf("L") >= 0 ) {
						drive = "L";
						break;
					}
					if( temp_drive[j].IndexOf("M") >= 0 ) {
						drive = "M";
						break;
					}
					if( temp_drive[j].IndexOf("N") >= 0 ) {
						drive = "N";
						break;
					}
					if( temp_drive[j].IndexOf("O") >= 0 ) {
						drive = "O";
						break;
					}
					if( temp_drive[j].IndexOf("P") >= 0 ) {
						drive = "P";
						break;
					}
					if( temp_drive[j].IndexOf("Q") >= 0 ) {
						drive = "Q";
						break;
					}
					if( temp_drive[j].IndexOf("R") >= 0 ) {
						drive = "R";
						break;
					}
					if( temp_drive[j].IndexOf("S") >= 0 ) {
						drive = "S";
						break;
					}
					if( temp_drive[j].IndexOf("T") >= 0 ) {
						drive = "T";
						break;
					}
					if( temp_drive[j].IndexOf("U") >= 0 ) {
						drive = "U";
						break;
					}
					if( temp_drive[j].IndexOf("V") >= 0 ) {
						drive = "V";
						break;
					}
					if( temp_drive[j].IndexOf("W") >= 0 ) {
						drive = "W";
						break;
					}
					if( temp_drive[j].IndexOf("X") >= 0 ) {
						drive = "X";
						break;
					}
					if( temp_drive[j].IndexOf("Y") >= 0 ) {
						drive = "Y";
						break;
					}
					if( temp_drive[j].IndexOf("Z") >= 0 ) {
						drive = "Z";
						break;
					}
				}
				break;
			// The FSH names are returned unchanged.
			case "FSH1":
				break;
			case "FSH2":
				break;
			case "FSH3":
				break;
			}
			return drive;
		}
	}
}
