/*
 * Save dialog that writes a result file, named from the typed text, into SaveFolder with the Ext
 * extension by posting the full path to the document. Set validates the name, builds the path and
 * runs OnCheckFilePath. A writable new file is saved at once, while an existing file makes the
 * check close the dialog and show a Yes/No confirm whose answer comes back to OnOverwriteFile.
 * m_SaveFolder, m_SaveFileName and m_strExt are shared across these calls, so the folder must be
 * set before Set is pressed, and the name stays stored until the confirm is answered.
 */
using System;
using System.Windows.Forms;

using AppMainPlatform;
using AppLibBase;

namespace AppViewBase
{
    /// -------------------------------------------------------------------
    /// <summary>
    /// 
    /// 結果一括保存ダイアログクラス
    /// 
    /// </summary>
    /// -------------------------------------------------------------------
    public class ResultAllDialog : SaveDialog
    {
        //各Dialogクラス
        /// <summary>
        /// 保存フォルダパス
        /// </summary>
        protected string m_SaveFolder;
        /// <summary>
        /// 保存ファイル名
        /// </summary>
        protected string m_SaveFileName;

        /// <summary>
        /// 拡張子
        /// </summary>
        protected string m_strExt = ".xml";
        /// <summary>
        /// 拡張子
        /// </summary>
        public string Ext { get { return m_strExt; } set { m_strExt = value; } }
        /// <summary>
        /// 検査結果の保存数が超過しているか
        /// </summary>
        protected bool m_bOverFileNumber = false;
        /// <summary>
        /// 検査結果の保存数が超過しているか
        /// </summary>
        public bool OverFileNumber
        {
            // The caller sets this before Set is pressed. When it is true, saving to a new file
            // name is refused with message 39, while overwriting an existing file is still
            // allowed.
            get
            {
                return m_bOverFileNumber;
            }
            set
            {
                m_bOverFileNumber = value;
            }
        }
        /// <summary>
        /// 保存フォルダパス 
        /// </summary>
        public string SaveFolder
        {
            // The path is built by plain concatenation, so the folder needs its trailing
            // separator: "X:\Results\" plus "run1" plus ".xml" gives "X:\Results\run1.xml".
            get
            {
                return m_SaveFolder;
            }
            set
            {
                m_SaveFolder = value;
            }
        }

        // ****************************************************************************
        /// <summary>
        /// コンストラクタ
        /// </summary>
        // ----------------------------------------------------------------------------
        public ResultAllDialog(
            EventCollection      events,
            Platform             platform,
            MenuInfo             menu,
            ViewParamString      param,
            ViewParamList        deviceParam
            )
            : base(events, platform, menu, param, deviceParam)
        {
        }

        // ****************************************************************************
        /// <summary>
        /// OnDialogFunctionButton7_Down
        /// </summary>
        // ----------------------------------------------------------------------------
        public override void OnDialogFunctionButton7_Down()
        {
            string szInputText = GetInputText();

            // An empty name is rejected and the dialog stays open so the user can type one.
            if( szInputText.Length <= 0)
            {
                ErrorControlCommon.SendError(ErrorCode.SaveRecall_SaveFileNameEmpty);
                return;
            }
            // The name is kept in a field because OnOverwriteFile and SaveFile rebuild the same
            // path later, after this method has returned.
            m_SaveFileName = szInputText;
            //ファイル名（ファイルパス）生成
            string SaveFilePath = m_SaveFolder + m_SaveFileName + m_strExt;
            //ファイルチェック
            if( OnCheckFilePath(SaveFilePath))
            {
                //ファイル作成　
                SaveFile();
            }
            //ダイアログを閉じる
            SaPlatform.CloseDialog();
            //メニューの戻り先に戻る
            SaPlatform.LoadLastAppMenu();
        }

        // -----------------------
        /// <summary>
        /// 確認メッセージ押下後処理
        /// </summary>
        /// <param name="LeftSelect"></param>
        // -----------------------
        protected override void OnOverwriteFile(bool LeftSelect)
        {
            // LeftSelect is the left button, which is Yes in the confirm set up by
            // OnCheckFilePath; No saves nothing. The repeated check passes false, so the confirm
            // is not shown again, while the storage and read-only cases are still tested.
            if (LeftSelect)
            {
                //ファイルのワイルドカードチェックは行わない
                //ファイル作成
                string SaveFilePath = m_SaveFolder + m_SaveFileName + m_strExt;
                //ファイルチェック
                if( OnCheckFilePath(SaveFilePath, false))
                {
                    //ファイル作成　
                    SaveFile();
                }
            }
        }

        // -----------------------
        /// <summary>
        /// ファイルパス有効化チェック
        /// </summary>
        /// <param name="szFilePath"></param>
        /// <param name="bFileExistsCheck"></param>
        /// <returns></returns>
        // -----------------------
        protected override bool OnCheckFilePath(string szFilePath, bool bFileExistsCheck)
        {
            // bSaveFlag starts true and is cleared only by the confirm and limit branches below;
            // the error cases return directly.
            bool bSaveFlag = true;
            bool bIsOverwrite = false;

            //ストレージの書込み可能チェック
            FileControl.ErrorCodeId res = FileControl.IsWritableStatus(szFilePath);
            switch (res)
            {
	            // Any storage or read-only condition blocks the save and reports its own error,
	            // with no overwrite prompt.
	            case FileControl.ErrorCodeId.WRITE_DISABLE:
                    ErrorControlCommon.SendError(ErrorCode.SaveRecall_ReadOnly);
                    return false;
	            case FileControl.ErrorCodeId.ILLEGAL_DRIVE_STATUS:
                    ErrorControlCommon.SendError(ErrorCode.SaveRecall_NoDisk);
                    return false;
                case FileControl.ErrorCodeId.READ_ONLY_FILE:
                    ErrorControlCommon.SendError(ErrorCode.SaveRecall_WriteError);
                    return false;
	            default:
                    // FILE_EXISTS is not treated as an error: it only sets bIsOverwrite, and any
                    // other unlisted result counts as a writable new file.
                    bIsOverwrite = (res == FileControl.ErrorCodeId.FILE_EXISTS);
                    //上書き確認
                    if (bFileExistsCheck && bIsOverwrite != false)
                    {
                        // This dialog is closed first so the confirm message can be shown. Saving
                        // then waits for OnOverwriteFile.
                        SaPlatform.CloseDialog();
                        MessageInfo message = new MessageInfo(ErrorControlCommon.GetErrorMessage(ErrorCode.Confirmation_FileOverwrite));
                        MsgConfirm dlg = new MsgConfirm(SaPlatform, SaEvents);
                        dlg.SetMessage(message, OnOverwriteFile, "Yes", "No", false);
                        SaPlatform.DisplayMessage(dlg);
                        bSaveFlag = false;
                    }
                    //検査結果の上限を超えていないか確認
                    else if (m_bOverFileNumber && !bIsOverwrite)
                    {
                        // Example: with OverFileNumber true, a new name gives error 39 and no
                        // save. An existing file goes to the confirm when the existence check is
                        // on, or saves directly when OnOverwriteFile calls with false.
                        bSaveFlag = false;
                        //検査結果の上限比較は、ErrorControlCommon.SendError()ではerrorCode指定が足りません
                        BaseMessageControl.SendErrorMessage(39);
                    }
                    break;
            }
            // The result is true only when nothing above blocked or deferred the save, and that is
            // when callers go on to SaveFile.
            return bSaveFlag;
        }

        //----------------------------------
        /// <summary>
        /// ファイルを保存する
        /// </summary>
        //----------------------------------
        protected override void SaveFile()
        {
            // The path is rebuilt from the same three fields, so it matches the one just checked.
            string strResultPath = m_SaveFolder + m_SaveFileName + m_strExt;

            // Document処理
            SenderName send = SenderName.View;
            DocMsg msg = new DocMsg();
            msg.SaDocMsgKind    = DocMsgKind.CONTROL;
            msg.Type            = DocMsgType.CTRL_APP_CMD;
            msg.ID              = (long)AnalysisMessageID.ANA_PRINTER_RESULT_FILE_SAVE;
            // The document receives the full path and does the actual writing; this method only
            // posts the request.
            msg.Obj             = strResultPath;

            msg.Sender          = send;
            SaPlatform.SendToDocument( msg );
        }
    }
}
