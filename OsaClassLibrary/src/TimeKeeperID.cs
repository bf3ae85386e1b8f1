/*
 * Identifiers for timers; only SweepTime, with value zero, is defined.
 */
using System;

namespace OsaClassLibrary
{
    [FlagsAttribute]
    public enum TimeKeeperID
    {
        SweepTime = 0,
    };
}
