namespace Maintenance
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// Edits one hard or soft option entry (No, Switch, TypeName, Option); OK returns it through
	/// NowSettingData.
	/// </summary>
	public class InputOptionForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label NoLabel;
		private System.Windows.Forms.Label SwitchLabel;
		private System.Windows.Forms.Label TypeNameLabel;
		private System.Windows.Forms.Label OptionLabel;
		private System.Windows.Forms.TextBox NoEdit;
		private System.Windows.Forms.ComboBox SwitchCombo;
		private System.Windows.Forms.TextBox TypeNameEdit;
		private System.Windows.Forms.TextBox OptionEdit;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.Button CancelSettingButton;
		private OPTION_DATA m_SettingData;

		public InputOptionForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The Switch list is in value order (0 off, 1 on, 2 No Disp off, 3 No Disp on), as
		/// SystemConfigForm shows it.
		/// </summary>
		public OPTION_DATA NowSettingData
		{
			get
			{
				OPTION_DATA data = m_SettingData;
				int.TryParse(NoEdit.Text, out data.No);
				if(SwitchCombo.SelectedIndex >= 0)
					data.Switch = SwitchCombo.SelectedIndex;
				data.TypeName = TypeNameEdit.Text;
				data.Option = OptionEdit.Text;
				return data;
			}
			set
			{
				m_SettingData = value;
				NoEdit.Text = string.Format("{0}", value.No);
				SwitchCombo.SelectedIndex = (value.Switch >= 0 && value.Switch < SwitchCombo.Items.Count) ? value.Switch : -1;
				TypeNameEdit.Text = value.TypeName;
				OptionEdit.Text = value.Option;
			}
		}

		private void InitializeComponent()
		{
			this.NoLabel = new System.Windows.Forms.Label();
			this.SwitchLabel = new System.Windows.Forms.Label();
			this.TypeNameLabel = new System.Windows.Forms.Label();
			this.OptionLabel = new System.Windows.Forms.Label();
			this.NoEdit = new System.Windows.Forms.TextBox();
			this.SwitchCombo = new System.Windows.Forms.ComboBox();
			this.TypeNameEdit = new System.Windows.Forms.TextBox();
			this.OptionEdit = new System.Windows.Forms.TextBox();
			this.OKButton = new System.Windows.Forms.Button();
			this.CancelSettingButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.NoLabel.Location = new System.Drawing.Point(16, 16);
			this.NoLabel.Size = new System.Drawing.Size(72, 20);
			this.NoLabel.Text = "No";
			this.SwitchLabel.Location = new System.Drawing.Point(16, 44);
			this.SwitchLabel.Size = new System.Drawing.Size(72, 20);
			this.SwitchLabel.Text = "Switch";
			this.TypeNameLabel.Location = new System.Drawing.Point(16, 72);
			this.TypeNameLabel.Size = new System.Drawing.Size(72, 20);
			this.TypeNameLabel.Text = "Type Name";
			this.OptionLabel.Location = new System.Drawing.Point(16, 100);
			this.OptionLabel.Size = new System.Drawing.Size(72, 20);
			this.OptionLabel.Text = "Option";
			this.NoEdit.Location = new System.Drawing.Point(96, 16);
			this.NoEdit.Name = "NoEdit";
			this.NoEdit.Size = new System.Drawing.Size(64, 20);
			this.NoEdit.TabIndex = 0;
			this.NoEdit.TextChanged += new System.EventHandler(this.NoEdit_TextChanged);
			this.SwitchCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.SwitchCombo.Items.AddRange(new object[] { "off", "on", "No Disp off", "No Disp on" });
			this.SwitchCombo.Location = new System.Drawing.Point(96, 44);
			this.SwitchCombo.Name = "SwitchCombo";
			this.SwitchCombo.Size = new System.Drawing.Size(120, 20);
			this.SwitchCombo.TabIndex = 1;
			this.TypeNameEdit.Location = new System.Drawing.Point(96, 72);
			this.TypeNameEdit.Name = "TypeNameEdit";
			this.TypeNameEdit.Size = new System.Drawing.Size(176, 20);
			this.TypeNameEdit.TabIndex = 2;
			this.OptionEdit.Location = new System.Drawing.Point(96, 100);
			this.OptionEdit.Name = "OptionEdit";
			this.OptionEdit.Size = new System.Drawing.Size(176, 20);
			this.OptionEdit.TabIndex = 3;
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
				this.NoLabel, this.SwitchLabel, this.TypeNameLabel, this.OptionLabel, this.NoEdit,
				this.SwitchCombo, this.TypeNameEdit, this.OptionEdit, this.OKButton, this.CancelSettingButton});
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InputOptionForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}

		private void NoEdit_TextChanged(object sender, System.EventArgs e)
		{
			// 数字入力限定
			GenericFunction.InputCheckLong(ref NoEdit, false);
		}
	}
}
