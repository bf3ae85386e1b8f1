/*
 * Holds calibration size limits and the native layout of a final calibration record: a 4-byte
 * unsigned value followed by a 24-byte inline ANSI text buffer.
 */
using System.Runtime.InteropServices;

namespace DCNTL.Library
{
	#region CAL_INFO
	[System.Serializable]
	public enum CALINFO
	{
		CALSTATUS_TOTAL_MAX_FILE = 100,
		CALSTATUS_TOTAL_MAX = 50,
		DEF_CAL_NAME_LEN = 32
	}

	[StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Ansi)]
	public struct DCNT_CAL_FAINAL_INFO
	{
		[MarshalAs(UnmanagedType.U4)]
		public uint uiCalInfoFinalTimeTemp;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
		public string strCalInfoFinalTimeOfDay;
	}


	#endregion CAL_INFO
}
