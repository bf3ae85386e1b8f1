using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AppConfig;
using AppMgr;
using AppMainPlatform;
using AppMainPlatform.Main;
using AppMgrInterface;
using ConfigDoc;
using ConfigLib;
using ConfigView;
using DCNTL.Library;
using Xunit;

namespace ConfigDocView.Tests
{
    // The pair as AppMgr starts it: AppConfigMain on a UI thread that runs its messages, the
    // requests arriving on the ConfigInterface (ReqOpen = AppMgr's Sys Config key, CmdExt/QryExt =
    // the remote lines AppMgr forwards to CONFIG).
    public class AppConfigMainTests
    {
        private static ConfigInterface s_Config;
        private static MainForm s_Form;
        private static ParamBaseDoc[] s_Params;
        /// <summary>AppMgr's launcher, a window of the thread that starts the configuration.</summary>
        internal static LaunchMenu AppMgrWindow;

        internal static ConfigInterface Start(out MainForm form)
        {
            if (s_Config == null)
            {
                var ci = new ConfigInterface();
                var ready = new ManualResetEvent(false);
                Exception error = null;
                var ui = new Thread(() =>
                {
                    try
                    {
                        AppMgrWindow = new LaunchMenu("Application", "Switch", 2);  // as AppMgr's CreateLaunchMenu
                        AppMgrWindow.Show();
                        AppMgrWindow.Visible = false;
                        var main = new AppConfigMain(ci);
                        s_Form = (MainForm)typeof(AppConfigMain).GetField("m_Form", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                    ready.Set();
                    Application.Run();
                });
                ui.SetApartmentState(ApartmentState.STA);
                ui.IsBackground = true;
                ui.Start();
                Assert.True(ready.WaitOne(60000));
                Assert.Null(error);
                s_Config = ci;
                s_Params = ((BaseDocument)s_Form.Active.pDocument).GetParamArray();
            }
            // The other tests of this process fill the ConfigIF singleton with their own interface.
            ConfigInterface config = s_Config;
            ConfigIF.GetInstance().SetConfigIFInstance(ref config);
            // Their documents also take the platform, parameters and error table all documents share.
            ((BaseDocument)s_Form.Active.pDocument).SaPlatform = s_Form;
            ((BaseDocument)s_Form.Active.pDocument).SetParamArray(s_Params);
            new ErrorControlConfig(s_Form);
            form = s_Form;
            return s_Config;
        }

        private static T OnUi<T>(MainForm form, Func<T> f)
        {
            Thread.Sleep(300);  // ReqOpen/ReqClose are queued to the window's thread
            return (T)form.Invoke(f);
        }

        private static string Wait(Func<string> get, string expected)
        {
            for (int i = 0; i < 50 && get() != expected; i++)
            {
                Thread.Sleep(100);
            }
            return get();
        }

        [Fact]
        public void ReqOpenShowsTheWindowWithItsMenusAndReqCloseHidesIt()
        {
            MainForm form;
            ConfigInterface ci = Start(out form);
            var view = (ConfigurationView)form.Active.pView;
            Assert.Equal("form False disp False", OnUi(form, () => "form " + form.Visible + " disp " + view.MainDispDlg.Visible));

            Assert.Equal(0, ci.SendReqOpen("MGR", "CONFIG", "ACT"));
            Assert.True(OnUi(form, () => view.MainDispDlg.Visible && form.Visible));
            string[] keys = OnUi(form, () => new[] { form.CurrentMenu.GetType().Name, form.CurrentMenu.GetButton(0).ButtonText, form.CurrentMenu.GetButton(7).ButtonText });
            Assert.Equal(new[] { "MenuTop1", "Interface\nSettings", "More 1/2" }, keys);
            string more = OnUi(form, () =>
            {
                form.LoadMenu(form.CurrentMenu.GetButton(7).NextMenu);
                string first = form.CurrentMenu.GetButton(0).ButtonText;
                form.LoadMenu(form.TopMenu);
                return first;
            });
            Assert.Equal("Software\nInstall", more);

            // Interface Settings: the dialog shows the document's values and Set writes them back
            // (then the address is set back the same way).
            MenuInfo settingsMenu = view.GetMenuArray()[(int)ConfigMenu.MENU_COMDATASETTING];
            Func<int, long> setGpib = value => OnUi(form, () =>
            {
                form.CurrentMenu.OnFunctionButton1();
                var settings = (ConfigComDataSetDialog)form.CurrentDialog;
                var number = (NumericUpDown)settings.tabControl.TabPages[0].Controls[1];
                long shown = (long)number.Value;
                number.Value = value;
                settingsMenu.OnFunctionButton7();
                form.LoadMenu(form.TopMenu);
                return shown;
            });
            Func<long> docGpib = () => Convert.ToInt64(((BaseDocument)form.Active.pDocument).GetParamArray()[(int)ParamDef.IDP_NUM_INTEGER_GPIBADDRESS].BaseValue);
            long before = docGpib();
            int other = before == 7 ? 8 : 7;
            Assert.Equal(before, setGpib(other));
            Assert.Equal(other, docGpib());
            Assert.Equal(other, setGpib((int)before));
            Assert.Equal(before, docGpib());

            Assert.Equal(0, ci.SendReqClose("MGR", "CONFIG"));
            Assert.False(OnUi(form, () => view.MainDispDlg.Visible || form.Visible));
        }

        [Fact]
        public void RemoteCommandsForwardedByAppMgrRunOnTheConfiguration()
        {
            MainForm form;
            ConfigInterface ci = Start(out form);
            Assert.Equal(0, ci.SetLangMode("MGR", "CONFIG", "SCPI"));
            object result;
            Assert.Equal(0, ci.SendQryExt("MGR", "CONFIG", ":SYSTem:INFormation?", new ArrayList { "SERIAL" }, out result));
            Assert.Equal("6200000001", result);

            // :FORMat:DELimiter: AppMgr is told the new terminator (asynchronously) and the query reads it.
            string term = null;
            ci.UpdateRemoteTerminatorEvent = (s, r, t) => { term = t; return 0; };
            Assert.Equal(0, ci.SendCmdExt("MGR", "CONFIG", ":FORMat:DELimiter", new ArrayList { "CRLF" }));
            Assert.Equal("CRLF", Wait(() => term, "CRLF"));
            Assert.Equal(0, ci.SendQryExt("MGR", "CONFIG", ":FORMat:DELimiter?", new ArrayList(), out result));
            Assert.Equal("1", result);
            Assert.Equal(0, ci.SendCmdExt("MGR", "CONFIG", ":FORMat:DELimiter", new ArrayList { "LF" }));
            Assert.Equal("LF", Wait(() => term, "LF"));

            // :SYSTem:BUZZer OFF is stored in DCNTL.
            try
            {
                Assert.Equal(0, ci.SendCmdExt("MGR", "CONFIG", ":SYSTem:BUZZer", new ArrayList { "OFF" }));
                INFO_SOUND sound = INFO_SOUND.On;
                Assert.True(CDataLib.Instance().Obj.PropertyCopySetupInfo.GetSoundInfo(ref sound));
                Assert.Equal(INFO_SOUND.Off, sound);
                Assert.Equal(0, ci.SendQryExt("MGR", "CONFIG", ":SYSTem:BUZZer?", new ArrayList(), out result));
                Assert.Equal("0", result);
            }
            finally
            {
                ci.SendCmdExt("MGR", "CONFIG", ":SYSTem:BUZZer", new ArrayList { "ON" });
            }

            // :MMEMory:CATalog:STATe? lists the parameter files of the drive, their count first.
            string file = FoConf.defaultDevice + ":" + FoConf.pathPsData + "CfgTest1.xml";
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "<x/>");
            try
            {
                Assert.Equal(0, ci.SendQryExt("MGR", "CONFIG", ":MMEMory:CATalog:STATe?", new ArrayList { "D" }, out result));
                string[] list = ((string)result).Split(',');
                Assert.Contains("CfgTest1", list);
                Assert.Equal((list.Length - 1).ToString(), list[0]);
            }
            finally
            {
                File.Delete(file);
            }
        }

        // Copy Settings (File Naming) and System Settings (Buzzer): Set writes the choice into the
        // records the applications read, Cancel changes nothing.
        [Fact]
        public void SettingsSetReachesTheRecords()
        {
            MainForm form;
            Start(out form);
            MenuInfo[] menus = ((ConfigurationView)form.Active.pView).GetMenuArray();
            CopySetupInfo copySetup = CDataLib.Instance().Obj.PropertyCopySetupInfo;
            // The tab (its key on the top menu), the group on it, the choice in it; Set or Cancel.
            Action<int, int, int, bool> choose = (tab, group, item, set) => OnUi(form, () =>
            {
                MenuInfo top = menus[(int)ConfigMenu.MENUTOP1];
                if (tab == 1) top.OnFunctionButton2(); else top.OnFunctionButton3();
                var dlg = (ConfigComDataSetDialog)form.CurrentDialog;
                ((RadioButton)dlg.tabControl.TabPages[tab].Controls[group].Controls[item]).Checked = true;
                if (set) menus[(int)ConfigMenu.MENU_COMDATASETTING].OnFunctionButton7(); else menus[(int)ConfigMenu.MENU_COMDATASETTING].OnFunctionButton8();
                return 0;
            });
            // Each choice set, the records' file naming rule and buzzer.
            Func<int, int, int, string> records = (tab, group, item) =>
            {
                choose(tab, group, item, true);
                FILE_NAMING_RULE rule = FILE_NAMING_RULE.AUTO_ASSIGN;
                INFO_SOUND sound = INFO_SOUND.Off;
                Assert.True(copySetup.GetFileNamingRule(ref rule) && copySetup.GetSoundInfo(ref sound));
                return (rule == FILE_NAMING_RULE.FILE_NAMING_RULE_NUMBER ? "Number " : "Arbitrary ") + (sound == INFO_SOUND.On ? "On" : "Off");
            };
            Assert.Equal("Arbitrary On", records(1, 2, 0));
            choose(1, 2, 1, false);
            Assert.Equal("Arbitrary On", records(2, 0, 0));
            Assert.Equal("Number On", records(1, 2, 1));
            Assert.Equal("Number Off", records(2, 0, 1));
            Assert.Equal("Arbitrary Off", records(1, 2, 0));
            Assert.Equal("Arbitrary On", records(2, 0, 0));
        }

        // The copy settings of a last parameter file as first written (File Name NUM, Storage
        // Place HDD) reach the records as numbered names kept in storage.
        [Fact]
        public void DefaultLastParametersGiveNumberedNamesInStorage()
        {
            MainForm form;
            Start(out form);
            CommonClass common = ((ConfigurationDoc)form.Active.pDocument).Common;
            CopySetupInfo copySetup = CDataLib.Instance().Obj.PropertyCopySetupInfo;
            string file = ConfigCommonXmlString.Xml_FileName_LastParamConfigXsl;
            Files.Restoring(new[] { file, Files.Records }, () =>
            {
                File.Delete(file);
                Assert.Equal(ReturnStatus.NoneError, OnUi(form, () => common.LastParamConfigXmlInitialize()));
                FILE_NAMING_RULE rule = FILE_NAMING_RULE.FILE_NAMING_RULE_ARBITRARY_NAME;
                STORING_PLACE place = STORING_PLACE.STORING_PLACE_USB;
                Assert.True(copySetup.GetFileNamingRule(ref rule) && copySetup.GetStoringPlace(ref place));
                Assert.Equal(FILE_NAMING_RULE.FILE_NAMING_RULE_NUMBER, rule);
                Assert.Equal(STORING_PLACE.STORING_PLACE_STORAGE, place);
            });
        }

        // System Information → More → System Information Save: a new file in D:'s system
        // information folder holds the product, serial and version of the records.
        [Fact]
        public void SystemInformationSaveWritesANewFile()
        {
            MainForm form;
            Start(out form);
            MenuInfo menu = ((ConfigurationView)form.Active.pView).GetMenuArray()[(int)ConfigMenu.MENU_SYSTEMINFO2];
            string dir = FoConf.defaultDevice + ":" + FoConf.pathSiData;
            Directory.CreateDirectory(dir);
            string[] before = Directory.GetFiles(dir);
            OnUi(form, () => { menu.OnFunctionButton6(); return 0; });
            string[] added = Directory.GetFiles(dir).Except(before).ToArray();
            try
            {
                Assert.Single(added);
                string text = File.ReadAllText(added[0]);
                Assert.Contains("Optical Spectrum Analyzer", text);
                Assert.Contains("6200000001", text);
                Assert.Contains(ConfigIF.GetInstance().GetSoftVersion(), text);
            }
            finally
            {
                Array.ForEach(added, File.Delete);
            }
        }

        // System Reset: Cancel changes nothing; Reset deletes the user data in D:, puts the
        // settings and the correction table back to their defaults and asks AppMgr to end.
        [Fact]
        public void SystemResetDeletesTheUserDataAndEndsTheSystem()
        {
            MainForm form;
            ConfigInterface ci = Start(out form);
            MenuInfo menu = ((ConfigurationView)form.Active.pView).GetMenuArray()[(int)ConfigMenu.MENU_SYSTEMINFO2];
            MethodInfo confirm = typeof(MenuSystemInfo2).GetMethod("OnSystemReset", BindingFlags.NonPublic | BindingFlags.Instance);
            Correction table = ((ConfigurationDoc)form.Active.pDocument).Correction.CommonCorrInfo;
            string csv = FoConf.defaultDevice + ":" + FoConf.pathTcData + "CfgReset.csv";
            string[] files = new[] { FoConf.pathUserDataRoot, FoConf.pathLastParam }.Where(Directory.Exists)
                .SelectMany(d => Directory.GetFiles(d, "*", SearchOption.AllDirectories)).Concat(new[] { Files.Records, csv }).ToArray();
            Files.Restoring(files, () =>
            {
                Files.Write(csv, "1");
                Assert.Equal(0, ci.SetLangMode("MGR", "CONFIG", "SCPI"));
                Assert.Equal(0, ci.SendCmdExt("MGR", "CONFIG", ":SYSTem:BUZZer", new ArrayList { "OFF" }));
                Assert.Equal(0, ci.SendCmdExt("MGR", "CONFIG", ":SENSe:CORRection:MAKE", new ArrayList { "1500000000", "2.5" }));
                int ended = 0;
                ci.SessionEndEvent = (s, r) => ++ended;
                INFO_SOUND sound = INFO_SOUND.Off;
                try
                {
                    OnUi(form, () => confirm.Invoke(menu, new object[] { false }));
                    Assert.True(File.Exists(csv));
                    Assert.Equal(1, table.CorrDataNum);
                    OnUi(form, () => confirm.Invoke(menu, new object[] { true }));
                    Assert.False(File.Exists(csv));
                    Assert.Equal(0, table.CorrDataNum);
                    Assert.True(CDataLib.Instance().Obj.PropertyCopySetupInfo.GetSoundInfo(ref sound));
                    Assert.Equal(INFO_SOUND.On, sound);
                    Assert.Equal("1", Wait(() => ended.ToString(), "1"));
                }
                finally
                {
                    ci.SessionEndEvent = null;
                }
            });
        }
    }
}
