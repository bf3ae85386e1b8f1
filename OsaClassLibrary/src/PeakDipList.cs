/*
 * Chooses whether peak or dip detection is off, or which kind is sought.
 */
using System;

namespace OsaClassLibrary
{
    [FlagsAttribute]
    public enum PeakDipList
    {
        off = 0,		// OFF
        Peak = 1,		// ピーク
        Dip = 2,		// ディップ
    };
}
