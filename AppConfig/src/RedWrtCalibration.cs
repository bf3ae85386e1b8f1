using System;
using System.Collections;
using System.IO;
using DCNTL.Library;
using AppMainPlatform;
using AppMainPlatform.ConfigXml;

namespace AppConfig
{
    /// <summary>
    /// Calibration information files (FoConf.pathCalibration, named
    /// FoConf.fileName_Calibration + YYYYMMDDHHMMSS + ".xml"): one is written from the DCntl
    /// calibration record, and the newest one is read back.
    /// </summary>
    public class RedWrtCalibration
    {
        private CDCntlLib m_DataCntlLib;
        private string m_strXmlFileName = "";
        private XML_FINAL_CALIBRATION_INFORMATION m_stFinalCalInfo;

        public RedWrtCalibration(ref CDCntlLib DataCntlLib)
        {
            m_DataCntlLib = DataCntlLib;
        }

        /// <summary>The last calibration held by DCntl goes into a new calibration file.</summary>
        public bool ReadDataCntl()
        {
            DCNT_CAL_FAINAL_INFO stCalFinal = new DCNT_CAL_FAINAL_INFO();
            if (m_DataCntlLib == null || !m_DataCntlLib.PropertyCalStatusInfo.GetCalFinalInfo(ref stCalFinal))
            {
                return false;
            }
            m_stFinalCalInfo.strFinalTimeTemp = stCalFinal.uiCalInfoFinalTimeTemp.ToString();
            m_stFinalCalInfo.strFinalTimeOfDay = stCalFinal.strCalInfoFinalTimeOfDay;
            try
            {
                Directory.CreateDirectory(FoConf.pathCalibration);
            }
            catch (Exception)
            {
                return false;
            }
            SetXmlFileName(Path.Combine(FoConf.pathCalibration, FoConf.fileName_Calibration + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xml"));
            CalibrationXml.CalibrationXml xml = new CalibrationXml.CalibrationXml(m_strXmlFileName);
            return xml.CreateXmlFile("1.00") && xml.SetFinalCalInfo(m_stFinalCalInfo);
        }

        /// <summary>The calibration files, oldest first (their names carry the time).</summary>
        public ArrayList GetCalibrationFileInfo()
        {
            ArrayList arrFiles = new ArrayList();
            if (Directory.Exists(FoConf.pathCalibration))
            {
                string[] files = Directory.GetFiles(FoConf.pathCalibration, FoConf.fileName_Calibration + "*.xml");
                Array.Sort(files, StringComparer.Ordinal);
                arrFiles.AddRange(files);
            }
            return arrFiles;
        }

        public void SetXmlFileName(string strFileName)
        {
            m_strXmlFileName = strFileName;
        }

        /// <summary>Reads the final calibration record of the set file.</summary>
        public bool ReadXml()
        {
            return new CalibrationXml.CalibrationXml(m_strXmlFileName).GetFinalCalInfo(ref m_stFinalCalInfo);
        }
    }
}
