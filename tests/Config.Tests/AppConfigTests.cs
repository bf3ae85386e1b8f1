using System;
using System.Collections;
using System.IO;
using AppConfig;
using AppMainPlatform;
using AppMainPlatform.ConfigXml;
using DCNTL.Library;
using Xunit;

namespace Config.Tests
{
    // The configuration's own classes over the settings the runtime layout ships (drive paths map
    // to bin/drive through the path preload of stubs/env.sh). Files a test changes are restored.
    public class AppConfigTests
    {
        static void Restoring(string[] files, Action body)
        {
            var saved = Array.ConvertAll(files, f => File.Exists(f) ? File.ReadAllBytes(f) : null);
            try { body(); }
            finally
            {
                for (int i = 0; i < files.Length; i++)
                {
                    if (saved[i] != null) File.WriteAllBytes(files[i], saved[i]);
                    else if (File.Exists(files[i])) File.Delete(files[i]);
                }
            }
        }

        static XML_APPLICATION_INFO_ITEM OnlyApplication()
        {
            var apps = new ArrayList();
            Assert.True(new ApplicationSwitchXml().GetApplications(ref apps));
            return (XML_APPLICATION_INFO_ITEM)Assert.Single(apps);
        }

        static readonly string[] SwitchFiles = { ApplicationSwitchBase.GetApplicationSwitchFilePath(), ApplicationSwitchBase.GetApplicationSwitchBackupFilePath() };

        [Fact]
        public void AppSwitchCheckRebuildsAMissingApplicationListFromTheSetup()
        {
            Restoring(SwitchFiles, () =>
            {
                Array.ForEach(SwitchFiles, File.Delete);
                Assert.True(new AppSwitchCheck().AppSwitchFileCheckAndNormalize());
                var osa = OnlyApplication();
                Assert.Equal(new[] { "OSA", "OSA", "P1F1", "Loaded", "64002" },
                    new[] { osa.strInternalName, osa.strUserName, osa.strMenuPosition, osa.strProgramStatus, osa.strPortNo });
            });
        }

        [Fact]
        public void AppSwitchCheckResetsAnInvalidMenuPosition()
        {
            Restoring(SwitchFiles, () =>
            {
                var osa = OnlyApplication();
                osa.strMenuPosition = "P3F1";
                Assert.True(new ApplicationSwitchXml().UpdateApplications(osa));
                Assert.True(new AppSwitchCheck().AppSwitchFileCheckAndNormalize());
                Assert.Equal(ConfigCommonXmlString.Xml_License_NoPosition, OnlyApplication().strMenuPosition);
            });
        }

        // The optical unit's firmware version comes from the OSAHCS service (whose stand-in reads
        // it from the flash image header) into version.xml.
        [Fact]
        public void CreatVersionXmlWritesTheOpticalUnitVersions()
        {
            string flash = Path.Combine(Path.GetDirectoryName(Environment.GetEnvironmentVariable("WINROOT")), "native", "flash1.bin");
            Restoring(new[] { flash, ConfigCommonXmlString.Xml_FileName_VersionXml }, () =>
            {
                var image = new byte[64];
                for (int i = 0; i < image.Length; i++) image[i] = 0xFF;
                Array.Copy(System.Text.Encoding.ASCII.GetBytes("2.05\0"), 0, image, 8, 5);
                Array.Copy(System.Text.Encoding.ASCII.GetBytes("2024/05/01\0"), 0, image, 24, 11);
                File.WriteAllBytes(flash, image);
                Assert.True(new ConfigVersionInfo(new CDCntlLib()).CreatVersionXml());
                var hardware = new XML_HARDWARE_VERSION_INFO();
                Assert.True(new VersionXml().GetHardwareVersion(ref hardware));
                Assert.Equal(new[] { "2.05", "2024/05/01" }, new[] { hardware.strFirmwareVersion, hardware.strFirmwareDate });
            });
        }

        [Fact]
        public void BootLoaderXmlSetsAndReadsTheStopRequestAndCommandLine()
        {
            string file = @"C:\Program Files\Rendalor Corporation\Signal Analyzer\Applications\BootLoader.xml";
            Restoring(new[] { file }, () =>
            {
                var xml = new AppConfig.BootLoaderXml.BootLoaderXml();
                Assert.True(xml.SetStopRequest("True"));
                Assert.True(xml.SetStopProcess_CommandLine(@"C:\Install\temp\Setup.exe"));
                string request = "", command = "";
                Assert.True(new AppConfig.BootLoaderXml.BootLoaderXml().GetStopRequest(ref request));
                Assert.True(new AppConfig.BootLoaderXml.BootLoaderXml().GetStopProcess_CommandLine(ref command));
                Assert.Equal(new[] { "True", @"C:\Install\temp\Setup.exe" }, new[] { request, command });
            });
        }

        // A recall that loads an application needs its licence in DCntl; the instrument holds none.
        [Fact]
        public void RecallOfALoadedApplicationNeedsItsLicence()
        {
            var lib = new CDCntlLib();
            var check = new AppLicenseCheck(ref lib);
            var recalled = new ArrayList { OnlyApplication() };
            Assert.False(check.CheckLicenseForRecall(recalled));
            var licence = new DCNT_LICENSE_SOFT_INFO { strLicenseSerialNum = "6200000001", strLicenseModelName = "Application", strLicenseName = "OSA" };
            Assert.True(lib.PropertyLicenseInfo.AddSoftLicenseInfo(licence));
            try
            {
                Assert.True(check.CheckLicenseForRecall(recalled));
            }
            finally
            {
                lib.PropertyLicenseInfo.DeleteSoftLicenseInfo(licence.strLicenseModelName);
            }
        }

        [Fact]
        public void LastParamDefaultRewritesOnlyAnUnreadableFile()
        {
            string file = ConfigCommonXmlString.Xml_FileName_LastParamConfigXsl;
            Restoring(new[] { file }, () =>
            {
                CDCntlLib lib = null;
                File.WriteAllText(file, "<broken");
                Assert.True(new LastParamDefault(ref lib).SetLastParamDefault());
                var xml = new LastParamConfigXml();
                Assert.True(xml.SetGpibAddress("7"));
                Assert.True(new LastParamDefault(ref lib).SetLastParamDefault());
                string address = "";
                Assert.True(new LastParamConfigXml().GetGpibAddress(ref address));
                Assert.Equal("7", address);
            });
        }
    }
}
