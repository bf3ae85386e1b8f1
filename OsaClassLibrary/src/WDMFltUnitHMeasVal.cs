using System;

namespace OsaClassLibrary
{
    /// <summary>
    /// Selects the horizontal axis unit; zero is nanometres.
    /// </summary>
    [FlagsAttribute]
    public enum WDMFltUnitHMeasVal  // パラメータ 水平軸
    {
        nm     = 0,		//nm
        THz    = 1,		//THz
    };
}
