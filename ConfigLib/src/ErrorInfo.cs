/*
 * Bundles the configuration error code, SCPI error event code and message text of one error; the
 * constructor sets all three, and afterwards only the SCPI event code and the message can be read
 * or replaced.
 */
namespace ConfigLib
{
	/// <summary>
	/// エラー発生時のエラーコード、ScpiエラーイベントコードおよびメッセージをI格納するクラス。
	/// </summary>
	public class ErrorInfo
	{
		private ErrorCodeId_Config m_ErrorCode;
        private AppMainPlatform.Scpi.ErrorEventCode m_ScpiErrorEventCode;
		private string m_Message;
		
	    /// <summary>
		/// ScpiErrorEventCodeのGet/Set
		/// </summary>
        public AppMainPlatform.Scpi.ErrorEventCode ScpiErrorEventCode
		{
			get
			{
				return m_ScpiErrorEventCode;
			}
			set
			{
				m_ScpiErrorEventCode = value;
			}
		}

		/// <summary>
		/// MessageのGet/Set
		/// </summary>
		public string Message
		{
			get
			{
				return m_Message;
			}
			set
			{
				m_Message = value;
			}
		}

        /// <summary>
		/// コンストラクタ。
		/// </summary>
		public ErrorInfo(ErrorCodeId_Config code, AppMainPlatform.Scpi.ErrorEventCode scpiErrEvtCode, string message)
		{
			// The configuration code is kept here and has no accessor in this class.
			m_ErrorCode = code;
            m_ScpiErrorEventCode = scpiErrEvtCode;
			m_Message = message;
		}
	}
}
