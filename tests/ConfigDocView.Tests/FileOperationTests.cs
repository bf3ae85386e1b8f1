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
        // dialog its handler built, listing the CSV files of drive D.
        [Fact]
        public void TheCsvKeyOpensTheFileDialogOfTheDrivesCsvFiles()
        {
            var host = new ConfigHost();
            string onD = "D:" + FoConf.pathTcData + "CfgOp2.csv";
            Files.Restoring(new[] { onD }, () =>
            {
                Files.Write(onD, "1,2");
                host.LoadMenu(((BaseView)host.View).GetMenuArray()[(int)ConfigView.ConfigMenu.MENU_FILEOPERATION1]);
                new FunctionButtonControl(host.Events, host).OnFunctionButtonClick(4);
                var dlg = Assert.IsType<ConfigView.ConfigFileOperationDialog>(host.CurrentDialog);
                Assert.Contains("CfgOp2.csv", dlg.listView.Items.Cast<System.Windows.Forms.ListViewItem>().Select(i => i.Text));
                dlg.Close();
            });
        }
    }
}
