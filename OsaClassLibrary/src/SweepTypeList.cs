/*
 * Sweep run mode: a single measurement, repeated measurements or auto measurement.
 */
using System;

namespace OsaClassLibrary
{
    [FlagsAttribute]
    public enum SweepTypeList
    {
        SingleMeas = 0,   // シングル測定
        RepeatMeas = 1,   // リピート測定
        AutoMeas   = 2,   // オート測定
    };
}
