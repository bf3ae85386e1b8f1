namespace ConfigLib
{
    /// <summary>
    /// IDs of the notifications the configuration view handles (ConfigurationView.MessageHandler);
    /// AppConfigMain sends ConfigWindowOpen/ConfigWindowClose when AppMgr asks to open or close the
    /// configuration window. The values lie above the DcntId numbers, which the document uses as
    /// IDs of the data it sends the view in the same message type.
    /// </summary>
    public enum ViewMsgId
    {
        PowerOffConfirm = 1000,
        remote_Local_Changed,
        MenuReset,
        OfficeConnectConfirm,
        OfficeConnectConfirmAfterUnloadMacro,
        ConfigWindowOpen,
        ConfigWindowClose,
        PresetMainDisp,
    }

    /// <summary>System reset / save requests of the System Information menu (SYS_SYSTEM_CHANGE IDs).</summary>
    public enum ApplicationMessageId
    {
        VARIABLE_INIT, VARIABLE_CORRECTION_INIT, CHANGE_INSPCOLOR_DATA_INITIAL, EXIT_SYSTEM, PRIT_PARAM_SV,
    }
}
