using System.Windows.Forms;
using AppConfig;
using AppMainPlatform;
using AppMainPlatform.ConfigXml;
using ConfigView;
using Xunit;

namespace ConfigDocView.Tests
{
    // System Information view: the product type, model and serial from DCNTL and the optical
    // unit's firmware/FPGA versions that the start of the configuration wrote to version.xml.
    public class SystemInfoTests
    {
        [Fact]
        public void SystemInformationShowsTheProductAndTheOpticalUnitVersions()
        {
            Files.Restoring(new[] { ConfigCommonXmlString.Xml_FileName_VersionXml }, () =>
            {
                var host = new ConfigHost(false);
                Assert.True(new ConfigVersionInfo(host.DataLib).CreatVersionXml());
                var hardware = new XML_HARDWARE_VERSION_INFO();
                Assert.True(new VersionXml().GetHardwareVersion(ref hardware));

                var dlg = new ConfigProductInfoView(host.Events, host, null, null);
                Assert.True(dlg.InitializeDialog());
                Control Find(string name) => dlg.Controls.Find(name, true)[0];
                Assert.Equal(new[] { "Optical Spectrum Analyzer", "OSA0001A", "6200000001" },
                    new[] { Find("labelTypeVal").Text, Find("labelModelVal").Text, Find("labelSerialVal").Text });
                var versions = ((ListView)Find("listViewHardVersion")).Items;
                Assert.Equal(new[] { "Optical Unit FPGA", hardware.strFPGAVersion, hardware.strFPGADate },
                    new[] { versions[1].Text, versions[1].SubItems[1].Text, versions[1].SubItems[2].Text });
                dlg.Close();
            });
        }

        // The software list shows the version.xml entries whose type DCNTL holds a licence for
        // (the stand-in's records have none, so one is added for the system entry).
        [Fact]
        public void SoftwareVersionsListTheLicensedEntries()
        {
            Files.Restoring(new[] { ConfigCommonXmlString.Xml_FileName_VersionXml, Files.Records }, () =>
            {
                var host = new ConfigHost(false);
                Assert.True(new ConfigVersionInfo(host.DataLib).CreatVersionXml());
                var dlg = new ConfigProductInfoView(host.Events, host, null, null);
                Assert.True(dlg.InitializeDialog());
                var list = (ListView)dlg.Controls.Find("listViewSoftVersion", true)[0];
                Assert.Empty(list.Items);
                dlg.Close();

                System.IO.File.AppendAllText(Files.Records, "SoftLicense|6200000001|System|Application Manager and Config\n");
                dlg = new ConfigProductInfoView(host.Events, host, null, null);
                Assert.True(dlg.InitializeDialog());
                list = (ListView)dlg.Controls.Find("listViewSoftVersion", true)[0];
                Assert.Single(list.Items);
                Assert.Equal(new[] { "Application Manager and Config", "OSA0001A", "1.00" },
                    new[] { list.Items[0].Text, list.Items[0].SubItems[1].Text, list.Items[0].SubItems[2].Text });
                dlg.Close();
            });
        }
    }
}
