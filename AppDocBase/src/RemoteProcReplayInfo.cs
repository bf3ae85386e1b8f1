/*
 * Answers the replay information queries 1229 to 1237 from current parameter values and the
 * measurement result status. Every value is read before the ID is examined. One case then builds
 * szQuery, mostly by passing text through a BaseStringFunction view helper together with the
 * replay status from parameter 130. IDs outside the cases leave szQuery as passed.
 */
using System;
using AppLibBase;

namespace AppDocBase
{
    /// <summary>
    /// 再生情報系コマンド処理クラス
    /// </summary>
    public class RemoteProcReplayInfo : BaseRemoteProcess
    {
        #region ● Constractor

        #region ○ コンストラクタ
        /// <summary>コンストラクタ</summary>
        public RemoteProcReplayInfo() : base(0, ParamType.NUMERIC) { }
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

            // All reads happen for every ID, so an exception from any of them stops every query,
            // not just the one that needs that value.
            long lPlayStatus = m_ParamCtrl.GetParamValue(130);
            // BaseValue of parameters 135 and 137 is cast to string; a non-string value throws
            // InvalidCastException.
            string lFileName = (string)((AppMainPlatform.ParamBase)this.m_ParamCtrl.ParamArray[135L]).BaseValue;
            long lFrameLength = m_ParamCtrl.GetParamValue(125);
            long lDrive = m_ParamCtrl.GetParamValue(136);
            string lApplication = (string)((AppMainPlatform.ParamBase)this.m_ParamCtrl.ParamArray[137L]).BaseValue;
            long lDotRate = m_ParamCtrl.GetParamValue(131);
            long lResultType = m_ParamCtrl.GetParamValue(8);

            /// 再生中文字列 ///
            String strReplayStatus = ((AppMainPlatform.ParamBase)m_ParamArray[138L]).GetQryString()[0];

            long lSystemStatus = m_ParamCtrl.GetParamValue(104);

            String strReturn;

            /// 処理対象を設定 ///
            switch (msg.ID)
            {
                case 1229:
                    lFileName = AppLibBase.BaseStringFunction.GetViewStringReplayInfo(lFileName, 
                                                (APP_REPLAY_STATUS)lPlayStatus, true);
                    String strFrameLength = AppLibBase.BaseStringFunction.GetViewStringFrameLength(
                        lFrameLength,
                                                (APP_REPLAY_STATUS)lPlayStatus, true);
                    // Two formatted fields joined by a single comma.
                    szQuery = lFileName + "," + strFrameLength;
                    break;

                case 1230:
                    // Plain 0 or 1 without the view helper; any nonzero parameter 130 gives "1".
                    szQuery = (lPlayStatus == 0) ? "0" : "1";
                    break;

                case 1231:
                    szQuery = AppLibBase.BaseStringFunction.GetViewStringReplayInfo(lFileName,
                                                (APP_REPLAY_STATUS)lPlayStatus, true);
                    break;
                    
                case 1232:
                    szQuery = AppLibBase.BaseStringFunction.GetViewStringDrive(lDrive,
                                                (APP_REPLAY_STATUS)lPlayStatus, true);
                    break;
                    
                case 1233:
                    // Converts the stored name from the NO_JIT form to BASIC_APP before
                    // formatting.
                    String strApplication = AppLibBase.DigitizeDataFileInfo.GetDigitizeApplicationName(
                        AppLibBase.APP_DIGITIZE_APP_NAME_TYPE.NO_JIT, AppLibBase.APP_DIGITIZE_APP_NAME_TYPE.BASIC_APP, lApplication);

                    szQuery = AppLibBase.BaseStringFunction.GetViewStringReplayInfo(
                        strApplication, (APP_REPLAY_STATUS)lPlayStatus, true);
                    break;
                    
                case 1234:
                    strReturn = "0";
                    // Tests bit value 2: a ResultStatus of 3 gives "1", and 1 gives "0". Query
                    // 1219 returns the whole number instead.
                    if ((((int)m_AppDoc.MeasCtrl.ResultStatus) & 2) != 0)
                    {
                        strReturn = "1";
                    }
                    szQuery = AppLibBase.BaseStringFunction.GetViewStringNumber(strReturn,
                                                (APP_REPLAY_STATUS)lPlayStatus, true);
                    break;

                case 1235:
                    // Any nonzero parameter 131 gives "1".
                    strReturn = (lDotRate != 0) ? "1" :"0";
                    szQuery = AppLibBase.BaseStringFunction.GetViewStringNumber(strReturn,
                                                (APP_REPLAY_STATUS)lPlayStatus, true);
                    break;

                case 1236:
                    if (lResultType == 1)
                    {
                        // When parameter 8 equals 1, the string from parameter 138 is replaced by
                        // the fixed "0.000".
                        strReplayStatus = "0.000";
                    }

                    szQuery = AppLibBase.BaseStringFunction.GetViewStringNumber(strReplayStatus,
                                                (APP_REPLAY_STATUS)lPlayStatus, true);
                    break;

                case 1237:
                    // Built by the platform remote layer from this query's ID and the value of
                    // parameter 104.
                    String strResult = m_Platform.Remote.GetCmdParamString(msg.ID, (object)lSystemStatus, (int)0);

                    szQuery = AppLibBase.BaseStringFunction.GetViewStringReplayInfo(strResult,
                                                (APP_REPLAY_STATUS)lPlayStatus, true);
                    break;

            }

            return RemoteProcReturnStatus.SUCCESS;
        }
        #endregion

        #endregion
    }
}
