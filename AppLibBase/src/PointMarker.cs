/*
 * Draws a marker as filled GDI rectangles on a device context. SetMarkerPoint stores the
 * rectangles and enables the marker. DrawImage selects the marker's pen and brush, fills every
 * rectangle with a brush of MarkerColor, then reselects the objects it replaced. When MarkerSize
 * is at least 3 in both directions, each rectangle's top-left corner is treated as a point and a
 * MarkerSize box centred on it is drawn instead; otherwise the rectangles are filled as stored.
 */
using System;
using System.Drawing;

namespace AppLibBase
{
    /// <summary>
    /// Class for store general maker info and control
    /// </summary>
    public class PointMarker : Graph2DObjectBase
    {
        private const int MARKER_POINT_Y_OFFSET = 1;

        private IntPtr m_hpenMarker;
        private IntPtr m_hbrushMarker;
        private Color m_Color;
        private GraphInvoke.RECT[] m_ShapeData;
        private Point m_MarkerSize;

        public IntPtr HpenMarker
        {
            get { return m_hpenMarker; }
            set { m_hpenMarker = value; }
        }

        public Color MarkerColor
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public Point MarkerSize
        {
            get { return m_MarkerSize; }
            set { m_MarkerSize = value; }
        }

        /// <summary>
        /// Releases the pen handle given through HpenMarker if one was set; the marker owns that
        /// handle once assigned.
        /// </summary>
        ~PointMarker()
        {
            if (m_hpenMarker != IntPtr.Zero)
                GraphInvoke.DeleteObject(m_hpenMarker);
        }

        public override void DrawImage(IntPtr HdcGraph)
        {
            // SelectObject returns the objects previously selected in the device context. They are
            // kept so they can be restored at the end.
            IntPtr hpen = GraphInvoke.SelectObject(HdcGraph, m_hpenMarker);
            IntPtr hbrush = GraphInvoke.SelectObject(HdcGraph, m_hbrushMarker);
            IntPtr hbrDraw = Win32ApiWrapper.CreateDrawBrush(MarkerColor);
            GraphInvoke.SelectObject(HdcGraph, hbrDraw);

            bool bLongSize = false;
            Point ptlStart = this.MarkerSize;
            // A size below 3 in either direction fills the stored rectangles unchanged.
            if (MarkerSize.X >= 3 && MarkerSize.Y >= 3)
            {
                bLongSize = true;
                ptlStart = getStartPoint();
            }
            
            // blocks
            for (int i = 0; i < m_ShapeData.Length; i++)
            {
                // The size check is made once, before the loop, and applies to every rectangle in
                // the same way.
                if (bLongSize)
                {
                    // paint
                    GraphInvoke.RECT rcData = getNewRectangle(m_ShapeData[i], ptlStart);
                    GraphInvoke.FillRect(HdcGraph, ref rcData, hbrDraw);
                }
                else
                {
                    // paint point
                    GraphInvoke.FillRect(HdcGraph, ref m_ShapeData[i], hbrDraw);
                }
            }
            
            // Reselecting the original pen and brush leaves the device context as the caller
            // handed it over.
            GraphInvoke.SelectObject(HdcGraph, hpen);
            GraphInvoke.SelectObject(HdcGraph, hbrush);

            // do not delete hbrDraw because this is static brush
        }

        private GraphInvoke.RECT getNewRectangle(GraphInvoke.RECT rec, Point startP)
        {
            // Only Left and Top of the stored rectangle are used. For a point at (100,50) with
            // MarkerSize 5x5, the offset is (2,2) and the box is (98,48)-(103,53), which puts the
            // point at its centre.
            GraphInvoke.RECT rcRet = new GraphInvoke.RECT(rec.Left - startP.X, rec.Top - startP.Y, rec.Left - startP.X + MarkerSize.X, rec.Top - startP.Y + MarkerSize.Y);
            return rcRet;
        }

        private Point getStartPoint()
        {
            Point ptRet = new Point(0, 0);

            // Integer division gives 5/2 = 2 and 4/2 = 2. DrawImage calls this only when both
            // sizes are at least 3.
            if (MarkerSize.X >= 3)
                ptRet.X = MarkerSize.X / 2;

            if (MarkerSize.Y >= 3)
                ptRet.Y = MarkerSize.Y / 2;

            return ptRet;
        }

        /// <summary>
        /// DrawImage reads m_ShapeData, so this must be called before drawing. The array is stored
        /// by reference, so later edits by the caller show up in the next draw.
        /// </summary>
        public void SetMarkerPoint(GraphInvoke.RECT[] rec)
        {
            this.Enabled = true;
            m_ShapeData = rec;
        }
    }
}
