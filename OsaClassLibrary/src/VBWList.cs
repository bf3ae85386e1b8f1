using System;

namespace OsaClassLibrary
{
    /// <summary>
    /// Values are indices, not ordered by bandwidth; indices 6 to 9 follow 0 to 5.
    /// </summary>
    [FlagsAttribute]
    public enum VBWList
    {
        _1MHz   = 0,	// 1MHz
        _100kHz = 1,	// 100kHz
        _10kHz  = 2,	// 10kHz
        _1kHz   = 3,	// 1kHz
        _100Hz  = 4,	// 100Hz
        _10Hz   = 5,	// 10Hz
        _2kHz   = 6,	// 2kHz
        _200Hz  = 7,	// 200Hz
        _1kHz_fast    = 8,      //1kHz  Fast
        _200Hz_fast   = 9,      //200Hz  Fast
    };
}
