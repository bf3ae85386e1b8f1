using System;

namespace OsaClassLibrary
{
    /// <summary>
    /// Selects how channels are detected; zero uses peaks.
    /// </summary>
    [FlagsAttribute]    // "ChDetection"：Ch 検出
    public enum WDMFltChDetectionType
    {
        Peak        = 0,	// "ピーク"
        Threshold   = 1,    // "しきい値"
        RMS         = 2,    // "RMS"
    };
}
