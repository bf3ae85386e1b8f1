using System;
using System.IO;
using DCNTL.Library;
using AppMainPlatform.ConfigXml;

namespace AppMainPlatform
{
    /// <summary>
    /// Writes the instrument's system information from the DCntl product records: the system name
    /// and serial number file, and a system information file (SystemInfo_YYYYMMDD_HHMMSS.xml).
    /// </summary>
    public class WriteSysInfo
    {
        private const string DEF_SYSNAME_FILE = FoConf.pathParamConfig + @"\SystemNameAndSerialNumber.ini";

        private CDCntlLib m_DataCntlLib;

        public WriteSysInfo(ref CDCntlLib DataCntlLib)
        {
            m_DataCntlLib = DataCntlLib;
        }

        private bool GetProductInfo(ref DCNT_PRODUCT_INFO_ITEM stProduct)
        {
            return m_DataCntlLib != null && m_DataCntlLib.PropertyProductInfo.GetProductInfo(ref stProduct);
        }

        /// <summary>SystemNameAndSerialNumber.ini: the product name, model and serial number.</summary>
        public bool CreateSystemInfo()
        {
            DCNT_PRODUCT_INFO_ITEM stProduct = new DCNT_PRODUCT_INFO_ITEM();
            if (!GetProductInfo(ref stProduct))
            {
                return false;
            }
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(DEF_SYSNAME_FILE));
                File.WriteAllLines(DEF_SYSNAME_FILE, new string[] { "[System]", "Name=" + stProduct.strNameOfArticle,
                    "Model=" + stProduct.strModelName, "SerialNumber=" + stProduct.strSerialNum });
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A system information file in strDirname: the basic data (company, product, serial,
        /// version, date, running time) and the name of the screen capture that goes with it.
        /// </summary>
        public bool CreateSystemInfo(string strDirname, string strScreenCaptureFile)
        {
            DCNT_PRODUCT_INFO_ITEM stProduct = new DCNT_PRODUCT_INFO_ITEM();
            uint uiMinutes = 0;
            if (!GetProductInfo(ref stProduct) || !m_DataCntlLib.PropertyAccumuInfoSwitch.GetHouresWorked(ref uiMinutes))
            {
                return false;
            }
            XML_BASIC_DATA_ITEM stBasicData = new XML_BASIC_DATA_ITEM();
            stBasicData.strCompany = AppConfig.ConfigIF.GetInstance().GetCompany();
            stBasicData.strProductType = stProduct.strNameOfArticle;
            stBasicData.strSerialNumber = stProduct.strSerialNum;
            stBasicData.strVersion = AppConfig.ConfigIF.GetInstance().GetSoftVersion();
            stBasicData.strDateTime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            stBasicData.strRunnigTime = uiMinutes.ToString();
            try
            {
                Directory.CreateDirectory(strDirname);
            }
            catch (Exception)
            {
                return false;
            }
            SystemInfoXml xml = new SystemInfoXml(Path.Combine(strDirname, "SystemInfo_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".xml"));
            return xml.CreateXmlFile("1.00") && xml.SetBasicData(stBasicData)
                && (string.IsNullOrEmpty(strScreenCaptureFile) || xml.SetScreenCapureFile(strScreenCaptureFile));
        }
    }
}
