/*
 * Collects the fixed message texts for errors, timeouts and shutdown prompts. They live in an
 * abstract class with a protected constructor, so the class is used only through its constants and
 * its nested delegate type. The texts are grouped by prefix: general messages first, then one
 * group per call-name prefix, each pairing a call name with the text reported when that call
 * fails.
 */
namespace Melvedex.Service.Common
{
	public abstract class CommonMessage
	{
		/// <summary>
		/// Because these strings are const, they are copied into each referencing assembly at
		/// compile time, so a changed text reaches other assemblies only when those are rebuilt.
		/// </summary>
		public const string ERRMSG_API_OpenEvent = "Error Calling OpenEvent()";
		/// <summary>
		/// Texts that end in a colon and a space are prefixes. ExecFileElement appends the command
		/// line, giving for example Error program execution : Tool\Viewer.exe.
		/// </summary>
		public const string ERRMSG_PROGRAM_EXECUTE = "Error program execution : ";
		public const string ERRMSG_PROGRAM_STOP_TIMEOUT = "Timeout of program stop. : ";
		/// <summary>
		/// The RAS messages cover setting and getting the timer interval and the watchdog reset
		/// type, plus a shutdown text.
		/// </summary>
		public const string ERRMSG_RAS_SetTimerInteval = "Error set timer interval value";
		public const string ERRMSG_RAS_GetTimerInteval = "Error get timer interval value";
		public const string ERRMSG_RAS_SetWatchDogResetType = "Error set WatchDog reset type value";
		public const string ERRMSG_RAS_GetWatchDogResetType = "Error get WatchDog reset type value";
		public const string ERRMSG_RAS_SHUTDOWN = "Shutdown for Peripheral Fail";

		/// <summary>
		/// The prompt puts a CRLF before the question, so the question starts on its own line and
		/// can be answered yes or no.
		/// </summary>
		public const string PK_ERRMSG_NotifyShutdown = "Can't read a revision.\r\nDo you want to shutdown ?";

		/// <summary>
		/// Each Error Calling text names the call whose failure it reports, and the constant name
		/// carries the same prefix and call name, so a new call needs a matching pair.
		/// </summary>
		public const string PK_ERRMSG_InitializeForService = "Error Calling PK_InitializeForService()";
		public const string PK_ERRMSG_InitializeForApplication = "Error Calling PK_InitializeForApplication()";
		public const string PK_ERRMSG_Terminate = "Error Calling PK_Terminate()";
		public const string PK_ERRMSG_SetActiveVirtualKeyCodeTable = "Error Calling PK_SetActiveVirtualKeyCodeTable()";
		public const string PK_ERRMSG_GetActiveVirtualKeyCodeTable = "Error Calling PK_GetActiveVirtualKeyCodeTable()";
		public const string PK_ERRMSG_SetEnablePanelKey = "Error Calling PK_SetEnablePanelKey()";
		public const string PK_ERRMSG_GetEnablePanelKey = "Error Calling PK_GetEnablePanelKey()";
		public const string PK_ERRMSG_SetEnableShiftKeyControl = "Error Calling PK_SetEnableShiftKeyControl()";
		public const string PK_ERRMSG_GetEnableShiftKeyControl = "Error Calling PK_GetEnableShiftKeyControl()";
		public const string PK_ERRMSG_SetEncoderBufferingTime = "Error Calling PK_SetEncoderBufferingTime()";
		public const string PK_ERRMSG_GetEncoderBufferingTime = "Error Calling PK_GetEncoderBufferingTime()";
		public const string PK_ERRMSG_SetEncoderAcceleration = "Error Calling PK_SetEncoderAcceleration()";
		public const string PK_ERRMSG_GetEncoderAcceleration = "Error Calling PK_GetEncoderAcceleration()";
		public const string PK_ERRMSG_ClearVirtualKeyCodeTable = "Error Calling PK_ClearVirtualKeyCodeTable()";
		public const string PK_ERRMSG_SetCallBack = "Error Calling PK_SetCallBack()";
		public const string PK_ERRMSG_ReadRevision = "Error Calling PK_ReadRevision()";
		public const string PK_ERRMSG_SetVirtualKeyCodeTable = "Error Calling PK_SetVirtualKeyCodeTable()";

		/// <summary>
		/// Most settings in this group come as a Set and Get pair of messages, one per direction.
		/// </summary>
		public const string WD_ERRMSG_Initialize = "Error Calling WD_Initialize()";
		public const string WD_ERRMSG_Terminate = "Error Calling WD_Terminate()";
		public const string WD_ERRMSG_SetResetType = "Error Calling WD_SetResetType()";
		public const string WD_ERRMSG_GetResetType = "Error Calling WD_GetResetType()";
		public const string WD_ERRMSG_EnableReset = "Error Calling WD_EnableReset()";
		public const string WD_ERRMSG_IsEnableReset = "Error Calling WD_IsEnableReset()";
		public const string WD_ERRMSG_IsWatchDogReset = "Error Calling WD_IsWatchDogReset()";
		public const string WD_ERRMSG_StartTimer = "Error Calling WD_StartTimer()";
		public const string WD_ERRMSG_StopTimer = "Error Calling WD_StopTimer()";
		public const string WD_ERRMSG_IsStartTimer = "Error Calling WD_IsStartTimer()";
		public const string WD_ERRMSG_SetTimerInterval = "Error Calling WD_SetTimerInterval()";
		public const string WD_ERRMSG_GetTimerInterval = "Error Calling WD_GetTimerInterval()";
		public const string WD_ERRMSG_ClearTimer = "Error Calling WD_ClearTimer()";

		public const string PS_ERRMSG_Initialize = "Error Calling PS_Initialize()";
		public const string PS_ERRMSG_Terminate = "Error Calling PS_Terminate()";
		public const string PS_ERRMSG_GetStatus = "Error Calling PS_GetStatus()";
		public const string PS_ERRMSG_SetDetectMask = "Error Calling PS_SetDetectMask()";
		public const string PS_ERRMSG_GetDetectMask = "Error Calling PS_GetDetectMask()";
		/// <summary>
		/// These texts name a failed part or condition rather than a call, so they read as status
		/// reports instead of call errors.
		/// </summary>
		public const string PS_ERRMSG_FAN0 = "FAN0 Fail";
		public const string PS_ERRMSG_FAN1 = "FAN1 Fail";
		public const string PS_ERRMSG_PMCFPGA = "PMC FPGA Fail";
		public const string PS_ERRMSG_BOARDFPGA = "Borad FPGA Fail";
		public const string PS_ERRMSG_PMCPOWER = "PMC Power Fail";
		public const string PS_ERRMSG_BOARDPOWER = "Board Power Fail";
		public const string PS_ERRMSG_TEMPOVER = "Power Temp Over";

		/// <summary>
		/// The two shutdown prompts in this group differ only in the item that could not be read.
		/// </summary>
		public const string CPUC_ERRMSG_NotifyShutdownCPUBoard = "Can't read a CPU Board revision.\r\nDo you want to shutdown ?";
		public const string CPUC_ERRMSG_NotifyShutdownUFPGA = "Can't read a USER FPGA revision.\r\nDo you want to shutdown ?";

		public const string CPUC_ERRMSG_Initialize = "Error Calling CPUC_Initialize()";
		public const string CPUC_ERRMSG_Terminate = "Error Calling CPUC_Terminate()";
		public const string CPUC_ERRMSG_ReadCPUBoardRevision = "Error Calling CPUC_ReadCPUBoardRevision()";
		public const string CPUC_ERRMSG_ReadUSERFPGARevision = "Error Calling CPUC_ReadUSERFPGARevision()";
		public const string CPUC_ERRMSG_SetLCDStatus = "Error Calling CPUC_SetLCDStatus()";
		public const string CPUC_ERRMSG_GetLCDStatus = "Error Calling CPUC_GetLCDStatus()";
		public const string CPUC_ERRMSG_SetLEDStatus = "Error Calling CPUC_SetLEDStatus()";
		public const string CPUC_ERRMSG_GetLEDStatus = "Error Calling CPUC_GetLEDStatus()";
		public const string CPUC_ERRMSG_GetInputSignalStatus = "Error Calling CPUC_GetInputSignalStatus()";

		public const string IFC_ERRMSG_NotifyShutdownConfigurationHWC = "Can't Configuration HWC.\r\nDo you want to shutdown ?";

		public const string IFC_ERRMSG_Initialize = "Error Calling IFC_Initialize()";
		public const string IFC_ERRMSG_Terminate = "Error Calling IFC_Terminate()";
		public const string IFC_ERRMSG_GetTemperature = "Error Calling IFC_GetTemperature()";
		public const string IFC_ERRMSG_Buzzer = "Error Calling IFC_Buzzer()";
		public const string IFC_ERRMSG_SetLEDStatus = "Error Calling IFC_SetLEDStatus()";
		public const string IFC_ERRMSG_GetLEDStatus = "Error Calling IFC_GetLEDStatus()";
		public const string IFC_ERRMSG_ConfigurationHWC = "Error Calling IFC_ConfigurationHWC()";
		public const string IFC_ERRMSG_GetHWCConfigurationStatus = "Error Calling IFC_GetHWCConfigurationStatus()";

		/// <summary>
		/// Temperature messages follow one pattern, Temperature plus a location plus Over, with one
		/// constant per location.
		/// </summary>
		public const string ERRMSG_TEMPERATURE_IFLOCAL = "Temperature IF/Local Over";
		public const string ERRMSG_TEMPERATURE_RFMICRO = "Temperature RF/Micro Over";
		public const string ERRMSG_TEMPERATURE_SGOPTION = "Temperature SG Option Over";
		public const string ERRMSG_TEMPERATURE_MEASURE = "Temperature Measure Over";
		public const string ERRMSG_TEMPERATURE_OPTION3 = "Temperature Option3 Over";
		public const string ERRMSG_TEMPERATURE_EXHAUSTVENT = "Temperature Exhaust Vent Over";
		public const string ERRMSG_TEMPERATURE_INTAKEVENT = "Temperature Intake Vent Over";
		public const string ERRMSG_TEMPERATURE_OPTION1 = "Temperature Option1 Over";
		public const string ERRMSG_TEMPERATURE_OPTION2 = "Temperature Option2 Over";

		protected CommonMessage()
		{
		}

		/// <summary>
		/// A parameterless void delegate type; nothing in this class invokes it, it only declares
		/// the signature for callers.
		/// </summary>
		public delegate void CallBackGUIDisable();
	}
}
