/*
 * Runs a fixed-size, borderless side window that shows one page of eight function keys at a time
 * and owns a sub-menu window that mirrors the same page. The per-page button data lives in an
 * array of MenuInfo_AppMgr, and m_PageNo (1-based) selects which entry LoadMenu pushes to both the
 * button control and the sub-menu. F1–F8 go through a visibility and disable check on the current
 * page and then to the stored callback with the page number and a 0-based button index.
 * Shift+F1–F8 are forwarded to the sub-menu's card buttons, whose own callback is routed back into
 * the same callback path. SetCallbackFunc must be called before any key press reaches the caller.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;

using AppMainPlatform;

namespace AppMgr
{
    /// <summary>
    /// LaunchMenu の概要の説明です。
    /// </summary>
    public sealed class LaunchMenu : Form
    {
        /// <summary>
        /// Windows virtual-key codes passed to GetKeyState (Ctrl 17, Alt 18, Left 37, Up 38, Right
        /// 39), plus Push, the bit mask tested on each returned state to mean "held down".
        /// </summary>
        public enum KeyCodeStatus : short
        {
            /// <summary>
            /// The members are not in numeric order; only their values matter, because each is cast
            /// to int before use.
            /// </summary>
            Control = 17,
            Alt = 18,
            Up = 38,
            Left = 37,
            Right = 39,
            Push = 128,
        };
        /// <summary>
        /// Reads the live keyboard state, so ProcessDialogKey can see modifier and arrow keys that
        /// are held but not part of keyData.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "GetKeyState", SetLastError = false, CharSet = CharSet.Auto)]
        public static extern short GetKeyState(int key);
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Shared application instance, taken once in the constructor.
        /// </summary>
        AppMgrMain m_Main;

        /// <summary>
        /// Shows the eight keys of the current page; LoadMenu sets its contents.
        /// </summary>
        private FunctionButtonControl m_FunctionButtonControl;
        /// <summary>
        /// One entry per page, indexed by page number minus one; its length can differ from
        /// m_PageMax after LaunchMenuPageMax is set.
        /// </summary>
        private MenuInfo_AppMgr[] m_MenumInfoarray = null;
        /// <summary>
        /// Bundles this form's key, dialog-key and wheel handlers so the button control created in
        /// the constructor receives them.
        /// </summary>
        private EventCollection m_Events;
        /// <summary>
        /// Called as (page, 0-based button index) for main and sub-menu buttons alike; a null value
        /// makes every button press do nothing.
        /// </summary>
        public LaunchCallbackDelegate m_CallbackFunc;
        private LaunchSubMenu m_LaunchSubMenu;
        private String m_Title;
        /// <summary>
        /// Current page, 1-based; every access to the array subtracts one.
        /// </summary>
        private int m_PageNo = 1;
        private int m_PageMax = 1;
        /// <summary>
        /// Kept in fields so OnDisplaySettingsChanged can restore the same size and position.
        /// </summary>
        private System.Drawing.Size m_MenuSize = new System.Drawing.Size(104, 533);
        private Point m_MenuPos = new Point(696, 0);
        /// <summary>
        /// A PageMax of 0 gives an empty array, in which case the button checks and LoadNextMenu do
        /// nothing. The sub-menu is created first because the SetCallbackFunc and Visible paths
        /// assume it exists.
        /// </summary>
        public LaunchMenu(String AppName, String Title, int PageMax)
        {
            m_Main = AppMgrMain.GetInstance();
            m_Title = Title;
            m_Events = new EventCollection();
            m_Events.KeyEvent = this.LaunchMenu_KeyDown;
            m_Events.DialogKeyDelegate = new ProcessDialogKeyDelegate(this.ProcessDialogKey);
            m_Events.WheelEvent = new System.Windows.Forms.MouseEventHandler(this.Form1_MouseWheel);
            m_LaunchSubMenu = new LaunchSubMenu(AppName, m_Title, PageMax, this);
            this.AddOwnedForm(m_LaunchSubMenu);

            // Size and Location are set again after this call, so the fields decide the final
            // geometry and not the designer values.
            InitializeComponent();

            // Subscribes to a static system event, which keeps a reference to this form for as
            // long as the subscription exists.
            Microsoft.Win32.SystemEvents.DisplaySettingsChanged += new EventHandler(OnDisplaySettingsChanged);
            Size = m_MenuSize;
            Location = m_MenuPos;
            m_FunctionButtonControl = new FunctionButtonControl(m_Events, this);
            m_FunctionButtonControl.TabStop = false;
            this.Controls.Add(m_FunctionButtonControl);
            this.m_FunctionButtonControl.strTitle = AppName;
            m_PageMax = PageMax;
            // Pages are numbered 1 to PageMax when each MenuInfo_AppMgr is built, for example
            // PageMax 3 gives entries for pages 1, 2 and 3.
            m_MenumInfoarray = new MenuInfo_AppMgr[PageMax];
            for(int i=0; i<PageMax; i++){
                m_MenumInfoarray[i] = new MenuInfo_AppMgr(Title, (i+1), PageMax);
            }
        }
        /// <summary>
        /// Drops the system close command (SC_CLOSE under WM_SYSCOMMAND), so the window menu or
        /// Alt+F4 cannot close the form; every other message goes to the base handler.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            const long SC_CLOSE = 0xF060;
            const long WM_SYSCOMMAND = 0x0112;
            if ((m.Msg != WM_SYSCOMMAND) || (m.WParam.ToInt32() != SC_CLOSE))
                base.WndProc(ref m);
        }
        /// <summary>
        /// The sub-menu is terminated before this form's own resources are released.
        /// </summary>
        public void Terminate(bool disposing)
        {
            m_LaunchSubMenu.Terminate( disposing );
            LaunchMenuDispose( disposing );
            if (disposing)
                GC.SuppressFinalize(this);
        }
        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        private void LaunchMenuDispose(bool disposing)
        {
            if (disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Runs only if Terminate(true) did not suppress finalization.
        /// </summary>
        ~LaunchMenu()
        {
            this.Dispose(false);
        }
        #region Windows フォーム デザイナで生成されたコード 
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.AutoScale = false;
            this.AutoScaleBaseSize = new System.Drawing.Size(10, 21);
            this.BackColor = Color.Black;
            this.ClientSize = new System.Drawing.Size(104, 533);
            this.ControlBox = false;
            this.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.ForeColor = Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Location = new Point(696, 0);
            this.Name = "LaunchMenu";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Application Switch";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LaunchMenu_KeyDown);
            this.VisibleChanged += new System.EventHandler(this.LaunchMenu_VisibleChanged);
        }
        #endregion
        /// <summary>
        /// The sub-menu does not get the caller's delegate directly: its presses go to
        /// FunctionButton_Control, which reads m_CallbackFunc when the press happens, so a later
        /// SetCallbackFunc also takes effect for the sub-menu.
        /// </summary>
        public void SetCallbackFunc(LaunchCallbackDelegate func)
        {
            m_CallbackFunc = func;
            m_LaunchSubMenu.SetCallbackFunc(new LaunchSubCallbackDelegate(this.FunctionButton_Control));
        }
        /// <summary>
        /// Ctrl+Alt with Up, Right or Left is detected from GetKeyState rather than from keyData,
        /// and the key is consumed by returning true. Up is tested first, then Right, then Left, so
        /// only one of them is handled per call.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            short key;      //'キーが押されている状況を調査
            short val;

            // The Ctrl state is read once and reused for each arrow test below.
            key = GetKeyState((int)KeyCodeStatus.Control);
            //Alt check
            val = GetKeyState((int)KeyCodeStatus.Alt);
            //'Up Arrow-----------------------------------------------------------
            if ((val & (int)KeyCodeStatus.Push) == (int)KeyCodeStatus.Push)
            {
                val = GetKeyState((int)KeyCodeStatus.Up);
                if ((val & (int)KeyCodeStatus.Push) == (int)KeyCodeStatus.Push)
                {
                    if ((key & (int)KeyCodeStatus.Push) == (int)KeyCodeStatus.Push)
                    {
                        // ControlAltKeyHandler matches no key, so the effect here is only that the
                        // combination is swallowed.
                        ControlAltKeyHandler(Keys.Up);
                        return true;
                    }
                }
                //'Right Arrow-----------------------------------------------------------
                val = GetKeyState((int)KeyCodeStatus.Right);
                if ((val & (int)KeyCodeStatus.Push) == (int)KeyCodeStatus.Push)
                {
                    if ((key & (int)KeyCodeStatus.Push) == (int)KeyCodeStatus.Push)
                    {
                        ControlAltKeyHandler(Keys.Right);
                        return true;
                    }
                }
                //'Left Arrow------------------------------------------------------------
                val = GetKeyState((int)KeyCodeStatus.Left);
                if ((val & (int)KeyCodeStatus.Push) == (int)KeyCodeStatus.Push)
                {
                    if ((key & (int)KeyCodeStatus.Push) == (int)KeyCodeStatus.Push)
                    {
                        ControlAltKeyHandler(Keys.Left);
                        return true;
                    }
                }
            }
            try
            {
                new ViewMsg();
                switch (keyData)
                {
                    // Enter is consumed so the dialog default behaviour does not run on this form.
                    case Keys.Return:
                        return true;
                    default:
                        return base.ProcessDialogKey(keyData);
                }
            }
            catch (Exception)
            {
                // Any exception in this block reports the key as unhandled.
                return false;
            }
        }
        /// <summary>
        /// Dispatches by modifier set: Ctrl+Shift, Ctrl+Alt and Ctrl alone each go to their own
        /// handler; Shift without Ctrl (with or without Alt) goes to ShiftKeyHandler; no Ctrl and
        /// no Shift (Alt alone included) goes to OtherKeyHandler. Ctrl+Shift+Alt matches no branch
        /// and is ignored.
        /// </summary>
        public void LaunchMenu_KeyDown(object sender, System.Windows.Forms.KeyEventArgs eventArg)
        {
            if (eventArg.Control)
            {
                if ((eventArg.Shift) && (!eventArg.Alt))
                {
                    ControlShiftKeyHandler(eventArg.KeyCode);
                    return;
                }
                else if ((!eventArg.Shift) && (eventArg.Alt))
                {
                    ControlAltKeyHandler(eventArg.KeyCode);
                    return;
                }
                else if ((!eventArg.Shift) && (!eventArg.Alt))
                {
                    ControlOnlyKeyHandler(eventArg.KeyCode);
                    return;
                }
            }
            else if ((!eventArg.Control) && (eventArg.Shift))
            {
                ShiftKeyHandler(eventArg.KeyCode);
                return;
            }
            else
            {
                OtherKeyHandler(eventArg.KeyCode);
                return;
            }
        }
        /// <summary>
        /// Matches no key; it always returns true.
        /// </summary>
        private bool ControlShiftKeyHandler(Keys key)
        {
            switch (key)
            {
                default:
                    break;
            }
            return true;
        }
        /// <summary>
        /// Matches no key; it always returns true, which ProcessDialogKey relies on only by
        /// returning true itself.
        /// </summary>
        private bool ControlAltKeyHandler(Keys key)
        {
            switch (key)
            {
                default:
                    break;
            }
            return true;
        }
        /// <summary>
        /// Matches no key; it always returns true.
        /// </summary>
        private bool ControlOnlyKeyHandler(Keys key)
        {
            switch (key)
            {
                default:
                    break;
            }
            return true;
        }
        /// <summary>
        /// Maps Shift+F1–F8 to the sub-menu's card buttons 1–8; other keys do nothing. The result
        /// is always true.
        /// </summary>
        private bool ShiftKeyHandler(Keys key)
        {
            bool bTerm = true;
            switch (key)
            {
                case Keys.F1:
                    m_LaunchSubMenu.CardButton1_Click();
                    break;
                case Keys.F2:
                    m_LaunchSubMenu.CardButton2_Click();
                    break;
                case Keys.F3:
                    m_LaunchSubMenu.CardButton3_Click();
                    break;
                case Keys.F4:
                    m_LaunchSubMenu.CardButton4_Click();
                    break;
                case Keys.F5:
                    m_LaunchSubMenu.CardButton5_Click();
                    break;
                case Keys.F6:
                    m_LaunchSubMenu.CardButton6_Click();
                    break;
                case Keys.F7:
                    m_LaunchSubMenu.CardButton7_Click();
                    break;
                case Keys.F8:
                    m_LaunchSubMenu.CardButton8_Click();
                    break;
                default:
                    break;
            }
            return bTerm;
        }

        /// <summary>
        /// Maps F1–F8 to function buttons 1–8 of the current page; other keys do nothing. The
        /// result is always true.
        /// </summary>
        private bool OtherKeyHandler(Keys key)
        {
            bool bTerm = true;
            switch (key){
                case Keys.F1:
                    FunctionButton1_Click();
                    break;
                case Keys.F2:
                    FunctionButton2_Click();
                    break;
                case Keys.F3:
                    FunctionButton3_Click();
                    break;
                case Keys.F4:
                    FunctionButton4_Click();
                    break;
                case Keys.F5:
                    FunctionButton5_Click();
                    break;
                case Keys.F6:
                    FunctionButton6_Click();
                    break;
                case Keys.F7:
                    FunctionButton7_Click();
                    break;
                case Keys.F8:
                    FunctionButton8_Click();
                    break;
                default :
                    break;
            }
            return bTerm;
        }

        /// <summary>
        /// Returns true only when the button at index val on the current page is visible and not
        /// disabled; with no pages it returns false before indexing the array.
        /// </summary>
        private bool CheckButton_Click(long val)
        {
            if(m_PageMax == 0) return false;
            bool bvisible = m_MenumInfoarray[m_PageNo-1].GetButtonVisible(val);
            bool bdisable = m_MenumInfoarray[m_PageNo-1].GetButtonDisable(val);

            // 見えない || 無効なら抜ける
            if( !bvisible || bdisable )
                return false;
            return true;
        }

        private void Form1_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs eventArg)
        {
        }
        /// <summary>
        /// Updates the main keys and the sub-menu from the same page object so both show the same
        /// labels and states.
        /// </summary>
        private void LoadMenu(MenuInfo_AppMgr menu)
        {
            m_FunctionButtonControl.SetMenu(menu);
            m_LaunchSubMenu.LoadMenu( menu );
        }
        private void ShowMenu()
        {
            // Reloads the current page, not the page just edited, so a change to another page only
            // shows when that page is loaded.
            // From another thread the keys are redrawn on the launcher's own thread without waiting for it
            // (it may be waiting for this caller: the configuration's load, unload or position change).
            if (InvokeRequired) { BeginInvoke(new MethodInvoker(ShowMenu)); return; }
            LoadMenu( m_MenumInfoarray[m_PageNo-1] );
        }
        /// <summary>
        /// With an empty array nothing changes, not even m_PageNo.
        /// </summary>
        public void SetTopMenu()
        {
            if( 1 <= m_MenumInfoarray.Length )
            {
                LoadMenu( m_MenumInfoarray[0] );
                m_PageNo = 1;
            }
        }
        /// <summary>
        /// Advances one page and wraps, for example with m_PageMax 3 the pages go 1, 2, 3, 1.
        /// </summary>
        public void LoadNextMenu()
        {
            if(m_PageMax == 0) return;
            m_PageNo++;
            if(m_PageNo > m_PageMax) m_PageNo = 1;
        	LoadMenu( m_MenumInfoarray[m_PageNo-1] );
        }
        /// <summary>
        /// PageNo is 1-based and checked against the array length; a page outside 1..length is
        /// ignored without error. The same check guards each setter below.
        /// </summary>
        public void SetMenuButtonName(int PageNo, long val, String name)
        {
            if( (1 <= PageNo) && (PageNo <= m_MenumInfoarray.Length) )
            {
                m_MenumInfoarray[PageNo-1].SetButtonName(val, name);
                ShowMenu();
            }
        }
        public void SetMenuButtonDisable(int PageNo, long val)
        {
            if( (1 <= PageNo) && (PageNo <= m_MenumInfoarray.Length) )
            {
                m_MenumInfoarray[PageNo-1].SetButtonDisable(val, true);
                ShowMenu();
            }
        }
        public void SetMenuButtonEnable(int PageNo, long val)
        {
            if( (1 <= PageNo) && (PageNo <= m_MenumInfoarray.Length) )
            {
                m_MenumInfoarray[PageNo-1].SetButtonDisable(val, false);
                ShowMenu();
            }
        }
        public void SetMenuButtonVisible(int PageNo, long val)
        {
            if( (1 <= PageNo) && (PageNo <= m_MenumInfoarray.Length) )
            {
                m_MenumInfoarray[PageNo-1].SetButtonVisible(val, true);
                ShowMenu();
            }
        }
        public void SetMenuButtonInvisible(int PageNo, long val)
        {
            if( (1 <= PageNo) && (PageNo <= m_MenumInfoarray.Length) )
            {
                m_MenumInfoarray[PageNo-1].SetButtonVisible(val, false);
                ShowMenu();
            }
        }
        /// <summary>
        /// Sets all properties of one button in a single call and redraws once, instead of once per
        /// property.
        /// </summary>
        public void SetMenuButtonData(int PageNo, long val, String name, bool disabled, bool visible, Image image)
        {
            if( (1 <= PageNo) && (PageNo <= m_MenumInfoarray.Length) )
            {
                m_MenumInfoarray[PageNo-1].SetButtonData(val, name, disabled, visible, image);
                ShowMenu();
            }
        }

        /// <summary>
        /// Fills buttons 0 to Count−1 of the page in order, each enabled, visible and without an
        /// image; buttons past Count keep their old data. Each element is cast to String, so any
        /// other type throws.
        /// </summary>
        public void SetMenuData(int PageNo, System.Collections.ArrayList name)
        {
            if( (1 <= PageNo) && (PageNo <= m_MenumInfoarray.Length) && name != null)
            {
                for(int i=0; i<name.Count; i++)
                {
                    m_MenumInfoarray[PageNo-1].SetButtonData(i, (String)name[i], false, true, null);
                }
                ShowMenu();
            }
        }
        /// <summary>
        /// Each FunctionButtonN_Click passes index N−1, for example button 3 checks and reports
        /// index 2 on the current page.
        /// </summary>
        public void FunctionButton1_Click()
        {
            if( !CheckButton_Click(0) )
                return;
            FunctionButton_Control(m_PageNo, 0);
        }

        public void FunctionButton2_Click()
        {
            if( !CheckButton_Click(1) )
                return;
            FunctionButton_Control(m_PageNo, 1);
        }
        public void FunctionButton3_Click()
        {
            if( !CheckButton_Click(2) )
                return;
            FunctionButton_Control(m_PageNo, 2);
        }

        public void FunctionButton4_Click()
        {
            if( !CheckButton_Click(3) )
                return;
            FunctionButton_Control(m_PageNo, 3);
        }
        public void FunctionButton5_Click()
        {
            if( !CheckButton_Click(4) )
                return;
            FunctionButton_Control(m_PageNo, 4);
        }

        public void FunctionButton6_Click()
        {
            if( !CheckButton_Click(5) )
                return;
            FunctionButton_Control(m_PageNo, 5);
        }

        public void FunctionButton7_Click()
        {
            if( !CheckButton_Click(6) )
                return;
            FunctionButton_Control(m_PageNo, 6);
        }
        public void FunctionButton8_Click()
        {
            if( !CheckButton_Click(7) )
                return;
            FunctionButton_Control(m_PageNo, 7);
        }
        /// <summary>
        /// Also the sub-menu's callback, so its page number comes from the sub-menu and not from
        /// m_PageNo.
        /// </summary>
        public void FunctionButton_Control(int PageNo, long val)
        {
            if(m_CallbackFunc != null)
                m_CallbackFunc(PageNo, val);
        }
        /// <summary>
        /// Restores the fixed size and position after a display change and lets the sub-menu do the
        /// same.
        /// </summary>
        public void OnDisplaySettingsChanged(object obj, EventArgs ar)
        {
            Size = m_MenuSize;
            Location = m_MenuPos;
            m_LaunchSubMenu.OnDisplaySettingsChanged(obj, ar);
        }
        private void LaunchMenu_VisibleChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Hides Control.Visible rather than overriding it, so only code that holds a LaunchMenu
        /// reference runs this logic; a call through a Form or Control reference goes straight to
        /// the base property.
        /// </summary>
        public bool Visible
        {
            get
            {
                lock (this)
                {
                    return base.Visible;
                }
            }
            set
            {
                // Mono shows or hides a window only on its own thread, which may be waiting for this caller
                if (InvokeRequired && value != base.Visible) { BeginInvoke(new MethodInvoker(delegate { Visible = value; })); return; }
                // The lock serialises callers that reach this point on different threads.
                lock (this)
                {
                    if (value != base.Visible)
                        base.Visible = value;

                    // Activation runs on every set to true, even when the form was already
                    // visible.
                    if (value)
                    {
                        WinAPILib.Activate(this);
                    }
                    // The sub-menu is set every time, so it follows this form even when this
                    // form's own visibility did not change.
                    m_LaunchSubMenu.Visible = value;
                }
            }
        }
        /// <summary>
        /// Changes only the count; the menu info array keeps its old length, so a larger value is
        /// limited to the array length.
        /// </summary>
        public int LaunchMenuPageMax
        {
            get
            {
                return (m_PageMax);
            }
            set
            {
                m_PageMax = Math.Min(value, m_MenumInfoarray.Length);
            }
        }
        /// <summary>
        /// Setting a different count throws away all page data and builds fresh pages numbered 1 to
        /// the new count, then goes back to page 1. It does not redraw, so the old labels stay on
        /// screen until a load call.
        /// </summary>
        public int PageMax
        {
            get
            {
                return (m_PageMax);
            }
            set
            {
                // Setting the same value keeps the existing pages and current page unchanged.
                if (m_PageMax != value)
                {
                    for (int i=0;i<m_PageMax;i++)
                    {
                        m_MenumInfoarray[i] = null;
                    }
                    m_PageMax = value;
                    m_MenumInfoarray = new MenuInfo_AppMgr[m_PageMax];
                    for (int i = 0; i<m_PageMax; i++)
                    {
                        m_MenumInfoarray[i] = new MenuInfo_AppMgr(m_Title, (i+1), m_PageMax);
                    }
                    m_PageNo = 1;
                }
            }
        }
    }
}
