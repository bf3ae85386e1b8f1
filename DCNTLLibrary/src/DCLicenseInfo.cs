/*
 * Declares the native layouts of two license records. Both are sequential ANSI structs made only
 * of fixed inline text buffers.
 */
using System.Runtime.InteropServices;

namespace DCNTL.Library
{
	#region LICENSE_INFO

	//
	//Softfactory
	//
	[StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Ansi)]
	public struct DCNT_LICENSE_SOFT_INFO
	{
		/// <summary>
		/// The buffer sizes 24, 32 and 56 include the terminating zero, so these strings hold at
		/// most 23, 31 and 55 characters.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
		public string strLicenseSerialNum;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string strLicenseModelName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 56)]
		public string strLicenseName;
	}

	//
	//Signalgenerator
	//
	[StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Ansi)]
	public struct DCNT_LICENSE_SG_INFO
	{
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
		public string strLicenseSerialNum;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string strLicenseModelName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 56)]
		public string strLicenseName;
		/// <summary>
		/// This is the only field not shared with DCNT_LICENSE_SOFT_INFO, whose three fields match
		/// the leading layout here.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
		public string strSGWaveVer;
	}


	#endregion LICENSE_INFO
}
