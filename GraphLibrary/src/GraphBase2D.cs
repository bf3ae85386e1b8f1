/*
 * Adds a linear mapping from data values to pixel coordinates on top of the buffered graph area.
 * SetGraphDatas stores the point count, write mode and axis ranges, then OnPropertyChanged runs
 * ChangeFactor, which works out a slope and a zero offset per axis from GraphRectangle and the
 * pixel margins. DataConvertX and DataConvertY apply pixel = zero + slope * value and round to an
 * int. ChangeFactor reads GraphRectangle, so ranges should be set after the image buffer has been
 * created, otherwise the slopes are computed from a zero-sized rectangle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GraphLibrary
{
	/// <summary>
	/// GraphBase2D の概要の説明です。
	/// </summary>
	public class GraphBase2D : GraphArea
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// LineGraph sizes its per-wave point buffers from this, at (PointCount - 1) * 2 + 1
		/// entries.
		/// </summary>
		public int PointCount = 10001;//1データ点あたりの
		/// <summary>
		/// Pixel margins: XOffset on the left, XRightOffset on the right, YOffset at the bottom,
		/// YTopOffset at the top.
		/// </summary>
		public int XOffset = 0;
		public int YOffset = 0;
		public int XRightOffset = 0;
		public int YTopOffset = 0;
		public double Xmax = 10001;
		public double Xmin = 0;
		public double Ymax = 100;
		public double Ymin = 0;

		/// <summary>
		/// Filled in by ChangeFactor; the defaults apply until SetGraphDatas is called.
		/// </summary>
		public double XSlope = 1;
		public double YSlope = 1;
		public double XZero = 0;
		public double YZero = 0;

		public GraphBase2D()
		{
			// この呼び出しは、Windows フォーム デザイナで必要です。
			InitializeComponent();
		}
		~GraphBase2D()
		{
			// 物理クラスの IDisposable.Dispose() を呼び出す
			Dispose( false );
		}

		public override void Terminate()
		{
			Dispose( true );
		}


		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード 
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
		
		public void SetGraphDatas( int PointCount, WriteType OverWriteType, double ymax, double ymin, double xmax, double xmin )
		{
			this.PointCount = PointCount;
			this.OverWriteType = OverWriteType;

			this.Ymax = ymax;
			this.Ymin = ymin;
			this.Xmax = xmax;
			this.Xmin = xmin;
			this.OnPropertyChanged();
		}
		protected virtual void OnPropertyChanged()
		{
			ChangeFactor();
		}
		protected virtual void ChangeFactor()
        {
			// Example: Width 400, no margins, Xmin 0, Xmax 100 gives XSlope 4, and X = 25 maps to
			// Left + 100. Equal Xmax and Xmin divide by zero and give Infinity or NaN, not an
			// exception.
			XSlope = (GraphRectangle.Width - XOffset - XRightOffset) / (Xmax - Xmin);
			XZero  = (((double)GraphRectangle.Left) + XOffset) - (Xmin * XSlope);
			// The slope is negative because screen Y grows downward. Example: Height 200, no
			// margins, Ymin 0, Ymax 100 gives YSlope -2 and YZero 200, so Ymax maps to row 0 and
			// Ymin to row 200.
			YSlope = -(GraphRectangle.Height - YOffset - YTopOffset) / (Ymax-Ymin);
			YZero  = (GraphRectangle.Height - YOffset) - (Ymin * YSlope);
		}

		public System.Drawing.Point DataConvert( double Xdata, double Ydata)
		{
			System.Drawing.Point point = new System.Drawing.Point();
			point.X = DataConvertX( Xdata );
			point.Y = DataConvertY( Ydata );
			return point;
        }
		public virtual int DataConvertX( double Xdata )
		{
			int x;
			// Rounds half away from zero; the branch is chosen by the sign of the data value, not
			// of the pixel. Example: a positive value whose pixel lands on 12.5 gives Floor(13.0)
			// = 13.
			if(Xdata > 0 ) x = (int)Math.Floor(XZero + XSlope * Xdata + 0.5);
			else x = (int)Math.Ceiling(XZero + XSlope * Xdata - 0.5);

			return x;
		}

		public int DataConvertY( double Ydata )
		{
			int y;
			// The extra 0.0001 pushes values just under a half upward. Example: 99.4999 + 0.0001 +
			// 0.5 = 100.0, which floors to 100.
			if(Ydata > 0 ) y = (int)Math.Floor(YZero + YSlope * Ydata + 0.0001 + 0.5);
			else y = (int)Math.Ceiling(YZero + YSlope * Ydata + 0.0001 - 0.5);

			return y;
		}
	}
}
