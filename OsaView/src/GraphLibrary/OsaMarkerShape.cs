/*
 * Lists graph marker shapes as bit flags; zero means the downward triangle.
 */
using System;

namespace GraphLibrary
{
    /// <summary>
    /// マーカー形状
    /// </summary>
    [Flags]
    public enum OsaMarkerShape
    {
        TriangleDownDirection = 0,
        Square = 1,
        Cross = 2,
    }
}
