/*
 * Holds a fixed set of ten trace slots, each an IFTraceData created up front, plus one shared
 * trace status that starts as None. Callers read a slot by index through GetTraceData or fill it
 * through SetDatas, which passes the values straight to that slot's SetTraceData.
 */
using System.Drawing.Printing;
using System.Windows.Forms;

namespace OsaClassLibrary
{
    /// <summary>
    /// IFフレームのトレースデータＩ／Ｆ操作クラス
    /// </summary>
    public class IFTraceCollection
    {
        private TraceStatList m_TraceStatus;
        /// <summary>
        /// トレースの状態
        /// </summary>
        public TraceStatList TraceStatus
        {
            get
            {
                return m_TraceStatus;
            }
            set
            {
                m_TraceStatus = value;
            }
        }
        /// <summary>
        /// Sized to ten, so valid indexes are 0 through 9; any other index passed to GetTraceData
        /// or SetDatas throws IndexOutOfRangeException.
        /// </summary>
        private IFTraceData[] m_TraceData = new IFTraceData[10];
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IFTraceCollection()
        {
            // Filling every slot here means GetTraceData never returns null for indexes 0 to 9.
            for(long icnt=0; icnt<10; icnt++)
            {
                this.m_TraceData[icnt] = new IFTraceData();
            }
            this.m_TraceStatus = TraceStatList.None;
        }
        
        /// <summary>
        /// トレースデータ取得
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public IFTraceData GetTraceData(long index)
        {
            return this.m_TraceData[index];
        }

        /// <summary>
        /// データセット
        /// </summary>
        /// <param name="index"></param>
        /// <param name="start"></param>
        /// <param name="count"></param>
        /// <param name="error"></param>
        /// <param name="zeroSpan"></param>
        /// <param name="data"></param>
        public void SetDatas(long index, long start, long count, bool error, bool zeroSpan, double[] data)
        {
            this.m_TraceData[index].SetTraceData(start, count, error, zeroSpan, data);
        }
    }
}
