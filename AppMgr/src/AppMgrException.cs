/*
 * Carries an eAppMgrCmd code and turns it into readable English text. Either constructor stores
 * the code, and the optional extra string becomes the base Exception message. The overridden
 * Message looks up the fixed sentence for the code on each read and adds the extra string after a
 * space when one is present.
 */
using System;
using System.Security.Permissions;

namespace AppMgr {
	public class AppMgrException : Exception {

        /// <summary>
        /// The code chosen at construction; it is the only input to the switch in Message and is
        /// not changed afterwards.
        /// </summary>
        eAppMgrCmd m_ErrNo;

		/// <summary>
		/// Passing an empty string to the base makes base.Message empty, so Message is just the
		/// code's sentence.
		/// </summary>
		public AppMgrException(eAppMgrCmd error) : base("") {
			m_ErrNo = error;
		}
		/// <summary>
		/// add becomes the base message and is appended after the code's sentence when Message is
		/// read.
		/// </summary>
		public AppMgrException(eAppMgrCmd error, string add) : base(add) {
			m_ErrNo = error;
		}


        /// <summary>
        /// Built anew on every read; nothing is cached, so the result depends only on m_ErrNo and
        /// the base message.
        /// </summary>
        public override string Message {
            get {
                string msg = "";

                // Each listed code maps to one fixed sentence; a code missing from this switch
                // falls to default.
                switch (m_ErrNo) {

                    case eAppMgrCmd.MSG_LICENSE_INFO_FILE_NOTFOUND:
                        msg = "The License Information File Is Not Found";
                        break;
                    case eAppMgrCmd.MSG_SAVE_FILE_NAME_INPUT:
                        msg = "Not available in not inputting saving file name";
                        break;
                    case eAppMgrCmd.MSG_SPECIFY_DRIVE_NOTFOUND:
                        msg = "The Drive Is Not Found";
                        break;
                    case eAppMgrCmd.MSG_SPECIFY_FILE_NOTFOUND:
                        msg = "File not found";
                        break;
                    case eAppMgrCmd.MSG_SPECIFY_APP_NOTFOUND:
                        msg = "The specified application is not found";
                        break;
                    case eAppMgrCmd.MSG_LONADING_APP_FAILED:
                        msg = "Loading Application failed";
                        break;
                    case eAppMgrCmd.MSG_UNLONADING_APP_FAILED:
                        msg = "Unloading Application failed";
                        break;
                    case eAppMgrCmd.MSG_READ_FILE_FAILED:
                        msg = "File reading error";
                        break;
                    case eAppMgrCmd.MSG_WRITE_FILE_FAILED:
                        msg = "File writing error";
                        break;
                    case eAppMgrCmd.MSG_INSTALL_EXE_FILE_NOTFOUND:
                        msg = "The installation execution file is not found";
                        break;
                    case eAppMgrCmd.MSG_INSTALL_INFO_FILE_NOTFOUND:
			            msg = "The Installation Information File Is Not Found";
			            break;

                    case eAppMgrCmd.MSG_XML_FILE_ACCESS_ERROR:
                        msg = "XML File Access Error";
                        break;

                    case eAppMgrCmd.MSG_CAL_CAN:
                        msg = "CAL processing was canceled";
                        break;
                    case eAppMgrCmd.MSG_CAL_INI:
                        msg = "CAL initialization failed";
                        break;
                    case eAppMgrCmd.MSG_CAL_FAILED:
                        msg = "CAL measurement failed";
                        break;
                    case eAppMgrCmd.MSG_TOKEN_FAILED:
                        msg = "Token setting failed";
                        break;
                    case eAppMgrCmd.MSG_TIMEOUT_ERROR:
                        msg = "The time-out error occurred";
                        break;
                    case eAppMgrCmd.MSG_LICENSE_ILLEGAl:
                        msg = "License information is illegal";
                        break;
                    case eAppMgrCmd.MSG_APPLI_TOKEN_FAILED:
                        msg = "Switching Token between application programs failed";
                        break;
                    case eAppMgrCmd.MSG_APPLI_INACT_FAILED:
                        msg = "INACT specification to the application program failed";
                        break;
                    case eAppMgrCmd.MSG_TOKEN_RELEASE_FAILED:
                        msg = "Token release failed";
                        break;
                    case eAppMgrCmd.MSG_FAILE_NOT_SPECIFIED:
                        msg = "File name was not specified";
                        break;
                    case eAppMgrCmd.MSG_DRIVER_NOT_FOUND:
                        msg = "Drive is not found";
                        break;
                    case eAppMgrCmd.MSG_NOT_FOUND_RESTO:
                        msg = "Restoration file is not found";
                        break;
                    case eAppMgrCmd.MSG_ADD_IN_NOT_CONFIG:
                        msg = "Application program specified by Add-In cannot be loaded from CONFIG";
                        break;
                    case eAppMgrCmd.MSG_SPECIFIED_LOAD_APPLI:
                        msg = "Loaded application program was specified";
                        break;
                    case eAppMgrCmd.MSG_APPLI_LOADED:
                        msg = "A specified application program is being loaded or is being unloaded";
                        break;
                    case eAppMgrCmd.MSG_NOT_FOUND_APPLI:
                        msg = "The specified application is not found";
                        break;
                    case eAppMgrCmd.MSG_LOCAL_FAILED:
                        msg = "Transition to local (operation) state failed";
                        break;
                    case eAppMgrCmd.MSG_PROGRAM_NOT_FOUND:
                        msg = "Specified application program is not found";
                        break;
                    case eAppMgrCmd.MSG_OPENING_SHUTDOWN_FAILED:
                        msg = "Specified application program is not found";
                        break;
                    case eAppMgrCmd.MSG_LOOKUP_SHUTDOWN_FAILED:
                        msg = "LookupPrivilegeValue processing of privileged acquisition for Shutdown failed";
                        break;
                    case eAppMgrCmd.MSG_SET_SHUTDOWN_FAILED:
                        msg = "Set privileged acquisition for Shutdown failed";
                        break;
                    case eAppMgrCmd.MSG_SYSTEM_NOT_START:
                        msg = "System cannnot be started because neither the parameter file nor the installer file are normal";
                        break;
                    case eAppMgrCmd.MSG_GENERATING_FAILED:
                        msg = "Generating parameter file failed";
                        break;
                    case eAppMgrCmd.MSG_READING_FAILED:
                        msg = "Reading parameter file failed";
                        break;
                    case eAppMgrCmd.MSG_CONTRADICT_PARAMETER:
                        msg = "The number of Tokens contradicts that of the parameter file";
                        break;
                    case eAppMgrCmd.MSG_OUT_OFRANGE_NUMBER:
                        msg = "Port number is out of range";
                        break;
                    case eAppMgrCmd.MSG_SELECT_FAILED:
                        msg = "The number of Tokens contradicts that of the parameter file";
                        break;
                    case eAppMgrCmd.MSG_NOT_REGISTER_RESOURCE:
                        msg = "The resource name is not registered";
                        break;
                    case eAppMgrCmd.MSG_LAUNCHER_FAILED:
                        msg = "Launcher menu position acqisition failed";
                        break;
                    case eAppMgrCmd.MSG_PAGE_ACQUISITION_FAILED:
                        msg = "Menu page acquisition failed";
                        break;
                    case eAppMgrCmd.MSG_NUMBER_ACQUISITION_FAILED:
                        msg = "Menu number acquisition failed";
                        break;
                    case eAppMgrCmd.MSG_NOT_FOUND_VOLUME:
                        msg = "The specified volume name is not found";
                        break;
                    case eAppMgrCmd.MSG_INVALID_DATA:
                        msg = "Invalid string data";
                        break;
                    // An unlisted code leaves msg empty, so Message becomes only the extra text
                    // with a leading space, such as " detail", or an empty string when no extra
                    // text was given.
                    default:
                        break;

                }
                // If add was null, Exception.Message supplies its own default "Exception of type
                // ... was thrown." text, and that text is what gets appended here.
                string m = base.Message;
                if (m != null && m.Length > 0) {
                    // For example, MSG_READ_FILE_FAILED with add "config.xml" yields "File reading
                    // error config.xml"; with the first constructor, nothing is appended.
                    msg += " "+m;
                }
                return msg;
            }
        }
    }
}
