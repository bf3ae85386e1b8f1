/*
 * Holds a PMD result: differential group delay, first and last peak wavelengths and a peak count.
 * These come from an OSA_PMD_RESULT struct as raw integers and are kept with scaled doubles beside
 * them. The constructor calls ClearDatas, which marks every field with Int32.MinValue or
 * Double.MinValue and clears bValid. SetStructToData fills the fields without touching bValid.
 */
using System;
using static OsaClassLibrary.MeasDocInterfaceWrapperOSA;

namespace OsaClassLibrary
{
    public class ResultPMD : MeasureResultBase
    {
        private int m_nDiffGroupDelay;
        private int m_n1stPeakWave;
        private int m_nLastPeakWave;
        private int m_nPeakCount;

        private double m_dDiffGroupDelay;
        private double m_d1stPeakWave;
        private double m_dLastPeakWave;

        private bool m_bValid = false;

        public int DiffGroupDelay
        {
            get { return m_nDiffGroupDelay; }
        }

        /// <summary>
        /// Returns the first peak wavelength in raw form; its scaled partner is Double1stPeakWave.
        /// </summary>
        public int MainPeakWave
        {
            get { return m_n1stPeakWave; }
        }

        public int LastPeakWave
        {
            get { return m_nLastPeakWave; }
        }
        /// <summary>
        /// Has no scaled form and stays Int32.MinValue until a struct is loaded.
        /// </summary>
        public int PeakCount
        {
            get { return m_nPeakCount; }
        }
        public double DoubleDiffGroupDelay
        {
            get { return m_dDiffGroupDelay; }
        }

        public double Double1stPeakWave
        {
            get { return m_d1stPeakWave; }
        }

        public double DoubleLastPeakWave
        {
            get { return m_dLastPeakWave; }
        }

        public bool bValid
        {
            get { return m_bValid; }
            set { m_bValid = value; }
        }

        public ResultPMD()
        {
            ClearDatas();
        }

        public void ClearDatas()
        {
            m_nDiffGroupDelay = Int32.MinValue;
            m_n1stPeakWave = Int32.MinValue;
            m_nLastPeakWave = Int32.MinValue;
            m_nPeakCount = Int32.MinValue;

            m_dDiffGroupDelay = Double.MinValue;
            m_d1stPeakWave = Double.MinValue;
            m_dLastPeakWave = Double.MinValue;

            m_bValid = false;
        }
        public void SetStructToData(ref OSA_PMD_RESULT result)
        {
            m_nDiffGroupDelay = result.nDiffGroupDelay;
            m_n1stPeakWave = result.n1stPeakWave;
            m_nLastPeakWave = result.nLastPeakWave;
            m_nPeakCount = result.nPeakCount;

            // The delay is divided by 100, so a raw 1250 gives 12.5. Both peak wavelengths use
            // UNIT_WAVE_SCALE instead.
            m_dDiffGroupDelay = (double)result.nDiffGroupDelay / (double)100;
            m_d1stPeakWave = (double)result.n1stPeakWave / MeasConstant.UNIT_WAVE_SCALE;
            m_dLastPeakWave = (double)result.nLastPeakWave / MeasConstant.UNIT_WAVE_SCALE;
        }
    }
}
