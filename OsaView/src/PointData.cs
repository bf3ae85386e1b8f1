/*
 * Holds one plotted sample, a wavelength and a level; double.MinValue in both fields marks the
 * sample as unset, which is how new instances start and what ClearData restores.
 */
namespace OsaView
{
    /**************************************************************************
     * 名称        : PointData
     * 機能概要    : 1つ分のデータ保持クラス     
     **************************************************************************/
    public class PointData
    {
        #region フィールド
        /// <summary>
        /// Both fields start at double.MinValue, the same value ClearData writes, so a new point
        /// and a cleared point look the same.
        /// </summary>
        private double m_dWaveLength = double.MinValue;
        private double m_dLevel = double.MinValue;
        #endregion

        #region プロパティ
        /// <summary>
        /// 波長データを取得、設定します。
        /// </summary>
        public double WaveLength
        {
            get { return this.m_dWaveLength; }
            set { this.m_dWaveLength = value; }
        }
        /// <summary>
        /// レベルデータを取得、設定します。
        /// </summary>
        public double Level
        {
            get { return this.m_dLevel; }
            set { this.m_dLevel = value; }
        }
        #endregion
        #region メソッド
        /**************************************************************************
         * 名称        : コンストラクタ
         * 機能概要    : コンストラクタ     
         **************************************************************************/
        public PointData()
        {
        }

        /**************************************************************************
         * 名称        : ClearData
         * 機能概要    : データ削除     
         **************************************************************************/
        public void ClearData()
        {
            this.m_dLevel = double.MinValue;
            this.m_dWaveLength = double.MinValue;
        }
        #endregion
    }
}
