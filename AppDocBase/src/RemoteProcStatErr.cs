/*
 * Answers query 1219 with MeasCtrl.ResultStatus as a decimal integer and ignores msg. Setup and
 * control are not overridden, so they keep the base behaviour.
 */
namespace AppDocBase
{
    /// <summary>
    /// 問合せ系コマンド処理クラス
    /// </summary>
    public class RemoteProcStatErr : BaseRemoteProcess
    {
        #region ● Constractor

        #region ○ コンストラクタ
        /// <summary>コンストラクタ</summary>
        /// <param name="ID">パラメータID</param>
        public RemoteProcStatErr(long ID) : base(ID,ParamType.NUMERIC) { }
        #endregion

        #endregion

        #region ● オーバーライドメソッド

        #region ○ クエリー受信処理前処理メソッド(query)
        /// <summary>
        /// クエリー受信処理前処理メソッド(query)
        /// </summary>
        /// <param name="msg">クエリー受信処理対象のDocMsgオブジェクト</param>
        /// <param name="szQuery">返却値</param>
        /// <returns>成功/失敗</returns>
        protected override RemoteProcReturnStatus PreQuery(AppMainPlatform.DocMsg msg, ref string szQuery)
        {

            /// パブリックデータを取得 ///
            szQuery = ((int)m_AppDoc.MeasCtrl.ResultStatus).ToString();
            
            // Example: a ResultStatus of 3 answers "3", while query 1234 reports only whether bit
            // value 2 of the same status is set.
            return RemoteProcReturnStatus.SUCCESS;
        }
        #endregion

        #endregion
    }
}
