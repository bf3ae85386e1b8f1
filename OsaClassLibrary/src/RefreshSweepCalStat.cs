/*
 * Status codes of a refresh sweep calibration: done, running, failed or cancelled.
 */
using System;

namespace OsaClassLibrary
{
    [FlagsAttribute]
    public enum RefreshSweepCalStat
    {
        Done  = 0,		// 完了
        Exec  = 1,		// 実行中
        Error = 2,		// エラー
        Cancel = 3,		// キャンセル
    };
}
