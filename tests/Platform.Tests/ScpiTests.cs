using AppMainPlatform;
using AppMainPlatform.Scpi;
using Xunit;

namespace Platform.Tests
{
    public class ScpiTests
    {
        // A command registered in long form is found by its short and long headers, in any case,
        // with the query mark split off.
        [Fact]
        public void TreeFindsShortAndLongHeaders()
        {
            var tree = new TreeMgr();
            var center = new object();
            var span = new object();
            Assert.True(tree.AddCommand(":SENSe:WAVelength:CENTer", center));
            Assert.True(tree.AddCommand(":SENSe:WAVelength:SPAN", span));

            bool isQuery;
            Assert.Same(center, tree.SearchCommand(":SENS:WAV:CENT?", out isQuery));
            Assert.True(isQuery);
            Assert.Same(center, tree.SearchCommand(":SENSE:WAVELENGTH:CENTER", out isQuery));
            Assert.False(isQuery);
            Assert.Same(span, tree.SearchCommand("sens:wav:span", out isQuery));
            Assert.Null(tree.SearchCommand(":SENS:WAVX:CENT?", out isQuery));
        }

        // As AppMgr sets them up: a QUES:MEAS condition bit rises through QUES into STB bit 3;
        // reading the QUES event register clears it and hands the STB bit back.
        [Fact]
        public void RegisterManagerCarriesConditionToStatusByte()
        {
            var regs = new RegisterMgr();
            Assert.True(regs.AddRegister("QUES", new ExtendedRegister(0, 0xffff, 0, 0), string.Empty, 3));
            Assert.True(regs.AddRegister("QUES:MEAS", new ExtendedRegister(0, 0xffff, 0, 0), "QUES", 9));
            regs.SetRegisterEnable("QUES", 1 << 9);
            regs.SetRegisterEnable("QUES:MEAS", 1 << 2);

            Assert.Equal(1 << 3, regs.SetRegisterCondition("QUES:MEAS", 1 << 2, true));
            Assert.Equal(1 << 9, regs.GetRegisterValue("QUES", ScpiRegType.CONDition));
            Assert.Equal(1 << 2, regs.GetRegisterValue("QUES:MEAS", ScpiRegType.EVENt));
            Assert.Equal(0, regs.GetRegisterValue("QUES:MEAS", ScpiRegType.EVENt));
            Assert.Equal(-1, regs.GetRegisterValue("OPER", ScpiRegType.EVENt));
        }

        // A bit raised by one thread stays set while another thread raises and drops its own bit.
        [Fact]
        public void ConditionKeepsBitsSetByTwoThreads()
        {
            for (int round = 0; round < 500; round++)
            {
                var reg = new ExtendedRegister();
                var other = new System.Threading.Thread(delegate()
                {
                    for (int i = 0; i < 50; i++)
                    {
                        reg.SetCondition(1, BitSet.Rise);
                        reg.SetCondition(1, BitSet.Fall);
                    }
                    reg.SetCondition(1, BitSet.Rise);
                });
                other.Start();
                while (other.IsAlive)
                {
                    reg.SetCondition(2, BitSet.Rise);
                    reg.SetCondition(2, BitSet.Fall);
                }
                Assert.Equal(1, reg.Condition);
            }
        }

        // Each bit raised while another thread reads (and so clears) the event register shows up
        // in one of the reads.
        [Fact]
        public void EventReadsMissNoBitRaisedMeanwhile()
        {
            for (int round = 0; round < 500; round++)
            {
                var reg = new ExtendedRegister();
                int seen = 0, status = 0;
                var raise = new System.Threading.Thread(delegate()
                {
                    for (int bit = 0; bit < 16; bit++)
                        reg.SetCondition(1 << bit, BitSet.Rise);
                });
                raise.Start();
                while (raise.IsAlive)
                {
                    reg.GetEvent(ref status);
                    seen |= status;
                }
                reg.GetEvent(ref status);
                Assert.Equal(0xffff, seen | status);
            }
        }

        // Every error code has a row of the error table: a text, and a remote error code to report.
        [Fact]
        public void EveryErrorCodeHasATextAndARemoteCode()
        {
            new ErrorControlCommon(null);
            for (ErrorCode code = 0; code < ErrorCode.Count; code++)
            {
                Assert.NotEqual("", ErrorControlCommon.GetErrorMessage(code));
                ErrorControlCommon.ToScpiErrorCode(code);
            }
        }

        // The number-only forms of an empty queue answer "0", also when NoError is not enabled,
        // and codes can be added to the enable list of a new queue.
        [Fact]
        public void ErrorQueueAnswersNumberOnlyForms()
        {
            var queue = new ErrorEventQueue(10);
            Assert.Equal("0", queue.DequeueAll(false));
            Assert.True(queue.AddEnableList(new[] { (int)ErrorEventCode.QueueOverflow }));

            Assert.True(queue.CreateEnableList(new[] { (int)ErrorEventCode.QueueOverflow }));
            Assert.Equal("0", queue.Dequeue(false));
        }
    }
}
