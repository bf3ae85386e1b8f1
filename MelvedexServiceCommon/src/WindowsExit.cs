/*
 * Shuts down, powers off, reboots or logs off Windows. Each public method first calls Privilege,
 * which opens the current process token, looks up the LUID of the shutdown privilege and enables
 * it with AdjustTokenPrivileges. It then calls ExitWindowsEx with EWX_FORCE plus the matching
 * action flag. Privilege's result is not checked, so the Boolean each method returns comes from
 * ExitWindowsEx alone.
 */
using System;
using System.Runtime.InteropServices;

namespace Melvedex.Service.Common
{
	public abstract class WindowsExit
	{
		#region 列挙体

		[Flags]
		public enum ExitWindowExFlags : uint{
			/// <summary>
			/// EWX_LOGOFF is 0, so ORing it in changes nothing, and Logoff passes EWX_FORCE (4)
			/// alone.
			/// </summary>
			EWX_LOGOFF   = 0,
			EWX_SHUTDOWN = 0x00000001,
			EWX_REBOOT   = 0x00000002,
			EWX_FORCE    = 0x00000004,			
			EWX_POWEROFF = 0x00000008,
		}

		#endregion

		#region 構造体

		/// <summary>
		/// With Pack=1 and a 64-bit Luid, LUID_AND_ATTRIBUTES takes 12 bytes and TOKEN_PRIVILEGES
		/// takes 16. The single inline entry is why Privilege sets PrivilegeCount to 1.
		/// </summary>
		[StructLayout(LayoutKind.Sequential,Pack=1)]
			public struct LUID_AND_ATTRIBUTES {
			public long  Luid;
			public UInt32 Attributes;
		}

		[StructLayout(LayoutKind.Sequential,Pack=1)]
			public struct TOKEN_PRIVILEGES {
			public UInt32			  PrivilegeCount;
			public LUID_AND_ATTRIBUTES Privilege;
		}
		#endregion

		#region 定数

		/// <summary>
		/// Opening the token combines these access rights as 0x20 | 0x08 = 0x28, enough to both
		/// query and adjust its privileges.
		/// </summary>
		private const uint TOKEN_ADJUST_PRIVILEGES = 0x00000020;
		private const uint TOKEN_QUERY             = 0x00000008;
		private const uint SE_PRIVILEGE_ENABLED    = 0x00000002;
		private const string SE_SHUTDOWN_NAME      = "SeShutdownPrivilege";

		#endregion

		#region 宣言

		/// <summary>GetCurrentProcessを宣言</summary>
		[DllImport("kernel32.dll", SetLastError=false, CharSet=CharSet.Ansi)]
		private static extern IntPtr GetCurrentProcess();

		/// <summary>OpenProcessTokenを宣言</summary>
		[DllImport("advapi32.dll", SetLastError=false, CharSet=CharSet.Ansi)]
		private static extern bool OpenProcessToken(IntPtr processHandle,
			uint desiredAccess,
			ref IntPtr tokenHandle);

		/// <summary>LookupPrivilegeValueを宣言</summary>
		[DllImport("advapi32.dll",SetLastError=false, CharSet=CharSet.Ansi)]
		private static extern bool LookupPrivilegeValue(
			string systemName,
			string name,
			ref long luid);

		/// <summary>AdjustTokenPrivilegesを宣言</summary>
		[DllImport("advapi32.dll", SetLastError=false, CharSet=CharSet.Ansi)]
		private static extern bool AdjustTokenPrivileges(
			IntPtr tokenHandle,
			bool disableAllPrivilege,
			ref TOKEN_PRIVILEGES newState,
			uint bufferLength,
			IntPtr previousState,
			IntPtr returnLength);

		/// <summary>ExitWindowsExを宣言</summary>
		[DllImport("user32.dll", SetLastError=false, CharSet=CharSet.Ansi)]
		private static extern bool ExitWindowsEx(
			ExitWindowExFlags flags, uint reserved);
		#endregion

		#region メソッド
		static public bool Shutdown()
		{
			Privilege();
			// EWX_SHUTDOWN | EWX_FORCE = 5.
			return ExitWindowsEx(
				ExitWindowExFlags.EWX_SHUTDOWN		| 
				ExitWindowExFlags.EWX_FORCE,0);
		}

		static public bool PowerOff()
		{
			Privilege();
			// EWX_FORCE | EWX_POWEROFF = 12.
			return ExitWindowsEx(
				ExitWindowExFlags.EWX_FORCE			| 
				ExitWindowExFlags.EWX_POWEROFF,0);			
		}

		static public bool Reboot()
		{
			Privilege();
			// EWX_REBOOT | EWX_FORCE = 6.
			return ExitWindowsEx(
				ExitWindowExFlags.EWX_REBOOT  |
				ExitWindowExFlags.EWX_FORCE,0);
		}

		static public bool Logoff()
		{
			Privilege();
			return ExitWindowsEx(
				ExitWindowExFlags.EWX_FORCE,0);
		}

		/// <summary>
		/// 特権を得る
		/// </summary>
		static private bool Privilege()
		{
			// Starts at zero because OpenProcessToken fills it through ref.
			IntPtr hToken  = IntPtr.Zero;
			long luid;
			// The struct is left uninitialized because every field is assigned before it is passed
			// by ref; C# definite assignment requires that.
			TOKEN_PRIVILEGES newState;

			// プロセス特権情報を取得する。
			if (OpenProcessToken(GetCurrentProcess(),
				TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY, ref hToken))
			{
				// LookupPrivilegeValue関数を使ってLUIDを調べて
				// TOKEN_PRIVILEGES構造体にする。
				luid = 0;
				// A null system name looks the privilege up on the local machine.
				if (LookupPrivilegeValue(null, SE_SHUTDOWN_NAME, ref luid))
				{				
					newState.PrivilegeCount = 1;
					newState.Privilege.Luid = luid;
					newState.Privilege.Attributes = SE_PRIVILEGE_ENABLED;
					
					// A bufferLength of 0 with null previousState and returnLength asks for no
					// copy of the old privileges, and the API's Boolean is returned as is.
					return AdjustTokenPrivileges(
						hToken, false, ref newState, 0, IntPtr.Zero,IntPtr.Zero);
				}
			}

			// Reached when the token cannot be opened or the privilege name cannot be looked up.
			return false;
		}

		#endregion
	}
}
