/*
 * Pairs an auto-reset event with one pending return code and an optional result object, so one
 * thread can post an outcome and another can wait for it. A code of -1 means nothing is pending,
 * and the RetVal setter and SetResult post only in that state, so the first posted code wins until
 * it is read. Each Wait overload blocks on the event and then reads RetVal, whose getter returns
 * the code and clears it to -1. If the event is not signaled in time, Wait returns TIMEOUT.
 */
using System.Threading;

namespace AppMgrInterface
{
    /// <summary>
    /// SingleEvent の概要の説明です。
    /// </summary>
    public class SingleEvent
    {
        private AutoResetEvent m_Event;     // SingleEventクラス用
        private int m_RetVal;               // Wait解除条件用
        private object m_Result;            // 結果参照用
        private const int InitValue = -1;
        // Codes CmdHistory posts; Timeout is the code Wait returns when it times out.
        public enum EventReturn
        {
            Finish = (int)RemoteIntf.eRET.NORMAL,
            Cancel = (int)RemoteIntf.eRET.ABORTED,
            Timeout = (int)RemoteIntf.eRET.TIMEOUT
        }

        /// <summary>
        /// コンストラクター
        /// </summary>
        public SingleEvent()
        {
            m_Event = new AutoResetEvent(false);
            m_RetVal = SingleEvent.InitValue;
        }
        /// <summary>
        /// Ending符号取得
        /// </summary>
        public int Wait(int timeout)
        {
            int val = (int)RemoteIntf.eRET.ERR_ABNORMAL;
            // WaitOne consumes the auto-reset signal; a timeout of -1 waits forever.
            bool sta = m_Event.WaitOne(timeout, false);
            lock(this){
                if( sta ){
                    val = this.RetVal;
                } else {
                    val = (int)RemoteIntf.eRET.TIMEOUT;                    
                }
            }
            return val;
        }
        /// <summary>
        /// Ending符号取得
        /// </summary>
        public int Wait(int timeout, ref object result)
        {
            int val = (int)RemoteIntf.eRET.ERR_ABNORMAL;
            bool sta = m_Event.WaitOne(timeout, false);
            lock(this){    // lockするだけ
                if( sta ){
                    val = this.RetVal;
                    // The result is handed out only with a NORMAL code. Neither Reset nor reading
                    // clears m_Result, so it keeps the last result posted by SetResult.
                    if( val == (int)RemoteIntf.eRET.NORMAL ) result = m_Result;
                } else {
                    val = (int)RemoteIntf.eRET.TIMEOUT;
                }
            }
            return val;
        }
        /// <summary>
        /// Ending符号取得
        /// </summary>
        public int Wait(int timeout, ref string result)
        {
            int val = (int)RemoteIntf.eRET.ERR_ABNORMAL;
            bool sta = m_Event.WaitOne(timeout, false);
            lock(this){    // lockするだけ
                if( sta ){
                    val = this.RetVal;
                    // The cast throws InvalidCastException if the stored result is not a string;
                    // null casts without error.
                    if( val == (int)RemoteIntf.eRET.NORMAL ) result = (string) m_Result;
                } else {
                    val = (int)RemoteIntf.eRET.TIMEOUT;
                }
            }
            return val;
        }
        // リセット関数
        public void Reset()
        {
            lock(this){
                m_Event.Reset();
                // Dropping the pending code lets the next RetVal set or SetResult post again; a
                // code posted before Reset is lost.
                m_RetVal = -1;
            }
        }
        /// <summary>
        /// RetValのプロパティ
        /// </summary>
        public int RetVal
        {
            // 取得　イベントハンドラから取得
            get
            {
                lock(this){    // lockするだけ
                    int val = m_RetVal;
                    // Reading consumes the code, so a second read returns -1; Wait relies on this
                    // to leave the slot open for the next post.
                    m_RetVal = SingleEvent.InitValue;
                    return val;
                }
            }
            // 書き込み クラス内とイベントハンドラから書く
            set{
                lock(this){
                    // A second post before the first is read is dropped. For example, setting 0
                    // and then ABORTED leaves 0 for Wait.
                    if( m_RetVal == SingleEvent.InitValue ){
                        m_RetVal = value;
                        m_Event.Set();
                    }
                }
            }
        }
        public void SetResult( int retval, object result )
        {
            lock(this){
                if( m_RetVal == SingleEvent.InitValue ){
                    m_RetVal = retval;
                    if( retval == (int)RemoteIntf.eRET.NORMAL ) m_Result = result;
                    m_Event.Set();
                }
            }
        }
        public void Close()
        {
            m_Event.Close();
        }
	}
}
