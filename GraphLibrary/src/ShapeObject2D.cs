/*
 * Draws one marker symbol onto a bitmap device context with a GDI pen and brush of the same
 * colour. SetPointData picks the shape and turns the offset tables into absolute vertices in
 * m_Points, and DrawImage then draws those vertices and continues with the base class drawing.
 * PenColor replaces both GDI handles, and the finalizer deletes whichever handles remain.
 */
using System;
using System.Drawing;

namespace GraphLibrary
{
	/// <summary>
	/// グラフオブジェクトのマーカー座標の値を表示するクラス
	/// </summary>
	public class ShapeObject2D : GraphObjectBase
	{
		private IntPtr m_hPen;
		private IntPtr m_hBrush;
		private PInvoke.POINT[] m_Points;
		private int m_PointCnt;
		private MarkerShape m_Shape;


		/// <summary>
		/// One row per MarkerShape value and one column per vertex, giving pixel offsets from the
		/// marker point. Triangle rows repeat the first vertex in the fourth column, and the Square
		/// row (-5,-5),(-5,5),(5,5),(5,-5),(-5,-5) returns to its start so that Polyline draws a
		/// closed outline.
		/// </summary>
		private int[,] m_nShapeXTable = new int[,]
		{
			{-6,  0 ,6, -6, 0},
			{-6, -6, 0, -6, 0},
			{ 0,  0 ,11, 0, 0},
			{ 0,  0, -8, 0, 0},
			{-5, -5, 5, 5, -5},
			{-6,  0, 6, -6, 0},
			{ 0,  5, 0, -5, 0}
		};
		private int[,] m_nShapeYTable = new int[,]
		{
			{-6,  0, -6, -6, 0},
			{ 6, -6,  0,  6, 0},
			{-11, 0,-11,-11, 0},
			{-8,  0, -8, -8, 0},
			{-5,  5,  5, -5, -5},
			{ 6,  0,  6,  6, 0},
			{-5,  0,  5,  0, 0}
		};
		public IntPtr ShapePen
		{
			set { m_hPen = (IntPtr)value;}
			get { return  m_hPen;}
		}

		/// <summary>カーソル線の色</summary>
		Color m_Color = System.Drawing.Color.FromArgb(255, 255, 255);
		/// <summary>カーソル線の色</summary>
		public Color PenColor
		{
			set
			{
				m_Color = value;
				// The old handles are deleted before new ones are made, so pen and brush are both
				// always rebuilt in the new colour.
				if (m_hPen !=  (IntPtr)0)
				{
					PInvoke.DeleteObject(m_hPen);
				}
				if (m_hBrush !=  (IntPtr)0)
				{
					PInvoke.DeleteObject(m_hBrush);
				}
				m_hPen = GraphLibrary.Win32ApiWrapper.CreateDrawPen(m_Color, 1, 0);
				m_hBrush = GraphLibrary.Win32ApiWrapper.CreateDrawBrush(m_Color);
			}
			get { return m_Color; }
		}

		#region Constructor
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="graphthread">グラフ描画用のスレッドクラス</param>
		public ShapeObject2D(LineGraphThread graphthread, AppMainPlatform.ParamBaseView param, long Value) : base(graphthread, param, Value)
		{
			m_hPen = IntPtr.Zero;
			m_hPen = GraphLibrary.Win32ApiWrapper.CreateDrawPen(m_Color, 1, 0);
			m_hBrush = GraphLibrary.Win32ApiWrapper.CreateDrawBrush(m_Color);
			// Five slots is the largest vertex count, used by Square.
			m_Points = new PInvoke.POINT[5];
		}

		~ShapeObject2D()
		{
			if (m_hPen !=  (IntPtr)0)
			{
				PInvoke.DeleteObject(m_hPen);
			}
			if (m_hBrush !=  (IntPtr)0)
			{
				PInvoke.DeleteObject(m_hBrush);
			}
		}
		#endregion

		#region MATLAB My Method
		/// <summary>
		/// Bitmapメモリ上にシンボル描画を行う
		/// </summary>
		/// <param name="HdcGraph">Bitmapメモリ上のデバイスコンテキスト</param>
		public override void DrawImage(IntPtr HdcGraph)
		{
			if (m_Points !=  null)
			{
				// The pen draws the outline and the brush fills the shapes drawn with Polygon; the
				// Square outline drawn with Polyline gets no fill.
				PInvoke.SelectObject(HdcGraph, m_hPen);
				PInvoke.SelectObject(HdcGraph, m_hBrush);
				if (m_Shape != MarkerShape.Square)
				{
					PInvoke.Polygon(HdcGraph, m_Points, m_PointCnt);
				}
				else
				{
					PInvoke.Polyline(HdcGraph, m_Points, m_PointCnt);
				}
			}
			base.DrawImage(HdcGraph);
		}

		/// <summary>
		/// 描画形状を設定する
		/// </summary>
		/// <param name="points">描画座標位置</param>
		/// <param name="shape">描画形状</param>
		public void SetPointData(System.Drawing.Point points, MarkerShape shape)
		{
			int x = points.X;
			int y = points.Y;
			m_Shape = shape;
			// Four vertices for the filled shapes, five for the Square outline so it closes on
			// itself.
			if (m_Shape != MarkerShape.Square)
			{
				m_PointCnt = 4;
			}
			else
			{
				m_PointCnt = 5;
			}

			for (int i = 0; i < m_PointCnt; i ++)
			{
				// The cast uses the enum value as a row index, so only values 0 to 6 are valid.
				m_Points[i].X = x + m_nShapeXTable[(int)m_Shape, i];
				m_Points[i].Y = y + m_nShapeYTable[(int)m_Shape, i];
			}
		}
		#endregion
	}
}
