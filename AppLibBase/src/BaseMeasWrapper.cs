/*
 * Connects a native measurement object to managed code through a static factory and a GCHandle. A
 * subclass sets m_Factory to create itself. The constructor allocates a handle to the new
 * instance, and the static MeasureCallback and DigitizeCallback expect the IntPtr form of that
 * handle as their first argument. They recover the instance and forward to OnMeasNotify or
 * OnDigitizeNotify, which raise the matching public event. Sweep and lifecycle control is
 * abstract. The replay, digitize and parameter methods are virtual and just return 0 unless
 * overridden.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AppLibBase
{
    /// <summary>
    /// This class is Factory to create CMeasWrapper
    /// </summary>
    public abstract class BaseMeasWrapper
    {
        
        /// <summary>関数ポインタを渡すクラスのデリゲート</summary>
        public delegate BaseMeasWrapper FactoryDelegate();
        
		/// <summary>ファクトリーデリゲート</summary>
        public static FactoryDelegate m_Factory = new FactoryDelegate(DefaultFactory);

        /// <summary>既定のファクトリー（インスタンスは生成しない）</summary>
        private static BaseMeasWrapper DefaultFactory()
        {
            // With the default factory in place, m_Factory() returns null, so a caller has to
            // check before using the result.
            return null;
        }
        

        /// <summary>
        /// MEAS_CALLBACK_TYPEを返す
        /// </summary>
        [Flags]
        public enum MEAS_STATUS
        {
            /// <summary>
            /// Success is zero and the failures are negative. Of these, the notify methods below
            /// return only MEAS_DONE and MEAS_CALLBACK_ERROR.
            /// </summary>
            MEAS_DONE           = 0,
            MEAS_STATE_ERROR    = -1,
            MEAS_MARSHAL_ERROR  = -2,
            MEAS_CALLBACK_ERROR = -3,
        }

        

        /// <summary>コールバック関数のデリゲート</summary>
        public delegate int MeasCallBack(IntPtr hCMeasDocInterfaceWrapper, int nCallbackType, int nCallbackDetail);
		/// <summary>波形取り込みのコールバック</summary>
        protected MeasCallBack  m_CallBackFunc;
        /// <summary>ディジタイズのコールバック</summary>
        protected MeasCallBack  m_CallBackDigitizeFunc;

        /// <summary>ネイティブ側のCMeasWrapperインスタンスのクラス</summary>
        protected IntPtr        m_hCMeasDocInterface;
        /// <summary>CMeasWrapperにマネージド側のインスタンスを渡す際のクラスのインスタンス</summary>
        protected GCHandle      m_hCMeasDocInterfaceWrapper;

        /// <summary>
        /// コールバック時に呼ばれるイベントのデリゲート（測定）
        /// </summary>
        public delegate void MeasCallbackEventHandler( int nCallbackType, int nCallbackDetail );
        /// <summary>
        /// コールバック時に呼ばれるイベント（測定）
        /// 測定系のコールバック時に呼ばれる
        /// </summary>
        public event MeasCallbackEventHandler evMeasCallbackEventHandler;
        /// <summary>
        /// コールバック時に呼ばれるイベント（Digitize）
        /// Digitizeのコールバック時に呼ばれる
        /// </summary>
        public event MeasCallbackEventHandler evDigitizeCallbackEventHandler;
        /// <summary>コンストラクター</summary>
        protected BaseMeasWrapper( )
        {
            m_hCMeasDocInterface = new IntPtr(0);
            evMeasCallbackEventHandler = null;
            // Stored in fields so each delegate stays reachable as long as this object does.
            // Native code holding a function pointer to a collected delegate would call into freed
            // memory.
            m_CallBackFunc = new MeasCallBack(MeasureCallback);

            evDigitizeCallbackEventHandler = null;
            m_CallBackDigitizeFunc = new MeasCallBack(DigitizeCallback);

            // The handle is a normal, unpinned one. It keeps this object alive for the garbage
            // collector and gives the static callbacks a way back to it.
            m_hCMeasDocInterfaceWrapper = GCHandle.Alloc(this);
        }

        /// <summary>デストラクタ</summary>
        ~BaseMeasWrapper()
        {
            // Releases the handle from the constructor. After this, converting its IntPtr back is
            // invalid, so the native side must have stopped calling back.
            m_hCMeasDocInterfaceWrapper.Free();
        }

        /// <summary>
        /// This class is replayed.
        /// </summary>
        public virtual int SetReplayMode(bool bOnOff)
        { return 0;}

        /// <summary>
        /// This class is Set Replay Parameter.
        /// </summary>
        public virtual int SetParamsReplay(ref MEAS_SET_PARAMS_REPLAY stSetParams)
        { return 0;}

        /// <summary>
        /// This class is Setting the re-play parameter.
        /// </summary>
        public virtual int GetParamsReplayConverted(ref MEAS_REPLAY_CONVERT_PARAM paramData)
        { return 0;}

        /// <summary>仮想メソッド</summary>
        public abstract int Create();
        
        /// <summary>仮想メソッド</summary>
        public abstract void Dispose();
		
        /// <summary>仮想メソッド</summary>
        public abstract int SuspendMeasure();
		
        /// <summary>仮想メソッド</summary>
        public abstract int ResumeMeasure();

        /// <summary>
        /// 測定開始
        /// </summary>
        public abstract int StartMeasureSweep(MEAS_ANALYSIS_TYPE eAnalysisType);
        
        /// <summary>
        /// SweepCapture停止
        /// </summary>
        public abstract int StopMeasureSweep();

        /// <summary>
        /// Invokeディジタイズ
        /// </summary>
        public virtual int ExecDigitize()  { return  0; }

        /// <summary>
        /// Invokeディジタイズを停止
        /// </summary>
        public virtual int StopDigitize()  { return  0; }

        /// <summary>
        /// コールバック関数（測定）
        /// SpecAgentWrapper.MeasureCallbackの代理がCMeasWarpperからコールバックされる
        /// </summary>
        protected static int MeasureCallback( IntPtr hCMeasDocInterfaceWrapper, int nCallbackType, int nCallbackDetail )
        {
            try
            {
                // Casting an IntPtr to GCHandle is GCHandle.FromIntPtr, which throws
                // InvalidOperationException on a zero pointer. A target of another type fails the
                // cast on the next line.
                GCHandle wHandle = (GCHandle)hCMeasDocInterfaceWrapper;
                BaseMeasWrapper MeasWrapper = (BaseMeasWrapper)wHandle.Target;

                MeasWrapper.OnMeasNotify( nCallbackType, nCallbackDetail );
            }
            catch(System.Exception ex)
            {
                // The exception is reported in a message box and swallowed, so it never reaches
                // the native code that made the call.
                MessageBox.Show( "[MeasWrapperApp::MeasureCallback]" + ex.Message );
            }

            // Always 0, even when OnMeasNotify returned MEAS_CALLBACK_ERROR.
            return 0;
        }

        /// <summary>
        /// 測定用通知リシーバ
        /// </summary>
        virtual protected int OnMeasNotify( int nCallbackType, int nCallbackDetail )
        {
            int ret = (int)MEAS_STATUS.MEAS_DONE;
            try
            {
                // Subscribers run on the native caller's thread, so any UI work in them has to be
                // marshalled to the UI thread.
                if( evMeasCallbackEventHandler != null )
                {
                    evMeasCallbackEventHandler( nCallbackType, nCallbackDetail );
                }
            }
            catch
            {
                // When a subscriber throws, later subscribers in the invocation list are skipped
                // and -3 is returned.
                ret = (int)MEAS_STATUS.MEAS_CALLBACK_ERROR;
            }

            return ret;
        }

        /// <summary>
        /// コールバック関数（Digitize）
        /// BaseMeasWrapper.DigitizeCallbackの代理がCMeasWrapperからコールバックされる
        /// </summary>
        protected static int DigitizeCallback( IntPtr hCMeasDocInterfaceWrapper, int nCallbackType, int nCallbackDetail )
        {
            try
            {
                // The same handle recovery as in MeasureCallback, routed to OnDigitizeNotify.
                GCHandle wHandle = (GCHandle)hCMeasDocInterfaceWrapper;
                BaseMeasWrapper MeasWrapper = (BaseMeasWrapper)wHandle.Target;

                MeasWrapper.OnDigitizeNotify( nCallbackType, nCallbackDetail );
            }
            catch(System.Exception ex)
            {
                MessageBox.Show( "[MeasWrapperApp::DigitizeCallback]" + ex.Message );
            }
            // The result of OnDigitizeNotify is dropped, so the native side always sees 0.
            return 0;
        }

        /// <summary>
        /// ディジタイズのコールバック
        /// </summary>
        virtual protected int OnDigitizeNotify( int nCallbackType, int nCallbackDetail )
        {
            int ret = (int)MEAS_STATUS.MEAS_DONE;
            try
            {
                if( evDigitizeCallbackEventHandler != null )
                {
                    evDigitizeCallbackEventHandler( nCallbackType, nCallbackDetail );
                }
            }
            catch
            {
                // A throwing digitize subscriber stops the rest and gives MEAS_CALLBACK_ERROR
                // (-3).
                ret = (int)MEAS_STATUS.MEAS_CALLBACK_ERROR;
            }

            return ret;
        }

        /// <summary>
        /// This class is Digitze parameter XML file reading 
        /// </summary>
        public virtual int XmlDigitizeParamsRead(ref RESULT_DIGITIZING_INFOMATION stResultInfo)
        { return 0;}

        /// <summary>
        /// This class is Current Usercorrection flag gettting.
        /// </summary>
        public virtual int GetCurrentUserCorrection()
        { return ( 0 ); }
    }
}
