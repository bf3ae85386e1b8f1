using System;
using AppMainPlatform;

namespace OsaView
{
    /// <summary>
    /// Entry (numeric) view parameter of the OSA: a ViewParamEntry with its menu, step, prefix,
    /// digits and up/down, knob and left/right steps.
    /// </summary>
    public class OSAEntryParam : ViewParamEntry
    {
        public OSAEntryParam(long Id, long menu, long step, PrefixDef prefix, int digit, Int64 upDown, Int64 enc, Int64 leftright)
            : base(Id, menu, step, prefix, digit, upDown, enc, leftright)
        {
        }
    }

    /// <summary>Entry parameter of a linear (W) level: shown with a W prefix by ViewParamLib.</summary>
    public class OSAEntryParamW : OSAEntryParam
    {
        public OSAEntryParamW(long Id, long menu, long step, PrefixDef prefix, int digit, Int64 upDown, Int64 enc, Int64 leftright)
            : base(Id, menu, step, prefix, digit, upDown, enc, leftright)
        {
        }
    }

    /// <summary>Entry parameter of the external trigger delay time.</summary>
    public class OSAExtTrrigParam : OSAEntryParam
    {
        public OSAExtTrrigParam(long Id, long menu, long step, PrefixDef prefix, int digit, Int64 upDown, Int64 enc, Int64 leftright)
            : base(Id, menu, step, prefix, digit, upDown, enc, leftright)
        {
        }
    }
}
