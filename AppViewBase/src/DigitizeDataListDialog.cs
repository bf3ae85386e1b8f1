/*
 * Presents a file-list dialog for digitized data. The inherited dialog machinery calls
 * GetFileList, which asks DigitizeDataFileInfo for the files under a given path that match
 * SearchPatternList, and shows them in four columns. Enter toggles the check marks of the selected
 * rows. When only one row may be selected, Enter also hands the choice to the dialog menu's Set
 * handler and then closes the form itself. SearchPatternList should be assigned before the list is
 * filled, because GetFileList reads it whenever it runs.
 */
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using AppMainPlatform;
using AppLibBase;

namespace AppViewBase
{
    /// <summary>
    /// DigitizeDataListDialog の概要の説明です。
    /// </summary>
    public class DigitizeDataListDialog : FileSelectDialogBase
    {
        /// <summary>
        /// 検索パターンリスト
        /// </summary>
        private string[] m_SearchPatternList;
        /// <summary>
        /// 検索パターンリスト
        /// </summary>
        public string[] SearchPatternList
        {
            get
            {
                return m_SearchPatternList;
            }
            set
            {
                m_SearchPatternList = value;
            }
        }
        /// <summary>
        /// ファイルリスト中の現在選択中のファイルが格納されているインデックス
        /// </summary>
        private int m_MainFileIndex;
        /// <summary>
        /// ファイルリスト中の現在選択中のファイルが格納されているインデックス
        /// </summary>
        public int MainFileIndex
        {
            get
            {
                return m_MainFileIndex;
            }
            set
            {
                m_MainFileIndex = value;
            }
        }
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DigitizeDataListDialog(
            EventCollection      events,
            Platform             platform,
            MenuInfo             menu
            )
            : base(events, platform, menu)
        {
            // InitializeComponent sets a 640x480 client size, so the 800x480 size must be assigned
            // after it or it would be overwritten.
            InitializeComponent();
            ClientSize = new System.Drawing.Size(800, 480);

            //ファイルの拡張子を設定する
            ReadFileExt = FileControl.DefaultFileExt;
        }

        /// <summary>
        /// キー入力をハンドルする
        /// </summary>
        /// <param name="key"></param>
        public override void KeyEvents(
                Keys key)
        {
            // Enter flips every selected row to the opposite of the first selected row's check
            // state, so a mixed selection becomes uniform: with A checked and B unchecked, both
            // end up unchecked.
            switch(key)
            {
            case Keys.Enter:
                bool bf = false;
                bool bIsCheck = false;
                foreach( ListViewItem item in listView1.Items)
                {
                    if( item.Selected == true)
                    {
                        if( bf == false)
                        {
                            bf = true;
                            bIsCheck = item.Checked;
                        }
                        //リストの状態を反転する
                        item.Checked = !bIsCheck;
                    }
                }

                //複数選択不可であった場合は下記処理を実施する
                if( MultiSelect == false)
                {
                    // With single selection, Enter also acts as Set, but only when a row is
                    // selected; with no selection the dialog stays open.
                    if( listView1.SelectedItems.Count > 0)
                    {
                        FileDialogMenu.OnFunctionButton7();
                        //動作的には、ダイアログを閉じるが、親クラスのクローズ処理はなにもしていないので強制的に自身を閉じる
                        Close();
                    }
                }
                break;
            // Cancel and Escape are caught here and do nothing, so this handler never closes the
            // dialog for them.
            case Keys.Cancel:
                break;
            case Keys.Escape:
                break;
            }
        }

        /// <summary>
        /// 一覧表示部のカラム情報の初期化
        /// </summary>
        protected override void
            InitialListViewColumns()
        {
            m_ColumnInfo = new ListViewColumnInfo[4];
            // The Name column is always shown; the other three columns follow the dialog's
            // m_fileParam flags.
            m_ColumnInfo[0].SetData(true, "Name", 360, HorizontalAlignment.Left);
            m_ColumnInfo[1].SetData(m_fileParam_DateTime, "Date / Time", 196, HorizontalAlignment.Center);
            m_ColumnInfo[2].SetData(m_fileParam_Size, "Size[Bytes]", -2, HorizontalAlignment.Right);
            m_ColumnInfo[3].SetData(m_fileParam_Protect, "Protect", -2, HorizontalAlignment.Center);
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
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

        //データ作成物のファイルリスト取得
        protected override FileInfo[] GetFileList(string FilePath)
        {
            // All filtering is done by DigitizeDataFileInfo; how a null SearchPatternList is
            // treated depends on that method.
            FileInfo[] DataFileList = DigitizeDataFileInfo.GetDataFileList(FilePath, SearchPatternList);
            return DataFileList;
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // m_lblIcon
            //
            this.m_lblIcon.Name = "m_lblIcon";
            //
            // DigitizeDataListDialog
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(8, 16);
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Name = "DigitizeDataListDialog";
            this.Text = "DigitizeDataListDialog";
            this.ResumeLayout(false);
        }
    }
}
