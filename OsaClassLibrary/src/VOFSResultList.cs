/*
 * Progress state of a VOFS operation: zero when complete, one while executing.
 */
using System;

namespace OsaClassLibrary
{
    [FlagsAttribute]
    public enum VOFSResultList
    {
        Complete        = 0,        // 完了
        Executing       = 1,        // 実行中
    };
}
