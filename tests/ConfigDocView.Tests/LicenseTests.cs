using System.IO;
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
                "<SignalAnalyzerProject><CertificationInformation>" +
                "<SoftwareLicense Name=\"OSA Option 001-A0000001\">" +
                "<Attribute Name=\"LicenseName\" Value=\"7A3F00\"/>" +
                "<Attribute Name=\"SoftwareName\" Value=\"7A3F01\"/>" +
                "<Attribute Name=\"SoftwareSerialNumber\" Value=\"7A3F02\"/>" +
                "</SoftwareLicense></CertificationInformation></SignalAnalyzerProject>");
            return path;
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
    }
}
