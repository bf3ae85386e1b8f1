/*
 * Turns message IDs into error or warning notices for the view, into the platform's last-error
 * record, and into the remote SCPI error code. All state is static: the platform, a table of
 * AppMessageInfo indexed by ID, and one ViewMsg reused by every send. The constructor, reached
 * through m_Factory, fills all three, so an instance must exist before any static method runs, and
 * each new instance replaces that state. Sends set the type on the shared ViewMsg, look up the
 * text, pass a MessageInfo to the view, set the SCPI code from the same entry, and log.
 * SetLastErrorMessage records the error instead of sending it.
 */
using System;
using AppMainPlatform;

namespace AppLibBase
{
    /// <summary>
    /// BaseMessageControl
    /// </summary>
    public class BaseMessageControl
    {
        /// <summary>
        /// FactoryDelegate
        /// </summary>
        /// <param name="platform">platform</param>
        /// <returns>BaseMessageControl</returns>
        public delegate BaseMessageControl FactoryDelegate(Platform platform);
        /// <summary>
        /// Factory
        /// </summary>
        public static FactoryDelegate m_Factory = new FactoryDelegate(DefaultFactory);

        /// <summary>
        /// Platform of Business logic
        /// </summary>
        protected static Platform   m_Platform   = null;
        /// <summary>
        /// Message Information
        /// </summary>
        protected static AppMessageInfo[] m_MsgTbl = null;
        /// <summary>
        /// Send from Business logic to UI
        /// </summary>
        protected static ViewMsg	m_ViewMsg	= null;
        
        /// <summary>
        /// Default Factory
        /// </summary>
        /// <param name="platform">platform</param>
        /// <returns>BaseMessageControl</returns>
        private static BaseMessageControl DefaultFactory(Platform platform)
        {
            // Builds the base class, whose table holds only the entries from its own
            // CreateMessageTable. A derived class replaces m_Factory so that its override of that
            // method is the one called.
            return new BaseMessageControl(platform);
        }

        /// <summary>
         /// Constructor 
         /// </summary>
         /// <param name="platform">platform</param>
        protected BaseMessageControl( Platform platform )
        {
            // These are static fields, so every construction, by any subclass, overwrites the
            // platform, view message and table used by all static methods.
            m_Platform = platform;
            m_ViewMsg  = new ViewMsg();
            // Slots the table builder does not fill remain null. GetMessage on such an in-range ID
            // reads .Message from null and throws, so every ID passed in needs an entry.
            m_MsgTbl   = new AppMessageInfo[ BaseAppDefine.MESSAGE_MAX ];
            // This is a virtual call from the constructor, so a derived override runs before the
            // derived constructor's own body and cannot rely on fields that body sets. The
            // override receives m_MsgTbl itself, so writing through either name fills the same
            // array.
            CreateMessageTable( m_MsgTbl );
        }

        /// <summary>
        /// GetMessage
        /// </summary>
        /// <param name="messageID">messageID</param>
        /// <returns>Error Message of delegate parameter</returns>
        public static string GetMessage( int messageID )
        {
            string szMessage = null;
            // IDs from 0 to MESSAGE_MAX - 1 are looked up. Any other ID, such as -1, gives null,
            // which the callers treat as nothing to send or record.
            if( 0 <= messageID && messageID < BaseAppDefine.MESSAGE_MAX )
            {
                szMessage = m_MsgTbl[ messageID ].Message;
            }

            return szMessage;
        }

        /// <summary>
        /// SendErrorMessage
        /// </summary>
        /// <param name="messageID">messageID</param>
        public static void SendErrorMessage( int messageID )
        {
            // The cast selects the String overload. A bare null would match both that overload and
            // the ParamBaseDoc one, and would not compile.
            SendErrorMessage( messageID, (String)null );
        }

        /// <summary>
        /// SendErrorMessage
        /// </summary>
        /// <param name="messageID">messageID</param>
        /// <param name="BaseParam">BaseParam</param>
        public static void SendErrorMessage( int messageID, ParamBaseDoc BaseParam )
        {
            // With RangeMaxString "10" and RangeMinString "0", the extra text is "Max = 10, Min =
            // 0". BaseParam itself must not be null.
            String szAddMessage = "Max = " + BaseParam.RangeMaxString + ", Min = " + BaseParam.RangeMinString;
            SendErrorMessage(messageID, szAddMessage);
        }

        /// <summary>
        /// SendErrorMessage
        /// </summary>
        /// <param name="messageID">messageID</param>
        /// <param name="szAddMessage">szAddMessage</param>
        public static void SendErrorMessage( int messageID, String szAddMessage )
        {
            // The type lives on the shared ViewMsg and is not reset after sending. It therefore
            // also applies to any later send that does not set it, such as a direct call to
            // SendMessageToView.
            m_ViewMsg.SaViewMsgType = ViewMsgType.VIEW_MSG_TYPE_ERROR;
            
            SendMessageToView( messageID, szAddMessage );
        }
        
        /// <summary>
        /// SendErrorMessage
        /// </summary>
        /// <param name="szMessage">szMessage</param>
        /// <param name="nScpiErrorCode">nScpiErrorCode</param>
        public static void SendErrorMessage( String szMessage, int nScpiErrorCode )
        {
        	// Null or empty text returns before anything is sent, logged or coded.
        	if( szMessage == null || szMessage == "" )
            {
            	return;
            }
            
            m_ViewMsg.SaViewMsgType = ViewMsgType.VIEW_MSG_TYPE_ERROR;
            
            // Message ID 0 is stored because this text does not come from the table. The SCPI code
            // comes straight from the caller's integer, cast to the enum.
            MessageInfo messageInfo = new MessageInfo( szMessage, null, 0 );
            m_ViewMsg.Obj = messageInfo;
            m_Platform.SendToView( m_ViewMsg );
            m_Platform.SetScpiErrorEventCode( (Scpi.ErrorEventCode)nScpiErrorCode );

			LogWrapperPlatform.Instance().ErrorLogPlatform( LogWrapperPlatform.ErrorType.BUSINESS_ERROR , null , messageInfo );
		}
        

        /// <summary>
        /// SendWarningMessage
        /// </summary>
        /// <param name="szMessage">szMessage</param>
        /// <param name="szAddMessge">szAddMessge</param>
        public static void SendWarningMessage( String szMessage, String szAddMessge )
        {
            // The type is set before the empty check, so even an ignored warning leaves the shared
            // ViewMsg typed as a warning for later sends.
            m_ViewMsg.SaViewMsgType = ViewMsgType.VIEW_MSG_TYPE_WARNING;

            // This text does not come from the table, so no SCPI code is taken from it.
            if( szMessage == null || szMessage == "" )
            {
                return;
            }

            MessageInfo messageInfo = new MessageInfo( szMessage, szAddMessge, 0 );
            m_ViewMsg.Obj = messageInfo;
            m_Platform.SendToView( m_ViewMsg );
            LogWrapperPlatform.Instance().ErrorLogPlatform( LogWrapperPlatform.ErrorType.BUSINESS_ERROR, null, messageInfo );
        }

        /// <summary>
        /// SetLastErrorMessage
        /// </summary>
        /// <param name="messageID">messageID</param>
        public static void SetLastErrorMessage(int messageID)
        {
			// Records the text as the platform's last error without sending anything to the view,
			// then sets the SCPI code from the same entry. An unknown ID changes neither.
			String szMessage = GetMessage( messageID );
            if( szMessage != null && szMessage != "" )
            {
                m_Platform.SetLastError( new MessageInfo( szMessage ), true );
                SetScpiErrorCode( messageID );
            }
        }

        /// <summary>
        /// SetLastErrorMessage
        /// </summary>
        /// <param name="messageID">messageID</param>
        /// <param name="addMessgeID">addMessgeID</param>
        public static void SetLastErrorMessage(int messageID, int addMessgeID)
        {
			String szMessage = GetMessage( messageID );
			// An out-of-range addMessgeID gives null extra text, while the main message is still
			// recorded.
			String szAddMessage = GetMessage( addMessgeID );

			if( szMessage != null && szMessage != "" )
            {
                // Unlike the one-argument overload, this keeps messageID in the MessageInfo.
                m_Platform.SetLastError( new MessageInfo( szMessage, szAddMessage, messageID ), true );
                SetScpiErrorCode( messageID );
            }
        }

        /// <summary>
        /// CreateMessageTable
        /// </summary>
        /// <param name="messageArray">messageArray</param>
        protected virtual void CreateMessageTable(AppMessageInfo[]  messageArray)
        {
			// Each entry pairs an ID with the SCPI code reported to remote callers and the text
			// shown. An ID at or above MESSAGE_MAX would throw IndexOutOfRangeException while the
			// table is built. An override that does not call this method leaves these IDs without
			// entries.
			m_MsgTbl[ (int)Message.ID_MESSAGE_CENTER_FREQ_MODE ]       = new AppMessageInfo( (int)Message.ID_MESSAGE_CENTER_FREQ_MODE       , Scpi.ErrorEventCode.SCPIERR_SETTING_IGNORED, "Not available in Center Frequency Mode." );
            m_MsgTbl[ (int)Message.ID_MESSAGE_PREAMP ]                 = new AppMessageInfo( (int)Message.ID_MESSAGE_PREAMP                 , Scpi.ErrorEventCode.SCPIERR_BADOPT_SEQ, "Not available if not Pre-Amplifier option." );
            m_MsgTbl[ (int)Message.ID_MESSAGE_VECTOR ]                 = new AppMessageInfo( (int)Message.ID_MESSAGE_VECTOR                 , Scpi.ErrorEventCode.SCPIERR_BADOPT_SEQ, "Not available if not Vector Signal Generator option." );
            m_MsgTbl[ (int)Message.ID_MESSAGE_FILE_FORMAT_ERR ]        = new AppMessageInfo( (int)Message.ID_MESSAGE_FILE_FORMAT_ERR        , Scpi.ErrorEventCode.SCPIERR_EXECUTION_ERROR, "File format error." );
            m_MsgTbl[ (int)Message.ID_MESSAGE_FILE_LIMIT_OVER ]        = new AppMessageInfo( (int)Message.ID_MESSAGE_FILE_LIMIT_OVER        , Scpi.ErrorEventCode.SCPIERR_BAD_FILE, "Save File Limilt < 100" );
            m_MsgTbl[ (int)Message.ID_MESSAGE_FILE_NOT_FOUND ]         = new AppMessageInfo( (int)Message.ID_MESSAGE_FILE_NOT_FOUND         , Scpi.ErrorEventCode.SCPIERR_BAD_FILE, "File not found." );
            m_MsgTbl[ (int)Message.ID_MESSAGE_FILE_SAVE_ERROR ]        = new AppMessageInfo( (int)Message.ID_MESSAGE_FILE_SAVE_ERROR        , Scpi.ErrorEventCode.SCPIERR_BAD_FILE, "Write error" );
            m_MsgTbl[ (int)Message.ID_MESSAGE_AUTO_CAPTURE ]           = new AppMessageInfo( (int)Message.ID_MESSAGE_AUTO_CAPTURE           , Scpi.ErrorEventCode.SCPIERR_SETTING_IGNORED, "Not available when Capture Time is set to Auto." );
            m_MsgTbl[ (int)Message.ID_MESSAGE_MANUAL_CAPTURE ]         = new AppMessageInfo( (int)Message.ID_MESSAGE_MANUAL_CAPTURE         , Scpi.ErrorEventCode.SCPIERR_SETTING_IGNORED, "Not available when Capture Time is set to Manual." );
            m_MsgTbl[ (int)Message.ID_MESSAGE_ZEROSPAN ]               = new AppMessageInfo( (int)Message.ID_MESSAGE_ZEROSPAN               , Scpi.ErrorEventCode.SCPIERR_SETTING_IGNORED, "Not available when Capture Time is Manual and Capture Time Length is 1 Frame." );
            m_MsgTbl[ (int)Message.ID_MESSAGE_NO_RECAPTURE ]           = new AppMessageInfo( (int)Message.ID_MESSAGE_NO_RECAPTURE           , Scpi.ErrorEventCode.SCPIERR_SETTING_IGNORED, "Not available if not re-capture after changing common parameter." );
            m_MsgTbl[ (int)Message.ID_MESSAGE_STORING_MODE ]           = new AppMessageInfo( (int)Message.ID_MESSAGE_STORING_MODE           , Scpi.ErrorEventCode.SCPIERR_SETTING_IGNORED, "Not available during measurement." );
            m_MsgTbl[ (int)Message.ID_MESSAGE_IONG_SAVING ]            = new AppMessageInfo( (int)Message.ID_MESSAGE_IONG_SAVING            , Scpi.ErrorEventCode.SCPIERR_SETTING_IGNORED, "Not available during Save Captured Data." );
            m_MsgTbl[ (int)Message.ID_MESSAGE_STORAGE ]                = new AppMessageInfo( (int)Message.ID_MESSAGE_STORAGE                , Scpi.ErrorEventCode.SCPIERR_SETTING_IGNORED, "Not available in Storage." );
            m_MsgTbl[ (int)Message.ID_MESSAGE_FRAME_SELECT ]           = new AppMessageInfo( (int)Message.ID_MESSAGE_FRAME_SELECT           , Scpi.ErrorEventCode.SCPIERR_FILE_NAME_NOT_FOUND, "Selected item is empty." );
            m_MsgTbl[ (int)Message.ID_MESSAGE_IONG_REPLAY ]            = new AppMessageInfo( (int)Message.ID_MESSAGE_IONG_REPLAY            , Scpi.ErrorEventCode.SCPIERR_SETTING_IGNORED, "Not available while executing replay function." );
            m_MsgTbl[ (int)Message.ID_MESSAGE_NO_REPLAY ]              = new AppMessageInfo( (int)Message.ID_MESSAGE_NO_REPLAY              , Scpi.ErrorEventCode.SCPIERR_SETTING_IGNORED, "Only available while replaying." );
            m_MsgTbl[ (int)Message.ID_MESSAGE_SPAN ]                   = new AppMessageInfo( (int)Message.ID_MESSAGE_SPAN                   , Scpi.ErrorEventCode.SCPIERR_SETTING_IGNORED, "Unsupported SpanFrequency." );
            m_MsgTbl[ (int)Message.ID_MESSAGE_CLOCK ]                  = new AppMessageInfo( (int)Message.ID_MESSAGE_CLOCK                  , Scpi.ErrorEventCode.SCPIERR_SETTING_IGNORED, "Unsupported SamplingClock." );
            m_MsgTbl[ (int)Message.ID_MESSAGE_IQ_REVERSE ]             = new AppMessageInfo( (int)Message.ID_MESSAGE_IQ_REVERSE             , Scpi.ErrorEventCode.SCPIERR_SETTING_IGNORED, "Unsupported IQReverse." );
            m_MsgTbl[ (int)Message.ID_MESSAGE_TERMINAL ]               = new AppMessageInfo( (int)Message.ID_MESSAGE_TERMINAL               , Scpi.ErrorEventCode.SCPIERR_SETTING_IGNORED, "Unsupported Terminal." );
			m_MsgTbl[ (int)Message.ID_MESSAGE_IQ_SAMPLE_SHORT ]        = new AppMessageInfo( (int)Message.ID_MESSAGE_IQ_SAMPLE_SHORT        , Scpi.ErrorEventCode.SCPIERR_SETTING_IGNORED, "Shortage of data samples in IQ data file." );
		}

        /// <summary>
        /// SendMessageToView
        /// </summary>
        /// <param name="messageID">messageID</param>
        /// <param name="szAddMessage">szAddMessage</param>
        protected static void SendMessageToView( int messageID, String szAddMessage )
        {
            String szMessage = GetMessage( messageID );
            // Derived classes can call the three-argument overload directly, sending their own
            // text while still taking the SCPI code from the entry for messageID.
            SendMessageToView( messageID, szMessage, szAddMessage );
        }
        
        /// <summary>
        /// SendMessageToView
        /// </summary>
        /// <param name="messageID">messageID</param>
        /// <param name="szMessage">szMessage</param>
        /// <param name="szAddMessage">szAddMessage</param>
        protected static void SendMessageToView( int messageID, String szMessage, String szAddMessage )
        {
            // Null or empty text stops here, before the view, the SCPI code or the log is touched.
            // This includes the null returned for any ID that GetMessage rejects.
            if( szMessage == null || szMessage == "" )
            {
            	return;
            }
            
            MessageInfo messageInfo = new MessageInfo( szMessage, szAddMessage, messageID );
            m_ViewMsg.Obj = messageInfo;
            m_Platform.SendToView( m_ViewMsg );
            SetScpiErrorCode( messageID );
            LogWrapperPlatform.Instance().ErrorLogPlatform(LogWrapperPlatform.ErrorType.BUSINESS_ERROR, null, messageInfo);
        }

        /// <summary>
        /// SetScpiErrorCode
        /// </summary>
        /// <param name="messageID">messageID</param>
        protected static void SetScpiErrorCode( int messageID )
        {
            // A code is always written. When messageID is outside the table range it is
            // SCPIERR_NO_ERROR, which replaces any earlier code; for example,
            // SendMessageToView(-1, "text", null) shows the text and sets SCPIERR_NO_ERROR.
            Scpi.ErrorEventCode eScpiErrorCode = GetScpiErrorCodeFromMessageID( messageID );
            m_Platform.SetScpiErrorEventCode( eScpiErrorCode );
        }
        
        /// <summary>
        /// GetScpiErrorCodeFromMessageID
        /// </summary>
        /// <param name="messageID">messageID</param>
        /// <returns>ErrorEventCode Of delegate parameter</returns>
        protected static Scpi.ErrorEventCode GetScpiErrorCodeFromMessageID( int messageID )
        {
            // SCPIERR_NO_ERROR is the result for any ID the range check below rejects.
            Scpi.ErrorEventCode eScpiErrorCode = AppMainPlatform.Scpi.ErrorEventCode.SCPIERR_NO_ERROR;
            if( 0 <= messageID && messageID < BaseAppDefine.MESSAGE_MAX )
            {
                eScpiErrorCode = m_MsgTbl[ messageID ].ScpiErrorCode;
            }

            return eScpiErrorCode;
        }

		/// <summary>
		/// SetLastErrorMessageOutofRange
		/// </summary>
		/// <param name="szMessage">szMessage</param>
		public static void SetLastErrorMessageOutofRange(string szMessage)
		{
			// Only the empty string is skipped here. The remote code is assigned directly as
			// SCPIERR_DATA_OUT_OF_RANGE through the ScpiErrEvtCode property, not taken from the
			// table.
			if (szMessage != "")
			{
				m_Platform.SetLastError(new MessageInfo(szMessage), true);

				// リモートエラー用
				m_Platform.ScpiErrEvtCode = AppMainPlatform.Scpi.ErrorEventCode.SCPIERR_DATA_OUT_OF_RANGE;
			}
		}
	}
}
