/*
 * Implements a borderless WinForms dialog base that draws its own title bar, close button and a
 * three-line bevelled frame out of Label controls, and turns platform-wide events into overridable
 * hooks. The full constructors take title, color, icon and opacity from the Platform, attach key
 * and wheel handlers from the EventCollection, center the form through initialize(), and subscribe
 * to platform events, which Dispose detaches again. Each time the dialog becomes visible it loads
 * its MenuInfo and routes function and card keys through OnDialogFuncButton to per-key virtual
 * methods, and OnClosing restores the earlier menu. Context menu items send HARDKEY view messages,
 * and their enablement follows the remote/local state and a per-item default table.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using ifCOMMON;
using ifEvent;
using ifMENU;
using ifMANAGER;
using ifDEFINE;
using ifCONTROL;
using brarelor.AppMgrInterface;

namespace AppMainPlatform
{
	/// <summary>
	/// SaBaseDialog の概要の説明です。
	/// </summary>
	public class SaBaseDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components;
        /// <summary>
        /// Assigned as the form's ContextMenu in InitializeComponent and swapped out by
        /// OnAppEnableChangeEvent; its ten items, separators included, are indexed 0 to 9, and
        /// SetContextMenuEnable matches ContextMenuEnableDefault against that order.
        /// </summary>
        private System.Windows.Forms.ContextMenu m_ContextMenu;
        private System.Windows.Forms.MenuItem m_ContextSingle;
        private System.Windows.Forms.MenuItem m_ContextPreset;
        private System.Windows.Forms.MenuItem m_ContextLocal;
        private System.Windows.Forms.MenuItem m_ContextSave;
        private System.Windows.Forms.MenuItem m_ContextRecall;
		/// <summary>
		/// Update monitor
		/// </summary>
        private EventCollection m_Events;

		/// <summary>
		/// Null when the parameterless constructor is used; the constructors, Dispose, OnClosing
		/// and OnLoad test for null before touching it.
		/// </summary>
		private Platform m_Platform;
		private System.Windows.Forms.Label m_lblTitlColor;
		private System.Windows.Forms.Label m_lblTitlBar;
		private CustomCloseButton m_btnClose;
		private string m_TitleString;
		/// <summary>
		/// The application color; WindowActiveView reapplies it and OnAppColorChanged refreshes it,
		/// while the non-active look uses gray instead.
		/// </summary>
		private Color m_TitleColor;
		/// <summary>
		/// m_X and m_Y hold the title bar mouse-down point, then the drag offset after mouse-up;
		/// m_X of -1 means no drag is in progress.
		/// </summary>
		private int m_X;
		private int m_Y;
		protected System.Windows.Forms.Label m_lblIcon;
		/// <summary>
		/// m_lblBorder is the line under the title; m_lblBorder1 to 12 form the left, top, right
		/// and bottom edges in groups of three, outer line first.
		/// </summary>
		private System.Windows.Forms.Label m_lblBorder;
		private System.Windows.Forms.Label m_lblBorder2;
		private System.Windows.Forms.Label m_lblBorder3;
		private System.Windows.Forms.Label m_lblBorder4;
		private System.Windows.Forms.Label m_lblBorder5;
		private System.Windows.Forms.Label m_lblBorder6;
		private System.Windows.Forms.Label m_lblBorder7;
		private System.Windows.Forms.Label m_lblBorder8;
		private System.Windows.Forms.Label m_lblBorder9;
		private System.Windows.Forms.Label m_lblBorder10;
		private System.Windows.Forms.Label m_lblBorder11;
		private System.Windows.Forms.Label m_lblBorder12;
		private System.Windows.Forms.Label m_lblBorder1;
        /// <summary>
        /// When null, showing and closing the dialog leave the platform menu and function key
        /// routing untouched.
        /// </summary>
        private MenuInfo m_Menu;
        private System.Windows.Forms.MenuItem m_ContextRepeat;
        private System.Windows.Forms.MenuItem m_ContextBoarder1;
        private System.Windows.Forms.MenuItem m_ContextStop;
        private System.Windows.Forms.MenuItem m_ContextBoarder2;
        private System.Windows.Forms.MenuItem m_ContextAutoMeasure;
		/// <summary>
		/// Defaults to "DLG"; GetOwnerDialog and the Activated handler treat "MSG" differently, and
		/// any other value makes the Platform the owner.
		/// </summary>
		private string m_szDialogId;

		/// <summary>
		/// Win32 WM_CLOSE message id, posted by MessageClose.
		/// </summary>
		const int WM_CLOSE = 16;

		[DllImport("USER32.DLL")]
		private static extern int PostMessage(IntPtr hwnd, int message, int wParam, IntPtr lParam);
        /// <summary>
        /// キーを送る.
        /// </summary>
        /// <param name="bVk"> キーコード</param>
        /// <param name="bScan"> 常に 0 </param>
        /// <param name="dwFlags"> オプション</param>
        /// <param name="dwExtraInfo"> 常に 0 </param>
        [DllImport("user32.dll")]
        extern private static void keybd_event(Byte bVk, Byte bScan, UInt32 dwFlags, UIntPtr dwExtraInfo);

		public EventCollection SaEvents { get { return m_Events; } set { m_Events = value; } }
		public Platform SaPlatform { get { return m_Platform; } set { m_Platform = value; } }
        public MenuInfo SaMenu { get { return m_Menu; } set { m_Menu = value; } }

		/// <summary>
		/// Assumed screen size that initialize() centers the dialog in.
		/// </summary>
		protected enum WindowSize{WINDOW_WIDTH=1024,WINDOW_HEIGHT=768};
		/// <summary>
		/// Tracked so OnAppColorChanged repaints the title only while the dialog shows its active
		/// look.
		/// </summary>
		private enum TITLE_STATUS{ACTIVE,NONACTIVE};
		private TITLE_STATUS m_TitleStatus;

        #region プロパティ.
		/// <summary>
		/// The setter writes to m_lblTitlBar, so it can only be used after InitializeComponent has
		/// created the label.
		/// </summary>
		public string TitleString
		{
			get{ return m_TitleString; }
			set{ m_TitleString=value; m_lblTitlBar.Text=value;}
		}
		
		public Color TitleColor{get{return m_TitleColor;}}

		public CustomCloseButton BtnClose
		{
			get{return m_btnClose;}
			set{m_btnClose=value;}
		}

		/// <summary>
		/// These expose the frame labels to derived dialogs; the resize methods act on whatever
		/// label each field holds, so a replacement must also be in Controls to be seen.
		/// </summary>
		public Label BorderLine{get{return m_lblBorder;} set{m_lblBorder=value;}}
		public Label BorderLine1{get{return m_lblBorder1;} set{m_lblBorder1=value;}}
		public Label BorderLine2{get{return m_lblBorder2;} set{m_lblBorder2=value;}}
		public Label BorderLine3{get{return m_lblBorder3;} set{m_lblBorder3=value;}}
		public Label BorderLine4{get{return m_lblBorder4;} set{m_lblBorder4=value;}}
		public Label BorderLine5{get{return m_lblBorder5;} set{m_lblBorder5=value;}}
		public Label BorderLine6{get{return m_lblBorder6;} set{m_lblBorder6=value;}}
		public Label BorderLine7{get{return m_lblBorder7;} set{m_lblBorder7=value;}}
		public Label BorderLine8{get{return m_lblBorder8;} set{m_lblBorder8=value;}}
		public Label BorderLine9{get{return m_lblBorder9;} set{m_lblBorder9=value;}}
		public Label BorderLine10{get{return m_lblBorder10;} set{m_lblBorder10=value;}}
		public Label BorderLine11{get{return m_lblBorder11;} set{m_lblBorder11=value;}}
		public Label BorderLine12{get{return m_lblBorder12;} set{m_lblBorder12=value;}}
		public Label SaBaseTitleBar{get{return m_lblTitlBar;} set{m_lblTitlBar=value;}}

		public string DialogId { get { return m_szDialogId; } set { m_szDialogId = value; } }
		public Label DialogIcon { get { return m_lblIcon; } set { m_lblIcon = value; } }
        #endregion

        #region コンストラクタ.
        // 指定された初期値でベース ダイアログ クラスのインスタンスを初期化します.
        public SaBaseDialog() 
            : base()
        {
            // Builds only the controls: no platform, events, menu, centering or subscriptions are
            // set up.
            InitializeComponent();
        }

        // events   : イベント
        // platform : プラットフォーム
        // menu     : メニュー情報
        public SaBaseDialog(EventCollection events, Platform platform, MenuInfo menu)
		{
            m_Platform = platform;
            m_Menu = menu;
			// Marks that no title bar drag is in progress.
			m_X=-1;	// クライアント座標

            // Windows フォーム デザイナ サポートに必要です。
            InitializeComponent();

            m_szDialogId = "DLG";

			if(platform!=null)
			{
				// Only this constructor copies the platform opacity; the owner-taking constructor
				// keeps the default until a WindowOpacityChangeEvent arrives.
				base.Opacity=platform.AppOpacity;
                // The title defaults to the application full name; with an active view it becomes
                // " " when exposure mode is NOT, otherwise the string form of parameter 0's value.
                String szAppTitleName = platform.AppInfo.FullName;
                if (platform.Active.pView != null)
                {
                    // 名称ｪ表示しない場合
                    if ((EnumParamValue.COMxEXPOSURE_MODE)(((BaseView)platform.Active.pView).GetParamArray()[COMMON_PARAM.COMP_EXPOSURE_MODE_XPOS].BaseValue) == EnumParamValue.COMxEXPOSURE_MODE.NOT)
                    {
                        szAppTitleName = " ";
                    }
                    else
                    {
                        szAppTitleName = ((BaseView)platform.Active.pView).GetParamArray()[0].BaseValue.ToString();
                    }
                }
                // m_Platform must already be set here, because OnAppliTitleChangeEvent reads
                // m_Platform.AppSyncCtrl.
                this.OnAppliTitleChangeEvent(szAppTitleName);

                m_TitleColor = platform.AppInfo.AppColor;
                // Detached again in Dispose so the platform does not keep calling a disposed
                // dialog.
                platform.AppInfo.AppColorChanged += new EventHandler(OnAppColorChanged);
				if(platform.AppInfo.AppIcon!=null)
				{
                    this.m_lblIcon.Image = platform.AppInfo.AppIcon.ToBitmap();
					base.Icon=platform.AppInfo.AppIcon;
				}
			}

			m_Events = events;
			if(m_Events!=null)
			{
				// KeyPreview is true, so this handler sees keys before the focused child control
				// does.
				this.KeyDown+=new KeyEventHandler(events.KeyEvent);
                this.MouseWheel += new MouseEventHandler(events.WheelEvent);
                // Two wheel handlers run in order: the shared EventCollection one, then
                // OnMouseWheel, which moves focus between controls.
                this.MouseWheel += new MouseEventHandler(OnMouseWheel);
			}
			// initialize() is virtual and runs inside the constructor, so a derived override
			// executes before the derived constructor body has run.
			initialize();
			
			if(m_Platform!=null)
			{
				// Every subscription made here is removed in Dispose with an equal delegate.
				m_Platform.RemoteLocalChangeEvent+=new RemoteLocalChangeEventHandler(OnRemoteLocalChangeEvent);
                m_Platform.AppliTitleChangeEvent += new AppliTitleChangeEventHandler(OnAppliTitleChangeEvent);
                m_Platform.ContextMenuEnableChangeEvent += new ContextMenuEnableChangeEventHandler(ContextMenuEnableChangeEvent);
				SaPlatform.CloseSubWndEvent+=new CloseSubWndEventHandler(OnCloseSubWnd);
				SaPlatform.WindowStatusChangeEvent+=new WindowStatusChangeEventHandler(WindowStatusControl);
				SaPlatform.WindowViewStatusChangeEvent+=new WindowViewStatusChangeEventHandler(OnWindowViewStatusChangeEvent);
				SaPlatform.WindowOpacityChangeEvent+=new WindowOpacityChangeEventHandler(OnWindowOpacityChangeEvent);
                SaPlatform.AppEnableChangeEvent += new AppEnableChangeEventHandler(OnAppEnableChangeEvent);
			}
		}

        // events   : イベント
        // platform : プラットフォーム
        // menu     : メニュー情報
        // parentDialog : 親ダイアログ.
        public SaBaseDialog(EventCollection events, Platform platform, MenuInfo menu, Form ParentDialog)
        {
            m_Platform = platform;
            m_Menu = menu;
            m_X = -1;	// クライアント座標

            // Windows フォーム デザイナ サポートに必要です。
            InitializeComponent();

            m_szDialogId = "DLG";

            if (platform != null)
            {
                String szAppTitleName = platform.AppInfo.FullName;
                if (platform.Active.pView != null)
                {
                    // 名称ｪ表示しない場合
                    if ((EnumParamValue.COMxEXPOSURE_MODE)(((BaseView)platform.Active.pView).GetParamArray()[COMMON_PARAM.COMP_EXPOSURE_MODE_XPOS].BaseValue) == EnumParamValue.COMxEXPOSURE_MODE.NOT)
                    {
                        szAppTitleName = " ";
                    }
                    else
                    {
                        szAppTitleName = ((BaseView)platform.Active.pView).GetParamArray()[0].BaseValue.ToString();
                    }
                }
                this.OnAppliTitleChangeEvent(szAppTitleName);

                m_TitleColor = platform.AppInfo.AppColor;
                platform.AppInfo.AppColorChanged += new EventHandler(OnAppColorChanged);
                if (platform.AppInfo.AppIcon != null)
                {
                    m_lblIcon.Image = platform.AppInfo.AppIcon.ToBitmap();
                    base.Icon = platform.AppInfo.AppIcon;
                }
            }

            m_Events = events;
            if (m_Events != null)
            {
                this.KeyDown += new KeyEventHandler(events.KeyEvent);
                this.MouseWheel += new MouseEventHandler(events.WheelEvent);
                this.MouseWheel += new MouseEventHandler(OnMouseWheel);
            }
            initialize();

            if (m_Platform != null)
            {
                m_Platform.RemoteLocalChangeEvent += new RemoteLocalChangeEventHandler(OnRemoteLocalChangeEvent);
                m_Platform.AppliTitleChangeEvent += new AppliTitleChangeEventHandler(OnAppliTitleChangeEvent);
                m_Platform.ContextMenuEnableChangeEvent += new ContextMenuEnableChangeEventHandler(ContextMenuEnableChangeEvent);
                SaPlatform.CloseSubWndEvent += new CloseSubWndEventHandler(OnCloseSubWnd);
                SaPlatform.WindowStatusChangeEvent += new WindowStatusChangeEventHandler(WindowStatusControl);
                SaPlatform.WindowViewStatusChangeEvent += new WindowViewStatusChangeEventHandler(OnWindowViewStatusChangeEvent);
                SaPlatform.WindowOpacityChangeEvent += new WindowOpacityChangeEventHandler(OnWindowOpacityChangeEvent);
                SaPlatform.AppEnableChangeEvent += new AppEnableChangeEventHandler(OnAppEnableChangeEvent);
            }

            // Set last; OnLoad clears it again when the platform is under remote control.
            this.Owner = ParentDialog;
        }
        #endregion

        public void Terminate()
        {
            // Goes through Dispose(bool), which detaches all platform and event handlers.
            Dispose();
        }

        /// <summary>
        /// 使用されているすべてのリソースをクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Removing a handler with a newly created delegate works because delegates compare
            // equal by target and method.
            if (m_Events != null)
            {
                if (m_Events.KeyEvent != null)
                {
                    this.KeyDown -= m_Events.KeyEvent;
                }
                if (m_Events.WheelEvent != null)
                {
                    this.MouseWheel -= m_Events.WheelEvent;
                }
            }

            if (m_Platform != null)
            {
                m_Platform.RemoteLocalChangeEvent -= new RemoteLocalChangeEventHandler(OnRemoteLocalChangeEvent);
                m_Platform.AppliTitleChangeEvent -= new AppliTitleChangeEventHandler(OnAppliTitleChangeEvent);
                m_Platform.ContextMenuEnableChangeEvent -= new ContextMenuEnableChangeEventHandler(ContextMenuEnableChangeEvent);
                m_Platform.CloseSubWndEvent -= new CloseSubWndEventHandler(OnCloseSubWnd);
                m_Platform.WindowStatusChangeEvent -= new WindowStatusChangeEventHandler(WindowStatusControl);
                m_Platform.WindowViewStatusChangeEvent -= new WindowViewStatusChangeEventHandler(OnWindowViewStatusChangeEvent);
                m_Platform.AppEnableChangeEvent -= new AppEnableChangeEventHandler(OnAppEnableChangeEvent);
                m_Platform.WindowOpacityChangeEvent -= new WindowOpacityChangeEventHandler(OnWindowOpacityChangeEvent);
                m_Platform.AppInfo.AppColorChanged -= new EventHandler(OnAppColorChanged);
            }

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Empty finalizer; cleanup happens only through Dispose.
        /// </summary>
        ~SaBaseDialog()
        {
        }

		/// <summary>
		/// キーダウンイベント by dialog is invoked, before (this).KeyDown event is invoked
		/// </summary>
		/// <param name="keyData"></param>
		/// <returns></returns>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// DialogKeyDelegate sees every dialog key first; its exceptions are logged and
			// swallowed so the base processing below still runs.
			try
			{
				if( m_Events!=null && m_Events.DialogKeyDelegate!=null)
					m_Events.DialogKeyDelegate(keyData);
			}
			catch(Exception e)
			{
                LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.Dialog, this.ToString(), "ProcessDialogKey -> " + e.Message);
			}
			return base.ProcessDialogKey (keyData);
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。この部分の内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.m_ContextMenu = new System.Windows.Forms.ContextMenu();
            this.m_ContextSingle = new System.Windows.Forms.MenuItem();
            this.m_ContextRepeat = new System.Windows.Forms.MenuItem();
            this.m_ContextStop = new System.Windows.Forms.MenuItem();
            this.m_ContextBoarder1 = new System.Windows.Forms.MenuItem();
            this.m_ContextAutoMeasure = new System.Windows.Forms.MenuItem();
            this.m_ContextBoarder2 = new System.Windows.Forms.MenuItem();
            this.m_ContextPreset = new System.Windows.Forms.MenuItem();
            this.m_ContextLocal = new System.Windows.Forms.MenuItem();
            this.m_ContextSave = new System.Windows.Forms.MenuItem();
            this.m_ContextRecall = new System.Windows.Forms.MenuItem();
            this.m_lblTitlBar = new System.Windows.Forms.Label();
            this.m_btnClose = new QA_TEST_RC0.CustomCloseButton();
            this.m_lblIcon = new System.Windows.Forms.Label();
            this.m_lblBorder = new System.Windows.Forms.Label();
            this.m_lblBorder1 = new System.Windows.Forms.Label();
            this.m_lblBorder2 = new System.Windows.Forms.Label();
            this.m_lblBorder3 = new System.Windows.Forms.Label();
            this.m_lblBorder4 = new System.Windows.Forms.Label();
            this.m_lblBorder5 = new System.Windows.Forms.Label();
            this.m_lblBorder6 = new System.Windows.Forms.Label();
            this.m_lblBorder7 = new System.Windows.Forms.Label();
            this.m_lblBorder8 = new System.Windows.Forms.Label();
            this.m_lblBorder9 = new System.Windows.Forms.Label();
            this.m_lblBorder10 = new System.Windows.Forms.Label();
            this.m_lblBorder11 = new System.Windows.Forms.Label();
            this.m_lblBorder12 = new System.Windows.Forms.Label();
            this.m_lblTitlColor = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_ContextMenu
            // 
            this.m_ContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.m_ContextSingle,
            this.m_ContextRepeat,
            this.m_ContextStop,
            this.m_ContextBoarder1,
            this.m_ContextAutoMeasure,
            this.m_ContextBoarder2,
            this.m_ContextPreset,
            this.m_ContextLocal,
            this.m_ContextSave,
            this.m_ContextRecall});
            // 
            // m_ContextSingle
            // 
            this.m_ContextSingle.Index = 0;
            this.m_ContextSingle.Text = "Single";
            this.m_ContextSingle.Click += new System.EventHandler(this.m_ContextSingle_Click);
            // 
            // m_ContextRepeat
            // 
            this.m_ContextRepeat.Index = 1;
            this.m_ContextRepeat.Text = "Repeat";
            this.m_ContextRepeat.Click += new System.EventHandler(this.m_ContextRepeat_Click);
            // 
            // m_ContextStop
            // 
            this.m_ContextStop.Index = 2;
            this.m_ContextStop.Text = "Stop";
            this.m_ContextStop.Click += new System.EventHandler(this.m_ContextStop_Click);
            // 
            // m_ContextBoarder1
            // 
            this.m_ContextBoarder1.Index = 3;
            this.m_ContextBoarder1.Text = "-";
            // 
            // m_ContextAutoMeasure
            // 
            this.m_ContextAutoMeasure.Index = 4;
            this.m_ContextAutoMeasure.Text = "Auto Measure";
            this.m_ContextAutoMeasure.Click += new System.EventHandler(this.m_ContextAutoMeasure_Click);
            // 
            // m_ContextBoarder2
            // 
            this.m_ContextBoarder2.Index = 5;
            this.m_ContextBoarder2.Text = "-";
            // 
            // m_ContextPreset
            // 
            this.m_ContextPreset.Index = 6;
            this.m_ContextPreset.Text = "Preset";
            this.m_ContextPreset.Click += new System.EventHandler(this.m_ContextPreset_Click);
            // 
            // m_ContextLocal
            // 
            this.m_ContextLocal.Index = 7;
            this.m_ContextLocal.Text = "Local";
            this.m_ContextLocal.Click += new System.EventHandler(this.m_ContextLocal_Click);
            // 
            // m_ContextSave
            // 
            this.m_ContextSave.Index = 8;
            this.m_ContextSave.Text = "Save";
            this.m_ContextSave.Click += new System.EventHandler(this.m_ContextSave_Click);
            // 
            // m_ContextRecall
            // 
            this.m_ContextRecall.Index = 9;
            this.m_ContextRecall.Text = "Recall";
            this.m_ContextRecall.Click += new System.EventHandler(this.m_ContextRecall_Click);
            // 
            // m_lblTitlBar
            // 
            this.m_lblTitlBar.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTitlBar.ForeColor = System.Drawing.Color.White;
            this.m_lblTitlBar.Location = new System.Drawing.Point(23, 6);
            this.m_lblTitlBar.Name = "m_lblTitlBar";
            this.m_lblTitlBar.Size = new System.Drawing.Size(259, 18);
            this.m_lblTitlBar.TabIndex = 1;
            this.m_lblTitlBar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_lblTitlBar.UseMnemonic = false;
            this.m_lblTitlBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_lblTitlBar_MouseUp);
            this.m_lblTitlBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_lblTitlBar_MouseDown);
            // 
            // m_btnClose
            // 
            this.m_btnClose.BackColor = System.Drawing.Color.Gainsboro;
            this.m_btnClose.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnClose.Location = new System.Drawing.Point(266, 6);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(16, 16);
            this.m_btnClose.TabIndex = 4;
            this.m_btnClose.TabStop = false;
            this.m_btnClose.Text = "×";
            this.m_btnClose.Click += new System.EventHandler(this.m_btnClose_Click);
            // 
            // m_lblIcon
            // 
            this.m_lblIcon.BackColor = System.Drawing.Color.Purple;
            this.m_lblIcon.Location = new System.Drawing.Point(6, 6);
            this.m_lblIcon.Name = "m_lblIcon";
            this.m_lblIcon.Size = new System.Drawing.Size(16, 16);
            this.m_lblIcon.TabIndex = 5;
            // 
            // m_lblBorder
            // 
            this.m_lblBorder.BackColor = System.Drawing.Color.LightGray;
            this.m_lblBorder.Location = new System.Drawing.Point(2, 25);
            this.m_lblBorder.Name = "m_lblBorder";
            this.m_lblBorder.Size = new System.Drawing.Size(284, 1);
            this.m_lblBorder.TabIndex = 6;
            // 
            // m_lblBorder1
            // 
            this.m_lblBorder1.Location = new System.Drawing.Point(0, 0);
            this.m_lblBorder1.Name = "m_lblBorder1";
            this.m_lblBorder1.Size = new System.Drawing.Size(1, 273);
            this.m_lblBorder1.TabIndex = 7;
            // 
            // m_lblBorder2
            // 
            this.m_lblBorder2.BackColor = System.Drawing.Color.White;
            this.m_lblBorder2.Location = new System.Drawing.Point(1, 1);
            this.m_lblBorder2.Name = "m_lblBorder2";
            this.m_lblBorder2.Size = new System.Drawing.Size(1, 271);
            this.m_lblBorder2.TabIndex = 8;
            // 
            // m_lblBorder3
            // 
            this.m_lblBorder3.BackColor = System.Drawing.Color.LightGray;
            this.m_lblBorder3.Location = new System.Drawing.Point(2, 2);
            this.m_lblBorder3.Name = "m_lblBorder3";
            this.m_lblBorder3.Size = new System.Drawing.Size(1, 269);
            this.m_lblBorder3.TabIndex = 9;
            // 
            // m_lblBorder4
            // 
            this.m_lblBorder4.Location = new System.Drawing.Point(0, 0);
            this.m_lblBorder4.Name = "m_lblBorder4";
            this.m_lblBorder4.Size = new System.Drawing.Size(288, 1);
            this.m_lblBorder4.TabIndex = 10;
            this.m_lblBorder4.Text = "label4";
            // 
            // m_lblBorder5
            // 
            this.m_lblBorder5.BackColor = System.Drawing.Color.White;
            this.m_lblBorder5.Location = new System.Drawing.Point(1, 1);
            this.m_lblBorder5.Name = "m_lblBorder5";
            this.m_lblBorder5.Size = new System.Drawing.Size(286, 1);
            this.m_lblBorder5.TabIndex = 11;
            // 
            // m_lblBorder6
            // 
            this.m_lblBorder6.BackColor = System.Drawing.Color.LightGray;
            this.m_lblBorder6.Location = new System.Drawing.Point(2, 2);
            this.m_lblBorder6.Name = "m_lblBorder6";
            this.m_lblBorder6.Size = new System.Drawing.Size(284, 1);
            this.m_lblBorder6.TabIndex = 12;
            // 
            // m_lblBorder7
            // 
            this.m_lblBorder7.Location = new System.Drawing.Point(287, 0);
            this.m_lblBorder7.Name = "m_lblBorder7";
            this.m_lblBorder7.Size = new System.Drawing.Size(1, 273);
            this.m_lblBorder7.TabIndex = 13;
            // 
            // m_lblBorder8
            // 
            this.m_lblBorder8.BackColor = System.Drawing.Color.DarkGray;
            this.m_lblBorder8.Location = new System.Drawing.Point(286, 2);
            this.m_lblBorder8.Name = "m_lblBorder8";
            this.m_lblBorder8.Size = new System.Drawing.Size(1, 270);
            this.m_lblBorder8.TabIndex = 14;
            // 
            // m_lblBorder9
            // 
            this.m_lblBorder9.BackColor = System.Drawing.Color.LightGray;
            this.m_lblBorder9.Location = new System.Drawing.Point(285, 2);
            this.m_lblBorder9.Name = "m_lblBorder9";
            this.m_lblBorder9.Size = new System.Drawing.Size(1, 269);
            this.m_lblBorder9.TabIndex = 15;
            // 
            // m_lblBorder10
            // 
            this.m_lblBorder10.Location = new System.Drawing.Point(0, 272);
            this.m_lblBorder10.Name = "m_lblBorder10";
            this.m_lblBorder10.Size = new System.Drawing.Size(288, 1);
            this.m_lblBorder10.TabIndex = 16;
            // 
            // m_lblBorder11
            // 
            this.m_lblBorder11.BackColor = System.Drawing.Color.DarkGray;
            this.m_lblBorder11.Location = new System.Drawing.Point(2, 271);
            this.m_lblBorder11.Name = "m_lblBorder11";
            this.m_lblBorder11.Size = new System.Drawing.Size(285, 1);
            this.m_lblBorder11.TabIndex = 17;
            // 
            // m_lblBorder12
            // 
            this.m_lblBorder12.BackColor = System.Drawing.Color.LightGray;
            this.m_lblBorder12.Location = new System.Drawing.Point(2, 270);
            this.m_lblBorder12.Name = "m_lblBorder12";
            this.m_lblBorder12.Size = new System.Drawing.Size(284, 1);
            this.m_lblBorder12.TabIndex = 18;
            // 
            // m_lblTitlColor
            // 
            this.m_lblTitlColor.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTitlColor.ForeColor = System.Drawing.Color.White;
            this.m_lblTitlColor.Location = new System.Drawing.Point(3, 3);
            this.m_lblTitlColor.Name = "m_lblTitlColor";
            this.m_lblTitlColor.Size = new System.Drawing.Size(282, 22);
            this.m_lblTitlColor.TabIndex = 19;
            this.m_lblTitlColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SaBaseDialog
            // 
            this.AutoScale = false;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(288, 273);
            this.ContextMenu = this.m_ContextMenu;
            this.ControlBox = false;
            this.Controls.Add(this.m_lblBorder12);
            this.Controls.Add(this.m_lblBorder11);
            this.Controls.Add(this.m_lblBorder10);
            this.Controls.Add(this.m_lblBorder9);
            this.Controls.Add(this.m_lblBorder8);
            this.Controls.Add(this.m_lblBorder7);
            this.Controls.Add(this.m_lblBorder6);
            this.Controls.Add(this.m_lblBorder5);
            this.Controls.Add(this.m_lblBorder4);
            this.Controls.Add(this.m_lblBorder3);
            this.Controls.Add(this.m_lblBorder2);
            this.Controls.Add(this.m_lblBorder1);
            this.Controls.Add(this.m_lblBorder);
            this.Controls.Add(this.m_lblIcon);
            this.Controls.Add(this.m_btnClose);
            this.Controls.Add(this.m_lblTitlBar);
            this.Controls.Add(this.m_lblTitlColor);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "SaBaseDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "base";
            this.SizeChanged += new System.EventHandler(this.OnSize);
            this.Closed += new System.EventHandler(this.SaBaseDialog_Closed);
            this.VisibleChanged += new System.EventHandler(this.SaBaseDialog_VisibleChanged);
            this.Activated += new System.EventHandler(this.SaBaseDialog_Activated);
            this.Deactivate += new System.EventHandler(this.SaBaseDialog_Deactivate);
            this.ResumeLayout(false);

		}
		#endregion

        public virtual void KeyEvents(System.Windows.Forms.Keys key)
        {
        }

		#region ダイアログBOXの大きさ制御
		/// <summary>
		/// With the designer width 288 this gives the designer values: title color 282, divider
		/// 284, title text 259, close button left 266.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged (e);

			m_lblTitlColor.Width=Width-6;
			m_lblBorder.Width=Width-4;
            
			m_lblTitlBar.Width=Width-29;
			m_btnClose.Left=Width-22;

			OnSizeBorderLeft();
			OnSizeBorderTop();
			OnSizeBorderRight();
			OnSizeBorderBottom();
		}
		private void OnSize(object sender, System.EventArgs eventarg)
		{
		}
		/// <summary>
		/// Width-1 lines whose heights shrink by two per step; at height 273 they are 273, 271 and
		/// 269, each starting one pixel further in.
		/// </summary>
		private void OnSizeBorderLeft()
		{
			m_lblBorder1.Height=Height;

			m_lblBorder2.Height=Height-2;

			m_lblBorder3.Height=Height-4;
		}
		/// <summary>
		/// Top edge lines, matching the left edge: at width 288 they are 288, 286 and 284 wide.
		/// </summary>
		private void OnSizeBorderTop()
		{
			m_lblBorder4.Width=Width;

			m_lblBorder5.Width=Width-2;

			m_lblBorder6.Width=Width-4;
		}
		/// <summary>
		/// Right edge lines placed from the right; at 288 by 273 their Left values are 287, 286,
		/// 285 and heights 273, 270, 269.
		/// </summary>
		private void OnSizeBorderRight()
		{
			m_lblBorder7.Left=Width-1;
			m_lblBorder7.Height=Height;

			m_lblBorder8.Left=Width-2;
			m_lblBorder8.Height=Height-3;

			m_lblBorder9.Left=Width-3;
			m_lblBorder9.Height=Height-4;
		}
		/// <summary>
		/// Bottom edge lines; at 288 by 273 they sit at Top 272, 271, 270 with widths 288, 285,
		/// 284.
		/// </summary>
		private void OnSizeBorderBottom()
		{
			m_lblBorder10.Top=Height-1;
			m_lblBorder10.Width=Width;

			m_lblBorder11.Top=Height-2;//271
			m_lblBorder11.Width=Width-3;

			m_lblBorder12.Top=Height-3;//270
			m_lblBorder12.Width=Width-4;
		}
		#endregion

		#region override
		/// <summary>
		/// 指定したCancelEventArgに終了の準備が整ったかを投げる
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
            // Extension off が来たらUIが落ちる様
            if (m_Platform != null && m_Platform.SaRunStatus == RunStatus.SHUTDOWN)
            {
                // During platform shutdown the close goes ahead without asking IsDialogCloseOk and
                // without touching menus.
                e.Cancel = false;
                base.OnClosing(e);
                return;
            }

			if(IsDialogCloseOk())
			{
				if(m_Platform!=null && m_Menu!=null)
				{
					// The function key handler is detached before the menu is switched so the next
					// menu's keys no longer reach this dialog.
					m_Platform.CurrentMenu.FunctionButtonEvent-=new FunctionEventHandler(OnDialogFuncButton);
							
					// Only the dialog that owns the current menu restores the previous one; any
					// other dialog just drops its backed-up menu.
					if(this==m_Platform.CurrentDialog)
					{
						m_Platform.LoadLastMenu();
                        SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog, "SaBaseDialog.OnClosing()", "LastMenu Load");
					}
					else
					{
						SaPlatform.ClearBackupMenu(m_Menu);
					}
				}
				e.Cancel = false;
			}
			else
			{
				// Cancelling leaves the dialog open and its menu and function key routing in
				// place.
				e.Cancel = true;
			}
			base.OnClosing( e );
		}
		#endregion

		#region 初期化
		public virtual void initialize()
		{
			// Centers in the assumed 1024 by 768 screen; for a 288 by 273 form Left is
			// (1024-288)/2 = 368 and Top is (768-273)/2 = 247 by integer division.
			Left=((int)WindowSize.WINDOW_WIDTH-Width)/2;		//（1024-283）
			Top=((int)WindowSize.WINDOW_HEIGHT-Height)/2;	//（768-272）
            // Starts in the active look, which also records TITLE_STATUS.ACTIVE.
            WindowActiveView();
        }
		#endregion

		#region メニュー
		private void SaBaseDialog_VisibleChanged(object sender, System.EventArgs eventarg)
		{
            // The menu is loaded each time the dialog becomes visible, and the function key
            // handler is detached before it is attached again, so it is held only once.
            if (this.Visible && m_Menu != null)
            {
			    m_Platform.LoadMenu(m_Menu);
                // Removal uses a new delegate equal by target and method to the one added below.
                m_Platform.CurrentMenu.FunctionButtonEvent-= new FunctionEventHandler(OnDialogFuncButton);
                m_Platform.CurrentMenu.FunctionButtonEvent+= new FunctionEventHandler(OnDialogFuncButton);
            }
		}

		/// <summary>
		/// Returning false makes OnClosing cancel the close, except during platform shutdown.
		/// </summary>
		protected virtual bool IsDialogCloseOk(){return true;}
		
        #region ホイールイベント.
        public virtual void OnMouseWheel(object sender, System.Windows.Forms.MouseEventArgs eventarg)
        {
            // 正方向はプラス(+120)、逆方向はマイナス(-120)です。
            Int64 iDir = eventarg.Delta;

            // SHIFT+CTRLならば逆向きに設定
            if ((ModifierKeys & Keys.Shift) != 0 && (ModifierKeys & Keys.Control) != 0)
            {
                // One wheel notch is 120; a notch of -120 with Shift and Ctrl held becomes +120
                // and so moves focus backward instead of forward.
                iDir *= (-1);
            }

            // Zero or negative moves focus to the next control, positive to the previous one,
            // wrapping around and skipping non-tab-stop controls.
            if (iDir <= 0)
            {
                this.SelectNextControl(this.ActiveControl, true, true, true, true);
            }
            else
            {
                this.SelectNextControl(this.ActiveControl, false, true, true, true);
            }
        }
        #endregion

		/// <summary>
		/// Subscribed to CurrentMenu while visible; keys not listed are ignored.
		/// </summary>
		public virtual void OnDialogFuncButton(object sender, System.EventArgs eventarg, int key)
		{
			switch(key)
			{
				case MENUKEYINFO.Functionkey1:	OnDialogFunctionButton1_Down();	break;
                case MENUKEYINFO.Functionkey2:	OnDialogFunctionButton2_Down();	break;
                case MENUKEYINFO.Functionkey3:	OnDialogFunctionButton3_Down();	break;
                case MENUKEYINFO.Functionkey4:	OnDialogFunctionButton4_Down();	break;
                case MENUKEYINFO.Functionkey5:	OnDialogFunctionButton5_Down();	break;
                case MENUKEYINFO.Functionkey6:	OnDialogFunctionButton6_Down();	break;
                case MENUKEYINFO.Functionkey7:	OnDialogFunctionButton7_Down();	break;
                case MENUKEYINFO.Functionkey8:	OnDialogFunctionButton8_Down();	break;

                case MENUKEYINFO.CardKey1: OnDialogCardButton1_Down(); break;
                case MENUKEYINFO.CardKey2: OnDialogCardButton2_Down(); break;
                case MENUKEYINFO.CardKey3: OnDialogCardButton3_Down(); break;
                case MENUKEYINFO.CardKey4: OnDialogCardButton4_Down(); break;
                case MENUKEYINFO.CardKey5: OnDialogCardButton5_Down(); break;
                case MENUKEYINFO.CardKey6: OnDialogCardButton6_Down(); break;
                case MENUKEYINFO.CardKey7: OnDialogCardButton7_Down(); break;
                case MENUKEYINFO.CardKey8: OnDialogCardButton8_Down(); break;
			}
		}

        public virtual void OnDialogFunctionButton1_Down(){}
        public virtual void OnDialogFunctionButton2_Down() { }
        public virtual void OnDialogFunctionButton3_Down() { }
        public virtual void OnDialogFunctionButton4_Down() { }
        public virtual void OnDialogFunctionButton5_Down() { }
        public virtual void OnDialogFunctionButton6_Down() { }
        public virtual void OnDialogFunctionButton7_Down() { }
        /// <summary>
        /// F8 closes the dialog by default, which runs OnClosing.
        /// </summary>
        public virtual void OnDialogFunctionButton8_Down() {	Close(); }
        
        public virtual void OnDialogCardButton1_Down(){}
        public virtual void OnDialogCardButton2_Down() {}
        public virtual void OnDialogCardButton3_Down() {}
        public virtual void OnDialogCardButton4_Down() {}
        public virtual void OnDialogCardButton5_Down() {}
        public virtual void OnDialogCardButton6_Down() {}
        public virtual void OnDialogCardButton7_Down() {}
        public virtual void OnDialogCardButton8_Down() {}
        #endregion

		#region タイトルバークリック(移動)

		private void m_lblTitlBar_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Position is relative to the title label and is recorded for any button, but only a
			// left-button release moves the window.
			m_X=e.X;
			m_Y=e.Y;
            if (e.Button == MouseButtons.Right)
            {
                MouseRightDown(e);
            }
		}

		private void m_lblTitlBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Ignores a mouse-up with no matching mouse-down on the title label; for a down at
			// (50,10) and up at (80,15) the offset becomes (-30,-5).
			if(m_X>=0)
			{
				m_X-=e.X;
				m_Y-=e.Y;

                if (e.Button == MouseButtons.Left)
                {
                    MouseLeftDown(e);
                }
				// Resetting to -1 ends the drag so a later stray mouse-up cannot move the window.
				m_X=-1;
			}
		}

		protected virtual void MouseRightDown(System.Windows.Forms.MouseEventArgs e)
		{
		}
		/// <summary>
		/// Uses the offset computed in m_lblTitlBar_MouseUp; with offset (-30,-5) the window moves
		/// 30 pixels right and 5 down.
		/// </summary>
		protected virtual void MouseLeftDown(System.Windows.Forms.MouseEventArgs e)
		{
			Left-=m_X;	// 現在のｳｨﾝﾄﾞｳの左上Ｘ座標から差分を引く
			Top-=m_Y;	// 現在のｳｨﾝﾄﾞｳの左上Ｙ座標から差分を引く
		}

		#endregion

		#region ｸﾛｰｽﾞﾎﾞﾀﾝｸﾘｯｸ
		/// <summary>
		/// CustomCloseButton をクリック
		/// </summary>
		private void m_btnClose_Click(object sender, System.EventArgs e)
		{
			// Goes through OnClosing, so IsDialogCloseOk can still refuse.
			Close();	// SaBaseDialogを閉じる
		}

        #region ContextMenu
        private void m_ContextRepeat_Click(object sender, System.EventArgs e)
        {
            // Each context item first processes pending window messages, then sends a HARDKEY
            // message with a fixed ID for that item to the view through the platform.
            System.Windows.Forms.Application.DoEvents();
            ViewMsg msg = new ViewMsg();
            msg.SaViewMsgType = ViewMsgType.HARDKEY;
            msg.ID = 13;
            msg.Obj = null;
            m_Platform.SendToView(msg);
        }

        private void m_ContextStop_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Application.DoEvents();
            ViewMsg msg = new ViewMsg();
            msg.SaViewMsgType = ViewMsgType.HARDKEY;
            msg.ID = 14;
            msg.Obj = null;
            m_Platform.SendToView(msg);
        }

        private void m_ContextAutoMeasure_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Application.DoEvents();
            ViewMsg msg = new ViewMsg();
            msg.SaViewMsgType = ViewMsgType.HARDKEY;
            msg.ID = 0;
            msg.Obj = null;
            m_Platform.SendToView(msg);
        }

        private void m_ContextPreset_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Application.DoEvents();
            ViewMsg msg = new ViewMsg();
            msg.SaViewMsgType = ViewMsgType.HARDKEY;
            msg.ID = 15;
            msg.Obj = null;
            m_Platform.SendToView(msg);
        }

        private void m_ContextLocal_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Application.DoEvents();
            ViewMsg msg = new ViewMsg();
            msg.SaViewMsgType = ViewMsgType.HARDKEY;
            msg.ID = 16;
            msg.Obj = null;
            m_Platform.SendToView(msg);
        }

        private void m_ContextSave_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Application.DoEvents();
            ViewMsg msg = new ViewMsg();
            msg.SaViewMsgType = ViewMsgType.HARDKEY;
            msg.ID = 17;
            msg.Obj = null;
            m_Platform.SendToView(msg);
        }

        private void m_ContextRecall_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Application.DoEvents();
            ViewMsg msg = new ViewMsg();
            msg.SaViewMsgType = ViewMsgType.HARDKEY;
            msg.ID = 18;
            msg.Obj = null;
            m_Platform.SendToView(msg);
        }

        private void m_ContextSingle_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Application.DoEvents();
            ViewMsg msg = new ViewMsg();
            msg.SaViewMsgType = ViewMsgType.HARDKEY;
            msg.ID = 12;
            m_Platform.SendToView(msg);
        }

        /// <summary>
        /// Presses the Windows logo key, presses and releases D, then releases the logo key, so D
        /// is sent while the logo key is held.
        /// </summary>
        private void m_ShowTheDesktop_Click(object sender, System.EventArgs e)
        {
            //Windows Logo key   down
            keybd_event(0x5B,       //Windows Logo  
                        0,          //0  
                        0x0,        //KEYEVENTF_KEYDOWN  (0:down, KEYEVENTF_KEYUP:up)
                        (UIntPtr)0);//0  

            //D key   down
            keybd_event(0x44,       //'D' key  
                        0,          //0  
                        0x0,        //KEYEVENTF_KEYDOWN  
                        (UIntPtr)0);//0 

            //D key   up
            keybd_event(0x44,       //'D' key  
                        0,
                        0x02,       //KEYEVENTF_KEYUP  
                        (UIntPtr)0);//0 

            //Windows Logo key  up
            keybd_event(0x5B,       //Windows Logo  
                        0,
                        0x02,       //KEYEVENTF_KEYUP 
                        (UIntPtr)0);//0 
        }
        #endregion

		#endregion

        protected override void OnLoad(EventArgs e)
        {
            if (m_Platform != null)
            {
                // リモート制御中はOwner解除する.
                if (m_Platform.RemoteLocalStatus == RemoteLocalType.Remote)
                {
                    // Under remote control the dialog has no owner, even one passed to the
                    // constructor.
                    this.Owner = null;
                }
                else if (this.Owner == null)
                {
                    // Only fills in an owner when none was given; a constructor-supplied owner is
                    // kept.
                    this.Owner = this.GetOwnerDialog();
                }

                // Applies the current enable flag and remote/local state to the context menu
                // before the form is first shown.
                SetContextMenuEnable(SaPlatform.ContextMenuEnable, SaPlatform.RemoteLocalStatus);
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// ダイアログ種類に応じて、親ダイアログを取得する
        /// </summary>
        /// <returns>親フォーム</returns>
        protected virtual Form GetOwnerDialog()
        {
            // "MSG" dialogs are owned by the current dialog, or the main form if none; "DLG" by
            // the main form; any other id by the Platform; on an exception the Platform is used
            // and the error logged.
            Form parentForm = null;
            try
            {
                // ダイアログ種類別.
                switch (m_szDialogId)
                {
                    case "MSG":
                        if (m_Platform.CurrentDialog != null)
                        {
                            parentForm = m_Platform.CurrentDialog;
                        }
                        else
                        {
                            parentForm = m_Platform.SaMainForm;
                        }
                        break;
                    case "DLG":
                        parentForm = m_Platform.SaMainForm;
                        break;
                    default:
                        parentForm = m_Platform;
                        break;
                }
            }
            catch (Exception e)
            {
                parentForm = m_Platform;
                LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.Dialog, this.ToString(), "GetOwnerDialog -> " + e.Message);
            }

            return parentForm;
        }

		private void SaBaseDialog_Activated(object sender, System.EventArgs e)
		{
            if (SaPlatform != null)
			{
                SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog, SaPlatform.AppInfo.ShortName, "[Active]" + this.ToString());
				// In remote mode a "MSG" dialog only logs its activation and does not broadcast
				// it.
				if(!(SaPlatform.RemoteLocalStatus==RemoteLocalType.Remote && this.DialogId=="MSG"))
				{
					// Broadcasting "ACT" reaches OnWindowViewStatusChangeEvent of every subscribed
					// dialog, this one included, switching them to the active look.
					SaPlatform.RaiseWindowViewStatusChangeEvent("ACT");
				
					if(SaPlatform.SaWndStatMode!=WndStatMode.NON)
					{
						SaPlatform.SaWndStatMgr.SendAppActived();
					}
				}
			}
		}
		
		private void SaBaseDialog_Deactivate(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// タイトルバー、タイトルカラー、アイコンの色設定
		/// </summary>
		public void SetTitleColor(Color color)
		{
			// Title color, title text and icon labels share one color so the title area reads as
			// one bar.
			m_lblTitlColor.BackColor=color;
			m_lblTitlBar.BackColor=color;
			m_lblIcon.BackColor=color;
		}

        private void SetContextMenuEnable(Boolean bEnabled, RemoteLocalType type)
        {
            // The default table is used only when its length equals the menu item count, ten
            // including separators; any other length takes the fallback path below.
            if (SaPlatform != null && SaPlatform.ContextMenuEnableDefault != null
                && SaPlatform.ContextMenuEnableDefault.Length == m_ContextMenu.MenuItems.Count)
            {
                for (int i = 0; i < m_ContextMenu.MenuItems.Count; i++)
                {
                    // Remote disables every item, and with the enable flag off all items are
                    // disabled; otherwise each item takes its default at the same index.
                    if (type == RemoteLocalType.Remote)
                    {
                        m_ContextMenu.MenuItems[i].Enabled = false;
                    }
                    else
                    {
                        if (bEnabled)
                        {
                            m_ContextMenu.MenuItems[i].Enabled = SaPlatform.ContextMenuEnableDefault[i];
                        }
                        else
                        {
                            m_ContextMenu.MenuItems[i].Enabled = false;
                        }
                    }
                }
            }
            else
            {
                // Fallback sets only the seven command items; separators are left as they are.
                if (type == RemoteLocalType.Remote)
                {
                    bEnabled = false;
                }
                m_ContextSingle.Enabled = bEnabled;
                m_ContextRepeat.Enabled = bEnabled;
                m_ContextStop.Enabled = bEnabled;
                m_ContextAutoMeasure.Enabled = bEnabled;
                m_ContextPreset.Enabled = bEnabled;
                m_ContextSave.Enabled = bEnabled;
                m_ContextRecall.Enabled = bEnabled;
            }

            // Local stays enabled in every state, including remote and disabled context menus.
            m_ContextLocal.Enabled = true;
        }
        
		protected virtual void OnRemoteLocalChangeEvent(RemoteLocalType cntPlace)
		{
            // Uses the platform's current enable flag with the new remote/local state.
            SetContextMenuEnable(SaPlatform.ContextMenuEnable, cntPlace);
		}

		protected virtual void OnAppliTitleChangeEvent(string newValue)
		{
			//ｱﾌﾟﾘｹｰｼｮﾝﾀｲﾄﾙ変更
			if(newValue.CompareTo("")==0)
			{
				newValue=" ";	// 消えると幅が変わってしまうので...
			}

			// In APP_SYNC status a non-blank title gets the synced application's full name in
			// parentheses, so "A" with name "B" becomes "A(B)"; a blank " " title is left as is.
			AppSyncControl appsync=m_Platform.AppSyncCtrl;
            if (appsync != null)
            {
                if (newValue.Equals(" ") == false && appsync.Status == AppSyncControl.Item.APP_SYNC)
                {
                    newValue = newValue + "(" + appsync.GetApplicationFullNameFromSaSetupInfo() + ")";
                }
            }
			// Form text and the title bar label always get the same string.
			this.Text=newValue;
			this.TitleString=newValue;
		}

        protected virtual void ContextMenuEnableChangeEvent(bool bEnabled)
        {
            SetContextMenuEnable(bEnabled, SaPlatform.RemoteLocalStatus);
        }

		protected virtual void OnCloseSubWnd(string param)
		{
		}

		/// <summary>
		/// 他アプリケーションとのコンビネーション用
		/// </summary>
		protected virtual void WindowStatusControl(String WndStat)
		{
			// Any value other than "ACT" switches to the non-active look.
			if(WndStat.CompareTo("ACT")==0)	// ｱｸﾃｨﾌﾞになるか?
			{
				WindowActiveView();
			}
			else
			{
                WindowNonActiveView();
            }
        }

		public void Update(ViewMsg msg)
		{
			// Routes view messages to UpdateImpl, which derived dialogs override.
			UpdateImpl(msg);
		}

		protected virtual void UpdateImpl(ViewMsg msg)
		{
		}

		private void SaBaseDialog_Closed(object sender, System.EventArgs e)
		{
			try
			{
                SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog, SaPlatform.AppInfo.ShortName, "[Close]" + this.ToString());
                // Focus is handed back only when the platform window holds focus, the dialog had
                // an owner, and the window status mode is NON; failures are logged and swallowed.
                if (m_Platform.ContainsFocus && Owner != null)
                {
                    if (SaPlatform.SaWndStatMode == WndStatMode.NON)
                    {
                        SaPlatform.SaWndStatMgr.ReFocus();
                    }
                }
			}
			catch(Exception ex)
			{
                LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.Dialog, this.ToString(), "SaBaseDialog_Closed -> " + ex.Message);
			}
		}

        public virtual void CancelClose()
        {
            // Only direct children are checked; a SaBaseControl nested in another container is not
            // visited.
            int iNumber = this.Controls.Count;
            for (int i = 0; i < iNumber; i++)
            {
                if (this.Controls[i] is SaBaseControl && !((SaBaseControl)this.Controls[i]).IsCloseOk())
                {
                    ((SaBaseControl)this.Controls[i]).CloseOkStatus();
                }
            }
            // Close still passes through OnClosing and IsDialogCloseOk after the controls were
            // reset.
            Close();
        }
		
		protected virtual void WindowActiveView()
		{
            // Outer lines black, middle lines white on the top and left and dark gray on the right
            // and bottom, and inner lines light gray give the raised frame.
            SetTitleColor(m_TitleColor);
			m_lblTitlBar.ForeColor=Color.White;
			m_lblBorder.BackColor=Color.LightGray;
			m_lblBorder1.BackColor=Color.Black;
			m_lblBorder2.BackColor=Color.White;
			m_lblBorder3.BackColor=Color.LightGray;
			m_lblBorder4.BackColor=Color.Black;
			m_lblBorder5.BackColor=Color.White;
			m_lblBorder6.BackColor=Color.LightGray;
			m_lblBorder7.BackColor=Color.Black;
			m_lblBorder8.BackColor=Color.DarkGray;
			m_lblBorder9.BackColor=Color.LightGray;
			m_lblBorder10.BackColor=Color.Black;
			m_lblBorder11.BackColor=Color.DarkGray;
			m_lblBorder12.BackColor=Color.LightGray;
			m_TitleStatus=TITLE_STATUS.ACTIVE;
		}

		protected virtual void WindowNonActiveView()
		{
			// Outer lines turn light gray and the title gray, so the frame flattens while
			// inactive.
			SetTitleColor(Color.Gray);
			m_lblTitlBar.ForeColor=Color.LightGray;
			m_lblBorder.BackColor=Color.LightGray;
			m_lblBorder1.BackColor=Color.LightGray;
			m_lblBorder2.BackColor=Color.White;
			m_lblBorder3.BackColor=Color.LightGray;
			m_lblBorder4.BackColor=Color.LightGray;
			m_lblBorder5.BackColor=Color.White;
			m_lblBorder6.BackColor=Color.LightGray;
			m_lblBorder7.BackColor=Color.LightGray;
			m_lblBorder8.BackColor=Color.DarkGray;
			m_lblBorder9.BackColor=Color.LightGray;
			m_lblBorder10.BackColor=Color.LightGray;
			m_lblBorder11.BackColor=Color.DarkGray;
			m_lblBorder12.BackColor=Color.LightGray;
			m_TitleStatus=TITLE_STATUS.NONACTIVE;
		}

		protected virtual void OnWindowViewStatusChangeEvent(string WindStat)
		{
			// Any value other than "ACT" switches to the non-active look.
			if(WindStat.CompareTo("ACT")==0)
			{
				WindowActiveView();
			}
			else
			{
				WindowNonActiveView();
			}
		}

		protected virtual void OnWindowOpacityChangeEvent(double dOpacity)
		{
			// Applied directly; values follow Form.Opacity, from 0.0 to 1.0.
			Opacity=dOpacity;
		}

        protected virtual void OnAppEnableChangeEvent(bool bEnabled)
        {
            // Pending key and mouse messages are removed first, so input queued while the state
            // changes is not delivered.
            new RemoveStackEvent().RemoveKeyMouseMessage();
            this.BeginInvokeIfRequired(delegate()
            {
                // Enabled goes through BeginInvokeIfRequired, while ContextMenu below is switched
                // directly on the calling thread.
                Enabled = bEnabled;
            });
            if (bEnabled)
            {
                this.ContextMenu = m_ContextMenu;
            }
            else
            {
                this.ContextMenu = null;
            }
        }

		public virtual void MessageClose()
		{
			// PostMessage queues WM_CLOSE and returns at once; the close later runs through
			// OnClosing on the dialog's message loop.
			PostMessage(this.Handle,WM_CLOSE,0,(IntPtr)0); 
		}

        private void OnAppColorChanged(object sender, EventArgs e)
        {
            // The new color is always stored; a non-active dialog stays gray and picks it up on
            // its next WindowActiveView.
            this.m_TitleColor = SaPlatform.AppInfo.AppColor;
            if (m_TitleStatus == TITLE_STATUS.ACTIVE)
            {
                SetTitleColor(m_TitleColor);
            }
        }
	}	
	
}
