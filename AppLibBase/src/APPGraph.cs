using System;
using System.Globalization;
using System.ComponentModel;
using System.Drawing;

namespace AppLibBase
{
	/// <summary>
	/// Graph drawing class
	/// </summary>
	public class APPGraph : AppLineGraph
	{
		#region Fields

		/// <summary>
		/// Number of X-axis print rows
		/// </summary>
		protected int		_gridCountX;
		
		/// <summary>
		/// Number of Y-axis print rows
		/// </summary>
		protected int		_gridCountY;
		
		/// <summary>
		/// Maximum display coordinates
		/// </summary>
		protected double	_topY;
		
		/// <summary>
		/// Display coordinates minimum value
		/// </summary>
		protected double	_bottomY;

		/// <summary>
		/// Vertical axis scale width
		/// </summary>
		protected double	_autoSacleWidth;

		/// <summary>
		/// Set of data to display (X-axis)
		/// </summary>
		protected double[][] _dataX = new double[1][];

		/// <summary>
		/// Set of data to display (Y-axis)
		/// </summary>
		protected double[][] _dataY = new double[1][];

		private System.ComponentModel.Container components = null;
		#endregion

		#region Methods

		#region Constructor & Dispose
		/// <summary>
		/// Constructor
		/// </summary>
		public APPGraph()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();

			// Setting WaveMaxCnt rebuilds the wave info, so the buffers below are sized to match
			// it.
			this.WaveMaxCnt	= 2;						// Set the default waveform
			_dataX			= new double[ this.WaveMaxCnt ][];
			_dataY			= new double[ this.WaveMaxCnt ][];
			for( int i = 0; i < this.WaveMaxCnt; i++ )
			{
				_dataX[ i ]	= new double[ 1 ];
				_dataY[ i ]	= new double[ 1 ];
			}
		}
		#endregion Constructor & Dispose
		
		#region Component Designer generated code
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
		/// Graph initialization
		/// </summary>
		/// <param name="gridCountX">X-axis maximum number of coordinate scales</param>
		/// <param name="gridCountY">Y-axis maximum number of coordinate scales</param>
		/// <param name="offsetX">X-coordinate display start value</param>
		/// <param name="lengthX">X-coordinate display end value</param>
		/// <param name="topY">Y-coordinate display start value</param>
		/// <param name="bottomY">Y-coordinate display end value</param>
		/// <param name="autoSacleWidth">Vertical axis graduated width</param>
		/// <param name="nMaxIndex">Number of graph waveforms</param>
		public void Initialize ( int gridCountX, int gridCountY, int offsetX, int lengthX, double topY, double bottomY, double autoSacleWidth, int nMaxIndex )
		{
			// Don't draw the wave
			m_bSetDatas			= false;

			// Small margin addition
			XOffset				= 4;
			XRightOffset		= 4;
			YTopOffset			= 4;
			YOffset				= 5;

			// To have a maximum waveform
			this.WaveMaxCnt		= nMaxIndex;
			_dataX				= new double[ this.WaveMaxCnt ][];
			_dataY				= new double[ this.WaveMaxCnt ][];
			for( int i = 0; i < this.WaveMaxCnt; i++ )
			{
				_dataX[ i ]		= new double[ lengthX ];
				_dataY[ i ]		= new double[ lengthX ];
			}

			AppLineWaveInfo[]	aWaveInfo	= this.GetWaveInfo();
			// Wave 0 always exists here, so nMaxIndex must be at least 1.
			aWaveInfo[ 0 ].Color	= System.Drawing.Color.Yellow;

			if( aWaveInfo.Length >= 2 )
			{
				aWaveInfo[ 1 ].Color	= System.Drawing.Color.Pink;
			}

			this.SetWaveInfo( aWaveInfo );

			// Marker degree
			this._Marker	= 0;

			// Marker not displayed
			this._bMarker	= false;

			// X-axis maximum number of coordinate scales
			this._gridCountX = gridCountX;
			// Y-axis maximum number of coordinate scales
			this._gridCountY = gridCountY;
			
			// Waveform display range (X-axis)
			this.SetGraphXRange ( offsetX, lengthX );
			// Waveform display range (Y-axis)
			this.SetGraphYRange ( topY, bottomY );

			// Set dummy data
			for( int w = 0; w < this.WaveMaxCnt; w++ )
			{
				double[] dummyData	= new double[lengthX];
				for( int i = 0 ; i < dummyData.Length ; i++ )
				{
					dummyData[i]	= bottomY;
				}
				SetGraphDataEx(w,dummyData);
			}

				// Vertical axis scale width
			_autoSacleWidth	= autoSacleWidth;

		}
		
		/// <summary>
		/// X-axis display range submission
		/// </summary>
		/// <param name="offset">Minimum value</param>
		/// <param name="length">Maximum</param>
		public void SetGraphXRange ( int offset, int length )
		{
			_offsetX = offset;
			_lengthX = length;
		}

		/// <summary>
		/// Returns the maximum value of the X-axis of the display range at which the upper range is calculated by the DLL
		/// </summary>
		/// <returns>Returns the maximum value of the X-axis of the display range at which the upper range is calculated by the DLL</returns>
		public int GetGraphXRange()
		{
			return ( _lengthX );
		}


		/// <summary>
		/// Marker graph X coordinate submission
		/// </summary>
		/// <param name="marker">X coordinate</param>
		/// <param name="bmarker">Saket appearance</param>
		public void SetGraphXMarker( int marker, bool bmarker)
		{
			// The marker is clamped to 0 up to lengthX - 1; for example, with a length of 100, an
			// input of 150 becomes 99.
			_Marker	= ( marker < 0 ) ? 0 : ( ( marker > GetGraphXRange() - 1 ) ? GetGraphXRange() - 1 : marker );
			_bMarker	= bmarker;
		}

		/// <summary>
		/// Marker graph X coordinate return
		/// </summary>
		/// <returns>Marker graph X coordinate value</returns>
		public int GetGraphXMarker()
		{
			return ( _Marker );
		}

		/// <summary>
		/// Marker Returns a graph display class flag
		/// </summary>
		/// <returns>Marker graph display class</returns>
		public bool GetGraphXMarkerVisible()
		{
			return ( _bMarker );
		}
		
		/// <summary>
		/// Y-axis display range submission
		/// </summary>
		/// <param name="top">Maximum value</param>
		/// <param name="bottom">Minimum value</param>
		public void SetGraphYRange ( double top, double bottom )
		{
			_topY		= top;
			_bottomY	= bottom;
		}

		/// <summary>
		/// Set of data to display
		/// </summary>
		/// <param name="nIndex">Waveform index</param>
		/// <param name="data">Data to display</param>
		public void SetGraphData ( int nIndex, double[] data )
		{
			// Drawing a waveform
			m_bSetDatas	= true;

			// Dynamic expansion of distributed buffers
			if( data.Length > _dataX[ nIndex ].Length )
			{
				_dataX[ nIndex ]	= new double[ data.Length ];
			}

			// X values are just the sample indices 0, 1, 2 and so on.
			for( int i = 0; i < (_dataX[ nIndex ].Length); i++ )
			{
				_dataX[ nIndex ][ i ]	= i;
			}

			//---------------------------------------------------------------
			// Dynamic expansion of distributed buffers
			if( data.Length > _dataY[ nIndex ].Length )
			{
				_dataY[ nIndex ]	= new double[ data.Length ];
			}

			for( int i = 0; i < data.Length; i++ )
			{
				_dataY[ nIndex ][ i ]	= data[ i ];
			}
			//---------------------------------------------------------------
		}

		/// <summary>
		/// Set of data to display without sequential options
		/// </summary>
		/// <param name="nIndex">Waveform index</param>
		/// <param name="data">Data to display</param>
		public void SetGraphDataEx ( int nIndex, double[] data )
		{
			// Dynamic expansion of distributed buffers
			if( data.Length > _dataX[ nIndex ].Length )
			{
				_dataX[ nIndex ]	= new double[ data.Length ];
			}

			for( int i = 0; i < (_dataX[ nIndex ].Length); i++ )
			{
				_dataX[ nIndex ][ i ]	= i;
			}

			//---------------------------------------------------------------
			// Dynamic expansion of distributed buffers
			if( data.Length > _dataY[ nIndex ].Length )
			{
				_dataY[ nIndex ]	= new double[ data.Length ];
			}

			for( int i = 0; i < data.Length; i++ )
			{
				_dataY[ nIndex ][ i ]	= data[ i ];
			}
		}

		/// <summary>
		///  Get the displayed data
		/// </summary>
		/// <param name="nIndex">Waveform index</param>
		/// <param name="data">Display data</param>
		public void GetGraphData ( int nIndex, ref double [] data )
		{
			// The internal buffer itself is returned, so a caller that writes to it changes the
			// displayed data.
			data = this._dataY[ nIndex ];
		}


		/// <summary>
		/// This method overwrites all graphs with the bottom value
		/// </summary>
		public void SetGraphDataClear()
		{
			// Do not display waveforms
			this.m_bSetDatas	= false;

			for( int i = 0; i < this.WaveMaxCnt; i++ )
			{
				double[] dummyData	= new double[this._lengthX];
				for( int j = 0 ; j < dummyData.Length ; j++ )
				{
					dummyData[j]	= _bottomY;
				}
				SetGraphDataEx(i,dummyData);
			}
		}

		/// <summary>
		///  Returns the data value at the marker position
		/// </summary>
		/// <param name="nIndex">Waveform index</param>
		/// <param name="marker">Marker position</param>
		public double GetGraphXMarkerValue ( int nIndex, int marker )
		{
			// The marker is not checked against the data length here; an index outside the buffer
			// throws.
			return ( this._dataY[ nIndex ][ marker ] );
		}

		/// <summary>
		/// Refresh the graph
		/// </summary>
		/// <param name="autoScale">True:auto setting,false:manual settings</param>
		public void UpdateGraph( bool autoScale )
		{
			// Multithreaded lock
			lock( this )
			{
				// Data boost
				double	boost;
				// Display area (Y-axis)
				double	top, bottom;
				double[][]	datas;

				// For an inverted range (top below bottom), every value is negated so the scaling
				// below can always treat larger as higher.
				boost	= ( _topY > _bottomY ) ? 1 : -1;
				top		= _topY    * boost;
				bottom	= _bottomY * boost;

				// Automatic graph scaling
				if( autoScale )
				{
					// Auto scaling starts from the opposite ends and widens in whole steps; only
					// wave 0 decides the range.
					top		= _bottomY * boost;
					bottom	= _topY    * boost;
					for( int j = 0; j < _dataY[ 0 ].Length; j++ )
					{
						double	value	= _dataY[ 0 ][ j ] * boost;
						// New maximum value
						if( value > top )
						{
							// This rounds up to whole scale steps; for example, with top 10, a
							// step of 5 and a value of 17, w = 2 and the new top is 20. A step of
							// zero divides by zero.
							int w	= (int)( ( value - top ) / _autoSacleWidth ) + 1;
							top		+= _autoSacleWidth * w;
						}
						if( value < bottom )
						{
							int w	= (int)( ( bottom - value ) / _autoSacleWidth ) + 1;
							bottom	-= _autoSacleWidth * w;
						}
					}
				}

				// Data format
				datas	= new double[ WaveMaxCnt ][];

				for( int i = 0; i < WaveMaxCnt; i++ )
				{
					datas[ i ]	= new double[ _lengthX ];
					for( int j = 0; j < datas[ i ].Length; j++ )
					{
						int	cnt	= j + _offsetX;
						// Values are shifted by the bottom so the lowest one maps to zero; indices
						// outside the buffer are drawn as 0.
						datas[ i ][ j ]	= ( cnt >= 0 && cnt < _dataY[ i ].Length ) ? _dataY[ i ][ cnt ] * boost - bottom : 0;
					}
				}

				// Set graph data
				SetGraphDatas( _lengthX, WriteType.REWRITE, ( top - bottom ), 0, _lengthX - 1, 0 );

				// X-axis display
				// When the number of lines is not set
				if( _gridCountX == 0 )
				{
					ManualScaleInfo[]	infoX	= new ManualScaleInfo[ 1 ];
					infoX[ 0 ]	= new ManualScaleInfo();

					SetXManualScale( infoX, false );
				}
					// When the number of lines is 1
				else if( _gridCountX == 1 )
				{
					ManualScaleInfo[]	infoX	= new ManualScaleInfo[ _gridCountX + 1 ];
					
					for( int x = 0; x < infoX.Length; x++ )
					{
						infoX[ x ]		= new ManualScaleInfo();
						infoX[ x ].Position	= x * ( 100d / _gridCountX );
						int nnn_X	= _lengthX / _gridCountX * x + _offsetX;
						if( x == infoX.Length - 1 )
						{
							infoX[ x ].DivString	= ( nnn_X - 1 ).ToString();
						}
						else
						{
							infoX[ x ].DivString	= ( nnn_X ).ToString();
						}
					}
					SetXManualScale( infoX, true );
				}
					// If the number of lines is 2 or more
				else
				{
					ManualScaleInfo[] infoX	= new ManualScaleInfo[ _gridCountX + 1 ];
				
					for( int x = 0; x < infoX.Length; x++ )
					{
						// This rounds the length to the nearest ten so the middle labels fall on
						// round numbers; for example, a length of 96 gives 100 and, with 4 grid
						// lines, labels of 25, 50 and 75.
						int w11	= (int)( Round( ( _lengthX / 10d ), 0 ) * 10 );
						infoX[ x ]	= new ManualScaleInfo();

						infoX[ x ].Position	= x * ( 100d / _gridCountX );
						if( x == infoX.Length - 1 )
						{
							int	www	= w11 / _gridCountX * x;
							// The last label is always the final index, not a rounded step.
							infoX[ x ].DivString	= ( _lengthX - 1 ).ToString();
						}
						else
						{
							if( x == 0 )
							{
								int	www	= w11 / _gridCountX * x + _offsetX;
								infoX[ x ].DivString	= ( www ).ToString();
							}
							else
							{
								int	www	= w11 / _gridCountX * x;
								infoX[ x ].DivString	= ( www ).ToString();
							}
						}
					}
					SetXManualScale( infoX, true );
				}

				// Y-axis display
				string	forStr	= "0.00";
				ManualScaleInfo[]		infoY	= new ManualScaleInfo[ _gridCountY + 1 ];

				for( int y = 0; y < infoY.Length; y++ )
				{
					infoY[ y ]	= new ManualScaleInfo();
					infoY[ y ].Position	= y * ( 100d / _gridCountY );
					// The labels run from the shown top down to the bottom, with the sign undone
					// for inverted ranges.
					double		www2	= ( top * -boost - bottom * -boost ) / _gridCountY * ( y * -boost ) - bottom * -boost;
					infoY[ y ].DivString= (www2).ToString( forStr );
				}
				SetYManualScale( infoY, true );

				
				// Waveform display
				for( int x = 0; x < this.WaveMaxCnt; x++ )
				{
					// The stop of lengthX - offsetX is also the drawn point count, so a negative
					// offset would run past the length of the prepared arrays.
					SetDatas( x, 0, (_lengthX - _offsetX), datas[ x ], _dataX[ x ] );
				}
			}
		}
		
		/// <summary>
		/// Round the method up
		/// </summary>
		/// <param name="value">Numerical</param>
		/// <param name="pos">Significant figures</param>
		/// <returns>Value after rounding up</returns>
		public static double Round ( double value, int pos )
		{
			double	dUnit	= Math.Pow( 10, pos );
			double	dSign	= 1;

			if( value < 0 )
			{
				dSign	= -1;
				value	= -value;
			}

			// This rounds halves away from zero by working on the magnitude; for example, -2.5
			// becomes -3 with pos 0.
			return ( ( (long) ( value * dUnit + 0.5 ) ) / dUnit * dSign );
		}
		#endregion Methods
	}
}
