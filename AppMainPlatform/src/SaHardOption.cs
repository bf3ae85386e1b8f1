/*
 * Maps option switch strings to numeric indices: ON to 1, OFF to 0, NON to 3 and NOFF to 2. Each
 * record holds one string and one index, and an empty record starts as null and -1.
 */
namespace AppMainPlatform
{
    public class HardOptionSwRecord
    {
        private string m_szValueString;

        public string ValueString
        {
            get { return m_szValueString; }
            set { m_szValueString = value; }
        }

        public int ValueIndex
        {
            get { return m_nValueIndex; }
            set { m_nValueIndex = value; }
        }
        private int m_nValueIndex = -1;

        public HardOptionSwRecord()
        {
            this.m_szValueString = null;
            this.m_nValueIndex = -1;
        }

        public HardOptionSwRecord(string szValueString, int nValueIndex)
        {
            this.m_szValueString = szValueString;
            this.m_nValueIndex = nValueIndex;
        }
    }


    public class HardOptionSwTable
    {
        private static HardOptionSwRecord[] m_Table;

        public HardOptionSwTable()
        {
        }

        /// <summary>
        /// Builds the table on the first call and keeps it in a static field. Later calls return
        /// the same array, so any change one caller makes to it is seen by all callers.
        /// </summary>
        public static HardOptionSwRecord[] CreateTable()
        {
            if (m_Table != null)
            {
                return m_Table;
            }

            m_Table = new HardOptionSwRecord[]{
                new HardOptionSwRecord("ON",1),
                new HardOptionSwRecord("OFF",0),
                new HardOptionSwRecord("NON",3),
                new HardOptionSwRecord("NOFF",2)
            };

            return m_Table;
        }
    }

}
