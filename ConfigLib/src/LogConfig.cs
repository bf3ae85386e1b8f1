using LogWrapper;

namespace AppMainPlatform
{
    /// <summary>
    /// The configuration's logger: error and trace lines go to the platform's system log under
    /// the key "AppConfig".
    /// </summary>
    public class LogConfig
    {
        /// <summary>Line number the recall errors are logged with.</summary>
        public const int LOG_ID_RECALL_ERROR = 400;

        private static LogConfig m_Instance = new LogConfig();

        public static LogConfig GetInstance()
        {
            return m_Instance;
        }

        public void LogError(string source, int lineNo, string msg)
        {
            ((LogWrapperCS)LogWrapperPlatform.Instance()).ErrorLogCS("AppConfig", source, lineNo, msg);
        }

        public void LogTrace(string source, int lineNo, string msg)
        {
            ((LogWrapperCS)LogWrapperPlatform.Instance()).TraceLogCS("AppConfig", source, lineNo, msg);
        }
    }
}
