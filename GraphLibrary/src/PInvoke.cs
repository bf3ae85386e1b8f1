/*
 * Declares the Win32 GDI and User32 functions used by the graph classes, with the constants and
 * structs passed to them. COLORREF lays single bytes over a 32-bit value, so a colour can be set
 * channel by channel and passed as the one number GDI expects. POINT and LOGBRUSH match the native
 * layouts, so their arrays and values can be marshalled directly. PInvoke is sealed and has a
 * private constructor, so it only holds static members.
 */
using System;
using System.Runtime.InteropServices;

namespace GraphLibrary
{
	/// <summary>
	/// Red sits at byte 0, Green at 1 and Blue at 2 of code; on little-endian machines Code = Red |
	/// Green &lt;&lt; 8 | Blue &lt;&lt; 16. Example: red 255, green 0, blue 0 gives Code 255.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	public struct COLORREF
	{
		[FieldOffset(0)]
		private UInt32 code;
		[FieldOffset(0)]
		private byte Red;
		[FieldOffset(1)]
		private byte Green;
		[FieldOffset(2)]
		private byte Blue;

		/// <summary>
		/// Setting Code overwrites all three channels and the fourth byte at once.
		/// </summary>
		public UInt32 Code
		{
			get{return this.code;}
			set{this.code = value;}
		}
		public byte red
		{
			get{return Red;}
			set{Red = value;}
		}
		public byte green
		{
			get{return Green;}
			set{Green = value;}
		}
		public byte blue
		{
			get{return Blue;}
			set{Blue = value;}
		}
	}

	/// <summary>
	/// PInvoke の概要の説明です。
	/// </summary>
	public sealed class PInvoke
	{
		/* define PenStyle */
		public const int PS_SOLID			= 0;
		public const int PS_DASH			= 1;
		public const int PS_DOT				= 2;
		public const int PS_DASHDOT			= 3;
		public const int NULL_BRUSH			= 5;
		public const int NULL_PEN			= 8;
		/* Flags for PenStyle */
		public const UInt32 PS_GEOMETRIC	= 65536;
		public const UInt32 PS_ENDCAP_FLAT	= 512;
		/// <summary>
		/// The raster operation that copies source pixels straight to the destination; both BitBlt
		/// calls in GraphArea use it.
		/// </summary>
		public const uint SRCCOPY			= 13369376;	//0x00CC0020:copy
		public const int FW_NORMAL			= 400;
		public const int DEFAULT_CHARSET	= 1;
		public const int OUT_DEFAULT_PRECIS = 0;
		public const int CLIP_DEFAULT_PRECIS= 0;
		public const int DEFAULT_QUALITY	= 0;
		public const int VARIABLE_PITCH		= 2;
		public const int FF_DONTCARE		= 0;//(0<<4);           /* Don't care or don't know. */
		public const int TA_BOTTOM_CENTER	= 14; //下
		/* Background mode of SetBkMode */
		public enum OverlayMode { TRANSPARENT = 1 }

		/// <summary>
		/// メモリデバイスコンテキストのハンドルを作成
		/// </summary>
		/// <param name="hdc">画像に使用するハンドル</param>
		/// <returns>メモリデバイスコンテキストのハンドル(失敗時はIntPtr.Zero)</returns>
		[DllImport("gdi32.dll", CharSet=CharSet.Auto)]
		public static extern System.IntPtr CreateCompatibleDC(IntPtr hdc);

		/// <summary>
		/// The bitmap takes the colour format of the hdc given, so callers pass the window DC here
		/// rather than a new memory DC.
		/// </summary>
		[DllImport("gdi32.dll", CharSet=CharSet.Auto)]
		public static extern System.IntPtr CreateCompatibleBitmap(IntPtr hdc,int nWidth,int nHeight);

		[DllImport("gdi32.dll", CharSet=CharSet.Auto)]
		public static extern bool DeleteDC(  IntPtr hdc  ); 

		[DllImport("user32.dll", CharSet=CharSet.Auto)]
		public static extern int ReleaseDC(  IntPtr hWnd, IntPtr hDC  );
		
		/// <summary>
		/// Returns the object that was selected before, which callers select back before deleting
		/// their own.
		/// </summary>
		[DllImport("gdi32.dll", CharSet=CharSet.Auto)]
		public static extern System.IntPtr SelectObject( IntPtr hdc, IntPtr hgdiobj);

		[DllImport("gdi32.dll", CharSet=CharSet.Auto)]
		public static extern IntPtr GetStockObject( int fnObject );
		
		/// <summary>
		/// Draws cPoints points from the start of the array; the count must not exceed the array
		/// length.
		/// </summary>
		[DllImport("gdi32.dll", CharSet=CharSet.Auto)]
		public	static extern bool Polyline(IntPtr hdc, PInvoke.POINT[] lppt, int cPoints);

		/// <summary>
		/// lpdwPolyPoints gives the lengths of consecutive runs in the one point array, and cCount
		/// is the number of runs.
		/// </summary>
		[DllImport("gdi32.dll", CharSet=CharSet.Auto)]
		public	static extern bool PolyPolyline(IntPtr hdc, PInvoke.POINT[] lppt, int[] lpdwPolyPoints, int cCount);

		[DllImport("gdi32.dll", CharSet=CharSet.Auto)]
		public static extern bool Polygon(IntPtr hdc,POINT[] lpPoints,int nCount);

		[DllImport("gdi32.dll", CharSet=CharSet.Auto)]
		public	static extern int SetPolyFillMode( IntPtr hdc, int iPolyFillMode );

		/// <summary>
		/// Outlines with the selected pen and fills with the selected brush.
		/// </summary>
		[DllImport("gdi32.dll", CharSet=CharSet.Auto)]
		public static extern bool Rectangle(IntPtr hdc,int nLeftRect,int nTopRect,int nRightRect,int nBottomRect);

		[DllImport("gdi32.dll", CharSet=CharSet.Auto)]
		public static extern int BitBlt(IntPtr hdcDest,
												  int nXDest,
												  int nYDest,
										          int nWidth,
										          int nHeight,
										          IntPtr hdcSrc,
										          int nXSrc,
										          int nYSrc,
                                                  uint dwRop);
		[DllImport("gdi32.dll", CharSet=CharSet.Unicode)]
		public static extern bool TextOut(IntPtr hdc,
												  int nXStart,
												  int nYStart,
												  string lpString,
												  int cbString);
		[DllImport("gdi32.dll", CharSet=CharSet.Auto)]
		public static extern uint SetTextAlign(IntPtr hdc,
												  uint fMode);

		/// <summary>
		/// Returns the previous mode, or 0 on failure.
		/// </summary>
		[DllImport("gdi32.dll",CharSet=CharSet.Auto)]
		public static extern int SetBkMode(IntPtr hdc, int iBkMode);

		[DllImport("gdi32.dll", CharSet=CharSet.Auto)]
		public static extern COLORREF SetBkColor(IntPtr hdc,COLORREF crColor);

		[DllImport("gdi32.dll", CharSet=CharSet.Auto)]
		public static extern COLORREF SetTextColor(IntPtr hdc,COLORREF crColor);

		[DllImport("gdi32.dll", CharSet=CharSet.Auto)]
		public static extern int GetDeviceCaps(
												IntPtr hdc,         // handle to DC 
												int nIndex   // index of capability
											);

		[DllImport("GuiDll.dll", CharSet = CharSet.Ansi)]
		public static extern int PolyDot(IntPtr hdc, POINT[] lppt, int PointCount);

		//--メモリを開放
		[DllImport("gdi32.dll", CharSet=CharSet.Auto)]
		public static extern bool DeleteObject( IntPtr hObject ); 


		// --POINT用構造体
		[StructLayout(LayoutKind.Sequential,Pack=4)]
		public struct POINT
		{
			/// <summary>
			/// Two 4-byte ints with sequential layout match the native POINT, so POINT arrays
			/// marshal directly.
			/// </summary>
			public int X;
			public int Y;
		}

		[StructLayout(LayoutKind.Sequential,Pack=4)]
		public struct LOGBRUSH
		{	
			/// <summary>
			/// Field order is style, colour, hatch, matching the native LOGBRUSH.
			/// </summary>
			private	UInt32	lbStyle;
			private	COLORREF	lbColor;
			private	Int32	lbHatch;
			public UInt32 LbStyle
			{
				get{return lbStyle;}
				set{lbStyle = value;}
			}
			public COLORREF ColorCOLORREF
			{
				get{return lbColor;}
				set{lbColor = value;}
			}
			public Int32 LbHatch
			{
				get{return lbHatch;}
				set{lbHatch = value;}
			}					
		}
		
		//--コンストラクタ
		private PInvoke()
		{
		}
	}

}
