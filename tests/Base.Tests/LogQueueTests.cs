using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using LogWrapper;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Base.Tests
{
    // A line that LogWrapper writes comes out of the log queue's reading side, read the way the
    // LogServer declares it.
    public class LogQueueTests
    {
        [DllImport("LogServerDll.dll")] static extern IntPtr LOGSV_Open(StringBuilder logfile);
        [DllImport("LogServerDll.dll")] static extern void LOGSV_Close(IntPtr handle);
        [DllImport("LogServerDll.dll")] static extern bool LOGSV_LogOut(IntPtr handle, StringBuilder date, StringBuilder key,
            StringBuilder src, StringBuilder lineno, StringBuilder level, StringBuilder file, StringBuilder msg);
        [DllImport("LogServerDll.dll")] static extern void LOGSV_SetLogLevel(IntPtr handle, int level);

        // The queue lives in $TMPDIR: a folder of its own keeps a LogServer running elsewhere from
        // draining these records. (The tests of this assembly run one at a time.)
        static void InPrivateQueue(Action test)
        {
            string old = Environment.GetEnvironmentVariable("TMPDIR");
            string dir = Path.Combine(Path.GetTempPath(), "BaseTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("TMPDIR", dir);
            try { test(); }
            finally
            {
                Environment.SetEnvironmentVariable("TMPDIR", old);
                Directory.Delete(dir, true);
            }
        }

        static List<string[]> Drain(IntPtr server)
        {
            var f = new StringBuilder[] { new StringBuilder(32), new StringBuilder(32), new StringBuilder(32),
                new StringBuilder(8), new StringBuilder(8), new StringBuilder(32), new StringBuilder(376) };
            var records = new List<string[]>();
            while (LOGSV_LogOut(server, f[0], f[1], f[2], f[3], f[4], f[5], f[6]))
                records.Add(Array.ConvertAll(f, s => s.ToString()));
            return records;
        }

        [Fact]
        public void WrittenLineComesOutOfTheQueue()
        {
            InPrivateQueue(() =>
            {
                IntPtr server = LOGSV_Open(new StringBuilder());
                using (var log = new LogWrapperCS())
                    log.EventLogCS("BaseTest", "LogQueueTests.cs", 42, "sweep started ×1");
                string[] rec = Drain(server).Find(r => r[1] == "BaseTest");
                LOGSV_Close(server);
                Assert.NotNull(rec);
                Assert.Equal(new[] { "BaseTest", "LogQueueTests.cs", "42", "2", "Solbeno_system", "sweep started ×1" },
                    new[] { rec[1], rec[2], rec[3], rec[4], rec[5], rec[6] });
                Assert.Matches(@"^\d{4}/\d\d/\d\d \d\d:\d\d:\d\d\.\d{3}$", rec[0]);
            });
        }

        // LogServer's level setting drops the records above it: at 1 only errors pass.
        [Fact]
        public void LevelOneKeepsOnlyErrors()
        {
            InPrivateQueue(() =>
            {
                IntPtr server = LOGSV_Open(new StringBuilder());
                LOGSV_SetLogLevel(server, 1);
                using (var log = new LogWrapperCS("Level"))
                {
                    log.TraceLogCS("LevelTrace", "t", 1, "dropped");
                    log.ErrorLogCS("LevelError", "t", 2, "kept");
                }
                List<string[]> records = Drain(server);
                LOGSV_Close(server);
                Assert.Contains(records, r => r[1] == "LevelError" && r[4] == "1" && r[5] == "Level");
                Assert.DoesNotContain(records, r => r[1] == "LevelTrace");
            });
        }
    }
}
