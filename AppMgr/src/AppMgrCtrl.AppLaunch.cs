/*
 * Starts, connects, shuts down and watches the managed application processes, moves shared tokens
 * between them, and handles the system commands that switch the active application or query its
 * state and the status registers. A launch starts each program and then blocks on the
 * application's appevent for up to 60 seconds. OnCmdConnect sets that event, either in its own
 * finally block or later in a timer callback scheduled through TransNextPhase. Most command
 * handlers wrap their work in CheckCmdStart and CheckCmdEnd, return early without CheckCmdEnd when
 * the start check fails, and turn any exception into a nonzero return code. Token changes go
 * through CatchToken, which asks the current holders to release and then retries.
 */
using System;
using System.IO;
using System.Collections;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using AppMgrRemote;
using AppMgrInterface;
using AppConfig;
using LogWrapper;
using AppMainPlatform.Scpi;

namespace AppMgr
{
	/// <summary>
	/// アプリケーション管理部の制御部
	/// </summary>
	public partial class AppMgrCtrl
	{
		// ------------------------------------------------------------
		#region アプリケーション起動・終了部分
		// アプリケーション起動部分
		private int LaunchApps()
		{
			// Each pass overwrites retcode, so the value returned is the result for index 0, the
			// last one processed. For example, with three apps where index 2 fails and index 0
			// succeeds, the method returns 0.
			int retcode = 0;

			int no = m_Main.Doc.Apps.Count;
			// The post-decrement means the body sees indices Count-1 down to 0. With no apps the
			// body never runs, but the Close buttons below are still enabled.
			while (no-- > 0)
			{
				AppInfo app = m_Main.Doc.Apps[no];
				if (File.Exists(app.path))
				{
					bool active = true;
					// Only MIN starts minimized; every other stored window state starts the
					// program active.
					if (app.wnd == eWNDSTAT.MIN)
					{
						active = false;
					}

					// アプリケーションの起動
					retcode = Launch1App(app.name, active);
					// The application's menu button is set only when its launch reported success.
					if (retcode == 0)
					{
						// メニュー表示制御
						m_Main.LauncherMenu.SetMenuButtonData(app.menupage, app.menuno, app.menuname, false, true, app.IconImage);
					}
				}
				else
				{
					m_Main.ShowError("System error", "Starting application program file is not found. ");
					retcode = 1;
				}

				// Pumps the UI message queue between launches, since each launch can block for up
				// to 60 seconds.
				Application.DoEvents();
			}

			// "CLOSE"ボタン有効化
			m_Main.LauncherMenu.SetMenuButtonData(1, 7, "Close", false, true, null);
			// Close is enabled on both pages whether or not any launch failed.
			m_Main.LauncherMenu.SetMenuButtonData(2, 7, "Close", false, true, null);

			return retcode;
		}

		// アプリケーションの起動
		private int Launch1App(string appname, bool bActive)
		{
			int retcode = 0;
			AppInfo app = null;

			try
			{
				app = m_Main.Doc.Apps[appname];
				ProcessStartInfo startupInfo = new ProcessStartInfo(app.path);
				if (bActive)
				{
					startupInfo.WindowStyle = ProcessWindowStyle.Normal;
					// The argument string gives the started program its initial window state,
					// together with WindowStyle.
					startupInfo.Arguments = "NORMAL";
					app.wnd = eWNDSTAT.ACT;
				}
				else
				{
					startupInfo.WindowStyle = ProcessWindowStyle.Minimized;
					startupInfo.Arguments = "MIN";
					// MIN_TEMP tells OnCmdConnect to mark this app LOAD at once instead of
					// scheduling the activation callback.
					app.wnd = eWNDSTAT.MIN_TEMP;
				}
				app.proc = Process.Start(startupInfo);
				// LOADING is what OnCmdConnect requires before it accepts this application's
				// connect.
				app.stat = eAPPSTAT.LOADING;
				app.sysmode = eSysMode.LOADING;		// Initial Phase

				// The event is set by OnCmdConnect's finally block or by OnTimerAfterCmdConnect2.
				// A false result means the 60 000 ms wait timed out.
				bool result = app.appevent.WaitOne(60000, false);
				Thread.Sleep(100);
				// Success needs both the signal and stat LOAD. A connect that was rejected or
				// failed still sets the event, but it leaves stat at UNLOAD or LOADING, so it is
				// reported as a timeout here.
				if (!result || app.stat != eAPPSTAT.LOAD)
				{
					app.stat = eAPPSTAT.UNLOAD;
					throw new AppMgrException(eAppMgrCmd.MSG_TIMEOUT_ERROR);
				}
			}
			catch (Exception e)
			{
				// Every failure, including the timeout thrown above, is shown here and makes the
				// method return 1.
				m_Main.ShowError("System error", app.username + " Starting the application program failed. " + e.Message);
				retcode = 1;
			}

			return retcode;
		}

		// アプリケーションにトークンの付与
		private int GiveAppsToken()
		{
			// トークン有りで"READY"を渡す
			ArrayList cmdData = new ArrayList();
			int retcode = 0;
			string appName;
			AppInfo app;

			// Applications are visited in the order of the names GetAppsList returns, not in index
			// order.
			ArrayList sortApps = m_Main.Doc.Apps.GetAppsList();
			for (int no = 0; no < sortApps.Count; no++)
			{
				app = m_Main.Doc.Apps[(string)sortApps[no]];
				appName = app.name;

				cmdData = new ArrayList();
				cmdData.Add( m_Main.Doc.UserRemoteAddr.lang );
				// The language setting and then MeasResMode go to every application, whether or
				// not it uses tokens.
				SendCmdExt(m_MgrName, appName, m_RmtLangMode, cmdData, true, 0, false);

				cmdData.Clear();
				cmdData.Add( m_Main.Doc.MeasResMode );
				SendCmdExt(m_MgrName, appName, m_MeasResMode, cmdData, true, 0, false);

				// READY is sent only to applications that need tokens and already hold them in the
				// document. Its result overwrites retcode, while the two sends above are not
				// checked.
				if (app.token.Count > 0 && m_Main.Doc.HasToken(appName))
				{
					// 最初のアプリケーションが使用できるトークンを渡す
					retcode = SendCmdExt(m_MgrName, appName, m_ReadyCmd, null, true, 0, false);

					m_Main.Doc.NotifyGetToken(appName);
				}

				// The warm-up command goes at most once per application, and only while a
				// WarmupTimer exists. WarmupSendFlag stops it being sent again on later calls.
				if(WarmupTimer!=null && app.WarmupSendFlag==false)
				{
					SendCmdExt(m_MgrName, appName, m_WarmUp, null, true, 0, false);
					app.WarmupSendFlag = true;
				}

				Application.DoEvents();
			}

			// After the loop, the application at index 0 gets its tokens taken from their holders
			// if it needs tokens and does not have them. In that case retcode comes from
			// CatchToken.
			if (m_Main.Doc.Apps.Count > 0)
			{
				appName = m_Main.Doc.Apps[0].name;
				app = m_Main.Doc.Apps[0];
				if (app.token.Count > 0 && !m_Main.Doc.HasToken(appName))
				{
					// 最初のアプリケーションが使用できないトークンを持っている場合の処理
					retcode = CatchToken(m_MgrName, appName);
				}
			}

			return retcode;
		}

		// Connect操作によりアプリケーションのロード状態にする
		/// <summary>
		/// アプリケーションの接続
		/// </summary>
		/// <param name="sender">送信元のアプリケーション名</param>
		/// <param name="receiver">受信先のアプリケーション名</param>
		/// <param name="msg">OPTIONパラメータの値</param>
		/// <param name="cmdfile">コマンドファイル</param>
		/// <returns></returns>
		public int OnCmdConnect(string sender, string receiver, string msg, string cmdfile)
		{
			int retcode = 0;
			TimerCallback handler = null;
			AppInfo app = null;

			// コマンドの実行開始を確認
			retcode = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.CONNECT);
			// A failed start check returns at once without calling CheckCmdEnd.
			if (retcode != 0) {
				return retcode;
			}

			try
			{
				// 状態遷移上のチェック
				switch (m_Main.Doc.SysMode)
				{
						// Only LOADING, REMOTE and LOCAL accept a connect. Any other system mode
						// takes the default branch, returns 0 and ends the command with no state
						// change.
						case eSysMode.LOADING:
						case eSysMode.REMOTE:
						case eSysMode.LOCAL:
								// 指定アプリケーションの状態チェック
								app = m_Main.Doc.Apps[sender];
				// An add-in that connects itself is registered here: its remoting is marked used,
				// it moves to the top of the z-order, it is added to the monitor, and its process
				// is found by exe name. Its state then becomes LOADING so that the next block
				// handles it like a launched app.
				if (app.stat == eAPPSTAT.ADDIN)
				{
					m_StdMgrFactory.UpdateRemotingUsed(sender, true);

					m_Main.Doc.Apps.MoveZOrderTop(app.name);

					string exename = m_Main.Doc.Apps.GetExeName(sender);
					m_MonitorApps.AddApp(sender, exename);

					// If no process has that name, proc[0] throws, and the connect fails through
					// the catch with return 1.
					Process[] proc = Process.GetProcessesByName(exename);
					app.proc = proc[0];
				   
					// メニュー表示制御
					m_Main.LauncherMenu.SetMenuButtonData(app.menupage, app.menuno, app.menuname, false, true, app.IconImage);
					app.stat = eAPPSTAT.LOADING;		// Initial Phase
				}
				if (app.stat == eAPPSTAT.LOADING)
				{
					// アプリケーションが初期化状態ならば初期化状態を継承する
					if (m_Main.Doc.SysMode == eSysMode.LOADING)
					{
						// While the whole system is still LOADING, the app is placed in LOCAL.
						// Otherwise it inherits the current REMOTE or LOCAL mode.
						app.sysmode = eSysMode.LOCAL;
					}
					else
					{
						app.sysmode = m_Main.Doc.SysMode;
					}

					// A non-empty OPTION message rejects the connect. The app is set to UNLOAD and
					// a license error is raised.
					if (msg == null || msg.Length == 0) {
						if (cmdfile != null && cmdfile.Length > 0) {
							// A command file is loaded only when one is named. A nonzero result
							// skips all three branches below, so the app stays LOADING and
							// Launch1App reports a timeout.
							retcode = m_Main.Doc.LoadCmdFile(cmdfile, sender);
						}
						if (retcode == 0) {
							// Add-ins are finished by OnTimerAfterCmdConnect and active launches
							// by OnTimerAfterCmdConnect2, while minimized launches become LOAD
							// right here. Any other window state gets no handler and stays
							// LOADING.
							if ( app.AddIn ) {			//	最適化 'Add-Inの判定を関数化		
								handler = new TimerCallback( this.OnTimerAfterCmdConnect );
							} else if ( app.wnd == eWNDSTAT.ACT ) {
								handler = new TimerCallback( this.OnTimerAfterCmdConnect2 );
							} else if ( app.wnd == eWNDSTAT.MIN_TEMP ) {
								app.stat = eAPPSTAT.LOAD;	// 本来の状態へ
							}
						}
					} else {
						app.stat = eAPPSTAT.UNLOAD;		// Invalid Status
						throw new AppMgrException(eAppMgrCmd.MSG_LICENSE_ILLEGAl);
					}
				}
				else
				{
					// retcode 2 survives the catch, which only replaces a zero code.
					retcode = 2;
					throw new AppMgrException(eAppMgrCmd.MSG_LICENSE_ILLEGAl);
				}
								break;
						default:
								break;
				}
			}
			catch (Exception e)
			{
				m_Main.ShowError("System error", "It was not possible to connect it with the application program. " + e.Message);

				if (retcode == 0) {
					retcode = 1;
				}
			}
			finally
			{
				// The launch waiter is released now unless a non-add-in callback is pending; in
				// that case OnTimerAfterCmdConnect2 sets the event after it marks the app LOAD.
				// For add-ins, the event is set here even though their callback still runs.
				if (app != null && app.appevent != null) {
					if (handler == null || app.AddIn) {
						app.appevent.Set();
					}
				}

				// With a handler, the command stays open and the callback calls CheckCmdEnd after
				// the 500 delay passed to TransNextPhase. Without one, the command ends here.
				if (handler == null) {
					m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.CONNECT);
				} else {
					TransNextPhase(sender, receiver, eCmdMode.CONNECT, handler, 500);
				}
			}

			return retcode;
		}

		// Connect操作(AddIn)
		private void OnTimerAfterCmdConnect(object obj)
		{
			// The timer state is the CmdEntry created by TransNextPhase, so sender, receiver and
			// mode come from it.
			CmdEntry entry = (CmdEntry)obj;
			
			try {
				// タイマを停止
				TransTimerStop(entry);

				string sender = entry.Sender;
				// The add-in is marked LOAD before it is told it is active and before its load
				// command is sent.
				m_Main.Doc.Apps[sender].stat = eAPPSTAT.LOAD;		// ロード状態

				SendWndStatToApp(sender, "ACT");

				SendCmdLoadApp(sender);
			}
			catch(Exception e)
			{
				m_Main.ShowError("System error", "It was not possible to connect it with the application program. " + e.Message);
			}
			finally
			{
				// Ends the command that OnCmdConnect left open, whether or not the steps above
				// threw.
				m_Main.Doc.CheckCmdEnd(entry.Sender, entry.Receiver, entry.CmdMode);
			}
		}

		// Connect操作(AddIn以外)
		private void OnTimerAfterCmdConnect2(object obj)
		{
			CmdEntry entry = (CmdEntry)obj;		
			AppInfo app = null;

			try {

				// タイマを停止
				TransTimerStop(entry);

				string sender = entry.Sender;
				app = m_Main.Doc.Apps[sender];
				app.stat = eAPPSTAT.LOAD;		// ロード状態 ロード実行中にexeのバージョンに応じてAdd-Inで起動する場合があるため

				SendWndStatToApp(sender, "ACT");

				// zorder+1 is the position just below this app. If such an app exists, it is told
				// it is INACT. For example, an app at zorder 0 with three apps loaded makes index
				// 1 inactive.
				if(app.zorder+1 < m_Main.Doc.Apps.Count)
				{
					SendWndStatToApp(app.zorder+1, eWNDSTAT.INACT);
				}
			}
			catch (Exception e)
			{
				m_Main.ShowError("System error", "It was not possible to connect it with the application program." + e.Message);
			}
			finally
			{
				// The event is set even on failure, which releases Launch1App. If stat never
				// reached LOAD, that wait reports the failure.
				if (app != null && app.appevent != null) {
					app.appevent.Set();
				}
				m_Main.Doc.CheckCmdEnd(entry.Sender, entry.Receiver, entry.CmdMode);
			}
		}

		// アプリケーションの切り離し
		private int TerminateApps()
		{
			int retcode = 0;

			// Applications are shut down from the last index to the first, like the launch order.
			int no = m_Main.Doc.Apps.Count;
			while (no-- > 0)
			{
				AppInfo app = m_Main.Doc.Apps[no];
				// Only apps that are loaded and in a system mode are asked to terminate. Others
				// are skipped.
				if (app.stat == eAPPSTAT.LOAD && app.sysmode != eSysMode.NONE)
				{
					// アプリケーションの終了
					int ret = Terminate1App(app.name);
					// The first nonzero code is kept, but a timeout code 5 always replaces it. For
					// example, results 1, 0, 5 give 1, then 1, then 5.
					if (ret == 5 || retcode == 0)			// Timeout
					{
						retcode = ret;
					}
				}
			}

			return retcode;
		}

		// アプリケーションの終了
		private int Terminate1App(string appname)
		{
			int retcode = 0;
			AppInfo app = null;

			try
			{
				// トークンを持っているアプリケーションにトークンを戻す
				if (m_Main.Doc.HasToken(appname))
				{
					// An app holding tokens is told to release them before terminate. This result
					// is overwritten by the terminate send.
					retcode = SendCmdExt(m_MgrName, appname, m_ReleaseCmd, null, true, 0, false);
				}

				app = m_Main.Doc.Apps[appname];

				// アプリケーションの認識とシステム部のアプリケーションへの通知
				app.stat = eAPPSTAT.UNLOADING;
				string exename = m_Main.Doc.Apps.GetExeName(appname);
				retcode = SendCmdExt(m_MgrName, appname, m_TerminateCmd, null, true, 0, false);
				if (app.proc != null)
				{
					// The monitor's Interval is lowered to 500 only while waiting for the exit,
					// then set back to 60000.
					m_MonitorApps.Interval = 500;
					bool result = app.appevent.WaitOne(60000, false);	// Wait until app unloaded.
					m_MonitorApps.Interval = 60000;
					// The application is reset to unloaded even when the wait timed out.
					app.stat = eAPPSTAT.UNLOAD;
					app.sysmode = eSysMode.NONE;
					app.proc = null;

					if (!result)
					{
						// Code 5 marks a timeout. The catch keeps it because it is nonzero, and
						// TerminateApps gives it priority.
						retcode = 5;	// Error
						throw new AppMgrException(eAppMgrCmd.MSG_TIMEOUT_ERROR);
					}
				}
			}
			catch (Exception e)
			{
				m_Main.ShowException("System error  Unloading application file failed.  " + e.Message);
				
				if (retcode == 0) {
					retcode = 1;
				}
			}

			return retcode;
		}

		// モニタスレッドの設定
		// Hashtableのサイズ変更は行わないように
		private void CreateMonitorAppsThread()
		{
			// The monitor gets the application and exe lists as they are when it is created.
			m_MonitorApps = new MonitorAppsThread(m_Main.Doc.Apps.GetAppsList(), m_Main.Doc.Apps.GetExesList());
			m_MonitorAppsThread = new Thread(new ThreadStart(m_MonitorApps.Run));
			// The abort handler is attached before Start, so it is in place before Run begins.
			m_MonitorApps.AbortApp = new AbortAppEventHandler(OnAbortApp);
			m_MonitorAppsThread.Start();
		}

		// アプリケーションのアボート状態の検出用
		/// <summary>
		/// アプリケーションのアボート状態を通知
		/// </summary>
		/// <param name="appname">アプリケーション名</param>
		public void OnAbortApp(string appname)
		{
			// Names the document does not know are ignored.
			if (m_Main.Doc.Apps.Contains(appname))
			{
				// アプリケーションをアボート状態にする
				AppInfo app = m_Main.Doc.Apps[appname];
				app.proc = null;

				// An exit during Terminate1App is expected. It wakes the waiter and marks the app
				// unloaded instead of aborted.
				if (app.stat == eAPPSTAT.UNLOADING)
				{
					app.appevent.Set();
					app.stat = eAPPSTAT.UNLOAD;
					app.sysmode = eSysMode.NONE;
				}
				else
				{
					// For an add-in the stat setter stores ABORT as ADDIN, so add-ins only have
					// their remoting marked unused, and no abort message is shown for them.
					app.stat = eAPPSTAT.ABORT;
					app.sysmode = eSysMode.NONE;

					// Removes the aborted app from the z-order and the menu, and drops any
					// commands still pending for it.
					m_Main.Doc.Apps.RemoveZOrder(appname);
					m_Main.LauncherMenu.SetMenuButtonDisable(app.menupage, app.menuno);

					CancelAppCmd(appname);

					// 通信関連の後処理
					if (app.stat != eAPPSTAT.ADDIN)
					{
						// Non-add-in apps have their remoting removed by port number.
						m_StdMgrFactory.RemoveRemoting(appname, app.portno);
					}
					else
					{
						m_StdMgrFactory.UpdateRemotingUsed(appname, false);
					}

					// リモートコマンド処理記録解除
					if (m_CmdHistory != null)
					{
						// Each command history is cleared only if it exists.
						m_CmdHistory.Remove(appname);
					}
					if (m_AppCmdHistory != null)
					{
						m_AppCmdHistory.Remove(appname);
					}
					if (m_AppSyncCmdHistory != null)
					{
						m_AppSyncCmdHistory.Remove(appname);
					}
					
					// 錯乱の際のトークン解除
					m_Main.Doc.ReleaseToken(appname);

					// アボートメッセージを出力
					if (app.stat != eAPPSTAT.ADDIN)
					{
						m_Main.ShowError("Application program is aborted.  " + app.username);
					}
				}
			}
		}

		// モニタスレッドの終了
		private void TerminateMonitorAppsThread()
		{
			if (m_MonitorApps != null)
			{
				// Only asks the monitor to stop; the thread is not joined here.
				m_MonitorApps.Stop();
			}
		}
		#endregion
		// ------------------------------------------------------------

		// ------------------------------------------------------------
		#region Remote操作に関連する部分
		// リモート開始処理
		private int OnUserRemoteOpen()
		{
			// Starts at 1, but every path below either returns early or overwrites it.
			int retcode = 1;

			// Already in REMOTE, the method returns success without starting a command.
			if (m_Main.Doc.SysMode == eSysMode.REMOTE)
			{
				// "Remote"のとき
				return 0;
			}

			// The command is checked as one from the user side to the manager.
			retcode = m_Main.Doc.CheckCmdStart(m_UserName, m_MgrName, eCmdMode.REMOTE);
			if (retcode != 0) {
				return retcode;
			}

			try
			{
				// 校正処理、測定処理実行中ならばキャンセルする
				if (m_Main.Doc.IsExecutingCmd(eCmdMode.CALMEAS))
				{
					// A running calibration or measurement is cancelled before the mode switch.
					OnCancelCalMeas();
				}

				// Remoteモードに移行
				m_Main.Doc.SetRemoteMode();

				// アプリケーションのRemoteモード移行の通知
				if (m_Main.Doc.Apps.Count > 0)
				{
					// If the apps reject REMOTE, the switch still completes so config and the
					// queue are updated, and the rejection code is returned.
					retcode = SendCmdExt(m_UserName, m_TargetAll, m_RemoteCmd, null, true, 0, false);
				}

				// The configuration part is told about remote mode after the applications.
				m_ConfigInterface.SendRemoteMode(m_UserName, m_ConfigName);
	
				// 初期フェーズの無効化
				m_Main.Doc.ChangeAllAppsSysMode(true);

				// 問合せ処理結果をクリアして、セマフォの同期解除
				m_UserRemoteInterface.ClearQryResult();

				// 一時的に受け付けモードにして受け付けキューを解除
				m_CmdQue.AcceptQue(true);

				// トップメニューを非表示
				if (m_Main.LauncherMenu.Visible || m_Main.CalMenu.Visible)
				{
					// If either menu is showing, the top application is activated unless it is
					// minimized or missing. Otherwise both menus are hidden.
					AppInfo app = m_Main.Doc.Apps[0];
					if (app != null && app.wnd != eWNDSTAT.MIN)
					{
						SendWndStatToApp(0, eWNDSTAT.ACT);
					}
					else
					{
						m_Main.LauncherMenu.Visible = false;
						m_Main.CalMenu.Visible = false;
					}
				}
			}
			catch(Exception e)
			{
				m_Main.ShowError("Transition to remote (operation) state failed.", e.Message);
				retcode = 1;	
			}
			finally
			{
				m_Main.Doc.CheckCmdEnd(m_UserName, m_MgrName, eCmdMode.REMOTE);
			}

			return retcode;
		}

		// リモート終了処理
		/// <summary>
		/// リモート状態の終了(LOCALコマンド)
		/// </summary>
		/// <returns></returns>
		private int OnUserRemoteClose()
		{
			return OnCmdLocal(m_UserName, m_MgrName);
		}

		// リモートコマンドスレッドの開始
		private void CreateUserRemoteCmdThread()
		{
			// The thread takes commands from m_CmdQue and uses m_Register for decoding.
			UserRemoteCmdThread async = new UserRemoteCmdThread(m_CmdQue, m_Register);			// リモートコマンド解読部の機能を利用
			m_RemoteCmdThread = new Thread(new ThreadStart(async.Run));
			m_RemoteCmdThread.Start();
		}

		// リモートコマンドスレッドの終了
		private void StopUserRemoteCmdThread()
		{
			// The thread is stopped through its queue, not by acting on the thread itself.
			m_CmdQue.StopQue();
		}
		#endregion
		// ------------------------------------------------------------

		// ------------------------------------------------------------
		#region SCPIコマンド処理関連
		// SYSTドメインコマンドの送信
		/// <summary>
		/// アクティブアプリケーションを切り替える(ソフト同士のコマンド)
		/// </summary>
		/// <param name="sender">送信元のアプリケーション名</param>
		/// <param name="receiver">受信先のアプリケーション名</param>
		/// <param name="apl">切り替えアプリケーション名</param>
		/// <returns></returns>
		public int OnCmdSys(string sender, string receiver, string apl)
		{
			int retcode = 0;
			TimerCallback handler = null;

			// コマンドの実行開始を確認
			retcode = m_Main.Doc.CheckCmdStart(sender, apl, eCmdMode.SYS);
			if (retcode != 0) {
				return retcode;
			}

			try
			{
				// コマンド送信
				handler = new TimerCallback( this.OnSendCmdAfterSys );
			}
			catch
			{
				if (retcode == 0) {
					retcode = 1;
				}
			}
			finally
			{
				if (retcode == 0) {
					TransNextPhase(sender, apl, eCmdMode.SYS, handler, 0);
				}
				else {
					m_Main.Doc.CheckCmdEnd(sender, apl, eCmdMode.SYS);
				}
			}

			return retcode;
		}

		// SYSトコマンド送信(アプリケーション間)
		private void OnSendCmdAfterSys(object obj)
		{
			CmdEntry entry = (CmdEntry)obj;

			try {
				string sender = entry.Sender;
				string receiver = entry.Receiver;

				// タイマを停止
				TransTimerStop(entry);

				// RS485ポートにトークンが無いアプリケーションで切り替えようとした場合、自動的にトークンを取得する
				CatchToken(sender, receiver);
				// If the sender holds no token after the move, the receiver is made active and the
				// sender inactive.
				if (!m_Main.Doc.HasToken(sender)) 
				{
					SendWndStatToApp(receiver, "ACT");
					SendWndStatToApp(sender, "INACT");
				}

				if (m_Main.Doc.SysMode == eSysMode.REMOTE)
				{
					m_Main.Doc.RemoteTarget = receiver;
				}

				// Moves the receiver to the top of the z-order and deactivates the former top app
				// if it was active.
				ChangeActiveApp(receiver, "ACT");
					    
		    }
			catch(Exception e)
			{
				m_Main.ShowError(m_Main.Doc.CmdString.MakeBracketCmdString(), "command error. " + e.Message);		// Local
			}
			finally
			{
				m_Main.Doc.CheckCmdEnd(entry.Sender, entry.Receiver, entry.CmdMode);
			}
		}

		// SYSTドメインコマンドの送信
		/// <summary>
		/// アクティブアプリケーションを切り替える
		/// </summary>
		/// <param name="sender">送信元のアプリケーション名</param>
		/// <param name="receiver">受信先のアプリケーション名</param>
		/// <param name="apl">切り替えアプリケーション名</param>
		/// <param name="window">表示状態</param>
		/// <returns></returns>
		public int OnCmdSys(string sender, string receiver, string apl, string window)
		{
			int retcode = 0;

			// 校正・測定のOSAモジュールにて
			if(apl == m_ConfigName)
			{
				// For the configuration target, a running OSA measurement, calibration or power
				// monitor makes the command return 0 before any command check.
				if(CheckOsaAutoMeasure("SYS")) return 0;
				if(CheckOsaCalibration("SYS")) return 0;
				if(CheckOsaPowerMonitor("SYS")) return 0;	// 20150828 added for Non-SCPI commands
			}

			// コマンドの実行開始を確認
			retcode = m_Main.Doc.CheckCmdStart(sender, apl, eCmdMode.SYS);
			if (retcode != 0) {
				return retcode;
			}

			try
			{
				if(apl == m_ConfigName)
				{
					// When the display mode is INACT, an INACT request is handled as ACT.
					if(m_Main.Doc.DisplayMode == "INACT")
					{
						if(window == "INACT")
						{
							window = "ACT";
						}
					}

					if(window == "ACT")
					{
						// Switching to the configuration window from a different remote target
						// closes the sub-windows of all applications.
						if (apl != m_Main.Doc.RemoteTarget && m_Main.Doc.RemoteTarget != null)
						{
							ArrayList cmdData = new ArrayList();
							cmdData.Add("SUBWND");
							retcode = SendCmdExt(m_MgrName, m_TargetAll, m_CloseSubWnd, cmdData, false, 0, false);
						}

						if (m_Main.Doc.SysMode == eSysMode.REMOTE)
						{
							m_Main.Doc.RemoteTarget = apl;
						}

						// Opens the configuration window, then ChangeActiveApp2 with ACT sends
						// INACT to the top application.
						ShowConfigWindow(m_MgrName, window);
						ChangeActiveApp2(m_ConfigName, window);
					}
					else if(window == "INACT")
					{
						// Non Active指定はエラー
						m_Register.SetExeError();
						string cmdstr = m_Main.Doc.CmdString.MakeCmdString();
						SetErrorEventQueue(ErrorEventCode.ExecutionError, cmdstr);
						m_Main.ShowErrorFromRemote(cmdstr, "Invalid string data");
					}
					else
					{
						// Any other value, such as MIN, closes the configuration window if it is
						// active. The remote target then moves to the top app, or stays on the
						// configuration name if there are no apps.
						if (m_Main.Doc.ConfigWindow.ToString() == "ACT")
						{
							HideConfigWindowPreProcess(true);
							HideConfigWindow(m_MgrName);	// Close

							if (m_Main.Doc.Apps.Count > 0) 
							{
								AppInfo app = m_Main.Doc.Apps[0];
								if (m_Main.Doc.SysMode == eSysMode.REMOTE)
								{
									m_Main.Doc.RemoteTarget = app.name;
								}
							}
							else if (m_Main.Doc.SysMode == eSysMode.REMOTE)
							{
								m_Main.Doc.RemoteTarget = apl;
							}
						}
					}
				}
				else
				{
					// The remote target is switched before the state check, so it changes even
					// when the app is not loaded.
					string oldRemoteTarget = m_Main.Doc.RemoteTarget;
					if (m_Main.Doc.SysMode == eSysMode.REMOTE)
					{
						m_Main.Doc.RemoteTarget = apl;
					}

					AppInfo app = m_Main.Doc.Apps[apl];

					if(app.stat == eAPPSTAT.LOAD)
					{
						bool closeErrWnd = false;
						// Sub-windows are closed only when focus moves to a different app that is
						// not already active.
						if (oldRemoteTarget != apl && app.wnd != eWNDSTAT.ACT && window == "ACT")
						{
							ArrayList cmdData = new ArrayList();
							cmdData.Add("SUBWND");
							retcode = SendCmdExt(m_MgrName, m_TargetAll, m_CloseSubWnd, cmdData, false, 0, false);
							closeErrWnd = true;
						}

						// ACT and INACT are sent before the z-order change and MIN after it.
						// ChangeActiveApp throws for INACT on an already active app.
						if (window == "ACT" || window == "INACT")
						{
							SendWndStatToApp(apl, window);
						}
						ChangeActiveApp(apl, window);
						if (window == "MIN")
						{
							SendWndStatToApp(apl, window);
						}

						// トークンが適正でないならトークンを取る
						retcode = CatchToken(sender, apl, true);
						if (retcode != 0) {
							throw new AppMgrException(eAppMgrCmd.MSG_APPLI_TOKEN_FAILED);
						}

						if (oldRemoteTarget == m_ConfigName && m_Main.Doc.ConfigErrDlg)
						{
							m_ConfigInterface.SendCloseSubWnd(m_MgrName, m_ConfigName);
						}

						// Error windows are closed here only if the sub-window close above was not
						// sent and the previous target was not the configuration window.
						if (!closeErrWnd && oldRemoteTarget != m_ConfigName)
						{
							CloseAppErrWnd();
						}
					}
				}
			}
			catch(Exception e)
			{
				// A failure sets the execution error bit, queues an error event, and shows the
				// error as coming from the remote side.
				m_Register.SetExeError();
				string cmdstr = m_Main.Doc.CmdString.MakeCmdString();
				SetErrorEventQueue(ErrorEventCode.ExecutionError, cmdstr);
				m_Main.ShowErrorFromRemote(cmdstr, "command error. " + e.Message);		// Remote
				
				if (retcode == 0) {
					retcode = 1;
				}
			}
			finally
			{
				m_Main.Doc.CheckCmdEnd(sender, apl, eCmdMode.SYS);
			}

			return retcode;
		}

		// ウィンドウ状態の切り替え
		/// <summary>
		/// ウィンドウ状態の切り替え
		/// アプリケーションウィンドウの表示状態	ACT、INACT、MIN
		/// </summary>
		/// <param name="aplname"></param>
		/// <param name="window"></param>
		public void ChangeActiveApp(string aplname, string window)
		{
			AppInfo app = m_Main.Doc.Apps[aplname];
			AppInfo top = null;
			ArrayList cmdData = new ArrayList();

			// 一つでも稼働中のアプリケーションがあれば
			if (m_Main.Doc.Apps.Count > 1)
			{
				// アクティブ状態に移行の場合
				if (window == "ACT")
				{
					// Index 0 is the top of the z-order, which MoveZOrderTop and MoveZOrderLast
					// keep up to date.
					top = m_Main.Doc.Apps[0];
					// 要求されたアプリケーションと異なれば
					if (app.Equals(top) == false)
					{
						// アクティブアプリケーションを非アクティブにする
						if (top.wnd == eWNDSTAT.ACT)
						{
							SendWndStatToApp(top.name, "INACT");
						}
					}

					// 最前面へ移動
					m_Main.Doc.Apps.MoveZOrderTop(aplname);
				}
				// 要求されたアプリケーションがINACTモードの時
				else if (window == "INACT")
				{
					// 要求されたアプリケーションがアクティブモードならば
					if (app.wnd == eWNDSTAT.ACT)
					{
						// エラー。無効なコマンド
						throw new AppMgrException(eAppMgrCmd.MSG_APPLI_INACT_FAILED);
					}
				}
				else if(window == "MIN")
				{
					top = m_Main.Doc.Apps[0];
					// Bottom側からアクティブにするケース
					if(app.Equals(top))
					{
						// Minimizing the top app activates the second one unless it is already
						// minimized. For example, with apps A, B, C and A minimized, B becomes
						// active and A moves to the end.
						top = m_Main.Doc.Apps[1];
						if(top.wnd != eWNDSTAT.MIN)
						{
							// ２番目のアプリケーションをアクティブ状態にする
							SendWndStatToApp(top.name, "ACT");
						}
					}

					// 最下層へ移動
					m_Main.Doc.Apps.MoveZOrderLast(aplname);
				}
			}
		}

		// ウィンドウをアクティブにしてトップメニューにする
		/// <summary>
		/// ウィンドウ状態の切り替え
		/// 2003/4/20以前の版でコンフィグ操作機能で使われたもの
		/// </summary>
		/// <param name="aplname"></param>
		/// <param name="window"></param>
		/// <returns></returns>
		public bool ChangeActiveApp2(string aplname, string window)
		{
			// Returns true only when the top app was activated, which means it was not minimized
			// and the request was not ACT.
			bool ret = false;

			if (m_Main.Doc.Apps.Count > 0)
			{
				if(m_Main.Doc.Apps[0].wnd == eWNDSTAT.MIN)
					return ret;

				if(window == "ACT")
				{
					// ACT brings the configuration window forward, so the top app is made
					// inactive. Any other request gives focus back to the top app.
					SendWndStatToApp(0, eWNDSTAT.INACT);
				}
				else
				{
					SendWndStatToApp(0, eWNDSTAT.ACT);
					ret = true;
				}
			}

			return ret;
		}

		/// <summary>
		/// アプリケーションにトークンを取らせる
		/// </summary>
		/// <param name="sender">要求元のアプリケーション</param>
		/// <param name="aplname">沈着先のアプリケーションの名称</param>
		/// <returns></returns>
		private int CatchToken(string sender, string aplname)
		{
			return CatchToken(sender, aplname, false);
		}

		private int CatchToken(string sender, string aplname, bool bSendSysMsg)
		{
			int retcode = 0;

			try
			{
				// Locking on this instance means token moves made through this method run one at a
				// time.
				lock (this)
				{
					// フォーカスを奪われたアプリケーションが取得を要求
					if (m_Main.Doc.Apps[aplname].token.Count > 0 && !m_Main.Doc.HasToken(aplname))
					{
						// 現在所有しているトークンを取得する
						ArrayList removeTokens;
						// On failure, removeTokens lists the conflicting tokens. Their holders are
						// asked to release them and the capture is tried once more.
						if (!m_Main.Doc.CatchToken(aplname, out removeTokens))
						{
							// 取得に失敗したら、取得したアプリケーションからトークンを戻させて再度トークンを取得
							retcode = ReleaseToken(sender, aplname, removeTokens);
							if (retcode != 0) {
								return retcode;
							}

							if (!m_Main.Doc.CatchToken(aplname, out removeTokens))
							{
								m_Main.ShowError("System error", "Token setting to a specified application program failed. ");
								return 1;
							}
						}

						// システム管理応答コマンド送信
						if (bSendSysMsg) {
							// The SYSTEM_CHANGE broadcast goes out before READY.
							SendSystemCmd(aplname);
						}

						// 指定アプリケーションに"READY"を送信、アプリケーションは"トークンあり"で入力受け付けモードとする
						retcode = SendCmdExt(sender, aplname, m_ReadyCmd, null, false, 0, false);
						if (retcode != 0) {
							// If READY cannot be delivered, the tokens just taken are released
							// again.
							m_Main.Doc.ReleaseToken(aplname);	// トークンを回収できなければ有耶無耶になる恐れあり
							return retcode;
						}
					}
					else {
						// システム管理応答コマンド送信
						if (bSendSysMsg) {
							SendSystemCmd(aplname);
						}
					}
				}
			}
			catch ( Exception e )
			{
				throw new Exception( e.Message );
			}

			return retcode;
		}

		// 初期状態のトークン制御
		private int CatchTokenInitial(string sender, string aplname)
		{
			int retcode = 0;

			try
			{
				// フォーカスを奪われたアプリケーションが取得を要求
				if (m_Main.Doc.Apps[aplname].token.Count > 0
					&& (m_Main.Doc.HasToken(aplname)||m_Main.Doc.SysMode!=eSysMode.LOADING))
				{
					// 現在所有しているトークンを取得する
					ArrayList removeTokens;
					if (!m_Main.Doc.CatchTokenInitial(aplname, out removeTokens))
					{
						// 取得に失敗したら、取得したアプリケーションからトークンを戻させて再度トークンを取得
						retcode = ReleaseToken(sender, aplname, removeTokens);
						if (retcode != 0) {
							return retcode;
						}

						// After the holders release, the retry takes only the remaining tokens
						// through CatchRemainToken.
						if (!m_Main.Doc.CatchRemainToken(aplname))
						{
							m_Main.ShowError("System error", "Token setting to a specified application program failed. ");
							return 1;
						}
					}

					// 指定アプリケーションに"READY"を送信、アプリケーションは"トークンあり"で入力受け付けモードとする
					retcode = SendCmdExt(sender, aplname, m_ReadyCmd, null, false, 0, false);
					if (retcode != 0) {
						m_Main.Doc.ReleaseToken(aplname);	// トークンを回収できなければ有耶無耶になる恐れあり
						return retcode;
					}
				}

			}
			catch ( Exception e )
			{
				throw new Exception( e.Message );
			}

			return retcode;
		}

		// トークンを持っているアプリケーションにトークンを戻させる
		private int ReleaseToken(string sender, string aplname, ArrayList tokens)
		{
			int retcode = 0;

			try
			{
				Hashtable table = new Hashtable();
				// GetSameTokenApps fills the table with the names of apps holding any of the given
				// tokens. Each is told to release, and processing stops at the first send that
				// fails.
				if (m_Main.Doc.GetSameTokenApps(aplname, tokens, table))
				{
					foreach (DictionaryEntry de in table)
					{
						string appname = (string)de.Key;
						retcode = SendCmdExt(sender, appname, m_ReleaseCmd, null, false, 0, false);	// トークンを戻すことを通知
						if (retcode != 0) {
							return retcode;
						}
						m_Main.Doc.ReleaseToken(appname);
					}
				}
			}
			catch ( Exception e )
			{
				throw new Exception( e.Message );
			}

			return retcode;
		}
		// トークンを持っているアプリケーションにトークンを戻させる
		// クイック取得用・同時に呼ばれることで値とメソッドが重複する可能性を低減
		private int ReleaseToken(string sender, string token, ref string appname)
		{
			int retcode = 0;

			Hashtable table = new Hashtable();
			// Finds the single holder of the token and passes its name back through appname. A
			// null name means nobody holds it, and the method returns 0.
			appname = m_Main.Doc.GetSameTokenApp(token);
			if (appname != null)
			{
				retcode = SendCmdExt(sender, appname, m_ReleaseCmd, null, false, 0, false);	// トークンを戻すことを通知
				if (retcode != 0) {
					return retcode;
				}
				m_Main.Doc.ReleaseToken(appname);
			}

			return retcode;
		}

		// SYSTドメインコマンドの問い合わせ
		/// <summary>
		/// アクティブ状態の問い合わせ
		/// </summary>
		/// <param name="sender">送信元のアプリケーション名</param>
		/// <param name="receiver">受信先のアプリケーション名</param>
		/// <param name="apl">問い合わせ先のアプリケーション名</param>
		/// <param name="result">問い合わせ結果</param>
		/// <returns></returns>
		public int OnQrySys(string sender, string receiver, string apl, out string result)
		{
			int retcode = 0;
			result = null;

			// コマンドの実行開始を確認
			retcode = m_Main.Doc.CheckCmdStart(sender, apl, eCmdMode.QRY);
			if (retcode != 0) {
				return retcode;
			}

			try
			{
				// The long form is returned to the caller. Failures are not shown, they only give
				// return 1.
				QrySysResponse(apl, out result, false);
			}
			catch
			{
				if (retcode == 0) {
					retcode = 1;
				}
			}
			finally
			{
				m_Main.Doc.CheckCmdEnd(sender, apl, eCmdMode.QRY);
			}

			return retcode;
		}

		// SYSTドメインコマンドの問い合わせ
		/// <summary>
		/// アクティブアプリケーションかどうかを問い合わせる
		/// </summary>
		/// <param name="sender">送信元のアプリケーション名</param>
		/// <param name="receiver">受信先のアプリケーション名</param>
		/// <param name="apl">問い合わせ先のアプリケーション名</param>
		/// <returns></returns>
		public int OnQrySys(string sender, string receiver, string apl)
		{
			int retcode = 0;

			// コマンドの実行開始を確認
			retcode = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.QRY);
			if (retcode != 0) {
				return retcode;
			}

			try
			{
				string result;

				// The short form is sent back as the SYS? reply instead of being returned.
				QrySysResponse(apl, out result, true);
				m_UserRemoteInterface.SendQryResult("SYS?", result);

				// リモート時にAPP_MGRのエラーダイアログが開きっぱなしになる現象への対応
				CloseAppErrWnd();
			}
			catch(Exception e)
			{
				m_Register.SetExeError();
				string cmdstr = m_Main.Doc.CmdString.MakeCmdString();
				SetErrorEventQueue(ErrorEventCode.ExecutionError, cmdstr);
				m_Main.ShowErrorFromRemote(cmdstr, "command error. " + e.Message);		// Remote
				
				if (retcode == 0) {
					retcode = 1;
				}
			}
			finally
			{
				m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.QRY);
			}

			return retcode;
		}

		// システム管理応答コマンドの送信
		private void SendSystemCmd(string appName)
		{
			ArrayList cmdData = new ArrayList();
			// The payload is "SYSTEM_CHANGE," followed by the application name, broadcast to all
			// targets.
			cmdData.Add("SYSTEM_CHANGE," + appName);
			SendCmdExt(m_MgrName, m_TargetAll, m_SystemCmd, cmdData, true, 0, false);	// 同期オフで・入力フィルタリング有りで通知
		}

		/// <summary>
		/// Systemコマンドの問い合わせ応答メッセージの作成
		/// </summary>
		/// <param name="apl"></param>
		/// <param name="result"></param>
		/// <param name="toShortForm"></param>
		private void QrySysResponse(string apl, out string result, bool toShortForm)
		{
			string stat = null;
			string window = null;

			if(m_ConfigName == apl)
			{
				// The configuration window is CURRENT when it is the remote target or active, IDLE
				// when it is closed, and RUN otherwise.
				if(m_Main.Doc.RemoteTarget == apl || m_Main.Doc.ConfigWindow == eWNDSTAT.ACT)
				{
					stat = "CURRENT";
				}
				else if(m_Main.Doc.ConfigWindow == eWNDSTAT.NONE)
				{
					stat = "IDLE";
				}
				else
				{
					stat = "RUN";
				}

				QrySysWndStat(stat, m_Main.Doc.ConfigWindow, out window);
			}
			else
			{
				AppInfo app = m_Main.Doc.Apps[apl];
				// Applications are UNLOAD when missing, CURRENT when they are the remote target,
				// and RUN or IDLE by token ownership when loaded. For example, a loaded app that
				// is not the target, holds no token and has state MIN_TEMP yields IDLE,MIN before
				// shortening.
				if(app == null)
				{
					stat = "UNLOAD";
				}
				else if(m_Main.Doc.RemoteTarget == apl)
				{
					stat = "CURRENT";
				}
				else if(app.stat == eAPPSTAT.LOAD)
				{
					if(m_Main.Doc.HasToken(apl))
					{
						stat = "RUN";
					}
					else
					{
						stat = "IDLE";
					}
				}
				else
				{
					stat = "UNLOAD";
				}
				QrySysWndStat(stat, app != null ? app.wnd : eWNDSTAT.NONE, out window);
			}
			if (toShortForm)
			{
				// The window part is always shortened in QrySysWndStat, but the state part only
				// when asked.
				ToShortForm(ref stat);
			}
			result = stat + "," + window;
		}

		private void QrySysWndStat(string appstat, eWNDSTAT wnd, out string window)
		{
			// An unloaded app always reports NON, whatever its stored window state.
			if(appstat == "UNLOAD") window = "NON";
			else
			{
				switch(wnd)
				{
				case eWNDSTAT.ACT:
					window = "ACT";
					break;
				case eWNDSTAT.INACT:
					window = "INACT";
					break;
				case eWNDSTAT.MIN:
				// A temporary minimize is reported the same as MIN.
				case eWNDSTAT.MIN_TEMP:
					window = "MIN";
					break;
				default:
					window = "NON";
					break;
				}
			}
			ToShortForm(ref window);
		}

		// ESR?コマンドの実行
		/// <summary>
		/// *ESR?コマンド
		/// </summary>
		/// <param name="sender">送信元のアプリケーション名</param>
		/// <param name="receiver">受信先のアプリケーション名</param>
		/// <param name="result">問い合わせ結果</param>
		/// <returns></returns>
		public int OnQryEsr(string sender, string receiver, out string result)
		{
			int retcode = 0;
			result = null;

			// コマンドの実行開始を確認
			retcode = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.QRY);
			if (retcode != 0) {
				return retcode;
			}

			try
			{
				// 問合せ処理結果を返す
				byte esr = m_AppRegister.GetEsr();
				// The byte is reported in decimal, for example 32 gives "32".
				result = esr.ToString();
				m_AppRegister.ClearEsr();		// リモートからの操作でESRを読み出すとリセットされるらしいので
			}
			catch(Exception e)
			{
				m_Register.SetExeError();
				SetErrorEventQueue(ErrorEventCode.ExecutionError, "*ESR?");
				m_Main.ShowError("[*ESR?]", "command error. " + e.Message);	// Remote
				if (retcode == 0) {
					retcode = 1;
				}
			}
			finally
			{
				m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.QRY);
			}

			return retcode;
		}

		/// <summary>
		/// システム部のConfig Windowを表示する
		/// </summary>
		/// <param name="sender">送信元のアプリケーション名</param>
		/// <param name="window"></param>
		public void ShowConfigWindow(string sender, string window)
		{
			// WAIT_ACT is set before the open request, so the window counts as not closed until it
			// reports back.
			m_Main.Doc.ConfigWindow = eWNDSTAT.WAIT_ACT;
			m_ConfigInterface.SendReqOpen( sender, m_ConfigName, window );
		}

		/// <summary>
		/// システム部のConfig Windowを非表示に
		/// </summary>
		/// <param name="sender">送信元のアプリケーション名</param>
		/// <returns></returns>
		public bool HideConfigWindow(string sender)
		{
			bool bRet = false;
			// A close is sent only for a window that is neither closed nor closing. The method
			// returns true when one was sent.
			if(m_Main.Doc.ConfigWindow != eWNDSTAT.NONE && m_Main.Doc.ConfigWindow != eWNDSTAT.CLOSING)
			{
				m_ConfigInterface.SendReqClose( sender, m_ConfigName );
				m_Main.Doc.ConfigWindow = eWNDSTAT.NONE;
				m_Main.Doc.ConfigErrDlg = false;
				bRet = true;
			}
			return bRet;
		}

		// *ESEコマンドの実行
		/// <summary>
		/// *ESEコマンド
		/// </summary>
		/// <param name="sender">送信元のアプリケーション名</param>
		/// <param name="receiver">受信先のアプリケーション名</param>
		/// <param name="val">値</param>
		/// <returns></returns>
		public int OnCmdEse(string sender, string receiver, string val)
		{
			int retcode = 0;

			// コマンドの実行開始を確認
			retcode = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.SETREG);
			if (retcode != 0) {
				return retcode;
			}

			try
			{
				// Non-numeric text makes int.Parse throw and takes the catch path. In the default
				// unchecked context the byte cast keeps only the low 8 bits, so 300 becomes 44.
				byte ese = (byte)int.Parse(val);
				m_Register.SetEse(ese);

				// リモート時にAPP_MGRのエラーダイアログが開きっぱなしになる現象への対応
				CloseAppErrWnd();
			}
			catch(Exception e)
			{
				// コマンドエラーイベントをキューに
				m_Register.SetExeError();
				SetErrorEventQueue(ErrorEventCode.ExecutionError, "*ESE");
				
				// パネルメッセージ
				m_Main.ShowError("[*ESE]", "command error. " + e.Message);

				if (retcode == 0) {
					retcode = 1;
				}
				// リモート時にAPP_MGRのエラーダイアログが開きっぱなしになる現象への対応
				CloseAppErrWnd();
			}
			finally
			{
				m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.SETREG);
			}

			return retcode;
		}
		#endregion
		// ------------------------------------------------------------
	}
}
