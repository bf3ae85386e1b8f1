using System;

namespace OsaClassLibrary
{
    /// <summary>
    /// Selects bandwidth or pass-band analysis for WDM filters.
    /// </summary>
    [FlagsAttribute]
    public enum WDMFltBWAnalysisType	// BW/帯域分析 を解析方式を追加
    {
        BW      = 0,	//ＢＷ
        PassBand= 1,	//帯域
    };
}
