/*
 * Modal login dialog that Main shows before the main form. The OK button, which Enter also
 * triggers because it is the accept button, compares the typed text with a built-in constant. A
 * match sets the flag exposed through PasswordOK and closes the dialog, while a mismatch shows an
 * error message and keeps the dialog open.
 */
namespace Maintenance
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for PasswordForm.
	/// </summary>
	public class PasswordForm : System.Windows.Forms.Form
	{

		//member
		bool m_PasswordOK;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.TextBox PasswordInputEdit;

		//default
		const string defPassword = "MS9740";



		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PasswordForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//add member initialize here
			m_PasswordOK = false;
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
			this.PasswordInputEdit = new System.Windows.Forms.TextBox();
			this.OKButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// PasswordInputEdit
			// 
			this.PasswordInputEdit.Location = new System.Drawing.Point(16, 16);
			this.PasswordInputEdit.Name = "PasswordInputEdit";
			this.PasswordInputEdit.PasswordChar = '*';
			this.PasswordInputEdit.Size = new System.Drawing.Size(128, 18);
			this.PasswordInputEdit.TabIndex = 0;
			this.PasswordInputEdit.Text = "";
			// 
			// OKButton
			// 
			this.OKButton.Location = new System.Drawing.Point(40, 48);
			this.OKButton.Name = "OKButton";
			this.OKButton.TabIndex = 1;
			this.OKButton.Text = "OK";
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// PasswordForm
			// 
			this.AcceptButton = this.OKButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 11);
			this.ClientSize = new System.Drawing.Size(160, 78);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.PasswordInputEdit);
			this.Font = new System.Drawing.Font("ＭＳ ゴシック", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PasswordForm";
			this.Text = "Password";
			this.ResumeLayout(false);

		}
		#endregion

		public bool PasswordOK
		{
			get{return m_PasswordOK;}
		}

		private void OKButton_Click(object sender, System.EventArgs e)
		{
			// The comparison is exact and case-sensitive; closing the dialog in any other way
			// leaves m_PasswordOK false.
			if(PasswordInputEdit.Text == defPassword)
			{
				m_PasswordOK = true;
				this.Close();
			}
			else
				MessageBox.Show(ErrorStringTable.GetErrString(ErrorStringTable.ERROR_ID.ERROR_PassWord));
		}
	}
}
