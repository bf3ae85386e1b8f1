/*
 * Wraps one private 4-byte unsigned value. ProductInfo passes a copy of it by value to each native
 * call.
 */
using System.Runtime.InteropServices;

namespace DCNTL.Library
{
	#region INSTANCE_INFO

	//
	//Instance of Dynamic Control
	//
	[StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Ansi)]
	public struct DCNT_INSTANCE_INFO
	{
		[MarshalAs(UnmanagedType.U4)]
		uint uiDCntlLib;
	}

	#endregion INSTANCE_INFO
}
