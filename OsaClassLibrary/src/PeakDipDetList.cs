/*
 * Selects which peak or dip a search targets: the current one, the previous or next one, or the
 * one to its right or left.
 */
using System;

namespace OsaClassLibrary
{
    [FlagsAttribute]
    public enum PeakDipDetList
    {
        PEAKDIP = 0,	// ピーク／ディップ(default)
        LAST = 1,		// 前のピーク／ディップ
        NEXT = 2,		// 次のピーク／ディップ
        RIGHT = 3,		// 右側のピーク／ディップ
        LEFT = 4,		// 左側のピーク／ディップ
    };
}
