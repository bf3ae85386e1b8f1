/*
 * Native layout of one option entry: two 4-byte unsigned numbers, then two inline ANSI buffers of
 * 24 and 56 bytes that hold at most 23 and 55 characters.
 */
using System.Runtime.InteropServices;

namespace DCNTL.Library
{
	#region OPTION_INFO

	[StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Ansi)]
	public struct DCNT_OPTION_INFO_ITEM
	{
		[MarshalAs(UnmanagedType.U4)]
		public uint uiOptionNum;
		[MarshalAs(UnmanagedType.U4)]
		public uint uiOptionSwitch;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
		public string strOptionModelName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 56)]
		public string strOptionName;
	}


	#endregion OPTION_INFO
}
