// Small defines of the configuration document that no file of the first commit holds: the
// namespaces its using lines name, the index tables (PARAMNO, DataDefineC, ConfigParamId, ParamId)
// and the small enums its files use.
using ConfigLib;

namespace ConfigMainModule { }
namespace ConfigXmlClass { }
namespace ClassLibrary.LogInformation { }
namespace DCntlLibraryCs { }
namespace DataConst { }
namespace AppMainPlatform.HcsV2.Cpu { }

namespace ClassLibrary
{
    /// <summary>Values of the on/off document parameters.</summary>
    public static class DataLibConst
    {
        public const long FUNCTION_OFF = 0;
    }
}

namespace AppMainPlatform
{
    /// <summary>Results of the ConfigInterface commands sent to AppMgr (0 = done).</summary>
    public enum CmdStatus
    {
        COM_COMMON_OK = 0,
        COM_STATUS_ALREADYUNLOADED = 3,
    }

    /// <summary>Document parameter indexes used by the remote configuration commands.</summary>
    public enum ParamId
    {
        Param_Usb_Remote_Fix = ParamDef.IDP_NUM_INTEGER_USB_REMOTE,
        Param_Usb_Storage_Fix = ParamDef.IDP_NUM_INTEGER_USB_STORAGE,
        Param_Usb_Remote_Terminator = ParamDef.IDP_LIST_TERMINATOR,
        Param_FileScreenRevFix = ParamDef.IDP_NUM_INTEGER_COLOR_NORMAL,
        Param_FileScreenRevVar = ParamDef.IDP_NUM_INTEGER_COLOR_REVERS,
        Param_InfoSoundFix = ParamDef.IDP_NUM_INTEGER_SOUND_ON,
        Param_InfoSoundVar = ParamDef.IDP_NUM_INTEGER_SOUND_OFF,
        Param_FreqrefVarFix = ParamDef.IDP_NUM_REFERENCE_SIGNAL_AUTO,
        Param_FreqrefVarChange = ParamDef.IDP_NUM_REFERENCE_SIGNAL_INT,
        Param_ExtRefFreqVarChange = ParamDef.IDP_NUM_EXTERNAL_REFERENCE_FREQUENCY_10MHz,
        Param_ExtRefFreqVarFix = ParamDef.IDP_NUM_EXTERNAL_REFERENCE_FREQUENCY_13MHz,
    }
}

namespace ConfigDoc
{
    /// <summary>One point of the correction table: frequency X in Hz, level Y in 1/1000 dB.</summary>
    public class CorrectionData
    {
        public long X;
        public int Y;

        public void Initialize()
        {
            X = 0;
            Y = 0;
        }
    }

    /// <summary>Sender and receiver names of the commands the configuration sends to AppMgr.</summary>
    public static class ConfigProcParam
    {
        public const string nCallApp = "CONFIG";
        public const string nCallProc = "MGR";
    }

    /// <summary>IDs of the data the document pushes to the view (the DcntId of the request).</summary>
    public enum ConfigAppCmdId
    {
        ProductInfo = DcntId.APP_CMD_ID_PRODUCTINFO_DCL,
        SoftwareLicense = DcntId.APP_CMD_ID_SOFTWARELICENSE_GET_DCL,
        SgWaveLicense = DcntId.APP_CMD_ID_SGWAVELICENSE_GET_DCL,
        SaSetupApplicationGet = DcntId.APP_CMD_ID_SASETUPXML_APPLICATION_GET_XML,
        LicenseCertificationInfoGet = DcntId.APP_CMD_ID_LICENSE_CI_GET_XML,
        OpenScreenIf = DcntId.APP_CMD_ID_EXE_SCREEN_OPEN,
        CloseScreenIf = DcntId.APP_CMD_ID_EXE_SCREEN_CLOSE,
    }

    /// <summary>Offset of the accessory menu parameters in the document parameter array.</summary>
    public static class ParamCommon
    {
        public const long ACC_PARAM_OFFSET = 198;
    }

    /// <summary>Software option numbers the configuration checks.</summary>
    public enum eOPTION : uint
    {
        MX269000Ax = 0,
    }

    /// <summary>Indexes of the document parameters (AppParam), from the "Addr = N" comments.</summary>
    public enum PARAMNO
    {
        PORT_NO_TMC = 100, SCPI_PORT_NO = 101, USE_TELNET = 102, USE_HEADER = 103,
        REMOTE_TERMINATOR = 104, REMOTE_LANGUAGE = 105, ERR_BEEP_MODE = 106, CONFIG_RESET = 107,
        LCD_DISPLAY = 108, CPL_CHECK = 109, OVERWRITE = 110, PRESET_BOOT = 111, PRESET_RESET = 112,
        NETWORK_ON_POWER = 113, IBVerify = 114, IBVERIFYTIME = 115, OPCBIT15 = 116,
        ERRQUEUE_880_819 = 117, SELECT_DEVICE = 118, PROGRESS = 119, PROGRESS2 = 120,
        INST_SELECT_DEVICE = 121, TXT_FILENAME = 123, CMD_LOAD = 124, CMD_UNLOAD = 125,
        CMD_TRM = 126, CMD_DELM = 127, CMD_USBCNCT = 128, CMD_SOUND = 129, CMD_COLOR = 130,
        CMD_MVRCDAT = 132, CMD_CPRCDAT = 133, CMD_MVCOPYDAT = 134, CMD_CPCOPYDAT = 135,
        CMD_MVTRCEDAT = 136, CMD_CPTRCEDAT = 137, CMD_MVDGTZDAT = 138, CMD_CPDGTZDAT = 139,
        CMD_MVCORRDAT = 140, CMD_CPCORRDAT = 141, CMD_MVSYSINFO = 142, CMD_CPSYSINFO = 143,
        CMD_SYSINFO = 144, CMD_TMCNT = 145, CMD_OPTINFO = 146, CMD_SOFTVER = 147, CMD_FPGAVER = 148,
        CMD_HARDREV = 149, CMD_ERROR = 150, CMD_SWKEYINST = 151, CMD_SWKEYDEL = 152,
        CMD_SWKEYNAME = 153, CMD_SWKEYNUM = 154, CMD_WVKEYINST = 155, CMD_WVKEYDEL = 156,
        CMD_WVKEYNAME = 157, CMD_WVKEYNUM = 158, CMD_WVKEYVER = 159, CMD_MAINTE = 160,
        CMD_PTYPE = 161, CMD_PMODEL = 162, CMD_SERNUM = 163, CMD_MCTIME = 164, CMD_MCAT = 165,
        CMD_MCOPT = 166, CMD_OPTSW = 167, CMD_OPT = 168, CMD_USBVDID = 169, CMD_USBPDID = 170,
        CMD_USBSERNUM = 171, CMD_MINSTAPPLIC = 172, CMD_MINSTWAVLIC = 173, CMD_MCSWOPTSW = 174,
        CMD_MCSWOPTINF = 175, REF_SIGNAL = 194, RBW_FILTER = 195, EXT_REF_FREQ = 196,
        EXT_REF_AMP = 197,
    }

    /// <summary>The same document parameter indexes, under the names CommonClass uses.</summary>
    public enum ConfigParamId
    {
        GpibAllocationValue = ParamDef.IDP_NUM_INTEGER_GPIBADDRESS,
        SocketServerValue = ParamDef.IDP_NUM_INTEGER_PORTNUMBER,
        Usb = ParamDef.IDP_NUM_INTEGER_USB_REMOTE,
        UsbStorage = ParamDef.IDP_NUM_INTEGER_USB_STORAGE,
        LanTerminator = ParamDef.IDP_LIST_TERMINATOR,
        RmtLangMode = ParamDef.IDP_LIST_RMT_LANG_MODE,
        ScreenCapFileTypeBmp = ParamDef.IDP_NUM_INTEGER_FILETYPE_BMP,
        ScreenCapFileTypePng = ParamDef.IDP_NUM_INTEGER_FILETYPE_PNG,
        ScreenCapColorNormal = ParamDef.IDP_NUM_INTEGER_COLOR_NORMAL,
        ScreenCapColorReverse = ParamDef.IDP_NUM_INTEGER_COLOR_REVERS,
        FileNamingRuleNum = ParamDef.IDP_NUM_INTEGER_FILENAME_DATE,
        FileNamingRuleArb = ParamDef.IDP_NUM_INTEGER_FILENAME_ARBIT,
        FileUsbStorage = ParamDef.IDP_NUM_INTEGER_COPYSETUP_USB,
        FileStorage = ParamDef.IDP_NUM_INTEGER_COPYSETUP_HDD,
        FileInfoClassif = ParamDef.IDP_NUM_INTEGER_ADD_SYSTEM,
        FileMaxValue = ParamDef.IDP_NUM_INTEGER_FILE_MAX,
        Sound = ParamDef.IDP_NUM_INTEGER_SOUND_ON,
        SoundOff = ParamDef.IDP_NUM_INTEGER_SOUND_OFF,
        RightofReferenceAvailable = ParamDef.IDP_NUM_REFERENCE_SIGNAL_AUTO,
        RightofReferenceNotUsed = ParamDef.IDP_NUM_REFERENCE_SIGNAL_INT,
        ExternalFrequencyPulseOutOn = ParamDef.IDP_NUM_EXTERNAL_REFERENCE_FREQUENCY_10MHz,
        ExternalFrequencyPulseOutOff = ParamDef.IDP_NUM_EXTERNAL_REFERENCE_FREQUENCY_13MHz,
        DoubleLight = ParamDef.IDP_NUM_REFERENCE_SIGNAL_INT,
    }

    /// <summary>Items of :SYSTem:INFormation:CATalog|CALTime|MODel|RTIMe|SERial|TYPE|SWITch?.</summary>
    public enum SysInfCmdType : uint
    {
        KindSystem = SysInfoType.ALL,
        KindUser = SysInfoType.CALTIME,
        KindApex = SysInfoType.MODEL,
        KindExt = SysInfoType.RUNTIME,
        KindLpt = SysInfoType.SERIAL,
        KindLast = SysInfoType.TYPE,
        KindFunc = SysInfoType.SWITCH,
    }

    /// <summary>Parameter lists of the ConfigRemote command table.</summary>
    public enum RemoteIOFormat { NORMAL, REVERSE }
    public enum RemoteDelimiter { LF, CRLF, NONE }
    public enum RemoteCommandKind { LF, CRLF, NONE }
    public enum OnOff { OFF, ON }
    public enum ErrLogTarget { ERRLOGTARGET_ALL, ERRLOGTARGET_DSPTYPE, ERRLOGTARGET_DSPMODEL, ERRLOGTARGET_SERIAL }
    public enum CtrlTarget { REMOTE, STORAGE }

    /// <summary>
    /// Message IDs the document handles: the internal commands are the ConfigLib.DcntId numbers
    /// (sent by the view and by AppConfigMain), the remote commands the ConfigLib.ParamDef numbers
    /// of the ConfigRemote table.
    /// </summary>
    public static class DataDefineC
    {
        // Internal commands (DcntId)
        public const long RMCS_MAINTENANCE_Product = (long)DcntId.APP_CMD_ID_PRODUCTINFO_DCL;
        public const long RMCS_XML_APPLINFO_SET = (long)DcntId.APP_CMD_ID_APPLICATIONINFO_SET_XML;
        public const long RMCS_OPT_APPLICATTION_LOAD = (long)DcntId.APP_CMD_ID_APPLICATIONINFO_SENDLOAD_MGR;
        public const long RMCS_OPT_APPLICATTION_UNLOAD = (long)DcntId.APP_CMD_ID_APPLICATIONINFO_SENDUNLOAD_MGR;
        public const long RMCS_SOFT_LICENS_GET = (long)DcntId.APP_CMD_ID_SOFTWARELICENSE_GET_DCL;
        public const long RMCS_SOFT_LICENS_SET = (long)DcntId.APP_CMD_ID_SOFTWARELICENSE_SET_DCL;
        public const long RMCS_SOFT_LICENS_DEL = (long)DcntId.APP_CMD_ID_SOFTWARELICENSE_DEL_DCL;
        public const long RMCS_SWAV_LICENS_GET = (long)DcntId.APP_CMD_ID_SGWAVELICENSE_GET_DCL;
        public const long RMCS_SWAV_LICENS_SET = (long)DcntId.APP_CMD_ID_SGWAVELICENSE_SET_DCL;
        public const long RMCS_SWAV_LICENS_DEL = (long)DcntId.APP_CMD_ID_SGWAVELICENSE_DEL_DCL;
        public const long RMCS_SOFT_OPT_LICENS_SET = (long)DcntId.APP_CMD_ID_SOFTOPTIONLICENSE_SET_DCL;
        public const long RMCS_SOFT_OPT_LICENS_DEL = (long)DcntId.APP_CMD_ID_SOFTOPTIONLICENSE_DEL_DCL;
        public const long RMCS_HARD_OPT_LICENS_SET = (long)DcntId.APP_CMD_ID_HARDOPTIONLICENSE_SET_DCL;
        public const long RMCS_HARD_OPT_LICENS_DEL = (long)DcntId.APP_CMD_ID_HARDOPTIONLICENSE_DEL_DCL;
        public const long RMCS_FLASH_WRITE_ALL = (long)DcntId.APP_CMD_ID_FLASHROM_WRITE_ALL_DCL;
        public const long RMCS_BOOT_STOP_ENABLE_SET = (long)DcntId.APP_CMD_ID_BOOTLOADER_STOPPROCESS_STOPREQUEST_SET_XML;
        public const long RMCS_BOOT_STOP_PROCESS_SET = (long)DcntId.APP_CMD_ID_BOOTLOADER_STOPPROCESS_COMMANDLINE_SET_XML;
        public const long RMCS_SETUP_APP_XML_GET = (long)DcntId.APP_CMD_ID_SASETUPXML_APPLICATION_GET_XML;
        public const long RMCS_SOFT_LICENS_XML_GET = (long)DcntId.APP_CMD_ID_LICENSE_CI_GET_XML;
        public const long RMCS_AE_START = (long)DcntId.APP_CMD_ID_LASTPARAM_XML_SET_PARAMETER;
        public const long RMCS_AE_FIN = (long)DcntId.APP_CMD_ID_SYSTEMINFO_XML_WRITE;
        public const long RMCS_AE_READLASTXML = (long)DcntId.APP_CMD_ID_LASTPARAM_XML_INITIALIZE_PARAMETER;
        public const long CONFIG_NOTICE_FILE_PATH_GET_END = (long)DcntId.APP_CMD_ID_USERDATA_INITIALIZE_DELETE;
        public const long RMCS_LAUNCHER_MENU_POS_NOTIFY = (long)DcntId.APP_CMD_ID_APPLICATIONINFO_MENUPOS_MGR;
        public const long AppManager_SetRemoteAddr = (long)DcntId.APP_CMD_ID_APPLICATIONINFO_SENDRREMOTEADDR_SEND;
        public const long RMCS_AE_END = (long)DcntId.APP_CMD_ID_APPLICATIONINFO_SENDSYSINIT_MGR;
        public const long RMCS_LAST_PARA_INI = (long)DcntId.APP_CMD_ID_LASTPARAMCONFIG_SET_DATALIB;
        public const long RMCS_UNINSTALL_DATA = (long)DcntId.APP_CMD_ID_EXE_UNINSTALL_SOFTWARE;
        public const long RMCS_UNINSTALL_DATA_INSTALL = (long)DcntId.APP_CMD_ID_EXE_UNINSTALL_AND_INSTALL_SOFTWARE;
        public const long RMCS_SCRN_OPT = (long)DcntId.APP_CMD_ID_EXE_SCREEN_OPEN;
        public const long RMCS_SCRN_CSE = (long)DcntId.APP_CMD_ID_EXE_SCREEN_CLOSE;
        public const long RMCS_DISP = (long)DcntId.APP_CMD_ID_EXE_DISPLAY;
        public const long RMCS_PRNT_SCRN = (long)DcntId.APP_CMD_ID_EXE_COPY_SCREEN;
        public const long RMCS_CPY_SCRN_EVT = (long)DcntId.APP_CMD_ID_EXE_COPY_SCREEN_EVENT;
        public const long RMCS_PMOD = (long)DcntId.APP_CMD_ID_EXE_PMOD;
        public const long RMCS_CNCL = (long)DcntId.APP_CMD_ID_EXE_CANCEL;
        public const long RMCS_LOAD_INI = (long)DcntId.APP_CMD_ID_EXE_LOAD_LAST_PARAMETER;
        public const long RMCS_MAINTE = (long)DcntId.APP_CMD_ID_EXE_MAINTENANCE;
        public const long CONFIG_NOTICE_TERMNATE = (long)DcntId.APP_CMD_ID_EXE_TERMINATE;
        public const long RMCS_AL = (long)DcntId.APP_CMD_ID_DEVICE_CHECK;
        public const long RMCS_DATA_SET = (long)DcntId.APP_CMD_ID_CONFIG_DATA_SETTING;
        public const long RMCS_FILE_PROTECT = (long)DcntId.APP_CMD_ID_FILE_OPERATION_PROTECT;
        public const long RMCS_FILE_MOVE = (long)DcntId.APP_CMD_ID_FILE_OPERATION_MOVE;
        public const long RMCS_FILE_COPY = (long)DcntId.APP_CMD_ID_FILE_OPERATION_COPY;
        public const long RMCS_FILE_DELETE = (long)DcntId.APP_CMD_ID_FILE_OPERATION_DELETE;
        public const long RMCS_FILE_COPY_ROOT = (long)DcntId.APP_CMD_ID_FILE_COPY;
        public const long RMCS_WARNING = (long)DcntId.APP_CMD_ID_WARNING;
        public const long RMCS_ERROR = (long)DcntId.APP_CMD_ID_ERROR;
        public const long CONFIG_NOTICE_LOADPARAM_CHECK_FROM_APPMGR = (long)DcntId.APP_CMD_ID_RCPRM_CHECK;
        public const long APPMGR_LAUNCHER_MENUBTN_ERASE = (long)DcntId.APP_CMD_ID_APPLICATIONINFO_LASTPARAM_ERASE;
        public const long CONFIG_NOTICE_CORRECTION_SAVE_FINISH = (long)DcntId.APP_CMD_ID_SAVE_CORRECTION_TABLE;
        public const long RMCS_FILE_COPY_TEMP = (long)DcntId.APP_CMD_ID_FRAMBACKUP_INITIALIZE_DELETE;

        // Remote commands (ParamDef, the IDs of the ConfigRemote table)
        public const long RMCS_APPL_LOAD = (long)ParamDef.IDP_RMTCMD_LOAD;
        public const long RMCS_APPL_UNLOAD = (long)ParamDef.IDP_RMTCMD_UNLOAD;
        public const long RMCS_DELIMTR_TERMNTR = (long)ParamDef.IDP_RMTCMD_TRM, RMCQ_DELIMTR_TERMNTR = RMCS_DELIMTR_TERMNTR;
        public const long RMCS_DELIMTR_DRCTRY = (long)ParamDef.IDP_RMTCMD_DELM, RMCQ_DELIMTR_DRCTRY = RMCS_DELIMTR_DRCTRY;
        public const long RMCS_USBSET = (long)ParamDef.IDP_RMTCMD_USBCNCT, RMCQ_USBSET = RMCS_USBSET;
        public const long RMCS_SNDSET = (long)ParamDef.IDP_RMTCMD_SOUND, RMCQ_SNDSET = RMCS_SNDSET;
        public const long RMCS_SCRNCPY = (long)ParamDef.IDP_RMTCMD_COLOR, RMCQ_SCRNCPY = RMCS_SCRNCPY;
        public const long RMCS_MOVE_RECALL = (long)ParamDef.IDP_RMTCMD_MVRCDAT;
        public const long RMCS_COPY_RECALL = (long)ParamDef.IDP_RMTCMD_CPRCDAT;
        public const long RMCS_MOVE_HARD = (long)ParamDef.IDP_RMTCMD_MVCOPYDAT;
        public const long RMCS_COPY_HARD = (long)ParamDef.IDP_RMTCMD_CPCOPYDAT;
        public const long RMCS_MOVE_TRC = (long)ParamDef.IDP_RMTCMD_MVTRCEDAT;
        public const long RMCS_COPY_TRC = (long)ParamDef.IDP_RMTCMD_CPTRCEDAT;
        public const long RMCS_MOVE_DIGT = (long)ParamDef.IDP_RMTCMD_MVDGTZDAT;
        public const long RMCS_COPY_DIGT = (long)ParamDef.IDP_RMTCMD_CPDGTZDAT;
        public const long RMCS_MOVE_CORR = (long)ParamDef.IDP_RMTCMD_MVCORRDAT;
        public const long RMCS_COPY_CORR = (long)ParamDef.IDP_RMTCMD_CPCORRDAT;
        public const long RMCS_MOVE_SYSTEM = (long)ParamDef.IDP_RMTCMD_MVSYSINFO;
        public const long RMCS_COPY_SYSTEM = (long)ParamDef.IDP_RMTCMD_CPSYSINFO;
        public const long RMCQ_SUM = (long)ParamDef.IDP_RMTCMD_SYSINFO;
        public const long RMCQ_RUNTIME = (long)ParamDef.IDP_RMTCMD_TMCNT;
        public const long RMCQ_OPT = (long)ParamDef.IDP_RMTCMD_OPTINFO;
        public const long RMCQ_VER = (long)ParamDef.IDP_RMTCMD_SOFTVER;
        public const long RMCQ_FPGAVER = (long)ParamDef.IDP_RMTCMD_FPGAVER;
        public const long RMCQ_REVA = (long)ParamDef.IDP_RMTCMD_HARDREV;
        public const long RMCS_SOFT_LICENS_INSTALL = (long)ParamDef.IDP_RMTCMD_SWKEYINST;
        public const long RMCS_SOFT_LICENS_DELETE = (long)ParamDef.IDP_RMTCMD_SWKEYDEL;
        public const long RMCQ_SOFT_LICENS_NAME = (long)ParamDef.IDP_RMTCMD_SWKEYNAME;
        public const long RMCQ_SOFT_LICENS_COUNT = (long)ParamDef.IDP_RMTCMD_SWKEYNUM;
        public const long RMCS_SWAV_LICENS_INSTALL = (long)ParamDef.IDP_RMTCMD_WVKEYINST;
        public const long RMCS_SWAV_LICENS_DELETE = (long)ParamDef.IDP_RMTCMD_WVKEYDEL;
        public const long RMCQ_SWAV_LICENS_NAME = (long)ParamDef.IDP_RMTCMD_WVKEYNAME;
        public const long RMCQ_SWAV_LICENS_COUNT = (long)ParamDef.IDP_RMTCMD_WVKEYNUM;
        public const long RMCQ_SWAV_VER = (long)ParamDef.IDP_RMTCMD_WVKEYVER;
        public const long RMCS_MAINTENANCE_MODE = (long)ParamDef.IDP_RMTCMD_MAINTE;
        public const long RMCS_TYPE = (long)ParamDef.IDP_RMTCMD_PTYPE, RMCQ_TYPE = RMCS_TYPE;
        public const long RMCS_MODEL = (long)ParamDef.IDP_RMTCMD_PMODEL, RMCQ_MODEL = RMCS_MODEL;
        public const long RMCS_SERIAL = (long)ParamDef.IDP_RMTCMD_SERNUM, RMCQ_SERIAL = RMCS_SERIAL;
        public const long RMCS_RUNTIME_MT = (long)ParamDef.IDP_RMTCMD_MCTIME, RMCQ_RUNTIME_MT = RMCS_RUNTIME_MT;
        public const long RMCS_COUNT = (long)ParamDef.IDP_RMTCMD_MCAT, RMCQ_COUNT = RMCS_COUNT;
        public const long RMCS_SISETU = (long)ParamDef.IDP_RMTCMD_MCOPT, RMCQ_SISETU = RMCS_SISETU;
        public const long RMCS_OPT_SISETU = (long)ParamDef.IDP_RMTCMD_OPTSW, RMCQ_OPT_SISETU = RMCS_OPT_SISETU;
        public const long RMCS_HARDOPT = (long)ParamDef.IDP_RMTCMD_OPT, RMCQ_HARDOPT = RMCS_HARDOPT;
        public const long RMCS_ADDRES = (long)ParamDef.IDP_RMTCMD_USBVDID, RMCQ_ADDRES = RMCS_ADDRES;
        public const long RMCS_ADDRES2 = (long)ParamDef.IDP_RMTCMD_USBPDID, RMCQ_ADDRES2 = RMCS_ADDRES2;
        public const long RMCS_ADDRES4 = (long)ParamDef.IDP_RMTCMD_USBSERNUM, RMCQ_ADDRES4 = RMCS_ADDRES4;
        public const long RMCS_SW_LICENS_INSTALL = (long)ParamDef.IDP_RMTCMD_MINSTAPPLIC;
        public const long RMCS_SWAV_LICENS_INSTALL2 = (long)ParamDef.IDP_RMTCMD_MINSTWAVLIC;
        public const long RMCS_SOFTOPT_SISETU = (long)ParamDef.IDP_RMTCMD_MCSWOPTSW, RMCQ_SOFTOPT_SISETU = RMCS_SOFTOPT_SISETU;
        public const long RMCS_SOFTOPT = (long)ParamDef.IDP_RMTCMD_MCSWOPTINF, RMCQ_SOFTOPT = RMCS_SOFTOPT;
        public const long RMCS_FILE_DELETE_XML = (long)ParamDef.IDP_RMTCMD_DELRCDAT;
        public const long RMCS_FILE_DELETE_IMAGE = (long)ParamDef.IDP_RMTCMD_DELCOPYDAT;
        public const long RMCS_FILE_DELETE_SNAP_MESR = (long)ParamDef.IDP_RMTCMD_DELCORRDAT;
        public const long RMCS_FILE_DELETE_CSV = (long)ParamDef.IDP_RMTCMD_DELTRCEDAT;
        public const long RMCS_FILE_DELETE_SNAP_MODUL = (long)ParamDef.IDP_RMTCMD_DELDGTZDAT;
        public const long RMCS_FILE_DELETE_TEMP = (long)ParamDef.IDP_RMTCMD_DELSYSINFO;
        public const long RMCS_FILE_PROTECT_XML = (long)ParamDef.IDP_RMTCMD_PRTRCDAT, RMCQ_FILE_PROTECT_XML = RMCS_FILE_PROTECT_XML;
        public const long RMCS_FILE_PROTECT_IMAGE = (long)ParamDef.IDP_RMTCMD_PRTCOPYDAT, RMCQ_FILE_PROTECT_IMAGE = RMCS_FILE_PROTECT_IMAGE;
        public const long RMCS_FILE_PROTECT_SNAP_MESR = (long)ParamDef.IDP_RMTCMD_PRTCORRDAT, RMCQ_FILE_PROTECT_SNAP_MESR = RMCS_FILE_PROTECT_SNAP_MESR;
        public const long RMCS_FILE_PROTECT_CSV = (long)ParamDef.IDP_RMTCMD_PRTTRCEDAT, RMCQ_FILE_PROTECT_CSV = RMCS_FILE_PROTECT_CSV;
        public const long RMCS_FILE_PROTECT_SNAP_MODUL = (long)ParamDef.IDP_RMTCMD_PRTDGTZDAT, RMCQ_FILE_PROTECT_SNAP_MODUL = RMCS_FILE_PROTECT_SNAP_MODUL;
        public const long RMCS_FILE_PROTECT_TEMP = (long)ParamDef.IDP_RMTCMD_PRTSYSINFO, RMCQ_FILE_PROTECT_TEMP = RMCS_FILE_PROTECT_TEMP;
        public const long RMCQ_FILE_MOVE_XML = (long)ParamDef.IDP_RMTCMD_LISTRCDAT;
        public const long RMCQ_FILE_MOVE_IMAGE = (long)ParamDef.IDP_RMTCMD_LISTCOPYDAT;
        public const long RMCQ_FILE_MOVE_SNAP_MESR = (long)ParamDef.IDP_RMTCMD_LISTCORRDAT;
        public const long RMCQ_FILE_MOVE_CSV = (long)ParamDef.IDP_RMTCMD_LISTTRCEDAT;
        public const long RMCQ_FILE_MOVE_SNAP_MODUL = (long)ParamDef.IDP_RMTCMD_LISTDGTZDAT;
        public const long RMCQ_FILE_MOVE_TEMP = (long)ParamDef.IDP_RMTCMD_LISTSYSINFO;
        public const long RMCS_FREQREFOFFSET = (long)ParamDef.IDP_RMTCMD_FREQREF, RMCQ_FREQREFOFFSET = RMCS_FREQREFOFFSET;
        public const long RMCQ_VERSION1_SAPP = (long)ParamDef.IDP_RMTCMD_SYST_APPL_VERS;
        public const long RMCQ_VERSION2_SAPP = (long)ParamDef.IDP_RMTCMD_SYST_APPL_VERS_CAT;
        public const long RMCQ_VERSION3_FPGA = (long)ParamDef.IDP_RMTCMD_SYST_FPGA_VERS;
        public const long RMCQ_VERSION4_FPGA = (long)ParamDef.IDP_RMTCMD_SYST_FPGA_VERS_CAT;
        public const long RMCQ_VERSION5 = (long)ParamDef.IDP_RMTCMD_SYST_HARD_OPT_CAT;
        public const long RMCQ_VERSION6 = (long)ParamDef.IDP_RMTCMD_SYST_SOFT_OPT_CAT;
        public const long RMCQ_VERSION7_HARD = (long)ParamDef.IDP_RMTCMD_SYST_HARD_REV;
        public const long RMCQ_VERSION8_HARD = (long)ParamDef.IDP_RMTCMD_SYST_HARD_REV_CAT;
        public const long RMCQ_TAB_SYS = (long)ParamDef.IDP_RMTCMD_SYST_INF;
        public const long RMCQ_TAB_USER = (long)ParamDef.IDP_RMTCMD_SYST_INF_CALT;
        public const long RMCQ_TAB_APEX = (long)ParamDef.IDP_RMTCMD_SYST_INF_MOD;
        public const long RMCQ_TAB_EXT = (long)ParamDef.IDP_RMTCMD_SYST_INF_RTIM;
        public const long RMCQ_TAB_LPT = (long)ParamDef.IDP_RMTCMD_SYST_INF_SER;
        public const long RMCQ_TAB_LAST = (long)ParamDef.IDP_RMTCMD_SYST_INF_TYPE;
        public const long RMCQ_TAB_FUNC = (long)ParamDef.IDP_RMTCMD_SYST_INF_SWIT;
        public const long RMCQ_THERMALSENSOR_RF = (long)ParamDef.IDP_RMTCMD_SYST_TEMP_RF;
        public const long RMCS_Ext_Ref_Freq = (long)ParamDef.IDP_RMTCMD_EXT_REF_FREQ, RMCQ_EXTREF = RMCS_Ext_Ref_Freq;
        public const long RMCQ_CORRECTION = (long)ParamDef.IDP_RMTCMD_CORR_MAKE;
        public const long MMEMoryLoadCORRection = (long)ParamDef.IDP_RMTCMD_CORR_CLEAR;
        public const long MMEMorySTORe = (long)ParamDef.IDP_RMTCMD_CORR_SAVE;
        public const long MMEM_LOAD = (long)ParamDef.IDP_RMTCMD_CORR_LOAD;
        public const long TEST_FILE_DELETE = (long)ParamDef.IDP_RMTCMD_DEL;
        public const long RMCQ_File_STATUS = (long)ParamDef.IDP_RMTCMD_CATALOG;

        /// <summary>Index of the remote language parameter in the document parameter array.</summary>
        public const long CONFIG_AP_COM_REMOTE_LANG = (long)ParamDef.IDP_LIST_RMT_LANG_MODE;
    }
}

namespace ConfigDoc
{
    /// <summary>Display states of BaseDocument.OnChangeDisplay (Platform.DisplayStatus).</summary>
    public enum DisplayStatus { Off = 0, On = 1 }

    /// <summary>
    /// IDs of SYS_LOAD_PARAM: 0 is the recall at boot, 1 a recall of a file (AppMgr RcPrm), so
    /// the preset load has its own number.
    /// </summary>
    public enum LoadParameterID { Preset = 2 }
}
