using System;
using System.Linq;
using System.Windows.Forms;
using AppMainPlatform;
using OsaClassLibrary;
using OsaView;
using Xunit;

namespace OsaDocument.Tests
{
    // The OSA view as ViewInterface builds it over the document's parameters, on the document
    // tests' host platform (built once: the menus' card panel listener starts once a process).
    [Collection("OSA")]
    public class OsaViewJobTests
    {
        private static BaseView s_View;
        private readonly OsaDocFixture.Host Platform;
        private readonly BaseView View;

        public OsaViewJobTests(OsaDocFixture f)
        {
            Platform = f.Platform;
            if (s_View == null)
            {
                var events = new EventCollection();
                events.KeyEvent = delegate { };
                events.WheelEvent = delegate { };
                IView view = new ViewInterface();
                var built = (BaseView)view.Build(events);
                built.SaPlatform = Platform;
                view.SendCommand(built, new ViewMsg { SaViewMsgType = ViewMsgType.SYSTEM, ID = (long)ViewMsgID.DOC_REQVAL, Obj = f.Doc.GetParamArray() });
                Assert.True(view.SetPlatform(built, Platform));
                s_View = built;
            }
            View = s_View;
        }

        private static T Find<T>(Control c) where T : Control
        {
            return c as T ?? c.Controls.Cast<Control>().Select(Find<T>).FirstOrDefault(x => x != null);
        }

        // A trace that reaches past the wavelength range shown (the span narrowed after the
        // sweep) is drawn on the graph, its peak at its wavelength's column.
        [Fact]
        public void TraceWiderThanTheGraphIsDrawnOnIt()
        {
            OSAGraph graph = Find<OSAGraph>((Control)Platform.SaMainForm);
            graph.DrawFlg = false;
            // The set number of points over twice the graph's range, a peak at its middle.
            int n = (int)ViewParamLib.GetInstance().GetSamplingPointsValue(TraceIndex.Active);
            double min = graph.Xmin, max = graph.Xmax, from = min - (max - min) / 2;
            double[] x = new double[n], y = new double[n];
            for (int i = 0; i < n; i++)
            {
                x[i] = from + i * 2 * (max - min) / (n - 1);
                y[i] = i == n / 2 ? -20 : -75;
            }
            graph.DrawDataSet(0, 0, n - 1, y, x);

            GraphLibrary.WaveInfo wave = graph.GetWaveInfo()[0];
            var drawn = wave.m_GraphData.Take(wave.GraphDataCount).ToArray();
            int left = graph.DataConvertX(min), right = graph.DataConvertX(max), peak = graph.DataConvertX((min + max) / 2);
            Assert.All(drawn, p => Assert.InRange(p.X, left, right));
            Assert.Contains(drawn, p => p.X == peak && p.Y == drawn.Min(q => q.Y));
            Assert.True(drawn.Min(p => p.Y) < drawn.Max(p => p.Y));
        }

        // Save -> Save CSV (active trace) asks the document to save it under the next free
        // automatic name in the CSV folder of the selected drive.
        [Fact]
        public void SaveCsvMenuSendsTheActiveTraceSave()
        {
            var save = (MenuOSASave)View.GetMenuArray()[(int)OSA_Menu.MENU_SAVE];
            Platform.LoadMenu(save);
            save.BeforeLoadMenu();
            var rule = DCNTL.Library.FILE_NAMING_RULE.AUTO_ASSIGN;
            Platform.DataLib.PropertyCopySetupInfo.GetFileNamingRule(ref rule);
            Assert.True(Platform.DataLib.PropertyCopySetupInfo.SetFileNamingRule(DCNTL.Library.FILE_NAMING_RULE.AUTO_ASSIGN));
            int from = Platform.ToDocument.Count;
            try { save.OnFunctionButton4(); }
            finally { Platform.DataLib.PropertyCopySetupInfo.SetFileNamingRule(rule); }
            DocMsg msg = Platform.ToDocument.Skip(from).Single(m => m.SaDocMsgKind == DocMsgKind.CONTROL);
            Assert.Equal((DocMsgType)OSADocMsgAppCtrl_Type.OSA_CTRL_SAVE, msg.Type);
            Assert.Equal((long)OSADocCtrlMsg_ID.CSV_ACTIVE_TRACE, msg.ID);
            Assert.Matches(@"^D:\\Rendalor Corporation\\Optical Spectrum Analyzer\\User Data\\CSV Data\\+WaveData" + DateTime.Now.ToString("yyyyMMdd") + @"_\d{3}\.csv$", (string)msg.Obj);
        }
    }
}
