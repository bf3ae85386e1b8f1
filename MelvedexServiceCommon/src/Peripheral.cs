/*
 * Wraps Peripheral.dll through P/Invoke. PS_Initialize registers a PS_DetectProc together with a
 * context pointer. The mask and status calls exchange UInt32 bit sets built from the PS_* flags.
 * PS_GetLastError returns a UInt32 in the PS_ERROR_* range for detail after a false result.
 */
using System;
using System.Runtime.InteropServices;

namespace Melvedex.Service.Common
{
	public abstract class Peripheral
	{
		/// <summary>
		/// Keep this delegate referenced for as long as native code can call it. dwEvent has the
		/// same UInt32 type as the PS_* flags.
		/// </summary>
		public delegate void	PS_DetectProc( UInt32 dwEvent, IntPtr lpCallBackParam );

		public const UInt32 PS_ERROR_SUCCESS = 0;
		public const UInt32 PS_ERROR_INVALID_HANDLE       = 1;
		public const UInt32 PS_ERROR_INVALID_PARAMETER    = 2;
		public const UInt32 PS_ERROR_INVALID_CALL         = 3;
		public const UInt32 PS_ERROR_WIN32API             = 4;
		public const UInt32 PS_ERROR_IB_DLL               = 5;
		public const UInt32 PS_ERROR_UFPGA_DLL            = 6;
		public const UInt32 PS_ERROR_OTHER                = 7;


		/// <summary>
		/// Each flag is a distinct power of two, so flags combine with |. For example, PS_FAN0 |
		/// PS_TEMPOVER is 65, and a single flag is tested with (value &amp; PS_FAN1) != 0.
		/// </summary>
		public const UInt32 PS_FAN0                       =   1;
		public const UInt32 PS_FAN1                       =   2;
		public const UInt32 PS_PMCFPGA                    =   4;
		public const UInt32 PS_BOARDFPGA                  =   8;
		public const UInt32 PS_PMCPOWER                   =  16;
		public const UInt32 PS_BOARDPOWER                 =  32;
		public const UInt32 PS_TEMPOVER                   =  64;


		[DllImport( "Peripheral.dll" )]  
		public static extern Boolean  PS_Initialize(PS_DetectProc lpDetectProc, IntPtr pContext);

		[DllImport( "Peripheral.dll" )]  
		public static extern Boolean  PS_Terminate();

		[DllImport( "Peripheral.dll" )]  
		public static extern Boolean  PS_GetStatus(out UInt32 pdwEvent);

		[DllImport( "Peripheral.dll" )]  
		public static extern Boolean  PS_SetDetectMask(UInt32 dwMask);

		[DllImport( "Peripheral.dll" )]  
		public static extern Boolean  PS_GetDetectMask(out UInt32 pdwMask);

		[DllImport( "Peripheral.dll" )]  
		public static extern UInt32  PS_GetLastError();

	}
}
