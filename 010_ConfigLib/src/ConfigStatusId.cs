namespace ConfigLib
{
    /// <summary>
    /// ステータス定数クラス
    /// </summary>
    public enum ConfigStatusId
    {
        /// <summary>
        /// These are implicit consecutive values 0 to 5. Inserting a member renumbers all the ones
        /// after it.
        /// </summary>
        CONFIG_STATUS_IDLE = 0,
        CONFIG_STATUS_LOAD,
        CONFIG_STATUS_UNLOAD,
        CONFIG_STATUS_SYSRESET,
        CONFIG_STATUS_HARDCOPY,
        CONFIG_STATUS_INSTALL,
    }
}
