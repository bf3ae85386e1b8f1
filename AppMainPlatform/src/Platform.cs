/*
 * Base Windows Forms form that holds the state shared by every application on the platform: run,
 * window, remote/local, lock and measurement modes, the current menu and dialog, the last
 * messages, and the status (ESR) and enable (ESE) register bytes. Most operations, such as menus,
 * dialogs, document messaging and register setting or clearing, are empty virtual methods here
 * that do nothing or return success, so a derived class supplies the behavior while callers
 * program against this type. State changes that other parts must see go out through the events,
 * each fired by a Raise method that logs handler exceptions instead of rethrowing them. The remote
 * terminator lives in a named 256-byte shared memory block created by the argument-taking
 * constructors, so every read and write of RemoteTerminator goes through that block and is visible
 * to other applications that open the same name.
 */
using System;
using System.Collections;
using System.IO;
using System.Management;
using System.Windows.Forms;
using System.Threading;
using AppMgrRemote;
using AppMgrInterface;

using DCNTL.Library;

namespace AppMainPlatform
{
    public class Platform : System.Windows.Forms.Form
    {
        /// <summary>
        /// A field-like event can be invoked only inside this class, so each of these events is
        /// fired solely by its matching Raise method below. That method wraps the call in
        /// try/catch, so an exception from a handler, or invoking the event with no handler
        /// attached, is written to the event log and not passed to the caller.
        /// </summary>
        public event WindowStatusChangeEventHandler WindowStatusChangeEvent;
        public event WindowViewStatusChangeEventHandler WindowViewStatusChangeEvent;
        public event WindowOpacityChangeEventHandler WindowOpacityChangeEvent;
        public event ContextMenuEnableChangeEventHandler ContextMenuEnableChangeEvent;
        public event AppEnableChangeEventHandler AppEnableChangeEvent;
        public event RemoteLocalChangeEventHandler RemoteLocalChangeEvent;
        public event AppliTitleChangeEventHandler AppliTitleChangeEvent;
        public event CloseSubWndEventHandler CloseSubWndEvent;
        //===============================================================================//
        //                       Common to all applications
        //===============================================================================//
        private RunStatus               m_RunStatus = RunStatus.ON_INIT;//Execution Status
        private bool                    m_Token = false;            //connection flag
        private RemoteLocalType         m_RemoteLocalStatus;        //local/remote flag
        /// <summary>
        /// Starts at 1; nothing in this class changes it apart from the AppMgrStat setter.
        /// </summary>
        private int                     m_AppMgrStat = 1;           //AppMgr Status
        private RemoteLanguage.Mode     m_RemoteLanguage;           //Remote Language Mode
        private WndStatMode             m_WndStatMode = WndStatMode.INACT;            //active or inactive flag
        private RunMode                 m_RunMode;                  //normal or special flag
        private PopupMsgMode            m_PopupMsgMode;             //popupmessage present/absence flag
        /// <summary>
        /// Starts at 1 and is only stored and returned through DisplayStatus.
        /// </summary>
        private int                     m_nDisplayStatus = 1;     //display flag
        private bool                    m_bAppEnabled = true;       //lock or no-lock flag
        private MeasResult.Mode         m_MeasResultMode;
        /// <summary>
        /// Local copy of the terminator kept in shared memory; it starts as LF and is overwritten
        /// by ReadRemoteTerminator only when both the shared read and the deserialization succeed,
        /// otherwise the last known value stays.
        /// </summary>
        private Terminator              m_RemoteTerminator = Terminator.LF;
        /// <summary>
        /// Obtained once, when the field is initialized, through TimeKeeper.Instance(), and exposed
        /// read-only by the TimeKeeper property.
        /// </summary>
        private TimeKeeper              m_TimeKeeper = AppMainPlatform.TimeKeeper.Instance();   // Appli screen Timer Display.
        private OsaLockStat             m_OsaLockStat;

        //---- shared memory name of remote terminator info. shared between apps.
        private const string m_RemoteTermSharedName = "OSA-TERMINATOR-PROPERTY";

        private bool                    m_CloseOnHardKey = true;
        private bool                    m_bContextMenuEnable = true;
        /// <summary>
        /// Stays null until something assigns ContextMenuEnableDefault; the property hands out this
        /// array reference itself, so changes made through it are seen by every holder.
        /// </summary>
        private bool[]                  m_bContextMenuEnableDefault;
        private SaMainBaseDialog        m_MainForm;
        private bool                    m_AutoConnectAppMgr = true; //AutoConnectAppMgr flag
        private EntryInfo               m_Entry;
        private MenuInfo                m_TopMenu;
        private MenuInfo                m_CurrentMenu;
        private System.Windows.Forms.Form         m_CurrentDialog;
        private MessageBase             m_CurrentMsg;
        private MessageInfo             m_LastError;
        private MessageInfo             m_LastMess;
        /// <summary>
        /// Starts at 100 and is only stored here; the menu backup methods that could use it are
        /// empty virtual hooks in this class.
        /// </summary>
        private int                     m_nMenuBackupCount = 100;  //maximum number of menu which save
        private StdAppSend              m_AppSend;
        private ConfigInterface         m_AppMgrInterface;
        private AppSyncControl          m_AppSyncCtrl;
        //ES* register
        private byte                    m_Esr0Esr1Bit = 0;
        /// <summary>
        /// ESE and ESR bytes all start at 0. The public getters read them directly, but the public
        /// setters go through the virtual Set...Impl methods, and only the protected ...Impl
        /// properties assign them directly.
        /// </summary>
        private byte                    m_EseEnd = 0;
        private byte                    m_EseErr = 0;
        private byte                    m_Ese2  = 0;
        private byte                    m_Ese3  = 0;
        private byte                    m_EsrEnd = 0;
        private byte                    m_EsrErr = 0;
        private byte                    m_Esr2 = 0;
        private byte                    m_Esr3 = 0;
        private ErrException            m_ErrException;
        private BaseAppInfo             m_AppInfo;                  //family application
        private PlatformIF              m_Active;                   //communication between platform and applications
        private BaseRemote              m_Remote;
        private CDCntlLib               m_DataLib;
        private RecvMgrEvent            m_RecvMgrEvent;             //communication with main
        private WndStatManager          m_WndStatMgr;
        /// <summary>
        /// Set only by the four-argument constructor; otherwise it stays null until CmdLineParams
        /// is assigned.
        /// </summary>
        private string[]                m_CmdLineParams;
        private bool                    m_bRunWindowMin = false;
        private Scpi.ErrorEventCode     m_ErrorEventCode;
        private bool                    m_DocSendFlg = false;
        public int                      m_AP_WDM = 0;
        public int                      m_ANA_PWR = 0;
        public int                      m_AP_LED = 0;
        public int                      m_ANA_THR = 0;
        /// <summary>
        /// Values run BitESR0 = 0, BitESR1 = 1, BitSTB2 = 2 and BitSTB3 = 3.
        /// </summary>
        protected enum AppMgrRegister
        {
            BitESR0 = 0,
            BitESR1,
            BitSTB2,
            BitSTB3
        }

        /// <summary>
        /// Starts at 1.0 and is kept equal to the form's Opacity by the AppOpacity setter, which
        /// writes both.
        /// </summary>
        private double          m_dAppOpacity = 1.0;


        /// <summary>
        /// Fetched on first use by OutputEventLog rather than in the constructors.
        /// </summary>
        private LogWrapperPlatform m_LogWrapper;

        /// <summary>
        /// Public fields that are also exposed through SaAppDisableKeyEvent and
        /// SaAppDisableMouseEvent; both paths read and write the same handler reference.
        /// </summary>
        public System.Windows.Forms.KeyEventHandler m_AppDisableKeyEvent;
        public System.Windows.Forms.MouseEventHandler m_AppDisableMouseEvent;

        //For Demo MainWindow No Focus
        private ArrayList m_SlaveButtons = new ArrayList();
        //End

        public AutoResetEvent m_RemoteViewEvent = new AutoResetEvent(false);

        /// <summary>
        /// Starts as ON_INIT; the setter stores any value without checks or events.
        /// </summary>
        public RunStatus SaRunStatus
        {
            get
            {
                return m_RunStatus;
            }
            set
            {
                m_RunStatus = value;
            }
        }
        public bool Token
        {
            get
            {
                return m_Token;
            }
            set
            {
                m_Token = value;
            }
        }
        public RemoteLocalType RemoteLocalStatus
        {
            get
            {
                return m_RemoteLocalStatus;
            }
            set
            {
                m_RemoteLocalStatus = value;
            }
        }
        public int AppMgrStat
        {
            get
            {
                return m_AppMgrStat;
            }
            set
            {
                m_AppMgrStat = value;
            }
        }
        public RemoteLanguage.Mode RmtLangMode
        {
            get
            {
                return m_RemoteLanguage;
            }
            set
            {
                m_RemoteLanguage = value;
            }
        }
        /// <summary>
        /// Unlike the neighboring mode properties, setting this one also writes an event log entry.
        /// </summary>
        public WndStatMode SaWndStatMode
        {
            get
            {
                return m_WndStatMode;
            }
            set
            {
                // The log entry is written before the assignment so it can show the transition,
                // for example the first change from the initial value logs "<SaWndStatMode> INACT
                // -> " followed by the new mode. It reads m_AppInfo.ShortName, which only the
                // argument-taking constructors assign.
                LogWrapperPlatform.Instance().EventLogPlatform(
                    LogWrapperPlatform.EventType.Dialog,
                    this.m_AppInfo.ShortName,
                    "<SaWndStatMode> " + this.m_WndStatMode.ToString() + " -> " + value.ToString()
                );

                m_WndStatMode = value;
            }
        }

        public RunMode SaRunMode
        {
            get
            {
                return m_RunMode;
            }
            set
            {
                m_RunMode = value;
            }
        }
        public PopupMsgMode SaPopupMsgMode
        {
            get
            {
                return m_PopupMsgMode;
            }
            set
            {
                m_PopupMsgMode = value;
            }
        }
        public int DisplayStatus
        {
            get
            {
                return m_nDisplayStatus;
            }
            set
            {
                m_nDisplayStatus = value;
            }
        }
        public bool SaAppEnabled
        {
            get
            {
                return m_bAppEnabled;
            }
            set
            {
                m_bAppEnabled = value;
            }
        }
        public MeasResult.Mode MeasResultMode
        {
            get
            {
                return m_MeasResultMode;
            }
            set
            {
                m_MeasResultMode = value;
            }
        }
        public bool CloseOnHardKey
        {
            get
            {
                return m_CloseOnHardKey;
            }
            set
            {
                m_CloseOnHardKey = value;
            }
        }
        public bool ContextMenuEnable
        {
            get
            {
                return m_bContextMenuEnable;
            }
            set
            {
                // The field is updated before the event is raised, so handlers reading
                // ContextMenuEnable already see the new value; the event fires even when the value
                // did not change.
                m_bContextMenuEnable = value;

                RaiseContextMenuEnableChangeEvent(m_bContextMenuEnable);
            }
        }
        public bool[] ContextMenuEnableDefault
        {
            get
            {
                return m_bContextMenuEnableDefault;
            }
            set
            {
                m_bContextMenuEnableDefault = value;
            }
        }
        public bool AutoConnectAppMgr
        {
            get
            {
                return m_AutoConnectAppMgr;
            }
            set
            {
                m_AutoConnectAppMgr = value;
            }
        }
        ///////////////////////////////////////////////////////////////////////////////
        // MemberAccess
        ///////////////////////////////////////////////////////////////////////////////
        public SaMainBaseDialog SaMainForm
        {
            get
            {
                return m_MainForm;
            }
            set
            {
                m_MainForm = value;
            }
        }
        public EntryInfo SaEntryInfo
        {
            get
            {
                return m_Entry;
            }
            set
            {
                m_Entry = value;
            }
        }
        public MenuInfo TopMenu
        {
            get
            {
                return m_TopMenu;
            }
            set
            {
                m_TopMenu = value;
            }
        }
        public MenuInfo CurrentMenu
        {
            get
            {
                return m_CurrentMenu;
            }
            set
            {
                m_CurrentMenu = value;
            }
        }
        public System.Windows.Forms.Form CurrentDialog
        {
            get
            {
                return m_CurrentDialog;
            }
            set
            {
                m_CurrentDialog = value;
            }
        }
        public MessageBase CurrentMsg
        {
            get
            {
                return m_CurrentMsg;
            }
            set
            {
                m_CurrentMsg = value;
            }
        }
        public MessageInfo LastError
        {
            get
            {
                return m_LastError;
            }
            set
            {
                m_LastError = value;
            }
        }
        public MessageInfo LastMessage
        {
            get
            {
                return m_LastMess;
            }
            set
            {
                m_LastMess = value;
            }
        }
        public int SaMenuBackupCount
        {
            get
            {
                return m_nMenuBackupCount;
            }
            set
            {
                m_nMenuBackupCount = value;
            }
        }

        /// <summary>
        /// Read-only; the argument-taking constructors create it from AppInfo.ShortName.
        /// </summary>
        public StdAppSend AppSend
        {
            get
            {
                return m_AppSend;
            }
        }
        public RecvMgrEvent RcvEventAppMgr
        {
            get
            {
                return m_RecvMgrEvent;
            }
            set
            {
                m_RecvMgrEvent = value;
            }
        }
        public ConfigInterface AppMgrInterface
        {
            get
            {
                return m_AppMgrInterface;
            }
            set
            {
                m_AppMgrInterface = value;
            }
        }
        // for sync valiables in shared memory
        private AppSyncWrapper m_AppSyncSharedMemory = AppSyncWrapper.Instance();
        /// <summary>
        /// Initialized from AppSyncWrapper.Instance() when the field is created, but the setter
        /// lets a caller replace it.
        /// </summary>
        public AppSyncWrapper AppSyncSharedMemory
        {
            get
            {
                return m_AppSyncSharedMemory;
            }
            set
            {
                m_AppSyncSharedMemory = value;
            }
        }
        public AppSyncControl AppSyncCtrl
        {
            get
            {
                return m_AppSyncCtrl;
            }
            set
            {
                m_AppSyncCtrl = value;
            }
        }
        /// <summary>
        /// STBBit and ESR0_ESR1_Bit are two names for the same byte.
        /// </summary>
        public byte STBBit
        {
            get
            {
                return m_Esr0Esr1Bit;
            }
            set
            {
                m_Esr0Esr1Bit = value;
            }
        }
        public byte ESR0_ESR1_Bit
        {
            get
            {
                return m_Esr0Esr1Bit;
            }
            set
            {
                m_Esr0Esr1Bit = value;
            }
        }
        /// <summary>
        /// ESE0 and ESEEND read and write the same byte, as do ESE1 and ESEERR. The getter returns
        /// the stored field, while the setter calls the virtual SetESEENDImpl, which is empty here,
        /// so in this base class an assignment leaves the stored value unchanged.
        /// </summary>
        public byte ESE0
        {
            get
            {
                return ESEENDImpl;
            }
            set
            {
                SetESEENDImpl(value);
            }
        }
        public byte ESE1
        {
            get
            {
                return ESEERRImpl;
            }
            set
            {
                SetESEERRImpl(value);
            }
        }
        public byte ESEEND
        {
            get
            {
                return ESEENDImpl;
            }
            set
            {
                SetESEENDImpl(value);
            }
        }
        public byte ESEERR
        {
            get
            {
                return ESEERRImpl;
            }
            set
            {
                SetESEERRImpl(value);
            }
        }
        public byte ESE2
        {
            get
            {
                return ESE2Impl;
            }
            set
            {
                SetESE2Impl(value);
            }
        }
        public byte ESE3
        {
            get
            {
                return ESE3Impl;
            }
            set
            {
                SetESE3Impl(value);
            }
        }
        /// <summary>
        /// ESR0 and ESREND name the same byte, as do ESR1 and ESRERR. Reads return the field
        /// directly, and writes go through the overridable SetESRENDImpl, so a derived class
        /// decides whether and how the value is stored.
        /// </summary>
        public byte ESR0
        {
            get
            {
                return m_EsrEnd;
            }
            set
            {
                SetESRENDImpl(value);
            }
        }
        public byte ESR1
        {
            get
            {
                return m_EsrErr;
            }
            set
            {
                SetESRERRImpl(value);
            }
        }
        public byte ESREND
        {
            get
            {
                return m_EsrEnd;
            }
            set
            {
                SetESRENDImpl(value);
            }
        }
        public byte ESRERR
        {
            get
            {
                return m_EsrErr;
            }
            set
            {
                SetESRERRImpl(value);
            }
        }
        public byte ESR2
        {
            get
            {
                return m_Esr2;
            }
            set
            {
                SetESR2Impl(value);
            }
        }
        public byte ESR3
        {
            get
            {
                return m_Esr3;
            }
            set
            {
                SetESR3Impl(value);
            }
        }
        /// <summary>
        /// Read-only; only the argument-taking constructors assign it.
        /// </summary>
        public BaseAppInfo AppInfo
        {
            get
            {
                return m_AppInfo;
            }
        }
        public PlatformIF Active
        {
            get
            {
                return m_Active;
            }
            set
            {
                m_Active = value;
            }
        }
        public ErrException SaException
        {
            get
            {
                return m_ErrException;
            }
            set
            {
                m_ErrException = value;
            }
        }
        public CDCntlLib DataLib
        {
            get
            {
                return m_DataLib;
            }
            set
            {
                m_DataLib = value;
            }
        }
        public WndStatManager SaWndStatMgr
        {
            get
            {
                return m_WndStatMgr;
            }
            set
            {
                m_WndStatMgr = value;
            }
        }
        public string[] CmdLineParams
        {
            get
            {
                return m_CmdLineParams;
            }
            set
            {
                m_CmdLineParams = value;
            }
        }
        public bool RunWindowMin
        {
            get
            {
                return m_bRunWindowMin;
            }
            set
            {
                m_bRunWindowMin = value;
            }
        }


        ////////////////////////////////
        // Opacity
        ////////////////////////////////
        public double AppOpacity
        {
            get
            {
                return m_dAppOpacity;
            }
            set
            {
                // The form's own Opacity is changed first, then the cached value, and only then
                // the event is raised, so handlers that read AppOpacity or Opacity see the new
                // value.
                this.Opacity = value;
                m_dAppOpacity = value;
                RaiseWindowOpacityChangeEvent(value);
            }
        }
        public BaseRemote Remote
        {
            get
            {
                return m_Remote;
            }
            set
            {
                m_Remote = value;
            }
        }

        // ScpiErrEvtCode
        public Scpi.ErrorEventCode ScpiErrEvtCode
        {
            get { return m_ErrorEventCode; }
            set { m_ErrorEventCode = value; }
        }

        public bool DocumentSendFlg
        {
            get { return m_DocSendFlg; }
            set { m_DocSendFlg = value; }
        }

        //---- local/remote section.
        public Terminator RemoteTerminator
        {
            get
            {
                // Each get reads the shared memory block again, so the result reflects the last
                // value written by any application using the same block name; if that read fails,
                // the cached value is returned.
                this.ReadRemoteTerminator();
                return m_RemoteTerminator;
            }
            set
            {
                // The cache is set before the write, so this process sees the new value even when
                // serialization or the shared write does not succeed.
                m_RemoteTerminator = value;
                this.WriteRemoteTerminator();
            }
        }
        public string RemoteTermString
        {
            get
            {
                // Reading through the property forces a fresh shared memory read before mapping
                // the terminator to characters.
                Terminator terminator = this.RemoteTerminator;

                string ret = "";

                // CRLF maps to "\r\n" and LF to "\n"; for example, after RemoteTerminator is set
                // to CRLF this returns the two-character string "\r\n".
                if (terminator == Terminator.CRLF)
                {
                    ret = "\r\n";
                }
                else if (terminator == Terminator.LF)
                {
                    ret = "\n";
                }
                else
                {
                    // invalid value
                    ret = "\0";
                }

                // Any other terminator value yields a single NUL character, not an empty string.
                return ret;
            }
        }
        public TimeKeeper TimeKeeper
        {
            get
            {
                return m_TimeKeeper;
            }
        }

        //For Demo MainWindow No Focus
        public ArrayList SlaveButtons
        {
            get
            {
                return m_SlaveButtons;
            }
        }
        //End

        public OsaLockStat LockStat
        {
            get { return m_OsaLockStat; }
            set
            {
                m_OsaLockStat = value;
                // Forwards the new lock state to the current menu straight away, so CurrentMenu
                // must be assigned before LockStat is set.
                m_CurrentMenu.OnLockUpdateEvent(value);
            }
        }
        public KeyEventHandler SaAppDisableKeyEvent
        {
            get
            {
                return m_AppDisableKeyEvent;
            }
            set
            {
                m_AppDisableKeyEvent = value;
            }
        }
        public MouseEventHandler SaAppDisableMouseEvent
        {
            get
            {
                return m_AppDisableMouseEvent;
            }
            set
            {
                m_AppDisableMouseEvent = value;
            }
        }
        /// <summary>
        /// Sets nothing up: AppInfo, AppSend and Active stay null and the terminator shared memory
        /// block is not created here.
        /// </summary>
        public Platform()
        {
        }

        public Platform(string ViewDllName, string DocDllName, BaseAppInfo AppInfo)
        {
            //---- Variable Definition
            //platform part
            m_AppInfo = AppInfo;
            // Uses AppInfo.ShortName, so AppInfo must be non-null when this constructor runs.
            m_AppSend = new StdAppSend(AppInfo.ShortName);
            m_Active = new PlatformIF();

            // Creates the block that RemoteTerminator reads and writes, sized 256 bytes.
            SharedMemoryManager.Instance().Create(m_RemoteTermSharedName, 256);

        }


        public Platform(string ViewDllName, string DocDllName, BaseAppInfo AppInfo, string[] args)
        {
            //---- Variable Definition
            //platform part
            m_AppInfo = AppInfo;
            // Same setup as the three-argument constructor, plus storing the command-line
            // arguments for CmdLineParams.
            m_AppSend = new StdAppSend(AppInfo.ShortName);
            m_Active = new PlatformIF();
            m_CmdLineParams = args;

            SharedMemoryManager.Instance().Create(m_RemoteTermSharedName, 256);

        }

        /// <summary>
        /// Makes the form fully transparent (Opacity 0) and keeps it out of the taskbar.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // Platform
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Name = "Platform";
            this.Opacity = 0;
            this.ShowInTaskbar = false;
        }

        /// <summary>
        /// Empty hook that a derived platform can override to run code once its setup is finished.
        /// </summary>
        public virtual void InitializeComplete()
        {
        }

        ~Platform()
        {
        }

        public void Terminate()
        {
            // Disposing the form runs the Dispose override below, which stops the slave buttons
            // first.
            this.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            // Each slave button is stopped before the base form is disposed. The loop casts every
            // element to SlaveButtonInfo, so any other type in the list throws an
            // InvalidCastException and the base dispose does not run.
            foreach (SlaveButtonInfo Slave in this.m_SlaveButtons)
            {
                Slave.Stop();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The menu, dialog and key-routing methods from here on are empty virtual hooks; calling
        /// them on this base type has no effect, and a derived platform supplies the behavior.
        /// </summary>
        public virtual void SetFunctionButton(long ButtonID, ButtonInfo buttonInfo)
        {
        }

        public virtual void LoadMenu(MenuInfo menu)
        {
        }

        public virtual void BackupMenu()
        {
        }

        public virtual void LoadLastMenu()
        {
        }

        public virtual void LoadLastAppMenu()
        {
        }

        public virtual void ClearBackupMenu(MenuInfo removeMenu)
        {
        }

        public virtual void UpdateMenuAppliName()
        {
        }

        public virtual void MenuButtonVisible(bool visible)
        {
        }

        public virtual void UpdateMenuDisp()
        {
        }

        public virtual void OpenDialog(System.Windows.Forms.Form dialog)
        {
        }

        public virtual void OpenDialogOnButton(Form dialog, Button button)
        {
        }

        public virtual void OpenDialogOnButton(Form dialog, FKeyID buttonID)
        {
        }

        public virtual void CloseDialog()
        {
        }

        public virtual void OpenEntryDialog(ViewParamEntry param, MenuInfo menu, Keys key, long nDialog)
        {
            // not imple into this class. 
        }

        /// <summary>Key and wheel input of the soft-key panels (032 SubForm); MainForm routes them.</summary>
        public virtual void OnAppKeyDown(object sender, KeyEventArgs e)
        {
        }

        public virtual void OnAppMouseWheel(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Passes the string unchanged to the CloseSubWndEvent handlers and logs any exception
        /// under this object's ToString().
        /// </summary>
        public void RaiseCloseSubWndEvent(string param)
        {
            try
            {
                CloseSubWndEvent(param);
            }
            catch (Exception e)
            {
                OutputEventLog(LogWrapperPlatform.EventType.Dialog, this.ToString(), "RaiseCloseSubWndEvent -> " + e.Message);
            }
        }

        /// <summary>
        /// Base versions of the view and document senders do no work and report success: SendToView
        /// returns true and the document methods return ReturnStatus.SUCCESS.
        /// </summary>
        public virtual bool SendToView(ViewMsg msg)
        {
            return true;
        }

        // callled from appication main form only.
        public virtual ReturnStatus SendToDocument(DocMsg msg)
        {
            return ReturnStatus.SUCCESS;
        }

        public ReturnStatus SendToDocumentVal(DocMsgKind msgKind, DocMsgType type, long msgID, long sendValue)
        {
            // Short form that fixes sync to true and the sender to SenderName.View before calling
            // the virtual overload, so an override of the full overload also serves this one.
            return SendToDocumentVal(msgKind, type, msgID, sendValue, true, SenderName.View);

        }
        public virtual ReturnStatus SendToDocumentVal(
            DocMsgKind msgKind, DocMsgType type, long msgID, long sendValue,
            bool sync, SenderName sender)
        {
            return ReturnStatus.SUCCESS;

        }
        public ReturnStatus SendToDocumentObj(DocMsgKind msgKind, DocMsgType type, long msgID, object sendObject)
        {
            // Same defaults as SendToDocumentVal: synchronous, sent as the view, and routed to the
            // virtual full overload.
            return SendToDocumentObj(msgKind, type, msgID, sendObject, true, SenderName.View);

        }
        public virtual ReturnStatus SendToDocumentObj(
            DocMsgKind msgKind, DocMsgType type, long msgID, object sendObject,
            bool sync, SenderName sender)
        {
            return ReturnStatus.SUCCESS;

        }

        public virtual void SetLastError(MessageInfo mes, bool bError)
        {
        }


        public virtual void DisplayMessage(MessageBase msgdlg)
        {
        }

        public virtual void DisplayLastMessage()
        {
        }

        public virtual void DisplayLastMessage(bool bError)
        {
        }

        public virtual void ClearLastMessage()
        {
        }

        /// <summary>
        /// Empty hook here; the register argument is an int, unlike the byte values held in the ESR
        /// fields.
        /// </summary>
        public virtual void SendESR(string cmd, int register)
        {
        }

        /////////////////////////////////////////////////////////////////////////////
        //
        // Status Register Functions
        //
        /////////////////////////////////////////////////////////////////////////////
        //******************************************************//
        // SET Method
        //******************************************************//
        public void SetESR0(byte nValue)
        {
            // SetESR0 and SetESREND both route to SetESRENDImpl, and SetESR1 and SetESRERR both
            // route to SetESRERRImpl, so the numbered and named forms are interchangeable.
            this.SetESRENDImpl(nValue);
        }

        public void SetESR1(byte nValue)
        {
            this.SetESRERRImpl(nValue);
        }

        public void SetESREND(byte nValue)
        {
            this.SetESRENDImpl(nValue);
        }

        public void SetESRERR(byte nValue)
        {
            this.SetESRERRImpl(nValue);
        }

        public void SetESR2(byte nValue)
        {
            this.SetESR2Impl(nValue);
        }

        public void SetESR3(byte nValue)
        {
            this.SetESR3Impl(nValue);
        }

        //******************************************************//
        // GET Method
        //******************************************************//
        public byte GetESR0()
        {
            // Reads through the ESREND property, which returns the stored field without calling
            // any virtual method.
            return this.ESREND;
        }

        public byte GetESR1()
        {
            return this.ESRERR;
        }
        public byte GetESREND()
        {
            return this.ESREND;
        }

        public byte GetESRERR()
        {
            return this.ESRERR;
        }

        public byte GetESR2()
        {
            return this.ESR2;
        }

        public byte GetESR3()
        {
            return this.ESR3;
        }

        //******************************************************//
        // Clear Method
        //******************************************************//
        public virtual void ClearStatusRegisters()
        {
        }

        public virtual void ClearMaskRegisters()
        {
        }

        // Set Status function
        // this function is called while application task waiting. so called must be escape from 
        // this function
        // if error occurred, error event queue is posted.(but event queue is disappeared.)
        protected virtual void SetESRENDImpl(byte nValue)
        {
        }
        /// <summary>
        /// Overrides of these methods cannot store the value through the matching public property,
        /// since that property's setter calls the same method again and recurses without end; the
        /// protected ...Impl properties below write the fields directly instead.
        /// </summary>
        protected virtual void SetESRERRImpl(byte nValue)
        {
        }
        protected virtual void SetESR2Impl(byte nValue)
        {
        }
        protected virtual void SetESR3Impl(byte nValue)
        {
        }
        protected virtual void SetESEENDImpl(byte nValue)
        {
        }
        protected virtual void SetESEERRImpl(byte nValue)
        {
        }
        protected virtual void SetESE2Impl(byte nValue)
        {
        }
        protected virtual void SetESE3Impl(byte nValue)
        {
        }

        /// <summary>
        /// These protected properties read and write the register fields with no other effect,
        /// giving derived classes direct access to the bytes that the public getters return.
        /// </summary>
        protected byte ESRENDImpl
        {
            get
            {
                return m_EsrEnd;
            }
            set
            {
                m_EsrEnd = value;
            }
        }
        protected byte ESRERRImpl
        {
            get
            {
                return m_EsrErr;
            }
            set
            {
                m_EsrErr = value;
            }
        }
        protected byte ESR2Impl
        {
            get
            {
                return m_Esr2;
            }
            set
            {
                m_Esr2 = value;
            }
        }
        protected byte ESR3Impl
        {
            get
            {
                return m_Esr3;
            }
            set
            {
                m_Esr3 = value;
            }
        }
        protected byte ESEENDImpl
        {
            get
            {
                return m_EseEnd;
            }
            set
            {
                m_EseEnd = value;
            }
        }
        protected byte ESEERRImpl
        {
            get
            {
                return m_EseErr;
            }
            set
            {
                m_EseErr = value;
            }
        }
        protected byte ESE2Impl
        {
            get
            {
                return m_Ese2;
            }
            set
            {
                m_Ese2 = value;
            }
        }
        protected byte ESE3Impl
        {
            get
            {
                return m_Ese3;
            }
            set
            {
                m_Ese3 = value;
            }
        }

        // code depend code of AppMgr::UpdateStatusRegisterIF
        /// <summary>
        /// Rise bits of QUES register.(for GPIB)
        /// </summary>
        /// <param name="statusRegName">the target of operation,QUES or QUES:MEAS</param>
        /// <param name="bitPattern">bit pattern of rised bit</param>
        public virtual void RiseConditionBit(string statusRegName, int bitPattern)
        {
        }
        /// <summary>
        /// Fall bits of QUES register.(for GPIB)
        /// </summary>
        /// <param name="statusRegName">the target of operation,QUES or QUES:MEAS</param>
        /// <param name="bitPattern">bit pattern of fallen bit</param>
        public virtual void FallConditionBit(string statusRegName, int bitPattern)
        {
        }

        // code depend to : SCPI::KEY2_POP_SYSTEM_ERROR
        public virtual void SetScpiErrorEventCode(
            Scpi.ErrorEventCode code)
        {
        }

        // code depend to : SCPI::SYST_ERR
        public virtual void SendScpiErrorEventQueue(Scpi.ErrorEventCode code, string addstr)
        {
        }

        public void RaiseAppliTitleChangeEvent(string newvalue)
        {
            try
            {
                // Any exception from a handler is caught and logged with this object's ToString()
                // and the method name.
                AppliTitleChangeEvent(newvalue);
            }
            catch (Exception e)
            {
                OutputEventLog(LogWrapperPlatform.EventType.Dialog, this.ToString(), "RaiseAppliTitleChangeEvent -> " + e.Message);
            }
        }

        public void RaiseWindowStatusChangeEvent(string WndStat)
        {
            try
            {
                // The window status string is passed unchanged to the handlers; failures are
                // logged, not rethrown.
                WindowStatusChangeEvent(WndStat);
            }
            catch (Exception e)
            {
                OutputEventLog(LogWrapperPlatform.EventType.Dialog, this.ToString(), "RaiseWindowStatusChangeEvent -> " + e.Message);
            }
        }

        public void RaiseWindowViewStatusChangeEvent(string WndStat)
        {
            try
            {
                WindowViewStatusChangeEvent(WndStat);
            }
            catch (Exception e)
            {
                OutputEventLog(LogWrapperPlatform.EventType.Dialog, this.ToString(), "RaiseWindowViewStatusChangeEvent -> " + e.Message);
            }
        }

        public void RaiseWindowOpacityChangeEvent(double dOpacity)
        {
            try
            {
                // Called from the AppOpacity setter after the form's opacity and the cached value
                // have both been updated.
                WindowOpacityChangeEvent(dOpacity);
            }
            catch (Exception e)
            {
                OutputEventLog(LogWrapperPlatform.EventType.Dialog, this.ToString(), "RaiseWindowOpacityChangeEvent -> " + e.Message);
            }
        }

        public void RaiseContextMenuEnableChangeEvent(bool bEnabled)
        {
            try
            {
                // Called from the ContextMenuEnable setter after the field is stored.
                ContextMenuEnableChangeEvent(bEnabled);
            }
            catch (Exception e)
            {
                OutputEventLog(LogWrapperPlatform.EventType.Dialog, this.ToString(), "RaiseContextMenuEnableChangeEvent -> " + e.Message);
            }
        }

        public void RaiseAppEnableChangeEvent(bool bEnabled)
        {
            try
            {
                // The log records the lock state, the inverse of the argument: disabling with
                // false writes " Lock = True". This line reads AppInfo.ShortName, so a null
                // AppInfo throws here and the catch logs it.
                OutputEventLog(LogWrapperPlatform.EventType.Dialog, this.AppInfo.ShortName, " Lock = " + (!bEnabled).ToString());
                AppEnableChangeEvent(bEnabled);
                // The flag is stored only after every handler returns without throwing; if the
                // event call fails, m_bAppEnabled keeps its old value.
                m_bAppEnabled = bEnabled;
            }
            catch (Exception e)
            {
                OutputEventLog(LogWrapperPlatform.EventType.Dialog, this.ToString(), "RaiseAppEnableChangeEvent -> " + e.Message);
            }
        }

        protected void RaiseRemoteLocalChangeEvent(RemoteLocalType cntPlace)
        {
            try
            {
                RemoteLocalChangeEvent(cntPlace);
                // As with the enable event, the stored remote/local status changes only when the
                // handlers complete without an exception.
                m_RemoteLocalStatus = cntPlace;
            }
            catch (Exception e)
            {
                OutputEventLog(LogWrapperPlatform.EventType.Dialog, this.ToString(), "RaiseRemoteLocalChangeEvent -> " + e.Message);
            }
        }


        //===============================================================================//
        //                         Global operations
        //===============================================================================//
        public void OutputEventLog(LogWrapperPlatform.EventType CurrentType, object eventChanged, object obj)
        {
            // Fetches the logging singleton on first use and reuses it afterwards.
            if (this.m_LogWrapper == null)
            {
                this.m_LogWrapper = LogWrapperPlatform.Instance();
            }

            this.m_LogWrapper.EventLogPlatform(CurrentType, eventChanged, obj);
        }

        private void WriteRemoteTerminator()
        {
            //---- serialize.
            byte[] sbuf = null;

            SharedMemoryManager shmem = SharedMemoryManager.Instance();

            // If serialization fails, nothing is written and the shared block keeps its previous
            // value.
            if (!shmem.Serialize(m_RemoteTerminator, ref sbuf))
            {
                // something wrong while serialization.
                return;
            }

            //---- write shared memory
            shmem.Write(m_RemoteTermSharedName, sbuf);
        }

        private void ReadRemoteTerminator()
        {
            //---- read
            byte[] sbuf = null;
            object deserialized = null;

            SharedMemoryManager shmem = SharedMemoryManager.Instance();

            // A failed read or deserialization leaves m_RemoteTerminator untouched, so the caller
            // falls back to the cached value.
            if (!shmem.Read(m_RemoteTermSharedName, ref sbuf))
            {
                //---- failed to read
                return;
            }

            //---- deserialize byte stream
            if (!shmem.Deserialize(sbuf, ref deserialized))
            {
                //---- failed to deserialize
                return;
            }

            //---- set to m_RemoteTerminator
            if (deserialized is Terminator)
            {
                // Only a deserialized Terminator is accepted; an object of any other type is
                // ignored and the cache keeps its value.
                m_RemoteTerminator = (Terminator)deserialized;
            }
        }
    }
}
