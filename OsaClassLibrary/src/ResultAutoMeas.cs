/*
 * Holds one automatic-measurement result copied from a threshold-result struct, keeping the center
 * and delta values both as raw integers and as doubles scaled down by 10000. The constructor calls
 * ClearDatas, so until SetStructToData runs, every value reads as its type's MinValue sentinel and
 * bValid is false.
 */
using System.Windows.Forms;

namespace OsaClassLibrary
{
    public class ResultAutoMeas : MeasureResultBase
    {
        int m_nLambdaCenter;
        int m_nDeltaLambda;
        double m_dLambdaCenter;
        double m_dDeltaLambda;

        bool m_bValid;
        public int LambdaCenter
        {
            get
            {
                return this.m_nLambdaCenter;
            }
        }
        public int DeltaLambda
        {
            get
            {
                return this.m_nDeltaLambda;
            }
        }
        public double DoubleLambdaCenter
        {
            get
            {
                return this.m_dLambdaCenter;
            }
        }
        public double DoubleDeltaLambda
        {
            get
            {
                return this.m_dDeltaLambda;
            }
        }
        public bool bValid
        {
            set
            {
                this.m_bValid = value;
            }
            get
            {
                return this.m_bValid;

            }
        }
        public ResultAutoMeas()
        {
            this.ClearDatas();
        }

        public void ClearDatas()
        {
            // MinValue marks "no data yet", so callers can tell an unfilled result from a real
            // reading of zero.
            this.m_nLambdaCenter = int.MinValue;
            this.m_nDeltaLambda = int.MinValue;
            this.m_dLambdaCenter = double.MinValue;
            this.m_dDeltaLambda = double.MinValue;

            this.m_bValid = false;
        }
        /// <summary>
        /// Overwrites all four values from the struct but leaves bValid unchanged, so callers set
        /// validity separately through the property.
        /// </summary>
        public void SetStructToData(ref MeasDocInterfaceWrapperOSA.OSA_THRESHOLD_RESULT result)
       { 
            this.m_nLambdaCenter = result.nLambdaCenter;
            this.m_nDeltaLambda = result.nDeltaLambda;
            // The integer is divided by 10000 as a double, e.g. 15500000 becomes 1550.0; the cast
            // keeps the fractional part.
            this.m_dLambdaCenter = (double)(result.nLambdaCenter) / 10000 ;
            this.m_dDeltaLambda = (double)(result.nDeltaLambda) / 10000 ;
            
        }
    }
}
