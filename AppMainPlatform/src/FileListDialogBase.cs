using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace AppMainPlatform
{
	/// <summary>
	/// File list dialog: lists the files of ReadFilePath with extension ReadFileExt (name, and
	/// optionally date/time, size and protection), newest first; a column click sorts by that
	/// column. Enter or a double click acts on the selected file (listView1_DoubleClick); the
	/// function keys of the dialog's menu select all files (F3), run the subclass operations
	/// (F4, F5) and delete the checked files (F6).
	/// </summary>
	public class FileListDialogBase : SaBaseDialog
	{
		protected System.Windows.Forms.Label label1;
		protected System.Windows.Forms.Label label2;
		protected System.Windows.Forms.ListView listView1;
		protected System.Windows.Forms.Button m_btnCancel;

		protected string m_title = "";
		protected string m_titleBar = "";
		protected string m_readFilePath = "";
		protected string m_readFileExt = "";
		protected string m_DriveIdName = "";
		protected bool m_isNeg = true;
		protected bool m_fileParam_DateTime = true;
		protected bool m_fileParam_Size = true;
		protected bool m_fileParam_Protect = true;
		protected bool m_fileParam_ExtHide = false;

		public FileListDialogBase(EventCollection events, Platform platform, MenuInfo menu)
			: base(events, platform, menu)
		{
			InitializeComponent();
			initialize();
		}

		public FileListDialogBase(EventCollection events, Platform platform, MenuInfo menu, Form ParentDialog)
			: base(events, platform, menu, ParentDialog)
		{
			InitializeComponent();
			initialize();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.listView1 = new System.Windows.Forms.ListView();
			this.m_btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(16, 36);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(400, 24);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(420, 36);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(204, 24);
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// listView1
			// 
			this.listView1.FullRowSelect = true;
			this.listView1.HideSelection = false;
			this.listView1.Location = new System.Drawing.Point(16, 64);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(608, 366);
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.DoubleClick += new System.EventHandler(this.OnListViewDoubleClick);
			this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnListViewColumnClick);
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.Location = new System.Drawing.Point(524, 438);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(100, 26);
			this.m_btnCancel.TabStop = false;
			this.m_btnCancel.Text = "Cancel";
			this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
			// 
			// FileListDialogBase
			// 
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.Controls.Add(this.m_btnCancel);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Name = "FileListDialogBase";
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.listView1, 0);
			this.Controls.SetChildIndex(this.m_btnCancel, 0);
			this.ResumeLayout(false);
		}
		#endregion

		#region properties
		public ListView listView { get { return listView1; } }
		public MenuInfo FileDialogMenu { get { return SaMenu; } }
		public string Title { get { return m_title; } set { m_title = value; label1.Text = value; } }
		public string ReadFilePath { get { return m_readFilePath; } set { m_readFilePath = value; } }
		public string ReadFileExt { get { return m_readFileExt; } set { m_readFileExt = value; } }
		/// <summary>The drive the list is read from ("D:").</summary>
		public string DriveIdName { get { return m_DriveIdName; } set { m_DriveIdName = value; } }
		public bool FileParam_DateTime { get { return m_fileParam_DateTime; } set { m_fileParam_DateTime = value; } }
		public bool FileParam_Size { get { return m_fileParam_Size; } set { m_fileParam_Size = value; } }
		public bool FileParam_Protect { get { return m_fileParam_Protect; } set { m_fileParam_Protect = value; } }
		/// <summary>The names are listed without their extension.</summary>
		public bool FileParam_ExtHide { get { return m_fileParam_ExtHide; } set { m_fileParam_ExtHide = value; } }
		#endregion

		/// <summary>
		/// Builds the columns and lists the files of ReadFilePath with extension ReadFileExt
		/// (every file for "*"); nothing is listed while ReadFileExt is empty.
		/// </summary>
		protected virtual void Initialize()
		{
			label1.Text = m_title;
			if (m_titleBar.Length != 0)
				TitleString = m_titleBar;
			UpdateDiskSizeText();
			listView1.Clear();
			listView1.Columns.Add("Name", 300, HorizontalAlignment.Left);
			if (m_fileParam_DateTime)
				listView1.Columns.Add("Date / Time", 170, HorizontalAlignment.Left);
			if (m_fileParam_Size)
				listView1.Columns.Add("Size[Bytes]", 80, HorizontalAlignment.Right);
			if (m_fileParam_Protect)
				listView1.Columns.Add("Protect", 50, HorizontalAlignment.Center);
			if (m_readFileExt.Length == 0 || !Directory.Exists(m_readFilePath))
				return;

			bool isWildExt = m_readFileExt == "*" || m_readFileExt == ".*";
			FileInfo[] files = new DirectoryInfo(m_readFilePath).GetFiles();
			int count = files.Length;
			CheckFileList(ref files, ref count, isWildExt);
			foreach (FileInfo file in files)
			{
				string name = m_fileParam_ExtHide ? Path.GetFileNameWithoutExtension(file.Name) : file.Name;
				ListViewItem item = new ListViewItem(name);
				if (m_fileParam_DateTime)
					item.SubItems.Add(file.LastWriteTime.ToString("yyyy/MM/dd HH:mm:ss"));
				if (m_fileParam_Size)
					item.SubItems.Add(file.Length.ToString());
				if (m_fileParam_Protect)
					item.SubItems.Add((file.Attributes & FileAttributes.ReadOnly) != 0 ? "On" : "Off");
				item.Tag = file.FullName;
				listView1.Items.Add(item);
			}
			// Newest first when the date is shown.
			m_isNeg = true;
			listView1.ListViewItemSorter = new ListViewItemComparer(m_fileParam_DateTime ? 1 : 0, m_isNeg);
			listView1.Sort();
			if (listView1.Items.Count > 0)
				listView1.Items[0].Selected = true;
		}

		/// <summary>Keeps the files with extension ReadFileExt, or all of them when isWildExt is set.</summary>
		protected virtual void CheckFileList(ref FileInfo[] fiList, ref int ext_leng, bool isWildExt)
		{
			ArrayList kept = new ArrayList();
			foreach (FileInfo file in fiList)
			{
				if (isWildExt || string.Compare(file.Extension, m_readFileExt, true) == 0)
					kept.Add(file);
			}
			fiList = (FileInfo[])kept.ToArray(typeof(FileInfo));
			ext_leng = fiList.Length;
		}

		/// <summary>Shows the free space of the drive the list is read from.</summary>
		protected virtual void UpdateDiskSizeText()
		{
			try
			{
				label2.Text = "Free : " + (new DriveInfo(Path.GetFullPath(m_readFilePath)).AvailableFreeSpace / 1024).ToString("#,0") + " KB";
			}
			catch (Exception)
			{
				label2.Text = "";
			}
		}

		/// <summary>The index of the selected file, or -1.</summary>
		public int GetActiveIndex()
		{
			return listView1.SelectedIndices.Count > 0 ? listView1.SelectedIndices[0] : -1;
		}

		/// <summary>Up and Down move the selection; Enter acts on the selected file.</summary>
		public override void KeyEvents(Keys key)
		{
			int index = GetActiveIndex();
			if ((key == Keys.Up || key == Keys.Down) && listView1.Items.Count > 0)
			{
				index = Math.Max(0, Math.Min(listView1.Items.Count - 1, index + (key == Keys.Up ? -1 : 1)));
				listView1.SelectedItems.Clear();
				listView1.Items[index].Selected = true;
				listView1.Items[index].EnsureVisible();
			}
			else if (key == Keys.Return && index >= 0)
			{
				listView1_DoubleClick(listView1, EventArgs.Empty);
			}
			base.KeyEvents(key);
		}

		protected virtual void listView1_DoubleClick(object sender, EventArgs eventarg)
		{
		}

		/// <summary>Sorts by the clicked column, reversing the order on each click.</summary>
		protected virtual void ColumnClick(Object o, ColumnClickEventArgs e)
		{
			m_isNeg = !m_isNeg;
			listView1.ListViewItemSorter = new ListViewItemComparer(e.Column, m_isNeg);
			listView1.Sort();
		}

		public override void OnDialogFunctionButton3_Down()
		{
			// Select All
			listView1.CheckBoxes = true;
			foreach (ListViewItem item in listView1.Items)
				item.Checked = true;
		}

		public override void OnDialogFunctionButton4_Down() { FuncBtn4(); }
		public override void OnDialogFunctionButton5_Down() { FuncBtn5(); }

		public override void OnDialogFunctionButton6_Down()
		{
			// Delete: the checked files, else the selected one. The row of each file that is gone
			// goes, so the list stays as the dialog built it (a refused file keeps its row).
			ArrayList targets = new ArrayList();
			foreach (ListViewItem item in (listView1.CheckedItems.Count > 0 ? (IList)listView1.CheckedItems : listView1.SelectedItems))
				targets.Add(item);
			foreach (ListViewItem item in targets)
			{
				string path = item.Tag != null ? (string)item.Tag : Path.Combine(m_readFilePath, item.Text);
				if (File.Exists(path) && FileDelete(path) && !File.Exists(path))
					item.Remove();
			}
			UpdateDiskSizeText();
			if (listView1.SelectedItems.Count == 0 && listView1.Items.Count > 0)
				listView1.Items[0].Selected = true;
		}

		protected virtual void FuncBtn4()
		{
		}

		protected virtual void FuncBtn5()
		{
		}

		protected virtual bool FileDelete(string delFilePath)
		{
			try
			{
				File.Delete(delFilePath);
				return true;
			}
			catch (Exception e)
			{
				SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog, ToString(), "FileDelete -> " + e.Message);
				return false;
			}
		}

		private void OnListViewDoubleClick(object sender, EventArgs e)
		{
			listView1_DoubleClick(sender, e);
		}

		private void OnListViewColumnClick(object sender, ColumnClickEventArgs e)
		{
			ColumnClick(sender, e);
		}

		private void m_btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}
	}

	/// <summary>Orders list view items by the text of one column, ascending or descending.</summary>
	public class ListViewItemComparer : IComparer
	{
		private readonly int m_Column;
		private readonly bool m_Descending;

		public ListViewItemComparer(int column, bool descending)
		{
			m_Column = column;
			m_Descending = descending;
		}

		public int Compare(object x, object y)
		{
			ListViewItem a = (ListViewItem)x;
			ListViewItem b = (ListViewItem)y;
			string textA = m_Column < a.SubItems.Count ? a.SubItems[m_Column].Text : "";
			string textB = m_Column < b.SubItems.Count ? b.SubItems[m_Column].Text : "";
			long numberA, numberB;
			int result = (long.TryParse(textA, out numberA) && long.TryParse(textB, out numberB))
				? numberA.CompareTo(numberB) : string.Compare(textA, textB, StringComparison.Ordinal);
			return m_Descending ? -result : result;
		}
	}
}
