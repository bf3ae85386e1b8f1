/*
 * Handles system-level commands for the application manager: panel and current-target presets,
 * *RST, system reset followed by shutdown, maintenance mode, loading and unloading applications,
 * remote address and language settings, and window-state changes. Most handlers open the command
 * with m_Main.Doc.CheckCmdStart for an eCmdMode, return its nonzero result at once, and close the
 * command with CheckCmdEnd in a finally block. Caught exceptions are shown through
 * m_Main.ShowError or ShowErrorFromRemote, are often queued as SCPI execution errors, and make the
 * handler return 1. Commands reach applications through SendCmdExt, and window states go through
 * the SendWndStatToApp overloads, which mark an entry WAIT_ACT and wait on its wndevent for the
 * reply. The shared state lives in m_Main.Doc: the ordered application list, the config window
 * state, executing and waiting commands, and token ownership.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Threading;
using System.Management;

namespace AppMgr
{
	using AppMgrInterface;
	using AppMgrLib;
	using AppConfig;
	using LogWrapper;
	using AppMainPlatform;

	public partial class AppMgrCtrl
	{
		/// <summary>
		/// System window boot 時の初期設定
		/// </summary>

		private int ArrangeWindowOrder()
		{
			// Sets the window state of every application from its z-order and sends each state
			// through the index overload of SendWndStatToApp. The entry with zorder 0 becomes ACT
			// unless it is minimized; entries that were ACT or MIN_TEMP become INACT. If the list
			// is empty, the config window is shown active instead.
			int iRet = 0;
			bool reAct = false;

			ArrayList appsList = m_Main.Doc.Apps.GetAppsList();
			// Iteration runs from the last list entry to the first, so the first entry is
			// processed last.
			for(int i=appsList.Count-1; i>=0; i--)
			{
				AppInfo wndInfo = m_Main.Doc.Apps[(string)appsList[i]];

				// A minimized top entry fails this test and falls into the else branch, where it
				// matches neither state and so keeps MIN.
				if( wndInfo.zorder == 0 && ( wndInfo.wnd != eWNDSTAT.MIN ) )
				{
					wndInfo.wnd = eWNDSTAT.ACT;
				}
				else
				{
					if( wndInfo.wnd == eWNDSTAT.ACT || wndInfo.wnd == eWNDSTAT.MIN_TEMP )
					{
						wndInfo.wnd = eWNDSTAT.INACT;
					}
					else
					{
						if( wndInfo.wnd == eWNDSTAT.MIN_TEMP )
						{
							wndInfo.wnd = eWNDSTAT.ACT;
							reAct = true;
						}
					}
				}
				// States are sent by zorder index. An ACT send that succeeds blocks until the
				// application signals wndevent, and the index overload skips INACT for an entry
				// that is MIN.
				iRet = SendWndStatToApp(wndInfo.zorder, wndInfo.wnd);
				if( reAct )
				{
					wndInfo.wnd = eWNDSTAT.INACT;
					iRet = SendWndStatToApp(wndInfo.zorder, wndInfo.wnd);
				}
			}

			if( appsList.Count == 0 )
			{
				ShowConfigWindow( m_MgrName, "ACT" );
			}

			// Only the result of the last send is returned, so an earlier failure is overwritten
			// by a later success.
			return iRet;
		}

		/// <summary>
		/// Full preset. "PANEL_PRESET,ALL" is sent to the config interface and, through SendCmdExt,
		/// to all targets. If the config side sent the command while its window is ACT, that window
		/// is hidden. Last, the SCPI register is preset. Panel keys stay locked from the first send
		/// until the finally block.
		/// </summary>
		public int OnCmdPreset(string sender, string receiver)
		{

			/// ---- ここからがmain処理

			int iRet = 0;
			// A nonzero start result returns before the try block, so no CheckCmdEnd is paired
			// with it.
			iRet = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.PRESET);
			if( iRet != 0 ) return iRet;

			try
			{
				LockPanelKey( true );

				string szCommand = "PANEL_PRESET,ALL";

				// m_PresetArgment is a shared field. OnCmdPre, OnCmdSysInit and OnCmdRst each
				// overwrite its first slot with their own command string before sending.
				m_PresetArgment[0] = szCommand;
				// The result of SendPreset is not checked here, unlike in OnCmdPre.
				m_ConfigInterface.SendPreset( sender, m_ConfigName, szCommand );
				iRet = SendCmdExt(sender, m_TargetAll, m_PresetCmd, m_PresetArgment, false);
				// Returning from inside try still runs finally, so the keys are unlocked and the
				// command ended, but m_ScpiRegister.Preset is skipped.
				if( iRet != 0 ) return iRet;

				if( sender == m_ConfigName &&
					m_Main.Doc.ConfigWindow == eWNDSTAT.ACT )
				{
					// HideConfigWindowPreProcess(true) restores the temporarily minimized
					// applications and reactivates the top one before HideConfigWindow runs.
					this.HideConfigWindowPreProcess( true );	// オーダーを変更する
					HideConfigWindow( m_MgrName );
				}

				m_ScpiRegister.Preset();

			}
			catch(Exception ex)
			{
				// 18.5.18 追番0110 追加対応を行う

				// エラー種別登録 
				m_Register.SetExeError();

				// インターフェースの追加
				string szCommand = m_Main.Doc.CmdString.MakeCmdString();
				// The failure is recorded three ways: an execution-error flag in m_Register, an
				// SCPI error-queue entry tagged with the current command string, and a remote
				// error display.
				SetErrorEventQueue( AppMainPlatform.Scpi.ErrorEventCode.ExecutionError, szCommand );

				m_Main.ShowErrorFromRemote( szCommand,
											"command error. " + ex.Message );
				iRet = 1;
			}
			finally
			{
				LockPanelKey( false);
				m_Main.Doc.CheckCmdEnd( sender, receiver, eCmdMode.PRESET );
			}

			return iRet;
		}

		/// <summary>
		/// Presets only the current remote target with "PRESET_COMMAND,CURRENT". The config window
		/// gets it through its own interface, and any other target gets it through SendCmdExt with
		/// the true flag. Unlike OnCmdPreset, the config window is not hidden.
		/// </summary>
		public int OnCmdPre(string sender, string receiver)
		{
			int iRet = 0;
			iRet = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.PRESET);
			if( iRet != 0 ) return iRet;

			try
			{
				LockPanelKey( true );

				string szCommand = "PRESET_COMMAND,CURRENT";

				m_PresetArgment[0] = szCommand;
				if( m_Main.Doc.RemoteTarget == m_ConfigName )
				{
					iRet = m_ConfigInterface.SendPreset( sender, m_ConfigName, szCommand );
				}
				else
				{
					iRet = SendCmdExt( sender, m_Main.Doc.RemoteTarget, m_PresetCmd, m_PresetArgment, true );
					// Only the SendCmdExt path returns early. A nonzero SendPreset result from the
					// config path still reaches the register preset and is returned at the end.
					if( iRet != 0 ) return iRet;
				}

				m_ScpiRegister.Preset();

			}
			catch(Exception ex)
			{
				// 18.5.18 追番0110 追加対応を行う

				// エラー種別登録 
				m_Register.SetExeError();

				// インターフェースの追加
				string szCommand = m_Main.Doc.CmdString.MakeCmdString();
				SetErrorEventQueue( AppMainPlatform.Scpi.ErrorEventCode.ExecutionError, szCommand );

				m_Main.ShowErrorFromRemote( szCommand,
											"command error. " + ex.Message );
				iRet = 1;
			}
			finally
			{
				LockPanelKey(false);
				m_Main.Doc.CheckCmdEnd( sender, receiver, eCmdMode.PRESET );
			}

			return iRet;
		}


		/// <summary>
		/// Resets the system and then schedules shutdown. Executing and waiting commands are
		/// cancelled, and "SYSTEM_RESET,ALL" goes to config and to all targets. Only when every
		/// step succeeds is a callback created, which makes finally pass the SHUTDOWN command to
		/// TransNextPhase instead of ending it.
		/// </summary>
		public int OnCmdSysInit(string sender, string receiver)
		{

			/// ---- ここからがmain処理

			int iRet = 0;
			// callback doubles as the success marker that finally checks. An early return or an
			// exception leaves it null, so the command ends at once and no shutdown timer is set.
			TimerCallback callback = null;

			iRet = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.SHUTDOWN);
			if( iRet != 0 ) return iRet;

			try
			{
				// 19.7.5 追番04 追加対応を行う

				// CANCELALLのプログラム内シミュレート
				CancelAllCmd( (int)eCancelType.GLOBAL_SELF );

				string szCommand = "SYSTEM_RESET,ALL";

				m_PresetArgment[0] = szCommand;
				m_ConfigInterface.SendPreset( sender, m_ConfigName, szCommand );
				iRet = SendCmdExt(sender, m_TargetAll, m_PresetCmd, m_PresetArgment, false);
				if( iRet != 0 ) return iRet;

				// Created only after the SendCmdExt broadcast returned 0.
				callback = new TimerCallback( OnTimerAfterCmdSysInit );
			}
			catch(Exception ex)
			{
				// 18.5.18 追番0110 追加対応を行う

				// エラー種別登録 
				m_Register.SetExeError();

				// インターフェースの追加
				SetErrorEventQueue( AppMainPlatform.Scpi.ErrorEventCode.ExecutionError, String.Empty );

				m_Main.ShowError("System error",
								 "It failed in initialization in level 2. " + ex.Message );
				iRet = 1;
			}
			finally
			{
				if( callback == null )
				{
					m_Main.Doc.CheckCmdEnd( sender, receiver, eCmdMode.SHUTDOWN );
				}
				else
				{
					// The command stays open in SHUTDOWN mode, and OnTimerAfterCmdSysInit is
					// registered with 500 as the last argument.
					TransNextPhase( sender, receiver, eCmdMode.SHUTDOWN,
									callback, 500 );
				}
			}

			return iRet;
		}


		/// <summary>
		/// Timer step after the system reset. The CmdEntry arrives as the callback state, its timer
		/// is stopped, and DoExitWindows is called with the SHUTDOWN exit mode. Errors are only
		/// displayed, since a timer callback has no return code.
		/// </summary>
		private void OnTimerAfterCmdSysInit(object obj)
		{
			/// ---- ここからがmain処理

			CmdEntry cmd = (CmdEntry)obj;
			TransTimerStop( cmd );

			try
			{
				int iMode = (int)eExitMode.SHUTDOWN;
				DoExitWindows( iMode );
			}
			catch(Exception ex)
			{
				m_Main.ShowError("System error",
								 "It failed in initialization in level 2. " + ex.Message );
			}
		}

		/// <summary>
		/// Dispatches maintenance parameters. A parameter starting with "EXEC_CONFIG_TOKEN_FUNC"
		/// goes to ExecConfigTokenFunction, and one starting with "ABORT_TOKEN" lends its fields to
		/// RentTokenFromApp; both are routed before CheckCmdStart runs. Any other value toggles
		/// maintenance mode under MODESET: exactly "ON" turns it on, and every other value turns it
		/// off.
		/// </summary>
		public int OnCmdMainte(string sender, string receiver, string param)
		{
			int iRet;
			/// ---- configトークン関係処理 ---- ///
			if(param.StartsWith("EXEC_CONFIG_TOKEN_FUNC"))
			{
				// The whole split array is passed, prefix included, and ExecConfigTokenFunction
				// skips element 0.
				string[] syori_code = param.Split(',');
				return ExecConfigTokenFunction(sender, receiver, syori_code);
			}

			if(param.StartsWith("ABORT_TOKEN"))
			{
				string[] syori_code = param.Split(',');
				ArrayList cfArgs = new ArrayList();
				// Example: "ABORT_TOKEN,A,B" splits into three fields, and cfArgs receives A and
				// B.
				for(int i=1; i<syori_code.Length; ++i)
					cfArgs.Add(syori_code[i]);

				RentTokenFromApp(sender, cfArgs);
				return 0;
			}

			/// ---- ここからが従来処理

			iRet = 0;
			iRet = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.MODESET);
			if( iRet != 0 ) return iRet;

			try
			{
				ArrayList m_args = new ArrayList();
				bool bOn;

				if(param == "ON")
				{
					m_args.Add("MAINTEON");
					bOn = true;
				}
				else
				{
					m_args.Add("MAINTEOFF");
					bOn = false;
				}
				// MAINTEON or MAINTEOFF goes to all targets as m_SystemCmd. MainteMode changes
				// only if that send returns 0.
				iRet = SendCmdExt(sender, m_TargetAll, m_SystemCmd, m_args, false);
				if( iRet != 0 ) return iRet;

				m_Main.Doc.MainteMode = bOn;

			}
			catch(Exception ex)
			{
				// 18.5.18 追番0106 追加対応を行う

				// エラー種別登録 
				m_Register.SetExeError();

				// インターフェースの追加
				string szCommand = m_Main.Doc.CmdString.MakeCmdString();
				SetErrorEventQueue( AppMainPlatform.Scpi.ErrorEventCode.ExecutionError, szCommand );

				m_Main.ShowErrorFromRemote( szCommand,
											"command error. " + ex.Message );
				iRet = 1;
			}
			finally
			{
				m_Main.Doc.CheckCmdEnd( sender, receiver, eCmdMode.MODESET );
			}

			return iRet;
		}

		/// <summary>
		/// Runs a config token function under TOKENFUNC. The fields after args[0] are lent to
		/// sender through RentTokenFromApp, config receives SendMainte with an empty detail, and
		/// the token is then returned to sender. Errors are shown with the bracketed command string
		/// and return 1; no SCPI error is queued here.
		/// </summary>
		private int ExecConfigTokenFunction(string sender, string receiver, string[] args)
		{
			int iRet = 0;
			iRet = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.TOKENFUNC);
			if( iRet != 0 ) return iRet;

			try
			{
				ArrayList cfArgs = new ArrayList();
				for(int i=1; i<args.Length; ++i)
					cfArgs.Add(args[i]);

				RentTokenFromApp(sender, cfArgs);
				m_ConfigInterface.SendMainte(m_MgrName, m_ConfigName, "");
				ReturnTokenToApp(sender);
			}
			catch(Exception ex)
			{
				m_Main.ShowError(m_Main.Doc.CmdString.MakeBracketCmdString(), ex.Message);
				iRet = 1;
			}
			finally
			{
				m_Main.Doc.CheckCmdEnd( sender, receiver, eCmdMode.TOKENFUNC );
			}

			return iRet;
		}

		/// <summary>
		/// Handles *RST. It waits until no asynchronous sequence is pending, clears the command
		/// histories, cancels all commands, and sends "RESET_COMMAND,ALL" to all targets. Start and
		/// end use the fixed names m_UserName and m_MgrName with CLEAR mode; the sender and
		/// receiver parameters are not used.
		/// </summary>
		public int OnCmdRst(string sender, string receiver)
		{
			int iRet = 0;

			// 19.5.28 追番0002 追加対応を行う
			// 非同期シーケンスの実行中に *RST が混入したことによる影響を受けないように、
			// 非同期シーケンスの待ちを行なう
			m_AppSyncCmdHistory.WaitForNoOperationPendingOn( true );

			iRet = m_Main.Doc.CheckCmdStart(m_UserName, m_MgrName, eCmdMode.CLEAR);
			if( iRet != 0 ) return iRet;
			try
			{
				// m_AppSyncCmdHistory is cleared inside the same check, so it is reached only when
				// m_CmdHistory is not null.
				if( m_CmdHistory != null )
				{
					m_CmdHistory.Clear();
					m_AppSyncCmdHistory.Clear();
					m_Main.Doc.OcasMode = false;
				}

				// 19.7.5 追番04 追加対応を行う

				// CANCELALLのプログラム内シミュレート
				CancelAllCmd( (int)eCancelType.GLOBAL_SELF );

				string szCommand = "RESET_COMMAND,ALL";

				m_PresetArgment[0] = szCommand;
				// The broadcast is sent as m_UserName, not as the manager.
				iRet = SendCmdExt(m_UserName, m_TargetAll, m_PresetCmd, m_PresetArgment, false);
				if( iRet != 0 ) return iRet;

			}
			catch(Exception ex)
			{
				// エラー種別登録
				m_Register.SetExeError();

				// インターフェースの追加
				SetErrorEventQueue( AppMainPlatform.Scpi.ErrorEventCode.ExecutionError, "*RST" );

				// The error carries the fixed "*RST" tag instead of a built command string.
				m_Main.ShowError("[*RST]",
								  "command error. " + ex.Message );
				iRet = 1;
			}
			finally
			{
				m_Main.Doc.CheckCmdEnd( m_UserName, m_MgrName, eCmdMode.CLEAR );
			}

			return iRet;
		}

		/// <summary>
		/// Cancels everything in progress. Waiting commands are dropped, then the executing command
		/// is fetched again and again and cancelled according to its mode. RCPRM and CALMEAS have
		/// their own cancel handlers. OCAS clears the histories and their flags, and CMDEXT cancels
		/// either config or all targets depending on the receiver. LOAD, UNLOAD, CONNECT, SYS and
		/// MODESET get no action, and any other mode cancels both config and all targets.
		/// </summary>
		public void CancelAllCmd(int iCancelType)
		{
			// 未実行コマンドパラメータの破棄
			m_Main.Doc.ClearWaitCmd();

			CmdEntry cmd = null;
			// The loop runs until GetExecutingCmd returns null.
			while( (cmd = m_Main.Doc.GetExecutingCmd()) != null )
			{
				switch( cmd.CmdMode )
				{
					case eCmdMode.RCPRM:		// RECALL PARAM処理のキャンセル
						OnCancelRcPrm( iCancelType );
						break;

					case eCmdMode.CALMEAS:		// 校正測定
						OnCancelCalMeas();
						break;

					case eCmdMode.OCAS:			// アプリ->MGRへの非同期シーケンス処理
						// The manager-side and application-side OCAS histories are checked and
						// cleared independently, each with its own mode flag.
						if( m_CmdHistory != null )
						{
							m_CmdHistory.Clear();
							m_Main.Doc.OcasMode = false;
						}
						if( m_AppCmdHistory != null )
						{
							m_AppCmdHistory.Clear();
							m_Main.Doc.AppOcasMode = false;
						}
						break;

					case eCmdMode.CMDEXT:		// MGR->アプリ間の非同期シーケンス処理
						// A pending external command addressed to the config window is cancelled
						// through the config interface only. Otherwise the sync history is cleared
						// and a general cancel goes to all targets.
						if( cmd.Receiver == m_ConfigName )
						{
							m_ConfigInterface.CancelCmd();
						}
						else
						{
							m_AppSyncCmdHistory.Clear();
							SendCmdExt( m_MgrName, m_TargetAll, m_CancelGeneral );
						}
						break;

					// 17.4.14 追番57 削除対応を行う（ここから）
					// 17.4.14 追番55 追加対応を行う（ここから）
					// シリアライズの非同期コマンドキャンセルでnull例外が発生する現象の対策
					case eCmdMode.LOAD:
					case eCmdMode.UNLOAD:
					case eCmdMode.CONNECT:
						break;
					// 17.4.14 追番55 追加対応を行う（ここまで）
					// 17.4.14 追番57 削除対応を行う（ここまで）
					// 17.4.14 追番58 削除対応を行う（ここから）
					case eCmdMode.SYS:
						break;
					// 17.4.14 追番58 削除対応を行う（ここまで）

					// 19.10.25 追番0003 TQ2005対応 追加
					case eCmdMode.MODESET:
						break;

					// Unlisted modes get both cancel paths, because the receiver is not checked
					// here.
					default:
						m_ConfigInterface.CancelCmd();
						SendCmdExt( m_MgrName, m_TargetAll, m_CancelGeneral );
						break;
				}
			}
		}

		/// <summary>
		/// Cancels one application's work. Its waiting commands are removed with GLOBAL_SUSPEND,
		/// then the first executing command decides the rest. SHUTDOWN continues, RCPRM is
		/// cancelled as a whole with GLOBAL_SELF, and any other mode sends a single cancel to
		/// appname only. With nothing executing, only the queue removal happens.
		/// </summary>
		public void CancelAppCmd(string appname)
		{
			m_Main.Doc.RemoveWaitCmd( appname, (int)eCancelType.GLOBAL_SUSPEND );
			if( m_Main.Doc.ExeCmd.Count > 0 )
			{
				switch( ((CmdEntry)m_Main.Doc.ExeCmd[0]).CmdMode )
				{
					case eCmdMode.SHUTDOWN:	// Shutdown処理のキャンセル
						break;

					case eCmdMode.RCPRM:	// RECALL PARAM処理のキャンセル
						OnCancelRcPrm( (int)eCancelType.GLOBAL_SELF );
						break;

					default:
						SendCmdExt( m_MgrName, appname, m_CancelSingle );
						break;
				}
			}
		}

		/// <summary>
		/// Answers *TST? with 1 when the SCPI error event queue has any entries and 0 when it is
		/// empty, then closes the application error window.
		/// </summary>
		public int OnQryTst(string sender, string receiver)
		{
			int iRet = 0;
			iRet = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.QRY);
			if( iRet != 0 ) return iRet;

			try
			{
				// ステータスを集約
				int iStat = m_ErrEvtQueue.GetQueueCount();
				// Example: a queue count of 3 is folded to 1 before it is sent.
				if (iStat > 0) iStat = 1;
				m_UserRemoteInterface.SendQryResult("*TST?", iStat.ToString());

				CloseAppErrWnd();
			}
			catch(Exception ex)
			{
				// エラー種別登録
				m_Register.SetExeError();

				// インターフェースの追加
				SetErrorEventQueue( AppMainPlatform.Scpi.ErrorEventCode.ExecutionError, "*TST?" );

				m_Main.ShowError("[*TST?]",
								  "command error. " + ex.Message );
				iRet = 1;
			}
			finally
			{
				m_Main.Doc.CheckCmdEnd( sender, receiver, eCmdMode.QRY );
			}

			return iRet;
		}

		/// <summary>
		/// Loads a registered application that is in UNLOAD state and whose executable path exists.
		/// Remoting is registered on its port, it is launched, moved to the top of the z-order,
		/// added to process monitoring, sent its startup commands, and its launcher button is
		/// enabled. ADDIN, LOAD, LOADING and UNLOADING each raise their own AppMgrException, and an
		/// unregistered name raises MSG_NOT_FOUND_APPLI. Start and end are keyed on appname, not
		/// receiver.
		/// </summary>
		private int OnLoadApp(string sender, string receiver, string appname)
		{

			/// ---- ここからがmain処理

			int iRet = 0;
			iRet = m_Main.Doc.CheckCmdStart(sender, appname, eCmdMode.LOAD);

			if( iRet != 0 ) return iRet;

			try
			{
				LockPanelKey( true );
				if(m_Main.Doc.Apps.Contains(appname))
				{
					AppInfo app_info = m_Main.Doc.Apps[appname];
					if(File.Exists(app_info.path) && app_info.stat == eAPPSTAT.UNLOAD)
					{
						m_StdMgrFactory.AddRemoting(appname, app_info.portno, true);

						bool bNoTop = true;
						if( m_Main.Doc.ConfigWindow == eWNDSTAT.ACT ||
							m_Main.Doc.RemoteTarget == m_ConfigName )
						{
							bNoTop = false;		// CONFIGウィンドウがアクティブの場合はToplevel指定を行わない
						}
						// If the launch fails, the remoting registration just added is removed
						// before returning. The finally block still unlocks the keys and ends the
						// command.
						iRet = Launch1App( appname, bNoTop );
						if( iRet != 0 )
						{
							m_StdMgrFactory.RemoveRemoting(appname, app_info.portno);
							return iRet;
						}

						m_Main.Doc.Apps.MoveZOrderTop(app_info.name);
						string exename = m_Main.Doc.Apps.GetExeName(appname);
						m_MonitorApps.AddApp(appname, exename);

						// The result of SendCmdLoadApp is not checked here, so the menu button is
						// enabled either way.
						SendCmdLoadApp( appname );

						m_Main.LauncherMenu.SetMenuButtonData( app_info.menupage, app_info.menuno, app_info.menuname,
							                                   false, true, app_info.IconImage );
					}
					else
					{
						if(app_info.stat == eAPPSTAT.ADDIN)
							throw new AppMgrException(eAppMgrCmd.MSG_ADD_IN_NOT_CONFIG);

						if(app_info.stat == eAPPSTAT.LOAD)
							throw new AppMgrException(eAppMgrCmd.MSG_SPECIFIED_LOAD_APPLI);

						if(app_info.stat == eAPPSTAT.LOADING || app_info.stat == eAPPSTAT.UNLOADING)
							throw new AppMgrException(eAppMgrCmd.MSG_APPLI_LOADED);
					}
				}
				else
				{
					throw new AppMgrException(eAppMgrCmd.MSG_NOT_FOUND_APPLI);
				}
			}
			catch(Exception ex)
			{
				m_Main.ShowError("A specified application program was not able to be loaded.",
								  ex.Message );
				iRet = 1;
			}
			finally
			{
				LockPanelKey(false);
				m_Main.Doc.CheckCmdEnd( sender, appname, eCmdMode.LOAD );
			}

			return iRet;
		}

		/// <summary>
		/// Sends the startup sequence to a freshly launched application, in this order: three
		/// m_LocalCmd commands, the remote language, and the measurement result mode. In REMOTE
		/// mode it then sends the remote command, plus DISPLAY ON when DisplayMode is OFF or INACT.
		/// After that come an initial token catch unless RCPRM is executing, a warm-up command when
		/// WarmupTimer exists, and INACT to the next z-order entry. Only a failed token catch stops
		/// the sequence early.
		/// </summary>
		private int SendCmdLoadApp(string appname)
		{
			int iRet = 0;
			AppInfo app_info = m_Main.Doc.Apps[appname];

			SendCmdExt(m_MgrName, appname, m_LocalCmd, null, true);
			SendCmdExt(m_MgrName, appname, m_LocalCmd, null, true);
			SendCmdExt(m_MgrName, appname, m_LocalCmd, null, true);

			// 17/3/13 アプリ起動前に言語モードを同期する追加対応を行う（ここから）
			ArrayList m_args = new ArrayList();
			m_args.Add( m_Main.Doc.UserRemoteAddr.lang );
			SendCmdExt( m_MgrName, appname, m_RmtLangMode, m_args, true );		// 17/3/13 変数名はm_RmtLangModeですが、コマンドはリモコン切替のコマンドを使うので注意
			// 17/3/13 アプリ起動前に言語モードを同期する追加対応を行う（ここまで）

			m_args.Clear();
			// m_args is reused. It is cleared before each later command, so every send carries
			// exactly one argument.
			m_args.Add( m_Main.Doc.MeasResMode );
			SendCmdExt( m_MgrName, appname, m_MeasResMode, m_args, true );


			// 00/10/31 追加0070 : 対接続時、DISPLAY処理を各アプリで行うように修正
			if(m_Main.Doc.SysMode == eSysMode.REMOTE)
			{
				// リモートコマンド送信
				SendCmdExt(m_MgrName, appname, m_RemoteCmd, null, true);

				// 17.3.8 DISPLAY処理をアプリで行っていたのをシステムのみに移動
				string syori_code = m_Main.Doc.DisplayMode;
				if(syori_code == "OFF" || syori_code == "INACT")
				{
					m_args.Clear();
					m_args.Add("ON");
					SendCmdExt(m_MgrName, appname, m_DisplayCmd, m_args, true);
				}
			}

			// 8.5.6 0022 条件追加： RCPRM実行中はトークンの取得を行わない
			if( m_Main.Doc.IsExecutingCmd( eCmdMode.RCPRM ) == false )
			{
				iRet = CatchTokenInitial( m_MgrName, appname );
				if( iRet != 0 ) return iRet;
			}

			if(WarmupTimer != null)
			{
				SendCmdExt(m_MgrName, appname, m_WarmUp, null, true);
				// Records that this application has received the warm-up command.
				app_info.WarmupSendFlag = true;
			}
			// 16.7.20 ウィンドウオーダー順序見直し及び起動直後に起動アプリが非アクティブ表示に戻る現象の追加対応を行う
			if( (app_info.zorder+1) < m_Main.Doc.Apps.Count )
			{
				// Example: at zorder 0 with three applications, index 1 is sent INACT; at zorder 2
				// of 3, nothing is sent.
				SendWndStatToApp(app_info.zorder+1, eWNDSTAT.INACT);
			}

			return iRet;
		}

		/// <summary>
		/// Reloads menu positions from the application list file and moves the launcher buttons to
		/// match. Name, icon, page and slot are saved per application before UpdateMenuPos. After a
		/// successful reload each saved entry gets its new position, all old buttons are cleared,
		/// and then all new ones are set. Clearing everything before setting anything keeps a later
		/// clear from erasing a button that moved into a freed slot.
		/// </summary>
		private int OnCmdUpdateLauncherMenuPos(string sender, string receiver)
		{
			int iRet = 0;
			Hashtable htMenuInfo = new Hashtable();

			iRet = m_Main.Doc.CheckCmdStart( sender, receiver, eCmdMode.UPDMENU );
			if( iRet != 0 ) return iRet;

			try
			{
				// 元々のアプリケーション情報を退避する
				PairOfMenuPos pair;
				foreach (AppInfo ai in m_Main.Doc.Apps)
				{
					pair = new PairOfMenuPos( ai.menuname, ai.IconImage, ai.menupage, ai.menuno );
					// Hashtable.Add throws on a duplicate application name, which ends the update
					// in the catch block.
					htMenuInfo.Add( ai.name, pair );
				}

				// アプリケーションリストを再読み込みしメニューボタンの表示位置を更新する
				iRet = m_Main.Doc.UpdateMenuPos(AppConfigMain.AplListPath);

				if( iRet == 0 )
				{
					// 更新された表示位置を一時退避データにセットする
					foreach (AppInfo ai in m_Main.Doc.Apps)
					{
						pair = (AppMgrCtrl.PairOfMenuPos)htMenuInfo[ai.name];
						// Applications that appear only after the reload have no saved entry and
						// are skipped.
						if( pair != null )
						{
							pair.NewMenuPos( ai.menupage, ai.menuno );
						}
					}

					// メニューを非表示する
					bool bVisible = m_Main.LauncherMenu.Visible;
					// The menu is hidden only if it was visible, and the same flag decides whether
					// it is shown again afterwards.
					if( bVisible )
					{
						m_Main.LauncherMenu.Visible = false;
					}

					// 退避されたアプリケーション情報に従い、メニューボタンをデータを消す
					foreach (DictionaryEntry dic in htMenuInfo)
					{
						pair = (AppMgrCtrl.PairOfMenuPos)dic.Value;
						m_Main.LauncherMenu.SetMenuButtonData( pair.oldPos.menupage, pair.oldPos.menuno, pair.menuname,
									true, false, pair.image );
					}

					// 退避されたアプリケーション情報に応じ、新たにメニューデータを表示する
					foreach (DictionaryEntry dic in htMenuInfo)
					{
						pair = (AppMgrCtrl.PairOfMenuPos)dic.Value;
						m_Main.LauncherMenu.SetMenuButtonData( pair.newPos.menupage, pair.newPos.menuno, pair.menuname,
									false, true, pair.image );
					}

					// メニューが表示されていた場合は、再表示する
					if( bVisible )
					{
						m_Main.LauncherMenu.Visible = true;
					}
				}

			}
			catch(Exception ex)
			{
				m_Main.ShowError("It failed in the launcher menu display position update processing.",
								  ex.Message );
				iRet = 1;
			}
			finally
			{
				m_Main.Doc.CheckCmdEnd( sender, receiver, eCmdMode.UPDMENU );
			}

			return iRet;
		}

		/// <summary>
		/// Unloads an application. Any nonzero CheckCmdStart result is reported as 2. A LOAD
		/// application is terminated, its token released, and it is removed from the z-order; its
		/// remoting is removed or marked unused, and its button is cleared. Other non-ADDIN entries
		/// are only set to UNLOAD with the button cleared, ADDIN shows an error, and an unknown
		/// name does nothing and returns 0.
		/// </summary>
		private int OnUnloadApp(string sender, string receiver, string appname)
		{

			/// ---- ここからがmain処理

			int iRet = 0;

			iRet = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.UNLOAD );

			if( iRet != 0 )
			{
				// 1:Error=AppMgrにコマンド送信中にリモート操作を行なった　
				// 2:Busy=AppMgrがコマンド受付中

				// ここで2：Busyを返す理由：
				// 共有メモリではSHM経由で返し返ってくるが、通信ありの場合URLのLock中はAppMgrでもコマンドが
				// 待たされるので2：Busyはかえらない。
				// 上記以外(AppMgr応答障害発生時と思われる状態で稀に発生)は1：Error
				iRet = 2;
				return iRet;
			}

			try
			{
				LockPanelKey(true);
				// Called before the name is looked up, so it runs even for names missing from the
				// list.
				NotifyUnloadApp(appname);	// 17.4.14 追番56 追加対応を行う

				// 起動済みアプリ一覧内のアプリをUNLOAD
				if(m_Main.Doc.Apps.Contains(appname))
				{
					AppInfo app_info = m_Main.Doc.Apps[appname];

					if(app_info.stat == eAPPSTAT.LOAD)
					{
						// This result becomes the return value, but the cleanup below runs
						// whatever it is.
						iRet = Terminate1App(appname);

						m_Main.Doc.ReleaseToken(appname);
						m_Main.Doc.Apps.RemoveZOrder(appname);

						if(app_info.stat != eAPPSTAT.ADDIN)
						{
							m_StdMgrFactory.RemoveRemoting(appname, app_info.portno);
						}
						else
						{
							m_StdMgrFactory.UpdateRemotingUsed(appname, false);
						}

						m_Main.LauncherMenu.SetMenuButtonData( app_info.menupage, app_info.menuno, app_info.menuname, true, false, app_info.IconImage );
					}
					else
					{
						if(app_info.stat == eAPPSTAT.ADDIN)
						{
							m_Main.ShowError("A specified application program cannot be unloaded.");
						}
						else
						{
							app_info.stat = eAPPSTAT.UNLOAD;
							m_Main.LauncherMenu.SetMenuButtonData( app_info.menupage, app_info.menuno, app_info.menuname, true, false, app_info.IconImage );
						}
					}
				}
			}
			catch(Exception ex)
			{
				m_Main.ShowError("A specified application program was not able to be unloaded.",
								  ex.Message );
				iRet = 1;
			}
			finally
			{
				LockPanelKey(false);
				m_Main.Doc.CheckCmdEnd( sender, receiver, eCmdMode.UNLOAD );
			}

			return iRet;
		}

		/// <summary>
		/// Applies a new remote address, but only in LOCAL mode. usbfunc must be REMOTE or STORAGE
		/// and term must be EOI, LF or CRLF; otherwise 1 is returned and nothing changes. Then the
		/// language is switched, and a new RemoteAddr is stored and sent to the user remote
		/// interface. usbtype and portno are stored without checks.
		/// </summary>
		private int OnUpdateRemoteAddr(string sender, string receiver, string usbfunc, string usbtype, string portno, string term, string lang)
		{

			/// ---- ここからがリターンコードの格納

			int iRet = 0;

			// ---- ここから前処理
			if( m_Main.Doc.SysMode != eSysMode.LOCAL )
			{
				m_Main.ShowError("Because it is things except a local mode, the remote setting is not completed.");
				return 1;
			}
			switch(usbfunc)
			{
				case "REMOTE":
				case "STORAGE":
					break;
				default:
					return 1;
			}
			switch(term)
			{
				case "EOI":
				case "LF":
				case "CRLF":
					break;
				default:
					return 1;
			}

			iRet = UpdateRemoteLanguageMode( lang );
			// Any nonzero language result becomes 1, including a SendCmdExt code passed up by
			// UpdateRemoteLanguageMode.
			if( iRet != 0 ) return 1;

			// ---- ここからが従来処理

			m_Main.Doc.UserRemoteAddr = new RemoteAddr(usbfunc, usbtype, term, portno, lang);
			m_UserRemoteInterface.SendRemoteAddr(m_Main.Doc.UserRemoteAddr);

			// iRet is always 0 here, because every failing path has already returned.
			return iRet;
		}

		/// <summary>
		/// Checks the terminator against the same three values, then updates the stored address
		/// field and sends the terminator. No system-mode check is made, unlike in
		/// OnUpdateRemoteAddr.
		/// </summary>
		private int OnUpdateRemoteTerminator(string sender, string receiver, string term)
		{

			/// ---- ここからがリターンコードの格納

			int iRet = 0;

			// ---- ここから前処理
			switch(term)
			{
				case "EOI":
				case "LF":
				case "CRLF":
					break;
				default:
					return 1;
			}

			// ---- ここから従来処理

			m_Main.Doc.UserRemoteAddr.term = term;
			m_UserRemoteInterface.SendTerminator(term);

			return iRet;

		}

		// 17/3/13 アプリ起動前に言語モードを同期する追加対応を行う（ここから）

		private int OnUpdateRemoteLanguage(string sender, string receiver, string lang)
		{
			// lang is stored only on success. An unchanged language counts as success because
			// UpdateRemoteLanguageMode returns 0 at once in that case.
			int iRet = 0;

			// ---- リモート言語切替
			iRet = UpdateRemoteLanguageMode( lang );
			// ---- 言語を保存
			if( iRet == 0 )
			{
				m_Main.Doc.UserRemoteAddr.lang = lang;
			}

			return iRet;
		}

		/// <summary>
		/// Switches the remote language only when it differs from the stored one. The name must map
		/// to a mode through SetRemoteLanguageMode, and then the change is broadcast to all
		/// targets. The stored lang field itself is not updated here; callers do that.
		/// </summary>
		int UpdateRemoteLanguageMode(string lang)
		{
			int iRet = 0;

			// ---- 切替済みであれば切替は行わない
			if( m_Main.Doc.UserRemoteAddr.lang == lang )	return iRet;

			// ---- ここから切替処理
			iRet = SetRemoteLanguageMode( lang );
			// SetRemoteLanguageMode returns only 0 or 1, so this catches every mapping failure.
			if( 1 == iRet )	return iRet;						// エラー応答

			// ---- 切替通知送信
			ArrayList m_args = new ArrayList();
			m_args.Add( lang );
			iRet = SendCmdExt( m_MgrName, m_TargetAll, m_RmtLangMode, m_args );			// 変数名はm_RmtLangModeですが、コマンドはリモコン切替のコマンドを使うので注意

			return iRet;
		}
		// 17/3/13 アプリ起動前に言語モードを同期する追加対応を行う（ここまで）

		int SetRemoteLanguageMode(string lang)
		{
			// The name is mapped with RemoteLanguage.NameToMode. An unknown name returns 1 and
			// leaves RmtLangMode unchanged.
			RemoteLanguage.Mode mode = default(RemoteLanguage.Mode);

			if( ! RemoteLanguage.NameToMode( lang, ref mode ) )
			{
				return 1;
			}

			// モードの保存
			m_Main.Doc.RmtLangMode = mode;

			return 0;
		}

		/// <summary>
		/// Queues an SCPI error event reported by another component. code is parsed as an integer
		/// and cast to ErrorEventCode; a non-numeric code makes Int32.Parse throw, and this method
		/// does not catch it.
		/// </summary>
		int OnNotifyScpiErrorEvent(string sender, string receiver, string code, string addstr)
		{
			int iRet = 0;

			SetErrorEventQueue( (AppMainPlatform.Scpi.ErrorEventCode)Int32.Parse(code), addstr );

			return iRet;
		}

		/// <summary>
		/// Closes the config window. The state is CLOSING while HideConfigWindowPreProcess restores
		/// the other applications, and becomes NONE afterwards. PreProcess returns early only for
		/// NONE, so CLOSING lets it run.
		/// </summary>
		int OnCloseConfig(string sender, string receiver)
		{
			int iRet = 0;
			m_Main.Doc.ConfigWindow = eWNDSTAT.CLOSING;
			iRet = HideConfigWindowPreProcess( true );
			m_Main.Doc.ConfigWindow = eWNDSTAT.NONE;

			return iRet;
		}

		/// 00.10.18 削除0056 仕様変更：CONFIG再表示時のLOADアプリへの非表示コマンド送信
		///						内容をConfigの表示/非表示に分離
		private int HideConfigWindowPreProcess(bool bTopShow)
		{
			// Undoes the temporary minimizing done while config was shown. Every LOAD entry in
			// MIN_TEMP is sent ACT. If any was, every LOAD entry except the first list entry is
			// sent INACT, back to front. With bTopShow, Apps[0] is made ACT if it was INACT and
			// gets the token if it owns tokens that Doc does not record. Send failures never stop
			// the sequence, and the last nonzero code is returned.
			int iRet = 0;
			int iRetMsg = 0;
			bool bMinSend = false;

			// ---- Configが元々アクティブでない場合は、非表示にしない
			// 				18.4.21 Configがアクティブか?のフラグをウインドウ状態識別フラグから使用するように変更
			if( m_Main.Doc.ConfigWindow == eWNDSTAT.NONE )
			{
				return iRet;
			}

			ArrayList arPanels = m_Main.Doc.Apps.GetAppsList();
			int i;
			for(i=arPanels.Count-1; i>=0; i--)
			{
				AppInfo wndInfo = m_Main.Doc.Apps[(string)arPanels[i]];

				if(wndInfo.stat == eAPPSTAT.LOAD && wndInfo.wnd == eWNDSTAT.MIN_TEMP)
				{
					bMinSend = true;
				// --- 活性に戻す
					iRetMsg = SendWndStatToApp(wndInfo.name, "ACT");
					if(iRetMsg != 0)
					{
						// 16.7.21 条件追加： ACTコマンド受信時は*WAI=OVLPによる同期処理を行わないののでタイムアウトしても不具合発生しない
						iRet = iRetMsg;		// 過去の処理は変更しない
					}
				}
			}

			if( bMinSend )
			{
				// 2.後ろに遠ざける
				for(i=arPanels.Count-1; i>0; i--)
				{
					AppInfo wndInfo = m_Main.Doc.Apps[(string)arPanels[i]];
					if( wndInfo.stat == eAPPSTAT.LOAD )
					{
						iRetMsg = SendWndStatToApp( wndInfo.name, "INACT" );
						if( iRetMsg != 0 )
						{
							// 16.7.21 条件追加： INACTコマンド受信時は*WAI=OVLPによる同期処理を行わないののでタイムアウトしても不具合発生しない
							iRet = iRetMsg;		// 過去の処理は変更しない
						}
					}
				}
			}

			if( arPanels.Count > 0 )
			{
				// ---- ここからトップパネルのActive処理
				// 8.5.6 0022 バク対応：トークンが残っていなければ、トークンを取る
				if( bTopShow )
				{
					AppInfo wndInfo = m_Main.Doc.Apps[0];
					if(wndInfo.wnd != eWNDSTAT.MIN)
					{
						if(wndInfo.wnd == eWNDSTAT.INACT)
						{
							//15.12.15 コンフィグ表示の処理待ち中に別アプリケーションを起動すると毒りんごとなる現象の対策
							// 毒りんごの処理に必要な*WAI=OVLPの待ち時間は、WNDSTATコマンドのタイムアウトまで待つのが好ましいが
							// 毒りんごを停止するhidewindowコマンドを使い人為的に戻すために、現状の待ち時間で対処する
							iRetMsg = SendWndStatToApp( wndInfo.name, "ACT", 1000 );
							if( iRetMsg != 0 )
							{
								// 16.7.21 条件追加： ACTコマンド受信時は*WAI=OVLPによる同期処理を行わないののでタイムアウトしても不具合発生しない
								iRet = iRetMsg;		// 過去の処理は変更しない
							}
						}

						// The token is caught only when the top application owns tokens and Doc
						// does not already record it as the holder, so no second catch is sent for
						// an existing holder.
						if(wndInfo.token.Count > 0  &&
							!m_Main.Doc.HasToken(wndInfo.name) )
						{
							iRetMsg = CatchToken(m_MgrName, wndInfo.name);
							// エラー処理
							if(iRetMsg != 0)
							{
								iRet = iRetMsg;
							}
						}
					}
				}
			}

			return iRet;
		}

		/// ---- ここからが「CONFIG再表示時のLOADアプリへの非表示コマンド送信」の処理内容

		private int HideConfigWindowPostProcess()
		{
			// Moves every LOAD application still in MIN_TEMP to MIN and to the end of the z-order.
			// It iterates front to back over the list obtained before any move, and it always
			// returns 0.
			int iRet = 0;

			ArrayList arPanels = m_Main.Doc.Apps.GetAppsList();
			for(int i=0; i<arPanels.Count; i++)
			{
				AppInfo wndInfo = m_Main.Doc.Apps[(string)arPanels[i]];

				if(wndInfo.stat == eAPPSTAT.LOAD && wndInfo.wnd == eWNDSTAT.MIN_TEMP)
				{
					// 後新たに一番後ろに配置した状態にする
					wndInfo.wnd = eWNDSTAT.MIN;
					m_Main.Doc.Apps.MoveZOrderLast( wndInfo.name );
				}
			}

			return iRet;
		}

		/// <summary>
		/// Only sets m_Main.TerminateManager and returns 0.
		/// </summary>
		private int OnCmdFatal( string sender, string receiver)
		{
			 /// ---- 状態管理のフラグを立てる
			m_Main.TerminateManager = true;

			return 0;
		}

		// --- コンフィグウィンドウなどのボタンが押された
		private int OnCmdGeneral( string szSender, string szReceiver, string szEventDetail )
		{
			// Forwards a button event. It goes to config through SendMainte when config is the
			// receiver; otherwise it goes to the receiver as m_SystemCmd with the detail as the
			// only argument. Send results are ignored, and the method returns 0.
			ArrayList m_args = new ArrayList();
			m_args.Add(szEventDetail);
			if( szReceiver == m_ConfigName )
			{
				m_ConfigInterface.SendMainte( szSender, szReceiver, szEventDetail );
			}
			else
			{
				SendCmdExt(szSender, szReceiver, m_SystemCmd, m_args, true);
			}

			return 0;
		}

		/// <summary>
		/// Processes a window-state notification. From config, ACT hides the launcher and
		/// calibration menus, and the config state is stored unless ACT arrives while ACTIVATE
		/// heads the executing list. From an application, ACT hides the menus and the config
		/// window. Then, unless a WNDSTAT reply from that sender is pending, its state is updated,
		/// the active application is changed outside RCPRM, and in LOCAL mode outside RCPRM and
		/// CALMEAS a token is caught.
		/// </summary>
		public int OnCmdWndStat( string sender, string receiver, string window )
		{

			/// ---- ここからがウインドウ状態処理

			int iRet = 0;

			bool bAppsAct = false;
			bool bToken = true;

			/// ---- ここからが前処理

			iRet = m_Main.Doc.CheckCmdStart( sender, receiver, eCmdMode.WNDSTAT );
			if( iRet != 0 ) return iRet;

			try
			{

				// ---- ウィンドウの活性/非活性
				if( sender == m_ConfigName )
				{
					// Values other than ACT and MIN leave cfgwnd at NONE, so INACT from config is
					// stored as NONE.
					eWNDSTAT cfgwnd = eWNDSTAT.NONE;

					if( window == "ACT" )
					{
						cfgwnd = eWNDSTAT.ACT;
						/// Menu非表示
						m_Main.LauncherMenu.Visible = false;
						/// CalMenu非表示
						m_Main.CalMenu.Visible = false;
					}
					else if( window == "MIN" )
					{
						cfgwnd = eWNDSTAT.MIN;
					}
					// --- CatchToken==0で切ると毒りんご
					if( window == "ACT" && m_Main.Doc.ExeCmd.Count > 0 &&
						((CmdEntry)m_Main.Doc.ExeCmd[0]).CmdMode == eCmdMode.ACTIVATE )
					{
						bToken = false;
					}

					if( bToken )
					{
						// --- CONFIGアクティブ/非アクティブ
						ChangeActiveApp2( m_ConfigName, window );

						m_Main.Doc.IsWaitingForReplyWndStat( sender );			// ー中にCanceALLするとロックするデグレ対策

						// --- ConfigWindowメンバ更新
						m_Main.Doc.ConfigWindow = cfgwnd;
					}
				}
				else
				{
					// --- ここからが処理

					if( window == "ACT" )
					{
						/// Menu非表示
						m_Main.LauncherMenu.Visible = false;
						/// CalMenu非表示
						m_Main.CalMenu.Visible = false;
						/// スプラッシュボタン消去
						if(m_Main.Doc.IsExecutingCmd(eCmdMode.CALMEAS))
						{
							m_Main.SplashMenu.Visible = false;
						}

						// --- コンフィグを非表示にする
						bAppsAct = HideConfigWindow( m_MgrName );
					}

					// ここからが処理

					// --- CONFIGウィンドウが保持していたアクティブ/非アクティブ情報の更新をしない
						// CONFIGからのWNDSTAT送信と重なったときの対策
					AppInfo appInfo;
					// A pending reply from this sender skips the whole update, including token
					// handling and the post-process.
					if( ! m_Main.Doc.IsWaitingForReplyWndStat( sender ) )
					{
						// --- ウィンドウ状態更新
						appInfo = m_Main.Doc.Apps[sender];
						if( window == "ACT" )
						{
							appInfo.wnd = eWNDSTAT.ACT;
						}
						else if( window == "MIN" )
						{
							appInfo.wnd = eWNDSTAT.MIN;
						}

						// 16.7.20 ウィンドウオーダー順序見直し及び起動直後に起動アプリが非アクティブ表示に戻る現象の追加対応を行う
						if( ! m_Main.Doc.IsExecutingCmd( eCmdMode.RCPRM ) )
						{
							ChangeActiveApp( sender, window );
						}

						// 8.5.9 トークン取得対応
						if( m_Main.Doc.SysMode == eSysMode.LOCAL &&
							! m_Main.Doc.IsExecutingCmd( eCmdMode.RCPRM ) &&	// RCPRM中は、トークン管理を行わない
							! m_Main.Doc.IsExecutingCmd( eCmdMode.CALMEAS ))	// 両面アプリ起動中は、トークン管理を行わない（シーケンサ操作はMGR起動条件であるため

						{
							string app2catch = null;
							if( window == "ACT" )
							{
								app2catch = sender;
							}
							else if(window == "MIN" && m_Main.Doc.Apps.Count > 1)
							{
								appInfo = m_Main.Doc.Apps[0];
								if( appInfo.wnd == eWNDSTAT.ACT )
								{
									app2catch = appInfo.name;
								}
							}

							if( app2catch != null )
							{
								// トークン獲得
								iRet = CatchToken( m_MgrName, app2catch );
								// エラー処理
								if(iRet != 0)
								{
									// finally still runs CheckCmdEnd, but the config post-process
									// below is skipped.
									return iRet;
								}
							}
						}

						// --- Configウィンドウを表示していた場合は、Configの元処理を行う
						if( bAppsAct )
						{
							HideConfigWindowPostProcess();
						}
					}
				}

			}
			catch(Exception ex)
			{
				m_Main.ShowError("System error",
								  "It failed in an active notification to the application program. " + ex.Message );
				iRet = 1;
			}
			finally
			{
				m_Main.Doc.CheckCmdEnd( sender, receiver, eCmdMode.WNDSTAT );
			}

			return iRet;
		}

		/// <summary>
		/// Sends a window state by z-order index. An index past the end does nothing and returns 0,
		/// and INACT aimed at a MIN entry is skipped so it stays minimized. ACT and MIN mark the
		/// entry WAIT_ACT before sending. The state is set to wnd at the end even when the send
		/// failed.
		/// </summary>
		public int SendWndStatToApp(int idx, eWNDSTAT wnd)
		{
			int iRet = 0;
			if(m_Main.Doc.Apps.Count > idx)
			{
				AppInfo appInfo = m_Main.Doc.Apps[idx];

				if(appInfo.wnd == eWNDSTAT.MIN && wnd == eWNDSTAT.INACT)
				{
					return iRet;
				}

				if( wnd == eWNDSTAT.ACT || wnd == eWNDSTAT.MIN )
				{
					appInfo.wnd = eWNDSTAT.WAIT_ACT;
				}

				ArrayList m_args = new ArrayList();
				// The enum name is the argument, so eWNDSTAT.ACT sends "ACT", the same text the
				// string overload sends.
				m_args.Add(wnd.ToString());
				iRet = SendCmdExt(m_MgrName, appInfo.name, m_WndStatCmd, m_args, true);

				if(iRet != 0)
				{
					m_Main.ShowError("It failed in the WNDSTAT command transmission to the application program.");
				}

				if( iRet == 0 && ( wnd == eWNDSTAT.ACT || wnd == eWNDSTAT.MIN ) )
				{
					// Only ACT and MIN that were sent successfully block here, with no timeout, until the application signals
					// wndevent; INACT returns at once. The state stays WAIT_ACT while blocked, so
					// other paths can tell a reply is still pending.
					appInfo.wndevent.WaitOne();
				}
				appInfo.wnd = wnd;
			}

			return iRet;
		}

		/// <summary>
		/// Passes -1, so ACT and MIN wait on wndevent without a time limit.
		/// </summary>
		public int SendWndStatToApp(string appname, string window)
		{
			// 16.7.21 80秒超え対策： set_wnd_stat実行中は、昇順タイムアウトとしずたくする
			return SendWndStatToApp( appname, window, -1 );
		}

		/// <summary>
		/// Sends a window state by application name. Only entries that exist and are LOAD are
		/// handled; anything else returns 0. ACT and MIN set WAIT_ACT, send, and, unless the send
		/// returned COM_TIMEOUT, wait up to timeout on wndevent and then store the final state.
		/// After COM_TIMEOUT the entry stays WAIT_ACT. INACT is stored directly, and any other
		/// string leaves the state as it was.
		/// </summary>
		public int SendWndStatToApp(string appname, string window, int timeout)
		{
			int iRet = 0;
			AppInfo appInfo = m_Main.Doc.Apps[appname];

			if( appInfo != null && appInfo.stat == eAPPSTAT.LOAD )
			{
				ArrayList m_args = new ArrayList();

				if( window == "ACT" )
				{
					appInfo.wnd = eWNDSTAT.WAIT_ACT;
				}
				else if( window == "MIN" )
				{
					appInfo.wnd = eWNDSTAT.WAIT_ACT;
				}

				m_args.Add(window);
				iRet = SendCmdExt(m_MgrName, appInfo.name, m_WndStatCmd, m_args, true);

				if(iRet != 0)
				{
					m_Main.ShowError("It failed in the WNDSTAT command transmission to the application program.");
				}

				if( window == "ACT" || window == "MIN" )
				{
					if(iRet != (int)eAppMgrResult.COM_TIMEOUT)
					{
						// WaitOne returns false when the wait times out, but the result is
						// ignored, so the state is set whether or not the application replied.
						appInfo.wndevent.WaitOne(timeout, false);		// タイムアウト付き待機

						if( window == "ACT" )
						{
							appInfo.wnd = eWNDSTAT.ACT;
						}
						else
						{
							appInfo.wnd = eWNDSTAT.MIN;
						}
					}
				}
				else if( window == "INACT" )
				{
					appInfo.wnd = eWNDSTAT.INACT;
				}
			}
			return iRet;
		}
	}
}
