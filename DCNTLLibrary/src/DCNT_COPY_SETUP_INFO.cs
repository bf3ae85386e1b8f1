/*
 * Describes the native layout of the copy setup settings: enum choices passed as 4-byte unsigned
 * values, plus two 2-byte counts.
 */
using System;
using System.Runtime.InteropServices;

namespace DCNTL.Library
{
	#region COPY_INFO

	[StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Ansi)]
	public struct DCNT_COPY_SETUP_INFO
	{
		[MarshalAs(UnmanagedType.U4)]
		public PICTURE_CLASSIF enPictureClassif;
		[MarshalAs(UnmanagedType.U4)]
		public FILE_NAMING_RULE enFileNamingRule;
		[MarshalAs(UnmanagedType.U4)]
		public STORING_PLACE enStoringPlace;
		[MarshalAs(UnmanagedType.U4)]
		public INFO_CLASSIF enInfoClassIf;
		/// <summary>
		/// The two 2-byte fields together fill four bytes at offsets 16 and 18, so enColorInfo
		/// starts at offset 20 with no padding.
		/// </summary>
		[MarshalAs(UnmanagedType.U2)]
		public UInt16 usMaxNumOfStorFiles;
		[MarshalAs(UnmanagedType.U2)]
		public UInt16 usSoundInfo;
		[MarshalAs(UnmanagedType.U4)]
		public INFO_COLOR enColorInfo;
		[MarshalAs(UnmanagedType.U4)]
		public MAINTENANCE_MODE enMaintenanceMode;
	}

	#endregion COPY_INFO
}
