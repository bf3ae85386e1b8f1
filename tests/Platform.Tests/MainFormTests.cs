using System;
using System.IO;
using System.Windows.Forms;
using AppMainPlatform;
using OsaAppPlatform;
using Xunit;

namespace Platform.Tests
{
    // The platform window hosting a real application (the OSA program's OSAMain over the OSA view
    // and document, loaded by path, without an application manager).
    public class MainFormTests
    {
        private static readonly string Bin = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "bin"));

        private static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        private static void Press(OSAMain app, object sender, Keys key)
        {
            app.OnAppKeyDown(sender, new KeyEventArgs(key));
            Application.DoEvents();
        }

        // The OSA program's OSAMain, run from bin/ (the caller restores the current directory).
        private static OSAMain NewOsa()
        {
            string common = Path.Combine(Bin, "Optical Spectrum Analyzer Common");
            Environment.CurrentDirectory = Bin;
            return new OSAMain(Path.Combine(common, "OsaView.dll"), Path.Combine(common, "OsaDocument.dll"),
                new BaseAppInfo("MS9740A", "Optical Spectrum Analyzer", "OSA", "1.0", ""), new string[0]);
        }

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

        [Fact]
        public void OsaShowsMenusAndTakesAnEntry()
        {
            string cwd = Environment.CurrentDirectory;
            var app = NewOsa();
            try
            {
                Assert.False(app.IsDisposed);
                // The view's main dialog built in the constructor does not show the window.
                Assert.False(app.Visible);
                app.AutoConnectAppMgr = false;
                app.Show();
                Pump(() => app.SaMainForm != null && app.SaMainForm.Visible);
                Assert.Same(app.TopMenu, app.CurrentMenu);
                Assert.Equal("Start", app.CurrentMenu.GetButton(3).GetTitleString());

                // A soft key opens its sub-menu and the sub-menu's Back returns.
                MenuInfo[] menus = ((BaseView)app.Active.pView).GetMenuArray();
                MenuInfo measureMode = Array.Find(menus, m => m != null && m.menuTitle == "Measure Mode");
                app.LoadMenu(measureMode);
                Press(app, app, Keys.F4);
                Assert.NotSame(measureMode, app.CurrentMenu);
                Press(app, app, Keys.F8);
                Assert.Same(measureMode, app.CurrentMenu);

                // Start entry: the ten-key opens the entry dialog, Enter sends the value to the
                // document, and it comes back to the view.
                app.LoadMenu(app.TopMenu);
                Press(app, app, Keys.F4);
                ViewParamEntry start = app.SaEntryInfo.entryParam;
                Assert.Equal("Start", start.strTitle);
                foreach (Keys key in new[] { Keys.D1, Keys.D2, Keys.D0, Keys.D0 })
                    Press(app, app.SaMainForm, key);
                Pump(() => app.CurrentDialog is OSAnumDialog);
                Assert.Equal("1200", ((OSAnumDialog)app.CurrentDialog).NumInputControl.NumTextLabel.Text);
                Press(app, app.SaMainForm, Keys.Return);
                ParamBaseDoc docStart = ((BaseDocument)app.Active.pDocument).GetParamArray()[start.ID];
                Pump(() => start.Value == (long)docStart.BaseValue && app.CurrentDialog == null);
                Assert.Null(app.CurrentDialog);
                Assert.Equal(1200.0, (long)docStart.BaseValue / (double)start.Resolution, 6);
                Assert.Equal((long)docStart.BaseValue, start.Value);

                // A remote line the application does not know: handled (0), no answer.
                object answer;
                Assert.Equal(0, app.OnQryExt("MGR", ":SYSTem:INFormation?", new System.Collections.ArrayList { "SERIAL" }, out answer));
                Assert.Null(answer);
                Assert.Equal(0, app.OnCmdExt("MGR", ":FOO:BAR", new System.Collections.ArrayList { "1" }));
            }
            finally
            {
                app.Dispose();
                Environment.CurrentDirectory = cwd;
            }
        }

        // End (AppMgr's terminate): the view's main window and its graph go with the platform
        // window, so no finalizer is left to release the graph's screen DC after its Graphics is gone.
        [Fact]
        public void EndDisposesTheMainWindowAndItsGraph()
        {
            string cwd = Environment.CurrentDirectory;
            var app = NewOsa();
            try
            {
                app.AutoConnectAppMgr = false;
                app.Show();
                Pump(() => app.SaMainForm != null && app.SaMainForm.Visible);
                Control graph = Find<GraphLibrary.GraphArea>(app.SaMainForm);
                Assert.NotNull(graph);

                app.OnCmdTerminate("MGR");
                Pump(() => app.IsDisposed);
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
