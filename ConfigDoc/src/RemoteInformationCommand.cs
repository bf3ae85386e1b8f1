/*
 * Answers remote information queries: product identity, accumulated running time, calibration
 * time, switch counters, hardware and software options, and application, FPGA and hardware
 * versions. Most query methods take an ArrayList whose first element selects the item. They read
 * values through the data library cached from the platform in the constructor, or through ConfigIF
 * and XML readers, and write the text answer to m_Platform.Remote.LastQueryResult. The returned
 * ReturnStatus only tells whether the read worked; the core query methods report a failed read
 * through ErrorControlConfig.SendError_ForRemote and return without touching LastQueryResult. The
 * Syst* methods check or build the parameter list and then hand it to those core methods.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using AppMainPlatform;
using AppMainPlatform.ConfigXml;
using AppConfig;
using DCNTL.Library;
using ConfigLib;

namespace ConfigDoc
{
    public partial class RemoteInformationCommand
    {
        private ParamBaseDoc[] m_Param;
        /// <summary>
        /// Supplies the data library and the Remote object whose LastQueryResult receives the
        /// answers.
        /// </summary>
        private Platform m_Platform;
        /// <summary>
        /// Every product, running-time, calibration, switch and option read goes through this
        /// library, so it must be non-null before any query runs.
        /// </summary>
        private CDCntlLib m_cDataInfo = null;
        private string[] stSoftVersionName = { "Signal Analyzer", "Spectrum Analyzer", "Signal Generator" };
        private string[] stFPGAVersionName = { "Interface Board", "Measure Board", "SG BaseBand Board" };

        /**********************************************************************/
        // 概  要：Informationコマンド用コンストラクタ
        // 詳  細：コマンドオブジェクトの初期化
        /**********************************************************************/
        public RemoteInformationCommand(Platform platform, ParamBaseDoc[] param)
        {
            m_Param = param;
            m_Platform = platform;
            // Cached once, so a later change to m_Platform.DataLib is not seen by this object.
            m_cDataInfo = m_Platform.DataLib;
        }

        /**********************************************************************/
        // 概  要：システム情報クエリを応答する
        // 引  数：   Obj：  応答パラメータ
        // 戻り値 ：正常にデータ読み込みした場合　：状態”0”
        //　　　　　 失敗にデータ読み込みした場合　：状態”1”
        /**********************************************************************/
        public ReturnStatus SystemInformationQuery(object Obj)
        {
            // Obj must be an ArrayList whose first element is a boxed int; a null, empty or
            // differently typed list throws here, outside any try block.
            ArrayList Al = (ArrayList)Obj;
            int iOperation = (int)Al[0];

            DCNT_PRODUCT_INFO_ITEM tProductInfo;
            tProductInfo = new DCNT_PRODUCT_INFO_ITEM();

            // All three reads (product, running time, calibration) run for every operation, so a
            // failure in any one of them fails the whole query even when the requested item does
            // not use that data.
            bool bRetProductInfo = true;
            try
            {
                bRetProductInfo = m_cDataInfo.PropertyProductInfo.GetProductInfo(ref tProductInfo);
            }
            catch
            {
                // A thrown exception is treated the same as a false return, so every read failure
                // takes the same error path.
                bRetProductInfo = false;
            }

            if (bRetProductInfo == false)
            {
                //プロダクト情報データ取得に失敗
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ID_IOCONTROL_READFLASHROM_DATA, "Read Product Information Error");

                return ReturnStatus.RETURN_NG;
            }

            // Stored running time from flash; the minutes since this application session started
            // are added to it below.
            uint uiTimeOfWork = 0;
            bool bRetHoure = true;
            try
            {
                bRetHoure = m_cDataInfo.PropertyAccumuInfoSwitch.GetHouresWorked(ref uiTimeOfWork);
            }
            catch
            {
                bRetHoure = false;
            }

            if (bRetHoure == false)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ID_IOCONTROL_READFLASHROM_DATA, "Read Running Time Error");
                return ReturnStatus.RETURN_NG;
            }
            else
            {
                ConfigIF tConfigIF = ConfigIF.GetInstance();
                
                //Appの立ち上げからの累積時間を分単位で取得。
                DateTime tStartTimeStamp = tConfigIF.GetConfigStartTime();
                DateTime tNowTimeStamp = DateTime.Now;                
                TimeSpan tSpan = tNowTimeStamp - tStartTimeStamp;
                // The cast truncates TotalMinutes. For example, a session started 90.7 minutes ago
                // adds 90, so a stored 1200 becomes 1290.
                uint uiTime = (uint)tSpan.TotalMinutes;
                uiTimeOfWork = uiTimeOfWork + uiTime;

                // The calibration final info supplies the answer for operation 5.
                DCNT_CAL_FAINAL_INFO tCalFinalInfo;
                tCalFinalInfo = new DCNT_CAL_FAINAL_INFO();

                bool bRetCalFinal = true;
                try
                {
                    bRetCalFinal = m_cDataInfo.PropertyCalStatusInfo.GetCalFinalInfo(ref tCalFinalInfo);
                }
                catch
                {
                    bRetCalFinal = false;
                }

                if (bRetCalFinal == false)
                {
                    ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ID_IOCONTROL_READFLASHROM_DATA, "Read Cal Final Inforamation Error");
                    return ReturnStatus.RETURN_NG;
                }

                string strRemoteResult = null;

                // Selector values are: 0 for name, model and serial joined by commas; 1 to 3 for
                // each of these alone; 4 for running time; 5 for the calibration time string; 6
                // for the switch counters. Any other value answers an empty string but still
                // returns RETURN_OK.
                switch (iOperation)
                {
                    case 0:
                        strRemoteResult = tProductInfo.strNameOfArticle + "," + tProductInfo.strModelName + "," + tProductInfo.strSerialNum;
                        break;
                    case 1:
                        strRemoteResult = tProductInfo.strNameOfArticle;
                        break;
                    case 2:
                        strRemoteResult = tProductInfo.strModelName;
                        break;
                    case 3:
                        strRemoteResult = tProductInfo.strSerialNum;
                        break;
                    case 4:
                        strRemoteResult = uiTimeOfWork.ToString();  // 分単位
                        break;
                    case 5:
                        strRemoteResult = tCalFinalInfo.strCalInfoFinalTimeOfDay;
                        break;
                    case 6:
                        // Switch data is read only for operation 6, and it never fails the query;
                        // errors there turn into the answer "0".
                        strRemoteResult = GetSystemInformationQuery_Switch();
                        break;
                    default:
                        strRemoteResult = "";
                        break;
                }

                // The answer goes back through the platform's remote object, not through the
                // return value.
                m_Platform.Remote.LastQueryResult = strRemoteResult;
                return ReturnStatus.RETURN_OK;
            }
        }

        /**********************************************************************/
        // 概  要：Switchの項目クエリの応答処理。
        // 詳  細：AccumuInfoSwitchにアクセスする。
        // 戻り値 ： 取得したSwitchの値
        /**********************************************************************/
        private string GetSystemInformationQuery_Switch()
        {
            // Builds the count followed by each switch's change count. For example, a count of 2
            // with values 5 and 9 gives "2,5,9".
            string strSwitch = "";
            UInt16 uiNum = 0;
            bool bRet = true;
            ArrayList aAccumuInfoSwitchList = new ArrayList();
            try
            {
                // The list is read before the count, and the loop trusts the count. If the count
                // is larger than the list, the indexing throws inside the try and the answer falls
                // back to "0".
                bRet = m_cDataInfo.PropertyAccumuInfoSwitch.GetArrayAccumuInfoSwitch(ref aAccumuInfoSwitchList);
                if (bRet)
                {
                    bRet = m_cDataInfo.PropertyAccumuInfoSwitch.GetAccumuInfoSwitchCount(ref uiNum);
                    if (bRet)
                    {
                        strSwitch = uiNum.ToString();
                        DCNT_ACCUMU_INFO_SWITCH dcntAccuSw;
                        for (int i = 0; i < uiNum; i++)
                        {
							// Each element is unboxed to DCNT_ACCUMU_INFO_SWITCH; an element of
							// another type throws and is handled by the catch below.
							dcntAccuSw = (DCNT_ACCUMU_INFO_SWITCH)aAccumuInfoSwitchList[i];
							strSwitch = strSwitch + "," + dcntAccuSw.uiSwitchNumOfTimeChange;
                        }
                    }
                    else
                    {
                        LogConfig.GetInstance().LogError("Remote", 200, "sysinfo? switch datalib count false");
                        strSwitch = "0";
                    }
                }
                else
                {
                    LogConfig.GetInstance().LogError("Remote", 200, "sysinfo? switch datalib false");
                    strSwitch = "0";
                }
            }
            catch (Exception e)
            {
            	// Any exception, even after part of the string was built, replaces the whole
            	// answer with "0" and logs the message.
            	LogConfig.GetInstance().LogError("Remote", 200, "sysinfo? switch datalib error" + e.Message);
                strSwitch = "0";
            }

            return strSwitch;
        }
        
        /**********************************************************************/
        // 概  要：RunningTimeCountReadQueryコマンドの応答処理
        // 詳  細：稼働時間を読み出して応答する
        // 引  数：   Obj：  応答パラメータ
        // 戻り値 ：正常にデータ読み込みした場合　：状態”0”
        //　　　　　 失敗にデータ読み込みした場合　：状態”1”
        /**********************************************************************/
        public ReturnStatus RunningTimeCountReadQuery(object Obj)
        {
            // Uses the same running-time calculation as operation 4 of SystemInformationQuery,
            // without the product and calibration reads, so only the running-time read can fail
            // it. Obj is not read.
            UInt32 uiHoureWorked = 0;
            bool bRetHoure = true;
            try
            {
                bRetHoure = m_cDataInfo.PropertyAccumuInfoSwitch.GetHouresWorked(ref uiHoureWorked);
            }
            catch
            {
                bRetHoure = false;
            }

            if (bRetHoure == false)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ID_IOCONTROL_READFLASHROM_DATA, "Read Running Time Error");
                return ReturnStatus.RETURN_NG;
            }
            else
            {
                ConfigIF tConfigIF = ConfigIF.GetInstance();
                
                //Appの立ち上げからの累積時間を分単位で取得。
                DateTime tStartTimeStamp = tConfigIF.GetConfigStartTime();
                DateTime tNowTimeStamp = DateTime.Now;
                TimeSpan tSpan = tNowTimeStamp - tStartTimeStamp;
                // Truncated minutes since the session start are added to the stored value.
                uint uiTime = (uint)tSpan.TotalMinutes;
                uiHoureWorked = uiHoureWorked + uiTime;
                
                m_Platform.Remote.LastQueryResult = uiHoureWorked.ToString();
            }

            return ReturnStatus.RETURN_OK;
        }

        /**********************************************************************/
        // 概  要：OPTIONコマンドの応答処理
        // 引  数：   Obj：  応答パラメータ
        // 戻り値 ：正常にデータ読み込みした場合　：状態”0”
        //　　　　　 失敗にデータ読み込みした場合　：状態”1”
        /**********************************************************************/
        public ReturnStatus OptionInformationQuery(object Obj)
        {
            bool bRet;

            ArrayList Al = (ArrayList)Obj;
            // Selector 0 returns hardware then software options, 1 returns hardware only and 2
            // returns software only. Any other value leaves the answer empty but returns
            // RETURN_OK.
            int iArrayOffset = (int)Al[0];

            // Indexes 0 and 1 map an option's switch value to its text. Entries whose switch is 2
            // or more are skipped, which keeps the index in range.
            string[] sArrayAvailableStatus = new string[2];
            sArrayAvailableStatus[0] = "OFF";
            sArrayAvailableStatus[1] = "ON";
            string sOptResult = "";
            string sOptResult2 = "";
            // Both loops share one buffer. The software loop overwrites hardware slots, which does
            // no harm because the hardware text is already built. An index past 100 throws inside
            // the try and is reported as a read error.
            DCNT_OPTION_INFO_ITEM[] tOptionInfo = new DCNT_OPTION_INFO_ITEM[100];

            string sNmodelName;

            if ((iArrayOffset == 0) ||
                (iArrayOffset == 1)
                )
            {
                UInt16 uiHoptCount = 0;

                try
                {
                    bRet = m_cDataInfo.PropertyOptionInfo.GetHardOptinCount(ref uiHoptCount);
                }
                catch
                {
                    bRet = false;
                }

                if (!bRet)
                {
                    ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ID_IOCONTROL_READFLASHROM_DATA, "Read Hard Optin Count Error");
                    return ReturnStatus.RETURN_NG;
                }

                UInt16 uiValidCount = 0;

                for (int j = 0; j < uiHoptCount; j++)
                {
                    try
                    {
                        // Options are numbered from 1 in the data library, so slot j holds option
                        // j + 1.
                        bRet = m_cDataInfo.PropertyOptionInfo.GetHardOption((UInt16)(j + 1), ref tOptionInfo[j]);
                    }
                    catch
                    {
                        bRet = false;
                    }

                    if (!bRet)
                    {
                        ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ID_IOCONTROL_READFLASHROM_DATA, "Read Hard Option Error");
                        return ReturnStatus.RETURN_NG;
                    }

                    if (tOptionInfo[j].uiOptionSwitch < 2)
                    {
                        // Each hardware entry is its number padded to three digits, then status,
                        // then name. For example, option 7 switched on gives "007,ON,name".
                        sOptResult2 = sOptResult2 + string.Format("{0:000}", tOptionInfo[j].uiOptionNum) + "," +
                                                  sArrayAvailableStatus[tOptionInfo[j].uiOptionSwitch] + "," +
                                                  tOptionInfo[j].strOptionName;
                        uiValidCount++;

                        // A comma follows each listed entry except at the last index when only
                        // hardware is asked for. With selector 0, that trailing comma joins this
                        // block to the software block appended later.
                        if ((j < uiHoptCount - 1) || (iArrayOffset == 0))
                        {
                            sOptResult2 = sOptResult2 + ",";
                        }
                    }
                }

                // The hardware block is the number of listed entries followed by the entries, for
                // example "2,001,ON,A,002,OFF,B".
                sOptResult = uiValidCount + "," + sOptResult2;
            }

            if ((iArrayOffset == 0) ||
                (iArrayOffset == 2)
                )
            {
                UInt16 uiSoptCount = 0;
                UInt16 uiValidSoftCount = 0;
                // Reset so the software block does not repeat the hardware entries.
                sOptResult2 = "";

                try
                {
                    bRet = m_cDataInfo.PropertyOptionInfo.GetSoftOptinCount(ref uiSoptCount);
                }
                catch
                {
                    bRet = false;
                }

                if (!bRet)
                {
                    ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ID_IOCONTROL_READFLASHROM_DATA, "Read Soft Optin Count Error");
                    return ReturnStatus.RETURN_NG;
                }

                for (int k = 0; k < uiSoptCount; k++)
                {
                    try
                    {
                        bRet = m_cDataInfo.PropertyOptionInfo.GetSoftOption((UInt16)(k + 1), ref tOptionInfo[k]);
                    }
                    catch
                    {
                        bRet = false;
                    }

                    if (!bRet)
                    {
                        ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ID_IOCONTROL_READFLASHROM_DATA, "Read Soft Option Error");
                        return ReturnStatus.RETURN_NG;
                    }

                    if (tOptionInfo[k].uiOptionSwitch < 2)
                    {
                        sNmodelName = tOptionInfo[k].strOptionModelName;

                        // Software entries put the option model name first: model, number, status,
                        // name.
                        sOptResult2 = sOptResult2 + sNmodelName + "," +
                                                    string.Format("{0:000}", tOptionInfo[k].uiOptionNum) + "," +
                                                    sArrayAvailableStatus[tOptionInfo[k].uiOptionSwitch] + "," +
                                                    tOptionInfo[k].strOptionName;
                        uiValidSoftCount++;

                        // Only the last index gets no comma.
                        if (k < uiSoptCount - 1)
                        {
                            sOptResult2 = sOptResult2 + ",";
                        }
                    }
                }

                // Appended after the hardware block. For selector 2 the hardware part is empty, so
                // the answer starts with the software count.
                sOptResult = sOptResult + uiValidSoftCount + "," + sOptResult2;
            }

            // The whole answer is upper-cased, including option and model names.
            m_Platform.Remote.LastQueryResult = sOptResult.ToUpper();

            return ReturnStatus.RETURN_OK;
        }

        /**********************************************************************/
        // 概  要：SoftwareVersionQueryコマンドの応答処理
        // 詳  細：引数　      ： SYSTem:APPLication:VERSion? [<項目名＞]
        //　　　                    <項目名＞　：　任意の型　（省略可）
        // 返却値　：項目名＞が指定された場合、その項目のApplication Versionの文字列
        /**********************************************************************/
        public ReturnStatus SoftwareVersionQuery(object Obj)
        {
            // The first list element must be a string item name.
            ArrayList Al = (ArrayList)Obj;
            string strName = (string)Al[0];

            XML_APPLICATION_INFO_ITEM tAppInfo;
            ArrayList alAppInfo = new ArrayList();
            ApplicationSwitchXml appSw = new ApplicationSwitchXml();
            // The application list is loaded before the ALL check, so a load failure rejects even
            // an ALL request.
            bool bRetAppInfo = ((ApplicationSwitchBase)appSw).GetApplications(ref alAppInfo);
            if (bRetAppInfo == false)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ID_IOCONTROL_THREAD_ABNORMALITY);
                return ReturnStatus.RETURN_NG;
            }


            // An ALL parameter answers the package version from the setup XML instead of a single
            // application's version.
            if (strName.CompareTo(AppMainPlatform.ConfigCommonXmlString.Remote_Param_ALL) == 0)
            {
                // ALLの場合はパッケージVersionを返す
                m_Platform.Remote.LastQueryResult = GetPackageVersion();
                return ReturnStatus.RETURN_OK;
            }

            // Looks up the application by its user name in the loaded list; a name that is not
            // found is reported as an internal error.
            bool bRet = appSw.GetApplicationStruct_FromUserName(enAppSwitchInfo.UserName, strName, alAppInfo, out tAppInfo);
            if (bRet == false)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ID_IOCONFIG_IF_INTERNAL_ERROR);
                return ReturnStatus.RETURN_NG;
            }

            // The version is returned upper-cased.
            m_Platform.Remote.LastQueryResult = tAppInfo.strVersion.ToUpper();


            return ReturnStatus.RETURN_OK;
        }

        /**********************************************************************/
        // 概  要：FpgaVersionQueryコマンドの応答処理
        // 詳  細： 引数　      ： SYSTem:FPGA:VERSion? [<項目名＞]
        //                            <項目名＞　：　任意の型　（省略可）
        // 返却値　：項目名＞が指定された場合、その項目のFPGAVersionの文字列
        /**********************************************************************/
        public ReturnStatus FpgaVersionQuery(object Obj)
        {
            ArrayList Al = (ArrayList)Obj;
            string strName = (string)Al[0];
            string fpgaVersion = null;

            ConfigVersionInfo verInfo = ConfigIF.GetInstance().GetConfigVersionInfoInstance();
            // ConfigVersionInfo does all the name resolution. This method only reports a failure
            // and upper-cases the text.
            bool bRetFpgaVer = verInfo.GetRemoteFpgaVersion(strName, out fpgaVersion);
            if (bRetFpgaVer == false)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ID_IOCONFIG_IF_INTERNAL_ERROR);
                return ReturnStatus.RETURN_NG;
            }

            m_Platform.Remote.LastQueryResult = fpgaVersion.ToUpper();

            return ReturnStatus.RETURN_OK;
        }

        /**********************************************************************/
        // 概  要：HardwareRevisionQueryコマンドの応答処理
        // 詳  細： 引数　      ： SYSTem:HARDware:REVision? [<項目名＞]
        //                            <項目名＞　：　任意の型　（省略可）
        // 返却値　：項目名＞が指定された場合、その項目のHardware Revisionの文字列
        /**********************************************************************/
        public ReturnStatus HardwareRevisionQuery(object Obj)
        {
            ArrayList Al = (ArrayList)Obj;
            string strName = (string)Al[0];
            string hardRev = null;

            ConfigVersionInfo verInfo = ConfigIF.GetInstance().GetConfigVersionInfoInstance();
            // Works the same way as FpgaVersionQuery, but for hardware revisions.
            bool bRetHardRev = verInfo.GetRemoteHardwareRevision(strName, out hardRev);
            if (bRetHardRev == false)
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ID_IOCONFIG_IF_INTERNAL_ERROR);
                return ReturnStatus.RETURN_NG;
            }

            m_Platform.Remote.LastQueryResult = hardRev.ToUpper();

            return ReturnStatus.RETURN_OK;
        }

 
        /**********************************************************************/
        // 概  要：SystemApplicationVersionQueryコマンドの応答処理
        // 詳  細：引数　      ： SYSTem:APPLication:VERSion? <項目名＞
        //　　　                    <項目名＞　：　任意の型　（省略可）
        // 返却値　：項目名＞が指定された場合、その項目のApplication Versionの文字列
        /**********************************************************************/
        public ReturnStatus SystApplVersQuery(object Obj)
        {
            try
            {
                ArrayList Al = (ArrayList)Obj;
                string strName = (string)Al[0];
                // Plain version queries refuse the literal "ALL", because SystApplVersCatQuery
                // builds that request itself. The comparison is case-sensitive, so other spellings
                // pass through.
                if ("ALL" == strName)
                {
                    // ALLは指定不可
                    ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ID_IOCONFIG_IF_INTERNAL_ERROR);
                    return ReturnStatus.RETURN_NG;
                }
            }
            catch
            {
                // A null, empty or non-string parameter ends up here and is reported as an
                // internal error instead of throwing to the caller.
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ID_IOCONFIG_IF_INTERNAL_ERROR);
                return ReturnStatus.RETURN_NG;
            }
            
            // The same Obj is passed on, so SoftwareVersionQuery reads the first element again.
            return SoftwareVersionQuery(Obj);
        }

        /**********************************************************************/
        // 概  要：SystemApplicationVersionCatalogQueryコマンドの応答処理
        // 詳  細：引数　      ： SYSTem:APPLication:VERSion:CATalog?
        // 返却値　：パッケージVersion
        /**********************************************************************/
        public ReturnStatus SystApplVersCatQuery(object Obj)
        {
            // Builds a one-element request so the catalog goes through the same path as a named
            // query and gets the package version. Obj is not read.
            ArrayList Al = new ArrayList();
            Al.Add("ALL");
            
            return SoftwareVersionQuery(Al);
        }


        /**********************************************************************/
        // 概  要：SystemFpgaVersionQueryコマンドの応答処理
        // 詳  細：引数　      ： SYSTem:FPGA:VERSion? [<項目名＞]
        //                            <項目名＞　：　任意の型　（省略可）
        // 返却値　：項目名＞が指定された場合、その項目のFPGAVersionの文字列
        /**********************************************************************/
        public ReturnStatus SystFpgaVersQuery(object Obj)
        {
            try
            {
                ArrayList Al = (ArrayList)Obj;
                string strName = (string)Al[0];
                if ("ALL" == strName)
                {
                    // ALLは指定不可
                    ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ID_IOCONFIG_IF_INTERNAL_ERROR);
                    return ReturnStatus.RETURN_NG;
                }
            }
            catch
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ID_IOCONFIG_IF_INTERNAL_ERROR);
                return ReturnStatus.RETURN_NG;
            }
            
            // Forwards the checked request unchanged.
            return FpgaVersionQuery(Obj);
        }

        /**********************************************************************/
        // 概  要：SystemFpgaVersionCatalogQueryコマンドの応答処理
        // 詳  細：引数　      ： SYSTem:FPGA:VERSion:CATalog?
        // 返却値　：全項目のFPGAVersion
        /**********************************************************************/
        public ReturnStatus SystFpgaVersCatQuery(object Obj)
        {
            // A one-element ALL request lets GetRemoteFpgaVersion decide what the catalog
            // contains. Obj is not read.
            ArrayList Al = new ArrayList();
            Al.Add("ALL");
            
            return FpgaVersionQuery(Al);
        }

        /// <summary>
        /// 
        /// ハードウェアオプションカタログ読出し
        /// 
        /// </summary>
        public ReturnStatus SystHardOptCatQuery(object Obj)
        {
            ArrayList Al = new ArrayList();
            // Selector 1 asks OptionInformationQuery for the hardware block only. Obj is not read.
            Al.Add(1);
            return OptionInformationQuery(Al);
        }
        
        /// <summary>
        /// 
        /// ソフトウェアオプションカタログ読出し
        /// 
        /// </summary>
        public ReturnStatus SystSoftOptCatQuery(object Obj)
        {
            ArrayList Al = new ArrayList();
            // Selector 2 asks for the software block only. Obj is not read.
            Al.Add(2);
            return OptionInformationQuery(Al);
        }

        /// <summary>
        /// 
        /// ハードウェアリビジョン読出し
        /// 
        /// </summary>
        public ReturnStatus SystHardRevQuery(object Obj)
        {
            try
            {
                ArrayList Al = (ArrayList)Obj;
                string strName = (string)Al[0];
                if ("ALL" == strName)
                {
                    // ALLは指定不可
                    ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ID_IOCONFIG_IF_INTERNAL_ERROR);
                    return ReturnStatus.RETURN_NG;
                }
            }
            catch
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.ID_IOCONFIG_IF_INTERNAL_ERROR);
                return ReturnStatus.RETURN_NG;
            }
            
            // Forwards the checked request unchanged.
            return HardwareRevisionQuery(Obj);
        }
        
        /// <summary>
        /// 
        /// ハードウェアリビジョン読出し
        /// 
        /// </summary>
        public ReturnStatus SystHardRevCatQuery(object Obj)
        {
            ArrayList Al = new ArrayList();
            // ALL is passed through to GetRemoteHardwareRevision, which decides what the catalog
            // contains.
            Al.Add("ALL");
            return HardwareRevisionQuery(Al);
        }

        /// <summary>
        /// 
        /// システム情報読出し
        /// 
        /// </summary>
        /// <param name="Operation">読出し項目</param>
        public ReturnStatus SystInfQuery(int Operation)
        {
            ArrayList Al = new ArrayList();
            // Boxed as an int, matching the cast SystemInformationQuery applies to the first
            // element.
            Al.Add(Operation);
            return SystemInformationQuery(Al);
        }
        
        
        /// <summary>
        ///
        /// システム温度読出し
        /// 
        /// </summary>
        public ReturnStatus SystTempRfQuery()
        {
            return ReturnStatus.RETURN_NG;
        }
        
        /// <summary>
        /// 
        /// パッケージバージョン取得
        /// 
        /// </summary>
        private string GetPackageVersion()
        {
            // Fixed install path of the setup XML that holds the package version.
            const string strConfigPath = "C:\\Program Files\\Rendalor Corporation\\Signal Analyzer\\Install\\Config_SaSetup.xml";

            string strPackageVersion = "";

			try
			{
				SaSetupXml xml = new SaSetupXml( strConfigPath );
				XML_INSTALL_BASIC_DATA tData;
				tData = new XML_INSTALL_BASIC_DATA();
				bool bRet = xml.GetBasicData(ref tData);
				if (bRet)
				{
					// A null or empty version leaves the answer as the empty string, the same as a
					// failed read.
					if (tData.strVersion != null)
						if (tData.strVersion.Length > 0)
							strPackageVersion = tData.strVersion;
				}
			}
			catch
			{
				// Any exception while opening or parsing the file also yields an empty string.
				return "";
			}

            return strPackageVersion;
        }
    }
}
