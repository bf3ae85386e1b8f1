/*
 * Hosts a panel key service in a tray-resident Windows Forms window. At load it opens a
 * PanelKeyDocument, registers a callback through PK_InitializeForService, reads the panel key
 * revision, fills the key table list and pushes the control values into the document. Each key
 * notification is formatted into one log line and marshalled to the UI thread for the Debug tab.
 * Edits on the Panel Key tab only enable Apply: Apply writes them to the document and saves, while
 * Refresh and Reload Table read them back. A background thread waits on a named event taken from
 * the second command-line argument and, when signalled, terminates the service, destroys the
 * document and exits; the first argument names an event set once startup completes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;

using Melvedex.Service.Common;
using static Melvedex.Service.Common.PanelKey;

namespace PanelKeyService
{
	/// <summary>
	/// MainForm の概要の説明です
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Line cap for debugTextBox; once the box holds this many lines, DisplayDebugText drops
		/// the first line before appending, so at 256 lines the oldest is removed before the new
		/// entry is added.
		/// </summary>
		private const int MAX_DEBUGLOG_LINE = 256;

		// control
		private System.Windows.Forms.NotifyIcon notifyIcon;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage debugTabPage;
		private System.Windows.Forms.TabPage otherTabPage;
		private System.Windows.Forms.TabPage versionTabPage;
		private System.Windows.Forms.TextBox debugTextBox;
		private System.Windows.Forms.Button executionButton;
		private System.Windows.Forms.Button shutdownButton;
		private System.Windows.Forms.Button rebootButton;
		private System.Windows.Forms.ListBox keyTableListBox;
		private System.Windows.Forms.Label serviceVersionLabel;
		private System.Windows.Forms.Label panelKeyRevisionLabel;
		private System.Windows.Forms.OpenFileDialog executionOpenFileDialog;
		private System.Windows.Forms.Button closeButton;
		private System.Windows.Forms.Label msecLabel;
		private System.Windows.Forms.Label bufferingTimeLabel;
		private System.Windows.Forms.CheckBox panelKeyControlCheckBox;
		private System.Windows.Forms.CheckBox shiftLEDControlCheckBox;
		private System.Windows.Forms.Button applyPanelButton;
		private System.Windows.Forms.TabPage panelKeyTabPage;
		private System.Windows.Forms.Label keyTablelabel;
		private System.Windows.Forms.Button panelKeyRefreshButton;
		private System.Windows.Forms.CheckBox debugControlCheckBox;
		private System.Windows.Forms.NumericUpDown bufferingTimeNumericUpDown;
		private System.Windows.Forms.Button reloadButton;
		private System.Windows.Forms.TextBox serviceVersionTextBox;
		private System.Windows.Forms.TextBox panelKeyRevisionTextBox;

	    /// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label powXlabel;
		private System.Windows.Forms.Label accelerationPowerLabel;
		private System.Windows.Forms.Label accelerationMaxLabel;
		private System.Windows.Forms.NumericUpDown accelerationPowerNumericUpDown;
		private System.Windows.Forms.NumericUpDown accelerationMaxNumericUpDown;

		// main class
		private PanelKeyDocument	_document;
		// panel key service callback
		private Melvedex.Service.Common.PanelKey.PK_CALLBACKSERVICE	panelKeyCallback;
		// message output
		private CommonOutput		_output;

		/// <summary>
		/// Passed to _output.OutputException by the handlers; it wraps PanelKeyGUIDisable.
		/// </summary>
		private CommonMessage.CallBackGUIDisable	GUIDisable;

		// CreateThread
		private static string	ExecutionEventName;	// パネルキーサービス起動完了イベント
		/// <summary>
		/// Main fills both names from the command line and leaves them empty when an argument is
		/// missing; ExecutionEventName is opened and set at the end of MainForm_Load, and
		/// FinishedEventName is the name WaitNotifyStop creates its event under.
		/// </summary>
		public static string	FinishedEventName;	// パネルキーサービス終了依頼イベント

		/// <summary>
		/// g_thread holds the wait thread started by ExecuteOfWaitThread; _stopEventHandle stays
		/// zero until that thread creates its event, and StopOfWaitThread signals it only when
		/// nonzero.
		/// </summary>
		private static Thread	g_thread = null;
		private static IntPtr	_stopEventHandle = IntPtr.Zero;


		/// <summary>
		/// The callback delegate is kept in a field so the same instance handed to
		/// PK_InitializeForService stays referenced for as long as the form lives.
		/// </summary>
		public MainForm()
		{
			try
			{
				//
				// Windows フォーム デザイナ サポートに必要です。
				//
				InitializeComponent();

				// main
				_document = new PanelKeyDocument();
				// callback messages
				panelKeyCallback = new PK_CALLBACKSERVICE(panelKey_CallbackService);
				// output
				_output = new CommonOutput();
				// GUI disable
				GUIDisable = new CommonMessage.CallBackGUIDisable(PanelKeyGUIDisable);
			}
			catch (System.Exception ex)
			{
				// A failure here is reported instead of thrown, so Application.Run still receives
				// a form.
				_output.OutputException(this, ex);
			}
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// On explicit disposal the designer container is released, and with it notifyIcon,
				// which was created inside components.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 

		/// <summary>
		/// コンストラクタ メソッドの状態の変数
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();

			// resource
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));

			// control
			this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.tabControl = new System.Windows.Forms.TabControl();
			this.panelKeyTabPage = new System.Windows.Forms.TabPage();
			this.reloadButton = new System.Windows.Forms.Button();
			this.panelKeyRefreshButton = new System.Windows.Forms.Button();
			this.keyTablelabel = new System.Windows.Forms.Label();
			this.applyPanelButton = new System.Windows.Forms.Button();
			this.msecLabel = new System.Windows.Forms.Label();
			this.bufferingTimeNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.bufferingTimeLabel = new System.Windows.Forms.Label();
			this.panelKeyControlCheckBox = new System.Windows.Forms.CheckBox();
			this.shiftLEDControlCheckBox = new System.Windows.Forms.CheckBox();
			this.keyTableListBox = new System.Windows.Forms.ListBox();
			this.debugTabPage = new System.Windows.Forms.TabPage();
			this.debugControlCheckBox = new System.Windows.Forms.CheckBox();
			this.debugTextBox = new System.Windows.Forms.TextBox();
			this.otherTabPage = new System.Windows.Forms.TabPage();
			this.rebootButton = new System.Windows.Forms.Button();
			this.shutdownButton = new System.Windows.Forms.Button();
			this.executionButton = new System.Windows.Forms.Button();
			this.versionTabPage = new System.Windows.Forms.TabPage();
			this.panelKeyRevisionTextBox = new System.Windows.Forms.TextBox();
			this.serviceVersionTextBox = new System.Windows.Forms.TextBox();
			this.panelKeyRevisionLabel = new System.Windows.Forms.Label();
			this.serviceVersionLabel = new System.Windows.Forms.Label();
			this.executionOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.closeButton = new System.Windows.Forms.Button();
			this.powXlabel = new System.Windows.Forms.Label();
			this.accelerationPowerNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.accelerationPowerLabel = new System.Windows.Forms.Label();
			this.accelerationMaxNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.accelerationMaxLabel = new System.Windows.Forms.Label();
			this.tabControl.SuspendLayout();
			this.panelKeyTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bufferingTimeNumericUpDown)).BeginInit();
			this.debugTabPage.SuspendLayout();
			this.otherTabPage.SuspendLayout();
			this.versionTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.accelerationPowerNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.accelerationMaxNumericUpDown)).BeginInit();
			this.SuspendLayout();
			//
			// notifyIcon
			//
			this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
			this.notifyIcon.Text = "Pnel Key Service";
			this.notifyIcon.Visible = true;
			this.notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
			//
			// tabControl
			//
			this.tabControl.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.panelKeyTabPage,
																					 this.debugTabPage,
																					 this.otherTabPage,
																					 this.versionTabPage});
			this.tabControl.Location = new System.Drawing.Point(8, 8);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(288, 304);
			this.tabControl.TabIndex = 0;
			//
			// panelKeyTabPage
			//
			this.panelKeyTabPage.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.accelerationMaxNumericUpDown,
																						  this.accelerationMaxLabel,
																						  this.powXlabel,
																						  this.accelerationPowerNumericUpDown,
																						  this.accelerationPowerLabel,
																						  this.reloadButton,
																						  this.panelKeyRefreshButton,
																						  this.keyTablelabel,
																						  this.applyPanelButton,
																						  this.msecLabel,
																						  this.bufferingTimeNumericUpDown,
																						  this.bufferingTimeLabel,
																						  this.panelKeyControlCheckBox,
																						  this.shiftLEDControlCheckBox,
																						  this.keyTableListBox});
			this.panelKeyTabPage.Location = new System.Drawing.Point(4, 21);
			this.panelKeyTabPage.Name = "panelKeyTabPage";
			this.panelKeyTabPage.Size = new System.Drawing.Size(280, 279);
			this.panelKeyTabPage.TabIndex = 0;
			this.panelKeyTabPage.Text = "Panel Key";
			//
			// reloadButton
			//
			this.reloadButton.Location = new System.Drawing.Point(184, 8);
			this.reloadButton.Name = "reloadButton";
			this.reloadButton.Size = new System.Drawing.Size(88, 23);
			this.reloadButton.TabIndex = 1;
			this.reloadButton.Text = "Reload Table";
			this.reloadButton.Click += new System.EventHandler(this.reloadButton_Click);
			//
			// panelKeyRefreshButton
			//
			this.panelKeyRefreshButton.Location = new System.Drawing.Point(136, 248);
			this.panelKeyRefreshButton.Name = "panelKeyRefreshButton";
			this.panelKeyRefreshButton.Size = new System.Drawing.Size(64, 23);
			this.panelKeyRefreshButton.TabIndex = 7;
			this.panelKeyRefreshButton.Text = "Refresh";
			this.panelKeyRefreshButton.Click += new System.EventHandler(this.panelKeyRefreshButton_Click);
			//
			// keyTablelabel
			//
			this.keyTablelabel.Location = new System.Drawing.Point(8, 24);
			this.keyTablelabel.Name = "keyTablelabel";
			this.keyTablelabel.Size = new System.Drawing.Size(100, 16);
			this.keyTablelabel.TabIndex = 1;
			this.keyTablelabel.Text = "Key Table:";
			this.keyTablelabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// applyPanelButton
			//
			this.applyPanelButton.Enabled = false;
			this.applyPanelButton.Location = new System.Drawing.Point(208, 248);
			this.applyPanelButton.Name = "applyPanelButton";
			this.applyPanelButton.Size = new System.Drawing.Size(64, 23);
			this.applyPanelButton.TabIndex = 8;
			this.applyPanelButton.Text = "Apply";
			this.applyPanelButton.Click += new System.EventHandler(this.applyPanelButton_Click);
			//
			// msecLabel
			//
			this.msecLabel.Location = new System.Drawing.Point(208, 168);
			this.msecLabel.Name = "msecLabel";
			this.msecLabel.Size = new System.Drawing.Size(32, 16);
			this.msecLabel.TabIndex = 6;
			this.msecLabel.Text = "msec";
			this.msecLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// bufferingTimeNumericUpDown
			//
			this.bufferingTimeNumericUpDown.Location = new System.Drawing.Point(136, 168);
			this.bufferingTimeNumericUpDown.Maximum = new System.Decimal(new int[] {
																					   1000000,
																					   0,
																					   0,
																					   0});
			this.bufferingTimeNumericUpDown.Minimum = new System.Decimal(new int[] {
																					   1,
																					   0,
																					   0,
																					   0});
			this.bufferingTimeNumericUpDown.Name = "bufferingTimeNumericUpDown";
			this.bufferingTimeNumericUpDown.Size = new System.Drawing.Size(64, 19);
			this.bufferingTimeNumericUpDown.TabIndex = 5;
			this.bufferingTimeNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.bufferingTimeNumericUpDown.Value = new System.Decimal(new int[] {
																					 100,
																					 0,
																					 0,
																					 0});
			this.bufferingTimeNumericUpDown.Click += new System.EventHandler(this.ClickControl);
			this.bufferingTimeNumericUpDown.Validated += new System.EventHandler(this.ClickControl);
			this.bufferingTimeNumericUpDown.DoubleClick += new System.EventHandler(this.ClickControl);
			this.bufferingTimeNumericUpDown.ValueChanged += new System.EventHandler(this.ClickControl);
			//
			// bufferingTimeLabel
			//
			this.bufferingTimeLabel.Location = new System.Drawing.Point(8, 168);
			this.bufferingTimeLabel.Name = "bufferingTimeLabel";
			this.bufferingTimeLabel.Size = new System.Drawing.Size(104, 16);
			this.bufferingTimeLabel.TabIndex = 4;
			this.bufferingTimeLabel.Text = "Buffering Time:";
			this.bufferingTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// panelKeyControlCheckBox
			//
			this.panelKeyControlCheckBox.Checked = true;
			this.panelKeyControlCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.panelKeyControlCheckBox.Location = new System.Drawing.Point(8, 112);
			this.panelKeyControlCheckBox.Name = "panelKeyControlCheckBox";
			this.panelKeyControlCheckBox.Size = new System.Drawing.Size(120, 24);
			this.panelKeyControlCheckBox.TabIndex = 2;
			this.panelKeyControlCheckBox.Text = "Enable Panel Key";
			this.panelKeyControlCheckBox.Click += new System.EventHandler(this.ClickControl);
			//
			// shiftLEDControlCheckBox
			//
			this.shiftLEDControlCheckBox.Checked = true;
			this.shiftLEDControlCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.shiftLEDControlCheckBox.Location = new System.Drawing.Point(8, 136);
			this.shiftLEDControlCheckBox.Name = "shiftLEDControlCheckBox";
			this.shiftLEDControlCheckBox.Size = new System.Drawing.Size(176, 24);
			this.shiftLEDControlCheckBox.TabIndex = 3;
			this.shiftLEDControlCheckBox.Text = "Enable Shift Key LED Control";
			this.shiftLEDControlCheckBox.Click += new System.EventHandler(this.ClickControl);
			//
			// keyTableListBox
			//
			this.keyTableListBox.ItemHeight = 12;
			this.keyTableListBox.Location = new System.Drawing.Point(8, 40);
			this.keyTableListBox.Name = "keyTableListBox";
			this.keyTableListBox.Size = new System.Drawing.Size(264, 64);
			this.keyTableListBox.TabIndex = 0;
			this.keyTableListBox.DoubleClick += new System.EventHandler(this.ClickControl);
			this.keyTableListBox.SelectedIndexChanged += new System.EventHandler(this.ClickControl);
			//
			// debugTabPage
			//
			this.debugTabPage.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.debugControlCheckBox,
																					   this.debugTextBox});
			this.debugTabPage.Location = new System.Drawing.Point(4, 21);
			this.debugTabPage.Name = "debugTabPage";
			this.debugTabPage.Size = new System.Drawing.Size(280, 279);
			this.debugTabPage.TabIndex = 2;
			this.debugTabPage.Text = "Debug";
			//
			// debugControlCheckBox
			//
			this.debugControlCheckBox.Location = new System.Drawing.Point(8, 248);
			this.debugControlCheckBox.Name = "debugControlCheckBox";
			this.debugControlCheckBox.TabIndex = 1;
			this.debugControlCheckBox.Text = "Enable Debug";
			this.debugControlCheckBox.Click += new System.EventHandler(this.debugControlCheckBox_Click);
			//
			// debugTextBox
			//
			this.debugTextBox.HideSelection = false;
			this.debugTextBox.Location = new System.Drawing.Point(8, 8);
			this.debugTextBox.Multiline = true;
			this.debugTextBox.Name = "debugTextBox";
			this.debugTextBox.ReadOnly = true;
			this.debugTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.debugTextBox.Size = new System.Drawing.Size(264, 232);
			this.debugTextBox.TabIndex = 0;
			this.debugTextBox.TabStop = false;
			this.debugTextBox.Text = "";
			this.debugTextBox.WordWrap = false;
			//
			// otherTabPage
			//
			this.otherTabPage.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.rebootButton,
																					   this.shutdownButton,
																					   this.executionButton});
			this.otherTabPage.Location = new System.Drawing.Point(4, 21);
			this.otherTabPage.Name = "otherTabPage";
			this.otherTabPage.Size = new System.Drawing.Size(280, 279);
			this.otherTabPage.TabIndex = 3;
			this.otherTabPage.Text = "Other";
			//
			// rebootButton
			//
			this.rebootButton.Location = new System.Drawing.Point(144, 64);
			this.rebootButton.Name = "rebootButton";
			this.rebootButton.Size = new System.Drawing.Size(120, 23);
			this.rebootButton.TabIndex = 2;
			this.rebootButton.Text = "Windows Reboot";
			this.rebootButton.Click += new System.EventHandler(this.rebootButton_Click);
			//
			// shutdownButton
			//
			this.shutdownButton.Location = new System.Drawing.Point(16, 64);
			this.shutdownButton.Name = "shutdownButton";
			this.shutdownButton.Size = new System.Drawing.Size(120, 23);
			this.shutdownButton.TabIndex = 1;
			this.shutdownButton.Text = "Windows Shutdown";
			this.shutdownButton.Click += new System.EventHandler(this.shutdownButton_Click);
			//
			// executionButton
			//
			this.executionButton.Location = new System.Drawing.Point(16, 16);
			this.executionButton.Name = "executionButton";
			this.executionButton.Size = new System.Drawing.Size(112, 23);
			this.executionButton.TabIndex = 0;
			this.executionButton.Text = "Execute Process";
			this.executionButton.Click += new System.EventHandler(this.executionButton_Click);
			//
			// versionTabPage
			//
			this.versionTabPage.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.panelKeyRevisionTextBox,
																						 this.serviceVersionTextBox,
																						 this.panelKeyRevisionLabel,
																						 this.serviceVersionLabel});
			this.versionTabPage.Location = new System.Drawing.Point(4, 21);
			this.versionTabPage.Name = "versionTabPage";
			this.versionTabPage.Size = new System.Drawing.Size(280, 279);
			this.versionTabPage.TabIndex = 4;
			this.versionTabPage.Text = "Version";
			//
			// panelKeyRevisionTextBox
			//
			this.panelKeyRevisionTextBox.Location = new System.Drawing.Point(200, 40);
			this.panelKeyRevisionTextBox.Name = "panelKeyRevisionTextBox";
			this.panelKeyRevisionTextBox.ReadOnly = true;
			this.panelKeyRevisionTextBox.Size = new System.Drawing.Size(64, 19);
			this.panelKeyRevisionTextBox.TabIndex = 3;
			this.panelKeyRevisionTextBox.TabStop = false;
			this.panelKeyRevisionTextBox.Text = "0";
			this.panelKeyRevisionTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			//
			// serviceVersionTextBox
			//
			this.serviceVersionTextBox.Location = new System.Drawing.Point(200, 16);
			this.serviceVersionTextBox.Name = "serviceVersionTextBox";
			this.serviceVersionTextBox.ReadOnly = true;
			this.serviceVersionTextBox.Size = new System.Drawing.Size(64, 19);
			this.serviceVersionTextBox.TabIndex = 1;
			this.serviceVersionTextBox.TabStop = false;
			this.serviceVersionTextBox.Text = "0.0.0.0";
			this.serviceVersionTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			//
			// panelKeyRevisionLabel
			//
			this.panelKeyRevisionLabel.Location = new System.Drawing.Point(16, 40);
			this.panelKeyRevisionLabel.Name = "panelKeyRevisionLabel";
			this.panelKeyRevisionLabel.Size = new System.Drawing.Size(160, 16);
			this.panelKeyRevisionLabel.TabIndex = 2;
			this.panelKeyRevisionLabel.Text = "Panel Key Revision:";
			this.panelKeyRevisionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// serviceVersionLabel
			//
			this.serviceVersionLabel.Location = new System.Drawing.Point(16, 16);
			this.serviceVersionLabel.Name = "serviceVersionLabel";
			this.serviceVersionLabel.Size = new System.Drawing.Size(160, 16);
			this.serviceVersionLabel.TabIndex = 0;
			this.serviceVersionLabel.Text = "Panel Key Service Version:";
			this.serviceVersionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// executionOpenFileDialog
			//
			this.executionOpenFileDialog.DefaultExt = "exe";
			this.executionOpenFileDialog.Filter = "Execute Files|*.exe|All Files|*.*";
			this.executionOpenFileDialog.Title = "Process Execute";
			//
			// closeButton
			//
			this.closeButton.Location = new System.Drawing.Point(240, 320);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(56, 23);
			this.closeButton.TabIndex = 1;
			this.closeButton.Text = "Close";
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			//
			// powXlabel
			//
			this.powXlabel.Location = new System.Drawing.Point(208, 192);
			this.powXlabel.Name = "powXlabel";
			this.powXlabel.Size = new System.Drawing.Size(56, 16);
			this.powXlabel.TabIndex = 11;
			this.powXlabel.Text = "(Pow X)";
			this.powXlabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// accelerationPowerNumericUpDown
			//
			this.accelerationPowerNumericUpDown.Location = new System.Drawing.Point(136, 192);
			this.accelerationPowerNumericUpDown.Name = "accelerationPowerNumericUpDown";
			this.accelerationPowerNumericUpDown.Size = new System.Drawing.Size(64, 19);
			this.accelerationPowerNumericUpDown.TabIndex = 10;
			this.accelerationPowerNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.accelerationPowerNumericUpDown.Value = new System.Decimal(new int[] {
																						 1,
																						 0,
																						 0,
																						 0});
			this.accelerationPowerNumericUpDown.Click += new System.EventHandler(this.ClickControl);
			this.accelerationPowerNumericUpDown.Validated += new System.EventHandler(this.ClickControl);
			this.accelerationPowerNumericUpDown.DoubleClick += new System.EventHandler(this.ClickControl);
			this.accelerationPowerNumericUpDown.ValueChanged += new System.EventHandler(this.ClickControl);
			//
			// accelerationPowerLabel
			//
			this.accelerationPowerLabel.Location = new System.Drawing.Point(8, 192);
			this.accelerationPowerLabel.Name = "accelerationPowerLabel";
			this.accelerationPowerLabel.Size = new System.Drawing.Size(120, 16);
			this.accelerationPowerLabel.TabIndex = 9;
			this.accelerationPowerLabel.Text = "Acceleration Power";
			this.accelerationPowerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// accelerationMaxNumericUpDown
			//
			this.accelerationMaxNumericUpDown.Location = new System.Drawing.Point(136, 216);
			this.accelerationMaxNumericUpDown.Maximum = new System.Decimal(new int[] {
																						 1000,
																						 0,
																						 0,
																						 0});
			this.accelerationMaxNumericUpDown.Minimum = new System.Decimal(new int[] {
																						 1,
																						 0,
																						 0,
																						 0});
			this.accelerationMaxNumericUpDown.Name = "accelerationMaxNumericUpDown";
			this.accelerationMaxNumericUpDown.Size = new System.Drawing.Size(64, 19);
			this.accelerationMaxNumericUpDown.TabIndex = 13;
			this.accelerationMaxNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.accelerationMaxNumericUpDown.Value = new System.Decimal(new int[] {
																					   100,
																					   0,
																					   0,
																					   0});
			this.accelerationMaxNumericUpDown.Click += new System.EventHandler(this.ClickControl);
			this.accelerationMaxNumericUpDown.Validated += new System.EventHandler(this.ClickControl);
			this.accelerationMaxNumericUpDown.DoubleClick += new System.EventHandler(this.ClickControl);
			this.accelerationMaxNumericUpDown.ValueChanged += new System.EventHandler(this.ClickControl);
			//
			// accelerationMaxLabel
			//
			this.accelerationMaxLabel.Location = new System.Drawing.Point(8, 216);
			this.accelerationMaxLabel.Name = "accelerationMaxLabel";
			this.accelerationMaxLabel.Size = new System.Drawing.Size(120, 16);
			this.accelerationMaxLabel.TabIndex = 12;
			this.accelerationMaxLabel.Text = "Acceleration Max";
			this.accelerationMaxLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// MainForm
			//
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(306, 352);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.closeButton,
																		  this.tabControl});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MainForm";
			this.ShowInTaskbar = false;
			this.Text = "Panel Key Service";
			this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.Closed += new System.EventHandler(this.MainForm_Closed);
			this.Activated += new System.EventHandler(this.MainForm_Activated);
			this.Deactivate += new System.EventHandler(this.MainForm_Deactivate_1);
			this.tabControl.ResumeLayout(false);
			this.panelKeyTabPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bufferingTimeNumericUpDown)).EndInit();
			this.debugTabPage.ResumeLayout(false);
			this.otherTabPage.ResumeLayout(false);
			this.versionTabPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.accelerationPowerNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.accelerationMaxNumericUpDown)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		unsafe static void Main(string[] Argv)
		{
			// A local CommonOutput is used because no form exists yet to report through.
			CommonOutput _output = new CommonOutput();

			try
			{
				ExecutionEventName = "";
				FinishedEventName = "";
				// The first argument is the startup-complete event name and the second the
				// stop-request event name; for example, a single argument leaves FinishedEventName
				// as "".
				if( 1 <= Argv.Length )
				{
					ExecutionEventName = Argv[0];

					if( 2 <= Argv.Length )
					{
						FinishedEventName = Argv[1];
					}
				}

				g_thread = null;
				_stopEventHandle = IntPtr.Zero;

				// multi-boot block check
				Mutex mutex = new Mutex(false, Assembly.GetEntryAssembly().FullName);
				// The named mutex keyed on the entry assembly's full name keeps a single instance:
				// WaitOne(0) returns at once, and a second process that cannot acquire it skips
				// Application.Run and only closes its handle.
				if (mutex.WaitOne(0, false))
				{
					// message-pump
					Application.Run(new MainForm());
					// Runs after the message loop ends, on the thread that acquired the mutex, as
					// a Mutex must be released by its owning thread.
					mutex.ReleaseMutex();
				}
				mutex.Close();
			}
			catch (System.Exception ex)
			{
				_output.OutputException(ex);
			}
		}

		/// <summary>
		/// Close does not close the form; it drops the taskbar entry and minimises, after which
		/// MainForm_Deactivate_1 hides the window.
		/// </summary>
		private void closeButton_Click(object sender, System.EventArgs e)
		{
			this.ShowInTaskbar = false;
			this.WindowState = FormWindowState.Minimized;
		}

		/// <summary>
		/// e.Cancel is not set, so a close that reaches here still proceeds and MainForm_Closed
		/// runs afterwards.
		/// </summary>
		private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.ShowInTaskbar = false;
			this.WindowState = FormWindowState.Minimized;
		}

		private void notifyIcon_DoubleClick(object sender, System.EventArgs e)
		{
			Show();
			this.ShowInTaskbar = true;
			this.WindowState = FormWindowState.Normal;
		}

		private void MainForm_Load(object sender, System.EventArgs e)
		{
			// 最小化
			this.Hide();

			try
			{
				// The document must be open before anything below reads from it;
				// reloadButton_Click repeats this as Destroy followed by Open.
				_document.Open();

				// registry panel key callback function
				if (!PK_InitializeForService(panelKeyCallback))
				{
					// If registration fails, the rest of startup (including the wait thread and
					// the startup event) is skipped, and the catch reports the error with
					// GUIDisable.
					throw new System.Exception("Error Calling PK_InitializeForService()");
				}

				// service version
				this.serviceVersionTextBox.Text = _document.GetProjectDefineFileVersion();

				// panel key revisions
				uint revision = 0;
				// GetPanelKeyRevision may block on a dialog with a shutdown countdown running; on
				// failure the panel controls are disabled and startup continues.
				if (GetPanelKeyRevision(ref revision))
				{
					this.panelKeyRevisionTextBox.Text = System.Convert.ToString(revision);
				}
				else
				{
					PanelKeyGUIDisable();
					this.panelKeyRevisionTextBox.Text = "";
				}

				// The list must be filled before the active table is selected, since SelectedItem
				// only matches an item already in the list.
				ReloadTable();
				this.keyTableListBox.SelectedItem = _document.GetActiveTable();

				// The checkbox states set in InitializeComponent (both checked) are written into
				// the document here, so at startup they replace whatever the document held.
				_document.SetPanelKeyControl(this.panelKeyControlCheckBox.Checked);
				_document.SetShiftKeyControl(this.shiftLEDControlCheckBox.Checked);

				// buffering time
				this.bufferingTimeNumericUpDown.Value = this.bufferingTimeNumericUpDown.Value;
				// Values are read with false here while Refresh passes true; the converted value
				// must lie within the control's Minimum and Maximum (1 to 1000000 for buffering
				// time), or the setter throws ArgumentOutOfRangeException and the catch ends the
				// load.
				this.bufferingTimeNumericUpDown.Value = System.Convert.ToDecimal(_document.GetEncodeBufferTime(false));

				// acceleration power
				this.accelerationPowerNumericUpDown.Value = this.accelerationPowerNumericUpDown.Value;
				this.accelerationPowerNumericUpDown.Value = System.Convert.ToDecimal(_document.GetAccelerationPowerX(false));

				// acceleration max
				this.accelerationMaxNumericUpDown.Value = this.accelerationMaxNumericUpDown.Value;
				this.accelerationMaxNumericUpDown.Value = System.Convert.ToDecimal(_document.GetAccelerationMaxCount(false));

				// A null sender applies every setting to the document without Save, and it also
				// disables Apply again after the ValueChanged events above enabled it through
				// ClickControl.
				this.applyPanelButton_Click(null, null);

				// Setting Checked in code does not raise Click, so debugControlCheckBox_Click does
				// not save here.
				this.debugControlCheckBox.Checked = _document.GetDebugControl();

				// service start the waiting thread	
				ExecuteOfWaitThread();

				// 起動完了イベント発行
				if ("" != MainForm.ExecutionEventName)
				{
					// The startup event is opened with modify rights only, set once and closed; a
					// name that cannot be opened raises an exception that goes to the catch.
					IntPtr hEvent = Event.OpenEvent(
						Event.EVENT_MODIFY_STATE,
						false,
						MainForm.ExecutionEventName);

					if (IntPtr.Zero != hEvent)
					{
						Event.SetEvent(hEvent);
						Event.CloseHandle(hEvent);
					}
					else
					{
						throw new System.Exception("Error Calling OpenEvent()");
					}
				}
			}
			catch (System.Exception ex)
			{
				_output.OutputException(this, ex, GUIDisable);
			}
		}

		/// <summary>
		/// Signals the stop event so the wait thread wakes and runs the shutdown processing.
		/// </summary>
		private void MainForm_Closed(object sender, System.EventArgs e)
		{
			// service stop the waiting thread
			StopOfWaitThread();
		}

		private void reloadButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Destroy then Open reloads the document, discarding values applied but not saved;
				// the list is then rebuilt and the active table reselected.
				_document.Destroy();
				_document.Open();

				ReloadTable();
				TableElement element = _document.GetActiveTable();
				this.keyTableListBox.SelectedItem = element;
			}
			catch (System.Exception ex)
			{
				_output.OutputException(this, ex, GUIDisable);
			}
			// Apply is disabled whether or not the reload succeeded.
			this.applyPanelButton.Enabled = false;
		}

		/// <summary>
		/// Pulls the document's current values back into the controls, discarding pending edits;
		/// setting them raises ValueChanged, which enables Apply, so it is disabled at the end.
		/// </summary>
		private void panelKeyRefreshButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				// key tables
				this.keyTableListBox.SelectedItem = _document.GetActiveTable();

				// enable panel key
				this.panelKeyControlCheckBox.Checked = _document.GetPanelKeyControl();

				// enable shift key
				this.shiftLEDControlCheckBox.Checked = _document.GetShiftKeyControl();

				// buffering time
				this.bufferingTimeNumericUpDown.Value = this.bufferingTimeNumericUpDown.Value;
				this.bufferingTimeNumericUpDown.Value = System.Convert.ToDecimal(_document.GetEncodeBufferTime(true));

				// acceleration power
				this.accelerationPowerNumericUpDown.Value = this.accelerationPowerNumericUpDown.Value;
				this.accelerationPowerNumericUpDown.Value = System.Convert.ToDecimal(_document.GetAccelerationPowerX(true));

				// acceleration max
				this.accelerationMaxNumericUpDown.Value = this.accelerationMaxNumericUpDown.Value;
				this.accelerationMaxNumericUpDown.Value = System.Convert.ToDecimal(_document.GetAccelerationMaxCount(true));
			}
			catch (System.Exception ex)
			{
				_output.OutputException(this, ex, GUIDisable);
			}
			this.applyPanelButton.Enabled = false;
		}

		private void applyPanelButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				// key tables
				TableElement element = (TableElement)keyTableListBox.SelectedItem;
				// With nothing selected, the document's active table is left unchanged.
				if (element != null)
				{
					_document.SetActiveTable(element);
				}

				// enable panel key
				_document.SetPanelKeyControl(this.panelKeyControlCheckBox.Checked);

				// enable shift key
				_document.SetShiftKeyControl(this.shiftLEDControlCheckBox.Checked);

				// buffering time
				_document.SetEncodeBufferTime(System.Convert.ToUInt32(this.bufferingTimeNumericUpDown.Value), true);
			
				// acceleration power
				_document.SetAccelerationPowerX(System.Convert.ToUInt32(this.accelerationPowerNumericUpDown.Value), true);

				// acceleration max
				_document.SetAccelerationMaxCount(System.Convert.ToUInt32(this.accelerationMaxNumericUpDown.Value), true);

				// save
				if (null != sender)
				{
					// Saves only for a real click; the call from MainForm_Load passes a null
					// sender and skips this.
					_document.Save();
				}
			}
			catch (System.Exception ex)
			{
				_output.OutputException(this, ex, GUIDisable);
			}
			this.applyPanelButton.Enabled = false;
		}

		/// <summary>
		/// パネルキーコールバック関数
		/// </summary>
		/// <param name="dwIndex">パネルキーの固有値(0以外)</param>
		/// <param name="bPanelKey">パネルキー通知パラメータの有効設定(TRUE:有効/FALSE:無効)</param>
		/// <param name="pPanelKey">パネルキー通知パラメータ</param>
		/// <param name="bShiftPanelKey">パネルキー通知パラメータの有効設定(TRUE:有効/FALSE:無効)</param>
		/// <param name="pShiftPanelKey">パネルキー通知パラメータ</param>
		/// <param name="bEncoderKey">エンコーダキー通知パラメータの有効設定(TRUE:有効/FALSE:無効)</param>
		/// <param name="pEncoderKey">エンコーダキー通知パラメータ</param>
		private void panelKey_CallbackService(uint dwIndex, bool bPanelKey, ref PK_VIRTUALKEY pPanelKey, bool bShiftPanelKey, ref PK_SHIFTVIRTUALKEY pShiftPanelKey, bool bEncoderKey, ref PK_ENCODERVIRTUALKEY pEncoderKey)
		{
			// Exactly one source is used, in priority order panel key, shift panel key, then
			// encoder; if no flag is set, the header stays empty and every value stays zero,
			// producing "  >>  MS:[] ___".
			string header = "";
			uint vkCode = 0;
			bool vkCtrl = false;
			bool vkShift = false;
			bool vkAlt = false;
			uint vkMouse = 0;
			uint vkValue = 0;

			if (bPanelKey)
			{
				// For example, panel code 0x1A with repeat, virtual key 0x41 and Ctrl set gives
				// "PK:[1ah] R  >>  VK:[41h] C__".
				header = "PK:[" + Convert.ToString(pPanelKey.dwPanelKeyCode, 16) + "h]";
				header += " " + (pPanelKey.bRepeat ? "R" : "_");

				vkCode = pPanelKey.dwVirtualKeyCode;
				vkCtrl = pPanelKey.bCtrl;
				vkShift = pPanelKey.bShift;
				vkAlt = pPanelKey.bAlt;
				vkMouse = pPanelKey.dwMouseEvent;
				vkValue = pPanelKey.dwValue;
			}
			else if (bShiftPanelKey)
			{
				header = "SPK:[" + Convert.ToString(pShiftPanelKey.dwPanelKeyCode, 16) + "h]";

				vkCode = pShiftPanelKey.dwVirtualKeyCode;
				vkCtrl = pShiftPanelKey.bCtrl;
				vkShift = pShiftPanelKey.bShift;
				vkAlt = pShiftPanelKey.bAlt;
				vkMouse = pShiftPanelKey.dwMouseEvent;
				vkValue = pShiftPanelKey.dwValue;
			}
			else if (bEncoderKey)
			{
				// A direction of 0 is logged as Right and any other value as Left.
				header = "ENC:[" + (0 == pEncoderKey.dwDirection ? "Right" : "Left") + "]";

				vkCode = pEncoderKey.dwVirtualKeyCode;
				vkCtrl = pEncoderKey.bCtrl;
				vkShift = pEncoderKey.bShift;
				vkAlt = pEncoderKey.bAlt;
				vkMouse = pEncoderKey.dwMouseEvent;
				vkValue = pEncoderKey.dwValue;
			}

			string logText = "";
			logText += header;
			logText += "  >>  ";

			// A nonzero virtual key code takes precedence; only when it is zero is the mouse event
			// named, with codes 1–4, 8 and 9 adding dwValue, 5–7 naming a button, and any other
			// code leaving empty brackets.
			if (0 != vkCode)
			{
				logText += "VK:[" + Convert.ToString(vkCode, 16) + "h]";
			}
			else
			{
				logText += "MS:[";

				switch (vkMouse)
				{
					case 4:		logText += "MouseRight-" + vkValue.ToString();		break;
					case 3:		logText += "MouseLeft-" + vkValue.ToString();		break;
					case 1:		logText += "MouseUp-" + vkValue.ToString();			break;
					case 2:		logText += "MouseDown-" + vkValue.ToString();		break;
					case 5:		logText += "MouseLButton";							break;
					case 6:		logText += "MouseRButton";							break;
					case 7:		logText += "MouseCButton";							break;
					case 9:		logText += "MouseWheelDown-" + vkValue.ToString();	break;
					case 8:		logText += "MouseWheelUp-" + vkValue.ToString();	break;
				}
				logText += "]";
			}

			logText += " ";
			logText += vkCtrl ? "C" : "_";
			logText += vkShift ? "S" : "_";
			logText += vkAlt ? "A" : "_";
			logText += "\r\n";

			// invoke on the UI thread
			DisplayDebugTextDelegate _del = new DisplayDebugTextDelegate(this.DisplayDebugText);
			// Invoke runs DisplayDebugText on the thread that owns the form and blocks this caller
			// until it returns.
			this.Invoke(_del, new object[] { logText });
		}

		private delegate void DisplayDebugTextDelegate(string logText);
		private void DisplayDebugText(string logText)
		{
			// Lines always arrive here but are kept only while debug output is enabled in the
			// document; others are dropped.
			if (_document.GetDebugControl())
			{
				if (MAX_DEBUGLOG_LINE <= debugTextBox.Lines.Length)
				{
					string[] temp = new string[debugTextBox.Lines.Length - 1];
					for (int i = 0; i < temp.Length; i++)
					{
						temp[i] = debugTextBox.Lines[i + 1];
					}
					debugTextBox.Lines = temp;
				}

				// Moving the caret to the end makes AppendText scroll to the new line, which stays
				// visible because HideSelection is false.
				debugTextBox.Select(debugTextBox.TextLength, 0);
				debugTextBox.AppendText(logText);
			}
		}

		private void debugControlCheckBox_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The debug flag is saved immediately, independently of Apply.
				_document.SetDebugControl(debugControlCheckBox.Checked);

				_document.Save();
			}
			catch (System.Exception ex)
			{
				_output.OutputException(this, ex, GUIDisable);
			}
		}

		private void executionButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Launches only when the dialog returns OK with a non-empty path; a start failure
				// is reported through the catch.
				if (DialogResult.OK == executionOpenFileDialog.ShowDialog() &&
					0 < executionOpenFileDialog.FileName.Length) 
				{
					System.Diagnostics.Process.Start(executionOpenFileDialog.FileName);
				}
			}
			catch (System.Exception ex)
			{
				_output.OutputException(this, ex, GUIDisable);
			}
		}

		private void shutdownButton_Click(object sender, System.EventArgs e)
		{
			// Shutdown and reboot act at once, with no confirmation.
			WindowsExit.PowerOff();
		}

		private void rebootButton_Click(object sender, System.EventArgs e)
		{
			WindowsExit.Reboot();
		}

		private void ReloadTable()
		{
			// 内部データから仮想キー・テーブルを構築する
			_document.RegisterVirtualKeyTable();

			// Listを初期状態に復帰させる
			this.keyTableListBox.Items.Clear();

			// 仮想キー・テーブルの数だけ回る
			for (int i = 0; i < _document.GetTableCount(); i++)
			{
				// RegisterVirtualKeyTable runs first, so the count and elements read here come
				// from the freshly built tables.
				TableElement element = _document.GetTableElement(i);
				this.keyTableListBox.Items.Add(element);
			}
		}

		/// <summary>
		/// Leaves the Close button, the Other tab buttons and the debug text box usable; only the
		/// settings controls are disabled.
		/// </summary>
		private void PanelKeyGUIDisable()
		{
			// GUI Disable
			this.applyPanelButton.Enabled = false;
			this.bufferingTimeNumericUpDown.Enabled = false;
			this.accelerationPowerNumericUpDown.Enabled = false;
			this.accelerationMaxNumericUpDown.Enabled = false;
			this.debugControlCheckBox.Enabled = false;
			this.keyTableListBox.Enabled = false;
			this.panelKeyControlCheckBox.Enabled = false;
			this.panelKeyRefreshButton.Enabled = false;
			this.reloadButton.Enabled = false;
			this.shiftLEDControlCheckBox.Enabled = false;
		}

		private void ClickControl(object sender, System.EventArgs e)
		{
			// Shared by every edit event on the Panel Key tab; it only marks that edits are
			// pending until Apply, Refresh or Reload disables the button again.
			this.applyPanelButton.Enabled = true;
		}

		private void MainForm_Deactivate_1(object sender, System.EventArgs e)
		{
			if (FormWindowState.Minimized == this.WindowState )
			{
				// When the minimised form loses activation, pending messages are processed first,
				// then the form leaves the taskbar and hides in the tray.
				Application.DoEvents();
				this.ShowInTaskbar = false;
				this.Hide();
			}
		}

		private void MainForm_Activated(object sender, System.EventArgs e)
		{
			if (FormWindowState.Minimized == this.WindowState )
			{
				// Activation while minimised restores the window and its taskbar entry.
				this.WindowState = FormWindowState.Normal;
				this.ShowInTaskbar = true;
			}
		}

		/// <summary>
		/// パネルキー・リビジョンの取得
		/// </summary>
		/// <param name="panelKeyRevision">OUT:パネルキー・リビジョン</param>
		/// <returns>結果(TRUE：成功/FALSE：失敗)</returns>
		public bool GetPanelKeyRevision(ref uint panelKeyRevision)
		{
			// Reads the revision at index 0; on failure a countdown thread starts while the user
			// is asked, OK powers off at once and exits, and either answer returns false.
			if (!Melvedex.Service.Common.PanelKey.PK_ReadRevision(0, out panelKeyRevision))
			{
				Thread _watch_thread = new Thread(new ThreadStart(this.WatchShutdownTimer));
				_watch_thread.Start();

				// 最前面に表示
				this.Show();
				this.ShowInTaskbar = true;
				this.WindowState = FormWindowState.Normal;

				DialogResult result =	MessageBox.Show(	this,
															"Can't read a revision.\r\nDo you want to shutdown ?",
															Application.ProductName,
															MessageBoxButtons.OKCancel,
															MessageBoxIcon.Warning);

				// Stops the countdown once the dialog closes, whichever button was chosen.
				_watch_thread.Abort();

				if (DialogResult.OK == result)
				{
					WindowsExit.PowerOff();
					Application.Exit();
				}

				return false;
			}

			return true;
		}

		/// <summary>
		/// シャットダウン監視スレッド処理部
		/// </summary>
		public void WatchShutdownTimer()
		{
			int i = 0;
			// The loop sleeps 500 ms twice per unit of the shutdown timer, so a value of 30 gives
			// 60 sleeps (about 30 seconds) before power-off; zero or less powers off at once.
			int shutdown_timer = _document.GetShutdownTimer();

			try
			{
				for (i = 0; i < (shutdown_timer * 2); i++)
				{
					Event.Sleep(500);
				}
				// The empty catch lets the abort from GetPanelKeyRevision end the thread with no
				// power-off and no report.
				WindowsExit.PowerOff();
			}
			catch
			{
			}
		}


		/// <summary>
		/// サービス終了要求監視スレッドの開始処理
		/// </summary>
		public void ExecuteOfWaitThread()
		{
			// Started once from MainForm_Load after the settings are applied.
			g_thread = new System.Threading.Thread(new System.Threading.ThreadStart(WaitNotifyStop));
			g_thread.Start();
		}

		/// <summary>
		/// サービス終了要求監視スレッドの終了処理
		/// </summary>
		public void StopOfWaitThread()
		{
			// サービス終了要求イベントを発行する
			if (IntPtr.Zero != _stopEventHandle)
			{
				// Signals only if the wait thread has already created its event; if Closed runs
				// first, nothing is signalled.
				Event.SetEvent(_stopEventHandle);
			}
		}


		/// <summary>
		/// サービス終了要求監視スレッド処理部
		/// </summary>
		private void WaitNotifyStop()
		{
			// create event
			_stopEventHandle = Event.CreateEvent(IntPtr.Zero, false, false, MainForm.FinishedEventName);

			// wait
			Event.WaitForSingleObject(_stopEventHandle, Event.INFINITE);

			// close
			Event.CloseHandle(_stopEventHandle);

			// end service
			MainFormClosedDelegate _del = new MainFormClosedDelegate(this.MainFormClosedProcess);
			// Once the auto-reset, initially unsignalled event is signalled, by another process or
			// by StopOfWaitThread, the handle is closed and cleanup is marshalled to the UI
			// thread.
			try
			{
				// If the form is already closed, Invoke throws InvalidOperationException, and the
				// catch runs the cleanup directly on this thread.
				this.Invoke(_del, new object[0]);
			}
			catch (System.InvalidOperationException)
			{
				// The form is already closed, so the UI thread cannot run them.
				MainFormClosedProcess();
			}

			// Ending the message loop lets Main return from Application.Run and release the mutex.
			Application.Exit();
		}

		private delegate void MainFormClosedDelegate();
		/// <summary>
		/// Terminates the panel key service before destroying the document it uses.
		/// </summary>
		private void MainFormClosedProcess()
		{
			// パネルキー・サービスの終了処理
			Melvedex.Service.Common.PanelKey.PK_Terminate();

			// ドキュメントデータ・オブジェクトの解放
			this._document.Destroy();
		}
	}
}
