using System.Collections;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using AppConfig;
using AppMgrInterface;
using Xunit;

namespace Config.Tests
{
    // AppConfigMain as AppMgr starts it: on a UI thread that runs its messages, with the
    // ConfigView/ConfigDoc pair from bin/; the requests arrive on the ConfigInterface.
    public class AppConfigMainTests
    {
        static ConfigInterface Start(out Thread ui)
        {
            var ci = new ConfigInterface();
            var ready = new ManualResetEvent(false);
            ui = new Thread(() => { new AppConfigMain(ci); ready.Set(); Application.Run(); });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(ready.WaitOne(60000));
            return ci;
        }

        [Fact]
        public void AnswersAppMgrsStartQueriesAndRemoteCommands()
        {
            Thread ui;
            ConfigInterface ci = Start(out ui);
            string usbfunc, usbtype, portno, term, lang, idn;
            Assert.Equal(0, ci.SendQryRemoteAddr("MGR", "CONFIG", out usbfunc, out usbtype, out portno, out term, out lang));
            Assert.Equal("REMOTE", usbfunc);
            Assert.Equal(0, ci.SendQryIdn("MGR", "CONFIG", out idn));
            Assert.Equal("Rendalor Corporation,OSA0001A,6200000001,1.00", idn);
            Assert.Equal(0, ci.SetLangMode("MGR", "CONFIG", "SCPI"));
            object serial;
            Assert.Equal(0, ci.SendQryExt("MGR", "CONFIG", ":SYST:INF?", new ArrayList { "SERIAL" }, out serial));
            Assert.Equal("6200000001", serial);
            Assert.Equal(0, ci.SendReqOpen("MGR", "CONFIG", "ACT"));
            Assert.Equal(0, ci.SendReqClose("MGR", "CONFIG"));

            // At the end the configuration writes the system name file and stops its document.
            string sysName = AppMainPlatform.FoConf.pathParamConfig + @"\SystemNameAndSerialNumber.ini";
            File.Delete(sysName);
            Assert.Equal(0, ci.SendTerminate("MGR", "CONFIG", false));
            Assert.Contains("SerialNumber=6200000001", File.ReadAllText(sysName));
        }
    }
}
