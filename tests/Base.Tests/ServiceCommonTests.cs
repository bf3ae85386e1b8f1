using System.IO;
using IFCommonWrapper;
using Melvedex.Service.Common;
using Xunit;

namespace Base.Tests
{
    public class ServiceCommonTests
    {
        // As PanelKeyDocument and BootLoaderDocument do: a Document subclass names its file, Open
        // reads ProjectDefine and attaches Params.
        class SettingsDocument : Document
        {
            public SettingsDocument(string path) { _documentFilePath = path; }
            public int Timer()
            {
                var attr = new IntegerAttributeElement();
                attr.Attach(_params.GetXmlElement(), "ShutdownTimer");
                return attr.GetIntegerValue();
            }
        }

        [Fact]
        public void DocumentOpensSettingsFile()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "<Root><ProjectDefine><Attribute Name=\"Type\" Value=\"Service\"/><Attribute Name=\"Name\" Value=\"PanelKey\"/>" +
                "<Attribute Name=\"FileVersion\" Value=\"1.0\"/></ProjectDefine><Params><Attribute Name=\"ShutdownTimer\" Value=\"30\"/></Params></Root>");
            var doc = new SettingsDocument(path);
            doc.Open();
            File.Delete(path);
            Assert.Equal(new[] { "Service", "PanelKey", "1.0" }, new[] { doc.GetProjectDefineType(), doc.GetProjectDefineName(), doc.GetProjectDefineFileVersion() });
            Assert.Equal(30, doc.Timer());
        }

        // The LED state set through the wrapper is what the driver reports back.
        [Fact]
        public void WrapperSetsAndReadsLed()
        {
            using (var ifc = new IFCommonWrapperCS())
            {
                Assert.True(ifc.SetLEDStatusCS(0, IFCommonWrapperCS.IFC_REMOTELED));
                uint led;
                Assert.True(ifc.GetLEDStatusCS(0, out led));
                Assert.Equal(IFCommonWrapperCS.IFC_REMOTELED, led);
            }
        }
    }
}
