/*
 * Brings the application-switch XML into line with the setup XML at a fixed install path.
 * AppSwitchFileCheckAndNormalize loads the setup file, then the switch file, and restores a
 * missing switch file from its backup copy. If neither copy exists, or the later comparison fails,
 * the switch file is rebuilt from the setup's project, resource and application entries. Otherwise
 * entries are matched by name: missing ones are added with defaults, changed ones are overwritten
 * with their user-side fields kept and repaired, and applications absent from the setup are
 * removed. Both loaded XML objects are shared fields, so the setup must be loaded before any
 * rebuild or check.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AppMainPlatform;

namespace AppConfig
{
    /// <summary>
    /// ApplicationSwitch.xml確認クラス
    /// </summary>
    public class AppSwitchCheck
    {
        /// <summary>
        /// Install/Config_SaSetup.xmlファイルPATH定義
        /// </summary>
        private const string DEF_SASETUP_PATH_FILE_NAME = @"C:\Program Files\Rendalor Corporation\Signal Analyzer\Install\"
                                                  + "Config_SaSetup.xml";

        /// <summary>
        /// アプリケーション切り替えXML構造体
        /// </summary>
        private AppMainPlatform.ConfigXml.ApplicationSwitchXml m_ApplicationSwitch;

        /// <summary>
        /// Install/Config_SetupXML構造体
        /// </summary>
        private AppMainPlatform.ConfigXml.SaSetupXml m_ConfigSaSetup;

        /// <summary>
        /// ApplicationSwichXMLアプリケーション読込み構造体
        /// </summary>
        private AppMainPlatform.ConfigXml.XML_APPLICATION_INFO_ITEM m_IsApplicationInfo;

        /// <summary>
        /// ApplicationSwichXMLアプリケーション読込み構造体
        /// </summary>
        private AppMainPlatform.ConfigXml.XML_RESOURCE_INFO_ITEM m_IsResourceInfo;

        /// <summary>
        /// ApplicationSwichXMLAについて、確認または再生成を行う
        /// </summary>
        /// <returns>bool システムエラーが発生すればfalse</returns>
        public bool AppSwitchFileCheckAndNormalize()
        {
            // The setup file is the source for every rebuild and comparison, so nothing else can
            // proceed without it; a missing file or a read exception ends the whole check with
            // false.
            if (!InitialSaSetupXmlFile())
            {
                LogConfig.GetInstance().LogError("AppSwichCheck", 120, "AppSwitchFileCheckAndNormalize InitialSaSetupXmlFile Read Error");
                return false;
            }

            // False here means neither the switch file nor its backup could be used, or opening
            // failed; the switch object is then filled from the setup instead of being treated as
            // an error.
            if (!InitialAppSwichXmlFile())
            {
                if (!ReMakeApplicationSwitchFile())
                {
                    LogConfig.GetInstance().LogError("AppSwichCheck", 120, "AppSwitchFileCheckAndNormalize ReMakeApplicationSwitchFile Error");
                    return false;
                }
            }
            // Runs even right after a rebuild. A false result, such as zero resources or zero
            // applications in the switch file or a failed update, triggers a second full rebuild
            // rather than an error; only a failed rebuild makes the method return false.
            if (!CheckApplicationSwitchAndSaSetup())
            {
                if (!ReMakeApplicationSwitchFile())
                {
                    LogConfig.GetInstance().LogError("AppSwichCheck", 120, "AppSwitchFileCheckAndNormalize ReMakeApplicationSwitchFile2 Error");
                    return false;
                }
            }
            // True means the switch file was either brought up to date in place or rebuilt from
            // the setup.
            return true;
        }

        /// <summary>
        /// ApplicationSwitch.xml初期化クラス
        /// </summary>
        /// <returns>bool ファイルが無くて生成すればfalse　上記以外true</returns>
        private bool InitialAppSwichXmlFile()
        {
            try
            {
                // Returns false when neither the file nor a backup copy could be found or
                // restored, which the caller treats as a request to rebuild.
                if (!IsExistAppSwichXmlFile())
                {                                            //ファイルが無いので新規作成
                    // The object is created even when the file is missing, because
                    // ReMakeApplicationSwitchFile writes through m_ApplicationSwitch and needs an
                    // instance to call.
                    m_ApplicationSwitch
                        = new AppMainPlatform.ConfigXml.ApplicationSwitchXml();
                    return false;
                }

                m_ApplicationSwitch
                            = new AppMainPlatform.ConfigXml.ApplicationSwitchXml();
            }
            catch (Exception e)
            {
                // Any exception while checking, restoring or constructing is logged with its full
                // text and reported as false, the same result as a missing file.
                LogConfig.GetInstance().LogError("AppSwichCheck", 120, "ApplicationSwitchXml File Read Error:"
                                                        + e.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// SaSetup.xml初期化クラス
        /// </summary>
        /// <returns>bool システムエラーが発生すればfalse　上記以外true</returns>
        private bool InitialSaSetupXmlFile()
        {
            bool bRtn = true;
            try
            {
                // The setup path is a fixed absolute path; a missing file is logged and reported
                // as false, which aborts AppSwitchFileCheckAndNormalize.
                if (!IsExistFile(DEF_SASETUP_PATH_FILE_NAME))
                {
                    LogConfig.GetInstance().LogError("AppSwichCheck", 150, "file not found Config_SaSetup.xml");
                    return false;
                }
                // Parsing happens inside the SaSetupXml constructor, so malformed content surfaces
                // as an exception that the catch below logs and turns into false.
                m_ConfigSaSetup = new AppMainPlatform.ConfigXml.SaSetupXml(DEF_SASETUP_PATH_FILE_NAME);
            }
            catch (Exception e)
            {
                LogConfig.GetInstance().LogError("AppSwichCheck", 150, "Config_SaSetup.xml File Read Error:"
                                                        + e.ToString());
                return false;
            }
            return bRtn;
        }

        /// <summary>
        /// ApplicationSwitch.xml存在確認クラス　※ファイルが無ければバックアップファイルから復元する
        /// </summary>
        /// <returns>bool ファイルが存在するか復元できればtrue　上記以外false</returns>
        private bool IsExistAppSwichXmlFile()
        {
            // An existing switch file is used as is, with no folder creation and no backup check.
            if (IsExistFile(AppMainPlatform.ConfigXml.ApplicationSwitchBase.GetApplicationSwitchFilePath()))
            {
                return true;
            }
            // The folders are created before the copy because File.Copy does not create a missing
            // target directory.
            if (!CreateFolderLastParam())
            {
                LogConfig.GetInstance().LogError("AppSwichCheck", 120, "cannot create folder for ApplicationSwitch xml");
                return false;
            }

            // Logged as an error even when the backup restore below then succeeds.
            LogConfig.GetInstance().LogError("AppSwichCheck", 120, "file not found ApplicationSwitchXml");
            if (!IsExistFile(AppMainPlatform.ConfigXml.ApplicationSwitchBase.GetApplicationSwitchBackupFilePath()))
            {
                LogConfig.GetInstance().LogError("AppSwichCheck", 120, "file not found ApplicationSwitch xml and backup file");
                return false;
            }
            // The target is known to be absent here because the first existence check failed, so
            // copying without overwrite is enough.
            if (!CopyFile(AppMainPlatform.ConfigXml.ApplicationSwitchBase.GetApplicationSwitchBackupFilePath(),
                AppMainPlatform.ConfigXml.ApplicationSwitchBase.GetApplicationSwitchFilePath()))
            {
                LogConfig.GetInstance().LogError("AppSwichCheck", 120, "AppSwitch file copy (backup->xml) fail");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 指定されたPATHのファイルをコピーするクラス
        /// </summary>
        /// <param name="srcFile">コピー元フルPATHを含むファイル名</param>
        /// <param name="tarFile">コピー先フルPATHを含むファイル名</param>
        /// <returns>bool コピー成功したらTRUE</returns>
        private bool CopyFile(string srcFile, string tarFile)
        {
            bool bRtn = true;

            try
            {
                // Without the overwrite flag File.Copy throws when tarFile already exists; that
                // and any other exception, such as a missing source or denied access, become false
                // with nothing logged.
                System.IO.File.Copy(srcFile, tarFile);
            }
            catch
            {
                return false;
            }

            return bRtn;
        }

        /// <summary>
        /// ファイル存在を確認する
        /// </summary>
        /// <param name="strFile">振るPATHを含むファイル名</param>
        /// <returns>bool ファイルがあればtrue　上記以外false</returns>
        private bool IsExistFile(string strFile)
        {
            bool bRtn = true;
            // File.Exists returns false rather than throwing for null, empty or invalid paths and
            // for paths the process cannot access, so callers only ever see true or false.
            if (System.IO.File.Exists(strFile))
            {
                bRtn = true;
            }
            else
            {
                bRtn = false;
            }
            return bRtn;
        }

        /// <summary>
        /// フォルダ生成クラス
        /// </summary>
        /// <returns>bool フォルダが存在するか生成できたらtrue　上記以外false</returns>
        private bool CreateFolderLastParam()
        {
            try
            {
                // The last-parameter folder is created before the switch folder; CreateDirectory
                // also creates any missing parent folders and does nothing when the folder already
                // exists.
                if (!System.IO.Directory.Exists(
                                    AppMainPlatform.ConfigXml.ApplicationSwitchBase.GetLastParamPath()))
                {
                    System.IO.Directory.CreateDirectory(
                                        AppMainPlatform.ConfigXml.ApplicationSwitchBase.GetLastParamPath());
                }
                if (!System.IO.Directory.Exists(
                                    AppMainPlatform.ConfigXml.ApplicationSwitchBase.GetApplicationSwitchPath()))
                {
                    System.IO.Directory.CreateDirectory(
                                        AppMainPlatform.ConfigXml.ApplicationSwitchBase.GetApplicationSwitchPath());

                }
            }
            catch
            {
                // Any exception from either existence check or creation is reported as false
                // without logging; the caller logs it.
                return false;
            }
            return true;
        }

        /// <summary>
        /// SaSetupの内容からApplicationSwitchファイルを再作成するクラス
        /// </summary>
        /// <returns>bool ApplicationSwitchファイル作成エラーならfalse　上記以外はtrue</returns>
        private bool ReMakeApplicationSwitchFile()
        {
            bool bRtn = true;
            // The switch file's own version is fixed at this value on every rebuild, independent
            // of any version in the setup.
            string ass_ver = "1.0.0.0";

            AppMainPlatform.ConfigXml.XML_INSTALL_PROJECT_DEFINE stProjectDefine;
            stProjectDefine = new AppMainPlatform.ConfigXml.XML_INSTALL_PROJECT_DEFINE();
            // The rebuild runs in a fixed order, project header, then resources, then
            // applications, and the first failing step returns false so later steps are skipped.
            bRtn = m_ConfigSaSetup.GetProjectDefine(ref stProjectDefine);
            if (!bRtn)
            {
                LogConfig.GetInstance().LogError("AppSwichCheck", 150, "Config_SaSetup.xml File Read Error in [ProjectDefine]");
                return false;
            }
            m_ApplicationSwitch.CreateXmlFile(ass_ver, stProjectDefine.strName, stProjectDefine.strFileVersion);

            if (!bRtn)
            {
                LogConfig.GetInstance().LogError("AppSwichCheck", 150, "Config_SaSetup.xml File set Error in [ApplicationSwitch] initial.");
                return false;
            }

            ArrayList arlResource = new ArrayList();
            // Resources are read from the setup and handed to the switch object without
            // conversion.
            bRtn = m_ConfigSaSetup.GetResource(ref arlResource);
            if (!bRtn)
            {
                LogConfig.GetInstance().LogError("AppSwichCheck", 150, "Config_SaSetup.xml File Read Error in [Resource]");
                return false;
            }
            bRtn = m_ApplicationSwitch.SetResources(arlResource);
            if (!bRtn)
            {
                LogConfig.GetInstance().LogError("AppSwichCheck", 150, "Config_SaSetup.xml File Set Error in [Resource]");
                return false;
            }

            ArrayList arlApplication = new ArrayList();
            bRtn = m_ConfigSaSetup.GetApplication(ref arlApplication);
            if (!bRtn)
            {
                LogConfig.GetInstance().LogError("AppSwichCheck", 150, "Config_SaSetup.xml File Read Error in [Applications]");
                return false;
            }
            ArrayList arlAppSwitch = new ArrayList();
            // Setup application items have a different type from switch items, so each is
            // converted with default runtime state before being written.
            bRtn = MakeApplicationSwitchFromSaSetup(arlApplication, ref arlAppSwitch);
            if (!bRtn)
            {
                LogConfig.GetInstance().LogError("AppSwichCheck", 150, "Config_SaSetup.xml File Set Error in [Applications]");
                return false;
            }
            bRtn = m_ApplicationSwitch.SetApplicationsMakeBackup(arlAppSwitch);
            if (!bRtn)
            {
                LogConfig.GetInstance().LogError("AppSwichCheck", 150, "Config_SaSetup.xml File Set Error in [Applications]");
                return false;
            }
            return bRtn;
        }

        /// <summary>
        /// SaSetup.xmlをチェックし変更されていたら要素を変更するクラス
        /// </summary>
        /// <returns>bool エラーならfalse　上記以外true</returns>
        private bool CheckApplicationSwitchAndSaSetup()
        {
            // Resources are synchronised first; any resource failure ends the check with false, so
            // the caller rebuilds the whole file.
            if (!Sub_CheckApplicationSwitchAndSaSetup_Resource())
            {
                LogConfig.GetInstance().LogError("AppSwichCheck", 150, "Resource num Diff");
                return false;
            }

            ArrayList arlApplicationSwitch = new ArrayList();
            if (!m_ApplicationSwitch.GetApplications(ref arlApplicationSwitch))
            {
                LogConfig.GetInstance().LogError("AppSwichCheck", 150, "AppSwitch get app error");
                return false;
            }
            // An empty application list is treated as damaged rather than as a list to fill, so
            // the caller rebuilds.
            if (arlApplicationSwitch.Count <= 0)
            {
                LogConfig.GetInstance().LogError("AppSwichCheck", 150, "AppSwitch get app error count=0");
                return false;
            }


            ArrayList arlConfigSaSetup = new ArrayList();
            // Reading the setup's applications failed; false is returned without logging.
            if (!m_ConfigSaSetup.GetApplication(ref arlConfigSaSetup))
            {
                return false;
            }

            // Collects setup applications with no name match in the switch file; they are appended
            // in one call after the loop, while matched entries are updated one at a time inside
            // it.
            ArrayList arlSwitch = new ArrayList();
            for (int i = 0; i < arlConfigSaSetup.Count; i++)
            {
                AppMainPlatform.ConfigXml.XML_INSTALL_APPLICATION_ITEM stAppSaSetup = (AppMainPlatform.ConfigXml.XML_INSTALL_APPLICATION_ITEM)arlConfigSaSetup[i];
                AppMainPlatform.ConfigXml.XML_APPLICATION_INFO_ITEM stApplication = new AppMainPlatform.ConfigXml.XML_APPLICATION_INFO_ITEM();
                // Names are matched exactly and case-sensitively; the first switch entry with that
                // name is used.
                if (!SearchApplication(stAppSaSetup.strName, arlApplicationSwitch, ref stApplication))
                {
                    // A new entry gets the setup fields plus fixed defaults; unlike a rebuild, the
                    // executable path is not checked here.
                    AddToAppSwFromSasetupInitData(stAppSaSetup, ref stApplication);
                    arlSwitch.Add(stApplication);
                }
                else
                {
                    // Written back only when a setup field differs or a user-side field had to be
                    // repaired; an unchanged entry is not written.
                    if (ChangeAppSwAppInfo(stAppSaSetup, ref stApplication))
                    {
                        if (!m_ApplicationSwitch.UpdateApplications(stApplication))
                        {
                            LogConfig.GetInstance().LogError("CheckApplicationSwitchAndSaSetup", 150, "AppSwitch UpdateApplications error");
                            return false;
                        }
                    }
                }
            }
            if (arlSwitch.Count > 0)
            {
                if (!m_ApplicationSwitch.SetApplicationsMakeBackup(arlSwitch))
                {
                    return false;
                }
            }

            // Read again after the additions so the removal pass sees the current contents,
            // including newly appended entries.
            ArrayList arlSwChk = new ArrayList();
            if (!m_ApplicationSwitch.GetApplications(ref arlSwChk))
            {
                LogConfig.GetInstance().LogError("AppSwichCheck", 150, "AppSwitch get app error");
                return false;
            }
            // Original count, compared afterwards to tell whether anything was removed.
            int nTmpSw = arlSwChk.Count;
            // The index advances only when an entry is kept, because Remove shifts the next entry
            // into the current slot. Example: with A, B, C and only A and C in the setup, B is
            // removed at index 1, C moves to index 1 and is checked next without incrementing.
            for (int i = 0; i < arlSwChk.Count; )
            {
                AppMainPlatform.ConfigXml.XML_APPLICATION_INFO_ITEM stInfoSw
                            = (AppMainPlatform.ConfigXml.XML_APPLICATION_INFO_ITEM)arlSwChk[i];
                if (!SearchConfigSaSetup(stInfoSw.strName, arlConfigSaSetup))
                {
                    arlSwChk.Remove(stInfoSw);
                }
                else
                {
                    i++;
                }
            }
            // Entries are not deleted one by one; the whole Applications element is cleared and
            // the survivors written back. Example: 5 entries with 2 unknown names leaves 3 < 5, so
            // the list is rewritten with 3 entries.
            if (arlSwChk.Count < nTmpSw)
            {
                if (!m_ApplicationSwitch.ClearApplicationRootParam_Applications())  //rootのApplications要素削除
                {
                    return false;
                }
                if (!m_ApplicationSwitch.SetApplicationsMakeBackup(arlSwChk))        //削除で残ったのを入れる
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// SaSetupをコピーして要素を書き込む
        /// </summary>
        /// <param name="stAppSaSetup">SaSetup.xmlのアプリケーション要素</param>
        /// <param name="stApplication">ApplicationSwitch.xmlのアプリケーション要素</param>
        /// <returns>bool 常にtrue</returns>
        private bool AddToAppSwFromSasetupInitData(
                                AppMainPlatform.ConfigXml.XML_INSTALL_APPLICATION_ITEM stAppSaSetup,
                                ref AppMainPlatform.ConfigXml.XML_APPLICATION_INFO_ITEM stApplication)
        {
            // The setup's install name becomes the switch entry's internal name, and its resource
            // list becomes the resource type.
            stApplication.strName = stAppSaSetup.strName;
            stApplication.strPath = stAppSaSetup.strPath;
            stApplication.strVersion = stAppSaSetup.strVersion;
            stApplication.strType = stAppSaSetup.strType;
            stApplication.strShortName = stAppSaSetup.strShortName;
            stApplication.strUserName = stAppSaSetup.strUserName;
            stApplication.strInternalName = stAppSaSetup.strInstallName;
            stApplication.strResourceType = stAppSaSetup.strResource;
            stApplication.strPortNo = stAppSaSetup.strPortNo;
            // Fixed start state for a newly seen application: released resource, menu slot P2F7,
            // unloaded, window depth 0. If any of these literals fail the format checks on a later
            // run, CheckUserDataFormat replaces them with its own defaults.
            stApplication.strResourceStatus = "Release";
            stApplication.strMenuPosition = "P2F7";
            stApplication.strProgramStatus = "Unloaded";
            stApplication.strWindowDepth = "0";

            return true;
        }

        /// <summary>
        /// アプリケーション情報を変更する
        /// </summary>
        /// <param name="stAppSaSetup">SaSetup.xmlの要素</param>
        /// <param name="stApplication">ApplicationSwitch.xmlの要素</param>
        /// <returns>bool 変更したらtrue　差異が無かったらfalse</returns>
        private bool ChangeAppSwAppInfo(
                                AppMainPlatform.ConfigXml.XML_INSTALL_APPLICATION_ITEM stAppSaSetup,
                                ref AppMainPlatform.ConfigXml.XML_APPLICATION_INFO_ITEM stApplication)
        {
            try
            {
                // All setup-owned fields must match exactly and case-sensitively, with the
                // resource lists compared regardless of order; user name, menu position, program
                // status, resource status and window depth are not compared.
                if ((String.Compare(stAppSaSetup.strName, stApplication.strName, false) == 0) &&
                   (String.Compare(stAppSaSetup.strPath, stApplication.strPath, false) == 0) &&
                   (String.Compare(stAppSaSetup.strVersion, stApplication.strVersion, false) == 0) &&
                   (String.Compare(stAppSaSetup.strType, stApplication.strType, false) == 0) &&
                   (String.Compare(stAppSaSetup.strShortName, stApplication.strShortName, false) == 0) &&
                   (String.Compare(stAppSaSetup.strInstallName, stApplication.strInternalName, false) == 0) &&
                   (CheckAppSwAppInfoResources(stAppSaSetup.strResource, stApplication.strResourceType)) &&
                   (String.Compare(stAppSaSetup.strPortNo, stApplication.strPortNo, false) == 0))
                {
                    // With no setup difference, the result only reports whether a malformed
                    // user-side field was reset, so the caller still writes the entry back in that
                    // case.
                    return CheckUserDataFormat(ref stApplication);
                }
            }
            catch
            {
                // An exception during the comparison is logged and treated as a difference, so the
                // fields below are overwritten.
                LogConfig.GetInstance().LogError("ChangeAppSwAppInfo", 150, "AppSwitch compare error");
            }

            // Only setup-owned fields are replaced; the user name is not touched and the other
            // user-side fields keep their values unless CheckUserDataFormat finds them malformed.
            stApplication.strName = stAppSaSetup.strName;
            stApplication.strPath = stAppSaSetup.strPath;
            stApplication.strVersion = stAppSaSetup.strVersion;
            stApplication.strType = stAppSaSetup.strType;
            stApplication.strShortName = stAppSaSetup.strShortName;
            stApplication.strInternalName = stAppSaSetup.strInstallName;
            stApplication.strResourceType = stAppSaSetup.strResource;
            stApplication.strPortNo = stAppSaSetup.strPortNo;
            CheckUserDataFormat(ref stApplication);
            // Always true on this path, since the setup fields were replaced.
            return true;
        }

        /// <summary>
        /// ApplicationSwitchとInstall\Config_SaSetup.xmlのResource要素を比較する
        /// </summary>
        /// <param name="src1">Install\Config_SaSetup.xmlのリソース一覧</param>
        /// <param name="src2">ApplicationSwitch.xmlのリソース一覧</param>
        /// <returns>bool 同じ構成ならtrue　差異があればfalse</returns>
        private bool CheckAppSwAppInfoResources(ArrayList src1, ArrayList src2)
        {
            // A null list on either side throws here; in ChangeAppSwAppInfo that exception is
            // caught and counted as a difference.
            if (src1.Count != src2.Count)
            {
                return false;
            }
            // Order-insensitive: counts must be equal and every item of src1 must appear in src2.
            // Duplicates are not counted, so ["a","a"] and ["a","b"] compare as equal; a
            // non-string item throws on the cast.
            foreach (string s1 in src1)
            {
                bool bw = false;
                foreach (string s2 in src2)
                {
                    if (s1.Equals(s2))
                    {
                        bw = true;
                    }
                }
                if (!bw)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// ユーザーデータのフォーマットが規定外の物になっていたら既定値に修正する
        /// </summary>
        /// <param name="stApplication">確認要素</param>
        /// <returns>bool データ修正を行ったらtrue　行わなかったらfalse</returns>
        private bool CheckUserDataFormat(ref AppMainPlatform.ConfigXml.XML_APPLICATION_INFO_ITEM
                                                                                    stApplication)
        {
            // Each of the four user-side fields is checked on its own; a malformed one is replaced
            // by its default, and the result is true if at least one was replaced.
            bool bModified = false;

            //MenuPosition
            if (!IsMenuPositionFormat(stApplication.strMenuPosition))
            {
                stApplication.strMenuPosition =
                            AppMainPlatform.ConfigCommonXmlString.Xml_License_NoPosition;
                bModified = true;
            }

            //ProgramStatus
            if (!IsProgramStatusFormat(stApplication.strProgramStatus))
            {
                stApplication.strProgramStatus =
                            AppMainPlatform.ConfigCommonXmlString.Xml_Application_Unload;
                bModified = true;
            }
            //ResourceStatus
            if (!IsResourceStatusFormat(stApplication.strResourceStatus))
            {
                stApplication.strResourceStatus =
                            AppMainPlatform.ConfigCommonXmlString.Get_Application_ResourceStatus_Default();
                bModified = true;
            }
            //WindowDepth
            if (!IsWindowDepthFormat(stApplication.strWindowDepth))
            {
                stApplication.strWindowDepth = "0";
                bModified = true;
            }
            return bModified;
        }

        /// <summary>
        /// パネルメニューの位置が正しいかチェックする
        /// </summary>
        /// <param name="strMenu">パネルメニューの位置</param>
        /// <returns>bool 正しい形式ならtrue　上記以外false</returns>
        private bool IsMenuPositionFormat(string strMenu)
        {
            // The expected form is exactly four characters: 'P', a panel digit 1 to 2, 'F', a menu
            // digit 1 to 7. Example: "P2F7" passes, "P3F1" fails on the panel, and "p2f7" fails
            // because the letter comparison is case-sensitive.
            if (strMenu == null || strMenu.Length != 4)
            {
                return false;
            }
            try
            {
                // Convert.ToInt32 throws FormatException on a non-digit, as in "PxF1", and the
                // catch turns that into false.
                Int32 nPanel = Convert.ToInt32(strMenu.Substring(1, 1));
                Int32 nMenu = Convert.ToInt32(strMenu.Substring(3, 1));
                if (nPanel < 1 || nPanel > 2)
                {
                    return false;
                }
                if (nMenu < 1 || nMenu > 7)
                {
                    return false;
                }
                if (String.Compare(strMenu.Substring(0, 1), @"P", false) != 0
                    || String.Compare(strMenu.Substring(2, 1), @"F", false) != 0)
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// プログラムステータス情報が正しい形式かチェックする
        /// </summary>
        /// <param name="strProgramStatus">プログラムステータス情報</param>
        /// <returns>bool 正しい形式ならtrue　上記以外false</returns>
        private bool IsProgramStatusFormat(string strProgramStatus)
        {
            // Null or empty fails; otherwise the value must equal one of the four program status
            // constants.
            if (strProgramStatus == null || strProgramStatus.Length < 1)
            {
                return false;
            }
            if (strProgramStatus.CompareTo(AppMainPlatform.ConfigCommonXmlString.Xml_Application_Loaded) == 0 ||
                strProgramStatus.CompareTo(AppMainPlatform.ConfigCommonXmlString.Xml_Application_Unload) == 0 ||
                strProgramStatus.CompareTo(AppMainPlatform.ConfigCommonXmlString.Xml_Application_AddIn) == 0 ||
                strProgramStatus.CompareTo(AppMainPlatform.ConfigCommonXmlString.Xml_Application_NoLicense) == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// リソースステータス情報が正しい形式かチェックする
        /// </summary>
        /// <param name="strResourceStatus">リソースステータス情報</param>
        /// <returns>bool 正しい形式ならtrue　上記以外false</returns>
        private bool IsResourceStatusFormat(string strResourceStatus)
        {
            if (strResourceStatus == null || strResourceStatus.Length < 1)
            {
                return false;
            }
            // Valid values are the entries of the shared resource status array; if that array is
            // empty, every value is invalid.
            string[] strResourceStatus_List
                        = AppMainPlatform.ConfigCommonXmlString.Xml_Application_ResourceStatus;
            for (int i = 0; i < strResourceStatus_List.Length; i++)
            {
                if (strResourceStatus.CompareTo(strResourceStatus_List[i]) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// ウィンドウデプス情報が正しい形式かチェックする
        /// </summary>
        /// <param name="strWindowDepth">ウィンドウデプス情報</param>
        /// <returns>bool 正しい形式ならtrue　上記以外false</returns>
        private bool IsWindowDepthFormat(string strWindowDepth)
        {
            if (strWindowDepth == null || strWindowDepth.Length < 1)
            {
                return false;
            }
            try
            {
                // Any string Convert.ToInt32 accepts passes, including negative numbers and a
                // leading sign; "1.5" fails with FormatException and "3000000000" fails with
                // OverflowException.
                Convert.ToInt32(strWindowDepth);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// アプリケーション検索クラス
        /// </summary>
        /// <param name="strFindApp">検索するアプリケーション</param>
        /// <param name="ArrApplicationSwitch">ApplicationSwitch.xmlファイルのアプリケーションArrayList</param>
        /// <param name="stApplication">出力アプリケーション情報</param>
        /// <returns>bool アプリケーションが見つかればtrue　見つからなかったらfalse</returns>
        private bool SearchApplication(
                            string strFindApp,
                            ArrayList ArrApplicationSwitch,
                            ref AppMainPlatform.ConfigXml.XML_APPLICATION_INFO_ITEM stApplication)
        {
            // Linear search in which the first exact, case-sensitive name match wins. The ref
            // output is overwritten on every iteration, so after a miss it holds the last entry
            // examined, or its initial value when the list is empty; a null strFindApp throws once
            // the list has an entry.
            for (int i = 0; i < ArrApplicationSwitch.Count; i++)
            {
                stApplication = (AppMainPlatform.ConfigXml.XML_APPLICATION_INFO_ITEM)ArrApplicationSwitch[i];
                if (strFindApp.Equals(stApplication.strName))
                {
                    // The hit is also kept in m_IsApplicationInfo, which is reset to a new empty
                    // item on a miss.
                    m_IsApplicationInfo = stApplication;
                    return true;
                }
            }
            m_IsApplicationInfo = new AppMainPlatform.ConfigXml.XML_APPLICATION_INFO_ITEM();
            return false;
        }

        /// <summary>
        /// SaSetup.xmlアプリケーション検索クラス
        /// </summary>
        /// <param name="strFindApp">検索するアプリケーション</param>
        /// <param name="ArrConfigSaSetup">検索するArrayList</param>
        /// <returns>bool アプリケーションが見つかればtrue　見つからなかったらfalse</returns>
        private bool SearchConfigSaSetup(string strFindApp, ArrayList ArrConfigSaSetup)
        {
            // Exact, case-sensitive name match against the setup's application list; a false
            // result marks a switch entry for removal.
            for (int i = 0; i < ArrConfigSaSetup.Count; i++)
            {
                AppMainPlatform.ConfigXml.XML_INSTALL_APPLICATION_ITEM stApplication
                          = (AppMainPlatform.ConfigXml.XML_INSTALL_APPLICATION_ITEM)ArrConfigSaSetup[i];
                if (strFindApp.Equals(stApplication.strName))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// アプリケーションスイッチ作成クラス
        /// </summary>
        /// <param name="ArrConfigSaSetup">セーブするアプリケーションリスト</param>
        /// <param name="ArrApplicationSwitch">現在のアプリケーションリスト</param>
        /// <returns>bool 常にtrue</returns>
        private bool MakeApplicationSwitchFromSaSetup(
            ArrayList ArrConfigSaSetup,
            ref ArrayList ArrApplicationSwitch)
        {
            // Appends to ArrApplicationSwitch, so any entries already in the list stay ahead of
            // the converted ones.
            for (int i = 0; i < ArrConfigSaSetup.Count; i++)
            {
                AppMainPlatform.ConfigXml.XML_INSTALL_APPLICATION_ITEM stApplication1
                          = (AppMainPlatform.ConfigXml.XML_INSTALL_APPLICATION_ITEM)ArrConfigSaSetup[i];
                AppMainPlatform.ConfigXml.XML_APPLICATION_INFO_ITEM stApplication2
                          = new AppMainPlatform.ConfigXml.XML_APPLICATION_INFO_ITEM();
                stApplication2.strName = stApplication1.strName;
                stApplication2.strPath = stApplication1.strPath;
                stApplication2.strVersion = stApplication1.strVersion;
                stApplication2.strType = stApplication1.strType;
                stApplication2.strShortName = stApplication1.strShortName;
                stApplication2.strUserName = stApplication1.strUserName;
                stApplication2.strInternalName = stApplication1.strInstallName;
                stApplication2.strResourceType = stApplication1.strResource;
                stApplication2.strResourceStatus = "Release";
                // The entry with this short name starts in the first menu slot and loaded; every
                // other entry starts in slot P2F7 and unloaded.
                if (stApplication1.strShortName == "OpticalSA")
                {
                    stApplication2.strMenuPosition = "P1F1";
                    stApplication2.strProgramStatus = "Loaded";
                }
                else
                {
                    stApplication2.strMenuPosition = "P2F7";
                    stApplication2.strProgramStatus = "Unloaded";
                }
                // Runs after the status defaults so that a missing executable overrides them with
                // "NoLicense", including for the preloaded entry.
                CheckProgramStatus(ref stApplication2);
                stApplication2.strWindowDepth = "0";
                stApplication2.strPortNo = stApplication1.strPortNo;
                ArrApplicationSwitch.Add(stApplication2);
            }
            return true;
        }


        /// <summary>
        /// アプリケーションインストール情報確認クラス
        /// </summary>
        /// <param name="stApplication">アプリケーション情報</param>
        /// <returns>bool 常にtrue</returns>
        private bool CheckProgramStatus(ref AppMainPlatform.ConfigXml.XML_APPLICATION_INFO_ITEM stApplication)
        {
            // A missing, empty or inaccessible path counts as absent; each such application is
            // logged with its internal name.
            if (!System.IO.File.Exists(stApplication.strPath))
            {
                LogConfig.GetInstance().LogError("AppSwichCheck", 150, "file exist check false. interName:"
                                                            + stApplication.strInternalName);
                stApplication.strProgramStatus = "NoLicense";
                return true;
            }
            return true;
        }



        /// <summary>
        /// リソース確認クラス
        /// </summary>
        /// <returns>bool システムエラー時false　上記以外はtrue</returns>
        private bool Sub_CheckApplicationSwitchAndSaSetup_Resource()
        {
            // Same pattern as the application check, except that resources present only in the
            // switch file are kept, not removed.
            ArrayList arlApplicationSwitch = new ArrayList();
            if (!m_ApplicationSwitch.GetResources(ref arlApplicationSwitch))
            {
                LogConfig.GetInstance().LogError("AppSwichCheck", 160, "AppSwitch get Resource error");
                return false;
            }
            // A switch file with no resources is treated as damaged, so the caller rebuilds.
            if (arlApplicationSwitch.Count <= 0)
            {
                LogConfig.GetInstance().LogError("AppSwichCheck", 160, "AppSwitch get Resource error count=0");
                return false;
            }

            ArrayList arlConfigSaSetup = new ArrayList();
            if (!m_ConfigSaSetup.GetResource(ref arlConfigSaSetup))
            {
                return false;
            }
            // Holds setup resources with no name match in the switch file; they are appended
            // together after the loop.
            ArrayList arlSwitch = new ArrayList();

            for (int i = 0; i < arlConfigSaSetup.Count; i++)
            {
                AppMainPlatform.ConfigXml.XML_RESOURCE_INFO_ITEM stAppSaSetup
                            = (AppMainPlatform.ConfigXml.XML_RESOURCE_INFO_ITEM)arlConfigSaSetup[i];
                AppMainPlatform.ConfigXml.XML_RESOURCE_INFO_ITEM stApplication
                            = new AppMainPlatform.ConfigXml.XML_RESOURCE_INFO_ITEM();
                if (!SearchResource(stAppSaSetup.strName, arlApplicationSwitch, ref stApplication))
                {
                    AddToAppSwFromSasetupInitData_Resource(stAppSaSetup, ref stApplication);
                    arlSwitch.Add(stApplication);
                }
                else
                {
                    // Only a resource whose name, internal name or count differs is written back.
                    if (ChangeAppSwAppInfo_Resource(stAppSaSetup, ref stApplication))
                    {
                        if (!m_ApplicationSwitch.UpdateResources(stApplication))
                        {
                            LogConfig.GetInstance().LogError("CheckApplicationSwitchAndSaSetup", 150, "AppSwitch UpdateApplications error");
                            return false;
                        }
                    }
                }
            }
            if (arlSwitch.Count > 0)
            {
                if (!m_ApplicationSwitch.SetResourcesMakeBackup(arlSwitch))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// ApplicationSwitchからリソース検索する
        /// </summary>
        /// <param name="strFindApp">検索するアプリケーション</param>
        /// <param name="ArrApplicationSwitch">ApplicationSwitch.xmlのoリソース情報</param>
        /// <param name="stApplication">検索結果</param>
        /// <returns>bool 検索結果が見つかったらtrue　上記以外false</returns>
        private bool SearchResource(string strFindApp, ArrayList ArrApplicationSwitch,
                                        ref AppMainPlatform.ConfigXml.XML_RESOURCE_INFO_ITEM stApplication)
        {
            for (int i = 0; i < ArrApplicationSwitch.Count; i++)
            {
                // Same rules as SearchApplication: the first exact match wins, after a miss the
                // ref output holds the last entry examined, and a hit is kept in m_IsResourceInfo.
                stApplication = (AppMainPlatform.ConfigXml.XML_RESOURCE_INFO_ITEM)ArrApplicationSwitch[i];
                if (strFindApp.Equals(stApplication.strName))
                {
                    m_IsResourceInfo = stApplication;
                    return true;
                }
            }
            m_IsResourceInfo = new AppMainPlatform.ConfigXml.XML_RESOURCE_INFO_ITEM();
            return false;
        }

        /// <summary>
        /// SaSetup.xmlから初期アプリケーション切換え情報を設定する
        /// </summary>
        /// <param name="stAppSaSetup">SaSetup.xmlのリソース情報</param>
        /// <param name="stApplication">設定先のリソース情報</param>
        /// <returns>bool 常にtrue</returns>
        private bool AddToAppSwFromSasetupInitData_Resource(
                                    AppMainPlatform.ConfigXml.XML_RESOURCE_INFO_ITEM stAppSaSetup,
                                    ref AppMainPlatform.ConfigXml.XML_RESOURCE_INFO_ITEM stApplication)
        {
            // All three compared fields are copied, so after this call ChangeAppSwAppInfo_Resource
            // finds no difference.
            stApplication.strName = stAppSaSetup.strName;
            stApplication.strInternalName = stAppSaSetup.strInternalName;
            stApplication.strCount = stAppSaSetup.strCount;
            return true;
        }

        /// <summary>
        /// アプリケーション切換え情報を設定する
        /// </summary>
        /// <param name="stAppSaSetup">SaSetup.xmlのリソース情報</param>
        /// <param name="stApplication">ApplicationSwitch.xmlのリソース情報</param>
        /// <returns>bool 変更したらtrue　同じ構成ならfalse</returns>
        private bool ChangeAppSwAppInfo_Resource(
                                    AppMainPlatform.ConfigXml.XML_RESOURCE_INFO_ITEM stAppSaSetup,
                                    ref AppMainPlatform.ConfigXml.XML_RESOURCE_INFO_ITEM stApplication)
        {
            bool bRtn = false;
            try
            {
                // Case-sensitive comparison of the three setup-owned fields; if all are equal, no
                // update is needed and false is returned.
                if ((String.Compare(stAppSaSetup.strName, stApplication.strName, false) == 0) &&
                   (String.Compare(stAppSaSetup.strInternalName, stApplication.strInternalName, false) == 0) &&
                   (String.Compare(stAppSaSetup.strCount, stApplication.strCount, false) == 0))
                {
                    return bRtn;
                }
            }
            catch
            {
                // An exception during the comparison is logged and handled as a difference.
                LogConfig.GetInstance().LogError("ChangeAppSwAppInfo", 150, "AppSwitch compare error");
            }

            // Overwrites the entry with the same three-field copy used for new resources, so this
            // path always returns true.
            AddToAppSwFromSasetupInitData_Resource(stAppSaSetup, ref stApplication);
            return true;
        }

    }
}
