/* Stand-in for OsaMeas.dll, the optical spectrum analyzer's measurement engine (optics, sweep
 * hardware and analysis library), as OsaClassLibrary's MeasDocInterfaceWrapperOSA.cs imports it.
 * The structs below mirror the wrapper's C# structs field by field (sequential layout, natural
 * alignment, C# bool marshalled as a 4-byte int). */
#ifndef OSAMEAS_H
#define OSAMEAS_H
#include <pthread.h>

#define NTR 10          /* TRACE_PARAM_ARRAY_NUM */
#define NSEARCH 300     /* SEARCH_RESULT_ARRAY_NUM, ENVELOPE/WDM_RESULT_ARRAY_NUM */
#define NCURVE 251      /* FITTING_CURVE_NUM, OPT_AMP_RESULT_ARRAY_NUM */
#define MAXPT 50001

typedef int (*MeasCB)(void *ctx, int kind, int detail);
typedef int (*CharCB)(void *ctx, int kind, const char *text);

typedef struct { int lCenterWave, lSpanWavelength, lStartWavelength, lStopWavelength; } OSA_WAVE;
typedef struct {
    int nMeasureType, nMeasureMethod;
    OSA_WAVE Wave;                                       /* pm */
    struct { int nOptAtt; } Level;
    struct { int nRes, nVBW, nPointAverage, nSweepAverage, nPoints, nSmoothing, nPeakSearchLv; } VideoBand;
    struct { int nDynamicRange, nExternalTriggerDelayMode, nExternalTriggerDelay, nOptAmpPulseMethod; } Spect;
    struct { int nPowerMonitor, nWavelengthRange, nAttenuetor; } Power;
    struct { int nCalibrationType, nWlOffset, nLevelOffset, nAutoLevelSetting, nExternalWavelength,
             nSldLight, nMultiMode, nAutoOffset, nAutoAlignWithCAL; } Calib;
} OSA_SET_PARAMS;

typedef struct {
    int nActiveTrace;
    int nTraceType[NTR], nStrageMode[NTR], nCalculateTrace1[NTR], nCalculateTrace2[NTR];
    int lStartWavelength[NTR], lStopWavelength[NTR], nPoints[NTR];
    int nNormalize;
    int nRes[NTR], nVBW[NTR], nPointAverage[NTR], nSweepAverage[NTR], nOptAtt[NTR];
} OSA_TRACE_PARAMS;

typedef struct {
    OSA_WAVE Wave;                                       /* 10 pm */
    struct { int bZoneDisplayFlag, lZoneCenterWave, lZoneSpanWavelength; } Zonemarker;
    double dRefractiveIndex;
    int nAirVacMode;
    int nTraceAirVacMode[NTR];
} OSA_GRAPH_PARAMS;

typedef struct {
    int nAnalysisType;
    struct { int nCutLevel; } Threshold;
    struct { int nNdbLossLevel; } NdbLoss;
    struct { int nSideMode; } SMSR;
    struct { int nCutLevel; } Envelope;
    struct { int nKSigma, nSliceLevel; } RMS;
    struct { int nDummy, nActualResolution; } SpectrumPower;
} OSA_ANAL_PARAMS;

typedef struct {
    int nApplicationType;
    struct { int nKSigma, nSliceLevel, nSideMode, nPeakSearchLv, nNdBWidth; } DFB_LD;
    struct { int nModeCutLevel, nMethod; } FP_LD;
    struct { int nKSigma, nNdbWidth, nPowerCal, nResCalibK2; } LED;
    struct { int nMode, nModeCplFactor, nPeakCount, nLambdaA, nLambdaB; } PMD;
    struct { int nMethod, nWrite, nPin, nPout, nPase, nNFSelect, nASEFitting, nFittingSpan, nMaskedSpan,
             nPinLoss, nPoutLoss, nPolLoss, nNFCal, nOBPFLevelCal, nOBPFBW, nResCalibK2;
             double dRefractiveIndex; } OptAmp;
    struct { int nPeakType, nPeakSliceLevel, nPeakThresholdCutLevel, nNoisePosition, nNoiseDistance,
             nDipType, nDipResNormalize, nResCalibK2, nSignalLvType, nSignalBW, nNoiseBW, nFittingType,
             nAreaType, nFittingSpan, nMaskedSpan, nLeftNoisePosition, nLeftBandWidth,
             nRightNoisePosition, nRightBandWidth, nNoiseFlag;
             double dRefractiveIndex; int nIncNoise, nSearchThreshold; } WDM;
    struct { int nNdbWidth, nSideMode, nNoiseType, nNoiseDistance, nNoisePosition, nKSigma, nResCalibK2,
             nPeakType, nPeakThresholdCutLevel, nSignalLvType, nSignalBW, nNoiseBW, nFittingType,
             nAreaType, nFittingSpan, nMaskedSpan, nLeftNoisePosition, nLeftBandWidth,
             nRightNoisePosition, nRightBandWidth, nNoiseFlag;
             double dRefractiveIndex; int nPeakSearchLv, nSliceLevel, nIncNoise; } LD;
    struct { int nMethod, nDetectType, nPointMode, nPoint, nFittingCurve, nFittingSpanMode, nFittingSpan,
             nMaskedSpan, nNFSelect, nActReso, nPeakType, nSliceLevel, nSearchThreshold,
             nPeakThresholdCutLevel, nNFCal, nPinLoss, nPoutLoss, nOBPFLevelCal, nOBPFBW, nWrite,
             nPin, nPout, nResCalibK2;
             double dRefractiveIndex; } OptAmpMulti;
    struct { int nSliceLevel, nSearchThreshold, nChDetectType, nChDetectCutLevel, nThWavCutLevelA,
             nThWavCutLevelB, nBWAnalysisType, nBWPassBandCutLevelA, nBWPassBandCutLevelB,
             nPassBandgSpan, nLvDetectType, nSignalSpan, nRippleSpan, nResCalibK2;
             double dRefractiveIndex; } WDM_FLT;
} OSA_TEST_PARAMS;

typedef struct { double dTraceData; int bTraceDataValid; } OSA_TRACE_DATA;
typedef struct { int nTraceDataStartPoint, nTraceDataLength, bNotifyLevelOver, nAverageCounter,
                 bSweepCountExpire; } OSA_TRACE_RESULT;
typedef struct { double dTraceData; int nRange; int bTraceDataValid; } OSA_PWRMONI_DATA;
typedef struct { int nPeakCount; int nLevelIndex[NSEARCH]; int nWaveIndex[NSEARCH]; int nWaveStartIndex; } OSA_SEARCH_RESULT;
typedef struct { int nLambdaCenter, nDeltaLambda, nMaxPeakLevel; } OSA_THRESHOLD_RESULT;
typedef struct { int nLambdaCenter, nDeltaLambda, nSpectrumNumber, nMaxPeakLevel; } OSA_NDB_LOSS_RESULT;
typedef struct { int nDeltaLambda, nDeltaLevel, nSideModePeakWave, nSideModePeakLevel, nMaxPeakWave,
                 nMaxPeakLevel; } OSA_SMSR_RESULT;
typedef struct { int nLambdaCenter, nDeltaLambda, nEnvelopePoint, nMaxPeakLevel;
                 int nEnvelopeIndex[NSEARCH]; } OSA_ENVELOPE_RESULT;
typedef struct { int nLambdaCenter, nKSigma, nSigma, nMaxPeakLevel; } OSA_RMS_RESULT;
typedef struct { int nLambdaCenter, MeasurePower; } OSA_SPECT_POWER_RESULT;
typedef struct { int nSliceLevel, nPeakCount, nGainVal, bIsInvalidMask, nTotalPower; } OSA_WDM_RESULT;
typedef struct { int nWave, nLevel, nDipWave, nDipLevel, nSearchType, nSNR, nSnrType;
                 int nWaveCurvePoint[NCURVE]; double dLevelCurvePoint[NCURVE]; int nCurvePoint; } OSA_WDM_DETAIL_RESULT;
typedef struct { int nNF, nRes, nGain, nSignalWave, nASELevelRes, nCurvePoint, nPinLevel, nPoutLevel;
                 int nWaveCurvePoint[NCURVE]; double dLevelCurvePoint[NCURVE]; } OSA_OPT_AMP_RESULT;
typedef struct { int nSliceLevel, nPeakCount, bIsInvalidMask, nGainSlope, nGainVari; } OSA_OPT_AMP_MULTI_RESULT;
typedef struct { int nWave, nPinLevel, nPoutLevel, nASELevelRes, nRes, nGain, nNF;
                 int nWaveCurvePoint[NCURVE]; double dLevelCurvePoint[NCURVE]; int nCurvePoint; } OSA_OPT_AMP_MULTI_DETAIL_RESULT;
typedef struct { int nCHWl, nPKWl, nMdBWl, nNdBWl, nXdBBW, nXdBBWLambda1, nXdBBWLambda2, nYdBBW,
                 nYdBBWLambda1, nYdBBWLambda2, nCHLvl, nPKLvl, nRipple; } OSA_WDM_FLT_DETAIL_RESULT;
typedef struct { int nMainPeakWave, nMainPeakLevel, nModeOffset, nSideModePeakWave, nSideModePeakLevel,
                 nStopBand, nNdbLevelDown, nCenterOffset, nSMSR, nSigma, nKSigma, nNdBWidth; } OSA_DFB_LD_RESULT;
typedef struct { int nMainPeakWave, nMainPeakLevel, nNdbLossModeCount, nMeanWave, nModeSpacing,
                 nFWHM2p35Sigma, nTotalPower, nSigma; } OSA_FP_LD_RESULT;
typedef struct { int nRambdaCenter, nOSNR, nOSNRRes, nNdbWidth, nDeltaLambda, nDeltaLevel, nModeOffset,
                 nSigma, nMainPeak, nKSigma, nKSigmaWavelength, nSideModePeak, nSideMode, nNoiseType,
                 nDipWave, nDipLevel, nMainPeakLevel, nSideModePeakLevel, nSMSRResultFlag,
                 nRMSResultFlag, nWDMResultFlag;
                 int nWaveCurvePoint[NCURVE]; double dLevelCurvePoint[NCURVE];
                 int nCurvePoint, nSignalPeakWave, nSignalPeakLevel, bIsInvalidMask, nStopBand,
                 nCenterOffset; } OSA_LD_RESULT;
typedef struct { int nSigma, nMainPeakWave, nMainPeakLevel, nFWHM2p35Sigma, nMeanWave, nCutLevelWidth,
                 nPeakDens1nm, nFWHM, nTotalPower, nNdbWidth, nKSigma; } OSA_LED_RESULT;
typedef struct { int nDiffGroupDelay, n1stPeakWave, nLastPeakWave, nPeakCount; } OSA_PMD_RESULT;

/* One measurement session (the handle Measure_Open returns). */
typedef struct Sess {
    void *ctx; MeasCB meas; MeasCB opt; CharCB chr;
    pthread_mutex_t mu; pthread_cond_t cv;
    int stop, suspend, gen, pending, closed;
    OSA_SET_PARAMS sp; OSA_TRACE_PARAMS tp; OSA_GRAPH_PARAMS gp; OSA_ANAL_PARAMS ap; OSA_TEST_PARAMS tst;
    int search;
    double *lev[NTR]; int npt[NTR], avg[NTR], expire[NTR];
    double w0[NTR], w1[NTR];                             /* trace wavelength range, nm */
    unsigned seed;
    int cancel[16];
    int *fram[4];
    unsigned pcode[16]; int psize[16], pdata[16][64];
} Sess;

/* The view of one stored trace the analyses work on: level L[i] (dBm) at w0 + (w1-w0)*i/(n-1) nm. */
typedef struct { const double *L; int n; double w0, w1; } Tr;

#define HIDDEN __attribute__((visibility("hidden")))
HIDDEN double tr_wl(const Tr *t, double i);
HIDDEN double resolution_nm(int index);
HIDDEN int trace_of(Sess *s, int no, Tr *t);
#endif
