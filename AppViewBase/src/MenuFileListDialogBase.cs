/*
 * Serves as the base for menus that drive a DigitizeDataListDialog. A caller passes in the dialog
 * through SetParameter, BeforeLoadMenu clears any earlier selection, and the Set handler copies
 * the names of the selected rows into m_SelectFileList for subclasses to read. The class also
 * offers checks that the selected drive is present and that capture data exist in a folder. The
 * dialog must be set before Set is pressed, because the Set handler reads it without a null check.
 */
using AppMainPlatform;
using AppLibBase;

namespace AppViewBase
{
    /// <summary>
    /// ファイル一覧ダイアログを使用するメニューの基底クラス
    /// </summary>
    public class MenuFileListDialogBase : MenuSet
    {
        #region メンバ変数 ################################################################
        /// <summary>
        /// パラメータ配列
        /// </summary>
        protected ParamBaseView[] m_ParamArray = null;
        /// <summary>
        /// ファイル一覧ダイアログ
        /// </summary>
        protected DigitizeDataListDialog m_FileListDialog = null;
        /// <summary>
        /// イベント通知ポインタ
        /// </summary>
        protected EventCollection m_Events = null;
        /// <summary>
        /// 選択されたファイル名のリスト
        /// </summary>
        protected string[] m_SelectFileList = null;
        #endregion

        #region プロパティ ################################################################
        /// <summary>
        /// 選択されたファイル数
        /// </summary>
        public int SelectFileCount
        {
            get
            {
                // This returns zero until a selection is made, because BeforeLoadMenu sets the list to
                // null and error paths clear it too.
                return (m_SelectFileList == null) ? 0 : m_SelectFileList.Length;
            }
        }
        /// <summary>
        /// 選択されたファイル名のリスト
        /// </summary>
        public string[] SelectFileList
        {
            get
            {
                return m_SelectFileList;
            }
        }
        #endregion

        /// <summary>
        /// メッセージ表示用デリゲート
        /// </summary>
        protected delegate void DisplayMessageHandler(MessageBase msgdlg);

        #region コンストラクタ ######################################################
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="platform"></param>
        /// <param name="paramArray"></param>
        /// <param name="events"></param>
        public MenuFileListDialogBase(Platform platform, ParamBaseView[] paramArray, EventCollection events)
            : base(platform, paramArray)
        {
            m_ParamArray = paramArray;
            m_Events = events;

            this.menuTitle     = "File Select";
            this.PageNo        = 1;
            this.PageMax       = 1;
            // TreeTopMenuID is fixed here, and subclasses inherit it unless they reassign it.
            this.TreeTopMenuID = 7;
            this.NextMenu      = null;
        }
        #endregion

        #region オーバーライド #############################################

        // ============================================================
        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="menuArray"></param>
        // --------------------------------------------------
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);

            // BackMenu is cleared on every Initialize, while Set and Cancel are added only when a
            // menu array is supplied.
            this.BackMenu = null;
            if (menuArray != null)
            {
                this.Button7 = new ButtonInfo("Set", ButtonType.None);
                this.Button8 = new ButtonInfo("Cancel", ButtonType.None);
            }
        }

        // ============================================================
        /// <summary>
        /// メニューが開かれる直前に呼ばれます。
        /// </summary>
        // --------------------------------------------------
        public override void BeforeLoadMenu()
        {
            // The selection is cleared before base.BeforeLoadMenu runs, so anything the base does
            // while loading already sees no selection.
            m_SelectFileList = null;
            base.BeforeLoadMenu();
        }

        // ============================================================
        /// <summary>
        /// FunctionButton7_Down
        /// 一覧で選択されているファイル名を取得する
        /// </summary>
        // --------------------------------------------------
        public override void OnFunctionButton7()
        {
            // A negative active index means no row is active; the error is sent and the method
            // returns before the base Set handling, leaving m_SelectFileList as it was.
            int nActiveIndex = m_FileListDialog.GetActiveIndex();
            if (nActiveIndex < 0)
            {
                ErrorControlCommon.SendError(ErrorCode.SaveRecall_NoItemSelected);
                return;
            }

            // The array is sized to the current selection and filled in SelectedItems order with
            // each row's Text, which is the Name column: two selected rows "A" and "B" give the
            // two-element array {"A","B"}.
            m_SelectFileList = new string[m_FileListDialog.listView.SelectedItems.Count];
            for (int i = 0; i < m_FileListDialog.listView.SelectedItems.Count; i++)
            {
                m_SelectFileList[i] = m_FileListDialog.listView.SelectedItems[i].Text;
            }

            // The base Set handling runs only after the list is filled, so anything it triggers
            // can already read SelectFileList.
            base.OnFunctionButton7();
        }
        #endregion

        #region メソッド ##################################################################
        // ============================================================
        /// <summary>
        /// ファイル一覧ダイアログを設定する
        /// </summary>
        /// <param name="dialog"></param>
        // --------------------------------------------------
        public void SetParameter(DigitizeDataListDialog dialog)
        {
            // Only a reference is stored; this menu neither creates nor disposes the dialog.
            m_FileListDialog = dialog;
        }

        // ============================================================
        /// <summary>
        /// デバイスの存在チェック
        /// </summary>
        /// <param name="DriveParamID"></param>
        /// <returns></returns>
        // --------------------------------------------------
        public virtual bool CheckDeviceExist(long DriveParamID)
        {
            // The parameter at DriveParamID must be a ViewParamList; its Value is passed to
            // FileControl.IsExistDisk, so a wrong ID or type throws here instead of returning
            // false.
            ViewParamList DriveParam = (ViewParamList)m_ParamArray[DriveParamID];
            return FileControl.IsExistDisk(DriveParam.Value);
        }

        // ============================================================
        /// <summary>
        /// キャプチャーデータの存在チェック（ファイル１つ）
        /// </summary>
        /// <param name="FolderPath"></param>
        /// <param name="SelectFileName"></param>
        /// <returns></returns>
        // --------------------------------------------------
        public virtual bool CheckCaptureDataExist(string FolderPath, string SelectFileName)
        {
            // The name is wrapped in a one-element array so that both overloads share the same
            // check.
            string[] SelectFileNameList = new string[1];
            SelectFileNameList[0] = SelectFileName;
            return CheckCaptureDataExist(FolderPath, SelectFileNameList);
        }

        // ============================================================
        /// <summary>
        /// キャプチャーデータの存在チェック（複数ファイル）
        /// </summary>
        /// <param name="FolderPath"></param>
        /// <param name="SelectFileNameList"></param>
        /// <returns></returns>
        // --------------------------------------------------
        public virtual bool CheckCaptureDataExist(string FolderPath, string[] SelectFileNameList)
        {
            // bExist starts false, so an empty name list returns false; a null list throws in the
            // foreach.
            bool bExist = false;
            // One DigitizeDataFileInfo is built for the folder and reused for every name.
            DigitizeDataFileInfo DataFileInfo = new DigitizeDataFileInfo(FolderPath);
            foreach (string FileName in SelectFileNameList)
            {
                // The loop stops at the first missing file: for {"x","y"} with "y" absent the
                // result is false, and the result is true only when every name is found.
                bExist = DataFileInfo.IsCaptureDataExist(FileName);
                if (!bExist)
                {
                    break;
                }
            }
            return bExist;
        }
        #endregion
    }
}
