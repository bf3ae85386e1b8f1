/*
 * Declares private native bindings that move spectrum analyzer calibration blocks between managed
 * objects and DCntlLibrary.dll: 52 Set/Get pairs for the base set, 18 for the working set, and one
 * working-set refresh. Every Set takes the instance info, one block and an int version. Every Get
 * takes the instance info, a block object the caller has already created, whose contents are
 * copied in and back out, and an Int32 variable that receives the version. Nothing is stored in
 * this class, and each call reports only through its bool result. Many block types are shared by
 * several exports, so the export chosen decides which stored block is touched.
 */
using System.Runtime.InteropServices;
using System;

namespace DCNTL.Library
{

    /// <summary>
    /// Wraps the native DCntlLibrary.dll entry points that read and write the spectrum analyzer
    /// calibration store. The store has two families: DCNTL_*_CalSaBase_* for the base set and
    /// DCNTL_*_CalSaCal_* for the working set. Each Set/Get pair moves one calibration block
    /// together with the calibration version number stored with it.
    /// </summary>
    public partial class Cal_SaBase : CalCommon
    {
        /// <summary>
        /// The entry point resolves by the method name because no EntryPoint is given, so renaming
        /// any extern here breaks binding at the first call. Each bool return is marshaled as a
        /// 4-byte Win32 BOOL, and false is the only failure signal. SetLastError is not set, so
        /// Marshal.GetLastWin32Error says nothing about these calls.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_Band0LFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, BAND0L_FREQ_RESINFO xBand0LFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// The [In, Out] attributes make the marshaler copy the caller's object to native memory
        /// and copy the result back after the call. The caller must pass an allocated object of the
        /// exact layout the DLL expects. The version stored with the block comes back through the
        /// ref argument.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_Band0LFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BAND0L_FREQ_RESINFO xBand0LFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// This one uses "PAmp" while the Band0 pair below uses "Pamp". Each spelling must match
        /// the exported symbol letter for letter, so keep it as it stands.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_Band0LPAmpFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, BAND0L_PAMP_FREQ_RES_INFO xBand0LPAmpFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the block that the PAmp write above stores. The marshaler copies the object in and
        /// back out whatever the bool says, so check for false before using the fields.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_Band0LPAmpFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BAND0L_PAMP_FREQ_RES_INFO xBand0LPAmpFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Writes the L band Hpf block. BAND0L_HPF_FREQ_RES_INFO appears only in this pair, so
        /// changing its layout affects these two calls and no others.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_Band0LHpfFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, BAND0L_HPF_FREQ_RES_INFO xBand0LHpfFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Keep this read on the same type as the write above, so that a block read here can be
        /// written back unchanged without any conversion.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_Band0LHpfFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BAND0L_HPF_FREQ_RES_INFO xBand0LHpfFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// The L band reference data has its own struct type, CAL_BAND0L_REF_FREQ_RES_INFO. The
        /// same type is reused for the preamp variant further down, so a layout change to it
        /// affects both pairs.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_CalBand0LRefFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, CAL_BAND0L_REF_FREQ_RES_INFO xCalBand0LRefFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the non-PAmp L band reference block. The L band PAmp reference read accepts the
        /// same object type, so the type alone does not show which export filled an object.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_CalBand0LRefFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] CAL_BAND0L_REF_FREQ_RES_INFO xCalBand0LRefFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// CAL_BAND0_REF_FREQ_RES_INFO is shared by the Band0 reference, the Band0 preamp reference
        /// and both wide Band0 reference pairs, in both the base and the working sets. Changing its
        /// layout changes all eight calls at once.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_CalBand0RefFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, CAL_BAND0_REF_FREQ_RES_INFO xCalBand0RefFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the base Band0 reference block. For example, an object filled here can go straight
        /// to DCNTL_Set_CalSaCal_CalBand0RefFreqResInfo to copy it into the working set. Passed by
        /// mistake to DCNTL_Set_CalSaBase_CalWideBand0RefFreqResInfo, it compiles just as well and
        /// writes the wide block instead.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_CalBand0RefFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] CAL_BAND0_REF_FREQ_RES_INFO xCalBand0RefFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// BAND0_FREQ_RESINFO is also passed to the WideBand0 pair, so the normal and wide Band0
        /// blocks must keep the same native size.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_Band0FreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, BAND0_FREQ_RESINFO xBand0FreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the normal Band0 block. The WideBand0 read takes the same type, so one object can
        /// be refilled by either call, and the last call made decides what it holds.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_Band0FreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BAND0_FREQ_RESINFO xBand0FreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Writes the Band0 Pamp block. The wide variant's export spells this "PAmp" even though
        /// both take BAND0_PAMP_FREQ_RES_INFO.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_Band0PampFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, BAND0_PAMP_FREQ_RES_INFO xBand0PampFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// The version argument is a ref Int32, so the caller must pass a variable, not a constant.
        /// The value the variable holds before the call also reaches native code, since ref passes
        /// in both directions.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_Band0PampFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BAND0_PAMP_FREQ_RES_INFO xBand0PampFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Here "HPF" is upper case, while the L band pair above uses "Hpf". The export names
        /// differ in case, and lookup is case-sensitive.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_Band0HPFFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, BAND0_HPF_FREQ_RES_INFO xBand0HPFFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the Band0 HPF block into a caller-created BAND0_HPF_FREQ_RES_INFO. No other export
        /// in this class uses that type.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_Band0HPFFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BAND0_HPF_FREQ_RES_INFO xBand0HPFFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// The Band1 L blocks come in four flavours: plain, TH, preamp and preamp TH. Each flavour
        /// has its own struct type, so they are not interchangeable at the call site.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_Band1LFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, BAND1L_FREQ_RES_INFO xBand1LFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the plain Band1L block. Reading all four Band1L flavours needs four separate
        /// objects, one of each flavour's type.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_Band1LFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BAND1L_FREQ_RES_INFO xBand1LFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Writes the Band1L TH block from a BAND1L_TH_FREQ_RES_INFO. The version given here is
        /// stored with this block alone, not with the other Band1L flavours.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_Band1LTHFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, BAND1L_TH_FREQ_RES_INFO xBand1LTHFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the Band1L TH block and its version. If the DLL returns 0 this is false, and 1 or
        /// any other nonzero value is true.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_Band1LTHFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BAND1L_TH_FREQ_RES_INFO xBand1LTHFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// The type name spells PREAMP in full while the export says PAmp. Binding follows the
        /// export name only, so the type name can differ freely.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_Band1LPAmpFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, BAND1L_PREAMP_FREQ_RES_INFO xBand1LPAmpFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the Band1L PAmp block into a caller-created BAND1L_PREAMP_FREQ_RES_INFO and
        /// returns its version through the ref argument.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_Band1LPAmpFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BAND1L_PREAMP_FREQ_RES_INFO xBand1LPAmpFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Writes the Band1L PAmp TH block. Its type combines both flavour markers and is separate
        /// from the PAmp and TH types above.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_Band1LPAmpTHFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, BAND1L_PREAMP_TH_FREQ_RES_INFO xBand1LPAmpTHFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the Band1L PAmp TH block. This is the last of the Band1L group, and none of the
        /// four Band1L blocks has a working-set pair.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_Band1LPAmpTHFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BAND1L_PREAMP_TH_FREQ_RES_INFO xBand1LPAmpTHFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// The Band1 Minus calls take the BAND1_* types without an "M" in the name, while the Plus
        /// calls below take BAND1P_* types. Pick the type by the suffix of the function name, not
        /// by the name of the type.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_Band1MinusFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, BAND1_FREQ_RES_INFO xBand1MinusFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the plain Band1 Minus block into a BAND1_FREQ_RES_INFO. The object must exist
        /// before the call because the DLL writes into the memory copied from it.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_Band1MinusFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BAND1_FREQ_RES_INFO xBand1MinusFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Writes the Band1 Minus TH block. lSaCalVersion is a 32-bit signed value, so a version of
        /// 12 reaches native code as 12 with no conversion.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_Band1MinusTHFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, BAND1_TH_FREQ_RES_INFO xBand1MinusTHFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the Band1 Minus TH block. A false result gives no further error detail from these
        /// declarations.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_Band1MinusTHFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BAND1_TH_FREQ_RES_INFO xBand1MinusTHFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Writes the Band1 Minus PAmp block from a BAND1_PREAMP_FREQ_RES_INFO, together with the
        /// version given.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_Band1MinusPAmpFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, BAND1_PREAMP_FREQ_RES_INFO xBand1MinusPAmpFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the Band1 Minus PAmp block and its stored version into the caller's Int32
        /// variable.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_Band1MinusPAmpFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BAND1_PREAMP_FREQ_RES_INFO xBand1MinusPAmpFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Writes the Band1 Minus PAmp TH block. Its type is separate from the Plus variant's
        /// BAND1P_PREAMP_TH_FREQ_RES_INFO, so the two cannot be swapped.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_Band1MinusPAmpTHFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, BAND1_PREAMP_TH_FREQ_RES_INFO xBand1MinusPAmpTHFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the Band1 Minus PAmp TH block. This closes the Minus group of four flavours, which
        /// mirrors the Band1L group above.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_Band1MinusPAmpTHFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BAND1_PREAMP_TH_FREQ_RES_INFO xBand1MinusPAmpTHFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Starts the Band1 Plus group, whose four flavours use the BAND1P_ types in the same order
        /// as the Minus group.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_Band1PlusFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, BAND1P_FREQ_RES_INFO xBand1PlusFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the plain Band1 Plus block into a caller-created BAND1P_FREQ_RES_INFO.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_Band1PlusFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BAND1P_FREQ_RES_INFO xBand1PlusFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Writes the Band1 Plus TH block along with the version given.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_Band1PlusTHFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, BAND1P_TH_FREQ_RES_INFO xBand1PlusTHFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the Band1 Plus TH block. The ref version and the object are both written back when
        /// the call returns.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_Band1PlusTHFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BAND1P_TH_FREQ_RES_INFO xBand1PlusTHFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Writes the Band1 Plus PAmp block from a BAND1P_PREAMP_FREQ_RES_INFO.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_Band1PlusPAmpFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, BAND1P_PREAMP_FREQ_RES_INFO xBand1PlusPAmpFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the Band1 Plus PAmp block and its version.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_Band1PlusPAmpFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BAND1P_PREAMP_FREQ_RES_INFO xBand1PlusPAmpFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Writes the Band1 Plus PAmp TH block, the last Band1 write in the base set.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_Band1PlusPAmpTHFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, BAND1P_PREAMP_TH_FREQ_RES_INFO xBand1PlusPAmpTHFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the Band1 Plus PAmp TH block. No Band1 block of any flavour has a working-set
        /// counterpart.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_Band1PlusPAmpTHFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BAND1P_PREAMP_TH_FREQ_RES_INFO xBand1PlusPAmpTHFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Band2 Minus and Plus follow the same split as Band1, with BAND2_* types for Minus and
        /// BAND2P_* types for Plus.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_Band2MinusFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, BAND2_FREQ_RES_INFO xBand2MinusFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the plain Band2 Minus block into a BAND2_FREQ_RES_INFO created by the caller.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_Band2MinusFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BAND2_FREQ_RES_INFO xBand2MinusFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Writes the Band2 Minus TH block. Each Band2 flavour keeps its own version alongside its
        /// data.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_Band2MinusTHFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, BAND2_TH_FREQ_RES_INFO xBand2MinusTHFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the Band2 Minus TH block and the version stored with it.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_Band2MinusTHFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BAND2_TH_FREQ_RES_INFO xBand2MinusTHFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Writes the Band2 Minus PAmp block from a BAND2_PREAMP_FREQ_RES_INFO.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_Band2MinusPAmpFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, BAND2_PREAMP_FREQ_RES_INFO xBand2MinusPAmpFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the Band2 Minus PAmp block. Check the bool before using the object, since the
        /// object is copied back even when the call fails.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_Band2MinusPAmpFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BAND2_PREAMP_FREQ_RES_INFO xBand2MinusPAmpFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Writes the Band2 Minus PAmp TH block, the last of the four Minus flavours.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_Band2MinusPAmpTHFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, BAND2_PREAMP_TH_FREQ_RES_INFO xBand2MinusPAmpTHFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the Band2 Minus PAmp TH block into its own combined-flavour type.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_Band2MinusPAmpTHFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BAND2_PREAMP_TH_FREQ_RES_INFO xBand2MinusPAmpTHFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Starts the Band2 Plus group, which repeats the Minus order (plain, TH, PAmp, PAmp TH)
        /// with BAND2P_ types.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_Band2PlusFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, BAND2P_FREQ_RES_INFO xBand2PlusFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the plain Band2 Plus block and its version.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_Band2PlusFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BAND2P_FREQ_RES_INFO xBand2PlusFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Writes the Band2 Plus TH block from a BAND2P_TH_FREQ_RES_INFO.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_Band2PlusTHFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, BAND2P_TH_FREQ_RES_INFO xBand2PlusTHFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the Band2 Plus TH block into a caller-created object.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_Band2PlusTHFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BAND2P_TH_FREQ_RES_INFO xBand2PlusTHFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Writes the Band2 Plus PAmp block together with the given version.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_Band2PlusPAmpFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, BAND2P_PREAMP_FREQ_RES_INFO xBand2PlusPAmpFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the Band2 Plus PAmp block. The version arrives through the ref Int32.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_Band2PlusPAmpFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BAND2P_PREAMP_FREQ_RES_INFO xBand2PlusPAmpFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Writes the Band2 Plus PAmp TH block, the last per-band write of the Band1/Band2 series.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_Band2PlusPAmpTHFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, BAND2P_PREAMP_TH_FREQ_RES_INFO xBand2PlusPAmpTHFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the Band2 Plus PAmp TH block. Like all Band1 and Band2 blocks, it exists only in
        /// the base set.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_Band2PlusPAmpTHFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BAND2P_PREAMP_TH_FREQ_RES_INFO xBand2PlusPAmpTHFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Types ending in _MARSHAL are passed here instead of the plain structs. Any conversion
        /// between them and the data the caller works with has to happen before Set and after Get.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_SAttFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, SATT_FREQ_RES_INFO_MARSHAL xSAttFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the SAtt block into a caller-created SATT_FREQ_RES_INFO_MARSHAL. There is no
        /// working-set pair for this block.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_SAttFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] SATT_FREQ_RES_INFO_MARSHAL xSAttFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// IF_STEP_AMP_ERR_INFO serves both the base and the working sets, so a block read from one
        /// set can be written to the other unchanged.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_IfStepAmpErrInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, IF_STEP_AMP_ERR_INFO xIfStepAmpErrInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the base IF step amplitude error block and its version.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_IfStepAmpErrInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] IF_STEP_AMP_ERR_INFO xIfStepAmpErrInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// The base set stores this block as CAL_PRE_FILTER_SW_DEVIATION. The working set pair,
        /// DCNTL_Set_CalSaCal_PreFilterSwDeviation, uses a different type, PRE_FILTER_SW_DEVIATION.
        /// Data cannot be copied between the two sets through one object.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_CalPreFilterSwDeviation(DCNT_INSTANCE_INFO stDCntlInstanceInfo, CAL_PRE_FILTER_SW_DEVIATION xCalPreFilterSwDeviation, int lSaCalVersion);

        /// <summary>
        /// Reads the base prefilter switch block. Its object cannot be handed to the working-set
        /// pair, which takes a different type.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_CalPreFilterSwDeviation(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] CAL_PRE_FILTER_SW_DEVIATION xCalPreFilterSwDeviation, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// CAL_PAMP_FREQ_RES_INFO is also taken by DCNTL_Set_CalSaCal_CalPAmpFreqResInfo, so one
        /// object can carry this block from the base set to the working set.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_CalPAmpFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, CAL_PAMP_FREQ_RES_INFO xCalPAmpFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the base CalPAmp block into a caller-created CAL_PAMP_FREQ_RES_INFO.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_CalPAmpFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] CAL_PAMP_FREQ_RES_INFO xCalPAmpFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Writes the IF response through IF_FREQ_RES_INFO_MARSHAL, the same type the working-set
        /// IF pair takes.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_IfFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, IF_FREQ_RES_INFO_MARSHAL xIfFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the base IF response and its version into the caller's _MARSHAL object.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_IfFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] IF_FREQ_RES_INFO_MARSHAL xIfFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Writes the wide IF response. WIDE_IF_FREQ_RES_INFO_MARSHAL is separate from the narrow
        /// IF type, so the two are not interchangeable.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_WideIfFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, WIDE_IF_FREQ_RES_INFO_MARSHAL xWideIfFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the base wide IF response into a WIDE_IF_FREQ_RES_INFO_MARSHAL.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_WideIfFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] WIDE_IF_FREQ_RES_INFO_MARSHAL xWideIfFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// ZERO_BEAT_CANCEL is taken by eight calls: Set and Get for the plain and PAmp zero beat
        /// blocks in both sets.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_ZeroBeatCancel(DCNT_INSTANCE_INFO stDCntlInstanceInfo, ZERO_BEAT_CANCEL xZeroBeatCancel, int lSaCalVersion);

        /// <summary>
        /// Reads the base zero beat cancel block. Any ZERO_BEAT_CANCEL object can receive it, so
        /// the caller must track where each object came from.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_ZeroBeatCancel(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] ZERO_BEAT_CANCEL xZeroBeatCancel, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// The parameter is named x1stLocalGain while the export says FirstLocalGain. Only the
        /// export name matters for binding.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_FirstLocalGain(DCNT_INSTANCE_INFO stDCntlInstanceInfo, FIRST_LOCAL_GAIN_MARSHAL x1stLocalGain, int lSaCalVersion);

        /// <summary>
        /// Reads the first local gain block. This block has no working-set counterpart.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_FirstLocalGain(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] FIRST_LOCAL_GAIN_MARSHAL x1stLocalGain, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Writes the VAtt value block. VATT_VALUE is a different type from the VAtt error types
        /// below and exists only in the base set.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_VAttValue(DCNT_INSTANCE_INFO stDCntlInstanceInfo, VATT_VALUE xVAttValue, int lSaCalVersion);

        /// <summary>
        /// Reads the VAtt value block and its version.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_VAttValue(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] VATT_VALUE xVAttValue, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// REF_CLOCK_ADJUST_VALUE is also taken by the working-set reference clock pair, so base
        /// and working values can be moved with one object.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_RefClockAdjustValue(DCNT_INSTANCE_INFO stDCntlInstanceInfo, REF_CLOCK_ADJUST_VALUE xRefClockAdjustValue, int lSaCalVersion);

        /// <summary>
        /// Reads the base reference clock adjustment and its version.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_RefClockAdjustValue(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] REF_CLOCK_ADJUST_VALUE xRefClockAdjustValue, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Writes the noise calibration block. Only the base set has this block.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_NoiseCalInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, NOISE_CAL_INFO xNoiseCalInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the noise calibration block into a caller-created NOISE_CAL_INFO.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_NoiseCalInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] NOISE_CAL_INFO xNoiseCalInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// MixerBias and MixerBias2 are separate blocks with separate _MARSHAL types. Writing one
        /// does not touch the other through this interface.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_MixerBiasInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, YTF_MIXER_BIAS_INFO_MARSHAL xMixerBiasInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the first mixer bias block. Its type is only accepted here and by the Set above.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_MixerBiasInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] YTF_MIXER_BIAS_INFO_MARSHAL xMixerBiasInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Writes the base preselector block. A value read here can be written to the working set
        /// through its preselector call using the same object.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_PreselectorValue(DCNT_INSTANCE_INFO stDCntlInstanceInfo, YTF_PRESELECTOR_VALUE_MARSHAL xPreselectorValue, int lSaCalVersion);

        /// <summary>
        /// Reads the base preselector block into a YTF_PRESELECTOR_VALUE_MARSHAL.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_PreselectorValue(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] YTF_PRESELECTOR_VALUE_MARSHAL xPreselectorValue, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// VATT_ERROR_MARSHAL is shared with the working-set VAtt error pair, but not with the Opt
        /// variant, which has its own type.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_VAttErrorInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, VATT_ERROR_MARSHAL xVAttErrorInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the base VAtt error block and its version.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_VAttErrorInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] VATT_ERROR_MARSHAL xVAttErrorInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Writes the second mixer bias block, with a version stored apart from the first block's
        /// version.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_MixerBias2Info(DCNT_INSTANCE_INFO stDCntlInstanceInfo, YTF_MIXER_BIAS2_INFO_MARSHAL xMixerBias2Info, int lSaCalVersion);

        /// <summary>
        /// Reads the second mixer bias block into its own _MARSHAL type.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_MixerBias2Info(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] YTF_MIXER_BIAS2_INFO_MARSHAL xMixerBias2Info, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// OPT_VATT_ERROR has no _MARSHAL counterpart, unlike VATT_ERROR_MARSHAL above. It goes to
        /// the DLL in its own layout.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_OptVAttErrorInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, OPT_VATT_ERROR xOptVAttErrorInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the base Opt VAtt error block. OPT_VATT_ERROR is also used by the working-set Opt
        /// pair.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_OptVAttErrorInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] OPT_VATT_ERROR xOptVAttErrorInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// WIDE_IF_ERROR_VALUE carries no _MARSHAL suffix and is shared with the working-set wide
        /// IF error pair.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_WideIfErrorValue(DCNT_INSTANCE_INFO stDCntlInstanceInfo, WIDE_IF_ERROR_VALUE xWideIfErrorValue, int lSaCalVersion);

        /// <summary>
        /// Reads the base wide IF error value and its version.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_WideIfErrorValue(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] WIDE_IF_ERROR_VALUE xWideIfErrorValue, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// This reuses the L band reference type from DCNTL_Set_CalSaBase_CalBand0LRefFreqResInfo.
        /// The preamp and non-preamp blocks differ only by which export is called.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_CalBand0LRefPAmpFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, CAL_BAND0L_REF_FREQ_RES_INFO xCalBand0LRefPAmpFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the base L band PAmp reference block. An object from here fits any of the four
        /// CAL_BAND0L_REF_FREQ_RES_INFO calls in either set.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_CalBand0LRefPAmpFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] CAL_BAND0L_REF_FREQ_RES_INFO xCalBand0LRefPAmpFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// The export is spelled "RefPamp" while the parameter says "RefPAmp". The export spelling
        /// is the one that must be kept.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_CalBand0RefPampFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, CAL_BAND0_REF_FREQ_RES_INFO xCalBand0RefPAmpFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the base Band0 Pamp reference block into a CAL_BAND0_REF_FREQ_RES_INFO.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_CalBand0RefPampFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] CAL_BAND0_REF_FREQ_RES_INFO xCalBand0RefPAmpFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// This is the wide Band0 variant of the Band0 block, and it carries the same struct type.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_WideBand0FreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, BAND0_FREQ_RESINFO xWideBand0FreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the wide Band0 block. If the same object was first filled by the normal Band0
        /// read, this call replaces its contents.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_WideBand0FreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BAND0_FREQ_RESINFO xWideBand0FreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Writes the wide Band0 block with the "PAmp" spelling, while the normal Band0 export uses
        /// "Pamp" for the same type.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_WideBand0PAmpFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, BAND0_PAMP_FREQ_RES_INFO xWideBand0PampFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the wide Band0 PAmp block into a BAND0_PAMP_FREQ_RES_INFO.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_WideBand0PAmpFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] BAND0_PAMP_FREQ_RES_INFO xWideBand0PampFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Writes the wide Band0 reference block with the shared CAL_BAND0_REF_FREQ_RES_INFO type.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_CalWideBand0RefFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, CAL_BAND0_REF_FREQ_RES_INFO xCalWideBand0RefFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the base wide Band0 reference block and its version.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_CalWideBand0RefFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] CAL_BAND0_REF_FREQ_RES_INFO xCalWideBand0RefFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// The wide reference export uses "RefPAmp", while the non-wide reference export uses
        /// "RefPamp". Each must match its own exported name.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_CalWideBand0RefPAmpFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, CAL_BAND0_REF_FREQ_RES_INFO xCalWideBand0RefPAmpFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the base wide Band0 PAmp reference block.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_CalWideBand0RefPAmpFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] CAL_BAND0_REF_FREQ_RES_INFO xCalWideBand0RefPAmpFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// The preamp zero beat cancel uses the same ZERO_BEAT_CANCEL type as the non-preamp block,
        /// so the export name is the only thing that tells them apart.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaBase_PAmpZeroBeatCancel(DCNT_INSTANCE_INFO stDCntlInstanceInfo, ZERO_BEAT_CANCEL xPAmpZeroBeatCancel, int lSaCalVersion);

        /// <summary>
        /// Reads the base PAmp zero beat cancel block. This is the last base-set read.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaBase_PAmpZeroBeatCancel(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] ZERO_BEAT_CANCEL xPAmpZeroBeatCancel, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// From here on, the calls address the working (CalSaCal) set. It holds only a subset of
        /// the base blocks, so no working-set call exists for the per-band Band1/Band2 responses,
        /// the mixer bias, the VAtt value or the noise data.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaCal_CalBand0LRefFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, CAL_BAND0L_REF_FREQ_RES_INFO xCalBand0LRefFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the working L band reference block. Comparing it with the base copy needs a second
        /// object, since each read overwrites the object it is given.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaCal_CalBand0LRefFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] CAL_BAND0L_REF_FREQ_RES_INFO xCalBand0LRefFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Writes the working Band0 reference block. An object filled by the base read of the same
        /// name can be passed here as it is.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaCal_CalBand0RefFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, CAL_BAND0_REF_FREQ_RES_INFO xCalBand0RefFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the working Band0 reference block and its version.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaCal_CalBand0RefFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] CAL_BAND0_REF_FREQ_RES_INFO xCalBand0RefFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Writes the working CalPAmp block from a CAL_PAMP_FREQ_RES_INFO.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaCal_CalPAmpFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, CAL_PAMP_FREQ_RES_INFO xCalPAmpFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the working CalPAmp block and its version.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaCal_CalPAmpFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] CAL_PAMP_FREQ_RES_INFO xCalPAmpFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// The parameter name differs from the base pair, but only the export name and the type
        /// matter for binding and marshaling.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaCal_IfStepAmpErrInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, IF_STEP_AMP_ERR_INFO xCalIfStepAmpErrInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the working IF step amplitude error block.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaCal_IfStepAmpErrInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] IF_STEP_AMP_ERR_INFO xCalIfStepAmpErrInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// The working export name has no "Cal" before PreFilterSwDeviation, unlike the base
        /// export, and it takes PRE_FILTER_SW_DEVIATION.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaCal_PreFilterSwDeviation(DCNT_INSTANCE_INFO stDCntlInstanceInfo, PRE_FILTER_SW_DEVIATION xPreFilterSwDeviation, int lSaCalVersion);

        /// <summary>
        /// Reads the working prefilter switch block into a caller-created PRE_FILTER_SW_DEVIATION.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaCal_PreFilterSwDeviation(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] PRE_FILTER_SW_DEVIATION xPreFilterSwDeviation, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Writes the working IF response through the same _MARSHAL type as the base IF pair.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaCal_IfFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, IF_FREQ_RES_INFO_MARSHAL xIfFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the working IF response and its version.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaCal_IfFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] IF_FREQ_RES_INFO_MARSHAL xIfFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Writes the working wide IF response.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaCal_WideIfFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, WIDE_IF_FREQ_RES_INFO_MARSHAL xWideIfFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the working wide IF response into a WIDE_IF_FREQ_RES_INFO_MARSHAL.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaCal_WideIfFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] WIDE_IF_FREQ_RES_INFO_MARSHAL xWideIfFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Writes the working zero beat cancel block. It shares ZERO_BEAT_CANCEL with three other
        /// exported blocks.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaCal_ZeroBeatCancel(DCNT_INSTANCE_INFO stDCntlInstanceInfo, ZERO_BEAT_CANCEL xZeroBeatCancel, int lSaCalVersion);

        /// <summary>
        /// Reads the working zero beat cancel block and its version.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaCal_ZeroBeatCancel(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] ZERO_BEAT_CANCEL xZeroBeatCancel, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// In the working set this block is named YtfPreselectorValue, while the base set names it
        /// PreselectorValue. Both carry YTF_PRESELECTOR_VALUE_MARSHAL.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaCal_YtfPreselectorValue(DCNT_INSTANCE_INFO stDCntlInstanceInfo, YTF_PRESELECTOR_VALUE_MARSHAL xYtfPreselectorValue, int lSaCalVersion);

        /// <summary>
        /// Reads the working preselector block. A block read from the base preselector export can
        /// be written back here through the Set above.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaCal_YtfPreselectorValue(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] YTF_PRESELECTOR_VALUE_MARSHAL xYtfPreselectorValue, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Writes the working reference clock adjustment, using the same type as the base pair.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaCal_RefClockAdjustValue(DCNT_INSTANCE_INFO stDCntlInstanceInfo, REF_CLOCK_ADJUST_VALUE xRefClockAdjustValue, int lSaCalVersion);

        /// <summary>
        /// Reads the working reference clock adjustment and its version.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaCal_RefClockAdjustValue(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] REF_CLOCK_ADJUST_VALUE xRefClockAdjustValue, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Writes the working VAtt error block with VATT_ERROR_MARSHAL.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaCal_VAttErrorInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, VATT_ERROR_MARSHAL xVAttErrorInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the working VAtt error block.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaCal_VAttErrorInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] VATT_ERROR_MARSHAL xVAttErrorInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Writes the working Opt VAtt error block in the plain OPT_VATT_ERROR layout.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaCal_OptVAttErrorInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, OPT_VATT_ERROR xOptVAttErrorInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the working Opt VAtt error block and its version.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaCal_OptVAttErrorInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] OPT_VATT_ERROR xOptVAttErrorInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Writes the working L band PAmp reference block, which is distinguished from the non-PAmp
        /// block only by this export.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaCal_CalBand0LRefPAmpFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, CAL_BAND0L_REF_FREQ_RES_INFO xCalBand0LRefPAmpFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the working L band PAmp reference block.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaCal_CalBand0LRefPAmpFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] CAL_BAND0L_REF_FREQ_RES_INFO xCalBand0LRefPAmpFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Keeps the "RefPamp" spelling that the base export also uses.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaCal_CalBand0RefPampFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, CAL_BAND0_REF_FREQ_RES_INFO xCalBand0RefPAmpFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the working Band0 Pamp reference block into a CAL_BAND0_REF_FREQ_RES_INFO.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaCal_CalBand0RefPampFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] CAL_BAND0_REF_FREQ_RES_INFO xCalBand0RefPAmpFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Writes the working wide IF error value from a WIDE_IF_ERROR_VALUE.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaCal_WideIfErrorValue(DCNT_INSTANCE_INFO stDCntlInstanceInfo, WIDE_IF_ERROR_VALUE xWideIfErrorValue, int lSaCalVersion);

        /// <summary>
        /// Reads the working wide IF error value and its version.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaCal_WideIfErrorValue(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] WIDE_IF_ERROR_VALUE xWideIfErrorValue, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Writes the working wide Band0 reference block with the shared reference type.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaCal_CalWideBand0RefFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, CAL_BAND0_REF_FREQ_RES_INFO xCalWideBand0RefFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the working wide Band0 reference block.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaCal_CalWideBand0RefFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] CAL_BAND0_REF_FREQ_RES_INFO xCalWideBand0RefFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Writes the working wide Band0 PAmp reference block. Like the base export, it is spelled
        /// "RefPAmp".
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaCal_CalWideBand0RefPAmpFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, CAL_BAND0_REF_FREQ_RES_INFO xCalWideBand0RefPAmpFreqResInfo, int lSaCalVersion);

        /// <summary>
        /// Reads the working wide Band0 PAmp reference block and its version.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaCal_CalWideBand0RefPAmpFreqResInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] CAL_BAND0_REF_FREQ_RES_INFO xCalWideBand0RefPAmpFreqResInfo, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// Writes the working PAmp zero beat cancel block, the last per-block working-set write.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Set_CalSaCal_PAmpZeroBeatCancel(DCNT_INSTANCE_INFO stDCntlInstanceInfo, ZERO_BEAT_CANCEL xPAmpZeroBeatCancel, int lSaCalVersion);

        /// <summary>
        /// Reads the working PAmp zero beat cancel block. Objects read from any of the four zero
        /// beat exports fit this call, since they all share ZERO_BEAT_CANCEL.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_Get_CalSaCal_PAmpZeroBeatCancel(DCNT_INSTANCE_INFO stDCntlInstanceInfo, [In, Out, MarshalAs(UnmanagedType.LPStruct)] ZERO_BEAT_CANCEL xPAmpZeroBeatCancel, ref System.Int32 lSaCalVersion);

        /// <summary>
        /// This call refreshes all working calibration data at once and takes only the instance
        /// handle. Call it after a series of working-set writes if the values must be picked up as
        /// a whole. It returns false on failure, just like the other calls.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_CalSaCal_All_Refresh(DCNT_INSTANCE_INFO stDCntlInstanceInfo);
    }
}
