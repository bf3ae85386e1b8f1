using System.IO;
using System.Linq;
using ConfigLib;
using Xunit;

namespace ConfigDocView.Tests
{
    // Licence install from a licence XML on a drive: every entry must decrypt (for this
    // product's model and serial) to its plain name, otherwise the file is refused and no
    // licence is stored.
    public class LicenseTests
    {
        private const string FileName = "CfgTestLicense.xml";

        private static string WriteLicenseFile()
        {
            string path = "D:" + InstConf.DirPath_License + "\\" + FileName;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path,
                "<SignalAnalyzerProject><ProjectDefine><Attribute Name=\"Type\" Value=\"Installer\"/></ProjectDefine>" +
                "<BasicData><Attribute Name=\"LicenseType\" Value=\"SOFT_LICENSE\"/></BasicData><CertificationInformation>" +
                "<SoftwareLicense Name=\"OSA Option 001-A0000001\">" +
                "<Attribute Name=\"LicenseName\" Value=\"7A3F00\"/>" +
                "<Attribute Name=\"SoftwareName\" Value=\"7A3F01\"/>" +
                "<Attribute Name=\"SoftwareSerialNumber\" Value=\"7A3F02\"/>" +
                "</SoftwareLicense></CertificationInformation></SignalAnalyzerProject>");
            return path;
        }

        // Software License Install as MenuSelectInstallType sets it up: the file list of the
        // drive's licence folder ("D:" + a drive-relative folder) shows the licence file; Set
        // (the installation dialog's request) is refused and no licence is added.
        [Fact]
        public void TheLicenceFileListShowsTheDrivesLicenceAndItsInstallIsRefused()
        {
            string before = File.ReadAllText(Files.Records);
            Files.Restoring(new[] { WriteLicenseFile() }, () =>
            {
                var host = new ConfigHost();
                var view = (AppMainPlatform.BaseView)host.View;
                var files = new ConfigView.LicenseFileListDialog(host.Events, host, view.GetParamArray(), null, null);
                files.ReadFileExt = ".xml";
                files.ReadFilePath = "D:Rendalor Corporation\\Optical Spectrum Analyzer\\Install\\";
                files.LicenseFileType = AppMainPlatform.enLicenseFileType.Soft;
                files.UpdateDisp();
                Assert.Equal(FileName, Assert.Single(files.listView.Items.Cast<System.Windows.Forms.ListViewItem>()).Text);

                var dlg = new ConfigView.ConfigInstallation(host.Events, host, view.GetParamArray(), view.GetMenuArray(), view.GetMenuArray()[28], null);
                dlg.Mode = 1;
                dlg.ReadDriveLetter = "D:";
                dlg.ReadFileLetter = FileName;
                Assert.True(dlg.InitializeDialog());
                dlg.AddDataAfterDeviceSelect();
                Assert.Equal(before, File.ReadAllText(Files.Records));
            });
        }

        [Fact]
        public void ALicenceFileThatDoesNotDecryptIsRefused()
        {
            var host = new ConfigHost(false);
            host.LangMode("SCPI");
            string path = WriteLicenseFile();
            try
            {
                Assert.Equal(AppMainPlatform.ReturnStatus.FAILURE, host.Command(DcntId.APP_CMD_ID_LICENSE_CI_GET_XML, path));
                Assert.Equal("error", host.Scpi(":SYSTem:APPLication:LICence:INSTall", "\"" + FileName + "\"", "D"));
                Assert.Equal("0", host.Scpi(":SYSTem:APPLication:LICence:COUNt?"));
            }
            finally
            {
                File.Delete(path);
            }
        }

        // Uninstall → Software License as MenuSelectUnInstallType opens it: the SoftLicense record
        // is listed; Uninstall and Yes remove it from the records and ask for the restart; with no
        // record left the list is empty and the "No software license" message shows.
        [Fact]
        public void TheLicenceUninstallListsTheRecordAndYesRemovesIt()
        {
            Files.Restoring(new[] { Files.Records }, () =>
            {
                File.AppendAllText(Files.Records, "SoftLicense|6200000001|OSA0001A-010|WDM Analysis\n");
                var host = new MessageHost();
                var list = host.OpenUninstall(3);
                Assert.Equal("OSA0001A-010 WDM Analysis", string.Join(" ", list.Items.Cast<System.Windows.Forms.ListViewItem>().Select(i => i.Text + " " + i.SubItems[2].Text)));

                host.Answer(3, true);
                Assert.DoesNotContain("SoftLicense", File.ReadAllText(Files.Records));
                Assert.Contains("reboot", host.Shown.lblInformation.Text);
                list = host.OpenUninstall(3);
                Assert.Empty(list.Items);
                Assert.Contains("No software license", host.CurrentMsg.lblInformation.Text);
            });
        }
    }
}
