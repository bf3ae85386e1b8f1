/*
 * Maps four measurement-mode commands, all registered with parameter ID 102, onto one parameter.
 * PreSetup picks the value from the command ID and then rewrites msg.ID to m_ID. Only command 1200
 * fills a query answer, using the parameter's string form.
 */
using System;
using System.Collections;

namespace AppDocBase
{
    /// <summary>
    /// 測定モード系コマンド処理クラス
    /// </summary>
    public class RemoteProcMeasMode : BaseRemoteProcess
    {
        #region ● Constractor

        #region ○ コンストラクタ
        /// <summary>コンストラクタ</summary>
        /// <param name="ID">パラメータID</param>
        public RemoteProcMeasMode(long ID) : base(ID,ParamType.LIST)  { }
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
            switch (msg.ID)
            {
                case 1200:
                    // 1200 takes the argument at m_ArgGetPosition of the incoming list, which must
                    // hold a boxed Int64 at that position.
                    msg.Obj = (Int64)((ArrayList)msg.Obj)[m_ArgGetPosition];
                    break;

                case 1201:
                    // 1201 and 1202 ignore any argument and set the fixed values 0 and 1. For
                    // example, 1202 leaves as ID 102 with value 1.
                    msg.Obj = (Int64)0;
                    break;

                case 1202:
                    msg.Obj = (Int64)1;
                    break;

                case 1203:
                    // 1203 writes back the parameter's current value.
                    msg.Obj = m_ParamCtrl.GetParamValue(m_ID);
                    break;

                default:
                    break;
            }

            // 処理対象を設定
            msg.ID = m_ID;
            
            // msg.ID is rewritten after the switch, so the switch still sees the incoming command
            // ID.
            return RemoteProcReturnStatus.SUCCESS;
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
            /// 処理対象を設定 ///
            switch (msg.ID)
            {
                case 1200:
                    szQuery = m_ParamCtrl.GetParamValueString(m_ID);
                    break;

                default:
                    // Other IDs leave szQuery as passed.
                    break;
            }

            return RemoteProcReturnStatus.SUCCESS;
        }
        #endregion

        #endregion

    }
}
