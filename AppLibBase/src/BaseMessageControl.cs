/*
 * Maps message IDs to error and warning notices shown in the view, to the platform's last-error
 * record, and to the SCPI error code reported remotely. Everything is kept in static fields: the
 * platform, an AppMessageInfo table indexed by ID, and a single ViewMsg reused for each send. The
 * constructor, reached through m_Factory, sets all three, so an instance must be built before any
 * static method is used, and a later instance replaces what an earlier one set. Sends set the type
 * on the shared ViewMsg, look up the text, pass a MessageInfo to the view, set the SCPI code from
 * the same entry, and log it.
 */
using System;
using AppMainPlatform;
using Scpi = AppMainPlatform.Scpi;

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
            // Creates a base instance, so only the table entries written by this class's
            // CreateMessageTable exist. A derived class installs its own factory to get its
            // override run.
            return new BaseMessageControl(platform);
        }

        /// <summary>
         /// Constructor 
         /// </summary>
         /// <param name="platform">platform</param>
        protected BaseMessageControl( Platform platform )
        {
            // Static fields, so each construction, by any subclass, replaces the platform, view
            // message and table for every caller.
            m_Platform = platform;
            m_ViewMsg  = new ViewMsg();
            // Entries not assigned by the table builder stay null. Looking up such an ID within
            // range dereferences null, so each ID used needs an entry.
            m_MsgTbl   = new AppMessageInfo[ BaseAppDefine.MESSAGE_MAX ];
            // A virtual call during construction: a derived override runs before the derived
            // constructor body, so it cannot use fields that body assigns. The argument is
            // m_MsgTbl itself, so writing to either name fills the same array.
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
            // Only 0 through MESSAGE_MAX - 1 are looked up. Anything else, for example -1, yields
            // null, and the callers then skip sending or recording.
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
            // The String cast resolves the overload. An untyped null would fit both the String and
            // the ParamBaseDoc overloads and not compile.
            SendErrorMessage( messageID, (String)null );
        }

        /// <summary>
        /// SendErrorMessage
        /// </summary>
        /// <param name="messageID">messageID</param>
        /// <param name="BaseParam">BaseParam</param>
        public static void SendErrorMessage( int messageID, ParamBaseDoc BaseParam )
        {
            // RangeMaxString "10" with RangeMinString "0" gives "Max = 10, Min = 0". BaseParam
            // must not be null.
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
            // The type is stored on the shared ViewMsg and persists after sending. It therefore
            // also governs any later send that does not set it, such as a direct SendMessageToView
            // call.
            m_ViewMsg.SaViewMsgType = ViewMsgType.ERROR;
            
            SendMessageToView( messageID, szAddMessage );
        }
        
        /// <summary>
        /// SendErrorMessage
        /// </summary>
        /// <param name="szMessage">szMessage</param>
        /// <param name="nScpiErrorCode">nScpiErrorCode</param>
        public static void SendErrorMessage( String szMessage, int nScpiErrorCode )
        {
        	// An empty or null message leaves the view, the SCPI code and the log untouched.
        	if( szMessage == null || szMessage == "" )
            {
            	return;
            }
            
            m_ViewMsg.SaViewMsgType = ViewMsgType.ERROR;
            
            // ID 0 goes into the MessageInfo because this text has no table entry. The SCPI code
            // is the caller's integer cast to the enum.
            MessageInfo messageInfo = new MessageInfo( szMessage, null, 0 );
            m_ViewMsg.Obj = messageInfo;
            m_Platform.SendToView( m_ViewMsg );
            m_Platform.SetScpiErrorEventCode( (Scpi.ErrorEventCode)nScpiErrorCode );

			LogWrapperPlatform.Instance().ErrorLogPlatform( LogWrapperPlatform.ErrorType.ErrorShow , null , messageInfo );
		}
        

        /// <summary>
        /// SendWarningMessage
        /// </summary>
        /// <param name="szMessage">szMessage</param>
        /// <param name="szAddMessge">szAddMessge</param>
        public static void SendWarningMessage( String szMessage, String szAddMessge )
        {
            // The type is assigned ahead of the empty check, so a warning that is then ignored
            // still leaves the shared ViewMsg set to WARNING for later sends.
            m_ViewMsg.SaViewMsgType = ViewMsgType.WARNING;

            // This text does not come from the table, so no SCPI code is set for a warning.
            if( szMessage == null || szMessage == "" )
            {
            	return;
            }

            MessageInfo messageInfo = new MessageInfo( szMessage, szAddMessge, 0 );
            m_ViewMsg.Obj = messageInfo;
            m_Platform.SendToView( m_ViewMsg );
            LogWrapperPlatform.Instance().ErrorLogPlatform( LogWrapperPlatform.ErrorType.ErrorShow, null, messageInfo );
        }

        /// <summary>
        /// SetLastErrorMessage
        /// </summary>
        /// <param name="messageID">messageID</param>
        public static void SetLastErrorMessage(int messageID)
        {
			// Stores the text as the platform's last error rather than showing it, then sets the
			// SCPI code from the same entry. IDs with no text change neither.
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
			// If addMessgeID is out of range, the extra text is null and the main message is still
			// recorded.
			String szAddMessage = GetMessage( addMessgeID );

            if( szMessage != null && szMessage != "" )
            {
                // This overload keeps messageID in the MessageInfo; the single-ID overload does
                // not.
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
			// Each entry ties an ID to the SCPI code reported remotely and to the text shown. Any
			// ID at or above MESSAGE_MAX would throw IndexOutOfRangeException here. An override
			// that skips this method leaves these IDs without entries.
			m_MsgTbl[ (int)BaseMessageID.MSG_CARRIER_FREQ_DISABLE ]       = new AppMessageInfo( (int)BaseMessageID.MSG_CARRIER_FREQ_DISABLE       , Scpi.ErrorEventCode.SettingsConflict, "Not available in Center Frequency Mode." );
            m_MsgTbl[ (int)BaseMessageID.MSG_PREAMP_DISABLE ]                 = new AppMessageInfo( (int)BaseMessageID.MSG_PREAMP_DISABLE                 , Scpi.ErrorEventCode.HardwareMissing, "Not available if not Pre-Amplifier option." );
            m_MsgTbl[ (int)BaseMessageID.MSG_SG_MARKER_DISABLE ]                 = new AppMessageInfo( (int)BaseMessageID.MSG_SG_MARKER_DISABLE                 , Scpi.ErrorEventCode.HardwareMissing, "Not available if not Vector Signal Generator option." );
            m_MsgTbl[ (int)BaseMessageID.MSG_UNDEF_FORMAT_ERR ]        = new AppMessageInfo( (int)BaseMessageID.MSG_UNDEF_FORMAT_ERR        , Scpi.ErrorEventCode.ExecutionError, "File format error." );
            m_MsgTbl[ (int)BaseMessageID.MSG_SAVEFILE_NUMBER_LIMIT ]        = new AppMessageInfo( (int)BaseMessageID.MSG_SAVEFILE_NUMBER_LIMIT        , Scpi.ErrorEventCode.MassStorageError, "Save File Limilt < 100" );
            m_MsgTbl[ (int)BaseMessageID.MSG_FILE_NOT_FOUND ]         = new AppMessageInfo( (int)BaseMessageID.MSG_FILE_NOT_FOUND         , Scpi.ErrorEventCode.MassStorageError, "File not found." );
            m_MsgTbl[ (int)BaseMessageID.MSG_WRITE_ERROR ]        = new AppMessageInfo( (int)BaseMessageID.MSG_WRITE_ERROR        , Scpi.ErrorEventCode.MassStorageError, "Write error" );
            m_MsgTbl[ (int)BaseMessageID.MSG_CAPTURETIME_AUTO ]           = new AppMessageInfo( (int)BaseMessageID.MSG_CAPTURETIME_AUTO           , Scpi.ErrorEventCode.SettingsConflict, "Not available when Capture Time is set to Auto." );
            m_MsgTbl[ (int)BaseMessageID.MSG_CAPTURETIME_MANUAL ]         = new AppMessageInfo( (int)BaseMessageID.MSG_CAPTURETIME_MANUAL         , Scpi.ErrorEventCode.SettingsConflict, "Not available when Capture Time is set to Manual." );
            m_MsgTbl[ (int)BaseMessageID.MSG_CAPTURETIME_MANUAL_STORAGE ]               = new AppMessageInfo( (int)BaseMessageID.MSG_CAPTURETIME_MANUAL_STORAGE               , Scpi.ErrorEventCode.SettingsConflict, "Not available when Capture Time is Manual and Capture Time Length is 1 Frame." );
            m_MsgTbl[ (int)BaseMessageID.MSG_UNMEASUREMENT_DISABLE ]           = new AppMessageInfo( (int)BaseMessageID.MSG_UNMEASUREMENT_DISABLE           , Scpi.ErrorEventCode.SettingsConflict, "Not available if not re-capture after changing common parameter." );
            m_MsgTbl[ (int)BaseMessageID.MSG_MEASUREMENT_DISABLE ]           = new AppMessageInfo( (int)BaseMessageID.MSG_MEASUREMENT_DISABLE           , Scpi.ErrorEventCode.SettingsConflict, "Not available during measurement." );
            m_MsgTbl[ (int)BaseMessageID.MSG_DIGITIZE_DISABLE ]            = new AppMessageInfo( (int)BaseMessageID.MSG_DIGITIZE_DISABLE            , Scpi.ErrorEventCode.SettingsConflict, "Not available during Save Captured Data." );
            m_MsgTbl[ (int)BaseMessageID.MSG_STORAGE_DISABLE ]                = new AppMessageInfo( (int)BaseMessageID.MSG_STORAGE_DISABLE                , Scpi.ErrorEventCode.SettingsConflict, "Not available in Storage." );
            m_MsgTbl[ (int)BaseMessageID.MSG_SELECTED_ITEM_EMPTY ]           = new AppMessageInfo( (int)BaseMessageID.MSG_SELECTED_ITEM_EMPTY           , Scpi.ErrorEventCode.FileNameNotFound, "Selected item is empty." );
            m_MsgTbl[ (int)BaseMessageID.MSG_REPLAY_DISABLE ]            = new AppMessageInfo( (int)BaseMessageID.MSG_REPLAY_DISABLE            , Scpi.ErrorEventCode.SettingsConflict, "Not available while executing replay function." );
            m_MsgTbl[ (int)BaseMessageID.MSG_NO_REPLAY_DISABLE ]              = new AppMessageInfo( (int)BaseMessageID.MSG_NO_REPLAY_DISABLE              , Scpi.ErrorEventCode.SettingsConflict, "Only available while replaying." );
            m_MsgTbl[ (int)BaseMessageID.MSG_NOSUPPORT_SPANFREQ ]                   = new AppMessageInfo( (int)BaseMessageID.MSG_NOSUPPORT_SPANFREQ                   , Scpi.ErrorEventCode.SettingsConflict, "Unsupported SpanFrequency." );
            m_MsgTbl[ (int)BaseMessageID.MSG_NOSUPPORT_SAMPLINGCLOCK ]                  = new AppMessageInfo( (int)BaseMessageID.MSG_NOSUPPORT_SAMPLINGCLOCK                  , Scpi.ErrorEventCode.SettingsConflict, "Unsupported SamplingClock." );
            m_MsgTbl[ (int)BaseMessageID.MSG_NOSUPPORT_IQREVERSE ]             = new AppMessageInfo( (int)BaseMessageID.MSG_NOSUPPORT_IQREVERSE             , Scpi.ErrorEventCode.SettingsConflict, "Unsupported IQReverse." );
            m_MsgTbl[ (int)BaseMessageID.MSG_NOSUPPORT_TERMINAL ]               = new AppMessageInfo( (int)BaseMessageID.MSG_NOSUPPORT_TERMINAL               , Scpi.ErrorEventCode.SettingsConflict, "Unsupported Terminal." );
            m_MsgTbl[ (int)BaseMessageID.MSG_NOSUPPORT_CAPTURESAMPLE ]        = new AppMessageInfo( (int)BaseMessageID.MSG_NOSUPPORT_CAPTURESAMPLE        , Scpi.ErrorEventCode.SettingsConflict, "Shortage of data samples in IQ data file." );
		}

        /// <summary>
        /// SendMessageToView
        /// </summary>
        /// <param name="messageID">messageID</param>
        /// <param name="szAddMessage">szAddMessage</param>
        protected static void SendMessageToView( int messageID, String szAddMessage )
        {
            String szMessage = GetMessage( messageID );
            // The three-argument overload lets derived classes send their own text while the SCPI
            // code still comes from the entry for messageID.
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
            // Null or empty text stops here before the view, the SCPI code or the log is touched.
            // This covers every ID that GetMessage rejects.
            if( szMessage == null || szMessage == "" )
            {
            	return;
            }
            
            MessageInfo messageInfo = new MessageInfo( szMessage, szAddMessage, messageID );
            m_ViewMsg.Obj = messageInfo;
            m_Platform.SendToView( m_ViewMsg );
            SetScpiErrorCode( messageID );
            LogWrapperPlatform.Instance().ErrorLogPlatform(LogWrapperPlatform.ErrorType.ErrorShow, null, messageInfo);
        }

        /// <summary>
        /// SetScpiErrorCode
        /// </summary>
        /// <param name="messageID">messageID</param>
        protected static void SetScpiErrorCode( int messageID )
        {
            // A code is written on every call. SendMessageToView(-1, "text", null), for example,
            // shows the text and sets NoError.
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
            // IDs outside the range map to NoError, which clears the remote error code
            // instead of leaving it unchanged.
            Scpi.ErrorEventCode eScpiErrorCode = AppMainPlatform.Scpi.ErrorEventCode.NoError;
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
            // Only the empty string is filtered here. The remote code is set to DataOutOfRange
            // through the ScpiErrEvtCode property rather than looked up in the table.
            if (szMessage != "")
            {
                m_Platform.SetLastError(new MessageInfo(szMessage), true);

                // リモートエラー用
                m_Platform.ScpiErrEvtCode = AppMainPlatform.Scpi.ErrorEventCode.DataOutOfRange;
            }
        }
    }
}
