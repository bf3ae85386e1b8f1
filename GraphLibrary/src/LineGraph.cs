/*
 * Draws up to WaveMaxCnt waveforms into the buffered graph, followed by the overlay objects. Each
 * wave has a WaveInfo holding raw X and Y arrays and a POINT array of pixel points. SetDatas
 * records a new sample range and calls CreateGraphData to convert it. When each pixel column
 * covers at least one X unit, every column becomes a pair of points at the minimum and maximum
 * samples in it, so the stroke shows the envelope; otherwise CreatePlotData maps each sample to
 * its own point. CreateWaveTable allocates the tables when the buffer is made or WaveMaxCnt
 * changes, and OnPropertyChanged rebuilds the points after the ranges change.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace GraphLibrary
{
	/// <summary>
	/// ライン描画グラフ
	/// </summary>
	public class LineGraph : ScaleGraph2D
	{
		/// <summary>
		/// Summary description for LineGraph.
		/// </summary>
		private System.ComponentModel.Container components;
		/// <summary>
		/// Holds the two run lengths passed to PolyPolyline in DrawWaveImageMemory.
		/// </summary>
		public int[] m_nPolyPoints = new int[2];

		private int m_WaveMaxCnt = 1;
        public WaveInfo[] m_WaveInfo;
		public bool DrawFlg = true;
		public bool DrawDataFlg;
        public long RefreshTime = 100000;//UnitTime(100ns）　10000 -> 1ms
		/// <summary>
		/// Per wave, the number of points covering the whole drawable width: two per column in
		/// envelope mode, or PointCount after CreatePlotData.
		/// </summary>
		public int[] m_ContPointCnt;

		public long	m_SweepTime;

		public int WaveMaxCnt
		{
			get
			{
				return m_WaveMaxCnt;
			}
			set
			{
				// Setting the count reallocates the tables at once, using the current
				// GraphRectangle.
				m_WaveMaxCnt = value;
				CreateWaveTable();
			}
		}
		public bool MAX_ONLINE_FLG
		{
			get{ return this.m_nMaxOnLineFlg;}
			set{this.m_nMaxOnLineFlg = value;}
		}
		public bool m_nMaxOnLineFlg = true;
		public bool MIN_ONLINE_FLG
		{
			get
			{
				return this.m_nMinOnLineFlg;
			}
			set
			{
				this.m_nMinOnLineFlg = value;
			}
		}
		public bool m_nMinOnLineFlg = true;

		public LineGraph()
		{
			// この呼び出しデザイナで必要です。
			InitializeComponent();
		}

		~LineGraph()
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
		
		protected override void initialize()
		{
			base.initialize();
		}
		public WaveInfo[] GetWaveInfo()
		{
			return m_WaveInfo;
		}

		public void SetWaveInfo( WaveInfo[] wave )
		{
			m_WaveInfo = wave;
		}
		/// <summary>
		/// データの設定
		/// </summary>
		public void SetDatas( int No, int start, int stop, double[] Ydata, double[] Xdata )
		{
            if (No >= m_WaveMaxCnt)
            {
                return;
            }

			// Passing data switches the wave on for drawing.
			this.m_WaveInfo[No].Enabled = 1;

			// A start of 0 begins a new sweep, so the drawn count is reset.
			if(start == 0)
			{
				this.m_WaveInfo[No].GraphDataCount = 0;
			}

			// StartBuf holds the previous call's stop, so rebuilding starts from the last drawn
			// sample and joins the old segment. Example: previous stop 500 and new start 501 give
			// StartPoint 500.
			if( start < m_WaveInfo[No].StartBuf )
			{
				this.m_WaveInfo[No].StartPoint = start;
			}
			else
			{
				this.m_WaveInfo[No].StartPoint = m_WaveInfo[No].StartBuf;
			}

			this.m_WaveInfo[No].StopPoint = stop;

			lock(Xdata)
			{
				// Only the array references are stored; the caller's arrays are read later, at
				// conversion time.
				this.m_WaveInfo[No].m_XDatas = Xdata;
			}
			lock(Ydata)
			{
				this.m_WaveInfo[No].m_YDatas = Ydata;
			}

			CreateGraphData(No);

            // DisplayGraph clears DrawFlg, so another redraw from here happens only after
            // something sets the flag again.
            if (this.DrawFlg)
            {
                RedrawDatas();
            }
            
			// Wraps to 0 once the sweep reaches the last point. Example: PointCount 10001 and stop
			// 10000 give StartBuf 0.
			m_WaveInfo[No].StartBuf = stop;
			if( stop >= PointCount - 1 )
			{
				m_WaveInfo[No].StartBuf = 0;
			}
			m_WaveInfo[No].StopBuf = stop;
		}
		public virtual void RedrawDatas()
		{
			DisplayGraph();
		}

		protected override void DrawImage()
		{
			// SetBkMode returns the previous mode, which is restored after drawing.
			int iBkMode = PInvoke.SetBkMode(HdcGraph, 2);
			// Waves are drawn before the base objects, so the overlays appear on top.
			this.DrawWaveImageMemory();
			base.DrawImage();
			PInvoke.SetBkMode(HdcGraph, iBkMode);
		}

		protected override void OnPropertyChanged()
		{
			base.OnPropertyChanged();

			// After a range change, every enabled wave is converted again from sample 0.
			for (int i = 0; i < m_WaveMaxCnt; i++)
			{
				if( (m_WaveInfo != null) &&
					(m_WaveInfo[i] != null) &&
					(m_WaveInfo[i].Enabled == 1) )
				{
					m_WaveInfo[i].StartPoint = 0;
					m_WaveInfo[i].GraphDataCount = 0;
					CreateGraphData(i);
				}
			}
		}

		protected override void ChangeFactor()
		{
			base.ChangeFactor();
        }

        protected override void CreateImageBuffer()
        {
            // The base call sets GraphRectangle first, and the wave table reads it.
            base.CreateImageBuffer();
            this.CreateWaveTable();
        }

        protected virtual void CreateWaveTable()
        {
            // Reallocates only when the wave count has changed.
            if (m_WaveInfo == null ||
                (m_WaveInfo != null && m_WaveInfo.Length != m_WaveMaxCnt))
            {
                m_WaveInfo = new WaveInfo[m_WaveMaxCnt];
                this.m_ContPointCnt = new int[m_WaveMaxCnt];
            }

            int i;
            // Example: PointCount 10001 gives 20001 points per wave.
            int len = ((PointCount - 1) * 2) + 1;
            // On reallocation each point gets X = its index and Y = the row that Ymin maps to,
            // which is Height - YOffset, so new waves start as a flat line.
            if (m_WaveInfo[m_WaveMaxCnt - 1] == null ||
                (len != m_WaveInfo[0].m_GraphData.Length))
            {
                int j;
                int zero = GraphRectangle.Height - YOffset;
                for (i = 0; i < m_WaveMaxCnt; i++)
                {
                    m_WaveInfo[i] = new WaveInfo(len);
                    PInvoke.POINT[] pointarray = m_WaveInfo[i].m_GraphData;
                    for (j = 0; j < len; j++)
                    {
                        pointarray[j].X = j;
                        pointarray[j].Y = zero;
                    }
                }
            }
            for (i = 0; i < m_WaveMaxCnt; i++)
            {
                // Example: Width 400 with no margins gives 800 points, two per column.
                m_ContPointCnt[i] = ((GraphRectangle.Width - this.XOffset - this.XRightOffset) * 2);
                this.CreateGraphXData(i);
            }
        }

        protected virtual void CreateGraphXData(int No)
		{
			PInvoke.POINT[] pointarray = m_WaveInfo[No].m_GraphData;
			// Half the point count, so this is the number of columns.
			int cont = m_ContPointCnt[No] / 2;
			int Xoffset = XOffset;
            try
            {
                // This is X units per pixel column; below 1 means at most one column per unit, and
                // then samples are plotted one to one.
                if( ((this.Xmax - this.Xmin) / (GraphRectangle.Width - XOffset - XRightOffset)) < 1 )
                {
			        this.CreatePlotData( No );
                }
                else
                {	
                    int i;
                    int j = 0;
                    for( i = 0; i < cont; i++ ) 
                    {
                        // Both points of a pair share the column's X, so the pair draws as a
                        // vertical stroke.
                        pointarray[j].X = i + Xoffset;
                        j++;
                        pointarray[j].X = i + Xoffset;
                        j++;
                    }
                }
            }
            catch { }
		}

		protected virtual void CreateGraphData( int No )
		{
			PInvoke.POINT[] pointarray = m_WaveInfo[No].m_GraphData;
            int length = m_WaveInfo[No].m_GraphData.Length;// ((300 - 1) * 2) + 1

			//--X座標値配列
			double[] xdata = m_WaveInfo[No].m_XDatas;
			//--Y座標値配列
			double[] ydata = m_WaveInfo[No].m_YDatas;

			//--m_WaveInfoの最後 (pointcont - 1) 配列の指定したインデックスを返す。
            int stop = m_WaveInfo[No].StopPoint;

			//--Y最小値
			double ymin = this.Ymin;
			//--Y最大値
			double ymax = this.Ymax;
			//--原点X座標
			int Xoffset = XOffset;

            // A stop index beyond the X array leaves the points unchanged.
            if (xdata.Length <= stop)
            {
                return;
            }

			//--xの値の(Get)歴史をスキャン 一つのインデックスあたりの間隔(frame[秒]÷描画エリアの幅[pixel])
			double x = (Xmax - Xmin) / (GraphRectangle.Width - XOffset - XRightOffset);
			double ywatermax,ywatermin;
			int stop2;

			//--(- 2) し忘れ 始まり 小さいほどコストアップ　
            int start2 = (int)(xdata[(int)m_WaveInfo[No].StartPoint] / x);
            if (start2 > 1)
            {
                start2--;
            }

            if (m_WaveInfo[No].StopPoint == 0)
            {
                return;
            }

			// The last column is rounded up. Example: xdata[stop] 1010 and x 25 give 40.4, so
			// stop2 becomes 41.
			double fStop = xdata[ stop ] / x;

			//--終わり
			stop2 = (int)fStop;
			if (stop2 != fStop)
			{
				stop2 += 1; // ひとつ前のインデックス　数が小さいと誤差ちがう
			}
			int vali,valj;
			int ylow, yhigh;

			// Y最大位置
			int YMaxPos = this.DataConvertY(ymax);
            // When off, clipped maxima are drawn one pixel above Ymax's row, off the range line.
            if (this.MAX_ONLINE_FLG == false)
            {
			    YMaxPos--;
            }
			// Y最小位置
			int YMinPos = this.DataConvertY(ymin);
			// When off, clipped minima are drawn one pixel below Ymin's row.
			if (this.MIN_ONLINE_FLG == false)
			{
				YMinPos++;
			}

			if (x < 1)
			{

				this.CreatePlotData(No);
			}
			else
			{
				// Two points per column up to stop2 count as drawn.
				m_WaveInfo[No].GraphDataCount = stop2 * 2;
				// Column c keeps its pair at indices 2c and 2c + 1.
				valj = start2 * 2;
                //--数字が小さい方(start2)から回す
                //--描画したいタイミングから終わりまで
				for (vali = start2; vali < stop2; vali++)
				{
                    //-- 平均間隔 * x タイミングの位置　平均間隔は狭い エッジ含むことも
					int calc1 = (int)(vali * x);
                    //-- タイミングの位置の次の位置
					int calc2 = (int)((vali+1) * x);
                    //--ウォーターマーク(水位点) ymax とかの値の修正用
                    ywatermax = Double.MinValue;
                    ywatermin = Double.MaxValue;
                    //--インデックスから次のインデックスをとっていくYSTARTはX値の小さいやつ
                    for( int i = calc1; i < calc2 && i <= stop; i++ )
                    {
                        //--インデックスiのYが今のインデックスより大きければ現在の位置にYを代入
                        if (ywatermax < ydata[i])
                        {
                            ywatermax = ydata[i];
                        }
                        //--インデックスiのYが今のインデックスより小さければ現在の位置にYを代入
                        if (ywatermin > ydata[i])
                        {
                            ywatermin = ydata[i];
                        }
	                }
                    // When the column ends exactly at stop, the loop stops before stop, so that
                    // sample is folded in here.
                    if (calc2 >= stop)
                    {
                        if (ywatermax < ydata[stop])
                        {
                            ywatermax = ydata[stop];
                        }
                        if (ywatermin > ydata[stop])
                        {
                            ywatermin = ydata[stop];
                        }
                    }
                    //--Y位置 タイミング変化のY位置
					if (ywatermin < ymin)
					{
						ylow = YMinPos;
					}
					else if (ywatermin > ymax)
					{
						ylow = YMaxPos;
					}
					else
					{
						ylow = this.DataConvertY(ywatermin);
					}
                    //--Y最大値からこっちで索敵
					if (ywatermax > ymax)
					{
						yhigh = YMaxPos;
					}
					else if (ywatermax < ymin)
					{
						yhigh = YMinPos;
					}
					else
					{
						yhigh = this.DataConvertY(ywatermax);
					}
                    //--エッジ入れ替え
					if (valj != 0 && pointarray[valj - 1].Y < ylow)
					{
                        // 退避用変数を使用して入れ替えを行っています。
                        int temp = yhigh;
                        yhigh = ylow;
                        ylow = temp;
					}
                    //--描画
                    pointarray[valj].Y = ylow;
                    pointarray[valj].X = vali + Xoffset;
                    valj++;
					// Stops filling once the point array is full.
					if ( pointarray.Length <= valj )
					{
						return;
					}
                    pointarray[valj].Y = yhigh;
                    pointarray[valj].X = vali + Xoffset;
                    valj++;
					if ( pointarray.Length <= valj )
					{
						return;
					}
				}
			}
		}

		/// <summary>
		/// Requires one point slot per X sample, and returns otherwise. Each sample i from
		/// StartPoint to StopPoint goes to slot i.
		/// </summary>
		protected virtual void CreatePlotData( int No )
		{
			if (m_WaveInfo[No].m_GraphData.Length < m_WaveInfo[No].m_XDatas.Length)
			{
				return;
			}
			PInvoke.POINT[] pointarray = m_WaveInfo[No].m_GraphData;
			int start = m_WaveInfo[No].StartPoint;
			int stop = m_WaveInfo[No].StopPoint;
			m_WaveInfo[No].GraphDataCount = stop;
			// The full width is now PointCount points, not two per column.
			this.m_ContPointCnt[No] = this.PointCount;
			//--X座標値配列
			double[] xdata = m_WaveInfo[No].m_XDatas;
			//--Y座標値配列
			double[] ydata = m_WaveInfo[No].m_YDatas;
            for( int i = start; i <= stop; i++ )
            {
				pointarray[i].X = this.DataConvertX( xdata[i] );
				pointarray[i].Y = this.DataConvertY( ydata[i] );
            }
		}
		
		protected virtual void DrawWaveImageMemory()
		{	
			for(int i = 0; i < m_WaveMaxCnt; i++)
			{
				if( (m_WaveInfo != null) &&
					(m_WaveInfo[i] != null) &&
					(m_WaveInfo[i].Enabled == 1) )
				{
					// Each wave is drawn with the pen in its WaveInfo.
					PInvoke.SelectObject(HdcGraph, m_WaveInfo[i].HpenWave);
					int cont = m_WaveInfo[i].GraphDataCount;
					// In CONTINUOUS mode, before the sweep fills the width, the whole width is
					// drawn, so points past the new count still show the older data or the
					// baseline. Example: count 300 of 800 draws 800 points.
					if( (WriteType.CONTINUOUS == OverWriteType) && ( cont < m_ContPointCnt[i] ) )
					{
						cont = Math.Min(m_ContPointCnt[i], m_WaveInfo[i].m_GraphData.Length);
						PInvoke.Polyline(HdcGraph, m_WaveInfo[i].m_GraphData, cont);
					}
					else
					{
						// Otherwise two separate runs are drawn, the new points and then the
						// remaining older ones, with no stroke joining the newest point to old
						// data. Example: 300 of 800 gives runs of 300 and 500.
						m_nPolyPoints[0] = cont;
						m_nPolyPoints[1] = m_ContPointCnt[i] - cont;
						if( m_nPolyPoints[1] > 2 )
						{
							PInvoke.PolyPolyline(HdcGraph, m_WaveInfo[i].m_GraphData, m_nPolyPoints, 2);
						}
						else
						{
							PInvoke.Polyline(HdcGraph, m_WaveInfo[i].m_GraphData, cont);
						}
					}
				}
			}
		}

		public override void DisplayGraph()
		{
			// Cleared before drawing, so a new SetDatas call during the draw sets them again.
			this.DrawFlg = false;
			this.DrawDataFlg = false;
			base.DisplayGraph();
			// An empty hook that subclasses can override; it runs after the frame has been
			// blitted.
			OnDrawFinished();
		}

		public virtual void OnDrawFinished()
        {
        }

		#region NEW
    [FlagsAttribute]
    public enum PointPos 
    {
        Min = 0,
        Max = 1,
        Cnt = 2
    }
    #endregion
    }
}
