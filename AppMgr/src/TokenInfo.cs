namespace AppMgr
{
    /// <summary>
    /// A named flag recording whether a token is held. Reads and writes of hold are serialized
    /// through the lock on this instance.
    /// </summary>
    public class TokenInfo
    {
        string m_Name = string.Empty;
        bool m_Hold = false;
        public TokenInfo(string name, bool hold)
        {
            m_Name = name;
            m_Hold = hold;
        }
        public string name
        {
            get { return m_Name; }
        }
        /// <summary>
        /// Setting the flag performs no check, so setting it to true when it is already held
        /// succeeds and is not treated as a conflict.
        /// </summary>
        public bool hold
        {
            get 
            {
                lock (this)
                {
                    return m_Hold;
                }
            }
            set 
            {
                lock (this)
                {
                    m_Hold = value;
                }
            }
        }
    }
}
