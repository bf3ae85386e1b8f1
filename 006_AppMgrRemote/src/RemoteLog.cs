using System;
using System.Diagnostics;
using System.Windows.Forms;

#pragma warning disable 0168            // For no used warning

namespace AppMgrRemote
{
    public class RemoteLog : IDisposable
    {
        /// <summary>
        /// Static, so one wrapper is shared by every instance. Each stack-frame construction
        /// replaces it, and Dispose on any instance releases it for all.
        /// </summary>
        private static LogWrapper.LogWrapperCS m_LogFile = null;
        private string m_FileName;
        const string m_SaveLogFileName = "AppMgrRemote";

        /// <summary>
        /// RemoteLog クラスの初期化。
        /// </summary>
        public RemoteLog()
        {
        }

        /// <summary>
        /// RemoteLog クラスの初期化。
        /// </summary>
        /// <param name="stackFrame"></param>
        public RemoteLog(StackFrame stackFrame)
        {
            int pos = 0;
            char[] delimiterChars = {'\\'};

            m_FileName = stackFrame.GetFileName();
            if (m_FileName != null)
            {
                // With no backslash, LastIndexOfAny returns -1, so Remove deletes nothing;
                // "C:\src\Remote\RemoteLog.cs" becomes "RemoteLog.cs". Forward slashes are not
                // split.
                pos = m_FileName.LastIndexOfAny(delimiterChars);
                m_FileName = m_FileName.Remove( 0, (int)(pos + 1) );
            }

            m_LogFile = new LogWrapper.LogWrapperCS(m_SaveLogFileName);
        }

        /// <summary>
        /// RemoteLog クラスの解放。
        /// </summary>
        ~RemoteLog()
        {
            Dispose();
        }

        /// <summary>
        /// LogWrapper クラスのリソースを開放します。
        /// </summary>
        public void Dispose()
        {
            if (m_LogFile != null)
            {
                m_LogFile.Dispose();
                GC.SuppressFinalize(this);
                // Nulling makes later Dispose or finalizer calls do nothing.
                m_LogFile = null;
            }
        }

        /// <summary>
        /// エラーログを出力します。
        /// </summary>
        public void ErrorLog(StackFrame stackFrame, string logmsg)
        {
            // Needs a live wrapper; the parameterless constructor never creates one.
            m_LogFile.ErrorLogCS(m_SaveLogFileName, "", 0, logmsg);
        }

        /// <summary>
        /// イベントログを出力します。
        /// </summary>
        public void EventLog(StackFrame stackFrame, string logmsg)
        {
            m_LogFile.EventLogCS(m_SaveLogFileName, "", 0, logmsg);
        }

        /// <summary>
        /// トレースログを出力します。
        /// </summary>
        public void TraceLog(StackFrame stackFrame, string logmsg)
        {
            m_LogFile.TraceLogCS(m_SaveLogFileName, "", 0, logmsg);
        }
    }
}
