/*
 * Declares the configuration library's shared constants as enums only, with no methods or state.
 * They cover error and message ids, LCD lock states, Win32 SetErrorMode bits, on/off and
 * terminator list positions, remote language modes, parameter ids and system information kinds.
 * Most sets use implicit numbering from zero, so an entry's value is its position in the
 * declaration, and inserting or reordering entries shifts every later value. ErrorCodeId_Config
 * pairs one run of distinct entries with many alias names that reuse those values, so differently
 * named conditions land on the same entry. ParamDef instead numbers each id explicitly in one
 * contiguous block.
 */
using System;

using System.Xml.Serialization;


using LogWrapper;



namespace ConfigLib {
    /// <summary>
    /// Entries from IllegalErr through InstallRebooting take implicit values 0, 1, 2 and so on in
    /// declaration order. Count therefore equals the number of those entries and sits one past the
    /// last, and Dummy repeats that table size. Every alias after Count names an entry rather than
    /// a number, so it follows its target if the list moves. Because an alias and its target share
    /// one value, a switch cannot use both as separate case labels; the compiler rejects duplicate
    /// case values. An uninitialized field of this type holds 0, which is IllegalErr.
    /// </summary>
    [Flags]
    public enum ErrorCodeId_Config {
        /// <summary>
        /// IllegalErr is 0, and each following line adds one: FROMWriteErr is 3, NoSetOption is 22,
        /// NoInstInfoFileErr is 29, CheckedFileMove is 45 and OptionInfoMemAccessError is 60. The
        /// number in names such as ERROR_CODE_045, den_ErrCode22, ID_029_HardOpt_XmlFail_ReadItem
        /// and ErrorCode_60 matches these positions only while the order above is kept. Inserting
        /// an entry anywhere before Count shifts every later value by one. Any value stored or
        /// compared as a plain number would then point at a different entry.
        /// </summary>
        IllegalErr
        , SystemErr
        , FROMReadErr
        , FROMWriteErr
        , MemAccessErr
        , ServiceLayerErr
        , MsgSendError
        , CreateVersionXmlFileFail
        , XmlAccessErr
        , InLoading
        , RangeError
        , EthernetPortOut
        , GPIBAddressOut
        , DataNotFoundError
        , DiskFull
        , NoMediaError
        , MediaProtected
        , NoFile
        , ReadWriteError
        , NoFormatted
        , DiffModel
        , NoOption
        , NoSetOption
        , Undefined
        , DevNotFoundErr
        , DecryptionErr
        , ParamErr
        , AppNotFoundErr
        , ReadOnlyErr
        , NoInstInfoFileErr
        , NoLiceInfoFileErr
        , BrokenLiceInfoFileErr
        , NoLiceAppErr
        , AppRegstErr
        , NoAppRegstErr
        , FunctionFullErr
        , OptionRegstErr
        , MechaSwRegstErr
        , FolderMakeErr
        , FolderNumErr
        , FileNumLimtErr
        , MakeCopyScreenErr
        , AppSoftwareRegisted
        , HardOptionIllegal
        , WaitReactivated
        , CheckedFileMove
        , CheckedFileCopy
        , AppSwtXmlAccessError
        , AppSwtXmlFormatError
        , AppIllegalOpAndShutdown
        , AppSoftwareNotFound
        , XmlAccessErrorBoardRev
        , ComDataMemReadError
        , ComEthenetNotAble
        , DeviceNotFound
        , FolderNotFound
        , FileListFailed
        , InstallExeNotFound
        , InstallFileCopyFail
        , SoftLicenseMemAccessError
        , OptionInfoMemAccessError
        , SoftLicenseViewReadError
        , SgLicenseReadError
        , SoftwareVersionAccessError
        , SoftwareVersionXSLAccessError
        , SystemViewAccessError
        , RenewListSoftLicenseAccessError
        , SoftLicenseUninstalled
        , SgWaveformUninstalled
        , ApplicationUninstalled
        , FolderNotSelected
        , FpgaVersionXmlAccessError
        , FileProtectedCannotCopy
        , FileProtectedCannotMove
        , FileNotFound
        , FileFolderMoveCopyFail
        , AdditionFileFail
        , FileFolderDeleteFail
        , FileProtectChangeFail
        , FileProtectDeleteFail
        , MemoryReadErrorExePmod
        , MemoryReadErrorLastParam
        , MemoryWriteErrorExePmod
        , MemoryWriteErrorLastParam
        , ServiceLayerErrorExeDisplay
        , SystemErrorConfigAppCmdScreenClose
        , SystemErrorConfigAppCmdScreenOpen
        , SystemErrorConfigAppmgrSendNotify
        , SystemErrorConfigParameterSet
        , FileExtError
        , FileNotSelect
        , MoveDeviceNotFound
        , DestinationProtected
        , XMLErrorLastParamConfig
        , XMLErrorSaveRecall
        , SystemInfoPreservationFail
        , AppLoadErr
        , InsufficientData
        , InvalidStringData
        , InvalidNumericData
        , SystemResetMsg
        , SystemResetNow
        , FileFolderCannotDeleted
        , FolderSameName
        , ApplicationNotSet
        , AddInNoChange
        , RefSignalInternal
        , HardwareVersionAccessError
        , InvalidInAutoMeasure
        , InvalidInCalibration
        , AdditionFileWarning
        , AdditionFolderWarning
        , SelectSoftwareLicenseWarning
        , SelectSgWaveformLicenseWarning
        , SelectApplicationWarning
        , InstallWarning
        , UninstallWarning
        , UnloadApplicationWarning
        , UninstallSgWavefromWarning
        , UninstallSoftwareLicenseWarning
        , InstallApplicationWarning
        , InstallSgWavefromWarning
        , InstallSoftwareLicenseWarning
        , UninstallApplicationWarning
        , SwitchFunctionOfUSBBWarning
        , SysinfoSaveMsg
        , IndexNotSetErr
        , LicenseRegstErr
        , IsOptInstSkip
        , NoLisenseErr
        , LicenseNumLimtErr
        , FileProtectOverWrite
        , AddInNoUnload
        , AppUnLoadErr
        , InstCompleted
        , UninstCompleted
        , FileCopyCompleted
        , FileMoveCompleted
        , RecallLicenseError
        , RecallErrorNoRun
        , InstallFail
        , Installing
        , Saving
        , Recalling
        , InstallRebooting
        , Count

        // The names the callers use for the entries above (same value, same message).
        // Table size
        , Dummy = Count
        // Names that carry their table number
        , ERROR_CODE_045 = CheckedFileMove, ERROR_CODE_046 = CheckedFileCopy, ERROR_CODE_049 = AppIllegalOpAndShutdown
        , ERROR_CODE_054 = DeviceNotFound, ERROR_CODE_071 = FpgaVersionXmlAccessError, ERROR_CODE_090 = FileNotSelect
        , ERROR_CODE_091 = MoveDeviceNotFound, ERROR_CODE_104 = ApplicationNotSet, ERROR_CODE_136 = FileCopyCompleted
        , ERROR_CODE_137 = FileMoveCompleted, ErrorCode_60 = OptionInfoMemAccessError, ErrorCode_62 = SgLicenseReadError
        , ErrorCode_63 = SoftwareVersionAccessError, ErrorCode_107 = HardwareVersionAccessError
        , ID_029_HardOpt_XmlFail_ReadItem = NoInstInfoFileErr, ID_049_Fail_Update_Xml = AppIllegalOpAndShutdown
        , ID_066_Fail_Get_Libinfo = RenewListSoftLicenseAccessError, ID_067_FileList_NotExits = SoftLicenseUninstalled
        , ID_068_FileList_NotExits = SgWaveformUninstalled, ID_069_FileList_NotExits = ApplicationUninstalled
        , ID_112_Uninstall_SLNotSelected_WarningShow = SelectSoftwareLicenseWarning
        , ID_113_Uninstall_SgwNotSelected_WarningShow = SelectSgWaveformLicenseWarning
        , ID_114_Uninstall_SWNotSelected_WarningShow = SelectApplicationWarning
        , ID_118_Uninstall_SgwInstallConfirm_InfoShow = UninstallSgWavefromWarning
        , ID_119_Uninstall_SLInstallConfirm_InfoShow = UninstallSoftwareLicenseWarning
        , ID_123_Uninstall_SWInstallConfirm_InfoShow = UninstallApplicationWarning
        , ID_135_Need_Restart_Application = UninstCompleted, ID_144_Need_Restart_FPGA_Application = InstallRebooting
        , den_ErrCode03 = FROMWriteErr, den_ErrCode06 = MsgSendError, den_ErrCode10 = RangeError, den_ErrCode22 = NoSetOption
        , den_ErrCode23 = Undefined, den_ErrCode26 = ParamErr, den_ErrCode36 = OptionRegstErr, den_ErrCode37 = MechaSwRegstErr
        , den_ErrCode98 = InvalidStringData, den_ErrCode128 = IsOptInstSkip, den_ErrCode130 = LicenseNumLimtErr
        // Application switch list and application load/unload
        , ADDIN_UNLOAD_ERROR = AddInNoUnload, APP_DELETE_CONFIRM = UnloadApplicationWarning
        , APP_INFO_GET_ERROR = AppSwtXmlFormatError, APP_INFO_READ_ERROR = AppSwtXmlAccessError
        , ErrSwitch_AddInMove = AddInNoChange, ErrSwitch_GetFuncPos = AppSwtXmlFormatError, ErrSwitch_GetLoadApp = AppSwtXmlAccessError
        , ErrSwitch_LoadAppnonExist = AppSoftwareNotFound, ErrSwitch_getMenuPosition = AppSwtXmlFormatError
        , MainMenu_InValid_AppList_Read = AppSwtXmlAccessError, NO_APPLICATION_SLOY = AppSoftwareRegisted
        , UpdateAppMenuPosition_Error = AppSwtXmlAccessError, XmlFile_Node_None = AppSwtXmlFormatError
        , ID_IOCONTROL_THREAD_ABNORMALITY = AppSwtXmlAccessError, Error_AlreadyLoaded = AppRegstErr, Error_CantLoad = AppLoadErr
        , Error_NoApplication = AppSoftwareNotFound, Error_NoLicense = NoLiceAppErr, Error_NotLoaded = NoAppRegstErr
        , SendLoadApp_Error = AppLoadErr, SendUnloadApp_Error = AppUnLoadErr
        // Install, uninstall and licences
        , FATAL = IllegalErr, INSTALLER_NOT_SUPPORTED = InstallExeNotFound, LICENSE_NOTFOUND = NoLiceInfoFileErr
        , MsgIdApprebootConfNorm = InstCompleted, MsgIdApprebootConfNote01 = InstallRebooting
        , MsgIdOperateLicenseGettingError = SoftLicenseMemAccessError, MsgIdSgSoftLicInstallDoConfirm = InstallSgWavefromWarning
        , MsgIdSgSoftLicInstallNoSelect = SelectSgWaveformLicenseWarning, MsgIdSoftInstallDoConfirm = InstallApplicationWarning
        , MsgIdSoftLicInstallDoConfirm = InstallSoftwareLicenseWarning, MsgIdSoftLicInstallNoSelect = SelectSoftwareLicenseWarning
        , MsgIdSoftLicenseListGettingError = SoftLicenseViewReadError, MsgIdSoftwareInstallDirOpenError = InstallFileCopyFail
        , MsgIdSoftwareInstallNoPackageFile = InstallExeNotFound, MsgIdSoftwareInstallStart = InstallWarning
        , ERROR_CODE_ID_CONFIG_ERROR_LOADXML = XmlAccessErrorBoardRev, LicenseCertificationInfoGet_Error = DecryptionErr
        , GetCertificationInfo_Error = BrokenLiceInfoFileErr, AddSoftLicenseInfo_GreaterThanMaxNum_Error = LicenseNumLimtErr
        , AddHardOptionInfo_SameElement_Error = IsOptInstSkip, DeleteSoftLicenseInfo_Error = MemoryWriteErrorLastParam
        , FlashROMDataPackageWrite_Error = FROMWriteErr, ID_IOCONFIG_IF_INTERNAL_ERROR = SoftLicenseMemAccessError
        , ID_IOCONTFIG_PARAM_OUT_OF_RANGE = RangeError, ID_IOCONTROL_READFLASHROM_DATA = FROMReadErr
        , ID_IOCONTROL_WRITEFLASHROM_DATA = FROMWriteErr, ID_IOCONTROL_WRITE_SGWAVE_LICENSE_ERROR = IndexNotSetErr
        , ID_UCAPI_OPTION_DATA_NONE = NoLisenseErr
        // File operations
        , CVS_SELECTED_DRIVE_NOT_EXIST = DeviceNotFound, CVS_WRITE_KIND_NONE_READ_ERROR = ApplicationNotSet, DRIVE_FIND = DeviceNotFound
        , FILE_OPERATION_ERROR = FileListFailed, FO_MENU_FIELD_READ_FAILURE = XmlAccessErrorBoardRev
        , CannotSelectSameFilePath = FolderSameName, FileOperationFailedCommand = FileFolderMoveCopyFail, GetFileList = FileListFailed
        , GetFilePathNotExist = FileNotFound, LoadFailedFileIllegal = FileNotFound, LoadFailedFileIllegalCheck = FileExtError
        , LoadFileOperationCommandFailed = FileProtectChangeFail, LoadFileOperationNoFileExists = FileNotFound
        , LoadFileOperationReadOnly = DestinationProtected, SaveFileOperationCommandFailed = FileFolderDeleteFail
        , SaveFileOperationDriveNotFound = MoveDeviceNotFound, SaveFileOperationLastParam = FileFolderMoveCopyFail
        , SaveFileOperationNoFileExists = FileNotFound, SaveFileOperationOneFolderOnlyAvailable = AdditionFolderWarning
        , SaveFileOperationReadOnly = FileProtectDeleteFail, DeleteLogFile_Error = FileFolderDeleteFail
        , RmtLang_CmdExec_FileAttF = FileProtectChangeFail, RmtLang_CmdExec_FileExeFailed = FileNotFound
        , RmtLang_CmdExec_FileExeFailedReadOnly = DestinationProtected, RmtLang_CmdExec_FileRedFReadOnly = DestinationProtected
        , RmtLang_ParamRange = ParamErr
        // System, settings and AppMgr messages
        , CAUTION_PARAM_INITIALIZE = SystemResetMsg, INFO_CONFIG_INITIALIZE = SystemResetNow, CAUTION_PRIT_PARAM_SV = SysinfoSaveMsg
        , INVALID_TRIGGER_STAT_APPL_CONFIG = InvalidInAutoMeasure, INVALID_TRIGGER_STAT_CLOSE_CONFIG = InvalidInCalibration
        , CDCntlLibInstans_Error = ComDataMemReadError, CDCntlLibNotSet = ComDataMemReadError, GetProductInfo_Error = ComDataMemReadError
        , ConfigMemory_DataNotAccessible = ComDataMemReadError, PicClassifNotSet = ComDataMemReadError
        , SetPicClassif_Error = MemoryWriteErrorExePmod, Error_NotApply = MemoryWriteErrorLastParam
        , ConfigMemoryGpibValueOverRange = GPIBAddressOut, ParameterRange_Error = RangeError, Param_Bad = RangeError
        , Param_Bad_Data = InvalidNumericData, Error_NotSettingMode = RefSignalInternal, Error_NotSupportSetting = NoOption
        , Error_SendMessage = MsgSendError, SendToView_Error = MsgSendError, SendNotifyClose_Error = SystemErrorConfigAppmgrSendNotify
        , SendSysInit_Error = SystemErrorConfigAppmgrSendNotify, ScreenOCError_Open = SystemErrorConfigAppCmdScreenOpen
        , ScreenOCError_Close = SystemErrorConfigAppCmdScreenClose, LCDBackLight_Error = ServiceLayerErrorExeDisplay
        , COPY_AbortByInvalid = MakeCopyScreenErr, ConvXmlIniFileReadErr = XmlAccessErrorBoardRev
        , GetLastParamXml_Error = XMLErrorLastParamConfig, SetLastParamXml_Error = XMLErrorLastParamConfig
        , Recall_NG = RecallErrorNoRun, CREAT_XML_ERROR = CreateVersionXmlFileFail

    }

    /// <summary>
    /// LCD出力用ロック状態一覧
    /// </summary>
    public enum LockDef {
        /// <summary>
        /// IDL_DOING_AUTO_MEAS is 0, which is also the default of an unset field of this type.
        /// </summary>
        IDL_DOING_AUTO_MEAS,
        IDL_DOING_CALIB_ADJUST,
        /// <summary>
        /// IDL_END_LOCK is 2, the number of lock states listed before it. A new state must go above
        /// it for that to hold.
        /// </summary>
        IDL_END_LOCK,
    }


    /// <summary>
    /// SetErrorMode用定数
    /// </summary>
    public enum SetErrorModeId {
        /// <summary>
        /// NONE is 0, meaning no bit is set. The other values are distinct single bits matching the
        /// Win32 SetErrorMode flags, so they are combined with a bitwise or. For example,
        /// SEM_FAILCRITICALERRORS | SEM_NOOPENFILEERRORBOX gives 0x8001. This enum has no Flags
        /// attribute, so ToString on such a combined value prints the plain number rather than the
        /// two names.
        /// </summary>
        NONE = 0
        ,SEM_FAILCRITICALERRORS	= 0x0001
	    ,SEM_NOGPFAULTERRORBOX	= 0x0002
	    ,SEM_NOALIGNMENTFAULTEXCEPT	= 0x0004
        ,SEM_NOOPENFILEERRORBOX = 0x8000
    }

    /// <summary>
    /// Remote command language modes, used as zero-based indexes.
    /// </summary>
    /// <summary>Value of a check (on/off) parameter.</summary>
    public enum Index {
        /// <summary>
        /// False is 0 and True is 1. A check value can therefore be cast from a 0/1 integer, or
        /// used directly as a zero-based position in a two-item list.
        /// </summary>
        False = 0,
        True = 1,
    }

    /// <summary>The remote terminator list: CRLF, LF, None (EOI only).</summary>
    public enum TerminatorIndex {
        /// <summary>
        /// These values are zero-based list positions: CRLF 0, LF 1, None_EOIOnly 2. Reordering the
        /// entries changes which terminator a stored index selects. CRLF, being 0, is also the
        /// default of an unset field.
        /// </summary>
        CRLF = 0,
        LF,
        None_EOIOnly,
    }

    /// <summary>
    /// Native is 0 and SCPI is 1. MaxCount is 2, the number of modes, so it can size an array with
    /// one slot per mode or bound a loop over them. A new mode must be placed before MaxCount to
    /// keep that true.
    /// </summary>
    public enum RmtLangModeIndex {
        Native = 0,
        SCPI,
        MaxCount,
    }

    /// <summary>
    /// Every id is numbered explicitly, from 100 up to the end marker IDP_END_PARAM at 222, with no
    /// gaps, so 122 ids precede the marker (222 - 100). A new id needs its own number typed in. C#
    /// allows enum members to share a value, so a repeated number would compile without any
    /// warning.
    /// </summary>
    public enum ParamDef
    {
        /// <summary>
        /// Ids start at 100, not 0. Any value below 100, or at 222 or above, is not one of these
        /// ids, and default(ParamDef), which is 0, matches no member.
        /// </summary>
        IDP_NUM_INTEGER_GPIBADDRESS = 100,
        IDP_NUM_INTEGER_PORTNUMBER = 101,
        IDP_NUM_INTEGER_USB_REMOTE = 102,
        IDP_NUM_INTEGER_USB_STORAGE = 103,
        IDP_LIST_TERMINATOR = 104,
        IDP_LIST_RMT_LANG_MODE = 105,
        IDP_NUM_INTEGER_FILETYPE_BMP = 106,
        IDP_NUM_INTEGER_FILETYPE_PNG = 107,
        IDP_NUM_INTEGER_COLOR_NORMAL = 108,
        IDP_NUM_INTEGER_COLOR_REVERS = 109,
        IDP_NUM_INTEGER_FILENAME_DATE = 110,
        IDP_NUM_INTEGER_FILENAME_ARBIT = 111,
        IDP_NUM_INTEGER_COPYSETUP_USB = 112,
        IDP_NUM_INTEGER_COPYSETUP_HDD = 113,
        IDP_NUM_INTEGER_ADD_SYSTEM = 114,
        IDP_NUM_INTEGER_FILE_MAX = 115,
        IDP_NUM_INTEGER_SOUND_ON = 116,
        IDP_NUM_INTEGER_SOUND_OFF = 117,
        IDP_LIST_SELECT_DEVICE = 118,         
        IDP_NUM_IVALUE_PROGRESS_PARAM = 119,  
        IDP_NUM_IVALUE_PROGRESS_PARAM2 = 120,  
        IDP_INSTALL_UNINSTALL_DEVICE = 121,   
        IDP_CORR_SW = 122,  
        IDP_CORR_FILE_NAME = 123,  
        /// <summary>
        /// The IDP_RMTCMD_ ids start here at 124 and run to 221. They are interrupted only by
        /// IDP_DUMMY at 131 and by the four IDP_NUM_ ids from 194 to 197.
        /// </summary>
        IDP_RMTCMD_LOAD = 124,          
        IDP_RMTCMD_UNLOAD = 125,        
        IDP_RMTCMD_TRM = 126,           
        IDP_RMTCMD_DELM = 127,          
        IDP_RMTCMD_USBCNCT = 128,       
        IDP_RMTCMD_SOUND = 129,         
        IDP_RMTCMD_COLOR = 130,  
        /// <summary>
        /// IDP_DUMMY takes 131, so the numbering stays contiguous between IDP_RMTCMD_COLOR at 130
        /// and IDP_RMTCMD_MVRCDAT at 132.
        /// </summary>
        IDP_DUMMY = 131,    
        IDP_RMTCMD_MVRCDAT = 132,       
        IDP_RMTCMD_CPRCDAT = 133,       
        IDP_RMTCMD_MVCOPYDAT = 134,     
        IDP_RMTCMD_CPCOPYDAT = 135,     
        IDP_RMTCMD_MVTRCEDAT = 136,     
        IDP_RMTCMD_CPTRCEDAT = 137,     
        IDP_RMTCMD_MVDGTZDAT = 138,     
        IDP_RMTCMD_CPDGTZDAT = 139,     
        IDP_RMTCMD_MVCORRDAT = 140,     
        IDP_RMTCMD_CPCORRDAT = 141,     
        IDP_RMTCMD_MVSYSINFO = 142,     
        IDP_RMTCMD_CPSYSINFO = 143,     
        IDP_RMTCMD_SYSINFO = 144,                        
        IDP_RMTCMD_TMCNT = 145,         
        IDP_RMTCMD_OPTINFO = 146,       
        IDP_RMTCMD_SOFTVER = 147,       
        IDP_RMTCMD_FPGAVER = 148,       
        IDP_RMTCMD_HARDREV = 149,       
        IDP_RMTCMD_ERROR = 150,         
        IDP_RMTCMD_SWKEYINST = 151,     
        IDP_RMTCMD_SWKEYDEL = 152,      
        IDP_RMTCMD_SWKEYNAME = 153,     
        IDP_RMTCMD_SWKEYNUM = 154,      
        IDP_RMTCMD_WVKEYINST = 155,     
        IDP_RMTCMD_WVKEYDEL = 156,      
        IDP_RMTCMD_WVKEYNAME = 157,     
        IDP_RMTCMD_WVKEYNUM = 158,      
        IDP_RMTCMD_WVKEYVER = 159,      
        IDP_RMTCMD_MAINTE = 160,        
        IDP_RMTCMD_PTYPE = 161,         
        IDP_RMTCMD_PMODEL = 162,        
        IDP_RMTCMD_SERNUM = 163,        
        IDP_RMTCMD_MCTIME = 164,        
        IDP_RMTCMD_MCAT = 165,          
        IDP_RMTCMD_MCOPT = 166,        
        IDP_RMTCMD_OPTSW = 167,     
        IDP_RMTCMD_OPT = 168,     
        IDP_RMTCMD_USBVDID = 169,      
        IDP_RMTCMD_USBPDID = 170,      
        IDP_RMTCMD_USBSERNUM = 171,    
        IDP_RMTCMD_MINSTAPPLIC = 172,   
        IDP_RMTCMD_MINSTWAVLIC = 173,   
        IDP_RMTCMD_MCSWOPTSW = 174,     
        IDP_RMTCMD_MCSWOPTINF = 175,    
        IDP_RMTCMD_DELRCDAT = 176,      
        IDP_RMTCMD_DELCOPYDAT = 177,    
        IDP_RMTCMD_DELCORRDAT = 178,    
        IDP_RMTCMD_DELTRCEDAT = 179,    
        IDP_RMTCMD_DELDGTZDAT = 180,    
        IDP_RMTCMD_DELSYSINFO = 181,    
        IDP_RMTCMD_PRTRCDAT = 182,      
        IDP_RMTCMD_PRTCOPYDAT = 183,    
        IDP_RMTCMD_PRTCORRDAT = 184,    
        IDP_RMTCMD_PRTTRCEDAT = 185,    
        IDP_RMTCMD_PRTDGTZDAT = 186,    
        IDP_RMTCMD_PRTSYSINFO = 187,    
        IDP_RMTCMD_LISTRCDAT = 188,     
        IDP_RMTCMD_LISTCOPYDAT = 189,   
        IDP_RMTCMD_LISTCORRDAT = 190,   
        IDP_RMTCMD_LISTTRCEDAT = 191,   
        IDP_RMTCMD_LISTDGTZDAT = 192,   
        IDP_RMTCMD_LISTSYSINFO = 193,   
        /// <summary>
        /// Ids 194 to 197 are IDP_NUM_ ids sitting inside the IDP_RMTCMD_ run. A range test from
        /// 124 to 221 would therefore also match these four.
        /// </summary>
        IDP_NUM_REFERENCE_SIGNAL_AUTO = 194,  
        IDP_NUM_REFERENCE_SIGNAL_INT = 195,   
        IDP_NUM_EXTERNAL_REFERENCE_FREQUENCY_10MHz = 196, 
        IDP_NUM_EXTERNAL_REFERENCE_FREQUENCY_13MHz = 197, 
        IDP_RMTCMD_FREQREF = 198,   
        IDP_RMTCMD_SYST_APPL_VERS = 199,     
        IDP_RMTCMD_SYST_APPL_VERS_CAT = 200, 
        IDP_RMTCMD_SYST_FPGA_VERS = 201,     
        IDP_RMTCMD_SYST_FPGA_VERS_CAT = 202, 
        IDP_RMTCMD_SYST_HARD_OPT_CAT = 203,  
        IDP_RMTCMD_SYST_SOFT_OPT_CAT = 204,  
        IDP_RMTCMD_SYST_HARD_REV = 205,      
        IDP_RMTCMD_SYST_HARD_REV_CAT = 206,  
        /// <summary>
        /// The system information ids run from 207 to 213 in the order INF, CALT, MOD, RTIM, SER,
        /// TYPE, SWIT. SysInfoType below orders its kinds differently, so one cannot be turned into
        /// the other by adding a fixed offset.
        /// </summary>
        IDP_RMTCMD_SYST_INF = 207,     
        IDP_RMTCMD_SYST_INF_CALT = 208,      
        IDP_RMTCMD_SYST_INF_MOD = 209,       
        IDP_RMTCMD_SYST_INF_RTIM = 210,      
        IDP_RMTCMD_SYST_INF_SER = 211,       
        IDP_RMTCMD_SYST_INF_TYPE = 212,      
        IDP_RMTCMD_SYST_INF_SWIT = 213,      
        IDP_RMTCMD_SYST_TEMP_RF = 214,   
        IDP_RMTCMD_EXT_REF_FREQ = 215,  
        IDP_RMTCMD_CORR_MAKE = 216,  
        IDP_RMTCMD_CORR_CLEAR = 217,  
        IDP_RMTCMD_CORR_SAVE = 218,  
        IDP_RMTCMD_CORR_LOAD = 219,  
        IDP_RMTCMD_DEL = 220,  
        IDP_RMTCMD_CATALOG = 221, 
        /// <summary>
        /// IDP_END_PARAM is one past the last real id, IDP_RMTCMD_CATALOG at 221. A new id appended
        /// at the end would take 222 and push this marker to 223.
        /// </summary>
        IDP_END_PARAM = 222,

    }

    /// <summary>
    /// Values are implicit from 0 to 6: ALL 0, TYPE 1, MODEL 2, SERIAL 3, RUNTIME 4, CALTIME 5,
    /// SWITCH 6. ALL, being 0, is what an unset field of this type holds. For example, TYPE is 1
    /// here while IDP_RMTCMD_SYST_INF_TYPE is 212 and the first INF_ id after 207 is CALT, so a
    /// mapping between the two enums has to be written out case by case.
    /// </summary>
    public enum SysInfoType {
        ALL,
        TYPE,
        MODEL,
        SERIAL,
        RUNTIME,
        CALTIME,
        SWITCH,
    }
}
