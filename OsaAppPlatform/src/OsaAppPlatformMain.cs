/*
 * The program's entry point. It sets the UI culture, then fills a `BaseAppInfo` with the
 * application names, version, last-parameter file path, config path, colour and a 16×16 icon. It
 * then builds the `OSAMain` window from the view and document library paths and runs its message
 * loop. Any exception thrown during startup or while the window runs is handed to the shared
 * `OsaErrException` singleton instead of being rethrown.
 */
using System;
using System.Windows.Forms;
using AppMainPlatform;
using System.Reflection;
using OsaClassLibrary;
using System.Globalization;

namespace OsaAppPlatform
{
    public sealed class OsaAppPlatformMain
    {
        private OsaAppPlatformMain()
        {
        }

        /// <summary>
        /// Startup処理
        /// </summary>
        /// <param name="args">Startup時引数</param>
        [STAThread]
        private static void Main(string[] args)
        {
            try
            {
                // Set first, so that any number or date parsing and formatting done later on this
                // thread follows en-US rules whatever the OS locale is.
                Application.CurrentCulture = new CultureInfo("en-US");

                BaseAppInfo da = new BaseAppInfo("MS9740A", "Optical Spectrum Analyzer", "OSA",
                    OSACommonDef.NOW_VER, @"C:\Program Files\Rendalor Corporation\Signal Analyzer\LastParameter\Optical Spectrum Analyzer\LastParam.xml");
                da.AppColor = System.Drawing.Color.FromArgb(80,0,96);
                da.AppConfig = @"C:\Program Files\Rendalor Corporation\Signal Analyzer\Applications\OsaAppPlatform.exe.config";
                // The icon is read from the embedded resource `OsaAppPlatform.App.ico`. A 16×16
                // copy is then made from it for the app icon.
                System.Drawing.Icon ri = new System.Drawing.Icon(
                    new System.IO.StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("OsaAppPlatform.App.ico")).BaseStream);
                da.AppIcon = new System.Drawing.Icon(ri, new System.Drawing.Size(16, 16));

                Form frmMain = new OSAMain(".\\Optical Spectrum Analyzer Common\\OsaView.dll", ".\\Optical Spectrum Analyzer Common\\OsaDocument.dll", da, args);
                // The constructor can leave the form already disposed. `Application.Run` throws on
                // a disposed form, so the loop is only started for a live window.
                if (!frmMain.IsDisposed)
                    Application.Run(frmMain);
            }
            catch (Exception ex)
            {
                OsaClassLibrary.OsaErrException.Instance().ErrorSet(ex);
            }
        }
    }
}
