/*
 * Holds one RMS analysis result as raw integers plus scaled doubles. Center and KSigma are divided
 * by 10000, and Sigma and peak level by 1000. ClearDatas sets sentinels, while SetStructToData
 * overwrites every field with no marker checks and leaves bValid to the caller.
 */
namespace OsaClassLibrary
{
    public class ResultRMS : MeasureResultBase
    {
        private int m_nLambdaCenter;
        private int m_nKSigma;
        private int m_nSigma;
        private double m_dLambdaCenter;
        private double m_dKSigma;
        private double m_dSigma;
        /// <summary>
        /// A public field, so code outside the class can overwrite the value DoubleMaxPeakLevel
        /// returns. It has no integer copy.
        /// </summary>
        public double m_dMaxPeakLevel;
        private bool m_bValid;
        
        public int LambdaCenter
        {
            get { return this.m_nLambdaCenter; }
        }

        public int KSigma
        {
            get { return this.m_nKSigma; }
        }

        public int Sigma
        {
            get { return this.m_nSigma; }
        }

        public double DoubleLambdaCenter
        {
            get { return this.m_dLambdaCenter; }
        }

        public double DoubleKSigma
        {
            get { return this.m_dKSigma; }
        }

        public double DoubleSigma
        {
            get { return this.m_dSigma; }
        }

        public double DoubleMaxPeakLevel
        {
            get { return this.m_dMaxPeakLevel; }
        }

        public bool bValid
        {
            get { return this.m_bValid; }
            set { this.m_bValid = value; }
        }

        public ResultRMS()
        {
            this.ClearDatas();
        }

        public void ClearDatas()
        {
            this.m_nLambdaCenter = int.MinValue;
            this.m_nKSigma = int.MinValue;
            this.m_nSigma = int.MinValue;

            this.m_dLambdaCenter = double.MinValue;
            this.m_dKSigma = double.MinValue;
            this.m_dSigma = double.MinValue;
            this.m_dMaxPeakLevel = double.MinValue;

            this.m_bValid = false;
        }

        public void SetStructToData(
            ref MeasDocInterfaceWrapperOSA.OSA_RMS_RESULT result)
        {
            this.m_nLambdaCenter = result.nLambdaCenter;
            this.m_nKSigma = result.nKSigma;
            this.m_nSigma = result.nSigma;

            this.m_dLambdaCenter = this.m_nLambdaCenter / 1.0E+4;
            // For example, nKSigma 25000 gives 2.5 and nSigma 1234 gives 1.234.
            this.m_dKSigma = this.m_nKSigma / 1.0E+4;
            this.m_dSigma = this.m_nSigma / 1000.0;
            this.m_dMaxPeakLevel = result.nMaxPeakLevel / 1000.0;
        }
    }
}
