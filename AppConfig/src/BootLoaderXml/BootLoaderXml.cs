/*
 * Reads and writes single settings in a boot-loader XML file at a fixed folder and file name,
 * through one ConfigXML helper created in the constructor. Each Get or Set accessor reloads the
 * document and checks that its target element occurs exactly once with the expected number of
 * Attribute children. Only then does it read or update one entry, chosen by its name. Setters call
 * XmlDocSave only after every check and the update succeed, so a failed check leaves the file
 * unchanged.
 */
using System;
using System.Xml;

using AppMainPlatform;

namespace AppConfig.BootLoaderXml
{
    #region ブートローダ設定情報
    public class BootLoaderXml
    {
        /// <summary>
        /// Folder and file name handed to ConfigXML; every instance of this class works on this one
        /// file.
        /// </summary>
        private const string DEF_BOOTLOADER_FILE_PATH = "C:\\Program Files\\Rendalor Corporation\\Signal Analyzer\\Applications";
        private const string DEF_BOOTLOADER_FILE_NAME = "BootLoader.xml";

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

        /// <summary>
        /// Shared by all accessors, each of which calls XmlDocLoad first rather than relying on an
        /// earlier load.
        /// </summary>
        private AppMainPlatform.ConfigXML m_XmlBase;
        public BootLoaderXml()
        {
            this.m_XmlBase = new AppMainPlatform.ConfigXML(DEF_BOOTLOADER_FILE_PATH, DEF_BOOTLOADER_FILE_NAME);
        }

        /// <summary>
        /// Xmlファイル作成
        /// </summary>
        /// <param name="strFileVersin">ファイルバージョン</param>
        /// <param name="strAppVersion">アプリケーションバージョン</param>
        public bool CreateXmlFile(string strFileVersin, string strAppVersion)
        {
            return true;
        }

        /// <summary>
        /// Fills strGetValue with the StopRequest entry. Returns false if loading fails,
        /// StopProcess does not occur exactly once, it lacks exactly four Attribute children, or
        /// the lookup fails.
        /// </summary>
        public bool GetStopRequest(ref string strGetValue)
        {
            bool bResult = false;

            bResult = this.m_XmlBase.XmlDocLoad(); // Load Xml Document
            if (!bResult) { return false; }

            int iNum = 0;
            bResult = this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/Params/StopProcess", ref iNum);
            if ((!bResult) || (iNum != 1)) { return false; }

            int iObjElement = 0;
            // The four-child check rejects a StopProcess block with an entry added or removed,
            // even when StopRequest itself is still there.
            bResult = this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/Params/StopProcess/Attribute", ref iObjElement);
            if ((!bResult) || (iObjElement != 4)) { return false; }

            // Index 1 addresses the single StopProcess block verified above; DEF_StopRequest picks
            // the entry among its Attribute children.
            bResult = this.m_XmlBase.FindElementSelectNum(1, "/SignalAnalyzerProject/Params/StopProcess/Attribute", DEF_StopRequest, ref strGetValue);
            if (bResult == false) { return false; }

            return bResult;
        }
        /// <summary>
        /// Applies the same one-block, four-attribute rule as GetStopRequest; the XmlDocSave result
        /// becomes the return value.
        /// </summary>
        public bool SetStopRequest(string strSetValue)
        {
            if (this.m_XmlBase.XmlDocLoad() == false) { return false; }

            int iNum = 0;
            if (this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/Params/StopProcess", ref iNum) == false) { return false; }
            if (iNum != 1) { return false; }

            int iObjElement = 0;
            if (this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/Params/StopProcess/Attribute", ref iObjElement) == false) { return false; }
            if (iObjElement != 4) { return false; }

            if (this.m_XmlBase.UpdateElementSelectNum(1, "/SignalAnalyzerProject/Params/StopProcess/Attribute", DEF_StopRequest, strSetValue) == false) { return false; }

            return (this.m_XmlBase.XmlDocSave());
        }
        /// <summary>
        /// Same checks as GetStopRequest, but reads the CommandLine entry of StopProcess.
        /// </summary>
        public bool GetStopProcess_CommandLine(ref string strGetValue)
        {
            bool bResult = false;

            bResult = this.m_XmlBase.XmlDocLoad(); // Load Xml Document
            if (!bResult) { return false; }

            int iNum = 0;
            bResult = this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/Params/StopProcess", ref iNum);
            if ((!bResult) || (iNum != 1)) { return false; }

            int iObjElement = 0;
            bResult = this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/Params/StopProcess/Attribute", ref iObjElement);
            if ((!bResult) || (iObjElement != 4)) { return false; }

            bResult = this.m_XmlBase.FindElementSelectNum(1, "/SignalAnalyzerProject/Params/StopProcess/Attribute", DEF_CommandLine, ref strGetValue);
            if (bResult == false) { return false; }

            return bResult;
        }
        /// <summary>
        /// Writes the StopProcess CommandLine entry; nothing is saved if a count check or the
        /// update fails.
        /// </summary>
        public bool SetStopProcess_CommandLine(string strSetValue)
        {
            if (this.m_XmlBase.XmlDocLoad() == false) { return false; }

            int iNum = 0;
            if (this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/Params/StopProcess", ref iNum) == false) { return false; }
            if (iNum != 1) { return false; }

            int iObjElement = 0;
            if (this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/Params/StopProcess/Attribute", ref iObjElement) == false) { return false; }
            if (iObjElement != 4) { return false; }

            if (this.m_XmlBase.UpdateElementSelectNum(1, "/SignalAnalyzerProject/Params/StopProcess/Attribute", DEF_CommandLine, strSetValue) == false) { return false; }

            return (this.m_XmlBase.XmlDocSave());
        }

        /// <summary>
        /// Reads CommandLine from the ExecFile under ExecFiles. Exactly one ExecFile with exactly
        /// three Attribute children is required, so a second ExecFile element makes this return
        /// false.
        /// </summary>
        public bool GetExecFile_CommandLine(ref string strGetValue)
        {
            bool bResult = false;

            bResult = this.m_XmlBase.XmlDocLoad(); // Load Xml Document
            if (!bResult) { return false; }

            int iExecFile = 0;
            bResult = this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/Params/ExecFiles/ExecFile", ref iExecFile);
            if ((!bResult) || (iExecFile != 1)) { return false; }

            int iEleAttrNum = 0;
            bResult = this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/Params/ExecFiles/ExecFile/Attribute", ref iEleAttrNum);
            if ((!bResult) || (iEleAttrNum != 3)) { return false; }

            bResult = this.m_XmlBase.FindElementSelectNum(1, "/SignalAnalyzerProject/Params/ExecFiles/ExecFile/Attribute", DEF_CommandLine, ref strGetValue);
            if (bResult == false) { return false; }

            return bResult;
        }
        /// <summary>
        /// Updates the ExecFile CommandLine under the same one-ExecFile, three-attribute rule, then
        /// saves.
        /// </summary>
        public bool SetExecFile_CommandLine(string strSetValue)
        {
            if (this.m_XmlBase.XmlDocLoad() == false) { return false; }

            int iExecFile = 0;
            if (this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/Params/ExecFiles/ExecFile", ref iExecFile) == false) { return false; }
            if (iExecFile != 1) { return false; }

            int iEleAttrNum = 0;
            if (this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/Params/ExecFiles/ExecFile/Attribute", ref iEleAttrNum) == false) { return false; }
            if (iEleAttrNum != 3) { return false; }

            if (this.m_XmlBase.UpdateElementSelectNum(1, "/SignalAnalyzerProject/Params/ExecFiles/ExecFile/Attribute", DEF_CommandLine, strSetValue) == false) { return false; }

            return (this.m_XmlBase.XmlDocSave());
        }
    }
    #endregion
}
