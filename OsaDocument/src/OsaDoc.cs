using System;
using AppMainPlatform;
using OsaClassLibrary;

namespace OsaDocument
{
    /// <summary>
    /// The OSA document: the 608 document parameters of 028 DocParamDef, the measurement engine
    /// behind 028 MeasDocInterfaceWrapperOSA, and the traces and results it sends to the view.
    /// The engine's notices come on its own threads; they are queued to the document thread as
    /// DATA messages (OSADocMsgData_Type), so every parameter and engine call runs there.
    /// </summary>
    public partial class OsaDoc : BaseDocument
    {
        /// <summary>トレース数</summary>
        private const int TRACES = MeasDocInterfaceWrapperOSA.TRACE_PARAM_ARRAY_NUM;

        private MeasDocInterfaceWrapperOSA m_Meas;
        private ParamLib m_Lib;
        private bool m_bCoupling;           // wavelength center/span/start/stop being recomputed

        public OsaDoc()
        {
            base.ParamNum = (int)ParamDef.SizeofParamDef;
        }

        /// <summary>計測エンジン</summary>
        public MeasDocInterfaceWrapperOSA Measure
        {
            get { return m_Meas; }
        }

        #region パラメータ
        protected override void InitializeParameter()
        {
            ParamBaseDoc[] a = GetParamArray();
            new DocParamDef();
            DocParamDef.CreateWaveLengthParameter(a); DocParamDef.SetWaveLengthParameter(a);
            DocParamDef.CreateLevelScaleParameter(a); DocParamDef.SetLevelScaleParameter(a);
            DocParamDef.CreateResVBWAvgParameter(a); DocParamDef.SetResVBWAvgParameter(SaPlatform, a);
            DocParamDef.CreatePeakDipSearchParameter(a); DocParamDef.SetPeakDipSearchParameter(a);
            DocParamDef.CreateAnalysisParameter(a); DocParamDef.SetAnalysisParameter(a);
            DocParamDef.CreateTraceParameter(a); DocParamDef.SetTraceParameter(a);
            DocParamDef.CreateApplicationParameter(a); DocParamDef.SetApplicationParameter(a);
            DocParamDef.CreateDFBLD_AppParameter(a); DocParamDef.SetDFBLD_AppParameter(a);
            DocParamDef.CreateFPLD_AppParameter(a); DocParamDef.SetFPLD_AppParameter(a);
            DocParamDef.CreateLED_AppParameter(a); DocParamDef.SetLED_AppParameter(a);
            DocParamDef.CreatePMD_AppParameter(a); DocParamDef.SetPMD_AppParameter(a);
            DocParamDef.CreateOptAmp_AppParameter(a); DocParamDef.SetOptAmp_AppParameter(a);
            DocParamDef.CreateWDM_AppParameter(a); DocParamDef.SetWDM_AppParameter(a);
            DocParamDef.CreateLD_AppParameter(a); DocParamDef.SetLD_AppParameter(a);
            DocParamDef.CreateOptAmpMulti_AppParameter(a); DocParamDef.SetOptAmpMulti_AppParameter(a);
            DocParamDef.CreateSpectrumMeasParameter(a); DocParamDef.SetSpectrumMeasParameter(a);
            DocParamDef.CreateMeasureModeParameter(a); DocParamDef.SetMeasureModeParameter(SaPlatform, a);
            DocParamDef.CreateAutoMeasParameter(a); DocParamDef.SetAutoMeasParameter(a);
            DocParamDef.CreateCalibrationParameter(a); DocParamDef.SetCalibrationParameter(a);
            DocParamDef.CreateSaveRecallParameter(a); DocParamDef.SetSaveRecallParameter(a);
            DocParamDef.CreateMarkerParameter(a); DocParamDef.SetMarkerParameter(a);
            DocParamDef.CreateZoneMarkerParameter(a); DocParamDef.SetZoneMarkerParameter(a);
            DocParamDef.CreateOtherParameter(a); DocParamDef.SetOtherParameter(a);
            DocParamDef.CreateWDMFlt_AppParameter(a); DocParamDef.SetWDMFlt_AppParameter(a);

            ErrorControl.GetInstance(SaPlatform);
            OsaErrException.Instance().Initial(SaPlatform);
        }

        protected override void Initialize()
        {
            base.Initialize();
            m_Lib = new ParamLib(GetParamArray());
            ParamBaseDoc[] a = GetParamArray();
            for (int id = 101; id < a.Length; id++)
            {
                if (a[id] == null) continue;
                a[id].AddBeforeNotification(new BeforeFuncDelegate(CheckRange));
                a[id].AddAfterNotification(new AfterFuncDelegate(OnDocParamChanged));
            }

            SaPlatform.Remote = new BaseRemote();
            SaPlatform.Remote.Create(new RemoteCommandTable[0]);     // the platform's common SCPI tree; the OSA has no table of its own

            m_Meas = new MeasDocInterfaceWrapperOSA();
            m_Meas.m_evMeasNoticeEventHandler += delegate(int kind, int detail) { Post(OSADocMsgData_Type.DATA_MEASURE_UPDATE, kind, detail); };
            m_Meas.m_evOptNoticeEventHandler += delegate(int kind, int detail) { Post(OSADocMsgData_Type.DATA_MEAS_NOTICE_OPT_STAT, kind, detail); };
            if (m_Meas.Create() != 0)
            {
                OsaErrException.Instance().ErrorSet(OSA_ErrorCode.Error_0014);
            }
            PushAll();
        }

        /// <summary>範囲外の値は拒否し、「Input value out of range」と上下限を表示する</summary>
        private bool CheckRange(long id, object value)
        {
            ParamBaseDoc param = GetParamArray()[id];
            if (param is DocParamString || param.RangeCheck(id, value) == RangeErrCode.Ok)
            {
                return true;
            }
            ErrorControl.SendError(OSA_ErrorCode.Error_0200, param);
            return false;
        }

        private long Val(ParamDef id)
        {
            return Convert.ToInt64(GetParamArray()[(int)id].BaseValue);
        }

        /// <summary>トレース別パラメータ (条件パラメータ id の次から A..J)</summary>
        private long Val(ParamDef cond, int trace)
        {
            return Val(cond + 1 + trace);
        }

        private void Set(ParamDef id, long value)
        {
            GetParamArray()[(int)id].BaseValue = value;
        }

        /// <summary>トレース種別 (Write/Fix/Calculate/Blank)</summary>
        private TraceTypeList TraceType(int trace)
        {
            return (TraceTypeList)Val(ParamDef.IDP_LIST_COND_TRACE_TYPE_A + trace);
        }

        private int ActiveTrace
        {
            get { return (int)Val(ParamDef.IDP_LIST_TRACE_ACTIVE); }
        }

        private MeasPhaseList Phase
        {
            get { return (MeasPhaseList)Val(ParamDef.IDP_LIST_MEAS_PHASE); }
            set { Set(ParamDef.IDP_LIST_MEAS_PHASE, (long)value); }
        }

        /// <summary>パラメータ変更: 計測エンジンへの設定と、連動するパラメータ</summary>
        private void OnDocParamChanged(long id, object value)
        {
            if (GetParamArray()[id].PresetRecallState != ParamBase.PresetState.StateNone)
            {
                return;                     // preset/recall: PushAll runs afterwards
            }
            ParamDef p = (ParamDef)id;
            if (!m_bCoupling && (p == ParamDef.IDP_LIST_COND_CENTER_WAVELENGTH || p == ParamDef.IDP_NUM_COND_SPAN_WAVELENGTH
                || p == ParamDef.IDP_NUM_COND_START_WAVELENGTH || p == ParamDef.IDP_NUM_COND_STOP_WAVELENGTH))
            {
                CoupleWavelength(p);
            }
            Push(Group(id), SetMask(id));

            if (p == ParamDef.IDP_LIST_COND_SAMPLING_POINTS)
            {
                ClearTraces(new bool[] { true, true, true, true, true, true, true, true, true, true });
            }
            else if (p >= ParamDef.IDP_LIST_COND_TRACE_TYPE_A && p <= ParamDef.IDP_LIST_COND_TRACE_TYPE_J
                && (TraceTypeList)Convert.ToInt64(value) == TraceTypeList.Blank)
            {
                bool[] clear = new bool[TRACES];
                clear[p - ParamDef.IDP_LIST_COND_TRACE_TYPE_A] = true;
                ClearTraces(clear);
            }
            else if (p == ParamDef.IDP_LIST_POWER_MONITOR)
            {
                PowerMonitor((OnOffSwitch)Convert.ToInt64(value) == OnOffSwitch.SwOn);
            }
            else if (p == ParamDef.IDP_LIST_TRACE_MARKER_SWITCH && (OnOffSwitch)Convert.ToInt64(value) == OnOffSwitch.SwOn)
            {
                MarkerToPeak();
            }
            else if (p == ParamDef.IDP_LIST_DELTA_MARKER_SWITCH && (OnOffSwitch)Convert.ToInt64(value) == OnOffSwitch.SwOn)
            {
                Set(ParamDef.IDP_NUM_DELTA_MARKER_WAVE, Val(ParamDef.IDP_NUM_TRACE_MARKER_WAVE));
                Set(ParamDef.IDP_NUM_DELTA_MARKER_WAVE_RAW, Val(ParamDef.IDP_NUM_TRACE_MARKER_WAVE_RAW));
            }
            else if (p == ParamDef.IDP_LIST_SEARCH_TYPE && (PeakDipList)Convert.ToInt64(value) == PeakDipList.off)
            {
                m_SearchValid = false;
            }

            // Search, analysis and application results of data already measured are computed again.
            if (m_Lib.IsSweepStop() && HasData()
                && (Group(id) & (OSA_DOC_SET_PARAMS_EVENT.PARAMS_EVENT_SEARCH_TYPE | OSA_DOC_SET_PARAMS_EVENT.PARAMS_EVENT_ANALYSIS_TYPE
                    | OSA_DOC_SET_PARAMS_EVENT.PARAMS_EVENT_APPLICATION_TYPE)) != 0
                || p == ParamDef.IDP_LIST_TRACE_ACTIVE)
            {
                m_Meas.CalculateMeasure();
            }
        }

        /// <summary>中心/スパン/開始/終了波長の連動</summary>
        private void CoupleWavelength(ParamDef changed)
        {
            long center = Val(ParamDef.IDP_LIST_COND_CENTER_WAVELENGTH), span = Val(ParamDef.IDP_NUM_COND_SPAN_WAVELENGTH);
            long start = Val(ParamDef.IDP_NUM_COND_START_WAVELENGTH), stop = Val(ParamDef.IDP_NUM_COND_STOP_WAVELENGTH);
            m_bCoupling = true;
            try
            {
                if (changed == ParamDef.IDP_LIST_COND_CENTER_WAVELENGTH || changed == ParamDef.IDP_NUM_COND_SPAN_WAVELENGTH)
                {
                    Set(ParamDef.IDP_NUM_COND_START_WAVELENGTH, center - span / 2);
                    Set(ParamDef.IDP_NUM_COND_STOP_WAVELENGTH, center + span / 2);
                }
                else
                {
                    if (stop < start)
                    {
                        if (changed == ParamDef.IDP_NUM_COND_START_WAVELENGTH) Set(ParamDef.IDP_NUM_COND_STOP_WAVELENGTH, stop = start);
                        else Set(ParamDef.IDP_NUM_COND_START_WAVELENGTH, start = stop);
                    }
                    Set(ParamDef.IDP_NUM_COND_SPAN_WAVELENGTH, stop - start);
                    Set(ParamDef.IDP_LIST_COND_CENTER_WAVELENGTH, (start + stop) / 2);
                }
                Set(ParamDef.IDP_NUM_GRAPH_START_WAVELENGTH, Val(ParamDef.IDP_NUM_COND_START_WAVELENGTH));
                Set(ParamDef.IDP_NUM_GRAPH_STOP_WAVELENGTH, Val(ParamDef.IDP_NUM_COND_STOP_WAVELENGTH));
                SendView((ViewMsgType)OSAViewMsgType.CONTROL, OSAViewMsgID.OSA_CTRL_GRAPH_START_STOP_UPDATE, null);
            }
            finally
            {
                m_bCoupling = false;
            }
        }
        #endregion

        #region メッセージ
        /// <summary>計測エンジンの通知を文書スレッドへ送る</summary>
        private void Post(OSADocMsgData_Type type, int id, object obj)
        {
            DocMsg msg = new DocMsg();
            msg.SaDocMsgKind = DocMsgKind.DATA;
            msg.Type = (DocMsgType)type;
            msg.ID = id;
            msg.Obj = obj;
            msg.Sync = false;
            msg.Sender = SenderName.Doc;
            SendMessageToDocument(msg);
        }

        protected override ReturnStatus MessageHandler(DocMsg msg)
        {
            if (msg == null || msg.SaDocMsgKind != DocMsgKind.DATA)
            {
                return base.MessageHandler(msg);
            }
            try
            {
                switch ((OSADocMsgData_Type)msg.Type)
                {
                    case OSADocMsgData_Type.DATA_MEASURE_UPDATE:
                        OnMeasNotice((OSA_MEAS_NOTICE_KIND)msg.ID, (int)msg.Obj);
                        break;
                    case OSADocMsgData_Type.DATA_MEAS_NOTICE_OPT_STAT:
                        OnOptNotice((OPT_STATUS_EVENT)msg.ID, (int)msg.Obj);
                        break;
                }
            }
            catch (Exception e)
            {
                SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Other, this.ToString(), "(MessageHandler)" + e.Message);
            }
            return ReturnStatus.SUCCESS;
        }

        protected override ReturnStatus OnControl(DocMsg msg)
        {
            switch (msg.Type)
            {
                case DocMsgType.CTRL_DO_MEASUREMENT:
                    return StartSweep((MeasPhaseList)Convert.ToInt64(msg.Obj));
                case DocMsgType.CTRL_STOP_MEASUREMENT:
                    return StopSweep();
            }
            OSADocCtrlMsg_ID id = (OSADocCtrlMsg_ID)msg.ID;
            switch ((OSADocMsgAppCtrl_Type)msg.Type)
            {
                case OSADocMsgAppCtrl_Type.OSA_START_AUTOMEASURE:
                    return StartSweep(MeasPhaseList.Auto_Measure);
                case OSADocMsgAppCtrl_Type.OSA_CTRL_PEAK:
                    return PeakTo(id == OSADocCtrlMsg_ID.PEAK_LEVEL, PeakIndex());
                case OSADocMsgAppCtrl_Type.OSA_CTRL_TMKR_TO:
                    return PeakTo(id == OSADocCtrlMsg_ID.PEAK_LEVEL, MarkerIndex());
                case OSADocMsgAppCtrl_Type.OSA_CTRL_SEARCH:
                    return Search(id);
                case OSADocMsgAppCtrl_Type.OSA_CTRL_PEAK_SEARCH_OFF:
                    Set(ParamDef.IDP_LIST_SEARCH_TYPE, (long)PeakDipList.off);
                    Set(ParamDef.IDP_LIST_TRACE_MARKER_SWITCH, (long)OnOffSwitch.SwOff);
                    break;
                case OSADocMsgAppCtrl_Type.OSA_MKR_ERASE:
                    Set(ParamDef.IDP_LIST_LAMBDA_MARKER_SWITCH, (long)MkrStatList.Off);
                    Set(ParamDef.IDP_LIST_LEVEL_MARKER_SWITCH, (long)MkrStatList.Off);
                    Set(ParamDef.IDP_LIST_TRACE_MARKER_SWITCH, (long)OnOffSwitch.SwOff);
                    Set(ParamDef.IDP_LIST_DELTA_MARKER_SWITCH, (long)OnOffSwitch.SwOff);
                    break;
                case OSADocMsgAppCtrl_Type.OSA_CTRL_LAMBDA_MKR_REF:
                    // 0: the lambda markers mark the PMD's first and last peaks; 1: plain markers.
                    bool pmd = Convert.ToInt64(msg.Obj) == 0;
                    GetParamArray()[(int)ParamDef.IDP_NUM_LAMBDA_MARKER_A].strTitle = pmd ? "1st Peak Marker" : ParamLib.LAMBDA + "Mkr_A";
                    GetParamArray()[(int)ParamDef.IDP_NUM_LAMBDA_MARKER_B].strTitle = pmd ? "Last Peak Marker" : ParamLib.LAMBDA + "Mkr_B";
                    break;
                case OSADocMsgAppCtrl_Type.OSA_ZONE_SPAN:
                    Set(ParamDef.IDP_LIST_COND_CENTER_WAVELENGTH, Val(ParamDef.IDP_NUM_ZONE_MARKER_CENTER) / 10);
                    Set(ParamDef.IDP_NUM_COND_SPAN_WAVELENGTH, Val(ParamDef.IDP_NUM_ZONE_MARKER_WIDTH) / 10);
                    Set(ParamDef.IDP_LIST_ZONE_MARKER_SWITCH, (long)OnOffSwitch.SwOff);
                    break;
                case OSADocMsgAppCtrl_Type.OSA_ZONE_ERASE:
                    Set(ParamDef.IDP_LIST_ZONE_MARKER_SWITCH, (long)OnOffSwitch.SwOff);
                    break;
                case OSADocMsgAppCtrl_Type.OSA_CTRL_FORMULA:
                    long[] formula = (long[])msg.Obj;
                    Set(ParamDef.IDP_LIST_COND_CACU_TRACE_A_A + ActiveTrace, formula[0]);
                    Set(ParamDef.IDP_LIST_COND_CACU_TRACE_B_A + ActiveTrace, formula[1]);
                    break;
                case OSADocMsgAppCtrl_Type.OSA_CTRL_ERASE_OVERLAP:
                    long trace = msg.Obj is System.Collections.ArrayList ? Convert.ToInt64(((System.Collections.ArrayList)msg.Obj)[0])
                        : id == OSADocCtrlMsg_ID.ALL_TRACE ? 100 : -1;     // the view's EraseOverlap: 100 all, -1 active
                    SendView((ViewMsgType)OSAViewMsgType.CONTROL, OSAViewMsgID.OSA_CTRL_ERASE_OVERLAP, trace);
                    break;
                case OSADocMsgAppCtrl_Type.OSA_CTRL_CAL:
                    return Calibrate(id);
                case OSADocMsgAppCtrl_Type.OSA_CTRL_VOFS:
                    Set(ParamDef.IDP_LIST_VIDEO_AMP_OFFSET_RESULT, 1);
                    m_Meas.ExecuteVideoAmpOffset();
                    break;
                case OSADocMsgAppCtrl_Type.OSA_CTRL_POWERMONITOR:
                    Set(ParamDef.IDP_LIST_POWER_MONITOR, Convert.ToInt64(msg.Obj));
                    break;
                case OSADocMsgAppCtrl_Type.OSA_CTRL_SAVE:
                    return SaveFile(id, (string)msg.Obj);
                case OSADocMsgAppCtrl_Type.OSA_CTRL_RECALL:
                    DocMsg recall = new DocMsg();
                    recall.SaDocMsgKind = DocMsgKind.SYSTEM;
                    recall.Type = DocMsgType.SYS_LOAD_PARAM;
                    recall.ID = 1;
                    recall.Obj = msg.Obj;
                    return LoadParameter(recall);
            }
            SendView((ViewMsgType)OSAViewMsgType.CONTROL, OSAViewMsgID.OSA_CTRL_DATA_REDRAW, null);
            return ReturnStatus.SUCCESS;
        }

        /// <summary>MainForm からの問い合わせ (マスク範囲不正メッセージの表示状態)</summary>
        /// <summary>値の設定: それで動いたグラフ部品 (マーカ・線) を描き直させる</summary>
        protected override ReturnStatus OnSetup(DocMsg msg)
        {
            ReturnStatus ret = base.OnSetup(msg);
            SendView((ViewMsgType)OSAViewMsgType.CONTROL, OSAViewMsgID.OSA_CTRL_DATA_REDRAW, null);
            return ret;
        }

        protected override ReturnStatus OnQery(DocMsg msg)
        {
            if (msg.Sender == SenderName.Remote || msg.ID != (long)OSAViewMsgID.DATA_ERROR_CONTINUOUS)
            {
                return base.OnQery(msg);
            }
            SendView((ViewMsgType)OSAViewMsgType.CONTROL, OSAViewMsgID.DATA_ERROR_CONTINUOUS, msg.Obj);
            return ReturnStatus.SUCCESS;
        }

        private void SendView(ViewMsgType type, OSAViewMsgID id, object obj)
        {
            ViewMsg msg = new ViewMsg();
            msg.SaViewMsgType = type;
            msg.ID = (long)id;
            msg.Obj = obj;
            SaPlatform.SendToView(msg);
        }

        private ReturnStatus Refuse(OSA_ErrorCode code)
        {
            ErrorControl.SendError(code);
            return ReturnStatus.FAILURE;
        }
        #endregion

        #region プリセット・リコール・起動・終了
        protected override void AfterPreset()
        {
            m_Meas.StopMeasureSweep();
            PushAll();
            ClearTraces(new bool[] { true, true, true, true, true, true, true, true, true, true });
            SendView((ViewMsgType)OSAViewMsgType.PRESET, 0, null);
        }

        protected override void AfterRecall()
        {
            PushAll();
            RecallTraces();
            SendView((ViewMsgType)OSAViewMsgType.CONTROL, OSAViewMsgID.OSA_CTRL_RECALL_END, null);
            SendView((ViewMsgType)OSAViewMsgType.RECALL, 0, null);
        }

        /// <summary>起動終了: 初期校正 (波長校正, 自動調芯, 分解能校正) を始める</summary>
        protected override ReturnStatus OnBootEnd(DocMsg msg)
        {
            DocMsg start = new DocMsg();
            start.SaDocMsgKind = DocMsgKind.CONTROL;
            start.Type = (DocMsgType)OSADocMsgAppCtrl_Type.OSA_CTRL_CAL;
            start.ID = (long)OSADocCtrlMsg_ID.WL_INIT_CAL;
            start.Sync = false;
            start.Sender = SenderName.Doc;
            return SendMessageToDocument(start);
        }

        protected override ReturnStatus AppTerminate(DocMsg msg)
        {
            if (m_Meas != null)
            {
                m_Meas.StopMeasureSweep();
                m_Meas.Dispose();
            }
            return ReturnStatus.SUCCESS;
        }
        #endregion
    }
}
