/*
 * Which function a sweep serves: spectrum, power monitor or calibration.
 */
using System;

namespace OsaClassLibrary
{
    [FlagsAttribute]
    public enum SweepControlType
    {
        Spectrum	 = 0,	// スペクトラム機能
        PowerMinotor = 1,	// パワーモニタ機能
        Calibration  = 2,   // 校正
    };
}
