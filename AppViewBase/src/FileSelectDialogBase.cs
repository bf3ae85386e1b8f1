/*
 * Lists the files with the read extension in the read folder, shown in a ListView with a name
 * column and optional date/time, size and protect columns. The column flags are re-read on every
 * rebuild. Initialize sets the labels and title, builds the columns and then the items, and
 * finally runs the base initialization. On load the list is sorted by the second column and its
 * first item is selected. Each column click flips the sort direction. A double-click triggers
 * function button 7 on the dialog menu.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AppMainPlatform;
using AppLibBase;
using System.Web.UI.WebControls;
using AppMainPlatform.CustomGUI;

namespace AppViewBase
{
    /// <summary>
    /// FileSelectDialogBase の概要の説明です。
    /// </summary>
    public class FileSelectDialogBase : FileListDialogBase   
    {
        #region サブクラス
        /// <summary>
        /// Header settings for one ListView column; Enabled decides whether the column is created.
        /// </summary>
        public struct ListViewColumnInfo
        {
            public bool Enabled;
            public String ColumnTitle;
            public int ColumnWidth;
            public HorizontalAlignment Align;

            public void SetData(bool Enabled, String ColumnTitle, int ColumnWidth, HorizontalAlignment Align)
            {
                this.Enabled = Enabled;
                this.ColumnTitle = ColumnTitle;
                this.ColumnWidth = ColumnWidth;
                this.Align = Align;
            }
        }

        /// <summary>
        /// Values are column positions passed to the sorter; position 1 holds the date only while
        /// the date column is enabled.
        /// </summary>
        public enum FILELIST_COLUMN
        {
            NAME = 0,
            DATETIME = 1,
            FILESIZE = 2,
            PROTECT = 3
        }
        #endregion
        #region プロパティ
        /// <summary>
        /// Passes straight through to the list view.
        /// </summary>
        public bool MultiSelect
        {
            get
            {
                return listView.MultiSelect;
            }
            set
            {
                listView.MultiSelect = value;
            }
        }

        /// <summary>
        /// Passes straight through to the list view.
        /// </summary>
        public bool CheckBox
        {
            get
            {
                return listView.CheckBoxes;
            }
            set
            {
                listView.CheckBoxes = value;
            }
        }
        #endregion
        #region メソッド
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Four entries in fixed order: name, date/time, size, protect.
		/// </summary>
		protected ListViewColumnInfo[] m_ColumnInfo = null;

		/// <summary>
		/// The column table is built last, after the base setup, and takes the current m_fileParam
		/// flags.
		/// </summary>
		public FileSelectDialogBase(
            EventCollection events,
            Platform platform,
            MenuInfo menu
            ) : base(events, platform, menu)
		{
			InitializeComponent();
            Title = "Captured Data List";
            FileParam_ExtHide = true;
            ReadFileExt = FileControl.DefaultFileExt;
            InitialListViewColumns();
		}

		/// <summary>
		/// The name column is always enabled; a width of -2 sizes a ListView column to its header
		/// text.
		/// </summary>
		protected virtual void InitialListViewColumns()
		{
			m_ColumnInfo = new ListViewColumnInfo[4];
			m_ColumnInfo[0].SetData(true, "Name", 200, HorizontalAlignment.Left);
			m_ColumnInfo[1].SetData(m_fileParam_DateTime, "Date / Time", 192, HorizontalAlignment.Center);
			m_ColumnInfo[2].SetData(m_fileParam_Size, "Size[Bytes]", -2, HorizontalAlignment.Right);
			m_ColumnInfo[3].SetData(m_fileParam_Protect, "Protect", -2, HorizontalAlignment.Center);
		}

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.Name = "label2";
            // 
            // listView1
            // 
            this.listView1.Name = "listView1";
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Name = "m_btnCancel";
            // 
            // m_lblIcon
            // 
            this.m_lblIcon.Name = "m_lblIcon";
            // 
            // FileSelectDialogBase
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(8, 16);
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Name = "FileSelectDialogBase";
            this.Text = "FileSelectDialogBase";
            this.Load += new System.EventHandler(this.FileSelectDialogBase_Load);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Clears the list view and runs the whole Initialize sequence again.
        /// </summary>
        public virtual void ListInit()
		{
			listView.Clear();
			Initialize();
		}

		/// <summary>
		/// A double-click acts like function button 7 on the dialog menu.
		/// </summary>
		protected override void listView1_DoubleClick(object sender, EventArgs eventarg)
		{
			FileDialogMenu.OnFunctionButton7();
		}

		/// <summary>
		/// The order matters: labels and title come first, then the file list, then the base
		/// initialize().
		/// </summary>
		protected override void Initialize()
		{
			label1.Text = m_title;

            UpdateDiskSizeText();

			Text = m_titleBar;
			CreateFileList(m_readFilePath);

            base.initialize();
		}

        /// <summary>
        /// Clear removes both columns and items; copying the flags here means flag changes after
        /// construction take effect on the next rebuild.
        /// </summary>
        protected virtual void Initialize_FileList()
        {
            // ListViewのクリア
            listView1.Clear();

            m_ColumnInfo[1].Enabled = m_fileParam_DateTime;
            m_ColumnInfo[2].Enabled = m_fileParam_Size;
            m_ColumnInfo[3].Enabled = m_fileParam_Protect;

            // Creation of contents.
            foreach (ListViewColumnInfo info in m_ColumnInfo)
            {
                if (info.Enabled == false)
                {
                    continue;
                }
                listView1.Columns.Add(info.ColumnTitle, info.ColumnWidth, info.Align);
            }
        }

        /// <summary>
        /// Columns are rebuilt before items; with no folder or no matching files, only the headers
        /// remain.
        /// </summary>
        public virtual void CreateFileList(string FilePath)
        {
            // ListViewの初期化
            Initialize_FileList();

            // Get list of files in the indicated path.
            FileInfo[] DataFileList = GetFileList(m_readFilePath);

            // Casting the file information list to ListViewItem.
            if (DataFileList != null && DataFileList.Length > 0)
            {
                ListViewItem[] CastedList = GetListViewItemArray(DataFileList);

                // Create of list
                if (CastedList != null && CastedList.Length > 0)
                {
                    listView1.Items.AddRange(CastedList);
                }
            }

            this.Controls.Add(listView1);
        }

        /// <summary>
        /// The filter is "*" plus the extension, e.g. ".dat" gives "*.dat"; a missing folder
        /// returns null.
        /// </summary>
        protected virtual FileInfo[] GetFileList(string FilePath)
        {
            string strFilter = "*" + m_readFileExt;
            FileInfo[] Files = null;

            DirectoryInfo dirInfo = new DirectoryInfo(FilePath);
            if (dirInfo.Exists == true)
            {
                Files = dirInfo.GetFiles(strFilter);
            }
            
            return Files;
        }

        /// <summary>
        /// Sub-items are added in the same order and under the same flags as the enabled columns,
        /// so cells line up with headers; an empty input returns null.
        /// </summary>
        protected virtual ListViewItem[] GetListViewItemArray(FileInfo[] DataFileList)
        {
            int DataFileCount = DataFileList.Length;

            ListViewItem[] listItem = null;

            if (DataFileCount > 0)
            {
                // File number検出
                listItem = new ListViewItem[DataFileCount];

                int j = 0;

                foreach (FileInfo file in DataFileList)
                {
                    listItem[j] = new ListViewItem(GetFileName(file));

                    if (m_fileParam_DateTime == true)
                    {
                        listItem[j].SubItems.Add(GetFileDateTime(file));
                    }

                    if (m_fileParam_Size == true)
                    {
                        listItem[j].SubItems.Add(GetFileSize(file));
                    }

                    if (m_fileParam_Protect == true)
                    {
                        listItem[j].SubItems.Add(GetFileProtectStat(file));
                    }
                    listItem[j].Checked = false;

                    j++;
                }
            }

            return listItem;
        }

        /// <summary>
        /// Hides the extension when m_fileParam_ExtHide is set, e.g. "run01.dat" becomes "run01".
        /// </summary>
        protected virtual string GetFileName(FileInfo DataFileInfo)
        {
            string strFileName;
            if (m_fileParam_ExtHide == true)
            {
                strFileName = Path.GetFileNameWithoutExtension(DataFileInfo.Name);
            }
            else
            {
                strFileName = DataFileInfo.Name;
            }

            return strFileName;
        }

        protected virtual string GetFileDateTime(FileInfo DataFileInfo)
        {
            return DataFileInfo.LastWriteTime.ToString();
        }

        /// <summary>
        /// dBase is 10^0 = 1, so the rounding leaves the byte count unchanged; the format adds
        /// group separators, e.g. 1234567 gives "1,234,567" and 0 gives "0".
        /// </summary>
        protected virtual string GetFileSize(FileInfo DataFileInfo)
        {
            double dBase = Math.Pow(10.0, (double)0);
            long lChangeValue = (long)(Math.Ceiling(long.Parse(DataFileInfo.Length.ToString()) * dBase) / dBase);
            return lChangeValue.ToString("###,###,###,###,##0");
        }

        /// <summary>
        /// Shows "On" only when the ReadOnly attribute is set.
        /// </summary>
        protected virtual string GetFileProtectStat(FileInfo DataFileInfo)
        {
            if ((DataFileInfo.Attributes & FileAttributes.ReadOnly) == 0)
            {
                return "Off";
            }

            return "On";
        }

        protected virtual void FileSelectDialogBase_Load(object sender, EventArgs e)
        {
            // The items are initialized in a descending oder by the date.
            m_isNeg = false;
            // The sorter takes the second column position and an ascending flag of false.
            listView1.ListViewItemSorter = new ListViewItemComparer((int)FILELIST_COLUMN.DATETIME, m_isNeg);
            listView1.Sort();

            // Selection is cleared, then the first item is selected, so a non-empty list starts
            // with one default choice.
            foreach (ListViewItem item in listView1.Items)
            {
                item.Selected = false;
            }
            if (listView1.Items.Count > 0)
            {
                listView1.Items[0].Selected = true;
            }
        }

        // Sorting of ListView items.
        protected override void ColumnClick(Object o, ColumnClickEventArgs e)
        {
            // The direction flips on every click, even when a different column is clicked.
            m_isNeg = !m_isNeg;
            // Set to the class which inherits the ListViewItemComparer class for sorting of ListView items.
            listView1.ListViewItemSorter = new ListViewItemComparer(e.Column, m_isNeg);
            listView1.Sort();
        }
        #endregion
    }
}
