/*
 * Trace slots A to J, held as indexes 0 to 9.
 */
using System;

namespace OsaClassLibrary
{
    [FlagsAttribute]
    public enum SetTraceList
    {
        /// <summary>
        /// This value is negative, so it stays outside the 0 to 9 trace index range.
        /// </summary>
        NotInSetting = -1,	// 未設定
        TraceA = 0,			// TRACE_A = TRACE_1
        TraceB = 1,
        TraceC = 2,
        TraceD = 3,
        TraceE = 4,
        TraceF = 5,
        TraceG = 6,
        TraceH = 7,
        TraceI = 8,
        TraceJ = 9,			// TRACE_J = TRACE_10
    };
}
