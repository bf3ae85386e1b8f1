using System.Collections;
using System.IO;
using System.Linq;
using AppMainPlatform;
using Xunit;

namespace ConfigDocView.Tests
{
    // File operations of the file operation dialog (ConfigFileOperationDialog): protect, copy to
    // the internal drive, move to another drive and delete, as the document's commands.
    public class FileOperationTests
    {
        [Fact]
        public void CsvFilesAreProtectedCopiedMovedAndDeleted()
        {
            var host = new ConfigHost(false);
            string onD = "D:" + FoConf.pathTcData + "CfgOp1.csv";
            string onC = "C:" + FoConf.pathTcData + "CfgOp1.csv";
            Files.Restoring(new[] { onD, onC }, () =>
            {
                Files.Write(onC, "1,2");
                Assert.Equal(ReturnStatus.SUCCESS, host.Command(ConfigLib.DcntId.APP_CMD_ID_FILE_OPERATION_PROTECT, onC));
                Assert.True((File.GetAttributes(onC) & FileAttributes.ReadOnly) != 0);
                Assert.Equal(ReturnStatus.SUCCESS, host.Command(ConfigLib.DcntId.APP_CMD_ID_FILE_OPERATION_PROTECT, onC));
                Assert.True((File.GetAttributes(onC) & FileAttributes.ReadOnly) == 0);

                Assert.Equal(ReturnStatus.SUCCESS, host.Command(ConfigLib.DcntId.APP_CMD_ID_FILE_OPERATION_COPY, new ArrayList { onC, FileKind.Trace }));
                Assert.Equal("1,2", File.ReadAllText(onD));
                File.Delete(onC);

                Assert.Equal(ReturnStatus.SUCCESS, host.Command(ConfigLib.DcntId.APP_CMD_ID_FILE_OPERATION_MOVE, new ArrayList { onD, FileKind.Trace, "C" }));
                Assert.False(File.Exists(onD));
                Assert.True(File.Exists(onC));

                Assert.Equal(ReturnStatus.SUCCESS, host.Command(ConfigLib.DcntId.APP_CMD_ID_FILE_OPERATION_DELETE, new ArrayList { onC, FileKind.Trace }));
                Assert.False(File.Exists(onC));
            });
        }

        // File Operation -> CSV: the key (a dialog key of MenuFileOperation1) opens the file
        // dialog its handler built, listing the CSV files of drive D; under remote control (its
        // owner cleared on load) it shows on the screen; Delete leaves the other file listed.
        [Fact]
        public void TheCsvKeyOpensTheFileDialogOfTheDrivesCsvFiles()
        {
            var host = new ConfigHost();
            host.RemoteLocalStatus = RemoteLocalType.Remote;
            string onD = "D:" + FoConf.pathTcData + "CfgOp2.csv", other = "D:" + FoConf.pathTcData + "CfgOp3.csv";
            Files.Restoring(new[] { onD, other }, () =>
            {
                Files.Write(onD, "1,2");
                Files.Write(other, "3,4");
                host.LoadMenu(((BaseView)host.View).GetMenuArray()[(int)ConfigView.ConfigMenu.MENU_FILEOPERATION1]);
                new FunctionButtonControl(host.Events, host).OnFunctionButtonClick(4);
                var dlg = Assert.IsType<ConfigView.ConfigFileOperationDialog>(host.CurrentDialog);
                host.SaMainForm.Show();
                dlg.Show();
                // The screen shows the dialog once it has been painted (a few seconds at most); each
                // round asks for the paint too, so the check does not rest on the X server's Expose
                // alone (this process has another UI thread, AppConfigMainTests').
                int pixel = 0;
                using (var screen = new System.Drawing.Bitmap(1, 1))
                    for (int i = 0; i < 150 && pixel != dlg.BackColor.ToArgb(); i++, System.Threading.Thread.Sleep(20))
                    {
                        dlg.Invalidate();
                        System.Windows.Forms.Application.DoEvents();
                        using (var g = System.Drawing.Graphics.FromImage(screen))
                            g.CopyFromScreen(dlg.PointToScreen(new System.Drawing.Point(10, dlg.ClientSize.Height - 10)), System.Drawing.Point.Empty, screen.Size);
                        pixel = screen.GetPixel(0, 0).ToArgb();
                    }
                Assert.Equal(dlg.BackColor.ToArgb(), pixel);

                dlg.listView.SelectedItems.Clear();
                dlg.listView.Items.Cast<System.Windows.Forms.ListViewItem>().First(i => i.Text == "CfgOp2.csv").Selected = true;
                dlg.OnDialogFunctionButton6_Down();
                var names = dlg.listView.Items.Cast<System.Windows.Forms.ListViewItem>().Select(i => i.Text).ToList();
                Assert.False(File.Exists(onD));
                Assert.DoesNotContain("CfgOp2.csv", names);
                Assert.Contains("CfgOp3.csv", names);
                dlg.Close();
            });
        }
    }
}
