namespace AppLibBase
{
    /// <summary>
    /// Manual scale information
    /// </summary>
    public class ManualScaleInfo
    {
        /// <summary>
        /// position
        /// </summary>
        private double m_Position;
        /// <summary>
        /// division string
        /// </summary>
        private string m_strDiv;

        /// <summary>
        /// Get/Set position
        /// </summary>
        public double Position
        {
            get
            {
                return m_Position;
            }
            set
            {
                // Stored as given, with no range check.
                m_Position = value;
            }
        }

        /// <summary>
        /// Get/Set division string
        /// </summary>
        public string DivString
        {
            get
            {
                return m_strDiv;
            }
            set
            {
                // Stored as given and may be null.
                m_strDiv = value;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ManualScaleInfo()
        {
        }
    }
}
