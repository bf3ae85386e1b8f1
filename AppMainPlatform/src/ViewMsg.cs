/*
 * Carries one view message with a type, ID, target property, payload and a send-always flag, all
 * plain properties without checks.
 */
using AppMainPlatform;

namespace AppMainPlatform
{
    public class ViewMsg
    {
        private ViewMsgType m_Type;
        private long m_ID;
        private TargetProperty m_Target;
        /// <summary>
        /// The payload starts as a fresh object rather than null, so a message that never sets Obj
        /// still has a non-null payload.
        /// </summary>
        private object m_Obj = new object();
        private bool m_bSendMsgAlways = false;

        public ViewMsgType SaViewMsgType
        {
            get { return m_Type;}
            set { m_Type = value;}
        }

        public long ID
        {
            get { return m_ID;}
            set { m_ID = value;}
        }

        public TargetProperty SetupTargetProperty
        {
            get { return m_Target;}
            set { m_Target = value;}
        }

        public object Obj
        {
            get { return m_Obj;}
            set { m_Obj = value;}
        }

        public bool SendMsgAlways
        {
            get { return m_bSendMsgAlways; }
            set { m_bSendMsgAlways = value; }
        }
    }
}
