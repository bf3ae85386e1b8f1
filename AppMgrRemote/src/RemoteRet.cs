namespace AppMgrRemote
{
    /// <summary>
    /// Return codes of StdMgrSend. The manager compares them with its own codes: 0 success,
    /// 5 time-out (AppMgrCtrl.5 OnTimeOut, Terminate1App), 6 cancelled (as ConfigInterface).
    /// </summary>
    public enum Ret
    {
        SUCCESS = 0,
        ERR_OTHERWISE = 1,
        ERR_FUNCTION_CALL = 2,
        ERR_TIMEOUT = 5,
        ERR_CANCEL_CALLED = 6
    }

    /// <summary>
    /// Return codes of StdAppSend; ERROR is the 1 that RecvMgrEvent returns when a call fails.
    /// </summary>
    public enum ResType
    {
        NO_ERROR = 0,
        ERROR = 1
    }
}
