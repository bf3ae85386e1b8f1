/*
 * Draws a polyline with a GDI pen that this object creates and deletes. Changing the colour, width
 * or style rebuilds the pen immediately, and SetPointData stores a converted copy of the caller's
 * points. DrawImage selects the pen into the target device context, draws, restores the previous
 * pen and then calls the base drawing. Dispose, Terminate and the finalizer all delete the pen.
 */
using System;
using System.Drawing;

namespace GraphLibrary
{
	public class LineObject : GraphObjectBase
	{
        
        #region Variable
        /// <summary>
        /// This GDI handle is deleted by Dispose and replaced by RecreateDrawPen, so it is owned by
        /// this object.
        /// </summary>
        private nint hpen;                      // LINEのpen

		private System.Drawing.Color penColor = System.Drawing.Color.FromArgb(255, 255, 255);			                        // LINEのpen色
		private Int32 penSize = 1;					                // LINEのpenの太さ
		private UInt32 penStyle;				                    // LINEのpenのスタイル
		/// <summary>
		/// Stays null until SetPointData is called, and DrawImage skips the line while it is null.
		/// </summary>
		private PInvoke.POINT[] points;
        #endregion


        #region Property
        /// <summary>
        /// LINEのPEN
        /// </summary>
        public nint LinePen 
		{
			get { return hpen; }
			set { hpen = value; }
		}

		/// <summary>
		/// UI色設定
		/// </summary>
		public System.Drawing.Color PenColor
		{
			get 
			{
				return penColor;
			}
			set
			{
				penColor = value;
				// Each setter deletes and recreates the pen, so changing colour, width and style
				// in turn creates three pens.
				RecreateDrawPen();
			}
		}

		/// <summary>
		/// 線太さ設定
		/// </summary>
		public Int32 PenSize
		{
			get 
			{
				return penSize; 
			}
			set
			{
				penSize = value;
				RecreateDrawPen();
			}
		}

		/// <summary>
		/// 線ﾊﾟﾀｰﾝ設定
		/// </summary>
		public UInt32 PenStyle
		{
			get 
			{
				return penStyle;
			}
			set
			{
				penStyle = value;
				RecreateDrawPen();
			}
		}
        #endregion


        #region Constractor・Destructor
        /// <summary>Object of a graph not bound to a view parameter.</summary>
        public LineObject(LineGraphThread graphthread) : this(graphthread, null, 0)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="graphthread">グラフ親クラス</param>
        public LineObject(LineGraphThread graphthread, AppMainPlatform.ParamBaseView param, long val)
            : base(graphthread, param, val)
		{
            hpen = 0;

            // The first pen uses the field defaults: white, width 1 and style 0.
            hpen = Win32ApiWrapper.CreateDrawPen(
                    this.penColor,
                    this.penSize,
                    this.penStyle);
		}

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~LineObject()
        {
            Dispose();
        }

        public virtual void Terminate()
        {
            Dispose();
        }


        public override void Dispose()
        {
            if (hpen != IntPtr.Zero)
            {
                PInvoke.DeleteObject(hpen);
                // Zeroing the handle makes a later Dispose, such as one from the finalizer after
                // Terminate, skip DeleteObject.
                hpen = IntPtr.Zero;
            }
            base.Dispose();
        }
        #endregion


        #region Method
        /// <summary>
		/// グラフ描画
		/// </summary>
		/// <param name="hdcGraph">描画対象ビットマップのデバイスコンテキストハンドル</param>
		public override void DrawImage(nint hdcGraph)
		{
			// Without point data only the base drawing runs.
			if (points != null)
			{
				// PENを描画対象ビットマップへ適用
				System.IntPtr oldPen = PInvoke.SelectObject(hdcGraph, this.hpen);

				PInvoke.Polyline(hdcGraph, points, points.Length);

                // Reselecting the previous pen leaves the device context as it was for the other
                // objects drawn into it.
                PInvoke.SelectObject(hdcGraph, oldPen);
			}

			base.DrawImage(hdcGraph);
		}

		/// <summary>
		/// 座標データを設定
		/// </summary>
		/// <param name="linePoints"></param>
		public void SetPointData(Point[] linePoints)
		{
			SetPointData(linePoints, linePoints.Length);
		}

		public void SetPointData(Point[] linePoints, int length)
		{
			// Only the first length entries are copied, so a caller can pass a larger buffer. A
			// length greater than linePoints.Length throws IndexOutOfRangeException.
			PInvoke.POINT[] pts = new PInvoke.POINT[length];

			for (int i = 0; i < length; i++)
			{
				pts[i].X = linePoints[i].X;
				pts[i].Y = linePoints[i].Y;
			}

			// The whole array is replaced with a new copy, so the caller may reuse its Point array
			// after this call.
			points = pts;
		}

        protected void RecreateDrawPen()
        {
            if (hpen != IntPtr.Zero)
            {
                PInvoke.DeleteObject(hpen);
            }

            hpen = Win32ApiWrapper.CreateDrawPen(
                    this.penColor,
                    this.penSize,
                    this.penStyle);
        }
        #endregion
    }
}
