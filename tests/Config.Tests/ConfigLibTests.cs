using System.Collections;
using AppMainPlatform;
using ConfigLib;
using Xunit;

namespace Config.Tests
{
    public class ConfigLibTests
    {
        // The remote correction save turns a SCPI file name and device into a path on that drive.
        [Fact]
        public void RemoteSavePreProcessBuildsThePathOnTheNamedDevice()
        {
            var platform = new Platform();
            var save = new RemoteSaveRecallPreProcess(platform)
            {
                Header = "Corr", Extension = ".csv", IsAppFolder = false,
                TargetFolder = FileControl.UserSubFolder.COUPLING_WINDOW
            };
            string path;
            Assert.Equal(ReturnStatus.SUCCESS, save.RemoteSavePreProcess(new ArrayList { "\"CORR1\"", "d" }, out path));
            Assert.Equal(@"D:\Rendalor Corporation\Signal Analyzer\User Data\Corrections\CORR1.csv", path);
        }
    }
}
