/*
 * Declares the entry points of the native CPUCommon.dll with the numeric codes and bit masks
 * passed to and returned from them. The class is abstract and holds only constants and static
 * externs, so it is used without an instance.
 */
using System.Runtime.InteropServices;

namespace Melvedex.Service.Common
{
	public abstract class CPUCommon
	{
		public const	uint	CPUC_ERROR_SUCCESS =			0x00000000;
		public const	uint	CPUC_ERROR_INVALID_HANDLE =		0x00000001;
		public const	uint	CPUC_ERROR_INVALID_PARAMETER =	0x00000002;
		public const	uint	CPUC_ERROR_INVALID_CALL =		0x00000003;
		public const	uint	CPUC_ERROR_WIN32API =			0x00000004;
		public const	uint	CPUC_ERROR_IB_DLL =				0x00000005;
		public const	uint	CPUC_ERROR_UFPGA_DLL =			0x00000006;
		public const	uint	CPUC_ERROR_OTHER =				0x00000007;

		/// <summary>
		/// Each LED and input-signal constant is a single bit, so masks combine with |. For
		/// example, CPUC_LED1 | CPUC_LED3 is 0x5, and a value from CPUC_GetInputSignalStatus is
		/// tested with &amp;.
		/// </summary>
		public const	uint	CPUC_LED1 =						0x00000001;
		public const	uint	CPUC_LED2 =						0x00000002;
		public const	uint	CPUC_LED3 =						0x00000004;
		public const	uint	CPUC_LED4 =						0x00000008;

		public const	uint	CPUC_INPUTSIGNAL1 =				0x00000001;
		public const	uint	CPUC_INPUTSIGNAL2 =				0x00000002;
		public const	uint	CPUC_INPUTSIGNAL3 =				0x00000004;
		public const	uint	CPUC_INPUTSIGNAL4 =				0x00000008;

		/// <summary>
		/// By default, bool returns and out bool arguments are marshaled as 4-byte Win32 BOOL
		/// values.
		/// </summary>
		[DllImport("CPUCommon.dll")]		public	static extern	bool	CPUC_Initialize();
		[DllImport("CPUCommon.dll")]		public	static extern	bool	CPUC_Terminate();
		[DllImport("CPUCommon.dll")]		public	static extern	bool	CPUC_ReadCPUBoardRevision(out uint lpRevision);
		[DllImport("CPUCommon.dll")]		public	static extern	bool	CPUC_ReadUSERFPGARevision(out uint lpRevision);
		[DllImport("CPUCommon.dll")]		public	static extern	bool	CPUC_SetLCDStatus(bool bOn);
		[DllImport("CPUCommon.dll")]		public	static extern	bool	CPUC_GetLCDStatus(out bool lpOn);
		[DllImport("CPUCommon.dll")]		public	static extern	bool	CPUC_SetLEDStatus(uint dwLED);
		[DllImport("CPUCommon.dll")]		public	static extern	bool	CPUC_GetLEDStatus(out uint lpLED);
		[DllImport("CPUCommon.dll")]		public	static extern	bool	CPUC_GetInputSignalStatus(out uint lpInputSignal);
		
		[DllImport("CPUCommon.dll")]		public	static extern	uint	CPUC_GetLastError();
	}
}
