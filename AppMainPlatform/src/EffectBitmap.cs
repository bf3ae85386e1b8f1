/*
 * Inverts the colours of a bitmap in place: it converts the bitmap to 24bpp RGB, flips every pixel
 * byte with bitwise NOT through an unsafe pointer, then converts back. ChangePixelFormat replaces
 * the caller's reference with a newly drawn bitmap and disposes the old one, so callers must not
 * keep the old instance.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace AppMainPlatform
{
    public class EffectBitmap
    {
        public EffectBitmap()
        {
        }

        public static void ReversBMP(ref Bitmap bmp)
        {
            int w = bmp.Width;
            int h = bmp.Height;
            System.Drawing.Imaging.PixelFormat fmt = bmp.PixelFormat;
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height);
            // The loop assumes 3 bytes per pixel, so the picture is converted to 24bpp first; the
            // original format is restored afterwards unless it is an indexed format.
            ChangePixelFormat(System.Drawing.Imaging.PixelFormat.Format24bppRgb, ref bmp);

            System.Drawing.Imaging.BitmapData bmpData = bmp.LockBits(rect, ImageLockMode.ReadWrite, bmp.PixelFormat);
            int stride = bmpData.Stride;
            unsafe
            {
                byte* p;
                p = (byte*)(void*)bmpData.Scan0;
                // Skips the padding bytes at the end of each row. For example, a width of 5 gives
                // 15 pixel bytes and a stride of 16, so nOffset is 1.
                int nOffset = stride - w * 3;
                for (int y = 0; y < h; ++y)
                {
                    for (int x = 0; x < w; ++x)
                    {
                        // In memory, 24bpp pixels are stored as blue, green, red, and ~ maps each
                        // value v to 255 - v.
                        p[2] = (byte)(~p[2]);
                        p[1] = (byte)(~p[1]);
                        p[0] = (byte)(~p[0]);

                        p += 3;
                    }
                    p += nOffset;
                }
                bmp.UnlockBits(bmpData);
                if ((fmt & System.Drawing.Imaging.PixelFormat.Indexed) == 0)
                    ChangePixelFormat(fmt, ref bmp);
                
            }

        }
        public static void ChangePixelFormat(System.Drawing.Imaging.PixelFormat format, ref Bitmap bmp)
        {
            Bitmap clone = new Bitmap(bmp.Width, bmp.Height, format);
            // Graphics.FromImage throws for indexed pixel formats, so this conversion cannot
            // produce an indexed bitmap.
            Graphics gr = Graphics.FromImage(clone);
            gr.DrawImage(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
            gr.Dispose();
            bmp.Dispose();
            bmp = clone;
        }
    }
}
