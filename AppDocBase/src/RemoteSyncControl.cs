/*
 * Runs a document command synchronously for a remote caller. SyncMeasure pushes a DocMsg onto the
 * document's message queue, signals the queue event, and blocks until another thread calls
 * SyncMeasureEnd. The m_IsSyncMeasure flag turns SyncMeasureEnd into a no-op when no caller is
 * waiting. After waking, SyncMeasure can post a SYNC view message. ConvertSyncReadResultMsgID
 * separately remaps result IDs before they are returned.
 */
using System;
using System.Collections;
using System.Threading;
using AppMainPlatform;

namespace AppDocBase {
    /// <summary>
    /// リモートコマンドをドキュメント制御に送付し、エラーチェックや結果応答を同期して取得するためのクラス。
    /// </summary>
    public class RemoteSyncControl {
        /// <summary>リモート同期制御クラスのインスタンスを生成するデリゲートの型</summary>
        public delegate RemoteSyncControl FactoryDelegate();

        /// <summary>リモート同期制御クラスのインスタンスを生成するデリゲート</summary>
        public static FactoryDelegate m_Factory = new FactoryDelegate(DefaultFactory);

        private static RemoteSyncControl DefaultFactory() {
            return new RemoteSyncControl();
        }

        // 各アプリのドキュメントクラス
        protected AppBaseDocument m_AppDoc = null;

        #region synchronize
        //リモートコマンド応答時、波形測定処理同期用オブジェクト
        protected AutoResetEvent m_SyncMeasure = new AutoResetEvent(false);
        //波形測定処理同期中であるかの判定。
        protected bool m_IsSyncMeasure = false;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        protected RemoteSyncControl() {
            // 各アプリのドキュメントクラスのインスタンスを取得
            m_AppDoc = AppBaseDocument.Instance();
        }

        /// <summary>
        /// サンプル取り込みを同期実行する
        /// </summary>
        /// <returns>戻り値を示すReturnStatus</returns>
        public virtual ReturnStatus SyncMeasure() {
            DocMsg msg = new AppMainPlatform.DocMsg();
            msg.SaDocMsgKind = AppMainPlatform.DocMsgKind.CONTROL;
            msg.Type = AppMainPlatform.DocMsgType.CTRL_APP_CMD;
            msg.Sender = AppMainPlatform.SenderName.Remote;
            // This overload triggers a measurement and skips the view message.
            msg.ID = (long)ParamID.PARAM_TRIG_MEASURE;
            msg.Sync = false;
            return SyncMeasure(msg, false);
        }

        /// <summary>
        /// リモートコマンドを制御に送付し、エラーチェックや結果応答を同期して取得する。
        /// </summary>
        /// <param name="msg">リモートからのコマンド指示データ</param>
        /// <returns>戻り値を示すReturnStatus</returns>
        public virtual ReturnStatus SyncMeasure(DocMsg msg) {
            return SyncMeasure(msg, true);
        }

        /// <summary>
        /// リモートコマンドを制御に送付し、エラーチェックや結果応答を同期して取得する。
        /// </summary>
        /// <param name="msg">リモートからのコマンド指示データ</param>
        /// <param name="IsSendViewMsg">ViewMsg送信の可否</param>
        /// <returns>戻り値を示すReturnStatus</returns>
        public virtual ReturnStatus SyncMeasure(DocMsg msg, bool IsSendViewMsg) {
            ReturnStatus eRet = ReturnStatus.NORMAL;

            // サンプリング(サンプル取り込みを行う指示)
            Queue que = m_AppDoc.MsgQueue;
            // The flag is raised before enqueueing so that an end signal arriving while the
            // message is processed is not ignored; the AutoResetEvent holds that signal until
            // WaitOne consumes it.
            m_IsSyncMeasure = true;
            // Locking the shared queue keeps this enqueue from interleaving with other code that
            // locks it; the event then wakes whatever waits on MsgQueueEvent.
            lock (que) {
                object objMsg = (object)msg;
                que.Enqueue(objMsg);
                m_AppDoc.MsgQueueEvent.Set();
            }

            // Waits without a timeout, so only SyncMeasureEnd releases it; the method returns
            // NORMAL in every case.
            m_SyncMeasure.WaitOne();
            m_IsSyncMeasure = false;

            if (IsSendViewMsg) {
                // ViewMsgを発行する。
                ViewMsg viewMsg = new ViewMsg();
                // The SYNC view message carries ID 0 and NORMAL, and it is flagged to be sent
                // always.
                viewMsg.SaViewMsgType = ViewMsgType.SYNC;
                viewMsg.ID = 0;
                viewMsg.Obj = ReturnStatus.NORMAL;
                viewMsg.SendMsgAlways = true;
                m_AppDoc.SaPlatform.SendToView(viewMsg);
            }

            return eRet;
        }

        /// <summary>
        /// 同期測定を1shotで終了させる。
        /// 同期測定以外では呼ばれても何もしない。
        /// </summary>
        public virtual void SyncMeasureEnd() {
            if (m_IsSyncMeasure) {
                m_SyncMeasure.Set();
            }
        }

        /// <summary>
        /// Sync Read時に返却で来るメッセージの変換
        /// </summary>
        /// <param name="msg"></param>
        public virtual void ConvertSyncReadResultMsgID(DocMsg msg) {
            // RBW or VBW の会場中心を読んでくるのか、Settling時間を読んでくる
            long ID = msg.ID;
            // Only the two end IDs of this range are remapped to the averaging-count result; any
            // other ID inside the range is left as is.
            if (ID <= (long)ParamID.PARAM_VBW_RESULT && ID >= (long)ParamID.PARAM_RBW_RESULT) {
                switch (msg.ID) {
                case (long)ParamID.PARAM_RBW_RESULT:
                case (long)ParamID.PARAM_VBW_RESULT: {
                        // =========================================
                        // Cause : Issue No. 292664
                        // SENS:BWID:TYPE BPH/FFT 時に 1回目のSingle で Read出来ない。
                        // リモート制御かつ、BPH or FFTの測定ではRBWの追加測定を行う。
                        // 上記のようなRBWの追加測定中にViewで要求している
                        // Messageを返却するよう表示Messageを変更
                        // ---------------------------------------------
                        msg.ID = (long)ParamID.PARAM_RES_AVRG_CNT_RESULT;
                        break;
                    }
                }
            }
        }
    }
}
