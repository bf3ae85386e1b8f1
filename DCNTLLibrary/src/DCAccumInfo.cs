/*
 * Declares the size limits, the order of the switch indexes and the native record layout used to
 * pass each switch's accumulated counts, times and name to and from the native library.
 */
using System;
using System.Runtime.InteropServices;

namespace DCNTL.Library
{
	#region ACCUMU
	[Serializable]
	public enum ACCUMU
	{
		SWITCH_TOTAL_MAX = 50,
		SWITCH_NAME_LEN = 32,
	}

	public enum ACCUMU_INFO_SWITCH_INDEX
	{
		/// <summary>
		/// There are six named indexes, 0 through 5. enDEF_SWITCH_TOTAL_MAX takes the next value,
		/// 6, so it equals the number of named entries.
		/// </summary>
		enACCUMU_INFO_SWITCH_02dB = 0,
		enACCUMU_INFO_SWITCH_04dB,
		enACCUMU_INFO_SWITCH_08dB,
		enACCUMU_INFO_SWITCH_10dB,
		enACCUMU_INFO_SWITCH_16dB,
		enACCUMU_INFO_SWITCH_20dB,
		enDEF_SWITCH_TOTAL_MAX,
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct DCNT_ACCUMU_INFO_SWITCH
	{
		[MarshalAs(UnmanagedType.U4)]
		public uint uiSwitchNumOfTimeChange;
		[MarshalAs(UnmanagedType.U4)]
		public uint uiSwitchExchangeTime;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string strSwitchName;
	}


	#endregion ACCUMU
}
