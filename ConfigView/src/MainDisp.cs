/*
 * Main configuration window. It hides the minimize button, sets its title and, while being built,
 * sends a data-setup message with ID 23 to the document. Its window procedure drops the close
 * command unless a PcSim.txt file sits in the executable's folder. When Windows asks to end the
 * session, it notifies the manager before passing the message on. Three small buttons each push
 * one lock state (free, auto measurement or calibration) through a new InterlockEvent. Left mouse
 * presses on the form are turned off by an empty override.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DCntlLibraryCs;

using AppMainPlatform;

using ConfigXmlClass;
using AppConfig;

namespace ConfigView	
{
	/// <summary>
	/// Summary description for MainDisp.
	/// </summary>
	public class MainDisp : SaMainBaseDialog
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.ComponentModel.IContainer components = null;
		private Button m_btnDebugLockCalibAdjust;
		private Button m_btnDebugLockAutoMeas;
		private Button m_btnDebugLockFree;

		/// <summary>
		/// The param array is accepted but not passed on; the base dialog receives null in its
		/// place.
		/// </summary>
		public MainDisp(EventCollection events, Platform platform, ParamBaseView[] param)
			:base(events, platform, null)
		{
			InitializeComponent();

			this.MinButton.Hide();
			this.TitleString = "Configuration";

			// Get Logfile Path
			DocMsg dmsg = new DocMsg();
			dmsg.Type = DocMsgType.DATA_SETUP;
			dmsg.SaDocMsgKind = DocMsgKind.DATA;
			dmsg.ID = 23;

			SaPlatform.SendToDocument(dmsg);
		}

		public void SetAfterDelegate()
		{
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainDisp));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_btnDebugLockFree = new System.Windows.Forms.Button();
            this.m_btnDebugLockAutoMeas = new System.Windows.Forms.Button();
            this.m_btnDebugLockCalibAdjust = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_lblIcon
            // 
            this.m_lblIcon.Name = "m_lblIcon";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(8, 32);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(682, 498);
            this.pictureBox1.TabIndex = 19;
            this.pictureBox1.TabStop = false;
            // 
            // m_btnDebugLockFree
            // 
            this.m_btnDebugLockFree.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnDebugLockFree.ForeColor = System.Drawing.Color.Black;
            this.m_btnDebugLockFree.Location = new System.Drawing.Point(544, 506);
            this.m_btnDebugLockFree.Name = "m_btnDebugLockFree";
            this.m_btnDebugLockFree.Size = new System.Drawing.Size(48, 20);
            this.m_btnDebugLockFree.TabIndex = 20;
            this.m_btnDebugLockFree.Text = "Free";
            this.m_btnDebugLockFree.Click += new System.EventHandler(this.m_btnDebugLockFree_Click);
            // 
            // m_btnDebugLockAutoMeas
            // 
            this.m_btnDebugLockAutoMeas.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnDebugLockAutoMeas.ForeColor = System.Drawing.Color.Black;
            this.m_btnDebugLockAutoMeas.Location = new System.Drawing.Point(593, 506);
            this.m_btnDebugLockAutoMeas.Name = "m_btnDebugLockAutoMeas";
            this.m_btnDebugLockAutoMeas.Size = new System.Drawing.Size(48, 20);
            this.m_btnDebugLockAutoMeas.TabIndex = 21;
            this.m_btnDebugLockAutoMeas.Text = "Meas";
            this.m_btnDebugLockAutoMeas.Click += new System.EventHandler(this.m_btnDebugLockAutoMeas_Click);
            // 
            // m_btnDebugLockCalibAdjust
            // 
            this.m_btnDebugLockCalibAdjust.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnDebugLockCalibAdjust.ForeColor = System.Drawing.Color.Black;
            this.m_btnDebugLockCalibAdjust.Location = new System.Drawing.Point(642, 506);
            this.m_btnDebugLockCalibAdjust.Name = "m_btnDebugLockCalibAdjust";
            this.m_btnDebugLockCalibAdjust.Size = new System.Drawing.Size(48, 20);
            this.m_btnDebugLockCalibAdjust.TabIndex = 22;
            this.m_btnDebugLockCalibAdjust.Text = "Calib";
            this.m_btnDebugLockCalibAdjust.Click += new System.EventHandler(this.m_btnDebugLockCalibAdjust_Click);
            // 
            // MainDisp
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(696, 533);
            this.Controls.Add(this.m_btnDebugLockCalibAdjust);
            this.Controls.Add(this.m_btnDebugLockAutoMeas);
            this.Controls.Add(this.m_btnDebugLockFree);
            this.Controls.Add(this.pictureBox1);
            this.MaximumSize = new System.Drawing.Size(696, 533);
            this.Name = "MainDisp";
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.m_btnDebugLockFree, 0);
            this.Controls.SetChildIndex(this.m_lblIcon, 0);
            this.Controls.SetChildIndex(this.m_btnDebugLockAutoMeas, 0);
            this.Controls.SetChildIndex(this.m_btnDebugLockCalibAdjust, 0);
            this.ResumeLayout(false);

		}
		#endregion

		protected override void WndProc(ref Message m)
		{
			const long SC_CLOSE = 0xF060;
			const long WM_SYSCOMMAND = 0x0112;
			const int WM_QUERYENDSESSION = 0x0011;
			const int WM_ENDSESSION = 0x0016;


			// The close box and Alt+F4 both arrive as WM_SYSCOMMAND with SC_CLOSE. Returning
			// before base.WndProc drops the message, so the window closes this way only when
			// PcSim.txt exists next to the executable.
			if (m.Msg == WM_SYSCOMMAND && m.WParam.ToInt32() == SC_CLOSE)
			{
				string strFilePath = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\PcSim.txt";
				if (!System.IO.File.Exists(strFilePath))
				{
					return;
				}
			}

			// Both session-end messages are still handed to base.WndProc after the switch, so the
			// base window keeps its normal handling of them.
			switch (m.Msg)
			{
				case WM_QUERYENDSESSION:
					m.Result = (IntPtr)1;			// respond to the system and force the app to close immediately.
					MessageBox.Show("WndProc::WM_QUERYENDSESSION", "Config");
					AppConfig.ConfigIF.GetInstance().GetConfigIFInstance().SendSessionEnd("CONFIG", "MGR");
					break;

				case WM_ENDSESSION:
					MessageBox.Show("WndProc::WM_ENDSESSION", "Config");
					break;


				default:
					break;
			}

			base.WndProc (ref m);
		}

		public bool FormPreset()
		{
			
			// FormPreset pins the form to the top-left corner of the screen and always reports
			// success.
			Location = new Point(0,0);

			return true;
		}

		/// <summary>
		/// Empty override: a left press on the form does nothing instead of reaching the base
		/// dialog's handling.
		/// </summary>
		protected override void MouseLeftDown(MouseEventArgs e)
		{
			return ;
		}

		private void m_btnDebugLockFree_Click(object sender, EventArgs e)
		{
			// Each click builds a new InterlockEvent; no instance is kept between clicks, and each
			// of the three buttons differs only in the lock state it sets.
			InterlockEvent UIEvent = new InterlockEvent();
			UIEvent.Set(OsaLockStat.FREE);
		}

		private void m_btnDebugLockAutoMeas_Click(object sender, EventArgs e)
		{
			InterlockEvent UIEvent = new InterlockEvent();
			UIEvent.Set(OsaLockStat.AUTO_MEAS);
		}

		private void m_btnDebugLockCalibAdjust_Click(object sender, EventArgs e)
		{
			InterlockEvent UIEvent = new InterlockEvent();
			UIEvent.Set(OsaLockStat.CALIB_ADJUST);
		}
	}
}
