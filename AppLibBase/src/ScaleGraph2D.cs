/*
 * Adds axis scales to a 2D graph control. It places a Y-scale panel on the left and an X-label
 * strip along the bottom, and keeps off-screen GDI memory contexts for each of them and for a grid
 * layer that sits under the plot. Scale settings come through the auto and manual setters, and the
 * scale is redrawn only after both an X and a Y setter have run. DrawScale draws the frame, grid
 * lines, ticks and labels, shows the panels, and copies the grid layer into HdcGraphCopy and
 * HdcGraph. DisplayGraph then restores that copy under each new plot unless overwrite mode is on.
 * Locks on SyncObj guard those copies, CreateImageBuffer rebuilds the buffers, and Dispose frees
 * them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Security.Permissions;

namespace AppLibBase
{
	/// <summary>
	/// ScaleGraph2D の概要の説明です。
	/// </summary>
	public class ScaleGraph2D:GraphBase2D,System.ComponentModel.ISupportInitialize 
	{
		#region 宣言

		/// <summary>同期中</summary>
		public Object SyncObj= typeof(ScaleGraph2D);
		/// <summary>スケールラインの色の初期値</summary>
		private Color m_ScaleColor=Color.FromArgb(102,102,102);
		/// <summary>デフォルトフォント名</summary>
		public const string DEFAULT_FONT_NAME="ＭＳ ゴシック";
		/// <summary>スケールバーを表示するパネル</summary>
		public Rectangle ScaleRectangle;
		/// <summary>Y軸スケールラインを描画するバッファードスペースのハンドル</summary>
		public IntPtr HdcScale;
		/// <summary>Y軸スケールラインを描画するバッファードスペースのビットマップハンドル</summary>
		IntPtr m_hbitmapScale;
		/// <summary>スケールラインを表示するモマンドコントロール</summary>
		public PictureBox ScalePictureBox;
		/// <summary>Y軸スケールラインを表示するモマンドコントロールのデバイスコンテキストハンドル</summary>
		public Graphics m_gScalePic;
		/// <summary>Y軸スケールラインを表示するモマンドコントロールのデバイスコンテキストハンドル</summary>
		public IntPtr m_hdcScalePic;

		/// <summary>X軸スケールバーを表示するパネル</summary>
		public Rectangle ScaleXRectangle;
		/// <summary>X軸スケールラインを描画するバッファードスペースのハンドル</summary>
		public IntPtr m_hdcScaleX;
		/// <summary>X軸スケールラインを描画するバッファードスペースのビットマップハンドル</summary>
		IntPtr m_hbitmapScaleX;
		/// <summary>スケールラインを表示するモマンドコントロール</summary>
		public PictureBox ScaleXPictureBox;
		/// <summary>X軸スケールラインを表示するモマンドコントロールのデバイスコンテキストハンドル</summary>
		public Graphics m_gScaleXPic;
		/// <summary>X軸スケールラインを表示するモマンドコントロールのデバイスコンテキストハンドル</summary>
		public IntPtr m_hdcScaleXPic;

		/// <summary>グラフを描画するバッファードスペースに背景色を描いて戻しておくメモリを操作するデバイスコンテキストハンドル</summary>
		public IntPtr HdcGraphCopy;
		/// <summary>グラフを描画するバッファードスペースに背景色を描いて戻しておくビットマップハンドル</summary>
		IntPtr m_hbitmapGraphCopy;
		/// <summary>グラフ下にラインを描画するバッファードスペース</summary>
		public IntPtr HdcScaleArea;
		/// <summary>グラフ下にラインを描画するバッファードスペースのビットマップハンドル</summary>
		IntPtr m_hbitmapScaleArea;
		/// <summary>スケールラインの幅</summary>
		private int m_LineWidth;
		/// <summary>スケールラインのスタイル</summary>
		private uint m_LineKind;
		/// <summary>スケールライン描画用のペン</summary>
		public IntPtr HPenScale;
		/// <summary>スケールライン上のテキストのおフォント設定値</summary>
		IntPtr m_hfontScale;
		/// <summary>X軸スケールラインの設定クラス</summary>
		public ScaleInfo XScaleInfo;
		/// <summary>Y軸スケールラインの設定クラス</summary>
		public ScaleInfo YScaleInfo;
		/// <summary>ライン描画用データ</summary>
		GraphInvoke.POINT[] m_PlotData;
		/// <summary>テキストの背景色</summary>
		COLORREF m_TextBackGround;
		/// <summary>テキストおﾃｷｽﾄ色</summary>
		COLORREF m_colorText;
		/// <summary>X軸スケールエリアでマウスボタンが押された時のイベント</summary>
		public event EventHandler XScaleAreaMouseDown;
		/// <summary>X軸スケールエリアでマウスボタンが離された時のイベント</summary>
		public event EventHandler XScaleAreaMouseUp;
		/// <summary>X軸スケールエリアでマウスが移動した時のイベント</summary>
		public event EventHandler XScaleAreaMouseMove;
		/// <summary>Y軸スケールエリアでマウスボタンが押された時のイベント</summary>
		public event EventHandler YScaleAreaMouseDown;
		/// <summary>Y軸スケールエリアでマウスボタンが離された時のイベント</summary>
		public event EventHandler YScaleAreaMouseUp;
		/// <summary>Y軸スケールエリアでマウスが移動した時のイベント</summary>
		public event EventHandler YScaleAreaMouseMove;
		/// <summary>スケール情報が変化した場合にイベントを発行するデリゲート</summary>
		DrawUnderScaleDelegate m_DrawUnderScaleDelegate = null;
		#region デザイナで生成したコンポーネントを扱うために必要な変数
		/// <summary>
		/// 必ず必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion
		/// <summary>フォント属性</summary>
		public IntPtr TextFontScale
		{
			get 
			{
				return m_hfontScale;
			}
			set 
			{
				//以前のフォントのメモリを開放
				if(m_hfontScale != IntPtr.Zero)
				{
					// The handle passed in becomes owned by this class: it is deleted on the next
					// set, on a ScaleColor or SetFont change, or in Dispose.
					Win32ApiWrapper.DeleteDrawFont(ref m_hfontScale);
				}
				//新しいフォントのハンドルを取得
				m_hfontScale = value;
			}
		}
		/// <summary>メンバーフィールドの色を描画デバイス依存色へ変換して取得する(get)色を描画デバイス依存色へ変換して設定する(set)</summary>
		public Color TextColor
		{
			// The colour is rebuilt from the stored red, green and blue only, so any alpha given
			// to the setter is lost and the result is always opaque.
			get 
			{
				//COLORREF→Colorへの変換
				return Color.FromArgb(m_colorText.red, m_colorText.green, m_colorText.blue);
			}
			set 
			{
				//Color→COLORREFへの変換
				m_colorText.red		= value.R;
				m_colorText.green	= value.G;
				m_colorText.blue	= value.B;
			}
		}
		/// <summary>メンバーフィールドの色を描画デバイス依存色へ変換して取得する(get)色を描画デバイス依存色へ変換して設定する(set)</summary>
		public Color ScaleColor
		{
			get 
			{
				return m_ScaleColor;
			}
			set 
			{
				//Color→COLORREFへの変換
				m_ScaleColor	= value;
				// Setting ScaleColor also overwrites the text colour, so a TextColor set earlier
				// is replaced by the scale colour.
				m_colorText.red		= m_ScaleColor.R;
				m_colorText.green	= m_ScaleColor.G;
				m_colorText.blue	= m_ScaleColor.B;

				// The pen is deleted and rebuilt from colour, width and kind together, because a
				// GDI pen cannot be changed once created; the same pattern follows in ScaleWidth
				// and LineKind.
				Win32ApiWrapper.DeleteDrawPen(ref HPenScale);
				HPenScale = Win32ApiWrapper.CreateDrawPen(ScaleColor, ScaleWidth, LineKind);

				//フォントをセットする
				Win32ApiWrapper.DeleteDrawFont(ref m_hfontScale);
				// The font is recreated from the control Font, with the size truncated to an int:
				// for example, 9.75 points becomes 9.
				m_hfontScale = Win32ApiWrapper.CreateDrawFont(Font.Name, (int)GetFont().Size);
			}
		}
		/// <summary>ラインの太さを取得する(get)ラインの太さを設定する(set)</summary>
		public int ScaleWidth
		{
			get 
			{
				return m_LineWidth;
			}
			set 
			{
				m_LineWidth	= value;
				Win32ApiWrapper.DeleteDrawPen(ref HPenScale);
				HPenScale = Win32ApiWrapper.CreateDrawPen(ScaleColor, ScaleWidth, LineKind);
			}
		}
		/// <summary>ラインの種類を取得する(get)ラインの種類を設定する(set)</summary>
		public uint LineKind
		{
			get 
			{
				return m_LineKind;
			}
			set 
			{
				m_LineKind	= value;
				Win32ApiWrapper.DeleteDrawPen(ref HPenScale);
				HPenScale = Win32ApiWrapper.CreateDrawPen(ScaleColor, ScaleWidth, m_LineKind);
			}
		}
		/// <summary>DrawUnderScaleDelegateの取得、設定を行う</summary>
		public DrawUnderScaleDelegate DrawUnderScale
		{
			get 
			{
				return m_DrawUnderScaleDelegate;
			}
			set 
			{
				m_DrawUnderScaleDelegate = value;
			}
		}
		#endregion デザイナで生成したコンポーネントを扱うための変数

		/// <summary>テキストの幅を管理するメンバーフィールド</summary>
		public int FontWidth=8;
		/// <summary>メジャーラインを書くか書かないか決めるメンバーフィールド</summary>
		public bool m_nDivXLineWriteFlg=false;
		/// <summary>メジャーラインを書くか書かないか決めるメンバーフィールド</summary>
		public bool m_nDivYLineWriteFlg=false;
		/// <summary>メジャーラインの長さを管理するメンバーフィールド</summary>
		public int m_nDivLineLength=8;
		/// <summary>Xスケールの初期化を管理するメンバーフィールド</summary>
		private bool m_ScaleXSetted = false;
		/// <summary>Yスケールの初期化を管理するメンバーフィールド</summary>
		private bool m_ScaleYSetted = false;
		/// <summary>ScaleGraph2Dクラスのデフォルトのコンストラクタ</summary>
		public ScaleGraph2D() 
		{
		}
		/// <summary>
		/// アンマネージ リソースを解放します
		/// </summary>
		~ScaleGraph2D()
		{
            // The finalizer passes false, so designer components are left alone while the GDI pen,
            // font and memory buffers are still released.
            Dispose(false);
		}
		/// <summary>グラフを管理しているメモリを解放する</summary>
		public override void Terminate()
		{
			// Terminate runs the full managed and unmanaged cleanup through Dispose(true).
			Dispose(true);
		}
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			Win32ApiWrapper.DeleteDrawPen(ref HPenScale);

			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The scale memory contexts and bitmaps are unmanaged, so they are released in both
			// the finalizer path and the Terminate path, after the base class has cleaned up.
			base.Dispose( disposing );

			//グラフ描画用メモリを開放
            ReleaseMemory(ref HdcScale, ref m_hbitmapScale);
			//グラフ描画用メモリを開放
            ReleaseMemory(ref m_hdcScaleX, ref m_hbitmapScaleX);
			//グラフ描画用メモリを開放
            ReleaseMemory(ref HdcGraphCopy, ref m_hbitmapGraphCopy);

			Win32ApiWrapper.DeleteDrawPen(ref HPenScale);
			Win32ApiWrapper.DeleteDrawFont(ref m_hfontScale);
		}

		/// <summary>テキストフォントを取得する(get)テキストフォントを設定する</summary>
		public Font GetFont()
		{
			return Font;
		}

		public void SetFont(Font value) 
		{
			Font = value;
			//フォントをセットする
			if(m_hfontScale != IntPtr.Zero)
			{
				Win32ApiWrapper.DeleteDrawFont(ref m_hfontScale);
			}
			// The size is truncated to whole points for the GDI font, while the GDI+ Font keeps
			// the fractional size used by MeasureString in DrawText.
			m_hfontScale = Win32ApiWrapper.CreateDrawFont(Font.Name, (int)value.Size);
		}
		/// <summary>
		///	X軸の座標を自動でスケール設定を行うメソッド
		/// </summary>
		public void SetXAutoScale(int divCount, string unit, int digit, bool flg)
		{	
			//X方向にスケール線を設定する際は、XAxisはtrueにしておく
			XScaleInfo.XAxis = true;
			XScaleInfo.Stringflg = flg;
			// The auto points are computed from the current X range; ChangeFactor recomputes them
			// later while AutoSet stays true.
			XScaleInfo.AutoScaleSet(divCount, unit, digit, flg,Xmax,Xmin);
			XScaleInfo.AutoSet = true;
			XScaleInfo.Enabled = true;
			m_ScaleXSetted = true;
			// A redraw waits until the Y axis has also been set since the last redraw; both flags
			// are then cleared, so the next pair of X and Y calls triggers the next redraw.
			if(m_ScaleYSetted) 
			{
				DrawScale();
				m_ScaleXSetted = false;
				m_ScaleYSetted = false;
			}
		}
		/// <summary>
		/// X軸のスケール位置を手動で設定するメソッド
		/// </summary>
		public void SetXManualScale(ManualScaleInfo[] info, bool flg)
		{
			//X方向にスケール線を設定する際は、XAxisはtrueにしておく
			XScaleInfo.XAxis = true;
			XScaleInfo.Stringflg = flg;
			// With AutoSet false, ChangeFactor no longer regenerates these points, and DrawText
			// labels every point with no thinning.
			XScaleInfo.AutoSet = false;

			// The count is reset and a fresh array sized to info.Length is installed before
			// SetScalePoint is called once per entry; an empty info array leaves no X points.
			XScaleInfo.ScaleCnt = 0;
			PointInfo[] Points = new PointInfo[info.Length];
			XScaleInfo.SetScalePoints(Points);

			for(int i_dx=0;i_dx<info.Length;i_dx++)
			{
				XScaleInfo.SetScalePoint(info[i_dx].Position, info[i_dx].DivString);
			}

			XScaleInfo.Enabled = true;
			m_ScaleXSetted = true;
			if(m_ScaleYSetted) 
			{
				DrawScale();
				m_ScaleXSetted = false;
				m_ScaleYSetted = false;
			}
		}
		/// <summary>
		/// Y軸の座標を自動でスケール設定を行うメソッド
		/// </summary>
		public void SetYAutoScale(int divCount,string unit,int digit, bool flg)
		{
			//Y方向にスケール線を設定する際は、XAxisはfalseにしておく
			YScaleInfo.XAxis = false;
			YScaleInfo.Stringflg = flg;
			// This mirrors SetXAutoScale, but uses the Y range and waits for an X setter before
			// redrawing.
			YScaleInfo.AutoScaleSet(divCount, unit, digit, flg,Ymax,Ymin);
			YScaleInfo.AutoSet = true;
			YScaleInfo.Enabled = true;
			m_ScaleYSetted = true;
			if(m_ScaleXSetted) 
			{
				DrawScale();
				m_ScaleXSetted = false;
				m_ScaleYSetted = false;
			}
		}
		/// <summary>
		/// Y軸のスケール位置を手動で設定するメソッド
		/// </summary>
		public void SetYManualScale(ManualScaleInfo[] info, bool flg)
		{
			//Y方向にスケール線を設定する際は、XAxisはfalseにしておく
			YScaleInfo.XAxis = false;
			YScaleInfo.Stringflg = flg;
			YScaleInfo.AutoSet = false;

			// The manual points replace any earlier ones; entries take their positions as given in
			// info.
			YScaleInfo.ScaleCnt = 0;
			PointInfo[] Points = new PointInfo[info.Length];
			YScaleInfo.SetScalePoints(Points);

			for(int i_dx=0;i_dx<info.Length;i_dx++)
			{
				YScaleInfo.SetScalePoint(info[i_dx].Position, info[i_dx].DivString);
			}

			YScaleInfo.Enabled = true;
			m_ScaleYSetted = true;
			if(m_ScaleXSetted) 
			{
				DrawScale();
				m_ScaleXSetted = false;
				m_ScaleYSetted = false;
			}
		}
		/// <summary>
		/// スケールの有効状態が変化した時にスケールを再描画するメソッド
		/// </summary>
		private void OnScaleEnableChanged(object sender, EventArgs e)
		{
			// An enable change redraws at once, without waiting for the paired X and Y setters.
			DrawScale();
		}
		/// <summary>モジュールの初期化</summary>
		protected override void initialize() 
		{
			// The base is initialised first; the pen is then made from the default colour with
			// width and kind still at 0 until the properties are set.
			base.initialize();
			HdcScale = new IntPtr();
			m_hbitmapScale = new IntPtr();
			m_hdcScaleX = new IntPtr();
			m_hbitmapScaleX = new IntPtr();
			HPenScale = new IntPtr();
			ScalePictureBox = new PictureBox();
			ScaleXPictureBox = new PictureBox();

			XScaleInfo = new ScaleInfo(true,10);	
			YScaleInfo = new ScaleInfo(false,10);
			HPenScale = Win32ApiWrapper.CreateDrawPen(ScaleColor, ScaleWidth, LineKind);
			// Five points are needed because PanelLine closes the frame rectangle by repeating its
			// first corner; tick and grid lines use only the first two.
			m_PlotData = new GraphInvoke.POINT[5];
			m_TextBackGround = new COLORREF();
			m_colorText		 = new COLORREF();

			//ScaleEnableChanged イベントの委譲先を指定する
			//すなわち、ScaleEnableChangedイベントに対し、
			//X、Yの各々の軸設定クラスが受け取る際の関数を登録する
			XScaleInfo.ScaleEnableChanged	+= new ScaleEnableChangedEventHandler(OnScaleEnableChanged);
			// Enabling or disabling either axis routes to OnScaleEnableChanged, which redraws
			// immediately.
			YScaleInfo.ScaleEnableChanged	+= new ScaleEnableChangedEventHandler(OnScaleEnableChanged);

			ScalePictureBox.Paint		+= new PaintEventHandler(PicScale_Paint);
			ScaleXPictureBox.Paint		+= new PaintEventHandler(PicScaleX_Paint);

			ScalePictureBox.MouseDown	+= new MouseEventHandler(ScalePictureBox_MouseDown);
			ScalePictureBox.MouseUp		+= new MouseEventHandler(ScalePictureBox_MouseUp);
			ScalePictureBox.MouseMove	+= new MouseEventHandler(ScalePictureBox_MouseMove);

			ScaleXPictureBox.MouseDown	+= new MouseEventHandler(ScaleXPictureBox_MouseDown);
			ScaleXPictureBox.MouseUp	+= new MouseEventHandler(ScaleXPictureBox_MouseUp);
			ScaleXPictureBox.MouseMove	+= new MouseEventHandler(ScaleXPictureBox_MouseMove);
		}
		/// <summary>グラフ描画用バッファの作成</summary>
		protected override void CreateImageBuffer() 
		{
			// スケールバッファの生成の前処理
			CreateScalePanel();
			// スケール用バッファの生成 
			// 描画サイズ変更時には、再作成を行っている
			ChangeFactor();
			// Scale lengths must be set before the area rectangles are built, because
			// SetYScaleArea, SetXScaleArea and SetGraphDrawArea all read YScaleInfo.ScaleLength.
			GetScaleLength(YScaleInfo);
			GetScaleLength(XScaleInfo);
			base.CreateImageBuffer();

			//グラフ描画用メモリを開放
            ReleaseMemory(ref HdcScale, ref m_hbitmapScale);
			//グラフ描画用メモリを開放
            ReleaseMemory(ref m_hdcScaleX, ref m_hbitmapScaleX);
			//グラフ描画用メモリを開放
            ReleaseMemory(ref HdcGraphCopy, ref m_hbitmapGraphCopy);
			//グラフ描画用メモリを開放
            ReleaseMemory(ref HdcScaleArea, ref m_hbitmapScaleArea);

			// The old buffers are released first, so each resize replaces the memory contexts
			// instead of leaking them; the new buffers take the current rectangle sizes.
			GetYScaleHDC();
			GetXScaleHDC();
			GetGraphCopyHDC();
			// The auto scale points are recomputed against the current axis ranges once the
			// buffers exist.
			ChangeFactor();
		}
		/// <summary>Yスケール描画用デバイスコンテキストハンドルを取得する</summary>
		private void GetYScaleHDC() 
		{
			// The previous Graphics keeps its HDC locked by GetHdc, so the HDC is released and the
			// Graphics disposed before new ones are taken. The new HDC stays held so
			// DispScaleImageMemory can draw to the panel.
			if(m_hdcScalePic != IntPtr.Zero) 
			{
				m_gScalePic.ReleaseHdc(m_hdcScalePic);
				m_gScalePic.Dispose();
			}
			m_gScalePic = ScalePictureBox.CreateGraphics();
			m_hdcScalePic = m_gScalePic.GetHdc();
			HdcScale = GraphInvoke.CreateCompatibleDC(m_hdcScalePic);
			// The memory bitmap matches the Y panel size and is selected into the memory DC;
			// everything DrawYText draws lands in this bitmap.
			m_hbitmapScale = GraphInvoke.CreateCompatibleBitmap(m_hdcScalePic, ScaleRectangle.Width, ScaleRectangle.Height);
			GraphInvoke.SelectObject(HdcScale, m_hbitmapScale);
		}
		/// <summary>Xスケール描画用デバイスコンテキストハンドルを取得する</summary>
		private void GetXScaleHDC() 
		{
			if(m_hdcScaleXPic != IntPtr.Zero) 
			{
				m_gScaleXPic.ReleaseHdc(m_hdcScaleXPic);
				m_gScaleXPic.Dispose();
			}
			m_gScaleXPic = ScaleXPictureBox.CreateGraphics();
			m_hdcScaleXPic = m_gScaleXPic.GetHdc();
			m_hdcScaleX = GraphInvoke.CreateCompatibleDC(m_hdcScaleXPic);
			m_hbitmapScaleX = GraphInvoke.CreateCompatibleBitmap(m_hdcScaleXPic, ScaleXRectangle.Width, ScaleXRectangle.Height);
			GraphInvoke.SelectObject(m_hdcScaleX, m_hbitmapScaleX);
		}
		private void GetGraphCopyHDC() 
		{	
			// Two graph-sized buffers are made. HdcScaleArea receives the frame, grid and ticks
			// from DrawScale, and HdcGraphCopy keeps that layer so DisplayGraph can restore it
			// under each plot.
			HdcGraphCopy = GraphInvoke.CreateCompatibleDC(m_hdcGraphPic);
			m_hbitmapGraphCopy = GraphInvoke.CreateCompatibleBitmap(m_hdcGraphPic, GraphRectangle.Width, GraphRectangle.Height);
			GraphInvoke.SelectObject(HdcGraphCopy, m_hbitmapGraphCopy);

			HdcScaleArea = GraphInvoke.CreateCompatibleDC(m_hdcGraphPic);
			m_hbitmapScaleArea = GraphInvoke.CreateCompatibleBitmap(m_hdcGraphPic, GraphRectangle.Width, GraphRectangle.Height);
			GraphInvoke.SelectObject(HdcScaleArea, m_hbitmapScaleArea);
		}
		/// <summary>グラフ描画エリアを取得する</summary>
		protected override void SetGraphArea() 
		{
			// Y軸スケールパネルの設定
			SetYScaleArea();
			// X軸スケールパネルの設定
			SetXScaleArea();
			//グラフ描画エリアのサイズ設定
			SetGraphDrawArea();
		}
		/// <summary>スケール描画パネルのサイズを設定する</summary>
		void SetYScaleArea() 
		{
			Rectangle tmpRect = new Rectangle();
			tmpRect.X = PanelRectangle.X;
			tmpRect.Y = PanelRectangle.Y;
			// The width is YScaleInfo.ScaleLength, which GetScaleLength sets to 48 when Y labels
			// are shown and to 0 otherwise.
			tmpRect.Width = YScaleInfo.ScaleLength;
			tmpRect.Height = PanelRectangle.Height;
			ScaleRectangle = tmpRect;
		}
		/// <summary>X軸スケール描画パネルのサイズを設定する</summary>
		void SetXScaleArea() 
		{
			Rectangle tmpRect = new Rectangle();
			tmpRect.X = YScaleInfo.ScaleLength;
			// The strip is one font height plus 2 pixels, placed at the bottom of the panel. For
			// example, a 9-point font and a 300-pixel panel give Y = 289 and a height of 11.
			tmpRect.Y = PanelRectangle.Height - ((int) (GetFont().Size) + 2);
			tmpRect.Width = PanelRectangle.Width - YScaleInfo.ScaleLength;
			tmpRect.Height = (int) (GetFont().Size) + 2;
			ScaleXRectangle = tmpRect;
		}
		/// <summary>グラフ描画パネルのサイズを設定する</summary>
		void SetGraphDrawArea() 
		{
			Rectangle tmpRect = new Rectangle();
			tmpRect = GraphRectangle;
			tmpRect.X = YScaleInfo.ScaleLength;
			tmpRect.Y = PanelRectangle.Y;
			tmpRect.Width = PanelRectangle.Width - tmpRect.X;
			tmpRect.Height = PanelRectangle.Height;

			// The graph area gives up the bottom strip only when X labels are shown; otherwise it
			// takes the full panel height.
			if(XScaleInfo.Enabled && XScaleInfo.Stringflg) 
			{
				tmpRect.Height -= ScaleXRectangle.Height;
			}
			GraphRectangle = tmpRect;
		}
		///<summary>設定に基づいて、スケール値を描画するコントロールを生成する</summary>
		protected override void SetGraphControlSize()
		{
			
			//基底クラスのSetGraphControlSizeメソッドを呼び出す
			base.SetGraphControlSize();
			// グラフ描画エリアの作成
			SetGraphPicSize();
			// SetGraphPicSize first moves GraphRectangle to origin (0,0), so the graph buffers and
			// all drawing code use coordinates local to the graph.
			SetYScalePicSize();
			SetXScalePicSize();
		}
		/// <summary>グラフ描画エリアの作成</summary>
		void SetGraphPicSize() 
		{
			Rectangle tmpRect = new Rectangle();
			tmpRect.X = 0;
			tmpRect.Y = 0;
			tmpRect.Width = GraphRectangle.Width;
			tmpRect.Height = GraphRectangle.Height;
			GraphRectangle = tmpRect;
		}
		/// <summary>Y軸のスケール位置の設定を行う</summary>
		void SetYScalePicSize() 
		{
			ScalePictureBox.Location = new Point(ScaleRectangle.X, ScaleRectangle.Y);
			ScalePictureBox.Size = new Size(ScaleRectangle.Width, ScaleRectangle.Height);
		}
		/// <summary>X軸のスケール位置の設定を行う</summary>
		void SetXScalePicSize() 
		{	
			Rectangle tmpRect = new Rectangle();
			ScaleXPictureBox.Location = new Point(ScaleXRectangle.X, ScaleXRectangle.Y);
			ScaleXPictureBox.Size = new Size(ScaleXRectangle.Width, ScaleXRectangle.Height);
			tmpRect.X = 0;
			tmpRect.Y = 0;
			tmpRect.Height = ScaleXRectangle.Height;
			tmpRect.Width = ScaleXRectangle.Width;
			// The PictureBox is placed using panel coordinates, then ScaleXRectangle is rebased to
			// (0,0) so it describes the buffer; ScaleRectangle keeps its panel position.
			ScaleXRectangle = tmpRect;
		}
		/// <summary>グラフ描画エリアをメモリに描画する</summary>
		protected virtual void DispScaleImageMemory() 
		{
			// Both memory scale buffers are copied onto the held on-screen HDCs with the GDI
			// SRCCOPY raster operation.
			GraphInvoke.BitBlt(m_hdcScaleXPic, 0, 0, PanelRectangle.Width, PanelRectangle.Height, m_hdcScaleX, 0, 0, 0x00CC0020);
			GraphInvoke.BitBlt(m_hdcScalePic, 0, 0, PanelRectangle.Width, PanelRectangle.Height, HdcScale, 0, 0, 0x00CC0020);
		}
		/// <summary>プロパティ変更時にDrawScaleを呼んで、スケールを再描画する</summary>
		protected override void OnPropertyChanged()
		{
			//基底クラスのOnPropertyChangedメソッドを呼び出す
			base.OnPropertyChanged();
			// Any property change redraws the scale immediately after the base class has handled
			// it.
			DrawScale();
		}
		/// <summary>スケールエリアのメモリを生成する</summary>
		public virtual void DrawScale() 
		{
			// The grid layer is reset under the lock, because DisplayGraph copies from these
			// buffers while holding the same lock.
			lock (SyncObj) 
			{
				// スケールエリア作成のための別のメモリを初期化
				InitializeImageBuffer(HdcScaleArea, GraphRectangle);
			}

			// Percent scale values are turned into pixel coordinates before any line or label is
			// drawn, since every drawing method reads PointCoord.
			GetPointCoordinates(YScaleInfo);
			GetPointCoordinates(XScaleInfo);

			// X軸スケールバッファを初期化
			if(XScaleInfo.Enabled) 
			{
				ClearImageBuffer(m_hdcScaleX, ScaleXRectangle);
				// Grid lines and the frame go into HdcScaleArea, not into the X strip; only the
				// labels are drawn into m_hdcScaleX after that buffer is cleared.
				DrawXScaleLine();
				if(XScaleInfo.Stringflg)
				{
					DrawXScaleString();
				}
			}
			// Y軸スケールバッファを初期化
			if(YScaleInfo.Enabled) 
			{
				// Y labels go into the Y panel buffer, while the Y grid lines are added to the
				// same HdcScaleArea layer as the X lines.
				ClearImageBuffer(HdcScale, ScaleRectangle);
				DrawYScaleLine();
				if(YScaleInfo.Stringflg)
				{
					DrawYScaleString();
				}
			}

			// The user callback runs after the grid and labels are drawn and before anything is
			// copied or shown.
			DrawUnderScaleLine();
		
			DispScaleImageMemory();
			// 有効かどうかにかかわらず、画面を消さないとゴミが残ってしまう
			DispImageMemory(false);

			// The grid layer is copied into HdcGraphCopy and from there into HdcGraph, so the plot
			// is drawn over the grid and a clean copy stays for DisplayGraph.
			lock (SyncObj) 
			{	
				// スケールエリアとグラフ描画用のメモリを、グラ描画コピー用のメモリにコピー
				CopyImageMemory(HdcGraphCopy, HdcScaleArea);
				CopyImageMemory(HdcGraph, HdcGraphCopy);
			}
		}
		/// <summary>スケールラインの下にある任意のデータを表示する</summary>
		protected virtual void DrawUnderScaleLine()
		{
			if(m_DrawUnderScaleDelegate != null)
			{
				// Any exception from the callback is swallowed, so the scale redraw always
				// continues to its display and copy steps.
				try
				{
					m_DrawUnderScaleDelegate();
				}
				catch{}
			}
		}
		
		/// <summary>指定デバイスに出力する</summary>
		protected void CopyImageMemory(IntPtr memDest, IntPtr memSource) 
		{
			// The copy always covers PanelRectangle's size from the origin of both contexts, using
			// SRCCOPY.
			GraphInvoke.BitBlt(memDest, 0, 0, PanelRectangle.Width, PanelRectangle.Height, memSource, 0, 0, 0x00CC0020);
		}

		/// <summary>バッファードスペースをモニタに描画する</summary>
		public override void DisplayGraph() 
		{
			lock (SyncObj) 
			{
				//上書きモードが有効だと、スケールが残っていくので、上書きモードが設定されていなかったらスケールを描画する
				if(OverWriteType != WriteType.OVERWRITE) 
				{
					CopyImageMemory(HdcGraph, HdcGraphCopy);
				}
				DrawImage();
				DispImageMemory(true);
			}
		}
		/// <summary>スケールラインの座標を決定する</summary>
		public void GetPointCoordinates(ScaleInfo scaleinfo) 
		{	
			PointInfo[] points = scaleinfo.GetScalePoints();
			Point	tmpPoint = new Point();
			// Each ScaleValue is a percentage of the axis range; the X or Y mapping is chosen by
			// scaleinfo.XAxis and the result is stored in PointCoord.
			for (int index_x = 0; index_x < scaleinfo.ScaleCnt; index_x++) 
			{
				if(scaleinfo.XAxis) 
				{
					tmpPoint = GetXPoint(points[index_x].ScaleValue);
					points[index_x].PointCoord = tmpPoint;
				} 
				else 
				{
					tmpPoint = GetYPoint(points[index_x].ScaleValue);
					points[index_x].PointCoord = tmpPoint;
				}
			}
		}
		/// <summary>スケール目盛線のうち、描画される部分の幅を求める</summary>
		private void GetScaleLength(ScaleInfo scaleinfo) 
		{
			int iMateriallength = 0;
			scaleinfo.ScaleLength = 0;
			scaleinfo.GetScalePoints();
			// A disabled axis gets length 0 and has its labels turned off; CreateScalePanel then
			// removes that panel and the area methods give it no width.
			if(!scaleinfo.Enabled)
			{
				scaleinfo.ScaleLength = 0;
				scaleinfo.Stringflg = false;
				return;
			}
			if(scaleinfo.Stringflg) 
			{
				//目表記のある位置を求める
				iMateriallength = 48;
			}
			// The label width is a fixed 48 pixels when labels are shown; a length of 0 forces
			// Stringflg off.
			scaleinfo.ScaleLength = iMateriallength;
			if(scaleinfo.ScaleLength == 0)
				scaleinfo.Stringflg = false;
		}
		/// <summary>X軸上の目盛値の描画を行う</summary>
		public void DrawXScaleString()
		{	
			// Background mode 2 is GDI OPAQUE, so each label is painted over the base-colour
			// background set by CreateScalePanel instead of over old text.
			GraphInvoke.SetBkMode(m_hdcScaleX, 2);
			GraphInvoke.SelectObject(m_hdcScaleX, m_hfontScale);
			GraphInvoke.SetBkColor(m_hdcScaleX, m_TextBackGround);
			GraphInvoke.SetTextColor(m_hdcScaleX, m_colorText);
			DrawText();
		}
		/// <summary>X軸上の目盛値の描画を行う</summary>
		private void DrawText() 
		{	
			PointInfo point = new PointInfo();
			ScaleInfo scaleInfo = XScaleInfo;
			int x;		
			string text;
			int thinning;
			bool unit = false;		
			//Windows.FormsのGraphicsインスタンスを生成
			Graphics gScaleXPic = Graphics.FromHwnd(ScaleXPictureBox.Handle);
			// 数文字ごとに表示する
			if(XScaleInfo.AutoSet) 
			{
				// 自分でスケール位置を設定している場合はNG
				thinning = DrawXAutoString();
			}
			else 
			{
				thinning = 0;
			}

			if(thinning == -1) 
			{
				// When no reduction fits, the step becomes DivCount; for example, DivCount 10
				// labels indices 0, 10, 20 and so on.
				thinning = scaleInfo.DivCount-1;
			}
			PointInfo[] points = scaleInfo.GetScalePoints();
			for ( int index_x = 0; index_x < scaleInfo.ScaleCnt; index_x+=thinning+1) 
			{
				point = points[index_x];
				x = point.PointCoord.X;
				text = point.DivString;

				//Textの幅を取得する。情報を浮動小数点型で得る
				SizeF stringSize = gScaleXPic.MeasureString(text, Font);

				// 最後のスケールは幅によって位置を変える
				if(index_x == scaleInfo.ScaleCnt - 1) 
				{
					// 最後のスケールをはみ出すか
					if(point.PointCoord.X + stringSize.Width > GraphRectangle.Width) 
					{
						// A last label that would pass the right edge is prefixed with the
						// bracketed unit and stays at its tick x, and the unit flag stops a
						// separate unit label. With no unit, it is centred instead.
						if(scaleInfo.UnitString != "") 
						{
							text = "[" + scaleInfo.UnitString + "]" + point.DivString;
							unit = true;
						}
						else 
						{
							x -= (int)stringSize.Width/2;
						}
					}
						// はみ出さない場合(通常)
					else 
					{
						// A last label that fits is centred on its tick: a tick at 200 with text
						// 40 pixels wide is drawn at 180.
						x -= (int)stringSize.Width/2;
					}
				}
					// 最後のスケールではない時
				else 
				{
					// スケールをはみ出すか
					if(point.PointCoord.X + stringSize.Width > GraphRectangle.Width) 
					{
						if(scaleInfo.UnitString != "") 
						{
							text = "[" + scaleInfo.UnitString + "]" + point.DivString;
							unit = true;
						}
						// An inner label that would overflow is shifted right by half its width
						// rather than centred.
						x += (int)stringSize.Width/2;
					}
						// はみ出さない場合(通常)
					else if(point.PointCoord.X > stringSize.Width) 
					{
						// Labels far enough from the left edge move left by a quarter of their
						// width; a tick at 200 with 40-pixel text is drawn at 190. Labels nearer
						// the edge start at the tick.
						x -= (int)stringSize.Width/4;
					}
				}
				// 描画実行
				GraphInvoke.TextOut(m_hdcScaleX,
					x,
					0, //スケール位置から文字の大きさの1/2をはみ出している
					text, text.Length);
			}
			// 単位のみを表示する
			if(!unit && scaleInfo.UnitString != "") 
			{
				// The unit is right-aligned using the fixed FontWidth estimate: "[s]" is 3
				// characters times 8, so it starts 24 pixels before the graph's right edge.
				text = "[" + scaleInfo.UnitString + "]";
				x =  GraphRectangle.Width - (text.Length * FontWidth);
				GraphInvoke.TextOut(
					m_hdcScaleX,
					x, 
					0, //スケール位置から文字の大きさの1/2をはみ出している
					text, text.Length);
			}
			// The Graphics was created only to measure text, so it is disposed here once all
			// labels are drawn.
			gScaleXPic.Dispose();
		}
		/// <summary>X軸の目盛値を描画する前処理を行う</summary>
		private int DrawXAutoString() 
		{
			int div;
			int ret;
			int unitlength = XScaleInfo.UnitString.Length;
			int scalelength = XScaleInfo.ScaleLength;

			div = XScaleInfo.DivCount;
			ret = -1;
			// The labels fit when (div+1) label widths plus the unit text are narrower than the
			// strip. For example, div 10, length 48 and a 1-character unit need 11*48+8 = 536
			// pixels, so a width of 600 returns 0.
			if((div+1)*scalelength + unitlength * FontWidth < ScaleXRectangle.Width) 
			{
				return 0;
			}
			//分割数が6以下になったら終了
			while(div > 6) 
			{
				int prevDiv = div;
				if((div+1)*scalelength + unitlength * FontWidth > ScaleXRectangle.Width) 
				{
					if(div%2 == 0) 
					{
						// Even counts are halved: div 10 becomes 6, and 6*48+8 = 296 fits in a
						// width of 400, which returns 1.
						div = div/2 + 1;
						if(div*scalelength + unitlength * FontWidth < ScaleXRectangle.Width) 
						{
							ret = 1;
							break;
						}
					} 
					else if(div%3 == 0) 
					{
						// Counts divisible by three become a third plus one; when the reduced
						// count still does not fit, the loop tries again with the new div.
						div = div/3 + 1;
						if(div*scalelength + unitlength * FontWidth < ScaleXRectangle.Width) 
						{
							ret = 2;
							break;
						}
					}
				}
				//分割数を減らせない場合は終了
				if(div == prevDiv) 
				{
					// An odd count not divisible by 3, such as 7, cannot be reduced, so the loop
					// stops and returns -1 even if div was reduced earlier.
					break;
				}
			}
			return ret;
		}
		/// <summary>X軸のスケールラインを描画する</summary>
		public void DrawXScaleLine()
		{
			GraphInvoke.SetBkMode(HdcScaleArea, 2);
			// The scale pen is selected into the grid layer, so both the frame and the ticks use
			// the configured colour, width and style.
			GraphInvoke.SelectObject(HdcScaleArea, HPenScale);
			DrawLine();
		}
		/// <summary>スケールラインを描画する</summary>
		private void DrawLine()
		{
			PointInfo		point = new PointInfo();
			ScaleInfo		scaleInfo = XScaleInfo;
			PointInfo[]		points = scaleInfo.GetScalePoints();
			Rectangle		tmpRect = GraphRectangle;

			// The frame is drawn before the ticks; DrawYLine draws it again, which leaves the same
			// result.
			PanelLine();

			//目盛線を描く場合
			if(m_nDivXLineWriteFlg == true)
			{
				int l_nDiv = 0;
				PointInfo	point1 = new PointInfo();
				PointInfo[]	points_1st = XScaleInfo.GetScalePoints();
				PointInfo[] points_2nd = YScaleInfo.GetScalePoints();
				int nL = m_nDivLineLength/2;

				// The ticks sit on the middle Y scale point: index (ScaleCnt-1)/2, for example 5
				// when there are 11 points.
				l_nDiv = (YScaleInfo.ScaleCnt-1)/2;
				point1 = points_2nd[l_nDiv];
				for ( int index_x = 0; index_x < XScaleInfo.ScaleCnt-1; index_x++) 
				{
						// Each tick is a vertical line midway between two adjacent X points. With
						// the default length of 8, nL is 4 and the line runs from Y-4 to Y+5.
						m_PlotData[0].X = (points_1st[index_x].PointCoord.X + points_1st[index_x + 1].PointCoord.X) / 2;
						m_PlotData[0].Y = point1.PointCoord.Y - nL;

						m_PlotData[1].X = (points_1st[index_x].PointCoord.X + points_1st[index_x + 1].PointCoord.X) / 2;
						m_PlotData[1].Y = point1.PointCoord.Y + (nL+1);
						GraphInvoke.Polyline(HdcScaleArea, m_PlotData, 2);
				}
			}
		}
		/// <summary>スケールラインを描画する前処理を行う</summary>
		private void PanelLine()
		{
			int iline = 0;
			Rectangle tmpRect = GraphRectangle;

			// The five corners trace the frame inset by the offsets, with the first corner
			// repeated so that Polyline draws all four edges.
			m_PlotData[iline].X = XOffset;	m_PlotData[iline++].Y = YTopOffset;
			m_PlotData[iline].X = tmpRect.Width - XRightOffset - 1; m_PlotData[iline++].Y = YTopOffset;
			m_PlotData[iline].X = tmpRect.Width - XRightOffset - 1; m_PlotData[iline++].Y = tmpRect.Height - YOffset;
			m_PlotData[iline].X = XOffset;	m_PlotData[iline++].Y = tmpRect.Height - YOffset;
			m_PlotData[iline].X = XOffset;	m_PlotData[iline++].Y = YTopOffset;
			GraphInvoke.Polyline(HdcScaleArea, m_PlotData, 5);
		}
		/// <summary>X軸の目盛位置を調整する</summary>
		private Point GetXPoint(double Value)
		{
			Point tmpPoint = new Point();
			// パーセント計算
			// データ範囲幅 / 表示幅 + 表示開始位置
			double fValue = Value / 100 * (Xmax - Xmin) + Xmin;

			tmpPoint = DataConvert(fValue, 0);
			//上方向にスケールを描画すると画面のサイズの都合で、一部しか描画できないのを防止するため
			tmpPoint.Y = ScaleRectangle.Height - (int) (GetFont().Size) - 1;
			return tmpPoint;
		}
		/// <summary>Y軸上の目盛値を描画する</summary>
		public void DrawYScaleString() 
		{
			GraphInvoke.SetBkMode(HdcScale, 2);
			// Y labels use the same opaque text setup as the X labels, applied to the Y panel
			// buffer.
			GraphInvoke.SelectObject(HdcScale, m_hfontScale);
			GraphInvoke.SetBkColor(HdcScale, m_TextBackGround);
			GraphInvoke.SetTextColor(HdcScale, m_colorText);
			DrawYText();
		}
		/// <summary>Y軸上の目盛値を描画する</summary>
		private void DrawYText() 
		{	
			int div = YScaleInfo.DivCount;
			int x, y;
			string text;
			PointInfo point;
			PointInfo[] points = YScaleInfo.GetScalePoints();
			ScaleInfo scaleInfo = YScaleInfo;
			for ( int indexY = 0; indexY < scaleInfo.ScaleCnt; indexY++) 
			{
				point = points[indexY];			

				y = point.PointCoord.Y;
				// Labels that would pass the bottom are raised by one font height. A 0% first
				// label sits above its line, a 100% last label sits below it, and other labels are
				// centred: for a 9-point font, y 120 becomes 116.
				if(y + (int) (GetFont().Size) > GraphRectangle.Height) 
				{
					y -= (int) (GetFont().Size);
				} 
				else if(indexY == 0 && point.ScaleValue == 0) 
				{
					y = point.PointCoord.Y - (int) (GetFont().Size);
				} 
				else if(indexY == scaleInfo.ScaleCnt - 1 && point.ScaleValue == 100) 
				{
					y = point.PointCoord.Y;
				} 
				else 
				{
					y = point.PointCoord.Y - (int) (GetFont().Size)/2;				
				}
				x = point.PointCoord.X;
				// Labels are right-aligned in the panel using the FontWidth estimate: "12.5" takes
				// 4*8 = 32 pixels, so x moves right by 48-32 = 16.
				if(point.DivString.Length * FontWidth < scaleInfo.ScaleLength) 
				{
					x += scaleInfo.ScaleLength - point.DivString.Length * FontWidth;
				}

				GraphInvoke.TextOut(HdcScale,  x, y, point.DivString, point.DivString.Length);
			}
			text = "";
			//単位を書く条件
			//スケールが少ない時は書かない
			if(scaleInfo.ScaleCnt > 3) 
			{
				//ある程度の高さがあるか
				if(points[scaleInfo.ScaleCnt-2].PointCoord.Y - points[scaleInfo.ScaleCnt-1].PointCoord.Y > (int) (GetFont().Size) + 2) 
				{
					// 単位を書くか
					if(scaleInfo.UnitString != "" && scaleInfo.Stringflg) 
					{
						text = "[" + scaleInfo.UnitString + "]";
						x =  scaleInfo.ScaleLength - (text.Length * FontWidth);
						y = points[scaleInfo.ScaleCnt-1].PointCoord.Y + (int) (GetFont().Size)+1;
						GraphInvoke.TextOut(HdcScale, x, y, text, text.Length);
					}
				}
			}
		}
		/// <summary>Y軸上の目盛線線を描画する</summary>
		public void DrawYScaleLine() 
		{
			GraphInvoke.SetBkMode(HdcScaleArea, 2);
			GraphInvoke.SelectObject(HdcScaleArea,  HPenScale);
			DrawYLine();
		}
		/// <summary>Y軸の目盛線描画メソッド</summary>
		private void DrawYLine()
		{
			int			indexY;
			int			iLine = 0;
			PointInfo	point = new PointInfo();
			PointInfo[] points = YScaleInfo.GetScalePoints();

			PanelLine();

			// Only the inner points get horizontal grid lines; the first and last points are
			// skipped.
			for (indexY = 1; indexY < YScaleInfo.ScaleCnt-1; indexY++) 
			{
				point = points[indexY];
				iLine = 0;				
				m_PlotData[iLine].X = XOffset;					
				m_PlotData[iLine++].Y = point.PointCoord.Y;	
				// The line length is ScaleSize percent of the inner width. For example, width 500
				// with XRightOffset 10 gives 489 at 100 and 244 at 50.
				m_PlotData[iLine].X = (GraphRectangle.Width - XRightOffset -1)*YScaleInfo.ScaleSize/100; 
				m_PlotData[iLine++].Y = point.PointCoord.Y;
				GraphInvoke.Polyline(HdcScaleArea, m_PlotData, 2);
			}
			//目盛線を描く場合		
			if(m_nDivYLineWriteFlg == true)
			{
				int l_nDiv = 0;
				PointInfo	point1 = new PointInfo();
				PointInfo[] points_1st = XScaleInfo.GetScalePoints();
				PointInfo[] points_2nd = YScaleInfo.GetScalePoints();
				int nL = m_nDivLineLength/2;

				l_nDiv = (XScaleInfo.ScaleCnt-1)/2;
				// The ticks are centred on the middle X point, mirroring the X ticks in DrawLine.
				point1 = points_1st[l_nDiv];

				for(indexY = 0; indexY < YScaleInfo.ScaleCnt-1; indexY++) 
				{
					// The midpoint is taken in percent between two adjacent Y points; the variable
					// named x holds the resulting Y pixel.
					double val = (points_2nd[indexY].ScaleValue + points_2nd[indexY+1].ScaleValue) /2;
					int x = GetYPoint(val).Y;
					m_PlotData[0].X = point1.PointCoord.X - nL;
					m_PlotData[0].Y = x;
					m_PlotData[1].X = point1.PointCoord.X + (nL+1);
					m_PlotData[1].Y = x;
					GraphInvoke.Polyline(HdcScaleArea, m_PlotData, 2);
				}
			}
		}
		/// <summary>Y軸の目盛出力位置を調整する</summary>
		private Point GetYPoint(double Value)
		{
			Point tmpPoint = new Point();
			// パーセント計算
			// データ範囲幅 / 表示幅 + 表示開始位置
			double fValue = (Value/100) * (Ymax - Ymin) +  Ymin;
			tmpPoint = DataConvert(0, fValue);
			tmpPoint.X = XOffset;
			return tmpPoint;
		}
		/// <summary>軸設定の倍率情報更新時に、X,Y軸の目盛数描画データを更新する</summary>
		protected override void ChangeFactor() 
		{	
			//基底クラスのChangeFactor()メソッドを呼び出す。
			base.ChangeFactor();
			//目盛数描画
			if(XScaleInfo.AutoSet) 
			{
				// Only auto scales are regenerated from the new ranges; manual points keep the
				// positions they were given.
				XScaleInfo.SetAutoPointInfo(Xmax, Xmin);
				
			}
			if(YScaleInfo.AutoSet) 
			{
				YScaleInfo.SetAutoPointInfo(Ymax, Ymin);
			}
		}
		/// <summary>X,Y軸の目盛部分のコントロールを生成する</summary>
		private void CreateScalePanel() 
		{
			// スケールの数値を表示するパネルの作成
			//片方にスケール線を描画すれば、もう片方も当然片方が表示されている
			if(!YScaleInfo.Stringflg) 
			{
				//GraphControls.Removeメソッド
				//指定したコントロールをコントロールのコレクションから削除する
				if(Controls.Contains(ScalePictureBox))
				{
					// The Y panel is removed when its labels are off and added back, with the base
					// colours, when they are on.
					Controls.Remove(ScalePictureBox);
				}
			} 
			else 
			{
				ScalePictureBox.Name = "ScalePictureBox";
				ScalePictureBox.BackColor = BaseColor;
				ScalePictureBox.ForeColor = BaseColor;
				ScalePictureBox.TabStop = false;
				Controls.Add(ScalePictureBox);
			}
			//X方向のスケールにスケール線を描画すれば、もう片方も表示される
			if(!XScaleInfo.Stringflg) 
			{
				//GraphControls.Removeメソッド
				//指定したコントロールをコントロールのコレクションから削除する
				if(Controls.Contains(ScaleXPictureBox))
				{
					// The X strip follows the same rule, keyed to the X axis label flag.
					Controls.Remove(ScaleXPictureBox);
				}
			} 
			else 
			{
				PictureBox name = ScaleXPictureBox;
				name.Name = "ScaleXPictureBox";
				name.BackColor = BaseColor;
				name.ForeColor = BaseColor;
				name.TabStop = false;
				Controls.Add(name);
			}
			//フォントに渡すLOGFONT構造体のCOLORREF中身の初期化
			m_TextBackGround.red	= BaseColor.R;
			m_TextBackGround.green	= BaseColor.G;
			m_TextBackGround.blue	= BaseColor.B;
		}
		#region デザイナで生成したコンポーネントを扱うためのメソッド

		/// <summary>スケールパネルのテキスト上の部分のペイントイベント</summary>
		private void PicScale_Paint(System.Object sender, System.Windows.Forms.PaintEventArgs e) 
		{
			Graphics gScalePic;
			IntPtr	m_hdcScalePic;
			gScalePic = e.Graphics;
			// The local variable hides the field of the same name, so the held HDC is left alone;
			// the panel is repainted from the memory buffer using the paint event's own HDC, which
			// is released at once.
			m_hdcScalePic = gScalePic.GetHdc();	
			GraphInvoke.BitBlt(m_hdcScalePic, 0, 0, ScaleRectangle.Width, ScaleRectangle.Height, HdcScale, 0, 0, 0x00CC0020);
			gScalePic.ReleaseHdc(m_hdcScalePic);
		}
		/// <summary>スケールパネルの軸線上の部分のペイントイベント</summary>
		private void PicScaleX_Paint(System.Object sender, System.Windows.Forms.PaintEventArgs e) 
		{
			Graphics gScaleXPic;
			IntPtr	m_hdcScaleXPic;
			gScaleXPic = e.Graphics;
			m_hdcScaleXPic = gScaleXPic.GetHdc();	
			// The X strip is repainted from its memory buffer at the rebased strip size.
			GraphInvoke.BitBlt(m_hdcScaleXPic, 0, 0, ScaleXRectangle.Width, ScaleXRectangle.Height, m_hdcScaleX, 0, 0, 0x00CC0020);
			gScaleXPic.ReleaseHdc(m_hdcScaleXPic);
		}

		/// <summary>Yスケールエリアのマウスダウンを通知する</summary>
		private void ScalePictureBox_MouseDown(object sender, MouseEventArgs e) 
		{
			// Mouse events from the Y panel are forwarded to subscribers; the MouseEventArgs is
			// passed as the EventArgs argument.
			if(YScaleAreaMouseDown != null)
			{
				YScaleAreaMouseDown(sender, e);
			}
		}
		/// <summary>Yスケールエリアのマウスアップを通知する</summary>
		private void ScalePictureBox_MouseUp(object sender, MouseEventArgs e) 
		{
			if(YScaleAreaMouseUp != null)
			{
				YScaleAreaMouseUp(sender, e);
			}
		}
		/// <summary>Yスケールエリアのマウス移動を通知する</summary>
		private void ScalePictureBox_MouseMove(object sender, MouseEventArgs e) 
		{
			if(YScaleAreaMouseMove != null)
			{
				YScaleAreaMouseMove(sender, e);
			}
		}
		/// <summary>Xスケールエリアのマウスダウンを通知する</summary>
		private void ScaleXPictureBox_MouseDown(object sender, MouseEventArgs e) 
		{
			// Mouse events from the X strip are forwarded in the same way, using the X-area
			// events.
			if(XScaleAreaMouseDown != null)
			{
				XScaleAreaMouseDown(sender, e);
			}
		}
		/// <summary>Xスケールエリアのマウスアップを通知する</summary>
		private void ScaleXPictureBox_MouseUp(object sender, MouseEventArgs e) 
		{
			if(XScaleAreaMouseUp != null)
			{
				XScaleAreaMouseUp(sender, e);
			}
		}
		/// <summary>Xスケールエリアのマウス移動を通知する</summary>
		private void ScaleXPictureBox_MouseMove(object sender, MouseEventArgs e) 
		{
			if(XScaleAreaMouseMove != null)
			{
				XScaleAreaMouseMove(sender, e);
			}
		}


		#endregion
	}
}
