/*
 * Validates a replay request and converts it into message ID 118 carrying a
 * CommandReplayParameter. msg.Obj is an ArrayList of either [file name, drive, application] or
 * [file name, application]; the two-element form uses drive 3. Checks run in order: non-empty and
 * valid file name, drive present, non-empty application name after conversion, then digitize
 * directory and files present. The first failure returns at once. OnCheckDevice and
 * OnCheckFileName are virtual, so a derived handler can change how the drive and files are
 * checked.
 */
using System;
using System.Collections;
using AppMainPlatform;

namespace AppDocBase
{
    /// <summary>
    /// 再生/終了(コンテンツ再生)コマンド処理クラス
    /// </summary>
    public class RemoteProcReplay : BaseRemoteProcess
    {
        #region ● Constractor

        #region ○ コンストラクタ
        /// <summary>コンストラクタ</summary>
        public RemoteProcReplay() : base(0, ParamType.NUMERIC) { }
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
            int nArgApp;

            /// 引数取得 ///

            nArgNum = 0;
            nArgDrive = 1;
            nArgApp = 2;
            // Index 0 must be a string. A null name throws at the byte count below.
            string strFileNmae = (string)aryObj[nArgNum];
            // Default drive, kept only for the two-element form.
            Int64 drive = 3;
            string sApplication = "";

            // The byte count is below 1 only for an empty string.
            long lFileName = System.Text.Encoding.GetEncoding(0).GetByteCount(strFileNmae);

            /// ファイル名チェック(1文字未満はファイル名無しとみなす) ///
            if (lFileName < 1)
            {
                ErrorControlCommon.SetLastErrorMessage(ErrorCode.RMT_ParameterError);
                return RemoteProcReturnStatus.INVALID_STATUS;
            }

            /// ファイル名文字団チェック ///
            if (AppLibBase.BaseStringFunction.OnCheckFileName(strFileNmae) == false)
            {
                return RemoteProcReturnStatus.INVALID_STRING_DATA;
            }

            /// 引数が2つなら ///
            if (aryObj.Count == 2)
            {
                /// 再分析スタート用の処理 ///
                nArgDrive = -1;
                // Example: ["abc", "app"] sets the drive index to -1 and reads the application
                // from index 1, so the drive stays 3.
                nArgApp = 1;
            }

            /// ドライブ番号の配列要素が存在する場合、それを指定する(-1,無ければデフォルト3を指定する) ///
            if (nArgDrive > -1)
            {
                // Needs a boxed Int64 at index 1; any other boxed type throws
                // InvalidCastException.
                drive = (Int64)aryObj[nArgDrive];
            }

            /// デジタイズデータ更新アプリケーション名を取得 ///
            sApplication = (string)aryObj[nArgApp].ToString();
            // Converts the given name from the BASIC_APP form to the OPTION_DL_CODE form.
            // OnCheckFileName later converts it again, to NO_JIT.
            sApplication = AppLibBase.DigitizeDataFileInfo.GetDigitizeApplicationName(
                AppLibBase.APP_DIGITIZE_APP_NAME_TYPE.BASIC_APP, AppLibBase.APP_DIGITIZE_APP_NAME_TYPE.OPTION_DL_CODE, sApplication);

            /// ドライブ番号チェック ///
            if (OnCheckDevice((long)drive) == false)
            {
                // OnCheckDevice has already recorded the no-disk error.
                return RemoteProcReturnStatus.INVALID_STATUS;
            }
            /// アプリケーション名チェック
            if (string.Compare(sApplication, string.Empty) == 0)
            {
                // An empty converted name is refused without an error message set here.
                return RemoteProcReturnStatus.INVALID_STRING_DATA;
            }

            /// file存在チェック ///
            if (OnCheckFileName((long)drive, strFileNmae, sApplication) == false)
            {
                return RemoteProcReturnStatus.INVALID_STATUS;
            }

            /// 処理対象を設定 ///

            CommandReplayParameter param = new CommandReplayParameter();
            param.SelectFile = strFileNmae;
            param.DriveIndex = (long)drive;
            param.Application = sApplication;
            // ExecPreset and ExecParamSave are always true for a remote replay.
            param.ExecPreset = true;
            param.ExecParamSave = true;

            msg.ID = 118;
            // The argument list is replaced by the parameter object.
            msg.Obj = param;

            return bRet;
        }
        #endregion

        #region ○ デバイス存在チェック処理
        /// <summary>
        /// デジタイズデータ格納先 存在チェック処理
        /// </summary>
        /// <param name="nDrive">ドライブ番号</param>
        /// <returns>チェック結果</returns>
        protected virtual bool OnCheckDevice(Int64 nDrive)
        {
            /// 指定ドライブの存在チェック ///
            if (AppMainPlatform.FileControl.IsExistDisk(nDrive) == false)
            {
                ErrorControlCommon.SetLastErrorMessage(ErrorCode.SaveRecall_NoDisk);
                return false;
            }
            return true;
        }
        #endregion

        #region ○ ファイル名チェック処理
        /// <summary>
        /// ファイル名チェック 存在チェック処理
        /// </summary>
        /// <param name="nDrive">ドライブ番号</param>
        /// <param name="strFileName">ファイル名(拡張子除いたフル名)</param>
        /// <param name="strApplication">アプリケーション名(基準となるもの)</param>
        /// <returns>チェック結果</returns>
        protected virtual bool OnCheckFileName(Int64 nDrive, string strFileName, string strApplication)
        {
            /// JITtagを除いたアプリケーション名を格納 ///
            string sApplication = AppLibBase.DigitizeDataFileInfo.GetDigitizeApplicationName(
                AppLibBase.APP_DIGITIZE_APP_NAME_TYPE.OPTION_DL_CODE, AppLibBase.APP_DIGITIZE_APP_NAME_TYPE.NO_JIT, strApplication);

            /// アプリケーションのデジタイズディレクトリパス設定 ///
            string strDigitizeFileDir = AppMainPlatform.FileControl.DriveNameAll[nDrive]
                                    + AppLibBase.DigitizeDataFileInfo.DigitizeDataSavePath + sApplication;

            /// ディレクトリの存在チェック ///
            System.IO.DirectoryInfo dirDigitizeFile = new System.IO.DirectoryInfo(strDigitizeFileDir);
            // The directory is DriveNameAll[nDrive] + DigitizeDataSavePath + the converted
            // application name. A missing directory and missing files both record message 41.
            if (dirDigitizeFile.Exists == false)
            {
                AppLibBase.BaseMessageControl.SetLastErrorMessage(41);
                return false;
            }

            /// DGZ・XML拡張子ファイル取得 ///
            string[] ext = new string[2];
            // The patterns are the file name plus the data and parameter extensions.
            ext[0] = strFileName + AppLibBase.DigitizeDataFileInfo.DigitizeDataFileExtension;        // DGZ

            ext[1] = strFileName + AppLibBase.DigitizeDataFileInfo.DigitizeParamFileEntension;        // XML

            System.IO.FileInfo[] fileWork = AppLibBase.DigitizeDataFileInfo.GetDataFileList(strDigitizeFileDir, ext);

            /// ファイルを格納できたかチェック ///
            if ((fileWork == null) || (fileWork.Length == 0))
            {
                // The check here only requires a non-empty result.
                AppLibBase.BaseMessageControl.SetLastErrorMessage(41);
                return false;
            }

            return true;
        }
        #endregion

        #endregion
    }
}
