/*
 * Creates and edits an XML settings file that keeps last-used parameters: interface, copy setup,
 * sound, reference signal, measurement-result mode and file locations, plus an ApplicationSwitch
 * subtree. The constructor registers the file's full path and two base XPath locations with
 * ApplicationSwitchBase, then keeps the ConfigXML helper it gets back; every later method works
 * only through that helper. CreateXmlFile writes a fixed skeleton filled with defaults. Each group
 * accessor reloads the file and requires its group element to appear once, holding exactly as many
 * Attribute children as that skeleton writes. It then reads or updates attributes by Name, and
 * each setter saves only after every update has succeeded. The one-value getters and setters wrap
 * a group read, and for setters a whole-group write back.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml.XPath;
using AppMainPlatform.Define;

namespace AppMainPlatform.ConfigXml
{
    /// <summary>
    /// LastParamConfigXml.xmlファイルを操作するクラス<br/>
    /// LastParamConfigXml.xmlファイルの作成、各アプリへの情報の取得/更新を行う
    /// </summary>
    public class LastParamConfigXml : ApplicationSwitchBase
    {

        #region define

        /// <summary>
        /// LastParamConfigXml.XMLファイルのパス
        /// </summary>
        private const string DEF_LASTPARAM_FILE_PATH = "C:\\Program Files\\Rendalor Corporation\\Signal Analyzer\\LastParameter\\Application Manager and Config";

        /// <summary>
        /// LastParamConfigXml.XMLファイルのファイル名
        /// </summary>
        private const string DEF_LASTPARAM_FILE_NAME = "LastParamConfig.xml";

        /// <summary>
        /// 標準設定パラメータの基準パス
        /// </summary>
        private const string DEF_PARAMETERS_PATH = "/SignalAnalyzerProject/ApplicationRoot/Parameters";

        /// <summary>
        /// 対象のタグ名
        /// </summary>
        private const string DEF_ApplicationSwitch = "ApplicationSwitch";

        // 仕様書に書かれておらずIndexHTMLを生成できないため追加
        private const string DEF_ProjectDefine = "ProjectDefine";
        /// <summary>
        /// The methods below build their paths from literal element names such as "/Interface"
        /// rather than from these constants, so renaming an element means changing those literals
        /// as well as the text here.
        /// </summary>
        private const string DEF_Interface = "Interface";
        private const string DEF_CopySetup = "CopySetup";
        private const string DEF_Sound = "Sound";
        private const string DEF_RefSignal = "RefSignal";
        private const string DEF_FilePlace = "FilePlace";
        private const string DEF_MeasResult = "MeasResult";
        // ここまで

        private const string DEF_MeasResMode = "Mode";       /**< 汎用メジャー結果保持領域(Mode) */

        // Interface
        private const string DEF_GpibAddress = "Gpib Address";            /**< GPIB接続用アドレス */
        /// <summary>
        /// Like Gpib Address above, these Interface names are the Attribute Name values that
        /// GetInterface and SetInterface search for, and they must match the Name strings
        /// CreateXmlFile writes character for character, spaces included.
        /// </summary>
        private const string DEF_GpibDevCont = "Gpib DevCont";            /**< GPIBデバイス/コントローラ */
        private const string DEF_EthernetPort = "Ethernet Port";          /**< Ethernet接続ポート番号 */
        private const string DEF_UsbInterface = "Usb Interface";          /**< USB接続ポート */
        private const string DEF_Terminator = "Terminator";               /**< GPIB CR LFモード */
        private const string DEF_RmtLangMode = "Remote Language";         /**< 初期時のリモートモード */

        // コピー設定
        private const string DEF_FileType = "File Type";                  /**< コピー設定:ファイル名 */
        /// <summary>
        /// CreateXmlFile writes six copy-setup attributes in the order File Type, Color, File Name,
        /// Storage Place, SystemInfo, File Max, and both copy-setup accessors require exactly that
        /// count.
        /// </summary>
        private const string DEF_Color = "Color";                         /**< コピー設定:カラー */
        private const string DEF_StoragePlace = "Storage Place";          /**< コピー設定:保存場所 */
        private const string DEF_SystemInfo = "SystemInfo";               /**< コピー設定:システム情報 */
        private const string DEF_FileMax = "File Max";                    /**< コピー設定:ファイル保存上限数 */

        // ファイル保存先
        private const string DEF_Install = "Install";                     /**< ファイル保存先:インストール先 */
        /// <summary>
        /// GetFilePlace and SetFilePlace require exactly seven Attribute elements under FilePlace,
        /// one for each name in this block.
        /// </summary>
        private const string DEF_Save = "Save";                           /**< ファイル保存先:保存先 */
        private const string DEF_Copy = "Copy";                           /**< ファイル保存先:コピー先 */
        private const string DEF_Trace = "Trace";                         /**< ファイル保存先:印刷波形 */
        private const string DEF_Degitizer = "Degitizer";                 /**< ファイル保存先:実形IQデータ */
        private const string DEF_SGWave = "SG Wave";                      /**< ファイル保存先:SGWAVEデータ */
        private const string DEF_Correction = "Correction";               /**< ファイル保存先:補正 */

        /// ファイル保存先のデフォルト値、本体ソフト用
        private const string DEF_InstallValue = "C:\\Program Files\\Rendalor Corporation\\Signal Analyzer\\Install";                                                         /**< ファイル保存先:インストール先*/
        /// <summary>
        /// These default folders are written into FilePlace by CreateXmlFile, which appends one
        /// backslash to each, so a value read back from a freshly created file ends in a separator
        /// while the constant itself does not.
        /// </summary>
        private const string DEF_SaveValue = "D:\\Rendalor Corporation\\Optical Spectrum Analyzer\\User Data\\All Trace Data";                                               /**< ファイル保存先:保存先 */
        private const string DEF_CopyValue = "D:\\Rendalor Corporation\\Optical Spectrum Analyzer\\User Data\\Screenshot";                                                   /**< ファイル保存先:コピー先 */
        private const string DEF_TraceValue = "D:\\Rendalor Corporation\\Optical Spectrum Analyzer\\User Data\\CSV Data";                                                    /**< ファイル保存先:印刷波形 */
        private const string DEF_DegitizerValue = "D:\\Rendalor Corporation\\Signal Analyzer\\User Data\\Digitized Data";                                                    /**< ファイル保存先:実形IQデータ */
        private const string DEF_SGWaveValue = "D:\\Rendalor Corporation\\Signal Analyzer\\User Data\\Measurement Results";                                                  /**< ファイル保存先:SGWAVEデータ */
        private const string DEF_CorrectionValue = "D:\\Rendalor Corporation\\Signal Analyzer\\User Data\\Corrections";                                                        /**< ファイル保存先:補正 */

        #endregion

        #region Member

        /// <summary>
        /// XMLファイルを操作するクラスのインスタンス
        /// </summary>
        private ConfigXML m_XmlBase;

        #endregion

        #region function

        /// <summary>
        /// LastParamConfigXMLの管理クラスのインスタンス化処理
        /// </summary>
        public LastParamConfigXml()
        {
            // LastParamConfigXml.XMLファイルクラスにファイル名を登録
            string wkStr = DEF_LASTPARAM_FILE_PATH + Path.DirectorySeparatorChar + DEF_LASTPARAM_FILE_NAME;
            // The full name is the folder constant, the platform directory separator and the file
            // name; on Windows that separator is a backslash. The two base paths registered next
            // select the ApplicationRoot whose Name is Configuration, whereas DEF_PARAMETERS_PATH,
            // used by every group accessor, has no such predicate and matches Parameters under any
            // ApplicationRoot. m_XmlBase is fetched last, and all other methods go through it.
            SetXmlFileNameBase(wkStr);

            // LastParamConfigXmlアクセス先の基準パスを登録(Attribute以外)
            SetBasicPathBase("/SignalAnalyzerProject/ApplicationRoot[@Name='Configuration']/Parameters/ApplicationSwitch/ApplicationRoots");

            // LastParamConfigXmlアクセス先の基準パスを登録（標準設定パラメータ）
            SetParametersPathBase("/SignalAnalyzerProject/ApplicationRoot[@Name='Configuration']/Parameters/ApplicationSwitch");

            // XMLファイルを操作するクラスのインスタンスを取得
            m_XmlBase = GetXmlBase();
        }

        /// <summary>
        /// LastParamConfigXml.xmlを作成する
        /// </summary>
        /// <param name="strFileVersin"><br/>作成元xmlのファイルバージョイン情報</param>
        /// <param name="strAppVersion"><br/>作成元xmlのアプリケーションバージョイン情報</param>
        /// <param name="AppName"><br/>作成元xmlのアプリケーション名情報</param>
        /// <returns><br/>Ture：成功、　Fulsa：失敗</returns>
        /// <remarks>
        /// ルートタグ名：SignalAnalyzerProject<br/>
        /// ConfigurationApplicationRoot<br/>
        /// </remarks>
        public override bool CreateXmlFile(string strFileVersin, string strAppVersion, string AppName)
        {
            // The document is assembled as a list of text lines, one tag per entry, and passed to
            // CreateXmlFileBase at the end; the version and name arguments are spliced into the
            // attribute text exactly as given, between single quotes.
            ArrayList strWriteArray = new ArrayList();
            strWriteArray.Add("<?xml version='1.0' encoding='UTF-8'?>");
            strWriteArray.Add("<!-- LastParamConfig XML Parameter -->");
            strWriteArray.Add("<SignalAnalyzerProject>");

            // ProjectDefine
            strWriteArray.Add("<ProjectDefine>");
            strWriteArray.Add("<Attribute Name='Type' Value='Application' />");
            strWriteArray.Add("<Attribute Name='Name' Value='Configuration' />");
            // strFileVersin is written twice, here in ProjectDefine and again in
            // ApplicationDefine, while AppName goes only into ApplicationDefine.
            strWriteArray.Add("<Attribute Name='FileVersion' Value='" + strFileVersin + "' />");
            strWriteArray.Add("</ProjectDefine>");

            // ConfigurationApplicationRoot
            strWriteArray.Add("<ApplicationRoot Name='Configuration' >");
            strWriteArray.Add("<ApplicationDefine>");
            strWriteArray.Add("<Attribute Name='Type' Value='Application' />");
            strWriteArray.Add("<Attribute Name='Name' Value='" + AppName + "' />");     // 設定ファイルの作成時にロードされたアプリケーションファイル名
            strWriteArray.Add("<Attribute Name='FileVersion' Value='" + strFileVersin + "' />");    // ファイルバージョン
            strWriteArray.Add("</ApplicationDefine>");

            // SoftOption
            strWriteArray.Add("<SoftOptionData>");
            // SoftOptionData is written as an empty element with no attributes.
            strWriteArray.Add("</SoftOptionData>");

            // 標準パラメータ
            strWriteArray.Add("<Parameters>");

            // インターフェース
            strWriteArray.Add("<Interface>");
            // Interface gets six attributes, and GetInterface and SetInterface reject the file
            // unless this group holds exactly six Attribute elements, so adding or dropping one
            // here requires changing those checks too.
            strWriteArray.Add("<Attribute Name='Gpib Address' Value='" + "1" + "' />");              // Gpib Address
            strWriteArray.Add("<Attribute Name='Gpib DevCont' Value='" + "DEVICE" + "' />");          // Gpib DevCont
            strWriteArray.Add("<Attribute Name='Ethernet Port' Value='" + "52690" + "' />");          // Ethernet Port
            strWriteArray.Add("<Attribute Name='Usb Interface' Value='" + "REMOTE" + "' />");         // Usb Interface
            strWriteArray.Add("<Attribute Name='Terminator' Value='" + "CRLF" + "' />");              // Terminator
            strWriteArray.Add("<Attribute Name='Remote Language' Value='" + "Native" + "' />");       // Remote Language
            strWriteArray.Add("</Interface>");

            // コピー設定
            strWriteArray.Add("<CopySetup>");
            // Six attributes again, matching the count of 6 checked by GetCopySetup and
            // SetCopySetup; each Name must equal the text the accessors search for, for example
            // Storage Place with its space.
            strWriteArray.Add("<Attribute Name='File Type' Value='" + "BMP" + "' />");               // File Type
            strWriteArray.Add("<Attribute Name='Color' Value='" + "Normal" + "' />");                // Color
            strWriteArray.Add("<Attribute Name='File Name' Value='" + "NUM" + "' />");               // File Name
            strWriteArray.Add("<Attribute Name='Storage Place' Value='" + "HDD" + "' />");           // Storage Place
            strWriteArray.Add("<Attribute Name='SystemInfo' Value='" + "NONE" + "' />");             // SystemInfo
            strWriteArray.Add("<Attribute Name='File Max' Value='" + "1000" + "' />");               // File Max
            strWriteArray.Add("</CopySetup>");

            // サウンド通知
            strWriteArray.Add("<Sound>");
            // Sound, RefSignal and MeasResult each hold exactly one attribute, the count their
            // accessors insist on; for Sound the attribute's Name repeats the element name.
            strWriteArray.Add("<Attribute Name='Sound' Value='" + "On" + "' />");               // Sound
            strWriteArray.Add("</Sound>");

            strWriteArray.Add("<RefSignal>");
            // Same one-attribute layout as Sound, looked up by the Name RefSignal and defaulting
            // to On.
            strWriteArray.Add("<Attribute Name='RefSignal' Value='" + "On" + "' />");               // RefSignal
            strWriteArray.Add("</RefSignal>");

            strWriteArray.Add("<MeasResult>");
            // In MeasResult the single attribute is named Mode rather than after the element,
            // which is why GetMeasResMode and SetMeasResMode search with DEF_MeasResMode.
            strWriteArray.Add("<Attribute Name='Mode' Value='" + "A" + "' />");                     // Mode
            strWriteArray.Add("</MeasResult>");

            // ファイル保存先
            strWriteArray.Add("<FilePlace>");
            // Seven attributes, matching the count of 7 the FilePlace accessors check; each
            // default folder is followed by one backslash, so the stored Save value is the
            // DEF_SaveValue text plus a trailing separator.
            strWriteArray.Add("<Attribute Name='Install' Value='" + DEF_InstallValue + "\\" + "' />");       // Install
            strWriteArray.Add("<Attribute Name='Save' Value='" + DEF_SaveValue + "\\" + "' />");             // Save
            strWriteArray.Add("<Attribute Name='Copy' Value='" + DEF_CopyValue + "\\" + "' />");             // Copy
            strWriteArray.Add("<Attribute Name='Trace' Value='" + DEF_TraceValue + "\\" + "' />");           // Trace
            strWriteArray.Add("<Attribute Name='Degitizer' Value='" + DEF_DegitizerValue + "\\" + "' />");     // Degitizer
            strWriteArray.Add("<Attribute Name='SG Wave' Value='" + DEF_SGWaveValue + "\\" + "' />");        // SG Wave
            strWriteArray.Add("<Attribute Name='Correction' Value='" + DEF_CorrectionValue + "\\" + "' />"); // Correction
            strWriteArray.Add("</FilePlace>");

            // ApplicationSwitchを追加
            strWriteArray.Add("<ApplicationSwitch>");
            // ApplicationSwitch starts empty; ClearApplicationRoot_LastParamConfig deletes and
            // rebuilds it with ApplicationRoots and Parameters children when the file holds
            // exactly one of it under the Configuration root.
            strWriteArray.Add("</ApplicationSwitch>");

            // The closing tags must mirror the openings above in reverse order, because the list
            // is plain text put together by hand.
            strWriteArray.Add("</Parameters>");
            strWriteArray.Add("</ApplicationRoot>");
            strWriteArray.Add("</SignalAnalyzerProject>");

            // ファイル作成
            return CreateXmlFileBase(strWriteArray);
        }

        /// <summary>
        /// LastParamConfigXML内のApplicationRoot情報を削除する<br/>
        /// 同時にAppMainのApplicationRoot情報も削除する
        /// </summary>
        /// <returns><br/>成功:True　失敗:False</returns>
        public bool ClearApplicationRoot_LastParamConfig()
        {
            //////////////////////////////
            // 対象のXMLファイルを読み込む
            //////////////////////////////
            if (false == m_XmlBase.XmlDocLoad())
            {
                // A load failure returns false before any element is touched.
                return false;
            }

            // Reused for every count in this method; it is reset to 0 before each query, and
            // GetSameElement's own return value is not checked here, so the count alone steers the
            // branches.
            int iSameCnt = 0;

            // '/SignalAnalyzerProject/ApplicationRoot[@Name='Configuration']/Parameters/ApplicationSwitch'が単独か確認する
            m_XmlBase.GetSameElement("/SignalAnalyzerProject/ApplicationRoot[@Name='Configuration']/Parameters/ApplicationSwitch", ref iSameCnt);
            // Exactly one ApplicationSwitch under the Configuration Parameters is deleted so that
            // it can be recreated empty below; with two or more none is deleted, the recount is
            // not 0, the rebuild is skipped and only the common clearing step runs.
            if (iSameCnt == 1)
            {
                // '/SignalAnalyzerProject/ApplicationRoot[@Name='Configuration']/Parameters/ApplicationSwitch'を削除する
                if (false == m_XmlBase.DeleteElementSelectNum(1, "/SignalAnalyzerProject/ApplicationRoot[@Name='Configuration']/Parameters/ApplicationSwitch"))
                {
                    // A failed delete returns false before XmlDocSave is reached.
                    return false;
                }
            }

            // '/SignalAnalyzerProject/ApplicationRoot[@Name='Configuration']/Parameters/ApplicationSwitch'が存在するかどうか確認する
            iSameCnt = 0;
            // The recount after the delete yields 0 both when the element was just removed and
            // when the file never had one, and both cases lead to the rebuild.
            m_XmlBase.GetSameElement("/SignalAnalyzerProject/ApplicationRoot[@Name='Configuration']/Parameters/ApplicationSwitch", ref iSameCnt);
            if (iSameCnt == 0)
            {
                //'/SignalAnalyzerProject/ApplicationRoot[@Name='Configuration']/Parameters/ApplicationSwitch'がなければ作る

                // ApplicationSwitch
                if (false == m_XmlBase.SetChildElementSelectNum(1, "/SignalAnalyzerProject/ApplicationRoot[@Name='Configuration']/Parameters", DEF_ApplicationSwitch))
                {
                    // If the new ApplicationSwitch cannot be added, the method returns false and
                    // none of the later steps, the save included, run.
                    return false;
                }

                // ルート直下のApplicationSwitchが単独で存在すれば削除する
                iSameCnt = 0;
                // A stray ApplicationSwitch directly under the root element is removed only when
                // exactly one exists, and this check happens only on the rebuild path.
                m_XmlBase.GetSameElement("/SignalAnalyzerProject/ApplicationSwitch", ref iSameCnt);
                if (iSameCnt == 1)
                {
                    if (false == m_XmlBase.DeleteElementSelectNum(1, "/SignalAnalyzerProject/ApplicationSwitch"))
                    {
                        return false;
                    }
                }

                // ApplicationRoots
                if (false == m_XmlBase.SetChildElementSelectNum(1, "/SignalAnalyzerProject/ApplicationRoot[@Name='Configuration']/Parameters/ApplicationSwitch", DEF_ApplicationRoots))
                {
                    // ApplicationRoots is added before Parameters; the basic path registered in
                    // the constructor ends in ApplicationSwitch/ApplicationRoots, so this child is
                    // what that path selects afterwards.
                    return false;
                }

                // Parameters
                if (false == m_XmlBase.SetChildElementSelectNum(2, "/SignalAnalyzerProject/ApplicationRoot[@Name='Configuration']/Parameters/ApplicationSwitch", DEF_Parameters))
                {
                    // After the rebuild, ClearApplicationRoot_CommonSub runs on every path that
                    // gets this far, but its result is ignored, so the method's return value comes
                    // from the save alone.
                    return false;
                }
            }

            // アプリケーションルートを削除する
            ClearApplicationRoot_CommonSub();

            //ファイル保存
            return m_XmlBase.XmlDocSave();
        }

        /// <summary>
        /// LastParamConfigXMLファイルからインターフェース情報を取得する
        /// </summary>
        /// <param name="stInterface"><br/>LastParamConfigXMLファイルのインターフェース情報</param>
        /// <returns><br/>成功:True　失敗:False</returns>
        public bool GetInterface(ref XML_INTERFACE_ITEM stInterface)
        {
            // bRet holds each step's result; any false returns at once, so reaching the end means
            // it is true.
            bool bRet = false;

            // 対象のXMLファイルを読み込む
            bRet = m_XmlBase.XmlDocLoad();
            if (false == bRet)
            {
                // A load failure returns false and leaves stInterface as the caller passed it.
                return false;
            }

            // Interfaceタグが単独で存在するか確認
            int iSameCnt = 0;
            bRet = m_XmlBase.GetSameElement(DEF_PARAMETERS_PATH + "/Interface", ref iSameCnt);
            // The group must appear exactly once, so 0 or 2 or more Interface elements fail the
            // call; because the path has no Name predicate, an Interface under a second
            // ApplicationRoot's Parameters would also be counted and push this to 2.
            if ((false == bRet) || (1 != iSameCnt))
            {
                return false;
            }

            // Interfaceタグ内のAttributeタグの数を確認
            iSameCnt = 0;
            bRet = m_XmlBase.GetSameElement(DEF_PARAMETERS_PATH + "/Interface" + "/Attribute", ref iSameCnt);
            // Exactly six Attribute children are required, the number CreateXmlFile writes; a file
            // with five or seven fails before any value is read.
            if ((false == bRet) || (6 != iSameCnt))
            {
                return false;
            }

            // GPIB Addressを取得
            bRet = m_XmlBase.FindElementSelectNum(1, DEF_PARAMETERS_PATH + "/Interface" + "/Attribute", DEF_GpibAddress, ref stInterface.strGpibAddressValue);
            // Each lookup passes the attribute's Name constant and writes the value it finds
            // straight into the matching field of stInterface.
            if (false == bRet)
            {
                return false;
            }

            // Gpib DevContを取得
            bRet = m_XmlBase.FindElementSelectNum(1, DEF_PARAMETERS_PATH + "/Interface" + "/Attribute", DEF_GpibDevCont, ref stInterface.strGpibDevContValue);
            if (false == bRet)
            {
                // If a later lookup fails, fields already filled stay set in the caller's item
                // even though false is returned.
                return false;
            }

            // Ethernet Portを取得
            bRet = m_XmlBase.FindElementSelectNum(1, DEF_PARAMETERS_PATH + "/Interface" + "/Attribute", DEF_EthernetPort, ref stInterface.strEthernetPortValue);
            if (false == bRet)
            {
                return false;
            }

            // Usb Interfaceを取得
            bRet = m_XmlBase.FindElementSelectNum(1, DEF_PARAMETERS_PATH + "/Interface" + "/Attribute", DEF_UsbInterface, ref stInterface.strUsbInterfaceValue);
            if (false == bRet)
            {
                return false;
            }

            // Terminatorを取得
            bRet = m_XmlBase.FindElementSelectNum(1, DEF_PARAMETERS_PATH + "/Interface" + "/Attribute", DEF_Terminator, ref stInterface.strTerminatorValue);
            if (false == bRet)
            {
                return false;
            }

            // Remote Languageを取得
            bRet = m_XmlBase.FindElementSelectNum(1, DEF_PARAMETERS_PATH + "/Interface" + "/Attribute", DEF_RmtLangMode, ref stInterface.strRmtLangModeValue);
            if (false == bRet)
            {
                return false;
            }

            // Reached only when all six lookups succeeded, so bRet is true here.
            return bRet;
        }

        /// <summary>
        /// LastParamConfigXMLファイルからインターフェース情報を設定する
        /// </summary>
        /// <param name="stInterface"><br/>LastParamConfigXMLファイルのインターフェース情報</param>
        /// <returns><br/>成功:True　失敗:False</returns>
        public bool SetInterface(XML_INTERFACE_ITEM stInterface)
        {
            // 対象のXMLファイルを読み込む
            if (false == m_XmlBase.XmlDocLoad())
            {
                // The same load and count checks as in GetInterface run first, so a file
                // GetInterface would reject is never updated by this method.
                return false;
            }

            // Interfaceが単独で存在するか確認
            int iSameCnt = 0;
            if ((false == m_XmlBase.GetSameElement(DEF_PARAMETERS_PATH + "/Interface", ref iSameCnt)) || (1 != iSameCnt))
            {
                return false;
            }

            // Interfaceタグ内のAttributeタグが必要数作成されているか確認
            iSameCnt = 0;
            if ((false == m_XmlBase.GetSameElement(DEF_PARAMETERS_PATH + "/Interface" + "/Attribute", ref iSameCnt)) || (6 != iSameCnt))
            {
                // With six attributes confirmed, each update below targets one of them by its Name
                // constant.
                return false;
            }

            // GPIB Addressを更新
            if (false == m_XmlBase.UpdateElementSelectNum(1, DEF_PARAMETERS_PATH + "/Interface" + "/Attribute", DEF_GpibAddress, stInterface.strGpibAddressValue))
            {
                // Updates run in a fixed order and stop at the first failure; the early return
                // skips XmlDocSave, the only save call in this method, so no partial set is saved
                // here.
                return false;
            }

            // Gpib DevContを更新
            if (false == m_XmlBase.UpdateElementSelectNum(1, DEF_PARAMETERS_PATH + "/Interface" + "/Attribute", DEF_GpibDevCont, stInterface.strGpibDevContValue))
            {
                return false;
            }

            // Ethernet Portを更新
            if (false == m_XmlBase.UpdateElementSelectNum(1, DEF_PARAMETERS_PATH + "/Interface" + "/Attribute", DEF_EthernetPort, stInterface.strEthernetPortValue))
            {
                return false;
            }

            // Usb Interface
            if (false == m_XmlBase.UpdateElementSelectNum(1, DEF_PARAMETERS_PATH + "/Interface" + "/Attribute", DEF_UsbInterface, stInterface.strUsbInterfaceValue))
            {
                return false;
            }

            // Terminatorを更新
            if (false == m_XmlBase.UpdateElementSelectNum(1, DEF_PARAMETERS_PATH + "/Interface" + "/Attribute", DEF_Terminator, stInterface.strTerminatorValue))
            {
                return false;
            }

            // Remote Languageを更新
            if (false == m_XmlBase.UpdateElementSelectNum(1, DEF_PARAMETERS_PATH + "/Interface" + "/Attribute", DEF_RmtLangMode, stInterface.strRmtLangModeValue))
            {
                return false;
            }

            // XMLファイルへ書き出し
            return m_XmlBase.XmlDocSave();
        }

        /// <summary>
        /// LastParamConfigXMLファイルからGPIB Address情報を取得する
        /// </summary>
        /// <param name="strGetValue"><br/>LastParamConfigXMLファイルから取得したGPIB Address情報</param>
        /// <returns><br/>成功:True　失敗:False</returns>
        public bool GetGpibAddress(ref string strGetValue)
        {
            // The whole Interface group is read to return one field, so this call fails whenever
            // any of the six Interface values cannot be read, not only GPIB Address.
            XML_INTERFACE_ITEM stInterface = new XML_INTERFACE_ITEM();
            bool bRet = GetInterface(ref stInterface);
            if (false == bRet)
            {
                return false;
            }

            // strGetValue is assigned only on success; on failure the caller's string keeps its
            // previous value.
            strGetValue = stInterface.strGpibAddressValue;
            return bRet;
        }

        /// <summary>
        /// LastParamConfigXMLファイルからGpib DevCont情報を取得する
        /// </summary>
        /// <param name="strGetValue"><br/>LastParamConfigXMLファイルから取得したGpib DevCont情報</param>
        /// <returns><br/>成功:True　失敗:False</returns>
        public bool GetGpibDevCont(ref string strGetValue)
        {
            // Same pattern as GetGpibAddress: full group read, then the DevCont field is returned.
            XML_INTERFACE_ITEM stInterface = new XML_INTERFACE_ITEM();
            bool bRet = GetInterface(ref stInterface);
            if (false == bRet)
            {
                return false;
            }

            // Left unchanged on failure, as in the other one-value getters.
            strGetValue = stInterface.strGpibDevContValue;
            return bRet;
        }

        /// <summary>
        /// LastParamConfigXMLファイルからEthernet Port情報を取得する
        /// </summary>
        /// <param name="strGetValue"><br/>LastParamConfigXMLファイルから取得したEthernet Port情報</param>
        /// <returns><br/>成功:True　失敗:False</returns>
        public bool GetEthernetPort(ref string strGetValue)
        {
            // The Ethernet Port value comes back as a string, exactly as stored; no numeric
            // parsing happens here.
            XML_INTERFACE_ITEM stInterface = new XML_INTERFACE_ITEM();
            bool bRet = GetInterface(ref stInterface);
            if (false == bRet)
            {
                return false;
            }

            strGetValue = stInterface.strEthernetPortValue;
            return bRet;
        }

        /// <summary>
        /// LastParamConfigXMLファイルからUsb Interface情報を取得する
        /// </summary>
        /// <param name="strGetValue"><br/>LastParamConfigXMLファイルから取得したUsb Interface情報</param>
        /// <returns><br/>成功:True　失敗:False</returns>
        public bool GetUsbInterface(ref string strGetValue)
        {
            // Fails if the Interface group does not hold exactly six attributes, even though only
            // the USB value is wanted.
            XML_INTERFACE_ITEM stInterface = new XML_INTERFACE_ITEM();
            bool bRet = GetInterface(ref stInterface);
            if (false == bRet)
            {
                return false;
            }

            strGetValue = stInterface.strUsbInterfaceValue;
            return bRet;
        }

        /// <summary>
        /// LastParamConfigXMLファイルからTerminator情報を取得する
        /// </summary>
        /// <param name="strGetValue"><br/>LastParamConfigXMLファイルから取得したTerminator情報</param>
        /// <returns><br/>成功:True　失敗:False</returns>
        public bool GetTerminator(ref string strGetValue)
        {
            // Terminator is returned as stored, for example CRLF in a freshly created file.
            XML_INTERFACE_ITEM stInterface = new XML_INTERFACE_ITEM();
            bool bRet = GetInterface(ref stInterface);
            if (false == bRet)
            {
                return false;
            }

            strGetValue = stInterface.strTerminatorValue;
            return bRet;
        }

        /// <summary>
        /// LastParamConfigXMLファイルからRemote Language情報を取得する
        /// </summary>
        /// <param name="strGetValue"><br/>LastParamConfigXMLファイルから取得したRemote Language情報</param>
        /// <returns><br/>成功:True　失敗:False</returns>
        public bool GetRmtLangMode(ref string strGetValue)
        {
            // Returns the Remote Language value, Native in a freshly created file.
            XML_INTERFACE_ITEM stInterface = new XML_INTERFACE_ITEM();
            bool bRet = GetInterface(ref stInterface);
            if (false == bRet)
            {
                return false;
            }

            strGetValue = stInterface.strRmtLangModeValue;
            return bRet;
        }

        /// <summary>
        /// LastParamConfigXMLファイルにGPIB Address情報を設定する
        /// </summary>
        /// <param name="strSetValue"><br/>LastParamConfigXMLファイルに設定するGPIB Address情報</param>
        /// <returns><br/>成功:True　失敗:False</returns>
        public bool SetGpibAddress(string strSetValue)
        {
            // A read-modify-write over the whole group: GetInterface loads and reads all six
            // values, this field is replaced, and SetInterface loads the file again, rechecks both
            // counts and writes all six back before one save.
            XML_INTERFACE_ITEM stInterface = new XML_INTERFACE_ITEM();
            if (false == GetInterface(ref stInterface))
            {
                return false;
            }

            // The other five fields still hold what was just read, so they are written back
            // unchanged.
            stInterface.strGpibAddressValue = strSetValue;
            return SetInterface(stInterface);
        }

        /// <summary>
        /// LastParamConfigXMLファイルにGpib DevCont情報を設定する
        /// </summary>
        /// <param name="strSetValue"><br/>LastParamConfigXMLファイルに設定するGpib DevCont情報</param>
        /// <returns><br/>成功:True　失敗:False</returns>
        public bool SetGpibDevCont(string strSetValue)
        {
            // Same read-modify-write as SetGpibAddress, changing only the DevCont field.
            XML_INTERFACE_ITEM stInterface = new XML_INTERFACE_ITEM();
            if (false == GetInterface(ref stInterface))
            {
                return false;
            }

            stInterface.strGpibDevContValue = strSetValue;
            return SetInterface(stInterface);
        }

        /// <summary>
        /// LastParamConfigXMLファイルにEthernet Port情報を設定する
        /// </summary>
        /// <param name="strSetValue"><br/>LastParamConfigXMLファイルに設定するEthernet Port情報</param>
        /// <returns><br/>成功:True　失敗:False</returns>
        public bool SetEthernetPort(string strSetValue)
        {
            // Example: SetEthernetPort("5025") on a fresh file reads 1, DEVICE, 52690, REMOTE,
            // CRLF and Native, replaces 52690 with 5025 and writes the six back, so only the port
            // attribute differs in the saved file.
            XML_INTERFACE_ITEM stInterface = new XML_INTERFACE_ITEM();
            if (false == GetInterface(ref stInterface))
            {
                return false;
            }

            stInterface.strEthernetPortValue = strSetValue;
            return SetInterface(stInterface);
        }


        /// <summary>
        /// LastParamConfigXMLファイルにUsb Interface情報を設定する
        /// </summary>
        /// <param name="strSetValue"><br/>LastParamConfigXMLファイルに設定するUsb Interface情報</param>
        /// <returns><br/>成功:True　失敗:False</returns>
        public bool SetUsbInterface(string strSetValue)
        {
            // The string is passed on unchecked; any text, an empty one included, reaches
            // SetInterface.
            XML_INTERFACE_ITEM stInterface = new XML_INTERFACE_ITEM();
            if (false == GetInterface(ref stInterface))
            {
                return false;
            }

            stInterface.strUsbInterfaceValue = strSetValue;
            return SetInterface(stInterface);
        }

        /// <summary>
        /// LastParamConfigXMLファイルにTerminator情報を設定する
        /// </summary>
        /// <param name="strSetValue"><br/>LastParamConfigXMLファイルに設定するTerminator情報</param>
        /// <returns><br/>成功:True　失敗:False</returns>
        public bool SetTerminator(string strSetValue)
        {
            // A failing read means nothing is written, since SetInterface is called only after
            // GetInterface succeeded.
            XML_INTERFACE_ITEM stInterface = new XML_INTERFACE_ITEM();
            if (false == GetInterface(ref stInterface))
            {
                return false;
            }

            stInterface.strTerminatorValue = strSetValue;
            return SetInterface(stInterface);
        }

        /// <summary>
        /// LastParamConfigXMLファイルにRemote Language情報を設定する
        /// </summary>
        /// <param name="strSetValue"><br/>LastParamConfigXMLファイルに設定するRemote Language情報</param>
        /// <returns><br/>成功:True　失敗:False</returns>
        public bool SetRmtLangMode(string strSetValue)
        {
            // Two loads and one save per call, like the other Interface setters.
            XML_INTERFACE_ITEM stInterface = new XML_INTERFACE_ITEM();
            if (false == GetInterface(ref stInterface))
            {
                return false;
            }

            stInterface.strRmtLangModeValue = strSetValue;
            return SetInterface(stInterface);
        }

        /// <summary>
        /// LastParamConfigXMLファイルからコピー設定情報を取得する
        /// </summary>
        /// <param name="stCopySetup"><br/>LastParamConfigXMLファイルから取得したコピー設定情報</param>
        /// <returns><br/>成功:True　失敗:False</returns>
        public bool GetCopySetup(ref XML_COPYSETUP_ITEM stCopySetup)
        {
            // Same structure as GetInterface, applied to the CopySetup group.
            bool bRet = false;

            // 対象のXMLファイルを読み込む
            bRet = m_XmlBase.XmlDocLoad();
            if (false == bRet)
            {
                return false;
            }

            // CopySetupタグが単独で存在するか確認
            int iSameCnt = 0;
            bRet = m_XmlBase.GetSameElement(DEF_PARAMETERS_PATH + "/CopySetup", ref iSameCnt);
            // Exactly one CopySetup element is required, counted under any ApplicationRoot's
            // Parameters.
            if ((false == bRet) || (1 != iSameCnt))
            {
                return false;
            }

            // CopySetupタグ内のAttributeタグの数を確認
            iSameCnt = 0;
            bRet = m_XmlBase.GetSameElement(DEF_PARAMETERS_PATH + "/CopySetup" + "/Attribute", ref iSameCnt);
            // Six attributes are required: File Type, Color, File Name, Storage Place, SystemInfo
            // and File Max, as CreateXmlFile writes them.
            if ((false == bRet) || (6 != iSameCnt))
            {
                return false;
            }

            // File Typeを取得
            bRet = m_XmlBase.FindElementSelectNum(1, DEF_PARAMETERS_PATH + "/CopySetup" + "/Attribute", DEF_FileType, ref stCopySetup.strFileTypeValue);
            if (false == bRet)
            {
                return false;
            }

            // Colorを取得
            bRet = m_XmlBase.FindElementSelectNum(1, DEF_PARAMETERS_PATH + "/CopySetup" + "/Attribute", DEF_Color, ref stCopySetup.strColorValue);
            if (false == bRet)
            {
                return false;
            }

            // File Nameを取得
            bRet = m_XmlBase.FindElementSelectNum(1, DEF_PARAMETERS_PATH + "/CopySetup" + "/Attribute", DEF_FileName, ref stCopySetup.strFileNameValue);
            // File Name is searched with DEF_FileName, whose text has to equal the File Name Name
            // that CreateXmlFile writes for this lookup to succeed.
            if (false == bRet)
            {
                return false;
            }

            // Storage Placeを取得
            bRet = m_XmlBase.FindElementSelectNum(1, DEF_PARAMETERS_PATH + "/CopySetup" + "/Attribute", DEF_StoragePlace, ref stCopySetup.strStragePlaceValue);
            // Storage Place, with its space, is the Name searched for; the value goes into
            // strStragePlaceValue.
            if (false == bRet)
            {
                return false;
            }


            // SystemInfoを取得
            bRet = m_XmlBase.FindElementSelectNum(1, DEF_PARAMETERS_PATH + "/CopySetup" + "/Attribute", DEF_SystemInfo, ref stCopySetup.strSystemInfoValue);
            if (false == bRet)
            {
                return false;
            }

            // File Maxを取得
            bRet = m_XmlBase.FindElementSelectNum(1, DEF_PARAMETERS_PATH + "/CopySetup" + "/Attribute", DEF_FileMax, ref stCopySetup.strFileMaxValue);
            if (false == bRet)
            {
                return false;
            }

            // True here, since every one of the six lookups succeeded.
            return bRet;
        }

        /// <summary>
        /// LastParamConfigXMLファイルからコピー設定情報を設定する
        /// </summary>
        /// <param name="stCopySetup"><br/>LastParamConfigXMLファイルに設定するコピー設定情報</param>
        /// <returns><br/>成功:True　失敗:False</returns>
        public bool SetCopySetup(XML_COPYSETUP_ITEM stCopySetup)
        {
            // 対象のXMLファイルを読み込む
            if (false == m_XmlBase.XmlDocLoad())
            {
                // Load and both count checks come before any update, so a file whose CopySetup
                // layout is off is not modified by this method.
                return false;
            }

            // CopySetupが単独で存在するか確認
            int iSameCnt = 0;
            if ((false == m_XmlBase.GetSameElement(DEF_PARAMETERS_PATH + "/CopySetup", ref iSameCnt)) || (1 != iSameCnt))
            {
                return false;
            }

            // CopySetupタグ内のAttributeタグが必要数作成されているか確認
            iSameCnt = 0;
            if ((false == m_XmlBase.GetSameElement(DEF_PARAMETERS_PATH + "/CopySetup" + "/Attribute", ref iSameCnt)) || (6 != iSameCnt))
            {
                return false;
            }

            // File Typeを更新
            if (false == m_XmlBase.UpdateElementSelectNum(1, DEF_PARAMETERS_PATH + "/CopySetup" + "/Attribute", DEF_FileType, stCopySetup.strFileTypeValue))
            {
                // The first failing update returns false and the XmlDocSave call at the end is not
                // reached.
                return false;
            }

            // Colorを更新
            if (false == m_XmlBase.UpdateElementSelectNum(1, DEF_PARAMETERS_PATH + "/CopySetup" + "/Attribute", DEF_Color, stCopySetup.strColorValue))
            {
                return false;
            }

            // File Nameを更新
            if (false == m_XmlBase.UpdateElementSelectNum(1, DEF_PARAMETERS_PATH + "/CopySetup" + "/Attribute", DEF_FileName, stCopySetup.strFileNameValue))
            {
                return false;
            }

            // Storage Placeを更新
            if (false == m_XmlBase.UpdateElementSelectNum(1, DEF_PARAMETERS_PATH + "/CopySetup" + "/Attribute", DEF_StoragePlace, stCopySetup.strStragePlaceValue))
            {
                return false;
            }

            // SystemInfoを更新
            if (false == m_XmlBase.UpdateElementSelectNum(1, DEF_PARAMETERS_PATH + "/CopySetup" + "/Attribute", DEF_SystemInfo, stCopySetup.strSystemInfoValue))
            {
                return false;
            }

            // File Maxを更新
            if (false == m_XmlBase.UpdateElementSelectNum(1, DEF_PARAMETERS_PATH + "/CopySetup" + "/Attribute", DEF_FileMax, stCopySetup.strFileMaxValue))
            {
                return false;
            }

            // XMLファイルへ書き出し
            return m_XmlBase.XmlDocSave();
        }

        /// <summary>
        /// LastParamConfigXMLファイルからFile Type情報を取得する
        /// </summary>
        /// <param name="strGetValue"><br/>LastParamConfigXMLファイルから取得したFile Type情報</param>
        /// <returns><br/>成功:True　失敗:False</returns>
        public bool GetFileType(ref string strGetValue)
        {
            // Any failure among the six CopySetup reads fails this call too.
            XML_COPYSETUP_ITEM stCopySetup = new XML_COPYSETUP_ITEM();
            bool bRet = GetCopySetup(ref stCopySetup);
            if (false == bRet)
            {
                return false;
            }

            // Assigned only after GetCopySetup succeeded.
            strGetValue = stCopySetup.strFileTypeValue;
            return bRet;
        }

        /// <summary>
        /// LastParamConfigXMLファイルからColor情報を取得する
        /// </summary>
        /// <param name="strGetValue"><br/>LastParamConfigXMLファイルから取得したColor情報</param>
        /// <returns><br/>成功:True　失敗:False</returns>
        public bool GetColor(ref string strGetValue)
        {
            // Returns the Color value, Normal in a freshly created file.
            XML_COPYSETUP_ITEM stCopySetup = new XML_COPYSETUP_ITEM();
            bool bRet = GetCopySetup(ref stCopySetup);
            if (false == bRet)
            {
                return false;
            }

            strGetValue = stCopySetup.strColorValue;
            return bRet;
        }

        /// <summary>
        /// LastParamConfigXMLファイルからFile Name情報を取得する
        /// </summary>
        /// <param name="strGetValue"><br/>LastParamConfigXMLファイルから取得したFile Name情報</param>
        /// <returns><br/>成功:True　失敗:False</returns>
        public bool GetFileName(ref string strGetValue)
        {
            // Returns the File Name value, NUM in a freshly created file.
            XML_COPYSETUP_ITEM stCopySetup = new XML_COPYSETUP_ITEM();
            bool bRet = GetCopySetup(ref stCopySetup);
            if (false == bRet)
            {
                return false;
            }

            strGetValue = stCopySetup.strFileNameValue;
            return bRet;
        }

        /// <summary>
        /// LastParamConfigXMLファイルからStorage Place情報を取得する
        /// </summary>
        /// <param name="strGetValue"><br/>LastParamConfigXMLファイルから取得したStorage Place情報</param>
        /// <returns><br/>成功:True　失敗:False</returns>
        public bool GetStroragePlace(ref string strGetValue)
        {
            // Returns the Storage Place value, HDD in a freshly created file.
            XML_COPYSETUP_ITEM stCopySetup = new XML_COPYSETUP_ITEM();
            bool bRet = GetCopySetup(ref stCopySetup);
            if (false == bRet)
            {
                return false;
            }

            strGetValue = stCopySetup.strStragePlaceValue;
            return bRet;
        }

        /// <summary>
        /// LastParamConfigXMLファイルからSystemInfo情報を取得する
        /// </summary>
        /// <param name="strGetValue"><br/>LastParamConfigXMLファイルから取得したSystemInfo情報</param>
        /// <returns><br/>成功:True　失敗:False</returns>
        public bool GetSystemInfo(ref string strGetValue)
        {
            // Returns the SystemInfo value, NONE in a freshly created file.
            XML_COPYSETUP_ITEM stCopySetup = new XML_COPYSETUP_ITEM();
            bool bRet = GetCopySetup(ref stCopySetup);
            if (false == bRet)
            {
                return false;
            }

            strGetValue = stCopySetup.strSystemInfoValue;
            return bRet;
        }

        /// <summary>
        /// LastParamConfigXMLファイルからFile Max情報を取得する
        /// </summary>
        /// <param name="strGetValue"><br/>LastParamConfigXMLファイルから取得したFile Max情報</param>
        /// <returns><br/>成功:True　失敗:False</returns>
        public bool GetFileMax(ref string strGetValue)
        {
            // Returns the File Max value as a string, 1000 in a freshly created file.
            XML_COPYSETUP_ITEM stCopySetup = new XML_COPYSETUP_ITEM();
            bool bRet = GetCopySetup(ref stCopySetup);
            if (false == bRet)
            {
                return false;
            }

            strGetValue = stCopySetup.strFileMaxValue;
            return bRet;
        }

        /// <summary>
        ///  LastParamConfigXMLファイルにFile Type情報を設定する
        /// </summary>
        /// <param name="strSetValue"><br/>LastParamConfigXMLファイルに設定するFile Type情報</param>
        /// <returns><br/>成功:True　失敗:False</returns>
        public bool SetFileType(string strSetValue)
        {
            // Read-modify-write over the six CopySetup values: two loads, one save, and five
            // values written back unchanged.
            XML_COPYSETUP_ITEM stCopySetup = new XML_COPYSETUP_ITEM();
            if (false == GetCopySetup(ref stCopySetup))
            {
                return false;
            }

            // Example: SetFileType("PNG") on a fresh file reads BMP, Normal, NUM, HDD, NONE and
            // 1000, changes BMP to PNG and writes all six back.
            stCopySetup.strFileTypeValue = strSetValue;
            return SetCopySetup(stCopySetup);
        }

        /// <summary>
        ///  LastParamConfigXMLファイルにColor情報を設定する
        /// </summary>
        /// <param name="strSetValue"><br/>LastParamConfigXMLファイルに設定するColor情報</param>
        /// <returns><br/>成功:True　失敗:False</returns>
        public bool SetColor(string strSetValue)
        {
            // Same pattern as SetFileType, changing only Color.
            XML_COPYSETUP_ITEM stCopySetup = new XML_COPYSETUP_ITEM();
            if (false == GetCopySetup(ref stCopySetup))
            {
                return false;
            }

            stCopySetup.strColorValue = strSetValue;
            return SetCopySetup(stCopySetup);
        }

        /// <summary>
        ///  LastParamConfigXMLファイルにFile Name情報を設定する
        /// </summary>
        /// <param name="strSetValue"><br/>LastParamConfigXMLファイルに設定するFile Name情報</param>
        /// <returns><br/>成功:True　失敗:False</returns>
        public bool SetFileName(string strSetValue)
        {
            // Same pattern, changing only the File Name value.
            XML_COPYSETUP_ITEM stCopySetup = new XML_COPYSETUP_ITEM();
            if (false == GetCopySetup(ref stCopySetup))
            {
                return false;
            }

            stCopySetup.strFileNameValue = strSetValue;
            return SetCopySetup(stCopySetup);
        }

        /// <summary>
        ///  LastParamConfigXMLファイルにStorage Place情報を設定する
        /// </summary>
        /// <param name="strSetValue"><br/>LastParamConfigXMLファイルに設定するStorage Place情報</param>
        /// <returns><br/>成功:True　失敗:False</returns>
        public bool SetStroragePlace(string strSetValue)
        {
            // Same pattern, changing only the Storage Place value.
            XML_COPYSETUP_ITEM stCopySetup = new XML_COPYSETUP_ITEM();
            if (false == GetCopySetup(ref stCopySetup))
            {
                return false;
            }

            stCopySetup.strStragePlaceValue = strSetValue;
            return SetCopySetup(stCopySetup);
        }

        /// <summary>
        ///  LastParamConfigXMLファイルにSystemInfo情報を設定する
        /// </summary>
        /// <param name="strSetValue"><br/>LastParamConfigXMLファイルに設定するSystemInfo情報</param>
        /// <returns><br/>成功:True　失敗:False</returns>
        public bool SetSystemInfo(string strSetValue)
        {
            // Same pattern, changing only SystemInfo.
            XML_COPYSETUP_ITEM stCopySetup = new XML_COPYSETUP_ITEM();
            if (false == GetCopySetup(ref stCopySetup))
            {
                return false;
            }

            stCopySetup.strSystemInfoValue = strSetValue;
            return SetCopySetup(stCopySetup);
        }

        /// <summary>
        ///  LastParamConfigXMLファイルにFile Max情報を設定する
        /// </summary>
        /// <param name="strSetValue"><br/>LastParamConfigXMLファイルに設定するFile Max情報</param>
        /// <returns><br/>成功:True　失敗:False</returns>
        public bool SetFileMax(string strSetValue)
        {
            XML_COPYSETUP_ITEM stCopySetup = new XML_COPYSETUP_ITEM();
            if (false == GetCopySetup(ref stCopySetup))
            {
                return false;
            }

            // File Max is kept as a string and no numeric check is made here, so a value such as
            // "abc" is passed through as given.
            stCopySetup.strFileMaxValue = strSetValue;
            return SetCopySetup(stCopySetup);
        }

        /// <summary>
        /// LastParamConfigXMLファイルからサウンド通知情報を取得する
        /// </summary>
        /// <param name="strSound"><br/>LastParamConfigXMLファイルから取得したサウンド通知情報</param>
        /// <returns><br/>成功:True　失敗:False</returns>
        public bool GetSound(ref string strSound)
        {
            // Sound follows the group pattern with a single attribute: one Sound element holding
            // exactly one Attribute.
            bool bRet = false;

            // 対象のXMLファイルを読み込む
            bRet = m_XmlBase.XmlDocLoad();
            if (false == bRet)
            {
                return false;
            }

            // Soundタグが単独で存在するか確認
            int iSameCnt = 0;
            bRet = m_XmlBase.GetSameElement(DEF_PARAMETERS_PATH + "/Sound", ref iSameCnt);
            if ((false == bRet) || (1 != iSameCnt))
            {
                return false;
            }

            // Soundタグ内のAttributeタグの数を確認
            iSameCnt = 0;
            bRet = m_XmlBase.GetSameElement(DEF_PARAMETERS_PATH + "/Sound" + "/Attribute", ref iSameCnt);
            // Exactly one attribute is required, unlike the six of Interface and CopySetup.
            if ((false == bRet) || (1 != iSameCnt))
            {
                return false;
            }

            // Soundを取得
            bRet = m_XmlBase.FindElementSelectNum(1, DEF_PARAMETERS_PATH + "/Sound" + "/Attribute", DEF_Sound, ref strSound);
            // On success strSound holds the stored value, On in a freshly created file; on failure
            // it may be left as passed in.
            if (false == bRet)
            {
                return false;
            }
            // True at this point.
            return bRet;
        }

        /// <summary>
        /// LastParamConfigXMLファイルからサウンド通知情報を設定する
        /// </summary>
        /// <param name="strSetValue"><br/>LastParamConfigXMLファイルに設定するサウンド通知情報</param>
        /// <returns><br/>成功:True　失敗:False</returns>
        public bool SetSound(string strSetValue)
        {
            // 対象のXMLファイルを読み込む
            if (false == m_XmlBase.XmlDocLoad())
            {
                // Unlike the group setters, this writes the value directly without reading the
                // group first, since Sound has only one attribute; the same checks as GetSound
                // still precede the update.
                return false;
            }

            // Soundタグが単独で存在するか確認
            int iSameCnt = 0;
            if ((false == m_XmlBase.GetSameElement(DEF_PARAMETERS_PATH + "/Sound", ref iSameCnt)) || (1 != iSameCnt))
            {
                return false;
            }

            // Soundタグ内のAttributeタグが必要数作成されているか確認
            iSameCnt = 0;
            if ((false == m_XmlBase.GetSameElement(DEF_PARAMETERS_PATH + "/Sound" + "/Attribute", ref iSameCnt)) || (1 != iSameCnt))
            {
                return false;
            }

            // Soundを更新
            if (false == m_XmlBase.UpdateElementSelectNum(1, DEF_PARAMETERS_PATH + "/Sound" + "/Attribute", DEF_Sound, strSetValue))
            {
                // A failed update returns before the save.
                return false;
            }

            // XMLファイルへ書き出し
            return m_XmlBase.XmlDocSave();
        }

        /// <summary>
        /// LastParamConfigXMLファイルから汎用メジャー結果保持領域情報を取得する
        /// </summary>
        /// <param name="strMeasResMode"><br/>LastParamConfigXMLファイルから取得した汎用メジャー結果保持領域情報</param>
        /// <returns><br/>成功:True　失敗:False</returns>
        public bool GetMeasResMode(ref string strMeasResMode)
        {
            // Reads the Mode attribute of MeasResult, which a freshly created file sets to A.
            bool bRet = false;

            // 対象のXMLファイルを読み込む
            bRet = m_XmlBase.XmlDocLoad();
            if (false == bRet)
            {
                return false;
            }

            // MeasResultタグが単独で存在するか確認
            int iSameCnt = 0;
            bRet = m_XmlBase.GetSameElement(DEF_PARAMETERS_PATH + "/MeasResult", ref iSameCnt);
            if ((false == bRet) || (1 != iSameCnt))
            {
                return false;
            }

            // MeasResultタグ内のAttributeタグの数を確認
            iSameCnt = 0;
            bRet = m_XmlBase.GetSameElement(DEF_PARAMETERS_PATH + "/MeasResult" + "/Attribute", ref iSameCnt);
            // Only one attribute may exist; any extra Attribute under MeasResult fails the call.
            if ((false == bRet) || (1 != iSameCnt))
            {
                return false;
            }

            // Modeを取得
            bRet = m_XmlBase.FindElementSelectNum(1, DEF_PARAMETERS_PATH + "/MeasResult" + "/Attribute", DEF_MeasResMode, ref strMeasResMode);
            if (false == bRet)
            {
                return false;
            }
            // True here, after the single lookup succeeded.
            return bRet;
        }

        /// <summary>
        /// LastParamConfigXMLファイルから汎用メジャー結果保持領域情報を設定する
        /// </summary>
        /// <param name="strSetValue"><br/>LastParamConfigXMLファイルに設定する汎用メジャー結果保持領域情報</param>
        /// <returns><br/>成功:True　失敗:False</returns>
        public bool SetMeasResMode(string strSetValue)
        {
            // 対象のXMLファイルを読み込む
            if (false == m_XmlBase.XmlDocLoad())
            {
                // No read happens first; after the load and both count checks, the single Mode
                // attribute is updated and saved.
                return false;
            }

            // MeasResultタグが単独で存在するか確認
            int iSameCnt = 0;
            if ((false == m_XmlBase.GetSameElement(DEF_PARAMETERS_PATH + "/MeasResult", ref iSameCnt)) || (1 != iSameCnt))
            {
                return false;
            }

            // MeasResultタグ内のAttributeタグが必要数作成されているか確認
            iSameCnt = 0;
            if ((false == m_XmlBase.GetSameElement(DEF_PARAMETERS_PATH + "/MeasResult" + "/Attribute", ref iSameCnt)) || (1 != iSameCnt))
            {
                return false;
            }

            // Modeを更新
            if (false == m_XmlBase.UpdateElementSelectNum(1, DEF_PARAMETERS_PATH + "/MeasResult" + "/Attribute", DEF_MeasResMode, strSetValue))
            {
                // The update targets the Attribute named Mode under MeasResult, and a failure
                // skips the save.
                return false;
            }

            // XMLファイルへ書き出し
            return m_XmlBase.XmlDocSave();
        }

        /// <summary>
        /// LastParamConfigXMLファイルから周波数基準器ロック情報を取得する
        /// </summary>
        /// <param name="strRefSignal"><br/>LastParamConfigXMLファイルから取得した周波数基準器ロック情報</param>
        /// <returns><br/>成功:True　失敗:False</returns>
        public bool GetRefSignal(ref string strRefSignal)
        {
            // Same single-attribute pattern for RefSignal, whose default in a fresh file is On.
            bool bRet = false;

            // 対象のXMLファイルを読み込む
            bRet = m_XmlBase.XmlDocLoad();
            if (false == bRet)
            {
                return false;
            }

            // RefSignalタグが単独で存在するか確認
            int iSameCnt = 0;
            bRet = m_XmlBase.GetSameElement(DEF_PARAMETERS_PATH + "/RefSignal", ref iSameCnt);
            if ((false == bRet) || (1 != iSameCnt))
            {
                return false;
            }

            // RefSignalタグ内のAttributeタグの数を確認
            iSameCnt = 0;
            bRet = m_XmlBase.GetSameElement(DEF_PARAMETERS_PATH + "/RefSignal" + "/Attribute", ref iSameCnt);
            // The count must be exactly one.
            if ((false == bRet) || (1 != iSameCnt))
            {
                return false;
            }

            // RefSignalを取得
            bRet = m_XmlBase.FindElementSelectNum(1, DEF_PARAMETERS_PATH + "/RefSignal" + "/Attribute", DEF_RefSignal, ref strRefSignal);
            if (false == bRet)
            {
                return false;
            }
            return bRet;
        }

        /// <summary>
        /// LastParamConfigXMLファイルから周波数基準器ロック情報を設定する
        /// </summary>
        /// <param name="strSetValue"><br/>LastParamConfigXMLファイルに設定する周波数基準器ロック情報</param>
        /// <returns><br/>成功:True　失敗:False</returns>
        public bool SetRefSignal(string strSetValue)
        {
            // 対象のXMLファイルを読み込む
            if (false == m_XmlBase.XmlDocLoad())
            {
                // Load, element count and attribute count are checked before the one update.
                return false;
            }

            // RefSignalタグが単独で存在するか確認
            int iSameCnt = 0;
            if ((false == m_XmlBase.GetSameElement(DEF_PARAMETERS_PATH + "/RefSignal", ref iSameCnt)) || (1 != iSameCnt))
            {
                return false;
            }

            // RefSignalタグ内のAttributeタグが必要数作成されているか確認
            iSameCnt = 0;
            if ((false == m_XmlBase.GetSameElement(DEF_PARAMETERS_PATH + "/RefSignal" + "/Attribute", ref iSameCnt)) || (1 != iSameCnt))
            {
                return false;
            }

            // RefSignalを更新
            if (false == m_XmlBase.UpdateElementSelectNum(1, DEF_PARAMETERS_PATH + "/RefSignal" + "/Attribute", DEF_RefSignal, strSetValue))
            {
                // A failed update returns false without reaching XmlDocSave.
                return false;
            }

            // XMLファイルへ書き出し
            return m_XmlBase.XmlDocSave();
        }

        /// <summary>
        /// LastParamConfigXMLファイルからファイル保存先情報を取得する
        /// </summary>
        /// <param name="stFilePlace"><br/>LastParamConfigXMLファイルから取得したファイル保存先情報</param>
        /// <returns><br/>成功:True　失敗:False</returns>
        public bool GetFilePlace(ref XML_FILEPLACE_ITEM stFilePlace)
        {
            // The largest group: seven location attributes read in the order CreateXmlFile wrote
            // them.
            bool bRet = false;

            // 対象のXMLファイルを読み込む
            bRet = m_XmlBase.XmlDocLoad();
            if (false == bRet)
            {
                return false;
            }

            // FilePlaceタグが単独で存在するか確認
            int iSameCnt = 0;
            bRet = m_XmlBase.GetSameElement(DEF_PARAMETERS_PATH + "/FilePlace", ref iSameCnt);
            if ((false == bRet) || (1 != iSameCnt))
            {
                return false;
            }

            // FilePlaceタグ内のAttributeタグの数を確認
            iSameCnt = 0;
            bRet = m_XmlBase.GetSameElement(DEF_PARAMETERS_PATH + "/FilePlace" + "/Attribute", ref iSameCnt);
            // Seven attributes are required, matching CreateXmlFile; six or eight fail before any
            // value is read.
            if ((false == bRet) || (7 != iSameCnt))
            {
                return false;
            }

            // Installを取得
            bRet = m_XmlBase.FindElementSelectNum(1, DEF_PARAMETERS_PATH + "/FilePlace" + "/Attribute", DEF_Install, ref stFilePlace.strInstallValue);
            // Values are returned as stored, including the trailing backslash CreateXmlFile
            // appends to each default.
            if (false == bRet)
            {
                return false;
            }

            // Saveを取得
            bRet = m_XmlBase.FindElementSelectNum(1, DEF_PARAMETERS_PATH + "/FilePlace" + "/Attribute", DEF_Save, ref stFilePlace.strSaveValue);
            if (false == bRet)
            {
                return false;
            }

            // Copyを取得
            bRet = m_XmlBase.FindElementSelectNum(1, DEF_PARAMETERS_PATH + "/FilePlace" + "/Attribute", DEF_Copy, ref stFilePlace.strCopyValue);
            if (false == bRet)
            {
                return false;
            }

            // Traceを取得
            bRet = m_XmlBase.FindElementSelectNum(1, DEF_PARAMETERS_PATH + "/FilePlace" + "/Attribute", DEF_Trace, ref stFilePlace.strTraceValue);
            if (false == bRet)
            {
                return false;
            }

            // 実形IQデータを取得
            bRet = m_XmlBase.FindElementSelectNum(1, DEF_PARAMETERS_PATH + "/FilePlace" + "/Attribute", DEF_Degitizer, ref stFilePlace.strDegitizerValue);
            // Degitizer is the Name searched for, spelled exactly as CreateXmlFile writes it.
            if (false == bRet)
            {
                return false;
            }

            // SGWAVEデータを取得
            bRet = m_XmlBase.FindElementSelectNum(1, DEF_PARAMETERS_PATH + "/FilePlace" + "/Attribute", DEF_SGWave, ref stFilePlace.strSGWaveValue);
            if (false == bRet)
            {
                return false;
            }

            // 補正を取得
            bRet = m_XmlBase.FindElementSelectNum(1, DEF_PARAMETERS_PATH + "/FilePlace" + "/Attribute", DEF_Correction, ref stFilePlace.strCorrectionValue);
            if (false == bRet)
            {
                return false;
            }

            // True only after all seven lookups succeeded.
            return bRet;
        }

        /// <summary>
        /// LastParamConfigXMLファイルからファイル保存先情報を設定する
        /// </summary>
        /// <param name="stFilePlace"><br/>LastParamConfigXMLファイルに設定するファイル保存先情報</param>
        /// <returns><br/>成功:True　失敗:False</returns>
        public bool SetFilePlace(XML_FILEPLACE_ITEM stFilePlace)
        {
            // 対象のXMLファイルを読み込む
            if (false == m_XmlBase.XmlDocLoad())
            {
                // Values are written exactly as given, so a path passed without a trailing
                // backslash is stored without one, unlike the defaults.
                return false;
            }

            // FilePlaceタグが単独で存在するか確認
            int iSameCnt = 0;
            if ((false == m_XmlBase.GetSameElement(DEF_PARAMETERS_PATH + "/FilePlace", ref iSameCnt)) || (1 != iSameCnt))
            {
                return false;
            }

            // FilePlaceタグ内のAttributeタグの数を確認
            iSameCnt = 0;
            if ((false == m_XmlBase.GetSameElement(DEF_PARAMETERS_PATH + "/FilePlace" + "/Attribute", ref iSameCnt)) || (7 != iSameCnt))
            {
                // Both the single FilePlace element and the count of seven are checked before any
                // update, so a file with another layout is left as it was.
                return false;
            }

            // Installを更新
            if (false == m_XmlBase.UpdateElementSelectNum(1, DEF_PARAMETERS_PATH + "/FilePlace" + "/Attribute", DEF_Install, stFilePlace.strInstallValue))
            {
                // Updates stop at the first failure, and the save at the end is then skipped.
                return false;
            }

            // Saveを更新
            if (false == m_XmlBase.UpdateElementSelectNum(1, DEF_PARAMETERS_PATH + "/FilePlace" + "/Attribute", DEF_Save, stFilePlace.strSaveValue))
            {
                return false;
            }

            // Copyを更新
            if (false == m_XmlBase.UpdateElementSelectNum(1, DEF_PARAMETERS_PATH + "/FilePlace" + "/Attribute", DEF_Copy, stFilePlace.strCopyValue))
            {
                return false;
            }

            // Traceを更新
            if (false == m_XmlBase.UpdateElementSelectNum(1, DEF_PARAMETERS_PATH + "/FilePlace" + "/Attribute", DEF_Trace, stFilePlace.strTraceValue))
            {
                return false;
            }

            // Degitizerを更新
            if (false == m_XmlBase.UpdateElementSelectNum(1, DEF_PARAMETERS_PATH + "/FilePlace" + "/Attribute", DEF_Degitizer, stFilePlace.strDegitizerValue))
            {
                return false;
            }

            // SGWaveを更新
            if (false == m_XmlBase.UpdateElementSelectNum(1, DEF_PARAMETERS_PATH + "/FilePlace" + "/Attribute", DEF_SGWave, stFilePlace.strSGWaveValue))
            {
                return false;
            }

            // Correctionを更新
            if (false == m_XmlBase.UpdateElementSelectNum(1, DEF_PARAMETERS_PATH + "/FilePlace" + "/Attribute", DEF_Correction, stFilePlace.strCorrectionValue))
            {
                return false;
            }

            // XMLファイルへ書き出し
            return m_XmlBase.XmlDocSave();
        }

        #endregion
    }
}
