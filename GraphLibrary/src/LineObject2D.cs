/*
 * An overlay polyline drawn on a LineGraphThread. It owns a GDI pen built from a colour, a width
 * and a style, and a point array in pixel coordinates set through SetPointData. Changing any pen
 * property deletes the old pen and creates a new one. DrawImage selects that pen into the graph's
 * memory DC and draws the points, once any have been set. Visibility follows the base class's
 * Enabled flag.
 */
using System;
using System.Drawing;
using AppMainPlatform;

namespace GraphLibrary
{
    /// <summary>
    /// LineObject2D クラスです。
    /// </summary>
    public class LineObject2D : GraphObjectBase
    {
        /// <summary>
        /// Owned by this object: it is deleted by Dispose and whenever the pen is recreated.
        /// </summary>
        IntPtr m_hPen;						// ペン
        /// <summary>
        /// The default pen is white, 1 pixel wide, with style 0, which is PS_SOLID.
        /// </summary>
        private Color m_Color = Color.FromArgb(255, 255, 255);
        private int m_Size = 1;
        private uint m_Style;
        private GraphLibrary.PInvoke.POINT[] m_Points;

        /// <summary>
        /// Setting this swaps the handle without deleting the old one; the new handle is then
        /// deleted by Dispose or by the next property change.
        /// </summary>
        public IntPtr LinePen
        {
            get { return this.m_hPen; }
            set { this.m_hPen = value; }
        }

        public Color PenColor
        {
            get
            {
                return m_Color;
            }
            set
            {
                m_Color = value;
                this.RecreateDrawPen();
            }
        }

        public int PenSize
        {
            get
            {
                return m_Size;
            }
            set
            {
                m_Size = value;
                this.RecreateDrawPen();
            }
        }
        public UInt32 PenStyle
        {
            get
            {
                return m_Style;
            }
            set
            {
                m_Style = value;
                this.RecreateDrawPen();
            }
        }

        /// <summary>
        /// The base constructor registers the object and sets Enabled before this body runs; the
        /// pen is created afterward from the field defaults.
        /// </summary>
        public LineObject2D(LineGraphThread graphthread, ParamBaseView param, long Value)
            : base(graphthread, param, Value)
        {
            m_hPen = new IntPtr();
            m_hPen = GraphLibrary.Win32ApiWrapper.CreateDrawPen(m_Color, m_Size, m_Style);
        }
        /// <summary>
        /// A line bound to no parameter: its owner switches Enabled itself.
        /// </summary>
        public LineObject2D(LineGraphThread graphthread)
            : this(graphthread, null, 0)
        {
        }
        ~LineObject2D()
        {
            // The finalizer deletes the pen through Dispose, just as Terminate does.
            Dispose();
        }

        /// <summary>
        /// アプリケーション終了
        /// </summary>
        public virtual void Terminate()
        {
            Dispose();
        }

        public override void Dispose()
        {
            // ペン
            PInvoke.DeleteObject(m_hPen);
            base.Dispose();
        }

        public override void DrawImage(IntPtr HdcGraph)
        {
            if (m_Points != null)
            {
                //--メモリモンテキストに描画
                PInvoke.SelectObject(HdcGraph, m_hPen);
                // Draws every stored point as one connected line in the current pen.
                PInvoke.Polyline(HdcGraph, m_Points, m_Points.Length);
            }
            base.DrawImage(HdcGraph);
        }

        public void SetPointData( System.Drawing.Point[] points )
        {
            // The conversion builds a fresh POINT array and swaps it in with one reference
            // assignment, so a draw sees either the whole old array or the whole new one.
            PInvoke.POINT[] pArray = new PInvoke.POINT[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                pArray[i].X = points[i].X;
                pArray[i].Y = points[i].Y;
            }
            m_Points = pArray;
        }


        #region PRIVATE_METHODS
        //////////////////////////////////////////////////////////////////////
        //////////////////////////////////////////////////////////////////////
        //////////////////////////////////////////////////////////////////////

        // 各種GDIを外から与えられないかぎり作成

        /// <summary>
        /// 描画用ペンの再作成
        /// </summary>
        protected void RecreateDrawPen()
        {
            // 既存のペンがあれば削除する
            if (m_hPen != IntPtr.Zero)
            {
                // The old pen is deleted before a new one is made, so repeated property changes do
                // not pile up GDI pens.
                PInvoke.DeleteObject(m_hPen);
            }
            // 描画用のペンを再作成
            m_hPen = Win32ApiWrapper.CreateDrawPen(m_Color, m_Size, m_Style);
        }

        #endregion //PRIVATE_METHODS
        // //////////////////////////////////////////////////////////////////////
    }
}
