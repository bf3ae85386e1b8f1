/*
 * A bounded command queue, holding at most 50 entries, passes commands from producer threads
 * calling the five-argument Enqueue to a consumer calling Dequeue. A Win32 semaphore counts free
 * slots. Enqueue takes one before adding, and the slot comes back when the entry is dequeued, when
 * Clear or StopQue drops it, or at once if the queue is not accepting. A SingleEvent wakes the
 * consumer when the queue goes from empty to one entry, or when StopQue posts ABORTED. Accepting
 * starts off false, so AcceptQue(true) must run before any entry is kept, and StopQue ends Dequeue
 * for good.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
namespace AppMgrInterface
{
    /// <summary>
    /// CmdQueue の概要の説明です。
    /// </summary>
    public class CmdQueue:Queue
    {
        public enum eSTAT{             // コマンドステータスCode
           NORMAL          = 0,        // ノーマルステータス
           ERROR           = 1         // エラーステータス
        };
        /// <summary>
        /// Entries are boxed when stored in the base Queue, and DequeData unboxes them to read the
        /// fields set at construction.
        /// </summary>
        public struct CmdQueueEntry    // コマンドキューエントリ
        {
            public int stat;           // コマンドステータス
            public int funcid;         // ファンクション(addr)ｉｄ
            public int cmdqry;         // コマンド実行とクエリの区別
            public string cmd;         // コマンドストリング
            public ArrayList param;     // コマンドパラメータ
            /// <summary>
            /// コンストラクター
            /// </summary>
            public CmdQueueEntry(int stat ,int funcid, int cmdqry, string cmd, ArrayList param)
            {
                this.stat = stat;
                this.funcid = funcid;
                this.cmdqry = cmdqry;
                this.cmd = cmd;
                this.param = null;
                // The list is copied so later changes to the caller's list do not reach the queued
                // entry. The copy is shallow, so the elements themselves are shared, and a null
                // list stays null.
                if( param != null ) this.param = new ArrayList(param);
            }
        };
        public enum eCMDQRY{           // 入力区別
           COMMAND  = 0,               // コマンド実行
           QUERY    = 1                // クエリ
        };

        /// <summary>
        /// Used as the initial capacity of the base Queue and as the semaphore's initial and
        /// maximum count, so it is the number of entries that can wait before Enqueue blocks.
        /// </summary>
        private const int m_QueSize = 50;   // Queサイズ

        private bool m_bRunning;            // 走行フラグ
        private bool m_bAccept;             // Queue受付中フラグ
        /// <summary>
        /// Signaled by Enqueue with code 0 and by StopQue with ABORTED; Dequeue blocks on it while
        /// the queue is empty.
        /// </summary>
        private SingleEvent m_Event;        // キュー保護用
        /// <summary>
        /// Set by Clear and consumed by Dequeue, which then returns true with cmd null so the
        /// consumer can tell a clear from a stop.
        /// </summary>
        private bool m_bClear;              // Queueがクリアされた
        private IntPtr m_hSemaphore;        // QUE数制限用セマフォ

        /// <summary>
        /// Win32 INFINITE, so the slot wait in Enqueue never times out.
        /// </summary>
        private const uint INFINITE = 0xffffffff;               // ミリ秒 off

        private UserRemoteInterface m_UserRemoteInterface;      // UserRemoteInterface

        [DllImport("kernel32", SetLastError=true, ExactSpelling=true)]
            private static extern uint WaitForSingleObject(IntPtr handle, uint milliseconds);
        [DllImport("kernel32", SetLastError=true, ExactSpelling=true)]
            private static extern IntPtr CreateSemaphoreA(IntPtr lpsa, int lInitialCount, int lMaximumCount, IntPtr lpName);
        [DllImport("kernel32", SetLastError=true, ExactSpelling=true)]
            private static extern bool ReleaseSemaphore(IntPtr handle, int lReleaseCount, ref int lpPreviousCount);
        [DllImport("kernel32", SetLastError=true, ExactSpelling=true)]
            private static extern bool CloseHandle(IntPtr handles);

/*--------------------------------------------------------------------*/
        // コンストラクター
        public CmdQueue(UserRemoteInterface intf) : base(m_QueSize)
        {
            m_UserRemoteInterface = intf;       // UserRemoteInterface

            m_bRunning = true;                 // 走行フラグ
            m_bAccept  = false;                // Queue受付中フラグ
            m_Event  = new SingleEvent();      // キュー保護用
            m_bClear = false;                  // Queueがクリアされた
            // セマフォ作成（初期値をque最大数にする）
            m_hSemaphore = CreateSemaphoreA( IntPtr.Zero, m_QueSize, m_QueSize, IntPtr.Zero );
        }

/*--------------------------------------------------------------------*/
        // Queue Dispose
        public void Dispose()
        {
            if( m_hSemaphore != IntPtr.Zero ) CloseHandle(m_hSemaphore);
        }

/*--------------------------------------------------------------------*/
        // Queue 書き込み
        public void Enqueue( int stat, int funcid, int cmdqry, string cmd, ArrayList param )
        {
            // セマフォがスロットを獲得、保持されている場合はWAIT_OBJECT_0、空きがなければ切り替わるまで待ち
            WaitForSingleObject( m_hSemaphore, INFINITE );

            // The slot is taken before the lock so that a full queue blocks only this producer;
            // Dequeue must get the lock to release a slot.
            lock(this)
            {
                if( this.Accept == true ){
                    // *CLS、*RSTが一つだけの場合はｱｲﾄﾞﾙ状態ならExecute()に通知する
                    if( cmd == "*CLS" || cmd == "*RST" ){
                        if( param == null ||  param.Count == 0 ){
                            // Checked before the entry is added, so NotifyCls fires only when the
                            // parameterless *CLS or *RST will be the sole entry. For example,
                            // "*CLS" into an empty queue notifies, while "*CLS" behind another
                            // command does not.
                            if( this.Count == 0 ) m_UserRemoteInterface.NotifyCls();
                        }
                    }
                    // queue登録
                    CmdQueueEntry ent = new CmdQueueEntry( stat, funcid, cmdqry, cmd, param );
                    // Resolves to the base Queue.Enqueue(object), since a CmdQueueEntry matches no
                    // other overload.
                    this.Enqueue( ent );

                    // 最初の要素の場合はイベント通知
                    if( Count == 1 ) m_Event.RetVal = 0;
                }
                else{
                    // Queueの開鎖状態がOFFの場合はセマフォを解放しておく
                    int lpPreviousCount = 0;
                    // A rejected command hands its slot back, so the capacity stays at 50.
                    ReleaseSemaphore( m_hSemaphore, 1, ref lpPreviousCount );       // セマフォスロットを解放する
                }
            }
        }

/*--------------------------------------------------------------------*/
        // Queue 読み込み
        public bool Dequeue( ref int stat, ref int funcid, ref int cmdqry, ref string cmd, ref ArrayList param )
        {
            // Serves first as the out count for ReleaseSemaphore and then as the code returned by
            // m_Event.Wait.
            int RetVal = 0;

            // データ存在確認 or クリア
            lock(this)
            {
                // Once StopQue has cleared the running flag, Dequeue returns false without
                // waiting.
                if( this.Running == false ) return(false);   // 終了指示

                if( Count > 0 ){
                    DequeData( ref stat, ref funcid, ref cmdqry, ref cmd, ref param );
                    ReleaseSemaphore( m_hSemaphore, 1, ref RetVal );       // セマフォスロットを解放する
                    // Resetting after each fast-path take is harmless, because later calls still
                    // see Count above zero and take this path without waiting.
                    m_Event.Reset();
                    return true;        // データ取得成功
                }
            }

            // データ取得処理
            RetVal = m_Event.Wait(-1);

            // The wait runs outside the lock so Enqueue and StopQue can proceed. A signal given
            // between the two locks is not lost, since the event and its code stay set until Wait
            // consumes them. Wait yields 0 after Enqueue and ABORTED after StopQue.
            lock(this)
            {
                // A code other than 0 or an empty queue falls through. For example, after StopQue,
                // Count is 0, so the call returns false unless a clear is pending.
                if( RetVal == 0 && Count > 0 ){
                    DequeData( ref stat, ref funcid, ref cmdqry, ref cmd, ref param );
                    ReleaseSemaphore( m_hSemaphore, 1, ref RetVal );       // セマフォスロットを解放する
                    m_Event.Reset();
                    return true;            // データ取得成功
                }
                else if( m_bClear == true ){
                    // True with cmd null reports a clear; the other out values are left unchanged.
                    cmd = null;
                    m_bClear = false;
                    return true;            // データ取得成功
                }
            }
            return false;
        }
/*--------------------------------------------------------------------*/
        // Dequeueべた打ちくくり出し
        private void DequeData( ref int stat, ref int funcid, ref int cmdqry, ref string cmd, ref ArrayList param )
        {
            // Called only under the lock after Count was seen above zero; the cast expects entries
            // added through the five-argument Enqueue.
            CmdQueueEntry ent = (CmdQueueEntry)this.Dequeue();
            stat   = ent.stat;                  // コマンドpend
            funcid = ent.funcid;                // コマンドペンドしたクエリidをｾｯﾄ
            cmdqry = ent.cmdqry;                // コマンド実行とクエリの区別
            cmd    = ent.cmd;                   // コマンドストリング
            param  = ent.param;                 // コマンドパラメータ
        }


/*--------------------------------------------------------------------*/
        // que内容の全クリア
        public override void Clear ()
        {
            int lpPreviousCount = 0;

            lock(this){
                // The count is taken before clearing so the same number of slots is released. For
                // example, 3 queued entries give back 3 slots, and producers blocked in Enqueue
                // can go on.
                int cnt = Count;                // que内容数
                m_bClear = true;                // queがクリアされた
                base.Clear ();		            // que内容をクリア
                // This also drops any pending code and posts none. A consumer already waiting
                // stays blocked and sees m_bClear only on its next wake.
                m_Event.Reset();                // キュー保護用

                // Dequeueで使用済みのセマフォスロットを解放する
                if( cnt > 0 ) ReleaseSemaphore( m_hSemaphore, cnt, ref lpPreviousCount );
            }
        }

/*--------------------------------------------------------------------*/
        // Queueの開鎖状態切り替え
        public void AcceptQue( bool bFlag )
        {
            lock(this)
            {
                m_bAccept = bFlag;
                // lock(this) is re-entrant, so Clear can run while the lock is held; closing the
                // queue drops everything queued and sets m_bClear.
                if( bFlag == false ) Clear();
            }
        }

/*--------------------------------------------------------------------*/
        // Queueの最初の要素が *CLS or *RST だけの場合は、trueを返す
        public bool IsPeekClear( )
        {
            bool bRet = false;

            lock(this)
            {
                // つまっているとき
                if( Count > 0 ){
                    // Peek leaves the entry in place; the test is the same one Enqueue uses to
                    // trigger NotifyCls.
                    CmdQueueEntry ent = (CmdQueueEntry) this.Peek();
                    if( ent.cmd == "*CLS" || ent.cmd == "*RST" ){
                        if( ent.param == null ||  ent.param.Count == 0 ){
                            bRet = true;
                        }
                    }
                }
            }

            return bRet;
        }

/*--------------------------------------------------------------------*/
/*--------------------------------------------------------------------*/
// レジスタ開示処理
/*--------------------------------------------------------------------*/
/*--------------------------------------------------------------------*/
        private bool Running {                      // 走行フラグ
            // These locks nest inside callers' locks on the same object, which Monitor allows.
            get { lock(this) { return m_bRunning; } }
            set { lock(this) { m_bRunning = value; } }
        }
        private bool Accept {                       // Queue受付中
            get { lock(this) { return m_bAccept; } }
            set { lock(this) { m_bAccept = value; } }
        }

/*--------------------------------------------------------------------*/
        // Queue Running停止
        public void StopQue()
        {
            int lpPreviousCount = 0;
            lock(this)
            {
                Running = false;                     // Running停止
                // Cleared so that later Enqueue calls hand their slot back instead of queuing.
                m_bAccept = false;
                int cnt = Count;                    // que内容数
                // base.Clear is used instead of Clear, so m_bClear stays unset and m_Event is not
                // reset before ABORTED is posted.
                base.Clear ();		                // que内容をクリア
                // Wakes a waiting Dequeue, which finds an empty queue and returns false; the
                // setter posts only if no code is already pending.
                m_Event.RetVal = (int)RemoteIntf.eRET.ABORTED;
                if( cnt > 0 ) ReleaseSemaphore( m_hSemaphore, cnt, ref lpPreviousCount );
            }
        }
    }
}
