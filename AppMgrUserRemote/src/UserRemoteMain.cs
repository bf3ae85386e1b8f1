using System;

using AppMgrInterface;

namespace AppMgrUserRemote
{
	/// <summary>
	/// クラス名：ユーザリモートメイン(UserRemoteMain)
	/// 説明    ：AppMgr(UserRemoteInterface, CmdQueue)とバスドライバ(MessageExchangeControl)をつなぎます。
	///           バスからの通知はハンドラでAppMgrへ、AppMgrからの応答・レジスタはドライバへ渡します。
	/// </summary>
	public class UserRemoteMain
	{
	private UserRemoteInterface m_UserRemoteInterface;
	private CmdQueue m_CmdQueue;
	private MessageExchangeControl m_MessageExchangeControl;

	/// <summary>
	/// MessageExchangeControl の基底としてのコンストラクタ
	/// </summary>
	public UserRemoteMain()
	{
	}

	public UserRemoteMain(UserRemoteInterface intf, CmdQueue cmdQueue, RemoteAddr addr)
	{
		m_UserRemoteInterface = intf;
		m_CmdQueue = cmdQueue;
		m_MessageExchangeControl = new MessageExchangeControl(this);

		intf.ReadyEvent = new UserRemoteInterface.VoidEventHandler(OnReady);
		intf.RecvQryResult = new UserRemoteInterface.QryResultEventHandler(OnQryResult);
		intf.RecvQryStbResult = new UserRemoteInterface.QryResultEventHandler(OnQryStbResult);
		intf.UpdateRemoteAddr = new UserRemoteInterface.RemoteAddrEventHandler(OnRemoteAddr);
		intf.UpdateRegister = new UserRemoteInterface.UpdateRegisterEventHandler(OnRegisterUpdate);
		intf.UpdateTerminator = new UserRemoteInterface.StringEventHandler(OnUpdateTerminator);
		intf.Localized = new UserRemoteInterface.VoidEventHandler(m_MessageExchangeControl.OnLocalize);
		intf.TerminateEvent = new UserRemoteInterface.VoidEventHandler(OnTerminate);

		m_MessageExchangeControl.InitRemoteAddr(addr);
	}

	public CmdQueue AppMgrIFCmdQueue
	{
		get { return m_CmdQueue; }
	}

	// ---- バスからの通知 ----
	public int RemoteOpenHandler()
	{
		return (m_UserRemoteInterface.OpenRemote != null) ? m_UserRemoteInterface.OpenRemote() : 1;
	}

	public int RemoteCloseHandler()
	{
		return (m_UserRemoteInterface.CloseRemote != null) ? m_UserRemoteInterface.CloseRemote() : 1;
	}

	public int DeviceClearHandler()
	{
		m_MessageExchangeControl.ResponseReset();
		return (m_UserRemoteInterface.ClearDevice != null) ? m_UserRemoteInterface.ClearDevice() : 1;
	}

	public int StatusByteRequestedHandler()
	{
		return (m_UserRemoteInterface.ClearSTB != null) ? m_UserRemoteInterface.ClearSTB() : 1;
	}

	public int QueryInterrupted()
	{
		m_UserRemoteInterface.SendEsrQye();
		return 0;
	}

	public int EsrRegisterErrHandler(byte code)
	{
		m_UserRemoteInterface.SendEsrQye();
		return 0;
	}

	public int EsrRegisterErrNoMsgHandler(byte code)
	{
		m_UserRemoteInterface.SendEsrQyeNoMsg();
		return 0;
	}

	public void SetHardOptionGpib(uint ulOptionSwitch)
	{
		m_MessageExchangeControl.SetHardOptionGpib(ulOptionSwitch);
	}

	// ---- AppMgrからの通知 ----
	private int OnReady()
	{
		// リモートサービス開始: バスを有効化
		try {
			m_MessageExchangeControl.BusEnable();
		} catch {
			return 1;
		}
		return 0;
	}

	private int OnQryResult(int size, char[] result)
	{
		m_MessageExchangeControl.OnQryResult(size, ref result);
		return 0;
	}

	private int OnQryStbResult(int size, char[] result)
	{
		m_MessageExchangeControl.OnQryStbResultt(size, ref result);
		return 0;
	}

	private int OnRemoteAddr(RemoteAddr addr)
	{
		m_MessageExchangeControl.OnRemoteAddr(addr);
		return 0;
	}

	private int OnRegisterUpdate(byte esr, byte ese, byte stb, byte sre)
	{
		m_MessageExchangeControl.OnRegisterUpdate(esr, ese, stb, sre);
		return 0;
	}

	private int OnUpdateTerminator(string term)
	{
		m_MessageExchangeControl.SetUpdateTerminator(term);
		return 0;
	}

	private int OnTerminate()
	{
		// バスを無効化
		UserRemoteDllInterface.BusEnableIF(0);
		return 0;
	}
	}
}
