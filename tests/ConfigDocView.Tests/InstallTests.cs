using System.Collections;
using System.Linq;
using System.Windows.Forms;
using AppConfig.BootLoaderXml;
using AppMainPlatform;
using AppMainPlatform.ConfigXml;
using ConfigLib;
using Xunit;

namespace ConfigDocView.Tests
{
    // Software install and uninstall through the document's commands, in the order the
    // installation dialogs send them: the installer runs at the next boot through BootLoader.xml.
    public class InstallTests
    {
        const string App = "Optical Spectrum Analyzer";
        static readonly string UninstallSetup = InstConf.FilePath_Uninstall + "\\" + App + "\\Setup.exe";
        static readonly string ConfigSaSetup = InstConf.FilePath_ConfigSasetup + "\\Config_SaSetup.xml";
        static readonly string[] Touched = { "C:\\Program Files\\Rendalor Corporation\\Signal Analyzer\\Applications\\BootLoader.xml",
            ApplicationSwitchBase.GetApplicationSwitchFilePath(), ConfigSaSetup, UninstallSetup,
            InstConf.FilePath_InstallTmp, InstConf.FilePath_InstallExeTmp, "D:" + InstConf.FilePath_Install, "D:" + InstConf.FilePath_InstallExe };

        static string[] StopProcess()
        {
            var xml = new BootLoaderXml();
            string request = "", command = "";
            Assert.True(xml.GetStopRequest(ref request));
            Assert.True(xml.GetStopProcess_CommandLine(ref command));
            return new[] { request, command };
        }

        [Fact]
        public void SoftwareInstallCopiesThePackageAndSetsTheBootLoaderStopRequest()
        {
            Files.Restoring(Touched, () =>
            {
                var host = new ConfigHost(false);
                Files.Write("D:" + InstConf.FilePath_Install, "<SignalAnalyzerProject/>");
                Files.Write("D:" + InstConf.FilePath_InstallExe, "setup");
                Assert.Equal(ReturnStatus.SUCCESS, host.Command(DcntId.APP_CMD_ID_FILE_COPY, new ArrayList { "D:" + InstConf.FilePath_InstallExe, InstConf.FilePath_InstallExeTmp }));
                Assert.Equal(ReturnStatus.SUCCESS, host.Command(DcntId.APP_CMD_ID_BOOTLOADER_STOPPROCESS_COMMANDLINE_SET_XML, InstConf.FilePath_InstallExeTmp));
                Assert.Equal(ReturnStatus.SUCCESS, host.Command(DcntId.APP_CMD_ID_BOOTLOADER_STOPPROCESS_STOPREQUEST_SET_XML, "True"));
                Assert.Equal("setup", System.IO.File.ReadAllText(InstConf.FilePath_InstallExeTmp));
                Assert.Equal(new[] { "True", InstConf.FilePath_InstallExeTmp }, StopProcess());
            });
        }

        // The Software Installation dialog as MenuSelectInstallType opens it for drive D: the
        // package's applications beside the installed ones; Execute (Yes of its confirmation)
        // installs it; the soft keys hidden meanwhile come back when the dialog closes.
        [Fact]
        public void TheInstallationDialogListsThePackageAndExecuteInstallsIt()
        {
            Files.Restoring(Touched, () =>
            {
                var host = new ConfigHost();
                string setup = System.IO.File.ReadAllText(ConfigSaSetup).Replace("'1.00'", "'1.10'");
                Files.Write("D:" + InstConf.FilePath_Install, setup);
                Files.Write("D:" + InstConf.FilePath_InstallExe, "setup 1.10");
                var view = (BaseView)host.View;
                var dlg = new ConfigView.ConfigInstallation(host.Events, host, view.GetParamArray(), view.GetMenuArray(), view.GetMenuArray()[28], null);
                dlg.ReadDriveLetter = "D:";
                host.CurrentDialog = dlg;
                Assert.True(dlg.InitializeDialog());
                dlg.Show();
                dlg.AddDataAfterDeviceSelect();
                host.MenuButtonVisible(false);
                string Row(string list) => string.Join(" ", ((ListView)dlg.Controls.Find(list, true)[0]).Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text));
                Assert.Equal(new[] { App + " 1.10", App + " 1.00" }, new[] { Row("listView1"), Row("listView2") });

                view.GetMenuArray()[30].RaiseFunctionButtonEvent(7);
                Assert.Equal("setup 1.10", System.IO.File.ReadAllText(InstConf.FilePath_InstallExeTmp));
                Assert.Equal(new[] { "True", InstConf.FilePath_InstallExeTmp }, StopProcess());
                dlg.Close();
                Assert.True(host.KeysVisible);
            });
        }

        [Fact]
        public void SoftwareUninstallUnloadsTheApplicationAndSetsTheBootLoaderStopRequest()
        {
            Files.Restoring(Touched, () =>
            {
                var host = new ConfigHost(false);
                string unloaded = null;
                host.AppMgrInterface.UnloadAppEvent = (s, r, app) => { unloaded = app; return 0; };
                Files.Write(UninstallSetup, "uninstall");
                Assert.Equal(ReturnStatus.SUCCESS, host.Command(DcntId.APP_CMD_ID_EXE_UNINSTALL_SOFTWARE, App));

                Assert.Equal("OSA", unloaded);
                var apps = new ArrayList();
                Assert.True(new ApplicationSwitchXml().GetApplications(ref apps));
                var osa = (XML_APPLICATION_INFO_ITEM)Assert.Single(apps);
                Assert.Equal(ConfigCommonXmlString.Xml_Application_Unload, osa.strProgramStatus);
                Assert.Equal(new[] { "True", InstConf.FilePath_InstallExeTmp }, StopProcess());
                Assert.Equal("uninstall", System.IO.File.ReadAllText(InstConf.FilePath_InstallExeTmp));
            });
        }
    }
}
