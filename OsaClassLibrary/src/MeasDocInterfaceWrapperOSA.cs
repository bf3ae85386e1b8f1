/*
 * Wraps the native OsaMeas library behind a single instance. The constructor builds three callback
 * delegates and a GCHandle to itself. Create passes both to Measure_Open, keeps the returned
 * native handle and initializes it, and Dispose closes it. Every other public method forwards that
 * stored handle to a matching P/Invoke import, with structs and arrays whose field order mirrors
 * the native layout. Native notifications return through three static callbacks, which turn the
 * passed pointer back into this instance and raise the matching event. Create must succeed before
 * other calls, or they receive a zero handle.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace OsaClassLibrary {
    /// <summary>
    /// One instance owns one native measurement session, held in m_hCMeasDocInterface. Dispose only
    /// closes that session through Measure_Close. The GCHandle allocated in the constructor is
    /// released separately, by the finalizer.
    /// </summary>
    public class MeasDocInterfaceWrapperOSA : IDisposable {
        #region CPP安全関数
        /// <summary>
        /// Native code calls back through this signature. The first argument is the pointer that
        /// Create handed to Measure_Open, which is the GCHandle of this wrapper and not a native
        /// object. The int return goes back to native code, and the static callbacks here always
        /// return 0.
        /// </summary>
        public delegate int MeasCallBack(IntPtr hCMeasDocInterfaceWrapper, int nMeasNoticeKind, int nMeasNoticeDetail);
        /// <summary>
        /// Same shape as MeasCallBack, for the second notification channel. The delegate marshaler
        /// converts it to an unmanaged function pointer inside Measure_Open.
        /// </summary>
        public delegate int OptCallBack(IntPtr hCMeasDocInterfaceWrapper, int nOptNoticeKind, int nOptNoticeDetail);
        /// <summary>
        /// The third argument is a native character pointer. The delegate marshaler turns it into a
        /// managed string before CharCallback runs, so handlers never see the raw pointer.
        /// </summary>
        public delegate int CharCallBack(IntPtr hCMeasDocInterfaceWrapper, int nCharNoticeKind, string pCharEventDetail);
        #endregion
        #region イベント定義
        /// <summary>
        /// The public handler types drop the instance pointer, because the static callback has
        /// already resolved it to this object. Subscribers get only the kind and detail values,
        /// unchanged.
        /// </summary>
        public delegate void MeasNoticeEventHandler(int nMeasNoticeKind, int nMeasNoticeDetail);
        /// <summary>
        /// Raised synchronously from OnMeasNotify, on whichever thread the native library uses to
        /// invoke the callback. With no subscriber the field is null and the notification is
        /// dropped.
        /// </summary>
        public event MeasNoticeEventHandler m_evMeasNoticeEventHandler;
        public delegate void OptNoticeEventHandler(int nOptNoticeKind, int nOptNoticeDetail);
        /// <summary>
        /// Raised from OnOptNotify under the same rules: synchronous, on the native callback
        /// thread, and skipped when nothing is subscribed.
        /// </summary>
        public event OptNoticeEventHandler m_evOptNoticeEventHandler;
        public delegate void CharNoticeEventHandler(int nCharNoticeKind, string pCharEventDetail);
        /// <summary>
        /// Raised from OnCharNotify with the already marshaled string. An exception thrown by a
        /// handler is caught and reported, not propagated to native code.
        /// </summary>
        public event CharNoticeEventHandler m_evCharNoticeEventHandler;

        #endregion

        #region API測定関数宣言
        /// <summary>
        /// Opens a native session. The first argument is stored by native code and passed back as
        /// the first callback argument. FunctionPtr marshals each delegate to a callable thunk,
        /// which stays valid only while the delegate object is reachable; this is why the
        /// constructor keeps them in fields. A zero return means failure, as Create checks.
        /// </summary>
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "Measure_Open" )]
        private static extern System.IntPtr Measure_Open(System.IntPtr hCMeasDocInterfaceWrapper,
                                                        [MarshalAs(UnmanagedType.FunctionPtr)] MeasCallBack callbackFunction,
                                                        [MarshalAs(UnmanagedType.FunctionPtr)] OptCallBack optCallBackFunction,
                                                        [MarshalAs(UnmanagedType.FunctionPtr)] CharCallBack charCallBackFunction
                                                        );
        /// <summary>
        /// Ends the session created by Measure_Open. It is called only from Dispose, with whatever
        /// handle is stored at that moment.
        /// </summary>
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "Measure_Close" )]
        private static extern void Measure_Close(System.IntPtr hMeasDocInterface);

        /// <summary>
        /// Called by Create only after Measure_Open returned a non-zero handle, so no native
        /// initialization runs on a failed open.
        /// </summary>
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "Measure_Initialize" )]
        private static extern void Measure_Initialize(System.IntPtr hMeasDocInterface);
        /// <summary>
        /// All imports name the same relative library path. The library is resolved on the first
        /// call into any of them, normally Measure_Open inside Create. If the file cannot be found,
        /// DllNotFoundException is thrown at that call instead of a status being returned.
        /// </summary>
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll", EntryPoint = "StartMeasureSweep")]
        private static extern int StartMeasureSweep(System.IntPtr hMeasDocInterface);

        /// <summary>
        /// Like most imports here, takes only the session handle and returns an int status. The
        /// public wrapper hands it back without interpreting it.
        /// </summary>
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "StopMeasureSweep" )]
        private static extern int StopMeasureSweep(System.IntPtr hMeasDocInterface);

        /// <summary>
        /// Returns the native int status. The public SuspendMeasure passes it through unchanged.
        /// </summary>
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "SuspendMeasure" )]
        private static extern int SuspendMeasure(System.IntPtr hMeasDocInterface);

        /// <summary>
        /// First of two bindings to the same native entry point. Passing the struct by ref makes
        /// the marshaler copy it into native memory and copy any native changes back into the
        /// caller's struct after the call.
        /// </summary>
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "ResumeMeasure" )]
        private static extern int ResumeMeasure(System.IntPtr hMeasDocInterface,
                                               [In, Out] ref OSA_SET_PARAMS pParams);
        /// <summary>
        /// Second binding to the same entry point, taking a raw pointer so that a null pointer can
        /// be sent. The parameterless public ResumeMeasure uses it with IntPtr.Zero.
        /// </summary>
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "ResumeMeasure" )]
        private static extern int ResumeMeasure(System.IntPtr hMeasDocInterface,
                                               System.IntPtr pParams);

        /// <summary>
        /// This call and the Execute, Cancel and Calculate imports that follow take nothing but the
        /// session handle. Their int results reach callers untouched.
        /// </summary>
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "ExecuteInitializeCalib" )]
        private static extern int ExecuteInitializeCalib(System.IntPtr hMeasDocInterface);

        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "ExecuteInitializeAdjustAxis" )]
        private static extern int ExecuteInitializeAdjustAxis(System.IntPtr hMeasDocInterface);

        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "ExecuteResCal" )]
        private static extern int ExecuteResCal(System.IntPtr hMeasDocInterface);

        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "ExecuteInitializeResCal" )]
        private static extern int ExecuteInitializeResCal(System.IntPtr hMeasDocInterface);

        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "ExecuteInitializeOptUnit" )]
        private static extern int ExecuteInitializeOptUnit(System.IntPtr hMeasDocInterface);

        /// <summary>
        /// Takes only the handle. The public CalculateMeasure returns its int result directly.
        /// </summary>
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "CalculateMeasure" )]
        private static extern int CalculateMeasure(System.IntPtr hMeasDocInterface);

        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "CancelResCal" )]
        private static extern int CancelResCal(System.IntPtr hMeasDocInterface);

        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "ExecuteZeroCal" )]
        private static extern int ExecuteZeroCal(System.IntPtr hMeasDocInterface);

        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "ExecuteRefreshSweepCal" )]
        private static extern int ExecuteRefreshSweepCal(System.IntPtr hMeasDocInterface);

        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "CancelZeroCal" )]
        private static extern int CancelZeroCal(System.IntPtr hMeasDocInterface);

        /// <summary>
        /// Takes only the handle and returns an int, which the public GetFIFOEmptySize passes
        /// through unchanged.
        /// </summary>
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "GetFIFOEmptySize" )]
        private static extern int GetFIFOEmptySize(System.IntPtr hMeasDocInterface);

        /// <summary>
        /// The parameter struct goes by reference with in/out copying, so values the native side
        /// adjusts come back in the caller's OSA_SET_PARAMS. All of its nested structs are
        /// marshaled inline in declaration order.
        /// </summary>
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "SetParams" )]
        private static extern int SetParams(System.IntPtr hMeasDocInterface,
                                           OSA_SET_PARAMS_EVENT osaSetParamsEvent,
                                           [In, Out] ref OSA_SET_PARAMS pParams);

        /// <summary>
        /// OSA_TRACE_PARAMS holds inline fixed arrays, so it is not blittable. The marshaler builds
        /// a native copy on the way in and converts it back on return.
        /// </summary>
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "SetTraceParams" )]
        private static extern int SetTraceParams(System.IntPtr hMeasDocInterface,
                                                [In, Out] ref OSA_TRACE_PARAMS pParams);

        /// <summary>
        /// OSA_GRAPH_PARAMS contains a double, a Win32 BOOL and a fixed array. It is copied to and
        /// from a native buffer with the same layout.
        /// </summary>
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "SetGraphParams" )]
        private static extern int SetGraphParams(System.IntPtr hMeasDocInterface,
                                                [In, Out] ref OSA_GRAPH_PARAMS pParams);
        /// <summary>
        /// The only setter that takes a plain int by value; nothing is copied back.
        /// </summary>
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "SetSearchParams" )]
        private static extern int SetSearchParams(System.IntPtr hMeasDocInterface,
                                                 int nSearchType);
        /// <summary>
        /// OSA_ANAL_PARAMS is an int followed by six small all-int structs. It is marshaled as one
        /// contiguous block of ints in declaration order.
        /// </summary>
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "SetAnalysisParams" )]
        private static extern int SetAnalysisParams(System.IntPtr hMeasDocInterface,
                                                   [In, Out] ref OSA_ANAL_PARAMS pParams);
        /// <summary>
        /// OSA_TEST_PARAMS embeds every application parameter struct inline. Any change to one of
        /// them shifts the offsets of all later members in the native block.
        /// </summary>
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "SetTestParams" )]
        private static extern int SetTestParams(System.IntPtr hMeasDocInterface,
                                               [In, Out] ref OSA_TEST_PARAMS pParams);
        /// <summary>
        /// OSA_TRACE_DATA has a BOOL-marshaled field, so arrays of it are not blittable. In and Out
        /// make the marshaler copy every element to native memory and back. Native code receives
        /// only a pointer and no element count, so the array must be as long as the native side
        /// expects.
        /// </summary>
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "SetTrace" )]
        private static extern int SetTrace(System.IntPtr hMeasDocInterface,
                                          int nTraceNo,
                                          [In, Out] OSA_TRACE_DATA[] pTrace);
        /// <summary>
        /// The int array is passed as a pointer to its first element. SizeConst ties the declared
        /// size to TRACE_PARAM_ARRAY_NUM, which is 10 ints.
        /// </summary>
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "ClearTrace" )]
        private static extern int ClearTrace(System.IntPtr hMeasDocInterface,
                                            [MarshalAs(UnmanagedType.LPArray, SizeConst = TRACE_PARAM_ARRAY_NUM)] int[] nTraceNo);
        /// <summary>
        /// The result struct and both int outputs are ref, so the native side writes them directly
        /// into the caller's variables. The trace array is copied back element by element after the
        /// call.
        /// </summary>
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "ReadResultTrace" )]
        private static extern int ReadResultTrace(System.IntPtr hMeasDocInterface,
                                                 int nTraceNo,
                                                 ref OSA_TRACE_RESULT pResult,
                                                 [In, Out] OSA_TRACE_DATA[] pTrace,
                                                 ref int pnStatus,
                                                 ref int pnMmiSamplePt);
        /// <summary>
        /// Reads a single OSA_PWRMONI_DATA record; its bool field is converted from a 4-byte BOOL
        /// on return. Status comes back in a separate int.
        /// </summary>
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "ReadResultPowerMonitor" )]
        private static extern int ReadResultPowerMonitor(System.IntPtr hMeasDocInterface,
                                                        [In, Out] ref OSA_PWRMONI_DATA pTrace,
                                                        [In, Out] ref int pnStatus);

        /// <summary>
        /// OSA_SEARCH_RESULT carries two inline 300-element arrays. The copy back on return
        /// replaces the caller's struct contents, arrays included.
        /// </summary>
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "ReadResultPeakSearch" )]
        private static extern int ReadResultPeakSearch(System.IntPtr hMeasDocInterface,
                                                      [In, Out] ref OSA_SEARCH_RESULT pResult,
                                                      ref int pnStatus);

        /// <summary>
        /// The two search results come back in two separate int references, not in a struct.
        /// </summary>
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "ReadResultPeakPeak" )]
        private static extern int ReadResultPeakPeak(System.IntPtr hMeasDocInterface,
                                                    [In, Out] ref int pPeakPoint,
                                                    ref int pDipPoint,
                                                    ref int pnStatus);
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "ExecuteVideoAmpOffset" )]
        private static extern int ExecuteVideoAmpOffset(System.IntPtr hMeasDocInterface);

        /// <summary>
        /// A blittable int array is pinned during the call, so native writes land directly in the
        /// caller's array without a copy. The declared size is NORM_PEAK_RESULT_ARRAY_NUM, which is
        /// 10.
        /// </summary>
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "ReadResultNormalizePeak" )]
        private static extern int ReadResultNormalizePeak(System.IntPtr hMeasDocInterface,
                                                         [MarshalAs(UnmanagedType.LPArray, SizeConst = NORM_PEAK_RESULT_ARRAY_NUM)] int[] nPeakIndex);

        /// <summary>
        /// Pattern for the ReadResult imports that follow: the function's return value and the
        /// pnStatus output are separate values. Neither is examined by the wrappers, so callers
        /// must check both.
        /// </summary>
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "ReadResultThreshold" )]
        private static extern int ReadResultThreshold(System.IntPtr hMeasDocInterface,
                                                     [In, Out] ref OSA_THRESHOLD_RESULT pResult,
                                                     ref int pnStatus);
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "ReadResultndBLoss" )]
        private static extern int ReadResultndBLoss(System.IntPtr hMeasDocInterface,
                                                   [In, Out] ref OSA_NDB_LOSS_RESULT pResult,
                                                   ref int pnStatus);
        /// <summary>
        /// OSA_ENVELOPE_RESULT ends with a 300-element inline index array, so its native size is
        /// four ints plus 300 ints, 1216 bytes.
        /// </summary>
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "ReadResultEnvelope" )]
        private static extern int ReadResultEnvelope(System.IntPtr hMeasDocInterface,
                                                    [In, Out] ref OSA_ENVELOPE_RESULT pResult,
                                                    ref int pnStatus);
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "ReadResultSMSR" )]
        private static extern int ReadResultSMSR(System.IntPtr hMeasDocInterface,
                                                [In, Out] ref OSA_SMSR_RESULT pResult,
                                                ref int pnStatus);
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "ReadResultRMS" )]
        private static extern int ReadResultRMS(System.IntPtr hMeasDocInterface,
                                               [In, Out] ref OSA_RMS_RESULT pResult,
                                               ref int pnStatus);
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "ReadResultSpectrumPower" )]
        private static extern int ReadResultSpectrumPower(System.IntPtr hMeasDocInterface,
                                                         [In, Out] ref OSA_SPECT_POWER_RESULT pResult,
                                                         ref int pnStatus);
        /// <summary>
        /// The DFB-LD, FP-LD, LED and PMD result structs are all-int and blittable, so these calls
        /// exchange a plain block of ints.
        /// </summary>
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "ReadResultDFB_LD" )]
        private static extern int ReadResultDFB_LD(System.IntPtr hMeasDocInterface,
                                                  [In, Out] ref OSA_DFB_LD_RESULT pResult,
                                                  ref int pnStatus);

        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "ReadResultFP_LD" )]
        private static extern int ReadResultFP_LD(System.IntPtr hMeasDocInterface,
                                                 [In, Out] ref OSA_FP_LD_RESULT pResult,
                                                 ref int pnStatus);

        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "ReadResultLED" )]
        private static extern int ReadResultLED(System.IntPtr hMeasDocInterface,
                                               [In, Out] ref OSA_LED_RESULT pResult, ref int pnStatus);

        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "ReadResultPMD" )]
        private static extern int ReadResultPMD(System.IntPtr hMeasDocInterface,
                                               [In, Out] ref OSA_PMD_RESULT pResult,
                                               ref int pnStatus);
        /// <summary>
        /// OSA_OPT_AMP_RESULT mixes an int array and a double array, so it is copied through a
        /// native buffer with alignment padding.
        /// </summary>
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "ReadResultOptAmp" )]
        private static extern int ReadResultOptAmp(System.IntPtr hMeasDocInterface,
                                                  [In, Out] ref OSA_OPT_AMP_RESULT pResult,
                                                  ref int pnStatus);

        /// <summary>
        /// Summary and per-channel detail come back separately. The detail array gets no length
        /// argument, so the caller must size it for every channel the native side may write. Each
        /// element carries two 251-element curve arrays.
        /// </summary>
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "ReadResultWDM" )]
        private static extern int ReadResultWDM(System.IntPtr hMeasDocInterface,
                                               ref OSA_WDM_RESULT pResult,
                                               [In, Out] OSA_WDM_DETAIL_RESULT[] pDetail,
                                               ref int pnStatus);

        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "ReadResultLD" )]
        private static extern int ReadResultLD(System.IntPtr hMeasDocInterface,
                                              [In, Out] ref OSA_LD_RESULT pResult, ref int pnStatus);

        /// <summary>
        /// Two detail arrays are passed side by side, in the order DetailIn then DetailOut. Both
        /// are copied back after the call.
        /// </summary>
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "ReadResultOptAmpMulti" )]
        private static extern int ReadResultOptAmpMulti(System.IntPtr hMeasDocInterface,
                                                       ref OSA_OPT_AMP_MULTI_RESULT pResult,
                                                       [In, Out] OSA_OPT_AMP_MULTI_DETAIL_RESULT[] pDetailIn,
                                                       [In, Out] OSA_OPT_AMP_MULTI_DETAIL_RESULT[] pDetailOut,
                                                       ref int pnStatus);

        /// <summary>
        /// Reuses OSA_WDM_RESULT for the summary, but with the filter-specific detail type.
        /// OSA_WDM_FLT_DETAIL_RESULT is all ints, so its array is blittable.
        /// </summary>
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "ReadResultWDMFLT" )]
        private static extern int ReadResultWDMFLT(System.IntPtr hMeasDocInterface,
                                                  ref OSA_WDM_RESULT pResult,
                                                  [In, Out] OSA_WDM_FLT_DETAIL_RESULT[] pDetail,
                                                  ref int pnStatus);
        /// <summary>
        /// Shares the OSA_THRESHOLD_RESULT layout with ReadResultThreshold; the two differ only in
        /// the native entry point.
        /// </summary>
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "ReadResultAutoMeasure" )]
        private static extern int ReadResultAutoMeasure(System.IntPtr hMeasDocInterface,
                                                       [In, Out] ref OSA_THRESHOLD_RESULT pResult,
                                                       ref int pnStatus);

        /// <summary>
        /// Returns the three calibration values through separate int references rather than the
        /// OSA_CALIB_RESULT struct, which holds the same three fields.
        /// </summary>
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "ReadResultCalibration" )]
        private static extern int ReadResultCalibration(System.IntPtr hMeasDocInterface,
                                                       ref int pnTemperature,
                                                       ref int pnPressure,
                                                       ref int pnResCalibK2);

        /// <summary>
        /// pData is pinned and only its address reaches native code. nDataSize is the only length
        /// information, so it must not exceed the array's length.
        /// </summary>
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "SetProtocolData" )]
        private static extern int SetProtocolData(System.IntPtr hMeasDocInterface,
                                                 uint unDataCode,
                                                 int nDataSize,
                                                 int[] pData,
                                                 int nResponce);
        /// <summary>
        /// The data code and the size are both by reference, so native code can overwrite them.
        /// pData is pinned, and native writes fill it in place.
        /// </summary>
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "GetProtocolData" )]
        private static extern int GetProtocolData(System.IntPtr hMeasDocInterface,
                                                 ref uint punDataCode,
                                                 ref int pnDataSize,
                                                 int[] pData);

        /// <summary>
        /// Writes nDataSize ints from pData at unAddress within the area selected by nKind. The
        /// array itself carries no length to native code.
        /// </summary>
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "SetFRAMData" )]
        private static extern int SetFRAMData(System.IntPtr hMeasDocInterface,
                                             int nKind,
                                             uint unAddress,
                                             int nDataSize,
                                             int[] pData);
        /// <summary>
        /// Same argument shape as SetFRAMData. The pinned array receives the values that are read,
        /// so it must already be at least nDataSize long.
        /// </summary>
        [DllImport("./Optical Spectrum Analyzer Common/OsaMeas.dll" , EntryPoint = "GetFRAMData" )]
        private static extern int GetFRAMData(System.IntPtr hMeasDocInterface,
                                             int nKind,
                                             uint unAddress,
                                             int nDataSize,
                                             int[] pData);

        #endregion

        #region 定数定義
        /// <summary>
        /// トレースデータ配列のサイズ
        /// </summary>
        public const int TRACE_PARAM_ARRAY_NUM = 10;
        /// <summary>
        /// グラフデータ配列のサイズ
        /// </summary>
        public const int GRAPH_PARAM_ARRAY_NUM = 10;
        /// <summary>
        /// サーチ結果配列のサイズ
        /// </summary>
        public const int SEARCH_RESULT_ARRAY_NUM = 300;
        /// <summary>
        /// エンベロープ結果配列のサイズ
        /// </summary>
        public const int ENVELOPE_RESULT_ARRAY_NUM = 300;
        /// <summary>
        /// OptAmp測定結果配列のサイズ
        /// </summary>
        public const int OPT_AMP_RESULT_ARRAY_NUM = 251;
        /// <summary>
        /// WDM測定結果配列のサイズ
        /// </summary>
        public const int WDM_RESULT_ARRAY_NUM = 300;
        /// <summary>
        /// ノーマライズピーク結果配列のサイズ
        /// </summary>
        public const int NORM_PEAK_RESULT_ARRAY_NUM = 10;
        /// <summary>
        /// fitting curve数
        /// </summary>
        public const int FITTING_CURVE_NUM = 251;
        /// <summary>
        /// 測定DLL名
        /// </summary>
        private const string MEAS_DLL_NAME = "./Optical Spectrum Analyzer Common/OsaMeas.dll";
        #endregion

        #region API定義
        /// <summary>
        /// 測定開始
        /// </summary>
        [Flags]
        public enum OSAM_E_START_MEASURE_PARAM : int
        {
            START_MEASURE_TRACE_CLEAR_DISABLE             = 0     /** トレースのクリアをONにしない	*/
            , START_MEASURE_TRACE_CLEAR_ENABLE              = 0x01  /** トレースのクリアをONにする		*/
            , START_MEASURE_TRACE_CLEAR_ONLY                = 0x02  /** トレースのクリアのみ			*/
            , START_MEASURE_TRACE_OF_WRITE_MODE_CLEAR_ENABLE = 0x03 /** トレースWRITE設定のクリアをONにする				*/
            , START_MEASURE_TRACE_OF_WRITE_MODE_CLEAR_ONLY   = 0x04 /** トレースWRITE設定のクリアのみ	　トレースのクリアは行わない			*/
            , START_MEASURE_TRACE_BOTH_CLEAR_ENABLE         = 0x05  /** トレース及びトレースWRITE設定のクリアをONにする		*/
            , START_MEASURE_TRACE_BOTH_CLEAR_ONLY           = 0x06  /** トレース及びトレースWRITE設定のクリアのみ				*/
        };
        #endregion

        #region メンバ

        /// <summary>OSA測定本体plugin関数へのポインタ</summary>
        private System.IntPtr m_hCMeasDocInterface;

        /// <summary>callback用インスタンス</summary>
        private System.Runtime.InteropServices.GCHandle m_hCMeasDocInterfaceWrapper;
        //コールバック
        private MeasCallBack m_callBackFunc;
        /// <summary>
        /// Held in fields so the delegate objects live as long as this instance. Native code keeps
        /// only the function pointers made from them.
        /// </summary>
        private OptCallBack m_OptCallBackFunc;
        private CharCallBack m_CharCallBackFunc;
        #endregion

        #region 内部構造体

        #region 測定共通
        #region SetParams
        /// <summary>
        /// 測定パラメータ
        /// </summary>
        public struct OSA_SET_PARAMS
        {
            /** 測定種類 */
            public int nMeasureType;        // 共通:測定種類(CAL/GAIN/SWEEP/理得)
            /** 測定方式 */
            public int nMeasureMethod;      //pgain-mulit:測定方式,wdm:測定方式,理得:測定方式
            /** 波長 */
            public OSA_WAVE_PARAMS_1PM Wave;                   // 共通:波長1PM
            /** レベル */
            public OSA_LEVEL_PARAMS    Level;                  // 共通:測定レベル
            /** スイープパラメータ */
            public OSA_SWEEP_PARAMS    VideoBand;              // 共通;測定掃引設定
            /** スペクトラムパラメータ */
            public OSA_SPECT_PARAMS    Spect;                  // 共通:外部信号解析制御
            /** パワーモニタパラメータ */
            public OSA_POWER_MONI_PARAMS Power;                // 共通:PW測定設定
            /** 校正パラメータ */
            public OSA_CALIB_PARAMS    Calib;                  // ;校正設定
        };

        /// <summary>
        /// 波長1PM
        /// </summary>
        public struct OSA_WAVE_PARAMS_1PM
        {
            /// <summary>
            /// The default sequential layout makes native code read these four ints in this exact
            /// order. OSA_WAVE_PARAMS_10PM has an identical layout and is used in OSA_GRAPH_PARAMS
            /// instead.
            /// </summary>
            public int lCenterWave;     //共通:測定中心波長
            public int lSpanWavelength; //共通:測定スパン波長
            public int lStartWavelength;//共通:測定開始波長
            public int lStopWavelength; //共通:測定終了波長
        };

        /// <summary>
        /// 波長10PM
        /// </summary>
        public struct OSA_WAVE_PARAMS_10PM
        {
            /// <summary>
            /// Embedded as OSA_GRAPH_PARAMS.Wave, where it occupies the first 16 bytes.
            /// </summary>
            public int lCenterWave;     //共通:測定中心波長
            public int lSpanWavelength; //共通:測定スパン波長
            public int lStartWavelength;//共通:測定開始波長
            public int lStopWavelength; //共通:測定終了波長    
        };

        /// <summary>
        /// レベル
        /// </summary>
        public struct OSA_LEVEL_PARAMS
        {
            // short型を受けとる
            public int nOptAtt; //共通:設定光減衰レベル
        };

        /// <summary>
        /// ｽｲｰﾌﾟﾊﾟﾗﾒｰﾀ
        /// </summary>
        public struct OSA_SWEEP_PARAMS
        {
            /// <summary>
            /// Embedded as OSA_SET_PARAMS.VideoBand: seven consecutive ints, reordered only
            /// together with the native struct.
            /// </summary>
            public int nRes;        //共通:設定分解能
            public int nVBW;     //共通:測定VBWレベル
            public int nPointAverage;  //共通:ポイントアベレージ
            public int nSweepAverage;  //共通:スイープアベレージ
            public int nPoints;  //共通:測定ポイント数
            public int nSmoothing;  //共通:判別データ用スムージングレベル
            public int nPeakSearchLv;   //共通;波形計測判別データ選択設定
        };

        /// <summary>
        /// ﾊﾟﾜｰﾓﾆﾀﾊﾟﾗﾒｰﾀ
        /// </summary>
        public struct OSA_POWER_MONI_PARAMS
        {
            /// <summary>
            /// Embedded as OSA_SET_PARAMS.Power, after Spect, so its three ints follow the four of
            /// OSA_SPECT_PARAMS.
            /// </summary>
            public int nPowerMonitor;     //PW測定設定:PW測定方式
            public int nWavelengthRange;  //PW測定設定:パワーメータ波長レンジ
            public int nAttenuetor;        //PW測定設定:AQ6371
        };

        /// <summary>
        /// 減衰器のﾊﾟﾗﾒｰﾀ
        /// </summary>
        public struct OSA_SPECT_PARAMS
        {
            /// <summary>
            /// Embedded as OSA_SET_PARAMS.Spect, which is declared before Power even though this
            /// type is declared after it.
            /// </summary>
            public int nDynamicRange;       //外部信号解析制御:ﾀﾞｲﾅﾐｯｸﾚﾝｼﾞ
            public int nExternalTriggerDelayMode;        //外部信号解析制御:外部ﾄﾘｶﾞ設定
            public int nExternalTriggerDelay;        //外部信号解析制御:外部トリガ遅延
            public int nOptAmpPulseMethod;  //光源ON/OFF制御:オプコン(パルス用)測定方式指定
        };

        /// <summary>
        /// 校正ﾊﾟﾗﾒｰﾀ
        /// </summary>
        // 校正設定
        public struct  OSA_CALIB_PARAMS
        {
	   /// <summary>
	   /// Nine ints forming the last member of OSA_SET_PARAMS. Appending a field here changes only
	   /// the total size; inserting one shifts later offsets.
	   /// </summary>
	   public int nCalibrationType;        //校正種別
	   public int nWlOffset;               //校正パラメータ:波長オフセット
	   public int nLevelOffset;            //校正パラメータ:レベルオフセット
	   public int nAutoLevelSetting ;        //校正パラメータ:レベル自動設定
	   public int nExternalWavelength;     //校正パラメータ:外部校正波長設定
	   public int nSldLight;    //校正パラメータ:光源分離設定
	   public int nMultiMode;        //マルチモードの校正種別
	   public int nAutoOffset;        //校正パラメータ:オートオフセット校正
	   public int nAutoAlignWithCAL;        //共通:CAL時オートアライン
        };
        #endregion 

        #region トレース
        /// <summary>
        /// トレースパラメータ
        /// </summary>
        public struct OSA_TRACE_PARAMS
        {
            /// <summary>
            /// The whole struct is ints: one int, then seven 10-element arrays, then nNormalize,
            /// then five more arrays. That is 1 + 7×10 + 1 + 5×10 = 122 ints, 488 bytes.
            /// </summary>
            public int nActiveTrace;    //トレース:アクティプトレース選択
           
            /// <summary>
            /// ByValArray embeds the array inline, with TRACE_PARAM_ARRAY_NUM ints. Each array
            /// field must be allocated with that many elements before SetTraceParams; a shorter
            /// array makes the marshaler throw.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = TRACE_PARAM_ARRAY_NUM)]
            public int[] nTraceType;    //トレース:演算指定
           
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = TRACE_PARAM_ARRAY_NUM)]
            public int[] nStrageMode;   //トレース：格納モード

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = TRACE_PARAM_ARRAY_NUM)]
            public int[] nCalculateTrace1;    //トレース:演算トレース名1
           
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = TRACE_PARAM_ARRAY_NUM)]
            public int[] nCalculateTrace2;   //トレース：演算トレース名2
            
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = TRACE_PARAM_ARRAY_NUM)]
            public int[] lStartWavelength;   //トレース：開始波長
            
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = TRACE_PARAM_ARRAY_NUM)]
            public int[] lStopWavelength;   //トレース：終了波長
          
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = TRACE_PARAM_ARRAY_NUM)]
            public int[] nPoints;   //トレース：ポイント数
          
            /// <summary>
            /// A single int between the array blocks. Moving it would shift every following array
            /// in the native layout.
            /// </summary>
            public int nNormalize;  //トレース：通常トレース
           
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = TRACE_PARAM_ARRAY_NUM)]
            public int[] nRes;    //トレース：分解能
           
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = TRACE_PARAM_ARRAY_NUM)]
            public int[] nVBW;       //トレース：VBW
          
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = TRACE_PARAM_ARRAY_NUM)]
            public int[] nPointAverage;   //トレース：ポイントアベレージ
            
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = TRACE_PARAM_ARRAY_NUM)]
            public int[] nSweepAverage;   //トレース：スイープアベレージ
           
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = TRACE_PARAM_ARRAY_NUM)]
            public int[] nOptAtt;   //OptAtt
        };

        /// <summary>
        /// グラフパラメータ
        /// </summary>
        public struct OSA_GRAPH_PARAMS
        {
            // グラフ:波長
            public OSA_WAVE_PARAMS_10PM Wave;
            
            // グラフ:ゾーンマーカー
            public OSA_ZONEMARKER_PARAMS Zonemarker;
            
            // グラフ:屈折率
            public double dRefractiveIndex;
            
            // グラフ:空気波長／真空波長
            public int nAirVacMode;
            
            /// <summary>
            /// Default packing aligns the double on 8 bytes. Wave takes 16 bytes and Zonemarker 12,
            /// so 4 padding bytes put dRefractiveIndex at offset 32. nAirVacMode then sits at 40,
            /// this 10-int array at 44, and the struct is 88 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = GRAPH_PARAM_ARRAY_NUM)]
            public int[] nTraceAirVacMode;
        };

        /// <summary>
        /// ゾーンマーカーパラメータ
        /// </summary>
        public struct OSA_ZONEMARKER_PARAMS
        {
            // ゾーンマーカー:表示フラグ
            [MarshalAs(UnmanagedType.Bool)]
            public bool bZoneDisplayFlag;

            // ゾーンマーカー:中心波長
            public int lZoneCenterWave;

            // ゾーンマーカー:スパン波長
            public int lZoneSpanWavelength;
        };
        #endregion 

        #region 解析(サーチ)
        /// <summary>
        /// 唯一サーチ結果
        /// </summary>
        public struct OSA_SEARCH_RESULT
        {
            //解析:サーチ結果データ
            public int nPeakCount;
           
            /// <summary>
            /// Both arrays always marshal as SEARCH_RESULT_ARRAY_NUM, or 300, ints inline, whatever
            /// nPeakCount holds.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = SEARCH_RESULT_ARRAY_NUM)]
            public int[] nLevelIndex;
            
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = SEARCH_RESULT_ARRAY_NUM)]
            public int[] nWaveIndex;

            /// <summary>
            /// Follows 1 + 300 + 300 ints, so its byte offset is 2404.
            /// </summary>
            public int nWaveStartIndex;
        };

        #endregion 

        #region 解析(解析)

        /// <summary>
        /// 解析パラメータ
        /// </summary>
        /// 解析:解析パラメータ
        public struct OSA_ANAL_PARAMS
        {
            /** 解析項目 */
            public int nAnalysisType;      //解析：解析種別
            /** スレッショールドパラメータ */
            public OSA_ANAL_THRESHOLD_PARAMS Threshold;
            /** NdBLossパラメータ */
            public OSA_ANAL_NDB_LOSS_PARAMS NdbLoss;
            /** SMSRパラメータ */
            public OSA_ANAL_SMSR_PARAMS SMSR;
            /** エンベロープパラメータ */
            public OSA_ANAL_ENVELOPE_PARAMS Envelope;
            /** RMSパラメータ */
            public OSA_ANAL_RMS_PARAMS RMS;
            /** SpectrumPowerパラメータ */
            public OSA_ANAL_SPECTRUMPOWER_PARAMS SpectrumPower;
        };

        /// <summary>
        /// スレッショールドパラメータ
        /// </summary>
        public struct OSA_ANAL_THRESHOLD_PARAMS
        {
            /** 解析:Thresholdデータ算出切断レベル */
            public int nCutLevel;
        };

        /// <summary>
        /// NdBLossパラメータ
        /// </summary>
        public struct OSA_ANAL_NDB_LOSS_PARAMS
        {
            //解析:NdBLossLevel
            public int nNdbLossLevel;
        };

        /// <summary>
        /// SMSRパラメータ
        /// </summary>
        public struct OSA_ANAL_SMSR_PARAMS
        {
            //解析:SMSR検出SIDE設定
            public int nSideMode;
        };

        /// <summary>
        /// エンベロープパラメータ
        /// </summary>
        public struct OSA_ANAL_ENVELOPE_PARAMS
        {
            //解析:Envelopeデータ算出切断レベル
            public int nCutLevel;
        };

        /// <summary>
        /// RMSパラメータ
        /// </summary>
        public struct OSA_ANAL_RMS_PARAMS
        {
            //解析:RMS算出K-Sigma係数
            public int nKSigma;
            //解析:RMS算出スライスレベル
            public int nSliceLevel;
        };


        /// <summary>
        /// SpectrumPowerパラメータ
        /// </summary>
        public struct OSA_ANAL_SPECTRUMPOWER_PARAMS
        {
            //解析:SpectrumPowerトレース平均エリア
            public int nDummy;
            //解析:SpectrumPower実効分解能切り替え
            public int nActualResolution;  
        };

        #endregion

        #region 解析(結果)

        /// <summary>
        /// スレッショールド解析結果
        /// </summary>
        public struct OSA_THRESHOLD_RESULT
        {
            //解析:プラス
            /** Threshold解析結果λctrデータ */
            public int nLambdaCenter;
            /** Threshold解析結果Δλデータ */
            public int nDeltaLambda;
            /** Threshold解析結果最大ﾋﾟｰｸ値データ */
            public int nMaxPeakLevel;
        };

        /// <summary>
        /// NdBLoss解析結果
        /// </summary>
        public struct OSA_NDB_LOSS_RESULT
        {
            /** 解析:NdBLoss結果データλctrの個数 */
            public int nLambdaCenter;
            /** 解析:NdBLoss結果データΔλの個数 */
            public int nDeltaLambda;
            /** 解析:NdBLoss結果データLinePeakLevelの個数 */
            public int nSpectrumNumber;
            /** 解析:NdBLoss結果データmW */
            public int nMaxPeakLevel;
        };

        /// <summary>
        /// SMSR解析結果
        /// </summary>
        public struct OSA_SMSR_RESULT
        {
            /** 解析:SMSR結果データΔλ */
            public int nDeltaLambda;
            /** 解析:SMSR結果データサイドモードピークレベル */
            public int nDeltaLevel;
            /** 解析:SMSR結果データサイドモードピーク波長 */
            public int nSideModePeakWave;
            /** 解析:SMSR結果データサイドモードピークレベル */
            public int nSideModePeakLevel;
            /** 解析:SMSR結果データ最大ピーク波長 */
            public int nMaxPeakWave;
            /** 解析:SMSR結果データ最大ピークレベル */
            public int nMaxPeakLevel;
        };

        /// <summary>
        /// Envelope解析結果
        /// </summary>
        public struct OSA_ENVELOPE_RESULT
        {
            /** 解析:エンベロープ結果データλctr */
            public int nLambdaCenter;
            /** 解析:エンベロープ結果データΔλ */
            public int nDeltaLambda;
            /** 解析:エンベロープ結果データピークインデックス */
            public int nEnvelopePoint;
            /** 解析:エンベロープ結果データ最大ピーク値 */
            public int nMaxPeakLevel;
            /** 解析:エンベロープ結果データインデックス配列 */
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = ENVELOPE_RESULT_ARRAY_NUM)]
            public int[] nEnvelopeIndex;
        };

        /// <summary>
        /// RMS解析結果
        /// </summary>
        public struct OSA_RMS_RESULT
        {
            /** 解析:RMS結果データλctr */
            public int nLambdaCenter;
            /** 解析:RMS結果データKσ */
            public int nKSigma;
            /** 解析:RMS結果データσ */
            public int nSigma;
            /** 解析:RMS結果データ最大ピーク値 */
            public int nMaxPeakLevel;
        };

        /// <summary>
        /// SpectrumPower解析結果
        /// </summary>
        public struct OSA_SPECT_POWER_RESULT
        {
            /** 解析:SpectrumPower結果データλc */
            public int nLambdaCenter;
            /** 解析:SpectrumPower結果データメジャー平滑データピーク値 */
            public int MeasurePower;
        };
        #endregion 

        #region 校正解析
        /// <summary>
        /// 校正結果データ
        /// </summary>
        public struct OSA_CALIB_RESULT
        {
            /** 環境温 */
            public int nTemperature;
            
            /** 大気圧 */
            public int nPressure;
            
            /** 分解能Ｋ値 */
            public int nResCalibK2;
        };

        #endregion

        #endregion （Header from Core/PlugIn/OSA/Common/Include/OSA_Params.h)

        #region アプリケーションＦＵＬＣＮＴＬ用引数定義

        /// <summary>
        /// 測定パラメータ
        /// </summary>
        public struct OSA_TEST_PARAMS
        {
            /** アプリケーション種別 */
            public int nApplicationType;
            /** DFB-LDパラメータ */
            public OSA_TEST_DFB_LD_PARAMS DFB_LD;
            /** FP-LDパラメータ */
            public OSA_TEST_FP_LD_PARAMS FP_LD;
            /** LEDパラメータ */
            public OSA_TEST_LED_PARAMS LED;
            /** PMDパラメータ */
            public OSA_TEST_PMD_PARAMS PMD;
            /** OptAmpパラメータ */
            public OSA_TEST_OPT_AMP_PARAMS OptAmp;
            /** WDMパラメータ */
            public OSA_TEST_WDM_PARAMS WDM;
            /** LDパラメータ */
            public OSA_TEST_LD_PARAMS LD;
            /** OptAmpMultiパラメータ */
            public OSA_TEST_OPT_AMP_MULTI_PARAMS OptAmpMulti;
            /** WDM-FLTパラメータ */
            public OSA_TEST_WDM_FLT_PARAMS WDM_FLT;
        };

        #region 測定(DFB_LD)
        /// <summary>
        /// DFB-LD測定パラメータ
        /// </summary>
        public struct OSA_TEST_DFB_LD_PARAMS
        {
            /// <summary>
            /// Five ints at the start of OSA_TEST_PARAMS after nApplicationType, so DFB_LD begins
            /// at byte 4.
            /// </summary>
            public int nKSigma;
            public int nSliceLevel;
            public int nSideMode;
            public int nPeakSearchLv;
            public int nNdBWidth;
        };
        #endregion 

        #region 測定(Fp-LD)
        /// <summary>
        /// FP-LD測定パラメータ
        /// </summary>
        public struct OSA_TEST_FP_LD_PARAMS
        {
            /// <summary>
            /// Embedded as OSA_TEST_PARAMS.FP_LD; two ints.
            /// </summary>
            public int nModeCutLevel;
            public int nMethod;
        };
        #endregion 

        #region 測定(ASE_LED)
        /// <summary>
        /// LED測定パラメータ
        /// </summary>
        public struct OSA_TEST_LED_PARAMS
        {
            /// <summary>
            /// Embedded as OSA_TEST_PARAMS.LED; four ints.
            /// </summary>
            public int nKSigma;
            public int nNdbWidth;
            public int nPowerCal;
            public int nResCalibK2;
        };
        #endregion 

        #region 測定(PMD)
        /// <summary>
        /// PMD測定パラメータ
        /// </summary>
        public struct OSA_TEST_PMD_PARAMS
        {
            /// <summary>
            /// Embedded as OSA_TEST_PARAMS.PMD; five ints.
            /// </summary>
            public int nMode;
            public int nModeCplFactor;
            public int nPeakCount;
            public int nLambdaA;
            public int nLambdaB;
        };
        #endregion

        #region 測定(OptAmp)
        /// <summary>
        /// OptAmp測定パラメータ
        /// </summary>
        public struct OSA_TEST_OPT_AMP_PARAMS
        {
            /// <summary>
            /// Sixteen ints take 64 bytes, so the trailing double starts on an 8-byte boundary with
            /// no padding, and the struct is 72 bytes.
            /// </summary>
            public int nMethod;
            public int nWrite;
            public int nPin;
            public int nPout;
            public int nPase;
            public int nNFSelect;
            public int nASEFitting;
            public int nFittingSpan;
            public int nMaskedSpan;
            public int nPinLoss;
            public int nPoutLoss;
            public int nPolLoss;
            public int nNFCal;
            public int nOBPFLevelCal;
            public int nOBPFBW;
            public int nResCalibK2;
            /// <summary>
            /// As the only double, it also raises the struct's alignment to 8. That can add padding
            /// before OptAmp inside OSA_TEST_PARAMS.
            /// </summary>
            public double dRefractiveIndex;
        };
        #endregion 

        #region 測定(WDM)
        /// <summary>
        /// WDM測定パラメータ
        /// </summary>
        public struct OSA_TEST_WDM_PARAMS
        {
            /// <summary>
            /// Twenty ints put dRefractiveIndex at offset 80. The two ints after it end at 96,
            /// already a multiple of 8.
            /// </summary>
            public int nPeakType;
            public int nPeakSliceLevel;
            public int nPeakThresholdCutLevel;
            public int nNoisePosition;
            public int nNoiseDistance;
            public int nDipType;
            public int nDipResNormalize;
            public int nResCalibK2;
            public int nSignalLvType;
            public int nSignalBW;
            public int nNoiseBW;
            public int nFittingType;
            public int nAreaType;
            public int nFittingSpan;
            public int nMaskedSpan;
            public int nLeftNoisePosition;
            public int nLeftBandWidth;
            public int nRightNoisePosition;
            public int nRightBandWidth;
            public int nNoiseFlag;
            /// <summary>
            /// Sits between ints in the middle of the struct, so native code must use the same
            /// 8-byte alignment for it.
            /// </summary>
            public double dRefractiveIndex;
            public int nIncNoise;
            public int nSearchThreshold;
        };
        #endregion 

        #region 測定(LD)
        /// <summary>
        /// LD測定パラメータ
        /// </summary>
        public struct OSA_TEST_LD_PARAMS
        {
            /// <summary>
            /// Twenty-one ints take 84 bytes, so default packing inserts 4 padding bytes and
            /// dRefractiveIndex starts at 88. The three ints after it end at 108, and the struct is
            /// rounded up to 112 bytes.
            /// </summary>
            public int nNdbWidth;
            public int nSideMode;
            public int nNoiseType;
            public int nNoiseDistance;
            public int nNoisePosition;
            public int nKSigma;
            public int nResCalibK2;
            public int nPeakType;
            public int nPeakThresholdCutLevel;
            public int nSignalLvType;
            public int nSignalBW;
            public int nNoiseBW;
            public int nFittingType;
            public int nAreaType;
            public int nFittingSpan;
            public int nMaskedSpan;
            public int nLeftNoisePosition;
            public int nLeftBandWidth;
            public int nRightNoisePosition;
            public int nRightBandWidth;
            public int nNoiseFlag;
            public double dRefractiveIndex;
            public int nPeakSearchLv;
            public int nSliceLevel;
            public int nIncNoise;
        };
        #endregion

        #region 測定(OptAmpMulti)
        /// <summary>
        /// OptAmpMulti測定パラメータ
        /// </summary>
        public struct OSA_TEST_OPT_AMP_MULTI_PARAMS
        {
            /// <summary>
            /// Twenty-three ints take 92 bytes, so 4 padding bytes precede dRefractiveIndex at
            /// offset 96, and the struct is 104 bytes.
            /// </summary>
            public int nMethod;
            public int nDetectType;
            public int nPointMode;
            public int nPoint;
            public int nFittingCurve;
            public int nFittingSpanMode;
            public int nFittingSpan;
            public int nMaskedSpan;
            public int nNFSelect;
            public int nActReso;
            public int nPeakType;
            public int nSliceLevel;
            public int nSearchThreshold;
            public int nPeakThresholdCutLevel;
            public int nNFCal;
            public int nPinLoss;
            public int nPoutLoss;
            public int nOBPFLevelCal;
            public int nOBPFBW;
            public int nWrite;
            public int nPin;
            public int nPout;
            public int nResCalibK2;
            public double dRefractiveIndex;
        };
        #endregion

        #region 測定(WDM-FLT)
        /// <summary>
        /// WDM-FLT測定パラメータ
        /// </summary>
        public struct OSA_TEST_WDM_FLT_PARAMS
        {
            /// <summary>
            /// Fourteen ints take 56 bytes, so dRefractiveIndex lands on offset 56 without padding,
            /// for a 64-byte struct.
            /// </summary>
            public int nSliceLevel;
            public int nSearchThreshold;
            public int nChDetectType;
            public int nChDetectCutLevel;
            public int nThWavCutLevelA;
            public int nThWavCutLevelB;
            public int nBWAnalysisType;
            public int nBWPassBandCutLevelA;
            public int nBWPassBandCutLevelB;
            public int nPassBandgSpan;
            public int nLvDetectType;
            public int nSignalSpan;
            public int nRippleSpan;
            public int nResCalibK2;
            public double dRefractiveIndex;
        };
        #endregion 

        #endregion 

        /// <summary>
        /// パワーメータトレースデータ
        /// </summary>
        public struct OSA_PWRMONI_DATA
        {
            /** データ */
            public double dTraceData;

            /** パワーモー毎レンジ */
            public int nRange;

            /** data valid flag */
            [MarshalAs(UnmanagedType.Bool)]
            public bool bTraceDataValid;
        };

        /// <summary>
        /// データ
        /// </summary>
        public struct OSA_TRACE_DATA
        {
            /** データ */
            public double dTraceData;

            /** data valid flag */
            [MarshalAs(UnmanagedType.Bool)]
            public bool bTraceDataValid;
        };

        /// <summary>
        /// トレース結果
        /// </summary>
        public struct OSA_TRACE_RESULT
        {
            /** データ開始位置 */
            public int nTraceDataStartPoint;
            /** データ数 */
            public int nTraceDataLength;
            /** MMIデータ配列数 */
            [MarshalAs(UnmanagedType.Bool)]
            public bool bNotifyLevelOver;
            /** average counter */
            public int nAverageCounter;
            /**SweepAverageCount完了*/
            [MarshalAs(UnmanagedType.Bool)]
            public bool bSweepCountExpire;
        };

        /// <summary>
        /// ＷＤＭ測定結果
        /// </summary>
        /// // WDM
        public struct  OSA_WDM_RESULT
        {
	/// <summary>
	/// The struct has only ints, so it is blittable and its layout is five consecutive 4-byte
	/// values.
	/// </summary>
	public int nSliceLevel;
	public int nPeakCount ;
	public int nGainVal;
	/// <summary>
	/// Declared int, not bool, so the raw 4-byte value is kept as is rather than converted.
	/// </summary>
	public int bIsInvalidMask;
	public int nTotalPower;
        }
        /// <summary>
        /// ＷＤＭ測定詳細結果
        /// </summary>
        // WDM
        public struct OSA_WDM_DETAIL_RESULT
        {
	/// <summary>
	/// Seven ints take 28 bytes. The 251-int array then ends at 1032, which is 8-byte aligned, so
	/// the double array needs no padding and ends at 3040. nCurvePoint takes 3044, and each element
	/// is padded to 3048 bytes.
	/// </summary>
	public int nWave;
	public int nLevel;
	public int nDipWave;
	public int nDipLevel;
    public int nSearchType;
	public int nSNR;
    public int nSnrType;
        /// <summary>
        /// Both curve arrays must be allocated with FITTING_CURVE_NUM elements in every array
        /// element passed to ReadResultWDM, since each element is marshaled in and back out.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = FITTING_CURVE_NUM)]
        public int[] nWaveCurvePoint;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = FITTING_CURVE_NUM)]
        public double[] dLevelCurvePoint;
        /// <summary>
        /// Placed after both inline arrays, so its offset depends on FITTING_CURVE_NUM.
        /// </summary>
        public int nCurvePoint;
        };

        /// <summary>
        /// Eight ints take 32 bytes, and the 251-int array ends at 1036. Four padding bytes align
        /// the double array at 1040, so the struct is 3048 bytes.
        /// </summary>
        public struct OSA_OPT_AMP_RESULT
        {
   public int nNF;
   public int nRes;                     
   public  int nGain;                    
   public  int nSignalWave;              
   public  int nASELevelRes;             
   public  int nCurvePoint;
   public  int nPinLevel;
   public  int nPoutLevel;               
        /// <summary>
        /// Sized by OPT_AMP_RESULT_ARRAY_NUM rather than FITTING_CURVE_NUM; both are currently 251.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = OPT_AMP_RESULT_ARRAY_NUM)]
        public  int[] nWaveCurvePoint;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = OPT_AMP_RESULT_ARRAY_NUM)]
        public  double[] dLevelCurvePoint;
        }

        /// <summary>
        /// ＯｐｔＡｍｐposition測定結果
        /// </summary>
        public struct OSA_OPT_AMP_MULTI_RESULT
        {
	/// <summary>
	/// All-int summary for ReadResultOptAmpMulti; bIsInvalidMask is again a raw int.
	/// </summary>
	public  int nSliceLevel;
	public  int nPeakCount;
	public  int bIsInvalidMask;
	public  int nGainSlope;
	public  int nGainVari;
        }
        /// <summary>
        /// ＯｐｔＡｍｐposition測定結果詳細
        /// </summary>
        public struct OSA_OPT_AMP_MULTI_DETAIL_RESULT
        {
	/// <summary>
	/// Same layout as OSA_WDM_DETAIL_RESULT: seven ints, a 251-int array, a 251-double array and a
	/// trailing int, 3048 bytes per element.
	/// </summary>
	public int nWave;
	public int nPinLevel;
	public int nPoutLevel;
	public int nASELevelRes;
	public int nRes;
	public int nGain;
	public  int nNF;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = FITTING_CURVE_NUM)]
        public  int[] nWaveCurvePoint;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = FITTING_CURVE_NUM)]
        public  double[] dLevelCurvePoint;
	public int nCurvePoint;
    };

    /// <summary>
    /// ＷＤＭ  フィルタ測定結果
    /// </summary>
    public struct OSA_WDM_FLT_DETAIL_RESULT
    {
	/// <summary>
	/// Thirteen ints and nothing else, so arrays of this struct are blittable and can be pinned
	/// instead of copied.
	/// </summary>
	public int nCHWl;
	public int nPKWl ;
	public int nMdBWl;
	public int nNdBWl;
	public int nXdBBW;
	public int nXdBBWLambda1;
	public int nXdBBWLambda2;
	public int nYdBBW;
	public int nYdBBWLambda1;
	public int nYdBBWLambda2;
	public int nCHLvl;
	public int nPKLvl;
	public int nRipple;
    }
        /// <summary>
        /// Twelve ints with no arrays or bools, so it is marshaled as a flat 48-byte block.
        /// </summary>
        public struct OSA_DFB_LD_RESULT
        {

    public int nMainPeakWave;
    public int nMainPeakLevel;
    public int nModeOffset;
    public int nSideModePeakWave;
    public int nSideModePeakLevel;
    public int nStopBand;
    public int nNdbLevelDown;
    public int nCenterOffset;
    public int nSMSR;
    public int nSigma;
    public int nKSigma;
    public int nNdBWidth;

        }

    /// <summary>
    /// Ｆｐ　ＬＤ　測定結果
    /// </summary>
    public struct OSA_FP_LD_RESULT
    {
	/// <summary>
	/// Eight ints, a 32-byte blittable block.
	/// </summary>
	public int nMainPeakWave;
	public int nMainPeakLevel;
	public int nNdbLossModeCount;
	public int nMeanWave;
	public int nModeSpacing ;
	public int nFWHM2p35Sigma;
	public int nTotalPower;
	public int nSigma;
    };

    /// <summary>
    /// ＬＤ　解析結果
    /// </summary>
    public struct OSA_LD_RESULT
    {
    /// <summary>
    /// Twenty-one ints take 84 bytes, and the 251-int array ends at 1088, which is 8-byte aligned.
    /// The double array ends at 3096, and six more ints bring the struct to 3120 bytes.
    /// </summary>
    public  int nRambdaCenter;
	public int nOSNR;
	public int nOSNRRes;
	public int nNdbWidth;
	public int nDeltaLambda; 
	public int nDeltaLevel	;		
	public int nModeOffset;
	public int nSigma;
	public int nMainPeak;
	public int nKSigma;
	public int nKSigmaWavelength;
	public int nSideModePeak;
    public int nSideMode;
    public int nNoiseType;
	public int nDipWave;
	public int nDipLevel;
	public int nMainPeakLevel;
	public int nSideModePeakLevel;
	public int nSMSRResultFlag;
	public int nRMSResultFlag;
	public int nWDMResultFlag;
	/// <summary>
	/// Both arrays must hold FITTING_CURVE_NUM elements before ReadResultLD, because the ref struct
	/// is marshaled in as well as out.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = FITTING_CURVE_NUM)]
	public  int[] nWaveCurvePoint;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = FITTING_CURVE_NUM)]
	public  double[] dLevelCurvePoint;
	public int nCurvePoint;
	public int nSignalPeakWave;
	public int nSignalPeakLevel;
	/// <summary>
	/// Kept as a raw int like the other mask fields, with no bool conversion.
	/// </summary>
	public int bIsInvalidMask;
	public int nStopBand;
	public int nCenterOffset;
    };

    /// <summary>
    /// ＬＥＤ　測定結果
    /// </summary>
    public struct OSA_LED_RESULT
    {
	/// <summary>
	/// Eleven ints, a 44-byte blittable block.
	/// </summary>
	public int nSigma;
	public int nMainPeakWave;
	public int nMainPeakLevel;
	public int nFWHM2p35Sigma;
	public  int nMeanWave;
	public int nCutLevelWidth;
	public int nPeakDens1nm	;		
	public int nFWHM;
	public int nTotalPower	;
	public int nNdbWidth;
	public int nKSigma;
    };
    /// <summary>
    /// ＰＭＤ　測定結果
    /// </summary>
    public struct OSA_PMD_RESULT
    {
	/// <summary>
	/// Four ints, a 16-byte blittable block.
	/// </summary>
	public int nDiffGroupDelay;
	public int n1stPeakWave;
	public  int nLastPeakWave;
	public int nPeakCount;
    };

    #endregion

        #region eventHandler
        /// <summary>
        /// 測定結果通知イベントハンドラ
        /// </summary>
        /// <param name="param"></param>
        public static int MeasureCallback( IntPtr hCMeasDocInterfaceWrapper,
            int measNoticeKind, int measNoticeDetail)
        {

            // The pointer is the GCHandle that Create gave to Measure_Open. Casting it back and
            // reading Target recovers this wrapper. Any exception, from a freed handle or a failed
            // cast, is caught here so nothing propagates into native code.
            try
            {
                // オブジェクト参照を Callback から取得する。
                MeasDocInterfaceWrapperOSA interfaceWrapper = (MeasDocInterfaceWrapperOSA)((System.Runtime.InteropServices.GCHandle)hCMeasDocInterfaceWrapper).Target;

                // 共通メソッドをコールする。
                interfaceWrapper.OnMeasNotify(measNoticeKind, measNoticeDetail);
            }
            catch (System.Exception e)
            {
                e.StackTrace.Length.ToString();
            }
            // Native code always gets 0, even when OnMeasNotify reported a handler failure with
            // -3.
            return (int)(0);
        }

        /// <summary>
        /// 測定結果通知イベントハンドラ(int型引数版)
        /// </summary>
        /// <param name="hCMeasDocInterfaceWrapper"></param>
        /// <param name="nOptNoticeKind"></param>
        /// <param name="nOptNoticeDetail"></param>
        public static int OptCallback(IntPtr hCMeasDocInterfaceWrapper,
            int nOptNoticeKind, int nOptNoticeDetail)
        {
            // Same recovery as MeasureCallback: the handle value becomes the instance, and errors
            // stay on the managed side.
            try
            {
                // オブジェクト参照を Callback から取得する。
                MeasDocInterfaceWrapperOSA interfaceWrapper = (MeasDocInterfaceWrapperOSA)((System.Runtime.InteropServices.GCHandle)hCMeasDocInterfaceWrapper).Target;

                // 共通メソッドをコールする。
                interfaceWrapper.OnOptNotify(nOptNoticeKind, nOptNoticeDetail);
            }
            catch (System.Exception e)
            {
                e.StackTrace.Length.ToString();
            }
            // Always returns 0; the result of OnOptNotify is not passed to native code.
            return (int)(0);
        }

        /// <summary>
        /// 測定結果通知イベントハンドラ(string型引数版)
        /// </summary>
        /// <param name="hCMeasDocInterfaceWrapper"></param>
        /// <param name="nCharNoticeKind"></param>
        /// <param name="pCharEventDetail"></param>
        public static int CharCallback(IntPtr hCMeasDocInterfaceWrapper,
            int nCharNoticeKind, string pCharEventDetail)
        {
            // The string has already been marshaled from the native pointer. Only the instance
            // lookup and the dispatch happen here.
            try
            {
                // オブジェクト参照を Callback から取得する。
                MeasDocInterfaceWrapperOSA interfaceWrapper = (MeasDocInterfaceWrapperOSA)((System.Runtime.InteropServices.GCHandle)hCMeasDocInterfaceWrapper).Target;

                // 共通メソッドをコールする。
                interfaceWrapper.OnCharNotify(nCharNoticeKind, pCharEventDetail);
            }
            catch (System.Exception e)
            {
                e.StackTrace.Length.ToString();
            }
            // Always 0 to native code, whatever OnCharNotify returns.
            return (int)(0);
        }
        #endregion

        #region メソッド
        /// <summary>
        /// Builds the three callback delegates and pins a strong GCHandle to the new instance. No
        /// native call happens until Create.
        /// </summary>
        public MeasDocInterfaceWrapperOSA()
        {
            // Zero marks "not opened". Every wrapper forwards this value, so calls made before a
            // successful Create pass a null handle to native code.
            m_hCMeasDocInterface = System.IntPtr.Zero;

            // Each delegate wraps a static method. The instance is found through the handle
            // argument, not through a delegate target.
            m_callBackFunc = new MeasCallBack(MeasureCallback);
            m_OptCallBackFunc = new OptCallBack(OptCallback);
            m_CharCallBackFunc = new CharCallBack(CharCallback);

            // オブジェクト参照を Callback へ渡す為に GCHandle の作成
            m_hCMeasDocInterfaceWrapper = System.Runtime.InteropServices.GCHandle.Alloc(this);
        }

        /// <summary>
        /// Frees the handle from the constructor. It does not call Measure_Close; only Dispose ends
        /// the native session.
        /// </summary>
        ~MeasDocInterfaceWrapperOSA()
        {
            // GCHandle を解放
            this.m_hCMeasDocInterfaceWrapper.Free();
        }

        /// <summary>
        /// 構築
        /// </summary>
        /// <returns></returns>
        public int Create()
        {
            // 0 means success; it becomes -1 only when Measure_Open returns a null handle.
            int nRet = (int)(0);
            // The GCHandle is converted to its IntPtr value. This number is what native code later
            // passes back as the first argument of every callback.
            m_hCMeasDocInterface = Measure_Open(
                        (System.IntPtr)m_hCMeasDocInterfaceWrapper,      // 測定本体callback用のクラス
                        m_callBackFunc,                                  //イベント情報
                        m_OptCallBackFunc,                               //イベント情報
                        m_CharCallBackFunc);                             //イベント情報

            // A failed open leaves the field at zero and skips Measure_Initialize. For example, a
            // zero return makes Create return -1 with no initialization call.
            if (m_hCMeasDocInterface == System.IntPtr.Zero)
            {
                // DLL はロードされたけど Measure_Open 出来なかった場合
                nRet = (int)-1;
            }
            else
            {
                // MeasureOpen 成功
                Measure_Initialize(m_hCMeasDocInterface);
            }

            // A DllNotFoundException or EntryPointNotFoundException from the imports is not caught
            // here and reaches the caller instead of producing -1.
            return nRet;
        }

        /// <summary>
        /// 破棄関数
        /// </summary>
        public void Dispose()
        {
            // 測定シーケンスを終了する
            Measure_Close(m_hCMeasDocInterface);
        }

        /// <summary>
        /// 測定開始
        /// </summary>
        /// <returns>測定開始成否</returns>
        public int StartMeasureSweep()
        {
            //測定開始
            return StartMeasureSweep(m_hCMeasDocInterface);
        }

        /// <summary>
        /// 測定停止
        /// </summary>
        /// <returns>測定停止成否</returns>
        public int StopMeasureSweep()
        {
            //測定終了
            return StopMeasureSweep(m_hCMeasDocInterface);
        }

        /// <summary>
        /// 測定中止
        /// </summary>
        /// <returns></returns>
        public int StopMeasure()
        {
            return (int)0;
        }

        /// <summary>
        /// 測定中断
        /// </summary>
        /// <returns>測定中断成否</returns>
        public int SuspendMeasure()
        {
            //測定中断
            return SuspendMeasure(m_hCMeasDocInterface);
        }

        /// <summary>
        /// 測定再開
        /// </summary>
        /// <param name="param"></param>
        /// <returns>測定再開成否</returns>
        public int ResumeMeasure(ref OSA_SET_PARAMS param)
        {
            //測定再開
            return ResumeMeasure(m_hCMeasDocInterface, ref param);
        }

        /// <summary>
        /// 測定再開
        /// </summary>
        /// <returns>測定再開成否</returns>
        public int ResumeMeasure()
        {
            //測定再開
            return ResumeMeasure(m_hCMeasDocInterface, System.IntPtr.Zero);
        }

        /// <summary>
        /// 実行　初期校正
        /// </summary>
        /// <returns></returns>
        public int ExecuteInitializeCalib()
        {
            // Like every wrapper below, it forwards the stored handle and returns the native int
            // unchanged. It does not check that Create succeeded.
            return ExecuteInitializeCalib(m_hCMeasDocInterface);
        }

        /// <summary>
        /// 実行　初期アラインメント
        /// </summary>
        /// <returns></returns>
        public int ExecuteInitializeAdjustAxis()
        {
            // Forwards the handle; the result is not checked or translated.
            return ExecuteInitializeAdjustAxis(m_hCMeasDocInterface);
        }

        /// <summary>
        /// 実行　ＲＥＳ校正
        /// </summary>
        /// <returns></returns>
        public int ExecuteResCal()
        {
            // Passes the handle straight through and returns the native result.
            return ExecuteResCal(m_hCMeasDocInterface);
        }

        /// <summary>
        /// 実行　ＲＥＳ初期校正
        /// </summary>
        /// <returns></returns>
        public int ExecuteInitializeResCal()
        {
            // Passes the handle straight through and returns the native result.
            return ExecuteInitializeResCal(m_hCMeasDocInterface);
        }

        /// <summary>
        /// 実行中のキャンセル　ＲＥＳ校正
        /// </summary>
        public int CancelResCal()
        {
            // Passes the handle straight through and returns the native result.
            return CancelResCal(m_hCMeasDocInterface);
        }

        /// <summary>
        /// 実行　初期ゼロ調整
        /// </summary>
        /// <returns></returns>
        public int ExecuteZeroCal()
        {
            // Passes the handle straight through and returns the native result.
            return ExecuteZeroCal(m_hCMeasDocInterface);
        }

        /// <summary>
        /// 実行　掃引再調整
        /// </summary>
        /// <returns></returns>
        public int ExecuteRefreshSweepCal()
        {
            // Passes the handle straight through and returns the native result.
            return ExecuteRefreshSweepCal(m_hCMeasDocInterface);
        }

        /// <summary>
        /// 実行中のキャンセル　初期ゼロ校正
        /// </summary>
        /// <returns></returns>
        public int CancelZeroCal()
        {
            // Passes the handle straight through and returns the native result.
            return CancelZeroCal(m_hCMeasDocInterface);
        }

        /// <summary>
        /// データストレージの空きサイズを返す
        /// </summary>
        /// <returns></returns>
        public int GetFIFOEmptySize()
        {
            // The native int is returned as is; no status translation happens here.
            return GetFIFOEmptySize(m_hCMeasDocInterface);
        }

        /// <summary>
        /// OSA_SET_PARAMS設定處理
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public int SetParams(OSA_SET_PARAMS_EVENT SetParamsEvent, ref OSA_SET_PARAMS SetParam)
        {
            // The caller's struct is passed by ref, so any values native code writes back are
            // visible to the caller after return.
            return SetParams(m_hCMeasDocInterface, SetParamsEvent, ref SetParam);
        }

        /// <summary>
        /// OSA_TRACE_PARAMS設定處理
        /// </summary>
        /// <param name="pParams"></param>
        /// <returns></returns>
        public int SetTraceParams(ref OSA_TRACE_PARAMS pParams)
        {
            // Every ByValArray field of pParams must already hold TRACE_PARAM_ARRAY_NUM elements,
            // or marshaling fails before native code runs.
            return SetTraceParams(m_hCMeasDocInterface, ref pParams);
        }

        /// <summary>
        /// OSA_GRAPH_PARAMS設定處理
        /// </summary>
        /// <param name="pParams"></param>
        /// <returns></returns>
        public int SetGraphParams(ref OSA_GRAPH_PARAMS pParams)
        {
            // nTraceAirVacMode must hold GRAPH_PARAM_ARRAY_NUM elements before this call.
            return SetGraphParams(m_hCMeasDocInterface, ref pParams);
        }

        /// <summary>
        /// サーチパラメータ設定
        /// </summary>
        /// <param name="pParams"></param>
        /// <returns></returns>
        public int SetSearchParams(int nSearchType)
        {
            // A plain value call; nothing is written back.
            return SetSearchParams(m_hCMeasDocInterface, nSearchType);
        }

        /// <summary>
        /// OSA_ANAL_PARAMS設定處理
        /// </summary>
        /// <param name="pParams"></param>
        /// <returns></returns>
        public int SetAnalysisParams(ref OSA_ANAL_PARAMS pParams)
        {
            // OSA_ANAL_PARAMS is all ints, so the struct crosses the boundary without conversion.
            return SetAnalysisParams(m_hCMeasDocInterface, ref pParams);
        }

        /// <summary>
        /// OSA_TEST_PARAMS設定處理
        /// </summary>
        /// <param name="pParams"></param>
        /// <returns></returns>
        public int SetTestParams(ref OSA_TEST_PARAMS pParams)
        {
            // The nested structs with doubles are padded as computed on their fields, so the
            // combined block must match native padding.
            return SetTestParams(m_hCMeasDocInterface, ref pParams);
        }

        /// <summary>
        /// トレースデータ設定處理
        /// </summary>
        /// <param name="pParams"></param>
        /// <returns></returns>
        public int SetTrace(int nTraceNo, ref OSA_TRACE_DATA[] pTrace)
        {
            // The ref applies only on the managed side. The same array object goes to native code,
            // whose element changes are copied back, but the array reference itself is never
            // replaced.
            return SetTrace(m_hCMeasDocInterface, nTraceNo, pTrace);
        }

        /// <summary>
        /// トレース全清
        /// </summary>
        /// <param name="pParams"></param>
        /// <returns></returns>
        public int ClearTrace(int[] nTraceNo)
        {
            // The caller's array is passed as a pointer with no separate count.
            return ClearTrace(m_hCMeasDocInterface, nTraceNo);
        }

        /// <summary>
        /// トレース結果取得
        /// </summary>
        /// <returns></returns>
        public int ReadResultTrace( int nTraceNo,  bool bCorrect,
        ref OSA_TRACE_RESULT pResult, ref OSA_TRACE_DATA[] pTrace, ref int pnStatus, ref int pnMmiSamplePt)
        {
            // A corrected trace uses the trace number shifted by TRACE_PARAM_ARRAY_NUM. For
            // example, trace 2 with bCorrect true is requested as 12, and with false as 2.
            if (bCorrect == true)
            {
                nTraceNo += TRACE_PARAM_ARRAY_NUM;
            }
            // pTrace is filled in place, and pResult, pnStatus and pnMmiSamplePt are overwritten
            // through their references.
            return ReadResultTrace(m_hCMeasDocInterface, nTraceNo, ref pResult, pTrace, ref pnStatus, ref pnMmiSamplePt);
        }

        /// <summary>
        /// 測定計算
        /// </summary>
        /// <returns></returns>
        public int CalculateMeasure()
        {
            // Returns the native result unchanged.
            return CalculateMeasure(m_hCMeasDocInterface);
        }

        #region AQ6370C追加API
        /// <summary>
        /// データコードを引数として渡し、データを設定する
        /// </summary>
        /// <param name="pParams"></param>
        /// <returns></returns>
        public int SetProtocolData(uint unDataCode, int nDataSize, int[] pData, int nResponce)
        {
            // nResponce is forwarded unchanged, and the array is pinned for the duration of the
            // call.
            return SetProtocolData(m_hCMeasDocInterface, unDataCode, nDataSize, pData, nResponce);
        }

        /// <summary>
        /// データコードを引数として渡し、データを取得する
        /// 該当データがない場合はnDataSizeに０が返される
        /// </summary>
        /// <param name="unDataCode"></param>
        /// <param name="nDataSize"></param>
        /// <param name="pData"></param>
        /// <returns></returns>
        public int GetProtocolData(ref uint punDataCode, ref int pnDataSize, int[] pData)
        {
            // The code and the size may both come back changed. Callers should read pnDataSize
            // after the call, not assume the value they passed.
            return GetProtocolData(m_hCMeasDocInterface, ref punDataCode, ref pnDataSize, pData);
        }

        #endregion

        #region AQ6375追加API
        /// <summary>
        /// FRAMへの入力
        /// </summary>
        /// <param name="nKind"></param>
        /// <param name="unAddress"></param>
        /// <param name="nDataSize"></param>
        /// <param name="pData"></param>
        /// <returns></returns>
        public int SetFRAMData(int nKind, uint unAddress, int nDataSize, int[] pData)
        {
            // The data is pinned; nDataSize tells native code how much of it to use.
            return SetFRAMData(m_hCMeasDocInterface, nKind, unAddress, nDataSize, pData);
        }

        /// <summary>
        /// FRAMからの読み出し
        /// </summary>
        /// <param name="nKind"></param>
        /// <param name="unAddress"></param>
        /// <param name="nDataSize"></param>
        /// <param name="pData"></param>
        /// <returns></returns>
        public int GetFRAMData(int nKind, uint unAddress, int nDataSize, int[] pData)
        {
            // Values read from FRAM arrive directly in pData through pinning.
            return GetFRAMData(m_hCMeasDocInterface, nKind, unAddress, nDataSize, pData);
        }
        #endregion

        #region API AQ6374
        /// <summary>
        /// ピーク、ディップサーチ結果取得
        /// </summary>
        /// <returns></returns>
        public int ReadResultPeakDip(
        ref OSA_SEARCH_RESULT searchResult, ref int pnStatus)
        {
            // Despite the public name, this calls the ReadResultPeakSearch entry point.
            return ReadResultPeakSearch(m_hCMeasDocInterface, ref searchResult, ref pnStatus);

        }

        /// <summary>
        /// ピークｔーピーク結果取得
        /// </summary>
        /// <returns></returns>
        public int ReadResultPP(
            ref int pPeakPoint, ref int pDipPoint, ref int pnStatus)
        {
            // Peak and dip points come back in separate int references.
            return ReadResultPeakPeak(m_hCMeasDocInterface, ref pPeakPoint, ref pDipPoint, ref pnStatus);
        }

        /// <summary>
        /// PowerMonitor結果取得
        /// </summary>
        /// <returns></returns>
        public int ReadResultPowerMonitor(
            ref OSA_PWRMONI_DATA pData, ref int pnStatus)
        {
            // pData is overwritten with the native record, and its bool is converted from a 4-byte
            // BOOL.
            return ReadResultPowerMonitor(m_hCMeasDocInterface, ref pData, ref pnStatus);
        }

        /// <summary>
        /// ノーマライズピーク取得
        /// </summary>
        /// <param name="nPeakIndex"></param>
        /// <returns></returns>
        public int ReadResultNormalizePeak(ref int[] nPeakIndex)
        {
            // The ref on the array is unused for reassignment; native code writes into the
            // existing array's elements.
            return ReadResultNormalizePeak(m_hCMeasDocInterface, nPeakIndex);
        }

        /// <summary>
        /// ビデオアンプオフセット
        /// </summary>
        public int ExecuteVideoAmpOffset()
        {
            // Takes only the handle and returns the native result.
            return ExecuteVideoAmpOffset(m_hCMeasDocInterface);
        }

        /// <summary>
        /// スレッショールド結果取得
        /// </summary>
        /// <returns></returns>
        public int ReadResultThreshold(
        ref OSA_THRESHOLD_RESULT thresholdResult, ref int pnStatus)
        {
            // The struct is blittable, so native code writes into the caller's copy.
            return ReadResultThreshold(m_hCMeasDocInterface, ref thresholdResult, ref pnStatus);
        }

        /// <summary>
        /// NdBLoss結果取得
        /// </summary>
        /// <returns></returns>
        public int ReadResultndBLoss(
        ref OSA_NDB_LOSS_RESULT ndBLossResult, ref int pnStatus)
        {
            // The struct is all-int, so the native result fills it directly.
            return ReadResultndBLoss(m_hCMeasDocInterface, ref ndBLossResult, ref pnStatus);
        }

        /// <summary>
        /// エンベロープ結果取得
        /// </summary>
        /// <returns></returns>
        public int ReadResultEnvelope(
        ref OSA_ENVELOPE_RESULT envelopeResult, ref int pnStatus)
        {
            // The nEnvelopeIndex array must hold ENVELOPE_RESULT_ARRAY_NUM elements before the
            // call.
            return ReadResultEnvelope(m_hCMeasDocInterface, ref envelopeResult, ref pnStatus);
        }

        /// <summary>
        /// ＳＭＳＲ結果取得
        /// </summary>
        /// <returns></returns>
        public int ReadResultSMSR(
        ref OSA_SMSR_RESULT SMSRResult, ref int pnStatus)
        {
            // All six fields are ints and are overwritten on return.
            return ReadResultSMSR(m_hCMeasDocInterface, ref SMSRResult, ref pnStatus);
        }

        /// <summary>
        /// ＲＭＳ結果取得
        /// </summary>
        /// <returns></returns>
        public int ReadResultRMS(
        ref OSA_RMS_RESULT RMSResult, ref int pnStatus)
        {
            // All four fields are ints and are overwritten on return.
            return ReadResultRMS(m_hCMeasDocInterface, ref RMSResult, ref pnStatus);
        }

        /// <summary>
        /// Ｓｐｅｃｔｒｕｍｐｏｗｅｒ結果取得
        /// </summary>
        /// <returns></returns>
        public int ReadResultSpectrumPower(
        ref OSA_SPECT_POWER_RESULT spectPowerResult, ref int pnStatus)
        {
            // The two int fields are overwritten by native code.
            return ReadResultSpectrumPower(m_hCMeasDocInterface, ref spectPowerResult, ref pnStatus);
        }

        /// <summary>
        /// ＤＦＢ　ＬＤ結果取得
        /// </summary>
        /// <returns></returns>
        public int ReadResultDFB_LD(
        ref OSA_DFB_LD_RESULT DFBResult, ref int pnStatus)
        {
            // Returns both the native result and the status through separate channels.
            return ReadResultDFB_LD(m_hCMeasDocInterface, ref DFBResult, ref pnStatus);
        }

        /// <summary>
        /// Ｆｐ　ＬＤ結果取得
        /// </summary>
        /// <returns></returns>
        public int ReadResultFP_LD(
        ref OSA_FP_LD_RESULT FPResult, ref int pnStatus)
        {
            // Returns both the native result and the status through separate channels.
            return ReadResultFP_LD(m_hCMeasDocInterface, ref FPResult, ref pnStatus);
        }

        /// <summary>
        /// ＡＳＥＬＥＤ結果取得
        /// </summary>
        /// <returns></returns>
        public int ReadResultLED(
        ref OSA_LED_RESULT LEDResult, ref int pnStatus)
        {
            // Returns both the native result and the status through separate channels.
            return ReadResultLED(m_hCMeasDocInterface, ref LEDResult, ref pnStatus);
        }

        /// <summary>
        /// ＰＭＤ結果取得
        /// </summary>
        /// <returns></returns>
        public int ReadResultPMD(
        ref OSA_PMD_RESULT PMDResult, ref int pnStatus)
        {
            // Returns both the native result and the status through separate channels.
            return ReadResultPMD(m_hCMeasDocInterface, ref PMDResult, ref pnStatus);
        }

        /// <summary>
        /// ＯｐｔＡｍｐ結果取得
        /// </summary>
        /// <returns></returns>
        public int ReadResultOptAmp(
        ref OSA_OPT_AMP_RESULT OptAmpResult, ref int pnStatus)
        {
            // Both curve arrays in the struct must be allocated with OPT_AMP_RESULT_ARRAY_NUM
            // elements beforehand.
            return ReadResultOptAmp(m_hCMeasDocInterface, ref OptAmpResult, ref pnStatus);
        }

        /// <summary>
        /// ＷＤＭ結果取得
        /// </summary>
        /// <returns></returns>
        public int ReadResultWDM(
        ref OSA_WDM_RESULT WDMResult, ref OSA_WDM_DETAIL_RESULT[] WDMDetail, ref int pnStatus)
        {
            // The detail array goes without ref, so native code fills the caller's existing
            // elements; each must have its curve arrays allocated.
            return ReadResultWDM(m_hCMeasDocInterface, ref WDMResult, WDMDetail, ref pnStatus);
        }

        /// <summary>
        /// ＬＤ結果取得
        /// </summary>
        /// <returns></returns>
        public int ReadResultLD(
        ref OSA_LD_RESULT LDResult, ref int pnStatus)
        {
            // Both curve arrays in the struct must hold FITTING_CURVE_NUM elements before the
            // call.
            return ReadResultLD(m_hCMeasDocInterface, ref LDResult, ref pnStatus);
        }

        /// <summary>
        /// ＯｐｔＡｍｐposition結果取得
        /// </summary>
        /// <returns></returns>
        public int ReadResultOptAmpMulti(
        ref OSA_OPT_AMP_MULTI_RESULT Result, ref OSA_OPT_AMP_MULTI_DETAIL_RESULT[] DetailIn, ref OSA_OPT_AMP_MULTI_DETAIL_RESULT[] DetailOut, ref int pnStatus)
        {
            // Both detail arrays are sent in the same order as the import declares them, first
            // DetailIn and then DetailOut.
            return ReadResultOptAmpMulti(m_hCMeasDocInterface, ref Result, DetailIn, DetailOut, ref pnStatus);
        }

        /// <summary>
        /// ＷＤＭ　ＦＬＴ結果取得
        /// </summary>
        /// <returns></returns>
        public int ReadResultWDMFLT(
        ref OSA_WDM_RESULT WDMResult, ref OSA_WDM_FLT_DETAIL_RESULT[] WDMDetail, ref int pnStatus)
        {
            // The summary type is the same as ReadResultWDM's, while the detail array is blittable
            // and pinned.
            return ReadResultWDMFLT(m_hCMeasDocInterface, ref WDMResult, WDMDetail, ref pnStatus);
        }

        /// <summary>
        /// オートメジャー結果取得
        /// </summary>
        /// <returns></returns>
        public int ReadResultAutoMeasure( ref OSA_THRESHOLD_RESULT pResult,
                                                        ref int pnStatus)
        {
            // Returns values in the same struct type that ReadResultThreshold uses.
            return ReadResultAutoMeasure(m_hCMeasDocInterface, ref pResult, ref pnStatus);
        }

        /// <summary>
        /// 校正結果取得
        /// </summary>
        /// <returns></returns>
        public int ReadResultCalibration( ref int temperature,
                                                        ref int pressure,
                                                        ref int resCalibK2)
        {
            // The three ints are overwritten in the caller's variables.
            return ReadResultCalibration(m_hCMeasDocInterface, ref temperature,
                                                        ref pressure,
                                                        ref resCalibK2);
        }

        #endregion


        /// <summary>
        /// 測定結果通知処理
        /// </summary>
        /// <param name="measNoticeKind"></param>
        /// <param name="measNoticeDetail"></param>
        /// <returns></returns>
        private int OnMeasNotify(int measNoticeKind, int measNoticeDetail)
        {
            // 0 is returned when no handler is registered or the handler completes; -3 is returned
            // when a handler throws.
            int nRet = 0;

            // Catching here keeps a subscriber's exception from reaching the static callback,
            // which would otherwise swallow it without reporting.
            try
            {
                // eventHandlerが登録されているかチェック
                if (this.m_evMeasNoticeEventHandler != null)
                {
                    // 処理メソッドコールバック
                    this.m_evMeasNoticeEventHandler(measNoticeKind, measNoticeDetail);
                }
            }
            catch (Exception meth)
            {
                // 例外を OsaPlugIn::ErarrSet へ
                OsaErrException.Instance().ErrorSet(meth);
                // The exception goes to OsaErrException.Instance().ErrorSet before -3 is returned.
                // MeasureCallback still returns 0 to native code.
                nRet = -3;
            }
            // The value reaches only MeasureCallback, which ignores it.
            return nRet;
        }

        /// <summary>
        /// 測定結果通知処理(int型引数版)
        /// </summary>
        /// <param name="nOptNoticeKind"></param>
        /// <param name="nOptNoticeDetail"></param>
        /// <returns></returns>
        private int OnOptNotify(int nOptNoticeKind, int nOptNoticeDetail)
        {
            // Same result codes as OnMeasNotify: 0 normally, -3 after a handler exception.
            int nRet = 0;

            // A handler exception is reported and turned into a return value here.
            try
            {
                // eventHandlerが登録されているかチェック
                if (this.m_evOptNoticeEventHandler != null)
                {
                    // 処理メソッドコールバック
                    this.m_evOptNoticeEventHandler(nOptNoticeKind, nOptNoticeDetail);
                }
            }
            catch (Exception meth)
            {
                // 例外を OsaPlugIn::ErarrSet へ
                OsaErrException.Instance().ErrorSet(meth);
                // Reported through OsaErrException.Instance().ErrorSet; OptCallback still returns
                // 0 to native code.
                nRet = -3;
            }
            // The value reaches only OptCallback, which ignores it.
            return nRet;
        }

        /// <summary>
        /// 測定結果通知処理(string型引数版)
        /// </summary>
        /// <param name="nCharNoticeKind"></param>
        /// <param name="pCharEventDetail"></param>
        /// <returns></returns>
        private int OnCharNotify(int nCharNoticeKind, string pCharEventDetail)
        {
            // 0 normally, -3 when the string handler throws.
            int nRet = 0;

            // The handler runs synchronously on the native callback thread with the marshaled
            // string.
            try
            {
                // eventHandlerが登録されているかチェック
                if (this.m_evCharNoticeEventHandler != null)
                {
                    // 処理メソッドコールバック
                    this.m_evCharNoticeEventHandler(nCharNoticeKind, pCharEventDetail);
                }
            }
            catch (Exception meth)
            {
                // 例外を OsaPlugIn::ErarrSet へ
                OsaErrException.Instance().ErrorSet(meth);
                // Reported through OsaErrException.Instance().ErrorSet; CharCallback still returns
                // 0 to native code.
                nRet = -3;
            }
            // The value reaches only CharCallback, which ignores it.
            return nRet;
        }
        
        #endregion

    }
}
