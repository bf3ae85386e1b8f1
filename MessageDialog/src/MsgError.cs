/*
 * Shows the message dialog with an error image: it adds a 32x32 image label to the base form and
 * closes the dialog on a key press or mouse wheel, unless the dialog came from a remote command. A
 * wheel event closes it from a timer thread, which hands Close back to the UI thread. Key-down and
 * deactivation go to the base only while the form is not disposed.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace MessageDialog
{
    /// <summary>
    /// Display an Error-ICON-message box.
    /// </summary>
    public class MsgError : MessageBase
    {
        private System.Windows.Forms.Label m_lblsymbol;

        public MsgError()
        {
            InitializeComponent();
        }

        public MsgError(MessageInfo info)
            : base(info)
        {
            InitializeComponent();
        }

        public MsgError(string msg, string add)
            : base(msg, add)
        {
            InitializeComponent();
        }



        /// <summary>
        /// Holds only the most recently started timer, and OnTimer disposes whatever this field
        /// points to when it fires.
        /// </summary>
        private System.Threading.Timer m_Timer;

        [DllImport("user32.dll", EntryPoint = "MessageBeep")]
        static extern Int32 MessageBeep(UInt32 n);// Speaker

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MsgError));
            this.m_lblsymbol = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_lblIcon
            // 
            this.m_lblIcon.Name = "m_lblIcon";
            // 
            // m_lblsymbol
            // 
            this.m_lblsymbol.Image = ((System.Drawing.Image)(resources.GetObject("m_lblsymbol.Image")));
            this.m_lblsymbol.Location = new System.Drawing.Point(16, 40);
            this.m_lblsymbol.Name = "m_lblsymbol";
            this.m_lblsymbol.Size = new System.Drawing.Size(32, 32);
            this.m_lblsymbol.TabIndex = 21;
            this.AutoScaleBaseSize = new System.Drawing.Size(8, 16);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(400, 128);
            this.Controls.Add(this.m_lblsymbol);
            this.Name = "MsgError";
            this.Controls.SetChildIndex(this.m_lblIcon, 0);
            this.Controls.SetChildIndex(this.m_lblsymbol, 0);
            this.ResumeLayout(false);
        }

        protected override void MessageBase_MouseWheel(object sender, MouseEventArgs e)
        {
            TimerCallback timer = new TimerCallback(OnTimer);
            // A 100 ms due time with period 0 makes the timer fire once.
            m_Timer = new System.Threading.Timer(timer, null, 100, 0);
        }

        private void OnTimer(object obj)
        {
            // Runs on a thread-pool thread, so Close is queued with BeginInvoke instead of being
            // called directly.
            m_Timer.Dispose();
            if (IsFromRemoteCommand == false)
            {
                if (this.IsDisposed == false)
                {
                    this.BeginInvoke(new MethodInvoker(this.Close));
                }
            }
        }

        protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData)
        {
            m_KeyData = keyData;
            System.Diagnostics.Debug.WriteLine("KeyData=" + keyData.ToString());

            if (IsFromRemoteCommand == false)
            {
                if (this.IsDisposed == false)
                {
                    this.Close();
                }
            }


            // Returning true marks every dialog key as handled, even when the form stays open.
            return true;
        }

        protected override void MessageBase_KeyDown(object sender, KeyEventArgs e)
        {
            System.Diagnostics.Debug.WriteLine("KeyCode=" + e.KeyCode.ToString());
            if (IsFromRemoteCommand == false)
            {
                if (this.IsDisposed == false)
                {

                    base.MessageBase_KeyDown(sender, e);
                }
            }
        }

        protected override void MessageBase_Deactivate(object sender, EventArgs e)
        {
            if (this.IsDisposed == false)
            {
                base.MessageBase_Deactivate(sender, e);
            }
        }
    }
}
