namespace AppLibBase
{
    /// <summary>
    /// Calc result data information
    /// </summary>
    public class BaseResultAttributeItem
    {
        /// <summary>
        /// Grouping number
        /// </summary>
        protected string m_strGroup = "";
        /// <summary>
        /// number()
        /// </summary>
        protected int m_nNumber = -1;
        /// <summary>
        /// Item name
        /// </summary>
        protected string m_strName = "";
        /// <summary>
        /// Value
        /// </summary>
        protected string m_strValue = "";

        /// <summary>
        /// Grouping number
        /// </summary>
        public string GroupNum
        {
            // Used as the grouping key by the savers. When it is empty, they fill it in on the
            // item itself.
            get
            {
                return m_strGroup;
            }
            set
            {
                m_strGroup = value;
            }
        }
        /// <summary>
        /// number()
        /// </summary>
        public int Number
        {
            get
            {
                return m_nNumber;
            }
        }

        /// <summary>
        /// Item name
        /// </summary>
        public string Name
        {
            get
            {
                return m_strName;
            }
        }

        /// <summary>
        /// Value
        /// </summary>
        public string Value
        {
            get
            {
                return m_strValue;
            }
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="nNumber">number</param>
        /// <param name="strName">Item name</param>
        /// <param name="strValue">Value</param>
        public BaseResultAttributeItem(int nNumber, string strName, string strValue)
        {
            // This constructor leaves the group empty. The savers build it from their group name
            // and Number.
            m_nNumber = nNumber;
            m_strName = strName;
            m_strValue = strValue;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="strGroup">grouping number</param>
        /// <param name="nNumber">number</param>
        /// <param name="strName">Item name</param>
        /// <param name="strValue">Value</param>
        public BaseResultAttributeItem(string strGroup, int nNumber, string strName, string strValue)
        {
            // The key is the prefix followed by the number, e.g. "Trace" and 3 give "Trace3".
            m_strGroup = strGroup + nNumber.ToString();
            m_nNumber = nNumber;
            m_strName = strName;
            m_strValue = strValue;
        }
    }
}
