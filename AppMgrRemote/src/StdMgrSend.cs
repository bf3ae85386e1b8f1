/*
 * Sends manager commands and queries to registered application clients through asynchronous
 * delegate calls, and turns each remote reply, failure or timeout into an integer result for the
 * caller. A send first registers a CmdInfo in m_CmdList, then issues one BeginInvoke per receiver,
 * then blocks on each receiver's ReturnInfo until OnCmdAsyncCallback, OnQryAsyncCallback or
 * OnTimeOut writes IntReturn into it. The callbacks find that ReturnInfo by command name and
 * receiver, so the CmdInfo must be in the list before dispatch and is removed only after the wait
 * ends. While a cancel runs, CancelTarget makes CheckReservedCancel refuse new sends. The client
 * table is shared with the constructor's caller and is guarded by locking this instance.
 */
using System;
using System.Collections;
using System.Timers;
using System.Windows.Forms;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Messaging;
using LogWrapper;

namespace AppMgrRemote
{
	// -------------------------------------------------------
	/// <summary>
	/// Appfw-Manager用RemoteClass
	/// </summary>
	// -------------------------------------------------------
	public class StdMgrSend
	{

		#region Private変数

		/// <summary>
		/// Maps application name to ClientInfo. It is the same Hashtable object the constructor
		/// received, so registrations made here and by the owner are visible to both.
		/// </summary>
		private Hashtable		m_RemoteClient;			// 各アプリケーションに登録されたchannelを保存
		/// <summary>
		/// Holds every in-flight CmdInfo, and the callbacks and the timer handler look results up
		/// here. Once DisposeCmdInfo removes an entry, those lookups return null and late replies
		/// are dropped without error.
		/// </summary>
		private CmdList			m_CmdList;
		/// <summary>
		/// Default timeout, used by SendCmdExt and SendQryExt whenever the caller passes zero or
		/// less.
		/// </summary>
		private int				m_TimeOut;				// 送信/受信タイムアウト時間
        /// <summary>
        /// Written after each SendCmd overload completes, under the instance lock.
        /// </summary>
        private string          m_PreCmd;               // 前回送信したコマンド
        /// <summary>
        /// Null when no cancel is running. It holds "ALL" or one receiver name while SendCmdCancel
        /// or SendCmdSingleCancel waits, and during that time CheckReservedCancel rejects matching
        /// sends.
        /// </summary>
        private string          m_CancelTarget;         // 現在Cancel処理中のTarget名
        /// <summary>
        /// Both callbacks are created once in SetRemoteEvent, and every BeginInvoke reuses the same
        /// instances.
        /// </summary>
        private AsyncCallback   m_CmdCallback;          // Cmd送信でのRemote先結果送信Callback
        private AsyncCallback   m_QryCallback;          // Qry送信でのRemote先結果送信Callback
        #endregion

		/// <summary>コンストラクタ</summary>
        public StdMgrSend(Hashtable remoteClient, int timeout)
        {
            // Stored by reference, so the table stays shared with the caller.
            m_RemoteClient = remoteClient;
            m_TimeOut = timeout;

            m_CmdList = new CmdList();
            m_PreCmd = null;
            m_CancelTarget = null;

            // Must run before any send, because CmdDispatch and SendQry hand these callbacks to
            // BeginInvoke. Without them no reply would ever be written into m_CmdList.
            SetRemoteEvent();
        }

        #region property

        /// <summary>Cancel処理対象ターゲット</summary>
        private string CancelTarget
        {
            // Uses the same lock as the registration methods and the cancel loops, so a value
            // written on one thread is seen by CheckReservedCancel on another.
            get { lock (this) { return m_CancelTarget; } }
            set { lock (this) { m_CancelTarget = value; } }
        }

        private Hashtable RemoteClient
        {
            // Only fetching the reference happens under the lock. GetReceivers enumerates the
            // table after the lock is released.
            get { lock (this) { return m_RemoteClient; } }
        }
        #endregion


        /// <summary>
		/// 各アプリケーションのRemoteChannleを追加します
		/// </summary>
		/// <param name="appname">アプリケーション名</param>
		/// <param name="cl">各アプリのappwf-client</param>
		/// <param name="used">MGR msg送信の有無</param>
		public void AddRemoteClient(string appname, StdAppRecv cl, bool used)
        {
            lock (this)
            {
                // A name that is already registered keeps its first ClientInfo, and the new client
                // and flag are ignored. To re-register, call RemoveRemoteClient first.
                if (false == m_RemoteClient.Contains(appname))
                {
                    ClientInfo clInfo = new ClientInfo();

                    clInfo.cl = cl;
                    clInfo.used = used;

                    // The used flag only filters the "ALL" expansion in GetReceivers. An app with
                    // used false can still be addressed by name.
                    m_RemoteClient[appname] = clInfo;
                }
            }
        }

		/// <summary>
		/// 各アプリケーションのRemoteChannleを削除します
		/// </summary>
		/// <param name="appname">アプリケーション名</param>
		public void RemoveRemoteClient(string appname)
        {
            lock (this)
            {
                // Hashtable.Remove does nothing for an unknown name. A later CmdDispatch to this
                // name returns ERR_OTHERWISE.
                m_RemoteClient.Remove(appname);
            }
        }

        /// <summary>
		/// remote clientのused情報を更新する
		/// </summary>
		/// <param name="appname">アプリケーション名</param>
		/// <param name="used">Mgr msg送信有無</param>
		public void UpdateRemoteUsed(string appname, bool used)
        {
            lock (this)
            {
                if (m_RemoteClient.Contains(appname))
                {
                    // ClientInfo is a class, so changing the fetched object updates the table
                    // entry in place. An unknown name is ignored.
                    ClientInfo clloc = (ClientInfo)m_RemoteClient[appname];
                    clloc.used = used;
                }
            }
        }

		/// <summary>
		/// Single-target or broadcast send. "ALL" expands to every registered app whose used flag
		/// is set, RemoteLib.ArrayListToString flattens the parameter list into one string, and one
		/// timeout covers the whole command. timeoutApps receives the receivers that timed out.
		/// </summary>
		public int SendCmdExt(string sender, string receiver, string cmd, ArrayList param, bool sync, int timeout, out ArrayList timeoutApps)
        {
            // timeout設定してない場合は、init時の設定内容へ
            if (timeout <= 0) timeout = m_TimeOut;

            string strparams;
            RemoteLib.ArrayListToString(param, out strparams);

            ArrayList recvs = new ArrayList();
            GetReceivers(receiver, ref recvs);

            // Example: a timeout of 0 with a constructor timeout of 5000 reaches SendCmd as 5000.
            int ret = SendCmd(sender, recvs, cmd, strparams, sync, timeout, out timeoutApps);

            return ret;
        }

		/// <summary>
		/// Variant with per-receiver timeouts. Receivers are used exactly as given, with no "ALL"
		/// expansion, so an "ALL" entry is looked up as an app name and fails in CmdDispatch. The
		/// timeouts list is passed on without the m_TimeOut fallback.
		/// </summary>
		public int SendCmdExt(string sender, ArrayList receivers, string cmd, ArrayList param, bool sync, ArrayList timeouts, out ArrayList timeoutApps)
        {
            string strparams;
            RemoteLib.ArrayListToString(param, out strparams);

            int ret = SendCmd(sender, receivers, cmd, strparams, sync, timeouts, out timeoutApps);

            return ret;
        }

        /// <summary>
        /// Cancels every in-flight command. It stops their timers, resets every receiver result to
        /// Val.Init, and sends the remote CANCEL to the collected receivers without waiting for
        /// replies. CancelTarget stays "ALL" for about 500 ms, so new sends are refused during that
        /// time. Always returns 0.
        /// </summary>
        public int SendCmdCancel()
        {
            int ret = 0;

            int i,j;
            ReturnInfo ri;
            CmdInfo ci;
            ArrayList reminders = new ArrayList();

            // cancelコマンド送信中も以降の要求コマンドを格納
            // システムエラーからのcancel送信などのケースを鑑み
            // CmdListの排他はとらない
            CancelTarget = "ALL";
            lock (this)
            {
                for (i = 0; i < m_CmdList.Count; i++)
                {
                    ci = (CmdInfo)(m_CmdList[i]);
                    ci.StopTimer();
                    for (j = 0; j < ci.RetInfos.Length; j++)
                    {
                        ri = ci.RetInfos[j];
                        ri.IntReturn = (int)Val.Init;

                        // Cancelコマンド送信対象アプリを抽出
                        if (ri.IntReturn == (int)Val.Init)
                        {
                            // No duplicate check is made, so a receiver that appears in several
                            // pending commands can be listed, and sent a cancel, more than once.
                            reminders.Add(ri.Receiver);
                        }
                    }
                }
            }

            // 抽出アプリに対してCancelコマンドを送信
            for (i = 0; i < reminders.Count; i++)
            {
                // Looked up without the instance lock. A name removed since the loop yields null
                // and is skipped.
                ClientInfo clInfo = (ClientInfo)m_RemoteClient[(string)reminders[i]];
                if (null != clInfo)
                {
                    StdAppRecv cl = clInfo.cl;
 
                    RemoteAsyncDelegate ad = new RemoteAsyncDelegate(cl.SendCmdCancel);
                    // Fire-and-forget call with "MGR" as sender and no callback, so the remote
                    // return value and any remoting exception are never observed.
                    ad.BeginInvoke("MGR", (string)reminders[i], null, null);
                }
            }
            // Remonte側でのCancel処理完了待ち500[msec]
            Application.DoEvents();
            // DoEvents pumps pending Windows Forms messages on the calling thread, and Sleep then
            // blocks that thread for the half second.
            System.Threading.Thread.Sleep(500);
            // Clearing the target re-enables sends to all receivers.
            CancelTarget = null;

            return ret;
        }

        /// <summary>
        /// Cancels only the commands whose receivers include the given name. It stops all their
        /// timers and resets every result of those commands to Val.Init, including the results of
        /// other receivers in the same command. Unlike SendCmdSingleCancel's broadcast counterpart,
        /// it sends nothing to the remote side. Sends that include this receiver are refused for
        /// about 500 ms. Always returns 0.
        /// </summary>
        public int SendCmdSingleCancel(string receiver)
        {
            int ret = 0;

            int i,j;
            ReturnInfo ri;
            CmdInfo ci;

            // cancelコマンド送信中も以降の要求コマンドを格納
            // システムエラーからのcancel送信などのケースを鑑み
            // CmdListの排他はとらない
            CancelTarget = receiver;
            lock (this)
            {
                for (i = 0; i < m_CmdList.Count; i++)
                {
                    ci = (CmdInfo)(m_CmdList[i]);
                    // A broadcast command that includes this receiver is cancelled as a whole.
                    if (ci.ContainsApp(receiver) == true)
                    {
                        ci.StopAllTimer();
                        for (j = 0; j < ci.RetInfos.Length; j++)
                        {
                            ri = ci.RetInfos[j];
                            ri.IntReturn = (int)Val.Init;
                        }
                    }
                }
            }

            // Remonte側でのCancel処理完了待ち500[msec]
            Application.DoEvents();
            System.Threading.Thread.Sleep(500);
            CancelTarget = null;

            return ret;
        }

		/// <summary>
		/// 指定アプリケーションにQueryコマンドを送信します
		/// </summary>
		/// <param name="sender">送信元アプリケーション名</param>
		/// <param name="receiver">送信先アプリケーション名</param>
		/// <param name="cmd">コマンド名</param>
		/// <param name="param">引数</param>
        /// <param name="timeout">タイムアウト時間</param>
        /// <param name="result">結果</param>
		/// <returns>エラー番号(0以外は異常)</returns>
		public int SendQryExt(string sender, string receiver, string cmd, ArrayList param, int timeout, out object result)
        {
            int ret = (int)Ret.ERR_OTHERWISE;
            result = null;

            // "ALL" is refused for queries because a query returns one result object from one
            // receiver.
            if (receiver == "ALL")
            {
                return (int)Ret.ERR_OTHERWISE;
            }

            // timeout設定してない場合は、init時の設定内容へ
            if (timeout <= 0) timeout = m_TimeOut;

            ArrayList recvs = new ArrayList();
            recvs.Add(receiver);
            // A one-element list is built because CheckReservedCancel takes a receiver list.
            ret = CheckReservedCancel(sender, recvs, cmd);
            if (ret != (int)Ret.SUCCESS)
            {
                return ret;
            }

            string strparams;
            RemoteLib.ArrayListToString(param, out strparams);
            ret = SendQry(sender, receiver, cmd, strparams, timeout, out result);
            return ret;
        }

        //----------------------------------------
        public int CheckReservedCancel(string sender, ArrayList receivers, string cmd)
        {
            // Returns Ret.SUCCESS when no cancel is running. During an "ALL" cancel every send is
            // refused: RCPRM gets ERR_FUNCTION_CALL and everything else gets ERR_CANCEL_CALLED.
            // During a single-target cancel, only lists containing that name are refused. Example:
            // with target "B", [A,B] gives ERR_CANCEL_CALLED and [A] gives SUCCESS.
            if (CancelTarget != null)
            {
                if (CancelTarget == "ALL")
                {
                    if (cmd == "RCPRM")
                    {
                        return (int)Ret.ERR_FUNCTION_CALL;
                    }
                    else
                    {
                        return (int)Ret.ERR_CANCEL_CALLED;
                    }
                }
                else if (receivers.Contains(CancelTarget) == true)
                {
                    return (int)Ret.ERR_CANCEL_CALLED;
                }
            }
            return (int)Ret.SUCCESS;
        }

        /// <summary>
        /// RemoteCallbackMethod取得登録
        /// </summary>
        //----------------------------------------
        private void SetRemoteEvent()
        {
            // Delegate BeginInvoke runs these callbacks on thread-pool threads when the remote
            // call completes.
            m_CmdCallback = new AsyncCallback(OnCmdAsyncCallback);
            m_QryCallback = new AsyncCallback(OnQryAsyncCallback);
        }

        //----------------------------------------
        private void GetReceivers(string receiver, ref ArrayList recvs)
        {
            // Only an exact "ALL" expands. Apps are added in Hashtable enumeration order, which is
            // unspecified. Example: {A used, B unused, C used} gives A and C, in no fixed order.
            if (receiver == "ALL")
            {
                foreach (DictionaryEntry s in RemoteClient)
                {
                    ClientInfo clInfo = (ClientInfo)s.Value;
                    if (clInfo.used == true)
                    {
                        // 送信先アプリの抽出
                        recvs.Add(s.Key);
                    }
                }
            }
            else
            {
                // The name is not checked here. An unknown name fails later in CmdDispatch with
                // ERR_OTHERWISE.
                recvs.Add(receiver);
            }
        }

        /// <summary>
        /// 　指定アプリケーションにコマンドを送信
        /// </summary>
        //----------------------------------------
        private int SendCmd(string sender, ArrayList recvs, string cmd, string strparams, bool sync, int timeout, out ArrayList timeoutApps)
        {
            // Send with a shared timeout. With one receiver, or with sync true, each reply is
            // awaited right after its dispatch, and the loop stops at the first failure. With
            // several receivers and sync false, all are dispatched first and the results are
            // collected by GetAsyncReturnVal.
            int ret = (int)Ret.ERR_OTHERWISE;
            timeoutApps = new ArrayList();

            // A refusal returns before any CmdInfo exists, so nothing needs disposing.
            ret=CheckReservedCancel(sender, recvs, cmd);
            if (ret != (int)Ret.SUCCESS)
            {
                return ret;
            }

            CmdInfo cinfo = CreateCmdInfo(cmd, recvs, timeout);
            // Started once, before the first dispatch. In sync mode, time spent waiting on earlier
            // receivers counts against later ones.
            cinfo.StartTimer();

            //----- send command -----
            for (int i = 0; i < recvs.Count; i++)
            {
                string recv = (string)recvs[i];
                // CmdDispatch only reports whether the call was started. The remote result arrives
                // later through OnCmdAsyncCallback.
                ret = CmdDispatch(sender, recv, cmd, strparams, i);

                // 同期呼び出し処理
                if (((sync == true) || (recvs.Count == 1)) && (ret == (int)Ret.SUCCESS))
                {
                    // レスポンス待ち
                    cinfo.RetInfos[i].WaitEvent();

                    // Example: sync with [A,B,C], where B times out. ret becomes ERR_TIMEOUT,
                    // timeoutApps is [B], and C is never sent to.
                    if (cinfo.RetInfos[i].IntReturn != (int)Ret.SUCCESS)
                    {
                        ret = cinfo.RetInfos[i].IntReturn;
                        // 異常終了
                        if (ret == (int)Ret.ERR_TIMEOUT)
                        {
                            timeoutApps.Add(cinfo.RetInfos[i].Receiver);
                        }
                        break;
                    }
                }
                else if (ret != (int)Ret.SUCCESS)
                {
                    // cmd送信中に異常が発生した場合
                    cinfo.RetInfos[i].Event = null;
                    // Event is cleared so GetAsyncReturnVal reads this stored error instead of
                    // waiting for a reply that will never come.
                    cinfo.RetInfos[i].IntReturn = ret;
                    // In sync mode the remaining receivers are not sent to. In async mode the
                    // others still get the command.
                    if (sync == true)
                    {
                        break;
                    }
                }
            }

            // 非同期要求の場合
            if ((recvs.Count > 1) && (sync == false))
            {
                // Example: [A,B,C] where A replies OK, B's dispatch failed and C times out. B's
                // stored ERR_OTHERWISE is read without waiting, then C's ERR_TIMEOUT replaces it,
                // and timeoutApps is [C].
                ret = GetAsyncReturnVal(cinfo, timeoutApps);

            }

            // コマンド一式処理しているものがあればremotePc側で止める
            DisposeCmdInfo(cinfo);

            // Recorded whether the send succeeded or failed, but not when CheckReservedCancel
            // refused it.
            lock (this)
            {
                m_PreCmd = cmd;
            }
            // With an empty receiver list, such as "ALL" with no used apps, the loop does nothing
            // and the SUCCESS from CheckReservedCancel is returned.
            return ret;
        }
        /// <summary>
        /// 　指定アプリケーションにコマンドを送信
        /// </summary>
        //----------------------------------------
        private int SendCmd(string sender, ArrayList recvs, string cmd, string strparams, bool sync, ArrayList timeouts, out ArrayList timeoutApps)
        {
            // Send with per-receiver timeouts. In sync mode each receiver's own timer starts just
            // before its dispatch, so a slow receiver does not shorten the next one's time. In
            // async mode one command-wide timer is started instead.
            int ret = (int)Ret.ERR_OTHERWISE;
            timeoutApps = new ArrayList();

            ret = CheckReservedCancel(sender, recvs, cmd);
            if (ret != (int)Ret.SUCCESS)
            {
                return ret;
            }

            CmdInfo cinfo = CreateCmdInfo(cmd, recvs, timeouts);
            if (sync == false)
            {
                cinfo.StartTimer();
            }

            //---送信処理---
            for (int i = 0; i < recvs.Count; i++)
            {
                if (sync == true)
                {
                    cinfo.RetInfos[i].StartTimer();
                }
                string recv = (string)recvs[i];
                ret = CmdDispatch(sender, recv, cmd, strparams, i);

                // 同期呼び出し処理
                if (((sync == true) || (recvs.Count == 1)) && (ret == (int)Ret.SUCCESS))
                {
                    // レスポンス待ち
                    cinfo.RetInfos[i].WaitEvent();

                    if (cinfo.RetInfos[i].IntReturn != (int)Ret.SUCCESS)
                    {
                        ret = cinfo.RetInfos[i].IntReturn;
                        // 異常終了
                        if (ret == (int)Ret.ERR_TIMEOUT)
                        {
                            timeoutApps.Add(cinfo.RetInfos[i].Receiver);
                        }
                        break;
                    }
                }
                else if (ret != (int)Ret.SUCCESS)
                {
                    // cmd送信中に異常が発生した場合
                    cinfo.RetInfos[i].Event = null;
                    // There is no break here. Even with sync true, a receiver whose dispatch
                    // failed is skipped and the next one is still sent to, unlike the
                    // shared-timeout overload.
                    cinfo.RetInfos[i].IntReturn = ret;
                }
            }

            // 非同期要求の場合
            if (recvs.Count > 1)
            {
                // Runs for any multi-receiver send, sync included, and recomputes ret over the
                // stored results of all receivers.
                ret = GetAsyncReturnVal(cinfo, timeoutApps);
            }

            //---異常確定後停止処理---
            // コマンド一式処理しているものがあればremotePc側で止める
            DisposeCmdInfo(cinfo);

            lock (this)
            {
                m_PreCmd = cmd;
            }
            return ret;
        }

        //----------------------------------------
        /// <summary>
        ///　CmdInfoオブジェクト作成
        /// </summary>
        //----------------------------------------
        private CmdInfo CreateCmdInfo(string cmd, ArrayList recvs, int timeout)
        {
            CmdInfo cinfo;
            lock (this)
            {
                // The CmdInfo is added under the lock before it is returned. It is therefore in
                // m_CmdList before any BeginInvoke, so a fast callback or timer can find it.
                cinfo = new CmdInfo(cmd, new ElapsedEventHandler(OnTimeOut), timeout, recvs);
                m_CmdList.Add(cinfo);
            }
            return cinfo;
        }
        //----------------------------------------
        /// <summary>
        ///　CmdInfoオブジェクト作成
        /// </summary>
        //----------------------------------------
        private CmdInfo CreateCmdInfo(string cmd, ArrayList recvs, ArrayList timeouts)
        {
            CmdInfo cinfo;
            lock (this)
            {
                // Same as the single-timeout overload, except the timeouts list is handed to
                // CmdInfo along with recvs.
                cinfo = new CmdInfo(cmd, new ElapsedEventHandler(OnTimeOut), timeouts, recvs);
                m_CmdList.Add(cinfo);
            }
            return cinfo;
        }

        //----------------------------------------
        /// <summary>
        ///　CmdInfoオブジェクト破棄
        /// </summary>
        //----------------------------------------
        private void DisposeCmdInfo(CmdInfo cmdInfo)
        {
            lock (this)
            {
                // Removal comes first, so callbacks arriving afterwards find no ReturnInfo and
                // drop their result. Every shown send path calls this for the CmdInfo it created,
                // whether the send succeeded, failed or threw.
                m_CmdList.Remove(cmdInfo);
                cmdInfo.Dispose();
            }
        }

        /// <summary>
        /// 　指定アプリケーションにコマンドを送信
        /// </summary>
        //----------------------------------------
        private int CmdDispatch(string sender, string receiver, string cmd, string strparams, int index)
        {
            // Starts the remote call for one receiver and returns at once. SUCCESS here means only
            // that BeginInvoke was issued.
            int ret = (int)Ret.SUCCESS;

            // The Hashtable indexer returns null for a missing name, which yields ERR_OTHERWISE
            // without an exception.
            ClientInfo clInfo = (ClientInfo)m_RemoteClient[receiver];
            if (null == clInfo)
            {
                return (int)Ret.ERR_OTHERWISE;
            }
            StdAppRecv cl = clInfo.cl;

            RemoteAsyncDelegate ad;
            RemoteAsyncDelegateParam adp;
            RemoteAsyncDelegateCmdParam adcp;
            ReturnInfo rInfo;

            // CmdListPos travels as the AsyncState and brings cmd and receiver back to the
            // callback, which uses them as the key into m_CmdList.
            CmdListPos cLstPos = new CmdListPos(cmd, receiver);

            try
            {
                switch (cmd)
                {
                    case "READY":
                        ad = new RemoteAsyncDelegate(cl.SendCmdReady);
                        // Exactly one of the three delegate slots is set per call.
                        // OnCmdAsyncCallback checks them in order to decide which delegate type to
                        // cast before EndInvoke.
                        cLstPos.VoidDelegate= ad;
                        ad.BeginInvoke(sender, receiver, m_CmdCallback, cLstPos);
                        break;
                    case "REMOTE":
                        ad = new RemoteAsyncDelegate(cl.SendCmdRemote);
                        cLstPos.VoidDelegate = ad;
                        ad.BeginInvoke(sender, receiver, m_CmdCallback, cLstPos);
                        break;
                    case "RELEASE":
                        ad = new RemoteAsyncDelegate(cl.SendCmdRelease);
                        cLstPos.VoidDelegate= ad;
                        ad.BeginInvoke(sender, receiver, m_CmdCallback, cLstPos);
                        break;
                    case "PRESET":
                        adp = new RemoteAsyncDelegateParam(cl.SendCmdPreset);
                        cLstPos.ParamDelegate = adp;
                        adp.BeginInvoke(sender, receiver, strparams, m_CmdCallback, cLstPos);
                        break;
                    case "GOTOLOCAL_APP":
                        ad = new RemoteAsyncDelegate(cl.SendCmdLocal);
                        cLstPos.VoidDelegate= ad;
                        ad.BeginInvoke(sender, receiver, m_CmdCallback, cLstPos);
                        break;
                    case "TERMINATE":
                        ad = new RemoteAsyncDelegate(cl.SendCmdTerminate);
                        // Sent with no callback, so only OnTimeOut could otherwise write this
                        // receiver's result. It is set to SUCCESS here instead.
                        ad.BeginInvoke(sender, receiver, null, null);
                        // Looks up by (cmd, receiver), which returns the first matching pending
                        // CmdInfo.
                        rInfo = m_CmdList[cLstPos.Cmd, receiver];
                        if (rInfo != null)
                        {
                            rInfo.IntReturn = (int)Ret.SUCCESS;
                        }
                        break;
                    case "WNDSTAT":
                        adp = new RemoteAsyncDelegateParam(cl.SendCmdWndStat);
                        // Like TERMINATE, this is fire-and-forget, and its result is marked
                        // SUCCESS immediately.
                        adp.BeginInvoke(sender, receiver, strparams, null, null);
                        rInfo = m_CmdList[cLstPos.Cmd, receiver];
                        if (rInfo != null)
                        {
                            rInfo.IntReturn = (int)Ret.SUCCESS;
                        }
                        break;
                    case "DISPLAY":
                        adp = new RemoteAsyncDelegateParam(cl.SendCmdDisplay);
                        cLstPos.ParamDelegate= adp;
                        adp.BeginInvoke(sender, receiver, strparams, m_CmdCallback, cLstPos);
                        break;
                    case "REMDISP":
                        adp = new RemoteAsyncDelegateParam(cl.SendCmdRemDisp);
                        cLstPos.ParamDelegate= adp;
                        adp.BeginInvoke(sender, receiver, strparams, m_CmdCallback, cLstPos);
                        break;
                    case "SVPRM":
                        adp = new RemoteAsyncDelegateParam(cl.SendCmdSvPrm);
                        cLstPos.ParamDelegate = adp;
                        adp.BeginInvoke(sender, receiver, strparams, m_CmdCallback, cLstPos);
                        break;
                    case "RCPRM":
                        adp = new RemoteAsyncDelegateParam(cl.SendCmdRcPrm);
                        cLstPos.ParamDelegate = adp;
                        adp.BeginInvoke(sender, receiver, strparams, m_CmdCallback, cLstPos);
                        break;
                    case "SYSTEM_MAINTE_APP":
                        adp = new RemoteAsyncDelegateParam(cl.SendCmdSystem);
                        cLstPos.ParamDelegate = adp;
                        adp.BeginInvoke(sender, receiver, strparams, m_CmdCallback, cLstPos);
                        break;
                    case "CANCEL":
                        ad = new RemoteAsyncDelegate(cl.SendCmdCancel);
                        cLstPos.VoidDelegate= ad;
                        ad.BeginInvoke(sender, receiver, m_CmdCallback, cLstPos);
                        break;
                    case "WARMUP":
                        ad = new RemoteAsyncDelegate(cl.SendCmdWarmUp);
                        cLstPos.VoidDelegate= ad;
                        ad.BeginInvoke(sender, receiver, m_CmdCallback, cLstPos);
                        break;
                    case "ENDWARMUP":
                        ad = new RemoteAsyncDelegate(cl.SendCmdEndWarmUp);
                        cLstPos.VoidDelegate= ad;
                        ad.BeginInvoke(sender, receiver, m_CmdCallback, cLstPos);
                        break;
                    case "CLS":
                        ad = new RemoteAsyncDelegate(cl.SendCmdCls);
                        cLstPos.VoidDelegate= ad;
                        ad.BeginInvoke(sender, receiver, m_CmdCallback, cLstPos);
                        break;
                    case "LOCKPANELKEY":
                        ad = new RemoteAsyncDelegate(cl.SendCmdLockPanelKey);
                        cLstPos.VoidDelegate = ad;
                        ad.BeginInvoke(sender, receiver, m_CmdCallback, cLstPos);
                        break;
                    case "UNLOCKPANELKEY":
                        ad = new RemoteAsyncDelegate(cl.SendCmdUnlockPanelKey);
                        cLstPos.VoidDelegate = ad;
                        ad.BeginInvoke(sender, receiver, m_CmdCallback, cLstPos);
                        break;
                    case "CLOSESUBWND":
                        adp = new RemoteAsyncDelegateParam(cl.SendCmdCloseSubWnd);
                        cLstPos.ParamDelegate = adp;
                        adp.BeginInvoke(sender, receiver, strparams, m_CmdCallback, cLstPos);
                        break;
                    case "RMTLANGMODE":
                        adp = new RemoteAsyncDelegateParam(cl.SendCmdRmtLangMode);
                        cLstPos.ParamDelegate = adp;
                        adp.BeginInvoke(sender, receiver, strparams, m_CmdCallback, cLstPos);
                        break;
                    case "MEASRESMODE":
                        adp = new RemoteAsyncDelegateParam(cl.SendCmdMeasResMode);
                        cLstPos.ParamDelegate = adp;
                        adp.BeginInvoke(sender, receiver, strparams, m_CmdCallback, cLstPos);
                        break;

                    // 以下拡張
                    // 特殊ロジックを使うコマンドは上記に追加
                    default:
                        // Any command not listed above goes through the generic SendCmdExt, which
                        // also receives the command name. Example: "FOO" becomes
                        // SendCmdExt(sender, receiver, "FOO", strparams).
                        adcp = new RemoteAsyncDelegateCmdParam(cl.SendCmdExt);
                        cLstPos.CmdDelegate = adcp;
                        adcp.BeginInvoke(sender, receiver, cmd, strparams, m_CmdCallback, cLstPos);
                        break;
                }
            }
            catch (Exception)
            {
                // Only exceptions from creating or starting the call land here. Failures inside
                // the remote call surface later, in the callback.
                ret = (int)Ret.ERR_OTHERWISE;
            }
            return ret;
        }
        /// <summary>
        /// 指定アプリケーション達の処理結果を取得
        /// </summary>
        /// <param name="cmdInfo">送信コマンド情報</param>
        /// <param name="TimeoutApp">タイムアウトしたアプリ名の格納先</param>
        /// <returns>処理結果</returns>
        //----------------------------------------
        private int GetAsyncReturnVal(CmdInfo cmdInfo, ArrayList TimeoutApp)
        {
            // Waits on each receiver in turn, skipping those whose Event was cleared after a
            // failed dispatch, and merges the results. Any timeout makes the result ERR_TIMEOUT
            // and adds that receiver to TimeoutApp. Otherwise the last non-success value wins.
            int ret = (int)Ret.SUCCESS;

            //受信処理
            for (int i = 0; i < cmdInfo.RetInfos.Length; i++)
            {
                if (cmdInfo.RetInfos[i].Event != null)
                {
                    // レスポンス待ち
                    cmdInfo.RetInfos[i].WaitEvent();
                }

                int returnVal = cmdInfo.RetInfos[i].IntReturn;

                if (returnVal != (int)Ret.SUCCESS)
                {
                    if (ret != (int)Ret.ERR_TIMEOUT)
                    {
                        // Example: [SUCCESS, E1, E2] gives E1 and then E2, so E2 is returned. For
                        // [E1, ERR_TIMEOUT, E2], ERR_TIMEOUT is kept.
                        ret = returnVal;
                    }
                    // 異常終了
                    if (returnVal == (int)Ret.ERR_TIMEOUT)
                    {
                        // Every timed-out receiver is listed, not just the first.
                        TimeoutApp.Add(cmdInfo.RetInfos[i].Receiver);
                        ret = returnVal;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// 指定アプリケーションにQueryコマンドを送信
        /// </summary>
        //----------------------------------------
        private int SendQry(string sender, string receiver, string cmd, string strparams, int timeout, out object result)
        {
            // Sends one query and blocks until OnQryAsyncCallback or OnTimeOut fills the single
            // ReturnInfo. A missing client gives ERR_OTHERWISE after the CmdInfo created for it is
            // disposed.
            int ret = (int)Ret.ERR_OTHERWISE;

            int index = 0;
            result = null;

            ArrayList recvs = new ArrayList();
            recvs.Add(receiver);
            CmdInfo cInfo = CreateCmdInfo(cmd, recvs, timeout);
            RemoteAsyncDelegateQryExt ad;

            ClientInfo clInfo = (ClientInfo)m_RemoteClient[receiver];
            if (null == clInfo)
            {
                DisposeCmdInfo(cInfo);
                return ret;
            }
            StdAppRecv cl = clInfo.cl;

            ad = new RemoteAsyncDelegateQryExt(cl.SendQryExt);

            //----- pass of sending -----
            try
            {
                cInfo.StartTimer();

                CmdListPos cLstPos = new CmdListPos(cmd, receiver);

                // レスポンス待ち
                ad.BeginInvoke(sender, receiver, cmd, strparams, out result, m_QryCallback, cLstPos);
                // Index 0 is the only ReturnInfo because recvs has one entry.
                cInfo.RetInfos[index].WaitEvent();
                ret = cInfo.RetInfos[index].IntReturn;
                if (ret == (int)Ret.SUCCESS)
                {
                    // Only on success is result taken from the ObjResult stored by
                    // OnQryAsyncCallback.
                    result = cInfo.RetInfos[index].ObjResult;
                }


            }
            catch (Exception)
            {
                // Exceptions from BeginInvoke or from the wait become ERR_OTHERWISE.
                ret = (int)Ret.ERR_OTHERWISE;
            }
            // コマンド一式処理しているものがあればremotePc側で止める
            DisposeCmdInfo(cInfo);

            return ret;
        }

        /// <summary>
        /// タイムアウト時のハンドラー
        /// </summary>
        /// <param name="sender">タイマ</param>
        /// <param name="eventArgs">イベント引数</param>
        //----------------------------------------
        private void OnTimeOut(Object sender, ElapsedEventArgs eventArgs)
        {
            // The timer lookup also sets RetInfoIdx: -1 for a command-wide timer, otherwise the
            // index of the receiver whose own timer fired. A timer whose CmdInfo has already been
            // disposed yields null and is ignored.
            CmdInfo cInfo = m_CmdList[(System.Timers.Timer)sender];
            if (cInfo != null)
            {
                if (cInfo.RetInfoIdx < 0)
                {
                    for (int j = 0; j < cInfo.RetInfos.Length; j++)
                    {
                        // A command-wide timeout assigns ERR_TIMEOUT to every receiver
                        // unconditionally. Example: [SUCCESS, pending] becomes [ERR_TIMEOUT,
                        // ERR_TIMEOUT].
                        cInfo.RetInfos[j].IntReturn = (int)Ret.ERR_TIMEOUT;
                    }
                }
                else
                {
                    cInfo.RetInfos[cInfo.RetInfoIdx].IntReturn = (int)Ret.ERR_TIMEOUT;
                }
            }
        }
        //----------------------------------------
        private void OnCmdAsyncCallback(IAsyncResult asyncResult)
        {
            // EndInvoke returns the remote method's int. Any remoting or remote exception becomes
            // ERR_OTHERWISE.
            int result = (int)Ret.SUCCESS;
            CmdListPos cLstPos = null;
            try
            {
                cLstPos = (CmdListPos)asyncResult.AsyncState;

                // The cast must match the delegate that was actually invoked, which CmdDispatch
                // recorded by setting exactly one slot.
                if (cLstPos.VoidDelegate != null)
                {
                    RemoteAsyncDelegate ad = (RemoteAsyncDelegate)((AsyncResult)asyncResult).AsyncDelegate;
                    result = ad.EndInvoke(asyncResult);
                }
                else if (cLstPos.ParamDelegate != null)
                {
                    RemoteAsyncDelegateParam ad = (RemoteAsyncDelegateParam)((AsyncResult)asyncResult).AsyncDelegate;
                    result = ad.EndInvoke(asyncResult);
                }
                else if (cLstPos.CmdDelegate != null)
                {
                    RemoteAsyncDelegateCmdParam ad = (RemoteAsyncDelegateCmdParam)((AsyncResult)asyncResult).AsyncDelegate;
                    result = ad.EndInvoke(asyncResult);
                }
            }
            catch
            {
                result = (int)Ret.ERR_OTHERWISE;
            }
            finally
            {
                // Written in finally, so failed completions also reach the waiting sender. If the
                // CmdInfo has already been disposed, the lookup returns null and the result is
                // dropped.
                ReturnInfo rInfo = m_CmdList[cLstPos.Cmd, cLstPos.Recv];
                if (rInfo != null)
                {
                    rInfo.IntReturn = result;
                }
            }
        }
        //----------------------------------------
        private void OnQryAsyncCallback(IAsyncResult asyncResult)
        {
            // EndInvoke supplies both the int status and, through its out parameter, the queried
            // object.
            int result = (int)Ret.ERR_OTHERWISE;
            object qryret = null;
            try
            {
                RemoteAsyncDelegateQryExt ad = (RemoteAsyncDelegateQryExt)((AsyncResult)asyncResult).AsyncDelegate;
                result = ad.EndInvoke(out qryret, asyncResult);
            }
            catch
            {
                result = (int)Ret.ERR_OTHERWISE;
            }
            finally
            {
                CmdListPos cLstPos = (CmdListPos)asyncResult.AsyncState;
                ReturnInfo rInfo = m_CmdList[cLstPos.Cmd, cLstPos.Recv];
                if (rInfo != null)
                {
                    // The object is kept only on success. It is written before IntReturn, which is
                    // the value SendQry checks before reading ObjResult.
                    if (result == (int)Ret.SUCCESS)
                    {
                        rInfo.ObjResult = qryret;
                    }
                    rInfo.IntReturn = result;
                }
            }
        }



        /// <summary>
        /// コマンド実行時の各アプリ処理結果格納　StdMgrRecv.cs SendCmd…で　受信時に　 CmdList[cmd,receiver] でアクセス
        /// </summary>
        class CmdList : ArrayList
        {
            /// <summary>
            /// Each operation locks the list itself rather than the StdMgrSend instance, so
            /// callbacks and timer threads can search it without the outer lock.
            /// </summary>
            public int Add(CmdInfo cmdinfo)
            {
                lock (this)
                {
                    return base.Add(cmdinfo);
                }
            }

            public void Remove(CmdInfo cmdinfo)
            {
                lock (this)
                {
                    base.Remove(cmdinfo);
                }
            }

            /*----- プロパティ -----*/
            public ReturnInfo this[string cmd, string target]
            {
                get
                {
                    //----- サーチ -----
                    lock (this)
                    {
                        // Linear search in insertion order that returns the first CmdInfo whose
                        // Cmd matches and that has a ReturnInfo for target, or null if none does.
                        // Two pending sends of the same command to the same app both resolve to
                        // the earlier one.
                        for (int i = 0; i < this.Count; i++)
                        {
                            CmdInfo cInfo = (CmdInfo)this[i];
                            if (cInfo.Cmd == cmd)
                            {
                                for (int j = 0; j < cInfo.RetInfos.Length; j++)
                                {
                                    if (cInfo.RetInfos[j].Receiver == target)
                                    {
                                        return (cInfo.RetInfos[j]);
                                    }
                                }
                            }
                        }
                        return null;
                    }
                }
            }

            public CmdInfo this[System.Timers.Timer timer]
            {
                get
                {
                    //----- サーチ -----
                    lock (this)
                    {
                        // A CmdInfo with a command-wide Timer is matched only against that timer.
                        // Its receivers' own timers are searched only when Timer is null. Setting
                        // RetInfoIdx is a side effect that OnTimeOut reads right after the lookup.
                        for (int i = 0; i < this.Count; i++)
                        {
                            CmdInfo cInfo = (CmdInfo)this[i];

                            // 全体タイマ存在判定
                            if (cInfo.Timer != null)
                            {
                                if (cInfo.Timer.Equals(timer))
                                {
                                    cInfo.RetInfoIdx = -1;		// 全体タイマ
                                    return (cInfo);
                                }
                            }
                            else
                            {
                                // 個別タイマ
                                for (int j = 0; j < cInfo.RetInfos.Length; j++)
                                {
                                    ReturnInfo rInfo = cInfo.RetInfos[j];
                                    if (rInfo.Timer.Equals(timer))
                                    {
                                        cInfo.RetInfoIdx = j;
                                        return (cInfo);
                                    }
                                }
                            }
                        }
                        return null;
                    }
                }
            }
        }

        // 送受信Callback用
        class CmdListPos
        {
            /// <summary>
            /// Per-call state handed to BeginInvoke and read back in the callbacks. Only the
            /// delegate slots change after construction.
            /// </summary>
            string m_cmd = null;
            string m_recv = null;


            public CmdListPos(string cmd, string recv)
            {
                m_cmd = cmd;
                m_recv = recv;

                m_VoidDelegate = null;
                m_ParamDelegate = null;
                m_CmdParamDelegate = null;
            }

            #region delegate property
            RemoteAsyncDelegate m_VoidDelegate = null;
            public RemoteAsyncDelegate VoidDelegate
            {
                get { return (m_VoidDelegate); }
                set { m_VoidDelegate = value; }
            }

            RemoteAsyncDelegateParam m_ParamDelegate = null;
            public RemoteAsyncDelegateParam ParamDelegate
            {
                get { return (m_ParamDelegate); }
                set { m_ParamDelegate = value; }
            }
            RemoteAsyncDelegateCmdParam m_CmdParamDelegate = null;
            public RemoteAsyncDelegateCmdParam CmdDelegate
            {
                get { return (m_CmdParamDelegate); }
                set { m_CmdParamDelegate = value; }
            }

            #endregion

            // 送信先受信先のコマンド
            public string Cmd
            {
                get { return (m_cmd); }
            }
            // 送信先受信先のアプリ名
            public string Recv
            {
                get { return (m_recv); }
            }
        }

        // 各アプリのremote client情報
        class ClientInfo
        {
            /// <summary>
            /// ClientInfo is a reference type, so UpdateRemoteUsed can change used in place. cl is
            /// the endpoint that every call to this app goes through.
            /// </summary>
            public StdAppRecv cl;
            public bool used;
        }

        // Remote先呼び出し用delegate
        delegate int RemoteAsyncDelegate(string sender, string receiver);
        /// <summary>
        /// Each signature mirrors the StdAppRecv method it wraps. The Cmd variant adds the command
        /// name for the generic path, and the query variant returns its value through an out
        /// parameter that EndInvoke fills.
        /// </summary>
        delegate int RemoteAsyncDelegateCmdParam(string sender, string receiver, string cmd, string param);
        delegate int RemoteAsyncDelegateParam(string sender, string receiver, string param);
        delegate int RemoteAsyncDelegateQryExt(string sender, string receiver, string cmd, string param, out object result);
    }

    /// <summary>
    /// 戻り値列挙型
    /// </summary>
    // -----------------------------------------------------
    public enum Val
    {
        /// <summary>
        /// Because Init equals ERR_CANCEL_CALLED, a result reset by a cancel reads to the waiting
        /// sender as ERR_CANCEL_CALLED.
        /// </summary>
        Init = (int)Ret.ERR_CANCEL_CALLED,	// 制御コマンド戻り値初期値、又は送信中断
    }

    /// <summary>
    /// Names three delegate shapes, in the same order as the VoidDelegate, ParamDelegate and
    /// CmdDelegate slots of CmdListPos.
    /// </summary>
    public enum eDelegateType
    {
        RemoteDelegate=0,
        RemoteDelegateParam,
        RemoteDelegateCmdParam
    }
}
