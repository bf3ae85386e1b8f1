/*
 * Prepares and writes the version-information XML file in a fixed directory. The constructor
 * creates that directory if it is missing, passes the full file path to base-class setup, and then
 * keeps the XML input/output object that the base class returns. CreateXmlFile builds the whole
 * document as a list of text lines and hands the list to that object, so it depends on the
 * constructor having succeeded first.
 */
using System;
using System.Collections;
using System.IO;

namespace AppMainPlatform.ConfigXml
{
    /// <summary>
    /// バージョン情報ファイル(Version.xml)クラス
    /// </summary>
    public class VersionXml : VersionBase
    {
        #region 定数宣言
        /// <summary>
        /// Fixed target folder; the constructor appends the platform directory separator and the
        /// file name below to form the full path.
        /// </summary>
        private const String DEF_VERINFO_FILE_PATH = @"C:\Program Files\Rendalor Corporation\Signal Analyzer\LastParameter\Application Manager and Config\version";
        private const String DEF_VERINFO_FILE_NAME = "version.xml";

        #endregion

        #region メンバ変数宣言

        /// <summary>
        /// Stays null if construction failed; CreateXmlFile checks for that before writing.
        /// </summary>
        private ConfigXML m_XmlBase;        // XMLの基底クラス(XMLの入出力クラス)

        #endregion

        #region プロパティ定義

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public VersionXml()
        {
            // Exceptions are swallowed so constructing never throws; a failure before GetXmlBase
            // returns leaves m_XmlBase unset.
            try
            {
                if (!Directory.Exists(DEF_VERINFO_FILE_PATH))
                {
                    // CreateDirectory also creates any missing parent folders, so one call covers
                    // the whole path.
                    Directory.CreateDirectory(DEF_VERINFO_FILE_PATH);
                }

                // XMLファイル名(フルパス)を作成
                SetXmlFileNameBase(DEF_VERINFO_FILE_PATH + Path.DirectorySeparatorChar + DEF_VERINFO_FILE_NAME);
                // XMLの基底クラスを取得
                m_XmlBase = GetXmlBase();
            }
            catch
            {
            }
        }
        #endregion

        #region メソッド

        #region パブリック メソッド

        #region CreateXmlFile
        /// <summary>
        /// XMLファイル作成ファンクション
        /// </summary>
        /// <param name="strFileVersin">XML Version</param>
        /// <returns>生成結果(true: XMLを生成、false: XMLを生成しない)</returns>
        public override Boolean CreateXmlFile(String strFileVersin)
        {
            // Each entry is one line of the output file, and the order of the Add calls is the
            // order of the lines in the file.
            ArrayList alList = new ArrayList();

            // ヘッダー
            alList.Add("<?xml version='1.0' encoding='utf-8'?>");
            alList.Add("<!-- Configuration Vesion Information -->");
            alList.Add("<SignalAnalyzerProject>");
            alList.Add("<ProjectDefine>");
            alList.Add("<Attribute Name='Type' Value='Application' />");
            alList.Add("<Attribute Name='Name' Value='Configuration' />");
            // The caller's version string is the only variable part; for example, "1.00" produces
            // Value='1.00'.
            alList.Add("<Attribute Name='File Version' Value='" + strFileVersin + "' />");
            alList.Add("</ProjectDefine>");

            alList.Add("<VersionInformation>");

            // Software Versionのルート
            alList.Add("<SoftwareVersionRoot>");
            alList.Add("</SoftwareVersionRoot>");

            // Hardware Versionのルート
            alList.Add("<HardwareVersionRoot>");
            alList.Add("</HardwareVersionRoot>");

            // Driver Versionのルート
            alList.Add("<DriverVersionRoot>");
            alList.Add("</DriverVersionRoot>");

            // Other Installed Software Versionのルート
            alList.Add("<OtherInstalledSoftwareVersionRoot>");
            alList.Add("</OtherInstalledSoftwareVersionRoot>");

            alList.Add("</VersionInformation>");
            alList.Add("</SignalAnalyzerProject>");

            // The file gets only the header, the ProjectDefine attributes and four empty version
            // roots. The result is whatever m_XmlBase.CreateXmlFile reports, or false when the
            // constructor could not set m_XmlBase.
            if (m_XmlBase == null)
            {
                return false;
            }
            // Writing the file is left to the XML object set up by the constructor.
            return m_XmlBase.CreateXmlFile(alList);
        }
        #endregion

        #endregion

        #endregion
    }
}
