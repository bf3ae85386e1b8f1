using System;

namespace OsaClassLibrary
{
    /// <summary>
    /// Index n above zero selects a 2n+1 point window, so 3 gives 7.
    /// </summary>
    [FlagsAttribute]
    public enum SmoothList
    {
        Off  = 0,	// Off
        _3pt = 1,	// 3Point
        _5pt = 2,	// 5Point
        _7pt = 3,	// 7Point
        _9pt = 4,	// 9Point
        _11pt= 5,	// 11Point
    };
}
