using System;

namespace OsaClassLibrary
{
    /// <summary>
    /// Zero selects the default 2nd mode; the others pick a side.
    /// </summary>
    [FlagsAttribute]
    public enum SidModeList
    {
        _2nd   = 0,		// 2nd    (デフォルト)
        Left  = 1,		// Left (左側抑圧比)
        Right = 2,		// Right(右側抑圧比)
    };
}
