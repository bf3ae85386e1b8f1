/*
 * Supplies the data and drawing pieces for GDI-based graphs. WaveInfo and its subclasses carry one
 * trace's values, screen points or rectangles, and a pen handle rebuilt when color or width
 * changes. DomainGraphInfo copies 64-bit values from unmanaged buffers and scales the power
 * columns, and ScaleInfo fills PointInfo ticks as axis percentages with optional labels. GraphArea
 * is a Panel owning a PictureBox and an offscreen memory DC: after InitializeImageBuffer,
 * DisplayGraph clears it, lets each registered enabled GraphObjectBase draw, and copies it to the
 * screen. GraphBase2D adds the linear data-to-pixel mapping.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Globalization;



namespace AppLibBase
{
	/// <summary>
	/// グラフの波形情報用クラス
	/// </summary>
	public class WaveInfo :MarshalByRefObject, IDisposable
	{
        /// <summary>
        /// Created in the constructor, replaced by OnChangePen on every Color or GraphWidth set,
        /// and deleted by Dispose, which leaves it at IntPtr.Zero.
        /// </summary>
        public IntPtr HpenWave = new IntPtr();		    // 波形描画用ペンのハンドル
        /// <summary>
        /// Allocated with the constructor's count; SetGraphData swaps in the caller's array, so its
        /// length can then differ from m_XDatas and m_YDatas.
        /// </summary>
        public GraphInvoke.POINT[] m_GraphData;
		public int GraphDataCount;

        public double[] m_XDatas; // 波形データXデータ
        public double[] m_YDatas; // 波形データYデータ

        /// <summary>
        /// The three-argument FromArgb gives an alpha of 255, so the default color is fully opaque.
        /// </summary>
        private Color m_Color = Color.FromArgb(0xFF, 0xFF, 0x7F); // グラフの色
        private int m_GraphWidth = 1;           // 線幅
        /// <summary>
        /// A plain field passed to CreateDrawPen; a new value reaches the pen only on the next
        /// Color or GraphWidth set, because only those setters call OnChangePen.
        /// </summary>
        public UInt32 GraphKind = 0;            // 線種

		public int StartPoint = 0;			// グラフ表示開始ポイント
		public int StopPoint = 0;				// グラフ表示終了ポイント
		public int StartBuf = 0;				// 波形表示用配列データ始点ポイント
		public int StopBuf = 0;				// 波形表示用配列データ終点ポイント
		public int Enabled = 0;				// 波形表示フラグ

        /// <summary>
        ///　グラフの色プロパティ
        /// </summary>
        /// <value>
        ///  グラフの色はグラフ色設定で設定した色で描画します。
        /// </value>
        public Color Color
        {
            // Every assignment rebuilds the pen, even when the value is unchanged.
            set
            {
                m_Color = value;
                OnChangePen();
            }
            get
            {
                return m_Color;
            }
        }

        /// <summary>
        /// 線幅プロパティ
        /// </summary>
        /// <value>
        /// 線幅は線幅設定で設定した幅で描画します。
        /// </value>
        public int GraphWidth
        {
            set
            {
                m_GraphWidth = value;
                OnChangePen();
            }
            get
            {
                return m_GraphWidth;
            }
        }

        /// <summary>
        /// The three arrays all get cnt entries; a negative cnt throws OverflowException when the
        /// first array is allocated.
        /// </summary>
        public WaveInfo(int cnt)
		{
            m_GraphData = new GraphInvoke.POINT[cnt];
            m_XDatas = new double[cnt];
            m_YDatas = new double[cnt];

            HpenWave = new IntPtr();
            // The getters still return the field initializers here, so the first pen uses the
            // default color, width 1 and GraphKind 0.
            HpenWave = Win32ApiWrapper.CreateDrawPen(Color,GraphWidth,GraphKind);
			
			
		}


		// デストラクタ
		~WaveInfo()
		{			
			// Deletes the pen when the object is collected without Terminate or Dispose being
			// called first.
			Dispose();
			GC.SuppressFinalize( this );
		}

		//	====<< Terminateメソッド >>===============================================
		public void Terminate()
		{
			// Releases the pen now and stops the finalizer from running later for this object.
			Dispose();
			GC.SuppressFinalize(this);
		}

		//	====<< Disposeメソッド >>=================================================
		public void Dispose()
		{
            // The handle is reset to zero after deletion, so a second Dispose or Terminate
            // does not pass the same handle to DeleteObject again.
            if (HpenWave != IntPtr.Zero)
            {
                GraphInvoke.DeleteObject(HpenWave);
                HpenWave = IntPtr.Zero;
            }
		}

        /// <summary>
        /// 波形情報(X座標用)求めるメソッド
        /// </summary>
        /// <returns>1Traceのグラフ情報</returns>
        public double[] GetXDatas()
        {
            // Returns the stored array itself, so a caller that changes its elements changes this
            // trace's data.
            return m_XDatas;
        }

        /// <summary>
        /// 波形情報(X座標用)を設定するメソッド
        /// </summary>
        /// <param name="xdata">1Traceのグラフ情報</param>
        public void SetXDatas(double[] xdata)
        {
            // Keeps the caller's array by reference; later changes the caller makes to it show
            // through here.
            m_XDatas = xdata;
        }

        /// <summary>
        /// 波形情報(Y座標用)求めるメソッド
        /// </summary>
        /// <returns>1Traceのグラフ情報</returns>
        public double[] GetYDatas()
        {
            return m_YDatas;
        }

        /// <summary>
        /// 波形情報(Y座標用)を設定するメソッド
        /// </summary>
        /// <param name="Ydata">1Traceのグラフ情報</param>
        public void SetYDatas(double[] ydata)
        {
            m_YDatas = ydata;
        }

        /// <summary>
        /// 波形情報を求めるメソッド
        /// </summary>
        /// <returns>1Traceのグラフ情報</returns>
        
        public GraphInvoke.POINT[] GetGraphData()
        {
            return m_GraphData;
        }
        
        /// <summary>
        /// 波形情報を設定するメソッド
        /// </summary>
        /// <param name="graphdata">1Traceのグラフ情報</param>
        public void SetGraphData(GraphInvoke.POINT[] graphdata)
        {
            // Replaces the reference only; GraphDataCount is not changed here.
            m_GraphData = graphdata;
        }

        // 波形線の色、線幅、線種が変更されたときにペンを作成し直すメソッド
        private void OnChangePen()
        {
            // Deleting the old handle first keeps each change from leaving an extra GDI pen
            // behind; after Dispose the handle is zero, so a new pen is created without a delete.
            if (HpenWave !=  IntPtr.Zero)
            {
                GraphInvoke.DeleteObject(HpenWave);
            }
            HpenWave = Win32ApiWrapper.CreateDrawPen(Color, GraphWidth, GraphKind);
        }
	}

    //	====<< クラス定義 >>===============================================================
    /// <summary>
    /// グラフの波形情報(棒グラフ用)用クラス
    /// </summary>
    public class AppLineWaveInfo : WaveInfo
    {
        /// <summary>
        /// The base constructor sizes the point and value arrays; the bar rectangles stay null
        /// until SetGraphData receives a RECT array.
        /// </summary>
        public AppLineWaveInfo(int cnt) : base(cnt)
        {
        }

        // デストラクタ
        ~AppLineWaveInfo()
        {
            // After this body, the language-generated chain still runs the base finalizer, so
            // Dispose runs twice; the second call finds a zero handle and does nothing.
            Dispose();
            GC.SuppressFinalize(this);
        }

        private int m_BarSpacePercent = 0;
        public int BarSpacePercent
        {
            set
            {
                m_BarSpacePercent = value;
            }
            get
            {
                return m_BarSpacePercent;
            }
        }


        /// <summary>
        /// Null until set; kept apart from the base class's point array, which this class leaves
        /// untouched.
        /// </summary>
        private GraphInvoke.RECT[] m_GraphDataBar;

        /// <summary>
        /// 波形情報を設定するメソッド
        /// </summary>
        /// <param name="graphdata">1Traceのグラフ情報</param>
        public void SetGraphData(GraphInvoke.RECT[] graphdata)
        {
            // An overload, not an override: a RECT array lands here, while a POINT array still
            // goes to the base SetGraphData and m_GraphData.
            m_GraphDataBar = graphdata;
        }

        /// <summary>
        /// 波形情報を求めるメソッド
        /// </summary>
        /// <returns>1Traceのグラフ情報</returns>
        
        public GraphInvoke.RECT[] GetGraphDataBar()
        {
            return m_GraphDataBar;
        }
    }


	//	====<< クラス定義 >>===============================================================
	/// <summary>
	///  符号領域表示クラス
	/// </summary>
	public class DomainGraphInfo
	{
		/// <summary>
		/// Capacity of every array; SetGraphInfo indexes up to CodeToalNum, so a count above 512
		/// throws IndexOutOfRangeException partway through the copy.
		/// </summary>
		public const int DATACNT = 512;
        /// <summary>
        /// Raw values are divided by this, so a raw -1234 becomes -12.34.
        /// </summary>
        public const double PWR_RESOLUTION = 100.0;

        public long[] m_SpreadFactor;
        public long[] m_CodeNumber;
        public long[] m_SignalJudge;
        public double[] m_CodeDomainPwr;
        public double[] m_CodeDomainPwrAbs;
        public double[] m_CodeDomainErr;
        public long m_ActChannel;
        /// <summary>
        /// Holds 256 until SetGraphInfo overwrites it with the source count.
        /// </summary>
        public long m_CodeTotalNum = 256;

        // 初期化
		public DomainGraphInfo()
		{
			m_CodeDomainPwr = new double [DATACNT];
            m_SpreadFactor = new long[DATACNT];
            m_CodeNumber = new long[DATACNT];
            m_SignalJudge = new long[DATACNT];
            m_CodeDomainPwrAbs = new double[DATACNT];
            m_CodeDomainErr = new double[DATACNT];
            // Each entry is first zeroed, then partly overwritten; the later assignments win.
            for (int i = 0; i < DATACNT; i++)
			{
				m_CodeDomainPwr[i] = 0.0;
                m_CodeDomainPwrAbs[i] = 0.0;
				m_CodeDomainErr[i] = 0.0;
				m_SpreadFactor[i] = 0;
                m_CodeNumber[i] = 0;
                m_SignalJudge[i] = 0;

                // Entries therefore start with spread factor 1, power and error at -200.0, while
                // absolute power, code number and judgement stay 0.
                m_SpreadFactor[i] = 1;
                m_CodeDomainPwr[i] = -200.0;
                m_CodeDomainErr[i] = -200.0;
			}
		}


		/// <summary>符号領域一次データより符号領域データを作成</summary>
		/// <param name="data">DSPから得られた符号領域一次データ</param>
		public void SetGraphInfo(WBS_CODEDOMAIN_VALUE data)
		{
            
            Int32 i;

            // Marshal.SizeOf on a long gives 8, so entry i is read at byte offset 8 * i; for i = 3
            // that is byte 24.
            int size = Marshal.SizeOf(0L);

            m_CodeTotalNum = data.CodeToalNum;
            m_ActChannel = data.CodeActChan;

            // A total of zero or less copies nothing; entries at or beyond the total keep whatever
            // earlier calls or the constructor left there.
            for (i = 0; i < m_CodeTotalNum; i++)
            {
                m_CodeNumber[i] = Marshal.ReadInt64(data.CodeNumber, size * i);
                m_SignalJudge[i] = Marshal.ReadInt64(data.SignalJudge, size * i);
                m_SpreadFactor[i] = Marshal.ReadInt64(data.SpreadFactor, size * i);
                // The 64-bit integer is divided by a double, so the fractional part survives, as
                // in 250 / 100.0 = 2.5.
                m_CodeDomainPwr[i] = Marshal.ReadInt64(data.CodeDomainPwr, size * i) / PWR_RESOLUTION;
                m_CodeDomainPwrAbs[i] = Marshal.ReadInt64(data.CodeDomainPwrAbs, size * i) / PWR_RESOLUTION;
                m_CodeDomainErr[i] = Marshal.ReadInt64(data.CodeDomainErr, size * i) / PWR_RESOLUTION;
            }
		}
	}


    /// <summary>
    /// グラフの波形情報用クラス
    /// </summary>
    public class PointWaveInfo : WaveInfo
    {
        /// <summary>
        /// Null until SetGraphData is given a RECT array.
        /// </summary>
        private GraphInvoke.RECT[] m_GraphDataBar;
        private Color m_FillColor;				// グラフの塗りつぶし色        
        /// <summary>
        /// Null until SetMarkers is called; GetMarkers returns that same array by reference.
        /// </summary>
        private long [] m_Marker;          // グラフのマーカー情報
        /// <summary>
        /// Starts at 0; FillColor starts as Color.Empty, the default of Color.
        /// </summary>
        private int m_PointSize;                // プロット点のサイズ

        private Point m_ZeroPointDot = new Point();
        private Point m_SpaceXY = new Point();

        public PointWaveInfo(int cnt)
            : base(cnt)
        {
            // Origin offset and spacing both start at (0, 0).
            m_ZeroPointDot.X = 0;
            m_ZeroPointDot.Y = 0;

            m_SpaceXY.X = 0;
            m_SpaceXY.Y = 0;
        } 
        
        // デストラクタ
        ~PointWaveInfo()
        {
            // As in AppLineWaveInfo, the base finalizer also runs afterwards; the zeroed handle
            // makes the second Dispose do nothing.
            Dispose();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// マーカー情報を設定するメソッド
        /// </summary>
        /// <param name="marker">1Traceのマーカー情報</param>
        public void SetMarkers(long[] marker)
        {
            m_Marker = marker;
        }
    
        /// <summary>
        /// マーカー情報を求めるメソッド
        /// </summary>
        /// <returns>1Traceのマーカー情報</returns>
        public long[] GetMarkers()
        {
            return m_Marker;
        }

        /// <summary>
        /// 波形情報を設定するメソッド
        /// </summary>
        /// <param name="graphdata">1Traceのグラフ情報</param>
        public void SetGraphData(GraphInvoke.RECT[] graphdata)
        {
            // An overload of the base SetGraphData; POINT arrays still go to the base class.
            m_GraphDataBar = graphdata;
        }

        /// <summary>
        /// 波形情報を求めるメソッド
        /// </summary>
        /// <returns>1Traceのグラフ情報</returns>
        public GraphInvoke.RECT[] GetGraphDataBar()
        {
            return m_GraphDataBar;
        }

        /// <summary>
        ///　グラフの色プロパティ
        /// </summary>
        /// <value>
        ///  グラフの色はグラフ色設定で設定した色で描画します。
        /// </value>
        public Color FillColor
        {
            set
            {
                m_FillColor = value;
            }
            get
            {
                return m_FillColor;
            }
        }

        /// <summary>
        /// プロット点のサイズプロパティ
        /// </summary>
        /// <value>
        /// 線幅は線幅設定で設定した幅で描画します。
        /// </value>
        public int PointSize
        {
            set
            {
                m_PointSize = value;
            }
            get
            {
                return m_PointSize;
            }
        }
        
        /// <summary>
        /// グラフ原点距離プロパティ
        /// </summary>
        /// <value>
        /// グラフの原点距離はグラフの左下から描画領域サイズで指定します。
        /// </value>
        public Point ZeroPointDot
        {
            // Point is a struct, so callers must assign a whole Point; changing X on the value
            // read from the getter does not change this field.
            set
            {
                m_ZeroPointDot = value;
            }
            get
            {
                return m_ZeroPointDot;
            }
        }

        /// <summary>
        /// スペースプロパティ
        /// </summary>
        /// <value>
        /// スペースはグラフのX、Y軸に設定して値分だけ移動させます。
        /// </value>
        public Point SpaceXY
        {
            // Same as ZeroPointDot: a struct value, so it is replaced as a whole.
            set
            {
                m_SpaceXY = value;
            }
            get
            {
                return m_SpaceXY;
            }
        }

    }


    /// <summary>
    /// スケール情報用クラス
    /// </summary>
    public class ScaleInfo
    {
        private bool m_XAxis = true; // Xスケールか
        private bool m_Enabled = false;
        private bool m_Auto = false;
		private int m_DivCount = 10;
        private int m_Digit = 0;
        private string m_Unit = "";
        /// <summary>
        /// False by default, so automatic scaling builds no label text unless it is turned on.
        /// </summary>
        private bool m_Stringflg;

        private int m_ScaleSize = 100;  // 設定値
        private int m_ScaleLength = 0;  // グラフの軸長
        /// <summary>
        /// Next free slot for SetScalePoint, and the number of filled entries after
        /// SetAutoPointInfo.
        /// </summary>
        private int m_ScaleCnt = 0;     // スケール線番号

        /// <summary>
        /// Each slot is null until SetScalePoint or SetAutoPointInfo writes a PointInfo into it.
        /// </summary>
        private PointInfo[] m_ScalePoints;

        public ScaleInfo(bool xAxis, int PntCnt)
        {
            // A negative PntCnt throws OverflowException here.
            m_ScalePoints = new PointInfo[PntCnt];
            XAxis = xAxis;
        }

        // イベントを定義する
        public event ScaleEnableChangedEventHandler ScaleEnableChanged;

        /// <summary>
        /// Changing the value also clears AutoSet; assigning the same value leaves AutoSet
        /// unchanged. Neither case raises ScaleEnableChanged.
        /// </summary>
        public bool Enabled
        {
            set
            {
                if (m_Enabled != value)
                {
                    m_Enabled = value;
                    m_Auto = false;
                }
            }
            get
            {
                return m_Enabled;
            }
        }

        public bool XAxis
        {
            set
            {
                m_XAxis = value;
            }
            get
            {
                return m_XAxis;
            }
        }

        public bool AutoSet
        {
            set
            {
                m_Auto = value;
            }
            get
            {
                return m_Auto;
            }
        }

        public int DivCount
        {
            set
            {
                m_DivCount = value;
            }
            get
            {
                return m_DivCount;
            }
        }
        public int Digit
        {
            set
            {
                m_Digit = value;
            }
            get
            {
                return m_Digit;
            }
        }

        public string UnitString
        {
            set
            {
                m_Unit = value;
            }
            get
            {
                return m_Unit;
            }
        }
        public bool Stringflg
        {
            get
            {
                return m_Stringflg;
            }
            set
            {
                m_Stringflg = value;
            }
        }
        public int ScaleLength
        {
            set
            {
                m_ScaleLength = value;
            }
            get
            {
                return m_ScaleLength;
            }
        }

        public int ScaleSize
        {
            set
            {
                m_ScaleSize = value;
            }
            get
            {
                return m_ScaleSize;
            }
        }

        public int ScaleCnt
        {
            set
            {
                m_ScaleCnt = value;
            }
            get
            {
                return m_ScaleCnt;
            }
        }

        /// <summary>目盛位置、数値の設定量を返す処理</summary>
        public PointInfo[] GetScalePoints()
        {
            // 配列型でスケール情報を返す
            return m_ScalePoints;
        }

        /// <summary>目盛位置、数値の設定処理</summary>
        public void SetScalePoints(PointInfo[] scalePoint)
        {
            m_ScalePoints = scalePoint;
        }


        /// <summary>スケール値を設定（手動設定）する処理</summary>
        public void SetScalePoint(double val, string strDiv)
        {
            this.AutoSet = false;
            // When the array is full the value is dropped silently: with 11 slots, indices 0 to 10
            // fill and the twelfth call returns. AutoSet has already been cleared, and ScaleCnt is
            // never reset here.
            if (ScaleCnt > m_ScalePoints.Length -1)
                return;

            m_ScalePoints[ScaleCnt] = new PointInfo();
            m_ScalePoints[ScaleCnt].ScaleValue = val;
            m_ScalePoints[ScaleCnt].DivString = strDiv;
            ScaleCnt++;
        }


        /// <summary>
        ///  スケール値を設定
        ///   (divcount > 0 自動スケール設定（Maxvalue、Minvalueは自動算出）
        ///    (ただし、Enabled、Stringflg設定は有効）
        /// </summary>
        public void AutoScaleSet(int divcount, string unit, int digit, bool flg,
                                 double max, double min)
        {

            // AutoSet is set before the points are built. Example: divcount 4, digit 1, flg true,
            // max 10, min -10 gives ScaleValue 0, 25, 50, 75, 100 and labels "-10.0", "-5.0",
            // "0.0", "5.0", "10.0".
            this.AutoSet = true;
            this.DivCount = divcount;
            this.UnitString = unit;
            this.Digit = digit;
            this.Stringflg = flg;

            SetAutoPointInfo(max, min);
        }

        /// <summary>スケール値を自動設定する処理</summary>
        public void SetAutoPointInfo(double max, double min)
        {
            int cnt;
            double div;
            // DivCount 0 gives infinite steps in double arithmetic rather than an exception, and
            // the single resulting entry gets ScaleValue 0 times infinity, which is NaN.
            double DispDivScale = 100.0 / DivCount;
            String valTmp = "0";
            div = (max - min) / DivCount;
            double val, minval = min;

            // Builds a format such as "0.00" for Digit 2; ToString renders the point with the
            // current culture's decimal separator so the labels follow the locale.
            if (Digit > 0)
            {
                valTmp += ".";
                for (cnt = 0; cnt < Digit; cnt++)
                    valTmp += "0";
            }

            // One more entry than divisions, so both ends of the axis get a tick.
            int maxcnt = DivCount + 1;

            // A fresh array replaces the constructor's, dropping any manually set points and its
            // size.
            m_ScalePoints = new PointInfo[maxcnt];

            for (cnt = 0; cnt < maxcnt; cnt++)
            {
                m_ScalePoints[cnt] = new PointInfo();
                // Positions are percentages of the axis length, from 0 to 100, whatever the data
                // range.
                m_ScalePoints[cnt].ScaleValue = cnt * DispDivScale;

                // Without the flag, DivString keeps the empty string set by PointInfo.
                if (Stringflg == true)
                {
                    // Labels climb from min, so the last one equals max up to floating rounding.
                    val = minval + cnt * div;
                    m_ScalePoints[cnt].DivString = val.ToString(valTmp);
                }
            }
            // Leaves ScaleCnt equal to the array length, so SetScalePoint calls made afterwards
            // are ignored until ScaleCnt is lowered.
            ScaleCnt = cnt;
        }

        protected void RaiseScaleEnableChanged()
        {
            // The sender is null. With no subscribers the event is null, and the resulting
            // NullReferenceException is swallowed, as is any handler exception; handlers after one
            // that throws are skipped.
            try
            {
                ScaleEnableChanged(null, new System.EventArgs());
            }
            catch (Exception)
            {
            }
        }

        // スケール表示のオン・オフの設定が変更されたときに実行される処理
        public virtual void OnScaleEnableChanged(System.EventArgs e)
        {
            // Same swallowing as RaiseScaleEnableChanged, but with this instance as sender.
            try
            {
                ScaleEnableChanged(this, e);
            }
            catch (Exception)
            {
            }            
        }
    }

    /// <summary>
    /// グラフの目盛り情報用クラス
    /// </summary>
    public class PointInfo : MarshalByRefObject, IDisposable
    {
        /// <summary>
        /// A percentage from 0 to 100 when filled by SetAutoPointInfo; whatever value the caller
        /// passes when set by SetScalePoint.
        /// </summary>
        private double m_ScaleValue;
        private Point m_Point;
        /// <summary>
        /// Starts empty, so DivString is never null unless null is assigned.
        /// </summary>
        private string m_strDiv = "";
        
		public PointInfo()
		{
		}

        public double ScaleValue
        {
            set
            {
                m_ScaleValue = value;
            }
            get
            {
                return m_ScaleValue;
            }
        }


        public string DivString
        {
            set
            {
                m_strDiv = value;
            }
            get
            {
                return m_strDiv;
            }
        }

        public Point PointCoord
        {
            set
            {
                m_Point = value;
            }
            get
            {
                return m_Point;
            }
        }

        /// <summary>
		/// インスタンスを破棄する
		/// </summary>
		public void Terminate()
		{
			// Dispose has an empty body, so neither Terminate nor Dispose changes the object's
			// state.
			Dispose();
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// インスタンスを破棄する
		/// </summary>
		public void Dispose()
		{

		}
    }


    //	====<< グラフベースクラス >>===============================================================
    /// <summary>
    /// グラフの領域を設定クラス
    /// </summary>
    public class GraphArea : System.Windows.Forms.Panel, System.ComponentModel.ISupportInitialize
    {
        public Rectangle PanelRectangle;                        // パネル描画領域
        public Rectangle GraphRectangle;                        // グラフ描画領域
        public PictureBox GraphPictureBox;                      // グラフ図領域
        public IntPtr HdcGraph = new IntPtr();                  // グラフ描画領域デバイスコンテキスト
        public IntPtr HbitmapGraph = new IntPtr();              // グラフ描画領域ビットマップ
        public IntPtr m_hdcGraphPic;                      // グラフ描画領域デバイスコンテキスト
        public Graphics m_gGraphPic;
        public Color BaseColor;
        /// <summary>
        /// REWRITE makes DisplayGraph clear the buffer before drawing; OVERWRITE draws on top of
        /// what is already there.
        /// </summary>
        public WriteType OverWriteType = WriteType.REWRITE;     // 描画方法

        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Registered drawables in drawing order; DrawImage casts each to GraphObjectBase, so any
        /// other type throws InvalidCastException on the next draw.
        /// </summary>
        private System.Collections.ArrayList m_ObjectArray;

        // マウスが下げた時のイベント通知
        public event EventHandler AreaMouseDown;
        public event EventHandler AreaMouseUp;
        public event EventHandler AreaMouseMove;
        public event EventHandler AreaDoubleClick;

        /// <summary>
        /// 基本グラフクラスの初期化
        /// </summary>
        public GraphArea()
        {
            // initialize is virtual and is called from this constructor, so a subclass override
            // runs before that subclass's own constructor body.
            InitializeComponent();
			initialize();
        }

        /// <summary>
        /// 基本グラフクラスの開放
        /// </summary>
        ~GraphArea()
        {
            // The finalizer passes false, so managed components are not disposed on the
            // finalizer thread.
            Dispose(false);
        }

        /// <summary>
        /// 後始末処理
        /// </summary>
        public virtual void Terminate()
        {
			// Passing true lets managed components be disposed as well as the GDI handles.
			Dispose(true);
        }

        /// <summary>
        /// Dispose Pattern
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
            // Runs after base.Dispose; the memory DC and bitmap are deleted and zeroed, so a later
            // Dispose, including a finalizer pass, skips them.
            ReleaseMemory(ref HdcGraph, ref HbitmapGraph);
        }

        /// <summary>
        /// Empty virtual hooks for ISupportInitialize; subclasses may override them.
        /// </summary>
        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }

        /// <summary>
        /// グラフ描画バッファを登録
        /// </summary>
        public void AddObject(System.Object obj)
        {
            // Items draw in the order added, so later ones paint over earlier ones; adding the
            // same object twice draws it twice.
            m_ObjectArray.Add(obj);
        }

        /// <summary>
        /// グラフ描画バッファを削除
        /// </summary>
        public void SubstructObject(System.Object obj)
        {
            // ArrayList.Remove takes out only the first match and does nothing when the object is
            // not present.
            m_ObjectArray.Remove(obj);
        }

        //	====<< メソッド >>=============================================================

        #region 非公開メソッド

		//	グラフエリア初期化
        /// <summary>コンポーネント編集サポート</summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

		/// <summary>グラフ描画バッファを初期化＆その内容をpictureboxに描く</summary>
		///	<param name ="HdcGraph">表示先のデバイスコンテキストデータ構造体ポインタ</param>
        public void InitializeImageBuffer(IntPtr HdcGraph,Rectangle rect)
        {
            // グラフの描画領域保持
            PanelRectangle = this.ClientRectangle;
            
            // グラフの描画コントロールを生成
            CreateGraphPanel();
            // グラフの初期化
            CreateImageBuffer();
            
            // グラフの背景領域を塗りつぶす
            ClearImageBuffer(this.HdcGraph, rect);            
        }

		/// <summary>グラフ描画バッファの内容をpictureboxに描く</summary>
        public virtual void DisplayGraph()
        {
            // In OVERWRITE mode the previous frame stays, and new drawing is layered over it.
            if (OverWriteType != WriteType.OVERWRITE)
            {
                ClearImageBuffer(HdcGraph, GraphRectangle);
            }

            // Draws into the memory DC only; nothing reaches the screen until DispImageMemory
            // copies it.
            DrawImage();

            DispImageMemory(true);
        }		
        #endregion

        #region 仮想メソッド

		/// <summary>初期化処理</summary>
		protected virtual void initialize()
		{
            // Drawables, handles and the PictureBox are set up here. The mouse events are
            // forwarded to the Area events, while no handler is attached for the picture box's
            // double click.
            m_ObjectArray = new System.Collections.ArrayList(0);
            HdcGraph = new IntPtr();
            HbitmapGraph = new IntPtr();
            GraphPictureBox = new PictureBox();
            GraphPictureBox.Paint += new PaintEventHandler(PicGraph_Paint);
            GraphPictureBox.MouseDown += new MouseEventHandler(GraphPictureBox_MouseDown);
            GraphPictureBox.MouseUp += new MouseEventHandler(GraphPictureBox_MouseUp);
            GraphPictureBox.MouseMove += new MouseEventHandler(GraphPictureBox_MouseMove);
        }

		/// <summary>描画域生成処理</summary>
        protected virtual void CreateImageBuffer()
        {
            // グラフの領域設定
            SetGraphArea();
            // The picture box is placed and sized to GraphRectangle before the buffer is built.
            SetGraphControlSize();

            //======================================================================
            // オフスクリーンバッファの作成
            //======================================================================
            //グラフィックのリソースを開放する。
            ReleaseMemory(ref HdcGraph, ref HbitmapGraph);

            // A rebuild first returns the previous HDC to its Graphics and disposes it, so each
            // call keeps only one screen DC open.
            if (m_hdcGraphPic != IntPtr.Zero)
            {
                m_gGraphPic.ReleaseHdc(m_hdcGraphPic);
                m_gGraphPic.Dispose();
            }
            //描画先とするImageオブジェクトを作成する
            //デバイスコンテキストの取得
            //描画のDC 
            m_gGraphPic = GraphPictureBox.CreateGraphics();
            // This HDC stays held for the object's life, and DispImageMemory blits to it directly.
            m_hdcGraphPic = m_gGraphPic.GetHdc();

            //Imageと同じメモリデバイスコンテキストを作成する
            HdcGraph = GraphInvoke.CreateCompatibleDC(m_hdcGraphPic);

            //Imageと同じ大きさのBitmapを作成する
            HbitmapGraph = GraphInvoke.CreateCompatibleBitmap(m_hdcGraphPic, PanelRectangle.Width, PanelRectangle.Height);

            //Bitmapをメモリデバイスコンテキストに選択する
            GraphInvoke.SelectObject(HdcGraph, HbitmapGraph);

        }

		/// <summary>グラフ描画領域設定処理</summary>
        protected virtual void SetGraphArea()
        {
            // The base class uses the whole panel; subclasses can override this to leave room for
            // axes or labels.
            GraphRectangle.X = PanelRectangle.X;
            GraphRectangle.Y = PanelRectangle.Y;
            GraphRectangle.Width = PanelRectangle.Width;
            GraphRectangle.Height = PanelRectangle.Height;
        }

        protected virtual void SetGraphControlSize()
        {
            // The picture box sits at GraphRectangle's position, so blits into its DC start at its
            // own (0, 0).
            GraphPictureBox.Location = new System.Drawing.Point(GraphRectangle.X, GraphRectangle.Y);
            GraphPictureBox.Size = new System.Drawing.Size(GraphRectangle.Width, GraphRectangle.Height);
        }

		/// <summary>グラフ描画処理</summary>
        protected virtual void DrawImage()
        {
            GraphObjectBase obj;
            for (int i = 0; i < m_ObjectArray.Count; i++)
            {
                obj = (GraphObjectBase)m_ObjectArray[i];
                // Disabled objects are skipped but stay registered.
                if (obj.Enabled == true)
                    obj.DrawImage(HdcGraph);
            }
        }

		/// <summary>グラフ描画イメージ表示処理</summary>
		///	<param name ="bDispFlg">描画フラグ true:描画外部デバイス</param>
        protected virtual void DispImageMemory(bool bDispFlg)
        {
            //偽の時はオフスクリーンのみに描画して、
            //画面には表示しない。

            //Imageのデバイスコンテキストに描く部分
            if (bDispFlg)
            {
                // Copies the top-left GraphRectangle-sized part of the memory bitmap onto the
                // picture box with a plain copy.
                GraphInvoke.BitBlt(m_hdcGraphPic,
                     0, 0, GraphRectangle.Width, GraphRectangle.Height,
                     HdcGraph, 0, 0, GraphInvoke.SRCCOPY);
                //グラフィックの完了
            }
        }
        #endregion

        #region メモリ開放処理
        /// <summary>メモリ解放処理</summary>
		/// <param name="hdcMemory">表示先のデバイスコンテキストポインター</param>
        /// <param name="hbitmap">表示先のデバイスビットマップイメージポインター</param>
        protected void ReleaseMemory(ref IntPtr hdcMemory, ref IntPtr hbitmap)
        {
            // ref parameters let this zero the caller's own fields, so repeated calls skip handles
            // already released.
            if (hdcMemory != IntPtr.Zero)
            {
                GraphInvoke.DeleteDC(hdcMemory);
                hdcMemory = IntPtr.Zero;
            }

            if (hbitmap != IntPtr.Zero)
            {
                GraphInvoke.DeleteObject(hbitmap);
                hbitmap = IntPtr.Zero;
            }
        }
        #endregion

        private void CreateGraphPanel()
        {
            this.GraphPictureBox.Name = "GraphPictureBox";
            // BaseColor must be set before InitializeImageBuffer, since the picture box and the
            // clear both read it then.
            this.GraphPictureBox.BackColor = BaseColor;
            this.GraphPictureBox.ForeColor = System.Drawing.Color.Transparent;
            this.GraphPictureBox.TabStop = false;
            this.Controls.Add(GraphPictureBox);
        }

        #region 画像バッファ領域 作成・描画・削除 処理
		/// <summary>グラフの描画バッファを初期化する</summary>
        protected void ClearImageBuffer(IntPtr hdcMemory, Rectangle MemoryRect)
        {   //描画をし終えていない時はNoImageを表示する
            //GDI+でクリアしてから表示
            IntPtr hPen = new IntPtr();
            IntPtr hBrush = new IntPtr();

            // The pen and brush share BaseColor, so Rectangle paints both the border and the
            // interior in that color, blanking the area.
            hPen = Win32ApiWrapper.CreateDrawPen(BaseColor, 1,1);
            hBrush = Win32ApiWrapper.CreateDrawBrush(BaseColor);

            GraphInvoke.SetBkMode(hdcMemory, GraphInvoke.TRANSPARENT);           // 直近の背景
            IntPtr hOldPen = GraphInvoke.SelectObject(hdcMemory, hPen);			            // ペン
            IntPtr hOldBrush = GraphInvoke.SelectObject(hdcMemory, hBrush);			        // ブラシ

            // Always starts at (0, 0); only the width and height of MemoryRect are used.
            GraphInvoke.Rectangle(hdcMemory, 0, 0, MemoryRect.Width,MemoryRect.Height);      // グラフ枠      
            
            // The previous pen and brush are selected back before deletion, because GDI objects
            // still selected into a DC are not deleted.
            GraphInvoke.SelectObject(hdcMemory, hOldPen);
            GraphInvoke.SelectObject(hdcMemory, hOldBrush);
            GraphInvoke.DeleteObject(hPen);
            GraphInvoke.DeleteObject(hBrush);
            
        }
        #endregion

        #region PictureBoxに関する処理
		/// <summary>グラフ図領域描画処理</summary>
        protected virtual void PicGraph_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            //PictureBoxのコントロールとdcを取得し、描画する
            Graphics gPic = e.Graphics;
            // The HDC from GetHdc must be released before the Graphics object is used again, hence
            // the ReleaseHdc right after the blit.
            IntPtr hdcPic = gPic.GetHdc();
            GraphInvoke.BitBlt(hdcPic,
                0, 0, GraphRectangle.Width,GraphRectangle.Height,
                HdcGraph, 0, 0, GraphInvoke.SRCCOPY);
            gPic.ReleaseHdc(hdcPic);
           
        }
        #endregion PictureBoxに関する処理

        /// <summary>マウスボタンの押下</summary>
        protected virtual void GraphPictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            // Forwarded with the picture box as sender; handlers get MouseEventArgs typed as
            // EventArgs and must cast to read the button or position.
            if (AreaMouseDown != null) AreaMouseDown(sender, e);
        }

        /// <summary>マウスボタンからの開放</summary>
        protected virtual void GraphPictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (AreaMouseUp != null) AreaMouseUp(sender, e);
        }

        /// <summary>マウスのPictureBox領域での移動</summary>
        protected virtual void GraphPictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (AreaMouseMove != null) AreaMouseMove(sender, e);

        }

        /// <summary>マウスのPictureBox領域でのダブルクリック</summary>
        protected virtual void GraphPictureBox_DoubleClick(object sender, System.EventArgs e)
        {
            if (AreaDoubleClick != null) AreaDoubleClick(sender, e);
        }

  
    }

    //	====<< グラフベースクラス >>===============================================================
    /// <summary>
    /// グラフの座標設定クラス
    /// </summary>
    public class GraphBase2D : GraphArea
    {
        /// <summary>
        /// A separate private container from GraphArea's; each class disposes its own in its
        /// Dispose.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Stored by SetGraphDatas; the shown mapping does not read it.
        /// </summary>
        public int PointCount = 10001;	// 参照点数	
        // グラフの2次元座標プロパティ
        #region プロパティ
        public int XOffset = 0;             // グラフ描画位置左寄せ
        /// <summary>
        /// Pixel margins taken off GraphRectangle in ChangeFactor: left, bottom, right and top.
        /// </summary>
        public int YOffset = 0;             // グラフ描画位置下寄せ
        public int XRightOffset = 0;        // グラフ描画位置右寄せ
        public int YTopOffset = 0;          // グラフ描画位置上寄せ

        // グラフのスケーリング用
        public double Xmax = (double)10001;
        /// <summary>
        /// With the default range of 0 to 10001, the X axis matches the default PointCount.
        /// </summary>
        public double Xmin = (double)0;
        public double Ymax = (double)100;
        public double Ymin = (double)0;

        /// <summary>
        /// Both click values start at -1.0 and are only stored here.
        /// </summary>
        private double m_XClickIndex = -1.0;
        private double m_XClickWave = -1.0;

        public double XClickIndex
        {
            set
            {
                m_XClickIndex = value;
            }
            get
            {
                return m_XClickIndex;
            }
        }

        public double XClickWave
        {
            set
            {
                m_XClickWave = value;
            }
            get
            {
                return m_XClickWave;
            }
        }

        /// <summary>
        /// A pixel coordinate is Zero + Slope * value on each axis; ChangeFactor keeps these in
        /// step with the range and rectangle.
        /// </summary>
        public double	XZero	= 0.0;										// X方向のゼロ点
		public double	XSlope	= 1.0;										// X方向のスロープ
		public double   YZero   = 0.0;										// Y方向のゼロ点
		public double	YSlope	= 1.0;										// Y方向のスロープ
        #endregion

		/// <summary> 基本グラフクラスの初期化 </summary>
        public GraphBase2D() 
        {
            // 設計時のビュー上で、拡張コントロールを配置するため初期化を行う
            InitializeComponent();
        }

		/// <summary>Disposeパターンを呼ぶだけ</summary>
        ~GraphBase2D()	
        {
            // GraphArea's finalizer still runs after this one and calls the virtual Dispose(false)
            // again, which the zeroed GDI handles make harmless.
            Dispose( false );
        }

		/// <summary>Terminateパターンを呼ぶだけ</summary>
        public override void Terminate() 
        {
            Dispose( true );
        }
        
		/// <summary>このコントロールによって使用されているすべてのリソースを破棄</summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false。</param>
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
        #region コンポーネント デザイナで生成されたコード 
        /// <summary>デザイナー サポートに必要なメソッド。コード エディタで変更しないでください</summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }		
		#endregion

        #region メソッド
		/// <summary>グラフの軸のパラメータ設定メソッド</summary>
        ///	<param name ="PointCount">参照点数</param>
        /// <param name="OverWriteType">描画方法</param>
        /// <param name="ymax">Y軸の最大値</param>
        /// <param name="ymin">Y軸の最小値</param>
        /// <param name="xmax">X軸の最大値</param>
        /// <param name="xmin">X軸の最小値</param>
        public void SetGraphDatas(int PointCount,
            WriteType OverWriteType, double ymax,double ymin, double xmax, double xmin)
        {
            // Call after InitializeImageBuffer: before then GraphRectangle is empty, so with zero
            // offsets both slopes become 0 and every value maps to one pixel.
            this.PointCount = PointCount;
            this.OverWriteType = OverWriteType;

            Ymax = ymax;
            Ymin = ymin;
            Xmax = xmax;
            Xmin = xmin;

            OnPropertyChanged();
        }

        /// <summary>プロパティ変更時に実行される処理</summary>
        protected virtual void OnPropertyChanged()
        {
            ChangeFactor();
        }


        /// <summary>
        /// 縮尺の設定処理
        /// </summary>
        protected virtual void ChangeFactor()
        {
            /* ---- グラフ描画部の座標変換係数を求める  ------ */
            // X方向
            XSlope = (GraphRectangle.Width - XOffset - XRightOffset) / (Xmax - Xmin);
            // Example: width 500, left 0, XOffset 50, XRightOffset 50, X range 0 to 100 gives
            // XSlope 4 and XZero 50, so value 25 maps to pixel 150. Xmax equal to Xmin divides by
            // zero and yields infinity or NaN rather than an exception.
            XZero = GraphRectangle.Left + XOffset - Xmin * XSlope;
            // Y方向
            YSlope = -(GraphRectangle.Height - YOffset - YTopOffset) / (Ymax - Ymin);
            // The slope is negative because screen Y grows downward. With height 300, YOffset 20,
            // YTopOffset 30 and Y range -100 to 0: YSlope -2.5 and YZero 30, so -100 maps to 280
            // and 0 maps to 30.
            YZero = GraphRectangle.Height - YOffset -  Ymin * YSlope;
        }

        /// <summary>
        /// データ変換処理(X,Y座標で渡す）
        /// </summary>
        /// <param name="XData">X座標のデータ値</param>
        /// <param name="YData">Y座標のデータ値</param>
        /// 
        public Point DataConvert(double Xdata, double Ydata)
        {
            Point p = new Point();
            p.X = DataConvertX(Xdata);
            p.Y = DataConvertY(Ydata);

            return p;            
        }

        /// <summary>
        /// データ変換処理（X座標のみ渡す)
        /// </summary>
        /// <param name="XData">X座標のデータ値</param>        
        public int DataConvertX(double Xdata)
        {
            int ret;
            if (Xdata > 0)
            {
                // The branch follows the sign of the data, not of the pixel. A pixel of 10.5
                // becomes 11 for positive data but 10 for zero or negative data; NaN or
                // out-of-range results give an unspecified int.
                ret = (int)Math.Floor(XZero + XSlope * Xdata + 0.5);
            }
            else
            {
                ret = (int)Math.Ceiling(XZero + XSlope * Xdata - 0.5);
            }

            return ret;
        }
   
        /// <summary>
        /// データ変換処理（Y座標のみ渡す)
        /// </summary>
        /// <param name="YData">Y座標のデータ値</param>        
        public int DataConvertY(double Ydata)
        {
            int ret;

            if (Ydata > 0)
            {
                // The 0.0001 nudges every result before rounding, so a pixel computed as 12.49995
                // becomes 13 rather than 12; the sign rule matches DataConvertX.
                ret = (int)Math.Floor(YZero + YSlope * Ydata + 0.0001 + 0.5);
            }
            else
            {
                ret = (int)Math.Ceiling(YZero + YSlope * Ydata + 0.0001 - 0.5);
            }

            return ret;
        }	
		#endregion
    }

}
