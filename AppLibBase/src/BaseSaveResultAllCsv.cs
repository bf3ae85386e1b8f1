using System.IO;
using AppMainPlatform;

namespace AppLibBase
{
    /// <summary>
    /// Writes results as text: the app name line, then for each group a header line followed by
    /// Name,Value lines.
    /// </summary>
    public class BaseSaveResultAllCsv : BaseSaveResultAll
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="arCsvData">Calc result data</param>
        /// <param name="strAppName">application short name</param>
        /// <param name="strGroupName">grouping name</param>
        public BaseSaveResultAllCsv(Platform platform, System.Collections.ArrayList arCsvData, string strAppName, string strGroupName)
            : base(platform, arCsvData, strAppName, strGroupName)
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
            // Error mode 1 is set around file access. It is restored after the try, also when an
            // exception was caught.
            uint oldErrorMode = FileControl.SetErrorMode(1);
            try
            {
                StreamWriter writer = new StreamWriter(strFullPath);
                bRet = WriteAppName(writer);
                if (bRet)
                {
                    bRet = WriteNumber(writer);
                }
                writer.Close();
            }
            catch
            {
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
        protected virtual bool WriteAppName(StreamWriter writer)
        {
            bool bRet = true;
            try
            {
                writer.WriteLine(m_strAppName);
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
        protected virtual bool WriteNumber(StreamWriter writer)
        {
            bool bRet = true;
            try
            {
                int i;
                System.Collections.ArrayList arGroupName = new System.Collections.ArrayList();
                System.Collections.ArrayList arFilledGroup = new System.Collections.ArrayList();
                // Group number scanning
                for (i = 0; i < m_arData.Count; i++)
                {
                    BaseResultAttributeItem item = (BaseResultAttributeItem)m_arData[i];
                    bool bFound = false;
                    // Empty groups become the group name plus Number. This
                    // changes the item itself, so later saves see the filled value.
                    if (item.GroupNum == string.Empty)
                    {
                        item.GroupNum = m_strGroupName + item.Number.ToString();
                        arFilledGroup.Add(item.GroupNum);
                    }

                    // Collect distinct group keys in the order they first appear.
                    for (int j = 0; j < arGroupName.Count; j++)
                    {
                        string strGroup = (string)arGroupName[j];
                        if (string.Compare(strGroup, item.GroupNum) == 0)
                        {
                            bFound = true;
                            break;
                        }
                    }

                    if (!bFound)
                        arGroupName.Add(item.GroupNum);
                }

                for (i = 0; i < arGroupName.Count; i++)
                {
                    string strGroup = (string)arGroupName[i];

                    // Group header line: "Result Name Group3" for a filled group, "Trace3" for a given one.
                    writer.WriteLine(arFilledGroup.Contains(strGroup) ? "Result Name " + strGroup : strGroup);

                    // Write orver all number item of one grouping number
                    if (!WriteNumberInside(writer, strGroup))
                    {
                        bRet = false;
                        break;
                    }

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
        protected virtual bool WriteNumberInside(TextWriter writer, string groupNum)
        {
            bool bRet = true;
            try
            {
                // Group number scanning
                for (int i = 0; i < m_arData.Count; i++)
                {
                    BaseResultAttributeItem item = (BaseResultAttributeItem)m_arData[i];
                    // Case-sensitive comparison.
                    if (string.Compare(item.GroupNum, groupNum) == 0)
                    {
                        // One line per item, e.g. "Peak,1.5". Name and value are written unquoted.
                        writer.Write(item.Name);
                        writer.Write(",");
                        writer.Write(item.Value);
                        writer.Write(writer.NewLine);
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
