using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using Melvedex.Service.Common;
using Xunit;

// The services share the process directory, the log queue and the device stand-ins' state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Services.Tests
{
    public class ServiceTests
    {
        static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;

        static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ServicesTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        // Starts one of the service programs with its start and stop event names, as the boot
        // loader does, and waits for its start event.
        static Process StartService(string exe, string name, string tmpDir)
        {
            IntPtr started = Event.CreateEvent(IntPtr.Zero, false, false, name + "StartEvent");
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(Dir, exe) + "\" \"" + name + "StartEvent\" \"" + name + "StopEvent\"")
                { UseShellExecute = false, WorkingDirectory = Dir };
            psi.EnvironmentVariables["TMPDIR"] = tmpDir;
            Process p = Process.Start(psi);
            Assert.Equal(Event.WaitResults.WAIT_OBJECT, Event.WaitForSingleObject(started, 30000));
            return p;
        }

        static void StopService(Process p, string name)
        {
            IntPtr stop = Event.OpenEvent(Event.EVENT_MODIFY_STATE, false, name + "StopEvent");
            Event.SetEvent(stop);
            Assert.True(p.WaitForExit(20000));
        }

        static string WaitForFile(string path)
        {
            for (int i = 0; i < 100 && !File.Exists(path); i++)
                Thread.Sleep(100);
            Thread.Sleep(300);
            return File.ReadAllText(path);
        }

        // Job 1: lines written through LogWrapper reach the LogServer and are filed per level, up to
        // the level of its LogSetting.xml (which it saves back at start).
        [Fact]
        public void LogServerFilesLinesPerLevel()
        {
            string tmp = TempDir(), logDir = Path.Combine(tmp, "logs");
            File.WriteAllText(Path.Combine(Dir, "LogSetting.xml"), "<Setting><Setting1 LogFilePath=\"" + logDir +
                "\" /><Setting2 LogLevel=\"2\" /><Setting3 LogFileOut=\"true\" /><Setting4 Timer=\"50\" /></Setting>");
            Environment.SetEnvironmentVariable("TMPDIR", tmp);
            Process server = StartService("LogServer.exe", "ServicesTestsLog", tmp);
            try
            {
                using (var log = new LogWrapper.LogWrapperCS())
                {
                    log.ErrorLogCS("TESTKEY", "ServiceTests.cs", 1, "error line");
                    log.EventLogCS("TESTKEY", "ServiceTests.cs", 2, "event line");
                    log.TraceLogCS("TESTKEY", "ServiceTests.cs", 3, "trace line");
                }
                Assert.EndsWith("\tTESTKEY\tServiceTests.cs\t1\t1\terror line\r\n", WaitForFile(Path.Combine(logDir, "Solbeno_System_Error_0.log")));
                Assert.Contains("\t2\t2\tevent line", WaitForFile(Path.Combine(logDir, "Solbeno_System_Event_0.log")));
                Assert.False(File.Exists(Path.Combine(logDir, "Solbeno_System_Trace_0.log")));
            }
            finally
            {
                StopService(server, "ServicesTestsLog");
            }
            var saved = new LogServer.LogServerExeParam();
            Directory.SetCurrentDirectory(Dir);
            new LogServer.LogServerExeIniFile().ReadIniFile(ref saved);
            Assert.Equal(new object[] { logDir, "2", "50" }, new object[] { saved.logDir, saved.level, saved.Timer });
        }

        class PanelKeyFile : PanelKeyService.PanelKeyDocument
        {
            public PanelKeyFile(string path) { _documentFilePath = path; }
        }

        // Job 2: PanelKey.xml's tables are registered with the driver, "Default" is made active,
        // and applied encoder and shift settings reach the driver and are saved.
        [Fact]
        public void PanelKeyTablesRegisterAndSettingsSave()
        {
            string path = Path.Combine(TempDir(), "PanelKey.xml");
            File.Copy(Path.Combine(Dir, "PanelKey.xml"), path);
            var doc = new PanelKeyFile(path);
            doc.Open();
            doc.RegisterVirtualKeyTable();
            Assert.Equal("Default", doc.GetActiveTable().GetName());
            doc.SetActiveTable(doc.GetTableElement(1));
            Assert.Equal("Mouse", doc.GetActiveTable().GetName());

            doc.SetShiftKeyControl(false);
            doc.SetEncodeBufferTime(250, true);
            doc.SetAccelerationMaxCount(40, true);
            doc.Save();
            Assert.False(doc.GetShiftKeyControl());
            Assert.Equal(new uint[] { 250, 40 }, new[] { doc.GetEncodeBufferTime(true), doc.GetAccelerationMaxCount(true) });

            var reread = new PanelKeyFile(path);
            reread.Open();
            Assert.Equal(new uint[] { 250, 1, 40 }, new[] { reread.GetEncodeBufferTime(false), reread.GetAccelerationPowerX(false), reread.GetAccelerationMaxCount(false) });
        }

        static bool ReadUnits(Maintenance.OnOSADatas datas)
        {
            return datas.GetMainUnitDataFRAMInstance().ReadMainUnitData() && datas.GetOpticalDataFRAMInstance().ReadOpticalUnitData()
                && datas.GetSLDDataFRAMInstance().ReadSLDUnitData();
        }

        // Job 3 (behind the password): a firmware file with its header is written to the flash
        // stand-in and its version reads back; the main unit's options are saved with the checksum.
        [Fact]
        public void MaintenanceDownloadsFirmwareAndSavesSystemConfig()
        {
            byte[] image = new byte[64 + 256];
            new byte[] { 0, 0xA0, 0x40, 0x97, 1 }.CopyTo(image, 0);
            Encoding.ASCII.GetBytes("FW 9.87").CopyTo(image, 8);
            Encoding.ASCII.GetBytes("24/05/01 12:00:00").CopyTo(image, 24);
            BitConverter.GetBytes(256).CopyTo(image, 60);
            for (int i = 64; i < image.Length; i++)
                image[i] = (byte)i;
            BitConverter.GetBytes(Maintenance.GenericFunction.Calc_16checksum(ref image, (uint)image.Length)).CopyTo(image, 58);
            string file = Path.Combine(TempDir(), "firmware.bin");
            File.WriteAllBytes(file, image);

            var datas = new Maintenance.OnOSADatas();
            datas.DataInitialize();
            var download = new Maintenance.Download(datas);
            Assert.True(download.ReadFileDownloadData(file, Maintenance.DL_DATA_TYPE.DATA_FIRM));
            Assert.True(download.RunDownload(Maintenance.DL_DATA_TYPE.DATA_FIRM));
            var firmware = datas.GetFirmwareDataFlashInstance();
            Assert.True(firmware.ReadNowDownloadData(false));
            Assert.True(firmware.EnableCheckSum);
            Assert.Equal("FW 9.87", firmware.Version.TrimEnd('\0'));

            // The main form's other dialogs have read all three FRAMs into the shared data first.
            var saved = new Maintenance.OnOSADatas();
            saved.DataInitialize();
            Assert.True(ReadUnits(saved) && ReadUnits(datas));
            try
            {
                var config = new Maintenance.SystemConfig(ref datas);
                Assert.True(config.UpdateData(false));
                config.HardOptionCount = 1;
                config.HardOptin[0] = new Maintenance.OPTION_DATA { No = 2, Switch = 1, TypeName = "MS9740A-002", Option = "Light Source" };
                Assert.True(config.UpdateData(true));

                var check = new Maintenance.OnOSADatas();
                check.DataInitialize();
                Assert.True(ReadUnits(check));
                Assert.True(check.GetMainUnitDataFRAMInstance().CheckSum);
                var reread = new Maintenance.SystemConfig(ref check);
                Assert.True(reread.UpdateData(false));
                Assert.Equal(1, reread.HardOptionCount);
                var o = reread.HardOptin[0];
                Assert.Equal(new object[] { 2, 1, "MS9740A-002", "Light Source" }, new object[] { o.No, o.Switch, o.TypeName.TrimEnd('\0'), o.Option.TrimEnd('\0') });
            }
            finally
            {
                saved.GetMainUnitDataFRAMInstance().WriteMainUnitData();
                saved.GetOpticalDataFRAMInstance().WriteOpticalUnitData();
                saved.GetSLDDataFRAMInstance().WriteSLDUnitData();
            }
        }

        static bool Running(string name)
        {
            return Process.GetProcessesByName(name).Length > 0;
        }

        // Job 4: BootLoaderService starts the programs of BootLoader.xml (in bin/, as
        // C:\...\Applications); PreInstall sets the stop request and returns once they have ended.
        [Fact]
        public void BootLoaderStartsProgramsAndPreInstallStopsThem()
        {
            string file = @"C:\Program Files\Rendalor Corporation\Signal Analyzer\Applications\BootLoader.xml";
            string saved = File.ReadAllText(file);
            var bootLoader = new BootLoaderService.BootLoaderMain();
            bootLoader.Open();
            var service = new Thread(bootLoader.Run) { IsBackground = true };
            service.Start();
            try
            {
                for (int i = 0; i < 300 && !(Running("LogServer") && Running("PanelKeyService")); i++)
                    Thread.Sleep(100);
                Assert.True(Running("LogServer") && Running("PanelKeyService"));

                var preInstall = new Thread(new PreInstall.ApplicationHandler().StopApplication) { IsBackground = true };
                preInstall.Start();
                Assert.True(preInstall.Join(60000));
                Assert.False(Running("LogServer") || Running("PanelKeyService"));
                Assert.True(service.Join(10000));
            }
            finally
            {
                File.WriteAllText(file, saved);
            }
        }
    }
}
