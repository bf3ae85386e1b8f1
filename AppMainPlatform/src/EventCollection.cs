/*
 * Holds up to four callbacks: a key handler, a dialog-key delegate, a mouse-wheel handler and a
 * child-dialog delegate. Each starts as null and is only stored and returned by this class, which
 * neither subscribes nor invokes them, so a reader may get null back for any of them.
 */
using System.Windows.Forms;
using AppMainPlatform;

namespace AppMainPlatform
{
    public class EventCollection
    {
        private System.Windows.Forms.KeyEventHandler m_KeyEvent = null;
        private AppMainPlatform.ProcessDialogKeyDelegate m_DialogKeyDelegate = null;
        private System.Windows.Forms.MouseEventHandler m_WheelEvent = null;
        private AppMainPlatform.ChildDialogDelegate m_ChildDialogdelegate = null;

        public KeyEventHandler KeyEvent
        {
            set
            {
                m_KeyEvent = value;
            }

            get
            {
                return m_KeyEvent;
            }
        }

        public ProcessDialogKeyDelegate DialogKeyDelegate
        {
            set
            {
                m_DialogKeyDelegate = value;
            }

            get
            {
                return m_DialogKeyDelegate;
            }
        }

        public MouseEventHandler WheelEvent
        {
            set
            {
                m_WheelEvent = value;
            }

            get
            {
                return m_WheelEvent;
            }
        }

        public ChildDialogDelegate ChildDialog
        {
            set
            {
                m_ChildDialogdelegate = value;
            }

            get
            {
                return m_ChildDialogdelegate;
            }
        }
    }
}
