/*
 * WDM result display mode: multi-peak, SNR, relative power or table.
 */
using System;

namespace OsaClassLibrary
{
    [FlagsAttribute]
    public enum WDMDispTypList
    {
        Multi_Peak = 0,		// マルチピーク
        SNR        = 1,		// SNR
        Relative   = 2,		// 相対パワー
        Table      = 3,		// テーブル
    };
}
