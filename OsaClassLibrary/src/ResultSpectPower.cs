/*
 * Holds one spectrum power result: the center wavelength divided by 10000 and the measured power
 * divided by 1000, each also kept raw. ClearDatas sets sentinels and clears bValid.
 * SetStructToData overwrites both values with no marker checks.
 */
namespace OsaClassLibrary
{
    public class ResultSpectPower:MeasureResultBase
    {
        private int m_nLambdaCenter;
        private int m_MeasurePower;
        private double m_dLambdaCenter;
        private double m_dMeasurePower;
        private bool m_bValid;

        public int LambdaCenter
        {
            get { return this.m_nLambdaCenter; }
        }

        public int MeasurePower
        {
            get { return this.m_MeasurePower; }
        }

        public double DoubleLambdaCenter
        {
            get { return this.m_dLambdaCenter; }
        }

        public double DoubleMeasurePower
        {
            get { return this.m_dMeasurePower; }
        }

        public bool bValid
        {
            get { return this.m_bValid; }
            set { this.m_bValid = value; }
        }


        public ResultSpectPower()
        {
            this.ClearDatas();
        }

        public void ClearDatas()
        {
            this.m_nLambdaCenter = int.MinValue;
            this.m_MeasurePower = int.MinValue;

            this.m_dLambdaCenter = double.MinValue;
            this.m_dMeasurePower = double.MinValue;

            this.m_bValid = false;
        }

        public void SetStructToData(
            ref MeasDocInterfaceWrapperOSA.OSA_SPECT_POWER_RESULT result)
        {
            this.m_nLambdaCenter = result.nLambdaCenter;
            this.m_MeasurePower = result.MeasurePower;

            this.m_dLambdaCenter = this.m_nLambdaCenter / 1.0E+4;
            // For example, raw 15500000 gives 1550.0, and MeasurePower -1234 gives -1.234.
            this.m_dMeasurePower = this.m_MeasurePower / 1000.0;
        }
    }
}
