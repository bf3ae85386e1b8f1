/*
 * Decides, when one of the platform's windows becomes active, which window should really take
 * focus and whether to tell the AppManager that the application is active. Manage picks a handler
 * by sender ID. Each handler first brings forward a visible dialog or message window, and
 * otherwise calls SendAppActived. SendAppMinimum reports minimization instead. Both send methods
 * record the window-state mode on the platform, skip sending during init or shutdown, and send
 * only when AppMgrStat is 0. CONFIG sends through AppMgrInterface, while other apps send through
 * AppSend.
 */
using AppManageIF;
using static AppMainPlatform.LogWrapperPlatform;
using System.Threading;
using System.Windows.Forms;

namespace AppMainPlatform
{
	public class WndStatManager
	{
		/// <summary>
		/// Sender IDs matched by Manage; any other string is ignored.
		/// </summary>
		public const string ID_MENU = "MENU";
		public const string ID_MAIN = "MAIN";
		public const string ID_DLG = "DLG";
		public const string ID_MSG = "MSG";

		// メンバー変数 ------------------------------------------------------
		private Platform m_Platform;		// メイン側情報へのポインタ
		/// <summary>
		/// OnActiveMenu consumes this flag: while it is true, the next menu activation only clears
		/// it and sends no ACT.
		/// </summary>
		private bool m_bCmdWndStat;			// Green表示コマンドを送信した

		public Platform SaPlatform { get => m_Platform; set => m_Platform = value; }
		public bool CmdWndStat { get => m_bCmdWndStat; set => m_bCmdWndStat = value; }
		public bool EnableSendWndStat { get => m_EnableSendWndStat; set => m_EnableSendWndStat = value; }
		/// <summary>
		/// Defaults to true. False stops the AppSend commands of non-CONFIG apps, but CONFIG still
		/// sends through AppMgrInterface.
		/// </summary>
		private bool m_EnableSendWndStat = true;


		// コンストラクタ ------------------------------------------------------
		public WndStatManager(Platform platform)
		{
			this.m_Platform = platform;
		}

		/// <summary>
		/// AppManagerへのWndStat送信を管理する
		/// </summary>
		public virtual void Manage(string SenderId)
		{
			// A null or unknown SenderId matches no branch and does nothing.
			if (SenderId == ID_MENU)
			{
				// メニュー画面を選択
				OnActiveMenu();
			}
			else if (SenderId == ID_MAIN)
			{
				// 機能画面を選択
				OnActiveMain();
			}
			else if (SenderId == ID_DLG)
			{
				// ダイアログを選択
				OnActiveDlg();
			}
			else if (SenderId == ID_MSG)
			{
				// メッセージ画面
				OnActiveMessage();
			}
		}

		public virtual void ReFocus()
		{
			// Runs on the UI thread. Priority is message window, then dialog, then the platform
			// form itself; this is the reverse of the dialog-first order used by OnActiveMenu and
			// OnActiveMain.
			SaPlatform.InvokeIfRequired(() =>
			{
				// 自社プログラムのConsoleに表記する
				SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog,
						SaPlatform.AppInfo.ShortName, "<< ReFocus >>");
				// 現在のアクティブ判定
				if (SaPlatform.CurrentMsg != null && SaPlatform.CurrentMsg.Visible)
				{
					SaPlatform.CurrentMsg.Activate();
				}
				else if (SaPlatform.CurrentDialog != null && SaPlatform.CurrentDialog.Visible)
				{
					SaPlatform.CurrentDialog.Activate();
				}
				else if (SaPlatform.Visible && SaPlatform.Visible)
				{
					SaPlatform.Activate();
				}
			});
		}

		/// <summary>
		/// メニュー画面アクティブ判定
		/// </summary>
		protected virtual void OnActiveMenu()
		{
			// A visible dialog wins over a visible message window, and either one takes focus
			// without any notification being sent.
			if (SaPlatform.CurrentDialog != null && SaPlatform.CurrentDialog.Visible)
			{
				// ダイアログ育成子を選択
				WinAPILib.Activate(SaPlatform.CurrentDialog);
			}
			else if (SaPlatform.CurrentMsg != null && SaPlatform.CurrentMsg.Visible)
			{
				// 機能育成子を選択
				WinAPILib.Activate(SaPlatform.CurrentMsg);
			}
			else if (m_bCmdWndStat == false)
			{
				// 画面制御指示リセット状態

				// 現在画面制御モードは ACT 以外
				if (SaPlatform.SaWndStatMode != WndStatMode.ACT)
				{
					// 画面制御ACT通知
					SendAppActived();
				}
			}
			else
			{
				// With the flag set, this activation is absorbed. The following menu activation
				// sends ACT if the mode is still not ACT.
				m_bCmdWndStat = false;	// 画面制御指示リセット
			}
		}

		/// <summary>
		/// 機能画面アクティブ判定
		/// </summary>
		protected virtual void OnActiveMain()
		{
			// Same decision as OnActiveMenu, but without the CmdWndStat flag check, so a
			// main-window activation always reaches the ACT check.
			if (SaPlatform.CurrentDialog != null && SaPlatform.CurrentDialog.Visible)
			{
				// ダイアログ育成子を選択
				WinAPILib.Activate(SaPlatform.CurrentDialog);
			}
			else if (SaPlatform.CurrentMsg != null && SaPlatform.CurrentMsg.Visible)
			{
				// 機能育成子を選択
				WinAPILib.Activate(SaPlatform.CurrentMsg);
			}
			else
			{
				// 画面制御モードは ACT 以外
				if (SaPlatform.SaWndStatMode != WndStatMode.ACT)
				{
					// 画面制御ACT通知
					SendAppActived();
				}
			}
		}

		/// <summary>
		/// ダイアログ画面アクティブ判定
		/// </summary>
		protected virtual void OnActiveDlg()
		{
			// Only a visible message window outranks the dialog.
			if (SaPlatform.CurrentMsg != null && SaPlatform.CurrentMsg.Visible)
			{
				// 機能育成子を選択
				WinAPILib.Activate(SaPlatform.CurrentMsg);
			}
			else
			{
				// 画面制御モードは ACT 以外
				if (SaPlatform.SaWndStatMode != WndStatMode.ACT)
				{
					// 画面制御ACT通知
					SendAppActived();
				}
			}
		}

		/// <summary>
		/// メッセージ画面アクティブ判定
		/// </summary>
		protected virtual void OnActiveMessage()
		{

		}

		/// <summary>
		/// AppMgr監視状態時における自アプリアクティブ時の監視制御指示送信
		/// </summary>
		public virtual bool SendAppActived()
		{
			// Returns false before the mode is changed, so SaWndStatMode keeps its previous value.
			if (SaPlatform.SaRunStatus == RunStatus.ON_INIT || SaPlatform.SaRunStatus == RunStatus.SHUTDOWN)
			{
				// 初期化、シャットダウンからの復帰時は除外
				return false;
			}

			bool ret = false;

			// 現在画面制御モードを ACT に設定
			SaPlatform.SaWndStatMode = WndStatMode.ACT;

			// Appmgrが接続中なら制御を返す
			if (SaPlatform.AppMgrStat == 0)
			{
				SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog,
						m_Platform.AppInfo.ShortName, "SendAppActived() AppMgr Send");

				// Configでは、AppManagerへ自アプリの状態を通知する
				if (SaPlatform.AppInfo.ShortName != "CONFIG")
				{
					// コマンド送信が許可されているか
					if (m_EnableSendWndStat)
					{
						// Non-CONFIG apps send ACT on a new thread so the caller does not wait for
						// it.
						Thread sendThread = new Thread(SendCmdWndStatAct);
						sendThread.Start();
					}
				}
				else
				{
					SaPlatform.AppMgrInterface.SendWndStat("CONFIG",
					"MGR", "ACT");
				}

				// True means AppMgr was seen as connected, even when sending was disabled or is
				// still running on the worker thread.
				ret = true;
			}
			return ret;
		}

		/// <summary>
		/// AppManagerへWnd最小化を通知
		/// </summary>
		public virtual bool SendAppMinimum()
		{
			// 前回表示状態をMIN「最小」で記録
			// （復帰タイミングをWinActiveCSで判断させるため）
			SaPlatform.SaWndStatMode = WndStatMode.MIN;

			// Unlike SendAppActived, the mode is already set to MIN before this check.
			if (SaPlatform.SaRunStatus == RunStatus.ON_INIT || SaPlatform.SaRunStatus == RunStatus.SHUTDOWN)
			{
				// 初期化、シャットダウンからの復帰時は除外
				return false;
			}

			bool ret = false;
			if (SaPlatform.AppMgrStat == 0)	// Appmgrが接続中
			{
				// Configでは、AppManagerへ自アプリの状態を通知する
				if (SaPlatform.AppInfo.ShortName != "CONFIG")
				{
					if (m_EnableSendWndStat)
					{
						// Sent on the calling thread, unlike the ACT command.
						SaPlatform.AppSend.SendCmdWndStat("MGR", "MIN");
					}
				}
				else
				{
					SaPlatform.AppMgrInterface.SendWndStat("CONFIG",
					"MGR", "MIN");
				}
				ret = true;
			}
			return ret;
		}

		/// <summary>
		/// 別スレッドでAppMgrへ監視制御指示コマンド送信
		/// </summary>
		private void SendCmdWndStatAct()
		{
			// Thread body started by SendAppActived.
			SaPlatform.AppSend.SendCmdWndStat("MGR", "ACT");
		}

	}
}
