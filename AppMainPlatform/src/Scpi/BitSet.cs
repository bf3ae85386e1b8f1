namespace AppMainPlatform.Scpi
{
    /// <summary>
    /// EventRegisterのビット割り当て定義
    /// </summary>
    public enum BitSet
    {
        /// <summary> 非制御</summary>
        None,
        /// <summary> イベント時にセットし読み取りでクリアする</summary>
        Rise,
        /// <summary> eventregister:状態が変化しすぎて監視できないので用途非推奨</summary>
        Fall
    }
}
