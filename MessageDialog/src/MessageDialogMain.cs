using System;
using System.Drawing;
using System.Windows.Forms;
using LogWrapper;

namespace MessageDialog
{
    /// <summary>
    /// Logging side of the message dialogs: errors, exceptions, events and traces go to the log
    /// server through LogWrapper under the owner's log key. With logDlg the printed lines are also
    /// shown in a log window that keeps the last buffSize lines (0: all).
    /// </summary>
    public class MessageDialogMain
    {
        private const string m_Source = "MessageDialog";

        private string m_LogKey;
        private int m_BuffSize;
        private LogWrapperCS m_Log;
        private Form m_LogDlg = null;
        private ListBox m_LogList = null;
        private int m_LogId = 0;

        public MessageDialogMain(string logKey, int buffSize, bool logDlg)
        {
            m_LogKey = logKey;
            m_BuffSize = buffSize;
            m_Log = new LogWrapperCS(logKey);
            if (logDlg)
            {
                m_LogDlg = new Form();
                m_LogDlg.Text = logKey + " Log";
                m_LogDlg.ClientSize = new Size(480, 320);
                m_LogList = new ListBox();
                m_LogList.Dock = DockStyle.Fill;
                m_LogDlg.Controls.Add(m_LogList);
                m_LogDlg.Show();
            }
        }

        public void LogError(string msg)
        {
            m_Log.ErrorLogCS(m_LogKey, m_Source, 0, msg ?? "");
        }

        public void LogError(MessageInfo info)
        {
            LogError(info.ToString());
        }

        public void LogException(string msg)
        {
            m_Log.ErrorLogCS(m_LogKey, m_Source, 0, "Exception: " + msg);
        }

        public void LogException(MessageInfo info)
        {
            LogException(info.ToString());
        }

        /// <summary>
        /// Logs the entry of a job as an event and returns the id that its traces carry.
        /// </summary>
        public int LogEnter(string key, string src, int line, string msg)
        {
            int id = ++m_LogId;
            m_Log.EventLogCS(key, src, line, "[" + id + "] " + msg);
            return id;
        }

        public void LogTrace(int logid, string key, string src, int line, string msg)
        {
            m_Log.TraceLogCS(key, src, line, "[" + logid + "] " + msg);
        }

        public void LogTrace(string key, string src, int line, string msg)
        {
            m_Log.TraceLogCS(key, src, line, msg);
        }

        public void PrintLogDlg(string data)
        {
            if (m_LogList == null || m_LogList.IsDisposed)
            {
                return;
            }
            m_LogList.Items.Add(data);
            while (m_BuffSize > 0 && m_LogList.Items.Count > m_BuffSize)
            {
                m_LogList.Items.RemoveAt(0);
            }
        }

        public void Terminate()
        {
            if (m_LogDlg != null)
            {
                m_LogDlg.Dispose();
                m_LogDlg = null;
            }
            if (m_Log != null)
            {
                m_Log.Dispose();
                m_Log = null;
            }
        }
    }
}
