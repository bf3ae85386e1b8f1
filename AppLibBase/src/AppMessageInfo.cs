using AppMainPlatform;
using Scpi = AppMainPlatform.Scpi;

namespace AppLibBase
{
    /// <summary>
    /// Error message information
    /// </summary>
    public class AppMessageInfo
    {
        /// <summary>
        /// Scpi error ID
        /// </summary>
        protected int m_MessageID;
        /// <summary>
        /// Scpi error event code
        /// </summary>
        protected Scpi.ErrorEventCode m_ScpiErrorCode;
        /// <summary>
        /// Message
        /// </summary>
        protected string m_Message;

        /// <summary>
        /// Get/set ScpiErrorCode
        /// </summary>
        public Scpi.ErrorEventCode ScpiErrorCode
        {
            // Pairs the message text with the SCPI error event code that is reported alongside it.
            get
            {
                return (m_ScpiErrorCode); 
            }
            set
            {
                m_ScpiErrorCode = value; 
            }
        }
        /// <summary>
        /// Get/set Message
        /// </summary>
        public string Message
        {
            get
            { 
                // May be null, because the constructor stores the argument as given.
                return (m_Message); 
            }
            set
            {
                m_Message = value; 
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public AppMessageInfo(int messageID, Scpi.ErrorEventCode eScpiErrorCode, string szMessage)
        {
            // The message ID is kept only in a protected field. This class has no public accessor
            // for it, so only subclasses can read it.
            m_MessageID = messageID;
            m_ScpiErrorCode = eScpiErrorCode;
            m_Message = szMessage;
        }

    }
}
