/*
 * Declares Win32 kernel calls for sleeping and for creating, opening, signaling, resetting,
 * waiting on and closing named event objects. Document.Open uses Sleep for its pause before
 * loading.
 */
using System;
using System.Runtime.InteropServices;

namespace Melvedex.Service.Common
{
	public abstract class Event
	{
		public const	uint	EVENT_MODIFY_STATE	= 0x0002;
		/// <summary>
		/// The time-out that makes WaitForSingleObject wait without limit.
		/// </summary>
		public const	uint	INFINITE	= 0xFFFFFFFF;

		/// <summary>
		/// WAIT_OBJECT stands for WAIT_OBJECT_0. A failed wait returns WAIT_FAILED, which has no
		/// member here and so arrives as an unnamed value.
		/// </summary>
		public enum	WaitResults	: uint
		{
			WAIT_ABANDONED		= 0x00000080,
			WAIT_OBJECT			= 0x00000000,
			WAIT_TIMEOUT		= 0x00000102
		}

		[DllImport("Kernel32.dll")]			public	static extern	uint	Sleep(uint timer);
		[DllImport("Kernel32.dll")]			public	static extern	IntPtr	CreateEvent(IntPtr eventAttributes, bool manualReset, bool initialState, string name);
		[DllImport("Kernel32.dll")]			public	static extern	IntPtr	OpenEvent(uint dwDesiredAccess, bool bInheritHandle, string lpName);
		[DllImport("Kernel32.dll")]			public	static extern	bool	CloseHandle(IntPtr eventHandle);
		[DllImport("Kernel32.dll")]			public	static extern	bool	SetEvent(IntPtr eventHandle);
		[DllImport("Kernel32.dll")]			public	static extern	bool	ResetEvent(IntPtr eventHandle);
		[DllImport("Kernel32.dll")]			public	static extern	WaitResults	WaitForSingleObject(IntPtr eventHandle, uint milliseconds);
	}
}
