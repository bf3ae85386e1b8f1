/*
 * Holds one WDM channel's result copied from an OSA_WDM_DETAIL_RESULT struct: raw integers, scaled
 * doubles, and a 251-point wavelength and level curve. The constructor calls ClearDatas, which
 * sets MinValue markers and allocates fresh arrays. SetStructToData fills everything, and it is
 * the one method here that sets bValid to true. Dip level and SNR arrive with their own invalid
 * codes, which become double.MinValue on the scaled side, the same marker an unfilled field has.
 */
using System;
using static OsaClassLibrary.MeasDocInterfaceWrapperOSA;

namespace OsaClassLibrary
{
    public class ResultWDMDetail : MeasureResultBase
    {
        /// <summary>
        /// Raw codes meaning a missing dip level or SNR. They are compared with the struct values
        /// and affect only the double fields.
        /// </summary>
        private const int InvalidDipLevel = -999999;
        private const int InvalidSNR = -99999;

        private int m_nWave;
        private int m_nLevel;
        private int m_nDipWave;
        private int m_nDipLevel;
        private int m_nSearchType;
        private int m_nSNR;
        private int m_nSnrType;
        private int m_nCurvePoint;

        private int[] m_nWaveCurvePoint;
        private double[] m_dLevelCurvePoint;
        private double[] m_dLevelCurveW;

        private double m_dWave;
        private double m_dLevel;
        private double m_dDipWave;
        private double m_dDipLevel;
        private double m_dSNR;
        private double[] m_dWaveCurvePoint;

        private bool m_bValid = false;

        public int Wave
        {
            get { return m_nWave; }
        }

        public int Level
        {
            get { return m_nLevel; }
        }

        public int DipWave
        {
            get { return m_nDipWave; }
        }

        public int DipLevel
        {
            get { return m_nDipLevel; }
        }

        public int SearchType
        {
            get { return m_nSearchType; }
        }

		public int SNR
        {
        	get { return m_nSNR; }
        }   
        
        public int MainPeakWave
        {
            get { return m_nSnrType; }
        }

        public int CurvePoint
        {
            get { return m_nCurvePoint; }
        }

        public double DoubleWave
        {
            get { return m_dWave; }
        }

        public double DoubleLevel
        {
            get { return m_dLevel; }
        }

        public double DoubleDipWave
        {
            get { return m_dDipWave; }
        }

        public double DoubleDipLevel
        {
            get { return m_dDipLevel; }
        }
        
        public double DoubleSNR
        {
            get { return m_dSNR; }
        }        

        public bool bValid
        {
            get { return m_bValid; }
            set { m_bValid = value; }
        }

        public ResultWDMDetail()
        {
            ClearDatas();
        }

        public void ClearDatas()
        {
            int Number = 251;

            m_nWave = Int32.MinValue;
            m_nLevel = Int32.MinValue;
            m_nDipWave = Int32.MinValue;
            m_nDipLevel = Int32.MinValue;
            m_nSearchType = Int32.MinValue;
            m_nSNR = Int32.MinValue;
            m_nSnrType = Int32.MinValue;
            // Cleared to 1 rather than to a MinValue marker.
            m_nCurvePoint = 1;

            // Fresh arrays on each clear; arrays obtained earlier from the getters keep the old
            // values.
            m_nWaveCurvePoint = new int[Number];
            m_dWaveCurvePoint = new double[Number];
            m_dLevelCurvePoint = new double[Number];
            m_dLevelCurveW = new double[Number];

            m_dWave = Double.MinValue;
            m_dLevel = Double.MinValue;
            m_dDipWave = Double.MinValue;
            m_dDipLevel = Double.MinValue;
            m_dSNR = Double.MinValue;

            m_bValid = false;
        }

        public double[] GetWaveCurve()
        {
            return m_dWaveCurvePoint;
        }

        public double[] GetLevelCurve()
        {
            return m_dLevelCurveW;
        }

        public int[] GetWaveCurveInt()
        {
            return m_nWaveCurvePoint;
        }

        /// <summary>
        /// Only reads the struct. Wave, level and dip wave are divided by UNIT_WAVE_SCALE, and SNR
        /// by 100. The integer fields always receive the raw struct values, invalid codes included.
        /// </summary>
        public void SetStructToData(ref OSA_WDM_DETAIL_RESULT result)
        {
            int Number = 251;
            m_nWave = result.nWave;
            m_nLevel = result.nLevel;
            m_nDipWave = result.nDipWave;
            m_nDipLevel = result.nDipLevel;
            m_nSearchType = result.nSearchType;
            m_nSNR = result.nSNR;
            m_nSnrType = result.nSnrType;

            m_dWave = (double)result.nWave / MeasConstant.UNIT_WAVE_SCALE;
            m_dLevel = (double)result.nLevel / MeasConstant.UNIT_WAVE_SCALE;
            m_dDipWave = (double)result.nDipWave / MeasConstant.UNIT_WAVE_SCALE;
            
            //Valid / Invalid判定
            //ResultWDMList.Widthで値が入ってこないことがある
            //そのためResultWDMDetalからの判定
            //Invalid値入って来たら、doubleの最小値を入れて、Form側で切り分け
            if (result.nDipLevel != InvalidDipLevel)
            {
                m_dDipLevel = (double)result.nDipLevel / MeasConstant.UNIT_WAVE_SCALE;
            }
            else
            {
                m_dDipLevel = double.MinValue;
            }
            // For example, nSNR 2345 gives 23.45, while nSNR -99999 gives double.MinValue and SNR
            // still returns -99999.
            if (result.nSNR != InvalidSNR)
            {
                m_dSNR = (double)result.nSNR / (double)100;
            }
            else
            {
                m_dSNR = double.MinValue;
            }
            m_nCurvePoint = result.nCurvePoint;

            // Copies exactly 251 entries whatever nCurvePoint is, so both struct arrays need at
            // least 251 values or this throws. The copy is done in place, so arrays already
            // returned by the getters see the new data.
            for (int nRes = 0; nRes < Number; nRes++)
            {
                m_nWaveCurvePoint[nRes] = result.nWaveCurvePoint[nRes];
                m_dWaveCurvePoint[nRes] = (double)m_nWaveCurvePoint[nRes] / MeasConstant.UNIT_WAVE_SCALE;

            }

            for (int nRes = 0; nRes < Number; nRes++)
            {
                // Level points arrive as floating point. The raw copy goes to m_dLevelCurvePoint,
                // which has no getter, and the scaled copy goes to m_dLevelCurveW.
                m_dLevelCurvePoint[nRes] = (double)result.dLevelCurvePoint[nRes];
                m_dLevelCurveW[nRes] = (double)m_dLevelCurvePoint[nRes] / MeasConstant.UNIT_WAVE_SCALE;
            }

            // Set last, so it becomes true only if every copy above finished without throwing. In
            // ResultWDM's arrays, loaded slots therefore show bValid true and the remaining slots
            // false.
            m_bValid = true;
        }
    }
}
