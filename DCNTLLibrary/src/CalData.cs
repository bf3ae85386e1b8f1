using System;
using System.Runtime.InteropServices;

namespace DCNTL.Library
{
    #region CAL_DATA
    //
    // Calibration tables that Cal_SaBase and Cal_SgBase hand to the native calls as they are. The
    // managed side reads and writes none of their fields, so they carry no members here. They are
    // classes because the externs take them as [In, Out, LPStruct] pointers.
    //
    [StructLayout(LayoutKind.Sequential)] public class BAND0L_FREQ_RESINFO { }
    [StructLayout(LayoutKind.Sequential)] public class BAND0L_PAMP_FREQ_RES_INFO { }
    [StructLayout(LayoutKind.Sequential)] public class BAND0L_HPF_FREQ_RES_INFO { }
    [StructLayout(LayoutKind.Sequential)] public class BAND0_FREQ_RESINFO { }
    [StructLayout(LayoutKind.Sequential)] public class BAND0_PAMP_FREQ_RES_INFO { }
    [StructLayout(LayoutKind.Sequential)] public class BAND0_HPF_FREQ_RES_INFO { }
    [StructLayout(LayoutKind.Sequential)] public class BAND1L_FREQ_RES_INFO { }
    [StructLayout(LayoutKind.Sequential)] public class BAND1L_TH_FREQ_RES_INFO { }
    [StructLayout(LayoutKind.Sequential)] public class BAND1L_PREAMP_FREQ_RES_INFO { }
    [StructLayout(LayoutKind.Sequential)] public class BAND1L_PREAMP_TH_FREQ_RES_INFO { }
    [StructLayout(LayoutKind.Sequential)] public class BAND1_FREQ_RES_INFO { }
    [StructLayout(LayoutKind.Sequential)] public class BAND1_TH_FREQ_RES_INFO { }
    [StructLayout(LayoutKind.Sequential)] public class BAND1_PREAMP_FREQ_RES_INFO { }
    [StructLayout(LayoutKind.Sequential)] public class BAND1_PREAMP_TH_FREQ_RES_INFO { }
    [StructLayout(LayoutKind.Sequential)] public class BAND1P_FREQ_RES_INFO { }
    [StructLayout(LayoutKind.Sequential)] public class BAND1P_TH_FREQ_RES_INFO { }
    [StructLayout(LayoutKind.Sequential)] public class BAND1P_PREAMP_FREQ_RES_INFO { }
    [StructLayout(LayoutKind.Sequential)] public class BAND1P_PREAMP_TH_FREQ_RES_INFO { }
    [StructLayout(LayoutKind.Sequential)] public class BAND2_FREQ_RES_INFO { }
    [StructLayout(LayoutKind.Sequential)] public class BAND2_TH_FREQ_RES_INFO { }
    [StructLayout(LayoutKind.Sequential)] public class BAND2_PREAMP_FREQ_RES_INFO { }
    [StructLayout(LayoutKind.Sequential)] public class BAND2_PREAMP_TH_FREQ_RES_INFO { }
    [StructLayout(LayoutKind.Sequential)] public class BAND2P_FREQ_RES_INFO { }
    [StructLayout(LayoutKind.Sequential)] public class BAND2P_TH_FREQ_RES_INFO { }
    [StructLayout(LayoutKind.Sequential)] public class BAND2P_PREAMP_FREQ_RES_INFO { }
    [StructLayout(LayoutKind.Sequential)] public class BAND2P_PREAMP_TH_FREQ_RES_INFO { }
    [StructLayout(LayoutKind.Sequential)] public class CAL_BAND0L_REF_FREQ_RES_INFO { }
    [StructLayout(LayoutKind.Sequential)] public class CAL_BAND0_REF_FREQ_RES_INFO { }
    [StructLayout(LayoutKind.Sequential)] public class CAL_PAMP_FREQ_RES_INFO { }
    [StructLayout(LayoutKind.Sequential)] public class CAL_PRE_FILTER_SW_DEVIATION { }
    [StructLayout(LayoutKind.Sequential)] public class PRE_FILTER_SW_DEVIATION { }
    [StructLayout(LayoutKind.Sequential)] public class IF_STEP_AMP_ERR_INFO { }
    [StructLayout(LayoutKind.Sequential)] public class NOISE_CAL_INFO { }
    [StructLayout(LayoutKind.Sequential)] public class OPT_VATT_ERROR { }
    [StructLayout(LayoutKind.Sequential)] public class REF_CLOCK_ADJUST_VALUE { }
    [StructLayout(LayoutKind.Sequential)] public class VATT_VALUE { }
    [StructLayout(LayoutKind.Sequential)] public class WIDE_IF_ERROR_VALUE { }
    [StructLayout(LayoutKind.Sequential)] public class ZERO_BEAT_CANCEL { }

    //
    // Table elements that the _MARSHAL classes below carry in fixed-size bodies.
    //
    public struct FIRST_LOCAL_GAIN { }
    public struct YTF_MIXER_BIAS_INFO { }
    public struct YTF_MIXER_BIAS2_INFO { }
    public struct YTF_PRESELECTOR_VALUE { }
    public struct COMP_AMP_BALANCE { }
    public struct COMP_ORTHOGONAL { }
    public struct COMP_CARRIER_LEAK { }
    public struct COMP_STEP_ATT { }
    public struct COMP_ALC_ATT { }

    //
    // Tables with multi-dimensional values, and their flat native layouts (same scalars, the values
    // flattened row-major by CalCommon).
    //
    public struct SATT_FREQ_RES_INFO
    {
        public int lLowerFreq;
        public int lPointNumber;
        public int lStepFreq;
        public int lUppertFreq;
        public int[,] lValue;
    }

    [StructLayout(LayoutKind.Sequential)]
    public class SATT_FREQ_RES_INFO_MARSHAL
    {
        public int lLowerFreq;
        public int lPointNumber;
        public int lStepFreq;
        public int lUppertFreq;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)CAL_INDEX_SIZE.DEF_CALSA_SATT_ArrSize_lValue_MARSHAL)]
        public int[] lValue;
    }

    public struct IF_FREQ_RES_INFO
    {
        public int[] lBW25MHzGain;
        public int[] lBW30MHzGain;
        public int[] lBW40MHzGain;
        public int lCoeffNum;
        public int[,,] lBW25MValue;
        public int[,,] lBW30MValue;
        public int[,,] lBW40MValue;
    }

    [StructLayout(LayoutKind.Sequential)]
    public class IF_FREQ_RES_INFO_MARSHAL
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)CAL_INDEX_SIZE.DEF_CALSA_IF_FREQ_RES_INFO_ArrSize_Gain)]
        public int[] lBW25MHzGain;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)CAL_INDEX_SIZE.DEF_CALSA_IF_FREQ_RES_INFO_ArrSize_Gain)]
        public int[] lBW30MHzGain;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)CAL_INDEX_SIZE.DEF_CALSA_IF_FREQ_RES_INFO_ArrSize_Gain)]
        public int[] lBW40MHzGain;
        public int lCoeffNum;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)CAL_INDEX_SIZE.DEF_CALSA_IF_FREQ_RES_INFO_ArrSize_Value)]
        public int[] lBW25MValue;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)CAL_INDEX_SIZE.DEF_CALSA_IF_FREQ_RES_INFO_ArrSize_Value)]
        public int[] lBW30MValue;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)CAL_INDEX_SIZE.DEF_CALSA_IF_FREQ_RES_INFO_ArrSize_Value)]
        public int[] lBW40MValue;
    }

    public struct WIDE_IF_FREQ_RES_INFO
    {
        public int lCoeffNum;
        public int lBWGain;
        public float[,] lValue;
    }

    [StructLayout(LayoutKind.Sequential)]
    public class WIDE_IF_FREQ_RES_INFO_MARSHAL
    {
        public int lCoeffNum;
        public int lBWGain;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)CAL_INDEX_SIZE.DEF_CALSA_WIDE_IF_FREQ_RES_INFO_ArrSize_lValue_MARSHAL)]
        public float[] lValue;
    }

    public struct VATT_ERROR
    {
        public int[,] lValue;
    }

    [StructLayout(LayoutKind.Sequential)]
    public class VATT_ERROR_MARSHAL
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)CAL_INDEX_SIZE.DEF_CALSA_VATTERROR_lValue_MARSHAL)]
        public int[] lValue;
    }

    //
    // Element tables: CreateStructBody allocates the fixed-size body the native call reads or
    // fills, SetStruct copies the caller's elements into it, GetStruct hands out a copy, and
    // DeleteStructBody drops it.
    //
    [StructLayout(LayoutKind.Sequential)]
    public class FIRST_LOCAL_GAIN_MARSHAL
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)CAL_INDEX_SIZE.MAX_BAND_COUNT_INDEXES)]
        private FIRST_LOCAL_GAIN[] xBody;
        public void CreateStructBody() { xBody = new FIRST_LOCAL_GAIN[(int)CAL_INDEX_SIZE.MAX_BAND_COUNT_INDEXES]; }
        public void DeleteStructBody() { xBody = null; }
        public void SetStruct(FIRST_LOCAL_GAIN[] x) { CalBody.Put(xBody, x); }
        public void GetStruct(out FIRST_LOCAL_GAIN[] x) { x = CalBody.Take(xBody); }
    }

    [StructLayout(LayoutKind.Sequential)]
    public class YTF_MIXER_BIAS_INFO_MARSHAL
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)CAL_INDEX_SIZE.MAX_BAND_COUNT_INDEXES)]
        private YTF_MIXER_BIAS_INFO[] xBody;
        public void CreateStructBody() { xBody = new YTF_MIXER_BIAS_INFO[(int)CAL_INDEX_SIZE.MAX_BAND_COUNT_INDEXES]; }
        public void DeleteStructBody() { xBody = null; }
        public void SetStruct(YTF_MIXER_BIAS_INFO[] x) { CalBody.Put(xBody, x); }
        public void GetStruct(out YTF_MIXER_BIAS_INFO[] x) { x = CalBody.Take(xBody); }
    }

    [StructLayout(LayoutKind.Sequential)]
    public class YTF_MIXER_BIAS2_INFO_MARSHAL
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)CAL_INDEX_SIZE.MAX_BAND_COUNT_INDEXES)]
        private YTF_MIXER_BIAS2_INFO[] xBody;
        public void CreateStructBody() { xBody = new YTF_MIXER_BIAS2_INFO[(int)CAL_INDEX_SIZE.MAX_BAND_COUNT_INDEXES]; }
        public void DeleteStructBody() { xBody = null; }
        public void SetStruct(YTF_MIXER_BIAS2_INFO[] x) { CalBody.Put(xBody, x); }
        public void GetStruct(out YTF_MIXER_BIAS2_INFO[] x) { x = CalBody.Take(xBody); }
    }

    [StructLayout(LayoutKind.Sequential)]
    public class YTF_PRESELECTOR_VALUE_MARSHAL
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)CAL_INDEX_SIZE.MAX_BAND_COUNT_INDEXES)]
        private YTF_PRESELECTOR_VALUE[] xBody;
        public void CreateStructBody() { xBody = new YTF_PRESELECTOR_VALUE[(int)CAL_INDEX_SIZE.MAX_BAND_COUNT_INDEXES]; }
        public void DeleteStructBody() { xBody = null; }
        public void SetStruct(YTF_PRESELECTOR_VALUE[] x) { CalBody.Put(xBody, x); }
        public void GetStruct(out YTF_PRESELECTOR_VALUE[] x) { x = CalBody.Take(xBody); }
    }

    [StructLayout(LayoutKind.Sequential)]
    public class COMP_AMP_BALANCE_MARSHAL
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)CAL_INDEX_SIZE.MAX_NUMBER_OF_COMP_AMP_BALANCE_1_INDEXES)]
        private COMP_AMP_BALANCE[] xBody1;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)CAL_INDEX_SIZE.MAX_NUMBER_OF_COMP_AMP_BALANCE_2_INDEXES)]
        private COMP_AMP_BALANCE[] xBody2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)CAL_INDEX_SIZE.MAX_NUMBER_OF_COMP_AMP_BALANCE_3_INDEXES)]
        private COMP_AMP_BALANCE[] xBody3;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)CAL_INDEX_SIZE.MAX_NUMBER_OF_COMP_AMP_BALANCE_4_INDEXES)]
        private COMP_AMP_BALANCE[] xBody4;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)CAL_INDEX_SIZE.MAX_NUMBER_OF_COMP_AMP_BALANCE_5_INDEXES)]
        private COMP_AMP_BALANCE[] xBody5;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)CAL_INDEX_SIZE.MAX_NUMBER_OF_COMP_AMP_BALANCE_6_INDEXES)]
        private COMP_AMP_BALANCE[] xBody6;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)CAL_INDEX_SIZE.MAX_NUMBER_OF_COMP_AMP_BALANCE_7_INDEXES)]
        private COMP_AMP_BALANCE[] xBody7;

        public void CreateStructBody()
        {
            xBody1 = new COMP_AMP_BALANCE[(int)CAL_INDEX_SIZE.MAX_NUMBER_OF_COMP_AMP_BALANCE_1_INDEXES];
            xBody2 = new COMP_AMP_BALANCE[(int)CAL_INDEX_SIZE.MAX_NUMBER_OF_COMP_AMP_BALANCE_2_INDEXES];
            xBody3 = new COMP_AMP_BALANCE[(int)CAL_INDEX_SIZE.MAX_NUMBER_OF_COMP_AMP_BALANCE_3_INDEXES];
            xBody4 = new COMP_AMP_BALANCE[(int)CAL_INDEX_SIZE.MAX_NUMBER_OF_COMP_AMP_BALANCE_4_INDEXES];
            xBody5 = new COMP_AMP_BALANCE[(int)CAL_INDEX_SIZE.MAX_NUMBER_OF_COMP_AMP_BALANCE_5_INDEXES];
            xBody6 = new COMP_AMP_BALANCE[(int)CAL_INDEX_SIZE.MAX_NUMBER_OF_COMP_AMP_BALANCE_6_INDEXES];
            xBody7 = new COMP_AMP_BALANCE[(int)CAL_INDEX_SIZE.MAX_NUMBER_OF_COMP_AMP_BALANCE_7_INDEXES];
        }
        public void DeleteStructBody() { xBody1 = xBody2 = xBody3 = xBody4 = xBody5 = xBody6 = xBody7 = null; }
        public void SetStruct(COMP_AMP_BALANCE[] x1, COMP_AMP_BALANCE[] x2, COMP_AMP_BALANCE[] x3, COMP_AMP_BALANCE[] x4,
                              COMP_AMP_BALANCE[] x5, COMP_AMP_BALANCE[] x6, COMP_AMP_BALANCE[] x7)
        {
            CalBody.Put(xBody1, x1); CalBody.Put(xBody2, x2); CalBody.Put(xBody3, x3); CalBody.Put(xBody4, x4);
            CalBody.Put(xBody5, x5); CalBody.Put(xBody6, x6); CalBody.Put(xBody7, x7);
        }
        public void GetStruct(out COMP_AMP_BALANCE[] x1, out COMP_AMP_BALANCE[] x2, out COMP_AMP_BALANCE[] x3, out COMP_AMP_BALANCE[] x4,
                              out COMP_AMP_BALANCE[] x5, out COMP_AMP_BALANCE[] x6, out COMP_AMP_BALANCE[] x7)
        {
            x1 = CalBody.Take(xBody1); x2 = CalBody.Take(xBody2); x3 = CalBody.Take(xBody3); x4 = CalBody.Take(xBody4);
            x5 = CalBody.Take(xBody5); x6 = CalBody.Take(xBody6); x7 = CalBody.Take(xBody7);
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public class COMP_ORTHOGONAL_MARSHAL
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)CAL_INDEX_SIZE.MAX_NUMBER_OF_COMP_ORTHOGONAL_1_INDEXES)]
        private COMP_ORTHOGONAL[] xBody1;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)CAL_INDEX_SIZE.MAX_NUMBER_OF_COMP_ORTHOGONAL_2_INDEXES)]
        private COMP_ORTHOGONAL[] xBody2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)CAL_INDEX_SIZE.MAX_NUMBER_OF_COMP_ORTHOGONAL_3_INDEXES)]
        private COMP_ORTHOGONAL[] xBody3;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)CAL_INDEX_SIZE.MAX_NUMBER_OF_COMP_ORTHOGONAL_4_INDEXES)]
        private COMP_ORTHOGONAL[] xBody4;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)CAL_INDEX_SIZE.MAX_NUMBER_OF_COMP_ORTHOGONAL_5_INDEXES)]
        private COMP_ORTHOGONAL[] xBody5;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)CAL_INDEX_SIZE.MAX_NUMBER_OF_COMP_ORTHOGONAL_6_INDEXES)]
        private COMP_ORTHOGONAL[] xBody6;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)CAL_INDEX_SIZE.MAX_NUMBER_OF_COMP_ORTHOGONAL_7_INDEXES)]
        private COMP_ORTHOGONAL[] xBody7;

        public void CreateStructBody()
        {
            xBody1 = new COMP_ORTHOGONAL[(int)CAL_INDEX_SIZE.MAX_NUMBER_OF_COMP_ORTHOGONAL_1_INDEXES];
            xBody2 = new COMP_ORTHOGONAL[(int)CAL_INDEX_SIZE.MAX_NUMBER_OF_COMP_ORTHOGONAL_2_INDEXES];
            xBody3 = new COMP_ORTHOGONAL[(int)CAL_INDEX_SIZE.MAX_NUMBER_OF_COMP_ORTHOGONAL_3_INDEXES];
            xBody4 = new COMP_ORTHOGONAL[(int)CAL_INDEX_SIZE.MAX_NUMBER_OF_COMP_ORTHOGONAL_4_INDEXES];
            xBody5 = new COMP_ORTHOGONAL[(int)CAL_INDEX_SIZE.MAX_NUMBER_OF_COMP_ORTHOGONAL_5_INDEXES];
            xBody6 = new COMP_ORTHOGONAL[(int)CAL_INDEX_SIZE.MAX_NUMBER_OF_COMP_ORTHOGONAL_6_INDEXES];
            xBody7 = new COMP_ORTHOGONAL[(int)CAL_INDEX_SIZE.MAX_NUMBER_OF_COMP_ORTHOGONAL_7_INDEXES];
        }
        public void DeleteStructBody() { xBody1 = xBody2 = xBody3 = xBody4 = xBody5 = xBody6 = xBody7 = null; }
        public void SetStruct(COMP_ORTHOGONAL[] x1, COMP_ORTHOGONAL[] x2, COMP_ORTHOGONAL[] x3, COMP_ORTHOGONAL[] x4,
                              COMP_ORTHOGONAL[] x5, COMP_ORTHOGONAL[] x6, COMP_ORTHOGONAL[] x7)
        {
            CalBody.Put(xBody1, x1); CalBody.Put(xBody2, x2); CalBody.Put(xBody3, x3); CalBody.Put(xBody4, x4);
            CalBody.Put(xBody5, x5); CalBody.Put(xBody6, x6); CalBody.Put(xBody7, x7);
        }
        public void GetStruct(out COMP_ORTHOGONAL[] x1, out COMP_ORTHOGONAL[] x2, out COMP_ORTHOGONAL[] x3, out COMP_ORTHOGONAL[] x4,
                              out COMP_ORTHOGONAL[] x5, out COMP_ORTHOGONAL[] x6, out COMP_ORTHOGONAL[] x7)
        {
            x1 = CalBody.Take(xBody1); x2 = CalBody.Take(xBody2); x3 = CalBody.Take(xBody3); x4 = CalBody.Take(xBody4);
            x5 = CalBody.Take(xBody5); x6 = CalBody.Take(xBody6); x7 = CalBody.Take(xBody7);
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public class COMP_CARRIER_LEAK_MARSHAL
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)CAL_INDEX_SIZE.ER_OF_COMP_CARRIER_LEAK_1_INDEXES)]
        private COMP_CARRIER_LEAK[] xBodyDown;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)CAL_INDEX_SIZE.ER_OF_COMP_CARRIER_LEAK_2_INDEXES)]
        private COMP_CARRIER_LEAK[] xBodyUp;

        public void CreateStructBody()
        {
            xBodyDown = new COMP_CARRIER_LEAK[(int)CAL_INDEX_SIZE.ER_OF_COMP_CARRIER_LEAK_1_INDEXES];
            xBodyUp = new COMP_CARRIER_LEAK[(int)CAL_INDEX_SIZE.ER_OF_COMP_CARRIER_LEAK_2_INDEXES];
        }
        public void DeleteStructBody() { xBodyDown = xBodyUp = null; }
        public void SetStruct(COMP_CARRIER_LEAK[] xDown, COMP_CARRIER_LEAK[] xUp) { CalBody.Put(xBodyDown, xDown); CalBody.Put(xBodyUp, xUp); }
        public void GetStruct(out COMP_CARRIER_LEAK[] xDown, out COMP_CARRIER_LEAK[] xUp) { xDown = CalBody.Take(xBodyDown); xUp = CalBody.Take(xBodyUp); }
    }

    /// <summary>
    /// The down step attenuator table: levels by frequencies, flattened row-major.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class COMP_STEP_ATT_MARSHAL1
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)CAL_INDEX_SIZE.MAX_NUMBER_OF_COMP_STEP_ATT_FREQ_1_ARRAY_INDEXES)]
        private COMP_STEP_ATT[] xBody;
        public void CreateStructBody() { xBody = new COMP_STEP_ATT[(int)CAL_INDEX_SIZE.MAX_NUMBER_OF_COMP_STEP_ATT_FREQ_1_ARRAY_INDEXES]; }
        public void DeleteStructBody() { xBody = null; }
        public void SetStruct(COMP_STEP_ATT[,] x) { CalBody.Put(xBody, x); }
        public void GetStruct(out COMP_STEP_ATT[,] x) { x = CalBody.Take(xBody, (int)CAL_INDEX_SIZE.MAX_NUMBER_OF_COMP_STEP_ATT_LEVEL_INDEXES, (int)CAL_INDEX_SIZE.MAX_NUMBER_OF_COMP_STEP_ATT_FREQ_1_INDEXES); }
    }

    /// <summary>
    /// The up step attenuator table: levels by frequencies, flattened row-major.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class COMP_STEP_ATT_MARSHAL2
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)CAL_INDEX_SIZE.MAX_NUMBER_OF_COMP_STEP_ATT_FREQ_2_ARRAY_INDEXES)]
        private COMP_STEP_ATT[] xBody;
        public void CreateStructBody() { xBody = new COMP_STEP_ATT[(int)CAL_INDEX_SIZE.MAX_NUMBER_OF_COMP_STEP_ATT_FREQ_2_ARRAY_INDEXES]; }
        public void DeleteStructBody() { xBody = null; }
        public void SetStruct(COMP_STEP_ATT[,] x) { CalBody.Put(xBody, x); }
        public void GetStruct(out COMP_STEP_ATT[,] x) { x = CalBody.Take(xBody, (int)CAL_INDEX_SIZE.MAX_NUMBER_OF_COMP_STEP_ATT_LEVEL_INDEXES, (int)CAL_INDEX_SIZE.MAX_NUMBER_OF_COMP_STEP_ATT_FREQ_2_INDEXES); }
    }

    /// <summary>
    /// The down level-control attenuator table: ARRAYALL elements, rows of the frequency count.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class COMP_ALC_ATT_MARSHAL1
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)CAL_INDEX_SIZE.ER_OF_COMP_ALC_ATT_ARRAYALL_1_INDEXES)]
        private COMP_ALC_ATT[] xBody;
        public void CreateStructBody() { xBody = new COMP_ALC_ATT[(int)CAL_INDEX_SIZE.ER_OF_COMP_ALC_ATT_ARRAYALL_1_INDEXES]; }
        public void DeleteStructBody() { xBody = null; }
        public void SetStruct(COMP_ALC_ATT[,] x) { CalBody.Put(xBody, x); }
        public void GetStruct(out COMP_ALC_ATT[,] x) { x = CalBody.Take(xBody, xBody.Length / (int)CAL_INDEX_SIZE.ER_OF_COMP_ALC_ATT_FREQ_1_INDEXES, (int)CAL_INDEX_SIZE.ER_OF_COMP_ALC_ATT_FREQ_1_INDEXES); }
    }

    /// <summary>
    /// The up level-control attenuator table: ARRAYALL elements, rows of the frequency count.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class COMP_ALC_ATT_MARSHAL2
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)CAL_INDEX_SIZE.ER_OF_COMP_ALC_ATT_ARRAYALL_2_INDEXES)]
        private COMP_ALC_ATT[] xBody;
        public void CreateStructBody() { xBody = new COMP_ALC_ATT[(int)CAL_INDEX_SIZE.ER_OF_COMP_ALC_ATT_ARRAYALL_2_INDEXES]; }
        public void DeleteStructBody() { xBody = null; }
        public void SetStruct(COMP_ALC_ATT[,] x) { CalBody.Put(xBody, x); }
        public void GetStruct(out COMP_ALC_ATT[,] x) { x = CalBody.Take(xBody, xBody.Length / (int)CAL_INDEX_SIZE.ER_OF_COMP_ALC_ATT_FREQ_2_INDEXES, (int)CAL_INDEX_SIZE.ER_OF_COMP_ALC_ATT_FREQ_2_INDEXES); }
    }

    /// <summary>
    /// Copies between the callers' element tables and the fixed-size bodies, in row-major order;
    /// elements beyond the shorter of the two are left as they are.
    /// </summary>
    internal static class CalBody
    {
        public static void Put<T>(T[] xBody, Array x)
        {
            int i = 0;
            foreach (T xItem in x)
            {
                if (i == xBody.Length)
                {
                    break;
                }
                xBody[i++] = xItem;
            }
        }

        public static T[] Take<T>(T[] xBody)
        {
            return (T[])xBody.Clone();
        }

        public static T[,] Take<T>(T[] xBody, int n1st, int n2nd)
        {
            T[,] x = new T[n1st, n2nd];
            for (int i = 0; i < n1st * n2nd; i++)
            {
                x[i / n2nd, i % n2nd] = xBody[i];
            }
            return x;
        }
    }
    #endregion CAL_DATA
}
