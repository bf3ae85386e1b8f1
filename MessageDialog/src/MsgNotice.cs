using System;
using System.Windows.Forms;

namespace MessageDialog
{
    /// <summary>
    /// Notice box (e.g. "wait until shutdown"): no close button, and keys or focus changes do not
    /// close it; only its owner does.
    /// </summary>
    public class MsgNotice : MessageBase
    {
        public MsgNotice(string msg, string add) : base(msg, add)
        {
            Name = "MsgNotice";
            BtnClose.Visible = false;
            DeactiveClose = false;
        }

        protected override void MessageBase_KeyDown(object sender, KeyEventArgs e)
        {
            m_KeyData = e.KeyData;
        }
    }
}
