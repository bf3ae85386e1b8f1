/*
 * Holds the application manager's shared state: the installed applications and the resource
 * counters their tokens claim, communication settings, display and remote flags, and the lists of
 * commands running or queued. A command enters through CheckCmdStart, which validates the sender
 * and receiver. It then asks CheckCmdInterference to look up each running command's mode against
 * the new command's mode in a mode-by-mode table of fixed verdicts or check delegates. The command
 * then runs, waits on an event, or is refused. CheckCmdEnd removes a finished command and promotes
 * queued commands in order. Token methods take and release resource counters per application, and
 * a second set of staging lists holds a loaded parameter file before it replaces or updates the
 * live lists.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using LogWrapper;
using AppMgrLib;
using AppMainPlatform;
using AppMainPlatform.Scpi;
using AppMgrInterface;
using AppMgrRemote;
using MessageDialog;

namespace AppMgr
{
	/// <summary>
	/// Most members lock this instance. The locks are re-entrant, so members that call each other
	/// under the lock, such as IsWaitingForReplyWndStat reading ConfigWindow, do not block
	/// themselves. The static check delegates lock the type instead and reach this object through
	/// the AppMgrMain singleton.
	/// </summary>
	public class AppMgrDoc
	{
		public const string ServerPortNo = "64001";
		public const string	AppMgrRemoteName = "AppManager";		// added for Create OSA_E06J

		// SIRIUS用追加-->
		public const string	SvPrmDirectory = @"Rendalor Corporation\Optical Spectrum Analyzer\User Data\All Trace Data";
		/// <summary>
		/// Used as the timeout of the default communication settings when the manager parameter
		/// file cannot be loaded; Timeout then returns it.
		/// </summary>
		public const int	GlobalTimeout	= 60000;
		// <-- SIRIUS用追加
		public const bool DefConfigWindow = false;
		public const string DefUsbFunc = "REMOTE";
		public const string DefGpibPortNo = "0";
		public const string DefTerminator = "CR";
		public const string DefLanguage = "Native";
		public const string DefCmdCampatibleMode = "RENDALOR";

		// mgr status
		private struct MgrStat
		{
			public eSysMode sysmode;
			public eSubMode submode;
			public eAppMode appmode;
			/// <summary>
			/// Only SetSysLocalIdleMode touches this list here, by clearing it.
			/// </summary>
			public ArrayList cmdmode;
			/// <summary>
			/// Commands currently allowed to run, in start order. CheckCmdInterference tests each
			/// new command against every entry, and CheckCmdEnd removes entries and adds promoted
			/// waiters.
			/// </summary>
			public ArrayList execmd;
			/// <summary>
			/// First-in first-out queue of commands blocked inside CheckCmdStart. Each carries a
			/// SingleEvent whose result is set when CheckCmdEnd promotes the entry, or when
			/// ClearWaitCmd or RemoveWaitCmd drop it.
			/// </summary>
			public ArrayList waitcmd;
		};
		/// <summary>
		/// A struct held in a field, so its members are changed in place through the field; copying
		/// it to a local would change only the copy.
		/// </summary>
		private MgrStat m_MgrStat;
		private AppMgrMain m_Main;

		// application information list
		private IDictionary m_ResList;
		/// <summary>
		/// Live application list. Token names of its applications are keys of m_ResList, which maps
		/// each resource name to its ResInfo counter; the token methods below work on both
		/// together.
		/// </summary>
		private AppsList m_AppsList;
		private ComInfo m_ComInfo;
		private RemoteAddr m_RemoteAddr;
		private Hashtable m_HardOption;
		// application information list(for update)
		private IDictionary m_ResList2;
		/// <summary>
		/// Staging lists filled by InsertAppFromNewParam and UpdateMenuPos, or copied by
		/// BackupAppsResourceList. They stay null until one of the first two runs, and
		/// ChangeNewAppsList or ChangeNewAppsList2 consume and clear them.
		/// </summary>
		private AppsList m_AppsList2;
		private ComInfo m_ComInfo2;
		private RemoteAddr m_RemoteAddr2;

		private int m_ConfigRet;
		private AppMgrParam m_MgrParam;

		// remote operation
		private eWNDSTAT m_ConfigWindow;							// Configの常前の状態
		private int m_CmdInterrupt;

		// User Command Cancel
		private CmdEntry m_CancelCmdEntry;

        private ArrayList m_ErrorMsg;
        private eSysMode m_ConfigSysMode;
		private string m_DisplayMode;
		private string m_RemDispMode;
		private string m_RemDispModeApp;
		private bool m_bOCAS;
		private bool m_bAppOCAS;

		private bool m_LocalLockout;
		/// <summary>
		/// Auto-reset and created unsignalled. IsWaitingForReplyWndStat sets it while the config
		/// window is in WAIT_ACT, releasing one waiter each time.
		/// </summary>
		private System.Threading.AutoResetEvent m_ConfigEvent;

		private bool m_bLockPanelKey;

		//USER Command
		private CmdString m_CmdString;
		private bool m_bConfigErrDlg;									// Flag for showing Dialog(Twin)
		private bool m_bMainteMode;									// Maintenance Mode
		private RemoteLanguage.Mode m_eRmtLangMode;					// Remote Language mode
		private string m_MeasResMode;

		/// <summary>
		/// Passed to SingleEvent.Wait, so a queued command has no time limit of its own.
		/// </summary>
		private const int INFINITE = -1;

		private string m_RemoteTarget;
		private string m_AppTarget;

		//CAL
		private string m_SrcFile = "AppMgrDoc.cs";
		private string m_CalInfoFile = "Cal.xml";
		/// <summary>
		/// Fallback CAL list for applications without a CAL file of their own; the constructor sets
		/// it to null.
		/// </summary>
		private CalInfoList m_ComCalInfoList;
		/// <summary>
		/// The CAL list the menu was last built from or selected. SetCalMenu and LoadCalFunc
		/// compare it by reference to decide whether the menu needs rebuilding.
		/// </summary>
		private CalInfoList m_CurCalInfoList;
		/// <summary>
		/// False after LoadCalFunc switches lists, so the next SetCalMenu rebuilds the buttons.
		/// </summary>
		private bool m_CurCalMenu;
		private string m_CurCalApp;

		// True is received shutdown PC
		private bool m_IsShutDown;

		// AppMgrDocクラスのコンストラクタ 

		public AppMgrDoc()
		{
			// The order matters here. Defaults and status lists come first. The install list file
			// must then load or construction throws. Duplicate token holders are resolved next,
			// and finally the manager parameters are loaded, or rebuilt and saved.
			m_Main = AppMgrMain.GetInstance();

			SetDefaultValue();

			// status data
			m_MgrStat = new MgrStat();
			// The status lists exist before anything can queue or run a command; SetSysLoadingMode
			// then gives the mode fields their starting values.
			m_MgrStat.cmdmode = new ArrayList();
			m_MgrStat.execmd = new ArrayList();
			m_MgrStat.waitcmd = new ArrayList();
			this.SetSysLoadingMode();

			// These are passed by value and so must exist already; LoadParamFile fills these
			// instances, while m_ComInfo and m_RemoteAddr come back through ref.
			m_ResList = new Hashtable();
			m_AppsList = new AppsList();
			m_HardOption = new Hashtable();

			string aplInstallParamPath = AppConfig.AppConfigMain.AplListPath;

			// application list file
			m_MgrParam = new AppMgrParam();
			// Any non-OK result aborts start-up with an exception, because nothing below works
			// without the application list.
			if( m_MgrParam.LoadParamFile(aplInstallParamPath, m_HardOption, m_ResList, m_AppsList, ref m_ComInfo, ref m_RemoteAddr, ePARAMTYPE.INSTALLPARAM) != eStat.OK )
			{
				throw new Exception("Can't launch the system. Invalid Application Switch file.");
			}

			// Two applications in the file may both mark the same token as held; this keeps a
			// single holder per token, chosen by zorder.
			this.CheckResourceCount(m_AppsList);

			// application parameter
			string cofigParamDefaultFilePath = @"c:\Program Files\Rendalor Corporation\Signal Analyzer\LastParameter\Application Manager and Config\ParameterAppMgr.xml";
			// Only m_ComInfo is loaded here. On any non-OK result the settings fall back to the
			// defaults below.
			eStat eRet = m_MgrParam.LoadParamFile(cofigParamDefaultFilePath, ref m_ComInfo);
			if(eRet != eStat.OK )
			{
				// Default settings built from the three constants above.
				m_ComInfo = new ComInfo(GlobalTimeout, SvPrmDirectory, DefConfigWindow);
				// PARAM_NOTFOUND is not reported, while any other failure is shown. Start-up
				// continues with the defaults in both cases.
				if(eRet != eStat.PARAM_NOTFOUND)
				{
					m_Main.ShowError("Can't launch the system. Invalid parameter file.");
				}
				// Writes the defaults back, so the next start finds a readable file.
				SvPrm(cofigParamDefaultFilePath, ePARAMTYPE.MGRPARAM);
			}

            // SIRIUS追加-->
            string path = Application.ExecutablePath;
            string comCalInfoPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(path),
	            System.IO.Path.GetFileNameWithoutExtension(path) + m_CalInfoFile);
            m_ComCalInfoList = null;
            m_CurCalInfoList = null;
            // <-- SIRIUS追加
            // --> Mgr移動
            // write remoting parameter file
            m_MgrParam.WriteRemotingParameter(m_AppsList);
            // <-- Mgr移動

			// For Error Message
			m_ErrorMsg = new ArrayList();		// EO

			// remote item(1)
			if(m_ComInfo.config == true){
				// The config window's starting state follows the saved flag. The ConfigWindow
				// setter keeps m_ComInfo.config in step and SvPrm saves m_ComInfo, so the state
				// carries over to the next start.
				m_ConfigWindow = eWNDSTAT.ACT;
			}else{
				m_ConfigWindow = eWNDSTAT.NONE;
			}

			m_bOCAS = false;
			m_bAppOCAS = false;
			m_CancelCmdEntry = null;

			m_ConfigEvent = new AutoResetEvent(false);

			m_bLockPanelKey = false;

			// Error Message Flag
			m_bConfigErrDlg = false;

			// Maintenance
			m_bMainteMode = false;

			// To display a window quickly
			Application.DoEvents();
		}

		/******** Default Value ********/
		private void SetDefaultValue()
		{
			// 露出ステータス情報
			m_DisplayMode = "ON";			//OSA_E07A
			m_RemDispMode = "NORMAL";
			m_RemDispModeApp = "NORMAL";

			// Starts LOCAL; ChangeAllAppsSysMode later switches it together with every
			// application.
			m_ConfigSysMode = eSysMode.LOCAL;

		}

		/******** mgr status ********/
		public void SetSysLoadingMode()
		{
			// The status setters take the same lock as CheckCmdStart and CheckCmdEnd, so a mode
			// change never lands in the middle of an interference check.
			lock(this){
				m_MgrStat.sysmode = eSysMode.LOADING;
				m_MgrStat.submode = eSubMode.NORMAL;
				m_MgrStat.appmode = eAppMode.STDAPP;
			}
		}

		public void SetSysLocalIdleMode()
		{
			lock(this){
				m_MgrStat.sysmode = eSysMode.LOCAL;
				m_MgrStat.submode = eSubMode.NORMAL;
				m_MgrStat.appmode = eAppMode.STDAPP;
				// Returning to local idle also resets the sub-mode, the application mode and the
				// cmdmode list.
				m_MgrStat.cmdmode.Clear();
			}
		}

		public void StartCancelMode()
		{
			lock(this){
				// StartCancelMode and EndCancelMode bracket a span with CLEAR and NORMAL; only the
				// sub-mode changes.
				m_MgrStat.submode = eSubMode.CLEAR;
			}
		}

		public void EndCancelMode()
		{
			lock(this){
				m_MgrStat.submode = eSubMode.NORMAL;
			}
		}

		public void SetRemoteMode()
		{
			lock(this){
				m_MgrStat.sysmode = eSysMode.REMOTE;
			}
		}

		/// <summary>
		/// Always returns OK. Only sysmode changes, unlike SetSysLocalIdleMode, which also resets
		/// submode, appmode and cmdmode.
		/// </summary>
		public MgrRet SetLocalMode()
		{
			lock(this){
				m_MgrStat.sysmode = eSysMode.LOCAL;
			}
			return MgrRet.OK;
		}

		/******** Resource Count ********/
		public void CheckResourceCount(AppsList apps)
		{
			// Maps each token name to the name of the application currently kept as its holder. It
			// is local, so each call starts fresh.
			Hashtable resouceList = new Hashtable();
			lock(this)
			{
				foreach( AppInfo app in apps){

					AppInfo	boundApp = null;
					for(int j=0; j<app.token.Count; j++){
						TokenInfo token = (TokenInfo)app.token[j];
						// Only tokens marked held take part; unheld tokens never conflict.
						if(token.hold == true){
							if(resouceList.Contains(token.name) == true){
								string name = (string)resouceList[token.name];
								// The other holder is looked up in the list passed in.
								AppInfo appSame = (AppInfo)apps[name];

								// The entry with the smaller zorder keeps the token. Example: A
								// (zorder 1) holds T and B (zorder 2) also holds T. When B is
								// reached, 1 < 2, so B loses. Had B zorder 0, A would lose and the
								// map would point T at B.
								if(appSame.zorder < app.zorder){
									// earlier AppInfoにtokenを渡す
									// 新しい方のtokenを消す
									boundApp = app;
								}else{
									// newer AppInfoにtokenを渡す
									// earlier AppInfoのtokenを消す
									// list上のtokenとappを交換する
									boundApp = appSame;
									resouceList[token.name] = app.name;
								}
								// Checking of this application stops at its first conflict.
								break;
							}else{
								resouceList.Add(token.name, app.name);
							}
						}
					}
					if(boundApp != null){
						ArrayList resList;
						// The loser gives up all of its tokens. The released list is discarded and
						// no resource counter is changed here.
						boundApp.ReleaseToken(out resList);
					}
				}
			}
			return;
		}

		/******** CHECK COMMAND INTERFERENCE ********/
		public int CheckCmdStart(string sender, string receiver, eCmdMode cmdmode)
		{
			// Stays 0 when the command starts directly. Otherwise it becomes one of the MgrRet
			// codes below or the result of the wait.
			int ret = 0;
			eCmdOpe ope = eCmdOpe.EXEC;
			CmdEntry cmdentry;

			lock(this){
				if (cmdmode == eCmdMode.SHUTDOWN)
				{
					// Once set, later refusals no longer raise an error dialog; nothing in this
					// class sets it back.
					m_IsShutDown = true;
				}

				// check command sender
				if(IsValidSender(sender, cmdmode) == false){
					// IsValidSender has already shown its own error dialog.
					return (int)MgrRet.INVALID_COMMANDER;
				}

				// check command receiver
				if(this.IsValidReceiver(receiver, cmdmode ) == false){
					return (int)MgrRet.INVALID_RECEIVER;
				}

				// execution
				cmdentry = new CmdEntry(sender, receiver, cmdmode);

				// SIRIUS追加
				if(cmdmode == eCmdMode.CMDEXT){
					// The command text is read from AppMgrCtrl's static field at this moment, so
					// CheckAppSyncCommand can inspect it during the interference check.
					cmdentry.CommandString = AppMgrCtrl.m_CommandString;
				}

				// With bFirstCheck true the queue is consulted as well, so a new command cannot
				// overtake commands already waiting.
				ope = CheckCmdInterference(cmdentry, true);
				switch(ope){
				case eCmdOpe.EXEC:
					// The command is registered as running before the lock is released, so any
					// command checked after it sees it.
					m_MgrStat.execmd.Add(cmdentry);
					break;
				case eCmdOpe.WAIT:
					// The event is attached inside the lock, so it exists before CheckCmdEnd could
					// promote the entry and set its result.
					cmdentry.Event = new SingleEvent();
					m_MgrStat.waitcmd.Add(cmdentry);
					break;
				case eCmdOpe.NACT:
					// NACT, FAIL and CANC leave the command in neither list. The caller gets the
					// code and has nothing to end.
					ret = (int)MgrRet.EXEC_NACT;
					break;
				case eCmdOpe.FAIL:
					ret = (int)MgrRet.EXEC_ERROR;
					break;
				case eCmdOpe.CANC:
					ret = (int)MgrRet.EXEC_CANCEL;
					break;
				}
			}
			// The wait is done outside the lock; otherwise CheckCmdEnd could never take the lock
			// to release this command. The wait is unbounded and ends only when CheckCmdEnd,
			// ClearWaitCmd or RemoveWaitCmd signals it. The event's result value is returned, so
			// a cancelled wait is reported to the caller.
			if(ope == eCmdOpe.WAIT){
				// wait completing conflicting process
				ret = cmdentry.Event.Wait(INFINITE);
				// Cleared after the wait. If the entry was promoted, it now sits in execmd and
				// must still be ended with CheckCmdEnd.
				cmdentry.Event = null;
			}else if(ret == (int)MgrRet.EXEC_ERROR || ret == (int)MgrRet.EXEC_NACT){
				// Refusals are shown only before shutdown. A CANC result is never shown here.
				if (!m_IsShutDown) {
					string str = "";
					// The message lists the mode of every running command; for example, two
					// running entries of modes LOCAL and CMDEXT produce "LOCAL CMDEXT " in the
					// text.
					foreach (CmdEntry entry in m_MgrStat.execmd) {
						str += entry.CmdMode.ToString() + " ";
					}
					if(cmdmode == eCmdMode.REMOTE ||
						cmdmode == eCmdMode.LOCAL){
						m_Main.ShowError("["+cmdmode.ToString()+"]",  "The command cannot be begun now.(" + str + " is executing.)");
					}else if(sender == "USER"){
						// User commands are labelled with the bracketed text from the shared
						// CmdString rather than with the mode name.
						m_Main.ShowError(m_Main.Doc.CmdString.MakeBracketCmdString(), "The command cannot be begun now.(" + str + " is executing.)");
					}else{
						m_Main.ShowError("["+cmdmode.ToString()+"]", "The command cannot be begun now.(" + str + " is executing.)");
					}
				}
			}
			return ret;
		}

		private bool IsValidSender(string sender, eCmdMode cmdmode)
		{
			bool isValid = true;

			// An empty name fails and CONFIG, USER and MGR pass. Any other name must be a listed
			// application that is LOAD or ADDIN, or LOADING with one of the four modes below.
			if(sender == null || sender.Length == 0){
				isValid = false;
			}else if(sender == "CONFIG" || sender == "USER" || sender == "MGR"){
				// Config or User or Mgr
				isValid = true;
			}else{
				// APP
				AppInfo app = this.Apps[sender];
				if(app == null){
					// invalid appname
					isValid = false;
				}else if(app.stat == eAPPSTAT.LOADING){
					switch(cmdmode){
					case eCmdMode.CONNECT:
					case eCmdMode.WNDSTAT:
					case eCmdMode.CMDEXT:
					case eCmdMode.STB:
						break;
					default:
						// 上記以外のコマンドが無視されているのは意図した動作です。Loadingは管理者が制御をするべきではない。
						LogWrapperCS logger = new LogWrapperCS();
						// The refusal is written to the event log as well as shown.
						logger.EventLogCS("aaa", "AppMgrDoc.cs", 1505, "----- " + cmdmode.ToString() + " command is Invalid in Loading.");
						isValid = false;
						break;
					}
				}else if(app.stat != eAPPSTAT.LOAD &&
					app.stat != eAPPSTAT.ADDIN){
					isValid = false;
				}
			}
			if(isValid == false){
				// Every rejection ends in this one dialog, whichever rule failed.
				m_Main.ShowError("The transmission origin is illegal.");
			}
			return isValid;
		}

		private bool IsValidReceiver(string receiver, eCmdMode cmdmode)
		{
			bool isValid = true;

			// Besides CONFIG, USER and MGR, the name ALL is accepted here. CheckSameAppResponse2
			// later pairs replies from any sender except MGR with commands sent to ALL.
			if(receiver == null || receiver.Length == 0){
				// invalid
				isValid = false;
			}else if( receiver == "CONFIG" || receiver == "USER" || receiver == "MGR" || receiver == "ALL"){
				// Config or User or Mgr
				isValid = true;
			}else{
				AppInfo app = this.Apps[receiver];
				// Unlike the sender check, any listed application that is not ABORT passes, except
				// that CMDEXT and SYS need an application in state LOAD.
				if(app == null){
					// invalid appname
					isValid = false;
				}else if(app.stat == eAPPSTAT.ABORT){
					// abort
					isValid = false;
				}else if(cmdmode == eCmdMode.CMDEXT || cmdmode == eCmdMode.SYS){
					// normal app
					if(app.stat != eAPPSTAT.LOAD){
						isValid = false;
					}
				}
			}
			if(isValid == false){
				m_Main.ShowError("The reception destination is illegal.");
			}
			return isValid;
		}

		/// <summary>
		/// Each check delegate receives the entry already running or queued (execmd) and the new
		/// command (curcmd). It returns a verdict that CheckCmdInterference treats like a fixed
		/// table entry. This one gives WAIT for every sender, so the new command queues until the
		/// entry ends.
		/// </summary>
		static eCmdOpe CheckRemoteTransition(CmdEntry execmd, CmdEntry curcmd)
		{
			if( curcmd.Sender != "USER" ){
				return eCmdOpe.WAIT;
			}
			return eCmdOpe.WAIT;		// "return eCmdOpe.EXEC" has been changed to "eCmdOpe.WAIT" to avoid that the subsequent command will be executed during processing switchover to remote.(You can enter response commands, etc. during processing switchover to remote.)
		}

		/// <summary>
		/// USER is refused outright and an application that is itself in remote mode gets NACT;
		/// everything else waits.
		/// </summary>
		static eCmdOpe CheckLocalTransition(CmdEntry execmd, CmdEntry curcmd)
		{
			lock (typeof(AppMgrDoc)) {
				if( curcmd.Sender == "USER" ){
					return eCmdOpe.FAIL;
				}else{
					// MGR and CONFIG are not in the list (null here); their commands wait like
					// those of an application in local mode.
					AppInfo app = AppMgrMain.GetInstance().Doc.Apps[curcmd.Sender];
					if( app != null && app.sysmode == eSysMode.REMOTE ){
						return eCmdOpe.NACT;
					}
				}
				return eCmdOpe.WAIT;
			}
		}

		/// <summary>
		/// Returns EXEC only while some running command has mode RCPRM, otherwise FAIL. It scans
		/// the whole running list through the singleton and ignores both arguments.
		/// </summary>
		static eCmdOpe CheckExecRcPrm(CmdEntry execmd, CmdEntry curcmd)
		{
			eCmdOpe retval = eCmdOpe.FAIL;
			lock (typeof(AppMgrDoc)) {
				ArrayList executingCmd = AppMgrMain.GetInstance().Doc.ExeCmd;
				int num = executingCmd.Count;
				for (int i=0; i<num; i++) {
					CmdEntry checkCmd = (CmdEntry)executingCmd[i];
					if( checkCmd.CmdMode == eCmdMode.RCPRM ){
						retval = eCmdOpe.EXEC;
						break;
					}
				}
			}
			return retval;
		}

		/// <summary>
		/// USER commands wait and all others get NACT.
		/// </summary>
		static eCmdOpe CheckRemoteOrApp(CmdEntry execmd, CmdEntry curcmd)
		{
			lock (typeof(AppMgrDoc)) {
				eCmdOpe retval;
				if( curcmd.Sender == "USER" ){
					retval = eCmdOpe.WAIT;
				}else{
					retval = eCmdOpe.NACT;
				}
				return retval;
			}
		}

		/// <summary>
		/// Both senders decide. A running USER command refuses another USER command with FAIL but
		/// lets non-USER commands run. If the running command did not come from USER, the new
		/// command waits.
		/// </summary>
		static eCmdOpe CheckRemoteOrAppOsac(CmdEntry execmd, CmdEntry curcmd)
		{
			lock (typeof(AppMgrDoc)) {
				eCmdOpe retval;
				if( execmd.Sender == "USER" ){
					if( curcmd.Sender == "USER" ){
						retval = eCmdOpe.FAIL;
					}else{
						retval = eCmdOpe.EXEC;
					}
				}else{
					retval = eCmdOpe.WAIT;
				}
				return retval;
			}
		}

		/// <summary>
		/// Only a non-USER sender may run, and only while both the manager and that sender's
		/// application are in remote mode. The sender must be a listed application, since its
		/// sysmode is read. USER gets FAIL, and every other case gets NACT.
		/// </summary>
		static eCmdOpe CheckRemoteOnlyExec(CmdEntry execmd, CmdEntry curcmd)
		{
			lock (typeof(AppMgrDoc)) {
				eCmdOpe retval;
			if( curcmd.Sender == "USER" ){
				retval = eCmdOpe.FAIL;
			}else{
					AppMgrDoc doc = AppMgrMain.GetInstance().Doc;
					AppInfo app = doc.Apps[curcmd.Sender];
					if(doc.SysMode == eSysMode.REMOTE  && app.sysmode == eSysMode.REMOTE ){
						retval = eCmdOpe.EXEC;
					}else{
							//	Remote and because it is not, return the local 
						retval = eCmdOpe.NACT;
					}
			}
			return retval;
		}
		}
		
		// CQ-SAL-AMFS707-001 add modify start
		//CONFIG前後で挙動が違ったので関数にして分けて対応する
		static eCmdOpe CheckSameAppResponse(CmdEntry execmd, CmdEntry curcmd)
		{
			eCmdOpe retval = eCmdOpe.NONE;
			lock (typeof(AppMgrDoc)) {
				if( curcmd.Sender == "CONFIG" ){
					if( AppMgrMain.GetInstance().Doc.ConfigWindow == eWNDSTAT.WAIT_ACT ){
						retval = eCmdOpe.PAIR;
					}else{
						retval = eCmdOpe.CANC;
					}
				}else if( curcmd.Sender == "MGR" ){
					// パスしたい
				}else{
					AppInfo app = AppMgrMain.GetInstance().Doc.Apps[curcmd.Sender];
					retval = eCmdOpe.PAIR;
				}
			}
			return retval;
		}

		/// <summary>
		/// Pairs when the new sender is the entry's receiver, or when the entry went to ALL and the
		/// new sender is not MGR; otherwise NONE. Example: with an entry sent to ALL, a reply from
		/// application A gives PAIR and one from MGR gives NONE.
		/// </summary>
		static eCmdOpe CheckSameAppResponse2(CmdEntry execmd, CmdEntry curcmd)
		{
			eCmdOpe retval = eCmdOpe.NONE;
			lock (typeof(AppMgrDoc)) {
				if( curcmd.Sender == execmd.Receiver ){
					retval = eCmdOpe.PAIR;
				}else if( curcmd.Sender != "MGR" && execmd.Receiver == "ALL" ){
					retval = eCmdOpe.PAIR;
				}
			}
			return retval;
		}

		/// <summary>
		/// Falls back to CheckSameAppResponse2 only on NONE. The first check returns NONE only for
		/// MGR, so MGR pairs here only when it was the entry's receiver.
		/// </summary>
		static eCmdOpe CheckSameAppResponse3(CmdEntry execmd, CmdEntry curcmd)
		{
			eCmdOpe retval = eCmdOpe.NONE;
			lock (typeof(AppMgrDoc)) {
				// 同一アプリケーション間
				//CONFIG前
				retval = CheckSameAppResponse(execmd, curcmd);
				if(retval == eCmdOpe.NONE){
				//	CONFIG後
					retval = CheckSameAppResponse2(execmd, curcmd);
				}
			}
			return retval;
		}

		/// <summary>
		/// A stricter form of CheckSameAppResponse that defaults to FAIL. CONFIG pairs only while
		/// the config window is in WAIT_ACT, an application pairs only while its own window is in
		/// WAIT_ACT, and MGR stays FAIL.
		/// </summary>
		static eCmdOpe CheckSameAppResponse4(CmdEntry execmd, CmdEntry curcmd)
		{
			eCmdOpe retval = eCmdOpe.FAIL;
			lock (typeof(AppMgrDoc)) {
				if( curcmd.Sender == "CONFIG" ){
					if( AppMgrMain.GetInstance().Doc.ConfigWindow == eWNDSTAT.WAIT_ACT ){
						retval = eCmdOpe.PAIR;
					}
				}else if( curcmd.Sender == "MGR" ){
					// パスしたい
				}else{
					AppInfo app = AppMgrMain.GetInstance().Doc.Apps[curcmd.Sender];
					if( app.wnd == eWNDSTAT.WAIT_ACT  ){
						retval = eCmdOpe.PAIR;
					}
				}
			}
			return retval;
		}
		// CQ-SAL-AMFS707-001 add modify end

		static eCmdOpe CheckAppSyncCommand(CmdEntry execmd, CmdEntry curcmd)
		{
			eCmdOpe retVal = eCmdOpe.EXEC;
			lock (typeof(AppMgrDoc)) {
				if( curcmd.Sender == "USER" && curcmd.CmdMode == eCmdMode.CMDEXT )
				{
					if( AppMgrCtrl.IsAppSyncCommand(curcmd.CommandString) ){
						retVal = eCmdOpe.WAIT;
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// A USER command, or a second command from the entry's own sender, waits; commands from
		/// other senders run alongside.
		/// </summary>
		static eCmdOpe CheckUserCommand(CmdEntry execmd, CmdEntry curcmd)
		{
			eCmdOpe retVal = eCmdOpe.EXEC;
			lock (typeof(AppMgrDoc)) {
				if( curcmd.Sender == "USER" )
				{
					retVal = eCmdOpe.WAIT;
				}else if( curcmd.Sender == execmd.Sender ){
					retVal = eCmdOpe.WAIT;
				}
			}
			return retVal;
		}

		/// <summary>
		/// Runs and traces the overlap when the entry did not come from USER and the new sender is
		/// an application rather than MGR or CONFIG; every other case is FAIL.
		/// </summary>
		static eCmdOpe CheckRecieveAppCmd(CmdEntry execmd, CmdEntry curcmd)
		{
			eCmdOpe retVal = eCmdOpe.FAIL;
			lock (typeof(AppMgrDoc)) {
				if( execmd.Sender != "USER" && curcmd.Sender != "MGR" && curcmd.Sender != "CONFIG" ){
					// <USER-CMD>受付中から、アプリからのCmdEntryのハンドリングが定義されている場合許容するようにする。
					LogWrapperCS logger = new LogWrapperCS();
					string cmdStr = String.Format("AppMgrDoc {0}[{1}] interferes in {2}[{3}].", execmd.CmdMode.ToString(), execmd.Sender, curcmd.CmdMode.ToString(), curcmd.Sender);
					logger.TraceLogCS(AppMgrRemoteName, "AppMgrDoc.cs", 0, cmdStr);

					retVal = eCmdOpe.EXEC;
				}
			}
			return retVal;
		}

		/// <summary>
		/// While a USER command runs, the new command may run only if the remote target is CONFIG;
		/// otherwise it waits.
		/// </summary>
		static eCmdOpe CheckConfigExtCmd(CmdEntry execmd, CmdEntry curcmd)
		{
			eCmdOpe retVal = eCmdOpe.WAIT;
			lock (typeof(AppMgrDoc)) {
				if( execmd.Sender == "USER" )
				{
					if( AppMgrMain.GetInstance().Doc.RemoteTarget == "CONFIG" )
					{
						retVal = eCmdOpe.EXEC;
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// Fixed verdicts have no delegate, so CheckCmdInterference returns their Ope as it is.
		/// </summary>
		private static CmdHandle m_hExec = new CmdHandle(eCmdOpe.EXEC, null);
		private static CmdHandle m_hWait = new CmdHandle(eCmdOpe.WAIT, null);
		private static CmdHandle m_hNact = new CmdHandle(eCmdOpe.NACT, null);
		private static CmdHandle m_hFail = new CmdHandle(eCmdOpe.FAIL, null);
		private static CmdHandle m_hCanc = new CmdHandle(eCmdOpe.CANC, null);
		/// <summary>
		/// Delegate handles carry Ope NONE, which is never used, because a non-null Proc is called
		/// instead.
		/// </summary>
		private static CmdHandle m_hCd01 = new CmdHandle(eCmdOpe.NONE, new CmdCheckDelegate(CheckRemoteTransition));
		private static CmdHandle m_hCd02 = new CmdHandle(eCmdOpe.NONE, new CmdCheckDelegate(CheckLocalTransition));
		private static CmdHandle m_hCd03 = new CmdHandle(eCmdOpe.NONE, new CmdCheckDelegate(CheckExecRcPrm));
		private static CmdHandle m_hCd04 = new CmdHandle(eCmdOpe.NONE, new CmdCheckDelegate(CheckRemoteOrApp));
		private static CmdHandle m_hCd05 = new CmdHandle(eCmdOpe.NONE, new CmdCheckDelegate(CheckRemoteOrAppOsac));
		private static CmdHandle m_hCd06 = new CmdHandle(eCmdOpe.NONE, new CmdCheckDelegate(CheckRemoteOnlyExec));
		private static CmdHandle m_hCd07 = new CmdHandle(eCmdOpe.NONE, new CmdCheckDelegate(CheckSameAppResponse));
		private static CmdHandle m_hCd08 = new CmdHandle(eCmdOpe.NONE, new CmdCheckDelegate(CheckSameAppResponse2));
		private static CmdHandle m_hCd09 = new CmdHandle(eCmdOpe.NONE, new CmdCheckDelegate(CheckConfigExtCmd));
		private static CmdHandle m_hCd10 = new CmdHandle(eCmdOpe.NONE, new CmdCheckDelegate(CheckSameAppResponse3));
		private static CmdHandle m_hCd11 = new CmdHandle(eCmdOpe.NONE, new CmdCheckDelegate(CheckSameAppResponse4));
		private static CmdHandle m_hCd12 = new CmdHandle(eCmdOpe.NONE, new CmdCheckDelegate(CheckAppSyncCommand));
		private static CmdHandle m_hCd13 = new CmdHandle(eCmdOpe.NONE, new CmdCheckDelegate(CheckUserCommand));
		private static CmdHandle m_hCd14 = new CmdHandle(eCmdOpe.NONE, new CmdCheckDelegate(CheckRecieveAppCmd));

		/// <summary>
		/// The row index is the mode of the entry already running or queued and the column index is
		/// the mode of the new command, both cast from eCmdMode to int. The table is 26 by 26, so
		/// every mode value used must be below 26. Example: a running entry with mode value 0 meets
		/// a new command with mode value 2; that cell is m_hCd08, so CheckSameAppResponse2 decides.
		/// </summary>
		private CmdHandle[,] m_CmdHandle = new CmdHandle[,]
		{
			{  m_hWait, m_hFail, m_hCd08,m_hNact ,m_hWait, m_hWait, m_hCd07,m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hExec, m_hWait, m_hExec, m_hExec, m_hExec, m_hWait, m_hFail, m_hWait, m_hExec, m_hWait},	// EXEC A
			{  m_hFail, m_hFail, m_hWait, m_hWait, m_hWait, m_hWait, m_hCd07,m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hExec, m_hWait, m_hExec, m_hExec, m_hExec, m_hWait, m_hFail, m_hWait, m_hExec, m_hWait},	// EXEC B
			{  m_hWait, m_hWait, m_hWait, m_hWait, m_hWait, m_hWait, m_hCd07,m_hFail, m_hFail, m_hWait, m_hFail, m_hExec, m_hExec, m_hWait, m_hExec, m_hExec, m_hExec, m_hWait, m_hExec, m_hExec, m_hExec, m_hWait, m_hFail, m_hWait, m_hExec, m_hWait},	// WAIT A
			{  m_hNact, m_hNact, m_hNact, m_hFail, m_hWait, m_hCd01,m_hExec, m_hNact, m_hCd01,m_hCd01, m_hCd01, m_hWait, m_hCd01, m_hWait, m_hWait, m_hWait, m_hFail, m_hCd01, m_hExec, m_hExec, m_hExec, m_hWait, m_hWait, m_hWait, m_hExec, m_hWait},	// WAIT B
			{  m_hFail, m_hFail, m_hFail, m_hWait, m_hWait, m_hCd02,m_hCd07,m_hFail, m_hWait, m_hWait, m_hWait, m_hFail, m_hWait, m_hFail, m_hFail, m_hFail, m_hFail, m_hWait, m_hExec, m_hExec, m_hExec, m_hWait, m_hWait, m_hWait, m_hExec, m_hWait},	// WAIT C
			{  m_hWait, m_hWait, m_hWait, m_hWait, m_hWait, m_hWait, m_hCd07,m_hWait, m_hWait, m_hWait, m_hWait, m_hExec, m_hCd13, m_hWait, m_hWait, m_hExec, m_hWait, m_hCd13, m_hExec, m_hExec, m_hExec, m_hWait, m_hWait, m_hWait, m_hExec, m_hWait},	// WAIT D
			{  m_hWait, m_hWait, m_hWait, m_hWait, m_hWait, m_hWait, m_hCd07,m_hWait, m_hWait, m_hWait, m_hWait, m_hExec, m_hExec, m_hWait, m_hExec, m_hExec, m_hWait, m_hExec, m_hExec, m_hExec, m_hExec, m_hWait, m_hWait, m_hWait, m_hExec, m_hWait},	// WAIT E
			{  m_hFail, m_hFail, m_hWait, m_hWait, m_hFail, m_hWait, m_hExec, m_hCanc, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hWait, m_hExec, m_hExec, m_hExec, m_hWait, m_hWait, m_hWait, m_hExec, m_hWait},	// WAIT F
			{  m_hWait, m_hWait, m_hWait, m_hWait, m_hFail, m_hFail, m_hExec, m_hFail, m_hFail, m_hWait, m_hWait, m_hFail, m_hExec, m_hFail, m_hFail, m_hFail, m_hWait, m_hExec, m_hExec, m_hExec, m_hExec, m_hWait, m_hFail, m_hWait, m_hExec, m_hWait},	// WAIT G
			{  m_hWait, m_hWait, m_hWait, m_hNact, m_hWait, m_hWait, m_hExec, m_hWait, m_hWait, m_hWait, m_hWait, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hExec, m_hNact, m_hExec, m_hExec, m_hExec, m_hWait, m_hFail, m_hWait, m_hExec, m_hWait},	// WAIT H	not execute WNDSTAT in CONFIG change
			{  m_hCd03, m_hCd03, m_hCd03, m_hNact,m_hFail, m_hFail, m_hExec, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hExec, m_hFail, m_hFail, m_hFail, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hFail, m_hWait, m_hExec, m_hExec},	// WAIT X
			{  m_hFail, m_hFail, m_hExec, m_hFail, m_hWait, m_hExec, m_hExec, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hWait, m_hWait, m_hWait, m_hWait, m_hWait, m_hWait, m_hWait, m_hWait, m_hExec, m_hWait},	// EXEC X UPDATE FOR CAPTURE_TRIGGER CMD
			{  m_hFail, m_hFail, m_hExec, m_hExec, m_hWait,	m_hExec, m_hExec, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hExec, m_hWait, m_hWait, m_hWait, m_hWait, m_hWait, m_hWait, m_hExec, m_hExec, m_hWait},	// EXEC Y
			{  m_hFail, m_hFail, m_hWait, m_hFail, m_hWait, m_hWait, m_hCd07,m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hWait, m_hWait, m_hExec, m_hExec, m_hExec, m_hWait, m_hWait, m_hWait, m_hExec, m_hWait},	// WAIT I
			{  m_hFail, m_hFail, m_hExec, m_hFail, m_hWait, m_hExec, m_hExec, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hExec, m_hWait, m_hExec, m_hExec, m_hExec, m_hFail, m_hWait, m_hWait, m_hExec, m_hWait},	// WAIT Y
			{  m_hFail, m_hFail, m_hExec, m_hExec, m_hExec, m_hCd05, m_hExec, m_hFail, m_hCd05,m_hCd05, m_hCd05, m_hCd05, m_hCd05, m_hCd05, m_hCd05, m_hCd05, m_hExec, m_hCd05, m_hExec, m_hExec, m_hExec, m_hFail, m_hWait, m_hWait, m_hExec, m_hExec},	// EXEC Z SetupReadable_Cmd Process only as a command from Remote
			{  m_hExec, m_hExec, m_hExec, m_hFail, m_hWait, m_hCd04, m_hExec, m_hFail, m_hFail, m_hWait, m_hWait, m_hWait, m_hExec, m_hWait, m_hWait, m_hWait, m_hWait, m_hExec, m_hExec, m_hExec, m_hExec, m_hWait, m_hWait, m_hWait, m_hExec, m_hWait},	// WAIT Z
			{  m_hCd09, m_hCd09, m_hCd09, m_hExec, m_hExec, m_hExec, m_hCd07, m_hExec, m_hWait, m_hWait, m_hWait, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hCd12, m_hExec, m_hExec, m_hExec, m_hExec, m_hCd09, m_hWait, m_hExec, m_hExec, m_hExec },// WAIT XX
			{  m_hExec, m_hExec, m_hExec, m_hWait, m_hWait, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hWait, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hWait, m_hWait, m_hExec, m_hWait},	// EXEC AA APL_UPDATE_TO_REMOTE_PARAM
			{  m_hExec, m_hExec, m_hExec, m_hWait, m_hWait, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hWait, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hWait, m_hWait, m_hExec, m_hWait},	// EXEC BB APL_UPDATE_FROM_REMOTE_PARAM
			{  m_hExec, m_hExec, m_hExec, m_hWait, m_hWait, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hWait, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hWait, m_hWait, m_hExec, m_hWait},
			{  m_hWait, m_hWait, m_hWait, m_hWait, m_hWait, m_hWait, m_hWait, m_hWait, m_hWait, m_hWait, m_hWait, m_hExec, m_hExec, m_hWait, m_hFail, m_hFail, m_hWait, m_hWait, m_hExec, m_hExec, m_hExec, m_hWait, m_hFail, m_hExec, m_hExec, m_hWait},	// DATA RX SETUP_REPLY -> OSA-E02-初期処理(check) データ未受信でWAITしている状態
			{  m_hFail, m_hFail, m_hFail, m_hExec, m_hExec, m_hWait, m_hExec, m_hFail, m_hWait, m_hFail, m_hFail, m_hExec, m_hExec, m_hFail, m_hFail, m_hExec, m_hExec, m_hWait, m_hExec, m_hExec, m_hExec, m_hFail, m_hFail, m_hWait, m_hExec, m_hExec},	// EXEC CC User command execution（on ACT or ACTWAIT state）
			{  m_hWait, m_hWait, m_hWait, m_hWait, m_hWait, m_hWait, m_hWait, m_hWait, m_hWait, m_hWait, m_hWait, m_hExec, m_hExec, m_hWait, m_hWait, m_hWait, m_hWait, m_hWait, m_hExec, m_hExec, m_hExec, m_hWait, m_hWait, m_hWait, m_hExec, m_hExec},	// EXEC DD User command execute（it operates when it is a command that is not either knock CONFIG out completely by this to other states）
			{  m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hWait, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec, m_hExec},	// DATA RX SETUP_USER_CMD
			{  m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hCd11, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hFail, m_hCd14, m_hFail, m_hExec, m_hFail, m_hFail, m_hFail, m_hExec, m_hFail},	// DATA TX SETUP_REPLY
		};

		// CheckCmdInterference
		public eCmdOpe CheckCmdInterference(CmdEntry ent, bool bFirstCheck)
		{
			// Stays EXEC unless a running command objects; an empty running list leaves it EXEC.
			eCmdOpe retVal = eCmdOpe.EXEC;
			eCmdOpe wrtVal = eCmdOpe.NONE;
			int i;

			// The loop ends at the first verdict that is not EXEC. WAIT and NONE end it through
			// the loop condition, and FAIL, NACT, CANC or PAIR through the break.
			for(i=0; i<this.m_MgrStat.execmd.Count && retVal == eCmdOpe.EXEC; i++)
			{
				CmdEntry entry = (CmdEntry)this.m_MgrStat.execmd[i];
				// The row is the running entry's mode and the column is the new command's mode.
				CmdHandle handle = this.m_CmdHandle[ (int)entry.CmdMode, (int)ent.CmdMode];
				if( handle.Proc != null ){
					retVal = handle.Proc(entry, ent);
				}else{
					retVal = handle.Ope;
				}
				if( retVal == eCmdOpe.EXEC ){
					if( wrtVal == eCmdOpe.WAIT ){
						retVal = eCmdOpe.WAIT;
					}
				}else if( retVal != eCmdOpe.WAIT && retVal != eCmdOpe.NONE ){
					break;
				}
				wrtVal = retVal;
			}
			// NONE means no rule claimed the pair, and it is treated as WAIT.
			if( retVal == eCmdOpe.NONE ){
				retVal = eCmdOpe.WAIT;
			}
			// On the first check, a command that could run is still queued while anything is
			// waiting, unless its mode is one of the ten listed below, which may pass the queue.
			if( retVal == eCmdOpe.EXEC ){
				if( bFirstCheck == true ){
					eCmdMode mode = ent.CmdMode;
					switch(mode){
					case eCmdMode.ESR:
					case eCmdMode.STB:
					case eCmdMode.WNDSTAT:
					case eCmdMode.LOCAL:
					case eCmdMode.ACTIVATE:
					case eCmdMode.APPERRDLG:
					case eCmdMode.CMDEXT:
					case eCmdMode.QRY:
					case eCmdMode.UNLOAD:
					case eCmdMode.SETCOND:
						break;
					default:
						if( this.m_MgrStat.waitcmd.Count > 0 ){
							retVal = eCmdOpe.WAIT;
						}
						break;
					}
				}
			}
			// A command headed for the queue is also checked against each earlier waiter, and the
			// first verdict other than EXEC or WAIT replaces WAIT. Example: the running list
			// allows the command and one waiter's cell gives FAIL, so the result is FAIL and the
			// caller is refused instead of queued.
			if( retVal == eCmdOpe.WAIT ){
				if( bFirstCheck == true ){
					wrtVal = retVal;
					for(i=0; i<this.m_MgrStat.waitcmd.Count; i++)
					{
						CmdEntry entry = (CmdEntry)this.m_MgrStat.waitcmd[i];
						// Stops at the command itself. On the first check it is not queued yet, so
						// the whole queue is scanned.
						if( entry == ent ){
							break;
						}
						CmdHandle handle = this.m_CmdHandle[ (int)entry.CmdMode, (int)ent.CmdMode];
						if( handle.Proc != null ){
							wrtVal = handle.Proc(entry, ent);
						}else{
							wrtVal = handle.Ope;
						}
						if( wrtVal != eCmdOpe.EXEC && wrtVal != eCmdOpe.WAIT ){
							if( retVal != wrtVal ){
								retVal = wrtVal;
							}
							break;
						}
						wrtVal = retVal;
					}
				}
			}
			// A PAIR is a reply matched to its command, and it runs at once.
			if( retVal == eCmdOpe.PAIR ){
				retVal = eCmdOpe.EXEC;
			}
			return retVal;
		}

		// CheckCmdEnd
		// ret	0 : 発行可能
		//		1 : 発行不可
		//		2 : 試行可能
		public int CheckCmdEnd(string sender, string receiver, eCmdMode cmdmode)
		{
			// Matches without a command string.
			return CheckCmdEnd(sender, receiver, cmdmode, null);
		}

		// CheckCmdEnd(AppCtrlでは非推奨)
		// ret	0 : 発行可能
		//		1 : 発行不可
		//		2 : 試行可能
		public int CheckCmdEnd(string sender, string receiver, eCmdMode cmdmode, string cmdstring)
		{
			lock(this){
				// Only the first matching running entry is removed. If none matches, the queue is
				// still re-examined.
				for(int i=0; i<this.m_MgrStat.execmd.Count; i++)
				{
					CmdEntry entry = (CmdEntry)this.m_MgrStat.execmd[i];
					if( entry.IsSameEntry(sender, receiver, cmdmode, cmdstring  ) == true )
					{
						cmdmode = entry.CmdMode;
						this.m_MgrStat.execmd.RemoveAt(i);
						break;
					}
				}
				// Waiters are promoted strictly from the head. The loop stops at the first waiter
				// that still cannot run, so later waiters never overtake it.
				while(this.m_MgrStat.waitcmd.Count > 0){
					CmdEntry wait_entry1 = (CmdEntry)this.m_MgrStat.waitcmd[0];
					// With bFirstCheck false only running commands are consulted, including
					// waiters promoted earlier in this same loop.
					if( this.CheckCmdInterference(wait_entry1, false) == eCmdOpe.EXEC ){
						// WAITリストから削除
						this.m_MgrStat.waitcmd.RemoveAt(0);
						// EXECリストに追加
						this.m_MgrStat.execmd.Add(wait_entry1);
						// This result is what the waiting CheckCmdStart returns. The entry is
						// already in execmd, so its owner must end it with CheckCmdEnd.
						wait_entry1.Event.RetVal = (int)MgrRet.OK;
					}else{
						break;
					}
				}
			}
			// Returns OK whether or not anything matched.
			return (int)MgrRet.OK;
		}

		public bool IsExecutingCmd(eCmdMode cmdmode)
		{
			bool retVal = false;

			lock(this){
				for(int i=0; i<this.m_MgrStat.execmd.Count; i++)
				{
					CmdEntry entry = (CmdEntry)this.m_MgrStat.execmd[i];
					if( entry.CmdMode == cmdmode )
					{
						retVal = true;
						break;
					}
				}
			}
			return retVal;
		}

		public bool IsExecutingCmd(CmdEntry entry)
		{
			bool retVal = false;

			lock(this){
				for(int i=0; i<this.m_MgrStat.execmd.Count; i++)
				{
					CmdEntry executing = (CmdEntry)this.m_MgrStat.execmd[i];
					if(executing.Equals(entry))
					{
						retVal = true;
						break;
					}
				}
			}
			return retVal;
		}

		public CmdEntry GetExecutingCmd()
		{
			CmdEntry resCmdMode = null;
			int count = 0;
			// Needs at least two running entries; with fewer it returns null.
			if (this.ExeCmd.Count < 2){
				return null;
			}

			// キャンセルコマンドの完了待ち
			if (m_CancelCmdEntry != null){
				// Waits for the entry returned by the previous call to leave the running list. It
				// polls at most 50 times, 100 ms apart (about five seconds), pumping window
				// messages meanwhile.
				while(IsExecutingCmd(m_CancelCmdEntry) && count < 50)
				{
					Application.DoEvents();
					Thread.Sleep(100);
					count++;
				}
				m_CancelCmdEntry = null;
				// Gives up with null on timeout, or when the running list has dropped below two
				// entries.
				if (this.ExeCmd.Count < 2 || count >= 50){
					return null;
				}
			}

			lock(this){
				for(int i=0; i<this.m_MgrStat.execmd.Count; i++)
				{
					resCmdMode = (CmdEntry)this.m_MgrStat.execmd[i];
					// Picks the first running entry whose mode is not CLEAR. If every entry is
					// CLEAR, the loop ends on the last one and returns it. Example: running
					// [CLEAR, REMOTE] returns the REMOTE entry.
					if(resCmdMode.CmdMode != eCmdMode.CLEAR)
					{
						break;
					}
				}
				// Remembered, so the next call first waits for it to finish.
				m_CancelCmdEntry = resCmdMode;
			}

			return resCmdMode;
		}

		public CmdEntry GetExecutingCmd(eCmdMode cmdmode)
		{
			lock(this){
				// Returns the first running entry of that mode, or null if there is none.
				for(int i=0; i<this.m_MgrStat.execmd.Count; i++)
				{
					CmdEntry entry = (CmdEntry)this.m_MgrStat.execmd[i];
					if( entry.CmdMode == cmdmode )
					{
						return entry;
					}
				}
			}
			return null;
		}

		public void ClearWaitCmd()
		{
			lock(this){
				// Every waiter is released with EXEC_CANCEL, which its CheckCmdStart returns, and
				// the queue is then emptied.
				for(int i=0; i<this.m_MgrStat.waitcmd.Count; i++)
				{
					((CmdEntry)this.m_MgrStat.waitcmd[i]).Event.RetVal = (int)MgrRet.EXEC_CANCEL;
				}
				this.m_MgrStat.waitcmd.Clear();
			}
		}

		public void RemoveWaitCmd(string appname, int ret)
		{
			lock(this){
				// 強制終了させるため、送受信アプリの待ちを解除する。
				for(int i=0; i<this.m_MgrStat.waitcmd.Count; i++)
				{
					CmdEntry entry = (CmdEntry)this.m_MgrStat.waitcmd[i];
					// Matches either end of the command. Each released waiter's CheckCmdStart
					// returns ret.
					if(entry.Sender == appname || entry.Receiver == appname)
					{
						entry.Event.RetVal = ret;
						this.m_MgrStat.waitcmd.RemoveAt(i);
						// Steps back after RemoveAt so the entry that shifted into this index is
						// not skipped.
						i--;
					}
				}
			}
		}

		public bool IsWaitingForReplyWndStat(string appname)
		{
			bool isWaiting = false;
			lock(this){
				// CONFIG uses the shared ConfigEvent and ConfigWindow. Any other name must be a
				// listed application, since its wnd is read.
				if(appname == "CONFIG"){
					if(this.ConfigWindow == eWNDSTAT.WAIT_ACT)
					{
						ConfigEvent.Set();
						isWaiting = true;
					}
				}else{
					AppInfo app = this.m_AppsList[appname];
					if(app.wnd == eWNDSTAT.WAIT_ACT)
					{
						// Signals the application's own event; true tells the caller that a
						// waiting reply was released.
						app.wndevent.Set();
						isWaiting = true;
					}
				}
			}
			return isWaiting;
		}
		public bool HasToken(string appname, out ArrayList reslist)
		{
			lock(this){
				// The application must be listed, since the lookup is used directly.
				return this.m_AppsList[appname].HasToken(out reslist);
			}
		}

		public bool HasToken(string appname)
		{
			bool hasToken = false;

			lock(this){
				AppInfo app = this.m_AppsList[appname];
				// An unknown name gives false instead of failing.
				if(app != null){
					hasToken = app.HasToken();
				}
			}
			return hasToken;
		}

		public void NotifyGetToken(string appname)
		{
			lock(this){
				AppInfo app = m_AppsList[appname];
				for(int i=0; i<app.token.Count; i++)
				{
					TokenInfo token = (TokenInfo)app.token[i];
					// For each token the application marks held, the resource counter is taken
					// once more. A refusal means the counters and the hold flags disagree, and it
					// is shown as a system error.
					if(token.hold == true){
						ResInfo res = (ResInfo)m_ResList[token.name];
						if(res.GetRes() == false){
							m_Main.ShowError("System error" , "The Token maintenance flag is not corresponding to information on the resource counter. ");
						}
					}
				}
			}
		}

		public int GetTokenCount(string appname)
		{
			int tokencount = 0;

			lock(this){
				AppInfo app = this.m_AppsList[appname];
				for(int i=0; i<app.token.Count; i++)
				{
					TokenInfo token = (TokenInfo)app.token[i];
					ResInfo res = (ResInfo)m_ResList[token.name];
					// Overwritten for each token, so the result is the count of the last token's
					// resource; an application with no tokens gives 0.
					tokencount = res.count;
				}
			}
			return tokencount;
		}

		public bool CatchTokenInitial(string appname, out ArrayList reslist)
		{
			bool bGet = true;

			lock(this){
				reslist = new ArrayList();
				AppInfo app = this.m_AppsList[appname];
				for(int i=0; i<app.token.Count; i++)
				{
					TokenInfo token = (TokenInfo)app.token[i];
					// While loading, only tokens already marked held are taken; outside loading,
					// every token is taken.
					if(token.hold == true || this.SysMode != eSysMode.LOADING){
						ResInfo res = (ResInfo)m_ResList[token.name];
						if(res.GetRes() == false){
							reslist.Add(res.name);
							bGet = false;
						}
						// The token is marked held even when GetRes failed. Failed resource names
						// go back in reslist and the result is false.
						token.hold = true;
					}
				}
			}
			return bGet;
		}

		public bool CatchRemainToken(string appname)
		{
			bool bGet = true;

			lock(this){
				AppInfo app = this.m_AppsList[appname];
				for(int i=0; i<app.token.Count; i++)
				{
					TokenInfo token = (TokenInfo)app.token[i];
					if(token.hold == true || this.SysMode != eSysMode.LOADING){
						ResInfo res = (ResInfo)m_ResList[token.name];
						// The GetRes result is ignored, and the method returns true in every case.
						res.GetRes();
						token.hold = true;
					}
				}
			}
			return bGet;
		}

		public bool CatchToken(string appname, out ArrayList reslist)
		{
			bool bGet = true;

			lock(this){
				reslist = new ArrayList();
				AppInfo app = this.m_AppsList[appname];
				for(int i=0; i<app.token.Count; i++)
				{
					TokenInfo token = (TokenInfo)app.token[i];
					// Already-held tokens are skipped. A token becomes held only when its resource
					// is granted, and refused names go to reslist.
					if(token.hold == false){
						ResInfo res = (ResInfo)m_ResList[token.name];
						if(res.GetRes() == true){
							token.hold = true;
						}else{
							reslist.Add(res.name);
							bGet = false;
						}
					}
				}
			}
			return bGet;
		}

		public void ReleaseToken(string appname)
		{
			lock(this)
			{
				ArrayList reslist;
				// AppInfo.ReleaseToken reports the resources it gave up, and each one's counter is
				// reduced once below, so the counters follow the hold flags.
				this.m_AppsList[appname].ReleaseToken(out reslist);
				for(int i=0; i<reslist.Count; i++)
				{
					string	strRes = (string)reslist[i];
					ResInfo res = (ResInfo)m_ResList[strRes];
					res.ReduceRes();
				}
			}
		}

		public string GetSameTokenApp(string appname, string token)
		{
			lock(this){
				for(int i=0; i<m_AppsList.Count; i++)
				{
					AppInfo app = m_AppsList[i];
					// Skips the asking application and returns the first other holder of the named
					// token, or null.
					if(app.name != appname)
					{
						for(int j=0; j<app.token.Count; j++)
						{
							TokenInfo token1 = (TokenInfo)app.token[j];
							if(token1.name == token && token1.hold == true){
								return app.name;
							}
						}
					}
				}
			}
			return null;
		}

		public string GetSameTokenApp(string token)
		{
			// The same search, but every application counts, including any caller.
			lock(this){
				for(int i=0; i<m_AppsList.Count; i++)
				{
					AppInfo app = m_AppsList[i];
					for(int j=0; j<app.token.Count; j++)
					{
						TokenInfo token1 = (TokenInfo)app.token[j];
						if(token1.name == token && token1.hold == true){
							return app.name;
						}
					}
				}
			}
			return null;
		}

		public bool GetSameTokenApps(string appname, ArrayList tokens, Hashtable hash)
		{
			bool bGet = true;

			lock(this){
				for(int i=0; i<tokens.Count; i++)
				{
					string name = (string)tokens[i];
					string appname1 = GetSameTokenApp(appname, name);
					if(appname1 != null){
						// Groups tokens by holder: tokens [X, Y] both held by application B give
						// hash {B: [X, Y]}.
						if(hash.Contains(appname1) == true){
							((ArrayList)hash[appname1]).Add(name);
						}else{
							ArrayList tks = new ArrayList();
							tks.Add(name);
							hash.Add(appname1, tks);
						}
					}else{
						// A token with no other holder is reported and makes the result false, but
						// the remaining tokens are still grouped.
						m_Main.ShowError("System error" , "The application program that maintains the Token that tries to be acquired is not found. ");
						bGet = false;
					}
				}
			}

			return bGet;
		}

		public void ChangeAllAppsSysMode(bool remote)
		{
			m_Main.LogEnter(m_Main.LogKey , m_SrcFile , 0 ,"ChangeAllAppsSysMode Start" + "remote=" + remote.ToString());

			lock(this){
				// Only the applications and the config mode change; m_MgrStat.sysmode is set
				// separately through SetRemoteMode or SetLocalMode.
				foreach(AppInfo app in m_AppsList){
					if(remote){
						app.sysmode = eSysMode.REMOTE;
					}else{
						app.sysmode = eSysMode.LOCAL;
					}
				}
				if(remote){
					this.m_ConfigSysMode = eSysMode.REMOTE;
				}else{
					this.m_ConfigSysMode = eSysMode.LOCAL;
				}
			}
        }

        private void OnRegisterUpdate(byte esb, byte stb){}
        /******** Error Function ********/

        public void SetError(string msg)
		{
			// Empty messages are dropped. msg must not be null, since its Length is read.
			if(msg.Length > 0){
				m_ErrorMsg.Add(msg);
			}
		}

		// Application list file
		public int SvPrm(string path , ePARAMTYPE eParamType)
		{
			int ret = (int)MgrRet.OK;
			// Saves all live lists plus m_ComInfo and m_RemoteAddr without taking the lock; any
			// non-OK save result becomes INVALID_PARAMETER.
			if(m_MgrParam.SaveParamFile
				(path , m_HardOption , m_ResList, m_AppsList , m_ComInfo ,
				m_RemoteAddr , eParamType ) != eStat.OK){
				ret = (int)MgrRet.INVALID_PARAMETER;
			}
			return ret;
		}

		// Config parameter file
		public int LoadPrm(string path)
		{
			lock(this){
				// Both lists are emptied before loading, so a failed load leaves them as
				// LoadParamFile left them, not as they were.
				m_ResList.Clear();
				m_AppsList.Clear();

				if(m_MgrParam.LoadParamFile(path, m_HardOption , m_ResList , m_AppsList , ref m_ComInfo ,
					ref m_RemoteAddr , ePARAMTYPE.SVPARAM) != eStat.OK){
					return (int)MgrRet.INVALID_PARAMETER;
				}
			}
			return (int)MgrRet.OK;
		}

		// Add new application list from parameter file
		public int InsertAppFromNewParam(string path)
		{

			// Loads into the staging lists. Only applications are merged below, so m_ResList is
			// left unchanged.
			m_ResList2 = new Hashtable();
			m_AppsList2 = new AppsList();

			if( m_MgrParam.LoadParamFile(path, m_HardOption , m_ResList2 ,
				m_AppsList2 , ref m_ComInfo2 , ref m_RemoteAddr2 , ePARAMTYPE.SVPARAM) != eStat.OK )
			{
				return (int)MgrRet.INVALID_PARAMETER;
			}
			// Resolves duplicate holders within the new file before the merge, outside the lock.
			this.CheckResourceCount(m_AppsList2);


			lock(this){
				foreach(AppInfo app in m_AppsList2)
				{
					// Only applications marked LOAD in the file and not already listed are added,
					// and they join as UNLOAD.
					if(app.stat == eAPPSTAT.LOAD && this.m_AppsList.Contains(app.name) == false)
					{
						app.stat = eAPPSTAT.UNLOAD;
						this.m_AppsList.Add(app);
					}
				}
			}
			return (int)MgrRet.OK;
		}

		// Change application information list to new list
		public void ChangeNewAppsList()
		{
			lock(this){
				foreach(AppInfo app1 in m_AppsList)
				{
					// Carries the runtime fields from each live entry to the staged entry of the
					// same name. The state is carried only for add-ins.
					AppInfo app2 = m_AppsList2[app1.name];
					if(app2 != null){
						app2.proc = app1.proc;
						app2.cmdlist = app1.cmdlist;
						app2.sysmode = app1.sysmode;
						app2.AddIn = app1.AddIn;
						if(app2.AddIn){
							app2.stat = app1.stat;
						}
					}
				}
				ArrayList alls = m_AppsList.GetAllApps();
				// Applications missing from the new file are kept and marked UNLOAD.
				for(int i=1;i<=alls.Count;i++){
					string appname = alls[i-1].ToString();
					if(m_AppsList2.Contains(appname) == false){
						AppInfo app = m_AppsList[appname];
						app.stat = eAPPSTAT.UNLOAD;
						m_AppsList2.Add(app);
					}
				}
				m_ResList.Clear();
				m_AppsList.Clear();

				// Hashtable(IDictionary) copies the entries, so clearing m_ResList2 afterwards
				// leaves the new live table intact.
				m_ResList = new Hashtable(m_ResList2);
				m_AppsList = new AppsList(m_AppsList2);

				m_ResList2.Clear();
				m_AppsList2.Clear();
			}
		}

		// Change application Procname to new Procname, if parameter save.
		public void ChangeNewAppsList2()
		{
			lock(this){
				foreach(AppInfo app2 in m_AppsList2)
				{
					// The reverse direction of ChangeNewAppsList: staged runtime fields are copied
					// onto live entries of the same name, and the live lists are otherwise kept.
					AppInfo app1 = m_AppsList[app2.name];
					if(app1 != null){
						app1.proc = app2.proc;
						app1.cmdlist = app2.cmdlist;
						app1.sysmode = app2.sysmode;
						app1.AddIn = app2.AddIn;
						if(app1.AddIn){
							app1.stat = app2.stat;
						}
					}
				}
				m_ResList2.Clear();
				m_AppsList2.Clear();
			}
		}

		// backup application resource information list
		public void BackupAppsResourceList()
		{
			// Both staging lists must already exist, since Clear is called on them; only
			// InsertAppFromNewParam and UpdateMenuPos create them.
			m_ResList2.Clear();
			m_AppsList2.Clear();

			m_ResList2 = new Hashtable(m_ResList);
			m_AppsList2 = new AppsList(m_AppsList);
		}

		// get application list's Remote information
		public void GetAppsRemoteInfo(Hashtable remoteinfo)
		{
			ArrayList apps = m_AppsList.GetAllApps();
			foreach(string appname in apps){
				AppInfo app = m_AppsList[appname];

				// Only LOAD and ADDIN applications are reported, and used is true only for LOAD.
				// Entries are keyed by application name and overwrite existing keys; no lock is
				// taken.
				if(app.stat == eAPPSTAT.LOAD || app.stat == eAPPSTAT.ADDIN)	// EOK2008EX
				{
					RemoteInfo info = new RemoteInfo();
					info.portno = app.portno;
					if(app.stat == eAPPSTAT.LOAD){	// EOK2008EX
						info.used = true;
					}else{
						info.used = false;
					}
					remoteinfo[app.name] = info;
				}
			}
		}

		// update menu position
		public int UpdateMenuPos(string path)
		{
			this.m_Main.LogEnter(this.m_Main.LogKey , this.m_SrcFile , 0 , "UpdateMenuPos Enter path="  + path);
			m_ResList2 = new Hashtable();
			m_AppsList2 = new AppsList();

			if( m_MgrParam.LoadParamFile(path, m_HardOption , m_ResList2 ,
				m_AppsList2 , ref m_ComInfo2 , ref m_RemoteAddr2 , ePARAMTYPE.INSTALLPARAM2) != eStat.OK ){
				return (int)MgrRet.INVALID_PARAMETER;
			}
			lock(this){
				// Only the menu number and page are copied, and only onto applications already
				// listed; new names in the file are ignored.
				ArrayList matching_app = this.m_AppsList2.GetAllApps();
				for(int j=0; j<matching_app.Count; j++)
				{
					AppInfo NEW_app = m_AppsList2[(string)matching_app[j]];
					if(this.m_AppsList.Contains(NEW_app.name))
					{
						AppInfo OLD_app = this.m_AppsList[NEW_app.name];
						OLD_app.menuno = NEW_app.menuno;
						OLD_app.menupage = NEW_app.menupage;
					}
				}
			}
			return (int)MgrRet.OK;
		}

		// read command file
		public int LoadCmdFile(string path , string appname)
		{
			int retval = (int)MgrRet.OK;
			IDictionary cmdlist = new Hashtable();
			TreeMgr cmdlist_scpi = new TreeMgr();

			// The file is parsed into fresh containers first, so a failed load leaves the
			// application's command lists untouched. appname must be listed.
			if (m_MgrParam.LoadCmdFile(path, cmdlist, cmdlist_scpi) == eStat.OK) {
				AppInfo app = m_AppsList[appname];
				app.cmdlist = new Hashtable(cmdlist);
				app.cmdlistScpi = cmdlist_scpi;
			}
			else {
				retval = (int)MgrRet.INVALID_PARAMETER;
			}
			return retval;
		}

		public bool IsValidResource(string res)
		{
			bool ret = false;

			lock(this){
				ret = this.m_ResList.Contains(res);
			}
			return ret;

		}

		public void LoadCalInfo(string appname)
		{
			AppInfo app = this.Apps[appname];
			// CAL info is loaded once per application; a list already set is kept.
			if(app.callist == null)
			{
				string dirname = Path.GetDirectoryName(app.path);
				string filename = Path.GetFileNameWithoutExtension(app.path);
				// Example: an application path C:\Apps\Foo.exe gives C:\Apps\FooCal.xml.
				string calpath = Path.Combine(dirname, filename + this.m_CalInfoFile);
				if(File.Exists(calpath))
				{
					CalInfoList calInfos = null;
					this.m_MgrParam.GetCalParam(calpath , m_ResList , ref calInfos);
					if(calInfos != null){
						app.callist = new CalInfoList(calInfos);
					}
				}
				if(app.callist == null)
				{
					// Falls back to the shared list, which the constructor sets to null, so
					// callist may still be null afterwards.
					app.callist = this.m_ComCalInfoList;
				}
			}
		}

		public bool SetCalMenu()
		{
			CalInfoList cals = null;
			lock(this)
			{
				// Refuses when there are no applications or the config window is ACT, and works on
				// the application at index 0.
				if(Apps.Count == 0 || ConfigWindow == eWNDSTAT.ACT)
				{
					m_Main.ShowError("Please select target application.");
					return false;
				}
				AppInfo info = Apps[0];
				if(info == null || info.wnd == eWNDSTAT.MIN)
				{
					m_Main.ShowError("The application program doesn't exist or it is in the front side the config.");
					return false;
				}
				if(info.callist == null)
				{
					LoadCalInfo(info.name);
				}
				cals = info.callist;
				if(cals == null )
				{
					m_Main.ShowError("A common CAL information file doesn't exist.");
					return false;
				}
				if(cals.Count == 0){
					m_Main.ShowError("A specified application program cannot use CAL function.");
					return false;
				}
				// The menu is rebuilt only when the list differs by reference or LoadCalFunc
				// marked the menu unbuilt.
				if(m_CurCalInfoList != cals || m_CurCalMenu == false){
					m_Main.CalMenu.PageMax = cals.MenuPageCount();
					for(int page=1; page<=m_Main.CalMenu.PageMax; page++){
						// Seven buttons per page, indices 0 to 6, are blanked before the entries
						// are placed.
						for(int j=0; j<7; j++){
							m_Main.CalMenu.SetMenuButtonData(page, j, "", false, false, null);
						}
					}
					for(int i=0; i<cals.Count; i++){
						CalInfo cal = (CalInfo)cals[i];
						m_Main.CalMenu.SetMenuButtonData(cal.MenuPage, cal.MenuNo, cal.Title, false, true, null);
					}
					for(int page=1; page<=m_Main.CalMenu.PageMax; page++){
						// Every page also gets a Close button at the index AppMgrCalNo.Close.
						m_Main.CalMenu.SetMenuButtonData(page, (int)AppMgrCalNo.Close, "Close", false, true, null);
					}
					m_CurCalInfoList = cals;
					m_CurCalMenu = true;
					m_CurCalApp = info.name;
				}
			}
			return true;
		}

		public bool LoadCalFunc(string appname)
		{
			CalInfoList calInfo = null;
			lock(this)
			{
				AppInfo info = Apps[appname];
				if(info.callist == null)
				{
					LoadCalInfo(info.name);
				}
				calInfo = info.callist;
				if(calInfo == null )
				{
					return false;
				}
				// Switching lists marks the menu unbuilt, so the next SetCalMenu rebuilds it.
				if(m_CurCalInfoList != calInfo){
					m_CurCalInfoList = calInfo;
					m_CurCalMenu = false;
					m_CurCalApp = appname;
				}
			}
			return true;
		}

		// decide current application for remote control
		public string DecideRemoteTarget()
		{
			// Reads and writes the target through m_Main.Doc rather than this.
			string result = m_Main.Doc.RemoteTarget;

			// With no applications the target is forced to CONFIG. Otherwise an existing target is
			// kept, and an unset one becomes CONFIG when the config window is ACT, or else the
			// first application's name.
			if(m_Main.Doc.Apps.Count <= 0){
				result = "CONFIG";
				m_Main.Doc.RemoteTarget = result;
			}else{
				if(result == null){
					if(m_Main.Doc.ConfigWindow == eWNDSTAT.ACT)
					{
						result = "CONFIG";
					}else{
						if(m_Main.Doc.Apps.Count > 0){
							result = m_Main.Doc.Apps[0].name;
						}
					}
					m_Main.Doc.RemoteTarget = result;
				}
			}
			return result;
		}

		// getter
		public AppsList Apps
		{
			get{
				// Returns the live list, not a copy; the lock covers only the read of the field.
				lock(this){
					return m_AppsList;
				}
			}
		}

		public int MaxApps{
			get{ return m_AppsList.MaxApps; }
		}

		public string SaveDir{
			get{ return m_ComInfo.savedir; }
		}

		public int Timeout{
			get{ return m_ComInfo.timeout;}
		}

		public eSysMode SysMode{
			get{
				lock(this){
					return m_MgrStat.sysmode;
				}
			}
		}

		public ArrayList ExeCmd{
			get{
				// Returns the live running list itself, which CheckExecRcPrm scans.
				lock(this){
					return m_MgrStat.execmd;
				}
			}
		}

		public int ResCount
		{
			get{
				return m_ResList.Count;
			}
		}

        public ArrayList ResList
		{
			get{
				// Builds a new list of resource names on each read.
				ArrayList alResList = new ArrayList();
				foreach( DictionaryEntry item in m_ResList ){
					alResList.Add((string)item.Key);
				}
				return alResList;
			}
		}

		public RemoteAddr UserRemoteAddr
		{
			get{
				lock(this){
					return m_RemoteAddr;
				}
			}
			set{
				lock(this){
					m_RemoteAddr = value;
				}
			}
		}

		public string RemoteTarget{
			get{
				lock(this){
					return m_RemoteTarget;
				}
			}
			set{
				lock(this){
					m_RemoteTarget = value;
				}
			}
		}

		public string AppTarget
		{
			get{
				lock(this){
					return m_AppTarget;
				}
			}
			set{
				lock(this){
					m_AppTarget= value;
				}
			}
		}


		public string DisplayMode
		{
			get { return m_DisplayMode; }
			set { m_DisplayMode = value; }
		}

		public string RemDispMode{	// OSA-E06E
			get { return m_RemDispMode; }
			set { m_RemDispMode = value; }
		}

		public string RemDispModeApp{	// OSA-E06E
			get { return m_RemDispModeApp; }
			set { m_RemDispModeApp = value; }
		}

		public int ConfigRet{
			get{
				lock(this){
					return m_ConfigRet;
				}
			}
			set{
				lock(this){
					m_ConfigRet = value;
				}
			}
		}

		public eWNDSTAT ConfigWindow
		{
			get{
				lock(this){
					return m_ConfigWindow;
				}
			}
			set{
				lock(this){
					m_ConfigWindow = value;
					// Keeps m_ComInfo.config true exactly while the state is ACT; SvPrm saves that
					// flag and the constructor reads it back.
					if(m_ConfigWindow == eWNDSTAT.ACT)
					{
						m_ComInfo.config = true;
					}else{
						m_ComInfo.config = false;
					}
				}
			}
		}

		public System.Threading.AutoResetEvent ConfigEvent{
			get{
				return m_ConfigEvent;
			}
		}

		public eSysMode ConfigSysMode
		{
			get{
				lock(this){
					return m_ConfigSysMode;
				}
			}
			set{
				lock(this){
					m_ConfigSysMode = value;
				}
			}
		}

		public int CmdInterrupt{
			get{
				lock(this){
					return m_CmdInterrupt;
				}
			}
			set{
				lock(this){
					m_CmdInterrupt = value;
				}
			}
		}

		public bool OcasMode{
			get{
				lock(this){
					return m_bOCAS;
				}
			}
			set{
				lock(this){
					m_bOCAS = value;
				}
			}
		}

		public bool AppOcasMode{
			get{
				lock(this){
					return m_bAppOCAS;
				}
			}
			set{
				lock(this){
					m_bAppOCAS = value;
				}
			}
		}

		public bool LocalLockout
		{
			get{
				lock(this){
					return m_LocalLockout;
				}
			}
			set{
				lock(this){
					m_LocalLockout = value;
				}
			}
		}

		public bool LockPanelKey{
			get{
				lock(this){
					return m_bLockPanelKey;
				}
			}
			set{
				lock(this){
					m_bLockPanelKey = value;
				}
			}
		}

		public CalInfoList CurCal
		{
			get{
				lock(this){
					return m_CurCalInfoList;
				}
			}
		}

		public string CurCalApp
		{
			get{
				lock(this){
					return m_CurCalApp;
				}
			}
		}

		public bool CurCalMenu
		{
			get{
				lock(this){
					return m_CurCalMenu;
				}
			}
		}

		public CmdString CmdString{
			get{
				lock(this){
					return m_CmdString;
				}
			}
			set{
				lock(this){
					m_CmdString = value;
				}
			}
		}

		public bool ConfigErrDlg{
			get{
				lock(this){
					return m_bConfigErrDlg;
				}
			}
			set{
				lock(this){
					m_bConfigErrDlg = value;
				}
			}
		}

		public bool MainteMode{
			get{
				lock(this){
					return m_bMainteMode;
				}
			}
			set{
				lock(this){
					m_bMainteMode = value;
				}
			}
		}

		public RemoteLanguage.Mode RmtLangMode{
			get{
				lock(this){
					return m_eRmtLangMode;
				}
			}
			set{
				lock(this){
					m_eRmtLangMode = value;
				}
			}
		}

		public string MeasResMode
		{
			get { return m_MeasResMode; }
			set { m_MeasResMode = value; }
		}
	}
}
