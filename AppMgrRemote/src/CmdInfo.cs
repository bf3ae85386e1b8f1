/*
 * Tracks one sent command: its text, one ReturnInfo per receiving application, and the timers that
 * limit how long replies are awaited. The first constructor sets one shared timer for all
 * receivers; the second gives each ReturnInfo its own callback and timeout. StartTimer,
 * StopAllTimer and Dispose act on the shared timer when it exists and otherwise on the
 * per-receiver timers. Every member that touches the timers or the array locks on the instance,
 * and Dispose nulls the array, so Dispose has to be the last call.
 */
using System.Timers;
using System.Collections;


namespace AppMgrRemote
{
    public class CmdInfo
    {
        /// <summary>
        /// The lock covers only reading the field: callers get the live array, not a copy, and get
        /// null after Dispose.
        /// </summary>
        public ReturnInfo[] RetInfos
        {
            get
            {
                lock (this)
                {
                    return m_RetInfo;
                }
            }
        }

        /// <summary>
        /// The setter replaces the shared timer without stopping or disposing the one it replaces.
        /// </summary>
        public System.Timers.Timer Timer
        {
            get { return m_Timer; }
            set { m_Timer = value; }
        }

        public string Cmd
        {
            get { return m_Cmd; }
        }

        public eDelegateType DelegateType
        {
            get { return m_DelegateType; }
            set { m_DelegateType = value; }
        }

        public int RetInfoIdx
        {
            get { return m_RetInfoIdx; }
            set { m_RetInfoIdx = value; }
        }

        /// <param name="callback">ElapsedEventHandler</param>
        /// <param name="timeout">msec</param>
        public CmdInfo(string cmd, ElapsedEventHandler callback, int timeout, ArrayList recvs)
        {
            // Shared-timer form. A nonzero timeout creates one timer that raises callback every
            // timeout milliseconds while it is started, because AutoReset defaults to true. A
            // timeout of 0 means no timer, and a negative value throws when Interval is set.
            m_Cmd = cmd;
            if (timeout != 0)
            {
                m_Timer = new System.Timers.Timer();
                m_Timer.Elapsed += callback;
                m_Timer.Interval = timeout;
            }
            else
            {
                m_Timer = null;
            }
            
            // Each receiver name becomes one ReturnInfo. Items must be strings or null, or the
            // cast throws; an empty list gives an empty array.
            int numRecvs = recvs.Count;
            m_RetInfo = new ReturnInfo[numRecvs];
   
            for (int i = 0; i < numRecvs; ++i)
            {
                m_RetInfo[i] = new ReturnInfo((string)recvs[i]);
            }

        }

        /// <summary>
        /// Per-receiver form: timeouts is read by the same index as recvs, so it needs at least as
        /// many items, and each item must be a boxed int. With recvs {A, B} and timeouts {500,
        /// 1000}, A gets 500 ms and B gets 1000 ms.
        /// </summary>
        public CmdInfo(string cmd, ElapsedEventHandler callback, ArrayList timeouts, ArrayList recvs)
        {
            m_Cmd = cmd;

            m_Timer = null;

            int numRecvs = recvs.Count;
            m_RetInfo = new ReturnInfo[numRecvs];

            for (int i = 0; i < numRecvs; ++i)
            {
                m_RetInfo[i] = new ReturnInfo((string)recvs[i], callback, (int)timeouts[i]);
            }            
        }

        /// <summary>
        /// StopTimer takes the same lock again, which Monitor allows on the thread that already
        /// holds it.
        /// </summary>
        public void Dispose()
        {
            lock (this)
            {
                if (m_Timer != null)
                {
                    // The shared timer is stopped here; per-receiver timers are stopped below
                    // together with their entries.
                    StopTimer();
                }

                for (int i = 0; i< m_RetInfo.Length; ++i)
                {
                    if (m_RetInfo[i].Timer != null)
                    {
                        m_RetInfo[i].Timer.Stop();
                        m_RetInfo[i].Timer.Dispose();
                        m_RetInfo[i].Timer = null;
                    }

                    if (m_RetInfo[i].Event != null)
                    {
                        m_RetInfo[i].Event = null;
                    }

                    // Entries and then the array are set to null, so afterwards RetInfos returns
                    // null and ContainsApp or StopTimer(int) throw.
                    m_RetInfo[i] = null;
                }

                m_RetInfo = null;
            }
        }

        /// <summary>
        /// Starts the shared timer if there is one, otherwise every per-receiver timer that is not
        /// null.
        /// </summary>
        public void StartTimer()
        {
            lock (this)
            {
                if (m_Timer != null)
                {
                    m_Timer.Start();
                }
                else
                {
                    foreach (ReturnInfo ri in m_RetInfo)
                    {
                        if (ri.Timer != null)
                        {
                            ri.Timer.Start();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stops and disposes only the shared timer; once it is null, later calls do nothing.
        /// </summary>
        public void StopTimer()
        {
            lock (this)
            {
                if (m_Timer != null)
                {
                    m_Timer.Stop();
                    m_Timer.Dispose();
                    m_Timer = null;
                }
            }
        }

        /// <summary>
        /// Stops the shared timer when there is one and otherwise each per-receiver timer, so the
        /// two kinds are never stopped in the same call.
        /// </summary>
        public void StopAllTimer()
        {
            lock (this)
            {
                if (m_Timer != null)
                {
                    m_Timer.Stop();
                    m_Timer.Dispose();
                    m_Timer = null;
                }
                else
                {
                    foreach (ReturnInfo ri in m_RetInfo)
                    {
                        if (ri.Timer != null)
                        {
                            ri.Timer.Stop();
                            ri.Timer.Dispose();
                            ri.Timer = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// index must lie within the receiver array, otherwise IndexOutOfRangeException is thrown;
        /// a receiver whose timer is already null is left unchanged.
        /// </summary>
        public void StopTimer(int index)
        {
            lock (this)
            {
                ReturnInfo ri = m_RetInfo[index];

                if (ri.Timer != null)
                {
                    ri.Timer.Stop();
                    ri.Timer.Dispose();
                    ri.Timer = null;
                }
            }
        }

        /// <summary>
        /// Uses ordinal, case-sensitive string equality, so AppA does not match appa; an empty
        /// receiver array returns false.
        /// </summary>
        public bool ContainsApp(string appname)
        {
            lock (this)
            {
                foreach (ReturnInfo ri in m_RetInfo)
                {
                    if (ri.Receiver == appname)
                        return true;
                }
            }

            return false;
        }

        private string m_Cmd;
        private ReturnInfo[] m_RetInfo;
        private System.Timers.Timer m_Timer;
        private eDelegateType m_DelegateType;
        private int m_RetInfoIdx;
    }
}
