/*
 * PointGraph is a WinForms graph control that draws each data pair (x, y) of one or more waves as
 * a small filled square. SetDatas stores a wave's X and Y arrays in a PointWaveInfo and calls
 * CreateGraphData, which turns every index from StartPoint up to StopPoint into a pixel rectangle
 * through DataConvertPoint: the base DataConvert plus the ZeroPoint shift. DrawImage then draws,
 * for each wave, the reference lines and the squares, each coloured by how many squares share its
 * corner, plus a red highlight at the X marker. PicGraph_Paint and DispImageMemory stretch a
 * region of the memory image onto the screen. WaveMaxCnt must be set before SetDatas, because its
 * setter allocates the wave objects, using PointCount, and the per-wave count array that SetDatas
 * indexes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using AppLibBase;

namespace AppLibBase
{
	/// <summary>
	/// 2D描画コントロールです
	/// </summary>

	public class PointGraph : ScaleGraph2D
    {
        /// <summary>
        /// Waveの数
        /// </summary>
        public int WaveMaxCnt
        {
            get { return m_WaveMaxCnt; }
            // Replaces every PointWaveInfo with a new one of PointCount entries, discarding
            // earlier data.
            set
            {
                m_WaveMaxCnt = value;
                m_WaveInfo = new PointWaveInfo[m_WaveMaxCnt];

                // m_ContPointCnt is reallocated with the waves so both arrays share the index
                // range 0 to WaveMaxCnt-1.
                m_ContPointCnt = new int[m_WaveMaxCnt];
                for (int i = 0; i < m_WaveMaxCnt; i++)
                {
                    m_WaveInfo[i] = new PointWaveInfo(PointCount);
                }
            }
        }
        /// <summary>
        /// When true, DrawScaleLine also traces a yellow-green frame around the plot area after the
        /// reference lines.
        /// </summary>
        public bool ActiveDisp
        {
            get { return m_bActiveDisp; }
            set { m_bActiveDisp = value; }
        }

        /// <summary>
        /// Copied into a wave's FillColor by SetDatas, so a change affects only waves loaded
        /// afterwards.
        /// </summary>
        public Color DefaultFillColor
        {
            get { return m_DefaultFillColor; }
            set { m_DefaultFillColor = value; }
        }
        /// <summary>
        /// Origin shift in percent of the plot area; calZeroPercentToDot recomputes ZeroPoint from
        /// it before conversions, so a ZeroPoint set directly is overwritten on the next
        /// conversion.
        /// </summary>
        public Point ZeroPercentPoint
        {
            get { return m_ZeroPercentPoint; }
            set { m_ZeroPercentPoint = value; }
        }
        /// <summary>
        /// Pixel shift that DataConvertPoint adds to X and subtracts from Y, moving points right
        /// and up.
        /// </summary>
        public Point ZeroPoint
        {
            get { return m_ZeroPoint; }
            set { m_ZeroPoint = value; }
        }
        public Point SpaceXYPercent
        {
            get { return m_SpaceXYPercent; }
            set { m_SpaceXYPercent = value; }
        }
        public Point SpaceXY
        {
            get { return m_SpaceXY; }
            set { m_SpaceXY = value; }
        }
        /// <summary>
        /// Side length in pixels of each square; getRecPointBottomRight extends the top-left corner
        /// by this amount, and SetDatas also copies it into the wave.
        /// </summary>
        public int PointSize
        {
            get { return m_PointSize; }
            set { m_PointSize = value; }
        }
        /// <summary>
        /// Colour table indexed by overlap level in GetDataColor; entry 0 is also the colour of a
        /// point that shares its corner with no other.
        /// </summary>
        public Color[] DataColor
        {
            get { return m_DataColor; }
            set { m_DataColor = value; }
        }

        /// <summary>
        /// Divisor that turns the overlap count into a colour index; a value of zero makes the
        /// Int64 division throw, which GetDataColor's catch turns into the first colour.
        /// </summary>
        public Int64 DataColorRange
        {
            get { return nDataColorRange; }
            set { nDataColorRange = value; }
        }

        private int m_WaveMaxCnt;
        private PointWaveInfo[] m_WaveInfo = null;


        private int[] m_ContPointCnt;		//waveの表示数（２倍値）

        private Color m_DefaultFillColor;						// デフォルト塗りの色
        private Point m_ZeroPercentPoint;						// 原点位置の＜％＞
        private Point m_ZeroPoint;						// 原点位置
        private Point m_SpaceXYPercent;						// グラフの＞空間＜
        private Point m_SpaceXY;						// グラフの＞空間＜

        private int m_PointSize;						// 表示ポイントの大きさ

        private bool m_bActiveDisp;						// アクティブ表示の有無

        private Color[] m_DataColor;                        // データの色
        private Int64 nDataColorRange;                      // データの色範囲

        private Point m_ClickStartPoint;					// クリックの開始位置
        /// <summary>
        /// Top-left corner of the source region that DispImageMemory and PicGraph_Paint copy from
        /// the memory image.
        /// </summary>
        private Point m_DispStartPoint;					// 画像の表示開始位置

        GraphInvoke.POINT[] m_OldSelectPoint = new GraphInvoke.POINT[1];    // 選択されているポイントを表示
        /// <summary>
        /// Zoom percentages for that source region; 100 copies the plot area one to one, while 50
        /// would copy half the width and stretch it to full size.
        /// </summary>
        private double m_dDispXScale;
        private double m_dDispYScale;

        /// <summary>
        ///  デストラクタです
        /// </summary>
        ~PointGraph()
        {
            // The finalizer passes false, so the managed component container is not touched and
            // only base cleanup runs.
            Dispose(false);
        }

        /// <summary>
        /// 終了処理が必要なオブジェクト全ての開放処理を実行します
        /// </summary>
        public override void Terminate()
        {
            // Explicit termination passes true, so the component container is released as well.
            Dispose(true);
        }

        /// <summary>
        /// オブジェクトに使用されているリソースを全て開放します
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on explicit disposal, since during finalization
            // they may already have been collected.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);

        }

        /// <summary>
        /// 使用されているリソースに後始末をします
        /// </summary> 
        private System.ComponentModel.Container components = null;
        #region コンポーネント デザイナ生成コード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        /// <summary>
        /// 初期化の為のルーチンです
        /// </summary>
        protected override void initialize()
        {
            base.initialize();

            // With DataColorRange 5, GetDataColor gives Blue for 1 to 9 squares at the same
            // corner, Green for 10 to 14 (10/5 = 2, entry 1), and Yellow for 15 or more; 20/5 = 4
            // exceeds the table length and clamps to the last entry.
            m_DataColor = new Color[3];
            m_DataColor[0] = Color.Blue;
            m_DataColor[1] = Color.Green;
            m_DataColor[2] = Color.Yellow;

            // Number of coinciding points per colour step used by GetDataColor.
            nDataColorRange = 5;

            m_OldSelectPoint[0].X = 0;
            m_OldSelectPoint[0].Y = 0;

            m_dDispXScale = 100.0;
            m_dDispYScale = 100.0;

            // Insets in pixels that DrawWaveFilter and DrawScaleLine use to keep drawing away from
            // the edges of the plot rectangle.
            XOffset = 4;
            XRightOffset = 4;
            YTopOffset = 4;
            YOffset = 5;
        }

        /// <summary>
        /// データ保持クラスの取得
        /// </summary>
        /// <returns></returns>
        public PointWaveInfo[] GetWaveInfo()
        {
            // Returns the stored array itself, so changes a caller makes to its elements affect
            // what is drawn.
            return ( m_WaveInfo );
        }
        /// <summary>
        /// データ保持クラスの設定
        /// </summary>
        public void SetWaveInfo(PointWaveInfo[] wave)
        {
            // Replaces the array without changing WaveMaxCnt or m_ContPointCnt;
            // DrawWaveImageMemory and OnPropertyChanged index it up to WaveMaxCnt-1, so it needs
            // at least that many entries.
            m_WaveInfo = wave;
        }

        protected int _Marker;						// Xマーカー位置
        protected bool _bMarker;						// Xマーカー有無
        /// <summary>
        /// Clamps the marker into 0 .. data length - 1, using the X data length of wave 0.
        /// </summary>
        public void SetGraphXMarker( int marker, bool bmarker )
        {
            // Example: with 50 X values in wave 0, -3 becomes 0 and 80 becomes 49.
            if (marker < 0)
                _Marker = 0;
            else if (marker > GetGraphXRange() - 1)
                _Marker = GetGraphXRange() - 1;
            else
                _Marker = marker;

            _bMarker = bmarker;
        }
        public int GetGraphXMarker()
        {
            return (_Marker);
        }

        public bool GetGraphXMarkerVisible()
        {
            return (_bMarker);
        }

        public double GetGraphXMarkerValue( int marker )
        {
            // Indexes wave 0's X data with no bounds check, so pass a value already clamped, such
            // as GetGraphXMarker's result.
            return( m_WaveInfo[0].GetXDatas()[marker]);
        }
        public double GetGraphYMarkerValue( int marker)
        {
            return (m_WaveInfo[0].GetYDatas()[marker]);
        }

        public int GetGraphXRange()
        {
            // Only wave 0 defines the X range used to clamp the marker; the other waves are not
            // consulted.
            return (m_WaveInfo[0].GetXDatas().Length);
        }

        /// <summary>
        /// 波形Yデータの読み込み関数
        /// </summary>
        /// <param name="No">表示Wave番号</param>
        /// <param name="start">表示開始位置</param>
        /// <param name="stop">表示終了位置</param>
        /// <param name="Ydata">波形Yデータ</param>
        /// <param name="Xdata">波形Xデータ</param>
        public void SetDatas(int No, int start, int stop, double[] Ydata, double[] Xdata)
        {
            // Resetting the stored selection on every new data set.
            m_OldSelectPoint[0].X = 0;
            m_OldSelectPoint[0].Y = 0;

            // Wave numbers at or beyond WaveMaxCnt are ignored, though the selection reset above
            // has already happened.
            if (No >= WaveMaxCnt)
                return;

            m_WaveInfo[No].StartPoint = start;
            m_WaveInfo[No].StopPoint = stop;

            // 塗りのControl
            if (start == 0)
            {
                // A start of 0 begins a fresh pass: the count built so far is saved in
                // m_ContPointCnt and restarted, because CreateGraphData adds one for each point it
                // converts; for a start above 0 the count keeps growing.
                m_ContPointCnt[No] = m_WaveInfo[No].GraphDataCount;
                m_WaveInfo[No].GraphDataCount = 0;
            }


            m_WaveInfo[No].FillColor = DefaultFillColor;
            m_WaveInfo[No].PointSize = PointSize;

            // Both arrays must be stored before CreateGraphData, which reads them back; each is
            // indexed up to stop-1, and the rectangle array is sized from the X array.
            m_WaveInfo[No].SetXDatas(Xdata);
            m_WaveInfo[No].SetYDatas(Ydata);
            

            // Conversion must come before the redraw, because drawing reads the stored rectangles
            // rather than the raw data.
            CreateGraphData(No);

            // 表示
            DisplayGraph();

        }
        /// <summary>
        /// Flashメモリを作成
        /// </summary>
        protected override void ChangeFactor()
        {
            // The Y axis is inverted: Ymax maps to the top (0) and Ymin to the bottom (Height).
            XZero = GraphRectangle.Left;
            // Example: width 400 with Xmin 0 and Xmax 10 gives 40 pixels per unit; if Xmax equals
            // Xmin, the double division gives infinity or NaN instead of throwing.
            XSlope = (double)GraphRectangle.Width / (Xmax - Xmin);

            // Example: height 200 with Ymin -2 and Ymax 2 gives -50 pixels per unit.
            YSlope = -(double)(GraphRectangle.Height) / (Ymax - Ymin);
            YZero = GraphRectangle.Height;

        }

        Point getSpaceXYDot()
        {
            Point pT = new Point();

            // Integer division happens before multiplying, so widths under 100 give 0; e.g. a
            // width of 250 at 10% gives 20, not 25.
            pT.X = PanelRectangle.Width / 100 * SpaceXYPercent.X ;
            pT.Y = PanelRectangle.Height/ 100 * SpaceXYPercent.Y;

            return ( pT );
        }


        /// <summary>
        ///  データをグラフWindowに表示する。
        /// </summary>
        protected override void DrawImage()
        {
            // The squares are drawn into the memory DC before base.DrawImage runs, so anything the
            // base draws lands on top of them; the earlier background mode is restored afterwards.
            int retBkMode = GraphInvoke.SetBkMode(HdcGraph, (int)GraphInvoke.BKGMODE.TRANSPARENT);
            DrawWaveImageMemory();
            base.DrawImage();
            GraphInvoke.SetBkMode(HdcGraph, retBkMode);

        }

        protected override void OnPropertyChanged()
        {
            base.OnPropertyChanged();

            // Any property change can alter the pixel mapping, so every wave's rectangles are
            // rebuilt from index 0 with a fresh count, while StopPoint is kept.
            for (int n = 0; n < WaveMaxCnt; n++)
            {
                if (m_WaveInfo != null && null != m_WaveInfo[n]  )
                {
                    m_WaveInfo[n].StartPoint = 0;
                    m_WaveInfo[n].GraphDataCount = 0;
                    CreateGraphData(n);
                }


            }

        }
        /// <summary>
        /// グラフデータ作成
        /// </summary>
        protected void CreateGraphData(int No)
        {
            int yOffset = GraphRectangle.Bottom;

            if (m_WaveInfo != null && null != m_WaveInfo[No])
            {
                int nStartPoint=m_WaveInfo[No].StartPoint;
                int nStopPoint =m_WaveInfo[No].StopPoint;
                double[] bsdblx=m_WaveInfo[No].GetXDatas();
                double[] bsdbly=m_WaveInfo[No].GetYDatas();

                // A new array the size of all the X data; entries outside start..stop stay zero
                // rectangles.
                GraphInvoke.RECT[] pDispData = new GraphInvoke.RECT[bsdblx.Length];
                
                // ゼロ％を点に変換する。
                calZeroPercentToDot();

                // The stop index is excluded here, unlike in LineGraph, where it is included.
                for (int i = nStartPoint; i < nStopPoint; i++)
                {
                    // Both arrays are indexed by the same i, so the X and Y arrays must each be
                    // longer than stop-1.
                    pDispData[i] = DataConvertToRect(bsdblx[i], bsdbly[i]);

                    m_WaveInfo[No].GraphDataCount++;
                }
                m_WaveInfo[No].SetGraphData(pDispData); // コピー
            }

        }

        /// <summary>
        /// グラフのマーカーに合わす。
        /// </summary>
        /// <param name="xData"></param>
        /// <param name="yData"></param>
        /// <returns></returns>
        public GraphInvoke.RECT DataConvertToRectMarker(double xData, double yData)
        {
            // ゼロ％を点に変換する。
            calZeroPercentToDot();

            return (DataConvertToRect(xData, yData));
        }

        /// <summary>
        /// DBLデータをこのフォーム上の大きさに変換する
        /// </summary>
        /// <param name="xData"></param>
        /// <param name="yData"></param>
        /// <returns></returns>
        public GraphInvoke.RECT DataConvertToRect(double xData, double yData)
        {
            // The converted point is the top-left corner; e.g. (120, 80) with PointSize 4 gives
            // the rectangle (120, 80)-(124, 84).
            Point ptTopLeft = DataConvertPoint(xData, yData);
            Point ptBottomRight = getRecPointBottomRight( ptTopLeft);

            return (new GraphInvoke.RECT(ptTopLeft.X,ptTopLeft.Y,ptBottomRight.X,ptBottomRight.Y ));
        }
        private Point getRecPointBottomRight(Point pt )
        {
            return(new Point( pt.X + PointSize,pt.Y + PointSize));
        }
        protected Point DataConvertPoint(double Xdata, double Ydata)
        {
            Point point;

            point = new Point();

            // The base conversion gives the pixel position, then ZeroPoint shifts it; e.g.
            // ZeroPoint (10, 20) moves (100, 100) to (110, 80).
            point = DataConvert(Xdata, Ydata);
            point.X = point.X + ZeroPoint.X;
            point.Y = point.Y - ZeroPoint.Y;

            return (point);


        }
        /// <summary>
        /// Converts the origin given in percent to a pixel offset, e.g. width 400 at 25% gives 100.
        /// </summary>
        private void calZeroPercentToDot()
        {
            Point pT=new Point();

            if (ZeroPercentPoint.X == 0)
            {
                pT.X=0;
            }
            else
            {
                // Multiplying before dividing keeps precision: width 250 at 10% gives 25.
                pT.X= GraphRectangle.Width * ZeroPercentPoint.X / 100;
            }
            if (ZeroPercentPoint.Y == 0)
            {
                pT.Y=0;
            }
            else
            {
                pT.Y= GraphRectangle.Height * ZeroPercentPoint.Y / 100;
            }
            ZeroPoint = pT;

        }

        /// <summary>
        ///  表示するデータを規定させる。
        /// </summary>
        protected bool DrawWaveFilter(GraphInvoke.RECT rect)
        {
            // The accepted area is the plot rectangle inset by the offsets.
            GraphInvoke.RECT rFilter = new GraphInvoke.RECT(GraphRectangle.Left + XOffset, GraphRectangle.Top + YTopOffset,
                GraphRectangle.Right - YTopOffset - XRightOffset, GraphRectangle.Bottom - YOffset - YTopOffset);

            // Only the top-left corner is tested, inclusive on every edge, so a square can still
            // extend PointSize pixels past the right or bottom limit.
            if (rect.Left >= rFilter.Left && rect.Left <= rFilter.Right &&
                rect.Top >= rFilter.Top && rect.Top <= rFilter.Bottom)
                return (true);
            else
                return (false);

        }

        /// <summary>
        /// データの描画
        /// </summary>
        protected void DrawWaveImageMemory()
        {

            IntPtr hpenOld;
            IntPtr hpenWave;
            IntPtr hbrushOld; 
            // Opaque mode applies only while the waves are drawn; the previous mode returned here
            // is restored once all waves are done.
            int retBkMode = GraphInvoke.SetBkMode(HdcGraph, (int)GraphInvoke.BKGMODE.OPAQUE);
            for (int n = 0; n < WaveMaxCnt; n++)
            {
                if (m_WaveInfo != null && null != m_WaveInfo[n])
                {
                    // The reference lines are drawn once per wave, beneath that wave's points.
                    DrawScaleLine(); // 基準線

                    IntPtr hpenSelectOld = GraphInvoke.SelectObject(HdcGraph, m_WaveInfo[n].HpenWave);

                    // These are the rectangles CreateGraphData stored; entries outside StartPoint
                    // to StopPoint-1 are zero rectangles and are not drawn.
                    GraphInvoke.RECT[] allShapeData = m_WaveInfo[n].GetGraphDataBar();
                    GraphInvoke.RECT ShapeData = new GraphInvoke.RECT();
                    bool bHit = false;

                    int pStart = m_WaveInfo[n].StartPoint;
                    // Drawing covers the same half-open range StartPoint to StopPoint-1 that
                    // CreateGraphData converted.
                    for (int j = m_WaveInfo[n].StopPoint, i = pStart; i < j; i++)
                    {
                        // A brush and pen are created and deleted for each point, so GDI objects
                        // do not accumulate across the loop.
                        hpenWave = Win32ApiWrapper.CreateDrawBrush(GetDataColor(allShapeData, allShapeData[i]));
                        hbrushOld = GraphInvoke.SelectObject(HdcGraph, hpenWave);
                        hpenOld = Win32ApiWrapper.CreateDrawPen(GetDataColor(allShapeData, allShapeData[i]), 2, 1);

                        // Points whose corner falls outside the inset plot area are skipped, but
                        // their brush and pen are still created and deleted.
                        if (DrawWaveFilter(allShapeData[i]) == true)
                            GraphInvoke.FillRect(HdcGraph, ref allShapeData[i], hpenWave);

                        // Ｘマーカー位置がある場合
                        if (_bMarker &&
                            _Marker == i)
                        {
                            bHit = true;

                            int index = _Marker;
                            if (index >= j )
                            {
                                index = 0;
                                _Marker = 0;
                            }
                            // The matching rectangle is saved so the red highlight can be drawn
                            // after the loop, on top of every square of this wave.
                            ShapeData = allShapeData[i];
                        }

                        GraphInvoke.SelectObject(HdcGraph, hpenSelectOld);
                        GraphInvoke.SelectObject(HdcGraph, hbrushOld);
                        Win32ApiWrapper.DeleteDrawBrush(ref hpenWave);
                        Win32ApiWrapper.DeleteDrawPen(ref hpenOld);

                    }
                    // 半円を書く
                    if (bHit)
                    {
                        // Enlarges the highlight by one pixel on each side of the square.
                        int dataSize = 1;
                        hpenOld = Win32ApiWrapper.CreateDrawPen(Color.Red, 1, 0);
                        IntPtr hpen = Win32ApiWrapper.CreateDrawBrush(Color.Red);
                        IntPtr hbrushOld_1 = GraphInvoke.SelectObject(HdcGraph, hpen);
                        IntPtr hpenOld_1 = GraphInvoke.SelectObject(HdcGraph, hpenOld);


                        GraphInvoke.RECT dataRect = new GraphInvoke.RECT(ShapeData.Left - dataSize, ShapeData.Top - dataSize, ShapeData.Right + dataSize, ShapeData.Bottom + dataSize);
                        if (DrawWaveFilter(dataRect) == true)
                        {
                            // Draws a red chord bounded by the enlarged rectangle, then refills
                            // the square itself in red.
                            GraphInvoke.Chord(HdcGraph, dataRect.Left, dataRect.Top, dataRect.Right, dataRect.Bottom,
                                dataRect.Left, dataRect.Top, dataRect.Left, dataRect.Top);

                            GraphInvoke.FillRect(HdcGraph, ref ShapeData, hpen);
                        }
                        GraphInvoke.SelectObject(HdcGraph, hbrushOld_1);
                        GraphInvoke.SelectObject(HdcGraph, hpenOld_1);

                        Win32ApiWrapper.DeleteDrawBrush(ref hpen);
                        Win32ApiWrapper.DeleteDrawBrush(ref hpenOld);
                    }
                }

            }
            GraphInvoke.SetBkMode(HdcGraph, retBkMode);

        }

        /// <summary>
        /// X,Y の基準線
        /// </summary>
        private void DrawScaleLine()
        {

            IntPtr hpen;
            IntPtr hpenOld;

            // ---> ペンの作成
            hpen = Win32ApiWrapper.CreateDrawPen(Color.DarkGray, 1, 0);
            hpenOld = GraphInvoke.SelectObject(HdcGraph, hpen);

            GraphInvoke.POINT[] pt = new GraphInvoke.POINT[2];

            // ---> X軸１
            GraphInvoke.RECT cDataRect_1 = DataConvertToRect(1.0, 1.0);

            GraphInvoke.RECT cDataRect_2 = DataConvertToRect(-1.0, -1.0);

            GraphInvoke.RECT cDataRect_3 = DataConvertToRect(0.0, 0.0);

            // Horizontal lines span the plot width inside the left and right offsets.
            pt[0].X = GraphRectangle.Left + XOffset; ;
            pt[0].Y = cDataRect_3.Top;

            pt[1].X = GraphRectangle.Right - XRightOffset;
            pt[1].Y = cDataRect_3.Top;

            GraphInvoke.Polyline(HdcGraph, pt, 2);
            // ---> X軸２

            pt[0].X = GraphRectangle.Left + XOffset; ;
            pt[0].Y = cDataRect_2.Top;

            pt[1].X = GraphRectangle.Right - XRightOffset;
            pt[1].Y = cDataRect_2.Top;

            GraphInvoke.Polyline(HdcGraph, pt, 2);
            // ---> X軸３

            pt[0].X = GraphRectangle.Left + XOffset; ;
            pt[0].Y = cDataRect_1.Top;

            pt[1].X = GraphRectangle.Right - XRightOffset;
            pt[1].Y = cDataRect_1.Top;

            GraphInvoke.Polyline(HdcGraph, pt, 2);

            // ---> Y軸１

            pt[0].X = cDataRect_3.Left;
            pt[0].Y = GraphRectangle.Top + YTopOffset;

            pt[1].X = cDataRect_3.Left;
            // Vertical lines run from the top inset down to one pixel above the bottom minus
            // YTopOffset.
            pt[1].Y = GraphRectangle.Bottom - YTopOffset - 1;

            GraphInvoke.Polyline(HdcGraph, pt, 2);

            // ---> Y軸２

            pt[0].X = cDataRect_2.Left;
            pt[0].Y = GraphRectangle.Top + YTopOffset;

            pt[1].X = cDataRect_2.Left;
            pt[1].Y = GraphRectangle.Bottom - YTopOffset - 1;

            GraphInvoke.Polyline(HdcGraph, pt, 2);

            // ---> Y軸３

            pt[0].X = cDataRect_1.Left;
            pt[0].Y = GraphRectangle.Top + YTopOffset;

            pt[1].X = cDataRect_1.Left;
            pt[1].Y = GraphRectangle.Bottom - YTopOffset - 1;

            GraphInvoke.Polyline(HdcGraph, pt, 2);


            GraphInvoke.SelectObject(HdcGraph, hpenOld);
            Win32ApiWrapper.DeleteDrawPen(ref  hpen);


            if (true == ActiveDisp)
            {   // アクティブの表示
                hpen = Win32ApiWrapper.CreateDrawPen(Color.YellowGreen, 2, 0);

                hpenOld = GraphInvoke.SelectObject(HdcGraph, hpen);

                GraphInvoke.POINT[] ptA = new GraphInvoke.POINT[5];
                // Five points trace the frame along the bottom, right and top edges and back down
                // the left edge.
                ptA[0].X = GraphRectangle.Left;
                ptA[0].Y = GraphRectangle.Bottom - 1;

                ptA[1].X = GraphRectangle.Right - 1;
                ptA[1].Y = GraphRectangle.Bottom - 1;

                ptA[2].X = GraphRectangle.Right - 1;
                ptA[2].Y = GraphRectangle.Top;

                ptA[3].X = GraphRectangle.Left + 1;
                ptA[3].Y = GraphRectangle.Top + 1;

                ptA[4].X = GraphRectangle.Left + 1;
                ptA[4].Y = GraphRectangle.Bottom - 1;

                GraphInvoke.Polyline(HdcGraph, ptA, 5);

                GraphInvoke.SelectObject(HdcGraph, hpenOld);
                Win32ApiWrapper.DeleteDrawPen(ref  hpen);
            }

        }

        /// <summary>
        /// 同じ場合の色を変化させる。
        /// </summary>
        /// <param name="ShapeData"></param>
        /// <returns></returns>
        private Color GetDataColor(GraphInvoke.RECT[] AllShapeData,GraphInvoke.RECT ShapeData)
        {
            // The first colour is the result when the corner has no overlap and whenever an
            // exception is caught below.
            Color rVal = m_DataColor[0];
            try
            {
                int nCnt = 0;
                // The scan also counts the square itself, so nCnt is at least 1; the zero
                // rectangles outside the drawn range match any square whose corner is (0, 0).
                for (int i = 0; i < AllShapeData.Length; i++)
                {
                    if(AllShapeData[i].Left == ShapeData.Left &&
                        AllShapeData[i].Top == ShapeData.Top)
                    {
                        nCnt++;
                    }
                }
                if (nCnt > 1)
                {
                    // For counts 2..DataColorRange-1 the index is 0, so the index -1 access throws
                    // and the catch falls back to the first colour.
                    Int64 Index = nCnt / DataColorRange;
                    // An index beyond the table clamps to its last colour.
                    if (m_DataColor.Length < Index)
                        rVal = m_DataColor[m_DataColor.Length - 1];
                    else
                        rVal = m_DataColor[Index - 1];
                }
            }
            catch { rVal = m_DataColor[0]; }


            return (rVal);
        }
        /// <summary>
        /// マウスのダウンイベント関数
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        protected override void GraphPictureBox_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only the base handling runs; the up and move handlers below are empty, so this class
            // adds no drag or selection behaviour.
            base.GraphPictureBox_MouseDown(sender, e);

        }

        /// <summary>
        /// マウスのアップイベント関数
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        protected override void GraphPictureBox_MouseUp(Object sender, MouseEventArgs e)
        {

        }
        /// <summary>
        /// マウスの移動イベント関数
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        protected override void GraphPictureBox_MouseMove(Object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        ///  メモリイメージをグラフ表示イメージに画像コピーする。
        /// </summary>
        protected override void DispImageMemory(bool bDispFlg)
        {
            // Copies the zoomed region given by m_DispStartPoint and the scale percentages,
            // stretched to fill the whole picture.
            if (bDispFlg)
            {
                // The scaled width and height are truncated to int; at 100% they equal the plot
                // size.
                Rectangle cRect= new Rectangle(m_DispStartPoint.X, m_DispStartPoint.Y,
                    (int)(GraphRectangle.Width * (m_dDispXScale / 100.0)),
                    (int)(GraphRectangle.Height * (m_dDispYScale / 100.0)));
                GraphInvoke.StretchBlt(m_hdcGraphPic, 0, 0, GraphRectangle.Width, GraphRectangle.Height,
                    HdcGraph, cRect.Location.X, cRect.Location.Y,
                    cRect.Width, cRect.Height, GraphInvoke.SRCCOPY);
            }
        }

        /// <summary>
        ///  出力画像表示イベントルーチン
        /// </summary>
        /// <param name="sender">元オブジェクト</param>
        /// <param name="e">表示内容</param>
        protected override void PicGraph_Paint(System.Object sender, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics cGprh = e.Graphics;
            // GetHdc must be paired with ReleaseHdc before the Graphics object is used again.
            IntPtr hdc = cGprh.GetHdc();

            // This is the same source region as in DispImageMemory, but it is copied straight from
            // the memory DC to the paint surface.
            Rectangle cRect = new Rectangle( m_DispStartPoint.X, m_DispStartPoint.Y,
                (int)(GraphRectangle.Width * (m_dDispXScale / 100.0)),
                (int)(GraphRectangle.Height * (m_dDispYScale / 100.0)));
            GraphInvoke.StretchBlt(hdc, 0, 0, GraphRectangle.Width,  GraphRectangle.Height, HdcGraph,
                cRect.Location.X, cRect.Location.Y,
                cRect.Width, cRect.Height, GraphInvoke.SRCCOPY);

            cGprh.ReleaseHdc(hdc);

        }

    }
}
