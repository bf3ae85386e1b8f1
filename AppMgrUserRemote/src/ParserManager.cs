namespace AppMgrUserRemote
{
	/// <summary>
	/// クラス名：構文解析管理クラス(ParserManager)
	/// 説明    ：構文解析管理クラスです
	/// </summary>
	public class ParserManager
	{
		private ExecutionControl m_ExecutionControl;

		/// <summary>
		/// These marker strings go through the same parsing path as received data; ExecutionControl
		/// compares against "ENDOFMSG" and "MSGUTRMRCV" literally, so values must stay identical.
		/// </summary>
		private string m_EndOfMessage = "ENDOFMSG";
		/// <summary>
		/// No special case matches this marker, so it is queued as an ordinary command header,
		/// upper-cased to TGRRCVMSG.
		/// </summary>
		private string m_TriggerReceivedMessage = "TgrRcvMsg";
		private string m_UnterminatedReceivedMessage = "MSGUTRMRCV";


		/// <summary>
		/// メソッド名：MessageReceived
		/// 説明      ：ExecControlを呼び出す
		/// </summary>
		/// <param name="MsgBuf">コマンド解析文字列</param>
		/// <returns>なし</returns>
		public void MessageReceived(string MsgBuf)
		{
			//実行制御クラスのExecControlを呼出し。
			ExecutionControlPtr.ExecControl(MsgBuf);
		}


		/// <summary>
		/// メソッド名：EndOfMessageReceived
		/// 説明      ：メッセージ終端受信
		/// </summary>
		/// <param name="なし"></param>
		/// <returns>なし</returns>
		public void EndOfMessageReceived()
		{
			//実行制御クラスのExecControlを呼出し。
			ExecutionControlPtr.ExecControl(m_EndOfMessage);
		}


		/// <summary>
		/// メソッド名：TriggerReceived
		/// 説明      ：トリガー受信
		/// </summary>
		/// <param name="なし"></param>
		/// <returns>なし</returns>
		public void TriggerReceived()
		{
			//実行制御クラスのExecControlを呼出し。
			ExecutionControlPtr.ExecControl(m_TriggerReceivedMessage);
		}


		/// <summary>
		/// メソッド名：MessageUnterminatedReceived
		/// 説明      ：メッセージ未完了受信
		/// </summary>
		/// <param name="なし"></param>
		/// <returns>なし</returns>
		public void MessageUnterminatedReceived()
		{
			//実行制御クラスのExecControlを呼出し。
			ExecutionControlPtr.ExecControl(m_UnterminatedReceivedMessage);
		}


		/// <summary>
		/// メソッド名：ResetReceived
		/// 説明      ：リセット
		/// </summary>
		/// <param name="なし"></param>
		/// <returns>なし</returns>
		public void ResetReceived()
		{
		}


		/// <summary>
		/// Must be set before any message arrives; MessageExchangeControl assigns it right after
		/// construction.
		/// </summary>
		public ExecutionControl ExecutionControlPtr
		{
			set {m_ExecutionControl = value;}
			get {return m_ExecutionControl;}
		}
	}
}
