using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using AppMainPlatform;
using AppMainPlatform.ConfigXml;
using AppMainPlatform.Main;
using AppMgrInterface;
using ConfigView;
using Xunit;

namespace ConfigDocView.Tests
{
    // Application switch registration (load/unload) and function position edit: the dialogs
    // write the application switch list through the document, which tells AppMgr.
    public class AppSwitchTests
    {
        static readonly string[] SwitchFiles = { ApplicationSwitchBase.GetApplicationSwitchFilePath() };

        static XML_APPLICATION_INFO_ITEM Osa()
        {
            var apps = new ArrayList();
            Assert.True(new ApplicationSwitchXml().GetApplications(ref apps));
            return (XML_APPLICATION_INFO_ITEM)Assert.Single(apps);
        }

        static T Child<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        // AppMgr as it answers the configuration's requests (OnUnloadApp, OnLoadApp,
        // OnCmdUpdateLauncherMenuPos): the panel keys (the configuration's too) are locked around
        // the work and the OSA's key of AppMgr's launcher changes from the request's thread.
        static int AppMgr(ConfigInterface ci, bool lockKeys, bool shown, Action record)
        {
            if (lockKeys)
                ci.LockPanelKey("MGR", "CONFIG");
            record();
            AppConfigMainTests.AppMgrWindow.SetMenuButtonData(1, 0, "OpticalSA", !shown, shown, null);
            if (lockKeys)
                ci.UnlockPanelKey("MGR", "CONFIG");
            return 0;
        }

        // f on the configuration's window (AppConfigMain as AppMgr starts it); a window that waits
        // for ever fails the test instead of hanging the run.
        static T OnForm<T>(MainForm form, Func<T> f)
        {
            IAsyncResult r = form.BeginInvoke(f);
            Assert.True(r.AsyncWaitHandle.WaitOne(60000), "the configuration hangs");
            return (T)form.EndInvoke(r);
        }

        [Fact]
        public void RegistrationUnloadsAndLoadsTheApplicationThroughAppMgr()
        {
            Files.Restoring(SwitchFiles, () =>
            {
                var calls = new List<string>();
                MainForm form;
                ConfigInterface ci = AppConfigMainTests.Start(out form);
                ci.UnloadAppEvent = (s, r, app) => AppMgr(ci, true, false, () => calls.Add("unload " + app));
                ci.LoadAppEvent = (s, r, app) => AppMgr(ci, true, true, () => calls.Add("load " + app));
                ci.NotifyLauncherMenuPosEvent = (s, r) => AppMgr(ci, false, true, () => calls.Add("menu " + Osa().strMenuPosition));

                string[] seen = OnForm(form, () =>
                {
                    var dlg = new ConfigAppSwitchReg(new EventCollection { KeyEvent = delegate { }, WheelEvent = delegate { } }, form, new ParamBaseView[0], null, null);
                    dlg.InitializeDialog();
                    dlg.Show();
                    var upper = Child<ListView>(dlg, "listView_upper");
                    var lower = Child<ListView>(dlg, "listView_lower");
                    // UnLoad Application Select, Set: Cancel at the prompt changes nothing, OK unloads.
                    dlg.ActiveControl = upper;
                    dlg.OnDialogFunctionButton7_Down();
                    ((MsgConfirm)form.CurrentMsg).RightButton.PerformClick();
                    string cancelled = string.Join(" ", calls) + "|" + Osa().strProgramStatus + "|" + lower.Items.Count;
                    dlg.OnDialogFunctionButton7_Down();
                    ((MsgConfirm)form.CurrentMsg).LeftButton.PerformClick();
                    string unloaded = Osa().strProgramStatus + "|" + upper.Items[0].SubItems[1].Text + "|" + lower.Items[0].SubItems[1].Text;
                    // Load Application Select, Set: back on the first free key.
                    lower.Items[0].Selected = true;
                    dlg.ActiveControl = lower;
                    dlg.OnDialogFunctionButton7_Down();
                    string loaded = Osa().strProgramStatus + "|" + Osa().strMenuPosition + "|" + upper.Items[0].SubItems[1].Text + "|" + lower.Items.Count;
                    dlg.Close();
                    return new[] { cancelled, unloaded, loaded, string.Join(",", calls) };
                });

                Assert.Equal(new[] { "|Loaded|0", "Unloaded|-|Optical Spectrum Analyzer", "Loaded|P1F1|Optical Spectrum Analyzer|0", "unload OSA,menu P1F1,load OSA" }, seen);
            });
        }

        [Fact]
        public void PositionChangeMovesTheLauncherKeyThroughAppMgr()
        {
            Files.Restoring(SwitchFiles, () =>
            {
                string launcher = null;
                MainForm form;
                ConfigInterface ci = AppConfigMainTests.Start(out form);
                ci.NotifyLauncherMenuPosEvent = (s, r) => AppMgr(ci, false, true, () => launcher = Osa().strMenuPosition);
                bool closed = OnForm(form, () =>
                {
                    var dlg = new ConfigAppSwitchEdit(new EventCollection { KeyEvent = delegate { }, WheelEvent = delegate { } }, form, new ParamBaseView[0], null, null);
                    dlg.InitializeDialog();
                    dlg.Show();
                    Child<Button>(dlg, "functionPosition0").PerformClick();
                    Child<Button>(dlg, "functionPosition3").PerformClick();
                    dlg.SetButton_Click(null, null);
                    return dlg.IsDisposed;
                });

                Assert.True(closed);
                Assert.Equal("P1F4", launcher);
            });
        }
    }
}
