using System;
using System.Collections.Generic;
using System.Collections;
using System.IO.Ports;
using System.Net.Sockets;
using System.Management;
using System.Security.Policy;
using System.Security.Cryptography;
using static AppMainPlatform.AppMain; // 避免更動程式碼,改為使用 namespace

namespace AppMainPlatform.Scpi {
    /// <summary>
    /// Status register kinds of the SCPI status model. The capitals in each name give the short
    /// form of the mnemonic, so CONDition answers to both COND and CONDITION, and renaming a member
    /// changes which keyword it matches if names are parsed from text.
    /// </summary>
    public enum ScpiRegType {
	    /// <summary>
	    /// Reflects the live state of each bit and is never latched, so it can only be read, not
	    /// set.
	    /// </summary>
	    CONDition,		// Read Only
	    /// <summary>
	    /// When a bit is set here, a 0 to 1 change in the condition bit is latched into the event
	    /// register.
	    /// </summary>
	    PTRansition,	// 0 -> 1 transition filter
	    NTRansition,	// 1 -> 0 transition filter
	    /// <summary>
	    /// Latched bits that stay set until they are read or cleared. The transition filters decide
	    /// which changes reach this register.
	    /// </summary>
	    EVENt,
	    /// <summary>
	    /// Mask ANDed with the event register. Only enabled bits feed the summary bit reported
	    /// upward.
	    /// </summary>
	    ENABle
    }
	
    /// <summary>
    /// Error codes shared by instrument, firmware and remote control. Positive values are
    /// instrument-specific, zero means no error, and negative values follow the SCPI standard error
    /// classes. Members are not declared in numeric order, so code must never rely on declaration
    /// order or contiguity; cast and compare the numeric values instead.
    /// </summary>
    public enum ErrorEventCode
    {
        /* Error event code */
        //[Reference]	General 欄位為通用,非必填.Error 欄位為對應機種,必填.

        //The Error Code
        NoError = 0,

        //-----------------  300 -------------------//
        //MES	Start Location 300, 400
        // "Application Not Found" 
        ApplicationNotFound = 300,  //Only M9800

        //The Hardware and Linux Error Code
        //	FPGA Error Code
        Optical_Error_RAM = 1,          //	  1 : Parameter Write Check Error (General)
        /// <summary>
        /// Codes 1 to 14 are hardware-level errors. Each is pinned to an explicit number, because
        /// the number reported by the hardware must map straight onto this value.
        /// </summary>
        Optical_Error_Slit_1 = 2,       //	  2 : Slit 1 Motor Reset Error (General)
        Optical_Error_Slit_2 = 3,       //	  3 : Slit 2 Motor Reset Error (General)
        Optical_Error_Wl_Align = 4,     //	  4 : Wavelength Calibration Error (General)
        Optical_Error_Opt_ATT = 5,      //	  5 : Optical ATT Motor Reset Error (General)
        Optical_Error_CHOP = 6,         //	  6 : CHOPPER Reset Error (General)
        Optical_Error_Light_Source = 7, //	  7 : Light Source Error (General)
        Optical_Error_Grating = 8,      //	  8 : Grating Motor Reset Error (General)
        Optical_Error_Offset = 9,       //	  9 : Analog to Digital Converter Offset Error (M6331)
        Optical_Error_Over_Power = 10,  //	  10 : The Receiving End (RE) port power is too strong. (M6331A)
        Optical_Error_Firmwere = 11,    //	  11 : Firmware Write Error (General)
        Optical_Error_Cal_Data = 12,    //	  12 : Calibration Data Loss Error (General)
        Optical_Error_FPGA = 13,        //	  13 : FPGA Check Error (General)
        Optical_Error = 14,             //	  14 : Optical PCB Load Error (General)

        //	Linux Error Code
        Control_CPU_application_Error = 49,  //	  49 : Control CPU application Error (General)
        /// <summary>
        /// Code 50 is not defined here, so casting a raw 50 gives an unnamed enum value. Check it
        /// with Enum.IsDefined before using it as a name.
        /// </summary>
        Control_CPU_Boot_Error = 51,    //	  51 : Control CPU Boot Error (General)
        FPGA_Config_Error = 52,         //	  52 : FPGA Config Error (General)
        Control_CPU_Shutdown_Error = 53,  //53   - Control CPU Shutdown Error           
        Optical_CPU_FIFO_Comm_Error = 54,  // -54    FIFO Communication Error     (0830 added)

        /// <summary>
        /// Codes 100 to 116 report a measurement or calibration routine that failed or did not
        /// finish.
        /// </summary>
        Auto_Measure_Incomplete = 100,  //　Auto Measure Incomplete (General)
        Cant_Find_Peak = 101,           //　Cant Find Peak (General)  (Ex;M6338B)
        Cant_Find_Dip = 102,            //　Cant Find Dip (M6338B)
        Wl_Cal_Error_Optical_Level = 110,   //	  110 : Wavelength Calibration  Error: FPGA Check Error (General)
        Wl_Cal_Error = 111,             //	  111 : Wavelength Calibration  Error (General)
        Align_Error_Optical_Level = 112, //	  112 : Alignment Error: FPGA Check Error (General)
        Align_Error = 113,              //	  113 : Alignment Error (General)
        Res_Cal_Error = 114,            //	  114 : Resolution Calibration Error (General)
        Auto_Cal_Error = 115,           //	  115 : "Auto Cal Error  (General)
        Mechanical_Refresh_Error = 116, //	  116:	Mechanical Refresh Error (General)


        /// <summary>
        /// Codes 210 to 252 reject a command because of the instrument's current mode or state, not
        /// because its syntax is wrong.
        /// </summary>
        Invalid_In_Measurement = 210,       //Invalid In Measurement (General)
        Invalid_In_Auto_Measure = 211,  //Invalid In Auto Measure (General)
        Invalid_In_Power_Monitor = 212, //Invalid In Power Monitor (General) (ARG->FUN)
        Invalid_In_Peak_Dip_Searching = 213,    //Invalid In Peak/Dip Searching (M6338B)
        Invalid_In_Sweep_Average = 214, //Invalid In a Sweep Average (General) (ARG->FUN)
        Invalid_In_Ext_Trig = 215,      //Invalid In Ext Trig (General)
        Invalid_In_Calibration_Executing = 216,    //Invalid In Calibration Executing (General)
        Invalid_In_No_Write_Trace = 217,//Invalid In No Write Trace (General)
        Invalid_In_ZeroCal_Executeing = 218,    //Invalid In ZeroCal Executeing
        Invalid_In_Analysis = 220,      //Invalid In Analysis (General)
        Invalid_In_Application_Mode = 221,      //Invalid In Application Mode (General)
        Invalid_In_WDM_Application = 222,       //Invalid In WDM Application (General)
        Invalid_In_Opt_Amp_Application = 223,   //Invalid In Opt-Amp. Application (Ex;M6331A)
        Invalid_In_Auto_PMD = 224,      //Invalid In Auto PMD (General) (ARG->FUN)
        Invalid_In_Pulse_WDM_Method = 225,      //Invalid In Pulse-WDM Method (General) (ARG->FUN)
        Invalid_In_Anal_SpectrumPower = 226,    //Invalid In Anal. Spectrum Power (Ex;M6331A)
        Invalid_In_Search_Off = 227,        //Invalid In Search Off (General) (ARG->FUN)
        Invalid_In_Detection_Area = 228,    //Invalid In Detection Area (General) (ARG->FUN)
        Invalid_In_Nomalize_Disp = 230, //Invalid In Nomalize Disp (General) (ARG->FUN)
        Invalid_In_Zone_Marker = 231,   //Invalid In Zone Marker (General) (ARG->FUN)
        Invalid_In_Zero_Span = 232, //Invalid In Zero Span (Ex;M6237)
        Invalid_In_Frequency_Marker = 233,  //Invalid In Frequency Marker (Ex;M6237) (ARG->FUN)
        TMkr_Not_Display = 234,   //'TMkr Not Display (General) (ARG->FUN)
        Valid_Only_In_Log_Scale = 235,      //Valid Only in Log Scale (General) (ARG->FUN)
        Option_Error = 236,             //Option Error (General) (apply in M6000 100/200)
        Invalid_In_Calculate_All_Trace = 237,   //	Invalid in Calculate All of Trace (General)
        Invalid_In_Calculate_Active_Trace = 238,    //	Invalid in Calculate Active of Trace (General)
        Invalid_In_Display_Off_Active_Trace = 239,  //	Invalid in Display Off the Active Trace (General)
        Selected_TCP_Port_Number_is_used = 240, //	Selected TCP Port Number is used (General)(for M9850 Series) 
        Valid_Only_In_Write_Active_Trace = 241,  //	Valid Only in Write of Active Trace (General)  
        Calculation_Enabled_Only = 242, //	Calculation Enabled Only (General)    
        Calculate_Between_Traces = 243, //	Calculate Between Traces (General)    
        Trace_already_In_Use = 244, //	Trace already In Use (General)        
        Invalid_Wavelength = 245, //  Invalid Wavelength (General)
        Invalid_PaseSelect = 246, //	Invalid Polarization Angle state(M6337)
        Invalid_SearchReso = 247, // Invalid search resolution (M9837)
        /// <summary>
        /// These two sit above the 2xx block but are declared in the middle of it. Enum order is
        /// not numeric order.
        /// </summary>
        QCNTError = 405,

        /// <summary>
        /// Code 406 shares the 4xx range with ApplicationNotFound (300) and QCNTError (405) rather
        /// than the state-error range.
        /// </summary>
        ARDBGFRAMError = 406,   //  Project not saved. To start, click the Forward button. 

        /// <summary>
        /// Code 250 is skipped between these entries, so it has no name.
        /// </summary>
        Invalid_In_Overlap_Off = 248, // #26822 Invalid In Overlap Off
        Invalid_In_Overlap_On = 249, // #26822 Invalid In Overlap On
        Invalid_In_Max_Min_Hold_On = 251, // #26822 Invalid In Max/Min Hold On
        Invalid_In_Smoothing_On = 252, // #26822 Invalid In Smoothing On

        //	SCPI Command Error Code
        /* #25788
         * Error code應該被翻成統一格式.
         * 同樣錯誤數字不同代表意義.
         * 例如-1x認定為命令錯誤
         * -2x認定為參數錯誤,等等...
        */


        CommandError = -100,          // Command Error */
        /// <summary>
        /// From -100 to -199, the standard SCPI command-error class: the message could not be
        /// parsed. A round value such as -100 is the generic error of its class, and the others
        /// refine it.
        /// </summary>
        InvalidCharacter = -101,          // Invalid Character */
        SyntaxError = -102,           // Syntax Error */
        InvalidSeparator = -103,          // Invalid Separator */
        DataTypeError = -104,         // Data Type Error */
        GETNotAllowed = -105,         // GET not allowed */
        ParameterNotAllowed = -108,           // Parameter not allowed */
        MissingParameter = -109,      // Missing Parameter */
        CommandHeaderError = -110,        // Command Header Error */
        HeaderSeparatorError = -111,      // Header Separator Error */
        ProgramMnemonicTooLong = -112,        // Program Mnemonic Too Long */
        UndefinedHeader = -113,           // Undefined Header */
        HeaderSuffixOutOfRange = -114,        // Header Suffix out of Range */
        UnexpectedNumberOfParameters = -115,  // Unexpected Number of Parameters */
        NumericDataError = -120,          // Numeric Data Error */
        InvalidCharacterInNumber = -121,      // Invalid Character in Number */
        ExponentTooLarge = -123,          // Exponent Too Large */
        TooManyDigits = -124,         // Too Many Digits */
        NumericDataNotAllowed = -128,     // Numeric Data Not Allowed */
        SuffixError = -130,           // Suffix Error */
        InvalidSuffix = -131,         // Invalid Suffix */
        SuffixTooLong = -134,         // Suffix Too Long */
        SuffixNotAllowed = -138,      // Suffix Not Allowed */
        CharacterDataError = -140,        // Character Data Error */
        InvalidCharacterData = -141,      // Invalid Character Data */
        CharacterDataTooLong = -144,      // Character Data Too Long */
        CharacterDataNotAllowed = -148,   // Character Data Not Allowed */
        StringDataError = -150,           // String Data Error */
        InvalidStringData = -151,         // Invalid String Data */
        StringDataNotAllowed = -158,      // String Data Not Allowed */
        BlockDataError = -160,            // Block Data Error */
        InvalidBlockData = -161,          // Invalid Block Data */
        BlockDataNotAllowed = -168,       // Block Data Not Allowed */
        /// <summary>
        /// The _Cmd suffix is needed because the same titles occur again in the execution class
        /// (-260, -274). An enum cannot hold two members with one name.
        /// </summary>
        ExpressionError_Cmd = -170,           // Expression Error */
        InvalidExpression = -171,         // Invalid Expression */
        ExpressionDataNotAllowed = -178,  // Expression Data Not Allowed */
        MacroError_Cmd = -180,            // Macro Error */
        MacroParameterError_Cmd = -184,       // Macro Parameter Error */

        /// <summary>
        /// From -200 to -299, the execution-error class: the command parsed but could not be
        /// carried out in the current state or with the given values.
        /// </summary>
        ExecutionError = -200,            // Execution Error */
        /// <summary>
        /// Codes -201 to -203 add the standard local/protected execution errors to this class.
        /// </summary>
        InvalidWhileInLocal = -201,  // #25788
        SettingsLostDueToRtl = -202, // #25788
        CommandProtected = -203, // #25788
        TriggerError = -210,          // Trigger Error */
        TriggerIgnored = -211,            // Trigger Ignored */
        ArmIgnored = -212,            // Arm Ignored */
        InitIgnored = -213,           // Init Ignored */
        TriggerDeadlock = -214,           // Trigger Deadlock */
        ArmDeadlock = -215,           // Arm Deadlock */
        ParameterError = -220,            // Parameter Error */
        SettingsConflict = -221,          // Settings Conflict */
        DataOutOfRange = -222,            // Data Out Of Range */
        TooMuchData = -223,           // Too Much Data */
        IllegalParameterValue = -224,     // Illegal Parameter Value */
        /// <summary>
        /// OutOfMemory (-225), OutOfMemory_Exe (-291) and OutOfMemory_Dev (-321) are separate codes
        /// with the same text. Pick the member by class, not by its message.
        /// </summary>
        OutOfMemory = -225,           // Out of memory */
        ListsNotSameLength = -226,            // List Length Do Not Match */
        DataCorruptOrStale = -230,            // Data Corrupt or Stale */
        DataQuestionable = -231,          // Data Questionable */
        InvalidFormat = -232,         // Invalid Format */
        InvalidVersion = -233,            // Invalid Version */
        HardwareError = -240,         // Hardware Error */
        HardwareMissing = -241,           // Hardware Missing */
        MassStorageError = -250,      // Mass Storage Error */
        MissingMassStorage = -251,        // Missing Mass Storage */
        MissingMedia = -252,          // Missing Media */
        CorruptMedia = -253,          // Corrupt Media */
        MediaFull = -254,             // Media Full */
        DirectoryFull = -255,         // Directory Full */
        FileNameNotFound = -256,          // File Name Not Found */
        FileNameError = -257,         // File Name Error */
        MediaProtected = -258,            // Media Protected */
        ExpressionError_Exe = -260,           // Expression Error */
        MathErrorInExpression = -261,     // Math Error In Expression */
        MacroError_Exe = -270,            // Macro Error */
        MacroSyntaxError = -271,          // Macro Syntax Error */
        MacroExecutionError = -272,       // Macro Execution Error */
        IllegalMacroLabel = -273,         // Illegal Macro Label */
        MacroParameterError_Exe = -274,       // Macro Parameter Error */
        MacroDefinitionTooLong = -275,        // Macro Definition Too Long */
        MacroRecursionError = -276,           // Macro Recursion Error */
        MacroRedefinitionNotAllowed = -277,   // Macro Redefinition Not Allowed */
        MacroHeaderNotFound = -278,           // Macro Header Not Found */
        ProgramError = -280,          // Program Error */
        CannotCreateProgram = -281,       // Cannot Create Program */
        IllegalProgramName = -282,        // Illegal Program Name */
        IllegalVariableName = -283,       // Illegal variable name */
        ProgramCurrentlyRunning = -284,   // Program Currently Running */
        ProgramSyntaxError = -285,        // Program Syntax Error */
        ProgramRuntimeError = -286,       // Program Runtime Error */
        MemoryUseError = -290,            // Memory Use Error */
        OutOfMemory_Exe = -291,           // Out Of Memory */
        ReferencedNameDoesNotExist = -292,    // Referenced Name Does Not Exist */
        ReferencedNameAlreadyExists = -293,   // Referenced Name Already Exists */
        IncompatibleType = -294,          // Incompatible Type */
        /// <summary>
        /// From -300 to -399, the device-specific class: faults in the instrument itself rather
        /// than in the command.
        /// </summary>
        DeviceSpecificError = -300,           // Device-Specific Error */
        SystemError = -310,           // System Error */
        MemoryError = -311,               // Memory Error */
        PUDMemoryLost = -312,             // PUD Memory Lost */
        CalibrationMemoryLost = -313,     // Calibration Memory Lost */
        SaveRecallMemoryLost = -314,      // Save/Recall Memory Lost */
        /// <summary>
        /// This code is -315. It is reported with a minus sign like the rest of its class.
        /// </summary>
        ConfigurationMemoryLost = -315,  //  Error 315, Configuration memory lost。
        StorageFault = -320,          // Storage Fault */
        OutOfMemory_Dev = -321,           // Out of memory */
        SelfTestFailed = -330,            // Self-Test Failed */
        CalibrationFailed = -340,     // Cannot Calibration */
        /// <summary>
        /// Raised when the error queue has filled and further errors have been dropped.
        /// </summary>
        QueueOverflow = -350,             // Queue Overflow */
        CommunicationError = -360,        // Communication Error */
        ParityErrorInProgramMessage = -361,   // Parity Error in Program Message */
        FramingErrorInProgramMessage = -362,  // Framing Error in Program Message */
        InputBufferOverrun = -363,        // Input Buffer Overrun */
        /// <summary>
        /// Code -365 lies in the communication group (-360 to -369).
        /// </summary>
        TimeOutError = -365,              // Time out Error */
        /// <summary>
        /// From -400 to -499, the query-error class: a response could not be produced or delivered
        /// as the protocol requires.
        /// </summary>
        QueryError = -400,                // Query Error */
        QueryINTERRUPTED = -410,              // Query Interrupted */
        QueryUNTERMINATED = -420,             // Query Unterminated */
        QueryDEADLOCKED = -430,           // Query Deadlocked */
        QueryUNTERMINATEDAfterIndefiniteResponse = -440,  // Query Unterminated after Indefinite Response */
        /// <summary>
        /// Codes from -500 down to -800 are event codes, not failures. Each is a round hundred, one
        /// for each standard event-status condition.
        /// </summary>
        PowerOn = -500,           // Power On */
        UserRequest = -600,           // User Request */
        RequestControl = -700,        // Request Control */
        /// <summary>
        /// This is the most negative value in the enum. Any code below it is undefined here.
        /// </summary>
        OperationComplete = -800  // Operation Complete */
    }
};
