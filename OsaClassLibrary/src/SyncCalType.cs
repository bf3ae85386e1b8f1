using System;

namespace OsaClassLibrary
{
    /// <summary>
    /// Zero means no calibration; the others name one calibration kind each.
    /// </summary>
    [FlagsAttribute]
    public enum SyncCalType
    {
        None        = 0,        // なし
        WaveCal     = 1,        // 波長校正
        ExtWaveCal  = 2,        // 外部校正
        ResCal      = 3,        // RES校正
		AutoAlign   = 4,        // オートアライメント
		AutoCal     = 5,        // オートキャリブレーション
		ZeroCal     = 6,        // ゼロ校正
    };
}
