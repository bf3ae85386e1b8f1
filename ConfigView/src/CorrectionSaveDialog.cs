/*
 * Validates a file name typed into a save dialog, builds a .csv path under the folder given to the
 * constructor, and asks the document to save there. OnDialogFunctionButton7_Down first rejects
 * empty input. It then asks FileControl.IsWritableStatus whether the path can be written, and
 * reports a platform error and stays open for each refused status. An existing file closes the
 * dialog and shows a Yes/No overwrite prompt with SendMsgToSave as its handler, while a new file
 * goes to SendMsgToSave directly. m_FileName carries the chosen path from the button handler to
 * SendMsgToSave, so it must be set before either route sends.
 */
#region Using
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using ConfigLib;
using AppMainPlatform;
using ClassLibrary;
#endregion

namespace ConfigView
{
    public class CorrectionSaveDialog : SaveDialog
    {
        /// <summary>
        /// Appended to whatever the user typed, so input "cal1" becomes "cal1.csv".
        /// </summary>
        private const string SaveExt = ".csv";
        /// <summary>
        /// Folder given to the constructor; every save path is built under it.
        /// </summary>
        private string m_szPathName = null;
        /// <summary>
        /// Path that SendMsgToSave hands to the document; it is set by the button handler and kept
        /// while the overwrite prompt waits for an answer.
        /// </summary>
        private string m_FileName = null;
        private System.ComponentModel.IContainer components = null;

        public CorrectionSaveDialog(EventCollection events,
                   Platform platform,
                   MenuInfo menu, ViewParamString param, ViewParamList deviceParam,
                   string path)
            : base(events, platform, menu, param, deviceParam)
        {
            m_szPathName = path;
            InitializeComponent();
        }
        /// <summary>
        /// クリーンアップ処理 使用中のリソースをすべてクリーンアップします
        /// </summary>
        /// <param name="disposing">リソースを破棄する場合は true。場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region コンポーネント デザイナで生成されたコード

        // 注意: 以下のプロシージャはコンポーネント デザイナで必要です。
        // コンポーネント デザイナを使用して変更してください。
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion コンポーネント デザイナで生成されたコード

        public override void OnDialogFunctionButton7_Down()
        {
            // Empty input is rejected with an error and the dialog stays open.
            int iOrg = GetInputText().Length;
            if (iOrg <= 0)
            {
                ErrorControlCommon.SendError(ErrorCode.SaveRecall_SaveFileNameEmpty);
                return;
            }
            else
            {
                long lDeviceNo = (long)DeviceList.BaseValue;
                // Example: path "D:\cfg" and input "cal1" give "D:\cfg\cal1.csv".
                m_FileName = Path.Combine(m_szPathName, GetInputText() + SaveExt);
                //save file
                bool bExistData = false;

                FileControl.ErrorCodeId error = FileControl.IsWritableStatus(m_FileName);

                // Each refusing status sends its own error and returns without closing, while
                // ExistingFile only sets the overwrite flag. A status not listed here leaves the
                // switch and is handled like NoError.
                switch (error)
                {
                    case FileControl.ErrorCodeId.NoError:
                        break;
                    case FileControl.ErrorCodeId.NotFolder:
                        ErrorControlCommon.SendError(ErrorCode.SaveRecall_NoFolder);
                        return;
                    case FileControl.ErrorCodeId.FolderChars:
                        ErrorControlCommon.SendError(ErrorCode.InvalidCharacter_Main);
                        return;
                    case FileControl.ErrorCodeId.FileExistsReadOnly:
                        ErrorControlCommon.SendError(ErrorCode.SaveRecall_WriteError);
                        return;
                    case FileControl.ErrorCodeId.ExistingFile:
                        bExistData = true;
                        break;
                    case FileControl.ErrorCodeId.FileChars:
                        ErrorControlCommon.SendError(ErrorCode.SaveRecall_WriteError);
                        return;
                }

                if (bExistData)
                {
                    // The dialog closes before the prompt appears, so from here on the save
                    // happens only if the prompt's handler calls SendMsgToSave with true.
                    SaPlatform.CloseDialog();
                    //確認ダイアログ
                    MsgConfirm Msg   
                        = new MsgConfirm(SaPlatform, SaEvents);
                    MessageInfo msgInfo
                        =new MessageInfo(ErrorControlCommon.GetErrorMessage(ErrorCode.Confirmation_FileOverwrite));
                    // SendMsgToSave is passed as the handler for the answer, and it sends only
                    // when given true.
                    Msg.SetMessage(msgInfo, SendMsgToSave, "Yes", "No", false);
                    SaPlatform.DisplayMessage(Msg);
                    return;
                }
                else
                {
                    // A non-empty result replaces the .csv path built above, and an empty string
                    // keeps it. The overwrite route never calls this, so an existing file is saved
                    // to the combined path as built.
                    string dir = ConfigCommonLib.MakeSaveDirectory(SaPlatform, m_szPathName, GetInputText());
                    if (dir != "")
                    {
                        m_FileName = dir;
                    }
                    // The save command is sent while the dialog is still open, and the dialog
                    // closes afterwards.
                    SendMsgToSave(true);
                    SaPlatform.CloseDialog();
                }
            }
        }

        /// <summary>
        /// Sends m_FileName to the document as the object of a control-kind application command;
        /// false sends nothing.
        /// </summary>
        private void SendMsgToSave(bool bYes)
        {
            if (bYes)
            {
                DocMsg msg = new DocMsg();
                msg.SaDocMsgKind = DocMsgKind.CONTROL;
                msg.Type = DocMsgType.CTRL_APP_CMD;
                msg.ID = 56L;
                msg.Obj = m_FileName;
                SaPlatform.SendToDocument(msg);
            }
        }

    }//public class CorrectionSaveDialog
}
