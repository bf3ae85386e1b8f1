/*
 * Declares the integer enums that callers use to name OSA message IDs, option codes, selection
 * indices, notice details and parameter-change masks; it holds no logic or state of its own. Some
 * enums are exact numeric codes that must be compared by value, while others assign one bit per
 * member so that several can be ORed into a single int. Because the numbers are the meaning,
 * renumbering or reordering any member changes what every stored or exchanged value means.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;

namespace OsaClassLibrary
{
    #region ENUM DEFINITIONS
    [Flags]
    public enum OSADocMsgData_Type : int
    {
        /// <summary>
        /// Consecutive codes from 67 to 77, so a raw int inside that range maps to exactly one
        /// member.
        /// </summary>
        DATA_MARKER_UPDATE = 67,
        DATA_MEASURE_UPDATE = 68,
        DATA_DISPLAY_FINISH = 69,
        DATA_TRACE_UPDATE = 70,
        DATA_MEAS_NOTICE_SINGL_TASK_COMP = 71,
        DATA_MEAS_NOTICE_CONTS_TASK_COMP = 72,
        DATA_MEAS_NOTICE_COMP_STAT = 73,
        DATA_MEAS_NOTICE_OPT_STAT = 74,
        DATA_MEAS_NOTICE_MEAS_ERR = 75,
        DATA_GET_QCNTDATA = 76,
        DATA_GET_ARDBGFRAMDATA = 77
    };
    [Flags]
    public enum OSAOption : int
    {
        /// <summary>
        /// Switch_ON has the value 1, the same as GPIBInterface, so a value of 1 resolves to both
        /// names and cannot be told apart by value alone.
        /// </summary>
        GPIBInterface = 1,
        SLDOption = 2,
        MModeFiberInterface = 9,
        Att = 51,
        AdjustWL = 52,
        Cmd9710 = 10,
        Switch_ON = 1,
        NDispSwitch_ON = 3
    };
    [Flags]
    public enum OSAViewMsgID : int
    {
        /// <summary>
        /// The CTRL IDs run from 2 to 17 and the DATA_UPDATE IDs from 18 to 36, followed by two
        /// more CTRL IDs.
        /// </summary>
        DATA_ERROR_STOP = 2,
        DATA_ERROR_CONTINUOUS = 3,
        SYS_MENTE = 4,
        SYS_AFTER_PRESET = 5,
        OSA_CTRL_SWEEP_START = 6,
        OSA_CTRL_SWEEP_FINISH = 7,
        OSA_CTTL_AUTO_CAL_START = 8,
        OSA_CTRL_AUTO_CAL_FINISH = 9,
        OSA_CTRL_DATA_CLEAR = 10,
        OSA_CTRL_ANALYSIS_CLEAR = 11,
        OSA_CTRL_GRAPH_START_STOP_UPDATE = 12,
        OSA_CTRL_DATA_REDRAW = 13,
        OSA_CTRL_SWPMKR_ERASE = 14,
        OSA_CTRL_WL_ARRAY_REMAKE = 15,
        OSA_CTRL_RECALL_END = 16,
        OSA_CTRL_INTERVAL_ELAPSED = 17,

        OSA_DATA_UPDATE_TRACE = 18,
        OSA_DATA_UPDATE_TRACE_SWEEP_STOPPING = 19,
        OSA_DATA_UPDATE_AIR_TRACE = 20,
        OSA_DATA_UPDATE_THRESHOLD = 21,
        OSA_DATA_UPDATE_NDB_LOSS = 22,
        OSA_DATA_UPDATE_ENVELOPE = 23,
        OSA_DATA_UPDATE_SMSR = 24,
        OSA_DATA_UPDATE_RMS = 25,
        OSA_DATA_UPDATE_SPECTRUM_POWER = 26,
        OSA_DATA_UPDATE_DFB_LD = 27,
        OSA_DATA_UPDATE_FP_LD = 28,
        OSA_DATA_UPDATE_LED = 29,
        OSA_DATA_UPDATE_PMD = 30,
        OSA_DATA_UPDAT_OPTAMP = 31,
        OSA_DATA_UPDATE_WDM = 32,
        OSA_DATA_UPDATE_LD = 33,
        OSA_DATA_UPDATE_OPTAMP_MLT = 34,
        OSA_DATA_UPDATE_WDM_FLT = 35,
        OSA_DATA_UPDATE_POWERMON = 36,
        OSA_CTRL_DATA_DRAW_OVERLAP = 37,
        /// <summary>
        /// Has no explicit value, so it takes the previous value plus one, which is 38.
        /// </summary>
        OSA_CTRL_ERASE_OVERLAP
    };
    [Flags]
    public enum OSAViewMsgType : int
    {
        /// <summary>
        /// These codes from 15 to 22 overlap numerically with OSAViewMsgID, so a bare int does not
        /// show which enum it belongs to.
        /// </summary>
        REDRAW = 15,
        DISPLAY_ON = 16,
        PRESET = 17,
        RECALL = 18,
        WAVEFORM_SAVING = 19,
        WAVEFORM_SAVE_COMPLETE = 20,
        CONTROL = 21,
        CAL_END = 22
    };
    public enum OSA_ANAL_TYPE_SELECT : int
    {
        /// <summary>
        /// Implicit numbering makes this a position index: ANAL_OFF is 0 and ANAL_SPECTRM_POWER is
        /// 7.
        /// </summary>
        ANAL_OFF = 0,
        ANAL_THRESHOLD,
        ANAL_NDB_LOSS,
        ANAL_SMSR,
        ANAL_ENVELOPE,
        ANAL_RMS,
        ANAL_RMS_ALL,
        ANAL_SPECTRM_POWER
    };
    [Flags]
    public enum OSA_ATT_SELECT : int
    {
        /// <summary>
        /// On is 0, so default(OSA_ATT_SELECT) and any field left unset read as ATT_ON.
        /// </summary>
        ATT_ON = 0,
        ATT_OFF = 1
    };
    [Flags]
    public enum OSA_CALIB_NOTICE_DETAIL_KIND : int
    {
        /// <summary>
        /// Each member is a separate bit, so SUCCESS combined with LEVEL gives 0x50.
        /// </summary>
        CALIB_NOTICS_DETAIL_SUCCESS = 0x0010,
        CALIB_NOTICS_DETAIL_ABORT = 0x0020,
        CALIB_NOTICS_DETAIL_LEVEL = 0x0040
    };
    [Flags]
    public enum OSA_DOC_SET_PARAMS_EVENT : int
    {
        /// <summary>
        /// One bit per member, so changed parameters combine with OR. For example, SWEEP_TYPE plus
        /// MEAS_TYPE gives 0x3, and a single member can be tested with a mask.
        /// </summary>
        PARAMS_EVENT_SWEEP_TYPE = 0x00000001,
        PARAMS_EVENT_MEAS_TYPE = 0x00000002,
        PARAMS_EVENT_MEAS_PARAM = 0x00000004,
        PARAMS_EVENT_SEARCH_TYPE = 0x00000008,
        PARAMS_EVENT_TRACE_PARAM = 0x00000010,
        PARAMS_EVENT_ANALYSIS_TYPE = 0x00000020,
        PARAMS_EVENT_THRESHOLD_PARAM = 0x00000040,
        PARAMS_EVENT_NDB_LOSS_PARAM = 0x00000080,
        PARAMS_EVENT_SMSR_PARAM = 0x00000100,
        PARAMS_EVENT_ENVELOPE_PARAM = 0x00000200,
        PARAMS_EVENT_RMS_PARAM = 0x00000400,
        PARAMS_EVENT_SPECTRUM_PARAM = 0x00000800,
        PARAMS_EVENT_APPLICATION_TYPE = 0x00001000,
        PARAMS_EVENT_DFB_LD_PARAM = 0x00002000,
        PARAMS_EVENT_FP_LD_PARAM = 0x00004000,
        PARAMS_EVENT_LED_PARAM = 0x00008000,
        PARAMS_EVENT_PMD_PARAM = 0x00010000,
        PARAMS_EVENT_OPT_AMP_PARAM = 0x00020000,
        PARAMS_EVENT_WDM_PARAM = 0x00040000,
        PARAMS_EVENT_LD_PARAM = 0x00080000,
        PARAMS_EVENT_GRAPH_PARAM = 0x00100000,
        PARAMS_EVENT_OPT_AMP_MULTI_PARAM = 0x00200000,
        PARAMS_EVENT_WDM_FLT_PARAM = 0x00400000
    };
    [Flags]
    public enum OSA_ErrorCode : int
    {
        /// <summary>
        /// Members are numbered sequentially from 0, so the numeric value is not the number in the
        /// name. For example, Error_0049 is 15 and Error_0100 is 20.
        /// </summary>
        Error_0000 = 0,
        Error_0001,
        Error_0002,
        Error_0003,
        Error_0004,
        Error_0005,
        Error_0006,
        Error_0007,
        Error_0008,
        Error_0009,
        Error_0010,
        Error_0011,
        Error_0012,
        Error_0013,
        Error_0014,
        Error_0049,
        Error_0051,
        Error_0052,
        Error_0053,
        Error_0054,
        Error_0100,
        Error_0101,
        Error_0102,
        Error_0110,
        Error_0111,
        Error_0112,
        Error_0113,
        Error_0114,
        Error_0115,
        Error_0116,
        Error_0200,
        Error_0201,
        Error_0202,
        Error_0210,
        Error_0211,
        Error_0212,
        Error_0213,
        Error_0214,
        Error_0215,
        Error_0216,
        Error_0217,
        Error_0218,
        Error_0220,
        Error_0221,
        Error_0222,
        Error_0223,
        Error_0224,
        Error_0225,
        Error_0226,
        Error_0227,
        Error_0228,
        Error_0230,
        Error_0231,
        Error_0232,
        Error_0233,
        Error_0234,
        Error_0235,
        Error_0236,
        Error_0237,
        Error_0238,
        Error_0239,
        Error_0240,
        Error_0241,
        Error_0242,
        Error_0243,
        Error_0244,
        Error_0245,
        Error_0246,
        Error_0247,
        Error_0248,
        Error_0249,
        Error_0251,
        Error_0252,
        Error_0253,
        Error_0300,
        Error_0301,
        Error_0302,
        Error_0303,
        Error_0304,
        Error_0305,
        Error_0306,
        Error_0307,
        Error_0308,
        Error_0309,
        Error_0310,
        Error_0311,
        Error_0312,
        Error_0313,
        Error_0314,
        Error_0315,
        Error_0400,
        Error_0401,
        Error_0402,
        Error_0403,
        Error_0404,
        Error_0405,
        Error_0406,
        Error_1001,
        Error_1002,
        Error_1003,
        Error_1004,
        Error_1101,
        Error_1102,
        Error_1103,
        Error_1104,
        Error_1105,
        Error_1106,
        Error_2001,
        Error_2002,
        Error_2003,
        Error_2004,
        Error_2005,
        Error_2006,
        Error_2007,
        Error_2008,
        Error_Dev,
        /// <summary>
        /// Follows the 116 members from Error_0000 to Error_Dev, so Count equals 116 and can be
        /// used as a table length. Adding a code before it increases Count.
        /// </summary>
        Count
    };
    [Flags]
    public enum OSA_MEAS_NOTICE_DETAIL_CALC : int
    {
        /// <summary>
        /// Single bits with gaps between them. END_STATUS is 0x10000, which is 65536.
        /// </summary>
        MEAS_NOTICE_CALC_SEARCH = 0x0001,
        MEAS_NOTICE_CALC_ANAL = 0x0002,
        MEAS_NOTICE_CALC_TEST = 0x0004,
        MEAS_NOTICE_CALC_PEAK = 0x0008,
        MEAS_NOTICE_CALC_SEARCH_PP = 0x0010,
        MEAS_NOTICE_CALC_AUTO_MEAS = 0x0100,
        MEAS_NOTICE_CALC_SWEEP_EXPIRE = 0x1000,
        MEAS_NOTICE_CALC_END_STATUS = 0x10000
    };
    [Flags]
    public enum OSA_MEAS_NOTICE_DETAIL_TRACE : int
    {
        /// <summary>
        /// START, UPDATE and END take the low bits, while ERROR_SIZE0 takes bit 8 (0x100).
        /// </summary>
        MEAS_NOTICE_TRACE_DETAIL_START = 0x0001,
        MEAS_NOTICE_TRACE_DETAIL_UPDATE = 0x0002,
        MEAS_NOTICE_TRACE_DETAIL_END = 0x0004,
        MEAS_NOTICE_TRACE_DETAIL_ERROR_STOP = 0x0008,
        MEAS_NOTICE_TRACE_DETAIL_ERROR_SIZE0 = 0x0100
    };
    [Flags]
    public enum OSA_MEAS_NOTICE_KIND : int
    {
        /// <summary>
        /// Numbered sequentially: TRACE is 0, CALC is 1 and PWR_MONI is 2.
        /// </summary>
        MEAS_NOTICE_TRACE = 0,
        MEAS_NOTICE_CALC,
        MEAS_NOTICE_PWR_MONI
    };
    public enum OSA_POINTS_SELECT : int
    {
        /// <summary>
        /// This is an index, not the point count: POINTS_1001PT is 4 and POINTS_50001PT is 8.
        /// </summary>
        POINTS_51PT = 0,
        POINTS_101PT,
        POINTS_251PT,
        POINTS_501PT,
        POINTS_1001PT,
        POINTS_2001PT,
        POINTS_5001PT,
        POINTS_10001PT,
        POINTS_50001PT
    };
    public enum OSA_RANGE_SELECT : int
    {
        /// <summary>
        /// An index into the ranges in this order, from RANGE_632P8 = 0 up to RANGE_1550 = 3.
        /// </summary>
        RANGE_632P8 = 0,
        RANGE_850,
        RANGE_1300,
        RANGE_1550 
    };
    public enum OSA_RES_SELECT : int
    {
        /// <summary>
        /// An index ordered from the widest to the narrowest resolution. The value is a position,
        /// not the width in nm.
        /// </summary>
        RES_1P00NM = 0,
        RES_0P50NM,
        RES_0P20NM,
        RES_0P10NM,
        RES_0P07NM,//0x04
        RES_0P05NM,
        RES_0P03NM
    };
    [Flags]
    public enum OSA_SET_PARAMS_EVENT : int
    {
        /// <summary>
        /// One bit per parameter. 0x2000 and the bits from 0x40000 to 0x800000 are not assigned, so
        /// they are free for new members.
        /// </summary>
        PARAMS_EVENT_WAVE = 0x00000001,
        PARAMS_EVENT_ATT = 0x00000002,
        PARAMS_EVENT_RES = 0x00000004,
        PARAMS_EVENT_VBW = 0x00000008,
        PARAMS_EVENT_POINT_AVERAGE = 0x00000010,
        PARAMS_EVENT_SWEEP_AVERAGE = 0x00000020,
        PARAMS_EVENT_POINTS = 0x00000040,
        PARAMS_EVENT_SMOOTH = 0x00000080,
        PARAMS_EVENT_DYNAMIC_RANGE = 0x00000100,
        PARAMS_EVENT_EXT_TRIG_DELAY_MODE = 0x00000200,
        PARAMS_EVENT_EXT_TRIG_DELAY_TIME = 0x00000400,
        PARAMS_EVENT_PWR_MONI = 0x00000800,
        PARAMS_EVENT_PWR_WAVE_RANGE = 0x00001000,
        PARAMS_EVENT_PWR_ATT = 0x00004000,
        PARAMS_EVENT_PULSE_METHOD = 0x00008000,
        PARAMS_EVENT_AIR_VACUUM = 0x00010000,
        PARAMS_EVENT_AUTOALIGNWITHCAL = 0x00020000,
        PARAMS_EVENT_CALIB_TYPE = 0x01000000,
        PARAMS_EVENT_WL_OFFSET = 0x02000000,
        PARAMS_EVENT_LEVEL_OFFSET = 0x04000000,
        PARAMS_EVENT_AUTO_SETTING = 0x08000000,
        PARAMS_EVENT_EXT_WL = 0x10000000,
        PARAMS_EVENT_SLD_LIGHT = 0x20000000,
        PARAMS_EVENT_MULTI_MODE = 0x40000000,
        /// <summary>
        /// 0x80000000 does not fit in a positive int, so unchecked wraps it to int.MinValue. The
        /// mask is negative, and a combined mask that includes it is negative too.
        /// </summary>
        PARAMS_EVENT_AUTO_OFFSET = unchecked((int)0x80000000)
    };
    public enum OSA_SMOOTH_SELECT : int
    {
        /// <summary>
        /// SMOOTH_OFF is 0 and each later index names a window that is two points wider, up to
        /// SMOOTH_11PT = 5.
        /// </summary>
        SMOOTH_OFF = 0,
        SMOOTH_3PT,
        SMOOTH_5PT,
        SMOOTH_7PT,
        SMOOTH_9PT,
        SMOOTH_11PT
    };
    [Flags]
    public enum OSA_SNR_TYPE_SELECT : int
    {
        /// <summary>
        /// Numbered sequentially as 0, 1 and 2.
        /// </summary>
        L = 0,
        R,
        A
    };
    public enum OSA_TEST_TYPE_SELECT : int
    {
        /// <summary>
        /// Index 0 means no test; the test kinds follow at 1 through 8.
        /// </summary>
        TEST_OFF = 0,
        TEST_DFB_LD,
        TEST_FP_LD,
        TEST_LED,
        TEST_PMD,
        TEST_OPT_AMP,
        TEST_WDM,
        TEST_LD,
        TEST_OPT_AMP_MLT
    };
    public enum OSA_VBW_SELECT : int
    {
        /// <summary>
        /// These are not sorted by bandwidth. VBW_2KHZ (6) and VBW_200HZ (7) come after VBW_10HZ
        /// (5), so comparing the numbers does not order the bandwidths.
        /// </summary>
        VBW_1MHZ = 0,
        VBW_100KHZ,
        VBW_10KHZ,
        VBW_1KHZ,
        VBW_100HZ,
        VBW_10HZ,
        VBW_2KHZ,
        VBW_200HZ
    };
    [Flags]
    public enum OnOffSwitch : int
    {
        /// <summary>
        /// As with the attenuator selection, On is 0 and Off is 1, so an unset value reads as on.
        /// </summary>
        SwOn = 0,
        SwOff = 1
    };
    [Flags]
    public enum OptStat : int
    {
        /// <summary>
        /// Sequential codes from 0 to 6 rather than separate bits, so they are matched by equality.
        /// </summary>
        WlCal = 0x0000,
        ResCal = 0x0001,
        AutoAlign = 0x0002,
        AutoCal = 0x0003,
        ZeroCal = 0x0004,
        VideoOffset = 0x0005,
        RefreshSweepCal = 0x0006
    };
    [Flags]
    public enum OutInList : int
    {
        /// <summary>
        /// ZoomOut is 0, the default, and ZoomIn is 1.
        /// </summary>
        ZoomOut = 0,
        ZoomIn = 1
    };
    #endregion
}
