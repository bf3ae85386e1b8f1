/*
 * Draws one or more waveforms as GDI polylines inside the plot area of a scaled graph. Callers
 * pass each wave's X and Y sample arrays to SetDatas, which stores them in a WaveInfo entry, turns
 * the new sample range into pixel points with CreateGraphData and, while DrawFlg is set, asks for
 * a redraw. When the X range spans at least one unit per plot pixel, each pixel column gets a
 * min/max pair of points; otherwise CreatePlotData gives every sample its own point.
 * CreateWaveTable rebuilds the table and point buffers whenever the image buffer is recreated or
 * WaveMaxCnt changes.
 */
using System;
namespace AppLibBase
{
    /// <summary>
    /// 2D描画コントロールです
    /// </summary>

    public class LineGraph : AppLibBase.ScaleGraph2D
    {
        /// <summary>
        /// Per-wave state indexed by wave number. CreateWaveTable replaces it whenever its length
        /// differs from WaveMaxCnt, so an array obtained earlier from GetWaveInfo is then no longer
        /// the one being drawn.
        /// </summary>
        public WaveInfo[] m_WaveInfo = null;
        /// <summary>
        /// Every loop in this class runs from 0 to m_WaveMaxCnt - 1 and indexes m_WaveInfo and
        /// m_ContPointCnt, so this count must match their lengths.
        /// </summary>
        int m_WaveMaxCnt = 1;
        /// <summary>
        /// SetDatas checks this flag before calling RedrawDatas. DisplayGraph clears it, so once a
        /// display has run, later SetDatas calls do not redraw until something sets it back to
        /// true.
        /// </summary>
        public bool DrawFlg = true;
        public long RefreshTime = 100000;  //4000000 = 0.4s
        public long m_SweepTime = 0;

        /// <summary>
        /// Number of points drawn per wave. It is twice the plot width in pixels in min/max mode,
        /// or PointCount after CreatePlotData.
        /// </summary>
        public int[] m_ContPointCnt = null;		//waveの表示数（２倍値）
        public bool DrawDataFlg = false;



        //波形頂点点数
        [Flags]
        public enum PointPos
        {
            Min,	    // 1 頂点目 最小値
            Max,	    // 2 頂点目 最大値
            Cnt,		// 頂点数
        }

        /// <summary>
        /// Two point counts, reused on every draw, that DrawWaveImageMemory passes to PolyPolyline:
        /// the new data first, then the remaining tail.
        /// </summary>
        public int[] m_nPolyPoints = new int[2];	// Endpoint

        /// <summary>
        /// When false, values above Ymax are placed one row off the Ymax row (key minus one)
        /// instead of on it. The min flag does the same for values below Ymin, using plus one.
        /// </summary>
        public bool m_nMaxOnLineFlg = true;	// 最大値を拡大するか？
        public bool m_nMinOnLineFlg = true;	// 最小値を拡大するか?
        /// <summary>
        /// Waveの数
        /// </summary>
        public int WaveMaxCnt
        {
            get { return m_WaveMaxCnt; }
            set
            {
                m_WaveMaxCnt = value;
                // Setting the count rebuilds the table immediately, so PointCount and the plot
                // rectangle must already be valid at that point.
                CreateWaveTable();
            }
        }
        public bool MAX_ONLINE_FLG
        {
            get
            {
                return m_nMaxOnLineFlg;
            }
            set
            {
                m_nMaxOnLineFlg = value;
            }
        }
        public bool MIN_ONLINE_FLG
        {
            get
            {
                return m_nMinOnLineFlg;
            }
            set
            {
                m_nMinOnLineFlg = value;
            }
        }

        /// <summary>
        ///  デフォルトのコンストラクタです
        /// </summary>
        public LineGraph()
            : base()
        {
            InitializeComponent();

        }
        /// <summary>
        /// ファイナライザ
        /// </summary>
        ~LineGraph()
        {
            // The finalizer passes false, which skips the component container and runs only the
            // base cleanup.
            Dispose(false);
        }

        /// <summary>
        /// 終了処理が必要なオブジェクト全ての開放処理を実行します
        /// </summary>
        public override void Terminate()
        {
            Dispose(true);
        }

        /// <summary>
        /// オブジェクトに使用されているリソースを全て開放します
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only on the explicit path; the base Dispose runs on
            // both paths.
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

        }

        /// <summary>
        /// データ保持クラスの取得。
        /// </summary>
        /// <returns></returns>
        public WaveInfo[] GetWaveInfo()
        {
            return (m_WaveInfo);
        }
        /// <summary>
        /// データ保持クラスの設定。
        /// </summary>
        public void SetWaveInfo(WaveInfo[] wave)
        {
            // Stores the caller's array as given. The drawing and rebuild loops index it up to
            // WaveMaxCnt.
            m_WaveInfo = wave;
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
            // Wave numbers at or beyond WaveMaxCnt are ignored. The table must already exist,
            // built by CreateWaveTable, for m_WaveInfo[No] to be usable.
            if (No >= m_WaveMaxCnt)
                return;
            // Enabled is an int; only the value 1 is drawn by DrawWaveImageMemory and rebuilt by
            // OnPropertyChanged.
            m_WaveInfo[No].Enabled = 1;
            // A call that starts at sample 0 begins a new sweep, so the drawn point count restarts
            // from zero.
            if (0 == start)
                m_WaveInfo[No].GraphDataCount = 0;

            // Conversion starts at whichever is lower, start or the point where the previous call
            // stopped, so samples between two calls are not skipped. For example, a previous stop
            // of 100 and a start of 150 give a StartPoint of 100.
            if (start < m_WaveInfo[No].StartBuf)
                m_WaveInfo[No].StartPoint = start;
            else
                m_WaveInfo[No].StartPoint = m_WaveInfo[No].StartBuf;


            m_WaveInfo[No].StopPoint = stop;


            // Only the references are stored. The arrays stay shared with the caller and are read
            // later by CreateGraphData and by the drawing code.
            lock (Xdata)
            {
                m_WaveInfo[No].m_XDatas = Xdata;
            }

            lock (Ydata)
            {
                m_WaveInfo[No].m_YDatas = Ydata;
            }

            // Points are built before the redraw request so that the display includes this range.
            CreateGraphData(No);
            if (DrawFlg)
                RedrawDatas();


            // Records where this call ended, for the next call's StartPoint. Reaching the last
            // index, PointCount - 1, wraps it to 0 so the next sweep starts at the beginning.
            m_WaveInfo[No].StartBuf = stop;
            if (stop >= (PointCount - 1))
                m_WaveInfo[No].StartBuf = 0;

            m_WaveInfo[No].StopBuf = stop;

        }
        
        /// <summary>
        /// グラフ書き込みルーチン
        /// </summary>
        public virtual void RedrawDatas()
        {
            DisplayGraph();
        }

        protected override void DrawImage()
        {
            // Background mode is made transparent for the duration of the drawing and then
            // restored. Waves are drawn before base.DrawImage, so whatever the base draws lands on
            // top of them.
            int retBkMode = GraphInvoke.SetBkMode(HdcGraph, (int)GraphInvoke.BKGMODE.TRANSPARENT);
            DrawWaveImageMemory();
            base.DrawImage();
            GraphInvoke.SetBkMode(HdcGraph, retBkMode);

        }
        protected override void OnPropertyChanged()
        {
            base.OnPropertyChanged();

            // Each enabled wave is rebuilt from sample 0, because pixel coordinates computed
            // before the change no longer apply.
            for (int n = 0; n < m_WaveMaxCnt; n++)
            {
                if (m_WaveInfo != null && null != m_WaveInfo[n] &&
                    m_WaveInfo[n].Enabled == 1)
                {
                    m_WaveInfo[n].StartPoint = 0;
                    m_WaveInfo[n].GraphDataCount = 0;
                    CreateGraphData(n);
                }
            }

        }
        protected override void ChangeFactor()
        {
            base.ChangeFactor();
        }
        /// <summary>
        /// Flashメモリを作成　オーバードする
        /// </summary>
        protected override void CreateImageBuffer()
        {
            // The base buffer is created first because CreateWaveTable reads PointCount and
            // GraphRectangle.
            base.CreateImageBuffer();
            CreateWaveTable();

        }
        /// <summary>
        /// グラフデータ作成
        /// </summary>
        /// この関数でm_WaveMaxCnt配列を作り、
        protected virtual void CreateWaveTable()
        {
            // A newly created array has all entries null, which the next check detects, so every
            // WaveInfo is then created.
            if (m_WaveInfo == null ||
                (m_WaveInfo != null && m_WaveInfo.Length != m_WaveMaxCnt)
                )
            {
                m_WaveInfo = new WaveInfo[m_WaveMaxCnt];
                m_ContPointCnt = new int[m_WaveMaxCnt];
            }

            int n, i;
            // Two points per X position, minus one. For example, a PointCount of 1001 gives 2001
            // points.
            int pointS = (PointCount - 1) * 2 + 1;				// グラフ作成数の算出

            // A rebuild replaces every WaveInfo, discarding stored data arrays, Enabled and
            // counts. The new points lie on a flat line at GraphRectangle.Height - YOffset, with X
            // equal to the index.
            if (m_WaveInfo[m_WaveMaxCnt - 1] == null || pointS != m_WaveInfo[0].m_GraphData.Length)
            {	// データの数が変化したらデータを作成する
                GraphInvoke.POINT[] lpPoint;
                int yoffsetS = GraphRectangle.Height - YOffset;

                for (n = 0; n < m_WaveMaxCnt; n++)
                {
                    m_WaveInfo[n] = new WaveInfo(pointS);
                    lpPoint = m_WaveInfo[n].m_GraphData;
                    for (i = 0; i < pointS; i++)
                    {
                        lpPoint[i].X = i;
                        lpPoint[i].Y = yoffsetS;
                    }
                }
            }

            for (n = 0; n < m_WaveMaxCnt; n++)
            {
                // Two points per pixel column of the plot width. For example, a width of 520 with
                // offsets of 10 and 10 gives 1000.
                m_ContPointCnt[n] = (GraphRectangle.Width - XOffset - XRightOffset) * 2;
                CreateGraphXData(n);
            }
        }

        /// <summary>
        /// Pre-fills the X coordinates for min/max mode, or switches to per-sample points when
        /// there are fewer X units than pixels.
        /// </summary>
        protected virtual void CreateGraphXData(int No)
        {
            GraphInvoke.POINT[] pt = m_WaveInfo[No].m_GraphData;

            int allPointS = m_ContPointCnt[No] / 2;
            int xOffset = XOffset;
            // Any exception raised in the loop or in CreatePlotData is caught and ignored, leaving
            // the points as far as they had been written.
            try
            {
                // X軸サンプリングを長さを算出
                double samplingLength = (double)(Xmax - Xmin) / (GraphRectangle.Width - XOffset - XRightOffset);

                // samplingLength is the number of X units per pixel column. For example, a range
                // of 10000 over 500 pixels gives 20. Below 1, each sample gets its own point
                // instead.
                if (samplingLength < 1.0)
                {// サンプリング数がグラフより小さい
                    CreatePlotData(No);
                    return;
                }

                int i1 = 0;
                // Each column gets two points that share X = column + XOffset; CreateGraphData
                // fills in only their Y values later.
                for (int i = 0; i < allPointS; i++)
                {
                    pt[i1].X = i + xOffset;
                    i1++;
                    pt[i1].X = i + xOffset;
                    i1++;
                }
            }
            catch
            {
            }

        }
        /// <summary>
        /// For each pixel column, finds the lowest and highest Y among the samples it covers and
        /// writes them as a vertical pair at that column's X.
        /// </summary>
        protected virtual void CreateGraphData(int No)
        {
            GraphInvoke.POINT[] pt = m_WaveInfo[No].m_GraphData;
            int ptmax = m_WaveInfo[No].m_GraphData.Length;
            double[] bsdblx = m_WaveInfo[No].m_XDatas;
            double[] bsdbly = m_WaveInfo[No].m_YDatas;

            int nStopPoint = m_WaveInfo[No].StopPoint;
            double nMinimumView = Ymin;
            double nMaximumView = Ymax;
            int xOffset = XOffset;

            // Leaves the points unchanged when the X array is shorter than StopPoint.
            if (bsdblx.Length < nStopPoint)
                return;

            // X軸サンプリングを長さを算出
            double samplingLength = (double)(Xmax - Xmin) / (GraphRectangle.Width - XOffset - XRightOffset);

            // The first column is the X value at StartPoint divided by samplingLength, then moved
            // back one column so the pair that joins the earlier data is redrawn. For example, X
            // 205 at 20 units per column gives column 10, which becomes 9.
            int wStart = (int)(bsdblx[m_WaveInfo[No].StartPoint] / samplingLength);
            if (wStart > 1)
                wStart--;
            if (0 == m_WaveInfo[No].StopPoint)
                return;
            // The last column is rounded up: X 205 divided by 20 is 10.25, so wStop is 11.
            double dblTmp = bsdblx[nStopPoint] / samplingLength;
            int wStop = (int)dblTmp;
            if(wStop!=dblTmp)
                wStop++;
            int min_view, max_view, w, i;
            // These pixel rows are used to clamp values that fall outside Ymin..Ymax.
            int max_view_key = DataConvertY(nMaximumView);
            int max_view_key_dot = max_view_key;
            if (false == m_nMaxOnLineFlg)
                max_view_key_dot--;

            int min_view_key = DataConvertY(nMinimumView);
            int min_view_key_dot = min_view_key;
            if (false == m_nMinOnLineFlg)
                min_view_key_dot++;

            int bgpt, endpt;
            double minpt, maxpt;
            if (samplingLength < 1.0)
            {// サンプリング数がグラフより小さい
                CreatePlotData(No);
                return;
            }
            {
                // The count covers columns 0 through wStop - 1, so the polyline reaches the newest
                // column.
                m_WaveInfo[No].GraphDataCount = wStop * 2;

                w = wStart * 2;
                for (i = wStart; i < wStop; i++)
                {

                    // Samples are chosen by index range, not by X value. For example, column 3 at
                    // 20 per column reads samples 60 to 79; samples past StopPoint are skipped.
                    bgpt = (int)(i * samplingLength);
                    endpt = (int)((i + 1) * samplingLength);
                    // bdata の最大値・最小値を求める->max,min
                    // samp_len サンプリング数
                    maxpt = Double.MinValue;
                    minpt = Double.MaxValue;
                    for (int j = bgpt; j < endpt; j++)
                    {
                        if (j > nStopPoint)
                        {
                            break;
                        }
                        if (maxpt < bsdbly[j])
                        {
                            maxpt = bsdbly[j];
                        }

                        if (minpt > bsdbly[j])
                        {
                            minpt = bsdbly[j];
                        }
                    }
                    // When the column reaches StopPoint, the stop sample itself is also included,
                    // because the loop stops before endpt.
                    if (endpt >= nStopPoint)
                    {
                        if (maxpt < bsdbly[nStopPoint])
                        {
                            maxpt = bsdbly[nStopPoint];
                        }
                        if (minpt > bsdbly[nStopPoint])
                        {
                            minpt = bsdbly[nStopPoint];
                        }

                    }
                    // Values outside the view are clamped to the limit rows. A column with no
                    // samples keeps its starting extremes, so its min lands on the max row and its
                    // max on the min row.
                    if (minpt < nMinimumView)
                    {
                        min_view = min_view_key_dot;
                    }
                    else if (minpt > nMaximumView)
                    {
                        min_view = max_view_key_dot;
                    }
                    else
                    {
                        min_view = DataConvertY(minpt);
                    }

                    if (maxpt > nMaximumView)
                    {
                        max_view = max_view_key_dot;
                    }
                    else if (maxpt < nMinimumView)
                    {
                        max_view = min_view_key_dot;
                    }
                    else
                    {
                        max_view = DataConvertY(maxpt);
                    }
                    // Compares with the previous column's second point and swaps the pair when
                    // that Y is below min_view, so the order of the two points depends on where
                    // the previous column ended.
                    if (w != 0)
                    {
                        if (pt[w - 1].Y < min_view)
                        {
                            int temp = max_view;
                            max_view = min_view;
                            min_view = temp;
                        }
                    }
                    pt[w].Y = min_view;
                    pt[w++].X = i + xOffset;


                    // Stops once the buffer is full, so any columns beyond the point array are cut
                    // off.
                    if (pt.Length <= w)
                        return;

                    pt[w].Y = max_view;
                    pt[w++].X = i + xOffset;

                    if (pt.Length <= w)
                        return;

                }

            }

        }

        /// <summary>
        /// Gives each sample a point at the same index, converted with DataConvertX and
        /// DataConvertY. Does nothing when the point buffer is shorter than the X array.
        /// </summary>
        protected virtual void CreatePlotData(int No)
        {
            // グラフ描写データ数以上なら返す
            if (m_WaveInfo[No].m_GraphData.Length <
                m_WaveInfo[No].m_XDatas.Length)
                return;

            GraphInvoke.POINT[] pt = m_WaveInfo[No].m_GraphData;
            int int_i = m_WaveInfo[No].StartPoint;
            int int_j = m_WaveInfo[No].StopPoint;

            // The count is StopPoint, so Polyline draws points 0 through StopPoint - 1.
            m_WaveInfo[No].GraphDataCount = int_j;

            m_ContPointCnt[No] = PointCount;
            double[] bsdblx = m_WaveInfo[No].m_XDatas;
            double[] bsdbly = m_WaveInfo[No].m_YDatas;

            for (int i = int_i; i <= int_j; i++)
            {
                pt[i].X = DataConvertX(bsdblx[i]);
                pt[i].Y = DataConvertY(bsdbly[i]);
            }
        }
        /// <summary>
        /// データの描画
        /// </summary>
        protected virtual void DrawWaveImageMemory()
        {
            for (int n = 0; n < m_WaveMaxCnt; n++)
            {
                if (m_WaveInfo != null && null != m_WaveInfo[n] &&
                    m_WaveInfo[n].Enabled == 1)
                {
                    //ペンの選択
                    GraphInvoke.SelectObject(HdcGraph, m_WaveInfo[n].HpenWave);

                    int uiPoints = m_WaveInfo[n].GraphDataCount;

                    // In CONTINUOUS mode, while the new data has not yet crossed the full width,
                    // the whole buffer is drawn as one line. This includes points left from the
                    // previous sweep or from the initial flat line.
                    if (WriteType.CONTINUOUS == OverWriteType && uiPoints < m_ContPointCnt[n])
                    {
                        uiPoints = m_ContPointCnt[n];
                        GraphInvoke.Polyline(HdcGraph, m_WaveInfo[n].m_GraphData, uiPoints);
                    }
                    else
                    {
                        // Otherwise the new points and the remaining tail are drawn as two
                        // separate polylines, so no segment joins the newest point to the old
                        // tail. A tail of 2 points or fewer is not drawn.
                        m_nPolyPoints[0] = uiPoints;
                        m_nPolyPoints[1] = m_ContPointCnt[n] - uiPoints;

                        if (m_nPolyPoints[1] > 2)
                        {
                            GraphInvoke.PolyPolyline(HdcGraph, m_WaveInfo[n].m_GraphData, m_nPolyPoints, 2);
                        }
                        else
                        {
                            GraphInvoke.Polyline(HdcGraph, m_WaveInfo[n].m_GraphData, uiPoints);
                        }
                    }
                }

            }
        }
    


        /// <summary>
        ///  データをグラフWindowに表示する。
        /// </summary>
        public override void DisplayGraph()
        {
            // Both flags are cleared before the base display, so a later SetDatas redraws only
            // after DrawFlg is set again.
            DrawFlg = false;
            DrawDataFlg = false;

            base.DisplayGraph();

            // Hook called after each display; it does nothing here.
            OnDrawFinished();
        }
        public virtual void OnDrawFinished()
        {
        }


    }
}
