using System.Diagnostics;

namespace AppMgrUserRemote
{
	/// <summary>
	/// クラス名：ログ管理クラス(RemoteLog)
	/// 説明    ：ログ管理クラスです
	/// </summary>
	public class RemoteLog
	{
	    /// <summary>
	    /// Static, so every instance created through the StackFrame constructor replaces the shared
	    /// log file object.
	    /// </summary>
	    private static LogWrapper.LogWrapperCS m_LogFile;

	    /// <summary>
	    /// Used both as the log file name and as the source name passed with each entry.
	    /// </summary>
	    private const string	m_SaveLogFileName = "AppMgrUserRemote";


	    /// <summary>
	    /// メソッド名：コンストラクタ(RemoteLog)
	    /// 説明      ：初期化
	    /// </summary>
	    /// <returns>なし</returns>
	    public RemoteLog() : this(new StackFrame())
	    {

	    }


	    /// <summary>
	    /// メソッド名：コンストラクタ(RemoteLog)
	    /// 説明      ：初期化
	    /// </summary>
	    /// <returns>なし</returns>
	    public RemoteLog(StackFrame stackFrame)
	    {
		//ログファイル生成
		m_LogFile = new LogWrapper.LogWrapperCS(m_SaveLogFileName);
	    }


	/// <summary>
	/// メソッド名：ErrorLog
	/// 説明      ：ERRORレベルのログを出力します
	/// </summary>
	/// <param name="logmsg">メッセージ内容</param>
	/// <returns>なし</returns>
	public void ErrorLog(string logmsg)
	{
		//ERRORログを記録する
		m_LogFile.ErrorLogCS(m_SaveLogFileName, "", 0, logmsg);
	}


	/// <summary>
	/// メソッド名：EventLog
	/// 説明      ：EVENTレベルのログを出力します
	/// </summary>
	/// <param name="logmsg">メッセージ内容</param>
	/// <returns>なし</returns>
	public void EventLog(string logmsg)
	{
		//EVENTログを記録する
		m_LogFile.EventLogCS(m_SaveLogFileName, "", 0, logmsg);
	}


	/// <summary>
	/// メソッド名：TraceLog
	/// 説明      ：TRACEレベルのログを出力します
	/// </summary>
	/// <param name="logmsg">メッセージ内容</param>
	/// <returns>なし</returns>
	public void TraceLog(string logmsg)
	{
		//TRACEログを記録する
		m_LogFile.TraceLogCS(m_SaveLogFileName, "", 0, logmsg);
	}


    }
}
