/*
 * Declares Kernel32 imports for named event objects, waiting and sleeping, plus the access right
 * and wait result codes they use; ExecFileElement uses them to synchronize with the programs it
 * starts.
 */
using System;
using System.Runtime.InteropServices;

namespace Melvedex.Service.Common
{
	public abstract class Event
	{
		/// <summary>
		/// The access right needed to call SetEvent on an event obtained through OpenEvent.
		/// </summary>
		public const uint EVENT_MODIFY_STATE = 0x00000002;

		public enum WaitResults : uint
		{
			WAIT_ABANDONED = 0x00000080,
			WAIT_OBJECT = 0x00000000,
			/// <summary>
			/// WAIT_OBJECT matches WAIT_OBJECT_0, the code returned when the wait ends because the
			/// object is signaled.
			/// </summary>
			WAIT_TIMEOUT = 0x00000102,
		}

		[DllImport("Kernel32.dll")]
		public static extern uint Sleep(uint timer);

		[DllImport("Kernel32.dll")]
		public static extern IntPtr CreateEvent(IntPtr eventAttributes, bool manualReset, bool initialState, string name);

		[DllImport("Kernel32.dll")]
		public static extern IntPtr OpenEvent(uint dwDesiredAccess, bool bInheritHandle, string lpName);

		[DllImport("Kernel32.dll")]
		public static extern bool CloseHandle(IntPtr eventHandle);

		[DllImport("Kernel32.dll")]
		public static extern bool SetEvent(IntPtr eventHandle);

		[DllImport("Kernel32.dll")]
		public static extern bool ResetEvent(IntPtr eventHandle);

		[DllImport("Kernel32.dll")]
		public static extern WaitResults WaitForSingleObject(IntPtr eventHandle, uint milliseconds);

		protected Event()
		{
		}
	}
}
