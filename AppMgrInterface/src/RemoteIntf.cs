namespace AppMgrInterface
{
    /// <summary>
    /// Result codes of the waits in SingleEvent, MultipleEvents and CmdQueue. NORMAL is 0: CmdQueue
    /// signals a queued command with 0, and -1 is SingleEvent's "no result" mark. The values follow
    /// the codes the manager uses throughout: 1 failure, 5 time-out, 6 cancelled (ConfigInterface,
    /// UserRemoteInterface.SendLocalized, AppMgrCtrl).
    /// </summary>
    public class RemoteIntf
    {
        public enum eRET
        {
            NORMAL = 0,
            ERR_ABNORMAL = 1,
            TIMEOUT = 5,
            ABORTED = 6
        }
    }
}
