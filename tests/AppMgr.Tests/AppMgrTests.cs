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

    // AppMgr started from bin/ as run.sh does (the test runs in the stubs/env.sh environment under
    // Xvfb), driven over the bus stand-in on a free loopback port.
    public sealed class AppMgrProcess : IDisposable
    {
        public static readonly string Root = FindRoot();
        public static readonly string Bin = Path.Combine(Root, "bin");
        public readonly Process Proc;
        TcpClient client;
        StreamReader reader;

        static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "run.sh")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        public AppMgrProcess()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var psi = new ProcessStartInfo("mono", "--debug AppMgr.exe") { WorkingDirectory = Bin, UseShellExecute = false };
            psi.EnvironmentVariables["USERREMOTE_PORT"] = port.ToString();
            Proc = Process.Start(psi);
            // The bus is enabled at the end of the start, after the applications have connected.
            for (int i = 0; i < 180 && client == null; i++)
            {
                try { client = new TcpClient("127.0.0.1", port); }
                catch (SocketException) { Thread.Sleep(1000); }
            }
            client.ReceiveTimeout = 30000;
            reader = new StreamReader(client.GetStream(), Encoding.ASCII);
        }

        public void Send(string line)
        {
            byte[] data = Encoding.ASCII.GetBytes(line + "\n");
            client.GetStream().Write(data, 0, data.Length);
        }

        public string Query(string line)
        {
            Send(line);
            return reader.ReadLine();
        }

        // Closing the connection puts the instrument back to local.
        public void CloseBus()
        {
            client.Close();
            Thread.Sleep(1000);
        }

        public void Dispose()
        {
            if (!Proc.HasExited)
                Proc.Kill();
        }
    }

    [TestCaseOrderer("AppMgr.Tests.ByName", "AppMgr.Tests")]
    public class AppMgrJobTests : IClassFixture<AppMgrProcess>
    {
        readonly AppMgrProcess mgr;
        static readonly string SaveDir = Path.Combine(AppMgrProcess.Bin, "drive/D/Rendalor Corporation/Optical Spectrum Analyzer/User Data/All Trace Data");

        public AppMgrJobTests(AppMgrProcess mgr) { this.mgr = mgr; }

        [Fact]
        public void J1_StartLaunchesTheListedApplication()
        {
            Assert.Equal("CURRENT,ACT", mgr.Query("SYS? OSA"));
        }

        [Fact]
        public void J2_SysCommandsSwitchTheActiveApplication()
        {
            mgr.Send("SYS CONFIG");
            Assert.StartsWith("CURRENT", mgr.Query("SYS? CONFIG"));
            mgr.Send(":DISP:WIND:SYST OSA");
            Assert.Equal("CURRENT,ACT", mgr.Query("SYS? OSA"));
        }

        [Fact]
        public void J3_CommonCommandsAndErrorQueue()
        {
            Assert.Equal(4, mgr.Query("*IDN?").Split(',').Length);
            mgr.Send("*CLS");
            mgr.Send("*ESE 32");
            Assert.Equal("32", mgr.Query("*ESE?"));
            mgr.Send("*SRE 16");
            Assert.Equal("16", mgr.Query("*SRE?"));
            Assert.Equal("1", mgr.Query("*OPC?"));
            Assert.Contains(",", mgr.Query("*OPT?"));
            Assert.Equal("0", mgr.Query("*TST?"));
            Assert.Equal("0", mgr.Query(":SYST:ERR?"));
            // A header nobody knows is queued as an error and sets an ESR error bit (*OPC? waits
            // until the application has answered it).
            mgr.Send(":XYZ:NOSUCH 1");
            Assert.Equal("1", mgr.Query("*OPC?"));
            Assert.NotEqual("0", mgr.Query(":SYST:ERR?"));
            Assert.NotEqual(0, int.Parse(mgr.Query("*ESR?")) & 0x3C);
        }

        [Fact]
        public void J4_ApplicationCommandsAreForwarded()
        {
            double.Parse(mgr.Query(":SENS:WAV:CENT?"), System.Globalization.CultureInfo.InvariantCulture);
            mgr.Send("SYS CONFIG");
            Assert.NotNull(mgr.Query("TITLE?"));
            mgr.Send("SYS OSA");
        }

        [Fact]
        public void J5_SaveAndRecallParameters()
        {
            string file = Path.Combine(SaveDir, "amtest.xml");
            File.Delete(file);
            mgr.Send("*CLS");
            mgr.Send("SVXML \"amtest\"");
            Assert.Equal("1", mgr.Query("*OPC?"));
            Assert.Contains("ApplicationManager", File.ReadAllText(file));
            mgr.Send("RCXML \"amtest\"");
            Assert.Equal("1", mgr.Query("*OPC?"));
            Assert.Equal(0, int.Parse(mgr.Query("*ESR?")) & 0x3C);
        }

        [Fact]
        public void J6_EndShutsTheApplicationsDown()
        {
            mgr.CloseBus();
            // The 終了 button of the key panel (PANELWND=ON), as the power key.
            var xdo = Process.Start(new ProcessStartInfo("sh", "-c \"xdotool mousemove --window $(xdotool search --name '^Key_Dmy$' | head -1) 112 40 click 1\"") { UseShellExecute = false });
            xdo.WaitForExit();
            Assert.True(mgr.Proc.WaitForExit(120000));
            Assert.Empty(Process.GetProcessesByName("OsaAppPlatform"));
        }
    }

    public class AppMgrParamTests
    {
        const string List = "drive/C/Program Files/Rendalor Corporation/Signal Analyzer/LastParameter/Application Manager and Config/ApplicationSwitch.xml";

        // The shipped list loads; a saved manager part reads back the same; a list that lacks an
        // attribute is refused (AppMgr then does not start).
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

            File.WriteAllText(saved, File.ReadAllText(saved).Replace("Port No", "Port"));
            Assert.Equal(eStat.PARAM_SYNTAXERR, param.LoadParamFile(saved, new Hashtable(), new Hashtable(), new AppsList(), ref com, ref addr, ePARAMTYPE.SVPARAM));
            File.Delete(saved);
            Assert.Equal(eStat.PARAM_NOTFOUND, param.LoadParamFile(saved, new Hashtable(), new Hashtable(), new AppsList(), ref com, ref addr, ePARAMTYPE.SVPARAM));
        }
    }
}
