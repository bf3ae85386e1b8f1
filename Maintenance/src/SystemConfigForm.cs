/*
 * Shows and edits one system configuration record held in a SystemConfig built from the OSA data
 * passed to the constructor: three text rows (Main, Optical, SLD), three option/license counts and
 * three list views. Data flows one way into the controls through UpdateView, and back through
 * per-control event handlers that write the edited value into m_SystemConfig and then call
 * UpdateView to redraw everything from it. The constructor reads the main unit data, the Load
 * event then calls UpdateData(false) to fill the record, and the Read and Write buttons call
 * UpdateData again with false or true. Rows in the lists are edited in modal dialogs, and a change
 * is kept only when the dialog returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Maintenance
{
	/// <summary>
	/// SystemConfigForm の概要の説明です。
	/// </summary>
	public class SystemConfigForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label MainLabel;
		private System.Windows.Forms.Label NameLabel;
		private System.Windows.Forms.Label TypeNameLabel;
		private System.Windows.Forms.Label SerialNumberLabel;
		private System.Windows.Forms.TextBox MainNameEdit;
		private System.Windows.Forms.TextBox MainTypeNameEdit;
		private System.Windows.Forms.TextBox SerialNumberEdit;
		private System.Windows.Forms.TextBox OpticalNameEdit;
		private System.Windows.Forms.TextBox OpticalSerialNumberEdit;
		private System.Windows.Forms.TextBox OpticalTypeNameEdit;
		private System.Windows.Forms.TextBox SLDTypeNameEdit;
		private System.Windows.Forms.TextBox SLDNameEdit;
		private System.Windows.Forms.TextBox SLDSerialNumber;
		private System.Windows.Forms.TextBox HardOptionCntEdit;
		private System.Windows.Forms.TextBox SoftOptionCntEdit;
		private System.Windows.Forms.TextBox SoftLicenseCntEdit;
		private System.Windows.Forms.ListView HardOptionList;
		private System.Windows.Forms.ListView SoftOptionList;
		private System.Windows.Forms.ListView SoftLicenseListView;
		private System.Windows.Forms.Label OpticalLabel;
		private System.Windows.Forms.Label SLDLabel;
		private System.Windows.Forms.Label HardOptionLabel;
		private System.Windows.Forms.ColumnHeader HardOptionTypeNameColum;
		private System.Windows.Forms.ColumnHeader HardOptionNo;
		private System.Windows.Forms.ColumnHeader HardOptionNameColum;
		private System.Windows.Forms.Label SoftOption;
		private System.Windows.Forms.ColumnHeader SoftOptionNo;
		private System.Windows.Forms.ColumnHeader SoftOptionTypeNameColum;
		private System.Windows.Forms.ColumnHeader SoftOptionNameColum;
		private System.Windows.Forms.Label SoftLicenseLabel;
		private System.Windows.Forms.ColumnHeader LicenseSerialColumn;
		private System.Windows.Forms.ColumnHeader LicenseVirsionColumn;
		private System.Windows.Forms.ColumnHeader LicenseTypeNameColumn;
		private System.Windows.Forms.ColumnHeader LicenseNameColumn;
		private System.Windows.Forms.Button ReadButton;
		private System.Windows.Forms.Button WriteButton;
		private System.Windows.Forms.Button OKButton;
		/// <summary>
		/// The single configuration object every handler reads from and writes to; UpdateView
		/// treats it as the only source of what the controls show.
		/// </summary>
		private SystemConfig			m_SystemConfig;

		#region 初期化/解放
        /// <summary>
        /// Gives callers the same SystemConfig instance the form edits, so changes made in the form
        /// are visible through it.
        /// </summary>
        public SystemConfig SystemConfig
        {
            get
            {
                return m_SystemConfig;
            }
        }
        private System.Windows.Forms.ColumnHeader OptionSwitch;
        private System.Windows.Forms.ColumnHeader SoftOptionSwitch;
        /// <summary>
        /// Stays null unless the designer adds components, which is why Dispose checks it before
        /// disposing.
        /// </summary>
        private System.ComponentModel.Container components = null;

		/// <summary>
		/// OSADatas is passed on by ref to SystemConfig; the record is read here, before Load runs
		/// InitializeData.
		/// </summary>
		public SystemConfigForm(ref OnOSADatas OSADatas)
		{
			// Windows フォーム デザイナ サポートに必要です。
			InitializeComponent();

			m_SystemConfig = new SystemConfig(ref OSADatas);

			//現在ユニット情報の読み出し
			//OK: return
			m_SystemConfig.ReadMainUnitData();

		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed children are disposed only on an explicit Dispose, not from the finalizer
			// path.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region メインユニットフォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.MainLabel = new System.Windows.Forms.Label();
            this.MainNameEdit = new System.Windows.Forms.TextBox();
            this.NameLabel = new System.Windows.Forms.Label();
            this.MainTypeNameEdit = new System.Windows.Forms.TextBox();
            this.TypeNameLabel = new System.Windows.Forms.Label();
            this.SerialNumberLabel = new System.Windows.Forms.Label();
            this.SerialNumberEdit = new System.Windows.Forms.TextBox();
            this.OpticalSerialNumberEdit = new System.Windows.Forms.TextBox();
            this.OpticalTypeNameEdit = new System.Windows.Forms.TextBox();
            this.OpticalNameEdit = new System.Windows.Forms.TextBox();
            this.OpticalLabel = new System.Windows.Forms.Label();
            this.SLDLabel = new System.Windows.Forms.Label();
            this.SLDSerialNumber = new System.Windows.Forms.TextBox();
            this.SLDTypeNameEdit = new System.Windows.Forms.TextBox();
            this.SLDNameEdit = new System.Windows.Forms.TextBox();
            this.HardOptionCntEdit = new System.Windows.Forms.TextBox();
            this.HardOptionLabel = new System.Windows.Forms.Label();
            this.HardOptionList = new System.Windows.Forms.ListView();
            this.HardOptionNo = new System.Windows.Forms.ColumnHeader();
            this.OptionSwitch = new System.Windows.Forms.ColumnHeader();
            this.HardOptionTypeNameColum = new System.Windows.Forms.ColumnHeader();
            this.HardOptionNameColum = new System.Windows.Forms.ColumnHeader();
            this.SoftOption = new System.Windows.Forms.Label();
            this.SoftOptionCntEdit = new System.Windows.Forms.TextBox();
            this.SoftOptionList = new System.Windows.Forms.ListView();
            this.SoftOptionNo = new System.Windows.Forms.ColumnHeader();
            this.SoftOptionSwitch = new System.Windows.Forms.ColumnHeader();
            this.SoftOptionTypeNameColum = new System.Windows.Forms.ColumnHeader();
            this.SoftOptionNameColum = new System.Windows.Forms.ColumnHeader();
            this.SoftLicenseListView = new System.Windows.Forms.ListView();
            this.LicenseSerialColumn = new System.Windows.Forms.ColumnHeader();
            this.LicenseVirsionColumn = new System.Windows.Forms.ColumnHeader();
            this.LicenseTypeNameColumn = new System.Windows.Forms.ColumnHeader();
            this.LicenseNameColumn = new System.Windows.Forms.ColumnHeader();
            this.SoftLicenseLabel = new System.Windows.Forms.Label();
            this.SoftLicenseCntEdit = new System.Windows.Forms.TextBox();
            this.ReadButton = new System.Windows.Forms.Button();
            this.WriteButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // MainLabel
            // 
            this.MainLabel.Location = new System.Drawing.Point(24, 32);
            this.MainLabel.Name = "MainLabel";
            this.MainLabel.Size = new System.Drawing.Size(40, 16);
            this.MainLabel.TabIndex = 0;
            this.MainLabel.Text = "Main";
            // 
            // MainNameEdit
            // 
            this.MainNameEdit.Location = new System.Drawing.Point(64, 32);
            this.MainNameEdit.MaxLength = 32;
            this.MainNameEdit.Name = "MainNameEdit";
            this.MainNameEdit.Size = new System.Drawing.Size(136, 20);
            this.MainNameEdit.TabIndex = 1;
            this.MainNameEdit.Text = "MainName";
            this.MainNameEdit.Validated += new System.EventHandler(this.MainNameEdit_Validated);
            // 
            // NameLabel
            // 
            this.NameLabel.Location = new System.Drawing.Point(64, 8);
            this.NameLabel.Name = "NameLabel";
            this.NameLabel.Size = new System.Drawing.Size(56, 16);
            this.NameLabel.TabIndex = 2;
            this.NameLabel.Text = "Name";
            // 
            // MainTypeNameEdit
            // 
            this.MainTypeNameEdit.Location = new System.Drawing.Point(208, 32);
            this.MainTypeNameEdit.MaxLength = 24;
            this.MainTypeNameEdit.Name = "MainTypeNameEdit";
            this.MainTypeNameEdit.Size = new System.Drawing.Size(128, 20);
            this.MainTypeNameEdit.TabIndex = 2;
            this.MainTypeNameEdit.Text = "MainTypeName";
            this.MainTypeNameEdit.Validated += new System.EventHandler(this.MainTypeNameEdit_Validated);
            // 
            // TypeNameLabel
            // 
            this.TypeNameLabel.Location = new System.Drawing.Point(208, 8);
            this.TypeNameLabel.Name = "TypeNameLabel";
            this.TypeNameLabel.Size = new System.Drawing.Size(72, 16);
            this.TypeNameLabel.TabIndex = 4;
            this.TypeNameLabel.Text = "TypeName";
            // 
            // SerialNumberLabel
            // 
            this.SerialNumberLabel.Location = new System.Drawing.Point(344, 8);
            this.SerialNumberLabel.Name = "SerialNumberLabel";
            this.SerialNumberLabel.Size = new System.Drawing.Size(100, 16);
            this.SerialNumberLabel.TabIndex = 5;
            this.SerialNumberLabel.Text = "Serial Number";
            // 
            // SerialNumberEdit
            // 
            this.SerialNumberEdit.Location = new System.Drawing.Point(344, 32);
            this.SerialNumberEdit.MaxLength = 24;
            this.SerialNumberEdit.Name = "SerialNumberEdit";
            this.SerialNumberEdit.TabIndex = 3;
            this.SerialNumberEdit.Text = "SerialNumber";
            this.SerialNumberEdit.Validated += new System.EventHandler(this.SerialNumberEdit_Validated);
            // 
            // OpticalSerialNumberEdit
            // 
            this.OpticalSerialNumberEdit.Location = new System.Drawing.Point(344, 64);
            this.OpticalSerialNumberEdit.MaxLength = 24;
            this.OpticalSerialNumberEdit.Name = "OpticalSerialNumberEdit";
            this.OpticalSerialNumberEdit.TabIndex = 6;
            this.OpticalSerialNumberEdit.Text = "OpticalSerialNumber";
            this.OpticalSerialNumberEdit.Validated += new System.EventHandler(this.OpticalSerialNumberEdit_Validated);
            // 
            // OpticalTypeNameEdit
            // 
            this.OpticalTypeNameEdit.Location = new System.Drawing.Point(208, 64);
            this.OpticalTypeNameEdit.MaxLength = 24;
            this.OpticalTypeNameEdit.Name = "OpticalTypeNameEdit";
            this.OpticalTypeNameEdit.Size = new System.Drawing.Size(128, 20);
            this.OpticalTypeNameEdit.TabIndex = 5;
            this.OpticalTypeNameEdit.Text = "OpticalTypeName";
            this.OpticalTypeNameEdit.Validating += new System.ComponentModel.CancelEventHandler(this.OpticalTypeNameEdit_Validating);
            // 
            // OpticalNameEdit
            // 
            this.OpticalNameEdit.Location = new System.Drawing.Point(64, 64);
            this.OpticalNameEdit.MaxLength = 32;
            this.OpticalNameEdit.Name = "OpticalNameEdit";
            this.OpticalNameEdit.Size = new System.Drawing.Size(136, 20);
            this.OpticalNameEdit.TabIndex = 4;
            this.OpticalNameEdit.Text = "OpticalName";
            this.OpticalNameEdit.Validating += new System.ComponentModel.CancelEventHandler(this.OpticalNameEdit_Validating);
            // 
            // OpticalLabel
            // 
            this.OpticalLabel.Location = new System.Drawing.Point(16, 64);
            this.OpticalLabel.Name = "OpticalLabel";
            this.OpticalLabel.Size = new System.Drawing.Size(48, 16);
            this.OpticalLabel.TabIndex = 10;
            this.OpticalLabel.Text = "Optical";
            // 
            // SLDLabel
            // 
            this.SLDLabel.Location = new System.Drawing.Point(24, 96);
            this.SLDLabel.Name = "SLDLabel";
            this.SLDLabel.Size = new System.Drawing.Size(32, 16);
            this.SLDLabel.TabIndex = 14;
            this.SLDLabel.Text = "SLD";
            // 
            // SLDSerialNumber
            // 
            this.SLDSerialNumber.Location = new System.Drawing.Point(344, 96);
            this.SLDSerialNumber.MaxLength = 24;
            this.SLDSerialNumber.Name = "SLDSerialNumber";
            this.SLDSerialNumber.TabIndex = 9;
            this.SLDSerialNumber.Text = "SLDSerialNumber";
            this.SLDSerialNumber.Validated += new System.EventHandler(this.SLDSerialNumber_Validated);
            // 
            // SLDTypeNameEdit
            // 
            this.SLDTypeNameEdit.Location = new System.Drawing.Point(208, 96);
            this.SLDTypeNameEdit.MaxLength = 24;
            this.SLDTypeNameEdit.Name = "SLDTypeNameEdit";
            this.SLDTypeNameEdit.Size = new System.Drawing.Size(128, 20);
            this.SLDTypeNameEdit.TabIndex = 8;
            this.SLDTypeNameEdit.Text = "SLDTypeName";
            this.SLDTypeNameEdit.Validated += new System.EventHandler(this.SLDTypeNameEdit_Validated);
            // 
            // SLDNameEdit
            // 
            this.SLDNameEdit.Location = new System.Drawing.Point(64, 96);
            this.SLDNameEdit.MaxLength = 32;
            this.SLDNameEdit.Name = "SLDNameEdit";
            this.SLDNameEdit.Size = new System.Drawing.Size(136, 20);
            this.SLDNameEdit.TabIndex = 7;
            this.SLDNameEdit.Text = "SLDName";
            this.SLDNameEdit.Validated += new System.EventHandler(this.SLDNameEdit_Validated);
            // 
            // HardOptionCntEdit
            // 
            this.HardOptionCntEdit.Location = new System.Drawing.Point(104, 120);
            this.HardOptionCntEdit.MaxLength = 2;
            this.HardOptionCntEdit.Name = "HardOptionCntEdit";
            this.HardOptionCntEdit.Size = new System.Drawing.Size(80, 20);
            this.HardOptionCntEdit.TabIndex = 10;
            this.HardOptionCntEdit.Text = "HardOptionCnt";
            this.HardOptionCntEdit.Validating += new System.ComponentModel.CancelEventHandler(this.HardOptionCntEdit_Validating);
            this.HardOptionCntEdit.TextChanged += new System.EventHandler(this.HardOptionCntEdit_TextChanged);
            this.HardOptionCntEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HardOptionCntEdit_KeyUp);
            // 
            // HardOptionLabel
            // 
            this.HardOptionLabel.Location = new System.Drawing.Point(24, 120);
            this.HardOptionLabel.Name = "HardOptionLabel";
            this.HardOptionLabel.Size = new System.Drawing.Size(72, 16);
            this.HardOptionLabel.TabIndex = 16;
            this.HardOptionLabel.Text = "Hard Option";
            // 
            // HardOptionList
            // 
            this.HardOptionList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.HardOptionNo,
            this.OptionSwitch,
            this.HardOptionTypeNameColum,
            this.HardOptionNameColum});
            this.HardOptionList.FullRowSelect = true;
            this.HardOptionList.GridLines = true;
            this.HardOptionList.Location = new System.Drawing.Point(32, 144);
            this.HardOptionList.MultiSelect = false;
            this.HardOptionList.Name = "HardOptionList";
            this.HardOptionList.Size = new System.Drawing.Size(408, 104);
            this.HardOptionList.TabIndex = 11;
            this.HardOptionList.View = System.Windows.Forms.View.Details;
            this.HardOptionList.Click += new System.EventHandler(this.HardOptionList_Click);
            // 
            // HardOptionNo
            // 
            this.HardOptionNo.Text = "No";
            this.HardOptionNo.Width = 27;
            // 
            // OptionSwitch
            // 
            this.OptionSwitch.Text = "Option Switch";
            this.OptionSwitch.Width = 100;
            // 
            // HardOptionTypeNameColum
            // 
            this.HardOptionTypeNameColum.Text = "Option Type Name";
            this.HardOptionTypeNameColum.Width = 150;
            // 
            // HardOptionNameColum
            // 
            this.HardOptionNameColum.Text = "Option Name";
            this.HardOptionNameColum.Width = 137;
            // 
            // SoftOption
            // 
            this.SoftOption.Location = new System.Drawing.Point(24, 256);
            this.SoftOption.Name = "SoftOption";
            this.SoftOption.Size = new System.Drawing.Size(72, 16);
            this.SoftOption.TabIndex = 19;
            this.SoftOption.Text = "Soft Option";
            // 
            // SoftOptionCntEdit
            // 
            this.SoftOptionCntEdit.Location = new System.Drawing.Point(104, 256);
            this.SoftOptionCntEdit.MaxLength = 2;
            this.SoftOptionCntEdit.Name = "SoftOptionCntEdit";
            this.SoftOptionCntEdit.Size = new System.Drawing.Size(80, 20);
            this.SoftOptionCntEdit.TabIndex = 12;
            this.SoftOptionCntEdit.Text = "SoftOptionCnt";
            this.SoftOptionCntEdit.Validating += new System.ComponentModel.CancelEventHandler(this.SoftOptionCntEdit_Validating);
            this.SoftOptionCntEdit.TextChanged += new System.EventHandler(this.SoftOptionCntEdit_TextChanged);
            this.SoftOptionCntEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SoftOptionCntEdit_KeyUp);
            // 
            // SoftOptionList
            // 
            this.SoftOptionList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.SoftOptionNo,
            this.SoftOptionSwitch,
            this.SoftOptionTypeNameColum,
            this.SoftOptionNameColum});
            this.SoftOptionList.FullRowSelect = true;
            this.SoftOptionList.GridLines = true;
            this.SoftOptionList.Location = new System.Drawing.Point(32, 280);
            this.SoftOptionList.Name = "SoftOptionList";
            this.SoftOptionList.Size = new System.Drawing.Size(408, 104);
            this.SoftOptionList.TabIndex = 13;
            this.SoftOptionList.View = System.Windows.Forms.View.Details;
            this.SoftOptionList.Click += new System.EventHandler(this.SoftOptionList_Click);
            // 
            // SoftOptionNo
            // 
            this.SoftOptionNo.Text = "No";
            this.SoftOptionNo.Width = 27;
            // 
            // SoftOptionSwitch
            // 
            this.SoftOptionSwitch.Text = "Option Switch";
            this.SoftOptionSwitch.Width = 100;
            // 
            // SoftOptionTypeNameColum
            // 
            this.SoftOptionTypeNameColum.Text = "Option Type Name";
            this.SoftOptionTypeNameColum.Width = 150;
            // 
            // SoftOptionNameColum
            // 
            this.SoftOptionNameColum.Text = "Option Name";
            this.SoftOptionNameColum.Width = 137;
            // 
            // SoftLicenseListView
            // 
            this.SoftLicenseListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.LicenseSerialColumn,
            this.LicenseVirsionColumn,
            this.LicenseTypeNameColumn,
            this.LicenseNameColumn});
            this.SoftLicenseListView.FullRowSelect = true;
            this.SoftLicenseListView.GridLines = true;
            this.SoftLicenseListView.Location = new System.Drawing.Point(32, 413);
            this.SoftLicenseListView.Name = "SoftLicenseListView";
            this.SoftLicenseListView.Size = new System.Drawing.Size(408, 104);
            this.SoftLicenseListView.TabIndex = 15;
            this.SoftLicenseListView.View = System.Windows.Forms.View.Details;
            this.SoftLicenseListView.Click += new System.EventHandler(this.SoftLicenseListView_Click);
            // 
            // LicenseSerialColumn
            // 
            this.LicenseSerialColumn.Text = "Serial";
            this.LicenseSerialColumn.Width = 82;
            // 
            // LicenseVirsionColumn
            // 
            this.LicenseVirsionColumn.Text = "Version";
            this.LicenseVirsionColumn.Width = 87;
            // 
            // LicenseTypeNameColumn
            // 
            this.LicenseTypeNameColumn.Text = "Type Name";
            this.LicenseTypeNameColumn.Width = 116;
            // 
            // LicenseNameColumn
            // 
            this.LicenseNameColumn.Text = "Name";
            this.LicenseNameColumn.Width = 137;
            // 
            // SoftLicenseLabel
            // 
            this.SoftLicenseLabel.Location = new System.Drawing.Point(24, 390);
            this.SoftLicenseLabel.Name = "SoftLicenseLabel";
            this.SoftLicenseLabel.Size = new System.Drawing.Size(72, 16);
            this.SoftLicenseLabel.TabIndex = 22;
            this.SoftLicenseLabel.Text = "Soft License";
            // 
            // SoftLicenseCntEdit
            // 
            this.SoftLicenseCntEdit.Location = new System.Drawing.Point(104, 390);
            this.SoftLicenseCntEdit.MaxLength = 2;
            this.SoftLicenseCntEdit.Name = "SoftLicenseCntEdit";
            this.SoftLicenseCntEdit.Size = new System.Drawing.Size(80, 20);
            this.SoftLicenseCntEdit.TabIndex = 14;
            this.SoftLicenseCntEdit.Text = "SoftLicenseCnt";
            this.SoftLicenseCntEdit.Validating += new System.ComponentModel.CancelEventHandler(this.SoftLicenseCntEdit_Validating);
            this.SoftLicenseCntEdit.TextChanged += new System.EventHandler(this.SoftLicenseCntEdit_TextChanged);
            this.SoftLicenseCntEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SoftLicenseCntEdit_KeyUp);
            // 
            // ReadButton
            // 
            this.ReadButton.Location = new System.Drawing.Point(216, 523);
            this.ReadButton.Name = "ReadButton";
            this.ReadButton.TabIndex = 16;
            this.ReadButton.Text = "Read";
            this.ReadButton.Click += new System.EventHandler(this.ReadButton_Click);
            // 
            // WriteButton
            // 
            this.WriteButton.Location = new System.Drawing.Point(296, 522);
            this.WriteButton.Name = "WriteButton";
            this.WriteButton.TabIndex = 17;
            this.WriteButton.Text = "Write";
            this.WriteButton.Click += new System.EventHandler(this.WriteButton_Click);
            // 
            // OKButton
            // 
            this.OKButton.Location = new System.Drawing.Point(376, 522);
            this.OKButton.Name = "OKButton";
            this.OKButton.TabIndex = 18;
            this.OKButton.Text = "OK";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // SystemConfigForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(466, 552);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.WriteButton);
            this.Controls.Add(this.ReadButton);
            this.Controls.Add(this.SoftLicenseListView);
            this.Controls.Add(this.SoftLicenseLabel);
            this.Controls.Add(this.SoftLicenseCntEdit);
            this.Controls.Add(this.SoftOptionList);
            this.Controls.Add(this.SoftOption);
            this.Controls.Add(this.SoftOptionCntEdit);
            this.Controls.Add(this.HardOptionList);
            this.Controls.Add(this.HardOptionLabel);
            this.Controls.Add(this.HardOptionCntEdit);
            this.Controls.Add(this.SLDLabel);
            this.Controls.Add(this.SLDSerialNumber);
            this.Controls.Add(this.SLDTypeNameEdit);
            this.Controls.Add(this.SLDNameEdit);
            this.Controls.Add(this.OpticalLabel);
            this.Controls.Add(this.OpticalSerialNumberEdit);
            this.Controls.Add(this.OpticalTypeNameEdit);
            this.Controls.Add(this.OpticalNameEdit);
            this.Controls.Add(this.SerialNumberEdit);
            this.Controls.Add(this.SerialNumberLabel);
            this.Controls.Add(this.TypeNameLabel);
            this.Controls.Add(this.MainTypeNameEdit);
            this.Controls.Add(this.NameLabel);
            this.Controls.Add(this.MainNameEdit);
            this.Controls.Add(this.MainLabel);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SystemConfigForm";
            this.ShowInTaskbar = false;
            this.Text = "System Config";
            this.Load += new System.EventHandler(this.SystemConfigForm_Load);
            this.ResumeLayout(false);

		}

        /// <summary>
        /// Win32 PostMessage, used by the count boxes' KeyUp handlers to queue a key-down message
        /// to a window handle.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "PostMessage", SetLastError = true)]
        private static extern int PostMessage(IntPtr hWnd, uint msg, int wParam, int lParam);

		#endregion 標準

		#region ダイアログ 初期化＆アップデート
		/// <summary>
		/// ビュー更新
		/// </summary>
		public bool UpdateView()
		{
			// Rewrites every control from m_SystemConfig, so any handler that changes the record
			// calls this afterwards; the return value is always true.
			MainNameEdit.Text = m_SystemConfig.Main.Name;
			MainTypeNameEdit.Text = m_SystemConfig.Main.TypeName;
			SerialNumberEdit.Text = m_SystemConfig.Main.SerialNumber;

			OpticalNameEdit.Text = m_SystemConfig.Optical.Name;
			OpticalSerialNumberEdit.Text = m_SystemConfig.Optical.SerialNumber;
			OpticalTypeNameEdit.Text = m_SystemConfig.Optical.TypeName;

			SLDTypeNameEdit.Text = m_SystemConfig.SLD.TypeName;
			SLDNameEdit.Text = m_SystemConfig.SLD.Name;
			SLDSerialNumber.Text = m_SystemConfig.SLD.SerialNumber;

			// This branch only disables the three SLD boxes; this method never sets them back to
			// enabled.
			if ( m_SystemConfig.ReadSLDUnitEnable() == false )
				{
					SLDTypeNameEdit.Enabled = false;
					SLDNameEdit.Enabled = false;
					SLDSerialNumber.Enabled = false;
				}
				

			// Assigning these texts raises the boxes' TextChanged handlers, which run the numeric
			// input check.
			HardOptionCntEdit.Text = string.Format("{0}", m_SystemConfig.HardOptionCount );
			SoftOptionCntEdit.Text = string.Format("{0}", m_SystemConfig.SoftOptionCount );
			SoftLicenseCntEdit.Text = string.Format("{0}", m_SystemConfig.LicenseCount );

			int				i;
			ListViewItem	NewItem;
			OPTION_DATA[]	OptionData = m_SystemConfig.HardOptin;

			// Option
			HardOptionList.Items.Clear();
			// The loops index the option and license arrays up to the stored counts, so each array
			// must hold at least that many entries; a count of 5 draws rows 0 to 4.
			for(i = 0; i < m_SystemConfig.HardOptionCount; i++)
			{
				NewItem = new ListViewItem();	
				// Clearing the list first and then adding rows means the selection is lost on
				// every refresh.
				SetOptionList(NewItem, i, ref OptionData[i]);
				HardOptionList.Items.Add(NewItem);
				NewItem = null;
			}

			// Soft
			OptionData = m_SystemConfig.SoftOptin;
			SoftOptionList.Items.Clear();
			for(i = 0; i < m_SystemConfig.SoftOptionCount; i++)
			{
				NewItem = new ListViewItem();	
				SetOptionList(NewItem, i, ref OptionData[i]);
				SoftOptionList.Items.Add(NewItem);
				NewItem = null;
			}

			// License
			LICENSE_DATA[] LisenceData = m_SystemConfig.Lisence;
			
			SoftLicenseListView.Items.Clear();
			for(i = 0; i < m_SystemConfig.LicenseCount; i++)
			{
				NewItem = new ListViewItem();	
				SetLisenceList(NewItem, ref LisenceData[i]);
				SoftLicenseListView.Items.Add(NewItem);
				NewItem = null;
			}

			return true;		
		}

		/// <summary>
		/// リストの数値設定
		/// </summary>
		/// <param name="ListItem">リストのアイテム</param>
		/// <param name="nIndex">インデックス</param>
		/// <param name="OptionData">オプションのデータ</param>
		private void SetOptionList( ListViewItem ListItem, int nIndex, 
										ref OPTION_DATA OptionData)
		{
			// Turns the numeric switch value into a label, for example 2 gives "No Disp off" and 7
			// gives "N/A".
			string	SwitchText;
			switch(OptionData.Switch)
			{
				case 0:
					SwitchText = "off";
					break;
				case 1:
					SwitchText = "on";
					break;
				case 2:
					SwitchText = "No Disp off";
					break;
				case 3:
					SwitchText = "No Disp on";
					break;
				default:
					SwitchText = "N/A";
					break;
			}

			// The text and sub-items are added in the same order as the columns No, Option Switch,
			// Option Type Name and Option Name; reordering either one would put values under the
			// wrong headers.
			ListItem.Text = string.Format("{0}", OptionData.No);
			ListItem.SubItems.Add(SwitchText);
			ListItem.SubItems.Add(OptionData.TypeName);
			ListItem.SubItems.Add(OptionData.Option);
		}

		/// 
		/// ライセンスリストの数値設定
		/// 
		private void SetLisenceList( ListViewItem ListItem, ref LICENSE_DATA LisenceData)
		{
			// Fills Serial, Version, Type Name and Name in column order.
			ListItem.Text = LisenceData.Serial;
			ListItem.SubItems.Add(LisenceData.Version);
			ListItem.SubItems.Add(LisenceData.TypeName);
			ListItem.SubItems.Add(LisenceData.License);
		}

		/// <summary>
		/// データの初期化
		/// </summary>
		/// <returns></returns>
		public bool InitializeData()
		{
			//入力UIから入力した値を一旦Maintenanceモジュール内に保存
			//OK: return
			if ( m_SystemConfig.UpdateData( false ) == false )
				{
					// On failure the view is not refreshed, so the boxes keep their designer
					// placeholder texts such as "MainName".
					MessageBox.Show( ErrorStringTable.GetErrString( ErrorStringTable.ERROR_ID.ERROR_Read_data ) );
					return false;
				}

			UpdateView();

			return true;
		}
		#endregion ダイアログ 初期化＆アップデート

		#region コントロールイベント
		/// <summary>
		/// ハードオプション（リストビュー）で入力変更が確定したとき
		/// </summary>
		private void HardOptionCntEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Accepts only text that int.TryParse can read and that is at most 32; "33" or empty
			// text shows the error and sets Cancel, which keeps focus in the box, while "5" sets
			// the count and redraws five rows.
			int nSet;
			if(!int.TryParse(HardOptionCntEdit.Text, out nSet) || nSet > 32)
			{
				System.Windows.Forms.MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Hard_Option__0_to_32));
				e.Cancel = true;
				return;
			}
			m_SystemConfig.HardOptionCount = nSet;
			UpdateView();
		}

        
		/// <summary>
		/// ソフトライセンスカウントで入力変更が確定したとき
		/// </summary>
		private void SoftLicenseCntEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Same pattern as the hard option count, with an upper bound of 20 licenses.
			int nSet;
			if(!int.TryParse(SoftLicenseCntEdit.Text, out nSet) || nSet > 20)
			{
				System.Windows.Forms.MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Soft_License_Range));
				e.Cancel = true;
				return;
			}
			m_SystemConfig.LicenseCount = nSet;
			UpdateView();
		}


		/// <summary>
		/// ソフトオプションで入力変更が確定したとき
		/// </summary>
		private void SoftOptionCntEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Same pattern as the hard option count, with an upper bound of 32.
			int nSet;
			if(!int.TryParse(SoftOptionCntEdit.Text, out nSet) || nSet > 32)
			{
				System.Windows.Forms.MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Soft_Option_Range));
				e.Cancel = true;
				return;
			}
			m_SystemConfig.SoftOptionCount = nSet;
			UpdateView();
		}

		/// <summary>
		/// Closes without writing; only the Write button calls UpdateData(true).
		/// </summary>
		private void OKButton_Click(object sender, System.EventArgs e)
		{
			this.Close() ;
		}


		/// <summary>
		/// Runs on every text change, including the ones UpdateView makes.
		/// </summary>
		private void HardOptionCntEdit_TextChanged(object sender, System.EventArgs e)
		{
			// 数字入力限定
			GenericFunction.InputCheckLong(ref HardOptionCntEdit, false);
		}

		private void SoftOptionCntEdit_TextChanged(object sender, System.EventArgs e)
		{
			// 数字入力限定
			GenericFunction.InputCheckLong(ref SoftOptionCntEdit, false);
		}

		private void SoftLicenseCntEdit_TextChanged(object sender, System.EventArgs e)
		{
			// 数字入力限定
			GenericFunction.InputCheckLong(ref SoftLicenseCntEdit, false);
		}

		//オプションの数を入力したときのイベント
		private void HardOptionCntEdit_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{		
			// Enterの場合
			if(e.KeyValue == (int)Keys.Enter)
				{
					// Enter queues a Tab key-down to this same box, so Enter acts like Tab;
					// leaving the box raises Validating, and that is what commits the count.
					PostMessage(HardOptionCntEdit.Handle, (uint)WM_Messages.WM_KEYDOWN,
										(int)Keys.Tab, 0);
				}
		}

		/// <summary>
		/// オプションリストを入力可能か判定
		/// </summary>
		private bool IsOptionInput(ref System.Windows.Forms.ListView listView)
		{	
			// Returns false when no row is selected, when the index fails the range check, or when
			// the cursor lies over the selected row within the first (No) column's width starting
			// at x 0; otherwise it returns true.
			if(listView.SelectedIndices.Count <= 0)
				return false;

			int i = listView.SelectedIndices[0];

			if(listView.Items.Count < i || i < 0)
				return false;

			System.Drawing.Point Pcur = listView.PointToClient(System.Windows.Forms.Cursor.Position);
			
			System.Drawing.Rectangle rect = listView.GetItemRect(i, 
				System.Windows.Forms.ItemBoundsPortion.Entire);

			System.Drawing.Rectangle NoSelect = new System.Drawing.Rectangle(0,rect.Top, 
												listView.Columns[0].Width, rect.Bottom);

			if(NoSelect.Contains(Pcur))
				return false;
			return true;
		}

		#endregion コントロールイベント

		/// <summary>
		/// Each of these text handlers reads the record (Main, Optical or SLD), changes one field,
		/// assigns the whole record back through the setter and then redraws.
		/// </summary>
		private void MainNameEdit_Validated(object sender, System.EventArgs e)
		{
			SYSTEM_DATA Main = m_SystemConfig.Main;

			Main.Name = MainNameEdit.Text;

			m_SystemConfig.Main = Main;
			UpdateView();
		}

		private void MainTypeNameEdit_Validated(object sender, System.EventArgs e)
		{
			SYSTEM_DATA Main = m_SystemConfig.Main;

			Main.TypeName = MainTypeNameEdit.Text;

			m_SystemConfig.Main = Main;
			UpdateView();
		}

		private void SerialNumberEdit_Validated(object sender, System.EventArgs e)
		{
			SYSTEM_DATA Main = m_SystemConfig.Main;

			Main.SerialNumber = SerialNumberEdit.Text;

			m_SystemConfig.Main = Main;
			UpdateView();
		}

		/// <summary>
		/// Hooked to Validating rather than Validated, but it never sets Cancel, so any text is
		/// accepted and stored.
		/// </summary>
		private void OpticalNameEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			SYSTEM_DATA Optical = m_SystemConfig.Optical;

			Optical.Name = OpticalNameEdit.Text;

			m_SystemConfig.Optical = Optical;
			UpdateView();
		}

		private void OpticalTypeNameEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			SYSTEM_DATA Optical = m_SystemConfig.Optical;

			Optical.TypeName = OpticalTypeNameEdit.Text;

			m_SystemConfig.Optical = Optical;
			UpdateView();
		}

		private void OpticalSerialNumberEdit_Validated(object sender, System.EventArgs e)
		{
			SYSTEM_DATA Optical = m_SystemConfig.Optical;

			Optical.SerialNumber = OpticalSerialNumberEdit.Text;

			m_SystemConfig.Optical = Optical;
			UpdateView();
		}

		/// <summary>
		/// SLD edits are stored even when the SLD boxes were disabled by UpdateView; disabled boxes
		/// simply cannot take focus.
		/// </summary>
		private void SLDNameEdit_Validated(object sender, System.EventArgs e)
		{
			SYSTEM_DATA SLD = m_SystemConfig.SLD;

			SLD.Name = SLDNameEdit.Text;

			m_SystemConfig.SLD = SLD;
			UpdateView();
		}

		private void SLDTypeNameEdit_Validated(object sender, System.EventArgs e)
		{
			SYSTEM_DATA SLD = m_SystemConfig.SLD;

			SLD.TypeName = SLDTypeNameEdit.Text;

			m_SystemConfig.SLD = SLD;
			UpdateView();
		}

		private void SLDSerialNumber_Validated(object sender, System.EventArgs e)
		{
			SYSTEM_DATA SLD = m_SystemConfig.SLD;

			SLD.SerialNumber = SLDSerialNumber.Text;

			m_SystemConfig.SLD = SLD;
			UpdateView();
		}

		/// <summary>
		/// A failed read still redraws the form, which then shows whatever the record holds after
		/// the attempt.
		/// </summary>
		private void ReadButton_Click(object sender, System.EventArgs e)
		{
			//現在のメインユニットのシリアルナンバーで、初期化設定ファイルから設定内容を読み出し、
			// Configに保持
			if ( m_SystemConfig.UpdateData( false ) == false ) 
				{
					MessageBox.Show( ErrorStringTable.GetErrString( ErrorStringTable.ERROR_ID.ERROR_Read_data ) );
				}

			UpdateView();
		}

		/// <summary>
		/// CanWrite is checked before anything is written; if it fails, the view is redrawn and no
		/// write is attempted.
		/// </summary>
		private void WriteButton_Click(object sender, System.EventArgs e)
		{
			if ( m_SystemConfig.CanWrite() == false )
				{
					System.Windows.Forms.MessageBox.Show( ErrorStringTable.GetErrString( ErrorStringTable.ERROR_ID.ERROR_Write_Data_missing ) );
					UpdateView();
					return;
				}

			//入力UIから入力した値を一旦Maintenanceモジュール内に保存し、
			// 設定ファイルに書き込み
			//OK: return
			if ( m_SystemConfig.UpdateData( true ) == false )
				{
					// Either result is reported in a message box, and the view is redrawn
					// afterwards in both cases.
					MessageBox.Show( ErrorStringTable.GetErrString( ErrorStringTable.ERROR_ID.ERROR_write_data ) );
				}
			else
				{
					MessageBox.Show( ErrorStringTable.GetErrString( ErrorStringTable.ERROR_ID.DataWriteSuccess ) );
				}

			UpdateView();
		}

		/// <summary>
		/// The return value of InitializeData is ignored, so the form opens even when the read
		/// fails.
		/// </summary>
		private void SystemConfigForm_Load(object sender, System.EventArgs e)
		{
			InitializeData();
		}

		/// <summary>
		/// Same Enter-to-Tab forwarding as the hard option count box.
		/// </summary>
		private void SoftOptionCntEdit_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{		
			// Enterの場合
			if(e.KeyValue == (int)Keys.Enter)
				{
					PostMessage(SoftOptionCntEdit.Handle, (uint)WM_Messages.WM_KEYDOWN,
										(int)Keys.Tab, 0);
				}
		}

		private void SoftLicenseCntEdit_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{		
			// Enterの場合
			if(e.KeyValue == (int)Keys.Enter)
				{
					PostMessage(SoftLicenseCntEdit.Handle, (uint)WM_Messages.WM_KEYDOWN,
										(int)Keys.Tab, 0);
				}
		}
		/// <summary>
		/// Uses the first selected row as an index into SoftOptin, so rows must stay in the same
		/// order as the array; Cancel in the dialog leaves the entry unchanged.
		/// </summary>
		private void SoftOptionList_Click(object sender, System.EventArgs e)
		{
			// 選択行取得
			if(SoftOptionList.SelectedIndices.Count < 1)
			{
				return;
			}

			int i = SoftOptionList.SelectedIndices[0];

			InputOptionForm dlg = new InputOptionForm();

			dlg.NowSettingData = m_SystemConfig.SoftOptin[i];
			dlg.Text = "Setting Soft Option";

			dlg.ShowDialog(this);
			if(dlg.DialogResult == DialogResult.OK)
			{
				m_SystemConfig.SoftOptin[i] = dlg.NowSettingData;
			}
			UpdateView();
		}

		/// <summary>
		/// Same flow as the soft option list, applied to HardOptin.
		/// </summary>
		private void HardOptionList_Click(object sender, System.EventArgs e)
		{
			// 選択行取得
			if(HardOptionList.SelectedIndices.Count < 1)
			{
				return;
			}

			int i = HardOptionList.SelectedIndices[0];

			InputOptionForm dlg = new InputOptionForm();

			dlg.NowSettingData = m_SystemConfig.HardOptin[i];
			dlg.Text = "Setting Hard Option";

			dlg.ShowDialog(this);
			if(dlg.DialogResult == DialogResult.OK)
			{
				m_SystemConfig.HardOptin[i] = dlg.NowSettingData;
			}
			UpdateView();
		}

		/// <summary>
		/// Same flow, using frmInputLicense and its SettingData on the Lisence array.
		/// </summary>
		private void SoftLicenseListView_Click(object sender, System.EventArgs e)
		{
			// 選択行取得
			if(SoftLicenseListView.SelectedIndices.Count < 1)
			{
				return;
			}

			int i = SoftLicenseListView.SelectedIndices[0];

			frmInputLicense dlg = new frmInputLicense();

			dlg.SettingData = m_SystemConfig.Lisence[i];
			dlg.Text = "Lisence";

			dlg.ShowDialog(this);
			if(dlg.DialogResult == DialogResult.OK)
			{
				m_SystemConfig.Lisence[i] = dlg.SettingData;
			}
			UpdateView();
		}

	}
}
//EOF
