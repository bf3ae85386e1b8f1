/*
 * Keeps a calibration record in an XML file whose full path goes to the constructor. It holds a
 * FinalCalInfo block with FinalTimeTemp and FinalTimeOfDay entries, and a CalibrationInformation
 * block with a TotalCount entry and numbered cal_ entries. CreateXmlFile writes the empty
 * skeleton, Set methods add or change entries and save, Get methods read them back, and
 * DeletetCalibrationInformation empties the list. Every other method reloads through the shared
 * ConfigXML helper and stops with false, or 0, at the first count mismatch. TotalCount tells
 * readers how many cal_ entries exist, so it must match them.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;

using AppMainPlatform;
using AppMainPlatform.ConfigXml;
using AppConfig;

namespace AppConfig.CalibrationXml
{
    public class CalibrationXml
    {
        private const string DEF_SignalAnalyzerProject = "SignalAnalyzerProject";

        private const string DEF_ProjectDefine = "ProjectDefine";

        private const string DEF_FinalCalInfo = "FinalCalInfo";
        private const string DEF_FinalTimeTemp = "FinalTimeTemp";
        private const string DEF_FinalTimeOfDay = "FinalTimeOfDay";

        private const string DEF_CalibrationInformation = "CalibrationInformation";
        private const string DEF_TotalCount = "TotalCount";
        private const string DEF_Cal_ = "cal_";

        private const string DEF_Attribute = "Attribute";
        private const string DEF_Item = "Item";
        private const string DEF_Status = "Status";
        private const string DEF_Name = "Name";
        private const string DEF_Value = "Value";

        private AppMainPlatform.ConfigXML m_XmlBase;

        private ArrayList m_ArrAppLoad = new ArrayList();

        //****************************************************************************
        //キャリブレーション情報クラス定義
        //****************************************************************************
        public CalibrationXml(string strFileName)
        {
            string strPATH;
            string strFILENAME;
            try
            {
                // A path such as D:\\data\\cal.xml is split into the folder D:\\data and the name
                // cal.xml, the two parts ConfigXML takes.
                strPATH = Path.GetDirectoryName(strFileName);
                strFILENAME = Path.GetFileName(strFileName);
                this.m_XmlBase = new AppMainPlatform.ConfigXML(strPATH, strFILENAME);
            }
            catch
            {
                // A path that Path cannot split leaves the helper null instead of letting the
                // constructor throw.
                this.m_XmlBase = null;
            }
        }

        /// <summary>
        /// Xmlファイル作成
        /// </summary>
        /// <param name="strFileVersin">ファイルバージョン</param>
        public bool CreateXmlFile(string strFileVersin)
        {
            // Builds the file line by line: a ProjectDefine block, an empty FinalCalInfo and a
            // CalibrationInformation holding only TotalCount = 0, the layout the other methods
            // check for.
            ArrayList aryList = new ArrayList();

            //最終校正
            aryList.Add("<?xml version='1.0' encoding='utf-8'?>");
            aryList.Add("<!-- Configuration XML Calibration Status -->");
            aryList.Add("<SignalAnalyzerProject>");
            aryList.Add("<ProjectDefine>");
            aryList.Add("<Attribute Name='Type' Value='Application' />");
            aryList.Add("<Attribute Name='Name' Value='Configuration' />");
            aryList.Add("<Attribute Name='File Version' Value='" + strFileVersin + "' />");
            aryList.Add("</ProjectDefine>");

            // Left empty, so SetFinalCalInfo takes its zero-attribute branch on first use and
            // GetFinalCalInfo returns false until then.
            aryList.Add("<FinalCalInfo/>");

            aryList.Add("<CalibrationInformation>");
            aryList.Add("<Attribute Name='TotalCount' Value='0'/>");
            aryList.Add("</CalibrationInformation>");

            aryList.Add("</SignalAnalyzerProject>");

            return (this.m_XmlBase.CreateXmlFile(aryList));
        }

        //キャリブレーション終了後の機器情報取得
        public bool GetFinalCalInfo(ref XML_FINAL_CALIBRATION_INFORMATION stFinalCalInfo)
        {
            // Fills both fields of stFinalCalInfo. It requires one FinalCalInfo with exactly two
            // Attribute children, so a file still holding the empty FinalCalInfo from
            // CreateXmlFile reads as a failure.
            bool bResult = false;
            try
            {
                // Creates the FoConf.pathCalibration folder if missing before the load; an
                // exception here or in the later steps is caught and returns false.
                if (Directory.Exists(FoConf.pathCalibration) == false) Directory.CreateDirectory(FoConf.pathCalibration);

                bResult = m_XmlBase.XmlDocLoad();   // Load Xml Document
                if (!bResult) { return false; }

                int iNum = 0;
                bResult = m_XmlBase.GetSameElement("/SignalAnalyzerProject/FinalCalInfo", ref iNum);
                if ((!bResult) || (iNum != 1)) { return false; }

                int iObjElement = 0;
                bResult = m_XmlBase.GetSameElement("/SignalAnalyzerProject/FinalCalInfo/Attribute", ref iObjElement);
                if (!bResult) { return false; }

                if (iObjElement != 2) { return false; }

                // iNum is 1 after the check above, so this reads from the single FinalCalInfo
                // block; DEF_FinalTimeTemp selects the entry by name.
                bResult = m_XmlBase.FindElementSelectNum(iNum, "/SignalAnalyzerProject/FinalCalInfo/Attribute", DEF_FinalTimeTemp, ref stFinalCalInfo.strFinalTimeTemp);
                if (!bResult) { return false; }

                bResult = m_XmlBase.FindElementSelectNum(iNum, "/SignalAnalyzerProject/FinalCalInfo/Attribute", DEF_FinalTimeOfDay, ref stFinalCalInfo.strFinalTimeOfDay);
                if (!bResult) { return false; }
            }
            catch
            {
                return false;
            }
            return bResult;
        }

        //キャリブレーション終了後の機器情報設定
        public bool SetFinalCalInfo(XML_FINAL_CALIBRATION_INFORMATION stFinalCalInfo)
        {
            // Writes both values and saves. With two existing entries it updates them; with none,
            // as CreateXmlFile leaves it, it adds two Attribute children and fills them. Any other
            // count returns false without saving.
            if (this.m_XmlBase.XmlDocLoad() == false) { return false; }

            int iFinalCalInfoNum = 0;
            if (this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/FinalCalInfo", ref iFinalCalInfoNum) == false) { return false; }
            if (iFinalCalInfoNum != 1) { return false; }

            int iObjElement = 0;
            if (this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/FinalCalInfo/Attribute", ref iObjElement) == false) { return false; }
            if (iObjElement == 2)
            {
                // The XPath predicate narrows the path to the entry carrying that Name, so index 1
                // is its only match.
                if (this.m_XmlBase.UpdateElementSelectNum(1, "/SignalAnalyzerProject/FinalCalInfo/Attribute[@Name='FinalTimeTemp']", DEF_FinalTimeTemp, stFinalCalInfo.strFinalTimeTemp) == false)
                { return false; }
                if (this.m_XmlBase.UpdateElementSelectNum(1, "/SignalAnalyzerProject/FinalCalInfo/Attribute[@Name='FinalTimeOfDay']", DEF_FinalTimeOfDay, stFinalCalInfo.strFinalTimeOfDay) == false)
                { return false; }
            }
            else if (iObjElement == 0)
            {
                // Called twice to add two Attribute children; the recount below confirms both
                // exist before they are filled by position.
                if (this.m_XmlBase.SetChildElementSelectNum(1, "/SignalAnalyzerProject/FinalCalInfo", DEF_Attribute) == false) { return false; }
                if (this.m_XmlBase.SetChildElementSelectNum(1, "/SignalAnalyzerProject/FinalCalInfo", DEF_Attribute) == false) { return false; }

                iObjElement = 0;
                if (this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/FinalCalInfo/Attribute", ref iObjElement) == false) { return false; }
                if (iObjElement != 2) { return false; }

                // Position 1 becomes FinalTimeTemp and position 2 FinalTimeOfDay, giving the named
                // layout the update branch looks up on later calls.
                if (this.m_XmlBase.SetAttributeElementSelectNum(1, "/SignalAnalyzerProject/FinalCalInfo/Attribute", DEF_Name, DEF_FinalTimeTemp) == false) { return false; }
                if (this.m_XmlBase.SetAttributeElementSelectNum(1, "/SignalAnalyzerProject/FinalCalInfo/Attribute", DEF_Value, stFinalCalInfo.strFinalTimeTemp) == false) { return false; }
                if (this.m_XmlBase.SetAttributeElementSelectNum(2, "/SignalAnalyzerProject/FinalCalInfo/Attribute", DEF_Name, DEF_FinalTimeOfDay) == false) { return false; }
                if (this.m_XmlBase.SetAttributeElementSelectNum(2, "/SignalAnalyzerProject/FinalCalInfo/Attribute", DEF_Value, stFinalCalInfo.strFinalTimeOfDay) == false) { return false; }
            }
            else
            {
                return false;
            }

            return (this.m_XmlBase.XmlDocSave());
        }

        //キャリブレーション情報取得
        public int GetCalibrationCount()
        {
            // Returns TotalCount as an int, or 0 when loading fails, the structure differs or the
            // text is not a valid int, so a failure looks the same as an empty record.
            bool bResult = this.m_XmlBase.XmlDocLoad(); // Load Xml Document
            if (!bResult) { return 0; }

            int iNum = 0;
            bResult = this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/CalibrationInformation", ref iNum);
            if ((!bResult) || (iNum != 1)) { return 0; }

            int iObjElement = 0;
            bResult = this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/CalibrationInformation/Attribute", ref iObjElement);
            if ((!bResult) || (iObjElement != 1)) { return 0; }

            string strGetValue = "";
            int iTotalCount = 0;

            // iObjElement is 1 here, so this reads TotalCount from the single Attribute child.
            bResult = this.m_XmlBase.FindElementSelectNum(iObjElement, "/SignalAnalyzerProject/CalibrationInformation/Attribute", DEF_TotalCount, ref strGetValue);
            if (bResult == false) { return 0; }

            // int.Parse throws on text such as "abc" or on values outside int range; either case
            // yields 0.
            try { iTotalCount = int.Parse(strGetValue); }
            catch { bResult = false; return 0; }

            if (bResult == false) { return 0; }

            return iTotalCount;
        }

        //キャリブレーション件数設定
        public bool SetCalibrationCount(int iTolCount)
        {
            // Overwrites TotalCount without touching the cal_ entries, so setting a count larger
            // than the entries present makes GetCalibrationInformation fail at the first missing
            // one.
            if (this.m_XmlBase.XmlDocLoad() == false) { return false; }

            int iObjElement = 0;
            if (this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/CalibrationInformation", ref iObjElement) == false) { return false; }
            if (iObjElement != 1) { return false; }

            int iChildElement = 0;
            if (this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/CalibrationInformation/Attribute", ref iChildElement) == false) { return false; }
            if (iChildElement != 1) { return false; }

            if (this.m_XmlBase.UpdateElementSelectNum((int)iChildElement, "/SignalAnalyzerProject/CalibrationInformation/Attribute", DEF_TotalCount, iTolCount.ToString()) == false)
            { return false; }

            return (this.m_XmlBase.XmlDocSave());
        }

        //キャリブレーション情報取得
        public bool GetCalibrationInformation(ref ArrayList ArrCalibrationInformation)
        {
            // Appends one item per cal_ entry to the caller's list, reading Item and Status from
            // each. The list is not cleared first, and items added before a failing entry stay in
            // it.
            bool bResult = this.m_XmlBase.XmlDocLoad(); // Load Xml Document
            if (!bResult) { return false; }

            int iNum = 0;
            bResult = this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/CalibrationInformation", ref iNum);
            if ((!bResult) || (iNum != 1)) { return false; }

            int iObjElement = 0;
            bResult = this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/CalibrationInformation/Attribute", ref iObjElement);
            if ((!bResult) || (iObjElement != 1)) { return false; }

            string strGetValue = "";
            int iTotalCount = 0;

            bResult = this.m_XmlBase.FindElementSelectNum(iObjElement, "/SignalAnalyzerProject/CalibrationInformation/Attribute", DEF_TotalCount, ref strGetValue);
            if (bResult == false) { return false; }

            try { iTotalCount = int.Parse(strGetValue); }
            catch { bResult = false; return bResult; }

            XML_CALIBRATION_INFORMATION stCalibrationInformation = new XML_CALIBRATION_INFORMATION();
            for (int iloop = 0; iloop < iTotalCount; iloop++)
            {
                // iloop 0 gives cal_01 and iloop 9 gives cal_10; past 99 the name widens, e.g.
                // cal_100.
                string strGetCalNum = string.Format("{0}{1:d02}", DEF_Cal_, iloop + 1);

                int ialFind = 0;

                // Each numbered entry must occur exactly once; a gap or a duplicate ends the read
                // with false.
                bResult = this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/CalibrationInformation/" + strGetCalNum, ref ialFind);
                if ((!bResult) || (ialFind != 1)) { return false; }

                // Item goes into strCaribuType and Status into strStatus, both kept as text.
                bResult = this.m_XmlBase.FindElementSelectNum(1, "/SignalAnalyzerProject/CalibrationInformation/" + strGetCalNum + "/Attribute", DEF_Item, ref stCalibrationInformation.strCaribuType);
                if (bResult == false) { return false; }

                bResult = this.m_XmlBase.FindElementSelectNum(1, "/SignalAnalyzerProject/CalibrationInformation/" + strGetCalNum + "/Attribute", DEF_Status, ref stCalibrationInformation.strStatus);
                if (bResult == false) { return false; }

                ArrCalibrationInformation.Add(stCalibrationInformation);                
            }

            // With TotalCount 0 the loop never runs and bResult keeps the true value from the
            // TotalCount lookup.
            return bResult;
        }

        //キャリブレーション情報設定
        public bool SetCalibrationInformation(string strSyubetu, uint uiStatus)
        {
            // Appends a cal_ entry holding strSyubetu as Item and uiStatus as Status, then raises
            // TotalCount by one and saves. The new name is derived from TotalCount, so the count
            // must match the entries already present.
            if (this.m_XmlBase.XmlDocLoad() == false) { return false; }

            int iObjElement = 0;
            if (this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/CalibrationInformation", ref iObjElement) == false) { return false; }
            if (iObjElement != 1) { return false; }

            int iChildElement = 0;
            if (this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/CalibrationInformation/Attribute", ref iChildElement) == false) { return false; }
            if (iChildElement != 1) { return false; }

            string strGetValue = "";
            int iTotalCount = 0;

            if (this.m_XmlBase.FindElementSelectNum(iChildElement, "/SignalAnalyzerProject/CalibrationInformation/Attribute", DEF_TotalCount, ref strGetValue) == false) { return false; }

            try { iTotalCount = int.Parse(strGetValue); }
            catch { return false; }

            // TotalCount 3 gives the new name cal_04, the slot just after the existing entries.
            strGetValue = string.Format("{0}{1:d02}", DEF_Cal_, iTotalCount + 1);

            // iChildElement is 1 after its check, and serves here as the index of the single
            // CalibrationInformation block.
            if (this.m_XmlBase.SetChildElementSelectNum(iChildElement, "/SignalAnalyzerProject/CalibrationInformation", strGetValue) == false) { return false; }

            int iloop = 0;

            // If an element with this name already existed, the count is 2 and the method returns
            // false before anything is saved.
            if (this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/CalibrationInformation/" + strGetValue, ref iloop) == false) { return false; }
            if (iloop != 1) { return false; }

            // First Attribute child of the new entry; the recount must be 1 before it receives
            // Name=Item and Value=strSyubetu.
            if (this.m_XmlBase.SetChildElementSelectNum(iloop, "/SignalAnalyzerProject/CalibrationInformation/" + strGetValue, DEF_Attribute) == false) { return false; }

            int iFind = 0;
            if (this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/CalibrationInformation/" + strGetValue + "/Attribute", ref iFind) == false) { return false; }
            if (iFind != 1) { return false; }

            if (this.m_XmlBase.SetAttributeElementSelectNum(iFind, "/SignalAnalyzerProject/CalibrationInformation/" + strGetValue + "/Attribute", DEF_Name, DEF_Item) == false) { return false; }
            if (this.m_XmlBase.SetAttributeElementSelectNum(iFind, "/SignalAnalyzerProject/CalibrationInformation/" + strGetValue + "/Attribute", DEF_Value, strSyubetu) == false) { return false; }
            // Second Attribute child; a count of 2 lets index 2 address it for the Status pair.
            if (this.m_XmlBase.SetChildElementSelectNum(iloop, "/SignalAnalyzerProject/CalibrationInformation/" + strGetValue, DEF_Attribute) == false) { return false; }
            if (this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/CalibrationInformation/" + strGetValue + "/Attribute", ref iFind) == false) { return false; }
            if (iFind != 2) { return false; }
          
            if (this.m_XmlBase.SetAttributeElementSelectNum(iFind, "/SignalAnalyzerProject/CalibrationInformation/" + strGetValue + "/Attribute", DEF_Name, DEF_Status) == false) { return false; }
            if (this.m_XmlBase.SetAttributeElementSelectNum(iFind, "/SignalAnalyzerProject/CalibrationInformation/" + strGetValue + "/Attribute", DEF_Value, uiStatus.ToString()) == false) { return false; }

            // The new total is stored as plain text, e.g. a count of 3 becomes "4".
            strGetValue = string.Format("{0}", iTotalCount + 1);
            this.m_XmlBase.UpdateElementSelectNum((int)iChildElement, "/SignalAnalyzerProject/CalibrationInformation/Attribute", DEF_TotalCount, strGetValue);

            return (this.m_XmlBase.XmlDocSave());
        }

        //キャリブレーション情報削除
        public bool DeletetCalibrationInformation()
        {
            // Resets the list: removes the whole CalibrationInformation element with all cal_
            // entries, recreates it under the root and gives it one TotalCount entry of 0, as
            // CreateXmlFile writes. FinalCalInfo is not touched.
            if (this.m_XmlBase.XmlDocLoad() == false) { return false; }

            int iObjElement = 0;
            if (this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/CalibrationInformation", ref iObjElement) == false) { return false; }
            if (iObjElement != 1) { return false; }

            if (this.m_XmlBase.DeleteElementSelectNum(iObjElement, "/SignalAnalyzerProject/CalibrationInformation") == false) { return false; }
            iObjElement = 0;
            if (this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/CalibrationInformation", ref iObjElement) == false) { return false; }
            // A nonzero count after the delete means the element is still present, so the method
            // stops before saving.
            if (iObjElement != 0) { return false; }

            // Index 1 addresses the root SignalAnalyzerProject element, under which the empty
            // CalibrationInformation is added again.
            if (this.m_XmlBase.SetChildElementSelectNum(1, "/SignalAnalyzerProject", DEF_CalibrationInformation) == false) { return false; }

            int iChildElement = 0;
            if (this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/CalibrationInformation", ref iChildElement) == false) { return false; }
            if (iChildElement != 1) { return false; }

            if (this.m_XmlBase.SetChildElementSelectNum(iChildElement, "/SignalAnalyzerProject/CalibrationInformation", DEF_Attribute) == false) { return false; }

            int iFind = 0;
            if (this.m_XmlBase.GetSameElement("/SignalAnalyzerProject/CalibrationInformation/Attribute", ref iFind) == false) { return false; }
            if (iFind != 1) { return false; }

            // Name first, then Value, producing the lone TotalCount = 0 child that
            // GetCalibrationCount and SetCalibrationInformation expect.
            if (this.m_XmlBase.SetAttributeElementSelectNum(iFind, "/SignalAnalyzerProject/CalibrationInformation/Attribute", DEF_Name, DEF_TotalCount) == false) { return false; }
            if (this.m_XmlBase.SetAttributeElementSelectNum(iFind, "/SignalAnalyzerProject/CalibrationInformation/Attribute", DEF_Value, "0") == false) { return false; }
 
            return (this.m_XmlBase.XmlDocSave());
        }
    }
}
