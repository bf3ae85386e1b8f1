namespace Maintenance
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// Edits one licence entry (Serial, Version, TypeName, License); OK returns it through
	/// SettingData.
	/// </summary>
	public class frmInputLicense : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label SerialLabel;
		private System.Windows.Forms.Label VersionLabel;
		private System.Windows.Forms.Label TypeNameLabel;
		private System.Windows.Forms.Label LicenseLabel;
		private System.Windows.Forms.TextBox SerialEdit;
		private System.Windows.Forms.TextBox VersionEdit;
		private System.Windows.Forms.TextBox TypeNameEdit;
		private System.Windows.Forms.TextBox LicenseEdit;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.Button CancelSettingButton;

		public frmInputLicense()
		{
			InitializeComponent();
		}

		public LICENSE_DATA SettingData
		{
			get
			{
				LICENSE_DATA data;
				data.Serial = SerialEdit.Text;
				data.Version = VersionEdit.Text;
				data.TypeName = TypeNameEdit.Text;
				data.License = LicenseEdit.Text;
				return data;
			}
			set
			{
				SerialEdit.Text = value.Serial;
				VersionEdit.Text = value.Version;
				TypeNameEdit.Text = value.TypeName;
				LicenseEdit.Text = value.License;
			}
		}

		private void InitializeComponent()
		{
			this.SerialLabel = new System.Windows.Forms.Label();
			this.VersionLabel = new System.Windows.Forms.Label();
			this.TypeNameLabel = new System.Windows.Forms.Label();
			this.LicenseLabel = new System.Windows.Forms.Label();
			this.SerialEdit = new System.Windows.Forms.TextBox();
			this.VersionEdit = new System.Windows.Forms.TextBox();
			this.TypeNameEdit = new System.Windows.Forms.TextBox();
			this.LicenseEdit = new System.Windows.Forms.TextBox();
			this.OKButton = new System.Windows.Forms.Button();
			this.CancelSettingButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.SerialLabel.Location = new System.Drawing.Point(16, 16);
			this.SerialLabel.Size = new System.Drawing.Size(72, 20);
			this.SerialLabel.Text = "Serial";
			this.VersionLabel.Location = new System.Drawing.Point(16, 44);
			this.VersionLabel.Size = new System.Drawing.Size(72, 20);
			this.VersionLabel.Text = "Version";
			this.TypeNameLabel.Location = new System.Drawing.Point(16, 72);
			this.TypeNameLabel.Size = new System.Drawing.Size(72, 20);
			this.TypeNameLabel.Text = "Type Name";
			this.LicenseLabel.Location = new System.Drawing.Point(16, 100);
			this.LicenseLabel.Size = new System.Drawing.Size(72, 20);
			this.LicenseLabel.Text = "License";
			this.SerialEdit.Location = new System.Drawing.Point(96, 16);
			this.SerialEdit.Name = "SerialEdit";
			this.SerialEdit.Size = new System.Drawing.Size(176, 20);
			this.SerialEdit.TabIndex = 0;
			this.VersionEdit.Location = new System.Drawing.Point(96, 44);
			this.VersionEdit.Name = "VersionEdit";
			this.VersionEdit.Size = new System.Drawing.Size(176, 20);
			this.VersionEdit.TabIndex = 1;
			this.TypeNameEdit.Location = new System.Drawing.Point(96, 72);
			this.TypeNameEdit.Name = "TypeNameEdit";
			this.TypeNameEdit.Size = new System.Drawing.Size(176, 20);
			this.TypeNameEdit.TabIndex = 2;
			this.LicenseEdit.Location = new System.Drawing.Point(96, 100);
			this.LicenseEdit.Name = "LicenseEdit";
			this.LicenseEdit.Size = new System.Drawing.Size(176, 20);
			this.LicenseEdit.TabIndex = 3;
			this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKButton.Location = new System.Drawing.Point(112, 136);
			this.OKButton.Name = "OKButton";
			this.OKButton.TabIndex = 4;
			this.OKButton.Text = "OK";
			this.CancelSettingButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelSettingButton.Location = new System.Drawing.Point(197, 136);
			this.CancelSettingButton.Name = "CancelSettingButton";
			this.CancelSettingButton.TabIndex = 5;
			this.CancelSettingButton.Text = "Cancel";
			this.AcceptButton = this.OKButton;
			this.CancelButton = this.CancelSettingButton;
			this.ClientSize = new System.Drawing.Size(288, 172);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.SerialLabel, this.VersionLabel, this.TypeNameLabel, this.LicenseLabel, this.SerialEdit,
				this.VersionEdit, this.TypeNameEdit, this.LicenseEdit, this.OKButton, this.CancelSettingButton});
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmInputLicense";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
