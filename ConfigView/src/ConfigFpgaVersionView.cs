/*
 * Shows FPGA version information, read from the version XML, in a three-column list of group name,
 * FPGA name and version. InitializeDialog reads the groups and counts all their FPGA entries to
 * size the row array. It then fills the rows so that each group's name appears only on that
 * group's first row. If the XML read fails it shows an error and returns false; otherwise it
 * selects and focuses the first row. The Close button closes the form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AppMainPlatform;            // プラットフォームのインターフェース
using ConfigLib;

namespace ConfigView
{
	/// <summary>
	/// ConfigFpgaVersionView の概要の説明です
	/// </summary>
	public class ConfigFpgaVersionView : SaBaseDialog
	{
		private System.Windows.Forms.Label label1;
		private CustomListView listViewFpgaVersion;
		private FocusOut button1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only builds the controls; the list stays empty until InitializeDialog is called.
		/// </summary>
		public ConfigFpgaVersionView(EventCollection events, Platform platform, ParamBaseView[] paramArray, MenuInfo menu, Form ParentDialog) :
			base(events, platform, menu, ParentDialog)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		public bool InitializeDialog()
		{
			TitleString = "FPGA Version";

			AppMainPlatform.ConfigXml.VersionXml verXml = new AppMainPlatform.ConfigXml.VersionXml();
			ArrayList arr = new ArrayList();

			bool stat = verXml.GetFPGAVersion(ref arr);
			if (stat == false)
			{
				ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.ERROR_CODE_071);
				return false;
			}
			
			// 一連の処理でFPGAのみの値を取得する
			int max = 0;
			int cnt = arr.Count;
			for (int i = 0; i < cnt; i++)
			{
				AppMainPlatform.ConfigXml.XML_FPGA_VARSION_INFO wk;
				wk = (AppMainPlatform.ConfigXml.XML_FPGA_VARSION_INFO)arr[i];
				max =  max + wk.ArrFPGAInfo.Count;
			}
			
			// コンフィグオプションとFPGAが１：ｎ対応なので無駄なデータもあるかも
			AppMainPlatform.ConfigXml.XML_FPGA_INFO outXmlFpgaInfo = new AppMainPlatform.ConfigXml.XML_FPGA_INFO();
			ListViewItem[] items = new ListViewItem[max];

			// tmp2 is the next free row. Example: groups with 2 and 1 FPGAs give 3 rows; rows 0
			// and 2 carry the group names, and row 1 has an empty first column.
			int tmp2 = 0;
			for (int i = 0; i < cnt; i++)
			{
				AppMainPlatform.ConfigXml.XML_FPGA_VARSION_INFO wk2;
				wk2 = (AppMainPlatform.ConfigXml.XML_FPGA_VARSION_INFO)arr[i];

				int fpgaCnt = wk2.ArrFPGAInfo.Count;
				for (int j = 0; j < fpgaCnt; j++)
				{
					if (j == 0)
					{
						items[tmp2] = new ListViewItem(wk2.strFPGAVersionName);
					}
					else
					{
						items[tmp2] = new ListViewItem("");
					}
					outXmlFpgaInfo = (AppMainPlatform.ConfigXml.XML_FPGA_INFO)wk2.ArrFPGAInfo[j];
					items[tmp2].SubItems.Add(outXmlFpgaInfo.strName);
					items[tmp2].SubItems.Add(outXmlFpgaInfo.strVersion);
					tmp2++;
				}
			}

			listViewFpgaVersion.BeginUpdate();

			// 各データの表示処理
			listViewFpgaVersion.Items.Clear();
			listViewFpgaVersion.Items.AddRange(items);
			// A width of -2 sizes the last column to fill the remaining width of the list.
			listViewFpgaVersion.Columns[listViewFpgaVersion.Columns.Count - 1].Width = -2;
			listViewFpgaVersion.EndUpdate();

			// タイトル
			label1.Text = "FPGA Version";

			// Selection is set only when a row exists, since a result with no FPGA entries leaves
			// Items empty.
			if (listViewFpgaVersion.Items.Count > 0)
			{
				listViewFpgaVersion.Items[0].Selected = true;
				listViewFpgaVersion.Items[0].Focused = true;
			}

			return true;

		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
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

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.listViewFpgaVersion = new AppMainPlatform.CustomListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.button1 = new ConfigView.FocusOut();
			this.SuspendLayout();
			// 
			// m_lblIcon
			// 
			this.m_lblIcon.Name = "m_lblIcon";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("MS UI Gothic", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(16, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(300, 32);
			this.label1.TabIndex = 20;
			this.label1.Text = "FPGA Version";
			// 
			// listViewFpgaVersion
			// 
			this.listViewFpgaVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listViewFpgaVersion.AutoArrange = false;
			this.listViewFpgaVersion.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								  this.columnHeader1,
																								  this.columnHeader2,
																								  this.columnHeader3});
			this.listViewFpgaVersion.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.listViewFpgaVersion.FullRowSelect = true;
			this.listViewFpgaVersion.GridLines = true;
			this.listViewFpgaVersion.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewFpgaVersion.Location = new System.Drawing.Point(16, 88);
			this.listViewFpgaVersion.MultiSelect = false;
			this.listViewFpgaVersion.Name = "listViewFpgaVersion";
			this.listViewFpgaVersion.Size = new System.Drawing.Size(826, 624);
			this.listViewFpgaVersion.TabIndex = 21;
			this.listViewFpgaVersion.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Name";
			this.columnHeader1.Width = 240;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "FPGA Name";
			this.columnHeader2.Width = 240;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Version";
			this.columnHeader3.Width = 110;
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button1.BackColor = System.Drawing.SystemColors.Control;
			this.button1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.button1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.button1.Location = new System.Drawing.Point(742, 722);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(100, 30);
			this.button1.TabIndex = 22;
			this.button1.Text = "Close";
			this.button1.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// ConfigFpgaVersionView
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(858, 768);
			this.ControlBox = true;
			this.Controls.Add(this.button1);
			this.Controls.Add(this.listViewFpgaVersion);
			this.Controls.Add(this.label1);
			this.Name = "ConfigFpgaVersionView";
			this.Text = "FPGA Version";
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.listViewFpgaVersion, 0);
			this.Controls.SetChildIndex(this.button1, 0);
			this.Controls.SetChildIndex(this.m_lblIcon, 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
