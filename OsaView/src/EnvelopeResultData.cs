/*
 * Keeps the peak points of the latest envelope analysis as wavelength and level pairs. SetDatas
 * reads the result's peak indices and copies the level and wavelength at each index from the
 * currently active trace. An invalid result resets every slot to double.MinValue instead. The 300
 * slots are created once and reused, so GetDatas hands out the same array every time, and only the
 * first PeakCount entries belong to the latest result.
 */
using AppMainPlatform;
using OsaClassLibrary;

namespace OsaView
{
    /// <summary>
    /// ピーク検索結果を管理するクラス
    /// </summary>
    public class EnvelopeResultData
    {
        #region "Private変数"

        /// <summary>
        /// Created on the first GetInstance call and shared from then on; the constructor stays
        /// public, so separate instances can also exist.
        /// </summary>
        static private EnvelopeResultData m_Instance;
        private const int PEAK_MAX = 300;

        private long m_peakCount;
        private PointData[] m_peakDatas = new PointData[PEAK_MAX];
        private bool m_Valid;
        #endregion

        #region "コンストラクタ"

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EnvelopeResultData()
        {
            // Every slot gets an object up front, so SetDatas and ClearDatas can assign Level and
            // WaveLength without null checks.
            Initialize();
        }

        /// <summary>
        /// ILプロパティの初期化
        /// </summary>
        private void Initialize()
        {
            for (int i = 0; i < PEAK_MAX; i++)
            { 
                m_peakDatas[i] = new PointData();
            }

        }

        public static EnvelopeResultData GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new EnvelopeResultData();
            }
            return m_Instance;
        }

        /// <summary>
        /// ピークの総数を取得または設定します。
        /// </summary>
        public long PeakCount
        {
            get
            {
                return m_peakCount;
            }
            set
            {
                m_peakCount = value;
            }
        }

        /// <summary>
        /// 測定結果の有効状態を取得または設定します。
        /// </summary>
        public bool Valid
        {
            get
            {
                return (m_Valid);
            }
            set
            {
                m_Valid = value;
            }
        }
        #endregion

        #region "Public メソッド"

        /// <summary>
        /// Fills the peak slots from an envelope result, or clears them when the result is flagged
        /// invalid; Valid always mirrors result.bValid afterwards.
        /// </summary>
        public void SetDatas(ResultEnvelope result)
        {
            m_Valid = result.bValid;
            if (!m_Valid)
            {
                ClearDatas();
                return;
            }
            // The loop below writes this many slots, so EnvelopePoint must not exceed PEAK_MAX.
            m_peakCount = result.EnvelopePoint;

            // The indices in the result are looked up in whichever trace is active at this moment,
            // so they must refer to that trace's data arrays.
            ViewTraceData trace = ViewTraceCollection.GetInstance().GetActiveTrace();
            double[] fLevels = trace.GetLevelDatas();
            double[] fWavelengths = trace.GetWlDatas();

            // エンベロープのインデックス配列
            int[] waveCurveInt = result.GetEnvelopeIndexArray();

            // 測定結果のエンベロープのピーク点に対して、
            // トレースデータからデータを取得します。
            for (int i = 0; i < m_peakCount; i++)
            {
                // Example: if index 3 of the envelope array holds 120, slot 3 receives
                // fLevels[120] and fWavelengths[120].
                int dataIndex = waveCurveInt[i];
                m_peakDatas[i].Level = fLevels[dataIndex];
                m_peakDatas[i].WaveLength = fWavelengths[dataIndex];
            }
        }

        /// <summary>
        /// Slots beyond PeakCount keep data from earlier results or the double.MinValue marks left
        /// by ClearDatas.
        /// </summary>
        public PointData[] GetDatas()
        {
            return m_peakDatas;
        }

        /// <summary>
        /// エンベロープ荒波結果をクリアする
        /// </summary>
        public void ClearDatas()
        {
            m_peakCount = 0;
            // The bound 300 equals PEAK_MAX, so every slot is reset.
            for (int i = 0; i < 300; i++)
            {
                m_peakDatas[i].Level = double.MinValue;
                m_peakDatas[i].WaveLength = double.MinValue;
            }

            m_Valid = false;
        }

        #endregion

    }
}
