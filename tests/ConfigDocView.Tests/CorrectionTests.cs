using System.IO;
using System.Linq;
using ConfigDoc;
using Xunit;

namespace ConfigDocView.Tests
{
    // Correction table: made point by point (:SENSe:CORRection:MAKE), saved to a CSV on a drive,
    // cleared and loaded back.
    public class CorrectionTests
    {
        [Fact]
        public void ACorrectionTableIsMadeSavedClearedAndLoaded()
        {
            var host = new ConfigHost(false);
            host.LangMode("SCPI");
            Correction table() => ((ConfigurationDoc)host.Doc).Correction.CommonCorrInfo;
            string file = AppMainPlatform.FileControl.GetFolderPath(host, AppMainPlatform.FileControl.DefaultDriveIndex, AppMainPlatform.FileControl.UserSubFolder.COUPLING_WINDOW, false) + "CfgCorr.csv";
            Files.Restoring(new[] { file }, () =>
            {
                Assert.Equal("", host.Scpi(":SENSe:CORRection:MAKE", "1500000000", "2.5"));
                Assert.Equal(1, table().CorrDataNum);
                Assert.Equal("", host.Scpi(":MMEMory:STORe:CORRection", "\"CfgCorr\"", "D"));
                Assert.True(File.Exists(file), file);
                Assert.Equal("", host.Scpi(":SENSe:CORRection:MAKE:CLEar"));
                Assert.Equal(0, table().CorrDataNum);
                Assert.Equal("", host.Scpi(":MMEMory:LOAD:CORRection", "\"CfgCorr\"", "D"));
                Assert.Equal(1, table().CorrDataNum);
                Assert.Equal(new long[] { 1500000000, 2500 }, new long[] { table().CorrData[0].X, table().CorrData[0].Y });
            });
        }

        // Recall Correction Table: a file picked in the recall dialog and recalled becomes the
        // document's correction table.
        [Fact]
        public void ARecalledCorrectionFileBecomesTheTable()
        {
            var host = new ConfigHost();
            Correction table() => ((ConfigurationDoc)host.Doc).Correction.CommonCorrInfo;
            string file = AppMainPlatform.FileControl.GetFolderPath(host, AppMainPlatform.FileControl.DefaultDriveIndex, AppMainPlatform.FileControl.UserSubFolder.PROPERTY, false) + "CfgRecall.csv";
            Files.Restoring(new[] { file }, () =>
            {
                Files.Write(file, "Frequency(Hz),Level(dB)\r\n1500000000,2.500\r\n");
                var menu = ((AppMainPlatform.BaseView)host.View).GetMenuArray()[(int)ConfigView.ConfigMenu.MENU_LOAD_CORR];
                menu.OnFunctionButton7_Down();
                var dlg = (AppMainPlatform.RecallFileDialog)menu.GetType().GetField("m_CorrRecallDialog", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(menu);
                dlg.Show();
                var item = dlg.listView.Items.Cast<System.Windows.Forms.ListViewItem>().First(i => i.Text == "CfgRecall");
                item.Selected = true;
                item.Focused = true;
                dlg.KeyEvents(System.Windows.Forms.Keys.Return);
                Assert.Equal(1, table().CorrDataNum);
                Assert.Equal(2500, table().CorrData[0].Y);
            });
        }

        // Save Correction Table (saved at once under the next free name) to a write-protected
        // folder writes no file.
        [Fact]
        public void NoCorrectionTableIsSavedToAProtectedFolder()
        {
            var host = new ConfigHost();
            var menu = (ConfigView.MenuSaveCorr)((AppMainPlatform.BaseView)host.View).GetMenuArray()[(int)ConfigView.ConfigMenu.MENU_SAVE_CORR];
            menu.BeforeLoadMenu();
            string folder = AppMainPlatform.FileControl.GetFolderPath(host, menu.DeviceList.Value, AppMainPlatform.FileControl.UserSubFolder.PROPERTY, true), name;
            Assert.True(AppMainPlatform.NumberChain.GetNextFileNameForSave("Corr", folder, ".csv", out name));
            string file = folder + name + ".csv";
            var dir = new DirectoryInfo(folder);
            Files.Restoring(new[] { file }, () =>
            {
                dir.Attributes |= FileAttributes.ReadOnly;
                try { menu.OnFunctionButton7_Down(); }
                finally { dir.Attributes &= ~FileAttributes.ReadOnly; }
                Assert.False(File.Exists(file), file);
            });
        }
    }
}
