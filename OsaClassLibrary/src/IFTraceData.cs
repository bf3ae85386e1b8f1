/*
 * Holds one trace's sample array together with where acquisition started, how many points were
 * taken, and error and zero-span flags. SetTraceData replaces all of these in one call and raises
 * the changed flag, while the properties let each value be read or overwritten on its own.
 */
using System.Drawing.Printing;
using System.Windows.Forms;

namespace OsaClassLibrary
{
    /// <summary>
    /// IFフレームのトレースデータＩ／Ｆ操作クラス
    /// </summary>
    public class IFTraceData
    {
        /// <summary>
        /// Stays null until SetTraceData runs, so GetTraceData on a new instance returns null.
        /// </summary>
        private double[] m_dDatas;
        private long m_lStartPoint;
        private long m_lCount;

        private bool m_bError;
        /// <summary>
        /// Set to true by every SetTraceData call; only the IsChanged setter turns it back to
        /// false, so it stays true after a read until something assigns false through IsChanged.
        /// </summary>
        private bool m_bChange;
        private bool m_bSpan0;

        /// <summary>
        /// AD取得スタート位置
        /// </summary>
        public long StartPoint
        {
            get
            {
                return m_lStartPoint;
            }
            set
            {
                m_lStartPoint = value;
            }
        }
        /// <summary>
        /// AD取得数
        /// </summary>
        public long Count
        {
            get
            {
                return m_lCount;
            }
            set
            {
                m_lCount = value;
            }
        }
        /// <summary>
        /// トレースデータ異常有無
        /// </summary>
        public bool IsError
        {
            get
            {
                return m_bError;
            }
            set
            {
                m_bError = value;
            }
        }
        /// <summary>
        /// トレースデータ変更有無
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return m_bChange;
            }
            set
            {
                m_bChange = value;
            }
        }
        /// <summary>
        /// ゼロスパンの場合はtrueを返す
        /// </summary>
        public bool Span0
        {
            get
            {
                return m_bSpan0;
            }
            set
            {
                m_bSpan0 = value;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IFTraceData()
        {
            // A start of -1 and a count of zero are what a fresh slot reports before any data
            // arrives.
            this.m_lStartPoint = -1;
            this.m_lCount = 0;
            this.m_bError = false;
            this.m_bChange = false;
            this.m_bSpan0 = false;
        }
        
        /// <summary>
        /// トレースデータ取得
        /// </summary>
        /// <returns></returns>
        public double[] GetTraceData()
        {
            return this.m_dDatas;
        }

        /// <summary>
        /// トレースデータ設定
        /// </summary>
        /// <param name="start">AD取得スタート位置</param>
        /// <param name="count">AD取得数</param>
        /// <param name="error">トレースデータ異常有無</param>
        /// <param name="zeroSpan">ゼロスパンの場合はtrueを返す</param>
        /// <param name="data">トレースデータ</param>
        public void SetTraceData(long start, long count, bool error, bool zeroSpan, double[] data)
        {
            // Stores the caller's array reference rather than a copy, so later writes to that
            // array show through GetTraceData; count is not checked against the array's length.
            this.m_dDatas = data;
            this.m_lStartPoint = start;
            this.m_lCount = count;
            this.m_bError = error;
            this.m_bSpan0 = zeroSpan;
            this.m_bChange = true;
        }
    }
}
