using System.Collections;
using DCNTL.Library;
using AppMainPlatform;
using AppMainPlatform.ConfigXml;
using ConfigLib;

namespace AppConfig
{
    /// <summary>
    /// The licence check of a parameter recall: an application of the recalled list runs only
    /// when it is installed (Config_SaSetup.xml) and ConfigCommonLib.IsLicenseExist grants it.
    /// </summary>
    public class AppLicenseCheck
    {
        private CDCntlLib m_DataCntlLib;

        public AppLicenseCheck(ref CDCntlLib DataCntlLib)
        {
            m_DataCntlLib = DataCntlLib;
        }

        private static bool IsLicensed(string strName)
        {
            ArrayList arrInstalled = new ArrayList();
            if (!ReadConfigSaSetupXml.Instance().GetApplication(ref arrInstalled))
            {
                return false;
            }
            foreach (XML_INSTALL_APPLICATION_ITEM item in arrInstalled)
            {
                if (item.strName == strName)
                {
                    XML_INSTALL_APPLICATION_ITEM stApp = item;
                    return ConfigCommonLib.IsLicenseExist(ref stApp);
                }
            }
            return false;
        }

        /// <summary>Every application that the recalled list has loaded must be licensed.</summary>
        public bool CheckLicenseForRecall(ArrayList ArrApplications)
        {
            foreach (XML_APPLICATION_INFO_ITEM stApp in ArrApplications)
            {
                if (stApp.strProgramStatus == ConfigCommonXmlString.Xml_Application_Loaded && !IsLicensed(stApp.strName))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// After the recall, each application of the recalled list that has no licence is marked
        /// NoLicense in the application switch list, so that it is not loaded.
        /// </summary>
        public bool UpdateForRecallNolicenseApp(ArrayList ArrApplications)
        {
            ApplicationSwitchXml xml = new ApplicationSwitchXml();
            ArrayList arrCurrent = new ArrayList();
            if (!xml.GetApplications(ref arrCurrent))
            {
                return false;
            }
            foreach (XML_APPLICATION_INFO_ITEM stRecalled in ArrApplications)
            {
                foreach (XML_APPLICATION_INFO_ITEM item in arrCurrent)
                {
                    if (item.strName == stRecalled.strName && !IsLicensed(item.strName))
                    {
                        XML_APPLICATION_INFO_ITEM stApp = item;
                        stApp.strProgramStatus = ConfigCommonXmlString.Xml_Application_NoLicense;
                        if (!xml.UpdateApplications(stApp))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }
    }
}
