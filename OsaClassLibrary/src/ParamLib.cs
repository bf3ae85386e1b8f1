/*
 * Wraps an array of ParamBase objects indexed by ParamDef values and turns raw entries into typed
 * answers for the rest of the program. Reads go through GetParameter: GetParamValue unboxes a
 * long, GetParamDouble divides a numeric value by its Resolution, and GetRange reports Max and
 * Min. Per-trace settings are resolved by GetParamCond, which maps a condition slot plus a
 * Condition, Active or explicit trace index to an ID through two parallel tables; the per-trace
 * accessors and many of the Is* predicates build on it. Above these sit marker level and point
 * lookups over trace arrays from the overridable GetTraceWl and GetTraceLevel,
 * wavelength/frequency and log/linear conversions, and an air/vacuum offset derived from a
 * refractive index computed from pressure and temperature parameters. The parameter array is
 * handed over once in the constructor, and no method here assigns into it.
 */
using System;
using System.Linq;
using AppMainPlatform;

namespace OsaClassLibrary
{
    public class ParamLib
    {
        /// <summary>
        /// Shared symbol strings (λ, Δ, σ, Σ and f) exposed as public read-only fields.
        /// </summary>
        public static readonly String LAMBDA = "λ";
        public static readonly String DELTA = "Δ";
        public static readonly String SIGMA = "σ";
        public static readonly String CAP_SIGMA = "Σ";
        public static readonly String FREQ = "f";


        #region 定数

        /// <summary>
        /// Sentinel -1: marks a condition slot with no condition-level parameter in CondParamID,
        /// and is returned by GetSamplingPointsValue and GetCorrectCalculateTrace when no valid
        /// answer exists.
        /// </summary>
        private const long INVALID_INDEX = -1;
        /// <summary>
        /// Scale of 100, used both as the full-scale percentage in ConvertPercentToLog (100 maps to
        /// 0) and as the factor that keeps two decimals in GetPPLevel.
        /// </summary>
        private const double LIN_NORM_LEVEL = 100.0;				// リニアノーマライズ値
        /// <summary>
        /// Linear floor for ConvertLinToLog; at exactly this value 10*log10(1e-15*1000) is -120, so
        /// the fixed -120 returned at or below it meets the formula without a jump.
        /// </summary>
        private const double LINMIN_VALUE = 1e-15;
                                               // --- 共通変数 --- >>>>
        private const double RAYSPEED = 2.99792458e8;  //光速
        /// <summary>
        /// Scale factors: wavelengths held in nm are divided by NM to get metres, and frequencies
        /// in Hz are divided by THZ or GHZ to give THz or GHz.
        /// </summary>
        private const double NM = 1e9;
        private const double THZ = 1e12;
        private const double GHZ = 1e9;
        // --- 共通変数 --- <<<<

        // --- 屈折率計算 --- >>>>
        private const double F3_83639 = 3.83639;
        private const double F0_75 = 0.75;   // 時間当たりの圧力変化(無条件に標準）
        private const double F0_817 = 0.817;
        private const double F0_0133 = 0.0133;
        private const double F0_003661 = 0.003661;
        private const double F1_0 = 1.0;
        private const double F5_607943 = 5.607943;
        private const double F4_07859739 = 4.07859739;
        private const double F0_44301857 = 0.44301857;
        private const double F0_00232093 = 0.00232093;
        private const double F0_00045785 = 0.00045785;
        /// <summary>
        /// Fixed relative humidity fed into the water-vapour term of CalcRefractiveIndex; it is not
        /// read from any parameter.
        /// </summary>
        private const double Humidity = 50;            // 湿度 [%]
        /// <summary>
        /// Multiplier applied to the pressure parameter before it enters the refractive-index
        /// formula.
        /// </summary>
        private const double HPA = 1.013250; // 標準大気圧101.325kPa

        // --- 屈折率計算 --- <<<<

        #endregion

        #region 定数
        enum CondParamIndex
        {
            /// <summary>
            /// Ordinals are positions in both CondTopParamID and CondParamID, so adding or
            /// reordering a member means editing both arrays in the same order; each array holds 25
            /// entries, matching CenterWavelength (0) through MMMode (24).
            /// </summary>
            CenterWavelength = 0,
            SpanWavelength,
            StartWavelength,
            StopWavelength,
            ValueinAirVacuum,
            OpticalAttenueter,
            Resolution,
            ActualResolution,
            VBW,
            PointAverageOnOff,
            PointAverage,
            SweepAverage,
            Smooth,
            SamplingPoints,
            TraceType,
            TraceStrageMode,
            CalcTrace1,
            CalcTrace2,
            TraceDisplay,
            DynamicRange,
            ExtTrgDelayMode,
            ExtTrgDelayTime,
            IntervalTime,
            SweepAverageResult,
            MMMode,
            /// <summary>
            /// Count is not a parameter slot; GetParamCond rejects any index at or above it before
            /// touching either table.
            /// </summary>
            Count,
        };
        #endregion

        /// <summary>
        /// all parameters
        /// </summary>
        private AppMainPlatform.ParamBase[] m_ParamAry;
        /// <summary>
        /// Wavelength and level buffers returned unchanged by the default GetTraceWl and
        /// GetTraceLevel for every trace index; derived classes can override those methods to
        /// supply per-trace data instead.
        /// </summary>
        private double[] m_dWaveLength;
        private double[] m_dLevel;
        /// <summary>
        /// First ID of each per-trace parameter block, one per CondParamIndex slot; GetParamCond
        /// adds the trace number to it, so each block must hold trace A's ID first and the other
        /// traces consecutively after it.
        /// </summary>
        private long[] CondTopParamID = {
             (long)ParamDef.IDP_LIST_COND_CENTER_WAVELENGTH_A, (long)ParamDef.IDP_NUM_COND_SPAN_WAVELENGTH_A,
             (long)ParamDef.IDP_NUM_COND_START_WAVELENGTH_A, (long)ParamDef.IDP_NUM_COND_STOP_WAVELENGTH_A,
             (long)ParamDef.IDP_LIST_COND_AIR_VAC_A, (long)ParamDef.IDP_LIST_COND_OPTICAL_ATTENUETER_A,
             (long)ParamDef.IDP_LIST_COND_RESOLUTION_A, (long)ParamDef.IDP_NUM_COND_ACTUAL_RESOLUTION_A,
             (long)ParamDef.IDP_LIST_COND_VBW_A, (long)ParamDef.IDP_LIST_COND_POINT_AVERAGE_AREA_A,
             (long)ParamDef.IDP_NUM_COND_POINT_AVERAGE_A, (long)ParamDef.IDP_NUM_COND_SWEEP_AVERAGE_A,
             (long)ParamDef.IDP_LIST_COND_SMOOTH_A, (long)ParamDef.IDP_LIST_COND_SAMPLING_POINTS_A,
             (long)ParamDef.IDP_LIST_COND_TRACE_TYPE_A, (long)ParamDef.IDP_LIST_COND_TRACE_STRAGE_A,
             (long)ParamDef.IDP_LIST_COND_CACU_TRACE_A_A, (long)ParamDef.IDP_LIST_COND_CACU_TRACE_B_A,
             (long)ParamDef.IDP_LIST_COND_TRACE_DISP_A, (long)ParamDef.IDP_NUM_COND_DYNAMIC_RANGE_A,
             (long)ParamDef.IDP_LIST_COND_TRACE_EXT_TRIG_MODE_A, (long)ParamDef.IDP_NUM_COND_TRACE_EXT_TRIG_TIME_A,
             (long)ParamDef.IDP_NUM_COND_INTERVAL_TIME_A, (long)ParamDef.IDP_NUM_COND_AVERAGE_RESULT_A,
             (long)ParamDef.IDP_LIST_COND_MEMORY_MATH_MODE_A
        };
        /// <summary>
        /// Condition-level IDs, read when the caller asks for TraceIndex.Condition; the five
        /// INVALID_INDEX slots (trace type, storage mode, both calculation sources and display)
        /// have no condition-level parameter.
        /// </summary>
        private long[] CondParamID = {
             (long)ParamDef.IDP_LIST_COND_CENTER_WAVELENGTH, (long)ParamDef.IDP_NUM_COND_SPAN_WAVELENGTH,
             (long)ParamDef.IDP_NUM_COND_START_WAVELENGTH, (long)ParamDef.IDP_NUM_COND_STOP_WAVELENGTH,
             (long)ParamDef.IDP_LIST_COND_AIR_VAC, (long)ParamDef.IDP_LIST_COND_OPTICAL_ATTENUETER,
             (long)ParamDef.IDP_LIST_COND_RESOLUTION, (long)ParamDef.IDP_NUM_COND_ACTUAL_RESOLUTION,
             (long)ParamDef.IDP_LIST_COND_VBW, (long)ParamDef.IDP_LIST_COND_POINT_AVERAGE_AREA,
             (long)ParamDef.IDP_NUM_COND_POINT_AVERAGE, (long)ParamDef.IDP_NUM_COND_SWEEP_AVERAGE,
             (long)ParamDef.IDP_LIST_COND_SMOOTH, (long)ParamDef.IDP_LIST_COND_SAMPLING_POINTS,
             INVALID_INDEX, INVALID_INDEX,
             INVALID_INDEX, INVALID_INDEX,
             INVALID_INDEX, (long)ParamDef.IDP_NUM_COND_DYNAMIC_RANGE,
             (long)ParamDef.IDP_LIST_COND_TRACE_EXT_TRIG_MODE, (long)ParamDef.IDP_NUM_COND_TRACE_EXT_TRIG_TIME,
             (long)ParamDef.IDP_NUM_COND_INTERVAL_TIME, (long)ParamDef.IDP_NUM_COND_AVERAGE_RESULT,
             (long)ParamDef.IDP_LIST_COND_MEMORY_MATH_MODE
        };

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ParamLib(ParamBase[] ary)
        {
            // The array reference is stored, not the elements, and every lookup in this class
            // indexes straight into it by ParamDef value.
            m_ParamAry = ary;
        }

        /// <summary>
        /// パラメータ取得
        /// </summary>
        /// <param name="ID"></param>
        /// <returns>パラメータ</returns>
        public ParamBase GetParameter(long ID)
        {
            // IDs from 608 upward yield null instead of an element, so callers that read members
            // of the result need an ID below that bound.
            if (ID < 608)
            {
                return m_ParamAry[ID];
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// パラメータ取得
        /// </summary>
        /// <param name="ID"></param>
        /// <returns>パラメータ</returns>
        public ParamBase GetParameter(ParamDef ID)
        {
            // Enum overload; converts the ParamDef to its numeric value and applies the same
            // bound.
            return GetParameter((long)ID);
        }
        /// <summary>
        /// パラメータの値取得
        /// int型変換
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public long GetParamValue(long ID)
        {
            ParamBase param = GetParameter(ID);
            // Only a BaseValue boxed as long is returned; any other boxed type, such as int or
            // double, yields long.MinValue, which many callers below treat as meaning no value.
            if (param.BaseValue is long)
            {
                return (long)param.BaseValue;
            }
            else
            {
                return long.MinValue;
            }
        }
        /// <summary>
        /// パラメータの値取得
        /// int型変換
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public long GetParamValue(ParamDef ID)
        {
            // Enum overload of the long-valued read.
            return GetParamValue((long)ID);
        }
        /// <summary>
        /// パラメータの値取得
        /// double型変換
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public double GetParamDouble(ParamDef ID)
        {
            return GetParamDouble((long)ID);
        }
        /// <summary>
        /// パラメータの値取得
        /// double型変換
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public double GetParamDouble(long ID)
        {
            // Looks up the parameter and hands the scaling to the ParamBase overload, so an ID of
            // 608 or more arrives there as null and comes back as double.MinValue.
            ParamBase param = GetParameter(ID);

            return GetParamDouble(param);
        }

        /// <summary>
        /// パラメータの値取得
        /// double型変換
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public double GetParamDouble(ParamBase param)
        {
            double val;
            double res;
            // Only the two numeric parameter kinds carry a Resolution; list parameters, null and
            // any other type return double.MinValue.
            if (param is DocParamNum)
            {
                DocParamNum num = ((DocParamNum)param);
                val = num.Value;
                res = num.Resolution;
            }
            else if (param is ViewParamNum)
            {
                ViewParamNum num = ((ViewParamNum)param);
                val = num.Value;
                res = num.Resolution;
            }
            else
            {
                return double.MinValue;
            }
            // Dividing by Resolution gives the real value, e.g. a Value of 15500 with Resolution
            // 10 returns 1550.0.
            return val / res;
        }


        public ParamBase[] GetParamArray()
        {
            // Returns the same array instance this object reads from, so changes made through it
            // are seen by every method here.
            return m_ParamAry;
        }

        /// <summary>
        /// パラメータの範囲を取得
        /// </summary>
        /// <param name="id"></param>
        /// <param name="nMax"></param>
        /// <param name="nMin"></param>
        /// <returns></returns>
        public bool GetRange(ParamDef id, ref long nMax, ref long nMin)
        {
            // Enum overload; forwards the numeric ID.
            return GetRange((long)id, ref nMax, ref nMin);
        }
        /// <summary>
        /// パラメータの範囲を取得
        /// </summary>
        /// <param name="id"></param>
        /// <param name="nMax"></param>
        /// <param name="nMin"></param>
        /// <returns></returns>
        public bool GetRange(long id, ref long nMax, ref long nMin)
        {
            ParamBase param = this.GetParameter(id);
            // Resolves the ID to an object first, so an ID of 608 or more reaches the type tests
            // as null and returns false.
            return GetRange(param, ref nMax, ref nMin);
        }
        /// <summary>
        /// パラメータの範囲を取得
        /// </summary>
        /// <param name="param"></param>
        /// <param name="nMax"></param>
        /// <param name="nMin"></param>
        /// <returns></returns>
        public bool GetRange(ParamBase param, ref long nMax, ref long nMin)
        {
            // The four concrete parameter kinds each expose Max and Min; for any other type,
            // including null, nMax and nMin are left untouched and false is returned.
            bool ret = true;
            if (param is DocParamNum)
            {
                nMax = ((DocParamNum)param).Max;
                nMin = ((DocParamNum)param).Min;
            }
            else if (param is DocParamList)
            {
                nMax = ((DocParamList)param).Max;
                nMin = ((DocParamList)param).Min;
            }
            else if (param is ViewParamNum)
            {
                nMax = ((ViewParamNum)param).Max;
                nMin = ((ViewParamNum)param).Min;
            }
            else if (param is ViewParamList)
            {
                nMax = ((ViewParamList)param).Max;
                nMin = ((ViewParamList)param).Min;
            }
            else
            {
                ret = false;
            }
            return ret;
        }

        #region call from Traces
        /// <summary>
        /// Each accessor below names one CondParamIndex slot and lets GetParamCond resolve it for
        /// the Condition set, the active trace or an explicit trace.
        /// </summary>
        public ParamBase GetParamCenterWavelength(TraceIndex Index)
        {
            return GetParamCond(Index, CondParamIndex.CenterWavelength);
        }

        public ParamBase GetParamSpanWavelength(TraceIndex Index)
        {
            return GetParamCond(Index, CondParamIndex.SpanWavelength);
        }
        public ParamBase GetParamStartWavelength(TraceIndex Index)
        {
            return GetParamCond(Index, CondParamIndex.StartWavelength);
        }
        public ParamBase GetParamStopWavelength(TraceIndex Index)
        {
            return GetParamCond(Index, CondParamIndex.StopWavelength);
        }
        public ParamBase GetParamValueinAirVacuum(TraceIndex Index)
        {
            return GetParamCond(Index, CondParamIndex.ValueinAirVacuum);
        }
        public ParamBase GetParamOpticalAttenueter(TraceIndex Index)
        {
            return GetParamCond(Index, CondParamIndex.OpticalAttenueter);
        }
        public ParamBase GetParamResolution(TraceIndex Index)
        {
            return GetParamCond(Index, CondParamIndex.Resolution);
        }
        public ParamBase GetParamActualResolution(TraceIndex Index)
        {
            return GetParamCond(Index, CondParamIndex.ActualResolution);
        }
        public ParamBase GetParamVBW(TraceIndex Index)
        {
            return GetParamCond(Index, CondParamIndex.VBW);
        }
        public ParamBase GetParamPointAverageOnOff(TraceIndex Index)
        {
            return GetParamCond(Index, CondParamIndex.PointAverageOnOff);
        }
        public ParamBase GetParamPointAverage(TraceIndex Index)
        {
            return GetParamCond(Index, CondParamIndex.PointAverage);
        }
        public ParamBase GetParamSweepAverage(TraceIndex Index)
        {
            return GetParamCond(Index, CondParamIndex.SweepAverage);
        }
        public ParamBase GetParamSmooth(TraceIndex Index)
        {
            return GetParamCond(Index, CondParamIndex.Smooth);
        }
        public ParamBase GetParamSamplingPoints(TraceIndex Index)
        {
            return GetParamCond(Index, CondParamIndex.SamplingPoints);
        }
        public ParamBase GetParamTraceType(TraceIndex Index)
        {
            return GetParamCond(Index, CondParamIndex.TraceType);
        }
        public ParamBase GetParamTraceStrageMode(TraceIndex Index)
        {
            return GetParamCond(Index, CondParamIndex.TraceStrageMode);
        }
        public ParamBase GetParamCaluclateTrace1(TraceIndex Index)
        {
            return GetParamCond(Index, CondParamIndex.CalcTrace1);
        }
        public ParamBase GetParamCaluclateTrace2(TraceIndex Index)
        {
            return GetParamCond(Index, CondParamIndex.CalcTrace2);
        }
        public ParamBase GetParamTraceDisplay(TraceIndex Index)
        {
            return GetParamCond(Index, CondParamIndex.TraceDisplay);
        }
        public ParamBase GetParamDynamicRange(TraceIndex Index)
        {
            return GetParamCond(Index, CondParamIndex.DynamicRange);
        }
        public ParamBase GetParamExtTrigDelayMode(TraceIndex Index)
        {
            return GetParamCond(Index, CondParamIndex.ExtTrgDelayMode);
        }
        public ParamBase GetParamExtTrigDelayTime(TraceIndex Index)
        {
            return GetParamCond(Index, CondParamIndex.ExtTrgDelayTime);
        }
        public ParamBase GetParamIntervalTime(TraceIndex Index)
        {
            return GetParamCond(Index, CondParamIndex.IntervalTime);
        }
        public ParamBase GetParamSweepAverageResult(TraceIndex Index)
        {
            return GetParamCond(Index, CondParamIndex.SweepAverageResult);
        }
        public ParamBase GetParamMMMode(TraceIndex Index)
        {
            return GetParamCond(Index, CondParamIndex.MMMode);
        }

        /// <summary>
        /// Resolves a condition slot to a parameter object: Condition reads CondParamID, Active is
        /// replaced by the current active-trace value, and any other index is used as a trace
        /// number. A trace number inside the active-trace list's Min..Max gives
        /// CondTopParamID[slot] + trace, so with a top ID of 300 trace 2 maps to ID 302. An
        /// out-of-range slot or trace returns null.
        /// </summary>
        private ParamBase GetParamCond(TraceIndex Index, CondParamIndex condIndex)
        {
            long nListID;
            long nActiveTrace = (long)Index;

            // Guards the table lookups; a value outside 0..Count-1 cast into the enum would
            // otherwise index past both arrays.
            if (condIndex >= CondParamIndex.Count || condIndex < 0)
            {
                return null;
            }
            if (Index == TraceIndex.Condition)
            {
                nListID = CondParamID[(long)condIndex];
                // For an INVALID_INDEX slot control does not return here but falls through, with
                // nActiveTrace still holding the numeric value of TraceIndex.Condition, to the
                // range check below.
                if (nListID != INVALID_INDEX)
                {
                    return m_ParamAry[nListID];
                }
            }
            else if (Index == TraceIndex.Active)
            {
                // Active is a placeholder; the real trace number is read from the active-trace
                // list parameter.
                nActiveTrace = GetParamValue(ParamDef.IDP_LIST_TRACE_ACTIVE);
            }

            long mmm = 0;
            long min = 0;

            // The valid trace numbers are the active-trace list parameter's own Min..Max range.
            GetRange(ParamDef.IDP_LIST_TRACE_ACTIVE, ref mmm, ref min);
            if (nActiveTrace <= mmm && nActiveTrace >= min)
            {
                // Per-trace parameters sit consecutively, so the trace number is an offset from
                // the slot's top ID.
                nListID = CondTopParamID[(long)condIndex] + nActiveTrace;
                return m_ParamAry[nListID];
            }
            return null;
        }

        /// <summary>
        /// Long accessors return the raw BaseValue for the slot (a list index or an unscaled
        /// number), or long.MinValue when GetParamCond finds no parameter.
        /// </summary>
        public long GetValueCenterWavelength(TraceIndex Index)
        {
            return GetValueCond(Index, CondParamIndex.CenterWavelength);
        }

        public long GetValueSpanWavelength(TraceIndex Index)
        {
            return GetValueCond(Index, CondParamIndex.SpanWavelength);
        }
        public long GetValueStartWavelength(TraceIndex Index)
        {
            return GetValueCond(Index, CondParamIndex.StartWavelength);
        }
        public long GetValueStopWavelength(TraceIndex Index)
        {
            return GetValueCond(Index, CondParamIndex.StopWavelength);
        }
        public long GetValueValueinAirVacuum(TraceIndex Index)
        {
            return GetValueCond(Index, CondParamIndex.ValueinAirVacuum);
        }
        public long GetValueOpticalAttenueter(TraceIndex Index)
        {
            return GetValueCond(Index, CondParamIndex.OpticalAttenueter);
        }
        public long GetValueResolution(TraceIndex Index)
        {
            return GetValueCond(Index, CondParamIndex.Resolution);
        }
        public long GetValueActualResolution(TraceIndex Index)
        {
            return GetValueCond(Index, CondParamIndex.ActualResolution);
        }
        public long GetValueVBW(TraceIndex Index)
        {
            return GetValueCond(Index, CondParamIndex.VBW);
        }
        public long GetValuePointAverageOnOff(TraceIndex Index)
        {
            return GetValueCond(Index, CondParamIndex.PointAverageOnOff);
        }
        public long GetValuePointAverage(TraceIndex Index)
        {
            return GetValueCond(Index, CondParamIndex.PointAverage);
        }
        public long GetValueSweepAverage(TraceIndex Index)
        {
            return GetValueCond(Index, CondParamIndex.SweepAverage);
        }
        public long GetValueSmooth(TraceIndex Index)
        {
            return GetValueCond(Index, CondParamIndex.Smooth);
        }
        public long GetValueSamplingPoints(TraceIndex Index)
        {
            return GetValueCond(Index, CondParamIndex.SamplingPoints);
        }
        public long GetSamplingPointsValue(TraceIndex Index)
        {
            // List position to point count: index 0 gives 51, index 4 gives 1001 and index 9 gives
            // 50001.
            long[] list = new long[] { 51, 101, 251, 501, 1001,
                                       2001, 5001, 10001, 20001, 50001 };
            long lParam = GetValueSamplingPoints(Index);
            // A missing parameter (long.MinValue) or an index of 10 or more returns INVALID_INDEX
            // (-1) instead of a count.
            if (lParam == long.MinValue)
            {
                return INVALID_INDEX;
            }
            if (lParam < list.Length)
            {
                return list[lParam];
            }
            return INVALID_INDEX;
        }
        public long GetValueTraceType(TraceIndex Index)
        {
            return GetValueCond(Index, CondParamIndex.TraceType);
        }
        public long GetValueTraceStrageMode(TraceIndex Index)
        {
            return GetValueCond(Index, CondParamIndex.TraceStrageMode);
        }
        public long GetValueCaluclateTrace1(TraceIndex Index)
        {
            return GetValueCond(Index, CondParamIndex.CalcTrace1);
        }
        public long GetValueCaluclateTrace2(TraceIndex Index)
        {
            return GetValueCond(Index, CondParamIndex.CalcTrace2);
        }
        public long GetValueTraceDisplay(TraceIndex Index)
        {
            return GetValueCond(Index, CondParamIndex.TraceDisplay);
        }
        public long GetValueDynamicRange(TraceIndex Index)
        {
            return GetValueCond(Index, CondParamIndex.DynamicRange);
        }
        public long GetValueExtTrigDelayMode(TraceIndex Index)
        {
            return GetValueCond(Index, CondParamIndex.ExtTrgDelayMode);
        }
        public long GetValueExtTrigDelayTime(TraceIndex Index)
        {
            return GetValueCond(Index, CondParamIndex.ExtTrgDelayTime);
        }
        public long GetValueIntervalTime(TraceIndex Index)
        {
            return GetValueCond(Index, CondParamIndex.IntervalTime);
        }
        public long GetValueSweepAverageResult(TraceIndex Index)
        {
            return GetValueCond(Index, CondParamIndex.SweepAverageResult);
        }
        public long GetValueMMMode(TraceIndex Index)
        {
            return GetValueCond(Index, CondParamIndex.MMMode);
        }
        private long GetValueCond(TraceIndex nIndex, CondParamIndex nCondIndex)
        {
            ParamBase param = GetParamCond(nIndex, nCondIndex);
            if (param != null)
            {
                // Unboxes BaseValue straight to long; unlike GetParamValue there is no type test,
                // so a BaseValue that is not a boxed long throws InvalidCastException.
                return (long)param.BaseValue;
            }
            return long.MinValue;
        }

        /// <summary>
        /// Double accessors scale the slot's value through GetParamDouble; double.MinValue signals
        /// a missing or non-numeric parameter.
        /// </summary>
        public double GetDoubleCenterWavelength(TraceIndex Index)
        {
            return GetDoubleCond(Index, CondParamIndex.CenterWavelength);
        }

        public double GetDoubleSpanWavelength(TraceIndex Index)
        {
            return GetDoubleCond(Index, CondParamIndex.SpanWavelength);
        }
        public double GetDoubleStartWavelength(TraceIndex Index)
        {
            return GetDoubleCond(Index, CondParamIndex.StartWavelength);
        }
        public double GetDoubleStopWavelength(TraceIndex Index)
        {
            return GetDoubleCond(Index, CondParamIndex.StopWavelength);
        }
        public double GetDoubleResolution(TraceIndex Index)
        {
            // Resolution is a list parameter, so its index is mapped to a table value: index 3
            // gives 0.1 and index 6 gives 0.03; a missing parameter or an index of 7 or more
            // returns double.MinValue.
            Double[] list = new Double[] {   1.0,   0.5,   0.2,   0.1,  0.07,  0.05,  0.03, };
            long lParam = GetValueResolution(Index);
            if (lParam == long.MinValue)
            {
                return double.MinValue;
            }
            if (lParam < list.Length)
            {
                return list[lParam];
            }
            return double.MinValue;
        }
        public double GetDoubleActualResolution(TraceIndex Index)
        {
            return GetDoubleCond(Index, CondParamIndex.ActualResolution);
        }
        public double GetDoublePointAverage(TraceIndex Index)
        {
            return GetDoubleCond(Index, CondParamIndex.PointAverage);
        }
        public double GetDoubleSweepAverage(TraceIndex Index)
        {
            return GetDoubleCond(Index, CondParamIndex.SweepAverage);
        }
        public double GetDoubleSmooth(TraceIndex Index)
        {
            // Smoothing list index mapped to a table value: index 0 gives 0.0 and index 2 gives
            // 5.0; a missing parameter or an index of 6 or more returns double.MinValue.
            double[] list = new double[] { 0.0, 3.0, 5.0, 7.0, 9.0, 11.0 };
            long lParam = GetValueSmooth(Index);
            if (lParam == long.MinValue)
            {
                return double.MinValue;
            }
            if (lParam < list.Length)
            {
                return list[lParam];
            }
            return double.MinValue;
        }
        public double GetDoubleExtTrigDelayTime(TraceIndex Index)
        {
            return GetDoubleCond(Index, CondParamIndex.ExtTrgDelayTime);
        }
        public double GetDoubleIntervalTime(TraceIndex Index)
        {
            return GetDoubleCond(Index, CondParamIndex.IntervalTime);
        }
        public double GetDoubleSweepAverageResult(TraceIndex Index)
        {
            return GetDoubleCond(Index, CondParamIndex.SweepAverageResult);
        }
        private double GetDoubleCond(TraceIndex Index, CondParamIndex CondIndex)
        {
            // A null parameter and a non-numeric one both end as double.MinValue, the first here
            // and the second inside GetParamDouble.
            ParamBase param = GetParamCond(Index, CondIndex);
            if (param != null)
            {
                return GetParamDouble(param);
            }
            return double.MinValue;
        }
        #endregion

        /// <summary>
        /// 画面表示レベルパラメータ取得
        /// </summary>
        /// <returns></returns>
        public ParamBase GetRefLevelParam()
        {
            // Priority is normalize first, then a Calculate-type active trace (relative), then
            // absolute; reading the trace type before the normalize test does not change which
            // branch wins.
            long type = GetValueTraceType(TraceIndex.Active);
            if (IsNormalize())
            {
                return m_ParamAry[(long)ParamDef.IDP_NUM_LEVEL_REF_NORM];
            }
            if (type == (long)TraceTypeList.Calculate)
            {
                return m_ParamAry[(long)ParamDef.IDP_NUM_LEVEL_REF_REL];
            }
            return m_ParamAry[(long)ParamDef.IDP_NUM_LEVEL_REF_ABS];
        }

        /// <summary>
        /// 画面表示レベルの値取得
        /// </summary>
        /// <returns></returns>
        public double GetRefLevelDouble()
        {
            // Scaled value of whichever reference-level parameter GetRefLevelParam chose.
            ParamBase param = GetRefLevelParam();
            return GetParamDouble(param);
        }


        /// <summary>
        /// 画面表示値のパラメータ取得
        /// </summary>
        /// <returns></returns>
        public ParamBase GetLinearLevelParam()
        {
            long nVal = GetParamValue(ParamDef.IDP_LIST_SCALE_LEVEL_NORMALIZE);
            long type = GetValueTraceType(TraceIndex.Active);
            // Same priority as GetRefLevelParam but choosing among the linear-level parameters:
            // normalized, then relative for a Calculate-type active trace, else absolute.
            if (!IsNormalize())
            {
                if (type == (long)TraceTypeList.Calculate)
                {
                    return m_ParamAry[(long)ParamDef.IDP_NUM_LEVEL_LINEAR_REL];
                }
                return m_ParamAry[(long)ParamDef.IDP_NUM_LEVEL_LINEAR_ABS];
            }
            return m_ParamAry[(long)ParamDef.IDP_NUM_LEVEL_LINEAR_NORM];
        }
        /// <summary>
        ///  画面表示値の値の取得
        /// </summary>
        /// <returns></returns>
        public double GetLinearLevelDouble()
        {
            // Scaled value of whichever linear-level parameter GetLinearLevelParam chose.
            ParamBase param = GetLinearLevelParam();
            return GetParamDouble(param);
        }

        /// <summary>
        /// 画面表示値取得（単位に寄らない）
        /// </summary>
        /// <returns></returns>
        public ParamBase GetRefLinLevelParam()
        {
            // A level-unit value of 0 selects the log reference parameter; any other value selects
            // the linear one.
            if (GetParamValue(ParamDef.IDP_LIST_SCALE_LEVEL_UNIT) == 0)
            {
                return GetRefLevelParam();
            }
            return GetLinearLevelParam();
        }

        /// <summary>
        /// 画面表示値取得（単位に寄らない）
        /// </summary>
        /// <returns></returns>
        public double GetRefLinLevelDouble()
        {
            // Same unit test as GetRefLinLevelParam, returning the scaled value instead of the
            // object.
            if (GetParamValue(ParamDef.IDP_LIST_SCALE_LEVEL_UNIT) == 0)
            {
                return GetRefLevelDouble();
            }
            return GetLinearLevelDouble();
        }

        public bool IsNormalize()
        {
            bool ret = false;
            // A normalize list value of 0 means normalized; every other value, including
            // long.MinValue, counts as not normalized.
            if (GetParamValue(ParamDef.IDP_LIST_SCALE_LEVEL_NORMALIZE) == 0)
            {
                ret = true;
            }
            return ret;
        }
        public double ConvertWlToFreq(Double WaveLength)
        {
            // Results are capped at 1000: wavelengths of 200 or less return 1000 at once, and
            // longer ones are clamped after conversion, so 250 nm (about 1199.2 THz) returns 1000
            // while 1550 nm returns about 193.41.
            double retval = 1000.0;
            if (WaveLength <= 200)
            {
                return retval;
            }
            retval = ConvertWlToFreqT(WaveLength);
            if (retval > 1000.0)
            {
                retval = 1000.0;
            }
            return retval;
        }
        /// <summary>
        ///　周波数計算
        /// </summary>
        /// <param name="WaveLength">波長</param>
        /// <returns></returns>
        public double ConvertWlToFreqT(Double WaveLength)
        {
            // Nanometres to metres, then c/λ in Hz scaled to THz: 1550 nm gives 2.99792458e8 /
            // 1.55e-6 / 1e12 ≈ 193.414 THz; a wavelength of 0 divides to infinity.
            Double length = WaveLength / NM;
            return RAYSPEED / length / THZ;
        }
        public double ConvertWlToFreqG(Double WaveLength)
        {
            // Same conversion scaled to GHz, so 1550 nm gives about 193414.5.
            Double length = WaveLength / NM;
            return RAYSPEED / length / GHZ;
        }
        /// <summary>
        /// 周波数から波長
        /// </summary>
        /// <param name="Freq"></param>
        /// <returns></returns>
        public double ConvertFreqToWl(Double Freq)
        {
            // Inverse of ConvertWlToFreqT: THz to Hz, c/f in metres, then to nm; 193.414 THz gives
            // about 1550.0 nm.
            Double fr = Freq * THZ;
            return RAYSPEED / fr * NM;
        }

        public double ConvertLogToLin(Double dLog)
        {
            // Computes 10^(dLog/10) / 1000, so 0 gives 0.001, 10 gives 0.01 and -30 gives 1e-6.
            double dLaser = (Math.Pow(10, dLog / 10.0) / 1000.0);

            return dLaser;
        }


        /// <summary>
        /// リニアスケール値を対数に変換
        /// </summary>
        /// <param name="dLin"></param>
        /// <returns></returns>
        public double ConvertLinToLog(Double dLin)
        {
            if (dLin <= (LINMIN_VALUE))
            {// リニア値が、WDMOptSenAPIから通知される最小値以下なら、物理限界値とする。
                return -120.0;
            }

            // Inverse of ConvertLogToLin: 0.001 gives 0 and 0.01 gives 10.
            double dAbs = Math.Log10(dLin * 1000.0) * 10;

            return dAbs;
        }

        /// <summary>
        /// パーセント値を対数に変換
        /// </summary>
        /// <param name="dLin"></param>
        /// <returns></returns>
        public double ConvertPercentToLog(Double dLin)
        {
            // Relative to 100 percent: 100 gives 0, 50 gives about -3.01 and 10 gives -10;
            // Math.Log10 returns negative infinity for 0 and NaN for a negative input.
            double dAbs = Math.Log10(dLin / LIN_NORM_LEVEL) * 10;

            return dAbs;
        }

        /// <summary>
        /// 波長データ取得
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        protected virtual double[] GetTraceWl(TraceIndex index)
        {
            // Default data source for all trace indexes; the index argument is not used here, so
            // an override must choose per-trace data itself.
            return m_dWaveLength;
        }

        /// <summary>
        /// レベルデータ取得
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        protected virtual double[] GetTraceLevel(TraceIndex index)
        {
            // Default level source; like GetTraceWl it returns the same buffer whatever index is
            // passed.
            return m_dLevel;
        }

        /// <summary>
        /// トレースマーカーWL値
        /// </summary>
        /// <returns></returns>
        public double GetDoubleTraceWL()
        {
            // Returns the scaled marker-wavelength parameter; GetDoubleTraceLevel uses the
            // separate raw marker-wavelength parameter to find the sample point.
            return GetParamDouble(ParamDef.IDP_NUM_TRACE_MARKER_WAVE);
        }

        /// <summary>
        /// トレースマーカーレベル値
        /// </summary>
        /// <returns></returns>
        public virtual double GetDoubleTraceLevel()
        {
            // A display value of 1 on the active trace returns double.MinValue without reading
            // trace data.
            if (GetValueTraceDisplay(TraceIndex.Active) == 1)
            {
                return double.MinValue;
            }
            long pos = 0;
            bool ret = false;
            double val = double.MinValue;
            // Outside zero span the raw marker wavelength is mapped to the nearest sample, and a
            // wavelength outside start..stop leaves ret false so the result stays double.MinValue;
            // in zero span the stored marker point is used directly as the sample index.
            if (!IsZeroSpan()) //スパンゼロ以外
            {
                double wave = 0;
                wave = GetParamDouble(ParamDef.IDP_NUM_TRACE_MARKER_WAVE_RAW);
                ret = GetPointfromWaveLength(TraceIndex.Active, wave, ref pos);
            }
            else
            {
                pos = GetParamValue(ParamDef.IDP_NUM_TRACE_MARKER_POINT);
                ret = true;
            }
            if (ret)
            {
                // pos indexes the array from GetTraceLevel, so it must lie within that array's
                // length.
                val = GetTraceLevel(TraceIndex.Active)[pos];
            }
            return val;
        }

        /// <summary>
        /// Ｄｅｌｔａマーカー波長
        /// </summary>
        /// <returns></returns>
        public double GetDoubleDeltaWL()
        {
            // Returns the scaled delta-marker wavelength parameter.
            return GetParamDouble(ParamDef.IDP_NUM_DELTA_MARKER_WAVE);
        }

        public double GetPPLevel()
        {
            double dRet;

            double peak = double.MinValue;
            double dip = double.MinValue;

            if (GetValueTraceDisplay(TraceIndex.Active) == 1)
            {
                return double.MinValue;
            }

            // Peak and dip sample positions come from their own parameters and index the active
            // trace's level array directly.
            long lPeakPos = GetParamValue(ParamDef.IDP_NUM_PP_PEAK_POINT);
            long lDipPos = GetParamValue(ParamDef.IDP_NUM_PP_DIP_POINT);
            double[] dLevel = GetTraceLevel(TraceIndex.Active);
            peak = dLevel[lPeakPos];
            dip = dLevel[lDipPos];

            // A peak at or below -999.99 is treated as over-range and gives double.MinValue; only
            // the peak is tested, not the dip.
            if (peak > -999.99)
            { // オーバーレンジ表示以外値の場合
                if (GetParamValue(ParamDef.IDP_LIST_SCALE_LEVEL_UNIT) == 0)
                {  // 対数値軸表示
                    // 四捨五入
                    peak += peak >= 0 ? 0.005 : -0.005;//小数第3位を四捨五入
                    dip += dip >= 0 ? 0.005 : -0.005;

                    // Adding ±0.005 and then truncating toward zero rounds half away from zero to
                    // two decimals: peak -12.346 becomes -12.351, then -1235.1, truncated to
                    // -1235, giving -12.35; dip 3.004 gives 3.00, so the result is -15.35. Linear
                    // units skip this rounding.
                    peak = (long)(peak * LIN_NORM_LEVEL) / LIN_NORM_LEVEL;	// 小数第2位表示
                    dip = (long)(dip * LIN_NORM_LEVEL) / LIN_NORM_LEVEL;
                }

                dRet = peak - dip;
            }
            else
            {
                dRet = double.MinValue;
            }

            return dRet;
        }

        /// <summary>
        /// Same point lookup as GetDoubleTraceLevel but using the delta marker's raw wavelength and
        /// point parameters, and without the display-off test.
        /// </summary>
        public virtual double GetDoubleDeltaLevel()
        {
            long pos = 0;
            bool ret = false;
            double val = double.MinValue;
            if (!IsZeroSpan()) //スパンゼロ以外
            {
                double wave = 0;
                wave = GetParamDouble(ParamDef.IDP_NUM_DELTA_MARKER_WAVE_RAW);
                ret = GetPointfromWaveLength(TraceIndex.Active, wave, ref pos);
            }
            else
            {
                pos = GetParamValue(ParamDef.IDP_NUM_DELTA_MARKER_POINT);
                ret = true;
            }
            if (ret)
            {
                val = GetTraceLevel(TraceIndex.Active)[pos];
            }
            return val;
        }

        public double GetDoubleLambdaAWl()
        {
            return GetParamDouble(ParamDef.IDP_NUM_LAMBDA_MARKER_A);
        }

        public double GetDoubleLambdaBWl()
        {
            return GetParamDouble(ParamDef.IDP_NUM_LAMBDA_MARKER_B);
        }

        public double GetDoubleLamdaB_A()
        {
            double lambdaA = GetDoubleLambdaAWl();
            double lambdaB = GetDoubleLambdaBWl();

            // Difference B minus A of the two scaled marker wavelengths; negative when marker B
            // lies below A.
            return lambdaB - lambdaA;
        }

        public double GetDoubleLevelC()
        {
            // Picks one of six parameters: log unit (value 0) or linear first, then normalized,
            // then relative for a Calculate-type active trace, else absolute; every path returns
            // the scaled value.
            double lLevelC = double.MinValue;
            if (GetParamValue(ParamDef.IDP_LIST_SCALE_LEVEL_UNIT) == 0)
            {
                if (IsNormalize())
                {
                    lLevelC = GetParamDouble(ParamDef.IDP_NUM_LMKR_C_LOG_NOR);
                }
                else if (GetValueTraceType(TraceIndex.Active) == (long)TraceTypeList.Calculate)
                {
                    lLevelC = GetParamDouble(ParamDef.IDP_NUM_LMKR_C_LOG_REL);
                }
                else
                {
                    lLevelC = GetParamDouble(ParamDef.IDP_NUM_LMKR_C_LOG_ABS);
                }
            }
            else
            {
                if (IsNormalize())
                {
                    lLevelC = GetParamDouble(ParamDef.IDP_NUM_LMKR_C_LIN_NOR);
                }
                else if (GetValueTraceType(TraceIndex.Active) == (long)TraceTypeList.Calculate)
                {
                    lLevelC = GetParamDouble(ParamDef.IDP_NUM_LMKR_C_LIN_REL);
                }
                else
                {
                    lLevelC = GetParamDouble(ParamDef.IDP_NUM_LMKR_C_LIN_ABS);
                }
            }
            return lLevelC;
        }

        public double GetDoubleLevelD()
        {
            // Mirror of GetDoubleLevelC using the D-marker parameters.
            double lLevelD = double.MinValue;
            if (GetParamValue(ParamDef.IDP_LIST_SCALE_LEVEL_UNIT) == 0)
            {
                if (IsNormalize())
                {
                    lLevelD = GetParamDouble(ParamDef.IDP_NUM_LMKR_D_LOG_NOR);
                }
                else if (GetValueTraceType(TraceIndex.Active) == (long)TraceTypeList.Calculate)
                {
                    lLevelD = GetParamDouble(ParamDef.IDP_NUM_LMKR_D_LOG_REL);
                }
                else
                {
                    lLevelD = GetParamDouble(ParamDef.IDP_NUM_LMKR_D_LOG_ABS);
                }
            }
            else
            {
                if (IsNormalize())
                {
                    lLevelD = GetParamDouble(ParamDef.IDP_NUM_LMKR_D_LIN_NOR);
                }
                else if (GetValueTraceType(TraceIndex.Active) == (long)TraceTypeList.Calculate)
                {
                    lLevelD = GetParamDouble(ParamDef.IDP_NUM_LMKR_D_LIN_REL);
                }
                else
                {
                    lLevelD = GetParamDouble(ParamDef.IDP_NUM_LMKR_D_LIN_ABS);
                }
            }
            return lLevelD;
        }

        public double GetDoubleLevelC_D()
        {
            double levelC = GetDoubleLevelC();
            double levelD = GetDoubleLevelD();

            // Level C minus level D, each chosen by the same unit, normalize and trace-type rules.
            return levelC - levelD;
        }

        /// <summary>
        ///　ポイントセンサ位置から波長[nm]
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <param name="lPos">ポイント位置</param>
        /// <returns></returns>
        public double GetWaveLengthfromPoint(TraceIndex index, long lPos)
        {
            // Direct array access; lPos must lie inside the trace's wavelength array.
            return GetTraceWl(index)[lPos];
        }

        /// <summary>
        /// 波長位置から近いポイントポイント
        /// </summary>
        /// <param name="index"></param>
        /// <param name="dWaveL"></param>
        /// <returns></returns>
        public long GetPointfromWaveLength(TraceIndex index, double dWaveL)
        {
            //作成するTraceによって波長の値は変わるため, 対象Trace引数化
            double[] TraceLevel = GetTraceWl(index);

            // Start and stop come from the requested trace, but the point count is always taken
            // from the active trace.
            double dStartWl = GetDoubleStartWavelength(index);
            double dStopWl = GetDoubleStopWavelength(index);
            // samplingPoints is the last valid index: 1001 points gives 1000.
            long samplingPoints = GetSamplingPointsValue(TraceIndex.Active) - 1;
            double dSamplingPoints = samplingPoints;

            long lPos = 0;
            //波長ポイントセンサ位置算出
            if (dStartWl != dStopWl)
            {
                // Linear first guess: start 1500, stop 1600, 1001 points and wave 1550.04 give
                // 50.04 * 1000 / 100 = 500.4, truncated to 500.
                lPos = (long)((dWaveL - dStartWl) * ((double)dSamplingPoints) / (dStopWl - dStartWl));
                // 算出したポイントセンサチェック
                if (lPos < 0)
                {
                    // A guess clamped to either end skips the neighbour check below and is
                    // returned as is.
                    lPos = 0;
                }
                else if (lPos > samplingPoints)
                {
                    lPos = samplingPoints;
                }
                else
                {
                    //指定した波長に最も近いポイントを特定				
                    if (TraceLevel[lPos] > dWaveL)
                    {
                        if (lPos != 0)
                        {
                            // Steps back only if the previous sample is strictly closer; a tie
                            // keeps lPos.
                            if ((dWaveL - TraceLevel[lPos - 1]) < (TraceLevel[lPos] - dWaveL))
                            {
                                lPos--;
                            }
                        }
                    }
                    else if (TraceLevel[lPos] < dWaveL)
                    {
                        if (lPos != samplingPoints)
                        {
                            // Continuing the example, if sample 500 holds 1550.00 and sample 501
                            // holds 1550.10, the distances 0.04 and 0.06 keep 500; only a strictly
                            // closer next sample moves to lPos+1. Just one neighbour on each side
                            // is examined.
                            if ((dWaveL - TraceLevel[lPos]) > (TraceLevel[lPos + 1] - dWaveL))
                            {
                                lPos++;
                            }
                        }
                    }
                }
            }
            // Equal start and stop wavelengths skip all of the above and return 0.
            return lPos;
        }

        /// <summary>
        /// 戻り値を追加で返却する；Original
        /// </summary>
        /// <param name="index"></param>
        /// <param name="wave"></param>
        /// <param name="pos"></param>
        /// <returns></returns>
        public bool GetPointfromWaveLength(TraceIndex index, double wave, ref long pos)
        {
            // Wraps the long overload with a span check: a wave outside start..stop returns false
            // and leaves pos as it was, and equal start and stop return true while also leaving
            // pos unchanged.
            double dStartWl = GetDoubleStartWavelength(index);
            double dStopWl = GetDoubleStopWavelength(index);
            bool ret = true;
            // 波長ポイントセンサ位置算出
            if (dStartWl != dStopWl)
            {
                if (wave < dStartWl || dStopWl < wave)
                {
                    ret = false;
                }
                else
                {
                    pos = GetPointfromWaveLength(index, wave); 
                }
            }
            return ret;
        }
        public long GetPointfromWaveLengthAddCorr(TraceIndex index, double dWaveL)
        {
            //作成するTraceによって波長の値は変わるため, 対象Trace引数化
            double[] TraceLevel = GetTraceWl(index);

            // Start and stop are shifted by the air/vacuum offset of the active trace, not of the
            // index argument, before the same interpolation and nearest-neighbour search as
            // GetPointfromWaveLength; the trace's wavelength array itself is not shifted.
            double corrNum = GetAirVacCorrNum(TraceIndex.Active);
            double dStartWl = GetDoubleStartWavelength(index) + corrNum;
            double dStopWl = GetDoubleStopWavelength(index) + corrNum;
            long samplingPoints = GetSamplingPointsValue(TraceIndex.Active) - 1;
            double dSamplingPoints = samplingPoints;

            long lPos = 0;
            //波長ポイントセンサ位置算出
            if (dStartWl != dStopWl)
            {
                lPos = (long)((dWaveL - dStartWl) * ((double)dSamplingPoints) / (dStopWl - dStartWl));
                // 算出したポイントセンサチェック
                if (lPos < 0)
                {
                    lPos = 0;
                }
                else if (lPos > samplingPoints)
                {
                    lPos = samplingPoints;
                }
                else
                {
                    //指定した波長に最も近いポイントを特定				
                    if (TraceLevel[lPos] > dWaveL)
                    {
                        if (lPos != 0)
                        {
                            if ((dWaveL - TraceLevel[lPos - 1]) < (TraceLevel[lPos] - dWaveL))
                            {
                                lPos--;
                            }
                        }
                    }
                    else if (TraceLevel[lPos] < dWaveL)
                    {
                        if (lPos != samplingPoints)
                        {
                            if ((dWaveL - TraceLevel[lPos]) > (TraceLevel[lPos + 1] - dWaveL))
                            {
                                lPos++;
                            }
                        }
                    }
                }
            }
            return lPos;
        }
        public bool GetPointfromWaveLengthAddCorr(TraceIndex index, double wave, ref long pos)
        {
            // Same bounds rules as the uncorrected overload, applied to the shifted start and
            // stop.
            double corrNum = GetAirVacCorrNum(TraceIndex.Active);
            double dStartWl = GetDoubleStartWavelength(index) + corrNum;
            double dStopWl = GetDoubleStopWavelength(index) + corrNum;
            bool ret = true;
            // 波長ポイントセンサ位置算出
            if (dStartWl != dStopWl)
            {
                if (wave < dStartWl || dStopWl < wave)
                {
                    ret = false;
                }
                else
                {
                    pos = GetPointfromWaveLengthAddCorr(index, wave);
                }
            }
            return ret;
        }
        public long GetPointfromWaveLengthNormalSpan(TraceIndex index, double dWaveL)
        {
            double dStartWl = GetDoubleStartWavelength(index);
            double dStopWl = GetDoubleStopWavelength(index);
            // A zero-width range returns point 0 before the point count is read.
            if (dStartWl == dStopWl)
            {
                return 0;
            }
            long samplingPoints = GetSamplingPointsValue(TraceIndex.Active) - 1;
            double dSamplingPoints = samplingPoints;

            long lPos = 0;
            //波長ポイントセンサ位置算出

            // パネル操作によって取得できるサンプリングポイントで
            // リニアに波長値が増加するノーマルスパンなのでちょっと高速化
            lPos = (long)((dWaveL - dStartWl) * dSamplingPoints / (dStopWl - dStartWl));
            // Clamps to 0..samplingPoints, then rebuilds sample wavelengths arithmetically rather
            // than reading a trace array, treating samples as evenly spaced from start to stop.
            lPos = lPos < 0 ? 0 : lPos > samplingPoints ? samplingPoints : lPos;
            double wl = dStartWl + (dStopWl - dStartWl) * (lPos / dSamplingPoints);
            double preWl = (dStartWl + (dStopWl - dStartWl) * ((lPos - 1) / dSamplingPoints));
            // Example: start 1500, stop 1600, 1001 points and wave 1550.06 give lPos 500, wl
            // 1550.0 and pstWl 1550.1; the next sample is 0.04 away against 0.06, so lPos becomes
            // 501. At the ends preWl or pstWl lie outside the range, but the guards below then
            // skip them.
            double pstWl = (dStartWl + (dStopWl - dStartWl) * ((lPos + 1) / dSamplingPoints));
            // その一つ前の点の波長で指定した値以上だったら１つずらす
            if (lPos != 0 && wl > dWaveL)
            {
                if (dWaveL - preWl < wl - dWaveL)
                {
                    lPos--;
                }
            }
            else if (lPos != samplingPoints && wl < dWaveL)
            {
                if (pstWl - dWaveL < dWaveL - wl)
                {
                    lPos++;
                }
            }
            return lPos;
        }

        public bool GetPointfromWaveLengthNormalSpan(TraceIndex index, double wave, ref long pos)
        {
            // Span-checked wrapper around the even-spacing lookup, with the same false and
            // unchanged-pos rules as the other ref overloads.
            double dStartWl = GetDoubleStartWavelength(index);
            double dStopWl = GetDoubleStopWavelength(index);
            bool ret = true;
            // 波長ポイントセンサ位置算出
            if (dStartWl != dStopWl)
            {
                if (wave < dStartWl || dStopWl < wave)
                {
                    ret = false;
                }
                else
                {
                    pos = GetPointfromWaveLengthNormalSpan(index, wave);
                }
            }
            return ret;
        }

        /// <summary>
        /// グリッドのために算出
        /// </summary>
        /// <param name="Airval"></param>
        /// <returns></returns>
        public double GetWaveLengthInVacume(Double Airval)
        {
            // Multiplies by the refractive index of air and rounds half up to 4 decimals. Example:
            // 1550 * 1.000268 = 1550.4154 after rounding. The (long) cast truncates, so the +0.5
            // rounds correctly only for non-negative values.
            return (long)((Airval * CalcRefractiveIndex()) * 10000 + 0.5) / (double)10000;
        }

        /// <summary>
        /// 屈折率計算
        /// </summary>
        /// <returns></returns>
        public double CalcRefractiveIndex()
        {
            double RefractiveIndexN;
            double WaterVaporPress;
            double K;
            // Pressure and temperature are read as scaled numeric parameters; HPA then scales the
            // pressure before use.
            double Pressure = GetParamDouble(ParamDef.IDP_NUM_CAL_PRESS);
            double Temperature = GetParamDouble(ParamDef.IDP_NUM_CAL_TEMP);

            Pressure = Pressure * HPA;

            // Density term: 0.75·P·(0.817 − 0.0133·T) × 1e-6 + 1, then divided by (1 +
            // 0.003661·T); at T = 20 the bracket is 0.551 and the divisor 1.07322.
            RefractiveIndexN = (0.75) * Pressure * (0.817 - 0.0133 * Temperature);
            RefractiveIndexN *= Math.Pow(10, (-6));
            RefractiveIndexN += 1;
            RefractiveIndexN /= (1 + 0.003661 * Temperature);
            // Water-vapour term with the fixed 50 percent humidity: 5.607943e-10 × 50 =
            // 2.8039715e-8.
            WaterVaporPress = F5_607943 * Math.Pow(10, (-10)) * Humidity;
            // Cubic in temperature; at T = 20 it is 4.0786 + 8.8604 + 0.9284 + 3.6628 ≈ 17.530,
            // making the vapour subtraction about 4.92e-7.
            K = F4_07859739 + F0_44301857 * Temperature + F0_00232093 * Math.Pow(Temperature, 2) + F0_00045785 * Math.Pow(Temperature, 3);
            // The density term has to be computed first because it is multiplied in here; the
            // result is an index close to 1, which GetWaveLengthInVacume multiplies into a
            // wavelength.
            return 1 + F3_83639 * Math.Pow(10, (-7)) * F0_75 * Pressure * RefractiveIndexN - WaterVaporPress * K;
        }
        /// <summary>
        /// 空気中and真空中補正相対値算出
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public double GetAirVacCorrNum(TraceIndex index)
        {
            double num = 0;
            bool condAir = IsAir(TraceIndex.Condition);
            bool airVac = IsAir(index);
            // An offset is returned only when the trace needs correction and its air/vacuum
            // setting differs from the condition setting; otherwise 0.
            if (IsNeedAirVacCorrect(index) && condAir != airVac)
            {
                num = GetAirVacCorrNum();
            }
            return num;
        }
        /// <summary>
        /// 空気中and真空中補正相対値算出
        /// </summary>
        /// <returns></returns>
        public double GetAirVacCorrNum()
        {
            double corr = 0.0;//相対値
            bool isAir = IsAir(TraceIndex.Condition);
            long calcData = 0;
            // Works from the condition centre wavelength: it is converted with the refractive
            // index, and the signed difference becomes the offset, positive when the condition is
            // in air and negative in vacuum; 1550 converted to 1550.4154 gives +0.4154 in air and
            // -0.4154 in vacuum.
            double waveCnt = GetDoubleCenterWavelength(TraceIndex.Condition);
            double corrCnt = GetWaveLengthInVacume(waveCnt);
            if (isAir)
            {
                corr = (corrCnt - waveCnt);
            }
            else
            {
                corr = (waveCnt - corrCnt);
            }
            // Rounds half away from zero to four decimals by adding or subtracting 0.5 before the
            // long cast truncates toward zero; -0.41546 becomes -4154.6 − 0.5 = -4155.1, then
            // -4155, giving -0.4155.
            if (corr >= 0)
            {
                calcData = (long)(corr * 10000 + 0.5);
            }
            else
            {
                calcData = (long)(corr * 10000 - 0.5);
            }
            corr = calcData / (double)10000;

            return corr;

        }
        /// <summary>
        /// 計算実施で空気中or真空中補正をするかどうか
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool IsNeedAirVacCorrect(TraceIndex index)
        {
            // Tests run in order and the first match decides: Blank is never corrected, Fix always
            // is, and a Calculate trace whose two sources are both Fix always is; past those,
            // correction applies only while the sweep is stopped or calibration runs.
            if (IsBlank(index))
            {
                return false;
            }
            if (IsFix(index))
            {
                return true;
            }
            if (IsCalcTraceAndReferToFixTraceOnly(index))
            {
                return true;
            }
            if (IsSweepStop() || IsCalExec())
            {
                long nType = GetValueTraceType(index);
                // In that state a Write trace needs correction, and a Calculate trace needs it
                // only when neither source is Blank or Calculate; source values are cast straight
                // to TraceIndex and so are taken as trace numbers.
                if (nType == (long)TraceTypeList.Write)
                {
                    return true;
                }
                else if (nType == (long)TraceTypeList.Calculate)
                {
                    long nCalA = GetValueCaluclateTrace1(index);
                    long type = GetValueTraceType((TraceIndex)nCalA);
                    if (type == (long)TraceTypeList.Blank || type == (long)TraceTypeList.Calculate)
                    {
                        return false;
                    }
                    nCalA = GetValueCaluclateTrace2(index);
                    type = GetValueTraceType((TraceIndex)nCalA);
                    if (type == (long)TraceTypeList.Blank || type == (long)TraceTypeList.Calculate)
                    {
                        return false;
                    }
                    return true;
                }
            }
            // Any other trace type, or any phase outside stop and calibration, returns false.
            return false;
        }

        /// <summary>
        /// 到底数の端数を丸めたときに算出される指定した桁数までの周波数差を算出
        /// </summary>
        /// <param name="dFreqA"></param>
        /// <param name="dFreqB"></param>
        /// <param name="nDigits"></param>
        /// <returns></returns>
        public double GetFreqDiff(double dFreqA, double dFreqB, int nDigits)
        {
            // Rounds each frequency before subtracting so the difference matches what is shown at
            // nDigits places; Math.Round's default rounds midpoints to even. 193.4149 and 193.4051
            // at 2 digits give 193.41 − 193.41 = 0.
            return Math.Round(dFreqA, nDigits) - Math.Round(dFreqB, nDigits);
        }
        //******波形演算に関する情報の取得******//
        /// <summary>
        /// blank化対象のトレース判定配列算出
        /// </summary>
        /// <param name="toBlank"></param>
        public void GetToBlankTracewhenActCalc(ref bool[] toBlank)
        {
            //アクティブＴｒａｃｅ取得
            long target = GetParamValue(ParamDef.IDP_LIST_TRACE_ACTIVE);
            // Uses the current active trace as the target.
            GetToBlankTracewhenActCalc(ref toBlank, target);
        }
        /// <summary>
        /// blank化対象のトレース判定配列算出
        /// </summary>
        /// <param name="toBlank"></param>
        /// <param name="target"></param>
        public void GetToBlankTracewhenActCalc(ref bool[] toBlank, long target)
        {
            // Fills entries 0 through (int)TraceIndex.J, so toBlank needs at least that many plus
            // one elements. An entry becomes true when that trace is a Calculate trace, is not the
            // target, and uses the target as either source; every other entry, the target's own
            // included, is false.
            for (int i = 0; i <= (int)TraceIndex.J; i++)
            {
                toBlank[i] = false;
                if (i != target && GetValueTraceType((TraceIndex)i) == (long)TraceTypeList.Calculate)
                {
                    if (GetValueCaluclateTrace1((TraceIndex)i) == target)
                    {
                        toBlank[i] = true;
                    }
                    else if (GetValueCaluclateTrace2((TraceIndex)i) == target)
                    {
                        toBlank[i] = true;
                    }
                }
            }
            return;
        }
        public void GetActTraceWlMaxMin(ref double min, ref double max)
        {
            double[] array = GetTraceWl(TraceIndex.Active);
            long points = GetSamplingPointsValue(TraceIndex.Active);
            // Takes the first and last sampled wavelengths of the active trace as min and max,
            // which holds only for an ascending array; the last index comes from
            // GetSamplingPointsValue.
            min = array[0];
            max = array[points - 1];
        }

        /// <summary>
        /// Ｙ軸最大最小値算出
        /// </summary>
        /// <param name="max"></param>
        /// <param name="min"></param>
        public void GetScaleLevelMaxMin(ref double max, ref double min)
        {
            long unit = GetParamValue(ParamDef.IDP_LIST_SCALE_LEVEL_UNIT);
            // refLevel is the log or linear reference chosen by the same unit test as
            // GetRefLinLevelDouble.
            double refLevel = GetRefLinLevelDouble();
            double offset = 0;
            if (unit == (long)LogLinList.Log)
            {
                LevelScaleKind kind = GetLevelScaleKind(TraceIndex.Active);
                double div;
                switch (kind)
                {
                    // Log absolute: two divisions above the reference and ten below, so ref -10
                    // with div 5 gives max 0 and min -60.
                    case LevelScaleKind.Absolute:
                        div = GetParamDouble(ParamDef.IDP_NUM_LEVEL_LOG_DIV_ABS);
                        offset = div * 2;
                        max = refLevel + offset;
                        min = refLevel - div * 10;
                        break;
                    case LevelScaleKind.Relative:
                        div = GetParamDouble(ParamDef.IDP_NUM_LEVEL_LOG_DIV_REL);
                        // The relative scale is centred: six divisions on each side of the
                        // reference.
                        max = refLevel + div * 6;
                        min = refLevel - div * 6;
                        break;
                    // Normalize uses the same two-above, ten-below split as absolute but its own
                    // division parameter.
                    case LevelScaleKind.Normalize:
                        div = GetParamDouble(ParamDef.IDP_NUM_LEVEL_LOG_DIV_NORM);
                        offset = div * 2;
                        max = refLevel + offset;
                        min = refLevel - div * 10;
                        break;
                }
            }
            else
            {
                // The linear scale runs from 0 to 1.2 times the reference, so a reference of 1.0
                // gives max 1.2.
                offset = refLevel / 10;
                refLevel += offset * 2;
                max = refLevel;
                min = 0;
            }
        }


        /// <summary>
        /// 引数のパラメータがアクティブトレースに関連するかどうか
        /// </summary>
        /// <param name="lParamID"></param>
        /// <returns></returns>
        public bool IsActiveTraceParamID(long lParamID)
        {
            bool result = true;

            //条件設定パラメータ数
            long condParamNum = 9;
            // Treats an ID within condParamNum (9) entries of a block's top ID as belonging to
            // that block, and the offset as a trace number compared with the active trace; with
            // top ID 300, ID 304 is trace 4 and is true only if trace 4 is active. The first
            // matching block ends the loop, and an ID in no block returns true.
            foreach (long paramTop in CondTopParamID)
            {
                if (lParamID >= paramTop && ((paramTop + condParamNum) > lParamID))
                {
                    long trace = lParamID - paramTop;
                    long activeTrace = GetParamValue(ParamDef.IDP_LIST_TRACE_ACTIVE);
                    result = (trace == activeTrace) ? true : false;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// Fixか
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool IsFix(TraceIndex index)
        {
            bool bRet = false;

            if (GetValueTraceType(index) == (long)TraceTypeList.Fix)
            {
                bRet = true;
            }

            return bRet;
        }
        /// <summary>
        /// 指定されたトレースは Blank かどうか
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool IsBlank(TraceIndex index)
        {
            if (GetValueTraceType(index) != (long)TraceTypeList.Blank)
            {//Blankでないならば
                return false;
            }
            return true;
        }
        public bool IsNoWriteTrace()
        {
            // Returns false as soon as any trace from index 0 through J is of type Write; true
            // only if none is.
            for (int i = 0; i <= (int)TraceIndex.J; i++)
            {
                if (GetValueTraceType((TraceIndex)i) == (long)TraceTypeList.Write)
                {
                    return false;
                }
            }
            return true;
        }

        public bool IsZoom()
        {
            bool bRet = false;

            // A zone-marker out/in value of 1 counts as zoomed; every other value does not.
            if (GetParamValue(ParamDef.IDP_LIST_ZONE_MARKER_OUT_IN) == 1)
            {
                bRet = true;
            }

            return bRet;
        }

        public bool IsSweepStop()
        {
            bool ret = false;

            long lScanStat = GetParamValue(ParamDef.IDP_LIST_MEAS_PHASE);
            // Phase value 1 is compared as a bare number alongside Startup. Both count as
            // stopped.
            if (lScanStat == 1 || lScanStat == (long)MeasPhaseList.Startup)
            {
                ret = true;
            }
            return ret;
        }
        /// <summary>
        /// インターバル中か？
        /// </summary>
        /// <returns></returns>
        public bool IsInterval()
        {
            bool ret = false;
            if (GetParamValue(ParamDef.IDP_LIST_MEAS_PHASE) == (long)MeasPhaseList.Interval)
            {
                ret = true;
            }
            return ret;
        }

        public bool IsCalExec()
        {
            long lScanStat = GetParamValue(ParamDef.IDP_LIST_MEAS_PHASE);
            // This and the phase predicates below each read the measurement-phase list once and
            // test it against a fixed set of phases; they differ only in which phases they
            // include.
            if (lScanStat == (long)MeasPhaseList.Calibration ||
                lScanStat == (long)MeasPhaseList.Auto_Calibration)
            {//調整実行中,単一調整中
                return true;
            }
            return false;
        }

        public bool IsOnlyCalExec()
        {
            if (GetParamValue(ParamDef.IDP_LIST_MEAS_PHASE) == (long)MeasPhaseList.Calibration)
            {//調整実行中
                return true;
            }
            return false;
        }

        public bool IsPowerMonitorExec()
        {
            if (GetParamValue(ParamDef.IDP_LIST_MEAS_PHASE) != (long)MeasPhaseList.Power_Monitor_Measurement)
            {//パワーモニタ計測中
                return false;
            }
            return true;
        }
        public bool IsPowerMonOnlyCalib()
        {
            long lScanStat = GetParamValue(ParamDef.IDP_LIST_MEAS_PHASE);
            if (lScanStat == (long)MeasPhaseList.Power_Monitor_Measurement ||
                lScanStat == (long)MeasPhaseList.Calibration)
            {//調整実行中,パワーモニタ
                return true;
            }
            return false;
        }

        public bool IsAutoMeasCal()
        {
            long lScanStat = GetParamValue(ParamDef.IDP_LIST_MEAS_PHASE);
            if (lScanStat == (long)MeasPhaseList.Auto_Measure ||
                lScanStat == (long)MeasPhaseList.Calibration ||
                lScanStat == (long)MeasPhaseList.Auto_Calibration
                )
            {//調整実行中,単一調整中,オート計測
                return true;
            }
            return false;
        }

        public bool IsPowerMonAutoMeasAutoCal()
        {
            long lScanStat = GetParamValue(ParamDef.IDP_LIST_MEAS_PHASE);
            if (lScanStat == (long)MeasPhaseList.Power_Monitor_Measurement ||
                lScanStat == (long)MeasPhaseList.Auto_Measure ||
                lScanStat == (long)MeasPhaseList.Auto_Calibration
                )
            {//パワーモニタ,オート計測,単一調整中
                return true;
            }
            return false;
        }

        public bool IsPowerMonAutoMeasCal()
        {
            long lScanStat = GetParamValue(ParamDef.IDP_LIST_MEAS_PHASE);
            if (lScanStat == (long)MeasPhaseList.Power_Monitor_Measurement ||
                lScanStat == (long)MeasPhaseList.Auto_Measure ||
                lScanStat == (long)MeasPhaseList.Calibration ||
                lScanStat == (long)MeasPhaseList.Auto_Calibration
                )
            {//調整実行中,単一調整中,パワーモニタ,オート計測
                return true;
            }
            return false;
        }

        /// <summary>
        /// Broadest set: single, repeat, interval, power monitor, auto measure, calibration and
        /// auto calibration.
        /// </summary>
        public bool IsSinRepIntPowAutCal()
        {
            long lScanStat = GetParamValue(ParamDef.IDP_LIST_MEAS_PHASE);

            if (lScanStat == (long)MeasPhaseList.Single_Measure ||
                lScanStat == (long)MeasPhaseList.Repeat_Measure ||
                lScanStat == (long)MeasPhaseList.Interval ||
                lScanStat == (long)MeasPhaseList.Power_Monitor_Measurement ||
                lScanStat == (long)MeasPhaseList.Auto_Measure ||
                lScanStat == (long)MeasPhaseList.Calibration ||
                lScanStat == (long)MeasPhaseList.Auto_Calibration
                )
            {//調整実行中,単一調整中,パワーモニタ,単一計測、連続計測、オート計測、インターバル中
                return true;
            }
            return false;
        }

        public bool IsSweeping()
        {
            long measurementPhase = GetParamValue(ParamDef.IDP_LIST_MEAS_PHASE);
            // Only single, repeat and interval count as sweeping; calibration, power monitor and
            // auto measure do not.
            if ((measurementPhase == (long)MeasPhaseList.Single_Measure) ||
                (measurementPhase == (long)MeasPhaseList.Repeat_Measure) ||
                (measurementPhase == (long)MeasPhaseList.Interval))
            {//連続計測, 単一計測, インターバル中
                return true;
            }
            return false;
        }

        public bool IsApplicationOn()
        {
            // Any application type other than Off counts as on, including long.MinValue from a
            // missing value.
            if (GetParamValue(ParamDef.IDP_LIST_APP_TYPE) ==
                (long)AppTypeList.Off)
            {//アプリケーション無効
                return false;
            }
            return true;
        }

        public bool IsAplicationOptAmp()
        {
            if (GetParamValue(ParamDef.IDP_LIST_APP_TYPE) !=
               (long)AppTypeList.Opt_Amp_Test)
            {//アプリケーション有効:アプリがオプティカルアンプでない場
                return false;
            }
            return true;
        }

        public bool IsApplicationPMD()
        {
            if (GetParamValue(ParamDef.IDP_LIST_APP_TYPE) !=
               (long)AppTypeList.PMD_Test)
            {//アプリケーション有効:アプリが偏波モード分散測定である場合
                return false;
            }
            return true;
        }

        public bool IsApplicationWDMFlt()
        {
            if (GetParamValue(ParamDef.IDP_LIST_APP_TYPE) !=
               (long)AppTypeList.WDM_Flt_Test)
            {
                return false;
            }
            return true;
        }

        public bool IsAnalysisOn()
        {
            // Any analysis type other than Off counts as on.
            if (GetParamValue(ParamDef.IDP_LIST_ANAL_TYPE) == (long)AnalTypeList.Off)
            {//解析無効	
                return false;
            }
            return true;
        }

        public bool IsAnalysisSpectrumPower()
        {
            if (GetParamValue(ParamDef.IDP_LIST_ANAL_TYPE) !=
               (long)AnalTypeList.Spectrum_Power)
            {//解析有効：解析がスペクトラムパワーでない場合
                return false;
            }
            return true;
        }

        public bool IsSearchOn()
        {
            // Any search type other than off counts as on.
            if (GetParamValue(ParamDef.IDP_LIST_SEARCH_TYPE) ==
                (long)PeakDipList.off)
            {//サーチ無条件	
                return false;
            }
            return true;
        }
        public bool IsActTraceCalc()
        {
            if (GetValueTraceType(TraceIndex.Active) != (long)TraceTypeList.Calculate)
            {//「アクティブＴｒａｃｅ Ａ～Ｊ」が演算方式の場合	
                return false;
            }
            return true;
        }
        public bool IsActTraceOff()
        {
            // True only when the active trace's display value equals SwOff.
            if (GetValueTraceDisplay(TraceIndex.Active) != (long)OnOffSwitch.SwOff)
            {
                return false;
            }
            return true;
        }
        public bool IsZeroSpan()
        {
            // Zero span is detected from the condition-level span parameter's raw long value, not
            // from any trace's own span.
            if (GetParamValue(ParamDef.IDP_NUM_COND_SPAN_WAVELENGTH) !=
               (long)WaveSpan.WaveSpan_ZeroSpan)
            {
                return false;
            }
            return true;
        }

        public bool IsLogScale()
        {
            // Compares against LogLinList.Log, whereas several methods above test the unit against
            // the literal 0.
            if (GetParamValue(ParamDef.IDP_LIST_SCALE_LEVEL_UNIT) !=
               (long)LogLinList.Log)
            {
                return false;
            }
            return true;
        }


        public bool IsSaveParameter(ParamDef paramID)
        {
            // The parameter must be a ParamBaseDoc; the cast throws InvalidCastException for any
            // other type.
            return ((ParamBaseDoc)GetParameter(paramID)).Save;
        }
        public bool IsAir(TraceIndex index)
        {
            // Any value other than Air, including long.MinValue for a missing parameter, counts as
            // vacuum here.
            if (GetValueValueinAirVacuum(index) != (long)AirVacList.Air)
            {
                return false;
            }
            return true;
        }
        public bool IsZoneMarkerOn()
        {
            if (GetParamValue(ParamDef.IDP_LIST_ZONE_MARKER_SWITCH) !=
               (long)OnOffSwitch.SwOn)
            {//ゾーンマーカ表示オフ
                return false;
            }
            return true;
        }

        public bool IsCalcTraceAndReferToFixTraceOnly(TraceIndex index)
        {

            // True only for a Calculate trace whose two source traces are both Fix; each source
            // value is cast directly to TraceIndex.
            if (GetValueTraceType(index) != (long)TraceTypeList.Calculate)
            {
                return false;
            }
            long calcTrace = GetValueCaluclateTrace1(index);
            if (GetValueTraceType((TraceIndex)calcTrace) != (long)TraceTypeList.Fix)
            {
                return false;
            }
            calcTrace = GetValueCaluclateTrace2(index);
            if (GetValueTraceType((TraceIndex)calcTrace) != (long)TraceTypeList.Fix)
            {
                return false;
            }
            return true;
        }

        public bool IsCalcTraceAndReferToNoFixTrace(TraceIndex index)
        {
            // True only for a Calculate trace neither of whose sources is Fix, so a trace with
            // exactly one Fix source fails both this and IsCalcTraceAndReferToFixTraceOnly.
            if (GetValueTraceType(index) != (long)TraceTypeList.Calculate)
            {
                return false;
            }
            long calcTrace = GetValueCaluclateTrace1(index);
            if (GetValueTraceType((TraceIndex)calcTrace) == (long)TraceTypeList.Fix)
            {
                return false;
            }
            calcTrace = GetValueCaluclateTrace2(index);
            if (GetValueTraceType((TraceIndex)calcTrace) == (long)TraceTypeList.Fix)
            {
                return false;
            }
            return true;
        }
        public bool IsVariantWaveParameter(TraceIndex target, TraceIndex index)
        {
            // Compares raw long values of centre, span, start and stop between the two traces; the
            // first difference returns true.
            if (GetValueCenterWavelength(target) != GetValueCenterWavelength(index))
            {
                return true;
            }
            if (GetValueSpanWavelength(target) != GetValueSpanWavelength(index))
            {
                return true;
            }
            if (GetValueStartWavelength(target) != GetValueStartWavelength(index))
            {
                return true;
            }
            if (GetValueStopWavelength(target) != GetValueStopWavelength(index))
            {
                return true;
            }
            return false;
        }

        public bool IsMarkerFreq()
        {
            if (GetParamValue(ParamDef.IDP_LIST_MARKER_VALUE_UNIT) !=
               (long)WavFreqList.Frequency)
            {//測定値単位が周波数でない
                return false;
            }
            return true;
        }

        public bool IsAutoMeas()
        {
            if (GetParamValue(ParamDef.IDP_LIST_AUTOMEAS_STAT) !=
               (long)OnOffSwitch.SwOn)
            {//オート計測無効
                return false;
            }
            return true;
        }

        public bool IsAmpPlznNull()
        {
            if (GetParamValue(ParamDef.IDP_LIST_OAMP_METHOD) ==
               (long)AmpMethList.Polarization_Nulling)
            {//光アンプ方式がヌル方式
                return true;
            }
            return false;
        }

        public bool IsOptAmp()
        {
            long data = GetParamValue(ParamDef.IDP_LIST_APP_TYPE);

            // Both the single and the multi optical-amplifier application types count.
            if (data == (long)AppTypeList.Opt_Amp_Test ||
               data == (long)AppTypeList.OptAmp_Multi_Test)
            {//アプリケーション有効:アプリが光アンプ,WDM_ｻﾝﾌﾟﾙ波長場合
                return true;
            }
            return false;
        }


        public bool HasDisplayOn()
        {
            long lDispOff = 0;
            // True if any trace from A through J has a display value of 0.
            if ((GetValueTraceDisplay(TraceIndex.A) == lDispOff)
               || (GetValueTraceDisplay(TraceIndex.B) == lDispOff)
               || (GetValueTraceDisplay(TraceIndex.C) == lDispOff)
               || (GetValueTraceDisplay(TraceIndex.D) == lDispOff)
               || (GetValueTraceDisplay(TraceIndex.E) == lDispOff)
               || (GetValueTraceDisplay(TraceIndex.F) == lDispOff)
               || (GetValueTraceDisplay(TraceIndex.G) == lDispOff)
               || (GetValueTraceDisplay(TraceIndex.H) == lDispOff)
               || (GetValueTraceDisplay(TraceIndex.I) == lDispOff)
               || (GetValueTraceDisplay(TraceIndex.J) == lDispOff))
            {//Ａトレースからトレース表示オン
                return true;
            }
            return false;
        }


        public bool HasExceptCalc()
        {
            long lCalc = 2;		//演算トレース

            // True if any trace from A through J has a type other than the literal 2; false only
            // when all ten equal 2.
            if ((GetValueTraceType(TraceIndex.A) != lCalc)
               || (GetValueTraceType(TraceIndex.B) != lCalc)
               || (GetValueTraceType(TraceIndex.C) != lCalc)
               || (GetValueTraceType(TraceIndex.D) != lCalc)
               || (GetValueTraceType(TraceIndex.E) != lCalc)
               || (GetValueTraceType(TraceIndex.F) != lCalc)
               || (GetValueTraceType(TraceIndex.G) != lCalc)
               || (GetValueTraceType(TraceIndex.H) != lCalc)
               || (GetValueTraceType(TraceIndex.I) != lCalc)
               || (GetValueTraceType(TraceIndex.J) != lCalc))
            {//トレースＡからトレースＪに「演算」以外を設定されているとき
                return true;
            }
            return false;
        }
        public LevelScaleKind GetLevelScaleKind(TraceIndex nIndex)
        {
            LevelScaleKind ret;
            long nNormalize = GetParamValue(ParamDef.IDP_LIST_SCALE_LEVEL_NORMALIZE); //ノーマライズ
            long nTracetype = GetValueTraceType(nIndex);							//「アクティブトレースＡ～Ｊ」が演算方式
            // Only the Normal normalize value can give Absolute or Relative; every other normalize
            // value gives Normalize whatever the trace type.
            if (nNormalize == (long)NormalizeList.Normal && nTracetype != (long)TraceTypeList.Calculate)
            {
                ret = LevelScaleKind.Absolute;//絶対値
            }
            else if (nNormalize == (long)NormalizeList.Normal && nTracetype == (long)TraceTypeList.Calculate)
            {
                ret = LevelScaleKind.Relative;//相対値
            }
            else
            {
                ret = LevelScaleKind.Normalize;//ノーマライズ
            }
            return ret;
        }

        public double ToHalfAdjust(double dval, int digits)
        {

            double val = Math.Pow(10, digits);
            double ret = 0;
            // Rounds half away from zero: with digits 0, 2.5 gives floor(3.0) = 3 and -2.5 gives
            // ceiling(-3.0) = -3, where Math.Round's default would give 2 and -2; zero takes the
            // second branch and stays 0.
            if (dval > 0)
            {
                ret = Math.Floor((dval * val) + 0.5) / val;
            }
            else
            {
                ret = Math.Ceiling((dval * val) - 0.5) / val;
            }
            return ret;
        }

        public long GetMeasurementPhase()
        {
            // Raw phase list value, or long.MinValue when the value is not a boxed long.
            return (long)GetParamValue(ParamDef.IDP_LIST_MEAS_PHASE);
        }
        public long GetCalType()
        {
            return (long)GetParamValue(ParamDef.IDP_LIST_CAL_TYPE);
        }
        public WaveCalStat GetWaveCalStat()
        {
            // The status getters cast the raw list value to their enum without checking that it is
            // a defined member.
            return (WaveCalStat)GetParamValue(ParamDef.IDP_LIST_WAVE_CAL_STAT);
        }
        public WaveCalStat GetExtWaveCalStat()
        {
            return (WaveCalStat)GetParamValue(ParamDef.IDP_LIST_EXT_WAVE_CAL_STAT);
        }
        public ResCalStat GetResCalStat()
        {
            return (ResCalStat)GetParamValue(ParamDef.IDP_LIST_RES_CAL_STAT);
        }
        public AutoAlignStat GetAutoAlignStat()
        {
            return (AutoAlignStat)GetParamValue(ParamDef.IDP_LIST_AUTO_ALIGN_STAT);
        }
        public ZeroCalStat GetAutoCalStat()
        {
            return (ZeroCalStat)GetParamValue(ParamDef.IDP_LIST_AUTO_CAL_STAT);
        }
        public ZeroCalStat GetZeroCalStat()
        {
            return (ZeroCalStat)GetParamValue(ParamDef.IDP_LIST_ZERO_CAL_STAT);
        }
        public ParamDef GetRefIDLinear()
        {
            // Returns the ID rather than the object, with the same priority as
            // GetLinearLevelParam: normalized, then relative for a Calculate-type active trace,
            // then absolute.
            if (IsNormalize())
            {
                return ParamDef.IDP_NUM_LEVEL_LINEAR_NORM;
            }
            else if ((long)TraceTypeList.Calculate == GetValueTraceType(TraceIndex.Active))
            {
                return ParamDef.IDP_NUM_LEVEL_LINEAR_REL;
            }
            return ParamDef.IDP_NUM_LEVEL_LINEAR_ABS;
        }
        public ParamDef GetRefIDLog()
        {
            // Log counterpart, following GetRefLevelParam's priority.
            if (IsNormalize())
            {
                return ParamDef.IDP_NUM_LEVEL_REF_NORM;
            }
            else if ((long)TraceTypeList.Calculate == GetValueTraceType(TraceIndex.Active))
            {
                return ParamDef.IDP_NUM_LEVEL_REF_REL;
            }
            return ParamDef.IDP_NUM_LEVEL_REF_ABS;
        }

        /// <summary>
        /// 初期トレース値を算出
        /// </summary>
        /// <returns></returns>
        public long GetCorrectCalculateTrace(long self, long other)
        {
            long result = INVALID_INDEX;
            // Picks the lowest-numbered trace from 0 through J that is not a Calculate trace and
            // is neither self nor other; self 0, other 1 and a Write trace at 2 give 2, and
            // INVALID_INDEX (-1) is returned if none qualifies.
            for (long i = 0; i <= (long)TraceIndex.J; i++)
            {
                if ((GetValueTraceType((TraceIndex)i) != (long)TraceTypeList.Calculate) &&
                    (i != self) && (i != other))
                {
                    result = i;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// 分解能を満たさないかどうか
        /// </summary>
        /// <returns></returns>
        public bool IsUncal()
        {
            double span = GetDoubleSpanWavelength(TraceIndex.Condition);
            double sampPoints = GetSamplingPointsValue(TraceIndex.Condition) - 1;
            double resolution = GetDoubleResolution(TraceIndex.Condition);
            // Uncalibrated when the step between samples exceeds the resolution: span 100 with
            // 1001 points gives 0.1 per step, so resolution 0.07 is uncal but 0.1 is not, the test
            // being strictly greater; all three inputs come from the Condition set.
            if (span / sampPoints > resolution)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// すべてfalseならばtrue
        /// </summary>
        /// <param name="flg"></param>
        /// <returns></returns>
        public bool IsAllflagsfalse(bool[] flg)
        {
            // An empty array returns true; the first true element returns false.
            for (int i = 0; i < flg.Length; i++)
            {
                if (flg[i] == true)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 更新スイープ確定校正状態取得
        /// </summary>
        /// <returns></returns>
        public RefreshSweepCalStat GetRefreshSweepCalStat()
        {
            // Casts the raw refresh-sweep calibration list value to RefreshSweepCalStat.
            return (RefreshSweepCalStat)GetParamValue(ParamDef.IDP_LIST_REFRESH_SWEEP_CAL_STAT);
        }
    }
}
