/*
 * Draws a small marker shape around a centre point with a GDI pen and brush that this object
 * creates. SetPointData chooses the shape and fills a reused five-slot point buffer by adding
 * table offsets to the centre. DrawImage selects the pen and brush, then draws either two separate
 * segments for a cross or one connected polyline. It restores the previous objects afterwards.
 * Setting PenColor recreates both handles, and the finalizer deletes them.
 */
using System;
using System.Drawing;

using Utility;
using Pen = System.Drawing.Pen;

namespace GraphLibrary
{
	public class MkrObject : GraphObjectBase
	{
        #region "Variable"
        private nint hpen;                      // MARKERのpen
		private nint hbrush;					// MARKERのbrush

		private System.Drawing.Color penColor = System.Drawing.Color.FromArgb(255, 255, 255);	                            // MARKERのpen色
		/// <summary>
		/// Allocated once with five slots in the constructor and overwritten in place by every
		/// SetPointData call.
		/// </summary>
		private PInvoke.POINT[] points;			                    // マーカー形状用座標群
		/// <summary>
		/// Holds how many buffer entries the polyline draws: 5 for Square and 4 for every other
		/// shape.
		/// </summary>
		private Int32 pointCnt;					                    // マーカー形状用座標数
		private OsaMarkerShape shape;			                    // マーカー形状

		/// <summary>
		/// The row is chosen by the shape's integer value and the column by the point index, and
		/// each value is added to the centre. For example, with centre (100,50), row 0 and column 0
		/// give (94,44).
		/// </summary>
		private int[,] shapeXTable = new int[,] { {-6,0,6,-6,0},
												  {-1,-1,1,1,-1},
												  {-4,5,-4,5,0} };

		private int[,] shapeYTable = new int[,] { {-6,0,-6,-6,0 },
												  {-1,1,1,-1,-1},
												  {-4,5,4,-5,0}};
        #endregion


        #region Property
        /// <summary>
        /// マーカーのPEN
        /// </summary>
        public nint ShapePen 
		{
			get { return hpen; }
			set { hpen = value; }
		}

		/// <summary>
		/// UI色設定
		/// </summary>
		public System.Drawing.Color PenColor
		{
			get { return penColor; }
			set
			{
				penColor = value;
				
                // Both old handles are deleted before the new pen (width 1, style 0) and brush are
                // created in the new colour.
                if (hpen != IntPtr.Zero)
				{
                    PInvoke.DeleteObject(hpen);
                }
				
                if (hbrush != IntPtr.Zero)
				{
					PInvoke.DeleteObject(hbrush);
				}

                hpen = Win32ApiWrapper.CreateDrawPen(this.penColor, 1, 0);
				hbrush = Win32ApiWrapper.CreateDrawBrush(this.penColor);
			}
		}
        #endregion


        #region Constractor・Destructor
		/// <summary>Object of a graph not bound to a view parameter.</summary>
		public MkrObject(LineGraphThread graphThread) : this(graphThread, null, 0)
		{
		}

        /// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="graphThread">グラフ親クラス</param>
		public MkrObject(LineGraphThread graphThread, AppMainPlatform.ParamBaseView param, long val)
            : base(graphThread, param, val)
		{
            hpen = 0;

            hpen = Win32ApiWrapper.CreateDrawPen(this.penColor, 1, 0);
			hbrush = Win32ApiWrapper.CreateDrawBrush(this.penColor); ;
			
            points = new PInvoke.POINT[5];
		}

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~MkrObject()
        {
            Win32ApiWrapper.DeleteDrawPen(ref hpen);
            Win32ApiWrapper.DeleteDrawBrush(ref hbrush);
        }

        #endregion


        #region Method
        /// <summary>
		/// グラフ描画
		/// </summary>
		/// <param name="hdcGraph">描画対象ビットマップのデバイスコンテキストハンドル</param>
		public override void DrawImage(nint hdcGraph)
		{
			if (points != null)
			{
				// PEN,BRUSHを描画対象ビットマップへ適用
				System.IntPtr oldPen = PInvoke.SelectObject(hdcGraph, this.hpen);
				System.IntPtr oldBrush = PInvoke.SelectObject(hdcGraph, this.hbrush);

                // Drawing points 0–1 and 2–3 as two separate segments avoids the joining line that
                // a single four-point polyline would draw from point 1 to point 2.
                if (this.shape == OsaMarkerShape.Cross)
				{
					// クロスマーカは2本の線分に分割して描画
					PInvoke.POINT[] pts = new PInvoke.POINT[2];
					pts[0] = points[0];
					pts[1] = points[1];
					PInvoke.Polyline(hdcGraph, pts, 2);

					pts[0] = points[2];
					pts[1] = points[3];
					PInvoke.Polyline(hdcGraph, pts, 2);
				}
				else
				{
					// The outline is one connected line through the first pointCnt buffer entries.
					PInvoke.Polyline(hdcGraph, points, pointCnt);
				}

				// 他のオブジェクトに影響を与えないように、
				// 描画対象ビットマップから、PEN,BRUSHを解除
				PInvoke.SelectObject(hdcGraph, oldPen);
				// Restoring the previous pen and brush keeps this marker's colour from carrying
				// over to later drawing on the same device context.
				PInvoke.SelectObject(hdcGraph, oldBrush);

			}

			base.DrawImage(hdcGraph);
		}

        /// <summary>
		/// 座標データを設定
		/// </summary>
		/// <param name="mkrPoint">座標データ</param>
		public void SetPointData(Point mkrPoint, OsaMarkerShape mkrShape)
		{
			int mX = mkrPoint.X;			// 引数のポイントを分解して、必要な情報のみ、ローカルの変数に保持する。
			int mY = mkrPoint.Y;
			shape = mkrShape;

			// Square uses a fifth point, so its last point can connect back toward the start.
			if (shape != OsaMarkerShape.Square)
			{
				pointCnt = 4;
			}
			else
			{
				pointCnt = 5;
			}
			for (int i = 0; i < pointCnt; i++)
			{
				// Only the first pointCnt slots are rewritten. A fifth slot left over from an
				// earlier Square stays in the buffer but is not drawn.
				points[i].X = mX + shapeXTable[(int)shape, i];
				points[i].Y = mY + shapeYTable[(int)shape, i];
			}
		}
        #endregion
    }
}
