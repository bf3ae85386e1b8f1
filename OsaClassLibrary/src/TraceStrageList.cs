using System;

namespace OsaClassLibrary
{
    /// <summary>
    /// Zero disables storage; the others pick how successive sweeps combine.
    /// </summary>
    [FlagsAttribute]
    public enum TraceStrageList
    {
        Off            = 0,       // Off
        Max_Hold       = 1,       // Max Hold
        Min_Hold       = 2,       // Min Hold
        Sweep_Average  = 3,       // Sweep Average
        Overlap        = 4,       // Overlap
    }
}
