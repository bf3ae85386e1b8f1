/*
 * Declares the managed side of a native panel-key library: its constants, structures and delegates
 * mirror a C interface, and each static extern method forwards straight to PanelKey.dll through
 * P/Invoke with default marshalling. There are separate initialization calls for a service, which
 * registers a PK_CALLBACKSERVICE, and for an application. A single PK_Terminate call ends either
 * one. Per-device settings take a dwIndex and come as Set/Get pairs, with the Get side reporting
 * through out parameters. Every call except PK_GetLastError returns only a Boolean, so any further
 * detail comes from the UInt32 that PK_GetLastError returns.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Melvedex.Service.Common
{
	/// <summary>
	/// The class is abstract and every member is a constant, nested type, delegate or static extern
	/// method, so it works only as a container and is never instantiated.
	/// </summary>
	public abstract class PanelKey
	{
		public const UInt32 DEFAULT = 0;


		/// <summary>
		/// These error codes are plain UInt32 values from 0 to 7, the same type that
		/// PK_GetLastError returns.
		/// </summary>
		public const UInt32 PK_ERROR_SUCCESS              = 0;
		public const UInt32 PK_ERROR_INVALID_HANDLE       = 1;
		public const UInt32 PK_ERROR_INVALID_PARAMETER    = 2;
		public const UInt32 PK_ERROR_INVALID_CALL         = 3;
		public const UInt32 PK_ERROR_WIN32API             = 4;
		public const UInt32 PK_ERROR_IB_DLL               = 5;
		public const UInt32 PK_ERROR_FPGA_DLL             = 6;
		public const UInt32 PK_ERROR_OTHER                = 7;


		/// <summary>
		/// These direction values are Int32, while the struct field dwDirection is UInt32, so
		/// storing them needs a cast.
		/// </summary>
		public const Int32  PK_ENCODERRIGHT               = 0;
		public const Int32  PK_ENCODERLEFT                = 1;


		/// <summary>
		/// The mouse event codes start at 1, so none of them equals DEFAULT (0). They are Int32,
		/// while dwMouseEvent is UInt32.
		/// </summary>
		public const Int32  PK_MOUSEUP                    = 1;
		public const Int32  PK_MOUSEDOWN                  = 2;
		public const Int32  PK_MOUSELEFT                  = 3;
		public const Int32  PK_MOUSERIGHT                 = 4;
		public const Int32  PK_MOUSELBUTTON               = 5;
		public const Int32  PK_MOUSERBUTTON               = 6;
		public const Int32  PK_MOUSECBUTTON               = 7;
		public const Int32  PK_MOUSEWHEELUP               = 8;
		public const Int32  PK_MOUSEWHEELDOWN             = 9;


		/// <summary>
		/// The structs use default sequential layout, and each Boolean field marshals as a 4-byte
		/// Win32 BOOL. Field order and types must therefore match the native definition exactly.
		/// </summary>
		public struct PK_ENCODERVIRTUALKEY {
			public UInt32   	 dwDirection;
			public UInt32   	 dwVirtualKeyCode;
			public Boolean		 bCtrl;
			public Boolean		 bShift;
			public Boolean		 bAlt;
			public UInt32		 dwMouseEvent;
			public UInt32		 dwValue;
		};

		public struct PK_SHIFTVIRTUALKEY {
			public UInt32   	 dwPanelKeyCode;
			public UInt32   	 dwVirtualKeyCode;
			public Boolean		 bCtrl;
			public Boolean		 bShift;
			public Boolean		 bAlt;
			public UInt32		 dwMouseEvent;
			public UInt32		 dwValue;
		};

		/// <summary>
		/// This struct differs from PK_SHIFTVIRTUALKEY only by bRepeat after dwVirtualKeyCode.
		/// Moving or removing that field shifts the offset of every later field.
		/// </summary>
		public struct PK_VIRTUALKEY {
			public UInt32   	 dwPanelKeyCode;
			public UInt32   	 dwVirtualKeyCode;
			public Boolean		 bRepeat;
			public Boolean		 bCtrl;
			public Boolean		 bShift;
			public Boolean		 bAlt;
			public UInt32		 dwMouseEvent;
			public UInt32		 dwValue;
		};


		/// <summary>
		/// If native code calls this delegate after PK_SetCallBack returns, the caller must keep a
		/// reference to the delegate instance for as long as callbacks can arrive, or the garbage
		/// collector may reclaim it.
		/// </summary>
		public delegate void PK_CALLBACK(
			UInt32              dwIndex       ,
			Boolean             bPanelKey     ,
			UInt32              dwPanelKeyCode,
			Boolean             bEncoderKey   ,
			UInt32              dwEncoderKeyCode );

		[DllImport("PanelKey.dll")]
		public static extern Boolean PK_InitializeForService(PK_CALLBACKSERVICE   pCallBackService);

		/// <summary>
		/// Each ref struct parameter is marshalled from a native pointer. As with PK_CALLBACK, keep
		/// the delegate given to PK_InitializeForService referenced while it may be called.
		/// </summary>
		public delegate void PK_CALLBACKSERVICE(
			UInt32              dwIndex       ,
			Boolean             bPanelKey     ,
			ref PK_VIRTUALKEY   pPanelKey     ,
			Boolean             bShiftPanelKey,
			ref PK_SHIFTVIRTUALKEY pShiftPanelKey,
			Boolean             bEncoderKey   ,
			ref PK_ENCODERVIRTUALKEY pEncoderKey );
	
		[DllImport( "PanelKey.dll" )]  
		public static extern Boolean  PK_InitializeForApplication();

		[DllImport( "PanelKey.dll" )]  
		public static extern Boolean  PK_Terminate();

		[DllImport( "PanelKey.dll" )]  
		public static extern Boolean  PK_SetEncoderBufferingTime(UInt32 dwIndex, UInt32 dwTime);

		[DllImport( "PanelKey.dll" )]  
		public static extern Boolean  PK_GetEncoderBufferingTime(UInt32 dwIndex, out UInt32 pdwTime);

		[DllImport( "PanelKey.dll" )]  
		public static extern Boolean  PK_SetEncoderAcceleration (UInt32 dwIndex, UInt32 dwPowX, UInt32 dwMaxCount);

		[DllImport( "PanelKey.dll" )]  
		public static extern Boolean  PK_GetEncoderAcceleration (UInt32 dwIndex, out UInt32 pdwPowX, out UInt32 pdwMaxCount);
				
		[DllImport( "PanelKey.dll" )]  
		public static extern Boolean  PK_SetEnablePanelKey(UInt32 dwIndex, Boolean bEnable);

		[DllImport( "PanelKey.dll" )]  
		public static extern Boolean  PK_GetEnablePanelKey(UInt32 dwIndex, out Boolean pbEnable);

		[DllImport( "PanelKey.dll" )]  
		public static extern Boolean  PK_ReadRevision(UInt32 dwIndex, out UInt32 lpRevision);

		[DllImport( "PanelKey.dll" )]  
		public static extern Boolean  PK_SetEnableShiftKeyControl(UInt32 dwIndex, Boolean bEnable);

		[DllImport( "PanelKey.dll" )]  
		public static extern Boolean  PK_GetEnableShiftKeyControl(UInt32 dwIndex, out Boolean pbEnable);
			
		/// <summary>
		/// The arrays are marshalled in only, as pointers, so the native side learns their length
		/// solely from the matching count argument, and no count may exceed its array's Length. The
		/// table name string is sent as ANSI, the DllImport default.
		/// </summary>
		[DllImport( "PanelKey.dll" )]  
		public static extern Boolean  PK_SetVirtualKeyCodeTable (UInt32 dwIndex, String lpszTableName,
			[In] PK_VIRTUALKEY[] lpVirtualKey, UInt32 dwVirtualKeyCount,
			[In] PK_SHIFTVIRTUALKEY[] lpShiftVirtualKey, UInt32 dwShiftVirtualKeyCount,
			[In] PK_ENCODERVIRTUALKEY[] lpEncoderVirtualKey, UInt32 dwEncoderVirtualKeyCount);

		[DllImport( "PanelKey.dll" )]  
		public static extern Boolean  PK_ClearVirtualKeyCodeTable (UInt32 dwIndex);

		[DllImport( "PanelKey.dll" )]  
		public static extern Boolean  PK_SetActiveVirtualKeyCodeTable(UInt32 dwIndex, String lpszTableName);

		/// <summary>
		/// The StringBuilder is passed as a writable ANSI buffer sized by its Capacity, so the
		/// caller must give it enough capacity for the table name before the call.
		/// </summary>
		[DllImport( "PanelKey.dll" )]  
		public static extern Boolean  PK_GetActiveVirtualKeyCodeTable(UInt32 dwIndex, StringBuilder  lpszTableName);

		/// <summary>
		/// The array and count rule of PK_SetVirtualKeyCodeTable applies here too: pdwPanelKey
		/// pairs with dwPanelKeyCount, and pdwEncoderPanelKey pairs with dwEncoderPanelKeyCount.
		/// </summary>
		[DllImport( "PanelKey.dll" )]  
		public static extern	Boolean  PK_SetCallBack (UInt32 dwIndex, 
					PK_CALLBACK pCallBack, 
					[In] UInt32[] pdwPanelKey	     , UInt32 dwPanelKeyCount,
					[In] UInt32[] pdwEncoderPanelKey, UInt32 dwEncoderPanelKeyCount);

		/// <summary>
		/// Returns a UInt32 code rather than a Boolean; read it after a call that returned false.
		/// </summary>
		[DllImport( "PanelKey.dll" )]  
		public static extern UInt32   PK_GetLastError();
	}
}
