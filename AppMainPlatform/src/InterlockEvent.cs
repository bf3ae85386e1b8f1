/*
 * Keeps one auto-reset event per OsaLockStat slot from FREE up to MAX, each created under a fixed
 * name in the constructor. Set signals the event for a given state, and Check maps a signalled
 * wait handle back to the state whose slot holds it. Dispose closes each event and clears its
 * slot, and the finalizer calls it as well.
 */
using System;
using System.Threading;

namespace AppMainPlatform
{
    public class InterlockEvent : IDisposable
    {
        //---------------------------------------------------------------------
        #region << PROPERTY >>

        protected NamedAutoResetEvent[] m_eventLock;
        /// <summary>
        /// Parallel to m_eventLock: slot i holds the name used to create event i, and both are
        /// indexed by the OsaLockStat value.
        /// </summary>
        protected string[] m_nameLock;
        public NamedAutoResetEvent[] EventObject { get { return m_eventLock; } }
        public string[] EventName { get { return m_nameLock; } }

        #endregion


        //---------------------------------------------------------------------
        #region << CONSTRUCTOR / DESTRUCTOR >>

        public InterlockEvent()
        {
            // Init EventName
            m_nameLock = new string[(int)OsaLockStat.MAX];
            m_nameLock[(int)OsaLockStat.FREE] = "OSA_LOCK_EVENT_FREE";
            m_nameLock[(int)OsaLockStat.DOING_AUTO_MEAS] = "OSA_LOCK_EVENT_DOING_AUTO_MEAS";
            m_nameLock[(int)OsaLockStat.DOING_CALIB_ADJUST] = "OSA_LOCK_EVENT_DOING_CALIB_ADJUST";

            // Init m_eventLock
            m_eventLock = new NamedAutoResetEvent[(int)OsaLockStat.MAX];
            for (int ix = 0; ix < (int)OsaLockStat.MAX; ix++)
            {
                bool isCreatedNew = true;
                m_eventLock[ix] = new NamedAutoResetEvent(false, m_nameLock[ix], out isCreatedNew);
            }
        }
        ~InterlockEvent()
        {
            Dispose();
        }
        #endregion

        // -------------------------------------------------------------
        //	DISPOSE Method
        //--------------------------------------------------------------

        #region << METHOD : DISPOSE >>

        public void Dispose()
        {
            for (int ix = 0; ix < (int)OsaLockStat.MAX; ix++)
            {
                // Closed slots are nulled, so a second Dispose call, such as the finalizer's after
                // an explicit one, skips them.
                if (m_eventLock[ix] != null)
                {
                    m_eventLock[ix].Close();
                    m_eventLock[ix] = null;
                }
            }
        }

        #endregion


        //---------------------------------------------------------------------
        #region << METHOD : EVENT SET / CHECK >>

        public virtual bool Set(OsaLockStat statLock)
        {
            bool retVal = false;
            // Values outside FREE to MAX-1, including MAX itself, return false without touching
            // the array.
            if (statLock >= OsaLockStat.FREE && statLock < OsaLockStat.MAX)
            {
                retVal = m_eventLock[(int)statLock].Set();
            }
            return retVal;
        }

        public virtual OsaLockStat Check(WaitHandle handleEvent)
        {
            OsaLockStat retVal = OsaLockStat.UNKNOWN;
            for (int ix = 0; ix < m_eventLock.Length; ix++)
            {
                if (handleEvent == m_eventLock[ix])
                {
                    // The slot index is cast back to the state, since the constructor fills slot i
                    // with the event for state i.
                    retVal = (OsaLockStat)ix;
                    break;
                }
            }
            return retVal;
        }
        #endregion
    }
}
