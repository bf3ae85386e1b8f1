using OsaClassLibrary;

namespace OsaView
{
    /// <summary>Sizes of the graph drawing: trace count and horizontal pixel points.</summary>
    public static class DrawInfo
    {
        /// <summary>Number of traces (A to J).</summary>
        public const int TRACE_NUM = MeasDocInterfaceWrapperOSA.TRACE_PARAM_ARRAY_NUM;
        /// <summary>Horizontal pixel points of the graph area.</summary>
        public const long PIXPOINTSOS = OSACommonDef.GRAPH_X_DOT_COUNT;
    }
}
