/*
 * Page shown inside the recall dialog; SetParameter must be called first with the dialog, a
 * parameter ID and the file extension. Pressing Recall takes the selected list row and builds the
 * full file name from the PROPERTY folder of the drive in ParamID.ID_CONF_DEVICE, the row text and
 * the extension. It sends that name to the document as a SETUP_CHG_PARAM message for that ID, then
 * closes the dialog.
 */
using System;
using DCNTL.Library;
using AppMainPlatform;
using ConfigLib;
namespace ConfigView
{
    /// <summary>
    /// Recall Correction Tableデータメニュー ページ（１ページ）
    /// </summary>
    /// <remarks>
    /// リコール補正テーブルデータメニュー[CD:8000]の基本情報
    /// リコール補正テーブルファイルリコール[CD:8101]の基本情報.となるコンポーネント
    /// </remarks>
    public class MenuLoadCorr2 : MenuSaveRecallBase
    {
        /// <summary>
        /// Folder and full file name are rebuilt on every Recall press.
        /// </summary>
        private string m_szFolderPath;
        private string m_szFileName;
        private string m_szFileExt;
        /// <summary>
        /// Parameter ID carried in the message sent to the document.
        /// </summary>
        private long m_ID;
        private RecallFileDialog m_FileListDialog = null;

        public MenuLoadCorr2(Platform platform, ParamBaseView[] paramArray)
            : base(platform, paramArray)
        {
            menuTitle = "Recall";
            PageNo = 1;
            PageMax = 1;
            // The tree top is set to the System Menu entry, and there is no Next menu.
            TreeTopMenuID = (int)MenuName.CONFIG_SYSTEM; // "System Menu" のメニューをTopに設定させる
            NextMenu = null;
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

            // The Recall and Cancel buttons are created only when a menu array is supplied.
            if (menuArray != null)
            {
                Button7 = new ButtonInfo("Recall", ButtonType.NORMAL);
                Button8 = new ButtonInfo("Cancel", ButtonType.NORMAL);
            }
        }

        /// <summary>
        /// Must be called before Recall is pressed, since OnFunctionButton7 uses the dialog
        /// straight away.
        /// </summary>
        public void SetParameter(RecallFileDialog dialog, long ID, string ext)
        {
            m_FileListDialog = dialog;
            m_ID = ID;
            m_szFileExt = ext;
        }


        /// <summary>
        /// 「Recall」ボタン押下イベント
        /// </summary>
        /// <remarks>
        /// 「Recall」ボタン押下時の操作を記載する
        /// </remarks>
        public override void OnFunctionButton7()
        {
            //選択したファイルの取得
            int iSelectNo = m_FileListDialog.GetActiveIndex();
            // A negative index means no row is selected: an error is sent and the dialog stays
            // open.
            if (iSelectNo < 0)
            {
                ErrorControlCommon.SendError(ErrorCode.SaveRecall_NoItemSelected);
                return;
            }

            ParamBaseView[] paramArray = GetParamArray();

            //相手装置のリコールファイル名で必要な情報を取得
            //リコールHDD
            long Device = (long)paramArray[(int)ParamID.ID_CONF_DEVICE].BaseValue;

            //選択したドライブのフォルダパスを取得
            m_szFolderPath = FileControl.GetFolderPath(SaPlatform, Device, FileControl.UserSubFolder.PROPERTY, false);

            // The name is built and sent only when an item has focus, e.g. folder path + "Table1"
            // + ".csv"; the parts are concatenated without adding a separator.
            if (m_FileListDialog.listView.FocusedItem != null)
            {
                //選択したファイル名を取得
                m_szFileName = m_szFolderPath + m_FileListDialog.listView.Items[iSelectNo].Text + m_szFileExt;

                //Windowにメッセージを送る
                SendMsgToRecall();
            }

            //ダイアログを閉じる
            if (m_FileListDialog != null)
            {
                // The dialog is closed whether or not a message was sent.
                m_FileListDialog.Close();
            }
        }

        /// <summary>
        /// メッセージ送信（ドキュメントへ）
        /// </summary>
        private void SendMsgToRecall()
        {
            DocMsg mymsg = new DocMsg();

            //ドキュメントクラスへのメッセージ
            mymsg.SaDocMsgKind = DocMsgKind.SETUP;

            //実際の通知事項
            mymsg.Type = DocMsgType.SETUP_CHG_PARAM;
            // The message carries the ID from SetParameter and, as its object, the full file name.
            mymsg.ID = m_ID;

            //相手先のファイル格納場所と名前
            mymsg.Obj = m_szFileName;

            //ドキュメントクラスへメッセージを送信
            SaPlatform.SendToDocument(mymsg);
        }
    }
}
