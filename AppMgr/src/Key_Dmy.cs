/*
 * A window of six buttons that stand in for device keys: InitializeComponent wires each button to
 * a click handler, and each handler calls one OnKeyDown method on the shared AppMgrMain instance
 * fetched in the constructor. The form keeps no state beyond that reference, so AppMgrMain decides
 * what each press does.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace AppMgr {
	/// <summary>
	/// Stands in for the device's front-panel keys; each button forwards one key press to the
	/// application manager. App Switch and CAL start disabled, and nothing in this class enables
	/// them.
	/// </summary>
	public class Key_Dmy : System.Windows.Forms.Form {
        private System.Windows.Forms.Button Cancel_Btn;
        private System.Windows.Forms.Button End_Btn;
        private System.Windows.Forms.Button Local_Btn;
        private System.Windows.Forms.Button App_Sw_Btn;
        private System.Windows.Forms.Button Sys_Conf_Btn;
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.Container components;
        /// <summary>
        /// Created disabled in InitializeComponent and never enabled in this class, so
        /// Cal_Btn_Click cannot run from a click unless other code enables the button.
        /// </summary>
        private System.Windows.Forms.Button Cal_Btn;
        /// <summary>
        /// Shared instance from AppMgrMain.GetInstance; every click handler calls through it.
        /// </summary>
        private AppMgrMain m_Main;

        public Key_Dmy()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
            // Set after InitializeComponent, but before any click can arrive, so every handler can
            // use it.
            m_Main = AppMgrMain.GetInstance();
        }
		/// <summary>
		/// 使用されているすべてのリソースをクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Only designer components are released on an explicit dispose; m_Main is left alone
			// here.
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないようにしてください。
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Key_Dmy));
			this.Cancel_Btn = new System.Windows.Forms.Button();
			this.End_Btn = new System.Windows.Forms.Button();
			this.Local_Btn = new System.Windows.Forms.Button();
			this.App_Sw_Btn = new System.Windows.Forms.Button();
			this.Sys_Conf_Btn = new System.Windows.Forms.Button();
			this.Cal_Btn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// Cancel_Btn
			// 
			this.Cancel_Btn.Location = new System.Drawing.Point(48, 288);
			this.Cancel_Btn.Name = "Cancel_Btn";
			this.Cancel_Btn.Size = new System.Drawing.Size(128, 32);
			this.Cancel_Btn.TabIndex = 4;
			this.Cancel_Btn.Text = "Cancel";
			this.Cancel_Btn.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// End_Btn
			// 
			this.End_Btn.Location = new System.Drawing.Point(48, 24);
			this.End_Btn.Name = "End_Btn";
			this.End_Btn.Size = new System.Drawing.Size(128, 32);
			this.End_Btn.TabIndex = 0;
			this.End_Btn.Text = "終了";
			this.End_Btn.Click += new System.EventHandler(this.End_Btn_Click);
			// 
			// Local_Btn
			// 
			this.Local_Btn.Location = new System.Drawing.Point(48, 88);
			this.Local_Btn.Name = "Local_Btn";
			this.Local_Btn.Size = new System.Drawing.Size(128, 32);
			this.Local_Btn.TabIndex = 1;
			this.Local_Btn.Text = "Local";
			this.Local_Btn.Click += new System.EventHandler(this.Local_Btn_Click);
			// 
			// App_Sw_Btn
			// 
			this.App_Sw_Btn.Enabled = true;
			this.App_Sw_Btn.Location = new System.Drawing.Point(48, 152);
			this.App_Sw_Btn.Name = "App_Sw_Btn";
			this.App_Sw_Btn.Size = new System.Drawing.Size(128, 32);
			this.App_Sw_Btn.TabIndex = 2;
			this.App_Sw_Btn.Text = "App Switch";
			this.App_Sw_Btn.Click += new System.EventHandler(this.App_Sw_Btn_Click);
			// 
			// Sys_Conf_Btn
			// 
			this.Sys_Conf_Btn.Location = new System.Drawing.Point(48, 224);
			this.Sys_Conf_Btn.Name = "Sys_Conf_Btn";
			this.Sys_Conf_Btn.Size = new System.Drawing.Size(128, 32);
			this.Sys_Conf_Btn.TabIndex = 3;
			this.Sys_Conf_Btn.Text = "Sys Config";
			this.Sys_Conf_Btn.Click += new System.EventHandler(this.Sys_Conf_Btn_Click);
			// 
			// Cal_Btn
			// 
			this.Cal_Btn.Enabled = false;
			this.Cal_Btn.Location = new System.Drawing.Point(48, 352);
			this.Cal_Btn.Name = "Cal_Btn";
			this.Cal_Btn.Size = new System.Drawing.Size(128, 32);
			this.Cal_Btn.TabIndex = 5;
			this.Cal_Btn.Text = "CAL";
			this.Cal_Btn.Click += new System.EventHandler(this.Cal_Btn_Click);
			// 
			// Key_Dmy
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(224, 398);
			this.Controls.Add(this.Cal_Btn);
			this.Controls.Add(this.Sys_Conf_Btn);
			this.Controls.Add(this.App_Sw_Btn);
			this.Controls.Add(this.Local_Btn);
			this.Controls.Add(this.End_Btn);
			this.Controls.Add(this.Cancel_Btn);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Key_Dmy";
			this.Text = "Key_Dmy";
			this.ResumeLayout(false);

		}
		#endregion

        private void End_Btn_Click(object sender, System.EventArgs e)
        {
            // The 終了 button sends a power-switch press rather than closing this form.
            m_Main.OnKeyDownPowerSwitch();
        }

        private void Local_Btn_Click(object sender, System.EventArgs e)
        {
            m_Main.OnKeyDownLocal();
        }

        private void App_Sw_Btn_Click(object sender, System.EventArgs e)
        {
            m_Main.OnKeyDownAppSwitch();
        }

        private void Sys_Conf_Btn_Click(object sender, System.EventArgs e)
        {
            m_Main.OnKeyDownSystemConfig();
        }

        /// <summary>
        /// Named unlike the other handlers, but InitializeComponent wires it to Cancel_Btn.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            m_Main.OnKeyDownCancel();
        }

        private void Cal_Btn_Click(object sender, System.EventArgs e)
        {
            m_Main.OnKeyDownCal();
        }
    }
}
