/*
 * Wraps PowerControl.dll through P/Invoke: initialize and terminate calls, a power-on flag setter
 * and getter, reset and power-off commands, and PC_GetLastError, which returns a UInt32 in the
 * PC_ERROR_* range when a Boolean call gives false.
 */
using System;
using System.Runtime.InteropServices;

namespace Melvedex.Service.Common
{
	public abstract class PowerControl
	{
		public const UInt32 PC_ERROR_SUCCESS = 0;
		public const UInt32 PC_ERROR_INVALID_HANDLE       = 1;
		public const UInt32 PC_ERROR_INVALID_PARAMETER    = 2;
		public const UInt32 PC_ERROR_INVALID_CALL         = 3;
		public const UInt32 PC_ERROR_WIN32API             = 4;
		public const UInt32 PC_ERROR_IB_DLL               = 5;
		public const UInt32 PC_ERROR_UFPGA_DLL            = 6;
		public const UInt32 PC_ERROR_OTHER                = 7;


		/// <summary>
		/// These are reset types for PC_Reset. They differ from WatchDog's WD_POWERONRESET and
		/// WD_SOFTRESET values (0x0200 and 0), so the two sets cannot be swapped.
		/// </summary>
		public const UInt32 PC_POWERONRESET   = 3;
		public const UInt32 PC_SOFTREST       = 1;
	

		[DllImport( "PowerControl.dll" )]  
		public static extern Boolean  PC_Initialize();

		[DllImport( "PowerControl.dll" )]  
		public static extern Boolean  PC_Terminate();

		[DllImport( "PowerControl.dll" )]  
		public static extern Boolean  PC_SetPowerOnFlag(Boolean bFlag);

		[DllImport( "PowerControl.dll" )]  
		public static extern Boolean  PC_GetPowerOnFlag(out Boolean pbFlag);

		[DllImport( "PowerControl.dll" )]  
		public static extern Boolean  PC_Reset(UInt32 dwRestType);

		[DllImport( "PowerControl.dll" )]  
		public static extern Boolean  PC_PowerOff();

		[DllImport( "PowerControl.dll" )]  
		public static extern UInt32   PC_GetLastError();
	}
}
