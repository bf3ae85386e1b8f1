/*
 * Menu page for saving the correction table to a CSV file whose name starts with "Corr". Before
 * each load it falls back to the initial drive info when no device is chosen and shows the device
 * title on button 1; the constructor also removes the window-status handler from the platform.
 * Button 7 reads the file naming rule. Under SRM_RULE, OnFileSave saves at once by messaging the
 * document with the full path; under any other rule it opens a CorrectionSaveDialog where the
 * proposed name can be edited. Both paths first get the next free name and check that the target
 * is writable.
 */
using System;
using System.Windows.Forms;
using DCNTL.Library;
using AppMainPlatform;
using ConfigLib;

namespace ConfigView
{
    /// <summary>
    /// Save Correction Tableメニュー ページ（１ページ）
    /// </summary>
    /// <remarks>
    /// リコール補正テーブルデータメニュー[CD:8000] の基本情報
    /// リコール補正テーブルファイルセーブ[CD:8201] の基本情報.となるコンポーネント
    /// </remarks>
    public class MenuSaveCorr : MenuSave1
    {
        /// <summary>
        /// ファイルヘッダ
        /// </summary>
        private const string FILE_HEADER = "Corr";
        
        /// <summary>
        /// ファイル拡張子
        /// </summary>
        private const string FILE_EXTENSION = ".csv";

        /// <summary>
        /// CorrectionSave画面のセーブファイル名最大桁数
        /// 20070315 rename制限桁数32桁
        /// </summary>
        private const int FILE_NAME_MAX_LENGTH = 32;

        //共通管理パラメータリストへのアクセス
        private ParamBaseView[] m_ParamArray = null;
        //CorrSaveダイアログ
        private CorrectionSaveDialog m_CorrSaveDialog = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="platform"></param>
        /// <param name="paramArray"></param>
        /// <param name="events"></param>
        //============================================================
        //コンストラクタ
        //	引数:	platform
        //			paramArray
        //			events
        //============================================================
        public MenuSaveCorr(Platform platform, ParamBaseView[] paramArray, EventCollection events)
            : base(platform, paramArray, events)
        {
            // The fields are cleared, then the array is stored for the menu set built in
            // Initialize.
            m_ParamArray = null;
            m_CorrSaveDialog = null;
            m_ParamArray = paramArray;

            //コンストラクタ生成用イベント処理外し
            SaPlatform.WindowStatusChangeEvent -= new WindowStatusChangeEventHandler(OnWindowStatusChangeEvent);

            // Title and single-page settings are fixed here; Initialize copies the title into the
            // dialog menu set.
            menuTitle = "Save Correction Table";
            PageNo = 1;
            PageMax = 1;
        }

        /// <summary>
        /// 設定処理する
        /// </summary>
        /// <param name="menuArray"></param>
        /// <remarks>
        /// Platformクラスから呼び出される<br></br>
        /// １つのメニュークラスに対して１回だけ呼び出される
        /// </remarks>
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);

            //補正テーブルファイルセーブダイアログ用メニューセットのインスタンス化
            SaveDialogMenu = new MenuSet(SaPlatform, m_ParamArray);
            // The menu set gets the same menu array and this page's title, and is passed both to
            // the button 7 dialog and to each CorrectionSaveDialog.
            SaveDialogMenu.Initialize(menuArray);
            SaveDialogMenu.menuTitle = menuTitle;

            Button7 = new ButtonInfo("Save\nCorrection Table", ButtonType.BUTTON_TYPE_DIALOG, null, SaveDialogMenu);
        }

        /// <summary>
        /// 毎回メニューを開く前に実行する
        /// </summary>
        public override void BeforeLoadMenu()
        {
            //Deviceが設定されていなかったら
            if (DeviceList.strTitle == "Device")
            {
                //設定ドライブ情報をHDDとしたもの
                FileControl.SetInitialDriveInfo(DeviceList);
            }
            //設定されていたら保持していた情報をセットする
            Button1.ButtonText = DeviceList.strTitle;
        }

        /// <summary>
        /// 「Save Cor.Table」ボタン(ファンクション⑦)押下
        /// </summary>
        public override void OnFunctionButton7_Down()
        {
            // Without a platform nothing can be saved or logged, so the press is ignored.
            if (SaPlatform == null)
            {
                return;
            }

            // Any open dialog is closed before the save starts.
            SaPlatform.CloseDialog();

            try
            {
                // SRM_RULE is the default if GetFileNamingRule leaves the value unchanged;
                // SRM_RULE saves without asking for a name, and every other rule opens the name
                // dialog.
                FILE_NAMING_RULE nFNRule = FILE_NAMING_RULE.SRM_RULE;
                SaPlatform.DataLib.PropertyCopySetupInfo.GetFileNamingRule(ref nFNRule);
                if (nFNRule == FILE_NAMING_RULE.SRM_RULE)
                {
                    OnFileSave(FILE_HEADER, false);
                }
                else
                {
                    OnFileSave(FILE_HEADER, true);
                }
            }
            catch (Exception exp)
            {
                // Exceptions from the save are logged with this method's name and are not
                // rethrown.
                string strMsg = "OnFunctionButton7_Down -> " + exp.Message;
                SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.ERROR, this.ToString(), strMsg);
            }
        }

        /// <summary>
        /// 「Exit」ボタン(ファンクション⑧)押下
        /// </summary>
        public override void OnFunctionButton8_Down()
        {
            //メインメニューに戻る
            SaPlatform.LoadMenu(SaPlatform.TopMenu);
        }

        #region「Save Correction Table」ボタン処理

        /// <summary>
        /// ファイルセーブ
        /// </summary>
        protected override void OnFileSave(string strHeader, bool IsDialog)
        {
            // Any exception in name generation, the write check or the send is logged and not
            // rethrown.
            try
            {
                //ファイル名格納先宣言
                string szName = "";

                //アプ起動のスタートファイル名は、[Header+_1FileExtension]で設定
                string szPath = FileControl.GetFolderPath(SaPlatform, DeviceList.Value, FileControl.UserSubFolder.PROPERTY, false);

                //ファイル保存名生成
                bool bRes = NumberChain.GetNextFileNameForSave(strHeader, szPath, FILE_EXTENSION, out szName);

                // A false result means no further numbered name is available, which is reported as
                // FileMaxFull.
                if (!bRes)
                {
                    ErrorControlCommon.SendError(ErrorCode.SaveRecall_FileMaxFull);
                    return;
                }

                //ファイルのフルパス格納
                string szFullPath = szPath + szName + FILE_EXTENSION;

                // Read, disk-full, file-limit, write and write-protect failures stop the save.
                switch (FileControl.IsWritableStatus(szFullPath))
                {
                    // NONE continues the save; a status not listed in this switch also falls
                    // through and continues.
                    case FileControl.ErrorCodeId.NONE:
                        break;
                    case FileControl.ErrorCodeId.READ_FAIL:
                        ErrorControlCommon.SendError(ErrorCode.SaveRecall_NoDisk);
                        return;
                    case FileControl.ErrorCodeId.DISK_FULL:
                        ErrorControlCommon.SendError(ErrorCode.SaveRecall_EmptyCapacity);
                        return;
                    case FileControl.ErrorCodeId.FILE_LIMIT:
                        // A file-limit status is reported as StringLengthOver.
                        ErrorControlCommon.SendError(ErrorCode.StringLengthOver);
                        return;
                    case FileControl.ErrorCodeId.WRITE_FAIL:
                        ErrorControlCommon.SendError(ErrorCode.SaveRecall_WriteError);
                        return;
                    case FileControl.ErrorCodeId.WRITE_PROTECTED:
                        ErrorControlCommon.SendError(ErrorCode.SaveRecall_ReadOnly);
                        return;
                }

                // Dialog path: the generated name is offered in an editable field limited to
                // FILE_NAME_MAX_LENGTH (32) characters.
                if (IsDialog)
                {
                    // ファイル名
                    ViewParamString paraView = new ViewParamString((long)DataLibConstant.SYSTEM, (long)ConfigSystemID.SAVE_CORRECTION);
                    paraView.ParameterSetString("File Name", false, szName, 0, FILE_NAME_MAX_LENGTH, "");

                    // Drive value used only for the dialog title, e.g. "File Name  (D:)" if
                    // strTitle is "File Name" and DriveNameAll gives "D:".
                    long drive = DeviceList.Value;
                    // The dialog receives the folder path rather than the full path.
                    m_CorrSaveDialog = new CorrectionSaveDialog(Events, SaPlatform, SaveDialogMenu, paraView, DeviceList, szPath);
                    m_CorrSaveDialog.Title = paraView.strTitle + "  (" + FileControl.DriveNameAll[drive] + ")";
                    SaPlatform.OpenDialogOnButton(m_CorrSaveDialog, FKeyID.F6);
                }
                else
                {
                    // Direct path: the full path, folder + name + ".csv", goes to the document as
                    // a CTRL_APP_CMD control message with ID SAVE_COR.
                    DocMsg mymsg = new DocMsg();
                    mymsg.SaDocMsgKind = DocMsgKind.CONTROL;
                    mymsg.Type = DocMsgType.CTRL_APP_CMD;
                    mymsg.ID = (long)SA_SYSID.SAVE_COR;
                    mymsg.Obj = (object)szFullPath;
                    SaPlatform.SendToDocument(mymsg);
                }
            }
            catch (Exception exp)
            {
                string strMsg = "OnFileSave -> " + exp.Message;
                SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.ERROR, this.ToString(), strMsg);
            }
        }
        #endregion
    }
}
