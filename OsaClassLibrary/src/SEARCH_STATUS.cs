/*
 * Search result codes: zero on success, and negative values for each kind of failure.
 */
using System;

namespace OsaClassLibrary
{
    [FlagsAttribute]
    public enum SEARCH_STATUS //探索ステータス
    {
        SEARCH_DONE = 0,        // 探索成功
        SEARCH_ERROR = -1,      // 探索エラー
        SEARCH_NO_DATA = -2,    // 現在の分解能で探索不能
    };
}
