/*
 * Holds one correction table as a fixed array of MAX_DATA_NUM X/Y points, plus a count of the used
 * prefix. SetCorrData is the range-checked way to write a point, and it grows CorrDataNum to cover
 * the highest index written. Initialize resets the table for reuse. ToServiceData copies every
 * slot, used or not, into the service structure array.
 */
using static ConfigLib.SAHCS;

namespace ConfigDoc
{
    /// <summary>
    /// Correction Data
    /// </summary>
    public class Correction
    {
        /// <summary>
        /// X is a frequency in Hz. Y is a level in thousandths of a dB, as CorrectionManager stores
        /// it, so the Y limits span -100.000 to +100.000 dB.
        /// </summary>
        public const int MAX_DATA_NUM = 4096;
        public const long MIN_X = -1000000000L;
        public const long MAX_X = 400000000000L;
        public const int MIN_Y = -100000;
        public const int MAX_Y = 100000;

        private int m_CorrDataNum = 0;
        /// <summary>
        /// The constructor fills every slot with an object, so any index below MAX_DATA_NUM can be
        /// read without a null check, unless the setter has replaced the array.
        /// </summary>
        private CorrectionData[] m_CorrData = new CorrectionData[MAX_DATA_NUM];

        public int CorrDataNum
        {
            get { return m_CorrDataNum; }
            set { m_CorrDataNum = value; }
        }

        public CorrectionData[] CorrData
        {
            get { return m_CorrData; }
            set { m_CorrData = value; }
        }

        public Correction()
        {
            for (int i = 0; i < m_CorrData.Length; i++)
            {
                m_CorrData[i] = new CorrectionData();
            }
        }

        //---------------------------------------------------------------------

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize()
        {
            m_CorrDataNum = 0;
            for (int i = 0; i < m_CorrData.Length; i++)
            {
                m_CorrData[i].Initialize();
            }
        }

        //---------------------------------------------------------------------


        public bool SetCorrData(int nIndex, long lX, int nY)
        {
            bool bResult = false;
            // The index must be 0 to 4095 and both values must lie within the limits; otherwise
            // nothing changes and the method returns false.
            if (nIndex >= 0 && m_CorrData.Length > nIndex)
            {
                if (lX >= MIN_X && lX <= MAX_X && nY >= MIN_Y && nY <= MAX_Y)
                {
                    // The count is only ever raised. Writing index 9 into an empty table makes
                    // CorrDataNum 10 and leaves slots 0 to 8 as they were.
                    if (m_CorrDataNum < nIndex + 1)
                    {
                        m_CorrDataNum = nIndex + 1;
                    }
                    m_CorrData[nIndex].X = lX;
                    m_CorrData[nIndex].Y = nY;
                    bResult = true;
                }
            }
            return bResult;

        }
        //---------------------------------------------------------------------
        /// <summary>
        /// ToSAHCS_USER_CORRECTION
        /// </summary>
        public SAHCS_USER_CORRECTION[] ToServiceData()
        {
            SAHCS_USER_CORRECTION[] uc = new SAHCS_USER_CORRECTION[MAX_DATA_NUM];    
        
            // Loops over all MAX_DATA_NUM slots rather than just CorrDataNum, so the result has
            // 4096 entries.
            for (int i = 0; i < MAX_DATA_NUM; i++)
            {
                uc[i].frequency = this.CorrData[i].X;
                uc[i].level = this.CorrData[i].Y;
            }
            return uc;
        }
    }
}
