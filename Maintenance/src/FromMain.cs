/*
 * Entry point and hub form of a maintenance tool. Main loads the error strings, shows a password
 * dialog, and runs this form only when the password was accepted. On load the form creates one
 * OnOSADatas instance and passes it by ref to five child dialogs, which its buttons then show
 * modally. The File menu saves or loads the Download, SystemConfig and LCDSetting parameter
 * sections to and from one text file, always in that order.
 */
namespace Maintenance
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.IO;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for FromMain.
	/// </summary>
	public class FromMain : System.Windows.Forms.Form
	{
		private const string defalut_path = "test";

		/// <summary>
		/// Data object shared by the child dialogs; the instance they receive is the one built in
		/// FromMain_Load, which replaces the one made in the constructor.
		/// </summary>
		private OnOSADatas m_OnOSAdatas;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem MenuItemFile;
		private System.Windows.Forms.Button DownloadButton;
		
		private System.Windows.Forms.Button SysConfigButton;

		private System.Windows.Forms.Button VersionButton;
		private System.Windows.Forms.Button RunningTimeButton;
		private System.Windows.Forms.Button LCDSettingButton;
		
		private System.Windows.Forms.Button ExidButton;
		
		/// <summary>
		/// The child dialogs are created once in FromMain_Load and reused on each button click, so
		/// their state lasts as long as this form does.
		/// </summary>
		private FormDownload m_frmDownload;



		private LCDSettingForm m_frmLCDSettintg;
		private RunningTimeForm m_frmRunningTime;
		private SystemConfigForm m_frmSystemConfig;
		private System.Windows.Forms.MenuItem mnuFileSave;
		private System.Windows.Forms.MenuItem mnuFileOpen;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private VersionForm m_frmVwersuon;




		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FromMain()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_OnOSAdatas = new OnOSADatas();
			m_OnOSAdatas.DataInitialize();
		}

		/// <summary>
		/// Clean up any resources being used.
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.DownloadButton = new System.Windows.Forms.Button();
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.MenuItemFile = new System.Windows.Forms.MenuItem();
			this.mnuFileOpen = new System.Windows.Forms.MenuItem();
			this.mnuFileSave = new System.Windows.Forms.MenuItem();
			this.SysConfigButton = new System.Windows.Forms.Button();
			this.VersionButton = new System.Windows.Forms.Button();
			this.RunningTimeButton = new System.Windows.Forms.Button();
			this.LCDSettingButton = new System.Windows.Forms.Button();
			this.ExidButton = new System.Windows.Forms.Button();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.SuspendLayout();
			// 
			// DownloadButton
			// 
			this.DownloadButton.Location = new System.Drawing.Point(40, 8);
			this.DownloadButton.Name = "DownloadButton";
			this.DownloadButton.Size = new System.Drawing.Size(136, 32);
			this.DownloadButton.TabIndex = 0;
			this.DownloadButton.Text = "Download";
			this.DownloadButton.Click += new System.EventHandler(this.DownloadButton_Click);
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.MenuItemFile});
			// 
			// MenuItemFile
			// 
			this.MenuItemFile.Index = 0;
			this.MenuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.mnuFileOpen,
																						 this.mnuFileSave});
			this.MenuItemFile.Text = "&File";
			// 
			// mnuFileOpen
			// 
			this.mnuFileOpen.Index = 0;
			this.mnuFileOpen.Text = "&Open";
			this.mnuFileOpen.Click += new System.EventHandler(this.mnuFileOpen_Click);
			// 
			// mnuFileSave
			// 
			this.mnuFileSave.Index = 1;
			this.mnuFileSave.Text = "&Save";
			this.mnuFileSave.Click += new System.EventHandler(this.mnuFileSave_Click);
			// 
			// SysConfigButton
			// 
			this.SysConfigButton.Location = new System.Drawing.Point(40, 48);
			this.SysConfigButton.Name = "SysConfigButton";
			this.SysConfigButton.Size = new System.Drawing.Size(136, 32);
			this.SysConfigButton.TabIndex = 1;
			this.SysConfigButton.Text = "System Config";
			this.SysConfigButton.Click += new System.EventHandler(this.SysConfigButton_Click);
			// 
			// VersionButton
			// 
			this.VersionButton.Location = new System.Drawing.Point(40, 88);
			this.VersionButton.Name = "VersionButton";
			this.VersionButton.Size = new System.Drawing.Size(136, 32);
			this.VersionButton.TabIndex = 2;
			this.VersionButton.Text = "Version";
			this.VersionButton.Click += new System.EventHandler(this.VersionButton_Click);
			// 
			// RunningTimeButton
			// 
			this.RunningTimeButton.Location = new System.Drawing.Point(40, 128);
			this.RunningTimeButton.Name = "RunningTimeButton";
			this.RunningTimeButton.Size = new System.Drawing.Size(136, 32);
			this.RunningTimeButton.TabIndex = 3;
			this.RunningTimeButton.Text = "RunningTime";
			this.RunningTimeButton.Click += new System.EventHandler(this.RunningTimeButton_Click);
			// 
			// LCDSettingButton
			// 
			this.LCDSettingButton.Location = new System.Drawing.Point(40, 168);
			this.LCDSettingButton.Name = "LCDSettingButton";
			this.LCDSettingButton.Size = new System.Drawing.Size(136, 32);
			this.LCDSettingButton.TabIndex = 4;
			this.LCDSettingButton.Text = "LCD Setting";
			this.LCDSettingButton.Click += new System.EventHandler(this.LCDSettingButton_Click);
			// 
			// ExidButton
			// 
			this.ExidButton.Location = new System.Drawing.Point(40, 240);
			this.ExidButton.Name = "ExidButton";
			this.ExidButton.Size = new System.Drawing.Size(136, 32);
			this.ExidButton.TabIndex = 5;
			this.ExidButton.Text = "Exit";
			this.ExidButton.Click += new System.EventHandler(this.ExidButton_Click);
			// 
			// openFileDialog
			// 
			this.openFileDialog.DefaultExt = "mpm";
			this.openFileDialog.Filter = "backup files (*.mpm)|*.mpm|All files (*.*)|*.*\"";
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.DefaultExt = "mpm";
			this.saveFileDialog.Filter = "backup files (*.mpm)|*.mpm|All files (*.*)|*.*\"";
			// 
			// FromMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(224, 291);
			this.Controls.Add(this.ExidButton);
			this.Controls.Add(this.LCDSettingButton);
			this.Controls.Add(this.RunningTimeButton);
			this.Controls.Add(this.VersionButton);
			this.Controls.Add(this.SysConfigButton);
			this.Controls.Add(this.DownloadButton);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Menu = this.mainMenu;
			this.MinimizeBox = false;
			this.Name = "FromMain";
			this.Text = "Maintenace for MS9740A ver0.06";
			this.Load += new System.EventHandler(this.FromMain_Load);
			this.Closed += new System.EventHandler(this.FromMain_Closed);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			//error msg Init
			ErrorStringTable.InitErrString();
			
			// ErrorStringTable must already be initialised here, because a wrong password makes
			// PasswordForm show a message taken from it.
			PasswordForm passwordForm = new PasswordForm();
			passwordForm.ShowDialog();

			// If the dialog is closed without a correct entry, PasswordOK stays false and the
			// program ends without showing the main form.
			if(passwordForm.PasswordOK)
				Application.Run(new FromMain());
			else
				return;
		}

		private void FromMain_Load(object sender, System.EventArgs e)
		{
			//class instance
			m_OnOSAdatas = new OnOSADatas();
			m_OnOSAdatas.DataInitialize();

			//form instance
			m_frmDownload = new FormDownload(ref m_OnOSAdatas);
			m_frmLCDSettintg = new LCDSettingForm(ref m_OnOSAdatas);
			m_frmRunningTime = new RunningTimeForm(ref m_OnOSAdatas);
			m_frmSystemConfig = new SystemConfigForm(ref m_OnOSAdatas);
			m_frmVwersuon = new VersionForm(ref m_OnOSAdatas);
		}

		private void DownloadButton_Click(object sender, System.EventArgs e)
		{
			// A form shown with ShowDialog is hidden, not disposed, when it closes, which is why
			// the same child instance can be shown again on the next click.
			m_frmDownload.ShowDialog(this);	
		}

		private void SysConfigButton_Click(object sender, System.EventArgs e)
		{
			m_frmSystemConfig.ShowDialog(this);	
		}


		private void VersionButton_Click(object sender, System.EventArgs e)
		{
			m_frmVwersuon.ShowDialog(this);	
		}

		private void RunningTimeButton_Click(object sender, System.EventArgs e)
		{
			m_frmRunningTime.ShowDialog(this);	
		}

		private void LCDSettingButton_Click(object sender, System.EventArgs e)
		{
			m_frmLCDSettintg.ShowDialog(this);	
		}

		/// <summary>
		/// Reads the three parameter sections from one shared reader in the same order
		/// ParameterSave writes them, so each section starts reading where the previous one
		/// stopped. A failing section does not stop the later ones from being read; the result is
		/// false if any section reports failure or an exception is thrown, and true otherwise.
		/// </summary>
		private bool ParameterOpen( string strParamPath )
		{
			//file open
			StreamReader file = null;
			try
			{
				// The second argument turns off encoding detection from byte order marks.
				file = new StreamReader( strParamPath, false );
			}
			catch( Exception )
			{
				return false;
			}
			bool retval = true;

			if( file == null )
			{
				return false;
			}
			
			//read dsp parameter
			try
			{
				if( !m_frmDownload.Download.DataReadFromFile( file ) )
				{
					retval = false;
				}
				if( !m_frmSystemConfig.SystemConfig.DataReadFromFile( file ) )
				{
					retval = false;
				}
				if( !m_frmLCDSettintg.LCDSetting.DataReadFromFile( file ) )
				{
					retval = false;
				}
			}
			catch( Exception )
			{
				retval = false;
			}
			file.Close();

			return retval;
		}
		/// <summary>
		/// Writes the same three sections, in the order ParameterOpen expects, to a file that is
		/// overwritten because append is false. It returns false at the first section that reports
		/// failure, and true only after all three sections are written and the file is closed.
		/// </summary>
		private bool ParameterSave( string strParamPath )
		{
			//file open
			StreamWriter file;
			try
			{
				file = new StreamWriter( strParamPath, false );
			}
			catch( Exception )
			{
				return false;
			}
			if( file == null )
			{
				return false;
			}
			if( !m_frmDownload.Download.DataWriteToFile( file ) )
			{
				return false;
			}
			if( !m_frmSystemConfig.SystemConfig.DataWriteToFile( file ) )
			{
				return false;
			}
			if( !m_frmLCDSettintg.LCDSetting.DataWriteToFile( file ) )
			{
				return false;
			}
			
			file.Close();

			return true;
		}

		private void mnuFileSave_Click(object sender, System.EventArgs e)
		{
			//file dialog
			if( saveFileDialog.ShowDialog( this ) != DialogResult.OK )
			{
				return;
			}

			if( !ParameterSave( saveFileDialog.FileName ) )
			{
				MessageBox.Show( ErrorStringTable.GetErrString( ErrorStringTable.ERROR_ID.ERROR_File_save ) );
			}
		}

		private void mnuFileOpen_Click(object sender, System.EventArgs e)
		{
			//file dialog
			if( openFileDialog.ShowDialog( this ) != DialogResult.OK )
			{
				return;
			}

			// Every failure reported by ParameterOpen is shown as the same parameter-file read
			// error.
			if( !ParameterOpen( openFileDialog.FileName ) )
			{
				MessageBox.Show( ErrorStringTable.GetErrString( ErrorStringTable.ERROR_ID.ERROR_Parameter_File_read ) );
			}
		}

		/// <summary>
		/// Closing the form passed to Application.Run ends the message loop and with it the
		/// program.
		/// </summary>
		private void ExidButton_Click(object sender, System.EventArgs e)
		{
			//exit
			Close();
		}

		private void FromMain_Closed(object sender, System.EventArgs e)
		{
		}
	}
}
