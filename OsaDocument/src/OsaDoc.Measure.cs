using System;
using System.Collections;
using AppMainPlatform;
using OsaClassLibrary;
using static OsaClassLibrary.MeasDocInterfaceWrapperOSA;

namespace OsaDocument
{
    /// <summary>
    /// Sweeps, the engine's notices, traces and results to the view, peak search and markers,
    /// calibrations and the power monitor.
    /// </summary>
    public partial class OsaDoc
    {
        private const int TRACE_UPDATE_INTERVAL = 100;  // ms between trace updates of a running sweep

        private readonly double[][] m_Traces = new double[TRACES][];    // last levels read, per trace
        private OSA_TRACE_DATA[] m_Buffer = new OSA_TRACE_DATA[(int)PointsList.MaxPoint];
        private int m_LastTraceUpdate;
        private bool m_TracesShown;         // this sweep's traces went to the view
        private OSA_SEARCH_RESULT m_Search;
        private bool m_SearchValid;
        private bool m_SearchRequested;     // a peak/dip search key was pressed: report "not found"
        private int m_SearchRank;           // position of the marker's peak in nLevelIndex
        private OSADocCtrlMsg_ID m_CalRunning = (OSADocCtrlMsg_ID)(-1);
        private long m_CalStatBefore;
        private bool m_InitCal;             // the initial calibration sequence at start

        /// <summary>最後に読んだトレースのレベル (未測定は null)</summary>
        public double[] GetTrace(int trace)
        {
            return m_Traces[trace];
        }

        private bool HasData()
        {
            return m_Traces[ActiveTrace] != null;
        }

        #region 掃引
        private ReturnStatus StartSweep(MeasPhaseList phase)
        {
            if (m_Lib.IsCalExec())
            {
                return Refuse(OSA_ErrorCode.Error_0216);
            }
            if (m_Lib.IsNoWriteTrace())
            {
                return Refuse(OSA_ErrorCode.Error_0217);
            }
            Set(ParamDef.IDP_LIST_POWER_MONITOR, (long)OnOffSwitch.SwOff);
            m_Meas.StopMeasureSweep();
            CopyConditionToWriteTraces();
            Phase = phase;
            Push(OSA_DOC_SET_PARAMS_EVENT.PARAMS_EVENT_TRACE_PARAM | OSA_DOC_SET_PARAMS_EVENT.PARAMS_EVENT_SEARCH_TYPE
                | OSA_DOC_SET_PARAMS_EVENT.PARAMS_EVENT_ANALYSIS_TYPE | OSA_DOC_SET_PARAMS_EVENT.PARAMS_EVENT_APPLICATION_TYPE, 0);
            OSA_SET_PARAMS p = SetParams(phase);
            if (phase == MeasPhaseList.Auto_Measure)
            {
                // Auto measure first sweeps the whole range (or the user range) at the widest
                // resolution to find where the light is.
                bool user = Val(ParamDef.IDP_LIST_AUTOMEAS_USER_RANGE_SWITCH) == (long)OnOffSwitch.SwOn;
                p.Wave.lStartWavelength = user ? (int)Val(ParamDef.IDP_NUM_AUTOMEAS_USER_RANGE_START) * 1000 : 600000;
                p.Wave.lStopWavelength = user ? (int)Val(ParamDef.IDP_NUM_AUTOMEAS_USER_RANGE_STOP) * 1000 : 1750000;
                p.VideoBand.nRes = (int)OSA_RES_SELECT.RES_1P00NM;
                p.VideoBand.nPoints = (int)OSA_POINTS_SELECT.POINTS_1001PT;
                Set(ParamDef.IDP_LIST_AUTOMEAS_STAT, (long)AutoMeasStatList.Sweeping);
            }
            m_Meas.SetParams((OSA_SET_PARAMS_EVENT)(-1), ref p);
            // A new sweep is written over a cleared screen (traces that store nothing).
            bool[] clear = new bool[TRACES];
            for (int t = 0; t < TRACES; t++)
            {
                clear[t] = TraceType(t) == TraceTypeList.Write && Val(ParamDef.IDP_LIST_COND_TRACE_STRAGE_A + t) == (long)TraceStrageList.Off;
            }
            SendView((ViewMsgType)OSAViewMsgType.CONTROL, OSAViewMsgID.OSA_CTRL_DATA_CLEAR, clear);
            SendView((ViewMsgType)OSAViewMsgType.CONTROL, OSAViewMsgID.OSA_CTRL_SWEEP_START, null);
            m_LastTraceUpdate = Environment.TickCount;
            return m_Meas.StartMeasureSweep() == 0 ? ReturnStatus.SUCCESS : ReturnStatus.FAILURE;
        }

        private ReturnStatus StopSweep()
        {
            bool repeat = Phase == MeasPhaseList.Repeat_Measure;
            m_Meas.StopMeasureSweep();
            Set(ParamDef.IDP_LIST_POWER_MONITOR, (long)OnOffSwitch.SwOff);
            if (repeat) ReadTraces(true);
            if (!m_Lib.IsCalExec())
            {
                Phase = MeasPhaseList.Stop_Measure;
            }
            SendView((ViewMsgType)OSAViewMsgType.CONTROL, OSAViewMsgID.OSA_CTRL_SWEEP_FINISH, null);
            return ReturnStatus.SUCCESS;
        }

        /// <summary>書き込みトレースは今の測定条件で測られる: 条件パラメータをトレース別へ写す
        /// (演算トレースは演算元トレース 1 の条件を取る)</summary>
        private void CopyConditionToWriteTraces()
        {
            ParamDef[] conds = { ParamDef.IDP_LIST_COND_CENTER_WAVELENGTH, ParamDef.IDP_NUM_COND_SPAN_WAVELENGTH,
                ParamDef.IDP_NUM_COND_START_WAVELENGTH, ParamDef.IDP_NUM_COND_STOP_WAVELENGTH, ParamDef.IDP_LIST_COND_AIR_VAC,
                ParamDef.IDP_LIST_COND_OPTICAL_ATTENUETER, ParamDef.IDP_LIST_COND_RESOLUTION, ParamDef.IDP_NUM_COND_ACTUAL_RESOLUTION,
                ParamDef.IDP_LIST_COND_VBW, ParamDef.IDP_LIST_COND_POINT_AVERAGE_AREA, ParamDef.IDP_NUM_COND_POINT_AVERAGE,
                ParamDef.IDP_NUM_COND_SWEEP_AVERAGE, ParamDef.IDP_LIST_COND_SMOOTH, ParamDef.IDP_LIST_COND_SAMPLING_POINTS,
                ParamDef.IDP_NUM_COND_DYNAMIC_RANGE, ParamDef.IDP_LIST_COND_TRACE_EXT_TRIG_MODE,
                ParamDef.IDP_NUM_COND_TRACE_EXT_TRIG_TIME, ParamDef.IDP_NUM_COND_INTERVAL_TIME, ParamDef.IDP_LIST_COND_MEMORY_MATH_MODE };
            for (int t = 0; t < TRACES; t++)
            {
                if (TraceType(t) != TraceTypeList.Write) continue;
                foreach (ParamDef cond in conds)
                {
                    if (Val(cond, t) != Val(cond))
                    {
                        Set(cond + 1 + t, Val(cond));
                    }
                }
            }
            for (int t = 0; t < TRACES; t++)
            {
                int from = (int)Val(ParamDef.IDP_LIST_COND_CACU_TRACE_A_A + t);
                if (TraceType(t) != TraceTypeList.Calculate || from < 0 || from >= TRACES) continue;
                foreach (ParamDef cond in conds)
                {
                    if (Val(cond, t) != Val(cond, from))
                    {
                        Set(cond + 1 + t, Val(cond, from));
                    }
                }
            }
        }

        /// <summary>トレースの消去 (エンジンと画面)</summary>
        private void ClearTraces(bool[] clear)
        {
            int[] which = new int[TRACES];
            for (int t = 0; t < TRACES; t++)
            {
                if (!clear[t]) continue;
                which[t] = 1;
                m_Traces[t] = null;
            }
            m_Meas.ClearTrace(which);
            m_SearchValid = false;
            SendView((ViewMsgType)OSAViewMsgType.CONTROL, OSAViewMsgID.OSA_CTRL_DATA_CLEAR, clear);
        }
        #endregion

        #region 計測エンジンの通知
        private void OnMeasNotice(OSA_MEAS_NOTICE_KIND kind, int detail)
        {
            switch (kind)
            {
                case OSA_MEAS_NOTICE_KIND.MEAS_NOTICE_TRACE:
                    if ((detail & (int)OSA_MEAS_NOTICE_DETAIL_TRACE.MEAS_NOTICE_TRACE_DETAIL_START) != 0)
                    {
                        CopyConditionToWriteTraces();
                    }
                    if ((detail & (int)(OSA_MEAS_NOTICE_DETAIL_TRACE.MEAS_NOTICE_TRACE_DETAIL_UPDATE
                        | OSA_MEAS_NOTICE_DETAIL_TRACE.MEAS_NOTICE_TRACE_DETAIL_END)) != 0)
                    {
                        bool end = (detail & (int)OSA_MEAS_NOTICE_DETAIL_TRACE.MEAS_NOTICE_TRACE_DETAIL_END) != 0;
                        if (Phase != MeasPhaseList.Auto_Measure) ReadTraces(end && Phase != MeasPhaseList.Repeat_Measure);
                    }
                    break;

                case OSA_MEAS_NOTICE_KIND.MEAS_NOTICE_CALC:
                    // A repeat sweep's results go to the view with its (thinned out) trace updates.
                    bool show = m_TracesShown || Phase != MeasPhaseList.Repeat_Measure;
                    if ((detail & (int)OSA_MEAS_NOTICE_DETAIL_CALC.MEAS_NOTICE_CALC_SEARCH) != 0 && show) ReadSearch();
                    if ((detail & (int)OSA_MEAS_NOTICE_DETAIL_CALC.MEAS_NOTICE_CALC_SEARCH_PP) != 0 && show) ReadPeakToPeak();
                    if ((detail & (int)OSA_MEAS_NOTICE_DETAIL_CALC.MEAS_NOTICE_CALC_ANAL) != 0 && show) SendAnalysis();
                    if ((detail & (int)OSA_MEAS_NOTICE_DETAIL_CALC.MEAS_NOTICE_CALC_TEST) != 0 && show) SendApplication();
                    if ((detail & (int)OSA_MEAS_NOTICE_DETAIL_CALC.MEAS_NOTICE_CALC_END_STATUS) != 0) m_TracesShown = false;
                    if ((detail & (int)OSA_MEAS_NOTICE_DETAIL_CALC.MEAS_NOTICE_CALC_AUTO_MEAS) != 0) AutoMeasure();
                    if ((detail & (int)OSA_MEAS_NOTICE_DETAIL_CALC.MEAS_NOTICE_CALC_END_STATUS) != 0)
                        SendView((ViewMsgType)OSAViewMsgType.CONTROL, OSAViewMsgID.OSA_CTRL_DATA_REDRAW, null);
                    if ((detail & (int)OSA_MEAS_NOTICE_DETAIL_CALC.MEAS_NOTICE_CALC_END_STATUS) != 0
                        && Phase == MeasPhaseList.Single_Measure)
                    {
                        Phase = MeasPhaseList.Stop_Measure;
                        SendView((ViewMsgType)OSAViewMsgType.CONTROL, OSAViewMsgID.OSA_CTRL_SWEEP_FINISH, null);
                    }
                    break;

                case OSA_MEAS_NOTICE_KIND.MEAS_NOTICE_PWR_MONI:
                    OSA_PWRMONI_DATA data = new OSA_PWRMONI_DATA();
                    int st = -1;
                    m_Meas.ReadResultPowerMonitor(ref data, ref st);
                    ResultPowerMonitor power = new ResultPowerMonitor();
                    power.SetStructToData(ref data);
                    power.bValid = st == 0;
                    SendView(ViewMsgType.DATA, OSAViewMsgID.OSA_DATA_UPDATE_POWERMON, power);
                    break;
            }
        }

        /// <summary>測定済みトレースを読み、画面へ送る (掃引の途中とリピートでは間引く)</summary>
        private void ReadTraces(bool always)
        {
            int now = Environment.TickCount;
            if (!always && now - m_LastTraceUpdate < TRACE_UPDATE_INTERVAL)
            {
                return;
            }
            m_LastTraceUpdate = now;
            IFTraceCollection col = new IFTraceCollection();
            for (int t = 0; t < TRACES; t++)
            {
                if (TraceType(t) == TraceTypeList.Blank) continue;
                OSA_TRACE_RESULT result = new OSA_TRACE_RESULT();
                int status = -1, points = 0;
                m_Meas.ReadResultTrace(t, false, ref result, ref m_Buffer, ref status, ref points);
                if (status != 0 || result.nTraceDataLength <= 0) continue;
                double[] level = new double[result.nTraceDataLength];
                for (int i = 0; i < level.Length; i++)
                {
                    level[i] = m_Buffer[i].dTraceData;
                }
                m_Traces[t] = level;
                col.SetDatas(t, 0, level.Length, false, Val(ParamDef.IDP_NUM_COND_SPAN_WAVELENGTH, t) == 0, level);
                Set(ParamDef.IDP_NUM_COND_AVERAGE_RESULT + 1 + t, result.nAverageCounter * 1000L);
                if (t == ActiveTrace)
                {
                    Set(ParamDef.IDP_NUM_COND_AVERAGE_RESULT, result.nAverageCounter * 1000L);
                }
            }
            SendView(ViewMsgType.DATA, OSAViewMsgID.OSA_DATA_UPDATE_TRACE, col);
            m_TracesShown = true;
        }

        /// <summary>トレースの点 i の波長 (nm)</summary>
        private double Wavelength(int trace, long i)
        {
            double start = Val(ParamDef.IDP_NUM_COND_START_WAVELENGTH, trace) / 100.0;
            double stop = Val(ParamDef.IDP_NUM_COND_STOP_WAVELENGTH, trace) / 100.0;
            int n = m_Traces[trace] == null ? 1 : m_Traces[trace].Length;
            return n > 1 ? start + (stop - start) * i / (n - 1) : start;
        }
        #endregion

        #region 解析・アプリケーション結果
        private void SendAnalysis()
        {
            int st = -1;
            switch ((AnalTypeList)Val(ParamDef.IDP_LIST_ANAL_TYPE))
            {
                case AnalTypeList.Threshold:
                    {
                        OSA_THRESHOLD_RESULT r = new OSA_THRESHOLD_RESULT(); m_Meas.ReadResultThreshold(ref r, ref st);
                        ResultThreshold o = new ResultThreshold(); o.SetStructToData(ref r); o.bValid = st == 0;
                        SendView(ViewMsgType.DATA, OSAViewMsgID.OSA_DATA_UPDATE_THRESHOLD, o);
                        break;
                    }
                case AnalTypeList.ndB_Loss:
                    {
                        OSA_NDB_LOSS_RESULT r = new OSA_NDB_LOSS_RESULT(); m_Meas.ReadResultndBLoss(ref r, ref st);
                        ResultNdbLoss o = new ResultNdbLoss(); o.SetStructToData(ref r); o.bValid = st == 0;
                        SendView(ViewMsgType.DATA, OSAViewMsgID.OSA_DATA_UPDATE_NDB_LOSS, o);
                        break;
                    }
                case AnalTypeList.SMSR:
                    {
                        OSA_SMSR_RESULT r = new OSA_SMSR_RESULT(); m_Meas.ReadResultSMSR(ref r, ref st);
                        ResultSMSR o = new ResultSMSR(); o.SetStructToData(ref r); o.bValid = st == 0;
                        SendView(ViewMsgType.DATA, OSAViewMsgID.OSA_DATA_UPDATE_SMSR, o);
                        break;
                    }
                case AnalTypeList.Envelope:
                    {
                        OSA_ENVELOPE_RESULT r = new OSA_ENVELOPE_RESULT(); m_Meas.ReadResultEnvelope(ref r, ref st);
                        ResultEnvelope o = new ResultEnvelope(); o.SetStructToData(ref r); o.bValid = st == 0;
                        SendView(ViewMsgType.DATA, OSAViewMsgID.OSA_DATA_UPDATE_ENVELOPE, o);
                        break;
                    }
                case AnalTypeList.RMS:
                case AnalTypeList.RMS_All:
                    {
                        OSA_RMS_RESULT r = new OSA_RMS_RESULT(); m_Meas.ReadResultRMS(ref r, ref st);
                        ResultRMS o = new ResultRMS(); o.SetStructToData(ref r); o.bValid = st == 0;
                        SendView(ViewMsgType.DATA, OSAViewMsgID.OSA_DATA_UPDATE_RMS, o);
                        break;
                    }
                case AnalTypeList.Spectrum_Power:
                    {
                        OSA_SPECT_POWER_RESULT r = new OSA_SPECT_POWER_RESULT(); m_Meas.ReadResultSpectrumPower(ref r, ref st);
                        ResultSpectPower o = new ResultSpectPower(); o.SetStructToData(ref r); o.bValid = st == 0;
                        SendView(ViewMsgType.DATA, OSAViewMsgID.OSA_DATA_UPDATE_SPECTRUM_POWER, o);
                        break;
                    }
            }
        }

        private static T[] Curves<T>(int count, Func<T> create)
        {
            T[] a = new T[count];
            for (int i = 0; i < count; i++) a[i] = create();
            return a;
        }

        private void SendApplication()
        {
            int st = -1;
            switch ((AppTypeList)Val(ParamDef.IDP_LIST_APP_TYPE))
            {
                case AppTypeList.DFB_LD_Test:
                    {
                        OSA_DFB_LD_RESULT r = new OSA_DFB_LD_RESULT(); m_Meas.ReadResultDFB_LD(ref r, ref st);
                        ResultDFBLD o = new ResultDFBLD(); o.SetStructToData(ref r); o.bValid = st == 0;
                        SendView(ViewMsgType.DATA, OSAViewMsgID.OSA_DATA_UPDATE_DFB_LD, o);
                        break;
                    }
                case AppTypeList.FP_LD_Test:
                    {
                        OSA_FP_LD_RESULT r = new OSA_FP_LD_RESULT(); m_Meas.ReadResultFP_LD(ref r, ref st);
                        ResultFPLD o = new ResultFPLD(); o.SetStructToData(ref r); o.bValid = st == 0;
                        SendView(ViewMsgType.DATA, OSAViewMsgID.OSA_DATA_UPDATE_FP_LD, o);
                        break;
                    }
                case AppTypeList.LED_Test:
                    {
                        OSA_LED_RESULT r = new OSA_LED_RESULT(); m_Meas.ReadResultLED(ref r, ref st);
                        ResultLED o = new ResultLED(); o.SetStructToData(ref r); o.bValid = st == 0;
                        SendView(ViewMsgType.DATA, OSAViewMsgID.OSA_DATA_UPDATE_LED, o);
                        break;
                    }
                case AppTypeList.PMD_Test:
                    {
                        OSA_PMD_RESULT r = new OSA_PMD_RESULT(); m_Meas.ReadResultPMD(ref r, ref st);
                        ResultPMD o = new ResultPMD(); o.SetStructToData(ref r); o.bValid = st == 0;
                        SendView(ViewMsgType.DATA, OSAViewMsgID.OSA_DATA_UPDATE_PMD, o);
                        break;
                    }
                case AppTypeList.Opt_Amp_Test:
                    {
                        OSA_OPT_AMP_RESULT r = new OSA_OPT_AMP_RESULT();
                        r.nWaveCurvePoint = new int[OPT_AMP_RESULT_ARRAY_NUM]; r.dLevelCurvePoint = new double[OPT_AMP_RESULT_ARRAY_NUM];
                        m_Meas.ReadResultOptAmp(ref r, ref st);
                        ResultOptAmp o = new ResultOptAmp(); o.SetStructToData(ref r); o.bValid = st == 0;
                        SendView(ViewMsgType.DATA, OSAViewMsgID.OSA_DATA_UPDAT_OPTAMP, o);
                        break;
                    }
                case AppTypeList.WDM_Test:
                    {
                        OSA_WDM_RESULT r = new OSA_WDM_RESULT();
                        OSA_WDM_DETAIL_RESULT[] d = Curves(WDM_RESULT_ARRAY_NUM, () => new OSA_WDM_DETAIL_RESULT
                            { nWaveCurvePoint = new int[FITTING_CURVE_NUM], dLevelCurvePoint = new double[FITTING_CURVE_NUM] });
                        m_Meas.ReadResultWDM(ref r, ref d, ref st);
                        ResultWDM o = new ResultWDM(); o.SetStructToData(ref r, ref d); o.bValid = st == 0;
                        SendView(ViewMsgType.DATA, OSAViewMsgID.OSA_DATA_UPDATE_WDM, o);
                        break;
                    }
                case AppTypeList.WDM_Flt_Test:
                    {
                        OSA_WDM_RESULT r = new OSA_WDM_RESULT();
                        OSA_WDM_FLT_DETAIL_RESULT[] d = new OSA_WDM_FLT_DETAIL_RESULT[WDM_RESULT_ARRAY_NUM];
                        m_Meas.ReadResultWDMFLT(ref r, ref d, ref st);
                        ResultWDM o = new ResultWDM(); o.SetStructToData(ref r, ref d); o.bValid = st == 0;
                        SendView(ViewMsgType.DATA, OSAViewMsgID.OSA_DATA_UPDATE_WDM_FLT, o);
                        break;
                    }
                case AppTypeList.LD_Test:
                    {
                        OSA_LD_RESULT r = new OSA_LD_RESULT();
                        r.nWaveCurvePoint = new int[FITTING_CURVE_NUM]; r.dLevelCurvePoint = new double[FITTING_CURVE_NUM];
                        m_Meas.ReadResultLD(ref r, ref st);
                        ResultLD o = new ResultLD(); o.SetStructToData(ref r); o.bValid = st == 0;
                        SendView(ViewMsgType.DATA, OSAViewMsgID.OSA_DATA_UPDATE_LD, o);
                        break;
                    }
                case AppTypeList.OptAmp_Multi_Test:
                    {
                        OSA_OPT_AMP_MULTI_RESULT r = new OSA_OPT_AMP_MULTI_RESULT();
                        Func<OSA_OPT_AMP_MULTI_DETAIL_RESULT> detail = () => new OSA_OPT_AMP_MULTI_DETAIL_RESULT
                            { nWaveCurvePoint = new int[FITTING_CURVE_NUM], dLevelCurvePoint = new double[FITTING_CURVE_NUM] };
                        OSA_OPT_AMP_MULTI_DETAIL_RESULT[] din = Curves(WDM_RESULT_ARRAY_NUM, detail), dout = Curves(WDM_RESULT_ARRAY_NUM, detail);
                        m_Meas.ReadResultOptAmpMulti(ref r, ref din, ref dout, ref st);
                        ResultOptAmpMulti o = new ResultOptAmpMulti(); o.SetStructToData(ref r, ref din, ref dout); o.bValid = st == 0;
                        SendView(ViewMsgType.DATA, OSAViewMsgID.OSA_DATA_UPDATE_OPTAMP_MLT, o);
                        break;
                    }
            }
        }

        /// <summary>オートメジャー: 見つけた光の中心とレベルに合わせ、リピート掃引へ</summary>
        private void AutoMeasure()
        {
            OSA_THRESHOLD_RESULT r = new OSA_THRESHOLD_RESULT();
            int st = -1;
            m_Meas.ReadResultAutoMeasure(ref r, ref st);
            ResultAutoMeas found = new ResultAutoMeas();
            found.SetStructToData(ref r);
            found.bValid = st == 0;
            m_Meas.StopMeasureSweep();
            Set(ParamDef.IDP_LIST_AUTOMEAS_STAT, (long)AutoMeasStatList.Measuring);
            Phase = MeasPhaseList.Stop_Measure;
            if (!found.bValid)
            {
                Refuse(OSA_ErrorCode.Error_0100);
                return;
            }
            Set(ParamDef.IDP_LIST_COND_CENTER_WAVELENGTH, (long)Math.Round(found.DoubleLambdaCenter * 100));
            Set(ParamDef.IDP_NUM_COND_SPAN_WAVELENGTH, Math.Max(100, (long)Math.Round(found.DoubleDeltaLambda * 1000)));
            Set(ParamDef.IDP_NUM_LEVEL_REF_ABS, (long)Math.Ceiling(r.nMaxPeakLevel / 100.0));
            StartSweep(MeasPhaseList.Repeat_Measure);
        }
        #endregion

        #region ピークサーチ・マーカー
        private ReturnStatus Search(OSADocCtrlMsg_ID id)
        {
            PeakDipDetList detail = PeakDipDetList.PEAKDIP;
            switch (id)
            {
                case OSADocCtrlMsg_ID.PEAK_SEARCH:
                case OSADocCtrlMsg_ID.DIP_SEARCH:
                    if (!HasData()) return Refuse(id == OSADocCtrlMsg_ID.PEAK_SEARCH ? OSA_ErrorCode.Error_0101 : OSA_ErrorCode.Error_0102);
                    m_SearchRank = 0;
                    Set(ParamDef.IDP_LIST_SEARCH_TYPE_DETAIL, (long)PeakDipDetList.PEAKDIP);
                    Set(ParamDef.IDP_LIST_SEARCH_TYPE, (long)(id == OSADocCtrlMsg_ID.PEAK_SEARCH ? PeakDipList.Peak : PeakDipList.Dip));
                    Push(OSA_DOC_SET_PARAMS_EVENT.PARAMS_EVENT_SEARCH_TYPE, 0);
                    m_SearchRequested = true;
                    m_Meas.CalculateMeasure();
                    return ReturnStatus.SUCCESS;
                case OSADocCtrlMsg_ID.NEXT_SEARCH: detail = PeakDipDetList.NEXT; break;
                case OSADocCtrlMsg_ID.LAST_SEARCH: detail = PeakDipDetList.LAST; break;
                case OSADocCtrlMsg_ID.LEFT_SEARCH: detail = PeakDipDetList.LEFT; break;
                case OSADocCtrlMsg_ID.RIGHT_SEARCH: detail = PeakDipDetList.RIGHT; break;
                default: return ReturnStatus.SUCCESS;
            }
            if (!m_SearchValid || Val(ParamDef.IDP_LIST_SEARCH_TYPE) == (long)PeakDipList.off)
            {
                return Refuse(OSA_ErrorCode.Error_0227);
            }
            int rank = m_SearchRank;
            if (detail == PeakDipDetList.NEXT) rank++;
            else if (detail == PeakDipDetList.LAST) rank--;
            else
            {
                int pos = Array.IndexOf(m_Search.nWaveIndex, m_Search.nLevelIndex[m_SearchRank], 0, m_Search.nPeakCount);
                pos += detail == PeakDipDetList.RIGHT ? 1 : -1;
                rank = pos < 0 || pos >= m_Search.nPeakCount ? -1
                    : Array.IndexOf(m_Search.nLevelIndex, m_Search.nWaveIndex[pos], 0, m_Search.nPeakCount);
            }
            if (rank < 0 || rank >= m_Search.nPeakCount)
            {
                return Refuse(Val(ParamDef.IDP_LIST_SEARCH_TYPE) == (long)PeakDipList.Dip ? OSA_ErrorCode.Error_0102 : OSA_ErrorCode.Error_0101);
            }
            m_SearchRank = rank;
            Set(ParamDef.IDP_LIST_SEARCH_TYPE_DETAIL, (long)detail);
            SetTraceMarker(m_Search.nLevelIndex[rank]);
            return ReturnStatus.SUCCESS;
        }

        /// <summary>サーチ結果: トレースマーカーを選ばれたピーク(ディップ)へ</summary>
        private void ReadSearch()
        {
            int st = -1;
            m_Search = new OSA_SEARCH_RESULT();
            m_Meas.ReadResultPeakDip(ref m_Search, ref st);
            m_SearchValid = st == (int)SEARCH_STATUS.SEARCH_DONE && m_Search.nPeakCount > 0;
            bool requested = m_SearchRequested;
            m_SearchRequested = false;
            if (!m_SearchValid)
            {
                if (requested) Refuse(Val(ParamDef.IDP_LIST_SEARCH_TYPE) == (long)PeakDipList.Dip ? OSA_ErrorCode.Error_0102 : OSA_ErrorCode.Error_0101);
                return;
            }
            m_SearchRank = Math.Min(m_SearchRank, m_Search.nPeakCount - 1);
            SetTraceMarker(m_Search.nLevelIndex[m_SearchRank]);
        }

        private void ReadPeakToPeak()
        {
            int peak = 0, dip = 0, st = -1;
            m_Meas.ReadResultPP(ref peak, ref dip, ref st);
            if (st != 0 || !HasData()) return;
            Set(ParamDef.IDP_NUM_PP_PEAK_POINT, peak);
            Set(ParamDef.IDP_NUM_PP_DIP_POINT, dip);
            Set(ParamDef.IDP_NUM_PP_PEAK_WAVE, (long)Math.Round(Wavelength(ActiveTrace, peak) * 10000));
            Set(ParamDef.IDP_NUM_PP_DIP_WAVE, (long)Math.Round(Wavelength(ActiveTrace, dip) * 10000));
        }

        /// <summary>トレースマーカーをアクティブトレースの点 i へ (波長 0.1 pm, 周波数 10 MHz)</summary>
        private void SetTraceMarker(long i)
        {
            double wl = Wavelength(ActiveTrace, i);
            Set(ParamDef.IDP_NUM_TRACE_MARKER_WAVE, (long)Math.Round(wl * 10000));
            Set(ParamDef.IDP_NUM_TRACE_MARKER_WAVE_RAW, (long)Math.Round(wl * 10000));
            Set(ParamDef.IDP_NUM_TRACE_MARKER_FREQ, (long)Math.Round(m_Lib.ConvertWlToFreq(wl) * 100000));
            Set(ParamDef.IDP_NUM_TRACE_MARKER_FREQ_RAW, (long)Math.Round(m_Lib.ConvertWlToFreq(wl) * 100000));
            if (Val(ParamDef.IDP_NUM_COND_SPAN_WAVELENGTH) == 0 && i <= 500) Set(ParamDef.IDP_NUM_TRACE_MARKER_POINT, i);
            Set(ParamDef.IDP_LIST_TRACE_MARKER_SWITCH, (long)OnOffSwitch.SwOn);
            SendView((ViewMsgType)OSAViewMsgType.CONTROL, OSAViewMsgID.OSA_CTRL_DATA_REDRAW, null);
        }

        /// <summary>アクティブトレースの最大点 (データなしは -1)</summary>
        private long PeakIndex()
        {
            double[] level = m_Traces[ActiveTrace];
            if (level == null) return -1;
            long peak = 0;
            for (long i = 1; i < level.Length; i++) if (level[i] > level[peak]) peak = i;
            return peak;
        }

        /// <summary>トレースマーカーの点 (マーカーなしは -1)</summary>
        private long MarkerIndex()
        {
            if (Val(ParamDef.IDP_LIST_TRACE_MARKER_SWITCH) != (long)OnOffSwitch.SwOn || !HasData()) return -1;
            double wl = Val(ParamDef.IDP_NUM_TRACE_MARKER_WAVE) / 10000.0;
            double start = Wavelength(ActiveTrace, 0), stop = Wavelength(ActiveTrace, m_Traces[ActiveTrace].Length - 1);
            return stop > start ? (long)Math.Round((wl - start) / (stop - start) * (m_Traces[ActiveTrace].Length - 1)) : 0;
        }

        /// <summary>Peak→Center / Peak→Ref Level (トレースマーカー→ も同じ)</summary>
        private ReturnStatus PeakTo(bool level, long i)
        {
            if (i < 0 || i >= (HasData() ? m_Traces[ActiveTrace].Length : 0))
            {
                return Refuse(OSA_ErrorCode.Error_0101);
            }
            if (!level)
            {
                Set(ParamDef.IDP_LIST_COND_CENTER_WAVELENGTH, (long)Math.Round(Wavelength(ActiveTrace, i) * 100));
            }
            else if (Val(ParamDef.IDP_LIST_SCALE_LEVEL_UNIT) != (long)LogLinList.Log)
            {
                return Refuse(OSA_ErrorCode.Error_0235);
            }
            else
            {
                Set(ParamDef.IDP_NUM_LEVEL_REF_ABS, (long)Math.Round(m_Traces[ActiveTrace][i] * 10));
            }
            return ReturnStatus.SUCCESS;
        }

        /// <summary>トレースマーカーの表示時: マーカーをピークへ</summary>
        private void MarkerToPeak()
        {
            long marker = MarkerIndex();
            if (HasData() && (marker < 0 || marker >= m_Traces[ActiveTrace].Length))
            {
                SetTraceMarker(PeakIndex());
            }
        }

        #endregion

        #region 校正
        private ReturnStatus Calibrate(OSADocCtrlMsg_ID id)
        {
            switch (id)
            {
                case OSADocCtrlMsg_ID.CANCEL_RES_CAL:
                    m_Meas.CancelResCal();
                    return EndCal(false);
                case OSADocCtrlMsg_ID.CANCEL_ZERO_CAL:
                    m_Meas.CancelZeroCal();         // the engine answers ZERO_CAL with the cancel detail
                    return ReturnStatus.SUCCESS;
                case OSADocCtrlMsg_ID.CANCEL_CAL:
                case OSADocCtrlMsg_ID.CANCEL_ALIGN:
                    return EndCal(false);
            }
            if (m_Lib.IsCalExec())
            {
                return Refuse(OSA_ErrorCode.Error_0216);
            }
            m_Meas.StopMeasureSweep();
            ParamDef stat;
            switch (id)
            {
                case OSADocCtrlMsg_ID.WL_EXT_CAL:
                case OSADocCtrlMsg_ID.WL_INT_CAL_WL: stat = ParamDef.IDP_LIST_EXT_WAVE_CAL_STAT; break;
                case OSADocCtrlMsg_ID.WL_INT_CAL:
                case OSADocCtrlMsg_ID.WL_INIT_CAL: stat = ParamDef.IDP_LIST_WAVE_CAL_STAT; break;
                case OSADocCtrlMsg_ID.AUTO_ALIGN:
                case OSADocCtrlMsg_ID.AUTO_ALIGN_INIT: stat = ParamDef.IDP_LIST_AUTO_ALIGN_STAT; break;
                case OSADocCtrlMsg_ID.RES_CAL:
                case OSADocCtrlMsg_ID.RES_INIT_CAL: stat = ParamDef.IDP_LIST_RES_CAL_STAT; break;
                case OSADocCtrlMsg_ID.ZERO_CAL: stat = ParamDef.IDP_LIST_ZERO_CAL_STAT; break;
                case OSADocCtrlMsg_ID.REFRESH_CAL: stat = ParamDef.IDP_LIST_REFRESH_SWEEP_CAL_STAT; break;
                default: return ReturnStatus.SUCCESS;
            }
            m_InitCal = m_InitCal || id == OSADocCtrlMsg_ID.WL_INIT_CAL;
            m_CalRunning = id;
            m_CalStatBefore = Val(stat);
            if (id != OSADocCtrlMsg_ID.REFRESH_CAL)
            {
                Set(ParamDef.IDP_LIST_CAL_TYPE, (long)(id - OSADocCtrlMsg_ID.WL_EXT_CAL) - (id >= OSADocCtrlMsg_ID.RES_CAL ? 2 : 0));
            }
            Phase = m_InitCal ? MeasPhaseList.Startup : MeasPhaseList.Calibration;
            Set(ParamDef.IDP_LIST_CAL_STAT, (long)OnOffSwitch.SwOn);
            Set(stat, stat == ParamDef.IDP_LIST_RES_CAL_STAT ? (long)ResCalStat.Exec : (long)WaveCalStat.Exec);
            Push(OSA_DOC_SET_PARAMS_EVENT.PARAMS_EVENT_MEAS_PARAM, OSA_SET_PARAMS_EVENT.PARAMS_EVENT_CALIB_TYPE);
            switch (id)
            {
                case OSADocCtrlMsg_ID.AUTO_ALIGN:
                case OSADocCtrlMsg_ID.AUTO_ALIGN_INIT: m_Meas.ExecuteInitializeAdjustAxis(); break;
                case OSADocCtrlMsg_ID.RES_CAL: m_Meas.ExecuteResCal(); break;
                case OSADocCtrlMsg_ID.RES_INIT_CAL: m_Meas.ExecuteInitializeResCal(); break;
                case OSADocCtrlMsg_ID.ZERO_CAL: m_Meas.ExecuteZeroCal(); break;
                case OSADocCtrlMsg_ID.REFRESH_CAL: m_Meas.ExecuteRefreshSweepCal(); break;
                default: m_Meas.ExecuteInitializeCalib(); break;
            }
            return ReturnStatus.SUCCESS;
        }

        /// <summary>校正の完了通知</summary>
        private void OnOptNotice(OPT_STATUS_EVENT kind, int detail)
        {
            switch (kind)
            {
                case OPT_STATUS_EVENT.STATUS_EVENT_CAL_END:
                case OPT_STATUS_EVENT.STATUS_EVENT_ALG_END:
                case OPT_STATUS_EVENT.STATUS_EVENT_RES_CAL:
                case OPT_STATUS_EVENT.STATUS_EVENT_ZERO_CAL:
                case OPT_STATUS_EVENT.STATUS_EVENT_REFRESH_CAL:
                    if (m_CalRunning < 0) return;
                    EndCal(detail == 0);
                    break;
                case OPT_STATUS_EVENT.STATUS_EVENT_OFF_END:
                    Set(ParamDef.IDP_LIST_VIDEO_AMP_OFFSET_RESULT, 0);
                    break;
                case OPT_STATUS_EVENT.STATUS_EVENT_ERR:
                    OsaErrException.Instance().ErrorSet(OSA_ErrorCode.Error_0014);
                    break;
            }
        }

        private ReturnStatus EndCal(bool done)
        {
            OSADocCtrlMsg_ID id = m_CalRunning;
            if (id < 0) return ReturnStatus.SUCCESS;
            m_CalRunning = (OSADocCtrlMsg_ID)(-1);
            ParamDef stat = id == OSADocCtrlMsg_ID.WL_EXT_CAL || id == OSADocCtrlMsg_ID.WL_INT_CAL_WL ? ParamDef.IDP_LIST_EXT_WAVE_CAL_STAT
                : id == OSADocCtrlMsg_ID.WL_INT_CAL || id == OSADocCtrlMsg_ID.WL_INIT_CAL ? ParamDef.IDP_LIST_WAVE_CAL_STAT
                : id == OSADocCtrlMsg_ID.AUTO_ALIGN || id == OSADocCtrlMsg_ID.AUTO_ALIGN_INIT ? ParamDef.IDP_LIST_AUTO_ALIGN_STAT
                : id == OSADocCtrlMsg_ID.RES_CAL || id == OSADocCtrlMsg_ID.RES_INIT_CAL ? ParamDef.IDP_LIST_RES_CAL_STAT
                : id == OSADocCtrlMsg_ID.ZERO_CAL ? ParamDef.IDP_LIST_ZERO_CAL_STAT : ParamDef.IDP_LIST_REFRESH_SWEEP_CAL_STAT;
            Set(stat, !done ? m_CalStatBefore : stat == ParamDef.IDP_LIST_RES_CAL_STAT ? (long)ResCalStat.Done : (long)WaveCalStat.Done);
            if (done && (stat == ParamDef.IDP_LIST_WAVE_CAL_STAT || stat == ParamDef.IDP_LIST_EXT_WAVE_CAL_STAT))
            {
                int temperature = 0, pressure = 0, k2 = 0;
                m_Meas.ReadResultCalibration(ref temperature, ref pressure, ref k2);
                Set(ParamDef.IDP_NUM_CAL_TEMP, temperature);
                Set(ParamDef.IDP_NUM_CAL_PRESS, pressure);
                Set(ParamDef.IDP_NUM_CAL_K2, k2);
            }
            Set(ParamDef.IDP_LIST_CAL_STAT, (long)OnOffSwitch.SwOff);
            if (done && m_InitCal && id == OSADocCtrlMsg_ID.WL_INIT_CAL) return Calibrate(OSADocCtrlMsg_ID.AUTO_ALIGN_INIT);
            if (done && m_InitCal && id == OSADocCtrlMsg_ID.AUTO_ALIGN_INIT) return Calibrate(OSADocCtrlMsg_ID.RES_INIT_CAL);
            bool init = m_InitCal;
            m_InitCal = false;
            Phase = MeasPhaseList.Stop_Measure;
            if (done && !init)
            {
                ArrayList text = new ArrayList();
                text.Add(id == OSADocCtrlMsg_ID.REFRESH_CAL ? "Refresh Sweep Cal" : DocParamDef.CalTypeListTbl[Val(ParamDef.IDP_LIST_CAL_TYPE)]);
                text.Add(DocParamDef.WaveCalResultListTbl[(int)WaveCalStat.Done]);
                SendView((ViewMsgType)OSAViewMsgType.CAL_END, 0, text);
            }
            return ReturnStatus.SUCCESS;
        }

        /// <summary>パワーモニタの開始/終了</summary>
        private void PowerMonitor(bool on)
        {
            m_Meas.StopMeasureSweep();
            Phase = on ? MeasPhaseList.Power_Monitor_Measurement : MeasPhaseList.Stop_Measure;
            if (on)
            {
                OSA_SET_PARAMS p = SetParams(Phase);
                m_Meas.SetParams(OSA_SET_PARAMS_EVENT.PARAMS_EVENT_PWR_MONI, ref p);
                m_Meas.StartMeasureSweep();
            }
        }
        #endregion
    }
}
