/*
 * Reads and writes the version-information section of an XML project configuration. That section
 * covers software applications and their files, board revisions, FPGA groups, drivers, other
 * installed software taken from the Windows registry, and hardware versions. SetXmlFileNameBase
 * must succeed first, because it creates the ConfigXML wrapper and the registry reader that the
 * read and write methods dereference. Each setter loads the document, appends a child under a
 * fixed XPath, and treats the count of matching nodes as the 1-based position of the child just
 * added. It then fills in Name and key/value Attribute children and calls XmlDocSave only after
 * every step has returned true. Each getter loads the document, walks the same paths, and either
 * appends records to the caller's ArrayList or fills named fields of the caller's structure.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace AppMainPlatform.ConfigXml
{
    /// <summary>
    /// 設定ファイルのベースとなるアプリケーションの文章
    /// 提供を継承して、各独自の種類をそろえる
    /// </summary>
    public class VersionBase
    {
        #region フィールド定数
        // ルート
        protected const string DEF_SignalAnalyzerProject = "SignalAnalyzerProject";
        /// <summary>
        /// Element names of the version tree. The XPath strings in the methods below spell these
        /// names out literally rather than building them from the constants, so renaming a constant
        /// here does not change any path that is queried or written.
        /// </summary>
        protected const string DEF_ProjectDefine = "ProjectDefine";
        protected const string DEF_VersionInformation = "VersionInformation";
        protected const string DEF_SoftwareVersionRoot = "SoftwareVersionRoot";
        protected const string DEF_SoftwareVersion = "SoftwareVersion";
        protected const string DEF_BoardRevisionRoot = "BoardRevisionRoot";
        protected const string DEF_BoardRevision = "BoardRevision";
        protected const string DEF_Revision = "Revision";
        protected const string DEF_FPGAVersionRoot = "FPGAVersionRoot";
        protected const string DEF_FPGAVersion = "FPGAVersion";
        protected const string DEF_FPGA = "FPGA";
        protected const string DEF_DriverVersionRoot = "DriverVersionRoot";
        protected const string DEF_DriverVersion = "DriverVersion";
        protected const string DEF_OtherInstalledSoftwareVersionRoot = "OtherInstalledSoftwareVersionRoot";
        protected const string DEF_OtherInstalledSoftwareVersion = "OtherInstalledSoftwareVersion";

        // 要素
        protected const string DEF_Attribute = "Attribute";
        /// <summary>
        /// Attribute names and key constants. Name and Value label the attributes set on each
        /// element. Type, Version, Path, Date and DisplayVersion are keys stored in the Name
        /// attribute of Attribute children, with the data in their Value attribute, and the readers
        /// search for these same keys.
        /// </summary>
        protected const string DEF_Name = "Name";
        protected const string DEF_Value = "Value";
        protected const string DEF_Type = "Type";
        protected const string DEF_Path = "Path";
        protected const string DEF_File = "File";
        protected const string DEF_Date = "Date";
        protected const string DEF_DisplayName = "DisplayName";
        protected const string DEF_DisplayVersion = "DisplayVersion";
        protected const string DEF_Version = "Version";
        /// <summary>
        /// Public board names that GetBoardRevision compares, by exact string equality, with each
        /// BoardRevision element's Name. A revision written with SetBoardRevision under any other
        /// name is read but not stored in any field.
        /// </summary>
        public const string DEF_CPUBoard                                = "CPU Board";
        public const string DEF_MeasureBoard                            = "Measure Board";
        public const string DEF_Wideband_Analysis_Hardware              = "Wideband Analysis Hardware";
        public const string DEF_InterfaceBoard                          = "Interface Board";
        public const string DEF_IFLocal                                 = "IF Local Board";
        public const string DEF_RFMicro                                 = "RF Micro Board";
        public const string DEF_SGBand                                  = "SG Board";
        public const string DEF_BBIF                = "Baseband Interface Board";

        /// <summary>
        /// Hardware section element names, followed by the three Name values that
        /// GetHardwareVersion's switch recognises. A HardwareVersion whose Name matches none of the
        /// three is read, but its version and date are discarded.
        /// </summary>
        protected const string DEF_HardwareVersionRoot                  = "HardwareVersionRoot";
        protected const string DEF_HardwareVersion                      = "HardwareVersion";
        protected const string DEF_OptiucalUnitFirmware                 = "Optiucal Unit Firmware";
        protected const string DEF_OptiucalUnitFPGA                     = "Optiucal Unit FPGA";
        protected const string DEF_OptiucalUnitCPLD                     = "Optiucal Unit CPLD";

        #endregion

        #region フィールド変数
        /// <summary>
        /// XML wrapper for the configuration file. It stays null until SetXmlFileNameBase succeeds
        /// and is set back to null if that call throws, so every method that dereferences it
        /// depends on that call having worked.
        /// </summary>
        private ConfigXML m_XmlBase;
        /// <summary>
        /// Registry reader used only by SetOtherInstalled. It is created and cleared together with
        /// m_XmlBase, so the two are either both set or both null.
        /// </summary>
        private InstallReg m_InstallReg;
        #endregion

        /// <summary>
        /// Leaves both helpers null. An instance can read or write nothing until a derived class
        /// calls SetXmlFileNameBase with a file name.
        /// </summary>
        public VersionBase()
        {
            this.m_XmlBase = null;
            this.m_InstallReg = null;
        }
        #region フィールド処理

        /// <summary>
        /// 経路を取扱う。
        /// </summary>
        public string GetFilePath()
        {
            // Starts empty so that any failure yields an empty string rather than null.
            string strPathBase = "";
            try
            {
                // If SetXmlFileNameBase has not run, m_XmlBase is null and this call throws
                // NullReferenceException. The catch below turns that, and any other exception,
                // into an empty result, so unlike the other public methods this one does not throw
                // for a missing wrapper.
                this.m_XmlBase.GetPathFileName(ref strPathBase);
            }
            catch (Exception exl)
            {
                // The exception text is built and discarded; nothing is logged or rethrown.
                exl.ToString();
                // Forces the empty result on every failure path, whatever the ref argument held
                // when the exception occurred.
                strPathBase = "";
            }

            return strPathBase;
        }

        /// <summary>
        /// 設定ファイル名を整える。
        /// </summary>
        protected void SetXmlFileNameBase(string strFileName)
        {
            try
            {
                string strPath;
                string strFile;
                // Splits the full name into directory and file. For example, "C:\Proj\Config.xml"
                // gives "C:\Proj" and "Config.xml". A bare file name gives an empty directory
                // string, which is passed to ConfigXML as is.
                strPath = System.IO.Path.GetDirectoryName(strFileName);
                strFile = System.IO.Path.GetFileName(strFileName);

                // Both helpers are replaced on every call, so calling this again points the object
                // at a different file and drops the earlier ConfigXML instance.
                this.m_XmlBase = new ConfigXML(strPath, strFile);
                this.m_InstallReg = new InstallReg();
            }
            catch (Exception exl)
            {
                exl.ToString();
                // On any exception both fields go back to null together. The method reports
                // nothing to its caller, so the failure only surfaces when a later method
                // dereferences the null field.
                this.m_XmlBase = null;
                this.m_InstallReg = null;
            }

        }

        /// <summary>
        /// 設定ファイルの作成
        /// </summary>
        public virtual bool CreateXmlFile(string strFileVersin)
        {
            // In this class the method writes no file and reports success, ignoring its parameter.
            // Because it is virtual, a derived class can replace it with real creation logic.
            bool bRes = true;
            return bRes;
        }

        /// <summary>
        /// アプリケーションのベースを取る。
        /// </summary>
        protected ConfigXML GetXmlBase()
        {
            // Hands derived classes the same wrapper instance that the methods here load and save
            // through, so they share its loaded document state.
            return this.m_XmlBase;
        }

        #endregion



        #region XMLファイル入出力
        /// <summary>
        /// Eソフトウェアバージョンをファイルが設定する。
        /// </summary>
        public bool SetSoftVerHeader(string strName, string strType, string strVersion, string strPath)
        {
            //設定ファイル
            if (true != this.m_XmlBase.XmlDocLoad())
                return false;

            // Appends a new SoftwareVersion under the SoftwareVersionRoot at position 1. If more
            // than one root existed, this method writes only to the first.
            if (false == this.m_XmlBase.SetChildElementSelectNum(1
                                , "/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot"
                                , DEF_SoftwareVersion))
            {
                return false;
            }

            int iSelectNum = 0;
            // The number of SoftwareVersion nodes now present is used as the 1-based position of
            // the one just appended. This holds only while new children land after all existing
            // ones. For example, with two applications already recorded the count is 3, and
            // position 3 is named next.
            if (false == this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion"
                                        , ref iSelectNum))
            {
                return false;
            }
            // The Name set here is what GetSoftVersion and the DLG readers select on with
            // [@Name='...'] predicates, so a repeated name makes those predicates match more than
            // one application.
            if (false == this.m_XmlBase.SetAttributeElementSelectNum(iSelectNum
                                   , "/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion"
                                   , DEF_Name, strName))
            {
                return false;
            }


            //属性を取る
            if (false == this.m_XmlBase.SetChildElementSelectNum(iSelectNum
                                , "/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion"
                                , DEF_Attribute))
            {
                return false;
            }

            // Type
            int iAttNum = 0;
            // The count covers Attribute nodes under every SoftwareVersion, not just the new one.
            // Because the new application is last, the total is still the position of its newest
            // Attribute. For example, one earlier application with three Attributes plus this
            // first one gives 4. Type, Version and Path are each added this way to the application
            // at position iSelectNum.
            if (false == this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion/Attribute"
                                        , ref iAttNum))
            {
                return false;
            }

            // Each Attribute is a key/value pair. Its Name attribute holds the key constant (here
            // Type) and its Value attribute holds the caller's string.
            if (false == this.m_XmlBase.SetAttributeElementSelectNum(iAttNum
                                        , "/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion/Attribute"
                                        , DEF_Name, DEF_Type))
            {
                return false;
            }
            if (false == this.m_XmlBase.SetAttributeElementSelectNum(iAttNum
                                        , "/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion/Attribute"
                                        , DEF_Value, strType))
            {
                return false;
            }

            // Version
            if (false == this.m_XmlBase.SetChildElementSelectNum(iSelectNum
                                        , "/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion"
                                        , DEF_Attribute))
            {
                return false;
            }
            // Reset before reuse as a ref output. The count must be read again because adding the
            // Version Attribute raised it by one; for example, 4 becomes 5.
            iAttNum = 0;
            if (false == this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion/Attribute"
                                        , ref iAttNum))
            {
                return false;
            }

            if (false == this.m_XmlBase.SetAttributeElementSelectNum(iAttNum
                                        , "/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion/Attribute"
                                        , DEF_Name, DEF_Version))
            {
                return false;
            }
            if (false == this.m_XmlBase.SetAttributeElementSelectNum(iAttNum
                                        , "/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion/Attribute"
                                        , DEF_Value, strVersion))
            {
                return false;
            }


            // path
            if (false == this.m_XmlBase.SetChildElementSelectNum(iSelectNum
                                        , "/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion"
                                        , DEF_Attribute))
            {
                return false;
            }
            // Third and last Attribute, for the path. It completes the Type/Version/Path set that
            // GetSoftVersion_ForDLG1_AppListOnly picks up by key.
            iAttNum = 0;
            if (false == this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion/Attribute"
                                        , ref iAttNum))
            {
                return false;
            }

            if (false == this.m_XmlBase.SetAttributeElementSelectNum(iAttNum
                                        , "/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion/Attribute"
                                        , DEF_Name, DEF_Path))
            {
                return false;
            }
            if (false == this.m_XmlBase.SetAttributeElementSelectNum(iAttNum
                                        , "/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion/Attribute"
                                        , DEF_Value, strPath))
            {
                return false;
            }

            // Reached only when every step has succeeded. Any earlier return false skips this
            // call, so a partly built entry is not saved by this method.
            return this.m_XmlBase.XmlDocSave();
        }

        /// <summary>
        /// Eソフトウェアバージョンをファイルが設定する。
        /// </summary>
        public bool SetSoftVerFile(string strName, string strVersion, string strDate)
        {
            //設定ファイル
            if (true != this.m_XmlBase.XmlDocLoad())
                return false;

            //最後アプリケーションを見つける
            int iSelectNum = 0;
            // Files go under the last SoftwareVersion, so this must follow SetSoftVerHeader for
            // the intended application. The file is attached to whichever application was appended
            // most recently, whatever the caller intends.
            if (false == this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion"
                                        , ref iSelectNum))
            {
                return false;
            }
            //FILEを入れる
            if (false == this.m_XmlBase.SetChildElementSelectNum(iSelectNum
                                        , "/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion"
                                        , DEF_File))
            {
                return false;
            }
            //最後ファイルを見つける
            int iFileNum = 0;
            // Counts File nodes across all applications. The total is the position of the File
            // just added because its parent is the last SoftwareVersion.
            if (false == this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion/File"
                                        , ref iFileNum))
            {
                return false;
            }

            // The file's Name is later used in File[@Name='...'] predicates by GetSoftVersion and
            // GetSoftVersion_ForDLG2_AppFileListOnly to reach this file's Version and Date.
            if (false == this.m_XmlBase.SetAttributeElementSelectNum(iFileNum
                                        , "/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion/File"
                                        , DEF_Name, strName))
            {
                return false;
            }

            //最後ファイルを見つける
            if (false == this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion/File"
                                        , ref iFileNum))
            {
                return false;
            }
            //属性を設定する
            if (false == this.m_XmlBase.SetChildElementSelectNum(iFileNum
                                        , "/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion/File"
                                        , DEF_Attribute))
            {
                return false;
            }
            // version设定先, Attribute位置
            int iFileAttNum = 0;
            // Adds the Version Attribute under the file at global position iFileNum, then counts
            // every File's Attribute nodes. That total is the position of the newest Attribute,
            // for the same reason as the File count.
            if (false == this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion/File/Attribute"
                                        , ref iFileAttNum))
            {
                return false;
            }
            //Version属性
            if (false == this.m_XmlBase.SetAttributeElementSelectNum(iFileAttNum
                                        , "/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion/File/Attribute"
                                        , DEF_Name, DEF_Version))
            {
                return false;
            }

            if (false == this.m_XmlBase.SetAttributeElementSelectNum(iFileAttNum
                                        , "/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion/File/Attribute"
                                        , DEF_Value, strVersion))
            {
                return false;
            }

            //属性を設定する
            if (false == this.m_XmlBase.SetChildElementSelectNum(iFileNum
                                        , "/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion/File"
                                        , DEF_Attribute))
            {
                return false;
            }

            //Date
            if (false == this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion/File/Attribute"
                                        , ref iFileAttNum))
            {
                return false;
            }

            // A second Attribute keyed Date follows the Version entry, so each file written here
            // ends up with Version and Date in that order. The recount just above has grown by
            // one; for example, 5 after the Version entry becomes 6.
            if (false == this.m_XmlBase.SetAttributeElementSelectNum(iFileAttNum
                                        , "/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion/File/Attribute"
                                        , DEF_Name, DEF_Date))
            {
                return false;
            }

            if (false == this.m_XmlBase.SetAttributeElementSelectNum(iFileAttNum
                                        , "/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion/File/Attribute"
                                        , DEF_Value, strDate))
            {
                return false;
            }

            // Saved only if both Attribute pairs were written.
            return this.m_XmlBase.XmlDocSave();
        }

        /// <summary>
        /// 設定复数ファイル読む。
        /// </summary>
        public bool GetSoftVersion(ref ArrayList ArrSoftversion)
        {
            //設定ファイル
            bool bRes = this.m_XmlBase.XmlDocLoad();
            // A load failure ends the method before the caller's list is touched.
            if (false == bRes)
                return false;

            //すべてソフトウェアバージョンをファイルが戻した
            int iSelectNum = 0;
            // Requires exactly one SoftwareVersionRoot. Zero or several make the read fail with
            // nothing added.
            bRes = this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot"
                                                , ref iSelectNum);
            if ((false == bRes) || (1 != iSelectNum))
                return false;

            int iOutSoftwareNum = 0;
            // Number of applications. Zero skips the loop below and returns true with the list
            // unchanged.
            bRes = this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion"
                                                , ref iOutSoftwareNum);
            if (false == bRes)
                return false;

            // A single XML_SOFT_VERSION_ITEM variable is cleared with Crear and refilled on each
            // pass before being added to the list.
            XML_SOFT_VERSION_ITEM stValue = new XML_SOFT_VERSION_ITEM();
            if (iOutSoftwareNum > 0)
            {
                // The loop index is 0-based, while the ConfigXML position arguments are 1-based,
                // hence ii + 1 in each lookup.
                for (int ii = 0; ii < iOutSoftwareNum; ii++)
                {
                    stValue.Crear();
                    //ソフトウェアバージョン読む
                    bRes = this.m_XmlBase.FindElementAttributeSelectNum(ii + 1
                                                    , "/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion"
                                                    , DEF_Name, ref stValue.strName);
                    if (false == bRes)
                        return false;

                    // Type, Version and Path are each looked up by their key among Attribute
                    // elements. A false result from any of them aborts the whole read.
                    bRes = this.m_XmlBase.FindElementSelectNum(ii + 1
                                                    , "/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion/Attribute"
                                                    , DEF_Type, ref stValue.strType);
                    if (false == bRes)
                        return false;
                    bRes = this.m_XmlBase.FindElementSelectNum(ii + 1
                                                    , "/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion/Attribute"
                                                    , DEF_Version, ref stValue.strVersion);
                    if (false == bRes)
                        return false;
                    bRes = this.m_XmlBase.FindElementSelectNum(ii + 1
                                                    , "/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion/Attribute"
                                                    , DEF_Path, ref stValue.strPath);
                    if (false == bRes)
                        return false;

                    //ファイルを読む
                    int iOutFileNum = 0;
                    // Counts the File children of this application only, by putting its Name into
                    // the predicate. For example, Name Analyzer gives
                    // .../SoftwareVersion[@Name='Analyzer']/File.
                    bRes = this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion["
                                        + "@Name='" + stValue.strName + "']/File", ref iOutFileNum);
                    if (false == bRes)
                        return false;

                    // A new list is created for each application. An application with no File
                    // children gets an empty list rather than a null one.
                    stValue.ArrFileInfo = new ArrayList();
                    if (iOutFileNum > 0)
                    {
                        XML_FILE_INFO stFile = new XML_FILE_INFO();
                        for (int jj = 0; jj < iOutFileNum; jj++)
                        {
                            stFile.Crear();
                            // Reads each file's Name by 1-based position within this application.
                            // Version and Date are then read by key under
                            // File[@Name=...]/Attribute with position 1, since both predicates
                            // already narrow the path to one file.
                            bRes = this.m_XmlBase.FindElementAttributeSelectNum(jj + 1
                                        , "/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion["
                                        + "@Name='" + stValue.strName + "']/File", DEF_Name, ref stFile.strName);
                            if (false == bRes)
                                return false;

                            bRes = this.m_XmlBase.FindElementSelectNum(1
                                        , "/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion["
                                        + "@Name='" + stValue.strName + "']/File["
                                        + "@Name='" + stFile.strName + "']/Attribute"
                                        , DEF_Version, ref stFile.strVersion);
                            if (false == bRes)
                                return false;

                            bRes = this.m_XmlBase.FindElementSelectNum(1
                                        , "/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion["
                                        + "@Name='" + stValue.strName + "']/File["
                                        + "@Name='" + stFile.strName + "']/Attribute"
                                        , DEF_Date, ref stFile.strDate);
                            if (false == bRes)
                                return false;

                            // Reached only when name, version and date were all found. A failure
                            // on any file returns false, but items already appended to
                            // ArrSoftversion stay there because this method never clears the list.
                            stValue.ArrFileInfo.Add(stFile);
                        }
                    }
                    ArrSoftversion.Add(stValue);
                }

            }

            // True here whenever the end is reached, since every false result returned early.
            return bRes;
        }

        /// <summary>
        /// 設定复数ファイル読む。
        /// </summary>
        public bool GetSoftVersion_ForDLG1_AppListOnly(ref ArrayList ArrSoftversion)
        {
            //設定ファイル
            bool bRes = true;


            //設定ファイル
            bRes = this.m_XmlBase.XmlDocLoad();
            if (false == bRes)
                return false;

            //すべてソフトウェアバージョンをファイルが戻した
            XmlDataInfo xmlAppLst   = null;
            XmlDataInfo xmlAppValue = null;
            // Unlike GetSoftVersion, this method reads whole element lists through
            // GetElementDataList and does not check that exactly one SoftwareVersionRoot exists.
            string sPath = "/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion";

            // SoftwareVersion情報取得
            bRes = this.m_XmlBase.GetElementDataList(sPath, out xmlAppLst);
            // A failed list read returns false before anything is added to ArrSoftversion.
            if (false == bRes)
            {
                 return false;
            }

            // XmlAppLst は SoftwareVersion の List

            // アプリケーションループ
            for (int i = 0; i < xmlAppLst.XmlData.Count; i++)
            {
                // 構造初期化
                XML_SOFT_VERSION_ITEM stValue = new XML_SOFT_VERSION_ITEM();

                //アプリケーション情報取得
                XmlKeyValueInfo appKeyValue = (XmlKeyValueInfo)xmlAppLst.XmlData[i];

                // SoftwareVersion の Attribute取得
                sPath = "/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion" + 
                    "[@" + DEF_Name + "='" + appKeyValue.XmlKey + "']/Attribute";
                // The entry's XmlKey is used as the application's Name inside the predicate. For
                // example, key Analyzer gives .../SoftwareVersion[@Name='Analyzer']/Attribute, so
                // only that application's key/value pairs come back.
                bRes = this.m_XmlBase.GetElementDataList(sPath, out xmlAppValue);
                if (false == bRes)
                {
                    return false;
                }

                // アプリケーション名
                stValue.strName = appKeyValue.XmlKey;

                // アプリケーション情報
                for (int j = 0; j < xmlAppValue.XmlData.Count; j++)
                {
                    // Each Attribute arrives as a key/value pair. Keys other than Type, Version
                    // and Path are ignored, and a missing key leaves that field at whatever the
                    // new item held when it was constructed.
                    XmlKeyValueInfo xmlKeyValue = (XmlKeyValueInfo)xmlAppValue.XmlData[j];
                    // CompareTo returns 0 only for strings that compare equal, so each branch is
                    // an equality test on the key.
                    if (xmlKeyValue.XmlKey.CompareTo(DEF_Type) == 0)
                    {
                        stValue.strType = xmlKeyValue.XmlValue;
                    }
                    else if (xmlKeyValue.XmlKey.CompareTo(DEF_Version) == 0)
                    {
                        stValue.strVersion = xmlKeyValue.XmlValue;
                    }
                    else if (xmlKeyValue.XmlKey.CompareTo(DEF_Path) == 0)
                    {
                        stValue.strPath = xmlKeyValue.XmlValue;
                    }
                }

                // アプリケーション一覧に加える
                ArrSoftversion.Add(stValue);
            }
            // True even when no SoftwareVersion exists; in that case nothing is added.
            return bRes;
        }


        /// <summary>
        /// DLG1-4の應用程式名提示において使用する
        /// indataで指定している應用程式のファイル一覧を返す
        /// </summary>
        public bool GetSoftVersion_ForDLG2_AppFileListOnly(string strAppName,ref ArrayList ArrSoftversion)
        {
            //設定ファイル
            bool bRes = true;


            //設定ファイル
            bRes = this.m_XmlBase.XmlDocLoad();
            if (false == bRes)
                return false;

            //すべてソフトウェアバージョンをファイルが戻した
            XmlDataInfo xmlAppLst = null;
            XmlDataInfo xmlAppValue = null;

            // INDATAで指定している應用程式のファイル一覧読む
            // App版本 - name=Analyzer  └ File

            // File の一覧を取得
            string sPath = "/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion[@Name='" +  strAppName  + "']/File";
            // Lists the File children of the application named strAppName. No separate check is
            // made that the application exists, so the outcome for an unknown name depends on what
            // GetElementDataList returns for a path with no match.
            bRes = this.m_XmlBase.GetElementDataList(sPath, out xmlAppLst);
            if (false == bRes)
            {
                return false;
            }

            // XmlAppLst は File の List

            // ファイルループ
            for (int i = 0; i < xmlAppLst.XmlData.Count; i++)
            {
                // 構造初期化
                XML_FILE_INFO stValue = new XML_FILE_INFO();

                // ファイル名取得
                XmlKeyValueInfo appKeyValue = (XmlKeyValueInfo)xmlAppLst.XmlData[i];

                // ファイルのバージョン情報取得
                sPath = "/SignalAnalyzerProject/VersionInformation/SoftwareVersionRoot/SoftwareVersion" +
                    "[@" + DEF_Name + "='" + strAppName + "']" + 
                    "/File[@" + DEF_Name + "='" + appKeyValue.XmlKey + "']/Attribute";
                // Both names go into predicates. For example, strAppName Analyzer and file key
                // a.dll give .../SoftwareVersion[@Name='Analyzer']/File[@Name='a.dll']/Attribute.
                bRes = this.m_XmlBase.GetElementDataList(sPath, out xmlAppValue);
                if (false == bRes)
                {
                    return false;
                }

                // ファイル名
                stValue.strName = appKeyValue.XmlKey;

                // ファイル情報
                for (int j = 0; j < xmlAppValue.XmlData.Count; j++)
                {
                    XmlKeyValueInfo xmlKeyValue = (XmlKeyValueInfo)xmlAppValue.XmlData[j];
                    // Only Version and Date are kept, matching the two Attribute entries that
                    // SetSoftVerFile writes. Any other key is ignored.
                    if (xmlKeyValue.XmlKey.CompareTo(DEF_Version) == 0)
                    {
                        stValue.strVersion = xmlKeyValue.XmlValue;
                    }
                    else if (xmlKeyValue.XmlKey.CompareTo(DEF_Date) == 0)
                    {
                        stValue.strDate = xmlKeyValue.XmlValue;
                    }
                }

                // ファイル一覧に加える
                ArrSoftversion.Add(stValue);
            }
            // True on reaching the end, including when the application has no files.
            return bRes;
        }




        /// <summary>
        /// ForHWArqyTool
        /// 基盤バージョンをファイルが設定する。
        /// </summary>
        public bool SetBoardRevision(string strName, string strRevision)
        {
            //設定ファイル
            if (true != this.m_XmlBase.XmlDocLoad())
                return false;

            // /SignalAnalyzerProject/VersionInformation/BoardRevisionRoot
            int iSelectNum = 0;
            // Exactly one BoardRevisionRoot must exist; otherwise the method returns before
            // anything is added.
            if ((false == this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/BoardRevisionRoot", ref iSelectNum))
                || (1 != iSelectNum))
            {
                return false;
            }

            // BoardRevisionを設定する,
            // /SignalAnalyzerProject/VersionInformation/BoardRevisionRootにBoardRevisionが設定される
            if (false == this.m_XmlBase.SetChildElementSelectNum(iSelectNum
                                        , "/SignalAnalyzerProject/VersionInformation/BoardRevisionRoot"
                                        , DEF_BoardRevision))
            {
                return false;
            }

            //所属ソースを見つける
            int iBordVerSSelectNum = 0;
            // After a BoardRevision is appended under that root, the count of BoardRevision nodes
            // serves as the new element's position, as in the other setters.
            if (false == this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/BoardRevisionRoot/BoardRevision"
                                        , ref iBordVerSSelectNum))
            {
                return false;
            }
            // The Name set here must equal one of the public board constants for GetBoardRevision
            // to copy its revision into a field.
            if (false == this.m_XmlBase.SetAttributeElementSelectNum(iBordVerSSelectNum
                                        , "/SignalAnalyzerProject/VersionInformation/BoardRevisionRoot/BoardRevision"
                                        , DEF_Name, strName))
            {
                return false;
            }


            //属性を取る
            if (false == this.m_XmlBase.SetChildElementSelectNum(iBordVerSSelectNum
                                        , "/SignalAnalyzerProject/VersionInformation/BoardRevisionRoot/BoardRevision"
                                        , DEF_Attribute))
            {
                return false;
            }

            //Revision位置
            int iRevisionNum = 0;
            // Position of the single Attribute just added under the new board, found by counting
            // Attributes of every BoardRevision.
            if (false == this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/BoardRevisionRoot/BoardRevision/Attribute"
                                        , ref iRevisionNum))
            {
                return false;
            }

            // The Attribute's key is Revision, the key GetBoardRevision looks up, and its Value
            // attribute holds strRevision.
            if (false == this.m_XmlBase.SetAttributeElementSelectNum(iRevisionNum
                                        , "/SignalAnalyzerProject/VersionInformation/BoardRevisionRoot/BoardRevision/Attribute"
                                        , DEF_Name, DEF_Revision))
            {
                return false;
            }
            if (false == this.m_XmlBase.SetAttributeElementSelectNum(iRevisionNum
                                        , "/SignalAnalyzerProject/VersionInformation/BoardRevisionRoot/BoardRevision/Attribute"
                                        , DEF_Value, strRevision))
            {
                return false;
            }

            // Saved only when the board and its Revision pair were both written.
            return this.m_XmlBase.XmlDocSave();
        }

        /// <summary>
        /// ってForHWArqyTool板バージョン。
        /// </summary>
        public bool GetBoardRevision(ref XML_BOARD_REVISION_INFO stBoardRevision)
        {
            //設定ファイル
            bool bRes = this.m_XmlBase.XmlDocLoad();
            if (false == bRes)
                return false;

            int iBoardRevisionNum = 0;
            bRes = this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/BoardRevisionRoot"
                                                , ref iBoardRevisionNum);
            // The read is abandoned unless there is exactly one BoardRevisionRoot.
            if ((false == bRes) || (1 != iBoardRevisionNum))
                return false;

            int iOutBoardRevisionNum = 0;
            bRes = this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/BoardRevisionRoot/BoardRevision"
                                                , ref iOutBoardRevisionNum);
            if (false == bRes)
                return false;

            // With no BoardRevision elements, the structure is left as passed and true is
            // returned.
            if (iOutBoardRevisionNum > 0)
            {
                string strBoardRevisionName;
                for (int ii = 0; ii < iOutBoardRevisionNum; ii++)
                {
                    // Reset on each pass so that a name from the previous board cannot carry over
                    // into this lookup.
                    strBoardRevisionName = string.Empty;
                    
                    // Nameを取得
                    bRes = this.m_XmlBase.FindElementAttributeSelectNum(
                                                    ii + 1
                                                    , "/SignalAnalyzerProject/VersionInformation/BoardRevisionRoot/BoardRevision"
                                                    , DEF_Name
                                                    , ref strBoardRevisionName );
                    if (false == bRes)
                        return false;

                    // The revision is read by key under the Attribute children of the board
                    // selected by name, at position 1, since the predicate already picks the
                    // board.
                    string versionInfo = string.Empty;

                    // Revisionを取得
                    bRes = this.m_XmlBase.FindElementSelectNum(
                                                    1
                                                    , "/SignalAnalyzerProject/VersionInformation/BoardRevisionRoot/BoardRevision["
                                                      + "@Name='" + strBoardRevisionName + "']/Attribute"
                                                    ,  DEF_Revision
                                                    , ref versionInfo);
                    if (false == bRes)
                        return false;


                    // 取得した値を格納する
                    if (strBoardRevisionName == DEF_CPUBoard)
                    {
                        // Names are matched exactly against the public constants. For example, a
                        // board named "CPU Board" fills strCpuBoardRevision. A name matching none
                        // is skipped, leaving the caller's fields as passed, and if two elements
                        // share a name the later one overwrites the earlier value.
                        stBoardRevision.strCpuBoardRevision = versionInfo;
                    }
                    else if (strBoardRevisionName == DEF_MeasureBoard)
                    {
                        stBoardRevision.strMeasureBoardRevision  =  versionInfo;
                    }
                    else if (strBoardRevisionName == DEF_Wideband_Analysis_Hardware)
                    {
                        stBoardRevision.strWidebandAnalysisHardwareRevision = versionInfo;
                    }
                    else if (strBoardRevisionName == DEF_InterfaceBoard)
                    {
                        stBoardRevision.strInterfaceBoardRevision = versionInfo;
                    }
                    else if (strBoardRevisionName == DEF_IFLocal)
                    {
                        stBoardRevision.strIFLocalBoardRevision = versionInfo;
                    }
                    else if (strBoardRevisionName == DEF_RFMicro)
                    {
                        stBoardRevision.strRFMicroBoardRevision = versionInfo;
                    }
                    else if (strBoardRevisionName == DEF_SGBand)
                    {
                        // DEF_SGBand's board name fills the strSGRfBoardRevision field.
                        stBoardRevision.strSGRfBoardRevision = versionInfo;
                    }
                    else if (strBoardRevisionName == DEF_BBIF)
                    {
                        stBoardRevision.strBBIFBoardRevision = versionInfo;
                    }
                }
            }

            // True on completion, including when no board entries exist.
            return bRes;
        }

        /// <summary>
        /// FPGAバージョンをファイルが設定する。
        /// </summary>
        public bool SetFPGAVersion(string strName)
        {
            //設定ファイル
            if (true != this.m_XmlBase.XmlDocLoad())
                return false;

            int iSelectNum = 0;
            // Exactly one FPGAVersionRoot is required before a group is added.
            if ((false == this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/FPGAVersionRoot"
                                                        , ref iSelectNum))
                || (1 != iSelectNum))
            {
                return false;
            }

            // Appends an FPGAVersion group that carries only a Name. SetFPGA then adds FPGA
            // entries beneath the last such group, so this call opens the group that following
            // SetFPGA calls fill.
            if (false == this.m_XmlBase.SetChildElementSelectNum(iSelectNum
                                                    , "/SignalAnalyzerProject/VersionInformation/FPGAVersionRoot"
                                                    , DEF_FPGAVersion))
            {
                return false;
            }

            //所属ソースを見つける
            int iFPGAVSelectNum = 0;
            // The count of FPGAVersion nodes is the position of the group just appended.
            if (false == this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/FPGAVersionRoot/FPGAVersion"
                                        , ref iFPGAVSelectNum))
            {
                return false;
            }
            if (false == this.m_XmlBase.SetAttributeElementSelectNum(iFPGAVSelectNum
                                        , "/SignalAnalyzerProject/VersionInformation/FPGAVersionRoot/FPGAVersion"
                                        , DEF_Name, strName))
            {
                return false;
            }

            return this.m_XmlBase.XmlDocSave();
        }

        /// <summary>
        /// FPGAバージョンをファイルが設定する。
        /// </summary>
        public bool SetFPGA(string strName, string strVersion)
        {
            //設定ファイル
            if (true != this.m_XmlBase.XmlDocLoad())
                return false;

            //最後FPGAみつける
            int iSelectNum = 0;
            // The new FPGA goes under the last FPGAVersion, so SetFPGAVersion must have created
            // the intended group before this call.
            if (false == this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/FPGAVersionRoot/FPGAVersion"
                                        , ref iSelectNum))
            {
                return false;
            }

            //FPGAを入れる
            if (false == this.m_XmlBase.SetChildElementSelectNum(iSelectNum
                                        , "/SignalAnalyzerProject/VersionInformation/FPGAVersionRoot/FPGAVersion"
                                        , DEF_FPGA))
            {
                return false;
            }


            //FPGAみつける
            int iFPGASelectNum = 0;
            // The FPGA count spans all groups. The total is the new entry's position because its
            // group is the last one.
            if (false == this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/FPGAVersionRoot/FPGAVersion/FPGA"
                                        , ref iFPGASelectNum))
            {
                return false;
            }
            if (false == this.m_XmlBase.SetAttributeElementSelectNum(iFPGASelectNum
                                        , "/SignalAnalyzerProject/VersionInformation/FPGAVersionRoot/FPGAVersion/FPGA"
                                        , DEF_Name, strName))
            {
                return false;
            }

            //Version位置
            if (false == this.m_XmlBase.SetChildElementSelectNum(iFPGASelectNum
                                        , "/SignalAnalyzerProject/VersionInformation/FPGAVersionRoot/FPGAVersion/FPGA"
                                        , DEF_Attribute))
            {
                return false;
            }
            int iVersionNum = 0;
            // Each FPGA gets a single Attribute, keyed Version, added just above and located here
            // by counting every FPGA's Attributes.
            if (false == this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/FPGAVersionRoot/FPGAVersion/FPGA/Attribute"
                                        , ref iVersionNum))
            {
                return false;
            }

            //Version属性
            if (false == this.m_XmlBase.SetAttributeElementSelectNum(iVersionNum
                                        , "/SignalAnalyzerProject/VersionInformation/FPGAVersionRoot/FPGAVersion/FPGA/Attribute"
                                        , DEF_Name, DEF_Version))
            {
                return false;
            }

            // The Value attribute carries the caller's version string, which GetFPGAVersion reads
            // back by the Version key.
            if (false == this.m_XmlBase.SetAttributeElementSelectNum(iVersionNum
                                        , "/SignalAnalyzerProject/VersionInformation/FPGAVersionRoot/FPGAVersion/FPGA/Attribute"
                                        , DEF_Value, strVersion))
            {
                return false;
            }

            // Saved only if the FPGA entry and its Version pair were both written.
            return this.m_XmlBase.XmlDocSave();
        }

        /// <summary>
        /// FPGAバージョンをファイルをとる。
        /// </summary>
        public bool GetFPGAVersion(ref ArrayList ArrFPGAVersion)
        {
            //設定ファイル
            bool bRes = this.m_XmlBase.XmlDocLoad();
            if (false == bRes)
                return false;

            int iFPGAVresionNum = 0;
            bRes = this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/FPGAVersionRoot"
                                                , ref iFPGAVresionNum);
            // Requires exactly one FPGAVersionRoot; otherwise nothing is read.
            if ((false == bRes) || (1 != iFPGAVresionNum))
                return false;

            //FPGAバージョン
            int iOutFPGAVerNum = 0;
            bRes = this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/FPGAVersionRoot/FPGAVersion"
                                                , ref iOutFPGAVerNum);
            if (false == bRes)
                return false;

            // A single XML_FPGA_VARSION_INFO variable is cleared with Crear and refilled for each
            // group.
            XML_FPGA_VARSION_INFO stFPGAValue = new XML_FPGA_VARSION_INFO();
            for (int ii = 0; ii < iOutFPGAVerNum; ii++)
            {
                stFPGAValue.Crear();
                bRes = this.m_XmlBase.FindElementAttributeSelectNum(ii + 1
                                                    , "/SignalAnalyzerProject/VersionInformation/FPGAVersionRoot/FPGAVersion"
                                                    , DEF_Name, ref stFPGAValue.strFPGAVersionName);
                if (false == bRes)
                    return false;

                //FPGA
                int iOutFPGANum = 0;
                // Counts FPGA entries only within the group whose Name was just read, by putting
                // that name into the predicate.
                bRes = this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/FPGAVersionRoot/FPGAVersion["
                                                + "@Name='" + stFPGAValue.strFPGAVersionName + "']/FPGA", ref iOutFPGANum);
                if (false == bRes)
                    return false;

                // A new list for each group; a group with no FPGA children gets an empty list.
                stFPGAValue.ArrFPGAInfo = new ArrayList();
                if (iOutFPGANum > 0)
                {
                    XML_FPGA_INFO stFile = new XML_FPGA_INFO();
                    for (int jj = 0; jj < iOutFPGANum; jj++)
                    {
                        stFile.Crear();
                        bRes = this.m_XmlBase.FindElementAttributeSelectNum(jj + 1
                                    , "/SignalAnalyzerProject/VersionInformation/FPGAVersionRoot/FPGAVersion["
                                    + "@Name='" + stFPGAValue.strFPGAVersionName + "']/FPGA", DEF_Name, ref stFile.strName);
                        if (false == bRes)
                            return false;

                        // Each FPGA's version is read by key under FPGA[@Name=...]/Attribute
                        // within its group, at position 1.
                        bRes = this.m_XmlBase.FindElementSelectNum(1
                                    , "/SignalAnalyzerProject/VersionInformation/FPGAVersionRoot/FPGAVersion["
                                    + "@Name='" + stFPGAValue.strFPGAVersionName + "']/FPGA["
                                    + "@Name='" + stFile.strName + "']/Attribute"
                                    , DEF_Version, ref stFile.strVersion);
                        if (false == bRes)
                            return false;

                        // Any failed lookup returns false, leaving earlier groups already added in
                        // ArrFPGAVersion.
                        stFPGAValue.ArrFPGAInfo.Add(stFile);
                    }
                }
                ArrFPGAVersion.Add(stFPGAValue);
            }
            return bRes;
        }

        /// <summary>
        /// ドライババージョンをファイルが設定する。
        /// </summary>
        public bool SetDriverVersion(string strName, string strVersion, string strDate)
        {
            //設定ファイル
            if (true != this.m_XmlBase.XmlDocLoad())
                return false;

            int iSelectNum = 0;
            // Exactly one DriverVersionRoot is required before a driver is added.
            if ((false == this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/DriverVersionRoot", ref iSelectNum))
                || (1 != iSelectNum))
            {
                return false;
            }
            if (false == this.m_XmlBase.SetChildElementSelectNum(iSelectNum
                                , "/SignalAnalyzerProject/VersionInformation/DriverVersionRoot"
                                , DEF_DriverVersion))
            {
                return false;
            }

            //ドライバ
            int iDriverNum = 0;
            // The count of DriverVersion nodes is the position of the driver just appended.
            if (false == this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/DriverVersionRoot/DriverVersion"
                                                        , ref iDriverNum))
            {
                return false;
            }
            if (false == this.m_XmlBase.SetAttributeElementSelectNum(iDriverNum
                                        , "/SignalAnalyzerProject/VersionInformation/DriverVersionRoot/DriverVersion"
                                        , DEF_Name, strName))
            {
                return false;
            }

            //属性を取る
            if (false == this.m_XmlBase.SetChildElementSelectNum(iDriverNum
                                        , "/SignalAnalyzerProject/VersionInformation/DriverVersionRoot/DriverVersion"
                                        , DEF_Attribute))
            {
                return false;
            }

            //Version位置
            int iDVersionNum = 0;
            // First Attribute, keyed Version, located by counting every driver's Attributes; the
            // new one is last.
            if (false == this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/DriverVersionRoot/DriverVersion/Attribute"
                                        , ref iDVersionNum))
            {
                return false;
            }

            if (false == this.m_XmlBase.SetAttributeElementSelectNum(iDVersionNum
                                        , "/SignalAnalyzerProject/VersionInformation/DriverVersionRoot/DriverVersion/Attribute"
                                        , DEF_Name, DEF_Version))
            {
                return false;
            }
            if (false == this.m_XmlBase.SetAttributeElementSelectNum(iDVersionNum
                                        , "/SignalAnalyzerProject/VersionInformation/DriverVersionRoot/DriverVersion/Attribute"
                                        , DEF_Value, strVersion))
            {
                return false;
            }

            //属性を取る
            if (false == this.m_XmlBase.SetChildElementSelectNum(iDriverNum
                                        , "/SignalAnalyzerProject/VersionInformation/DriverVersionRoot/DriverVersion"
                                        , DEF_Attribute))
            {
                return false;
            }

            //Date
            int iDateNum = 0;
            // Second Attribute, keyed Date. GetDriverVersion rejects any driver that does not have
            // exactly two Attribute children, so this method's writes form that expected pair.
            if (false == this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/DriverVersionRoot/DriverVersion/Attribute"
                                        , ref iDateNum))
            {
                return false;
            }

            if (false == this.m_XmlBase.SetAttributeElementSelectNum(iDateNum
                                        , "/SignalAnalyzerProject/VersionInformation/DriverVersionRoot/DriverVersion/Attribute"
                                        , DEF_Name, DEF_Date))
            {
                return false;
            }
            if (false == this.m_XmlBase.SetAttributeElementSelectNum(iDateNum
                                        , "/SignalAnalyzerProject/VersionInformation/DriverVersionRoot/DriverVersion/Attribute"
                                        , DEF_Value, strDate))
            {
                return false;
            }

            // Saved only if the driver and both pairs were written.
            return this.m_XmlBase.XmlDocSave();
        }

        /// <summary>
        /// 複數ドラバ場所読む。もし一つドラバしか動作しない場合，,複数ドラバをドラバ情報に格納する。
        /// </summary>
        public bool GetDriverVersion(ref ArrayList ArrDriverVersion)
        {
            //設定ファイル
            bool bRes = this.m_XmlBase.XmlDocLoad();
            if (false == bRes)
                return false;

            int iDriverVersionNum = 0;
            bRes = this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/DriverVersionRoot"
                                                , ref iDriverVersionNum);
            // Requires exactly one DriverVersionRoot.
            if ((false == bRes) || (1 != iDriverVersionNum))
                return false;


            //ドラバ
            int iOutDriverNum = 0;
            bRes = this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/DriverVersionRoot/DriverVersion"
                                                , ref iOutDriverNum);
            if (false == bRes)
                return false;

            // One XML_DRIVER_VERSION_INFO variable is cleared with Crear and refilled for each
            // driver.
            XML_DRIVER_VERSION_INFO stDriversion = new XML_DRIVER_VERSION_INFO();
            for (int ii = 0; ii < iOutDriverNum; ii++)
            {
                stDriversion.Crear();
                bRes = this.m_XmlBase.FindElementAttributeSelectNum(ii + 1
                                                    , "/SignalAnalyzerProject/VersionInformation/DriverVersionRoot/DriverVersion"
                                                    , DEF_Name, ref stDriversion.strName);
                if (false == bRes)
                    return false;

                int iAttNum = 0;
                // Rejects any driver whose Attribute count is not exactly 2. For example, a driver
                // holding only a Version entry makes the whole read return false, with earlier
                // drivers already added left in the list.
                bRes = this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/DriverVersionRoot/DriverVersion["
                                                + "@Name='" + stDriversion.strName + "']/Attribute", ref iAttNum);
                if ((false == bRes) || (2 != iAttNum))
                    return false;

                // Version and Date are then read by key under this driver's Attribute children, at
                // position 1, since the name predicate selects the driver.
                bRes = this.m_XmlBase.FindElementSelectNum(1
                                                    , "/SignalAnalyzerProject/VersionInformation/DriverVersionRoot/DriverVersion["
                                                    + "@Name='" + stDriversion.strName + "']/Attribute"
                                                    , DEF_Version, ref stDriversion.strVersion);
                if (false == bRes)
                    return false;
                bRes = this.m_XmlBase.FindElementSelectNum(1
                                                    , "/SignalAnalyzerProject/VersionInformation/DriverVersionRoot/DriverVersion["
                                                    + "@Name='" + stDriversion.strName + "']/Attribute"
                                                    , DEF_Date, ref stDriversion.strDate);
                if (false == bRes)
                    return false;

                ArrDriverVersion.Add(stDriversion);

            }

            // True on completion, including when no drivers are recorded.
            return bRes;
        }


        /// <summary>
        /// ForHWArqyTool
        /// そのほかインストールしたソフトウェアバージョンをファイルが設定する。
        /// 製品のレジストリ位置を読み込み，ユーザーアップデートできるＦスロワをファイルに設定される
        /// </summary>
        public bool SetOtherInstalled()
        {
            // Starts as an empty item and is replaced by each registry entry in the loop.
            OTHER_INSTALL_ITEM OtherItem = new OTHER_INSTALL_ITEM();
            // The registry is read before the document is loaded, so the registry read runs even
            // if the load then fails. m_InstallReg is null unless SetXmlFileNameBase succeeded, in
            // which case the call throws.
            ArrayList ArrInstalledReg = new ArrayList();

            // Windows/Uninstall(32bitOS Registry)/Windows/Uninstall/WOW6432Node(64Bit OS Registry)
            // を検索しその中の条件にあったもの情報を取得し配列化する
            this.m_InstallReg.GetWindowsInstallReg(ref ArrInstalledReg);

            //設定ファイル
            if (true != this.m_XmlBase.XmlDocLoad())
                return false;

            //// 情報が設定される項目は固定なので、配列を選択する選択する項目の見つけてはしない
            int iSelectNum = 0;
            // Exactly one OtherInstalledSoftwareVersionRoot must exist before any item is added.
            if ((false == this.m_XmlBase.GetSameElement(
                        "/SignalAnalyzerProject/VersionInformation/OtherInstalledSoftwareVersionRoot", ref iSelectNum)) || (1 != iSelectNum))
            {
                return false;
            }


            // One OtherInstalledSoftwareVersion is appended per registry item. With an empty list,
            // the document is still loaded, checked and saved without additions.
            for (int ii = 0; ii < ArrInstalledReg.Count; ii++)
            {
                // 取得したインストール情報読む。
                OtherItem = (OTHER_INSTALL_ITEM)ArrInstalledReg[ii];

                // アプリケーション名を入れる
                if (false == this.m_XmlBase.SetChildElementSelectNum(iSelectNum
                                            ,  "/SignalAnalyzerProject/VersionInformation/OtherInstalledSoftwareVersionRoot"
                                            , DEF_OtherInstalledSoftwareVersion))
                {
                    // A failure partway through the list returns before the save, so items added
                    // for earlier entries are not saved by this call.
                    return false;
                }

                //アプリケーションを見つける
                int iDriverNum = 0;
                // The count includes entries from earlier calls, and this method removes nothing,
                // so repeated calls accumulate entries. The total is the position of the one just
                // appended.
                if (false == this.m_XmlBase.GetSameElement(
                                    "/SignalAnalyzerProject/VersionInformation/OtherInstalledSoftwareVersionRoot/OtherInstalledSoftwareVersion",
                                    ref iDriverNum))
                {
                    return false;
                }
                // The Name comes from the registry item's strName.
                if (false == this.m_XmlBase.SetAttributeElementSelectNum(iDriverNum
                                            , "/SignalAnalyzerProject/VersionInformation/OtherInstalledSoftwareVersionRoot/OtherInstalledSoftwareVersion"
                                            , DEF_Name, OtherItem.strName))
                {
                    return false;
                }

                //属性を取る
                if (false == this.m_XmlBase.SetChildElementSelectNum(iDriverNum
                                            , "/SignalAnalyzerProject/VersionInformation/OtherInstalledSoftwareVersionRoot/OtherInstalledSoftwareVersion"
                                            , DEF_Attribute))
                {
                    return false;
                }

                //Version位置
                int iDVersionNum = 0;
                // Each item gets a single Attribute, keyed DisplayVersion, holding the registry
                // item's strVersion. Its position is found by counting all items' Attributes.
                if (false == this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/OtherInstalledSoftwareVersionRoot/OtherInstalledSoftwareVersion/Attribute"
                                            , ref iDVersionNum))
                {
                    return false;
                }

                // バージョン情報を入れる
                if (false == this.m_XmlBase.SetAttributeElementSelectNum(iDVersionNum
                                            , "/SignalAnalyzerProject/VersionInformation/OtherInstalledSoftwareVersionRoot/OtherInstalledSoftwareVersion/Attribute"
                                            , DEF_Name, DEF_DisplayVersion))
                {
                    return false;
                }
                if (false == this.m_XmlBase.SetAttributeElementSelectNum(iDVersionNum
                                            , "/SignalAnalyzerProject/VersionInformation/OtherInstalledSoftwareVersionRoot/OtherInstalledSoftwareVersion/Attribute"
                                            , DEF_Value, OtherItem.strVersion))
                {
                    return false;
                }
            }
            // 設定ファイルを戻す
            return this.m_XmlBase.XmlDocSave();
        }

        /// <summary>
        /// 基板バージョンをファイルが設定する。
        /// </summary>
        public bool SetHardwareVersion(string strName, string strVersion, string strDate)
        {
            //設定ファイル
            if (true != this.m_XmlBase.XmlDocLoad())
                return false;


            // 親項目を見つける
            // ルート直下のすべて HardwareVersionRoot
            int iSelectNum = 0;
            // Exactly one HardwareVersionRoot is required before an entry is added.
            if ((false == this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/HardwareVersionRoot", ref iSelectNum))
                || (1 != iSelectNum))
            {
                return false;
            }

            //基板を見つける
            //HardwareVersionRoot下の子要素はすべて HardwareVersion 
            if (false == this.m_XmlBase.SetChildElementSelectNum(iSelectNum
                                        , "/SignalAnalyzerProject/VersionInformation/HardwareVersionRoot", DEF_HardwareVersion))
            {
                return false;
            }

            int iDriverNum = 0;
            // The count of HardwareVersion nodes is the position of the one just appended.
            if (false == this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/HardwareVersionRoot/HardwareVersion"
                                                        , ref iDriverNum))
            {
                return false;
            }
            // For GetHardwareVersion to keep the values, the Name must match one of the three
            // Optiucal Unit constants.
            if (false == this.m_XmlBase.SetAttributeElementSelectNum(iDriverNum
                                        , "/SignalAnalyzerProject/VersionInformation/HardwareVersionRoot/HardwareVersion"
                                        , DEF_Name, strName))
            {
                return false;
            }

            //属性を取る
            if (false == this.m_XmlBase.SetChildElementSelectNum(iDriverNum
                                        , "/SignalAnalyzerProject/VersionInformation/HardwareVersionRoot/HardwareVersion"
                                        , DEF_Attribute))
            {
                return false;
            }

            //Version位置
            int iDVersionNum = 0;
            // First Attribute, keyed Version, located by counting every HardwareVersion's
            // Attributes.
            if (false == this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/HardwareVersionRoot/HardwareVersion/Attribute"
                                        , ref iDVersionNum))
            {
                return false;
            }

            if (false == this.m_XmlBase.SetAttributeElementSelectNum(iDVersionNum
                                        , "/SignalAnalyzerProject/VersionInformation/HardwareVersionRoot/HardwareVersion/Attribute"
                                        , DEF_Name, DEF_Version))
            {
                return false;
            }
            if (false == this.m_XmlBase.SetAttributeElementSelectNum(iDVersionNum
                                        , "/SignalAnalyzerProject/VersionInformation/HardwareVersionRoot/HardwareVersion/Attribute"
                                        , DEF_Value, strVersion))
            {
                return false;
            }

            //属性を取る
            if (false == this.m_XmlBase.SetChildElementSelectNum(iDriverNum
                                        , "/SignalAnalyzerProject/VersionInformation/HardwareVersionRoot/HardwareVersion"
                                        , DEF_Attribute))
            {
                return false;
            }

            //Date
            int iDateNum = 0;
            // Second Attribute, keyed Date, which GetHardwareVersion reads alongside Version.
            if (false == this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/HardwareVersionRoot/HardwareVersion/Attribute"
                                        , ref iDateNum))
            {
                return false;
            }

            if (false == this.m_XmlBase.SetAttributeElementSelectNum(iDateNum
                                        , "/SignalAnalyzerProject/VersionInformation/HardwareVersionRoot/HardwareVersion/Attribute"
                                        , DEF_Name, DEF_Date))
            {
                return false;
            }
            if (false == this.m_XmlBase.SetAttributeElementSelectNum(iDateNum
                                        , "/SignalAnalyzerProject/VersionInformation/HardwareVersionRoot/HardwareVersion/Attribute"
                                        , DEF_Value, strDate))
            {
                return false;
            }

            // Saved only if the entry and both pairs were written.
            return this.m_XmlBase.XmlDocSave();
        }

        /// <summary>
        /// ってTablet板バージョン。
        /// </summary>
        public bool GetHardwareVersion(ref XML_HARDWARE_VERSION_INFO stHardwareVersion)
        {
            //設定ファイル
            bool bRes = this.m_XmlBase.XmlDocLoad();
            if (false == bRes)
                return false;

            int iHardwareVersionNum = 0;
            bRes = this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/HardwareVersionRoot"
                                                , ref iHardwareVersionNum);
            // Requires exactly one HardwareVersionRoot.
            if ((false == bRes) || (1 != iHardwareVersionNum))
                return false;

            int iOutHardwareVersionNum = 0;
            bRes = this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/VersionInformation/HardwareVersionRoot/HardwareVersion"
                                                , ref iOutHardwareVersionNum);
            if (false == bRes)
                return false;

            // With no HardwareVersion elements, the structure is left as passed and true is
            // returned.
            if (iOutHardwareVersionNum > 0)
            {
                string strHardwareName;
                for (int ii = 0; ii < iOutHardwareVersionNum; ii++)
                {
                    strHardwareName = string.Empty;

                    // Nameを取得
                    bRes = this.m_XmlBase.FindElementAttributeSelectNum(
                                                    ii + 1
                                                    , "/SignalAnalyzerProject/VersionInformation/HardwareVersionRoot/HardwareVersion"
                                                    , DEF_Name
                                                    , ref strHardwareName);
                    if (false == bRes) return false;

                    // Version and Date are each read by key under the Attribute children of the
                    // entry selected by name, at position 1. A failure on either aborts the read.
                    string versionInfo = string.Empty;
                    // Versionを取得
                    bRes = this.m_XmlBase.FindElementSelectNum(
                                                    1
                                                    , "/SignalAnalyzerProject/VersionInformation/HardwareVersionRoot/HardwareVersion["
                                                      + "@Name='" + strHardwareName + "']/Attribute"
                                                    , DEF_Version
                                                    , ref versionInfo);
                    if (false == bRes) return false;

                    // Dateを取得
                    string dateInfo = string.Empty;
                    bRes = this.m_XmlBase.FindElementSelectNum(
                                                    1
                                                    , "/SignalAnalyzerProject/VersionInformation/HardwareVersionRoot/HardwareVersion["
                                                      + "@Name='" + strHardwareName + "']/Attribute"
                                                    , DEF_Date
                                                    , ref dateInfo);
                    if (false == bRes) return false;


                    // A matching name fills one version/date field pair. There is no default case,
                    // so other names are skipped, and a repeated name overwrites the pair filled
                    // earlier.
                    switch (strHardwareName)
                    {
                        case DEF_OptiucalUnitFirmware:
                            stHardwareVersion.strFirmwareVersion = versionInfo;
                            stHardwareVersion.strFirmwareDate = dateInfo;
                            break;

                        case DEF_OptiucalUnitFPGA:
                            stHardwareVersion.strFPGAVersion = versionInfo;
                            stHardwareVersion.strFPGADate = dateInfo;
                            break;

                        case DEF_OptiucalUnitCPLD:
                            stHardwareVersion.strCPLDVersion = versionInfo;
                            stHardwareVersion.strCPLDDate = dateInfo;
                            break;
                    }
                }
            }
            // True on completion.
            return bRes;
        }





        #endregion









    }
}
