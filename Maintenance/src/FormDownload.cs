/*
 * Shows the state of the device's flash and FRAM areas and writes chosen image files to them. The
 * constructor builds a Download object around the OnOSADatas reference that the form also keeps.
 * Checkbox and path choices live in m_Download. GetViewData copies them from the controls into
 * m_Download and UpdateView copies them back, so every handler saves with GetViewData before
 * anything redraws. Device state is read into the MEMORY_INFO_ROW fields by ReadNowDownloadData
 * (all areas, on SumCheck) or ReadNowDownloadData2 (headers on load, marked areas after a write),
 * and each row is painted into one of two list views by a fixed index. A write holds the embedded
 * processor with IBLibraryFRAM.Nios2Reset(0) and releases it with Nios2Reset(1).
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Maintenance
{
	/// <summary>
	/// Maintenance dialog that shows what the device holds in each flash and FRAM area and writes
	/// the chosen image files to it. The choices live in m_Download, which the caller reads through
	/// the Download property.
	/// </summary>
	public class FormDownload : System.Windows.Forms.Form
	{
		#region ### BankTestGUI Valibles ###

		/// <summary>
		/// Last values read from the device for each list row. They are filled by
		/// ReadNowDownloadData or ReadNowDownloadData2 and drawn by SetFlashMemoryInfor or
		/// SetFramMemoryInfor.
		/// </summary>
		MEMORY_INFO_ROW m_FirmwareRow;	
		/// <summary>
		/// Drawn into FlashFRAMList. Items 0 to 3 are firmware, FPGA, FPGA backup and calibration,
		/// in the order the designer adds them.
		/// </summary>
		MEMORY_INFO_ROW m_FPGARow;	
		MEMORY_INFO_ROW m_FPGABackupRow;	
		MEMORY_INFO_ROW m_CalibrationRow;	
		/// <summary>
		/// The three FRAM rows go to FRAMList items 0, 1 and 2, in the order Meas, Opt, Sld.
		/// </summary>
		MEMORY_INFO_ROW m_FRAMMeas;	
		MEMORY_INFO_ROW m_FRAMOpt;	
		MEMORY_INFO_ROW m_FRAMSld;	

		#endregion

		/// <summary>
		/// Every device-area object that this form reads comes from here. The constructor also
		/// passes the same reference to m_Download.
		/// </summary>
		OnOSADatas m_OnOSAdatas;
		private System.Windows.Forms.GroupBox FlashFRAMGroup;
		private System.Windows.Forms.ColumnHeader DeviceNameColumn;
		private System.Windows.Forms.ColumnHeader VersionColumn;
		private System.Windows.Forms.ColumnHeader TimestampColumn;
		private System.Windows.Forms.ColumnHeader CheckSumCcolumn;
		/// <summary>
		/// Holds four rows in designer order. The code reaches them by Items[0] to Items[3], so
		/// reordering the designer rows would put values beside the wrong names.
		/// </summary>
		private System.Windows.Forms.ListView FlashFRAMList;
		private System.Windows.Forms.GroupBox DownloadGroup;
		private System.Windows.Forms.Label DLFirmwareLabel;
		private System.Windows.Forms.CheckBox DLFirmwareCheckBox;
		private System.Windows.Forms.CheckBox DLFPGACheckBox;
		private System.Windows.Forms.CheckBox DLFPGABakupCheckBox;
		private System.Windows.Forms.CheckBox DLCalibrationCheckBox;
		private System.Windows.Forms.TextBox FirmwareDLPathEdit;
		private System.Windows.Forms.TextBox FPGABackupDLPathEdit;
		private System.Windows.Forms.TextBox CalibrationDLPathEdit;
		private System.Windows.Forms.TextBox FPGADLPathEdit;
		private System.Windows.Forms.Button FirmwareDLPathButton;
		private System.Windows.Forms.Button FPGADLPathButton;
		private System.Windows.Forms.Button FPGABackupDLPathButton;
		private System.Windows.Forms.Button CalibrationDLPathButton;
		private System.Windows.Forms.Label DLFPGALabel;
		private System.Windows.Forms.Label DLFPGABackUpLabel;
		private System.Windows.Forms.Label DLCalibrationBackUpLabel;
		private System.Windows.Forms.Button DownloadButton;
		private System.Windows.Forms.Button NiosResetButton;
		private System.Windows.Forms.Button CloseButton;
		/// <summary>
		/// All seven path pickers share this one dialog.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog openDownloadFileDialog;
		private System.Windows.Forms.ColumnHeader DataName;
		private System.Windows.Forms.ColumnHeader CheckSum;
		private System.Windows.Forms.Label FRAM_SldLabel;
		private System.Windows.Forms.CheckBox FRAM_SldCheck;
		private System.Windows.Forms.Label FRAM_OptLabel;
		private System.Windows.Forms.Label FRAM_MeasLabel;
		private System.Windows.Forms.CheckBox FRAM_MeasCheck;
		private System.Windows.Forms.Button FRAM_SldPathButton;
		private System.Windows.Forms.Button FRAM_OptPathButton;
		private System.Windows.Forms.TextBox FRAM_OptPathEdit;
		private System.Windows.Forms.Button FRAM_MeasPathButton;
		private System.Windows.Forms.TextBox FRAM_MeasPathEdit;
		private System.Windows.Forms.TextBox FRAM_SldPathEdit;
		private System.Windows.Forms.CheckBox FRAM_OptCheck;
		/// <summary>
		/// Holds three rows with two columns. Sub-item 1 shows OK, NG, N/A, --- or NoUnit,
		/// depending on which method wrote it last.
		/// </summary>
		private System.Windows.Forms.ListView FRAMList;
		private System.Windows.Forms.Button SumCheckButton;
		/// <summary>
		/// Assigned once in the constructor and never replaced, so the object that Download returns
		/// is the same for the life of the form, while its contents follow the user's edits.
		/// </summary>
		private Download m_Download;
		/// <summary>
		/// The caller sees the choices as GetViewData last saved them. CloseButton_Click saves them
		/// just before closing.
		/// </summary>
		public Download Download{get{return m_Download;}}
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// OSADatas supplies the device-area objects read by this form and is also handed to the
		/// Download object.
		/// </summary>
		public FormDownload(ref OnOSADatas OSADatas)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			// Download gets the OSADatas reference that the form stores on the next line, so both
			// work from the same source of device-area objects.
			m_Download = new Download(OSADatas);
			// The reference is stored as it was passed in. The ref parameter itself is never
			// reassigned.
			m_OnOSAdatas = OSADatas;
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit dispose. base.Dispose runs in
			// both cases.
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
			System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] {
																													  "FRAM(Meas)",
																													  "---"}, -1);
			System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new string[] {
																													  "FRAM(Opt)",
																													  "---"}, -1);
			System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem(new string[] {
																													  "FRAM(Sld)",
																													  "---"}, -1);
			System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem(new string[] {
																													  "Firmware",
																													  "---",
																													  "---",
																													  "---"}, -1);
			System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem(new string[] {
																													  "FPGA",
																													  "---",
																													  "---",
																													  "---"}, -1);
			System.Windows.Forms.ListViewItem listViewItem7 = new System.Windows.Forms.ListViewItem(new string[] {
																													  "FPGA(backup)",
																													  "---",
																													  "---",
																													  "---"}, -1);
			System.Windows.Forms.ListViewItem listViewItem8 = new System.Windows.Forms.ListViewItem(new string[] {
																													  "Calibration",
																													  "---",
																													  "---",
																													  "---"}, -1);
			this.FlashFRAMGroup = new System.Windows.Forms.GroupBox();
			this.FRAMList = new System.Windows.Forms.ListView();
			this.DataName = new System.Windows.Forms.ColumnHeader();
			this.CheckSum = new System.Windows.Forms.ColumnHeader();
			this.DeviceNameColumn = new System.Windows.Forms.ColumnHeader();
			this.VersionColumn = new System.Windows.Forms.ColumnHeader();
			this.TimestampColumn = new System.Windows.Forms.ColumnHeader();
			this.CheckSumCcolumn = new System.Windows.Forms.ColumnHeader();
			this.FlashFRAMList = new System.Windows.Forms.ListView();
			this.DownloadGroup = new System.Windows.Forms.GroupBox();
			this.FRAM_SldPathButton = new System.Windows.Forms.Button();
			this.FRAM_SldPathEdit = new System.Windows.Forms.TextBox();
			this.FRAM_SldLabel = new System.Windows.Forms.Label();
			this.FRAM_SldCheck = new System.Windows.Forms.CheckBox();
			this.FRAM_OptPathButton = new System.Windows.Forms.Button();
			this.FRAM_OptPathEdit = new System.Windows.Forms.TextBox();
			this.FRAM_OptLabel = new System.Windows.Forms.Label();
			this.FRAM_OptCheck = new System.Windows.Forms.CheckBox();
			this.FRAM_MeasPathButton = new System.Windows.Forms.Button();
			this.FRAM_MeasPathEdit = new System.Windows.Forms.TextBox();
			this.FRAM_MeasLabel = new System.Windows.Forms.Label();
			this.FRAM_MeasCheck = new System.Windows.Forms.CheckBox();
			this.CalibrationDLPathButton = new System.Windows.Forms.Button();
			this.CalibrationDLPathEdit = new System.Windows.Forms.TextBox();
			this.DLCalibrationBackUpLabel = new System.Windows.Forms.Label();
			this.DLCalibrationCheckBox = new System.Windows.Forms.CheckBox();
			this.FPGABackupDLPathButton = new System.Windows.Forms.Button();
			this.FPGABackupDLPathEdit = new System.Windows.Forms.TextBox();
			this.DLFPGABackUpLabel = new System.Windows.Forms.Label();
			this.DLFPGABakupCheckBox = new System.Windows.Forms.CheckBox();
			this.FPGADLPathButton = new System.Windows.Forms.Button();
			this.FPGADLPathEdit = new System.Windows.Forms.TextBox();
			this.DLFPGALabel = new System.Windows.Forms.Label();
			this.DLFPGACheckBox = new System.Windows.Forms.CheckBox();
			this.FirmwareDLPathButton = new System.Windows.Forms.Button();
			this.FirmwareDLPathEdit = new System.Windows.Forms.TextBox();
			this.DLFirmwareLabel = new System.Windows.Forms.Label();
			this.DLFirmwareCheckBox = new System.Windows.Forms.CheckBox();
			this.DownloadButton = new System.Windows.Forms.Button();
			this.NiosResetButton = new System.Windows.Forms.Button();
			this.CloseButton = new System.Windows.Forms.Button();
			this.openDownloadFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.SumCheckButton = new System.Windows.Forms.Button();
			this.FlashFRAMGroup.SuspendLayout();
			this.DownloadGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// FlashFRAMGroup
			// 
			this.FlashFRAMGroup.Controls.Add(this.FRAMList);
			this.FlashFRAMGroup.Location = new System.Drawing.Point(24, 0);
			this.FlashFRAMGroup.Name = "FlashFRAMGroup";
			this.FlashFRAMGroup.Size = new System.Drawing.Size(512, 208);
			this.FlashFRAMGroup.TabIndex = 0;
			this.FlashFRAMGroup.TabStop = false;
			this.FlashFRAMGroup.Text = "Flash/FRAM";
			// 
			// FRAMList
			// 
			this.FRAMList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.DataName,
																					   this.CheckSum});
			this.FRAMList.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
																					 listViewItem2,
																					 listViewItem3,
																					 listViewItem4});
			this.FRAMList.Location = new System.Drawing.Point(16, 120);
			this.FRAMList.MultiSelect = false;
			this.FRAMList.Name = "FRAMList";
			this.FRAMList.Size = new System.Drawing.Size(480, 76);
			this.FRAMList.TabIndex = 2;
			this.FRAMList.View = System.Windows.Forms.View.Details;
			// 
			// DataName
			// 
			this.DataName.Text = "";
			this.DataName.Width = 100;
			// 
			// CheckSum
			// 
			this.CheckSum.Text = "check sum";
			this.CheckSum.Width = 118;
			// 
			// DeviceNameColumn
			// 
			this.DeviceNameColumn.Text = "";
			this.DeviceNameColumn.Width = 100;
			// 
			// VersionColumn
			// 
			this.VersionColumn.Text = "Version";
			// 
			// TimestampColumn
			// 
			this.TimestampColumn.Text = "Time stamp";
			this.TimestampColumn.Width = 100;
			// 
			// CheckSumCcolumn
			// 
			this.CheckSumCcolumn.Text = "check sum";
			this.CheckSumCcolumn.Width = 118;
			// 
			// FlashFRAMList
			// 
			this.FlashFRAMList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.DeviceNameColumn,
																							this.VersionColumn,
																							this.TimestampColumn,
																							this.CheckSumCcolumn});
			this.FlashFRAMList.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
																						   listViewItem5,
																						   listViewItem6,
																						   listViewItem7,
																						   listViewItem8});
			this.FlashFRAMList.Location = new System.Drawing.Point(40, 24);
			this.FlashFRAMList.MultiSelect = false;
			this.FlashFRAMList.Name = "FlashFRAMList";
			this.FlashFRAMList.Size = new System.Drawing.Size(480, 80);
			this.FlashFRAMList.TabIndex = 1;
			this.FlashFRAMList.View = System.Windows.Forms.View.Details;
			// 
			// DownloadGroup
			// 
			this.DownloadGroup.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.FRAM_SldPathButton,
																						this.FRAM_SldPathEdit,
																						this.FRAM_SldLabel,
																						this.FRAM_SldCheck,
																						this.FRAM_OptPathButton,
																						this.FRAM_OptPathEdit,
																						this.FRAM_OptLabel,
																						this.FRAM_OptCheck,
																						this.FRAM_MeasPathButton,
																						this.FRAM_MeasPathEdit,
																						this.FRAM_MeasLabel,
																						this.FRAM_MeasCheck,
																						this.CalibrationDLPathButton,
																						this.CalibrationDLPathEdit,
																						this.DLCalibrationBackUpLabel,
																						this.DLCalibrationCheckBox,
																						this.FPGABackupDLPathButton,
																						this.FPGABackupDLPathEdit,
																						this.DLFPGABackUpLabel,
																						this.DLFPGABakupCheckBox,
																						this.FPGADLPathButton,
																						this.FPGADLPathEdit,
																						this.DLFPGALabel,
																						this.DLFPGACheckBox,
																						this.FirmwareDLPathButton,
																						this.FirmwareDLPathEdit,
																						this.DLFirmwareLabel,
																						this.DLFirmwareCheckBox});
			this.DownloadGroup.Location = new System.Drawing.Point(24, 216);
			this.DownloadGroup.Name = "DownloadGroup";
			this.DownloadGroup.Size = new System.Drawing.Size(512, 264);
			this.DownloadGroup.TabIndex = 3;
			this.DownloadGroup.TabStop = false;
			this.DownloadGroup.Text = "Download";
			// 
			// FRAM_SldPathButton
			// 
			this.FRAM_SldPathButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FRAM_SldPathButton.Location = new System.Drawing.Point(475, 224);
			this.FRAM_SldPathButton.Name = "FRAM_SldPathButton";
			this.FRAM_SldPathButton.Size = new System.Drawing.Size(29, 16);
			this.FRAM_SldPathButton.TabIndex = 27;
			this.FRAM_SldPathButton.Text = "...";
			this.FRAM_SldPathButton.Click += new System.EventHandler(this.FRAM_SldPathButton_Click);
			// 
			// FRAM_SldPathEdit
			// 
			this.FRAM_SldPathEdit.Location = new System.Drawing.Point(128, 224);
			this.FRAM_SldPathEdit.Name = "FRAM_SldPathEdit";
			this.FRAM_SldPathEdit.ReadOnly = true;
			this.FRAM_SldPathEdit.Size = new System.Drawing.Size(336, 20);
			this.FRAM_SldPathEdit.TabIndex = 26;
			this.FRAM_SldPathEdit.Text = "textBox1";
			this.FRAM_SldPathEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// FRAM_SldLabel
			// 
			this.FRAM_SldLabel.Location = new System.Drawing.Point(8, 224);
			this.FRAM_SldLabel.Name = "FRAM_SldLabel";
			this.FRAM_SldLabel.Size = new System.Drawing.Size(64, 23);
			this.FRAM_SldLabel.TabIndex = 24;
			this.FRAM_SldLabel.Text = "FRAM(Sld)";
			this.FRAM_SldLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// FRAM_SldCheck
			// 
			this.FRAM_SldCheck.Location = new System.Drawing.Point(96, 224);
			this.FRAM_SldCheck.Name = "FRAM_SldCheck";
			this.FRAM_SldCheck.Size = new System.Drawing.Size(16, 24);
			this.FRAM_SldCheck.TabIndex = 25;
			// 
			// FRAM_OptPathButton
			// 
			this.FRAM_OptPathButton.Location = new System.Drawing.Point(475, 192);
			this.FRAM_OptPathButton.Name = "FRAM_OptPathButton";
			this.FRAM_OptPathButton.Size = new System.Drawing.Size(29, 16);
			this.FRAM_OptPathButton.TabIndex = 23;
			this.FRAM_OptPathButton.Text = "...";
			this.FRAM_OptPathButton.Click += new System.EventHandler(this.FRAM_OptPathButton_Click);
			// 
			// FRAM_OptPathEdit
			// 
			this.FRAM_OptPathEdit.Location = new System.Drawing.Point(128, 192);
			this.FRAM_OptPathEdit.Name = "FRAM_OptPathEdit";
			this.FRAM_OptPathEdit.ReadOnly = true;
			this.FRAM_OptPathEdit.Size = new System.Drawing.Size(336, 20);
			this.FRAM_OptPathEdit.TabIndex = 22;
			this.FRAM_OptPathEdit.Text = "textBox1";
			this.FRAM_OptPathEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// FRAM_OptLabel
			// 
			this.FRAM_OptLabel.Location = new System.Drawing.Point(8, 192);
			this.FRAM_OptLabel.Name = "FRAM_OptLabel";
			this.FRAM_OptLabel.Size = new System.Drawing.Size(81, 23);
			this.FRAM_OptLabel.TabIndex = 19;
			this.FRAM_OptLabel.Text = "FRAM(Opt)";
			this.FRAM_OptLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// FRAM_OptCheck
			// 
			this.FRAM_OptCheck.Location = new System.Drawing.Point(96, 192);
			this.FRAM_OptCheck.Name = "FRAM_OptCheck";
			this.FRAM_OptCheck.Size = new System.Drawing.Size(16, 24);
			this.FRAM_OptCheck.TabIndex = 21;
			// 
			// FRAM_MeasPathButton
			// 
			this.FRAM_MeasPathButton.Location = new System.Drawing.Point(475, 160);
			this.FRAM_MeasPathButton.Name = "FRAM_MeasPathButton";
			this.FRAM_MeasPathButton.Size = new System.Drawing.Size(29, 16);
			this.FRAM_MeasPathButton.TabIndex = 20;
			this.FRAM_MeasPathButton.Text = "...";
			this.FRAM_MeasPathButton.Click += new System.EventHandler(this.FRAM_MeasPathButton_Click);
			// 
			// FRAM_MeasPathEdit
			// 
			this.FRAM_MeasPathEdit.Location = new System.Drawing.Point(128, 160);
			this.FRAM_MeasPathEdit.Name = "FRAM_MeasPathEdit";
			this.FRAM_MeasPathEdit.ReadOnly = true;
			this.FRAM_MeasPathEdit.Size = new System.Drawing.Size(336, 20);
			this.FRAM_MeasPathEdit.TabIndex = 18;
			this.FRAM_MeasPathEdit.Text = "textBox1";
			this.FRAM_MeasPathEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// FRAM_MeasLabel
			// 
			this.FRAM_MeasLabel.Location = new System.Drawing.Point(8, 160);
			this.FRAM_MeasLabel.Name = "FRAM_MeasLabel";
			this.FRAM_MeasLabel.Size = new System.Drawing.Size(72, 23);
			this.FRAM_MeasLabel.TabIndex = 16;
			this.FRAM_MeasLabel.Text = "FRAM(Meas)";
			this.FRAM_MeasLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// FRAM_MeasCheck
			// 
			this.FRAM_MeasCheck.Location = new System.Drawing.Point(96, 160);
			this.FRAM_MeasCheck.Name = "FRAM_MeasCheck";
			this.FRAM_MeasCheck.Size = new System.Drawing.Size(16, 24);
			this.FRAM_MeasCheck.TabIndex = 17;
			// 
			// CalibrationDLPathButton
			// 
			this.CalibrationDLPathButton.Location = new System.Drawing.Point(475, 116);
			this.CalibrationDLPathButton.Name = "CalibrationDLPathButton";
			this.CalibrationDLPathButton.Size = new System.Drawing.Size(29, 16);
			this.CalibrationDLPathButton.TabIndex = 15;
			this.CalibrationDLPathButton.Text = "...";
			this.CalibrationDLPathButton.Click += new System.EventHandler(this.CalibrationDLPathButton_Click);
			// 
			// CalibrationDLPathEdit
			// 
			this.CalibrationDLPathEdit.Location = new System.Drawing.Point(128, 114);
			this.CalibrationDLPathEdit.Name = "CalibrationDLPathEdit";
			this.CalibrationDLPathEdit.ReadOnly = true;
			this.CalibrationDLPathEdit.Size = new System.Drawing.Size(336, 20);
			this.CalibrationDLPathEdit.TabIndex = 14;
			this.CalibrationDLPathEdit.Text = "textBox1";
			this.CalibrationDLPathEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// DLCalibrationBackUpLabel
			// 
			this.DLCalibrationBackUpLabel.Location = new System.Drawing.Point(8, 112);
			this.DLCalibrationBackUpLabel.Name = "DLCalibrationBackUpLabel";
			this.DLCalibrationBackUpLabel.Size = new System.Drawing.Size(81, 23);
			this.DLCalibrationBackUpLabel.TabIndex = 13;
			this.DLCalibrationBackUpLabel.Text = "Calibration";
			this.DLCalibrationBackUpLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// DLCalibrationCheckBox
			// 
			this.DLCalibrationCheckBox.Location = new System.Drawing.Point(96, 114);
			this.DLCalibrationCheckBox.Name = "DLCalibrationCheckBox";
			this.DLCalibrationCheckBox.Size = new System.Drawing.Size(16, 24);
			this.DLCalibrationCheckBox.TabIndex = 13;
			// 
			// FPGABackupDLPathButton
			// 
			this.FPGABackupDLPathButton.Location = new System.Drawing.Point(475, 87);
			this.FPGABackupDLPathButton.Name = "FPGABackupDLPathButton";
			this.FPGABackupDLPathButton.Size = new System.Drawing.Size(29, 16);
			this.FPGABackupDLPathButton.TabIndex = 12;
			this.FPGABackupDLPathButton.Text = "...";
			this.FPGABackupDLPathButton.Click += new System.EventHandler(this.FPGABackupDLPathButton_Click);
			// 
			// FPGABackupDLPathEdit
			// 
			this.FPGABackupDLPathEdit.Location = new System.Drawing.Point(128, 85);
			this.FPGABackupDLPathEdit.Name = "FPGABackupDLPathEdit";
			this.FPGABackupDLPathEdit.ReadOnly = true;
			this.FPGABackupDLPathEdit.Size = new System.Drawing.Size(336, 20);
			this.FPGABackupDLPathEdit.TabIndex = 11;
			this.FPGABackupDLPathEdit.Text = "textBox1";
			this.FPGABackupDLPathEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// DLFPGABackUpLabel
			// 
			this.DLFPGABackUpLabel.Location = new System.Drawing.Point(7, 85);
			this.DLFPGABackUpLabel.Name = "DLFPGABackUpLabel";
			this.DLFPGABackUpLabel.Size = new System.Drawing.Size(81, 23);
			this.DLFPGABackUpLabel.TabIndex = 9;
			this.DLFPGABackUpLabel.Text = "FPGA(Backup)";
			this.DLFPGABackUpLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// DLFPGABakupCheckBox
			// 
			this.DLFPGABakupCheckBox.Location = new System.Drawing.Point(96, 85);
			this.DLFPGABakupCheckBox.Name = "DLFPGABakupCheckBox";
			this.DLFPGABakupCheckBox.Size = new System.Drawing.Size(16, 24);
			this.DLFPGABakupCheckBox.TabIndex = 10;
			// 
			// FPGADLPathButton
			// 
			this.FPGADLPathButton.Location = new System.Drawing.Point(475, 58);
			this.FPGADLPathButton.Name = "FPGADLPathButton";
			this.FPGADLPathButton.Size = new System.Drawing.Size(29, 16);
			this.FPGADLPathButton.TabIndex = 9;
			this.FPGADLPathButton.Text = "...";
			this.FPGADLPathButton.Click += new System.EventHandler(this.FPGADLPathButton_Click);
			// 
			// FPGADLPathEdit
			// 
			this.FPGADLPathEdit.Location = new System.Drawing.Point(128, 55);
			this.FPGADLPathEdit.Name = "FPGADLPathEdit";
			this.FPGADLPathEdit.ReadOnly = true;
			this.FPGADLPathEdit.Size = new System.Drawing.Size(336, 20);
			this.FPGADLPathEdit.TabIndex = 8;
			this.FPGADLPathEdit.Text = "textBox1";
			this.FPGADLPathEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// DLFPGALabel
			// 
			this.DLFPGALabel.Location = new System.Drawing.Point(8, 55);
			this.DLFPGALabel.Name = "DLFPGALabel";
			this.DLFPGALabel.Size = new System.Drawing.Size(56, 23);
			this.DLFPGALabel.TabIndex = 5;
			this.DLFPGALabel.Text = "FPGA";
			this.DLFPGALabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// DLFPGACheckBox
			// 
			this.DLFPGACheckBox.Location = new System.Drawing.Point(96, 55);
			this.DLFPGACheckBox.Name = "DLFPGACheckBox";
			this.DLFPGACheckBox.Size = new System.Drawing.Size(16, 24);
			this.DLFPGACheckBox.TabIndex = 7;
			// 
			// FirmwareDLPathButton
			// 
			this.FirmwareDLPathButton.Location = new System.Drawing.Point(475, 27);
			this.FirmwareDLPathButton.Name = "FirmwareDLPathButton";
			this.FirmwareDLPathButton.Size = new System.Drawing.Size(29, 16);
			this.FirmwareDLPathButton.TabIndex = 6;
			this.FirmwareDLPathButton.Text = "...";
			this.FirmwareDLPathButton.Click += new System.EventHandler(this.FirmwareDLPathButton_Click);
			// 
			// FirmwareDLPathEdit
			// 
			this.FirmwareDLPathEdit.Location = new System.Drawing.Point(128, 24);
			this.FirmwareDLPathEdit.Name = "FirmwareDLPathEdit";
			this.FirmwareDLPathEdit.ReadOnly = true;
			this.FirmwareDLPathEdit.Size = new System.Drawing.Size(336, 20);
			this.FirmwareDLPathEdit.TabIndex = 5;
			this.FirmwareDLPathEdit.Text = "textBox1";
			this.FirmwareDLPathEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// DLFirmwareLabel
			// 
			this.DLFirmwareLabel.Location = new System.Drawing.Point(8, 24);
			this.DLFirmwareLabel.Name = "DLFirmwareLabel";
			this.DLFirmwareLabel.Size = new System.Drawing.Size(56, 23);
			this.DLFirmwareLabel.TabIndex = 1;
			this.DLFirmwareLabel.Text = "Firmware";
			this.DLFirmwareLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// DLFirmwareCheckBox
			// 
			this.DLFirmwareCheckBox.Location = new System.Drawing.Point(96, 24);
			this.DLFirmwareCheckBox.Name = "DLFirmwareCheckBox";
			this.DLFirmwareCheckBox.Size = new System.Drawing.Size(16, 24);
			this.DLFirmwareCheckBox.TabIndex = 4;
			// 
			// DownloadButton
			// 
			this.DownloadButton.Location = new System.Drawing.Point(256, 488);
			this.DownloadButton.Name = "DownloadButton";
			this.DownloadButton.TabIndex = 28;
			this.DownloadButton.Text = "Download";
			this.DownloadButton.Click += new System.EventHandler(this.DownloadButton_Click);
			// 
			// NiosResetButton
			// 
			this.NiosResetButton.Location = new System.Drawing.Point(344, 488);
			this.NiosResetButton.Name = "NiosResetButton";
			this.NiosResetButton.TabIndex = 29;
			this.NiosResetButton.Text = "NiosReset";
			this.NiosResetButton.Click += new System.EventHandler(this.NiosResetButton_Click);
			// 
			// CloseButton
			// 
			this.CloseButton.Location = new System.Drawing.Point(456, 488);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.TabIndex = 30;
			this.CloseButton.Text = "Close";
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// SumCheckButton
			// 
			this.SumCheckButton.Location = new System.Drawing.Point(24, 488);
			this.SumCheckButton.Name = "SumCheckButton";
			this.SumCheckButton.Size = new System.Drawing.Size(80, 24);
			this.SumCheckButton.TabIndex = 31;
			this.SumCheckButton.Text = "SumCheck";
			this.SumCheckButton.Click += new System.EventHandler(this.SumCheckButton_Click);
			// 
			// FormDownload
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(560, 520);
			this.Controls.Add(this.SumCheckButton);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.NiosResetButton);
			this.Controls.Add(this.DownloadButton);
			this.Controls.Add(this.DownloadGroup);
			this.Controls.Add(this.FlashFRAMList);
			this.Controls.Add(this.FlashFRAMGroup);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormDownload";
			this.ShowInTaskbar = false;
			this.Text = "Download";
			this.Load += new System.EventHandler(this.FormDownload_Load);
			this.FlashFRAMGroup.ResumeLayout(false);
			this.DownloadGroup.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region ### BankTestGUI Functions ###
		/// <summary>
		/// Fills a four-column flash row: sub-item 1 is the version, 2 the time stamp, 3 the
		/// checksum OK/NG. An unread area shows N/A in all three columns, so old values are not
		/// left beside it.
		/// </summary>
		private void SetFlashMemoryInfor(MEMORY_INFO_ROW MemoryInfor,ListViewItem ListItem)
		{
			// An unread row returns before Version or TimeStamp is touched, so those values are
			// never shown for it.
			if(MemoryInfor.ReadData == false)
			{
				ListItem.SubItems[3].Text = "N/A";
				ListItem.SubItems[1].Text = "N/A";
				ListItem.SubItems[2].Text = "N/A";
				return;
			}
			ListItem.SubItems[1].Text = MemoryInfor.Version;
			ListItem.SubItems[2].Text = MemoryInfor.TimeStamp;
			// There are two outcomes only: true gives OK and false gives NG. The --- marker for
			// header-only reads is written by the caller after this call.
			if(MemoryInfor.CheckSum == true)
			{
				ListItem.SubItems[3].Text = "OK";
			}
			else
			{
				ListItem.SubItems[3].Text = "NG";
			}
		}
		/// <summary>
		/// FRAM rows have only the name and checksum columns, so only sub-item 1 is written.
		/// </summary>
		private void SetFramMemoryInfor(MEMORY_INFO_ROW MemoryInfor,ListViewItem ListItem)
		{
			// This is the same ReadData test as for flash rows, but the only column is the
			// checksum.
			if(MemoryInfor.ReadData == false)
			{
				ListItem.SubItems[1].Text = "N/A";
				return;
			}
			if(MemoryInfor.CheckSum == true)
			{
				ListItem.SubItems[1].Text = "OK";
			}
			else
			{
				ListItem.SubItems[1].Text = "NG";
			}
		}

		/// <summary>
		/// Full read (not header only) of every area when bAll is true, otherwise only of the areas
		/// marked for download. Each read failure is reported and does not stop the others; the
		/// method always returns true.
		/// </summary>
		private bool ReadNowDownloadData(bool bAll)
		{
			//firmware
			FirmwareDataFlash		Firmware = m_OnOSAdatas.GetFirmwareDataFlashInstance();
			// All seven objects are fetched before any read, so each read below and the row fill
			// at the end use the same references.
			FPGABackupDataFlash		Fgp = m_OnOSAdatas.GetFPGABackupDataFlashInstance();
			FPGADataFlash			Fg = m_OnOSAdatas.GetFPGADataFlashInstance();
			// OptD and Opt come from the same getter. The calibration read and the FRAM(Opt) read
			// both call ReadOpticalUnitData on what it returns.
			OpticalDataFRAM			OptD = m_OnOSAdatas.GetOpticalDataFRAMInstance();
			MainUnitDataFRAM		MainUnit = m_OnOSAdatas.GetMainUnitDataFRAMInstance();
			SLDDataFRAM				SLD = m_OnOSAdatas.GetSLDDataFRAMInstance();
			OpticalDataFRAM			Opt = m_OnOSAdatas.GetOpticalDataFRAMInstance();
			//firmware
			if(bAll == true ||	m_Download.FirmwareDownloadFile.Enable == true)
			{
				// The Enable flags are read from m_Download, not from the checkboxes. SumCheck
				// passes bAll true, so the checkbox state does not matter on that path.
				if(Firmware.ReadNowDownloadData(false) == false)
				{
					MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_ReadFirmwareFaild));
				}
			}

			if(bAll == true||	m_Download.FPGABackupFileDownloadFile.Enable == true)
			{
				if(Fgp.ReadNowDownloadData(false) == false)
				{
					MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Read_FPGA_Backup_data));
				}
			}

			if(bAll == true||	m_Download.FPGAFileDownloadFile.Enable == true)
			{
				if(Fg.ReadNowDownloadData(false) == false)
				{
					MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Read_FPGA_data));
				}
			}
			if(bAll == true||	m_Download.CalibrationFileDownloadFile.Enable == true)
			{
				// Calibration is read through the optical FRAM object, not a flash object, yet its
				// row sits in the flash list.
				if(OptD.ReadOpticalUnitData() == false)
				{
					MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Read_Optical));
				}
			}

			if(bAll == true||	m_Download.FRAMMeasDownloadFile.Enable == true)
			{
				if(MainUnit.ReadMainUnitData() == false)
				{
					MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Read_FRAM_Meas_data));
				}
				else
				{
					// Only a successful read sets ReadData. Nothing in this form sets these FRAM
					// flags back to false, so a later failed read still draws the row from the
					// object's current CheckSum.
					m_FRAMMeas.ReadData = true;
				}
			}
			if(bAll == true||	m_Download.FRAMOptDownloadFile.Enable == true)
			{
				if(Opt.ReadOpticalUnitData() == false)
				{
					MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Read_FRAM_Opt_data));
				}
				else
				{
					m_FRAMOpt.ReadData = true;
				}
			}
			if(bAll == true||	m_Download.FRAMSldDownloadFile.Enable == true)
			{
				if(SLD.ReadSLDUnitData() == false)
				{
					MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Read_FRAM_SLD_data));
				}
				else
				{
					m_FRAMSld.ReadData = true;
				}
			}
			
			// The rows are filled only after all reads. Flash ReadData comes from each object's
			// Loaded flag, not from the read results above.
			m_FirmwareRow.Version = Firmware.Version;
			m_FirmwareRow.TimeStamp = Firmware.TimeStamp;
			m_FirmwareRow.CheckSum = Firmware.EnableCheckSum;
			// When an area was skipped (bAll false and not marked), these fields still take
			// whatever the object holds from an earlier read.
			m_FirmwareRow.ReadData = Firmware.Loaded;
			
			m_FPGARow.Version = Fg.Version;
			m_FPGARow.TimeStamp = Fg.TimeStamp;
			m_FPGARow.CheckSum = Fg.EnableCheckSum;
			m_FPGARow.ReadData = Fg.Loaded;

			m_FPGABackupRow.Version = Fgp.Version;
			m_FPGABackupRow.TimeStamp = Fgp.TimeStamp;
			m_FPGABackupRow.CheckSum = Fgp.EnableCheckSum;
			m_FPGABackupRow.ReadData = Fgp.Loaded;

			// Version and time stamp come from OptD's calibration properties, not from the version
			// fields used for the other flash rows.
			m_CalibrationRow.Version = OptD.CalibrationVersion;
			m_CalibrationRow.TimeStamp = OptD.CalibrationTimeStamp;
			m_CalibrationRow.ReadData = OptD.Loaded;
			m_CalibrationRow.CheckSum = OptD.CheckSum;
			
			// FRAM rows take only the checksum here. Their ReadData was set above, and only on a
			// successful read.
			m_FRAMMeas.CheckSum = MainUnit.CheckSum;
			m_FRAMOpt.CheckSum = Opt.CheckSum;
			m_FRAMSld.CheckSum = SLD.CheckSum;

			// No caller uses the result. Failures reach the user only as message boxes.
			return true;
		}
		/// <summary>
		/// bAll true reads the headers of every area (on load). False does a full read of only the
		/// areas marked for download (after a write).
		/// </summary>
		public bool InitializeData(bool bAll)
		{
			// Both branches pass the flag straight through to ReadNowDownloadData2, which also
			// paints each row it reads.
			if(bAll == false)
			{
				ReadNowDownloadData2(false);
			}
			else
			{
				ReadNowDownloadData2(true);
			}
			// UpdateView runs after the read and redraws every choice control from m_Download, so
			// a caller must save pending control edits with GetViewData first.
			UpdateView();

			return true;
		}
		/// <summary>
		/// Pushes m_Download into the controls. Any control change not yet saved by GetViewData is
		/// lost, which is why the handlers call GetViewData first.
		/// </summary>
		public bool UpdateView()
		{
			// No CheckedChanged or TextChanged handler is wired in this form, so setting the
			// controls here has no other effect.
			DLFirmwareCheckBox.Checked = m_Download.FirmwareDownloadFile.Enable;
			DLFPGACheckBox.Checked = m_Download.FPGAFileDownloadFile.Enable;
			DLFPGABakupCheckBox.Checked = m_Download.FPGABackupFileDownloadFile.Enable;
			DLCalibrationCheckBox.Checked = m_Download.CalibrationFileDownloadFile.Enable;

			// On the first call, from load, this replaces the designer's placeholder text in every
			// path box.
			FirmwareDLPathEdit.Text = m_Download.FirmwareDownloadFile.DownloadFilePath;
			FPGABackupDLPathEdit.Text = m_Download.FPGABackupFileDownloadFile.DownloadFilePath;
			CalibrationDLPathEdit.Text = m_Download.CalibrationFileDownloadFile.DownloadFilePath;
			FPGADLPathEdit.Text = m_Download.FPGAFileDownloadFile.DownloadFilePath;

			FRAM_MeasCheck.Checked = m_Download.FRAMMeasDownloadFile.Enable;
			FRAM_OptCheck.Checked = m_Download.FRAMOptDownloadFile.Enable;
			FRAM_SldCheck.Checked = m_Download.FRAMSldDownloadFile.Enable;

			FRAM_MeasPathEdit.Text = m_Download.FRAMMeasDownloadFile.DownloadFilePath;
			FRAM_OptPathEdit.Text = m_Download.FRAMOptDownloadFile.DownloadFilePath;
			FRAM_SldPathEdit.Text = m_Download.FRAMSldDownloadFile.DownloadFilePath;

			// With no SLD unit, the FRAM(Sld) choice is forced off and locked, so the next
			// GetViewData stores Enable false for it. Nothing here enables these controls again.
			if(m_Download.ReadSLDUnitEnable() == false)
			{
				FRAM_SldCheck.Checked = false;
				FRAM_SldCheck.Enabled = false;
				FRAM_SldPathEdit.Enabled = false;
				FRAM_SldPathButton.Enabled = false;
			}
			return true;
		}
		#endregion

		/// <summary>
		/// On open, only headers are read, so checksums show --- until SumCheck is pressed.
		/// </summary>
		private void FormDownload_Load(object sender, System.EventArgs e)
		{
			// This runs after the constructor, so m_Download exists. Any message boxes from the
			// header read appear before the form is first shown.
			InitializeData(true);
		}
		/// <summary>
		/// Copies checkbox and path state back into m_Download. Each entry is read, changed and
		/// assigned back through its property, so the change is kept even if DOWNLOAD_FILE is a
		/// value type.
		/// </summary>
		private void GetViewData()
		{
			// One local is reused for all seven entries. Each block fully reads, edits and writes
			// back its own entry before the next block starts.
			DOWNLOAD_FILE		DFile;
			DFile = m_Download.FirmwareDownloadFile;
			// For example, a checked firmware box with a path shown leaves FirmwareDownloadFile
			// with Enable true and that path. Its other fields keep the values they had.
			DFile.Enable = DLFirmwareCheckBox.Checked;
			DFile.DownloadFilePath = FirmwareDLPathEdit.Text;
			m_Download.FirmwareDownloadFile = DFile;

			DFile = m_Download.FPGAFileDownloadFile;
			DFile.Enable = DLFPGACheckBox.Checked;
			DFile.DownloadFilePath = FPGADLPathEdit.Text;
			m_Download.FPGAFileDownloadFile = DFile;

			DFile = m_Download.CalibrationFileDownloadFile;
			DFile.Enable = DLCalibrationCheckBox.Checked;
			DFile.DownloadFilePath = CalibrationDLPathEdit.Text;
			m_Download.CalibrationFileDownloadFile = DFile;

			DFile = m_Download.FPGABackupFileDownloadFile;
			DFile.Enable = DLFPGABakupCheckBox.Checked;
			DFile.DownloadFilePath = FPGABackupDLPathEdit.Text;
			m_Download.FPGABackupFileDownloadFile = DFile;

			DFile = m_Download.FRAMMeasDownloadFile;
			DFile.Enable = FRAM_MeasCheck.Checked;
			DFile.DownloadFilePath = FRAM_MeasPathEdit.Text;
			m_Download.FRAMMeasDownloadFile = DFile;

			DFile = m_Download.FRAMOptDownloadFile;
			DFile.Enable = FRAM_OptCheck.Checked;
			DFile.DownloadFilePath = FRAM_OptPathEdit.Text;
			m_Download.FRAMOptDownloadFile = DFile;

			// When UpdateView has locked FRAM(Sld) because no SLD unit is present, the box is
			// unchecked, so Enable false is stored here.
			DFile = m_Download.FRAMSldDownloadFile;
			DFile.Enable = FRAM_SldCheck.Checked;
			DFile.DownloadFilePath = FRAM_SldPathEdit.Text;
			m_Download.FRAMSldDownloadFile = DFile;
		}
		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			// Saves the choices before closing so the caller can read them through Download.
			GetViewData();
			this.Close();
		}

		/// <summary>
		/// Saves the current choices first, because UpdateView below rewrites every control from
		/// m_Download. The picked file is parsed as firmware before its path is kept. On cancel or
		/// a rejected file, the earlier path stays.
		/// </summary>
		private void FirmwareDLPathButton_Click(object sender, System.EventArgs e)
		{
			GetViewData();
			// Cancel returns before any parse and leaves the stored path as it was.
			if(openDownloadFileDialog.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			string		FilePath;
			FilePath = openDownloadFileDialog.FileName;
			// The file is checked at pick time. DownloadButton_Click later tests bFileReaded and
			// then calls the one-argument ReadFileDownloadData again just before writing.
			if(m_Download.ReadFileDownloadData(openDownloadFileDialog.FileName,DL_DATA_TYPE.DATA_FIRM) == false)
			{
				MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Select_file));
				return;
			}

			// Only the path changes. Enable keeps the value GetViewData saved, so picking a file
			// does not tick the box.
			DOWNLOAD_FILE		DFile;
			DFile = m_Download.FirmwareDownloadFile;
			DFile.DownloadFilePath = FilePath;
			m_Download.FirmwareDownloadFile = DFile;
			UpdateView();
		}

		/// <summary>
		/// Same flow as the firmware picker, with the file parsed as FPGA data.
		/// </summary>
		private void FPGADLPathButton_Click(object sender, System.EventArgs e)
		{
			GetViewData();
			if(openDownloadFileDialog.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			string		FilePath;
			FilePath = openDownloadFileDialog.FileName;
			if(m_Download.ReadFileDownloadData(openDownloadFileDialog.FileName,DL_DATA_TYPE.DATA_FPGA_FIRM) == false)
			{
				// This picker shows a literal message, where the other pickers take theirs from
				// ErrorStringTable.
				MessageBox.Show("Select file not use.");
				return;
			}

			DOWNLOAD_FILE		DFile;
			DFile = m_Download.FPGAFileDownloadFile;
			DFile.DownloadFilePath = FilePath;
			m_Download.FPGAFileDownloadFile = DFile;
			UpdateView();
		}

		/// <summary>
		/// Same flow as the firmware picker, with the file parsed as FPGA backup data.
		/// </summary>
		private void FPGABackupDLPathButton_Click(object sender, System.EventArgs e)
		{
			GetViewData();
			if(openDownloadFileDialog.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			string		FilePath;
			FilePath = openDownloadFileDialog.FileName;
			if(m_Download.ReadFileDownloadData(openDownloadFileDialog.FileName,DL_DATA_TYPE.DATA_FPGA_FIRM_BACK_UP) == false)
			{
				MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Select_file));
				return;
			}

			DOWNLOAD_FILE		DFile;
			DFile = m_Download.FPGABackupFileDownloadFile;
			DFile.DownloadFilePath = FilePath;
			m_Download.FPGABackupFileDownloadFile = DFile;
			UpdateView();
		}

		/// <summary>
		/// Same flow as the firmware picker, with the file parsed as calibration data.
		/// </summary>
		private void CalibrationDLPathButton_Click(object sender, System.EventArgs e)
		{
			GetViewData();
			if(openDownloadFileDialog.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			string		FilePath;
			FilePath = openDownloadFileDialog.FileName;
			if(m_Download.ReadFileDownloadData(openDownloadFileDialog.FileName,DL_DATA_TYPE.DATA_CALIBRATION) == false)
			{
				MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Select_file));
				return;
			}

			DOWNLOAD_FILE		DFile;
			DFile = m_Download.CalibrationFileDownloadFile;
			DFile.DownloadFilePath = FilePath;
			m_Download.CalibrationFileDownloadFile = DFile;
			UpdateView();
		}

		/// <summary>
		/// Holds the embedded processor in reset (0) for 2000 ms, then releases it (1). The release
		/// is only tried if entering reset succeeded.
		/// </summary>
		private void NiosResetButton_Click(object sender, System.EventArgs e)
		{
			GetViewData();
			if(IBLibraryFRAM.Nios2Reset(0) == false)
			{
				MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Nios2_Reset));
			}
			else
			{
				// The sleep runs on the UI thread, so the form neither repaints nor responds for
				// the two seconds.
				System.Threading.Thread.Sleep(2000);
				if(IBLibraryFRAM.Nios2Reset(1) == false)
				{
					MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Nios2_Reset));
				}
			}
			// This redraws from the choices GetViewData just saved, so little changes on screen
			// apart from re-locking the SLD controls.
			UpdateView();
			MessageBox.Show(this,ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.Nios2_Reset_success));
		}

		/// <summary>
		/// Writes every checked item in a fixed order: firmware, FPGA, FPGA backup,
		/// calibration/FRAM(Opt), FRAM(Meas), FRAM(Sld). The processor is held in reset for the
		/// whole write, and every exit after that point releases it. The first failure stops the
		/// run; items already written stay written.
		/// </summary>
		private void DownloadButton_Click(object sender, System.EventArgs e)
		{
			// A cursor set through Cursor.Current stays only until messages are processed. Every
			// exit below sets it back to Default before showing a message box.
			Cursor.Current = Cursors.WaitCursor;

			// The pre-checks read bFileReaded from m_Download, while the write branches read the
			// checkboxes directly, so the two must agree before either runs.
			GetViewData();
			// Only the four flash items are checked for a loaded file, and this happens before the
			// reset is entered, so these early returns need no release.
			if(DLFirmwareCheckBox.Checked == true)
			{
				// bFileReaded reflects the parse done when the file was picked. A checked box with
				// no accepted file stops the run here, before the device is touched.
				if(m_Download.FirmwareDownloadFile.bFileReaded == false)
				{
					Cursor.Current = Cursors.Default;
					MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Select_Firmware_file));
					return;
				}
			}

			if(DLFPGACheckBox.Checked == true)
			{
				if(m_Download.FPGAFileDownloadFile.bFileReaded == false)
				{
					Cursor.Current = Cursors.Default;
					MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Select_FPGA_file));
					return;
				}
			}

			if(DLFPGABakupCheckBox.Checked == true)
			{
				if(m_Download.FPGABackupFileDownloadFile.bFileReaded == false)
				{
					Cursor.Current = Cursors.Default;
					MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Select_FPGA_BackUp_file));
					return;
				}
			}
			if(DLCalibrationCheckBox.Checked == true)
			{
				if(m_Download.CalibrationFileDownloadFile.bFileReaded == false)
				{
					Cursor.Current = Cursors.Default;
					MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Select_Calibration_file));
					return;
				}
			}

			// From here on, each return must call Nios2Reset(1) first, or the processor stays
			// held.
			if(IBLibraryFRAM.Nios2Reset(0) == false)
			{
				// If entering reset fails, nothing has been written and no release is tried.
				Cursor.Current = Cursors.Default;
				MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Nios2_Reset));
				return;
			}

			if(DLFirmwareCheckBox.Checked == true)
			{
				// Each item is read again just before its write, apart from the check done when
				// its file was picked.
				if(m_Download.ReadFileDownloadData(DL_DATA_TYPE.DATA_FIRM) == false)
				{
					Cursor.Current = Cursors.Default;
					MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Firmware_file_read));
					IBLibraryFRAM.Nios2Reset(1);
					return;
				}
				// Each failure path resets the cursor, shows its message and then releases the
				// processor, in that order.
				if(m_Download.RunDownload(DL_DATA_TYPE.DATA_FIRM) == false)
				{
					Cursor.Current = Cursors.Default;
					MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_DownloadFirmware));
					IBLibraryFRAM.Nios2Reset(1);
					return;
				}
			}

			if(DLFPGACheckBox.Checked == true)
			{
				if(m_Download.ReadFileDownloadData(DL_DATA_TYPE.DATA_FPGA_FIRM) == false)
				{
					Cursor.Current = Cursors.Default;
					MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Select_FPGA_file));
					IBLibraryFRAM.Nios2Reset(1);
					return;
				}
				if(m_Download.RunDownload(DL_DATA_TYPE.DATA_FPGA_FIRM) == false)
				{
					Cursor.Current = Cursors.Default;
					MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Read_FPGA_data));
					IBLibraryFRAM.Nios2Reset(1);
					return;
				}
			}

		
			// FPGA backup is written after the main FPGA image, following the fixed order of the
			// branches.
			if(DLFPGABakupCheckBox.Checked == true)
			{
				if(m_Download.ReadFileDownloadData(DL_DATA_TYPE.DATA_FPGA_FIRM_BACK_UP) == false)
				{
					Cursor.Current = Cursors.Default;
					MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_FPGA_Backup_file_read));
					IBLibraryFRAM.Nios2Reset(1);
					return;
				}
				if(m_Download.RunDownload(DL_DATA_TYPE.DATA_FPGA_FIRM_BACK_UP) == false)
				{
					Cursor.Current = Cursors.Default;
					MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_DownloadFPGABackup));
					IBLibraryFRAM.Nios2Reset(1);
					return;
				}
			}

			// When FRAM(Opt) is checked, calibration is not written on its own. It is copied into
			// the FRAM(Opt) data, which is then written once. Calibration alone is written with
			// its own type.
			if(DLCalibrationCheckBox.Checked == true || FRAM_OptCheck.Checked == true)
			{
				// With both boxes checked the order is: read the FRAM(Opt) file, read the
				// calibration file, copy calibration into the Opt data, then write DATA_FRAM_OPT
				// once. With only calibration checked, the else branch writes DATA_CALIBRATION
				// instead.
				if(FRAM_OptCheck.Checked == true)
				{
					if(m_Download.ReadFileDownloadData(DL_DATA_TYPE.DATA_FRAM_OPT) == false)
					{
						Cursor.Current = Cursors.Default;
						MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_FRAM_Opt_file_read));
						IBLibraryFRAM.Nios2Reset(1);
						return;
					}
					if(DLCalibrationCheckBox.Checked == true)
					{
						// This read comes after the FRAM(Opt) read, and the copy comes after both
						// reads.
						if(m_Download.ReadFileDownloadData(DL_DATA_TYPE.DATA_CALIBRATION) == false)
						{
							Cursor.Current = Cursors.Default;
							MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Calibration_read));
							IBLibraryFRAM.Nios2Reset(1);
							return;
						}
						if(m_Download.CopyCalibrationDataToOpticaDataFRAM() == false)
						{
							Cursor.Current = Cursors.Default;
							MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_DownloadFRAM_Opt));
							IBLibraryFRAM.Nios2Reset(1);
							return;
						}
					}
					if(m_Download.RunDownload(DL_DATA_TYPE.DATA_FRAM_OPT) == false)
					{
						Cursor.Current = Cursors.Default;
						MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_DownloadFRAM_Opt));
						IBLibraryFRAM.Nios2Reset(1);
						return;
					}

				}
				else
				{
					// Calibration alone: no FRAM(Opt) file is read, and the calibration data is
					// written with its own type.
					if(m_Download.ReadFileDownloadData(DL_DATA_TYPE.DATA_CALIBRATION) == false)
					{
						Cursor.Current = Cursors.Default;
						MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Calibration_read));
						IBLibraryFRAM.Nios2Reset(1);
						return;
					}
					if(m_Download.RunDownload(DL_DATA_TYPE.DATA_CALIBRATION) == false)
					{
						Cursor.Current = Cursors.Default;
						MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_DownloadCalibration));
						IBLibraryFRAM.Nios2Reset(1);
						return;
					}
				}
			}

			// FRAM(Meas) is written after the Opt and calibration step and before FRAM(Sld).
			if(FRAM_MeasCheck.Checked == true)
			{
				if(m_Download.ReadFileDownloadData(DL_DATA_TYPE.DATA_FRAM_MEAS) == false)
				{
					Cursor.Current = Cursors.Default;
					MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_FRAM_Meas_file_read));
					IBLibraryFRAM.Nios2Reset(1);
					return;
				}
				if(m_Download.RunDownload(DL_DATA_TYPE.DATA_FRAM_MEAS) == false)
				{
					Cursor.Current = Cursors.Default;
					MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_DownloadFRAM_Meas));
					IBLibraryFRAM.Nios2Reset(1);
					return;
				}
			}

			// When no SLD unit was found at the last UpdateView, this box is unchecked and
			// disabled, so this branch is skipped.
			if(FRAM_SldCheck.Checked == true)
			{
				if(m_Download.ReadFileDownloadData(DL_DATA_TYPE.DATA_FRAM_SLD) == false)
				{
					Cursor.Current = Cursors.Default;
					MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Read_FRAM_SLD_file));
					IBLibraryFRAM.Nios2Reset(1);
					return;
				}
				if(m_Download.RunDownload(DL_DATA_TYPE.DATA_FRAM_SLD) == false)
				{
					Cursor.Current = Cursors.Default;
					MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_DownloadFRAM_SLD));
					IBLibraryFRAM.Nios2Reset(1);
					return;
				}
			}
			// Re-reads only the areas marked for download while the processor is still held, then
			// releases it.
			InitializeData(false);
			// This is reached only when every checked item was read and written without failure.
			IBLibraryFRAM.Nios2Reset(1);
			Cursor.Current = Cursors.Default;
			MessageBox.Show(this,ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.Download_success));
		}

		/// <summary>
		/// Same flow as the firmware picker, with the file parsed as FRAM(Meas) data.
		/// </summary>
		private void FRAM_MeasPathButton_Click(object sender, System.EventArgs e)
		{
			GetViewData();
			if(openDownloadFileDialog.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			string		FilePath;
			FilePath = openDownloadFileDialog.FileName;
			// The same dialog and flow as the flash pickers, with the file parsed as
			// DATA_FRAM_MEAS.
			if(m_Download.ReadFileDownloadData(openDownloadFileDialog.FileName,DL_DATA_TYPE.DATA_FRAM_MEAS) == false)
			{
				MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Select_file));
				return;
			}

			DOWNLOAD_FILE		DFile;
			DFile = m_Download.FRAMMeasDownloadFile;
			DFile.DownloadFilePath = FilePath;
			m_Download.FRAMMeasDownloadFile = DFile;
			UpdateView();
		}

		/// <summary>
		/// Same flow as the firmware picker, with the file parsed as FRAM(Opt) data.
		/// </summary>
		private void FRAM_OptPathButton_Click(object sender, System.EventArgs e)
		{
			GetViewData();
			if(openDownloadFileDialog.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			string		FilePath;
			FilePath = openDownloadFileDialog.FileName;
			// The file accepted here is read again by DownloadButton_Click. If calibration is also
			// checked, calibration is copied into this data before the write.
			if(m_Download.ReadFileDownloadData(openDownloadFileDialog.FileName,DL_DATA_TYPE.DATA_FRAM_OPT) == false)
			{
				MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Select_file));
				return;
			}

			DOWNLOAD_FILE		DFile;
			DFile = m_Download.FRAMOptDownloadFile;
			DFile.DownloadFilePath = FilePath;
			m_Download.FRAMOptDownloadFile = DFile;
			UpdateView();		
		}

		/// <summary>
		/// Same flow as the firmware picker, with the file parsed as FRAM(Sld) data.
		/// </summary>
		private void FRAM_SldPathButton_Click(object sender, System.EventArgs e)
		{
			GetViewData();
			if(openDownloadFileDialog.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			string		FilePath;
			FilePath = openDownloadFileDialog.FileName;
			// This picker stays reachable only while an SLD unit is present, because UpdateView
			// disables its button otherwise.
			if(m_Download.ReadFileDownloadData(openDownloadFileDialog.FileName,DL_DATA_TYPE.DATA_FRAM_SLD) == false)
			{
				MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Select_file));
				return;
			}

			DOWNLOAD_FILE		DFile;
			DFile = m_Download.FRAMSldDownloadFile;
			DFile.DownloadFilePath = FilePath;
			m_Download.FRAMSldDownloadFile = DFile;
			UpdateView();
		}

		/// <summary>
		/// Full read and checksum check of every area, unlike the header-only read on load.
		/// </summary>
		private void SumCheckButton_Click(object sender, System.EventArgs e)
		{
		// GetViewData is not called, because with bAll true the read ignores every Enable flag.
		Cursor.Current = Cursors.WaitCursor;
			ReadNowDownloadData(true);
			// Rows are painted only after all seven reads finish, unlike ReadNowDownloadData2,
			// which paints each row as it goes. Each index matches the designer row order.
			SetFlashMemoryInfor(m_FirmwareRow,FlashFRAMList.Items[0]);
			SetFlashMemoryInfor(m_FPGARow,FlashFRAMList.Items[1]);
			SetFlashMemoryInfor(m_FPGABackupRow,FlashFRAMList.Items[2]);
			SetFlashMemoryInfor(m_CalibrationRow,FlashFRAMList.Items[3]);
			SetFramMemoryInfor(m_FRAMMeas,FRAMList.Items[0]);
			SetFramMemoryInfor(m_FRAMOpt,FRAMList.Items[1]);
			SetFramMemoryInfor(m_FRAMSld,FRAMList.Items[2]);
			// No SLD unit overrides whatever the FRAM(Sld) read showed.
			if(m_Download.ReadSLDUnitEnable() == false)
			{
				FRAMList.Items[2].SubItems[1].Text = "NoUnit";
			}
			Cursor.Current = Cursors.Default;
		}
		/// <summary>
		/// With bHeaderOnly true, only the headers of every area are read and checksums are not
		/// verified, so the checksum column shows ---. With false, only the areas marked for
		/// download get a full read. Each row is drawn as soon as its area is read.
		/// </summary>
		private bool ReadNowDownloadData2(bool bHeaderOnly)
		{
			//firmware
			FirmwareDataFlash		Firmware = m_OnOSAdatas.GetFirmwareDataFlashInstance();
			//fgp
			FPGABackupDataFlash		Fgp = m_OnOSAdatas.GetFPGABackupDataFlashInstance();
			//Fpga
			FPGADataFlash			Fg = m_OnOSAdatas.GetFPGADataFlashInstance();
			//Optical Data
			OpticalDataFRAM			OptD = m_OnOSAdatas.GetOpticalDataFRAMInstance();
			//Main unit data
			MainUnitDataFRAM		MainUnit = m_OnOSAdatas.GetMainUnitDataFRAMInstance();
			//sld data
			SLDDataFRAM				SLD = m_OnOSAdatas.GetSLDDataFRAMInstance();
			//Optical data
			OpticalDataFRAM			Opt = m_OnOSAdatas.GetOpticalDataFRAMInstance();
			//firmware
			if(bHeaderOnly == true ||	m_Download.FirmwareDownloadFile.Enable == true)
			{
				// The flag goes straight to the flash object. A failure shows a message, but the
				// row is still filled below from whatever the object holds.
				if(Firmware.ReadNowDownloadData(bHeaderOnly) == false)
				{
					MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_ReadFirmwareFaild));
				}
				m_FirmwareRow.Version = Firmware.Version;
				m_FirmwareRow.TimeStamp = Firmware.TimeStamp;
				m_FirmwareRow.CheckSum = Firmware.EnableCheckSum;
				// The row is marked read whatever the read above returned, so it shows what the
				// object now holds.
				m_FirmwareRow.ReadData = true;
				// ReadData was just set true, so version, time stamp and OK/NG are always written
				// here. In header-only mode the OK/NG is then replaced with ---.
				SetFlashMemoryInfor(m_FirmwareRow,FlashFRAMList.Items[0]);
				if(bHeaderOnly == true)
				{
					FlashFRAMList.Items[0].SubItems[3].Text = "---";
				}
			}

			// The reads run in the order firmware, FPGA backup, FPGA, which differs from the list
			// order. Each row is addressed by its own index, so the read order does not affect
			// where values appear.
			if(bHeaderOnly == true||	m_Download.FPGABackupFileDownloadFile.Enable == true)
			{
				if(Fgp.ReadNowDownloadData(bHeaderOnly) == false)
				{
					MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Read_FPGA_Backup_data));
				}
				m_FPGABackupRow.Version = Fgp.Version;
				m_FPGABackupRow.TimeStamp = Fgp.TimeStamp;
				m_FPGABackupRow.CheckSum = Fgp.EnableCheckSum;
				m_FPGABackupRow.ReadData = true;
				// FPGA backup goes to item 2, although it is read before FPGA, which goes to item
				// 1.
				SetFlashMemoryInfor(m_FPGABackupRow,FlashFRAMList.Items[2]);
				if(bHeaderOnly == true)
				{
					FlashFRAMList.Items[2].SubItems[3].Text = "---";
				}
			}

			if(bHeaderOnly == true||	m_Download.FPGAFileDownloadFile.Enable == true)
			{
				if(Fg.ReadNowDownloadData(bHeaderOnly) == false)
				{
					MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Read_FPGA_data));
				}
				m_FPGARow.Version = Fg.Version;
				m_FPGARow.TimeStamp = Fg.TimeStamp;
				m_FPGARow.CheckSum = Fg.EnableCheckSum;
				m_FPGARow.ReadData = true;
				SetFlashMemoryInfor(m_FPGARow,FlashFRAMList.Items[1]);
				if(bHeaderOnly == true)
				{
					FlashFRAMList.Items[1].SubItems[3].Text = "---";
				}
			}
 
			if(bHeaderOnly == true||	m_Download.CalibrationFileDownloadFile.Enable == true)
			{
				// ReadOpticalUnitData takes no header flag, so calibration gets the same read on
				// load as after a write.
				if(OptD.ReadOpticalUnitData() == false)
				{
					MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Read_Optical));
				}
				m_CalibrationRow.Version = OptD.CalibrationVersion;
				m_CalibrationRow.TimeStamp = OptD.CalibrationTimeStamp;
				// Unlike the other flash rows here, calibration takes ReadData from OptD.Loaded.
				m_CalibrationRow.ReadData = OptD.Loaded;
				m_CalibrationRow.CheckSum = OptD.CheckSum;
				// For example, with OptD.Loaded false, all three columns get N/A, and then in
				// header-only mode --- replaces the checksum column.
				SetFlashMemoryInfor(m_CalibrationRow,FlashFRAMList.Items[3]);
				if(bHeaderOnly == true)
				{
					FlashFRAMList.Items[3].SubItems[3].Text = "---";
				}
			}

			if(bHeaderOnly == true||	m_Download.FRAMMeasDownloadFile.Enable == true)
			{
				// There is no header-only form of this read either, so FRAM(Meas) gets the same
				// read in both modes.
				if(MainUnit.ReadMainUnitData() == false)
				{
					MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Read_FRAM_Meas_data));
				}
				else
				{
					m_FRAMMeas.ReadData = true;
				}
				// CheckSum is copied even when the read failed. Whether it is shown depends on
				// ReadData from this call or an earlier one.
				m_FRAMMeas.CheckSum = MainUnit.CheckSum;
				SetFramMemoryInfor(m_FRAMMeas,FRAMList.Items[0]);
				if(bHeaderOnly == true)
				{
					FRAMList.Items[0].SubItems[1].Text = "---";
				}
			}
			if(bHeaderOnly == true||	m_Download.FRAMOptDownloadFile.Enable == true)
			{
				// In header-only mode this is a second ReadOpticalUnitData on an object from the
				// same getter as OptD, since both branches run.
				if(Opt.ReadOpticalUnitData() == false)
				{
					MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Read_FRAM_Opt_data));
				}
				else
				{
					m_FRAMOpt.ReadData = true;
				}
				m_FRAMOpt.CheckSum = Opt.CheckSum;
				SetFramMemoryInfor(m_FRAMOpt,FRAMList.Items[1]);
				if(bHeaderOnly == true)
				{
					FRAMList.Items[1].SubItems[1].Text = "---";
				}
			}
			if(bHeaderOnly == true||	m_Download.FRAMSldDownloadFile.Enable == true)
			{
				if(SLD.ReadSLDUnitData() == false)
				{
					MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Read_FRAM_SLD_data));
				}
				else
				{
					m_FRAMSld.ReadData = true;
				}
				// The checksum is stored even with no SLD unit, although the list then shows
				// NoUnit or --- instead.
				m_FRAMSld.CheckSum = SLD.CheckSum;

				// With no SLD unit, NoUnit is shown instead of the checksum result.
				if(m_Download.ReadSLDUnitEnable() == false)
				{
					FRAMList.Items[2].SubItems[1].Text = "NoUnit";
				}
				else
				{
					SetFramMemoryInfor(m_FRAMSld,FRAMList.Items[2]);
				}
				// In header-only mode, --- replaces NoUnit as well.
				if(bHeaderOnly == true)
				{
					FRAMList.Items[2].SubItems[1].Text = "---";
				}
			}
			// As in ReadNowDownloadData, the result is always true and InitializeData does not use
			// it.
			return true;
		}

	}
}
