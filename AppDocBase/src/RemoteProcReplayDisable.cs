/*
 * Adds a replay-state gate to a plain command handler: setup is refused while parameter 130 equals
 * 1. When the handler is built with the platform flag, the base setup step is skipped. Key 3 is
 * the manager's one registration, built with the flag true.
 */
using System;

namespace AppDocBase
{
    /// <summary>
    /// 再生解析不許可チェック機能付コマンド処理クラス
    /// </summary>
    public class RemoteProcReplayDisable : BaseRemoteProcess
    {
        #region ● メンバ変数定義

        /// <summary>Platform層か判定</summary>
        protected bool m_bPlatform = false;
        #endregion

        #region ● Constractor

        #region ○ コンストラクタ
        /// <summary>コンストラクタ
        /// </summary>
        /// <param name="ID">パラメータID</param>
        /// <param name="eParamType">取得パラメータタイプ</param>
        /// <param name="eQueryFormat">クエリ返却文字列フォーマット</param>
        /// <param name="bPlatform">Platform層か判定</param>
        public RemoteProcReplayDisable(long ID, ParamType eParamType, QueryFormat eQueryFormat, bool bPlatform)
            : base(ID, eParamType, eQueryFormat)
        {
            m_bPlatform = bPlatform;
        }
        #endregion

        #endregion

        #region ●　オーバーライドメソッド

        #region ○　コマンド受信処理前処理メソッド(setup)
        /// <summary>
        /// コマンド受信処理前処理メソッド(setup)
        /// </summary>
        /// <param name="msg">コマンド受信処理対象のDocMsgオブジェクト</param>
        /// <returns>成功/失敗</returns>
        protected override RemoteProcReturnStatus PreSetup(AppMainPlatform.DocMsg msg)
        {
            // The manager's check acts on any nonzero value; this one refuses only the value 1.
            Int64 lStatus = m_ParamCtrl.GetParamValue(130);
            // 現在読み込みステータスが再生中なら
            if (lStatus == 1)
            {
                // 「再生解析中には実行できません」エラー
                AppLibBase.BaseMessageControl.SetLastErrorMessage(50);
                return RemoteProcReturnStatus.INVALID_STATUS;
            }

            RemoteProcReturnStatus bRet = RemoteProcReturnStatus.SUCCESS;
            // With m_bPlatform true, the base setup step does not run and SUCCESS is returned, so
            // this method leaves msg as received.
            if (m_bPlatform == false)
            {
                bRet = base.PreSetup(msg);
            }

            return bRet;
        }
        #endregion
        #endregion

    }
}
