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

        // More 2/2 → Software Install offers Install (the install types) and Uninstall (the
        // uninstall types); their Back/Close keys return to that choice, whose Close returns to More 2/2.
        [Fact]
        public void SoftwareInstallOffersInstallAndUninstallAndTheirKeysLeadBack()
        {
            var host = new ConfigHost();
            MenuInfo[] menus = ((BaseView)host.View).GetMenuArray();
            MenuInfo choice = menus[(int)ConfigView.ConfigMenu.MENUTOP2].Button1.NextMenu;
            Assert.IsType<ConfigView.MenuSelectInstallType>(choice.Button1.NextMenu);
            Assert.IsType<ConfigView.MenuSelectUnInstallType>(choice.Button2.NextMenu);
            choice.Button1.NextMenu.OnFunctionButton8();
            Assert.Same(choice, host.CurrentMenu);
            choice.Button2.NextMenu.OnFunctionButton8();
            Assert.Same(choice, host.CurrentMenu);
            choice.OnFunctionButton8();
            Assert.Same(menus[(int)ConfigView.ConfigMenu.MENUTOP2], host.CurrentMenu);
        }

        // Uninstall → Software as MenuSelectUnInstallType opens it: the application with an
        // uninstaller is listed; No changes nothing; Yes has AppMgr unload it, copies the
        // uninstaller to Install\temp (made when missing) and sets the boot loader's stop request.
        [Fact]
        public void SoftwareUninstallUnloadsTheApplicationAndSetsTheBootLoaderStopRequest()
        {
            Files.Restoring(Touched, () =>
            {
                var host = new MessageHost();
                string unloaded = null;
                host.AppMgrInterface.UnloadAppEvent = (s, r, app) => { unloaded = app; return 0; };
                Files.Write(UninstallSetup, "uninstall");
                string temp = System.IO.Path.GetDirectoryName(InstConf.FilePath_InstallExeTmp);
                if (System.IO.Directory.Exists(temp)) System.IO.Directory.Delete(temp, true);
                ListView list = host.OpenUninstall(1);
                Assert.Equal(App, Assert.Single(list.Items.Cast<ListViewItem>()).Text);

                host.Answer(3, false);
                Assert.Null(unloaded);
                host.Answer(3, true);
                Assert.Equal("OSA", unloaded);
                Assert.Empty(list.Items);
                var apps = new ArrayList();
                Assert.True(new ApplicationSwitchXml().GetApplications(ref apps));
                var osa = (XML_APPLICATION_INFO_ITEM)Assert.Single(apps);
                Assert.Equal(ConfigCommonXmlString.Xml_Application_Unload, osa.strProgramStatus);
                Assert.Equal(new[] { "True", InstConf.FilePath_InstallExeTmp }, StopProcess());
                Assert.Equal("uninstall", System.IO.File.ReadAllText(InstConf.FilePath_InstallExeTmp));
            });
        }
    }

    // The configuration pair with a window handle, so that (as on the instrument) the view's
    // messages reach it through this thread's queue once a key's work is done; its platform keeps
    // the message box it is asked to show.
    class MessageHost : ConfigHost
    {
        public MessageBase Shown;

        public MessageHost()
        {
            CreateHandle();
        }

        public override void DisplayMessage(MessageBase msg)
        {
            Shown = msg;
        }

        /// <summary>Uninstall type menu key (1 Software, 3 Software License): its dialog, shown, and its list.</summary>
        public ListView OpenUninstall(int key)
        {
            MenuInfo menu = ((BaseView)View).GetMenuArray()[(int)ConfigView.ConfigMenu.MENU_SELECTUNINSTALLTYPE];
            menu.RaiseFunctionButtonEvent(key);
            OpenDialog(menu.GetButton(key - 1).Dialog);
            CurrentDialog.Show();
            Application.DoEvents();
            return (ListView)CurrentDialog.Controls.Find("listView1", true)[0];
        }

        /// <summary>A key of the dialog's menu, then Yes or No of the confirmation it shows; waits for the document.</summary>
        public void Answer(int key, bool yes)
        {
            ((BaseView)View).GetMenuArray()[(int)ConfigView.ConfigMenu.MENU_SOFTWAREUNINSTALL].RaiseFunctionButtonEvent(key);
            ((MsgConfirm)Shown).MsgClosedDelegate(yes);
            Command(DcntId.APP_CMD_ID_PRODUCTINFO_DCL, null);
            Application.DoEvents();
        }
    }
}
