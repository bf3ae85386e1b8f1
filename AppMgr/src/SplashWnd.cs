using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace AppMgr
{
	/// <summary>
	/// Borderless, topmost 800x600 startup window. While it is open it takes over common keys and
	/// system key combinations as global hotkeys.
	/// </summary>
	public class SplashWnd : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pctBox;
		private System.ComponentModel.Container components;
        // Win32 Methods
        [DllImport("user32.dll", EntryPoint = "RegisterHotKey")]
        static extern int RegisterHotKey(IntPtr HWnd, int ID, int MOD_KEY, int KEY);

        [DllImport("user32.dll", EntryPoint = "UnregisterHotKey")]
        static extern int UnregisterHotKey(IntPtr HWnd, int ID);

        // Win32 constants *******************************************************************
        const int MOD_ALT = 0x0001;
        const int MOD_CONTROL = 0x0002;
        const int MOD_SHIFT = 0x0004;
        const int WM_HOTKEY = 0x0312;
        // Hot key params
        const int HOTKEY_RET = 0x01;
        const int HOTKEY_TAB = 0x02;
        const int HOTKEY_BACKSP = 0x03;
        const int HOTKEY_INSERT = 0x04;
        const int HOTKEY_DELETE = 0x05;
        const int HOTKEY_F1 = 0x06;
        const int HOTKEY_F2 = 0x07;
        const int HOTKEY_F3 = 0x08;
        const int HOTKEY_F4 = 0x09;
        const int HOTKEY_F5 = 0x0a;
        const int HOTKEY_F6 = 0x0b;
        const int HOTKEY_F7 = 0x0c;
        const int HOTKEY_F8 = 0x0d;
        const int HOTKEY_F9 = 0x0e;
        const int HOTKEY_F10 = 0x0f;
        const int HOTKEY_F11 = 0x10;
        const int HOTKEY_F12 = 0x11;
        const int HOTKEY_LWIN = 0x12;
        const int HOTKEY_RWIN = 0x13;
        const int HOTKEY_ALT_TAB = 0x14;
        const int HOTKEY_ALT_STAB = 0x15;
        const int HOTKEY_ALT_F4 = 0x16;
        const int HOTKEY_CTRL_ALT_DEL = 0x17;
        const int HOTKEY_CTRL_ALT_LARROW = 0x17;
        const int HOTKEY_CTRL_ALT_RARROW = 0x18;
        const int HOTKEY_CTRL_ALT_UARROW = 0x19;
        const int HOTKEY_CTRL_ALT_DARROW = 0x1a;
        const int HOTKEY_ALT = 0x1b;

		private System.Drawing.Size m_WndSize = new Size(800,600);

		public SplashWnd(string splashImageFileName)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // This static event handler is never removed in the code shown, so SystemEvents keeps
            // a reference to the form after it closes.
            SystemEvents.DisplaySettingsChanged += new EventHandler(OnDisplaySettingsChanged);
            
            if (System.IO.File.Exists(splashImageFileName))
            {
                pctBox.Image = System.Drawing.Image.FromFile(splashImageFileName);
            }

			// The size is set after InitializeComponent so it wins over the designer values;
			// OnDisplaySettingsChanged puts the same size back after a display change.
			this.Size = m_WndSize;

			int xLoc = 1024;
			int yLoc = 0;
			// Moves the mouse cursor to the fixed screen point (1024, 0) while the splash is up.
			Cursor.Position = new System.Drawing.Point(xLoc, yLoc);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The cursor is reset even on the finalizer path, where disposing is false.
			this.Cursor = Cursors.Default;
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SplashWnd));
			this.pctBox = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// pctBox
			// 
			this.pctBox.Image = ((System.Drawing.Image)(resources.GetObject("pctBox.Image")));
			this.pctBox.Location = new System.Drawing.Point(0, 0);
			this.pctBox.Name = "pctBox";
			this.pctBox.Size = new System.Drawing.Size(800, 600);
			this.pctBox.TabIndex = 0;
			this.pctBox.TabStop = false;
			// 
			// SplashWnd
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(800, 600);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pctBox});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SplashWnd";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.TopMost = true;
			this.Load += new System.EventHandler(this.SplashWnd_Load);
			this.Closed += new System.EventHandler(this.SplashWnd_Closed);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Hotkeys need a window handle, so they are registered in Load rather than in the
		/// constructor. The IDs 1..23 must match the Unregister calls and the HOTKEY_ constants
		/// checked in WndProc. Return values are ignored, so a key already taken by another program
		/// stays unblocked.
		/// </summary>
		private void SplashWnd_Load(object sender, System.EventArgs e)
		{
			RegisterHotKey(this.Handle, 1, 0, (int)Keys.Return);
			RegisterHotKey(this.Handle, 2, 0, (int)Keys.Tab);
			RegisterHotKey(this.Handle, 3, 0, (int)Keys.Back);
			RegisterHotKey(this.Handle, 4, 0, (int)Keys.Insert);
			RegisterHotKey(this.Handle, 5, 0, (int)Keys.Delete);
			RegisterHotKey(this.Handle, 6, 0, (int)Keys.F1);
			RegisterHotKey(this.Handle, 7, 0, (int)Keys.F2);
			RegisterHotKey(this.Handle, 8, 0, (int)Keys.F3);
			RegisterHotKey(this.Handle, 9, 0, (int)Keys.F4);
			RegisterHotKey(this.Handle, 10, 0, (int)Keys.F5);
			RegisterHotKey(this.Handle, 11, 0, (int)Keys.F6);
			RegisterHotKey(this.Handle, 12, 0, (int)Keys.F7);
			RegisterHotKey(this.Handle, 13, 0, (int)Keys.F8);
			RegisterHotKey(this.Handle, 14, 0, (int)Keys.F9);
			RegisterHotKey(this.Handle, 15, 0, (int)Keys.F10);
			RegisterHotKey(this.Handle, 16, 0, (int)Keys.F11);
			RegisterHotKey(this.Handle, 17, 0, (int)Keys.F12);
			RegisterHotKey(this.Handle, 18, 0, (int)Keys.LWin);
			RegisterHotKey(this.Handle, 19, 0, (int)Keys.RWin);
			RegisterHotKey(this.Handle, 20, (int)MOD_ALT, (int)Keys.Tab);
			RegisterHotKey(this.Handle, 21, (int)(MOD_SHIFT | MOD_ALT), (int)Keys.Tab);
			RegisterHotKey(this.Handle, 22, (int)MOD_ALT, (int)Keys.F4);
			RegisterHotKey(this.Handle, 23, (int)(MOD_CONTROL | MOD_ALT), (int)Keys.Delete);
		}

		/// <summary>
		/// Removes every ID registered in Load. This must run while Handle is still valid,
		/// otherwise the keys stay registered for the whole system.
		/// </summary>
		private void SplashWnd_Closed(object sender, System.EventArgs e)
		{
			UnregisterHotKey(this.Handle, 1);
			UnregisterHotKey(this.Handle, 2);
			UnregisterHotKey(this.Handle, 3);
			UnregisterHotKey(this.Handle, 4);
			UnregisterHotKey(this.Handle, 5);
			UnregisterHotKey(this.Handle, 6);
			UnregisterHotKey(this.Handle, 7);
			UnregisterHotKey(this.Handle, 8);
			UnregisterHotKey(this.Handle, 9);
			UnregisterHotKey(this.Handle, 10);
			UnregisterHotKey(this.Handle, 11);
			UnregisterHotKey(this.Handle, 12);
			UnregisterHotKey(this.Handle, 13);
			UnregisterHotKey(this.Handle, 14);
			UnregisterHotKey(this.Handle, 15);
			UnregisterHotKey(this.Handle, 16);
			UnregisterHotKey(this.Handle, 17);
			UnregisterHotKey(this.Handle, 18);
			UnregisterHotKey(this.Handle, 19);
			UnregisterHotKey(this.Handle, 20);
			UnregisterHotKey(this.Handle, 21);
			UnregisterHotKey(this.Handle, 22);
			UnregisterHotKey(this.Handle, 23);
		}
		protected override void WndProc(ref Message m)
		{
			// Dropping the message consumes the key. Any WM_HOTKEY ID not listed here falls
			// through to base.WndProc.
			if (m.Msg == WM_HOTKEY)
			{
				int i = (int)m.WParam;
				if (i == HOTKEY_RET)
					return;
				if (i == HOTKEY_TAB)
					return;
				if (i == HOTKEY_BACKSP)
					return;
				if (i == HOTKEY_INSERT)
					return;
				if (i == HOTKEY_DELETE)
					return;
				if (i == HOTKEY_F1)
					return;
				if (i == HOTKEY_F2)
					return;
				if (i == HOTKEY_F3)
					return;
				if (i == HOTKEY_F4)
					return;
				if (i == HOTKEY_F5)
					return;
				if (i == HOTKEY_F6)
					return;
				if (i == HOTKEY_F7)
					return;
				if (i == HOTKEY_F8)
					return;
				if (i == HOTKEY_F9)
					return;
				if (i == HOTKEY_F10)
					return;
				if (i == HOTKEY_F11)
					return;
				if (i == HOTKEY_F12)
					return;
				if ((i == HOTKEY_LWIN) || (i == HOTKEY_RWIN))
					return;
				if ((i == HOTKEY_ALT_TAB) || (i == HOTKEY_ALT_STAB))
					return;
				if (i == HOTKEY_ALT_F4)
					return;
				if (i == HOTKEY_CTRL_ALT_DEL)
					return;
			}
			base.WndProc(ref m);
		}
		/// <summary>
		/// Keeps the window at a fixed 800x600 whatever resolution the display is changed to.
		/// </summary>
		private void OnDisplaySettingsChanged(object obj, EventArgs ar)
		{
			this.Size = m_WndSize;
		}
	}
}
