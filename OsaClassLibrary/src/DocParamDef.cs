using System;
using System.CodeDom;
using System.Windows.Forms;
using AppMainPlatform;

namespace OsaClassLibrary
{
    /// <summary>
    /// Holds the option tables and the definitions of the numbered document parameters. Each option
    /// table is a static String array. A Create method puts a parameter object into a slot of a
    /// shared array, and the matching Set method fills in its label, default, range, step or option
    /// table. The slot index always equals the id given to the constructor, so the id is the lookup
    /// key. Size 608 covers ids 0 through 607.
    /// </summary>
    public sealed class DocParamDef
    {
        #region クラス一覧情報

        // VacAir   m_nAirVacTblsz
        public static String[] AirVacListTbl;

        // LogLin   m_nLogLinTblsz
        public static String[] LogLinListTbl;

        // LowLow   m_nSignalLevelTblsz
        public static String[] SignalLevel;

        // MkrStatus m_nOnOffTbl2sz
        public static String[] OnOffList;

        //  OnOff   m_nOnOffTblsz
        public static String[] OnOffList2;

        //  MkrStatus  m_nMkrStatusTblsz
        public static String[] MkrStatusListTbl;

        // RES      m_nResTblsz
        public static String[] ResListTbl;

        // RES2     m_nRes2Tblsz
        public static String[] ResListTbl2;

        // VBW      m_nVBWTblsz
        public static String[] VBWListTbl;

        // SMOOTH   m_nSmoothTblsz
        public static String[] SmoothListTbl;

        // POINTS   m_nPointsTblsz
        public static String[] PointsListTbl;

        //  PeakSearch      m_nPeakDipTblsz
        public static String[] PeakDipListTbl;

        //  PeakSearch2     m_nPeakDipDetTblsz
        public static String[] PeakDipDetListTbl;

        // Analysis  m_nAnalTypeTblsz
        public static String[] AnalTypeListTbl;

        // TraceIni  m_nTraceIniTblsz
        public static String[] TraceIniListTbl;

        //  Trace      m_nTraceTypeTblsz
        public static String[] TraceTypeListTbl;

        //  Storage   m_nStorageListTbl
        public static String[] TraceStorageListTbl;

        // App      m_nAppTypeTblsz
        public static String[] AppTypeListTbl;

        //  LeftRight  m_nLeftRightTblsz
        public static String[] LeftRightListTbl;

        //  FPLD     m_nFPLDTblsz
        public static String[] FPLDListTbl;

        //  Aot      m_nAutManTblsz
        public static String[] AutManListTbl;

        // Amp1     m_nAmpMethTblsz
        public static String[] AmpMethListTbl;

        // AmpWriteto m_nAmpWritetoTblsz
        public static String[] AmpWritetoListTbl;

        // NFSele   m_nNFSeleTblsz
        public static String[] NFSeleListTbl;

        // AseFit   m_nAseFitTblsz
        public static String[] AseFitListTbl;

        // WDMDisp  m_nWDMDispTypTblsz
        public static String[] WDMDispTypListTbl;

        // WDMPeak  m_nWDMPeakTypTblsz
        public static String[] WDMPeakTypListTbl;

        // LDNoise  m_nLDNoiseTypTblsz
        public static String[] LDNoiseTypListTbl;

        // LDSide   m_nLDSideTblsz
        public static String[] LDSideListTbl;

        // PoiInteg m_nPoiIntegTblsz
        public static String[] PoiIntegListTbl;

        // OMultiDisp   m_nOAmpMultiDispModeTblsz
        public static String[] OAmpMultiDispModeListTbl;

        // OMmethod m_nOAmpMultiMethodTblsz
        public static String[] OAmpMultiMethodListTbl;

        // ODetect  m_nOAmpMultiDetectTypeTblsz
        public static String[] OAmpMultiDetectTypeListTbl;

        // OWriteto m_nOAmpMultiWritetoTblsz
        public static String[] OAmpMultiWritetoListTbl;

        // ONoisePos    m_nOAmpMultiNoisePosTblsz
        public static String[] OAmpMultiNoisePosListTbl;

        // FitSpan  m_nFitSpanModeTblsz
        public static String[] FitSpanModeListTbl;

        // OActRes  m_nOAmpMultiActResTblsz
        public static String[] OAmpMultiActResListTbl;

        // NormHigh m_nNormHighTblsz
        public static String[] NormHighListTbl;

        // Wavelen  m_nWavelenTblsz
        public static String[] WavelenListTbl;

        // WavFreq  m_nWavFreqTblsz
        public static String[] WavFreqListTbl;

        // OutIn    m_nOutInTblsz
        public static String[] OutInListTbl;

        //  Card      m_nCardMenuTblsz
        public static String[] CardMenuListTbl;

        //  Phase  m_nMeasPhaseTblsz
        public static String[] MeasPhaseListTbl;

        //　WaveCalStatus m_nWaveCalResultTblsz
        public static String[] WaveCalResultListTbl;

        // ResCalStatus m_nResCalResultTblsz
        public static String[] ResCalResultListTbl;

        // AutoAlignStatus m_nAutoAlignResultTblsz
        public static String[] AutoAlignResultListTbl;

        // AutoCalStatus m_nAutoCalResultTblsz
        public static String[] AutoCalResultListTbl;

        // ZeroCalStatus m_nZeroCalResultTblsz
        public static String[] ZeroCalResultListTbl;

        // SweepMode m_nSweepTypeTblsz
        public static String[] SweepTypeListTbl;

        // CalType m_nCalTbllsz
        public static String[] CalTypeListTbl;

        // IsChanged m_nIsChangedTblsz
        public static String[] IsChangedListTbl;

        //　Normalize　m_nNormalizeTblsz
        public static String[] NormalizeListTbl;

        //  MeasureType  m_nMeasureTypeTblsz
        public static String[] MeasureTypeListTbl;

        //VideoAmpOffset m_nVideoAmpOffsetTblsz
        public static String[] VideoAmpOffsetListTbl;

        // AutoMeasStat m_nAutoMeasStatTblsz
        public static String[] AutoMeasStat;

        // SigLevel m_nLevelTypTblsz
        public static String[] SignalLevelType;

        // NoiLevel m_nNoiseTypTblsz
        public static String[] NoiseLevelType;

        // Fitting m_nFittingTypTblsz
        public static String[] FittingType;

        // Area m_nAreaTypTblsz
        public static String[] AreaType;

        // WDMFDisp m_nWDMFltDispTypListTbl 
        public static String[] WDMFltDispTypListTbl;

        // WDMFMEAS m_nWDMFltMEASItemTbl 
        public static String[] WDMFltMEASItemTbl;

        // WDMFHMva m_nWDMFltHMesValListTbl
        public static String[] WDMFltHMesValListTbl;

        // WDMFChan m_nWDMFltChanDetectTypeListTbl
        public static String[] WDMFltChanDetectTypeListTbl;

        // WDMFLeve m_nWDMFltLevelDetectTypeListTbl
        public static String[] WDMFltLevelDetectTypeListTbl;

        // WDMFAnaly m_nWDMFltBwAnalysTypeListTbl
        public static String[] WDMFltBwAnalysTypeListTbl;

        //RefreshSweepStatus m_nRefreshSweepCalResultListTbl
        public static String[] RefreshSweepCalResultListTbl;


        #endregion


        //  定数の初期化
        public DocParamDef()
        {
            //  リスト情報の初期化
            ListCreate();
        }


        ////////////////////////////////////////////////////
        //             リスト情報の初期化
        ////////////////////////////////////////////////////
        private void ListCreate()
        {

            // The option tables are static but are filled only here, and this runs only from the
            // instance constructor. A DocParamDef must be built before any Set method runs, or
            // ParameterSetList receives null tables. Building it again replaces every static array
            // with a new one.
            AirVacListTbl = new String[2];
            // The position of each entry is the value stored in the parameter, so entries must not
            // be reordered. For example, 145 to 155 default to 1, which is "Vacuum".
            AirVacListTbl[0] = "Air";
            AirVacListTbl[1] = "Vacuum";
            //  非保存・エクスポート

            LogLinListTbl = new String[2];
            // Index 0 is "Log". Parameter 159 defaults to 0, so the scale starts in Log.
            LogLinListTbl[0] = "Log";
            LogLinListTbl[1] = "Linear";

            //  信号レベル検出方式
            SignalLevel = new String[2];
            // Used by 589. Its default of 1 selects "Signal", not "Signal - Noise".
            SignalLevel[0] = "Signal - Noise";
            SignalLevel[1] = "Signal";

            //  On / Off Status
            OnOffList = new String[2];
            // Index 0 is On and index 1 is Off. Almost every On/Off parameter here defaults to 1,
            // so it starts Off. The "On:0 Off:1" notes further down depend on this order.
            OnOffList[0] = "On";
            OnOffList[1] = "Off";
            //  保存・エクスポート

            //  On / Off Status
            OnOffList2 = new String[2];
            // Has the same length as OnOffList, so a stored 0 or 1 keeps its meaning when the MM
            // Mode parameters switch between the two tables on the fiber interface option. Only
            // index 1 reads "Off".
            OnOffList2[0] = "";
            OnOffList2[1] = "Off";
            //  保存・エクスポート

            //  Marker ON / Off / Analysis Stats
            MkrStatusListTbl = new String[3];
            // Index 2, "Analysis", adds a third state to On/Off. That is why 452 and 465 allow a
            // maximum of 2, not 1.
            MkrStatusListTbl[0] = "On";
            MkrStatusListTbl[1] = "Off";
            MkrStatusListTbl[2] = "Analysis";

            // Seven entries, indices 0 to 6. The Resolution parameters use this table with a
            // maximum of 6 when the multi-mode fiber interface option is absent.
            ResListTbl = new String[7];
            ResListTbl[0] = "1.0nm";
            ResListTbl[1] = "0.5nm";
            ResListTbl[2] = "0.2nm";
            ResListTbl[3] = "0.1nm";
            ResListTbl[4] = "0.07nm";
            ResListTbl[5] = "0.05nm";
            ResListTbl[6] = "0.03nm";
            //  保存・エクスポート

            ResListTbl2 = new String[5];
            ResListTbl2[0] = "1.0nm";
            ResListTbl2[1] = "0.5nm";
            ResListTbl2[2] = "0.2nm";
            ResListTbl2[3] = "0.1nm";
            ResListTbl2[4] = "0.07nm";
            //  非保存・エクスポート

            //  VBW (Hz)
            VBWListTbl = new String[10];
            // Entries 6 to 9 are not in decade order. Only the stored index matters, and the
            // default of 3 selects "1kHz". New entries must go at the end, or stored indices would
            // point to different bandwidths.
            VBWListTbl[0] = "1MHz";
            VBWListTbl[1] = "100kHz";
            VBWListTbl[2] = "10kHz";
            VBWListTbl[3] = "1kHz";
            VBWListTbl[4] = "100Hz";
            VBWListTbl[5] = "10Hz";
            VBWListTbl[6] = "2kHz";
            VBWListTbl[7] = "200Hz";
            VBWListTbl[8] = "1kHz Fast";
            VBWListTbl[9] = "200Hz Fast";
            //  保存・エクスポート

            //  Smoothing
            SmoothListTbl = new String[6];
            // Index 0 is "Off". Every other entry is an odd point count, from 3 to 11.
            SmoothListTbl[0] = "Off";
            SmoothListTbl[1] = "3pt";
            SmoothListTbl[2] = "5pt";
            SmoothListTbl[3] = "7pt";
            SmoothListTbl[4] = "9pt";
            SmoothListTbl[5] = "11pt";
            //  保存・エクスポート

            //  Sampling Points
            PointsListTbl = new String[10];
            // Index 3, "501pt", is the default for 256 to 266. The maximum of 9 matches the last
            // entry, "50001pt". The 50001 upper bound of 585 and 586 matches this largest count.
            PointsListTbl[0] = "51pt";
            PointsListTbl[1] = "101pt";
            PointsListTbl[2] = "251pt";
            PointsListTbl[3] = "501pt";
            PointsListTbl[4] = "1001pt";
            PointsListTbl[5] = "2001pt";
            PointsListTbl[6] = "5001pt";
            PointsListTbl[7] = "10001pt";
            PointsListTbl[8] = "20001pt";
            PointsListTbl[9] = "50001pt";
            //  保存・エクスポートorメニューから得る

            //  Search Type
            PeakDipListTbl = new String[3];
            // Index 0 means no search, and it is the default of 267.
            PeakDipListTbl[0] = "off";	//searchfunc.c  0
            PeakDipListTbl[1] = "Peak";
            PeakDipListTbl[2] = "Dip";
            //  保存・エクスポート

            //  Search Type2
            PeakDipDetListTbl = new String[5];
            // Five detail modes, indices 0 to 4. This matches the maximum of 4 for 268.
            PeakDipDetListTbl[0] = "PEAKDIP";
            PeakDipDetListTbl[1] = "LAST";
            PeakDipDetListTbl[2] = "NEXT";
            PeakDipDetListTbl[3] = "RIGHT";
            PeakDipDetListTbl[4] = "LEFT";
            //  保存・エアクスポート

            //  Analysis Type
            AnalTypeListTbl = new String[8];
            // Eight entries, so 269 uses a maximum of 7. The order must stay as it is.
            AnalTypeListTbl[0] = "Off";
            AnalTypeListTbl[1] = "Threshold";
            AnalTypeListTbl[2] = "ndB Loss";
            AnalTypeListTbl[3] = "SMSR";
            AnalTypeListTbl[4] = "Envelope";
            AnalTypeListTbl[5] = "RMS";
            AnalTypeListTbl[6] = "RMS All";
            AnalTypeListTbl[7] = "Spectrum Power";


            //保存・エクスポート

            //  TRACE
            TraceIniListTbl = new String[10];
            // Ten trace letters, A to J, at indices 0 to 9. Many parameters use this table as a
            // trace selector: 270, the Formula operands, the amplifier Pin/Pout/Pase areas and
            // 580.
            TraceIniListTbl[0] = "A";
            TraceIniListTbl[1] = "B";
            TraceIniListTbl[2] = "C";
            TraceIniListTbl[3] = "D";
            TraceIniListTbl[4] = "E";
            TraceIniListTbl[5] = "F";
            TraceIniListTbl[6] = "G";
            TraceIniListTbl[7] = "H";
            TraceIniListTbl[8] = "I";
            TraceIniListTbl[9] = "J";

            //保存・エクスポートorメニューから得る

            //  Trace Type
            TraceTypeListTbl = new String[4];
            // Index 3 is "Blank". Trace A (271) defaults to 0, "Write", and traces B to J default
            // to 3, so only A starts active.
            TraceTypeListTbl[0] = "Write";
            TraceTypeListTbl[1] = "Fix";
            TraceTypeListTbl[2] = "Calculate";
            TraceTypeListTbl[3] = "Blank";

            //保存・エクスポート

            //  Storage Mode
            TraceStorageListTbl = new String[5];
            // Storage modes, indices 0 to 4. The default of 0 is "Off".
            TraceStorageListTbl[0] = "Off";
            TraceStorageListTbl[1] = "Max Hold";
            TraceStorageListTbl[2] = "Min Hold";
            TraceStorageListTbl[3] = "Sweep Average";
            TraceStorageListTbl[4] = "Overlap";


            //保存・エクスポート

            //  Application Type
            AppTypeListTbl = new String[10];
            // Ten application types at indices 0 to 9. Parameter 322 uses a maximum of 9, and
            // index 0 means no application is active.
            AppTypeListTbl[0] = "Off";
            AppTypeListTbl[1] = "DFB-LD Test";
            AppTypeListTbl[2] = "FP-LD Test";
            AppTypeListTbl[3] = "LED Test";
            AppTypeListTbl[4] = "PMD Test";
            AppTypeListTbl[5] = "Opt. Amp Test";
            AppTypeListTbl[6] = "WDM Test";
            AppTypeListTbl[7] = "LD Test";
            AppTypeListTbl[8] = "Opt Amp (Multi) Test";
            AppTypeListTbl[9] = "WDM Filter Test";

            //  Side Mode
            LeftRightListTbl = new String[3];
            // Used for the DFB-LD side mode (325). The texts match LDSideListTbl, but it is a
            // separate array.
            LeftRightListTbl[0] = "2nd";
            LeftRightListTbl[1] = "Left";
            LeftRightListTbl[2] = "Right";

            //  FP LD
            FPLDListTbl = new String[2];
            FPLDListTbl[0] = "Peak Point";
            FPLDListTbl[1] = "All Point";

            //  Auto/Manual
            AutManListTbl = new String[2];
            AutManListTbl[0] = "Auto";
            AutManListTbl[1] = "Manual";

            //  Amp Method
            AmpMethListTbl = new String[5];
            // The default of 1 for 334 selects "Spect Div On".
            AmpMethListTbl[0] = "Spect Div Off";
            AmpMethListTbl[1] = "Spect Div On";
            AmpMethListTbl[2] = "PLZN Nulling";
            AmpMethListTbl[3] = "Pulse Method";
            AmpMethListTbl[4] = "WDM Measure";

            //  Optical Amp
            AmpWritetoListTbl = new String[3];
            // The three write targets of the single-channel amplifier test. Parameters 336 to 338
            // choose which trace each target uses.
            AmpWritetoListTbl[0] = "Pin";
            AmpWritetoListTbl[1] = "Pout";
            AmpWritetoListTbl[2] = "Pase";
            //保存・エクスポート

            //  NF Select
            NFSeleListTbl = new String[2];
            NFSeleListTbl[0] = "S-ASE";
            NFSeleListTbl[1] = "Total";

            //  ASE Fitting
            AseFitListTbl = new String[2];
            AseFitListTbl[0] = "Gauss Fit";
            AseFitListTbl[1] = "Mean";

            //  WDM
            WDMDispTypListTbl = new String[4];
            WDMDispTypListTbl[0] = "Multi Peak";
            WDMDispTypListTbl[1] = "SNR";
            WDMDispTypListTbl[2] = "Relative";
            WDMDispTypListTbl[3] = "Table";
            //保存・エクスポート

            WDMPeakTypListTbl = new String[2];
            WDMPeakTypListTbl[0] = "Peak";
            WDMPeakTypListTbl[1] = "Threshold";

            //  LD
            LDNoiseTypListTbl = new String[4];
            // The noise types end with the average of left and right. Parameters 357 and 363
            // default to 3, which selects "(L+R)/2".
            LDNoiseTypListTbl[0] = "Higher";
            LDNoiseTypListTbl[1] = "Left";
            LDNoiseTypListTbl[2] = "Right";
            LDNoiseTypListTbl[3] = "(L+R)/2";

            // Used by 362 and by the SMSR analysis (372), both with a maximum of 2.
            LDSideListTbl = new String[3];
            LDSideListTbl[0] = "2nd";
            LDSideListTbl[1] = "Left";
            LDSideListTbl[2] = "Right";

            //  Optic Amp Multi
            PoiIntegListTbl = new String[2];
            PoiIntegListTbl[0] = "Point";
            PoiIntegListTbl[1] = "Integral";

            //  Display Mode
            OAmpMultiDispModeListTbl = new String[2];
            OAmpMultiDispModeListTbl[0] = "Trace & Table";
            OAmpMultiDispModeListTbl[1] = "Table";

            //  ISS Method
            OAmpMultiMethodListTbl = new String[3];
            // Index 2 is "Off". The default of 552 is 0, which selects "IEC".
            OAmpMultiMethodListTbl[0] = "IEC";
            OAmpMultiMethodListTbl[1] = "Advanced";
            OAmpMultiMethodListTbl[2] = "Off";
            //保存・エクスポート

            //  Detection Type
            OAmpMultiDetectTypeListTbl = new String[2];
            OAmpMultiDetectTypeListTbl[0] = "Point";
            OAmpMultiDetectTypeListTbl[1] = "Area";
            //保存・エクスポート

            //  Write to
            OAmpMultiWritetoListTbl = new String[2];
            OAmpMultiWritetoListTbl[0] = "Pin";
            OAmpMultiWritetoListTbl[1] = "Pout";
            //保存・エクスポート

            //  Noise Position Mode
            OAmpMultiNoisePosListTbl = new String[3];
            // The first two entries are automatic modes and index 2 is manual. Parameter 557 uses
            // a maximum of 2.
            OAmpMultiNoisePosListTbl[0] = "Auto (Center)";
            OAmpMultiNoisePosListTbl[1] = "Auto (Res)";
            OAmpMultiNoisePosListTbl[2] = "Manual";
            //保存・エクスポート

            //  Fitting Span Mode
            FitSpanModeListTbl = new String[2];
            FitSpanModeListTbl[0] = "Auto (Center)";
            FitSpanModeListTbl[1] = "Manual";

            //  Actual
            OAmpMultiActResListTbl = new String[2];
            // The default of 565 is 1, which selects "Initial".
            OAmpMultiActResListTbl[0] = "Measured";
            OAmpMultiActResListTbl[1] = "Initial";
            //保存・エクスポート

            //  Normal/High
            NormHighListTbl = new String[2];
            NormHighListTbl[0] = "Normal";
            NormHighListTbl[1] = "High";

            //  波長
            WavelenListTbl = new String[4];
            // The power monitor wavelengths. The default of 433 is 3, which selects "1550.0nm".
            WavelenListTbl[0] = "632.8nm";
            WavelenListTbl[1] = "850.0nm";
            WavelenListTbl[2] = "1300.0nm";
            WavelenListTbl[3] = "1550.0nm";
            //エクスポート

            //  波長、周波数
            WavFreqListTbl = new String[2];
            WavFreqListTbl[0] = "Wl";
            WavFreqListTbl[1] = "Freq";

            //  Out / In
            OutInListTbl = new String[2];
            OutInListTbl[0] = "Out";
            OutInListTbl[1] = "In";
            //保存・エクスポート

            //  Card Menu
            CardMenuListTbl = new String[16];
            // Labels for the card menu. They contain "\n" line breaks, so each one is drawn on two
            // lines. Index 14 is a blank slot, and indices 7 and 15 both read "More". Parameter
            // 484 uses a maximum of 15.
            CardMenuListTbl[0] = "Wave-\nlength";
            CardMenuListTbl[1] = "Level\nScale";
            CardMenuListTbl[2] = "Res/VBW/\nAvg";
            CardMenuListTbl[3] = "Peak/Dip\nSearch";
            CardMenuListTbl[4] = "Analysis";
            CardMenuListTbl[5] = "Trace";
            CardMenuListTbl[6] = "Appli-\ncation";
            CardMenuListTbl[7] = "More\n";
            CardMenuListTbl[8] = "Measure\nMode";
            CardMenuListTbl[9] = "Cal";
            CardMenuListTbl[10] = "Marker";
            CardMenuListTbl[11] = "Zone\nMarker";
            CardMenuListTbl[12] = "Others";
            CardMenuListTbl[13] = "Config";
            CardMenuListTbl[14] = "  ";
            CardMenuListTbl[15] = "More\n";
            //保存・メニューから得る

            //  Measurement Phase
            MeasPhaseListTbl = new String[10];
            // Ten phases, indices 0 to 9. Parameter 485 defaults to 1, "Stop".
            MeasPhaseListTbl[0] = "Startup";
            MeasPhaseListTbl[1] = "Stop";
            MeasPhaseListTbl[2] = "Single";
            MeasPhaseListTbl[3] = "Repeat";
            MeasPhaseListTbl[4] = "Interval";
            MeasPhaseListTbl[5] = "Auto Measure";
            MeasPhaseListTbl[6] = "Calibration";
            MeasPhaseListTbl[7] = "Power Monitor Measurement";
            MeasPhaseListTbl[8] = "Auto Calibration";
            MeasPhaseListTbl[9] = "Stop for end";
            //メニューから得る

            //  Wavelength Calibration
            WaveCalResultListTbl = new String[4];
            // Index 0 is "Done". The wavelength calibration status parameters (508, 509) default
            // to 0.
            WaveCalResultListTbl[0] = "Done";
            WaveCalResultListTbl[1] = "Exec";
            WaveCalResultListTbl[2] = "Level Error";
            WaveCalResultListTbl[3] = "Error";

            ResCalResultListTbl = new String[4];
            // Starts with "Init", so "Done" is at index 1. This differs from the other calibration
            // result tables. Parameter 510 defaults to 1 so that it starts at "Done".
            ResCalResultListTbl[0] = "Init";
            ResCalResultListTbl[1] = "Done";
            ResCalResultListTbl[2] = "Exec";
            ResCalResultListTbl[3] = "Error";

            //  Auto Align
            AutoAlignResultListTbl = new String[4];
            AutoAlignResultListTbl[0] = "Done";
            AutoAlignResultListTbl[1] = "Exec";
            AutoAlignResultListTbl[2] = "Level Error";
            AutoAlignResultListTbl[3] = "Error";

            //  Auto Calibration
            AutoCalResultListTbl = new String[7];
            // Indices 1 and 2 are assigned out of order: index 1 is "Error" and index 2 is "Exec".
            // This differs from the tables around it, where index 1 is "Exec". Code reading
            // parameter 512 must use these positions.
            AutoCalResultListTbl[0] = "Done";
            AutoCalResultListTbl[2] = "Exec";
            AutoCalResultListTbl[1] = "Error";
            AutoCalResultListTbl[3] = "Req";
            AutoCalResultListTbl[4] = "Stop";
            AutoCalResultListTbl[5] = "Cancel";
            AutoCalResultListTbl[6] = "None";

            //  Zero Calibration
            ZeroCalResultListTbl = new String[3];
            ZeroCalResultListTbl[0] = "Done";
            ZeroCalResultListTbl[1] = "Exec";
            ZeroCalResultListTbl[2] = "Error";

            //RefreshSweepStatus
            RefreshSweepCalResultListTbl = new String[3];
            // Has the same layout as ZeroCalResultListTbl. Parameter 607 uses a maximum of 2.
            RefreshSweepCalResultListTbl[0] = "Done";
            RefreshSweepCalResultListTbl[1] = "Exec";
            RefreshSweepCalResultListTbl[2] = "Error";

            //  SwepMode
            SweepTypeListTbl = new String[3];
            SweepTypeListTbl[0] = "Single";
            SweepTypeListTbl[1] = "Repeat";
            SweepTypeListTbl[2] = "AutoMeas";


            // Ten calibration types, indices 0 to 9. This matches the maximum of 9 for 488.
            CalTypeListTbl = new String[10];
            CalTypeListTbl[0] = "Ext Wl";
            CalTypeListTbl[1] = "Int Wl";
            CalTypeListTbl[2] = "Ext Wl Wl";
            CalTypeListTbl[3] = "Init Wl";
            CalTypeListTbl[4] = "Auto Align";
            CalTypeListTbl[5] = "Init Auto Align";
            CalTypeListTbl[6] = "Res cal";
            CalTypeListTbl[7] = "Init Res cal";
            CalTypeListTbl[8] = "Auto cal";
            CalTypeListTbl[9] = "Zero Res cal";
            //  非保存・エクスポート

            //  IsChanged
            IsChangedListTbl = new String[2];
            // Index 0 means the measurement conditions agree. Parameter 489 defaults to 0.
            IsChangedListTbl[0] = "Agreement";
            IsChangedListTbl[1] = "Disagreement";
            //  保存・エクスポート

            //Normalize
            NormalizeListTbl = new String[2];
            // Index 0 is "Normalize". Parameter 160 defaults to 1, which selects "Normal".
            NormalizeListTbl[0] = "Normalize";
            NormalizeListTbl[1] = "Normal";

            //  MeasureType
            MeasureTypeListTbl = new String[3];
            MeasureTypeListTbl[0] = "Measure";
            MeasureTypeListTbl[1] = "Calibration";
            MeasureTypeListTbl[2] = "Auto Align";

            //VideoAmpOffset
            VideoAmpOffsetListTbl = new String[2];
            VideoAmpOffsetListTbl[0] = "Complete";
            VideoAmpOffsetListTbl[1] = "Executing";


            //  AutoMeasStat
            AutoMeasStat = new String[2];
            AutoMeasStat[0] = "Sweeping";
            AutoMeasStat[1] = "Measuring";
            //  非保存・エクスポート

            //  SigLevel
            SignalLevelType = new String[2];
            SignalLevelType[0] = "Point";
            SignalLevelType[1] = '\u03A3' + "Power";
            //  保存・エクスポート

            //  NoiLevel
            NoiseLevelType = new String[2];
            NoiseLevelType[0] = "Point";
            NoiseLevelType[1] = "Area";
            //  保存・エクスポート

            //  Fitting
            FittingType = new String[5];
            // Five fitting curves, so 526, 541 and 562 use a maximum of 4.
            FittingType[0] = "Linear";
            FittingType[1] = "Gauss";
            FittingType[2] = "3rd POLY";
            FittingType[3] = "4th POLY";
            FittingType[4] = "5th POLY";
            //  保存・エクスポート

            //  Area
            AreaType = new String[2];
            AreaType[0] = "Channel";
            AreaType[1] = "User Specify";
            //  保存・エクスポート

            //  WDMFDisp
            WDMFltDispTypListTbl = new String[2];
            WDMFltDispTypListTbl[0] = "Trace&Table";
            WDMFltDispTypListTbl[1] = "Table";

            //  WDMFMEAS
            WDMFltMEASItemTbl = new String[2];
            // Arrow labels for the two WDM filter measurement items, indices 0 and 1, used by 605.
            WDMFltMEASItemTbl[0] = "<-";
            WDMFltMEASItemTbl[1] = "->";

            //  WDMFHMval
            WDMFltHMesValListTbl = new String[2];
            // The horizontal unit choice for 591. Index 0 is nm.
            WDMFltHMesValListTbl[0] = "nm";
            WDMFltHMesValListTbl[1] = "THz";

            //  WDMFchan
            WDMFltChanDetectTypeListTbl = new String[3];
            WDMFltChanDetectTypeListTbl[0] = "Peak";
            WDMFltChanDetectTypeListTbl[1] = "Threshold";
            WDMFltChanDetectTypeListTbl[2] = "RMS";

            //  WDMLevel
            WDMFltLevelDetectTypeListTbl = new String[2];
            WDMFltLevelDetectTypeListTbl[0] = "Point";
            // Has the same layout as SignalLevelType, but it is a separate array.
            WDMFltLevelDetectTypeListTbl[1] = '\u03A3' + "Power";

            //  WDMFAnalytyp
            WDMFltBwAnalysTypeListTbl = new String[2];
            WDMFltBwAnalysTypeListTbl[0] = "BW";
            WDMFltBwAnalysTypeListTbl[1] = "Pass Band";
        }


        ////////////////////////////////////////////////////
        //        波長関係パラメータインスタンスの作成
        ////////////////////////////////////////////////////
        public static void CreateWaveLengthParameter(ParamBaseDoc[] array)
        {
            if (array == null)
                array = new ParamBaseDoc[608];

            // Parameters 101 to 155 come in groups of eleven: one shared entry followed by traces
            // A to J. So a trace's id is the group's first id plus 1 plus the trace index. For
            // example, Span for trace C is 112 + 1 + 2 = 115.
            array[101] = new WaveLengthDocParam(101, "Center Wavelength", true, true, IniLevel.IniLow);              //中心波長  nm
            array[102] = new WaveLengthDocParam(102, "Center Wavelength (Trace A)", true, true, IniLevel.IniLow);              //中心波長  nm (Trace A)
            array[103] = new WaveLengthDocParam(103, "Center Wavelength (Trace B)", true, true, IniLevel.IniLow);              //中心波長  nm (Trace B)
            array[104] = new WaveLengthDocParam(104, "Center Wavelength (Trace C)", true, true, IniLevel.IniLow);              //中心波長  nm (Trace C)
            array[105] = new WaveLengthDocParam(105, "Center Wavelength (Trace D)", true, true, IniLevel.IniLow);              //中心波長  nm (Trace D)
            array[106] = new WaveLengthDocParam(106, "Center Wavelength (Trace E)", true, true, IniLevel.IniLow);              //中心波長  nm (Trace E)
            array[107] = new WaveLengthDocParam(107, "Center Wavelength (Trace F)", true, true, IniLevel.IniLow);              //中心波長  nm (Trace F)
            array[108] = new WaveLengthDocParam(108, "Center Wavelength (Trace G)", true, true, IniLevel.IniLow);              //中心波長  nm (Trace G)
            array[109] = new WaveLengthDocParam(109, "Center Wavelength (Trace H)", true, true, IniLevel.IniLow);              //中心波長  nm (Trace H)
            array[110] = new WaveLengthDocParam(110, "Center Wavelength (Trace I)", true, true, IniLevel.IniLow);              //中心波長  nm (Trace I)
            array[111] = new WaveLengthDocParam(111, "Center Wavelength (Trace J)", true, true, IniLevel.IniLow);              //中心波長  nm (Trace J)
            array[112] = new WaveLengthDocParam(112, "Span Wavelength", true, true, IniLevel.IniLow);                 //スパン  nm
            array[113] = new WaveLengthDocParam(113, "Span Wavelength (Trace A)", true, true, IniLevel.IniLow);              //スパン  nm (Trace A)
            array[114] = new WaveLengthDocParam(114, "Span Wavelength (Trace B)", true, true, IniLevel.IniLow);              //スパン  nm (Trace B)
            array[115] = new WaveLengthDocParam(115, "Span Wavelength (Trace C)", true, true, IniLevel.IniLow);              //スパン  nm (Trace C)
            array[116] = new WaveLengthDocParam(116, "Span Wavelength (Trace D)", true, true, IniLevel.IniLow);              //スパン  nm (Trace D)
            array[117] = new WaveLengthDocParam(117, "Span Wavelength (Trace E)", true, true, IniLevel.IniLow);              //スパン  nm (Trace E)
            array[118] = new WaveLengthDocParam(118, "Span Wavelength (Trace F)", true, true, IniLevel.IniLow);              //スパン  nm (Trace F)
            array[119] = new WaveLengthDocParam(119, "Span Wavelength (Trace G)", true, true, IniLevel.IniLow);              //スパン  nm (Trace G)
            array[120] = new WaveLengthDocParam(120, "Span Wavelength (Trace H)", true, true, IniLevel.IniLow);              //スパン  nm (Trace H)
            array[121] = new WaveLengthDocParam(121, "Span Wavelength (Trace I)", true, true, IniLevel.IniLow);              //スパン  nm (Trace I)
            array[122] = new WaveLengthDocParam(122, "Span Wavelength (Trace J)", true, true, IniLevel.IniLow);              //スパン  nm (Trace J)
            array[123] = new WaveLengthDocParam(123, "Start Wavelength", true, true, IniLevel.IniLow);                //開始波長  nm
            array[124] = new WaveLengthDocParam(124, "Start Wavelength (Trace A)", true, true, IniLevel.IniLow);              //開始波長  nm (Trace A)
            array[125] = new WaveLengthDocParam(125, "Start Wavelength (Trace B)", true, true, IniLevel.IniLow);              //開始波長  nm (Trace B)
            array[126] = new WaveLengthDocParam(126, "Start Wavelength (Trace C)", true, true, IniLevel.IniLow);              //開始波長  nm (Trace C)
            array[127] = new WaveLengthDocParam(127, "Start Wavelength (Trace D)", true, true, IniLevel.IniLow);              //開始波長  nm (Trace D)
            array[128] = new WaveLengthDocParam(128, "Start Wavelength (Trace E)", true, true, IniLevel.IniLow);              //開始波長  nm (Trace E)
            array[129] = new WaveLengthDocParam(129, "Start Wavelength (Trace F)", true, true, IniLevel.IniLow);              //開始波長  nm (Trace F)
            array[130] = new WaveLengthDocParam(130, "Start Wavelength (Trace G)", true, true, IniLevel.IniLow);              //開始波長  nm (Trace G)
            array[131] = new WaveLengthDocParam(131, "Start Wavelength (Trace H)", true, true, IniLevel.IniLow);              //開始波長  nm (Trace H)
            array[132] = new WaveLengthDocParam(132, "Start Wavelength (Trace I)", true, true, IniLevel.IniLow);              //開始波長  nm (Trace I)
            array[133] = new WaveLengthDocParam(133, "Start Wavelength (Trace J)", true, true, IniLevel.IniLow);              //開始波長  nm (Trace J)
            array[134] = new WaveLengthDocParam(134, "Stop Wavelength", true, true, IniLevel.IniLow);                 //終了波長  nm
            array[135] = new WaveLengthDocParam(135, "Stop Wavelength (Trace A)", true, true, IniLevel.IniLow);              //終了波長  nm (Trace A)
            array[136] = new WaveLengthDocParam(136, "Stop Wavelength (Trace B)", true, true, IniLevel.IniLow);              //終了波長  nm (Trace B)
            array[137] = new WaveLengthDocParam(137, "Stop Wavelength (Trace C)", true, true, IniLevel.IniLow);              //終了波長  nm (Trace C)
            array[138] = new WaveLengthDocParam(138, "Stop Wavelength (Trace D)", true, true, IniLevel.IniLow);              //終了波長  nm (Trace D)
            array[139] = new WaveLengthDocParam(139, "Stop Wavelength (Trace E)", true, true, IniLevel.IniLow);              //終了波長  nm (Trace E)
            array[140] = new WaveLengthDocParam(140, "Stop Wavelength (Trace F)", true, true, IniLevel.IniLow);              //終了波長  nm (Trace F)
            array[141] = new WaveLengthDocParam(141, "Stop Wavelength (Trace G)", true, true, IniLevel.IniLow);              //終了波長  nm (Trace G)
            array[142] = new WaveLengthDocParam(142, "Stop Wavelength (Trace H)", true, true, IniLevel.IniLow);              //終了波長  nm (Trace H)
            array[143] = new WaveLengthDocParam(143, "Stop Wavelength (Trace I)", true, true, IniLevel.IniLow);              //終了波長  nm (Trace I)
            array[144] = new WaveLengthDocParam(144, "Stop Wavelength (Trace J)", true, true, IniLevel.IniLow);              //終了波長  nm (Trace J)
            // These are DocParamList, not WaveLengthDocParam. The matching Set calls use
            // ParameterSetList with AirVacListTbl.
            array[145] = new DocParamList(145, "Value In Air/Vacuum", true, true, IniLevel.IniLow);        //換算
            array[146] = new DocParamList(146, "Value In Air/Vacuum (Trace A)", true, true, IniLevel.IniLow);        //換算  (Trace A)
            array[147] = new DocParamList(147, "Value In Air/Vacuum (Trace B)", true, true, IniLevel.IniLow);        //換算  (Trace B)
            array[148] = new DocParamList(148, "Value In Air/Vacuum (Trace C)", true, true, IniLevel.IniLow);        //換算  (Trace C)
            array[149] = new DocParamList(149, "Value In Air/Vacuum (Trace D)", true, true, IniLevel.IniLow);        //換算  (Trace D)
            array[150] = new DocParamList(150, "Value In Air/Vacuum (Trace E)", true, true, IniLevel.IniLow);        //換算  (Trace E)
            array[151] = new DocParamList(151, "Value In Air/Vacuum (Trace F)", true, true, IniLevel.IniLow);        //換算  (Trace F)
            array[152] = new DocParamList(152, "Value In Air/Vacuum (Trace G)", true, true, IniLevel.IniLow);        //換算  (Trace G)
            array[153] = new DocParamList(153, "Value In Air/Vacuum (Trace H)", true, true, IniLevel.IniLow);        //換算  (Trace H)
            array[154] = new DocParamList(154, "Value In Air/Vacuum (Trace I)", true, true, IniLevel.IniLow);        //換算  (Trace I)
            array[155] = new DocParamList(155, "Value In Air/Vacuum (Trace J)", true, true, IniLevel.IniLow);        //換算  (Trace J)

            // These are created here but filled in SetWaveLengthParameter. The two methods must
            // both cover the same ids.
            array[484] = new DocParamList(484, "Crad Menu Item", false, false, IniLevel.IniLow);             //カードメニュー
            array[485] = new DocParamList(485, "Measurement Phase", false, true, IniLevel.IniLow);         //測定状態

            array[489] = new DocParamList(489, "IsConditionParameterChanged", false, false, IniLevel.IniLow);   //測定条件のパラメータ

        }


        ////////////////////////////////////////////////////
        //    波長関係パラメータインスタンスに値をセット
        ////////////////////////////////////////////////////
        public static void SetWaveLengthParameter(ParamBase[] array)
        {

            // The fourth number seems to be the divisor of the stored integer. Here 135000 / 100 =
            // 1350.00 nm, within a range of 600.00 to 1750.00 nm. Parameter 435 uses divisor 1
            // with the same bounds, 600 to 1750 nm, which fits this reading. Each entry of this
            // method must already exist in the array, so the wavelength Create method must run
            // first.
            array[101].ParameterSetNumVal("Center", false, 135000, 60000, 175000, 100, "nm");   //  "Center Wavelength"		中心波長
            array[102].ParameterSetNumVal("Center", false, 135000, 60000, 175000, 100, "nm");   //　"Center Wavelength(A)" 	中心波長
            array[103].ParameterSetNumVal("Center", false, 135000, 60000, 175000, 100, "nm");   //　"Center Wavelength(B)" 	中心波長
            array[104].ParameterSetNumVal("Center", false, 135000, 60000, 175000, 100, "nm");   //　"Center Wavelength(C)" 	中心波長
            array[105].ParameterSetNumVal("Center", false, 135000, 60000, 175000, 100, "nm");   //　"Center Wavelength(D)" 	中心波長
            array[106].ParameterSetNumVal("Center", false, 135000, 60000, 175000, 100, "nm");   //　"Center Wavelength(E)" 	中心波長
            array[107].ParameterSetNumVal("Center", false, 135000, 60000, 175000, 100, "nm");   //　"Center Wavelength(F)" 	中心波長
            array[108].ParameterSetNumVal("Center", false, 135000, 60000, 175000, 100, "nm");   //　"Center Wavelength(G)" 	中心波長
            array[109].ParameterSetNumVal("Center", false, 135000, 60000, 175000, 100, "nm");   //　"Center Wavelength(H)" 	中心波長
            array[110].ParameterSetNumVal("Center", false, 135000, 60000, 175000, 100, "nm");   //　"Center Wavelength(I)" 	中心波長
            array[111].ParameterSetNumVal("Center", false, 135000, 60000, 175000, 100, "nm");   //　"Center Wavelength(J)" 	中心波長
            // The span may be 0. It ranges from 0 to 1200.00 nm, and the default is 500.00 nm.
            array[112].ParameterSetNumVal("Span", false, 50000, 0, 120000, 100, "nm");   //  "Span Wavelength"		スパン
            array[113].ParameterSetNumVal("Span", false, 50000, 0, 120000, 100, "nm");   //　"SpanWavelength(A)" 	スパン
            array[114].ParameterSetNumVal("Span", false, 50000, 0, 120000, 100, "nm");   //　"SpanWavelength(B)" 	スパン
            array[115].ParameterSetNumVal("Span", false, 50000, 0, 120000, 100, "nm");   //　"SpanWavelength(C)" 	スパン
            array[116].ParameterSetNumVal("Span", false, 50000, 0, 120000, 100, "nm");   //　"SpanWavelength(D)" 	スパン
            array[117].ParameterSetNumVal("Span", false, 50000, 0, 120000, 100, "nm");   //　"SpanWavelength(E)" 	スパン
            array[118].ParameterSetNumVal("Span", false, 50000, 0, 120000, 100, "nm");   //　"SpanWavelength(F)" 	スパン
            array[119].ParameterSetNumVal("Span", false, 50000, 0, 120000, 100, "nm");   //　"SpanWavelength(G)" 	スパン
            array[120].ParameterSetNumVal("Span", false, 50000, 0, 120000, 100, "nm");   //　"SpanWavelength(H)" 	スパン
            array[121].ParameterSetNumVal("Span", false, 50000, 0, 120000, 100, "nm");   //　"SpanWavelength(I)" 	スパン
            array[122].ParameterSetNumVal("Span", false, 50000, 0, 120000, 100, "nm");   //　"SpanWavelength(J)" 	スパン
            // Start defaults to 1100.00 nm and stop to 1600.00 nm. Their midpoint is 1350 nm and
            // their difference is 500 nm, which match the center and span defaults above.
            array[123].ParameterSetNumVal("Start", false, 110000, 60000, 175000, 100, "nm");   //  "Start Wavelength"		開始波長
            array[124].ParameterSetNumVal("Start", false, 110000, 60000, 175000, 100, "nm");   //　"Start Wavelength(A)" 	開始波長
            array[125].ParameterSetNumVal("Start", false, 110000, 60000, 175000, 100, "nm");   //　"Start Wavelength(B)" 	開始波長
            array[126].ParameterSetNumVal("Start", false, 110000, 60000, 175000, 100, "nm");   //　"Start Wavelength(C)" 	開始波長
            array[127].ParameterSetNumVal("Start", false, 110000, 60000, 175000, 100, "nm");   //　"Start Wavelength(D)" 	開始波長
            array[128].ParameterSetNumVal("Start", false, 110000, 60000, 175000, 100, "nm");   //　"Start Wavelength(E)" 	開始波長
            array[129].ParameterSetNumVal("Start", false, 110000, 60000, 175000, 100, "nm");   //　"Start Wavelength(F)" 	開始波長
            array[130].ParameterSetNumVal("Start", false, 110000, 60000, 175000, 100, "nm");   //　"Start Wavelength(G)" 	開始波長
            array[131].ParameterSetNumVal("Start", false, 110000, 60000, 175000, 100, "nm");   //　"Start Wavelength(H)" 	開始波長
            array[132].ParameterSetNumVal("Start", false, 110000, 60000, 175000, 100, "nm");   //　"Start Wavelength(I)" 	開始波長
            array[133].ParameterSetNumVal("Start", false, 110000, 60000, 175000, 100, "nm");   //　"Start Wavelength(J)" 	開始波長
            // The stop maximum is 1800.00 nm, higher than the start and center maximum of 1750.00
            // nm.
            array[134].ParameterSetNumVal("Stop", false, 160000, 60000, 180000, 100, "nm");   //  "Stop Wavelength"		終了波長
            array[135].ParameterSetNumVal("Stop", false, 160000, 60000, 180000, 100, "nm");   //　"Stop Wavelength(A)" 	終了波長
            array[136].ParameterSetNumVal("Stop", false, 160000, 60000, 180000, 100, "nm");   //　"Stop Wavelength(B)" 	終了波長
            array[137].ParameterSetNumVal("Stop", false, 160000, 60000, 180000, 100, "nm");   //　"Stop Wavelength(C)" 	終了波長
            array[138].ParameterSetNumVal("Stop", false, 160000, 60000, 180000, 100, "nm");   //　"Stop Wavelength(D)" 	終了波長
            array[139].ParameterSetNumVal("Stop", false, 160000, 60000, 180000, 100, "nm");   //　"Stop Wavelength(E)" 	終了波長
            array[140].ParameterSetNumVal("Stop", false, 160000, 60000, 180000, 100, "nm");   //　"Stop Wavelength(F)" 	終了波長
            array[141].ParameterSetNumVal("Stop", false, 160000, 60000, 180000, 100, "nm");   //　"Stop Wavelength(G)" 	終了波長
            array[142].ParameterSetNumVal("Stop", false, 160000, 60000, 180000, 100, "nm");   //　"Stop Wavelength(H)" 	終了波長
            array[143].ParameterSetNumVal("Stop", false, 160000, 60000, 180000, 100, "nm");   //　"Stop Wavelength(I)" 	終了波長
            array[144].ParameterSetNumVal("Stop", false, 160000, 60000, 180000, 100, "nm");   //　"Stop Wavelength(J)" 	終了波長
            // A default of 1 selects "Vacuum" in AirVacListTbl.
            array[145].ParameterSetList("Value in ", false, 1, 0, 1, AirVacListTbl); //  "Air/Vacuum"			換算[]
            array[146].ParameterSetList("Value in ", false, 1, 0, 1, AirVacListTbl); //　"Air/Vacuum(A)" 			換算[](Trace A)
            array[147].ParameterSetList("Value in ", false, 1, 0, 1, AirVacListTbl); //　"Air/Vacuum(B)" 			換算[](Trace B)
            array[148].ParameterSetList("Value in ", false, 1, 0, 1, AirVacListTbl); //　"Air/Vacuum(C)" 			換算[](Trace C)
            array[149].ParameterSetList("Value in ", false, 1, 0, 1, AirVacListTbl); //　"Air/Vacuum(D)" 			換算[](Trace D)
            array[150].ParameterSetList("Value in ", false, 1, 0, 1, AirVacListTbl); //　"Air/Vacuum(E)" 			換算[](Trace E)
            array[151].ParameterSetList("Value in ", false, 1, 0, 1, AirVacListTbl); //　"Air/Vacuum(F)" 			換算[](Trace F)
            array[152].ParameterSetList("Value in ", false, 1, 0, 1, AirVacListTbl); //　"Air/Vacuum(G)" 			換算[](Trace G)
            array[153].ParameterSetList("Value in ", false, 1, 0, 1, AirVacListTbl); //　"Air/Vacuum(H)" 			換算[](Trace H)
            array[154].ParameterSetList("Value in ", false, 1, 0, 1, AirVacListTbl); //　"Air/Vacuum(I)" 			換算[](Trace I)
            array[155].ParameterSetList("Value in ", false, 1, 0, 1, AirVacListTbl); //　"Air/Vacuum(J)" 			換算[](Trace J)

            // The maximum of 15 must stay equal to CardMenuListTbl length minus 1.
            array[484].ParameterSetList("Crad Menu Item",
                                 false, 0, 0, 15, CardMenuListTbl);   //  "Card Menu Item"         カードメニュー
            array[485].ParameterSetList("Measurement Phase",
                                 false, 1, 0, 9, MeasPhaseListTbl);   //  "Measurement Phase"       測定状態

            array[489].ParameterSetList("IsConditionParameterChanged",
                                 false, 0, 0, 1, IsChangedListTbl);   //  "IsConditionParameterChanged"       測定条件のパラメータ


        }


        ////////////////////////////////////////////////////
        //       Log.Lin.関係パラメータインスタンス作成
        ////////////////////////////////////////////////////
        public static void CreateLevelScaleParameter(ParamBaseDoc[] array)
        {
            if (array == null)
                array = new ParamBaseDoc[608];

            // Parameter 164 is created here as DocParamLinLevel. CreateMarkerParameter passes
            // array[164] into the Level Marker objects 456 and 462. That only works if this method
            // has already run on the same array.
            array[156] = new DocParamNum(156, "Log (/div) Level Scale Absolute", true, true, IniLevel.IniLow);              //Log/div Level scale 絶対値  dB
            array[157] = new DocParamNum(157, "Log (/div) Level Scale Relative", true, true, IniLevel.IniLow);              //Log/div Level scale 相対値  dB
            array[158] = new DocParamNum(158, "Log (/div) Level Scale Normalize", true, true, IniLevel.IniLow);              //Log/div Level scale 規格値  dB
            array[159] = new DocParamList(159, "Scale Level Unit", true, true, IniLevel.IniLow);      //Log.Lin
            array[160] = new DocParamList(160, "Scale Log Level Normalize", true, true, IniLevel.IniLow);      //Graph表示モード
            array[161] = new DocParamNum(161, "Reference Level Scale (Absolute)", true, true, IniLevel.IniLow);              //Log.ref. Level scale 絶対値  dBm
            array[162] = new DocParamNum(162, "Reference Level Scale (Relative)", true, true, IniLevel.IniLow);              //Log.ref. Level scale 相対値  dB
            array[163] = new DocParamNum(163, "Reference Level Scale (Normalize)", true, true, IniLevel.IniLow);              //Log.ref. Level scale 規格値  dB
            array[164] = new DocParamLinLevel(164, "Linear Level Scale (Absolute)", true, true, IniLevel.IniLow);    //Linear Level scale 絶対値  W
            array[165] = new DocParamNum(165, "Linear Level Scale (Relative)", true, true, IniLevel.IniLow);              //Linear Level Scale 相対値  %
            array[166] = new DocParamNum(166, "Linear Level Scale (Normalize)", true, true, IniLevel.IniLow);              //Linear Level Scale 規格値  %
            array[167] = new DocParamList(167, "Optical Attenueter", true, true, IniLevel.IniLow);        //Opt.Att
            array[168] = new DocParamList(168, "Optical Attenueter (Trace A)", true, true, IniLevel.IniLow);        //Opt.Att (Trace A)
            array[169] = new DocParamList(169, "Optical Attenueter (Trace B)", true, true, IniLevel.IniLow);        //Opt.Att (Trace B)
            array[170] = new DocParamList(170, "Optical Attenueter (Trace C)", true, true, IniLevel.IniLow);        //Opt.Att (Trace C)
            array[171] = new DocParamList(171, "Optical Attenueter (Trace D)", true, true, IniLevel.IniLow);        //Opt.Att (Trace D)
            array[172] = new DocParamList(172, "Optical Attenueter (Trace E)", true, true, IniLevel.IniLow);        //Opt.Att (Trace E)
            array[173] = new DocParamList(173, "Optical Attenueter (Trace F)", true, true, IniLevel.IniLow);        //Opt.Att (Trace F)
            array[174] = new DocParamList(174, "Optical Attenueter (Trace G)", true, true, IniLevel.IniLow);        //Opt.Att (Trace G)
            array[175] = new DocParamList(175, "Optical Attenueter (Trace H)", true, true, IniLevel.IniLow);        //Opt.Att (Trace H)
            array[176] = new DocParamList(176, "Optical Attenueter (Trace I)", true, true, IniLevel.IniLow);        //Opt.Att (Trace I)
            array[177] = new DocParamList(177, "Optical Attenueter (Trace J)", true, true, IniLevel.IniLow);        //Opt.Att (Trace J)
        }


        ////////////////////////////////////////////////////
        //     Log.Lin.関係パラメータインスタンスに値をセット
        ////////////////////////////////////////////////////
        public static void SetLevelScaleParameter(ParamBase[] array)
        {

            // Log per division defaults to 100 / 10 = 10.0 dB. The absolute scale tops out at 10.0
            // dB and the relative and normalize scales at 20.0 dB.
            array[156].ParameterSetNumVal("Log (/div)", true, 100, 1, 100, 10, "dB");     //  "Level Scale Absolute"                   Log/div Level scale 絶対値

            array[157].ParameterSetNumVal("Log (/div)", true, 100, 1, 200, 10, "dB");     //  "Level Scale Relative"                   Log/div Level scale 相対値

            array[158].ParameterSetNumVal("Log (/div)", true, 100, 1, 200, 10, "dB");     //  "Level Scale Normalize"                  Log/div Level scale 規格値

            array[159].ParameterSetList("Log", false, 0, 0, 1, LogLinListTbl);          //  "SetLevel Unit"                         Log.Lin

            array[160].ParameterSetList("Graph", false, 1, 0, 1, NormalizeListTbl);      //  "SetLevel Log Normalize"                         規格値

            // The reference level defaults to 200 / 10 = 20.0 dBm, within -90.0 to 30.0 dBm. The
            // relative and normalize references span -100.0 to 100.0 dB.
            array[161].ParameterSetNumVal("Ref Level", false, 200, -900, 300, 10, "dBm");     //  "Reference Level Scale Absolute"         Log.ref. Level scale 絶対値

            array[162].ParameterSetNumVal("Ref Level", false, 0, -1000, 1000, 10, "dB");     //  "Reference Level Scale Relative"         Log.ref. Level scale 相対値

            array[163].ParameterSetNumVal("Ref Level", false, 0, -1000, 1000, 10, "dB");     //  "Reference Level Scale Normalize"        Log.ref. Level scale 規格値

            array[164].ParameterSetNumVal("Linear Level", false, 1000000000000, 10, 10000000000000, 10000000000000, "W");     //  "Linear Level Scale Absolute"            Linear Level scale 絶対値

            // The linear relative and normalize levels default to 1000 / 10 = 100.0 %, within 1.0
            // to 200.0 %.
            array[165].ParameterSetNumVal("Linear Level", false, 1000, 10, 2000, 10, "%");     //  "Linear Level Scale Relative"            Linear Level scale 相対値

            array[166].ParameterSetNumVal("Linear Level", false, 1000, 10, 2000, 10, "%");    //  "Linear Level Scale Normalize"           Linear Level scale 規格値

            array[167].ParameterSetList("Opt. Att", false, 1, 0, 1, OnOffList);    //         減衰

            array[168].ParameterSetList("Opt. Att", false, 1, 0, 1, OnOffList);    //  "OpticalAttenueter (TraceA)"            減衰 (Trace A)

            array[169].ParameterSetList("Opt. Att", false, 1, 0, 1, OnOffList);    //  "OpticalAttenueter (TraceB)"            減衰 (Trace B)

            array[170].ParameterSetList("Opt. Att", false, 1, 0, 1, OnOffList);   //  "OpticalAttenueter (TraceC)"            減衰 (Trace C)

            array[171].ParameterSetList("Opt. Att", false, 1, 0, 1, OnOffList);    // "OpticalAttenueter (TraceD)"            減衰 (Trace D)

            array[172].ParameterSetList("Opt. Att", false, 1, 0, 1, OnOffList);   //  "OpticalAttenueter (TraceE)"            減衰 (Trace E)

            array[173].ParameterSetList("Opt. Att", false, 1, 0, 1, OnOffList);   //  "OpticalAttenueter (TraceF)"            減衰 (Trace F)

            array[174].ParameterSetList("Opt. Att", false, 1, 0, 1, OnOffList);   //  "OpticalAttenueter (TraceG)"            減衰 (Trace G)

            array[175].ParameterSetList("Opt. Att", false, 1, 0, 1, OnOffList);   //  "OpticalAttenueter (TraceH)"            減衰 (Trace H)

            array[176].ParameterSetList("Opt. Att", false, 1, 0, 1, OnOffList);   //  "OpticalAttenueter (TraceI)"            減衰 (Trace I)

            array[177].ParameterSetList("Opt. Att", false, 1, 0, 1, OnOffList);   //  "OpticalAttenueter (TraceJ)"            減衰 (Trace J)

        }


        ////////////////////////////////////////////////////
        //        Res.VBW.Avg関係パラメータインスタンス作成
        ////////////////////////////////////////////////////
        public static void CreateResVBWAvgParameter(ParamBaseDoc[] array)
        {
            if (array == null)
                array = new ParamBaseDoc[608];

            // Parameters 178 to 266 continue in groups of eleven, a shared entry followed by
            // traces A to J. The exception is 189, a single Actual Resolution switch before the
            // group 190 to 200.
            array[178] = new DocParamList(178, "Resolution", true, true, IniLevel.IniLow);        //分解能  nm
            array[179] = new DocParamList(179, "Resolution (Trace A)", true, true, IniLevel.IniLow);        //分解能  (Trace A)  nm
            array[180] = new DocParamList(180, "Resolution (Trace B)", true, true, IniLevel.IniLow);         //分解能  (Trace B)  nm
            array[181] = new DocParamList(181, "Resolution (Trace C)", true, true, IniLevel.IniLow);         //分解能  (Trace C)  nm
            array[182] = new DocParamList(182, "Resolution (Trace D)", true, true, IniLevel.IniLow);       //分解能  (Trace D)  nm
            array[183] = new DocParamList(183, "Resolution (Trace E)", true, true, IniLevel.IniLow);       //分解能  (Trace E)  nm
            array[184] = new DocParamList(184, "Resolution (Trace F)", true, true, IniLevel.IniLow);       //分解能  (Trace F)  nm
            array[185] = new DocParamList(185, "Resolution (Trace G)", true, true, IniLevel.IniLow);       //分解能  (Trace G)  nm
            array[186] = new DocParamList(186, "Resolution (Trace H)", true, true, IniLevel.IniLow);       //分解能  (Trace H)  nm
            array[187] = new DocParamList(187, "Resolution (Trace I)", true, true, IniLevel.IniLow);       //分解能  (Trace I)  nm
            array[188] = new DocParamList(188, "Resolution (Trace J)", true, true, IniLevel.IniLow);       //分解能  (Trace J)  nm
            array[189] = new DocParamList(189, "Actual Resolution On/Off", true, true, IniLevel.IniLow);        //実分解能 On/Off
            array[190] = new WaveLengthDocParam(190, "Actual Resolution", true, true, IniLevel.IniLow);    //実分解能  nm
            array[191] = new WaveLengthDocParam(191, "Actual Resolution (Trace A)", true, true, IniLevel.IniLow);   //実分解能  (Trace A)  nm
            array[192] = new WaveLengthDocParam(192, "Actual Resolution (Trace B)", true, true, IniLevel.IniLow);   //実分解能  (Trace B)  nm
            array[193] = new WaveLengthDocParam(193, "Actual Resolution (Trace C)", true, true, IniLevel.IniLow);   //実分解能  (Trace C)  nm
            array[194] = new WaveLengthDocParam(194, "Actual Resolution (Trace D)", true, true, IniLevel.IniLow);   //実分解能  (Trace D)  nm
            array[195] = new WaveLengthDocParam(195, "Actual Resolution (Trace E)", true, true, IniLevel.IniLow);   //実分解能  (Trace E)  nm
            array[196] = new WaveLengthDocParam(196, "Actual Resolution (Trace F)", true, true, IniLevel.IniLow);   //実分解能  (Trace F)  nm
            array[197] = new WaveLengthDocParam(197, "Actual Resolution (Trace G)", true, true, IniLevel.IniLow);   //実分解能  (Trace G)  nm
            array[198] = new WaveLengthDocParam(198, "Actual Resolution (Trace H)", true, true, IniLevel.IniLow);   //実分解能  (Trace H)  nm
            array[199] = new WaveLengthDocParam(199, "Actual Resolution (Trace I)", true, true, IniLevel.IniLow);   //実分解能  (Trace I)  nm
            array[200] = new WaveLengthDocParam(200, "Actual Resolution (Trace J)", true, true, IniLevel.IniLow);   //実分解能  (Trace J)  nm
            array[201] = new DocParamList(201, "VBW", true, true, IniLevel.IniLow);   //VBW  Hz
            array[202] = new DocParamList(202, "VBW (Trace A)", true, true, IniLevel.IniLow);   //VBW  (Trace A)  Hz
            array[203] = new DocParamList(203, "VBW (Trace B)", true, true, IniLevel.IniLow);   //VBW  (Trace B)  Hz
            array[204] = new DocParamList(204, "VBW (Trace C)", true, true, IniLevel.IniLow);   //VBW  (Trace C)  Hz
            array[205] = new DocParamList(205, "VBW (Trace D)", true, true, IniLevel.IniLow);  //VBW  (Trace D)  Hz
            array[206] = new DocParamList(206, "VBW (Trace E)", true, true, IniLevel.IniLow);  //VBW  (Trace E)  Hz
            array[207] = new DocParamList(207, "VBW (Trace F)", true, true, IniLevel.IniLow);  //VBW  (Trace F)  Hz
            array[208] = new DocParamList(208, "VBW (Trace G)", true, true, IniLevel.IniLow);  //VBW  (Trace G)  Hz
            array[209] = new DocParamList(209, "VBW (Trace H)", true, true, IniLevel.IniLow);  //VBW  (Trace H)  Hz
            array[210] = new DocParamList(210, "VBW (Trace I)", true, true, IniLevel.IniLow);  //VBW  (Trace I)  Hz
            array[211] = new DocParamList(211, "VBW (Trace J)", true, true, IniLevel.IniLow);  //VBW  (Trace J)  Hz
            array[212] = new DocParamList(212, "Point Average On/Off", true, true, IniLevel.IniLow);   //点Ave. On/Off
            array[213] = new DocParamList(213, "Point Average On/Off (Trace A)", true, true, IniLevel.IniLow);   //点Ave. On/Off  (Trace A)
            array[214] = new DocParamList(214, "Point Average On/Off (Trace B)", true, true, IniLevel.IniLow);   //点Ave. On/Off  (Trace B)
            array[215] = new DocParamList(215, "Point Average On/Off (Trace C)", true, true, IniLevel.IniLow);   //点Ave. On/Off  (Trace C)
            array[216] = new DocParamList(216, "Point Average On/Off (Trace D)", true, true, IniLevel.IniLow);   //点Ave. On/Off  (Trace D)
            array[217] = new DocParamList(217, "Point Average On/Off (Trace E)", true, true, IniLevel.IniLow);   //点Ave. On/Off  (Trace E)
            array[218] = new DocParamList(218, "Point Average On/Off (Trace F)", true, true, IniLevel.IniLow);   //点Ave. On/Off  (Trace F)
            array[219] = new DocParamList(219, "Point Average On/Off (Trace G)", true, true, IniLevel.IniLow);   //点Ave. On/Off  (Trace G)
            array[220] = new DocParamList(220, "Point Average On/Off (Trace H)", true, true, IniLevel.IniLow);   //点Ave. On/Off  (Trace H)
            array[221] = new DocParamList(221, "Point Average On/Off (Trace I)", true, true, IniLevel.IniLow);   //点Ave. On/Off  (Trace I)
            array[222] = new DocParamList(222, "Point Average On/Off (Trace J)", true, true, IniLevel.IniLow);   //点Ave. On/Off  (Trace J)
            array[223] = new DocParamNum(223, "Point Average", true, true, IniLevel.IniLow);      //点Ave.
            array[224] = new DocParamNum(224, "Point Average (Trace A)", true, true, IniLevel.IniLow);      //点Ave.  (Trace A)
            array[225] = new DocParamNum(225, "Point Average (Trace B)", true, true, IniLevel.IniLow);      //点Ave.  (Trace B)
            array[226] = new DocParamNum(226, "Point Average (Trace C)", true, true, IniLevel.IniLow);      //点Ave.  (Trace C)
            array[227] = new DocParamNum(227, "Point Average (Trace D)", true, true, IniLevel.IniLow);      //点Ave.  (Trace D)
            array[228] = new DocParamNum(228, "Point Average (Trace E)", true, true, IniLevel.IniLow);      //点Ave.  (Trace E)
            array[229] = new DocParamNum(229, "Point Average (Trace F)", true, true, IniLevel.IniLow);      //点Ave.  (Trace F)
            array[230] = new DocParamNum(230, "Point Average (Trace G)", true, true, IniLevel.IniLow);      //点Ave.  (Trace G)
            array[231] = new DocParamNum(231, "Point Average (Trace H)", true, true, IniLevel.IniLow);      //点Ave.  (Trace H)
            array[232] = new DocParamNum(232, "Point Average (Trace I)", true, true, IniLevel.IniLow);      //点Ave.  (Trace I)
            array[233] = new DocParamNum(233, "Point Average (Trace J)", true, true, IniLevel.IniLow);      //点Ave.  (Trace J)
            array[234] = new DocParamNum(234, "Sweep Average", true, true, IniLevel.IniLow);      //スイープ数
            array[235] = new DocParamNum(235, "Sweep Average (Trace A)", true, true, IniLevel.IniLow);       //スイープ数  (Trace A)
            array[236] = new DocParamNum(236, "Sweep Average (Trace B)", true, true, IniLevel.IniLow);      //スイープ数  (Trace B)
            array[237] = new DocParamNum(237, "Sweep Average (Trace C)", true, true, IniLevel.IniLow);      //スイープ数  (Trace C)
            array[238] = new DocParamNum(238, "Sweep Average (Trace D)", true, true, IniLevel.IniLow);      //スイープ数  (Trace D)
            array[239] = new DocParamNum(239, "Sweep Average (Trace E)", true, true, IniLevel.IniLow);      //スイープ数  (Trace E)
            array[240] = new DocParamNum(240, "Sweep Average (Trace F)", true, true, IniLevel.IniLow);      //スイープ数  (Trace F)
            array[241] = new DocParamNum(241, "Sweep Average (Trace G)", true, true, IniLevel.IniLow);      //スイープ数  (Trace G)
            array[242] = new DocParamNum(242, "Sweep Average (Trace H)", true, true, IniLevel.IniLow);      //スイープ数  (Trace H)
            array[243] = new DocParamNum(243, "Sweep Average (Trace I)", true, true, IniLevel.IniLow);      //スイープ数  (Trace I)
            array[244] = new DocParamNum(244, "Sweep Average (Trace J)", true, true, IniLevel.IniLow);      //スイープ数  (Trace J)
            array[245] = new DocParamList(245, "Smooth", true, true, IniLevel.IniLow);    //スムージング
            array[246] = new DocParamList(246, "Smooth (Trace A)", true, true, IniLevel.IniLow);    //スムージング  (Trace A)
            array[247] = new DocParamList(247, "Smooth (Trace B)", true, true, IniLevel.IniLow);    //スムージング  (Trace B)
            array[248] = new DocParamList(248, "Smooth (Trace C)", true, true, IniLevel.IniLow);    //スムージング  (Trace C)
            array[249] = new DocParamList(249, "Smooth (Trace D)", true, true, IniLevel.IniLow);    //スムージング  (Trace D)
            array[250] = new DocParamList(250, "Smooth (Trace E)", true, true, IniLevel.IniLow);    //スムージング  (Trace E)
            array[251] = new DocParamList(251, "Smooth (Trace F)", true, true, IniLevel.IniLow);    //スムージング  (Trace F)
            array[252] = new DocParamList(252, "Smooth (Trace G)", true, true, IniLevel.IniLow);    //スムージング  (Trace G)
            array[253] = new DocParamList(253, "Smooth (Trace H)", true, true, IniLevel.IniLow);    //スムージング  (Trace H)
            array[254] = new DocParamList(254, "Smooth (Trace I)", true, true, IniLevel.IniLow);    //スムージング  (Trace I)
            array[255] = new DocParamList(255, "Smooth (Trace J)", true, true, IniLevel.IniLow);    //スムージング  (Trace J)
            array[256] = new DocParamList(256, "Sampling Points", true, true, IniLevel.IniLow);     //サンプリングポイント
            array[257] = new DocParamList(257, "Sampling Points (Trace A)", true, true, IniLevel.IniLow);   //サンプリングポイント  (Trace A)
            array[258] = new DocParamList(258, "Sampling Points (Trace B)", true, true, IniLevel.IniLow);   //サンプリングポイント  (Trace B)
            array[259] = new DocParamList(259, "Sampling Points (Trace C)", true, true, IniLevel.IniLow);   //サンプリングポイント  (Trace C)
            array[260] = new DocParamList(260, "Sampling Points (Trace D)", true, true, IniLevel.IniLow);   //サンプリングポイント  (Trace D)
            array[261] = new DocParamList(261, "Sampling Points (Trace E)", true, true, IniLevel.IniLow);   //サンプリングポイント  (Trace E)
            array[262] = new DocParamList(262, "Sampling Points (Trace F)", true, true, IniLevel.IniLow);   //サンプリングポイント  (Trace F)
            array[263] = new DocParamList(263, "Sampling Points (Trace G)", true, true, IniLevel.IniLow);   //サンプリングポイント  (Trace G)
            array[264] = new DocParamList(264, "Sampling Points (Trace H)", true, true, IniLevel.IniLow);   //サンプリングポイント  (Trace H)
            array[265] = new DocParamList(265, "Sampling Points (Trace I)", true, true, IniLevel.IniLow);   //サンプリングポイント  (Trace I)
            array[266] = new DocParamList(266, "Sampling Points (Trace J)", true, true, IniLevel.IniLow);   //サンプリングポイント  (Trace J)

            // The Sweep Average result entries (496 to 506) pass false as the fourth argument,
            // while the settings 234 to 244 pass true.
            array[496] = new DocParamNum(496, "Sweep Average (Result)", true, false, IniLevel.IniLow);    //トレースの平均化ポイント数
            array[497] = new DocParamNum(497, "Sweep Average (Result) (Trace A)", true, false, IniLevel.IniLow);    //トレースの平均化ポイント数 (Trace A)
            array[498] = new DocParamNum(498, "Sweep Average (Result) (Trace B)", true, false, IniLevel.IniLow);    //トレースの平均化ポイント数 (Trace B)
            array[499] = new DocParamNum(499, "Sweep Average (Result) (Trace C)", true, false, IniLevel.IniLow);    //トレースの平均化ポイント数 (Trace C)
            array[500] = new DocParamNum(500, "Sweep Average (Result) (Trace D)", true, false, IniLevel.IniLow);    //トレースの平均化ポイント数 (Trace D)
            array[501] = new DocParamNum(501, "Sweep Average (Result) (Trace E)", true, false, IniLevel.IniLow);    //トレースの平均化ポイント数 (Trace E)
            array[502] = new DocParamNum(502, "Sweep Average (Result) (Trace F)", true, false, IniLevel.IniLow);    //トレースの平均化ポイント数 (Trace F)
            array[503] = new DocParamNum(503, "Sweep Average (Result) (Trace G)", true, false, IniLevel.IniLow);    //トレースの平均化ポイント数 (Trace G)
            array[504] = new DocParamNum(504, "Sweep Average (Result) (Trace H)", true, false, IniLevel.IniLow);    //トレースの平均化ポイント数 (Trace H)
            array[505] = new DocParamNum(505, "Sweep Average (Result) (Trace I)", true, false, IniLevel.IniLow);    //トレースの平均化ポイント数 (Trace I)
            array[506] = new DocParamNum(506, "Sweep Average (Result) (Trace J)", true, false, IniLevel.IniLow);    //トレースの平均化ポイント数 (Trace J)
            array[507] = new DocParamNum(507, "Sweep Time", false, false, IniLevel.IniLow);   //スイープタイム

            array[517] = new DocParamList(517, "Video Amp Offset (Result)", false, false, IniLevel.IniLow);   //減衰(最終)

            array[520] = new DocParamList(520, "Uncal Status", false, false, IniLevel.IniLow);    //誤差補正無効
        }


        ////////////////////////////////////////////////////
        //    Res.VBW.Avg関係パラメータインスタンスに値をセット
        ////////////////////////////////////////////////////
        public static void SetResVBWAvgParameter(Platform platform, ParamBase[] array)
        {
            // The choice of resolution table depends on the installed multi-mode fiber interface
            // option. With the option installed, only the five coarsest resolutions are offered.
            if (!OSACommonDef.GetOptionStatus(platform, OSAOption.MModeFiberInterface))    // Ｍ／Ｍファイバ・インターフェース ﾏﾙﾁ･ﾓｰﾄﾞ･ﾌｧｲﾊﾞ･ｲﾝﾀﾃﾞｨｽ(2.5ｲﾝﾁ)
            {
                //ResListTbl の設定
                array[178].ParameterSetList("Res", false, 0, 0, 6, ResListTbl);     //  "Resolution"                の内容設定
                // The maximum of 6 must equal ResListTbl length minus 1.
                array[179].ParameterSetList("Res", false, 0, 0, 6, ResListTbl);     //　"Resolution(TraceA)" 				の内容設定
                array[180].ParameterSetList("Res", false, 0, 0, 6, ResListTbl);     //　"Resolution(TraceB)" 				の内容設定
                array[181].ParameterSetList("Res", false, 0, 0, 6, ResListTbl);     //　"Resolution(TraceC)" 				の内容設定
                array[182].ParameterSetList("Res", false, 0, 0, 6, ResListTbl);     //　"Resolution(TraceD)" 				の内容設定
                array[183].ParameterSetList("Res", false, 0, 0, 6, ResListTbl);     //　"Resolution(TraceE)" 				の内容設定
                array[184].ParameterSetList("Res", false, 0, 0, 6, ResListTbl);     //　"Resolution(TraceF)" 				の内容設定
                array[185].ParameterSetList("Res", false, 0, 0, 6, ResListTbl);     //　"Resolution(TraceG)" 				の内容設定
                array[186].ParameterSetList("Res", false, 0, 0, 6, ResListTbl);     //　"Resolution(TraceH)" 				の内容設定
                array[187].ParameterSetList("Res", false, 0, 0, 6, ResListTbl);     //　"Resolution(TraceI)" 				の内容設定
                array[188].ParameterSetList("Res", false, 0, 0, 6, ResListTbl);     //　"Resolution(TraceJ)" 				の内容設定
            }
            else
            {
                //ResListTbl2 の設定
                array[178].ParameterSetList("Res", false, 0, 0, 4, ResListTbl2);     //  "Resolution2"                の内容設定
                // The maximum of 4 must equal ResListTbl2 length minus 1.
                array[179].ParameterSetList("Res", false, 0, 0, 4, ResListTbl2);     //　"Resolution2(TraceA)" 				の内容設定
                array[180].ParameterSetList("Res", false, 0, 0, 4, ResListTbl2);     //　"Resolution2(TraceB)" 				の内容設定
                array[181].ParameterSetList("Res", false, 0, 0, 4, ResListTbl2);     //　"Resolution2(TraceC)" 				の内容設定
                array[182].ParameterSetList("Res", false, 0, 0, 4, ResListTbl2);     //　"Resolution2(TraceD)" 				の内容設定
                array[183].ParameterSetList("Res", false, 0, 0, 4, ResListTbl2);     //　"Resolution2(TraceE)" 				の内容設定
                array[184].ParameterSetList("Res", false, 0, 0, 4, ResListTbl2);     //　"Resolution2(TraceF)" 				の内容設定
                array[185].ParameterSetList("Res", false, 0, 0, 4, ResListTbl2);     //　"Resolution2(TraceG)" 				の内容設定
                array[186].ParameterSetList("Res", false, 0, 0, 4, ResListTbl2);     //　"Resolution2(TraceH)" 				の内容設定
                array[187].ParameterSetList("Res", false, 0, 0, 4, ResListTbl2);     //　"Resolution2(TraceI)" 				の内容設定
                array[188].ParameterSetList("Res", false, 0, 0, 4, ResListTbl2);     //　"Resolution2(TraceJ)" 				の内容設定
            }
            array[189].ParameterSetList("Act-Res", false, 1, 0, 1, OnOffList);  //  "Actual Resolution On/Off"        Calculate On/Off

            // Actual resolution uses divisor 1000: the default is 100 / 1000 = 0.100 nm, and the
            // range goes up to 9.999 nm.
            array[190].ParameterSetNumVal("Act-Res", false, 100, 0, 9999, 1000, "nm");       //  "Act. Resolution"         dBm/nm
            array[191].ParameterSetNumVal("Act-Res", false, 100, 0, 9999, 1000, "nm");       //　"Act.Resolution(TraceA)"         dBm/nm(TraceA)
            array[192].ParameterSetNumVal("Act-Res", false, 100, 0, 9999, 1000, "nm");       //　"Act.Resolution(TraceB)"         dBm/nm(TraceB)
            array[193].ParameterSetNumVal("Act-Res", false, 100, 0, 9999, 1000, "nm");       //　"Act.Resolution(TraceC)"         dBm/nm(TraceC)
            array[194].ParameterSetNumVal("Act-Res", false, 100, 0, 9999, 1000, "nm");       //　"Act.Resolution(TraceD)"         dBm/nm(TraceD)
            array[195].ParameterSetNumVal("Act-Res", false, 100, 0, 9999, 1000, "nm");       //　"Act.Resolution(TraceE)"         dBm/nm(TraceE)
            array[196].ParameterSetNumVal("Act-Res", false, 100, 0, 9999, 1000, "nm");       //　"Act.Resolution(TraceF)"         dBm/nm(TraceF)
            array[197].ParameterSetNumVal("Act-Res", false, 100, 0, 9999, 1000, "nm");       //　"Act.Resolution(TraceG)"         dBm/nm(TraceG)
            array[198].ParameterSetNumVal("Act-Res", false, 100, 0, 9999, 1000, "nm");       //　"Act.Resolution(TraceH)"         dBm/nm(TraceH)
            array[199].ParameterSetNumVal("Act-Res", false, 100, 0, 9999, 1000, "nm");       //　"Act.Resolution(TraceI)"         dBm/nm(TraceI)
            array[200].ParameterSetNumVal("Act-Res", false, 100, 0, 9999, 1000, "nm");       //　"Act.Resolution(TraceJ)"         dBm/nm(TraceJ)

            // A default of 3 selects "1kHz". The maximum of 9 covers every entry of VBWListTbl.
            array[201].ParameterSetList("VBW", false, 3, 0, 9, VBWListTbl);      //  "VBW"                     VBW
            array[202].ParameterSetList("VBW", false, 3, 0, 9, VBWListTbl);      //　"VBW(TraceA)" 							VBW  (Trace A)
            array[203].ParameterSetList("VBW", false, 3, 0, 9, VBWListTbl);      //　"VBW(TraceB)" 							VBW  (Trace B)
            array[204].ParameterSetList("VBW", false, 3, 0, 9, VBWListTbl);      //　"VBW(TraceC)" 							VBW  (Trace C)
            array[205].ParameterSetList("VBW", false, 3, 0, 9, VBWListTbl);      //　"VBW(TraceD)" 							VBW  (Trace D)
            array[206].ParameterSetList("VBW", false, 3, 0, 9, VBWListTbl);      //　"VBW(TraceE)" 							VBW  (Trace E)
            array[207].ParameterSetList("VBW", false, 3, 0, 9, VBWListTbl);      //　"VBW(TraceF)" 							VBW  (Trace F)
            array[208].ParameterSetList("VBW", false, 3, 0, 9, VBWListTbl);      //　"VBW(TraceG)" 							VBW  (Trace G)
            array[209].ParameterSetList("VBW", false, 3, 0, 9, VBWListTbl);      //　"VBW(TraceH)" 							VBW  (Trace H)
            array[210].ParameterSetList("VBW", false, 3, 0, 9, VBWListTbl);      //　"VBW(TraceI)" 							VBW  (Trace I)
            array[211].ParameterSetList("VBW", false, 3, 0, 9, VBWListTbl);      //　"VBW(TraceJ)" 							VBW  (Trace J)
            array[212].ParameterSetList("Point Average",
                                 false, 1, 0, 1, OnOffList);
            array[213].ParameterSetList("Point Average",
                                false, 1, 0, 1, OnOffList);
            array[214].ParameterSetList("Point Average",
                                false, 1, 0, 1, OnOffList);
            array[215].ParameterSetList("Point Average",
                                false, 1, 0, 1, OnOffList);
            array[216].ParameterSetList("Point Average",
                                false, 1, 0, 1, OnOffList);
            array[217].ParameterSetList("Point Average",
                                false, 1, 0, 1, OnOffList);
            array[218].ParameterSetList("Point Average",
                                false, 1, 0, 1, OnOffList);
            array[219].ParameterSetList("Point Average",
                                false, 1, 0, 1, OnOffList);
            array[220].ParameterSetList("Point Average",
                                false, 1, 0, 1, OnOffList);
            array[221].ParameterSetList("Point Average",
                                false, 1, 0, 1, OnOffList);
            array[222].ParameterSetList("Point Average",
                                false, 1, 0, 1, OnOffList);
            // Point Average starts at 2, with a minimum of 2 and a maximum of 1000. Sweep Average
            // below starts at 1 with a minimum of 1.
            array[223].ParameterSetNumVal("Point Average",
                                          true, 2, 2, 1000, 1, "");
            array[224].ParameterSetNumVal("Point Average", true, 2, 2, 1000, 1, "");
            array[225].ParameterSetNumVal("Point Average", true, 2, 2, 1000, 1, "");
            array[226].ParameterSetNumVal("Point Average", true, 2, 2, 1000, 1, "");
            array[227].ParameterSetNumVal("Point Average", true, 2, 2, 1000, 1, "");
            array[228].ParameterSetNumVal("Point Average", true, 2, 2, 1000, 1, "");
            array[229].ParameterSetNumVal("Point Average", true, 2, 2, 1000, 1, "");
            array[230].ParameterSetNumVal("Point Average", true, 2, 2, 1000, 1, "");
            array[231].ParameterSetNumVal("Point Average", true, 2, 2, 1000, 1, "");
            array[232].ParameterSetNumVal("Point Average", true, 2, 2, 1000, 1, "");
            array[233].ParameterSetNumVal("Point Average", true, 2, 2, 1000, 1, "");
            array[234].ParameterSetNumVal("Sweep Average", false, 1, 1, 1000, 1, "");
            array[235].ParameterSetNumVal("Sweep Average", false, 1, 1, 1000, 1, "");
            array[236].ParameterSetNumVal("Sweep Average", false, 1, 1, 1000, 1, "");
            array[237].ParameterSetNumVal("Sweep Average", false, 1, 1, 1000, 1, "");
            array[238].ParameterSetNumVal("Sweep Average", false, 1, 1, 1000, 1, "");
            array[239].ParameterSetNumVal("Sweep Average", false, 1, 1, 1000, 1, "");
            array[240].ParameterSetNumVal("Sweep Average", false, 1, 1, 1000, 1, "");
            array[241].ParameterSetNumVal("Sweep Average", false, 1, 1, 1000, 1, "");
            array[242].ParameterSetNumVal("Sweep Average", false, 1, 1, 1000, 1, "");
            array[243].ParameterSetNumVal("Sweep Average", false, 1, 1, 1000, 1, "");
            array[244].ParameterSetNumVal("Sweep Average", false, 1, 1, 1000, 1, "");
            array[245].ParameterSetList("Smooth", false, 0, 0, 5, SmoothListTbl);    //  "Smooth"                  Smoothing
            array[246].ParameterSetList("Smooth", false, 0, 0, 5, SmoothListTbl);    //　"Smooth(TraceA)" 						Smoothing (Trace A)
            array[247].ParameterSetList("Smooth", false, 0, 0, 5, SmoothListTbl);    //　"Smooth(TraceB)" 						Smoothing (Trace B)
            array[248].ParameterSetList("Smooth", false, 0, 0, 5, SmoothListTbl);    //　"Smooth(TraceC)" 						Smoothing (Trace C)
            array[249].ParameterSetList("Smooth", false, 0, 0, 5, SmoothListTbl);    //　"Smooth(TraceD)" 						Smoothing (Trace D)
            array[250].ParameterSetList("Smooth", false, 0, 0, 5, SmoothListTbl);    //　"Smooth(TraceE)" 						Smoothing (Trace E)
            array[251].ParameterSetList("Smooth", false, 0, 0, 5, SmoothListTbl);    //　"Smooth(TraceF)" 						Smoothing (Trace F)
            array[252].ParameterSetList("Smooth", false, 0, 0, 5, SmoothListTbl);    //　"Smooth(TraceG)" 						Smoothing (Trace G)
            array[253].ParameterSetList("Smooth", false, 0, 0, 5, SmoothListTbl);    //　"Smooth(TraceH)" 						Smoothing (Trace H)
            array[254].ParameterSetList("Smooth", false, 0, 0, 5, SmoothListTbl);    //　"Smooth(TraceI)" 						Smoothing (Trace I)
            array[255].ParameterSetList("Smooth", false, 0, 0, 5, SmoothListTbl);    //　"Smooth(TraceJ)" 						Smoothing (Trace J)

            // "\n" splits the label over two lines. A default of 3 selects "501pt".
            array[256].ParameterSetList("Sampling\nPoints", false, 3, 0, 9, PointsListTbl);  //  "Sampling Porints"        Sampling Points
            array[257].ParameterSetList("Sampling\nPoints", false, 3, 0, 9, PointsListTbl);  //　"Sampling Porints(A)" 		Sampling Points(A)
            array[258].ParameterSetList("Sampling\nPoints", false, 3, 0, 9, PointsListTbl);  //　"Sampling Porints(B)" 		Sampling Points(B)
            array[259].ParameterSetList("Sampling\nPoints", false, 3, 0, 9, PointsListTbl);  //　"Sampling Porints(C)" 		Sampling Points(C)
            array[260].ParameterSetList("Sampling\nPoints", false, 3, 0, 9, PointsListTbl);  //　"Sampling Porints(D)" 		Sampling Points(D)
            array[261].ParameterSetList("Sampling\nPoints", false, 3, 0, 9, PointsListTbl);  //　"Sampling Porints(E)" 		Sampling Points(E)
            array[262].ParameterSetList("Sampling\nPoints", false, 3, 0, 9, PointsListTbl);  //　"Sampling Porints(F)" 		Sampling Points(F)
            array[263].ParameterSetList("Sampling\nPoints", false, 3, 0, 9, PointsListTbl);  //　"Sampling Porints(G)" 		Sampling Points(G)
            array[264].ParameterSetList("Sampling\nPoints", false, 3, 0, 9, PointsListTbl);  //　"Sampling Porints(H)" 		Sampling Points(H)
            array[265].ParameterSetList("Sampling\nPoints", false, 3, 0, 9, PointsListTbl);  //　"Sampling Porints(I)" 		Sampling Points(I)
            array[266].ParameterSetList("Sampling\nPoints", false, 3, 0, 9, PointsListTbl);  //　"Sampling Porints(J)" 		Sampling Points(J)

            // The result and sweep time values have no practical upper bound (long.MaxValue),
            // since they report measured results rather than user settings.
            array[496].ParameterSetNumVal("Sweep Average (Result)", false, 0, 0, long.MaxValue, 1000, "");                       //  "SweepAverage" 				Trace平均化ポイント数
            array[497].ParameterSetNumVal("Sweep Average (Result) (Trace A)", false, 0, 0, long.MaxValue, 1000, "");               //　"SweepAverage(Trace A)" 				Trace平均化ポイント数(Trace A)
            array[498].ParameterSetNumVal("Sweep Average (Result) (Trace B)", false, 0, 0, long.MaxValue, 1000, "");               //　"SweepAverage(Trace B)" 				Trace平均化ポイント数(Trace B)
            array[499].ParameterSetNumVal("Sweep Average (Result) (Trace C)", false, 0, 0, long.MaxValue, 1000, "");               //　"SweepAverage(Trace C)" 				Trace平均化ポイント数(Trace C)
            array[500].ParameterSetNumVal("Sweep Average (Result) (Trace D)", false, 0, 0, long.MaxValue, 1000, "");               //　"SweepAverage(Trace D)" 				Trace平均化ポイント数(Trace D)
            array[501].ParameterSetNumVal("Sweep Average (Result) (Trace E)", false, 0, 0, long.MaxValue, 1000, "");               //　"SweepAverage(Trace E)" 				Trace平均化ポイント数(Trace E)
            array[502].ParameterSetNumVal("Sweep Average (Result) (Trace F)", false, 0, 0, long.MaxValue, 1000, "");               //　"SweepAverage(Trace F)" 				Trace平均化ポイント数(Trace F)
            array[503].ParameterSetNumVal("Sweep Average (Result) (Trace G)", false, 0, 0, long.MaxValue, 1000, "");               //　"SweepAverage(Trace G)" 				Trace平均化ポイント数(Trace G)
            array[504].ParameterSetNumVal("Sweep Average (Result) (Trace H)", false, 0, 0, long.MaxValue, 1000, "");               //　"SweepAverage(Trace H)" 				Trace平均化ポイント数(Trace H)
            array[505].ParameterSetNumVal("Sweep Average (Result) (Trace I)", false, 0, 0, long.MaxValue, 1000, "");               //　"SweepAverage(Trace I)" 				Trace平均化ポイント数(Trace I)
            array[506].ParameterSetNumVal("Sweep Average (Result) (Trace J)", false, 0, 0, long.MaxValue, 1000, "");               //　"SweepAverage(Trace J)" 				Trace平均化ポイント数(Trace J)
            array[507].ParameterSetNumVal("Sweep Time", false, 0, 0, long.MaxValue, 1000, "s");                  //  "SweepTime" 				ｽｲｰﾌﾟﾀｲﾑ

            // The two states are "Complete" and "Executing", with a default of 0.
            array[517].ParameterSetList("Video Amp Offset (Result)",
                                 false, 0, 0, 1, VideoAmpOffsetListTbl);                                    //  "VideoAmpOffset"            減衰(最終)

            array[520].ParameterSetList("Uncal Status",
                                 false, 1, 0, 1, OnOffList);    //  "UncalStatus"				誤差補正無効
        }


        ////////////////////////////////////////////////////
        //      Peak.Dip.Serch関係パラメータインスタンス作成
        ////////////////////////////////////////////////////
        public static void CreatePeakDipSearchParameter(ParamBaseDoc[] array)
        {
            if (array == null)
                array = new ParamBaseDoc[608];

            array[267] = new DocParamList(267, "Search Type", true, true, IniLevel.IniLow);   //検索条件
            array[268] = new DocParamList(268, "Search Type (Detail)", true, true, IniLevel.IniLow);   //検索条件
            array[582] = new DocParamList(582, "Peak to Peak", true, true, IniLevel.IniLow);   //Peak to Peak 算出
            array[583] = new DocParamList(583, "Search Threshold Swicth", true, true, IniLevel.IniLow);    //Search Threshold 状態
            array[584] = new DocParamNum(584, "Search Threshold Value", true, true, IniLevel.IniLow);   //Search Threshold 値
            array[585] = new DocParamNum(585, "PP PeakPoint", false, false, IniLevel.IniLow);    //Peak to Peak 算出時のPeak時のPoint値
            array[586] = new DocParamNum(586, "PP DipPoint", false, false, IniLevel.IniLow);   //Peak to Peak 算出時のDip時のPoint値
            array[587] = new DocParamNum(587, "PP Peakwl", false, false, IniLevel.IniLow);   //Peak to Peak 算出時のPeak時の波長値
            array[588] = new DocParamNum(588, "PP Dipwl", false, false, IniLevel.IniLow);    //Peak to Peak 算出時のDip時の波長値

        }

        ////////////////////////////////////////////////////
        //      Peak.Diprch関係パラメータインスタンスに値をセット
        ////////////////////////////////////////////////////
        public static void SetPeakDipSearchParameter(ParamBase[] array)
        {
            // These two pass true as the fourth argument, unlike most list parameters here.
            array[267].ParameterSetList("Search Type", true,
                                 0, 0, 2, PeakDipListTbl);    //  "Search Type"               検索条件
            array[268].ParameterSetList("Search Type (Detail)", true,
                                 0, 0, 4, PeakDipDetListTbl);    //  "Search Type (Detail)"      検索条件Detail

            array[582].ParameterSetList("Peak to Peak\nCalculation", false, 1, 0, 1, OnOffList);                                                //  "Peak to Peak"         Peak to Peak 算出
            array[583].ParameterSetList("Search\nThreshold", false, 0, 0, 1, AutManListTbl);                                                 //  "Search Threshold Swicth"          Search Threshold 状態
            // Search threshold defaults to 10 / 100 = 0.10 dB, within 0.01 to 10.00 dB. The WDM
            // and multi-channel amplifier thresholds use the same values.
            array[584].ParameterSetNumVal("Search Threshold", false, 10, 1, 1000, 100, "dB");                                            //  "Search Threshold Value"     Search Threshold 値
            // A lower bound of -1 lets these point and wavelength values go below the first sample
            // index, 0.
            array[585].ParameterSetNumVal("PP PeakPoint", false, 0, -1, 50001, 1, "");                                                       //  "PP PeakPoint"    Peak to Peak 算出時のPeak時のPoint値
            array[586].ParameterSetNumVal("PP DipPoint", false, 0, -1, 50001, 1, "");                                                        //  "PP DipPoint"       Peak to Peak 算出時のDip時のPoint値
            array[587].ParameterSetNumVal("PP PeakPointwl", false, 0, -1, 20000000, 10000, "");                                              //  "PP Peakwl"     Peak to Peak 算出時のPeak時の波長値
            array[588].ParameterSetNumVal("PP DipPointwl", true, 0, -1, 20000000, 10000, "");                                                //  "PP Dipwl"     Peak to Peak 算出時のDip時の波長値

        }

        ////////////////////////////////////////////////////
        //         Analysis関係パラメータインスタンス作成
        ////////////////////////////////////////////////////
        public static void CreateAnalysisParameter(ParamBaseDoc[] array)
        {
            if (array == null)
                array = new ParamBaseDoc[608];

            array[269] = new DocParamList(269, "Analysis Type", true, true, IniLevel.IniLow);    //解析(項目)
            array[370] = new DocParamNum(370, "Analysis Threshold Cut Level", true, true, IniLevel.IniLow);   //解析(Threshold切断Level).
            array[371] = new DocParamNum(371, "Analysis ndB Loss Level", true, true, IniLevel.IniLow);    //解析((ndB)Loss Level) dB
            array[372] = new DocParamList(372, "Analysis SMSR Side Mode", true, true, IniLevel.IniLow);    //解析(SMSR Side)
            array[373] = new DocParamNum(373, "Analysis Envelope Cut Level", true, true, IniLevel.IniLow);   //解析(Envelope切断Level) dB
            array[374] = new DocParamNum(374, "Analysis RMS k Sigma", true, true, IniLevel.IniLow);   //解析(RMS kσ)
            array[375] = new DocParamNum(375, "Analysis RMS Slice Level", true, true, IniLevel.IniLow);   //解析(RMS Slice Level) dB
            array[376] = new DocParamNum(376, "Analysis RMS All k Sigma", true, true, IniLevel.IniLow);   //解析(RMS kσAll)
            array[377] = new DocParamNum(377, "Analysis RMS All Slice Level", true, true, IniLevel.IniLow);   //解析(RMS Slice Level All) dB
        }


        ////////////////////////////////////////////////////
        //     Analysis関係パラメータインスタンスに値をセット
        ////////////////////////////////////////////////////
        public static void SetAnalysisParameter(ParamBase[] array)
        {

            // The RMS k-sigma unit comes from ParamLib instead of a literal.
            String SIGMA = ParamLib.SIGMA;

            array[269].ParameterSetList("Analysis Type", false,
                                 0, 0, 7, AnalTypeListTbl);    //  "Analysis Type"              解析(項目)

            // Cut levels use divisor 10: the default 30 is 3.0 dB, within 0.1 to 50.0 dB. The
            // envelope level tops out at 20.0 dB.
            array[370].ParameterSetNumVal("Threshold", false, 30, 1, 500, 10, "dB");       //  "Analysis Threshold Cut Level"       解析(Threshold切断Level).

            array[371].ParameterSetNumVal("ndB Loss", false, 30, 1, 500, 10, "dB");       //  "Analysis ndB Loss Level"                解析((ndB)Loss Level)

            array[372].ParameterSetList("SMSR", false, 0, 0, 2, LDSideListTbl);        //  "Analysis SMSR Side Mode"                解析(SMSR Side)

            array[373].ParameterSetNumVal("Envelope", false, 30, 1, 200, 10, "dB");      //  "Analysis Envelope Cut Level"            解析(Envelope切断Level)

            // k defaults to 235 / 100 = 2.35, within 1.00 to 10.00.
            array[374].ParameterSetNumVal("RMS", false, 235, 100, 1000, 100, SIGMA);      //  "Analysis RMS k Sigma"                   解析(RMS kσ)

            array[375].ParameterSetNumVal("S. Level", false, 200, 1, 500, 10, "dB");     //  "Analysis RMS Slice Level"               解析(RMS Slice Level)

            array[376].ParameterSetNumVal("RMS\nAll Points", false, 235, 100, 1000, 100, "");  //  "Analysis RMS All k Sigma"               解析(RMS kσAll)

            array[377].ParameterSetNumVal("S. Level", false, 200, 1, 500, 10, "dB");      //  "Analysis RMS All Slice Level"           解析(RMS Slice Level All)
        }

        ////////////////////////////////////////////////////
        //         Trace関係パラメータインスタンス作成
        ////////////////////////////////////////////////////
        public static void CreateTraceParameter(ParamBaseDoc[] array)
        {
            if (array == null)
                array = new ParamBaseDoc[608];

            // Parameters 271 to 320 each form a block of ten per trace A to J, without a shared
            // entry. For example, the storage mode of trace C is 281 + 2 = 283.
            array[270] = new DocParamList(270, "Active Trace", true, true, IniLevel.IniLow);  //アクティブ・トレース
            array[271] = new DocParamList(271, "Trace A Type", true, true, IniLevel.IniLow);    //アクティブ・トレース状態  (Trace A)
            array[272] = new DocParamList(272, "Trace B Type", true, true, IniLevel.IniLow);    //アクティブ・トレース状態  (Trace B)
            array[273] = new DocParamList(273, "Trace C Type", true, true, IniLevel.IniLow);    //アクティブ・トレース状態  (Trace C)
            array[274] = new DocParamList(274, "Trace D Type", true, true, IniLevel.IniLow);    //アクティブ・トレース状態  (Trace D)
            array[275] = new DocParamList(275, "Trace E Type", true, true, IniLevel.IniLow);    //アクティブ・トレース状態  (Trace E)
            array[276] = new DocParamList(276, "Trace F Type", true, true, IniLevel.IniLow);    //アクティブ・トレース状態  (Trace F)
            array[277] = new DocParamList(277, "Trace G Type", true, true, IniLevel.IniLow);   //アクティブ・トレース状態  (Trace G)
            array[278] = new DocParamList(278, "Trace H Type", true, true, IniLevel.IniLow);    //アクティブ・トレース状態  (Trace H)
            array[279] = new DocParamList(279, "Trace I Type", true, true, IniLevel.IniLow);    //アクティブ・トレース状態  (Trace I)
            array[280] = new DocParamList(280, "Trace J Type", true, true, IniLevel.IniLow);    //アクティブ・トレース状態  (Trace J)
            array[281] = new DocParamList(281, "Storage Mode", true, true, IniLevel.IniLow);    //記録モード (Trace A)
            array[282] = new DocParamList(282, "Storage Mode", true, true, IniLevel.IniLow);   //記録モード (Trace B)
            array[283] = new DocParamList(283, "Storage Mode", true, true, IniLevel.IniLow);    //記録モード (Trace C)
            array[284] = new DocParamList(284, "Storage Mode", true, true, IniLevel.IniLow);    //記録モード (Trace D)
            array[285] = new DocParamList(285, "Storage Mode", true, true, IniLevel.IniLow);    //記録モード (Trace E)
            array[286] = new DocParamList(286, "Storage Mode", true, true, IniLevel.IniLow);    //記録モード (Trace F)
            array[287] = new DocParamList(287, "Storage Mode", true, true, IniLevel.IniLow);    //記録モード (Trace G)
            array[288] = new DocParamList(288, "Storage Mode", true, true, IniLevel.IniLow);    //記録モード (Trace H)
            array[289] = new DocParamList(289, "Storage Mode", true, true, IniLevel.IniLow);    //記録モード (Trace I)
            array[290] = new DocParamList(290, "Storage Mode", true, true, IniLevel.IniLow);    //記録モード (Trace J)
            // DocParamListUnique is used for the two Calculate operands. Their Set calls pass a
            // trace selector together with per-trace flag arrays, instead of a min and max.
            array[291] = new DocParamListUnique(291, "Caluclate Trace 1", true, true, IniLevel.IniLow);    //解析1 (Trace A)
            array[292] = new DocParamListUnique(292, "Caluclate Trace 1", true, true, IniLevel.IniLow);    //解析1 (Trace B)
            array[293] = new DocParamListUnique(293, "Caluclate Trace 1", true, true, IniLevel.IniLow);    //解析1 (Trace C)
            array[294] = new DocParamListUnique(294, "Caluclate Trace 1", true, true, IniLevel.IniLow);    //解析1 (Trace D)
            array[295] = new DocParamListUnique(295, "Caluclate Trace 1", true, true, IniLevel.IniLow);    //解析1 (Trace E)
            array[296] = new DocParamListUnique(296, "Caluclate Trace 1", true, true, IniLevel.IniLow);    //解析1 (Trace F)
            array[297] = new DocParamListUnique(297, "Caluclate Trace 1", true, true, IniLevel.IniLow);   //解析1 (Trace G)
            array[298] = new DocParamListUnique(298, "Caluclate Trace 1", true, true, IniLevel.IniLow);    //解析1 (Trace H)
            array[299] = new DocParamListUnique(299, "Caluclate Trace 1", true, true, IniLevel.IniLow);    //解析1 (Trace I)
            array[300] = new DocParamListUnique(300, "Caluclate Trace 1", true, true, IniLevel.IniLow);    //解析1 (Trace J)
            array[301] = new DocParamListUnique(301, "Caluclate Trace 2", true, true, IniLevel.IniLow);    //解析2 (Trace A)
            array[302] = new DocParamListUnique(302, "Caluclate Trace 2", true, true, IniLevel.IniLow);   //解析2 (Trace B)
            array[303] = new DocParamListUnique(303, "Caluclate Trace 2", true, true, IniLevel.IniLow);    //解析2 (Trace C)
            array[304] = new DocParamListUnique(304, "Caluclate Trace 2", true, true, IniLevel.IniLow);    //解析2 (Trace D)
            array[305] = new DocParamListUnique(305, "Caluclate Trace 2", true, true, IniLevel.IniLow);    //解析2 (Trace E)
            array[306] = new DocParamListUnique(306, "Caluclate Trace 2", true, true, IniLevel.IniLow);    //解析2 (Trace F)
            array[307] = new DocParamListUnique(307, "Caluclate Trace 2", true, true, IniLevel.IniLow);    //解析2 (Trace G)
            array[308] = new DocParamListUnique(308, "Caluclate Trace 2", true, true, IniLevel.IniLow);    //解析2 (Trace H)
            array[309] = new DocParamListUnique(309, "Caluclate Trace 2", true, true, IniLevel.IniLow);    //解析2 (Trace I)
            array[310] = new DocParamListUnique(310, "Caluclate Trace 2", true, true, IniLevel.IniLow);    //解析2 (Trace J)
            array[311] = new DocParamList(311, "Display", true, true, IniLevel.IniLow);  //表示 (Trace A)
            array[312] = new DocParamList(312, "Display", true, true, IniLevel.IniLow);  //表示 (Trace B)
            array[313] = new DocParamList(313, "Display", true, true, IniLevel.IniLow);  //表示 (Trace C)
            array[314] = new DocParamList(314, "Display", true, true, IniLevel.IniLow);  //表示 (Trace D)
            array[315] = new DocParamList(315, "Display", true, true, IniLevel.IniLow);  //表示 (Trace E)
            array[316] = new DocParamList(316, "Display", true, true, IniLevel.IniLow);  //表示 (Trace F)
            array[317] = new DocParamList(317, "Display", true, true, IniLevel.IniLow);  //表示 (Trace G)
            array[318] = new DocParamList(318, "Display", true, true, IniLevel.IniLow);  //表示 (Trace H)
            array[319] = new DocParamList(319, "Display", true, true, IniLevel.IniLow);  //表示 (Trace I)
            array[320] = new DocParamList(320, "Display", true, true, IniLevel.IniLow);  //表示 (Trace J)
            array[321] = new DocParamList(321, "Erase Overlap Dummy", false, false, IniLevel.IniLow);   //(Trace Overlapの初期化)

            array[519] = new DocParamList(519, "Calculate Measure", false, false, IniLevel.IniLow); //解析中フラグ
        }


        ////////////////////////////////////////////////////
        //    Trace関係パラメータインスタンスに値をセット
        ////////////////////////////////////////////////////
        public static void SetTraceParameter(ParamBase[] array)
        {
            //	計算対象ＰＡＲＡの選択		Trace1       A    B    C    D    E    F    G    H    I    J
            //      			Trace2       A    B    C    D    E    F    G    H    I    J
            long[] seltrace = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };

            //sub-menu select  A          B          C          D          E          F          G          H          I          J
            bool[] CalcTrace1A = { false, true, false, true, true, true, true, true, true, true };
            bool[] CalcTrace1B = { true, false, true, false, true, true, true, true, true, true };
            bool[] CalcTrace1C = { true, true, false, true, false, true, true, true, true, true };
            bool[] CalcTrace1D = { true, true, true, false, true, false, true, true, true, true };
            bool[] CalcTrace1E = { true, true, true, true, false, true, false, true, true, true };
            bool[] CalcTrace1F = { true, true, true, true, true, false, true, false, true, true };
            bool[] CalcTrace1G = { true, true, true, true, true, true, false, true, false, true };
            bool[] CalcTrace1H = { true, true, true, true, true, true, true, false, true, false };
            bool[] CalcTrace1I = { false, true, true, true, true, true, true, true, false, true };
            bool[] CalcTrace1J = { true, false, true, true, true, true, true, true, true, false };
            // The CalcTrace2X arrays have false at the trace's own index and at index + 1, which
            // is operand 1's default. Operand 2 defaults to index + 2 (A -> C, I -> A, J -> B). So
            // the two operands start on different traces, and neither starts on the trace itself.
            bool[] CalcTrace2A = { false, false, true, true, true, true, true, true, true, true };
            bool[] CalcTrace2B = { true, false, false, true, true, true, true, true, true, true };
            bool[] CalcTrace2C = { true, true, false, false, true, true, true, true, true, true };
            bool[] CalcTrace2D = { true, true, true, false, false, true, true, true, true, true };
            bool[] CalcTrace2E = { true, true, true, true, false, false, true, true, true, true };
            bool[] CalcTrace2F = { true, true, true, true, true, false, false, true, true, true };
            bool[] CalcTrace2G = { true, true, true, true, true, true, false, false, true, true };
            bool[] CalcTrace2H = { true, true, true, true, true, true, true, false, false, true };
            bool[] CalcTrace2I = { true, true, true, true, true, true, true, true, false, false };
            bool[] CalcTrace2J = { false, true, true, true, true, true, true, true, true, false };

            // A default of 0 makes trace A active, consistent with 271 being the only "Write"
            // trace.
            array[270].ParameterSetList("Active\nTrace", false,
                                 0, 0, 9, TraceIniListTbl);    //  "Active Trace"         TraceＡ

            array[271].ParameterSetList("Trace Type", false,
                                 0, 0, 3, TraceTypeListTbl);    //  "Trace A Type"         アクティブ・トレース状態

            array[272].ParameterSetList("Trace Type", false,
                                 3, 0, 3, TraceTypeListTbl);    //  "Trace B Type"

            array[273].ParameterSetList("Trace Type", false,
                                 3, 0, 3, TraceTypeListTbl);    //  "Trace C Type"

            array[274].ParameterSetList("Trace Type", false,
                                 3, 0, 3, TraceTypeListTbl);    //  "Trace D Type"

            array[275].ParameterSetList("Trace Type", false,
                                 3, 0, 3, TraceTypeListTbl);    //  "Trace E Type"

            array[276].ParameterSetList("Trace Type", false,
                                 3, 0, 3, TraceTypeListTbl);    //  "Trace F Type"

            array[277].ParameterSetList("Trace Type", false,
                                 3, 0, 3, TraceTypeListTbl);    //  "Trace G Type"

            array[278].ParameterSetList("Trace Type", false,
                                 3, 0, 3, TraceTypeListTbl);    //  "Trace H Type"

            array[279].ParameterSetList("Trace Type", false,
                                 3, 0, 3, TraceTypeListTbl);    //  "Trace I Type"

            array[280].ParameterSetList("Trace Type", false,
                                 3, 0, 3, TraceTypeListTbl);    //  "Trace J Type"

            array[281].ParameterSetList("Storage\nMode", false,
                                 0, 0, 4, TraceStorageListTbl);    //  "Trace A Strage Mode"       記録モード

            array[282].ParameterSetList("Storage\nMode", false,
                                 0, 0, 4, TraceStorageListTbl);    //  "Trace B Strage Mode"

            array[283].ParameterSetList("Storage\nMode", false,
                                 0, 0, 4, TraceStorageListTbl);    //  "Trace C Strage Mode"

            array[284].ParameterSetList("Storage\nMode", false,
                                 0, 0, 4, TraceStorageListTbl);    //  "Trace D Strage Mode"

            array[285].ParameterSetList("Storage\nMode", false,
                                 0, 0, 4, TraceStorageListTbl);    //  "Trace E Strage Mode"

            array[286].ParameterSetList("Storage\nMode", false,
                                 0, 0, 4, TraceStorageListTbl);    //  "Trace F Strage Mode"

            array[287].ParameterSetList("Storage\nMode", false,
                                 0, 0, 4, TraceStorageListTbl);    //  "Trace G Strage Mode"

            array[288].ParameterSetList("Storage\nMode", false,
                                 0, 0, 4, TraceStorageListTbl);    //  "Trace H Strage Mode"

            array[289].ParameterSetList("Storage\nMode", false,
                                 0, 0, 4, TraceStorageListTbl);    //  "Trace I Strage Mode"

            array[290].ParameterSetList("Storage\nMode", false,
                                 0, 0, 4, TraceStorageListTbl);    //  "Trace J Strage Mode"

            // The third argument is the starting trace index, 1 for B. It must stay on a true slot
            // of CalcTrace1A, and the ten rows here rely on that pairing.
            array[291].ParameterSetListUnique("Formula",
                                 false, 1, TraceIniListTbl, seltrace, CalcTrace1A);   //  "Caluclate Trace 1"     解析1　１の範囲（初期値Traceの名前）
            array[292].ParameterSetListUnique("Formula", false, 2, TraceIniListTbl, seltrace, CalcTrace1B);   //  "Caluclate Trace 1"	解析1　１の範囲（初期値Traceの名前）
            array[293].ParameterSetListUnique("Formula", false, 3, TraceIniListTbl, seltrace, CalcTrace1C);   //  "Caluclate Trace 1"	解析1　１の範囲（初期値Traceの名前）
            array[294].ParameterSetListUnique("Formula", false, 4, TraceIniListTbl, seltrace, CalcTrace1D);   //  "Caluclate Trace 1"	解析1　１の範囲（初期値Traceの名前）
            array[295].ParameterSetListUnique("Formula", false, 5, TraceIniListTbl, seltrace, CalcTrace1E);   //  "Caluclate Trace 1"	解析1　１の範囲（初期値Traceの名前）
            array[296].ParameterSetListUnique("Formula", false, 6, TraceIniListTbl, seltrace, CalcTrace1F);   //  "Caluclate Trace 1"	解析1　１の範囲（初期値Traceの名前）
            array[297].ParameterSetListUnique("Formula", false, 7, TraceIniListTbl, seltrace, CalcTrace1G);    //  "Caluclate Trace 1"	解析1　１の範囲（初期値Traceの名前）
            array[298].ParameterSetListUnique("Formula", false, 8, TraceIniListTbl, seltrace, CalcTrace1H);   //  "Caluclate Trace 1"	解析1　１の範囲（初期値Traceの名前）
            array[299].ParameterSetListUnique("Formula", false, 9, TraceIniListTbl, seltrace, CalcTrace1I);   //  "Caluclate Trace 1"	解析1　１の範囲（初期値Traceの名前）
            array[300].ParameterSetListUnique("Formula", false, 0, TraceIniListTbl, seltrace, CalcTrace1J);    //  "Caluclate Trace 1"	解析1　１の範囲（初期値Traceの名前）
            // Operand 2's defaults run two traces ahead of their own trace and wrap: 309 uses 0
            // and 310 uses 1.
            array[301].ParameterSetListUnique("Formula", false, 2, TraceIniListTbl, seltrace, CalcTrace2A);    //  "Caluclate Trace 2"	解析2　２の範囲（初期値Traceの名前）
            array[302].ParameterSetListUnique("Formula", false, 3, TraceIniListTbl, seltrace, CalcTrace2B);    //  "Caluclate Trace 2"	解析2　２の範囲（初期値Traceの名前）
            array[303].ParameterSetListUnique("Formula", false, 4, TraceIniListTbl, seltrace, CalcTrace2C);    //  "Caluclate Trace 2"	解析2　２の範囲（初期値Traceの名前）
            array[304].ParameterSetListUnique("Formula", false, 5, TraceIniListTbl, seltrace, CalcTrace2D);    //  "Caluclate Trace 2"	解析2　２の範囲（初期値Traceの名前）
            array[305].ParameterSetListUnique("Formula", false, 6, TraceIniListTbl, seltrace, CalcTrace2E);    //  "Caluclate Trace 2"	解析2　２の範囲（初期値Traceの名前）
            array[306].ParameterSetListUnique("Formula", false, 7, TraceIniListTbl, seltrace, CalcTrace2F);    //  "Caluclate Trace 2"	解析2　２の範囲（初期値Traceの名前）
            array[307].ParameterSetListUnique("Formula", false, 8, TraceIniListTbl, seltrace, CalcTrace2G);    //  "Caluclate Trace 2"	解析2　２の範囲（初期値Traceの名前）
            array[308].ParameterSetListUnique("Formula", false, 9, TraceIniListTbl, seltrace, CalcTrace2H);    //  "Caluclate Trace 2"	解析2　２の範囲（初期値Traceの名前）
            array[309].ParameterSetListUnique("Formula", false, 0, TraceIniListTbl, seltrace, CalcTrace2I);    //  "Caluclate Trace 2"	解析2　２の範囲（初期値Traceの名前）
            array[310].ParameterSetListUnique("Formula", false, 1, TraceIniListTbl, seltrace, CalcTrace2J);    //  "Caluclate Trace 2"	解析2　２の範囲（初期値Traceの名前）

            // A default of 0 turns the display On for all ten traces. Most other On/Off parameters
            // here default to Off.
            array[311].ParameterSetList("Display", false,
                                 0, 0, 1, OnOffList);    //  "Trace A Display"       表示・非表示

            array[312].ParameterSetList("Display", false,
                                 0, 0, 1, OnOffList);    //  "Trace B Display"	表示・非表示

            array[313].ParameterSetList("Display", false,
                                 0, 0, 1, OnOffList);    //  "Trace C Display"	表示・非表示

            array[314].ParameterSetList("Display", false,
                                 0, 0, 1, OnOffList);    //  "Trace D Display"	表示・非表示

            array[315].ParameterSetList("Display", false,
                                 0, 0, 1, OnOffList);    //  "Trace E Display"	表示・非表示

            array[316].ParameterSetList("Display", false,
                                 0, 0, 1, OnOffList);    //  "Trace F Display"	表示・非表示

            array[317].ParameterSetList("Display", false,
                                 0, 0, 1, OnOffList);    //  "Trace G Display"	表示・非表示

            array[318].ParameterSetList("Display", false,
                                 0, 0, 1, OnOffList);    //  "Trace H Display"	表示・非表示

            array[319].ParameterSetList("Display", false,
                                 0, 0, 1, OnOffList);    //  "Trace I Display"	表示・非表示

            array[320].ParameterSetList("Display", false,
                                 0, 0, 1, OnOffList);    //  "Trace J Display"	表示・非表示

            // A dummy list entry whose setting of 0, On, is passed with true, like the search
            // types.
            array[321].ParameterSetList("Erase Overlap", true,
                                 0, 0, 1, OnOffList);    //  "Erase Overlap Dummy"       Trace Overlap値初期化

            array[519].ParameterSetList("Calculate Measure", false, 1, 0, 1, OnOffList);      //解析



        }


        ////////////////////////////////////////////////////
        //     Application関係パラメータインスタンス作成
        ////////////////////////////////////////////////////
        public static void CreateApplicationParameter(ParamBaseDoc[] array)
        {
            if (array == null)
                array = new ParamBaseDoc[608];

            array[322] = new DocParamList(322, "Application Type", true, true, IniLevel.IniLow); //アプリケーション
        }


        ////////////////////////////////////////////////////
        //   Application関係パラメータインスタンスに値をセット
        ////////////////////////////////////////////////////
        public static void SetApplicationParameter(ParamBase[] array)
        {
            // The maximum of 9 must equal AppTypeListTbl length minus 1.
            array[322].ParameterSetList("Application Type", false,
                                 0, 0, 9, AppTypeListTbl);    //  "Application Type"           アプリケーション

        }


        ////////////////////////////////////////////////////
        //    DFB-LD関係パラメータインスタンス作成
        ////////////////////////////////////////////////////
        public static void CreateDFBLD_AppParameter(ParamBaseDoc[] array)
        {
            if (array == null)
                array = new ParamBaseDoc[608];

            array[323] = new DocParamNum(323, "DFB-LD k Sigma", true, true, IniLevel.IniLow);   //DFB-LD(kσ)
            array[324] = new DocParamNum(324, "DFB-LD Slice Level", true, true, IniLevel.IniLow);   //DFB-LD(Slice Level) dB
            array[325] = new DocParamList(325, "DFB-LD Side Mode", true, true, IniLevel.IniLow);   //DFB-LD(Side Mode)
            array[521] = new DocParamNum(521, "DFB-LD Search Resolution", true, true, IniLevel.IniLow);   //DFB-LD (Search Resolution)
            array[577] = new DocParamNum(577, "DFB-LD NdB Width", true, true, IniLevel.IniLow);   //DFB-LD (ndB Width)

        }

        ////////////////////////////////////////////////////
        //     DFB-LD関係パラメータインスタンスに値をセット
        ////////////////////////////////////////////////////
        public static void SetDFBLD_AppParameter(ParamBase[] array)
        {

            String SIGMA1 = ParamLib.SIGMA;
            // The label is "K" followed by the sigma symbol, and the plain sigma is the unit.
            String SIGMA2 = "K" + ParamLib.SIGMA;
            // The default is 607 / 100 = 6.07, within 1.00 to 10.00. LD k-sigma (369) uses the
            // same values, while LED uses 2.35.
            array[323].ParameterSetNumVal(SIGMA2, false, 607, 100, 1000, 100, SIGMA1);      //  "DFB-LD k Sigma"             DFB-LD(kσ)

            array[324].ParameterSetNumVal("Slice Level", false, 200, 1, 500, 10, "dB");     //  "DFB-LD Slice Level"         DFB-LD(Slice Level)

            array[325].ParameterSetList("Side Mode", false,
                                 0, 0, 2, LeftRightListTbl);    //  "DFB-LD Side Mode"                 DFB-LD(Side Mode)

            // Search resolution has a minimum equal to its default: 10 / 100 = 0.10, up to 10.00.
            array[521].ParameterSetNumVal("Search Resolution", false, 10, 10, 1000, 100, "dB");     //  "DFB-LD Search Resolution"  DFB-LD (Search Resolution)

            array[577].ParameterSetNumVal("ndB Width", false, 200, 1, 500, 10, "dB");     //  "DFB-LD NdB Width" DFB-LD (ndB Width )

        }


        ////////////////////////////////////////////////////
        //     FP-LD関係パラメータインスタンス作成
        ////////////////////////////////////////////////////
        public static void CreateFPLD_AppParameter(ParamBaseDoc[] array)
        {
            if (array == null)
                array = new ParamBaseDoc[608];

            array[326] = new DocParamNum(326, "FP-LD Mode Cut Level", true, true, IniLevel.IniLow);   //FP-LD(Mode切断Level) dB
            array[327] = new DocParamList(327, "FP-LD Method", true, true, IniLevel.IniLow);   //FP-LD(Method)
        }

        ////////////////////////////////////////////////////
        //  FP-LD関係パラメータインスタンスに値をセット
        ////////////////////////////////////////////////////
        public static void SetFPLD_AppParameter(ParamBase[] array)
        {
            array[326].ParameterSetNumVal("Slice Level", false, 30, 1, 500, 10, "dB");      //  "FP-LD Mode Cut Level"      FP-LD(Mode切断Level)

            array[327].ParameterSetList("Method", false,
                                 0, 0, 1, FPLDListTbl);    //  "FP-LD Method"                FP-LD(Method)
        }


        ////////////////////////////////////////////////////
        //     LED関係パラメータインスタンス作成
        ////////////////////////////////////////////////////
        public static void CreateLED_AppParameter(ParamBaseDoc[] array)
        {
            if (array == null)
                array = new ParamBaseDoc[608];

            array[328] = new DocParamNum(328, "LED k Sigma", true, true, IniLevel.IniLow);    //LED(kσ)
            array[329] = new DocParamNum(329, "LED ndB Width (Level)", true, true, IniLevel.IniLow);   //LED(ndB Width(Level)) dB
            array[330] = new DocParamNum(330, "LED Power Calibration", true, true, IniLevel.IniLow);   //LEDパワー(補正値). dB
        }


        ////////////////////////////////////////////////////
        //    LED関係パラメータインスタンスに値をセット
        ////////////////////////////////////////////////////
        public static void SetLED_AppParameter(ParamBase[] array)
        {
            String SIGMA1 = ParamLib.SIGMA;
            String SIGMA2 = "K" + ParamLib.SIGMA;

            array[328].ParameterSetNumVal(SIGMA2, false, 235, 100, 1000, 100, SIGMA1);        //  "LED k Sigma"         LED(kσ)

            array[329].ParameterSetNumVal("Cut Level", false, 30, 1, 500, 10, "dB");        //  "LED ndB Width (Level)"             LED(ndB Width(Level)) 

            // The power correction is signed, from -10.00 to 10.00 dB, and defaults to 0.
            array[330].ParameterSetNumVal("Power Cal", false, 0, -1000, 1000, 100, "dB");    //  "LED Power Calibration"             LEDパワー(補正値).
        }


        ////////////////////////////////////////////////////
        //     PMD関係パラメータインスタンス作成
        ////////////////////////////////////////////////////
        public static void CreatePMD_AppParameter(ParamBaseDoc[] array)
        {
            if (array == null)
                array = new ParamBaseDoc[608];

            array[331] = new DocParamList(331, "PMD Auto/Normal", true, true, IniLevel.IniLow);   //PMD(Auto/Manual)
            array[332] = new DocParamNum(332, "PMD Mode Coupling Factor", true, true, IniLevel.IniLow);   //PMD(Mcf)
            array[333] = new DocParamNum(333, "PMD Peak Count", true, true, IniLevel.IniLow);   //PMD(PeakCount)
        }


        ////////////////////////////////////////////////////
        //    PMD関係パラメータインスタンスに値をセット
        ////////////////////////////////////////////////////
        public static void SetPMD_AppParameter(ParamBase[] array)
        {

            array[331].ParameterSetList("Auto/Manual", true, 0, 0, 1, AutManListTbl);     //  "PMD Auto/Normal"            PMD(Auto/Manual)

            // The mode coupling factor default, 100 / 100 = 1.00, is also its maximum.
            array[332].ParameterSetNumVal("Mode Cpl Factor", false, 100, 1, 100, 100, "");    //  "PMD Mode Coupling Factor"    PMD(Mcf)

            // Peak count starts at its minimum of 2, and the maximum is 99.
            array[333].ParameterSetNumVal("PeakCount", false, 2, 2, 99, 1, "");          //  "PMD Peak Count"              PMD(PeakCount)

        }


        ////////////////////////////////////////////////////
        //     OptAmp関係パラメータインスタンス作成
        ////////////////////////////////////////////////////
        public static void CreateOptAmp_AppParameter(ParamBaseDoc[] array)
        {
            if (array == null)
                array = new ParamBaseDoc[608];

            array[334] = new DocParamList(334, "Optical Amplifier Method", true, true, IniLevel.IniLow);   //Opt.Amp(Method)
            array[335] = new DocParamList(335, "Optical Amplifier Write to ", true, true, IniLevel.IniLow);   //Opt.Amp(Write to )
            array[336] = new DocParamListUnique(336, "Optical Amplifier Pin", true, true, IniLevel.IniLow);   //Opt.Amp(Write area :Pin)
            array[337] = new DocParamListUnique(337, "Optical Amplifier Pout", true, true, IniLevel.IniLow);   //Opt.Amp(Write area :Pout)
            array[338] = new DocParamListUnique(338, "Optical Amplifier Pase", true, true, IniLevel.IniLow);   //Opt.Amp( Write area :Pase)
            array[339] = new DocParamList(339, "Optical Amplifier NF Select", true, true, IniLevel.IniLow);   //Opt.Amp(Opt.Amp(NF選択))
            array[340] = new DocParamList(340, "Optical Amplifier ASE Fitting", true, true, IniLevel.IniLow);   //Opt.Amp(ASE Fitting)
            array[341] = new WaveLengthDocParam(341, "Optical Amplifier Fitting Span", true, true, IniLevel.IniLow);   //Opt.Amp(Fitting Span) nm
            array[342] = new WaveLengthDocParam(342, "Optical Amplifier Masked Span", true, true, IniLevel.IniLow);   //Opt.Amp( Masked Span) nm
            array[343] = new DocParamNum(343, "Optical Amplifier Pin Loss", true, true, IniLevel.IniLow);   //Opt.Amp(Pin.Loss) dB
            array[344] = new DocParamNum(344, "Optical Amplifier Test Pout Loss", true, true, IniLevel.IniLow);   //Opt.Amp(Test Pout Loss) dB
            array[345] = new DocParamNum(345, "Optical Amplifier Test Pol Loss", true, true, IniLevel.IniLow);   //Opt.Amp(Test Pol Loss) dB
            array[346] = new DocParamNum(346, "Optical Amplifier NF Calibration", true, true, IniLevel.IniLow);   //Opt.Amp(NF Caribration)
            array[347] = new DocParamNum(347, "Optical Amplifier Optical BPF Level Calibration", true, true, IniLevel.IniLow);   //Opt.Amp(Optical BPF Level Caribration) dB
            array[348] = new WaveLengthDocParam(348, "Optical Amplifier Optical BPF Band Width", true, true, IniLevel.IniLow);   //Opt.Amp(Optical BPF Band Width) nm
            array[349] = new DocParamList(349, "Opt. Amp Pulse Method", false, false, IniLevel.IniLow);    //Opt.Amp(Pulse Method)


        }


        ////////////////////////////////////////////////////
        //   OptAmp関係パラメータインスタンスに値をセット
        ////////////////////////////////////////////////////
        public static void SetOptAmp_AppParameter(ParamBase[] array)
        {
            //Areaの範囲Traceの選択
            long[] seltrace ={ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };
            // selarea1 to selarea3 belong to Pin, Pout and Pase. Each has false at the other two
            // targets' defaults (traces B and C for Pin). So the three start on A, B and C and do
            // not overlap.
            bool[] selarea1 ={ true, false, false, true, true, true, true, true, true, true };
            bool[] selarea2 ={ false, true, false, true, true, true, true, true, true, true };
            bool[] selarea3 ={ false, false, true, true, true, true, true, true, true, true };
            array[334].ParameterSetList("Method", false, 1, 0, 4, AmpMethListTbl);      //  "Optical Amplifier Method"                   Opt.Amp(Method)

            array[335].ParameterSetList("Write to", false, 0, 0, 2, AmpWritetoListTbl);      //  "Optical Amplifier Write to"                  Opt.Amp(Write to)

            array[336].ParameterSetListUnique("Pin", false, 0, TraceIniListTbl, seltrace, selarea1);  //  "Optical Amplifier Pin"                  Opt.Amp(Write area:Pin)

            // Starts on trace B (index 1), a true slot of selarea2.
            array[337].ParameterSetListUnique("Pout", false, 1, TraceIniListTbl, seltrace, selarea2); ;  //  "Optical Amplifier Pout"              Opt.Amp(Write area:Pout)

            array[338].ParameterSetListUnique("Pase", false, 2, TraceIniListTbl, seltrace, selarea3); ;  //  "Optical Amplifier Pase"             Opt.Amp(Write area:Pase)

            array[339].ParameterSetList("NF Select", false, 0, 0, 1, NFSeleListTbl);      //  "Optical Amplifier NF Select"                 Opt.Amp(NF選択)

            array[340].ParameterSetList("ASE Fitting", false, 0, 0, 1, AseFitListTbl);      //  "Optical Amplifier ASE Fitting"               Opt.Amp(ASE  Fitting)

            // Fitting span defaults to 5.00 nm and masked span to 2.00 nm, both within 0.10 to
            // 100.00 nm.
            array[341].ParameterSetNumVal("Optical Amplifier Fitting Span", false, 500, 10, 10000, 100, "nm");     //  "Optical Amplifier Fitting Span"            Opt.Amp(Fitting Span)

            array[342].ParameterSetNumVal("Optical Amplifier Masked Span", false, 200, 10, 10000, 100, "nm");     //  "Optical Amplifier Masked Span"             Opt.Amp( Masked Span)

            array[343].ParameterSetNumVal("Optical Amplifier Pin Loss", false, 0, -1000, 1000, 100, "dB");   //  "Optical Amplifier Pin Loss"                  Opt.Amp(Pin.Loss)

            array[344].ParameterSetNumVal("Optical Amplifier Test Pout Loss", false, 0, -1000, 1000, 100, "dB");   //  "Optical Amplifier Test Pout Loss"           Opt.Amp(Test  Pout  Loss)

            array[345].ParameterSetNumVal("Optical Amplifier Test Pol Loss", false, 0, -1000, 1000, 100, "dB");   //  "Optical Amplifier Test Pol Loss"              Opt.Amp(Test Pol Loss)

            // NF calibration uses divisor 1000: the default 1000 is 1.000, within 0.100 to 10.000.
            array[346].ParameterSetNumVal("Optical Amplifier NF Calibration", false, 1000, 100, 10000, 1000, "");             //  "Optical Amplifier NF Calibration"                   Opt.Amp(NF Caribration)

            array[347].ParameterSetNumVal("Optical Amplifier Optical BPF Level Calibration", false, 0, 0, 3000, 100, "dB");             //  "Optical Amplifier Optical BPF Level Calibration"         Opt.Amp(Optical BPF Level    Caribration)

            // Band width defaults to 3.00 nm. Its multi-channel counterpart, 575, defaults to 0.
            array[348].ParameterSetNumVal("Optical Amplifier Optical BPF Band Width", false, 300, 0, 99999, 100, "nm");             //  "Optical Amplifier Optical BPF Band Width"                Opt.Amp(Optical BPF Band Width)

            array[349].ParameterSetList("Opt. Amp Pulse Method", false, 1, 0, 1, OnOffList);   //Opt.Amp(Pulse Method)

        }


        ////////////////////////////////////////////////////
        //     WDM関係パラメータインスタンス作成
        ////////////////////////////////////////////////////
        public static void CreateWDM_AppParameter(ParamBaseDoc[] array)
        {
            if (array == null)
                array = new ParamBaseDoc[608];

            array[350] = new DocParamList(350, "WDM Display Mode", true, true, IniLevel.IniLow);   //WDM(Display Mode)
            // The WDM peak type is the only DocParamModList in this file. Its Set call uses the
            // same ParameterSetList with WDMPeakTypListTbl as the LD (535) and multi-channel (568)
            // copies.
            array[351] = new DocParamModList(351, "WDM Peak Type", true, true, IniLevel.IniLow);   //WDM(検出タイプ)
            array[352] = new DocParamNum(352, "WDM Test Peak Slice Level", true, true, IniLevel.IniLow);   //WDM(Test Peak Slice Level) dB
            array[353] = new DocParamNum(353, "WDM Test Peak Search Threshold", true, true, IniLevel.IniLow);   //WDM(Test Peak Search Threshold) dB
            array[354] = new DocParamNum(354, "WDM Test Peak Threshold Cut Level", true, true, IniLevel.IniLow);   //WDM(Peak Threshold Cut Level) dB
            array[355] = new DocParamList(355, "WDM Delta Lambda Swicth", true, true, IniLevel.IniLow);   //WDM(Δλ SW) dB
            array[356] = new WaveLengthDocParam(356, "WDM Delta Lambda", true, true, IniLevel.IniLow);   //WDM(Δλ) nm
            array[357] = new DocParamList(357, "WDM Test Dip Type", true, true, IniLevel.IniLow);   //WDM(Test Dip Type)
            array[358] = new DocParamList(358, "WDM Test Dip Res Normalize", true, true, IniLevel.IniLow);   //WDM(Dip 分解能規格化)
            array[359] = new DocParamNum(359, "WDM Ref No.", true, true, IniLevel.IniLow);   //WDM(Ref.No.) nm
            array[360] = new DocParamNum(360, "WDM Page Top No.", true, true, IniLevel.IniLow);   //  "WDM Page Top No."          WDM(Page Top No.) nm

            array[522] = new DocParamList(522, "WDM Signal Detection Type", true, true, IniLevel.IniLow);   //WDM(信号レベル検出方式)
            array[523] = new WaveLengthDocParam(523, "WDM Sigma Power Signal BW", true, true, IniLevel.IniLow);   //WDM(Σパワー信号BW) nm
            array[524] = new WaveLengthDocParam(524, "WDM Noise Band Width", true, true, IniLevel.IniLow);   //WDM(雑音BW) nm
            array[525] = new DocParamList(525, "WDM Noise Detection Type", true, true, IniLevel.IniLow);   //WDM(Noise Detection Type)
            array[526] = new DocParamList(526, "WDM Fitting Curve", true, true, IniLevel.IniLow);   //WDM(フィティング回帰曲線種別)
            array[527] = new DocParamList(527, "WDM Fitting Curve Display", true, true, IniLevel.IniLow);   //WDM(Fitting Curve Display)
            array[528] = new DocParamList(528, "WDM Area Type", true, true, IniLevel.IniLow);   //WDM(Area Type)
            array[529] = new WaveLengthDocParam(529, "WDM Ch Noise Fitting Span", true, true, IniLevel.IniLow);   //WDM(Ch雑音Fitting Span) nm
            array[530] = new WaveLengthDocParam(530, "WDM Ch Noise Mask Span", true, true, IniLevel.IniLow);   //WDM(Ch雑音Mask Span) nm
            array[531] = new WaveLengthDocParam(531, "WDM Left Area Noise Position", true, true, IniLevel.IniLow);   //WDM(左雑音位置) nm
            array[532] = new WaveLengthDocParam(532, "WDM Left Area Span", true, true, IniLevel.IniLow);   //WDM(左雑音Span) nm
            array[533] = new WaveLengthDocParam(533, "WDM Right Area Noise Position", true, true, IniLevel.IniLow);   //WDM(右雑音位置) nm
            array[534] = new WaveLengthDocParam(534, "WDM Right Area Span", true, true, IniLevel.IniLow);   //WDM(右雑音Span) nm
        }


        ////////////////////////////////////////////////////
        //     WDM関係パラメータインスタンスに値をセット
        ////////////////////////////////////////////////////
        public static void SetWDM_AppParameter(ParamBase[] array)
        {


            // A default of 1 selects "SNR" among the four display modes.
            array[350].ParameterSetList("Display\nMode", false, 1, 0, 3, WDMDispTypListTbl);     //  "WDM Display Mode"          WDM(Display Mode)

            array[351].ParameterSetList("Detection Type", false, 0, 0, 1, WDMPeakTypListTbl);     //  "WDM Peak Type"              WDM(検出タイプ)

            array[352].ParameterSetNumVal("S. Level", false, 300, 1, 500, 10, "dB");        //  "WDM Test Peak Slice Level"              WDM(Test Peak Slice Level) dB

            array[353].ParameterSetNumVal("Search Threshold", false, 10, 1, 1000, 100, "dB");  //  "WDM Test Peak Search Threshold"    WDM(Test Peak Search Threshold) dB

            array[354].ParameterSetNumVal("Threshold Cut Level", false, 30, 1, 500, 10, "dB");  //  "WDM Test Peak Threshold Cut Level"   WDM(Peak Threshold Cut Level) dB

            array[355].ParameterSetList("WDM Delta Lambda Swicth", false, 1, 0, 1, OnOffList);   //  "WDM Delta Lambda Swicth"               WDM(Δλ SW)  dB

            array[356].ParameterSetNumVal("Noise Position", false, 40, 1, 2000, 100, "nm");     //  "WDM Delta Lambda"                  WDM(Δλ) nm

            array[357].ParameterSetList("Point", false, 3, 0, 3, LDNoiseTypListTbl);     //  "WDM Noise Type"                     WDM(Test Dip Type)

            array[358].ParameterSetList("Normalization", false, 1, 0, 1, OnOffList);     //  "WDM Test Dip Res Normalize"            WDM(Dip 分解能規格化)

            // The minimum, maximum and default are all 1, so this value cannot change through
            // these bounds. The same holds for 360, 573 and 606.
            array[359].ParameterSetNumVal("Ref No.", false, 1, 1, 1, 1, "");        //  "WDM Ref No."                    WDM(Ref.No.)

            array[360].ParameterSetNumVal("Page Top No.", false, 1, 1, 1, 1, "");   //  "WDM Page Top No."                   WDM(Page Top No.)

            array[522].ParameterSetList("Detection Type", false, 0, 0, 1, SignalLevelType);     //  "WDM Signal Detection Type"                 WDM(信号レベル検出方式)

            array[523].ParameterSetNumVal("Signal BW", false, 40, 1, 5000, 100, "nm");      //  "WDM Sigma Power Signal BW"               WDM(Σパワー信号BW)

            // Noise BW uses divisor 10: the default 1 is 0.1 nm, within 0.1 to 1.0 nm. LD 539 uses
            // the same values.
            array[524].ParameterSetNumVal("Noise BW", false, 1, 1, 10, 10, "nm");      //  "WDM Noise BW"                      WDM(雑音BW)

            array[525].ParameterSetList("Detection Type", false, 0, 0, 1, NoiseLevelType);     //  "WDM Noise Detection Type"                 WDM(信号レベル検出方式)

            array[526].ParameterSetList("Fitting Curve", false, 0, 0, 4, FittingType);      //  "WDM Fitting Curve"           WDM(フィティング回帰曲線種別)

            array[527].ParameterSetList("Fitting Curve Display", false, 0, 0, 1, OnOffList);    //  "WDM Fitting Curve Display"           WDM(Fitting Curve Display)

            array[528].ParameterSetList("Area Type", false, 0, 0, 1, AreaType);      //  "WDM Area Type"                   WDM(Area Type)

            array[529].ParameterSetNumVal("Fitting Span", false, 80, 1, 2000, 100, "nm");      //  "WDM Ch Noise Fitting Span"                    WDM(Ch雑音Fitting Span)

            array[530].ParameterSetNumVal("Mask Span", false, 40, 1, 2000, 100, "nm");      //  "WDM Ch Noise Mask Span"                      WDM(Ch雑音Mask Span)

            // The noise area positions and widths default to 10.00 nm, within 0.01 to 100.00 nm.
            array[531].ParameterSetNumVal("Left Area Noise Position", false, 1000, 1, 10000, 100, "nm");      //  "WDM Left Area Noise Position"            WDM(左雑音位置)

            array[532].ParameterSetNumVal("Left Area Band Width", false, 1000, 1, 10000, 100, "nm");      //  "WDM Left Area Span"                         WDM(左雑音Span)

            array[533].ParameterSetNumVal("Right Area Noise Position", false, 1000, 1, 10000, 100, "nm");      //  "WDM Right Area Noise Position"           WDM(右雑音位置)

            array[534].ParameterSetNumVal("Right Area Band Width", false, 1000, 1, 10000, 100, "nm");      //  "WDM Right Area Span"                     WDM(右雑音Span)

        }


        ////////////////////////////////////////////////////
        //     LD関係パラメータインスタンス作成
        ////////////////////////////////////////////////////
        public static void CreateLD_AppParameter(ParamBaseDoc[] array)
        {
            if (array == null)
                array = new ParamBaseDoc[608];

            // The LD parameters use two id ranges, 361 to 369 and 535 to 550, plus 578 and 589.
            // The Set method must cover each of them.
            array[361] = new DocParamNum(361, "LD ndB Width (Level)", true, true, IniLevel.IniLow);   //LD(ndB Width(Level)) dB
            array[362] = new DocParamList(362, "LD Side Mode", true, true, IniLevel.IniLow);   //LD(SMSRパラメータ)
            array[363] = new DocParamList(363, "LD Noise Type", true, true, IniLevel.IniLow);   //LD(Noise Type)
            array[364] = new DocParamList(364, "LD Method", true, true, IniLevel.IniLow);   //LD(検出方式)
            array[365] = new DocParamList(365, "LD Noise Distance Switch", true, true, IniLevel.IniLow);   //LD(雑音検出距離SW)
            array[366] = new WaveLengthDocParam(366, "LD Noise Distance", true, true, IniLevel.IniLow);   //LD(Noise Distance) nm
            array[367] = new WaveLengthDocParam(367, "LD Signal Width", true, true, IniLevel.IniLow);   //LD(Signal Width) nm
            array[368] = new WaveLengthDocParam(368, "LD Noise Width", true, true, IniLevel.IniLow);   //LD(Noise Width) nm
            array[369] = new DocParamNum(369, "LD k Sigma", true, true, IniLevel.IniLow);   //LD(kσ)
            array[535] = new DocParamList(535, "LD Peak Type", true, true, IniLevel.IniLow);   //LD(検出タイプ)
            array[536] = new DocParamNum(536, "LD Test Peak Threshold Cut Level", true, true, IniLevel.IniLow);   //LD(Pk.Threshold切断Level) dB
            array[537] = new DocParamList(537, "LD Signal Detection Type", true, true, IniLevel.IniLow);   //LD(信号レベル検出方式)
            array[538] = new WaveLengthDocParam(538, "LD Sigma Power Signal BW", true, true, IniLevel.IniLow);   //LD(Σパワー信号BW) nm
            array[539] = new WaveLengthDocParam(539, "LD Noise Band Width", true, true, IniLevel.IniLow);   //LD(雑音BW) nm
            array[540] = new DocParamList(540, "LD Noise Detection Type", true, true, IniLevel.IniLow);   //LD(Noise Detection Type)
            array[541] = new DocParamList(541, "LD Fitting Curve", true, true, IniLevel.IniLow);   //LD(フィティング回帰曲線種別)
            array[542] = new DocParamList(542, "LD Fitting Curve Display", true, true, IniLevel.IniLow);   //LD(Fitting Curve Display)
            array[543] = new DocParamList(543, "LD Area Type", true, true, IniLevel.IniLow);   //LD(Area Type)
            array[544] = new WaveLengthDocParam(544, "LD Ch Noise Fitting Span", true, true, IniLevel.IniLow);   //LD(Ch雑音Fitting Span) nm
            array[545] = new WaveLengthDocParam(545, "LD Ch Noise Mask Span", true, true, IniLevel.IniLow);   //LD(Ch雑音Mask Span) nm
            array[546] = new WaveLengthDocParam(546, "LD Left Area Noise Position", true, true, IniLevel.IniLow);   //LD(左雑音位置) nm
            array[547] = new WaveLengthDocParam(547, "LD Left Area Span", true, true, IniLevel.IniLow);   //LD(左雑音Span) nm
            array[548] = new WaveLengthDocParam(548, "LD Right Area Noise Position", true, true, IniLevel.IniLow);   //LD(右雑音位置) nm
            array[549] = new WaveLengthDocParam(549, "LD Right Area Span", true, true, IniLevel.IniLow);   //LD(右雑音Span) nm
            array[550] = new DocParamNum(550, "LD Search Resolution", true, true, IniLevel.IniLow);   //LD(Search Resolution)
            array[578] = new DocParamNum(578, "LD ndB Width", true, true, IniLevel.IniLow);   //LD(ndB Width)
            array[589] = new DocParamList(589, "LD Include Noise Level", true, true, IniLevel.IniLow);   //LD(Include Noise Level)

        }


        ////////////////////////////////////////////////////
        //   LD関係パラメータインスタンスに値をセット
        ////////////////////////////////////////////////////
        public static void SetLD_AppParameter(ParamBase[] array)
        {
            array[361].ParameterSetNumVal("Slice Level", false, 200, 1, 500, 10, "dB");      //  "LD ndB Width (Level)"              LD(ndB Width(Level))

            array[362].ParameterSetList("SMSR\nParameter", false, 0, 0, 2, LDSideListTbl);       //  "LD Side Mode"                    LD(SMSRパラメータ)

            array[363].ParameterSetList("Point", false, 3, 0, 3, LDNoiseTypListTbl);       //  "LD Noise Type"                     LD(Noise Type)

            array[364].ParameterSetList("Method\nPoint/Integral", false,
                                 0, 0, 1, PoiIntegListTbl);    //  "LD Method"                   LD(検出方式)

            array[365].ParameterSetList("LD Noise Distance Switch", false, 1, 0, 1, OnOffList);  //  "LD Noise Distance Switch"              LD(雑音検出距離SW)

            array[366].ParameterSetNumVal("Noise Position", false, 40, 1, 2000, 100, "nm");    //  "LD Noise Distance"                 LD(Noise Distance)

            array[367].ParameterSetNumVal("Signal Width", false, 10, 1, 2000, 100, "nm");     //  "LD Signal Width"                   LD(Signal Width)

            array[368].ParameterSetNumVal("Noise Width", false, 20, 1, 2000, 100, "nm");     //  "LD Noise Width"                    LD(Noise Width)

            String SIGMA1 = ParamLib.SIGMA;
            String SIGMA2 = "K" + ParamLib.SIGMA;
            array[369].ParameterSetNumVal(SIGMA2, false, 607, 100, 1000, 100, SIGMA1);       //  "LD k Sigma"                  LD(kσ)
            array[535].ParameterSetList("Detection Type", false, 0, 0, 1, WDMPeakTypListTbl);     //  "LD Peak Type"              LD(検出タイプ)

            array[536].ParameterSetNumVal("Threshold Cut Level", false, 30, 1, 500, 10, "dB");  //  "LD Test Peak Threshold Cut Level"    LD(Pk.Threshold切断Level) dB

            array[537].ParameterSetList("Detection Type", false, 0, 0, 1, SignalLevelType);     //  "LD Signal Detection Type"                 LD(信号レベル検出方式)

            array[538].ParameterSetNumVal("Signal BW", false, 40, 1, 5000, 100, "nm");      //  "LD Sigma Power Signal BW"                LD(Σパワー信号BW)

            array[539].ParameterSetNumVal("Noise BW", false, 1, 1, 10, 10, "nm");      //  "LD Noise BW"                       LD(雑音BW)

            array[540].ParameterSetList("Detection Type", false, 0, 0, 1, NoiseLevelType);     //  "LD Noise Detection Type"                 LD(信号レベル検出方式)

            array[541].ParameterSetList("Fitting Curve", false, 0, 0, 4, FittingType);      //  "LD Fitting Curve"            LD(フィティング回帰曲線種別)

            array[542].ParameterSetList("Fitting Curve Display", false, 0, 0, 1, OnOffList);    //  "LD Fitting Curve Display"            LD(Fitting Curve Display)

            array[543].ParameterSetList("Area Type", false, 0, 0, 1, AreaType);                      //  "LD Area Type"                LD(Area Type)

            array[544].ParameterSetNumVal("Fitting Span", false, 80, 1, 2000, 100, "nm");       //  "LD Ch Noise Fitting Span"                    LD(Ch雑音Fitting Span)

            array[545].ParameterSetNumVal("Mask Span", false, 40, 1, 2000, 100, "nm");      //  "LD Ch Noise Mask Span"                      LD(Ch雑音Mask Span)

            array[546].ParameterSetNumVal("Left Area Noise Position", false, 1000, 1, 10000, 100, "nm");  //  "LD Left Area Noise Position"            LD(左雑音位置)

            array[547].ParameterSetNumVal("Left Area Band Width", false, 1000, 1, 10000, 100, "nm");      //  "LD Left Area Span"                         LD(左雑音Span)

            array[548].ParameterSetNumVal("Right Area Noise Position", false, 1000, 1, 10000, 100, "nm"); //  "LD Right Area Noise Position"           LD(右雑音位置)

            array[549].ParameterSetNumVal("Right Area Band Width", false, 1000, 1, 10000, 100, "nm");      //  "LD Right Area Span"                     LD(右雑音Span)

            array[550].ParameterSetNumVal("Search Resolution", false, 10, 10, 1000, 100, "dB");    //  "LD Search Resolution"    LD(Search Resolution)

            array[578].ParameterSetNumVal("ndB Width", false, 200, 1, 500, 10, "dB");    //  "LD ndB Width" LD(ndB Width)

            array[589].ParameterSetList("Signal Level", false, 1, 0, 1, SignalLevel);                //  "LD Include Noise Level" LD(Include Noise Level)
        }


        ////////////////////////////////////////////////////
        //  Opt.Amp(Multi Channel)関係パラメータインスタンス作成
        ////////////////////////////////////////////////////
        public static void CreateOptAmpMulti_AppParameter(ParamBaseDoc[] array)
        {
            if (array == null)
                array = new ParamBaseDoc[608];

            array[551] = new DocParamList(551, "Opt.Amp(Multi Channel) Display Mode", true, true, IniLevel.IniLow);   //Opt.Amp(Multi Channel) Display Mode
            array[552] = new DocParamList(552, "Opt.Amp(Multi Channel) Method", true, true, IniLevel.IniLow);   //Opt.Amp(Multi Channel) Method
            array[553] = new DocParamList(553, "Opt.Amp(Multi Channel) Write to", true, true, IniLevel.IniLow);   //Opt.Amp(Multi Channel) Write to
            array[554] = new DocParamListUnique(554, "Opt.Amp(Multi Channel) Pin", true, true, IniLevel.IniLow);   //Opt.Amp(Multi Channel) Pin
            array[555] = new DocParamListUnique(555, "Opt.Amp(Multi Channel) Pout", true, true, IniLevel.IniLow);   //Opt.Amp(Multi Channel) Pout
            array[556] = new DocParamList(556, "Opt.Amp(Multi Channel) Detection Type", true, true, IniLevel.IniLow);   //Opt.Amp(Multi Channel) Detection Type
            array[557] = new DocParamList(557, "Opt.Amp(Multi Channel) Noise Position Mode", true, true, IniLevel.IniLow);   //Opt.Amp(Multi Channel) Noise Position Mode
            array[558] = new WaveLengthDocParam(558, "Opt.Amp(Multi Channel) Noise Position", true, true, IniLevel.IniLow);   //Opt.Amp(Multi Channel) Noise Position
            array[559] = new DocParamList(559, "Opt.Amp(Multi Channel) Fitting Span Mode", true, true, IniLevel.IniLow);   //Opt.Amp(Multi Channel) Fitting Span Mode
            array[560] = new WaveLengthDocParam(560, "Opt.Amp(Multi Channel) Fitting Span", true, true, IniLevel.IniLow);   //Opt.Amp(Multi Channel) Fitting Span
            array[561] = new WaveLengthDocParam(561, "Opt.Amp(Multi Channel) Masked Span", true, true, IniLevel.IniLow);   //Opt.Amp(Multi Channel) Masked Span
            array[562] = new DocParamList(562, "Opt.Amp(Multi Channel) Fitting Curve", true, true, IniLevel.IniLow);   //Opt.Amp(Multi Channel) Fitting Curve
            array[563] = new DocParamList(563, "Opt.Amp(Multi Channel) Fitting Curve Display", true, true, IniLevel.IniLow);   //Opt.Amp(Multi Channel) Fitting Curve Display
            array[564] = new DocParamList(564, "Opt.Amp(Multi Channel) NF Select", true, true, IniLevel.IniLow);   //Opt.Amp(Multi Channel) NF Select
            array[565] = new DocParamList(565, "Opt.Amp(Multi Channel) Actual Resolution", true, true, IniLevel.IniLow);   //Opt.Amp(Multi Channel) Actual Resolution
            array[566] = new DocParamNum(566, "Opt.Amp(Multi Channel) Slice Level", true, true, IniLevel.IniLow);   //Opt.Amp(Multi Channel) Slice Level
            array[567] = new DocParamNum(567, "Opt.Amp(Multi Channel) Search Threshold", true, true, IniLevel.IniLow);   //Opt.Amp(Multi Channel) Search Threshold
            array[568] = new DocParamList(568, "Opt.Amp(Multi Channel) Wl Detection Type", true, true, IniLevel.IniLow);   //Opt.Amp(Multi Channel) Wl Detection Type
            array[569] = new DocParamNum(569, "Opt.Amp(Multi Channel) Peak Threshold Cut Level", true, true, IniLevel.IniLow);   //Opt.Amp(Multi Channel) Peak Threshold Cut Level
            array[570] = new DocParamNum(570, "Opt.Amp(Multi Channel) NF Calibration", true, true, IniLevel.IniLow);   //Opt.Amp(Multi Channel) NF Calibration
            array[571] = new DocParamNum(571, "Opt.Amp(Multi Channel) Pin Loss", true, true, IniLevel.IniLow);   //Opt.Amp(Multi Channel) Pin Loss
            array[572] = new DocParamNum(572, "Opt.Amp(Multi Channel) Pout Loss", true, true, IniLevel.IniLow);   //Opt.Amp(Multi Channel) Pout Loss
            array[573] = new DocParamNum(573, "Opt.Amp(Multi Channel) Page Top No.", true, true, IniLevel.IniLow);    //Opt.Amp(Multi Channel) Page Top No.
            array[574] = new DocParamNum(574, "Opt.Amp(Multi Channel) Optical BPF Level Calibration", true, true, IniLevel.IniLow);     //Opt.Amp(Multi Channel) Optical BPF Level Calibration
            array[575] = new DocParamNum(575, "Opt.Amp(Multi Channel) Optical BPF Band Width", true, true, IniLevel.IniLow);    //Opt.Amp(Multi Channel) Optical BPF Band Width
        }


        ////////////////////////////////////////////////////
        // Opt.Amp(Multi Channel)関係パラメータインスタンスに値をセット
        ////////////////////////////////////////////////////
        public static void SetOptAmpMulti_AppParameter(ParamBase[] array)
        {
            //Areaの範囲Traceの選択
            long[] seltrace ={ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };
            // The same scheme as the single-channel amplifier test, with only Pin and Pout. Pin
            // starts on A and excludes B; Pout starts on B and excludes A.
            bool[] selarea1 ={ true, false, false, true, true, true, true, true, true, true };
            bool[] selarea2 ={ false, true, false, true, true, true, true, true, true, true };

            array[551].ParameterSetList("Display Mode", false, 0, 0, 1, OAmpMultiDispModeListTbl);  //  "Optical Amplifier Multi Display Mode"         Opt.Amp(Multi Channel) Display Mode

            array[552].ParameterSetList("ISS \nMethod", false, 0, 0, 2, OAmpMultiMethodListTbl);  //  "Optical Amplifier ISS Method"            Opt.Amp(Multi Channel) Method

            array[553].ParameterSetList("Write to", false, 0, 0, 1, OAmpMultiWritetoListTbl);  //  "Optical Amplifier Multi Write to"        Opt.Amp(Multi Channel) Write to

            array[554].ParameterSetListUnique("Pin", false, 0, TraceIniListTbl, seltrace, selarea1);   //  "Optical Amplifier Multi Pin"   Opt.Amp(Multi Channel) Pin

            array[555].ParameterSetListUnique("Pout", false, 1, TraceIniListTbl, seltrace, selarea2); ;   //  "Optical Amplifier Multi Pout"   Opt.Amp(Multi Channel) Pout

            array[556].ParameterSetList("Detection Type", false, 0, 0, 1, OAmpMultiDetectTypeListTbl);  //  "Optical Amplifier Multi Detection Type"   Opt.Amp(Multi Channel) Detection Type

            array[557].ParameterSetList("Point", false, 0, 0, 2, OAmpMultiNoisePosListTbl);  //  "Optical Amplifier Multi Noise Position Mode"   Opt.Amp(Multi Channel) Detection Type

            // Noise position and fitting span default to 0.80 nm and masked span to 0.60 nm, each
            // within 0.10 to 100.00 nm.
            array[558].ParameterSetNumVal("Noise Position", false, 80, 10, 10000, 100, "nm");  //  "Optical Amplifier Multi Noise Position"   Opt.Amp(Multi Channel) Noise Position

            array[559].ParameterSetList("Fitting Span Mode", false, 0, 0, 1, FitSpanModeListTbl);     //  "Optical Amplifier Multi Fitting Span Mode"       Opt.Amp(Multi Channel) Fitting Span Mode

            array[560].ParameterSetNumVal("Fitting Span", false, 80, 10, 10000, 100, "nm");   //  "Optical Amplifier Multi Fitting Span"    Opt.Amp(Multi Channel) Fitting Span

            array[561].ParameterSetNumVal("Masked Span", false, 60, 10, 10000, 100, "nm");   //  "Optical Amplifier Multi Masked Span"     Opt.Amp(Multi Channel) Masked Span

            array[562].ParameterSetList("Fitting Curve", false, 0, 0, 4, FittingType);      //  "Optical Amplifier Multi Fitting Curve"   Opt.Amp(Multi Channel) Fitting Curve

            array[563].ParameterSetList("Fitting Curve Display", false, 0, 0, 1, OnOffList);      //  "Optical Amplifier Multi Fitting Curve Display"  Opt.Amp(Multi Channel) Fitting Curve Display

            array[564].ParameterSetList("NF Select", false, 0, 0, 1, NFSeleListTbl);      //  "Optical Amplifier Multi NF Select"                    Opt.Amp(Multi Channel) NF Select

            array[565].ParameterSetList("Actual Resolution", false, 1, 0, 1, OAmpMultiActResListTbl);     //  "Optical Amplifier Multi Actual Resolution"       Opt.Amp(Multi Channel) Actual Resolution

            array[566].ParameterSetNumVal("Slice Level", false, 300, 1, 500, 10, "dB");   //  "Optical Amplifier Multi Slice Level"   Opt.Amp(Multi Channel) Slice Level

            array[567].ParameterSetNumVal("Search Threshold", false, 10, 1, 1000, 100, "dB");   //  "Optical Amplifier Multi Search Threshold"  Opt.Amp(Multi Channel) Search Threshold

            array[568].ParameterSetList("Detection Type", false, 0, 0, 1, WDMPeakTypListTbl);     //  "Optical Amplifier Multi Wl Detection Type"         Opt.Amp(Multi Channel) Wl Detection Type

            array[569].ParameterSetNumVal("Threshold Cut Level", false, 30, 1, 500, 10, "dB");  //  "Optical Amplifier Multi Peak Threshold Cut Level"    Opt.Amp(Multi Channel) Peak Threshold Cut Level

            array[570].ParameterSetNumVal("NF Calibration", false, 1000, 100, 10000, 1000, "");                                   //  "Optical Amplifier Multi NF Calibration"                   Opt.Amp(Multi Channel) NF Calibration

            array[571].ParameterSetNumVal("Pin Loss", false, 0, -1000, 1000, 100, "dB");    //  "Optical Amplifier Multi Pin Loss"                  Opt.Amp(Multi Channel) Pin Loss

            array[572].ParameterSetNumVal("Pout Loss", false, 0, -1000, 1000, 100, "dB");    //  "Optical Amplifier Multi Pout Loss"                 Opt.Amp(Multi Channel) Pout Loss

            array[573].ParameterSetNumVal("Page Top No.", false, 1, 1, 1, 1, "");   //  "Optical Amplifier Multi Page Top No.    Opt.Amp(Multi Channel) Page Top No.

            array[574].ParameterSetNumVal("Optical BPF Level Calibration", false, 0, 0, 3000, 100, "dB");            //  "Optical Amplifier Multi Optical BPF Level Calibration"                Opt.Amp(Multi Channel) Optical BPF Level Calibration

            array[575].ParameterSetNumVal("Optical BPF Band Width", false, 0, 0, 99999, 100, "nm");            //  "Optical Amplifier Multi Optical BPF Band Width"                     Opt.Amp(Multi Channel) Optical BPF Band Width
        }


        ////////////////////////////////////////////////////
        //     スペクトル測定関係パラメータインスタンス作成
        ////////////////////////////////////////////////////
        public static void CreateSpectrumMeasParameter(ParamBaseDoc[] array)
        {
            if (array == null)
                array = new ParamBaseDoc[608];

            // Parameters 378 to 421 come in groups of eleven, a shared entry followed by traces A
            // to J.
            array[378] = new DocParamList(378, "Spectrum Measure Dynamic Range Normal/High", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  ダイナミックレンジ  通常/高 
            array[379] = new DocParamList(379, "Spectrum Measure Dynamic Range Normal/High (Trace A)", true, true, IniLevel.IniLow);     //スペクトル測定 SMD  ダイナミックレンジ  通常/高 (Trace A)
            array[380] = new DocParamList(380, "Spectrum Measure Dynamic Range Normal/High (Trace B)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  ダイナミックレンジ  通常/高 (Trace B)
            array[381] = new DocParamList(381, "Spectrum Measure Dynamic Range Normal/High (Trace C)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  ダイナミックレンジ  通常/高 (Trace C)
            array[382] = new DocParamList(382, "Spectrum Measure Dynamic Range Normal/High (Trace D)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  ダイナミックレンジ  通常/高 (Trace D)
            array[383] = new DocParamList(383, "Spectrum Measure Dynamic Range Normal/High (Trace E)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  ダイナミックレンジ  通常/高 (Trace E)
            array[384] = new DocParamList(384, "Spectrum Measure Dynamic Range Normal/High (Trace F)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  ダイナミックレンジ  通常/高 (Trace F)
            array[385] = new DocParamList(385, "Spectrum Measure Dynamic Range Normal/High (Trace G)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  ダイナミックレンジ  通常/高 (Trace G)
            array[386] = new DocParamList(386, "Spectrum Measure Dynamic Range Normal/High (Trace H)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  ダイナミックレンジ  通常/高 (Trace H)
            array[387] = new DocParamList(387, "Spectrum Measure Dynamic Range Normal/High (Trace I)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  ダイナミックレンジ  通常/高 (Trace I)
            array[388] = new DocParamList(388, "Spectrum Measure Dynamic Range Normal/High (Trace J)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  ダイナミックレンジ  通常/高 (Trace J)
            array[389] = new DocParamList(389, "Spectrum Measure External Trigger Delay (Mode)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  External trigger delay time（モード）
            array[390] = new DocParamList(390, "Spectrum Measure External Trigger Delay (Mode) (Trace A)", true, true, IniLevel.IniLow);   //スペクトル測定 SMD  External trigger delay time（モード）  (Trace A)
            array[391] = new DocParamList(391, "Spectrum Measure External Trigger Delay (Mode) (Trace B)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  External trigger delay time（モード）  (Trace B)
            array[392] = new DocParamList(392, "Spectrum Measure External Trigger Delay (Mode) (Trace C)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  External trigger delay time（モード）  (Trace C)
            array[393] = new DocParamList(393, "Spectrum Measure External Trigger Delay (Mode) (Trace D)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  External trigger delay time（モード）  (Trace D)
            array[394] = new DocParamList(394, "Spectrum Measure External Trigger Delay (Mode) (Trace E)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  External trigger delay time（モード）  (Trace E)
            array[395] = new DocParamList(395, "Spectrum Measure External Trigger Delay (Mode) (Trace F)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  External trigger delay time（モード）  (Trace F)
            array[396] = new DocParamList(396, "Spectrum Measure External Trigger Delay (Mode) (Trace G)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  External trigger delay time（モード）  (Trace G)
            array[397] = new DocParamList(397, "Spectrum Measure External Trigger Delay (Mode) (Trace H)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  External trigger delay time（モード）  (Trace H)
            array[398] = new DocParamList(398, "Spectrum Measure External Trigger Delay (Mode) (Trace I)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  External trigger delay time（モード）  (Trace I)
            array[399] = new DocParamList(399, "Spectrum Measure External Trigger Delay (Mode) (Trace J)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  External trigger delay time（モード）  (Trace J)
            array[400] = new DocParamNum(400, "Spectrum Measure External Trigger Delay (Time)", true, true, IniLevel.IniLow);   //スペクトル測定 SMD  External trigger delay time（時間）
            array[401] = new DocParamNum(401, "Spectrum Measure External Trigger Delay (Time) (Trace A)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  External trigger delay time（時間）  (Trace A)
            array[402] = new DocParamNum(402, "Spectrum Measure External Trigger Delay (Time) (Trace B)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  External trigger delay time（時間）  (Trace B)
            array[403] = new DocParamNum(403, "Spectrum Measure External Trigger Delay (Time) (Trace C)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  External trigger delay time（時間）  (Trace C)
            array[404] = new DocParamNum(404, "Spectrum Measure External Trigger Delay (Time) (Trace D)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  External trigger delay time（時間）  (Trace D)
            array[405] = new DocParamNum(405, "Spectrum Measure External Trigger Delay (Time) (Trace E)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  External trigger delay time（時間）  (Trace E)
            array[406] = new DocParamNum(406, "Spectrum Measure External Trigger Delay (Time) (Trace F)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  External trigger delay time（時間）  (Trace F)
            array[407] = new DocParamNum(407, "Spectrum Measure External Trigger Delay (Time) (Trace G)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  External trigger delay time（時間）  (Trace G)
            array[408] = new DocParamNum(408, "Spectrum Measure External Trigger Delay (Time) (Trace H)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  External trigger delay time（時間）  (Trace H)
            array[409] = new DocParamNum(409, "Spectrum Measure External Trigger Delay (Time) (Trace I)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  External trigger delay time（時間）  (Trace I)
            array[410] = new DocParamNum(410, "Spectrum Measure External Trigger Delay (Time) (Trace J)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  External trigger delay time（時間）  (Trace J)
            array[411] = new DocParamNum(411, "Spectrum Measure Interval Time", true, true, IniLevel.IniLow);   //スペクトル測定 SMD  インターバル測定時間設定（時間）
            array[412] = new DocParamNum(412, "Spectrum Measure Interval Time (Trace A)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  インターバル測定時間設定（時間）  (Trace A)
            array[413] = new DocParamNum(413, "Spectrum Measure Interval Time (Trace B)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  インターバル測定時間設定（時間）  (Trace B)
            array[414] = new DocParamNum(414, "Spectrum Measure Interval Time (Trace C)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  インターバル測定時間設定（時間）  (Trace C)
            array[415] = new DocParamNum(415, "Spectrum Measure Interval Time (Trace D)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  インターバル測定時間設定（時間）  (Trace D)
            array[416] = new DocParamNum(416, "Spectrum Measure Interval Time (Trace E)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  インターバル測定時間設定（時間）  (Trace E)
            array[417] = new DocParamNum(417, "Spectrum Measure Interval Time (Trace F)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  インターバル測定時間設定（時間）  (Trace F)
            array[418] = new DocParamNum(418, "Spectrum Measure Interval Time (Trace G)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  インターバル測定時間設定（時間）  (Trace G)
            array[419] = new DocParamNum(419, "Spectrum Measure Interval Time (Trace H)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  インターバル測定時間設定（時間）  (Trace H)
            array[420] = new DocParamNum(420, "Spectrum Measure Interval Time (Trace I)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  インターバル測定時間設定（時間）  (Trace I)
            array[421] = new DocParamNum(421, "Spectrum Measure Interval Time (Trace J)", true, true, IniLevel.IniLow);    //スペクトル測定 SMD  インターバル測定時間設定（時間）  (Trace J)

        }

        ////////////////////////////////////////////////////
        //スペクトル測定関係パラメータインスタンスに値をセット
        ////////////////////////////////////////////////////
        public static void SetSpectrumMeasParameter(ParamBase[] array)
        {


            array[378].ParameterSetList("Dynamic\nRange", false, 0, 0, 1, NormHighListTbl);     //  "Spectrum Measure Dynamic Range Normal/High"      スペクトル測定, SMD dynamic range 規格化/高感度(Trace A)

            array[379].ParameterSetList("Dynamic\nRange", false, 0, 0, 1, NormHighListTbl);     //  "Spectrum Measure Dynamic Range Normal/High (Trace A)"    スペクトル測定, SMD dynamic range 規格化/高感度(Trace B)

            array[380].ParameterSetList("Dynamic\nRange", false, 0, 0, 1, NormHighListTbl);     //  "Spectrum Measure Dynamic Range Normal/High (Trace B)"    スペクトル測定, SMD dynamic range 規格化/高感度(Trace C)

            array[381].ParameterSetList("Dynamic\nRange", false, 0, 0, 1, NormHighListTbl);     //  "Spectrum Measure Dynamic Range Normal/High (Trace C)"      スペクトル測定, SMD dynamic range 規格化/高感度(Trace D)

            array[382].ParameterSetList("Dynamic\nRange", false, 0, 0, 1, NormHighListTbl);     //  "Spectrum Measure Dynamic Range Normal/High (Trace D)"      スペクトル測定, SMD dynamic range 規格化/高感度(Trace E)

            array[383].ParameterSetList("Dynamic\nRange", false, 0, 0, 1, NormHighListTbl);     //  "Spectrum Measure Dynamic Range Normal/High (Trace E)"      スペクトル測定, SMD dynamic range 規格化/高感度(Trace F)

            array[384].ParameterSetList("Dynamic\nRange", false, 0, 0, 1, NormHighListTbl);     //  "Spectrum Measure Dynamic Range Normal/High (Trace F)"      スペクトル測定, SMD dynamic range 規格化/高感度(Trace G)

            array[385].ParameterSetList("Dynamic\nRange", false, 0, 0, 1, NormHighListTbl);     //  "Spectrum Measure Dynamic Range Normal/High (Trace G)"      スペクトル測定, SMD dynamic range 規格化/高感度(Trace H)

            array[386].ParameterSetList("Dynamic\nRange", false, 0, 0, 1, NormHighListTbl);     //  "Spectrum Measure Dynamic Range Normal/High (Trace H)"      スペクトル測定, SMD dynamic range 規格化/高感度(Trace I)

            array[387].ParameterSetList("Dynamic\nRange", false, 0, 0, 1, NormHighListTbl);     //  "Spectrum Measure Dynamic Range Normal/High (Trace I)"      スペクトル測定, SMD dynamic range 規格化/高感度(Trace J)

            array[388].ParameterSetList("Dynamic\nRange", false, 0, 0, 1, NormHighListTbl);     //  "Spectrum Measure Dynamic Range Normal/High (Trace J)"      スペクトル測定, SMD dynamic range  対象Trace

            array[389].ParameterSetList("Spectrum Measure External Trigger Delay (Mode)", false,
                                 1, 0, 1, OnOffList);    //  "Spectrum Measure External Trigger Delay (Mode)"			External trigger delay time（モード)

            array[390].ParameterSetList("Spectrum Measure External Trigger Delay (Mode)", false,
                                 1, 0, 1, OnOffList);    //  "Spectrum Measure External Trigger Delay (Mode (TraceA)"			External trigger delay time（モード) (Trace A)

            array[391].ParameterSetList("Spectrum Measure External Trigger Delay (Mode)", false,
                                 1, 0, 1, OnOffList);    //  "Spectrum Measure External Trigger Delay (Mode (TraceB)"			External trigger delay time（モード) (Trace B)

            array[392].ParameterSetList("Spectrum Measure External Trigger Delay (Mode)", false,
                                 1, 0, 1, OnOffList);    //  "Spectrum Measure External Trigger Delay (Mode (TraceC)"			External trigger delay time（モード) (Trace C)

            array[393].ParameterSetList("Spectrum Measure External Trigger Delay (Mode)", false,
                                 1, 0, 1, OnOffList);    //  "Spectrum Measure External Trigger Delay (Mode (TraceD)"			External trigger delay time（モード) (Trace D)

            array[394].ParameterSetList("Spectrum Measure External Trigger Delay (Mode)", false,
                                 1, 0, 1, OnOffList);    //  "Spectrum Measure External Trigger Delay (Mode (TraceE)"			External trigger delay time（モード) (Trace E)

            array[395].ParameterSetList("Spectrum Measure External Trigger Delay (Mode)", false,
                                 1, 0, 1, OnOffList);    //  "Spectrum Measure External Trigger Delay (Mode (TraceF)"			External trigger delay time（モード) (Trace F)

            array[396].ParameterSetList("Spectrum Measure External Trigger Delay (Mode)", false,
                                 1, 0, 1, OnOffList);    //  "Spectrum Measure External Trigger Delay (Mode (TraceG)"			External trigger delay time（モード) (Trace G)

            array[397].ParameterSetList("Spectrum Measure External Trigger Delay (Mode)", false,
                                 1, 0, 1, OnOffList);    //  "Spectrum Measure External Trigger Delay (Mode (TraceH)"			External trigger delay time（モード) (Trace H)

            array[398].ParameterSetList("Spectrum Measure External Trigger Delay (Mode)", false,
                                 1, 0, 1, OnOffList);    //  "Spectrum Measure External Trigger Delay (Mode (TraceI)"			External trigger delay time（モード) (Trace I)

            array[399].ParameterSetList("Spectrum Measure External Trigger Delay (Mode)", false,
                                 1, 0, 1, OnOffList);    //  "Spectrum Measure External Trigger Delay (Mode (TraceJ)"			External trigger delay time（モード) (Trace J)

            // Delay uses divisor 1000000: the range 0 to 5000000 covers 0 to 5 s, in 1 µs steps.
            array[400].ParameterSetNumVal("Ext Trigger Delay",false, 0, 0, 5000000, 1000000, "s");   //  "Spectrum Measure External Trigger Delay (Time)"			External trigger delay time（μs)

            array[401].ParameterSetNumVal("Ext Trigger Delay", false, 0, 0, 5000000, 1000000, "s");   //  "Spectrum Measure External Trigger Delay (Time (TraceA)"			External trigger delay time（μs) (Trace A)

            array[402].ParameterSetNumVal("Ext Trigger Delay", false, 0, 0, 5000000, 1000000, "s");   //  "Spectrum Measure External Trigger Delay (Time (TraceB)"			External trigger delay time（μs) (Trace B)

            array[403].ParameterSetNumVal("Ext Trigger Delay", false, 0, 0, 5000000, 1000000, "s");   //  "Spectrum Measure External Trigger Delay (Time (TraceC)"			External trigger delay time（μs) (Trace C)

            array[404].ParameterSetNumVal("Ext Trigger Delay", false, 0, 0, 5000000, 1000000, "s");   //  "Spectrum Measure External Trigger Delay (Time (TraceD)"			External trigger delay time（μs) (Trace D)

            array[405].ParameterSetNumVal("Ext Trigger Delay", false, 0, 0, 5000000, 1000000, "s");   //  "Spectrum Measure External Trigger Delay (Time (TraceE)"			External trigger delay time（μs) (Trace E)

            array[406].ParameterSetNumVal("Ext Trigger Delay", false, 0, 0, 5000000, 1000000, "s");   //  "Spectrum Measure External Trigger Delay (Time (TraceF)"			External trigger delay time（μs) (Trace F)

            array[407].ParameterSetNumVal("Ext Trigger Delay", false, 0, 0, 5000000, 1000000, "s");   //  "Spectrum Measure External Trigger Delay (Time (TraceG)"			External trigger delay time（μs) (Trace G)

            array[408].ParameterSetNumVal("Ext Trigger Delay", false, 0, 0, 5000000, 1000000, "s");   //  "Spectrum Measure External Trigger Delay (Time (TraceH)"			External trigger delay time（μs) (Trace H)

            array[409].ParameterSetNumVal("Ext Trigger Delay", false, 0, 0, 5000000, 1000000, "s");   //  "Spectrum Measure External Trigger Delay (Time (TraceI)"			External trigger delay time（μs) (Trace I)

            array[410].ParameterSetNumVal("Ext Trigger Delay", false, 0, 0, 5000000, 1000000, "s");   //  "Spectrum Measure External Trigger Delay (Time (TraceJ)"			External trigger delay time（μs) (Trace J)

            // Interval time uses divisor 1, with a range of 0 to 5940 units.
            array[411].ParameterSetNumVal("Interval Time", false, 0, 0, 5940, 1, "s");    //  "Spectrum Measure Interval Time"                                インターバル測定の時間設定（min）

            array[412].ParameterSetNumVal("Interval Time", false, 0, 0, 5940, 1, "s");    //  "Spectrum Measure Interval Time (Trace A)"                                インターバル測定の時間設定（min）  (Trace A)

            array[413].ParameterSetNumVal("Interval Time", false, 0, 0, 5940, 1, "s");   //  "Spectrum Measure Interval Time (Trace B)"                                インターバル測定の時間設定（min）  (Trace B)

            array[414].ParameterSetNumVal("Interval Time", false, 0, 0, 5940, 1, "s");    //  "Spectrum Measure Interval Time (Trace C)"                                インターバル測定の時間設定（min）  (Trace C)

            array[415].ParameterSetNumVal("Interval Time", false, 0, 0, 5940, 1, "s");    //  "Spectrum Measure Interval Time (Trace D)"                                インターバル測定の時間設定（min）  (Trace D)

            array[416].ParameterSetNumVal("Interval Time", false, 0, 0, 5940, 1, "s");    //  "Spectrum Measure Interval Time (Trace E)"                                インターバル測定の時間設定（min）  (Trace E)

            array[417].ParameterSetNumVal("Interval Time", false, 0, 0, 5940, 1, "s");   //  "Spectrum Measure Interval Time (Trace F)"                                インターバル測定の時間設定（min）  (Trace F)

            array[418].ParameterSetNumVal("Interval Time", false, 0, 0, 5940, 1, "s");   //  "Spectrum Measure Interval Time (Trace G)"                                インターバル測定の時間設定（min）  (Trace G)

            array[419].ParameterSetNumVal("Interval Time", false, 0, 0, 5940, 1, "s");    //  "Spectrum Measure Interval Time (Trace H)"                                インターバル測定の時間設定（min）  (Trace H)

            array[420].ParameterSetNumVal("Interval Time", false, 0, 0, 5940, 1, "s");   //  "Spectrum Measure Interval Time (Trace I)"                                インターバル測定の時間設定（min）  (Trace I)

            array[421].ParameterSetNumVal("Interval Time", false, 0, 0, 5940, 1, "s");   //  "Spectrum Measure Interval Time (Trace J)"                                インターバル測定の時間設定（min）  (Trace J)

        }


        ////////////////////////////////////////////////////
        //       MeasureMode関係パラメータインスタンス作成
        ////////////////////////////////////////////////////
        public static void CreateMeasureModeParameter(ParamBaseDoc[] array)
        {
            if (array == null)
                array = new ParamBaseDoc[608];

            array[422] = new DocParamList(422, "MM Mode", true, true, IniLevel.IniLow);    //MM波長機能(mode)
            array[423] = new DocParamList(423, "MM Mode (Trace A)", true, true, IniLevel.IniLow);   //MM波長機能(mode) (Trace A)
            array[424] = new DocParamList(424, "MM Mode (Trace B)", true, true, IniLevel.IniLow);   //MM波長機能(mode) (Trace B)
            array[425] = new DocParamList(425, "MM Mode (Trace C)", true, true, IniLevel.IniLow);    //MM波長機能(mode) (Trace C)
            array[426] = new DocParamList(426, "MM Mode (Trace D)", true, true, IniLevel.IniLow);    //MM波長機能(mode) (Trace D)
            array[427] = new DocParamList(427, "MM Mode (Trace E)", true, true, IniLevel.IniLow);    //MM波長機能(mode) (Trace E)
            array[428] = new DocParamList(428, "MM Mode (Trace F)", true, true, IniLevel.IniLow);    //MM波長機能(mode) (Trace F)
            array[429] = new DocParamList(429, "MM Mode (Trace G)", true, true, IniLevel.IniLow);    //MM波長機能(mode) (Trace G)
            array[430] = new DocParamList(430, "MM Mode (Trace H)", true, true, IniLevel.IniLow);    //MM波長機能(mode) (Trace H)
            array[431] = new DocParamList(431, "MM Mode (Trace I)", true, true, IniLevel.IniLow);    //MM波長機能(mode) (Trace I)
            array[432] = new DocParamList(432, "MM Mode (Trace J)", true, true, IniLevel.IniLow);    //MM波長機能(mode) (Trace J)
            array[433] = new DocParamList(433, "Power Monitor Wavelength", true, true, IniLevel.IniLow);    //パワーモニタの波長
            array[486] = new DocParamList(486, "Power Monitor", false, false, IniLevel.IniLow);    //Power Monitor
            array[487] = new DocParamList(487, "Sweep Type", false, true, IniLevel.IniLow);    //スイープモード
            array[490] = new DocParamList(490, "MeasureType", false, false, IniLevel.IniLow);    //測定タイプ

        }

        ////////////////////////////////////////////////////
        //     MeasureMode関係パラメータインスタンスに値をセット
        ////////////////////////////////////////////////////
        public static void SetMeasureModeParameter(Platform platform, ParamBase[] array)
        {
            // This method runs only after CreateMeasureModeParameter has filled 422 to 433, 486,
            // 487 and 490.
            array[433].ParameterSetList("Wavelength", false,
                                 3, 0, 3, WavelenListTbl);    // "Power Monitor Wavelength"                パワーモニタの波長

            array[486].ParameterSetList("Power Monitor", false,
                                 1, 0, 1, OnOffList);    // "Power Monitor"		        Ｐｏｗｅｒ Ｍｏｎｉｔｏｒ (On/Off)

            array[487].ParameterSetList("Sweep Type", false,
                                 0, 0, 2, SweepTypeListTbl);    // "Sweep Type"		                掃引モード

            array[490].ParameterSetList("Measure type", false, 0, 0, 2, MeasureTypeListTbl);     // "測定タイプ"                   測定タイプ

            //非保存・非エクスポート

            if (!OSACommonDef.GetOptionStatus(platform, OSAOption.MModeFiberInterface))    // Ｍ／Ｍファイバ・インターフェース ﾏﾙﾁ･ﾓｰﾄﾞ･ﾌｧｲﾊﾞ･ｲﾝﾀﾃﾞｨｽ(2.5ｲﾝﾁ)
            {
                // Without the multi-mode fiber option, MM Mode offers the normal On/Off labels and
                // defaults to Off.
                array[422].ParameterSetList("MM Mode", false, 1, 0, 1, OnOffList);                      // "MM Mode"	        ＭＭ波長機能モード On/Off
                array[423].ParameterSetList("MM Mode", false, 1, 0, 1, OnOffList);                      // "MM Mode( Trace A )"	        ＭＭ波長機能モード On/Off TraceＡ
                array[424].ParameterSetList("MM Mode", false, 1, 0, 1, OnOffList);                      // "MM Mode( Trace B )"	        ＭＭ波長機能モード On/Off TraceＢ
                array[425].ParameterSetList("MM Mode", false, 1, 0, 1, OnOffList);                      // "MM Mode( Trace C )"	        ＭＭ波長機能モード On/Off TraceＣ
                array[426].ParameterSetList("MM Mode", false, 1, 0, 1, OnOffList);                      // "MM Mode( Trace D )"	        ＭＭ波長機能モード On/Off TraceＤ
                array[427].ParameterSetList("MM Mode", false, 1, 0, 1, OnOffList);                      // "MM Mode( Trace E )"	        ＭＭ波長機能モード On/Off TraceＥ
                array[428].ParameterSetList("MM Mode", false, 1, 0, 1, OnOffList);                      // "MM Mode( Trace F )"	        ＭＭ波長機能モード On/Off TraceＦ
                array[429].ParameterSetList("MM Mode", false, 1, 0, 1, OnOffList);                      // "MM Mode( Trace G )"	        ＭＭ波長機能モード On/Off TraceＧ
                array[430].ParameterSetList("MM Mode", false, 1, 0, 1, OnOffList);                      // "MM Mode( Trace H )"	        ＭＭ波長機能モード On/Off TraceＨ
                array[431].ParameterSetList("MM Mode", false, 1, 0, 1, OnOffList);                      // "MM Mode( Trace I )"	        ＭＭ波長機能モード On/Off TraceＩ
                array[432].ParameterSetList("MM Mode", false, 1, 0, 1, OnOffList);                      // "MM Mode( Trace J )"	        ＭＭ波長機能モード On/Off TraceＪ
            }
            else
            {
                // With the option installed, OnOffList2 is used instead. The same index 1 default
                // still reads "Off".
                array[422].ParameterSetList("MM Mode", false, 1, 0, 1, OnOffList2);                      // "MM Mode"	        ＭＭ波長機能モード On/Off
                array[423].ParameterSetList("MM Mode", false, 1, 0, 1, OnOffList2);                      // "MM Mode( Trace A )"	        ＭＭ波長機能モード On/Off TraceＡ
                array[424].ParameterSetList("MM Mode", false, 1, 0, 1, OnOffList2);                      // "MM Mode( Trace B )"	        ＭＭ波長機能モード On/Off TraceＢ
                array[425].ParameterSetList("MM Mode", false, 1, 0, 1, OnOffList2);                      // "MM Mode( Trace C )"	        ＭＭ波長機能モード On/Off TraceＣ
                array[426].ParameterSetList("MM Mode", false, 1, 0, 1, OnOffList2);                      // "MM Mode( Trace D )"	        ＭＭ波長機能モード On/Off TraceＤ
                array[427].ParameterSetList("MM Mode", false, 1, 0, 1, OnOffList2);                      // "MM Mode( Trace E )"	        ＭＭ波長機能モード On/Off TraceＥ
                array[428].ParameterSetList("MM Mode", false, 1, 0, 1, OnOffList2);                      // "MM Mode( Trace F )"	        ＭＭ波長機能モード On/Off TraceＦ
                array[429].ParameterSetList("MM Mode", false, 1, 0, 1, OnOffList2);                      // "MM Mode( Trace G )"	        ＭＭ波長機能モード On/Off TraceＧ
                array[430].ParameterSetList("MM Mode", false, 1, 0, 1, OnOffList2);                      // "MM Mode( Trace H )"	        ＭＭ波長機能モード On/Off TraceＨ
                array[431].ParameterSetList("MM Mode", false, 1, 0, 1, OnOffList2);                      // "MM Mode( Trace I )"	        ＭＭ波長機能モード On/Off TraceＩ
                array[432].ParameterSetList("MM Mode", false, 1, 0, 1, OnOffList2);                      // "MM Mode( Trace J )"	        ＭＭ波長機能モード On/Off TraceＪ
            }
        }

        ////////////////////////////////////////////////////
        //    AutoMeasure関係パラメータインスタンス作成
        ////////////////////////////////////////////////////
        public static void CreateAutoMeasParameter(ParamBaseDoc[] array)
        {
            if (array == null)
                array = new ParamBaseDoc[608];

            array[434] = new DocParamList(434, "Auto Measure User Range On/Off", true, true, IniLevel.IniLow);    //Auto Measure User Range On/Off
            array[435] = new WaveLengthDocParam(435, "Auto Measure User Range Start", true, true, IniLevel.IniLow);    //Auto Measure User Range Start nm
            array[436] = new WaveLengthDocParam(436, "Auto Measure User Range Stop", true, true, IniLevel.IniLow);    //Auto Measure User Range Stop nm
            // Created with IniLevel.IniHigh, unlike the other status parameters here, which use
            // IniLow.
            array[518] = new DocParamList(518, "Auto Measure Status", false, false, IniLevel.IniHigh);    //オートメジャーステータス

        }


        ////////////////////////////////////////////////////
        //     AutoMeasure関係パラメータインスタンスに値をセット
        ////////////////////////////////////////////////////
        public static void SetAutoMeasParameter(ParamBase[] array)
        {
            array[434].ParameterSetList("Auto Measure User Range On/Off", false, 1, 0, 1, OnOffList);      //  "Auto Measure User Range"         Auto Measure User Range On/Off

            // Start and stop use divisor 1, so the numbers are plain nm: 1250 to 1750 nm by
            // default. Start may go up to 1750 nm and stop up to 1800 nm.
            array[435].ParameterSetNumVal("Auto Measure User Range Start", false, 1250, 600, 1750, 1, "nm");    //  "Auto Measure User Range Start"   Auto Measure User Range Start

            array[436].ParameterSetNumVal("Auto Measure User Range Stop", false, 1750, 600, 1800, 1, "nm");    //  "Auto Measure User Range Stop"   Auto Measure User Range Stop

            array[518].ParameterSetList("Auto Measure Status", false, 0, 0, 1, OnOffList);    //  "Auto Measure Status"	              Auto Measure, Measuring
        }


        ////////////////////////////////////////////////////
        //       Calibration関係パラメータインスタンス作成
        ////////////////////////////////////////////////////
        public static void CreateCalibrationParameter(ParamBaseDoc[] array)
        {
            if (array == null)
                array = new ParamBaseDoc[608];

            array[437] = new WaveLengthDocParam(437, "Calibration Wl Offset", true, true, IniLevel.IniLow);    //Calibration WL Offset nm
            array[438] = new DocParamNum(438, "Calibration Level Offset", true, true, IniLevel.IniLow);    //Calibration Level Offset dB
            array[439] = new DocParamList(439, "Calibration Auto Level On/Off", true, true, IniLevel.IniLow);    //Calibration Auto Level On/Off
            // Id 441 is not assigned here, so the slot between 440 and 442 stays empty.
            array[442] = new DocParamList(442, "Calibration Auto Level On/Off (Hardware)", false, false, IniLevel.IniLow);     //Calibration Auto Level On/Off (Hardware)

            array[508] = new DocParamList(508, "WavelengthCalibrationStatus", false, false, IniLevel.IniLow);       //波長補正中か
            array[509] = new DocParamList(509, "ExternalLightWavelengthCalibrationStatus", false, false, IniLevel.IniLow);  //外部光＋波長補正中か
            array[510] = new DocParamList(510, "ResolutionCalibrationStatus", false, false, IniLevel.IniLow);  //分解能補正中か
            array[511] = new DocParamList(511, "AutoAlignmentStatus", false, false, IniLevel.IniLow);  //自動調芯中か
            array[512] = new DocParamList(512, "AutoCalibrationStatus", false, false, IniLevel.IniLow);  //自動補正中か
            array[513] = new DocParamList(513, "ZeroCalibrationStatus", false, false, IniLevel.IniLow);  //ゼロ補正中か
            array[488] = new DocParamList(488, "CalibrationType", false, false, IniLevel.IniLow);  //校正タイプ

            array[491] = new WaveLengthDocParam(491, "Calibration Ext WL", true, true, IniLevel.IniLow);    //校正時の波長値 nm
            // These three results are created with IniLevel.IniLess.
            array[514] = new DocParamNum(514, "Cal Result Temperature", true, false, IniLevel.IniLess);         // 温度（℃）
            array[515] = new DocParamNum(515, "Cal Result Pressure", true, false, IniLevel.IniLess);       // 圧力（hPa）
            array[516] = new DocParamNum(516, "Cal Result K2", true, false, IniLevel.IniLess);         // k2

            array[495] = new DocParamList(495, "Calibration Status", false, false, IniLevel.IniLow);       //校正実施中

            array[576] = new DocParamList(576, "Calibration Auto Offset On/Off", true, true, IniLevel.IniLow);   //Auto Offset: On:0 Off:1

            array[440] = new DocParamList(440, "Auto Align with Calibration On/Off", true, true, IniLevel.IniLess);   //On:0 Off:1
            array[607] = new DocParamList(607, "RefreshSweepCalibrationStatus", false, false, IniLevel.IniLow);  // 再掃引補正中か
        }


        ////////////////////////////////////////////////////
        //     Calibration関係パラメータインスタンスに値をセット
        ////////////////////////////////////////////////////
        public static void SetCalibrationParameter(ParamBase[] array)
        {
            // The wavelength offset is ±1.00 nm and the level offset ±30.00 dB, both defaulting to
            // 0.
            array[437].ParameterSetNumVal("Wl Offset", false, 0, -100, 100, 100, "nm");    //  "Calibration Wl Offset"               Calibration Wl Offset

            array[438].ParameterSetNumVal("Level Offset", false, 0, -3000, 3000, 100, "dB");   //  "Calibration Level Offset"            Calibration Level Offset

            array[439].ParameterSetList("Auto Cal", false, 1, 0, 1, OnOffList);                 //  "Calibration Auto Level On/Off"     Calibration Auto Level On/Off

            array[442].ParameterSetList("Auto Cal (Hardware)", false, 1, 0, 1, OnOffList);    //  "Calibration Auto Level On/Off (Hardware)"		Calibration Auto Level On/Off (Hardware)

            array[508].ParameterSetList("Wavelength Calibration Status", false, 0, 0, 3, WaveCalResultListTbl);      //  "WavelengthCalibrationStatus"		;WavelengthCalibarationStatus

            array[509].ParameterSetList("External Light + Wavelength Calibration Status", false, 0, 0, 3, WaveCalResultListTbl);      //  "ExternalLightWavelengthCalibrationStatus"		;ExternalLightWavelengthCalibrationStatus

            array[510].ParameterSetList("Resolution Calibration Status", false, 1, 0, 3, ResCalResultListTbl);      //  "ResolutionCalibrationStatus"      ；ResolutionCalibarationStatus

            array[511].ParameterSetList("Auto Alignment Status", false, 0, 0, 3, AutoAlignResultListTbl);      //  "AutoAlignmentStatus"      ；AutoAlignCalibarationStatus

            // The maximum of 6 covers all seven entries of AutoCalResultListTbl, including its
            // swapped indices 1 and 2.
            array[512].ParameterSetList("Auto Calibration Status", false, 0, 0, 6, AutoCalResultListTbl);      //  "AutoCalibrationStatus"      ；AutoCalibarationStatus

            array[513].ParameterSetList("Zero Calibration Status", false, 0, 0, 2, ZeroCalResultListTbl);      //  "ZeroCalibrationStatus"		;ZeroCalibarationStatus

            array[488].ParameterSetList("CalibrationType", false, 0, 0, 9, CalTypeListTbl);      //  "CalibrationType"                      校正タイプ

            // Divisor 1000: 1350000 is 1350.000 nm, within 600.000 to 1750.000 nm. This is the
            // same span as the center wavelength, with one more decimal place.
            array[491].ParameterSetNumVal("Adjust WL", false, 1350000, 600000, 1750000, 1000, "nm");   //  "Calibration Ext Wl"      校正時の波長値

            // Temperature and pressure start at long.MinValue, which is also their lower bound.
            // Code reading them can treat that value as "no result yet". K2 starts at 1000 / 1000
            // = 1.000.
            array[514].ParameterSetNumVal("Cal Result Temperature", false, long.MinValue, long.MinValue, long.MaxValue, 100, "");  // 温度（℃）

            array[515].ParameterSetNumVal("Cal Result Pressure", false, long.MinValue, long.MinValue, long.MaxValue, 1000, "");  // 圧力（hPa）

            array[516].ParameterSetNumVal("Cal Result K2", false, 1000, long.MinValue, long.MaxValue, 1000, "");  // k2


            array[495].ParameterSetList("Calibration Status", false, 1, 0, 1, OnOffList);    //Calibration stat

            array[576].ParameterSetList("Auto Offset", false, 0, 0, 1, OnOffList);    //Auto Offset: On:0 Off:1

            array[440].ParameterSetList("Align with Cal", false, 1, 0, 1, OnOffList);    //On:0 Off:1

            array[607].ParameterSetList("Refresh Sweep Calibration Status", false, 0, 0, 2, RefreshSweepCalResultListTbl);  // 再掃引補正ステータス

        }


        ////////////////////////////////////////////////////
        //       Save.Recall関係パラメータインスタンス作成
        ////////////////////////////////////////////////////
        public static void CreateSaveRecallParameter(ParamBaseDoc[] array)
        {
            if (array == null)
                array = new ParamBaseDoc[608];

            // Strings start empty. The numbers 1 and 32 are passed as this call's bounds.
            array[443] = new DocParamString(443, "Save CSV File Name", true, true, IniLevel.IniLess);    //Save(CSV File Name)
            array[444] = new DocParamString(444, "Save XML File Name", true, true, IniLevel.IniLess);    //Save(XML File Name)
        }


        ////////////////////////////////////////////////////
        //     Save.Recall関係パラメータインスタンスに値をセット
        ////////////////////////////////////////////////////
        public static void SetSaveRecallParameter(ParamBase[] array)
        {
            array[443].ParameterSetString("Save CSV File Name", true, "", 1, 32, "");      //  "Save CSV File Name"         Save(CSV File Name)
            array[444].ParameterSetString("Save XML File Name", true, "", 1, 32, "");      //  "Save XML File Name"		Save(XML File Name)
        }


        ////////////////////////////////////////////////////
        //      Marker関係パラメータインスタンス作成
        ////////////////////////////////////////////////////
        public static void CreateMarkerParameter(ParamBaseDoc[] array)
        {
            if (array == null)
                array = new ParamBaseDoc[608];

            // The marker ids are created out of numeric order (450 and 451 before 448 and 449).
            // This is harmless, because each slot is indexed by its own id.
            array[445] = new DocParamList(445, "Marker Value Wavelength/Frequency", true, true, IniLevel.IniLow);    //Marker Value 波長/周波数
            array[446] = new WaveLengthDocParam(446, "Lambda Marker A ", true, false, IniLevel.IniLow);    //入力values Marker A
            array[447] = new WaveLengthDocParam(447, "Lambda Marker B", true, false, IniLevel.IniLow);    //入力values Marker B
            array[450] = new DocParamNum(450, "Lambda Marker A Point", true, false, IniLevel.IniLow);    //ポイント数向定 Marker A
            array[451] = new DocParamNum(451, "Lambda Marker B Point", true, false, IniLevel.IniLow);    //ポイント数向定 Marker B
            array[448] = new WaveLengthDocParam(448, "Lambda Marker A Freq", true, false, IniLevel.IniLow);    //入力values Marker A
            array[449] = new WaveLengthDocParam(449, "Lambda Marker B Freq", true, false, IniLevel.IniLow);     //入力values Marker B
            array[452] = new DocParamList(452, "Lambda Marker On/Off", true, false, IniLevel.IniLow);     //Lambda Marker On/Off
            array[453] = new DocParamNum(453, "Level Marker C Log Absolute", true, false, IniLevel.IniLow);     //Level Marker C Log(絶対値)
            array[454] = new DocParamNum(454, "Level Marker C Log Relative", true, false, IniLevel.IniLow);     //Level Marker C Log(相対値)
            array[455] = new DocParamNum(455, "Level Marker C Log Normalize", true, false, IniLevel.IniLow);    //Level Marker C Log(規格値)
            // Takes the Linear Level Scale object at 164 as an argument. CreateLevelScaleParameter
            // must fill that slot first, or null is passed.
            array[456] = new DocParamLevelMkr(456, "Level Marker C Linear Absolute", true, false, IniLevel.IniLow, array[164]);     //Level Marker C Lin(絶対値)
            array[457] = new DocParamNum(457, "Level Marker C Linear Relative", true, false, IniLevel.IniLow);    //Level Marker C Lin(相対値)
            array[458] = new DocParamNum(458, "Level Marker C Linear Normalize", true, false, IniLevel.IniLow);    //Level Marker C Lin(規格値)
            array[459] = new DocParamNum(459, "Level Marker D Log Absolute", true, false, IniLevel.IniLow);    //Level Marker D Log(絶対値)
            array[460] = new DocParamNum(460, "Level Marker D Log Relative", true, false, IniLevel.IniLow);    //Level Marker D Log(相対値)
            array[461] = new DocParamNum(461, "Level Marker D Log Normalize", true, false, IniLevel.IniLow);    //Level Marker D Log(規格値)
            array[462] = new DocParamLevelMkr(462, "Level Marker D Linear Absolute", true, false, IniLevel.IniLow, array[164]);     //Level Marker D Lin(絶対値)
            array[463] = new DocParamNum(463, "Level Marker D Linear Relative", true, false, IniLevel.IniLow);    //Level Marker D Lin(相対値)
            array[464] = new DocParamNum(464, "Level Marker D Linear Normalize", true, false, IniLevel.IniLow);    //Level Marker D Lin(規格値)
            array[465] = new DocParamList(465, "Level Marker On/Off", true, false, IniLevel.IniLow);   //Level Marker On/Off
            array[466] = new WaveLengthDocParam(466, "Trace Marker", true, false, IniLevel.IniLow);    //Trace Marker
            array[467] = new WaveLengthDocParam(467, "Trace Marker Raw", true, false, IniLevel.IniLow);   //Trace Marker
            array[470] = new DocParamNum(470, "Trace Marker Point", true, false, IniLevel.IniLow);   //Trace Marker
            array[468] = new WaveLengthDocParam(468, "Trace Marker Freq", false, false, IniLevel.IniLow);    //Trace Marker
            array[469] = new WaveLengthDocParam(469, "Trace Marker Freq Raw", false, false, IniLevel.IniLow);   //Trace Marker
            array[471] = new DocParamList(471, "Trace Marker On/Off", true, false, IniLevel.IniLow);    //Trace Marker On/Off
            array[472] = new WaveLengthDocParam(472, "Delta Marker", true, false, IniLevel.IniLow);   //Trace Marker △Λ
            array[473] = new WaveLengthDocParam(473, "Delta Marker Raw", true, false, IniLevel.IniLow);   //Trace Marker △Λ
            array[476] = new DocParamNum(476, "Delta Marker Point", true, false, IniLevel.IniLow);   //Trace Marker △Λ
            array[474] = new WaveLengthDocParam(474, "Delta Marker Freq", false, false, IniLevel.IniLow);   //Trace Marker △Λ
            array[475] = new WaveLengthDocParam(475, "Delta Marker Freq Raw", false, false, IniLevel.IniLow);   //Trace Marker △Λ
            array[477] = new DocParamList(477, "Delta Marker On/Off", true, false, IniLevel.IniLow);   //Trace Marker △Λ On/Off
        }

        ////////////////////////////////////////////////////
        //     Marker関係パラメータインスタンスに値をセット
        ////////////////////////////////////////////////////
        public static void SetMarkerParameter(ParamBase[] array)
        {
            // The λ, frequency and Δ prefixes come from ParamLib and are placed before the marker
            // labels.
            String LAMBDA = ParamLib.LAMBDA;
            String FREQ = ParamLib.FREQ;
            String DELTA = ParamLib.DELTA;

            array[445].ParameterSetList("MkrValue", false,
                                 0, 0, 1, WavFreqListTbl);    //  "Marker Value Wavelength/Frequency"                               Marker Value 波長／周波数

            // Divisor 10000: 11000000 is 1100.0000 nm, within 600 to 1800 nm. Marker B (447)
            // defaults to 1600 nm.
            array[446].ParameterSetNumVal(LAMBDA + "Mkr_A", false, 11000000, 6000000, 18000000, 10000, "nm");  //波長単位の入力値格納先（レジスタ上の位置）（Mkr A)

            array[447].ParameterSetNumVal(LAMBDA + "Mkr_B", false, 16000000, 6000000, 18000000, 10000, "nm");  //波長 単位の入力値格納先（レジスタ上の位置）（Mkr B)

            // Point positions lie on a 0 to 500 scale, with defaults 42 and 417.
            array[450].ParameterSetNumVal("Lambda Marker A Point", false, 42, 0, 500, 1, "");          //ポイント数向定 Marker A
            array[451].ParameterSetNumVal("Lambda Marker B Point", false, 417, 0, 500, 1, "");          //ポイント数向定 Marker B

            // Divisor 100000: 27253859 is 272.53859 THz, the frequency of light at 1100 nm (the
            // speed of light divided by 1100 nm). Marker B's 18737028 is 187.37028 THz, which
            // corresponds to 1600 nm. If the wavelength defaults change, the frequency defaults
            // must change with them.
            array[448].ParameterSetNumVal(FREQ + "Mkr_A", false, 27253859, 16555000, 49965000, 100000, "THz");	//周波数単位の入力値格納先（レジスタ上の位置）（Mkr A)

            array[449].ParameterSetNumVal(FREQ + "Mkr_B", false, 18737028, 16555000, 49965000, 100000, "THz");	//周波数単位の入力値格納先（レジスタ上の位置）（Mkr B)

            // A maximum of 2 allows the "Analysis" state of MkrStatusListTbl.
            array[452].ParameterSetList("Lambda Marker On/Off", false, 1, 0, 2, MkrStatusListTbl);    //波長マーカー ON/OFF格納先（Analysisも含む） nm

            // Log levels use divisor 1000: 20000 is 20.000 dBm, within -90.000 to 30.000 dBm.
            // Marker D (459) starts at -30.000 dBm.
            array[453].ParameterSetNumVal("LMkr_C", false, 20000, -90000, 30000, 1000, "dBm");             //レベル値絶対値(Log) C  dB

            array[454].ParameterSetNumVal("LMkr_C", false, 20000, -100000, 100000, 1000, "dB");          //レベル値相対値（Log） C dB

            array[455].ParameterSetNumVal("LMkr_C", false, 20000, -100000, 100000, 1000, "dB");           //レベル値規格値（Log） C dB

            // The Lin absolute marker C starts at 1000000000000 and marker D at 2000000000000.
            // Both share a maximum and step of 10000000000000000.
            array[456].ParameterSetNumVal("LMkr_C", false, 1000000000000, 1, 10000000000000000, 10000000000000000, "W");   //レベル値(Lin) C

            array[457].ParameterSetNumVal("LMkr_C", false, 20000, 1, 200000, 1000, "%");                  //レベル値(Lin) C %

            array[458].ParameterSetNumVal("LMkr_C", false, 20000, 1, 200000, 1000, "%");                  //レベル値(Lin) C nm

            array[459].ParameterSetNumVal("LMkr_D", false, -30000, -90000, 30000, 1000, "dBm");          //レベル値絶対値(Log) D dB

            array[460].ParameterSetNumVal("LMkr_D", false, 20000, -100000, 100000, 1000, "dB");           //レベル値相対値（Log） D  dB

            array[461].ParameterSetNumVal("LMkr_D", false, 20000, -100000, 100000, 1000, "dB");           //レベル値規格値（Log） D  dB

            array[462].ParameterSetNumVal("LMkr_D", false, 2000000000000, 1, 10000000000000000, 10000000000000000, "W");  //レベル値(Lin) D    nm

            array[463].ParameterSetNumVal("LMkr_D", false, 20000, 1, 200000, 1000, "%");           //レベル値(Lin) D %

            array[464].ParameterSetNumVal("LMkr_D", false, 20000, 1, 200000, 1000, "%");           //レベル値(Lin) D nm

            array[465].ParameterSetList("Level Marker On/Off", false, 1, 0, 2, MkrStatusListTbl);    //レベルマーカー ON/OFF格納先（Analysisも含む） nm

            // The trace and delta markers use the same scale and defaults as Lambda Marker A: 1100
            // nm and 272.53859 THz.
            array[466].ParameterSetNumVal("TMkr", true, 11000000, 6000000, 18000000, 10000, "nm");  // Point change

            array[467].ParameterSetNumVal("TMkr", true, 11000000, 6000000, 18000000, 10000, "nm");

            array[470].ParameterSetNumVal("Trace Marker Point", false, 42, 0, 500, 1, "");

            array[468].ParameterSetNumVal("TMkr", false, 27253859, 16555000, 49965000, 100000, "THz");

            array[469].ParameterSetNumVal("TMkr", false, 27253859, 16555000, 49965000, 100000, "THz");

            // The Trace and Delta Marker On/Off entries use OnOffList with a maximum of 1, so they
            // do not offer "Analysis".
            array[471].ParameterSetList("Trace Marker On/Off", true, 1, 0, 1, OnOffList);    // Point change

            array[472].ParameterSetNumVal(DELTA + "Mkr", true, 11000000, 6000000, 18000000, 10000, "nm");  //波長単位の入力値格納先（レジスタ上の位置）（Mkr A)

            array[473].ParameterSetNumVal(DELTA + "Mkr", true, 11000000, 6000000, 18000000, 10000, "nm");  //波長 単位の入力値格納先（レジスタ上の位置）（Mkr B)

            array[476].ParameterSetNumVal(DELTA + "Marker Point", false, 42, 0, 500, 1, "");			//ポイント数向定 Marker A

            array[474].ParameterSetNumVal(DELTA + "Mkr", false, 27253859, 16555000, 49965000, 100000, "THz");//周波数単位の入力値格納先（レジスタ上の位置）（Mkr A)

            array[475].ParameterSetNumVal(DELTA + "Mkr", false, 27253859, 16555000, 49965000, 100000, "THz");;//周波数単位の入力値格納先（レジスタ上の位置）（Mkr B)

            array[477].ParameterSetList("Delta Marker On/Off", true, 1, 0, 1, OnOffList);    // Point change
        }


        ////////////////////////////////////////////////////
        //    Zone Marker関係パラメータインスタンス作成
        ////////////////////////////////////////////////////
        public static void CreateZoneMarkerParameter(ParamBaseDoc[] array)
        {
            if (array == null)
                array = new ParamBaseDoc[608];

            array[478] = new WaveLengthDocParam(478, "Zone Marker Center", true, false, IniLevel.IniLow);    //  "Zone Marker Center"           Zone Marker Center
            array[480] = new WaveLengthDocParam(480, "Zone Marker Width", true, false, IniLevel.IniLow);    //  "Zone Marker Width"            Zone Marker Width
            array[479] = new DocParamNum(479, "Zone Marker Center point", false, false, IniLevel.IniLow);     //Zone marker center point
            array[481] = new DocParamNum(481, "Zone Marker Width point", false, false, IniLevel.IniLow);     //Zone marker width point
            array[482] = new DocParamList(482, "Zone Marker Out/In", false, false, IniLevel.IniLow);    //  “Zone Marker Zoom”          Zone Marker Out/In
            array[483] = new DocParamList(483, "Zone Marker On/Off", true, false, IniLevel.IniLow);     //  “Zone Marker On/Off”          Zone Marker On/Off
            array[493] = new WaveLengthDocParam(493, "Start Graph Wavelength", true, true, IniLevel.IniLow);     //Graph start波長
            array[494] = new WaveLengthDocParam(494, "Stop Graph Wavelength", true, true, IniLevel.IniLow);      //Graph stop波長

        }

        ////////////////////////////////////////////////////
        //    Zone Marker関係パラメータインスタンスに値をセット
        ////////////////////////////////////////////////////
        public static void SetZoneMarkerParameter(ParamBase[] array)
        {
            // Zone center defaults to 1350.000 nm and width to 100.000 nm (divisor 1000). The
            // width may be 0, up to 1200 nm.
            array[478].ParameterSetNumVal("Zone Center", false, 1350000, 600000, 1800000, 1000, "nm");    //  "Zone Marker Center"             Zone Marker Center

            array[480].ParameterSetNumVal("Zone Width", false, 100000, 0, 1200000, 1000, "nm");    //  "Zone Marker Width"              Zone Marker Width

            array[479].ParameterSetNumVal("Zone Center Point", false, 250, 0, 500, 1, "");      //  "Zone Marker Center Point"    Zone Marker Center

            // The same 0 to 500 point scale as the markers, with its own last argument of 2.
            array[481].ParameterSetNumVal("Zone Width Point", false, 100, 0, 500, 2, "");      //  "Zone Marker Width Point"        Zone Marker Width point

            array[482].ParameterSetList("Zoom", false, 0, 0, 1, OutInListTbl);    //  "Zone Marker Out/In"           Zone Marker Zoom(Out/In)

            array[483].ParameterSetList("Zone Marker On/Off", false, 1, 0, 1, OnOffList);   //  "Zone Marker On/Off"           Zone Marker On/Off

            // The graph start and stop use the same defaults and bounds as Start and Stop
            // Wavelength (123, 134).
            array[493].ParameterSetNumVal("Graph Start", false, 110000, 60000, 175000, 100, "nm");    //   "Start Graph Wavelength"           Graph start波長

            array[494].ParameterSetNumVal("Graph Stop", false, 160000, 60000, 180000, 100, "nm");     //   "Stop Graph Wavelength"			Graph stop波長

        }


        ////////////////////////////////////////////////////
        //      その他関係パラメータインスタンス作成
        ////////////////////////////////////////////////////
        public static void CreateOtherParameter(ParamBaseDoc[] array)
        {
            if (array == null)
                array = new ParamBaseDoc[608];

            array[492] = new DocParamList(492, "Optical Output On/Off", false, false, IniLevel.IniLow);    //  "Optical Output"		Optical Output On/Off

            array[579] = new DocParamList(579, "Header", false, false, IniLevel.IniLow);   //Add Header

            array[580] = new DocParamList(580, "Memory Select", false, false, IniLevel.IniLow);    //External Power Meter Memory Select(A..J)

            array[581] = new DocParamList(581, "Disp Invalid Masked Span", false, false, IniLevel.IniLow);    //Invalid Masked Span 
        }


        ////////////////////////////////////////////////////
        //     その他関係パラメータインスタンスに値をセット
        ////////////////////////////////////////////////////
        public static void SetOtherParameter(ParamBase[] array)
        {

            array[492].ParameterSetList("Optical\nOutput", false, 1, 0, 1, OnOffList);    //  "Optical Output"                Optical Output On/Off

            array[579].ParameterSetList("Header", false, 1, 0, 1, OnOffList);   //Add Header

            // Selects one of traces A to J by index. This one passes true as the fourth argument.
            array[580].ParameterSetList("Memory Select", true, 0, 0, 9, TraceIniListTbl);   //External Power Meter Memory Select(A..J)

            array[581].ParameterSetList("Disp Invalid Masked Span", false, 1, 0, 1, OnOffList);   //Invalid masked span
        }



        ////////////////////////////////////////////////////
        //     WDMFlt関係パラメータインスタンス作成
        ////////////////////////////////////////////////////
        public static void CreateWDMFlt_AppParameter(ParamBaseDoc[] array)
        {
            if (array == null)
                array = new ParamBaseDoc[608];

            array[590] = new DocParamList(590, "WDM Flt Display Mode", true, true, IniLevel.IniLow);  //WDMFlt(Display Mode)
            // The only WDM filter entry created with both flags false.
            array[591] = new DocParamList(591, "WDM Flt Unit in Horizontal Measured Value", false, false, IniLevel.IniLow); //WDMFlt(水平軸測定値の単位)
            array[592] = new DocParamNum(592, "WDM Flt S.Level", true, true, IniLevel.IniLow);  //WDMFlt(検出タイプ)
            array[593] = new DocParamNum(593, "WDM Flt Search Threshold", true, true, IniLevel.IniLow);  //WDMFlt(信号レベル検出方式)
            array[594] = new DocParamList(594, "WDM Flt Channel Detection Type", true, true, IniLevel.IniLow);  //WDMFlt(信号レベル検出方式)
            array[595] = new DocParamNum(595, "WDM Flt Channel Detection Type Cut Level", true, true, IniLevel.IniLow); //WDMFlt(Noise Detection Type)
            array[596] = new DocParamList(596, "WDM Flt Level Detection Type", true, true, IniLevel.IniLow);    //WDMFlt(レベル信号方式)
            array[597] = new WaveLengthDocParam(597, "WDM Flt Level Detection Type Sigma Power Signal Span", true, true, IniLevel.IniLow);  //WDMFlt(Σパワー信号Span) nm
            array[598] = new DocParamNum(598, "WDM Flt Threshold Wavelength Cut Level A", true, true, IniLevel.IniLow);  //WDMFlt(Threshold中央波長切断Level A)
            array[599] = new DocParamNum(599, "WDM Flt Threshold Wavelength Cut Level B", true, true, IniLevel.IniLow);  //WDMFlt(Threshold中央波長切断Level B)
            array[600] = new WaveLengthDocParam(600, "WDM Flt Ripple Span", true, true, IniLevel.IniLow);  //WDMFlt(Ripple Span) nm
            array[601] = new DocParamList(601, "WDM Flt BW Analysis Type", true, true, IniLevel.IniLow);   //WDMFlt(解析タイプ)
            array[602] = new DocParamNum(602, "WDM Flt BW/Pass Band Cut Level A", true, true, IniLevel.IniLow);  //WDMFlt(BW/Pass Band値切断Level A)
            array[603] = new DocParamNum(603, "WDM Flt BW/Pass Band Cut Level B", true, true, IniLevel.IniLow);  //WDMFlt(BW/Pass Band値切断Level B)
            array[604] = new WaveLengthDocParam(604, "WDM Flt Pass Band Span", true, true, IniLevel.IniLow);  //WDMFlt(Pass Band) nm
            array[605] = new DocParamList(605, "WDM Flt MEAS Item", true, true, IniLevel.IniLow); //WDMFlt(Meas Item)
            array[606] = new DocParamNum(606, "WDM Flt Channel Page Top No.", true, true, IniLevel.IniLow);  //  "WDM Page Top No"  WDM(Page Top No.) nm
        }

        ////////////////////////////////////////////////////
        //     WDMFlt関係パラメータインスタンスに値をセット
        ////////////////////////////////////////////////////
        public static void SetWDMFlt_AppParameter(ParamBase[] array)
        {
            array[590].ParameterSetList("Display\nMode", false, 0, 0, 1, WDMFltDispTypListTbl);    //　"WDM Display Mode"  WDM(Display Mode)

            array[591].ParameterSetList("Unit in Horizontal Measured Value", false, 0, 0, 1, WDMFltHMesValListTbl);    //　"WDM  Unit Horizontal Measured Value"  WDM(Unit in Horizontal)

            array[592].ParameterSetNumVal("S.Level", false, 300, 1, 500, 10, "dB");    //　"WDM Test Peak Slice Level"  WDM(検出levle)

            array[593].ParameterSetNumVal("Search Threshold", false, 10, 1, 1000, 100, "dB");    //　"WDM Test Peak Threshold"  WDM(Peak Threshold)

            array[594].ParameterSetList("Detection Type", false, 0, 0, 2, WDMFltChanDetectTypeListTbl);    //　"WDM Noise Type" WDMFlt(Channel Detection Type)

            array[595].ParameterSetNumVal("Channel Detection Type Cut Level", false, 30, 1, 500, 10, "dB");    //　"WDM Test Peak Threshold Cut Level"  WDM(Noise Detection Type)

            array[596].ParameterSetList("Detection Type", false, 0, 0, 1, WDMFltLevelDetectTypeListTbl);    //　"WDM MEAS lamda" WDM(MEAS lamda)

            // The label starts with a sigma character. The default is 0.40 nm, within 0.01 to
            // 50.00 nm.
            array[597].ParameterSetNumVal('\u03A3' + " Power Signal Span", false, 40, 1, 5000, 100, "nm"); //　"WDM Noise BW"      WDM(雑音BW)

            // Cut level A defaults to 3.0 dB and B to 20.0 dB, both within 0.1 to 50.0 dB. The
            // BW/Pass Band pair (602, 603) uses the same values.
            array[598].ParameterSetNumVal("Threshold Cut Level A", false, 30, 1, 500, 10, "dB");    //　"WDM Low Level Slice Level" WDM(検出levle)

            array[599].ParameterSetNumVal("Threshold Cut Level B", false, 200, 1, 500, 10, "dB");    //　"WDM High Level Slice Level"  WDM(検出levle)

            // Ripple span defaults to 0.20 nm and pass band span (604) to 4.00 nm, both up to
            // 999.99 nm.
            array[600].ParameterSetNumVal("Ripple Span", false, 20, 1, 99999, 100, "nm");    //　"WDM Test Peak Slice Level"  WDM(検出levle)

            array[601].ParameterSetList("Analysis Type", false, 0, 0, 1, WDMFltBwAnalysTypeListTbl);    //　WDM(MEAS lamda)

            array[602].ParameterSetNumVal("BW/Pass Band Cut Level A", false, 30, 1, 500, 10, "dB");    //　"WDM Low Level Slice Level"  WDM(検出levle)

            array[603].ParameterSetNumVal("BW/Pass Band Cut Level B", false, 200, 1, 500, 10, "dB");    //　"WDM High Level Slice Level" WDM(検出levle)

            array[604].ParameterSetNumVal("Pass Band Span", false, 400, 1, 99999, 100, "nm");    //　"WDM Test Peak Slice Level"  WDM(検出levle)

            array[605].ParameterSetList("MEAS Item", false, 0, 0, 1, WDMFltMEASItemTbl);    //　WDM(MEAS lamda)

            array[606].ParameterSetNumVal("Channel Page Top No.", false, 1, 1, 1, 1, "");   //  "WDM Page Top No Pt"  WDM(Page Top No Pt.)
        }




    }
}
