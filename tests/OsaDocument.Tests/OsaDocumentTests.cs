using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using AppMainPlatform;
using OsaClassLibrary;
using OsaDocument;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OsaDocument.Tests
{
    // The OSA document as the platform runs it (DocumentInterface -> OsaDoc on its document
    // thread) over the OsaMeas stand-in, with a host platform that records what goes to the view
    // and to the document. One for all tests: the OSA's error control keeps the first platform.
    [CollectionDefinition("OSA")]
    public class OsaCollection : ICollectionFixture<OsaDocFixture> { }

    public class OsaDocFixture : IDisposable
    {
        public const double Laser = 1551.237, LaserLevel = -12.3, Side = 1552.537;
        private readonly string m_Signals = Path.GetTempFileName();
        public readonly Host Platform;
        public readonly OsaDoc Doc;

        public class Host : AppMainPlatform.Platform
        {
            private readonly List<ViewMsg> m_Sent = new List<ViewMsg>();

            public readonly List<DocMsg> ToDocument = new List<DocMsg>();

            public Host() : base("", "", new BaseAppInfo("MS9740A", "Optical Spectrum Analyzer", "OSA", "1.0", ""))
            {
                DataLib = new DCNTL.Library.CDCntlLib();
                SaWndStatMode = WndStatMode.ACT;
                SaWndStatMgr = new OSAWndStatManager(this);
                SaEntryInfo = new PlatformEntry(this);
            }

            public override ReturnStatus SendToDocument(DocMsg msg) { ToDocument.Add(msg); return ReturnStatus.SUCCESS; }

            public override void LoadMenu(MenuInfo menu) { CurrentMenu = menu; }

            public override bool SendToView(ViewMsg msg)
            {
                lock (m_Sent) { m_Sent.Add(msg); Monitor.PulseAll(m_Sent); }
                return true;
            }

            public int Count { get { lock (m_Sent) return m_Sent.Count; } }

            // The first message from position 'from' on that matches, waiting up to 'seconds'.
            public ViewMsg Wait(int from, Func<ViewMsg, bool> match, double seconds = 10)
            {
                DateTime end = DateTime.Now.AddSeconds(seconds);
                lock (m_Sent)
                {
                    for (int i = from; ; i++)
                    {
                        while (i >= m_Sent.Count)
                            if (!Monitor.Wait(m_Sent, end - DateTime.Now > TimeSpan.Zero ? end - DateTime.Now : TimeSpan.Zero)) return null;
                        if (match(m_Sent[i])) return m_Sent[i];
                    }
                }
            }
        }

        public OsaDocFixture()
        {
            File.WriteAllText(m_Signals, "floor -80\n" + Laser + " " + LaserLevel + " 0.005\n" + Side + " -45 0.005\n");
            Environment.SetEnvironmentVariable("OSAMEAS_SIGNALS", m_Signals);
            Platform = new Host();
            var entry = new DocumentInterface();
            Doc = (OsaDoc)entry.Build();
            Assert.True(entry.SetPlatform(Doc, Platform));
        }

        public void Dispose()
        {
            MenuInfo.Stop();
            File.Delete(m_Signals);
        }
    }

    [Collection("OSA")]
    public class OsaDocumentTests
    {
        private readonly OsaDocFixture f;
        private const double Step = 0.005;      // 1545-1555 nm over 2001 points

        public OsaDocumentTests(OsaDocFixture fixture)
        {
            f = fixture;
            Send(DocMsgKind.SYSTEM, DocMsgType.SYS_INIT, 0, null);
            Setup(ParamDef.IDP_LIST_COND_CENTER_WAVELENGTH, 155000L);
            Setup(ParamDef.IDP_NUM_COND_SPAN_WAVELENGTH, 1000L);
            Setup(ParamDef.IDP_LIST_COND_RESOLUTION, 5L);           // 0.05 nm
            Setup(ParamDef.IDP_LIST_COND_SAMPLING_POINTS, 5L);      // 2001 points
        }

        private ReturnStatus Send(DocMsgKind kind, DocMsgType type, long id, object obj)
        {
            return f.Doc.SendMessageToDocument(new DocMsg { SaDocMsgKind = kind, Type = type, ID = id, Obj = obj });
        }

        private ReturnStatus Setup(ParamDef id, object value)
        {
            return Send(DocMsgKind.SETUP, DocMsgType.SETUP_CHG_PARAM, (long)id, value);
        }

        private ReturnStatus Control(OSADocMsgAppCtrl_Type type, OSADocCtrlMsg_ID id, object obj = null)
        {
            return Send(DocMsgKind.CONTROL, (DocMsgType)type, (long)id, obj);
        }

        private long Value(ParamDef id)
        {
            return Convert.ToInt64(f.Doc.GetParamArray()[(int)id].BaseValue);
        }

        private ViewMsg Wait(int from, ViewMsgType type, OSAViewMsgID id)
        {
            ViewMsg msg = f.Platform.Wait(from, m => m.SaViewMsgType == type && m.ID == (long)id);
            Assert.NotNull(msg);
            return msg;
        }

        // A single sweep; returns the trace update it sent to the view.
        private IFTraceCollection Single()
        {
            int from = f.Platform.Count;
            Assert.Equal(ReturnStatus.SUCCESS, Send(DocMsgKind.CONTROL, DocMsgType.CTRL_DO_MEASUREMENT, 0, (long)MeasPhaseList.Single_Measure));
            var traces = (IFTraceCollection)Wait(from, ViewMsgType.DATA, OSAViewMsgID.OSA_DATA_UPDATE_TRACE).Obj;
            Wait(from, (ViewMsgType)OSAViewMsgType.CONTROL, OSAViewMsgID.OSA_CTRL_SWEEP_FINISH);
            return traces;
        }

        private static int Highest(double[] level)
        {
            int peak = 0;
            for (int i = 1; i < level.Length; i++) if (level[i] > level[peak]) peak = i;
            return peak;
        }

        // Job 2: an entry out of the parameter's range is refused with the OSA's message and limits.
        [Fact]
        public void OutOfRangeValueIsRefusedWithItsMessage()
        {
            int from = f.Platform.Count;
            Assert.Equal(ReturnStatus.FAILURE, Setup(ParamDef.IDP_LIST_COND_CENTER_WAVELENGTH, 200000L));
            Assert.Equal(155000L, Value(ParamDef.IDP_LIST_COND_CENTER_WAVELENGTH));
            var error = (MessageInfo)f.Platform.Wait(from, m => m.SaViewMsgType == ViewMsgType.ERROR).Obj;
            Assert.Equal("Input value out of range", error.strMessage);
            Assert.Contains("1750.00", error.strAdditionalMessage);
            // The span sets start and stop around the center.
            Assert.Equal(154500L, Value(ParamDef.IDP_NUM_COND_START_WAVELENGTH));
            Assert.Equal(155500L, Value(ParamDef.IDP_NUM_COND_STOP_WAVELENGTH));
        }

        // Job 3: a single sweep gives trace A over the set range with the laser at its wavelength,
        // and the sweep ends by itself.
        [Fact]
        public void SingleSweepShowsTheSignal()
        {
            IFTraceData a = Single().GetTraceData((long)TraceIndex.A);
            Assert.Equal(2001, a.Count);
            Assert.Equal(OsaDocFixture.Laser, 1545 + Step * Highest(a.GetTraceData()), 0.003);
            Assert.Equal(154500L, Value(ParamDef.IDP_NUM_COND_START_WAVELENGTH_A));
            Assert.Equal((long)MeasPhaseList.Stop_Measure, Value(ParamDef.IDP_LIST_MEAS_PHASE));
        }

        // Job 3: a repeat sweep keeps sending traces until Stop, and none come after it.
        [Fact]
        public void RepeatRunsUntilStop()
        {
            int from = f.Platform.Count;
            Send(DocMsgKind.CONTROL, DocMsgType.CTRL_DO_MEASUREMENT, 0, (long)MeasPhaseList.Repeat_Measure);
            ViewMsg first = Wait(from, ViewMsgType.DATA, OSAViewMsgID.OSA_DATA_UPDATE_TRACE);
            Assert.NotNull(f.Platform.Wait(from, m => m != first && m.ID == (long)OSAViewMsgID.OSA_DATA_UPDATE_TRACE));
            Assert.Equal((long)MeasPhaseList.Repeat_Measure, Value(ParamDef.IDP_LIST_MEAS_PHASE));
            Send(DocMsgKind.CONTROL, DocMsgType.CTRL_STOP_MEASUREMENT, 0, null);
            Assert.Equal((long)MeasPhaseList.Stop_Measure, Value(ParamDef.IDP_LIST_MEAS_PHASE));
            Thread.Sleep(300);
            int stopped = f.Platform.Count;
            Assert.Null(f.Platform.Wait(stopped, m => m.ID == (long)OSAViewMsgID.OSA_DATA_UPDATE_TRACE && m.SaViewMsgType == ViewMsgType.DATA, 0.5));
        }

        // Job 4: a trace set to Calculate by the formula holds trace 1 - trace 2 of the traces kept.
        [Fact]
        public void CalculatedTraceIsTheDifferenceOfItsTraces()
        {
            Single();
            Setup(ParamDef.IDP_LIST_COND_TRACE_TYPE_A, (long)TraceTypeList.Fix);
            Setup(ParamDef.IDP_LIST_COND_TRACE_TYPE_B, (long)TraceTypeList.Write);
            Setup(ParamDef.IDP_LIST_COND_TRACE_TYPE_C, (long)TraceTypeList.Calculate);
            Setup(ParamDef.IDP_LIST_TRACE_ACTIVE, (long)TraceIndex.C);
            Control(OSADocMsgAppCtrl_Type.OSA_CTRL_FORMULA, 0, new long[] { (long)TraceIndex.A, (long)TraceIndex.B });
            IFTraceCollection col = Single();
            double[] a = f.Doc.GetTrace(0), b = f.Doc.GetTrace(1), c = col.GetTraceData((long)TraceIndex.C).GetTraceData();
            Assert.Equal(2001, c.Length);
            for (int i = 0; i < c.Length; i += 100) Assert.Equal(a[i] - b[i], c[i], 6);
            // C lies on the axis of the traces it is computed from (the CSV of the active trace C).
            string csv = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "c.csv");
            Assert.Equal(ReturnStatus.SUCCESS, Control(OSADocMsgAppCtrl_Type.OSA_CTRL_SAVE, OSADocCtrlMsg_ID.CSV_ACTIVE_TRACE, csv));
            string[] lines = File.ReadAllLines(csv);
            Assert.Equal("Trace,C", lines[0]);
            Assert.Equal("1545.0000", lines[2].Split(',')[0]);
            Assert.Equal("1555.0000", lines[lines.Length - 1].Split(',')[0]);
            Directory.Delete(Path.GetDirectoryName(csv), true);
        }

        // Job 5: peak search puts the trace marker on the laser, next search on the side mode,
        // and peak -> center moves the center to the laser.
        [Fact]
        public void PeakSearchSetsTheMarker()
        {
            Single();
            int from = f.Platform.Count;
            Assert.Equal(ReturnStatus.SUCCESS, Control(OSADocMsgAppCtrl_Type.OSA_CTRL_SEARCH, OSADocCtrlMsg_ID.PEAK_SEARCH));
            Assert.True(SpinWait.SpinUntil(() => Value(ParamDef.IDP_LIST_TRACE_MARKER_SWITCH) == 0, 10000));
            Assert.Equal(OsaDocFixture.Laser, Value(ParamDef.IDP_NUM_TRACE_MARKER_WAVE) / 10000.0, 0.003);
            Assert.Equal(ReturnStatus.SUCCESS, Control(OSADocMsgAppCtrl_Type.OSA_CTRL_SEARCH, OSADocCtrlMsg_ID.NEXT_SEARCH));
            Assert.Equal(OsaDocFixture.Side, Value(ParamDef.IDP_NUM_TRACE_MARKER_WAVE) / 10000.0, 0.003);
            Assert.Equal(ReturnStatus.FAILURE, Control(OSADocMsgAppCtrl_Type.OSA_CTRL_SEARCH, OSADocCtrlMsg_ID.NEXT_SEARCH));
            Assert.Equal(ReturnStatus.SUCCESS, Control(OSADocMsgAppCtrl_Type.OSA_CTRL_PEAK, OSADocCtrlMsg_ID.PEAK_CENTER));
            Assert.Equal(OsaDocFixture.Laser * 100, Value(ParamDef.IDP_LIST_COND_CENTER_WAVELENGTH), 1.0);
        }

        // Job 5: with the zone marker on (1552-1553 nm) the searches keep to it: peak search finds
        // the side mode, and next search finds nothing (the stronger laser lies outside).
        [Fact]
        public void SearchesKeepToTheZone()
        {
            Single();
            Setup(ParamDef.IDP_NUM_ZONE_MARKER_CENTER, 1552500L);
            Setup(ParamDef.IDP_NUM_ZONE_MARKER_WIDTH, 1000L);
            Setup(ParamDef.IDP_LIST_ZONE_MARKER_SWITCH, (long)OnOffSwitch.SwOn);
            Assert.Equal(ReturnStatus.SUCCESS, Control(OSADocMsgAppCtrl_Type.OSA_CTRL_SEARCH, OSADocCtrlMsg_ID.PEAK_SEARCH));
            Assert.True(SpinWait.SpinUntil(() => Value(ParamDef.IDP_LIST_TRACE_MARKER_SWITCH) == 0, 10000));
            Assert.Equal(OsaDocFixture.Side, Value(ParamDef.IDP_NUM_TRACE_MARKER_WAVE) / 10000.0, 0.003);
            Assert.Equal(ReturnStatus.FAILURE, Control(OSADocMsgAppCtrl_Type.OSA_CTRL_SEARCH, OSADocCtrlMsg_ID.NEXT_SEARCH));
        }

        // Job 6: an analysis (SMSR) and an application (DFB-LD) send results computed from the trace.
        [Fact]
        public void AnalysisAndApplicationResultsComeFromTheTrace()
        {
            Setup(ParamDef.IDP_LIST_ANAL_TYPE, (long)AnalTypeList.SMSR);
            Setup(ParamDef.IDP_LIST_APP_TYPE, (long)AppTypeList.DFB_LD_Test);
            int from = f.Platform.Count;
            Single();
            var smsr = (ResultSMSR)Wait(from, ViewMsgType.DATA, OSAViewMsgID.OSA_DATA_UPDATE_SMSR).Obj;
            Assert.True(smsr.bValid);
            Assert.Equal(OsaDocFixture.Side, smsr.DoubleSideModePeakWave, 0.003);
            var dfb = (ResultDFBLD)Wait(from, ViewMsgType.DATA, OSAViewMsgID.OSA_DATA_UPDATE_DFB_LD).Obj;
            Assert.True(dfb.bValid);
        }

        // Job 7: a wavelength calibration runs to completion.
        [Fact]
        public void CalibrationsRunToCompletion()
        {
            int from = f.Platform.Count;
            Assert.Equal(ReturnStatus.SUCCESS, Control(OSADocMsgAppCtrl_Type.OSA_CTRL_CAL, OSADocCtrlMsg_ID.WL_INT_CAL));
            Wait(from, (ViewMsgType)OSAViewMsgType.CAL_END, 0);
            Assert.Equal((long)WaveCalStat.Done, Value(ParamDef.IDP_LIST_WAVE_CAL_STAT));
            Assert.Equal(2500L, Value(ParamDef.IDP_NUM_CAL_TEMP));
            Assert.Equal((long)MeasPhaseList.Stop_Measure, Value(ParamDef.IDP_LIST_MEAS_PHASE));
        }

        // Job 7: Cancel on the execute menu (CANCEL_CAL, as MenuExecCancel sends it) ends the
        // running auto align at once: its state goes back, and its late completion is ignored.
        [Fact]
        public void CancelledCalibrationEndsWithoutResult()
        {
            long before = Value(ParamDef.IDP_LIST_AUTO_ALIGN_STAT);
            int from = f.Platform.Count;
            Assert.Equal(ReturnStatus.SUCCESS, Control(OSADocMsgAppCtrl_Type.OSA_CTRL_CAL, OSADocCtrlMsg_ID.AUTO_ALIGN));
            Assert.Equal((long)OnOffSwitch.SwOn, Value(ParamDef.IDP_LIST_CAL_STAT));
            Assert.Equal(ReturnStatus.SUCCESS, Control(OSADocMsgAppCtrl_Type.OSA_CTRL_CAL, OSADocCtrlMsg_ID.CANCEL_CAL));
            Assert.Equal((long)OnOffSwitch.SwOff, Value(ParamDef.IDP_LIST_CAL_STAT));
            Assert.Equal(before, Value(ParamDef.IDP_LIST_AUTO_ALIGN_STAT));
            Assert.Equal((long)MeasPhaseList.Stop_Measure, Value(ParamDef.IDP_LIST_MEAS_PHASE));
            Assert.Null(f.Platform.Wait(from, m => m.SaViewMsgType == (ViewMsgType)OSAViewMsgType.CAL_END, 0.5));
        }

        // Job 8: CSV of the active trace, and the XML all-trace file recalled after a change.
        [Fact]
        public void CsvAndXmlSaveRecall()
        {
            double[] swept = Single().GetTraceData((long)TraceIndex.A).GetTraceData();
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Assert.Equal(ReturnStatus.SUCCESS, Control(OSADocMsgAppCtrl_Type.OSA_CTRL_SAVE, OSADocCtrlMsg_ID.CSV_ACTIVE_TRACE, Path.Combine(dir, "a.csv")));
            string[] lines = File.ReadAllLines(Path.Combine(dir, "a.csv"));
            Assert.Equal("Trace,A", lines[0]);
            Assert.Equal(2003, lines.Length);
            Assert.Equal("1545.0000", lines[2].Split(',')[0]);

            Assert.Equal(ReturnStatus.SUCCESS, Control(OSADocMsgAppCtrl_Type.OSA_CTRL_SAVE, OSADocCtrlMsg_ID.ALL_TRACE, Path.Combine(dir, "all.xml")));
            Setup(ParamDef.IDP_LIST_COND_CENTER_WAVELENGTH, 131000L);
            Send(DocMsgKind.SYSTEM, DocMsgType.SYS_INIT, 0, null);
            Assert.Null(f.Doc.GetTrace(0));
            int from = f.Platform.Count;
            Assert.Equal(ReturnStatus.SUCCESS, Control(OSADocMsgAppCtrl_Type.OSA_CTRL_RECALL, OSADocCtrlMsg_ID.ALL_TRACE, Path.Combine(dir, "all.xml")));
            Assert.Equal(155000L, Value(ParamDef.IDP_LIST_COND_CENTER_WAVELENGTH));
            var recalled = (IFTraceCollection)Wait(from, ViewMsgType.DATA, OSAViewMsgID.OSA_DATA_UPDATE_TRACE).Obj;
            Assert.Equal(swept, recalled.GetTraceData((long)TraceIndex.A).GetTraceData());
            Wait(from, (ViewMsgType)OSAViewMsgType.RECALL, 0);
            Assert.Null(f.Platform.Wait(from, m => m.SaViewMsgType == ViewMsgType.ERROR, 0));
            Directory.Delete(dir, true);
        }
    }
}
