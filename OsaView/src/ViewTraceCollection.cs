/*
 * Keeps one ViewTraceData per trace slot, from 0 up to TraceIndex.MAX, behind a single shared
 * instance, and passes received trace data, erase flags and air/vacuum wavelength corrections on
 * to those slots. SetDatas pushes each received trace into its slot, then takes the stop point and
 * stop wavelength from the write trace. Initialize must run before SetDatas, GetActiveWriteTrace,
 * GetActiveTrace, GetAirVacuumChangedValue or ChangeAirVacuum, because the ViewParamLib field
 * starts null and only Initialize sets it. The air/vacuum methods cover traces A through J.
 */
using OsaClassLibrary;

namespace OsaView
{
    /**************************************************************************
     * 名称        : ViewTraceCollection
     * 機能概要    : トレースデータ管理クラス
     **************************************************************************/
    public class ViewTraceCollection
    {
        #region フィールド
        private static ViewTraceCollection m_Instance = null;

        private ViewParamLib m_ParamLib = null;

        /// <summary>
        /// The write trace's DataStop from the last SetDatas; -1 until then.
        /// </summary>
        private long m_stopPoint = -1;
        /// <summary>
        /// 測定データ最大数を取得、設定します。
        /// </summary>
        public long StopPoint
        {
            get { return this.m_stopPoint; }
            set { this.m_stopPoint = value; }
        }

        /// <summary>
        /// Wavelength at StopPoint in the write trace, or double.MinValue when StopPoint is
        /// negative.
        /// </summary>
        private double m_stopWl;
        /// <summary>
        /// 測定停止位置の波長を取得、設定します。
        /// </summary>
        public double StopWaveLength
        {
            get { return this.m_stopWl; }
            set { this.m_stopWl = value; }
        }

        private ViewTraceData[] m_TraceDatas = new ViewTraceData[(long)TraceIndex.MAX];
        /// <summary>
        /// Per-slot erase flags from the last ClearTraceData call; GetIsTraceErase returns this
        /// array itself.
        /// </summary>
        private bool[] m_isTraceErase;

        /// <summary>
        /// Per-trace air/vacuum correction values filled by GetAirVacuumChangedValue and set to
        /// zero by WaveLengthSetBackAirVac.
        /// </summary>
        double[] m_AirVacCorrectNum = new double[(long)TraceIndex.MAX];

        TraceStatList m_TraceStatus;
        /// <summary>
        /// 新しいデータをセットした時のトレースの状態を取得、設定します。
        /// </summary>
        public TraceStatList TraceStatus
        {
            get { return m_TraceStatus; }
            set { m_TraceStatus = value; }
        }
        #endregion

        #region メソッド
        /**************************************************************************
         * 名称        : GetInstance
         * 機能概要    : インスタンス取得
         **************************************************************************/
        public static ViewTraceCollection GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new ViewTraceCollection();
            }
            return m_Instance;
        }

        /**************************************************************************
         * 名称        : ViewTraceCollection
         * 機能概要    : コンストラクタ     
         **************************************************************************/
        public ViewTraceCollection()
        {
            for (int i = 0; i < (long)TraceIndex.MAX; i++)
            {
                m_TraceDatas[i] = new ViewTraceData(i);
            }
            m_isTraceErase = new bool[(long)TraceIndex.MAX];
            m_TraceStatus = TraceStatList.None;
        }

        /**************************************************************************
         * 名称        : Initialize
         * 機能概要    : 初期化     
         **************************************************************************/
        public void Initialize()
        {
            this.m_ParamLib = ViewParamLib.GetInstance();
        }

        /**************************************************************************
         * 名称        : SetDatas
         * 機能概要    : データセット     
         * 引数        : rcvData サーバから受け取ったトレースデータ
         * 戻り値      : なし
         **************************************************************************/
        public void SetDatas(IFTraceCollection rcvData)
        {

            for (int i = 0; i < (long)TraceIndex.MAX; i++)
            {
                m_TraceDatas[i].SetDatas(rcvData.GetTraceData(i));
            }
            m_TraceStatus = rcvData.TraceStatus;

            // Stop data is taken only after every slot is refreshed, because the write trace is
            // looked up among the new data.
            ViewTraceData wTrace = GetActiveWriteTrace();
            m_stopPoint = wTrace.DataStop;
            if (m_stopPoint < 0)
            {
                m_stopWl = double.MinValue;
            }
            else
            {
                // A non-negative stop point indexes the write trace's wavelength array, so it must
                // be below that array's length.
                m_stopWl = wTrace.GetWlDatas()[m_stopPoint];
            }
        }

        /**************************************************************************
         * 名称        : GetActiveWriteTrace
         * 機能概要    : 書き込みトレース取得
         * 引数        : なし
         * 戻り値      : 書き込みトレース
         **************************************************************************/
        public ViewTraceData GetActiveWriteTrace()
        {
            ViewParamLib param = m_ParamLib;
            TraceIndex traceIndex = (TraceIndex)param.GetParamValue(ParamDef.IDP_LIST_TRACE_ACTIVE);//アクティブトレース
            TraceTypeList traceType = (TraceTypeList)param.GetValueTraceType(traceIndex);//アクティブトレースの状態
            // If the active trace is not in Write state, the first trace from A to J that is takes
            // its place; if none is, the active trace is returned anyway.
            if (traceType != TraceTypeList.Write)
            {
                long i = 0;
                for (; i <= (long)TraceIndex.J; i++)
                {
                    TraceTypeList type = (TraceTypeList)param.GetValueTraceType((TraceIndex)i);
                    if (type == TraceTypeList.Write)
                    {
                        traceIndex = (TraceIndex)i;
                        break;
                    }
                }

                if (i > (long)TraceIndex.J)
                {
                    for (i = 0; i <= (long)TraceIndex.J; i++)
                    {
                        TraceTypeList type = (TraceTypeList)param.GetValueTraceType((TraceIndex)i);
                        if (type == TraceTypeList.Write)
                        {
                            traceIndex = (TraceIndex)i;
                            break;
                        }
                    }
                }
            }
            return m_TraceDatas[(long)traceIndex];
        }
        /**************************************************************************
         * 名称        : GetActiveTrace
         * 機能概要    : アクティブトレース取得
         * 引数        : なし
         * 戻り値      : アクティブトレース
         **************************************************************************/
        public ViewTraceData GetActiveTrace()
        {
            ViewParamLib param = m_ParamLib;
            TraceIndex traceIndex = (TraceIndex)param.GetParamValue(ParamDef.IDP_LIST_TRACE_ACTIVE);		//アクティブトレース
            // Returns the active trace whatever its state, unlike GetActiveWriteTrace.
            return m_TraceDatas[(long)traceIndex];
        }

        /**************************************************************************
         * 名称        : ClearTraceData
         * 機能概要    : トレースデータクリア
         * 引数        : flg トレース毎の消去フラグ
         * 戻り値      : なし
         **************************************************************************/
        public void ClearTraceData(bool[] flg)
        {
            // flg needs at least TraceIndex.MAX entries. Every flag is recorded, but only slots
            // flagged true are cleared.
            for (int i = 0; i < (long)TraceIndex.MAX; i++)
            {
                if (flg[i])
                {
                    m_TraceDatas[i].ClearTraceData();
                }
                m_isTraceErase[i] = flg[i];
            }
        }

        public bool[] GetIsTraceErase()
        {
            return m_isTraceErase;
        }

        public ViewTraceData GetTraceData(long index)
        {
            return m_TraceDatas[index];
        }

        //波長補正
        public void ClearAirVacCorrectNum()
        {
            //トレース毎の補正値初期化へ(真空大気補正しない)       
            for (TraceIndex trIndex = TraceIndex.A; trIndex <= TraceIndex.J; trIndex++)
            {
                // Sets the correction held by each trace A to J to zero; the cached
                // m_AirVacCorrectNum values stay unchanged.
                m_TraceDatas[(int)trIndex].AirVacCorrectNum = 0.0;
            }
        }

        public void GetAirVacuumChangedValue()
        {
            ViewParamLib param = m_ParamLib;

            for (TraceIndex trIndex = TraceIndex.A; trIndex <= TraceIndex.J; trIndex++)
            {
                // Refreshes the cached correction for each trace A to J from ViewParamLib.
                m_AirVacCorrectNum[(int)trIndex] = param.GetAirVacCorrNum(trIndex);//波長補正値取得
            }
        }

        public void ChangeAirVacuum(bool isRecall)
        {
            // The cache is refreshed first, so each trace receives the current correction value;
            // isRecall is passed through unchanged.
            GetAirVacuumChangedValue();

            for (TraceIndex trIndex = TraceIndex.A; trIndex <= TraceIndex.J; trIndex++)
            {
                m_TraceDatas[(int)trIndex].ChangeAirVacuum(m_AirVacCorrectNum[(int)trIndex], isRecall);
            }
        }

        /**************************************************************************
         * 名称        : WaveLengthSetBackAirVac
         * 機能概要    : 波長を真空値と大気値の切捨て値に戻す
         * 引数        : なし
         **************************************************************************/
        public void WaveLengthSetBackAirVac()
        {
            for (TraceIndex trIndex = TraceIndex.A; trIndex <= TraceIndex.J; trIndex++)
            {
                // Each trace restores its wavelength data first, and only then are the cached
                // corrections set to zero.
                m_TraceDatas[(int)trIndex].SetWaveLengthDatas();
            }

            //波長補正＋切捨て後の補正値
            for (TraceIndex index = TraceIndex.A; index <= TraceIndex.J; index++)
            {
                m_AirVacCorrectNum[(int)index] = 0.000000000;
            }
        }

        public void CreateZeroOrNormalSpanData()
        {
            // Unlike the air/vacuum methods, this covers every slot up to TraceIndex.MAX - 1.
            for (TraceIndex i = 0; i <= TraceIndex.MAX - 1; i++)
            {
                m_TraceDatas[(int)i].CreateZeroOrNormalSpanData();
            }
        }
        #endregion
    }
}
