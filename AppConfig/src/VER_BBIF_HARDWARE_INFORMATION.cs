/*
 * Holds a board ID and seven revision or version numbers as eight 32-bit unsigned fields that can
 * be marshaled to and from unmanaged memory as one block.
 */
namespace AppConfig
{
    #region Retention Class

    /// <summary>
    /// With no StructLayout attribute the struct keeps sequential layout, so field order sets the
    /// unmanaged order; eight 4-byte fields make 32 bytes.
    /// </summary>
    public struct VER_BBIF_HARDWARE_INFORMATION
	{
		/// <summary>
		/// Each U4 hint marshals its field as an unsigned 4-byte integer.
		/// </summary>
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
		public uint ulBoardID;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
		public uint ulBoardRevision;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
		public uint ulAnalogBoardRevision;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
		public uint ulPCIFPGAVersion;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
		public uint ulMainFPGAVersion;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
		public uint ulInterfaceFPGAVersion;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
		public uint ulSerDesFPGAVersion;
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)]
		public uint ulHostDSPVersion;
    };  
    #endregion
}
