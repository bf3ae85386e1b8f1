using AppMainPlatform;
using DCNTL.Library;
using IFCommonWrapper;
using Microsoft.Win32;
using MessageDialog;
using Melvedex.Service.Common;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using MessageBase = MessageDialog.MessageBase;
using MessageInfo = MessageDialog.MessageInfo;
using MsgException = MessageDialog.MsgException;
using MsgInformation = MessageDialog.MsgInformation;
using MsgNotice = MessageDialog.MsgNotice;



namespace AppMgr
{
    /// <summary>
    ///  Application Manager
    /// </summary>
    internal class AppMgrMain : System.Windows.Forms.Form
    {
        #region Member
        /// <summary>
        /// AppMgrMain instance
        /// </summary>
        static AppMgrMain m_MgrMain = null;

        /// <summary>
        /// Document
        /// </summary>
        private AppMgrDoc m_MgrDoc = null;

        /// <summary>
        /// manager terminate flag
        /// </summary>
        static bool m_bTerminateManager = false;

        /// <summary>
        /// MgrCtrl
        /// </summary>
        static AppMgrCtrl m_MgrCtrl = null;


        #region Panel KeyName   (InterfaceBoard HW Revision.A and User FPGA Revision.A Assume)
        /// <summary>
        /// Launcher Menu
        /// </summary>
        static LaunchMenu m_LaunchMenu;

        /// <summary>
        /// Splash Menu
        /// </summary>
        static LaunchMenu m_SplashMenu;

        /// <summary>
        /// CAL Menu
        /// </summary>
        static LaunchMenu m_CalMenu;

        Key_Dmy m_KeyMenu;

        /// <summary>
        /// Process start notice event object
        /// </summary>
        private NamedAutoResetEvent m_ProcessStartEvent = null;

        /// <summary>
        /// Process stop notice event object
        /// </summary>
        private NamedAutoResetEvent m_ProcessStopEvent = null;

        /// <summary>
        /// Process stop wait thread object
        /// </summary>
        private Thread m_WaitStopThread = null;

        /// <summary>
        /// used key code list
        /// </summary>
        private uint[] m_KeyCodes = new uint[] {        6,          // F8
                                                        47,         // Local
                                                             };

        // 1st Key
        /// <summary>
        /// F1 Key
        /// </summary>
        private const uint PKey_F1 = 61;    
        /// <summary>
        /// F2 Key
        /// </summary>
        private const uint PKey_F2 = 53;    
        /// <summary>
        /// F3 Key
        /// </summary>
        private const uint PKey_F3 = 45;    
        /// <summary>
        /// F4 Key
        /// </summary>
        private const uint PKey_F4 = 37;    
        /// <summary>
        /// F5 Key
        /// </summary>
        private const uint PKey_F5 = 29;    
        /// <summary>
        /// F6 Key
        /// </summary>
        private const uint PKey_F6 = 21;    
        /// <summary>
        /// F7 Key
        /// </summary>
        private const uint PKey_F7 = 13;    
        /// <summary>
        /// F8 Key
        /// </summary>
        private const uint PKey_F8 = 5;     
        /// <summary>
        /// C1 Key
        /// </summary>
        private const uint PKey_C1 = 62;    
        /// <summary>
        /// C2 Key
        /// </summary>
        private const uint PKey_C2 = 54;    
        /// <summary>
        /// C3 Key
        /// </summary>
        private const uint PKey_C3 = 46;    
        /// <summary>
        /// C4 Key
        /// </summary>
        private const uint PKey_C4 = 38;    
        /// <summary>
        /// C5 Key
        /// </summary>
        private const uint PKey_C5 = 30;    
        /// <summary>
        /// C6 Key
        /// </summary>
        private const uint PKey_C6 = 22;    
        /// <summary>
        /// C7 Key
        /// </summary>
        private const uint PKey_C7 = 14;    
        /// <summary>
        /// C8 Key
        /// </summary>
        private const uint PKey_C8 = 6;     
        /// <summary>
        /// Auto Key
        /// </summary>
        private const uint PKey_AutoMeasure = 57;   
        /// <summary>
        /// Cent Key
        /// </summary>
        private const uint PKey_Center = 52;        
        /// <summary>
        /// Span Key
        /// </summary>
        private const uint PKey_Span = 60;          
        /// <summary>
        /// RBW Key
        /// </summary>
        private const uint PKey_Res = 59;           
        /// <summary>
        /// Scale Key
        /// </summary>
        private const uint PKey_Logdiv = 36;        
        /// <summary>
        /// Ref Key
        /// </summary>
        private const uint PKey_Ref = 44;           
        /// <summary>
        /// VBW Key
        /// </summary>
        private const uint PKey_VBW = 51;           
        /// <summary>
        /// Peak Sreach Key
        /// </summary>
        private const uint PKey_PeakCenter = 20;    
        /// <summary>
        /// Peak REf Level Key
        /// </summary>
        private const uint PKey_PeakRefLvl = 28;    
        /// <summary>
        /// MKR Key
        /// </summary>
        private const uint PKey_MarkerSelect = 12;  
        /// <summary>
        /// ZONE Key
        /// </summary>
        private const uint PKey_ZoneMarker = 27;    
        /// <summary>
        /// PEAK Key
        /// </summary>
        private const uint PKey_PeakSearch = 35;    

        // 2nd Key
        /// <summary>
        /// Single Key
        /// </summary>
        private const uint PKey_Single = 4;         
        /// <summary>
        /// Repeat Key
        /// </summary>
        private const uint PKey_Repeat = 11;        
        /// <summary>
        /// Stop Key
        /// </summary>
        private const uint PKey_Stop = 19;          
        /// <summary>
        /// Preset Key
        /// </summary>
        private const uint PKey_Preset = 55;        
        /// <summary>
        /// Local Key
        /// </summary>
        private const uint PKey_Local = 47;         
        /// <summary>
        /// Save Key
        /// </summary>
        private const uint PKey_Save = 39;          
        /// <summary>
        /// Recall Key
        /// </summary>
        private const uint PKey_Recall = 31;        
        /// <summary>
        /// Copy Key
        /// </summary>
        private const uint PKey_Copy = 23;          
        #endregion

        /// <summary>
        /// Flag of using panel key
        /// </summary>
        private bool m_bUsedPanelKey = false;       

        /// <summary>
        /// delegate of panel key callback
        /// </summary>
        private static Melvedex.Service.Common.PanelKey.PK_CALLBACK m_KeyCallback = null;       

        /// <summary>
        /// Log Key
        /// </summary>
        const string m_LogKey = "AppManager";

        /// <summary>
        /// MessageDialego for AppMgr
        /// </summary>
        static public MessageDialogMain m_MessageDlg = null;
 
        /// <summary>
        /// Message Information
        /// </summary>
        private MessageInfo             m_MsgInfo       = null;

        /// <summary>
        /// Error Information Side Message Dialog Form
        /// </summary>
        MessageBase                     m_MsgError      = null;

        /// <summary>
        /// Exception Information Side Message Dialog
        /// </summary>
        MsgException                    m_MsgException  = null;

        /// <summary>
        /// Information Side Message Dialog
        /// </summary>
        MsgInformation                  m_MsgInformation= null;

        /// <summary>
        /// Notice Side Message Dialog
        /// </summary>
        MsgNotice                       m_MsgNotice     = null;

        /// <summary>
        /// Progress Bar Dialog
        /// </summary>
        ProgressBar                     m_ProgressBar   = null;

        /// <summary>
        /// Log Control CSV file name
        /// </summary>
        private const string            m_LogCtrlFile = "AppManagerLogCtrl.txt";             

        /// <summary>
        /// Log Mode
        /// </summary>
        private bool                    m_LogMode = false;

        /// <summary>
        /// Log Buffer Size ( 0 :Not)
        /// </summary>
        private int                     m_LogBuffSize = 0;

        /// <summary>
        /// Log Dialog Appear
        /// </summary>
        private bool                    m_LogDlg = false;

        /// <summary>
        /// Spastch Image
        /// </summary>
        private bool                    m_SplashWnd = true;

        /// <summary>
        /// stetus panel
        /// </summary>
        private bool                    m_PanelWnd = false;

        /// <summary>
        /// suspend message
        /// </summary>
        private bool                    m_bMsgSuspend = false;

        /// <summary>
        /// top messsage
        /// </summary>
        private string                  m_TopMsg = "";

        /// <summary>
        /// suspended message
        /// </summary>
        private string                  m_SuspendedMsg = "";

        /// <summary>
        /// message remain
        /// </summary>
        private bool                    m_bMsgErrorFlg = false;


        #region Window API
        [DllImport("USER32.DLL", CharSet = CharSet.Auto)]
        private static extern int ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("USER32.DLL", CharSet = CharSet.Auto)]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [System.Runtime.InteropServices.DllImport("USER32.DLL", CharSet = CharSet.Auto)]
        static extern IntPtr GetForegroundWindow();

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern int SetProcessShutdownParameters(int dwLevel, int dwFlags);

        #endregion


        /// <summary>
        /// manager terminate typei
        /// </summary>
        private eManagerTerminateType   m_ManagerTerminateType = eManagerTerminateType.NORMAL_TERMINATE;

        /// <summary>
        /// Key Down Event Handler
        /// </summary>
        public KeyDownEventHandler m_KeyDownEvent = null;
 
        /// <summary>
        /// On Shutdown Flag
        /// </summary>
        private bool m_bOnShutdown = false;

        /// <summary>
        /// Exception message
        /// </summary>
        private string m_ExceptionMessage = null;
        #endregion

        #region Declarator
        /// <summary>
        /// Session End Handler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        public delegate void SessionEndHanlder( object sender, SessionEndingEventArgs e );

        private delegate void ShowErrorHandler( string msg );
        private delegate void ShowErrorHandler2( string msg, string add );
        private delegate void ShowInformationHandler( string msg );
        private delegate void ShowNoticeHandler( string msg );
        private delegate void ShowProgressBarHandler( string msg );

        /// <summary>
        /// void delegate
        /// </summary>
        public delegate void VoidHandler();

        #endregion    

        #region Method
        [STAThread]
        static void Main( string[] args )
        {
            // if not, exit.
            if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length > 1)
            {
                // GetProcessesByName includes this process, so a count above 1 means another
                // instance with the same process name is already running. This one then exits
                // before any window or service is created.
                return;
            }

            // Set Culture Information.
            System.Windows.Forms.Application.CurrentCulture = new CultureInfo("en-US");

            // Set Fixed Application Exit Event handler
            System.Windows.Forms.Application.ApplicationExit += new EventHandler(OnApplicationExit);

            // Set Fixed Application Idle Event Handler
            System.Windows.Forms.Application.Idle += new EventHandler(OnApplicationIdle);

            // Start Window Event Loop
            System.Windows.Forms.Application.Run(new AppMgrMain(args));
        }

        /// <summary>
        /// AppMgrMain Constructor
        /// </summary>                                                                          
        public AppMgrMain( string[] args )
        {
            m_bTerminateManager = false;
            SplashWnd splash = null;

            try
            {
                // Set AppMgrMain Object
                m_MgrMain   = this;

                // Get Log Mode 
                GetLogMode( out m_LogMode, ref m_LogBuffSize, out m_LogDlg, ref m_SplashWnd, ref m_PanelWnd );

                // Create MessageDialog
                m_MessageDlg = new MessageDialogMain(m_LogKey, m_LogBuffSize, m_LogDlg);

                // Initialize Commponents
                InitializeComponent();

                // From here until ResumeError, ShowError and ShowInformation calls only append
                // text to m_SuspendedMsg. They are then shown together as one dialog, so startup
                // does not pop up a dialog for every failure.
                SuspendError("Initial loading system.");

                // Set Process Terminate PRI
                const int SHUTDOWN_SIGHEST = 0x000003FF;
                // 0x3FF is the top of the range SetProcessShutdownParameters accepts, so during a
                // system shutdown Windows asks this process to end before any process with a lower
                // level. The return value is not checked, and startup continues whether or not the
                // call succeeds.
                SetProcessShutdownParameters(SHUTDOWN_SIGHEST, 0);

                // Show the Window of AppMgrMain without WS_VISIBLE Attribute
                Show();

                // Show followed by Hide forces the window handle to be created while the form
                // stays hidden (Opacity is 0 and the window starts minimized). Invoke and
                // BeginInvoke need that handle. Every message method, and the stop-wait thread,
                // marshals onto this form that way.
                Hide();

                // Set Process Event Object
                // These objects are used when launch from bootloader
                if (args.Length >= 2)
                {
                    // args[0] names the start event and args[1] names the stop event. The 'create'
                    // result is discarded, so opening an existing event and creating a new one are
                    // handled the same way.
                    bool create;
                    m_ProcessStartEvent = new NamedAutoResetEvent(false, args[0], out create);
                    m_ProcessStopEvent = new NamedAutoResetEvent(false, args[1], out create);
                }
                else
                {
                    // Without two arguments, the process was not started by the boot loader.
                    // Startup is then never signalled and no stop-wait thread is started.
                    m_ProcessStartEvent = null;
                    m_ProcessStopEvent = null;
                }

                // Show Splash Form
                if (m_SplashWnd == true)
                {
                    string strLogoPath = null;
                    string strModel = null;

                    CDCntlLib dcntllib = new CDCntlLib();
                    if (dcntllib.PropertyProductInfo.GetProductModelName(ref strModel))
                    {
                        // The logo file name is built from the model name, e.g. model "X100" gives
                        // "...\Image\X100.jpeg". When the model query fails, a null path is passed
                        // to the splash window.
                        strLogoPath = @"C:\Program Files\Rendalor Corporation\Signal Analyzer\Install\Image\" + strModel + ".jpeg";
                    }
                    else
                    {
                        strLogoPath = null;
                    }
                    // The library instance is only needed for the model query, so it is terminated
                    // before the splash is shown.
                    dcntllib.Terminate();

                    splash = new SplashWnd(strLogoPath);
                    splash.Show();
                    // DoEvents paints the splash window now, because the constructor keeps the UI
                    // thread busy until startup ends.
                    Application.DoEvents();
                }

                // Create Launcher Menu
                m_LaunchMenu = this.CreateLaunchMenu();

                // Create Splash Menu
                m_SplashMenu = this.CreateSplashMenu();

                // Create CAL Menu
                m_CalMenu = this.CreateCalMenu();

                // Connect Message Dialog Key Event
                m_KeyDownEvent += new KeyDownEventHandler(OnMessageDlgKeyDown);

                if (m_PanelWnd == true)
                {
                    // The panel window is only created when the control file has PANELWND=ON.
                    m_KeyMenu = new Key_Dmy();
                    m_KeyMenu.Show();
                }

                // Create Management Controller Instance
                m_MgrCtrl   = new AppMgrCtrl();

                //Create Document
                m_MgrDoc    = new AppMgrDoc();

                // All application initialize
                m_MgrCtrl.InitialStart();

                // Set Local Idle Mode
                m_MgrDoc.SetSysLocalIdleMode();
            }
            catch (Exception e)
            {
                // The message is kept for the dialog shown in the finally block. The actual
                // teardown happens later, in OnApplicationIdle, once the message loop is running.
                m_ExceptionMessage = e.Message;
                m_bTerminateManager = true;
            }
            finally
            {

                // This runs whether or not startup failed, so the splash window never outlives the
                // constructor.
                if (splash != null)
                {
                    //Splash form was sometimes remained. It's workaround for the bug.
                    WinAPILib.Activate(splash);

                    splash.Close();
                    splash.Dispose();
                }

                if (m_ProcessStartEvent != null)
                {
                    // The start event is set even when startup failed. Because this sits in the
                    // finally block, the boot loader waiting on it is always released.
                    m_ProcessStartEvent.Set();
                }

                // Observe Process Stop Event
                // when launch from the bootloader
                if (m_ProcessStopEvent != null)
                {
                    // The thread blocks on the stop event and then posts the shutdown to the UI
                    // thread. It is only started when the process was launched with event names.
                    m_WaitStopThread = new Thread( OnWaitTerminateEvent );
                    m_WaitStopThread.IsBackground = true;
                    m_WaitStopThread.Start();
                }

                // Panel key service start is attempted after a failed startup too. The panel key
                // callback therefore exists even when the manager is about to terminate.
                StartExtService();

                // Remote service Enable
                if ( !m_bTerminateManager ) 
                {
                    // NotifyReady is only called after a successful startup. Any non-zero result
                    // is treated as failure.
                    if( m_MgrCtrl.RemoteInterface.NotifyReady() != 0 )
                    {
                        ShowError( "Remote cannot enable." );
                    }
                }
 
                if( m_MgrCtrl != null )
                {
                    // The null check matters because m_MgrCtrl stays null when the AppMgrCtrl
                    // constructor itself threw.
                    m_MgrCtrl.RegisterData.SetPon();
                }

                if(!m_bTerminateManager)
                {
                    // On success, the messages collected since SuspendError are flushed as one
                    // dialog. On failure, a message box with the exception text is shown instead,
                    // and the suspended text is not shown.
                    ResumeError();
                }
                else
                {
                    OnStartShowException("System error.", m_ExceptionMessage);
                }

                // BootEnd is called on both the success and the failure path, once the controller exists.
                if( m_MgrCtrl != null )
                {
                    m_MgrCtrl.BootEnd();
                }
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Read log control file
        /// </summary>
        private void GetLogMode( out bool logmode, ref int buffsize, out bool logdlg, ref bool bSplashWnd, ref bool bPanelWnd )
        {
            // The log and log-dialog flags default to off. Buffer size and the splash and panel
            // flags keep the caller's values unless the file sets them.
            logmode  = false;
            logdlg   = false;

            // The relative path is resolved against the current working directory, not the
            // executable's folder. When the file is missing, defaults apply.
            if( !File.Exists( m_LogCtrlFile ) )
            {
                return;
            }

            StreamReader sr = new StreamReader( m_LogCtrlFile );

            try
            {
                string readLine;
                while( (readLine = sr.ReadLine()) != null )
                {
                    int ndx;

                    // Found of '='?
                    ndx = readLine.IndexOf("=");
                    // A line needs a key before the '='. A line without '=', or one that starts
                    // with '=', is ignored. Later lines override earlier ones for the same key.
                    if( ndx > 0 )
                    {
                        // Set Key Name
                        string keyName = readLine.Substring(0, ndx).ToUpper().Trim().ToUpper();

                        // Buffer Size Filed
	                    if( keyName == "BUFFSIZE" )
	                    {
                            // Buffer Size
		                    string buffer = readLine.Substring( ndx + 1 );
		                    // Only the key is trimmed. The BUFFSIZE and LOGDLG values are compared
		                    // untrimmed, so "BUFFSIZE= OFF" does not match "OFF" and reaches
		                    // int.Parse instead.
		                    if( buffer.ToUpper() == "OFF" )
		                    {
			                    logmode  = false;
		                    }
		                    else
		                    {
			                    // A value that is not a number throws here. The catch block then
			                    // turns logging and the log dialog off, but keeps any SPLASHWND or
			                    // PANELWND setting read on earlier lines.
			                    int tmp = int.Parse( buffer );
			                    if( tmp < 0 )
			                    {
				                    // A negative size turns logging off and leaves buffsize
				                    // unchanged.
				                    logmode  = false; 
			                    }
			                    else if( tmp == 0 )
			                    {
                                    logmode  = true;
				                    // Zero means no size limit. For example, "BUFFSIZE=500" turns
				                    // logging on with a size of 500, and "BUFFSIZE=0" turns it on
				                    // unlimited.
				                    buffsize = 0;    // Buffer Size Unlimited
			                    }
			                    else
			                    {
                                    logmode  = true;
				                    buffsize = tmp;
			                    }
		                    }
		                }

                        // LOG Dialog Filed
                        if (keyName == "LOGDLG")
                        {
                            // Only an exact, untrimmed "ON" (in any case) enables the log dialog.
                            // Any other value leaves it off.
                            if (readLine.Substring(ndx + 1).ToUpper() == "ON")
                            {
                                logdlg = true;
                            }
                        }

                        // SplashWindow
                        if (keyName == "SPLASHWND")
                        {
                            string data = readLine.Substring(ndx + 1);
                            data = data.Trim();
                            if (data.ToUpper() == "OFF")
                            {
                                // The splash window is shown by default. Only OFF disables it, and
                                // surrounding spaces are allowed here.
                                bSplashWnd = false;
                            }
                        }

                        // PanelWindow
                        if (keyName == "PANELWND")
                        {
                            string data = readLine.Substring(ndx + 1);
                            data = data.Trim();
                            if (data.ToUpper() == "ON")
                            {
                                // The panel window is off by default. Only ON enables it, and
                                // surrounding spaces are allowed here.
                                bPanelWnd = true;
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any read or parse failure disables both logging and the log dialog, even if
                // earlier lines had enabled them.
                logmode  = false;      // Log Disable
                logdlg   = false;      // Log Dialog Disable
                return;
            }
            return;
        }

        /// <summary>
        /// Get Management Form Instance
        /// </summary>
        /// <returns>
        /// AppMgrMain
        /// </returns>
        public static AppMgrMain GetInstance()
        {
            // This returns null until the constructor has run. The static key callback reaches the
            // form through this method.
            return m_MgrMain;
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.ControlBox = false;
            this.Enabled = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AppMgrMain";
            this.Opacity = 0.0;
            this.ShowInTaskbar = false;
            this.Text = "AppManager Main";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.AppMgrMain_Load);
            this.Closed += new System.EventHandler(this.AppMgrMain_Closed);
        }

        /// <summary>
        /// Window Opend event Handler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void AppMgrMain_Load(object sender, EventArgs e)
        {
            // SystemEvents is static and keeps a reference to this handler, so the handler is
            // removed again in AppMgrMain_Closed.
            SystemEvents.SessionEnding += new SessionEndingEventHandler(OnShutdown);
        }

        /// <summary>
        /// Window Closed event Handler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void AppMgrMain_Closed(object sender, EventArgs e)
        {
            SystemEvents.SessionEnding -= OnShutdown;
        }

        /// <summary>
        /// WndProc
        /// </summary>
        /// <param name="m">m</param>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // Both session messages lead to the same shutdown. The m_bOnShutdown guard in
                // OnShutdown makes the second call do nothing. Passing null arguments means these
                // calls can never cancel the session.
                case 0x0011: // WM_QUERYENDSESSION
                    OnShutdown(null,null);
                    break;
                case 0x0016: // WM_ENDSESSION
                    OnShutdown(null,null);
                    break;
                case 0x0010: // WM_CLOSE: Mono ignores it on a disabled form, Windows does not
                    Enabled = true;
                    break;
            }
            // The base handler still runs, so Windows gets the default answer to both messages.
            base.WndProc(ref m);
        }

        /// <summary>
        /// Session End Event Handler
        /// </summary>
        /// <param name="e">e</param>
        public void OnShutdown(object sender, SessionEndingEventArgs e)
        {
            // The guard makes shutdown run once. WM_QUERYENDSESSION, WM_ENDSESSION and
            // SystemEvents.SessionEnding can each arrive for the same logoff.
            if (m_bOnShutdown == true)
                return;
            m_bOnShutdown = true;

            ShowLastClosingMessage();
            // Closing the controlled applications comes first. When that fails, the panel key
            // service and the message dialog are left running.
            if (m_MgrCtrl.Terminate() != 0)
            {
                ShowError("Control CPU Shutdown Error");
                if (e != null)
                {
                    // The session end can only be vetoed when the call came through SessionEnding
                    // with real arguments. The flag stays set, so later calls return at once.
                    e.Cancel = true;
                    return;
                }
            }

            StopExtService();

            m_MessageDlg.Terminate();

            return;
        }

        /// <summary>
        /// Reboot notification
        /// </summary>
        public void NotifyReboot()
        {
        }

        /// <summary>
        /// Wait process terminate event
        /// </summary>
        private void OnWaitTerminateEvent()
        {
            // This runs on the worker thread and blocks until the boot loader signals the stop
            // event.
            m_ProcessStopEvent.WaitOne();

            m_ManagerTerminateType = eManagerTerminateType.BOOTLOADER_EVENT;
            VoidHandler normalTerminate = new VoidHandler(OnShutdownEvent);
            // BeginInvoke moves the shutdown onto the UI thread, which owns the dialogs and the
            // form. It relies on the window handle created in the constructor.
            BeginInvoke(normalTerminate);
        }

        /// <summary>
        /// Process Stop Event handler
        /// </summary>
        public void OnShutdownEvent()
        {
            // The flag is set first so that ShowError and ShowException calls made during shutdown
            // only log and open no dialogs.
            m_bOnShutdown = true;

            ShowLastClosingMessage();

            StopExtService();   

            // On failure this returns without setting the stop event, so the boot loader is not
            // told that the manager has stopped.
            if ( m_MgrCtrl.Terminate() != 0 ) 
            {
                ShowError( "Control CPU Shutdown Error" );
                return;
            }

            m_MessageDlg.Terminate();

            if(m_ManagerTerminateType == eManagerTerminateType.BOOTLOADER_EVENT)
            {
                // The same event is set back as the reply to the boot loader, after everything has
                // terminated and before the form closes.
                m_ProcessStopEvent.Set();
            }

            Close();

            if(m_ManagerTerminateType != eManagerTerminateType.BOOTLOADER_EVENT)
            {
                // OnSessionEnd is called only for terminate types other than the boot loader
                // event.
                m_MgrCtrl.OnSessionEnd(m_ManagerTerminateType);
            }
        }

        /// <summary>
        /// Start External Service
        /// </summary>
        private void StartExtService()
        {
            // Panel Key Service
            if( !PanelKey.PK_InitializeForApplication() )
            {
                // If don't initialized, enable registration API.
                GetPanelKeyMsg();
                // If the service cannot be initialized, m_bUsedPanelKey stays false, so
                // StopExtService will not call PK_Terminate.
                return;
            }
            m_bUsedPanelKey = true;

            // Set call back function pointer of panel key
            m_KeyCallback = new PanelKey.PK_CALLBACK( OnPanelKeyDown );

            // Set Callback Function
            if( !PanelKey.PK_SetCallBack( 0, m_KeyCallback, m_KeyCodes, (uint)(m_KeyCodes.Length), null, 0) )
            {
                // The failure message resets m_bUsedPanelKey, so PK_Terminate is skipped at
                // shutdown even though initialization succeeded.
                GetPanelKeyMsg();
            }
            
        }

        /// <summary>
        /// Stop External Service
        /// </summary>
        private void StopExtService()
        {
            // Panel Key Service
            if( m_bUsedPanelKey )
            {
                // A failed terminate reports through GetPanelKeyMsg. GetPanelKeyMsg shows nothing
                // once m_bOnShutdown is set.
                if( !PanelKey.PK_Terminate() )
                {
                    GetPanelKeyMsg();
                }
            } 
        }

        /// <summary>
        /// Panel Key CallBack Function
        /// </summary>
        /// <param name="dwIndex">
        /// dwIndex
        /// </param>
        /// <param name="bPanelKey">
        /// bPanelKey
        /// </param>
        /// <param name="dwPanelKeyCode">
        /// dwPanelKeyCode
        /// </param>
        /// <param name="bEncoderKey">
        /// bEncoderKey
        /// </param>
        /// <param name="dwEncoderKeyCode">
        /// dwEncoderKeyCode
        /// </param>
        public static void OnPanelKeyDown(uint dwIndex, bool bPanelKey, uint dwPanelKeyCode, bool bEncoderKey, uint dwEncoderKeyCode)
        {
            // if panel key down event, then switch process.
            if (bPanelKey == true)
            {
                //パネルキーロック中であればイベントを無視する。
                if (GetInstance().Doc.LockPanelKey == true)
                {
                    // While the document's panel key lock is set, every panel key is ignored,
                    // including Local.
                    return;
                }

                // All listed keys do the same thing, which is to activate an application through
                // the controller. Codes not listed fall through with no action, and Local is
                // handled separately below.
                switch (dwPanelKeyCode)
                {
                    case PKey_F1:               // F1
                    case PKey_F2:               // F2
                    case PKey_F3:               // F3
                    case PKey_F4:               // F4
                    case PKey_F5:               // F5
                    case PKey_F6:               // F6
                    case PKey_F7:               // F7
                    case PKey_F8:               // F8
                    case PKey_C1:               // C1
                    case PKey_C2:               // C2
                    case PKey_C3:               // C3
                    case PKey_C4:               // C4
                    case PKey_C5:               // C5
                    case PKey_C6:               // C6
                    case PKey_C7:               // C7
                    case PKey_C8:               // C8
                    case PKey_AutoMeasure:      // Auto
                    case PKey_Center:           // Cent
                    case PKey_Span:             // Span
                    case PKey_Res:              // RBW
                    case PKey_Logdiv:           // Scale
                    case PKey_Ref:              // Ref
                    case PKey_VBW:              // VBW
                    case PKey_PeakCenter:       // Peak Search
                    case PKey_PeakRefLvl:       // Peak Ref Level
                    case PKey_MarkerSelect:     // MKR
                    case PKey_ZoneMarker:       // ZONE
                    case PKey_PeakSearch:       // Peak
                    case PKey_Single:           // Single
                    case PKey_Repeat:           // Repeat
                    case PKey_Stop:             // Stop
                    case PKey_Preset:           // Preset
                    case PKey_Save:             // Save
                    case PKey_Recall:           // Recall
                         m_MgrCtrl.OnKeyDownAppActivate();
                        break;

                    default:
                        break;
                }

                // Local Key
                if (dwPanelKeyCode == PKey_Local)
                {
                    // Local is checked after the switch. PKey_Local is not among the case labels,
                    // so it only reaches OnKeyDownLocal.
                    GetInstance().OnKeyDownLocal();
                }
            }
        }

        /// <summary>
        /// Get Panel Key Message
        /// </summary>
        private void GetPanelKeyMsg()
        {
            uint err = PanelKey.PK_GetLastError();
            string msg = null;

            // Avoid cyclic 
            m_bUsedPanelKey = false;

            switch (err)
            {
                case 1: msg = "Panel Key Service : Invalid Handle"; break;
                case 2: msg = "Panel Key Service : Invalid Parameter"; break;
                case 3: msg = "Panel Key Service : Invalid Call"; break;
                case 4: msg = "Panel Key Service : Win32 API Error"; break;
                case 5: msg = "Panel Key Service : Interface Board DLL Call Error"; break;
                case 6: msg = "Panel Key Service : User FPGA DLL Call Error"; break;
                case 7: msg = "Panel Key Service : Unknown Error"; break;
                default: break;
            }

            // Only codes 1 to 7 produce a message, and any other code is silent. During shutdown
            // nothing is shown.
            if ((msg != null) && (!m_bOnShutdown))
            {
                ShowError(msg);
            }
        }

        /// <summary>
        /// CreateLaunchMenu
        /// </summary>
        private LaunchMenu CreateLaunchMenu()
        {
            // Launch Menu class Create
            LaunchMenu launchMenu = new LaunchMenu("Application", "Switch", 2);
            // Show creates the window and Visible = false hides it again. The menu then exists
            // with a handle, but does not flash on screen at startup.
            launchMenu.Show();

            // Avoid first time flash
            launchMenu.Visible = false;

            return launchMenu;
        }

        /// <summary>
        /// Create Splash Menu
        /// </summary>
        private LaunchMenu CreateSplashMenu()
        {
            // Splash Menu class Create
            LaunchMenu splashMenu = new LaunchMenu("Application", "Splash", 1);
            // This is the one button configured on the splash menu. The argument meanings are
            // defined by LaunchMenu.
            splashMenu.SetMenuButtonData(1, 7, "Cancel", false, true, null);
            splashMenu.Show();

            // Avoid first time flash
            splashMenu.Visible = false;

            return splashMenu;
        }

        /// <summary>
        /// Create Cal Menu
        /// </summary>
        private LaunchMenu CreateCalMenu()
        {
            // Cal Menu class Create
            LaunchMenu calMenu = new LaunchMenu("Application", "Cal", 1);
            calMenu.Show();

            // Avoid first time flash
            calMenu.Visible = false;

            return calMenu;
        }

        /// <summary>
        /// Local Key Down action
        /// </summary>
        public void OnKeyDownLocal()
        {
            // The Local key routes through the controller with fixed arguments.
            m_MgrCtrl.OnCmdLocal("MGR","ALL");
        }

        /// <summary>
        /// AppSwitch Key Down action
        /// </summary>
        public void OnKeyDownAppSwitch()
        {
            m_MgrCtrl.OnKeyDownAppSwitch();
        }

        /// <summary>
        /// System Config Key Down action
        /// </summary>
        public void OnKeyDownSystemConfig()
        {
            m_MgrCtrl.OnKeyDownSystemConfig();
        }

        /// <summary>
        /// Cancel Key Down action
        /// </summary>
        public void OnKeyDownCancel()
        {
            m_MgrCtrl.OnKeyDownCancel();
        }

        /// <summary>
        /// PowerSwitch Key Down action
        /// </summary>
        public void OnKeyDownPowerSwitch()
        {
			// The shutdown order is: closing notice, terminate applications, stop panel keys,
			// terminate dialogs, close the form. If termination fails, an error is shown and the
			// manager keeps running.
			ShowLastClosingMessage();
            if( m_MgrCtrl.Terminate() != 0 ) 
            {
                ShowError( "Control CPU Shutdown Error" );
                return;
            }

            StopExtService();

            m_MessageDlg.Terminate();

            m_MgrMain.Close();
        }

        /// <summary>
        /// Cal Key Down action
        /// </summary>
        public void OnKeyDownCal()
        {
        }

        /// <summary>
        /// Cancel Menu Display Process
        /// </summary>
        public void OnDisplayCancelMenu()
        {
            m_MgrCtrl.OnDisplayCancelMenu();
        }

        /// <summary>
        /// Cal Menu Display Process
        /// </summary>
        public void OnDisplayCalMenu()
        {
            m_MgrCtrl.OnDisplayCalMenu();
        }

        /// <summary>
        /// Call back from Application Main Message Loop on application exit
        /// </summary>
        /// <param name="sender">
        /// Object type of sender
        /// </param>
        /// <param name="e">
        /// EventArg type of e
        /// </param>
        private static void OnApplicationExit(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Call back from Application Main Message Loop When Idle State
        /// </summary>
        /// <param name="sender">
        /// Object type of sender
        /// </param>
        /// <param name="e">
        /// EventArg type of e
        /// </param>
        private static void OnApplicationIdle(object sender, EventArgs e)
        {
            // Terminate Flag
            if( m_bTerminateManager ) 
            {
                // Idle fires repeatedly, so the flag is cleared before teardown to make this block
                // run only once.
                m_bTerminateManager = false;

                // Applications are terminated before the menus and dialogs they may use are
                // disposed, and the form is closed last.
                if (m_MgrMain.MgrCtrl != null) m_MgrMain.MgrCtrl.Terminate();

                // Release Launch Menu
                if( m_LaunchMenu != null ) m_LaunchMenu.Dispose();

                // Release Splash Menu
                if( m_SplashMenu != null ) m_SplashMenu.Dispose();

                // Release CAL Menu
                if( m_CalMenu != null ) m_CalMenu.Dispose();

                // MessageDialog Instance Dispose
                if (m_MessageDlg != null) m_MessageDlg.Terminate();

                // Close Window
				m_MgrMain.Close();
            } 
        }
		#endregion

        #region MessageDialog Interface
        /// <summary>
        /// ログを出力する
        /// </summary>
        /// <param name="msg">
        /// 出力メッセージ
        /// </param>
        private void LogError(string msg)
        {
            // Invoke runs the log write on the UI thread and waits for it. Calling it from the UI
            // thread runs it inline.
            this.Invoke( (MethodInvoker)delegate
                {
                    m_MessageDlg.LogError(msg);
                } );
        }

        /// <summary>
        /// ログを出力する
        /// </summary>
        /// <param name="info">
        /// 出力メッセージ
        /// </param>
        private void LogError(MessageInfo info)
        {
            this.Invoke( (MethodInvoker)delegate
                {
                    m_MessageDlg.LogError(info);
                } );
        }

        /// <summary>
        /// Error Message Output
        /// </summary>
        /// <param name="msg">
        /// Output Message
        /// </param>
        private void OnShowError( string msg )
        {
            try
            {
            // The dialog is created inside Invoke so it belongs to the UI thread. Exceptions
            // thrown inside are caught below, close the notice and are logged.
            this.Invoke( (MethodInvoker) delegate 
                {
                // Error Side Message Dialog Create
                m_MsgError = new MessageDialog.MsgError( msg, null );
                if( m_MsgError != null )
                {
					m_MsgError.TitleColor = Color.Blue;
					m_MsgError.TitleString = "Information";
                    // In REMAIN mode the closed handler clears m_bMsgErrorFlg. While the flag is
                    // set, new errors are dropped instead of replacing the shown one.
                    if( Doc.RemDispMode == "REMAIN" )
                    {
                        m_MsgError.Closed += new EventHandler(OnMsgErrorClosed);
                    }
					m_MsgError.KeyDownEvent += new MessageDialog.KeyDownEventHandler(OnMessageDlgKeyDown);
                    if(m_MgrDoc.SysMode == eSysMode.REMOTE)
                    {
                        // In remote mode the dialog is marked as coming from a remote command.
                        m_MsgError.IsFromRemoteCommand = true;
                    }
                    m_MsgError.DisplayMessage();

                    // workaround code for App Dialog window does not be activated.
                    // Avoid divergence form, then put workaround code
                    if (GetForegroundWindow() != m_MsgError.Handle)
                    {
                        // Deactivate-close is turned off around the forced activation, so the
                        // dialog is not closed by the focus change that the activation itself
                        // causes.
                        m_MsgError.DeactiveClose = false;
                        WinAPILib.Activate(m_MsgError);
                        m_MsgError.DeactiveClose = true;
                    }

                    // The flag is set before the notice is closed. In REMAIN mode this marks an
                    // error as shown until OnMsgErrorClosed clears it.
                    m_bMsgErrorFlg = true;
                    CloseNotice();
                    OnBeep();
                }
                } );
            }
            catch(Exception e)
            {
                CloseNotice();
                LogError("OnShowError ######" + msg + "#####" + e.Message);
            }
        }

		/// <summary>
		/// Error Message Output
		/// </summary>
		/// <param name="msg">
		/// Output Message
		/// </param>
		private void OnShowError2(string msg, string add)
		{
			try
			{
				this.Invoke((MethodInvoker)delegate
				{
                    // Error Side Message Dialog Create
                    m_MsgError = new MessageDialog.MsgError(msg, add);
                    if (m_MsgError != null)
                    {
						m_MsgError.TitleColor = Color.Blue;
						m_MsgError.TitleString = "Information";
				        if(Doc.RemDispMode == "REMAIN")
                        {
                            m_MsgError.Closed += new EventHandler(OnMsgErrorClosed);
                        }
						m_MsgError.KeyDownEvent += new MessageDialog.KeyDownEventHandler(OnMessageDlgKeyDown);
                        if(m_MgrDoc.SysMode == eSysMode.REMOTE)
                        {
                            m_MsgError.IsFromRemoteCommand = true;
                        }
                        m_MsgError.DisplayMessage();

                        // workaround code for App Dialog window does not be activated.
                        // Avoid divergence form, then put workaround code
                        if (GetForegroundWindow() != m_MsgError.Handle)
                        {
                            m_MsgError.DeactiveClose = false;
                            WinAPILib.Activate(m_MsgError);
                            m_MsgError.DeactiveClose = true;
                        }

                        m_bMsgErrorFlg = true;
                        CloseNotice();
						OnBeep();
					}
				});
			}
			catch (Exception e)
			{
				CloseNotice();
				LogError("OnShowError2 ######" + msg + "#####" + e.Message);
			}
		}

        /// <summary>
        /// This is the same as OnShowError2, except the dialog is always marked remote and its
        /// width is adjusted for the command text.
        /// </summary>
        private void OnShowError2FromRemote(string msg, string add)
        {
            try
            {
                this.Invoke((MethodInvoker)delegate
                {
                    // Error Side Message Dialog Create
                    m_MsgError = new MessageDialog.MsgError(msg, add);
                    if (m_MsgError != null)
                    {
                        m_MsgError.TitleColor = Color.Blue;		
                        m_MsgError.TitleString = "Information";
                        if (Doc.RemDispMode == "REMAIN")
                        {
                            m_MsgError.Closed += new EventHandler(OnMsgErrorClosed);
                        }
                        m_MsgError.KeyDownEvent += new MessageDialog.KeyDownEventHandler(OnMessageDlgKeyDown);
                        // from remote command
                        m_MsgError.IsFromRemoteCommand = true;
                        m_MsgError.AjustCmdWidth();
                        m_MsgError.DisplayMessage();        

                        // workaround code for App Dialog window does not be activated.
                        // Avoid divergence form, then put workaround code
                        if (GetForegroundWindow() != m_MsgError.Handle)
                        {
                            m_MsgError.DeactiveClose = false;
                            WinAPILib.Activate(m_MsgError);
                            m_MsgError.DeactiveClose = true;
                        }

                        m_bMsgErrorFlg = true;
                        CloseNotice();
                        OnBeep();
                    }
                });
            }
            catch (Exception e)
            {
                CloseNotice();
                LogError("OnShowError2FromRemote ######" + msg + "#####" + e.Message);
            }
        }

        /// <summary>
        /// Information Message Output
        /// </summary>
        /// <param name="msg">
        /// Output Message
        /// </param>
        private void OnShowInformation( string msg )
        {
            try
            {
            this.Invoke( (MethodInvoker) delegate 
                {
                // Message Information Side message dialog create.
                MsgInformation tmpMsg = new MessageDialog.MsgInformation(msg, null);
                // The information dialog is stored in m_MsgError so that EraseMsgDlg closes it
                // along with errors. It also sets m_bMsgErrorFlg, so in REMAIN mode it blocks
                // later messages just as an error does.
                m_MsgError = tmpMsg;
                if( m_MsgError != null )
                {
                    if( Doc.RemDispMode == "REMAIN" )
                    {
                        m_MsgError.Closed += new EventHandler(OnMsgErrorClosed);
                    }
					m_MsgError.TitleColor = Color.Blue;
					m_MsgError.TitleString = "Information";
					m_MsgError.KeyDownEvent += new MessageDialog.KeyDownEventHandler(OnMessageDlgKeyDown);
                    if (m_MgrDoc.SysMode == eSysMode.REMOTE)
                    {
                        m_MsgError.IsFromRemoteCommand = true;
                    }
                    m_MsgError.DisplayMessage();

                    // workaround code for App Dialog window does not be activated.
                    // Avoid divergence form, then put workaround code
                    if (GetForegroundWindow() != m_MsgError.Handle)
                    {
                        m_MsgError.DeactiveClose = false;
                        WinAPILib.Activate(m_MsgError);
                        m_MsgError.DeactiveClose = true;
                    }

                    m_bMsgErrorFlg = true;
                    CloseNotice();
                    OnBeep();
                }
                } );
            }
            catch(Exception e)
            {
                CloseNotice();
                LogError("OnShowInformation ######" + msg + "#####" + e.Message);
            }
        }

	    /// <summary>
	    /// Information Message Output
	    /// </summary>
	    /// <param name="msg">
	    /// Output Message
	    /// </param>
	    private void OnShowInformation2(string msg, string add)
	    {
            try
            {
                this.Invoke((MethodInvoker)delegate
                {
                    // Message Information Side message dialog create.
                    MsgInformation tmpMsg = new MessageDialog.MsgInformation(msg, add);
                    m_MsgError = tmpMsg;
                    if (m_MsgError != null)
                    {
						m_MsgError.TitleColor = Color.Blue;
						m_MsgError.TitleString = "Information";
						m_MsgError.KeyDownEvent += new MessageDialog.KeyDownEventHandler(OnMessageDlgKeyDown);
                        if (m_MgrDoc.SysMode == eSysMode.REMOTE)
                        {
                            m_MsgError.IsFromRemoteCommand = true;
                        }
                        m_MsgError.DisplayMessage();

                        // workaround code for App Dialog window does not be activated.
                        // Avoid divergence form, then put workaround code
                        if (GetForegroundWindow() != m_MsgError.Handle)
                        {
                            m_MsgError.DeactiveClose = false;
                            WinAPILib.Activate(m_MsgError);
                            m_MsgError.DeactiveClose = true;
                        }
                        // Unlike the one-argument version, this does not set m_bMsgErrorFlg, so in
                        // REMAIN mode an information dialog with additional text does not block
                        // later messages.
                        CloseNotice();
                        OnBeep();
                    }
                });
            }
            catch (Exception e)
            {
                CloseNotice();
                LogError("OnShowInformation2 ######" + msg + "#####" + e.Message);
            }
	    }

        /// <summary>
        /// This starts collecting messages for ResumeError. Any text collected before is discarded,
        /// and msg becomes the dialog's main line.
        /// </summary>
        public void SuspendError(string msg)
        {
            m_bMsgSuspend = true;
            m_TopMsg      = msg;
            m_SuspendedMsg = "";
        }

        private void OnStartShowException(string msg, string add)
        {
            try
            {
                // The beep happens before the modal message box, which blocks the calling thread
                // until it is dismissed.
                OnBeep();
                this.Invoke((MethodInvoker)delegate
                {
                    MessageBox.Show(msg + "\r\n" + add, "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                });
            }
            catch (Exception e)
            {
                LogError("OnStartShowException ######" + msg + "#####" + e.Message);
            }
        }

        /// <summary>
        /// Resume Dialog
        /// </summary>
        public void ResumeError()
        {
            this.Invoke( (MethodInvoker) delegate 
                {
                // Suspended text is only shown when something was collected and no exception
                // dialog exists. In REMAIN mode with an error already shown, it is dropped.
                if((m_SuspendedMsg.Length > 0) && (m_MsgException == null))
                {
                    if( !(Doc.RemDispMode == "REMAIN" && Doc.RemDispMode == "REMAIN" && m_bMsgErrorFlg) )
                    {
                        if( m_MsgError != null )
                        {
                            m_MsgError.Close();
                        }

                        ShowErrorHandler2 showError2Handler = new ShowErrorHandler2(OnShowError2);
                        // The suspended text becomes the additional text under the top message. It
                        // is posted so the dialog opens after this Invoke returns.
                        this.BeginInvoke(showError2Handler, new object[] { m_TopMsg, m_SuspendedMsg });
                    }
                }
                // The suspend state is cleared in every case, including when nothing was shown.
                m_bMsgSuspend = false;
                m_TopMsg = "";
                m_SuspendedMsg = "";
                } );
        }

        /// <summary>
        /// Error Message Output
        /// </summary>
        /// <param name="msg">
        /// Output Message
        /// </param>
        public void ShowError( string msg )
        {
            // Logging happens before the shutdown check, so messages are still logged while
            // shutting down.
            if( m_LogMode )
            {
                LogError(msg);
            }

            if (m_bOnShutdown)
                return;

            // DoEvents processes pending messages first, so dialogs already queued with
            // BeginInvoke are created before this one is decided.
            Application.DoEvents();
            this.Invoke( (MethodInvoker) delegate
                {
                // While an exception dialog exists, no error dialog is opened.
                if (m_MsgException == null)
                {
                    if (!((Doc != null) &&
                          (Doc.RemDispMode == "REMAIN") &&
                          (m_bMsgErrorFlg)))
                    {
                        if (m_bMsgSuspend)
                        {
                            if (m_SuspendedMsg.Length > 0)
                            {
                                m_SuspendedMsg += "\r\n";
                            }
                            m_SuspendedMsg += msg;
                            // This return leaves only the anonymous delegate. Collected text
                            // reads, for example, "A" then "B" giving "A\r\nB".
                            return;
                        }

                        // Erase Massge Dialog
                        EraseMsgDlg();

                        ShowErrorHandler showErrorHandler = new ShowErrorHandler(OnShowError);
                        // The dialog is posted rather than created inside this Invoke, so the
                        // caller is not blocked while it is built.
                        this.BeginInvoke(showErrorHandler, msg);
                    }
                }
                } );

            return;
        }
        
        /// <summary>
        /// Error Message Output
        /// </summary>
        /// <param name="msg">
        /// Output Message
        /// </param>
        public void ShowError( string msg, string add )
        {
            if( m_LogMode )
            {
				MessageInfo info = new MessageInfo(msg, add, "Undefined");
				LogError(info);
            }

            if (m_bOnShutdown)
                return;

            Application.DoEvents();
            this.Invoke( (MethodInvoker) delegate
                {
                if (m_MsgException == null)
                {
                    // Unlike the one-argument overload, Doc is not checked for null here.
                    if (!((Doc.RemDispMode == "REMAIN") && (m_bMsgErrorFlg)))
                    {
                        if (m_bMsgSuspend)
                        {
                            if (m_SuspendedMsg.Length > 0)
                            {
                                m_SuspendedMsg += "\r\n";
                            }
                            m_SuspendedMsg += msg;
                            if ((add != null) && (add.Length > 0))
                            {
                                // The additional text follows its message on the same line, e.g.
                                // "B" with "x" appends "B x".
                                m_SuspendedMsg += " " + add;
                            }
                            return;
                        }

                        // Erase Massge Dialog
                        EraseMsgDlg();

                        // With additional text, the two-part dialog is used. Without it, the plain
                        // error dialog is used.
                        if ((add != null) && (add.Length > 0))
                        {
                            ShowErrorHandler2 showError2Handler = new ShowErrorHandler2(OnShowError2);
                            this.BeginInvoke(showError2Handler, new object[] { msg, add });
                            return;
                        }

                        ShowErrorHandler showErrorHandler = new ShowErrorHandler(OnShowError);
                        this.BeginInvoke(showErrorHandler, msg);
                    }
                }
                } );

            return;
        }

        /// <summary>
        /// Error Message Output From Remote
        /// </summary>
        /// <param name="msg">
        /// Output Message
        /// </param>
        public void ShowErrorFromRemote( string msg, string add )
        {
            if( m_LogMode )
            {
                MessageInfo info = new MessageInfo(msg, add, "Undefined");
				LogError(info);
            }

            if (m_bOnShutdown)
                return;

            Application.DoEvents();
            this.Invoke( (MethodInvoker) delegate
                {
                if (m_MsgException == null)
                {
                    if (!((Doc.RemDispMode == "REMAIN") && (m_bMsgErrorFlg)))
                    {
                        if (m_bMsgSuspend)
                        {
                            if (m_SuspendedMsg.Length > 0)
                            {
                                m_SuspendedMsg += "\r\n";
                            }
                            m_SuspendedMsg += msg;
                            if ((add != null) && (add.Length > 0))
                            {
                                m_SuspendedMsg += " " + add;
                            }
                            return;
                        }

                        // Erase Massge Dialog
                        EraseMsgDlg();

                        if ((add != null) && (add.Length > 0))
                        {
                            // With additional text the remote variant is used. Without it, the
                            // dialog is the normal error dialog.
                            ShowErrorHandler2 showError2Handler = new ShowErrorHandler2(OnShowError2FromRemote);
                            this.BeginInvoke(showError2Handler, new object[] { msg, add });
                            return;
                        }

                        ShowErrorHandler showErrorHandler = new ShowErrorHandler(OnShowError);
                        this.BeginInvoke(showErrorHandler, msg);
                    }
                }
                } );
            return;
        }

        /// <summary>
        /// エラーメッセージを表示する
        /// </summary>
        /// <param name="info">
        /// Output Message
        /// </param>
        public void ShowError( MessageInfo info )
        {
            if( m_LogMode )
            {
                LogError(info);
            }

            if (m_bOnShutdown)
                return;

            Application.DoEvents();
            this.Invoke( (MethodInvoker) delegate
                {
                if (m_MsgException == null)
                {
                    // This overload ignores SuspendError and shows at once. Its message and
                    // additional text are joined into one string with a space.
                    if (!((Doc.RemDispMode == "REMAIN") && (m_bMsgErrorFlg)))
                    {
                        // Erase Massge Dialog
                        EraseMsgDlg();

                        string text = info.strMessage;
                        if ((info.strAdditionalMessage != null) && (info.strAdditionalMessage.Length > 0))
                        {
                            text += " " + info.strAdditionalMessage;
                        }

                        ShowErrorHandler showErrorHandler = new ShowErrorHandler(OnShowError);
                        this.BeginInvoke(showErrorHandler, text);
                    }
                }
                } );
            return;
        }

        /// <summary>
        /// 表示中のエラーウィンドウをCloseした場合にイベントを受けエラーフラグをOFFにする。
        /// </summary>
        public void OnMsgErrorClosed(Object obj, EventArgs e)
        {
            // This is subscribed only in REMAIN mode, so it is what allows the next error to
            // replace the shown one.
            m_bMsgErrorFlg = false;
        }

        /// <summary>
        /// Information Message Output
        /// </summary>
        /// <param name="msg">
        /// Output Message
        /// </param>
        public void ShowInformation( string msg )
        {
            // Information is not logged, unlike errors.
            if (m_bOnShutdown)
                return;

            this.Invoke( (MethodInvoker) delegate
                {
                if (m_MsgException == null)
                {
                    if (!((Doc != null) &&
                          (Doc.RemDispMode == "REMAIN") &&
                          (m_bMsgErrorFlg)))
                    {
                        if (m_bMsgSuspend)
                        {
                            if (m_SuspendedMsg.Length > 0)
                            {
                                m_SuspendedMsg += "\r\n";
                            }
                            m_SuspendedMsg += msg;
                            return;
                        }

                        // Erase Massge Dialog
                        EraseMsgDlg();

                        ShowInformationHandler showInformationHandler = new ShowInformationHandler(OnShowInformation);
                        this.BeginInvoke(showInformationHandler, msg);
                    }
                }
                } );

            return;
        }

	    /// <summary>
	    /// Information Message Output
	    /// </summary>
	    /// <param name="msg">
	    /// Output Message
	    /// </param>
	    public void ShowInformation( string msg, string add )
	    {
            if (m_bOnShutdown)
                return;

            this.Invoke( (MethodInvoker) delegate
                {
                if (m_MsgException == null)
                {
                    if (!((Doc != null) &&
                          (Doc.RemDispMode == "REMAIN") &&
                          (m_bMsgErrorFlg)))
                    {
                        if (m_bMsgSuspend)
                        {
                            if (m_SuspendedMsg.Length > 0)
                            {
                                m_SuspendedMsg += "\r\n";
                            }
                            m_SuspendedMsg += msg;
                            if ((add != null) && (add.Length > 0))
                            {
                                m_SuspendedMsg += " " + add;
                            }
                            return;
                        }

                        // Erase Massge Dialog
                        EraseMsgDlg();
                        if ((add != null) && (add.Length > 0))
                        {
                            // The information dialog with additional text reuses the two-string
                            // error delegate type.
                            ShowErrorHandler2 showInformation2Handler = new ShowErrorHandler2(OnShowInformation2);
                            this.BeginInvoke(showInformation2Handler, new Object[] { msg, add });
                            return;
                        }

                        ShowInformationHandler showInformationHandler = new ShowInformationHandler(OnShowInformation);
                        this.BeginInvoke(showInformationHandler, msg);
                    }
                }
                } );

            return;
	    }

        /// <summary>
        /// Exception Dialog
        /// </summary>
        /// <param name="msg">
        /// Output Message
        /// </param>
        public void ShowException( string msg )
        {
		    if(m_LogMode == true)
		    {
			    m_MessageDlg.LogException(msg);
	    	}

            if (m_bOnShutdown)
                return;

            Application.DoEvents();

            this.Invoke( (MethodInvoker) delegate
                {
                // An exception dialog replaces any error or information dialog currently shown.
                EraseMsgDlg();
                m_MsgException = new MessageDialog.MsgException(msg, null);
                m_MsgException.TitleColor = Color.Blue;
                m_MsgException.TitleString = "Information";

                // The window is shown (command 1) and brought to the front to get focus. It is
                // then hidden again, because ShowDialog requires a form that is not already
                // visible.
                ShowWindow(m_MsgException.Handle, 1);
                SetForegroundWindow(m_MsgException.Handle);
                m_MsgException.Visible = false;
                // ShowDialog blocks inside Invoke, so the calling thread waits until the user
                // closes the exception dialog.
                m_MsgException.ShowDialog();
                m_MsgException = null;
                } );

            return;
        }

        /// <summary>
        /// Exception Dialog
        /// </summary>
        /// <param name="info">
        /// Output Message
        /// </param>
        public void ShowException(MessageInfo info)
        {
            if (m_LogMode == true)
            {
                m_MessageDlg.LogException(info);
            }

            if (m_bOnShutdown)
                return;

            Application.DoEvents();

            this.Invoke( (MethodInvoker) delegate
                {
                EraseMsgDlg();
                m_MsgException = new MessageDialog.MsgException(info);
                m_MsgException.TitleColor = Color.Blue;
                m_MsgException.TitleString = "Information";

                ShowWindow(m_MsgException.Handle, 1);
                SetForegroundWindow(m_MsgException.Handle);
                m_MsgException.Visible = false;
                m_MsgException.ShowDialog();
                m_MsgException = null;

                // The beep sounds only after the modal dialog has closed.
                OnBeep();
                } );
            return;
        }

        /// <summary>
        /// Message Dialog erase
        /// </summary>
        public void EraseMsgDlg()
        {
            // This moves to the UI thread that owns the dialogs.
            if( InvokeRequired ) 
            {
                Invoke( (MethodInvoker) EraseMsgDlg );
                return;
            }

            try
            {
                // Erase Error Message Dialog
                if( m_MsgError != null )
                {
                    m_MsgError.Close();
                    m_MsgError = null;
                }

                // Erase Information Message Dialog
                if( m_MsgInformation != null )
                {
                    m_MsgInformation.Close();
                    m_MsgInformation = null;
                }
                
                // Erase Wait Message Dialog
                if( m_MsgException != null )
                {
                    // The exception dialog is closed here. ShowException clears the field once
                    // its modal loop returns.
                    m_MsgException.Close();
                }
            }
            catch
            {
            }
        }
        #endregion

        #region LogPrinter Interface
        /// <summary>
        /// ログを出力する
        /// </summary>
        /// <param name="key">
        /// key
        /// </param>
        /// <param name="line">
        /// line
        /// </param>
        /// <param name="msg">
        /// msg
        /// </param>
        public int LogEnter( string key, string src, int line, string msg )
        {
      	    if( m_LogMode == true )
		    {
                // This returns 0 when logging is off.
                return m_MessageDlg.LogEnter( key, src, line, msg);
            }
            return 0;
        }

        /// <summary>
        /// ログを出力する
        /// </summary>
        /// <param name="logid">
        /// logid
        /// </param>
        /// <param name="key">
        /// key
        /// </param>
        /// <param name="line">
        /// line
        /// </param>
        /// <param name="msg">
        /// msg
        /// </param>
        public void LogTrace(int logid, string key, string src, int line, string msg)
        {
            if (m_LogMode == true)
            {
                m_MessageDlg.LogTrace(logid, key, src, line, msg);
            }
        }

        /// <summary>
        /// ログを出力する
        /// </summary>
        /// <param name="key">
        /// key
        /// </param>
        /// <param name="line">
        /// line
        /// </param>
        /// <param name="msg">
        /// msg
        /// </param>
        public void LogTrace(string key, string src, int line, string msg)
        {
            if (m_LogMode == true)
            {
                m_MessageDlg.LogTrace(key, src, line, msg);
            }
        }

        /// <summary>
        /// ログ表示ウィンドウへ表示する。
        /// </summary>
        /// <param name="data">
        /// msg
        /// </param>
        public void PrintLogDlg(string data)
        {
      	    // Null data is ignored, and nothing is printed unless LOGDLG=ON.
      	    if( m_LogDlg == true && data != null )
		    {
                m_MessageDlg.PrintLogDlg(data);
            }
        }

        public void PrintLogDlg(int idata)
        {
      	    if( m_LogDlg == true )
		    {
                m_MessageDlg.PrintLogDlg(idata.ToString());
            }
        }
        #endregion

        #region Notice Interface

        /// <summary>
        /// 終了時アナウンス
        /// </summary>
        private void ShowLastClosingMessage()
        {
            EraseMsgDlg();          // Erase Massge Dialog

            string msg = "Wait a few seconds until shutdown.";

            // OnShowNotice runs Invoke directly and is called on the UI thread during shutdown, so
            // the notice is created before termination starts.
            OnShowNotice(msg);
        }

        /// <summary>
        /// Notice Message Output
        /// </summary>
        /// <param name="msg">
        /// Output Message
        /// </param>
        private void OnShowNotice( string msg )
        {
            // Any error or information dialog is closed before the notice appears. An existing
            // notice is overwritten in the field without being closed.
            EraseMsgDlg();

            this.Invoke( (MethodInvoker) delegate 
                {
                try
                {
                    m_MsgNotice = new MsgNotice( msg, null );
                    if( m_MsgNotice != null )
                    {
                        m_MsgNotice.TitleColor = Color.Blue;
                        m_MsgNotice.TitleString = "Information";
                        m_MsgNotice.DisplayMessage();
                        // workaround code for App Dialog window does not be activated.
                        // Avoid divergence form, then put workaround code
                        if (GetForegroundWindow() != m_MsgNotice.Handle)
                        {
                            // Unlike the error dialogs, the notice has no deactivate-close toggle
                            // around activation.
                            WinAPILib.Activate(m_MsgNotice);
                        }
                        OnBeep();
                    }
                }
                catch(Exception e)
                {
                    LogError("######" + msg + "#####" + e.Message);
                }
                } );
        }
     
        /// <summary>
        /// Notice Dialog
        /// </summary>
        /// <param name="msg">
        /// Output Message
        /// </param>
        public void ShowNotice( string msg )
        {
            Application.DoEvents();

            EraseMsgDlg();
            // The previous notice is closed here because OnShowNotice would only overwrite the
            // field.
            CloseNotice();
            ShowNoticeHandler showNoticeHandler = new ShowNoticeHandler(OnShowNotice);
            // The notice is posted, so it appears after the caller returns to the message loop.
            this.BeginInvoke(showNoticeHandler, msg);

            return;
        }
     
        /// <summary>
        /// Notice Dialog erase
        /// </summary>
        public void CloseNotice()
        {
            if( InvokeRequired ) 
            {
                Invoke( (MethodInvoker) CloseNotice );
                return;
            }

            if( m_MsgNotice != null )
            {
                m_MsgNotice.Close();
                m_MsgNotice = null;
            }
        }
        #endregion

        #region ProgressBar Interface

        /// <summary>
        /// ProgressBar Message Output
        /// </summary>
        /// <param name="funcname">
        /// Output Message
        /// </param>
        private void OnShowProgressBar( string funcname )
        {
            try
            {
            this.Invoke( (MethodInvoker) delegate 
                {
                    // ProgressBar
                    m_ProgressBar = new ProgressBar();
                if( m_ProgressBar != null )
                    {
                        m_ProgressBar.Text = "CAL";
                        // The label text reads, for example, "CAL Gain is under measurement." for
                        // funcname "Gain".
                        m_ProgressBar.lblProg.Text = "CAL " + funcname + " is under measurement.";
                        
                        m_ProgressBar.Show();
                        m_ProgressBar.Refresh();

                        // workaround code for App Dialog window does not be activated.
                        // Avoid divergence form, then put workaround code
                        if (GetForegroundWindow() != m_ProgressBar.Handle)
                        {
                            WinAPILib.Activate(m_ProgressBar);
                        }

                        // The progress bar replaces any notice currently shown.
                        CloseNotice();
                    }
                } );
            }
            catch(Exception e)
            {
                LogError("######ProgressBar " + funcname + "#####" + e.Message);
            }
        }

        /// <summary>
        /// ProgressBar Dialog
        /// </summary>
        /// <param name="funcname">
        /// Output Message
        /// </param>
        public void ShowProgressBar( string funcname )
        {
            Application.DoEvents();

            EraseMsgDlg();
            ShowProgressBarHandler showProgressBarHandler = new ShowProgressBarHandler(OnShowProgressBar);
            this.BeginInvoke(showProgressBarHandler, funcname);

            return;
        }

        #endregion

        #region Property
        /// <summary>
        /// Document
        /// </summary>
        public AppMgrDoc Doc
        {
            get { return m_MgrDoc; }
        }

        /// <summary>
        /// Launcher Menu
        /// </summary>
        public LaunchMenu LauncherMenu
        {
            get { return m_LaunchMenu; }
        }

        /// <summary>
        /// Splash Menu
        /// </summary>
        public LaunchMenu SplashMenu
        {
            get { return m_SplashMenu; }
        }

        /// <summary>
        /// CAL Menu
        /// </summary>
        public LaunchMenu CalMenu
        {
            get { return m_CalMenu; }
        }

        /// <summary>
        /// Message Dialog Key Down Event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void OnMessageDlgKeyDown( object sender, KeyEventArgs e )
        {
            if (m_MgrCtrl != null)
            {
                // Keys go to the first visible menu in this order: launcher, then CAL, then
                // splash. They are dropped when none is visible or when the controller does not
                // exist yet.
                if (LauncherMenu.Visible == true)
                {
                    LauncherMenu.LaunchMenu_KeyDown(sender, e);
                }
                else if (CalMenu.Visible == true)
                {
                    CalMenu.LaunchMenu_KeyDown(sender, e);
                }
                else if (SplashMenu.Visible == true)
                {
                    SplashMenu.LaunchMenu_KeyDown(sender, e);
                }
            }
        }

        /// <summary>
        /// Management Controller
        /// </summary>
        public AppMgrCtrl MgrCtrl
        {
            get { return m_MgrCtrl; }
        }

        /// <summary>
        /// MesageDialog for AppMgr
        /// </summary>
        public MessageDialogMain MessageDlg
        {
            get { return m_MessageDlg; }
        }

        public MessageInfo MsgInfo
        {
            get { return m_MsgInfo; }
            set { m_MsgInfo = value; }
        }

        /// <summary>
        /// Terminate Manager
        /// </summary>
        public bool TerminateManager
        {
            set { m_bTerminateManager = value; }
        }

        /// <summary>
        /// LogKey
        /// </summary>
        public string LogKey
        {
            get { return m_LogKey; }
        }

        /// <summary>
        /// Key Down Event Handler
        /// </summary>
        public KeyDownEventHandler KeyDownEvent
        {
            get { return m_KeyDownEvent; }
        }

        /// <summary>
        /// ProgressBar
        /// </summary>
        public ProgressBar ProgressBar
        {
            get { return m_ProgressBar; }
            set { m_ProgressBar = value; }
        }

        /// <summary>
        /// Buzzer On/Off
        /// </summary>
        private void OnBeep()
        {
            if (m_MgrCtrl == null)
            {
            return;
            }
            // A beep mode of 0 means no beep.
            if( m_MgrCtrl.GetBeepMode() == 0 )
            {
            return;
            }
            // Buzzer
            ((IFCommonWrapperCS)IFCommonWrapperPlatform.Instance()).BuzzerCS( 0x0, 0x1 );
        }
        #endregion

        public void CloseDialogScpi()
        {
            Application.DoEvents();
            // This closes every error, information, exception and notice dialog that is open, on
            // behalf of a remote command.
            EraseMsgDlg();
            CloseNotice();
            return;
        }
    }
}
