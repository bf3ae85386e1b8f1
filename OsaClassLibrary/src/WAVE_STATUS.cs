/*
 * Waveform information status: zero when normal, minus one when abnormal.
 */
using System;

namespace OsaClassLibrary
{
    [FlagsAttribute]
    public enum WAVE_STATUS  //波形情報ステータス
    {
        NORMAL      = 0,        // 正常
        ABNORMAL    = -1,       // 異常
    };
}
