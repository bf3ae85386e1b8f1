/*
 * Hosts an application's parameter document: it builds a fixed set of common parameters plus those
 * of derived classes and registered parameter managers, then runs a background thread that drains
 * a message queue and dispatches each DocMsg. SendMessageToDocument enqueues messages and, for
 * synchronous ones, blocks on one of two acknowledgement queues that MainThread fills once
 * MessageHandler returns. Parameter changes come back through OnParamChange and either go to the
 * view at once or are held in a keyed list while stocking is on or the display is off, then
 * flushed as one SYSTEM message. OnNotifyAppMgr instead handles system, control and setup messages
 * on the caller's own thread. Preset and recall share one order: document hook, manager hooks,
 * per-parameter work, after-delegates, a full copy to the view, then the closing hooks.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Windows.Forms;
using System.Threading;
using System.Text;
using System.IO;

namespace AppMainPlatform
{
    /// <summary>
    /// E2xxx Update Document.
    /// </summary>
    public class BaseDocument : BaseSAObj
    {
        #region フィールド
        /// <summary>
        /// Holds the parameter managers; every loop in this class casts entries to BaseParamMgr,
        /// and the insertion order is the order in which messages and hooks reach them.
        /// </summary>
        private ArrayList m_ParamMgrArray = new ArrayList(0);
        /// <summary>
        /// Incoming DocMsg objects; the queue instance itself is the lock shared by senders and
        /// MainThread, and m_Event is set after each enqueue to wake the thread.
        /// </summary>
        private Queue m_Queue = new Queue();
        /// <summary>
        /// Results for synchronous messages whose Sender is SenderName.Doc, paired with m_EventAck;
        /// it is cleared before each such send so only the reply to that message is read.
        /// </summary>
        private Queue m_AckQueue = new Queue();
        /// <summary>
        /// Results for synchronous messages from any other sender, Remote included, paired with
        /// m_EventDocAck; unlike m_AckQueue it is not cleared before a send.
        /// </summary>
        private Queue m_DocAckQueue = new Queue();
        /// <summary>
        /// Auto-reset, so one WaitOne in MainThread consumes one Set; the loop only waits when the
        /// queue is empty, so several enqueues behind a single signal are still all drained.
        /// </summary>
        private AutoResetEvent m_Event = new AutoResetEvent(false);
        private AutoResetEvent m_EventAck = new AutoResetEvent(false);
        private AutoResetEvent m_EventDocAck = new AutoResetEvent(false);
        private System.Threading.Thread m_Thread;
        /// <summary>
        /// Last DocMsgType handled by OnSetup, exposed as MsgSource; holds SETUP_CHG_PARAM until
        /// the first setup arrives.
        /// </summary>
        private DocMsgType m_ParameterSetting = DocMsgType.SETUP_CHG_PARAM;
        /// <summary>
        /// While true, OnParamChange stores view updates in m_StockMsgList instead of sending them;
        /// the IsStockParamMsg setter flushes them when it turns false.
        /// </summary>
        private bool m_IsStockParamMsg;
        /// <summary>
        /// Held view updates keyed by message type, ID and target property (plus array property),
        /// so a later change to the same key replaces the earlier one and only the latest value is
        /// flushed.
        /// </summary>
        private SortedList m_StockMsgList = new SortedList();
        /// <summary>
        /// One-shot switch: when false, MessageHandler skips the error popup for the current
        /// message and then sets it back to true.
        /// </summary>
        private bool m_bMessageHandlerPopLastError = true;
        /// <summary>
        /// True between a successful copy-screen start (control ID 4) and the matching end (ID 5);
        /// a second start while true answers BUSY.
        /// </summary>
        private bool m_bDoCopyScreen = false;
        /// <summary>
        /// Read by OnNotifyAppMgr: when a last-parameter load fails and this is true, a preset runs
        /// in its place.
        /// </summary>
        private bool m_bDoPresetOnLoadLastParameterFailed = false;
        /// <summary>
        /// When false, a failed LoadParameter skips CallAfterDelegate, the full view copy and every
        /// AfterRecall hook.
        /// </summary>
        private bool m_bDoAfterProcessOnLoadParameterFailed = true;
        /// <summary>
        /// Same role as the previous flag, but for a failed LoadLastParameter.
        /// </summary>
        private bool m_bDoAfterProcessOnLoadLastParameterFailed = true;
        /// <summary>
        /// Taken by OnParamChange around each write to m_StockMsgList.
        /// </summary>
        private object m_lockObject = new object();

        // バックグラウンド動作中に終了処理が走ると
        // WaitOne() がブロックを解除しなくなって BaseD を落とせなくなるため
        // 終了処理とバックグラウンド処理の間の同期をとるためのフラグ
        // BaseD の終了．
        private bool m_bTerminated = false;

        #endregion フィールド

        #region プロパティ
        /// <summary>パラメータマネージャのリスト</summary>
        public ArrayList ParamMgrArray
        {
            get { return m_ParamMgrArray; }
        }

        /// <summary>パラメータマネージャを追加する</summary>
        /// <param name="mgr">パラメータマネージャ</param>
        public void AddParamMgr(BaseParamMgr mgr)
        {
            // Managers are served in the order added; one added after SetPlatform has missed
            // CreateParams, SetCommonParameter and Initialize, which SetPlatform runs only once
            // over the list it sees.
            m_ParamMgrArray.Add(mgr);
        }

        /// <summary>MsgQueue の Monitor</summary>
        public DocMsgType MsgSource
        {
            get { return m_ParameterSetting; }
            set { m_ParameterSetting = value; }
        }

        /// <summary>メッセージキュー</summary>
        public Queue MsgQueue
        {
            // Anyone enqueueing directly must lock this same object and then set MsgQueueEvent, as
            // SendMessageToDocument does, or MainThread may stay blocked on an empty-queue wait.
            get{return m_Queue;}
            set{m_Queue = value;}
        }
        /// <summary>同期イベント</summary>
        public AutoResetEvent MsgQueueEvent
        {
            get{return m_Event;}
            set{m_Event = value;}
        }

        /// <summary>起動時パラメータ準備中</summary>
        public bool IsStockParamMsg
        {
            get { return m_IsStockParamMsg; }
            set
            {
                // Turning stocking off flushes the held updates at once through
                // OnChangeStockStatus; turning it on only starts holding and sends nothing.
                m_IsStockParamMsg = value;
                if (m_IsStockParamMsg == false)
                {
                    OnChangeStockStatus();
                }
            }
        }

        /// <summary>RemoteControlled 処理中に Dialog が開かないように</summary>
        public bool MessageHandlerPopLastError
        {
            get { return m_bMessageHandlerPopLastError; }
            set { m_bMessageHandlerPopLastError = value; }
        }

        /// <summary>Recall失敗時にプリセットを実行するか</summary>
        public bool DoPresetOnLoadLastParameterFailed
        {
            get { return m_bDoPresetOnLoadLastParameterFailed; }
            set { m_bDoPresetOnLoadLastParameterFailed = value; }
        }

        /// <summary>REcall失敗時に ParamProcess を実行するか直接reload実行かの区別</summary>
        public bool DoAfterProcessOnLoadParameterFailed
        {
            get { return m_bDoAfterProcessOnLoadParameterFailed; }
            set { m_bDoAfterProcessOnLoadParameterFailed = value; }
        }

        /// <summary>REcall失敗時に ParamProcess を実行するか直接reload実行かの区別</summary>
        public bool DoAfterProcessOnLoadLastParameterFailed
        {
            get { return m_bDoAfterProcessOnLoadLastParameterFailed; }
            set { m_bDoAfterProcessOnLoadLastParameterFailed = value; }
        }

        #endregion プロパティ

        #region メソッド
        /// <summary>
        /// 本プロパティのメソッド
        /// </summary>
        public BaseDocument()
            : base()
        {
        }

        // プラットフォーム有効化メッセージ
        /// <summary>
        /// ドキュメントクラスにPlatformをセットする。
        /// </summary>
        /// <param name="platform">プラットフォームベース</param>
        /// <returns>操作の成功/失敗</returns>
        public virtual bool SetPlatform(Platform platform)
        {
            // The order below matters: the platform is needed to build parameters, every parameter
            // must exist before managers get the array, and the worker thread starts last. The
            // result is always true; problems surface as exceptions.
            bool ret = true;

            // Set first because InitializeCommonParameter, SetPlatformCommonParameter and
            // InitializeAppSyncControl all read SaPlatform.
            SaPlatform = platform;

            // パラメータ配列を作成する
            SetParamArray(new ParamBaseDoc[ParamNum]);

            // 共通パラメータ初期化
            InitializeCommonParameter();

            // ドキュメント独自のパラメータ初期化
            this.InitializeParameter();

            // アプリケーション同期管理
            this.InitializeAppSyncControl();

            // 各パラメータマネージャに配列を渡す
            for (int ii = 0; ii < this.ParamMgrArray.Count; ++ii)
            {
                ((BaseParamMgr)this.ParamMgrArray[ii]).CreateParams(this.GetParamArray());
            }

            // ドキュメント流動配列へのコピー
            ParamBase[] paramarray = this.GetParamArray();

            // Runs after every manager's CreateParams, so all slots the managers filled exist when
            // ranges, defaults and notification hooks are applied.
            SetCommonParameter(paramarray);

            new ErrorControlCommon(this.SaPlatform);

            // The derived Initialize runs once parameters have their ranges, and before each
            // manager's Initialize.
            this.Initialize();

            for (int ii = 0; ii < this.ParamMgrArray.Count; ++ii)
            {
                ((BaseParamMgr)this.ParamMgrArray[ii]).Initialize();
            }

            // ドキュメントへ通知するためのデリゲート作成
            ParamBaseDoc.DocumentParamIF d = new ParamBaseDoc.DocumentParamIF(this.OnParamChange);

            // Every non-null parameter gets OnParamChange as its document callback, so any later
            // value change reaches the view path in OnParamChange; null slots are skipped.
            long LoopCount;

            // 各パラメータにドキュメントへのパラメータ通知メソッドを伝える
            if (this.GetParamArray() != null)
            {
                for (LoopCount = 0; LoopCount < this.GetParamArray().Length; LoopCount++)
                {
                    if (this.GetParamArray()[LoopCount] != null)
                    {
                        this.GetParamArray()[LoopCount].AddToDocument(d);
                    }
                }
            }
            
            // Started last, so messages enqueued earlier simply wait in m_Queue; IsBackground lets
            // the process end without joining this thread.
            m_Thread = new Thread(new ThreadStart(this.MainThread));
            m_Thread.Priority = ThreadPriority.Normal;
            m_Thread.IsBackground = true;
            m_Thread.Name = "DocumentThread";
            m_Thread.Start();
            
            return ret;
        }

        /// <summary>
        /// 関連するパラメータマネージャに、パラメータ配列をセットする。
        /// </summary>
        /// <param name="array">パラメータ配列</param>
        public void SetCommonParameter(ParamBase[] array)
        {
            // Set Platform Common Parameter
            SetPlatformCommonParameter(array);

            // Set Common Parameter
            for (int ii = 0; ii < this.ParamMgrArray.Count; ++ii)
            {
                ((BaseParamMgr)this.ParamMgrArray[ii]).SetCommonParameter(array);
            }
        }

        /// <summary>
        /// Creates the twelve platform-wide parameter objects in slots 0 to 11 of SaParamArray, so
        /// that array must hold at least 12 entries. Only the objects are made here; titles, ranges
        /// and hooks come later in SetPlatformCommonParameter.
        /// </summary>
        private void InitializeCommonParameter()
        {
            new CommonParamMgr(this, SaPlatform, 10);

            SaParamArray[5] = new DocParamList(5, "Device",
                false, false, IniLevel.PRESET);
            SaParamArray[6] = new DocParamString(6, "File Name",
                false, false, IniLevel.PRESET);

            SaParamArray[7] = new DocParamString(7, "CopyScreen",
                true, true, IniLevel.PRESET);

            // Title
            SaParamArray[0] = new DocParamString(0, "Title Entry",
                true, true, IniLevel.FACTORY_DEFAULT);
            SaParamArray[1] = new DocParamList(1, "Title",
                true, true, IniLevel.FACTORY_DEFAULT);

            // Warm Up Time
            SaParamArray[2] = new DocParamString(2, "WarmUp Caption",
                false, false, IniLevel.PRESET);
            SaParamArray[3] = new DocParamList(3, "WarmUp Status",
                false, false, IniLevel.PRESET);
            SaParamArray[4] = new DocParamString(4, "WarmUp String",
                false, false, IniLevel.PRESET);

            // Common Parameters
            SaParamArray[8] = new DocParamList(8, "Correction",
                false, false, IniLevel.FACTORY_DEFAULT);

            SaParamArray[9] = new DocParamList(9, "Reference Signal",
                true, true, IniLevel.PRESET);

            SaParamArray[10] = new DocParamNum(10, "Manual",
                false, true, IniLevel.FACTORY_DEFAULT);

            // Slot 11 has an empty name; Qery reads it and resets it to 0, and OnRemote turns a
            // remote setup of it into a control message.
            SaParamArray[11] = new DocParamNum(11, "",
                false, false, IniLevel.PRESET);

            ((DocParamNum)SaParamArray[10]).UpDownStep = 10;
        }

        /// <summary>
        /// Gives each common slot its title, range, starting value and labels, then attaches the
        /// notifications. Indexes must match InitializeCommonParameter: slots 1, 3, 5, 8 and 9 are
        /// lists, 0, 2, 4, 6 and 7 are strings, 10 and 11 are numbers.
        /// </summary>
        private void SetPlatformCommonParameter(ParamBase[] array)
        {
            // Device
            string[] DeviceArray = FileControl.DriveNameAll;
            // Bounds are 0 and DeviceArray.Length - 1, so three drive names give indices 0 to 2;
            // an empty drive list gives an upper bound of -1.
            array[5].ParameterSetList("Device", true,
                FileControl.DefaultDriveIndex, 0, DeviceArray.Length - 1, DeviceArray);

            // FileName
            array[6].ParameterSetString("File Name", true,
                "File Name", 1, 32, "");

            // CopyScreen
            array[7].ParameterSetString("Copy Screen", true,
                "", 1, 32, "");

            // Title Entry
            array[0].ParameterSetString("Title", true,
                SaPlatform.AppInfo.FullName, 1, 32, "");

            // Title Switch
            string[] TitleSwichArray = { "On", "Off" };
            // Two-item lists use bounds 0 and 1, and index 0 is the first label, so on this switch
            // 0 means On; Correction below reuses the same On/Off labels.
            array[1].ParameterSetList("Title", true,
                0, 0, 1, TitleSwichArray);

            // WarmUp Time Entry
            array[2].ParameterSetString("WarmUp", true,
                "Erase\nWarm Up Message", 0, 30000, "");

            // WarmUp Time Switch
            string[] WarmUpSwichArray = { "Show", "Hide" };
            array[3].ParameterSetList("WarmUp", true,
                (long)WarmUpStatusType.Hide, 0, 1, WarmUpSwichArray);

            // WarmUp Time String
            array[4].ParameterSetString("WarmUp", true,
                "WarmUp", 0, 30000, "");

            // Correction
            array[8].ParameterSetList("Correction", true,
                1, 0, 1, TitleSwichArray);

            // External Reference
            string[] ExtRefSwichArray = { "Int", "Auto" };
            // Reference Signal offers Int and Auto as indices 0 and 1.
            array[9].ParameterSetList("Reference Signal", true,
                1, 0, 1, ExtRefSwichArray);

            // Manual
            array[10].ParameterSetNumVal("Manual", true,
                0, -128, 127, 1, "MHz");

            // result
            array[11].ParameterSetNumVal("Result", 
                                                                  true,
                                                                  0,
                                                                  0, 1, 1, "");

            // CheckStringVal can veto a new title entry before it is stored; the after hooks are
            // virtual and empty in this class, for derived documents to fill.
            array[0].AddBeforeNotification(CheckStringVal);
            array[0].AddAfterNotification(OnChangeTitleEntry);
            array[1].AddAfterNotification(OnChangeTitleSwitch);
            array[8].AddAfterNotification(OnChangeCorrection);
            array[9].AddAfterNotification(OnChangeExtRef);
        }

        /// <summary>
        /// Function for thread operation
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public virtual ReturnStatus SendMessageToDocument(DocMsg msg)
        {
            // For a synchronous message from SenderName.Doc the ack queue is emptied and its event
            // reset before the message is queued, so a stale result from an earlier timed-out
            // exchange is not taken as this reply.
            ReturnStatus ret = ReturnStatus.SUCCESS;

            if (msg.Sync == true && msg.Sender == SenderName.Doc)
            {
                lock (m_AckQueue)
                {
                    m_AckQueue.Clear();
                    m_EventAck.Reset();
                }
            }

            // Enqueue and Set happen under the queue lock, which MainThread also takes to dequeue.
            lock (m_Queue)
            {
                Object obj = msg;
                m_Queue.Enqueue(obj);
                m_Event.Set();
            }

            // Synchronous senders block until MainThread posts the handler result or msg.TimeOut
            // milliseconds pass; asynchronous ones get SUCCESS at once, whatever the handler later
            // returns.
            if (msg.Sync == true)
            {
                if (msg.Sender == SenderName.Doc)
                {
                    ret = WaitingAck(msg.TimeOut);
                }
                else
                {
                    // Remote and other non-Doc senders wait on the separate doc-ack channel.
                    ret = WaitingDocAck(msg.TimeOut);
                }
            }

            return ret;
        }

        /// <summary>
        /// Function for thread operation
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public ReturnStatus SendMessageToDocument(DocMsgKind Kind, DocMsgType type, long ID, long val, bool sync,
            SenderName sender)
        {
            // Builds a DocMsg from the parts and then takes the same clear, enqueue and wait steps
            // as the DocMsg overload; TimeOut keeps whatever value a new DocMsg has.
            ReturnStatus ret = ReturnStatus.SUCCESS;

            DocMsg msg = new DocMsg();

            msg.SaDocMsgKind = Kind;
            msg.Type = type;
            msg.ID = ID;
            // val is boxed as a long in Obj, so handlers that cast Obj to string, bool or
            // ArrayList fail on messages sent this way.
            msg.Obj = val;
            msg.Sync = sync;
            msg.Sender = sender;

            if (msg.Sync == true && msg.Sender == SenderName.Doc)
            {
                lock (m_AckQueue)
                {
                    m_AckQueue.Clear();
                    m_EventAck.Reset();
                }
            }

            lock (m_Queue)
            {
                Object obj = msg;
                m_Queue.Enqueue(obj);
                m_Event.Set();
            }

            if (msg.Sync == true)
            {
                if (msg.Sender == SenderName.Doc)
                {
                    ret = WaitingAck(msg.TimeOut);
                }
                else
                {
                    ret = WaitingDocAck(msg.TimeOut);
                }
            }
            return ret;
        }

        /// <summary>
        /// The document thread's loop: it sets the document culture once, waits only when the queue
        /// is empty, checks the termination flag, dequeues one message under the lock, runs
        /// MessageHandler and posts the result to the ack channel that matches the sender. Messages
        /// still queued when termination is seen stay unhandled.
        /// </summary>
        private void MainThread()
        {
            bool exec = false;
            object obj = null;

            // need to Document Language Info.
            SetDocumentCulture();

            for (; ; )
            {
                bool isEmpty = false;
                // Count is read without the lock only to decide whether to block; the emptiness
                // check that decides a dequeue is repeated inside the lock below.
                if (m_Queue.Count == 0)
                {
                    isEmpty = true;
                }
                if (isEmpty == true)
                {
                    m_Event.WaitOne();
                }

                // Checked after every wake, so the Set done for SYS_TERMINATE unblocks WaitOne and
                // the loop exits before dequeuing anything more.
                if (m_bTerminated == true)
                {
                    break;
                }

                lock (m_Queue)
                {
                    if (m_Queue.Count > 0)
                    {
                        obj = m_Queue.Dequeue();
                        exec = true;
                    }
                }

                if (exec == true)
                {
                    // Do process documents
                    ReturnStatus ret = this.MessageHandler((DocMsg)obj);

                    // Only synchronous messages get an ack: Doc senders through m_AckQueue, Remote
                    // senders through the doc-ack plus a VIEWSYNC to the view, any other sender
                    // through the doc-ack alone.
                    if (((DocMsg)obj).Sync == true)
                    {
                        if (((DocMsg)obj).Sender == SenderName.Doc)
                        {
                            SendAck(ret);
                        }
                        else
                        {
                            // SCPI-Platformからのクエリーだったら
                            if (((DocMsg)obj).Sender == SenderName.Remote)
                            {
                                SendRemoteAck(ret);
                            }
                            else
                            {
                                SendDocAck(ret);
                            }
                        }
                    }
                    // Reset so a pass whose locked dequeue found nothing does not handle the
                    // previous obj again.
                    exec = false;
                }
            }
        }

        /// <summary>
        /// ドキュメント独自のパラメータ初期化
        /// </summary>
        protected virtual void InitializeParameter()
        {
        }

        /// <summary>
        /// アプリケーション同期管理初期化
        /// </summary>
        protected virtual void InitializeAppSyncControl()
        {
            // ParsePreProcess and OnChangeWndStat later read SaPlatform.AppSyncCtrl, so it has to
            // be in place before remote commands or window changes arrive.
            SaPlatform.AppSyncCtrl = new AppSyncControl(SaPlatform);
        }

        /// <summary>
        /// 終了処理
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
        }

        #region パラメータ通知
        /// <summary>
        /// Turns a parameter change into a SETUP ViewMsg carrying the ID, the changed property and
        /// the value. While stocking is on or DisplayStatus is 0 the message is held in
        /// m_StockMsgList unless it is marked SendMsgAlways; otherwise it goes straight to the
        /// view.
        /// </summary>
        protected virtual void OnParamChange(long ID, TargetProperty target, object obj)
        {
            ViewMsg viewmsg = new ViewMsg();

            viewmsg.SaViewMsgType = ViewMsgType.SETUP;
            viewmsg.ID = ID;
            viewmsg.SetupTargetProperty = target;
            viewmsg.Obj = obj;

            if (m_IsStockParamMsg == true || SaPlatform.DisplayStatus == 0)
            {
                if (viewmsg.SendMsgAlways == false)
                {
                    // Enum values format as their names, so a TITLE change on ID 5 gives the key
                    // "SETUP,5,TITLE"; a later TITLE change on ID 5 overwrites that entry, while a
                    // change to another property of ID 5 gets its own.
                    string key = string.Format("{0},{1},{2}", viewmsg.SaViewMsgType, viewmsg.ID, viewmsg.SetupTargetProperty);
                    // Array updates also carry the UnitArray's ParamProperty, so different
                    // properties of the same array are held separately.
                    if (target == TargetProperty.ARRAY && obj is UnitArray)
                    {
                        key += string.Format(",{0}", ((UnitArray)obj).ParamProperty);
                    }

                    try
                    {
                        lock (m_lockObject)
                        {
                            // Indexer assignment adds or replaces, so a repeated key never raises
                            // a duplicate-key error here.
                            m_StockMsgList[key] = viewmsg;
                        }
                    }
                    catch(Exception e)
                    {
                        // A failure here only logs the list's size and the message; the update is
                        // then dropped rather than sent, since the return below is reached either
                        // way.
                        string errlog = string.Format("m_StockMsgList.Count:{0},m_StockMsgList.Capacity:{1}", m_StockMsgList.Count, m_StockMsgList.Capacity);
                        LogWrapperPlatform.Instance().EventLogPlatform(
                            LogWrapperPlatform.EventType.Dialog, 
                            this.ToString(), 
                            "OnParamChange -> key:" + key + "errlog:" + errlog + e.Message);
                    }
                    return;
                }
            }

            SaPlatform.SendToView(viewmsg);
        }

        /// <summary>
        /// Flushes held updates as one SYSTEM message with ID 1 whose Obj is a copy of the list;
        /// nothing happens while stocking is on, while DisplayStatus is not 1, or when the list is
        /// empty.
        /// </summary>
        protected void OnChangeStockStatus()
        {
            if (m_IsStockParamMsg == true || SaPlatform.DisplayStatus != 1) return;
            if (m_StockMsgList.Count == 0) return;

            ViewMsg viewmsg = new ViewMsg();

            viewmsg.SaViewMsgType = ViewMsgType.SYSTEM;
            viewmsg.ID = 1;

            // The copy goes to the view and the original is cleared, so changes arriving after
            // this point start a fresh list and do not alter what the view receives.
            SortedList list = new SortedList(m_StockMsgList);
            viewmsg.Obj = list;

            m_StockMsgList.Clear();

            SaPlatform.SendToView(viewmsg);
        }
        #endregion 

        /// <summary>
        /// メッセージハンドラ
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public ReturnStatus OnNotifyAppMgr(DocMsg msg)
        {
            // Handles a message on the caller's thread, without the queue or the parameter
            // managers. Any non-success result shows the last-error popup, except after a save or
            // after a failed recall with ID 0; an exception from any handler becomes FAILURE.
            ReturnStatus ret = ReturnStatus.SUCCESS;
            bool doPopLastError = true;
            try
            {
                switch (msg.SaDocMsgKind)
                {
                    case DocMsgKind.SYSTEM:
                        switch (msg.Type)
                        {
                            // Preset Event.
                            case DocMsgType.SYS_INIT:
                                SaPlatform.ClearLastMessage();
                                ret = this.Preset(msg);
                                break;
                            // BaseA Termination Event.
                            case DocMsgType.SYS_TERMINATE:
                                ret = AppTerminate(msg);
                                // The flag is set before the event is signalled, so the woken
                                // MainThread finds it set and leaves its loop; AppTerminate has
                                // already run by then.
                                m_bTerminated = true;
                                m_Event.Set();
                                break;
                            // Ready Token Event.
                            case DocMsgType.SYS_READY:
                                int nLoopback = 2;
                                // The value read at nLoopback is inverted into the Correction
                                // slot: a nonzero reading stores 0 and a zero reading stores 1.
                                long loopback = SaPlatform.DataLib.PropertyCommonParameter.Get_Common_Param(nLoopback);

                                loopback = (loopback != 0 ? 0 : 1);

                                GetParamArray()[8L].BaseValue = loopback;

                                ret = ReadyToken(msg);
                                break;
                            // Boot End Event.
                            case DocMsgType.SYS_BOOTEND:
                                ret = OnBootEnd(msg);
                                break;
                            // Abort Event.
                            case DocMsgType.SYS_ABORT:
                                ret = AbortToken(msg);
                                break;
                            // Change Remote Event.
                            case DocMsgType.SYS_REMOTE:
                                ret = ChangeRemote(msg);
                                break;
                            // Change Local Event.
                            case DocMsgType.SYS_LOCAL:
                                ret = ChangeLocal(msg);
                                break;
                            // Save Parameter.
                            case DocMsgType.SYS_SAVE_PARAM:
                                ret = SaveParameter(msg);
                                // A failed save never shows the popup from here; SaveParameter has
                                // already recorded its write-error message.
                                doPopLastError = false;
                                break;
                            // Load Parameter.
                            case DocMsgType.SYS_LOAD_PARAM:
                                ret = LoadParameter(msg);
                                if (ret != ReturnStatus.SUCCESS && msg.ID == 0)	// for file not found case
                                {
                                    doPopLastError = false;		// do not popup last error to recall file not found
                                }
                                break;
                            // Save Last Parameter.
                            case DocMsgType.SYS_SAVE_LAST_PARAM:
                                ret = SaveLastParameter(msg);
                                break;
                            // Load Last Parameter.
                            case DocMsgType.SYS_LOAD_LAST_PARAM:
                                // load last recall error
                                ret = LoadLastParameter(msg);

                                // Shutdown　と　Boot-up　を繰り返すとRecallエラーとなる。
                                if (ret == ReturnStatus.FAILURE && m_bDoPresetOnLoadLastParameterFailed)
                                {
                                    // With the preset flag on, the failed message is rewritten
                                    // into a SYS_INIT with ID 1 and Obj "BOOT_PRESET,CURRENT" and
                                    // handed to Preset; the base Preset ignores these fields,
                                    // overrides may read them.
                                    SaPlatform.ClearLastMessage();
                                    msg.Type = DocMsgType.SYS_INIT;
                                    msg.ID = 1;
                                    msg.Obj = "BOOT_PRESET,CURRENT";

                                    ret = this.Preset(msg);
                                }
                                break;
                            // Remote Command
                            case DocMsgType.SYS_EXT:
                                ret = RemoteCommond(msg);
                                break;
                            // Close SubWindow
                            case DocMsgType.SYS_SUBWNDCLOSE:
                                ret = OnCloseSubWnd(msg);
                                break;
                            // Change Window Status
                            case DocMsgType.SYS_WNDSTAT:
                                ret = ChangeWndStat(msg);
                                break;
                            // Change Maintenance Mode
                            case DocMsgType.SYS_MAINTE:
                                ret = ChangeMainte(msg);
                                break;
                            // System Change Status
                            case DocMsgType.SYS_SYSTEM_CHANGE:
                                ret = OnSystemChange(msg);
                                break;
                            case DocMsgType.SYS_UNLOAD_APP:
                                ret = OnUnloadApp(msg);
                                break;
                            case DocMsgType.SYS_ERR_MSG_MODE:
                                ret = ChangeErrMessageMode(msg);
                                break;
                            case DocMsgType.SYS_DISPLAY:
                                ret = ChangeDisplay(msg);
                                break;
                            case DocMsgType.SYS_OPTION_CHECK:
                                ret = OnCheckHardOption(msg);
                                break;
                            case DocMsgType.SYS_RMT_LANG_MODE:		// SCPI	リモート言語モードを変更するなら
                                ret = ChangeRemoteLanguageMode(msg);
                                break;
                            case DocMsgType.SYS_MEAS_RES_MODE:		// SCPI 測定結果モードを変更するなら
                                ret = ChangeMeasResultMode(msg);
                                break;
                            default:
                                ret = ReturnStatus.FAILURE;
                                break;
                        }
                        break;
                    case DocMsgKind.CONTROL:
                        switch (msg.Type)
                        {
                            case DocMsgType.CTRL_APP_CMD:
                                ret = OnNotifyControl(msg);
                                break;
                            case DocMsgType.CTRL_CANCEL_MEASUREMENT:
                                ret = OnCancelMeasurement(msg);
                                break;
                            default:
                                ret = ReturnStatus.FAILURE;
                                break;
                        }
                        break;
                    // Only the four listed setup types reach OnSetup; any other setup type leaves
                    // ret as SUCCESS.
                    case DocMsgKind.SETUP:
                        try
                        {
                            switch (msg.Type)
                            {
                                case DocMsgType.SETUP_START_STOP_RES:
                                case DocMsgType.SETUP_START_STOP_SIM:
                                case DocMsgType.SETUP_FREQ_RANGE_LIMIT:
                                case DocMsgType.SETUP_IO_CONFIG:
                                    ret = OnSetup(msg);
                                    break;
                            }
                        }
                        catch (Exception e)
                        {
                            SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog, this.ToString(), "(MessageHandler)" + e.Message);
                            ret = ReturnStatus.FAILURE;
                        }
                        break;
                    default:
                        ret = ReturnStatus.FAILURE;
                        break;
                }
            }
            catch (Exception e)
            {
                SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog, this.ToString(), "(OnNotifyAppMgr)" + e.Message);
                ret = ReturnStatus.FAILURE;
            }

            if (ret != ReturnStatus.SUCCESS)
            {
                if (doPopLastError == true)
                {
                    ViewMsg viewmsg = new ViewMsg();
                    viewmsg.SaViewMsgType = ViewMsgType.POP_LASTERROR;
                    SaPlatform.SendToView(viewmsg);
                }
            }

            return ret;
        }

        /// <summary>
        /// ドキュメント作成時に呼ばれる．
        /// </summary>
        protected virtual void Initialize()
        {
        }

        /// <summary>
        /// ドキュメントへのメッセージハンドラ
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        protected virtual ReturnStatus MessageHandler(DocMsg msg)
        {
            // Runs on the document thread for every queued message. Remote messages first pass
            // through OnRemote, which may rewrite them; then every parameter manager sees the
            // message in order, and the built-in handling runs only if all of them succeeded.
            ReturnStatus ret = ReturnStatus.SUCCESS;
            try
            {
                if (msg.Sender == SenderName.Remote)
                {
                    ret = this.OnRemote(ref msg);
                    if (ret == ReturnStatus.FAILURE)
                    {
                        ViewMsg viewmsg = new ViewMsg();
                        viewmsg.SaViewMsgType = ViewMsgType.POP_LASTERROR;
                        SaPlatform.SendToView(viewmsg);
                        return ret;
                    }
                }

                // 共有パラメータマネージャは、シーケンシャルにメッセージを送って行く
                for (int ii = 0; ii < this.ParamMgrArray.Count; ++ii)
                {
                    // Every manager still runs after one fails; the result kept is the last
                    // non-success, so managers returning FAILURE and then BUSY leave BUSY.
                    ReturnStatus tmp_ret = ((BaseParamMgr)this.ParamMgrArray[ii]).MessageHandler(msg);
                    if (tmp_ret != ReturnStatus.SUCCESS)
                    {
                        ret = tmp_ret;
                    }
                }

                if (ret == ReturnStatus.SUCCESS)
                {
                    switch (msg.SaDocMsgKind)
                    {
                        case DocMsgKind.SYSTEM:
                            switch (msg.Type)
                            {
                                // Preset Event.
                                case DocMsgType.SYS_INIT:
                                    SaPlatform.ClearLastMessage();
                                    ret = this.Preset(msg);
                                    break;
                                // CLS
                                case DocMsgType.SYS_CLS:
                                    ret = OnCls(msg);
                                    break;
                                case DocMsgType.SYS_WNDSTAT:
                                    ret = ChangeWndStat(msg);
                                    break;
                                // Activate Current Dialog.
                                case DocMsgType.SYS_ACT_CURRENT_DLG:
                                    ret = OnActivateCurrentDialog(msg);
                                    break;
                                // Activate Current Msg.
                                case DocMsgType.SYS_ACT_CURRENT_MSG:
                                    ret = OnActivateCurrentMsg(msg);
                                    break;
                                // Release Event.
                                case DocMsgType.SYS_RELEASE:
                                    ret = ReleaseToken(msg);
                                    break;
                                // Application Lock/Unlock.
                                case DocMsgType.SYS_APP_LOCK:
                                    ret = OnAppLock(msg);
                                    break;

                            }
                            break;
                        case DocMsgKind.CONTROL:
                            ret = Control(msg);
                            break;
                        case DocMsgKind.SETUP:
                            try
                            {
                                switch (msg.Type)
                                {
                                    case DocMsgType.SETUP_START_STOP_RES:
                                    case DocMsgType.SETUP_START_STOP_SIM:
                                    case DocMsgType.SETUP_FREQ_RANGE_LIMIT:
                                    case DocMsgType.SETUP_IO_CONFIG:
                                        ret = OnSetup(msg);
                                        break;
                                }
                            }
                            catch (Exception e)
                            {
                                SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog, this.ToString(), "(MessageHandler)" + e.Message);
                                ret = ReturnStatus.FAILURE;
                            }
                            break;
                        // Only QRY_APP_CMD queries are answered here; any other query type fails.
                        case DocMsgKind.QUERY:
                            if (msg.Type == DocMsgType.QRY_APP_CMD)
                            {
                                ret = Qery(msg);
                            }
                            else
                            {
                                ret = ReturnStatus.FAILURE;
                            }
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Other, null, e.Message);
                ret = ReturnStatus.FAILURE;
            }

            // The suppression set in m_bMessageHandlerPopLastError lasts for one message, because
            // the else branch restores it to true.
            if (m_bMessageHandlerPopLastError == true)
            {
                if (ret != ReturnStatus.SUCCESS)
                {
                    ViewMsg viewmsg = new ViewMsg();
                    viewmsg.SaViewMsgType = ViewMsgType.POP_LASTERROR;
                    SaPlatform.SendToView(viewmsg);
                }
            }
            else
            {
                // リセット
                m_bMessageHandlerPopLastError = true;
            }

            return ret;
        }

        /// <summary>
        /// Waits up to nAckTime milliseconds and then reads whatever is queued; a timeout only
        /// writes to the console, and if nothing arrived the result is FAILURE. An ack that lands
        /// after the timeout stays queued until the next Doc-sender synchronous send clears it.
        /// </summary>
        private ReturnStatus WaitingAck(int nAckTime)
        {
            ReturnStatus ret = ReturnStatus.FAILURE;

            if (m_EventAck.WaitOne(nAckTime, true) == false)
            {
                Console.WriteLine(">>> Ack Timeout");
            }

            lock (m_AckQueue)
            {
                if (m_AckQueue.Count > 0)
                {
                    ret = (ReturnStatus)m_AckQueue.Dequeue();
                }
            }

            return ret;
        }

        /// <summary>
        /// Same pattern as WaitingAck on the doc-ack channel, but silent on timeout; an empty queue
        /// gives FAILURE.
        /// </summary>
        private ReturnStatus WaitingDocAck(int nAckTime)
        {
            ReturnStatus ret = ReturnStatus.FAILURE;

            m_EventDocAck.WaitOne(nAckTime, true);

            lock (m_DocAckQueue)
            {
                if (m_DocAckQueue.Count > 0)
                {
                    ret = (ReturnStatus)m_DocAckQueue.Dequeue();
                }
            }

            return ret;
        }

        /// <summary>
        /// Enqueue and Set share the lock with the clearing step in SendMessageToDocument, so a
        /// clear cannot fall between them.
        /// </summary>
        private void SendAck(ReturnStatus ack)
        {
            lock (m_AckQueue)
            {
                Object obj = ack;
                m_AckQueue.Enqueue(obj);
                m_EventAck.Set();
            }
        }

        private void SendDocAck(ReturnStatus ack)
        {
            lock (m_DocAckQueue)
            {
                Object obj = ack;
                m_DocAckQueue.Enqueue(obj);
                m_EventDocAck.Set();
            }
        }

        /// <summary>
        /// Called for synchronous Remote messages: the waiting sender is released first, then a
        /// VIEWSYNC message with ID 0 carrying the same result is sent marked SendMsgAlways.
        /// </summary>
        private void SendRemoteAck(ReturnStatus ack)
        {
            SendDocAck(ack);

            // ここまではBaseAが immediate=on で送ってきたクエリーへの応答．
            // Ack の後に View へ同期メッセージを送り，View 側の処理と
            // 同期をとる．

            ViewMsg vmsgViewSync = new ViewMsg();
            vmsgViewSync.SaViewMsgType = ViewMsgType.VIEWSYNC;
            vmsgViewSync.ID = 0;
            vmsgViewSync.Obj = ack;
            vmsgViewSync.SendMsgAlways = true;	// for gui freeze on stress
            SaPlatform.SendToView(vmsgViewSync);
        }

        /// <summary>
        /// ドキュメント関係のデータをプリセット状態にする
        /// </summary>
        private void PresetInitialize()
        {
            // Order: document BeforePreset, each manager's BeforePreset, every parameter's own
            // preset, all after-delegates, a full copy to the view, each manager's AfterPreset,
            // then document AfterPreset. With no parameter array only the two document hooks run.
            this.BeforePreset();

            ParamBaseDoc[] paramArray = GetParamArray();
            if (paramArray != null)
            {
                // 各パラメータマネージャの、Preset 前処理
                for (int ii = 0; ii < this.ParamMgrArray.Count; ++ii)
                {
                    ((BaseParamMgr)this.ParamMgrArray[ii]).BeforePreset();
                }

                int Len = paramArray.GetLength(0);

                bool isDisplayStatus = false;
                if (SaPlatform.DisplayStatus == 0)
                {
                    isDisplayStatus = true;
                }

                for (int ii = 0; ii < Len; ii++)
                {
                    if (paramArray[ii] != null)
                    {
                        // The state is StateChangeValue only while that one parameter resets, and
                        // returns to StateNone right after.
                        paramArray[ii].PresetRecallState = ParamBase.PresetState.StateChangeValue;
                        // Change notifications are enabled only when DisplayStatus is 0; while the
                        // display is on they stay off during the reset and the view is refreshed
                        // by NotifyCopyParams instead.
                        paramArray[ii].EnableNotifyChanged = isDisplayStatus;
                        paramArray[ii].PresetInitialize();
                        paramArray[ii].PresetRecallState = ParamBase.PresetState.StateNone;
                    }
                }

                // All delagates are called
                this.CallAfterDelegate();

                this.NotifyCopyParams();

                // 各パラメータマネージャの、Preset 後処理
                for (int ii = 0; ii < this.ParamMgrArray.Count; ++ii)
                {
                    ((BaseParamMgr)this.ParamMgrArray[ii]).AfterPreset();
                }
            }

            this.AfterPreset();
        }

        /// <summary>
        /// 全パラメータの後処理を実行する。
        /// </summary>
        private void CallAfterDelegate()
        {
            // Runs every parameter's after-delegates only once all values are set, so a hook that
            // reads another parameter sees its new value; the state is StateChangeEnvironment
            // while each one runs.
            ParamBase[] paramArray = GetParamArray();
            if (paramArray != null)
            {
                // All delagates are called
                int Len = paramArray.GetLength(0);

                for (int ii = 0; ii < Len; ii++)
                {
                    if (paramArray[ii] != null)
                    {
                        paramArray[ii].PresetRecallState = ParamBase.PresetState.StateChangeEnvironment;
                        paramArray[ii].DoAfterDelegates();
                        paramArray[ii].PresetRecallState = ParamBase.PresetState.StateNone;
                    }
                }
            }
        }

        /// <summary>
        /// Send the copy paramArray to Views.
        /// There are all params, so it's a time consuming.
        /// But we need it as PowerOn preset status.
        /// </summary>
        private void NotifyCopyParams()
        {
            //Send to View.
            ViewMsg viewmsg = new ViewMsg();

            // Sends the whole parameter array as a SYSTEM message with ID 0; ID 1 carries the held
            // updates from OnChangeStockStatus, -1 comes from control ID 6 and -2 from
            // ChangeRemote.
            viewmsg.SaViewMsgType = ViewMsgType.SYSTEM;
            viewmsg.ID = 0;
            viewmsg.Obj = GetParamArray();

            SaPlatform.SendToView(viewmsg);
        }

        #region Virtual functions
        /// <summary>
        /// Recall前にコールされる。
        /// </summary>
        protected virtual void BeforeRecall()
        {
        }
        /// <summary>
        /// Called last after a recall, following the managers' AfterRecall, and skipped when a
        /// failed recall turns after-processing off.
        /// </summary>
        protected virtual void AfterRecall()
        {
        }

        /// <summary>
        /// Preset前にコールされる。
        /// </summary>
        protected virtual void BeforePreset()
        {
        }

        /// <summary>
        /// Preset後にコールされる
        /// </summary>
        protected virtual void AfterPreset()
        {
        }

        /// <summary>Copy Screen</summary>
        /// <param name="cp">Parameterの値 other</param>
        /// <returns>成功失敗</returns>
        protected virtual ReturnStatus BeforeCopyScreen(object cp)
        {
            // SUCCESS marks a copy as in progress; any other result leaves the flag clear, so the
            // next start is tried again.
            return ReturnStatus.SUCCESS;
        }

        /// <summary>Copy Screen</summary>
        /// <param name="cp">Parameterの値 other</param>
        /// <returns>成功失敗</returns>
        protected virtual ReturnStatus AfterCopyScreen(System.Collections.ArrayList execResult)
        {
            // Its result is passed back, but the in-progress flag is cleared whatever it returns.
            return ReturnStatus.SUCCESS;
        }
        #endregion Virtual functions

        /// <summary>
        /// Sets several parameters as one step; Obj must be a MaltiParam array. Every new value
        /// must pass its before-delegates first, and the first rejection returns FAILURE before any
        /// value changes: with three entries where the second is rejected, none of the three is
        /// stored.
        /// </summary>
        private ReturnStatus MaltiParamSet(DocMsg msg)
        {
            ReturnStatus ret = ReturnStatus.SUCCESS;
            MaltiParam[] maltiparam = (MaltiParam[])msg.Obj;

            for (int ii = 0; ii < maltiparam.Length; ii++)
            {
                if (GetParamArray()[maltiparam[ii].ID].DoBeforeDelegates(maltiparam[ii].Obj) == false)
                {
                    // 失敗したら抜ける
                    ret = ReturnStatus.FAILURE;
                    return ret;
                }
            }

            for (int ii = 0; ii < maltiparam.Length; ii++)
            {
                GetParamArray()[maltiparam[ii].ID].BaseValue = maltiparam[ii].Obj;
            }

            return ret;
        }

        /// <summary>Document の初期化を行う．</summary>
        /// <remarks>
        /// パラメータに States と実際のパラメータが混在するアプリケーションもある．
        /// 他のアプリケーションではほとんどやっていない．
        /// </remarks>
        /// <param name="msg">メッセージオブジェクト</param>
        /// <returns>ReturnStatus</returns>
        protected virtual ReturnStatus Preset(DocMsg msg)
        {
            // The base preset always reports SUCCESS; exceptions from the hooks reach the caller's
            // catch.
            int Status = (int)ReturnStatus.SUCCESS;

            PresetInitialize();

            return (ReturnStatus)Status;
        }

        /// <summary>Document の終了処理</summary>
        /// <remarks>BaseA終了時に行われる処理を記述する</remarks>
        /// <param name="msg">メッセージオブジェクト</param>
        /// <returns>ReturnStatus</returns>
        protected virtual ReturnStatus AppTerminate(DocMsg msg)
        {
            return ReturnStatus.SUCCESS;
        }

        /// <summary>Document の終了処理</summary>
        /// <param name="msg">メッセージオブジェクト</param>
        /// <returns>ReturnStatus</returns>
        protected virtual ReturnStatus ReadyToken(DocMsg msg)
        {
            return ReturnStatus.SUCCESS;
        }

        /// <summary>Document の終了処理</summary>
        /// <param name="msg">メッセージオブジェクト</param>
        /// <returns>ReturnStatus</returns>
        protected virtual ReturnStatus OnBootEnd(DocMsg msg)
        {
            return ReturnStatus.SUCCESS;
        }

        /// <summary>Document の終了処理</summary>
        /// <param name="msg">メッセージオブジェクト</param>
        /// <returns>ReturnStatus</returns>
        protected virtual ReturnStatus AbortToken(DocMsg msg)
        {
            return ReturnStatus.SUCCESS;
        }

        /// <summary>Document の終了処理</summary>
        /// <param name="msg">メッセージオブジェクト</param>
        /// <returns>ReturnStatus</returns>
        protected virtual ReturnStatus ReleaseToken(DocMsg msg)
        {
            // FallConditionBit runs only when ESR0_ESR1_Bit is 0 and the remote language is not
            // Native; the release reports SUCCESS either way.
            if ((SaPlatform.ESR0_ESR1_Bit == 0)
                && (SaPlatform.RmtLangMode != RemoteLanguage.Mode.Native))
            {
                SaPlatform.FallConditionBit(string.Empty, 
                    65535);
            }
            return ReturnStatus.SUCCESS;
        }

        /// <summary>Remote Mode に遷移時の処理</summary>
        /// <param name="msg">メッセージオブジェクト</param>
        /// <returns>成功失敗</returns>
        private ReturnStatus ChangeRemote(DocMsg msg)
        {
            // The hook runs first; the SYSTEM message with ID -2 goes to the view even when the
            // hook fails, and the hook's result is what gets returned.
            ReturnStatus ret = this.OnChangeRemote(msg);

            ViewMsg viewmsg = new ViewMsg();
            viewmsg.SaViewMsgType = ViewMsgType.SYSTEM;
            viewmsg.ID = -2;
            viewmsg.SendMsgAlways = true;
            SaPlatform.SendToView(viewmsg);

            return ret;
        }

        /// <summary>Remote Mode に遷移時の処理</summary>
        /// <param name="msg">メッセージオブジェクト</param>
        /// <returns>成功失敗</returns>
        protected virtual ReturnStatus OnChangeRemote(DocMsg msg)
        {
            return ReturnStatus.SUCCESS;
        }

        /// <summary>Local Mode に遷移時の処理</summary>
        /// <param name="msg">メッセージオブジェクト</param>
        /// <returns>成功失敗</returns>
        private ReturnStatus ChangeLocal(DocMsg msg)
        {
            return OnChangeLocal(msg);
        }

        /// <summary>Local Mode に遷移時の処理</summary>
        /// <param name="msg">メッセージオブジェクト</param>
        /// <returns>成功失敗</returns>
        protected virtual ReturnStatus OnChangeLocal(DocMsg msg)
        {
            return ReturnStatus.SUCCESS;
        }

        /// <summary>パラメータを記録する</summary>
        /// <param name="msg">メッセージオブジェクト</param>
        /// <remarks>
        /// 基本的に String のみ処理する．
        /// </remarks>
        protected virtual ReturnStatus SaveParameter(DocMsg msg)
        {
			// Needs a path string in Obj; directory and name without extension are split from it,
			// so "folder\set1.ext" saves as set1 in folder and the log line shows
			// FileControl.DefaultFileExt. Every failure code sets the same write-error message.
			if( msg == null ) return ReturnStatus.FAILURE;
			if( SaPlatform == null ) return ReturnStatus.FAILURE;
			if( SaPlatform.AppInfo == null ) return ReturnStatus.FAILURE;


            ReturnStatus ret = ReturnStatus.SUCCESS;

            if (msg.Obj is string)
            {
                try
                {
                    string filedir = Path.GetDirectoryName((string)msg.Obj); ;
                    string filename = Path.GetFileNameWithoutExtension((string)msg.Obj);

                    SaveRecall saveIns;

                    // OnSave lets a derived document supply its own SaveRecall; the base one
                    // covers the whole parameter array.
                    OnSave(out saveIns);

                    if (saveIns.SaveParameter(filedir, true, filename) == false)
                    {
                        switch (saveIns.LastResult)
                        {
                            case SaveRecall.ReturnCode.WRITE_ERR:
								ErrorControlCommon.SetLastErrorMessage(ErrorCode.SaveRecall_WriteError);
                                break;
                            case SaveRecall.ReturnCode.WRITE_ERR_LENGTH:
								ErrorControlCommon.SetLastErrorMessage(ErrorCode.SaveRecall_WriteError);
                                break;
                            default:
								ErrorControlCommon.SetLastErrorMessage(ErrorCode.SaveRecall_WriteError);
                                break;
                        }
                        ret = ReturnStatus.FAILURE;
                    }
                    else
                    {
                        SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog, SaPlatform.AppInfo.ShortName, "[SAVE] " + filedir + "\\" + filename + FileControl.DefaultFileExt);
                    }
                }
                catch (Exception e)
                {
					SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog, SaPlatform.AppInfo.ShortName, "[" + this.ToString() + " ]SaveParameter -> " + e.Message);                                
					ErrorControlCommon.SetLastErrorMessage(ErrorCode.SaveRecall_WriteError);
                    ret = ReturnStatus.FAILURE;
                }
            }
            else
            {
                ret = ReturnStatus.FAILURE;
            }

            return ret;
        }

        /// <summary>インスタンスを作成する</summary>
        /// <remarks>
        /// Recall,Save とも行う．アプリケーション毎に処理を変えたい・
        /// 同じことを２度(SaveとRecall)書きたくない，のがわけ．
        /// アプリケーション毎に定義ファイルを変えちゃうのも一つの手段だが，
        /// 定義ファイルが確定するのは比較的遅いタイミング．
        /// lib_App 部分がかなわないと保存領域に矛盾が出る(ちゃんと決まって
        /// いないから)．リコールしきれないパラメータが出てくる．
        /// </remarks>
        /// <param name="saveIns">複製対象インスタンスへの参照</param>
        protected virtual void OnSave(out SaveRecall saveIns)
        {
            saveIns = new SaveRecall(this.GetParamArray(), SaPlatform.AppInfo);
        }

        /// <summary>パラメータを読込む</summary>
        /// <param name="msg">メッセージオブジェクト</param>
        /// <remarks>
        /// 基本的に String のみ処理する．
        /// </remarks>
        protected virtual ReturnStatus LoadParameter(DocMsg msg)
        {
            // Before recalling, the current settings are written to AppInfo.LastParamFileName;
            // whether that save works is only logged and the recall goes ahead. Obj must be a file
            // path string.
            ReturnStatus ret = ReturnStatus.SUCCESS;

            DocMsg saveMsg = new DocMsg();
            saveMsg.SaDocMsgKind = DocMsgKind.SYSTEM;
            saveMsg.Type = DocMsgType.SYS_SAVE_LAST_PARAM;
            saveMsg.Obj = SaPlatform.AppInfo.LastParamFileName;

            if (SaveLastParameter(saveMsg) == ReturnStatus.SUCCESS)
            {
                SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog, SaPlatform.AppInfo.ShortName, "[ReCall][LastParamSave] -> SUCCESS");
            }
            else
            {
                SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog, SaPlatform.AppInfo.ShortName, "[ReCall][LastParamSave] -> FAILURE");
            }

            // パラメータマネージャの BeforeRecall を呼ぶ前にする必要が（暫定的）
            // あるので
            this.BeforeRecall();

            SaveRecall recallIns;
            this.OnRecall(out recallIns);

            // msg.ID serves both as the recall target and as the switch below: only ID 1 sets a
            // visible error message, and OnNotifyAppMgr hides the popup for a failed ID 0.
            recallIns.RecallTarget = (RecallTarget)(int)msg.ID;

            // 各パラメータマネージャの BeforeRecall を呼ぶ
            for (int ii = 0; ii < this.ParamMgrArray.Count; ++ii)
            {
                ((BaseParamMgr)this.ParamMgrArray[ii]).BeforeRecall();
            }

            string filedir = Path.GetDirectoryName((string)msg.Obj);
            string filename = Path.GetFileNameWithoutExtension((string)msg.Obj);

            // LastResult is logged before the recall as well as after a failure, so the log shows
            // both states.
            SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog, "ReCall", "[START] -> " + recallIns.LastResult);

            bool doProcessAfter = true;

            if (recallIns.RecallParameter(filedir, filename) == false)
            {
                SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog, "ReCall", "[FINISH] -> " + recallIns.LastResult);

                // Preset 起動時以外(パラメータ復元の結果データに問題がある場合)は、エラー表示を行う。
                if (msg.ID == 1)
                {
                    switch (recallIns.LastResult)
                    {
                        case SaveRecall.ReturnCode.READ_ERR:
                            ErrorControlCommon.SetLastErrorMessage(ErrorCode.SaveRecall_ReadError);
                            break;
                        case SaveRecall.ReturnCode.OPTION_MISMATCH:
                            ErrorControlCommon.SetLastErrorMessage(ErrorCode.SaveRecall_HeadOptionError);
                            break;
                        case SaveRecall.ReturnCode.MODEL_ERR:
                            ErrorControlCommon.SetLastErrorMessage(ErrorCode.SaveRecall_ModelError);
                            break;
                        default:
                            ErrorControlCommon.SetLastErrorMessage(ErrorCode.SaveRecall_ReadError);
                            break;
                    }
                }

                ret = ReturnStatus.FAILURE;
                // On success after-processing always runs; on failure the flag decides.
                doProcessAfter = m_bDoAfterProcessOnLoadParameterFailed;
            }

            if (doProcessAfter == true)
            {
                this.CallAfterDelegate();

                this.NotifyCopyParams();

                for (int ii = 0; ii < this.ParamMgrArray.Count; ++ii)
                {
                    ((BaseParamMgr)this.ParamMgrArray[ii]).AfterRecall();
                }

                AfterRecall();
            }

            return ret;
        }

        /// <summary>インスタンスを作成する</summary>
        /// <remarks>
        /// Recall,Save とも行う．アプリケーション毎に処理を変えたい・
        /// 同じことを２度(SaveとRecall)書きたくない，のがわけ．
        /// </remarks>
        /// <param name="recallIns">複製対象インスタンスへの参照</param>
        protected virtual void OnRecall(out SaveRecall recallIns)
        {
            recallIns = new SaveRecall(SaPlatform, this.GetParamArray(), SaPlatform.AppInfo);
        }

        /// <summary>Lastで使われるパラメータを記録する</summary>
        /// <param name="msg">メッセージオブジェクト</param>
        /// <remarks>
        /// Last パラメータを記録する．Save App も，本関数でも ParamD にやらせBasd
        /// にやらせない関数を使う．
        /// ParamString に記録されているファイルパスにセーブする．
        /// パスがないファイルはオーナシップがなくなってニッチもサッチも行かなく
        /// なるので，確実に指定する．
        /// </remarks>
        protected virtual ReturnStatus SaveLastParameter(DocMsg msg)
        {
			// Accepts either a path string, saved through a temporary file that is then exchanged
			// into place, or a ParamAppSync, filled with the serialized parameters in memory. A
			// null or empty Obj fails before anything is written.
			if( msg == null || msg.Obj == null || msg.Obj.ToString() == "" ) return ReturnStatus.FAILURE;
			if( SaPlatform == null ) return ReturnStatus.FAILURE;
			if( SaPlatform.AppInfo == null ) return ReturnStatus.FAILURE;

            ReturnStatus ret = ReturnStatus.SUCCESS;

            if (msg.Obj is string)
            {
                // Path.GetTempFileName creates an empty file; saving with its directory, base name
                // and extension writes onto that same path, and ExchangeFiles is reached only
                // after a successful save, so a failed save leaves the target untouched.
                string tmpfilename = Path.GetTempFileName();
                string filedir = Path.GetDirectoryName(tmpfilename);
                string filename = Path.GetFileNameWithoutExtension(tmpfilename);
                // 元々のファイルの拡張子を取得する
                string file_ext = Path.GetExtension(tmpfilename);

                try
                {
                    SaveRecallLastParam saveIns1 = null;
                    OnGetLastParamClass(out saveIns1);
                    saveIns1.Extension = file_ext;	// 変更前(元々)のファイルの拡張子に合わせて保存するため

                    if (saveIns1.SaveParameter(filedir, false, filename) == false)
                    {
                        ret = ReturnStatus.FAILURE;
                    }
                    else
                    {
                        if (FileControl.ExchangeFiles(tmpfilename, (string)msg.Obj) != ReturnStatus.SUCCESS)
                        {
                            ret = ReturnStatus.FAILURE;
                        }
                    }
                }
                catch (Exception e)
                {
                    SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog, this.ToString(), "SaveLastParameter(1) -> " + e.Message);
                    ret = ReturnStatus.FAILURE;
                }

                // Deletion is tried even after a failed save; a failure to delete is logged and
                // does not change the result.
                try
                {
                    File.Delete(tmpfilename);
                }
                catch (Exception e)
                {
                    SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog, this.ToString(), "SaveLastParameter(2) -> " + e.Message);
                }
            } //if (msg.Obj is string)
            else if (msg.Obj is ParamAppSync)
            {
                try
                {
                    // Initial capacity of 1048576 characters; StringBuilder grows past it when
                    // needed.
                    StringBuilder eBuf = new StringBuilder(1048576);
                    SaveRecallLastParam saveInst = null;

                    OnGetLastParamClass(out saveInst);
                    saveInst.SaveRecallKind = SaveRecallKind.APPSYNC;

                    if (saveInst.SaveParameter(eBuf, false) == false)
                    {
                        ret = ReturnStatus.FAILURE;
                    }
                    else
                    {
                        ((ParamAppSync)msg.Obj).Buffer = eBuf;
                    }
                }
                catch (Exception e)
                {
                    SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog, this.ToString(), "SaveLastParameter(1) -> " + e.Message);
                    ret = ReturnStatus.FAILURE;
                }
            }
            else
            {
                ret = ReturnStatus.FAILURE;
            }

            return ret;
        }

        /// <summary>Lastで使われるパラメータを読込む</summary>
        /// <param name="msg">メッセージオブジェクト</param>
        /// <remarks>
        /// ParamString に記録されているファイルパスからパラメータを再生する．
        /// パスがないファイルはオーナシップがなくなってニッチもサッチも行かなく
        /// なるので，確実に指定する．
        /// </remarks>
        protected virtual ReturnStatus LoadLastParameter(DocMsg msg)
        {
            // Returns FAILURE for a null or empty Obj before any manager hook runs. Unlike
            // LoadParameter it neither saves the current state first nor calls the document's
            // BeforeRecall; it does call the managers' BeforeRecall and the same after-processing.
            if (msg.Obj == null || msg.Obj.ToString() == "") return ReturnStatus.FAILURE;

            ReturnStatus ret = ReturnStatus.SUCCESS;

            SaveRecallLastParam recallIns = null;
            OnGetLastParamClass(out recallIns);

            // 各パラメータマネージャの BeforeRecall を呼ぶ
            for (int ii = 0; ii < this.ParamMgrArray.Count; ++ii)
            {
                ((BaseParamMgr)this.ParamMgrArray[ii]).BeforeRecall();
            }

            bool doProcessAfter = true;

            try
            {
                // A path string recalls from a file; a ParamAppSync recalls from its in-memory
                // buffer with kind APPSYNC.
                if (msg.Obj is string)
                {
                    string filedir = Path.GetDirectoryName((string)msg.Obj);
                    string filename = Path.GetFileNameWithoutExtension((string)msg.Obj);

                    if (recallIns.RecallParameter(filedir, filename) == false)
                    {
                        ret = ReturnStatus.FAILURE;
                        doProcessAfter = m_bDoAfterProcessOnLoadLastParameterFailed;
                    }
                }
                else if (msg.Obj is ParamAppSync)
                {
                    recallIns.SaveRecallKind = SaveRecallKind.APPSYNC;
                    StringBuilder eBuf = ((ParamAppSync)msg.Obj).Buffer;
                    if (recallIns.RecallParameter(eBuf) == false)
                    {
                        ret = ReturnStatus.FAILURE;
                        doProcessAfter = m_bDoAfterProcessOnLoadLastParameterFailed;
                    }
                }
            }
            catch (Exception e)
            {
                // An exception leaves doProcessAfter as it was, true unless a failure already
                // cleared it, so after-processing still runs in that case.
                SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog, this.ToString(), "(LoadLastParameter)" + e.Message);
                ret = ReturnStatus.FAILURE;
            }

            if (doProcessAfter == true)
            {
                this.CallAfterDelegate();

                this.NotifyCopyParams();

                for (int ii = 0; ii < this.ParamMgrArray.Count; ++ii)
                {
                    ((BaseParamMgr)this.ParamMgrArray[ii]).AfterRecall();
                }
                AfterRecall();
            }

            return ret;
        }

        /// <summary>インスタンスを作成する</summary>
        /// <remarks>
        /// Recall,Save とも行う．アプリケーション毎に処理を変えたい・
        /// 同じことを２度(SaveとRecall)書きたくない，のがわけ．
        /// </remarks>
        /// <param name="ins">複製対象インスタンスへの参照</param>
        protected virtual void OnGetLastParamClass(out SaveRecallLastParam ins)
        {
            ins = new SaveRecallLastParam(this.SaPlatform, this.GetParamArray(), SaPlatform.AppInfo);
        }

        /// <summary>リモートコマンドの実行</summary>
        /// <param name="msg">メッセージオブジェクト</param>
        /// <returns>ReturnStatus</returns>
        protected virtual ReturnStatus RemoteCommond(DocMsg msg)
        {
            return ReturnStatus.SUCCESS;
        }

        /// <summary>パラメータのセットアップ</summary>
        /// <param name="msg">メッセージオブジェクト</param>
        /// <remarks>
        /// パラメータの設定を受付ける。
        /// </remarks>
        protected virtual ReturnStatus OnSetup(DocMsg msg)
        {
            // MsgSource is updated before the setup runs. Remote setups go through OnRemoteSetup,
            // are always reported to SaPlatform.Remote.OnAfterSetup, and set the last error only
            // when they failed and built a MessageInfo; local setups go to ParameterSetup.
            ReturnStatus ret = ReturnStatus.SUCCESS;
            MessageInfo eMsg = null;
            bool popLastError = true;

            m_ParameterSetting = msg.Type;

            if (msg.Sender == SenderName.Remote)
            {
                ret = OnRemoteSetup(msg, out eMsg);

                // Parameterの要求子を判別して要求先にパラメータの一覧表を要求する。
                SaPlatform.Remote.OnAfterSetup(msg, ret);

                if (ret != ReturnStatus.SUCCESS && eMsg != null)
                {
                    // The remote command string is attached before SetLastError so the stored
                    // error carries it.
                    eMsg.strRemoteCommand = SaPlatform.Remote.GetCommandString();

                    // エラーにセットする前にエラー内容を一部更新するため
                    SaPlatform.SetLastError(eMsg, popLastError);
                }
            }
            else
            {
                ret = this.ParameterSetup(msg);
            }
            return ret;
        }

        /// <summary>パラメータのセットアップ</summary>
        /// <param name="msg">メッセージオブジェクト</param>
        /// <remarks>
        /// リモートでのパラメータの設定を受付ける。
        /// </remarks>
        protected virtual ReturnStatus OnRemoteSetup(DocMsg msg, out MessageInfo eMsg)
        {
            // Handles remote values for the common slots, which arrive as an ArrayList whose first
            // item is the value; other IDs fall through to ParameterSetup only when Obj is not an
            // ArrayList.
            ReturnStatus ret = ReturnStatus.SUCCESS;
            long scale = 0;
            eMsg = null;
            
            bool doParameterSetup = true;
            switch (msg.ID)
            {
                //文字列
                case 0:
                    System.Collections.ArrayList filename = (System.Collections.ArrayList)msg.Obj;
                    // The pattern rejects backslash, slash, colon, asterisk, question mark, angle
                    // brackets, pipe and double quote, so "A/B" fails while "AB" passes; an empty
                    // list fails too.
                    System.Text.RegularExpressions.Regex repat = new System.Text.RegularExpressions.Regex("[\\\\/:*?<>|\\\"]");

                    if (filename.Count > 0 && !repat.IsMatch((string)filename[0]))
                    {
                        if (GetParamArray()[msg.ID].DoBeforeDelegates(filename[0]))
                        {
                            GetParamArray()[msg.ID].BaseValue = filename[0];
                            GetParamArray()[msg.ID].ResetLoopCount();
                        }
                        else
                        {
                            ret = ReturnStatus.FAILURE;
                        }
                    }
                    else
                    {
                        ret = ReturnStatus.FAILURE;
                    }
                    
                    // エラーの場合は， 禁止文字を含んでいます．と表示します．
                    if (ret == ReturnStatus.FAILURE)
                    {
                        // The empty-list case and a title rejected by its before-delegates both
                        // report the invalid-character error.
                        string errMain = ErrorControlCommon.GetErrorMessage(ErrorCode.InvalidCharacter_Main);
                        string errSub = ErrorControlCommon.GetErrorMessage(ErrorCode.InvalidCharacter_Sub);
                        eMsg = new MessageInfo(errMain, errSub);
                        SaPlatform.SetScpiErrorEventCode(ErrorControlCommon.ToScpiErrorCode(ErrorCode.InvalidCharacter_Main));
                    }
                    break;
                //数値
                case 1:
                case 8:
                    //OFF,ON
                    scale = long.Parse(((System.Collections.ArrayList)msg.Obj)[0].ToString());
                    // Remote 0/1 is inverted into the list index: 1 becomes 0 (On), 0 becomes 1
                    // (Off), and anything that sums above 1, such as 5, becomes 0. A non-integer
                    // string makes long.Parse throw, which MessageHandler's catch turns into
                    // FAILURE.
                    scale++;
                    if (scale > 1)
                    {
                        scale = 0;
                    }

                    if (GetParamArray()[msg.ID].DoBeforeDelegates(scale))
                    {
                        GetParamArray()[msg.ID].BaseValue = scale;
                        GetParamArray()[msg.ID].ResetLoopCount();
                    }
                    else
                    {
                        ret = ReturnStatus.FAILURE;
                    }
                    break;
                case 9:
                    // The remote value is stored as the list index without inversion.
                    scale = long.Parse(((System.Collections.ArrayList)msg.Obj)[0].ToString());
                    if (GetParamArray()[msg.ID].DoBeforeDelegates(scale))
                    {
                        GetParamArray()[msg.ID].BaseValue = scale;
                        GetParamArray()[msg.ID].ResetLoopCount();
                    }
                    else
                    {
                        ret = ReturnStatus.FAILURE;
                    }
                    break;
                case 3://WarmUp Switch
                    // Whatever value arrives, the warm-up status becomes 1, which is "Hide" in its
                    // label list.
                    if (GetParamArray()[msg.ID].DoBeforeDelegates(1L))
                    {
                        GetParamArray()[msg.ID].BaseValue = 1L;//HIDE (:DISP:ANN:WUP:ERAS)
                        GetParamArray()[msg.ID].ResetLoopCount();
                    }
                    else
                    {
                        ret = ReturnStatus.FAILURE;
                    }
                    
                    break;
                    //数値
                case 13://ESE0
                case 14://ESE1
                case 15://ESE2
                case 16:
                    // Values from 0 to 255 are accepted; the decimal-to-long cast truncates, so
                    // 12.7 stores 12, while 300 or -1 set the Out_of_Range message with its
                    // limits.
                    decimal val = System.Convert.ToDecimal(((System.Collections.ArrayList)msg.Obj)[0]);
                    if (val >= 0 && val <= 255)
                    {
                        switch (msg.ID)
                        {
                            case 13:
                                SaPlatform.ESE0 = System.Convert.ToByte((long)val);
                                break;
                            case 14:
                                SaPlatform.ESE1 = System.Convert.ToByte((long)val);
                                break;
                            case 15:
                                SaPlatform.ESE2 = System.Convert.ToByte((long)val);
                                break;
                            case 16:
                                SaPlatform.ESE3 = System.Convert.ToByte((long)val);
                                break;
                        }
                    }
                    else
                    {
                        ret = ReturnStatus.FAILURE;
                        string errMain = ErrorControlCommon.GetErrorMessage(ErrorCode.Out_of_Range);
                        string errSub = "Max limit = 255" + "\nMin limit = 0";
                        eMsg = new MessageInfo(errMain, errSub);
                        SaPlatform.SetScpiErrorEventCode(ErrorControlCommon.ToScpiErrorCode(ErrorCode.Out_of_Range));
                    }
                    break;
                default:
                    doParameterSetup = false;
                    break;
            }

            if (doParameterSetup == false && !(msg.Obj is System.Collections.ArrayList))
            {
                ret = this.ParameterSetup(msg);
            }
            return ret;
        }

        protected virtual ReturnStatus ParameterSetup(DocMsg msg)
        {
            // ID -1 means Obj is a MaltiParam array for several slots; any other ID indexes the
            // parameter array directly, and the value is stored only if its before-delegates
            // accept it, after which its loop count is reset.
            if (msg.ID == -1)
            {
                return MaltiParamSet(msg);
            }
            else if (GetParamArray()[msg.ID].DoBeforeDelegates(msg.Obj))
            {
                GetParamArray()[msg.ID].BaseValue = msg.Obj;
                GetParamArray()[msg.ID].ResetLoopCount();
                return ReturnStatus.SUCCESS;
            }
            else
            {
                return ReturnStatus.FAILURE;
            }
        }

        /// <summary>SubWindowを閉じる</summary>
        /// <param name="msg">メッセージオブジェクト</param>
        /// <returns>成功失敗</returns>
        protected virtual ReturnStatus OnCloseSubWnd(DocMsg msg)
        {
            // Obj must be the window name string.
            SaPlatform.RaiseCloseSubWndEvent((string)msg.Obj);
            return ReturnStatus.SUCCESS;
        }

        /// <summary>View Window の状態変化</summary>
        /// <param name="msg">メッセージオブジェクト</param>
        /// <returns>成功失敗</returns>
        private ReturnStatus ChangeWndStat(DocMsg msg)
        {
            return OnChangeWndStat(msg);
        }

        /// <summary>View Window の状態変化</summary>
        /// <param name="msg">メッセージオブジェクト</param>
        /// <returns>成功失敗</returns>
        protected virtual ReturnStatus OnChangeWndStat(DocMsg msg)
        {
            // The platform event and AppSyncCtrl receive the same window string; a non-string Obj
            // fails without either being told.
            if (msg == null)
            {
                return ReturnStatus.FAILURE;
            }

            ReturnStatus ret = ReturnStatus.SUCCESS;
            if (msg.Obj is string)
            {
                string window = (string)msg.Obj;
                SaPlatform.RaiseWindowStatusChangeEvent(window);
                SaPlatform.AppSyncCtrl.OnChangeWndStat(window);
            }
            else
            {
                ret = ReturnStatus.FAILURE;
            }

            return ret;
        }

        /// <summary>メンテナンスモード</summary>
        /// <param name="msg">メッセージオブジェクト</param>
        /// <returns>成功失敗</returns>
        /// <remarks>
        /// </remarks>
        protected ReturnStatus ChangeMainte(DocMsg msg)
        {
            ReturnStatus ret = ReturnStatus.SUCCESS;

            if (msg == null)
            {
                return ReturnStatus.FAILURE;
            }

            if (msg.Obj is string)
            {
                string str = (string)msg.Obj;
                // Matches only the exact strings MAINTEON and MAINTEOFF; the derived hook runs
                // only after the run mode has changed.
                if (str.CompareTo("MAINTEON") == 0)
                {
                    SaPlatform.SaRunMode = RunMode.MAINTENANCE;
                }
                else if (str.CompareTo("MAINTEOFF") == 0)
                {
                    SaPlatform.SaRunMode = RunMode.NORMAL;
                }
                else
                {
                    ret = ReturnStatus.FAILURE;
                }
            }
            else
            {
                ret = ReturnStatus.FAILURE;
            }

            if (ret == ReturnStatus.SUCCESS)
            {
                ret = OnChangeMainte(msg);
            }

            return ret;
        }

        /// <summary>メンテナンスモード</summary>
        /// <param name="msg">メッセージオブジェクト</param>
        /// <returns>成功失敗</returns>
        /// <remarks>
        /// </remarks>
        protected virtual ReturnStatus OnChangeMainte(DocMsg msg)
        {
            return ReturnStatus.SUCCESS;
        }

        /// <summary>System Change 状態変化</summary>
        /// <param name="msg">メッセージオブジェクト</param>
        /// <remarks>
        /// </remarks>
        protected virtual ReturnStatus OnSystemChange(DocMsg msg)
        {
            return ReturnStatus.SUCCESS;
        }

        /// <summary>アプリケーションend通知</summary>
        /// <param name="msg">メッセージオブジェクト</param>
        /// <remarks>
        /// </remarks>
        protected virtual ReturnStatus OnUnloadApp(DocMsg msg)
        {
            return ReturnStatus.SUCCESS;
        }

        /// <summary>エラーメッセージ表示方式の変更</summary>
        /// <param name="msg">メッセージオブジェクト</param>
        /// <remarks>
        /// </remarks>
        protected ReturnStatus ChangeErrMessageMode(DocMsg msg)
        {
            ReturnStatus ret = ReturnStatus.SUCCESS;
            string arg = null;

            if (msg.Obj is string)
            {
                arg = (string)msg.Obj;
                // Accepted words are NORMAL, REMAIN or its short form REMA, and REMAIN_LAST;
                // anything else fails without touching the mode.
                if (arg.CompareTo("NORMAL") == 0)
                {
                    SaPlatform.SaPopupMsgMode = PopupMsgMode.NORMAL;
                }
                else if ((arg.CompareTo("REMAIN") == 0) || (arg.CompareTo("REMA") == 0))
                {
                    SaPlatform.SaPopupMsgMode = PopupMsgMode.REMAINFIRST;
                }
                else if (arg.CompareTo("REMAIN_LAST") == 0)
                {
                    SaPlatform.SaPopupMsgMode = PopupMsgMode.REMAINLATEST;
                }
                else
                {
                    ret = ReturnStatus.FAILURE;
                }
            }
            else
            {
                ret = ReturnStatus.FAILURE;
            }

            if (ret == ReturnStatus.SUCCESS)
            {
                ret = OnChangeErrMessageMode(msg);
            }

            return ret;
        }

        /// <summary>エラーメッセージ表示方式の変更</summary>
        /// <param name="msg">メッセージオブジェクト</param>
        /// <remarks>
        /// </remarks>
        protected virtual ReturnStatus OnChangeErrMessageMode(DocMsg msg)
        {
            return ReturnStatus.SUCCESS;
        }

        /// <summary>描画状態変更指示を処理する</summary>
        /// <remarks>描画状態変更指示を処理する。</remarks>
        protected ReturnStatus ChangeDisplay(DocMsg msg)
        {
            // Case is ignored, so "on" works too; a non-string Obj throws at the cast, which the
            // caller's catch turns into FAILURE.
            if (string.Compare((string)msg.Obj, "ON", true) == 0)
            {
                SaPlatform.DisplayStatus = 1;
            }
            else if (string.Compare((string)msg.Obj, "OFF", true) == 0)
            {
                SaPlatform.DisplayStatus = 0;
            }
            else
            {
                return ReturnStatus.FAILURE;
            }

            // Turning the display on first flushes the held updates and then lets OnChangeDisplay
            // send its extra notification.
            if (SaPlatform.DisplayStatus == 1)
            {
                OnChangeStockStatus();
            }

            return OnChangeDisplay(SaPlatform.DisplayStatus);
        }

        /// <summary>描画状態変更時の処理を行う</summary>
        /// <remarks>描画状態変更時の処理を行う。</remarks>
        protected virtual ReturnStatus OnChangeDisplay(int nDisplayStatus)
        {
            if (nDisplayStatus == 1)
            {
                SendNotNotifyParam();
            }
            return ReturnStatus.SUCCESS;
        }

        /// <summary>オプションの有無及び選択状態を調べる。</summary>
        /// <remarks>オプションの有無及び選択状態を調べる。</remarks>
        protected virtual ReturnStatus OnCheckHardOption(DocMsg msg)
        {
            // The base check logs and reports FAILURE, so OnNotifyAppMgr shows the popup unless a
            // derived document overrides this.
            SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog, "Hard Option", "Checking");
            return ReturnStatus.FAILURE;
        }

        /// <summary>アプリケーションのLock/Unlockをおこなう。</summary>
        /// <remarks>アプリケーションのLock/Unlockをおこなう。</remarks>
        protected virtual ReturnStatus OnAppLock(DocMsg msg)
        {
            if (msg.Obj is bool == false)
            {
                return ReturnStatus.FAILURE;
            }

            // The flag means locked: true raises the enable event with false, and false raises it
            // with true.
            if ((bool)msg.Obj)
            {
                SaPlatform.RaiseAppEnableChangeEvent(false);
            }
            else
            {
                SaPlatform.RaiseAppEnableChangeEvent(true);
            }

            return ReturnStatus.SUCCESS;
        }

        /// <summary>測定の中断</summary>
        /// <param name="msg">DocMsg</param>
        /// <returns>成功失敗</returns>
        /// <remarks></remarks>
        protected virtual ReturnStatus OnCancelMeasurement(DocMsg msg)
        {
            return ReturnStatus.SUCCESS;
        }

        /// <summary>CLS 要求</summary>
        /// <param name="msg">DocMsg</param>
        /// <returns>成功失敗</returns>
        /// <remarks></remarks>
        protected virtual ReturnStatus OnCls(DocMsg msg)
        {
            SaPlatform.ClearStatusRegisters();

            return ReturnStatus.SUCCESS;
        }

        /// <summary>リモート<->ローカル版 OnCancel</summary>
        /// <param name="msg">DocMsg</param>
        /// <returns>成功失敗</returns>
        /// <remarks></remarks>
        protected virtual ReturnStatus OnCancel(DocMsg msg)
        {
            return ReturnStatus.SUCCESS;
        }

        /// <summary>ダイアログの表示優先化</summary>
        /// <param name="msg">DocMsg</param>
        /// <returns>成功失敗</returns>
        /// <remarks></remarks>
        protected virtual ReturnStatus OnActivateCurrentDialog(DocMsg msg)
        {
            if (SaPlatform != null && SaPlatform.CurrentDialog != null)
            {
                SaPlatform.CurrentDialog.Activate();
                return ReturnStatus.SUCCESS;
            }

            return ReturnStatus.FAILURE;
        }

        /// <summary>メッセージウィンドウの表示優先化</summary>
        /// <param name="msg">DocMsg</param>
        /// <returns>成功失敗</returns>
        /// <remarks></remarks>
        protected virtual ReturnStatus OnActivateCurrentMsg(DocMsg msg)
        {
            if (SaPlatform != null && SaPlatform.CurrentMsg != null)
            {
                SaPlatform.CurrentMsg.Activate();
                return ReturnStatus.SUCCESS;
            }

            return ReturnStatus.FAILURE;
        }

        /// <summary>リモート言語モード</summary>
        /// <param name="msg">メッセージオブジェクト</param>
        /// <returns>成功失敗</returns>
        /// <remarks>
        /// </remarks>
        protected ReturnStatus ChangeRemoteLanguageMode(DocMsg msg)
        {
            // Native is only a starting value; the mode is applied only when NameToMode succeeds,
            // and then both the platform and its Remote object get it.
            RemoteLanguage.Mode mode = RemoteLanguage.Mode.Native;

            bool isOk = RemoteLanguage.NameToMode((string)msg.Obj, ref mode);
            if (isOk == false) return ReturnStatus.FAILURE;

            SaPlatform.RmtLangMode = mode;
            SaPlatform.Remote.RmtLangMode = mode;

            return OnChangeRemoteLanguageMode(SaPlatform.RmtLangMode);
        }

        /// <summary>アプリケーションへのリモート言語モードの通知</summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        protected virtual ReturnStatus OnChangeRemoteLanguageMode(RemoteLanguage.Mode rmtLangMode)
        {
            return ReturnStatus.SUCCESS;
        }

        /// <summary>測定結果モード</summary>
        /// <param name="msg">メッセージオブジェクト</param>
        /// <returns>成功失敗</returns>
        /// <remarks>
        /// </remarks>
        protected ReturnStatus ChangeMeasResultMode(DocMsg msg)
        {
            // The mode is applied only when NameToMode accepts the string, and the hook receives
            // the value stored on the platform.
            MeasResult.Mode mode = MeasResult.Mode.A;

            bool isOk = MeasResult.NameToMode((string)msg.Obj, ref mode);
            if (isOk == false) return ReturnStatus.FAILURE;

            SaPlatform.MeasResultMode = mode;

            return OnChangeMeasResultMode(SaPlatform.MeasResultMode);
        }

        /// <summary>アプリケーションへの測定結果モードの通知</summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        protected virtual ReturnStatus OnChangeMeasResultMode(MeasResult.Mode mode)
        {
            return ReturnStatus.SUCCESS;
        }
        #region Control
        /// <summary>
        /// コントロール
        /// </summary>
        /// <param name="msg">メッセージオブジェクト</param>
        /// <returns>成功失敗</returns>
        /// <remarks>
        /// </remarks>
        protected ReturnStatus Control(DocMsg msg)
        {
            // Platform commands with IDs 0 to 6 are handled here and never reach OnControl; every
            // other type or ID goes to OnControl. IDs 0 to 2 only mark the command as handled.
            bool doControl = false;
            ReturnStatus ret = ReturnStatus.SUCCESS;

            if (msg.Type == DocMsgType.CTRL_PLATFORM_CMD)
            {
                switch (msg.ID)
                {
                    case 0:
                        doControl = true;
                        break;
                    case 1:
                        doControl = true;
                        break;
                    case 2:
                        doControl = true;
                        break;
                    case 3:
                        // The last-parameter file name replaces Obj before the hook runs; the base
                        // hook returns FAILURE.
                        msg.Obj = SaPlatform.AppInfo.LastParamFileName;
                        ret = OnLoadLastParameterOfRecallFail(msg);
                        doControl = true;
                        break;
                    case 4:
                        // Copy screen is a start/end pair: start (4) sets the busy flag when
                        // BeforeCopyScreen succeeds and end (5) clears it. A second start before
                        // the end returns BUSY and suppresses the popup for this message only.
                        if (!m_bDoCopyScreen)
                        {
                            ret = BeforeCopyScreen(msg.Obj);
                            if (ret == ReturnStatus.SUCCESS) m_bDoCopyScreen = true; 
                        }
                        else
                        {
                            ret = ReturnStatus.BUSY;
                            m_bMessageHandlerPopLastError = false;
                        }
                        doControl = true;
                        break;
                    case 5:
                        ret = AfterCopyScreen((System.Collections.ArrayList)msg.Obj);
                        m_bDoCopyScreen = false;
                        doControl = true;
                        break;
                    case 6:
                        ViewMsg viewmsg = new ViewMsg();
                        viewmsg.SaViewMsgType = ViewMsgType.SYSTEM;
                        viewmsg.ID = -1;
                        SaPlatform.SendToView(viewmsg);
                        doControl = true;
                        break;
                }
            }

            if (doControl == false)
            {
                ret = this.OnControl(msg);
            }
            return ret;
        }

        /// <summary>
        /// アプリケーションへのコントロール指示の通知
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        protected virtual ReturnStatus OnNotifyControl(DocMsg msg)
        {
            return ReturnStatus.SUCCESS;
        }

        /// <summary>
        /// アプリケーションへのコントロール指示の通知
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        protected virtual ReturnStatus OnControl(DocMsg msg)
        {
            return ReturnStatus.SUCCESS;
        }
        #endregion Control
        #region Qery
        /// <summary>クエリプロシージャ</summary>
        /// <param name="msg">メッセージオブジェクト</param>
        /// <returns>成功失敗</returns>
        /// <remarks></remarks>
        protected ReturnStatus Qery(DocMsg msg)
        {
            // Answers common queries by ID and hands the text to SaPlatform.Remote.OnAfterQuery;
            // unhandled IDs go to OnQery, which sends its own reply. IDs 17 to 20 read a register
            // and then clear it.
            bool doQuery = true;
            string message = "";
            ReturnStatus ret = ReturnStatus.SUCCESS;

            switch (msg.ID)
            {
                case 12:
                    if (SaPlatform != null && SaPlatform.LastError != null)
                    {
                        // With no last error the reply is an empty string.
                        message = SaPlatform.LastError.strMessage;
                    }
                    break;
                case 0:
                    message = GetParamArray()[msg.ID].BaseValue.ToString();
                    break;
                //check box
                case 1:
                case 8:
                    message = GetParamArray()[msg.ID].BaseValue.ToString();
                    // The stored list index is turned back into remote form: index 0 answers "1"
                    // or "ON", index 1 answers "0" or "OFF", the inverse of OnRemoteSetup; any
                    // other stored value is returned as is.
                    if (message.CompareTo("0") == 0)
                    {
                        message = (SaPlatform.Remote.IsScpiParamMode)? "1" : "ON";
                    }
                    else if (message.CompareTo("1") == 0)
                    {
                        message = (SaPlatform.Remote.IsScpiParamMode)? "0" : "OFF";
                    }
                    break;
                // ListBox
                case 9:
                    message = SaPlatform.Remote.GetCmdParamString(msg.ID, GetParamArray()[msg.ID].BaseValue, 0);
                    break;
                case 13:
                    message = SaPlatform.ESEEND.ToString();
                    break;
                case 14:
                    message = SaPlatform.ESEERR.ToString();
                    break;
                case 15:
                    message = SaPlatform.ESE2.ToString();
                    break;
                case 16:
                    message = SaPlatform.ESE3.ToString();
                    break;
                case 17:
                    message = SaPlatform.ESREND.ToString();
                    SaPlatform.SetESREND(0);
                    break;
                case 18:
                    message = SaPlatform.ESRERR.ToString();
                    SaPlatform.SetESRERR(0);
                    break;
                case 19:
                    message = SaPlatform.GetESR2().ToString();
                    SaPlatform.SetESR2(0);
                    break;
                case 20:
                    message = SaPlatform.GetESR3().ToString();
                    SaPlatform.SetESR3(0);
                    break;
                case 10:
                    long result = ((DocParamNum)SaParamArray[msg.ID]).Value;
                    message = result.ToString();
                    break;
                case 11:
                    // Slot 11 is read and then reset to 0, so a second query in a row answers 0.
                    result = ((DocParamNum)SaParamArray[msg.ID]).Value;
                    message = result.ToString();
                    ((DocParamNum)SaParamArray[msg.ID]).Value = 0;
                    break;
                default:
                    doQuery = false;
                    break;
            }


            if (doQuery == false)
            {
                ret = this.OnQery(msg);
            }
            else
            {
                SaPlatform.Remote.OnAfterQuery(msg, message, ret);
            }
            return ret;
        }

        /// <summary>
        /// クエリー
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        protected virtual ReturnStatus OnQery(DocMsg msg)
        {
            // The base fallback answers with an empty string and SUCCESS.
            SaPlatform.Remote.OnAfterQuery(msg, "", ReturnStatus.SUCCESS);
            return ReturnStatus.SUCCESS;
        }

        /// <summary>Recall失敗時にlast.xmlをRecallする前に行う処理</summary>
        /// <param name="msg">メッセージオブジェクト</param>
        /// <returns>ReturnStatus</returns>
        protected virtual ReturnStatus OnLoadLastParameterOfRecallFail(DocMsg msg)
        {
            // The base returns FAILURE, which control ID 3 passes back as its result.
            return ReturnStatus.FAILURE;
        }

        #endregion Qery
        #region CheckStringVal
        /// <summary>文字列の値がOKかどうかの判定及びエラーメッセージを表示する</summary>
        /// <param name="val">値</param>
        /// <returns>操作の成功/失敗</returns>
        protected bool CheckStringVal(long ID, object val)
        {
            bool isOk = false;

            // Installed as the title entry's before-notification. Range errors set the
            // string-length message, a disabled string sets the invalid-character messages, and
            // any other non-Ok code rejects the value without setting a message.
            switch (SaParamArray[ID].RangeCheck(ID, ref val))
            {
                case RangeErrCode.Ok:
                    isOk = true;
                    break;
                case RangeErrCode.OutofUnderRange:
                case RangeErrCode.OutofOverRange:
                case RangeErrCode.OutofRange:
                    ErrorControlCommon.SetLastErrorMessage(ErrorCode.StringLengthOver, SaParamArray[ID]);
                    break;
                case RangeErrCode.DisableString:
                    ErrorControlCommon.SetLastErrorMessage(ErrorCode.InvalidCharacter_Main, 
                        ErrorCode.InvalidCharacter_Sub);
                    break;
            }
            return isOk;
        }

        /// <summary>数値の値がOKかどうかの判定及びエラーメッセージを表示する</summary>
        /// <param name="val">値</param>
        /// <returns>操作の成功/失敗</returns>
        protected bool CheckNumVal(long ID, object val)
        {
            bool isOk = true;

            // Any non-Ok code is reported as Out_of_Range with the parameter attached.
            if ((SaParamArray[ID].RangeCheck(ID, ref val)) != RangeErrCode.Ok)
            {
                ErrorControlCommon.SetLastErrorMessage(ErrorCode.Out_of_Range, SaParamArray[ID]);
                isOk = false;
            }
            return isOk;
        }
        /// <summary>
        /// After-notification for slot 0, registered in SetPlatformCommonParameter; empty in this
        /// class.
        /// </summary>
        protected virtual void OnChangeTitleEntry(long ID, object newvalue)
        {
         
        }
        /// <summary>
        /// After-notification for slot 1; empty in this class.
        /// </summary>
        protected virtual void OnChangeTitleSwitch(long ID, object newvalue)
        {

        }
        /// <summary>
        /// After-notification for slot 8; empty in this class.
        /// </summary>
        protected virtual void OnChangeCorrection(long ID, object newvalue)
        {

        }
        /// <summary>
        /// After-notification for slot 9; empty in this class.
        /// </summary>
        protected virtual void OnChangeExtRef(long ID, object newvalue)
        {

        }
    #endregion CheckStringVal

    /// <summary>リモートからのコマンドを処理する。</summary>
    /// <param name="msg">DocMSg</param>
    /// <returns>成功失敗</returns>
    /// <remarks></remarks>
        private ReturnStatus OnRemote(ref DocMsg msg)
        {
            // Runs before the managers and may rewrite the message in place: for remote setups of
            // slot 10 the value becomes a long or the message becomes a control command, and a
            // setup of slot 11 becomes CTRL_PRESEL_AUTO. The only FAILURE is a special numeric
            // token that cannot be converted.
            ReturnStatus ret = ReturnStatus.SUCCESS;
            if (msg.SaDocMsgKind == DocMsgKind.SETUP)
            {
                switch (msg.ID)
                {
                    case 10:
                        System.Collections.ArrayList val = (System.Collections.ArrayList)msg.Obj;
                        object num;
                        // A SpecificNumChar token is converted against the Manual parameter; a
                        // plain value is used as is.
                        if (val[0] is AppMainPlatform.Scpi.SpecificNumChar)
                        {
							Scpi.SpecificNumChar snc = (AppMainPlatform.Scpi.SpecificNumChar)val[0];
							if (snc.CharacterToValue(
									((DocParamNum)this.SaParamArray[10]), out num) == false)
							{
								ErrorControlCommon.SetLastErrorMessage(ErrorCode.RMT_InvalidNumericData);
								return ReturnStatus.FAILURE;
							}
                     	}
                       	else
                        {
                            num = val[0];
                        }
                        // Convert.ToDecimal and the cast truncate, so 12.9 becomes 12; a value
                        // beyond the long range throws OverflowException, which MessageHandler
                        // turns into FAILURE.
                        long cv = (long)System.Convert.ToDecimal(num);

                        // 254 and 255 are not stored: they turn the message into a CONTROL
                        // message, which MessageHandler routes to Control and from there to
                        // OnControl.
                        if (cv == 254)
                        {
                            msg.SaDocMsgKind = DocMsgKind.CONTROL;
                            msg.Type = DocMsgType.CTRL_PRESEL_PRESET;
                        }
                        else if (cv == 255)
                        {
                            msg.SaDocMsgKind = DocMsgKind.CONTROL;
                            msg.Type = DocMsgType.CTRL_PRESEL_AUTO;
                        }
                        else
                        {
                            // Any other value replaces the ArrayList with the long, so
                            // OnRemoteSetup's default branch sees a non-ArrayList and hands it to
                            // ParameterSetup.
                            msg.Obj = cv;
                        }
                        break;
                    case 11:
                        //リモートではパラメータ設定の代わりに一回調整を実行する。
                        if (DocMsgKind.SETUP == msg.SaDocMsgKind)
                        {
                            msg.SaDocMsgKind = DocMsgKind.CONTROL;
                            msg.Type = DocMsgType.CTRL_PRESEL_AUTO;
                        }
                        break;
                }
            }
            return ret;
        }

        /// <summary>ドキュメントクラスのカルチャを設定する。</summary>
        /// <remarks>ドキュメントクラスのカルチャを設定する。</remarks>
        protected virtual void SetDocumentCulture()
        {
            // To avoid paramString designation by current culture setting.
            Application.CurrentCulture = new CultureInfo("en-US");
        }
        #region Remote
        /// <summary>
        /// リモートコマンドとパラメータ配列をパースの前に実行する
        /// </summary>
        /// <param name="szSender">送信元</param>
        /// <param name="szCmd">コマンド文字列</param>
        /// <param name="aParam">パラメータリスト</param>
        /// <returns>成功失敗</returns>
        /// <remarks>
        /// </remarks>
        public BaseRemote.RmtReturnStatus ParsePreProcess(string szSender, ref string szCmd, 
                                                          ref System.Collections.ArrayList aParam)
        {
            // AppSync中にリモートで CONF が来ても受け付けない仕様
            if (SaPlatform.AppSyncCtrl.Status == AppSyncControl.Item.APP_SYNC)
            {
                // During APP_SYNC a bare CONF is rejected; CONF: commands with parameters are
                // rejected; MEAS-OFF, CONF: and, outside Native mode, :CONF commands are recorded
                // in AppSyncCtrl.ReceiveCmdStr. Matching is case-sensitive.
                if (string.Compare(szCmd, "CONF") == 0) return BaseRemote.RmtReturnStatus.INVALID_CMD;
            }
            // CONF:xxxはパラメータ不要のため、パラメータ不正エラーとする。
            if (szCmd.StartsWith("CONF:"))
            {
                // Example: a CONF: command with one parameter returns INVALID_PARAM_CNT; with none
                // it continues.
                if (aParam.Count != 0) return BaseRemote.RmtReturnStatus.INVALID_PARAM_CNT;
            }
            // SEQUENCEアプリケーション専用
            if (szCmd == "MEAS-OFF" || szCmd.StartsWith("CONF:"))
            {
                SaPlatform.AppSyncCtrl.ReceiveCmdStr = szCmd;
            }
            if (szCmd.StartsWith(":CONF") && (SaPlatform.Remote.RmtLangMode != RemoteLanguage.Mode.Native))
            {
                SaPlatform.AppSyncCtrl.ReceiveCmdStr = szCmd;
            }
            // The hook's changes come back through the ref parameters; the result is SUCCESS
            // whatever it does.
            this.ParsePreProcessImpl(szSender, ref szCmd, ref aParam);
            return BaseRemote.RmtReturnStatus.SUCCESS;
        }

        /// <summary>
        /// リモートコマンドとパラメータ配列をパースの前に実行する
        /// (検証用の実体処理)
        /// </summary>
        /// <param name="szSender">送信元</param>
        /// <param name="szCmd">コマンド文字列</param>
        /// <param name="aParam">パラメータリスト</param>
        /// <returns>成功失敗</returns>
        /// <remarks>
        /// </remarks>
        protected virtual void ParsePreProcessImpl(string szSender, ref string szCmd,
                                                   ref System.Collections.ArrayList aParam)
        {
        }

        /// <summary>リモートコマンドをパース前実行する</summary>
        /// <param name="szSender">送信元</param>
        /// <param name="szCmd">コマンド文字列</param>
        /// <param name="aParam">パラメータリスト</param>
        /// <returns>成功失敗</returns>
        /// <remarks>
        /// </remarks>
        public void RemoteExecutePreProcess(string szSender, string szCmd, 
                                                   System.Collections.ArrayList aParam)
        {
            this.RemoteExecutePreProcessImpl(szSender, szCmd, aParam);
        }

        /// <summary>リモートコマンドをパース前実行する</summary>
        /// <param name="szSender">送信元</param>
        /// <param name="szCmd">コマンド文字列</param>
        /// <param name="aParam">パラメータリスト</param>
        /// <returns>成功失敗</returns>
        /// <remarks>
        /// </remarks>
        protected virtual void RemoteExecutePreProcessImpl(string szSender, string szCmd,
                                                   System.Collections.ArrayList aParam)
        {
        }

        /// <summary>
        /// AppNameを含む独自のコマンドリストにあれば true を返却
        /// </summary>
        public bool IsPrivateCommand(string szCmd)
        {
            return this.IsPrivateCommandImpl(szCmd);
        }

        /// <summary>
        /// AppNameを含む独自のコマンドリストにあれば true を返却
        /// ※検証用の実体
        /// </summary>
        protected virtual bool IsPrivateCommandImpl(string szCmd)
        {
            // The base document has no private commands.
            return false;
        }

        /// <summary>
        /// リモートコマンドがメッセージを消去するかどうか
        /// </summary>
        /// <param name="szSender">送信元</param>
        /// <param name="szCmd">コマンド文字列</param>
        /// <param name="aParam">パラメータリスト</param>
        public bool IsEraseMessageCommand(string szSender, string szCmd, System.Collections.ArrayList aParam)
        {
            return this.IsEraseMessageCommandImpl(szSender, szCmd, aParam);
        }

        /// <summary>
        /// リモートコマンドがメッセージを消去するかどうか
        /// ※検証用の実体
        /// </summary>
        protected virtual bool IsEraseMessageCommandImpl(string szSender, string szCmd, System.Collections.ArrayList aParam)
        {
            // The base treats every remote command as one that erases messages.
            return true;
        }
        #endregion Remote

        /// <summary>リモート操作中に表示更新抑制したパラメータ通知を送る</summary>
        protected virtual void SendNotNotifyParam()
        {
            // Re-sends slot 5's title as a TITLE update through OnParamChange; OnChangeDisplay
            // calls this when the display turns on, so it reaches the view unless stocking is
            // still on.
            ParamBaseDoc param = SaParamArray[5];
            this.OnParamChange(param.ID, TargetProperty.TITLE, param.strTitle);
        }
    }
    #endregion メソッド
}
