namespace OsaClassLibrary
{
    /// <summary>
    /// Trace selector of the per-trace parameters: traces A to J are 0 to 9 (the offset from the
    /// first per-trace id of a setting), MAX their count; Active resolves to the trace that
    /// IDP_LIST_TRACE_ACTIVE selects and Condition to the common (non per-trace) parameter, so both
    /// lie outside 0 to 9 (ParamLib.GetParamCond).
    /// </summary>
    public enum TraceIndex
    {
        A = 0, B, C, D, E, F, G, H, I, J,
        MAX = 10,
        Active = 11,
        Condition = 12
    }
}
