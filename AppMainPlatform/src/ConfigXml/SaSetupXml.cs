/*
 * Reads and writes an installer configuration XML file through the ConfigXML base class.
 * CreateXmlFile writes a skeleton with one ProjectDefine, an empty BasicData and a Params element
 * holding empty Resources, SystemApplications, Applications and ApplicationFolders sections. Each
 * Set method loads the document, checks that its target section occurs exactly once, appends child
 * elements, and saves only after every step succeeds; each Get method loads the document and
 * copies values back into the caller's structures or ArrayLists. Elements are addressed by a path
 * plus a 1-based position, and a newly added element is reached by counting the matches after the
 * append, so the newest one is the last. Folder history flows in a loop:
 * GetApplicationFoldersFromHistory merges folder names per data kind into a nested Hashtable, and
 * SetApplication writes such a table back through SetApplicationFolders.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using AppMainPlatform.XmlStruct;

//==============================================================================
// Installer用の構成情報XMLクラス
//==============================================================================
namespace AppMainPlatform.ConfigXml
{
    //==============================================================================
    // Installer用の構成情報XMLクラス
    //==============================================================================
    public class SaSetupXml : ConfigXML
    {
        //==============================================================================
        // 定義
        //==============================================================================
        private const string DEF_SignalAnalyzerProject = "SignalAnalyzerProject";
        /// <summary>
        /// Element names and Name values used by the methods below. The section paths are written
        /// out as string literals in each method, so renaming a constant here changes the element
        /// created or matched, but not those literal paths.
        /// </summary>
        private const string DEF_ProjectDefine = "ProjectDefine";
        private const string DEF_BasicData = "BasicData";
        private const string DEF_Attribute = "Attribute";
        private const string DEF_Name = "Name";
        private const string DEF_FileVersion = "FileVersion";
        private const string DEF_Company = "Company";
        private const string DEF_ProductType = "ProductType";
        private const string DEF_Version = "Version";
        private const string DEF_InstallType = "InstallType";
        private const string DEF_Params = "Params";
        private const string DEF_Resources = "Resources";
        private const string DEF_Resource = "Resource";
        private const string DEF_InstallName = "Install Name";
        private const string DEF_InternalName = "Internal Name";
        private const string DEF_Count = "Count";
        private const string DEF_SystemApplications = "SystemApplications";
        private const string DEF_SystemApplication = "SystemApplication";
        private const string DEF_Applications = "Applications";
        private const string DEF_Application = "Application";
        private const string DEF_ShortName = "Short Name";
        private const string DEF_Type = "Type";
        private const string DEF_Path = "Path";
        private const string DEF_UserName = "User Name";
        private const string DEF_PortNo = "Port No";
        private const string DEF_OptionLicense = "OptionLicense";
        private const string DEF_SoftwareOptionLicense = "SoftwareOptionLicense";
        private const string DEF_LessOptionLicense = "LessOptionLicense";
        private const string DEF_OptionName = "OptionName";
        private const string DEF_SoftwareOptionName = "SoftwareOptionName";
        private const string DEF_LessOptionName = "LessOptionName";
        
        private const string DEF_Installer = "Installer";
        private const string DEF_Install = "Install";
        /// <summary>
        /// Value is the XML attribute that holds the data of an Attribute element; AddAttributeTag
        /// and SetApplicationFolders write it beside Name.
        /// </summary>
        private const string DEF_Value = "Value";

        private const string DEF_ResourceType = "Resource Type";

        private const string DEF_ApplicationFolders = "ApplicationFolders";
        private const string DEF_ApplicationFolder = "ApplicationFolder";
        private const string DEF_ApplicationFolderTraceData = "Trace Data";
        private const string DEF_ApplicationFoldersDigitizerData = "Digitizer Data";
        private const string DEF_ApplicationFoldersCorrectionData = "Correction Data";

        /// <summary>
        /// GetDataTypeString indexes this array by the numeric value of FileKind, so its order must
        /// match the order of FileKind. A kind outside 0 to 6 throws IndexOutOfRangeException. The
        /// strings also serve as the Name values of ApplicationFolder elements that
        /// GetApplicationFolders selects, and as the outer keys of the folder Hashtable.
        /// </summary>
        private static string[] m_DataTypeString = new string[]{
                                    "Parameter Save Data",
                                    "Copy Data",
                                    "Trace Data",
                                    "Digitizer Data",
                                    "SG Wave Data",
                                    "Correction Data",
                                    "System Information"
                                    };
        //==============================================================================
        // Installer用の構成情報XMLクラス
        //==============================================================================
        public SaSetupXml(string strFileName)
            : base(strFileName)
        {
        }


        //==============================================================================
        // InstallerのXMLを作成する
        //==============================================================================
        public bool CreateXmlFile(string strFileVersin)
        {
            // 「<?xml version="1.0" encoding="utf-8"?>」がないと、VC++にトランスフォームする時にエラーになるので注意。
            System.Collections.ArrayList arrList = new System.Collections.ArrayList();
            // The skeleton holds exactly one of each section element, which is what the readers
            // and writers check for with their count of 1. ProjectDefine gets its three Attribute
            // entries here, which matches the count of 3 that GetProjectDefine requires.
            arrList.Add("<?xml version='1.0' encoding='utf-8'?>");
            arrList.Add("<!-- Installer XML Parameter -->");
            arrList.Add("<SignalAnalyzerProject>");

            arrList.Add("<ProjectDefine>");                             // Define専用項目
            arrList.Add("<Attribute Name='Type' Value='Installer' />"); // 0:Installer, 1:Data
            arrList.Add("<Attribute Name='Name' Value='Install' />");
            // This is the value that GetProjectDefine later returns in strFileVersion.
            arrList.Add("<Attribute Name='FileVersion' Value='" + strFileVersin + "' />");
            arrList.Add("</ProjectDefine>");

            arrList.Add("<!-- Installation Package Infomation -->");    // プロジェクト情報
            // BasicData starts empty, and SetBasicData fills it later by appending Attribute
            // children.
            arrList.Add("<BasicData>");
            arrList.Add("</BasicData>");

            // Params wraps the four list sections, which is why every list path below includes
            // /Params/.
            arrList.Add("<Params>");

            arrList.Add("<Resources>");                                 /********** Resource **********/
            arrList.Add("</Resources>");

            arrList.Add("<!-- Installation Application List -->");
            arrList.Add("<SystemApplications>");                        /********** SystemApplication **********/

            arrList.Add("</SystemApplications>");

            arrList.Add("<Applications>");                              /********** Application **********/

            arrList.Add("</Applications>");

            arrList.Add("<ApplicationFolders>");                              /********** ApplicationFolders **********/
            arrList.Add("</ApplicationFolders>");

            arrList.Add("</Params>");
            arrList.Add("</SignalAnalyzerProject>");

            // Hands the lines to the base overload that takes an ArrayList and returns its result
            // unchanged.
            return CreateXmlFile(arrList);
        }


        //==============================================================================
        // プロジェクト定義情報取得
        //==============================================================================
        public bool GetProjectDefine(ref XML_INSTALL_PROJECT_DEFINE stProjectDefine)
        {
            bool bSuccess = false;
            bSuccess = XmlDocLoad();
            if (!bSuccess)
            {
                return false;
            }

            // 自分の要素数取得
            int nSearchCnt = 0;
            // データ検索
            bSuccess = GetSameElement("/SignalAnalyzerProject/ProjectDefine", ref nSearchCnt);
            // ProjectDefine must occur exactly once. With none or with duplicates the read fails
            // before any field of stProjectDefine is set.
            if (!bSuccess || nSearchCnt != 1)
            {
                return false;
            }
            // 自分の要素数取得
            int nAttributeCnt = 0;
            // データ検索
            bSuccess = GetSameElement("/SignalAnalyzerProject/ProjectDefine/Attribute", ref nAttributeCnt);
            // The entry count must be exactly three: the Type, Name and FileVersion entries that
            // CreateXmlFile writes. A fourth entry makes the whole read fail.
            if (!bSuccess || nAttributeCnt != 3)
            {
                return false;
            }
            //ProjectDefine タイプ取得
            bSuccess = FindElementSelectNum(1, "/SignalAnalyzerProject/ProjectDefine/Attribute", DEF_Type, ref stProjectDefine.strType);
            if (!bSuccess)
            {
                return false;
            }
            //ProjectDefine 名前取得
            bSuccess = FindElementSelectNum(1, "/SignalAnalyzerProject/ProjectDefine/Attribute", DEF_Name, ref stProjectDefine.strName);
            if (!bSuccess)
            {
                return false;
            }
            //ProjectDefine バージョン取得
            bSuccess = FindElementSelectNum(1, "/SignalAnalyzerProject/ProjectDefine/Attribute", DEF_FileVersion, ref stProjectDefine.strFileVersion);
            if (!bSuccess)
            {
                return false;
            }

            return bSuccess;
        }

        //==============================================================================
        // 基本情報を設定する
        //==============================================================================
        public bool SetBasicData(XML_INSTALL_BASIC_DATA stBasicData)
        {
            // XmlDocSave at the end is the only write to the file, so any failing step returns
            // false without saving.
            if (!XmlDocLoad())
                return false;

            int nSearchCnt = 0;
            // 自分の要素数取得
            if (!GetSameElement("/SignalAnalyzerProject/BasicData", ref nSearchCnt))
                return false;
            // BasicData must occur exactly once, as in the skeleton from CreateXmlFile.
            if (nSearchCnt != 1)
                return false;

            // AddAttributeTag does not look for an existing entry with the same Name; it adds a
            // child and fills the last one. Calling SetBasicData twice therefore leaves duplicate
            // entries, more than the 4 or 5 that GetBasicData accepts.
            if (!AddAttributeTag("/SignalAnalyzerProject/BasicData", DEF_Company, stBasicData.strCompany))
                return false;
            if (!AddAttributeTag("/SignalAnalyzerProject/BasicData", DEF_ProductType, stBasicData.strProductType))
                return false;
            if (!AddAttributeTag("/SignalAnalyzerProject/BasicData", DEF_Version, stBasicData.strVersion))
                return false;
            if (!AddAttributeTag("/SignalAnalyzerProject/BasicData", DEF_InstallType, stBasicData.strInstallType))
                return false;
            return XmlDocSave();
        }
        //==============================================================================
        // 基本情報を取得する
        //==============================================================================
        public bool GetBasicData(ref XML_INSTALL_BASIC_DATA stBasicData)
        {
            bool bSuccess = false;
            bSuccess = XmlDocLoad();
            if (!bSuccess)
            {
                return false;
            }
            // 自分の要素数取得
            int nSearchCnt = 0;
            // データ検索
            bSuccess = GetSameElement("/SignalAnalyzerProject/BasicData", ref nSearchCnt);
            if (!bSuccess || nSearchCnt != 1)
            {
                return false;
            }

            int nAttributeCnt = 0;
            // データ検索
            bSuccess = GetSameElement("/SignalAnalyzerProject/BasicData/Attribute", ref nAttributeCnt);
            // SetBasicData writes four entries. A fifth is tolerated but not read, and any other
            // count fails the read.
            if (!bSuccess || (nAttributeCnt != 4 && nAttributeCnt != 5))
            {
                return false;
            }
            // As in GetProjectDefine, position 1 together with the Name value chooses the entry.
            // Fields read before a failure stay filled.
            bSuccess = FindElementSelectNum(1, "/SignalAnalyzerProject/BasicData/Attribute", DEF_Company, ref stBasicData.strCompany);
            if (!bSuccess)
            {
                return false;
            }
            bSuccess = FindElementSelectNum(1, "/SignalAnalyzerProject/BasicData/Attribute", DEF_ProductType, ref stBasicData.strProductType);
            if (!bSuccess)
            {
                return false;
            }
            bSuccess = FindElementSelectNum(1, "/SignalAnalyzerProject/BasicData/Attribute", DEF_Version, ref stBasicData.strVersion);
            if (!bSuccess)
            {
                return false;
            }
            bSuccess = FindElementSelectNum(1, "/SignalAnalyzerProject/BasicData/Attribute", DEF_InstallType, ref stBasicData.strInstallType);
            if (!bSuccess)
            {
                return false;
            }
            return bSuccess;
        }

        //==============================================================================
        // Resource情報を設定する
        //==============================================================================
        public bool SetResource(ArrayList ArrResource)
        {
            if (!XmlDocLoad())
                return false;

            int nSearchCnt = 0;
            // 親の要素数取得
            if (!GetSameElement("/SignalAnalyzerProject/Params/Resources", ref nSearchCnt))
                return false;
            if (nSearchCnt != 1)
                return false;

            // Each list element must be an XML_RESOURCE_INFO_ITEM, or the cast throws. An empty
            // list adds nothing, but the file is still saved.
            for (int nIndex = 0; nIndex < ArrResource.Count; nIndex++)
            {
                XML_RESOURCE_INFO_ITEM stXML_RESOURCE_INFO_ITEM = (XML_RESOURCE_INFO_ITEM)ArrResource[nIndex];

                // nSearchCnt is 1 here, so the new Resource goes under the only Resources element.
                if (!SetChildElementSelectNum(nSearchCnt, "/SignalAnalyzerProject/Params/Resources", DEF_Resource))
                    return false;

                int nChildSearchCnt = 0;
                // Counting after the append gives the 1-based position of the Resource just added,
                // because it is the last one. For example, with two Resources already present the
                // count is 3, and Name is set on the third.
                if (!GetSameElement("/SignalAnalyzerProject/Params/Resources/Resource", ref nChildSearchCnt))
                    return false;

                if (!SetAttributeElementSelectNum(nChildSearchCnt, "/SignalAnalyzerProject/Params/Resources/Resource", DEF_Name, stXML_RESOURCE_INFO_ITEM.strName))
                    return false;
                // AddAttributeTag counts the Resource elements again and so writes to the same
                // newest Resource. Internal Name comes before Count in the file because of this
                // call order.
                if (!AddAttributeTag("/SignalAnalyzerProject/Params/Resources/Resource", DEF_InternalName, stXML_RESOURCE_INFO_ITEM.strInternalName))
                    return false;
                if (!AddAttributeTag("/SignalAnalyzerProject/Params/Resources/Resource", DEF_Count, stXML_RESOURCE_INFO_ITEM.strCount))
                    return false;
            }

            return XmlDocSave();
        }
        //==============================================================================
        // Resource情報を取得する
        //==============================================================================
        public bool GetResource(ref ArrayList ArrResource)
        {
            bool bSuccess = false;
            bSuccess = XmlDocLoad();
            if (!bSuccess)
            {
                return false;
            }
            // 自分の要素数取得
            int nSearchCnt = 0;
            // データ検索
            bSuccess = GetSameElement("/SignalAnalyzerProject/Params/Resources", ref nSearchCnt);
            // Resources must occur exactly once; otherwise nothing is added to ArrResource.
            if (!bSuccess || nSearchCnt != 1)
            {
                return false;
            }

            int nChildSearchCnt = 0;
            // データ検索
            bSuccess = GetSameElement("/SignalAnalyzerProject/Params/Resources/Resource", ref nChildSearchCnt);
            // Zero Resource elements is not an error: the loop is skipped and the true from this
            // count is returned.
            if (!bSuccess)
            {
                return false;
            }

            XML_RESOURCE_INFO_ITEM stXML_RESOURCE_INFO_ITEM = new XML_RESOURCE_INFO_ITEM();
            for (int nIndex = 0; nIndex < nChildSearchCnt; nIndex++)
            {
                // Name is read as an XML attribute of the Resource at 1-based position nIndex+1.
                // Internal Name and Count are looked up under Resource/Attribute with the same
                // position and their Name values.
                bSuccess = FindElementAttributeSelectNum(nIndex + 1, "/SignalAnalyzerProject/Params/Resources/Resource", DEF_Name, ref stXML_RESOURCE_INFO_ITEM.strName);
                if (!bSuccess)
                {
                    return false;
                }
                bSuccess = FindElementSelectNum(nIndex + 1, "/SignalAnalyzerProject/Params/Resources/Resource/Attribute", DEF_InternalName, ref stXML_RESOURCE_INFO_ITEM.strInternalName);
                if (!bSuccess)
                {
                    return false;
                }
                bSuccess = FindElementSelectNum(nIndex + 1, "/SignalAnalyzerProject/Params/Resources/Resource/Attribute", DEF_Count, ref stXML_RESOURCE_INFO_ITEM.strCount);
                if (!bSuccess)
                {
                    return false;
                }

                // Results are appended to the caller's list, which is not cleared first. Items
                // added before a failure stay in it.
                ArrResource.Add(stXML_RESOURCE_INFO_ITEM);
            }
            return bSuccess;
        }

        //==============================================================================
        // Application情報を設定する
        //==============================================================================
        public bool SetApplication(ArrayList ArrApplication, Hashtable htFolder)
        {
            if (!XmlDocLoad())
                return false;

            int nSearchCnt = 0;
            // 自分の要素数取得
            if (!GetSameElement("/SignalAnalyzerProject/Params/Applications", ref nSearchCnt))
                return false;
            if (nSearchCnt != 1)
                return false;

            // Each element must be an XML_INSTALL_APPLICATION_ITEM. Its Name becomes an XML
            // attribute of the new Application, which is what the [@Name='...'] paths in
            // GetApplication and SubSetApplication select on.
            for (int nIndex = 0; nIndex < ArrApplication.Count; nIndex++)
            {
                XML_INSTALL_APPLICATION_ITEM stXML_INSTALL_APPLICATION_ITEM = (XML_INSTALL_APPLICATION_ITEM)ArrApplication[nIndex];

                if (!SetChildElementSelectNum(nSearchCnt, "/SignalAnalyzerProject/Params/Applications", DEF_Application))
                    return false;

                int nChildSearchCnt = 0;
                // The count after the append is the position of the Application just added, the
                // last one, so Name lands on it.
                if (!GetSameElement("/SignalAnalyzerProject/Params/Applications/Application", ref nChildSearchCnt))
                    return false;

                if (!SetAttributeElementSelectNum(nChildSearchCnt, "/SignalAnalyzerProject/Params/Applications/Application", DEF_Name, stXML_INSTALL_APPLICATION_ITEM.strName))
                    return false;
                if (!AddAttributeTag("/SignalAnalyzerProject/Params/Applications/Application", DEF_ShortName, stXML_INSTALL_APPLICATION_ITEM.strShortName))
                    return false;
                if (!AddAttributeTag("/SignalAnalyzerProject/Params/Applications/Application", DEF_Type, stXML_INSTALL_APPLICATION_ITEM.strType))
                    return false;
                if (!AddAttributeTag("/SignalAnalyzerProject/Params/Applications/Application", DEF_Path, stXML_INSTALL_APPLICATION_ITEM.strPath))
                    return false;
                if (!AddAttributeTag("/SignalAnalyzerProject/Params/Applications/Application", DEF_Version, stXML_INSTALL_APPLICATION_ITEM.strVersion))
                    return false;
                // strInstallName is stored under the Name value Internal Name, which is the entry
                // that GetApplication reads back into strInstallName.
                if (!AddAttributeTag("/SignalAnalyzerProject/Params/Applications/Application", DEF_InternalName, stXML_INSTALL_APPLICATION_ITEM.strInstallName))
                    return false;
                if (!AddAttributeTag("/SignalAnalyzerProject/Params/Applications/Application", DEF_UserName, stXML_INSTALL_APPLICATION_ITEM.strUserName))
                    return false;
                if (!AddAttributeTag("/SignalAnalyzerProject/Params/Applications/Application", DEF_PortNo, stXML_INSTALL_APPLICATION_ITEM.strPortNo))
                    return false;
                if (!AddAttributeTag("/SignalAnalyzerProject/Params/Applications/Application", DEF_ResourceType, stXML_INSTALL_APPLICATION_ITEM.strResource))
                    return false;

                // The license lists are written after the plain entries, as child elements found
                // through this Application's Name.
                if (!SubSetApplication(stXML_INSTALL_APPLICATION_ITEM))
                    return false;
            }

            // Folders are written once, after all applications. When htFolder has no keys,
            // SetApplicationFolders returns false, so SetApplication fails and nothing is saved.
            if (!SetApplicationFolders(htFolder))
                return false;

            return XmlDocSave();
        }

        /// <summary>
        /// Appends one ApplicationFolder for each outer key of htFolder, with the key as its Name.
        /// Under it goes one Attribute for each inner key, with a two-digit running number as Name
        /// and the inner key as Value. Outer keys must be strings, and values must be Hashtables
        /// with string keys, or the casts throw. The document is neither loaded nor saved here;
        /// SetApplication does both around this call.
        /// </summary>
        private bool SetApplicationFolders(Hashtable htFolder)
        {
            bool bSuccess = false;                  // サクセスフラグ

            int nElementNumAtt = 0;                 // 要素数（アトリビュート）
            // This stays at 1, so each new ApplicationFolder goes under the first
            // ApplicationFolders element.
            int nSearchCnt = 1;                     // 検索数

            Hashtable htFolderName;

            int nFolderCnt = 0;
            if (!GetSameElement("/SignalAnalyzerProject/Params/ApplicationFolders/ApplicationFolder", ref nFolderCnt))
                return false;
            // nElementNumAtt counts Attribute entries across all ApplicationFolder elements
            // already in the file. Incremented once for each entry added, it is the position of
            // each new Attribute.
            if (!GetSameElement("/SignalAnalyzerProject/Params/ApplicationFolders/ApplicationFolder/Attribute", ref nElementNumAtt))
                return false;
            // Folders are numbered in the order the Hashtable yields its keys, and that order is
            // not defined. The running number nFolderCnt continues after the folders already in
            // the file and is used both as the two-digit label and as the position of the
            // ApplicationFolder element just added.
            foreach (string keyFolder in htFolder.Keys)
            {
                nFolderCnt++;
                string strFolderNo = string.Format("{0:d2}", nFolderCnt);

                htFolderName = (Hashtable)htFolder[keyFolder];

                bSuccess = SetChildElementSelectNum(nSearchCnt, "/SignalAnalyzerProject/Params/ApplicationFolders", DEF_ApplicationFolder);
                if (!bSuccess)
                    return false;

                bSuccess = SetAttributeElementSelectNum(nFolderCnt, "/SignalAnalyzerProject/Params/ApplicationFolders/ApplicationFolder", DEF_Name, (string)keyFolder);
                if (!bSuccess)
                    return false;

                int nFolderNameCnt = 0;
                foreach (string keyFileName in htFolderName.Keys)
                {
                    nFolderNameCnt++;
                    nElementNumAtt++;
                    // The label restarts at 01 in each folder. The {0:d2} format pads 1 to 01,
                    // leaves 12 as 12 and writes 100 as 100.
                    string strFolderNameNo = string.Format("{0:d2}", nFolderNameCnt);

                    // The Attribute goes under the ApplicationFolder at position nFolderCnt, the
                    // one just added, and is then the last Attribute overall. For example, with 5
                    // Attributes already in the file, the first new one is number 6.
                    bSuccess = SetChildElementSelectNum(nFolderCnt, "/SignalAnalyzerProject/Params/ApplicationFolders/ApplicationFolder", DEF_Attribute);
                    if (!bSuccess)
                        return false;

                    bSuccess = SetAttributeElementSelectNum(nElementNumAtt, "/SignalAnalyzerProject/Params/ApplicationFolders/ApplicationFolder/Attribute", DEF_Name, strFolderNameNo);
                    if (!bSuccess)
                        return false;

                    bSuccess = SetAttributeElementSelectNum(nElementNumAtt, "/SignalAnalyzerProject/Params/ApplicationFolders/ApplicationFolder/Attribute", DEF_Value, keyFileName);
                    if (!bSuccess)
                        return false;
                }
            }

            // bSuccess is still false when htFolder has no keys, so an empty table reports
            // failure. A folder whose inner table is empty gets an ApplicationFolder with no
            // Attribute.
            return bSuccess;
        }

        //==============================================================================
        // SystemApplication情報を取得する
        //==============================================================================
        public bool GetSystemApplication(ref ArrayList ArrSystemApplication)
        {
            bool bSuccess = false;
            bSuccess = XmlDocLoad();
            if (!bSuccess)
            {
                return false;
            }
            // 自分の要素数取得
            int nSearchCnt = 0;
            // データ検索
            bSuccess = GetSameElement("/SignalAnalyzerProject/Params/SystemApplications", ref nSearchCnt);
            // SystemApplications must occur exactly once before any item is read.
            if (!bSuccess || nSearchCnt != 1)
            {
                return false;
            }

            int nChildSearchCnt = 0;
            // データ検索
            bSuccess = GetSameElement("/SignalAnalyzerProject/Params/SystemApplications/SystemApplication", ref nChildSearchCnt);
            if (!bSuccess)
            {
                return false;
            }

            XML_INSTALL_SYSTEM_APPLICATION_ITEM stXML_INSTALL_SYSTEM_APPLICATION_ITEM = new XML_INSTALL_SYSTEM_APPLICATION_ITEM();
            // Each SystemApplication yields Name from its XML attribute, and Type, Path and
            // Version from Attribute entries at the same 1-based position. With zero elements the
            // method returns true and adds nothing.
            for (int nIndex = 0; nIndex < nChildSearchCnt; nIndex++)
            {
                bSuccess = FindElementAttributeSelectNum(nIndex + 1, "/SignalAnalyzerProject/Params/SystemApplications/SystemApplication", DEF_Name, ref stXML_INSTALL_SYSTEM_APPLICATION_ITEM.strName);
                if (!bSuccess)
                {
                    return false;
                }
                bSuccess = FindElementSelectNum(nIndex + 1, "/SignalAnalyzerProject/Params/SystemApplications/SystemApplication/Attribute", DEF_Type, ref stXML_INSTALL_SYSTEM_APPLICATION_ITEM.strType);
                if (!bSuccess)
                {
                    return false;
                }
                bSuccess = FindElementSelectNum(nIndex + 1, "/SignalAnalyzerProject/Params/SystemApplications/SystemApplication/Attribute", DEF_Path, ref stXML_INSTALL_SYSTEM_APPLICATION_ITEM.strPath);
                if (!bSuccess)
                {
                    return false;
                }
                bSuccess = FindElementSelectNum(nIndex + 1, "/SignalAnalyzerProject/Params/SystemApplications/SystemApplication/Attribute", DEF_Version, ref stXML_INSTALL_SYSTEM_APPLICATION_ITEM.strVersion);
                if (!bSuccess)
                {
                    return false;
                }

                // Results are appended to the caller's list without clearing it, and items added
                // before a failure remain.
                ArrSystemApplication.Add(stXML_INSTALL_SYSTEM_APPLICATION_ITEM);
            }
            return bSuccess;
        }
        //==============================================================================
        // SystemApplication情報を設定する
        //==============================================================================
        public bool SetSystemApplication(ArrayList ArrSystemApplication)
        {
            if (!XmlDocLoad())
                return false;

            int nSearchCnt = 0;
            // 親の要素数取得
            if (!GetSameElement("/SignalAnalyzerProject/Params/SystemApplications", ref nSearchCnt))
                return false;
            if (nSearchCnt != 1)
                return false;

            // This follows the same append pattern as SetResource: add a SystemApplication under
            // the single SystemApplications, set Name on the newest one by its count, then add the
            // Type, Path and Version entries.
            for (int nIndex = 0; nIndex < ArrSystemApplication.Count; nIndex++)
            {
                XML_INSTALL_SYSTEM_APPLICATION_ITEM stXML_INSTALL_SYSTEM_APPLICATION_ITEM = (XML_INSTALL_SYSTEM_APPLICATION_ITEM)ArrSystemApplication[nIndex];

                if (!SetChildElementSelectNum(nSearchCnt, "/SignalAnalyzerProject/Params/SystemApplications", DEF_SystemApplication))
                    return false;

                int nChildSearchCnt = 0;
                if (!GetSameElement("/SignalAnalyzerProject/Params/SystemApplications/SystemApplication", ref nChildSearchCnt))
                    return false;

                if (!SetAttributeElementSelectNum(nChildSearchCnt, "/SignalAnalyzerProject/Params/SystemApplications/SystemApplication", DEF_Name, stXML_INSTALL_SYSTEM_APPLICATION_ITEM.strName))
                    return false;
                if (!AddAttributeTag("/SignalAnalyzerProject/Params/SystemApplications/SystemApplication", DEF_Type, stXML_INSTALL_SYSTEM_APPLICATION_ITEM.strType))
                    return false;
                if (!AddAttributeTag("/SignalAnalyzerProject/Params/SystemApplications/SystemApplication", DEF_Path, stXML_INSTALL_SYSTEM_APPLICATION_ITEM.strPath))
                    return false;
                if (!AddAttributeTag("/SignalAnalyzerProject/Params/SystemApplications/SystemApplication", DEF_Version, stXML_INSTALL_SYSTEM_APPLICATION_ITEM.strVersion))
                    return false;
            }

            // The file is saved only after every item has been written without error.
            return XmlDocSave();
        }

        //==============================================================================
        // Application情報を取得する
        //==============================================================================
        public bool GetApplication(ref ArrayList ArrApplication)
        {
            // This path matches every Application element, and the count of matches drives the
            // loop below.
            string strArrichNo = "/SignalAnalyzerProject/Params/Applications/Application";

            bool bSuccess = false;
            bSuccess = XmlDocLoad();
            if (!bSuccess)
            {
                return false;
            }

            // 自分の要素数取得
            int nSearchCnt = 0;
            // データ検索
            bSuccess = GetSameElement("/SignalAnalyzerProject/Params/Applications", ref nSearchCnt);
            if (!bSuccess || nSearchCnt != 1)
            {
                return false;
            }

            // 自分の要素数取得
            int nChildSearchCnt = 0;
            // データ検索
            bSuccess = GetSameElement(strArrichNo, ref nChildSearchCnt);
            if (!bSuccess)
            {
                return false;
            }

            XML_INSTALL_APPLICATION_ITEM stXML_INSTALL_APPLICATION_ITEM = new XML_INSTALL_APPLICATION_ITEM();
            for (int nIndex = 0; nIndex < nChildSearchCnt; nIndex++)
            {
                bSuccess = FindElementAttributeSelectNum(nIndex + 1, strArrichNo, DEF_Name, ref stXML_INSTALL_APPLICATION_ITEM.strName);
                if (!bSuccess)
                {
                    return false;
                }

                // From here on, Name is the key for the reads. AppXmlPath selects the Application
                // with this Name and its Attribute with a given Name, and position 1 takes the
                // first match, so Applications that share a Name would all read the first one's
                // entries.
                string strAppName = stXML_INSTALL_APPLICATION_ITEM.strName;

                bSuccess = FindElementSelectNum(1, AppXmlPath(strAppName, DEF_ShortName), DEF_ShortName, ref stXML_INSTALL_APPLICATION_ITEM.strShortName);
                if (!bSuccess)
                {
                    return false;
                }
                bSuccess = FindElementSelectNum(1, AppXmlPath(strAppName, DEF_Type), DEF_Type, ref stXML_INSTALL_APPLICATION_ITEM.strType);
                if (!bSuccess)
                {
                    return false;
                }
                bSuccess = FindElementSelectNum(1, AppXmlPath(strAppName, DEF_Path), DEF_Path, ref stXML_INSTALL_APPLICATION_ITEM.strPath);
                if (!bSuccess)
                {
                    return false;
                }
                bSuccess = FindElementSelectNum(1, AppXmlPath(strAppName, DEF_Version), DEF_Version, ref stXML_INSTALL_APPLICATION_ITEM.strVersion);
                if (!bSuccess)
                {
                    return false;
                }
                bSuccess = FindElementSelectNum(1, AppXmlPath(strAppName, DEF_InternalName), DEF_InternalName, ref stXML_INSTALL_APPLICATION_ITEM.strInstallName);
                if (!bSuccess)
                {
                    return false;
                }
                bSuccess = FindElementSelectNum(1, AppXmlPath(strAppName, DEF_UserName), DEF_UserName, ref stXML_INSTALL_APPLICATION_ITEM.strUserName);
                if (!bSuccess)
                {
                    return false;
                }
                bSuccess = FindElementSelectNum(1, AppXmlPath(strAppName, DEF_PortNo), DEF_PortNo, ref stXML_INSTALL_APPLICATION_ITEM.strPortNo);
                if (!bSuccess)
                {
                    return false;
                }
                // strResource is passed as out, so the call itself must assign it rather than keep
                // an earlier value.
                bSuccess = FindElementSelectNum(1, AppXmlPath(strAppName, DEF_ResourceType), DEF_ResourceType, out stXML_INSTALL_APPLICATION_ITEM.strResource);
                if (!bSuccess)
                {
                    return false;
                }

                // SubGetApplication replaces the three license lists with new ArrayLists read from
                // this Application's OptionLicense, SoftwareOptionLicense and LessOptionLicense
                // children.
                bSuccess = SubGetApplication(ref stXML_INSTALL_APPLICATION_ITEM);
                if (!bSuccess)
                {
                    return false;
                }

                // The item is appended to the caller's list, which is not cleared first.
                ArrApplication.Add(stXML_INSTALL_APPLICATION_ITEM);
            }
            return bSuccess;
        }

        private string AppXmlPath(string appName, string attName)
        {
            string path = "/SignalAnalyzerProject/Params/Applications/Application[@Name='" + appName + "']/" + "Attribute[@Name='" + attName + "']";
            return path;
        }

        //==============================================================================
        // Application情報を設定する
        //==============================================================================
        private bool SubSetApplication(XML_INSTALL_APPLICATION_ITEM stApplication)
        {
            // ArrHardLicense, ArrSoftLicense and ArrLessLicense must be non-null because each
            // Count is read. An empty list writes no element for that kind, which
            // SubGetApplication reads back as an empty list.
            string strAppend = "/SignalAnalyzerProject/Params/Applications/Application[@Name='" + stApplication.strName + "']";
            string strOption = strAppend + "/OptionLicense";
            string strSoftwareOption = strAppend + "/SoftwareOptionLicense";
            string strLessOption = strAppend + "/LessOptionLicense";
            // This starts true so that an item with no licenses at all succeeds.
            bool bSuccess = true;

            if (stApplication.ArrHardLicense.Count > 0)
            {
                int nElementNum = 0;
                bSuccess = GetSameElement(strAppend, ref nElementNum);
                if (!bSuccess)
                {
                    return false;
                }
                // nElementNum counts the Applications with this Name, so the OptionLicense goes
                // under the last of them, the one SetApplication has just added.
                bSuccess = SetChildElementSelectNum(nElementNum, strAppend, DEF_OptionLicense);
                if (!bSuccess)
                {
                    return false;
                }

                for (int ii = 0; ii < stApplication.ArrHardLicense.Count; ii++)
                {
                    string strValue = stApplication.ArrHardLicense[ii].ToString();

                    // Each value, turned into text with ToString, becomes one Attribute whose Name
                    // is OptionName and whose Value is that text. AddAttributeTag counts
                    // OptionLicense matches again to reach the newest one.
                    bSuccess = AddAttributeTag(strOption, DEF_OptionName, strValue);
                    if (!bSuccess)
                    {
                        return false;
                    }
                }
            }

            if (stApplication.ArrSoftLicense.Count > 0)
            {
                int nElementNum = 0;
                bSuccess = GetSameElement(strAppend, ref nElementNum);
                if (!bSuccess)
                {
                    return false;
                }
                // Same steps as for hardware licenses, with SoftwareOptionLicense as the child and
                // SoftwareOptionName as the Name of each entry.
                bSuccess = SetChildElementSelectNum(nElementNum, strAppend, DEF_SoftwareOptionLicense);
                if (!bSuccess)
                {
                    return false;
                }

                for (int ii = 0; ii < stApplication.ArrSoftLicense.Count; ii++)
                {
                    string strValue = stApplication.ArrSoftLicense[ii].ToString();

                    bSuccess = AddAttributeTag(strSoftwareOption, DEF_SoftwareOptionName, strValue);
                    if (!bSuccess)
                    {
                        return false;
                    }
                }
            }

            if (stApplication.ArrLessLicense.Count > 0)
            {
                int nElementNum = 0;
                bSuccess = GetSameElement(strAppend, ref nElementNum);
                if (!bSuccess)
                {
                    return false;
                }
                // Same steps again for LessOptionLicense, whose entries GetLessOptionList later
                // expands.
                bSuccess = SetChildElementSelectNum(nElementNum, strAppend, DEF_LessOptionLicense);
                if (!bSuccess)
                {
                    return false;
                }

                for (int ii = 0; ii < stApplication.ArrLessLicense.Count; ii++)
                {
                    string strValue = stApplication.ArrLessLicense[ii].ToString();

                    bSuccess = AddAttributeTag(strLessOption, DEF_LessOptionName, strValue);
                    if (!bSuccess)
                    {
                        return false;
                    }
                }
            }

            return bSuccess;
        }

        //==============================================================================
        // Application情報を取得する
        //==============================================================================
        private bool SubGetApplication(ref XML_INSTALL_APPLICATION_ITEM stApplication)
        {
            string strAppend = "/SignalAnalyzerProject/Params/Applications/Application[@Name='" + stApplication.strName + "']";
            string strOption = strAppend + "/OptionLicense";
            string strOptionAtt = strOption + "/Attribute";
            string strSoftwareOption = strAppend + "/SoftwareOptionLicense";
            string strSoftwareOptionAtt = strSoftwareOption + "/Attribute";
            string strLessOption = strAppend + "/LessOptionLicense";
            string strLessOptionAtt = strLessOption + "/Attribute";

            bool bSuccess = false;

            //----- ハードウエア番号
            int nElementNum = 0;
            // A count of zero means this Application has no OptionLicense element, and the list
            // stays empty; a missing element is not a failure.
            bSuccess = GetSameElement(strOption, ref nElementNum);
            if (!bSuccess)
            {
                return false;
            }

            // The list is replaced on every call, so anything the item held before is dropped.
            stApplication.ArrHardLicense = new ArrayList();
            if (nElementNum > 0)
            {
                int nSearchCnt = 0;
                bSuccess = GetSameElement(strOptionAtt, ref nSearchCnt);
                if (!bSuccess)
                {
                    return false;
                }

                string strValue = "";
                for (int ii = 0; ii < nSearchCnt; ii++)
                {
                    // Entries are read at positions 1 to nSearchCnt by the Name value OptionName.
                    // nSearchCnt counts the OptionLicense/Attribute entries under every
                    // Application with this Name.
                    bSuccess = FindElementSelectNum(ii + 1, strOptionAtt, DEF_OptionName, ref strValue);
                    if (!bSuccess)
                    {
                        return false;
                    }

                    stApplication.ArrHardLicense.Add(strValue);
                }
            }

            //----- ソフトウエア番号
            nElementNum = 0;
            bSuccess = GetSameElement(strSoftwareOption, ref nElementNum);
            if (!bSuccess)
            {
                return false;
            }

            // Same steps as for hardware licenses, for the SoftwareOptionLicense child.
            stApplication.ArrSoftLicense = new ArrayList();
            if (nElementNum > 0)
            {
                int nSearchCnt = 0;
                bSuccess = GetSameElement(strSoftwareOptionAtt, ref nSearchCnt);
                if (!bSuccess)
                {
                    return false;
                }

                string strValue = "";
                for (int ii = 0; ii < nSearchCnt; ii++)
                {
                    bSuccess = FindElementSelectNum(ii + 1, strSoftwareOptionAtt, DEF_SoftwareOptionName, ref strValue);
                    if (!bSuccess)
                    {
                        return false;
                    }

                    stApplication.ArrSoftLicense.Add(strValue);
                }
            }


            //----- なしオプション
            nElementNum = 0;
            bSuccess = GetSameElement(strLessOption, ref nElementNum);
            if (!bSuccess)
            {
                return false;
            }

            // Same steps again for the LessOptionLicense child.
            stApplication.ArrLessLicense = new ArrayList();
            if (nElementNum > 0)
            {
                int nSearchCnt = 0;
                bSuccess = GetSameElement(strLessOptionAtt, ref nSearchCnt);
                if (!bSuccess)
                {
                    return false;
                }

                string strValue = "";
                for (int ii = 0; ii < nSearchCnt; ii++)
                {
                    bSuccess = FindElementSelectNum(ii + 1, strLessOptionAtt, DEF_LessOptionName, ref strValue);
                    if (!bSuccess)
                    {
                        return false;
                    }

                    stApplication.ArrLessLicense.Add(strValue);
                }
            }

            // Returns true when all three kinds were read, including when none of them exists.
            return bSuccess;
        }

        /// <summary>
        /// Loads the document and collects every Attribute under the ApplicationFolder whose Name
        /// is the string for enFileKind. xmlStruct stays null when loading fails; otherwise
        /// GetElementDataList supplies both xmlStruct and the result.
        /// </summary>
        public bool GetApplicationFolders(FileKind enFileKind, out XmlDataInfo xmlStruct)
        {
            xmlStruct = null;

            if (!XmlDocLoad())
            {
                return false;
            }

            string strDataType = GetDataTypeString(enFileKind);

            /*------------------------------*/
            string strFolderAtt = "/SignalAnalyzerProject/Params/ApplicationFolders/ApplicationFolder[@Name='" + strDataType + "']/Attribute";

            return GetElementDataList(strFolderAtt, out xmlStruct);
        }

        /// <summary>
        /// Casts the kind to int and uses it directly as the index into m_DataTypeString.
        /// </summary>
        public string GetDataTypeString(FileKind enKind)
        {
            return m_DataTypeString[(int)enKind];
        }

        /// <summary>
        /// Merges the folder names recorded in the file for the Trace, Digitizer and Correction
        /// kinds into htFolder, keyed by each kind's string. The first kind that fails stops the
        /// rest, and the kinds merged before it stay merged. The resulting shape is what
        /// SetApplicationFolders writes back.
        /// </summary>
        public bool GetApplicationFoldersFromHistory(ref Hashtable htFolder)
        {
            bool bSuccess = true;

            bSuccess = GetApplicationFoldersFromHistory_PerData(FileKind.Trace, ref htFolder);
            if (!bSuccess)
            {
                return false;
            }

            bSuccess = GetApplicationFoldersFromHistory_PerData(FileKind.Digitizer, ref htFolder);
            if (!bSuccess)
            {
                return false;
            }

            bSuccess = GetApplicationFoldersFromHistory_PerData(FileKind.Correction, ref htFolder);
            if (!bSuccess)
            {
                return false;
            }

            return bSuccess;
        }

        private bool GetApplicationFoldersFromHistory_PerData(FileKind enKind, ref Hashtable htFolder)
        {
            bool bSuccess = true;
            string strKind;
            XmlDataInfo xmlStruct;
            Hashtable htName = new Hashtable();

            strKind = GetDataTypeString(enKind);
            // Each kind reloads the document through GetApplicationFolders before reading.
            bSuccess = GetApplicationFolders(enKind, out xmlStruct);
            if (!bSuccess)
            {
                return false;
            }
            // htFolder must already hold a Hashtable under strKind. A missing key gives null, and
            // ToGrepApplicationName would then throw on the first name to add.
            htName = (Hashtable)htFolder[strKind];
            ToGrepApplicationName(ref htName, ref xmlStruct);
            // The merged table is stored back under the same kind key.
            htFolder[strKind] = htName;

            return bSuccess;
        }

        //==============================================================================
        // 履歴アプリケーション保存先情報を取得する
        //==============================================================================
        private void ToGrepApplicationName(ref Hashtable htName, ref XmlDataInfo xmlStruct)
        {
            // Adds each Attribute Value from xmlStruct as both key and value unless it is already
            // present. For example, a table holding A, given the values A, B, A, ends up holding A
            // and B. Each XmlData entry must be an XmlKeyValueInfo, or the cast throws.
            int count = xmlStruct.XmlData.Count;

            for (int index = 0; index < count; index++)
            {
                string strFolderName = ((XmlKeyValueInfo)xmlStruct.XmlData[index]).XmlValue;

                if (!htName.ContainsKey(strFolderName))
                {
                    htName.Add(strFolderName, strFolderName);
                }
            }
        }

        /// <summary>
        /// Appends one Attribute child to the last element matching xmlPath and sets its Name to
        /// attrName and its Value to newValue. The second count covers Attribute children of every
        /// element matching xmlPath, so the new child is the last of them. For example, two
        /// matching parents with 3 and 2 Attributes give a count of 6 after the append, and Name
        /// and Value go to number 6.
        /// </summary>
        private bool AddAttributeTag(string xmlPath, string attrName, string newValue)
        {
            string xmlPathAtt = xmlPath + "/" + DEF_Attribute;
            bool bSuccess = true;

            int nElementNum = 0;
            bSuccess = GetSameElement(xmlPath, ref nElementNum);
            if (!bSuccess)
            {
                return false;
            }

            bSuccess = SetChildElementSelectNum(nElementNum, xmlPath, DEF_Attribute);
            if (!bSuccess)
            {
                return false;
            }

            //----- Attribute
            bSuccess = GetSameElement(xmlPathAtt, ref nElementNum);
            if (!bSuccess)
            {
                return false;
            }

            bSuccess = SetAttributeElementSelectNum(nElementNum, xmlPathAtt, DEF_Name, attrName);
            if (!bSuccess)
            {
                return false;
            }
            bSuccess = SetAttributeElementSelectNum(nElementNum, xmlPathAtt, DEF_Value, newValue);
            if (!bSuccess)
            {
                return false;
            }

            return bSuccess;
        }

        /// <summary>
        /// Repeats the single-value steps once for each element of newValues, so every value gets
        /// its own Attribute with the same Name. Each element must be a string for the foreach
        /// cast, and an empty list returns true without changes.
        /// </summary>
        private bool AddAttributeTag(string xmlPath, string attrName, ArrayList newValues)
        {
            string xmlPathAtt = xmlPath + "/" + DEF_Attribute;
            bool bSuccess = true;

            int nElementNum = 0;
            foreach (string newValue in newValues)
            {
                bSuccess = GetSameElement(xmlPath, ref nElementNum);
                if (!bSuccess)
                {
                    return false;
                }
                bSuccess = SetChildElementSelectNum(nElementNum, xmlPath, DEF_Attribute);
                if (!bSuccess)
                {
                    return false;
                }

                //----- Attribute
                bSuccess = GetSameElement(xmlPathAtt, ref nElementNum);
                if (!bSuccess)
                {
                    return false;
                }

                bSuccess = SetAttributeElementSelectNum(nElementNum, xmlPathAtt, DEF_Name, attrName);
                if (!bSuccess)
                {
                    return false;
                }
                bSuccess = SetAttributeElementSelectNum(nElementNum, xmlPathAtt, DEF_Value, newValue);
                if (!bSuccess)
                {
                    return false;
                }
            }
            return bSuccess;
        }

        //==============================================================================
        // Less Optionのリストを取得する
        //==============================================================================
        public virtual bool GetLessOptionList(ref ArrayList ArrLessOption)
        {
            // Reads all Applications through GetApplication, which reloads the document. For each
            // LessOptionLicense value it appends two entries built from the Application's Type:
            // for Type T and value V they are T,V and T-V,V. The applications go into this local
            // list first, so ArrLessOption is appended to, never cleared, and left untouched when
            // GetApplication fails.
            ArrayList arrAppl = new ArrayList();

            if (!GetApplication(ref arrAppl))
            {
                return false;
            }

            foreach (XML_INSTALL_APPLICATION_ITEM Application in arrAppl)
            {
                foreach (string strValue in Application.ArrLessLicense)
                {
                    ArrLessOption.Add(Application.strType + "," + strValue);
                    ArrLessOption.Add(Application.strType + "-" + strValue + "," + strValue);
                }
            }
            return true;
        }
    }
}
