/*
 * WDM channel detection, either by peak or by threshold.
 */
using System;

namespace OsaClassLibrary
{
    [FlagsAttribute]
    public enum WDMPeakTypList
    {
        Peak  = 0,		// ピーク
        Threshold   = 1,	// しきい値
    };
}
