/*
 * Draws one filled bar per code, showing either its power or its error, with bar width inversely
 * proportional to the code's spread factor, signal and noise bars in different colours, and an
 * optional marker bar. SetDatas stores a DomainGraphInfo, clamps the marker index, lays the bars
 * out as rectangles in CreateGraphData and requests a redraw. DrawImage paints those rectangles
 * with pens and brushes made in the constructor and freed in Dispose. Changing a Y scale limit
 * re-runs InitialSet, which resizes the control, reconfigures the base graph and clears the data.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Microsoft.Win32;

using GraphLibrary;



namespace AppLibBase
{
	public class DomainGraph : ScaleGraph2D
	{
		private const int TRANSPARENT = 2; // 背景モード：透過

		/// <summary>
		/// The plot is SfMax*BarWidthMin pixels wide, and a code with spread factor SF gets
		/// SfMax*BarWidthMin/SF of it. With 16 and 48, an SF of 16 gives 48 px and an SF of 4 gives
		/// 192 px.
		/// </summary>
		public int SfMax = 16;
		public int BarWidthMin = 48; // 最小コードナンバ１本あたりの最小幅

		private double m_GraphYScaleMin;
		private double m_GraphYScaleMax;

		bool m_ActiveDisp;

		public Color ColorSignal = Color.Yellow;
		public Color ColorNoise = Color.SkyBlue;
		public Color ColorMarker = Color.Red;

		private double m_Threshold;

		public double GraphYScaleMin
		{
			get
			{
				return m_GraphYScaleMin;
			}
			set
			{
				m_GraphYScaleMin = value;
				// InitialSet ends in ClearGraph, so changing a scale limit discards the shown
				// data, and SetDatas has to be called again afterwards.
				InitialSet(m_GraphYScaleMax, value);
			}
		}

		public double GraphYScaleMax
		{
			get
			{
				return m_GraphYScaleMax;
			}
			set
			{
				m_GraphYScaleMax = value;
				InitialSet(value, m_GraphYScaleMin);
			}
		}

		public bool ActiveDisp
		{
			get
			{
				return m_ActiveDisp;
			}
			set
			{
				m_ActiveDisp = value;
				DisplayActive();
				DisplayGraph();
			}
		}

		public double Threshold
		{
			get
			{
				return this.m_Threshold;
			}
			set
			{
				this.m_Threshold = value;
				DisplayGraph();
			}
		}


		#region マーカ表示

		private int				m_lMarkerIndex = 0; // 0 ～ ？ マーカーの位置
		public bool MarkerEnabled
		{
			set 
			{
				m_bMarkerEnabled = value;
				DisplayGraph();
			}
			get
			{
				return m_bMarkerEnabled;
			}
		}
		private bool			m_bMarkerEnabled = false;


		/// <summary>
		/// The setter does no range check. SetDatas clamps the value, and DrawImage skips the
		/// marker when it lies outside 0 to m_CodeTotalNum-1.
		/// </summary>
		public int MarkerIndex
		{
			set
			{
				m_lMarkerIndex = value;
				DisplayGraph();
			}
			get
			{
				return m_lMarkerIndex;
			}
		}

		public double MaxMarkerIndex // インデクスの最大値
		{
			get
			{
				return m_GraphInfo.m_CodeNumber.Length;
			}
		}

		public double MarkerPower // マーカーの位置のコードPower
		{
			get
			{
				return m_GraphInfo.m_CodeDomainPwr[MarkerIndex];
			}
		}

		public double MarkerError // マーカーの位置のコードError
		{
			get
			{
				return m_GraphInfo.m_CodeDomainErr[MarkerIndex];
			}
		}

		#endregion

		DomainGraphInfo	m_GraphInfo;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// These GDI handles are made once in the constructor from the colour fields' values at
		/// that time, so assigning ColorSignal, ColorNoise or ColorMarker later does not change
		/// them.
		/// </summary>
		IntPtr m_PenSignal;
		IntPtr m_PenNoise;
		IntPtr m_PenMarker;

		IntPtr m_BrushSignal;
		IntPtr m_BrushNoise;
		IntPtr m_BrushMarker;

		/// <summary>
		/// Fixed pool of 512 bar rectangles that CreateGraphData overwrites, so m_CodeTotalNum must
		/// stay at or below 512.
		/// </summary>
		Rectangle[]	m_GraphData;

		public DomainGraph()
		{
			this.m_Threshold = -40.0;
			m_GraphYScaleMin = -80.0;
			m_GraphYScaleMax = 0.0;

			Font fnt = new System.Drawing.Font("Arial", 16);
			this.SetFont(fnt);

			InitializeComponent();

			m_GraphData = new Rectangle[512];

			for(int i=0; i<512; i++)
				m_GraphData[i] = new Rectangle();

			// ペン
			m_PenSignal	= Win32ApiWrapper.CreateDrawPen(ColorSignal, 1, (uint)GraphInvoke.PS_SOLID);			
			m_PenNoise	= Win32ApiWrapper.CreateDrawPen(ColorNoise, 1, (uint)GraphInvoke.PS_SOLID);			
			m_PenMarker	= Win32ApiWrapper.CreateDrawPen(ColorMarker, 1, (uint)GraphInvoke.PS_SOLID);			
			
			// ブラシ
			m_BrushSignal	= Win32ApiWrapper.CreateDrawBrush(ColorSignal);
			m_BrushNoise	= Win32ApiWrapper.CreateDrawBrush(ColorNoise);
			m_BrushMarker	= Win32ApiWrapper.CreateDrawBrush(ColorMarker);

			// オフセットを設定
			XOffset = 1;
			// CreateGraphData starts the first bar at x = XOffset and stops each bar YOffset
			// pixels above the bottom of the graph box.
			YOffset = 2;

			// 目盛りの色の設定
			ScaleColor = Color.DarkGray;

			// 初期設定を行う
			InitialSet(m_GraphYScaleMax, m_GraphYScaleMin);
		}

		/// <summary>
		/// On the finalizer path Dispose(false) still deletes the GDI handles, because they are
		/// unmanaged.
		/// </summary>
		~DomainGraph()
		{
			this.Dispose( false );
		}


		/// <summary>
		/// Control から継承する。Formの終了時に、Formにチェックさせるために必要
		/// </summary>
		public override void Terminate()
		{
			this.Dispose( true );
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Dispose() メソッドは使用されたリソースをクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// GDI objects are deleted whether or not disposing is true, and each handle is zeroed
			// afterwards so a second Dispose skips it.
			base.Dispose( disposing );

			// Pen
			if(m_PenSignal != IntPtr.Zero)
				PInvoke.DeleteObject(m_PenSignal);
			m_PenSignal = IntPtr.Zero;

			if(m_PenNoise != IntPtr.Zero)
				PInvoke.DeleteObject(m_PenNoise);
			m_PenNoise = IntPtr.Zero;

			if(m_PenMarker != IntPtr.Zero)
				PInvoke.DeleteObject(m_PenMarker);
			m_PenMarker = IntPtr.Zero;
			
			// Brush
			if(m_BrushSignal != IntPtr.Zero)
				PInvoke.DeleteObject(m_BrushSignal);
			m_BrushSignal = IntPtr.Zero;

			if(m_BrushNoise != IntPtr.Zero)
				PInvoke.DeleteObject(m_BrushNoise);
			m_BrushNoise = IntPtr.Zero;

			if(m_BrushMarker != IntPtr.Zero)
				PInvoke.DeleteObject(m_BrushMarker);
			m_BrushMarker = IntPtr.Zero;
		}


		// 初期設定を行なう
		public void InitialSet()
		{
			// 目盛りの間隔を設定
			SetYAutoScale((int)((m_GraphYScaleMax-m_GraphYScaleMin)/10), "", 0, true);
			// The Y call above passes (max-min)/10 truncated to an int, so 0 and -80 give 8 and a
			// range under 10 gives 0; the X axis gets SfMax.
			SetXAutoScale(SfMax, "", 0, false);

			ClearGraph();
		}

		public void InitialSet(double yMax, double yMin)
		{
			// Fixes the control at a width of SfMax*BarWidthMin+1+OFFSET_SCALE, which is
			// 16*48+1+24 = 793 with the defaults, and a height of 210.
			const int OFFSET_SCALE = 24;

			// コントロールのサイズを縛る
			Size = new Size(SfMax*BarWidthMin+1+OFFSET_SCALE, 210);

			// グラフ生成クラス初期化
			SetGraphDatas(SfMax, WriteType.REWRITE, yMax, yMin, SfMax, 0);
			InitialSet();
		}

		
		#region Component Designer generated code
		/// <summary>
		/// デザイナーサポートに必要なメソッドです。このメソッドの内容を
		/// コード エディターで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{	
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// ScalePictureBox
			// 
			this.ScalePictureBox.Location = new System.Drawing.Point(302, 17);
			this.ScalePictureBox.Name = "ScalePictureBox";
			this.ScalePictureBox.TabIndex = 0;
			this.ScalePictureBox.TabStop = false;
			// 
			// ScaleXPictureBox
			// 
			this.ScaleXPictureBox.Location = new System.Drawing.Point(157, 17);
			this.ScaleXPictureBox.Name = "ScaleXPictureBox";
			this.ScaleXPictureBox.TabIndex = 0;
			this.ScaleXPictureBox.TabStop = false;
			// 
			// GraphPictureBox
			// 
			this.GraphPictureBox.Location = new System.Drawing.Point(17, 17);
			this.GraphPictureBox.Name = "GraphPictureBox";
			this.GraphPictureBox.TabIndex = 0;
			this.GraphPictureBox.TabStop = false;
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}
		#endregion

		public void SetDatas(DomainGraphInfo GraphInfo, GRAPH_KIND GraphKind)
		{
			m_GraphInfo = GraphInfo;

			// 有効インデックスチェック
			if( MarkerIndex < 0 ) MarkerIndex = 0;
			// Each assignment goes through the MarkerIndex setter, which redraws before the
			// rectangles below are rebuilt. With m_CodeTotalNum 0 the index ends at -1, which
			// DrawImage skips but MarkerPower and MarkerError do not.
			if( MarkerIndex > (m_GraphInfo.m_CodeTotalNum-1) ) MarkerIndex = (int)m_GraphInfo.m_CodeTotalNum-1;

			CreateGraphData(GraphKind);

			DisplayGraph();
		}
		public void SetDatas(DomainGraphInfo GraphInfo)
		{
			SetDatas(GraphInfo, GRAPH_KIND.POWER);
		}


		public void ClearGraph()
		{
			m_GraphInfo = new DomainGraphInfo();

			SetDatas(m_GraphInfo);
		}


		/// <summary>
		/// Lays the bars out left to right, each starting where the previous one ended. If any
		/// checked array is null it does nothing and the previous rectangles stay.
		/// </summary>
		protected virtual void CreateGraphData(GRAPH_KIND GraphKind)
		{
			if(m_GraphInfo.m_CodeDomainPwr != null && m_GraphInfo.m_SpreadFactor != null
				&& m_GraphInfo.m_CodeNumber != null && m_GraphInfo.m_SpreadFactor != null)
			{
				int i;

				int width = XOffset;
				double lSF = 0;
				for(i=0; i<m_GraphInfo.m_CodeTotalNum; i++)
				{
					if(GraphKind == GRAPH_KIND.POWER)
					{
						// Y値決定(Graphでは逆になる)
						m_GraphData[i].Y = DataConvertY(m_GraphInfo.m_CodeDomainPwr[i]);
					}
					else
					{
						// Y値決定(Graphでは逆になる)
						m_GraphData[i].Y = DataConvertY(m_GraphInfo.m_CodeDomainErr[i]);
					}
					// Width is SfMax*BarWidthMin/lSF truncated to an int, so spread factors 4, 8,
					// 8 with the defaults give 192, 96, 96.
					lSF = m_GraphInfo.m_SpreadFactor[i];
					// X値決定
					m_GraphData[i].X = width;;

					// 幅決定
					m_GraphData[i].Width = (int)((double)SfMax*BarWidthMin/lSF);
					
					// DataConvertY gives the top edge in pixels, so the height runs down to
					// YOffset above the box bottom. A value at or below that line becomes a
					// 1-pixel bar just above it.
					m_GraphData[i].Height = GraphPictureBox.Height - m_GraphData[i].Y - YOffset;
					if(m_GraphData[i].Height <= 0)
					{
						m_GraphData[i].Y = GraphPictureBox.Height -1 - YOffset;
						m_GraphData[i].Height = 1;
					}

					// The first bar moves one pixel right and loses one pixel, and the last bar
					// also loses one. With widths 192, 96, 96 the bars start at 2, 193 and 289
					// with widths 191, 96 and 95.
					if(i == 0) 
					{
						width++;
						m_GraphData[i].X = width;
						m_GraphData[i].Width -= 1;
					}

					if(i == m_GraphInfo.m_CodeTotalNum - 1)
						m_GraphData[i].Width -= 1;

					width += m_GraphData[i].Width;
				}
			}
		}


		/// <summary>
		/// Paints the frame first, then every bar, then the marker over its own bar. Finally it
		/// puts back HdcGraph's original pen, brush and background mode.
		/// </summary>
		protected override void DrawImage()
		{
			if(m_GraphInfo != null)
			{
				IntPtr OldPen;
				IntPtr OldBrush;

				Rectangle rect;

				// 背景処理
				int iBkMode = PInvoke.SetBkMode(HdcGraph, TRANSPARENT);

				// 線でグラフの周りを囲む
				DisplayActive();

				// 初期GDIを保管
				OldPen = PInvoke.SelectObject(HdcGraph, m_PenSignal);
				OldBrush = PInvoke.SelectObject(HdcGraph, m_BrushSignal);
				
				for(int i = 0; i < m_GraphInfo.m_CodeTotalNum; i++)
				{
					// An m_SignalJudge value of 1 selects the signal colours; any other value is
					// drawn as noise.
					if(m_GraphInfo.m_SignalJudge[i] == 1) // 信号
					{
						PInvoke.SelectObject(HdcGraph, m_PenSignal);
						PInvoke.SelectObject(HdcGraph, m_BrushSignal);
					}
					else
					{
						PInvoke.SelectObject(HdcGraph, m_PenNoise);
						PInvoke.SelectObject(HdcGraph, m_BrushNoise);
					}
					rect =	m_GraphData[i];
					PInvoke.Rectangle(HdcGraph, rect.Left, rect.Top, rect.Right, rect.Bottom);
				}

				if(MarkerEnabled && MarkerIndex>=0 && MarkerIndex < m_GraphInfo.m_CodeTotalNum)
				{
					// マーカ表示
					PInvoke.SelectObject(HdcGraph, m_PenMarker);
					PInvoke.SelectObject(HdcGraph, m_BrushMarker);
					rect =	m_GraphData[MarkerIndex];
					PInvoke.Rectangle(HdcGraph, rect.Left, rect.Top, rect.Right, rect.Bottom);
				}

				// GDIを戻す
				PInvoke.SelectObject(HdcGraph, OldPen);
				// Restoring the original objects leaves the graph's own pens and brushes
				// unselected, which GDI needs before Dispose deletes them.
				PInvoke.SelectObject(HdcGraph, OldBrush);

				PInvoke.SetBkMode(HdcGraph, iBkMode);
			}
		}


		/// <summary>
		/// Draws a 2-pixel frame round GraphRectangle only when ActiveDisp is set, creating and
		/// deleting its pen on each call; otherwise it only sets and restores the background mode.
		/// </summary>
		public void DisplayActive()
		{
			IntPtr PenCyan;
			IntPtr OldPen;

			// 背景処理
			int iBkMode = PInvoke.SetBkMode(HdcGraph, TRANSPARENT);

			// 線でグラフの周りを囲む
			if(m_ActiveDisp)
			{
				PenCyan = Win32ApiWrapper.CreateDrawPen(Color.YellowGreen, 2, (uint)GraphInvoke.PS_SOLID); 
				OldPen = PInvoke.SelectObject(HdcGraph, PenCyan);
				
				PInvoke.POINT[] points = new PInvoke.POINT[5];

				points[0].X = GraphRectangle.Left;
				points[0].Y = GraphRectangle.Bottom-1;
				points[1].X = GraphRectangle.Right-1;
				points[1].Y = GraphRectangle.Bottom-1;
				points[2].X = GraphRectangle.Right-1;
				points[2].Y = GraphRectangle.Top;
				points[3].X = GraphRectangle.Left+1;
				points[3].Y = GraphRectangle.Top+1;
				points[4].X = GraphRectangle.Left+1;
				points[4].Y = GraphRectangle.Bottom-1;

				PInvoke.Polyline(HdcGraph, points, 5);

				// Pen戻し
				PInvoke.SelectObject(HdcGraph, OldPen);	
				Win32ApiWrapper.DeleteDrawPen(ref PenCyan);	
			}

			PInvoke.SetBkMode(HdcGraph, iBkMode);
		}


	}
}
