/*
 * Turns the file and device parameters of a remote save or recall command into a full file path.
 * Each pre-process method resets the drive to the default, then checks the quoted name and the
 * one-letter device. A failed check is reported to the remote side and the method returns FAILURE.
 * When both pass, MakeFileName builds the path from the drive, TargetFolder, IsAppFolder, the name
 * and Extension. DeviceNameCheck writes the drive into m_DeviceParam and MakeFileName reads it, so
 * the check must run first.
 */
using System;
using AppMainPlatform;

namespace ConfigLib
{
    /// <summary>
    /// RemoteSave/RecallのFILE[:NAME]パラメータチェッククラス
    /// </summary>
    public class RemoteSaveRecallPreProcess
    {
        #region 定数
        /// <summary>
        /// 最大ファイル名長
        /// </summary>
        private const int FILENAME_MAX_LENGTH = 32;
        #endregion

        #region フィールド
        /// <summary>
        /// デバイス名リスト
        /// </summary>
        private string[] m_szDeviceName;
        /// <summary>
        /// プラットフォーム
        /// </summary>
        private Platform m_Platform;
        /// <summary>
        /// パラメータ
        /// </summary>
        private ParamBase[] m_Param;
        /// <summary>
        /// デバイスパラメータ
        /// </summary>
        private DocParamList m_DeviceParam;
        /// <summary>
        /// リモートセーブ/リコールの際のファイル名プレフィクス
        /// </summary>
        private string m_Header;
        /// <summary>
        /// リモートセーブ/リコールの際のファイル名拡張子
        /// </summary>
        private string m_Extension;
        /// <summary>
        /// Application Folder使用フラグ
        /// </summary>
        private bool m_bAppFolder;
        /// <summary>
        /// コピー先ディレクトリ
        /// </summary>
        private FileControl.UserSubFolder m_TargetFolder;
        #endregion

        #region プロパティ
        /// <summary>
        /// リモートセーブ/リコールの際のファイル名プレフィクス
        /// </summary>
        public string Header
        {
            get { return m_Header; }
            // Passed as the prefix to the search for the next free name when the command gives no
            // file name.
            set { m_Header = value; }
        }

        /// <summary>
        /// リモートセーブ/リコールの際のファイル名拡張子
        /// </summary>
        public string Extension
        {
            get { return m_Extension; }
            // Appended unchanged after the name, so any dot belongs in this value; StringCheck
            // rejects a dot inside the name itself.
            set { m_Extension = value; }
        }

        /// <summary>
        /// アプリケーションフォルダ(表示系とBL系の相違)
        /// </summary>
        public bool IsAppFolder
        {
            get { return m_bAppFolder; }
            // Passed to FileControl.GetFolderPath together with TargetFolder and the drive index
            // to choose the destination folder.
            set { m_bAppFolder = value; }
        }

        /// <summary>
        /// ファイルディレクトリ
        /// </summary>
        public FileControl.UserSubFolder TargetFolder
        {
            get { return m_TargetFolder; }
            set { m_TargetFolder = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ: the device names are the drive letters of FileControl.DriveNameAll (a
        /// device's index there is its drive index).
        /// </summary>
        public RemoteSaveRecallPreProcess(Platform platform)
        {
            m_Platform = platform;
            // Only the first character of each drive name is kept, for example "D" from "D:\". The
            // device argument is upper-cased before the comparison, so "d" matches "D", and a
            // drive matches only if its name begins with an upper-case letter.
            m_szDeviceName = Array.ConvertAll(FileControl.DriveNameAll, name => name.Substring(0, 1));
            m_DeviceParam = new DocParamList(0, "", false, false, IniLevel.PRESET);
        }
        #endregion

        #region メソッド
        /// <summary>
        /// リモートリコール時の前処理
        /// </summary>
        /// <param name="data">リモートコマンドデータ</param>
        /// <param name="szFileName">ファイル名文字列("FILE[:NAME]")</param>
        /// <returns>リターンステータス</returns>
        /// <remarks>
        ///	SCPI規約に準拠したファイル名文字列をファイル名、デバイス名に分割し、
        ///  ファイル名はシステムコールで使える形式("D:\hoge.sta")に変換し、szFileNameに返却する。
        /// </remarks>
        public ReturnStatus RemoteRecallPreProcess(
            System.Collections.ArrayList data,
            out string szFileName)
        {
            ReturnStatus eReturnStatus = ReturnStatus.FAILURE;
            // Resetting to the default drive first keeps a device chosen by an earlier command out
            // of a call that names no device.
            m_DeviceParam.Value = FileControl.DefaultDriveIndex;
            string szName = "";
            string szDevice = "";
            bool fileNameCheck = false;
            bool deviceCheck = false;
            ErrorCode NameError = ErrorCode.SaveRecall_NoDisk;
            // Both codes start as no-disk; each check overwrites its own code only when it finds a
            // failure.
            ErrorCode DeviceError = ErrorCode.SaveRecall_NoDisk;

            // Name判定
            szName = (string)data[0];
            // The recall path reads data[0] without checking Count, so it needs at least one
            // element; an empty list throws ArgumentOutOfRangeException.
            fileNameCheck = FileNameCheck(ref szName, ref NameError);

            // Device判定
            if (2 == data.Count)
            {
                // The device is read only when exactly two parameters are given; with one, the
                // empty device string keeps the default drive.
                szDevice = (string)data[1];
            }
            deviceCheck = DeviceNameCheck(szDevice.ToUpper(), ref DeviceError);

            // エラー判定
            if (fileNameCheck && deviceCheck)
            {
                // ファイル名作成
                if (MakeFileName(ref szName))
                {
                    // MakeFileName returns false only when no free name could be generated for an
                    // empty name, and it has already sent that error itself.
                    eReturnStatus = ReturnStatus.SUCCESS;
                }
            }
            else if (fileNameCheck && (!deviceCheck))
            {
                // Device Name Error
                ErrorControlCommon.SendErrorOnRemote(DeviceError);
            }
            else if ((!fileNameCheck) && deviceCheck)
            {
                // FILE[:NAME] Error
                ErrorControlCommon.SendErrorOnRemote(NameError);
            }
            else
            {
                // FILE[:NAME] and DeviceName Error
                ErrorControlCommon.SendErrorOnRemote(ErrorCode.RMT_InvalidStringData);
            }

            // システムルート名以下のパスに変換した文字列をファイル名にセットする
            szFileName = szName;

            // When both checks fail, only the generic invalid-string error is sent and both
            // specific codes are dropped. szFileName is set even on failure, so callers look at
            // the status first.
            return eReturnStatus;
        }

        /// <summary>
        /// リモートセーブ時の前処理
        /// </summary>
        /// <param name="data">リモートコマンドデータ</param>
        /// <param name="szFileName">ファイル名文字列("FILE[:NAME]")</param>
        /// <returns>リターンステータス</returns>
        /// <remarks>
        ///	SCPI規約に準拠したファイル名文字列をファイル名、デバイス名に分割し、
        ///  ファイル名はシステムコールで使える形式("D:\hoge.sta")に変換し、szFileNameに返却する。
        /// </remarks>
        public ReturnStatus RemoteSavePreProcess(
            System.Collections.ArrayList data,
            out string szFileName)
        {
            ReturnStatus eReturnStatus = ReturnStatus.FAILURE;
            m_DeviceParam.Value = FileControl.DefaultDriveIndex;
            string szName = "";
            string szDevice = "";
            // A save with no parameters skips both checks and goes straight to MakeFileName with
            // an empty name, so a new name is generated on the default drive.
            if (data.Count != 0)
            {
                bool fileNameCheck = false;
                bool deviceCheck = false;
                ErrorCode NameError = ErrorCode.SaveRecall_NoDisk;
                ErrorCode DeviceError = ErrorCode.SaveRecall_NoDisk;

                // Name判定
                szName = (string)data[0];
                fileNameCheck = FileNameCheck(ref szName, ref NameError);

                // Device判定
                if (2 == data.Count)
                {
                    szDevice = (string)data[1];
                }
                deviceCheck = DeviceNameCheck(szDevice.ToUpper(), ref DeviceError);

                // エラー判定
                if (fileNameCheck && deviceCheck)
                {
                    // ファイル名作成
                    if (MakeFileName(ref szName))
                    {
                        eReturnStatus = ReturnStatus.SUCCESS;
                    }
                }
                else if (fileNameCheck && (!deviceCheck))
                {
                    // Device Name Error
                    ErrorControlCommon.SendErrorOnRemote(DeviceError);
                }
                else if ((!fileNameCheck) && deviceCheck)
                {
                    // FILE[:NAME] Error
                    ErrorControlCommon.SendErrorOnRemote(NameError);
                }
                else
                {
                    // FILE[:NAME] and DeviceName Error
                    ErrorControlCommon.SendErrorOnRemote(ErrorCode.RMT_InvalidStringData);
                }

            }
            else
            {
                // ファイル名作成
                if (MakeFileName(ref szName))
                {
                    eReturnStatus = ReturnStatus.SUCCESS;
                }
            }

            // システムルート名以下のパスに変換した文字列をファイル名にセットする
            szFileName = szName;

            return eReturnStatus;
        }

        /// <summary>
        /// ファイル名チェック
        /// </summary>
        /// <param name="szData">コマンドラインから取得したパラメータ</param>
        /// <param name="nErrorCode">エラーコード</param>
        /// <returns>チェック結果</returns>
        private bool FileNameCheck(ref string szData, ref ErrorCode nErrorCode)
        {
            bool bRet = true;

            // An empty parameter is accepted as it is, and MakeFileName later treats it as a
            // request for a generated name.
            if ("" == szData)
            {
                return true;
            }

            if (2 > szData.Length)
            {
                nErrorCode = ErrorCode.RMT_InvalidStringData;
                return false;
            }


            bool isString = false;
            // The text counts as quoted when its first character is a quote and the last
            // occurrence of that quote is the final character. For the text "ab" with its double
            // quotes, IndexOf gives 0 and LastIndexOf gives 3, which is length 4 minus 1. A quote
            // inside the name still passes here; StringCheck rejects it later.
            if (szData.IndexOf("\"") == 0 && szData.LastIndexOf("\"") == szData.Length - 1)
            {
                isString = true;
            }
            bool isString2 = false;
            if (szData.IndexOf("'") == 0 && szData.LastIndexOf("'") == szData.Length - 1)
            {
                isString2 = true;
            }


            // Text without matching quotes at both ends, such as ab, is rejected as invalid string
            // data.
            if (!isString && !isString2)
            {
                nErrorCode = ErrorCode.RMT_InvalidStringData;
                bRet = false;
            }
            else if (('"' == szData[0] && '"' == szData[szData.Length - 1]) ||
                (szData.StartsWith("'") && szData.EndsWith("'")))
            {
                // 引用符の削除
                szData = szData.Remove(0, 1);
                // The first removal shortens the string, so the closing quote is now at Length -
                // 1; for 'abc' the two steps give abc' and then abc.
                szData = szData.Remove(szData.Length - 1, 1);

                // 文字列の長さのチェック
                if (0 == szData.Length)
                {
                    // ファイル名が空
                    nErrorCode = ErrorCode.SaveRecall_SaveFileNameEmpty;
                    bRet = false;
                }
                else if (szData.Length > FILENAME_MAX_LENGTH)
                {
                    // ファイル名長以上
                    nErrorCode = ErrorCode.RMT_InvalidStringData;
                    // The limit applies after the quotes are removed: 32 characters pass and 33
                    // fail.
                    bRet = false;
                }
                // 文字列のチェック
                else if (!StringCheck(szData))
                {
                    // 規定外の文字列の場合はエラー
                    nErrorCode = ErrorCode.RMT_InvalidStringData;
                    bRet = false;
                }
            }

            // A name that passes every check is returned through the ref argument with its quotes
            // removed.
            return bRet;
        }

        /// <summary>
        /// デバイス名チェック
        /// </summary>
        /// <param name="szData">コマンドラインから取得したパラメータ</param>
        /// <param name="nErrorCode">エラーコード</param>
        /// <returns>チェック結果</returns>
        private bool DeviceNameCheck(string szData, ref ErrorCode nErrorCode)
        {
            // A device that is not found (or not connected) is reported as no storage device.
            nErrorCode = ErrorCode.SaveRecall_NoDisk;

            // 文字列の長さのチェック
            if (szData.Length > 1)
            {
                // 文字数が1よりも多い場合はエラー
                nErrorCode = ErrorCode.RMT_InvalidStringData;
                // A device longer than one character, such as "DE", fails with invalid string data
                // instead of the no-disk code set above.
                return false;
            }

            // " "指定
            if ("" == szData)
            {
                return true;
            }

            bool bRet = false;
            // The loop index is the drive index: it is passed to FileControl.IsExistDisk and
            // stored as the selected drive.
            for (long i = 0; i < m_szDeviceName.Length; i++)
            {
                // 実デバイスの存在確認
                if (szData == m_szDeviceName[i])
                {
                    // デバイス名指定
                    if (!FileControl.IsExistDisk(i))
                    {
                        // 実デバイスがない場合はエラー
                        break;
                    }

                    m_DeviceParam.Value = i;
                    bRet = true;
                    break;
                }
            }

            // A known letter whose disk is absent and an unknown letter both return false and keep
            // the no-disk error code.
            return bRet;
        }

        /// <summary>
        /// セーブファイル名取得
        /// </summary>
        /// <param name="szFileName">生成したファイル名</param>
        /// <returns>生成結果</returns>
        private bool MakeFileName(ref string szFileName)
        {
            // ディレクトリ生成
            string szFoldrPath = FileControl.GetFolderPath(m_Platform, m_DeviceParam.Value,
                                                           m_TargetFolder, m_bAppFolder);

            // ファイル名作成
            string szName = szFileName;
            bool result = true;
            // Only an empty name starts the search for the next free file name in the folder, with
            // Header as the prefix.
            if ("" == szName)
            {
                result = ConfigCommonLib.GetNextFileNameForSave(Header, szFoldrPath, out szName);
                if (!result)
                {
                    // On failure the error is sent here and false is returned, but the directory
                    // is still created and the path is still built from whatever name came back.
                    ErrorControlCommon.SendErrorOnRemote(ErrorCode.SaveRecall_FileMaxFull);
                }
            }

            // 保存先ディレクトリを生成する
            ConfigCommonLib.MakeSaveDirectory(m_Platform, szFoldrPath, szName);

            // ファイル名設定
            szFileName = szFoldrPath + szName + m_Extension;

            // The path is a plain join of folder, name and Extension with no separator added, so
            // any separator must already end the folder text.
            return result;
        }

        /// <summary>
        /// 文字列が規定内の文字かチェックする
        /// </summary>
        /// <param name="szData">コマンドラインから取得したパラメータ</param>
        /// <returns>true  : 規定文字
        /// 　       false : 規定外の文字列</returns>
        /// <remarks>
        ///  事前チェック仕様が適用されているか確認する。
        /// </remarks>
        private bool StringCheck(string szData)
        {
            // Allowed characters are the listed symbols, the space (0x20), digits and letters. A
            // dot is not allowed, so the name cannot carry an extension: "Ab 1" passes, "a.b"
            // fails at the dot.
            bool bRet = true;

            // Upper-casing first sends every ASCII letter to the A to Z test, so the lower-case
            // test below never decides the result for them.
            string szString = szData.ToUpper();

            // 記号(!#$%&()+,-=_[]^~、(半角スペース) はファイル名で使用するため「,」は不要
            char[] cSymbol =
            {
                '!', '#', '$', '%', '&', '(', ')', '+', '-', '=', '_', '[', ']', '^', '~', (char)0x20
            };

            // 入力パラメータを1文字ずつ処理をする
            for (int i = 0; i < szString.Length; i++)
            {
                // 記号をチェック(IndexOfメソッドは該当項目が無い場合「-1」が返却される)
                if (Array.IndexOf(cSymbol, szString[i]) < 0)
                {
                    // 数字をチェック
                    if ((szString[i] < '0') || (szString[i] > '9'))
                    {
                        // 大文字アルファベットをチェック
                        if ((szString[i] < 'A') || (szString[i] > 'Z'))
                        {
                            // 小文字アルファベットをチェック
                            if ((szString[i] < 'a') || (szString[i] > 'z'))
                            {
                                // 規定外文字があるので、処理終了
                                bRet = false;
                                // The first character outside the allowed set ends the scan.
                                break;
                            }
                        }
                    }
                }
            }

            return bRet;
        }
        #endregion
    }
}
