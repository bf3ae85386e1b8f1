/*
 * Which dip level a WDM analysis uses: the higher one, the left, the right, or both.
 */
using System;

namespace OsaClassLibrary
{
    [FlagsAttribute]
    public enum WDMDipTypList
    {
        Higher = 0,		// 高い方のレベル
        Left   = 1,		// 左側のレベル
        Right  = 2,		// 右側のレベル
        L_R_2  = 3,		// 左右2値
    };
}
