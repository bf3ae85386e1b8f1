/*
 * Draws the spectrum traces of an optical measurement onto a GDI line graph, together with 24
 * overlay parts such as markers, result labels and fitted curves. Initialize must follow
 * construction. It fetches the shared parameter library and registers callbacks that turn
 * parameter changes into axis-range updates, cached trace types and storage modes, overlap-image
 * clearing and redraws. DrawTrace walks the ten traces in an order that puts the active one last,
 * hands each enabled trace's sample range to the LineGraphThread base through DrawDataSet, and
 * records a trace end for the DrawFinished event. The CreateGraphData override picks a conversion
 * path (cleared line, padded stop path, clipped zoom path or plain path) that writes pixel points
 * into graphDataTemp, and CollectPixGraphData reduces them to one pair of points per pixel column
 * in m_WaveInfo. DrawWaveImageMemory then paints each enabled trace as a polyline or, in storage
 * mode 4, through its WaveOverlapDraw.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using OsaClassLibrary;
using GraphLibrary;
using static GraphLibrary.PInvoke;

using AppMainPlatform;

using DrawInfo = OsaView.DrawInfo;

namespace OsaView
{
    //=========================================================
    // OSAのグラフクラス
    //=========================================================
    public class OSAGraph : LineGraphThread
    {
        /// <summary>
        /// OSA波形の描画で使用するオブジェクトの数。
        /// </summary>
        private const int GRAPH_OBJECT_NUM = 24;
        /// <summary>Comparison-display trace type: the OSA has no such type, so no trace has it.</summary>
        private const TraceTypeList COMPARE_DISPLAY_TYPE = (TraceTypeList)(-1);

        /// <summary>
        /// パラメータライブラリです。
        /// </summary>
        private ViewParamLib paramLib = null;

        /// <summary>
        /// トレースコレクション
        /// </summary>
        private ViewTraceCollection traceCollection = null;

        /// <summary>
        /// 目盛線を描画するかどうかのフラグです。
        /// </summary>
        private bool isneedDrawScale;

        /// <summary>
        /// 再描画するかどうかのフラグです。
        /// </summary>
        private bool isneedRedraw;

        /// <summary>
        /// Exposes isneedRedraw to callers. SetClear sets it to true only when every graph part
        /// cleared without an exception.
        /// </summary>
        public bool IsNeedRedraw
        {
            get { return isneedRedraw; }
            set { isneedRedraw = value;}
        }

        /// <summary>
        /// 描画データを再初期化するかどうかのフラグです。
        /// </summary>
        private bool isneedTraceClear;

        /// <summary>
        /// When true, CreateGraphData skips conversion and resets only the traces marked as erased.
        /// OnWaveLengthChanged raises it for the active-trace id and always lowers it at its end,
        /// and callers can set it through this property.
        /// </summary>
        public bool IsneedTraceClear
        {
            get { return isneedTraceClear; }
            set { isneedTraceClear = value; }
        }

        /// <summary>
        /// 選択トレースごとの描画順テーブルです。
        /// </summary>
        private int[,] traceIdxTbl = new int[,]
        {
            { 9, 8, 7, 6, 5, 4, 3, 2, 1, 0 },
            { 9, 8, 7, 6, 5, 4, 3, 2, 0, 1 },
            { 9, 8, 7, 6, 5, 4, 3, 1, 0, 2 },
            { 9, 8, 7, 6, 5, 4, 2, 1, 0, 3 },
            { 9, 8, 7, 6, 5, 3, 2, 1, 0, 4 },
            { 9, 8, 7, 6, 4, 3, 2, 1, 0, 5 },
            { 9, 8, 7, 5, 4, 3, 2, 1, 0, 6 },
            { 9, 8, 6, 5, 4, 3, 2, 1, 0, 7 },
            { 9, 7, 6, 5, 4, 3, 2, 1, 0, 8 },
            { 8, 7, 6, 5, 4, 3, 2, 1, 0, 9 }
        };

        /// <summary>
        /// スイープマーカです。
        /// </summary>
        private SweepMarker sweepMarker = new SweepMarker();

        /// <summary>
        /// OSA波形の補助線オブジェクトを保持する配列です。
        /// </summary>
        private GraphPartsBase[] graphParts = new GraphPartsBase[GRAPH_OBJECT_NUM];

        /// <summary>
        /// Gives callers the sweep marker, which Initialize binds to this graph. It is not one of
        /// the 24 entries of graphParts, so RedrawGraphParts and SetClear leave it alone.
        /// </summary>
        public SweepMarker SweepMkr
        {
            get { return sweepMarker; }
        }

        /// <summary>
        /// Last sampling-point count seen for the active trace. IsSampingPointChanged compares
        /// against it and stores the new value, so each change is reported once. Initialize and
        /// OnChangeDisplay (on switching a trace on) refresh it so that those moments are not taken
        /// as a change.
        /// </summary>
        private int nowSample;

        /// <summary>
        /// GraphInitialize places each of these parts into graphParts at a fixed index.
        /// IsRedrawGraphParts picks one of them out by the index GraphPartsIndex.LevelMarker, so
        /// reordering graphParts changes which part a wavelength redraw skips.
        /// </summary>
        private RefMark refMark = new RefMark();
        private LambdaMarker lambdaMarker = new LambdaMarker(); // 測定帯域矢印
        private LevelMarker levelMarker = new LevelMarker();
        /// <summary>
        /// Fed together with rmsResult by DrawRMSResult, with the centre line updated first.
        /// </summary>
        private RMSCenterLine rmsCenterLine = new RMSCenterLine();
        private ZoneMarker zoneMarker = new ZoneMarker();
        private TraceMarker traceMarker = new TraceMarker();
        private DeltaMarker deltaMarker = new DeltaMarker();
        private EnvelopeLine envelopeLine = new EnvelopeLine();
        /// <summary>
        /// Receives WDM results in every application type except the WDM filter test, which goes to
        /// wdmFltMarker instead.
        /// </summary>
        private MultiPeakMarker multiPeakMarker = new MultiPeakMarker();
        private GaussCurve gaussCurve = new GaussCurve();
        private MarkerResult markerResult = new MarkerResult();
        private ThresholdResult thresholdResult = new ThresholdResult();
        private NdBLossResult ndblossResult = new NdBLossResult();
        private SMSRResult smsrResult = new SMSRResult();
        private EnvelopeResult envelopeResult = new EnvelopeResult();
        private RMSResult rmsResult = new RMSResult();
        private SpectrumPowerResult spectrumPowerResult = new SpectrumPowerResult();
        /// <summary>
        /// Fed together with spectrumPowerResult by DrawSpectPwrResult, with the centre line
        /// updated first.
        /// </summary>
        private SpectrumPowerCenterLine spectrumPowerCenterLine = new SpectrumPowerCenterLine();
        private LDMarker ldmarker = new LDMarker();
        private FittingCurveLD fittingCurveLD = new FittingCurveLD();
        private FittingCurveArray fittingCurveArray = new FittingCurveArray();
        private FittingCurveArrayOptAmpMulti fittingCurveArrayOptAmpMulti = new FittingCurveArrayOptAmpMulti();
        private OptAmpMultiPeakMarker optAmpMultiPeakMarker = new OptAmpMultiPeakMarker();
        // MWDMマーカー
        private WDMFltMarker wdmFltMarker = new WDMFltMarker();

        /// <summary>
        /// Scratch arrays for CreatePlotData. They hold the raw samples with interpolated points
        /// inserted, before conversion to pixels. They are allocated in Initialize, so
        /// CreatePlotData cannot run before it.
        /// </summary>
        private double[] xmainDtDes;
        private double[] ymainDtDes;

        /// <summary>
        /// True only while OnWaveLengthChanged runs its DrawTrace. During that pass CreateGraphData
        /// sends every trace down CreateStopGraphData, ahead of the zoom and normal paths.
        /// </summary>
        private bool waveLengthChanged;
        /// <summary>
        /// A plain field with no try/finally around it. If the DrawTrace inside OnScaleLevelChanged
        /// throws, it stays true, and later calls of GetTraceDataStartStop keep widening to the
        /// full sample range.
        /// </summary>
        private bool m_bRedrawInScaleChanged;

        // 描画データ作成用のバッファの配列
        private POINT[][] graphDataTemp = new POINT[10][];

        // 表示状態が変更されたトレース番号
        private int m_nDisplayChangedOnNo = (int)DrawInfo.TRACE_NUM;

        // トレース終了通知
        private bool isTraceEnd;

        /// <summary>
        /// Raised by OnDrawFinished only after a DrawTrace pass saw the trace collection at
        /// TraceEnd. The flag is then cleared, so subscribers get one call per finished trace
        /// rather than one per repaint.
        /// </summary>
        public event DrawFinishedEventHandler DrawFinished;

        /// <summary>
        /// 標準コンストラクタです。
        /// </summary>
        public OSAGraph()
            : base()
        {
            // Runs before Initialize can be called. It fills graphParts and graphDataTemp, which
            // Initialize and every conversion path index without null checks.
            GraphInitialize();
        }
        
        //---------------------------------------------------------
        // 初期化
        //---------------------------------------------------------
        public void Initialize()
        {
            // Until this assignment paramLib is null, and every method guarded by IsNullParamLib
            // returns without drawing. The registrations below all go through paramLib, so they
            // must follow it.
            paramLib = ViewParamLib.GetInstance();
            // ANA_StartWl is also registered with OnEraseOverlapOccurred below. Both handlers run
            // when it changes.
            paramLib.GetParameter(ParamDef.IDP_NUM_COND_START_WAVELENGTH).AddAfterNotification(OnWaveLengthChanged);
            // The graph start and stop parameters only move the axis, through
            // OnWaveLengthChangedforFactor. The measurement start wavelength goes through
            // OnWaveLengthChanged, which also redraws traces and parts.
            paramLib.GetParameter(ParamDef.IDP_NUM_GRAPH_START_WAVELENGTH).AddAfterNotification(OnWaveLengthChangedforFactor);
            paramLib.GetParameter(ParamDef.IDP_NUM_GRAPH_STOP_WAVELENGTH).AddAfterNotification(OnWaveLengthChangedforFactor);

            // OnScaleLevelChanged writes into this array when a trace-type id arrives, so it is
            // allocated before those handlers are registered. Every entry starts at zero, and
            // DrawWaveImageMemory treats zero as an overlap-capable type until a real type is
            // reported.
            m_lTraceType = new long[DrawInfo.TRACE_NUM];
            // The active-trace, trace-type and level-scale parameters all go to
            // OnScaleLevelChanged, which branches on the id. Type ids A..J update one trace's
            // cached type, the active-trace id skips overlap handling, and any other id clears or
            // pauses overlaps before the level axis is recomputed.
            paramLib.GetParameter(ParamDef.IDP_LIST_TRACE_ACTIVE).AddAfterNotification(OnScaleLevelChanged);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_A).AddAfterNotification(OnScaleLevelChanged);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_B).AddAfterNotification(OnScaleLevelChanged);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_C).AddAfterNotification(OnScaleLevelChanged);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_D).AddAfterNotification(OnScaleLevelChanged);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_E).AddAfterNotification(OnScaleLevelChanged);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_F).AddAfterNotification(OnScaleLevelChanged);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_G).AddAfterNotification(OnScaleLevelChanged);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_H).AddAfterNotification(OnScaleLevelChanged);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_I).AddAfterNotification(OnScaleLevelChanged);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_J).AddAfterNotification(OnScaleLevelChanged);
            paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_REF_ABS).AddAfterNotification(OnScaleLevelChanged);
            paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_REF_REL).AddAfterNotification(OnScaleLevelChanged);
            paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_REF_NORM).AddAfterNotification(OnScaleLevelChanged);
            paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_LINEAR_ABS).AddAfterNotification(OnScaleLevelChanged);
            paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_LINEAR_REL).AddAfterNotification(OnScaleLevelChanged);
            paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_LOG_DIV_ABS).AddAfterNotification(OnScaleLevelChanged);
            paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_LOG_DIV_REL).AddAfterNotification(OnScaleLevelChanged);
            paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_LOG_DIV_NORM).AddAfterNotification(OnScaleLevelChanged);
            paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_LINEAR_NORM).AddAfterNotification(OnScaleLevelChanged);
            paramLib.GetParameter(ParamDef.IDP_LIST_SCALE_LEVEL_UNIT).AddAfterNotification(OnScaleLevelChanged);
            paramLib.GetParameter(ParamDef.IDP_LIST_SCALE_LEVEL_NORMALIZE).AddAfterNotification(OnScaleLevelChanged);
            // OnChangeDisplay turns the id into a trace index by subtracting the A id, so these
            // ten ids have to be consecutive.
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_DISP_A).AddAfterNotification(OnChangeDisplay);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_DISP_B).AddAfterNotification(OnChangeDisplay);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_DISP_C).AddAfterNotification(OnChangeDisplay);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_DISP_D).AddAfterNotification(OnChangeDisplay);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_DISP_E).AddAfterNotification(OnChangeDisplay);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_DISP_F).AddAfterNotification(OnChangeDisplay);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_DISP_G).AddAfterNotification(OnChangeDisplay);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_DISP_H).AddAfterNotification(OnChangeDisplay);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_DISP_I).AddAfterNotification(OnChangeDisplay);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_DISP_J).AddAfterNotification(OnChangeDisplay);

            // Every entry starts at zero, so the first storage-mode change of each trace sees a
            // previous mode of 0 in OnTraceStorageModeChanged.
            m_lTraceStorageMode = new long[DrawInfo.TRACE_NUM];
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_STRAGE_A).AddAfterNotification(OnTraceStorageModeChanged);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_STRAGE_B).AddAfterNotification(OnTraceStorageModeChanged);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_STRAGE_C).AddAfterNotification(OnTraceStorageModeChanged);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_STRAGE_D).AddAfterNotification(OnTraceStorageModeChanged);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_STRAGE_E).AddAfterNotification(OnTraceStorageModeChanged);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_STRAGE_F).AddAfterNotification(OnTraceStorageModeChanged);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_STRAGE_G).AddAfterNotification(OnTraceStorageModeChanged);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_STRAGE_H).AddAfterNotification(OnTraceStorageModeChanged);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_STRAGE_I).AddAfterNotification(OnTraceStorageModeChanged);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_STRAGE_J).AddAfterNotification(OnTraceStorageModeChanged);

            // Each of these measurement-condition changes invalidates stored overlap images.
            // OnEraseOverlapOccurred clears and pauses them, except during a calculation, where it
            // only stops storing.
            paramLib.GetParameter(ParamDef.IDP_LIST_ERASE_OVERLAP_DUMMY).AddAfterNotification(OnEraseOverlapOccurred);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_CENTER_WAVELENGTH).AddAfterNotification(OnEraseOverlapOccurred);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_RESOLUTION).AddAfterNotification(OnEraseOverlapOccurred);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_VBW).AddAfterNotification(OnEraseOverlapOccurred);
            paramLib.GetParameter(ParamDef.IDP_NUM_COND_SWEEP_AVERAGE).AddAfterNotification(OnEraseOverlapOccurred);
            paramLib.GetParameter(ParamDef.IDP_NUM_COND_SPAN_WAVELENGTH).AddAfterNotification(OnEraseOverlapOccurred);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_SAMPLING_POINTS).AddAfterNotification(OnEraseOverlapOccurred);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_OPTICAL_ATTENUETER).AddAfterNotification(OnEraseOverlapOccurred);
            paramLib.GetParameter(ParamDef.IDP_NUM_COND_POINT_AVERAGE).AddAfterNotification(OnEraseOverlapOccurred);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_SMOOTH).AddAfterNotification(OnEraseOverlapOccurred);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_AIR_VAC).AddAfterNotification(OnEraseOverlapOccurred);
            paramLib.GetParameter(ParamDef.IDP_NUM_COND_STOP_WAVELENGTH).AddAfterNotification(OnEraseOverlapOccurred);
            paramLib.GetParameter(ParamDef.IDP_NUM_COND_START_WAVELENGTH).AddAfterNotification(OnEraseOverlapOccurred);
            paramLib.GetParameter(ParamDef.IDP_NUM_COND_DYNAMIC_RANGE).AddAfterNotification(OnEraseOverlapOccurred);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_POINT_AVERAGE_AREA).AddAfterNotification(OnEraseOverlapOccurred);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_MEMORY_MATH_MODE).AddAfterNotification(OnEraseOverlapOccurred);
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_EXT_TRIG_MODE).AddAfterNotification(OnEraseOverlapOccurred);

            // OSA波形重ね書き用クラスの作成
            m_WaveOverlapDraw = new WaveOverlapDraw[DrawInfo.TRACE_NUM];
            // One overlap drawer per trace number, indexed the same way as m_WaveInfo.
            // CreateImageBuffer, the OverlapCrear overloads and DrawWaveImageMemory all index this
            // array by trace number.
            for (int ii = 0; ii < DrawInfo.TRACE_NUM; ii++)
            {
                m_WaveOverlapDraw[ii] = new WaveOverlapDraw(ii);
            }

            // スイープマーカの初期化。
            sweepMarker.Initialize(this);

            // グラフオブジェクトの初期化。
            for (int i = 0; i < GRAPH_OBJECT_NUM; i++)
            {
                // graphParts was filled in the constructor, so each of the 24 slots holds a part
                // here, and each part receives this graph as its host.
                graphParts[i].Initialize(this);
            }

            // CreatePlotData fills these in step with graphDataTemp (samples plus pixels), so
            // they have its size: a trace that reaches past the graph adds its outside samples.
            xmainDtDes = new double[50583];
            ymainDtDes = new double[50583];

            // The starting sample count is stored so that the first CreateGraphData does not treat
            // it as a change.
            nowSample = (int)paramLib.GetSamplingPointsValue(TraceIndex.Active);
            // The two handlers are called with id 0 and null to load the current X range and Y
            // range and draw once each. Neither handler reads newvalue. base.OnPropertyChanged is
            // called directly, so the ChangeFactor override below is not used for this step.
            base.OnPropertyChanged();
            OnWaveLengthChanged(0, null);
            OnScaleLevelChanged(0, null);

            // 目盛情報の再計算。
            SetScaleInfo();
            // 目盛再描画指示。
            isneedDrawScale = true;
        }

        //=========================================================
        // public メソッド
        // 
        //  外部からアクセス出来るメソッドです。
        //=========================================================

        #region 描画メソッド

        //---------------------------------------------------------
        // 目盛とトレースの描画。
        //---------------------------------------------------------
        public void DrawAll(bool isscaleDraw)
        {
            // DrawTrace() below already calls DisplayGraph, so a successful pass displays twice:
            // once before the parts are redrawn and once after. Any exception in drawing is
            // swallowed, and the second display is then skipped.
            if (IsNullParamLib()) { return; }
            // 目盛情報の設定
            if (isscaleDraw) { SetScaleInfo(); }

            bool isRedraw = false;

            try
            {
                // トレースの描画
                DrawTrace();
                RedrawGraphParts(RedrawRequest.All);

                isRedraw = true;
            }
            catch
            {
            }

            if (isRedraw)
            {
                DisplayGraph();
            }
        }

        //---------------------------------------------------------
        // トレースの表示(一括書き込み)
        //---------------------------------------------------------
        public void DrawTrace()
        {
            DrawTrace(true);
        }

        //---------------------------------------------------------
        // トレースの表示(一括書き込み)
        //---------------------------------------------------------
        public void DrawTrace(bool isneedDraw)
        {
            if (IsNullParamLib()) { return; }
            // The active trace number selects the row of traceIdxTbl, so it must be 0..9. Each row
            // lists traces 9 down to 0 with the active one moved to the end. For example, row 2 is
            // 9,8,7,6,5,4,3,1,0,2, so trace 2 is handled last and is drawn on top.
            long selekey = paramLib.GetParamValue(ParamDef.IDP_LIST_TRACE_ACTIVE);
            int drawTrace;
            ViewTraceData traceData;
            int start = 0, stop = 0;
            // DrawFlg is lowered at the start of every trace pass. OnWaveLengthChanged and
            // OnScaleLevelChanged raise it again after their redraws.
            DrawFlg = false;
            //WDM信号光粗密測定の時は専用には描画しない
            if (((AppTypeList)paramLib.GetParamValue(ParamDef.IDP_LIST_APP_TYPE) == AppTypeList.WDM_Test) && (paramLib.GetParamValue(ParamDef.IDP_LIST_WDM_DISPLAY_MODE) == 3)
                || (paramLib.GetParamValue(ParamDef.IDP_LIST_APP_TYPE) == 9) && (paramLib.GetParamValue(ParamDef.IDP_LIST_WDM_FLT_DISPLAY_MODE) == 1))
            {
                // Because && binds tighter than ||, either pair of tests above is enough to take
                // this branch. Trace data and DrawDataSet are not touched here, so only the
                // Enabled flags change.
                for (int i = 0; i < 10; i++)
                {
                    // Measurement modes that draw through a dedicated path disable all ten traces
                    // here, so none is plotted by this graph.
                    drawTrace = traceIdxTbl[selekey, i];
                    m_WaveInfo[drawTrace].Enabled = 0;
                }
            }
            else
            {
                for (int i = 0; i < 10; i++)
                {
                    drawTrace = traceIdxTbl[selekey, i];
                    // A trace refused by CanDrawTrace is disabled in the else branch even if it
                    // has data, so switching it off or hiding it by type takes effect on this
                    // pass.
                    if (CanDrawTrace(drawTrace))
                    {
                        traceData = traceCollection.GetTraceData(drawTrace);
                        // DataStart of -1 means the trace has no data. Its Enabled flag is left as
                        // it was.
                        if (traceData.DataStart != -1)
                        {
                            // May widen the collection's DataStart..DataStop to begin at 0, or to
                            // cover the whole sample count, depending on the sweep, calculation,
                            // fixed-trace, scale-change and display-change conditions.
                            GetTraceDataStartStop(traceData, ref start, ref stop);
                            // Level data goes in as Y and wavelength data as X. Enabled is raised
                            // only after this call returns, so an exception here leaves the flag
                            // unchanged and propagates to the caller.
                            base.DrawDataSet(drawTrace, start, stop, traceData.GetLevelDatas(), traceData.GetWlDatas());                        
                            m_WaveInfo[drawTrace].Enabled = 1;
                        }
                    }
                    else
                    {
                        m_WaveInfo[drawTrace].Enabled = 0;
                    }
                }
            }

            // Records the end of a trace so the next OnDrawFinished can raise DrawFinished once.
            if (traceCollection.TraceStatus == TraceStatList.TraceEnd)
            {
                isTraceEnd = true;
            }
            // OnSizeChanged passes false so that it can rebuild trace data without showing it. The
            // DrawFinished bookkeeping above still runs in that case.
            if (isneedDraw)
            {
                DisplayGraph();
            }
        }
        //---------------------------------------------------------
        // エンベロープ線の描画
        //---------------------------------------------------------
        public void DrawEnvelopeLine(object data)
        {
            // Results of any other type are ignored, as in each Draw method below. The part's
            // Update receives the result object as passed.
            if (data is ResultEnvelope)
            {
                envelopeLine.Update(data);
            }
        }

        //---------------------------------------------------------
        // 頂点マーカの描画
        //---------------------------------------------------------
        public void DrawMultiMarker(object data)
        {
            // データ属性別に描画制御
            if (data is ResultWDM)
            {
                // WDM results go to the filter marker in filter-characteristic mode and to the
                // multi-peak marker in every other mode.
                if ((AppTypeList)paramLib.GetParamValue(ParamDef.IDP_LIST_APP_TYPE) == AppTypeList.WDM_Flt_Test)
                {
                    wdmFltMarker.Update(data);
                }
                else
                {
                    multiPeakMarker.Update(data);
                }
                
            }
            else if (data is ResultOptAmpMulti)
            {
                // Any type other than ResultWDM or ResultOptAmpMulti leaves every marker
                // unchanged.
                optAmpMultiPeakMarker.Update(data);
            }
        }

        //---------------------------------------------------------
        // 近似曲線の描画
        //---------------------------------------------------------
        public void DrawGaussCurve(object data)
        {
            // Only ResultOptAmp reaches the Gaussian curve; any other object is ignored.
            if (data is ResultOptAmp)
            {
                gaussCurve.Update(data);
            }
        }

        //---------------------------------------------------------
        // ノッチレベルしきい値解析結果の描画
        //---------------------------------------------------------
        public void DrawThresholdResult(object data)
        {
            // Only ResultThreshold is forwarded; a null argument fails the type test and does
            // nothing.
            if (data is ResultThreshold)
            {
                thresholdResult.Update(data);
            }
        }

        //---------------------------------------------------------
        // ndB線幅解析結果の描画
        //---------------------------------------------------------
        public void DrawndBLossResult(object data)
        {
            // Only ResultNdbLoss is forwarded to the n-dB result part.
            if (data is ResultNdbLoss)
            {
                ndblossResult.Update(data);
            }
        }

        //---------------------------------------------------------
        // SMSR解析結果の描画
        //---------------------------------------------------------
        public void DrawSMSRResult(object data)
        {
            // Only ResultSMSR is forwarded to the SMSR result part.
            if (data is ResultSMSR)
            {
                smsrResult.Update(data);
            }
        }

        //---------------------------------------------------------
        // エンベロープ解析結果の描画
        //---------------------------------------------------------
        public void DrawEnvelopeResult(object data)
        {
            // The same envelope result type also drives envelopeLine through DrawEnvelopeLine, and
            // the two parts are updated by separate calls.
            if (data is ResultEnvelope)
            {
                envelopeResult.Update(data);
            }
        }

        //---------------------------------------------------------
        // RMS解析結果の描画
        //---------------------------------------------------------
        public void DrawRMSResult(object data)
        {
            if (data is ResultRMS)
            {
                // The centre line and the result text receive the same object.
                rmsCenterLine.Update(data);
                rmsResult.Update(data);
            }
        }

        //---------------------------------------------------------
        // ﾊﾟﾜｰ積分(EDFA)結果の描画
        //---------------------------------------------------------
        public void DrawSpectPwrResult(object data)
        {
            if (data is ResultSpectPower)
            {
                // Both the centre line and the result part receive the same spectrum-power object.
                spectrumPowerCenterLine.Update(data);
                spectrumPowerResult.Update(data);
            }
        }

        //---------------------------------------------------------
        // LD解析結果(LDマーカ)の描画
        //---------------------------------------------------------
        public void DrawLDMarker(object data)
        {
            if (data is ResultLD)
            {
                // Only ResultLD is forwarded to the LD marker; fitting curves for LD results go
                // through DrawFittingCurve.
                ldmarker.Update(data);
            }
        }

        //---------------------------------------------------------
        // フィッティングカーブの描画
        //---------------------------------------------------------
        public void DrawFittingCurve(object data)
        {
            // データ属性別に描画制御
            if (data is ResultLD)
            {
                // Each result type has its own curve part, and unmatched types are ignored, so a
                // new result type needs its own branch here to get a curve.
                fittingCurveLD.Update(data);
            }
            else if (data is ResultWDM)
            {
                fittingCurveArray.Update(data);
            }
            else if (data is ResultOptAmpMulti)
            {
                fittingCurveArrayOptAmpMulti.Update(data);
            }
        }

        //---------------------------------------------------------
        // グラフパーツの描画初期化
        //---------------------------------------------------------
        public void SetClear()
        {
            // An exception from one part stops clearing of the rest and leaves IsNeedRedraw
            // unchanged.
            try
            {
                for (int i = 0; i < GRAPH_OBJECT_NUM; i++)
                {
                    graphParts[i].SetClear();
                }
                // Reached only when every part cleared, so a caller can read IsNeedRedraw as proof
                // that the whole clear finished.
                IsNeedRedraw = true;
            }
            catch
            {
            }
        }

        #endregion

        //---------------------------------------------------------
        // 目盛枠と目盛の表示
        //---------------------------------------------------------
        public override void DisplayGraph()
        {
            // isneedDrawScale is raised by Initialize. On this path the scale, objects and image
            // memory are drawn here, and the flag is lowered only after all three succeed, so a
            // failed pass is tried again on the next call. OnDrawFinished is called only on
            // success.
            if (isneedDrawScale)
            {
                try
                {
                    // 目盛の表示
                    DrawScale();
                    // オブジェクトの描画
                    DrawImage();
                    // イメージの描画
                    DispImageMemory(true);
                    isneedDrawScale = false;
                    //目盛の表示が終わった後にイベントを発生させる。
                    OnDrawFinished();
                }
                catch
                {
                }
            }
            else
            {
                base.DisplayGraph();
            }
        }

        /// <summary>
        /// クラスの外部から呼び出せるようにさせます。
        /// </summary>
        public override void OnDrawFinished()
        {
            // The base handling runs first. DrawFinished fires only when DrawTrace has flagged a
            // trace end, and the flag is then cleared. With no subscriber the flag stays set until
            // a later call finds one attached.
            base.OnDrawFinished();
            if (DrawFinished != null && isTraceEnd)
            {
                DrawFinished();
                isTraceEnd = false;
            }
        }

        //---------------------------------------------------------
        // 2つの座標間の直線上の指定したxに対するyを取得する
        //---------------------------------------------------------
        public double GetYOnLine(double x1, double y1, double x2, double y2, double target)
        {
            // Linear interpolation written as y1 - (t - x1)(y1 - y2)/(x2 - x1). For example, (0,
            // 10) and (4, 2) at t = 1 give 10 - 1*8/4 = 8. Equal x values return y1 instead of
            // dividing by zero. A target outside x1..x2 extrapolates along the same line.
            double y = 0.0;
            if (x1 == x2)
            {
                y = y1;
            }
            else
            {
                y = y1 - (target - x1) * (y1 - y2) / (x2 - x1);
            }
            return y;
        }

        //---------------------------------------------------------
        // 目盛内のデータ値を取得する
        //---------------------------------------------------------
        public double GetTraceDataInScale(double srcdata, double ymax, double ymin)
        {
            // Clamps into ymin..ymax. For example, with ymax 10 and ymin -90, a value of -120
            // becomes -90 and 25 becomes 10. NaN fails both comparisons and is returned unchanged.
            double data = srcdata;

            if (srcdata < ymin)
            {
                data = ymin;
            }
            else if (srcdata > ymax)
            {
                data = ymax;
            }
            return data;
        }



        //---------------------------------------------------------
        // 波長範囲の変更
        //---------------------------------------------------------
        public void OnWaveLengthChanged(long id, object newvalue)
        {
            if (IsNullParamLib())
            { return; }

            // The active-trace id sets isneedTraceClear, so the DrawTrace below resets erased
            // traces instead of converting their data. The flag is lowered again at the end of
            // this method.
            if (id == ((int)ParamDef.IDP_LIST_TRACE_ACTIVE))
            {
                isneedTraceClear = true;
            }
            // In zero-span mode the X axis is the sample index, so 1001 samples give 0..1000.
            // Otherwise the axis runs between the graph start and stop wavelengths.
            if (paramLib.IsZeroSpan())
            {
                Xmin = 0;
                Xmax = paramLib.GetSamplingPointsValue(OsaClassLibrary.TraceIndex.Active) - 1;
            }
            else
            {
                Xmin = paramLib.GetParamDouble(ParamDef.IDP_NUM_GRAPH_START_WAVELENGTH);
                Xmax = paramLib.GetParamDouble(ParamDef.IDP_NUM_GRAPH_STOP_WAVELENGTH);
            }
            // The new X range is stored with the current Y range. ChangeFactor derives its pixel
            // slopes from these same four bounds.
            SetGraphDatas(base.PointCount, GraphLibrary.WriteType.MultiOver, Ymax, Ymin, Xmax, Xmin);

            // While the flag is up, every trace goes through CreateStopGraphData. That path pads
            // both ends of the width, so a moved range leaves no points from the old range.
            waveLengthChanged = true;
            DrawTrace();
            waveLengthChanged = false;

            // The level marker depends only on the level axis, so IsRedrawGraphParts leaves it out
            // of wavelength redraws.
            RedrawGraphParts(RedrawRequest.Wave);

            // DrawFlg is raised only after the parts are redrawn. isneedTraceClear is lowered
            // whether or not this call raised it.
            DrawFlg = true;
            isneedTraceClear = false;
        }

        

        #region オーバーラップ書き

        /// <summary>
        /// 全てのOSA波形の重ね書きを初期化する。
        /// </summary>
        public void OverlapCrear()
        {
            // Clears trace numbers 0 up to TRACE_NUM - 1 one by one.
            for (long i = 0; i < DrawInfo.TRACE_NUM; i++)
            {
                // The per-trace overload skips traces whose StorageCount is zero, so only traces
                // with stored images are cleared.
                OverlapCrear(i);
            }
        }

        /// <summary>
        /// 指定したOSA波形の重ね書きを初期化する。
        /// </summary>
        public void OverlapCrear(long lTraceNo)
        {
            // 蓄積済みの場合
            if (m_WaveOverlapDraw[lTraceNo].StorageCount > 0)
            {
                // 全消去処理
                m_WaveOverlapDraw[lTraceNo].Clear();
            }
        }

        #endregion

        #region ウィンドウ操作処理

        /// <summary>
        /// Arrays are reallocated only when the trace count changes, but every WaveInfo is
        /// recreated on each call, which drops its data and resets it to the cleared line. The
        /// colour lines need at least ten traces.
        /// </summary>
        protected override void CreateWaveTable()
        {
            // Without paramLib nothing is allocated, and m_WaveInfo keeps whatever it held.
            if (IsNullParamLib()) { return; }

            int traceCnt = base.WaveMaxCnt;
            int pixPointCnt = (int)DrawInfo.PIXPOINTSOS;
            // Two points per pixel plus one end point, matching SetClearGraphData.
            pixPointCnt *= 2;
            pixPointCnt += 1;

            // WaveInfo生成
            if (m_WaveInfo == null
                || (m_WaveInfo != null
                 && m_WaveInfo.Length != traceCnt))
            {
                // m_ContPointCnt is replaced together with m_WaveInfo, so its entries start at
                // zero. SetClearGraphData below sets each one again.
                m_WaveInfo = new GraphLibrary.WaveInfo[traceCnt];

                m_ContPointCnt = new int[traceCnt];
            }
            for (int i = 0; i < traceCnt; i++)
            {
                m_WaveInfo[i] = new GraphLibrary.WaveInfo(pixPointCnt);
                SetClearGraphData(i);
            }
            // Colours are assigned by fixed index 0..9, so these lines need at least ten traces.
            // Traces past index 9 keep the WaveInfo default colour.
            m_WaveInfo[0].Color = Color.FromArgb(255, 255, 0);
            m_WaveInfo[1].Color = Color.FromArgb(0, 255, 255);
            m_WaveInfo[2].Color = Color.FromArgb(255, 0, 128);
            m_WaveInfo[3].Color = Color.FromArgb(117, 255, 117);
            m_WaveInfo[4].Color = Color.FromArgb(255, 156, 108);
            m_WaveInfo[5].Color = Color.FromArgb(170, 100, 255);
            m_WaveInfo[6].Color = Color.FromArgb(28, 183, 129);
            m_WaveInfo[7].Color = Color.FromArgb(117, 117, 255);
            m_WaveInfo[8].Color = Color.FromArgb(194, 129, 112);
            m_WaveInfo[9].Color = Color.FromArgb(117, 152, 103);
        }

        /// <summary>
        /// Order matters. A clear request or a change in sample count takes priority and draws
        /// nothing new, then a trace wholly out of range is cleared, and only then are the drawing
        /// paths chosen. Exceptions are written to the console and the trace keeps its old points.
        /// </summary>
        protected override void CreateGraphData(int traceNo)
        {
            // The active trace's sample count is used for every trace number, so all traces are
            // converted with that count.
            int sample = (int)paramLib.GetSamplingPointsValue(TraceIndex.Active);
            try
            {
                // データ初期化要求時は全てClear値とする。
                if (isneedTraceClear || IsSampingPointChanged(sample))
                {
                    // Only traces marked as erased are cleared. The others keep their previous
                    // plot.
                    if (traceCollection.GetIsTraceErase()[traceNo])
                    {
                        // IsSampingPointChanged stores the new count on its first call. After a
                        // count change, only the first trace converted takes this branch, and
                        // later traces see no change. When isneedTraceClear is true the count
                        // check is short-circuited, and nowSample keeps its old value.
                        SetClearGraphData(traceNo);
                    }
                    return;
                }
                // 波形データの波長値が全て範囲外であるならば、
                // 表示軸のレベル値をクリアしておく。
                if (CreateAllIndefiniteGraphData(traceNo, sample))
                {
                    // CreateAllIndefiniteGraphData has already written the cleared line for this
                    // trace.
                    return;
                }
                // 波長値が更新された場合
                if (waveLengthChanged)
                {
                    CreateStopGraphData(traceNo, sample);
                    return;
                }
                // ポイント補完の停止点を設定する
                if (IsCreateStopGraphData(traceNo))
                {
                    // Fixed traces, and the single and repeat-to-calibration measurement phases,
                    // use the padded stop path. Otherwise zoom selects the clipped path, and
                    // everything else uses CreateNormalGraphData.
                    CreateStopGraphData(traceNo, sample);
                }
                else if (paramLib.IsZoom())
                {
                    CreateNormalZoomGraphData(traceNo, sample);
                }
                else
                {
                    CreateNormalGraphData(traceNo, sample);
                }
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine("OSAGraph.CreateGraphData() -> " + ex.ToString());
            }
        }

        /// <summary>
        /// Fills graphDataTemp with the samples 0..stopPoint plus interpolated points, so adjacent
        /// samples many pixels apart are joined pixel by pixel; only the pixels on the graph are
        /// filled in. xDatas[stopPoint] is read, so stopPoint must be a valid index.
        /// </summary>
        protected override void CreatePlotData(int traceNo)
        {
            POINT[] graphData = graphDataTemp[traceNo];
            double[] xDatas = m_WaveInfo[traceNo].m_XDatas;
            double[] yDatas = m_WaveInfo[traceNo].m_YDatas;
            int stopPoint = m_WaveInfo[traceNo].StopPoint;
            double yMin = Ymin;
            double yMax = Ymax;
            int plotCnt = 0;
            double nowdtx = 0.0;
            double datay = 0.0;
            int suppoint = 0;
            double nowx = 0.0;
            double nexx = 0.0;
            double sup = 0.0;
            for (int j = 0; j < stopPoint; j++)
            {
                // Pixel gap minus one. For example, pixels 100 and 104 give 3 inserted points.
                // Equal pixels give -1, and the sample is added alone.
                suppoint = GetSupplementPoint(xDatas[j], xDatas[j + 1]) - 1;
                // Each sample before stopPoint is kept even when it lies outside Xmin..Xmax.
                // CollectPixGraphData later drops points whose pixel is beyond the graph edges.
                xmainDtDes[plotCnt] = xDatas[j];
                ymainDtDes[plotCnt] = yDatas[j];
                plotCnt++;
                nowx = xDatas[j];
                nexx = xDatas[j + 1];
                if (suppoint > -1)
                {
                    // sup divides the wavelength gap into suppoint + 1 equal steps. For example,
                    // 1550.0 to 1550.4 with suppoint 3 gives steps of 0.1, adding points at
                    // 1550.1, 1550.2 and 1550.3.
                    sup = (nexx - nowx) / (suppoint + 1);
                    for (int k = 0; k < suppoint; k++)
                    {
                        double temp = (nowx + sup * (k + 1));
                        double dtx = GetYOnLine(nowx, yDatas[j], nexx, yDatas[j + 1], temp);
                        xmainDtDes[plotCnt] = temp;
                        ymainDtDes[plotCnt] = dtx;
                        plotCnt++;
                    }
                }
            }

            // The loop adds points up to before stopPoint, so the last sample is appended
            // separately.
            xmainDtDes[plotCnt] = xDatas[stopPoint];
            ymainDtDes[plotCnt] = yDatas[stopPoint];
            plotCnt++;

            for (int l = 0; l < plotCnt; l++)
            {
                nowdtx = xmainDtDes[l];
                // Levels are clamped into Ymin..Ymax before conversion, so out-of-range data is
                // drawn on the top or bottom edge.
                datay = GetTraceDataInScale(ymainDtDes[l], yMax, yMin);
                graphData[l].X = this.DataConvertX(nowdtx);
                graphData[l].Y = base.DataConvertY(datay);
            }
            // plotCnt converted points are handed on. CollectPixGraphData reduces them to one pair
            // of points per pixel column and stores the result in m_WaveInfo.
            CollectPixGraphData(traceNo, plotCnt);
        }

        /// <summary>
        /// Maps data to pixels. Xmin lands at GraphRectangle.Left + XOffset and Xmax at PIXPOINTSOS
        /// - 1 pixels to its right. For example, with 1001 pixels and 1500..1600, XSlope is 10 px
        /// per unit and 1550 maps to Left + XOffset + 500. YSlope is negative because screen Y
        /// grows downward. Xmax equal to Xmin, or Ymax equal to Ymin, divides by zero.
        /// </summary>
        protected override void ChangeFactor()
        {
            if (IsNullParamLib())
            { return; }

            double pixpoints = DrawInfo.PIXPOINTSOS;
            double scale = Xmax - Xmin;
            XSlope = (pixpoints - 1) / scale;
            XZero = GraphRectangle.Left + XOffset - Xmin * XSlope;
            // The Y span is the rectangle height minus YOffset at the bottom and YTopOffset at the
            // top. For example, height 400, offsets 15 and 20, and range -90..10 give YSlope =
            // -365/100 = -3.65 and YZero = 385 - (-90)(-3.65) = 56.5. Ymin then maps to row 385
            // and Ymax to row 20.
            YSlope = -(GraphRectangle.Height - YOffset - YTopOffset) / (Ymax - Ymin);
            YZero = GraphRectangle.Height - YOffset - (double)Ymin * YSlope;
        }
        #endregion
        /// <summary>
        /// Draws traces in the order of traceIdxTbl, so the selected trace ends on top. A null
        /// WaveInfo returns at once and skips all traces after it.
        /// </summary>
        protected override void DrawWaveImageMemory()
        {
            if (m_WaveInfo == null) { return; }

            long selekey = paramLib.GetParamValue(ParamDef.IDP_LIST_TRACE_ACTIVE);
            int drawTrace;
            GraphLibrary.WaveInfo wave;
            int maxCnt = base.WaveMaxCnt;
            // True only in the auto-measurement phase. In that phase storage mode 4 no longer
            // switches to overlap drawing, and every enabled trace is drawn as a polyline.
            bool isMeasPhase = (paramLib.GetMeasurementPhase() == (long)MeasPhaseList.Auto_Measure);

            for (int j = 0; j < maxCnt; j++)
            {
                drawTrace = traceIdxTbl[selekey, j];
                wave = m_WaveInfo[drawTrace];
                if (wave == null) { return; }
                if (wave.Enabled == 1)
                {
                    // The trace's pen is selected into the graph DC before either the polyline or
                    // the overlap drawer uses it.
                    PInvoke.SelectObject(HdcGraph, wave.HpenWave);
                    //通常波形
                    int pcnt = wave.GraphDataCount;

                    // In MultiOver mode, a shorter new point list is drawn with the previous,
                    // longer count, so the tail left from the earlier pass stays visible.
                    if (WriteType.MultiOver == this.OverWriteType
                        && pcnt < m_ContPointCnt[drawTrace])
                    {
                        // m_ContPointCnt is set only by SetClearGraphData, so here the count grows
                        // to the length of the cleared line for this trace.
                        pcnt = m_ContPointCnt[drawTrace];
                        // Storage mode 4 draws through the overlap buffer instead of a single
                        // polyline, except in the SMSR phase and only for trace types 0 and 1.
                        if (!isMeasPhase && m_lTraceStorageMode[drawTrace] == 4)
                        {
                            // Only cached trace types 0 and 1 use the overlap drawer. Other types
                            // fall through to the plain polyline below.
                            if (m_lTraceType[drawTrace] == 0 || m_lTraceType[drawTrace] == 1) //通常、Memory=1つの時
                            {
                                bool isTargetTrace = (drawTrace == selekey);
                                // The active trace is flagged as the target. m_bOverlapStorage is
                                // passed through, so the handlers that lower it affect every later
                                // overlap draw.
                                m_WaveOverlapDraw[drawTrace].Draw(HdcGraph, wave.HpenWave, wave.m_GraphData, pcnt, isTargetTrace, m_bOverlapStorage);
                                // Skips the polyline below, so the trace is not drawn twice.
                                continue;
                            }

                        }
                        PInvoke.Polyline(HdcGraph, wave.m_GraphData, pcnt);
                    }
                    else
                    {
                        // This branch matches the one above except for the point count, which here
                        // is the trace's own count.
                        if (!isMeasPhase && m_lTraceStorageMode[drawTrace] == 4)
                        {
                            if (m_lTraceType[drawTrace] == 0 || m_lTraceType[drawTrace] == 1) //通常、Memory=1つの時
                            {
                                bool isTargetTrace = (drawTrace == selekey);
                                m_WaveOverlapDraw[drawTrace].Draw(HdcGraph, wave.HpenWave, wave.m_GraphData, pcnt, isTargetTrace, m_bOverlapStorage);
                                continue;
                            }
                        }
                        PInvoke.Polyline(HdcGraph, wave.m_GraphData, pcnt);
                    }
                }
            }
        }

        /// <summary>
        /// サイズ変更イベントハンドラです。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        {
            // The base resize runs first. Scale info is recomputed before parts and traces so that
            // they use the new geometry. DrawTrace(false) leaves the screen update to a later
            // display, and exceptions are swallowed.
            base.OnSizeChanged(e);
            if (IsNullParamLib())
            { return; }

            SetScaleInfo();
            try
            {
                RedrawGraphParts(RedrawRequest.All);
                DrawTrace(false);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 描画終了イベントハンドラ. ここに描画後の派生処理を追加できる。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected virtual void OnDrawFinished(EventArgs e)
        {
        }

        /// <summary>
        /// Replaces the base behaviour with ChangeFactor alone, so a property change only
        /// recomputes the data-to-pixel factors. Initialize calls base.OnPropertyChanged directly,
        /// which does not reach this override.
        /// </summary>
        protected override void OnPropertyChanged()
        {
            ChangeFactor();
        }

        /// <summary>
        /// The overlap buffers are recreated at the new panel size and emptied, so stored overlap
        /// images are lost when the image buffer is rebuilt. m_WaveOverlapDraw is created in
        /// Initialize.
        /// </summary>
        protected override void CreateImageBuffer()
        {
            base.CreateImageBuffer();

            for (int i = 0; i < DrawInfo.TRACE_NUM; i++)
            {
                // Each drawer's previous surface is released before a new one of the current panel
                // size is created on m_hdcGraphPic.
                m_WaveOverlapDraw[i].Release();
                m_WaveOverlapDraw[i].Create(m_hdcGraphPic, PanelRectangle.Width, PanelRectangle.Height);
                m_WaveOverlapDraw[i].Clear();
            }
        }

        //=========================================================
        // private メソッド
        //
        //  外部から呼ばれないメソッドです。
        //=========================================================
        #region 初期化
        /// <summary>
        /// グラフの初期化を行います。
        /// </summary>
        private void GraphInitialize()
        {
            // Reading Handle forces the window handle to exist before drawing setup.
            int test1 = Handle.ToInt32();

            // The graph never takes keyboard focus. The styles below route all painting through
            // WM_PAINT with user painting and double buffering.
            SetStyle(ControlStyles.Selectable, false);

            // コントロールスタイルの変更
            SetStyle(ControlStyles.AllPaintingInWmPaint
                | ControlStyles.UserPaint
                | ControlStyles.DoubleBuffer, true);

            // スケール情報の初期化
            XOffset = 10;
            // ChangeFactor subtracts YOffset and YTopOffset from the height, and SetClearGraphData
            // draws its flat line YOffset above the bottom, starting XOffset from the left.
            XRightOffset = 10;
            YOffset = 15;
            YTopOffset = 20;

            // A shared instance fetched once. DrawTrace reads each trace's data and the trace
            // status from it, and CreateGraphData reads its erase flags.
            traceCollection = ViewTraceCollection.GetInstance();

            // グラフオブジェクトの生成。配列要素順はオブジェクト生成順。
            graphParts[0] = refMark;
            graphParts[1] = lambdaMarker;
            graphParts[2] = levelMarker;
            graphParts[3] = rmsCenterLine;
            graphParts[4] = zoneMarker;
            graphParts[5] = traceMarker;
            graphParts[6] = deltaMarker;
            graphParts[7] = envelopeLine;
            graphParts[8] = multiPeakMarker;
            graphParts[9] = gaussCurve;
            graphParts[10] = markerResult;
            graphParts[11] = thresholdResult;
            graphParts[12] = ndblossResult;
            graphParts[13] = smsrResult;
            graphParts[14] = envelopeResult;
            graphParts[15] = rmsResult;
            graphParts[16] = spectrumPowerResult;
            graphParts[17] = spectrumPowerCenterLine;
            graphParts[18] = ldmarker;
            graphParts[19] = fittingCurveLD;
            graphParts[20] = fittingCurveArray;
            graphParts[21] = fittingCurveArrayOptAmpMulti;
            graphParts[22] = optAmpMultiPeakMarker;
            // All 24 slots are filled, matching GRAPH_OBJECT_NUM. Initialize, SetClear and
            // RedrawGraphParts loop over that count without null checks.
            graphParts[23] = wdmFltMarker;

            // Fixed-size work buffers. Every conversion path writes into these without growing
            // them.
            for (int ii = 0; ii < DrawInfo.TRACE_NUM; ii++)
            {
                graphDataTemp[ii] = new POINT[50583];
            }
        }
        #endregion

        #region ウィンドウ操作処理
        /// <summary>
        /// nullパラメータライブラリのチェック処理を行います。
        /// </summary>
        /// <returns></returns>
        private bool IsNullParamLib()
        {
            // True until Initialize has run, because paramLib is assigned nowhere else.
            bool ret = false;
            if (paramLib == null)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Called from Initialize, DrawAll(true) and OnSizeChanged, so the axis ticks follow the
        /// current size and ranges.
        /// </summary>
        private void SetScaleInfo()
        {
            //目盛間隔最大値
            SetYAutoScale(12, "", 1, false);
            SetXAutoScale(10, "", 1, false);
        }

        /// <summary>
        /// Updates the axis range only, without redrawing.
        /// </summary>
        void OnWaveLengthChangedforFactor(long id, object newvalue)
        {
            if (IsNullParamLib())
            { return; }

            // Uses the same range choice as OnWaveLengthChanged, but without clearing, drawing or
            // updating graph parts. The new range therefore shows only on the next draw.
            if (paramLib.IsZeroSpan())
            {
                Xmin = 0;
                Xmax = paramLib.GetSamplingPointsValue(OsaClassLibrary.TraceIndex.Active) - 1;
            }
            else
            {
                Xmin = paramLib.GetParamDouble(ParamDef.IDP_NUM_GRAPH_START_WAVELENGTH);
                Xmax = paramLib.GetParamDouble(ParamDef.IDP_NUM_GRAPH_STOP_WAVELENGTH);
            }
            SetGraphDatas(base.PointCount, GraphLibrary.WriteType.MultiOver, Ymax, Ymin, Xmax, Xmin);
        }

        /// <summary>
        /// A trace-mode change clears that trace's overlap only for normal, comparison-display and
        /// comparison types. During a calculation other changes keep the overlap but stop storing
        /// into it. Otherwise all overlaps are cleared and paused.
        /// </summary>
        void OnScaleLevelChanged(long id, object newvalue)
        {
            if (IsNullParamLib()) { return; }

            double graphYMax = 0.0;
            double graphYMin = 0.0;

            // A change of the active trace skips all overlap handling and only rescales and
            // redraws.
            if (id != ((int)ParamDef.IDP_LIST_TRACE_ACTIVE))
            {
                if (((int)ParamDef.IDP_LIST_COND_TRACE_TYPE_A <= id) && (id <= (int)ParamDef.IDP_LIST_COND_TRACE_TYPE_J))
                {
                    // Relies on DRAW_TraceMode1..10 having consecutive ids, so the offset is the
                    // trace index 0..9.
                    long nTraceIndex = id - (int)ParamDef.IDP_LIST_COND_TRACE_TYPE_A;
                    // The type is read back from paramLib; newvalue is not used.
                    long nType = paramLib.GetValueTraceType((TraceIndex)nTraceIndex);
                    // A trace switching to Write, comparison display or Blank loses its overlap.
                    // The comparison-display test matches only a type value of -1.
                    if (nType == (long)TraceTypeList.Write || nType == (long)COMPARE_DISPLAY_TYPE || nType == (long)TraceTypeList.Blank)
                    {
                        OverlapCrear(nTraceIndex);
                    }
                    // Cached after the clear, so DrawWaveImageMemory and OnChangeDisplay see the
                    // new type.
                    m_lTraceType[nTraceIndex] = nType;
                }
                else if (paramLib.IsCalExec())
                {
                    // 演算実行中は、消去を行わない
                    m_bOverlapStorage = false;
                }
                else
                {
                    // Level and unit changes clear every overlap, stop storing and pause overlay,
                    // the same steps OnEraseOverlapOccurred takes for a condition change.
                    OverlapCrear();
                    m_bOverlapStorage = false;
                    m_bOverlapPause = true;
                }
            }

            // 目盛情報の再計算。
            paramLib.GetScaleLevelMaxMin(ref graphYMax, ref graphYMin);
            // Only the Y bounds change here; Xmin and Xmax keep their current values.
            Ymax = graphYMax;
            Ymin = graphYMin;
            SetGraphDatas(base.PointCount, GraphLibrary.WriteType.MultiOver, Ymax, Ymin, Xmax, Xmin);

            // Forces a full-range redraw in GetTraceDataStartStop during this call only.
            m_bRedrawInScaleChanged = true;
            DrawTrace();
            m_bRedrawInScaleChanged = false;

            // A Level request redraws every part; only a Wave request skips the level marker.
            RedrawGraphParts(RedrawRequest.Level);
            DrawFlg = true;
        }

        /// <summary>
        /// A trace is drawn only when it is on and is not the comparison-source type.
        /// Comparison-display traces appear only while the comparison source is in
        /// comparison-display mode, and then only traces of that type appear.
        /// </summary>
        private bool CanDrawTrace(int targetTrace)
        {
            // ｵﾝ/ｵﾌ表示判定
            if (OnOffSwitch.SwOff ==
                (OnOffSwitch)paramLib.GetValueTraceDisplay((TraceIndex)targetTrace))
            {
                return false;
            }

            // Every type test below reads from paramLib, not from the cached m_lTraceType.
            long type = paramLib.GetValueTraceType((TraceIndex)targetTrace);

            // 比較光TRの場合
            if ((long)TraceTypeList.Blank == type)
            {
                return false;
            }

            // 比較光表示で、トレースタイプが比較光表示と異なる場合
            long nTraceType = paramLib.GetValueTraceType(TraceIndex.Active);
            // nTraceType is the active trace's type, so the active trace decides the display mode
            // for all ten traces.
            if ((long)COMPARE_DISPLAY_TYPE == nTraceType
             && nTraceType != type)
            {
                return false;
            }
            // 通常表示の場合で、トレースタイプが比較光表示のときは表示しない
            if ((long)COMPARE_DISPLAY_TYPE != nTraceType
             && (long)COMPARE_DISPLAY_TYPE == type)
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// OSA波形の再描画。
        /// </summary>
        /// <param name="req"></param>
        private void RedrawGraphParts(RedrawRequest req)
        {
            // An exception in one part stops the loop, so the parts after it are not redrawn. The
            // exception is swallowed.
            try
            {
                for (int i = 0; i < GRAPH_OBJECT_NUM; i++)
                {
                    if (IsRedrawGraphParts(req, i))
                    {
                        // Unlike the Draw methods, no result object is passed; each part is
                        // updated with 0 and null.
                        graphParts[i].Update(0, null);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 指定したグラフオブジェクトを描画すべきならtrue
        /// </summary>
        /// <param name="req"></param>
        /// <param name="objIndex"></param>
        /// <returns></returns>
        private bool IsRedrawGraphParts(RedrawRequest req, int objIndex)
        {
            // Every part is redrawn for All and Level. Wave skips only the part at
            // GraphPartsIndex.LevelMarker.
            bool ret = true;

            if (req == RedrawRequest.Wave && objIndex == (int)GraphPartsIndex.LevelMarker)
            {
                ret = false;                
            }
            return ret;
        }

        /// <summary>
        /// 波形の再描画要求
        /// </summary>
        private enum RedrawRequest
        {
            /// <summary>
            /// 全て
            /// </summary>
            All,
            /// <summary>
            /// 主に波長測定範囲の変更時のための再描画要求
            /// </summary>
            Wave,
            /// <summary>
            /// 主に縦軸スケール(ref Level/Offset Level/Level Scale Level/Tracking Level Max/Min)変更時のための再描画要求
            /// </summary>
            Level

        }

        // 波長測定範囲が全て画面範囲外ならば、Levelの表示データを
        // Clear状態に計算しなおす関数。
        private bool CreateAllIndefiniteGraphData(int traceNo, int sample)
        {
            // Samples are read as rising in wavelength: a last sample below Xmin, or a first
            // sample above Xmax, means no sample reaches the graph. For example, data 1500..1520
            // with the range 1530..1560 is cleared. sample must be at least 1 and within m_XDatas.
            double[] xDatas = m_WaveInfo[traceNo].m_XDatas;
            bool isWaveAllOut = false;
            // 波形データが波長データの全て範囲外ならば、全てClearして終了。
            if ((xDatas[sample - 1] < Xmin) || (Xmax < xDatas[0]))
            {
                SetClearGraphData(traceNo);
                isWaveAllOut = true;
            }
            return isWaveAllOut;
        }

        // ポイント補完おこなう通常のLevel表示データ計算関数。
        private void CreateNormalGraphData(int traceNo, int sample)
        {
            POINT[] graphData = graphDataTemp[traceNo];
            double[] xDatas = m_WaveInfo[traceNo].m_XDatas;
            double[] yDatas = m_WaveInfo[traceNo].m_YDatas;
            int startPoint = m_WaveInfo[traceNo].StartPoint;
            int stopPoint = m_WaveInfo[traceNo].StopPoint;
            double yMin = Ymin;
            double yMax = Ymax;
            double datay = 0.0;

            int j = 0;

            // No conversion is done when stopPoint is 0 or exceeds the sample count.
            if ((sample < stopPoint) || (stopPoint == 0))
            {
                return;
            }

            // 同点のときは変換のみ行う
            if ((sample / (double)DrawInfo.PIXPOINTSOS) < 1)
            {
                // With fewer samples than pixel columns, for example 501 samples on 1001 columns
                // (ratio 0.5), neighbouring samples sit pixels apart, and CreatePlotData
                // interpolates between them. Otherwise each sample already covers a column.
                CreatePlotData(traceNo);
                return;
            }

            // 必要なポイントだけ変換する。
            for (j = startPoint; j <= stopPoint; j++)
            {
                // Only startPoint..stopPoint are converted, each written at its own index.
                // CollectPixGraphData reads from index 0, so entries below startPoint hold points
                // converted in earlier passes.
                graphData[j].X = DataConvertX(xDatas[j]);
                datay = GetTraceDataInScale(yDatas[j], yMax, yMin);
                graphData[j].Y = DataConvertY(datay);
            }

            // After the loop j is stopPoint + 1, so that many points from index 0 are handed on.
            CollectPixGraphData(traceNo, j);
        }

        // ポイント補完がある拡大表示としてLevel表示データを計算する。
        private void CreateNormalZoomGraphData(int traceNo, int sample)
        {
            // The sample indexes for Xmin and Xmax bound the loop. Each bound is widened by one
            // sample where possible, so a segment crossing an edge can still be clipped.
            int xDataTempStart = (int)paramLib.GetPointfromWaveLength((OsaClassLibrary.TraceIndex)traceNo, Xmin);
            int xDataTempStop = (int)paramLib.GetPointfromWaveLength((OsaClassLibrary.TraceIndex)traceNo, Xmax);
            POINT[] graphData = graphDataTemp[traceNo];
            double[] xDatas = m_WaveInfo[traceNo].m_XDatas;
            double[] yDatas = m_WaveInfo[traceNo].m_YDatas;
            int suppoint = 0;
            int j = 0;
            double nowDataX = 0.0;
            double nowDataY = 0.0;
            double nextDataX = 0.0;
            double nextDataY = 0.0;
            bool isNextData = false;
            double yMin = Ymin;
            double yMax = Ymax;
            bool isBreak = false;

            // データ補完をしない領域のデータを全部の配列から探してみる
            if (xDataTempStart > 0)
            {
                xDataTempStart--;
            }
            if (xDataTempStop < (sample - 1))
            {
                xDataTempStop++;
            }

            for (int i = xDataTempStart; i <= xDataTempStop; i++)
            {
                nowDataX = xDatas[i];
                nowDataY = yDatas[i];
                // At the last sample, nextDataX keeps the previous segment's value and isNextData
                // stays false, so no interpolation follows it.
                if ((i + 1) < sample)
                {
                    nextDataX = xDatas[i + 1];
                    nextDataY = yDatas[i + 1];
                    isNextData = true;
                }
                // A segment is used when either end is at or right of Xmin. Segments wholly left
                // of the window are skipped.
                if ((!(nowDataX < Xmin)) || (!(nextDataX < Xmin)))
                {
                    // A segment crossing Xmin starts at Xmin, with the level interpolated there.
                    // For example, samples (1549.9, -30) and (1550.1, -20) with Xmin 1550 start at
                    // (1550, -25).
                    if ((nowDataX <= Xmin) && (Xmin <= nextDataX))
                    {
                        nowDataY = GetYOnLine(nowDataX, nowDataY,
                            nextDataX, nextDataY, Xmin);
                        nowDataX = Xmin;
                    }
                    else if ((nowDataX <= Xmax) && (Xmax <= nextDataX))
                    {
                        // A segment crossing Xmax is cut at Xmax and marked, so the loop ends
                        // after it.
                        nextDataY = GetYOnLine(nowDataX, nowDataY,
                            nextDataX, nextDataY, Xmax);
                        nextDataX = Xmax;
                        isBreak = true;
                    }

                    graphData[j].X = DataConvertX(nowDataX);
                    graphData[j].Y = DataConvertY(GetTraceDataInScale(nowDataY, yMax, yMin));
                    j++;

                    // 次のデータがあるならば補完データを作成する。
                    if (isNextData)
                    {
                        isNextData = false;

                        // Pixel gap between the two ends minus one. This is the number of
                        // interpolated points inserted between them; -1 means both ends share a
                        // pixel.
                        suppoint = DataConvertX(nextDataX) - DataConvertX(nowDataX) - 1;

                        if (suppoint > -1)
                        {
                            // The wavelength gap is split into suppoint + 1 equal steps, matching
                            // the pixel gap, so each inserted point falls in its own column.
                            double sup = (nextDataX - nowDataX) / (suppoint + 1);
                            for (int k = 0; k < suppoint; k++)
                            {
                                double temp = (nowDataX + sup * (k + 1));
                                double dtx = GetYOnLine(nowDataX, nowDataY, nextDataX,
                                    nextDataY, temp);

                                graphData[j].X = DataConvertX(temp);
                                graphData[j].Y = DataConvertY(GetTraceDataInScale(dtx, yMax, yMin));
                                j++;
                            }
                        }
                    }

                    // After the Xmax cut, the clipped endpoint closes the line at the right edge
                    // and the loop ends.
                    if (isBreak)
                    {
                        graphData[j].X = DataConvertX(nextDataX);
                        graphData[j].Y = DataConvertY(
                            GetTraceDataInScale(nextDataY, yMax, yMin));
                        j++;
                        break;
                    }
                }
            }

            // j counts only the points written inside the window, including interpolated and
            // clipped ones.
            CollectPixGraphData(traceNo, j);
        }

        // ポイント補完しながら、波長測定範囲到達で停止する
        // Level表示データを計算する。
        private void CreateStopGraphData(int traceNo, int sample)
        {
            double[] xDatas = m_WaveInfo[traceNo].m_XDatas;
            double[] yDatas = m_WaveInfo[traceNo].m_YDatas;
            POINT[] graphData = graphDataTemp[traceNo];
            // orgX and lastX are the pixel columns of the axis ends. orgY is the pixel row of
            // Ymin, the bottom edge used for padding.
            int orgX = DataConvertX(Xmin);
            int lastX = DataConvertX(Xmax);
            int orgY = DataConvertY(Ymin);
            int j = 0;
            bool isWaveOut = false;
            int i = 0;
            double nowDataX = 0.0;
            double nowDataY = 0.0;
            double nextDataX = 0.0;
            double nextDataY = 0.0;
            bool isNextData = false;
            double yMin = Ymin;
            double yMax = Ymax;
            bool isEndData = false;
            // 波形の描画開始前をカバー
            if ((Xmin <= xDatas[0]) && (xDatas[0] <= Xmax))
            {
                // When the first sample lies in range, j counts the empty columns before it. For
                // example, a first sample at pixel 60 with orgX 10 gives 50 bottom-edge points.
                j = DataConvertX(xDatas[0]) - orgX;
            }
            else if ((Xmax < xDatas[0])
                  || (xDatas[sample - 1] < Xmin))
            {
                j = 581;
                isWaveOut = true;
            }

            for (i = 0; i < j; i++)
            {
                graphData[i].X = XOffset + i;
                graphData[i].Y = orgY;
            }

            if (isWaveOut)
            {
                // For data wholly outside the range only the padding points are kept.
                CollectPixGraphData(traceNo, i);
                return;
            }

            // Unlike the zoom path, this loop walks every sample from index 0.
            for (int k = 0; k < sample; k++)
            {
                nowDataX = xDatas[k];
                nowDataY = yDatas[k];
                if ((k + 1) < sample)
                {
                    nextDataX = xDatas[k + 1];
                    nextDataY = yDatas[k + 1];
                    isNextData = true;
                }
                if ((!(nowDataX < Xmin)) || (!(nextDataX < Xmin)))
                {
                    // Samples are assumed to rise in wavelength. The first sample past Xmax ends
                    // the loop.
                    if (Xmax < nowDataX)
                    {
                        break;
                    }
                    else if ((nowDataX <= Xmin) && (Xmin <= nextDataX))
                    {
                        nowDataY = GetYOnLine(nowDataX, nowDataY, nextDataX,
                            nextDataY, Xmin);
                        nowDataX = Xmin;
                    }
                    else if ((nowDataX <= Xmax) && (Xmax <= nextDataX))
                    {
                        nextDataY = GetYOnLine(nowDataX, nowDataY, nextDataX,
                            nextDataY, Xmax);
                        nextDataX = Xmax;
                        isEndData = true;
                    }

                    graphData[i].X = DataConvertX(nowDataX);
                    graphData[i].Y = DataConvertY(GetTraceDataInScale(nowDataY, yMax, yMin));
                    i++;

                    // 次のデータがあるならば補完データを作成する。
                    if (isNextData)
                    {
                        isNextData = false;

                        // j is reused here as the pixel gap minus one. For example, pixels 100 and
                        // 104 give j = 3, and interpolated points are placed at 1/4, 2/4 and 3/4
                        // of the segment. A gap of zero pixels gives j = -1, and nothing is added.
                        j = DataConvertX(nextDataX) - DataConvertX(nowDataX) - 1;
                        if (j > -1)
                        {
                            double sup = (nextDataX - nowDataX) / (j + 1);
                            for (int k2 = 0; k2 < j; k2++)
                            {
                                double temp = (nowDataX + sup * (k2 + 1));
                                double dtx = GetYOnLine(nowDataX, nowDataY,
                                    nextDataX, nextDataY, temp);

                                graphData[i].X = DataConvertX(temp);
                                graphData[i].Y = DataConvertY(GetTraceDataInScale(dtx, yMax, yMin));
                                i++;
                            }
                        }
                    }

                    if (isEndData)
                    {
                        graphData[i].X = DataConvertX(nextDataX);
                        graphData[i].Y = DataConvertY(
                            GetTraceDataInScale(nextDataY, yMax, yMin));
                        i++;
                        break;
                    }
                }
            }

            // When the data ends before Xmax, the rest of the width is padded with bottom-edge
            // points, one per pixel up to the pixel of Xmax.
            if (xDatas[sample - 1] < Xmax)
            {
                // For example, a last sample at pixel 900 with lastX 1010 adds 110 points at
                // columns 901..1010.
                int orgData = DataConvertX(xDatas[sample - 1]);
                j = lastX - orgData;

                for (int l = 1; l <= j; l++)
                {
                    graphData[i].X = orgData + l;
                    graphData[i].Y = orgY;
                    i++;
                }
            }

            // i counts the leading padding, the converted and interpolated points, and the
            // trailing padding.
            CollectPixGraphData(traceNo, i);
        }

        // 最後の描画データを１つ増して表示点数を補正する
        // 論理の後に実施
        private void AddLastGraphData(int traceNo)
        {
            // Appends a copy of the last point one pixel to the right, so the polyline's final
            // segment reaches the last column. A count of zero adds nothing. The write at index
            // cnt needs one spare slot, and an IndexOutOfRangeException is swallowed without
            // raising the count.
            try
            {
                int cnt = m_WaveInfo[traceNo].GraphDataCount;
                if (cnt > 0)
                {
                    POINT[] graphData = m_WaveInfo[traceNo].m_GraphData;

                    graphData[cnt].X = graphData[cnt - 1].X + 1;
                    graphData[cnt].Y = graphData[cnt - 1].Y;
                    m_WaveInfo[traceNo].GraphDataCount++;
                }
            }
            catch
            {
            }
        }

        // LevelのClear表示データを計算する関数。
        private void SetClearGraphData(int traceNo)
        {
            // Writes two points per pixel column on the row YOffset above the rectangle bottom.
            // For example, XOffset 10 and 1001 columns give 2002 points from x 10 to 1010, plus
            // the point AddLastGraphData adds at 1011.
            int graphY = GraphRectangle.Height - YOffset;
            int graphX = XOffset;
            int i = 0;
            POINT[] graphData = m_WaveInfo[traceNo].m_GraphData;

            for (int j = 0; j < DrawInfo.PIXPOINTSOS; j++)
            {
                graphData[i].X = graphX + j;
                graphData[i].Y = graphY;
                i++;
                graphData[i].X = graphX + j;
                graphData[i].Y = graphY;
                i++;
            }
            m_WaveInfo[traceNo].GraphDataCount = i;
            AddLastGraphData(traceNo);
            // m_ContPointCnt holds the full cleared length, so MultiOver drawing can keep drawing
            // a previous tail that is longer than new data.
            m_ContPointCnt[traceNo] = m_WaveInfo[traceNo].GraphDataCount;
        }

        // ピクセルごとに特徴点を保存する修正済みデータ作成関数
        #region 描画データ作成
        private void CollectPixGraphData(int traceNo, int convertCount)
        {
            // 描画点
            int convCnt = 0;
            // グラフデータ
            POINT[] graphData = m_WaveInfo[traceNo].m_GraphData;

            // 最初のポイントX座標
            int currX = graphDataTemp[traceNo][0].X;
            // 変換X座標
            int convX = 0;
            // 変換Y座標
            int convY = 0;
            // boundary
            int x1 = DataConvertX(Xmin), x2 = DataConvertX(Xmax), y1 = DataConvertY(Ymax), y2 = DataConvertY(Ymin);
            // A trace that begins left of the graph is filled from the graph's left edge.
            currX = Math.Max(currX, x1);
            // Y座標計算用
            int yMin = y2;
            // Screen Y grows downward, so y1 (the pixel of Ymax) is the top edge and y2 (the pixel
            // of Ymin) is the bottom. yMin starts at the bottom and yMax at the top so that the
            // first point in a column replaces both.
            int yMax = y1;
            bool isSelectedY = false;

            // データ端フラグ
            int convLast = 0;
            bool isLast = false;
            // Walks the converted points, keeping the lowest and highest row seen in the current
            // column. When a point opens a new column, the pair is written for each column from
            // currX up to it. For example, (100, 50), (100, 80), (101, 60) writes (100, 80) and
            // (100, 50) and moves currX to 101.
            while (convCnt < convertCount)
            {
                // The final column has no later point to close it, so the block after the loop
                // writes it when isLast is still set at exit. A last point outside x1..x2 clears
                // the flag, and that column is not written.
                if (convCnt == (convertCount - 1))
                {
                    isLast = true;
                }

                convX = graphDataTemp[traceNo][convCnt].X;
                convY = graphDataTemp[traceNo][convCnt].Y;

                // 波長表示領域外か？
                if (convX < x1 || x2 < convX)
                {
                    if (isLast)
                    {
                        isLast = false;
                    }
                    ++convCnt;
                    continue;
                }

                // グラフの1ピクセル間隔内におさまっているか？
                if (currX == convX)
                {
                    // Y座標の最大、最小値を付け替える
                    if (yMin >= convY)
                    {
                        yMin = convY;
                    }

                    // yMax starts at the top row y1, and levels were clamped to the graph, so any
                    // point in the column sets isSelectedY.
                    if (yMax <= convY)
                    {
                        yMax = convY;
                        isSelectedY = true;
                    }
                    ++convCnt;

                }
                else
                {
                    if (isLast)
                    {
                        isLast = false;
                    }
                    // ピクセル単位で最大最小が選ばれていない時
                    // 最小側データで塗りつぶして強調表示する
                    if (!isSelectedY)
                    {
                        // Happens when no point fell into the current column, for example when the
                        // first in-range point lies right of x1. yMin is still y2, so both rows
                        // become y2 and the empty columns run along the bottom edge.
                        yMax = y2;
                    }

                    isSelectedY = false;

                    // 最終データ連続時は、先の点を先に登録しておく
                    // 1つ上(y座標が小さい値)の点があったら、
                    // Yだけ逆さまに登録する
                    if (0 != convLast
                        && graphData[convLast - 1].Y < yMax)
                    {
                        // The column then starts from the end nearer to where the previous column
                        // stopped. For example, a previous end at row 50 and a column spanning
                        // rows 60..90 are written 60 then 90, not 90 then 60.
                        int swap = yMin;
                        yMin = yMax;
                        yMax = swap;
                    }

                    // 開始位置移動で、
                    // currXがずれたから連続していないAかもしれないの対策
                    if (currX >= graphDataTemp[traceNo][convCnt].X)
                    {
                        // This branch does not advance convCnt. Without this exit, a point at or
                        // left of currX would leave the fill loop empty, and the outer loop would
                        // read the same point forever.
                        break;
                    }
                    // Fills every pixel from currX up to the next point's column with the same
                    // max/min pair, so gaps between sparse samples become flat steps. Each write
                    // is checked against graphData.Length because the count depends on the data.
                    while (currX < graphDataTemp[traceNo][convCnt].X)
                    {
                        // 区間点を連続データで救済する
                        graphData[convLast].X = currX;
                        graphData[convLast].Y = yMax;
                        convLast++;
                        if (convLast >= graphData.Length)
                        {
                            break;
                        }
                        graphData[convLast].X = currX;
                        graphData[convLast].Y = yMin;
                        convLast++;
                        if (convLast >= graphData.Length)
                        {
                            break;
                        }
                        ++currX;
                    }
                    // Resets to the empty-column values. convCnt was not advanced, so the point
                    // that opened the new column is read again and seeds it.
                    yMin = y2;
                    yMax = y1;
                }
            }

            // 端点を描画したら、矢印代わりに使い隣接座標も埋める。
            if (isLast == true
                && convLast < graphData.Length)
            {
                graphData[convLast].X = currX;
                graphData[convLast].Y = yMax;
                convLast++;
                if (convLast < graphData.Length)
                {
                    graphData[convLast].X = currX;
                    graphData[convLast].Y = yMin;
                    convLast++;
                }
            }

            // The count excludes the extra point that AddLastGraphData appends next.
            m_WaveInfo[traceNo].GraphDataCount = convLast;
            // AddLastGraphData writes one point past convLast, so graphData needs a spare slot
            // beyond two points per column.
            AddLastGraphData(traceNo);
        }
        #endregion

        #region 描画イメージ作成
        // 指定データの変換後のポイント数を返す。
        private int GetSupplementPoint(double nowdtx, double nextdtx)
        {
            // Only the pixels on the graph are filled in (the range may be narrower than the trace).
            int scaleX = DataConvertX(Math.Max(nowdtx, Xmin));

            // For example, samples at 1549.95 and 1550.5 with Xmin 1550 are measured from Xmin's
            // column, so the part left of the graph adds no points. When both samples lie left of
            // Xmin the result is zero or negative, and the callers insert nothing.
            return (DataConvertX(Math.Min(nextdtx, Xmax)) - scaleX);
        }
        #endregion

        #region ビュー処理
        // 描画する点が何個あるか取得(Draw/Update用)
        private void GetTraceDataStartStop(ViewTraceData data, ref int start, ref int stop)
        {
            TraceIndex trace = (TraceIndex)data.MyIndex;
            bool isSweepStop = paramLib.IsSweepStop();                  // スイープ中
            bool isCalcEnd = paramLib.IsCalExec();                      // 演算実行中
            bool isAutoMeas = paramLib.IsAutoMeas();                    // オート測定
            // Starts from the collection's own range. Each rule below can only move start to 0 or
            // stop to the last sample.
            start = data.DataStart;
            stop = data.DataStop;
            // A fixed trace, or a calculated trace that refers only to fixed traces, does not
            // change, so it is drawn from sample 0 every time.
            if (paramLib.IsFix(trace)
             || paramLib.IsCalcTraceAndReferToFixTraceOnly(trace))   // 固定表示中
            {
                // データ変更がないので、必ず0点目か
                // 補間点前から描画する
                start = 0;
            }
            if (isSweepStop
             || isCalcEnd)                                           // スイープ停止中か計算指示直後
            {
                // 補間がずれるので、波形全体描画
                start = 0;
            }
            if (isAutoMeas)                                           // オート測定中の場合
            {
                // 補間がずれるので、波形全体描画
                start = 0;
            }
            // Set only during the DrawTrace call in OnScaleLevelChanged, so every pixel is
            // recomputed for the new level scale.
            if (m_bRedrawInScaleChanged)
            {
                start = 0;
                // stop becomes count - 1, so 1001 samples give 0..1000.
                stop = (int)paramLib.GetSamplingPointsValue(trace) - 1;
            }

            // Holds the index of the trace whose display was just switched, or TRACE_NUM when none
            // is. The whole trace is redrawn once.
            if (m_nDisplayChangedOnNo == data.MyIndex)
            {
                // 前回のデータ点があるかチェックをするには、
                // もともとのデータ個数が0より大きいかチェックすればよい。
                // 前回のデータ点が無い場合に
                // 取りこぼしを防ぐ跡は、マルチ描画を戻して対処する。
                start = 0;
                stop = (int)paramLib.GetSamplingPointsValue(trace) - 1;
            }
        }

        #region パラメータ変更通知
        /// <summary>
        /// 表示状態の変更コールバック
        /// </summary>
        /// <param name="id"></param>
        /// <param name="newvalue"></param>
        private void OnChangeDisplay(long id, object newvalue)
        {
            // The offset from the DISP_A id is the trace index. The field holds it only during the
            // DrawAll below, then returns to TRACE_NUM, which matches no trace.
            m_nDisplayChangedOnNo = (int)(id - (int)ParamDef.IDP_LIST_COND_TRACE_DISP_A);

            // newvalue is unboxed as long, so the parameter has to deliver a boxed long; any other
            // boxed type throws InvalidCastException.
            if ((long)newvalue == (int)OnOffSwitch.SwOff)
            {
                // ON -> OFFになったのを確認する
                if (m_lTraceType[m_nDisplayChangedOnNo] != (int)TraceTypeList.Fix)
                {
                    // Switching a trace off clears its overlap unless its cached type is Fix.
                    OverlapCrear(m_nDisplayChangedOnNo);
                }
            }
            else
            {
                // Switching a trace on refreshes nowSample, so the redraw is not taken as a
                // sample-count change.
                nowSample = (int)paramLib.GetSamplingPointsValue(TraceIndex.Active);
            }

            // Redraws traces and parts without recomputing the scale.
            DrawAll(false);
            m_nDisplayChangedOnNo = (int)DrawInfo.TRACE_NUM;
        }

        /// <summary>
        /// 測定データポイント数が変更されているかを
        /// </summary>
        /// <param name="newSample"></param>
        /// <returns></returns>
        private bool IsSampingPointChanged(int newSample)
        {
            // Stores the new count on a change, so each change returns true once. A count equal to
            // the stored one returns false.
            bool ret = false;
            if (nowSample != newSample)
            {
                nowSample = newSample;
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// ポイント補完を止める状況か確認する
        /// 
        /// 停止条件は、次の項目
        /// スイープ中、演算実行中、区間解析実行中、監視中、SMSR演算実行中、
        /// 波長校正・レベル校正実行中
        /// </summary>
        /// <returns></returns>
        private bool IsCreateStopGraphData(int traceNo)
        {
            // The single-measure phase, or any phase value from Repeat_Measure through
            // Auto_Calibration inclusive, counts as a stop case, so this test depends on the order
            // of the MeasPhaseList values. && binds tighter than ||.
            long analyPhase = paramLib.GetParamValue(ParamDef.IDP_LIST_MEAS_PHASE);
            if (analyPhase == (long)MeasPhaseList.Single_Measure ||
                (long)MeasPhaseList.Repeat_Measure <= analyPhase &&
                analyPhase <= (long)MeasPhaseList.Auto_Calibration)
            {
                return true;
            }

            // A fixed trace also uses the stop path in any phase.
            if (paramLib.IsFix((TraceIndex)traceNo))
            {
                return true;
            }

            return false;
        }
        #endregion

        /// <summary>
        /// Mode 4 is the overlap storage mode used in DrawWaveImageMemory. Leaving it clears that
        /// trace's overlap, and entering it redraws.
        /// </summary>
        private void OnTraceStorageModeChanged(long id, object newvalue)
        {
            // The offset from the STRAGE_A id gives the trace index. newvalue has to be a boxed
            // long.
            long traceIndex = id - (int)ParamDef.IDP_LIST_COND_TRACE_STRAGE_A;
            long traceStorageMode = (long)newvalue;

            // The previous mode is kept before the update. A change from 4 to 0 clears and
            // redraws, 0 to 4 only redraws, a repeated 4 clears and redraws, and any other change
            // does nothing further.
            long preMode = m_lTraceStorageMode[traceIndex];
            m_lTraceStorageMode[traceIndex] = traceStorageMode;

            if (preMode == 4)
            {
                OverlapCrear(traceIndex);
                DrawTrace();
            }
            else if (traceStorageMode == 4)
            {
                DrawTrace();
            }
        }

        #region オーバーラップ書き
        /// <summary>
        /// 波長測定範囲変更時のコールバックメソッド
        /// </summary>
        /// <param name="id">変更項目のID</param>
        /// <param name="newvalue">変更後の値</param>
        private void OnEraseOverlapOccurred(long id, object newvalue)
        {
            // During a calculation the stored images are kept and storing stops, and the method
            // returns before any redraw.
            if (paramLib.IsCalExec())
            {
                m_bOverlapStorage = false;
                return;
            }

            // Clears every trace's overlap, stops storing and pauses overlay, then redraws the
            // traces.
            OverlapCrear();
            m_bOverlapStorage = false;
            m_bOverlapPause = true;
            DrawTrace();
        }

        /// <summary>
        /// ｵｰﾊﾞｰﾚｲ処理を一時停止する
        /// </summary>
        bool m_bOverlapPause;
        /// <summary>
        /// ｵｰﾊﾞｰﾚｲ処理を一時停止するプロパティ
        /// </summary>
        public bool OverlapPause
        {
            // Within this class the only writes set it to true, in OnEraseOverlapOccurred and
            // OnScaleLevelChanged, so setting it back to false is left to callers of this
            // property.
            get
            {
                return m_bOverlapPause;
            }
            set
            {
                m_bOverlapPause = value;
            }
        }

        /// <summary>
        /// ｵｰﾊﾞｰﾚｲ画像の保存
        /// （第1ｵｰﾊﾞｰﾚｲでは崩さずに次のﾊﾟｽデータから保存）
        /// </summary>
        bool m_bOverlapStorage;
        /// <summary>
        /// ｵｰﾊﾞｰﾚｲ画像の保存を行うかを設定するﾌﾟﾛﾊﾟﾃｨ
        /// </summary>
        public bool OverlapStorage
        {
            // Lowered by OnEraseOverlapOccurred and OnScaleLevelChanged and raised only through
            // this setter. DrawWaveImageMemory passes it to each overlap draw.
            get
            {
                return m_bOverlapStorage;
            }
            set
            {
                m_bOverlapStorage = value;
            }
        }

        /// <summary>
        /// WaveOverlapDraw配列
        /// </summary>
        private WaveOverlapDraw[] m_WaveOverlapDraw;
        #endregion

        /// <summary>
        /// ﾄﾚｰｽ種別の記憶
        /// </summary>
        long[] m_lTraceType;


        /// <summary>
        /// Last storage mode per trace as delivered to OnTraceStorageModeChanged.
        /// DrawWaveImageMemory checks each entry for mode 4. It is allocated in Initialize.
        /// </summary>
        long[] m_lTraceStorageMode;
        #endregion
        #endregion
    }
}
