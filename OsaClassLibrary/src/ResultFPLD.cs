/*
 * Holds one FP LD analysis result as raw integers from the interop struct plus scaled doubles. The
 * constructor and ClearDatas set int.MinValue and double.MinValue sentinels and clear bValid.
 * SetStructToData copies and scales every field with no marker checks, so any value the struct
 * carries is treated as a reading. bValid is not touched by SetStructToData and must be set by the
 * caller.
 */
namespace OsaClassLibrary
{
    public class ResultFPLD : MeasureResultBase
    {
        private int m_nMainPeakWave;
        private int m_nMainPeakLevel;
        /// <summary>
        /// The mode count is kept only as an integer and has no scaled copy.
        /// </summary>
        private int m_nNdbLossModeCount;
        private int m_nMeanWave;
        private int m_nModeSpacing;
        private int m_nFWHM2p35Sigma;
        private int m_nTotalPower;
        private int m_nSigma;
        private double m_dMainPeakWave;
        private double m_dMainPeakLevel;
        private double m_dMeanWave;
        private double m_dModeSpacing;
        private double m_dFWHM2p35Sigma;
        private double m_dTotalPower;
        private double m_dSigma;
        /// <summary>
        /// Separate from the base SaveValid flag; SetStructToData changes neither.
        /// </summary>
        private bool m_bValid;
        
        public int MainPeakWave
        {
            get { return this.m_nMainPeakWave; }
        }

        public int MainPeakLevel
        {
            get { return this.m_nMainPeakLevel; }
        }

        public int NdbLossModeCount
        {
            get { return this.m_nNdbLossModeCount; }
        }

        public int MeanWave
        {
            get { return this.m_nMeanWave; }
        }

        public int ModeSpacing
        {
            get { return this.m_nModeSpacing; }
        }

        public int FWHM2p35Sigma
        {
            get { return this.m_nFWHM2p35Sigma; }
        }

        public int TotalPower
        {
            get { return this.m_nTotalPower; }
        }

        public int Sigma
        {
            get { return this.m_nSigma; }
        }

        public double DoubleMainPeakWave
        {
            get { return this.m_dMainPeakWave; }
        }

        public double DoubleMainPeakLevel
        {
            get { return this.m_dMainPeakLevel; }
        }

        public double DoubleMeanWave
        {
            get { return this.m_dMeanWave; }
        }

        public double DoubleModeSpacing
        {
            get { return this.m_dModeSpacing; }
        }

        public double DoubleFWHM2p35Sigma
        {
            get { return this.m_dFWHM2p35Sigma; }
        }

        public double DoubleTotalPower
        {
            get { return this.m_dTotalPower; }
        }

        public double DoubleSigma
        {
            get { return this.m_dSigma; }
        }

        public bool bValid
        {
            get { return this.m_bValid; }
            set { this.m_bValid = value; }
        }

        /// <summary>
        /// Starts cleared, so every getter returns a sentinel until data is loaded.
        /// </summary>
        public ResultFPLD()
        {
            this.ClearDatas();
        }

        /// <summary>
        /// Only this method and the constructor produce sentinels; SetStructToData never translates
        /// a raw value into one.
        /// </summary>
        public void ClearDatas()
        {
            this.m_nMainPeakWave = int.MinValue;
            this.m_nMainPeakLevel = int.MinValue;
            this.m_nNdbLossModeCount = int.MinValue;
            this.m_nMeanWave = int.MinValue;
            this.m_nModeSpacing = int.MinValue;
            this.m_nFWHM2p35Sigma = int.MinValue;
            this.m_nTotalPower = int.MinValue;
            this.m_nSigma = int.MinValue;

            this.m_dMainPeakWave = double.MinValue;
            this.m_dMainPeakLevel = double.MinValue;
            this.m_dMeanWave = double.MinValue;
            this.m_dModeSpacing = double.MinValue;
            this.m_dFWHM2p35Sigma = double.MinValue;
            this.m_dTotalPower = double.MinValue;
            this.m_dSigma = double.MinValue;

            this.m_bValid = false;
        }

        public void SetStructToData(ref MeasDocInterfaceWrapperOSA.OSA_FP_LD_RESULT result)
        {
            this.m_nMainPeakWave = result.nMainPeakWave;
            this.m_nMainPeakLevel = result.nMainPeakLevel;
            this.m_nNdbLossModeCount = result.nNdbLossModeCount;
            this.m_nMeanWave = result.nMeanWave;
            this.m_nModeSpacing = result.nModeSpacing;
            this.m_nFWHM2p35Sigma = result.nFWHM2p35Sigma;
            this.m_nTotalPower = result.nTotalPower;
            this.m_nSigma = result.nSigma;

            // Wave, mean wave, spacing, FWHM and sigma are divided by 1000, and peak level and
            // total power by 100. For example, nMainPeakWave 1310456 gives 1310.456 and
            // nTotalPower 312 gives 3.12.
            this.m_dMainPeakWave = result.nMainPeakWave / 1000.0;
            this.m_dMainPeakLevel = result.nMainPeakLevel / 100.0;
            this.m_dMeanWave = result.nMeanWave / 1000.0;
            this.m_dModeSpacing = result.nModeSpacing / 1000.0;
            this.m_dFWHM2p35Sigma = result.nFWHM2p35Sigma / 1000.0;
            this.m_dTotalPower = result.nTotalPower / 100.0;
            this.m_dSigma = result.nSigma / 1000.0;
        }
    }
}
