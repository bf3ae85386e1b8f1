using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using AppMainPlatform;
using OsaClassLibrary;
using Xunit;
using static OsaClassLibrary.MeasDocInterfaceWrapperOSA;

namespace OsaClassLibrary.Tests
{
    // The OSA's parameter calculations and the measurement wrapper over the OsaMeas stand-in.
    public class OsaClassLibraryTests
    {
        // The view's ParamLib: the trace's wavelength axis comes from the trace data (here the
        // evenly spaced axis of the set range and points).
        private class TraceParamLib : ParamLib
        {
            public double[] Axis;
            public TraceParamLib(ParamBase[] ary) : base(ary) { }
            protected override double[] GetTraceWl(TraceIndex index) { return Axis; }
        }

        private static ParamBaseDoc[] DocumentParameters()
        {
            var ary = new ParamBaseDoc[(int)ParamDef.SizeofParamDef];
            new DocParamDef();
            DocParamDef.CreateWaveLengthParameter(ary);
            DocParamDef.SetWaveLengthParameter(ary);
            DocParamDef.CreateLevelScaleParameter(ary);
            DocParamDef.SetLevelScaleParameter(ary);
            DocParamDef.CreateResVBWAvgParameter(ary);
            DocParamDef.CreateTraceParameter(ary);
            DocParamDef.SetTraceParameter(ary);
            return ary;
        }

        // Trace A over 1500-1600 nm with 1001 points: 1550.04 nm is point 500 and point 500 is
        // 1550 nm; with reference -10 dBm at 5 dB/div the scale runs from 0 to -60 dBm.
        [Fact]
        public void ParamLibConvertsWavelengthAndLevelScale()
        {
            var ary = DocumentParameters();
            ((DocParamNum)ary[(int)ParamDef.IDP_NUM_COND_START_WAVELENGTH_A]).Value = 150000;
            ((DocParamNum)ary[(int)ParamDef.IDP_NUM_COND_STOP_WAVELENGTH_A]).Value = 160000;
            ((DocParamList)ary[(int)ParamDef.IDP_LIST_COND_SAMPLING_POINTS_A]).Value = (long)PointsList._1001pt;
            ((DocParamList)ary[(int)ParamDef.IDP_LIST_TRACE_ACTIVE]).Value = (long)TraceIndex.A;
            var lib = new TraceParamLib(ary) { Axis = new double[1001] };
            for (int i = 0; i < 1001; i++) lib.Axis[i] = 1500 + 0.1 * i;

            Assert.Equal(500, lib.GetPointfromWaveLength(TraceIndex.Active, 1550.04));
            Assert.Equal(1550.0, lib.GetWaveLengthfromPoint(TraceIndex.Active, 500), 6);

            ((DocParamList)ary[(int)ParamDef.IDP_LIST_SCALE_LEVEL_UNIT]).Value = (long)LogLinList.Log;
            ((DocParamList)ary[(int)ParamDef.IDP_LIST_SCALE_LEVEL_NORMALIZE]).Value = (long)NormalizeList.Normal;
            var refLevel = (DocParamNum)ary[(int)ParamDef.IDP_NUM_LEVEL_REF_ABS];
            var logDiv = (DocParamNum)ary[(int)ParamDef.IDP_NUM_LEVEL_LOG_DIV_ABS];
            refLevel.Value = -10 * refLevel.Resolution;
            logDiv.Value = 5 * logDiv.Resolution;
            double max = 0, min = 0;
            lib.GetScaleLevelMaxMin(ref max, ref min);
            Assert.Equal(0.0, max, 6);
            Assert.Equal(-60.0, min, 6);
        }

        // With the condition in air, the vacuum wavelength is the air wavelength times the
        // refractive index of air, so traces taken in vacuum shift up by 1550 * (n - 1), about
        // 0.42 nm at 1550 nm, 25 degrees and 1013.25 hPa.
        [Fact]
        public void AirVacuumCorrectionAddsIndexOfAir()
        {
            var ary = DocumentParameters();
            DocParamDef.CreateCalibrationParameter(ary);
            DocParamDef.SetCalibrationParameter(ary);
            ((DocParamNum)ary[(int)ParamDef.IDP_NUM_CAL_TEMP]).Value = 2500;
            ((DocParamNum)ary[(int)ParamDef.IDP_NUM_CAL_PRESS]).Value = 1013250;
            ((DocParamNum)ary[(int)ParamDef.IDP_LIST_COND_CENTER_WAVELENGTH]).Value = 155000;
            ((DocParamList)ary[(int)ParamDef.IDP_LIST_COND_AIR_VAC]).Value = (long)AirVacList.Air;
            var lib = new ParamLib(ary);
            double n = lib.CalcRefractiveIndex();

            Assert.InRange(n, 1.0002, 1.0004);
            Assert.Equal(1550 * (n - 1), lib.GetAirVacCorrNum(), 3);
        }

        // The light at the input: a laser and a side mode 1.3 nm above it.
        private const double Laser = 1551.237, LaserLevel = -12.3, Side = 1552.537, SideLevel = -45.0;

        // A single sweep over 1545-1555 nm with 2001 points at 0.05 nm resolution, with peak search
        // and SMSR analysis on; returns the trace notices and the session, read to completion.
        private static MeasDocInterfaceWrapperOSA Sweep(List<int> traceNotices, OSA_TEST_PARAMS test = default(OSA_TEST_PARAMS))
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "floor -80\n" + Laser + " " + LaserLevel + " 0.005\n" + Side + " " + SideLevel + " 0.005\n");
            Environment.SetEnvironmentVariable("OSAMEAS_SIGNALS", file);
            var ended = new ManualResetEvent(false);
            var w = new MeasDocInterfaceWrapperOSA();
            w.m_evMeasNoticeEventHandler += (kind, detail) =>
            {
                if (kind == (int)OSA_MEAS_NOTICE_KIND.MEAS_NOTICE_TRACE) lock (traceNotices) traceNotices.Add(detail);
                if (kind == (int)OSA_MEAS_NOTICE_KIND.MEAS_NOTICE_CALC && detail == (int)OSA_MEAS_NOTICE_DETAIL_CALC.MEAS_NOTICE_CALC_END_STATUS) ended.Set();
            };
            Assert.Equal(0, w.Create());
            var p = new OSA_SET_PARAMS();
            p.nMeasureType = (int)MeasPhaseList.Single_Measure;
            p.Wave.lStartWavelength = 1545000;
            p.Wave.lStopWavelength = 1555000;
            p.VideoBand.nRes = (int)ResList._0_05nm;
            p.VideoBand.nPoints = (int)PointsList._2001pt;
            w.SetParams(OSA_SET_PARAMS_EVENT.PARAMS_EVENT_WAVE | OSA_SET_PARAMS_EVENT.PARAMS_EVENT_RES | OSA_SET_PARAMS_EVENT.PARAMS_EVENT_POINTS, ref p);
            w.SetSearchParams((int)PeakDipList.Peak);
            var a = new OSA_ANAL_PARAMS();
            a.nAnalysisType = (int)AnalTypeList.SMSR;
            a.SMSR.nSideMode = (int)SidModeList._2nd;
            w.SetAnalysisParams(ref a);
            w.SetTestParams(ref test);
            Assert.Equal(0, w.StartMeasureSweep());
            Assert.True(ended.WaitOne(10000));
            File.Delete(file);
            return w;
        }

        // A single sweep posts start, update and end, and trace A holds the requested points with
        // its highest point at the laser's wavelength.
        [Fact]
        public void SingleSweepGivesTraceWithPeakAtSignal()
        {
            var notices = new List<int>();
            var w = Sweep(notices);
            Assert.Equal(new[] { (int)OSA_MEAS_NOTICE_DETAIL_TRACE.MEAS_NOTICE_TRACE_DETAIL_START,
                (int)OSA_MEAS_NOTICE_DETAIL_TRACE.MEAS_NOTICE_TRACE_DETAIL_UPDATE,
                (int)OSA_MEAS_NOTICE_DETAIL_TRACE.MEAS_NOTICE_TRACE_DETAIL_END }, notices);

            var result = new OSA_TRACE_RESULT();
            var data = new OSA_TRACE_DATA[(int)PointsList.MaxPoint];
            int status = -1, points = 0;
            w.ReadResultTrace((int)TraceIndex.A, false, ref result, ref data, ref status, ref points);
            w.Dispose();
            Assert.Equal(0, status);
            Assert.Equal(2001, result.nTraceDataLength);
            int peak = 0;
            for (int i = 0; i < result.nTraceDataLength; i++) if (data[i].dTraceData > data[peak].dTraceData) peak = i;
            Assert.Equal(Laser, 1545 + 0.005 * peak, 0.0025);
        }

        // The peak search finds the laser first, and the SMSR result converted by ResultSMSR gives
        // the laser and side mode wavelengths and levels.
        [Fact]
        public void PeakSearchAndSmsrResultGiveSignal()
        {
            var w = Sweep(new List<int>());
            var search = new OSA_SEARCH_RESULT();
            var smsr = new OSA_SMSR_RESULT();
            int searchStatus = -1, smsrStatus = -1;
            w.ReadResultPeakDip(ref search, ref searchStatus);
            w.ReadResultSMSR(ref smsr, ref smsrStatus);
            w.Dispose();
            Assert.Equal((int)SEARCH_STATUS.SEARCH_DONE, searchStatus);
            Assert.Equal(2, search.nPeakCount);
            Assert.Equal(Laser, 1545 + 0.005 * search.nLevelIndex[0], 0.0025);
            Assert.Equal(Side, 1545 + 0.005 * search.nLevelIndex[1], 0.0025);

            Assert.Equal((int)ANALYSIS_STATUS.ANALYSIS_DONE, smsrStatus);
            var result = new ResultSMSR();
            result.SetStructToData(ref smsr);
            Assert.Equal(Laser, result.DoubleMaxPeakWave, 0.0025);
            Assert.Equal(LaserLevel, result.DoubleMaxPeakLevel, 0.05);
            Assert.Equal(Side, result.DoubleSideModePeakWave, 0.0025);
            Assert.Equal(SideLevel, result.DoubleSideModePeakLevel, 0.05);
            Assert.Equal(LaserLevel - SideLevel, result.DoubleDeltaLevel, 0.05);
        }

        // PMD test over the laser and its side mode: ResultPMD gives the differential group delay
        // k (N-1) l1 l2 / (c (l2 - l1)) in fs (the unit the PMD panel shows) and the two peaks.
        [Fact]
        public void PmdResultGivesGroupDelayOfThePeaks()
        {
            var test = new OSA_TEST_PARAMS();
            test.nApplicationType = (int)AppTypeList.PMD_Test;
            test.PMD.nModeCplFactor = 100;
            var w = Sweep(new List<int>(), test);
            var pmd = new OSA_PMD_RESULT();
            int status = -1;
            w.ReadResultPMD(ref pmd, ref status);
            w.Dispose();
            Assert.Equal(0, status);
            var result = new ResultPMD();
            result.SetStructToData(ref pmd);
            Assert.Equal(2, result.PeakCount);
            Assert.Equal(Laser, result.Double1stPeakWave, 0.0025);
            Assert.Equal(Side, result.DoubleLastPeakWave, 0.0025);
            double fs = Laser * Side * 1e-18 / (2.99792458e8 * (Side - Laser) * 1e-9) * 1e15;
            Assert.Equal(fs, result.DoubleDiffGroupDelay, fs * 0.01);
        }

        // Power monitor: the engine's notices carry the total input power, which the power monitor
        // panel converts (ResultPowerMonitor, then ParamLib's linear to log) to dBm.
        [Fact]
        public void PowerMonitorReadsTheTotalInputPower()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "floor -80\n" + Laser + " " + LaserLevel + " 0.005\n" + Side + " " + SideLevel + " 0.005\n");
            Environment.SetEnvironmentVariable("OSAMEAS_SIGNALS", file);
            var notice = new ManualResetEvent(false);
            var w = new MeasDocInterfaceWrapperOSA();
            w.m_evMeasNoticeEventHandler += (kind, detail) =>
            {
                if (kind == (int)OSA_MEAS_NOTICE_KIND.MEAS_NOTICE_PWR_MONI) notice.Set();
            };
            Assert.Equal(0, w.Create());
            var p = new OSA_SET_PARAMS();
            p.nMeasureType = (int)MeasPhaseList.Power_Monitor_Measurement;
            w.SetParams(OSA_SET_PARAMS_EVENT.PARAMS_EVENT_PWR_MONI, ref p);
            Assert.Equal(0, w.StartMeasureSweep());
            Assert.True(notice.WaitOne(10000));
            var data = new OSA_PWRMONI_DATA();
            int status = -1;
            w.ReadResultPowerMonitor(ref data, ref status);
            w.StopMeasureSweep();
            w.Dispose();
            File.Delete(file);
            Assert.Equal(0, status);
            var result = new ResultPowerMonitor();
            result.SetStructToData(ref data);
            double total = 10 * Math.Log10(Math.Pow(10, LaserLevel / 10) + Math.Pow(10, SideLevel / 10));
            Assert.Equal(total, new TraceParamLib(DocumentParameters()).ConvertLinToLog(result.TraceData), 0.01);
        }
    }
}
