/*
 * WDM filter display layout: trace with table, or table alone.
 */
using System;

namespace OsaClassLibrary
{
    [FlagsAttribute]
    public enum WDMFltDispTypList
    {
        Trace_Table  = 0,	// "Trace/Table"
        Table        = 1,	// "Table"
    };
}
