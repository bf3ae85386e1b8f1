using System;

namespace GraphLibrary
{
    public sealed class PInvokeCreate
    {
        [System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern IntPtr CreatePen(int fnPenStyle, int nWidth, COLORREF crColor);


        [System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern IntPtr ExtCreatePen(uint dwPenStyle, uint dwWidth, ref PInvoke.LOGBRUSH lplb, uint dwStyleCount, IntPtr lpStyle);


        [System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern IntPtr CreateSolidBrush(COLORREF crColor);


        [System.Runtime.InteropServices.DllImport("gdi32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern IntPtr CreateFont(int nHeight, int nWidth, int nEscapement, int nOrientation, int fnWeight, uint fdwItalic, uint fdwUnderline, uint fdwStrikeOut, uint fdwCharSet, uint fdwOutputPrecision, uint fdwClipPrecision, uint fdwQuality, uint fdwPitchAndFamily, string lpszFace);

        /// <summary>
        /// The private constructor leaves only the static imports in use.
        /// </summary>
        private PInvokeCreate()
        {

        }
    }




    public sealed class Win32ApiWrapper
    {

        private Win32ApiWrapper()
        {

        }

        //create normal or doted draw pen
        public static IntPtr CreateDrawPen(System.Drawing.Color color, int size, uint style)
        {
            // Create a Windows Pen  object
            IntPtr hpen;

            // Only PS_SOLID goes to CreatePen; every other style value goes to ExtCreatePen.
            if (style == (uint)PInvoke.PS_SOLID)
            {
                hpen = CreateDrawNormalPen(color, size);
            }
            else
            {
                hpen = CreateDrawDotPen(color, size, style);

            }
            return hpen;
        }
        //create normal solid draw pen
        private static IntPtr CreateDrawNormalPen(System.Drawing.Color color, int size)
        {
            // Create a Windows Pen  object
            COLORREF cf = new COLORREF();
            cf.red = color.R;
            cf.green = color.G;
            cf.blue = color.B;
            IntPtr hpen = PInvokeCreate.CreatePen((int)PInvoke.PS_SOLID, size, cf);


            return hpen;
        }
        //create doted draw pen
        private static IntPtr CreateDrawDotPen(System.Drawing.Color color, int size, uint style)
        {
            // Create  a Windows Pen  object
            PInvoke.LOGBRUSH lb = new PInvoke.LOGBRUSH();
            // Only R, G and B are copied; the colour's alpha is dropped because GDI takes no
            // transparency here.
            lb.ColorCOLORREF = new COLORREF() { red = color.R, green = color.G, blue = color.B };
            lb.LbHatch = 0;
            lb.LbStyle = 0;
            // Style bits are ORed with PS_GEOMETRIC and a flat end cap, so the pattern is drawn on
            // a pen of the full width; a style count of 0 with no style array keeps the pattern to
            // the one chosen by the style bits.
            IntPtr hpen = PInvokeCreate.ExtCreatePen((uint)((int)style | (int)PInvoke.PS_GEOMETRIC | (int)PInvoke.PS_ENDCAP_FLAT),
                (uint)size, ref lb, 0, IntPtr.Zero);

            return hpen;
        }
        //delet pen
        public static void DeleteDrawPen(ref IntPtr hpen)
        {
            // A zero handle is skipped, so calling this twice on the same variable releases the
            // pen only once.
            if (hpen != IntPtr.Zero)
            {
                // Call the API to destroy the Pen
                PInvoke.DeleteObject(hpen);
                // Blank out the handle
                hpen = IntPtr.Zero;
            }
        }


        //create draw brushd
        public static IntPtr CreateDrawBrush(System.Drawing.Color color)
        {
            // Create a Windows brush

            return PInvokeCreate.CreateSolidBrush(new COLORREF() { red = color.R, green = color.G, blue = color.B });
        }
        //delete draw brush
        public static void DeleteDrawBrush(ref IntPtr hbrush)
        {
            // Clearing the caller's handle by ref keeps a later call from deleting a brush that is
            // already gone.
            if (hbrush != IntPtr.Zero)
            {
                // Call the API to destroy the brush
                PInvoke.DeleteObject(hbrush);
                // Blank out the handle
                hbrush = IntPtr.Zero;
            }
        }


        public static IntPtr CreateDrawFont(string stringFontName, int FontSize)
        {
            // Create a Windows font
             return PInvokeCreate.CreateFont(FontSize, 0, 0, 0, 400, 0, 0, 0, 1, 0, 0, 0, 2, stringFontName);
        }
        //delete draw font
        public static void DeleteDrawFont(ref IntPtr hfont)
        {
            // Each handle from CreateDrawFont should come back here once, after it is no longer
            // selected into a device context.
            if (hfont != IntPtr.Zero)
            {
                // Call the API to destroy the font
                PInvoke.DeleteObject(hfont);
                // Blank out the handle
                hfont = IntPtr.Zero;
            }
        }


    }
}
