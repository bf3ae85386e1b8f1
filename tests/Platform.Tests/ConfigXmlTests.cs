using System.Collections;
using System.IO;
using System.Linq;
using AppMainPlatform.ConfigXml;
using Xunit;

namespace Platform.Tests
{
    // The settings the runtime layout ships, read where the programs read them (drive paths
    // map to bin/drive through the path preload of stubs/env.sh).
    public class ConfigXmlTests
    {
        [Fact]
        public void SaSetupListsTheInstalledOsaApplication()
        {
            var setup = new SaSetupXml(AppMainPlatform.ConfigCommonXmlString.Xml_FileName_SaSetupXml);
            var apps = new ArrayList();
            Assert.True(setup.GetApplication(ref apps));
            var osa = (XML_INSTALL_APPLICATION_ITEM)Assert.Single(apps);
            Assert.Equal("OpticalSA", osa.strShortName);
            Assert.EndsWith(@"\OsaAppPlatform.exe", osa.strPath);
            Assert.Equal(new object[] { "Optical Unit" }, osa.strResource.ToArray());
        }

        [Fact]
        public void ApplicationSwitchListsApplicationsAndResources()
        {
            var appSwitch = new ApplicationSwitchXml();
            var apps = new ArrayList();
            var resources = new ArrayList();
            Assert.True(appSwitch.GetApplications(ref apps));
            Assert.True(appSwitch.GetResources(ref resources));
            var osa = (XML_APPLICATION_INFO_ITEM)Assert.Single(apps);
            Assert.Equal(new[] { "OSA", "P1F1", "Loaded", "64002" },
                new[] { osa.strInternalName, osa.strMenuPosition, osa.strProgramStatus, osa.strPortNo });
            Assert.Equal("1", ((XML_RESOURCE_INFO_ITEM)Assert.Single(resources)).strCount);
        }

        // Two system applications written after the installed one (as Software Install writes
        // them) read back each with its own version.
        [Fact]
        public void SaSetupKeepsEachSystemApplicationsVersion()
        {
            string file = Path.Combine(Path.GetTempPath(), "SaSetupSystemApplications.xml");
            File.Copy(AppMainPlatform.ConfigCommonXmlString.Xml_FileName_SaSetupXml, file, true);
            var added = new ArrayList();
            foreach (string version in new[] { "2.00", "3.00" })
            {
                var item = new XML_INSTALL_SYSTEM_APPLICATION_ITEM();
                item.strName = "Tool " + version;
                item.strType = "System";
                item.strPath = @"C:\Tool.exe";
                item.strVersion = version;
                added.Add(item);
            }
            Assert.True(new SaSetupXml(file).SetSystemApplication(added));

            var apps = new ArrayList();
            Assert.True(new SaSetupXml(file).GetSystemApplication(ref apps));
            Assert.Equal(new[] { "1.00", "2.00", "3.00" },
                apps.Cast<XML_INSTALL_SYSTEM_APPLICATION_ITEM>().Select(a => a.strVersion));
        }
    }
}
