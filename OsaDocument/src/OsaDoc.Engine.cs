using System;
using AppMainPlatform;
using OsaClassLibrary;
using static OsaClassLibrary.MeasDocInterfaceWrapperOSA;

namespace OsaDocument
{
    /// <summary>
    /// The document parameters as the engine's setting structs. Units are the parameters' own:
    /// wavelengths 10 pm (x10 for the pm of OSA_SET_PARAMS/OSA_TRACE_PARAMS), list parameters their
    /// list index, levels and spans of the analyses and applications their raw values.
    /// </summary>
    public partial class OsaDoc
    {
        private const OSA_DOC_SET_PARAMS_EVENT ALL_GROUPS = OSA_DOC_SET_PARAMS_EVENT.PARAMS_EVENT_MEAS_PARAM
            | OSA_DOC_SET_PARAMS_EVENT.PARAMS_EVENT_TRACE_PARAM | OSA_DOC_SET_PARAMS_EVENT.PARAMS_EVENT_GRAPH_PARAM
            | OSA_DOC_SET_PARAMS_EVENT.PARAMS_EVENT_SEARCH_TYPE | OSA_DOC_SET_PARAMS_EVENT.PARAMS_EVENT_ANALYSIS_TYPE
            | OSA_DOC_SET_PARAMS_EVENT.PARAMS_EVENT_APPLICATION_TYPE;

        /// <summary>全設定を計測エンジンへ送る (起動, プリセット, リコール後)</summary>
        private void PushAll()
        {
            Push(ALL_GROUPS, (OSA_SET_PARAMS_EVENT)(-1));
        }

        /// <summary>変更されたグループの設定を計測エンジンへ送る</summary>
        private void Push(OSA_DOC_SET_PARAMS_EVENT group, OSA_SET_PARAMS_EVENT mask)
        {
            if ((group & OSA_DOC_SET_PARAMS_EVENT.PARAMS_EVENT_MEAS_PARAM) != 0)
            {
                OSA_SET_PARAMS p = SetParams(Phase);
                m_Meas.SetParams(mask, ref p);
            }
            if ((group & OSA_DOC_SET_PARAMS_EVENT.PARAMS_EVENT_TRACE_PARAM) != 0)
            {
                OSA_TRACE_PARAMS t = TraceParams();
                m_Meas.SetTraceParams(ref t);
            }
            if ((group & OSA_DOC_SET_PARAMS_EVENT.PARAMS_EVENT_GRAPH_PARAM) != 0)
            {
                OSA_GRAPH_PARAMS g = GraphParams();
                m_Meas.SetGraphParams(ref g);
            }
            if ((group & OSA_DOC_SET_PARAMS_EVENT.PARAMS_EVENT_SEARCH_TYPE) != 0)
            {
                m_Meas.SetSearchParams((int)Val(ParamDef.IDP_LIST_SEARCH_TYPE)
                    | (Val(ParamDef.IDP_LIST_PEAK_TO_PEAK) == (long)OnOffSwitch.SwOn ? 0x10 : 0));
            }
            if ((group & OSA_DOC_SET_PARAMS_EVENT.PARAMS_EVENT_ANALYSIS_TYPE) != 0)
            {
                OSA_ANAL_PARAMS an = AnalysisParams();
                m_Meas.SetAnalysisParams(ref an);
            }
            if ((group & OSA_DOC_SET_PARAMS_EVENT.PARAMS_EVENT_APPLICATION_TYPE) != 0)
            {
                OSA_TEST_PARAMS t = TestParams();
                m_Meas.SetTestParams(ref t);
            }
        }

        /// <summary>パラメータ id の属する設定グループ</summary>
        private static OSA_DOC_SET_PARAMS_EVENT Group(long id)
        {
            if (id >= 101 && id <= 155)
                return OSA_DOC_SET_PARAMS_EVENT.PARAMS_EVENT_MEAS_PARAM | OSA_DOC_SET_PARAMS_EVENT.PARAMS_EVENT_GRAPH_PARAM;
            if ((id >= 156 && id <= 266) || (id >= 378 && id <= 442) || id == 349 || id == 486 || id == 488
                || id == 491 || id == 492 || id == 576)
                return id == 160 ? OSA_DOC_SET_PARAMS_EVENT.PARAMS_EVENT_TRACE_PARAM : OSA_DOC_SET_PARAMS_EVENT.PARAMS_EVENT_MEAS_PARAM;
            if (id == 267 || id == 268 || (id >= 582 && id <= 584))
                return OSA_DOC_SET_PARAMS_EVENT.PARAMS_EVENT_SEARCH_TYPE;
            if (id == 269 || (id >= 370 && id <= 377))
                return OSA_DOC_SET_PARAMS_EVENT.PARAMS_EVENT_ANALYSIS_TYPE;
            if (id >= 270 && id <= 320)
                return OSA_DOC_SET_PARAMS_EVENT.PARAMS_EVENT_TRACE_PARAM;
            if ((id >= 322 && id <= 369) || (id >= 521 && id <= 578) || (id >= 589 && id <= 606) || id == 446 || id == 447)
                return OSA_DOC_SET_PARAMS_EVENT.PARAMS_EVENT_APPLICATION_TYPE;
            if ((id >= 478 && id <= 483) || id == 493 || id == 494)
                return OSA_DOC_SET_PARAMS_EVENT.PARAMS_EVENT_GRAPH_PARAM;
            return 0;
        }

        /// <summary>OSA_SET_PARAMS の変更マスク</summary>
        private static OSA_SET_PARAMS_EVENT SetMask(long id)
        {
            ParamDef cond = id >= 101 && id <= 266 ? (ParamDef)(101 + (id - 101) / 11 * 11) : (ParamDef)id;
            if (id == 189) cond = ParamDef.IDP_LIST_COND_ACTUAL_RESOLUTION_SWITCH;
            switch (cond)
            {
                case ParamDef.IDP_LIST_COND_CENTER_WAVELENGTH:
                case ParamDef.IDP_NUM_COND_SPAN_WAVELENGTH:
                case ParamDef.IDP_NUM_COND_START_WAVELENGTH:
                case ParamDef.IDP_NUM_COND_STOP_WAVELENGTH: return OSA_SET_PARAMS_EVENT.PARAMS_EVENT_WAVE;
                case ParamDef.IDP_LIST_COND_AIR_VAC: return OSA_SET_PARAMS_EVENT.PARAMS_EVENT_AIR_VACUUM;
                case ParamDef.IDP_LIST_COND_OPTICAL_ATTENUETER: return OSA_SET_PARAMS_EVENT.PARAMS_EVENT_ATT;
                case ParamDef.IDP_LIST_COND_RESOLUTION: return OSA_SET_PARAMS_EVENT.PARAMS_EVENT_RES;
                case ParamDef.IDP_LIST_COND_VBW: return OSA_SET_PARAMS_EVENT.PARAMS_EVENT_VBW;
                case ParamDef.IDP_LIST_COND_POINT_AVERAGE_AREA:
                case ParamDef.IDP_NUM_COND_POINT_AVERAGE: return OSA_SET_PARAMS_EVENT.PARAMS_EVENT_POINT_AVERAGE;
                case ParamDef.IDP_NUM_COND_SWEEP_AVERAGE: return OSA_SET_PARAMS_EVENT.PARAMS_EVENT_SWEEP_AVERAGE;
                case ParamDef.IDP_LIST_COND_SMOOTH: return OSA_SET_PARAMS_EVENT.PARAMS_EVENT_SMOOTH;
                case ParamDef.IDP_LIST_COND_SAMPLING_POINTS: return OSA_SET_PARAMS_EVENT.PARAMS_EVENT_POINTS;
                case ParamDef.IDP_NUM_COND_DYNAMIC_RANGE: return OSA_SET_PARAMS_EVENT.PARAMS_EVENT_DYNAMIC_RANGE;
                case ParamDef.IDP_LIST_COND_TRACE_EXT_TRIG_MODE: return OSA_SET_PARAMS_EVENT.PARAMS_EVENT_EXT_TRIG_DELAY_MODE;
                case ParamDef.IDP_NUM_COND_TRACE_EXT_TRIG_TIME: return OSA_SET_PARAMS_EVENT.PARAMS_EVENT_EXT_TRIG_DELAY_TIME;
                case ParamDef.IDP_LIST_POWER_MONITOR: return OSA_SET_PARAMS_EVENT.PARAMS_EVENT_PWR_MONI;
                case ParamDef.IDP_LIST_POWER_MONITOR_WAVELENGTH: return OSA_SET_PARAMS_EVENT.PARAMS_EVENT_PWR_WAVE_RANGE;
                case ParamDef.IDP_LIST_OAMP_PULSE_METHOD: return OSA_SET_PARAMS_EVENT.PARAMS_EVENT_PULSE_METHOD;
                case ParamDef.IDP_LIST_AUTO_ALIGN_WITH_CAL_SWITCH: return OSA_SET_PARAMS_EVENT.PARAMS_EVENT_AUTOALIGNWITHCAL;
                case ParamDef.IDP_LIST_CAL_TYPE: return OSA_SET_PARAMS_EVENT.PARAMS_EVENT_CALIB_TYPE;
                case ParamDef.IDP_NUM_CAL_WL_OFFSET: return OSA_SET_PARAMS_EVENT.PARAMS_EVENT_WL_OFFSET;
                case ParamDef.IDP_NUM_CAL_LEVEL_OFFSET: return OSA_SET_PARAMS_EVENT.PARAMS_EVENT_LEVEL_OFFSET;
                case ParamDef.IDP_LIST_CAL_AUTO_LEVEL_SWITCH: return OSA_SET_PARAMS_EVENT.PARAMS_EVENT_AUTO_SETTING;
                case ParamDef.IDP_NUM_CAL_EXT_WAVE: return OSA_SET_PARAMS_EVENT.PARAMS_EVENT_EXT_WL;
                case ParamDef.IDP_LIST_OPTICAL_OUTPUT_SWITCH: return OSA_SET_PARAMS_EVENT.PARAMS_EVENT_SLD_LIGHT;
                case ParamDef.IDP_LIST_COND_MEMORY_MATH_MODE: return OSA_SET_PARAMS_EVENT.PARAMS_EVENT_MULTI_MODE;
                case ParamDef.IDP_LIST_CAL_AUTO_OFFSET_SWITCH: return OSA_SET_PARAMS_EVENT.PARAMS_EVENT_AUTO_OFFSET;
            }
            return 0;
        }

        /// <summary>測定条件 (条件パラメータ) と測定フェーズ</summary>
        private OSA_SET_PARAMS SetParams(MeasPhaseList phase)
        {
            OSA_SET_PARAMS p = new OSA_SET_PARAMS();
            p.nMeasureType = (int)phase;
            p.Wave.lCenterWave = (int)Val(ParamDef.IDP_LIST_COND_CENTER_WAVELENGTH) * 10;
            p.Wave.lSpanWavelength = (int)Val(ParamDef.IDP_NUM_COND_SPAN_WAVELENGTH) * 10;
            p.Wave.lStartWavelength = (int)Val(ParamDef.IDP_NUM_COND_START_WAVELENGTH) * 10;
            p.Wave.lStopWavelength = (int)Val(ParamDef.IDP_NUM_COND_STOP_WAVELENGTH) * 10;
            p.Level.nOptAtt = (int)Val(ParamDef.IDP_LIST_COND_OPTICAL_ATTENUETER);
            p.VideoBand.nRes = (int)Val(ParamDef.IDP_LIST_COND_RESOLUTION);
            p.VideoBand.nVBW = (int)Val(ParamDef.IDP_LIST_COND_VBW);
            p.VideoBand.nPointAverage = Val(ParamDef.IDP_LIST_COND_POINT_AVERAGE_AREA) == (long)OnOffSwitch.SwOn
                ? (int)Val(ParamDef.IDP_NUM_COND_POINT_AVERAGE) : 0;
            p.VideoBand.nSweepAverage = (int)Val(ParamDef.IDP_NUM_COND_SWEEP_AVERAGE);
            p.VideoBand.nPoints = (int)Val(ParamDef.IDP_LIST_COND_SAMPLING_POINTS);
            p.VideoBand.nSmoothing = (int)Val(ParamDef.IDP_LIST_COND_SMOOTH);
            p.Spect.nDynamicRange = (int)Val(ParamDef.IDP_NUM_COND_DYNAMIC_RANGE);
            p.Spect.nExternalTriggerDelayMode = (int)Val(ParamDef.IDP_LIST_COND_TRACE_EXT_TRIG_MODE);
            p.Spect.nExternalTriggerDelay = (int)Val(ParamDef.IDP_NUM_COND_TRACE_EXT_TRIG_TIME);
            p.Spect.nOptAmpPulseMethod = (int)Val(ParamDef.IDP_LIST_OAMP_PULSE_METHOD);
            p.Power.nPowerMonitor = (int)Val(ParamDef.IDP_LIST_POWER_MONITOR);
            p.Power.nWavelengthRange = (int)Val(ParamDef.IDP_LIST_POWER_MONITOR_WAVELENGTH);
            p.Calib.nCalibrationType = (int)Val(ParamDef.IDP_LIST_CAL_TYPE);
            p.Calib.nWlOffset = (int)Val(ParamDef.IDP_NUM_CAL_WL_OFFSET);
            p.Calib.nLevelOffset = (int)Val(ParamDef.IDP_NUM_CAL_LEVEL_OFFSET);
            p.Calib.nAutoLevelSetting = (int)Val(ParamDef.IDP_LIST_CAL_AUTO_LEVEL_SWITCH);
            p.Calib.nExternalWavelength = (int)Val(ParamDef.IDP_NUM_CAL_EXT_WAVE);
            p.Calib.nSldLight = (int)Val(ParamDef.IDP_LIST_OPTICAL_OUTPUT_SWITCH);
            p.Calib.nMultiMode = (int)Val(ParamDef.IDP_LIST_COND_MEMORY_MATH_MODE);
            p.Calib.nAutoOffset = (int)Val(ParamDef.IDP_LIST_CAL_AUTO_OFFSET_SWITCH);
            p.Calib.nAutoAlignWithCAL = (int)Val(ParamDef.IDP_LIST_AUTO_ALIGN_WITH_CAL_SWITCH);
            return p;
        }

        /// <summary>トレース A..J の種別, 格納モード, 演算と測定条件</summary>
        private OSA_TRACE_PARAMS TraceParams()
        {
            OSA_TRACE_PARAMS t = new OSA_TRACE_PARAMS();
            t.nActiveTrace = ActiveTrace;
            t.nNormalize = Val(ParamDef.IDP_LIST_SCALE_LEVEL_NORMALIZE) == (long)NormalizeList.Normalize ? 1 : 0;
            t.nTraceType = new int[TRACES]; t.nStrageMode = new int[TRACES];
            t.nCalculateTrace1 = new int[TRACES]; t.nCalculateTrace2 = new int[TRACES];
            t.lStartWavelength = new int[TRACES]; t.lStopWavelength = new int[TRACES]; t.nPoints = new int[TRACES];
            t.nRes = new int[TRACES]; t.nVBW = new int[TRACES]; t.nPointAverage = new int[TRACES];
            t.nSweepAverage = new int[TRACES]; t.nOptAtt = new int[TRACES];
            for (int i = 0; i < TRACES; i++)
            {
                t.nTraceType[i] = (int)TraceType(i);
                t.nStrageMode[i] = (int)Val(ParamDef.IDP_LIST_COND_TRACE_STRAGE_A + i);
                t.nCalculateTrace1[i] = (int)Val(ParamDef.IDP_LIST_COND_CACU_TRACE_A_A + i);
                t.nCalculateTrace2[i] = (int)Val(ParamDef.IDP_LIST_COND_CACU_TRACE_B_A + i);
                t.lStartWavelength[i] = (int)Val(ParamDef.IDP_NUM_COND_START_WAVELENGTH, i) * 10;
                t.lStopWavelength[i] = (int)Val(ParamDef.IDP_NUM_COND_STOP_WAVELENGTH, i) * 10;
                t.nPoints[i] = (int)Val(ParamDef.IDP_LIST_COND_SAMPLING_POINTS, i);
                t.nRes[i] = (int)Val(ParamDef.IDP_LIST_COND_RESOLUTION, i);
                t.nVBW[i] = (int)Val(ParamDef.IDP_LIST_COND_VBW, i);
                t.nPointAverage[i] = (int)Val(ParamDef.IDP_NUM_COND_POINT_AVERAGE, i);
                t.nSweepAverage[i] = (int)Val(ParamDef.IDP_NUM_COND_SWEEP_AVERAGE, i);
                t.nOptAtt[i] = (int)Val(ParamDef.IDP_LIST_COND_OPTICAL_ATTENUETER, i);
            }
            return t;
        }

        /// <summary>表示範囲 (10 pm), ゾーンマーカー, 空気/真空</summary>
        private OSA_GRAPH_PARAMS GraphParams()
        {
            OSA_GRAPH_PARAMS g = new OSA_GRAPH_PARAMS();
            g.Wave.lCenterWave = (int)Val(ParamDef.IDP_LIST_COND_CENTER_WAVELENGTH);
            g.Wave.lSpanWavelength = (int)Val(ParamDef.IDP_NUM_COND_SPAN_WAVELENGTH);
            g.Wave.lStartWavelength = (int)Val(ParamDef.IDP_NUM_GRAPH_START_WAVELENGTH);
            g.Wave.lStopWavelength = (int)Val(ParamDef.IDP_NUM_GRAPH_STOP_WAVELENGTH);
            g.Zonemarker.bZoneDisplayFlag = Val(ParamDef.IDP_LIST_ZONE_MARKER_SWITCH) == (long)OnOffSwitch.SwOn;
            g.Zonemarker.lZoneCenterWave = (int)(Val(ParamDef.IDP_NUM_ZONE_MARKER_CENTER) / 10);
            g.Zonemarker.lZoneSpanWavelength = (int)(Val(ParamDef.IDP_NUM_ZONE_MARKER_WIDTH) / 10);
            g.dRefractiveIndex = m_Lib.CalcRefractiveIndex();
            g.nAirVacMode = (int)Val(ParamDef.IDP_LIST_COND_AIR_VAC);
            g.nTraceAirVacMode = new int[TRACES];
            for (int i = 0; i < TRACES; i++)
            {
                g.nTraceAirVacMode[i] = (int)Val(ParamDef.IDP_LIST_COND_AIR_VAC, i);
            }
            return g;
        }

        private OSA_ANAL_PARAMS AnalysisParams()
        {
            OSA_ANAL_PARAMS a = new OSA_ANAL_PARAMS();
            bool all = (AnalTypeList)Val(ParamDef.IDP_LIST_ANAL_TYPE) == AnalTypeList.RMS_All;
            a.nAnalysisType = (int)Val(ParamDef.IDP_LIST_ANAL_TYPE);
            a.Threshold.nCutLevel = (int)Val(ParamDef.IDP_NUM_ANAL_THRESHOLD_CUT_LEVEL);
            a.NdbLoss.nNdbLossLevel = (int)Val(ParamDef.IDP_NUM_ANAL_NDB_LOSS_LEVEL);
            a.SMSR.nSideMode = (int)Val(ParamDef.IDP_LIST_ANAL_SMSR_SIDE_MODE);
            a.Envelope.nCutLevel = (int)Val(ParamDef.IDP_NUM_ANAL_ENVELOPE_CUT_LEVEL);
            a.RMS.nKSigma = (int)Val(all ? ParamDef.IDP_NUM_ANAL_RMS_ALL_K_SIGMA : ParamDef.IDP_NUM_ANAL_RMS_K_SIGMA);
            a.RMS.nSliceLevel = (int)Val(all ? ParamDef.IDP_NUM_ANAL_RMS_ALL_SLICE_LEVEL : ParamDef.IDP_NUM_ANAL_RMS_SLICE_LEVEL);
            a.SpectrumPower.nActualResolution = (int)Val(ParamDef.IDP_NUM_COND_ACTUAL_RESOLUTION);
            return a;
        }

        /// <summary>アプリケーション (DFB-LD, FP-LD, LED, PMD, Opt Amp, WDM, LD, Opt Amp マルチ, WDM フィルタ)</summary>
        private OSA_TEST_PARAMS TestParams()
        {
            OSA_TEST_PARAMS t = new OSA_TEST_PARAMS();
            int k2 = (int)Val(ParamDef.IDP_NUM_CAL_K2);
            double index = m_Lib.CalcRefractiveIndex();
            t.nApplicationType = (int)Val(ParamDef.IDP_LIST_APP_TYPE);
            t.DFB_LD.nKSigma = (int)Val(ParamDef.IDP_NUM_DFB_LD_K_SIGMA);
            t.DFB_LD.nSliceLevel = (int)Val(ParamDef.IDP_NUM_DFB_LD_SLICE_LEVEL);
            t.DFB_LD.nSideMode = (int)Val(ParamDef.IDP_LIST_DFB_LD_SIDE_MODE);
            t.DFB_LD.nPeakSearchLv = (int)Val(ParamDef.IDP_NUM_DFB_LD_SEARCH_RESOLUTION);
            t.DFB_LD.nNdBWidth = (int)Val(ParamDef.IDP_NUM_DFB_LD_NDB_WIDTH);
            t.FP_LD.nModeCutLevel = (int)Val(ParamDef.IDP_NUM_FP_LD_MODE_CUT_LEVEL);
            t.FP_LD.nMethod = (int)Val(ParamDef.IDP_LIST_FP_LD_METHOD);
            t.LED.nKSigma = (int)Val(ParamDef.IDP_NUM_LED_K_SIGMA);
            t.LED.nNdbWidth = (int)Val(ParamDef.IDP_NUM_LED_NDB_WIDTH_LEVEL);
            t.LED.nPowerCal = (int)Val(ParamDef.IDP_NUM_LED_POWER_CAL);
            t.LED.nResCalibK2 = k2;
            t.PMD.nMode = (int)Val(ParamDef.IDP_LIST_PMD_AUTO_NORMAL);
            t.PMD.nModeCplFactor = (int)Val(ParamDef.IDP_NUM_PMD_MODE_COUPLING_FACTOR);
            t.PMD.nPeakCount = (int)Val(ParamDef.IDP_NUM_PMD_PEAK_COUNT);
            t.PMD.nLambdaA = (int)(Val(ParamDef.IDP_NUM_LAMBDA_MARKER_A) / 1000);     // 0.1 pm -> 10 pm
            t.PMD.nLambdaB = (int)(Val(ParamDef.IDP_NUM_LAMBDA_MARKER_B) / 1000);
            t.OptAmp.nMethod = (int)Val(ParamDef.IDP_LIST_OAMP_METHOD);
            t.OptAmp.nWrite = (int)Val(ParamDef.IDP_LIST_OAMP_WRITE_TO);
            t.OptAmp.nPin = (int)Val(ParamDef.IDP_LIST_OAMP_PIN);
            t.OptAmp.nPout = (int)Val(ParamDef.IDP_LIST_OAMP_POUT);
            t.OptAmp.nPase = (int)Val(ParamDef.IDP_LIST_OAMP_PASE);
            t.OptAmp.nNFSelect = (int)Val(ParamDef.IDP_LIST_OAMP_NF_SELECT);
            t.OptAmp.nASEFitting = (int)Val(ParamDef.IDP_LIST_OAMP_ASE_FITTING);
            t.OptAmp.nFittingSpan = (int)Val(ParamDef.IDP_NUM_OAMP_FITTING_SPAN);
            t.OptAmp.nMaskedSpan = (int)Val(ParamDef.IDP_NUM_OAMP_MASKED_SPAN);
            t.OptAmp.nPinLoss = (int)Val(ParamDef.IDP_NUM_OAMP_PIN_LOSS);
            t.OptAmp.nPoutLoss = (int)Val(ParamDef.IDP_NUM_OAMP_POUT_LOSS);
            t.OptAmp.nPolLoss = (int)Val(ParamDef.IDP_NUM_OAMP_POL_LOSS);
            t.OptAmp.nNFCal = (int)Val(ParamDef.IDP_NUM_OAMP_NF_CAL);
            t.OptAmp.nOBPFLevelCal = (int)Val(ParamDef.IDP_NUM_OAMP_OPTICAL_BPF_LEVEL_CAL);
            t.OptAmp.nOBPFBW = (int)Val(ParamDef.IDP_NUM_OAMP_OPTICAL_BPF_BAND_WIDTH);
            t.OptAmp.nResCalibK2 = k2;
            t.OptAmp.dRefractiveIndex = index;
            t.WDM.nPeakType = (int)Val(ParamDef.IDP_LIST_WDM_PEAK_TYPE);
            t.WDM.nPeakSliceLevel = (int)Val(ParamDef.IDP_NUM_WDM_PEAK_SLICE_LEVEL);
            t.WDM.nSearchThreshold = (int)Val(ParamDef.IDP_NUM_WDM_PEAK_SEARCH_THRESHOLD);
            t.WDM.nPeakThresholdCutLevel = (int)Val(ParamDef.IDP_NUM_WDM_PEAK_THRESHOLD_CUT_LEVEL);
            t.WDM.nNoiseDistance = (int)Val(ParamDef.IDP_NUM_WDM_DELTA_LAMBDA);
            t.WDM.nNoisePosition = (int)Val(ParamDef.IDP_LIST_WDM_DIP_TYPE);
            t.WDM.nDipResNormalize = (int)Val(ParamDef.IDP_LIST_WDM_DIP_RES_NORMALIZE);
            t.WDM.nResCalibK2 = k2;
            t.WDM.nSignalLvType = (int)Val(ParamDef.IDP_LIST_WDM_SIGNAL_DETECTION_TYPE);
            t.WDM.nSignalBW = (int)Val(ParamDef.IDP_NUM_WDM_SIGMA_POWER_SIGNAL_BW);
            t.WDM.nNoiseBW = (int)Val(ParamDef.IDP_NUM_WDM_NOISE_BAND_WIDTH);
            t.WDM.nNoiseFlag = (int)Val(ParamDef.IDP_LIST_WDM_NOISE_DETECTION_TYPE);
            t.WDM.nFittingType = (int)Val(ParamDef.IDP_LIST_WDM_FITTING_CURVE);
            t.WDM.nAreaType = (int)Val(ParamDef.IDP_LIST_WDM_AREA_TYPE);
            t.WDM.nFittingSpan = (int)Val(ParamDef.IDP_NUM_WDM_CH_NOISE_FITTING_SPAN);
            t.WDM.nMaskedSpan = (int)Val(ParamDef.IDP_NUM_WDM_CH_NOISE_MASK_SPAN);
            t.WDM.nLeftNoisePosition = (int)Val(ParamDef.IDP_NUM_WDM_LEFT_AREA_NOISE_POSITION);
            t.WDM.nLeftBandWidth = (int)Val(ParamDef.IDP_NUM_WDM_LEFT_AREA_SPAN);
            t.WDM.nRightNoisePosition = (int)Val(ParamDef.IDP_NUM_WDM_RIGHT_AREA_NOISE_POSITION);
            t.WDM.nRightBandWidth = (int)Val(ParamDef.IDP_NUM_WDM_RIGHT_AREA_SPAN);
            t.WDM.dRefractiveIndex = index;
            t.LD.nNdbWidth = (int)Val(ParamDef.IDP_NUM_LD_NDB_WIDTH);
            t.LD.nSliceLevel = (int)Val(ParamDef.IDP_NUM_LD_NDB_WIDTH_LEVEL);
            t.LD.nSideMode = (int)Val(ParamDef.IDP_LIST_LD_SIDE_MODE);
            t.LD.nNoisePosition = (int)Val(ParamDef.IDP_LIST_LD_NOISE_TYPE);
            t.LD.nNoiseType = (int)Val(ParamDef.IDP_LIST_LD_NOISE_DETECTION_TYPE);
            t.LD.nNoiseDistance = (int)Val(ParamDef.IDP_NUM_LD_NOISE_DISTANCE);
            t.LD.nKSigma = (int)Val(ParamDef.IDP_NUM_LD_K_SIGMA);
            t.LD.nResCalibK2 = k2;
            t.LD.nPeakType = (int)Val(ParamDef.IDP_LIST_LD_PEAK_TYPE);
            t.LD.nPeakThresholdCutLevel = (int)Val(ParamDef.IDP_NUM_LD_PEAK_THRESHOLD_CUT_LEVEL);
            t.LD.nSignalLvType = (int)Val(ParamDef.IDP_LIST_LD_SIGNAL_DETECTION_TYPE);
            t.LD.nSignalBW = (int)Val(ParamDef.IDP_NUM_LD_SIGMA_POWER_SIGNAL_BW);
            t.LD.nNoiseBW = (int)Val(ParamDef.IDP_NUM_LD_NOISE_BAND_WIDTH);
            t.LD.nFittingType = (int)Val(ParamDef.IDP_LIST_LD_FITTING_CURVE);
            t.LD.nAreaType = (int)Val(ParamDef.IDP_LIST_LD_AREA_TYPE);
            t.LD.nFittingSpan = (int)Val(ParamDef.IDP_NUM_LD_CH_NOISE_FITTING_SPAN);
            t.LD.nMaskedSpan = (int)Val(ParamDef.IDP_NUM_LD_CH_NOISE_MASK_SPAN);
            t.LD.nLeftNoisePosition = (int)Val(ParamDef.IDP_NUM_LD_LEFT_AREA_NOISE_POSITION);
            t.LD.nLeftBandWidth = (int)Val(ParamDef.IDP_NUM_LD_LEFT_AREA_SPAN);
            t.LD.nRightNoisePosition = (int)Val(ParamDef.IDP_NUM_LD_RIGHT_AREA_NOISE_POSITION);
            t.LD.nRightBandWidth = (int)Val(ParamDef.IDP_NUM_LD_RIGHT_AREA_SPAN);
            t.LD.nNoiseFlag = (int)Val(ParamDef.IDP_LIST_LD_NOISE_DISTANCE_SWITCH);
            t.LD.dRefractiveIndex = index;
            t.LD.nPeakSearchLv = (int)Val(ParamDef.IDP_NUM_LD_SEARCH_RESOLUTION);
            t.LD.nIncNoise = (int)Val(ParamDef.IDP_LIST_LD_INCLUDE_NOISE_LEVEL);
            t.OptAmpMulti.nMethod = (int)Val(ParamDef.IDP_LIST_OAMP_MULTI_METHOD);
            t.OptAmpMulti.nDetectType = (int)Val(ParamDef.IDP_LIST_OAMP_MULTI_DETECTION_TYPE);
            t.OptAmpMulti.nPointMode = (int)Val(ParamDef.IDP_LIST_OAMP_MULTI_NOISE_POSITION_MODE);
            t.OptAmpMulti.nPoint = (int)Val(ParamDef.IDP_NUM_OAMP_MULTI_NOISE_POSITION);
            t.OptAmpMulti.nFittingCurve = (int)Val(ParamDef.IDP_LIST_OAMP_MULTI_FITTING_CURVE);
            t.OptAmpMulti.nFittingSpanMode = (int)Val(ParamDef.IDP_LIST_OAMP_MULTI_FITTING_SPAN_MODE);
            t.OptAmpMulti.nFittingSpan = (int)Val(ParamDef.IDP_NUM_OAMP_MULTI_FITTING_SPAN);
            t.OptAmpMulti.nMaskedSpan = (int)Val(ParamDef.IDP_NUM_OAMP_MULTI_MASKED_SPAN);
            t.OptAmpMulti.nNFSelect = (int)Val(ParamDef.IDP_LIST_OAMP_MULTI_NF_SELECT);
            t.OptAmpMulti.nActReso = (int)Val(ParamDef.IDP_LIST_OAMP_MULTI_ACTUAL_RESOLUTION);
            t.OptAmpMulti.nPeakType = (int)Val(ParamDef.IDP_LIST_OAMP_MULTI_WL_DETECTION_TYPE);
            t.OptAmpMulti.nSliceLevel = (int)Val(ParamDef.IDP_NUM_OAMP_MULTI_SLICE_LEVEL);
            t.OptAmpMulti.nSearchThreshold = (int)Val(ParamDef.IDP_NUM_OAMP_MULTI_SEARCH_THRESHOLD);
            t.OptAmpMulti.nPeakThresholdCutLevel = (int)Val(ParamDef.IDP_NUM_OAMP_MULTI_PEAK_THRESHOLD_CUT_LEVEL);
            t.OptAmpMulti.nNFCal = (int)Val(ParamDef.IDP_NUM_OAMP_MULTI_NF_CAL);
            t.OptAmpMulti.nPinLoss = (int)Val(ParamDef.IDP_NUM_OAMP_MULTI_PIN_LOSS);
            t.OptAmpMulti.nPoutLoss = (int)Val(ParamDef.IDP_NUM_OAMP_MULTI_POUT_LOSS);
            t.OptAmpMulti.nOBPFLevelCal = (int)Val(ParamDef.IDP_NUM_OAMP_MULTI_OPTICAL_BPF_LEVEL_CAL);
            t.OptAmpMulti.nOBPFBW = (int)Val(ParamDef.IDP_NUM_OAMP_MULTI_OPTICAL_BPF_BAND_WIDTH);
            t.OptAmpMulti.nWrite = (int)Val(ParamDef.IDP_LIST_OAMP_MULTI_WRITE_TO);
            t.OptAmpMulti.nPin = (int)Val(ParamDef.IDP_LIST_OAMP_MULTI_PIN);
            t.OptAmpMulti.nPout = (int)Val(ParamDef.IDP_LIST_OAMP_MULTI_POUT);
            t.OptAmpMulti.nResCalibK2 = k2;
            t.OptAmpMulti.dRefractiveIndex = index;
            t.WDM_FLT.nSliceLevel = (int)Val(ParamDef.IDP_NUM_WDM_FLT_SLICE_LEVEL);
            t.WDM_FLT.nSearchThreshold = (int)Val(ParamDef.IDP_NUM_WDM_FLT_SEARCH_THRESHOLD);
            t.WDM_FLT.nChDetectType = (int)Val(ParamDef.IDP_LIST_WDM_FLT_CHANNEL_DETECTION_TYPE);
            t.WDM_FLT.nChDetectCutLevel = (int)Val(ParamDef.IDP_NUM_WDM_FLT_CHANNEL_DETECTION_CUT_LEVEL);
            t.WDM_FLT.nThWavCutLevelA = (int)Val(ParamDef.IDP_NUM_WDM_FLT_THRESHOLD_WAVE_CUT_LEVEL_A);
            t.WDM_FLT.nThWavCutLevelB = (int)Val(ParamDef.IDP_NUM_WDM_FLT_THRESHOLD_WAVE_CUT_LEVEL_B);
            t.WDM_FLT.nBWAnalysisType = (int)Val(ParamDef.IDP_LIST_WDM_FLT_BW_ANAL_TYPE);
            t.WDM_FLT.nBWPassBandCutLevelA = (int)Val(ParamDef.IDP_NUM_WDM_FLT_BW_PASS_BAND_CUT_LEVEL_A);
            t.WDM_FLT.nBWPassBandCutLevelB = (int)Val(ParamDef.IDP_NUM_WDM_FLT_BW_PASS_BAND_CUT_LEVEL_B);
            t.WDM_FLT.nPassBandgSpan = (int)Val(ParamDef.IDP_NUM_WDM_FLT_PASS_BAND_SPAN);
            t.WDM_FLT.nLvDetectType = (int)Val(ParamDef.IDP_LIST_WDM_FLT_LEVEL_DETECTION_TYPE);
            t.WDM_FLT.nSignalSpan = (int)Val(ParamDef.IDP_NUM_WDM_FLT_SIGMA_POWER_SIGNAL_SPAN);
            t.WDM_FLT.nRippleSpan = (int)Val(ParamDef.IDP_NUM_WDM_FLT_RIPPLE_SPAN);
            t.WDM_FLT.nResCalibK2 = k2;
            t.WDM_FLT.dRefractiveIndex = index;
            return t;
        }
    }
}
