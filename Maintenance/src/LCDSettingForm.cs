/*
 * Lets a user view and change LCD backlight brightness through Up and Down buttons or a text box,
 * and save the current value as the default. An LCDSetting object built from the passed OSADatas
 * carries the value to and from the device, and the form keeps its own copy in m_LOCDStatus. Load
 * reads the device value into that copy, and each change path sets the copy, sets
 * LCDSetting.Status, calls UpdateFPGALCDData(true) and shows an error message if that call returns
 * false. UpdateView is the only place that copies the value back into the text box.
 */
namespace Maintenance
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for LCDSettingForm.
	/// </summary>
	public class LCDSettingForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button LCDUpButton;
		private System.Windows.Forms.Button LCDDownButton;
		private System.Windows.Forms.Label LCDBacklightCtrlLabel;
		private System.Windows.Forms.Label StatusLabel;
		private System.Windows.Forms.TextBox LCDBrightnessVal;
		private System.Windows.Forms.Button SaveDefaultButton;
		private System.Windows.Forms.Button LCDSettingCloseButton;
		/// <summary>
		/// The form's working brightness value, which UpdateView, Save Default and every device
		/// write read from.
		/// </summary>
		private int m_LOCDStatus;
		private LCDSetting m_LCDSetting;
		/// <summary>
		/// Exposes the same LCDSetting instance the form writes to, so callers see the last Status
		/// and DefaultStatus set here.
		/// </summary>
		public LCDSetting LCDSetting
		{
			get{return m_LCDSetting;}
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The brightness field starts at 0 and is filled from the device only in Load, so the text
		/// box shows 0 until then.
		/// </summary>
		public LCDSettingForm(ref OnOSADatas OSADatas)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_LCDSetting = new LCDSetting(ref OSADatas);
			m_LOCDStatus = 0;
		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.LCDUpButton = new System.Windows.Forms.Button();
			this.LCDDownButton = new System.Windows.Forms.Button();
			this.LCDBacklightCtrlLabel = new System.Windows.Forms.Label();
			this.StatusLabel = new System.Windows.Forms.Label();
			this.LCDBrightnessVal = new System.Windows.Forms.TextBox();
			this.SaveDefaultButton = new System.Windows.Forms.Button();
			this.LCDSettingCloseButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// LCDUpButton
			// 
			this.LCDUpButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LCDUpButton.Location = new System.Drawing.Point(32, 48);
			this.LCDUpButton.Name = "LCDUpButton";
			this.LCDUpButton.Size = new System.Drawing.Size(56, 24);
			this.LCDUpButton.TabIndex = 0;
			this.LCDUpButton.Text = "Up";
			this.LCDUpButton.Click += new System.EventHandler(this.LCDUpButton_Click);
			// 
			// LCDDownButton
			// 
			this.LCDDownButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LCDDownButton.Location = new System.Drawing.Point(104, 48);
			this.LCDDownButton.Name = "LCDDownButton";
			this.LCDDownButton.Size = new System.Drawing.Size(56, 24);
			this.LCDDownButton.TabIndex = 1;
			this.LCDDownButton.Text = "Down";
			this.LCDDownButton.Click += new System.EventHandler(this.LCDDownButton_Click);
			// 
			// LCDBacklightCtrlLabel
			// 
			this.LCDBacklightCtrlLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LCDBacklightCtrlLabel.Location = new System.Drawing.Point(32, 16);
			this.LCDBacklightCtrlLabel.Name = "LCDBacklightCtrlLabel";
			this.LCDBacklightCtrlLabel.Size = new System.Drawing.Size(120, 23);
			this.LCDBacklightCtrlLabel.TabIndex = 2;
			this.LCDBacklightCtrlLabel.Text = "LCD Backlight Control";
			// 
			// StatusLabel
			// 
			this.StatusLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.StatusLabel.Location = new System.Drawing.Point(248, 24);
			this.StatusLabel.Name = "StatusLabel";
			this.StatusLabel.Size = new System.Drawing.Size(100, 16);
			this.StatusLabel.TabIndex = 3;
			this.StatusLabel.Text = "Status";
			// 
			// LCDBrightnessVal
			// 
			this.LCDBrightnessVal.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LCDBrightnessVal.Location = new System.Drawing.Point(248, 48);
			this.LCDBrightnessVal.MaxLength = 3;
			this.LCDBrightnessVal.Name = "LCDBrightnessVal";
			this.LCDBrightnessVal.Size = new System.Drawing.Size(40, 20);
			this.LCDBrightnessVal.TabIndex = 2;
			this.LCDBrightnessVal.Text = "0";
			this.LCDBrightnessVal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.LCDBrightnessVal_KeyPress);
			this.LCDBrightnessVal.Validating += new System.ComponentModel.CancelEventHandler(this.LCDBrightnessVal_Validating);
			this.LCDBrightnessVal.Validated += new System.EventHandler(this.LCDBrightnessVal_Validated);
			this.LCDBrightnessVal.TextChanged += new System.EventHandler(this.LCDBrightnessVal_TextChanged_1);
			// 
			// SaveDefaultButton
			// 
			this.SaveDefaultButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.SaveDefaultButton.Location = new System.Drawing.Point(304, 45);
			this.SaveDefaultButton.Name = "SaveDefaultButton";
			this.SaveDefaultButton.Size = new System.Drawing.Size(80, 24);
			this.SaveDefaultButton.TabIndex = 3;
			this.SaveDefaultButton.Text = "Save Default";
			this.SaveDefaultButton.Click += new System.EventHandler(this.SaveDefaultButton_Click);
			// 
			// LCDSettingCloseButton
			// 
			this.LCDSettingCloseButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LCDSettingCloseButton.Location = new System.Drawing.Point(320, 104);
			this.LCDSettingCloseButton.Name = "LCDSettingCloseButton";
			this.LCDSettingCloseButton.TabIndex = 4;
			this.LCDSettingCloseButton.Text = "Close";
			this.LCDSettingCloseButton.Click += new System.EventHandler(this.LCDSettingCloseButton_Click);
			// 
			// LCDSettingForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(408, 134);
			this.Controls.Add(this.LCDSettingCloseButton);
			this.Controls.Add(this.SaveDefaultButton);
			this.Controls.Add(this.LCDBrightnessVal);
			this.Controls.Add(this.StatusLabel);
			this.Controls.Add(this.LCDBacklightCtrlLabel);
			this.Controls.Add(this.LCDDownButton);
			this.Controls.Add(this.LCDUpButton);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LCDSettingForm";
			this.ShowInTaskbar = false;
			this.Text = "LCD Setting";
			this.Load += new System.EventHandler(this.LCDSettingForm_Load);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Turns the integer back into text, so a typed "050" shows as "50" once it has been
		/// applied.
		/// </summary>
		private void UpdateView()
		{
			LCDBrightnessVal.Text = String.Format("{0}",m_LOCDStatus);

		}
		/// <summary>
		/// Each click steps by one and writes to the device at once. The upper bound 100 matches
		/// the range Validating accepts.
		/// </summary>
		private void LCDUpButton_Click(object sender, System.EventArgs e)
		{
			if(m_LOCDStatus >= 100)return; //100 is max

			m_LOCDStatus++;
			// The text box is updated before the device write, so after a failed write both the
			// box and m_LOCDStatus keep the new value.
			UpdateView();
			m_LCDSetting.Status = m_LOCDStatus;

			// Example: at 99 a click writes 100; the next click returns at the bound check and
			// writes nothing.
			if(!m_LCDSetting.UpdateFPGALCDData(true))
				MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_LCD_Data_save));
		}

		private void LCDDownButton_Click(object sender, System.EventArgs e)
		{
			// The lower bound is 1, not 0, to match the 1 to 100 range Validating accepts.
			if(m_LOCDStatus <= 1)return; //1 is min

			m_LOCDStatus--;
			UpdateView();
			m_LCDSetting.Status = m_LOCDStatus;

			if(!m_LCDSetting.UpdateFPGALCDData(true))
				MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_LCD_Data_save));
		}


		private void LCDSettingForm_Load(object sender, System.EventArgs e)
		{
			LCDBrightnessVal.Enabled = true;
			SaveDefaultButton.Enabled = true;

			//change to local data
			if(!m_LCDSetting.UpdateFPGALCDData(false))
			{
				MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Read_LCD_Data));
				// Only the text box and Save Default are disabled after a failed read; Up and Down
				// stay enabled.
				LCDBrightnessVal.Enabled = false;
				SaveDefaultButton.Enabled = false;
			}
			// This copies Status even after a failed read.
			m_LOCDStatus = m_LCDSetting.Status;
			UpdateView();
			
					
		}

		private void LCDSettingCloseButton_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void LCDBrightnessVal_TextChanged(object sender, System.EventArgs e)
		{
			GenericFunction.InputCheckLong(ref LCDBrightnessVal,false);
		}

		private void LCDBrightnessVal_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// MaxLength 3 limits the text to three characters, so "0" or "150" reach this check
			// and are rejected.
			int Temp = Int32.Parse(LCDBrightnessVal.Text);
			if(Temp > 100 || Temp < 1)
			{
				MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_LCD_Setting_1_to_100));
				// Cancelling keeps focus in the box, so Validated writes to the device only for
				// values from 1 to 100.
				e.Cancel = true;
			}
		}

		private void SaveDefaultButton_Click(object sender, System.EventArgs e)
		{
			// This stores the current brightness as the default. It does not read the text box.
			m_LCDSetting.DefaultStatus = m_LOCDStatus;
			m_LCDSetting.SaveDefalutLCDData();
		}

		private void LCDBrightnessVal_Validated(object sender, System.EventArgs e)
		{
			// Runs only when Validating did not cancel, so Temp is already known to be in 1 to
			// 100.
			int Temp = Int32.Parse(LCDBrightnessVal.Text);
			m_LOCDStatus = Temp;
			m_LCDSetting.Status = m_LOCDStatus;
			
			if(!m_LCDSetting.UpdateFPGALCDData(true))
				MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_LCD_Data_save));

			UpdateView();
		}

		/// <summary>
		/// Enter writes the typed value to the device without waiting for focus to leave the box.
		/// </summary>
		private void LCDBrightnessVal_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if( e.KeyChar == (char) Keys.Enter )
			{
				int Temp = Int32.Parse(LCDBrightnessVal.Text);
				// Unlike Validating, this returns without cancelling anything, so the rejected
				// text stays in the box until focus leaves and Validating checks it again.
				if(Temp > 100 || Temp < 1)
				{
					MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_LCD_Setting_1_to_100));
					return;
				}
				// Enter does not move focus, so leaving the box later runs Validated and writes
				// the same value a second time.
				m_LOCDStatus = Temp;
				m_LCDSetting.Status = m_LOCDStatus;
			
				if(!m_LCDSetting.UpdateFPGALCDData(true))
					MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_LCD_Data_save));

				UpdateView();
			}
		}

		private void LCDBrightnessVal_TextChanged_1(object sender, System.EventArgs e)
		{
			// Runs on every text change, including the ones UpdateView makes, and passes the box
			// by reference.
			GenericFunction.InputCheckLong(ref LCDBrightnessVal,false);
		}

		

	}
}
