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

        // The names the callers use: idle (also the start status), loading, unloading, and the
        // shutdown for an install once the stop request is written.
        Idle = CONFIG_STATUS_IDLE, CONFIGSTATUS_ALL_SUCCESS = CONFIG_STATUS_IDLE,
        Loading = CONFIG_STATUS_LOAD, Unloading = CONFIG_STATUS_UNLOAD, Shutdown = CONFIG_STATUS_INSTALL,
    }
}
