/*
 * Wraps WatchDog.dll through P/Invoke. Each setting has a Set call and a matching Get or Is call
 * that reports the value through an out parameter. The timer has start, stop and clear calls, and
 * the reset type and interval take the WD_* codes declared here. Every call except WD_GetLastError
 * returns Boolean, leaving detail to the UInt32 that WD_GetLastError returns.
 */
using System;
using System.Runtime.InteropServices;

namespace Melvedex.Service.Common
{
	public abstract class  WatchDog
	{
		public const UInt32 WD_ERROR_SUCCESS = 0;
		public const UInt32 WD_ERROR_INVALID_HANDLE       = 1;
		public const UInt32 WD_ERROR_INVALID_PARAMETER    = 2;
		public const UInt32 WD_ERROR_INVALID_CALL         = 3;
		public const UInt32 WD_ERROR_WIN32API             = 4;
		public const UInt32 WD_ERROR_IB_DLL               = 5;
		public const UInt32 WD_ERROR_UFPGA_DLL            = 6;
		public const UInt32 WD_ERROR_OTHER                = 7;


		/// <summary>
		/// These are reset-type codes for WD_SetResetType. WD_SOFTRESET is 0, so it cannot be ORed
		/// in as a flag; it only differs from WD_POWERONRESET by lacking the 0x0200 bit.
		/// </summary>
		public const UInt32 WD_POWERONRESET   =	0x0200;
		public const UInt32 WD_SOFTRESET      =	0x0000;
	
		/// <summary>
		/// The interval values are consecutive codes 0 to 7, not durations. WD_16SEC is 3, for
		/// example, so passing a raw time such as 16 to WD_SetTimerInterval lies outside this
		/// range.
		/// </summary>
		public const UInt32 WD_256MSEC        = 0;
		public const UInt32 WD_1SEC           = 1;
		public const UInt32 WD_4SEC           = 2;
		public const UInt32 WD_16SEC          = 3;
		public const UInt32 WD_32SEC          = 4;
		public const UInt32 WD_64SEC          = 5;
		public const UInt32 WD_128SEC         = 6;
		public const UInt32 WD_256SEC         = 7;

		[DllImport( "WatchDog.dll" )]  
		public static extern Boolean  WD_Initialize();

		[DllImport( "WatchDog.dll" )]  
		public static extern Boolean  WD_Terminate();

		/// <summary>
		/// dwRestType takes one of the reset-type codes above, WD_POWERONRESET or WD_SOFTRESET.
		/// </summary>
		[DllImport( "WatchDog.dll" )]  
		public static extern Boolean  WD_SetResetType(UInt32 dwRestType);

		[DllImport( "WatchDog.dll" )]  
		public static extern Boolean  WD_GetResetType(out UInt32 pdwRestType);

		[DllImport( "WatchDog.dll" )]  
		public static extern Boolean  WD_EnableReset(Boolean bEnable);

		[DllImport( "WatchDog.dll" )]  
		public static extern Boolean  WD_IsEnableReset(out Boolean pbEnable);

		[DllImport( "WatchDog.dll" )]  
		public static extern Boolean  WD_IsWatchDogReset(out Boolean pbWatchDogReset);

		[DllImport( "WatchDog.dll" )]  
		public static extern Boolean  WD_StartTimer();

		[DllImport( "WatchDog.dll" )]  
		public static extern Boolean  WD_StopTimer();

		[DllImport( "WatchDog.dll" )]  
		public static extern Boolean  WD_IsStartTimer(out Boolean pbStartTimer);

		[DllImport( "WatchDog.dll" )]  
		public static extern Boolean  WD_SetTimerInterval(UInt32 dwInterval);

		[DllImport( "WatchDog.dll" )]  
		public static extern Boolean  WD_GetTimerInterval(out UInt32 pdwInterval);

		[DllImport( "WatchDog.dll" )]  
		public static extern Boolean  WD_ClearTimer();

		[DllImport( "WatchDog.dll" )]  
		public static extern UInt32   WD_GetLastError();
		
	}
}
