/*
 * Converts raw integer result records from OSA measurement interop structs into result objects
 * that keep each value twice: the integer as received and a double divided by a fixed power of
 * ten. Each class is first put into a cleared state by its constructor, where most integers are
 * Int32.MinValue and doubles are Double.MinValue. It is then filled by SetStructToData, which
 * takes the struct by ref. In the LD result, per-group flags and sentinel values decide whether a
 * double is computed or left at Double.MinValue. The amplifier result owns 300 input and 300
 * output detail objects, refills only the first PeakCount of them, and CopyDatas pushes all values
 * into another instance's existing objects.
 */
using System;

namespace OsaClassLibrary
{
    /// <summary>
    /// Result for LD
    /// </summary>
    public class ResultLD : MeasureResultBase
    {
        /// <summary>
        /// Sentinel compared against nDipLevel in SetStructToData; a match leaves DoubleDipLevel at
        /// Double.MinValue instead of nDipLevel / 1000.
        /// </summary>
        const int InvalidDipLevel = -999999;
        /// <summary>
        /// Sentinel checked for nOSNR, nOSNRRes and nMainPeakLevel; a match leaves the scaled
        /// double at Double.MinValue. The main peak wavelength and the NdbWidth value use -1 as
        /// their sentinel instead.
        /// </summary>
        const int InvalidSNR = -99999;
        #region Private variable 

        //芃SNR芃芃
        /// <summary>芃芃芃芃芃芃</summary>
        private int m_nRambdaCenter;
        /// <summary>OSNR(芃芃芃芃)</summary>
        private int m_nOSNR;
        /// <summary>OSNR(芃芃芃芃)</summary>
        private int m_nOSNRRes;
        /// <summary>-xdB芃芃</summary>
        private int m_nNdbWidth;
        /// <summary>芃芃SMSR芃芃</summary>
        private int m_nDeltaLambda;
        /// <summary>芃芃SMSR芃芃</summary>
        private int m_nDeltaLevel;

        /// <summary>acoustic phonon芃芃 low芃芃high芃芃</summary>
        private int m_nModeOffset;
        /// <summary>芃芃RMS芃芃</summary>
        private int m_nSigma;
        /// <summary>芃芃芃芃芃</summary>
        private int m_nMainPeak;
        /// <summary>Ksigma芃芃</summary>
        private int m_nKSigma;
        /// <summary>Ksigma芃芃芃芃芃芃芃芃芃芃</summary>
        private int m_nKSigmaWavelength;
        /// <summary>芃芃芃芃芃芃芃芃</summary>
        private int m_nSideModePeak;

        /// <summary>芃芃芃芃芃芃芃芃芃芃芃芃芃芃芃芃芃芃芃芃芃</summary>
        private int m_nSideMode;
        /// <summary>芃芃芃芃,芃芃芃芃,芃芃芃芃,芃芃芃低,芃芃芃低</summary>
        private int m_nNoiseType;
        /// <summary>芃芃芃芃芃芃芃芃芃芃芃芃芃芃芃芃h-toneLD</summary>
        private int m_nDipWave;
        /// <summary>芃芃芃芃芃芃芃芃芃芃芃h-toneLD</summary>
        private int m_nDipLevel;
        /// <summary>芃芃芃芃芃芃</summary>
        private int m_nMainPeakLevel;
        /// <summary>芃芃芃芃芃芃</summary>
        private int m_nSideModePeakLevel;
        /// <summary>芃芃芃芃芃芃芃芃</summary>
        private int m_nCurvePoint;
        /// <summary>芃芃芃芃芃芃</summary>
        private int[] m_nWaveCurvePoint;

        /// <summary>芃芃芃芃芃芃芃芃</summary>
        private double m_dRambdaCenter;
        /// <summary>OSNR(芃芃芃芃)</summary>
        private double m_dOSNR;
        /// <summary>OSNR(芃芃芃芃)</summary>
        private double m_dOSNRRes;
        /// <summary>-xdB芃芃</summary>
        private double m_dNdbWidth;
        /// <summary>芃芃SMSR芃芃</summary>
        private double m_dDeltaLambda;
        /// <summary>芃芃SMSR芃芃</summary>
        private double m_dDeltaLevel;

        /// <summary>acoustic phonon芃芃 low芃芃high芃芃</summary>
        private double m_dModeOffset;
        /// <summary>芃芃RMS芃芃</summary>
        private double m_dSigma;
        /// <summary>芃芃芃芃芃</summary>
        private double m_dMainPeak;
        /// <summary>Ksigma芃芃</summary>
        private double m_dKSigma;
        /// <summary>Ksigma芃芃芃芃芃芃芃芃芃芃</summary>
        private double m_dKSigmaWavelength;
        /// <summary>芃芃芃芃芃芃芃芃</summary>
        private double m_dSideModePeak;

        /// <summary>芃芃芃芃芃芃芃芃芃芃芃芃芃芃芃芃h-toneLD</summary>
        private double m_dDipWave;
        /// <summary>芃芃芃芃芃芃芃芃芃芃芃h-toneLD</summary>
        private double m_dDipLevel;
        /// <summary>芃芃芃芃芃芃</summary>
        private double m_dMainPeakLevel;
        /// <summary>芃芃芃芃芃芃</summary>
        private double m_dSideModePeakLevel;
        /// <summary>芃芃芃芃芃芃芃旌芃芃芃芃</summary>
        private double m_dSignalPeakWave;
        /// <summary>芃芃芃芃芃芃芃旌芃芃芃芃</summary>
        private double m_dSignalPeakLevel;
        /// <summary>芃芃芃芃芃芃</summary>
        private double[] m_dLevelCurvePoint;
        /// <summary>芃芃芃芃芃芃</summary>
        private double[] m_dLevelCurveW;
        /// <summary>芃芃芃芃芃芃</summary>
        private double[] m_dWaveCurvePoint;
        /// <summary>芃芃芃芃芃芃芃芃芃芃? true:芃芃芃芃? false:芃芃芃芃</summary>
        private bool m_bValid;
        /// <summary>芃RMS芃芃芃芃芃芃芃芃 true:芃芃真? false:芃芃</summary>
        private bool m_bSMSRResultValid;
        /// <summary>芃SNR-RMS芃芃芃芃芃芃芃芃 true:芃芃真? false:芃芃</summary>
        private bool m_bRMSResultValid;
        /// <summary>芃SNR芃芃芃芃芃芃芃芃 true:芃芃真? false:芃芃</summary>
        private bool m_bSNRResultValid;
        /// <summary>IsInvaldMask芃芃芃芃芃芃芃芃 true:芃芃真? false:芃芃</summary>
        private bool m_bIsInvalidMask;

        /// <summary>
        /// Stop band and center offset are copied from the struct without any flag or sentinel
        /// check, and their doubles are the raw values divided by 1000.
        /// </summary>
        private int m_nStopBand;
        private double m_dStopBand;
        private int m_nCenterOffset;
        private double m_dCenterOffset;

        #endregion

        #region Public Properties 

        //芃SNR芃芃
        /// <summary>芃芃芃芃芃芃芃芃芃芃芃芃</summary>
        public int Peak { get { return m_nRambdaCenter; } }
        /// <summary>OSNR(芃芃芃芃)</summary>
        public int OSNR { get { return m_nOSNR; } }
        /// <summary>OSNR(芃芃芃芃)</summary>
        public int OSNRRes { get { return m_nOSNRRes; } }
        /// <summary>-xdB芃芃</summary>
        public int NdbWidth { get { return m_nNdbWidth; } }
        /// <summary>芃芃SMSR芃芃</summary>
        public int DeltaLambda { get { return m_nDeltaLambda; } }
        /// <summary>芃芃SMSR芃芃</summary>
        public int DeltaLevel { get { return m_nDeltaLevel; } }

        /// <summary>acoustic phonon芃芃 low芃芃high芃芃</summary>
        public int ModeOffset { get { return m_nModeOffset; } }

        /// <summary>芃芃RMS芃芃</summary>
        public int Sigma { get { return m_nSigma; } }
        /// <summary>芃芃芃芃芃</summary>
        public int MainPeak { get { return m_nMainPeak; } }
        /// <summary>Ksigma芃芃</summary>
        public int KSigma { get { return m_nKSigma; } }
        /// <summary>Ksigma芃芃芃芃芃芃芃芃芃芃</summary>
        public int KSigmaWavelength { get { return m_nKSigmaWavelength; } }
        /// <summary>芃芃芃芃芃芃芃芃</summary>
        public int SideModePeak { get { return m_nSideModePeak; } }

        /// <summary>芃芃芃芃芃芃芃芃芃芃芃芃芃芃芃芃芃芃芃芃芃</summary>
        public int SideMode { get { return m_nSideMode; } }
        /// <summary>芃芃芃芃,芃芃芃芃,芃芃芃芃,芃芃芃低,芃芃芃低</summary>
        public int NoiseType { get { return m_nNoiseType; } }
        /// <summary>芃芃芃芃芃芃芃芃芃芃芃芃芃芃芃芃h-toneLD</summary>
        public int DipWave { get { return m_nDipWave; } }
        /// <summary>芃芃芃芃芃芃芃芃芃芃芃h-toneLD</summary>
        public int DipLevel { get { return m_nDipLevel; } }
        /// <summary>芃芃芃芃芃芃</summary>
        public int MainPeakLevel { get { return m_nMainPeakLevel; } }
        /// <summary>芃芃芃芃芃芃</summary>
        public int SideModePeakLevel { get { return m_nSideModePeakLevel; } }
        /// <summary>芃芃芃芃芃芃芃芃</summary>
        public int CurvePoint { get { return m_nCurvePoint; } }

        /// <summary>芃芃芃芃芃芃芃芃</summary>
        public double DoublePeak { get { return m_dRambdaCenter; } }
        /// <summary>OSNR(芃芃芃芃)</summary>
        public double DoubleOSNR { get { return m_dOSNR; } }
        /// <summary>OSNR(芃芃芃芃)</summary>
        public double DoubleOSNRRes { get { return m_dOSNRRes; } }
        /// <summary>-xdB芃芃</summary>
        public double DoubleNdbWidth { get { return m_dNdbWidth; } }
        /// <summary>芃芃SMSR芃芃</summary>
        public double DoubleDeltaLambda { get { return m_dDeltaLambda; } }
        /// <summary>芃芃SMSR芃芃</summary>
        public double DoubleDeltaLevel { get { return m_dDeltaLevel; } }

        /// <summary>acoustic phonon芃芃 low芃芃high芃芃</summary>
        public double DoubleModeOffset { get { return m_dModeOffset; } }

        /// <summary>芃芃RMS芃芃</summary>
        public double DoubleSigma { get { return m_dSigma; } }
        /// <summary>芃芃芃芃芃</summary>
        public double DoubleMainPeak { get { return m_dMainPeak; } }
        /// <summary>Ksigma芃芃</summary>
        public double DoubleKSigma { get { return m_dKSigma; } }
        /// <summary>Ksigma芃芃芃芃芃芃芃芃芃芃</summary>
        public double DoubleKSigmaWavelength { get { return m_dKSigmaWavelength; } }
        /// <summary>芃芃芃芃芃芃芃芃</summary>
        public double DoubleSideModePeak { get { return m_dSideModePeak; } }

        /// <summary>芃芃芃芃芃芃芃芃芃芃芃芃芃芃芃芃h-toneLD</summary>
        public double DoubleDipWave { get { return m_dDipWave; } }
        /// <summary>芃芃芃芃芃芃芃芃芃芃芃h-toneLD</summary>
        public double DoubleDipLevel { get { return m_dDipLevel; } }
        /// <summary>芃芃芃芃芃芃</summary>
        public double DoubleMainPeakLevel { get { return m_dMainPeakLevel; } }
        /// <summary>芃芃芃芃芃芃</summary>
        public double DoubleSideModePeakLevel { get { return m_dSideModePeakLevel; } }
        /// <summary>芃芃芃芃芃芃芃旌芃芃芃芃</summary>
        public double DoubleSignalPeakWave { get { return m_dSignalPeakWave; } }
        /// <summary>芃芃芃芃芃芃芃旌芃芃芃芃</summary>
        public double DoubleSignalPeakLevel { get { return m_dSignalPeakLevel; } }
        /// <summary>
        /// Both keep the Int32.MinValue and Double.MinValue markers until SetStructToData runs;
        /// afterwards the double is the raw value / 1000, so 800 gives 0.8.
        /// </summary>
        public int StopBand { get { return m_nStopBand; } }
        public double DoubleStopBand { get { return m_dStopBand; } }

        /// <summary>芃芃芃芃芃芃芃芃</summary>
        public int CenterOffset { get { return m_nCenterOffset; } }

        /// <summary>芃芃芃芃芃芃芃芃芃旌芃芃芃芃</summary>
        public double DoubleCenterOffset { get { return m_dCenterOffset; } }

        /// <summary>
        /// Only ClearDatas (false) and this setter change the flag; SetStructToData leaves it as it
        /// was, so whoever fills the object sets it separately.
        /// </summary>
        public bool bValid { get { return m_bValid; } set { m_bValid = value; } }

        /// <summary>
        /// The three group flags are written only by SetStructToData, where a group flag of 0 gives
        /// true. ClearDatas does not touch them, so a new object reports false from default bool
        /// initialization, and a cleared object keeps the flags of its last fill.
        /// </summary>
        public bool SNRResultValid { get { return m_bSNRResultValid; } }
        public bool SMSRResultValid { get { return m_bSMSRResultValid; } }
        public bool RMSResultValid { get { return m_bRMSResultValid; } }
        /// <summary>
        /// True when the struct's bIsInvalidMask is any positive value; reset to false by
        /// ClearDatas and at the end of each SetStructToData call.
        /// </summary>
        public bool IsInvalidMask { get { return m_bIsInvalidMask; } }
        #endregion

        #region Public Method
        /// <summary>
        /// Constructor
        /// </summary>
        public ResultLD()
        {
            // Sets each value to its unset marker and allocates the four 251-entry curve arrays.
            // SetStructToData writes into these arrays without allocating them, so they must exist
            // before the first fill.
            ClearDatas();
        }
        /// <summary>
        /// Clear method
        /// </summary>
        public void ClearDatas()
        {
            // Length of each curve array. SetStructToData copies exactly this many entries into
            // them, so the two literals must stay equal.
            int uOffset = 251;

            //芃SNR芃芃
            m_nRambdaCenter = Int32.MinValue;
            m_nOSNR = Int32.MinValue;
            m_nOSNRRes = Int32.MinValue;
            m_nNdbWidth = Int32.MinValue;
            m_nDeltaLambda = Int32.MinValue;
            m_nDeltaLevel = Int32.MinValue;
            m_nModeOffset = Int32.MinValue;
            m_nSigma = Int32.MinValue;
            m_nMainPeak = Int32.MinValue;
            m_nKSigma = Int32.MinValue;
            m_nKSigmaWavelength = Int32.MinValue;
            m_nSideModePeak = Int32.MinValue;
            m_nSideMode = Int32.MinValue;
            m_nNoiseType = Int32.MinValue;
            m_nDipWave = Int32.MinValue;
            m_nDipLevel = Int32.MinValue;
            m_nMainPeakLevel = Int32.MinValue;
            m_nSideModePeakLevel = Int32.MinValue;
            // The point count starts at 1, not at a MinValue marker like the other integers.
            m_nCurvePoint = 1;
            // New zero-filled arrays are allocated on every clear. An array handed out earlier by
            // GetWaveCurve, GetLevelCurve or GetWaveCurveInt therefore stops tracking this object
            // once ClearDatas runs.
            m_nWaveCurvePoint = new int[uOffset];

            //芃芃芃芃芃?
            m_dRambdaCenter = Double.MinValue;
            m_dOSNR = Double.MinValue;
            m_dOSNRRes = Double.MinValue;
            m_dNdbWidth = Double.MinValue;
            m_dDeltaLambda = Double.MinValue;
            m_dDeltaLevel = Double.MinValue;
            m_dModeOffset = Double.MinValue;
            m_dSigma = Double.MinValue;
            m_dMainPeak = Double.MinValue;
            m_dKSigma = Double.MinValue;
            m_dKSigmaWavelength = Double.MinValue;
            m_dSideModePeak = Double.MinValue;
            m_dDipWave = Double.MinValue;
            m_dDipLevel = Double.MinValue;
            m_dMainPeakLevel = Double.MinValue;
            m_dSideModePeakLevel = Double.MinValue;
            m_dSignalPeakWave = Double.MinValue;
            m_dSignalPeakLevel = Double.MinValue;

            m_dWaveCurvePoint = new double[uOffset];
            m_dLevelCurvePoint = new double[uOffset];
            m_dLevelCurveW = new double[uOffset];
            m_bValid = false;
            m_bIsInvalidMask = false;
            m_nStopBand = Int32.MinValue;
            m_dStopBand = Double.MinValue;
            m_nCenterOffset = Int32.MinValue;
            m_dCenterOffset = Double.MinValue;
        }

        /// <summary>
        /// These return the internal arrays themselves, not copies, so a caller's writes change
        /// this object and later fills show through the reference until ClearDatas replaces it.
        /// GetLevelCurve gives the level curve already divided by 1000.
        /// </summary>
        public double[] GetWaveCurve() { return m_dWaveCurvePoint; }
        public double[] GetLevelCurve() { return m_dLevelCurveW; }
        public int[] GetWaveCurveInt() { return m_nWaveCurvePoint; }

        /// <summary>
        /// SetInt
        /// </summary>
        /// <param name="result"></param>
        public void SetStructToData(ref MeasDocInterfaceWrapperOSA.OSA_LD_RESULT result)
        {
            // The struct arrays nWaveCurvePoint and dLevelCurvePoint must hold at least 251
            // entries, or the copy loops below throw IndexOutOfRangeException. All 251 entries are
            // copied, whatever nCurvePoint says.
            int uOffset = 251;

            //芃SNR芃芃
            m_nRambdaCenter = result.nRambdaCenter;
            // Raw integers are stored unchanged and before any flag check. The integer properties
            // therefore hold whatever the struct sent, even when a group flag marks the scaled
            // values as unavailable.
            m_nOSNR = result.nOSNR;
            m_nOSNRRes = result.nOSNRRes;
            m_nNdbWidth = result.nNdbWidth;
            m_nDeltaLambda = result.nDeltaLambda;
            m_nDeltaLevel = result.nDeltaLevel;
            m_nModeOffset = result.nModeOffset;
            m_nSigma = result.nSigma;
            m_nMainPeak = result.nMainPeak;
            m_nKSigma = result.nKSigma;
            m_nKSigmaWavelength = result.nKSigmaWavelength;
            m_nSideModePeak = result.nSideModePeak;
            m_nSideMode = result.nSideMode;
            m_nNoiseType = result.nNoiseType;
            m_nDipWave = result.nDipWave;
            m_nDipLevel = result.nDipLevel;
            m_nMainPeakLevel = result.nMainPeakLevel;
            m_nSideModePeakLevel = result.nSideModePeakLevel;
            // The center wavelength is scaled with no flag or sentinel check: 1550123 becomes
            // 1550.123.
            m_dRambdaCenter = result.nRambdaCenter / 1000.0;

            m_nStopBand = result.nStopBand;
            m_dStopBand = result.nStopBand / 1000.0;
            m_nCenterOffset = result.nCenterOffset;
            m_dCenterOffset = result.nCenterOffset / 1000.0;
            //芃SNR芃芃
            if (result.nWDMResultFlag == 0)
            {
                // A zero nWDMResultFlag enables the OSNR group, and inside it each value is still
                // checked against InvalidSNR on its own. Example: nOSNR 4512 gives 45.12, while an
                // nOSNRRes equal to InvalidSNR gives Double.MinValue, and SNRResultValid is still
                // true.
                if (result.nOSNR != ResultLD.InvalidSNR)
                {
                    m_dOSNR = result.nOSNR / 100.0;
                }
                else
                {
                    m_dOSNR = Double.MinValue;
                }
                if (result.nOSNRRes != ResultLD.InvalidSNR)
                {
                    m_dOSNRRes = result.nOSNRRes / 100.0;
                }
                else
                {
                    m_dOSNRRes = Double.MinValue;
                }

                m_bSNRResultValid = true;
            }
            else
            {
                // Any nonzero flag blanks both scaled OSNR values, whatever their raw values are.
                m_dOSNR = Double.MinValue;
                m_dOSNRRes = Double.MinValue;
                m_bSNRResultValid = false;
            }
            //芃SMSR芃芃
            if (result.nSMSRResultFlag == 0)
            {
                // The SMSR group is used when nSMSRResultFlag is 0, and the divisors differ by
                // field. Wavelength-like values divide by 1000, levels by 100 and DeltaLambda by
                // 10000: nDeltaLambda 12345 gives 1.2345, while nDeltaLevel 4230 gives 42.3.
                m_dSideModePeak = result.nSideModePeak / 1000.0;
                m_dSideModePeakLevel = result.nSideModePeakLevel / 100.0;
                m_dModeOffset = result.nModeOffset / 1000.0;
                m_dDeltaLambda = result.nDeltaLambda / 10000.0;
                m_dDeltaLevel = result.nDeltaLevel / 100.0;
                m_dMainPeak = result.nMainPeak / 1000.0;
                m_dMainPeakLevel = result.nMainPeakLevel / 100.0;

                m_bSMSRResultValid = true;
            }
            else
            {
                // With the SMSR group unavailable, the main peak is still reported on its own,
                // where -1 marks a missing wavelength and InvalidSNR a missing level. All side
                // mode values are blanked to Double.MinValue.
                if (result.nMainPeak != -1)
                {
                    m_dMainPeak = result.nMainPeak / 1000.0;
                }
                else
                {
                    m_dMainPeak = Double.MinValue;
                }
                if (result.nMainPeakLevel != ResultLD.InvalidSNR)
                {
                    m_dMainPeakLevel = result.nMainPeakLevel / 100.0;
                }
                else
                {
                    m_dMainPeakLevel = Double.MinValue;
                }

                m_dSideModePeak = Double.MinValue;
                m_dSideModePeakLevel = Double.MinValue;
                m_dModeOffset = Double.MinValue;
                m_dDeltaLambda = Double.MinValue;
                m_dDeltaLevel = Double.MinValue;
                m_bSMSRResultValid = false;
            }
            //芃芃RMS芃芃
            if (result.nRMSResultFlag == 0)
            {
                // The width is computed the same way in both branches, and only -1 suppresses it;
                // 2500 gives 2.5.
                if (result.nNdbWidth != -1)
                {
                    m_dNdbWidth = result.nNdbWidth / 1000.0;
                }
                else
                {
                    m_dNdbWidth = Double.MinValue;
                }
                // Sigma and the K-sigma values have no sentinel check and are kept only when
                // nRMSResultFlag is 0.
                m_dSigma = result.nSigma / 1000.0;
                m_dKSigma = result.nKSigma / 1000.0;
                m_dKSigmaWavelength = result.nKSigmaWavelength / 1000.0;

                m_bRMSResultValid = true;
            }
            else
            {
                if (result.nNdbWidth != -1)
                {
                    m_dNdbWidth = result.nNdbWidth / 1000.0;
                }
                else
                {
                    m_dNdbWidth = Double.MinValue;
                }

                // With a nonzero RMS flag, only the width survives; sigma, K-sigma and the K-sigma
                // wavelength are set to Double.MinValue.
                m_dSigma = Double.MinValue;
                m_dKSigma = Double.MinValue;
                m_dKSigmaWavelength = Double.MinValue;
                m_bRMSResultValid = false;
            }
            // Dip values sit outside any group flag. The wavelength is always scaled, while the
            // level uses InvalidDipLevel as its sentinel and a divisor of 1000 rather than the 100
            // used for the levels above.
            m_dDipWave = result.nDipWave / 1000.0;
            if (result.nDipLevel != ResultLD.InvalidDipLevel)
            {
                m_dDipLevel = result.nDipLevel / 1000.0;
            }
            else
            {
                m_dDipLevel = Double.MinValue;
            }


            // nCurvePoint is stored as sent and does not limit the copy loops below.
            m_nCurvePoint = result.nCurvePoint;
            for (int i = 0; i < uOffset; i++)
            {
                // The raw integer point is kept and a double copy is built from it by dividing by
                // 1000, so 1530000 gives 1530.0.
                m_nWaveCurvePoint[i] = result.nWaveCurvePoint[i];
                m_dWaveCurvePoint[i] = m_nWaveCurvePoint[i] / 1000.0;
            }

            for (int i = 0; i < uOffset; i++)
            {
                // Level points arrive as doubles. They are copied raw into m_dLevelCurvePoint and
                // divided by 1000 into m_dLevelCurveW, which is the array GetLevelCurve returns.
                m_dLevelCurvePoint[i] = result.dLevelCurvePoint[i];
                m_dLevelCurveW[i] = m_dLevelCurvePoint[i] / 1000.0;
            }

            //芃芃芃芃芃?
            m_dSignalPeakWave = result.nSignalPeakWave / 1000.0;
            // The signal peak wavelength and level are both divided by 1000, with no sentinel
            // check.
            m_dSignalPeakLevel = result.nSignalPeakLevel / 1000.0;

            // Resetting the flag first means a fill with a zero or negative mask value clears a
            // flag left by an earlier fill.
            m_bIsInvalidMask = false;
            if (result.bIsInvalidMask > 0)
            {
                m_bIsInvalidMask = true;
            }
        }
        #endregion
    }

    /// <summary>
    /// Input,Output芃芃芃芃芃芃芃芃芃?
    /// </summary>
    public class ResultOptAmpMulti : MeasureResultBase
    {
        #region private Variables
        /// <summary>IsInvalidMask芃芃芃芃芃</summary>
        private int m_nSliceLevel;
        /// <summary>芃芃芃芃芃N芃芃</summary>
        private int m_nPeakCount;
        /// <summary>IsInvalid芃芃芃芃芃</summary>
        private bool m_bIsInvalidMask;

        /// <summary>芃芃芃芃芃芃芃芃?</summary>
        private double m_dSliceLevel;
        /// <summary>芃芃芃芃</summary>
        private int m_nGainSlope;
        /// <summary>芃芃芃芃?</summary>
        private double m_dGainSlope;
        /// <summary>芃芃芃芃</summary>
        private int m_nGainVari;
        /// <summary>芃芃芃芃?</summary>
        private double m_dGainVari;

        /// <summary>INPUT芃芃芃芃芃芃芃芃芃旌?</summary>
        private ResultOptAmpMultiDetail[] m_DetailIn;

        /// <summary>OUTPUT芃芃芃芃芃芃芃芃芃旌?</summary>
        private ResultOptAmpMultiDetail[] m_DetailOut;
        /// <summary>芃芃芃芃芃芃芃芃芃?</summary>
        private bool m_bValid;
        #endregion

        #region Public Properties
        /// <summary>
        /// IsInvalidMask芃芃芃芃芃
        /// </summary>
        public int SliceLevel
        {
            // The setters here store raw and scaled values independently. Nothing keeps SliceLevel
            // and DoubleSliceLevel consistent except SetStructToData, which fills both from the
            // same struct field, so CopyDatas sets each one.
            get { return m_nSliceLevel; }
            set { m_nSliceLevel = value; }
        }
        /// <summary>
        /// 芃芃芃芃芃N芃芃
        /// </summary>
        public int PeakCount
        {
            // SetStructToData uses this count to decide how many detail entries to refill; setting
            // it here does not change the detail arrays.
            get { return m_nPeakCount; }
            set { m_nPeakCount = value; }
        }
        /// <summary>
        /// IsInvalid芃芃芃芃芃
        /// </summary>
        public bool IsInvalidMask
        {
            get { return m_bIsInvalidMask; }
            set { m_bIsInvalidMask = value; }
        }

        /// <summary>
        /// 芃芃芃芃芃芃芃芃?
        /// </summary>
        public double DoubleSliceLevel
        {
            get { return m_dSliceLevel; }
            set { m_dSliceLevel = value; }
        }
        /// <summary>
        /// 芃芃芃芃
        /// </summary>
        public int GainSlope
        {
            get { return m_nGainSlope; }
            set { m_nGainSlope = value; }
        }
        /// <summary>
        /// 芃芃芃芃?
        /// </summary>
        public double DoubleGainSlope
        {
            get { return m_dGainSlope; }
            set { m_dGainSlope = value; }
        }
        /// <summary>
        /// 芃芃芃芃
        /// </summary>
        public int GainVari
        {
            get { return m_nGainVari; }
            set { m_nGainVari = value; }
        }
        /// <summary>
        /// 芃芃芃芃?
        /// </summary>
        public double DoubleGainVari
        {
            get { return m_dGainVari; }
            set { m_dGainVari = value; }
        }

        /// <summary>
        /// INPUT芃芃芃芃芃芃芃芃芃旌?
        /// </summary>
        public ResultOptAmpMultiDetail[] DetailIn
        {
            // Returns the live 300-element array. SetStructToData does not clear entries at or
            // past PeakCount, so they may hold values from an earlier fill.
            get { return m_DetailIn; }
        }
        /// <summary>
        /// OUTPUT芃芃芃芃芃芃芃芃芃旌?
        /// </summary>
        public ResultOptAmpMultiDetail[] DetailOut
        {
            get { return m_DetailOut; }
        }

        /// <summary>
        /// 芃芃芃芃芃芃芃芃芃?
        /// </summary>
        public bool bValid { get { return m_bValid; } set { m_bValid = value; } }

        #endregion

        #region Public Methods
        /// <summary>
        /// Constructor
        /// </summary>
        public ResultOptAmpMulti()
        {
            // Detail objects are created before ClearDatas because ClearDatas calls ClearDatas on
            // each element and would throw NullReferenceException on empty slots. The length 300
            // is repeated as a literal in every loop of this class, so all of them must change
            // together.
            m_DetailIn = new ResultOptAmpMultiDetail[300];
            m_DetailOut = new ResultOptAmpMultiDetail[300];
            for (int i = 0; i < 300; i++)
            {
                m_DetailIn[i] = new ResultOptAmpMultiDetail();
                m_DetailOut[i] = new ResultOptAmpMultiDetail();
            }

            ClearDatas();
        }
        /// <summary>
        /// Clear method
        /// </summary>
        public void ClearDatas()
        {
            // Resets the summary values and all 300 input and output detail objects in place.
            // References already obtained from DetailIn, DetailOut or the getters stay attached to
            // this object.
            m_nSliceLevel = Int32.MinValue;
            m_nPeakCount = Int32.MinValue;
            m_bIsInvalidMask = false;

            m_dSliceLevel = Double.MinValue;
            m_nGainSlope = Int32.MinValue;
            m_dGainSlope = Double.MinValue;
            m_nGainVari = Int32.MinValue;
            m_dGainVari = Double.MinValue;

            for (int i = 0; i < 300; i++)
            {
                m_DetailIn[i].ClearDatas();
                m_DetailOut[i].ClearDatas();
            }
            m_bValid = false;
        }

        /// <summary>
        /// These are the same arrays that DetailIn and DetailOut return; CopyDatas uses them on the
        /// destination object.
        /// </summary>
        public ResultOptAmpMultiDetail[] GetDetailIn() { return m_DetailIn; }
        public ResultOptAmpMultiDetail[] GetDetailOut() { return m_DetailOut; }

        /// <summary>
        /// SetInt
        /// </summary>
        /// <param name="result"></param>
        public void SetStructToData(
            ref MeasDocInterfaceWrapperOSA.OSA_OPT_AMP_MULTI_RESULT result,
            ref MeasDocInterfaceWrapperOSA.OSA_OPT_AMP_MULTI_DETAIL_RESULT[] detailIn,
            ref MeasDocInterfaceWrapperOSA.OSA_OPT_AMP_MULTI_DETAIL_RESULT[] detailOut)
        {
            // Only the first nPeakCount entries of each detail array are refilled, capped at 300
            // by the loop, and a count of 0 or below touches no detail. detailIn and detailOut
            // must each hold at least min(nPeakCount, 300) elements, and m_bValid is left as it
            // was.
            m_nSliceLevel = result.nSliceLevel;
            m_nPeakCount = result.nPeakCount;
            m_bIsInvalidMask = false;
            if (result.bIsInvalidMask > 0)
            {
                m_bIsInvalidMask = true;
            }

            // The slice level divides by 1000 while both gain values divide by 100. For example,
            // nSliceLevel -20000 gives -20.0 and nGainSlope 250 gives 2.5.
            m_dSliceLevel = result.nSliceLevel / 1000.0;
            m_nGainSlope = result.nGainSlope;
            m_dGainSlope = result.nGainSlope / 100.0;
            m_nGainVari = result.nGainVari;
            m_dGainVari = result.nGainVari / 100.0;

            for (int i = 0; i < 300; i++)
            {
                // Entries at or beyond the count keep the values from the previous fill or from
                // ClearDatas. Each refilled detail sets its own bValid to true.
                if (i < result.nPeakCount)
                {
                    m_DetailIn[i].SetStructToData(ref detailIn[i]);
                    m_DetailOut[i].SetStructToData(ref detailOut[i]);
                }
            }
        }
        /// <summary>
        /// CopyDatas
        /// </summary>
        /// <param name="dest"></param>
        public void CopyDatas(ResultOptAmpMulti dest)
        {
            // Copies through dest's public setters, so dest must be non-null and already
            // constructed. All 300 detail pairs are copied whatever PeakCount is, each into the
            // detail object dest already owns. Dest's arrays are never replaced, and the two
            // instances share no detail objects afterwards.
            dest.SliceLevel = m_nSliceLevel;
            dest.PeakCount = m_nPeakCount;
            dest.IsInvalidMask = m_bIsInvalidMask;

            dest.DoubleSliceLevel = m_dSliceLevel;
            dest.GainSlope = m_nGainSlope;
            dest.DoubleGainSlope = m_dGainSlope;
            dest.GainVari = m_nGainVari;
            dest.DoubleGainVari = m_dGainVari;

            for (int i = 0; i < 300; i++)
            {
                m_DetailIn[i].CopyDatas(dest.GetDetailIn()[i]);
                m_DetailOut[i].CopyDatas(dest.GetDetailOut()[i]);
            }

            // The validity flag is copied as stored, so a destination of an unfilled or cleared
            // source ends up false.
            dest.bValid = m_bValid;
        }
        #endregion
    }

    /// <summary>
    /// Input,Output芃芃芃芃芃芃芃芃芃旌?
    /// </summary>
    public class ResultOptAmpMultiDetail : MeasureResultBase
    {
        #region Private Variables

        /// <summary>芃芃芃芃芃芃</summary>
        private int m_nWave;
        /// <summary>Pin芃芃芃芃</summary>
        private int m_nPinLevel;
        /// <summary>Pout芃芃芃芃</summary>
        private int m_nPoutLevel;
        /// <summary>ASE芃芃芃芃(Res)</summary>
        private int m_nASELevelRes;
        /// <summary>芃芃芃芃芃?</summary>
        private int m_nRes;
        /// <summary>芃芃芃芃</summary>
        private int m_nGain;
        /// <summary>NF芃旌?</summary>
        private int m_nNF;
        /// <summary>芃芃芃芃芃芃</summary>
        private int[] m_nWaveCurvePoint;
        /// <summary>芃芃芃芃芃芃</summary>
        private double[] m_dLevelCurvePoint;
        /// <summary>芃芃芃芃芃芃</summary>
        private double[] m_dLevelCurveW;
        /// <summary>芃芃芃芃芃芃芃芃</summary>
        private int m_nCurvePoint;

        /// <summary>芃芃芃芃芃芃</summary>
        private double m_dWave;
        /// <summary>Pin芃芃芃芃</summary>
        private double m_dPinLevel;
        /// <summary>Pout芃芃芃芃</summary>
        private double m_dPoutLevel;
        /// <summary>ASE芃芃芃芃(Res)</summary>
        private double m_dASELevelRes;
        /// <summary>芃芃芃芃芃?</summary>
        private double m_dRes;
        /// <summary>芃芃芃芃</summary>
        private double m_dGain;
        /// <summary>NF芃旌?</summary>
        private double m_dNF;
        /// <summary>芃芃芃芃芃芃</summary>
        private double[] m_dWaveCurvePoint;
        /// <summary>芃芃芃芃芃芃芃芃芃?</summary>
        private bool m_bValid;
        #endregion

        #region Public Properties

        /// <summary>
        /// 芃芃芃芃芃芃
        /// </summary>
        public int Wave
        {
            get
            {
                return m_nWave;
            }
            // The setters store raw and scaled values independently. Only SetStructToData fills
            // both from one struct field; CopyDatas sets each of them separately.
            set
            {
                m_nWave = value;
            }
        }
        /// <summary>
        /// Pin芃芃芃芃
        /// </summary>
        public int PinLevel
        {
            get
            {
                return m_nPinLevel;
            }
            set
            {
                m_nPinLevel = value;
            }
        }
        /// <summary>
        /// Pout芃芃芃芃
        /// </summary>
        public int PoutLevel
        {
            get
            {
                return m_nPoutLevel;
            }
            set
            {
                m_nPoutLevel = value;
            }
        }
        /// <summary>
        /// ASE芃芃芃芃(Res)
        /// </summary>
        public int ASELevelRes
        {
            get
            {
                return m_nASELevelRes;
            }
            set
            {
                m_nASELevelRes = value;
            }
        }
        /// <summary>
        /// 芃芃芃芃芃?
        /// </summary>
        public int Res
        {
            get
            {
                return m_nRes;
            }
            set
            {
                m_nRes = value;
            }
        }
        /// <summary>
        /// 芃芃芃芃
        /// </summary>
        public int Gain
        {
            get
            {
                return m_nGain;
            }
            set
            {
                m_nGain = value;
            }
        }
        /// <summary>
        /// NF芃旌?
        /// </summary>
        public int NF
        {
            get
            {
                return m_nNF;
            }
            set
            {
                m_nNF = value;
            }
        }
        /// <summary>
        /// 芃芃芃芃芃芃芃芃
        /// </summary>
        public int CurvePoint
        {
            get
            {
                return m_nCurvePoint;
            }
            set
            {
                m_nCurvePoint = value;
            }
        }
        /// <summary>
        /// 芃芃芃芃芃芃
        /// </summary>
        public double DoubleWave
        {
            get
            {
                return m_dWave;
            }
            set
            {
                m_dWave = value;
            }
        }
        /// <summary>
        /// Pin芃芃芃芃
        /// </summary>
        public double DoublePinLevel
        {
            get
            {
                return m_dPinLevel;
            }
            set
            {
                m_dPinLevel = value;
            }
        }
        /// <summary>
        /// Pout芃芃芃芃
        /// </summary>
        public double DoublePoutLevel
        {
            get
            {
                return m_dPoutLevel;
            }
            set
            {
                m_dPoutLevel = value;
            }
        }
        /// <summary>
        /// ASE芃芃芃芃(Res)
        /// </summary>
        public double DoubleASELevelRes
        {
            get
            {
                return m_dASELevelRes;
            }
            set
            {
                m_dASELevelRes = value;
            }
        }
        /// <summary>
        /// 芃芃芃芃芃?
        /// </summary>
        public double DoubleRes
        {
            get
            {
                return m_dRes;
            }
            set
            {
                m_dRes = value;
            }
        }
        /// <summary>
        /// 芃芃芃芃
        /// </summary>
        public double DoubleGain
        {
            get
            {
                return m_dGain;
            }
            set
            {
                m_dGain = value;
            }
        }
        /// <summary>
        /// NF芃旌?
        /// </summary>
        public double DoubleNF
        {
            get
            {
                return m_dNF;
            }
            set
            {
                m_dNF = value;
            }
        }
        /// <summary>
        /// 芃芃芃芃芃芃芃芃芃?
        /// </summary>
        public bool bValid { get { return m_bValid; } set { m_bValid = value; } }
        #endregion

        #region Public Methods

        /// <summary>
        /// Constructor
        /// </summary>
        public ResultOptAmpMultiDetail()
        {
            // The arrays are allocated here once and only cleared afterwards, because ClearDatas
            // calls Array.Clear on them and needs them to be non-null. This also keeps references
            // returned by the getters valid across clears.
            int uOffset = 251;

            m_nWaveCurvePoint = new int[uOffset];

            m_dLevelCurvePoint = new double[uOffset];
            m_dLevelCurveW = new double[uOffset];

            m_dWaveCurvePoint = new double[uOffset];
            ClearDatas();
        }

        /// <summary>
        /// Clear method
        /// </summary>
        public void ClearDatas()
        {
            // Clears exactly 251 entries, matching the lengths allocated in the constructor. Curve
            // points go to 0, unlike the scalar values, which take the MinValue markers.
            int uOffset = 251;

            m_nWave = Int32.MinValue;
            m_nPinLevel = Int32.MinValue;
            m_nPoutLevel = Int32.MinValue;
            m_nASELevelRes = Int32.MinValue;
            m_nRes = Int32.MinValue;
            m_nGain = Int32.MinValue;
            m_nNF = Int32.MinValue;
            Array.Clear(m_nWaveCurvePoint, 0, uOffset);
            Array.Clear(m_dLevelCurvePoint, 0, uOffset);
            Array.Clear(m_dLevelCurveW, 0, uOffset);
            // The point count starts at 1 rather than at a MinValue marker.
            m_nCurvePoint = 1;

            m_dWave = Double.MinValue;
            m_dPinLevel = Double.MinValue;
            m_dPoutLevel = Double.MinValue;
            m_dASELevelRes = Double.MinValue;
            m_dRes = Double.MinValue;
            m_dGain = Double.MinValue;
            m_dNF = Double.MinValue;
            Array.Clear(m_dWaveCurvePoint, 0, uOffset);
            m_bValid = false;
        }

        /// <summary>
        /// These return the internal arrays, not copies. CopyDatas writes into a destination
        /// through them, and a caller's writes change this object.
        /// </summary>
        public int[] GetWaveCurveInt() { return m_nWaveCurvePoint; }
        public double[] GetLevelCurvePoint() { return m_dLevelCurvePoint; }
        public double[] GetLevelCurve() { return m_dLevelCurveW; }
        public double[] GetWaveCurve() { return m_dWaveCurvePoint; }

        /// <summary>
        /// SetInt
        /// </summary>
        /// <param name="result"></param>
        public void SetStructToData(ref MeasDocInterfaceWrapperOSA.OSA_OPT_AMP_MULTI_DETAIL_RESULT result)
        {
            int uOffset = 251;

            // Any negative resolution from the struct is replaced by -120000 before storing, so
            // both Res and DoubleRes see the substitute: the raw value is -120000 and the scaled
            // value is -120.0. Zero and positive values pass through unchanged.
            int nRes = result.nRes;
            if (result.nRes < 0)
            {
                //芃芃芃低芃芃芃芃芃芃芃芃芃芃低芃芃芃准(芃芃芃?
                nRes = -120000;
            }

            m_nWave = result.nWave;
            m_nPinLevel = result.nPinLevel;
            m_nPoutLevel = result.nPoutLevel;
            m_nASELevelRes = result.nASELevelRes;
            m_nRes = nRes;
            m_nGain = result.nGain;
            m_nNF = result.nNF;

            // Wavelength and the Pin and Pout levels divide by 1000, while the ASE level, gain and
            // NF divide by 100. For example, nPoutLevel 15000 gives 15.0 and nGain 2350 gives
            // 23.5.
            m_dWave = result.nWave / 1000.0;
            m_dPinLevel = result.nPinLevel / 1000.0;
            m_dPoutLevel = result.nPoutLevel / 1000.0;
            m_dASELevelRes = result.nASELevelRes / 100.0;
            m_dRes = nRes / 1000.0;

            m_dGain = result.nGain / 100.0;
            m_dNF = result.nNF / 100.0;


            // The struct arrays must hold at least 251 entries, and all of them are copied
            // whatever nCurvePoint says.
            m_nCurvePoint = result.nCurvePoint;
            for (int i = 0; i < uOffset; i++)
            {
                m_nWaveCurvePoint[i] = result.nWaveCurvePoint[i];
                m_dWaveCurvePoint[i] = m_nWaveCurvePoint[i] / 1000.0;
            }

            for (int i = 0; i < uOffset; i++)
            {
                // Level points are copied raw, then divided by 1000 into m_dLevelCurveW.
                // GetLevelCurve returns the divided array, and GetLevelCurvePoint returns the raw
                // copy.
                m_dLevelCurvePoint[i] = result.dLevelCurvePoint[i];
                m_dLevelCurveW[i] = m_dLevelCurvePoint[i] / 1000.0;
            }

            // A detail marks itself valid on every fill; it becomes false again only through
            // ClearDatas or the bValid setter.
            m_bValid = true;
        }

        /// <summary>
        /// CopyDatas
        /// </summary>
        /// <param name="dest"></param>
        public void CopyDatas(ResultOptAmpMultiDetail dest)
        {
            // dest must be non-null. Scalars go through its setters, and curves are copied element
            // by element into dest's own arrays, so the two objects share no arrays afterwards.
            // Array.Copy needs dest arrays of at least 251 entries, which the constructor
            // provides.
            int uOffset = 251;

            dest.Wave = m_nWave;
            dest.PinLevel = m_nPinLevel;
            dest.PoutLevel = m_nPoutLevel;
            dest.ASELevelRes = m_nASELevelRes;
            dest.Res = m_nRes;
            dest.Gain = m_nGain;
            dest.NF = m_nNF;

            dest.DoubleWave = m_dWave;
            dest.DoublePinLevel = m_dPinLevel;
            dest.DoublePoutLevel = m_dPoutLevel;
            dest.DoubleASELevelRes = m_dASELevelRes;
            dest.DoubleRes = m_dRes;
            dest.DoubleGain = m_dGain;
            dest.DoubleNF = m_dNF;

            dest.CurvePoint = m_nCurvePoint;
            Array.Copy(m_nWaveCurvePoint, dest.GetWaveCurveInt(), uOffset);
            Array.Copy(m_dWaveCurvePoint, dest.GetWaveCurve(), uOffset);
            Array.Copy(m_dLevelCurvePoint, dest.GetLevelCurvePoint(), uOffset);
            Array.Copy(m_dLevelCurveW, dest.GetLevelCurve(), uOffset);

            dest.bValid = m_bValid;
        }
        #endregion
    }

    /// <summary>
    /// DWDM芃WDM-FLT芃芃芃芃
    /// </summary>
    public class ResultWDMFLTDetail : MeasureResultBase
    {
        #region Private Variables

        /// <summary>CH芃芃?? =低芃?芃?芃芃芃芃芃?芃芃芃芃芃芃芃芃?0x0X芃芃芃准)</summary>
        private int m_nCHWl;

        /// <summary>PKWl</summary>
        private int m_nPKWl;
        /// <summary>MdBWl</summary>
        private int m_nMdBWl;
        /// <summary>nNdBWl</summary>
        private int m_nNdBWl;

        /// <summary>XdBBW</summary>
        private int m_nXdBBW;
        /// <summary>XdBBWLambda1</summary>
        private int m_nXdBBWLambda1;
        /// <summary>XdBBWLambda2</summary>
        private int m_nXdBBWLambda2;

        /// <summary>YdBBW</summary>
        private int m_nYdBBW;
        /// <summary>YdBBWLambda1</summary>
        private int m_nYdBBWLambda1;

        /// <summary>YdBBWLambda2</summary>
        private int m_nYdBBWLambda2;
        /// <summary>CH芃?</summary>
        private int m_nCHLvl;

        /// <summary>PK芃?</summary>
        private int m_nPKLvl;
        /// <summary>nRipple</summary>
        private int m_nRipple;

        /// <summary>CH芃芃?? =低芃?芃?芃芃芃芃芃?芃芃芃芃芃芃芃芃?0x0X芃芃芃准)</summary>
        private double m_dCHWl;

        /// <summary>PKWl</summary>
        private double m_dPKWl;
        /// <summary>MdBWl</summary>
        private double m_dMdBWl;
        /// <summary>nNdBWl</summary>
        private double m_dNdBWl;

        /// <summary>XdBBW</summary>
        private double m_dXdBBW;
        /// <summary>XdBBWLambda1</summary>
        private double m_dXdBBWLambda1;
        /// <summary>XdBBWLambda2</summary>
        private double m_dXdBBWLambda2;

        /// <summary>YdBBW</summary>
        private double m_dYdBBW;
        /// <summary>YdBBWLambda1</summary>
        private double m_dYdBBWLambda1;

        /// <summary>YdBBWLambda2</summary>
        private double m_dYdBBWLambda2;
        /// <summary>CH芃?</summary>
        private double m_dCHLvl;

        /// <summary>PK芃?</summary>
        private double m_dPKLvl;
        /// <summary>nRipple</summary>
        private double m_dRipple;
        /// <summary>芃芃芃芃芃芃芃芃? true:芃芃芃芃? false:芃芃芃芃</summary>
        private bool m_bValid;
        #endregion

        #region Public Properties

        /// <summary>
        /// CH芃芃?? =低芃?芃?芃芃芃芃芃?芃芃芃芃芃芃芃芃?0x0X芃芃芃准)
        /// </summary>
        public int CHWl
        {
            // The properties of this class have no setters, so only SetStructToData and ClearDatas
            // change the values.
            get
            {
                return m_nCHWl;
            }
        }

        /// <summary>
        /// PKWl
        /// </summary>
        public int PKWl
        {
            get
            {
                return m_nPKWl;
            }
        }
        /// <summary>
        /// MdBWl
        /// </summary>
        public int MdBWl
        {
            get
            {
                return m_nMdBWl;
            }
        }
        /// <summary>
        /// nNdBWl
        /// </summary>
        public int NdBWl
        {
            get
            {
                return m_nNdBWl;
            }
        }

        /// <summary>
        /// XdBBW
        /// </summary>
        public int XdBBW
        {
            get
            {
                return m_nXdBBW;
            }
        }
        /// <summary>
        /// XdBBWLambda1
        /// </summary>
        public int XdBBWLambda1
        {
            get
            {
                return m_nXdBBWLambda1;
            }
        }
        /// <summary>
        /// XdBBWLambda2
        /// </summary>
        public int XdBBWLambda2
        {
            get
            {
                return m_nXdBBWLambda2;
            }
        }

        /// <summary>
        /// YdBBW
        /// </summary>
        public int YdBBW
        {
            get
            {
                return m_nYdBBW;
            }
        }
        /// <summary>
        /// YdBBWLambda1
        /// </summary>
        public int YdBBWLambda1
        {
            get
            {
                return m_nYdBBWLambda1;
            }
        }
        /// <summary>
        /// YdBBWLambda2
        /// </summary>
        public int YdBBWLambda2
        {
            get
            {
                return m_nYdBBWLambda2;
            }
        }
        /// <summary>
        /// CH芃?
        /// </summary>
        public int CHLvl
        {
            get
            {
                return m_nCHLvl;
            }
        }

        /// <summary>
        /// PK芃?
        /// </summary>
        public int PKLvl
        {
            get
            {
                return m_nPKLvl;
            }
        }
        /// <summary>
        /// Ripple
        /// </summary>
        public int Ripple
        {
            get
            {
                return m_nRipple;
            }
        }

        /// <summary>
        /// CH芃芃?? =低芃?芃?芃芃芃芃芃?芃芃芃芃芃芃芃芃?0x0X芃芃芃准)
        /// </summary>
        public double DblCHWl
        {
            get
            {
                return m_dCHWl;
            }
        }

        /// <summary>
        /// PKWl
        /// </summary>
        public double DblPKWl
        {
            get
            {
                return m_dPKWl;
            }
        }
        /// <summary>
        /// MdBWl
        /// </summary>
        public double DblMdBWl
        {
            get
            {
                return m_dMdBWl;
            }
        }
        /// <summary>
        /// nNdBWl
        /// </summary>
        public double DblNdBWl
        {
            get
            {
                return m_dNdBWl;
            }
        }

        /// <summary>
        /// XdBBW
        /// </summary>
        public double DblXdBBW
        {
            get
            {
                return m_dXdBBW;
            }
        }
        /// <summary>
        /// XdBBWLambda1
        /// </summary>
        public double DblXdBBWLambda1
        {
            get
            {
                return m_dXdBBWLambda1;
            }
        }
        /// <summary>
        /// XdBBWLambda2
        /// </summary>
        public double DblXdBBWLambda2
        {
            get
            {
                return m_dXdBBWLambda2;
            }
        }

        /// <summary>
        /// YdBBW
        /// </summary>
        public double DblYdBBW
        {
            get
            {
                return m_dYdBBW;
            }
        }
        /// <summary>
        /// YdBBWLambda1
        /// </summary>
        public double DblYdBBWLambda1
        {
            get
            {
                return m_dYdBBWLambda1;
            }
        }
        /// <summary>
        /// YdBBWLambda2
        /// </summary>
        public double DblYdBBWLambda2
        {
            get
            {
                return m_dYdBBWLambda2;
            }
        }
        /// <summary>
        /// CH芃?
        /// </summary>
        public double DblCHLvl
        {
            get
            {
                return m_dCHLvl;
            }
        }

        /// <summary>
        /// PK芃?
        /// </summary>
        public double DblPKLvl
        {
            get
            {
                return m_dPKLvl;
            }
        }
        /// <summary>
        /// Ripple
        /// </summary>
        public double DblRipple
        {
            get
            {
                return m_dRipple;
            }
        }

        /// <summary>
        /// 芃芃芃芃芃芃芃芃? true:芃芃芃芃? false:芃芃芃芃
        /// </summary>
        public bool bValid
        {
            get
            {
                return m_bValid;
            }
            set
            {
                m_bValid = value;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Constructor
        /// </summary>
        public ResultWDMFLTDetail()
        {
            // Starts with every integer at Int32.MinValue and every double at Double.MinValue, so
            // an unfilled channel can be told apart from a zero reading.
            ClearDatas();
        }

        /// <summary>
        /// Clear method
        /// </summary>
        public void ClearDatas()
        {
            m_nCHWl = Int32.MinValue;
            m_nPKWl = Int32.MinValue;
            m_nMdBWl = Int32.MinValue;
            m_nNdBWl = Int32.MinValue;

            m_nXdBBW = Int32.MinValue;
            m_nXdBBWLambda1 = Int32.MinValue;
            m_nXdBBWLambda2 = Int32.MinValue;

            m_nYdBBW = Int32.MinValue;
            m_nYdBBWLambda1 = Int32.MinValue;
            m_nYdBBWLambda2 = Int32.MinValue;

            m_nCHLvl = Int32.MinValue;
            m_nPKLvl = Int32.MinValue;
            m_nRipple = Int32.MinValue;

            m_dCHWl = Double.MinValue;
            m_dPKWl = Double.MinValue;
            m_dMdBWl = Double.MinValue;
            m_dNdBWl = Double.MinValue;

            m_dXdBBW = Double.MinValue;
            m_dXdBBWLambda1 = Double.MinValue;
            m_dXdBBWLambda2 = Double.MinValue;

            m_dYdBBW = Double.MinValue;
            m_dYdBBWLambda1 = Double.MinValue;
            m_dYdBBWLambda2 = Double.MinValue;

            m_dCHLvl = Double.MinValue;
            m_dPKLvl = Double.MinValue;
            m_dRipple = Double.MinValue;
            m_bValid = false;
        }

        /// <summary>
        /// SetInt
        /// </summary>
        /// <param name="result"></param>
        public void SetStructToData(ref MeasDocInterfaceWrapperOSA.OSA_WDM_FLT_DETAIL_RESULT result)
        {
            // Copies every raw field unchanged, with no sentinel or flag checks. Any marker value
            // the struct carries therefore passes into both the integer and the scaled properties.
            m_nCHWl = result.nCHWl;
            m_nPKWl = result.nPKWl;
            m_nMdBWl = result.nMdBWl;
            m_nNdBWl = result.nNdBWl;

            m_nXdBBW = result.nXdBBW;
            m_nXdBBWLambda1 = result.nXdBBWLambda1;
            m_nXdBBWLambda2 = result.nXdBBWLambda2;

            m_nYdBBW = result.nYdBBW;
            m_nYdBBWLambda1 = result.nYdBBWLambda1;
            m_nYdBBWLambda2 = result.nYdBBWLambda2;

            m_nCHLvl = result.nCHLvl;
            m_nPKLvl = result.nPKLvl;
            m_nRipple = result.nRipple;

            // Wavelengths, bandwidths and levels all divide by 1000; nCHWl 1550120 gives 1550.12.
            m_dCHWl = result.nCHWl / 1000.0;
            m_dPKWl = result.nPKWl / 1000.0;
            m_dMdBWl = result.nMdBWl / 1000.0;
            m_dNdBWl = result.nNdBWl / 1000.0;

            m_dXdBBW = result.nXdBBW / 1000.0;
            m_dXdBBWLambda1 = result.nXdBBWLambda1 / 1000.0;
            m_dXdBBWLambda2 = result.nXdBBWLambda2 / 1000.0;

            m_dYdBBW = result.nYdBBW / 1000.0;
            m_dYdBBWLambda1 = result.nYdBBWLambda1 / 1000.0;
            m_dYdBBWLambda2 = result.nYdBBWLambda2 / 1000.0;

            m_dCHLvl = result.nCHLvl / 1000.0;
            m_dPKLvl = result.nPKLvl / 1000.0;
            // Ripple alone divides by 100, so nRipple 35 gives 0.35.
            m_dRipple = result.nRipple / 100.0;
            // Validity is set to true on every fill, and only ClearDatas or the bValid setter sets
            // it back to false.
            m_bValid = true;
        }

        #endregion

    }

}
