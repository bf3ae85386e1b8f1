using System;

namespace OsaClassLibrary
{
    /// <summary>
    /// A span wavelength of 0 sweeps one wavelength over time (zero span).
    /// </summary>
    public enum WaveSpan
    {
        WaveSpan_ZeroSpan = 0
    };
}
