/*
 * Menu page for recalling a correction table from CSV files. Function button 7 closes any open
 * dialog and calls OnFileRecall. That method checks that the PROPERTY subfolder of the drive in
 * ParamID.ID_CONF_DEVICE is readable and holds ".csv" files, and reports why if not. Otherwise it
 * builds a RecallFileDialog listing those files, together with a MenuLoadCorr2 page that performs
 * the recall, and opens it on F6 with the menu buttons hidden. Exit (button 8) returns to the top
 * menu, and exceptions from the recall are logged rather than thrown.
 */
using System;
using AppMainPlatform;
using ConfigLib;
using DCNTL.Library;

namespace ConfigView
{
    /// <summary>
    /// メニュー、Load Correction ページ（１ページ）
    /// </summary>
    /// <remarks>
    /// リコール補正テーブルデータメニュー[CD:8000]の基本情報
    /// リコール補正テーブルファイルリコール[CD:8101]の基本情報.となるコンポーネント
    /// </remarks>
    public class MenuLoadCorr : MenuRecall1
    {
        /// <summary>
        /// ファイル拡張子
        /// </summary>
        private const string FILE_EXTENSION = ".csv";

        //共通管理パラメータリストへのアクセス
        private ParamBaseView[] m_ParamArray = null;
        //イベントリストへのアクセス
        private EventCollection m_Event = null;
        //CorrRecallダイアログ
        private RecallFileDialog m_CorrRecallDialog = null;
        //CorrRecallダイアログ用メニューセット
        private MenuSet m_RecallDialogMenu = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="platform"></param>
        /// <param name="paramArray"></param>
        /// <param name="events"></param>
        public MenuLoadCorr(Platform platform, ParamBaseView[] paramArray, EventCollection events)
            : base(platform, paramArray, events)
        {
            // The title and single-page settings are fixed here, before Initialize; Initialize
            // later copies menuTitle into the dialog menu set.
            m_ParamArray = paramArray;
            m_Event = events;
            menuTitle = "Recall Correction Table";
            PageNo = 1;
            PageMax = 1;
            EraseDialog = false;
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
            //リコール補正テーブルファイルリコールダイアログ用メニューセットのインスタンス化
            base.Initialize(menuArray);
            // Menu set for the dialog button, initialized with the same menu array and given this
            // page's title.
            m_RecallDialogMenu = new MenuSet(SaPlatform, m_ParamArray);
            m_RecallDialogMenu.Initialize(menuArray);
            m_RecallDialogMenu.menuTitle = menuTitle;

            // Button 6 is removed and button 7 becomes a dialog button tied to the menu set above.
            Button6 = null;
            Button7 = new ButtonInfo("Recall\nCorrection Table", ButtonType.BUTTON_TYPE_DIALOG, null, m_RecallDialogMenu);
        }

        /// <summary>
        /// ファンクション⑥ボタン押下
        /// </summary>
        public override void OnFunctionButton6_Down()
        {

        }

        /// <summary>
        /// 「Recall Cor.Table」ボタン(ファンクション⑦)押下
        /// </summary>
        public override void OnFunctionButton7_Down()
        {
            // Nothing happens without a platform, since every later step goes through it.
            if (SaPlatform == null)
            {
                return;
            }

            // Any dialog already open is closed before the recall dialog is built.
            SaPlatform.CloseDialog();

            try
            {
                // Any exception from the recall is written to the event log with this method's
                // name and is not rethrown.
                OnFileRecall();
            }
            catch (Exception exp)
            {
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

        #region 「Recall Correction Table」ボタンイベント

        /// <summary>
        /// ファイルリコール
        /// </summary>
        private void OnFileRecall()
        {
            //リコール先HDD
            long drive = (long)m_ParamArray[(int)ParamID.ID_CONF_DEVICE].BaseValue;

            // 指定フォルダにCSVファイルがあるかチェックする
            string ext = "*" + FILE_EXTENSION;
            FileControl.DriveReadErrorInfo err;
            // Looks for "*.csv" in the PROPERTY subfolder of the configured drive; when nothing is
            // found, err tells why.
            bool fileExists = FileControl.IsReadableDiskAndFileExist(SaPlatform, drive, FileControl.UserSubFolder.PROPERTY, false, ext, out err);

            if(fileExists == false)
            {
                // A missing drive, no file and a missing folder each map to their own error code;
                // any other reason returns without a message.
                switch (err)
                {
                    case FileControl.DriveReadErrorInfo.NOT_EXIST_DRIVE:
                        ErrorControlCommon.SendError(ErrorCode.SaveRecall_NoDisk);
                        break;
                    case FileControl.DriveReadErrorInfo.NO_FILE:
                        ErrorControlCommon.SendError(ErrorCode.SaveRecall_NoFile);
                        break;
                    case FileControl.DriveReadErrorInfo.NO_DIVISION:
                        ErrorControlCommon.SendError(ErrorCode.SaveRecall_NoFolder);
                        break;
                }

                return;
            }

            //リコールダイアログ
            MenuLoadCorr2 recallMenu = new MenuLoadCorr2(SaPlatform, m_ParamArray);
            // A new recall page and dialog are built afresh on each press.
            m_CorrRecallDialog = new RecallFileDialog(m_Event, SaPlatform, recallMenu);

            // リコール先フォルダのPathを取得する
            m_CorrRecallDialog.ReadFilePath = FileControl.GetFolderPath(SaPlatform, drive, FileControl.UserSubFolder.PROPERTY, false);
            // DriveNameAll is indexed by the same drive value read from ParamID.ID_CONF_DEVICE.
            m_CorrRecallDialog.DriveIdName = FileControl.DriveNameAll[drive];
            // The handler drops the dialog reference once the dialog closes.
            m_CorrRecallDialog.Closed += new EventHandler(OnRecallDialogClosed);
            // リコールダイアログのタイトルを設定する
            m_CorrRecallDialog.Title = menuTitle;
            // フィルターをセットしてリコールファイルリストを作成する
            m_CorrRecallDialog.ReadFileExt = FILE_EXTENSION;
            // The list is built only after the path and the extension filter above are set.
            m_CorrRecallDialog.ListInit();


            // リコール用にダイアログ、ID、ファイル拡張子を渡す
            recallMenu.SetParameter(m_CorrRecallDialog, (long)ParamDef.IDP_CORR_FILE_NAME, FILE_EXTENSION);

            // The recall page has already been given the dialog, the IDP_CORR_FILE_NAME ID and the
            // extension; the menu buttons are then hidden and the dialog opens on the F6 position.
            SaPlatform.MenuButtonVisible(false);
            SaPlatform.OpenDialogOnButton(m_CorrRecallDialog, FKeyID.F6);

        }

        /// <summary>
        /// リコールダイアログ閉じた時(ボタン)の処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">引数</param>
        private void OnRecallDialogClosed(object sender, EventArgs e)
        {
            //リコールダイアログインスタンスnull
            m_CorrRecallDialog = null;
        }

        #endregion
    }
}
