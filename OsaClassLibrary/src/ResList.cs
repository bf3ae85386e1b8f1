/*
 * Resolution settings, indexed from the coarsest, 1.0 nm at 0, to the finest, 0.03 nm at 6.
 */
using System;

namespace OsaClassLibrary
{
    [FlagsAttribute]
    public enum ResList
    {
        /// <summary>1000[pm]</summary>
        _1_0nm = 0,
        /// <summary>500[pm]</summary>
        _0_5nm = 1,
        /// <summary>200[pm]</summary>
        _0_2nm = 2,
        /// <summary>100[pm]</summary>
        _0_1nm = 3,//旧仕様.試験的にだけ実装.
        _0_07nm = 4,		// 0.07nm
        _0_05nm = 5,		// 0.05nm
        _0_03nm = 6,		// 0.03nm
    };
}
