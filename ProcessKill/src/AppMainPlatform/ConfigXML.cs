/*
 * Wraps one XML file on disk. A constructor fixes the file's directory and name, XmlDocLoad reads
 * the file into an in-memory XmlDataDocument, XPath-keyed methods query and edit that tree, and
 * XmlDocSave or XmlDocSaveBackToMaster write it back and discard it. Every method that runs an
 * XPath query first checks that the combined path is non-empty and that a tree is loaded, so calls
 * made before a successful construction and load return false or an empty result. A save drops the
 * loaded tree, so further edits need another XmlDocLoad. AddComment, GetComment, GetXmlList and
 * xsltConver read the file on disk rather than the tree, and CreateXmlFile writes a new file from
 * string parts. The file and tree methods catch their exceptions and report them as false or an
 * empty result instead of throwing.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using System.Xml.Xsl;

namespace AppMainPlatform
{
    /// <summary> XML Control.
    /// </summary>
    public class ConfigXML
    {
        private const String DEF_DisplayName        = "DisplayName";
        private const String DEF_DisplayVersion     = "DisplayVersion";
        /// <summary>
        /// Name and Value are the attribute pair that FindElementSelectNum, GetElementDataList,
        /// FindElementAttributeSelectNum, UpdateElementSelectNum, UpdateElementAttribute and
        /// IsElementDataMatch treat as one entry: Name selects the element and Value carries its
        /// data.
        /// </summary>
        private const String DEF_Name               = "Name";
        private const String DEF_Value              = "Value";
        /// <summary>
        /// Line break that AddComment searches for to find where a line starts, so comment
        /// insertion locates line starts only in files that use CRLF line ends.
        /// </summary>
        private const String DEF_CrLf               = "\r\n";
        /// <summary>
        /// Once SetFilePath succeeds this always ends in a path separator. It stays empty when the
        /// directory was not found.
        /// </summary>
        String          m_XmlFilePath;      // XMLファイルパス
        String          m_XmlFileName;      // XMLファイル名
        /// <summary>
        /// Directory plus file name. An empty value marks the object as unconfigured, and the tree
        /// and file-text methods check for that before doing any work.
        /// </summary>
        String          m_XmlPathFileName;  // XMLファイルパス名
        /// <summary>
        /// Null until XmlDocLoad runs, and set back to null by each successful save, so a tree is
        /// only available between a load and the next save.
        /// </summary>
        XmlDataDocument m_doc;              // XMLデータ

        /// <summary> XMLファイルパスを設定。
        /// </summary>
        /// <param name="strXmlFilePath">: XMLファイルパス</param>
        public ConfigXML(String strXmlFilePath, String strXmlFileName)
        {
            // Nothing here throws to the caller. If the directory does not exist or the name is
            // empty, SetFilePath leaves the path fields empty, and later methods see the empty
            // combined path and return false. The file is not read here, so XmlDocLoad must be
            // called next.
            try
            {
                // パラメータ初期化
                m_XmlFilePath       = "";
                m_XmlFileName       = "";
                m_XmlPathFileName   = "";
                m_doc               = null;
                // ファイルパスを設定
                bool bRet = SetFilePath(strXmlFilePath,strXmlFileName);
                // m_doc is already null at this point, so a failed SetFilePath changes nothing
                // further. The caller can detect the failure because GetPathFileName returns
                // false.
                if (!bRet)
                {
                    m_doc = null;
                }
            }
            catch (XmlException exc)
            {
                m_doc = null;
                exc.ToString();
            }
            catch
            {
                m_doc = null;
            }
        }
        /// <summary> XMLFILE名を設定。
        /// </summary>
        /// <param name="strFileName">: XMLFILE名</param>
        public ConfigXML(String strFileName)
        {
            try
            {
                // The argument must include a directory part. "C:\cfg\a.xml" splits into "C:\cfg"
                // and "a.xml", but for a bare "a.xml" GetDirectoryName returns an empty string,
                // Directory.Exists fails, and the object stays unconfigured.
                String strDirectoryName = Path.GetDirectoryName(strFileName);
                String strFileNameFromFile = Path.GetFileName(strFileName);
                // パラメータ初期化
                m_XmlFilePath       = "";
                m_XmlFileName       = "";
                m_XmlPathFileName   = "";
                m_doc               = null;
                // ファイルパスを設定
                bool bRet = SetFilePath(strDirectoryName, strFileNameFromFile);
                if (!bRet)
                {
                    m_doc = null;
                }
            }
            catch (XmlException exc)
            {
                m_doc = null;
                exc.ToString();
            }
            catch
            {
                m_doc = null;
            }
        }

        /// <summary> replace XML element
        /// </summary>
        /// <param name="strXmlElement">: string</param>
        /// <returns>str</returns>
        private String ConverDocElement(String strXmlElement)
        {
            // Returns the text after the last '/' of an XPath key; callers use it as the element
            // name when the key matches nothing. For "/Config/Items/Item" the last slash is at
            // index 13, so the result is Substring(14, 4) = "Item".
            int iCurrent = strXmlElement.Length;
            int iLast  = strXmlElement.LastIndexOf("/", iCurrent - 1, iCurrent);
            // A key with no '/' keeps this empty. A key ending in '/' gives Substring(Length, 0),
            // which is also empty. Callers treat an empty result as failure and return false.
            String strRetElement ="";
            if(iLast != -1)
            {
                strRetElement = strXmlElement.Substring(iLast + 1 , iCurrent - iLast -1);
            }
            return strRetElement;
        }

        /// <summary> XMLファイルパスを設定
        /// </summary>
        /// <param name="strXmlFilePath">: XMLファイルパス</param>
        /// <returns>bool</returns>
        private bool SetFilePath(String strXmlFilePath, String strXmlFileName)
        {
            // Succeeds only when the directory exists and the file name is non-empty. The file
            // itself need not exist yet, which lets CreateXmlFile write a new one at this path.
            bool bRet = false;

            // ディレクトリ存在チェック
            if (Directory.Exists(strXmlFilePath))
            {
                // The name is stored only after the directory check passes. An empty name
                // therefore leaves m_XmlFileName empty and the combined path unset, and the method
                // returns false.
                m_XmlFileName = strXmlFileName;
                if( strXmlFileName.Length > 0 )
                {
                    // ディレクトリパスを設定
                    if (!strXmlFilePath.EndsWith(@"\"))
                    {
                        // A separator is added only when the path lacks a trailing backslash.
                        // "C:\cfg" and "C:\cfg\" both become "C:\cfg\", so the combined path is
                        // "C:\cfg\a.xml" either way.
                        m_XmlFilePath = strXmlFilePath + Path.DirectorySeparatorChar;
                    }
                    else
                    {
                        m_XmlFilePath = strXmlFilePath;
                    }

                    // ファイルパスを設定
                    m_XmlPathFileName = m_XmlFilePath + m_XmlFileName;
                    bRet = true;
                }
                else
                {
                    bRet = false;
                }
            }
            else
            {
                bRet = false;
            }
            return bRet;
        }

        /// <summary> XMLファイルパスを取得
        /// </summary>
        /// <param name="strXmlFilePath">: XMLファイルパス</param>
        /// <returns>bool</returns>
        public bool GetFilePath(ref String strXmlFilePath)
        {
            // Hands out the directory with its trailing separator. It gives false and an empty
            // string when construction did not set a path.
            bool bRet = false;
            if (m_XmlFilePath.Length > 0)
            {
                strXmlFilePath = m_XmlFilePath;
                bRet = true;
            }
            else
            {
                strXmlFilePath = "";
                bRet = false;
            }
            return bRet;
        }

        /// <summary> XMLファイル名を取得
        /// </summary>
        /// <param name="strXmlFileName">: XMLファイル名</param>
        /// <returns>bool</returns>
        public bool GetFileName(ref String strXmlFileName)
        {
            bool bRet = false;
            // False means either the directory was missing or the name was empty, since the name
            // is only stored after the directory check.
            if (m_XmlFileName.Length > 0)
            {
                strXmlFileName = m_XmlFileName;
                bRet = true;
            }
            else
            {
                strXmlFileName = "";
                bRet = false;
            }
            return bRet;
        }

        /// <summary> XMLファイルのフルパス名を取得
        /// </summary>
        /// <param name="strXmlPathFileName">: XMLファイルのフルパス名</param>
        /// <returns>bool</returns>
        public bool GetPathFileName(ref String strXmlPathFileName)
        {
            bool bRet = false;

            // This combined path is what XmlDocLoad, both saves, CreateXmlFile and xsltConver use,
            // so false here means none of them can work.
            if (m_XmlPathFileName.Length > 0)
            {
                strXmlPathFileName = m_XmlPathFileName;
                bRet = true;
            }
            else
            {
                strXmlPathFileName = "";
                bRet = false;
            }
            return bRet;
        }

        /// <summary> XMLファイルを読み込む
        /// </summary>
        /// <returns>読み込み成功:true 失敗:false</returns>
        public bool XmlDocLoad()
        {
            bool bRet = false;
            try
            {
                // Without a configured path the tree is made empty rather than left null, but the
                // call still reports failure. Every query still refuses work because of the path
                // check.
                if (m_XmlPathFileName.Length == 0)
                {
                    if (m_doc != null)
                    {
                        m_doc.RemoveAll();
                    }
                    else
                    {
                        m_doc = new XmlDataDocument();
                    }
                    return false;
                }

                // The fresh document is assigned before Load runs. If Load throws something other
                // than XmlException, such as a missing file, m_doc stays a non-null empty tree. An
                // XmlException instead resets m_doc to null in the handler below.
                if (m_doc == null)
                {
                    m_doc = new XmlDataDocument();
                    // With XmlResolver cleared, the loader does not fetch external DTDs or
                    // entities referenced by the file.
                    m_doc.XmlResolver = null;
                    m_doc.Load(m_XmlPathFileName);
                    bRet = true;
                }
                else
                {
                    // An existing tree is cleared and reloaded in place, which discards any
                    // unsaved edits made to it since the last load.
                    m_doc.RemoveAll();
                    m_doc.XmlResolver = null;
                    m_doc.Load(m_XmlPathFileName);
                    bRet = true;
                }
                return bRet;
            }
            catch (XmlException exc)
            {
                m_doc = null;
                exc.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary> XMLファイルを保存
        /// </summary>
        public bool XmlDocSave()
        {
            // Writes the tree back to the same file and then discards it, so a further edit needs
            // XmlDocLoad first. With no tree loaded, nothing is written and false is returned.
            try
            {
                if (m_doc != null)
                {
                    m_doc.Save(m_XmlPathFileName);
                    m_doc.RemoveAll();
                    m_doc = null;
                    return true;
                }
                return false;
            }
            catch (XmlException exc)
            {
                // After an XmlException the tree is dropped as well, so its unsaved content is
                // gone.
                m_doc = null;
                exc.ToString();
                return false;
            }
            catch
            {
                // Other failures keep m_doc, so the save can be tried again. An empty path makes
                // Save throw an argument error, and an I/O problem such as a locked file also
                // lands here.
                return false;
            }
        }

        /// <summary>
        /// Optional path of an intermediate copy. While it is null, XmlDocSaveBackToMaster does
        /// exactly what XmlDocSave does.
        /// </summary>
        public String XmlPathBackupFileName
        {
            get { return m_XmlPathBackupFileName; }
            set { m_XmlPathBackupFileName = value; }
        }
        private String m_XmlPathBackupFileName = null;
         
        /// <summary> XMLファイルをSAVE時にバックアップにしているなら
        ///            バックアップSAVE時にマスターファイルにコピー。
        ///           ※以下わかりにくいので
        ///           SAVE時にバックアップファイルに書き込み、バックアップ
        ///           ファイルをマスターファイルへコピー。
        ///           
        /// </summary>
        public bool XmlDocSaveBackToMaster()
        {
            // With no backup path set, this is a plain save to the master file.
            if (m_XmlPathBackupFileName == null ) 
            {
                return XmlDocSave();
            }

            try
            {
                if (m_doc != null)
                {
                    // The tree is written to the backup path and discarded before the master is
                    // touched. The master's attributes are then reset to Normal so a read-only
                    // file can be deleted, it is deleted, and the backup is copied in its place;
                    // File.Copy without overwrite needs the master to be gone first.
                    m_doc.Save(m_XmlPathBackupFileName);
                    m_doc.RemoveAll();
                    m_doc = null;

                    // ファイル存在チェック
                    if (File.Exists(m_XmlPathFileName))
                    {
                        // ファイル情報を取得
                        FileInfo cCnfFile = new FileInfo(m_XmlPathFileName);

                        // ファイル属性を標準に変更
                        cCnfFile.Attributes = FileAttributes.Normal;

                        // コンフィグファイルを削除
                        cCnfFile.Delete();
                    }

                    // コンフィグファイルをコピー
                    File.Copy(m_XmlPathBackupFileName, m_XmlPathFileName);
                }
            }
            catch (XmlException exc)
            {
                m_doc = null;
                exc.ToString();
                return false;
            }
            catch
            {
                return false;
            }
            // This is reached with true even when no tree was loaded and nothing was written.
            return true;
        }

        /// <summary> XMLファイル作成
        /// </summary>
        /// <param name="ArrayFileParts">XMLファイル部分Array</param>
        /// <returns>処理結果</returns>
        public bool CreateXmlFile(ArrayList ArrayFileParts)
        {
            // Builds a whole file from string fragments joined in list order. For example,
            // "<Root>", "<Item/>" and "</Root>" give "<Root><Item/></Root>". The joined text must
            // form one well-formed document, or LoadXml throws and false is returned.
            try
            {
                if ( ArrayFileParts.Count == 0 )
                {
                    return false;
                }

                // A separate document is used, so m_doc is unchanged. XmlDocLoad must read the new
                // file before the tree methods can see it.
                XmlDataDocument xmlDoc = new XmlDataDocument();
                xmlDoc.XmlResolver = null;
                String _s = "";
                for (int i = 0; i < ArrayFileParts.Count; i++)
                {
                    // Items are joined by string concatenation. Non-string items contribute their
                    // ToString text, and null items contribute nothing.
                    _s += ArrayFileParts[i];
                }
                xmlDoc.LoadXml(_s);
                // Any existing file at the configured path is overwritten. With no path
                // configured, Save throws and the method returns false.
                xmlDoc.Save(m_XmlPathFileName);
                return true;
            }
            catch (XmlException exc)
            {
                exc.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary> XMLエレメント追加
        /// </summary>
        /// <param name="strXmlElement">追加Element</param>
        /// <returns>処理結果</returns>
        public bool SetElement(String strXmlElement)
        {
            // Ensures an element exists. When the XPath key already matches any node, nothing
            // changes and true is returned.
            if ( m_XmlPathFileName.Length == 0 )
            {
                return false;
            }
            if ( m_doc == null )
            {
                return false;
            }
            try
            {
                
                // 指定ノードの検索
                System.Xml.XPath.XPathNavigator nav = m_doc.CreateNavigator();
                System.Xml.XPath.XPathNodeIterator iter = nav.Select(strXmlElement);
                
                bool bExist = false;
            
                // ノードを探し最初のノードに値追加
                while (iter.MoveNext())
                {
                    bExist = true;
                    break;
                }
                // With no match, only the key's last step is created, directly under the root
                // element, whatever parent the key names: "/Config/Opt/Mode" adds <Mode/> to the
                // root, not to Opt. A last step carrying a predicate, such as "Item[@Name='A']",
                // is not a valid element name, so CreateElement throws and false is returned.
                if (!bExist)
                {
                    String strElement = ConverDocElement(strXmlElement);
                    if(strElement.Length>0){
                        XmlElement el = m_doc.CreateElement(strElement);
                        // An empty document has no root element, so this line throws and the
                        // method reports false.
                        m_doc.DocumentElement.AppendChild(el);
                    }else{
                        return false;
                    }
                }

                return true;
            }
            catch (XmlException exc)
            {
                exc.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary> エレメント件数の取得
        /// </summary>
        /// <param name="strElementKey">指定エレメント</param>
        /// <param name="iCount">指定エレメント件数</param>
        /// <returns>処理結果</returns>
        public bool GetSameElement( String strElementKey, ref int iCount )
        {
            // iCount is -1 whenever false is returned, whether from the guards or from an invalid
            // XPath key, so a failure can be told apart from a real count of zero.
            iCount = -1;
            if ( m_XmlPathFileName.Length == 0 )
            {
                return false;
            }
            if ( m_doc == null )
            {
                return false;
            }
            try
            {
                // 指定ノードの検索
                System.Xml.XPath.XPathNavigator nav = m_doc.CreateNavigator();
                System.Xml.XPath.XPathNodeIterator iter = nav.Select(strElementKey);

                // Count gives the total number of nodes the key selects, of any node type, not
                // just elements.
                iCount = iter.Count;

                return true;
            }
            catch (XmlException exc)
            {
                exc.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary> 指定順番の子ノードにエレメント追加
        /// </summary>
        /// <param name="iNum">指定番目に</param>
        /// <param name="strElementKey">追加先親エレメント</param>
        /// <param name="strAddElement">追加エレメント</param>
        /// <returns>処理結果</returns>
        public bool SetChildElementSelectNum(int iNum, String strElementKey, String strAddElement)
        {
            if ( m_XmlPathFileName.Length == 0 )
            {
                return false;
            }

            // XMLDOM未作成の場合
            if (m_doc == null)
            {
                return false;
            }

            try
            {
                // 指定ノードの検索
                System.Xml.XPath.XPathNavigator nav = m_doc.CreateNavigator();
                System.Xml.XPath.XPathNodeIterator iter = nav.Select(strElementKey);
                // iNum counts matches from 1. The loop decrements once per match and acts when the
                // counter reaches zero, so iNum 2 over three matches picks the second. Zero or a
                // negative iNum never reaches zero and goes to the fallback below.
                int iNumWork = iNum;
                bool bExist = false;
            
                // ノードを探し最初のノードに値追加
                while (iter.MoveNext())
                {
                    iNumWork--;
                    if ( iNumWork == 0 )
                    {
                        // The matched node is cast to XmlElement. A key that selects attributes or
                        // text nodes makes the cast throw, and the method returns false.
                        XmlElement el = (XmlElement)iter.Current.UnderlyingObject;
                        el.AppendChild(m_doc.CreateElement( strAddElement ));
                        bExist = true;
                        break;
                    }
                }
                // If the iNum-th parent does not exist, an element named after the key's
                // last step is added under the root, and strAddElement is added under it.
                if (!bExist)
                {
                    String strElement = ConverDocElement(strElementKey);
                    if(strElement.Length>0){
                        XmlElement el = m_doc.CreateElement(strElement);
                        m_doc.DocumentElement.AppendChild(el);
                        el.AppendChild(m_doc.CreateElement( strAddElement ));
                    }else{
                        return false;
                    }
                }

                return true;
            }
            catch (XmlException exc)
            {
                exc.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary> 子ノードにエレメント追加
        /// </summary>
        /// <param name="strElementKey">検索要素</param>
        /// <param name="strAttributeKey">検索属性</param>
        /// <param name="strAttributeValue">検索属性値</param>
        /// <param name="strAddElement">追加エレメント</param>
        /// <returns>処理結果</returns>
        public bool SetChildElement(String strElementKey, String strAttributeKey,String strAttributeValue, 
                                    String strAddElement)
        {
            if ( m_XmlPathFileName.Length == 0 )
            {
                return false;
            }

            // XMLDOM未作成の場合
            if (m_doc == null)
            {
                return false;
            }

            try
            {
                // 指定ノードの検索
                System.Xml.XPath.XPathNavigator nav = m_doc.CreateNavigator();
                System.Xml.XPath.XPathNodeIterator iter = nav.Select(strElementKey);

                bool bExist = false;
            
                // ノードを探し最初のノードに値追加
                while (iter.MoveNext())
                {
                    // GetAttribute yields an empty string for a missing attribute, so passing ""
                    // as strAttributeValue matches the first element that lacks it. The comparison
                    // is ordinal and case-sensitive, and only the first matching element gets the
                    // new child.
                    XmlElement el = (XmlElement)iter.Current.UnderlyingObject;
                    // 属性値列挙
                    if( el.GetAttribute(strAttributeKey).Equals(strAttributeValue))
                    {
                        el.AppendChild(m_doc.CreateElement( strAddElement ));
                        bExist = true;
                        break;
                    }
                }
                // If no match has the attribute value, an element named after the key's last
                // step, carrying that attribute value, is added under the root, and strAddElement
                // is added under it.
                if (!bExist)
                {
                    String strElement = ConverDocElement(strElementKey);
                    if(strElement.Length>0){
                        XmlElement el = m_doc.CreateElement(strElement);
                        el.SetAttribute(strAttributeKey, strAttributeValue);
                        m_doc.DocumentElement.AppendChild(el);
                        el.AppendChild(m_doc.CreateElement( strAddElement ));
                    }else{
                        return false;
                    }
                }

                return true;
            }
            catch (XmlException exc)
            {
                exc.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary> 指定属性値の属性を列挙
        /// </summary>
        /// <param name="strElementKey">エレメント</param>
        /// <param name="strAttributeKey">属性</param>
        /// <returns>処理結果(属性がない場合はデータ数=0)</returns>
        public ArrayList FindElement(String strElementKey, String strAttributeKey)
        {
            // Lists the given attribute's values across all matches in document order. Elements
            // where the attribute is missing or empty are skipped, and duplicate values are kept.
            ArrayList arrData = new ArrayList();

            if ( m_XmlPathFileName.Length == 0 )
            {
                return arrData;
            }

            // XMLDOM未作成の場合
            if (m_doc == null)
            {
                return arrData;
            }

            try
            {
                // 指定ノードの検索
                System.Xml.XPath.XPathNavigator nav = m_doc.CreateNavigator();
                System.Xml.XPath.XPathNodeIterator iter = nav.Select(strElementKey);

                // ノードを探し最初のノードに値を設定
                while (iter.MoveNext())
                {
                    XmlElement el = (XmlElement)iter.Current.UnderlyingObject;
                    // 属性値列挙
                    String strValue = el.GetAttribute(strAttributeKey);
                    if(strValue.Length>0)
                        arrData.Add(strValue);
                }
            
                return arrData;

            }
            catch (XmlException exc)
            {
                exc.ToString();
                // On failure the partial list is cleared. An empty result therefore means either
                // no values were found or an error occurred, and the two look the same to the
                // caller.
                arrData.Clear();
                return arrData;
            }
            catch
            {
                arrData.Clear();
                return arrData;
            }
        }

        /// <summary> XMLエレメント検索(取得値のfindは'）
        /// </summary>
        /// <param name="iNum">指定番目</param>
        /// <param name="strElementKey">検索</param>
        /// <param name="strAttributeValue">属性値条件</param>
        /// <param name="strValue">存在時の値(属性値ではない)</param>
        /// <returns>処理結果</returns>
        public bool FindElementSelectNum(int iNum, String strElementKey, String strAttributeValue,ref String strValue)
        {
            if ( m_XmlPathFileName.Length == 0 )
            {
                return false;
            }

            // 木構造未作成の場合
            if (m_doc == null)
            {
                return false;
            }

            try
            {
                // 指定ノードの検索
                System.Xml.XPath.XPathNavigator nav = m_doc.CreateNavigator();
                System.Xml.XPath.XPathNodeIterator iter = nav.Select(strElementKey);
                // strValue is cleared only once the guards pass, so an early false return leaves
                // the caller's variable untouched.
                strValue = "";
                // Only elements whose Name equals strAttributeValue are counted. With matches
                // Name="A", Name="B", Name="A" and iNum 2, the third element is picked and its
                // Value returned. If that element has no Value attribute, the result is "" with
                // true.
                int iNumWork = iNum;

                // ノードを探し最初のノードに値を設定
                while (iter.MoveNext())
                {
                    XmlElement el = (XmlElement)iter.Current.UnderlyingObject;
                    if(el.GetAttribute(DEF_Name).Equals(strAttributeValue))
                    {
                        iNumWork--;
                        if(iNumWork == 0)
                        {
                            strValue = el.GetAttribute(DEF_Value);
                            return true;
                        }
                    }
                }
            
                // Fewer than iNum qualifying elements give false, with strValue left empty.
                return false;

            }
            catch (XmlException exc)
            {
                exc.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary> XMLエレメント検索　データリストを作る
        /// </summary>
        /// <param name="strElementKey">検索</param>
        /// <param name="xmlStruct">取得データリスト</param>
        /// <returns>処理結果</returns>
        public bool GetElementDataList(String strElementKey,  out XmlDataInfo xmlStruct)
        {
            // xmlStruct is always a fresh object, even on an early false return, so callers never
            // get a null out value.
            xmlStruct = new XmlDataInfo();

            if ( m_XmlPathFileName.Length == 0 )
            {
                return false;
            }

            // 木構造未作成の場合
            if (m_doc == null)
            {
                return false;
            }

            try
            {
                // 指定ノードの検索
                System.Xml.XPath.XPathNavigator nav = m_doc.CreateNavigator();
                System.Xml.XPath.XPathNodeIterator iter = nav.Select(strElementKey);

                // ノードを探し最初のノードに値を設定
                while (iter.MoveNext())
                {
                    XmlElement el = (XmlElement)iter.Current.UnderlyingObject;
                    // Each matched element passes its Name and Value attributes to Add in document
                    // order, with missing ones as empty strings. An error part-way through returns
                    // false after the earlier Add calls have already been made on xmlStruct.
                    xmlStruct.Add(el.GetAttribute(DEF_Name),el.GetAttribute(DEF_Value));
                }
            
            }
            catch (XmlException exc)
            {
                exc.ToString();
                return false;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary> XMLエレメント検索　データリストを作る
        ///                            指定Key
        /// </summary>
        /// <param name="strElementKey">検索</param>
        /// <param name="strKeyName">指定Key</param>
        /// <param name="xmlStruct">取得データリスト</param>
        /// <returns>処理結果</returns>
        public bool GetElementDataListFromKeyName(String strElementKey, String strKeyName, out XmlDataInfo xmlStruct)
        {
            xmlStruct = new XmlDataInfo();

            if ( m_XmlPathFileName.Length == 0 )
            {
                return false;
            }

            // 木構造未作成の場合
            if (m_doc == null)
            {
                return false;
            }

            try
            {
                // 指定ノードの検索
                System.Xml.XPath.XPathNavigator nav = m_doc.CreateNavigator();
                System.Xml.XPath.XPathNodeIterator iter = nav.Select(strElementKey);

                // ノードを探し最初のノードに値を設定
                while (iter.MoveNext())
                {
                    XmlElement el = (XmlElement)iter.Current.UnderlyingObject;
                    // Unlike GetElementDataList, the same strKeyName is passed as the key for
                    // every match. It is paired with that element's own value of the attribute,
                    // which is empty when the attribute is absent.
                    xmlStruct.Add(strKeyName,el.GetAttribute(strKeyName));
                }
            
            }
            catch (XmlException exc)
            {
                exc.ToString();
                return false;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary> XMLエレメントの属性検索
        /// </summary>
        /// <param name="iNum">指定番目</param>
        /// <param name="strElementKey">検索</param>
        /// <param name="strAttributeValue">検索属性</param>
        /// <param name="strValue">存在時の値</param>
        /// <returns>処理結果</returns>
        public bool FindElementAttributeSelectNum(int iNum, String strElementKey, String strAttributeValue,ref String strValue)
        {
            if ( m_XmlPathFileName.Length == 0 )
            {
                return false;
            }

            // 木構造未作成の場合
            if (m_doc == null)
            {
                return false;
            }

            try
            {
                // 指定ノードの検索
                System.Xml.XPath.XPathNavigator nav = m_doc.CreateNavigator();
                System.Xml.XPath.XPathNodeIterator iter = nav.Select(strElementKey);
                // As in FindElementSelectNum, an early false return leaves strValue as the caller
                // set it, while a completed search that finds nothing leaves it empty.
                strValue = "";
                int iNumWork = iNum;

                // ノードを探し最初のノードに値を設定
                while (iter.MoveNext())
                {
                    XmlElement el = (XmlElement)iter.Current.UnderlyingObject;
                    // Only elements with a non-empty Name are counted, and the Name of the iNum-th
                    // one is returned. Elements without a Name do not take up a position: with
                    // matches Name="A", no Name, Name="C" and iNum 2, the result is "C".
                    if(el.GetAttribute(DEF_Name).Length>0)
                    {
                        iNumWork--;
                        if(iNumWork == 0)
                        {
                            strValue = el.GetAttribute(DEF_Name);
                            return true;
                        }
                    }
                }
            
                return false;

            }
            catch (XmlException exc)
            {
                exc.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary> XMLエレメントの値更新
        /// </summary>
        /// <param name="iNum">指定番目</param>
        /// <param name="strElementKey">検索エレメント値</param>
        /// <param name="strAttributeValue">属性値</param>
        /// <param name="strValue">更新値</param>
        /// <returns>処理結果</returns>
        public bool UpdateElementSelectNum(int iNum, String strElementKey, String strAttributeValue,String strValue)
        {
            if ( m_XmlPathFileName.Length == 0 )
            {
                return false;
            }
            if ( m_doc == null )
            {
                return false;
            }
            try
            {
                // 指定ノードの検索
                System.Xml.XPath.XPathNavigator nav = m_doc.CreateNavigator();
                System.Xml.XPath.XPathNodeIterator iter = nav.Select(strElementKey);
                // Positions count only elements whose Name equals strAttributeValue, as in
                // FindElementSelectNum, so the same iNum addresses the same entry in both methods.
                int iNumWork = iNum;
                // ノードを探し最初のノードに値を設定
                while (iter.MoveNext())
                {
                    XmlElement el = (XmlElement)iter.Current.UnderlyingObject;
                    if(el.GetAttribute(DEF_Name).Equals(strAttributeValue))
                    {
                        iNumWork--;
                        if(iNumWork == 0)
                        {
                            // Removing before setting moves Value to the end of the attribute
                            // list, because SetAttribute alone would overwrite it in its old
                            // position. The attribute is created if the element did not have it.
                            el.RemoveAttribute(DEF_Value);
                            el.SetAttribute(DEF_Value,strValue);
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (XmlException exc)
            {
                exc.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }
        
        /// <summary> XMLエレメントの値更新
        /// </summary>
        /// <param name="strElementKey">検索エレメント値</param>
        /// <param name="strAttributeKey">検索属性</param>
        /// <param name="strBeforeValue">更新前属性値</param>
        /// <param name="strAfterValue">更新値</param>
        /// <returns>処理結果</returns>
        public bool UpdateElementAttribute( String strElementKey, String strAttributeKey,
                                            String strBeforeValue,String strAfterValue)
        {
            if ( m_XmlPathFileName.Length == 0 )
            {
                return false;
            }
            if ( m_doc == null )
            {
                return false;
            }
            try
            {
                
                // 指定ノードの検索
                System.Xml.XPath.XPathNavigator nav = m_doc.CreateNavigator();
                System.Xml.XPath.XPathNodeIterator iter = nav.Select(strElementKey);
            
                // ノードを探し指定属性値一致時、属性を更新
                while (iter.MoveNext())
                {
                    XmlElement el = (XmlElement)iter.Current.UnderlyingObject;
                    // Only the first element whose attribute equals strBeforeValue is changed. A
                    // strBeforeValue of "" also matches an element that lacks the attribute, which
                    // then gains it.
                    if(el.GetAttribute(strAttributeKey).Equals(strBeforeValue))
                    {
                        // value属性は最後に来なければダメ
                        if ( strAttributeKey.Equals(DEF_Value) )
                        {
                            // value属性
                            el.RemoveAttribute(strAttributeKey);
                            el.SetAttribute(strAttributeKey,strAfterValue);
                        }else
                        {
                            // value以外
                            String strRet = el.GetAttribute(DEF_Value);
                            // Value is read, both attributes are removed, and they are re-added
                            // with Value last, so the changed attribute ends up just before Value.
                            // If the element had no Value attribute, this step adds Value="" to
                            // it.
                            el.RemoveAttribute(DEF_Value);
                            el.RemoveAttribute(strAttributeKey);
                            el.SetAttribute(strAttributeKey,strAfterValue);
                            el.SetAttribute(DEF_Value,strRet);
                        }
                        return true;
                    }
                }
                return false;
            }
            catch (XmlException exc)
            {
                exc.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }
        

        /// <summary> 指定番目に属性追加：以下の条件を満たすとき
        /// </summary>
        /// <param name="iNum">指定番目</param>
        /// <param name="strElementKey">指定エレメント</param>
        /// <param name="strAttributeKey">指定属性</param>
        /// <param name="strAttributeValue">指定属性値</param>
        /// <returns>処理結果</returns>
        public bool SetAttributeElementSelectNum(int iNum, String strElementKey, 
                                                    String strAttributeKey, String strAttributeValue)
        {
            if ( m_XmlPathFileName.Length == 0 )
            {
                return false;
            }
            if ( m_doc == null )
            {
                return false;
            }
            try
            {
                
                // 指定ノードの検索
                System.Xml.XPath.XPathNavigator nav = m_doc.CreateNavigator();
                System.Xml.XPath.XPathNodeIterator iter = nav.Select(strElementKey);

                // Positions count every match. The attribute is written only if the iNum-th
                // element lacks it or has it empty. If that element already has a value, the
                // counter drops below zero, no later element qualifies, and false is returned with
                // no change.
                int iNumWork = iNum;
                // ノードを探し上記条件の時、属性,属性値を追加
                while (iter.MoveNext())
                {
                    iNumWork--;
                    if(iNumWork == 0)
                    {
                        XmlElement el = (XmlElement)iter.Current.UnderlyingObject;
                        if(el.GetAttribute(strAttributeKey).Length==0)
                        {
                            el.SetAttribute(strAttributeKey,strAttributeValue);
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (XmlException exc)
            {
                exc.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary> XMLエレメントの属性を削除
        /// </summary>
        /// <param name="strElementKey">削除要素</param>
        /// <param name="strAttributeKey">削除属性</param>
        /// <param name="strValue">削除属性値</param>
        /// <returns>処理結果</returns>
        public bool DeleteAttributeElement(String strElementKey, String strAttributeKey, String strValue)
        {
            if ( m_XmlPathFileName.Length == 0 )
            {
                return false;
            }
            if ( m_doc == null )
            {
                return false;
            }
            try
            {
                
                // 指定ノードの検索
                System.Xml.XPath.XPathNavigator nav = m_doc.CreateNavigator();
                System.Xml.XPath.XPathNodeIterator iter = nav.Select(strElementKey);
            
                // ノードを探し
                while (iter.MoveNext())
                {
                    // 一般に属性はエレメントに対する情報
                    XmlElement el = (XmlElement)iter.Current.UnderlyingObject;

                    // 属性に値がある場合属性削除
                    if(el.GetAttribute(strAttributeKey).Equals(strValue) )
                    {
                        // Only the first element whose attribute equals strValue loses it. A
                        // strValue of "" also matches an element without the attribute; removing
                        // an absent attribute changes nothing, yet true is returned.
                        el.RemoveAttribute(strAttributeKey);
                        return true;
                    }
                }
                return false;
            }
            catch (XmlException exc)
            {
                exc.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary> XMLエレメントの属性をすべて削除
        /// </summary>
        /// <param name="strElementKey">削除要素</param>
        /// <param name="strAttributeKey">削除属性</param>
        /// <returns>処理結果</returns>
        public bool DeleteAttributeElementAll(String strElementKey, String strAttributeKey)
        {
            if ( m_XmlPathFileName.Length == 0 )
            {
                return false;
            }
            if ( m_doc == null )
            {
                return false;
            }
            try
            {
                
                // 指定ノードの検索
                System.Xml.XPath.XPathNavigator nav = m_doc.CreateNavigator();
                System.Xml.XPath.XPathNodeIterator iter = nav.Select(strElementKey);
            
                // ノードを探し
                while (iter.MoveNext())
                {
                    // 一般に属性はエレメントに対する情報
                    XmlElement el = (XmlElement)iter.Current.UnderlyingObject;

                    // 属性を取得する。
                    String strAttribute = el.GetAttribute(strAttributeKey);

                    // 属性を削除
                    el.RemoveAttribute(strAttributeKey);
                }
                // Returns true whether or not any node matched or carried the attribute, since
                // removing an absent attribute has no effect. A non-element match still makes the
                // cast throw and gives false.
                return true;
            }
            catch (XmlException exc)
            {
                exc.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary> XMLエレメントの属性を削除 選択番目
        /// </summary>
        /// <param name="iNum">選択番目指定</param>
        /// <param name="strElementKey">切りとりエレメント</param>
        /// <param name="strAttributeKey">削除属性</param>
        /// <param name="strValue">削除属性値</param>
        /// <returns>処理結果</returns>
        public bool DeleteAttributeElementSelectNum(int iNum, String strElementKey, 
                                                    String strAttributeKey, String strValue)
        {
            if ( m_XmlPathFileName.Length == 0 )
            {
                return false;
            }
            if ( m_doc == null )
            {
                return false;
            }
            try
            {
                
                // 指定ノードの検索
                System.Xml.XPath.XPathNavigator nav = m_doc.CreateNavigator();
                System.Xml.XPath.XPathNodeIterator iter = nav.Select(strElementKey);
                
                // Only elements whose attribute equals strValue are counted. iNum 2 therefore
                // removes the attribute from the second element holding that value, not from the
                // second match overall.
                int iNumWork = iNum;
                
                // 条件一致する属性を削除
                while (iter.MoveNext())
                {
                    // 属性はエレメントに対する情報
                    XmlElement el = (XmlElement)iter.Current.UnderlyingObject;

                    // 属性に値がある場合属性削除
                    if(el.GetAttribute(strAttributeKey).Equals(strValue) )
                    {
                        iNumWork--;
                        if(iNumWork == 0)
                        {
                            el.RemoveAttribute(strAttributeKey);
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (XmlException exc)
            {
                exc.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary> XMLエレメントの属性を削除 選択番目
        /// </summary>
        /// <param name="iNum">選択番目指定</param>
        /// <param name="strElementKey">切りとりエレメント</param>
        /// <param name="strAttributeKey">削除属性</param>
        /// <returns>処理結果</returns>
        public bool DeleteAttributeElementSelectNum(int iNum, String strElementKey, 
                                                    String strAttributeKey)
        {
            if ( m_XmlPathFileName.Length == 0 )
            {
                return false;
            }
            if ( m_doc == null )
            {
                return false;
            }
            try
            {
                
                // 指定ノードの検索
                System.Xml.XPath.XPathNavigator nav = m_doc.CreateNavigator();
                System.Xml.XPath.XPathNodeIterator iter = nav.Select(strElementKey);
                
                // This overload counts every match regardless of value. iNum 2 removes the
                // attribute from the second element the key selects, and true is returned even if
                // that element never had the attribute.
                int iNumWork = iNum;
                
                // 条件一致する属性を削除
                while (iter.MoveNext())
                {
                    // 属性はエレメントに対する情報
                    XmlElement el = (XmlElement)iter.Current.UnderlyingObject;
                    iNumWork--;
                    if(iNumWork == 0)
                    {
                        el.RemoveAttribute(strAttributeKey);
                        return true;
                    }
                }
                return false;
            }
            catch (XmlException exc)
            {
                exc.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }
        

        /// <summary> XMLエレメント削除
        /// </summary>
        /// <param name="strElementKey">削除エレメント</param>
        /// <returns>bool</returns>
        public bool DeleteElement(String strElementKey)
        {
            if ( m_XmlPathFileName.Length == 0 )
            {
                return false;
            }
            if ( m_doc == null )
            {
                return false;
            }
            try
            {
                
                // 指定ノードの検索
                System.Xml.XPath.XPathNavigator nav = m_doc.CreateNavigator();
                System.Xml.XPath.XPathNodeIterator iter = nav.Select(strElementKey);
                
                String sValue = nav.Value;
            
                bool bExist = false;
                // ノードを探し最初のノードに値，値を設定
                while (iter.MoveNext())
                {
                    XmlElement el = (XmlElement)iter.Current.UnderlyingObject;
                
                    // The key is evaluated again with SelectNodes, and its first result is
                    // detached through the parent of the first iterated element. The loop breaks
                    // straight after, so the iterator is never advanced over the changed tree.
                    el.ParentNode.RemoveChild(((XmlDataDocument)m_doc).SelectNodes(strElementKey)[0]);
                    bExist = true;
                    break;
                }
                if(bExist)
                {
                    return true;
                }
                return false;
            }
            catch (XmlException exc)
            {
                exc.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary> XMLエレメント指定番目削除
        /// </summary>
        /// <param name="iNum">指定番目</param>
        /// <param name="strElementKey">削除エレメント</param>
        /// <returns>処理結果</returns>
        public bool DeleteElementSelectNum(int iNum, String strElementKey )
        {
            if ( m_XmlPathFileName.Length == 0 )
            {
                return false;
            }

            // XMLDOM未作成の場合
            if (m_doc == null)
            {
                return false;
            }

            try
            {
                // 指定ノードの検索
                System.Xml.XPath.XPathNavigator nav = m_doc.CreateNavigator();
                System.Xml.XPath.XPathNodeIterator iter = nav.Select(strElementKey);
                
                String sValue = nav.Value;
            
                bool bExist = false;
                int iNumWork = iNum;

                // ノードを探し最初のノードに値，値を設定
                while (iter.MoveNext())
                {
                    iNumWork--;
                    if(iNumWork == 0 )
                    {
                        XmlElement el = (XmlElement)iter.Current.UnderlyingObject;
                
                        // SelectNodes is zero-based while iNum counts from 1, so iNum 3 removes
                        // SelectNodes(key)[2]. A zero or negative iNum never reaches zero in the
                        // loop and returns false.
                        el.ParentNode.RemoveChild(((XmlDataDocument)m_doc).SelectNodes(strElementKey)[iNum-1]);
                        bExist = true;
                        break;
                    }
                }
                if(bExist)
                {
                    return true;
                }
                return false;
            }
            catch (XmlException exc)
            {
                exc.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary> XMLエレメント削除
        /// </summary>
        /// <param name="strElementKey">エレメント値</param>
        /// <param name="strAttributeKey">属性値</param>
        /// <param name="strValue">属性値</param>
        /// <returns>処理結果</returns>
        public bool DeleteElement(String strElementKey, String strAttributeKey,String strValue)
        {
            if ( m_XmlPathFileName.Length == 0 )
            {
                return false;
            }
            if ( m_doc == null )
            {
                return false;
            }
            try
            {
                
                // 指定ノードの検索
                System.Xml.XPath.XPathNavigator nav = m_doc.CreateNavigator();
                System.Xml.XPath.XPathNodeIterator iter = nav.Select(strElementKey);
                
                String sValue = nav.Value;
            
                // ノードを探し最初のノードに値，値を設定
                while (iter.MoveNext())
                {
                    XmlElement el = (XmlElement)iter.Current.UnderlyingObject;
                    // CompareTo is a culture-sensitive comparison, unlike the ordinal Equals in
                    // SetChildElement and the update methods. Only the first equal element is
                    // removed, and returning at once keeps the iterator from moving over the
                    // changed tree.
                    if(el.GetAttribute(strAttributeKey).CompareTo(strValue)==0)
                    {
                        el.ParentNode.RemoveChild(el);
                        return true;
                    }
                }
                return false;
            }
            catch (XmlException exc)
            {
                exc.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary> XMLファイル取得
        /// </summary>
        /// <param name="strXmlFile">XMLファイルデータ</param>
        /// <returns>処理結果</returns>
        public bool GetXmlList(ref String strXmlFile)
        {
            if ( m_XmlPathFileName.Length == 0 )
            {
                return false;
            }

            // XMLDOM未作成の場合
            if (m_doc == null)
            {
                return false;
            }

            try
            {
                // Reads the file on disk, not m_doc, so unsaved edits to the tree are not in the
                // result. It still requires a loaded tree, and because a save drops the tree, a
                // call right after XmlDocSave fails until XmlDocLoad runs again.
                StreamReader sr = new StreamReader(m_XmlPathFileName);
                strXmlFile = sr.ReadToEnd();  // 一旦全部読み込む
                sr.Close();
                return true;
            }
            catch (XmlException exc)
            {
                exc.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary> XMLのコメント追加
        /// </summary>
        /// <param name="strComment">追加するコメント</param>
        /// <param name="strElementKey">次に続くエレメント名</param>
        /// <returns>処理結果</returns>
        public bool AddComment(String strComment, String strElementKey)
        {
            // Finds strElementKey by a plain substring search in the file text, not by XPath, and
            // rewrites the file with a new comment line. For a key like "<Item", the first
            // occurrence anywhere in the text decides the position, including inside attribute
            // values or existing comments.
            try
            {
                String strXmlFile = "";
                // Because GetXmlList needs a loaded tree, this fails unless XmlDocLoad has run
                // since the last save, even though only the file text is edited.
                bool bRet = GetXmlList(ref strXmlFile);
                if(bRet == false)
                {
                    return false;
                }
                int iXmlLen = strXmlFile.Length;
                // A key that does not occur gives -1 here. The backward search below then throws
                // on the negative start index, and the method returns false.
                int iNodePoint = strXmlFile.IndexOf(strElementKey, 0, iXmlLen);
                // For "<a>\r\n<b/>\r\n</a>" and key "<b", the key is at 5 and the CRLF before it
                // at 3, so the insertion point is 3 + 2 = 5, and the result is "<a>\r\n<!-- c
                // -->\r\n<b/>\r\n</a>".
                iNodePoint = strXmlFile.LastIndexOf(DEF_CrLf, iNodePoint, iNodePoint) + 2;
                int iRemoveLen = iXmlLen - iNodePoint;
                // This is the end of that line, just past its CRLF. The comment line is inserted
                // before the matched line, which is kept. If the line has no CRLF, this yields 1.
                int iCrLfPoint = strXmlFile.IndexOf(DEF_CrLf, iNodePoint, iRemoveLen) + 2;

                String strBeforeFile = "";
                String strAfterFile = "";
                if(iNodePoint > 0)
                {
                    strBeforeFile = strXmlFile.Substring( 0, iNodePoint);
                    strAfterFile = strXmlFile.Substring(iNodePoint, iXmlLen - iNodePoint);
                }
                String strWork = "";
                // strComment goes between "<!-- " and " -->" as it is. Text containing "--" makes
                // LoadXml reject the result, so nothing is written and false is returned.
                strWork = strBeforeFile 
                        + String.Format("<!-- {0} -->\r\n", strComment) 
                        + strAfterFile;

                // The text is parsed again before saving, so the file is only rewritten when the
                // result is still well-formed. m_doc is not updated, so a later XmlDocSave writes
                // m_doc's content over this file.
                XmlDataDocument xmlDoc = new XmlDataDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(strWork);
                xmlDoc.Save(m_XmlPathFileName);
                return true;
            }
            catch (XmlException exc)
            {
                exc.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary> XMLのコメント取得
        /// </summary>
        /// <param name="iNum">０から数える位置</param>
        /// <param name="strElementKey">エレメント名</param>
        /// <param name="strComment">出力コメント</param>
        /// <returns></returns>
        public bool GetComment(int iNum, String strElementKey, ref String strComment)
        {
            
            try
            {
                String strXmlFile = "";
                // Like AddComment, this reads the file on disk and needs a loaded tree for
                // GetXmlList to succeed.
                bool bRet = GetXmlList(ref strXmlFile);
                if(bRet == false)
                {
                    return false;
                }
                int iXmlLen = strXmlFile.Length;
                int iNodePoint = 0;
                int iWorkLen = iXmlLen;
                int i = 0;
                // Each pass finds the next occurrence of strElementKey from the previous position
                // and steps one character past its start. After iNum passes, iNodePoint is one
                // past the start of the iNum-th occurrence.
                for( i = 0; i < iNum; i++)
                {
                    iNodePoint = strXmlFile.IndexOf(strElementKey,iNodePoint,iWorkLen)+1;
                    iWorkLen = iXmlLen - iNodePoint;
                }

                String strBeforeFile = "";
                String strAfterFile = "";

                strBeforeFile = strXmlFile.Substring( 0, iNodePoint);
                strAfterFile = strXmlFile.Substring(iNodePoint, iXmlLen - iNodePoint);
                iWorkLen = strBeforeFile.Length;
                // The nearest "!--" before that point is taken, so the comment returned is the
                // closest one preceding the occurrence, even when other markup lies between them.
                iNodePoint = strBeforeFile.LastIndexOf("!--", iWorkLen, iWorkLen);
                strAfterFile = strXmlFile.Substring( iNodePoint, iWorkLen - iNodePoint);
                String strWork = "";
                iWorkLen = strAfterFile.Length;
                iNodePoint = strAfterFile.IndexOf("-->",0, iWorkLen);
                // For "<!-- Mode -->\r\n<Item/>" with key "<Item" and iNum 1, the key is at 15,
                // iNodePoint is 16, and "!--" is at 1. The slice "!-- Mode -->\r\n<" has "-->" at
                // 9, and Substring(3, 6) = " Mode " trims to "Mode".
                strWork = strAfterFile.Substring(3, iNodePoint-3);
                strComment = strWork.Trim();
                return true;
            }
            catch (XmlException exc)
            {
                exc.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary> XSL文字列で変換
        /// </summary>
        /// <param name="strInputXsl">XSLファイル</param>
        /// <param name="strOutputHtml">HTMLファイル</param>
        /// <returns></returns>
        public bool xsltConver(String strInputXsl, String strOutputHtml)
        {
            // Transforms the XML file on disk, not the loaded tree, so it can run without
            // XmlDocLoad and ignores unsaved edits. The stylesheet is read from strInputXsl, and
            // the output is written to strOutputHtml, replacing any file there.
            try
            {
                // xslt変換の準備
                XslTransform xslt = new XslTransform();
                xslt.Load(strInputXsl);   //xsltファイルをロード

                // XMLファイルを開く
                XmlDocument xml = new XmlDocument();
                xml.XmlResolver = null;
                String strPathFileName = "";
                // The return value is ignored. With no configured path the name stays empty, Load
                // throws, and false is returned.
                GetPathFileName( ref strPathFileName );
                xml.Load(strPathFileName);

                // htmlファイルを作成
                XmlTextWriter xmlWriter = new XmlTextWriter(strOutputHtml, null);

                // xsltで変換
                xslt.Transform(xml.CreateNavigator(), null, xmlWriter, null);

                xmlWriter.Close();
                return true;
            }
            catch (XmlException exc)
            {
                exc.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary> 要素の属性値一致 StringCmp
        /// </summary>
        /// <param name="strElementKey">エレメント値</param>
        /// <param name="strValue">属性値</param>
        /// <returns>処理結果</returns>
        public bool IsElementDataMatch(String strElementKey, String strValue)
        {
            if ( m_XmlPathFileName.Length == 0 )
            {
                return false;
            }

            // 木構造未作成の場合
            if (m_doc == null)
            {
                return false;
            }

            try
            {
                // 指定ノードの検索
                System.Xml.XPath.XPathNavigator nav = m_doc.CreateNavigator();
                System.Xml.XPath.XPathNodeIterator iter = nav.Select(strElementKey);

                // ノードを探し最初のノードに値を設定
                while (iter.MoveNext())
                {
                    XmlElement el = (XmlElement)iter.Current.UnderlyingObject;
                    // Returns true as soon as any matched element's Value attribute equals
                    // strValue under the culture-sensitive CompareTo. No match, or no selected
                    // nodes, gives false.
                    if(strValue.CompareTo(el.GetAttribute(DEF_Value)) == 0)
                    {
                        return true;
                    }
                }
            }
            catch (XmlException exc)
            {
                exc.ToString();
                return false;
            }
            catch
            {
                return false;
            }

            return false;
        }

        /// <summary> 子ノードにコメント追加
        /// </summary>
        /// <param name="iNum">指定番目に</param>
        /// <param name="strElementKey">追加先親エレメント</param>
        /// <param name="strAddComment">追加コメント</param>
        /// <returns>処理結果</returns>
        public bool SetChildCommentSelectNum(int iNum, String strElementKey, String strAddComment)
        {
            if ( m_XmlPathFileName.Length == 0 )
            {
                return false;
            }

            // XMLDOM未作成の場合
            if (m_doc == null)
            {
                return false;
            }

            try
            {
                // 指定ノードの検索
                System.Xml.XPath.XPathNavigator nav = m_doc.CreateNavigator();
                System.Xml.XPath.XPathNodeIterator iter = nav.Select(strElementKey);
                // Uses the same 1-based positioning as SetChildElementSelectNum, but appends a
                // comment node instead of an element. Zero or a negative iNum goes straight to the
                // fallback below.
                int iNumWork = iNum;
                bool bExist = false;
            
                // ノードを探し最初のノードに値追加
                while (iter.MoveNext())
                {
                    iNumWork--;
                    if ( iNumWork == 0 )
                    {
                        XmlElement el = (XmlElement)iter.Current.UnderlyingObject;
                        // The comment becomes the last child, after the element's existing
                        // children.
                        el.AppendChild(m_doc.CreateComment(strAddComment));
                        bExist = true;
                        break;
                    }
                }
                // If the iNum-th element is missing, an element is added under the root and the
                // comment is written under it.
                if (!bExist)
                {
                    String strElement = ConverDocElement(strElementKey);
                    if(strElement.Length>0){
                        XmlElement el = m_doc.CreateElement(strElement);
                        m_doc.DocumentElement.AppendChild(el);
                        el.AppendChild(m_doc.CreateComment(strAddComment));
                    }else{
                        return false;
                    }
                }

                return true;
            }
            catch (XmlException exc)
            {
                exc.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

    }

}
