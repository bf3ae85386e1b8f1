/*
 * Holds one DFB LD analysis result, keeping each raw integer field as received and a scaled double
 * copy. The constructor and ClearDatas fill every field with int.MinValue or double.MinValue,
 * which the base formatter renders as an asterisk mask. SetStructToData then overwrites the fields
 * from the interop struct. It turns the -1 and -99999 markers into those same sentinels for most
 * double fields, but for only two integer fields. bValid is reset by ClearDatas and never set
 * here, so the caller must set it after loading data.
 */
namespace OsaClassLibrary
{
    public class ResultDFBLD : MeasureResultBase
    {
        /* 結果を取得できないときに格納されている特別な値 */
        private const int InvalidWave = -1;
        private const int InvalidLevel = -99999;

        /// <summary>
        /// Raw integer copies of the struct fields. Apart from SideModePeakLevel and NdBWidth, they
        /// keep any -1 or -99999 marker exactly as received.
        /// </summary>
        private int m_nMainPeakWave;
        private int m_nMainPeakLevel;
        private int m_nModeOffset;
        private int m_nSideModePeakWave;
        private int m_nSideModePeakLevel;
        private int m_nStopBand;
        private int m_nNdbLevelDown;
        private int m_nCenterOffset;
        private int m_nSMSR;
        private int m_nSigma;
        private int m_nKSigma;
        /// <summary>
        /// Scaled copies: wavelengths, offsets, stop band, Sigma and NdbLevelDown are divided by
        /// 1000, levels and SMSR by 100, and KSigma by 10000. double.MinValue stands for no result.
        /// </summary>
        private double m_dMainPeakWave;
        private double m_dMainPeakLevel;
        private double m_dModeOffset;
        private double m_dSideModePeakWave;
        private double m_dSideModePeakLevel;
        private double m_dStopBand;
        private double m_dNdbLevelDown;
        private double m_dCenterOffset;
        private double m_dSMSR;
        private double m_dSigma;
        private double m_dKSigma;
        /// <summary>
        /// Kept only as an integer, with no scaled double copy; a -1 marker becomes int.MinValue.
        /// </summary>
        private int m_nNdBWidth;
        private bool m_bValid;

        public int MainPeakWave
        {
            get { return this.m_nMainPeakWave; }
        }

        public int MainPeakLevel
        {
            get { return this.m_nMainPeakLevel; }
        }

        public int ModeOffset
        {
            get { return this.m_nModeOffset; }
        }

        public int SideModePeakWave
        {
            get { return this.m_nSideModePeakWave; }
        }

        public int SideModePeakLevel
        {
            get { return this.m_nSideModePeakLevel; }
        }

        public int StopBand
        {
            get { return this.m_nStopBand; }
        }

        public int NdbLevelDown
        {
            get { return this.m_nNdbLevelDown; }
        }

        public int CenterOffset
        {
            get { return this.m_nCenterOffset; }
        }

        public int SMSR
        {
            get { return this.m_nSMSR; }
        }

        public int Sigma
        {
            get { return this.m_nSigma; }
        }

        public int KSigma
        {
            get { return this.m_nKSigma; }
        }

        public double DoubleMainPeakWave
        {
            get { return this.m_dMainPeakWave; }
        }

        public double DoubleMainPeakLevel
        {
            get { return this.m_dMainPeakLevel; }
        }

        public double DoubleModeOffset
        {
            get { return this.m_dModeOffset; }
        }

        public double DoubleSideModePeakWave
        {
            get { return this.m_dSideModePeakWave; }
        }

        public double DoubleSideModePeakLevel
        {
            get { return this.m_dSideModePeakLevel; }
        }

        public double DoubleStopBand
        {
            get { return this.m_dStopBand; }
        }

        public double DoubleNdbLevelDown
        {
            get { return this.m_dNdbLevelDown; }
        }

        public double DoubleCenterOffset
        {
            get { return this.m_dCenterOffset; }
        }

        public double DoubleSMSR
        {
            get { return this.m_dSMSR; }
        }

        public double DoubleSigma
        {
            get { return this.m_dSigma; }
        }

        public double DoubleKSigma
        {
            get { return this.m_dKSigma; }
        }

        public int MainNdBWidth
        {
            get { return this.m_nNdBWidth; }
        }

        public bool bValid
        {
            get { return this.m_bValid; }
            set { this.m_bValid = value; }
        }

        /// <summary>
        /// Starts cleared, so a new instance reads as no data until SetStructToData runs.
        /// </summary>
        public ResultDFBLD()
        {
            this.ClearDatas();
        }

        /// <summary>
        /// Resets every value to its type's minimum and clears bValid. SaveValid from the base
        /// class is left as it was.
        /// </summary>
        public void ClearDatas()
        {
            this.m_nMainPeakWave = int.MinValue;
            this.m_nMainPeakLevel = int.MinValue;
            this.m_nModeOffset = int.MinValue;
            this.m_nSideModePeakWave = int.MinValue;
            this.m_nSideModePeakLevel = int.MinValue;
            this.m_nStopBand = int.MinValue;
            this.m_nNdbLevelDown = int.MinValue;
            this.m_nCenterOffset = int.MinValue;
            this.m_nSMSR = int.MinValue;
            this.m_nSigma = int.MinValue;
            this.m_nKSigma = int.MinValue;

            this.m_dMainPeakWave = double.MinValue;
            this.m_dMainPeakLevel = double.MinValue;
            this.m_dModeOffset = double.MinValue;
            this.m_dSideModePeakWave = double.MinValue;
            this.m_dSideModePeakLevel = double.MinValue;
            this.m_dStopBand = double.MinValue;
            this.m_dNdbLevelDown = double.MinValue;
            this.m_dCenterOffset = double.MinValue;
            this.m_dSMSR = double.MinValue;
            this.m_dSigma = double.MinValue;
            this.m_dKSigma = double.MinValue;
            this.m_nNdBWidth = int.MinValue;

            this.m_bValid = false;
        }

        public void SetStructToData(
            ref MeasDocInterfaceWrapperOSA.OSA_DFB_LD_RESULT result)
        {
            // Main peak wave and level are copied and scaled with no marker check, so a marker in
            // either is scaled as if it were a reading.
            this.m_nMainPeakWave = result.nMainPeakWave;
            this.m_nMainPeakLevel = result.nMainPeakLevel;
            this.m_nModeOffset = result.nModeOffset;
            this.m_nSideModePeakWave = result.nSideModePeakWave;
            
            // Besides NdBWidth, this is the only integer field that maps its marker to
            // int.MinValue, so GetStringValue(int, ...) masks it.
            if (result.nSideModePeakLevel != InvalidLevel)
            {
                this.m_nSideModePeakLevel = result.nSideModePeakLevel;
            }
            else
            {
                this.m_nSideModePeakLevel = int.MinValue;
            }
            this.m_nStopBand = result.nStopBand;
            this.m_nNdbLevelDown = result.nNdbLevelDown;
            this.m_nCenterOffset = result.nCenterOffset;
            this.m_nSMSR = result.nSMSR;
            this.m_nSigma = result.nSigma;
            this.m_nKSigma = result.nKSigma;

            // For example, nMainPeakWave 1550123 gives 1550.123 and nMainPeakLevel -523 gives
            // -5.23.
            this.m_dMainPeakWave = result.nMainPeakWave / 1000.0;
            this.m_dMainPeakLevel = result.nMainPeakLevel / 100.0;
            // -1 is checked for the offsets, side-mode wave, stop band, Sigma, KSigma and
            // NdBWidth. -99999 is checked for side-mode level, NdbLevelDown and SMSR. A match
            // stores double.MinValue so the formatter shows a mask.
            if (result.nModeOffset != InvalidWave)
            {
                this.m_dModeOffset = result.nModeOffset / 1000.0;
            }
            else
            {
                this.m_dModeOffset = double.MinValue;
            }
            
            if (result.nSideModePeakWave != InvalidWave)
            {
                this.m_dSideModePeakWave = result.nSideModePeakWave / 1000.0;
            }
            else
            {
                this.m_dSideModePeakWave = double.MinValue;
            }

            if (result.nSideModePeakLevel != InvalidLevel)
            {
                this.m_dSideModePeakLevel = result.nSideModePeakLevel / 100.0;
            }
            else
            {
                this.m_dSideModePeakLevel = double.MinValue;
            }

            if (result.nStopBand != InvalidWave)
            {
                this.m_dStopBand = result.nStopBand / 1000.0;
            }
            else
            {
                this.m_dStopBand = double.MinValue;
            }

            if (result.nNdbLevelDown != InvalidLevel)
            {
                // NdbLevelDown is compared with the level marker but divided by 1000; for example,
                // raw 3000 gives 3.0.
                this.m_dNdbLevelDown = result.nNdbLevelDown / 1000.0;
            }
            else
            {
                this.m_dNdbLevelDown = double.MinValue;
            }

            if (result.nCenterOffset != InvalidWave)
            {
                this.m_dCenterOffset = result.nCenterOffset / 1000.0;
            }
            else
            {
                this.m_dCenterOffset = double.MinValue;
            }

            if (result.nSMSR != InvalidLevel)
            {
                // For example, raw nSMSR 4512 gives 45.12.
                this.m_dSMSR = result.nSMSR / 100.0;
            }
            else
            {
                this.m_dSMSR = double.MinValue;
            }

            if (result.nSigma != InvalidWave)
            {
                this.m_dSigma = result.nSigma / 1000.0;
            }
            else
            {
                this.m_dSigma = double.MinValue;
            }

            if (result.nKSigma != InvalidWave)
            {
                // KSigma keeps four decimals; for example, raw 12345 gives 1.2345.
                this.m_dKSigma = result.nKSigma / 1.0E+4;
            }
            else
            {
                this.m_dKSigma = double.MinValue;
            }

            // NdBWidth stays an integer, and only the -1 marker is replaced.
            if (result.nNdBWidth != InvalidWave)
            {
                this.m_nNdBWidth = result.nNdBWidth;
            }
            else
            {
                this.m_nNdBWidth = int.MinValue;
            }
        }
    }
}
