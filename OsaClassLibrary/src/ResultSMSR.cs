/*
 * Holds one SMSR analysis result as raw integers plus scaled doubles. The two deltas are divided
 * by 10000, and the side-mode and max-peak wave and level by 1000. ClearDatas sets sentinels and
 * clears bValid. SetStructToData overwrites every field with no marker checks and never sets
 * bValid.
 */
namespace OsaClassLibrary
{
    public class ResultSMSR : MeasureResultBase
    {
        private int m_nDeltaLambda;
        private int m_nDeltaLevel;
        private int m_nSideModePeakWave;
        private int m_nSideModePeakLevel;
        private double m_dDeltaLambda;
        private double m_dDeltaLevel;
        private double m_dSideModePeakWave;
        private double m_dSideModePeakLevel;
        /// <summary>
        /// Public fields that code outside the class can write. They hold only scaled values with
        /// no integer copy, and the DoubleMaxPeak getters read them.
        /// </summary>
        public double m_dMaxPeakWave;
        public double m_dMaxPeakLevel;
        private bool m_bValid;

        public int DeltaLambda
        {
            get { return this.m_nDeltaLambda; }
        }

        public int DeltaLevel
        {
            get { return this.m_nDeltaLevel; }
        }

        public int SideModePeakWave
        {
            get { return this.m_nSideModePeakWave; }
        }

        public int SideModePeakLevel
        {
            get { return this.m_nSideModePeakLevel; }
        }

        public double DoubleDeltaLambda
        {
            get { return this.m_dDeltaLambda; }
        }

        public double DoubleDeltaLevel
        {
            get { return this.m_dDeltaLevel; }
        }

        public double DoubleSideModePeakWave
        {
            get { return this.m_dSideModePeakWave; }
        }

        public double DoubleSideModePeakLevel
        {
            get { return this.m_dSideModePeakLevel; }
        }

        public double DoubleMaxPeakWave
        {
            get { return m_dMaxPeakWave; }
        }

        public double DoubleMaxPeakLevel
        {
            get { return m_dMaxPeakLevel; }
        }

        public bool bValid
        {
            get { return this.m_bValid; }
            set { this.m_bValid = value; }
        }

        public ResultSMSR()
        {
            this.ClearDatas();
        }

        public void ClearDatas()
        {
            this.m_nDeltaLambda = int.MinValue;
            this.m_nDeltaLevel = int.MinValue;
            this.m_nSideModePeakWave = int.MinValue;
            this.m_nSideModePeakLevel = int.MinValue;

            this.m_dDeltaLambda = double.MinValue;
            this.m_dDeltaLevel = double.MinValue;
            this.m_dSideModePeakWave = double.MinValue;
            this.m_dSideModePeakLevel = double.MinValue; 
            this.m_dMaxPeakWave = double.MinValue;
            this.m_dMaxPeakLevel = double.MinValue;
            this.m_bValid = false;
        }

        public void SetStructToData(
            ref MeasDocInterfaceWrapperOSA.OSA_SMSR_RESULT result)
        {
            this.m_nDeltaLambda = result.nDeltaLambda;
            this.m_nDeltaLevel = result.nDeltaLevel;
            this.m_nSideModePeakWave = result.nSideModePeakWave;
            this.m_nSideModePeakLevel = result.nSideModePeakLevel;
        
            // For example, nDeltaLevel 352100 gives 35.21 and nSideModePeakWave 1551200 gives
            // 1551.2.
            this.m_dDeltaLambda = this.m_nDeltaLambda / 1.0E+4;
            this.m_dDeltaLevel = this.m_nDeltaLevel / 1.0E+4;
            this.m_dSideModePeakWave = this.m_nSideModePeakWave /
                                       1000.0;
            // The side-mode level keeps three decimals here, whereas ResultDFBLD divides the same
            // kind of field by 100.
            this.m_dSideModePeakLevel = this.m_nSideModePeakLevel /
                                        1000.0;
            // Max peak values are read straight from the struct and stored only in scaled form.
            this.m_dMaxPeakWave = result.nMaxPeakWave / 1000.0;
            this.m_dMaxPeakLevel = result.nMaxPeakLevel / 1000.0;
        }
    }
}
