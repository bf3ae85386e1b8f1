/*
 * A Panel that hosts a PictureBox and keeps an off-screen GDI memory device context, backed by a
 * bitmap the size of the panel, so graphs are drawn in memory and then copied to the screen in one
 * blit. InitializeImageBuffer has to run first: it records the client rectangle, adds the picture
 * box, builds the buffer and fills it with BaseColor. DisplayGraph then clears the buffer unless
 * OverWriteType is OVERWRITE, lets each enabled registered object draw into the memory context,
 * and copies the result to the picture box. The Paint handler copies the same buffer again
 * whenever the box is repainted, and Dispose frees the bitmap, the memory context and the held
 * picture-box HDC.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace GraphLibrary
{
    /// <summary>
	/// GraphArea の概要の説明です。
	/// </summary>
	public class GraphArea : System.Windows.Forms.Panel, ISupportInitialize
	{
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components;
		/// <summary>
		/// Captured from ClientRectangle in InitializeImageBuffer; its size decides the size of the
		/// memory bitmap.
		/// </summary>
		public System.Drawing.Rectangle PanelRectangle;
		/// <summary>
		/// Copied from PanelRectangle by SetGraphArea; it sizes the picture box, the area that is
		/// cleared and the area that is blitted.
		/// </summary>
		public System.Drawing.Rectangle GraphRectangle;
		public	System.Windows.Forms.PictureBox	GraphPictureBox;
		/// <summary>
		/// IntPtr.Zero means nothing is allocated; ReleaseMemory depends on this to skip handles
		/// that were already freed.
		/// </summary>
		public IntPtr HdcGraph;
		public IntPtr HbitmapGraph;
		/// <summary>
		/// Objects added here are cast to GraphObjectBase in DrawImage, so any other type throws an
		/// InvalidCastException when the graph is drawn.
		/// </summary>
		private ArrayList m_ObjectArray;
		/// <summary>
		/// Taken from m_gGraphPic.GetHdc and held until the buffer is rebuilt or disposed; it is
		/// the blit target and the template for the compatible DC and bitmap.
		/// </summary>
		public IntPtr m_hdcGraphPic;
		public System.Drawing.Graphics m_gGraphPic;
		public Color BaseColor;

		/// <summary>
		/// With OVERWRITE, DisplayGraph skips the clear, so each new drawing piles onto the
		/// previous buffer contents.
		/// </summary>
		public WriteType OverWriteType;

		public GraphArea()
		{
			// この呼び出しはデザイナで必要です。
			InitializeComponent();

			// initialize is virtual and is called from this constructor, so an override runs
			// before the derived constructor's body.
			initialize();
		}
		~GraphArea()
		{
			// 物理クラスの IDisposable.Dispose() を呼び出す
			Dispose( false );
		}

		public virtual void Terminate()
		{
			Dispose( true );
		}

		/// <summary> 
		/// 使用されているリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);

			// The GDI bitmap and memory DC are unmanaged, so they are freed on both the Terminate
			// path and the finalizer path.
			ReleaseMemory(ref HdcGraph, ref HbitmapGraph);

			// The picture-box HDC belongs to a managed Graphics object, which may already be
			// finalized, so it is released only on explicit disposal.
			if (disposing && m_hdcGraphPic != IntPtr.Zero)
			{
				m_gGraphPic.ReleaseHdc(m_hdcGraphPic);
				m_gGraphPic.Dispose();
				m_hdcGraphPic = IntPtr.Zero;
			}
		}

		#region ISupportInitialize メンバ
		public virtual void BeginInit()
		{
		}

		public virtual void EndInit()
		{
		}
		#endregion

		public void AddObject( object obj )
		{
			m_ObjectArray.Add( obj );
		}
		public void SubstructObject( object obj )
		{
			// ArrayList.Remove drops the first matching entry and does nothing if the object is
			// absent.
			m_ObjectArray.Remove( obj );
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

		//---------------------------------------------グラフバッファに情報作成
		public void InitializeImageBuffer( IntPtr HdcGraph, System.Drawing.Rectangle rect )
		{
			// This must come before CreateImageBuffer, because SetGraphArea copies it and the
			// bitmap is sized from it.
			PanelRectangle = this.ClientRectangle;
			CreateGraphPanel();
			CreateImageBuffer();
			// this.HdcGraph is the buffer that CreateImageBuffer just built; rect supplies only
			// the width and height to fill.
			ClearImageBuffer(this.HdcGraph,rect);
		}

        public virtual void DisplayGraph()
		{
			// Order: clear, draw every object into memory, then blit, so the screen never shows a
			// half-drawn frame.
			if( OverWriteType != WriteType.OVERWRITE )
			{
				ClearImageBuffer(HdcGraph,GraphRectangle);
			}
			DrawImage();
			DispImageMemory(true);
		}
		protected virtual void initialize()
		{
			m_ObjectArray = new ArrayList(0);
			// new IntPtr() is IntPtr.Zero, the state meaning that no buffer exists yet.
			HdcGraph = new IntPtr();
			HbitmapGraph = new IntPtr();
			//ペイントイベント追加
			GraphPictureBox = new System.Windows.Forms.PictureBox();
			// Repaints copy the existing buffer and do not redraw the objects.
			GraphPictureBox.Paint += new PaintEventHandler(PicGraph_Paint);
		}

		protected virtual void CreateImageBuffer()
		{
			SetGraphArea();
			SetGraphControlSize();

			// The old buffer and HDC are freed before new ones are made, so calling this again
			// after a resize does not leak GDI handles.
			ReleaseMemory(ref HdcGraph, ref HbitmapGraph);
			if (m_hdcGraphPic != IntPtr.Zero)
			{
				m_gGraphPic.ReleaseHdc(m_hdcGraphPic);
				m_gGraphPic.Dispose();
			}
			m_gGraphPic = GraphPictureBox.CreateGraphics();
			m_hdcGraphPic = m_gGraphPic.GetHdc();
			HdcGraph = PInvoke.CreateCompatibleDC(m_hdcGraphPic);
			// The bitmap is made compatible with the window DC, not the memory DC, so it gets the
			// screen's colour format instead of a monochrome one.
			HbitmapGraph = PInvoke.CreateCompatibleBitmap(m_hdcGraphPic, PanelRectangle.Width, PanelRectangle.Height);
			// Selecting the bitmap into the memory DC makes all later drawing on HdcGraph land in
			// that bitmap.
			PInvoke.SelectObject(HdcGraph,HbitmapGraph);
		}

		protected virtual void SetGraphArea()
		{
			GraphRectangle = new System.Drawing.Rectangle();
			this.GraphRectangle.X = this.PanelRectangle.X;
			this.GraphRectangle.Y = this.PanelRectangle.Y;
			this.GraphRectangle.Width = this.PanelRectangle.Width;
			this.GraphRectangle.Height = this.PanelRectangle.Height;
		}

		protected virtual void SetGraphControlSize()
		{
			GraphPictureBox.Location = new Point(GraphRectangle.X, GraphRectangle.Y);
			GraphPictureBox.Size = new Size(GraphRectangle.Width,GraphRectangle.Height);
		}
		protected virtual void DrawImage()
		{
			GraphObjectBase graphobject;
			int i;
			for (i=0; i < m_ObjectArray.Count; i++)
			{
				graphobject = (GraphObjectBase)(m_ObjectArray[i]);
                // Disabled objects stay in the list but are skipped; GraphObjectBase.Update
                // switches the flag.
                if (graphobject.Enabled == true)
                {
                    graphobject.DrawImage(HdcGraph);
                }
			}
		}

		protected virtual void DispImageMemory(bool bDispFlg)
		{
			if (bDispFlg == true)
			{
				// Copies from the buffer's origin to the picture box's origin at GraphRectangle's
				// size.
				PInvoke.BitBlt(m_hdcGraphPic, 0, 0, GraphRectangle.Width , GraphRectangle.Height, HdcGraph, 0, 0, PInvoke.SRCCOPY);
			}
		}

		protected void ReleaseMemory(ref IntPtr hdcMemory, ref IntPtr hbitmap)
		{
			//メモリデバイスコンテキストを破棄
			if (hbitmap != IntPtr.Zero)
			{
				PInvoke.DeleteObject(hbitmap);
				// Each handle is zeroed after deletion, so calling this twice is harmless.
				hbitmap = IntPtr.Zero;
			}
			if (hdcMemory != IntPtr.Zero)
			{
				PInvoke.DeleteDC(hdcMemory);
				hdcMemory = IntPtr.Zero;
			}
		}

		protected void ClearImageBuffer( IntPtr hdcMemory, Rectangle MemoryRect )
		{
			IntPtr hPen = new IntPtr();
			IntPtr hBrush = new IntPtr();

			// Both pen and brush use BaseColor, so the rectangle's outline and its fill match the
			// background.
			hPen = Win32ApiWrapper.CreateDrawPen( BaseColor, 1, 1 );
			hBrush = Win32ApiWrapper.CreateDrawBrush( BaseColor );

			// Mode 1 is OverlayMode.TRANSPARENT in PInvoke.
			PInvoke.SetBkMode(hdcMemory, 1);
			//ペンと描画色の設定
			IntPtr hOldPen = PInvoke.SelectObject(hdcMemory, hPen);
			IntPtr hOldBrush = PInvoke.SelectObject(hdcMemory, hBrush);

			// Fills from (0,0) to the given width and height, whatever X and Y the rectangle has.
			PInvoke.Rectangle(hdcMemory, 0, 0, MemoryRect.Width, MemoryRect.Height);

			//--ペン,ブラシの削除
			PInvoke.SelectObject(hdcMemory, hOldPen);
			PInvoke.SelectObject(hdcMemory, hOldBrush);
			PInvoke.DeleteObject(hPen);
			PInvoke.DeleteObject(hBrush);
		}

		private void PicGraph_Paint(Object sender, PaintEventArgs e)
		{
			// 再描画の処理をする
			System.Drawing.Graphics g = e.Graphics;
			// Between GetHdc and ReleaseHdc the Graphics object itself must not be used; the two
			// calls come in a pair.
			IntPtr hpic = g.GetHdc();

			PInvoke.BitBlt(hpic,0,0,GraphRectangle.Width ,GraphRectangle.Height,HdcGraph,0,0,PInvoke.SRCCOPY);

			g.ReleaseHdc(hpic);
		}
		
		/// <summary>
		/// Called from InitializeImageBuffer; a second call adds the same control to Controls
		/// again.
		/// </summary>
		private void CreateGraphPanel()
		{
			GraphPictureBox.Name = "GraphPictureBox";
			GraphPictureBox.BackColor = BaseColor;
			GraphPictureBox.ForeColor = Color.Transparent;
            GraphPictureBox.TabStop = false;
			//Panel に PictureBox 機能を実行するコントロールを追加
			this.Controls.Add(GraphPictureBox);
		}
	}
}
