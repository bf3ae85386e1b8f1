using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using AppMgr;
using AppMgrLib;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

namespace AppMgr.Tests
{
    // The jobs run in their order (J1 start ... J6 End) on one AppMgr.
    public class ByName : ITestCaseOrderer
    {
        public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
        {
            return testCases.OrderBy(t => t.TestMethod.Method.Name);
        }
    }

    // The system's start (./run.sh AppMgr, launching the real OSA application and hosting the
    // configuration) in its own namespaces (isolated.sh), driven over the bus stand-in and xdotool
    // from inside.
    public sealed class AppMgrProcess : IDisposable
    {
        public static readonly string Root = FindRoot();
        public const string SaveDir = "drive/D/Rendalor Corporation/Optical Spectrum Analyzer/User Data/All Trace Data";
        readonly Process proc;
        readonly StreamWriter input;

        static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "run.sh")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        public AppMgrProcess()
        {
            string script = Path.Combine(Root, "tests", "AppMgr.Tests", "isolated.sh");
            // Where making namespaces needs more than this user has, a user namespace gives it.
            string ns = "-n -m -p -f --mount-proc";
            var probe = Process.Start(new ProcessStartInfo("unshare", ns + " true") { UseShellExecute = false });
            probe.WaitForExit();
            if (probe.ExitCode != 0)
                ns = "-r " + ns;
            var psi = new ProcessStartInfo("unshare", ns + " bash '" + script + "' '" + Root + "'")
                { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
            proc = Process.Start(psi);
            input = new StreamWriter(proc.StandardInput.BaseStream, new UTF8Encoding(false)); // window names are UTF-8
            Assert.Equal("!0", Run("open"));
        }

        string ReadLine(int timeout)
        {
            var line = proc.StandardOutput.ReadLineAsync();
            return line.Wait(timeout) ? line.Result : null;
        }

        public void Send(string line)
        {
            input.WriteLine(line);
            input.Flush();
        }

        public string Query(string line)
        {
            Send(line);
            return ReadLine(150000);
        }

        // A switch of the active application: a line that reaches AppMgr while the switch is
        // still pending (the shown application not yet reported active) may go unanswered, so
        // the next line waits a little.
        public void Switch(string line)
        {
            Send(line);
            Run("sleep 2");
        }

        // A shell command run inside the namespaces (from bin/); "open" and "close" (re)connect
        // the bus: closing it puts the instrument back to local, where the keys act.
        public string Run(string command)
        {
            return Query("!" + command);
        }

        // Clicks the button named button of the shown form named form, raised first (there is no
        // window manager); fails when either does not show. (xdotool's search does not match
        // names that are not ASCII, so the names are compared here.)
        public string Click(string form, string button)
        {
            return Run("win() { for w in $(xdotool search --onlyvisible --name .); do [ \"$(xdotool getwindowname $w)\" = \"$1\" ] && echo $w && return; done; };"
                + " f=$(win '" + form + "'); b=$(win '" + button + "'); [ -n \"$f\" ] && [ -n \"$b\" ] || exit 1;"
                + " xdotool windowraise $f; sleep 0.5; xdotool mousemove --window $b 10 10 click 1; sleep 2");
        }

        public void Dispose()
        {
            input.Close();
            if (!proc.WaitForExit(10000))
                proc.Kill();
        }
    }

    [TestCaseOrderer("AppMgr.Tests.ByName", "AppMgr.Tests")]
    public class AppMgrJobTests : IClassFixture<AppMgrProcess>
    {
        readonly AppMgrProcess mgr;

        public AppMgrJobTests(AppMgrProcess mgr) { this.mgr = mgr; }

        // Shell test: a process of program runs (the pattern does not match its own command line).
        static string Running(string program)
        {
            return "cat /proc/[0-9]*/cmdline | tr '\\0' ' ' | grep -q '[" + program[0] + "]" + program.Substring(1) + ".exe'";
        }

        [Fact]
        public void J1_StartLaunchesTheListedApplication()
        {
            Assert.Equal("CURRENT,ACT", mgr.Query("SYS? OSA"));
            Assert.Equal("!0", mgr.Run(Running("OsaAppPlatform")));
        }

        [Fact]
        public void J2_LauncherAndSysCommandsSwitchTheActiveApplication()
        {
            mgr.Switch("SYS CONFIG");
            Assert.Equal("CURRENT,ACT", mgr.Query("SYS? CONFIG"));
            Assert.Equal("RUN,INACT", mgr.Query("SYS? OSA"));
            mgr.Switch(":DISP:WIND:SYST OSA");
            Assert.Equal("CURRENT,ACT", mgr.Query("SYS? OSA"));

            // The App Switch key shows the launcher; its OSA button makes the OSA active again.
            mgr.Switch("SYS CONFIG");
            Assert.Equal("RUN,INACT", mgr.Query("SYS? OSA"));
            mgr.Run("close");
            Assert.Equal("!0", mgr.Click("Key_Dmy", "App Switch"));
            Assert.Equal("!0", mgr.Run("xdotool search --onlyvisible --name '^Application Switch$'"));
            Assert.Equal("!0", mgr.Click("Application Switch", "OpticalSA"));
            Assert.Equal("!1", mgr.Run("xdotool search --onlyvisible --name '^Application Switch$'"));
            mgr.Run("open");
            Assert.Equal("CURRENT,ACT", mgr.Query("SYS? OSA"));
        }

        [Fact]
        public void J3_CommonCommandsAndErrorQueue()
        {
            Assert.Equal("Rendalor Corporation,OSA0001A,6200000001,1.00", mgr.Query("*IDN?"));
            mgr.Send("*CLS");
            mgr.Send("*ESE 32");
            Assert.Equal("32", mgr.Query("*ESE?"));
            mgr.Send("*SRE 16");
            Assert.Equal("16", mgr.Query("*SRE?"));
            Assert.Equal("1", mgr.Query("*OPC?"));
            Assert.StartsWith("1,0", mgr.Query("*OPT?"));
            Assert.Equal("0", mgr.Query("*TST?"));
            mgr.Send(":SYST:LANG SCPI");
            Assert.Equal("SCPI", mgr.Query(":SYST:LANG?"));
            mgr.Send(":STAT:OPER:ENAB 16");
            Assert.Equal("16", mgr.Query(":STAT:OPER:ENAB?"));
            Assert.Equal("0", mgr.Query(":STAT:OPER:EVEN?"));
            Assert.Equal("0", mgr.Query(":SYST:ERR?"));
            // A header nobody knows is queued as an error and sets the command error bit, which
            // *ESE 32 lets into the status byte.
            mgr.Send(":XYZ:NOSUCH 1");
            Assert.Equal("1", mgr.Query("*OPC?"));
            Assert.Equal(32, int.Parse(mgr.Query("*STB?")) & 32);
            Assert.Equal("32", mgr.Query("*ESR?"));
            Assert.Equal("-113", mgr.Query(":SYST:ERR?"));
            Assert.Equal(0, int.Parse(mgr.Query("*STB?")) & 32);
        }

        [Fact]
        public void J4_ApplicationCommandsAreForwarded()
        {
            mgr.Send("TTL \"forwarded\"");
            Assert.Equal("forwarded", mgr.Query("TTL?"));
            mgr.Send(":DISP:ANN:TITL:DATA \"x\"");      // the platform's common SCPI form of TTL
            Assert.Equal("x", mgr.Query(":DISP:ANN:TITL:DATA?"));
            mgr.Switch("SYS CONFIG");
            Assert.Equal("6200000001", mgr.Query(":SYST:INF? SERIAL"));
            mgr.Switch("SYS OSA");
            Assert.Equal("0", mgr.Query(":SYST:ERR?"));
        }

        [Fact]
        public void J5_SaveAndRecallParameters()
        {
            string file = "'" + AppMgrProcess.SaveDir + "/e2e.xml'";
            mgr.Send("TTL \"saved\"");
            mgr.Send("SVXML \"e2e\"");
            Assert.Equal("1", mgr.Query("*OPC?"));
            foreach (string root in new[] { "ApplicationManager", "Configuration", "Optical Spectrum Analyzer" })
                Assert.Equal("!0", mgr.Run("grep -q '<ApplicationRoot Name=\"" + root + "\">' " + file));

            // The OSA runs unlicensed as shipped, so the configuration refuses the recall; with
            // its licence stored the recall brings the saved title back.
            mgr.Send("TTL \"changed\"");
            mgr.Send(":MMEM:LOAD:SETT \"e2e\"");
            Assert.Equal("1", mgr.Query("*OPC?"));
            Assert.Equal("changed", mgr.Query("TTL?"));
            mgr.Run("echo 'SoftLicense|6200000001|Application|Optical Spectrum Analyzer' >> native/DCntlLibrary.txt");
            mgr.Send(":MMEM:LOAD:SETT \"e2e\"");
            Assert.Equal("1", mgr.Query("*OPC?"));
            Assert.Equal("saved", mgr.Query("TTL?"));
        }

        [Fact]
        public void J6_EndShutsTheApplicationsDown()
        {
            mgr.Run("close");
            // The 終了 button of the key panel (PANELWND=ON), as the power key.
            Assert.Equal("!0", mgr.Click("Key_Dmy", "終了"));
            Assert.Equal("!0", mgr.Run("for i in $(seq 90); do " + Running("AppMgr") + " || " + Running("OsaAppPlatform") + " || exit 0; sleep 1; done; exit 1"));
        }
    }

    public class AppMgrParamTests
    {
        const string List = "drive/C/Program Files/Rendalor Corporation/Signal Analyzer/LastParameter/Application Manager and Config/ApplicationSwitch.xml";

        // The shipped list loads; a saved manager part reads back the same; a list that lacks an
        // attribute is refused (AppMgr then does not start). Menu Position PnFm is the launcher's
        // key m-1 (F1 the first key, F7 the seventh; Close is key 7) and is written back as read.
        [Fact]
        public void ListLoadsSavesAndRefusesBadFiles()
        {
            var param = new AppMgrParam();
            var res = new Hashtable();
            var apps = new AppsList();
            ComInfo com = null;
            AppMgrInterface.RemoteAddr addr = null;
            Assert.Equal(eStat.SUCCESS, param.LoadParamFile(Path.Combine(AppMgrProcess.Root, "runtime", List), new Hashtable(), res, apps, ref com, ref addr, ePARAMTYPE.INSTALLPARAM));
            AppInfo osa = apps["OSA"];
            Assert.Equal(eAPPSTAT.LOAD, osa.stat);
            Assert.Equal(1, apps.Count);

            string saved = Path.GetTempFileName();
            Assert.Equal(eStat.SUCCESS, param.SaveParamFile(saved, null, res, apps, com, addr, ePARAMTYPE.SVPARAM));
            var apps2 = new AppsList();
            Assert.Equal(eStat.SUCCESS, param.LoadParamFile(saved, new Hashtable(), new Hashtable(), apps2, ref com, ref addr, ePARAMTYPE.SVPARAM));
            Assert.Equal(new object[] { osa.path, osa.portno, osa.menupage, osa.menuno, osa.username }, new object[] { apps2["OSA"].path, apps2["OSA"].portno, apps2["OSA"].menupage, apps2["OSA"].menuno, apps2["OSA"].username });
            File.WriteAllText(saved, File.ReadAllText(saved).Replace("P1F1", "P1F7"));
            Assert.Equal(eStat.SUCCESS, param.LoadParamFile(saved, new Hashtable(), new Hashtable(), apps2 = new AppsList(), ref com, ref addr, ePARAMTYPE.SVPARAM));
            Assert.Equal(6, apps2["OSA"].menuno);
            Assert.Equal(eStat.SUCCESS, param.SaveParamFile(saved, null, res, apps2, com, addr, ePARAMTYPE.SVPARAM));
            Assert.Contains("P1F7", File.ReadAllText(saved));

            File.WriteAllText(saved, File.ReadAllText(saved).Replace("Port No", "Port"));
            Assert.Equal(eStat.PARAM_SYNTAXERR, param.LoadParamFile(saved, new Hashtable(), new Hashtable(), new AppsList(), ref com, ref addr, ePARAMTYPE.SVPARAM));
            File.Delete(saved);
            Assert.Equal(eStat.PARAM_NOTFOUND, param.LoadParamFile(saved, new Hashtable(), new Hashtable(), new AppsList(), ref com, ref addr, ePARAMTYPE.SVPARAM));
        }
    }
}
