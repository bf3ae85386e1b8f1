using System.Collections;
using System.Threading;
using AppMgrInterface;
using Xunit;

namespace Base.Tests
{
    public class AppMgrInterfaceTests
    {
        // A reader blocked on the empty queue gets the command that is queued next.
        [Fact]
        public void CmdQueueHandsQueuedCommandToWaitingReader()
        {
            var queue = new CmdQueue(new UserRemoteInterface());
            queue.AcceptQue(true);
            int stat = -1, funcid = 0, cmdqry = 0;
            string cmd = null;
            ArrayList param = null;
            bool got = false;
            var reader = new Thread(() => got = queue.Dequeue(ref stat, ref funcid, ref cmdqry, ref cmd, ref param));
            reader.Start();
            Thread.Sleep(300);
            queue.Enqueue((int)CmdQueue.eSTAT.NORMAL, 3, (int)CmdQueue.eCMDQRY.QUERY, ":SENS:WAV:CENT?", new ArrayList { "1550" });
            Assert.True(reader.Join(5000));
            Assert.True(got);
            Assert.Equal(new object[] { 0, 3, 1, ":SENS:WAV:CENT?", "1550" }, new object[] { stat, funcid, cmdqry, cmd, param[0] });
            queue.Dispose();
        }

        // StopQue wakes a blocked reader with ABORTED, which Dequeue reports as no command.
        [Fact]
        public void StopQueReleasesWaitingReader()
        {
            var queue = new CmdQueue(new UserRemoteInterface());
            queue.AcceptQue(true);
            int stat = 0, funcid = 0, cmdqry = 0;
            string cmd = null;
            ArrayList param = null;
            bool got = true;
            var reader = new Thread(() => got = queue.Dequeue(ref stat, ref funcid, ref cmdqry, ref cmd, ref param));
            reader.Start();
            Thread.Sleep(300);
            queue.StopQue();
            Assert.True(reader.Join(5000));
            Assert.False(got);
            queue.Dispose();
        }

        // A cancel reaches a recall the configuration is still working on: the interrupt does not
        // wait for the recall, and the recall returns the cancel code 6 (no cancel handler is set).
        [Fact]
        public void InterruptRcPrmCancelsARunningRecall()
        {
            var config = new ConfigInterface();
            var release = new ManualResetEvent(false);
            config.RcPrmEvent = (sender, receiver, path) => { release.WaitOne(20000); return 0; };
            int result = -1;
            var recall = new Thread(() => { try { result = config.SendRcPrm("MGR", "CONFIG", "a.xml"); } catch { result = -2; } });
            recall.Start();
            Thread.Sleep(300);
            var interrupt = new Thread(config.InterruptRcPrm);
            interrupt.Start();
            try
            {
                Assert.True(interrupt.Join(5000));
                Assert.True(recall.Join(5000));
                Assert.Equal(6, result);
            }
            finally
            {
                release.Set();
            }
        }
    }
}
