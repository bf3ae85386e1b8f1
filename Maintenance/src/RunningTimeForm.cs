/*
 * Shows four running-time counters of the device in read-only text boxes and lets the user reset
 * each one. The constructor builds a RunningTime from the shared OnOSADatas and reads its values
 * through InitializeData, which runs again when the form loads. UpdateView copies the counter
 * strings into the text boxes. Each reset handler clears one counter in RunningTime, asks it to
 * save with a numeric argument, reports a write failure in a message box and then refreshes the
 * view.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Maintenance
{
	public class RunningTimeForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label RunningTimeLabel;
		private System.Windows.Forms.Label MainLabel;
		private System.Windows.Forms.Button MainRunningTimeReset;
		private System.Windows.Forms.Button OpticalRunningTimeResetButton;
		private System.Windows.Forms.Label OpticalLabel;
		private System.Windows.Forms.Label SLDEmittimgTimeLabel;
		private System.Windows.Forms.Label SLDLabel;
		private System.Windows.Forms.Label EmittingTimeLabel;
		private System.Windows.Forms.Button RunTimeCloseButton;
		private System.Windows.Forms.Button SLDEmittimgTimeResetButton;
		private System.Windows.Forms.TextBox MainRunningTimeEdit;
		private System.Windows.Forms.TextBox OpticalRunningTimeEdit;
		private System.Windows.Forms.TextBox SLDEmittimgTimeEdit;
		private System.Windows.Forms.TextBox SLDRunningTimeEdit;
		private System.Windows.Forms.Button SLDRunningTimeResetButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Holds the counters shown on the form; it is created once in the constructor and used by
		/// every handler.
		/// </summary>
		private RunningTime m_RunningTime;
	public RunningTimeForm(ref OnOSADatas OSADatas)
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();
		// Must be created before InitializeData, which reads from it.
		m_RunningTime = new RunningTime(ref OSADatas);
		InitializeData();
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
			this.RunningTimeLabel = new System.Windows.Forms.Label();
			this.MainRunningTimeEdit = new System.Windows.Forms.TextBox();
			this.MainLabel = new System.Windows.Forms.Label();
			this.MainRunningTimeReset = new System.Windows.Forms.Button();
			this.OpticalRunningTimeResetButton = new System.Windows.Forms.Button();
			this.OpticalLabel = new System.Windows.Forms.Label();
			this.OpticalRunningTimeEdit = new System.Windows.Forms.TextBox();
			this.SLDLabel = new System.Windows.Forms.Label();
			this.SLDRunningTimeResetButton = new System.Windows.Forms.Button();
			this.SLDRunningTimeEdit = new System.Windows.Forms.TextBox();
			this.EmittingTimeLabel = new System.Windows.Forms.Label();
			this.SLDEmittimgTimeResetButton = new System.Windows.Forms.Button();
			this.SLDEmittimgTimeEdit = new System.Windows.Forms.TextBox();
			this.RunTimeCloseButton = new System.Windows.Forms.Button();
			this.SLDEmittimgTimeLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// RunningTimeLabel
			// 
			this.RunningTimeLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.RunningTimeLabel.Location = new System.Drawing.Point(16, 32);
			this.RunningTimeLabel.Name = "RunningTimeLabel";
			this.RunningTimeLabel.Size = new System.Drawing.Size(152, 16);
			this.RunningTimeLabel.TabIndex = 0;
			this.RunningTimeLabel.Text = "Running Time  (hh:mm)";
			// 
			// MainRunningTimeEdit
			// 
			this.MainRunningTimeEdit.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.MainRunningTimeEdit.Location = new System.Drawing.Point(80, 64);
			this.MainRunningTimeEdit.Name = "MainRunningTimeEdit";
			this.MainRunningTimeEdit.ReadOnly = true;
			this.MainRunningTimeEdit.Size = new System.Drawing.Size(240, 20);
			this.MainRunningTimeEdit.TabIndex = 1;
			this.MainRunningTimeEdit.Text = "Main";
			// 
			// MainLabel
			// 
			this.MainLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.MainLabel.Location = new System.Drawing.Point(40, 67);
			this.MainLabel.Name = "MainLabel";
			this.MainLabel.Size = new System.Drawing.Size(32, 23);
			this.MainLabel.TabIndex = 2;
			this.MainLabel.Text = "Main";
			// 
			// MainRunningTimeReset
			// 
			this.MainRunningTimeReset.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.MainRunningTimeReset.Location = new System.Drawing.Point(328, 62);
			this.MainRunningTimeReset.Name = "MainRunningTimeReset";
			this.MainRunningTimeReset.Size = new System.Drawing.Size(48, 24);
			this.MainRunningTimeReset.TabIndex = 3;
			this.MainRunningTimeReset.Text = "Reset";
			this.MainRunningTimeReset.Click += new System.EventHandler(this.MainRunningTimeReset_Click);
			// 
			// OpticalRunningTimeResetButton
			// 
			this.OpticalRunningTimeResetButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.OpticalRunningTimeResetButton.Location = new System.Drawing.Point(328, 104);
			this.OpticalRunningTimeResetButton.Name = "OpticalRunningTimeResetButton";
			this.OpticalRunningTimeResetButton.Size = new System.Drawing.Size(48, 24);
			this.OpticalRunningTimeResetButton.TabIndex = 6;
			this.OpticalRunningTimeResetButton.Text = "Reset";
			this.OpticalRunningTimeResetButton.Click += new System.EventHandler(this.OpticalRunningTimeResetButton_Click);
			// 
			// OpticalLabel
			// 
			this.OpticalLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.OpticalLabel.Location = new System.Drawing.Point(24, 108);
			this.OpticalLabel.Name = "OpticalLabel";
			this.OpticalLabel.Size = new System.Drawing.Size(48, 12);
			this.OpticalLabel.TabIndex = 5;
			this.OpticalLabel.Text = "Optical";
			// 
			// OpticalRunningTimeEdit
			// 
			this.OpticalRunningTimeEdit.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.OpticalRunningTimeEdit.Location = new System.Drawing.Point(80, 104);
			this.OpticalRunningTimeEdit.Name = "OpticalRunningTimeEdit";
			this.OpticalRunningTimeEdit.ReadOnly = true;
			this.OpticalRunningTimeEdit.Size = new System.Drawing.Size(240, 20);
			this.OpticalRunningTimeEdit.TabIndex = 4;
			this.OpticalRunningTimeEdit.Text = "Optical";
			// 
			// SLDLabel
			// 
			this.SLDLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.SLDLabel.Location = new System.Drawing.Point(32, 144);
			this.SLDLabel.Name = "SLDLabel";
			this.SLDLabel.Size = new System.Drawing.Size(32, 16);
			this.SLDLabel.TabIndex = 7;
			this.SLDLabel.Text = "SLD";
			// 
			// SLDRunningTimeResetButton
			// 
			this.SLDRunningTimeResetButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.SLDRunningTimeResetButton.Location = new System.Drawing.Point(328, 144);
			this.SLDRunningTimeResetButton.Name = "SLDRunningTimeResetButton";
			this.SLDRunningTimeResetButton.Size = new System.Drawing.Size(48, 24);
			this.SLDRunningTimeResetButton.TabIndex = 9;
			this.SLDRunningTimeResetButton.Text = "Reset";
			this.SLDRunningTimeResetButton.Click += new System.EventHandler(this.SLDRunningTimeResetButton_Click);
			// 
			// SLDRunningTimeEdit
			// 
			this.SLDRunningTimeEdit.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.SLDRunningTimeEdit.Location = new System.Drawing.Point(80, 144);
			this.SLDRunningTimeEdit.Name = "SLDRunningTimeEdit";
			this.SLDRunningTimeEdit.ReadOnly = true;
			this.SLDRunningTimeEdit.Size = new System.Drawing.Size(240, 20);
			this.SLDRunningTimeEdit.TabIndex = 8;
			this.SLDRunningTimeEdit.Text = "SLD";
			// 
			// EmittingTimeLabel
			// 
			this.EmittingTimeLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.EmittingTimeLabel.Location = new System.Drawing.Point(24, 176);
			this.EmittingTimeLabel.Name = "EmittingTimeLabel";
			this.EmittingTimeLabel.Size = new System.Drawing.Size(144, 16);
			this.EmittingTimeLabel.TabIndex = 10;
			this.EmittingTimeLabel.Text = "Emitting Time  (hh:mm:ss)";
			// 
			// SLDEmittimgTimeResetButton
			// 
			this.SLDEmittimgTimeResetButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.SLDEmittimgTimeResetButton.Location = new System.Drawing.Point(328, 208);
			this.SLDEmittimgTimeResetButton.Name = "SLDEmittimgTimeResetButton";
			this.SLDEmittimgTimeResetButton.Size = new System.Drawing.Size(48, 24);
			this.SLDEmittimgTimeResetButton.TabIndex = 12;
			this.SLDEmittimgTimeResetButton.Text = "Reset";
			this.SLDEmittimgTimeResetButton.Click += new System.EventHandler(this.SLDEmittimgTimeResetButton_Click);
			// 
			// SLDEmittimgTimeEdit
			// 
			this.SLDEmittimgTimeEdit.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.SLDEmittimgTimeEdit.Location = new System.Drawing.Point(80, 208);
			this.SLDEmittimgTimeEdit.Name = "SLDEmittimgTimeEdit";
			this.SLDEmittimgTimeEdit.ReadOnly = true;
			this.SLDEmittimgTimeEdit.Size = new System.Drawing.Size(240, 20);
			this.SLDEmittimgTimeEdit.TabIndex = 11;
			this.SLDEmittimgTimeEdit.Text = "SLD";
			// 
			// RunTimeCloseButton
			// 
			this.RunTimeCloseButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.RunTimeCloseButton.Location = new System.Drawing.Point(320, 256);
			this.RunTimeCloseButton.Name = "RunTimeCloseButton";
			this.RunTimeCloseButton.TabIndex = 25;
			this.RunTimeCloseButton.Text = "Close";
			this.RunTimeCloseButton.Click += new System.EventHandler(this.RunTimeCloseButton_Click);
			// 
			// SLDEmittimgTimeLabel
			// 
			this.SLDEmittimgTimeLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.SLDEmittimgTimeLabel.Location = new System.Drawing.Point(33, 213);
			this.SLDEmittimgTimeLabel.Name = "SLDEmittimgTimeLabel";
			this.SLDEmittimgTimeLabel.Size = new System.Drawing.Size(32, 16);
			this.SLDEmittimgTimeLabel.TabIndex = 26;
			this.SLDEmittimgTimeLabel.Text = "SLD";
			// 
			// RunningTimeForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(408, 286);
			this.Controls.Add(this.SLDEmittimgTimeLabel);
			this.Controls.Add(this.RunTimeCloseButton);
			this.Controls.Add(this.SLDEmittimgTimeResetButton);
			this.Controls.Add(this.SLDEmittimgTimeEdit);
			this.Controls.Add(this.SLDRunningTimeEdit);
			this.Controls.Add(this.OpticalRunningTimeEdit);
			this.Controls.Add(this.MainRunningTimeEdit);
			this.Controls.Add(this.EmittingTimeLabel);
			this.Controls.Add(this.SLDRunningTimeResetButton);
			this.Controls.Add(this.SLDLabel);
			this.Controls.Add(this.OpticalRunningTimeResetButton);
			this.Controls.Add(this.OpticalLabel);
			this.Controls.Add(this.MainRunningTimeReset);
			this.Controls.Add(this.MainLabel);
			this.Controls.Add(this.RunningTimeLabel);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RunningTimeForm";
			this.ShowInTaskbar = false;
			this.Text = "Running Time";
			this.Load += new System.EventHandler(this.RunningTimeForm_Load);
			this.ResumeLayout(false);

	}
	#endregion
	/// <summary>
	/// Copies the four counter strings into their text boxes without reading the device itself, and
	/// always returns true.
	/// </summary>
	public bool UpdateView()
	{
		MainRunningTimeEdit.Text = m_RunningTime.Main;
		OpticalRunningTimeEdit.Text = m_RunningTime.Optical;
		SLDEmittimgTimeEdit.Text = m_RunningTime.SLDEmittingTime;
		SLDRunningTimeEdit.Text = m_RunningTime.SLD;
		return true;
	}

	public bool InitializeData()
	{
		MainRunningTimeReset.Enabled = true;
		OpticalRunningTimeResetButton.Enabled = true;
		SLDEmittimgTimeResetButton.Enabled = true ;
		SLDRunningTimeResetButton.Enabled = true;

		// The buttons are enabled first so that a successful read after an earlier failure turns
		// them back on. On failure all four stay disabled so nothing can be reset, but the view is
		// still refreshed and the method still returns true.
		if(m_RunningTime.UpdateData(false) == false)
		{
			MainRunningTimeReset.Enabled = false;
			OpticalRunningTimeResetButton.Enabled = false;
			SLDEmittimgTimeResetButton.Enabled = false ;
			SLDRunningTimeResetButton.Enabled = false;
			MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Read_Running_Time_failed ));
		}
		UpdateView();
		return true;  
	}

	private void MainRunningTimeReset_Click(object sender, System.EventArgs e)
	{
		m_RunningTime.ResetMain();
		// Passes 1 for the main counter; the Optical reset passes 2 and the SLD running-time reset
		// passes 3.
		if(m_RunningTime.SaveRunningTime(1) == false)
		{
			MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Write_Running_Time_failed));
		}
		// Runs whether or not the save succeeded, so the box shows the value held in RunningTime
		// after the reset.
		UpdateView();
	}

	private void OpticalRunningTimeResetButton_Click(object sender, System.EventArgs e)
	{
		m_RunningTime.ResetOptical();
		if(m_RunningTime.SaveRunningTime(2) == false)
		{
			MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Write_Running_Time_failed));
		}
		UpdateView();	
	}

	private void SLDRunningTimeResetButton_Click(object sender, System.EventArgs e)
	{
		m_RunningTime.ResetSLD();
		if(m_RunningTime.SaveRunningTime(3) == false)
		{
			MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Write_Running_Time_failed));
		}
		UpdateView();		
	}

	private void SLDEmittimgTimeResetButton_Click(object sender, System.EventArgs e)
	{
		m_RunningTime.ResetSLDEmittingTime();
		// Uses the same save argument 3 as the SLD running-time reset.
		if(m_RunningTime.SaveRunningTime(3) == false)
		{
			MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_Write_Running_Time_failed));
		}
		UpdateView();		
	}

	private void RunTimeCloseButton_Click(object sender, System.EventArgs e)
	{
		Close();		
	}

  	private void RunningTimeForm_Load(object sender, System.EventArgs e)
  	{
		// Repeats the read done in the constructor, re-enabling the buttons and refreshing the
		// boxes each time the form loads.
		InitializeData();		
  	}

	}
}
