using System.Collections;

namespace AppMainPlatform
{
    /// <summary>
    /// Xmlのキーと値の管理クラス
    /// </summary>
    public class XmlKeyValueInfo
    {
        /// <summary>
        /// xmlのキー
        /// </summary>
        private string m_xmlkey = null;

        /// <summary>
        /// xmlのキー：プロパティ
        /// </summary>
        public string XmlKey
        {
            get { return m_xmlkey; }
            set { m_xmlkey = value; }
        }

        /// <summary>
        /// xmlの値
        /// </summary>
        private string m_xmlvalue = null;

        /// <summary>
        /// xmlの値：プロパティ
        /// </summary>
        public string XmlValue
        {
            get { return m_xmlvalue; }
            set { m_xmlvalue = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="strKey">キー</param>
        /// <param name="strValue">値</param>
        public XmlKeyValueInfo(
            string strKey,
            string strValue
            )
        {
            m_xmlkey = strKey;
            m_xmlvalue = strValue;
        }
    }

    /// <summary>
    /// データ保存用のXml作成クラス
    /// </summary>
    public class XmlDataInfo
    {
        /// <summary>
        /// XmlKeyValueInfo
        /// </summary>
        private ArrayList m_XmlData = new ArrayList();

        /// <summary>
        /// XmlKeyValueInfoのプロパティ
        /// </summary>
        public ArrayList XmlData
        {
            // The same list instance is returned, so the caller can add or remove entries
            // directly.
            get { return m_XmlData; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public XmlDataInfo()
        {
        }

        /// <summary>
        /// XmlKeyValueInfoに追加する
        /// </summary>
        /// <param name="strKey">キー</param>
        /// <param name="strValue">値</param>
        public void Add(
            string strKey,
            string strValue
            )
        {
            // Null keys or values are stored as given, without validation.
            m_XmlData.Add(new XmlKeyValueInfo(strKey, strValue));
        }
    }
}
