/*
 * Two-way switch between signal-and-noise mode and signal-only mode.
 */
using System;

namespace OsaClassLibrary
{
    [FlagsAttribute]
    public enum SignalNoiseSwitch
    {
        SignalNoise = 0,		// Signal        + Signal
        Signal  = 1,		// (Signal/Noise)
    };
}
