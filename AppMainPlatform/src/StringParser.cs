/*
 * Splits a delimited line into fields, comma-separated by default, keeping separators that fall
 * inside double quotes, and stores the fields in order in an ArrayList. SetDataString replaces the
 * stored fields while Add appends to them; both run ParserString and then AddLocalToPublic. Fields
 * are read back by index or as an array. GetBindString joins them again, quoting any field that
 * contains the separator, so parsing the result splits it the same way.
 */
using System.Collections;
using System.Text;

namespace AppMainPlatform
{
    public class StringParser
    {
        public enum BindStringId
        {
            Single,
            Double
        }

        #region メンバー変数

        // 区切り文字列
        public string ParserUnit
        {
            get { return m_ParserUnit; }
            set { m_ParserUnit = value; }
        }
        /// <summary>
        /// ParserString compares it with one character at a time, so only a one-character value can
        /// split a line.
        /// </summary>
        private string m_ParserUnit = ",";

        // 両端くくり文字列
        private string m_DoubleQurt = "\"";
        private string[] m_BindString = new string[]{"'", "\""};

        // パース配列
        private ArrayList m_DataList = new ArrayList();
        #endregion

        #region 関数

        public StringParser()
        {
        }

        /// <summary>
        /// 読み込んだデータ文字列を再配置し、保存（再生成）
        /// </summary>
        /// <param name="stData"></param>
        /// <returns></returns>
        public bool SetDataString(string stData)
        {
            // 初期化して
            m_DataList = new ArrayList();

            return Add(stData);
        }

        /// <summary>
        /// 追加（再生成とは違います）
        /// </summary>
        /// <param name="stData"></param>
        /// <returns></returns>
        public bool Add(string stData)
        {
            // Null or empty input parses to an empty array, so Add returns true and the stored
            // fields stay as they were.
            string[] stParse = (string[])ParserString(stData);

            if (stParse == null || stParse.Length < 0)
            {
                return false;
            }

            AddLocalToPublic(stParse);

            return true;
        }

        /// <summary>
        /// データ配列より出力
        /// </summary>
        /// <param name="nIndex"></param>
        public string Get(int nIndex)
        {
            string stRet = null;

            // Returns null when nIndex is beyond the last field.
            if (IsGetData(nIndex))
            {
                stRet = GetSingleQartErase((string)m_DataList[nIndex]);
            }

            return stRet;
        }

        /// <summary>
        /// 元の文字列に結合して返す
        /// </summary>
        /// <returns></returns>
        public string GetBindString()
        {
            // An empty list gives null rather than an empty string.
            if (!IsGetData(0))
            {
                return null;
            }

            int nLastIndex = m_DataList.Count - 1;    // Last Index

            StringBuilder sb = new StringBuilder();
            int nCount = 0;

            string stTemp;

            foreach (string stData in m_DataList)
            {
                stTemp = stData;

                if (! IsSingleQuart(stData))
                {
                    // スペース（区切り文字を含む場合）
                    if (stData.IndexOf(ParserUnit) >= 0)
                    // スペース合った場合
                    {
                        // Quoting a field that holds the separator keeps it whole on the next
                        // parse: fields a, b,c and d join to a,"b,c",d.
                        stTemp = m_DoubleQurt + stData + m_DoubleQurt;
                    }
                }

                // ParserUnitが足りないよ。
                if (nLastIndex > nCount)
                {
                    stTemp = stTemp + ParserUnit;
                }

                sb.Append(stTemp);

                nCount++;
            }

            return sb.ToString();
        }

        /// <summary>
        /// データ配列より出力
        /// </summary>
        public string[] GetDataAllToArray()
        {
            // An empty list yields an empty array.
            string[] stRet = (string[])m_DataList.ToArray(typeof(string));

            for (int i = 0; i < stRet.Length; i++)
            {
                stRet[i] = GetSingleQartErase(stRet[i]);
            }

            return stRet;
        }

        /// <summary>
        /// データ配列の数量を返す
        /// </summary>
        /// <returns></returns>
        public int GetCount()
        {
            return m_DataList.Count;
        }

        private string[] ParserString(string str)
        {
            int i = 0,
                len,
                start = 0;
            string stKey;
            bool IsDoubleQuart = false;
            ArrayList array = new ArrayList();

            if (str == null || str.Length <= 0)
            {
                return new string[0];
            }

            // Appending a separator ends the last field, so the loop emits it like the others.
            str = str + ParserUnit;
            len = str.Length;

            for (i = 0; i < len; i++)
            {
                stKey = str[i].ToString();

                // A double quote toggles quoted mode, and while it is on, separators are part of
                // the field. In a,"b,c",d the comma inside the quotes is skipped and the field
                // "b,c" is emitted with its outer quotes stripped.
                if (!IsDoubleQuart && stKey == ParserUnit)
                {
                    string stTemp = str.Substring(start, i - start);

                    // 文字列
                    if (stTemp.StartsWith("\"") && stTemp.EndsWith("\""))
                    {
                        stTemp = stTemp.Substring(1, stTemp.Length - 2);
                    }

                    array.Add(stTemp);

                    start = i + 1;
                }
                else if (stKey == "\"")
                {
                    IsDoubleQuart = !IsDoubleQuart;
                }
            }

            // This runs only when quotes were left open, so the appended separator was never
            // matched: for a,"b the tail becomes "b with its quote kept and the added separator
            // cut off.
            if (i > start)
            {
                // 区切り部分減らす
                string stTemp = str.Substring(start, i - start - 1);

                array.Add(stTemp);
            }

            return (string[])array.ToArray(typeof(string));
        }

        /// <summary>
        /// ローカルの配列保持物をパブリックへ流し込む。
        /// </summary>
        /// <param name="stData"></param>
        private void AddLocalToPublic(string[] stData)
        {
            // Null or empty input leaves the list unchanged.
            if (stData == null || stData.Length == 0)
            {
                return;
            }

            for (int i = 0; i < stData.Length; i++)
            {
                m_DataList.Add(stData[i]);
            }
        }

        /// <summary>
        /// 配列の有効性
        /// </summary>
        /// <returns></returns>
        private bool IsGetData(int nIndex)
        {
            bool bRet = true;

            // データ配列の数と要求がミスマッチ
            if ((m_DataList.Count - 1) < nIndex)
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// クォートで囲まれている
        /// </summary>
        /// <returns></returns>
        private bool IsSingleQuart(string stData)
        {
            return false;
        }

        /// <summary>
        /// クォートを除去する
        /// </summary>
        /// <returns></returns>
        private string GetSingleQartErase(string stData)
        {
            return stData;
        }
        #endregion

    }
}
