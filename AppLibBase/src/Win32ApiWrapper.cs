/*
 * Declares the GDI and user32 entry points, the pen, font and raster constants, and the POINT,
 * LOGBRUSH and RECT structs used by the graph drawing code. Win32ApiWrapper turns a
 * System.Drawing.Color into a COLORREF, picks CreatePen or ExtCreatePen by pen style, and builds
 * brushes and fonts. Each handle it returns must be freed once with DeleteObject; its Delete
 * helpers do this and also zero the caller's variable, so a repeated call does nothing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

#region Win32APIからインポート

namespace AppLibBase
{
	///////////////////////////////////////////////////////////////////
	//Win32API関数インポートクラス
	public sealed class GraphInvoke
	{
		/// <summary>
		/// Dash styles for CreateDrawPen: 0 makes a plain solid pen through CreatePen, and any
		/// other value is OR-ed into an ExtCreatePen geometric style.
		/// </summary>
		public const int PS_SOLID = 0;
		public const int PS_DASH = 1;
		public const int PS_DOT = 2;
		public const int PS_DASHDOT = 3;

		/// <summary>
		/// OR-ed with the dash style in CreateDrawDotPen, so PS_DOT gives 0x00010202: a geometric
		/// pen with flat line ends.
		/// </summary>
		public const uint PS_GEOMETRIC = 0x00010000;
		public const uint PS_ENDCAP_FLAT = 0x00000200;

		/// <summary>
		/// Raster operation for BitBlt and StretchBlt that copies source pixels to the destination
		/// unchanged.
		/// </summary>
		public const uint SRCCOPY = 0x00CC0020;

		/// <summary>
		/// Weight, character set, precision, quality and pitch values that CreateDrawFont passes to
		/// CreateFont.
		/// </summary>
		public const int FW_NORMAL = 400;
		public const int DEFAULT_CHARSET = 1;
		public const int OUT_DEFAULT_PRECIS = 0;
		public const int CLIP_DEFAULT_PRECIS = 0;
		public const int DEFAULT_QUALITY = 0;
		public const int VARIABLE_PITCH = 2;
		public const int FF_DONTCARE = 0;

		/// <summary>Background modes of SetBkMode.</summary>
		public enum BKGMODE { TRANSPARENT = 1, OPAQUE = 2 }
		/// <summary>
		/// Exposes the enum's TRANSPARENT value, 1, as a plain int for SetBkMode's int parameter.
		/// </summary>
		public const int TRANSPARENT = (int)BKGMODE.TRANSPARENT;

		/// <summary>
		/// The class holds only constants, structs and static externs, and the private constructor
		/// keeps it from being created outside.
		/// </summary>
		private GraphInvoke(){}

		/// <summary>
		/// Two 4-byte ints in declaration order, x then y, which is the layout GDI reads for each
		/// point in the arrays passed to Polyline, Polygon and PolyPolyline.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 4)]
		public struct POINT
		{
			int x;
			int y;
			public int X
			{
				get{return x;}
				set{x = value;}
			}
			public int Y
			{
				get{return y;}
				set{y = value;}
			}
		}

		/// <summary>
		/// Style, colour and hatch lie in declaration order, each 4 bytes under Pack=4.
		/// CreateDrawDotPen fills this struct and passes it by ref to ExtCreatePen.
		/// </summary>
		[StructLayout(LayoutKind.Sequential,Pack=4)]
		public struct LOGBRUSH
		{
			private uint lbStyle;
			private	COLORREF lbColor;
			private int lbHatch;

			public uint  LbStyle
			{
				get{return lbStyle;}
				set{lbStyle = value;}
			}
			/// <summary>
			/// The colour is held as a COLORREF, so only its low three bytes carry the red, green
			/// and blue that the wrapper sets.
			/// </summary>
			public COLORREF ColorCOLORREF
			{
				get{return lbColor;}
				set{lbColor = value;}
			}
			public int LbHatch
			{
				get{return lbHatch;}
				set{lbHatch = value;}
			}
		}
		
		/// <summary>
		/// Without a StructLayout attribute a C# struct is still laid out sequentially, so the four
		/// ints sit in left, top, right, bottom order, as FillRect reads them by ref.
		/// </summary>
		[Serializable]
		public struct RECT
		{	
			int		nLeft;
			int		nTop;
			int		nRight;
			int		nBottom;
	
			/// <summary>
			/// This constructor is the only way to set the edges, because the properties below are
			/// read-only and a RECT cannot be edited in place.
			/// </summary>
			public RECT(int left_, int top_, int right_, int bottom_)
			{
				nLeft= left_;
				nTop= top_;
				nRight= right_;
				nBottom= bottom_;
			}

			public int Left
			{
				get
				{ 
					return nLeft; 
				}
			}

			public int Top
			{
				get
				{ 
					return nTop; 
				}
			}

			public int Right
			{
				get
				{ 
					return nRight; 
				}
			}

			public int Bottom
			{
				get
				{ 
					return nBottom; 
				}
			}

		} // End of struct.

    ///////////////////////////////////////////////////////////////////////////
    //   Win32API HDCメモリを作成: メモリベースのデバイスコンテキスト(DC)を作成
    [DllImport("gdi32.dll",CharSet=CharSet.Auto)]
    public static extern IntPtr CreateCompatibleDC(IntPtr hdc);


    ///////////////////////////////////////////////////////////////////////////
    //   Win32API ビットマップ作成:ビットマップ形式を作成
    [DllImport("gdi32.dll",CharSet=CharSet.Auto)]
    public static extern IntPtr CreateCompatibleBitmap(IntPtr hdc,int nWidth,int nHeight);

    ///////////////////////////////////////////////////////////////////////////
    //   Win32API デバイスコンテキスト削除
    [DllImport("gdi32.dll",CharSet=CharSet.Auto)]
    public static extern bool DeleteDC(IntPtr hdc);

    ///////////////////////////////////////////////////////////////////////////
    //   Win32API デバイスコンテキスト解放
    [DllImport("user32.dll",CharSet=CharSet.Auto)]
    public static extern int ReleaseDC(IntPtr hWnd,IntPtr hDC);


    ///////////////////////////////////////////////////////////////////////////
    //   Win32API ペン作成
    [DllImport("gdi32.dll",CharSet=CharSet.Auto)]
    public static extern IntPtr CreatePen(int fnPenStyle,int nWidth,COLORREF crColor);
    
    ///////////////////////////////////////////////////////////////////////////
    //   Win32API 指定される規則と任意にジオメトリック属性を持っ論理的ペンを作成
    [DllImport("gdi32.dll",CharSet=CharSet.Auto)]
    public static extern IntPtr ExtCreatePen(uint dwPenStyle,uint dwWidth,ref LOGBRUSH lplb,uint dwStyleCount,IntPtr lpStyle);

    ///////////////////////////////////////////////////////////////////////////
    // Win32API 単一色を用いて、論理的ブラシを作成
    [DllImport("gdi32.dll", CharSet=CharSet.Auto)]
    public static extern IntPtr CreateSolidBrush(COLORREF crColor);

    ///////////////////////////////////////////////////////////////////////////
    //   Win32API GDIオブジェクト
    [DllImport("gdi32.dll",CharSet=CharSet.Auto)]
    public static extern IntPtr GetStockObject(int fnObject);

    ///////////////////////////////////////////////////////////////////////////
    //   Win32API GDIオブジェクト
    [DllImport("gdi32.dll",CharSet=CharSet.Auto)]
    public static extern IntPtr SelectObject(IntPtr hdc,IntPtr hgdiobj);

    ///////////////////////////////////////////////////////////////////////////
    //   Win32API GDIドローオブジェクト破棄
    [DllImport("gdi32.dll",CharSet=CharSet.Auto)]
    public static extern bool DeleteObject(IntPtr hObject);

    ///////////////////////////////////////////////////////////////////////////
    //   Win32API ポリライン描画
    //   一連の線分を描画する
    [DllImport("gdi32.dll",CharSet=CharSet.Auto)]
    public static extern bool Polyline(IntPtr hdc,GraphInvoke.POINT[] lppt,int cPoints);

    ///////////////////////////////////////////////////////////////////////////
    //   Win32API 複数配列情報値描画
    //   提示された指定点群内部を描画
    [DllImport("gdi32.dll",CharSet=CharSet.Auto)]
    public static extern bool  PolyPolyline(IntPtr hdc,GraphInvoke.POINT[] lppt,int[] lpdwPolyPoints,int cCount);

    /////////////////////////////////////////////////////////////////////////////
    //   Win32API グラフ描画エリア描画
    //   指令された多角形の配列の指定最大値まで片方で部分を満たします
    [DllImport("gdi32.dll",CharSet=CharSet.Auto)]
    public static extern bool Polygon(IntPtr hdc,GraphInvoke.POINT[] lpPoints,int nCount);

    /////////////////////////////////////////////////////////////////////////////
    //   Win32API グラフ描画エリア描画
    //   多角形の塗りつぶしをする
    [DllImport("gdi32.dll",CharSet=CharSet.Auto)]
    public static extern int SetPolyFillMode (IntPtr hdc,int iPolyFillMode);

    /////////////////////////////////////////////////////////////////////////////
    //   Win32API グラフ描画エリア描画
    //   多角形の塗りつぶしをする
    [DllImport("gdi32.dll",CharSet=CharSet.Auto)]
    public static extern bool Rectangle(IntPtr hdc,int nLeftRect,int nTopRect,int nRightRect,int nBottomRect);

    /////////////////////////////////////////////////////////////////////////////
    //   Win32API グラフ描画エリア描画
    //   楕円の円弧とその円弧の両端２点を結ぶ線分とで囲まれる図形である弧を描き、
    //   弧の内側を塗りつぶす。残りの領域は背景処理で塗る　楕円と線分の交わるところの要点相対座標を含む
    [DllImport("gdi32.dll",CharSet=CharSet.Auto)]
    public static extern bool Chord(IntPtr hdc,int nLeftRect,int nTopRect,int nRightRect,int nBottomRect,int nXRadial1,int nYRadial1,int nXRadial2,int nYRadial2);

    /////////////////////////////////////////////////////////////////////////////
    //   Win32API 長方形を指定されたブラシを使用して塗りつぶす
    [DllImport("user32.dll")]
    public static extern int FillRect( IntPtr hDC, [In] ref RECT lprc, IntPtr hbr );

    /////////////////////////////////////////////////////////////////////////////
    //   Win32API 指定されたデバイスコンテキスト間の画素転送
    [DllImport("gdi32.dll",CharSet=CharSet.Auto)]
    public static extern int BitBlt(IntPtr hdcDest,int nXDest,int nYDest,int nWidth,int nHeight,
                                        IntPtr hdcSrc,int nXSrc,int nYSrc,uint dwRop);

    /////////////////////////////////////////////////////////////////////////////
    //   Win32API デバイスコンテキスト間でビットマップを拡大、縮小
    [DllImport("gdi32.dll",CharSet=CharSet.Auto)]
    public static extern int StretchBlt(IntPtr hdcDest,int nXOriginDest,int nYOriginDest,int nWidthDest,int nHeightDest,IntPtr hdcSrc,int nXOriginSrc,int nYOriginSrc ,int nWidthSrc,int nHeightSrc,uint dwRop);
    
    //フォント作成
    /////////////////////////////////////////////////////////////////////////////
    //   Win32API フォントを作成
    [DllImport("gdi32.dll",CharSet=CharSet.Auto)]
    public static extern IntPtr CreateFont(int nHeight,int nWidth,int nEscapement,int nOrientation,int fnWeight,uint fdwItalic,uint fdwUnderline,uint fdwStrikeOut,uint fdwCharSet,uint fdwOutputPrecision,uint fdwClipPrecision,uint fdwQuality,uint fdwPitchAndFamily,string lpszFace);

    //文字出力
    /////////////////////////////////////////////////////////////////////////////
    //   Win32API デバイスコンテキストに文字列を出力
    [DllImport("gdi32.dll", CharSet=CharSet.Unicode)]
    public static extern bool TextOut(IntPtr hdc,int nXStart,int nYStart,string lpString,int cbString);

    /////////////////////////////////////////////////////////////////////////////
    //   Win32API デバイスコンテキスト内で文字を整列するテキストアラインメント描画モードを設定する
    [DllImport("gdi32.dll",CharSet=CharSet.Auto)]
    public static extern  uint SetTextAlign(IntPtr hdc,uint fMode);

    //背景色
    /////////////////////////////////////////////////////////////////////////////
    //   Win32API 背景モードを設定
    [DllImport("gdi32.dll",CharSet=CharSet.Auto)]
    public static extern int SetBkMode(IntPtr hdc,int iBkMode);

    /////////////////////////////////////////////////////////////////////////////
    //   Win32API デバイスコンテキストの2進ラスタ操作モードを設定
    [DllImport("gdi32.dll",CharSet=CharSet.Auto)]
    public static extern int SetROP2(IntPtr hdc,int fnDrawMode);

    /////////////////////////////////////////////////////////////////////////////
    //   Win32API デバイスコンテキストの背景色を設定
    [DllImport("gdi32.dll",CharSet=CharSet.Auto)]
    public static extern COLORREF SetBkColor(IntPtr hdc,COLORREF crColor);

    /////////////////////////////////////////////////////////////////////////////
    //   Win32API デバイスコンテキスト トレーニングの文字色を設定
    [DllImport("gdi32.dll",CharSet=CharSet.Auto)]
    public static extern COLORREF SetTextColor(IntPtr hdc,COLORREF crColor);

    /////////////////////////////////////////////////////////////////////////////
    //   Win32API GetDeviceCaps
    //   メモリＤＣの作成に用いたデバイスＤＣが属するステータス情報を取得する。
    [DllImport("gdi32.dll",CharSet=CharSet.Auto)]
    public static extern int GetDeviceCaps(IntPtr hdc,int nIndex);

    /////////////////////////////////////////////////////////////////////////////
    //   PolyDot
    //   GuiDll.dll PolyDot関数を使用
    [DllImport("GuiDll.dll",CharSet=CharSet.Ansi)]
    public static extern int PolyDot(IntPtr hdc,GraphInvoke.POINT[] lppt,int PointCount);
	}

	///////////////////////////////////////////////////////////////////
	//<<CLASS>>名：クラス
	//<<机能－FUNCTION>>：GraphのWin32API関数
	public sealed class Win32ApiWrapper
	{
		/// <summary>
		/// Static helpers only; the private constructor blocks instances.
		/// </summary>
		private Win32ApiWrapper(){}
	

		/// <summary>
		/// Returns a GDI pen handle that the caller owns and must free, for example with
		/// DeleteDrawPen.
		/// </summary>
		public static IntPtr CreateDrawPen( Color color,int size,uint style)
		{
			IntPtr hpen;

			// Style 0 takes the CreatePen path because CreatePen accepts only solid, null or
			// inside-frame styles at widths above 1. Dashed styles go through ExtCreatePen with a
			// geometric pen instead.
			if(style == 0)
			{
				// 通常の実線
				hpen = CreateDrawNormalPen(color, size);

			}
			else
			{
				// 任意の総戦
				hpen = CreateDrawDotPen(color, size, style);

			}

			return hpen;
		}


		/// <summary>
		/// Passes PS_SOLID; CreateDrawPen reaches this method only for style 0.
		/// </summary>
		private static IntPtr CreateDrawNormalPen( Color color,int size)
		{
			COLORREF colorref;
			// A fresh COLORREF is all zero, so the top byte stays 0 after the three channels are
			// set, as GDI expects of an RGB value.
			colorref = new COLORREF();
			colorref.red = color.R;
			colorref.green = color.G;
			colorref.blue = color.B;
			// Returns IntPtr.Zero if GDI cannot create the pen, and the Delete helpers skip a zero
			// handle.
			IntPtr hpen = GraphInvoke.CreatePen(GraphInvoke.PS_SOLID,size,colorref);

			return hpen;
		}


		/// <summary>
		/// Builds a solid-colour brush description and asks ExtCreatePen for a geometric pen of the
		/// given width and dash style, with no custom dash array (count 0, null pointer).
		/// </summary>
		private static IntPtr CreateDrawDotPen( Color color,int size, uint style)
		{
			GraphInvoke.LOGBRUSH logbrush;
			logbrush = new GraphInvoke.LOGBRUSH();
			COLORREF colorref = new COLORREF();

			colorref.red = color.R;
			colorref.green = color.G;
			colorref.blue = color.B;
			logbrush.ColorCOLORREF = colorref;
			// The hatch is ignored for a solid brush, and LbStyle 0 below is the solid brush
			// style.
			logbrush.LbHatch = 0;

			// 任意のハッチを使用しない
			logbrush.LbStyle = 0;
				
			// 任意のペンを作成
			IntPtr hPen = GraphInvoke.ExtCreatePen (GraphInvoke.PS_GEOMETRIC | GraphInvoke.PS_ENDCAP_FLAT | style,
				(uint)size,ref logbrush,0,IntPtr.Zero);

			return hPen;
		}


		/// <summary>
		/// Takes the handle by ref so the caller's field is set to IntPtr.Zero after deletion; a
		/// second call, or a call with a zero handle, does nothing.
		/// </summary>
		public static void DeleteDrawPen( ref IntPtr hpen)
		{
			if(hpen != IntPtr.Zero)
			{
				// The object should be out of every device context before deletion. The result of
				// DeleteObject is ignored, and the handle is zeroed either way.
				GraphInvoke.DeleteObject(hpen);
				hpen = IntPtr.Zero;
			}
		}

		/// <summary>
		/// Creates a solid brush in the given colour. The alpha channel of Color is dropped because
		/// COLORREF has no place for it, and the caller frees the brush with DeleteDrawBrush or
		/// DeleteObject.
		/// </summary>
		public static IntPtr CreateDrawBrush( Color color)
		{
			COLORREF colorref;
			colorref = new COLORREF();
			colorref.red = color.R;
			colorref.green = color.G;
			colorref.blue = color.B;
			IntPtr hbrush = GraphInvoke.CreateSolidBrush(colorref);

			return hbrush;
		}

		/// <summary>
		/// Same ref-and-zero pattern as DeleteDrawPen, so repeated calls are harmless.
		/// </summary>
		public static void DeleteDrawBrush( ref IntPtr hbrush)
		{
			if(hbrush != IntPtr.Zero)
			{
				GraphInvoke.DeleteObject(hbrush);
				hbrush = IntPtr.Zero;
			}
		}


		/// <summary>
		/// FontSize goes in as nHeight, where a positive value asks for that cell height in logical
		/// units, and width 0 lets GDI choose a matching width. The font has normal weight and no
		/// italic, underline or strike-out.
		/// </summary>
		public static IntPtr CreateDrawFont( string stringFontName, int FontSize)
		{
			// 指定フォント作成
			IntPtr hfont = GraphInvoke.CreateFont(FontSize, 0, 0, 0, GraphInvoke.FW_NORMAL, 0, 0, 0
												, GraphInvoke.DEFAULT_CHARSET
												, GraphInvoke.OUT_DEFAULT_PRECIS, GraphInvoke.CLIP_DEFAULT_PRECIS
												, GraphInvoke.DEFAULT_QUALITY, GraphInvoke.VARIABLE_PITCH
												| GraphInvoke.FF_DONTCARE, stringFontName);
			
			return hfont;
		}


		/// <summary>
		/// Same ref-and-zero pattern as the pen and brush helpers; the caller owns each font from
		/// CreateDrawFont until it is passed here.
		/// </summary>
		public static void DeleteDrawFont( ref IntPtr hfont)
		{
			if(hfont != IntPtr.Zero)
			{
				GraphInvoke.DeleteObject(hfont);
				hfont = IntPtr.Zero;
			}
		}

	}
#endregion
}
