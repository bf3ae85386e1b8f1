/*
 * Handles remote configuration commands and queries. Each handler takes an Object that is an
 * ArrayList of parsed arguments. Handlers write settings into the shared document parameter array,
 * and sometimes also into the platform data library. Errors are reported through
 * ErrorControlConfig, and each handler returns a ReturnStatus. Queries leave their answer in
 * m_Platform.Remote.LastQueryResult. Application load and unload edit the application switch XML
 * and then message the app manager, restoring the XML entry if the message fails. Correction
 * commands resolve a file path and then delegate to CorrectionManager.
 */
using System;
using System.Linq;
using System.Collections;
using Parts = AppMainPlatform;
using ConfigLib;
using DCNTL.Library;
using AppConfig;

namespace ConfigDoc
{
    /// <summary>
    /// Every handler reads and writes the same parameter array taken from the document, so a
    /// command and its matching query see each other's values.
    /// </summary>
    public class RemoteConfigCommand
    {
        /// <summary>
        /// Caches the document's parameter array, platform, correction manager and platform data
        /// library. CommonClass receives the same platform and parameter array as this class.
        /// </summary>
        public RemoteConfigCommand(ConfigurationDoc Doc)
        {
            m_Doc = Doc;
            m_Param = Doc.GetParamArray();
            m_Platform = Doc.SaPlatform;
            m_CorrMgr = Doc.Correction;
            m_cDataInfo = m_Platform.DataLib;
            m_Common = new CommonClass(m_Platform, m_Param);
        }

        private ConfigurationDoc m_Doc;
        private CommonClass m_Common;
        private CorrectionManager m_CorrMgr;
        /// <summary>
        /// Indexed by a ParamId cast to long; each setting below reads or writes BaseValue at that
        /// index, and the queries cast BaseValue back to long.
        /// </summary>
        private Parts.ParamBaseDoc[] m_Param;
        private Parts.Platform m_Platform;
        private CDCntlLib m_cDataInfo = null;

        /// <summary>Command  "APPLICATION:AN2205A:LOAD"</summary>
        /// <param name="Obj">ArrayList[0]   = string application name.</param>
        /// <returns>command result.</returns>
        public Parts.ReturnStatus ApplicationLoadCommand(Object Obj)
        {
            // The argument is matched case-insensitively against strUserName, not against strName
            // or strInternalName.
            ArrayList arg = (ArrayList)Obj;
            string strApp = (string)arg[0];

            // One slot per menu position, 2 nCol values times 7 nPrg values, at index (nCol-1)*7 +
            // (nPrg-1); a 1 marks a position held by a loaded application.
            int[] buff = new int[14];
            int nPrg = 0, nCol = 0, nTemp;
            int nList = -1;

            Parts.ConfigXml.ApplicationSwitchXml xmlAppSw = new Parts.ConfigXml.ApplicationSwitchXml();
            ArrayList alApp = new ArrayList();

            if (!((Parts.ConfigXml.ApplicationSwitchBase)xmlAppSw).GetApplications(ref alApp))
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.XmlFile_Node_None, "[Applicationswitch.xml]::Load Application");
                return Parts.ReturnStatus.FAILURE;
            }
            Parts.ConfigXml.XML_APPLICATION_INFO_ITEM info, backinfo;
            int i = 0;
            // A single pass both marks occupied positions and looks for the requested application.
            // It breaks early only when the requested application is already loaded, which leaves
            // i below alApp.Count for the check after the loop.
            for (i = 0; i < alApp.Count; i++)
            {
                info = (Parts.ConfigXml.XML_APPLICATION_INFO_ITEM)alApp[i];
                if (info.strProgramStatus.CompareTo(Parts.ConfigCommonXmlString.Xml_Application_Loaded) == 0)
                {
                    if (string.Compare(info.strUserName, strApp, true) == 0)
                    {   // Same as load application
                        break;
                    }
                    try
                    {
                        // strMenuPosition is read as 'P', digit, 'F', digit; for example "P2F3"
                        // gives nCol 2 and nPrg 3. A string that is too short or has a non-digit
                        // makes Substring or ToInt32 throw, which is reported as a failure.
                        nCol = System.Convert.ToInt32(info.strMenuPosition.Substring(1, 1));
                        nPrg = System.Convert.ToInt32(info.strMenuPosition.Substring(3, 1));
                    }
                    catch
                    {
                        ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.XmlFile_Node_None, "[Applicationswitch.xml]::Load Application");
                        return Parts.ReturnStatus.FAILURE;
                    }

                    // Example: nCol 2, nPrg 3 gives (1*7) + 2 = 9.
                    nTemp = ((nCol - 1) * 7) + (nPrg - 1);
                    // valid
                    buff[nTemp] = 1;
                }
                else
                {   // No loaded
                    if (string.Compare(info.strUserName, strApp, true) == 0)
                    {   // ** Found
                        // An unloaded entry whose status is NoLicense can't be loaded; the error
                        // names it by strName rather than by the user name.
                        if (info.strProgramStatus.CompareTo("NoLicense") == 0)
                        {
                            ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.Error_NoLicense, info.strName);
                            return Parts.ReturnStatus.FAILURE;
                        }
                        // The loop keeps going after a match so every loaded position still gets
                        // marked; if several unloaded entries share the name, the last one is
                        // used.
                        nList = i;
                    }
                }
            }

            // True only when the loop stopped at the break for an application that is already
            // loaded.
            if (i < alApp.Count)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.Error_AlreadyLoaded);
                return Parts.ReturnStatus.FAILURE;
            }
            if (nList == -1)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.Error_NoApplication);
                return Parts.ReturnStatus.FAILURE;
            }

            //Search Vacancy
            for (i = 0; i < 14; i++)
            {
                if (buff[i] == 0)
                {
                    break;
                }
            }
            // i reaches 14 only when all positions are taken; otherwise i is the lowest free
            // index, so page 1 fills before page 2.
            if (i == 14)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.Error_CantLoad);
                return Parts.ReturnStatus.FAILURE;
            }
            // Converts the index back; for example, i = 9 gives nCol 2 and nPrg 3, which is
            // written below as "P2F3".
            nCol = (i / 7) + 1;
            nPrg = (i % 7) + 1;

            // To back up for error.
            backinfo = (Parts.ConfigXml.XML_APPLICATION_INFO_ITEM)alApp[nList];

            // To update xml
            info = (Parts.ConfigXml.XML_APPLICATION_INFO_ITEM)alApp[nList];
            info.strProgramStatus = Parts.ConfigCommonXmlString.Xml_Application_Loaded;
            info.strMenuPosition = "P" + nCol.ToString() + "F" + nPrg.ToString();

            // The XML entry is addressed by strName, although the match above used strUserName.
            // The position is written first and the status second.
            if (!((Parts.ConfigXml.ApplicationSwitchBase)xmlAppSw).UpdateAppMenuPosition(info.strName, info.strMenuPosition))
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.XmlFile_Node_None, "[Applicationswitch.xml]::Update App Menu Position");
                return Parts.ReturnStatus.FAILURE;
            }
            if (!((Parts.ConfigXml.ApplicationSwitchBase)xmlAppSw).UpdateAppProgramStatus(info.strName, info.strProgramStatus))
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.XmlFile_Node_None, "[Applicationswitch.xml]::Update App Menu Program Status");
                return Parts.ReturnStatus.FAILURE;
            }

            // The launcher is told about the new menu layout before the load message. On failure,
            // Xml_ApplSwSet writes backinfo back to the XML.
            Parts.ReturnStatus ret = m_Common.AppManager_NotifyLauncherMenuPos_Send();
            if (ret != Parts.ReturnStatus.NoError)
            {
                m_Common.Xml_ApplSwSet(backinfo);    // *** Restore ***  Sw Controller XML file 
                return Parts.ReturnStatus.FAILURE;
            }

            // Erase preset param data(screenshot, screenshotTiff)
            ret = m_Common.LastParameter_Erase(info);
            // A failure to erase the saved last-parameter data doesn't stop the load.
            if (ret != Parts.ReturnStatus.NoError)
            {   // Ignore error
            }

            // The app manager is addressed by strInternalName; a failure here restores the XML the
            // same way as above.
            ret = m_Common.AppManager_LoadApp_Send(info.strInternalName);
            if (ret != Parts.ReturnStatus.NoError)
            {
                m_Common.Xml_ApplSwSet(backinfo);    // *** Restore ***  Sw Controller XML file 
                return Parts.ReturnStatus.FAILURE;
            }

            return Parts.ReturnStatus.NoError;
        }

        /// <summary>Command  "APPLICATION:AN2205A:UNLOAD"</summary>
        /// <param name="Obj">ArrayList[0]   = string application name.</param>
        /// <returns>command result.</returns>
        public Parts.ReturnStatus ApplicationUnLoadCommand(Object Obj)
        {
            ArrayList arg = (ArrayList)Obj;
            string strApp = (string)arg[0];

            Parts.ConfigXml.ApplicationSwitchXml xmlAppSw = new Parts.ConfigXml.ApplicationSwitchXml();
            ArrayList alApp = new ArrayList();

            if (!((Parts.ConfigXml.ApplicationSwitchBase)xmlAppSw).GetApplications(ref alApp))
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.XmlFile_Node_None, "[Applicationswitch.xml]::Get Application");
                return Parts.ReturnStatus.FAILURE;
            }
            Parts.ConfigXml.XML_APPLICATION_INFO_ITEM info, backinfo;
            int i = 0;
            // Stops at the first loaded entry whose user name matches. A matching entry that isn't
            // loaded fails at once with Error_NotLoaded.
            for (i = 0; i < alApp.Count; i++)
            {
                info = (Parts.ConfigXml.XML_APPLICATION_INFO_ITEM)alApp[i];
                if (info.strProgramStatus.CompareTo(Parts.ConfigCommonXmlString.Xml_Application_Loaded) == 0)
                {
                    if (string.Compare(info.strUserName, strApp, true) == 0)
                    {   // Found
                        break;
                    }
                }
                else
                {   // No loaded
                    if (string.Compare(info.strUserName, strApp, true) == 0)
                    {   // ** Found
                        ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.Error_NotLoaded);
                        return Parts.ReturnStatus.FAILURE;
                    }
                }
            }

            // i equals Count only when no entry had a matching user name.
            if (i == alApp.Count)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.Error_NoApplication);
                return Parts.ReturnStatus.FAILURE;
            }

            // To back up for error.
            backinfo = (Parts.ConfigXml.XML_APPLICATION_INFO_ITEM)alApp[i];

            // To update xml
            info = (Parts.ConfigXml.XML_APPLICATION_INFO_ITEM)alApp[i];
            // Setting the position to Xml_License_NoPosition frees the slot, because the load
            // command only counts positions of loaded entries as taken.
            info.strProgramStatus = Parts.ConfigCommonXmlString.Xml_Application_Unload;
            info.strMenuPosition = Parts.ConfigCommonXmlString.Xml_License_NoPosition;

            // To update xml
            if (!((Parts.ConfigXml.ApplicationSwitchBase)xmlAppSw).UpdateAppMenuPosition(info.strName, info.strMenuPosition))
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.XmlFile_Node_None, "[Applicationswitch.xml]::Update App Menu Position");
                return Parts.ReturnStatus.FAILURE;
            }
            if (!((Parts.ConfigXml.ApplicationSwitchBase)xmlAppSw).UpdateAppProgramStatus(info.strName, info.strProgramStatus))
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.XmlFile_Node_None, "[Applicationswitch.xml]::Update App Menu Program Status");
                return Parts.ReturnStatus.FAILURE;
            }

            // Unlike loading, no launcher menu message is sent. Only the unload message is sent,
            // with the same XML restore on failure.
            Parts.ReturnStatus ret = m_Common.AppManager_UnloadApp_Send(info.strInternalName);
            if (ret != Parts.ReturnStatus.NoError)
            {
                m_Common.Xml_ApplSwSet(backinfo);    // *** Restore ***  Sw Controller XML file 
                return Parts.ReturnStatus.FAILURE;
            }

            return Parts.ReturnStatus.NoError;
        }

        /// <summary>Command    "TERMINATOR:REMOTE"
        ///             :STORAGE:BOTH   
        /// </summary>
        /// <param name="Obj">
        ///     ArrayList[0]    = (int)
        ///                             0 .....Remote terminator
        ///                             1 .....Storage terminator
        ///                             2 .....Both
        /// </param>
        /// <returns>command result.</returns>
        public Parts.ReturnStatus DelimiterTerminatorCommand(Object Obj)
        {
            ArrayList arg = (ArrayList)Obj;
            // The argument code and the stored value differ: argument 0 stores 1, argument 1
            // stores 0, and argument 2 stores 2. The query maps them back.
            int nTermType = (int)arg[0];

            const long NONE = 0;
            long REMOTE = 1;
            long BOTH = 2;

            switch (nTermType)
            {
                case 0: // Remote
                    m_Param[(long)Parts.ParamId.Param_Usb_Remote_Terminator].BaseValue = REMOTE;
                    break;
                case 1: // Storage
                    m_Param[(long)Parts.ParamId.Param_Usb_Remote_Terminator].BaseValue = NONE;
                    break;
                case 2: // Both
                    m_Param[(long)Parts.ParamId.Param_Usb_Remote_Terminator].BaseValue = BOTH;
                    break;
                // Other codes leave the parameter unchanged, but the terminator message is still
                // sent and NoError is returned.
                default:
                    break;
            }
            // The send result is not checked, so this command always reports NoError.
            m_Common.AppManager_SendRemoteTerminator_Send();
            return Parts.ReturnStatus.NoError;
        }

        /// <summary>Command Query "TERMINATOR:REMOTE?"</summary>
        /// <param name="Obj">Obj  Status</param>
        /// <returns>command result.</returns>
        public Parts.ReturnStatus  DelimiterTerminatorQuery(Object Obj)
        {
            // Maps the stored value back to the argument code of the command: 0 gives "1", 1 gives
            // "0", 2 gives "2".
            long nTemp =(long)m_Param[(long)Parts.ParamId.Param_Usb_Remote_Terminator].BaseValue;

            const long NONE = 0;
            const long REMOTE = 1;
            const long BOTH = 2;

            long lbuff = nTemp;
            // Values above 2 return NoError without writing LastQueryResult. A negative value
            // reaches the default case, which also leaves it unwritten.
            if ( (nTemp>BOTH) )
            {   // *** Bad Param, no responce
                return Parts.ReturnStatus.NoError;
            }

            switch ((int)lbuff)
            {
                case (int)NONE:
                    m_Platform.Remote.LastQueryResult = "1";
                    break;
                case (int)REMOTE:
                    m_Platform.Remote.LastQueryResult = "0";
                    break;
                case (int)BOTH:
                    m_Platform.Remote.LastQueryResult = "2";
                    break;
                default:
                    break;
            }
            return Parts.ReturnStatus.NoError;
        }

        #region USB port control
		/// <summary>Command: connected control setting of the USB port</summary>
		/// <param name="Obj">ArrayList[0]    	= (int) 0 .....Remote
		/// 			                        	        other .Storage
		/// </param>
		/// <returns></returns>
		public Parts.ReturnStatus ConnectedControlSettingOfUSBPortCommand(Object Obj)
        {
			ArrayList arg = (ArrayList)Obj;

			// 0 selects remote; any other value, not only 1, selects storage.
			int setMode = (int)arg[0];

			long off = 0;
			long on = 1;

			// The two fix flags are always written as a complementary pair, so the query needs to
			// read only the remote one.
			if(setMode == 0)
			{	//REMote
				m_Param[(long)Parts.ParamId.Param_Usb_Remote_Fix].BaseValue = on;
				m_Param[(long)Parts.ParamId.Param_Usb_Storage_Fix].BaseValue = off;
			}
			else
			{	//Storage
				m_Param[(long)Parts.ParamId.Param_Usb_Remote_Fix].BaseValue = off;
				m_Param[(long)Parts.ParamId.Param_Usb_Storage_Fix].BaseValue = on;
			}

			// The parameters are already written when the remote address message goes out, so a
			// send failure leaves the new values in place.
			Parts.ReturnStatus ret = m_Common.AppManager_SendRemoteAddr_Send();
            if (ret != Parts.ReturnStatus.NoError)
            {
                //ShowMessaging Error
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.Error_SendMessage,
                                        "Send Remote Addr Msg Send Error");
                return Parts.ReturnStatus.FAILURE;
            }

			return Parts.ReturnStatus.NoError;
		}

		/// <summary>Query: connected control setting of the USB port</summary>
		/// <param name="Obj"></param>
		/// <returns></returns>
		public Parts.ReturnStatus ConnectedControlSettingOfUSBPortQuery(Object Obj)
		{
			// Any value other than 1, including an unexpected one, reports STORAGE.
			long uChar = (long)m_Param[(long)Parts.ParamId.Param_Usb_Remote_Fix].BaseValue;
			if(uChar == 1)
			{	//	REMOTE
				m_Platform.Remote.LastQueryResult = "REMOTE";
			}
			else
			{	//	STORAG
				m_Platform.Remote.LastQueryResult = "STORAGE";
			}
			return Parts.ReturnStatus.NoError;
		}
    	#endregion

        #region :SYSTem:SOUND
		/// <summary>Command "SYSTem:SOUND:STATe"</summary>
		/// <param name="Obj">on or off</param>
		/// <returns></returns>
        public Parts.ReturnStatus SoundSetupCommand(Object Obj)
        {
			ArrayList arg = (ArrayList)Obj;
			int nValue = (int)arg[0];

			// Param_InfoSoundFix holds 1 for ON and Param_InfoSoundVar holds its complement; the
			// query reads only the Fix flag.
			long off = 0;
			long on = 1;

			INFO_SOUND info_Sound = INFO_SOUND.Off;
			switch (nValue)
			{
			case 0:	//OFF
				info_Sound = INFO_SOUND.Off;
				m_Param[(long)Parts.ParamId.Param_InfoSoundFix].BaseValue = off;
				m_Param[(long)Parts.ParamId.Param_InfoSoundVar].BaseValue = on;
				break;
			case 1:	//ON
				info_Sound = INFO_SOUND.On;
				m_Param[(long)Parts.ParamId.Param_InfoSoundFix].BaseValue = on;
				m_Param[(long)Parts.ParamId.Param_InfoSoundVar].BaseValue = off;
				break;
			// Values other than 0 or 1 return NoError without changing anything or sending an
			// error.
			default:
				return Parts.ReturnStatus.NoError;
			}

			bool ret = true;
			// An exception from SetSoundInfo is handled the same as a false return. The parameters
			// above keep their new values either way.
			try
			{
				ret = m_cDataInfo.PropertyCopySetupInfo.SetSoundInfo(info_Sound);
			}
			catch
			{
				ret = false;
			}
			
			if (ret == false)
			{
				ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.Error_NotApply,
					"Write Sound Error");
				return Parts.ReturnStatus.FAILURE;	
			}

			return Parts.ReturnStatus.NoError;
        }

		/// <summary>Command Query "SYSTem:SOUND:STATe"</summary>
		/// <param name="Obj"></param>
		/// <returns>command result.</returns>
		public Parts.ReturnStatus SoundSetupQuery(Object Obj)
		{
			// Answers 1 or 0 in SCPI parameter mode, and ON or OFF otherwise.
			long nValue = (long)m_Param[(long)Parts.ParamId.Param_InfoSoundFix].BaseValue;

			if(nValue == 1)
				m_Platform.Remote.LastQueryResult = (m_Platform.Remote.IsScpiParamMode) ? "1" : "ON";
			else
				m_Platform.Remote.LastQueryResult = (m_Platform.Remote.IsScpiParamMode) ? "0" : "OFF";
			return Parts.ReturnStatus.NoError;
		}
        #endregion

        #region :SYSTem:DISPlay:INVerse:BACKground
        /// <summary>Command "SYSTem:DISPlay:INVerse:BACKground"</summary>
        /// <param name="Obj">normal or inverse</param>
        /// <returns></returns>
        public Parts.ReturnStatus CopyScreenColorSetupCommand(Object Obj)
        {
            ArrayList arg = (ArrayList)Obj;
            int nValue = (int)arg[0];

            long off = 0;
            long on = 1;

            // Here NORMal sets the Fix flag to 1 and INVerse sets the Var flag to 1, the reverse
            // of the pairing in the sound command.
            INFO_COLOR param = INFO_COLOR.Invert;
            switch (nValue)
            {
                case 0:	//NORMal
                    param = INFO_COLOR.Normal;
                    m_Param[(long)Parts.ParamId.Param_FileScreenRevFix].BaseValue = on;
                    m_Param[(long)Parts.ParamId.Param_FileScreenRevVar].BaseValue = off;
                    break;
                case 1:	//INVerse
                    param = INFO_COLOR.Invert;
                    m_Param[(long)Parts.ParamId.Param_FileScreenRevFix].BaseValue = off;
                    m_Param[(long)Parts.ParamId.Param_FileScreenRevVar].BaseValue = on;
                    break;
                // Values other than 0 or 1 return NoError and touch neither the parameters nor the
                // data library.
                default:
                    return Parts.ReturnStatus.NoError;
            }

            bool ret = true;
            // As in the sound command, an exception is reported as Error_NotApply after the
            // parameters have already been written.
            try
            {
                ret = m_cDataInfo.PropertyCopySetupInfo.SetColorInfo(param);
            }
            catch
            {
                ret = false;
            }

            if (ret == false)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.Error_NotApply,
                    "Write Color Error");
                return Parts.ReturnStatus.FAILURE;
            }

            return Parts.ReturnStatus.NoError;
        }

        /// <summary>Command Query "SYSTem:DISPlay:INVerse:BACKground"</summary>
        /// <param name="Obj"></param>
        /// <returns></returns>
        public Parts.ReturnStatus CopyScreenColorSetupQuery(Object Obj)
        {
            long nValue = (long)m_Param[(long)Parts.ParamId.Param_FileScreenRevFix].BaseValue;

            // Fix = 1 reports NORMAL and any other value reports REVERSE; in SCPI parameter mode
            // ToShortForm then shortens the word.
            if (nValue == 1)
                m_Platform.Remote.LastQueryResult = "NORMAL";
            else
                m_Platform.Remote.LastQueryResult = "REVERSE";

            if (m_Platform.Remote.IsScpiParamMode)
            {
                m_Platform.Remote.LastQueryResult = Parts.Scpi.ScpiString.ToShortForm(m_Platform.Remote.LastQueryResult);
            }

            return Parts.ReturnStatus.NoError;
        }
        #endregion

        #region :CONTrol:FREQref
        /// <summary>Command "CONTrol:FREQref"</summary>
        /// <param name="Obj">Freqref value</param>
        /// <returns></returns>
        public Parts.ReturnStatus FreqrefSetupCommand(Object Obj)
        {
            ArrayList arg = (ArrayList)Obj;
            // Convert.ToInt32 accepts any convertible boxed type, unlike the direct (int) casts in
            // the other commands.
            int nValue = System.Convert.ToInt32(arg[0]);

            long off = 0;
            long on = 1;

            // Argument 1 sets FreqrefVarFix and argument 0 sets FreqrefVarChange. An out-of-range
            // value returns FAILURE without sending an error, and nothing is written to the data
            // library.
            switch (nValue)
            {
                case 0:
                    m_Param[(long)Parts.ParamId.Param_FreqrefVarFix].BaseValue = off;
                    m_Param[(long)Parts.ParamId.Param_FreqrefVarChange].BaseValue = on;
                    break;
                case 1:
                    m_Param[(long)Parts.ParamId.Param_FreqrefVarFix].BaseValue = on;
                    m_Param[(long)Parts.ParamId.Param_FreqrefVarChange].BaseValue = off;
                    break;
                default:
                    return Parts.ReturnStatus.FAILURE;
            }

            return Parts.ReturnStatus.NoError;
        }

        /// <summary>Command Query "CONTRol:FREQref?"</summary>
        /// <param name="Obj"></param>
        /// <returns></returns>
        public Parts.ReturnStatus FreqrefSetupQuery(Object Obj)
        {
            // Only FreqrefVarChange is read. 1, set by argument 0, reports INT or 0; anything else
            // reports AUTO or 1.
            long nValue = (long)m_Param[(long)Parts.ParamId.Param_FreqrefVarChange].BaseValue;

            if (nValue == 1)
                m_Platform.Remote.LastQueryResult = (m_Platform.Remote.IsScpiParamMode) ? "0" : "INT";
            else
                m_Platform.Remote.LastQueryResult = (m_Platform.Remote.IsScpiParamMode) ? "1" : "AUTO";

            return Parts.ReturnStatus.NoError;
        }

        /// <summary>Command "CONTrol:FREQref:FREQuency"</summary>
        /// <param name="Obj">Freqref value</param>
        /// <returns></returns>
        public Parts.ReturnStatus ExtRefFreqSetup(Object Obj)
        {
            ArrayList arg = (ArrayList)Obj;
            long nValue;
            long off = 0;
            long on = 1;

            //ByPass
            if (!ConfigIF.GetInstance().GetConfigVersionInfoInstance().IsExtRef13MHzAvailable() && !(m_cDataInfo.PropertyOptionInfo.IsSoftOptionNum((uint)eOPTION.MX269000Ax, "MX269000A")))
            {
                // Reached only when the version info reports no 13 MHz external reference support
                // and the MX269000A soft option is absent.
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.Error_NotSupportSetting);
                return Parts.ReturnStatus.FAILURE;
            }

            // Rejected while FreqrefVarChange is 1, the state set by CONTrol:FREQref argument 0
            // and reported as INT.
            if ((long)m_Param[(long)Parts.ParamId.Param_FreqrefVarChange].BaseValue == 1)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.Error_NotSettingMode);
                return Parts.ReturnStatus.FAILURE;
            }

            // DEF and MIN map to 10000000 and MAX maps to 13000000; UP, DOWN and any other form
            // are rejected.
            if( arg[0] is Parts.Scpi.SpecificNumChar )
            {
                switch( ((Parts.Scpi.SpecificNumChar)arg[0]).Type )
                {
                    case Parts.Scpi.SpecificNumChar.NumberForm.DEF:
                    case Parts.Scpi.SpecificNumChar.NumberForm.MIN:
                        nValue = 10000000;
                        break;
                    case Parts.Scpi.SpecificNumChar.NumberForm.MAX:
                        nValue = 13000000;
                        break;
                    case Parts.Scpi.SpecificNumChar.NumberForm.UP:
                    case Parts.Scpi.SpecificNumChar.NumberForm.DOWN:
                    default:
                        ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.Param_Bad_Data);
                        return Parts.ReturnStatus.FAILURE;
                }
            }
            else if( arg[0] is long )
            {
                // A plain numeric argument must arrive boxed as long; an int or a double falls to
                // the error branch below.
                nValue = (long)arg[0];
            }
            else
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.Param_Bad_Data);
                return Parts.ReturnStatus.FAILURE;
            }

            // Values above 10000000 and up to 13000000 select 13 MHz; for example, 11000000 sets
            // ExtRefFreqVarFix to 1. Only exactly 10000000 selects 10 MHz, and lower values fail.
            if (nValue > 13000000)
            {
                string strErrPlus = "\nMax limit = 13000000\nMin limit = 10000000";
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.Param_Bad, strErrPlus, "");
                return Parts.ReturnStatus.FAILURE;
            }
            else if (nValue > 10000000)
            {   // for 13 MHz
                m_Param[(long)Parts.ParamId.Param_ExtRefFreqVarChange].BaseValue = off;
                m_Param[(long)Parts.ParamId.Param_ExtRefFreqVarFix].BaseValue = on;
            }
            else if (nValue == 10000000)
            {  // for 10 MHz
                m_Param[(long)Parts.ParamId.Param_ExtRefFreqVarChange].BaseValue = on;
                m_Param[(long)Parts.ParamId.Param_ExtRefFreqVarFix].BaseValue = off;
            }
            else
            {
                string strErrPlus = "\nMax limit = 13000000\nMin limit = 10000000";
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.Param_Bad, strErrPlus, "");
                return Parts.ReturnStatus.FAILURE;
            }

            return Parts.ReturnStatus.NoError;
        }

        /// <summary>Command Query "CONTRol:FREQref:FREQuency?"</summary>
        /// <param name="Obj"></param>
        /// <returns></returns>
        public Parts.ReturnStatus ExtRefFreqQuery(Object Obj)
        {
            //ByPass
            if (!ConfigIF.GetInstance().GetConfigVersionInfoInstance().IsExtRef13MHzAvailable() && !(m_cDataInfo.PropertyOptionInfo.IsSoftOptionNum((uint)eOPTION.MX269000Ax, "MX269000A")))
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.Error_NotSupportSetting);
                return Parts.ReturnStatus.FAILURE;
            }
            // Reports only the two stored states: ExtRefFreqVarChange = 1 gives 10000000, and
            // anything else gives 13000000. A set of 11000000 therefore reads back as 13000000.
            if ((long)m_Param[(long)Parts.ParamId.Param_ExtRefFreqVarChange].BaseValue == 1)
                m_Platform.Remote.LastQueryResult = "10000000";
            else
                m_Platform.Remote.LastQueryResult = "13000000";

            return Parts.ReturnStatus.NoError;
        }
        #endregion

        #region :CORRection
        /// <summary>
        /// Passes the argument object to the correction manager unchanged.
        /// </summary>
        public Parts.ReturnStatus CorrectionMakeup(Object Obj)
        {
            return m_CorrMgr.SetCorrectionData(Obj);
        }

        public Parts.ReturnStatus CorrectionClear(Object Obj)
        {
            return m_CorrMgr.ClearCorrectionData();
        }

        /// <summary>
        /// Resolves a path under the COUPLING_WINDOW user folder with header Corr and extension
        /// .csv, then checks that it is writable before saving.
        /// </summary>
        public Parts.ReturnStatus CorrectionSave(Object Obj)
        {
            string fullPath;
            var Save = new RemoteSaveRecallPreProcess(m_Platform)
            {
                Header = "Corr",
                Extension = ".csv",
                IsAppFolder = false,
                TargetFolder = Parts.FileControl.UserSubFolder.COUPLING_WINDOW
            };
            if (Save.RemoteSavePreProcess((ArrayList)Obj, out fullPath) != Parts.ReturnStatus.NoError)
            {
                return Parts.ReturnStatus.FAILURE;
            }

            // An existing file doesn't block the save. Any status not listed here falls through,
            // and the save goes ahead.
            switch ( Parts.FileControl.IsWritableStatus(fullPath) )
            {
                case Parts.FileControl.ErrorCodeId.NoError:
                case Parts.FileControl.ErrorCodeId.Result_IsExistFile:
                    break;
                case Parts.FileControl.ErrorCodeId.Param_BadPath:
                    Parts.ErrorControlCommon.SendErrorOnRemote(Parts.ErrorCode.RMT_ParameterError);
                    return Parts.ReturnStatus.FAILURE;
                case Parts.FileControl.ErrorCodeId.Param_BadFile:
                    Parts.ErrorControlCommon.SendErrorOnRemote(Parts.ErrorCode.InvalidCharacter_Main);
                    return Parts.ReturnStatus.FAILURE;
                case Parts.FileControl.ErrorCodeId.Function_Error:
                case Parts.FileControl.ErrorCodeId.Internal_Error:
                    Parts.ErrorControlCommon.SendErrorOnRemote(Parts.ErrorCode.SaveRecall_WriteError);
                    return Parts.ReturnStatus.FAILURE;
            }

            if (m_CorrMgr.SaveCorrectionData(fullPath) != Parts.ReturnStatus.NoError)
            {
                return Parts.ReturnStatus.FAILURE;
            }

            return Parts.ReturnStatus.NoError;
        }

        /// <summary>
        /// Uses the same folder, header and extension as CorrectionSave, but runs only the recall
        /// pre-processing and no writability check.
        /// </summary>
        public Parts.ReturnStatus CorrectionLoad(Object Obj)
        {
            string fullPath;
            var Load = new RemoteSaveRecallPreProcess(m_Platform)
            {
                Header = "Corr",
                Extension = ".csv",
                IsAppFolder = false,
                TargetFolder = Parts.FileControl.UserSubFolder.COUPLING_WINDOW
            };
            if (Load.RemoteRecallPreProcess((ArrayList)Obj, out fullPath) != Parts.ReturnStatus.NoError)
            {
                return Parts.ReturnStatus.FAILURE;
            }

            if (m_CorrMgr.LoadCorrectionData(fullPath) != Parts.ReturnStatus.NoError)
            {
                return Parts.ReturnStatus.FAILURE;
            }
            return Parts.ReturnStatus.NoError;
        }
        #endregion
    }
}
