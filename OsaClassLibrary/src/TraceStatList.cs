/*
 * Trace state: zero while unset, one once the measurement has finished.
 */
using System;

namespace OsaClassLibrary
{
    [FlagsAttribute]
    public enum TraceStatList
    {
        None            = 0,        // "0":未設定
        TraceEnd        = 1,        // "1":測定終了
    };
}
