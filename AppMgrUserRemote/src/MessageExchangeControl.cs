/*
 * Connects the native UserRemote.dll to the managed application in both directions. During
 * construction it builds a ParserManager and an ExecutionControl that reference each other, then
 * registers its own methods with the DLL as callbacks. Received message text flows from
 * MessageReceived through ParserManager into ExecutionControl, which parses it and queues
 * commands. Control events such as remote open and close, device clear and status byte requests go
 * to UserRemoteMain handlers. In the other direction, address, terminator, register values and
 * query responses are passed to UserRemoteDllInterface, mostly inside try blocks that swallow
 * exceptions and return 0 on failure.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;		// MessageBox用

using AppMgrInterface;

namespace AppMgrUserRemote
{
	/// <summary>
	/// クラス名：デバイス依存通知クラス(MessageExchangeControl)
	/// 説明    ：デバイス依存通知クラスです。
	/// </summary>
	public class MessageExchangeControl : UserRemoteMain
	{
	/// <summary>
	/// Created here and given this instance, so the parser can report end-of-message, unterminated
	/// and query detection back through the Detected methods below.
	/// </summary>
	private ExecutionControl m_ExecutionControl;
	private ParserManager m_ParserManager;
	private UserRemoteMain m_UserRemoteMain;
	/// <summary>
	/// アプリケーションアドレス
	/// </summary>
	private RemoteAddr m_RemoteAddr;

	// Delegate
	private CMessageExchangeIFDelegateMsg m_MessageReceived;
	/// <summary>
	/// The delegates are kept in fields so they stay reachable while the DLL holds their function
	/// pointers. A delegate that was garbage-collected would leave the DLL calling an invalid
	/// pointer.
	/// </summary>
	private CMessageExchangeIFDelegate m_EndOfMessageReceived;
	private CMessageExchangeIFDelegate m_TriggerReceived;
	private CMessageExchangeIFDelegate m_MessageUnterminatedReceived;
	private CMessageExchangeIFDelegate m_RemoteOpen;
	private CMessageExchangeIFDelegate m_RemoteClose;
	private CMessageExchangeIFDelegate m_DeviceClear;
	private CMessageExchangeIFDelegate m_ResetReceived;
	private CMessageExchangeIFDelegate m_StatusByteRequested;
	private CMessageExchangeIFDelegateChar m_EsrRegisterErr;
	private CMessageExchangeIFDelegateChar m_EsrRegisterErrNoMsg;


	[Flags]
	private enum MyBool
	{
		FALSE = 0
	}

	/// <summary>
	/// These signatures must match the native callback types that the GetInstance* entry points
	/// expect. Each callback returns an int to the DLL.
	/// </summary>
	private delegate int CMessageExchangeIFDelegate();
	private delegate int CMessageExchangeIFDelegateMsg(string pMsgBuf);
	private delegate int CMessageExchangeIFDelegateChar(char cData);

	[DllImport("UserRemote.dll")]
	private extern static void GetInstanceMessageReceived([MarshalAs(UnmanagedType.FunctionPtr)]CMessageExchangeIFDelegateMsg callbackFunction);
	[DllImport("UserRemote.dll")]
	private extern static void GetInstanceEndOfMessageReceived([MarshalAs(UnmanagedType.FunctionPtr)]CMessageExchangeIFDelegate callbackFunction);
	[DllImport("UserRemote.dll")]
	private extern static void GetInstanceTriggerReceived([MarshalAs(UnmanagedType.FunctionPtr)]CMessageExchangeIFDelegate callbackFunction);
	[DllImport("UserRemote.dll")]
	private extern static void GetInstanceMessageUnterminatedReceived([MarshalAs(UnmanagedType.FunctionPtr)]CMessageExchangeIFDelegate callbackFunction);
	[DllImport("UserRemote.dll")]
	private extern static void GetInstanceRemoteOpen([MarshalAs(UnmanagedType.FunctionPtr)]CMessageExchangeIFDelegate callbackFunction);
	[DllImport("UserRemote.dll")]
	private extern static void GetInstanceRemoteClose([MarshalAs(UnmanagedType.FunctionPtr)]CMessageExchangeIFDelegate callbackFunction);
	[DllImport("UserRemote.dll")]
	private extern static void GetInstanceDeviceClear([MarshalAs(UnmanagedType.FunctionPtr)]CMessageExchangeIFDelegate callbackFunction);
	[DllImport("UserRemote.dll")]
	private extern static void GetInstanceResetReceived([MarshalAs(UnmanagedType.FunctionPtr)]CMessageExchangeIFDelegate callbackFunction);
	[DllImport("UserRemote.dll")]
	private extern static void GetInstanceStatusByteRequested([MarshalAs(UnmanagedType.FunctionPtr)]CMessageExchangeIFDelegate callbackFunction);
	[DllImport("UserRemote.dll")]
	private extern static void GetInstanceEsrRegisterErr([MarshalAs(UnmanagedType.FunctionPtr)]CMessageExchangeIFDelegateChar callbackFunction);
	[DllImport("UserRemote.dll")]
	private extern static void GetInstanceEsrRegisterErrNoMsg([MarshalAs(UnmanagedType.FunctionPtr)]CMessageExchangeIFDelegateChar callbackFunction);



	/// <summary>
	/// メソッド名：コンストラクタ(MessageExchangeControl)
	/// 説明      ：初期化
	/// </summary>
	/// <param name="remoteMainCtrl">リモート処理メインクラス</param>
	/// <returns>なし</returns>
	public MessageExchangeControl( UserRemoteMain remoteMainPtr )
	{
		// Registration happens during construction, so the DLL can call back as soon as the object
		// exists.
		MessageExchangeControlInit( remoteMainPtr );
	}



	/// <summary>
	/// メソッド名：MessageExchangeControlInit
	/// 説明      ：初期化
	/// </summary>
	/// <param name="remoteMainCtrl">リモート処理メインクラス</param>
	/// <returns>なし</returns>
	private void MessageExchangeControlInit(UserRemoteMain remoteMainPtr)
	{
		m_ParserManager = new ParserManager();
		// Passes this instance so ExecutionControl can signal detections back through it.
		m_ExecutionControl = new ExecutionControl (m_ParserManager, this, remoteMainPtr);
		// The back-link must be set before any MessageReceived callback arrives, because
		// ParserManager forwards through it.
		m_ParserManager.ExecutionControlPtr = m_ExecutionControl;

		// Each delegate is stored in its field before being handed to the DLL, which keeps it
		// alive for as long as the object lives.
		m_MessageReceived = new CMessageExchangeIFDelegateMsg(MessageReceived);
		GetInstanceMessageReceived(m_MessageReceived);
		m_EndOfMessageReceived = new CMessageExchangeIFDelegate(EndOfMessageReceived);
		GetInstanceEndOfMessageReceived(m_EndOfMessageReceived);
		m_TriggerReceived = new CMessageExchangeIFDelegate(TriggerReceived);
		GetInstanceTriggerReceived(m_TriggerReceived);
		m_MessageUnterminatedReceived = new CMessageExchangeIFDelegate(MessageUnterminatedReceived);
		GetInstanceMessageUnterminatedReceived(m_MessageUnterminatedReceived);
		m_RemoteOpen = new CMessageExchangeIFDelegate(RemoteOpen);
		GetInstanceRemoteOpen(m_RemoteOpen);
		m_RemoteClose = new CMessageExchangeIFDelegate(RemoteClose);
		GetInstanceRemoteClose(m_RemoteClose);
		m_DeviceClear = new CMessageExchangeIFDelegate(DeviceClear);
		GetInstanceDeviceClear(m_DeviceClear);
		m_ResetReceived = new CMessageExchangeIFDelegate(ResetReceived);
		GetInstanceResetReceived(m_ResetReceived);
		m_StatusByteRequested = new CMessageExchangeIFDelegate(StatusByteRequested);
		GetInstanceStatusByteRequested(m_StatusByteRequested);
		m_EsrRegisterErr = new CMessageExchangeIFDelegateChar(EsrRegisterErr);
		GetInstanceEsrRegisterErr(m_EsrRegisterErr);
		m_EsrRegisterErrNoMsg = new CMessageExchangeIFDelegateChar(EsrRegisterErrNoMsg);
		GetInstanceEsrRegisterErrNoMsg(m_EsrRegisterErrNoMsg);

		m_UserRemoteMain = remoteMainPtr;
	}


	/// <summary>
	/// メソッド名：コールバック関数(RemoteOpen)
	/// 説明      ：DLLのリモートオープンイベントを受信し、リモートオープンハンドラを呼び出します。
	/// </summary>
	/// <param name="なし"></param>
	/// <returns>ハンドラの戻り値</returns>
	public int RemoteOpen()
	{
		// The handler's return value goes straight back to the DLL, unlike RemoteClose and
		// DeviceClear, which always return 0.
		return m_UserRemoteMain.RemoteOpenHandler();
	}


	/// <summary>
	/// メソッド名：コールバック関数(RemoteClose)
	/// 説明      ：DLLのリモートクローズイベントを受信し、リモートクローズハンドラを呼び出します。
	/// </summary>
	/// <param name="なし"></param>
	/// <returns>なし</returns>
	public int RemoteClose()
	{
		int nRetVal = 0;

		// The handler's result is not used; the DLL always receives 0.
		m_UserRemoteMain.RemoteCloseHandler();

		return nRetVal;
	}


	/// <summary>
	/// メソッド名：コールバック関数(DeviceClear)
	/// 説明      ：DLLのデバイスクリアイベントを受信し、デバイスクリアハンドラを呼び出します。
	/// </summary>
	/// <param name="なし"></param>
	/// <returns>なし</returns>
	public int DeviceClear()
	{
		int nRetVal = 0;

		m_UserRemoteMain.DeviceClearHandler();

		return nRetVal;
	}


	/// <summary>
	/// メソッド名：コールバック関数(StatusByteRequested)
	/// 説明      ：DLLのステータスバイトリクエストを受信し、ステータスバイトハンドラを呼び出します。
	/// </summary>
	/// <param name="なし"></param>
	/// <returns>なし</returns>
	public int StatusByteRequested()
	{
		return m_UserRemoteMain.StatusByteRequestedHandler();
	}


	/// <summary>
	/// メソッド名：コールバック関数(QueryInterrupted)
	/// 説明      ：DLLのクエリでのデータロストが発生した場合、クエリでの割り込みハンドラを呼び出します。
	/// </summary>
	/// <param name="なし"></param>
	/// <returns>なし</returns>
	public int QueryInterrupted()
	{
        int nRetVal = 0;
		m_UserRemoteMain.QueryInterrupted();
		return nRetVal;
    	}


	/// <summary>
	/// メソッド名：コールバック関数(EsrRegisterErr)
	/// 説明      ：DLLのコマンド処理エラー発生を受信し、コマンド処理エラーハンドラを呼び出します。
	/// </summary>
	/// <param name="cData">エラーコード</param>
	/// <returns>なし</returns>
	public int EsrRegisterErr(char cData)
	{
		// The cast keeps only the low 8 bits of the char, so the error code must fit in a byte.
		return m_UserRemoteMain.EsrRegisterErrHandler((byte)cData);
	}


	/// <summary>
	/// メソッド名：コールバック関数(EsrRegisterErrNoMsg)
	/// 説明      ：DLLのメッセージ無しのコマンド処理エラー発生を受信し、メッセージ無しのコマンド処理エラーハンドラを呼び出します。
	/// </summary>
	/// <param name="cData">エラーコード</param>
	/// <returns>なし</returns>
	public int EsrRegisterErrNoMsg(char cData)
	{
		return m_UserRemoteMain.EsrRegisterErrNoMsgHandler((byte)cData);
	}


	// リモート通信用アドレス初期化
	/// <summary>
	/// メソッド名：リモート通信用アドレス初期化
	/// 説明      ：リモート通信用アドレス初期化
	/// </summary>
	/// <param name="なし"></param>
	/// <returns>なし</returns>
	public void InitRemoteAddr(AppMgrInterface.RemoteAddr addr)
	{
		// Applies the address without enabling the bus; OnRemoteAddr does the same and then calls
		// BusEnable.
		SetRemoteAddr(addr, false);

	}


	public void OnRemoteAddr(AppMgrInterface.RemoteAddr addr)
	{
		SetRemoteAddr(addr, true);

	}


	private void SetRemoteAddr(AppMgrInterface.RemoteAddr addr, bool bflag)
	{
		// リモート通信用アドレスのキャッシュ
		m_RemoteAddr = addr;

		// Everything is skipped unless the DLL reports local use and grants the address-change
		// lock. Any exception is swallowed, including Int32.Parse failing on a non-numeric addr.
		// That exception happens before BusEnable, so the bus is not enabled in that case.
		try{
			// UserRemote.dllが使用されていたら
			if(UserRemoteDllInterface.IsLocalIF() != 0)
			{
				// 変更の許可待ち
				if(UserRemoteDllInterface.GetAddrChangeMutexIF() != 0)
				{
				// The order of steps is: reset the receive state, clear the response buffer, set
				// the terminator, set the address, then optionally enable the bus. The finally
				// block releases the lock even when a step throws.
				try {
					// 受信カウンタリセット
					m_ParserManager.ResetReceived();

					// 応答バッファリセット
					ResponseReset();

					// Terminator text is matched exactly; anything other than LF, CRLF or EOI is
					// sent as LF.
					SetTerminatorIFCall(addr.term);

					// リモートアドレス管理クラスを使用して、リモート通信用アドレスの設定をします。
					SetRemoteAddrIFCall(addr);

					// Enabling comes last, so the bus starts only after terminator and address are
					// in place.
					if(bflag)	BusEnable();

				} finally {
					// 変更の許可解除
					UserRemoteDllInterface.ReleaseAddrChangeMutexIF();
				}
				}
			}
		} catch {}
	}


	/// <summary>
	/// メソッド名：リモート処理終端文字設定更新
	/// 説明      ：終端文字設定IFを呼出
	/// </summary>
	/// <param name="なし"></param>
	/// <returns>なし</returns>
	public void SetUpdateTerminator(string term)
	{
		SetTerminatorIFCall(term);
	}

	private enum BusType
	{
		GPIB=1,
		USB=2,
		ETHER=3
	}


	/// <summary>
	/// メソッド名：セットバスタイプIF呼出
	/// 説明      ：セットバスタイプIFを呼出
	/// </summary>
	/// <param name="なし"></param>
	/// <returns>なし</returns>
	private void SetBusTypeIFCall(string stBuf)
	{
		// Matching is exact and case-sensitive; any unrecognised text is sent as GPIB (1).
		switch(stBuf){
		case "GPIB":
			UserRemoteDllInterface.SetBusTypeIF((int)BusType.GPIB);
			break;
		case "USB":
			UserRemoteDllInterface.SetBusTypeIF((int)BusType.USB);
			break;
		case "ETHER":
			UserRemoteDllInterface.SetBusTypeIF((int)BusType.ETHER);
			break;
		default:
			UserRemoteDllInterface.SetBusTypeIF((int)BusType.GPIB);
			break;
		}
	}

	private enum Terminator
	{
		LF = 1,
		CRLF = 2,
		EOI = 3
	}


	/// <summary>
	/// メソッド名：セットターミネータIF呼出
	/// 説明      ：セットターミネータIFを呼出
	/// </summary>
	/// <param name="なし"></param>
	/// <returns>なし</returns>
	private void SetTerminatorIFCall(string stBuf)
	{
		// For example, "CRLF" sends 2 and "crlf" sends 1 (LF), because the switch is
		// case-sensitive.
		switch(stBuf){
		case "LF":
			UserRemoteDllInterface.SetTerminatorIF((int)Terminator.LF);
			break;
		case "CRLF":
			UserRemoteDllInterface.SetTerminatorIF((int)Terminator.CRLF);
			break;
		case "EOI":
			UserRemoteDllInterface.SetTerminatorIF((int)Terminator.EOI);
			break;
		default:
			UserRemoteDllInterface.SetTerminatorIF((int)Terminator.LF);
			break;
		}
	}


	/// <summary>
	/// メソッド名：セットリモートアドレスIF呼出
	/// 説明      ：セットリモートアドレスIFを呼出
	/// </summary>
	/// <param name="なし"></param>
	/// <returns>なし</returns>
	private void SetRemoteAddrIFCall(AppMgrInterface.RemoteAddr addr)
	{
		int iAddr;
		System.Text.StringBuilder usbtype;

		// strをintに変換
		iAddr = System.Int32.Parse(addr.addr);
		usbtype = new System.Text.StringBuilder(addr.usbtype);
		UserRemoteDllInterface.SetRemoteAddrIF(iAddr, usbtype);
	}


	/// <summary>
	/// メソッド名：BusEnable
	/// 説明      ：リモート処理を許可にします。
	/// </summary>
	/// <param name="枚なし"></param>
	/// <returns>なし</returns>
	public void BusEnable()
	{
		int iRemote = (int)MyBool.FALSE;
		// Only the exact text "REMOTE" sends 1; any other value, including null, sends 0.
		if(m_RemoteAddr.usbfunc == "REMOTE")
		{
			iRemote = 1;
		}

		// バスを有効化します
		UserRemoteDllInterface.BusEnableIF(iRemote);
	}


	/// <summary>
	/// メソッド名：アプリケーションからのレジスタ情報更新処理
	/// 説明      ：1パラメータ単位で更新します
	/// </summary>
	/// <param name="なし"></param>
	/// <returns>なし</returns>
	public void OnRegisterUpdate(byte esr,byte ese,byte stb,byte sre)
	{
		try {
			// The four values are set in this order. An exception from one skips the rest and is
			// swallowed.
			UserRemoteDllInterface.SetESRIF(esr);		// StndEvntStsReg
			UserRemoteDllInterface.SetESEIF(ese);		// StndEvntEblReg
			UserRemoteDllInterface.SetSTBIF(stb);		// STBReg
			UserRemoteDllInterface.SetSREIF(sre);		// SvceReqEblReg
		} catch {}
	}


	/// <summary>
	/// メソッド名：ローカル化IF呼出
	/// 説明      ：ローカル化IFを呼出
	/// </summary>
	/// <param name="なし"></param>
	/// <returns>なし</returns>
	public int OnLocalize()
	{
		int iRet = 0;

		try {
			// Returns 0 if the DLL call throws, which looks the same as a real result of 0.
			iRet = UserRemoteDllInterface.LocalizeIF();
		} catch {}

		return iRet;
	}


	/// <summary>
	/// メソッド名：ステータス問い合わせに対する応答処理IF呼出
	/// 説明      ：ステータス問い合わせに対する応答処理IFを呼出
	/// </summary>
	/// <param name="なし"></param>
	/// <returns>なし</returns>
	public void OnStbResult()
	{
		try {
			UserRemoteDllInterface.StbResultIF();
		} catch {}
	}


	/// <summary>
	/// メソッド名：クエリに対する応答処理IF呼出
	/// 説明      ：クエリに対する応答処理IFを呼出
	/// </summary>
	/// <param name="int">応答メッセージの文字数が格納される領域</param>
	/// <param name="char">応答メッセージが格納される領域</param>
	/// <returns>なし</returns>
	public void OnQryResult(int size, ref char[] result)
	{
		try {
			// The byte buffer is sized to the whole array, but only the first size chars are
			// copied, each truncated to its low byte. For example, a size of 3 with a 10-char
			// array sends bytes 0 to 2 and zeros after them. A size larger than result.Length
			// throws, and the catch drops the response.
			byte[] stResult = new byte[result.Length];		// 応答メッセージが格納される領域
			for(int i = 0; i < size; i++){
				stResult[i] = (byte)result[i];
			}
			UserRemoteDllInterface.ResponseFormatIF(size, stResult);
		} catch {}
	}


	/// <summary>
	/// メソッド名：ステータス問い合わせに対する応答処理IF呼出
	/// 説明      ：ステータス問い合わせに対する応答処理IFを呼出
	/// </summary>
	/// <param name="int">応答メッセージの文字数が格納される領域</param>
	/// <param name="char">応答メッセージが格納される領域</param>
	/// <returns>なし</returns>
	public void OnQryStbResultt(int size, ref char[] result)
	{
		try {
			System.Text.StringBuilder stResult;		// 応答メッセージが格納される領域
			// The whole char array becomes the string, and the length is passed separately as
			// size.
			stResult = new System.Text.StringBuilder(new string(result));
			UserRemoteDllInterface.ResponseFormatStbIF(size, stResult);
		} catch {}
	}


	/// <summary>
	/// メソッド名：デバイス依存メッセージ受信
	/// 説明      ：受けたメッセージを処理する
	/// </summary>
	/// <param name="なし"></param>
	/// <returns>なし</returns>
	public int MessageReceived(string pMsgBuf)
	{
		int nRetVal = 0;

		//構文解析管理クラスのMessageReceivedを呼び出す
		m_ParserManager.MessageReceived(pMsgBuf);

		return nRetVal;
	}


	/// <summary>
	/// メソッド名：メッセージ終端受信
	/// 説明      ：メッセージの終端を受け取る
	/// </summary>
	/// <param name="なし"></param>
	/// <returns>なし</returns>
	public int EndOfMessageReceived()
	{
		int nRetVal = 0;

		//構文解析管理クラスのEndOfMessageReceivedを呼び出す
		m_ParserManager.EndOfMessageReceived();

		return nRetVal;
	}


	/// <summary>
	/// メソッド名：トリガー受信
	/// 説明      ：トリガーを受ける
	/// </summary>
	/// <param name="なし"></param>
	/// <returns>なし</returns>
	public int TriggerReceived()
	{
		int nRetVal = 0;

		//構文解析管理クラスのTriggerReceivedを呼び出す
		m_ParserManager.TriggerReceived();

		return nRetVal;
	}


	/// <summary>
	/// メソッド名：メッセージ未完了受信
	/// 説明      ：メッセージの未完了を受け取る
	/// </summary>
	/// <param name="なし"></param>
	/// <returns>なし</returns>
	public int MessageUnterminatedReceived()
	{
		int nRetVal = 0;

		//構文解析管理クラスのMessageUnterminatedReceivedを呼び出す
		m_ParserManager.MessageUnterminatedReceived();

		return nRetVal;
	}


	/// <summary>
	/// Called by ExecutionControl when it sees the end-of-message marker; the result is reported
	/// back to the DLL.
	/// </summary>
	public void EndOfMessageDetected()
	{
		try {
			UserRemoteDllInterface.EndOfMessageDetectedIF();
		} catch {}
	}


	public void MessageUnterminatedDetected()
	{
		try {
			UserRemoteDllInterface.MessageUnterminatedDetectedIF();
		} catch {}
	}


	/// <summary>
	/// Called by ExecutionControl for each header that ends in "?".
	/// </summary>
	public void QueryDetected()
	{
		try {
			UserRemoteDllInterface.QueryDetectedIF();
		} catch {}
	}


	/// <summary>
	/// メソッド名：リセットの受信
	/// 説明      ：リセットを受ける
	/// </summary>
	/// <param name="なし"></param>
	/// <returns>なし</returns>
	public int ResetReceived()
	{
		int nRetVal = 0;

		//構文解析管理クラスのResetReceivedを呼び出す
		m_ParserManager.ResetReceived();

		return nRetVal;
	}


	public byte IsRemote()
	{
		byte cRem = 0;

		try {
			// A return of 0 means not remote, which is also what is returned if the call throws.
			cRem = UserRemoteDllInterface.IsRemoteIF();
		} catch {}

		return cRem;
	}


	public byte IsQuery()
	{
		byte cRem = 0;

		try {
			cRem = UserRemoteDllInterface.IsQueryIF();
		} catch {}

		return cRem;
	}


	/// <summary>
	/// The register getters below return 0 if the DLL call throws, which looks the same as a
	/// register value of 0.
	/// </summary>
	public byte GetSTB()
	{
		byte stb = 0;

		try {
			stb = UserRemoteDllInterface.GetSTBIF();
		} catch {}

		return stb;
	}


	public void SetSRE(byte SRE)
	{
		try {
			UserRemoteDllInterface.SetSREIF(SRE);
		} catch {}
	}


	public byte GetSRE()
	{
		byte SRE = 0;

		try {
			SRE = UserRemoteDllInterface.GetSREIF();
		} catch {}

		return SRE;
	}


	public void SetESE(byte ESE)
	{
		try {
			UserRemoteDllInterface.SetESEIF(ESE);
		} catch {}
	}


	public byte GetESE()
	{
		byte ESE = 0;

		try {
			ESE = UserRemoteDllInterface.GetESEIF();
		} catch {}

		return ESE;
	}
	

	/// <summary>
	/// メソッド名：応答リセットIF呼出
	/// 説明      ：応答リセットIFを呼出
	/// </summary>
	/// <param name="なし"></param>
	/// <returns>なし</returns>
	public void ResponseReset()
	{
		try {
			// Unlike the other wrappers here, a failure is shown to the user in a message box
			// instead of being silently ignored.
			UserRemoteDllInterface.ResponseResetIF();
		} catch(Exception ex) {
			MessageBox.Show(ex.Message);
		}
	}


	/// <summary>
	/// メソッド名：SuspendUSBを呼出
	/// 説明      ：SuspendUSBを呼出
	/// </summary>
	/// <param name="なし"></param>
	/// <returns>なし</returns>
	public int SuspendUSB()
	{
		int iRet = 0;

		try {
			// Returns 0 if the DLL call throws, which looks the same as a real result of 0.
			iRet = UserRemoteDllInterface.SuspendUSBIF();
		} catch {}

		return iRet;
	}


	/// <summary>
	/// メソッド名：ResumeUSBを呼出
	/// 説明      ：ResumeUSBを呼出
	/// </summary>
	/// <param name="なし"></param>
	/// <returns>なし</returns>
	public int RedulmeUSB()
	{
		int iRet = 0;

		try {
			// Calls the DLL entry point RedulmeUSBIF under that name, and returns 0 if it throws.
			iRet = UserRemoteDllInterface.RedulmeUSBIF();
		} catch {}

		return iRet;
	}


	/// <summary>
	/// メソッド名：SetHardOptionGpibを呼出
	/// 説明      ：SetHardOptionGpibを呼出
	/// </summary>
	/// <param name="なし"></param>
	/// <returns>なし</returns>
	public void SetHardOptionGpib(uint ulOptionSwitch)
	{
		try {
			// The option switch value is passed through unchanged; exceptions are swallowed.
			UserRemoteDllInterface.SetHardOptionGpibIF(ulOptionSwitch);
		} catch {}
	}
	}
}
