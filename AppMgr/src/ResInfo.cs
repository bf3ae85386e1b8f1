namespace AppMgr
{
    /// <summary>
    /// Counts how many units of a named resource remain. m_remain stays within 0..m_count.
    /// </summary>
    public class ResInfo
    {
        string m_name = string.Empty;
        string m_type = string.Empty;
        int m_count = 0;
        int m_remain = 0;

        public ResInfo(string name, string type, int count)
        {
            m_name = name;
            m_type = type;
            m_count = count;
            m_remain = count;
        }
        /// <summary>
        /// Takes one unit. Returns false without waiting when none are left, or when count is zero
        /// or negative.
        /// </summary>
        public bool GetRes()
        {
            lock (this)
            {
                if (m_remain > 0)
                {
                    m_remain--;
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Gives one unit back. Extra returns beyond count are ignored, so the remaining number
        /// never goes above count.
        /// </summary>
        public void ReduceRes()
        {
            lock (this)
            {
                if (m_remain < m_count)
                {
                    m_remain++;
                }
            }
        }
        public string type
        {
            get { return m_type; }
        }
        public string name
        {
            get { return m_name; }
        }
        public int count
        {
            get { return m_count; }
        }
    }
}
