/*
 * Sampling point-count choices, held as indexes 0 to 9 in ascending count order.
 */
using System;

namespace OsaClassLibrary
{
    [FlagsAttribute]
    public enum PointsList
    {
        _51pt = 0,		// 51point
        _101pt = 1,		// 101point
        _251pt = 2,		// 251point
        _501pt = 3,		// 501point
        _1001pt = 4,	// 1001point
        _2001pt = 5,	// 2001point
        _5001pt = 6,	// 5001point
        _10001pt = 7,	// 10001point(メタファイル出力時に1001ポイント設定)
        _20001pt = 8,	// 20001point(メタファイル出力時に1001ポイント設定)
        _50001pt = 9,
        /// <summary>
        /// This is a raw count, not an index; it equals the largest selectable count, 50001.
        /// </summary>
        MaxPoint = 50001
    };
}
