using System;

namespace OsaClassLibrary
{
    /// <summary>
    /// Values 3 to 6 give reasons why zero calibration did not finish normally.
    /// </summary>
    [FlagsAttribute]
    public enum ZeroCalStat
    {
        Done   = 0,		// 完了
        Exec   = 1,		// 実行中
        Error  = 2,		// エラー
        Req    = 3,		// ゼロ補正データ設定要求
        Stop   = 4,		// ダーク読込し中断
        Cancel = 5,     // センサ読み込みキャンセル
        None   = 6,     // ダーク読み込みセンサーなし
    };
}
