using AppLibBase;
using AppMainPlatform;

namespace AppDocBase
{
    // Names the document base reads under other spellings. Where the commit fixes a value (the base
    // parameters 101..150 of BaseParamID, the command table of BaseCommandManager, the remote table of
    // BaseRemoteProcessManager, the lists AppBaseParamMgr builds) the names stand for it. The
    // parameters of a measurement application (not in this commit) get placeholder numbers from
    // BaseParamID.PARAM_ID_TERM (151) up, below BaseAppDefine.PARAM_MAX; an application defines its own.

    /// <summary>Document parameters of AppBaseParamMgr (BaseParamID under its short names).</summary>
    public enum TagID : long
    {
        MEAS_STATUS = (long)BaseParamID.PARAM_MEAS_STATUS, MEAS_MODE = (long)BaseParamID.PARAM_MEAS_MODE,
        WARM_UP_MESSAGE = (long)BaseParamID.PARAM_WARM_UP_DISP, REFERENCE_CLOCK = (long)BaseParamID.PARAM_REF_CLOCK_DISP,
        ACLR_TARGET = (long)BaseParamID.PARAM_ACP_TARGET, OBW_TARGET = (long)BaseParamID.PARAM_OBW_TARGET,
        FREQUENCY = (long)BaseParamID.PARAM_CARRIER_FREQ, REAL_INPUT_LEVEL = (long)BaseParamID.PARAM_REAL_INPUT_LEVEL,
        INPUT_LEVEL = (long)BaseParamID.PARAM_INPUT_LEVEL, PREAMP_ONOFF = (long)BaseParamID.PARAM_PRE_AMP_ONOFF,
        INPUT_LEVEL_OFFSET_ONOFF = (long)BaseParamID.PARAM_INPUT_LEVEL_ONOFF, INPUT_LEVEL_OFFSET = (long)BaseParamID.PARAM_INPUT_LEVEL_OFFSET,
        STORAGE_MODE = (long)BaseParamID.PARAM_STORAGE_MODE, STORAGE_COUNT = (long)BaseParamID.PARAM_STORAGE_COUNT,
        MARKER = (long)BaseParamID.PARAM_MARKER, TRIGGER_SWITCH = (long)BaseParamID.PARAM_TRIGGER_SWITCH,
        TRIGGER_SOURCE = (long)BaseParamID.PARAM_TRIGGER_SOURCE, TRIGGER_SLOPE = (long)BaseParamID.PARAM_TRIGGER_SLOPE,
        TRIGGER_DELAY = (long)BaseParamID.PARAM_TRIGGER_DELAY, REFERENCE_LEVEL = (long)BaseParamID.PARAM_REFERENCE_LEVEL,
        SAVE_TYPE = (long)BaseParamID.PARAM_SAVE_AS_TYPE, TRIGGER_LEVEL_VIDEO = (long)BaseParamID.PARAM_TRIGGER_LEVEL_VIDEO,
        TRIGGER_LEVEL_WIDE_IF_VIDEO = (long)BaseParamID.PARAM_TRIGGER_LEVEL_WIDE_IF_VIDEO,
        CAPTURE_TIME_MODE = (long)BaseParamID.PARAM_CAPTURE_TIME, CAPTURE_TIME_LENGTH = (long)BaseParamID.PARAM_CAPTURE_TIME_LENGTH,
        DIGITIZE_DEVICE = (long)BaseParamID.PARAM_DIGITIZE_DEVICE, DIGITIZE_FILE_NAME = (long)BaseParamID.PARAM_DIGITIZE_FILENAME,
        OUTPUT_RATE = (long)BaseParamID.PARAM_OUTPUT_RATE, DIGITIZE_PROGLESS = (long)BaseParamID.PARAM_DIGITIZE_PROGRESS,
        REPAY_STATUS = (long)BaseParamID.PARAM_REPLAY_STATUS, REPLAY_ERROR_INFO = (long)BaseParamID.PARAM_REPLAY_ERROR_INFO,
        REPLAY_CONDITION = (long)BaseParamID.PARAM_REPLAY_CONDITION, REPLAY_DEVICE = (long)BaseParamID.PARAM_REPLAY_DEVICE,
        REPLAY_APPLICATION = (long)BaseParamID.PARAM_REPLAY_APPLICATION, REPLAY_FILE_NAME = (long)BaseParamID.PARAM_REPLAY_SELECT_FILE,
        REPLAY_DEVICE2 = (long)BaseParamID.PARAM_REPLAYING_DEVICE, REPLAY_APPLICATION2 = (long)BaseParamID.PARAM_REPLAYING_APPLICATION,
        REPLAY_CORRECTION = (long)BaseParamID.PARAM_REPLAYING_CORRECTION, SWEEP_TIME = (long)BaseParamID.PARAM_FREQ_SPAN,
        REFERENCE_POSITION = (long)BaseParamID.PARAM_REFERENCE_POS, PRE_SAMPLING_POINT = (long)BaseParamID.PARAM_PRE_SAMPLING_POINT,
        POST_SAMPLING_POINT = (long)BaseParamID.PARAM_POST_SAMPLING_POINT, APP_FRAME = (long)BaseParamID.PARAM_APP_FRAME,
        CAPTURE_SAMPLE_POINT = (long)BaseParamID.PARAM_CAPTURE_SAMPLE, CAPTURE_SAMPLE_POINT2 = (long)BaseParamID.PARAM_CONVERTED_CAPTURE_SAMPLE,
        REFERENCE_POSITION2 = (long)BaseParamID.PARAM_CONVERTED_REFERENCE_POS, PRE_SAMPLING_POINT2 = (long)BaseParamID.PARAM_CONVERTED_PRE_SAMPLING_POINT,
        POST_SAMPLING_POINT2 = (long)BaseParamID.PARAM_CONVERTED_POST_SAMPLING_POINT,
        REPLAY_FORMAT = (long)BaseParamID.PARAM_REPLAY_FORMAT, REPLAY_INTERNAL_GAIN = (long)BaseParamID.PARAM_REPLAY_INTERNAL_GAIN,
        /// <summary>The platform's common reference-signal parameter (its value is a DataManager.ID).</summary>
        PARAM_ID_REFERENCE_CLOCK = (long)CommonParamDef.IDP_EXTREF,
        /// <summary>Capture type (monitor / wait) of the application: placeholder.</summary>
        PARAM_ID_CAPTURE_TYPE = (long)BaseParamID.PARAM_ID_TERM,
    }

    /// <summary>The same parameters as plain IDs (DocParamControl takes long).</summary>
    public static class DocParam
    {
        public static class ID
        {
            public const long MEAS_MODE = (long)TagID.MEAS_MODE, WARM_UP_MESSAGE = (long)TagID.WARM_UP_MESSAGE,
                REFERENCE_CLOCK = (long)TagID.REFERENCE_CLOCK, REAL_INPUT_LEVEL = (long)TagID.REAL_INPUT_LEVEL,
                INPUT_LEVEL = (long)TagID.INPUT_LEVEL, PREAMP_ONOFF = (long)TagID.PREAMP_ONOFF,
                INPUT_LEVEL_OFFSET_ONOFF = (long)TagID.INPUT_LEVEL_OFFSET_ONOFF, INPUT_LEVEL_OFFSET = (long)TagID.INPUT_LEVEL_OFFSET,
                REFERENCE_LEVEL = (long)TagID.REFERENCE_LEVEL, STORAGE_MODE = (long)TagID.STORAGE_MODE,
                TRIGGER_SWITCH = (long)TagID.TRIGGER_SWITCH, TRIGGER_SOURCE = (long)TagID.TRIGGER_SOURCE,
                TRIGGER_LEVEL_VIDEO = (long)TagID.TRIGGER_LEVEL_VIDEO, TRIGGER_LEVEL_WIDE_IF_VIDEO = (long)TagID.TRIGGER_LEVEL_WIDE_IF_VIDEO,
                CAPTURE_TIME_MODE = (long)TagID.CAPTURE_TIME_MODE, CAPTURE_TIME_LENGTH = (long)TagID.CAPTURE_TIME_LENGTH,
                OUTPUT_RATE = (long)TagID.OUTPUT_RATE, REPAY_STATUS = (long)TagID.REPAY_STATUS,
                SWEEP_TIME = (long)TagID.SWEEP_TIME, REFERENCE_POSITION = (long)TagID.REFERENCE_POSITION,
                PRE_SAMPLING_POINT = (long)TagID.PRE_SAMPLING_POINT, POST_SAMPLING_POINT = (long)TagID.POST_SAMPLING_POINT,
                APP_FRAME = (long)TagID.APP_FRAME, CAPTURE_SAMPLE_POINT = (long)TagID.CAPTURE_SAMPLE_POINT,
                PARAM_ID_CAPTURE_TYPE = (long)TagID.PARAM_ID_CAPTURE_TYPE;
        }
    }

    /// <summary>List values of the device, trigger, capture and replay parameters (the APP_* enums).</summary>
    public static class DocParamDevice
    {
        public enum TriggerSourceEnum { External = (int)APP_TRIGGER_SOURCE.EXTERNAL, SGMarker = (int)APP_TRIGGER_SOURCE.SG_MARKER, Video = (int)APP_TRIGGER_SOURCE.VIDEO, WideIfVideo = (int)APP_TRIGGER_SOURCE.WIDE_IF_VIDEO, TERM = (int)APP_TRIGGER_SOURCE.TERM }
        public enum TriggerSlopeEnum { Positive = (int)APP_TRIGGER_SLOPE.RISE, Negative = (int)APP_TRIGGER_SLOPE.FALL, TERM = (int)APP_TRIGGER_SLOPE.TERM }
        public enum CaptureTimeModeEnum { AUTO = (int)APP_CAPTURE_TIME.AUTO, MANUAL = (int)APP_CAPTURE_TIME.MANUAL, TERM = (int)APP_CAPTURE_TIME.TERM }
        public enum ReplayFormatEnum { Int8 = (int)APP_DIGITIZE_DATA_TYPE.INT8, Int16 = (int)APP_DIGITIZE_DATA_TYPE.INT16, Int32 = (int)APP_DIGITIZE_DATA_TYPE.INT32, Float = (int)APP_DIGITIZE_DATA_TYPE.FLOAT, TERM = (int)APP_DIGITIZE_DATA_TYPE.TERM }
        public enum ReplayStatusEnum { Off = (int)APP_REPLAY_STATUS.OFF, Replaying = (int)APP_REPLAY_STATUS.REPLAYING, Stopping = (int)APP_REPLAY_STATUS.STOPPING, TERM = (int)APP_REPLAY_STATUS.TERM }
        public enum StorageModeEnum { StorageOff = (int)APP_STORAGE_MODE.OFF }
        public enum MeasureModeEnum { Single = (int)APP_MEASURE_MODE.SINGLE }
        /// <summary>Default span index: the widest span (placeholder; the application chooses it).</summary>
        public enum SweepTimeEnum { SpanAuto = (int)APP_FREQ_SPAN.SPAN_125000000 }
        public enum OutputRateEnum
        {
            Output1000 = (int)APP_FREQ_SPAN.SPAN_1000, Output2500, Output5000, Output10000, Output25000, Output50000,
            Output100000, Output250000, Output500000, Output1000000, Output2500000, Output5000000, Output10000000,
            Output25000000, Output31250000, Output50000000, Output100000000, Output125000000, TERM,
        }
    }

    /// <summary>Common parameter rows (DCNTL CommonParameter) and their values.</summary>
    public static class CommonParam
    {
        /// <summary>CAPTURE_TYPE: a row the instrument's list holds, not this commit (placeholder).</summary>
        public enum COMMON_PARAM_ID { REFERENCE_CLOCK = (int)DCNTL.Library.CommonParameter.ID.REFERENCE_SIGNAL, CAPTURE_TYPE = (int)DCNTL.Library.CommonParameter.ID.RESERVE_3 }
    }
    public static class DataManager
    {
        /// <summary>Reference signal Auto/Int (ConfigView's choices 0/1), Ext; capture type; flag and status values.</summary>
        public enum ID { AUTO = 0, INTERNAL = 1, EXT = 2, All_INT = 0, MON = 1, WAIT = 2, MEAS_START = 1, TRUE = 1 }
    }

    /// <summary>Parameters of the application (placeholders, see above).</summary>
    public enum PARAM_DM { DM_MEASURE_TIME_MODE = (int)BaseParamID.PARAM_ID_TERM + 1, DM_ANALYSIS_PARAM_CHANGE_ENABLED, DM_TRIGGER_CHANGE_ENABLED }
    public enum PARAM_RB { DM_DATA_SOURCE = (int)PARAM_DM.DM_TRIGGER_CHANGE_ENABLED + 1 }
    public enum PARAM_TRX { TRX_WARMUP = (int)BaseParamID.PARAM_WARM_UP_DISP }
    public enum PARAM_REPLAY { REPLAY_SELECT_DRIVE = (int)BaseParamID.PARAM_REPLAY_DEVICE, REPLAY_SELECT_APP_FOLDER = (int)BaseParamID.PARAM_REPLAY_APPLICATION, REPLAY_SELECT_FILE = (int)BaseParamID.PARAM_REPLAY_SELECT_FILE }
    public enum PARAM_DIGITIZE { DATA_SAVELOAD_DRIVE = (int)BaseParamID.PARAM_DIGITIZE_DEVICE, DATA_SAVELOAD_FOLDER_NAME = (int)BaseParamID.PARAM_DIGITIZE_FILENAME, DATA_SAVELOAD_REPLAY = (int)BaseParamID.PARAM_REPLAY_STATUS }

    /// <summary>Parameter and message IDs BaseMeasure uses (message IDs are BaseCommandID commands).</summary>
    public enum PARAM_IDX
    {
        MEAS_MODE = (int)BaseParamID.PARAM_MEAS_STATUS, MEAS_MODE_STATUS = (int)BaseCommandID.CMD_UPDATE_STATE, IO_DIGI_START = (int)BaseCommandID.CMD_DIGITIZE,
        FREQUENCY = (int)BaseParamID.PARAM_FREQ_SPAN, TRIG_SOURCE = (int)BaseParamID.PARAM_TRIGGER_SOURCE, TRIG_BKWD_TIME = (int)BaseParamID.PARAM_PRE_SAMPLING_POINT,
        IO_DIGI_FORMAT = (int)BaseParamID.PARAM_REPLAY_FORMAT, IO_GAIN = (int)BaseParamID.PARAM_REPLAY_INTERNAL_GAIN, REF_POSITION = (int)BaseParamID.PARAM_REFERENCE_POS,
        MEAS_LENGTH = (int)BaseParamID.PARAM_CAPTURE_SAMPLE, FRM_POSITION = (int)BaseParamID.PARAM_APP_FRAME, LEVEL_REF = (int)BaseParamID.PARAM_REFERENCE_LEVEL,
        LEVEL_REF_OFF_VIEW = (int)BaseParamID.PARAM_INPUT_LEVEL_ONOFF, LEVEL_REF_OFF_VIEW_VALUE = (int)BaseParamID.PARAM_INPUT_LEVEL_OFFSET, PRE_AMP = (int)BaseParamID.PARAM_PRE_AMP_ONOFF,
        STD_RBW = (int)PARAM_RB.DM_DATA_SOURCE + 1, TRIG_RF_OFFSET,
    }
    public enum TRIG_SOURCE { IF = (int)APP_TRIGGER_SOURCE.WIDE_IF_VIDEO }
    public enum LEVEL_REF_OFF_VIEW { ON = (int)OnOffEnum.On }
    /// <summary>Kind ID at the head of the digitize notice list (read by CommandExecDigitize).</summary>
    public enum DocMsgDigitizeKindID { DIGITIZE_COMPLETE = (int)APP_DIGITIZE_MSG_TYPE.DIGITIZE_CALLBACK_COMPLETE, DIGITIZE_CANCEL = (int)APP_DIGITIZE_MSG_TYPE.DIGITIZE_CALLBACK_CANCEL, DIGITIZE_PROGRESS = (int)APP_DIGITIZE_MSG_TYPE.DIGITIZE_CALLBACK_PROGRESS, DIGITIZE_ERROR = (int)APP_DIGITIZE_MSG_TYPE.DIGITIZE_ERROR }

    /// <summary>IDs of the messages the document sends itself (commands of BaseCommandManager).</summary>
    public static class EventDef
    {
        public const long CMD_MGR_DOC_CTRL_RECV_REPLAY_START = (long)BaseCommandID.CMD_SELECT_FILE, CMD_MGR_DOC_CTRL_RECV_REPLAY_END = (long)BaseCommandID.CMD_STOP_REPLAYING;
        /// <summary>A command of the application (placeholder: the first free command ID).</summary>
        public const long CMD_MGR_DOC_CTRL_STATUS_CLEAR = (long)BaseCommandID.CMD_ID_TERM;
    }
    public static class ViewUpdate { public const long DM_RESULT_DATA_PLOT = (long)BaseCommandID.CMD_UPDATE_RESULT; }
    /// <summary>msg.ID of a panel preset (SYS_INIT) and of a user recall (SYS_LOAD_PARAM; 0 is the recall at boot).</summary>
    public static class DocumentCommand { public const long PRESET = 1, RECALL = 1; }
    /// <summary>Platform.DisplayStatus: 1 = display on.</summary>
    public enum WndStatDisplay { NORMAL = 1 }
    /// <summary>Status condition the application clears after digitizing (placeholder).</summary>
    public enum StatusReportCondition { LEVEL_ALIGN }

    /// <summary>Application parameter IDs read by the document and view bases.</summary>
    public enum ParamID : long
    {
        PARAM_APP_MEASURE_MODE = (long)BaseParamID.PARAM_MEAS_MODE, PARAMID_PREAMP = (long)BaseParamID.PARAM_PRE_AMP_ONOFF,
        PARAMID_INPUTLEVEL_ON = (long)BaseParamID.PARAM_INPUT_LEVEL_ONOFF, PARAMID_KEY_LOCK = (long)BaseParamID.PARAM_INPUT_LEVEL_OFFSET,
        PARAMID_OSC_FREQUENCE = (long)BaseParamID.PARAM_CARRIER_FREQ, PARAMID_AMPLITU_ATTENUATOR = (long)BaseParamID.PARAM_INPUT_LEVEL,
        PARAMID_CAP_INTERVAL = (long)BaseParamID.PARAM_CAPTURE_TIME, PARAMID_CAP_COUNT = (long)BaseParamID.PARAM_CAPTURE_TIME_LENGTH,
        PARAMID_ANALYZE = (long)BaseParamID.PARAM_REPLAY_STATUS, PARAMID_SELECT_SKIN_SAVE_DRIVE = (long)BaseParamID.PARAM_REPLAY_DEVICE,
        PARAMID_SAVE_APPLICATION_NAME = (long)BaseParamID.PARAM_REPLAY_APPLICATION, PARAMID_SELECT_SKIN_FILE_NAME = (long)BaseParamID.PARAM_REPLAY_SELECT_FILE,
        PARAM_TRIG_MEASURE = (long)BaseRemoteID.REMOTE_INIT,
        // Placeholders (application parameters), RBW..VBW kept contiguous as RemoteSyncControl needs.
        PARAM_RBW_RESULT = (long)PARAM_IDX.TRIG_RF_OFFSET + 1, PARAM_VBW_RESULT, PARAM_RES_AVRG_CNT_RESULT, PARAM_WBW_ATTEN_VALUE, PARAM_FREQ_LO_VALUE,
    }

    // DigitizeXmlControl: parameters written to and read from the digitize header.
    public enum TRIGGER_PARAM_ITEM
    {
        TRIG_STATUS = (int)BaseParamID.PARAM_TRIGGER_SWITCH, TRIGGER_SOURCE = (int)BaseParamID.PARAM_TRIGGER_SOURCE, TRIG_SLOPE = (int)BaseParamID.PARAM_TRIGGER_SLOPE,
        TRIGGER_DELAY_TIME_FIX = (int)BaseParamID.PARAM_TRIGGER_DELAY, TRIG_LEVEL_VIDEO = (int)BaseParamID.PARAM_TRIGGER_LEVEL_VIDEO,
        TRIG_LEVEL_WIDEIF = (int)BaseParamID.PARAM_TRIGGER_LEVEL_WIDE_IF_VIDEO, TRIGGER_DELAY_MODE = (int)ParamID.PARAM_FREQ_LO_VALUE + 1, TRIGGER_DELAY_POINTS,
    }
    public enum TRIG_STATUS_PARAM_ITEM { TRIGGER = (int)OnOffEnum.On, FREERUN = (int)OnOffEnum.Off }
    public enum TRIGGER_SOURCE_PARAM_ITEM { EXTERNAL = (int)APP_TRIGGER_SOURCE.EXTERNAL, SG_MARKER = (int)APP_TRIGGER_SOURCE.SG_MARKER, VIDEO = (int)APP_TRIGGER_SOURCE.VIDEO, WIDEIF = (int)APP_TRIGGER_SOURCE.WIDE_IF_VIDEO }
    public enum TRIG_SLOPE_PARAM_ITEM { RISE = (int)APP_TRIGGER_SLOPE.RISE, FALL = (int)APP_TRIGGER_SLOPE.FALL }
    public enum TRIGGER_DELAY_MODE_PARAM_ITEM { FIX }
    public enum TIMING_PARAM_ITEM
    {
        REFERENCE_POSITION_FS = (int)BaseParamID.PARAM_REFERENCE_POS,
        SAMPLING_CLOCK = (int)TRIGGER_PARAM_ITEM.TRIGGER_DELAY_POINTS + 1, MIN_TIME, MIN_TIME_FS, MAX_TIME_FS, RISING_TRIG_POSITION,
    }
    public enum MEASCOND_PARAM_ITEM { SPAN_FREQUENCY = (int)BaseParamID.PARAM_FREQ_SPAN }
    public enum MEASOBJECT_PARAM_ITEM { DISPLAY_POINT = (int)BaseParamID.PARAM_CAPTURE_SAMPLE }
    public enum REFLEVEL_PARAM_ITEM { REF_LEVEL = (int)BaseParamID.PARAM_REFERENCE_LEVEL, PREAMP_SELECT = (int)BaseParamID.PARAM_PRE_AMP_ONOFF, REF_LEVEL_SETTING = (int)BaseParamID.PARAM_INPUT_LEVEL }
    public enum SYSTEM_PARAM_ITEM { REF_SRC = (int)BaseParamID.PARAM_REF_CLOCK_DISP }
    public enum REF_SRC_PARAM_ITEM
    {
        NONE = (int)AppBaseParamMgr.REF_CLOCK_DISP.NO_DISP, INT = (int)AppBaseParamMgr.REF_CLOCK_DISP.REF_INT, EXT = (int)AppBaseParamMgr.REF_CLOCK_DISP.REF_EXT,
        INT_UNLOCK = (int)AppBaseParamMgr.REF_CLOCK_DISP.REF_INT_UNLOCK, EXT_UNLOCK = (int)AppBaseParamMgr.REF_CLOCK_DISP.REF_EXT_UNLOCK,
    }
    public enum WINCOND_PARAM_ITEM { CENTER = (int)BaseParamID.PARAM_CARRIER_FREQ }
    public enum OPTION_PARAM_ITEM { FREQ_CHAR_VAL = (int)TIMING_PARAM_ITEM.RISING_TRIG_POSITION + 1 }
    public enum FACTOR_PARAM_ITEM { USER_FACTOR_ONOFF = (int)OPTION_PARAM_ITEM.FREQ_CHAR_VAL + 1 }
    public enum DOC_PARAM_ITEM { DATA_TYPE_INT8 = (int)APP_DIGITIZE_DATA_TYPE.INT8, DATA_TYPE_INT16 = (int)APP_DIGITIZE_DATA_TYPE.INT16, DATA_TYPE_INT32 = (int)APP_DIGITIZE_DATA_TYPE.INT32, DATA_TYPE_FLOAT = (int)APP_DIGITIZE_DATA_TYPE.FLOAT }
    public enum SOUND_PARAM_ITEM { DATA_TYPE = (int)BaseParamID.PARAM_REPLAY_FORMAT, INTERNAL_GAIN = (int)BaseParamID.PARAM_REPLAY_INTERNAL_GAIN }
    public enum STATUS_PARAM_ITEM { UNCAL = (int)FACTOR_PARAM_ITEM.USER_FACTOR_ONOFF + 1 }
    public enum UNCAL_PARAM_ITEM { NORMAL, UNCAL }
    public enum MEASURING_PARAM_ITEM { OVERLOAD = (int)BaseParamID.PARAM_REPLAY_CONDITION }
    public enum OVERLOAD_PARAM_ITEM { LOAD_NORMAL = (int)APP_REPLAY_CONDITION.NORMAL, LOAD_ERROR = (int)APP_REPLAY_CONDITION.LEVELOVER }
    public enum RESULT_STATUS { OVERLOAD = (int)APP_RESULT_STATUS.LEVELOVER }
    /// <summary>SetErrorMode flag SEM_FAILCRITICALERRORS.</summary>
    public enum SetErrorFlag : uint { CRITICALERROR = 1 }
}
