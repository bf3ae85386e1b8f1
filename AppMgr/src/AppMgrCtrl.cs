/*
 * Coordinates the manager process: startup, shutdown, front-panel keys and remote commands
 * exchanged with the hosted applications, the configuration component and the user remote (SCPI)
 * side. The constructor builds the configuration interface and wires its events. InitialStart must
 * run after it, because it queries remote settings through that interface before it builds the
 * inter-process remote objects, the user remote queue, the warm-up timer, the command histories
 * and status registers, and launches the applications. Key and command handlers claim a command
 * mode through m_Main.Doc.CheckCmdStart before acting, and give it back with CheckCmdEnd for the
 * same sender and receiver, either in finally or on failure. Terminate undoes startup: it stops
 * the timer, queue and threads, closes the user remote, ends the applications and notifies the
 * configuration component.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DCNTL.Library;
using LogWrapper;
using AppMgrRemote;
using AppMgrInterface;
using AppMgrUserRemote;
using System.Threading;
using AppConfig;
using AppMainPlatform.Scpi;
using System.Management;

namespace AppMgr
{
    public partial class AppMgrCtrl
    {
        #region メンバ変数

        //AppMgrメイン
        private AppMgrMain m_Main;

        //AppMgrRemote
        private StdMgrFactory m_StdMgrFactory;
        /// <summary>
        /// Send side of the manager's inter-process remote channel, taken from m_StdMgrFactory in
        /// CreateRemoteObject; null until InitialStart has reached that step.
        /// </summary>
        private StdMgrSend m_StdMgrSend;

        // ウォーミングアップタイマ
        private System.Threading.Timer WarmupTimer;

        // アプリ上で未対応の機能に適用されるパス
        public const string m_ParamPath = "c:\\Program Files\\Rendalor Corporation\\Signal Analyzer\\LastParameter\\Application Manager and Config\\ParameterAppMgr.xml";
        public const string m_XmlFileExtension = ".xml";

        # endregion

        # region const
        //AppMgr/AppConfigのプロセス名/名称
        public const string m_MgrName = "MGR";
        /// <summary>
        /// These names serve as sender and receiver in every command exchange; for example, the
        /// Config key handler passes m_MgrName as sender and m_ConfigName as receiver, and must
        /// pass the same pair to CheckCmdEnd.
        /// </summary>
        public const string m_UserName = "USER";
        public const string m_ConfigName = "CONFIG";


        //ターゲット指定
        public const string m_TargetAll = "ALL";


        //相互リモートコマンド
        public const string m_ReadyCmd = "READY";
        public const string m_ReleaseCmd = "RELEASE";
        public const string m_WndStatCmd = "WNDSTAT";
        public const string m_TerminateCmd = "TERMINATE";

        //リモートコマンド
        public const string m_PresetCmd = "PRESET";
        public const string m_RemoteCmd = "REMOTE";
        public const string m_LocalCmd = "GOTOLOCAL_APP";
        public const string m_SaveCmd = "SVPRM";
        public const string m_RecallCmd = "RCPRM";
        public const string m_CancelCmd = "CANCEL";
        public const string m_PrintCmd = "PRINT";
        public const string m_PmodCmd = "PMOD";
        public const string m_DisplayCmd = "DISPLAY";
        public const string m_RemDispCmd = "REMDISP";
        public const string m_CancelGeneral = "CANCELGENERAL";
        public const string m_CancelSingle = "CANCELSINGLE";
        public const string m_LoadLastPrmCmd = "LOADLASTPRM";
        public const string m_WarmUp = "WARMUP";    //ウォーミングアップ対応
        public const string m_EndWarmUp = "ENDWARMUP"; //ウォーミングアップ対応
        public const string m_SystemCmd = "SYSTEM_MAINTE_APP";
        public const string m_ClsCmd = "CLS";

        //KeyUtility連携用コマンド
        public const string m_LockPanelKey = "LOCKPANELKEY";
        public const string m_UnlockPanelKey = "UNLOCKPANELKEY";
        public const string m_CloseSubWnd = "CLOSESUBWND";
        public const string m_RmtLangMode = "RMTLANGMODE";

        //Measurement Result画面表示状態
        public const string m_MeasResMode = "MEASRESMODE";

        //ユーザGPIBリモート機能 Altenrnatic対応 エラーキューの容量は必ず４
        public const int m_ScpiQueueCapacity = 4;

        #endregion

        #region メンバ変数

        // Multi App対応
        private System.Threading.Thread m_RemoteCmdThread;
        /// <summary>
        /// Terminate joins m_RemoteCmdThread only after a null check.
        /// </summary>
        private System.Threading.Thread m_MonitorAppsThread;

        // 仮想アプリ監視 #1-15733 .net
        private MonitorAppsThread m_MonitorApps;

        /// <summary>
        /// Command queue fed through m_UserRemoteInterface; created in CreateUserRemote, then
        /// stopped with StopQue and disposed in Terminate.
        /// </summary>
        private CmdQueue m_CmdQue;
        /// <summary>
        /// The manager's own status register; ScpiRegister wraps it, and the CAL error paths set
        /// command or execution errors on it.
        /// </summary>
        private RemoteRegister m_Register;

        //AppMgrUserRemote
        private UserRemoteInterface m_UserRemoteInterface;
        private UserRemoteMain m_UserRemote;

        //コマンド実行管理
        private CmdHistory m_CmdHistory;

        # endregion

        #region メンバ変数

        /// <summary>
        /// All three histories are created in InitialStart, so they are null until it runs; remote
        /// handlers that stack CAL entries rely on m_CmdHistory existing.
        /// </summary>
        private CmdHistory m_AppSyncCmdHistory;
        private CmdHistory m_AppCmdHistory;

        //MGR-->アプリ方向のリモートコマンドの成否判定
        private RemoteRegister m_AppRegister;

        //画面切替えコマンドの引数
        private ArrayList m_StringToAllApp = new ArrayList();
        private ArrayList m_StringToSingleApp = new ArrayList();
        private ArrayList m_PresetArgment = new ArrayList();

        //AppConfig参照
        ConfigInterface m_ConfigInterface;
        /// <summary>
        /// m_Config is constructed last in CreateConfig, after every event on m_ConfigInterface has
        /// a handler attached, so events raised during that construction already reach this class.
        /// </summary>
        AppConfigMain m_Config;

        // リコールコマンド進捗状況
        private eRCPRM_PROGRESS m_RcPrmProgress;

        private CDCntlLib m_DataLib = new CDCntlLib();

        /// <summary>
        /// Both are created in InitialStart; the error event queue is bounded by
        /// m_ScpiQueueCapacity.
        /// </summary>
        private ScpiRegister m_ScpiRegister;
        private ErrorEventQueue m_ErrEvtQueue;

        //リモート権限放棄時に１つでもRELEASEに失敗したアプリがあったことを示すフラグ
        private ArrayList m_ReleaseApps = null;

        #endregion

        #region Windowsシャットダウンイベントの定数、関数定義
        /// <summary>
        /// Flag bits for ExitWindowsEx, combined with bitwise OR; OnCmdReboot joins either m_Reboot
        /// or m_Poweroff with m_ForceIfHung.
        /// </summary>
        public const int m_Force = 0x04;
        public const int m_ForceIfHung = 0x10;
        public const int m_Logoff = 0x00;
        public const int m_Poweroff = 0x08;
        public const int m_Reboot = 0x02;
        public const int m_Shutdown = 0x01;
        /// <summary>
        /// ExitWindowsEx returns false on failure; because SetLastError is set, the error code can
        /// be read with Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        static extern bool ExitWindowsEx(int flag, int reserved);
        /// <summary>
        /// Token-privilege calls: shutting down, rebooting or powering off through ExitWindowsEx
        /// requires the shutdown privilege to be enabled in the calling process's token, and these
        /// functions look up and enable a privilege.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        static extern bool OpenProcessToken(IntPtr ProcessHandle, int DesiredAccess, ref IntPtr TokenHandle);
        [DllImport("advapi32.dll", SetLastError = true)]
        static extern bool LookupPrivilegeValue(string lpSystemName, string lpName, ref long lpLuid);
        [DllImport("advapi32.dll", SetLastError = true)]
        static extern bool AdjustTokenPrivileges(
            IntPtr TokenHandle, bool DisableAllPrivileges, ref TOKEN_PRIVILEGES NewState, int BufferLength, IntPtr PreviousState, IntPtr ReturnLength);
        #endregion

        /// <summary>
        /// 初期化
        /// </summary>
        public AppMgrCtrl()
        {
            // Shared singleton; its Doc holds the system mode, the list of running commands and
            // the application table that every handler here reads and changes.
            m_Main = AppMgrMain.GetInstance();

            //画面切替えコマンド処理の引数
            m_StringToAllApp.Add(m_TargetAll);
            // One-element argument lists prepared once for the screen-switch commands: all
            // applications, a single application, and an empty preset argument.
            m_StringToSingleApp.Add("SINGLE");
            m_PresetArgment.Add("");

            //システムの初期表示内容のエラー情報を参照(ウォーミングアップ前にシフトキーを押されてもエラー情報が表示されないようにするため、m_Docのインスタンス化をここに移動)
            ErrorControlAppMgr ecMgr = new ErrorControlAppMgr();

            //AppConfig生成
            CreateConfig();

            //Doevents
            System.Windows.Forms.Application.DoEvents();
        }
        /// <summary>
        /// AppMgr/AppConfigのリモートオブジェクト生成
        /// </summary>
        private void CreateRemoteObject()
        {
            //--- AppMgr ---
            //チャネル番号
            string channel = "64001";

            //　オブジェクトURI
            string uri = "AppManager";

            //　自プロセス以外の情報を設定する
            Hashtable nondat = new Hashtable();
            // Doc fills nondat with the remote connection details of the other processes, which
            // the factory uses to reach them.
            m_Main.Doc.GetAppsRemoteInfo(nondat);

            //　クラスのインスタンス作成
            m_StdMgrFactory = new StdMgrFactory(uri, channel, nondat, m_Main.Doc.Timeout);

            // The send object exists only once the factory is built; handlers are attached right
            // after, so commands arriving on the new channel find them.
            m_StdMgrSend = m_StdMgrFactory.StdMgrSendObject;

            //初回リモート起動完了まで通信できるのでイベント追加
            SetStdAppRemoteEvent();
        }

        /// <summary>
        /// イベント登録
        /// </summary>
        private void SetStdAppRemoteEvent()
        {
            // システムコマンド
            StdMgrRecv.CmdConnect += this.OnCmdConnect;
            // StdMgrRecv's events are accessed through the type, so each call of this method adds
            // another subscription; a second call would run every handler twice.
            StdMgrRecv.CmdSys += this.OnCmdSys;
            StdMgrRecv.CmdWndStat += this.OnCmdWndStat;
            StdMgrRecv.CmdActivate += this.OnCmdActivate;
            StdMgrRecv.CmdLocal += this.OnCmdLocal;
            StdMgrRecv.CmdSvPrm += this.OnCmdSvPrm;
            StdMgrRecv.CmdRcPrm += this.OnCmdRcPrm;
            StdMgrRecv.CmdPreset += this.OnCmdPreset;
            StdMgrRecv.CmdEsr += this.OnCmdEsr;
            StdMgrRecv.CmdStb += this.OnCmdStb;

            StdMgrRecv.CmdExt += this.OnCmdExt;
            // Normal and timed-out external commands are both routed to OnCmdExt.
            StdMgrRecv.CmdExtTimeout += this.OnCmdExt;
            StdMgrRecv.QryExt += this.OnQryExt;
            StdMgrRecv.QrySvDir += this.OnQrySvDir;
            StdMgrRecv.QrySys += this.OnQrySys;

            // SCPI Common Commands
            StdMgrRecv.CmdReboot += OnCmdReboot;
            StdMgrRecv.CmdOpc += OnCmdOpc;
            StdMgrRecv.CmdWai += OnCmdWai;
            StdMgrRecv.CmdCls += OnCmdCls;
            StdMgrRecv.CmdCal += OnCmdCal;
            StdMgrRecv.QryEsr += OnQryEsr;
            StdMgrRecv.QryOpc += OnQryOpc;
            StdMgrRecv.CmdStb0 += OnCmdStb0;
            StdMgrRecv.CmdStb1 += OnCmdStb1;
            StdMgrRecv.CmdErrDlg += OnCmdErrDlg;

            StdMgrRecv.CmdLockPanelKey += OnCmdLockPanelKey;

            // SCPI STATus Command
            StdMgrRecv.CmdCond += OnCmdCond;
            StdMgrRecv.CmdSystErr += OnCmdSystErr;
        }

        /// <summary>
        /// UserRemote生成
        /// </summary>
        private void CreateUserRemote()
        {
            //　AppMgrRemote<-->AppMgrUser生成
            m_UserRemoteInterface = new UserRemoteInterface();

            // コマンドキュー生成
            m_CmdQue = new CmdQueue(m_UserRemoteInterface);

            //　自分が送受信するコマンドと反応するイベントを登録する
            m_UserRemoteInterface.OpenRemote += new UserRemoteInterface.VoidEventHandler(OnUserRemoteOpen);
            m_UserRemoteInterface.CloseRemote += new UserRemoteInterface.VoidEventHandler(OnUserRemoteClose);
            m_UserRemoteInterface.ClearDevice += new UserRemoteInterface.VoidEventHandler(OnClearDevice);
            m_UserRemoteInterface.ClearSTB += new UserRemoteInterface.VoidEventHandler(OnClearSTB);
            m_UserRemoteInterface.EsrQyeEvent += new UserRemoteInterface.VoidEventHandler(OnCmdEsrQye);
            m_UserRemoteInterface.EsrQyeEventNoMsg += new UserRemoteInterface.VoidEventHandler(OnCmdEsrQyeNoMsg);
            m_UserRemoteInterface.LocalLockoutEvent += new UserRemoteInterface.VoidEventHandler(OnLocalLockout);
            m_UserRemoteInterface.NotifyClsEvent += new UserRemoteInterface.VoidEventHandler(OnNotifyCmdCls);
            // Every handler is attached before UserRemoteMain is built, and its constructor
            // receives m_Main.Doc.UserRemoteAddr, which InitialStart sets before it calls this
            // method.
            m_UserRemote = new UserRemoteMain(m_UserRemoteInterface, m_CmdQue, m_Main.Doc.UserRemoteAddr);

            // HardOpt取得
            CDCntlLib psCDCLib = new CDCntlLib();
            // Option status is read into a 32-entry buffer; only the first entry is passed on to
            // the user remote side.
            int[] pnHardOpt = new int[32];
            GetHardOptionStatus(psCDCLib, ref pnHardOpt);
            // The signed word is reinterpreted bit for bit; unchecked keeps a negative value from
            // throwing in a checked context, so -1 becomes 0xFFFFFFFF.
            UInt32 nHardOpt = unchecked((UInt32)(pnHardOpt[0]));
            m_UserRemote.SetHardOptionGpib(nHardOpt);
        }

        /// <summary>
        /// AppConfigリモートオブジェクト生成
        /// </summary>
        private void CreateConfig()
        {
            // CreateConfig runs from the constructor, so this interface exists before InitialStart
            // sends its first query through it.
            m_ConfigInterface = new ConfigInterface();

            // AppMgr/AppConfigイベント登録
            m_ConfigInterface.UpdateRemoteAddrEvent += this.OnUpdateRemoteAddr;
            m_ConfigInterface.UpdateRemoteLanguageEvent += this.OnUpdateRemoteLanguage;
            m_ConfigInterface.NotifyScpiErrorEvent += this.OnNotifyScpiErrorEvent;
            m_ConfigInterface.UpdateRemoteTerminatorEvent += this.OnUpdateRemoteTerminator;
            // Preset, save and recall requests from the configuration side use the same handlers
            // as the matching StdMgrRecv remote commands, as do WNDSTAT, activate, local, reboot
            // and error-dialog events.
            m_ConfigInterface.ReqPresetEvent += this.OnCmdPreset;
            m_ConfigInterface.ReqSvPrmEvent += this.OnCmdSvPrm;
            m_ConfigInterface.ReqRcPrmEvent += this.OnCmdRcPrm;
            m_ConfigInterface.LoadAppEvent += this.OnLoadApp;
            m_ConfigInterface.UnloadAppEvent += this.OnUnloadApp;
            m_ConfigInterface.NotifyCloseEvent += this.OnCloseConfig;
            m_ConfigInterface.NotifyWndStatEvent += this.OnCmdWndStat;
            m_ConfigInterface.SysInitEvent += this.OnCmdSysInit;
            m_ConfigInterface.ReqMainteEvent += this.OnCmdMainte;
            m_ConfigInterface.NotifyLauncherMenuPosEvent += this.OnCmdUpdateLauncherMenuPos;
            m_ConfigInterface.RebootEvent += this.OnCmdReboot;
            m_ConfigInterface.ReqLocalModeEvent += this.OnCmdLocal;
            m_ConfigInterface.FatalEvent += this.OnCmdFatal;
            m_ConfigInterface.ActivateEvent += this.OnCmdActivate;
            m_ConfigInterface.SessionEndEvent += this.OnSessionEnd;
            m_ConfigInterface.NotifyErrDlgEvent += this.OnCmdErrDlg;
            m_ConfigInterface.GeneralEvent += this.OnCmdGeneral;

            // AppConfigの起動は非表示でコールする。
            m_Config = new AppConfigMain(m_ConfigInterface);
        }

        /// <summary>
        /// 起動処理1(表示前までの処理である必要があるもの)
        /// </summary>
        public void InitialStart()
        {
            string sWinChannel;
            string sStbChannel;
            string sSpecChannelControl;
            string sSpecChannelService;
            string sLanguageMode;

            // Queries the remote settings from the configuration side; the results become the user
            // remote address and the language mode, and CreateUserRemote later reads that address.
            m_ConfigInterface.SendQryRemoteAddr(m_MgrName, m_ConfigName, out sWinChannel, out sStbChannel,
                                                out sSpecChannelControl, out sSpecChannelService, out sLanguageMode);
            // The stored address must be in place before CreateUserRemote runs below.
            m_Main.Doc.UserRemoteAddr = new RemoteAddr(sWinChannel, sStbChannel, sSpecChannelService, sSpecChannelControl, sLanguageMode);
            this.SetRemoteLanguageMode(sLanguageMode);

            //Measurement Result 画面表示状態を取得する。
            string strMeasuRemIO;
            // The Measurement Result display state is copied into the shared document as received.
            m_ConfigInterface.SendQryMeasResMode(m_MgrName, m_ConfigName, out strMeasuRemIO);
            m_Main.Doc.MeasResMode = strMeasuRemIO;

            // AppMgr/AppConfigリモートオブジェクト生成
            CreateRemoteObject();
            // Order matters here: remote objects first, then the user remote built from the
            // address stored above, then the warm-up timer.
            CreateUserRemote();

            // ウォーミングアップタイマスタート
            OutWarmupTimerStart();

            // AppMgr/AppConfig初回リモート起動完了まで、リモート通信できない。
            m_CmdHistory = new CmdHistory();
            m_AppCmdHistory = new CmdHistory();
            m_AppSyncCmdHistory = new CmdHistory();
            //RemoteRegister(IEEE-488ステータス変更)設定画面の動作状態によってexecuteの発行履歴を保存するかどうかを変える。
            m_Register = new RemoteRegister(this, true);
            // Two registers: m_Register is the manager's own and the one ScpiRegister wraps;
            // m_AppRegister tracks the results of commands sent from the manager to applications.
            m_AppRegister = new RemoteRegister(this, false);
            m_ScpiRegister = new ScpiRegister(this, m_Register);
            m_ErrEvtQueue = new ErrorEventQueue(m_ScpiQueueCapacity);

            // The OCAS flags are reset and the remote target cleared before any application is
            // launched.
            m_Main.Doc.OcasMode = false;
            m_Main.Doc.AppOcasMode = false;
            m_Main.Doc.RemoteTarget = null;

            // メニューのコールバック関数設定。
            m_Main.LauncherMenu.SetCallbackFunc(new AppMgr.LaunchCallbackDelegate(this.LaunchButton_Click));
            // Launcher, splash and CAL menu buttons call back into this class's click handlers.
            m_Main.SplashMenu.SetCallbackFunc(new AppMgr.LaunchCallbackDelegate(this.SplashButton_Click));
            m_Main.CalMenu.SetCallbackFunc(new AppMgr.LaunchCallbackDelegate(this.CalButton_Click));

            // ユーザリモート受信処理スレッド起動
            this.CreateUserRemoteCmdThread();

            // 前回の起動エラー表示
            CheckBootError();


            // アプリの立ち上げ
            if (LaunchApps() == 0)
            {
                // アプリ起動完了後、プロセス（AppMgr/AppConfig）の起動完了をアプリに通知する
                GiveAppsToken();

                //仮想アプリ監視スレッド起動 #1-15733 .net
                this.CreateMonitorAppsThread();

                // Reached only when LaunchApps returned 0; a nonzero result skips token hand-out,
                // the monitor thread and this Config check.
                if (m_Main.Doc.Apps.Count == 0)
                {
                    // 全アプリ終了時はConfigを前面に表示する
                    ShowConfigWindow(m_MgrName, "ACT");
                }

                Application.DoEvents();

            }
        }

        /// <summary>
        /// ブート終了処理
        /// </summary>
        public void BootEnd()
        {
            // BOOT_END travels as the single argument of SYSTEM_MAINTE_APP, addressed to ALL.
            ArrayList aryP = new ArrayList();
            aryP.Add("BOOT_END");
            // アプリにブート完了をお知らせする。
            SendCmdExt(m_MgrName, m_TargetAll, m_SystemCmd, aryP, false, 0, false);
        }

        /// <summary>
        /// 終了処理
        /// </summary>
        /// <returns></returns>
        public int Terminate()
        {
            int iRet = 0;
            string sApp;

            // コマンドを開始する。
            // Multi App対応 #1-15861
            m_Main.Doc.CheckCmdStart(m_MgrName, m_TargetAll, eCmdMode.SHUTDOWN);
            if (iRet != 0)
            {
                return iRet;
            }
            // Everything below runs inside try, so any exception becomes a shutdown error with
            // return 1; the finally block still calls SendTerminate on the user remote side,
            // including on the MSG_NOT_SATISFY return.
            try
            {
                // ウォーミングアップタイマストップ
                this.StopWarmupTimer();

                // Pending commands are cancelled before any application is closed.
                CancelAllCmd((int)eCancelType.GLOBAL_SELF); // #1-15733


                // Remote中もしくはアプリが一つも起動していない時は
                // アプリ終了処理はスキップする。or Control AppがLoading中(アプリが起動していない)
                if (m_Main.Doc.SysMode != eSysMode.LOADING)
                {
                    // Remote Control受信スレッド停止
                    m_CmdQue.StopQue();

                    // Configが表示されていない場合、WIDNOWトークンを保持していないアプリから終了させる
                    if (m_Main.Doc.Apps.Count > 0)
                    {
                        // The first entry of the application table is treated as the base
                        // application; when the Config window is hidden and that application is
                        // minimised, CatchToken is called for it if Doc reports that it holds no
                        // token.
                        AppInfo Base = m_Main.Doc.Apps[0];
                        sApp = Base.name;

                        if (m_Main.Doc.ConfigWindow == eWNDSTAT.NONE && Base.wnd == eWNDSTAT.MIN)
                        {
                            if (m_Main.Doc.HasToken(sApp) == false)
                            {
                                // This result only sets iRet for now; TerminateApps overwrites it
                                // later.
                                iRet = CatchToken(m_MgrName, sApp);
                            }
                        }
                    }

                    //インストールパラメータを保存する
                    m_Main.Doc.SvPrm(AppConfigMain.AplListPath, ePARAMTYPE.INSTALLPARAM);

                    // AppMgr/AppUserリモートオブジェクトclose
                    // Remote中もしくはアプリが一つも起動していない時は
                    // [重要]AppMgr/AppUserリモートから終了すると
                    // 他プロセス上でハードウェアハンドルが開きっ放しになる。GPIBの虞れアリ
                    // そのためWMを通じてAppMgr/AppConfigで発行しなければならない。
                    ExecUserRemoteClose(m_MgrName);

                    // アプリからのリモートコマンド受信スレッド停止
                    if (m_RemoteCmdThread != null)
                    {
                        // Join blocks until the remote command thread has ended; it comes after
                        // StopQue and the user remote close.
                        m_RemoteCmdThread.Join();
                    }
                }

                /* Remote状態でTerminateしないと、AppMgr/AppConfigがsysMode=REMOTEのまま
                   他プロセスからの通信を受け付けられず、Control/Apps Terminate()が返ってこない

                   アプリが立っている状態でShutDownしたときに発生。
                   WMクラスは通常終了しないため、Configを先に消してはいけない
                   (Remote - TerminateではConfigがMainWindow->終了処理が始まらない) */

                // LauncherMenu,SplashMenu,ConfigWindow非表示
                m_Main.LauncherMenu.Visible = false;
                // Menus and the Config window are hidden before TerminateApps runs.
                m_Main.SplashMenu.Visible = false;
                m_Main.CalMenu.Visible = false;
                HideConfigWindowPreProcess(false);
                HideConfigWindow(m_MgrName);

                // アプリ終了
                iRet = TerminateApps();

                bool bKillForce = true;
                // On MSG_NOT_SATISFY from TerminateApps the method returns at once: the monitor
                // thread keeps running and the configuration side gets no termination notice.
                if (iRet == (int)eAppMgrCmd.MSG_NOT_SATISFY)
                {
                    bKillForce = false;
                    return iRet;
                }
                else
                {
                    // 正常終了した場合は仮想アプリ監視スレッドを終了する。
                    TerminateMonitorAppsThread();
                }
                // アプリ終了通知
                // AppMgrのTerminateはAppConfigでKill()するため、Kill()前に処理
                if (m_ConfigInterface != null)
                {
                    // The configuration side is told to terminate with bKillForce, which is true
                    // on every path that reaches this point.
                    m_ConfigInterface.SendTerminate(m_MgrName, m_ConfigName, bKillForce);
                }

                if (m_CmdQue != null)
                {
                    m_CmdQue.Dispose();
                }
            }
            catch (Exception e)
            {
                // Any exception ends shutdown with code 1 after the message is shown.
                m_Main.ShowException("System error  Shutdown Error.  " + e.Message);
                return 1;
            }
            finally
            {
                // 念のため。これが抜けてるとAppMgr/AppConfigが残ってしまう。
                if (m_UserRemoteInterface != null)
                    m_UserRemoteInterface.SendTerminate();
            }

            return iRet;
        }

        #region 入力イベント
        /// <summary>
        /// アプリケーションの表示切替え
        /// </summary>
        public void OnKeyDownAppSwitch()
        {
            // Each rejection returns before CheckCmdStart, so the CheckCmdEnd in finally only runs
            // after a successful start for the same sender and receiver.
            if (m_Main.Doc.SysMode != eSysMode.LOCAL)
            {
                return;
            }

            //RCPRM中は切り替わってはならない
            if (m_Main.Doc.IsExecutingCmd(eCmdMode.RCPRM))
            {
                return;
            }

            // 現在アクティブなウィンドウを変更するので、WINDOWトークンが必要
            if (m_Main.Doc.CheckCmdStart(m_MgrName, m_MgrName, eCmdMode.WNDSTAT) != 0)
            {
                return;
            }

            try
            {
                // The key toggles. With the launcher shown it is deactivated; otherwise the Config
                // window is hidden and the launcher is brought up.
                if (m_Main.LauncherMenu.Visible == true)
                {
                    // Launcherメニューが表示中なので、消す
                    if (this.ChangeActiveApp2(m_MgrName, "INACT") == false)
                    {
                        // The launcher is hidden only when ChangeActiveApp2 returns false.
                        m_Main.LauncherMenu.Visible = false;
                    }
                }
                else
                {                
                    // Configメニュー(Application Manager/App基本設定)非表示
                    HideConfigWindowPreProcess(true);
                    HideConfigWindow(m_MgrName);

                    // Localキー(130ms) > LauncherMenu起動のDelay
                    System.Threading.Thread.Sleep(150);

                    //Multi Appの場合、
                    //Imageのリアンカー処理を行うので、
                    //Formを最前面にした状態でAPPからActive通知が
                    //来ることが必要。
                    this.ChangeActiveApp2(m_MgrName, "ACT");

                    // Launcherメニュー表示
                    m_Main.LauncherMenu.Visible = true;
                    // Showing the launcher also hides the CAL menu on this path.
                    m_Main.CalMenu.Visible = false;
                }
            }
            catch (Exception e)
            {
                m_Main.ShowError("System error", "Event processing of the application switch key failed. " + e.Message);
            }
            finally
            {
                //コマンド終了時にコマンドの【実行中リスト】から削除 
                m_Main.Doc.CheckCmdEnd(m_MgrName, m_MgrName, eCmdMode.WNDSTAT);
            }

        }

        /// <summary>
        /// システム設定表示切替え
        /// </summary>
        public void OnKeyDownSystemConfig()
        {
            // Same guards as the application switch key, but WNDSTAT is claimed with the Config
            // name as receiver, and finally releases it with that same pair.
            if (m_Main.Doc.SysMode != eSysMode.LOCAL)
            {
                return;
            }

            //RCPRM中は切り替わってはならない
            if (m_Main.Doc.IsExecutingCmd(eCmdMode.RCPRM))
            {
                return;
            }

            // 現在アクティブなウィンドウを変更するので、WINDOWトークンが必要
            if (m_Main.Doc.CheckCmdStart(m_MgrName, m_ConfigName, eCmdMode.WNDSTAT) != 0)
            {
                return;
            }

            try
            {
                // Toggles the Config window: shown when its state is NONE, hidden otherwise.
                if (m_Main.Doc.ConfigWindow == eWNDSTAT.NONE)
                {
                    // Multi Appの場合、Imageのリアンカー処理を行うので、
                    // Formを最前面にした状態でAPPからActive通知が来ることが必要。
                    ShowConfigWindow(m_MgrName, "ACT");
                }
                else
                {
                    // Configメニュー(Application Manager/App基本設定)非表示
                    HideConfigWindowPreProcess(true);
                    HideConfigWindow(m_MgrName);
                }
            }
            catch (Exception e)
            {
                m_Main.ShowError("System error", "Event processing of the application switch key failed. " + e.Message);
            }
            finally
            {
                //コマンド終了時にコマンドの【実行中リスト】から削除 
                m_Main.Doc.CheckCmdEnd(m_MgrName, m_ConfigName, eCmdMode.WNDSTAT);
            }

        }

        /// <summary>
        /// アプリケーション表示切替えキーのイベントをキャンセル
        /// </summary>
        public void OnKeyDownCancel()
        {
            LogWrapperCS gLogCS = new LogWrapperCS("aaa");
            gLogCS.TraceLogCS("AppMgr", "AppMgrCtrl.cs", 1320, "-----OnKeyDownCancel()");

            // Local/RemoteLockoutでなければ何もしない
            if (m_Main.Doc.SysMode != eSysMode.LOCAL)
            {
                return;
            }

            //RCPRM中は切り替わってはならない
            if (m_Main.Doc.IsExecutingCmd(eCmdMode.RCPRM))
            {
                return;
            }

            // 現在アクティブなウィンドウを変更するので、WINDOWトークンが必要
            if (m_Main.Doc.CheckCmdStart(m_MgrName, m_ConfigName, eCmdMode.WNDSTAT) != 0)
            {
                return;
            }

            try
            {
                // Unlike the switch key, cancel only removes a visible launcher and never shows a
                // window.
                if (m_Main.LauncherMenu.Visible == true)
                {
                    // Launcherメニューが表示中なので、消す
                    if (this.ChangeActiveApp2(m_MgrName, "INACT") == false)
                    {
                        m_Main.LauncherMenu.Visible = false;
                    }

                }
            }
            catch (Exception e)
            {
                m_Main.ShowError("System error", "Event processing of CAL key failed. " + e.Message);
            }
            finally
            {
                //コマンド終了時にコマンドの【実行中リスト】から削除
                m_Main.Doc.CheckCmdEnd(m_MgrName, m_ConfigName, eCmdMode.WNDSTAT);
            }

        }
        #endregion

        #region リモートコマンド

        // AppからCal関連の要求を受信した時の処理

        /// <summary>
        /// Cal開始要求
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="receiver"></param>
        /// <param name="param"></param>
        /// <returns></returns>

        public int OnCmdCal(string sender, string receiver, string param)
        {
            // Claims CALMEAS and records CAL in the history; on success CALMEAS stays held, and
            // only the failure path below releases it here.
            int iRet = 0;


            // リエントラント防止(コマンドを開始する)
            iRet = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.CALMEAS);
            if (iRet != 0)
            {
                // 念のため。CALMEASを獲得していないので、現在の値が入っている筈
                return iRet;
            }

            try
            {
                this.CmdCalStart(sender, receiver, param, false);
                m_CmdHistory.Stack(m_MgrName, "CAL");
            }
            catch (Exception e)
            {               
                // On failure the history entry is removed and iRet becomes 1, which the finally
                // block uses to release CALMEAS.
                m_Main.ShowError(m_Main.Doc.CmdString.MakeBracketCmdString(), e.Message);
                bool b = false;
                m_CmdHistory.Remove(m_MgrName, "CAL", out b);

                iRet = 1;
            }
            finally
            {
                // 例外発生時はコマンド終了処理を行う
                if (iRet == 1)
                {
                    m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.CALMEAS);
                }
            }

            return iRet;
        }

        /// <summary>
        /// Menu表示要求
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="receiver"></param>
        /// <returns></returns>
        public int OnCmdCal(string sender, string receiver)
        {
            // Toggles the CAL screens under a WNDSTAT claim that finally always releases. Branches
            // are tested in order: a visible CAL menu comes before the splash, and the splash
            // before a running CALMEAS. A new CAL menu opens only when SetCalMenu returns true.
            int iRet = 0;

            iRet = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.WNDSTAT);
            if (iRet != 0)
            {
                return iRet;
            }

            try
            {
                if (m_Main.CalMenu.Visible == true)
                {
                    // CALがすでに表示中
                    AppMainPlatform.WinAPILib.Activate(m_Main.CalMenu);

                    // 画面表示処理
                    if (this.ChangeActiveApp2(m_MgrName, "INACT") == false)
                    {
                        // The CAL menu is hidden only when deactivation returns false.
                        m_Main.CalMenu.Visible = false;
                    }

                }
                else if (m_Main.SplashMenu.Visible == true)
                {
                    m_Main.SplashMenu.Visible = false;
                }
                else if (m_Main.Doc.IsExecutingCmd(eCmdMode.CALMEAS))
                {
                    // 実行中コマンドに CALがあるので、Calスプラッシュ画面
                    m_Main.SplashMenu.Visible = true;
                }
                else if (m_Main.CalMenu.Visible == false && m_Main.Doc.SetCalMenu() == true)
                {
                    // CALを新規表示
                    m_Main.CalMenu.Visible = true;

                    // メニュー画面を非表示
                    m_Main.LauncherMenu.Visible = false;

                    // 画面表示処理
                    this.ChangeActiveApp2(m_MgrName, "ACT");
                }
            }
            catch (Exception e)
            {
                // The catch leaves iRet unchanged, so this method returns 0 even after an
                // exception.
                m_Main.ShowError(m_Main.Doc.CmdString.MakeBracketCmdString(), e.Message);
                //コマンド履歴を積んでいると、アプリからリモートCancel為、ここではスタックしない
                bool b = false;
                m_CmdHistory.Remove(m_MgrName, "CAL", out b);
            }
            finally
            {
                //WndStatコマンドは常にErrEndCmd
                m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.WNDSTAT);
            }

            return iRet;
        }

        public int OnCmdCalAll(string sender, string receiver)
        {
            // The four SCPI CAL entry points differ only in the function name that OnCmdScpiCal
            // checks: ALL, LEVEL, LOLEAK_SUPPRESS or BAND.
            return this.OnCmdScpiCal(sender, receiver, m_TargetAll);
        }
        /// <summary>
        /// LEVEL CAL要求
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="receiver"></param>
        /// <returns></returns>
        public int OnCmdCalLev(string sender, string receiver)
        {
            return this.OnCmdScpiCal(sender, receiver, "LEVEL");
        }
        /// <summary>
        /// LOLEAK[SUPPRESS]要求
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="receiver"></param>
        /// <returns></returns>
        public int OnCmdCalLls(string sender, string receiver)
        {
             return this.OnCmdScpiCal(sender, receiver, "LOLEAK_SUPPRESS");
        }
        public int OnCmdCalBand(string sender, string receiver)
        {
            return this.OnCmdScpiCal(sender, receiver, "BAND");
        }

        /// <summary>
        /// OnCmdCalLev/OnCmdCalLlsの実処理
        /// </summary>
        /// <param name="function"></param>
        private int OnCmdScpiCal(string sender, string receiver, string function)
        {
            // Checks in order: a target other than Config must be chosen, it must be in the
            // application table, its CAL function file must load, the loaded list must be
            // non-empty, and it must contain the function. Example: a null target fails the first
            // check; a valid target whose list lacks BAND fails the last with "Invalid string
            // data".
            string strTarget = m_Main.Doc.DecideRemoteTarget();
            string strErr = string.Empty;

            if (strTarget == null || strTarget == m_ConfigName)
            {
                strErr = "Please select target application";
            }
            else if (m_Main.Doc.Apps[strTarget] == null)
            {
                strErr = "Please select target application";
            }
            else if (!m_Main.Doc.LoadCalFunc(strTarget))
            {
                strErr = "Missing common CAL function file";
            }
            else
            {
                CalInfoList calinfolist = m_Main.Doc.CurCal;
                if (calinfolist.Count == 0)
                {
                    strErr = "Target Application has no CAL function";
                }
                else if (!calinfolist.HasFunctionName(function))
                {

                    strErr = "Invalid string data";
                }
                else
                {
                    // Cal開始要求を実行する
                    return this.OnCmdCal(sender, receiver, function);
                }
            }

            //エラー
            String strError = m_Main.Doc.CmdString.MakeCmdString();
            // Every check failure ends the same way: an execution error in the register, an error
            // event carrying the command string, a dialog, and return 1. CALMEAS is never claimed
            // on this path.
            m_Register.SetExeError();
            this.SetErrorEventQueue(ErrorEventCode.ExecutionError, strError);	//-200
            m_Main.ShowError("["  + strError + "]", strErr);
            return 1;
        }

        /// <summary>
        /// 書込み付きCal開始要求
        /// </summary>
        /// <param name="pparam"></param>
        /// <returns></returns>
        /// 
        public int OnCmdCalWrt(string sender, string receiver, string param)
        {
            // Works like the three-argument OnCmdCal, except that outside maintenance mode the
            // command is treated as undefined. The throw lands in the catch, which picks a command
            // or execution error from MainteMode.
            int iRet = 0;

            // On a failed claim the code from CheckCmdStart is returned unchanged.
            iRet = m_Main.Doc.CheckCmdStart(sender, receiver, eCmdMode.CALMEAS);
            if (iRet != 0)
            {
                // 念のため。CALMEASを獲得していないので、現在の値が入っている筈
                return iRet;
            }

            try
            {
                if (m_Main.Doc.MainteMode == false)
                {
                    // メンテナンスモード以外では未定義コマンド
                    throw new Exception("Undefined command header.");
                }
                 
                this.CmdCalStart(sender, receiver, param, true);
                m_CmdHistory.Stack(m_MgrName, "CAL");
            }
            catch (Exception e)
            {
                // リモート要求固有のエラー応答を行う
                if (m_Main.Doc.MainteMode == false)
                {
                    //  存在しないコマンドはコマンドエラー
                    m_Register.SetCmdError();	//QYE
                    this.SetErrorEventQueue(ErrorEventCode.CommandError, "CAL_WRT");	//-100

                }
                else
                {
                    // 一般的な実行エラー
                    m_Register.SetExeError();	//QYE
                    this.SetErrorEventQueue(ErrorEventCode.ExecutionError, "CAL_WRT");
                }

                m_Main.ShowError(m_Main.Doc.CmdString.MakeBracketCmdString(), e.Message);
                iRet = 1;
            }
            finally
            {
                // 例外発生時はコマンド終了処理を行う
                if (iRet == 1)
                {
                    m_Main.Doc.CheckCmdEnd(sender, receiver, eCmdMode.CALMEAS);
                }
            }

            return iRet;
        }

        /// <summary>
        /// アプリからの終了報告受信
        /// </summary>
        /// <param name="iRet"></param>
        private void OnCalFinishedRemote(int iRet)
        {
            // こちらから自動で完了通知をするため、実装不要
        }

        /// <summary>
        /// Cal関連要求をAppMgrremoteに送る
        /// </summary>
        /// <param name="funcname"></param>
        private void CmdCalStart(string sender, string receiver, string funcname, bool bwrite)
        {
            // こちらから自動でコマンド発行するため、実装不要
        }

        /// <summary>
        /// 退避対象のアプリからトークンを奪う
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="tokens"></param>
        private void RentTokenFromApp(string sender, ArrayList tokens)
        {
            // The list is reused across calls: created on first use and cleared afterwards, so it
            // reflects only the latest release round.
            if (m_ReleaseApps == null)
            {
                m_ReleaseApps = new ArrayList();
            }
            else
            {
                m_ReleaseApps.Clear();
            }          
            for (int nTok = 0; nTok < tokens.Count; nTok++)
            {
                string sErr = null;
                // Each token is released in turn. When ReleaseToken returns a value in sErr it is
                // recorded, and ReturnTokenToApp later uses these values as application names.
                this.ReleaseToken(sender, (string)tokens[nTok], ref sErr);
                if (sErr != null)
                {
                    //コマンドエラーが発生した場合。
                    m_ReleaseApps.Add(sErr);
                }
            }
        }

        /// <summary>
        /// 退避対象のアプリにトークンを返す
        /// </summary>
        /// <param name="sender"></param>
        private void ReturnTokenToApp(string sender)
        {
            // Does nothing if no release round has run yet.
            if (m_ReleaseApps != null)
            {
                const int taskid = 0;
                if (m_Main.Doc.SysMode == eSysMode.REMOTE)
                {
                    // リモート中はRELEASE、CATCHは全アプリに対して発行させている。
                    // リモート中に呼ばれたらアプリが増えてしまった＞＞アプリが切断する前に知らない人が来た＞＞知らない人に報告するRELEASEが嫌い
                    // ということで、RELEASEしていない人にはCATCHを投げないようにする。
                    // RemoteLocalする＞＞切断監視が開始し、目的の人をRELEASEできる を狙う。
                    for (int nTok = 0; nTok < m_ReleaseApps.Count; nTok++)
                    {
                        string s = (string)m_ReleaseApps[nTok];
                        this.CatchToken(sender, s);
                    }
                }
                else
                {
                    // Outside remote mode the first application in the table gets its token back
                    // first; with an empty table nothing is returned.
                    if (m_Main.Doc.Apps.Count == 0)
                    {
                        return;
                    }
                    AppInfo appinfo = m_Main.Doc.Apps[0];
                    ArrayList aryToken = new ArrayList();
                    this.CatchToken(sender, appinfo.name);
                    for (int nTok = 0; nTok < m_ReleaseApps.Count; nTok++)
                    {
                        string s = (string)m_ReleaseApps[nTok];	//READYが必要かどうか
                        // Other recorded applications receive READY only when Doc.CatchToken
                        // succeeds for them. The first failed send throws MSG_TOKEN_FAILED, and
                        // the remaining entries are not handled.
                        if (appinfo.name != s && m_Main.Doc.CatchToken(s, out aryToken))
                        {
                            if (SendCmdExt(sender, s, m_ReadyCmd, null, false, taskid, false) != 0) 
                            {
                                throw new AppMgrException(eAppMgrCmd.MSG_TOKEN_FAILED);
                            }
                        }
                    }
                }            
            }
        }

        /// <summary>
        /// 校正機能の強制終了
        /// </summary>
        private void OnCancelCalMeas()
        {
            return;     //adjustをProcessKill出来ないので、ダイアログでメッセージを出して中断させるのが正解
        }

        /// <summary>
        /// Windows再起動要求
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="receiver"></param>
        /// <returns></returns>
        public int OnCmdReboot(string sender, string receiver)
        {
            int iRet = 0;

            try
            {
                // Windows再起動
                int iFlg;
                // The user remote side gets a reboot and any other sender a power-off: 0x02|0x10 =
                // 0x12 versus 0x08|0x10 = 0x18.
                if (sender == m_UserName)
                {
                    // reboot
                    iFlg = m_Reboot | m_ForceIfHung;
                }
                else
                {
                    // poweroff
                    iFlg = m_Poweroff | m_ForceIfHung;
                }
                DoExitWindows(iFlg);
            }
            catch (Exception e)
            {
                // Failures are reported in words matching the requested action, and the method
                // returns 1.
                if (sender == m_UserName)
                {
                    m_Main.ShowException("System error  Reboot Error.  " + e.Message);
                }
                else
                {
                    m_Main.ShowException("System error  Power Off Error.  " + e.Message);
                }
                iRet = 1;
            }

            return iRet;
        }
            
        //セッションが完全に終了した時に呼び出される通知を行う
        public int OnSessionEnd(string sender, string receiver)
        {
            //Entry Point、AppMgr終了するのみ。

            //型をstrに。本当はsenderとreceiverだが、上の関数で2回引数を渡す手間を省くため
            AppMgrMain.SessionEndHanlder sEndHandler = new AppMgrMain.SessionEndHanlder(m_Main.OnShutdown);
            // OnShutdown runs on the main form's thread, and EndInvoke blocks this caller until it
            // finishes; only sender is forwarded, with null as the second value.
            object[] strArg = { sender, null };
            IAsyncResult ar = m_Main.BeginInvoke(sEndHandler, strArg);
            m_Main.EndInvoke(ar);

            return 0;
        }

        /// <summary>
        ///  指定したセッションが終了した時に対象のアプリ(仮想アプリ)がAppMgrに対して呼び出すメッセージ
        ///  メインウィンドウを閉じたときか、アプリ→APPMGRの切断検知で呼ばれる。
        /// </summary>
        public void OnSessionEnd( eManagerTerminateType terminateType)
        {
            // アプリがSessionEndを呼ぶのは、メインウィンドウ終了か、通信切断。
            // どちらのアプリかは判別していないので、
            // アプリの終了３パターン
            // 　正常終了:メインウィンドウ,アプリの自己終了
            // 　異常終了:プロセスキルで落としている、強制終了

            return;
        }
        /// <summary>
        /// ウォーミングアップタイマースタート
        /// </summary>
        private void OutWarmupTimerStart()
        {
            // 180 × 1000 gives a due time of 180000 ms; with an infinite period the callback fires
            // once.
            const int m_WarmupTimer = 180; //ウォーミングアップタイマー値:180秒

            TimerCallback tcb = this.OnTimeOutWarmup;
            WarmupTimer = new System.Threading.Timer(tcb, "", m_WarmupTimer * 1000, System.Threading.Timeout.Infinite);
        }

        /// <summary>
        /// ウォーミングアップタイマー割込み
        /// </summary>
        /// <param name="pParam"></param>
        private void OnTimeOutWarmup(object pParam)
        {
           // Runs on a thread-pool thread. The timer is disposed and cleared first, so a later
           // StopWarmupTimer finds nothing left to stop.
           WarmupTimer.Dispose();
           WarmupTimer = null;

           // アプリにENDWARMUPを発行する。
           ArrayList stString = m_Main.Doc.Apps.GetAppsList();
           // Iterates over a list of names from the application table and looks each one up again.
           for (int i = 0; i < stString.Count; ++i)
           {
               var app = m_Main.Doc.Apps[(string)stString[i]];
               // ENDWARMUP goes only to loaded applications whose WarmupSendFlag is set; the flag
               // is cleared after each send, so one timeout never sends it twice to the same
               // application.
               if (app.stat == eAPPSTAT.LOAD && app.WarmupSendFlag == true)
               {
                   SendCmdExt(m_MgrName, app.name, m_EndWarmUp, null, true, 0, false);
                   app.WarmupSendFlag = false;
               }
           }
        }

        /// <summary>
        /// ウォーミングアップタイマーストップ
        /// </summary>
        private void StopWarmupTimer()
        {
            // The null check lets this run after the timer has already fired and cleared itself.
            if (WarmupTimer != null)
            {
                WarmupTimer.Dispose();
                WarmupTimer = null;
            }
        }
        #endregion
    }
}
