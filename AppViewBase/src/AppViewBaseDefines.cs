using AppDocBase;
using AppLibBase;

namespace AppViewBase
{
    // Names the view base reads under other spellings: menus of BaseMenuDef (BaseMenuID), view
    // parameters of BaseParamDef, commands of the document's BaseCommandManager (BaseCommandID).
    // Where only a measurement application (not in this commit) could give the value, the name
    // takes a placeholder noted beside it.

    public static class BaseDefine
    {
        /// <summary>Parent menu of a view parameter: several menus (MenuIDArray) or none (outside the menu IDs).</summary>
        public const long ID_PARAM_PARENT_MENU_MULTI = -2, ID_PARAM_PARENT_MENU_NONE = -1;
        /// <summary>Third argument of the platform's view parameters, which this platform reads as the step: the smallest step.</summary>
        public const long TABID_NONE = 1;
        public const long MENU_FREQUENCY = (long)BaseMenuID.MENU_FREQUENCY, MENU_AMPLITUDE = (long)BaseMenuID.MENU_AMPLITUDE,
            MENU_SCALE = (long)BaseMenuID.MENU_SCALE, MENU_FREQ_UNIT = (long)BaseMenuID.MENU_FREQ_UNIT, MENU_FRAME_UNIT = (long)BaseMenuID.MENU_FRAME_UNIT,
            MENU_DIGITIZE_FILENAME = (long)BaseMenuID.MENU_DIGITIZE_FILENAME, MENU_REPLAY_FILESELECT = (long)BaseMenuID.MENU_REPLAY_FILESELECT;
        /// <summary>Single (Obj 0) / continuous (Obj 1) request = the document's Meas Mode parameter.</summary>
        public static class DocMsgId { public const long APP_DOCMSG_ID_SINGLE = (long)BaseParamID.PARAM_MEAS_MODE; }
    }
    public static class AppDefine
    {
        /// <summary>Digitize control (the list's head picks the step) = the document's digitize command.</summary>
        public static class DocMsgId { public const long APP_DOCMSG_ID_DIGITIZE_CONTROL = (long)BaseCommandID.CMD_DIGITIZE; }
    }

    public enum MenuInfoId : long
    {
        MenuMeasure = (long)BaseMenuID.MENU_MEASURE, MenuMeasure2 = (long)BaseMenuID.MENU_MEASURE2, MenuModulationAnalysis = (long)BaseMenuID.MENU_MOD_ANALYS,
        MenuModulationAnalysis2 = (long)BaseMenuID.MENU_MOD_ANALYS2, MenuTime = (long)BaseMenuID.MENU_ANALYS_TIME, MenuTmode = (long)BaseMenuID.MENU_TRACE_MODE,
        MenuReplayFileListDialog = (long)BaseMenuID.MENU_REPLAY_FILESELECT,
        /// <summary>Soft keys shown under the replay device dialog: a menu of the application (placeholder: first free ID).</summary>
        MenuReplayDeviceSelect = (long)BaseMenuID.MENU_ID_TERM,
    }
    public enum EnumMenuID : long
    {
        MENU_ID_CAPTURESAVE = (long)BaseMenuID.MENU_SAVE_CAPTURED_DATA, MENU_ID_REPLAY = (long)BaseMenuID.MENU_REPLAY,
        MENU_ID_FREQSETTING = (long)BaseMenuID.MENU_FREQ_UNIT, MENU_ID_FILECAPTURE = (long)BaseMenuID.MENU_FRAME_UNIT, MENU_ID_DIGITIZE_4 = (long)BaseMenuID.MENU_LOGSCALE_UNIT,
        MENU_ID_KEYLOCK = (long)BaseMenuID.MENU_DB_UNIT,
    }
    /// <summary>View parameters (indexes of the view parameter array).</summary>
    public static class ParameterId
    {
        public const long MarkerMarkerSelector = (long)BaseParamID.PARAM_MARKER, ViewSaveLoadSaveFileSaveAsType = (long)BaseParamID.PARAM_SAVE_AS_TYPE,
            ViewReplayDeviceSelectedDevice = (long)BaseParamID.PARAM_REPLAY_DEVICE, ViewReplayDeviceSelectedAppName = (long)BaseParamID.PARAM_REPLAY_APPLICATION;
        /// <summary>Measure filter of the application (placeholder).</summary>
        public const long MeasurementMeasureFilter = (long)STATUS_PARAM_ITEM.UNCAL + 1;
    }
    /// <summary>Measure-menu keys = the document's app-sync commands.</summary>
    public enum MsgCmdFromMenu : long
    {
        BURST_ACP = (long)BaseCommandID.CMD_APPSYNC_SA_ACP, BURST_ACP_SPA = (long)BaseCommandID.CMD_APPSYNC_SPA_ACP,
        BURST_POWER = (long)BaseCommandID.CMD_APPSYNC_SA_CHP, BURST_POWER_SPA = (long)BaseCommandID.CMD_APPSYNC_SPA_CHP,
        BURST_OBW = (long)BaseCommandID.CMD_APPSYNC_SA_OBW, BURST_OBW_SPA = (long)BaseCommandID.CMD_APPSYNC_SPA_OBW,
        BURST_POWER_SA = (long)BaseCommandID.CMD_APPSYNC_SA_BAP, BURST_POWER_SA_SPA = (long)BaseCommandID.CMD_APPSYNC_SPA_BAP,
        SPEC_EMI_MASK = (long)BaseCommandID.CMD_APPSYNC_SA_SEM, SPEC_EMI_MASK_SPA = (long)BaseCommandID.CMD_APPSYNC_SPA_SEM, CCDF = (long)BaseCommandID.CMD_APPSYNC_SA_CCDF,
    }
    public enum CommandMessageID : long { CMD_REPLAY_STOP = (long)BaseCommandID.CMD_STOP_REPLAYING, CMD_SELECT_FIFTEEN_FILE_RESULT = (long)BaseCommandID.CMD_SELECT_FILE }
    public enum AnalysisMessageID : long { ANA_PRINTER_RESULT_FILE_SAVE = (long)BaseCommandID.CMD_RESULT_ALL }
    public enum DataCaptureMessageID : long { CAP_SAVE_CANCEL = (long)BaseCommandID.CMD_DIGITIZE }
    /// <summary>Head of the digitize command's list: cancel of the capture save.</summary>
    public enum MSG_ID : long { MSG_DATA_CAPSAVERESULTSTATE = (long)APP_DIGITIZE_MSG_TYPE.DIGITIZE_CANCEL }
    public enum SaveFileFormatType { XML = (int)APP_SAVE_AS_TYPE.XML, CSV = (int)APP_SAVE_AS_TYPE.CSV }
    /// <summary>Index of the result-file header in MenuSave.</summary>
    public enum SaveType { RESULT }
}
