/*
 * Holds one envelope analysis result. It stores center and width as raw integers and as values
 * divided by 10000, and the peak level divided by 1000. It also derives left and right edges from
 * center and width, and keeps a 300-entry index array. ClearDatas sets sentinels and drops the
 * array. SetStructToData overwrites everything with no marker checks and leaves bValid to the
 * caller.
 */
using System;

namespace OsaClassLibrary
{
    public class ResultEnvelope : MeasureResultBase
    {
        private int m_nLambdaCenter;
        private int m_nDeltaLambda;
        private int m_nEnvelopePoint;
        private double m_dLambdaCenter;
        private double m_dDeltaLambda;
        private double m_dMaxPeakLevel;
        private double m_dLeftWave;
        private double m_dRightWave;
        /// <summary>
        /// Null until SetStructToData runs, and null again after ClearDatas.
        /// </summary>
        private int[] m_nEnvelopeIndexArray;
        private bool m_bValid;

        public int LambdaCenter
        {
            get { return this.m_nLambdaCenter; }
        }

        public int DeltaLambda
        {
            get { return this.m_nDeltaLambda; }
        }

        public int EnvelopePoint
        {
            get { return this.m_nEnvelopePoint; }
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

        public ResultEnvelope()
        {
            this.ClearDatas();
        }

        public void ClearDatas()
        {
            this.m_nLambdaCenter = int.MinValue;
            this.m_nDeltaLambda = int.MinValue;
            this.m_nEnvelopePoint = int.MinValue;

            this.m_dLambdaCenter = double.MinValue;
            this.m_dDeltaLambda = double.MinValue;
            this.m_dMaxPeakLevel = double.MinValue;
            this.m_dLeftWave = double.MinValue;
            this.m_dRightWave = double.MinValue;

            this.m_nEnvelopeIndexArray = null;

            this.m_bValid = false;
        }

        /// <summary>
        /// Returns the stored array itself, so a caller's changes show up here; may be null.
        /// </summary>
        public int[] GetEnvelopeIndexArray()
        {
            return this.m_nEnvelopeIndexArray;
        }

        public void SetStructToData(
            ref MeasDocInterfaceWrapperOSA.OSA_ENVELOPE_RESULT result)
        {
            this.m_nLambdaCenter = result.nLambdaCenter;
            this.m_nDeltaLambda = result.nDeltaLambda;
            this.m_nEnvelopePoint = result.nEnvelopePoint;

            // Wavelengths carry four decimals, while the peak level carries three.
            this.m_dLambdaCenter = this.m_nLambdaCenter / 1.0E+4;
            this.m_dDeltaLambda = this.m_nDeltaLambda / 1.0E+4;
            this.m_dMaxPeakLevel = result.nMaxPeakLevel / 1000.0;

            // The edges are the center minus and plus half the width, computed in decimal after
            // each double is converted to decimal. For example, raw 15501234 and 2000 give
            // 1550.1234 and 0.2, so the edges are 1550.0234 and 1550.2234.
            this.m_dLeftWave = (double) ((decimal) this.m_dLambdaCenter -
                                         ((decimal) this.m_dDeltaLambda /
                                          (new decimal(2))));
            this.m_dRightWave = (double) ((decimal) this.m_dLambdaCenter +
                                          ((decimal) this.m_dDeltaLambda /
                                           (new decimal(2))));

            // Exactly 300 entries are copied whatever nEnvelopePoint holds. Array.Copy throws if
            // the source is null or has fewer than 300 elements.
            this.m_nEnvelopeIndexArray = new int[300];            
            Array.Copy(result.nEnvelopeIndex, this.m_nEnvelopeIndexArray, 300);
        }
    }
}
