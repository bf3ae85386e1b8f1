/*
 * Reads a license installer XML file: its project definition, its basic product data, and a
 * certification section holding four kinds of license entries. It also checks whether a file is a
 * software or a wave license installer. Each public reader reloads the document through one
 * ConfigXML wrapper, checks element counts, then reads values by 1-based position.
 * GetCertificationInfo reuses that load for four private readers, each of which builds its own
 * ArrayList of entry structs. CreateXmlFile writes a bare skeleton that the Get methods reject
 * until their sections are present.
 */
namespace AppConfig.LicenseXml
{
    using AppMainPlatform;
    using AppMainPlatform.ConfigXml;
    using System;
    using System.Collections;
    using System.IO;

    public class LicenseXml
    {
        private const string DEF_SignalAnalyzerProject = "SignalAnalyzerProject";
        private const string DEF_ProjectDefine = "ProjectDefine";
        private const string DEF_BasicData = "BasicData";
        private const string DEF_CertificationInformation = "CertificationInformation";
        private const string DEF_SoftwareLicense = "SoftwareLicense";
        private const string DEF_SgWaveLicense = "SgWaveLicense";
        private const string DEF_OptionLicense = "OptionLicense";
        private const string DEF_SoftwareOptionLicense = "SoftwareOptionLicense";
        private const string DEF_Attribute = "Attribute";
        private const string DEF_Type = "Type";
        private const string DEF_Name = "Name";
        private const string DEF_FileVersion = "FileVersion";
        private const string DEF_ProductName = "ProductName";
        private const string DEF_ProductType = "ProductType";
        private const string DEF_LicenseName = "LicenseName";
        private const string DEF_SoftwareName = "SoftwareName";
        private const string DEF_SoftwareSerialNumber = "SoftwareSerialNumber";
        private const string DEF_OptionNo = "OptionNo";
        private const string DEF_OptionName = "OptionName";
        private const string DEF_OptionSwitch = "OptionSwitch";
        private const string DEF_Note = "Note";
        private const string DEF_MainFrameSN = "Main Frame SN";
        private const string DEF_SerialNumber = "Serial Number";
        private const string DEF_MaxPermitVersion = "Max Permit Version";
        private const string DEF_EncipheredLicenseName = "Enciphered License Name";
        private const string DEF_EncipheredSerialNumber = "Enciphered Serial Number";
        private const string DEF_EncipheredMaxPermitVersion = "Enciphered Max Permit Version";
        private const string Def_License_Soft_Installer = "Installer";
        private const string Def_License_LicenseType = "LicenseType";
        private const string Def_License_LicenseType_Soft = "SOFT_LICENSE";
        private const string Def_License_LicenseType_SG = "WAVE_LICENSE";
        /// <summary>
        /// The only XML access in this class; each public method calls XmlDocLoad before reading
        /// and returns false if that call fails.
        /// </summary>
        private ConfigXML m_XmlBase;

        /// <summary>
        /// Splits the path into its directory and its file name, extension included, for the
        /// ConfigXML wrapper.
        /// </summary>
        public LicenseXml(string strFileName)
        {
            string directoryName = Path.GetDirectoryName(strFileName);
            string fileNameWithoutExtension = Path.GetFileName(strFileName);
            this.m_XmlBase = new ConfigXML(directoryName, fileNameWithoutExtension);
        }

        /// <summary>
        /// Writes a declaration, a comment and an empty SignalAnalyzerProject root, so every
        /// section count checked by the readers is zero on a new file.
        /// </summary>
        public bool CreateXmlFile(string strFileVersin)
        {
            ArrayList list = new ArrayList();
            list.Add("<?xml version='1.0' encoding='utf-8'?>");
            list.Add("<!-- License Installer XML Parameter -->");
            list.Add("<SignalAnalyzerProject>");
            list.Add("</SignalAnalyzerProject>");
            return this.m_XmlBase.CreateXmlFile(list);
        }

        /// <summary>
        /// Succeeds only with exactly one BasicData holding exactly two Attribute children. Both
        /// values come from BasicData 1; if the second lookup fails, the first value stays in the
        /// struct.
        /// </summary>
        public bool GetBasicData(ref XML_LICENSE_BASIC_DATA stBasicData)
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
            if (!flag || (attributeNum != 2))
            {
                return false;
            }
            flag = this.m_XmlBase.FindElementSelectNum(1, "/SignalAnalyzerProject/BasicData/Attribute", "ProductName", ref stBasicData.strProductName);
            if (!flag)
            {
                return false;
            }
            flag = this.m_XmlBase.FindElementSelectNum(1, "/SignalAnalyzerProject/BasicData/Attribute", "ProductType", ref stBasicData.strProductType);
            if (!flag)
            {
                return false;
            }
            return flag;
        }

        /// <summary>
        /// Requires exactly one CertificationInformation, then runs the four kind readers in a
        /// fixed order, stopping at the first failure. On false, the lists of kinds already read
        /// stay filled in the struct, and the failing kind's list holds the entries read before the
        /// error.
        /// </summary>
        public bool GetCertificationInfo(ref XML_LICENSE_CRETIFICATION_INFORMATION stCertificationInfo)
        {
            bool flag = false;
            flag = this.m_XmlBase.XmlDocLoad();
            if (!flag)
            {
                return false;
            }
            int selectNum = 0;
            flag = this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/CertificationInformation", ref selectNum);
            if (!flag || (selectNum != 1))
            {
                return false;
            }
            int licenseNum = 0;
            // This query must succeed, but its count is not restricted, so a section with zero
            // SoftwareLicense entries is accepted.
            flag = this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/CertificationInformation/SoftwareLicense", ref licenseNum);
            if (!flag)
            {
                return false;
            }
            flag = this.GetSoftwareLicense(ref stCertificationInfo);
            if (!flag)
            {
                return false;
            }
            flag = this.GetSgWaveLicense(ref stCertificationInfo);
            if (!flag)
            {
                return false;
            }
            flag = this.GetOptionLicense(ref stCertificationInfo);
            if (!flag)
            {
                return false;
            }
            flag = this.GetSoftwareOptionLicense(ref stCertificationInfo);
            if (!flag)
            {
                return false;
            }
            return flag;
        }

        /// <summary>
        /// Replaces ArrHardOption with a new list, then visits each OptionLicense element at
        /// positions 1 to count. For each, it reads the element's Name plus the LicenseName,
        /// OptionNo, OptionName and OptionSwitch values, passing the same position with the
        /// Attribute path. Zero elements give an empty list and true; two elements give entries for
        /// positions 1 and 2.
        /// </summary>
        private bool GetOptionLicense(ref XML_LICENSE_CRETIFICATION_INFORMATION stCertificationInfo)
        {
            bool flag = false;
            // Assigned before the count query, so even a failed call leaves a new list in the
            // struct rather than the caller's earlier one.
            stCertificationInfo.ArrHardOption = new ArrayList();
            int selectNum = 0;
            flag = this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/CertificationInformation/OptionLicense", ref selectNum);
            if (!flag)
            {
                return false;
            }
            if (selectNum > 0)
            {
                for (int i = 0; i < selectNum; i++)
                {
                    XML_LICENSE_OPTION_LICENSE item = new XML_LICENSE_OPTION_LICENSE();
                    item.Crear();
                    // Name is read through FindElementAttributeSelectNum on the element path
                    // itself, unlike the other fields, which use FindElementSelectNum on the
                    // Attribute child path.
                    flag = this.m_XmlBase.FindElementAttributeSelectNum(i + 1, "/SignalAnalyzerProject/CertificationInformation/OptionLicense", "Name", ref item.strName);
                    if (!flag)
                    {
                        return false;
                    }
                    flag = this.m_XmlBase.FindElementSelectNum(i + 1, "/SignalAnalyzerProject/CertificationInformation/OptionLicense/Attribute", "LicenseName", ref item.strLicenseName);
                    if (!flag)
                    {
                        return false;
                    }
                    flag = this.m_XmlBase.FindElementSelectNum(i + 1, "/SignalAnalyzerProject/CertificationInformation/OptionLicense/Attribute", "OptionNo", ref item.strOptionNo);
                    if (!flag)
                    {
                        return false;
                    }
                    flag = this.m_XmlBase.FindElementSelectNum(i + 1, "/SignalAnalyzerProject/CertificationInformation/OptionLicense/Attribute", "OptionName", ref item.strOptionName);
                    if (!flag)
                    {
                        return false;
                    }
                    flag = this.m_XmlBase.FindElementSelectNum(i + 1, "/SignalAnalyzerProject/CertificationInformation/OptionLicense/Attribute", "OptionSwitch", ref item.strOptionSwitch);
                    if (!flag)
                    {
                        return false;
                    }
                    // An entry is added only after all five lookups succeed, so a failing entry
                    // never appears half filled.
                    stCertificationInfo.ArrHardOption.Add(item);
                }
            }
            return flag;
        }

        /// <summary>
        /// Succeeds only with exactly one ProjectDefine holding exactly three Attribute children,
        /// read from ProjectDefine 1 as Type, Name and FileVersion.
        /// </summary>
        public bool GetProjectDefine(ref XML_LICENSE_PROJECT_DEFINE stProjectDefine)
        {
            bool flag = false;
            flag = this.m_XmlBase.XmlDocLoad();
            if (!flag)
            {
                return false;
            }
            int selectNum = 0;
            flag = this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/ProjectDefine", ref selectNum);
            if (!flag || (selectNum != 1))
            {
                return false;
            }
            int attributeNum = 0;
            flag = this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/ProjectDefine/Attribute", ref attributeNum);
            if (!flag || (attributeNum != 3))
            {
                return false;
            }
            flag = this.m_XmlBase.FindElementSelectNum(1, "/SignalAnalyzerProject/ProjectDefine/Attribute", "Type", ref stProjectDefine.strType);
            if (!flag)
            {
                return false;
            }
            flag = this.m_XmlBase.FindElementSelectNum(1, "/SignalAnalyzerProject/ProjectDefine/Attribute", "Name", ref stProjectDefine.strName);
            if (!flag)
            {
                return false;
            }
            flag = this.m_XmlBase.FindElementSelectNum(1, "/SignalAnalyzerProject/ProjectDefine/Attribute", "FileVersion", ref stProjectDefine.strFileVersion);
            if (!flag)
            {
                return false;
            }
            return flag;
        }

        /// <summary>
        /// Same pattern as GetOptionLicense, applied to SgWaveLicense elements: Name plus seven
        /// values, three of them the enciphered ones, go into ArrSgWaveLicense.
        /// </summary>
        private bool GetSgWaveLicense(ref XML_LICENSE_CRETIFICATION_INFORMATION stCertificationInfo)
        {
            bool flag = false;
            stCertificationInfo.ArrSgWaveLicense = new ArrayList();
            int selectNum = 0;
            flag = this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/CertificationInformation/SgWaveLicense", ref selectNum);
            if (!flag)
            {
                return false;
            }
            if (selectNum > 0)
            {
                for (int i = 0; i < selectNum; i++)
                {
                    XML_LICENSE_SG_WAVE_LICENSE item = new XML_LICENSE_SG_WAVE_LICENSE();
                    item.Crear();
                    flag = this.m_XmlBase.FindElementAttributeSelectNum(i + 1, "/SignalAnalyzerProject/CertificationInformation/SgWaveLicense", "Name", ref item.strName);
                    if (!flag)
                    {
                        return false;
                    }
                    flag = this.m_XmlBase.FindElementSelectNum(i + 1, "/SignalAnalyzerProject/CertificationInformation/SgWaveLicense/Attribute", "Note", ref item.strNote);
                    if (!flag)
                    {
                        return false;
                    }
                    // Value names containing spaces are looked up exactly as written, spaces
                    // included.
                    flag = this.m_XmlBase.FindElementSelectNum(i + 1, "/SignalAnalyzerProject/CertificationInformation/SgWaveLicense/Attribute", "Main Frame SN", ref item.strMainFrameSN);
                    if (!flag)
                    {
                        return false;
                    }
                    flag = this.m_XmlBase.FindElementSelectNum(i + 1, "/SignalAnalyzerProject/CertificationInformation/SgWaveLicense/Attribute", "Serial Number", ref item.strSerialNumber);
                    if (!flag)
                    {
                        return false;
                    }
                    flag = this.m_XmlBase.FindElementSelectNum(i + 1, "/SignalAnalyzerProject/CertificationInformation/SgWaveLicense/Attribute", "Max Permit Version", ref item.strMaxPermitVersion);
                    if (!flag)
                    {
                        return false;
                    }
                    flag = this.m_XmlBase.FindElementSelectNum(i + 1, "/SignalAnalyzerProject/CertificationInformation/SgWaveLicense/Attribute", "Enciphered License Name", ref item.strEncipheredLicenseName);
                    if (!flag)
                    {
                        return false;
                    }
                    flag = this.m_XmlBase.FindElementSelectNum(i + 1, "/SignalAnalyzerProject/CertificationInformation/SgWaveLicense/Attribute", "Enciphered Serial Number", ref item.strEncipheredSerialNumber);
                    if (!flag)
                    {
                        return false;
                    }
                    flag = this.m_XmlBase.FindElementSelectNum(i + 1, "/SignalAnalyzerProject/CertificationInformation/SgWaveLicense/Attribute", "Enciphered Max Permit Version", ref item.strEncipheredMaxPermitVersion);
                    if (!flag)
                    {
                        return false;
                    }
                    stCertificationInfo.ArrSgWaveLicense.Add(item);
                }
            }
            return flag;
        }

        /// <summary>
        /// Same pattern for SoftwareLicense elements: Name plus LicenseName, SoftwareName and
        /// SoftwareSerialNumber go into ArrSoftLicense.
        /// </summary>
        private bool GetSoftwareLicense(ref XML_LICENSE_CRETIFICATION_INFORMATION stCertificationInfo)
        {
            bool flag = false;
            stCertificationInfo.ArrSoftLicense = new ArrayList();
            int selectNum = 0;
            flag = this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/CertificationInformation/SoftwareLicense", ref selectNum);
            if (!flag)
            {
                return false;
            }
            if (selectNum > 0)
            {
                for (int i = 0; i < selectNum; i++)
                {
                    XML_LICENSE_SOFTWARE_LICENSE item = new XML_LICENSE_SOFTWARE_LICENSE();
                    item.Crear();
                    flag = this.m_XmlBase.FindElementAttributeSelectNum(i + 1, "/SignalAnalyzerProject/CertificationInformation/SoftwareLicense", "Name", ref item.strName);
                    if (!flag)
                    {
                        return false;
                    }
                    flag = this.m_XmlBase.FindElementSelectNum(i + 1, "/SignalAnalyzerProject/CertificationInformation/SoftwareLicense/Attribute", "LicenseName", ref item.strLicenseName);
                    if (!flag)
                    {
                        return false;
                    }
                    flag = this.m_XmlBase.FindElementSelectNum(i + 1, "/SignalAnalyzerProject/CertificationInformation/SoftwareLicense/Attribute", "SoftwareName", ref item.strSoftWareName);
                    if (!flag)
                    {
                        return false;
                    }
                    flag = this.m_XmlBase.FindElementSelectNum(i + 1, "/SignalAnalyzerProject/CertificationInformation/SoftwareLicense/Attribute", "SoftwareSerialNumber", ref item.strSoftwareSerialNumber);
                    if (!flag)
                    {
                        return false;
                    }
                    stCertificationInfo.ArrSoftLicense.Add(item);
                }
            }
            return flag;
        }

        /// <summary>
        /// Same pattern for SoftwareOptionLicense elements, reading the same four values as
        /// OptionLicense into ArrSoftOption.
        /// </summary>
        private bool GetSoftwareOptionLicense(ref XML_LICENSE_CRETIFICATION_INFORMATION stCertificationInfo)
        {
            bool flag = false;
            stCertificationInfo.ArrSoftOption = new ArrayList();
            int selectNum = 0;
            flag = this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/CertificationInformation/SoftwareOptionLicense", ref selectNum);
            if (!flag)
            {
                return false;
            }
            if (selectNum > 0)
            {
                for (int i = 0; i < selectNum; i++)
                {
                    XML_LICENSE_SOFTWARE_OPTIN_LICENSE item = new XML_LICENSE_SOFTWARE_OPTIN_LICENSE();
                    item.Crear();
                    flag = this.m_XmlBase.FindElementAttributeSelectNum(i + 1, "/SignalAnalyzerProject/CertificationInformation/SoftwareOptionLicense", "Name", ref item.strName);
                    if (!flag)
                    {
                        return false;
                    }
                    flag = this.m_XmlBase.FindElementSelectNum(i + 1, "/SignalAnalyzerProject/CertificationInformation/SoftwareOptionLicense/Attribute", "LicenseName", ref item.strLicenseName);
                    if (!flag)
                    {
                        return false;
                    }
                    flag = this.m_XmlBase.FindElementSelectNum(i + 1, "/SignalAnalyzerProject/CertificationInformation/SoftwareOptionLicense/Attribute", "OptionNo", ref item.strOptionNo);
                    if (!flag)
                    {
                        return false;
                    }
                    flag = this.m_XmlBase.FindElementSelectNum(i + 1, "/SignalAnalyzerProject/CertificationInformation/SoftwareOptionLicense/Attribute", "OptionName", ref item.strOptionName);
                    if (!flag)
                    {
                        return false;
                    }
                    flag = this.m_XmlBase.FindElementSelectNum(i + 1, "/SignalAnalyzerProject/CertificationInformation/SoftwareOptionLicense/Attribute", "OptionSwitch", ref item.strOptionSwitch);
                    if (!flag)
                    {
                        return false;
                    }
                    stCertificationInfo.ArrSoftOption.Add(item);
                }
            }
            return flag;
        }

        /// <summary>
        /// True only when both XPath checks match. The ProjectDefine Attribute named Type must hold
        /// Installer, and the BasicData Attribute named LicenseType must hold the text picked for
        /// enLicenseType. Example: a file with Type Installer and LicenseType SOFT_LICENSE passes
        /// for Soft and fails for any other value.
        /// </summary>
        public bool IsLicenseFile(enLicenseFileType enLicenseType)
        {
            bool flag = true;
            flag = this.m_XmlBase.XmlDocLoad();
            if (!flag)
            {
                return false;
            }
            string str = "";
            // Every value other than Soft is checked as a wave license.
            str = ((enLicenseType == enLicenseFileType.Soft) ? "SOFT_LICENSE" : "WAVE_LICENSE");
            string xpathString = "/SignalAnalyzerProject/ProjectDefine/Attribute[@Name='Type']";
            // Checked first, so a file that is not an installer fails without its license type
            // being read.
            flag = this.m_XmlBase.IsElementDataMatch(xpathString, "Installer");
            if (!flag)
            {
                return flag;
            }
            xpathString = "/SignalAnalyzerProject/BasicData/Attribute[@Name='LicenseType']";
            return this.m_XmlBase.IsElementDataMatch(xpathString, str);
        }
    }
}
