using System;
using System.Threading;

namespace AppMainPlatform
{
    /// <summary>
    /// A button that shows another application's MasterButtonInfo: it waits on the master's
    /// event (shared name + "Event"), reads the SharedButtonInfo from shared memory and takes its
    /// text, type, message and enabled state.
    /// </summary>
    public class SlaveButtonInfo : ButtonInfo
    {
        private readonly string m_SharedName;
        private NamedAutoResetEvent m_Event;
        private readonly AutoResetEvent m_TermEvent = new AutoResetEvent(false);
        private readonly Thread m_Thread;

        public SlaveButtonInfo(string sharedName, string buttonText, ButtonType buttonType)
            : base(buttonText, buttonType)
        {
            bool created;
            m_SharedName = sharedName;
            m_Event = new NamedAutoResetEvent(false, sharedName + "Event", out created);
            SharedMemoryManager.Instance().Create(sharedName, 1024);
            // The master may have published before this button existed.
            ReadSharedInfo();

            m_Thread = new Thread(Run);
            m_Thread.IsBackground = true;
            m_Thread.Name = GetType().Name + " Thread[" + sharedName + "]";
            m_Thread.Start();
        }

        public void Stop()
        {
            if (m_Thread.IsAlive)
            {
                m_TermEvent.Set();
                if (Thread.CurrentThread != m_Thread)
                    m_Thread.Join();
            }
        }

        protected override void DisposeImpl()
        {
            Stop();
            if (m_Event != null)
            {
                m_Event.Close();
                m_Event = null;
            }
            base.DisposeImpl();
        }

        private void Run()
        {
            WaitHandle[] handles = new WaitHandle[] { m_TermEvent, m_Event };
            // The terminate event comes first, so a stop request wins over a pending update.
            while (WaitHandle.WaitAny(handles) == 1)
            {
                ReadSharedInfo();
            }
        }

        private void ReadSharedInfo()
        {
            byte[] data = null;
            object obj = null;
            SharedMemoryManager mgr = SharedMemoryManager.Instance();
            if (!mgr.Read(m_SharedName, ref data) || !mgr.Deserialize(data, ref obj))
                return;
            SharedButtonInfo shared = obj as SharedButtonInfo;
            if (shared == null)
                return;
            m_ButtonText = shared.ButtonText;
            m_ButtonType = shared.SaButtonType;
            m_ErrorMessage = shared.ErrorMessage;
            m_Enabled = shared.Enabled;
            UpdateButtonInfo();
        }
    }
}
