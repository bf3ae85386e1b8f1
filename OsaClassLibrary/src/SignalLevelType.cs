using System;

namespace OsaClassLibrary
{
    /// <summary>
    /// Zero reads one point; one integrates power across a range.
    /// </summary>
    [FlagsAttribute]
    public enum SignalLevelType
    {
        Point    = 0,   // ポイント      (マーカ/7DIP用)
        SigmaPower        = 1,   // 積算        (パワー確認用)
    };
}
