using AppMainPlatform;
using AppMgrLib;
using AppMgrRemote;
using AppMgrUserRemote;
using LogWrapper;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Management;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Windows.Forms;

namespace AppMgr
{
    /// <summary>
    /// Bottom function-key bar of a submenu; keeps one MenuInfo_AppMgr per page and forwards button
    /// clicks to m_CallbackFunc with the current page number.
    /// </summary>
    public sealed class LaunchSubMenu : Form
    {
        /// <summary>
        /// Virtual-key codes passed to GetKeyState; Push is the 0x80 bit that GetKeyState sets in
        /// its result while a key is held down.
        /// </summary>
        public enum KeyCodeStatus : short
        {
            Control = 0x0011,
            Alt = 0x0012,
            Up = 0x0026,
            Left = 0x0025,
            Right = 0x0027,
            Push = 128
        };

        /// <summary>
        /// GetKeyState import
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern short GetKeyState(int key);

        /// <summary>
        /// field
        /// </summary>
        private System.ComponentModel.IContainer components; // not practically used
        private AppMgrMain m_Main;
        private CardButtonControl m_FunctionButtonControl;
        private int m_PageNo = 1;
        private int m_PageMax = 1;
        private MenuInfo_AppMgr[] m_MenumInfoarray;
        private AppMainPlatform.EventCollection m_Events;
        public LaunchSubCallbackDelegate m_CallbackFunc;
        private string m_Title;
        /// <summary>
        /// Fixed 800x67 bar at y=533, so it sits along the bottom edge of an 800x600 screen (533 +
        /// 67 = 600).
        /// </summary>
        private Size m_MenuSize = new Size(800, 67);
        private Point m_MenuPos = new Point(0, 533);
        private LaunchMenu m_LaunchMenu;

        /// <summary>
        /// function
        /// </summary>
        public LaunchSubMenu(string AppName, string Title, int PageMax, LaunchMenu Parent)
        {
            // Needed before InitializeComponent, because the handlers it wires and the button
            // control use the event collection built here.
            m_Main = AppMgrMain.GetInstance();
            m_Title = Title;
            m_Events = new AppMainPlatform.EventCollection();
            m_Events.KeyEvent = new System.Windows.Forms.KeyEventHandler(LaunchSubMenu_KeyDown);
            m_Events.DialogKeyDelegate = new AppMainPlatform.ProcessDialogKeyDelegate(ProcessDialogKey);
            m_Events.WheelEvent = new System.Windows.Forms.MouseEventHandler(Form1_MouseWheel);
            InitializeComponent();
            // Static SystemEvents handler; it holds a reference to this form until it is removed,
            // which keeps the form alive.
            SystemEvents.DisplaySettingsChanged += new EventHandler(OnDisplaySettingsChanged);
            this.Size = m_MenuSize;
            this.Location = m_MenuPos;

            // The button control gets the same event collection, so keys and wheel input on it
            // reach this form's handlers.
            m_FunctionButtonControl = new CardButtonControl(m_Events, this);
            m_FunctionButtonControl.TabStop = false;
            this.Controls.Add(m_FunctionButtonControl);

            m_PageMax = PageMax;
            // One entry per page; pages are numbered from 1, so page n is stored at index n - 1.
            m_MenumInfoarray = new MenuInfo_AppMgr[PageMax];
            for (int i = 0; i < PageMax; i++)
            {
                m_MenumInfoarray[i] = new MenuInfo_AppMgr(Title, i + 1, PageMax);
            }
            m_LaunchMenu = Parent;
        }

        /// <summary>
        /// dectructor
        /// </summary>
        ~LaunchSubMenu()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// used to interpret OS events into user visible To modify the system menu, override this method and supply your own filtering function
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // The system menu's close command is swallowed, so Alt+F4 and the close box never
            // close this bar.
            const long SC_CLOSE = 0xf060;
            const long WM_SYSCOMMAND = 0x0112;
            // Only the close command is dropped; every other message goes on to the base window
            // procedure.
            if (m.Msg == WM_SYSCOMMAND && (m.WParam.ToInt32() == SC_CLOSE))
            {
                // prevent the close box from closing the window by bypassing the system handler
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// called when releasing resources
        /// </summary>
        public void Terminate(bool disposing)
        {
            LaunchMenuDispose(disposing);
        }

        /// <summary>
        /// called when releasing resources
        /// </summary>
        private void LaunchMenuDispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // This must be called for the form's window handle and child controls to be released.
            base.Dispose(disposing);
        }

        /// <summary>
        /// window component initialize
        /// </summary>
        private void InitializeComponent()
        {
            AutoScale = false; // Overrides dialog base unit conversion of 8 pixels, 8 pixels to 7 pixels, 7 pixels
            AutoScaleBaseSize = new System.Drawing.Size(10, 21);
            BackColor = System.Drawing.Color.Black;
            ClientSize = new System.Drawing.Size(800, 67);

            ControlBox = false; // set invisible system button in the upper right corner of the window so that the button is invisible
            Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            ForeColor = System.Drawing.Color.White;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            KeyPreview = true;

            Location = new System.Drawing.Point(0, 533);
            this.Name = "LaunchMenu";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            Text = "Application Switch";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(LaunchSubMenu_KeyDown);
            this.VisibleChanged += new EventHandler(LaunchMenu_VisibleChanged);
        }

        /// <summary>
        /// To be called by menu button
        /// </summary>
        public void SetCallbackFunc(LaunchSubCallbackDelegate func)
        {
            m_CallbackFunc = func;
        }

        /// <summary>
        /// method that receives input selectively and prioritizes special key input
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Special key Ctrl + Alt + arrow
            short statusCtrl = GetKeyState((int)KeyCodeStatus.Control);
            // Each key is read on its own through GetKeyState, so these checks do not depend on
            // keyData.
            short statusAlt = GetKeyState((int)KeyCodeStatus.Alt);
            short statusUp = GetKeyState((int)KeyCodeStatus.Up);
            short statusLeft = GetKeyState((int)KeyCodeStatus.Left);
            short statusRight = GetKeyState((int)KeyCodeStatus.Right);

                // Ctrl+Alt+Up, Right or Left is always handled here and never reaches the default
                // dialog-key processing.
                if ((statusCtrl & (short)KeyCodeStatus.Push) == (short)KeyCodeStatus.Push
                && (statusAlt & (short)KeyCodeStatus.Push) == (short)KeyCodeStatus.Push && (statusUp & (short)KeyCodeStatus.Push) == (short)KeyCodeStatus.Push)
                {
                    ControlAltKeyHandler(Keys.Up);
                    return true;
                }
                if ((statusCtrl & (short)KeyCodeStatus.Push) == (short)KeyCodeStatus.Push
                    && (statusAlt & (short)KeyCodeStatus.Push) == (short)KeyCodeStatus.Push && (statusRight & (short)KeyCodeStatus.Push) == (short)KeyCodeStatus.Push)
                {
                    ControlAltKeyHandler(Keys.Right);
                    return true;
                }
                if ((statusCtrl & (short)KeyCodeStatus.Push) == (short)KeyCodeStatus.Push
                    && (statusAlt & (short)KeyCodeStatus.Push) == (short)KeyCodeStatus.Push && (statusLeft & (short)KeyCodeStatus.Push) == (short)KeyCodeStatus.Push)
                {
                    ControlAltKeyHandler(Keys.Left);
                    return true;
                }

            try
            {
                ViewMsg vm = new ViewMsg();
                switch (keyData)
                {
                    // Enter is handled here so that it does not activate the focused button
                    // through the dialog-key path.
                    case Keys.Return:
                        return true;
                    case Keys.Escape:
                    case Keys.D0:
                    case Keys.Left:
                    default:
                        return base.ProcessDialogKey(keyData);
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// KEY event handler during ALT Menu display
        /// </summary>
        public void LaunchSubMenu_KeyDown(Object sender, KeyEventArgs eventArg)
        {
            // Key presses are passed to the parent LaunchMenu so both windows react to keys the
            // same way.
            m_LaunchMenu.LaunchMenu_KeyDown(sender, eventArg);
        }

        /// <summary>
        /// process corresponding to Ctrl + Shift keys
        /// </summary>
        private bool ControlShiftKeyHandler(Keys key)
        {
            return true;
        }

        /// <summary>
        /// process corresponding to Ctrl + Alt + arrow keys
        /// </summary>
        private bool ControlAltKeyHandler(Keys key)
        {
            return true;

        }

        /// <summary>
        /// process corresponding to ^ (ctrl) only key (in the no dialog input state)
        /// </summary>
        private bool ControlOnlyKeyHandler(Keys key)
        {
            return true;
        }

        /// <summary>
        /// process corresponding to shift keys (in the no dialog input state)
        /// </summary>
        private bool ShiftKeyHandler(Keys key)
        {
            return true;
        }

        /// <summary>
        /// process corresponding to other key inputs (in the no dialog input state)
        /// </summary>
        private bool OtherKeyHandler(Keys key)
        {
            return true;
        }

        /// <summary>
        /// function key click event handler
        /// </summary>
        private bool CheckButton_Click(long val)
        {
            // With no pages there is no entry to index, so every click is rejected.
            if (m_PageMax == 0)
            {
                return false;
            }
            // val is the button index from 0 to 15 on the current page; out-of-range indexes read
            // as visible and enabled.
            bool visible = m_MenumInfoarray[m_PageNo - 1].GetButtonVisible(val);
            bool disabled = m_MenumInfoarray[m_PageNo - 1].GetButtonDisable(val);
            if (visible == false || disabled == true)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// wheel event for mouse wheel on the window
        /// </summary>
        private void Form1_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs eventArg)
        {
        }

        /// <summary>
        /// load a menu to the card-type menu control (in child windows of the card)
        /// </summary>
        public void LoadMenu(MenuInfo_AppMgr menu)
        {
            m_FunctionButtonControl.SetMenu(menu);
        }

        /// <summary>
        /// display the current menu
        /// </summary>
        private void ShowMenu()
        {
            LoadMenu(m_MenumInfoarray[m_PageNo - 1]);
        }

        /// <summary>
        /// switch to the top menu page
        /// </summary>
        public void SetTopMenu()
        {
            // Does nothing when there are no pages; otherwise resets to page 1 and shows it.
            if (1 <= m_MenumInfoarray.Length)
            {
                LoadMenu(m_MenumInfoarray[0]);
                m_PageNo = 1;
            }
        }


        /// <summary>
        /// load the next page menu and transfer to the menu control
        /// </summary>
        public void LoadNextMenu()
        {
            if (m_PageMax == 0)
            {
                return;
            }
            // Wraps from the last page back to page 1, e.g. with PageMax 3 the order is 1, 2, 3,
            // 1.
            m_PageNo++;

            if (m_PageNo > m_PageMax)
            {
                m_PageNo = 1;
            }
            LoadMenu(m_MenumInfoarray[m_PageNo - 1]);
        }

        /// <summary>
        /// set a name to each function key button
        /// </summary>
        public void SetMenuButtonName(int PageNo, long val, string name)
        {

            // Page numbers outside 1..page count are ignored silently. Each setter reloads the
            // current page, even when a different page was changed.
            if (PageNo >= 1 && PageNo <= m_MenumInfoarray.Length)
            {
                m_MenumInfoarray[PageNo - 1].SetButtonName(val, name);
                ShowMenu();
            }

        }

        /// <summary>
        /// change each function key button to grayed out
        /// </summary>
        public void SetMenuButtonDisable(int PageNo, long val)
        {

            if (PageNo >= 1 && PageNo <= m_MenumInfoarray.Length)
            {
                m_MenumInfoarray[PageNo - 1].SetButtonDisable(val, true);
                ShowMenu();
            }

        }

        /// <summary>
        /// change each function key button to active(button)
        /// </summary>
        public void SetMenuButtonEnable(int PageNo, long val)
        {

            if (PageNo >= 1 && PageNo <= m_MenumInfoarray.Length)
            {
                m_MenumInfoarray[PageNo - 1].SetButtonDisable(val, false);
                ShowMenu();
            }

        }

        /// <summary>
        /// output each function key button to the visible button position
        /// </summary>
        public void SetMenuButtonVisible(int PageNo, long val)
        {

            if (PageNo >= 1 && PageNo <= m_MenumInfoarray.Length)
            {
                m_MenumInfoarray[PageNo - 1].SetButtonVisible(val, true);
                ShowMenu();
            }

        }

        /// <summary>
        /// output each function key button to the unvisible button position
        /// </summary>
        public void SetMenuButtonInvisible(int PageNo, long val)
        {

            if (PageNo >= 1 && PageNo <= m_MenumInfoarray.Length)
            {
                m_MenumInfoarray[PageNo - 1].SetButtonVisible(val, false);
                ShowMenu();
            }

        }

        /// <summary>
        /// set data of a menu individually, composed of text of button, existence/nonexistence of button, existence/non existence of button image, drawing image of button
        /// </summary>
        public void SetMenuButtonData(int PageNo, long val, string name, bool disabled, bool visible, Image image)
        {

            if (PageNo >= 1 && PageNo <= m_MenumInfoarray.Length)
            {
                m_MenumInfoarray[PageNo - 1].SetButtonData(val, name, disabled, visible, image);
                ShowMenu();
            }

        }

        /// <summary>
        /// set data of a whole menu at a glance, composed of list for a name of each function key (currently visible) button
        /// </summary>
        public void SetMenuData(int PageNo, System.Collections.ArrayList name)
        {

            // Names fill buttons from index 0 upward, visible and enabled with no image; entries
            // past 15 are dropped by SetButtonData.
            if (PageNo >= 1 && PageNo <= m_MenumInfoarray.Length && name != null)
            {
                for (int i = 0; i < name.Count; i++)
                {
                    m_MenumInfoarray[PageNo - 1].SetButtonData(i, (string)name[i], false, true, null);
                }
                ShowMenu();
            }

        }

        /// <summary>
        /// process for the Menu1 key
        /// </summary>
        public void CardButton1_Click()
        {
            if (!CheckButton_Click(0)) return;
            // Buttons 1 to 8 (indexes 0 to 7) are reported to the callback as values 8 to 15. For
            // example, button 3 sends val 10.
            FunctionButton_Control(m_PageNo, 8);
        }

        /// <summary>
        /// process for the Menu2 key
        /// </summary>
        public void CardButton2_Click()
        {
            if (!CheckButton_Click(1)) return;
            FunctionButton_Control(m_PageNo, 9);
        }

        /// <summary>
        /// process for the Menu3 key
        /// </summary>
        public void CardButton3_Click()
        {
            if (!CheckButton_Click(2)) return;
            FunctionButton_Control(m_PageNo, 10);
        }

        /// <summary>
        /// process for the Menu4 key
        /// </summary>
        public void CardButton4_Click()
        {
            if (!CheckButton_Click(3)) return;
            FunctionButton_Control(m_PageNo, 11);
        }

        /// <summary>
        /// process for the Menu5 key
        /// </summary>
        public void CardButton5_Click()
        {
            if (!CheckButton_Click(4)) return;
            FunctionButton_Control(m_PageNo, 12);
        }

        /// <summary>
        /// process for the Menu6 key
        /// </summary>
        public void CardButton6_Click()
        {
            if (!CheckButton_Click(5)) return;
            FunctionButton_Control(m_PageNo, 13);
        }

        /// <summary>
        /// process for the Menu7 key
        /// </summary>
        public void CardButton7_Click()
        {
            if (!CheckButton_Click(6)) return;
            FunctionButton_Control(m_PageNo, 14);
        }

        /// <summary>
        /// process for the Menu8 key
        /// </summary>
        public void CardButton8_Click()
        {
            if (!CheckButton_Click(7)) return;
            FunctionButton_Control(m_PageNo, 15);
        }

        /// <summary>
        /// call back a process for the menu of the application by the callback function
        /// </summary>
        public void FunctionButton_Control(int PageNo, long val)
        {
            // When no callback has been set, clicks are dropped.
            if (m_CallbackFunc != null)
            {
                m_CallbackFunc(PageNo, val);
            }
        }
        /// <summary>
        /// function key resolution change event
        /// </summary>
        public void OnDisplaySettingsChanged(object obj, EventArgs ar)
        {
            // Reapplies the fixed size and position after a resolution change, since the bar is
            // placed in absolute pixels.
            this.Size = m_MenuSize;
            this.Location = m_MenuPos;
        }
        private void LaunchMenu_VisibleChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// property
        /// </summary>
        public bool Visible
        {
            get
            {
                // Hides Control.Visible; the lock only serialises callers that use this property,
                // and the base property must still be used from the UI thread.
                lock (this)
                {
                    return base.Visible;
                }
            }
            set
            {
                lock (this)
                {
                    if (value != base.Visible)
                    {
                        base.Visible = value;
                    }
                }
            }
        }
        /// <summary>
        /// Changes the count and keeps the existing pages, adding new pages when it grows; PageMax
        /// is the setter that rebuilds the pages.
        /// </summary>
        public int LaunchMenuPageMax
        {
            get
            {
                return m_PageMax;
            }
            set
            {
                m_PageMax = value;
                int oldLength = m_MenumInfoarray.Length;
                if (value > oldLength)
                {
                    Array.Resize(ref m_MenumInfoarray, value);
                    for (int i = oldLength; i < value; i++)
                    {
                        m_MenumInfoarray[i] = new MenuInfo_AppMgr(m_Title, i + 1, value);
                    }
                }
            }
        }
        public int PageMax
        {
            get
            {
                return m_PageMax;
            }
            // setUp page number
            set
            {
                // Changing the page count drops every page's button data, builds fresh pages and
                // goes back to page 1.
                if (m_PageMax != value)
                {
                    // dispose previous object
                    for (int i = 0; i < m_PageMax; i++)
                    {
                        m_MenumInfoarray[i] = null;
                    }
                    m_PageMax = value;
                    // create new object
                    m_MenumInfoarray = new MenuInfo_AppMgr[m_PageMax];
                    for (int i = 0; i < m_PageMax; i++)
                    {
                        m_MenumInfoarray[i] = new MenuInfo_AppMgr(m_Title, i + 1, m_PageMax);
                    }
                    // returns to the beginning page
                    m_PageNo = 1;
                }
            }
        }
    }
}
