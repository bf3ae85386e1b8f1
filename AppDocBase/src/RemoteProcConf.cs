/*
 * Handles configuration commands by redirecting the message to the parameter ID held in m_ID,
 * which PreSetup writes into msg.ID. For commands 1204 and 1210, PreControl first chooses that ID
 * from the current value of another parameter. It then sets the sending application name before
 * handing over to the base control step. Queries are answered without touching szQuery.
 */
namespace AppDocBase
{
    /// <summary>
    /// コンフィグ系コマンド処理クラス
    /// </summary>
    public class RemoteProcConf : BaseRemoteProcess
    {
        #region ● Constractor

        #region ○ コンストラクタ
        /// <summary>コンストラクタ</summary>
        /// <param name="ID">パラメータID</param>
        public RemoteProcConf(long ID) : base(ID, ParamType.LIST) { }

        #endregion

        #endregion

        #region ● オーバーライドメソッド

        #region ○ コマンド受信処理前処理メソッド(setup)
        /// <summary>
        /// コマンド受信処理前処理メソッド(setup)
        /// </summary>
        /// <param name="msg">コマンド受信処理対象のDocMsgオブジェクト</param>
        /// <returns>成功/失敗</returns>
        protected override RemoteProcReturnStatus PreSetup(AppMainPlatform.DocMsg msg)
        {
            /// 処理対象を設定 ///
            msg.ID = this.m_ID;

            // m_ID may already have been changed by an earlier PreControl call on this same
            // instance.
            return RemoteProcReturnStatus.SUCCESS;
        }
        #endregion

        #region ○ コマンド受信処理前処理メソッド(control)
        /// <summary>
        /// コマンド受信処理前処理メソッド(control)
        /// </summary>
        /// <param name="msg">コマンド受信処理対象のDocMsgオブジェクト</param>
        /// <returns>成功/失敗</returns>
        protected override RemoteProcReturnStatus PreControl(AppMainPlatform.DocMsg msg)
        {

            long lMeasMode;
            long lZeroSpanMode;

            /// 処理対象を設定 ///
            switch (msg.ID)
            {
                case 1204:
                    lMeasMode = m_ParamCtrl.GetParamValue(105);
                    // Example: parameter 105 = 1 gives 104, and any other value gives 103. The
                    // result stays in m_ID for later calls.
                    m_ID = (lMeasMode == 1) ? 104 : 103;
                    break;

                case 1210:
                    lZeroSpanMode = m_ParamCtrl.GetParamValue(106);
                    // Same pattern with parameter 106: a value of 1 gives 108, anything else gives
                    // 107.
                    m_ID = (lZeroSpanMode == 1) ? 108 : 107;
                    break;
            }

            /// パラメータ管理側から問い合わせがある場合がある為、デフォルトでは
            /// リモート制御中を送信しない。
            if (m_ID != AppLibBase.BaseAppDefine.COMMAND_MAX)
            {
                m_Platform.AppSyncCtrl.SendingAppName = m_Platform.AppInfo.ShortName;
            }

            // The base step runs with m_ID already chosen.
            return base.PreControl(msg);
        }
        #endregion

        #region ○ クエリー受信処理前処理メソッド(query)
        /// <summary>
        /// クエリー受信処理前処理メソッド(query)
        /// </summary>
        /// <param name="msg">クエリー受信処理対象のDocMsgオブジェクト</param>
        /// <param name="szQuery">返却値</param>
        /// <returns>成功/失敗</returns>
        protected override RemoteProcReturnStatus PreQuery(AppMainPlatform.DocMsg msg, ref string szQuery)
        {

            // szQuery is left as the caller passed it.
            return RemoteProcReturnStatus.SUCCESS;
        }
        #endregion

        #endregion

    }
}
