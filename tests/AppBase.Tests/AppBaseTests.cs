using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AppDocBase;
using AppLibBase;
using AppMainPlatform;
using AppViewBase;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AppBase.Tests
{
    public class AppBaseTests
    {
        private static Host s_Host;
        private static ExampleDoc s_Doc;

        // One document per process: the base libraries keep it as a singleton.
        private static Host Started()
        {
            if (s_Host == null)
            {
                s_Host = new Host();
                s_Doc = new ExampleDoc();
                Assert.True(s_Doc.SetPlatform(s_Host));
                s_Host.Doc = s_Doc;
                // Ready (from the application manager): the measurement service resumes.
                s_Doc.OnNotifyAppMgr(new DocMsg { SaDocMsgKind = DocMsgKind.SYSTEM, Type = DocMsgType.SYS_READY });
            }
            return s_Host;
        }

        // A single measurement asked for as the view asks for it (Meas Mode := Single) runs the
        // wrapper's sweep, its completion updates the view with the result, and Save All Results
        // writes that result as CSV.
        [Fact]
        public void SingleMeasurementUpdatesViewAndSavesResultAsCsv()
        {
            Host host = Started();
            host.SendToDocumentVal(DocMsgKind.SETUP, DocMsgType.SETUP_CHG_PARAM, (long)BaseParamID.PARAM_MEAS_MODE, (long)APP_MEASURE_MODE.SINGLE, true, SenderName.View);

            ViewMsg update = host.Wait((ViewMsgType)AppViewMsgType.AV_UPDATE_RESULTDATA);
            Assert.NotNull(update);
            Assert.Equal(new double[] { 50, -10 }, (double[])update.Obj);

            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".csv");
            var save = new DocMsg { SaDocMsgKind = DocMsgKind.CONTROL, Type = DocMsgType.CTRL_APP_CMD, ID = (long)BaseCommandID.CMD_RESULT_ALL,
                Obj = new ArrayList { file, (long)APP_SAVE_AS_TYPE.CSV }, Sync = true, Sender = SenderName.Doc, TimeOut = 10000 };
            Assert.Equal(ReturnStatus.SUCCESS, s_Doc.SendMessageToDocument(save));
            Assert.Equal(new[] { "Example Application", "Peak1", "Position,50", "Level,-10.00" }, File.ReadAllLines(file));
            File.Delete(file);
        }

        // A synchronous remote single measurement (INIT:MODE:SING) returns when the document
        // ends the measurement before SyncMeasure has started to wait for it.
        [Fact]
        public void SyncMeasureReturnsWhenMeasurementEndsBeforeWait()
        {
            Started();
            var msg = new DocMsg { SaDocMsgKind = DocMsgKind.SETUP, Type = DocMsgType.SETUP_CHG_PARAM, ID = (long)BaseRemoteID.REMOTE_INIT_MODE_SING, Sender = SenderName.Remote };
            Queue queue = s_Doc.MsgQueue;
            s_Doc.MsgQueue = new YieldingQueue(s_Doc);
            try
            {
                var remote = new System.Threading.Thread(() => s_Doc.RemoteSyncCtrl.SyncMeasure(msg, false)) { IsBackground = true };
                remote.Start();
                Assert.True(remote.Join(10000), "SyncMeasure did not return");
            }
            finally { s_Doc.MsgQueue = queue; }
        }

        // A remote PROGRAMCTL message with ID 120 while a replay runs is checked (its null entry
        // reads as false) and not ended by an exception.
        [Fact]
        public void RemoteProgramCtlDuringReplayIsChecked()
        {
            Started();
            DocParamControl.Instance().SetParamValue((long)BaseParamID.PARAM_REPLAY_STATUS, (long)APP_REPLAY_STATUS.REPLAYING);
            try
            {
                var msg = new DocMsg { SaDocMsgKind = DocMsgKind.CONTROL, Type = DocMsgType.CTRL_PLATFORM_CMD, ID = 120, Sender = SenderName.Remote };
                Assert.Null(Record.Exception(() => BaseRemoteProcessManager.Instance().ExecuteRemoteProcess(msg)));
            }
            finally { DocParamControl.Instance().SetParamValue((long)BaseParamID.PARAM_REPLAY_STATUS, (long)APP_REPLAY_STATUS.OFF); }
        }

        // A remote READ while neither digitizing nor replaying passes the checks without error,
        // so the document goes on to answer it.
        [Fact]
        public void RemoteReadPassesToDocument()
        {
            Started();
            var msg = new DocMsg { SaDocMsgKind = DocMsgKind.QUERY, Type = DocMsgType.QRY_APP_CMD, ID = (long)BaseRemoteID.REMOTE_READ_EVM, Sender = SenderName.Remote };
            Assert.Equal(ReturnStatus.NO_ERROR, BaseRemoteProcessManager.Instance().ExecuteRemoteProcess(msg));
        }

        // Results without a group of their own are saved as CSV under "Result Name Group<n>", and
        // the same results then save as XML under the element Group<n>.
        [Fact]
        public void ResultsSaveAsCsvThenAsXml()
        {
            Host host = Started();
            var data = new ArrayList { new BaseResultAttributeItem(1, "Position", "50"), new BaseResultAttributeItem(1, "Level", "-10.00") };
            string csv = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".csv");
            string xml = Path.ChangeExtension(csv, ".xml");
            Assert.True(new BaseSaveResultAllCsv(host, data, "Example Application", "Group").Save(csv));
            Assert.Equal(new[] { "Example Application", "Result Name Group1", "Position,50", "Level,-10.00" }, File.ReadAllLines(csv));
            Assert.True(new BaseSaveResultAllXml(host, data, "Example Application", "Group").Save(xml));
            Assert.Contains("<Group1>", File.ReadAllText(xml));
            File.Delete(csv);
            File.Delete(xml);
        }

        // An APPGraph of three waves draws the third one: its line peaks in the middle of the
        // graph area.
        [Fact]
        public void AppGraphDrawsThirdWave()
        {
            using (var form = new Form { ClientSize = new Size(420, 320), StartPosition = FormStartPosition.Manual, Location = new Point(20, 20) })
            {
                var graph = new APPGraph { Dock = DockStyle.Fill };
                form.Controls.Add(graph);
                form.Show();
                Application.DoEvents();
                graph.Initialize(10, 10, 0, 101, 0, -60, 10, 3);
                var wave = new ExampleWrapper();
                wave.StartMeasureSweep(MEAS_ANALYSIS_TYPE.RECAPTURE);
                graph.SetGraphData(2, wave.Trace);
                graph.UpdateGraph(false);
                Application.DoEvents();

                int line = graph.GetWaveInfo()[2].Color.ToArgb();
                AssertPeakInMiddle(graph.GraphPictureBox, 100, (shot, px, py) => shot.GetPixel(px, py).ToArgb() == line);
            }
        }

        // An APPGraph draws the points of a wave set from past its first point: the line still
        // peaks in the middle of the graph area.
        [Fact]
        public void AppLineGraphDrawsWaveFromLaterStart()
        {
            using (var form = new Form { ClientSize = new Size(420, 320), StartPosition = FormStartPosition.Manual, Location = new Point(20, 20) })
            {
                var graph = new APPGraph { Dock = DockStyle.Fill };
                form.Controls.Add(graph);
                form.Show();
                Application.DoEvents();
                graph.Initialize(10, 10, 0, 101, 0, -60, 10, 1);
                var wave = new ExampleWrapper();
                wave.StartMeasureSweep(MEAS_ANALYSIS_TYPE.RECAPTURE);
                graph.SetGraphData(0, wave.Trace);
                graph.UpdateGraph(false);
                // As UpdateGraph passes them: the levels above the bottom of the range.
                var x = new double[101];
                var y = new double[101];
                for (int i = 0; i < x.Length; i++) { x[i] = i; y[i] = wave.Trace[i] + 60; }
                graph.SetDatas(0, 20, 101, y, x);
                Application.DoEvents();

                int line = graph.GetWaveInfo()[0].Color.ToArgb();
                AssertPeakInMiddle(graph.GraphPictureBox, 50, (shot, px, py) => shot.GetPixel(px, py).ToArgb() == line);
            }
        }

        // A LineGraph draws its points: the line of the example's Gaussian trace peaks in the
        // middle of the graph area and is drawn in the wave colour on the screen.
        [Fact]
        public void LineGraphDrawsPoints()
        {
            using (var form = new Form { ClientSize = new Size(420, 320), StartPosition = FormStartPosition.Manual, Location = new Point(20, 20) })
            {
                var graph = new LineGraph { Dock = DockStyle.Fill };
                form.Controls.Add(graph);
                form.Show();
                Application.DoEvents();
                graph.SetGraphDatas(101, WriteType.REWRITE, 0, -60, 100, 0);
                var wave = new ExampleWrapper();
                wave.StartMeasureSweep(MEAS_ANALYSIS_TYPE.RECAPTURE);
                var x = new double[101];
                for (int i = 0; i < x.Length; i++) x[i] = i;
                graph.SetDatas(0, 0, 100, wave.Trace, x);
                Application.DoEvents();

                int line = graph.GetWaveInfo()[0].Color.ToArgb();
                AssertPeakInMiddle(graph.GraphPictureBox, 100, (shot, px, py) => shot.GetPixel(px, py).ToArgb() == line);
            }
        }

        // A PointGraph draws its points: the example's Gaussian trace shows on the screen, its
        // highest point in the middle of the graph area.
        [Fact]
        public void PointGraphDrawsPoints()
        {
            using (var form = new Form { ClientSize = new Size(420, 320), StartPosition = FormStartPosition.Manual, Location = new Point(20, 20) })
            {
                var graph = new PointGraph { Dock = DockStyle.Fill };
                form.Controls.Add(graph);
                form.Show();
                Application.DoEvents();
                graph.SetGraphDatas(101, WriteType.REWRITE, 0, -60, 100, 0);
                graph.WaveMaxCnt = 1;
                graph.PointSize = 3;
                graph.SetDatas(0, 0, 0, new double[0], new double[0]);
                Application.DoEvents();
                PictureBox area = graph.GraphPictureBox;
                Bitmap empty = Shot(area);
                var wave = new ExampleWrapper();
                wave.StartMeasureSweep(MEAS_ANALYSIS_TYPE.RECAPTURE);
                // The levels above the bottom of the range.
                var x = new double[101];
                var y = new double[101];
                for (int i = 0; i < x.Length; i++) { x[i] = i; y[i] = wave.Trace[i] + 60; }
                graph.SetDatas(0, 0, 101, y, x);
                Application.DoEvents();

                AssertPeakInMiddle(area, 100, (shot, px, py) => shot.GetPixel(px, py) != empty.GetPixel(px, py));
            }
        }

        // Counts the pixels of the drawn trace (those hit takes) on the screen and checks that the
        // highest lies in the middle of the area and in its top quarter, where the trace peaks.
        private static void AssertPeakInMiddle(Control area, int minCount, Func<Bitmap, int, int, bool> hit)
        {
            Bitmap shot = Shot(area);
            int top = -1, topX = -1, count = 0;
            for (int py = 0; py < shot.Height; py++)
                for (int px = 0; px < shot.Width; px++)
                    if (hit(shot, px, py))
                    {
                        count++;
                        if (top < 0) { top = py; topX = px; }
                    }
            Assert.True(count > minCount, "trace pixels: " + count);
            Assert.InRange(topX, area.Width / 2 - 8, area.Width / 2 + 8);
            Assert.InRange(top, 0, area.Height / 4);
        }

        private static Bitmap Shot(Control area)
        {
            var shot = new Bitmap(area.Width, area.Height);
            using (Graphics g = Graphics.FromImage(shot))
                g.CopyFromScreen(area.PointToScreen(Point.Empty), Point.Empty, shot.Size);
            return shot;
        }

        // The device select dialog opens on the platform's form with the drive list; Set sends the
        // chosen drive to the document and names it on the menu key. A drive that is not
        // connected is refused and nothing is sent.
        [Fact]
        public void DeviceSelectDialogSetsDriveInDocument()
        {
            Host host = Started();
            host.Screen = new Form { Text = "Example Application" };
            host.Screen.Show();
            var views = new ParamBaseView[BaseAppDefine.PARAM_MAX];
            long id = (long)BaseParamID.PARAM_DIGITIZE_DEVICE;
            var device = new AppViewParamDevice(id, BaseDefine.ID_PARAM_PARENT_MENU_NONE, BaseDefine.TABID_NONE);
            device.ParameterSetList("Device", false, FileControl.DefaultDriveIndex, 0, FileControl.DriveNameAll.Length - 1, FileControl.DriveNameAll);
            views[id] = device;
            var parent = new MenuInfo(host, views) { Button1 = new ButtonInfo("Device", ButtonType.None) };
            host.CurrentMenu = parent;
            var select = new DeviceSelectDialog(host, views, new MenuInfo(host, views), parent, null, device);

            select.OpenDialog();
            var dialog = (listDialogSaveRecall)host.Dialog;
            Assert.True(dialog.Visible);
            Assert.Same(host.Screen, dialog.Owner);
            Assert.Equal(FileControl.DriveNameAll.Length, dialog.listSel.Items.Count);
            Assert.Equal("D:", dialog.listSel.Text);
            dialog.listSel.SelectedIndex = 0;
            dialog.KeyEvents(Keys.Return);
            Assert.Equal(0L, s_Doc.GetParamArray()[id].BaseValue);
            Assert.Equal("C:", parent.Button1.ButtonText);
            Assert.Equal("C:", select.SelectDeviceText);

            int sent = host.ToDoc.Count;
            select.OpenDialog();
            dialog = (listDialogSaveRecall)host.Dialog;
            dialog.listSel.SelectedIndex = Array.IndexOf(FileControl.DriveNameAll, "F:");
            dialog.KeyEvents(Keys.Return);
            Assert.Equal(sent, host.ToDoc.Count);
            Assert.Equal(0L, device.Value);
            host.Screen.Close();
        }
    }
}
