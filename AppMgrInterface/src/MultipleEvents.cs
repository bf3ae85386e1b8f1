/*
 * Holds a fixed number of auto-reset events, each paired with an int return code, and lets one
 * thread wait for any of them. Set stores the code for an index and then signals that event. Wait
 * blocks on all the handles, or on the single handle when there is one, and returns the code of
 * the event that woke it, or TIMEOUT or ERR_ABNORMAL. Reset and IsReset lock the instance; Set and
 * Wait do not.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;

namespace AppMgrInterface
{
	/// <summary>
	/// MultipleEvents の概要の説明です。
	/// </summary>
	public class MultipleEvents
    {
		private int[]	m_RetCode;
        private uint    m_EvCount;
        private AutoResetEvent[]  m_Events;
        /// <summary>
        /// These are the events' own handles, kept in an array so they can be passed straight to
        /// WaitForMultipleObjects; Dispose releases them by closing the events.
        /// </summary>
        private IntPtr[]        m_Handles;

        private const uint WAIT_OBJECT_0 = 0x00000000;
        private const uint WAIT_TIMEOUT  = 258;
        private const uint WAIT_FAILED   = 0xffffffff;

        [DllImport("kernel32", SetLastError=true, ExactSpelling=true)]
                private static extern uint WaitForSingleObject(IntPtr handle, uint milliseconds);
        [DllImport("kernel32", SetLastError=true, ExactSpelling=true)]
                private static extern uint WaitForMultipleObjects(uint count, IntPtr[] handles, bool bWaitAll, uint milliseconds);
        [DllImport("kernel32", SetLastError=true, ExactSpelling=true)]
                private static extern bool CloseHandle(IntPtr handles);

        // Constractor
        public MultipleEvents(int count)
        {            
            m_EvCount = (uint)count;
            m_RetCode = new int[m_EvCount];
            m_Events = new AutoResetEvent[m_EvCount];
            m_Handles = new IntPtr[m_EvCount];
            for( int i=0; i<m_EvCount; i++ ){
                m_Events[i] = new AutoResetEvent(false);
                m_Handles[i] = m_Events[i].Handle;
            }
        }

        // Destractor
        public void Dispose()
        {            
            for( int i=0; i<m_EvCount; i++ ){
                if( m_Events[i] != null ) m_Events[i].Close();
            }
        }

        // リセット
        public void Reset()
        {
            lock(this){
                for( int i=0; i<m_EvCount; i++ ) m_Events[i].Reset();
            }
        }

        // リセット確認
        public bool IsReset()
        {
            bool bRet = false;
            lock(this){
                // A zero timeout only polls. If an event is signaled, the wait is satisfied and
                // that auto-reset event is reset, so a false result also consumes the signal.
                if( WaitForMultipleObjects( m_EvCount, m_Handles, false, 0 ) == WAIT_TIMEOUT )
                    bRet = true;
            }
            return bRet;
        }

        // 単数指定なら函数切り替え
        public int Wait( int timeout )
        {
            uint ret;
            int ret2=(int)RemoteIntf.eRET.ERR_ABNORMAL;
            if( m_EvCount > 1 ){
                // With bWaitAll false, the call returns WAIT_OBJECT_0 plus the lowest signaled
                // index; a timeout of -1 casts to 0xFFFFFFFF, the Win32 infinite wait.
                ret = WaitForMultipleObjects( m_EvCount, m_Handles, false, (uint)timeout );
            }
            else{
                ret = WaitForSingleObject( m_Handles[0], (uint)timeout );
            }
            // WAIT_OBJECT_0 is 0, so any other result serves directly as an index: event 2 firing
            // returns 2 and yields m_RetCode[2].
            if( ret == WAIT_TIMEOUT ){
                // タイムアウト
                ret2 = (int)RemoteIntf.eRET.TIMEOUT;
            }
            else if( ret == WAIT_FAILED ){
                // 待機失敗
                ret2 = (int)RemoteIntf.eRET.ERR_ABNORMAL;
            }
            else{
                // イベント発生
                ret2 = (int)m_RetCode[ret];
            }
            return ret2;
        }

        // 0番セット （外部公開）
        public void Set()
        {
            // The code is stored before the event is set, so the waiter, which reads m_RetCode
            // after waking, sees it.
            m_RetCode[0] = (int)RemoteIntf.eRET.NORMAL;
            m_Events[0].Set();
        }
        // 0番にコードセット （外部公開）
        public void Set( int ret )
        {
            m_RetCode[0] = (int)ret;
            m_Events[0].Set();
        }
        // 個別にコードセット
        // 外部公開ではなさそうなので、範囲チェック簡略化
		public void Set( int idx, int ret )
		{
			// Indexes at or above the event count are ignored, and nothing is signaled.
			if( idx < m_EvCount ){
				m_RetCode[idx] = ret;
				m_Events[idx].Set();
			}
		}
	}
}
