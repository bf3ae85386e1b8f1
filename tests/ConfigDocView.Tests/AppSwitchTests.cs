using System.Collections;
using System.Windows.Forms;
using AppMainPlatform;
using AppMainPlatform.ConfigXml;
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

        [Fact]
        public void RegistrationLoadsAnUnloadedApplicationOnTheFirstFreeKey()
        {
            Files.Restoring(SwitchFiles, () =>
            {
                var xml = new ApplicationSwitchXml();
                Assert.True(xml.UpdateAppProgramStatus(Osa().strName, ConfigCommonXmlString.Xml_Application_Unload));
                Assert.True(xml.UpdateAppMenuPosition(Osa().strName, ConfigCommonXmlString.Xml_License_NoPosition));
                var host = new ConfigHost(false);
                string loaded = null;
                bool notified = false;
                host.AppMgrInterface.LoadAppEvent = (s, r, app) => { loaded = app; return 0; };
                host.AppMgrInterface.NotifyLauncherMenuPosEvent = (s, r) => { notified = true; return 0; };

                var dlg = new ConfigAppSwitchReg(host.Events, host, new ParamBaseView[0], null, null);
                Assert.True(dlg.InitializeDialog());
                dlg.Show();
                var lower = Child<ListView>(dlg, "listView_lower");
                lower.Items[0].Selected = true;
                dlg.ActiveControl = lower;
                dlg.OnDialogFunctionButton7_Down();

                Assert.Equal("OSA", loaded);
                Assert.True(notified);
                Assert.Equal(new[] { ConfigCommonXmlString.Xml_Application_Loaded, "P1F1" }, new[] { Osa().strProgramStatus, Osa().strMenuPosition });
                Assert.Equal(Osa().strName, Child<ListView>(dlg, "listView_upper").Items[0].SubItems[1].Text);
                dlg.Close();
            });
        }

        [Fact]
        public void EditMovesTheApplicationToAnotherKeyAndTellsTheLauncher()
        {
            Files.Restoring(SwitchFiles, () =>
            {
                var host = new ConfigHost(false);
                bool notified = false;
                host.AppMgrInterface.NotifyLauncherMenuPosEvent = (s, r) => { notified = true; return 0; };
                var dlg = new ConfigAppSwitchEdit(host.Events, host, new ParamBaseView[0], null, null);
                Assert.True(dlg.InitializeDialog());
                dlg.Show();
                Child<Button>(dlg, "functionPosition0").PerformClick();
                Child<Button>(dlg, "functionPosition3").PerformClick();
                dlg.SetButton_Click(null, null);

                Assert.True(notified);
                Assert.Equal("P1F4", Osa().strMenuPosition);
            });
        }
    }
}
