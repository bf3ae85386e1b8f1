/*
 * Handles Set for the captured-file list. The base class first collects the names selected in the
 * list dialog. This override then builds the capture folder path from the selected drive,
 * DigitizeDataFileInfo.DigitizeDataSavePath and the saved application name. It checks that the
 * drive and the first selected file exist, then sends that file name to the document. Either
 * failed check reports SaveRecall_NoFile and clears the selection, and in every case the list
 * dialog is closed when one has been set.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

using AppMainPlatform;
using AppLibBase;
using AppDocBase;

namespace AppViewBase
{
    /// <summary>
    /// MENUFileSelect
    /// </summary>
    public class MenuDigitizeDataListSelect : MenuFileListDialogBase
    {
        #region メンバ変数 ################################################################
        /// <summary>
        /// 選択デバイス
        /// </summary>
        protected AppViewParamDevice m_SelectDevice = null;
        /// <summary>
        /// 保存アプリケーション名
        /// </summary>
        protected ViewParamString m_SelectAppName = null;
        /// <summary>
        /// 選択デバイスのパラメータID
        /// </summary>
        protected long m_SelectDeviceParamID = 0;
        /// <summary>
        /// 選択ファイルのパラメータID
        /// </summary>
        protected long m_SelectFileParamID = 0;
        #endregion

        #region コンストラクタ ######################################################
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="platform"></param>
        /// <param name="paramArray"></param>
        /// <param name="events"></param>
        public MenuDigitizeDataListSelect(Platform platform, ParamBaseView[] paramArray, EventCollection events)
            : base(platform, paramArray, events)
        {
            m_ParamArray = paramArray;
            m_Events = events;

            this.menuTitle  = "Select Captured File";
            this.PageNo     = 1;
            this.PageMax    = 1;
            this.NextMenu = null;

            m_SelectDeviceParamID  = (long)ParamID.PARAMID_SELECT_SKIN_SAVE_DRIVE;
            m_SelectFileParamID    = (long)ParamID.PARAMID_SELECT_SKIN_FILE_NAME;

            // These direct casts throw if the parameters at these IDs are of other types;
            // CheckDeviceExist also casts the drive parameter to ViewParamList, so that parameter
            // must satisfy both casts.
            m_SelectDevice  = (AppViewParamDevice)m_ParamArray[m_SelectDeviceParamID];
            m_SelectAppName = (ViewParamString )m_ParamArray[(long)ParamID.PARAMID_SAVE_APPLICATION_NAME];
        }
        #endregion

        #region オーバーライド #############################################

        // ============================================================
        /// <summary>
        /// FunctionButton7_Down
        /// </summary>
        // --------------------------------------------------
        public override void OnFunctionButton7()
        {
            // The base call fills m_SelectFileList, or leaves it unchanged after reporting that
            // nothing is selected; BeforeLoadMenu resets it to null, so with nothing selected no
            // message is sent.
            base.OnFunctionButton7();

            // The capacity is the sum of the three parts, and they are joined with no separator
            // added: a drive letter of "D:" yields "D:" followed directly by the save path and
            // then the application name.
            StringBuilder sbFilePath = new StringBuilder(m_SelectDevice.DriveLetter.Length
                                    + DigitizeDataFileInfo.DigitizeDataSavePath.Length + m_SelectAppName.Value.Length);
            sbFilePath.Append(m_SelectDevice.DriveLetter);
            sbFilePath.Append(DigitizeDataFileInfo.DigitizeDataSavePath);
            sbFilePath.Append(m_SelectAppName.Value);

            //デバイスの情報を取得する
            if (!CheckDeviceExist(m_SelectDeviceParamID))
            {
                ErrorControlCommon.SendError(ErrorCode.SaveRecall_NoFile);

                m_SelectFileList = null;
            }
            //選択したファイルの存在チェックを行う
            else if (m_SelectFileList != null && m_SelectFileList.Length > 0
                     && !CheckCaptureDataExist(sbFilePath.ToString(), m_SelectFileList[0]))
            {
                // Only the first selected name is checked and sent, even when several rows were
                // selected.
                ErrorControlCommon.SendError(ErrorCode.SaveRecall_NoFile);

                m_SelectFileList = null;
            }
            else if (m_SelectFileList != null && m_SelectFileList.Length > 0 )
            {
                // ドキュメント処理
                DocMsg msg = new DocMsg();
                msg.SaDocMsgKind = DocMsgKind.CONTROL;
                msg.Type = DocMsgType.CTRL_APP_CMD;
                msg.ID = (long)CommandMessageID.CMD_SELECT_FIFTEEN_FILE_RESULT;
                msg.Obj = m_SelectFileList[0];
                // The command is marked Sync and carries the first selected file name as its
                // object.
                msg.Sync = true;
                msg.Sender = SenderName.View;
                SaPlatform.SendToDocument(msg);
            }

            if (null != m_FileListDialog)
            {
                m_FileListDialog.Close();
            }
        }
        #endregion
    }
}
