/*
 * Reads and writes single settings of the boot loader XML file through a ConfigXML instance bound
 * to a fixed folder and file name. Every getter and setter runs the same steps: reload the file
 * from disk, check that the target element occurs exactly once with the expected number of
 * Attribute children, then read or update one named attribute entry. Setters also save, so each
 * call is a complete load, change and save cycle and nothing is cached between calls. A method
 * returns false at the first step that fails.
 */
using System;
using AppMainPlatform;

namespace AppConfig.BootLoaderXml
{
    public class BootLoaderXml
    {
        #region 定数
        /// <summary>
        /// Folder and file name are passed separately to ConfigXML in the constructor; together
        /// they name the file that every method reloads.
        /// </summary>
        private const string DEF_BOOTLOADER_FILE_PATH = @"C:\Program Files\Rendalor Corporation\Signal Analyzer\Applications";
        private const string DEF_BOOTLOADER_FILE_NAME = "BootLoader.xml";

        /// <summary>
        /// The methods below pass only DEF_StopRequest and DEF_CommandLine as attribute names. The
        /// XPath strings spell the element names out literally, so renaming one of these constants
        /// does not change which path a method queries.
        /// </summary>
        private const string DEF_SignalAnalyzerProject = "SignalAnalyzerProject";
        private const string DEF_ProjectDefine = "ProjectDefine";
        private const string DEF_Params = "Params";
        private const string DEF_StopProcess = "StopProcess";
        private const string DEF_ExecFiles = "ExecFiles";
        private const string DEF_ExecFile = "ExecFile";
        private const string DEF_Attribute = "Attribute";
        private const string DEF_Type = "Type";
        private const string DEF_Name = "Name";
        private const string DEF_Value = "Value";
        private const string DEF_FileVersion = "FileVersion";
        private const string DEF_Monitor = "Monitor";
        private const string DEF_StopTimeOut = "StopTimeOut";
        private const string DEF_StopRequest = "StopRequest";
        private const string DEF_CommandLine = "CommandLine";
        private const string DEF_Priority = "Priority";
        private const string DEF_AckTimeOut = "AckTimeOut";
        #endregion

        /// <summary>
        /// Shared by all methods; each method reloads it before use, so its content reflects the
        /// file as it was at the most recent call.
        /// </summary>
        private ConfigXML m_XmlBase;

        public BootLoaderXml()
        {
            m_XmlBase = new ConfigXML(DEF_BOOTLOADER_FILE_PATH, DEF_BOOTLOADER_FILE_NAME);
        }

        public bool CreateXmlFile(string strFileVersin, string strAppVersion)
        {
            return true;
        }

        /// <summary>
        /// Returns true with strGetValue set from the StopRequest entry. strGetValue is handed only
        /// to the final lookup, so after an earlier failure it keeps whatever the caller passed in.
        /// </summary>
        public bool GetStopRequest(ref string strGetValue)
        {
            bool bRet = false;

            // Reloading first means changes written to the file since the last call are picked up.
            bRet = m_XmlBase.XmlDocLoad();
            if (bRet == false)
            {
                return false;
            }

            int iSameElementCountOfStopProcess = 0;
            bRet = m_XmlBase.GetSameElement("/SignalAnalyzerProject/Params/StopProcess", ref iSameElementCountOfStopProcess);
            // Zero StopProcess elements and several StopProcess elements are both treated as
            // failure.
            if ((bRet == false) || (iSameElementCountOfStopProcess != 1))
            {
                return false;
            }

            int iSameElementCountOfStopAttribute = 0;
            bRet = m_XmlBase.GetSameElement("/SignalAnalyzerProject/Params/StopProcess/Attribute", ref iSameElementCountOfStopAttribute);
            // The count of 4 acts as a shape check on the StopProcess block: a missing or extra
            // Attribute entry fails here even when the StopRequest entry itself is present.
            if ((bRet == false) || (iSameElementCountOfStopAttribute != 4))
            {
                return false;
            }

            // The entry is chosen by its name, DEF_StopRequest, with 1 passed as the selection
            // number.
            bRet = m_XmlBase.FindElementSelectNum(1, "/SignalAnalyzerProject/Params/StopProcess/Attribute", DEF_StopRequest, ref strGetValue);
            if (bRet == false)
            {
                return false;
            }

            // bRet is always true here, because every false path has already returned.
            return bRet;
        }

        /// <summary>
        /// Runs the same checks as GetStopRequest, then writes strSetValue into the StopRequest
        /// entry and saves.
        /// </summary>
        public bool SetStopRequest(string strSetValue)
        {
            bool bRet = false;

            bRet = m_XmlBase.XmlDocLoad();
            if (bRet == false)
            {
                return false;
            }

            int iSameElementCountOfStopProcess = 0;
            bRet = m_XmlBase.GetSameElement("/SignalAnalyzerProject/Params/StopProcess", ref iSameElementCountOfStopProcess);
            if ((bRet == false) || (iSameElementCountOfStopProcess != 1))
            {
                return false;
            }

            int iSameElementCountOfStopAttribute = 0;
            bRet = m_XmlBase.GetSameElement("/SignalAnalyzerProject/Params/StopProcess/Attribute", ref iSameElementCountOfStopAttribute);
            if ((bRet == false) || (iSameElementCountOfStopAttribute != 4))
            {
                return false;
            }

            // The update changes only the loaded document; nothing reaches the file until
            // XmlDocSave below.
            bRet = m_XmlBase.UpdateElementSelectNum(1, "/SignalAnalyzerProject/Params/StopProcess/Attribute", DEF_StopRequest, strSetValue);
            if (bRet == false)
            {
                return false;
            }

            // The result is the save result, so false here can follow an update that succeeded in
            // memory but never reached the file.
            return m_XmlBase.XmlDocSave();
        }

        /// <summary>
        /// Reads the CommandLine entry of the StopProcess block, with the same load and shape
        /// checks as GetStopRequest.
        /// </summary>
        public bool GetStopProcess_CommandLine(ref string strGetValue)
        {
            bool bRet = false;

            bRet = m_XmlBase.XmlDocLoad();
            if (bRet == false)
            {
                return false;
            }

            int iSameElementCountOfStopProcess = 0;
            bRet = m_XmlBase.GetSameElement("/SignalAnalyzerProject/Params/StopProcess", ref iSameElementCountOfStopProcess);
            if ((bRet == false) || (iSameElementCountOfStopProcess != 1))
            {
                return false;
            }

            int iSameElementCountOfStopAttribute = 0;
            bRet = m_XmlBase.GetSameElement("/SignalAnalyzerProject/Params/StopProcess/Attribute", ref iSameElementCountOfStopAttribute);
            if ((bRet == false) || (iSameElementCountOfStopAttribute != 4))
            {
                return false;
            }

            bRet = m_XmlBase.FindElementSelectNum(1, "/SignalAnalyzerProject/Params/StopProcess/Attribute", DEF_CommandLine, ref strGetValue);
            if (bRet == false)
            {
                return false;
            }

            return bRet;
        }

        /// <summary>
        /// Writes the CommandLine entry of the StopProcess block and saves; the StopProcess checks
        /// must pass first.
        /// </summary>
        public bool SetStopProcess_CommandLine(string strSetValue)
        {
            bool bRet = false;

            bRet = m_XmlBase.XmlDocLoad();
            if (bRet == false)
            {
                return false;
            }

            int iSameElementCountOfStopProcess = 0;
            bRet = m_XmlBase.GetSameElement("/SignalAnalyzerProject/Params/StopProcess", ref iSameElementCountOfStopProcess);
            if ((bRet == false) || (iSameElementCountOfStopProcess != 1))
            {
                return false;
            }

            int iSameElementCountOfStopAttribute = 0;
            bRet = m_XmlBase.GetSameElement("/SignalAnalyzerProject/Params/StopProcess/Attribute", ref iSameElementCountOfStopAttribute);
            if ((bRet == false) || (iSameElementCountOfStopAttribute != 4))
            {
                return false;
            }

            bRet = m_XmlBase.UpdateElementSelectNum(1, "/SignalAnalyzerProject/Params/StopProcess/Attribute", DEF_CommandLine, strSetValue);
            if (bRet == false)
            {
                return false;
            }

            return m_XmlBase.XmlDocSave();
        }

        /// <summary>
        /// Reads the CommandLine entry of the ExecFile element. Exactly one ExecFile under
        /// ExecFiles is required, so a file that lists two programs makes this method return false,
        /// while BootLoaderDocument walks any number of them.
        /// </summary>
        public bool GetExecFile_CommandLine(ref string strGetValue)
        {
            bool bRet = false;

            bRet = m_XmlBase.XmlDocLoad();
            if (bRet == false)
            {
                return false;
            }

            int iSameElementCountOfExecFile = 0;
            bRet = m_XmlBase.GetSameElement("/SignalAnalyzerProject/Params/ExecFiles/ExecFile", ref iSameElementCountOfExecFile);
            if ((bRet == false) || (iSameElementCountOfExecFile != 1))
            {
                return false;
            }

            int iSameElementCountOfExecAttribute = 0;
            bRet = m_XmlBase.GetSameElement("/SignalAnalyzerProject/Params/ExecFiles/ExecFile/Attribute", ref iSameElementCountOfExecAttribute);
            // ExecFile blocks are expected to hold 3 Attribute entries, one fewer than the
            // StopProcess block.
            if ((bRet == false) || (iSameElementCountOfExecAttribute != 3))
            {
                return false;
            }

            bRet = m_XmlBase.FindElementSelectNum(1, "/SignalAnalyzerProject/Params/ExecFiles/ExecFile/Attribute", DEF_CommandLine, ref strGetValue);
            if (bRet == false)
            {
                return false;
            }

            return bRet;
        }

        /// <summary>
        /// Counterpart of GetExecFile_CommandLine: the same single-ExecFile and three-attribute
        /// checks, then an update and a save.
        /// </summary>
        public bool SetExecFile_CommandLine(string strSetValue)
        {
            bool bRet = false;

            bRet = m_XmlBase.XmlDocLoad();
            if (bRet == false)
            {
                return false;
            }

            int iSameElementCountOfExecFile = 0;
            bRet = m_XmlBase.GetSameElement("/SignalAnalyzerProject/Params/ExecFiles/ExecFile", ref iSameElementCountOfExecFile);
            if ((bRet == false) || (iSameElementCountOfExecFile != 1))
            {
                return false;
            }

            int iSameElementCountOfExecAttribute = 0;
            bRet = m_XmlBase.GetSameElement("/SignalAnalyzerProject/Params/ExecFiles/ExecFile/Attribute", ref iSameElementCountOfExecAttribute);
            if ((bRet == false) || (iSameElementCountOfExecAttribute != 3))
            {
                return false;
            }

            bRet = m_XmlBase.UpdateElementSelectNum(1, "/SignalAnalyzerProject/Params/ExecFiles/ExecFile/Attribute", DEF_CommandLine, strSetValue);
            if (bRet == false)
            {
                return false;
            }

            return m_XmlBase.XmlDocSave();
        }
    }
}
