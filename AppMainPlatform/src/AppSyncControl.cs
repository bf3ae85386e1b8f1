/*
 * Coordinates handing control between cooperating applications. One application hands a
 * measurement to another through inter-process commands, a shared-memory wrapper and named events,
 * and later takes control back. A typical pass runs OnExecuteAppSync (lock), then PreProcess
 * (release the token, close dialogs, mark processing), then CallMeasureApp, ChangeAppSyncMode or
 * ReturnSendingApp (check the target is loaded, write shared data, send commands on a background
 * thread), then AfterProcess (take the token back). Assigning Status reloads menu and application
 * info from shared memory, and ResetStatus reverses this and restores this application's own title
 * and color. Parameter snapshots are cached per "sender-measurement" key, and a static table built
 * once from the setup XML maps install names to full names, short names and paths.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Threading;
using System.Management;
using System.Collections;
using System.Text;

using AppMainPlatform.ConfigXml;
using AppMainPlatform.Scpi;
using static AppMainPlatform.LogWrapperPlatform;
using AppMgrRemote;
using AppMgrRemoteMessageKind;
using WindowStat = AppMainPlatform.WndStatMode;
using RmtLangModeType = AppMainPlatform.RemoteLanguage.Mode;

namespace AppMainPlatform
{
	/// <summary>
	///AppSync機能で使用する制御用クラスです。
	/// </summary>
	public class AppSyncControl
	{
		/// <summary>
		/// NamedEventの名称に付加する文字列
		/// </summary>
		protected const string NamedEventOrnamentString = "-AppSync";

		/// <summary>
		/// NamedEventのTimeOut時間(単位:ms)
		/// </summary>
		protected const int NamedEventTimeOut = 3000;

		/// <summary>
		/// AppSyncメニューパネルに表示する画像の座標定数(左、横軸)
		/// </summary>
		protected const int IMAGE_X = 8;

		/// <summary>
		/// AppSyncメニューパネルに表示する画像の座標定数(上、縦軸)
		/// </summary>
		protected const int IMAGE_Y = 3;

		/// <summary>
		/// AppSyncステータス定数
		/// </summary>
		[Flags]
		public enum Item
		{
			/// <summary>
			/// Only equality tests against these values appear in this class. NORMAL is the resting
			/// state; APP_SYNC means menu and application info taken from shared memory are in
			/// effect.
			/// </summary>
			NORMAL = 0,
			APP_SYNC = 1,
			TERM = 2
		}

		/// <summary>
		/// AppSyncステータス変更時の通知デリゲートです。
		/// </summary>
		public delegate void StatusChangedEventHandler();

		/// <summary>
		/// AppSyncステータス変更時の通知プロパティです。
		/// </summary>
		public event StatusChangedEventHandler StatusChanged;

		/// <summary>
		/// 全App共通のプラットホームオブジェクトへのポインタ
		/// </summary>
		protected Platform m_Platform;
		/// <summary>
		/// プリセットロックフラグ
		/// </summary>
		protected bool m_IsLock;
		/// <summary>
		/// AppSync実行中フラグ
		/// </summary>
		protected bool m_IsProcessing;
		/// <summary>
		/// トークン解放フラグ
		/// </summary>
		protected bool m_IsReleaseToken;
		/// <summary>
		/// AppSyncステータス
		/// </summary>
		protected AppSyncControl.Item m_Status;

		/// <summary>
		/// 測定系compileネームをKeyとして持つ、バンドル情報のHashtable格納用static変数。
		/// </summary>
		protected static Hashtable m_SaSetupInfoTable;

		/// <summary>
		/// AppSync実行中フラグプロパティ
		/// </summary>
		public bool IsProcessing
		{
			get {return m_IsProcessing;}
		}

		/// <summary>
		/// トークン解放フラグプロパティ
		/// </summary>
		public bool IsReleaseToken
		{
			get {return m_IsReleaseToken;}
		}

		/// <summary>
		/// AppSyncステータスプロパティ
		/// </summary>
		public AppSyncControl.Item Status
		{
			// The value is stored before StatusChanged is raised, so the handlers already see the
			// new status. The constructor subscribes OnAppSyncStatusChanged, so every assignment,
			// even of an unchanged value, reloads the menu list and application info. Any
			// exception from a handler is swallowed and the new status stays set, for example when
			// ChangeAppColor cannot parse a color.
			get {return m_Status;}
			set
			{
				try
				{
					m_Status = value;
					StatusChanged();
				}
				catch(Exception){}
			}
		}
		/// <summary>
		/// 通知元アプリケーション名称プロパティ
		/// </summary>
		public string SendingAppName
		{
			// PublishNamedEvent(true) and ExecSendCmdSysToMeasureApp both reset this to "", so a
			// value set here lasts only until the next handshake or message send.
			get {return m_SendingAppName;}
			set {m_SendingAppName = value;}
		}
		/// <summary>
		/// 測定内容プロパティ
		/// </summary>
		public string MeasName
		{
			get {return m_MeasName;}
			set {m_MeasName = value;}
		}
		/// <summary>
		/// AppSyncメニュー情報のリストオブジェクトへの参照。
		/// </summary>
		public ArrayList AppSyncMenuInfoList
		{
			// Returns the live list. SetAppSyncMenuInfoList replaces the reference when the status
			// becomes APP_SYNC and clears it otherwise, so a reference kept by a caller can go
			// stale or be emptied.
			get {return m_MenuInfoList;}
		}
		/// <summary>
		/// App情報のリストへのポインタ
		/// </summary>
		public ArrayList AppInfoList
		{
			get {return m_AppInfoList;}
		}
		/// <summary>
		/// AppSyncパラメータリストへのポインタ
		/// </summary>
		public Hashtable AppSyncParam
		{
			get {return m_AppSyncParam;}
		}
		/// <summary>
		/// AppSyncメニューパネルに表示する画像の座標の横軸位置プロパティ
		/// </summary>
		public int Image_X
		{
			// Exposes the class constants through instance properties.
			get {return IMAGE_X;}
		}
		/// <summary>
		/// AppSyncメニューパネルに表示する画像の座標の縦軸位置プロパティ
		/// </summary>
		public int Image_Y
		{
			get {return IMAGE_Y;}
		}
		/// <summary>
		/// 受信コマンド文字列
		/// </summary>
		public string ReceiveCmdStr
		{
			get {return m_ReceiveCmdStr;}
			// CallMeasureApp and ChangeAppSyncMode pass this string to SendESR on their failure
			// paths, so it must hold the command being answered before those calls.
			set {m_ReceiveCmdStr = value;}
		}
		/// <summary>
		/// リプレイAppSync情報
		/// </summary>
		public ReplayAppSyncInfo ReplayInfo
		{
			// GetReplayAppSyncInfoFromSharedMemory passes the backing field by ref, so the wrapper
			// may replace the instance; read it again after each refresh rather than keeping the
			// old reference.
			get {return m_ReplayInfo;}
		}
		/// <summary>
		/// リプレイAppSyncステータス
		/// </summary>
		public ReplayAppSyncState ReplayAppSyncStatus
		{
			get
			{
				ReplayAppSyncState retVal;
				// The checks are ordered, and replay mode Off overrides everything else. With
				// replay On, the flag set by PreProcess gives Changing until AfterProcess clears
				// it. For example, replay On, not processing and Status APP_SYNC gives Executing;
				// the same with Status NORMAL gives Releasing.
				if (m_ReplayInfo.ParamInfo.ReplayMode == OnOffEnum.Off	)
				{
					retVal = ReplayAppSyncState.NotReplay;
				}
				else if (IsProcessing)
				{
					retVal = ReplayAppSyncState.Changing;
				}
				else if (m_Status == Item.APP_SYNC)
				{
					retVal = ReplayAppSyncState.Executing;
				}
				else
				{
					retVal = ReplayAppSyncState.Releasing;
				}
				return retVal;
			}
		}

		/// <summary>
		/// 静的なコンストラクタ
		/// </summary>
		static AppSyncControl()
		{
			// Runs once, before the first use of the class, and fills the table shared by every
			// instance. Keys are strInstallName values; Hashtable.Add throws on a duplicate, which
			// would fail type initialization and make every later use of the class throw.
			m_SaSetupInfoTable = new Hashtable();
			SaSetupXml saSetupXml = new SaSetupXml(ConfigCommonXmlString.Xml_FileName_ConfigSaSetupXml);
			System.Collections.ArrayList aArray = new ArrayList();
			saSetupXml.GetApplication(ref aArray);
			for (int i = 0; i < aArray.Count; i++)
			{
				XML_INSTALL_APPLICATION_ITEM objInfo = (XML_INSTALL_APPLICATION_ITEM)aArray[i];
				m_SaSetupInfoTable.Add(objInfo.strInstallName, objInfo);
			}
		}
        
		/// <summary>
		/// 通知元アプリケーションのアプリケーション名称
		/// </summary>
		protected string m_SendingAppName = "";
		/// <summary>
		/// App上での測定内容
		/// </summary>
		protected string m_MeasName = "";
		/// <summary>
		/// 通知元アプリのメニュー情報ArrayListへのポインタ
		/// </summary>
		protected ArrayList m_MenuInfoList = new ArrayList();
		/// <summary>
		/// 通知元アプリ情報ArrayListへのポインタ
		/// </summary>
		protected ArrayList m_AppInfoList = new ArrayList();
		/// <summary>
		/// AppIcon画像のHashTable
		/// </summary>
		private Hashtable m_AppIconImageTable = new Hashtable();
		/// <summary>
		/// AppSyncパラメータ格納バッファ
		/// </summary>
		protected Hashtable m_AppSyncParam = new Hashtable();
		/// <summary>
		/// 測定アプリ起動中のアプリ名称
		/// </summary>
		private string m_SystemChangeAppName = "";
		/// <summary>
		/// 受信コマンド文字列
		/// </summary>
		private string m_ReceiveCmdStr = "";
		/// <summary>
		/// リプレイAppSync情報
		/// </summary>
		private ReplayAppSyncInfo m_ReplayInfo = new ReplayAppSyncInfo();

		/// <summary>
		/// AppSyncControlのコンストラクタです。
		/// </summary>
		/// <param name="platform"></param>
		public AppSyncControl(Platform platform)
		{
			// プラットフォームオブジェクトを保持する
			m_Platform = platform;

			// イベントハンドラ定義
			StatusChanged += new StatusChangedEventHandler(OnAppSyncStatusChanged);
		}
		/// <summary>
		/// ACT/DeACTキー押下時の実行ルーチン
		/// </summary>
		/// <returns></returns>
		public virtual bool OnExecuteAppSync()
		{
			// Acts as a guard for the ACT/DeACT key. It is refused while a previous request still
			// holds the lock, or when the window mode is not ACTNOR. The lock is cleared by
			// OnChangeWndStat or by the failure paths of CallMeasureApp and ChangeAppSyncMode.
			if (m_IsLock || m_Platform.SaWndStatMode != WindowStat.ACTNOR)
			{
				return false;
			}
			//ロック開始
			m_IsLock = true;
			return true;
		}

		/// <summary>
		/// ウィンドウの画面状態変化時のコールバックルーチン
		/// </summary>
		/// <param name="szWndStat"></param>
		public virtual void OnChangeWndStat(string szWndStat)
		{
			// Any window state change releases the lock taken by OnExecuteAppSync.
			if (m_IsLock)
			{
				m_IsLock = false;
			}
			// A replay error whose timing is ApplicationACT is left pending by CallMeasureApp and
			// reported here once the window becomes "ACT". The report initializes the error info,
			// so it fires only once.
			if (szWndStat == "ACT" && ReplayInfo.ErrorInfo.IsError)
			{
				SendMessageReplayAppSyncError();
			}
		}
        
		/// <summary>
		/// AppSync実行前処理
		/// </summary>
		public virtual void PreProcess()
		{
			//トークンを保持している場合はトークンを解放するする
			if (m_Platform.Token)
			{
				//トークンを保持している場合はトークン解放フラグをtrueとする
				m_IsReleaseToken = true;
				// The document is told SYS_RELEASE and m_IsReleaseToken records this, so
				// AfterProcess knows to take the token back.
				DocMsg msg = new DocMsg();
				msg.SaDocMsgKind = DocMsgKind.SYSTEM;
				msg.Type = DocMsgType.SYS_RELEASE;
				m_Platform.SendToDocument(msg);
				m_Platform.Token = false;
			}
			//Compactモードであれば、メニューを切替え
			if (m_Platform.SaWndStatMode != WindowStat.ACTNOR) 
			{
				// In any mode other than ACTNOR the top menu is loaded so the switch starts from
				// the normal menu.
				m_Platform.LoadMenu(m_Platform.TopMenu);
			}
			//ダイアログをクローズ要求
			m_Platform.Invoke(new MethodInvoker(m_Platform.CloseDialog));

			//AppSync実行中フラグをONにする
			m_IsProcessing = true;
		}
		/// <summary>
		/// AppSync実行後処理
		/// </summary>
		public virtual void AfterProcess()
		{
			//AppSync実行中フラグをOFFにする
			m_IsProcessing = false;
			// The token is taken back only if PreProcess released it and no replay error is
			// pending. With an error the flag is still cleared but the token stays released.
			// Reacquisition goes through NotifyAppMgr with SYS_READY, not through SendToDocument.
			if (!m_ReplayInfo.ErrorInfo.IsError && m_IsReleaseToken) 
			{
				//トークン解放フラグがONならば、トークンの再取得を行う
				m_IsReleaseToken = false;
				DocMsg msg = new DocMsg();
				msg.SaDocMsgKind = DocMsgKind.SYSTEM;
				msg.Type = DocMsgType.SYS_READY;
				m_Platform.Active.pDocIF.NotifyAppMgr(m_Platform.Active.pDocument, msg);
				m_Platform.Token = true;
			}
			else
			{
				//トークン解放フラグをOFFにする
				m_IsReleaseToken = false;
			}
		}
		/// <summary>
		/// リプレイAppSync実行処理
		/// </summary>
		/// <returns></returns>
		public virtual ReturnStatus ExecuteReplayAppSync(ref bool ExecReplayAppSync)
		{
			//リプレイAppSync情報取得
			GetReplayAppSyncInfoFromSharedMemory();

			//リプレイAppSync実行有無判定
			ExecReplayAppSync = (m_ReplayInfo.ParamInfo.ReplayMode == OnOffEnum.On);
			
			// Always returns SUCCESS. The real answer goes out through ExecReplayAppSync, which is
			// true only when the replay mode just read from shared memory is On.
			return ReturnStatus.SUCCESS;
		}

		/// <summary>
		///	パラメータ保存
		/// </summary>
		public virtual void SaveAppSyncParameter()
		{
			//パラメータを取得する
			if (m_SendingAppName.Equals("") || m_MeasName.Equals(""))
			{
				// Nothing is cached when either name is empty, so no key with an empty part is
				// ever stored. For example, after PublishNamedEvent clears both names this returns
				// at once.
				return;
			}
			// Key値
			string sKey = m_SendingAppName + "-" + m_MeasName;

			//パラメータが未格納だったらnew()
			if (null == m_AppSyncParam[sKey])
			{
				// Keys have the form sender + "-" + measurement, e.g. "AAA" and "BBB" give
				// "AAA-BBB". The entry is created once and reused, and the same object is sent in
				// msg.Obj on every save.
				m_AppSyncParam[sKey] = new ParamAppSync(m_SendingAppName, m_MeasName);
			}

			//Appパラメータ保存をDocumentへ通知
			DocMsg msg = new DocMsg();
			msg.SaDocMsgKind = DocMsgKind.SYSTEM;
			msg.Type = DocMsgType.SYS_SAVE_LAST_PARAM;
			msg.Obj = m_AppSyncParam[sKey];
			m_Platform.Active.pDocIF.NotifyAppMgr(m_Platform.Active.pDocument, msg);
		}

		/// <summary>
		///	パラメータの読み込み
		/// </summary>
		public virtual bool LoadAppSyncParameter()
		{
			// RetVal
			bool retVal = false;

			//Appパラメータ保存をDocumentへ通知
			DocMsg msg = new DocMsg();
			// Returns true only when a cached entry exists for the current key. If either name is
			// empty the key cannot match a stored entry, so SYS_INIT is sent.
			msg.SaDocMsgKind = DocMsgKind.SYSTEM;

			// Key値
			string sKey = m_SendingAppName + "-" + m_MeasName;
			//Compactモードで格納バッファがあれば
			if (null != m_AppSyncParam[sKey])
			{
				// Retvalにtrueをセット
				retVal = true;
				//格納しているパラメータでAppを立ち上げる
				msg.Type = DocMsgType.SYS_LOAD_LAST_PARAM;
				// The same cached ParamAppSync instance that SaveAppSyncParameter handed to the
				// document is sent back with SYS_LOAD_LAST_PARAM.
				msg.Obj = m_AppSyncParam[sKey];
			}
			else
			{
				// Retvalにfalseをセット
				retVal = false;
				//Default時のパラメータで起動
				msg.Type = DocMsgType.SYS_INIT;
				// Without a cached entry the document is initialized with SYS_INIT and ID 1, and
				// the method returns false.
				msg.ID = 1L;
			}

			m_Platform.Active.pDocIF.NotifyAppMgr(m_Platform.Active.pDocument, msg);
			return retVal;
		}

		/// <summary>
		/// パラメーターバッファをクリア
		/// </summary>
		public virtual void ClearParamBuffer()
		{
			m_AppSyncParam.Clear();
		}

		/// <summary>
		/// パラメーターバッファをクリア(指定したアプリのみ)
		/// </summary>
		public virtual void ClearParamBuffer(string szAppName)
		{
			// The loop runs over a clone because a Hashtable enumerator fails if its own table is
			// modified during enumeration. IndexOf(...) == 0 is a prefix test that does not
			// include the hyphen, so "AB" removes both "AB-X" and "ABC-Y".
			foreach(DictionaryEntry kvp in (Hashtable)m_AppSyncParam.Clone())
			{
				string sKey = (string)kvp.Key;
				if(sKey.IndexOf(szAppName)==0)
				{
					m_AppSyncParam.Remove(sKey);
				}
			}
		}

		/// <summary>
		/// アプリケーション連携にて測定を行うアプリにトークンを渡す。
		/// </summary>
		/// <param name="sMeasureAppName">測定を行うアプリの名称</param>
		/// <param name="sMeasureMode">測定実行モード(「S」｜「Q」｜「QS)</param>
		public ReturnStatus CallMeasureApp(string sMeasureAppName, string sMeasureMode)
		{
			// Refuses when the status query reports "UNLOAD". In that case a "Please Load <short
			// name>" error is set, the lock is released and FAILURE is returned. Otherwise the
			// color is written to shared memory and MEAS-EX is sent with the mode before the
			// replay info is read.
			ReturnStatus retVal = ReturnStatus.SUCCESS;
			//通知先アプリケーションのステータスを取得
			string sStatus = GetSendingAppStatus(sMeasureAppName);

			//通知先アプリケーションがアンロード中の場合
			if(sStatus.Equals("UNLOAD"))
			{
				//通知先アプリケーション名取得(短縮名)
				string sMeasuingAppName = GetShortNameFromSaSetupInfo(sMeasureAppName);

                //「～アプリケーションをロードして下さい」メッセージセット
                SetLoadAppErrorMessage(sMeasuingAppName);
				
				//動作ロック解除
				m_IsLock = false;
				retVal = ReturnStatus.FAILURE;
			}
			else
			{
				//AppSync情報を共有データに登録する
				SetAppInfoToSharedMemory();
				//測定実行モードPush
				ArrayList aParam;
				aParam = new ArrayList();
				aParam.Add(sMeasureMode);
				m_Platform.AppSend.SendCmdExt(sMeasureAppName, "MEAS-EX", aParam);

				//リプレイAppSync情報を取得
				GetReplayAppSyncInfoFromSharedMemory();
				// Replay info is read again after MEAS-EX, so the error check uses whatever shared
				// memory holds at that point.
				if (!m_ReplayInfo.ErrorInfo.IsError)
				{
					//起動アプリを保持
					m_SystemChangeAppName = sMeasureAppName;
					//測定アプリへのメッセージ送信は別スレッドで実行(SPA-232対策。SPAをFWD指定起動した際にトークンを受け取ってから内部処理を行うまでに時間がかかる)
					System.Threading.Thread thrSendCmdSysMeasApp = new System.Threading.Thread(new System.Threading.ThreadStart(ExecSendCmdSysToMeasureApp));
					// m_SystemChangeAppName is set before the thread starts because the thread
					// reads it. The thread is not joined, so SUCCESS is returned before the
					// system-change command has been sent.
					thrSendCmdSysMeasApp.Start();
				}
				else
				{
					// Errors with timing ApplicationACT are not reported here; they stay in
					// m_ReplayInfo until OnChangeWndStat sees "ACT". All other timings are
					// reported now and answered with ESR.
					if (m_ReplayInfo.ErrorInfo.SendErrorTiming != ReplayAppSyncErrorInfo.ErrorTiming.ApplicationACT)
					{
						SendMessageReplayAppSyncError();
						m_Platform.SendESR(m_ReceiveCmdStr, 1);
					}
					//動作ロック解除
					m_IsLock = false;
					retVal = ReturnStatus.FAILURE;
				}
			}
			return retVal;
		}

		/// <summary>
		/// リプレイAppSyncエラーメッセージ送信処理
		/// </summary>
		public virtual void SendMessageReplayAppSyncError()
		{
			// The SCPI error code is set before the message is shown. The error info is then
			// initialized so the same error cannot be reported twice.
			m_Platform.SetScpiErrorEventCode(m_ReplayInfo.ErrorInfo.SCPIErrorCode);
			ErrorControlCommon.SendMessage(m_ReplayInfo.ErrorInfo.ErrorMessage, m_ReplayInfo.ErrorInfo.AddMessage);
			m_ReplayInfo.ErrorInfo.Initialize();
		}
		/// <summary>
		/// アプリケーション連携にて測定が行われたことを、連携を開始したアプリにトークンを渡す。
		/// </summary>
		public void CallSysMeasEnd()
		{
			//測定アプリへのメッセージ送信は別スレッドで実行(SPA-232対策。SPAをFWD指定起動した際にトークンを受け取ってから内部処理を行うまでに時間がかかる)
			System.Threading.Thread thrSendCmdSysMeasApp = new System.Threading.Thread(new System.Threading.ThreadStart(ExecSendCmdSysToMeasureApp));
			// Unlike CallMeasureApp, this does not set m_SystemChangeAppName. The thread's first
			// branch therefore acts only on a name left from an earlier call, and the second
			// branch sends SYSMEAS_END to m_SendingAppName.
			thrSendCmdSysMeasApp.Start();
		}
		/// <summary>
		/// アプリケーション切替用メインメニューからアプリケーション連携の測定アプリ切替を行う
		/// </summary>
		/// <param name="sNextMeasureAppName">切替先の測定アプリ名称。</param>
		/// <returns></returns>
		public ReturnStatus ChangeAppSyncMode(string sNextMeasureAppName)
		{
			// On "UNLOAD" the failure mirrors CallMeasureApp, but ESR is sent only under remote
			// control. On the success path the switch itself is left to the sending application,
			// which is woken through its named event "<sender>-AppSync".
			ReturnStatus retVal = ReturnStatus.SUCCESS;
			//通知先アプリケーションのステータスを取得
			string sNextMeasureAppStatus = GetSendingAppStatus(sNextMeasureAppName);

			//通知先アプリケーションがアンロード中の場合
			if(sNextMeasureAppStatus.Equals("UNLOAD"))
			{
				//共有ワークエリアをクリアする(FPスレッドの解除ループの脱出条件回避の為)
				ClearExecArgumentOnSharedMemory();

				// AppSync通知先アプリ(測定アプリ)の起動名称を取得
				string sNextMeasureAppShortName = GetShortNameFromSaSetupInfo(sNextMeasureAppName);

				//「～アプリケーションをロードして下さい」メッセージセット
				SetLoadAppErrorMessage(sNextMeasureAppShortName);
				
				//動作ロック解除
				m_IsLock = false;
				if (m_Platform.RemoteLocalStatus == RemoteLocalType.Remote)
				{
					m_Platform.SendESR(m_ReceiveCmdStr, 1);
				}
				retVal = ReturnStatus.FAILURE;
			}
			else
			{
				// Parameters are cached only outside replay, so a replay run never overwrites the
				// stored snapshot.
				if (ReplayAppSyncStatus == ReplayAppSyncState.NotReplay)
				{
					//測定アプリのパラメータ状態保持
					SaveAppSyncParameter();
				}
				//AppSync通知先アプリケーション名称の設定
				SetSenderAppNameToSharedMemory();
				//アプリケーション連携参加アプリの測定アプリを切替を通知
				if(!PublishNamedEvent())
				{
					//共有ワークエリアをクリアする
					ClearExecArgumentOnSharedMemory();
				}
			}
			// SUCCESS is returned on the loaded path whatever the named event outcome.
			// PublishNamedEvent has also emptied m_SendingAppName and m_MeasName by now.
			return retVal;
		}
		/// <summary>
		/// アプリケーション連携を開始したアプリケーションを使用する
		/// </summary>
		/// <param name="bSaveFlg">パラメータ保存要否フラグ</param>
		public ReturnStatus ReturnSendingApp(bool bSaveFlg)
		{
			ReturnStatus retVal = ReturnStatus.SUCCESS;
			//測定アプリパラメータを保持する
			if (bSaveFlg && ReplayAppSyncStatus == ReplayAppSyncState.NotReplay)
			{
				// The save happens before the status query, so parameters are cached even if the
				// sender turns out to be unloaded.
				SaveAppSyncParameter();
			}

			//通知先アプリケーションのステータスを取得
			string sSendingAppStatus = GetSendingAppStatus(m_SendingAppName);
			//通知先アプリケーションがアンロード中の場合
			if(sSendingAppStatus.Equals("UNLOAD"))
			{
				// Unlike the other unload paths, this one only writes an event log entry; it sets
				// no user message and leaves m_IsLock as it is.
				m_Platform.OutputEventLog(EventType.Dialog, m_Platform.AppInfo.ShortName, 
					"AppSyncControl::ReturnSendingApp() Error");
				retVal = ReturnStatus.FAILURE;
			}
			else
			{
				//AppSync通知先アプリケーション名称の設定
				SetSenderAppNameToSharedMemory();
				//アプリケーション連携開始アプリの立ち上げ
				m_SystemChangeAppName = m_SendingAppName;

				//解析アプリへのメッセージ送信は別スレッドで実行(SPA-232対策。SPAをFWD指定起動した際にトークンを受け取ってから内部処理を行うまでに時間がかかる)
				System.Threading.Thread thrSendCmdSysAnalysisApp = new System.Threading.Thread(new System.Threading.ThreadStart(ExecSendCmdSysToAnalysisApp));
				// The thread sends the system-change command to the sender, then signals the
				// sender's named event and waits up to NamedEventTimeOut (3000 ms) on this
				// application's own event.
				thrSendCmdSysAnalysisApp.Start();
			}
			return retVal;
		}

		/// <summary>
		/// 通知先アプリのステータスを取得する
		/// </summary>
		/// <param name="sSendingAppName">通知先アプリケーション名称</param>
		public string GetSendingAppStatus(string sSendingAppName)
		{
			// Defaults to "UNLOAD" when the reply is null or empty; otherwise the first
			// comma-separated field is returned, e.g. "X,Y" gives "X". Callers compare only
			// against "UNLOAD".
			string sAppStatus = "UNLOAD";
			string sQuerySysMeasResult = "";
			//通知した測定アプリケーションがロードされているかを確かめる
			m_Platform.AppSend.SendQrySys(sSendingAppName, out sQuerySysMeasResult);
			if (null !=  sQuerySysMeasResult && !sQuerySysMeasResult.Equals(""))
			{
				// 「,」でセパレートして、該当インデックスの文字列を取得
				sAppStatus = sQuerySysMeasResult.Split(new char[]{','})[0];
			}
			return sAppStatus;
		}
        
		/// <summary>
		/// AppSyncステータスをシリアル制御開始前の状態に戻す。
		/// </summary>
		public void ResetStatus()
		{
			// The parameterless form always includes the named-event handshake.
			ResetStatus(true);
		}

		/// <summary>
		/// AppSyncステータスをシリアル制御開始前の状態に戻す。
		/// </summary>
		/// <param name="bNamedEvent">NamedEvent制御を行うかどうかのフラグ</param>
		public void ResetStatus(bool bNamedEvent)
		{
			//ステータスがAppSync中
			if(Status == Item.APP_SYNC)
			{
				//ステータスを戻す。
				Status = Item.NORMAL;

				//リプレイAppSync情報をリセット
				m_ReplayInfo.ParamInfo.Initialize();
                // Status = NORMAL runs first, so the change handlers clear the menu and info lists
                // before the replay parameters, the execution argument and this application's
                // title and color are reset. Nothing happens unless the status is APP_SYNC.
                ClearExecArgumentOnSharedMemory();
				RestoreAppInfo();

				// The handshake writes this application's name as sender, signals the sending
				// application's event (which also clears both names) and waits up to 3000 ms on
				// this application's own event.
				if(bNamedEvent)
				{
					SetSenderAppNameToSharedMemory();
					PublishNamedEvent();
					WaitNamedEvent(NamedEventTimeOut);
				}
				// The target name is cleared last, after any handshake, so it is empty once the
				// reset completes.
				m_Platform.AppSyncSharedMemory.SetTargetAppName("");
			}
		}
		/// <summary>
		/// AppSyncステータスをプリセット前の状態にリセットする。
		/// </summary>
		/// <param name="szPresetTarget">プリセット類別</param>
		public void ResetStatusOnPreset(string szPresetTarget)
		{
			// NORMAL with "ALL" clears only the buffer, and NORMAL with any other target does
			// nothing. Any other status with "ALL" resets without the handshake, then clears the
			// buffer; otherwise it does a full reset with the handshake. For TERM, ResetStatus
			// does nothing because it acts only on APP_SYNC.
			if(Status == Item.NORMAL)
			{
				if (szPresetTarget == "ALL")
				{
					ClearParamBuffer();
				}
			}
			else
			{
				if (szPresetTarget == "ALL")
				{
					ResetStatus(false);
					ClearParamBuffer();
				}
				else
				{
					ResetStatus();
				}
			}
		}
		/// <summary>
		/// NamedEventを待つ
		/// </summary>
		public void WaitNamedEvent()
		{
			// The name is this application's short name plus "-AppSync". This is the same event
			// PublishNamedEvent(string) signals when given this application's name.
			string sEventName = m_Platform.AppInfo.ShortName + NamedEventOrnamentString;
			bool firstCall;
			// ここで、初めてNamedEventを Create する。
			NamedAutoResetEvent evnt = new NamedAutoResetEvent(false, sEventName, out firstCall);

			m_Platform.OutputEventLog(EventType.Dialog, m_Platform.AppInfo.ShortName, 
				"----- Wait Named Event[" + sEventName+ "] ZZZZZ.... -----");
			// Reset discards any earlier signal, so only a Set made after this point wakes the
			// wait.
			evnt.Reset();
			// Without a timeout this blocks the calling thread until another process signals the
			// event.
			evnt.WaitOne();
			m_Platform.OutputEventLog(EventType.Dialog, m_Platform.AppInfo.ShortName, 
				"----- Wait Named Event[" + sEventName+ "] Wakeup!!! -----");
		}

		/// <summary>
		/// NamedEventを待つ
		/// </summary>
		public void WaitNamedEvent(int nTimeOut)
		{
			string sEventName = m_Platform.AppInfo.ShortName + NamedEventOrnamentString;
			bool firstCall;
			// ここで、初めてNamedEventを Create する。
			NamedAutoResetEvent evnt = new NamedAutoResetEvent(false, sEventName, out firstCall);

			m_Platform.OutputEventLog(EventType.Dialog, m_Platform.AppInfo.ShortName, 
				"----- Wait Named Event[" + sEventName+ "] ZZZZZ.... -----");
			evnt.Reset();
			// WaitOne(timeout, false) returns false on timeout, but the result is ignored. The
			// "Wakeup" log line is written whether the event was signalled or the 3000 ms ran out.
			evnt.WaitOne(nTimeOut, false);
			m_Platform.OutputEventLog(EventType.Dialog, m_Platform.AppInfo.ShortName, 
				"----- Wait Named Event[" + sEventName+ "] Wakeup!!! -----");
		}

		/// <summary>
		/// NamedEventを終了する
		/// </summary>
		/// <returns></returns>
		public bool PublishNamedEvent()
		{
			return PublishNamedEvent(true);
		}

		/// <summary>
		/// NamedAutoResestEvent.Set()を実行する。
		/// </summary>
		/// <param name="bInfoClear">SENDERとTARGET情報をClearするか否か</param>
		/// <returns>処理結果。常にtrueを返す予定(戻り値は沈静化施策用に残しておきます)。</returns>
		protected bool PublishNamedEvent(bool bInfoClear)
		{
			// The event name is built from m_SendingAppName before the names are cleared, so
			// clearing does not change which event is signalled. With an empty sender the name is
			// just "-AppSync".
			bool bResult = true;

			// Eventハンドル名
			string sEventName = m_SendingAppName + NamedEventOrnamentString;
			//送信先アプリ情報クリア
			if(bInfoClear)
			{
				m_SendingAppName = "";
				m_MeasName = "";
			}
			bool firstCall;
			// ここで、初めてNamedEventを Create する。
			NamedAutoResetEvent evnt = new NamedAutoResetEvent(false, sEventName, out firstCall);

			evnt.Set();
			return bResult;
		}

		/// <summary>
		/// NamedAutoResestEvent.Set()を実行する。(指定されたアプリケーションにSET)
		/// </summary>
		/// <param name="szAppName">App名</param>
		/// <returns>常にtrueを返す予定(戻り値は沈静化施策用に残しておきます)。</returns>
		public bool PublishNamedEvent(string szAppName)
		{
			bool bResult = true;					// 処理結果

			// An empty name signals nothing and still returns true.
			if(szAppName!="")
			{
				// Eventハンドル名
				string sEventName = szAppName + NamedEventOrnamentString;
				bool firstCall;
				// ここで、初めてNamedEventを Create する。
				NamedAutoResetEvent evnt = new NamedAutoResetEvent(false, sEventName, out firstCall);

				evnt.Set();
			}
			return bResult;
		}

		/// <summary>
		/// 共有メモリ上の通知元アプリケーション名称情報を、初登録・値更新を行う
		/// </summary>
		protected void SetSenderAppNameToSharedMemory()
		{
			// Writes this application's own short name, not m_SendingAppName, so the receiver
			// learns who handed control over.
			m_Platform.AppSyncSharedMemory.SetSenderAppName(m_Platform.AppInfo.ShortName);
		}
        
		/// <summary>
		/// 共有メモリ実行引数エリアの値を初期化する。
		/// </summary>
		protected void ClearExecArgumentOnSharedMemory()
		{
			m_Platform.AppSyncSharedMemory.SetExecArgument("");
		}

		/// <summary>
		/// AppSync情報を共有メモリに登録する
		/// </summary>
		private void SetAppInfoToSharedMemory()
		{
			// The list passed to shared memory holds a single entry, the color string built below.
			ArrayList aPassAppInfoList = new ArrayList();
			SetAppColorString(ref aPassAppInfoList);
			m_Platform.AppSyncSharedMemory.SetAppInfo(aPassAppInfoList);
		}

		/// <summary>
		/// AppInfoListに共有メモリへ格納するApp起動色情報を追加
		/// </summary>
		/// <param name="AppInfoList">AppInfoList</param>
		private void SetAppColorString(ref ArrayList AppInfoList)
		{
			Color color = m_Platform.AppInfo.AppColor;
			// For example, color (255,128,0) gives "AppColor 255,128,0". ChangeAppInfo on the
			// receiving side splits this with AnalyzeCommandString into header "APPCOLOR" and
			// parameters {"255","128","0"}.
			string sColorData = "AppColor " 
				+ color.R.ToString() + "," + color.G.ToString() + "," + color.B.ToString();
			AppInfoList.Add(sColorData);
		}

		/// <summary>
		/// AppSyncステータス変更時処理
		/// </summary>
		private void OnAppSyncStatusChanged()
		{
			// AppSyncメニュー情報フラグを格納
			SetAppSyncMenuInfoList();

			//App情報の切替え実行
			ChangeAppInfo();
		}
        
		/// <summary>
		/// AppSyncメニュー情報フラグを格納
		/// </summary>
		private void SetAppSyncMenuInfoList()
		{
			// Under APP_SYNC the field is replaced with the list from shared memory. Otherwise the
			// current list is cleared in place, so any holder of the old reference sees it emptied
			// too.
			if(Status == Item.APP_SYNC)
			{
				// AppSyncパラメータを格納
				m_MenuInfoList = m_Platform.AppSyncSharedMemory.GetAppSyncMenuInfo();
			}
			else
			{
				// 空データ作成
				m_MenuInfoList.Clear();
			}
		}
        
		/// <summary>
		/// AppSync中はAppの情報を通知元アプリから持ってくる
		/// </summary>
		private void ChangeAppInfo()
		{
			// Entries that are not strings, or whose parse fails, are skipped. Only an "APPCOLOR"
			// header has an effect, and the last such entry wins.
			if(Status == Item.APP_SYNC)
			{
				// AppSyncタイトルパラメータを切替
				ChangeAppTitle();
				// AppSyncモード時のApp情報を取る
				m_AppInfoList = m_Platform.AppSyncSharedMemory.GetAppInfo();
				string sHeader;
				ArrayList aParamList;
				for(int i=0; i<m_AppInfoList.Count; i++)
				{
					if(m_AppInfoList[i] is string && AnalyzeCommandString((string)m_AppInfoList[i], out sHeader, out aParamList))
					{
						// AppSyncパネル色を切替える
						ChangeAppColor(sHeader, aParamList);
					}
				}
			}
			else
			{
				// 空データを作成
				m_AppInfoList.Clear();
			}
		}
		/// <summary>
		/// AppSyncタイトルパラメータを切替
		/// </summary>
		private void ChangeAppTitle()
		{
			// AppSyncタイトルパラメータを切替
			SetSameValueOnTitleParameter();
		}


		/// <summary>
		/// AppSyncパネルの色を切り替える。
		/// </summary>
		/// <param name="sHeader">ヘッダー</param>
		/// <param name="aParamList">パラメータリスト</param>
		private void ChangeAppColor(string sHeader, ArrayList aParamList)
		{
			// Headers are compared after AnalyzeCommandString has uppercased them, so "AppColor"
			// from SetAppColorString matches here.
			if (!sHeader.Equals("APPCOLOR"))
			{
				return;
			}
			// byte.Parse throws for values outside 0–255, and a missing parameter throws on the
			// index. Either exception reaches the catch in the Status setter, leaving the color
			// unchanged.
			byte r = byte.Parse((string)aParamList[0]);
			byte g = byte.Parse((string)aParamList[1]);
			byte b = byte.Parse((string)aParamList[2]);
			m_Platform.AppInfo.AppColor = Color.FromArgb(r, g, b);
		}
        
		/// <summary>
		/// AppSyncが解除された場合にAppSync時の情報から自分のAppの情報に戻す
		/// </summary>
		private void RestoreAppInfo()
		{
			// AppSyncタイトルパラメータを切替
			RestoreAppTitle();
			// AppSyncパネル色を切替える
			RestoreAppColor();
		}

		/// <summary>
		/// AppSync解除時タイトルパラメータ切替
		/// </summary>
		private void RestoreAppTitle()
		{
			// AppSyncタイトルパラメータを切替
			SetSameValueOnTitleParameter();
		}

		/// <summary>
		/// AppSyncパネル色を戻す
		/// </summary>
		private void RestoreAppColor()
		{
			// StartupColor is this application's own color, replacing whatever APPCOLOR applied.
			m_Platform.AppInfo.AppColor = m_Platform.AppInfo.StartupColor;
		}

		/// <summary>
		/// AppSyncタイトル変更処理
		/// </summary>
		private void SetSameValueOnTitleParameter()
		{
			// Both the title change and the title restore go through this self-assignment on the
			// parameter with tag 0 of the active view. The value itself is unchanged, so any
			// visible effect comes from the BaseValue setter.
			long tagId = 0L;

			ParamBaseView objParamView = ((BaseView)(m_Platform.Active.pView)).GetParamArray()[tagId];
			objParamView.BaseValue = objParamView.BaseValue;
		}

		/// <summary>
		/// コマンド文字列の分解
		/// ヘッダーとパラメタリストを作成
		/// Ex.) Input -> "Save test.csv, 1, 3"　の場合、ヘッダー = SAVE, パラメータリスト = {test.csv, 1, 3}で返します。
		/// <br>注) sCmdStringをbyRefでは無く、Valueで渡す。(SCPI解析時、メッセージの途中で送られた時にデータを壊す為)</br>
		/// </summary>
		/// <param name="sCmdString">記述文字列</param>
		/// <param name="sCmd">コマンド</param>
		/// <param name="aParamList">パラメーターリスト</param>
		/// <returns></returns>
		public bool AnalyzeCommandString(string sCmdString, out string sCmd, out ArrayList aParamList)
		{
			bool bResult = true;				// 処理結果
			sCmd = "";
			aParamList = new ArrayList();
			// Surrounding whitespace is removed first. An empty or all-whitespace input returns
			// false with sCmd "" and an empty list.
			sCmdString = sCmdString.Trim();
			//Cmdが無い場合
			if(sCmdString.Length == 0)
			{
				bResult = false;
				return bResult;
			}
			//Cmdのみの場合
			int nSpacePos;
			// The command is split at the first space or tab only, and the header is uppercased.
			// Only one separator is removed, so any extra spaces go to the first parameter and are
			// trimmed later.
			nSpacePos = sCmdString.IndexOfAny(new char[]{' ', '\t'});
				
			if (nSpacePos == -1)
			{
				sCmd = sCmdString.ToUpper();
			}
			else
			{
				// ヘッダー部分を取得
				sCmd = sCmdString.Substring(0, nSpacePos).ToUpper();
				sCmdString = sCmdString.Remove(0,nSpacePos + 1);

				// パラメータが無くなるまで繰り返されます
				string sParam = null;
				// A single quote inside a double-quoted section is literal, and the reverse also
				// holds. The quote characters themselves are kept in the parameter text.
				bool bOpenInStringflag = false;							// ' で囲まれた文字列中はスペースもパラメタに加える。
				bool bOpenInDoubleQflag = false;						// " で囲まれた文字列中はスペースもパラメタに加える。
				for(int i = 0; (i < sCmdString.Length); i++)
				{
					switch (sCmdString[i])
					{
						case '\'':
							if(!bOpenInDoubleQflag) 
							{
								bOpenInStringflag = bOpenInStringflag ? false : true;
								sParam += sCmdString[i];
							}
							else
							{
								sParam += sCmdString[i];
							}
							break;
						case '"':
							if(!bOpenInStringflag) 
							{
								bOpenInDoubleQflag = bOpenInDoubleQflag ? false : true;
								sParam += sCmdString[i];
							}
							else 
							{
								sParam += sCmdString[i];
							}
							break;

						// A comma outside quotes ends a parameter. Two commas in a row store null,
						// e.g. "CMD a,,b" gives {"A", null, "B"}.
						case ',' :  //１つめのパラメータ
							//両脇に'か"がある場合
							if(!bOpenInStringflag && !bOpenInDoubleQflag)
							{
								//前後スペース除去
								if(sParam != null)
								{
									sParam = sParam.Trim();
								}
								//パラメータ格納
								aParamList.Add(sParam);
								sParam = null;
							}
							else
							{
								sParam += sCmdString[i];
							}
							break;
						default:
							// 一文字は格納する（文字列整理する時は、トリムして使うこと）
							if(!bOpenInStringflag && !bOpenInDoubleQflag)
							{
								// Outside quotes characters are uppercased one at a time; inside
								// quotes they keep their case.
								sParam += sCmdString[i].ToString().ToUpper();
							}
							else
							{
								sParam += sCmdString[i];
							}
							break;
					}
				}

				// 最後のパラメータを加えます
				if(null != sParam)
				{
					// A last parameter ending in a quote keeps its case; any other last parameter
					// is uppercased in full. For example, "CMD 'ab' x" gives {"'AB' X"}, while
					// "CMD 'ab',x" gives {"'ab'", "X"}.
					int iLastIndex = sParam.Length-1;	// 最後のIndex番目。
					if(!bOpenInStringflag && sParam[iLastIndex] == '\'')
					{
						//処理無し
					}
					else if(!bOpenInDoubleQflag && sParam[iLastIndex] == '"')
					{
						//処理無し
					}
					else
					{
						sParam = sParam.ToUpper();
					}
					sParam = sParam.Trim();
					aParamList.Add(sParam);
				}
				else 
				{
					// A trailing comma leaves sParam null, so null is added as the last parameter,
					// e.g. "CMD a," gives {"A", null}.
					aParamList.Add(sParam);
				}
			}
			return bResult;
		}
		/// <summary>
		/// システム切替時に実行するコマンド文字列リストを取得する。
		/// </summary>
		/// <returns>システム切替時に実行するコマンド文字列リスト</returns>
		public virtual System.Collections.ArrayList GetCmdStrListOnSystemChange()
		{
			// The base returns a new empty list each call; overriding classes supply the commands.
			return new ArrayList();
		}

		/// <summary>
		/// 送信元アプリケーションのフルネームを、SASetup.xmlから取得する
		/// </summary>
		/// <returns>取得したフルネーム</returns>
		public string GetApplicationFullNameFromSaSetupInfo()
		{
			return GetApplicationFullNameFromSaSetupInfo(m_SendingAppName);
		}

		/// <summary>
		/// 送信元アプリケーションのフルネームを、SASetup.xmlから取得する
		/// </summary>
		/// <param name="sTargetAppName">取得対象アプリケーション名称</param>
		/// <returns>送信元アプリケーション名称</returns>
		public string GetApplicationFullNameFromSaSetupInfo(string sTargetAppName)
		{
			string sTargetAppFullName = "";
			// The lookup is an exact key match against install names, and an unknown name yields
			// "".
			if (m_SaSetupInfoTable.Contains(sTargetAppName))
			{
				sTargetAppFullName = ((XML_INSTALL_APPLICATION_ITEM)m_SaSetupInfoTable[sTargetAppName]).strName;
			}
			return sTargetAppFullName;
		}

		/// <summary>
		/// 送信元アプリケーションの短縮名を、SASetup.xmlから取得する
		/// </summary>
		/// <returns>送信元アプリケーション名称</returns>
		public string GetSendingAppShortNameFromSaSetupInfo()
		{
			return GetShortNameFromSaSetupInfo(m_SendingAppName);
		}

		/// <summary>
		/// アプリケーションの短縮名を、SASetup.xmlから取得する
		/// </summary>
		/// <param name="sTargetAppName">取得対象アプリケーション名称</param>
		/// <returns>取得アプリの短縮名</returns>
		public string GetShortNameFromSaSetupInfo(string sTargetAppName)
		{
			string sTargetAppShortName = "";
			if (m_SaSetupInfoTable.Contains(sTargetAppName))
			{
				sTargetAppShortName = ((XML_INSTALL_APPLICATION_ITEM)m_SaSetupInfoTable[sTargetAppName]).strShortName;
				//改行コードを空白文字に置き換える
				sTargetAppShortName = sTargetAppShortName.Replace("\r\n", " ");
			}
			return sTargetAppShortName;
		}

		/// <summary>
		/// アプリケーションのフルパスを、SASetup.xmlから取得する
		/// </summary>
		/// <param name="sTargetAppName">取得対象アプリケーション名称</param>
		/// <returns>アプリケーションのフルパス</returns>
		public string GetFilePathFromSaSetupInfo(string sTargetAppName)
		{
			string sTargetAppPath = "";
			if (m_SaSetupInfoTable.Contains(sTargetAppName))
			{
				sTargetAppPath = ((XML_INSTALL_APPLICATION_ITEM)m_SaSetupInfoTable[sTargetAppName]).strPath;
			}
			return sTargetAppPath;
		}
		/// <summary>
		/// AppIcon画像を取得
		/// </summary>
		/// <param name="sTargetAppName">取得対象アプリケーション名称</param>
		/// <returns>アプリアイコン画像</returns>
		public Image GetAppIconImage(String sTargetAppName)
		{
			// Icons are cached per application name. On a miss the large icon of the setup path is
			// loaded. Any exception is logged and null is returned with nothing cached, so the
			// next call tries again.
			System.Drawing.Image objAppIconImage = null; 
			try
			{
				if (m_AppIconImageTable.Contains(sTargetAppName))
				{
					objAppIconImage = (Bitmap)m_AppIconImageTable[sTargetAppName];
				}
				else
				{
					objAppIconImage = FileInfoControl.GetLargeFileIcon(GetFilePathFromSaSetupInfo(sTargetAppName)).ToBitmap();
					// The icon is cached only after ToBitmap succeeds.
					m_AppIconImageTable.Add(sTargetAppName, objAppIconImage);
				}
			}
			catch (Exception exp)
			{
				m_Platform.OutputEventLog(EventType.Dialog, this.ToString(), "(GetAppIconImage)" + exp.Message);
			}
			
			return objAppIconImage;
		}

		/// <summary>
		///起動不可アプリのエラーメッセージを登録
		/// </summary>
		/// <param name="sAppName">起動不可アプリケーション短縮名称</param>
		private void SetLoadAppErrorMessage(string sAppName)
		{
			//「～アプリケーションをロードして下さい」メッセージセット
            MessageInfo message = new MessageInfo (
                "Please Load " + sAppName);
			m_Platform.SetLastError(message, true);
		}

		/// <summary>
		/// 測定アプリ起動要求メッセージ送信処理(別スレッドで実行)
		/// </summary>
		private void ExecSendCmdSysToMeasureApp()
		{
            // Runs on a background thread. The platform objects and both names are copied to
            // locals first because other threads can change the fields while the commands are
            // being sent.
            StdAppSend appSendObj = m_Platform.AppSend;
			AppSyncWrapper appSyncSharedMemoryObj = m_Platform.AppSyncSharedMemory;
			
            //メンバ変数の値をローカル変数に格納(測定アプリ起動要求メッセージ送信中に値が変わる可能性があるため)
			string sSystemChangeAppName = m_SystemChangeAppName;
			string sSendingAppName = m_SendingAppName;
			//測定アプリケーションへの引き渡しメッセージ送信
			if (sSystemChangeAppName != "")
			{
				// 保持している起動アプリ情報をクリア
				m_SystemChangeAppName = "";
				//測定アプリケーションに処理ジャンプ要求
				appSendObj.SendCmdSys(sSystemChangeAppName);

				//遷移元にEXIT-APPSYNCを送出
				string sPreAppName = appSyncSharedMemoryObj.GetTargetAppName();
				// The previous target read from shared memory gets EXIT-APPSYNC unless it is empty
				// or the same as the new target. The new target is then recorded for the next
				// switch.
				if (sPreAppName != "" && sPreAppName != sSystemChangeAppName)
				{
					appSendObj.SendCmdExt(sPreAppName, "EXIT-APPSYNC", (ArrayList)null);
				}
				// 遷移先を確保
				appSyncSharedMemoryObj.SetTargetAppName(sSystemChangeAppName);
			}

			//解析アプリケーションへの引き渡しメッセージ送信
			if (sSendingAppName != "")
			{
				// 保持している起動アプリ情報をクリア
				m_SendingAppName = "";
				//解析アプリケーションに新ジャンプ要求
				appSendObj.SendCmdExt(sSendingAppName, "SYSMEAS_END", (ArrayList)null);
			}
		}

		/// <summary>
		/// 解析アプリ起動要求メッセージ送信処理(別スレッドで実行)
		/// </summary>
		private void ExecSendCmdSysToAnalysisApp()
		{
			//メンバ変数の値をローカル変数に格納(解析アプリ起動要求メッセージ送信中に値が変わる可能性があるため)
			string sSystemChangeAppName = m_SystemChangeAppName;
			//解析アプリケーションへの引き渡しメッセージ送信
			if (sSystemChangeAppName != "")
			{
				// 保持している起動アプリ情報をクリア
				m_SystemChangeAppName = "";
				//解析アプリケーションに新ジャンプ要求
				m_Platform.AppSend.SendCmdSys(sSystemChangeAppName);
			}

			//解析アプリケーションへの遷移完了を知らせる場合
            if (PublishNamedEvent())
            {
                //待機
                WaitNamedEvent(NamedEventTimeOut);
            }
			else
			{
				//共有ワークエリアをクリアする
				ClearExecArgumentOnSharedMemory();
            }
        }

        /// <summary>
        /// AppSyncで指定された名称をシリーズ名か装置名に変換する
        /// </summary>
        /// <param name="szAppName">AppSyncで指定された名称</param>
        /// <returns></returns>
        public string ConvertAppName(string szAppName)
        {
            string szInternalAppName;

            // Matching is exact and case-sensitive. "SWEPT" maps to "SPA" only in Native remote
            // language mode and passes through otherwise. "SPA" and "SA" are turned into
            // "INVALID", and unlisted names pass through unchanged.
            switch (szAppName)
            {
                case "SWP":
                case "SWEP":
                    // SPAの場合
                    szInternalAppName = "SPA";
                    break;
                case "SWEPT":
                    if (m_Platform.Remote.RmtLangMode == RmtLangModeType.Native)
                    {
                        szInternalAppName = "SPA";
                    }
                    else
                    {
                        szInternalAppName = szAppName;
                    }
                    break;
                case "FFT":
                    szInternalAppName = "SA";
                    break;
                case "SPA":
                case "SA":
                    szInternalAppName = "INVALID";	// SPAについては不正な要求にする
                    break;
                default:
                    // respect the other specification.
                    szInternalAppName = szAppName;
                    break;
            }

            return szInternalAppName;
        }

        /// <summary>
        /// AppSyncで指定された名称が本体アプリケーションならば真を返す
        /// </summary>
        /// <param name="szAppName">AppSyncで指定された名称</param>
        /// <returns></returns>
        public bool IsInternalName(string szAppName)
        {
            // True only for an exact install-name key from the setup table.
            return m_SaSetupInfoTable.Contains(szAppName);
        }

        /// <summary>
        /// メッセージを精査して、SYSMEASの引数として正しければ、メニューのConfirm時メッセージをセットする。
        /// </summary>
        /// <param name="sCheckStr">メッセージ(SCPIコマンド文字列)</param>
        /// <param name="menuInfo">メニュー情報</param>
        /// <returns>SYSMEASに対する正常な引数ならばtrue。異常ならばFalse。</returns>
        public bool CheckSysMeasArgument(string sCheckStr, out AppSyncMenuInfo menuInfo)
		{
            // Scans every menu item in every set and returns the first match. An argument such as
            // "AAA,BBB|CCC" gives the prefix "AAA," and the alternatives "BBB" and "CCC". Fields
            // after a second comma are not examined.
            menuInfo = null;

            for (int i = 0; i < this.AppSyncMenuInfoList.Count; i++)
            {
                AppSyncMenuInfoSet objMenuInfoSet = (AppSyncMenuInfoSet)this.AppSyncMenuInfoList[i];

                for (int j = 0; j < objMenuInfoSet.Count; j++)
                {
                    //Specialの見え方は現状アプリケーションに任せて、ここでは精査しません。
                    AppSyncMenuInfo objMenuInfo = objMenuInfoSet.MenuInfoArray[j];
                    if (objMenuInfo.StrArgument != string.Empty)
                    {
                        string[] strSplitted = objMenuInfo.StrArgument.Split(',');
                        string strAppName = strSplitted[0] + ",";
                        //上記の下4桁で切ると'|'の直後の空白文字まで削られてしまうため、4桁に切った後で分割して精査する。
                        strSplitted = strSplitted[1].Split('|');

                        for (int k = 0; k < strSplitted.Length; k++)
                        {
                            if (CheckSysMeasArgumentSub(strAppName, sCheckStr, strSplitted[k]))
                            {
                                menuInfo = objMenuInfo;
                                return true;
                            }
                        }

                    }
                }
            }
            return false;
        }

        /// <summary>
        /// SYSMEASの引数を精査します。
        /// </summary>
        /// <param name="strAppName">App名</param>
        /// <param name="sCheckStr">メッセージ(SCPIコマンド文字列)</param>
        /// <param name="strArg">メニューの引数</param>
        /// <returns>正常な場合はTrue。</returns>
        private bool CheckSysMeasArgumentSub(string strAppName, string sCheckStr, string strArg)
        {
            // Under remote control with a non-Native language, only short forms match (standard,
            // or the custom form). Otherwise the literal argument or its standard short form
            // matches. All comparisons are exact and case-sensitive against sCheckStr.
            bool bIsShortForm = (m_Platform.RemoteLocalStatus == RemoteLocalType.Remote) ? true : false;
			bool rmtUseSweptSpa = (m_Platform.Remote.RmtLangMode == RmtLangModeType.Native) ? false : true;
			string strAppNameArg = strAppName + strArg;
            string strLongCmd = strAppName + ScpiString.ToShortForm(strArg);
			string strLongCmdStg = strAppName + ToShortFormCustom(strArg);
			if (bIsShortForm && rmtUseSweptSpa)
			{
				if (strLongCmd == sCheckStr || strLongCmdStg == sCheckStr)
				{
					return true;
				}
			}
			else
			{
				if (strAppNameArg == sCheckStr || strLongCmd == sCheckStr)
				{
					return true;
				}
			}
				
            return false;
        }

		/// <summary>
		/// スタンダードモード用の文字列をSCPIの略式な文字列に変換する。
		/// （ScpiStringとは一部異なるデータを返却する可能性があります。）
		/// </summary>
		/// <param name="strArg">文字列(通常は名称)</param>
		/// <returns></returns>
		private string ToShortFormCustom(string strArg)
		{
			//CHPWRは、FWDのCHPWRとは異なるので、ショートフォームに変換しない
			//BRSTAVGPWRは、EPSのBRSTAVGPWRとは異なるので、ショートフォームに変換しない
			if (strArg == "CHPWR" || strArg == "BRSTAVGPWR")
			{
				// These two names are returned unchanged; any other name goes through
				// ScpiString.ToShortForm.
				return strArg;
			}
			return ScpiString.ToShortForm(strArg);
		}

		/// <summary>
		/// リプレイAppSyncパラメータ情報を共有メモリに登録する
		/// </summary>
		public void SetReplayAppSyncInfoToSharedMemory()
		{
			m_Platform.AppSyncSharedMemory.SetReplayAppSyncInfo(m_ReplayInfo);
		}

		/// <summary>
		/// リプレイAppSyncパラメータ情報を共有メモリから取得する
		/// </summary>
		public void GetReplayAppSyncInfoFromSharedMemory()
		{
			// The field is passed by ref, so the wrapper may replace the instance held in
			// m_ReplayInfo.
			m_Platform.AppSyncSharedMemory.GetReplayAppSyncInfo(ref m_ReplayInfo);
		}
	}

	/// <summary>
	/// AppSyncパラメータとParamCollection群
	/// </summary>
	public class ParamAppSync
	{
		/// <summary>
		/// App名
		/// </summary>
		private string m_SendingAppName;
		/// <summary>
		/// 測定内容
		/// </summary>
		private string m_MeasName;
		/// <summary>
		/// パラメータカレクション群
		/// </summary>
		private StringBuilder m_Buffer;

		/// <summary>
		/// App名プロパティ
		/// </summary>
		public string SendingAppName
		{
			get { return this.m_SendingAppName; }
			set { this.m_SendingAppName = value; }
		}

		/// <summary>
		/// SystemChange時に新たに保持する名称を、測定内容(MeasName)に格納する。
		/// </summary>
		public string MeasName
		{
			get { return this.m_MeasName; }
			set { this.m_MeasName = value; }
		}

		/// <summary>
		/// パラメータ格納バッファ
		/// </summary>
		public StringBuilder Buffer
		{
			get { return this.m_Buffer; }
			set { this.m_Buffer = value; }
		}
        
		/// <summary>
		/// ParamAppSyncのコンストラクタです。
		/// </summary>
		/// <param name="SendingAppName">App名称</param>
		/// <param name="MeasName">測定内容</param>
		public ParamAppSync(string SendingAppName, string MeasName)
		{
			this.m_SendingAppName = SendingAppName;
			this.m_MeasName = MeasName;
			// Starts with an empty builder so Buffer is never null after this constructor.
			this.m_Buffer = new StringBuilder();
		}
		/// <summary>
		/// ParamAppSyncのコンストラクタ
		/// </summary>
		/// <param name="SendingAppName">App名</param>
		/// <param name="MeasName">測定内容</param>
		/// <param name="Buffer">パラメータカレクション群</param>
		public ParamAppSync(string SendingAppName, string MeasName, StringBuilder Buffer) : this(SendingAppName, MeasName)
		{
			// The chained constructor first creates an empty builder, which is then replaced by
			// the given one; passing null leaves Buffer null.
			m_Buffer = Buffer;
		}
	}
	/// <summary>
	/// AppSyncメニューが持つメニュー情報のクラス
	/// </summary>
	public class AppSyncMenuInfo
	{
		/// <summary>
		/// メニューでの見え方
		/// </summary>
		public bool Visible
		{
			get {return m_Visible;}
			set {m_Visible = value;}
		}

		/// <summary>
		/// メニューでの有効・無効
		/// </summary>
		public bool Enable
		{
			get {return m_Enable;}
			set {m_Enable = value;}
		}

		/// <summary>
		/// メニューのテキスト
		/// </summary>
		public string StrMenu
		{
			get {return m_StrMenu;}
			set {m_StrMenu = value;}
		}

		/// <summary>
		/// メニューのコマンド引数名称
		/// （Meas:Arg|Span:Arg など）
		/// </summary>
		public string StrArgument
		{
			// CheckSysMeasArgument splits this at commas. The first field plus a comma is the
			// application prefix, and the second field holds '|'-separated alternatives.
			get {return m_StrArgument;}
			set {m_StrArgument = value;}
		}

		/// <summary>
		/// Menu押下時のエラーメッセージテキスト
		/// </summary>
		public string StrErrorMessage
		{
			get {return m_StrErrorMessage;}
			set {m_StrErrorMessage = value;}
		}

		/// <summary>
		/// メニューのテキスト
		/// </summary>
		private string m_StrMenu = "";

		/// <summary>
		/// メニューのコマンド引数名称
		/// （Meas:Arg|Span:Arg など）
		/// </summary>
		private string m_StrArgument = "";

		/// <summary>
		/// Menu押下時のエラーメッセージテキスト
		/// </summary>
		private string m_StrErrorMessage = "";

		/// <summary>
		/// メニューでの見え方
		/// </summary>
		private bool m_Visible;

		/// <summary>
		/// メニューでの有効・無効
		/// </summary>
		private bool m_Enable;

		/// <summary>
		/// AppSyncメニューが持つメニュー情報クラスのコンストラクタ
		/// </summary>
		public AppSyncMenuInfo(){}

		/// <summary>
		/// AppSyncメニューが持つメニュー情報クラスのコンストラクタ
		/// </summary>
		/// <param name="bEnable">Enable状態</param>
		/// <param name="sStrMenu">StrMenu</param>
		/// <param name="sStrArgument">StrArgument</param>
		public AppSyncMenuInfo(bool bEnable, string sStrMenu, string sStrArgument)
		{
			// Constructors without a visibility argument make the item visible; the parameterless
			// one leaves Visible and Enable false with all strings "".
			m_Visible = true;
			m_Enable = bEnable;
			m_StrMenu = sStrMenu;
			m_StrArgument = sStrArgument;
			m_StrErrorMessage = "";
		}

		/// <summary>
		/// AppSyncメニューが持つメニュー情報クラスのコンストラクタ
		/// </summary>
		/// <param name="bEnable">Enable状態</param>
		/// <param name="sStrMenu">StrMenu</param>
		/// <param name="sStrArgument">StrArgument</param>
		/// <param name="sStrErrorMessage">StrErrorMessage</param>
		public AppSyncMenuInfo(bool bEnable, string sStrMenu, string sStrArgument, string sStrErrorMessage)
		{
			m_Visible = true;
			m_Enable = bEnable;
			m_StrMenu = sStrMenu;
			m_StrArgument = sStrArgument;
			m_StrErrorMessage = sStrErrorMessage;
		}
		/// <summary>
		/// AppSyncメニューが持つメニュー情報クラスのコンストラクタ
		/// </summary>
		/// <param name="bVisible">Visible状態</param>
		/// <param name="bEnable">Enable状態</param>
		/// <param name="sStrMenu">StrMenu</param>
		/// <param name="sStrArgument">StrArgument</param>
		public AppSyncMenuInfo(bool bVisible, bool bEnable, string sStrMenu, string sStrArgument)
		{
			m_Visible = bVisible;
			m_Enable = bEnable;
			m_StrMenu = sStrMenu;
			m_StrArgument = sStrArgument;
			m_StrErrorMessage = "";
		}

		/// <summary>
		/// AppSyncメニューが持つメニュー情報クラスのコンストラクタ
		/// </summary>
		/// <param name="bVisible">Visible状態</param>
		/// <param name="bEnable">Enable状態</param>
		/// <param name="sStrMenu">StrMenu</param>
		/// <param name="sStrArgument">StrArgument</param>
		/// <param name="sStrErrorMessage">StrErrorMessage</param>
		public AppSyncMenuInfo(bool bVisible, bool bEnable, string sStrMenu, string sStrArgument, string sStrErrorMessage)
		{
			m_Visible = bVisible;
			m_Enable = bEnable;
			m_StrMenu = sStrMenu;
			m_StrArgument = sStrArgument;
			m_StrErrorMessage = sStrErrorMessage;
		}
	}
}
