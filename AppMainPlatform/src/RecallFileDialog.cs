/*
 * Shows a single-selection list of files with the default extension, with extensions hidden from
 * the names; double-clicking an entry runs the same menu action as function button 7.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace AppMainPlatform
{
	/// <summary>
	/// Recall.csの概要の説明です。
	/// </summary>
	public class RecallFileDialog : FileListDialogBase
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>Constractor</summary>
		public RecallFileDialog(EventCollection events, Platform platform, MenuInfo menu):base(events,platform,menu)
		{
			// This must run before the settings below, because it sets Name to "RecallFileDialog"
			// and the next line replaces it.
			InitializeComponent();

			this.Name = "Recall Dialog";
			Title = "Parameter Save Data List";
			FileParam_ExtHide = true;	//File名からの拡張子の除去モードを有効にする。
			ReadFileExt	= AppMainPlatform.FileControl.DefaultFileExt;
			// With checkboxes off and multi-select off, at most one file can be selected at a
			// time.
			listView.CheckBoxes = false;
			listView.MultiSelect = false;
		}

		/// <summary>
		/// 使用されているすべてのリソースをクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// Recall		
			// 
			m_lblIcon.Name = "m_lblIcon";
			AutoScaleBaseSize = new System.Drawing.Size(8, 16);
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.Name = "RecallFileDialog";
			this.Text = "RecallFileDialog";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>Initializeし直す</summary>
		public void ListInit()
		{
			// ListView.Clear removes the columns as well as the items, so Initialize starts again
			// from an empty list.
			listView.Clear();		//Delete all items
			Initialize();
		}

		/// <summary>ダブルクリックハンドル</summary>
		protected override void listView1_DoubleClick(object sender, System.EventArgs eventarg)
		{
			// Going through the menu handler keeps double-click and the button on one code path.
			FileDialogMenu.OnFunctionButton7();
		}
	}
}
