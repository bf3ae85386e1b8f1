/*
 * Creates and fills a timestamped XML snapshot of instrument system information. The parameterless
 * constructor builds a file name from the current clock, CreateXmlFile writes an empty skeleton
 * with one element per section, and each setter fills one section. Every public method reloads the
 * document through m_XmlBase, requires its section element to occur exactly once, and saves only
 * after every step has succeeded. New elements are addressed by position: after adding a child,
 * the code counts the elements on that path and uses the count as the position of the one just
 * added. The two getters read back the single log path and the screen capture file name.
 */
using System;
using System.Collections;
using System.IO;

namespace AppMainPlatform.ConfigXml
{
    public class SystemInfoXml : VersionBase
    {
        /// <summary>
        /// Fixed folder for snapshots named by the parameterless constructor; the file name prefix
        /// below is appended to it after a directory separator.
        /// </summary>
        const string DEF_SYSINFO_FILE_PATH = @"D:\Rendalor Corporation\Optical Spectrum Analyzer\User Data\System Information";
        const string DEF_SYSINFO_FILE_NAME = "SystemInfo_";

        /// <summary>
        /// Element names and Name-attribute values for the file. The XPath strings in the methods
        /// spell element names out literally, so editing one of these constants does not change
        /// which elements are selected.
        /// </summary>
        const string DEF_BasicData = "BasicData";
        const string DEF_Company = "Company";
        const string DEF_ProductType = "ProductType";
        const string DEF_SerialNumber = "SerialNumber";
        const string DEF_DateTime = "DateTime";
        const string DEF_RunnigTime = "RunnigTime";

        const string DEF_HardOptionData = "HardOptionData";
        const string DEF_SoftOptionData = "SoftOptionData";

        const string DEF_LicenseInformationRoot = "LicenseInformationRoot";
        const string DEF_SoftwareLicense = "SoftwareLicense";
        const string DEF_SgWaveLicense = "SgWaveLicense";
        const string DEF_LicenseInformation = "LicenseInformation";

        /// <summary>
        /// DEF_Counter and DEF_Exchange are the Name values of the two Attribute entries written
        /// under each Switch element.
        /// </summary>
        const string DEF_AccumulationInformation = "AccumulationInformation";
        const string DEF_Switch = "Switch";
        const string DEF_Counter = "Counter";
        const string DEF_Exchange = "Exchange";

        const string DEF_ApplicationRoot = "ApplicationRoot";
        const string DEF_Configuration = "Configuration";

        const string DEF_LogInformation = "LogInformation";

        const string DEF_ScreenCaptureFile = "ScreenCaptureFile";

        /// <summary>
        /// Name of the single Attribute kept under LogInformation; GetLogInformation looks the
        /// entry up by this same constant.
        /// </summary>
        const string DEF_LogFilePath = "LogFilePath";

        //-----------------------------------------------------------
        private ConfigXML m_XmlBase = null;

        //-----------------------------------------------------------
        public SystemInfoXml()
        {
            string strFullPathName = "";
            // The clock is read once, so all six fields of the name come from the same instant
            // rather than possibly straddling a second or minute boundary.
            DateTime dateTime = System.DateTime.Now;

            // Each field is zero-padded to a fixed width (d04 for the year, d02 for the rest), so
            // month 3 becomes "03" and hour 9 becomes "09". The result is the folder, a separator,
            // SystemInfo_, then yyyyMMdd_HHmmss and .xml. Two instances built within the same
            // second get the same name.
            strFullPathName = String.Format("{0}{1:d04}{2:d02}{3:d02}_{4:d02}{5:d02}{6:d02}.xml", DEF_SYSINFO_FILE_PATH + Path.DirectorySeparatorChar.ToString() + DEF_SYSINFO_FILE_NAME, dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second);

            // Because the separator is added before the prefix, GetDirectoryName yields exactly
            // the fixed folder, and only that folder is checked.
            string strCheckDirPath = Path.GetDirectoryName(strFullPathName);
            if (Directory.Exists(strCheckDirPath) == false)
            {
                // Directory.CreateDirectory also creates any missing parent folders, so a missing
                // drive folder tree is built in one call.
                Directory.CreateDirectory(strCheckDirPath);
            }

            // The name is set before GetXmlBase is called, in both constructors, so m_XmlBase is
            // obtained only after the file it is meant for has been named.
            SetXmlFileNameBase(strFullPathName);
            m_XmlBase = GetXmlBase();
        }

        //-----------------------------------------------------------
        public SystemInfoXml(string strFileName)
        {
            // The given name is used as is: no timestamp is added and no directory is created, so
            // the folder must already exist for the file to be written there.
            SetXmlFileNameBase(strFileName);
            m_XmlBase = GetXmlBase();
        }

        //-----------------------------------------------------------
        public override bool CreateXmlFile(string strFileVersin)
        {
            // Writes the complete empty skeleton. Every setter and getter later requires its
            // section element to appear exactly once, and this layout provides one of each. Adding
            // a second copy of a section here would make those methods fail.
            ArrayList arrLines = new ArrayList();
            arrLines.Add("<?xml version='1.0' encoding='UTF-8'?>");
            arrLines.Add("<!-- Application XML System Information -->");
            arrLines.Add("<SignalAnalyzerProject>");
            arrLines.Add("<ProjectDefine>");
            arrLines.Add("<Attribute Name='Type' Value='Application' />");
            arrLines.Add("<Attribute Name='Name' Value='Configuration' />");
            // The version string is placed inside single quotes as given, with no escaping of its
            // characters.
            arrLines.Add("<Attribute Name='FileVersion' Value='" + strFileVersin + "' />");
            arrLines.Add("</ProjectDefine>");
            arrLines.Add("<!--++++ Product Information ++++-->");
            arrLines.Add("<BasicData>");
            arrLines.Add("</BasicData>");
            arrLines.Add("<HardOptionData>");
            arrLines.Add("</HardOptionData>");
            arrLines.Add("<SoftOptionData>");
            arrLines.Add("</SoftOptionData>");
            arrLines.Add("<!--++++ License Information ++++-->");
            arrLines.Add("<LicenseInformationRoot>");
            arrLines.Add("</LicenseInformationRoot>");
            arrLines.Add("<!--++++ Accumulation Information ++++-->");
            arrLines.Add("<AccumulationInformation>");
            arrLines.Add("</AccumulationInformation>");
            arrLines.Add("<!--++++ Version Information ++++-->");
            // None of the setters in this class write into VersionInformation or ApplicationRoot;
            // they remain as empty elements in the skeleton.
            arrLines.Add("<VersionInformation>");
            arrLines.Add("<SoftwareVersionRoot>");
            arrLines.Add("</SoftwareVersionRoot>");
            arrLines.Add("<HardwareVersionRoot>");
            arrLines.Add("</HardwareVersionRoot>");
            arrLines.Add("<DriverVersionRoot>");
            arrLines.Add("</DriverVersionRoot>");
            arrLines.Add("<OtherInstalledSoftwareVersionRoot>");
            arrLines.Add("</OtherInstalledSoftwareVersionRoot>");
            arrLines.Add("</VersionInformation>");
            arrLines.Add("<!--++++ Configuration Parameter ++++-->");
            arrLines.Add("<ApplicationRoot Name='Configuration'>");
            arrLines.Add("</ApplicationRoot>");
            arrLines.Add("<!--++++ Log Information ++++-->");
            arrLines.Add("<LogInformation>");
            arrLines.Add("</LogInformation>");
            arrLines.Add("<!--++++ Screen Capture File ++++-->");
            arrLines.Add("<ScreenCaptureFile>");
            arrLines.Add("</ScreenCaptureFile>");
            arrLines.Add("</SignalAnalyzerProject>");
            // The success flag comes straight from m_XmlBase, which receives the lines in the
            // order they were added.
            return m_XmlBase.CreateXmlFile(arrLines);
        }

        //-----------------------------------------------------------
        public bool SetBasicData(XML_BASIC_DATA_ITEM stBasicData)
        {
            // The document is reloaded on every call, so this method starts from the file as last
            // saved, not from any earlier in-memory edits.
            if (m_XmlBase.XmlDocLoad() == false)
            {
                return false;
            }

            int nRootNum = 0;
            // The count is used both as a check (exactly one BasicData) and afterwards as the
            // position of the parent, which is therefore always 1.
            if (m_XmlBase.GetSameElement("/SignalAnalyzerProject/BasicData", ref nRootNum) == false || nRootNum != 1)
            {
                return false;
            }

            // Company
            if (m_XmlBase.SetChildElementSelectNum(nRootNum, "/SignalAnalyzerProject/BasicData", DEF_Attribute) == false)
            {
                return false;
            }
            // On a fresh section the counts come out 1 for Company, 2 for ProductType, 3 for
            // SerialNumber, 4 for Version, 5 for DateTime and 6 for RunnigTime. Each count is the
            // position used to set Name and Value on the entry just added.
            int nCompanyNum = 0;
            if (m_XmlBase.GetSameElement("/SignalAnalyzerProject/BasicData/Attribute", ref nCompanyNum) == false)
            {
                return false;
            }
            if (m_XmlBase.SetAttributeElementSelectNum(nCompanyNum, "/SignalAnalyzerProject/BasicData/Attribute", DEF_Name, DEF_Company) == false)
            {
                return false;
            }
            if (m_XmlBase.SetAttributeElementSelectNum(nCompanyNum, "/SignalAnalyzerProject/BasicData/Attribute", DEF_Value, stBasicData.strCompany) == false)
            {
                return false;
            }

            // ProductType
            if (m_XmlBase.SetChildElementSelectNum(nRootNum, "/SignalAnalyzerProject/BasicData", DEF_Attribute) == false)
            {
                return false;
            }
            int nProductTypeNum = 0;
            if (m_XmlBase.GetSameElement("/SignalAnalyzerProject/BasicData/Attribute", ref nProductTypeNum) == false)
            {
                return false;
            }
            if (m_XmlBase.SetAttributeElementSelectNum(nProductTypeNum, "/SignalAnalyzerProject/BasicData/Attribute", DEF_Name, DEF_ProductType) == false)
            {
                return false;
            }
            if (m_XmlBase.SetAttributeElementSelectNum(nProductTypeNum, "/SignalAnalyzerProject/BasicData/Attribute", DEF_Value, stBasicData.strProductType) == false)
            {
                return false;
            }

            // SerialNumber
            if (m_XmlBase.SetChildElementSelectNum(nRootNum, "/SignalAnalyzerProject/BasicData", DEF_Attribute) == false)
            {
                return false;
            }
            int nSerialNumberNum = 0;
            if (m_XmlBase.GetSameElement("/SignalAnalyzerProject/BasicData/Attribute", ref nSerialNumberNum) == false)
            {
                return false;
            }
            if (m_XmlBase.SetAttributeElementSelectNum(nSerialNumberNum, "/SignalAnalyzerProject/BasicData/Attribute", DEF_Name, DEF_SerialNumber) == false)
            {
                return false;
            }
            if (m_XmlBase.SetAttributeElementSelectNum(nSerialNumberNum, "/SignalAnalyzerProject/BasicData/Attribute", DEF_Value, stBasicData.strSerialNumber) == false)
            {
                return false;
            }

            // Version
            if (m_XmlBase.SetChildElementSelectNum(nRootNum, "/SignalAnalyzerProject/BasicData", DEF_Attribute) == false)
            {
                return false;
            }
            int nVersionNum = 0;
            if (m_XmlBase.GetSameElement("/SignalAnalyzerProject/BasicData/Attribute", ref nVersionNum) == false)
            {
                return false;
            }
            // DEF_Version is referenced here but not declared in this class.
            if (m_XmlBase.SetAttributeElementSelectNum(nVersionNum, "/SignalAnalyzerProject/BasicData/Attribute", DEF_Name, DEF_Version) == false)
            {
                return false;
            }
            if (m_XmlBase.SetAttributeElementSelectNum(nVersionNum, "/SignalAnalyzerProject/BasicData/Attribute", DEF_Value, stBasicData.strVersion) == false)
            {
                return false;
            }

            // DateTime
            if (m_XmlBase.SetChildElementSelectNum(nRootNum, "/SignalAnalyzerProject/BasicData", DEF_Attribute) == false)
            {
                return false;
            }
            int nDateTimeNum = 0;
            if (m_XmlBase.GetSameElement("/SignalAnalyzerProject/BasicData/Attribute", ref nDateTimeNum) == false)
            {
                return false;
            }
            if (m_XmlBase.SetAttributeElementSelectNum(nDateTimeNum, "/SignalAnalyzerProject/BasicData/Attribute", DEF_Name, DEF_DateTime) == false)
            {
                return false;
            }
            if (m_XmlBase.SetAttributeElementSelectNum(nDateTimeNum, "/SignalAnalyzerProject/BasicData/Attribute", DEF_Value, stBasicData.strDateTime) == false)
            {
                return false;
            }

            // RunnigTime
            if (m_XmlBase.SetChildElementSelectNum(nRootNum, "/SignalAnalyzerProject/BasicData", DEF_Attribute) == false)
            {
                return false;
            }
            int nRunnigTimeNum = 0;
            if (m_XmlBase.GetSameElement("/SignalAnalyzerProject/BasicData/Attribute", ref nRunnigTimeNum) == false)
            {
                return false;
            }
            if (m_XmlBase.SetAttributeElementSelectNum(nRunnigTimeNum, "/SignalAnalyzerProject/BasicData/Attribute", DEF_Name, DEF_RunnigTime) == false)
            {
                return false;
            }
            if (m_XmlBase.SetAttributeElementSelectNum(nRunnigTimeNum, "/SignalAnalyzerProject/BasicData/Attribute", DEF_Value, stBasicData.strRunnigTime) == false)
            {
                return false;
            }

            // An early return skips XmlDocSave, so a failure at any step means this call saves
            // nothing. Nothing here removes earlier Attribute entries, so a second call adds six
            // more after the existing ones.
            return m_XmlBase.XmlDocSave();
        }

        //-----------------------------------------------------------
        public bool SetHardOptionData(ArrayList ArrHardOptionData)
        {
            if (m_XmlBase.XmlDocLoad() == false)
            {
                return false;
            }

            int nRootNum = 0;
            // Requires exactly one HardOptionData element before anything is added.
            if (m_XmlBase.GetSameElement("/SignalAnalyzerProject/HardOptionData", ref nRootNum) == false || nRootNum != 1)
            {
                return false;
            }

            int nAttributeNum = 0;
            XML_HARD_OPTION_DATA_ITEM stItem;
            // An empty list adds nothing but still loads and saves the document. Each item adds
            // one Attribute whose Name and Value come from the item.
            for (int i = 0; i < ArrHardOptionData.Count; i++)
            {
                if (m_XmlBase.SetChildElementSelectNum(nRootNum, "/SignalAnalyzerProject/HardOptionData", DEF_Attribute) == false)
                {
                    return false;
                }
                // Reset before each count; GetSameElement then overwrites it with the current
                // number of Attribute elements under HardOptionData.
                nAttributeNum = 0;
                if (m_XmlBase.GetSameElement("/SignalAnalyzerProject/HardOptionData/Attribute", ref nAttributeNum) == false)
                {
                    return false;
                }
                // Items are unboxed from the ArrayList by cast, so an element of any other type
                // throws InvalidCastException part way through, after earlier items were added in
                // memory but before any save.
                stItem = (XML_HARD_OPTION_DATA_ITEM)ArrHardOptionData[i];
                if (m_XmlBase.SetAttributeElementSelectNum(nAttributeNum, "/SignalAnalyzerProject/HardOptionData/Attribute", DEF_Name, stItem.strName) == false)
                {
                    return false;
                }
                if (m_XmlBase.SetAttributeElementSelectNum(nAttributeNum, "/SignalAnalyzerProject/HardOptionData/Attribute", DEF_Value, stItem.strValue) == false)
                {
                    return false;
                }
            }

            return m_XmlBase.XmlDocSave();
        }

        //-----------------------------------------------------------
        public bool SetSoftOptionData(ArrayList ArrSoftOptionData)
        {
            if (m_XmlBase.XmlDocLoad() == false)
            {
                return false;
            }

            int nRootNum = 0;
            // Same sequence as SetHardOptionData, applied to the SoftOptionData section with
            // XML_SOFT_OPTION_DATA_ITEM entries.
            if (m_XmlBase.GetSameElement("/SignalAnalyzerProject/SoftOptionData", ref nRootNum) == false || nRootNum != 1)
            {
                return false;
            }

            int nAttributeNum = 0;
            XML_SOFT_OPTION_DATA_ITEM stItem;
            for (int i = 0; i < ArrSoftOptionData.Count; i++)
            {
                if (m_XmlBase.SetChildElementSelectNum(nRootNum, "/SignalAnalyzerProject/SoftOptionData", DEF_Attribute) == false)
                {
                    return false;
                }
                nAttributeNum = 0;
                if (m_XmlBase.GetSameElement("/SignalAnalyzerProject/SoftOptionData/Attribute", ref nAttributeNum) == false)
                {
                    return false;
                }
                stItem = (XML_SOFT_OPTION_DATA_ITEM)ArrSoftOptionData[i];
                if (m_XmlBase.SetAttributeElementSelectNum(nAttributeNum, "/SignalAnalyzerProject/SoftOptionData/Attribute", DEF_Name, stItem.strName) == false)
                {
                    return false;
                }
                if (m_XmlBase.SetAttributeElementSelectNum(nAttributeNum, "/SignalAnalyzerProject/SoftOptionData/Attribute", DEF_Value, stItem.strValue) == false)
                {
                    return false;
                }
            }

            return m_XmlBase.XmlDocSave();
        }

        //-----------------------------------------------------------
        public bool SetLicenseInformation(string strLicenceItemName, ArrayList ArrLicenseInfo)
        {
            if (m_XmlBase.XmlDocLoad() == false)
            {
                return false;
            }

            int nRootNum = 0;
            if (m_XmlBase.GetSameElement("/SignalAnalyzerProject/LicenseInformationRoot", ref nRootNum) == false || nRootNum != 1)
            {
                return false;
            }

            // The caller's name becomes an element name directly under LicenseInformationRoot and
            // part of every XPath below, so it must be a valid XML element name.
            string strItemPath = "/SignalAnalyzerProject/LicenseInformationRoot/" + strLicenceItemName;

            int nItemNum = 0;
            if (m_XmlBase.GetSameElement(strItemPath, ref nItemNum) == false)
            {
                return false;
            }
            // The && short-circuits, so the child element is created only when no element of that
            // name exists yet. An existing one is reused, and new entries accumulate beside its
            // earlier ones.
            if (nItemNum == 0 && m_XmlBase.SetChildElementSelectNum(nRootNum, "/SignalAnalyzerProject/LicenseInformationRoot", strLicenceItemName) == false)
            {
                return false;
            }

            int nLicenseNum = 0;
            int nAttributeNum = 0;
            XML_LICENSE_INFORMATION_ITEM stItem;
            for (int i = 0; i < ArrLicenseInfo.Count; i++)
            {
                // Position 1 is passed for the item element, so when several elements share the
                // name, the first one receives the new entries.
                if (m_XmlBase.SetChildElementSelectNum(1, strItemPath, DEF_LicenseInformation) == false)
                {
                    return false;
                }
                // The count of LicenseInformation elements on this path is then used as the
                // position of the one just added, which is given the item's license name as its
                // Name.
                if (m_XmlBase.GetSameElement(strItemPath + "/LicenseInformation", ref nLicenseNum) == false)
                {
                    return false;
                }
                stItem = (XML_LICENSE_INFORMATION_ITEM)ArrLicenseInfo[i];
                if (m_XmlBase.SetAttributeElementSelectNum(nLicenseNum, strItemPath + "/LicenseInformation", DEF_Name, stItem.strLicenseName) == false)
                {
                    return false;
                }
                // Each LicenseInformation gets one Attribute child. DEF_Name is passed as both the
                // attribute key and its value, and the item's strValue goes into Value.
                if (m_XmlBase.SetChildElementSelectNum(nLicenseNum, strItemPath + "/LicenseInformation", DEF_Attribute) == false)
                {
                    return false;
                }
                if (m_XmlBase.GetSameElement(strItemPath + "/LicenseInformation/Attribute", ref nAttributeNum) == false)
                {
                    return false;
                }
                if (m_XmlBase.SetAttributeElementSelectNum(nAttributeNum, strItemPath + "/LicenseInformation/Attribute", DEF_Name, DEF_Name) == false)
                {
                    return false;
                }
                if (m_XmlBase.SetAttributeElementSelectNum(nAttributeNum, strItemPath + "/LicenseInformation/Attribute", DEF_Value, stItem.strValue) == false)
                {
                    return false;
                }
            }

            return m_XmlBase.XmlDocSave();
        }

        //-----------------------------------------------------------
        public bool SetAccumulationInformationSwitch(ArrayList ArrAccumuInfoSwitch)
        {
            if (m_XmlBase.XmlDocLoad() == false)
            {
                return false;
            }

            int nRootNum = 0;
            // Requires exactly one AccumulationInformation element. Each list item then becomes a
            // Switch element carrying two Attribute children.
            if (m_XmlBase.GetSameElement("/SignalAnalyzerProject/AccumulationInformation", ref nRootNum) == false || nRootNum != 1)
            {
                return false;
            }

            int nSwitchNum = 0;
            int nCounterNum = 0;
            int nExchangeNum = 0;
            XML_ACCUMU_INFO_SWITCH_ITEM stItem;
            for (int i = 0; i < ArrAccumuInfoSwitch.Count; i++)
            {
                // A Switch is added under the section root, and its position is taken from the
                // count of all Switch elements.
                if (m_XmlBase.SetChildElementSelectNum(nRootNum, "/SignalAnalyzerProject/AccumulationInformation", DEF_Switch) == false)
                {
                    return false;
                }
                if (m_XmlBase.GetSameElement("/SignalAnalyzerProject/AccumulationInformation/Switch", ref nSwitchNum) == false)
                {
                    return false;
                }
                stItem = (XML_ACCUMU_INFO_SWITCH_ITEM)ArrAccumuInfoSwitch[i];
                if (m_XmlBase.SetAttributeElementSelectNum(nSwitchNum, "/SignalAnalyzerProject/AccumulationInformation/Switch", DEF_Name, stItem.strSwitchName) == false)
                {
                    return false;
                }

                // Counter
                if (m_XmlBase.SetChildElementSelectNum(nSwitchNum, "/SignalAnalyzerProject/AccumulationInformation/Switch", DEF_Attribute) == false)
                {
                    return false;
                }
                // The count spans Attribute elements under every Switch, so positions keep rising
                // across items. For example, the first switch's Counter and Exchange are 1 and 2,
                // and the second switch's are 3 and 4.
                if (m_XmlBase.GetSameElement("/SignalAnalyzerProject/AccumulationInformation/Switch/Attribute", ref nCounterNum) == false)
                {
                    return false;
                }
                if (m_XmlBase.SetAttributeElementSelectNum(nCounterNum, "/SignalAnalyzerProject/AccumulationInformation/Switch/Attribute", DEF_Name, DEF_Counter) == false)
                {
                    return false;
                }
                if (m_XmlBase.SetAttributeElementSelectNum(nCounterNum, "/SignalAnalyzerProject/AccumulationInformation/Switch/Attribute", DEF_Value, stItem.strCounterValue) == false)
                {
                    return false;
                }

                // Exchange
                if (m_XmlBase.SetChildElementSelectNum(nSwitchNum, "/SignalAnalyzerProject/AccumulationInformation/Switch", DEF_Attribute) == false)
                {
                    return false;
                }
                if (m_XmlBase.GetSameElement("/SignalAnalyzerProject/AccumulationInformation/Switch/Attribute", ref nExchangeNum) == false)
                {
                    return false;
                }
                if (m_XmlBase.SetAttributeElementSelectNum(nExchangeNum, "/SignalAnalyzerProject/AccumulationInformation/Switch/Attribute", DEF_Name, DEF_Exchange) == false)
                {
                    return false;
                }
                if (m_XmlBase.SetAttributeElementSelectNum(nExchangeNum, "/SignalAnalyzerProject/AccumulationInformation/Switch/Attribute", DEF_Value, stItem.strExchangeValue) == false)
                {
                    return false;
                }
            }

            return m_XmlBase.XmlDocSave();
        }

        //-----------------------------------------------------------
        public bool SetLogInformation(string strDirNameValue)
        {
            // Rewrites the log path entry: the document is loaded, the single LogInformation
            // element is checked, old Attribute entries are cleared, and one new entry is written
            // and saved.
            if (m_XmlBase.XmlDocLoad() == false)
            {
                return false;
            }

            int nRootNum = 0;
            if (m_XmlBase.GetSameElement("/SignalAnalyzerProject/LogInformation", ref nRootNum) == false || nRootNum != 1)
            {
                return false;
            }
            // Existing LogFilePath entries are removed before the new one is added, so only one
            // entry is kept.
            int nOldNum = 0;
            if (m_XmlBase.GetSameElement("/SignalAnalyzerProject/LogInformation/Attribute", ref nOldNum) == false)
            {
                return false;
            }
            // Position 1 is deleted once per old entry: each deletion shifts the rest forward, so
            // the next one is always at position 1. With three old entries, three deletions at
            // position 1 empty the section.
            for (int i = 0; i < nOldNum; i++)
            {
                m_XmlBase.DeleteElementSelectNum(1, "/SignalAnalyzerProject/LogInformation/Attribute");
            }
            // After clearing, the new Attribute is the only one, so the count read next is 1 and
            // becomes its position.
            if (m_XmlBase.SetChildElementSelectNum(nRootNum, "/SignalAnalyzerProject/LogInformation", DEF_Attribute) == false)
            {
                return false;
            }

            int nAttributeNum = 0;
            if (m_XmlBase.GetSameElement("/SignalAnalyzerProject/LogInformation/Attribute", ref nAttributeNum) == false)
            {
                return false;
            }
            if (m_XmlBase.SetAttributeElementSelectNum(nAttributeNum, "/SignalAnalyzerProject/LogInformation/Attribute", DEF_Name, DEF_LogFilePath) == false)
            {
                return false;
            }
            if (m_XmlBase.SetAttributeElementSelectNum(nAttributeNum, "/SignalAnalyzerProject/LogInformation/Attribute", DEF_Value, strDirNameValue) == false)
            {
                return false;
            }

            return m_XmlBase.XmlDocSave();
        }

        //-----------------------------------------------------------
        public bool GetLogInformation(ref string strDirNameValue)
        {
            // A file on which SetLogInformation has never run has no Attribute under
            // LogInformation and makes this method return false. GetScreenCapureFile handles the
            // same situation by returning true with an empty string.
            bool bResult = false;

            bResult = m_XmlBase.XmlDocLoad();
            if (bResult == false)
            {
                return false;
            }

            int nRootNum = 0;
            bResult = m_XmlBase.GetSameElement("/SignalAnalyzerProject/LogInformation", ref nRootNum);
            if (bResult == false || nRootNum != 1)
            {
                return false;
            }

            int nAttributeNum = 0;
            bResult = m_XmlBase.GetSameElement("/SignalAnalyzerProject/LogInformation/Attribute", ref nAttributeNum);
            // Reading requires exactly one Attribute.
            if (bResult == false || nAttributeNum != 1)
            {
                return false;
            }

            // The lookup is made by the DEF_LogFilePath name at position 1, which is the only
            // entry; the found value is returned through the ref parameter.
            bResult = m_XmlBase.FindElementSelectNum(nAttributeNum, "/SignalAnalyzerProject/LogInformation/Attribute", DEF_LogFilePath, ref strDirNameValue);
            if (bResult == false)
            {
                return false;
            }

            // bResult can only be true here, since every failing step has already returned false.
            return bResult;
        }

        //-----------------------------------------------------------
        public bool SetScreenCapureFile(string strFileNameValue)
        {
            if (m_XmlBase.XmlDocLoad() == false)
            {
                return false;
            }

            int nRootNum = 0;
            if (m_XmlBase.GetSameElement("/SignalAnalyzerProject/ScreenCaptureFile", ref nRootNum) == false || nRootNum != 1)
            {
                return false;
            }

            // Unlike SetLogInformation, at most one old entry is deleted here: the entry at
            // position 1, and only when at least one exists.
            int nOldNum = 0;
            if (m_XmlBase.GetSameElement("/SignalAnalyzerProject/ScreenCaptureFile/Attribute", ref nOldNum) == false)
            {
                return false;
            }
            if (nOldNum > 0)
            {
                m_XmlBase.DeleteElementSelectNum(1, "/SignalAnalyzerProject/ScreenCaptureFile/Attribute");
            }

            // The new Attribute is appended to the section. Its position is then taken from the
            // count of Attribute elements on the path.
            if (m_XmlBase.SetChildElementSelectNum(nRootNum, "/SignalAnalyzerProject/ScreenCaptureFile", DEF_Attribute) == false)
            {
                return false;
            }

            int nAttributeNum = 0;
            if (m_XmlBase.GetSameElement("/SignalAnalyzerProject/ScreenCaptureFile/Attribute", ref nAttributeNum) == false)
            {
                return false;
            }
            // The entry's Name is the fixed DEF_ScreenCaptureFile constant, which
            // GetScreenCapureFile uses for its lookup; the caller's file name goes into Value.
            if (m_XmlBase.SetAttributeElementSelectNum(nAttributeNum, "/SignalAnalyzerProject/ScreenCaptureFile/Attribute", DEF_Name, DEF_ScreenCaptureFile) == false)
            {
                return false;
            }
            if (m_XmlBase.SetAttributeElementSelectNum(nAttributeNum, "/SignalAnalyzerProject/ScreenCaptureFile/Attribute", DEF_Value, strFileNameValue) == false)
            {
                return false;
            }

            return m_XmlBase.XmlDocSave();
        }

        //-----------------------------------------------------------
        public bool GetScreenCapureFile(ref string strFileNameValue)
        {
            // Reads the screen capture file name back. An empty section is treated as success with
            // no name, while a load failure or a missing or duplicated section element returns
            // false.
            bool bResult = false;

            bResult = m_XmlBase.XmlDocLoad();
            if (bResult == false)
            {
                return false;
            }

            int nRootNum = 0;
            bResult = m_XmlBase.GetSameElement("/SignalAnalyzerProject/ScreenCaptureFile", ref nRootNum);
            if (bResult == false || nRootNum != 1)
            {
                return false;
            }

            int nAttributeNum = 0;
            bResult = m_XmlBase.GetSameElement("/SignalAnalyzerProject/ScreenCaptureFile/Attribute", ref nAttributeNum);
            if (bResult == false)
            {
                return false;
            }

            if (nAttributeNum == 0)
            {
                // No entry yet yields an empty string and true, so callers can tell "nothing
                // recorded" apart from a load or structure failure.
                strFileNameValue = "";
                return true;
            }
            if (nAttributeNum > 1)
            {
                // With several entries the position is clamped to 1, so the first one is read. For
                // example, with a count of 3, position 1 is searched.
                nAttributeNum = 1;
            }

            // The lookup is made by the DEF_ScreenCaptureFile name at the chosen position, and any
            // value found is written into the ref parameter.
            bResult = m_XmlBase.FindElementSelectNum(nAttributeNum, "/SignalAnalyzerProject/ScreenCaptureFile/Attribute", DEF_ScreenCaptureFile, ref strFileNameValue);
            if (bResult == false)
            {
                return false;
            }

            return bResult;
        }
    }
}
