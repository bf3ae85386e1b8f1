/*
 * Wraps one XML configuration file for reading and editing through XPath. A constructor fixes the
 * file location, XmlDocLoad parses the file into an in-memory XmlDocument, and most query and edit
 * methods then work on that document. XmlDocSave or XmlDocSaveBackToMaster write the document out
 * and then discard it, so the usual order is load, edit, save, and reload before any further
 * edits. Many records are elements that carry Name and Value attributes, and several methods
 * choose the Nth match of an XPath with a 1-based counter. A few methods work on the file text or
 * on a fresh document instead of the loaded one, and most methods catch exceptions and report
 * failure as false or an empty result.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Windows.Forms;

namespace AppMainPlatform
{
    /// <summary>
    /// An instance stays tied to the directory and file name given to its constructor, because
    /// SetFilePath is called only from the constructors; only the backup path can change
    /// afterwards.
    /// </summary>
    public class ConfigXML
    {
        #region Define

        private const string DEF_DisplayName = "DisplayName";
        private const string DEF_DisplayVersion = "DisplayVersion";
        /// <summary>
        /// Name and Value are the attribute names of the Name/Value pairs that the lookup, update
        /// and data-list methods read and write.
        /// </summary>
        private const string DEF_Name = "Name";
        private const string DEF_Value = "Value";
        /// <summary>
        /// AddComment uses this to split the file text into lines, so the file must use CRLF line
        /// endings for that method to place comments correctly.
        /// </summary>
        private const string DEF_CrLf = "\r\n";

        #endregion Define

        #region Variable

        /// <summary>
        /// Holds the directory part of the path; once SetFilePath succeeds it ends with a
        /// separator, and when setup fails it stays an empty string.
        /// </summary>
        private string m_XmlFilePath;
        private string m_XmlFileName;
        /// <summary>
        /// Holds the directory and file name joined together; load, save and the edit methods use
        /// it, and checking it for emptiness is the first guard in those methods.
        /// </summary>
        private string m_XmlPathFileName;
        /// <summary>
        /// Null unless assigned through the property; while it is null, XmlDocSaveBackToMaster
        /// behaves exactly like XmlDocSave.
        /// </summary>
        private string m_XmlPathBackupFileName;

        /// <summary>
        /// Null until XmlDocLoad succeeds and null again after each successful save; the edit and
        /// query methods return false while it is null.
        /// </summary>
        private XmlDocument m_doc;

        #endregion Variable


        #region Property

        /// <summary>
        /// Set this before calling XmlDocSaveBackToMaster so the save is written to a backup file
        /// first and then copied over the master.
        /// </summary>
        public string XmlPathBackupFileName
        {
            get
            {
                return m_XmlPathBackupFileName;
            }
            set
            {
                m_XmlPathBackupFileName = value;
            }
        }

        #endregion Property

        #region Function

        /// <summary>
        /// ConfigXML 생성자
        /// </summary>
        /// <param name="strXmlFilePath">Xml File Path</param>
        /// <param name="strXmlFileName">Xml File Name</param>
        public ConfigXML(string strXmlFilePath, string strXmlFileName)
        {
            // Fields are reset before SetFilePath runs, so a failed setup leaves empty strings
            // that later methods read as no file. No file is opened here; XmlDocLoad must be
            // called before any edit or query.
            try
            {
                m_XmlFilePath = "";
                m_XmlFileName = "";
                m_XmlPathFileName = "";
                m_doc = null;

                // SetFilePath fails when the directory does not exist or the file name is empty;
                // m_doc stays null in either case.
                if (this.SetFilePath(strXmlFilePath, strXmlFileName) == false)
                {
                    m_doc = null;
                }
            }
            catch (XmlException err)
            {
                m_doc = null;
                err.ToString();
            }
            catch
            {
                m_doc = null;
            }
        }

        /// <summary>
        /// ConfigXML 생성자
        /// </summary>
        /// <param name="strFileName">Full XML File 경로명</param>
        public ConfigXML(string strFileName)
        {
            try
            {
                // Path.GetDirectoryName returns an empty string for a bare name such as "app.xml",
                // and Directory.Exists rejects that, so the argument must include a directory.
                string strPath = Path.GetDirectoryName(strFileName);
                string strXmlName = Path.GetFileName(strFileName);

                m_XmlFilePath = "";
                m_XmlFileName = "";
                m_XmlPathFileName = "";
                m_doc = null;

                if (this.SetFilePath(strPath, strXmlName) == false)
                {
                    m_doc = null;
                }
            }
            catch (XmlException err)
            {
                m_doc = null;
                err.ToString();
            }
            catch
            {
                m_doc = null;
            }
        }

        /// <summary>
        /// Xml Element String 변환 함수
        /// </summary>
        /// <param name="strXmlElement">Xml Element</param>
        /// <returns>변환된 Xml Element String</returns>
        private string ConverDocElement(string strXmlElement)
        {
            // Returns the text after the last slash of an XPath, which callers use as an element
            // name when the path is missing: "/Config/Port" gives "Port". A path with no slash, or
            // one ending in a slash, gives an empty string, and callers treat that as failure.
            int iMaximum = strXmlElement.Length;
            int iStart = strXmlElement.LastIndexOf("/", iMaximum - 1, iMaximum);
            string strResult = "";

            if (iStart != -1)
            {
                strResult = strXmlElement.Substring(iStart + 1, iMaximum - iStart - 1);
            }
            return strResult;
        }

        /// <summary>
        /// Xml Document File Path, Name 설정 함수
        /// </summary>
        /// <param name="strXmlFilePath">Xml File Path</param>
        /// <param name="strXmlFileName">Xml File Name</param>
        /// <returns>TRUE : XML File 경로명 설정 성공, FALSE : XML File 경로명 설정 실패</returns>
        private bool SetFilePath(string strXmlFilePath, string strXmlFileName)
        {
            bool bResult = false;

            // Only the directory must exist, not the file, so the file can be produced later by
            // CreateXmlFile.
            if (Directory.Exists(strXmlFilePath))
            {
                m_XmlFileName = strXmlFileName;

                if (strXmlFileName.Length > 0)
                {
                    // A separator is added only when the path does not already end in a backslash:
                    // "C:\Cfg" with "app.xml" becomes "C:\Cfg\app.xml", while "C:\Cfg\" is used as
                    // it is.
                    if (strXmlFilePath.EndsWith("\\") == false)
                    {
                        m_XmlFilePath = strXmlFilePath + Path.DirectorySeparatorChar.ToString();
                    }
                    else
                    {
                        m_XmlFilePath = strXmlFilePath;
                    }

                    m_XmlPathFileName = m_XmlFilePath + m_XmlFileName;
                    bResult = true;
                }
                else
                {
                    bResult = false;
                }
            }
            else
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Get Xml Document File Path
        /// </summary>
        /// <param name="strXmlFilePath"> Xml File Path</param>
        /// <returns>TRUE : SET 성공, FALSE : SET 실패</returns>
        public bool GetFilePath(ref string strXmlFilePath)
        {
            bool bResult = false;

            // These getters report false and hand back an empty string when construction did not
            // set the value; xsltConver relies on GetPathFileName to get the path.
            if (m_XmlFilePath.Length > 0)
            {
                strXmlFilePath = m_XmlFilePath;
                bResult = true;
            }
            else
            {
                strXmlFilePath = "";
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Get Xml Document File Name
        /// </summary>
        /// <param name="strXmlFileName"> Xml File Name</param>
        /// <returns>TRUE : SET 성공, FALSE : SET 실패</returns>
        public bool GetFileName(ref string strXmlFileName)
        {
            bool bResult = false;

            if (m_XmlFileName.Length > 0)
            {
                strXmlFileName = m_XmlFileName;
                bResult = true;
            }
            else
            {
                strXmlFileName = "";
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Get Xml Document Full Name
        /// </summary>
        /// <param name="strXmlPathFileName">Xml File PathName</param>
        /// <returns>TRUE : SET 성공, FALSE : SET 실패</returns>
        public bool GetPathFileName(ref string strXmlPathFileName)
        {
            bool bResult = false;

            if (m_XmlPathFileName.Length > 0)
            {
                strXmlPathFileName = m_XmlPathFileName;
                bResult = true;
            }
            else
            {
                strXmlPathFileName = "";
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Xml File을 여는 함수
        /// </summary>
        /// <returns>TRUE : Load 성공, FALSE : Load 실패</returns>

        public bool XmlDocLoad()
        {
            bool bResult = false;

            try
            {
                // With no path set, m_doc is left as an empty document and false is returned; the
                // edit methods still refuse to work because they check the path before the
                // document.
                if (m_XmlPathFileName.Length == 0)
                {
                    if (m_doc != null)
                    {
                        m_doc.RemoveAll();
                    }
                    else
                    {
                        m_doc = new XmlDocument();
                    }
                    return false;
                }

                // An existing document object is reused by clearing its nodes and parsing the file
                // into it; otherwise a new one is created first.
                if (m_doc == null)
                {
                    m_doc = new XmlDocument();
                    m_doc.Load(m_XmlPathFileName);
                    bResult = true;
                }
                else
                {
                    m_doc.RemoveAll();
                    m_doc.Load(m_XmlPathFileName);
                    bResult = true;
                }
            }
            catch (XmlException err)
            {
                // A malformed file discards m_doc, so later calls see no document. Other failures,
                // such as a missing file, return false but leave m_doc as the newly created or
                // cleared empty document.
                m_doc = null;
                err.ToString();
                return false;
            }
            catch
            {
                return false;
            }

            return bResult;
        }

        /// <summary>
        /// Xml File을 저장하는 함수
        /// </summary>
        /// <returns>TRUE :  성공, FALSE :  실패</returns>
        public bool XmlDocSave()
        {
            try
            {
                // Writes m_doc to the file and then drops it, so every successful save ends the
                // editing session and XmlDocLoad must run again before further edits. With nothing
                // loaded the method returns false and writes nothing.
                if (m_doc != null)
                {
                    m_doc.Save(m_XmlPathFileName);
                    m_doc.RemoveAll();
                    m_doc = null;
                    return true;
                }
                return false;
            }
            catch (XmlException err)
            {
                m_doc = null;
                err.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Xml File을 백업 파일으로 저장 후, Master 파일에 반영하는 함수
        /// </summary>
        /// <returns>TRUE :  성공, FALSE :  실패</returns>
        public bool XmlDocSaveBackToMaster()
        {
            // With no backup path this is a plain XmlDocSave.
            if (m_XmlPathBackupFileName == null) return XmlDocSave();

            try
            {
                if (m_doc != null)
                {
                    // The edited document goes to the backup file first; because a failed save
                    // jumps straight to the catch, the master is deleted and replaced only after
                    // this save has succeeded.
                    m_doc.Save(m_XmlPathBackupFileName);
                    m_doc.RemoveAll();
                    m_doc = null;

                    //Master 파일 RW타입을 NORMAL로 바꾸어 둠.
                    if (File.Exists(m_XmlPathFileName) == true)
                    {
                        // Setting Normal clears attributes such as read-only that could block
                        // Delete. The delete is needed because File.Copy without an overwrite flag
                        // fails when the destination already exists. If Delete or Copy fails,
                        // false is returned after m_doc has already been discarded, and the backup
                        // then holds the saved content.
                        FileInfo file = new FileInfo(m_XmlPathFileName);
                        file.Attributes = FileAttributes.Normal;
                        file.Delete();
                    }

                    File.Copy(m_XmlPathBackupFileName, m_XmlPathFileName);
                }
            }
            catch (XmlException err)
            {
                m_doc = null;
                err.ToString();
                return false;
            }
            catch
            {
                return false;
            }
            // Also returns true when no document was loaded, in which case nothing is written or
            // copied.
            return true;
        }

        /// <summary>
        /// Xml Data File을 이용해서 Xml File을 생성하는 함수
        /// </summary>
        /// <param name="ArrayFileParts">XmlData 문자열 조각 목록</param>
        /// <returns>TRUE : 성공, FALSE :  실패</returns>

        public bool CreateXmlFile(ArrayList ArrayFileParts)
        {
            try
            {
                // An empty list returns false and leaves the file untouched.
                if (ArrayFileParts.Count == 0)
                {
                    return false;
                }

                XmlDataDocument xmlDoc = new XmlDataDocument();
                string strTotalXmlFile = "";

                // Parts are joined in list order with no separator, so each part must carry its
                // own line breaks and the pieces only need to be well formed together; a null
                // entry adds nothing to the string.
                for (int i = 0; i < ArrayFileParts.Count; i++)
                {
                    strTotalXmlFile += ArrayFileParts[i];
                }

                // LoadXml rejects text that is not well formed, so nothing is written unless the
                // whole string parses. The result goes straight to the file path, and an empty
                // path makes Save throw and return false. m_doc is not touched, so an already
                // loaded document stays stale until XmlDocLoad runs again.
                xmlDoc.LoadXml(strTotalXmlFile);
                xmlDoc.Save(m_XmlPathFileName);
                return true;
            }
            catch (XmlException err)
            {
                err.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Xml File에 Element를 설정하는 함수
        /// </summary>
        /// <param name="strXmlElement">Xml File Element</param>
        /// <returns>TRUE : 성공, FALSE : 실패</returns>

        public bool SetElement(string strXmlElement)
        {
            // These two guards recur in the edit and query methods below: a path must be set and
            // XmlDocLoad must have produced a document.
            if (m_XmlPathFileName.Length == 0)
            {
                return false;
            }
            if (m_doc == null)
            {
                return false;
            }

            // An invalid XPath raises XPathException, which is not an XmlException, so it reaches
            // the general catch and the method returns false; the same holds in the methods below.
            try
            {
                XPathNavigator xpNavigator = m_doc.CreateNavigator();
                XPathNodeIterator XpIterator = xpNavigator.Select(strXmlElement);

                bool bFindElement = false;

                // Only existence matters here: the first match ends the loop and nothing is
                // changed.
                while (XpIterator.MoveNext())
                {
                    bFindElement = true;
                    break;
                }

                if (bFindElement == false)
                {
                    // When the path matches nothing, only its last step is created, as a direct
                    // child of the root element. For example, "/Config/Net/Port" adds an empty
                    // Port element under the root, not under Net.
                    string strElement = this.ConverDocElement(strXmlElement);

                    if (strElement.Length > 0)
                    {
                        XmlElement docNewElement;
                        docNewElement = m_doc.CreateElement(strElement);
                        // A document with no root element makes DocumentElement null; the
                        // resulting exception is caught and false is returned.
                        m_doc.DocumentElement.AppendChild(docNewElement);
                    }
                    else
                    {
                        return false;
                    }
                }
                // Returns true both when the element already existed and when it was just created.
                return true;
            }

            catch (XmlException err)
            {
                err.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Xml File에 Element를 검색 후 중복 개수 설정하는 함수
        /// </summary>
        /// <param name="strElementKey">Xml File Element</param>
        /// <param name="iCount">ElementKey 중복 개수</param>
        /// <returns>TRUE : 성공, FALSE : 실패</returns>

        public bool GetSameElement(string strElementKey, ref int iCount)
        {
            // -1 marks failure. On success iCount is the number of matches, which can be 0, so
            // callers should check the return value rather than the count.
            iCount = -1;

            if (m_XmlPathFileName.Length == 0)
            {
                return false;
            }
            if (m_doc == null)
            {
                return false;
            }

            try
            {
                XPathNavigator xpNavigator = m_doc.CreateNavigator();
                XPathNodeIterator XpIterator = xpNavigator.Select(strElementKey);
                iCount = XpIterator.Count;

                return true;
            }

            catch (XmlException err)
            {
                err.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Xml File Node 혹은 Element 다음에 Xml Element를 Number로 선택해서 생성하는 함수
        /// </summary>
        /// <param name="iNum">중복된 Element 검색 번호</param>
        /// <param name="strElementKey">Xml File Element</param>
        /// <param name="strAddElement">Xml File Node 혹은 Element에 생성될 Xml Element</param>
        /// <returns>TRUE : 성공, FALSE : 실패</returns>

        public bool SetChildElementSelectNum(int iNum, string strElementKey, string strAddElement)
        {
            if (m_XmlPathFileName.Length == 0)
            {
                return false;
            }
            if (m_doc == null)
            {
                return false;
            }

            try
            {
                XPathNavigator xpNavigator = m_doc.CreateNavigator();
                XPathNodeIterator XpIterator = xpNavigator.Select(strElementKey);

                // iNum is 1-based: with three matches and iNum 2, the counter reaches zero on the
                // second match. A value of 0 or less, or one larger than the match count, never
                // reaches zero.
                int iNumCnt = iNum;
                bool bFindElement = false;

                while (XpIterator.MoveNext())
                {
                    iNumCnt--;

                    // The cast to XmlElement assumes the XPath selects elements; an attribute or
                    // text node makes the cast throw, which ends in the general catch and returns
                    // false. The same cast appears in the methods below.
                    if (iNumCnt == 0)
                    {
                        ((XmlElement)((IHasXmlNode)XpIterator.Current).GetNode()).AppendChild(m_doc.CreateElement(strAddElement));

                        bFindElement = true;
                        break;
                    }
                }
                // When the numbered match does not exist, the fallback does not add the requested
                // child. It adds an element named after the key's last step under the root, and
                // still returns true.
                if (bFindElement == false)
                {
                    string strElement = this.ConverDocElement(strElementKey);

                    if (strElement.Length > 0)
                    {
                        XmlElement docNewElement;
                        docNewElement = m_doc.CreateElement(strElement);
                        m_doc.DocumentElement.AppendChild(docNewElement);
                    }
                    else
                    {
                        return false;
                    }
                }

                return true;
            }

            catch (XmlException err)
            {
                err.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Xml File Node 혹은 Element 다음에 Xml Element를 Attribute로 선택해서 생성하는 함수
        /// </summary>
        /// <param name="strElementKey">Xml File Element</param>
        /// <param name="strAttributeKey">Xml File Attribute Key</param>
        /// <param name="strAttributeValue">Xml File Attribute Value</param>
        /// <param name="strAddElement">Xml File Node 혹은 Element에 생성될 Xml Element</param>
        /// <returns>TRUE : 성공, FALSE : 실패</returns>

        public bool SetChildElement(string strElementKey, string strAttributeKey, string strAttributeValue, string strAddElement)
        {
            if (m_XmlPathFileName.Length == 0)
            {
                return false;
            }
            if (m_doc == null)
            {
                return false;
            }

            try
            {
                XPathNavigator xpNavigator = m_doc.CreateNavigator();
                XPathNodeIterator XpIterator = xpNavigator.Select(strElementKey);
                bool bFindElement = false;

                while (XpIterator.MoveNext())
                {
                    XmlElement myNode;
                    myNode = (XmlElement)((IHasXmlNode)XpIterator.Current).GetNode();

                    // GetAttribute returns an empty string for a missing attribute, so an empty
                    // strAttributeValue matches the first element that lacks the attribute. Only
                    // the first matching element receives the new child.
                    if (myNode.GetAttribute(strAttributeKey).Equals(strAttributeValue) == true)
                    {
                        myNode.AppendChild(m_doc.CreateElement(strAddElement));
                        bFindElement = true;
                        break;
                    }
                }
                // No element carried the attribute value, so the same last-step fallback as
                // SetElement adds an element under the root.
                if (bFindElement == false)
                {
                    string strElement = this.ConverDocElement(strElementKey);

                    if (strElement.Length > 0)
                    {
                        XmlElement docNewElement;
                        docNewElement = m_doc.CreateElement(strElement);
                        m_doc.DocumentElement.AppendChild(docNewElement);
                    }
                    else
                    {
                        return false;
                    }
                }
                return true;
            }

            catch (XmlException err)
            {
                err.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Xml File Element를 검색하는 함수
        /// </summary>
        /// <param name="strElementKey">Xml File Element</param>
        /// <param name="strAttributeKey">Xml File Attribute Key</param>
        /// <returns>Xml File Element String Arraylist 혹은 NULL</returns>

        public ArrayList FindElement(string strElementKey, string strAttributeKey)
        {
            // Every failure returns an empty list, never null, so callers cannot tell an error
            // apart from a query with no matches.
            ArrayList arrFindValue = new ArrayList();

            if (m_XmlPathFileName.Length == 0)
            {
                return arrFindValue;
            }
            if (m_doc == null)
            {
                return arrFindValue;
            }

            try
            {
                XPathNavigator xpNavigator = m_doc.CreateNavigator();
                XPathNodeIterator XpIterator = xpNavigator.Select(strElementKey);

                while (XpIterator.MoveNext())
                {
                    XmlElement myNode;
                    myNode = (XmlElement)((IHasXmlNode)XpIterator.Current).GetNode();

                    string strFind = myNode.GetAttribute(strAttributeKey);

                    // Elements whose attribute is empty or missing are skipped, so positions in
                    // the list do not line up with positions among the matches.
                    if (strFind.Length > 0)
                    {
                        arrFindValue.Add(strFind);
                    }

                }
                return arrFindValue;
            }

            catch (XmlException err)
            {
                err.ToString();
                arrFindValue.Clear();
                return arrFindValue;
            }
            catch
            {
                arrFindValue.Clear();
                return arrFindValue;
            }
        }

        /// <summary>
        /// Xml File의 중복된 Element를 찾아 Number로 선택해서 검색하는 함수
        /// </summary>
        /// <param name="iNum">중복된 Element 검색 번호</param>
        /// <param name="strElementKey">Xml File Element</param>
        /// <param name="strAttributeValue">Xml File Attribute Value</param>
        /// <param name="strValue">Xml File String</param>
        /// <returns>TRUE : 성공, FALSE : 실패</returns>

        public bool FindElementSelectNum(int iNum, string strElementKey, string strAttributeValue, ref string strValue)
        {
            if (m_XmlPathFileName.Length == 0)
            {
                return false;
            }
            if (m_doc == null)
            {
                return false;
            }

            try
            {
                XPathNavigator xpNavigator = m_doc.CreateNavigator();
                XPathNodeIterator XpIterator = xpNavigator.Select(strElementKey);

                // strValue is cleared only after the guards pass; when a guard fails, the caller's
                // value is left as it was.
                strValue = "";
                int iCount = iNum;

                while (XpIterator.MoveNext())
                {
                    XmlElement myNode;
                    myNode = (XmlElement)((IHasXmlNode)XpIterator.Current).GetNode();

                    // Only elements whose Name equals strAttributeValue are counted. For Name
                    // values A, B, A with iNum 2, the third element is chosen and its Value
                    // attribute is returned.
                    if (myNode.GetAttribute(DEF_Name).Equals(strAttributeValue) == true)
                    {
                        iCount--;
                        if (iCount == 0)
                        {
                            strValue = myNode.GetAttribute(DEF_Value);
                            return true;
                        }

                    }
                }

                // Reached when fewer than iNum elements share that Name; strValue then stays
                // empty.
                return false;
            }

            catch (XmlException err)
            {
                err.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Xml File의 중복된 Element를 찾아 Null List로 선택해서 검색하는 함수
        /// </summary>
        /// <param name="iNum">중복된 Element 검색 번호</param>
        /// <param name="strElementKey">Xml File Element</param>
        /// <param name="strAttributeValue">Xml File Attribute Value</param>
        /// <param name="strValue">Xml File String</param>
        /// <returns>TRUE : 성공, FALSE : 실패</returns>

        public bool FindElementSelectNum(int iNum, string strElementKey, string strAttributeValue, out ArrayList strValue)
        {
            strValue = new ArrayList();

            if (m_XmlPathFileName.Length == 0)
            {
                return false;
            }
            if (m_doc == null)
            {
                return false;
            }

            try
            {
                bool bMatch = false;

                XPathNavigator xpNavigator = m_doc.CreateNavigator();
                XPathNodeIterator XpIterator = xpNavigator.Select(strElementKey);

                while (XpIterator.MoveNext())
                {
                    XmlElement myNode;
                    myNode = (XmlElement)((IHasXmlNode)XpIterator.Current).GetNode();

                    // Values are collected only from the first run of adjacent matches, because
                    // the first non-matching element after a match ends the loop. For Names A, A,
                    // B, A the list holds the first two Values.
                    if (myNode.GetAttribute(DEF_Name).Equals(strAttributeValue) == true)
                    {
                        strValue.Add(myNode.GetAttribute(DEF_Value));

                        bMatch = true;
                    }
                    else
                    {
                        if (bMatch == true)
                            break;
                    }
                }

                // True when at least one element matched; strValue is a new list in every case,
                // including failure.
                return bMatch;
            }

            catch (XmlException err)
            {
                err.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        #region GetData
        /// <summary>
        /// Xml File Element에 해당하는 Name,Value 데이터 List를 반환하는 함수
        /// </summary>
        /// <param name="strElementKey">Xml File Element</param>
        /// <param name="xmlStruct">Name,Value 데이터 List</param>
        /// <returns></returns>
        public bool GetElementDataList(string strElementKey, out XmlDataInfo xmlStruct)
        {
            xmlStruct = new XmlDataInfo();

            if (m_XmlPathFileName.Length == 0)
                return false;

            if (m_doc == null)
                return false;

            try
            {
                XPathNavigator xpNavigator = m_doc.CreateNavigator();
                XPathNodeIterator XpIterator = xpNavigator.Select(strElementKey);

                // Each selected element adds its Name and Value attributes to xmlStruct in
                // document order, using empty strings for missing attributes. True is returned
                // even when nothing matched, so an empty result is not an error.
                while (XpIterator.MoveNext())
                {
                    XmlElement myNode;
                    myNode = (XmlElement)((IHasXmlNode)XpIterator.Current).GetNode();

                    xmlStruct.Add(myNode.GetAttribute(DEF_Name), myNode.GetAttribute(DEF_Value));
                }
            }
            catch (XmlException err)
            {
                err.ToString();
                return false;
            }
            catch
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Xml File Element에 해당하는 Key,Value 데이터 List를 반환하는 함수 (IDCheck에 필요)
        /// </summary>
        /// <param name="strElementKey"></param>
        /// <param name="strKeyName"></param>
        /// <param name="xmlStruct"></param>
        /// <returns></returns>
        public bool GetElementDataListFromKeyName(string strElementKey, string strKeyName, out XmlDataInfo xmlStruct)
        {
            xmlStruct = new XmlDataInfo();

            if (m_XmlPathFileName.Length == 0)
                return false;

            if (m_doc == null)
                return false;

            try
            {
                XPathNavigator xpNavigator = m_doc.CreateNavigator();
                XPathNodeIterator XpIterator = xpNavigator.Select(strElementKey);

                while (XpIterator.MoveNext())
                {
                    XmlElement myNode;
                    myNode = (XmlElement)((IHasXmlNode)XpIterator.Current).GetNode();

                    // Every entry uses strKeyName as its key and that attribute of the element as
                    // its value, so all entries share one key, and an element without the
                    // attribute adds an empty value.
                    xmlStruct.Add(strKeyName, myNode.GetAttribute(strKeyName));
                }
            }
            catch (XmlException err)
            {
                err.ToString();
                return false;
            }
            catch
            {
                return false;
            }

            return true;
        }
        #endregion


        /// <summary>
        /// Xml File의 중복된 Element를 찾아 Number로 선택해서 검색하는 함수(자식노드 찾기용)
        /// </summary>
        /// <param name="iNum">중복된 Element 검색 번호</param>
        /// <param name="strElementKey">Xml File Element</param>
        /// <param name="strAttributeValue">Xml File Attribute Value</param>
        /// <param name="strValue">Xml File String</param>
        /// <returns>TRUE : 성공, FALSE : 실패</returns>

        public bool FindElementAttributeSelectNum(int iNum, string strElementKey, string strAttributeValue, ref string strValue)
        {
            if (m_XmlPathFileName.Length == 0)
            {
                return false;
            }
            if (m_doc == null)
            {
                return false;
            }

            try
            {
                XPathNavigator xpNavigator = m_doc.CreateNavigator();
                XPathNodeIterator XpIterator = xpNavigator.Select(strElementKey);

                strValue = "";
                int iCount = iNum;

                while (XpIterator.MoveNext())
                {
                    XmlElement myNode;
                    myNode = (XmlElement)((IHasXmlNode)XpIterator.Current).GetNode();

                    // Counts only elements with a non-empty Name and returns the Name of the
                    // iNum-th of those. For Names "", X, Y and iNum 2, the empty one is skipped, X
                    // makes the count 1, and Y is returned.
                    if (myNode.GetAttribute(DEF_Name).Length > 0)
                    {
                        iCount--;
                        if (iCount == 0)
                        {
                            strValue = myNode.GetAttribute(DEF_Name);
                            return true;
                        }
                        
                    }
                }

                return false;
            }

            catch (XmlException err)
            {
                err.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Xml File Element를 Number로 선택해서 Attribute Value를 찾아 Replace하는 함수
        /// </summary>
        /// <param name="iNum">중복된 Element 검색 번호</param>
        /// <param name="strElementKey">Xml File Element</param>
        /// <param name="strAttributeValue">Xml Element Name</param>
        /// <param name="strValue">Xml Element 변경 후 Value</param>
        /// <returns>TRUE : 성공, FALSE : 실패</returns>

        public bool UpdateElementSelectNum(int iNum, string strElementKey, string strAttributeValue, string strValue)
        {
            if (m_XmlPathFileName.Length == 0)
            {
                return false;
            }
            if (m_doc == null)
            {
                return false;
            }

            try
            {
                XPathNavigator xpNavigator = m_doc.CreateNavigator();
                XPathNodeIterator XpIterator = xpNavigator.Select(strElementKey);
                int iCount = iNum;

                while (XpIterator.MoveNext())
                {
                    XmlElement myNode;
                    myNode = (XmlElement)((IHasXmlNode)XpIterator.Current).GetNode();

                    // Only elements whose Name equals strAttributeValue count toward iNum; the
                    // method returns false when fewer than iNum of them exist.
                    if (myNode.GetAttribute(DEF_Name).Equals(strAttributeValue) == true)
                    {
                        iCount--;
                        if (iCount == 0)
                        {
                            // Removing before setting moves Value to the end of the attribute
                            // list, because SetAttribute changes an existing attribute in place
                            // but appends a new one. An element that had no Value simply gains it.
                            myNode.RemoveAttribute(DEF_Value);
                            myNode.SetAttribute(DEF_Value, strValue);

                            return true;
                        }
                    }
                }

                return false;
            }

            catch (XmlException err)
            {
                err.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Xml File Element의 Attribute를 수정하는 함수
        /// </summary>
        /// <param name="strElementKey">Xml File Element</param>
        /// <param name="strAttributeKey">Xml Element Attribute Key</param>
        /// <param name="strBeforeValue">Xml Element 변경 전 Value</param>
        /// <param name="strAfterValue">Xml Element 변경 후 Value</param>
        /// <returns>TRUE : 성공, FALSE : 실패</returns>

        public bool UpdateElementAttribute(string strElementKey, string strAttributeKey, string strBeforeValue, string strAfterValue)
        {
            if (m_XmlPathFileName.Length == 0)
            {
                return false;
            }
            if (m_doc == null)
            {
                return false;
            }

            try
            {
                XPathNavigator xpNavigator = m_doc.CreateNavigator();
                XPathNodeIterator XpIterator = xpNavigator.Select(strElementKey);

                while (XpIterator.MoveNext())
                {
                    XmlElement myNode;
                    myNode = (XmlElement)((IHasXmlNode)XpIterator.Current).GetNode();

                    // Only the first element whose strAttributeKey equals strBeforeValue is
                    // changed; later matches are left alone.
                    if (myNode.GetAttribute(strAttributeKey).Equals(strBeforeValue) == true)
                    {
                        //key와 value쌍을 바꾼다면 value속성은 맨뒤에 와야한다.
                        //key가 first인 경우와 value가 first인 경우 나누어서 작업
                        if (strAttributeKey.Equals(DEF_Value) == false)
                        {
                            // Value is saved, then both attributes are removed and added back key
                            // first, so the changed attribute and Value end up last, with Value
                            // after it. An element without a Value attribute gains Value="" here.
                            string strValueTemp = myNode.GetAttribute(DEF_Value);

                            myNode.RemoveAttribute(DEF_Value);
                            myNode.RemoveAttribute(strAttributeKey);

                            myNode.SetAttribute(strAttributeKey, strAfterValue);
                            myNode.SetAttribute(DEF_Value, strValueTemp);
                        }
                        else
                        {
                            // When the key is Value itself, removing it and setting it again gives
                            // it the new value and moves it to the end.
                            myNode.RemoveAttribute(strAttributeKey);

                            myNode.SetAttribute(strAttributeKey, strAfterValue);
                        }

                        return true;
                    }
                }

                return false;
            }

            catch (XmlException err)
            {
                err.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Xml File Element에 Attribute를 입력하는 함수
        /// </summary>
        /// <param name="iNum">중복된 Element 검색 번호</param>
        /// <param name="strElementKey">Xml File Element</param>
        /// <param name="strAttributeKey">Xml Element Attribute Key</param>
        /// <param name="strAttributeValue">Xml Element Attribute Value</param>
        /// <returns>TRUE : 성공, FALSE : 실패</returns>
        public bool SetAttributeElementSelectNum(int iNum, string strElementKey, string strAttributeKey, string strAttributeValue)
        {
            if (m_XmlPathFileName.Length == 0)
            {
                return false;
            }
            if (m_doc == null)
            {
                return false;
            }

            try
            {
                XPathNavigator xpNavigator = m_doc.CreateNavigator();
                XPathNodeIterator XpIterator = xpNavigator.Select(strElementKey);
                int iCount = iNum;

                while (XpIterator.MoveNext())
                {
                    XmlElement myNode;
                    // Every match counts, with no attribute filter, so only the iNum-th selected
                    // element is considered.
                    iCount--;
                    if (iCount == 0)
                    {
                        myNode = (XmlElement)((IHasXmlNode)XpIterator.Current).GetNode();

                        // An existing non-empty attribute is never overwritten. In that case the
                        // counter passes zero, no later element can match, and false is returned.
                        if (myNode.GetAttribute(strAttributeKey).Length == 0)
                        {
                            myNode.SetAttribute(strAttributeKey, strAttributeValue);

                            return true;
                        }
                    }
                }

                return false;
            }

            catch (XmlException err)
            {
                err.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Xml File Element의 Attribute Value를 찾아서 Attribute를 제거하는 함수
        /// </summary>
        /// <param name="strElementKey">Xml File Element</param>
        /// <param name="strAttributeKey">Xml Element Attribute Key</param>
        /// <param name="strValue">Xml Element Attribute Value</param>
        /// <returns>TRUE : 성공, FALSE : 실패</returns>

        public bool DeleteAttributeElement(string strElementKey, string strAttributeKey, string strValue)
        {
            if (m_XmlPathFileName.Length == 0)
            {
                return false;
            }
            if (m_doc == null)
            {
                return false;
            }

            try
            {
                XPathNavigator xpNavigator = m_doc.CreateNavigator();
                XPathNodeIterator XpIterator = xpNavigator.Select(strElementKey);

                while (XpIterator.MoveNext())
                {
                    XmlElement myNode;
                    myNode = (XmlElement)((IHasXmlNode)XpIterator.Current).GetNode();

                    // The attribute is removed only from the first element whose value matches;
                    // later matching elements keep theirs.
                    if (myNode.GetAttribute(strAttributeKey).Equals(strValue) == true)
                    {
                        myNode.RemoveAttribute(strAttributeKey);
                        return true;
                    }
                }

                return false;
            }

            catch (XmlException err)
            {
                err.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Xml File Element의 Attribute Value의 같은 Attribute를 모두 찾아서 Attribute를 제거하는 함수
        /// </summary>
        /// <param name="strElementKey">Xml File Element</param>
        /// <param name="strAttributeKey">Xml Element Attribute Key</param>
        /// <returns>TRUE : 성공, FALSE : 실패</returns>

        public bool DeleteAttributeElementAll(string strElementKey, string strAttributeKey)
        {
            if (m_XmlPathFileName.Length == 0)
            {
                return false;
            }
            if (m_doc == null)
            {
                return false;
            }

            try
            {
                XPathNavigator xpNavigator = m_doc.CreateNavigator();
                XPathNodeIterator XpIterator = xpNavigator.Select(strElementKey);

                // For each match, RemoveAll on the parent clears every child node and attribute of
                // that parent, so the matched element and its siblings are removed, not only
                // strAttributeKey. True is returned even when nothing matched.
                while (XpIterator.MoveNext())
                {
                    XmlElement myNode;
                    myNode = (XmlElement)((IHasXmlNode)XpIterator.Current).GetNode();
                    myNode.GetAttribute(strAttributeKey);
                    myNode.ParentNode.RemoveAll();
                }

                return true;
            }

            catch (XmlException err)
            {
                err.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Xml File Element의 Attribute Value를 찾아서 중복된 Attribute를 선택하여 제거하는 함수
        /// </summary>
        /// <param name="iNum">중복된 Element 검색 번호</param>
        /// <param name="strElementKey">Xml File Element</param>
        /// <param name="strAttributeKey">Xml Element Attribute Key</param>
        /// <param name="strValue">Xml Element Attribute Value</param>
        /// <returns>TRUE : 성공, FALSE : 실패</returns>

        public bool DeleteAttributeElementSelectNum(int iNum, string strElementKey, string strAttributeKey, string strValue)
        {
            if (m_XmlPathFileName.Length == 0)
            {
                return false;
            }
            if (m_doc == null)
            {
                return false;
            }

            try
            {
                XPathNavigator xpNavigator = m_doc.CreateNavigator();
                XPathNodeIterator XpIterator = xpNavigator.Select(strElementKey);

                int iCount = iNum;

                while (XpIterator.MoveNext())
                {
                    XmlElement myNode;
                    myNode = (XmlElement)((IHasXmlNode)XpIterator.Current).GetNode();

                    // Only elements whose attribute equals strValue count toward iNum; the
                    // attribute is removed from the iNum-th of them.
                    if (myNode.GetAttribute(strAttributeKey).Equals(strValue) == true)
                    {
                        iCount--;
                        if (iCount == 0)
                        {
                            myNode.RemoveAttribute(strAttributeKey);
                            return true;
                        }
                    }
                }

                return false;
            }

            catch (XmlException err)
            {
                err.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Xml File Element의 Attribute Value를 찾아서 중복된 Attribute를 선택하여 제거하는 함수
        /// 중복된 Attribute가 없는 경우 선택된 Attribute만 제거한다.
        /// </summary>
        /// <param name="iNum">중복된 Element 검색 번호</param>
        /// <param name="strElementKey">Xml File Element</param>
        /// <param name="strAttributeKey">Xml Element Attribute Key</param>
        /// <returns>TRUE : 성공, FALSE : 실패</returns>

        public bool DeleteAttributeElementSelectNum(int iNum, string strElementKey, string strAttributeKey)
        {
            if (m_XmlPathFileName.Length == 0)
            {
                return false;
            }
            if (m_doc == null)
            {
                return false;
            }

            try
            {
                XPathNavigator xpNavigator = m_doc.CreateNavigator();
                XPathNodeIterator XpIterator = xpNavigator.Select(strElementKey);

                int iCount = iNum;

                while (XpIterator.MoveNext())
                {
                    XmlElement myNode;
                    myNode = (XmlElement)((IHasXmlNode)XpIterator.Current).GetNode();

                    // Every match counts here. RemoveAttribute does nothing when the attribute is
                    // absent, and true is still returned.
                    iCount--;
                    if (iCount == 0)
                    {
                        myNode.RemoveAttribute(strAttributeKey);
                        return true;
                    }
                }

                return false;
            }

            catch (XmlException err)
            {
                err.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Xml File Element의 Element를 제거하는 함수
        /// </summary>
        /// <param name="strElementKey">Xml File Element</param>
        /// <returns>TRUE : 성공, FALSE : 실패</returns>

        public bool DeleteElement(string strElementKey)
        {
            if (m_XmlPathFileName.Length == 0)
            {
                return false;
            }
            if (m_doc == null)
            {
                return false;
            }

            try
            {
                XPathNavigator xpNavigator = m_doc.CreateNavigator();
                XPathNodeIterator XpIterator = xpNavigator.Select(strElementKey);

                string strX = Convert.ToString(xpNavigator.Value);

                bool bDeleteSuccess = false;

                while (XpIterator.MoveNext())
                {
                    XmlElement myNode;
                    myNode = (XmlElement)((IHasXmlNode)XpIterator.Current).GetNode();
                    // SelectNodes(strElementKey)[0] and the iterator's current node are both the
                    // first match in document order, so exactly one element, the first, is removed
                    // from its parent.
                    myNode.ParentNode.RemoveChild(m_doc.SelectNodes(strElementKey)[0]);
                    bDeleteSuccess = true;
                    break;
                }

                if (bDeleteSuccess == true)
                {
                    return true;
                }
                return false;
            }

            catch (XmlException err)
            {
                err.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Xml File Element의 Element를 Number로 선택해서 제거하는 함수
        /// </summary>
        /// <param name="iNum">중복된 Element 검색 번호</param>
        /// <param name="strElementKey">Xml File Element</param>
        /// <returns>TRUE : 성공, FALSE : 실패</returns>

        public bool DeleteElementSelectNum(int iNum, string strElementKey)
        {
            if (m_XmlPathFileName.Length == 0)
            {
                return false;
            }
            if (m_doc == null)
            {
                return false;
            }

            try
            {
                XPathNavigator xpNavigator = m_doc.CreateNavigator();
                XPathNodeIterator XpIterator = xpNavigator.Select(strElementKey);

                string strX = Convert.ToString(xpNavigator.Value);

                bool bDeleteSuccess = false;
                int iCount = iNum;

                while (XpIterator.MoveNext())
                {
                    XmlElement myNode;
                    myNode = (XmlElement)((IHasXmlNode)XpIterator.Current).GetNode();

                    iCount--;

                    if (iCount == 0)
                    {
                        // The node is taken again from SelectNodes at index iNum - 1, which is the
                        // same iNum-th match in document order. With iNum 3, the counter reaches
                        // zero on the third match and index 2 is removed.
                        myNode.ParentNode.RemoveChild(m_doc.SelectNodes(strElementKey)[iNum - 1]);
                        bDeleteSuccess = true;
                        break;
                    }
                }

                if (bDeleteSuccess == true)
                {
                    return true;
                }
                return false;
            }

            catch (XmlException err)
            {
                err.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Xml File Element의 Element와 Element Attribute Value를 비교하여 Element를 제거하는 함수
        /// </summary>
        /// <param name="strElementKey">Xml File Element</param>
        /// <param name="strAttributeKey">Xml Element Attribute Key</param>
        /// <param name="strValue">Xml Element Attribute Value</param>
        /// <returns>TRUE : 성공, FALSE : 실패</returns>

        public bool DeleteElement(string strElementKey, string strAttributeKey, string strValue)
        {
            if (m_XmlPathFileName.Length == 0)
            {
                return false;
            }
            if (m_doc == null)
            {
                return false;
            }

            try
            {
                XPathNavigator xpNavigator = m_doc.CreateNavigator();
                XPathNodeIterator XpIterator = xpNavigator.Select(strElementKey);

                string strX = Convert.ToString(xpNavigator.Value);

                while (XpIterator.MoveNext())
                {
                    XmlElement myNode;
                    myNode = (XmlElement)((IHasXmlNode)XpIterator.Current).GetNode();

                    // CompareTo is a culture-sensitive comparison, unlike the Equals checks in the
                    // other methods. Only the first matching element is removed.
                    if (myNode.GetAttribute(strAttributeKey).CompareTo(strValue) == 0)
                    {
                        // Removes the node whose attribute matched.
                        myNode.ParentNode.RemoveChild(myNode);
                        return true;
                    }
                }
                return false;
            }

            catch (XmlException err)
            {
                err.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Xml File을 Load하여 스트링으로 변환하는 함수
        /// </summary>
        /// <param name="strXmlFile">XML File 문자열</param>
        /// <returns>TRUE : 성공, FALSE : 실패</returns>

        public bool GetXmlList(ref string strXmlFile)
        {
            if (m_XmlPathFileName.Length == 0)
            {
                return false;
            }

            // m_doc must be loaded even though the text is read from the file on disk, so unsaved
            // edits in m_doc are not part of the returned string.
            if (m_doc == null)
            {
                return false;
            }

            try
            {
                StreamReader cFile = new StreamReader(m_XmlPathFileName);
                strXmlFile = cFile.ReadToEnd();
                cFile.Close();
                return true;
            }

            catch (XmlException err)
            {
                err.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }


        #region Comment
        /// <summary>
        /// Xml File의 Comment를 추가하는 함수
        /// </summary>
        /// <param name="strComment">입력될 Comment</param>
        /// <param name="strElementKey">Comment 위치</param>
        /// <returns>TRUE : 성공, FALSE : 실패</returns>

        public bool AddComment(string strComment, string strElementKey)
        {
            try
            {
                string strTotalXmlFile = "";

                // This method works on the saved file text rather than m_doc and writes the result
                // straight back to the file. m_doc is left unchanged, so a later XmlDocSave would
                // write m_doc over the file and drop the new comment.
                if (this.GetXmlList(ref strTotalXmlFile) == false)
                {
                    return false;
                }

                int iFullLength = strTotalXmlFile.Length;
                // strElementKey is matched as raw text, not XPath, so the first hit may lie inside
                // an attribute value or a comment that contains the same characters.
                int iStart = strTotalXmlFile.IndexOf(strElementKey, 0, iFullLength);


                // The comment is placed before the whole line that holds the key. For "<Root>\r\n
                // <Port/>" and the key "<Port", IndexOf gives 10, the last CRLF before it is at 6,
                // and adding 2 gives 8, the first character of that line.
                iStart = strTotalXmlFile.LastIndexOf(DEF_CrLf, iStart, iStart) + 2;
                int iLength = iFullLength - iStart;

                // iLastIndex is the start of the line after the key line.
                int iLastIndex = strTotalXmlFile.IndexOf(DEF_CrLf, iStart, iLength) + 2;

                string strMove1 = "";
                string strMove2 = "";

                if (iStart > 0)
                {
                    strMove1 = strTotalXmlFile.Substring(0, iStart);
                    strMove2 = strTotalXmlFile.Substring(iStart, iFullLength - iStart);
                }

                string strAdd = "";

                //<!-- Comment -->
                strAdd = strMove1 + string.Format("<!-- {0} -->\r\n", strComment) + strMove2;

                // Parsing the edited text again checks that it is still well formed before saving.
                // A comment containing "--" makes LoadXml throw, so false is returned and the file
                // is left as it was.
                XmlDataDocument cDoc = new XmlDataDocument();

                cDoc.LoadXml(strAdd);
                cDoc.Save(m_XmlPathFileName);
                return true;
            }

            catch (XmlException err)
            {
                err.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Xml File의 Comment를 가져오는 함수
        /// </summary>
        /// <param name="iNum">Comment Element 검색 번호</param>
        /// <param name="strElementKey">Comment 위치</param>
        /// <param name="strComment">Comment</param>
        /// <returns>TRUE : 성공, FALSE : 실패</returns>

        public bool GetComment(int iNum, string strElementKey, ref string strComment)
        {
            try
            {
                string strTotalXmlFile = "";

                if (this.GetXmlList(ref strTotalXmlFile) == false)
                {
                    return false;
                }

                int iFullLength = strTotalXmlFile.Length;
                int iStart = 0;

                int iNumCnt = 0;
                int iLeng = iFullLength;

                //iNum 자신의 코멘트

                for (int i = 0; i < iNum; i++)
                {
                    // Each pass moves iStart to one past the start of the next occurrence of
                    // strElementKey, so after iNum passes iStart sits just after the start of the
                    // iNum-th occurrence.
                    iStart = strTotalXmlFile.IndexOf(strElementKey, iStart, iLeng) + 1;
                    iLeng = iFullLength - iStart;
                }

                string strFind = strTotalXmlFile.Substring(0, iStart);
                string strEnd = strTotalXmlFile.Substring(iStart, iFullLength - iStart);

                iLeng = strFind.Length;
                // The nearest "!--" before that occurrence is used, so when the element has no
                // comment of its own, the comment of an earlier element is returned. When no "!--"
                // exists before it, the index is -1, Substring throws and the method returns
                // false.
                iStart = strFind.LastIndexOf("!--", iLeng, iLeng);

                string strFindComment = strTotalXmlFile.Substring(iStart, iLeng - iStart);
                string strMoveComment = "";

                iLeng = strFindComment.Length;
                iStart = strFindComment.IndexOf("-->", 0, iLeng);

                // Skips the three characters of "!--", stops at "-->" and trims the rest. For
                // "<!-- Port setting -->" followed by the key, the text between the markers is "
                // Port setting " and the result is "Port setting".
                strMoveComment = strFindComment.Substring(3, iStart - 3);
                strComment = strMoveComment.Trim();

                return true;
            }

            catch (XmlException err)
            {
                err.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Xml File의 Xsl 컨버트 함수
        /// </summary>
        /// <param name="strInputXsl">Input Xsl File</param>
        /// <param name="strOutputHtml">Output Html File</param>
        /// <returns>TRUE : 성공, FALSE : 실패</returns>
        public bool xsltConver(string strInputXsl, string strOutputHtml)
        {
            try
            {
                // The stylesheet is loaded first; the XML is then read from the file on disk, so
                // m_doc need not be loaded and unsaved edits are not part of the output.
                XslTransform xslt = new XslTransform();
                xslt.Load(strInputXsl);

                XmlDocument doc = new XmlDocument();

                string strPath = "";

                // The return value is not checked: with no path, strPath stays empty, doc.Load
                // throws and the method returns false.
                GetPathFileName(ref strPath);

                doc.Load(strPath);
                // A null encoding makes XmlTextWriter write UTF-8 and leave the encoding attribute
                // out of the declaration.
                XmlTextWriter writer = new XmlTextWriter(strOutputHtml, null);
                xslt.Transform(doc.CreateNavigator(), null, writer, null);
                writer.Close();


                return true;
            }

            catch (XmlException err)
            {
                err.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Xml File document의 Value 비교함수
        /// </summary>
        /// <param name="strElementKey">Xml File Element</param>
        /// <param name="strValue">Compare Value</param>
        /// <returns>TRUE : 반환값 일치, FALSE : 반환값 불일치</returns>

        public bool IsElementDataMatch(string strElementKey, string strValue)
        {
            if (m_XmlPathFileName.Length == 0)
            {
                return false;
            }
            if (m_doc == null)
            {
                return false;
            }

            try
            {
                XPathNavigator xpNavigator = m_doc.CreateNavigator();
                XPathNodeIterator XpIterator = xpNavigator.Select(strElementKey);

                while (XpIterator.MoveNext())
                {
                    XmlElement myNode;
                    myNode = (XmlElement)((IHasXmlNode)XpIterator.Current).GetNode();

                    // Returns true as soon as any selected element's Value attribute equals
                    // strValue under culture-sensitive CompareTo. A null strValue throws and is
                    // reported as false, and no match also gives false.
                    if (strValue.CompareTo(myNode.GetAttribute(DEF_Value)) == 0)
                    {
                        return true;
                    }
                }
            }
            catch (XmlException err)
            {
                err.ToString();
                return false;
            }
            catch
            {
                return false;
            }

            return false;

        }


        /// <summary>
        /// Xml File Node 혹은 Element 다음에 Xml Comment를 Number로 선택해서 생성하는 함수
        /// </summary>
        /// <param name="iNum">중복된 Element 검색 번호</param>
        /// <param name="strElementKey">Xml File Element</param>
        /// <param name="strAddComment">Xml File Node 혹은 Element에 생성될 Xml Comment</param>
        /// <returns>TRUE : 성공, FALSE : 실패</returns>

        public bool SetChildCommentSelectNum(int iNum, string strElementKey, string strAddComment)
        {
            if (m_XmlPathFileName.Length == 0)
            {
                return false;
            }
            if (m_doc == null)
            {
                return false;
            }

            try
            {
                XPathNavigator xpNavigator = m_doc.CreateNavigator();
                XPathNodeIterator XpIterator = xpNavigator.Select(strElementKey);

                // Uses the same 1-based selection as SetChildElementSelectNum, but the iNum-th
                // match receives a comment node instead of an element.
                int iNumCnt = iNum;
                bool bFindElement = false;

                while (XpIterator.MoveNext())
                {
                    iNumCnt--;

                    if (iNumCnt == 0)
                    {
                        ((XmlElement)((IHasXmlNode)XpIterator.Current).GetNode()).AppendChild(m_doc.CreateComment(strAddComment));

                        bFindElement = true;
                        break;
                    }
                }
                // When no iNum-th match exists, the fallback adds an element, not a comment, named
                // after the key's last step under the root, and returns true.
                if (bFindElement == false)
                {
                    string strElement = this.ConverDocElement(strElementKey);

                    if (strElement.Length > 0)
                    {
                        XmlElement docNewElement;
                        docNewElement = m_doc.CreateElement(strElement);
                        m_doc.DocumentElement.AppendChild(docNewElement);
                    }
                    else
                    {
                        return false;
                    }
                }

                return true;
            }

            catch (XmlException err)
            {
                err.ToString();
                return false;
            }
            catch
            {
                return false;
            }
        }

        #endregion Function
    }
}
