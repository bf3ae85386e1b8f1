/*
 * Runs the application's main window: it emulates maximize by moving and resizing itself to a
 * stored "maximized" rectangle, and uses custom minimize/maximize buttons and a right-click menu
 * instead of the native caption buttons. m_ScrnFlg selects which of two stored rectangles (normal
 * or maximized) is live. The Window* property setters always store their value but apply it only
 * when the matching mode is active. Minimizing goes through SaPlatform.WindowState, and
 * OnSizeChanged combines that state with m_ScrnFlg to restore the normal layout, reapply the
 * maximized rectangle, or switch the menu to its minimized state. Closing is vetoed by
 * IsDialogCloseOk, and display-setting changes reapply the stored geometry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AppMainPlatform
{
    /// <summary>
    /// メインアプリケーションのダイアログクラス
    /// </summary>
    public class SaMainBaseDialog : SaBaseDialog
    {
        #region メンバ変数

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 最大化のウィンドウボタン
        /// </summary>
        private CustomCloseButton m_btnMax;

        /// <summary>
        /// 最小化のウィンドウボタン
        /// </summary>
        private CustomCloseButton m_btnMin;

        /// <summary>
        /// システムメニュー
        /// </summary>
        private ContextMenu m_TitleMenu;

        /// <summary>
        /// システムメニューの移動
        /// </summary>
        private MenuItem m_MenuMove;

        /// <summary>
        /// システムメニューのサイズ変更
        /// </summary>
        private MenuItem m_MenuSize;

        /// <summary>
        /// システムメニューの最小化
        /// </summary>
        private MenuItem m_MenuMin;

        /// <summary>
        /// システムメニューの最大化
        /// </summary>
        private MenuItem m_MenuMax;

        /// <summary>
        /// 通常時のX座標
        /// </summary>
        private int m_WindowLocation_x;

        /// <summary>
        /// 通常時のY座標
        /// </summary>
        private int m_WindowLocation_y;

        /// <summary>
        /// 最大化時のX座標
        /// </summary>
        private int m_WindowLocationMax_x;

        /// <summary>
        /// 最大化時のY座標
        /// </summary>
        private int m_WindowLocationMax_y;

        /// <summary>
        /// 通常時の横サイズ
        /// </summary>
        private int m_WindowSize_x;

        /// <summary>
        /// 通常時の縦サイズ
        /// </summary>
        private int m_WindowSize_y;

        /// <summary>
        /// 最大化時の横サイズ
        /// </summary>
        private int m_WindowSizeMax_x;

        /// <summary>
        /// 最大化時の縦サイズ
        /// </summary>
        private int m_WindowSizeMax_y;

        /// <summary>
        /// 画面の最大・最小時に使うフラグ
        /// </summary>
        private int SCRN_MAX = 2;

        /// <summary>
        /// 画面の通常時に使うフラグ
        /// </summary>
        private int SCRN_NORMAL = 1;

        /// <summary>
        /// 最大最小ボタンのアイコンイメージリスト
        /// </summary>
        private System.Windows.Forms.ImageList m_IconList;

        /// <summary>
        /// ロゴ画像
        /// </summary>
        private System.Windows.Forms.Label m_RendalorIcon;

        /// <summary>
        /// 画面フラグ
        /// </summary>
        private int m_ScrnFlg;

        /// <summary>
        /// 画面の最大・最小時、アプリ再起動時のX位置フラグ
        /// </summary>
        private bool m_ScrnRstrFlg;

        #endregion

        #region 内部クラス

        /// <summary>
        /// Both values equal the 858×768 default size set in InitDialog and in the designer's
        /// ClientSize.
        /// </summary>
        public enum SCRNMAXSIZE
        {
            MAX_HEIGHT = 768,
            MAX_WIDTH = 858
        };
        #endregion

        #region プロパティ

        /// <summary>
        /// 通常時のX座標の位置
        /// </summary>
        public int WindowLocation_x
        {
            get { return m_WindowLocation_x; }
            set
            {
                // The value is stored even while maximized, so the remembered normal position
                // stays current and is applied on the next return to normal mode.
                m_WindowLocation_x = value;
                // Applied only in normal mode; while maximized, moving the window here would fight
                // the Move handler, which pins the form to the maximized rectangle.
                if (m_ScrnFlg == SCRN_NORMAL)
                {
                    // Combined with the stored Y, so setting X alone does not lose the other
                    // coordinate.
                    Location = new System.Drawing.Point(value, m_WindowLocation_y);
                }
            }
        }

        /// <summary>
        /// 通常時のY座標の位置
        /// </summary>
        public int WindowLocation_y
        {
            get { return m_WindowLocation_y; }
            set
            {
                // Stored first, then applied only in normal mode, in the same way as
                // WindowLocation_x.
                m_WindowLocation_y = value;
                if (m_ScrnFlg == SCRN_NORMAL)
                {
                    Location = new System.Drawing.Point(m_WindowLocation_x, value);
                }
            }
        }

        /// <summary>
        /// 最大化時のX座標の位置
        /// </summary>
        public int WindowLocationMax_x
        {
            get { return m_WindowLocationMax_x; }
            set
            {
                // Stored always, applied only while maximized; otherwise it takes effect on the
                // next m_btnMax_Click_Max.
                m_WindowLocationMax_x = value;
                if (m_ScrnFlg == SCRN_MAX)
                {
                    Location = new System.Drawing.Point(value, m_WindowLocationMax_y);
                }
            }
        }

        /// <summary>
        /// 最大化時のY座標の位置
        /// </summary>
        public int WindowLocationMax_y
        {
            get { return m_WindowLocationMax_y; }
            set
            {
                // Same store-then-apply-if-maximized pattern as WindowLocationMax_x.
                m_WindowLocationMax_y = value;
                if (m_ScrnFlg == SCRN_MAX)
                {
                    Location = new System.Drawing.Point(m_WindowLocationMax_x, value);
                }
            }
        }

        /// <summary>
        /// 通常時の横幅の大きさ
        /// </summary>
        public int WindowSize_x
        {
            get { return m_WindowSize_x; }
            set
            {
                // Normal-mode width; it is applied immediately only when the window is in normal
                // mode, and is used later by m_btnMax_Click_Normal, OnSizeChangedNormal and
                // OnDisplaySettingChanged.
                m_WindowSize_x = value;
                if (m_ScrnFlg == SCRN_NORMAL)
                {
                    Size = new System.Drawing.Size(value, m_WindowSize_y);
                }
            }
        }

        /// <summary>
        /// 通常時の縦幅の大きさ
        /// </summary>
        public int WindowSize_y
        {
            get { return m_WindowSize_y; }
            set
            {
                // Same store-then-apply-if-normal pattern as WindowSize_x.
                m_WindowSize_y = value;
                if (m_ScrnFlg == SCRN_NORMAL)
                {
                    Size = new System.Drawing.Size(m_WindowSize_x, value);
                }
            }
        }

        /// <summary>
        /// 最大化時の横幅の大きさ
        /// </summary>
        public int WindowSizeMax_x
        {
            get { return m_WindowSizeMax_x; }
            set
            {
                // Maximized width; it is applied only while maximized and is read by the Move
                // handler to pin the window's size.
                m_WindowSizeMax_x = value;
                if (m_ScrnFlg == SCRN_MAX)
                {
                    Size = new System.Drawing.Size(value, m_WindowSizeMax_y);
                }
            }
        }

        /// <summary>
        /// 最大化時の縦幅の大きさ
        /// </summary>
        public int WindowSizeMax_y
        {
            get { return m_WindowSizeMax_y; }
            set
            {
                // Same store-then-apply-if-maximized pattern as WindowSizeMax_x.
                m_WindowSizeMax_y = value;
                if (m_ScrnFlg == SCRN_MAX)
                {
                    Size = new System.Drawing.Size(m_WindowSizeMax_x, value);
                }
            }
        }

        /// <summary>
        /// 画面状態の通常・最大をするフラグ
        /// </summary>
        public int ScrnFlg
        {
            get { return m_ScrnFlg; }
            // Setting the flag directly neither moves nor resizes the window. The setters and
            // handlers compare it only against SCRN_NORMAL (1) and SCRN_MAX (2).
            set { m_ScrnFlg = value; }
        }

        /// <summary>
        /// 最大化モードを設定
        /// </summary>
        public CustomCloseButton MaxButton
        {
            // Only the field reference is replaced; this setter does not add the new button to
            // Controls or attach m_btnMax_Click to it.
            set { m_btnMax = value; }
            get { return m_btnMax; }

        }

        /// <summary>
        /// 最小化モードを設定
        /// </summary>
        public CustomCloseButton MinButton
        {
            // As with MaxButton, this only swaps the reference; layout code below positions
            // whatever button is stored here.
            set { m_btnMin = value; }
            get { return m_btnMin; }

        }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SaMainBaseDialog()
        {
            // The designer controls must exist before anything below touches BtnClose or the
            // menus.
            InitializeComponent();
            DialogId = "MAIN";
            // SaPlatform can be null on this path (for example in the designer), so registering as
            // the platform's main form is conditional.
            if (SaPlatform != null)
            {
                SaPlatform.SaMainForm = this;
            }
            // The base close button and the native control box are both hidden, leaving the custom
            // minimize/maximize buttons as the only caption controls.
            BtnClose.Visible = false;
            this.ControlBox = false;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="events">イベントコレクション</param>
        /// <param name="platform">プラットフォーム(固有の項目)</param>
        /// <param name="menu">メニュー情報</param>
        public SaMainBaseDialog(EventCollection events, Platform platform, MenuInfo menu) : base(events, platform, menu)
        {
            // InitDialog relies on the buttons and menu items, so it has to run after
            // InitializeComponent.
            InitializeComponent();
            BtnClose.Visible = false;

            //ダイアログ初期化処理
            InitDialog();
            // Index 2 is the normal-mode maximize icon, the same one m_btnMax_Click_Normal sets;
            // maximized mode uses 1.
            m_btnMax.ImageIndex = 2;
            // SystemEvents is static, so this subscription holds a reference to the form until
            // Dispose removes it.
            Microsoft.Win32.SystemEvents.DisplaySettingsChanged += new EventHandler(OnDisplaySettingChanged);
            DialogId = "MAIN";
            SaPlatform.SaMainForm = this;
            // The base icon label is hidden; the m_RendalorIcon label added by the designer is
            // shown in its place.
            m_lblIcon.Visible = false;
        }
        #endregion
        #region 後始理
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing a newly created delegate works because delegate equality compares the
                // target and the method. Without this removal the static event would keep the
                // disposed form reachable.
                Microsoft.Win32.SystemEvents.DisplaySettingsChanged -= new EventHandler(OnDisplaySettingChanged);
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SaMainBaseDialog));
            this.m_btnMax = new CustomCloseButton();
            this.m_IconList = new System.Windows.Forms.ImageList(this.components);
            this.m_btnMin = new CustomCloseButton();
            this.m_TitleMenu = new ContextMenu();
            this.m_MenuMove = new MenuItem();
            this.m_MenuSize = new MenuItem();
            this.m_MenuMin = new MenuItem();
            this.m_MenuMax = new MenuItem();
            this.m_RendalorIcon = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.m_lblIcon.Name = "m_lblIcon";
            // 
            // m_btnMax
            // 
            this.m_btnMax.BackColor = System.Drawing.Color.Gainsboro;
            this.m_btnMax.ImageIndex = 2;
            this.m_btnMax.ImageList = this.m_IconList;
            this.m_btnMax.Location = new System.Drawing.Point(836, 6);
            this.m_btnMax.Name = "m_btnMax";
            this.m_btnMax.Size = new System.Drawing.Size(16, 16);
            this.m_btnMax.TabIndex = 6;
            this.m_btnMax.TabStop = false;
            this.m_btnMax.Click += new EventHandler(this.m_btnMax_Click);
            // 
            // m_IconList
            // 
            this.m_IconList.ImageSize = new System.Drawing.Size(16, 16);
            this.m_IconList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_IconList.ImageStream")));
            this.m_IconList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // m_btnMin
            // 
            this.m_btnMin.BackColor = System.Drawing.Color.Gainsboro;
            this.m_btnMin.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.m_btnMin.ImageIndex = 0;
            this.m_btnMin.ImageList = this.m_IconList;
            this.m_btnMin.Location = new System.Drawing.Point(820, 6);
            this.m_btnMin.Name = "m_btnMin";
            this.m_btnMin.Size = new System.Drawing.Size(16, 16);
            this.m_btnMin.TabIndex = 7;
            this.m_btnMin.TabStop = false;
            this.m_btnMin.Click += new EventHandler(this.m_btnMin_Click);
            // 
            // m_TitleMenu
            // 
            this.m_TitleMenu.MenuItems.AddRange(new MenuItem[] {
            this.m_MenuMove,
            this.m_MenuSize,
            this.m_MenuMin,
            this.m_MenuMax});
            // 
            // MenuMove
            // 
            this.m_MenuMove.Index = 0;
            this.m_MenuMove.Text = "Move";
            // 
            // MenuSize
            // 
            this.m_MenuSize.Index = 1;
            this.m_MenuSize.Text = "Size";
            // 
            // MenuMin
            // 
            this.m_MenuMin.Index = 2;
            this.m_MenuMin.Text = "Minimize";
            this.m_MenuMin.Click += new EventHandler(this.m_MenuMin_Click);
            // 
            // MenuMax
            // 
            this.m_MenuMax.Index = 3;
            this.m_MenuMax.Text = "Maximize";
            this.m_MenuMax.Click += new EventHandler(this.m_MenuMax_Click);
			// 
			// RendalorIcon
			// 
			this.m_RendalorIcon.BackColor = System.Drawing.Color.Black;
			this.m_RendalorIcon.Image = ((System.Drawing.Image)(resources.GetObject("m_RendalorIcon.Image")));
			this.m_RendalorIcon.Location = new System.Drawing.Point(4, 4);
			this.m_RendalorIcon.Name = "m_RendalorIcon";
			this.m_RendalorIcon.Size = new System.Drawing.Size(20, 21);
			this.m_RendalorIcon.TabIndex = 20;

            // 
            // SaMainBaseDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(858, 768);
            this.Controls.Add(this.m_RendalorIcon);
            this.Controls.Add(this.m_btnMin);
            this.Controls.Add(this.m_btnMax);
            this.Name = "SaMainBaseDialog";
            this.Tag = "0";
            this.Resize += new EventHandler(this.SaMainBaseDialog_Resize);
            this.Load += new EventHandler(this.SaMainBaseDialog_Load);
            this.Move += new EventHandler(this.SaMainBaseDialog_Move);
            this.Controls.SetChildIndex(this.m_lblIcon, 0);
            this.Controls.SetChildIndex(this.m_btnMax, 0);
            this.Controls.SetChildIndex(this.m_btnMin, 0);
			this.Controls.SetChildIndex(this.m_RendalorIcon, 0);
			this.ResumeLayout(false);
        }
		#endregion

		#region ダイアログのイベント処理

		/// <summary>
		/// ダイアログが閉じられるとき
		/// </summary>
		/// <param name="e">e</param>
		protected override void OnClosing(CancelEventArgs e)
        {
            // Cancel is set explicitly both ways, so the decision of IsDialogCloseOk replaces any
            // earlier value.
            if (IsDialogCloseOk())
            {
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }

            // The base runs after Cancel is set, so its handlers see the final decision.
            base.OnClosing(e);
        }

        /// <summary>
        /// ダイアログ終了判定
        /// </summary>
        /// <returns>ダイアログを閉じてもよいか</returns>
        protected override bool IsDialogCloseOk()
        {
            // Closing is allowed by default and is vetoed only in the one case below.
            bool bClose = true;

            //CONFIG以外で、アプリケーションマネージャの状態が0かつ、アプリの状態が終了以外の場合
            if (SaPlatform.AppInfo.ShortName != "CONFIG" && SaPlatform.AppMgrStat == 0 && SaPlatform.SaRunStatus != RunStatus.SHUTDOWN)
            {
                // Example: with ShortName "CONFIG" the window always closes. For any other app,
                // closing is refused while AppMgrStat is 0 and the run status is not SHUTDOWN.
                bClose = false;
            }

            return bClose;
        }

        /// <summary>
        /// ダイアログの初期化処理
        /// </summary>
        protected virtual void InitDialog()
        {
            //オーナーをメインダイアログに設定
            Owner = SaPlatform;

            // ウィンドウ位置を初期化
            m_WindowLocation_x = 0;
            // Both the normal and maximized rectangles start at the origin, so until callers set
            // them, maximize only changes the size, if at all.
            m_WindowLocation_y = 0;
            m_WindowLocationMax_x = 0;
            m_WindowLocationMax_y = 0;

			// All four sizes start at 858×768, so maximize and restore initially produce the same
			// size.
			m_WindowSize_x = 858;
			m_WindowSize_y = 768;
			m_WindowSizeMax_x = 858;
			m_WindowSizeMax_y = 768;

            // The fields were written directly rather than through the properties, so the geometry
            // is applied here once.
            Location = new System.Drawing.Point(m_WindowLocation_x, m_WindowLocation_y);
            Size = new System.Drawing.Size(m_WindowSize_x, m_WindowSize_y);
            // The platform's WindowState drives the OnSizeChanged branches, so it is reset to
            // Normal together with the flag.
            SaPlatform.WindowState = FormWindowState.Normal;
            // Set after Location and Size, so the Move and SizeChanged events raised by those
            // assignments run while the flag still holds its previous value.
            m_ScrnFlg = SCRN_NORMAL;
            
            //最大化と最小化のボタンの位置を設定
            m_btnMax.Left = this.Width - 22;
            // The buttons are anchored to the right edge by hand. Example: width 858 gives
            // maximize at 836 and minimize at 820, the same positions as in the designer.
            m_btnMin.Left = this.Width - 38;

            //システムメニューの状態を設定
            m_MenuMove.Visible = true;
            // Move and Size entries are shown only in normal mode; maximized and minimized states
            // hide them.
            m_MenuSize.Visible = true;
            m_MenuMin.Text = "Minimize";
            m_MenuMax.Text = "Maximize";

			// The border is laid out only after the final width has been set.
			BorderSet();
			WindowNonActiveView();
        }

		/// <summary>
		/// 枠の色参照先及びビューの枠線を指定された色に指定する
		/// </summary>
		private void BorderSet()
		{
			// The border is inset 2 px on each side. Example: Left 0 and Width 858 give
			// BorderLine.Left 2 and Width 854.
			BorderLine.Left = this.Left + 2;
			BorderLine.Width = this.Width - 4;
		}
		#endregion

		#region 内部クラスのイベント処理

		/// <summary>
		/// 最小化ボタンを押したとき、ウィンドウを最小化する
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">e</param>
		protected virtual void m_btnMin_Click(object sender, System.EventArgs e)
        {
            // 通常表示になっていたら、リストア時に座標を指定するためのフラグを立てる
            if (m_ScrnFlg == SCRN_NORMAL)
            {
                // The position is saved only from normal mode; OnSizeChangedNormal uses this flag
                // to put the window back once on restore. When minimizing from maximized mode
                // nothing is saved, so the window returns via the max path instead.
                m_ScrnRstrFlg = true;
                m_WindowLocation_y = this.Top;
                m_WindowLocation_x = this.Left;
            }
            // It is the platform, not this form, that is minimized; OnSizeChanged reads
            // SaPlatform.WindowState to choose its branch.
            SaPlatform.WindowState = FormWindowState.Minimized;
            // Focus is moved to the next control so that the clicked button does not keep it.
            this.SelectNextControl(this.ActiveControl, true, true, true, true);

            //アプリケーションの最小化をHUBconfigへ送信
            SaPlatform.SaWndStatMgr.SendAppMinimum();
        }

        /// <summary>
        /// 最大化ボタンを押したとき、ウィンドウを最大化する
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">e</param>
        protected virtual void m_btnMax_Click(object sender, System.EventArgs e)
        {
			//通常→最大
			if (m_ScrnFlg == SCRN_NORMAL)
			{
                // 座標を登録
                m_WindowLocation_y = this.Top;
                // The current normal position is captured before switching, so
                // m_btnMax_Click_Normal can return the window to it.
                m_WindowLocation_x = this.Left;
                
                //最大化にする処理
                m_btnMax_Click_Max();
			}
			else
			{
                //通常サイズにする処理
                m_btnMax_Click_Normal();
            }
            // As in the minimize handler, focus moves on to the next control after the toggle.
            this.SelectNextControl(this.ActiveControl, true, true, true, true);
        }
        #endregion

        #region 内部メソッド

        /// <summary>
        /// ウィンドウを最大化にする
        /// </summary>
        protected virtual void m_btnMax_Click_Max()
        {
            // The flag is set before Location and Size so that the Move and SizeChanged events
            // those assignments raise see maximized mode. The nested call from OnSizeChanged sets
            // identical values, so it raises no further size change.
            m_ScrnFlg = SCRN_MAX;

            Location = new System.Drawing.Point(m_WindowLocationMax_x, m_WindowLocationMax_y);
            Size = new System.Drawing.Size(m_WindowSizeMax_x, m_WindowSizeMax_y);

            //最大化と最小化のボタンの位置を設定
            m_btnMax.Left = this.Width - 22;
            // The buttons are repositioned against the new width; the border width uses the same 4
            // px inset as BorderSet.
            m_btnMin.Left = this.Width - 38;
            BorderLine.Width = this.Width - 4;

            //システムメニューの状態を設定
            m_MenuMove.Visible = false;
            // Move and Size are hidden while maximized, and the maximize entry becomes "Restore",
            // so the same handler toggles back.
            m_MenuSize.Visible = false;
            m_MenuMin.Text = "Minimize";
            m_MenuMax.Text = "Restore";

            //最大化のアイコン・最小化のアイコンに変更
            m_btnMax.ImageIndex = 1;
        }

        /// <summary>
        /// ウィンドウを通常サイズにする
        /// </summary>
        protected virtual void m_btnMax_Click_Normal()
        {
            // Normal mode must be set before Location changes; otherwise the Move handler would
            // snap the window back to the maximized rectangle.
            m_ScrnFlg = SCRN_NORMAL;

            Location = new System.Drawing.Point(m_WindowLocation_x, m_WindowLocation_y);
            Size = new System.Drawing.Size(m_WindowSize_x, m_WindowSize_y);
			//最大化と最小化のボタンの位置を設定
			m_btnMax.Left = this.Width - 22;
            m_btnMin.Left = this.Width - 38;
            BorderLine.Width = this.Width - 4;

			// The platform is also reset to Normal, so the next OnSizeChanged takes the
			// normal-restore branch.
			SaPlatform.WindowState = FormWindowState.Normal;

            //システムメニューの状態を設定
            m_MenuMove.Visible = true;
            // The full system menu comes back in normal mode.
            m_MenuSize.Visible = true;
            m_MenuMin.Text = "Minimize";
            m_MenuMax.Text = "Maximize";

            //最大化のアイコン・最小化のアイコンに変更
            m_btnMax.ImageIndex = 2;
        }


        /// <summary>
        /// 画面位置が移動したときの処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">e</param>
        protected virtual void SaMainBaseDialog_Move(object sender, System.EventArgs e)
        {
            // いなければ何も行わない
            if (SaPlatform == null)
            {
                // SaPlatform is null during early construction and in the designer; this handler
                // does nothing then.
                return;
            }

            // In maximized mode any move, such as dragging the title area, is undone by snapping
            // the window back to the stored maximized rectangle. Re-assigning equal values raises
            // no further move, so this does not loop.
            if (m_ScrnFlg == SCRN_MAX)
            {
                this.Left = m_WindowLocationMax_x;
                this.Top = m_WindowLocationMax_y;
                this.Width = m_WindowSizeMax_x;
                this.Height = m_WindowSizeMax_y;
            }
        }
		
		/// <summary>
		/// ウィンドウサイズが変わったときの処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">e</param>
		protected virtual void SaMainBaseDialog_Resize(object sender, System.EventArgs e)
		{
		}

        /// <summary>
        /// 最小化メニューをクリック時の処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">e</param>
        protected virtual void m_MenuMin_Click(object sender, System.EventArgs e)
        {
            // The menu reuses the button handler, so both paths save the position and notify the
            // platform in the same way.
            m_btnMin_Click(sender, e);
        }

        /// <summary>
        /// 最大化メニューをクリック時の処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">e</param>
        protected virtual void m_MenuMax_Click(object sender, System.EventArgs e)
        {
            // Delegates to the button handler, which toggles between maximized and normal modes.
            m_btnMax_Click(sender, e);
        }

        /// <summary>
        /// フォーム上にカーソルがある状態で右マウスクリック時の処理
        /// </summary>
        /// <param name="e">イベント</param>
        protected override void MouseRightDown(MouseEventArgs e)
        {
            // The click coordinates are relative to the form, so the menu opens where the right
            // button was pressed.
            m_TitleMenu.Show(this, new Point(e.X, e.Y));
        }

        /// <summary>
        /// ウィンドウサイズが変わったときの処理
        /// </summary>
        /// <param name="e">e</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            // The base runs first; the layout below depends on the size it has just applied.
            base.OnSizeChanged(e);

            // Size changes can fire before the menu items exist or without a platform; both are
            // needed by the branches below.
            if (m_MenuMove != null && SaPlatform != null)
            {
                // Decision table: platform Normal with the normal flag restores the normal layout,
                // and platform Normal with the max flag reapplies the maximized rectangle. Any
                // other state except Maximized, such as Minimized, sets the minimized menu state.
                // Platform Maximized does nothing here.
                if (SaPlatform.WindowState == FormWindowState.Normal && m_ScrnFlg == SCRN_NORMAL)
                {
                    //最小化→通常
                    OnSizeChangedNormal();
                }
                else if (SaPlatform.WindowState == FormWindowState.Normal && m_ScrnFlg == SCRN_MAX)
                {
                    // 最大化
                    m_btnMax_Click_Max();
                }
                else if (SaPlatform.WindowState != FormWindowState.Maximized)
                {
                    // 最小化
                    //システムメニューの状態を設定
                    m_MenuMove.Visible = false;
                    // While minimized the menu offers "Restore" on the minimize entry, and Move
                    // and Size are hidden.
                    m_MenuSize.Visible = false;
                    m_MenuMin.Text = "Restore";
                    m_MenuMax.Text = "Maximize";

                    // どのボタンも押せないようにして、タイトルも無しに
                    this.ControlBox = false;
                    // The border and control box are removed while minimized; the title text is
                    // still set so that the minimized window keeps its caption.
                    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                    this.Text = TitleString;
                }
            }

            // This notification reads this form's own WindowState, not the platform's. Any
            // exception from the delegate is logged rather than allowed to escape the size-change
            // event.
            try
            {
                // The delegate is optional; if none is registered, no notification is sent.
                if (SaEvents != null && SaEvents.ChildDialog != null)
                {
                    if (WindowState == FormWindowState.Maximized || WindowState == FormWindowState.Normal)
                    {
                        // Maximized or Normal reports true (visible) to the child dialogs,
                        // Minimized reports false, and no other state sends anything.
                        SaEvents.ChildDialog(true);
                    }
                    else if (WindowState == FormWindowState.Minimized)
                    {
                        SaEvents.ChildDialog(false);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The message is prefixed with the method name so the log entry can be traced back
                // here.
                LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.Dialog, this.ToString(), "OnSizeChanged -> " + ex.Message);
            }
        }

        /// <summary>
        /// フォーム最小化されていた場合のサイズ変更時に通常画面サイズ位置に設定
        /// </summary>
        protected virtual void OnSizeChangedNormal()
        {

            // Only the size is restored unconditionally; the location is restored further down,
            // and only when a minimize from normal mode saved it.
            Size = new System.Drawing.Size(m_WindowSize_x, m_WindowSize_y);

            //最大化と最小化のボタンの位置を設定
            m_btnMax.Left = this.Width - 22;
            // Same right-edge offsets as InitDialog (22 and 38 px).
            m_btnMin.Left = this.Width - 38;

            //システムメニューの状態を設定
            m_MenuMove.Visible = true;
            // The normal-mode menu is restored, undoing the minimized state set in OnSizeChanged.
            m_MenuSize.Visible = true;
            m_MenuMin.Text = "Minimize";
            m_MenuMax.Text = "Maximize";

            // タイトル文字列を設定
            if 
                (TitleString.Length > 0)
            {
                // An empty TitleString leaves the current caption unchanged.
                this.Text = TitleString;
            }
            // The saved position is applied once, then the flag is cleared so later size changes
            // in normal mode do not move the window back.
            if (m_ScrnRstrFlg == true)
            {
                Location = new System.Drawing.Point(m_WindowLocation_x, m_WindowLocation_y);
                m_ScrnRstrFlg = false;
            }
        }

        /// <summary>
        /// ウィンドウ状態切替処理
        /// </summary>
        /// <param name="WndStat">切替状態文字列[INACT/ACT/MIN]</param>
        protected override void WindowStatusControl(String WndStat)
        {
            //基本ウィンドウの実装を行う
            base.WindowStatusControl(WndStat);

            // The base handling runs first; the state changes below go through InvokeIfRequired
            // because they touch the form and the platform.
            InvokeExtentions.InvokeIfRequired(this, () =>
            {
                //アクティブ化設定時
                if (WndStat.CompareTo("ACT") == 0)
                {
                    //アプリがバックグラウンドにある場合はアクティブ化を行う
                    Show();
                    // "ACT" shows the form and sets the platform to Normal, which leads
                    // OnSizeChanged into its restore branch.
                    SaPlatform.WindowState = FormWindowState.Normal;
                }
                //非アクティブ化設定時
                else if (WndStat.CompareTo("INACT") == 0)
                {
                    // "INACT" only records the mode on the platform and does not change the
                    // window's geometry.
                    SaPlatform.SaWndStatMode = WndStatMode.INACT;
                }
                //最小化設定時
                else if (WndStat.CompareTo("MIN") == 0)
                {
                    //最小化処理を実行
                    m_btnMin_Click(null, null);
                }
                // Strings are matched exactly with CompareTo; "MIN" reuses the minimize button
                // logic with null arguments, which that handler does not read, and any other value
                // has no effect.
                return;
            });
        }

        /// <summary>
        /// ダイアログロードイベント処理
        /// </summary>
        /// <param name="sender">送信ｵﾌﾞｼﾞｪｸﾄ</param>
        /// <param name="e">e</param>
        protected virtual void SaMainBaseDialog_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// アプリ有効状態変更イベントを受けるイベント
        /// </summary>
        /// <param name="bEnabled">true:有効</param>
        protected override void OnAppEnableChangeEvent(bool bEnabled)
        {
            // The base handling runs first, then the form is re-enabled asynchronously through
            // BeginInvokeIfRequired.
            base.OnAppEnableChangeEvent(bEnabled);

            InvokeExtentions.BeginInvokeIfRequired(this, () =>
            {
                //コントロールを有効状態にする
                this.Enabled = true;
                // Enabled is set to true whatever value bEnabled holds.
                return;
            });
        }

        /// <summary>
        /// ディスプレイ設定が変わったときの処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">e</param>
        protected virtual void OnDisplaySettingChanged(object sender, System.EventArgs e)
        {
            // The saved normal position is reapplied in either mode. In maximized mode, this
            // assignment raises Move, and the Move handler then pins the window to the maximized
            // rectangle.
            Location = new System.Drawing.Point(m_WindowLocation_x, m_WindowLocation_y);
            // The fields are overwritten with the Location that results after that assignment and
            // any Move handling it triggered.
            m_WindowLocation_x = Location.X;
            m_WindowLocation_y = Location.Y;
            // The size is taken from whichever rectangle matches the current mode; with any other
            // flag value the size is left as it is.
            if (m_ScrnFlg == SCRN_NORMAL)
            {
                Size = new System.Drawing.Size(m_WindowSize_x, m_WindowSize_y);
            }
            else if (m_ScrnFlg == SCRN_MAX)
            {
                Size = new System.Drawing.Size(m_WindowSizeMax_x, m_WindowSizeMax_y);
            }
        }
        #endregion
    }
}
