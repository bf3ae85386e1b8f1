using System;
using System.Drawing;
using System.Windows.Forms;

namespace MessageDialog
{
    /// <summary>
    /// Base of the message boxes: a text label under the title bar of SaBaseDialog. A key or a
    /// deactivation closes a locally shown box; a box shown for a remote command stays.
    /// </summary>
    public class MessageBase : SaBaseDialog
    {
        private const string PARENTHESIS_HEAD = "[";
        private const string PARENTHESIS_TAIL = "]";
        private const int MaxWidth = 800;

        private Label m_lblInformation;
        private MessageInfo m_Info;
        private bool m_bRemote = false;
        private bool m_bDeactiveClose = true;

        /// <summary>
        /// Last key that reached the box.
        /// </summary>
        protected Keys m_KeyData = Keys.None;

        /// <summary>
        /// Raised with each key pressed on the box, so the owner can pass it on.
        /// </summary>
        public event KeyDownEventHandler KeyDownEvent;

        public MessageBase() : this((MessageInfo)null)
        {
        }

        public MessageBase(string msg, string add) : this(new MessageInfo(msg, add))
        {
        }

        public MessageBase(MessageInfo info)
        {
            m_lblInformation = new Label();
            m_lblInformation.Location = new Point(64, 38);
            m_lblInformation.Size = new Size(320, 74);
            m_lblInformation.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_lblInformation.UseMnemonic = false;
            ClientSize = new Size(400, 128);
            Controls.Add(m_lblInformation);
            Controls.SetChildIndex(m_lblInformation, 0);
            TopMost = true;
            StartPosition = FormStartPosition.CenterScreen;
            KeyPreview = true;
            KeyDown += new KeyEventHandler(MessageBase_KeyDown);
            MouseWheel += new MouseEventHandler(MessageBase_MouseWheel);
            Deactivate += new EventHandler(MessageBase_Deactivate);
            m_Info = info;
            m_lblInformation.Text = GetMessageString();
        }

        /// <summary>
        /// The box answers a remote command: keys and deactivation do not close it.
        /// </summary>
        public bool IsFromRemoteCommand
        {
            get { return m_bRemote; }
            set { m_bRemote = value; }
        }

        /// <summary>
        /// Whether losing the focus closes the box.
        /// </summary>
        public bool DeactiveClose
        {
            set { m_bDeactiveClose = value; }
        }

        /// <summary>
        /// Shows the box without blocking the caller.
        /// </summary>
        public virtual void DisplayMessage()
        {
            Show();
            Refresh();
        }

        /// <summary>
        /// Widens the box (up to MaxWidth) so the remote command line fits on one line.
        /// </summary>
        public void AjustCmdWidth()
        {
            if (m_Info == null || string.IsNullOrEmpty(m_Info.strRemoteCommand))
            {
                return;
            }
            using (Graphics g = CreateGraphics())
            {
                int need = (int)Math.Ceiling(g.MeasureString(PARENTHESIS_HEAD + m_Info.strRemoteCommand + PARENTHESIS_TAIL, m_lblInformation.Font).Width);
                if (need > m_lblInformation.Width)
                {
                    Width = Math.Min(Width + need - m_lblInformation.Width, MaxWidth);
                }
            }
        }

        private string GetMessageString()
        {
            if (m_Info == null)
            {
                return "";
            }
            string text = "";
            if (!string.IsNullOrEmpty(m_Info.strRemoteCommand))
            {
                text = PARENTHESIS_HEAD + m_Info.strRemoteCommand + PARENTHESIS_TAIL + "\r\n";
            }
            text += m_Info.strMessage;
            if (!string.IsNullOrEmpty(m_Info.strAdditionalMessage))
            {
                text += "\r\n\r\n" + m_Info.strAdditionalMessage;
            }
            return text;
        }

        protected virtual void MessageBase_MouseWheel(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Keeps the key, hands it to the owner and closes a locally shown box.
        /// </summary>
        protected virtual void MessageBase_KeyDown(object sender, KeyEventArgs e)
        {
            m_KeyData = e.KeyData;
            if (KeyDownEvent != null)
            {
                KeyDownEvent(this, e);
            }
            if (!m_bRemote && !IsDisposed)
            {
                Close();
            }
        }

        protected virtual void MessageBase_Deactivate(object sender, EventArgs e)
        {
            if (m_bDeactiveClose && !m_bRemote && Visible)
            {
                Close();
            }
        }
    }

    /// <summary>
    /// Text of a message box: the message, an additional line and the remote command it answers.
    /// </summary>
    public class MessageInfo
    {
        public string strMessage;
        public string strAdditionalMessage;
        public string strRemoteCommand;

        public MessageInfo(string msg) : this(msg, null, null)
        {
        }

        public MessageInfo(string msg, string add) : this(msg, add, null)
        {
        }

        public MessageInfo(string msg, string add, string cmd)
        {
            strMessage = msg;
            strAdditionalMessage = add;
            strRemoteCommand = cmd;
        }

        public override string ToString()
        {
            return strMessage + (string.IsNullOrEmpty(strAdditionalMessage) ? "" : " " + strAdditionalMessage)
                + (string.IsNullOrEmpty(strRemoteCommand) ? "" : " [" + strRemoteCommand + "]");
        }
    }
}
