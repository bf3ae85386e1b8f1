/*
 * Builds the save request for the "save all results" remote command. PreControl takes an optional
 * file name and an optional drive, falls back to parameters for the drive and save type, and then
 * checks the name. With no name argument it generates a numbered name from m_strHeader, and with a
 * name argument it checks the characters with OnCheckFileName. On success it rewrites the message
 * so the document receives a full path and a save type instead of the raw arguments.
 * CreateFolderPath and OnCheckFileName are virtual, so a subclass can change the target folder or
 * the allowed characters.
 */
using System;
using System.Collections;

namespace AppDocBase
{
    /// <summary>
    /// 結果全出力系コマンド処理クラス
    /// </summary>
    public class RemoteProcResultAll : BaseRemoteProcess
    {

        /// <summary>ファイル名ヘッダ文字列</summary>
        protected string m_strHeader = "";

        #region ● Constractor

        #region ○ コンストラクタ
        /// <summary>コンストラクタ</summary>
        public RemoteProcResultAll() : base(0, ParamType.NUMERIC) 
        {
            // The header is used only as the prefix for automatically numbered file names, in the
            // branch where no name argument was given.
            m_strHeader = AppLibBase.BaseAppDefine.FILE_RESULTALL_HEADER;
        }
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
            string strSaveName = string.Empty;
            // Defaults are save type from parameter 121 and drive from parameter 5; optional
            // arguments override the name and then the drive.
            long lSaveType = m_ParamCtrl.GetParamValue(121);
            long lSaveDrive = m_ParamCtrl.GetParamValue(5);

            /// 引数が存在する場合 ///
            if (aryObj.Count >= 1)
            {
                // The first argument must be a string and the second a boxed Int64; any other type
                // throws on the cast instead of returning an error status.
                strSaveName = (string)aryObj[0];
            }

            /// 引数の可変チェック ///
            if (aryObj.Count >= 2)
            {
                lSaveDrive = (Int64)aryObj[1];
            }

            /// ファイル名長さをチェック(最大長を超えたらエラー終了) ///
            long lFileName = System.Text.Encoding.GetEncoding(0).GetByteCount(strSaveName);

            // Too long is checked before too short, so an oversized name always reports
            // FWriteSize.
            if (lFileName > AppLibBase.BaseAppDefine.FILENAME_LENGTH)
            {
                bRet = RemoteProcReturnStatus.INVALID_STATUS;

                AppMainPlatform.ErrorControlCommon.SetLastErrorMessage(
                                            AppMainPlatform.ErrorCode.StringLengthOver);
            }
            /// ファイル名長さをチェック(引数指定ありで1文字未満ならエラー) ///
            else if (aryObj.Count >= 1 && (lFileName < 1))
            {
                // An explicitly given empty name is an error. Only a missing argument (Count 0)
                // leads to automatic naming.
                bRet = RemoteProcReturnStatus.INVALID_STATUS;

                AppMainPlatform.ErrorControlCommon.SetLastErrorMessage(
                                            AppMainPlatform.ErrorCode.RMT_ParameterError);
            }
            /// 文字列数がない場合 ///
            else if (lFileName < 1)
            {
                /// フォルダパス取得 ///
                string strFolder = CreateFolderPath(lSaveDrive);
                /// 拡張子取得 ///
                string strExt = ".xml";
                // Save type 1 writes CSV; any other value writes XML.
                if (lSaveType == 1)
                {
                    strExt = ".csv";
                }

                /// ファイル名をつくる ///
                bool bReturn = AppLibBase.BaseNumberChain.GetNextFileNameForSave(m_strHeader, strFolder, strExt, out strSaveName);

                // The out value is joined with the folder and the extension here, so
                // GetNextFileNameForSave is treated as returning a bare name.
                if (bReturn == true)
                {
                    /// ファイル名からファイル名生成 ///
                    strSaveName = strFolder + strSaveName + strExt;
                }
                else
                {
                    // On failure, bRet is no longer SUCCESS, so the forwarding block below is
                    // skipped and msg keeps its original ID and arguments.
                    bRet = RemoteProcReturnStatus.INVALID_STATUS;
                    /// ファイル名失敗 ///
                    AppLibBase.BaseMessageControl.SetLastErrorMessage(39);
                }
            }
            /// ファイル名文字団チェック ///
            else if (OnCheckFileName(strSaveName) == true)
            {
                string strFolder = CreateFolderPath(lSaveDrive);
                /// 拡張子取得 ///
                string strExt = ".xml";
                if (lSaveType == 1)
                {
                    strExt = ".csv";
                }

                // For example, with the argument "abc" and parameter 121 equal to 1, the result is
                // the user-save folder of the drive followed by "abc.csv".
                strSaveName = strFolder + strSaveName + strExt;
            }
            else
            {
                // Returns immediately, and unlike the other failures it sets no last error
                // message.
                bRet = RemoteProcReturnStatus.INVALID_STRING_DATA;
                return bRet;
            }

            /// 処理対象を設定 ///
            if (bRet == RemoteProcReturnStatus.SUCCESS)
            {
                // Forwards [full path, save type] to parameter 115 only when every check passed.
                msg.ID = 115;
                ArrayList arraySave = new ArrayList();
                arraySave.Add((string)strSaveName);
                arraySave.Add((Int64)lSaveType);
                msg.Obj = arraySave;
            }

            return bRet;
        }
        #endregion

        #region  ○ ディレクトリパス生生成取得

        /// <summary>
        /// ディレクトリパス取得
        /// </summary>
        /// <param name="nDrive">ドライブ</param>
        /// <returns>生成ディレクトリパス</returns>
        virtual protected string CreateFolderPath(long nDrive)
        {
            // The folder string is prefixed to the name with no separator added in between.
            string strFolder = AppMainPlatform.FileControl.GetFolderPath(m_Platform, nDrive,
            AppMainPlatform.FileControl.UserSubFolder.USERSAVE_FOLDER, true);

            return strFolder;
        }
        #endregion

        #region ○ ファイル名チェック
        /// <summary>
        /// ファイル名チェック
        /// </summary>
        /// <param name="strFileName">ファイル名</param>
        /// <returns>チェック結果(true:有効、false:無効)</returns>
        protected virtual bool OnCheckFileName(string strFileName)
        {
            // Rejects backslash, forward slash, colon, asterisk, question mark, angle brackets,
            // the pipe, and both double and single quotes. The empty string matches nothing and
            // would pass, but PreControl handles empty names before this check.
            System.Text.RegularExpressions.Regex chkReg
                = new System.Text.RegularExpressions.Regex("[\\\\/:*?<>|\\\"']");

            //使用できない文字が含まれていたらfalseを返す
            return chkReg.IsMatch(strFileName) == false;
        }
        #endregion

        #endregion
    }
}
