/*
 * Carries one message with its kind, type, ID, payload object, sender, a synchronous flag, an
 * error flag and a timeout; every field is a plain get/set property with no checks.
 */
using System;
using AppMainPlatform;

namespace AppMainPlatform
{
    public class DocMsg
    {
        private DocMsgKind m_Kind;
        private DocMsgType m_Type;
        private long m_ID;
        private Object m_Obj;
        private bool m_bSync;
        private SenderName m_Sender;
        private bool m_bError;
        private int m_TimeOut;

        public DocMsgKind SaDocMsgKind
        {
            get { return m_Kind;}
            set { m_Kind = value;}
        }

        public DocMsgType Type
        {
            get { return m_Type;}
            set { m_Type = value;}
        }

        public long ID
        {
            get { return m_ID;}
            set { m_ID = value;}
        }

        public Object Obj
        {
            get { return m_Obj;}
            set { m_Obj = value;}
        }

        public bool Sync
        {
            get { return m_bSync;}
            set { m_bSync = value;}
        }

        public SenderName Sender
        {
            get { return m_Sender;}
            set { m_Sender = value;}
        }

        public bool Error
        {
            get { return m_bError;}
            set { m_bError = value;}
        }

        public int TimeOut
        {
            get { return m_TimeOut;}
            set { m_TimeOut = value;}
        }

        /// <summary>
        /// A new message defaults to a synchronous setup message of type DATA_SETUP from the view,
        /// with ID 0, no payload, no error and a TimeOut of 100000.
        /// </summary>
        public DocMsg()
        {
            this.SaDocMsgKind = DocMsgKind.SETUP;
            this.Type = DocMsgType.DATA_SETUP;
            this.ID = 0;
            this.Obj = null;
            this.Sync = true;
            this.Sender = SenderName.View;
            this.Error = false;
            this.TimeOut = 100000;
        }



    }
}
