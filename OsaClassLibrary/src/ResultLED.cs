/*
 * Holds one LED measurement result in two forms: the raw integers copied from an OSA_LED_RESULT
 * struct, and doubles made by dividing each integer by a scale constant from MeasConstant. The
 * constructor runs ClearDatas, which sets every value field to Int32.MinValue or Double.MinValue
 * and clears the validity flag. A field that still holds that marker has not been filled since the
 * last clear. SetStructToData then overwrites both sets of fields from the struct. The validity
 * flag is kept apart from the data and changes only through bValid or ClearDatas.
 */
using System;
using static OsaClassLibrary.MeasDocInterfaceWrapperOSA;

namespace OsaClassLibrary
{
    public class ResultLED : MeasureResultBase
    {
        private int m_nSigma;
        private int m_nMainPeakWave;
        private int m_nMainPeakLevel;
        private int m_nFWHM2p35Sigma;
        private int m_nMeanWave;
        private int m_nCutLevelWidth;
        private int m_nPeakDens1nm;//中央波長密度(-20dB → 2020)
        private int m_nFWHM;
        private int m_nTotalPower;
        /// <summary>
        /// Integer-only value: SetStructToData copies it, but it has no double counterpart, so no
        /// Double property exists for it.
        /// </summary>
        private int m_nNdbWidth;
        private int m_nKSigma;

        private double m_dMainPeakWave;
        private double m_dMainPeakLevel;
        private double m_dFWHM2p35Sigma;
        private double m_dMeanWave;
        private double m_dCutLevelWidth;
        private double m_dPeakDens1nm;//中央波長密度(-20dB → 20.20)
        private double m_dFWHM;
        private double m_dTotalPower;
        private double m_dSigma;
        private double m_dKSigma;

        /// <summary>
        /// Starts false and ClearDatas resets it to false. SetStructToData never sets it, so after
        /// a fill its value is whatever was last assigned through bValid.
        /// </summary>
        private bool m_bValid = false;

        public int Sigma
        {
            get { return m_nSigma; }
        }

        public int MainPeakWave
        {
            get { return m_nMainPeakWave; }
        }

        public int MainPeakLevel
        {
            get { return m_nMainPeakLevel; }
        }

        public int FWHM2p35Sigma
        {
            get { return m_nFWHM2p35Sigma; }
        }

        public int MeanWave
        {
            get { return m_nMeanWave; }
        }

        public int CutLevelWidth
        {
            get { return m_nCutLevelWidth; }
        }

        public int PeakDens1nm
        {
            get { return m_nPeakDens1nm; }
        }

        public int FWHM
        {
            get { return m_nFWHM; }
        }

        public int TotalPower
        {
            get { return m_nTotalPower; }
        }

        public int NdbWidth
        {
            get { return m_nNdbWidth; }
        }

        public int KSigma
        {
            get { return m_nKSigma; }
        }

        public double DoubleSigma
        {
            get { return m_dSigma; }
        }

        public double DoubleMainPeakWave
        {
            get { return m_dMainPeakWave; }
        }

        public double DoubleMainPeakLevel
        {
            get { return m_dMainPeakLevel; }
        }

        public double DoubleFWHM2p35Sigma
        {
            get { return m_dFWHM2p35Sigma; }
        }

        public double DoubleMeanWave
        {
            get { return m_dMeanWave; }
        }

        public double DoubleCutLevelWidth
        {
            get { return m_dCutLevelWidth; }
        }

        /// <summary>
        /// Scaled form of the same field that PeakDens1nm returns raw.
        /// </summary>
        public double DoublePeakDens
        {
            get { return m_dPeakDens1nm; }
        }

        public double DoubleFWHM
        {
            get { return m_dFWHM; }
        }

        public double DoubleTotalPower
        {
            get { return m_dTotalPower; }
        }

        public double DoubleKSigma
        {
            get { return m_dKSigma; }
        }

        public bool bValid
        {
            get
            { return m_bValid; }
            set
            { m_bValid = value; }
        }

        public ResultLED()
        {
            ClearDatas();
        }

        /// <summary>
        /// Resets the object to its empty state so it can be reused. Comparing a field with
        /// Int32.MinValue or Double.MinValue tells whether it has been filled since this call.
        /// </summary>
        public void ClearDatas()
        {
            m_nMainPeakWave = Int32.MinValue;
            m_nMainPeakLevel = Int32.MinValue;
            m_nFWHM2p35Sigma = Int32.MinValue;
            m_nMeanWave = Int32.MinValue;
            m_nCutLevelWidth = Int32.MinValue;
            m_nPeakDens1nm = Int32.MinValue;
            m_nFWHM = Int32.MinValue;
            m_nTotalPower = Int32.MinValue;
            m_nNdbWidth = Int32.MinValue;
            m_nSigma = Int32.MinValue;
            m_nKSigma = Int32.MinValue;

            m_dMainPeakWave = Double.MinValue;
            m_dMainPeakLevel = Double.MinValue;
            m_dFWHM2p35Sigma = Double.MinValue;
            m_dMeanWave = Double.MinValue;
            m_dCutLevelWidth = Double.MinValue;
            m_dPeakDens1nm = Double.MinValue;
            m_dFWHM = Double.MinValue;
            m_dTotalPower = Double.MinValue;
            m_dSigma = Double.MinValue;
            m_dKSigma = Double.MinValue;

            m_bValid = false;
        }

        /// <summary>
        /// Only reads the struct, even though it is passed by ref. Each double is the raw integer
        /// divided by its scale: wavelength positions by UNIT_WAVE_SCALE, and widths and sigma
        /// values by LENGTH_WAVE_SCALE. Level, density and power each use their own level scale.
        /// Casting the numerator to double keeps the fractional part. bValid is left as it was.
        /// </summary>
        public void SetStructToData(ref OSA_LED_RESULT result)
        {
            m_nSigma = result.nSigma;
            m_nMainPeakWave = result.nMainPeakWave;
            m_nMainPeakLevel = result.nMainPeakLevel;
            m_nFWHM2p35Sigma = result.nFWHM2p35Sigma;
            m_nMeanWave = result.nMeanWave;
            m_nCutLevelWidth = result.nCutLevelWidth;
            m_nPeakDens1nm = result.nPeakDens1nm;
            m_nFWHM = result.nFWHM;
            m_nTotalPower = result.nTotalPower;
            m_nNdbWidth = result.nNdbWidth;
            m_nKSigma = result.nKSigma;

            // Sigma and KSigma use LENGTH_WAVE_SCALE, the same divisor as the width values, so
            // they come out in the same unit as FWHM.
            m_dSigma = (double)result.nSigma / MeasConstant.LENGTH_WAVE_SCALE;
            m_dMainPeakWave = (double)result.nMainPeakWave / MeasConstant.UNIT_WAVE_SCALE;
            m_dMainPeakLevel = (double)result.nMainPeakLevel / (double)MeasConstant.UNIT_LEV_SCALE;
            m_dFWHM2p35Sigma = (double)result.nFWHM2p35Sigma / MeasConstant.LENGTH_WAVE_SCALE;
            m_dMeanWave = (double)result.nMeanWave / MeasConstant.UNIT_WAVE_SCALE;
            m_dCutLevelWidth = (double)result.nCutLevelWidth / MeasConstant.LENGTH_WAVE_SCALE;
            m_dPeakDens1nm = (double)result.nPeakDens1nm / (double)MeasConstant.DEN_LEV_SCALE;
            m_dFWHM = (double)result.nFWHM / MeasConstant.LENGTH_WAVE_SCALE;
            m_dTotalPower = (double)result.nTotalPower / MeasConstant.PWR_LEV_SCALE;
            m_dKSigma = (double)(result.nKSigma) / MeasConstant.LENGTH_WAVE_SCALE;
        }
    }
}
