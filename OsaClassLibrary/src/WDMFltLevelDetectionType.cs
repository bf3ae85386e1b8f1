using System;

namespace OsaClassLibrary
{
    /// <summary>
    /// Zero reads levels at a point; one integrates power.
    /// </summary>
    [FlagsAttribute]    // "Level Detection"
    public enum WDMFltLevelDetectionType
    {
        Point        = 0,	// "ポイント"
        SigmaPower   = 1,   // "積算"
    };
}
