/*
 * Validates a remote digitize-start request and turns it into a document message. The incoming
 * msg.Obj must be an ArrayList holding a file name string at index 0 and a boxed long drive number
 * at index 1. The name must be non-empty and pass BaseStringFunction.OnCheckFileName. Both the
 * .dgz data file and the .xml parameter file must be writable in the drive's wave-data folder. The
 * name is then stored in parameter 127, and the message is rewritten to ID 116 with a new argument
 * list.
 */
using System;
using System.Collections;
using AppLibBase;
using AppMainPlatform;

namespace AppDocBase
{
    /// <summary>
    /// デジタイズ(開始)コマンド処理クラス
    /// </summary>
    public class RemoteProcDigitizeStart : BaseRemoteProcess
    {
        #region ● Constractor

        #region ○ コンストラクタ
        /// <summary>コンストラクタ</summary>
        public RemoteProcDigitizeStart() : base(0, ParamType.NUMERIC) { }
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
            ArrayList aryObj = (ArrayList)msg.Obj;
            int nArgNum;
            int nArgDrive;

            nArgNum = 0;
            nArgDrive = 1;
            string strFileName = (string)aryObj[nArgNum];
            // Unboxing with (long) needs exactly a boxed long; a boxed int at index 1 throws
            // InvalidCastException.
            long nDrive = (long)aryObj[nArgDrive];
            // Counts bytes in the code page 0 encoding. The count is below 1 only for an empty
            // string, and a null name throws ArgumentNullException here.
            long lFileName = System.Text.Encoding.GetEncoding(0).GetByteCount(strFileName);

            /// ファイル名チェック(1文字未満はファイル名無しとみなす) ///
            if (lFileName < 1)
            {
                ErrorControlCommon.SetLastErrorMessage(ErrorCode.RMT_ParameterError);
                // An empty name records a parameter error and is refused before any file system
                // access.
                return RemoteProcReturnStatus.INVALID_STATUS;
            }

            /// ファイル名文字団チェック ///
            if (BaseStringFunction.OnCheckFileName(strFileName) == false)
            {
                // This method sets no message for this case.
                return RemoteProcReturnStatus.INVALID_STRING_DATA;
            }

            /// 書き込みチェック ///
            if (OnCheckWrite(nDrive, strFileName) == false)
            {
                // OnCheckWrite has already recorded the specific error.
                return RemoteProcReturnStatus.INVALID_STATUS;
            }

            /// ファイル名格納 ///
            m_ParamCtrl.SetParamValue(127, strFileName);

            // 処理対象を設定
            ArrayList arrayDigital = new ArrayList();
            // Builds the new argument list [0, drive, name]. RemoteProcDigitizeStop sends the same
            // ID 116 with [5] instead.
            arrayDigital.Add((Int64)0);
            arrayDigital.Add(nDrive);
            arrayDigital.Add(strFileName);
            msg.ID = 116;
            // The original list is replaced, not modified.
            msg.Obj = arrayDigital;

            return bRet;
        }
        #endregion

        #region ○ 書き込みチェック
        /// <summary>
        /// 書き込みチェック処理
        /// </summary>
        /// <param name="nDrive">ドライブ番号</param>
        /// <param name="strFileName">ファイル名(拡張子除いたフル名)</param>
        /// <returns>チェック結果</returns>
        protected virtual bool OnCheckWrite(long nDrive, string strFileName)
        {
            // Path of the drive's wave-data subfolder. Both checked file paths are formed by
            // appending the name and an extension directly to it.
            String pFolder =
                AppMainPlatform.FileControl.GetFolderPath(m_Platform, nDrive,
                AppMainPlatform.FileControl.UserSubFolder.WAVE_DATA_FOLDER, true);

            /// デジタイズ用データファイル チェック ///
            AppMainPlatform.FileControl.ErrorCodeId nRet;
            // The data file is checked first; a failure returns at once without checking the
            // parameter file.
            nRet = AppMainPlatform.FileControl.IsWritableStatus(pFolder + strFileName + ".dgz");

            switch (nRet)
            {
                case AppMainPlatform.FileControl.ErrorCodeId.FOLDER_NONE:
                    AppMainPlatform.ErrorControlCommon.SetLastErrorMessage
                                            (AppMainPlatform.ErrorCode.SaveRecall_NoDisk);
                    return false;

                case AppMainPlatform.FileControl.ErrorCodeId.FILE_SIZE_OVER:
                    AppMainPlatform.ErrorControlCommon.SetLastErrorMessage
                                            (AppMainPlatform.ErrorCode.SaveRecall_FileMaxFull);
                    return false;

                case AppMainPlatform.FileControl.ErrorCodeId.WRITE_INHIBIT:
                    AppMainPlatform.ErrorControlCommon.SetLastErrorMessage
                                            (AppMainPlatform.ErrorCode.SaveRecall_ReadOnly);
                    return false;

                case AppMainPlatform.FileControl.ErrorCodeId.NO_DISKSPACE:
                    AppMainPlatform.ErrorControlCommon.SetLastErrorMessage
                                            (AppMainPlatform.ErrorCode.SaveRecall_ReadOnly);
                    return false;
            }

            /// デジタイズ用パラメータファイル チェック ///
            nRet = AppMainPlatform.FileControl.IsWritableStatus(
                                    pFolder + strFileName + ".xml");

            switch (nRet)
            {
                case AppMainPlatform.FileControl.ErrorCodeId.FOLDER_NONE:
                    AppMainPlatform.ErrorControlCommon.SetLastErrorMessage
                                            (AppMainPlatform.ErrorCode.SaveRecall_NoDisk);
                    return false;

                case AppMainPlatform.FileControl.ErrorCodeId.FILE_SIZE_OVER:
                    AppMainPlatform.ErrorControlCommon.SetLastErrorMessage
                                            (AppMainPlatform.ErrorCode.SaveRecall_FileMaxFull);
                    return false;

                case AppMainPlatform.FileControl.ErrorCodeId.WRITE_INHIBIT:
                    AppMainPlatform.ErrorControlCommon.SetLastErrorMessage
                                            (AppMainPlatform.ErrorCode.SaveRecall_ReadOnly);
                    return false;

                case AppMainPlatform.FileControl.ErrorCodeId.NO_DISKSPACE:
                    AppMainPlatform.ErrorControlCommon.SetLastErrorMessage
                                            (AppMainPlatform.ErrorCode.SaveRecall_ReadOnly);
                    return false;
            }

            // Reached when neither file returned one of the four handled statuses; any other
            // status counts as writable.
            return true;
        }
        #endregion

        #endregion

    }
}
