/*
 * Plain structs carry hardware board IDs, revisions and firmware versions as 32-bit unsigned
 * values marshalled as U4. C# structs default to sequential layout, so the field order sets the
 * memory layout used for interop. VER_SAHCS_HARD_INFO nests the other four structs by value.
 */
using System;
using System.Runtime.InteropServices;

namespace AppConfig
{
    /// <summary>
    /// Holds 17 UInt32 values, 68 bytes in all: interface at offset 0 (16 bytes), measure at 16 (28
    /// bytes), IF-local at 44 (12 bytes) and RF micro at 56 (12 bytes); reordering these fields
    /// moves every later offset.
    /// </summary>
    public struct VER_SAHCS_HARD_INFO
    {
        public VER_SAHCS_INTERFACE_INFO xInterfaceInfo;					//!< Interface情報
        public VER_SAHCS_MEASURE_INFO xMeasureInfo;						//!< 計測ユニット情報
        public VER_SAHCS_IF_LOCAL_INFO xIfLocalInfo;					//!< IF2-local情報
        public VER_SAHCS_RF_MICRO_INFO xRfMicroInfo;					//!< RFモジュール情報
    }

    /// <summary>
    /// Three 4-byte fields, 12 bytes, laid out like VER_SAHCS_RF_MICRO_INFO but declared as a
    /// separate type.
    /// </summary>
    public struct VER_SAHCS_IF_LOCAL_INFO
    {
        [MarshalAs(UnmanagedType.U4)] public UInt32 ulBoardId;					//!< ボードID(計測ユニット)
        [MarshalAs(UnmanagedType.U4)] public UInt32 ulBoardRevision;				//!< ボードリビジョン(計測ユニット)
        [MarshalAs(UnmanagedType.U4)] public UInt32 ulRfFpgaVersion;				//!< FPGAバージョン(RFモジュール)
    }

    public struct VER_SAHCS_INTERFACE_INFO
    {
        [MarshalAs(UnmanagedType.U4)] public UInt32 ulBoardRevision;				//!< ボードリビジョン
        [MarshalAs(UnmanagedType.U4)] public UInt32 ulHwcFpgaVersion;				//!< HWCFPGAバージョン
        [MarshalAs(UnmanagedType.U4)] public UInt32 ulControlPldVersion;			//!< 制御基板CPLDバージョン
        [MarshalAs(UnmanagedType.U4)] public UInt32 ulKeyPldVersion;				//!< キー基板CPLDバージョン
    }

    /// <summary>
    /// Seven 4-byte fields, 28 bytes, which is the largest block in the aggregate.
    /// </summary>
    public struct VER_SAHCS_MEASURE_INFO
    {
        [MarshalAs(UnmanagedType.U4)] public UInt32 ulBoardId;					//!< ボードID            
        [MarshalAs(UnmanagedType.U4)] public UInt32 ulBoardRevision;				//!< 基板リビジョン      
        [MarshalAs(UnmanagedType.U4)] public UInt32 ulOptionBoardId;				//!< オプション基板ID	  	
        [MarshalAs(UnmanagedType.U4)] public UInt32 ulOptionBoardRevision;		//!< オプション基板リビジョン
        [MarshalAs(UnmanagedType.U4)] public UInt32 ulPciFpgaVersion;				//!< PciFpgaバージョン   
        [MarshalAs(UnmanagedType.U4)] public UInt32 ulCoreFpgaVersion;			//!< CoreFpgaバージョン  
        [MarshalAs(UnmanagedType.U4)] public UInt32 ulComDspVersion;				//!< ComDspバージョン    
    }

    public struct VER_SAHCS_RF_MICRO_INFO
    {
        [MarshalAs(UnmanagedType.U4)] public UInt32 ulBoardId;					//!< ボードID            	
        [MarshalAs(UnmanagedType.U4)] public UInt32 ulBoardRevision;              //!< 基板リビジョン      
        [MarshalAs(UnmanagedType.U4)] public UInt32 ulRfFpgaVersion;              //!< FPGAバージョン      
    }
}
