/*
 * Fixed reference wavelengths, ordered shortest to longest as indexes 0 to 3.
 */
using System;

namespace OsaClassLibrary
{
    [FlagsAttribute]
    public enum WavelenList
    {
        _632_8nm  = 0,		// 632.8nm
        _850_0nm  = 1,		// 850.0nm
        _1300_0nm = 2,		// 1300.0nm
        _1550_0nm = 3,		// 1550.0nm
    };
}
