/*
 * Wavelength calibration status; Ack, at 100, sits apart from the 0 to 3 progress codes as the
 * normal reply.
 */
using System;

namespace OsaClassLibrary
{
    [FlagsAttribute]
    public enum WaveCalStat
    {
        Done        = 0,		// 完了 
        Exec        = 1,		// 実行中
        Level_Error = 2,		// レベルエラー
        Error       = 3,		// エラー
        Ack         = 100,		// 正常応答
    };
}
