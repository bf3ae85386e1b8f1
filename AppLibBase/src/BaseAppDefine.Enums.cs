/*
 * Defines the numeric vocabularies shared across the library: command IDs, view message kinds, and
 * the states and settings of measurement, capture, digitize, replay, storage and trigger. Most
 * enums count up from zero and end in a TERM member one past the last real value, so TERM equals
 * the number of real members. Several enums give one value more than one name. All such names
 * compare equal, a switch may list only one of them as a case label, and ToString on a shared
 * value can return any of its names. APP_AUTO_START_MEASUREMENT, APP_RESULT_STATUS and
 * APP_SETTING_TRIGGER_SOURCE assign separate bits, so their values can be combined with bitwise
 * OR.
 */
using System;

namespace AppLibBase
{
    /// <summary>
    /// 共通で使用する列挙型
    /// AppID,提供機能の状態一覧
    /// </summary>
    public enum BaseCommandID : long
    {
        // 0 - 100 は予約
        CMD_UPDATE_RESULT = 101,        //!< 結果データ更新
        /// <summary>
        /// Takes 102, one past CMD_UPDATE_RESULT. Each later member counts on by one, so
        /// CMD_APPSYNC_SA_CCDF is 113, CMD_STOP_REPLAYING is 119 and CMD_ID_TERM is 120. Inserting
        /// a member anywhere above CMD_ID_TERM moves the value of every member after it by one. The
        /// list can grow until CMD_ID_TERM reaches CMD_ID_MAX at 150.
        /// </summary>
        CMD_UPDATE_STATE,               //!< ステートデータ更新
        CMD_APPSYNC_SA_ACP,             //!< Spectrum Analyzer ACP測定
        CMD_APPSYNC_SPA_ACP,            //!< Signal Analyzer ACP測定
        CMD_APPSYNC_SA_CHP,             //!< Spectrum Analyzer CHP測定
        CMD_APPSYNC_SPA_CHP,            //!< Signal Analyzer CHP測定
        CMD_APPSYNC_SA_OBW,             //!< Spectrum Analyzer OBW測定
        CMD_APPSYNC_SPA_OBW,            //!< Signal Analyzer OBW測定
        CMD_APPSYNC_SA_BAP,             //!< Spectrum Analyzer BAP測定
        CMD_APPSYNC_SPA_BAP,            //!< Signal Analyzer BAP測定
        CMD_APPSYNC_SA_SEM,             //!< Spectrum Analyzer SEM測定
        CMD_APPSYNC_SPA_SEM,            //!< Signal Analyzer SEM測定
        CMD_APPSYNC_SA_CCDF,            //!< Spectrum Analyzer CCDF測定
        CMD_INIT_EVM,                   //!< EVM データ初期化
        CMD_RESULT_ALL,                 //!< 結果データ全て(EVM)
        CMD_DIGITIZE,                   //!< Digitize
        CMD_REANALYSIS_START,           //!< Start Re-Anslysis
        CMD_SELECT_FILE,                //!< ファイル選択
        CMD_STOP_REPLAYING,             //!< Stop Reaplaying
        CMD_ID_TERM,
        CMD_ID_MAX = 150
    }

    /// <summary>
    /// ビューメッセージ種別
    /// </summary>
    public enum AppViewMsgType : long
    {
        /// <summary>
        /// The kinds start at 16 and count up, so UPDATESTATUS is 19 and MSGTYPE_TERM is 22.
        /// MSGTYPE_MAX at 65 leaves 23 to 64 unassigned.
        /// </summary>
        INITDISPLAY = 16,
        INITRESULT,
        UPDATERESULT,
        UPDATESTATUS,
        BACKAPPSYNC,
        AV_LOAD_MENU,
        MSGTYPE_TERM,
        MSGTYPE_MAX = 65,
        // Names the view base (AppBaseView) switches on.
        AV_INIT_DISPLAY = INITDISPLAY, AV_INIT_RESULT = INITRESULT, AV_UPDATE_RESULTDATA = UPDATERESULT, AV_UPDATE_STATUS = UPDATESTATUS,
    }

    /// <summary>
    /// 解析種別
    /// </summary>
    [Flags]
    public enum APP_ANALYSIS_TYPE : int
    {
        /// <summary>
        /// RECAPTURE, ALL and BY_CURRENT are the same value 0, and REANALYSIS, ANALYSIS and
        /// BY_CAPTURE are all 1. The pattern runs on to NONE, which equals TERM at 4. A comparison
        /// against any one alias therefore matches its whole group.
        /// </summary>
        RECAPTURE = 0,
        REANALYSIS = 1,
        MEASURE_QUERY = 2,
        DOCUMENT_UPDATA = 3,
        TERM = 4,
        // Names the document and BaseMeasureControlInfo use; a lower value means more work.
        ALL = RECAPTURE, BY_CURRENT = RECAPTURE, ANALYSIS = REANALYSIS, BY_CAPTURE = REANALYSIS,
        ONLY_READ = MEASURE_QUERY, CLEAR = DOCUMENT_UPDATA, NONE = TERM,
    }

    /// <summary>
    /// 測定自動開始の契機
    /// </summary>
    [Flags]
    public enum APP_AUTO_START_MEASUREMENT : int
    {
        /// <summary>
        /// Each trigger occupies its own bit, so a set of triggers is stored as their OR: PRESET |
        /// RECALL is 5, and (value &amp; RESUME) != 0 picks out one trigger. ALL is -1, which has
        /// every bit set, so that test succeeds for each trigger. NONE is 0 and fails it for every
        /// one.
        /// </summary>
        NONE = 0,
        PRESET = 1,
        RESUME = 2,
        RECALL = 4,
        LOAD = 8,
        ALL = -1,
        UNKNOWN = NONE, ONLY_RESUME = RESUME, LOAD_LAST_PARAM = LOAD,
    }

    /// <summary>
    /// キャプチャ時間
    /// </summary>
    [Flags]
    public enum APP_CAPTURE_TIME : int
    {
        AUTO = 0,
        MANUAL = 1,
        TERM = 2,
    }

    /// <summary>
    /// ディジタイズのアプリケーション名種別
    /// </summary>
    [Flags]
    public enum APP_DIGITIZE_APP_NAME_TYPE : int
    {
        VIEW = 0,
        FOLDER = 1,
        REMOTE = 2,
        TERM = 3,
        // Names the remote and view code use for the three name kinds.
        NO_JIT = VIEW, OPTION_DL_CODE = FOLDER, BASIC_APP = REMOTE,
        APPLICATION_TYPE_STRING = VIEW, APPLICATION_TYPE_NUMERICAL = FOLDER, LONG = VIEW, SHORT = FOLDER,
    }

    /// <summary>
    /// ディジタイズのデータ型
    /// </summary>
    [Flags]
    public enum APP_DIGITIZE_DATA_TYPE : int
    {
        INT8 = 0,
        INT16 = 1,
        INT32 = 2,
        FLOAT = 3,
        TERM = 4,
    }

    /// <summary>
    /// ディジタイズのメッセージ種別
    /// </summary>
    [Flags]
    public enum APP_DIGITIZE_MSG_TYPE : int
    {
        EXEC_DIGITIZE = 0,
        DIGITIZE_CALLBACK_COMPLETE = 1,
        DIGITIZE_CALLBACK_CANCEL = 2,
        DIGITIZE_CALLBACK_PROGRESS = 3,
        DIGITIZE_ERROR = 4,
        DIGITIZE_CANCEL = 5,
        TERM = 6,
    }

    /// <summary>
    /// 周波数スパン
    /// </summary>
    [Flags]
    public enum APP_FREQ_SPAN : int
    {
        /// <summary>
        /// Each member's value is its position in the list, not the number in its name. SPAN_1000
        /// is 0 and SPAN_125000000 is 17, so TERM at 18 is the count of spans.
        /// </summary>
        SPAN_1000 = 0,
        SPAN_2500 = 1,
        SPAN_5000 = 2,
        SPAN_10000 = 3,
        SPAN_25000 = 4,
        SPAN_50000 = 5,
        SPAN_100000 = 6,
        SPAN_250000 = 7,
        SPAN_500000 = 8,
        SPAN_1000000 = 9,
        SPAN_2500000 = 10,
        SPAN_5000000 = 11,
        SPAN_10000000 = 12,
        SPAN_25000000 = 13,
        SPAN_31250000 = 14,
        SPAN_50000000 = 15,
        SPAN_100000000 = 16,
        SPAN_125000000 = 17,
        TERM = 18,
    }

    /// <summary>
    /// 測定モード
    /// </summary>
    [Flags]
    public enum APP_MEASURE_MODE : int
    {
        SINGLE = 0,
        CONTINUOUS = 1,
        TERM = 2,
        NORMAL = SINGLE,
    }

    /// <summary>
    /// 測定状態
    /// </summary>
    [Flags]
    public enum APP_MEASURE_STATUS : int
    {
        IDLE = 0,
        MEASURING = 1,
        TERM = 2,
        /// <summary>
        /// CONTINUOUS is an alias of MEASURING (1) and equals APP_MEASURE_MODE.CONTINUOUS only by
        /// number. A cast between the two enums maps continuous mode to the measuring status and
        /// single mode to idle.
        /// </summary>
        CONTINUOUS = MEASURING,
    }

    /// <summary>
    /// 測定対象
    /// </summary>
    public enum APP_MEASURE_TARGET : int
    {
        FFT = 0,
        SWEPT = 1,
        TERM = 2,
    }

    /// <summary>
    /// 処理状態
    /// </summary>
    [Flags]
    public enum APP_PROCESS_STATUS : int
    {
        NORMAL = 0,
        BOOT = 1,
        PRESET = 2,
        RECALL = 3,
        RECALL_LAST_PARAM = 4,
        TERM = 5,
        INITIALIZE = BOOT, SET_PARAM = RECALL, LOAD_LAST_PARAM = RECALL_LAST_PARAM, Stop = NORMAL,
    }

    /// <summary>
    /// リプレイ元アプリケーション
    /// </summary>
    [Flags]
    public enum APP_REPLAY_APPLICATION : int
    {
        SPECTRUM_ANALYZER = 0,
        SIGNAL_ANALYZER = 1,
        SIGNAL_GENERATOR = 2,
        MOBILE_WIMAX = 3,
        W_CDMA_BS_MEASUREMENT = 4,
        BER_TEST = 5,
        S3GLTE_DOWNLINK = 6,
        S3GLTE_UPLINK = 7,
        ETC_DSRC = 8,
        TD_SCDMA = 9,
        W_CDMA_HSPA_UPLINK = 10,
        W_CDMA_RNC_SIMULATOR_CONTROL = 11,
        PHASE_NOISE = 12,
        GSM = 13,
        W_CDMA_HSPA_DOWNLINK = 14,
        EXTENDED_DIGITIZING = 15,
        UMTS_MEASUREMENT = 16,
        BASEBAND_INTERFACE = 17,
        RFDVT = 18,
        TERM = 19,
        MAX = 50,
    }

    /// <summary>
    /// リプレイ条件
    /// </summary>
    [Flags]
    public enum APP_REPLAY_CONDITION : int
    {
        NORMAL = 0,
        LEVELOVER = 1,
        TERM = 2,
    }

    /// <summary>
    /// リプレイエラー情報
    /// </summary>
    [Flags]
    public enum APP_REPLAY_ERROR_INFO : int
    {
        NORMAL = 0,
        ABNORMAL = 1,
        TERM = 2,
    }

    /// <summary>
    /// リプレイ状態
    /// </summary>
    [Flags]
    public enum APP_REPLAY_STATUS : int
    {
        OFF = 0,
        REPLAYING = 1,
        STOPPING = 2,
        TERM = 3,
        /// <summary>
        /// NORMAL is OFF (0) and REPLAY is REPLAYING (1). BaseStringFunction substitutes
        /// placeholders only for OFF, so STOPPING still displays real values.
        /// </summary>
        NORMAL = OFF, REPLAY = REPLAYING,
    }

    /// <summary>
    /// 結果状態
    /// </summary>
    [Flags]
    public enum APP_RESULT_STATUS : int
    {
        /// <summary>
        /// Apart from MEASUREMENT, each status holds one bit, so several can be set at once:
        /// LEVELOVER | SIGNALABNORMAL is 6. Test one of them with (status &amp; LEVELOVER) != 0.
        /// MEASUREMENT and its alias NORMAL are 0, meaning no bit is set. Enum.HasFlag with a zero
        /// argument returns true for every value, so test for 0 with equality instead.
        /// </summary>
        MEASUREMENT = 0,
        UNMEASUREMENT = 1,
        LEVELOVER = 2,
        SIGNALABNORMAL = 4,
        REACHEDENDOFWAVEFORMDATA = 8,
        REPLAYDGZERROR = 16,
        TERM = 17,
        NORMAL = MEASUREMENT, MEASURING = UNMEASUREMENT, LEVEL_OVER = LEVELOVER, LEVEL_OVER_DETECT = LEVELOVER,
        SIGNAL_ABNORMAL = SIGNALABNORMAL,
        POINT_NUM = 32, CLEAR_DISPLAY = 64, AVERAGE_ERROR = 128, OVERFLOW = 256,
    }

    /// <summary>
    /// 保存形式
    /// </summary>
    [Flags]
    public enum APP_SAVE_AS_TYPE : int
    {
        XML = 0,
        CSV = 1,
        TERM = 2,
    }

    /// <summary>
    /// 設定可能なトリガソース
    /// </summary>
    [Flags]
    public enum APP_SETTING_TRIGGER_SOURCE : int
    {
        /// <summary>
        /// Each source's bit equals 1 shifted left by the value of the same-named
        /// APP_TRIGGER_SOURCE member; for example, VIDEO is 1 &lt;&lt; 2 = 4. A set of allowed
        /// sources is the OR of these bits. ALL (-1) allows every bit and NONE allows none.
        /// </summary>
        NONE = 0,
        EXTERNAL = 1,
        SG_MARKER = 2,
        VIDEO = 4,
        WIDE_IF_VIDEO = 8,
        ALL = -1,
    }

    /// <summary>
    /// ステップアンプ
    /// </summary>
    [Flags]
    public enum APP_STEPAMP : int
    {
        STEPAMP_THROUGH = 0,
        STEPAMP_10DB_MINUS = 1,
        STEPAMP_10DB_PLUS = 2,
        TERM = 3,
    }

    /// <summary>
    /// ストレージモード
    /// </summary>
    [Flags]
    public enum APP_STORAGE_MODE : int
    {
        OFF = 0,
        AVERAGE = 1,
        AVG_MAX = 2,
        TERM = 3,
    }

    /// <summary>
    /// トリガスロープ
    /// </summary>
    [Flags]
    public enum APP_TRIGGER_SLOPE : int
    {
        RISE = 0,
        FALL = 1,
        TERM = 2,
    }

    /// <summary>
    /// トリガソース
    /// </summary>
    [Flags]
    public enum APP_TRIGGER_SOURCE : int
    {
        EXTERNAL = 0,
        SG_MARKER = 1,
        VIDEO = 2,
        WIDE_IF_VIDEO = 3,
        TERM = 4,
    }
}
