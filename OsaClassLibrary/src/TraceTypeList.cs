using System;

namespace OsaClassLibrary
{
    /// <summary>
    /// Selects how a trace is filled; zero writes new sweep data.
    /// </summary>
    [FlagsAttribute]
    public enum TraceTypeList
    {
        Write     = 0,        // Write Trace
        Fix       = 1,        // Fixed Trace
        Calculate = 2,        // Calculated Trace
        Blank     = 3,        // Blank Trace
    };
}
