/*
 * Shuts down, restarts or logs off Windows through the Win32 API. DoExitWindows first enables the
 * shutdown privilege on the current process token (SetShutdownPrivilege), because ExitWindowsEx
 * needs it. It then passes the caller's flags straight to ExitWindowsEx. Any failed call or
 * exception becomes a false result.
 */
using System;
using System.Runtime.InteropServices;
namespace BootLoaderService
{
	/// <summary>
	/// ShutDown에 대한 요약 설명입니다.
	/// </summary>
	public class ShutDown
	{
		public enum Flag : int
		{
			Logoff = 0,
			Shutdown = 1,
			Reboot = 2,
			Force = 4,
			Poweroff = 8,
			ForceIfHung = 16,
		}

		/// <summary>
		/// Pack = 4 places the 8-byte Luid right after the 4-byte PrivilegeCount at offset 4,
		/// matching the native layout where a LUID is two 4-byte parts.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 4)]
		public struct LUID_AND_ATTRIBUTES
		{
			public long Luid;
			public int Attributes;
		}

		[StructLayout(LayoutKind.Sequential, Pack = 4)]
		public struct TOKEN_PRIVILEGES
		{
			public int PrivilegeCount;
			/// <summary>
			/// A single entry instead of an array fits because PrivilegeCount is always set to 1.
			/// </summary>
			public LUID_AND_ATTRIBUTES Privileges;
		}

		[DllImport("user32.dll", EntryPoint = "ExitWindowsEx", SetLastError = true)]
		private static extern bool ExitWindowsEx(int flag, int reserved);
		[DllImport("advapi32.dll", EntryPoint = "OpenProcessToken", SetLastError = true)]
		private static extern bool OpenProcessToken(IntPtr ProcessHandle, int DesiredAccess, ref IntPtr TokenHandle);
		[DllImport("advapi32.dll", EntryPoint = "LookupPrivilegeValue", SetLastError = true)]
		private static extern bool LookupPrivilegeValue(string lpSystemName, string lpName, ref long lpLuid);
		[DllImport("advapi32.dll", EntryPoint = "AdjustTokenPrivileges", SetLastError = true)]
		private static extern bool AdjustTokenPrivileges(IntPtr TokenHandle, bool DisableAllPrivileges, ref TOKEN_PRIVILEGES NewState, int BufferLength, IntPtr PreviousState, IntPtr ReturnLength);

		public ShutDown()
		{
		}

		/// <summary>
		/// flag is an int so Flag values can be OR-ed; for example, (int)(Flag.Reboot | Flag.Force)
		/// gives 6. Returns true only when the privilege was enabled and ExitWindowsEx accepted the
		/// request.
		/// </summary>
		public static bool DoExitWindows(int flag)
		{
			try
			{
				bool ret = SetShutdownPrivilege();
				if(!ret)
					return false;
				ret = ExitWindowsEx(flag, 0);
				if(!ret)
					return false;
			}
			catch(Exception)
			{
				return false;
			}
			return true;
		}

		private static bool SetShutdownPrivilege()
		{
			IntPtr processHandle = System.Diagnostics.Process.GetCurrentProcess().Handle;
			IntPtr tokenHandle = IntPtr.Zero;
			// TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY
			if(!OpenProcessToken(processHandle, 40, ref tokenHandle))
				return false;
			long luid = 0;
			if(!LookupPrivilegeValue(null, "SeShutdownPrivilege", ref luid))
				return false;
			TOKEN_PRIVILEGES tokenPrivileges = new TOKEN_PRIVILEGES();
			tokenPrivileges.PrivilegeCount = 1;
			tokenPrivileges.Privileges = new LUID_AND_ATTRIBUTES();
			tokenPrivileges.Privileges.Luid = luid;
			// SE_PRIVILEGE_ENABLED
			tokenPrivileges.Privileges.Attributes = 2;
			// BufferLength 0 with null PreviousState and ReturnLength asks for no copy of the
			// previous privilege state.
			if(!AdjustTokenPrivileges(tokenHandle, false, ref tokenPrivileges, 0, IntPtr.Zero, IntPtr.Zero))
				return false;
			return true;
		}
	}
}
