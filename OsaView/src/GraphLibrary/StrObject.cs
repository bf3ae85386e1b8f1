using System;
using System.Drawing;

using Utility;
using Font = System.Drawing.Font;
using Pen = System.Drawing.Pen;

namespace GraphLibrary
{
	/// <summary>
	/// Draws one text string with a native font rebuilt whenever size or weight changes.
	/// </summary>
	public class StrObject : GraphObjectBase
	{
        #region Variable
        private nint hfont;						// TEXTのfont
		private string fontName = "Arial";      // TEXTのフォント名
		private Int32 fontSize = 16;			// TEXTのフォントのサイズ
		private Int32 fontWeight = 700;			// TEXTのフォントの文字の太さ

		/// <summary>
		/// Text alignment flags for SetTextAlign; horizontal and vertical values can be combined
		/// with OR.
		/// </summary>
		public const uint TA_NOUPDATECP = 0;
		public const uint TA_UPDATECP = 1;
		public const uint TA_LEFT = 0;
		public const uint TA_RIGHT = 2;
		public const uint TA_CENTER = 6;
		public const uint TA_TOP = 0;
		public const uint TA_BOTTOM = 8;
		public const uint TA_BASELINE = 24;
		/// <summary>
		/// By default the text position is its bottom edge, so text sits above the given point.
		/// </summary>
		private uint textAlign = TA_BOTTOM;// TEXTの表示位置の基準点

		private COLORREF textColor;				// TEXTの色
		private string text;					// TEXT文字
														
		private PInvoke.POINT pos;					// 表示座標
        #endregion


        #region Property
        /// <summary>
        /// UIフォントサイズ
        /// </summary>
        public Int32 FontSize
		{
			get 
			{ 
				return fontSize; 
			}
			set
			{
				fontSize = value;
				// The old font handle is released before a new one is made, so only one font is
				// held at a time.
				Win32ApiWrapper.DeleteDrawFont(ref hfont);
				// Height, weight and face name come from the fields; quality 2 and charset 1 are
				// fixed for every font this class builds.
				hfont = PInvokeCreate.CreateFont(
							fontSize,		/* 指定フォントの論理単位での高さ/幅を表します。*/
							0,				/* フォントの平均文字幅を表します。*/
							0,				/* 文字送り方向の移動角度を指定します。単位は 1/10 度を表します。*/
							0,				/* base line と X 軸の角度を指定します。単位は 1/10 度を表します。*/
							fontWeight	,	/* フォントの文字の太さを表します。*/
							0,				/* 指定された値 != 0でイタリック体を表します。*/
							0,			/* 指定された値 != 0で下線付きを表します。*/
							0,		/* 指定された値 != 0で打ち消し線付きを表します。*/
							1,/* DEFAULT_CHARSET:ANSI文字集合 SHIFTJIS_CHARSET:シフトJIS文字集合*/
							0,				/* 論理座標の出力精度を指定します。*/
							0,				/* 実際のデバイスの文字と望ましい論理フォントのサイズと属性を 一致させる時の精度を指定します。*/
							0,				/* 文字種の出力精度を設定します。*/
							2,				/* フォントの表示品質を設定します。*/
							fontName			/* フォントのタイプフェイス名を表す文字列のポインタを指定します。*/
							);	
			}
		}

		/// <summary>
		/// UIフォントの文字の太さ
		/// </summary>
		public Int32 FontWeight
		{
			get { return fontWeight; }
			set 
			{
				fontWeight = value;
				Win32ApiWrapper.DeleteDrawFont(ref hfont);
				// Same construction as in FontSize, with the new weight and the current size.
				hfont = PInvokeCreate.CreateFont(
							fontSize,		/* 指定フォントの論理単位での高さ/幅を表します。*/
							0,				/* フォントの平均文字幅を表します。*/
							0,				/* 文字送り方向の移動角度を指定します。単位は 1/10 度を表します。*/
							0,				/* base line と X 軸の角度を指定します。単位は 1/10 度を表します。*/
							fontWeight	,	/* フォントの文字の太さを表します。*/
							0,				/* 指定された値 != 0でイタリック体を表します。*/
							0,			/* 指定された値 != 0で下線付きを表します。*/
							0,		/* 指定された値 != 0で打ち消し線付きを表します。*/
							1,/* DEFAULT_CHARSET:ANSI文字集合 SHIFTJIS_CHARSET:シフトJIS文字集合*/
							0,				/* 論理座標の出力精度を指定します。*/
							0,				/* 実際のデバイスの文字と望ましい論理フォントのサイズと属性を 一致させる時の精度を指定します。*/
							0,				/* 文字種の出力精度を設定します。*/
							2,				/* フォントの表示品質を設定します。*/
							fontName			/* フォントのタイプフェイス名を表す文字列のポインタを指定します。*/
							);
			}
		}

		/// <summary> 
		/// UI色設定
		/// </summary>
		public System.Drawing.Color TextColor
		{
			get 
			{
				// Alpha is not kept; the color read back is always opaque.
				return System.Drawing.Color.FromArgb(this.textColor.red, this.textColor.green, this.textColor.blue);
			}
			set
			{
				this.textColor.red = value.R;
				this.textColor.green = value.G;
				this.textColor.blue = value.B;
			}
		}
        #endregion


        #region Constractor,Destractor
		/// <summary>Object of a graph not bound to a view parameter.</summary>
		public StrObject(LineGraphThread graphThread) : this(graphThread, null, 0)
		{
		}

        /// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="graphThread">グラフ親クラス</param>
		public StrObject(LineGraphThread graphThread, AppMainPlatform.ParamBaseView param, long val) : base(graphThread, param, val)
		{
			// 変数初期化
			hfont = 0;

			hfont = PInvokeCreate.CreateFont(
						this.fontSize,	/* 指定フォントの論理単位での高さ/幅を表します。*/
						0,				/* フォントの平均文字幅を表します。*/
						0,				/* 文字送り方向の移動角度を指定します。単位は 1/10 度を表します。*/
						0,				/* base line と X 軸の角度を指定します。単位は 1/10 度を表します。*/
						this.fontWeight,/* フォントの文字の太さを表します。*/
						0,				/* 指定された値 != 0でイタリック体を表します。*/
						0,				/* 指定された値 != 0で下線付きを表します。*/
						0,				/* 指定された値 != 0で打ち消し線付きを表します。*/
						1,				/* DEFAULT_CHARSET:ANSI文字集合 SHIFTJIS_CHARSET:シフトJIS文字集合*/
						0,				/* 論理座標の出力精度を指定します。*/
						0,				/* 実際のデバイスの文字と望ましい論理フォントのサイズと属性を 一致させる時の精度を指定します。*/
						0,				/* 文字種の出力精度を設定します。*/
						2,				/* フォントの表示品質を設定します。*/
						this.fontName	/* フォントのタイプフェイス名を表す文字列のポインタを指定します。*/
						);								

			System.Drawing.Color defaultColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.textColor = new COLORREF();
			// Set through the property so the color channels are written in one place.
			this.TextColor = defaultColor;
			
			pos = new PInvoke.POINT();

		}

        /// <summary>
		/// デストラクタ
		/// </summary>
		~StrObject()
        {
            Win32ApiWrapper.DeleteDrawFont(ref hfont);
		}
        #endregion


        #region Method
        /// <summary>
		/// 文字列を描画
		/// </summary>
		/// <param name="hdcGraph">描画対象ビットマップのデバイスコンテキストハンドル</param>
		public override void DrawImage(nint hdcGraph)
		{
			// TEXT表示をTransparentに設定
			int oldBkMode = PInvoke.SetBkMode(hdcGraph
							, 1/*TRANSPARENT*/);
			
			// 指定したタイプフェイスに合わせて、TEXT()関数の基準点を移動
			uint oldTextAlign = PInvoke.SetTextAlign(hdcGraph
							, textAlign);
			
			// 現在のテキストの前景色を設定して返す
			COLORREF oldPenColor = PInvoke.SetTextColor(hdcGraph, textColor);

			// 文字列オブジェクトをXPIビットマップデバイスコンテキストに適用
			System.IntPtr oldfont = PInvoke.SelectObject(hdcGraph, hfont);

			// 文字列描画
			PInvoke.TextOut(hdcGraph	/* 文字列対象のデバイスコンテキストへのハンドル */
				,pos.X					/* 座標 */
				,pos.Y					/* 座標 */
				,text					/* TEXT文字列へのポインタ */
				,text.Length			/* 文字列中の文字数 */
				);

			// 描画状態を元に戻す
			PInvoke.SetBkMode(hdcGraph, oldBkMode);
			// Restored in the reverse order of setting; the font is deselected last.
			PInvoke.SetTextAlign(hdcGraph, oldTextAlign);
			PInvoke.SetTextColor(hdcGraph, oldPenColor);

			// 他のオブジェクトに影響を与えないように、
			// オブジェクトの適用を解除 */ 
			PInvoke.SelectObject(hdcGraph, oldfont);
		}

        /// <summary>
		/// 表示文字列と表示位置を設定
		/// </summary>
		/// <param name="textPos">表示位置</param>
		/// <param name="textStr">表示文字列</param>
		public void SetData(Point textPos, string textStr)
		{
			SetData(textPos, textStr, this.fontSize, this.textAlign, this.TextColor);
		}

		public void SetData(Point textPos, string textStr, int size)
		{
			SetData(textPos, textStr, size, this.textAlign, this.TextColor);
		}

		public void SetData(Point textPos, string textStr, uint align)
		{
			SetData(textPos, textStr, this.fontSize, align, this.TextColor);
		}

		public void SetData(Point textPos, string textStr, System.Drawing.Color color)
		{
			SetData(textPos, textStr, this.fontSize, this.textAlign, color);
		}

		public void SetData(Point textPos, string textStr, int size, uint align, System.Drawing.Color color)
		{
			// パラメータを保持
			this.pos.X = textPos.X;
			this.pos.Y = textPos.Y;
			this.text = textStr;

			// Assigning FontSize always rebuilds the native font, even when the size is unchanged.
			this.FontSize = size;
			this.textAlign = align;
			this.TextColor = color;
		}
        #endregion
    }
}
