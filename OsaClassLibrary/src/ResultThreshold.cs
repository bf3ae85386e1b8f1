/*
 * Holds one threshold analysis result. It stores center and width as raw integers and as values
 * divided by 10000, and the peak level divided by 1000. Left and right edges are derived from
 * center and width. The constructor and ClearDatas set sentinels and clear bValid. SetStructToData
 * overwrites every field with no marker checks and leaves bValid to the caller.
 */
namespace OsaClassLibrary
{
    public class ResultThreshold : MeasureResultBase
    {
        private int m_nLambdaCenter;
        private int m_nDeltaLambda;
        private double m_dLambdaCenter;
        private double m_dDeltaLambda;
        private double m_dMaxPeakLevel;
        private double m_dLeftWave;
        private double m_dRightWave;
        private bool m_bValid;

        public int LambdaCenter
        {
            get { return this.m_nLambdaCenter; }
        }

        public int DeltaLambda
        {
            get { return this.m_nDeltaLambda; }
        }

        public double DoubleLambdaCenter
        {
            get { return this.m_dLambdaCenter; }
        }

        public double DoubleDeltaLambda
        {
            get { return this.m_dDeltaLambda; }
        }

        public double DoubleMaxPeakLevel
        {
            get { return this.m_dMaxPeakLevel; }
        }

        public double DoubleLeftWave
        {
            get { return this.m_dLeftWave; }
        }

        public double DoubleRightWave
        {
            get { return this.m_dRightWave; }
        }

        public bool bValid
        {
            get { return this.m_bValid; }
            set { this.m_bValid = value; }
        }

        public ResultThreshold()
        {
            this.ClearDatas();
        }

        /// <summary>
        /// Every value becomes its type's minimum, which the base formatter shows as a mask.
        /// </summary>
        public void ClearDatas()
        {
            this.m_nLambdaCenter = int.MinValue;
            this.m_nDeltaLambda = int.MinValue;
            this.m_dLambdaCenter = double.MinValue;
            this.m_dDeltaLambda = double.MinValue;
            this.m_dMaxPeakLevel = double.MinValue;
            this.m_dLeftWave = double.MinValue;
            this.m_dRightWave = double.MinValue;
            this.m_bValid = false;
        }

        public void SetStructToData(
            ref MeasDocInterfaceWrapperOSA.OSA_THRESHOLD_RESULT result)
        {
            this.m_nLambdaCenter = result.nLambdaCenter;
            this.m_nDeltaLambda = result.nDeltaLambda;

            this.m_dLambdaCenter = this.m_nLambdaCenter / 1.0E+4;
            this.m_dDeltaLambda = this.m_nDeltaLambda / 1.0E+4;
            // For example, nMaxPeakLevel -5000 gives -5.0.
            this.m_dMaxPeakLevel = result.nMaxPeakLevel / 1000.0;

            // The edges are the center minus and plus half the width, computed in decimal. For
            // example, raw 15500000 and 1000 give 1550.0 and 0.1, so the edges are 1549.95 and
            // 1550.05.
            this.m_dLeftWave = (double) ((decimal) this.m_dLambdaCenter -
                                         ((decimal) this.m_dDeltaLambda /
                                          (new decimal(2))));
            this.m_dRightWave = (double) ((decimal) this.m_dLambdaCenter +
                                          ((decimal) this.m_dDeltaLambda /
                                           (new decimal(2))));
        }
    }
}
