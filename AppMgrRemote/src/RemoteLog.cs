using System;
using System.Diagnostics;
using System.Windows.Forms;

#pragma warning disable 0168            // For no used warning

namespace AppMgrRemote
{
    public class RemoteLog : IDisposable
    {
        /// <summary>
        /// Static, so one wrapper is shared by every instance. All constructions
        /// share it, and it is released when the last of them is disposed.
        /// </summary>
        private static LogWrapper.LogWrapperCS m_LogFile = null;
        private static int m_RefCount = 0;
        private static readonly object m_LogLock = new object();
        private bool m_Owner = false;
        private string m_FileName;
        const string m_SaveLogFileName = "AppMgrRemote";

        /// <summary>
        /// RemoteLog クラスの初期化。
        /// </summary>
        public RemoteLog() : this(new StackFrame())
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

            lock (m_LogLock)
            {
                if (m_LogFile == null)
                {
                    m_LogFile = new LogWrapper.LogWrapperCS(m_SaveLogFileName);
                }
                m_RefCount++;
                m_Owner = true;
            }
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
            lock (m_LogLock)
            {
                if (!m_Owner)
                {
                    return;
                }
                // Clearing ownership makes later Dispose or finalizer calls do nothing.
                m_Owner = false;
                GC.SuppressFinalize(this);
                m_RefCount--;
                if (m_RefCount == 0 && m_LogFile != null)
                {
                    m_LogFile.Dispose();
                    m_LogFile = null;
                }
            }
        }

        /// <summary>
        /// エラーログを出力します。
        /// </summary>
        public void ErrorLog(StackFrame stackFrame, string logmsg)
        {
            // Needs a live wrapper; both constructors open or share one.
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
