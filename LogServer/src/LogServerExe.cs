/*
 * A Windows Forms tray application drains log records from a native logging DLL on a UI timer,
 * shows them in a list view, and keeps the newest 500 rows in a backup list so the view can be
 * rebuilt or filtered by key. The constructor loads settings (deleting the settings file and using
 * defaults if loading fails), opens the DLL handle, fills the controls from the settings, and then
 * starts the timer. When given two arguments it also starts a thread that waits on a named stop
 * event. Edits in the lower panel stay pending until Set validates them, passes the level to the
 * DLL and writes the settings; Cancel restores the stored values.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace LogServer
{
	public partial class LogServerExe : System.Windows.Forms.Form
	{
		/// <summary>
		/// Sizes the per-level arrays m_nFileNo and m_FileNameHeader; the combo box offers the
		/// matching levels "1" to "3".
		/// </summary>
		private const int LOG_LEVEL_NUM = 3;
		private const int MAX_FILE_NUM	= 1;

		//********************************************
		//Variable
		//********************************************
		[DllImport ("LogServerDll.dll" , EntryPoint="LOGSV_Open")]
		static private extern IntPtr LOGSV_Open(System.Text.StringBuilder logfile);
		[DllImport ("LogServerDll.dll" , EntryPoint="LOGSV_Close")]
		static private extern void LOGSV_Close(IntPtr Handle);
		/// <summary>
		/// OnTimer treats a true result as one record written into the seven buffers and keeps
		/// calling until it returns false.
		/// </summary>
		[DllImport ("LogServerDll.dll" , EntryPoint="LOGSV_LogOut")]
		static private extern bool LOGSV_LogOut(IntPtr Handle , 
												System.Text.StringBuilder strDate,
												System.Text.StringBuilder strKey,
												System.Text.StringBuilder strSrc,
												System.Text.StringBuilder strLineno,
												System.Text.StringBuilder strLevel,
												System.Text.StringBuilder strFile,
												System.Text.StringBuilder strMsg);
		/// <summary>
		/// Called only from OnSetClick, with a level already forced into the range 1 to 3.
		/// </summary>
		[DllImport ("LogServerDll.dll" , EntryPoint="LOGSV_SetLogLevel")]
		static private extern void LOGSV_SetLogLevel(IntPtr Handle , int level);

		private System.ComponentModel.IContainer components;
		private Hashtable ht = new Hashtable();
		/// <summary>
		/// A Windows Forms timer raises Tick on the UI thread, so OnTimer can update listView
		/// directly without Invoke.
		/// </summary>
		private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
		private LogServerExeIniFile m_LogServerExeIniFile = new LogServerExeIniFile();
		private LogServerExeParam m_LogServerExeParam = new LogServerExeParam();
		/// <summary>
		/// Starts true so that the constructor's call to OnScreenStatusChanged hides the form and
		/// the application starts in the tray.
		/// </summary>
		private bool m_bDisplay = true;
		// エラー、イベント、トレース用のファイル番号を作る。
		private int[] m_nFileNo = new int[LOG_LEVEL_NUM];
		/// <summary>
		/// One file name prefix per log level, in the same index order as m_nFileNo.
		/// </summary>
		private string[] m_FileNameHeader = new string[LOG_LEVEL_NUM] {
																		  "Solbeno_System_Error_" ,
																		  "Solbeno_System_Event_" ,
																		  "Solbeno_System_Trace_" };
		/// <summary>
		/// Named from args[1]; it stays null when fewer than two arguments are passed, and the stop
		/// thread is then never created.
		/// </summary>
		private NamedAutoResetEvent m_ProcessStopEvent;
		private Thread m_WaitStopThread = null;
		/// <summary>
		/// Handle returned by LOGSV_Open and passed to every later DLL call, so it must stay open
		/// until OnExitClick closes it.
		/// </summary>
		private IntPtr	m_LogDllHandle;
		private System.Windows.Forms.MainMenu MainMenu;
		private System.Windows.Forms.MenuItem MainMenuTop;
		private System.Windows.Forms.MenuItem MainMenuDisplayScreen;
		private System.Windows.Forms.MenuItem MainMenuTopMost;
		private System.Windows.Forms.MenuItem MainMenuExit;
		private System.Windows.Forms.MenuItem ShortCutMenuDisplayScreen;
		private System.Windows.Forms.MenuItem ShortCutMenuExit;
		private System.Windows.Forms.ContextMenu ShortCutMenu;
		private System.Windows.Forms.NotifyIcon TaskTrayIcon;
		private System.Windows.Forms.MenuItem ShortCutMenuTopMost;
		private System.Windows.Forms.ListView listView;
		private System.Windows.Forms.ColumnHeader colKey;
		private System.Windows.Forms.ColumnHeader colFile;
		private System.Windows.Forms.ColumnHeader colLineNo;
		private System.Windows.Forms.ColumnHeader colMsg;
		private System.Windows.Forms.ColumnHeader colLevel;
		private System.Windows.Forms.ColumnHeader colTime;
		/// <summary>
		/// Holds the string[] rows from GetOutData. OnTimer caps it at 500, and the display
		/// handlers rebuild the list view from it.
		/// </summary>
		private ArrayList LogBackupArray = new ArrayList();
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.GroupBox m_Group;
		private System.Windows.Forms.Button ClearButton;
		private System.Windows.Forms.GroupBox GroupDisplayForm;
		private System.Windows.Forms.RadioButton RadioButtonDisplaySpecificKey;
		private System.Windows.Forms.RadioButton RadioButtonDisplayAll;
		private System.Windows.Forms.TextBox TextSpecificKey;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.GroupBox GroupTimer;
		private System.Windows.Forms.TextBox TextBoxTimer;
		private System.Windows.Forms.GroupBox GgroupLogLevel;
		private System.Windows.Forms.ComboBox ComboBoxLogLevel;
		private System.Windows.Forms.GroupBox GroupLogFile;
		private System.Windows.Forms.CheckBox CheckBoxOutput;
		private System.Windows.Forms.Button TimerSetButton;
		private System.Windows.Forms.Button CancelSetTimerButton;
		//********************************************
		//public method
		//********************************************
		public LogServerExe(bool bIcon , string[] args)
		{
			// Must run first, because every later step reads or sets properties of these controls.
			this.InitializeComponent();

			// Makes relative paths such as "LogSetting.xml" resolve in the executable's folder,
			// whatever directory the process was started from.
			System.Environment.CurrentDirectory	= Path.GetDirectoryName(Application.ExecutablePath);

			try
			{
				m_LogServerExeIniFile.ReadIniFile( ref m_LogServerExeParam );
			}
			catch(System.Exception)
			{
				// Any exception while reading deletes the settings file and loads defaults, so a
				// corrupt file cannot block startup.
				System.IO.File.Delete("LogSetting.xml");
				m_LogServerExeIniFile.InitializeParameter( ref m_LogServerExeParam );
			}
			//**********************************************		
			// Open dll of a logging
			//**********************************************		
			m_LogDllHandle = LOGSV_Open(m_LogServerExeParam.strFile);
			// Must precede LogServerExeInit: its OnSetClick call returns early unless the combo
			// box and timer box already hold the stored values.
			this.DisplayFormInit();
			LogServerExeInit();

			if ( bIcon )
			{
				TaskTrayIcon.Visible	= true;
			}
			else
			{
				TaskTrayIcon.Visible	= false;
			}
			// Because m_bDisplay is still true, this call hides the form, sets the menu text to
			// "Display Screen" and disables the Top-most items.
			this.OnScreenStatusChanged(this , new System.EventArgs() );

			// 引数チェック
			if ( args.Length >= 2)
			{
				bool bNew;
				// args[1] names the stop event this process waits on; args[0] names the event
				// signalled back to the launcher.
				this.m_ProcessStopEvent = new NamedAutoResetEvent(false , args[1] , out bNew);
				//ログサーバが終了指示イベントが来たら終了処理を行うスレッド
				m_WaitStopThread = new Thread(new System.Threading.ThreadStart(OnWaitTerminateEvent));
				m_WaitStopThread.Start();
						
				//送られてきた名前のイベントをアクティベートして、送り主に返品する
				NamedAutoResetEvent evt = new NamedAutoResetEvent(false , args[0] , out bNew);
				// Signalled only after the waiting thread has started, so a stop request sent
				// after this signal has a waiter.
				evt.Set();
			}
			else
			{
				this.m_ProcessStopEvent = null;
			}
		}

		public void LogServerExeInit()
		{
			// The timer is off while its handler and interval are set; int.Parse throws if the
			// stored Timer value is not an integer.
			timer.Enabled = false;
			this.SelectLastIndex();
			this.timer.Tick += new System.EventHandler(this.OnTimer);
			this.timer.Interval = int.Parse(m_LogServerExeParam.Timer);
			this.timer.Enabled = true;
			// Called with null arguments to pass the stored level to the DLL and write the
			// settings back once at startup.
			OnSetClick(null,null);

			// ログファイルのフォルダを作成
			DirectoryInfo dinfo = new DirectoryInfo( m_LogServerExeParam.logDir );
			// Creates the log folder on first run so later file output has somewhere to go.
			if ( dinfo.Exists == false )
			{
				dinfo.Create();
			}

			// 各ログの先頭ファイル番号初期化
			for ( int nCnt = 0 ; nCnt < LOG_LEVEL_NUM ; nCnt++ )
			{
				// Every level's file number starts again at 0 each time this method runs.
				m_nFileNo[nCnt] = 0;
			}
		}

		private void OnWaitTerminateEvent()
		{
			// Blocks this worker thread until the named stop event is signalled; the thread does
			// nothing else until then.
			m_ProcessStopEvent.WaitOne();
			this.m_ProcessStopEvent.Set();	//終了したことを知らせるイベント
			// Close is marshalled from the worker thread to the UI thread.
			this.BeginInvoke(new MethodInvoker(this.Close));
		}

		public void DisplayFormInit()
		{
			RadioButtonDisplayAll.Checked			= true;
			RadioButtonDisplaySpecificKey.Checked	= false;
			TextSpecificKey.Enabled					= false;
			OKButton.Enabled						= false;
			MainMenuTopMost.Enabled					= false;
			ComboBoxLogLevel.Items.Add("1");
			ComboBoxLogLevel.Items.Add("2");
			ComboBoxLogLevel.Items.Add("3");
			
			ComboBoxLogLevel.Text = m_LogServerExeParam.level;
			if(m_LogServerExeParam.LogFileOut)
			{
				CheckBoxOutput.Checked = true;
			}
			else
			{
				CheckBoxOutput.Checked = false;
			}
			
			TextBoxTimer.Text = m_LogServerExeParam.Timer;
			// Setting the controls above can raise their change handlers, which enable these
			// buttons, so they are disabled again last.
			TimerSetButton.Enabled = false;
			CancelSetTimerButton.Enabled = false;
		}
		//********************************************
		//Method
		//********************************************
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					// Hides the tray icon before the components are disposed, so the icon does not
					// stay in the notification area.
					this.TaskTrayIcon.Visible	= false;
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LogServerExe));
			this.TaskTrayIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.ShortCutMenu = new System.Windows.Forms.ContextMenu();
			this.ShortCutMenuDisplayScreen = new System.Windows.Forms.MenuItem();
			this.ShortCutMenuTopMost = new System.Windows.Forms.MenuItem();
			this.ShortCutMenuExit = new System.Windows.Forms.MenuItem();
			this.MainMenu = new System.Windows.Forms.MainMenu();
			this.MainMenuTop = new System.Windows.Forms.MenuItem();
			this.MainMenuDisplayScreen = new System.Windows.Forms.MenuItem();
			this.MainMenuTopMost = new System.Windows.Forms.MenuItem();
			this.MainMenuExit = new System.Windows.Forms.MenuItem();
			this.listView = new System.Windows.Forms.ListView();
			this.colTime = new System.Windows.Forms.ColumnHeader();
			this.colKey = new System.Windows.Forms.ColumnHeader();
			this.colFile = new System.Windows.Forms.ColumnHeader();
			this.colLineNo = new System.Windows.Forms.ColumnHeader();
			this.colLevel = new System.Windows.Forms.ColumnHeader();
			this.colMsg = new System.Windows.Forms.ColumnHeader();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.m_Group = new System.Windows.Forms.GroupBox();
			this.ClearButton = new System.Windows.Forms.Button();
			this.GroupDisplayForm = new System.Windows.Forms.GroupBox();
			this.RadioButtonDisplaySpecificKey = new System.Windows.Forms.RadioButton();
			this.RadioButtonDisplayAll = new System.Windows.Forms.RadioButton();
			this.TextSpecificKey = new System.Windows.Forms.TextBox();
			this.OKButton = new System.Windows.Forms.Button();
			this.GroupTimer = new System.Windows.Forms.GroupBox();
			this.TextBoxTimer = new System.Windows.Forms.TextBox();
			this.GgroupLogLevel = new System.Windows.Forms.GroupBox();
			this.ComboBoxLogLevel = new System.Windows.Forms.ComboBox();
			this.GroupLogFile = new System.Windows.Forms.GroupBox();
			this.CheckBoxOutput = new System.Windows.Forms.CheckBox();
			this.TimerSetButton = new System.Windows.Forms.Button();
			this.CancelSetTimerButton = new System.Windows.Forms.Button();
			this.m_Group.SuspendLayout();
			this.GroupDisplayForm.SuspendLayout();
			this.GroupTimer.SuspendLayout();
			this.GgroupLogLevel.SuspendLayout();
			this.GroupLogFile.SuspendLayout();
			this.SuspendLayout();
			// 
			// TaskTrayIcon
			// 
			this.TaskTrayIcon.ContextMenu = this.ShortCutMenu;
			this.TaskTrayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("TaskTrayIcon.Icon")));
			this.TaskTrayIcon.Text = "TaskTrayIcon";
			this.TaskTrayIcon.Visible = true;
			// 
			// ShortCutMenu
			// 
			this.ShortCutMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.ShortCutMenuDisplayScreen,
																						 this.ShortCutMenuTopMost,
																						 this.ShortCutMenuExit});
			// 
			// ShortCutMenuDisplayScreen
			// 
			this.ShortCutMenuDisplayScreen.Index = 0;
			this.ShortCutMenuDisplayScreen.Text = "Display Screen";
			this.ShortCutMenuDisplayScreen.Click += new System.EventHandler(this.OnScreenStatusChanged);
			// 
			// ShortCutMenuTopMost
			// 
			this.ShortCutMenuTopMost.Index = 1;
			this.ShortCutMenuTopMost.Text = "Lock to Foremost";
			this.ShortCutMenuTopMost.Click += new System.EventHandler(this.OnTopMost);
			// 
			// ShortCutMenuExit
			// 
			this.ShortCutMenuExit.Index = 2;
			this.ShortCutMenuExit.Text = "Exit";
			this.ShortCutMenuExit.Click += new System.EventHandler(this.OnExitClick);
			// 
			// MainMenu
			// 
			this.MainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.MainMenuTop});
			// 
			// MainMenuTop
			// 
			this.MainMenuTop.Index = 0;
			this.MainMenuTop.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.MainMenuDisplayScreen,
																						this.MainMenuTopMost,
																						this.MainMenuExit});
			this.MainMenuTop.Text = "Menu";
			// 
			// MainMenuDisplayScreen
			// 
			this.MainMenuDisplayScreen.Index = 0;
			this.MainMenuDisplayScreen.Text = "Return to TaskTray";
			this.MainMenuDisplayScreen.Click += new System.EventHandler(this.OnScreenStatusChanged);
			// 
			// MainMenuTopMost
			// 
			this.MainMenuTopMost.Index = 1;
			this.MainMenuTopMost.Text = "Lock to Foremost";
			this.MainMenuTopMost.Click += new System.EventHandler(this.OnTopMost);
			// 
			// MainMenuExit
			// 
			this.MainMenuExit.Index = 2;
			this.MainMenuExit.Text = "Exit";
			this.MainMenuExit.Click += new System.EventHandler(this.OnExitClick);
			// 
			// listView
			// 
			this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.colTime,
																					   this.colKey,
																					   this.colFile,
																					   this.colLineNo,
																					   this.colLevel,
																					   this.colMsg});
			this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView.FullRowSelect = true;
			this.listView.Location = new System.Drawing.Point(0, 0);
			this.listView.MultiSelect = false;
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size(544, 143);
			this.listView.TabIndex = 16;
			this.listView.View = System.Windows.Forms.View.Details;
			this.listView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listView_MouseDown);
			this.listView.DragEnter += new System.Windows.Forms.DragEventHandler(this.listView_DragEnter);
			// 
			// colTime
			// 
			this.colTime.Text = "Time";
			this.colTime.Width = 72;
			// 
			// colKey
			// 
			this.colKey.Text = "Key";
			this.colKey.Width = 70;
			// 
			// colFile
			// 
			this.colFile.Text = "File";
			this.colFile.Width = 109;
			// 
			// colLineNo
			// 
			this.colLineNo.Text = "LineNo";
			this.colLineNo.Width = 50;
			// 
			// colLevel
			// 
			this.colLevel.Text = "Level";
			this.colLevel.Width = 41;
			// 
			// colMsg
			// 
			this.colMsg.Text = "Message";
			this.colMsg.Width = 600;
			// 
			// m_Group
			// 
			this.m_Group.Controls.Add(this.ClearButton);
			this.m_Group.Controls.Add(this.GroupDisplayForm);
			this.m_Group.Controls.Add(this.GroupTimer);
			this.m_Group.Controls.Add(this.GgroupLogLevel);
			this.m_Group.Controls.Add(this.GroupLogFile);
			this.m_Group.Controls.Add(this.TimerSetButton);
			this.m_Group.Controls.Add(this.CancelSetTimerButton);
			this.m_Group.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_Group.Location = new System.Drawing.Point(0, 143);
			this.m_Group.Name = "m_Group";
			this.m_Group.Size = new System.Drawing.Size(544, 240);
			this.m_Group.TabIndex = 17;
			this.m_Group.TabStop = false;
			// 
			// ClearButton
			// 
			this.ClearButton.Location = new System.Drawing.Point(376, 13);
			this.ClearButton.Name = "ClearButton";
			this.ClearButton.Size = new System.Drawing.Size(80, 24);
			this.ClearButton.TabIndex = 22;
			this.ClearButton.Text = "Clear";
			this.ClearButton.Click += new System.EventHandler(this.OnClearLog);
			// 
			// GroupDisplayForm
			// 
			this.GroupDisplayForm.Controls.Add(this.RadioButtonDisplaySpecificKey);
			this.GroupDisplayForm.Controls.Add(this.RadioButtonDisplayAll);
			this.GroupDisplayForm.Controls.Add(this.TextSpecificKey);
			this.GroupDisplayForm.Controls.Add(this.OKButton);
			this.GroupDisplayForm.Location = new System.Drawing.Point(56, 45);
			this.GroupDisplayForm.Name = "GroupDisplayForm";
			this.GroupDisplayForm.Size = new System.Drawing.Size(408, 104);
			this.GroupDisplayForm.TabIndex = 16;
			this.GroupDisplayForm.TabStop = false;
			this.GroupDisplayForm.Text = "Display Form";
			// 
			// RadioButtonDisplaySpecificKey
			// 
			this.RadioButtonDisplaySpecificKey.Location = new System.Drawing.Point(16, 48);
			this.RadioButtonDisplaySpecificKey.Name = "RadioButtonDisplaySpecificKey";
			this.RadioButtonDisplaySpecificKey.Size = new System.Drawing.Size(160, 24);
			this.RadioButtonDisplaySpecificKey.TabIndex = 4;
			this.RadioButtonDisplaySpecificKey.Text = "Display Only Specific Key";
			this.RadioButtonDisplaySpecificKey.CheckedChanged += new System.EventHandler(this.OnRadioButton_SpecificKey);
			// 
			// RadioButtonDisplayAll
			// 
			this.RadioButtonDisplayAll.Location = new System.Drawing.Point(16, 16);
			this.RadioButtonDisplayAll.Name = "RadioButtonDisplayAll";
			this.RadioButtonDisplayAll.TabIndex = 3;
			this.RadioButtonDisplayAll.Text = "Display of All";
			this.RadioButtonDisplayAll.CheckedChanged += new System.EventHandler(this.OnRadioButton_AllOut);
			// 
			// TextSpecificKey
			// 
			this.TextSpecificKey.Location = new System.Drawing.Point(64, 72);
			this.TextSpecificKey.Name = "TextSpecificKey";
			this.TextSpecificKey.Size = new System.Drawing.Size(240, 19);
			this.TextSpecificKey.TabIndex = 5;
			this.TextSpecificKey.Text = "";
			// 
			// OKButton
			// 
			this.OKButton.Location = new System.Drawing.Point(320, 72);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(80, 24);
			this.OKButton.TabIndex = 7;
			this.OKButton.Text = "OK";
			this.OKButton.Click += new System.EventHandler(this.OnOK);
			// 
			// GroupTimer
			// 
			this.GroupTimer.Controls.Add(this.TextBoxTimer);
			this.GroupTimer.Location = new System.Drawing.Point(264, 165);
			this.GroupTimer.Name = "GroupTimer";
			this.GroupTimer.Size = new System.Drawing.Size(96, 56);
			this.GroupTimer.TabIndex = 19;
			this.GroupTimer.TabStop = false;
			this.GroupTimer.Text = "Timer(msec)";
			// 
			// TextBoxTimer
			// 
			this.TextBoxTimer.Location = new System.Drawing.Point(8, 24);
			this.TextBoxTimer.Name = "TextBoxTimer";
			this.TextBoxTimer.Size = new System.Drawing.Size(64, 19);
			this.TextBoxTimer.TabIndex = 1;
			this.TextBoxTimer.Text = "";
			this.TextBoxTimer.TextChanged += new System.EventHandler(this.TextBoxTimer_TextChanged);
			// 
			// GgroupLogLevel
			// 
			this.GgroupLogLevel.Controls.Add(this.ComboBoxLogLevel);
			this.GgroupLogLevel.Location = new System.Drawing.Point(64, 165);
			this.GgroupLogLevel.Name = "GgroupLogLevel";
			this.GgroupLogLevel.Size = new System.Drawing.Size(80, 56);
			this.GgroupLogLevel.TabIndex = 17;
			this.GgroupLogLevel.TabStop = false;
			this.GgroupLogLevel.Text = "LogLevel";
			// 
			// ComboBoxLogLevel
			// 
			this.ComboBoxLogLevel.ItemHeight = 12;
			this.ComboBoxLogLevel.Location = new System.Drawing.Point(16, 24);
			this.ComboBoxLogLevel.Name = "ComboBoxLogLevel";
			this.ComboBoxLogLevel.Size = new System.Drawing.Size(48, 20);
			this.ComboBoxLogLevel.TabIndex = 0;
			this.ComboBoxLogLevel.SelectedIndexChanged += new System.EventHandler(this.ComboBoxLogLevelSelected);
			// 
			// GroupLogFile
			// 
			this.GroupLogFile.Controls.Add(this.CheckBoxOutput);
			this.GroupLogFile.Location = new System.Drawing.Point(160, 165);
			this.GroupLogFile.Name = "GroupLogFile";
			this.GroupLogFile.Size = new System.Drawing.Size(88, 56);
			this.GroupLogFile.TabIndex = 18;
			this.GroupLogFile.TabStop = false;
			this.GroupLogFile.Text = "LogFile";
			// 
			// CheckBoxOutput
			// 
			this.CheckBoxOutput.Location = new System.Drawing.Point(16, 24);
			this.CheckBoxOutput.Name = "CheckBoxOutput";
			this.CheckBoxOutput.Size = new System.Drawing.Size(64, 24);
			this.CheckBoxOutput.TabIndex = 0;
			this.CheckBoxOutput.Text = "Output";
			this.CheckBoxOutput.CheckedChanged += new System.EventHandler(this.OnCheckBoxOutputChange);
			// 
			// TimerSetButton
			// 
			this.TimerSetButton.Location = new System.Drawing.Point(376, 173);
			this.TimerSetButton.Name = "TimerSetButton";
			this.TimerSetButton.Size = new System.Drawing.Size(80, 23);
			this.TimerSetButton.TabIndex = 20;
			this.TimerSetButton.Text = "Set";
			this.TimerSetButton.Click += new System.EventHandler(this.OnSetClick);
			// 
			// CancelSetTimerButton
			// 
			this.CancelSetTimerButton.Location = new System.Drawing.Point(376, 205);
			this.CancelSetTimerButton.Name = "CancelSetTimerButton";
			this.CancelSetTimerButton.Size = new System.Drawing.Size(80, 23);
			this.CancelSetTimerButton.TabIndex = 21;
			this.CancelSetTimerButton.Text = "Cancel";
			this.CancelSetTimerButton.Click += new System.EventHandler(this.OnCancelClick);
			// 
			// LogServerExe
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(544, 383);
			this.ControlBox = false;
			this.Controls.Add(this.listView);
			this.Controls.Add(this.m_Group);
			this.Menu = this.MainMenu;
			this.Name = "LogServerExe";
			this.ShowInTaskbar = false;
			this.Text = "LogData";
			this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
			this.Resize += new System.EventHandler(this.LogServerExe_Resize);
			this.m_Group.ResumeLayout(false);
			this.GroupDisplayForm.ResumeLayout(false);
			this.GroupTimer.ResumeLayout(false);
			this.GgroupLogLevel.ResumeLayout(false);
			this.GroupLogFile.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		[STAThread]
		static void Main(string[] args) 
		{
			//アプリケーションが複数起動状態であるならば、終了する
			string procName = Process.GetCurrentProcess().ProcessName;
			int procCnt = Process.GetProcessesByName(procName).Length;
			// The count includes this process, so a value above 1 means another process with the
			// same name is running, and this one exits without a window.
			if(procCnt > 1)
			{
				return;
			}
			// true makes the tray icon visible.
			Application.Run(new LogServerExe(true , args ) );
		}

		public void OnTimer( Object sender, EventArgs e )
		{
			// Stopping the timer while the queue drains keeps ticks from piling up behind a long
			// loop.
			this.timer.Enabled = false;

			bool ret = true;
			while ( ret == true )
			{
				//共有メモリからログデータを取得
				ret = LOGSV_LogOut(m_LogDllHandle ,
					m_LogServerExeParam.strDate,
					m_LogServerExeParam.strKey,
					m_LogServerExeParam.strSrc,
					m_LogServerExeParam.strLineno,
					m_LogServerExeParam.strLevel,
					m_LogServerExeParam.strFile,
					m_LogServerExeParam.strMsg );

				if ( ret == true )
				{
					// ログ種別に合わせて振り分ける
					string workStr = m_LogServerExeParam.strFile.ToString();
					// int.Parse throws on a non-numeric level. Any value other than 1 or 2 takes
					// the third branch, so "5" is output as level 3.
					int nLogLevel = int.Parse( m_LogServerExeParam.strLevel.ToString() );
					if ( nLogLevel == 1)
					{
						this.Out( m_LogServerExeParam.GetOutData() ,workStr,1);
					}
					else if ( nLogLevel == 2 )
					{
						this.Out( m_LogServerExeParam.GetOutData(),workStr,2 );
					}
					else 
					{
						this.Out( m_LogServerExeParam.GetOutData(),workStr,3 );
					}

					// Stores a fresh GetOutData result per record, so the backup rows do not
					// depend on the reused buffers.
					this.LogBackupArray.Add( m_LogServerExeParam.GetOutData() );

					// 保持しているログが多すぎた場合
					if ( this.LogBackupArray.Count > 500 )
					{
						// Dropping index 0 removes the oldest entry, so after record 501 the list
						// holds the newest 500. The list view is not trimmed here.
						this.LogBackupArray.RemoveAt(0);
					}

					this.SelectLastIndex();
				}
			}
                
			// The interval is read from the settings after each drain, so a Timer value saved by
			// Set takes effect from the next cycle.
			this.timer.Interval	= int.Parse(m_LogServerExeParam.Timer);
			this.timer.Enabled	= true;
		}
		private void OnScreenStatusChanged(object sender,System.EventArgs e)
		{
			// Toggles between the shown and tray states; Top-most can only be chosen while the
			// window is shown.
			if(!this.m_bDisplay)
			{
				this.ShortCutMenuDisplayScreen.Text		= "Return to TaskTray";
				this.MainMenuDisplayScreen.Text			= "Return to TaskTray";
				this.Show();
				this.WindowState						= FormWindowState.Normal;
				this.MainMenuTopMost.Enabled			= true;
				this.ShortCutMenuTopMost.Enabled		= true;
				this.m_bDisplay							= true;
			}
			else
			{
				this.ShortCutMenuDisplayScreen.Text		= "Display Screen";
				this.MainMenuDisplayScreen.Text			= "Display Screen";
				this.Hide();
				this.MainMenuTopMost.Enabled			= false;	//最前面 非表示時は不許可
				this.ShortCutMenuTopMost.Enabled		= false;	//最前面 非表示時は不許可
				this.m_bDisplay							= false;	
			}
		}

		private void OnTopMost(object sender,System.EventArgs e)
		{
			if( this.TopMost )
			{
				this.TopMost = false;
				this.MainMenuTopMost.Text		= "Lock to Foremost";
				this.ShortCutMenuTopMost.Text	= "Lock to Foremost";
			}
			else
			{
				this.TopMost = true;
				this.MainMenuTopMost.Text		= "Unlock Foremost";
				this.ShortCutMenuTopMost.Text	= "Unlock Foremost";
			}
		}


		private void OnExitClick(object sender, System.EventArgs e)
		{
			// Closes the DLL handle, then stops the stop-event thread, before the message loop
			// ends.
			LOGSV_Close(this.m_LogDllHandle);
			if(m_WaitStopThread != null)
			{
				m_WaitStopThread.Abort();
			}
			Application.Exit();
		}

		/// <summary>
		/// CheckedChanged also fires when this button is unchecked, so choosing Specific Key first
		/// refills the full list here. The filter applies only after OK.
		/// </summary>
		private void OnRadioButton_AllOut(object sender, EventArgs e)
		{
			TextSpecificKey.Enabled	= false;
			OKButton.Enabled		= false;
			TextSpecificKey.Clear();
			// ログデータの再表示
			listView.Items.Clear();
			for ( int nCnt = 0 ; nCnt < this.LogBackupArray.Count ; nCnt++ )
			{
				// Relies on every backup entry being a string[].
				listView.Items.Add( new ListViewItem( (string[])LogBackupArray[nCnt] ) );
			}		
			this.SelectLastIndex();
		}

		private void OnRadioButton_SpecificKey(object sender, EventArgs e)
		{
			TextSpecificKey.Enabled	= true;
			OKButton.Enabled		= true;
			this.SelectLastIndex();
		}

		private void OnOK(object sender, EventArgs e)
		{
			// KeyIndex selects the compared column. The comparison is exact and case-sensitive, so
			// "abc" does not match "ABC", and an empty key shows only rows with an empty key.
			m_LogServerExeParam.SpecificKey = TextSpecificKey.Text;
			listView.Items.Clear();

			for ( int nCnt = 0 ; nCnt < LogBackupArray.Count ; nCnt++ )
			{
				string[] tempBackupLogStr = (string[])this.LogBackupArray[nCnt];
				string tmp_str = tempBackupLogStr[m_LogServerExeParam.KeyIndex];

				if ( m_LogServerExeParam.SpecificKey == tmp_str )
				{
					// 指定したキーと同じログのみ表示
					listView.Items.Add( new ListViewItem( (string[])LogBackupArray[nCnt] ) );
				}
			}
			this.SelectLastIndex();
		}

		/// <summary>
		/// Level, output and timer edits only mark changes as pending; nothing is applied until
		/// Set.
		/// </summary>
		private void ComboBoxLogLevelSelected(object sender, EventArgs e)
		{
			TimerSetButton.Enabled = true;
			CancelSetTimerButton.Enabled = true;
		}
		private void OnCheckBoxOutputChange(object sender, EventArgs e)
		{
			TimerSetButton.Enabled = true;
			CancelSetTimerButton.Enabled = true;
		}

		private void OnTextBoxChange(object sender, EventArgs e)
		{
			TimerSetButton.Enabled = true;
			CancelSetTimerButton.Enabled = true;
		}

		
		private void OnCancelClick(object sender, System.EventArgs e)
		{
			// Restores the stored values, which raises the change handlers again, so the buttons
			// are disabled at the end.
			ComboBoxLogLevel.Text = m_LogServerExeParam.level;
			if ( m_LogServerExeParam.LogFileOut )
			{
				CheckBoxOutput.Checked = true;
			}
			else
			{
				CheckBoxOutput.Checked = false;
			}
			TextBoxTimer.Text = m_LogServerExeParam.Timer;
			TimerSetButton.Enabled = false;
			CancelSetTimerButton.Enabled = false;
		}

		private void OnSetClick(object sender, EventArgs e)
		{
			//テキストボックス入力チェック
			if(ComboBoxLogLevel.Text.Length == 0)
			{
				return;
			}
			if(TextBoxTimer.Text.Length == 0)
			{
				return;
			}
			int nTimer;
			if(!int.TryParse(TextBoxTimer.Text, out nTimer) || nTimer <= 0)
			{
				return;
			}
			
			m_LogServerExeParam.level = ComboBoxLogLevel.Text;
			// A typed level outside "1" to "3", such as "7", is stored as "1", but the combo box
			// keeps showing "7".
			if(((m_LogServerExeParam.level != "1")&&
				(m_LogServerExeParam.level != "2")&&
				(m_LogServerExeParam.level != "3")))
			{
				m_LogServerExeParam.level = "1";	//すでに入力時に制限がかかっていますが、念のため
			}

			// The DLL gets the new level immediately; the timer interval only changes at the end
			// of the next drain.
			LOGSV_SetLogLevel( m_LogDllHandle , int.Parse(m_LogServerExeParam.level) );

			if(CheckBoxOutput.Checked)
			{
				m_LogServerExeParam.LogFileOut  = true;
			}
			else
			{
				m_LogServerExeParam.LogFileOut  = false;
			}
			m_LogServerExeParam.Timer = TextBoxTimer.Text;
			// Writes all parameters, including SpecificKey as last set by OK.
			m_LogServerExeIniFile.WriteIniFile(ref m_LogServerExeParam);
			TimerSetButton.Enabled = false;
			CancelSetTimerButton.Enabled = false;
		}

		private void OnClearLog(object sender, EventArgs e)
		{
			listView.Items.Clear();
			// Clears the backup too, so cleared records cannot be restored by switching the
			// display mode.
			this.LogBackupArray.Clear();
		}
		private void SelectLastIndex()
		{
			int nLogCount = listView.Items.Count;
			// Does nothing on an empty list, and an empty catch block discards any exception from
			// scrolling, selecting or focusing.
			if ( nLogCount > 0 )
			{
				try 
				{
					listView.EnsureVisible( nLogCount - 1 );
					listView.Items[nLogCount - 1].Selected = true;
					listView.Items[nLogCount - 1].Focused  = true;
					listView.Focus();
				}
				catch
				{
				}
			}
		}
		private void listView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
            // Only a right-click builds the tooltip and starts a drag.
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

			string tmpDisplayStr = "";
			// Clears the previous tooltip first, so the early returns below do not leave stale
			// text.
			this.toolTip.SetToolTip(this.listView, tmpDisplayStr);


			int selectedItemCount;

			selectedItemCount = this.listView.SelectedItems.Count;
			// A right-click needs an existing selection before it does anything.
			if ( selectedItemCount <= 0 )
			{
				return;
			}

			ListView work_sender = (ListView)sender;
			// The item under the cursor, which may differ from the selected item.
			ListViewItem work_item = work_sender.GetItemAt(e.X , e.Y );	//ここを使ってないと取得できない

			if ( work_item == null )
			{
				return;
			}

			if (this.toolTip != null)
			{
				int nItemIndex;
								
				nItemIndex = work_item.Index;

				if ( nItemIndex < 0 )
				{
					return;
				}

				// Subitem indices 0 to 5 follow the column order Time, Key, File, LineNo, Level,
				// Message, so each row is assumed to have six entries.
				tmpDisplayStr = tmpDisplayStr + "Time   :" + work_item.SubItems[0].Text + "\n";
				tmpDisplayStr = tmpDisplayStr + "Key    :" + work_item.SubItems[1].Text + "\n";
				tmpDisplayStr = tmpDisplayStr + "File   :" + work_item.SubItems[2].Text + "\n";
				tmpDisplayStr = tmpDisplayStr + "LineNo :" + work_item.SubItems[3].Text + "\n";
				tmpDisplayStr = tmpDisplayStr + "Level  :" + work_item.SubItems[4].Text + "\n";
				tmpDisplayStr = tmpDisplayStr + "Message:" + work_item.SubItems[5].Text + "\n";
				this.toolTip.SetToolTip(this.listView, tmpDisplayStr);
			}
			// ドラッグアンドドロップ開始
			this.listView.DoDragDrop( tmpDisplayStr, DragDropEffects.Copy );
			
		}

		private void listView_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Accepts only string data and shows it as a copy; any other data gets no drop effect.
			if ( e.Data.GetDataPresent( typeof(System.String) ) )
			{
				// 渡されたデータの種類に基づき、ドラッグのターゲットがドロップの処理を引き受けるかどうかを決定
				e.Effect = DragDropEffects.Copy;
			} 
			else 
			{
				e.Effect = DragDropEffects.None;
			}
		}

		private void TextBoxTimer_TextChanged(object sender, EventArgs e)
		{
			TimerSetButton.Enabled = true;
			CancelSetTimerButton.Enabled = true;
		}

		private void LogServerExe_Resize(object sender, EventArgs e)
		{
			int width = this.Width;
			// Keeps the list view 40 pixels narrower than the form on every resize.
			listView.Width = width - 40;
			this.Update();
		}
	}
}
