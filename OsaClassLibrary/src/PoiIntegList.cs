/*
 * Chooses between reading a single point value and an integrated, summed value.
 */
using System;

namespace OsaClassLibrary
{
    [FlagsAttribute]
    public enum PoiIntegList
    {
        Point = 0,		// ポイント
        Integral = 1,	// 積算
    };
}
