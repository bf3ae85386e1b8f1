using System;
using System.IO;
using System.Windows.Forms;
using AppMainPlatform;
using GraphLibrary;
using OsaAppPlatform;
using Xunit;

namespace Platform.Tests
{
    // End of the OSA program: AppMgr's terminate to OSAMain over the OSA view and document.
    public class OsaEndTests
    {
        private static Control Find<T>(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                Control found = c is T ? c : Find<T>(c);
                if (found != null)
                    return found;
            }
            return null;
        }

        // The view's main window and its graph go with the platform window, so no finalizer is
        // left to release the graph's screen DC after its Graphics is gone.
        [Fact]
        public void EndDisposesTheMainWindowAndItsGraph()
        {
            string bin = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "bin"));
            string common = Path.Combine(bin, "Optical Spectrum Analyzer Common");
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = bin;
            var app = new OSAMain(Path.Combine(common, "OsaView.dll"), Path.Combine(common, "OsaDocument.dll"),
                new BaseAppInfo("MS9740A", "Optical Spectrum Analyzer", "OSA", "1.0", ""), new string[0]);
            try
            {
                app.AutoConnectAppMgr = false;
                app.Show();
                DateTime end = DateTime.Now.AddSeconds(40);
                while (!(app.SaMainForm != null && app.SaMainForm.Visible) && DateTime.Now < end)
                    Application.DoEvents();
                Control graph = Find<GraphArea>(app.SaMainForm);
                Assert.NotNull(graph);

                app.OnCmdTerminate("MGR");
                while (!app.IsDisposed && DateTime.Now < end)
                    Application.DoEvents();
                Assert.True(app.SaMainForm.IsDisposed);
                Assert.True(graph.IsDisposed);
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            finally
            {
                app.Dispose();
                Environment.CurrentDirectory = cwd;
            }
        }
    }
}
