/*
 * Accumulates waveform polylines in an off-screen color bitmap and overlays them on a picture
 * device context, with the current trace drawn on top. Create allocates three memory DCs the size
 * of the picture: storage for the kept traces on a white field, a monochrome copy, and an inverted
 * mask. Release frees them again. Clear whitens the storage and Draw may add a trace to it; both
 * then rebuild the mask through CreateMask, which Compose uses to paint the stored traces over the
 * picture while white storage stays transparent. Create must run before Clear, Draw or Compose.
 */
using System;
using System.Runtime.InteropServices;
using AppMainPlatform;
using GraphLibrary;

namespace OsaView
{
    public class WaveOverlapDraw
    {
        [Flags]
        public enum RasterOperation : int
        {
            SRCCOPY = 0x00CC0020,
            NOTSRCCOPY = 0x00330008,
            SRCPAINT = 0x00EE0086,
            SRCAND = 0x008800C6
        }

        [Flags]
        public enum StockObject : int
        {
            WHITE_BRUSH = 0,
            BLACK_BRUSH = 4,
            WHITE_PEN = 6,
            BLACK_PEN = 7
        };

        protected int m_nTraceNo;
        protected Int64 m_lStorageCount;
        protected int m_nWidth;
        protected int m_nHeight;
        protected IntPtr m_hdcStorage;
        protected IntPtr m_hbitmapStorage;
        protected IntPtr m_hdcMonochrome;
        protected IntPtr m_hbitmapMonochrome;
        protected IntPtr m_hdcMask;
        protected IntPtr m_hbitmapMask;
        protected IntPtr m_hbitmapOldStorage;
        protected IntPtr m_hbitmapOldMonochrome;
        protected IntPtr m_hbitmapOldMask;
        /// <summary>
        /// Storage pixels of this color (white) count as empty and stay transparent in Compose, so
        /// a trace stored with a pure white pen would not show in the overlay.
        /// </summary>
        protected COLORREF m_colorTransColor;
        protected IntPtr m_hpenWaveActive; // Wavelenth Active Pen

        /// <summary>
        /// Number of traces Draw has added to storage since the last Clear.
        /// </summary>
        public Int64 StorageCount
        {
            get { return m_lStorageCount; }
        }

        /// <summary>
        /// With one plane, one bit per pixel and no initial bits, this gives an uninitialized
        /// monochrome bitmap, used here for the monochrome and mask surfaces.
        /// </summary>
        [DllImport("gdi32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr CreateBitmap(
            int nWidth,
            int nHeight,
            uint cPranes,
            uint cBitsPerPel,
            IntPtr pvBits
        );

        public WaveOverlapDraw(int nTraceNo)
        {
            m_nTraceNo = nTraceNo; 
            Initialize();
        }

        /// <summary>
        /// Release zeroes each handle it frees, so this call does nothing after an explicit
        /// Release.
        /// </summary>
        ~WaveOverlapDraw()                                  // Destructor
        {
            Release();
        }

        protected virtual void Initialize()
        {
            m_hdcStorage = (IntPtr)0;
            m_hbitmapStorage = (IntPtr)0;

            // Wavelenth Active Pen
            m_hpenWaveActive = (IntPtr)0;
            m_hpenWaveActive = PInvoke.GetStockObject((int)StockObject.WHITE_PEN);

            m_hdcMonochrome = (IntPtr)0;
            m_hbitmapMonochrome = (IntPtr)0;
            m_hdcMask = (IntPtr)0;
            m_hbitmapMask = (IntPtr)0;

            m_colorTransColor = new COLORREF();
            m_colorTransColor.red = 0xff;
            m_colorTransColor.green = 0xff;
            m_colorTransColor.blue = 0xff;
        }

        public virtual void Create(IntPtr hdcPicture, int nWidth, int nHeight)
        {
            m_nWidth = nWidth;
            m_nHeight = nHeight;

            m_hdcStorage = PInvoke.CreateCompatibleDC(hdcPicture);
            m_hbitmapStorage = PInvoke.CreateCompatibleBitmap(hdcPicture, nWidth, nHeight);
            // The previously selected bitmaps are kept so that Release can select them back before
            // deleting, because GDI will not delete a bitmap that is still selected into a DC.
            m_hbitmapOldStorage = PInvoke.SelectObject(m_hdcStorage, m_hbitmapStorage);

            m_hdcMonochrome = PInvoke.CreateCompatibleDC(hdcPicture);
            m_hbitmapMonochrome = CreateBitmap(nWidth, nHeight, 1, 1, IntPtr.Zero);
            m_hbitmapOldMonochrome = PInvoke.SelectObject(m_hdcMonochrome, m_hbitmapMonochrome);

            m_hdcMask = PInvoke.CreateCompatibleDC(hdcPicture);
            m_hbitmapMask = CreateBitmap(nWidth, nHeight, 1, 1, IntPtr.Zero);
            m_hbitmapOldMask = PInvoke.SelectObject(m_hdcMask, m_hbitmapMask);
        }

        public virtual void Release()
        {
            // Each bitmap is deselected and deleted before its DC is deleted.
            if (m_hbitmapStorage != (IntPtr)0 )
            {
                PInvoke.SelectObject(m_hdcStorage, m_hbitmapOldStorage);
                PInvoke.DeleteObject(m_hbitmapStorage);
                m_hbitmapStorage = (IntPtr)0;
            }

            if ( m_hdcStorage != (IntPtr)0)
            {
                PInvoke.DeleteDC(m_hdcStorage);
                m_hdcStorage = (IntPtr)0;
            }

            if (m_hbitmapMonochrome != (IntPtr)0)
            {
                PInvoke.SelectObject(m_hdcMonochrome, m_hbitmapOldMonochrome);
                PInvoke.DeleteObject(m_hbitmapMonochrome);
                m_hbitmapMonochrome = (IntPtr)0;
            }

            if ( m_hdcMonochrome != (IntPtr)0)
            {
                PInvoke.DeleteDC(m_hdcMonochrome);
                m_hdcMonochrome = (IntPtr)0; 
            }

            if (m_hbitmapMask != (IntPtr)0)
            {
                PInvoke.SelectObject(m_hdcMask, m_hbitmapOldMask);
                PInvoke.DeleteObject(m_hbitmapMask);
                m_hbitmapMask = (IntPtr)0;
            }

            if (m_hdcMask != (IntPtr)0)
            {
                PInvoke.DeleteDC(m_hdcMask);
                m_hdcMask = (IntPtr)0;
            }
        }

        public virtual void Clear()
        {
                IntPtr hPen = new IntPtr();
                IntPtr hStorageBrush = new IntPtr();
                hPen = PInvoke.GetStockObject((int)StockObject.WHITE_PEN);
                hStorageBrush = PInvoke.GetStockObject((int)StockObject.WHITE_BRUSH);
                PInvoke.SetBkMode(m_hdcStorage, (int)PInvoke.OverlayMode.TRANSPARENT);
                PInvoke.SelectObject(m_hdcStorage, hPen);
                PInvoke.SelectObject(m_hdcStorage, hStorageBrush);
                // The white pen and brush fill the whole storage with the transparent color.
                PInvoke.Rectangle(m_hdcStorage, 0, 0, m_nWidth, m_nHeight);

            // initialize STORAGE valuable 
            m_lStorageCount = 0;
            // After the fill the mask is all zero, so Compose leaves the picture unchanged until a
            // trace is stored.
            CreateMask();
        }

        public virtual void Draw(IntPtr hdcPicture, IntPtr hpenWave, PInvoke.POINT[] pointData, int nPoints, bool bActiveWave, bool bStorageEnable)
        {
            if ( bStorageEnable )
            {
                PInvoke.SelectObject(m_hdcStorage, hpenWave);
                PInvoke.Polyline(m_hdcStorage, pointData, nPoints);

                // change STORAGE valuable
                m_lStorageCount++;
                // The mask is rebuilt after every stored trace so that Compose includes the new
                // one.
                CreateMask();
            }

            // Stored traces are composed first, so the current trace drawn next lies on top of
            // them.
            Compose(hdcPicture);

            //Wavelenth Active
            // Wavelenth Active グラフ描画用
            if (bActiveWave)
            {
                // An active trace uses the stock white pen from Initialize instead of the caller's
                // pen.
                PInvoke.SelectObject(hdcPicture, m_hpenWaveActive);
                PInvoke.Polyline(hdcPicture, pointData, nPoints);
            }
            else
            {
                PInvoke.SelectObject(hdcPicture, hpenWave);
                PInvoke.Polyline(hdcPicture, pointData, nPoints);
            }

        }

        protected virtual void CreateMask()
        {
            COLORREF clrColorOld = PInvoke.SetBkColor(m_hbitmapStorage, m_colorTransColor);
            // In the copy from color to monochrome, pixels that match the background color become
            // 1 and all others become 0. For example, a white storage pixel gives 1 and a red
            // trace pixel gives 0.
            PInvoke.BitBlt(m_hdcMonochrome, 0, 0, m_nWidth, m_nHeight, m_hdcStorage, 0, 0, (uint)RasterOperation.SRCCOPY);
            PInvoke.SetBkColor(m_hbitmapStorage, clrColorOld);

            // Inverting gives a mask that is 1 on stored traces and 0 on empty storage.
            PInvoke.BitBlt(m_hdcMask, 0, 0, m_nWidth, m_nHeight, m_hdcMonochrome, 0, 0, (uint)RasterOperation.NOTSRCCOPY);
        }

        public virtual void Compose(IntPtr hdcPicture)
        {
            // ORing the mask whitens the picture where traces are stored and leaves it unchanged
            // elsewhere. The AND with storage that follows then keeps the picture under white
            // storage and puts in the trace colors, so white OR then AND red gives red.
            PInvoke.BitBlt(hdcPicture, 0, 0, m_nWidth, m_nHeight, m_hdcMask, 0, 0, (uint)RasterOperation.SRCPAINT);

            PInvoke.BitBlt(hdcPicture, 0, 0, m_nWidth, m_nHeight, m_hdcStorage, 0, 0, (uint)RasterOperation.SRCAND);
        }
    }
}
