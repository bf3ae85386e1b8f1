using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;
using AppMgrRemote;
using Xunit;

namespace Base.Tests
{
    // The application's side in a domain of its own (it is a process of its own in the product):
    // what its <Process>Remoting.xml sets up, and RecvMgrEvent subscribed as the platform does.
    public class AppSide : MarshalByRefObject
    {
        static RecvMgrEvent recv;

        public void Start(int port)
        {
            ChannelServices.RegisterChannel(new TcpServerChannel("app", port), false);
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(StdAppRecv), "OSA", WellKnownObjectMode.Singleton);
            recv = new RecvMgrEvent();
            recv.QryExt += (string sender, string cmd, ArrayList param, out object result) =>
            {
                if (cmd == "SLOW?") Thread.Sleep(3000);
                result = sender + ":" + cmd + ":" + string.Join(",", (string[])param.ToArray(typeof(string)));
                return 0;
            };
        }
    }

    // The manager (StdMgrFactory/StdMgrSend) reaches the application's StdAppRecv over TCP remoting.
    public class AppMgrRemoteTests
    {
        static readonly StdMgrSend Send = Connect();

        static StdMgrSend Connect()
        {
            var domain = AppDomain.CreateDomain("OSA", null, AppDomain.CurrentDomain.SetupInformation);
            ((AppSide)domain.CreateInstanceAndUnwrap(typeof(AppSide).Assembly.FullName, typeof(AppSide).FullName)).Start(64711);
            var apps = new Hashtable { ["OSA"] = new RemoteInfo { portno = "64711", used = true } };
            return new StdMgrFactory("MGR", "64712", apps, 10000).StdMgrSendObject;
        }

        [Fact]
        public void ManagerQueryReachesApplication()
        {
            object result;
            int ret = Send.SendQryExt("MGR", "OSA", "CENT?", new ArrayList { "1550", "nm" }, 0, out result);
            Assert.Equal((int)Ret.SUCCESS, ret);
            Assert.Equal("MGR:CENT?:1550,nm", result);
        }

        // A reply later than the timeout gives ERR_TIMEOUT, the code the manager's OnTimeOut handles.
        [Fact]
        public void LateReplyTimesOut()
        {
            object result;
            Assert.Equal((int)Ret.ERR_TIMEOUT, Send.SendQryExt("MGR", "OSA", "SLOW?", new ArrayList(), 500, out result));
        }

        // A query or a command for an application the manager has no client of fails with
        // ERR_OTHERWISE.
        [Fact]
        public void UnknownApplicationFails()
        {
            object result;
            ArrayList timeoutApps;
            Assert.Equal((int)Ret.ERR_OTHERWISE, Send.SendQryExt("MGR", "WDM", "CENT?", new ArrayList(), 0, out result));
            Assert.Equal((int)Ret.ERR_OTHERWISE, Send.SendCmdExt("MGR", "WDM", "PRESET", new ArrayList(), true, 0, out timeoutApps));
        }

        // One logger disposed leaves the other one logging.
        [Fact]
        public void LoggerLogsAfterAnotherIsDisposed()
        {
            var frame = new System.Diagnostics.StackFrame(true);
            var first = new RemoteLog(frame);
            var second = new RemoteLog(frame);
            first.Dispose();
            second.TraceLog(frame, "after the first logger");
            second.Dispose();
        }

        // A logger made without a stack frame, with no other logger alive, logs.
        [Fact]
        public void LoggerWithoutFrameLogs()
        {
            var log = new RemoteLog();
            log.TraceLog(new System.Diagnostics.StackFrame(), "without a frame");
            log.Dispose();
        }
    }
}
