namespace AppDocBase {
    /// <summary>
    /// 周波数変換の内部情報クラス
    /// </summary>
    public class FreqConvertInfo {
        /// <summary>
        /// FreqConvertInfoクラスのコンストラクタ
        /// </summary>
        /// <param name="nFreqSpan">周波数範囲[Hz]</param>
        /// <param name="nSamplingRate">Analysis Bandwidth[Hz]</param>
        /// <param name="nOutputRateMin">IQ Data sampling rateの最小値</param>
        /// <param name="nOutputRateMax">IQ Data sampling rateの最大値</param>
        /// <param name="nOutputRateDef">IQ Data sampling rateのデフォルト値</param>
        /// <param name="nOutputRateStep">IQ Data sampling rateの最小単位</param>
        public FreqConvertInfo(
            long nFreqSpan,
            long nSamplingRate,
            long nOutputRateMin,
            long nOutputRateMax,
            long nOutputRateDef,
            long nOutputRateStep
        ) {
            // All values are copied as given. The class does not check that min <= default <= max
            // or that the step is non-zero.
            m_nFreqSpan = nFreqSpan;
            m_nSamplingRate = nSamplingRate;
            m_nOutputRateMin = nOutputRateMin;
            m_nOutputRateMax = nOutputRateMax;
            m_nOutputRateDef = nOutputRateDef;
            m_nOutputRateStep = nOutputRateStep;
        }

        /// <summary>周波数範囲[Hz]</summary>
        public long m_nFreqSpan = 0;
        /// <summary>Analysis Bandwidth[Hz]</summary>
        public long m_nSamplingRate = 0;
        /// <summary>IQ Data sampling rateの最小値</summary>
        public long m_nOutputRateMin = 0;
        /// <summary>IQ Data sampling rateの最大値</summary>
        public long m_nOutputRateMax = 0;
        /// <summary>IQ Data sampling rateのデフォルト値</summary>
        public long m_nOutputRateDef = 0;
        /// <summary>IQ Data sampling rateの最小単位</summary>
        public long m_nOutputRateStep = 0;
    }
}
