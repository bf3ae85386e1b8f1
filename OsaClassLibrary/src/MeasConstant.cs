namespace OsaClassLibrary
{
    /// <summary>
    /// Scale factors from the measurement engine's integer results to display units (Result*.cs):
    /// positions and levels come in 1/1000 (pm, 0.001 dB), LED levels in 1/100 dB, widths in 1/10000 nm (0.1 pm).
    /// </summary>
    public static class MeasConstant
    {
        public const double UNIT_WAVE_SCALE = 1000.0;
        public const double LENGTH_WAVE_SCALE = 10000.0;
        public const double UNIT_LEV_SCALE = 100.0;
        public const double DEN_LEV_SCALE = 100.0;
        public const double PWR_LEV_SCALE = 1000.0;
        public const double LEV_SCALE = 1000.0;
        public const int WDM_MAX_CHANNEL = MeasDocInterfaceWrapperOSA.WDM_RESULT_ARRAY_NUM;
    }
}
