namespace ConfigLib
{
    /// <summary>
    /// 同期種別定数
    /// </summary>
    public enum ConfigSyncId
    {
        /// <summary>
        /// Preset is 0 and Interlock is 1.
        /// </summary>
        Preset = 0,
        Interlock,
    }
}
