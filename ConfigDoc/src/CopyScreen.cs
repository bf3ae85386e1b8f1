namespace ConfigDoc
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Windows.Forms;
    using AppMainPlatform;

    /// <summary>
    /// Screen copy of the configuration (the remote print-screen commands): captures the screen
    /// area of the given control (the whole primary screen when none is given) and writes it as
    /// a BMP or PNG file, in normal or reversed colours.
    /// </summary>
    public class CopyScreen : IDisposable
    {
        private Control m_Target;
        private Platform m_Platform;

        /// <summary>Show messages of the save (the callers switch it off while they report).</summary>
        public bool MessagePop { get; set; } = true;

        /// <summary>Name of the last saved file, with its extension.</summary>
        public string SaveFileName { get; set; } = "";

        public CopyScreen(object target, Platform platform)
        {
            m_Target = target as Control;
            m_Platform = platform;
        }

        /// <summary>Saves the screen under the next free numbered name of the folder.</summary>
        public bool ScreenSave(string format, string folder, out string fileName, bool reverse, out string errCode, out string errMsg)
        {
            string ext = GetExtension(format);
            if (!NumberChain.GetNextFileNameForSave("Screen", folder, ext, out fileName))
            {
                errCode = ErrorControlCommon.GetErrorMessage(ErrorCode.SaveRecall_FileMaxFull);
                errMsg = "";
                return false;
            }
            bool ret = ScreenSave(format, folder, fileName, reverse, false, out errCode, out errMsg);
            fileName = SaveFileName;
            return ret;
        }

        /// <summary>Saves the screen as folder + fileName (+ the extension of the format).</summary>
        public bool ScreenSave(string format, string folder, string fileName, bool reverse, bool overwrite, out string errCode, out string errMsg)
        {
            errCode = "";
            errMsg = "";
            string ext = GetExtension(format);
            if (!fileName.EndsWith(ext, StringComparison.OrdinalIgnoreCase))
            {
                fileName += ext;
            }
            string path = Path.Combine(folder, fileName);
            if (!overwrite && File.Exists(path))
            {
                errCode = ErrorControlCommon.GetErrorMessage(ErrorCode.SaveRecall_FileExists);
                errMsg = fileName;
                return false;
            }
            try
            {
                Rectangle area = (m_Target != null) ? m_Target.RectangleToScreen(m_Target.ClientRectangle) : Screen.PrimaryScreen.Bounds;
                using (Bitmap bmp = new Bitmap(area.Width, area.Height, PixelFormat.Format24bppRgb))
                {
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        g.CopyFromScreen(area.Location, Point.Empty, area.Size);
                    }
                    if (reverse)
                    {
                        for (int y = 0; y < bmp.Height; y++)
                        {
                            for (int x = 0; x < bmp.Width; x++)
                            {
                                Color c = bmp.GetPixel(x, y);
                                bmp.SetPixel(x, y, Color.FromArgb(255 - c.R, 255 - c.G, 255 - c.B));
                            }
                        }
                    }
                    bmp.Save(path, (ext == ".png") ? ImageFormat.Png : ImageFormat.Bmp);
                }
            }
            catch (Exception ex)
            {
                errCode = ErrorControlCommon.GetErrorMessage(ErrorCode.SaveRecall_WriteError);
                errMsg = ex.Message;
                return false;
            }
            SaveFileName = fileName;
            return true;
        }

        private static string GetExtension(string format)
        {
            return (string.Compare(format, "PNG", true) == 0) ? FoConf.extHardCopyDataPng : FoConf.extHardCopyDataBmp;
        }

        public void Dispose()
        {
            m_Target = null;
        }
    }
}
