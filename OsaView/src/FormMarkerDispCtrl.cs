/*
 * Hosts a LambdaMarkerDispCtrl row and a LevelMarkerDispCtrl row on a black 698x32 panel, with the
 * level row starting at y 16 inside the lambda row's 24-pixel height.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using OsaClassLibrary;

namespace OsaView
{
	public class FormMarkerDispCtrl : System.Windows.Forms.UserControl
	{
		private LambdaMarkerDispCtrl m_lambdaMarker;
		private LevelMarkerDispCtrl m_levelMarker;

		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormMarkerDispCtrl()
		{
			// この呼び出しは、Windows Form デザイナで必要です。
			InitializeComponent();
		}

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.m_lambdaMarker = new OsaView.LambdaMarkerDispCtrl();
            this.m_levelMarker = new OsaView.LevelMarkerDispCtrl();
            this.SuspendLayout();
            // 
            // m_lambdaMarker
            // 
            this.m_lambdaMarker.BackColor = System.Drawing.Color.Black;
            this.m_lambdaMarker.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lambdaMarker.ForeColor = System.Drawing.Color.White;
            this.m_lambdaMarker.Location = new System.Drawing.Point(0, 0);
            this.m_lambdaMarker.Name = "m_lambdaMarker";
            this.m_lambdaMarker.Size = new System.Drawing.Size(688, 24);
            this.m_lambdaMarker.TabIndex = 0;
            // 
            // m_levelMarker
            // 
            this.m_levelMarker.BackColor = System.Drawing.Color.Black;
            this.m_levelMarker.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_levelMarker.ForeColor = System.Drawing.Color.White;
            this.m_levelMarker.Location = new System.Drawing.Point(0, 16);
            this.m_levelMarker.Name = "m_levelMarker";
            this.m_levelMarker.Size = new System.Drawing.Size(696, 16);
            this.m_levelMarker.TabIndex = 1;
            // 
            // FormMarkerDispCtrl
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.m_levelMarker);
            this.Controls.Add(this.m_lambdaMarker);
            this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "FormMarkerDispCtrl";
            this.Size = new System.Drawing.Size(698, 32);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Forwards initialization to both marker rows, lambda marker first; nothing else is set up
		/// here.
		/// </summary>
		public void Initialize()
		{
			m_lambdaMarker.Initialize();
			m_levelMarker.Initialize();
		}
	}
}
