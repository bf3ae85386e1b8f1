/*
 * Adds axis scales to the 2D graph control: it works out tick positions, keeps a label strip on
 * the left for Y and a strip at the bottom for X, and paints the frame, tick lines and labels into
 * GDI memory DCs. initialize builds the picture boxes, ScaleInfo objects and pen and hooks their
 * events. CreateImageBuffer measures label widths and rebuilds every memory DC to the current
 * rectangles. DrawScale renders the scale background, shows the label buffers and seeds HdcGraph
 * and HdcGraphCopy from it. DisplayGraph later restores HdcGraph from HdcGraphCopy before data is
 * drawn. SyncObj guards the buffer copies.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace GraphLibrary
{
	/// <summary>
	/// ScaleGraph2D の概要の説明です。
	/// </summary>
	public class ScaleGraph2D : GraphBase2D,ISupportInitialize
	{
		#region フィールド定義

		public const string DEFAULT_FONT_NAME = "ＭＳ ゴシック";	// デフォルトのフォント名

		/// <summary>
		/// Panel-coordinate rectangle of the Y label strip, set by SetYScaleArea; it also sizes the
		/// HdcScale bitmap and the Y picture box.
		/// </summary>
		public Rectangle ScaleRectangle;		// Y軸の領域
		/// <summary>
		/// Memory DC holding the Y labels in m_hbitmapScale; DrawYText draws into it, and
		/// PicScale_Paint and DispScaleImageMemory copy it to the screen.
		/// </summary>
		public IntPtr HdcScale;
		IntPtr m_hbitmapScale;
		public PictureBox ScalePictureBox;	// Y軸描画エリア
		/// <summary>
		/// Graphics and HDC kept open on ScalePictureBox from GetYScaleHDC until the next rebuild
		/// or Dispose(true); a nonzero handle means ReleaseHdc must run before the Graphics is
		/// disposed.
		/// </summary>
		public System.Drawing.Graphics m_gScalePic;
		public IntPtr m_hdcScalePic;

		/// <summary>
		/// SetXScaleArea sets this at the bottom of the panel, but SetXScalePicSize then rebases it
		/// to origin 0,0, so afterwards it carries only the size and the position lives in
		/// ScaleXPictureBox.Location.
		/// </summary>
		public Rectangle ScaleXRectangle;		// X軸の領域
		public IntPtr m_hdcScaleX;
		IntPtr m_hbitmapScaleX;
		public PictureBox ScaleXPictureBox;	// X軸描画エリア
		public System.Drawing.Graphics m_gScaleXPic;
		public IntPtr m_hdcScaleXPic;

		/// <summary>
		/// Snapshot of the scale background (frame, grid, division marks) that DisplayGraph copies
		/// back into HdcGraph before each data draw.
		/// </summary>
		public IntPtr HdcGraphCopy;
		IntPtr m_hbitmapGraphCopy;
		/// <summary>
		/// Buffer that DrawScale draws the frame and tick lines into, sized to GraphRectangle like
		/// HdcGraphCopy.
		/// </summary>
		public IntPtr HdcScaleArea;
		IntPtr m_hbitmapScaleArea;

		/// <summary>
		/// Width, kind and color are the inputs of CreateDrawPen; each of their setters deletes
		/// HPenScale and builds a new one from all three.
		/// </summary>
		int m_LineWidth;
		uint m_LineKind;
		Color m_ScaleColor = Color.FromArgb(102, 102, 102);
		public IntPtr HPenScale;	// スケールのペンハンドル
		IntPtr m_hfontScale;		// フォント

		public ScaleInfo XScaleInfo;		// X軸情報
		public ScaleInfo YScaleInfo;		// Y軸情報

		/// <summary>
		/// Shared point buffer for Polyline: PanelLine fills all five slots to close the frame,
		/// tick and division lines use only the first two.
		/// </summary>
		PInvoke.POINT[] m_PlotData;	// ペンで描く範囲

		/// <summary>
		/// コンパイル時に null 以外の値を指定した同期オブジェクトの作成
		/// </summary>
		public object SyncObj = typeof(ScaleGraph2D);

		/// <summary>
		/// Background color for labels, filled from BaseColor in CreateScalePanel; m_colorText
		/// comes from TextColor or ScaleColor.
		/// </summary>
		COLORREF m_TextBackGround;
		COLORREF m_colorText;

		/// <summary>
		/// Fixed pixel width per character; every label width and offset is character count times
		/// this, e.g. "100.0" gives 5 × 8 = 40 px.
		/// </summary>
		public int FontWidth = 8;
		public IntPtr TextFontScale
		{
			set
			{
				// The control owns the font handle, so the previous one is deleted before the new
				// handle is stored.
				if (m_hfontScale != IntPtr.Zero)
				{
					Win32ApiWrapper.DeleteDrawFont(ref m_hfontScale);
				}
				m_hfontScale = value;
			}
			get { return m_hfontScale; }
		}
		public System.Drawing.Color TextColor
		{
			get
			{
				return Color.FromArgb(m_colorText.red, m_colorText.green, m_colorText.blue);
			}
			set
			{
				m_colorText.red = value.R;
				m_colorText.green = value.G;
				m_colorText.blue = value.B;
			}
		}
		public System.Drawing.Color ScaleColor
		{
			get
			{
				return m_ScaleColor;
			}
			set
			{
				// Setting ScaleColor also overwrites the text color, then rebuilds both the pen
				// and the font handle.
				m_ScaleColor = value;
				m_colorText.red = m_ScaleColor.R;
				m_colorText.green = m_ScaleColor.G;
				m_colorText.blue = m_ScaleColor.B;
				Win32ApiWrapper.DeleteDrawPen(ref HPenScale);
				HPenScale = Win32ApiWrapper.CreateDrawPen(ScaleColor, ScaleWidth, LineKind);
				Win32ApiWrapper.DeleteDrawFont(ref m_hfontScale);
				m_hfontScale = Win32ApiWrapper.CreateDrawFont(Font.Name, (int)GetFont().Size);
			}
		}
		public int ScaleWidth
		{
			get { return m_LineWidth; }
			set
			{
				m_LineWidth = value;
				Win32ApiWrapper.DeleteDrawPen(ref HPenScale);
				HPenScale = Win32ApiWrapper.CreateDrawPen(ScaleColor, ScaleWidth, LineKind);
			}
		}
		public uint LineKind
		{
			get { return m_LineKind; }
			set
			{
				m_LineKind = value;
				Win32ApiWrapper.DeleteDrawPen(ref HPenScale);
				HPenScale = Win32ApiWrapper.CreateDrawPen(ScaleColor, ScaleWidth, m_LineKind);
			}
		}
		/// <summary>
		/// Handshake between the X and Y setters: whichever axis is configured second triggers
		/// DrawScale and clears both flags, so one redraw follows a pair of calls.
		/// </summary>
		bool m_ScaleXSetted;
		bool m_ScaleYSetted;
		/// <summary>
		/// When set, short marks of total length m_nDivLineLength are drawn midway between ticks,
		/// across the middle tick of the other axis.
		/// </summary>
		public bool m_nDivXLineWriteFlg;
		public bool m_nDivYLineWriteFlg;
		public int m_nDivLineLength = 8;
		DrawUnderScaleDelegate m_DrawUnderScaleDelegate;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion

		#region プロパティ

		///<summary>
		///下地描画メソッドへの参照を取得/設定を行います。
		///</summary>
		public DrawUnderScaleDelegate DrawUnderScale
		{
			set
			{
				m_DrawUnderScaleDelegate = value;
			}
			get
			{
				return m_DrawUnderScaleDelegate;
			}
		}

		#endregion

		#region コンストラクタ

		/// <summary>
		/// ScaleGraph2Dのインスタンスを生成します。
		/// </summary>
		public ScaleGraph2D()
		{
		}

		#endregion

		#region デストラクタ

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		~ScaleGraph2D()
		{
			// false keeps the finalizer away from managed objects such as the picture box
			// Graphics.
			Dispose(false);
		}

		#endregion

		#region メソッド

		#region オーバーライドメソッド

		///<summary>
		///リソースの解放を行います。
		///</summary>
		public override void Terminate()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// このコントロールに使用されているリソースのクリーンアップを行います。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			Win32ApiWrapper.DeleteDrawPen(ref HPenScale);

			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);

			// Each memory DC is released together with its selected bitmap.
			ReleaseMemory(ref HdcScale, ref m_hbitmapScale);
			ReleaseMemory(ref m_hdcScaleX, ref m_hbitmapScaleX);
			ReleaseMemory(ref HdcGraphCopy, ref m_hbitmapGraphCopy);
			ReleaseMemory(ref HdcScaleArea, ref m_hbitmapScaleArea);

			Win32ApiWrapper.DeleteDrawPen(ref HPenScale);
			Win32ApiWrapper.DeleteDrawFont(ref m_hfontScale);

			// The Graphics objects are managed, so they are released only on an explicit dispose,
			// returning the HDC before Dispose.
			if (disposing && m_hdcScalePic != IntPtr.Zero)
			{
				m_gScalePic.ReleaseHdc(m_hdcScalePic);
				m_gScalePic.Dispose();
				m_hdcScalePic = IntPtr.Zero;
			}

			if (disposing && m_hdcScaleXPic != IntPtr.Zero)
			{
				m_gScaleXPic.ReleaseHdc(m_hdcScaleXPic);
				m_gScaleXPic.Dispose();
				m_hdcScaleXPic = IntPtr.Zero;
			}
		}

		#endregion

		/// <summary>
		/// デザイナ作成用メソッド
		/// </summary>
		public System.Drawing.Font GetFont()
		{
			return Font;
		}

		/// <summary>
		/// デザイナ作成用メソッド
		/// </summary>
		public void SetFont(System.Drawing.Font value)
		{
			// Replaces Font and rebuilds the GDI font from it; the size is truncated, so 9.75
			// becomes 9.
			Font = value;
			if (m_hfontScale != IntPtr.Zero)
			{
				Win32ApiWrapper.DeleteDrawFont(ref m_hfontScale);
			}
			m_hfontScale = Win32ApiWrapper.CreateDrawFont(Font.Name, (int)value.Size);
		}

		/// <summary>
		/// X軸をオートスケーリングで設定します。
		/// </summary>
		public void SetXAutoScale(int divCount, string unit, int digit, bool flg)
		{
			XScaleInfo.XAxis = true;
			XScaleInfo.Stringflg = flg;
			// Auto ticks are generated from the current Xmax and Xmin; ChangeFactor regenerates
			// them when the range changes while AutoSet is true.
			XScaleInfo.AutoScaleSet(divCount, unit, digit, flg, Xmax, Xmin);
			XScaleInfo.AutoSet = true;
			XScaleInfo.Enabled = true;
			m_ScaleXSetted = true;
			// Y already configured: draw now and reset the handshake so the next pair of calls
			// redraws again.
			if (m_ScaleYSetted == true)
			{
				DrawScale();
				m_ScaleXSetted = false;
				m_ScaleYSetted = false;
			}
		}
		/// <summary>
		/// X軸をマニュアルスケーリングで設定します。
		/// </summary>
		public void SetXManualScale(ManualScaleInfo[] info, bool flg)
		{
			XScaleInfo.XAxis = true;
			XScaleInfo.Stringflg = flg;
			XScaleInfo.AutoSet = false;
			// The count is reset and a fresh array with one slot per entry installed before
			// SetScalePoint adds the caller's positions and strings in order.
			XScaleInfo.ScaleCnt = 0;
			PointInfo[] p = new PointInfo[info.Length];
			XScaleInfo.SetScalePoints(p);
			for (int i = 0; i < info.Length; i++)
			{
				XScaleInfo.SetScalePoint(info[i].Position, info[i].DivString);
			}
			XScaleInfo.Enabled = true;
			m_ScaleXSetted = true;
			if (m_ScaleYSetted == true)
			{
				DrawScale();
				m_ScaleXSetted = false;
				m_ScaleYSetted = false;
			}
		}
		/// <summary>
		/// Y軸をオートスケーリングで設定します。
		/// </summary>
		public void SetYAutoScale(int divCount, string unit, int digit, bool flg)
		{	
			// Same sequence as SetXAutoScale, but against Ymax and Ymin with XAxis false.
			YScaleInfo.XAxis = false;	
			YScaleInfo.Stringflg = flg;
			YScaleInfo.AutoScaleSet(divCount, unit, digit, flg, Ymax, Ymin);
			YScaleInfo.AutoSet = true;
			YScaleInfo.Enabled = true;
			m_ScaleYSetted = true;
			if (m_ScaleXSetted == true)
			{
				DrawScale();
				m_ScaleXSetted = false;
				m_ScaleYSetted = false;
			}
		}
		/// <summary>
		/// Y軸をマニュアルスケーリングで設定します。
		/// </summary>
		public void SetYManualScale(ManualScaleInfo[] info, bool flg)
		{
			// Same sequence as SetXManualScale for the Y axis.
			YScaleInfo.XAxis = false;
			YScaleInfo.Stringflg = flg;
			YScaleInfo.AutoSet = false;
			YScaleInfo.ScaleCnt = 0;
			PointInfo[] p = new PointInfo[info.Length];
			YScaleInfo.SetScalePoints(p);
			for (int i = 0; i < info.Length; i++)
			{
				YScaleInfo.SetScalePoint(info[i].Position, info[i].DivString);
			}
			YScaleInfo.Enabled = true;
			m_ScaleYSetted = true;
			if (m_ScaleXSetted == true)
			{
				DrawScale();
				m_ScaleXSetted = false;
				m_ScaleYSetted = false;
			}
		}
		/// <summary>
		/// XスケールもしくはYスケールの有効/無効状態が変化したイベントハンドラ
		/// </summary>
		void OnScaleEnableChanged(object sender, EventArgs e)
		{
			// Toggling either axis redraws the whole scale at once.
			DrawScale();
		}

		protected override void initialize()
		{
			base.initialize();
			// Handles start at zero so the release and rebuild checks see nothing to free.
			HdcScale = new IntPtr();
			m_hbitmapScale = new IntPtr();
			m_hdcScaleX = new IntPtr();
			m_hbitmapScaleX = new IntPtr();
			HPenScale = new IntPtr();

			// スケール用の画面や該当領域
			ScalePictureBox = new PictureBox();
			ScaleXPictureBox = new PictureBox();
			XScaleInfo = new ScaleInfo(true, 10);
			YScaleInfo = new ScaleInfo(false, 10);

			// スケール用の外周線の領域
			HPenScale = Win32ApiWrapper.CreateDrawPen(ScaleColor, ScaleWidth, LineKind);
			m_PlotData = new PInvoke.POINT[5];

			m_TextBackGround = new COLORREF();
			m_colorText = new COLORREF();

			// Both axes share one handler, so enabling or disabling either repaints both.
			XScaleInfo.ScaleEnableChanged += new ScaleEnableChangedEventHandler(OnScaleEnableChanged);
			YScaleInfo.ScaleEnableChanged += new ScaleEnableChangedEventHandler(OnScaleEnableChanged);

			// Repaints copy from the memory DCs, so the label strips survive being covered and
			// uncovered.
			ScalePictureBox.Paint += new PaintEventHandler(PicScale_Paint);
			ScaleXPictureBox.Paint += new PaintEventHandler(PicScaleX_Paint);
		}

		protected override void CreateImageBuffer()
		{
			// CreateScalePanel adds or removes the label boxes by Stringflg; ChangeFactor
			// refreshes auto ticks; GetScaleLength sets the ScaleLength values that SetYScaleArea,
			// SetXScaleArea and SetGraphDrawArea read.
			CreateScalePanel();
			ChangeFactor();
			GetScaleLength(YScaleInfo);
			GetScaleLength(XScaleInfo);
			base.CreateImageBuffer();
			// Old DCs and bitmaps are freed before new ones are made at the new sizes, so a
			// rebuild replaces handles instead of piling them up.
			ReleaseMemory(ref HdcScale, ref m_hbitmapScale);
			ReleaseMemory(ref m_hdcScaleX, ref m_hbitmapScaleX);
			ReleaseMemory(ref HdcGraphCopy, ref m_hbitmapGraphCopy);
			ReleaseMemory(ref HdcScaleArea, ref m_hbitmapScaleArea);
			GetYScaleHDC();
			GetXScaleHDC();
			GetGraphCopyHDC();
			ChangeFactor();
		}
		/// <summary>
		/// Y軸目盛りエリア用メモリの作成
		/// </summary>
		void GetYScaleHDC()
		{
			// A previously held HDC is returned and its Graphics disposed before a new pair is
			// taken from the picture box.
			if (m_hdcScalePic != IntPtr.Zero)
			{
				m_gScalePic.ReleaseHdc(m_hdcScalePic);
				m_gScalePic.Dispose();
			}
			m_gScalePic = this.ScalePictureBox.CreateGraphics();
			m_hdcScalePic = m_gScalePic.GetHdc();

			// The bitmap is sized to ScaleRectangle and selected into the DC, so everything drawn
			// into HdcScale lands in it.
			HdcScale = PInvoke.CreateCompatibleDC(m_hdcScalePic);
			m_hbitmapScale = PInvoke.CreateCompatibleBitmap(m_hdcScalePic, ScaleRectangle.Width, ScaleRectangle.Height);
			PInvoke.SelectObject(HdcScale, m_hbitmapScale);
		}
		/// <summary>
		/// X軸目盛りエリア用メモリの作成
		/// </summary>
		void GetXScaleHDC()
		{
			if (m_hdcScaleXPic != IntPtr.Zero)
			{
				m_gScaleXPic.ReleaseHdc(m_hdcScaleXPic);
				m_gScaleXPic.Dispose();
			}
			m_gScaleXPic = this.ScaleXPictureBox.CreateGraphics();

			m_hdcScaleXPic = m_gScaleXPic.GetHdc();
			m_hdcScaleX = PInvoke.CreateCompatibleDC(m_hdcScaleXPic);
			m_hbitmapScaleX = PInvoke.CreateCompatibleBitmap(m_hdcScaleXPic, ScaleXRectangle.Width, ScaleXRectangle.Height);
			PInvoke.SelectObject(m_hdcScaleX, m_hbitmapScaleX);
		}
		/// <summary>
		/// グラフ複写エリア用メモリの作成
		/// </summary>
		void GetGraphCopyHDC()
		{
			// Both buffers are compatible with the graph picture DC and sized to GraphRectangle so
			// CopyImageMemory can move images between them and HdcGraph.
			HdcGraphCopy = PInvoke.CreateCompatibleDC(m_hdcGraphPic);
			m_hbitmapGraphCopy = PInvoke.CreateCompatibleBitmap(m_hdcGraphPic, GraphRectangle.Width, GraphRectangle.Height);
			PInvoke.SelectObject(HdcGraphCopy, m_hbitmapGraphCopy);

			HdcScaleArea = PInvoke.CreateCompatibleDC(m_hdcGraphPic);
			m_hbitmapScaleArea = PInvoke.CreateCompatibleBitmap(m_hdcGraphPic, GraphRectangle.Width, GraphRectangle.Height);
			PInvoke.SelectObject(HdcScaleArea, m_hbitmapScaleArea);
		}
		/// <summary>
		/// グラフ描画エリアを返します。
		/// </summary>
		protected override void SetGraphArea()
		{
			// Order matters: SetGraphDrawArea subtracts ScaleXRectangle.Height, so the X strip
			// must be laid out before the graph area.
			SetYScaleArea();
			SetXScaleArea();
			SetGraphDrawArea();
		}
		/// <summary>
		/// スケール描画エリア(Y)を返します。
		/// </summary>
		void SetYScaleArea()
		{
			Rectangle localRectChildA;
			localRectChildA = new Rectangle();
			localRectChildA.X = PanelRectangle.X;
			localRectChildA.Y = PanelRectangle.Y;
			// The Y strip spans the full panel height with the measured label width, e.g.
			// ScaleLength 32 gives a 32 px strip at the panel's left edge.
			localRectChildA.Width = YScaleInfo.ScaleLength;
			localRectChildA.Height = PanelRectangle.Height;
			ScaleRectangle = localRectChildA;
		}
		/// <summary>
		/// スケール描画エリア(X)を返します。
		/// </summary>
		void SetXScaleArea()
		{
			Rectangle localRectChildX;
			localRectChildX = new Rectangle();
			localRectChildX.X = YScaleInfo.ScaleLength;
			// The X strip is one text row (font size + 2) at the bottom, right of the Y strip;
			// e.g. panel 400×300, font 9, ScaleLength 32 gives (32, 289) with size 368×11.
			localRectChildX.Y = PanelRectangle.Height - ((int)GetFont().Size + 2);
			localRectChildX.Width = PanelRectangle.Width - YScaleInfo.ScaleLength;
			localRectChildX.Height = (int)GetFont().Size + 2;
			ScaleXRectangle = localRectChildX;
		}
		/// <summary>
		/// グラフ描画エリアを返します。
		/// </summary>
		void SetGraphDrawArea()
		{
			Rectangle localRectChild;
			localRectChild = new Rectangle();
			localRectChild = GraphRectangle;
			localRectChild.X = YScaleInfo.ScaleLength;
			localRectChild.Y = PanelRectangle.Y;
			localRectChild.Width = PanelRectangle.Width - localRectChild.X;
			localRectChild.Height = PanelRectangle.Height;
			// The graph area gives up the bottom text row only when X labels are enabled and
			// shown; with the numbers above it becomes (32, 0) with size 368×289.
			if ((XScaleInfo.Enabled == true) && (XScaleInfo.Stringflg == true))
			{
				localRectChild.Height = localRectChild.Height - ScaleXRectangle.Height;
			}
			GraphRectangle = localRectChild;
		}
		/// <summary>
		/// ControlのSizeを元にグラフエリアのサイズを得る
		/// </summary>
		protected override void SetGraphControlSize()
		{
			// After the base sizing, the graph rectangle is rebased to the origin and both label
			// boxes are placed at their strip rectangles.
			base.SetGraphControlSize();
			SetGraphPicSize();
			SetYScalePicSize();
			SetXScalePicSize();
		}
		/// <summary>
		/// グラフ領域用ピクチャーボックスサイズを設定する
		/// </summary>
		void SetGraphPicSize()
		{
			Rectangle localRectChild;
			localRectChild = new Rectangle();
			// Only the size is kept, since drawing into the graph buffers uses local coordinates
			// starting at 0,0.
			localRectChild.X = 0;
			localRectChild.Y = 0;
			localRectChild.Width = GraphRectangle.Width;
			localRectChild.Height = GraphRectangle.Height;
			GraphRectangle = localRectChild;
		}
		/// <summary>
		/// Y軸目盛り表示領域ピクチャーボックスサイズを設定する
		/// </summary>
		void SetYScalePicSize()
		{
			ScalePictureBox.Location = new Point(ScaleRectangle.X, ScaleRectangle.Y);
			ScalePictureBox.Size = new Size(ScaleRectangle.Width, ScaleRectangle.Height);
		}
		/// <summary>
		/// X軸目盛り表示領域ピクチャーボックスサイズを設定する
		/// </summary>
		void SetXScalePicSize()
		{
			Rectangle localRectChild;
			localRectChild = new Rectangle();
			ScaleXPictureBox.Location = new Point(ScaleXRectangle.X, ScaleXRectangle.Y);
			ScaleXPictureBox.Size = new Size(ScaleXRectangle.Width, ScaleXRectangle.Height);
			localRectChild.X = 0;
			localRectChild.Y = 0;
			localRectChild.Height = ScaleXRectangle.Height;
			localRectChild.Width = ScaleXRectangle.Width;
			ScaleXRectangle = localRectChild;
		}
		/// <summary>
		/// グラフ描画エリア用メモリとパネルのメモリDCを重ねて
		/// パネルのメモリ(グラフ描画エリア)に書き込む
		/// </summary>
		protected virtual void DispScaleImageMemory()
		{
			// Copies both label buffers onto the picture box DCs held open by GetXScaleHDC and
			// GetYScaleHDC.
			PInvoke.BitBlt(m_hdcScaleXPic, 0, 0, PanelRectangle.Width, PanelRectangle.Height, m_hdcScaleX, 0, 0, 0x00CC0020u);
			PInvoke.BitBlt(m_hdcScalePic, 0, 0, PanelRectangle.Width, PanelRectangle.Height, HdcScale, 0, 0, 0x00CC0020u);
		}
		protected override void OnPropertyChanged()
		{
			base.OnPropertyChanged();
			DrawScale();
		}
		/// <summary>
		/// スケール画面を書く
		/// </summary>
		public virtual void DrawScale()
		{
			lock (SyncObj)
			{
				// The scale buffer is reset under the same lock DisplayGraph uses, so a data draw
				// never copies a half-cleared background.
				InitializeImageBuffer(HdcScaleArea, GraphRectangle);
				ClearImageBuffer(HdcScaleArea, GraphRectangle);
			}
			// Tick pixel positions are recomputed from the current ranges before any line or label
			// uses them.
			GetPointCoordinates(YScaleInfo);
			GetPointCoordinates(XScaleInfo);
			// Frame and X tick lines go into HdcScaleArea; X labels go into m_hdcScaleX and are
			// drawn only when Stringflg is set.
			if (XScaleInfo.Enabled == true)
			{
				ClearImageBuffer(m_hdcScaleX, ScaleXRectangle);
				DrawXScaleLine();
				if (XScaleInfo.Stringflg == true)
				{
					DrawXScaleString();
				}
			}
			if (YScaleInfo.Enabled == true)
			{
				ClearImageBuffer(HdcScale, ScaleRectangle);
				DrawYScaleLine();
				if (YScaleInfo.Stringflg == true)
				{
					DrawYScaleString();
				}
			}
			// The caller's drawing runs after both axes are in HdcScaleArea and before any buffer
			// is shown or copied.
			DrawUnderScaleLine();
			DispScaleImageMemory();
			DispImageMemory(false);
			// The finished scale area becomes HdcGraphCopy, and HdcGraph starts from it;
			// HdcGraphCopy is kept for later DisplayGraph calls.
			lock (SyncObj)
			{
				CopyImageMemory(HdcGraphCopy, HdcScaleArea);
				CopyImageMemory(HdcGraph, HdcGraphCopy);
			}
		}
		/// <summary>
		/// Y軸X軸の間の描画範囲に下地を描画します。
		/// </summary>
		protected virtual void DrawUnderScaleLine()
		{
			if (m_DrawUnderScaleDelegate != null)
			{
				try
				{
					// Any exception from the callback is caught and discarded, so DrawScale still
					// goes on to show the buffers.
					m_DrawUnderScaleDelegate();
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// 指定したメモリDCを転送元メモリにコピーする
		/// </summary>
		protected void CopyImageMemory(IntPtr memDest, IntPtr memSource)
		{
			// Copies a panel-sized block from the source origin to the destination origin.
			PInvoke.BitBlt(memDest, 0, 0, PanelRectangle.Width, PanelRectangle.Height, memSource, 0, 0, 0x00CC0020u);
		}
		/// <summary>
		/// スケール画面を描く
		/// </summary>
		public override void DisplayGraph()
		{
			lock (SyncObj)
			{
				// Unless in overwrite mode, HdcGraph is reset to the scale background before each
				// data draw, wiping the previous data.
				if (OverWriteType != WriteType.OVERWRITE)
				{
					CopyImageMemory(HdcGraph, HdcGraphCopy);
				}
				DrawImage();
				DispImageMemory(true);
			}
		}
		/// <summary>
		/// スケール座標を計算する
		/// </summary>
		public virtual void GetPointCoordinates(ScaleInfo scaleinfo)
		{
			// ScaleValue is a percentage of the axis range; each point's pixel position is written
			// into the array from GetScalePoints, which the line and label methods read back.
			PointInfo[] pt = scaleinfo.GetScalePoints();
			Point pointcoord = new Point();
			for (int i = 0; i < scaleinfo.ScaleCnt; i++)
			{
				if (scaleinfo.XAxis == true)
				{
					pointcoord = GetXPoint(pt[i].ScaleValue);
					pt[i].PointCoord = pointcoord;
				}
				else
				{
					pointcoord = GetYPoint(pt[i].ScaleValue);
					pt[i].PointCoord = pointcoord;
				}
			}
		}
		/// <summary>
		/// スケールの有効無効を考慮して表示する軸文字列の最大桁数を求める(ピクセル)
		/// </summary>
		void GetScaleLength(ScaleInfo scaleinfo)
		{
			// Label width in pixels: the widest DivString times FontWidth; for Y it is at least
			// (unit length + 2) × FontWidth to fit "[unit]". E.g. labels "0", "50", "100" and unit
			// "mm" give max(24, 32) = 32.
			int StringLength = 0;
			scaleinfo.ScaleLength = 0;
			int i;
			PointInfo[] pt = scaleinfo.GetScalePoints();
			if (scaleinfo.Enabled == true)
			{
				if (scaleinfo.Stringflg == true)
				{
					for (i = 0; i < scaleinfo.ScaleCnt; i++)
					{
						StringLength = pt[i].DivString.Length * FontWidth;
						if (scaleinfo.ScaleLength < StringLength)
						{
							scaleinfo.ScaleLength = StringLength;
						}
					}
					StringLength = scaleinfo.ScaleLength;
					if (scaleinfo.XAxis == false && (scaleinfo.UnitString.Length + 2) * FontWidth > StringLength)
					{	// Yの単位文字数+2文字を加算
						StringLength = (scaleinfo.UnitString.Length + 2) * FontWidth;
					}
				}
				scaleinfo.ScaleLength = StringLength;
				// A zero width turns labels off, so no strip is reserved for this axis.
				if (scaleinfo.ScaleLength == 0)
				{
					scaleinfo.Stringflg = false;
				}
			}
			else
			{
				// A disabled axis reserves no space and shows no labels.
				scaleinfo.ScaleLength = 0;
				scaleinfo.Stringflg = false;
			}
		}
		/// <summary>
		/// X軸文字列を描画する
		/// </summary>
		public void DrawXScaleString()
		{
			PInvoke.SetBkMode(m_hdcScaleX, 2);
			PInvoke.SelectObject(m_hdcScaleX, m_hfontScale);
			PInvoke.SetBkColor(m_hdcScaleX, m_TextBackGround);
			PInvoke.SetTextColor(m_hdcScaleX, m_colorText);
			DrawText();
		}
		void DrawText()
		{
			PointInfo p;
			int x;
			string dstring;
			// every is how many labels are skipped between two drawn ones; the loop steps by every
			// + 1.
			int every = 0;
			ScaleInfo xscaleinfo = XScaleInfo;
			bool overscale = false;
			if (XScaleInfo.AutoSet == true)
			{
				every = DrawXAutoString();
			}
			else
			{
				every = 0;
			}
			// -1 means no thinning fit, so the step becomes DivCount; DivCount 10 draws indices 0,
			// 10, 20 and so on.
			if (every == -1)
			{
				every = xscaleinfo.DivCount - 1;
			}
			for (int i = 0; i < xscaleinfo.ScaleCnt; i += (every + 1))
			{
				p = xscaleinfo.GetScalePoints()[i];
				x = p.PointCoord.X;
				dstring = p.DivString;
				// A label that would run past the right edge is right-aligned to end at its tick,
				// with "[unit]" prefixed; e.g. width 368, tick at 366, "[mm]100" is 56 px wide, so
				// it starts at x 310.
				if (p.PointCoord.X > (GraphRectangle.Width - dstring.Length * FontWidth))
				{
					if (xscaleinfo.UnitString != "")
					{
						dstring = "[" + xscaleinfo.UnitString + "]" + p.DivString;
						overscale = true;
					}
					x = x - (dstring.Length * FontWidth);
				}
				else if (i == xscaleinfo.ScaleCnt - 1)
				{
					// The last label is centered when label plus bracketed unit fit to the right;
					// otherwise the unit is prefixed and the text starts at the tick.
					if (p.PointCoord.X > (GraphRectangle.Width - (dstring.Length + xscaleinfo.UnitString.Length + 2) * FontWidth))
					{
						if (xscaleinfo.UnitString != "")
						{
							dstring = "[" + xscaleinfo.UnitString + "]" + p.DivString;
							overscale = true;
						}
					}
					else
					{
						x = x - (dstring.Length * FontWidth / 2);
					}
				}
				else
				{
					// Other labels are centered on their tick only when the tick lies farther from
					// the left edge than the label is wide; closer ticks start the text at the
					// tick.
					if (p.PointCoord.X > dstring.Length * FontWidth)
					{
						x = x - (dstring.Length * FontWidth / 2);
					}
				}
				PInvoke.TextOut(m_hdcScaleX, x, 0, dstring, dstring.Length);
			}
			// The unit is written once, right-aligned to the graph width, unless a label already
			// carried it.
			if (overscale == false && xscaleinfo.UnitString != "")
			{
				dstring = "[" + xscaleinfo.UnitString + "]";
				x = GraphRectangle.Width - dstring.Length * FontWidth;
				PInvoke.TextOut(m_hdcScaleX, x, 0, dstring, dstring.Length);
			}
		}
		/// <summary>
		/// Returns 0 when all DivCount + 1 labels fit, 1 to draw every other label, 2 for every
		/// third, or -1 if nothing fits. E.g. DivCount 10, len 40, no unit, width 368: 11 × 40 =
		/// 440 is too wide; 10 is even, so i becomes 6 and 6 × 40 = 240 fits, giving 1.
		/// </summary>
		int DrawXAutoString()
		{
			int i, every;
			int unitlen = XScaleInfo.UnitString.Length;
			int len = XScaleInfo.ScaleLength;
			// x軸文字列が表示可能な間の間隔を求める
			i = XScaleInfo.DivCount;
			every = -1;
			if ((i + 1) * len + unitlen * FontWidth < ScaleXRectangle.Width)
			{
				every = 0;
				return every;
			}
			// Halving needs an even count and thirds a count divisible by 3; the search stops once
			// the reduced count is 6 or less, or neither division applies.
			while (i > 6)
			{
				if ((i + 1) * len + unitlen * FontWidth > ScaleXRectangle.Width && i % 2 == 0)
				{
					i = i / 2 + 1;           // 始点と終点を足してあるので+1する
					if (i * len + unitlen * FontWidth < ScaleXRectangle.Width)
					{
						every = 1;
						break;
					}
				}
				else if ((i + 1) * len + unitlen * FontWidth > ScaleXRectangle.Width && i % 3 == 0)
				{
					i = i / 3 + 1;
					if (i * len + unitlen * FontWidth < ScaleXRectangle.Width)
					{
						every = 2;
						break;
					}
				}
				else
				{
					break;
				}
			}
			return every;
		}
		/// <summary>
		/// X軸目盛り線を描画する
		/// </summary>
		public void DrawXScaleLine()
		{
			PInvoke.SetBkMode(HdcScaleArea, 2);
			// The pen must be selected into the scale area DC before DrawLine's Polyline calls.
			PInvoke.SelectObject(HdcScaleArea, HPenScale);
			DrawLine();
		}
		void DrawLine()
		{
			int i;
			int iGrid = 0;
			PointInfo p = new PointInfo();
			ScaleInfo xscaleinfo = XScaleInfo;
			PointInfo[] pt = xscaleinfo.GetScalePoints();
			Rectangle localcd = GraphRectangle;

			// The frame is drawn first; the loop skips the first and last ticks, leaving the outer
			// edges to the frame.
			PanelLine();
			for (i = 1; i < xscaleinfo.ScaleCnt - 1; i++)
			{
				p = pt[i];
				iGrid = 0;
				m_PlotData[iGrid].X = p.PointCoord.X;
				m_PlotData[iGrid++].Y = localcd.Height - YOffset;
				m_PlotData[iGrid].X = p.PointCoord.X;
				// Each tick rises from the bottom inset by ScaleSize percent of the plot height;
				// e.g. height 289, YOffset 20, YTopOffset 10, ScaleSize 10 gives a line from 269
				// up to 269 − 25 = 244.
				m_PlotData[iGrid++].Y = localcd.Height - YOffset - ((localcd.Height - YOffset - YTopOffset) * xscaleinfo.ScaleSize / 100);
				PInvoke.Polyline(HdcScaleArea, m_PlotData, 2);
			}
			if (m_nDivXLineWriteFlg == true)
			{
				int m_nCenterIndex = 0;
				PointInfo pc = new PointInfo();
				PointInfo[] xpt = XScaleInfo.GetScalePoints();
				PointInfo[] ypt = YScaleInfo.GetScalePoints();
				int halfLength = m_nDivLineLength / 2;

				// The marks sit on the Y position of the middle Y tick; 11 Y ticks give index 5.
				m_nCenterIndex = (YScaleInfo.ScaleCnt - 1) / 2;
				pc = ypt[m_nCenterIndex];

				for (int j = 0; j < XScaleInfo.ScaleCnt - 1; j++)
				{
					// Each mark's X is the midpoint in pixels between two neighbouring X ticks.
					m_PlotData[0].X = (xpt[j].PointCoord.X + xpt[j + 1].PointCoord.X) / 2;
					m_PlotData[0].Y = pc.PointCoord.Y - halfLength;

					m_PlotData[1].X = (xpt[j].PointCoord.X + xpt[j + 1].PointCoord.X) / 2;
					m_PlotData[1].Y = pc.PointCoord.Y + halfLength + 1;

					PInvoke.Polyline(HdcScaleArea, m_PlotData, 2);
				}
			}
		}
		void PanelLine()
		{
			int iGrid = 0;
			Rectangle localcd = GraphRectangle;

			// The five points trace the inset plot rectangle and return to the start to close it;
			// the right edge uses Width − XRightOffset − 1 so it stays inside the bitmap.
			m_PlotData[iGrid].X = XOffset;
			m_PlotData[iGrid++].Y = YTopOffset;
			m_PlotData[iGrid].X = localcd.Width - XRightOffset - 1;
			m_PlotData[iGrid++].Y = YTopOffset;
			m_PlotData[iGrid].X = localcd.Width - XRightOffset - 1;
			m_PlotData[iGrid++].Y = localcd.Height - YOffset;
			m_PlotData[iGrid].X = XOffset;
			m_PlotData[iGrid++].Y = localcd.Height - YOffset;
			m_PlotData[iGrid].X = XOffset;
			m_PlotData[iGrid++].Y = YTopOffset;
			PInvoke.Polyline(HdcScaleArea, m_PlotData, 5);
		}
		/// <summary>
		/// Point座標を求めるメソッド
		/// </summary>
		protected virtual Point GetXPoint(double Value)
		{
			Point pt;
			pt = new Point();
			double x;
			// Percent to data value, e.g. Value 25 with Xmin 0 and Xmax 200 gives 50, then
			// DataConvert maps it to pixels; Y is replaced by a label row position, and DrawText
			// uses only X.
			x = (Value / (double)100) * (Xmax - Xmin) + Xmin;
			pt = DataConvert(x, (double)0);
			pt.Y = ScaleRectangle.Height - (int)GetFont().Size - 1;
			return pt;
		}
		/// <summary>
		/// Y軸文字列を描画する
		/// </summary>
		public void DrawYScaleString()
		{
			PInvoke.SetBkMode(HdcScale, 2);
			// Font, background and text colors must be selected into the Y label DC before
			// DrawYText writes to it.
			PInvoke.SelectObject(HdcScale, m_hfontScale);
			PInvoke.SetBkColor(HdcScale, m_TextBackGround);
			PInvoke.SetTextColor(HdcScale, m_colorText);
			DrawYText();
		}
		void DrawYText()
		{
			int x;
			PointInfo p;
			int y;
			ScaleInfo yscaleinfo = YScaleInfo;
			PointInfo[] pt = yscaleinfo.GetScalePoints();
			for (int i = 0; i < yscaleinfo.ScaleCnt; i++)
			{
				p = pt[i];
				y = p.PointCoord.Y;
				// Labels that would spill below the graph are raised by the font size; a first
				// tick at 0 % sits above its line, a last tick at 100 % hangs below it, and the
				// rest are centered, e.g. font 9 at y 100 gives top 96.
				if (y + (int)GetFont().Size > GraphRectangle.Height)
				{
					y = y - (int)GetFont().Size;
				}
				else if (i == 0 && p.ScaleValue == (double)0)
				{
					y = p.PointCoord.Y - (int)GetFont().Size;
				}
				else if (i == yscaleinfo.ScaleCnt - 1 && p.ScaleValue == (double)100)
				{
					y = p.PointCoord.Y;
				}
				else
				{
					y = p.PointCoord.Y - (int)GetFont().Size / 2;
				}
				x = p.PointCoord.X;
				// Right-aligns within the strip, e.g. ScaleLength 32 and "50" (16 px) shifts x by
				// 16.
				if (p.DivString.Length * FontWidth < yscaleinfo.ScaleLength)
				{
					x = x + yscaleinfo.ScaleLength - p.DivString.Length * FontWidth;
				}
				PInvoke.TextOut(HdcScale, x, y, p.DivString, p.DivString.Length);
			}
			// The unit goes just below the top tick only when there are more than three ticks and
			// the top gap exceeds font size + 2, so it does not run into the next label.
			if (yscaleinfo.ScaleCnt > 3)
			{	// 単位表記となっていないから表記を付ける
				if (pt[yscaleinfo.ScaleCnt - 2].PointCoord.Y - pt[yscaleinfo.ScaleCnt - 1].PointCoord.Y
					> (int)GetFont().Size + 2 && yscaleinfo.UnitString != "" && yscaleinfo.Stringflg == true)
				{
					string u = "[" + yscaleinfo.UnitString + "]";
					int x1 = yscaleinfo.ScaleLength - (u.Length * FontWidth);
					PInvoke.TextOut(HdcScale, x1, pt[yscaleinfo.ScaleCnt - 1].PointCoord.Y + (int)GetFont().Size + 1, u, u.Length);
				}
			}
		}
		/// <summary>
		/// Y軸目盛り線を描画する
		/// </summary>
		public void DrawYScaleLine()
		{
			PInvoke.SetBkMode(HdcScaleArea, 2);
			PInvoke.SelectObject(HdcScaleArea, HPenScale);
			DrawYLine();
		}
		void DrawYLine()
		{
			int i;
			int iGrid = 0;
			PointInfo p = new PointInfo();
			ScaleInfo yscaleinfo = YScaleInfo;
			PointInfo[] pt = yscaleinfo.GetScalePoints();
			Rectangle localcd = GraphRectangle;
			PanelLine();
			for (i = 1; i < yscaleinfo.ScaleCnt - 1; i++)
			{
				p = pt[i];
				iGrid = 0;
				m_PlotData[iGrid].X = XOffset;
				m_PlotData[iGrid++].Y = p.PointCoord.Y;
				// Gridlines start at the left inset and reach ScaleSize percent of the right edge
				// measured from 0; ScaleSize 100 with width 368 and XRightOffset 10 ends at 357.
				m_PlotData[iGrid].X = (localcd.Width - XRightOffset - 1) * yscaleinfo.ScaleSize / 100;
				m_PlotData[iGrid++].Y = p.PointCoord.Y;
				PInvoke.Polyline(HdcScaleArea, m_PlotData, 2);
			}
			if (m_nDivYLineWriteFlg)
			{
				int m_nCenterIndex = 0;
				PointInfo pc = new PointInfo();
				PointInfo[] xpt = XScaleInfo.GetScalePoints();
				PointInfo[] ypt = YScaleInfo.GetScalePoints();
				int halfLength = m_nDivLineLength / 2;

				// These marks sit on the X position of the middle X tick.
				m_nCenterIndex = (XScaleInfo.ScaleCnt - 1) / 2;
				pc = xpt[m_nCenterIndex];
				double dValue;
				Point pDataYLine;

				for (int j = 0; j < YScaleInfo.ScaleCnt - 1; j++)
				{
					// The midpoint is averaged in percent and then converted by GetYPoint, rather
					// than averaged in pixels as the X marks are.
					dValue = (ypt[j].ScaleValue + ypt[j + 1].ScaleValue) / 2.0;
					pDataYLine = GetYPoint(dValue);

					m_PlotData[0].X = pc.PointCoord.X - halfLength;
					m_PlotData[0].Y = pDataYLine.Y;
					m_PlotData[1].X = pc.PointCoord.X + halfLength + 1;
					m_PlotData[1].Y = pDataYLine.Y;
					PInvoke.Polyline(HdcScaleArea, m_PlotData, 2);
				}
			}
		}
		/// <summary>
		/// Point座標を求めるメソッド
		/// </summary>
		protected virtual Point GetYPoint(double Value)
		{
			Point pt;
			pt = new Point();
			double y;
			// Percent to data value as in GetXPoint; X is forced to XOffset, which DrawYText uses
			// as the base x of each label.
			y = (Value / (double)100) * (Ymax - Ymin) + Ymin;
			pt = DataConvert(0, y);
			pt.X = XOffset;
			return pt;
		}
		/// <summary>
		/// 製品依存点：ゲインを変更した際の表示内容の更新を行う
		/// </summary>
		protected override void ChangeFactor()
		{
			// Auto scales regenerate their tick points from the new range; manual scales keep
			// their given points.
			base.ChangeFactor();
			if (XScaleInfo.AutoSet == true)
			{
				XScaleInfo.SetAutoPointInfo(Xmax, Xmin);
			}
			if (YScaleInfo.AutoSet == true)
			{
				YScaleInfo.SetAutoPointInfo(Ymax, Ymin);
			}
		}
		private void CreateScalePanel()
		{
			// スケール描画パネル
			//*
			//* Picture コントロール（Y軸スケール表示エリア）
			//*
			if (YScaleInfo.Stringflg == false)
			{
				if (Controls.Contains(ScalePictureBox) == true)
				{
					Controls.Remove(ScalePictureBox);
				}
			}
			else
			{
				this.ScalePictureBox.Name = "ScalePictureBox";
				this.ScalePictureBox.BackColor = BaseColor;
				this.ScalePictureBox.ForeColor = BaseColor;
				this.ScalePictureBox.TabStop = false;
				Controls.Add(ScalePictureBox);
			}
			//*
			//* Picture コントロール （X軸スケール表示エリア）
			//*
			if (XScaleInfo.Stringflg == false)
			{
				if (Controls.Contains(ScaleXPictureBox) == true)
				{
					Controls.Remove(ScaleXPictureBox);
				}
			}
			else
			{
				PictureBox ScaleXPictureBox = this.ScaleXPictureBox;
				ScaleXPictureBox.Name = "ScaleXPictureBox";
				ScaleXPictureBox.BackColor = BaseColor;
				ScaleXPictureBox.ForeColor = BaseColor;
				ScaleXPictureBox.TabStop = false;
				Controls.Add(ScaleXPictureBox);
			}
			// The label background follows BaseColor so text cells match the strip color.
			m_TextBackGround.red = BaseColor.R;
			m_TextBackGround.green = BaseColor.G;
			m_TextBackGround.blue = BaseColor.B;
		}
		/// <summary>
		/// スケール描画時にスケール用ピクチャボックスを描画する。
		/// </summary>
		private void PicScale_Paint(object sender, PaintEventArgs e)
		{
			System.Drawing.Graphics MyScalePicGraph = e.Graphics;
			// The HDC is borrowed from the paint Graphics only for the copy and released before
			// the handler returns, since the Graphics cannot be used while it is held.
			IntPtr hdc = MyScalePicGraph.GetHdc();
			PInvoke.BitBlt(hdc, 0, 0, ScaleRectangle.Width, ScaleRectangle.Height, HdcScale, 0, 0, 0x00CC0020u);
			MyScalePicGraph.ReleaseHdc(hdc);
		}
		/// <summary>
		/// スケール描画時にスケール用ピクチャボックスを描画する。
		/// </summary>
		private void PicScaleX_Paint(object sender, PaintEventArgs e)
		{
			System.Drawing.Graphics MyScaleXPicGraph = e.Graphics;
			IntPtr hdc = MyScaleXPicGraph.GetHdc();
			PInvoke.BitBlt(hdc, 0, 0, ScaleXRectangle.Width, ScaleXRectangle.Height, m_hdcScaleX, 0, 0, 0x00CC0020u);
			MyScaleXPicGraph.ReleaseHdc(hdc);
		}
		#endregion
	}
}
