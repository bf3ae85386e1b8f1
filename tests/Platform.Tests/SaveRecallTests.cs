using System.IO;
using System.Xml;
using AppMainPlatform;
using Xunit;

namespace Platform.Tests
{
    // The parameter file of an application: written from the document parameters, read back
    // into them, and shared with the other applications' parameters.
    public class SaveRecallTests
    {
        private static ParamBaseDoc[] CreateParams()
        {
            var center = new DocParamNum(0, "Center", true, true);
            center.ParameterSetNumVal("Center", false, 1550000, 600000, 1750000, 1000, "nm");
            var trace = new DocParamList(1, "Active Trace", true, true, IniLevel.PRESET);
            trace.ParameterSetList("Active Trace", false, 0, 0, 2, new[] { "A", "B", "C" });
            var title = new DocParamString(2, "Title", true, true, IniLevel.PRESET);
            title.ParameterSetString("Title", false, "", 0, 32, "");
            return new ParamBaseDoc[] { center, trace, title };
        }

        private static BaseAppInfo AppInfo(string model, string name)
        {
            return new BaseAppInfo(model, name, "OSA", "1.0", "");
        }

        [Fact]
        public void SavedParametersAreRecalled()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            ParamBaseDoc[] param = CreateParams();
            param[0].BaseValue = 1310500L;
            param[1].BaseValue = 2L;
            param[2].BaseValue = "DFB test";
            var save = new SaveRecall(param, AppInfo("MS9740A", "Optical Spectrum Analyzer"));
            Assert.True(save.SaveParameter(dir, true, "setup1"));
            Assert.True(File.Exists(Path.Combine(dir, "setup1.xml")));

            ParamBaseDoc[] recalled = CreateParams();
            var recall = new SaveRecall(recalled, AppInfo("MS9740A", "Optical Spectrum Analyzer"));
            Assert.True(recall.RecallParameter(dir, "setup1"));
            Assert.Equal(SaveRecall.ReturnCode.SUCCESS, recall.LastResult);
            Assert.Equal(1310500L, recalled[0].BaseValue);
            Assert.Equal(2L, recalled[1].BaseValue);
            Assert.Equal("DFB test", recalled[2].BaseValue);
            Directory.Delete(dir, true);
        }

        // Parameters that share a title (one per trace) each get their own saved value back.
        [Fact]
        public void ParametersSharingATitleRecallTheirOwnValues()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            ParamBaseDoc[] param = { CreateParams()[1], CreateParams()[1] };
            param[0].BaseValue = 1L;
            param[1].BaseValue = 2L;
            Assert.True(new SaveRecall(param, AppInfo("MS9740A", "Optical Spectrum Analyzer")).SaveParameter(dir, true, "traces"));
            ParamBaseDoc[] back = { CreateParams()[1], CreateParams()[1] };
            Assert.True(new SaveRecall(back, AppInfo("MS9740A", "Optical Spectrum Analyzer")).RecallParameter(dir, "traces"));
            Assert.Equal(1L, back[0].BaseValue);
            Assert.Equal(2L, back[1].BaseValue);
            Directory.Delete(dir, true);
        }

        // Each application keeps its own part of a shared file; a file of another model is
        // refused and a missing file is a read error, both leaving the parameters as they were.
        [Fact]
        public void SharedFileKeepsOtherApplicationsAndChecksModel()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            ParamBaseDoc[] other = CreateParams();
            other[0].BaseValue = 700000L;
            Assert.True(new SaveRecall(other, AppInfo("MS9740A", "Other Application")).SaveParameter(dir, true, "all"));
            ParamBaseDoc[] own = CreateParams();
            own[0].BaseValue = 1600000L;
            Assert.True(new SaveRecall(own, AppInfo("MS9740A", "Optical Spectrum Analyzer")).SaveParameter(dir, true, "all"));
            Assert.True(new SaveRecall(own, AppInfo("MS9740A", "Optical Spectrum Analyzer")).SaveParameter(dir, true, "all"));

            var doc = new XmlDocument();
            doc.Load(Path.Combine(dir, "all.xml"));
            Assert.Equal(2, doc.SelectNodes("/SignalAnalyzerProject/ApplicationRoot").Count);

            ParamBaseDoc[] back = CreateParams();
            Assert.True(new SaveRecall(back, AppInfo("MS9740A", "Other Application")).RecallParameter(dir, "all"));
            Assert.Equal(700000L, back[0].BaseValue);

            ParamBaseDoc[] wrongModel = CreateParams();
            var recall = new SaveRecall(wrongModel, AppInfo("MS9710C", "Optical Spectrum Analyzer"));
            Assert.False(recall.RecallParameter(dir, "all"));
            Assert.Equal(SaveRecall.ReturnCode.MODEL_ERR, recall.LastResult);
            Assert.Equal(1550000L, wrongModel[0].BaseValue);

            Assert.False(recall.RecallParameter(dir, "missing"));
            Assert.Equal(SaveRecall.ReturnCode.READ_ERR, recall.LastResult);
            Directory.Delete(dir, true);
        }
    }
}
