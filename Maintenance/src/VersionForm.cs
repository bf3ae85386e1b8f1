/*
 * Shows a fixed dialog of version strings and dates for the package, control CPU application,
 * option CPU firmware, FPGA, emergency FPGA, CPLD and calibration data. The constructor builds a
 * Version object from the OnOSADatas it receives. On Load, InitializeData asks that object to
 * refresh its data, shows an error message if the refresh fails, and then UpdateView copies its
 * fields into the labels. The designer placeholder texts show only until Load runs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Maintenance
{
	/// <summary>
	/// VersionForm の概要の説明です。
	/// </summary>
	public class VersionForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button VersionCloseButton;
		private System.Windows.Forms.GroupBox PackageVerGroupBox;
		private System.Windows.Forms.Label PackageVerValLabel;
		private System.Windows.Forms.GroupBox CtrlCPUAppVerGroupBox;
		private System.Windows.Forms.Label OsaVerLabel;
		private System.Windows.Forms.Label OsaVerValLabel;
		private System.Windows.Forms.Label AppMgrLabel;
		private System.Windows.Forms.Label AppMgrVerValLabel;
		private System.Windows.Forms.GroupBox CalibrationVerGroupBox;
		private System.Windows.Forms.Label CalibrationVerLabelDatelabel;
		private System.Windows.Forms.Label CalibrationDataVarValLabel;
		private System.Windows.Forms.GroupBox FPGAVarGroupBox;
		private System.Windows.Forms.GroupBox FPGAEmargencyGroupBox;
		private System.Windows.Forms.GroupBox CPLDGroupBox;
		private System.Windows.Forms.Label CPLDVerValLabel;



		private System.Windows.Forms.Label FPGAEmargencyDatelabel;
		private System.Windows.Forms.Label FPGAEmargencyVarValLabel;

		private System.Windows.Forms.GroupBox OptCPUFirmGroupBox;
		private System.Windows.Forms.Label FPGAVerDateLabel;
		private System.Windows.Forms.Label FPGAVerValLabel;
		private System.Windows.Forms.Label OptCPUFirmDateLabel;
		private System.Windows.Forms.Label OptCPUFirmValLabel;

		/// <summary>
		/// Created once in the constructor and read by UpdateView, so it is set before Load can
		/// fire.
		/// </summary>
		private Version m_Version;
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// OSADatas is passed by ref but only handed on to the Version constructor; the form keeps
		/// no reference of its own.
		/// </summary>
		public VersionForm(ref OnOSADatas OSADatas)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			m_Version = new Version(OSADatas);
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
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

		#region Windows フォーム デザイナ で生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.VersionCloseButton = new System.Windows.Forms.Button();
			this.PackageVerGroupBox = new System.Windows.Forms.GroupBox();
			this.PackageVerValLabel = new System.Windows.Forms.Label();
			this.CtrlCPUAppVerGroupBox = new System.Windows.Forms.GroupBox();
			this.OsaVerLabel = new System.Windows.Forms.Label();
			this.OsaVerValLabel = new System.Windows.Forms.Label();
			this.AppMgrLabel = new System.Windows.Forms.Label();
			this.AppMgrVerValLabel = new System.Windows.Forms.Label();
			this.OptCPUFirmGroupBox = new System.Windows.Forms.GroupBox();
			this.OptCPUFirmValLabel = new System.Windows.Forms.Label();
			this.OptCPUFirmDateLabel = new System.Windows.Forms.Label();
			this.FPGAVarGroupBox = new System.Windows.Forms.GroupBox();
			this.FPGAVerDateLabel = new System.Windows.Forms.Label();
			this.FPGAVerValLabel = new System.Windows.Forms.Label();
			this.FPGAEmargencyGroupBox = new System.Windows.Forms.GroupBox();
			this.FPGAEmargencyDatelabel = new System.Windows.Forms.Label();
			this.FPGAEmargencyVarValLabel = new System.Windows.Forms.Label();
			this.CPLDGroupBox = new System.Windows.Forms.GroupBox();
			this.CPLDVerValLabel = new System.Windows.Forms.Label();
			this.CalibrationVerGroupBox = new System.Windows.Forms.GroupBox();
			this.CalibrationVerLabelDatelabel = new System.Windows.Forms.Label();
			this.CalibrationDataVarValLabel = new System.Windows.Forms.Label();
			this.PackageVerGroupBox.SuspendLayout();
			this.CtrlCPUAppVerGroupBox.SuspendLayout();
			this.OptCPUFirmGroupBox.SuspendLayout();
			this.FPGAVarGroupBox.SuspendLayout();
			this.FPGAEmargencyGroupBox.SuspendLayout();
			this.CPLDGroupBox.SuspendLayout();
			this.CalibrationVerGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// VersionCloseButton
			// 
			this.VersionCloseButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.VersionCloseButton.Location = new System.Drawing.Point(253, 372);
			this.VersionCloseButton.Name = "VersionCloseButton";
			this.VersionCloseButton.TabIndex = 24;
			this.VersionCloseButton.Text = "Close";
			this.VersionCloseButton.Click += new System.EventHandler(this.VersionCloseButton_Click);
			// 
			// PackageVerGroupBox
			// 
			this.PackageVerGroupBox.Controls.Add(this.PackageVerValLabel);
			this.PackageVerGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PackageVerGroupBox.Location = new System.Drawing.Point(24, 16);
			this.PackageVerGroupBox.Name = "PackageVerGroupBox";
			this.PackageVerGroupBox.Size = new System.Drawing.Size(312, 40);
			this.PackageVerGroupBox.TabIndex = 28;
			this.PackageVerGroupBox.TabStop = false;
			this.PackageVerGroupBox.Text = "PackageVersion";
			// 
			// PackageVerValLabel
			// 
			this.PackageVerValLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PackageVerValLabel.Location = new System.Drawing.Point(28, 16);
			this.PackageVerValLabel.Name = "PackageVerValLabel";
			this.PackageVerValLabel.Size = new System.Drawing.Size(268, 16);
			this.PackageVerValLabel.TabIndex = 28;
			this.PackageVerValLabel.Text = "v1.00";
			// 
			// CtrlCPUAppVerGroupBox
			// 
			this.CtrlCPUAppVerGroupBox.Controls.Add(this.OsaVerLabel);
			this.CtrlCPUAppVerGroupBox.Controls.Add(this.OsaVerValLabel);
			this.CtrlCPUAppVerGroupBox.Controls.Add(this.AppMgrLabel);
			this.CtrlCPUAppVerGroupBox.Controls.Add(this.AppMgrVerValLabel);
			this.CtrlCPUAppVerGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.CtrlCPUAppVerGroupBox.Location = new System.Drawing.Point(24, 56);
			this.CtrlCPUAppVerGroupBox.Name = "CtrlCPUAppVerGroupBox";
			this.CtrlCPUAppVerGroupBox.Size = new System.Drawing.Size(312, 72);
			this.CtrlCPUAppVerGroupBox.TabIndex = 29;
			this.CtrlCPUAppVerGroupBox.TabStop = false;
			this.CtrlCPUAppVerGroupBox.Text = "CtrlCPU Application";
			// 
			// OsaVerLabel
			// 
			this.OsaVerLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.OsaVerLabel.Location = new System.Drawing.Point(20, 44);
			this.OsaVerLabel.Name = "OsaVerLabel";
			this.OsaVerLabel.Size = new System.Drawing.Size(48, 16);
			this.OsaVerLabel.TabIndex = 15;
			this.OsaVerLabel.Text = "Osa";
			// 
			// OsaVerValLabel
			// 
			this.OsaVerValLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.OsaVerValLabel.Location = new System.Drawing.Point(76, 44);
			this.OsaVerValLabel.Name = "OsaVerValLabel";
			this.OsaVerValLabel.Size = new System.Drawing.Size(220, 16);
			this.OsaVerValLabel.TabIndex = 13;
			this.OsaVerValLabel.Text = "v1.00";
			// 
			// AppMgrLabel
			// 
			this.AppMgrLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.AppMgrLabel.Location = new System.Drawing.Point(20, 20);
			this.AppMgrLabel.Name = "AppMgrLabel";
			this.AppMgrLabel.Size = new System.Drawing.Size(48, 16);
			this.AppMgrLabel.TabIndex = 12;
			this.AppMgrLabel.Text = "AppMgr";
			// 
			// AppMgrVerValLabel
			// 
			this.AppMgrVerValLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.AppMgrVerValLabel.Location = new System.Drawing.Point(76, 20);
			this.AppMgrVerValLabel.Name = "AppMgrVerValLabel";
			this.AppMgrVerValLabel.Size = new System.Drawing.Size(228, 16);
			this.AppMgrVerValLabel.TabIndex = 10;
			this.AppMgrVerValLabel.Text = "v1.00";
			// 
			// OptCPUFirmGroupBox
			// 
			this.OptCPUFirmGroupBox.Controls.Add(this.OptCPUFirmValLabel);
			this.OptCPUFirmGroupBox.Controls.Add(this.OptCPUFirmDateLabel);
			this.OptCPUFirmGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.OptCPUFirmGroupBox.Location = new System.Drawing.Point(24, 128);
			this.OptCPUFirmGroupBox.Name = "OptCPUFirmGroupBox";
			this.OptCPUFirmGroupBox.Size = new System.Drawing.Size(312, 48);
			this.OptCPUFirmGroupBox.TabIndex = 30;
			this.OptCPUFirmGroupBox.TabStop = false;
			this.OptCPUFirmGroupBox.Text = "OptCPUFirm";
			// 
			// OptCPUFirmValLabel
			// 
			this.OptCPUFirmValLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.OptCPUFirmValLabel.Location = new System.Drawing.Point(16, 24);
			this.OptCPUFirmValLabel.Name = "OptCPUFirmValLabel";
			this.OptCPUFirmValLabel.Size = new System.Drawing.Size(96, 16);
			this.OptCPUFirmValLabel.TabIndex = 14;
			this.OptCPUFirmValLabel.Text = "v1.00";
			// 
			// OptCPUFirmDateLabel
			// 
			this.OptCPUFirmDateLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.OptCPUFirmDateLabel.Location = new System.Drawing.Point(112, 24);
			this.OptCPUFirmDateLabel.Name = "OptCPUFirmDateLabel";
			this.OptCPUFirmDateLabel.Size = new System.Drawing.Size(184, 16);
			this.OptCPUFirmDateLabel.TabIndex = 13;
			this.OptCPUFirmDateLabel.Text = " 2009/02/17 13:18";
			// 
			// FPGAVarGroupBox
			// 
			this.FPGAVarGroupBox.Controls.Add(this.FPGAVerDateLabel);
			this.FPGAVarGroupBox.Controls.Add(this.FPGAVerValLabel);
			this.FPGAVarGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FPGAVarGroupBox.Location = new System.Drawing.Point(24, 184);
			this.FPGAVarGroupBox.Name = "FPGAVarGroupBox";
			this.FPGAVarGroupBox.Size = new System.Drawing.Size(312, 40);
			this.FPGAVarGroupBox.TabIndex = 31;
			this.FPGAVarGroupBox.TabStop = false;
			this.FPGAVarGroupBox.Text = "FPGA";
			// 
			// FPGAVerDateLabel
			// 
			this.FPGAVerDateLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FPGAVerDateLabel.Location = new System.Drawing.Point(112, 16);
			this.FPGAVerDateLabel.Name = "FPGAVerDateLabel";
			this.FPGAVerDateLabel.Size = new System.Drawing.Size(184, 16);
			this.FPGAVerDateLabel.TabIndex = 17;
			this.FPGAVerDateLabel.Text = " 2009/02/17 13:18";
			// 
			// FPGAVerValLabel
			// 
			this.FPGAVerValLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FPGAVerValLabel.Location = new System.Drawing.Point(16, 16);
			this.FPGAVerValLabel.Name = "FPGAVerValLabel";
			this.FPGAVerValLabel.Size = new System.Drawing.Size(96, 16);
			this.FPGAVerValLabel.TabIndex = 16;
			this.FPGAVerValLabel.Text = "v1.00";
			// 
			// FPGAEmargencyGroupBox
			// 
			this.FPGAEmargencyGroupBox.Controls.Add(this.FPGAEmargencyDatelabel);
			this.FPGAEmargencyGroupBox.Controls.Add(this.FPGAEmargencyVarValLabel);
			this.FPGAEmargencyGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FPGAEmargencyGroupBox.Location = new System.Drawing.Point(24, 224);
			this.FPGAEmargencyGroupBox.Name = "FPGAEmargencyGroupBox";
			this.FPGAEmargencyGroupBox.Size = new System.Drawing.Size(312, 40);
			this.FPGAEmargencyGroupBox.TabIndex = 32;
			this.FPGAEmargencyGroupBox.TabStop = false;
			this.FPGAEmargencyGroupBox.Text = "FPGA Emargency";
			// 
			// FPGAEmargencyDatelabel
			// 
			this.FPGAEmargencyDatelabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FPGAEmargencyDatelabel.Location = new System.Drawing.Point(112, 16);
			this.FPGAEmargencyDatelabel.Name = "FPGAEmargencyDatelabel";
			this.FPGAEmargencyDatelabel.Size = new System.Drawing.Size(184, 16);
			this.FPGAEmargencyDatelabel.TabIndex = 20;
			this.FPGAEmargencyDatelabel.Text = " 2009/02/17 13:18";
			// 
			// FPGAEmargencyVarValLabel
			// 
			this.FPGAEmargencyVarValLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FPGAEmargencyVarValLabel.Location = new System.Drawing.Point(16, 16);
			this.FPGAEmargencyVarValLabel.Name = "FPGAEmargencyVarValLabel";
			this.FPGAEmargencyVarValLabel.Size = new System.Drawing.Size(80, 16);
			this.FPGAEmargencyVarValLabel.TabIndex = 19;
			this.FPGAEmargencyVarValLabel.Text = "v1.00";
			// 
			// CPLDGroupBox
			// 
			this.CPLDGroupBox.Controls.Add(this.CPLDVerValLabel);
			this.CPLDGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.CPLDGroupBox.Location = new System.Drawing.Point(24, 264);
			this.CPLDGroupBox.Name = "CPLDGroupBox";
			this.CPLDGroupBox.Size = new System.Drawing.Size(96, 40);
			this.CPLDGroupBox.TabIndex = 33;
			this.CPLDGroupBox.TabStop = false;
			this.CPLDGroupBox.Text = "CPLD";
			// 
			// CPLDVerValLabel
			// 
			this.CPLDVerValLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.CPLDVerValLabel.Location = new System.Drawing.Point(16, 16);
			this.CPLDVerValLabel.Name = "CPLDVerValLabel";
			this.CPLDVerValLabel.Size = new System.Drawing.Size(64, 16);
			this.CPLDVerValLabel.TabIndex = 22;
			this.CPLDVerValLabel.Text = "v1.00";
			// 
			// CalibrationVerGroupBox
			// 
			this.CalibrationVerGroupBox.Controls.Add(this.CalibrationVerLabelDatelabel);
			this.CalibrationVerGroupBox.Controls.Add(this.CalibrationDataVarValLabel);
			this.CalibrationVerGroupBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.CalibrationVerGroupBox.Location = new System.Drawing.Point(24, 312);
			this.CalibrationVerGroupBox.Name = "CalibrationVerGroupBox";
			this.CalibrationVerGroupBox.Size = new System.Drawing.Size(304, 56);
			this.CalibrationVerGroupBox.TabIndex = 34;
			this.CalibrationVerGroupBox.TabStop = false;
			this.CalibrationVerGroupBox.Text = "Calibration Data";
			// 
			// CalibrationVerLabelDatelabel
			// 
			this.CalibrationVerLabelDatelabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.CalibrationVerLabelDatelabel.Location = new System.Drawing.Point(104, 24);
			this.CalibrationVerLabelDatelabel.Name = "CalibrationVerLabelDatelabel";
			this.CalibrationVerLabelDatelabel.Size = new System.Drawing.Size(184, 16);
			this.CalibrationVerLabelDatelabel.TabIndex = 25;
			this.CalibrationVerLabelDatelabel.Text = " 2009/02/17 13:18";
			// 
			// CalibrationDataVarValLabel
			// 
			this.CalibrationDataVarValLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.CalibrationDataVarValLabel.Location = new System.Drawing.Point(8, 24);
			this.CalibrationDataVarValLabel.Name = "CalibrationDataVarValLabel";
			this.CalibrationDataVarValLabel.Size = new System.Drawing.Size(96, 16);
			this.CalibrationDataVarValLabel.TabIndex = 24;
			this.CalibrationDataVarValLabel.Text = "v1.00";
			// 
			// VersionForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(354, 400);
			this.Controls.Add(this.CalibrationVerGroupBox);
			this.Controls.Add(this.CPLDGroupBox);
			this.Controls.Add(this.FPGAEmargencyGroupBox);
			this.Controls.Add(this.FPGAVarGroupBox);
			this.Controls.Add(this.OptCPUFirmGroupBox);
			this.Controls.Add(this.CtrlCPUAppVerGroupBox);
			this.Controls.Add(this.VersionCloseButton);
			this.Controls.Add(this.PackageVerGroupBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "VersionForm";
			this.ShowInTaskbar = false;
			this.Text = "Version";
			this.Load += new System.EventHandler(this.VersionForm_Load);
			this.PackageVerGroupBox.ResumeLayout(false);
			this.CtrlCPUAppVerGroupBox.ResumeLayout(false);
			this.OptCPUFirmGroupBox.ResumeLayout(false);
			this.FPGAVarGroupBox.ResumeLayout(false);
			this.FPGAEmargencyGroupBox.ResumeLayout(false);
			this.CPLDGroupBox.ResumeLayout(false);
			this.CalibrationVerGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Copies each version and date string into its label as is, with no formatting or null
		/// check, and returns true in every case.
		/// </summary>
		public bool UpdateView()
		{
			//----------------Package情報の更新----------------
			PackageVerValLabel.Text=m_Version.Package.Version;

			//----------------App Manger情報の更新----------------
			AppMgrVerValLabel.Text=m_Version.AppManager.Version;

			//----------------Osa情報の更新----------------
			OsaVerValLabel.Text=m_Version.OSA.Version;

			//----------------Optカード用CPU Firmの更新----------------
			OptCPUFirmDateLabel.Text=m_Version.OptionCPUFirm.Date;
			OptCPUFirmValLabel.Text=m_Version.OptionCPUFirm.Version;

			//----------------FPGAの更新----------------
			FPGAVerDateLabel.Text=m_Version.FPGA.Date;
			FPGAVerValLabel.Text=m_Version.FPGA.Version;

			//----------------FPGA Emagencyの更新----------------
			FPGAEmargencyDatelabel.Text=m_Version.FPGAEmargency.Date;
			FPGAEmargencyVarValLabel.Text=m_Version.FPGAEmargency.Version;

			//----------------CPLDの更新----------------
			CPLDVerValLabel.Text=m_Version.CPLD.Version;

			//----------------Calibration Dataの更新----------------
			CalibrationDataVarValLabel.Text=m_Version.Calibration.Version;
			CalibrationVerLabelDatelabel.Text=m_Version.Calibration.Date;
			return true;
		}
		public bool InitializeData()
		{
			// A failed read only shows a message; execution goes on, so UpdateView still shows
			// whatever the Version object holds after the failure.
			if(!m_Version.UpdateData())
			{
				MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Version_read));
			}
			UpdateView();
			return true;
		}
		/// <summary>
		/// Runs when the form first loads, so the data is read before the dialog appears.
		/// </summary>
		private void VersionForm_Load(object sender, System.EventArgs e)
		{
			InitializeData();
		}

		/// <summary>
		/// Closes the dialog; the Version object is not refreshed again.
		/// </summary>
		private void VersionCloseButton_Click(object sender, System.EventArgs e)
		{
			Close();
		}

	}
}
