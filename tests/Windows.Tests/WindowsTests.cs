using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AppMgrRemote;
using Xunit;

namespace Windows.Tests
{
    // A document of the service library at a Windows path.
    class PathDocument : Melvedex.Service.Common.Document
    {
        public PathDocument(string path) { _documentFilePath = path; }
        public void Write(string name)
        {
            _xmlDocument.LoadXml("<Root><ProjectDefine><Attribute Name=\"Type\" Value=\"Test\" /><Attribute Name=\"Name\" Value=\"" + name
                + "\" /><Attribute Name=\"FileVersion\" Value=\"1\" /></ProjectDefine></Root>");
            Save();
        }
    }

    // The second process of the cross-process tests.
    public static class Program
    {
        public static int Main(string[] args)
        {
            bool created;
            switch (args[0])
            {
                case "set":
                    new NamedAutoResetEvent(false, args[1], out created).Set();
                    Console.Write(created);
                    break;
                case "appsync":
                    var store = AppSyncWrapper.Instance();
                    Console.Write(string.Join("|", store.GetCommand().Cast<string>()) + "|" + store.GetExecArgument());
                    break;
                case "read":
                    var doc = new PathDocument(args[1]);
                    doc.Open();
                    Console.Write(doc.GetProjectDefineName());
                    break;
            }
            return 0;
        }
    }

    public class WindowsTests
    {
        static string Run(params string[] args)
        {
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Windows.Tests.exe") + "\" \"" + string.Join("\" \"", args) + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (Process p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd();
                Assert.True(p.WaitForExit(30000));
                return output;
            }
        }

        // A named event another process sets wakes a WaitAny on this process's handle of the same
        // name (a handle Mono waits on itself), once: it resets on its own.
        [Fact]
        public void NamedEventSetByAnotherProcessWakesWaitAny()
        {
            string name = "WindowsTests-" + Guid.NewGuid().ToString("N");
            bool created;
            var ev = new NamedAutoResetEvent(false, name, out created);
            Assert.True(created);
            Assert.Equal("False", Run("set", name));
            Assert.Equal(1, WaitHandle.WaitAny(new WaitHandle[] { new AutoResetEvent(false), ev }, 20000));
            Assert.False(ev.WaitOne(0));
            ev.Close();
        }

        // Commands and the exec argument one application stores are read by another.
        [Fact]
        public void AppSyncStoreIsSharedBetweenProcesses()
        {
            var store = AppSyncWrapper.Instance();
            Assert.True(store.SetCommand(new ArrayList { ":SENS:WAV:CENT 1550NM", ":INIT" }));
            Assert.True(store.SetExecArgument("REPEAT"));
            Assert.Equal(":SENS:WAV:CENT 1550NM|:INIT|REPEAT", Run("appsync"));
        }

        // A file saved under C:\Program Files lands in the drive folder and another program
        // reads it back by the same Windows path.
        [Fact]
        public void FileUnderDriveCIsInDriveFolderAndReadByAnotherProcess()
        {
            string dir = @"C:\Program Files\Rendalor Corporation\Signal Analyzer\WindowsTests\" + Guid.NewGuid().ToString("N");
            Directory.CreateDirectory(dir);
            new PathDocument(dir + @"\Doc.xml").Write("Mapped");
            string mapped = Path.Combine(Environment.GetEnvironmentVariable("WINROOT"), "C", dir.Substring(3).Replace('\\', '/'), "Doc.xml");
            Assert.True(File.Exists(mapped));
            Assert.Equal("Mapped", Run("read", dir.ToLowerInvariant() + @"\DOC.XML"));
            Directory.Delete(@"C:\Program Files\Rendalor Corporation\Signal Analyzer\WindowsTests", true);
        }

        // A program started from its install folder is found by its name.
        [Fact]
        public void ProgramStartedFromInstallFolderIsFoundByName()
        {
            Process p = Process.Start(@"C:\Program Files\Rendalor Corporation\Signal Analyzer\Applications\Maintenance.exe");
            try
            {
                bool found = false;
                for (int i = 0; i < 100 && !found; i++, Thread.Sleep(100))
                    found = Process.GetProcessesByName("Maintenance").Any(q => q.Id == p.Id);
                Assert.True(found);
            }
            finally
            {
                p.Kill();
            }
        }

        // MessageClose posts WM_CLOSE: the dialog closes when the message loop gets to it.
        [Fact]
        public void PostedCloseClosesDialog()
        {
            var dialog = new MessageDialog.SaBaseDialog();
            dialog.Show();
            dialog.MessageClose();
            Assert.True(dialog.Visible);
            for (int i = 0; i < 50 && !dialog.IsDisposed; i++, Thread.Sleep(20))
                Application.DoEvents();
            Assert.True(dialog.IsDisposed);
        }
    }
}
