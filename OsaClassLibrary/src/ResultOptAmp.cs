/*
 * Holds an optical amplifier result copied from an OSA_OPT_AMP_RESULT struct: scalar values in raw
 * integer and scaled double form, plus a curve of 251 wavelength points and 251 level points. The
 * constructor calls ClearDatas, which sets the scalars to MinValue markers and allocates fresh
 * 251-entry arrays. SetStructToData fills the scalars and copies all 251 curve entries into those
 * arrays. The Get...Curve methods return the internal arrays themselves, so callers see later
 * fills and can change the stored data.
 */
using System;
using static OsaClassLibrary.MeasDocInterfaceWrapperOSA;

namespace OsaClassLibrary
{
    public class ResultOptAmp : MeasureResultBase
    {
        private int m_nNF;
        private int m_nRes;
        private int m_nGain;
        private int m_nSignalWave;
        private int m_nASELevelRes;
        private int m_nCurvePoint;
        private int m_nPinLevel;
        private int m_nPoutLevel;

        private int[] m_nWaveCurvePoint;
        private double[] m_dLevelCurvePoint;
        private double[] m_dLevelCurveW;

        private double m_dNF;
        private double m_dRes;
        private double m_dGain;
        private double m_dSignalWave;
        private double m_dASELevelRes;
        private double m_dPinLevel;
        private double m_dPoutLevel;

        private double[] m_dWaveCurvePoint;
        /// <summary>
        /// Set to false on clear and changed afterwards only through InvalidMaskedSpan;
        /// SetStructToData leaves it as it is.
        /// </summary>
        private bool m_invalidMaskedSpan;

        private bool m_bValid = false;

        public int NF
        {
            get { return m_nNF; }
        }


        public int Res
        {
            get { return m_nRes; }
        }

        public int Gain
        {
            get { return m_nGain; }
        }

        public int SignalWave
        {
            get { return m_nSignalWave; }
        }

        public int ASELevelRes
        {
            get { return m_nASELevelRes; }
        }

        public int PinLevel
        {
            get { return m_nPinLevel; }
        }

        public int PoutLevel
        {
            get { return m_nPoutLevel; }
        }

        public double DoubleNF
        {
            get { return m_dNF; }
        }      
        public double DoubleRes
        {
            get { return m_dRes; }
        }

        public double DoubleGain
        {
            get { return m_dGain; }
        }

        public double DoubleSignalWave
        {
            get { return m_dSignalWave; }
        }

        public double DoubleASELevelRes
        {
            get { return m_dASELevelRes; }
        }

        public double DoublePinLevel
        {
            get { return m_dPinLevel; }
        }

        public double DoublePoutLevel
        {
            get { return m_dPoutLevel; }
        }

        /// <summary>
        /// Number of curve points reported by the struct. The arrays always hold 251 entries,
        /// whatever this count is.
        /// </summary>
        public int CurvePoint
        {
            get { return m_nCurvePoint; }
        }

        public bool InvalidMaskedSpan
        {
            get { return m_invalidMaskedSpan; }
            set {m_invalidMaskedSpan = value;}
        }
        
        public bool bValid
        {
            get { return m_bValid; }
            set { m_bValid = value; }
        }

        public ResultOptAmp()
        {
            ClearDatas();
        }

        public void ClearDatas()
        {
            // Must match the 251-entry loop bound in SetStructToData; smaller arrays here would
            // make those copy loops throw IndexOutOfRangeException.
            int Number = 251;
            m_nNF = Int32.MinValue;
            m_nRes = Int32.MinValue;
            m_nGain = Int32.MinValue;
            m_nSignalWave = Int32.MinValue;
            m_nASELevelRes = Int32.MinValue;
            m_nPinLevel = Int32.MinValue;
            m_nPoutLevel = Int32.MinValue;
            // Cleared to 1, not to a MinValue marker like the scalar fields.
            m_nCurvePoint = 1;


            // New arrays replace the old ones, so an array obtained earlier from a getter keeps
            // its old contents and no longer follows this object.
            m_nWaveCurvePoint = new int[Number];
            m_dWaveCurvePoint = new double[Number];
            m_dLevelCurvePoint = new double[Number];
            m_dLevelCurveW = new double[Number];

            m_dNF = Double.MinValue;
            m_dRes = Double.MinValue;
            m_dGain = Double.MinValue;
            m_dSignalWave = Double.MinValue;
            m_dASELevelRes = Double.MinValue;
            m_dPinLevel = Double.MinValue;
            m_dPoutLevel = Double.MinValue;
            m_invalidMaskedSpan = false;

            m_bValid = false;
        }

        public double[] GetWaveCurve()
        {
            return m_dWaveCurvePoint;
        }

        /// <summary>
        /// Returns the scaled level curve. The raw copy in m_dLevelCurvePoint has no getter.
        /// </summary>
        public double[] GetLevelCurve()
        {
            return m_dLevelCurveW;
        }

        public int[] GetWaveCurveInt()
        {
            return m_nWaveCurvePoint;
        }

        /// <summary>
        /// Only reads the struct. Two divisors are used: NF, gain and ASE level are divided by 100,
        /// so an nGain of 2350 gives 23.5. Resolution, signal wave and the pin/pout levels are
        /// divided by UNIT_WAVE_SCALE. bValid and InvalidMaskedSpan are not changed here.
        /// </summary>
        public void SetStructToData(ref OSA_OPT_AMP_RESULT result)
        {
            int Number = 251;
            m_nNF = result.nNF;
            m_nRes = result.nRes;
            m_nGain = result.nGain;
            m_nSignalWave = result.nSignalWave;
            m_nASELevelRes = result.nASELevelRes;
            m_nPinLevel = result.nPinLevel;
            m_nPoutLevel = result.nPoutLevel;

            m_dNF = (double)result.nNF / (double)100;
            m_dRes = (double)result.nRes / MeasConstant.UNIT_WAVE_SCALE;
            m_dGain = (double)result.nGain / (double)100;
            m_dSignalWave = (double)result.nSignalWave / MeasConstant.UNIT_WAVE_SCALE;
            m_dASELevelRes = (double)result.nASELevelRes / (double)100;
            m_dPinLevel = (double)result.nPinLevel / MeasConstant.UNIT_WAVE_SCALE;
            m_dPoutLevel = (double)result.nPoutLevel / MeasConstant.UNIT_WAVE_SCALE;
            m_nCurvePoint = result.nCurvePoint;

            // Copies all 251 entries whatever nCurvePoint says, so the struct's nWaveCurvePoint
            // must hold at least 251 values or this throws. The values are written into the
            // existing arrays, so arrays already returned by the getters see the new data.
            for (int nRes = 0; nRes < Number; nRes++)
            {
                m_nWaveCurvePoint[nRes] = result.nWaveCurvePoint[nRes];
                m_dWaveCurvePoint[nRes] = (double)m_nWaveCurvePoint[nRes] / MeasConstant.UNIT_WAVE_SCALE;

            }

            for (int nRes = 0; nRes < Number; nRes++)
            {
                // The level curve arrives as floating point already; it is stored raw and then
                // scaled into m_dLevelCurveW.
                m_dLevelCurvePoint[nRes] = (double)result.dLevelCurvePoint[nRes];
                m_dLevelCurveW[nRes] = (double)m_dLevelCurvePoint[nRes] / MeasConstant.UNIT_WAVE_SCALE;
            }
        }
    }
}
