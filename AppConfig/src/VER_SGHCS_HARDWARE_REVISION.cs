using System;
using System.Runtime.InteropServices;

namespace AppConfig
{
    /// <summary>
    /// Eight 32-bit fields in sequential order, 32 bytes; native code reads them by position, so
    /// keep the order and count.
    /// </summary>
    public struct VER_SGHCS_HARDWARE_REVISION
    {
        /// <summary>
        /// The unit IDs sit before each unit's revisions, giving BB then RF then the HWC and IB
        /// values.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)] public UInt32 ulBbUnitId;     //!< BBNTユニットID (UNIT_ID_BB_NT)
        [MarshalAs(UnmanagedType.U4)] public UInt32 ulBbFpgaRev;    //!< BBNT FPGAリビジョン
        [MarshalAs(UnmanagedType.U4)] public UInt32 ulBbBoardRev;	//!< BBNT 基板リビジョン
        [MarshalAs(UnmanagedType.U4)] public UInt32 ulRfUnitId;     //!< RFNTユニットID (UNIT_ID_RF_NT)
        [MarshalAs(UnmanagedType.U4)] public UInt32 ulRfFpgaRev;    //!< RFNT FPGAリビジョン
        [MarshalAs(UnmanagedType.U4)] public UInt32 ulRfBoardRev;	//!< RFNT 基板リビジョン
        [MarshalAs(UnmanagedType.U4)] public UInt32 ulHwcFpgaRev;	//!< HWCユニット FPGAリビジョン
        [MarshalAs(UnmanagedType.U4)] public UInt32 ulIbBoardRev;	//!< IBユニット 基板リビジョン
    }
}
