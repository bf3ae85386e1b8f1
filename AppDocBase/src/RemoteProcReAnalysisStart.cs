/*
 * Turns a re-analysis start command into message ID 117 and leaves msg.Obj unchanged. It is built
 * with ID 0 and does no checking of its own.
 */
namespace AppDocBase
{
    /// <summary>
    /// 再分析開始コマンド処理クラス
    /// </summary>
    public class RemoteProcReAnalysisStart : BaseRemoteProcess
    {
        #region ● Constractor

        #region ○ コンストラクタ
        /// <summary>コンストラクタ</summary>
        public RemoteProcReAnalysisStart() : base(0, ParamType.NUMERIC) { }
        #endregion

        #endregion

        #region ● オーバーライドメソッド

        #region ○ コマンド受信処理前処理メソッド(control)
        /// <summary>
        /// コマンド受信処理前処理メソッド(control)
        /// </summary>
        /// <param name="msg">コマンド受信処理対象のDocMsgオブジェクト</param>
        /// <returns>成功/失敗</returns>
        protected override RemoteProcReturnStatus PreControl(AppMainPlatform.DocMsg msg)
        {
            RemoteProcReturnStatus bRet = RemoteProcReturnStatus.SUCCESS;

            // 処理対象を設定
            msg.ID = 117;

            // Always returns SUCCESS.
            return bRet;
        }
        #endregion

        #endregion
    }
}
