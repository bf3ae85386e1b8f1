using System.IO;
using ConfigDoc;
using Xunit;

namespace ConfigDocView.Tests
{
    // Correction table: made point by point (:SENSe:CORRection:MAKE), saved to a CSV on a drive,
    // cleared and loaded back.
    public class CorrectionTests
    {
        [Fact]
        public void ACorrectionTableIsMadeSavedClearedAndLoaded()
        {
            var host = new ConfigHost(false);
            host.LangMode("SCPI");
            Correction table() => ((ConfigurationDoc)host.Doc).Correction.CommonCorrInfo;
            string file = AppMainPlatform.FileControl.GetFolderPath(host, AppMainPlatform.FileControl.DefaultDriveIndex, AppMainPlatform.FileControl.UserSubFolder.COUPLING_WINDOW, false) + "CfgCorr.csv";
            Files.Restoring(new[] { file }, () =>
            {
                Assert.Equal("", host.Scpi(":SENSe:CORRection:MAKE", "1500000000", "2.5"));
                Assert.Equal(1, table().CorrDataNum);
                Assert.Equal("", host.Scpi(":MMEMory:STORe:CORRection", "\"CfgCorr\"", "D"));
                Assert.True(File.Exists(file), file);
                Assert.Equal("", host.Scpi(":SENSe:CORRection:MAKE:CLEar"));
                Assert.Equal(0, table().CorrDataNum);
                Assert.Equal("", host.Scpi(":MMEMory:LOAD:CORRection", "\"CfgCorr\"", "D"));
                Assert.Equal(1, table().CorrDataNum);
                Assert.Equal(new long[] { 1500000000, 2500 }, new long[] { table().CorrData[0].X, table().CorrData[0].Y });
            });
        }
    }
}
