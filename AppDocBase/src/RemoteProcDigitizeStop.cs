/*
 * Turns a digitize-stop command into message ID 116 with the one-element argument list [5],
 * discarding whatever msg.Obj held. The start command uses the same ID with a list beginning with
 * 0.
 */
using System;
using System.Collections;

namespace AppDocBase
{
    /// <summary>
    /// デジタイズ(終了)コマンド処理クラス
    /// </summary>
    public class RemoteProcDigitizeStop : BaseRemoteProcess
    {
        #region ● Constractor

        #region ○ コンストラクタ
        /// <summary>コンストラクタ</summary>
        public RemoteProcDigitizeStop() : base(0, ParamType.NUMERIC) { }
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
            // 処理対象を設定
            ArrayList arrayDigital = new ArrayList();
            // Boxed as Int64 to match the type the start command puts in the first slot.
            arrayDigital.Add((Int64)5);
            msg.ID = 116;
            msg.Obj = arrayDigital;

            return RemoteProcReturnStatus.SUCCESS;
        }
        #endregion

        #endregion
    }
}
