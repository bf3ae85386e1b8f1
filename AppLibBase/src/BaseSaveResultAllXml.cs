/*
 * Saves the shared result items as an indented UTF-8 XML file. The root element is named after the
 * application short name, with one child element per distinct group in first-seen order, each
 * holding one Attribute element per item with Name and Value attributes. Write calls WriteAppName,
 * which calls WriteNumber, which calls WriteNumberInside once per group. Each level catches its
 * own exceptions and reports false. Items with an empty group are given the grouping name plus
 * their Number in place, and that change stays on the items after the save.
 */
using System;
using System.Text;
using System.Xml;
using AppMainPlatform;

namespace AppLibBase
{
    public class BaseSaveResultAllXml : BaseSaveResultAll
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="arXmlData">Calc result data</param>
        /// <param name="strAppName">application short name</param>
        /// <param name="strGroupName">grouping name</param>
        public BaseSaveResultAllXml(Platform platform, System.Collections.ArrayList arXmlData, string strAppName, string strGroupName)
            : base(platform, arXmlData, strAppName, strGroupName)
        {
        }

        /// <summary>
        /// Execunt write.
        /// </summary>
        /// <param name="strFullPath">file path</param>
        /// <returns>Execunt succeful<br/>true:Successful<br/>false:Fail</returns>
        protected override bool Write(string strFullPath)
        {
            bool bRet = true;
            // The process error mode is switched for the write and the previous mode is put back
            // afterwards, also when an exception was caught.
            uint oldErrorMode = FileControl.SetErrorMode(1);
            try
            {
                // XmlTextWriter creates the file, or overwrites it if it exists.
                XmlTextWriter xmlWriter = new XmlTextWriter(strFullPath, Encoding.UTF8);
                xmlWriter.Formatting = Formatting.Indented;

                // Write Start Document
                xmlWriter.WriteStartDocument();

                // The result is kept, but the document is still ended, flushed and closed when it
                // is false, so a partly written file can remain.
                bRet = WriteAppName(xmlWriter);

                // Write End Document
                xmlWriter.WriteEndDocument();
                // Flush and Close run in order so buffered output reaches the file before the
                // handle is released.
                xmlWriter.Flush();
                xmlWriter.Close();
            }
            catch
            {
                // Any exception from creating, writing or closing the file ends as false. The
                // caller sees no exception.
                bRet = false;
            }
            FileControl.SetErrorMode(oldErrorMode);

            return bRet;
        }

        /// <summary>
        /// Write app name
        /// </summary>
        /// <param name="writer"></param>
        /// <returns>Execunt succeful<br/>true:Successful<br/>false:Fail</returns>
        protected virtual bool WriteAppName(XmlTextWriter writer)
        {
            bool bRet = true;
            // The application short name becomes the root element name, so it must be a valid XML
            // name or the write fails and false is returned.
            try
            {
                // Write Start Element(<'AppName'>)
                writer.WriteStartElement(m_strAppName);
                // Write group
                bRet = WriteNumber(writer);
                // Write End Element(</'AppName'>)
                writer.WriteEndElement();
            }
            catch
            {
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Write group number
        /// </summary>
        /// <param name="writer"></param>
        /// <returns>Execunt succeful<br/>true:Successful<br/>false:Fail</returns>
        protected virtual bool WriteNumber(XmlTextWriter writer)
        {
            // bRet stays true only if every group is written without error.
            bool bRet = true;
            try
            {
                int i;
                // This holds each distinct group name once, in the order first seen; it fixes the
                // order of the child elements.
                System.Collections.ArrayList arGroupName = new System.Collections.ArrayList();
                // Group number scanning
                for (i = 0; i < m_arData.Count; i++)
                {
                    BaseResultAttributeItem item = (BaseResultAttributeItem)m_arData[i];
                    bool bFound = false;
                    // An empty group is filled as grouping name plus Number; for example, "Trace"
                    // and 3 give "Trace3". This changes the item itself.
                    if (item.GroupNum == string.Empty)
                        item.GroupNum = m_strGroupName + item.Number.ToString();

                    // A linear scan keeps duplicates out. For example, items in groups "A1", "A1",
                    // "B2" yield the list ["A1", "B2"].
                    for (int j = 0; j < arGroupName.Count; j++)
                    {
                        string strGroup = (string)arGroupName[j];
                        if (string.Compare(strGroup, item.GroupNum) == 0)
                        {
                            bFound = true;
                            break;
                        }
                    }

                    // Only unseen groups are appended, which keeps first-seen order.
                    if (!bFound)
                        arGroupName.Add(item.GroupNum);
                }

                // create xml sub group
                for (i = 0; i < arGroupName.Count; i++)
                {
                    // Each group name is used directly as an element name.
                    string strGroup = (string)arGroupName[i];
                    // Write Start Element(<'ElementName'>)
                    writer.WriteStartElement(strGroup);

                    // Write orver all number item of one grouping number
                    if (!WriteNumberInside(writer, strGroup))
                    {
                        // Writing stops at the first group whose items fail. The false passes up
                        // through WriteAppName to Write.
                        bRet = false;
                        break;
                    }

                    // Write End Element(</'ElementName'>)
                    writer.WriteEndElement();
                }
            }
            catch
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// Write all number item of one grouping number.
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="groupNum"></param>
        /// <returns>Execunt succeful<br/>true:Successful<br/>false:Fail</returns>
        protected virtual bool WriteNumberInside(XmlTextWriter writer, string groupNum)
        {
            bool bRet = true;
            try
            {
                // Group number scanning
                for (int i = 0; i < m_arData.Count; i++)
                {
                    BaseResultAttributeItem item = (BaseResultAttributeItem)m_arData[i];
                    // Items are matched with ordinal string equality against the group name
                    // collected above.
                    if (item.GroupNum == groupNum)
                    {
                        // Write attribute element(<Attribute Name='Name' Value='Value'/>)
                        writer.WriteStartElement("Attribute");
                        // WriteAttributeString escapes characters such as quotes and ampersands in
                        // Name and Value.
                        writer.WriteAttributeString("Name", item.Name);
                        writer.WriteAttributeString("Value", item.Value);
                        writer.WriteEndElement();
                    }
                }
            }
            catch
            {
                bRet = false;
            }
            return bRet;
        }
    }
}
