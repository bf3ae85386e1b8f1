/*
 * Defines the size constants and native layouts for board records and calibration status items.
 * They are passed as sequential ANSI structs that hold fixed inline text buffers.
 */
using System;
using System.Runtime.InteropServices;

namespace DCNTL.Library
{
	#region BOARD
	[Serializable]
	public enum BOARD_INDEX_SIZE
	{
		DEF_BOARD_INFO_MAX = 16,
		DEF_BOARD_NAME_LENGTH = 256,
		DEF_BOARD_VERSION_LENGTH = 16,
		DEF_BOARD_RESERVE_LENGTH = 256
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct DCNT_BOARD_INFO
	{
		/// <summary>
		/// This is a 4-byte int, not a C# bool, so the field always takes exactly four bytes in the
		/// record.
		/// </summary>
		[MarshalAs(UnmanagedType.I4)]
		public int bEnabled;
		/// <summary>
		/// Each ByValTStr field is a fixed inline buffer. Counting the terminating zero, a 256-byte
		/// field holds at most 255 characters.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public string strName;
		[MarshalAs(UnmanagedType.I4)]
		public int nSlotNo;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
		public string strVersion;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public string Reserve;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct DCNT_CAL_STATUS_INFO_ITEM
	{
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string strCalName;
		[MarshalAs(UnmanagedType.U4)]
		public uint uilCalStatu;
	}

	#endregion BOARD
}
