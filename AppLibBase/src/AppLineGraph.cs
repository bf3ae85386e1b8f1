using System;
using System.ComponentModel;
using System.Drawing;

namespace AppLibBase
{
	/// <summary>
	/// Script of AppLine graph class.
	/// </summary>
	public class AppLineGraph : ScaleGraph2D
	{
		/// <summary>
		/// Wave Information
		/// </summary>
		private AppLineWaveInfo[]	m_WaveInfo;

		private int[]				m_ContPointCnt;
		
		/// <summary>
		/// Degree of Marker
		/// </summary>
		protected int		_Marker;

		/// <summary>
		/// Visible of Marker
		/// </summary>
		protected bool		_bMarker;

		/// <summary>
		/// graph x-position
		/// </summary>
		protected int		_offsetX;

		/// <summary>
		/// graph x-length
		/// </summary>
		protected int		_lengthX;

		/// <summary>
		/// Whether displaying active state of graph
		/// </summary>
		public bool ActiveDisp
		{
			get{ return m_bActiveDisp; }
			set{ m_bActiveDisp = value;}
		}

		/// <summary>
		/// Whether to draw a marker line
		/// </summary>
		public bool	MarkerMark
		{
			get{return _bMarkerMark;}
			set{_bMarkerMark = value;}
		}

		/// <summary>
		/// Maximum number of waveforms
		/// </summary>
		public int WaveMaxCnt
		{
			get{ return m_WaveMaxCnt; }
			set
			{
				m_WaveMaxCnt	= value;
				// Replacing the count reallocates both arrays, so any wave colors, data and saved
				// counts set before this are lost.
				m_WaveInfo		= new AppLineWaveInfo[ m_WaveMaxCnt ];
				m_ContPointCnt	= new int[ m_WaveMaxCnt ];
				for( int i = 0; i < m_WaveMaxCnt; i++ )
				{
					// Each wave is sized from the current PointCount, so PointCount has to be set
					// before this property.
					m_WaveInfo[ i ]	= new AppLineWaveInfo( PointCount );
				}
			}
		}

		/// <summary>
		/// Bar fill color
		/// </summary>
		public Color BarFillColor
		{
			get{ return m_BarFillColor; }
			set{ m_BarFillColor = value; }
		}

		/// <summary>
		/// Bar space percent
		/// </summary>
		public int BarSpacePercent
		{
			get{ return m_BarSpacePercent; }
			set{ m_BarSpacePercent = value; }
		}

		private System.ComponentModel.Container components = null;
		private int					m_WaveMaxCnt		= 1;
		private Color				m_BarFillColor		= Color.Empty;
		private int					m_BarSpacePercent	= -1;
		private int					m_BarWidth			= 1;
		protected bool				m_bSetDatas			= false;

		/// <summary>
		/// Whether displaying active state of graph
		/// </summary>
		private bool				m_bActiveDisp		= false;

		/// <summary>
		/// Whether to draw a marker line
		/// </summary>
		protected bool				_bMarkerMark		= true;


		/// <summary>
		/// Constructor
		/// </summary>
		public AppLineGraph()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();
			initialize();
		}

		/// <summary>
		/// Destructor
		/// </summary>
		~AppLineGraph()
		{
			Dispose( false );
		}

		/// <summary>
		/// Releases the resources needed after use
		/// </summary>
		public override void Terminate()
		{
			Dispose(true);
		}

		/// <summary>
		/// Release the resources used
		/// </summary>
		/// <param name="disposing">Flag whether to release managed resources (true: release, false: non-release) </ param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Component Designer generated code
		/// <summary>
		/// Component Designer Support - Do not modify with the code editor
		/// Do not change the contents of this method with your code editor
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		/// <summary>
		/// Internal parameter initialization
		/// </summary>
		protected override void initialize()
		{
			base.initialize();
			MarkerMark = false;
			// MarkerMark was just set to false, so this offset is never applied from here; set it
			// again if the marker pointer is turned on later.
			if( MarkerMark )
				YTopOffset = 10;
		}

		/// <summary>
		/// Wave Information
		/// </summary>
		/// <returns>Wave Information</returns>
		public AppLineWaveInfo[] GetWaveInfo()
		{
			return( m_WaveInfo );
		}

		/// <summary>
		/// Setting wave information
		/// </summary>
		/// <param name="wave">Wave information</param>
		public void SetWaveInfo( AppLineWaveInfo[] wave )
		{
			m_WaveInfo = wave;
		}

		/// <summary>
		/// Set the waveform data to be drawn
		/// </summary>
		/// <param name="No">Wave Index</param>
		/// <param name="start">Graph start point</param>
		/// <param name="stop">Graph shutdown point</param>
		/// <param name="Ydata">Graph data</param>
		/// <param name="Xdata">X array for graph data</param>
		public void SetDatas( int No, int start, int stop, double[] Ydata, double[] Xdata )
		{
			// An index at or above WaveMaxCnt is ignored quietly, but a negative index is not
			// checked.
			if( No >= this.WaveMaxCnt )
				return;

			m_WaveInfo[ No ].StartPoint		= start;
			m_WaveInfo[ No ].StopPoint		= stop;

			//Move display range during transition -> Delete previous data.
			if( 0 == start )
			{
				m_ContPointCnt[ No ]	= m_WaveInfo[ No ].GraphDataCount;
				m_WaveInfo[ No ].GraphDataCount = 0;
			}

			m_WaveInfo[ No ].SetXDatas( Xdata );
			m_WaveInfo[ No ].SetYDatas( Ydata );
			// The new data is converted and drawn at once; callers get a redraw for every wave
			// they set.
			this.CreateGraphData( No );
			this.DisplayGraph();

		}

		/// <summary>
		/// Set area size
		/// </summary>
		protected override void SetGraphArea()
		{
			base.SetGraphArea();
		}

		/// <summary>
		/// Waveform drawing
		/// </summary>
		protected override void DrawImage()
		{
			// Transparent background
			int		nBkMode	= GraphInvoke.SetBkMode( HdcGraph, 2 );
			// Graph waveform
			DrawWaveImageMemory();
			// Show default items
			base.DrawImage();

			// Reset BkMode
			GraphInvoke.SetBkMode( HdcGraph, nBkMode );
		}


		/// <summary>
		/// Attribute change processing
		/// </summary>
		protected override void OnPropertyChanged()
		{
			base.OnPropertyChanged ();

			// A property change restarts every wave from point zero, so the rectangles are rebuilt
			// under the new scale.
			for( int i = 0; i < this.WaveMaxCnt; i++ )
			{
				if( this.m_WaveInfo != null && this.m_WaveInfo[ i ] != null )
				{
					this.m_WaveInfo[ i ].StartPoint			= 0;
					this.m_WaveInfo[ i ].GraphDataCount		= 0;
					this.CreateGraphData( i );
				}
			}
		}

		/// <summary>
		/// Create graph data
		/// </summary>
		/// <param name="No">Wave Index</param>
		protected void CreateGraphData( int No )
		{
			if( this.m_WaveInfo != null && this.m_WaveInfo[ No ] != null ) 
			{
				int	i;

				int				start		= this.m_WaveInfo[ No ].StartPoint;
				int				stop		= this.m_WaveInfo[ No ].StopPoint;
				double[]		Xdata		= this.m_WaveInfo[ No ].GetXDatas();
				double[]		Ydata		= this.m_WaveInfo[ No ].GetYDatas();
				// The rectangle array is sized from the X data, so stop must not exceed
				// Xdata.Length, or the loop below throws.
				GraphInvoke.RECT[]	 datas	= new GraphInvoke.RECT[ Xdata.Length ];
				
				// The bar width depends on the graph width and the point count; it is computed
				// once here for DataConvertToRect.
				this.m_BarWidth		= getBarWidth( Xdata.Length );

				// Only indices from start up to stop are filled; the slots outside that range stay
				// zero.
				for( i = start; i < stop; i++ )
				{
					datas[ i ]			= DataConvertToRect( Xdata, Ydata, i, stop );
						
					this.m_WaveInfo[ No ].GraphDataCount++;
				}
				this.m_WaveInfo[ No ].SetGraphData( datas );
			}
		}

		/// <summary>
		/// Data conversion for markers
		/// </summary>
		/// <param name="xdata">Graph data (X)</param>
		/// <param name="ydata">Graph data (Y)</param>
		/// <param name="iCnt">Counter</param>
		/// <param name="xMax">xData length</param>
		/// <returns>RECT structure of graph data</returns>
		public GraphInvoke.RECT DataConvertToRectForMarker( double[] xdata, double[] ydata, int iCnt, int xMax )
		{
			// The shared bar width is refreshed first because DataConvertToRect reads it, and it
			// may still hold another wave's value.
			this.m_BarWidth		= getBarWidth( xdata.Length );
			GraphInvoke.RECT		 rect	= DataConvertToRect( xdata, ydata, iCnt, xMax );

			return( rect );
		}

		/// <summary>
		/// Data conversion
		/// </summary>
		/// <param name="xdata">Graph data (X)</param>
		/// <param name="ydata">Graph data (Y)</param>
		/// <param name="iCnt">Counter</param>
		/// <param name="xMax">xData length</param>
		/// <returns>RECT structure of graph data</returns>
		public GraphInvoke.RECT DataConvertToRect( double[] xdata, double[] ydata, int iCnt, int xMax )
		{
			Point	pnt	= this.DataConvert( xdata[ iCnt ], ydata[ iCnt ] );
			int		w;

			// With no bar spacing, each rectangle is as wide as the gap to the next point. The
			// last point, and any spacing above zero, use the fixed bar width instead.
			if( (iCnt + 1) < xMax && this.BarSpacePercent <= 0 )
			{
				Point	next_pnt	= this.DataConvert( xdata[ iCnt + 1 ], ydata[ iCnt + 1 ] );
				w	= next_pnt.X - pnt.X;
			}
			else
			{
				w	= this.m_BarWidth;
			}

			int		w2;
			if( iCnt < xMax )
			{
				w2	= pnt.X;
			}
			else
			{
				w2	= pnt.X;
			}
			// Right = left + width; for example, with pnt.X = 40 and w = 6, the rectangle spans 40
			// to 46 down to the graph bottom.
			return( new GraphInvoke.RECT( pnt.X, pnt.Y, w2 + w, this.GraphRectangle.Bottom ) );
		}


		/// <summary>
		/// Wave graphic memory drawing
		/// </summary>
		protected void DrawWaveImageMemory()
		{
			int		i;
			int		j;
			IntPtr		pen;
			IntPtr		pen_old;

			IntPtr		br;
			IntPtr		br_old;

			GraphInvoke.RECT	 draw_data;
			bool	bMarker	= false;

			//Transparent background
			int		nBkMode		= GraphInvoke.SetBkMode( HdcGraph, 4 );

			// The scale lines are drawn before the waves so the waveforms paint over them.
			DrawBarScaleLine();

			// Draw a waveform
			for( j = 0; j < this.WaveMaxCnt; j++ )
			{
				// Waves are skipped until data has been set, but the active border is still drawn
				// for each of them.
				if( (this.m_WaveInfo != null && this.m_WaveInfo[ j ] != null) && m_bSetDatas )
				{
					pen_old				= GraphInvoke.SelectObject( HdcGraph, m_WaveInfo[ j ].HpenWave );

					int		iBarCount	= this.m_WaveInfo[ j ].GraphDataCount;

					if( WriteType.CONTINUOUS == OverWriteType )
					{
						int		scrollCnt	= m_ContPointCnt[ j ];
					}

					GraphInvoke.RECT[]	 graphDatas	= this.m_WaveInfo[ j ].GetGraphDataBar();
					int				start		= this.m_WaveInfo[ j ].StartPoint;
					int				stop		= this.m_WaveInfo[ j ].StopPoint;


					GraphInvoke.RECT	 wRect;

					IntPtr	brFill		= Win32ApiWrapper.CreateDrawBrush( this.BarFillColor );
					IntPtr	brFill_old	= GraphInvoke.SelectObject( HdcGraph, brFill );


					// This counts stop - start; the point arrays below are indexed by i from
					// start, so they are sized to reach stop.
					int		Pnt_Cnt	= 0;
					for( i = start ; i < stop ; i++)
					{
						Pnt_Cnt++;
					}
					GraphInvoke.POINT[]	 lpPoints	= new GraphInvoke.POINT[ start + Pnt_Cnt ];
					double[]		X_Data		= new double[ start + Pnt_Cnt ];
					double[]		Y_Data		= new double[ start + Pnt_Cnt ];


					for( i = start ; i < stop ; i++)
					{
						wRect	= graphDatas[ i ];

						lpPoints[ i ].X	= wRect.Left;
						lpPoints[ i ].Y	= wRect.Top;
						
						// The final point is pinned to the right edge so the line always reaches
						// the end of the plot area.
						if( i == ( stop - 1 ) )
						{
							lpPoints[ i ].X = this.GraphRectangle.Width - XRightOffset - 1;
						}

						if( lpPoints[ i ].X >= ( this.GraphRectangle.Width - XRightOffset ) )
						{
							lpPoints[ i ].X	= this.GraphRectangle.Width - XRightOffset - 1;
						}

						// Points are clamped between the top and bottom margins, so values off the
						// scale are drawn on the border instead of outside it.
						if( lpPoints[ i ].Y <= (this.GraphRectangle.Top + YTopOffset ) )
						{
							lpPoints[ i ].Y	= (this.GraphRectangle.Top + YTopOffset );
						}
						else if( lpPoints[ i ].Y >= ( this.GraphRectangle.Bottom - YOffset ) )
						{
							lpPoints[ i ].Y	= ( this.GraphRectangle.Bottom - YOffset );
						}

						X_Data[ i ]		= lpPoints[ i ].X;
						Y_Data[ i ]		= lpPoints[ i ].Y;					
					}

					if( Pnt_Cnt > 0 )
					{
						GraphInvoke.POINT[]	 lpShown	= new GraphInvoke.POINT[ Pnt_Cnt ];
						Array.Copy( lpPoints, start, lpShown, 0, Pnt_Cnt );
						lpPoints	= lpShown;
						GraphInvoke.Polyline( HdcGraph, lpPoints, Pnt_Cnt );
						// A small box marks the newest point.
						GraphInvoke.Rectangle( HdcGraph, lpPoints[ Pnt_Cnt - 1 ].X,  lpPoints[ Pnt_Cnt - 1 ].Y, lpPoints[ Pnt_Cnt - 1 ].X + 2, lpPoints[ Pnt_Cnt - 1 ].Y + 1 );


						// A line in the background color is drawn over the right border column to
						// cover anything drawn past the plot edge.
						IntPtr				backPen	= Win32ApiWrapper.CreateDrawPen( this.BackColor, 1, 0 );
						IntPtr				oldPen	= GraphInvoke.SelectObject( HdcGraph, backPen );
						GraphInvoke.POINT[]	 lpPoints2	= new GraphInvoke.POINT[ 2 ];
						lpPoints2[ 0 ].X	= (this.GraphRectangle.Right - XRightOffset );
						lpPoints2[ 1 ].X	= (this.GraphRectangle.Right - XRightOffset );
						lpPoints2[ 0 ].Y	= (this.GraphRectangle.Top + YTopOffset );
						lpPoints2[ 1 ].Y	= (this.GraphRectangle.Bottom - YTopOffset );
						GraphInvoke.Polyline( HdcGraph, lpPoints2, 2 );
						GraphInvoke.SelectObject( HdcGraph, oldPen );
						Win32ApiWrapper.DeleteDrawBrush( ref backPen );
					}

					// The marker is drawn only while processing the last wave, so it sits on top
					// of every waveform.
					if( _bMarker && j == WaveMaxCnt - 1 )
					{
						IntPtr				redPen	= Win32ApiWrapper.CreateDrawPen( Color.Red, 1, 0 );
						IntPtr				oldPen	= GraphInvoke.SelectObject( HdcGraph, redPen );
						GraphInvoke.POINT[]	 lpPoints2	= new GraphInvoke.POINT[ 2 ];
						Rectangle			rect	= this.GraphRectangle;

						int	xTmp;
						// The marker is stored in data units; subtracting the X offset turns it
						// into an index in this wave's point arrays.
						xTmp	= _Marker - _offsetX;
						// A marker outside the shown range sets bMarker and hides the marker. The
						// flag is never reset, so later waves in the same pass stay hidden as
						// well.
						if( xTmp >= stop)
						{
							bMarker	= true;
							xTmp	= 0;
						}
						if( xTmp < 0 )
						{
							bMarker = true;
							xTmp	= 0;
						}
						if( !bMarker )
						{
							if( MarkerMark )
							{
								lpPoints2[ 0 ].Y	= rect.Top + 10;
								// The pointer line starts at the data point when that point lies
								// below the fixed top, so it never rises above the curve.
								if( Y_Data[ xTmp ] > lpPoints2[ 0 ].Y )
								{
									lpPoints2[ 0 ].Y	= (int)Y_Data[ xTmp ];
								}
							}
							else
							{
								lpPoints2[ 0 ].Y	= rect.Top + YTopOffset;
							}

							lpPoints2[ 0 ].X	= (int)X_Data[ xTmp ];
							lpPoints2[ 1 ].X	= (int)X_Data[ xTmp ];
							lpPoints2[ 1 ].Y	= rect.Bottom - YTopOffset;;
							GraphInvoke.Polyline( HdcGraph, lpPoints2, 2 );
						
							if( MarkerMark )
							{
								IntPtr				backPen	= Win32ApiWrapper.CreateDrawPen( this.BackColor, 1, 0 );
								IntPtr				oldPen2	= GraphInvoke.SelectObject( HdcGraph, backPen );
								br						= Win32ApiWrapper.CreateDrawBrush( this.BackColor );
								br_old					= GraphInvoke.SelectObject( HdcGraph, br );
								// The top margin strip is cleared in the background color so the
								// pointer triangle has a clean band to sit in.
								GraphInvoke.Rectangle( HdcGraph, rect.Left, rect.Top, rect.Right, rect.Top + YTopOffset );
								GraphInvoke.SelectObject( HdcGraph, br_old );
								GraphInvoke.SelectObject( HdcGraph, oldPen2 );
								Win32ApiWrapper.DeleteDrawBrush( ref br );
								Win32ApiWrapper.DeleteDrawPen( ref backPen );



								br					= Win32ApiWrapper.CreateDrawBrush( Color.Red );
								br_old				= GraphInvoke.SelectObject( HdcGraph, br );
								GraphInvoke.POINT[]	 lpPoints3	= new GraphInvoke.POINT[ 3 ];
	
								// The triangle points downward with its tip at the line's upper
								// end, which is either the data point or the lower fixed top.
								if( Y_Data[ xTmp ] < lpPoints2[ 0 ].Y )
								{
									lpPoints3[ 0 ].X	= (int)X_Data[ xTmp ];
									lpPoints3[ 0 ].Y	= lpPoints2[ 0 ].Y;
									lpPoints3[ 1 ].X	= (int)X_Data[ xTmp ] - 5;
									lpPoints3[ 1 ].Y	= lpPoints2[ 0 ].Y - 5;
									lpPoints3[ 2 ].X	= (int)X_Data[ xTmp ] + 5;
									lpPoints3[ 2 ].Y	= lpPoints2[ 0 ].Y - 5;
								}
								else
								{
									lpPoints3[ 0 ].X	= (int)X_Data[ xTmp ];
									lpPoints3[ 0 ].Y	= (int)Y_Data[ xTmp ];
									lpPoints3[ 1 ].X	= (int)X_Data[ xTmp ] - 5;
									lpPoints3[ 1 ].Y	= (int)Y_Data[ xTmp ] - 5;
									lpPoints3[ 2 ].X	= (int)X_Data[ xTmp ] + 5;
									lpPoints3[ 2 ].Y	= (int)Y_Data[ xTmp ] - 5;
								}

								GraphInvoke.Polygon( HdcGraph, lpPoints3, 3 );
								GraphInvoke.SelectObject( HdcGraph, br_old );
								Win32ApiWrapper.DeleteDrawBrush( ref br );

							}
						}

						GraphInvoke.SelectObject( HdcGraph, oldPen );
						Win32ApiWrapper.DeleteDrawPen( ref redPen );
					}
					
					DrawBarBottomLine();
					
					GraphInvoke.SelectObject( HdcGraph, pen_old );

					// The fill brush created at the start of the wave is deselected and deleted.
					GraphInvoke.SelectObject( HdcGraph, brFill_old );
					Win32ApiWrapper.DeleteDrawBrush( ref brFill );
				}
				else
				{
					DrawBarBottomLine();
				}
			}
			
			//Transparent background
			GraphInvoke.SetBkMode( HdcGraph, nBkMode );

		}


		/// <summary>
		/// Draw a line at the bottom of the bar
		/// </summary>
		private void DrawBarBottomLine()
		{
			if( this.ActiveDisp )
			{
				// The active state is shown as a two-pixel frame around the whole graph rectangle.
				IntPtr				greenPen	= Win32ApiWrapper.CreateDrawPen( Color.YellowGreen, 2, 0 );
				IntPtr				oldPen		= GraphInvoke.SelectObject( HdcGraph, greenPen );
				GraphInvoke.POINT[]	 lpPoints2	= new GraphInvoke.POINT[ 5 ];
				lpPoints2[ 0 ].X	= this.GraphRectangle.Left;
				lpPoints2[ 0 ].Y	= this.GraphRectangle.Bottom - 1;
				lpPoints2[ 1 ].X	= this.GraphRectangle.Right - 1;
				lpPoints2[ 1 ].Y	= this.GraphRectangle.Bottom - 1;
				lpPoints2[ 2 ].X	= this.GraphRectangle.Right - 1;
				lpPoints2[ 2 ].Y	= this.GraphRectangle.Top;
				lpPoints2[ 3 ].X	= this.GraphRectangle.Left + 1;
				lpPoints2[ 3 ].Y	= this.GraphRectangle.Top + 1;
				lpPoints2[ 4 ].X	= this.GraphRectangle.Left + 1;
				lpPoints2[ 4 ].Y	= this.GraphRectangle.Bottom - 1;
				GraphInvoke.Polyline( HdcGraph, lpPoints2, 5 );
				GraphInvoke.SelectObject( HdcGraph, oldPen );
				Win32ApiWrapper.DeleteDrawPen( ref greenPen );
			}
		}
	

		/// <summary>
		/// Draw a scale line on the bar
		/// </summary>
		private void DrawBarScaleLine()
		{
			IntPtr		hPenO	= Win32ApiWrapper.CreateDrawPen( Color.DarkGray, 2, 0 );
			IntPtr		oldpen	= GraphInvoke.SelectObject( HdcGraph, hPenO );
			GraphInvoke.SelectObject( HdcGraph, this.HPenScale );
			// The first and last scale positions are skipped, so no ticks are drawn over the axis
			// ends.
			for( int i = 1; i < XScaleInfo.ScaleCnt - 1; i++ )
			{
				PointInfo[]		points	= XScaleInfo.GetScalePoints();
				// The tick labels are parsed back to numbers with the current culture, so every
				// label must be numeric text.
				double			x_double	= System.Convert.ToDouble( points[ i ].DivString );
				System.Drawing.Point		pnt_tmp	= DataConvert( x_double - _offsetX, 1 );
				GraphInvoke.POINT[]	 lpPoints	= new GraphInvoke.POINT[ 2 ];
				lpPoints[ 0 ].Y	= this.GraphRectangle.Height - YOffset;
				lpPoints[ 0 ].X	= pnt_tmp.X;
				// The tick height is ScaleSize percent of the plot height; for example, with a
				// plot height of 200 and ScaleSize 10, the tick is 20 pixels tall.
				lpPoints[ 1 ].Y	= this.GraphRectangle.Height - YOffset - ( this.GraphRectangle.Height - YOffset - YTopOffset ) * XScaleInfo.ScaleSize / 100;
				lpPoints[ 1 ].X	= pnt_tmp.X;
				GraphInvoke.Polyline( HdcGraph, lpPoints, 2 );
			}
			GraphInvoke.SelectObject( HdcGraph, oldpen );
			Win32ApiWrapper.DeleteDrawPen( ref hPenO );
		}
		
		/// <summary>
		/// Calculate the width of the pattern
		/// </summary>
		/// <param name="Xsize">Data Count</param>
		/// <returns>Bar pattern width</returns>
		private int getBarWidth( int Xsize )
		{
			// This is integer division before the float conversion; for example, a width of 205
			// with 9 points gives 20, not 20.5.
			float	bbbb	= this.GraphRectangle.Width / ( Xsize + 1 );
			// Spacing is a percent of each slot; for example, a slot of 20 with 25 percent spacing
			// gives 15. The default of -1 makes the bar slightly wider than the slot.
			int		wwww	= (int)( this.GraphRectangle.Width / ( Xsize + 1 ) - bbbb * this.BarSpacePercent / 100f );
			// The width is never below one pixel, so bars stay visible when points outnumber
			// pixels.
			if( wwww <= 0 )
			{
				wwww	= 1;
			}
			return( wwww );
		}
	}
}
