/*
 * Rebuilds the SaSetup configuration file from a directory of install history records and tracks
 * which record it was last built from. Create lists the records and returns early when the list
 * head matches the NewHistoryFileName marker stored in the configuration. Otherwise it takes the
 * Package record nearest the list head and copies its project version, basic data, resources and
 * system applications. It then merges applications from records ahead of it by name, gathers
 * folders from all records and finally writes the marker. The SaSetupXml wrapper writes the
 * structured sections, while the ConfigXML wrapper on the same file reads and writes the marker.
 */
namespace AppConfig.ConfigSaSetupXml
{
    using System;
    using System.Collections;
    using System.IO;
    using AppMainPlatform;
    using AppMainPlatform.ConfigXml;

    public class ConfigSaSetupXml
    {
        /// <summary>
        /// Typed access to the configuration file; Create recreates the file and fills every
        /// section through this field.
        /// </summary>
        private SaSetupXml m_ConfigSaSetupXml;
        private const string DEF_InstallTypePackage = "Package";
        private const string DEF_InstallTypeSingle = "Single";
        /// <summary>
        /// Directory holding the history records; each record path is built by joining it and a
        /// record name with a backslash.
        /// </summary>
        private string m_strHistoryDir;
        /// <summary>
        /// Raw XML access to the same configuration file, used here only for the NewHistoryFileName
        /// attribute under BasicData.
        /// </summary>
        private ConfigXML m_XmlBase;
        private const string DEF_NewHistoryFileName = "NewHistoryFileName";
        private const string DEF_SignalAnalyzerProject = "SignalAnalyzerProject";
        private const string DEF_BasicData = "BasicData";
        private const string DEF_Attribute = "Attribute";
        private const string DEF_Name = "Name";
        private const string DEF_Value = "Value";
        /// <summary>
        /// Wildcard pattern that GetHistoryFileList passes to GetFiles to pick the history records
        /// out of m_strHistoryDir.
        /// </summary>
        private const string DEF_HISTORY_SASETUP_FILENAME_FORMAT = @"SaSetup-??????-??????.xml";

        /// <summary>
        /// Both wrappers point at the same file: SaSetupXml gets the full path, and ConfigXML gets
        /// the directory plus the file name with its extension.
        /// </summary>
        public ConfigSaSetupXml(string strConfigFileName, string strHistoryDir)
        {
            this.m_strHistoryDir = strHistoryDir;
            this.m_ConfigSaSetupXml = new SaSetupXml(strConfigFileName);
            string directoryName = Path.GetDirectoryName(strConfigFileName);
            string fileNameWithoutExtension = Path.GetFileName(strConfigFileName);
            this.m_XmlBase = new ConfigXML(directoryName, fileNameWithoutExtension);
        }

        /// <summary>
        /// Merges AddArrApplication into ArrApplication by strName. For each added item, existing
        /// entries with the same name are removed and the added item is appended, so the added data
        /// wins and moves to the end. Example: [a1, b1, c1] merged with [b2] becomes [a1, c1, b2].
        /// </summary>
        protected void ApplicationDataFilter(ref ArrayList ArrApplication, ArrayList AddArrApplication)
        {
            for (int i = 0; i < AddArrApplication.Count; i++)
            {
                XML_INSTALL_APPLICATION_ITEM addItem = (XML_INSTALL_APPLICATION_ITEM) AddArrApplication[i];
                for (int j = 0; j < ArrApplication.Count; j++)
                {
                    XML_INSTALL_APPLICATION_ITEM existingItem = (XML_INSTALL_APPLICATION_ITEM) ArrApplication[j];
                    if (existingItem.strName == addItem.strName)
                    {
                        ArrApplication.Remove(existingItem);
                    }
                }
                ArrApplication.Add(addItem);
            }
        }

        /// <summary>
        /// Returns true without writing when the list head equals the stored marker. Returns false
        /// when the history directory is missing or no record has install type Package. Example
        /// with list [C, B, A], where B is the Package record found: B supplies the base and C's
        /// applications override B's by name. Folders are gathered from A, B, then C, and C is
        /// stored as the marker, so the next call with no new record returns at the early check.
        /// </summary>
        public bool Create()
        {
            ArrayList FileList;
            int index = -1;
            bool flag = this.GetHistoryFileList(out FileList);
            if (flag)
            {
                string strHistoryFileName = "";
                flag = this.GetNewHistoryFileName(ref strHistoryFileName);
                // The list head is the record the configuration was already built from, so the
                // file is left as it is.
                if ((FileList.Count > 0) && (FileList[0].ToString() == strHistoryFileName))
                {
                    return true;
                }
                // Scans from the list head, so the first Package record found is the one nearest
                // the head; a record whose basic data can't be read is skipped rather than failing
                // the call.
                for (int k = 0; k < FileList.Count; k++)
                {
                    string historyFileName = FileList[k].ToString();
                    SaSetupXml historyXml = new SaSetupXml(this.m_strHistoryDir + @"\" + historyFileName);
                    XML_INSTALL_BASIC_DATA historyBasicData = new XML_INSTALL_BASIC_DATA();
                    flag = historyXml.GetBasicData(ref historyBasicData);
                    if (flag && (historyBasicData.strInstallType == "Package"))
                    {
                        index = k;
                        break;
                    }
                }
                if (index >= 0)
                {
                    string packageFileName = FileList[index].ToString();
                    SaSetupXml packageXml = new SaSetupXml(this.m_strHistoryDir + @"\" + packageFileName);
                    XML_INSTALL_PROJECT_DEFINE projectDefine = new XML_INSTALL_PROJECT_DEFINE();
                    flag = packageXml.GetProjectDefine(ref projectDefine);
                    if (!flag)
                    {
                        return flag;
                    }
                    // Recreates the configuration file with the package's file version before any
                    // section is written, so the Set calls that follow fill a fresh file.
                    flag = this.m_ConfigSaSetupXml.CreateXmlFile(projectDefine.strFileVersion);
                    if (!flag)
                    {
                        return flag;
                    }
                    XML_INSTALL_BASIC_DATA basicdata = new XML_INSTALL_BASIC_DATA();
                    flag = packageXml.GetBasicData(ref basicdata);
                    if (!flag)
                    {
                        return flag;
                    }
                    flag = this.m_ConfigSaSetupXml.SetBasicData(basicdata);
                    if (!flag)
                    {
                        return flag;
                    }
                    ArrayList ResourceInfo = new ArrayList();
                    flag = packageXml.GetResource(ref ResourceInfo);
                    if (!flag)
                    {
                        return flag;
                    }
                    flag = this.m_ConfigSaSetupXml.SetResource(ResourceInfo);
                    if (!flag)
                    {
                        return flag;
                    }
                    ArrayList ArrApplication = new ArrayList();
                    flag = packageXml.GetSystemApplication(ref ArrApplication);
                    if (!flag)
                    {
                        return flag;
                    }
                    flag = this.m_ConfigSaSetupXml.SetSystemApplication(ArrApplication);
                    if (!flag)
                    {
                        return flag;
                    }
                    ArrayList AppInfo = new ArrayList();
                    flag = packageXml.GetApplication(ref AppInfo);
                    if (!flag)
                    {
                        return flag;
                    }
                    // Records before index in the list are newer than the package. They are
                    // applied from index-1 down to 0, so the list head's applications are merged
                    // last and win on equal names.
                    if (index > 0)
                    {
                        for (int m = index - 1; m >= 0; m--)
                        {
                            String File = FileList[m].ToString();
                            SaSetupXml setup = new SaSetupXml(this.m_strHistoryDir +@"\"+ File);
                            XML_INSTALL_PROJECT_DEFINE definition2 = new XML_INSTALL_PROJECT_DEFINE();
                            // The project define and basic data of each newer record serve only as
                            // a check: if either can't be read, Create stops with false.
                            flag = setup.GetProjectDefine(ref definition2);
                            if (!flag)
                            {
                                return flag;
                            }
                            XML_INSTALL_BASIC_DATA basicdata2 = new XML_INSTALL_BASIC_DATA();
                            flag = setup.GetBasicData(ref basicdata2);
                            if (!flag)
                            {
                                return flag;
                            }
                            ArrayList ArrApp = new ArrayList();
                            flag = setup.GetApplication(ref ArrApp);
                            if (!flag)
                            {
                                return flag;
                            }
                            this.ApplicationDataFilter(ref AppInfo, ArrApp);
                        }
                    }
                    // Keyed by the trace, digitizer and correction type strings, the kinds that
                    // GetApplicationFoldersFromHistory merges. Every record fills these tables,
                    // oldest first, including records older than the package.
                    Hashtable hashtable = new Hashtable();
                    hashtable.Add(this.m_ConfigSaSetupXml.GetDataTypeString(FileKind.Trace), new Hashtable());
                    hashtable.Add(this.m_ConfigSaSetupXml.GetDataTypeString(FileKind.Digitizer), new Hashtable());
                    hashtable.Add(this.m_ConfigSaSetupXml.GetDataTypeString(FileKind.Correction), new Hashtable());
                    for (int n = FileList.Count; n > 0; n--)
                    {
                        string fileName = FileList[n - 1].ToString();
                        new SaSetupXml(this.m_strHistoryDir + @"\" + fileName).GetApplicationFoldersFromHistory(ref hashtable);
                    }
                    // Writes the merged application list together with the folder tables collected
                    // from every record.
                    flag = this.m_ConfigSaSetupXml.SetApplication(AppInfo, hashtable);
                    if (!flag)
                    {
                        return flag;
                    }
                    // Stores the list head as the marker that the early return compares against on
                    // the next call.
                    flag = this.SetNewHistoryFileName(FileList[0].ToString());
                    return flag;
                }
                // No Package record exists, so nothing is built.
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Fills FileList with the matching names in the reverse of the order GetFiles returns
        /// them, and Create treats element 0 as the latest record. When the directory doesn't
        /// exist, it is created and false is returned with an empty list, so Create builds nothing
        /// on that call.
        /// </summary>
        protected bool GetHistoryFileList(out ArrayList FileList)
        {
            bool flag = true;
            FileList = new ArrayList();
            if (Directory.Exists(this.m_strHistoryDir))
            {
                DirectoryInfo info = new DirectoryInfo(this.m_strHistoryDir);
                FileInfo[] files = info.GetFiles(DEF_HISTORY_SASETUP_FILENAME_FORMAT);
                for (int i = files.Length - 1; i >= 0; i--)
                {
                    FileList.Add(files[i].Name);
                }
                return flag;
            }
            flag = false;
            Directory.CreateDirectory(this.m_strHistoryDir);
            return flag;
        }

        /// <summary>
        /// Reads the marker from the attribute named NewHistoryFileName under BasicData 1. Fails
        /// unless the document loads, holds exactly one BasicData, and that BasicData has 4 or 5
        /// Attribute children.
        /// </summary>
        public bool GetNewHistoryFileName(ref string stHistoryFileName)
        {
            bool flag = false;
            flag = this.m_XmlBase.XmlDocLoad();
            if (!flag)
            {
                return false;
            }
            int selectNum = 0;
            flag = this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/BasicData", ref selectNum);
            if (!flag || (selectNum != 1))
            {
                return false;
            }
            int attributeNum = 0;
            flag = this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/BasicData/Attribute", ref attributeNum);
            if (!flag || ((attributeNum != 4) && (attributeNum != 5)))
            {
                return false;
            }
            flag = this.m_XmlBase.FindElementSelectNum(1, "/SignalAnalyzerProject/BasicData/Attribute", "NewHistoryFileName", ref stHistoryFileName);
            if (!flag)
            {
                return false;
            }
            return flag;
        }

        /// <summary>
        /// Requires exactly one BasicData and calls SetChildElementSelectNum for an Attribute child
        /// under BasicData 1. It then counts the Attribute elements and writes Name and Value on
        /// the one at position attributeNum, the last by that count, and saves the document.
        /// </summary>
        public bool SetNewHistoryFileName(string stHistoryFileName)
        {
            if (!this.m_XmlBase.XmlDocLoad())
            {
                return false;
            }
            int selectNum = 0;
            if (!this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/BasicData", ref selectNum) || (selectNum != 1))
            {
                return false;
            }
            if (!this.m_XmlBase.SetChildElementSelectNum(selectNum, "/SignalAnalyzerProject/BasicData", "Attribute"))
            {
                return false;
            }
            int attributeNum = 0;
            if (!this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/BasicData/Attribute", ref attributeNum))
            {
                return false;
            }
            if (!this.m_XmlBase.SetAttributeElementSelectNum(attributeNum, "/SignalAnalyzerProject/BasicData/Attribute", "Name", "NewHistoryFileName"))
            {
                return false;
            }
            if (!this.m_XmlBase.SetAttributeElementSelectNum(attributeNum, "/SignalAnalyzerProject/BasicData/Attribute", "Value", stHistoryFileName))
            {
                return false;
            }
            return this.m_XmlBase.XmlDocSave();
        }
    }
}
