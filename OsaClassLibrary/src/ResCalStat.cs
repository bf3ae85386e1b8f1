using System;

namespace OsaClassLibrary
{
    /// <summary>
    /// Ack at 100 sits apart from the step states 0 to 3.
    /// </summary>
    [FlagsAttribute]
    public enum ResCalStat
    {
        Init = 0,	    // 機能初期状態
        Done = 1,	    // 完了
        Exec = 2,	    // 実行中
        Error = 3,	    // エラー
        Ack = 100,	    // 正常応答
    };
}
