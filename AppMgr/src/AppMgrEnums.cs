using System;

namespace AppMgr
{
	/// <summary>
	/// Who cancels the running commands: the manager itself, or the stop of an application.
	/// </summary>
	public enum eCancelType
	{
		GLOBAL_SELF = 1,
		GLOBAL_SUSPEND = 2
	}

	/// <summary>
	/// Cancel of a recall from its splash menu button.
	/// </summary>
	public enum eRECAL_PARAM_CTRL
	{
		Cancel = 3
	}

	/// <summary>
	/// Results of StdMgrSend (AppMgrRemote.Ret).
	/// </summary>
	public enum ErrorCode2
	{
		ERR_SUCCESS = 0,
		ERR_TIMEOUT = 5
	}

	public enum eAppMgrResult
	{
		COM_TIMEOUT = ErrorCode2.ERR_TIMEOUT
	}

	/// <summary>
	/// Flags m_SCPICmdTo*: the command is (not) sent on.
	/// </summary>
	public enum eSetEvent
	{
		NOEVENT = 0,
		EVENT = 1
	}

	/// <summary>
	/// Menu page of the splash menu that holds the Cancel button.
	/// </summary>
	public enum eCHG_MENU_PATH_INHIBIT
	{
		MENU_PATH_SHIFT_GROUP_OPT = 1
	}

	/// <summary>
	/// ESR result an application reports for a command it could not execute; it lies outside the
	/// ESR byte and becomes a DDE error.
	/// </summary>
	public enum eSysEventBits
	{
		CMB_ECL = 0x100
	}

	/// <summary>
	/// ExitWindowsEx flags of a shutdown (EWX_SHUTDOWN | EWX_FORCEIFHUNG).
	/// </summary>
	public enum eExitMode
	{
		SHUTDOWN = AppMgrCtrl.m_Shutdown | AppMgrCtrl.m_ForceIfHung
	}

	/// <summary>
	/// Button of the CAL menu that closes it.
	/// </summary>
	public enum AppMgrCalNo
	{
		Close = 7
	}

	/// <summary>
	/// Measurement phases of the OSA that forbid a command (DCNTL OSAInfo measure phase).
	/// </summary>
	public enum ePhase
	{
		ONCE = MeasPhaseList.Single_Measure,
		SWEEP = MeasPhaseList.Repeat_Measure,
		LOGGING = MeasPhaseList.Interval,
		AUTO = MeasPhaseList.Auto_Measure,
		CALIBRATION = MeasPhaseList.Calibration,
		PMSTART = MeasPhaseList.Power_Monitor_Measurement
	}

	/// <summary>
	/// Switch of a DCNTL option: installed or not.
	/// </summary>
	public enum eOptionInfo
	{
		NOTHAVE = 0,
		HAVE = 1
	}
}
