/*
 * Handles remote status register, error/event queue, system and debug commands, and holds the
 * helpers they share: option-query text built from the option database, OSA phase guards, and
 * folder and extension lookup for saved files. Every public handler is bracketed the same way:
 * CheckCmdStart with a command mode, an early return of its nonzero code, the work inside try, and
 * CheckCmdEnd with the same mode in finally, so a started command is closed even when the work
 * throws. Query replies go out through m_UserRemoteInterface.SendQryResult. Failures set bits in
 * m_Register and report through m_Main. Most failures and the guard checks also push entries onto
 * m_ErrEvtQueue, which the SYST:ERR and ERR? queries then drain.
 */
using System;
using System.Collections;
using System.Text;

using AppMainPlatform;
using AppMainPlatform.Scpi;
using AppMgrInterface;
using AppConfig;

namespace AppMgr
{
	public partial class AppMgrCtrl
	{
		// -------------- QRY カテゴリ --------------

		// query過度状態レジスタ
		/// <summary>
		/// OnQryStatEven()
		/// </summary>
		/// <param name="sender">送り先</param>
		/// <param name="receiver">送り元</param>
		/// <param name="regname">レジスタ名</param>
		///	<returns></returns>
		public int OnQryStatEven( string sender, string receiver, string regname )
		{
			// e holds CheckCmdStart's result. A nonzero result returns before try, so CheckCmdEnd
			// is only called for a command that actually started.
			int e = 0;

			e = m_Main.Doc.CheckCmdStart( sender, receiver, eCmdMode.QRY );
			if( e != 0 )
			{
				return e;
			}

			try
			{
				// Reads the EVENt register named by regname. The integer is replied as decimal
				// text, so a register value of 12 is sent as "12".
				int regval = m_ScpiRegister.GetRegValue( regname, ScpiRegType.EVENt );

				// 結果の送信
				m_UserRemoteInterface.SendQryResult( "", regval.ToString() );

				// Reached only after the reply was sent. If GetRegValue or SendQryResult throws,
				// control jumps to catch and the error window is not closed.
				CloseAppErrWnd();
			}
			catch( Exception ex )
			{
				// Failure path: set the execution error bit, build the command string once, and
				// use it both for the queued QueryError entry and for the displayed message.
				m_Register.SetExeError();
				string cmd = m_Main.Doc.CmdString.MakeCmdString();
				SetErrorEventQueue( ErrorEventCode.QueryError, cmd );
				m_Main.ShowErrorFromRemote( cmd, "command error. " + ex.Message );
				// Nothing inside try assigns e, so it is still 0 here and a caught exception
				// always makes the method return 1.
				if( e == 0 )
				{
					e = 1;
				}
			}
			finally
			{
				// Runs on both the success and the failure path, with the same QRY mode that
				// CheckCmdStart was given.
				m_Main.Doc.CheckCmdEnd( sender, receiver, eCmdMode.QRY );
			}

			return e;
		}

		// command過度状態レジスタ
		/// <summary>
		/// OnCmdStatEnab()
		/// </summary>
		/// <param name="sender">送り先</param>
		/// <param name="receiver">送り元</param>
		/// <param name="regname">レジスタ名</param>
		///	<returns></returns>
		public int OnCmdStatEnab( string sender, string receiver, string regname, string val )
		{
			int e = 0;

			// Setting commands open and close in SETREG mode rather than QRY, and the mode passed
			// to CheckCmdEnd must match this one.
			e = m_Main.Doc.CheckCmdStart( sender, receiver, eCmdMode.SETREG );
			if( e != 0 )
			{
				return e;
			}

			try
			{
				// The raw val text goes to SetEnab unparsed, so parsing and range checks happen
				// inside m_ScpiRegister. Any exception from it is reported with the same
				// QueryError event the queries use.
				m_ScpiRegister.SetEnab( regname, val );

				CloseAppErrWnd();
			}
			catch( Exception ex )
			{
				m_Register.SetExeError();
				string cmd = m_Main.Doc.CmdString.MakeCmdString();
				SetErrorEventQueue( ErrorEventCode.QueryError, cmd );
				m_Main.ShowErrorFromRemote( cmd, "command error. " + ex.Message );
				if( e == 0 )
				{
					e = 1;
				}
			}
			finally
			{
				m_Main.Doc.CheckCmdEnd( sender, receiver, eCmdMode.SETREG );
			}

			return e;
		}

		// query過度状態レジスタ
		/// <summary>
		/// OnQryStatEnab()
		/// </summary>
		/// <param name="sender">送り先</param>
		/// <param name="receiver">送り元</param>
		/// <param name="regname">レジスタ名</param>
		///	<returns></returns>
		public int OnQryStatEnab( string sender, string receiver, string regname )
		{
			int e = 0;

			e = m_Main.Doc.CheckCmdStart( sender, receiver, eCmdMode.QRY );
			if( e != 0 )
			{
				return e;
			}

			try
			{
				// Same flow as the EVENt query, but reads the ENABle register.
				int regval = m_ScpiRegister.GetRegValue( regname, ScpiRegType.ENABle );

				// 結果の送信
				m_UserRemoteInterface.SendQryResult( "", regval.ToString() );

				CloseAppErrWnd();
			}
			catch( Exception ex )
			{
				m_Register.SetExeError();
				string cmd = m_Main.Doc.CmdString.MakeCmdString();
				SetErrorEventQueue( ErrorEventCode.QueryError, cmd );
				m_Main.ShowErrorFromRemote( cmd, "command error. " + ex.Message );
				if( e == 0 )
				{
					e = 1;
				}
			}
			finally
			{
				m_Main.Doc.CheckCmdEnd( sender, receiver, eCmdMode.QRY );
			}

			return e;
		}

		// command過度状態レジスタ
		/// <summary>
		/// OnCmdStatNtr()
		/// </summary>
		/// <param name="sender">送り先</param>
		/// <param name="receiver">送り元</param>
		/// <param name="regname">レジスタ名</param>
		///	<returns></returns>
		public int OnCmdStatNtr( string sender, string receiver, string regname, string val )
		{
			int e = 0;

			e = m_Main.Doc.CheckCmdStart( sender, receiver, eCmdMode.SETREG );
			if( e != 0 )
			{
				return e;
			}

			try
			{
				// Writes the NTRansition filter from the raw val text. Failures follow the same
				// path as the enable setter.
				m_ScpiRegister.SetNtr( regname, val );

				CloseAppErrWnd();
			}
			catch( Exception ex )
			{
				m_Register.SetExeError();
				string cmd = m_Main.Doc.CmdString.MakeCmdString();
				SetErrorEventQueue( ErrorEventCode.QueryError, cmd );
				m_Main.ShowErrorFromRemote( cmd, "command error. " + ex.Message );
				if( e == 0 )
				{
					e = 1;
				}
			}
			finally
			{
				m_Main.Doc.CheckCmdEnd( sender, receiver, eCmdMode.SETREG );
			}

			return e;
		}

		// query過度状態レジスタ
		/// <summary>
		/// OnQryStatNtr()
		/// </summary>
		/// <param name="sender">送り先</param>
		/// <param name="receiver">送り元</param>
		/// <param name="regname">レジスタ名</param>
		///	<returns></returns>
		public int OnQryStatNtr( string sender, string receiver, string regname )
		{
			int e = 0;

			e = m_Main.Doc.CheckCmdStart( sender, receiver, eCmdMode.QRY );
			if( e != 0 )
			{
				return e;
			}

			try
			{
				// Same flow as the EVENt query, but reads the NTRansition register.
				int regval = m_ScpiRegister.GetRegValue( regname, ScpiRegType.NTRansition );

				// 結果の送信
				m_UserRemoteInterface.SendQryResult( "", regval.ToString() );

				CloseAppErrWnd();
			}
			catch( Exception ex )
			{
				m_Register.SetExeError();
				string cmd = m_Main.Doc.CmdString.MakeCmdString();
				SetErrorEventQueue( ErrorEventCode.QueryError, cmd );
				m_Main.ShowErrorFromRemote( cmd, "command error. " + ex.Message );
				if( e == 0 )
				{
					e = 1;
				}
			}
			finally
			{
				m_Main.Doc.CheckCmdEnd( sender, receiver, eCmdMode.QRY );
			}

			return e;
		}

		// command過度状態レジスタ
		/// <summary>
		/// OnCmdStatPtr()
		/// </summary>
		/// <param name="sender">送り先</param>
		/// <param name="receiver">送り元</param>
		/// <param name="regname">レジスタ名</param>
		///	<returns></returns>
		public int OnCmdStatPtr( string sender, string receiver, string regname, string val )
		{
			int e = 0;

			e = m_Main.Doc.CheckCmdStart( sender, receiver, eCmdMode.SETREG );
			if( e != 0 )
			{
				return e;
			}

			try
			{
				// Writes the PTRansition filter from the raw val text. Failures follow the same
				// path as the enable setter.
				m_ScpiRegister.SetPtr( regname, val );

				CloseAppErrWnd();
			}
			catch( Exception ex )
			{
				m_Register.SetExeError();
				string cmd = m_Main.Doc.CmdString.MakeCmdString();
				SetErrorEventQueue( ErrorEventCode.QueryError, cmd );
				m_Main.ShowErrorFromRemote( cmd, "command error. " + ex.Message );
				if( e == 0 )
				{
					e = 1;
				}
			}
			finally
			{
				m_Main.Doc.CheckCmdEnd( sender, receiver, eCmdMode.SETREG );
			}

			return e;
		}

		// query過度状態レジスタ
		/// <summary>
		/// OnQryStatPtr()
		/// </summary>
		/// <param name="sender">送り先</param>
		/// <param name="receiver">送り元</param>
		/// <param name="regname">レジスタ名</param>
		///	<returns></returns>
		public int OnQryStatPtr( string sender, string receiver, string regname )
		{
			int e = 0;

			e = m_Main.Doc.CheckCmdStart( sender, receiver, eCmdMode.QRY );
			if( e != 0 )
			{
				return e;
			}

			try
			{
				// Same flow as the EVENt query, but reads the PTRansition register.
				int regval = m_ScpiRegister.GetRegValue( regname, ScpiRegType.PTRansition );

				// 結果の送信
				m_UserRemoteInterface.SendQryResult( "", regval.ToString() );

				CloseAppErrWnd();
			}
			catch( Exception ex )
			{
				m_Register.SetExeError();
				string cmd = m_Main.Doc.CmdString.MakeCmdString();
				SetErrorEventQueue( ErrorEventCode.QueryError, cmd );
				m_Main.ShowErrorFromRemote( cmd, "command error. " + ex.Message );
				if( e == 0 )
				{
					e = 1;
				}
			}
			finally
			{
				m_Main.Doc.CheckCmdEnd( sender, receiver, eCmdMode.QRY );
			}

			return e;
		}

		// command条件状態レジスタ
		/// <summary>
		/// OnCmdCond()
		/// </summary>
		/// <param name="sender">送り先</param>
		/// <param name="receiver">送り元</param>
		/// <param name="regname">レジスタ名</param>
		/// <param name="val">ビット設定値</param>
		/// <param name="bitset">ビット状態フラグ(ビットを立てる時:True)</param>
		///	<returns></returns>
		private int OnCmdCond( string sender, string receiver, string regname, string val, bool bitset )
		{
			int e = 0;

			// Condition changes use their own SETCOND mode for both start and end.
			e = m_Main.Doc.CheckCmdStart( sender, receiver, eCmdMode.SETCOND );
			if( e != 0 )
			{
				return e;
			}

			try
			{
				// bitset true asks SetCond to raise the bits named by val, and false asks it to
				// clear them. val is passed through as text.
				m_ScpiRegister.SetCond( regname, val, bitset );
			}
			catch( Exception ex )
			{
				// On failure this method only shows a message with the bracketed command string.
				// It sets no register bit, queues no event, and calls CloseAppErrWnd on neither
				// path.
				m_Main.ShowError( m_Main.Doc.CmdString.MakeBracketCmdString(),
					"command error. " + ex.Message );
				e = 1;
			}
			finally
			{
				m_Main.Doc.CheckCmdEnd( sender, receiver, eCmdMode.SETCOND );
			}

			return e;
		}

		/// <summary>
		/// Error/Event Queueの内容をダシ、取り出した内容をキューから削除する
		///		query=SYST:ERR[:NEXT]?
		/// </summary>
		/// <param name="sender">送り先</param>
		/// <param name="receiver">送り元</param>
		///	<returns></returns>
		public int OnQrySystErrNext( string sender, string receiver )
		{
			int e = 0;

			e = m_Main.Doc.CheckCmdStart( sender, receiver, eCmdMode.QRY );
			if( e != 0 )
			{
				return e;
			}

			// Dequeue(true) removes the oldest queue entry and returns it as the reply.
			// SYST:ERR:CODE[:NEXT]? passes false instead, and that flag is the only difference
			// between the two queries.
			try
			{
				// Error/Event Queueから内容を取り出して返却する
				m_UserRemoteInterface.SendQryResult( "", m_ErrEvtQueue.Dequeue( true ) );

				CloseAppErrWnd();
			}
			catch( Exception ex )
			{
				// The failure path here sets the execution error bit but queues no new event. The
				// same holds for the other error-queue queries below.
				m_Register.SetExeError();
				m_Main.ShowErrorFromRemote( m_Main.Doc.CmdString.MakeCmdString(),
					"command error. " + ex.Message );
				if( e == 0 )
				{
					e = 1;
				}
			}
			finally
			{
				m_Main.Doc.CheckCmdEnd( sender, receiver, eCmdMode.QRY );
			}

			return e;
		}

		/// <summary>
		/// Error/Event Queueの内容をダシ、取り出した内容をキューから削除する
		///		query=SYST:ERR:CODE[:NEXT]?
		/// </summary>
		/// <param name="sender">送り先</param>
		/// <param name="receiver">送り元</param>
		///	<returns></returns>
		public int OnQrySystErrCodeNext( string sender, string receiver )
		{
			int e = 0;

			e = m_Main.Doc.CheckCmdStart( sender, receiver, eCmdMode.QRY );
			if( e != 0 )
			{
				return e;
			}

			try
			{
				// Also removes one entry, but with the flag false, the same form that ERR? uses.
				m_UserRemoteInterface.SendQryResult( "", m_ErrEvtQueue.Dequeue( false ) );

				CloseAppErrWnd();
			}
			catch( Exception ex )
			{
				m_Register.SetExeError();
				m_Main.ShowErrorFromRemote( m_Main.Doc.CmdString.MakeCmdString(),
					"command error. " + ex.Message );
				if( e == 0 )
				{
					e = 1;
				}
			}
			finally
			{
				m_Main.Doc.CheckCmdEnd( sender, receiver, eCmdMode.QRY );
			}

			return e;
		}

		/// <summary>
		/// Error/Event Queueの内容をダシ、取り出した内容をキューから削除する
		///		query=SYST:ERR:CODE:ALL?
		/// </summary>
		/// <param name="sender">送り先</param>
		/// <param name="receiver">送り元</param>
		///	<returns></returns>
		public int OnQrySystErrCodeAll( string sender, string receiver )
		{
			int e = 0;

			e = m_Main.Doc.CheckCmdStart( sender, receiver, eCmdMode.QRY );
			if( e != 0 )
			{
				return e;
			}

			try
			{
				// DequeueAll drains every queued entry into a single reply, using the false form.
				m_UserRemoteInterface.SendQryResult( "", m_ErrEvtQueue.DequeueAll( false ) );

				CloseAppErrWnd();
			}
			catch( Exception ex )
			{
				m_Register.SetExeError();
				m_Main.ShowErrorFromRemote( m_Main.Doc.CmdString.MakeCmdString(),
					"command error. " + ex.Message );
				if( e == 0 )
				{
					e = 1;
				}
			}
			finally
			{
				m_Main.Doc.CheckCmdEnd( sender, receiver, eCmdMode.QRY );
			}

			return e;
		}

		/// <summary>
		/// Error/Event Queueに入っている件数を返す
		///		query=SYST:ERR:COUN?
		/// </summary>
		/// <param name="sender">送り先</param>
		/// <param name="receiver">送り元</param>
		///	<returns></returns>
		public int OnQrySystErrCoun( string sender, string receiver )
		{
			int e = 0;

			e = m_Main.Doc.CheckCmdStart( sender, receiver, eCmdMode.QRY );
			if( e != 0 )
			{
				return e;
			}

			try
			{
				// Only reads the count, so the queue is left unchanged and a later SYST:ERR? still
				// returns the same entries.
				m_UserRemoteInterface.SendQryResult( "", m_ErrEvtQueue.GetQueueCount().ToString() );

				CloseAppErrWnd();
			}
			catch( Exception ex )
			{
				m_Register.SetExeError();
				m_Main.ShowErrorFromRemote( m_Main.Doc.CmdString.MakeCmdString(),
					"command error. " + ex.Message );
				if( e == 0 )
				{
					e = 1;
				}
			}
			finally
			{
				m_Main.Doc.CheckCmdEnd( sender, receiver, eCmdMode.QRY );
			}

			return e;
		}

		/// <summary>
		/// Error/Event Queueの内容をダシ、取り出した内容をキューから削除する
		///		query=SYST:ERR:ALL?, SYST:ERR:? SYST:ERR?
		/// </summary>
		/// <param name="sender">送り先</param>
		/// <param name="receiver">送り元</param>
		///	<returns></returns>
		public int OnQrySystErrAll( string sender, string receiver )
		{
			int e = 0;

			e = m_Main.Doc.CheckCmdStart( sender, receiver, eCmdMode.QRY );
			if( e != 0 )
			{
				return e;
			}

			try
			{
				// Drains the whole queue like SYST:ERR:CODE:ALL?, but with the flag true, the form
				// that SYST:ERR[:NEXT]? uses.
				m_UserRemoteInterface.SendQryResult( "", m_ErrEvtQueue.DequeueAll( true ) );

				CloseAppErrWnd();
			}
			catch( Exception ex )
			{
				m_Register.SetExeError();
				m_Main.ShowErrorFromRemote( m_Main.Doc.CmdString.MakeCmdString(),
					"command error. " + ex.Message );
				if( e == 0 )
				{
					e = 1;
				}
			}
			finally
			{
				m_Main.Doc.CheckCmdEnd( sender, receiver, eCmdMode.QRY );
			}

			return e;
		}

		/// <summary>
		/// 何もしない
		///		setting-command=SYST:ERR:ENAB:EVEN:LIST
		/// </summary>
		/// <param name="sender">送り先</param>
		/// <param name="receiver">送り元</param>
		///	<returns></returns>
		public int OnCmdSystErrEnabList( string sender, string receiver )
		{
			int e = 0;

			e = m_Main.Doc.CheckCmdStart( sender, receiver, eCmdMode.SETREG );
			if( e != 0 )
			{
				return e;
			}

			try
			{
				// The command is accepted and only closes the error window. Queue and registers
				// are untouched.
				CloseAppErrWnd();
			}
			catch( Exception ex )
			{
				m_Register.SetExeError();
				m_Main.ShowErrorFromRemote( m_Main.Doc.CmdString.MakeCmdString(),
					"command error. " + ex.Message );
				if( e == 0 )
				{
					e = 1;
				}
			}
			finally
			{
				m_Main.Doc.CheckCmdEnd( sender, receiver, eCmdMode.SETREG );
			}

			return e;
		}

		/// <summary>
		/// 何もしない
		///		setting-command=SYST:ERR:ENAB:EVEN:ADD
		/// </summary>
		/// <param name="sender">送り先</param>
		/// <param name="receiver">送り元</param>
		///	<returns></returns>
		public int OnCmdSystErrEnabAdd( string sender, string receiver )
		{
			int e = 0;

			e = m_Main.Doc.CheckCmdStart( sender, receiver, eCmdMode.SETREG );
			if( e != 0 )
			{
				return e;
			}

			try
			{
				// Accepted with no effect, same as the LIST handler.
				CloseAppErrWnd();
			}
			catch( Exception ex )
			{
				m_Register.SetExeError();
				m_Main.ShowErrorFromRemote( m_Main.Doc.CmdString.MakeCmdString(),
					"command error. " + ex.Message );
				if( e == 0 )
				{
					e = 1;
				}
			}
			finally
			{
				m_Main.Doc.CheckCmdEnd( sender, receiver, eCmdMode.SETREG );
			}
			return e;
		}

		/// <summary>
		/// 何もしない
		///		setting-command=SYST:ERR:ENAB:EVEN:DEL
		/// </summary>
		/// <param name="sender">送り先</param>
		/// <param name="receiver">送り元</param>
		///	<returns></returns>
		public int OnCmdSystErrEnabDel( string sender, string receiver )
		{
			int e = 0;

			e = m_Main.Doc.CheckCmdStart( sender, receiver, eCmdMode.SETREG );
			if( e != 0 )
			{
				return e;
			}

			try
			{
				// Accepted with no effect, same as the LIST handler.
				CloseAppErrWnd();
			}
			catch( Exception ex )
			{
				m_Register.SetExeError();
				m_Main.ShowErrorFromRemote( m_Main.Doc.CmdString.MakeCmdString(),
					"command error. " + ex.Message );
				if( e == 0 )
				{
					e = 1;
				}
			}
			finally
			{
				m_Main.Doc.CheckCmdEnd( sender, receiver, eCmdMode.SETREG );
			}

			return e;
		}
		
		/// <summary>
		///     指定されたコードのエラーイベントをError/Event Queueに入れる
		///		queryコマンドが発行されたときにError/Event Queueに入っているものを返却する
		///		コマンドセットが“*STB?”であるとき使用します。
		///		setting-command=SYST:ERR
		/// </summary>
		/// <param name="sender">送り先</param>
		/// <param name="receiver">送り元</param>
		///	<returns></returns>
		public int OnCmdSystErr( string sender, string receiver, string code, string command )
		{
			int e = 0;

			// Injecting an error event uses STB mode for start and end.
			e = m_Main.Doc.CheckCmdStart( sender, receiver, eCmdMode.STB );
			if( e != 0 )
			{
				return e;
			}

			try
			{
				// int.Parse throws on non-numeric or out-of-range text, which leads to the catch.
				// The enum cast does not check that the number names a defined ErrorEventCode, so
				// code "5" queues value 5 either way. Enqueue's result is ignored.
				SetErrorEventQueue( (ErrorEventCode)int.Parse( code ), command );
			}
			catch( Exception ex )
			{
				// Failure shows a fixed title and the exception text. No register bit is set and
				// the command text is not used.
				m_Main.ShowError( "Error/Event Queue operation error.", ex.Message );
				e = 1;
			}
			finally
			{
				m_Main.Doc.CheckCmdEnd( sender, receiver, eCmdMode.STB );
			}

			return e;
		}

		// query=SYST:VERS?
		/// <summary>
		/// 指定アプリケーションのSCPIのリビジョンを要求
		/// </summary>
		/// <param name="sender">送り先</param>
		/// <param name="receiver">送り元</param>
		///	<returns></returns>
		public int OnQrySystVers( string sender, string receiver )
		{
			int e = 0;

			e = m_Main.Doc.CheckCmdStart( sender, receiver, eCmdMode.QRY );
			if( e != 0 )
			{
				return e;
			}

			try
			{
				// The reply is the constant "1999.0". Nothing is looked up, and the reply does not
				// depend on the receiving application.
				m_UserRemoteInterface.SendQryResult( "", "1999.0" );

				CloseAppErrWnd();
			}
			catch( Exception ex )
			{
				m_Register.SetExeError();
				string cmd = m_Main.Doc.CmdString.MakeCmdString();
				SetErrorEventQueue( ErrorEventCode.QueryError, cmd );
				m_Main.ShowErrorFromRemote( cmd, "command error. " + ex.Message );
				if( e == 0 )
				{
					e = 1;
				}
			}
			finally
			{
				m_Main.Doc.CheckCmdEnd( sender, receiver, eCmdMode.QRY );
			}

			return e;
		}

		/// <summary>
		/// SHORT FORMモードか調べて、SHORT FORMに変更
		/// </summary>
		/// <param name="str">SHORT FORMの対象文字列</param>
		///	<returns></returns>
		private bool ToShortForm( ref string str )
		{
			// モードチェック
			if(m_Main.Doc.CmdString.GetParamModeScpi() && 4 < str.Length)
			{
				// Shortening happens only when the command string reports SCPI parameter mode and
				// str is longer than 4 characters. A 4-character string stays as is and false is
				// returned.
				str = ScpiString.ToShortForm(str);
				return true;
			}

			// Callers learn from the return value whether the ref string was rewritten.
			return false;
		}

		/// <summary>
		/// エラーイベントキューにイベントを入れる
		/// </summary>
		/// <param name="code">エラーコード</param>
		/// <param name="addstr">追加するメッセージ</param>
		///	<returns></returns>
		private bool SetErrorEventQueue(ErrorEventCode code, string addstr)
		{
			// Passes Enqueue's bool back. Every caller in this file discards it.
			return m_ErrEvtQueue.Enqueue(code, addstr);
		}

		/// <summary>
		/// デバックコマンドを受信したことを表示する
		/// </summary>
		/// <param name="sender">送り先</param>
		/// <param name="receiver">送り元</param>
		/// <param name="param1">デバックパラメータ1</param>
		/// <param name="param2">デバックパラメータ2</param>
		/// <param name="param3">デバックパラメータ3</param>
		///	<returns></returns>
		public int OnCmdScpiDebug(string sender, string receiver, string param1, string param2, string param3)
		{
			int e = 0;

			// Debug commands open and close in MODESET mode.
			e = m_Main.Doc.CheckCmdStart( sender, receiver, eCmdMode.MODESET );
			if( e != 0 )
			{
				return e;
			}

			try
			{
				ShowDebugCommandInfo(param1, param2, param3);
			}
			catch
			{
				// The bare catch turns any exception into return value 1 with no message, register
				// bit or queued event.
				e = 1;
			}
			finally
			{
				m_Main.Doc.CheckCmdEnd( sender, receiver, eCmdMode.MODESET );
			}

			return e;
		}

		/// <summary>
		/// デバッククエリを受信したことを表示し、"OK"を返す
		/// </summary>
		/// <param name="sender">送り先</param>
		/// <param name="receiver">送り元</param>
		/// <param name="param1">デバックパラメータ1</param>
		/// <param name="param2">デバックパラメータ2</param>
		/// <param name="param3">デバックパラメータ3</param>
		///	<returns></returns>
		public int OnQryScpiDebug(string sender, string receiver, string param1, string param2, string param3)
		{
			int e = 0;

			e = m_Main.Doc.CheckCmdStart( sender, receiver, eCmdMode.QRY );
			if( e != 0 )
			{
				return e;
			}

			try
			{
				// The information is shown before the reply. If showing it throws, "OK" is never
				// sent and the method returns 1.
				ShowDebugCommandInfo(param1, param2, param3);
				m_UserRemoteInterface.SendQryResult( "", "OK" );
			}
			catch
			{
				e = 1;
			}
			finally
			{
				m_Main.Doc.CheckCmdEnd( sender, receiver, eCmdMode.QRY );
			}

			return e;
		}

		/// <summary>
		/// デバックコマンド処理用メッセージを表示するメソッド
		/// </summary>
		/// <param name="param1">デバックパラメータ1</param>
		/// <param name="param2">デバックパラメータ2</param>
		/// <param name="param3">デバックパラメータ3</param>
		private void ShowDebugCommandInfo(string param1, string param2, string param3)
		{
			// Example: for command text X with param1 "a" and param2 and param3 null, the message
			// is "X" in quotes, then " is recieved!", then a new line with " Param[0] : a". Null
			// parameters are skipped, while non-null ones are printed with 0-based labels.
			StringBuilder sbMsg = new StringBuilder();

			sbMsg.Append('"');
			sbMsg.Append(m_Main.Doc.CmdString.MakeCmdString());
			sbMsg.Append('"');
			sbMsg.Append(" is recieved!");

			if(param1 != null)
			{
				sbMsg.Append("\n Param[0] : ");
				sbMsg.Append(param1);
			}

			if(param2 != null)
			{
				sbMsg.Append("\n Param[1] : ");
				sbMsg.Append(param2);
			}

			if(param3 != null)
			{
				sbMsg.Append("\n Param[2] : ");
				sbMsg.Append(param3);
			}

			m_Main.ShowInformation(sbMsg.ToString());
		}

		/// <summary>
		/// キーダウンしたタイミングでアプリケーションをアクティブにする
		/// </summary>
		public void OnKeyDownAppActivate()
		{
			// Activation only happens in LOCAL system mode. Any other mode returns with nothing
			// sent.
			if( m_Main.Doc.SysMode != eSysMode.LOCAL )
			{
				return;
			}
			string wnd;

			// When the configuration window state is NONE, the target is m_ConfigName. Otherwise
			// it is the first registered application, so Apps must hold at least one entry.
			if( eWNDSTAT.NONE == m_Main.Doc.ConfigWindow )
			{
				wnd = m_ConfigName;
			}
			else
			{
				wnd = m_Main.Doc.Apps[0].name;
			}

			// The command carries a single parameter, the text of eWNDSTAT.ACT, sent from
			// m_MgrName to the chosen window with m_WndStatCmd.
			ArrayList prmary = new ArrayList();
			prmary.Add( eWNDSTAT.ACT.ToString() );
			SendCmdExt( m_MgrName, wnd, m_WndStatCmd, prmary, false, 0, false );
		}

		/// <summary>
		/// ケンリョク”ERR?” HOST IF追従コマンド
		/// </summary>
		/// <param name="sender">送り先</param>
		/// <param name="receiver">送り元</param>
		///	<returns></returns>
		public int OnQryErr( string sender, string receiver )
		{
			int e = 0;

			e = m_Main.Doc.CheckCmdStart( sender, receiver, eCmdMode.QRY );
			if( e != 0 )
			{
				return e;
			}

			try
			{
				// Outside SCPI language mode the dequeued code is translated. In SCPI mode it is
				// sent exactly as dequeued.
				if(m_Main.Doc.RmtLangMode != RemoteLanguage.Mode.SCPI)
				{
					// Removes one entry in the false form, the same as SYST:ERR:CODE?.
					string strErrCode = m_ErrEvtQueue.Dequeue ( false );
					// Exact string matches only. Listed negative codes lose their sign, for
					// example "-108" becomes "108", and listed positive ones are renumbered, for
					// example "100" becomes "5000" and "111" becomes "5008". Any code not listed,
					// such as "-300", is replied unchanged.
					switch(strErrCode)
					{
						case "-150":
							strErrCode = "150";
							break;
						case "-108":
							strErrCode = "108";
							break;
						case "-120":
							strErrCode = "120";
							break;
						case "-113":
							strErrCode = "113";
							break;
						case "-222":
							strErrCode = "222";
							break;
						case "100":
							strErrCode = "5000";
							break;
						case "112":
							strErrCode = "5001";
							break;
						case "-221":
							strErrCode = "221";
							break;
						case "-200":
							strErrCode = "200";
							break;
						case "111":
							strErrCode = "5008";
							break;
						default:
							break;
					}

					// Unlike the SYST handlers, the reply is tagged "ERR?" instead of an empty
					// header.
					m_UserRemoteInterface.SendQryResult( "ERR?", strErrCode );
				}
				else
				{
					m_UserRemoteInterface.SendQryResult( "ERR?",
						m_ErrEvtQueue.Dequeue ( false ) );
				}
				CloseAppErrWnd();
			}
			catch( Exception ex )
			{
				// Failure sets the execution error bit, queues a QueryError tagged with the fixed
				// text "ERR?", and always returns 1.
				m_Register.SetExeError();
				SetErrorEventQueue(ErrorEventCode.QueryError, "ERR?");
				m_Main.ShowError( "[ERR?]", "command error. " + ex.Message );
				e = 1;
			}
			finally
			{
				m_Main.Doc.CheckCmdEnd( sender, receiver, eCmdMode.QRY );
			}

			return e;
		}

		/// <summary>
		/// ケンリョク”*OPT?" HOST IF追従コマンド
		/// </summary>
		/// <param name="sender">送り先</param>
		/// <param name="receiver">送り元</param>
		///	<returns></returns>
		public int OnQryOpt( string sender, string receiver)
		{
			int e = 0;

			e = m_Main.Doc.CheckCmdStart( sender, receiver, eCmdMode.QRY );
			if( e != 0 )
			{
				return e;
			}

			try
			{
				string strOpt = "";
				
				// A failed build returns 1 from inside try. finally still closes the command, but
				// no error bit, event or message is produced and the error window stays open.
				e = CreateOptionQueryString(ref strOpt);
				if( e != 0 )
				{
					return 1;
				}

				// The reply is tagged "*OPT?" and carries the 64 comma-separated switch values.
				m_UserRemoteInterface.SendQryResult( "*OPT?", strOpt );

				CloseAppErrWnd();
			}
			catch( Exception ex )
			{
				m_Register.SetExeError();
				SetErrorEventQueue(ErrorEventCode.QueryError, "*OPT?");
				m_Main.ShowError( "[*OPT?]", "command error. " + ex.Message );
				e = 1;
			}
			finally
			{
				m_Main.Doc.CheckCmdEnd( sender, receiver, eCmdMode.QRY );
			}

			return e;
		}

		/// <summary>
		/// ケンリョク"*OPT?"レスポンス作成
		/// </summary>
		/// <param name="strOptionInfo">作成したレスポンス文字列</param>
		///	<returns></returns>
		public int CreateOptionQueryString ( ref string strOptionInfo)
		{
			// One 32-slot array is filled first with hard options, turned into text, then refilled
			// with soft options. Its length must be at least 32 for both fillers.
			int[] nOptionSwitch = new int[32];
			int e = 0;

			// Cleared first so the result never carries text from the caller. After an exception
			// it holds whatever part was built before the throw.
			strOptionInfo = "";

			try
			{
				GetHardOptionStatus(m_DataLib, ref nOptionSwitch);
			
				// Slots 0 to 30 are each followed by a comma. Slot 31 also gets a comma, so the
				// hard list joins directly onto the soft list: 64 values and 63 commas in total.
				for (int i = 0; i < 32 -1; ++i)
				{
					strOptionInfo += nOptionSwitch[i].ToString();
					strOptionInfo += ",";
				}

				strOptionInfo += nOptionSwitch[32-1].ToString();
				strOptionInfo += ",";

				// The hard values are already in the string, so overwriting the array here loses
				// nothing.
				GetSoftOptionStatus(m_DataLib, ref nOptionSwitch);

				for (int i = 0; i < 32 -1; ++i)
				{
					strOptionInfo += nOptionSwitch[i].ToString();
					strOptionInfo += ",";
				}

				// The last soft value has no trailing comma, so the reply ends on a number.
				strOptionInfo += nOptionSwitch[32 -1].ToString();
			}
			catch
			{
				// Any exception from either lookup or from string building gives 1.
				e = 1;
			}
		    
			return e;
		}

		/// <summary>
		/// ハードオプションの情報取得
		/// </summary>
		public void GetHardOptionStatus(DCNTL.Library.CDCntlLib cDataLib, ref int[] nOptionSwitch)
		{
			DCNTL.Library.DCNT_OPTION_INFO_ITEM cHardOption;
			cHardOption = new DCNTL.Library.DCNT_OPTION_INFO_ITEM();

			int    i        = 0;

			// スイッチ配列初期化
			for (i = 0; i < 32; i++)
			{
				// Every slot starts as NOTHAVE, so option numbers the database does not return
				// stay NOTHAVE.
				nOptionSwitch[i] = (int)eOptionInfo.NOTHAVE;
			}

			// データベースから取得
			for (i = 1; i <= 32; i++)
			{
				// Option numbers 1 to 32 fill slots 0 to 31. A slot changes only when the lookup
				// succeeds, the model name is non-null, and the switch equals HAVE. Each slot
				// therefore ends up holding either NOTHAVE or HAVE.
				if ((cDataLib.PropertyOptionInfo.GetHardOption((uint)i,ref cHardOption)       != false)				&&
                    (cHardOption.strOptionModelName                                           != null)				&&
                    (cHardOption.uiOptionSwitch == (uint)eOptionInfo.HAVE)                                  )
				{
					nOptionSwitch[i - 1] = (int)cHardOption.uiOptionSwitch;
				}
			}
		}

		/// <summary>
		/// ソフトオプションの情報取得
		/// </summary>
		public void GetSoftOptionStatus(DCNTL.Library.CDCntlLib cDataLib, ref int[] nOptionSwitch)
		{
			DCNTL.Library.DCNT_OPTION_INFO_ITEM cSoftOption;
			cSoftOption = new DCNTL.Library.DCNT_OPTION_INFO_ITEM();

            int i;

			// スイッチ配列初期化
			for (i = 0; i < 32; i++)
			{
				// Same reset as the hard options. The array arrives holding hard values, so this
				// clear is required.
				nOptionSwitch[i] = (int)eOptionInfo.NOTHAVE;
			}

			// データベースから取得
			for (i = 1; i <= 32; i++)
			{
				// Same three-way test as the hard options, against GetSoftOption. Option number i
				// again fills slot i-1.
				if ((cDataLib.PropertyOptionInfo.GetSoftOption((uint)i, ref cSoftOption)      != false)				&&
                    (cSoftOption.strOptionModelName                                           != null)				&&
                    (cSoftOption.uiOptionSwitch == (uint)eOptionInfo.HAVE)                                  )
				{
					nOptionSwitch[i - 1] = (int)cSoftOption.uiOptionSwitch;
				}
			}
		}

		/// <summary>
		/// アプリケーション起動エラー情報をユーザインタフェースノードから受信し
		/// 各アプリケーションレジスタビットにセットする。
		/// </summary>
		/// <returns>error = true / noerror = false</returns>
		public bool CheckBootError()
		{
			// The flag is read for the return value and again for the test. Each call made while
			// it is set sets the DDE error bit and queues another identical SystemError entry.
			bool ret = m_Config.BootError;

			if( m_Config.BootError )
			{
				m_Register.SetDdeError();
				SetErrorEventQueue(ErrorEventCode.SystemError, "FPGA Config Error");
			}

			return ret;
		}

		/// <summary>
		/// OSAのアプリケーションか調べる
		/// </summary>
		/// <param name="cmd">エラー詳細文字列</param>
		/// <returns>OSAである:true/OSAでない:false</returns>
		public bool CheckTargetOsa(string cmd)
		{
			// Exact, case-sensitive comparison with "OSA". On a mismatch the command error bit is
			// set and UndefinedHeader is queued with cmd. Here true means the caller may proceed,
			// the reverse sense of the CheckOsa guards below.
			if(m_Main.Doc.RemoteTarget != "OSA")
			{
				// OSAのアプリケーションでない
				m_Register.SetCmdError();
				SetErrorEventQueue( ErrorEventCode.UndefinedHeader, cmd );
				m_Main.ShowErrorFromRemote( m_Main.Doc.CmdString.MakeParseCmdString(),
					"Undefined command header." );
				return false;
			}

			return true;
		}

		/// <summary>
		/// OSAの測定中か調べる
		/// </summary>
		/// <param name="cmd">エラー詳細文字列</param>
		/// <returns>測定中:true/測定中でない:false</returns>
		public bool CheckOsaMeasure(string cmd)
		{
			// Blocked in any of three phases: sweep, logging or single measurement. Each
			// CheckOsaMeasurePhase call reads the phase again, and the || stops at the first
			// match. true means the command is refused and a SettingsConflict entry has been
			// queued.
			if( CheckOsaMeasurePhase( (long)ePhase.SWEEP )
				|| CheckOsaMeasurePhase( (long)ePhase.LOGGING )
				|| CheckOsaMeasurePhase( (long)ePhase.ONCE ) )
			{
				// Measure中
				m_Register.SetDdeError();
				SetErrorEventQueue( ErrorEventCode.SettingsConflict, cmd );
				m_Main.ShowErrorFromRemote( m_Main.Doc.CmdString.MakeParseCmdString(),
					"Operation prohibited during measurement" );
				return true;
			}

			return false;
		}

		/// <summary>
		/// AutoMeasure中か調べる
		/// </summary>
		/// <param name="cmd">エラー詳細文字列</param>
		/// <returns>AutoMeasure中:true/AutoMeasure中でない:false</returns>
		public bool CheckOsaAutoMeasure(string cmd)
		{
			// true means the command is refused during auto measure, with Invalid_In_Auto_Measure
			// queued and the DDE error bit set.
			if( CheckOsaMeasurePhase( (long)ePhase.AUTO ) )
			{
				// AutoMeasure中
				m_Register.SetDdeError();
				SetErrorEventQueue( ErrorEventCode.Invalid_In_Auto_Measure, cmd );
				m_Main.ShowErrorFromRemote( m_Main.Doc.CmdString.MakeParseCmdString(),
					"Operation prohibited during Auto Measure" );
				return true;
			}

			return false;
		}

		/// <summary>
		/// 波長校正中か調べる
		/// </summary>
		/// <param name="cmd">エラー詳細文字列</param>
		/// <returns>波長校正中:true/波長校正中でない:false</returns>
		public bool CheckOsaCalibration(string cmd)
		{
			// The message shown covers both wavelength calibration and auto alignment, while only
			// the CALIBRATION phase value is tested.
			if( CheckOsaMeasurePhase( (long)ePhase.CALIBRATION ) )
			{
				// Calibration中
				m_Register.SetDdeError();
				SetErrorEventQueue( ErrorEventCode.Invalid_In_Calibration_Executing, cmd );
				m_Main.ShowErrorFromRemote( m_Main.Doc.CmdString.MakeParseCmdString(),
					"Operation prohibited at Wavelength Calibration" +
					"\nOperation prohibited at Auto Alignment");
				return true;
			}

			return false;
		}

		/// <summary>
		/// PowerMonitor中か調べる
		/// </summary>
		/// <param name="cmd">エラー詳細文字列</param>
		/// <returns>PowerMonitor中:true/PowerMonitor中でない:false</returns>
		public bool CheckOsaPowerMonitor(string cmd)
		{
			// true means the command is refused while the power monitor phase is active, with
			// Invalid_In_Power_Monitor queued.
			if( CheckOsaMeasurePhase( (long)ePhase.PMSTART ) )
			{
				// PowerMonitor中
				m_Register.SetDdeError();
				SetErrorEventQueue( ErrorEventCode.Invalid_In_Power_Monitor, cmd );
				m_Main.ShowErrorFromRemote( m_Main.Doc.CmdString.MakeParseCmdString(),
					"Operation prohibited while Power Monitor displayed" );
				return true;
			}

			return false;
		}

		/// <summary>
		/// OSAの各フェーズか調べる
		/// </summary>
		/// <param name="phaseInhibit">調べるフェーズ</param>
		/// <returns>指定したフェーズ中:true/指定したフェーズ中でない:false</returns>
		public bool CheckOsaMeasurePhase(long phaseInhibit)
		{
			// The current phase is read into lPhaseOsa and compared by whole-value equality, not
			// as a bit mask. Exactly one phase matches per read.
			long lPhaseOsa = 0;
			m_DataLib.PropetyOSAInfo.GetOSAInfoMeasPhase(ref lPhaseOsa);
			if(lPhaseOsa == phaseInhibit)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		///  ファイルを保存する際に使用するフォルダパスを返します。
		/// </summary>
		/// <param name="fileKind">ファイル種別</param>
		/// <returns>フォルダパス</returns>
		private string GetFolderPath(FileKind fileKind)
		{
			// Stays null for any FileKind without a case below, so callers must handle null.
			string folderPath = null;

			switch (fileKind)
			{
				case FileKind.ParameterSave:
					folderPath = FoConf.pathPsData;
					break;
				case FileKind.Copy:
					folderPath = FoConf.pathCpData;
					break;
				case FileKind.Trace:
					folderPath = FoConf.pathTcData;
					break;
				case FileKind.Digitizer:
					folderPath = FoConf.pathDgData;
					break;
				case FileKind.SgWave:
					folderPath = FoConf.pathWfData;
					break;
				case FileKind.Correction:
					folderPath = FoConf.pathCrData;
					break;
				case FileKind.SystemInformation:
					folderPath = FoConf.pathSiData;
					break;
			}

			return folderPath;
		}

		/// <summary>
		///  ファイルを保存する際に使用する拡張子を返します。
		/// </summary>
		/// <param name="fileKind">ファイル種別</param>
		/// <returns>拡張子</returns>
		private string GetFileExtention(FileKind fileKind)
		{
			string fileExt;

			switch (fileKind)
			{
				case FileKind.Copy:
					string stHardCopyFormat;
					// For Copy, the configuration interface is asked for the hard copy format on
					// every call. Only the exact strings "BMP" and "PNG" map to an extension, and
					// any other answer gives null.
					m_ConfigInterface.SendQryPmod(m_UserName, m_ConfigName, out stHardCopyFormat);
					if (stHardCopyFormat == "BMP")
					{
						fileExt = FoConf.extHardCopyDataBmp;
					}
					else if (stHardCopyFormat == "PNG")
					{
						fileExt = FoConf.extHardCopyDataPng;
					}
					else
					{
						fileExt = null;
					}
					break;
				case FileKind.Correction:
					fileExt = FoConf.extCorrectionFile;
					break;
				case FileKind.Digitizer:
					fileExt = FoConf.extDigitizerData;
					break;
				case FileKind.ParameterSave:
					fileExt = FoConf.extRecallData;
					break;
				case FileKind.SgWave:
					fileExt = FoConf.extSgWaveformInfo;
					break;
				case FileKind.SystemInformation:
					fileExt = FoConf.extSystemInformationData;
					break;
				case FileKind.Trace:
					fileExt = FoConf.extTraceData;
					break;
				// Any kind not listed, including unknown enum values, gives null, as in
				// GetFolderPath.
				default:
					fileExt = null;
					break;
			}

			return fileExt;
		}
	}
}
