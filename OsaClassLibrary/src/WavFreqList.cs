/*
 * Horizontal axis shown in wavelength or in frequency.
 */
using System;

namespace OsaClassLibrary
{
    [FlagsAttribute]
    public enum WavFreqList
    {
        Wavelength = 0,		// WAV上 (波長)
        Frequency  = 1,		//       (周波数)
    };
}
