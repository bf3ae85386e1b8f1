/*
 * A single-row dark strip of three right-aligned white labels shows a peak number, wavelength and
 * level. InitializeComponent fills the labels with placeholder text. Each call to SetResult then
 * overwrites all three labels from an index and a result.
 */
#region using

using System;
using System.Drawing;
using System.Windows.Forms;
using OsaClassLibrary;

#endregion using

namespace OsaView.Application
{
	public class MultiPeakData : UserControl
	{
		#region private Work variables

		private Label m_lblNo;
		private Label m_lblWl;
		private Label m_lblLevel;
		private System.ComponentModel.Container components = null;

        #endregion Work variables

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MultiPeakData()
		{
			// この呼び出しは、Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();
		}

		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.m_lblNo = new System.Windows.Forms.Label();
			this.m_lblWl = new System.Windows.Forms.Label();
			this.m_lblLevel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_lblNo
			// 
			this.m_lblNo.BackColor = System.Drawing.SystemColors.ControlText;
			this.m_lblNo.ForeColor = System.Drawing.Color.White;
			this.m_lblNo.ImageAlign = System.Drawing.ContentAlignment.TopRight;
			this.m_lblNo.Location = new System.Drawing.Point(0, 0);
			this.m_lblNo.Name = "m_lblNo";
			this.m_lblNo.Size = new System.Drawing.Size(40, 16);
			this.m_lblNo.TabIndex = 0;
			this.m_lblNo.Text = "999";
			this.m_lblNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_lblWl
			// 
			this.m_lblWl.BackColor = System.Drawing.SystemColors.ControlText;
			this.m_lblWl.ForeColor = System.Drawing.Color.White;
			this.m_lblWl.ImageAlign = System.Drawing.ContentAlignment.TopRight;
			this.m_lblWl.Location = new System.Drawing.Point(56, 0);
			this.m_lblWl.Name = "m_lblWl";
			this.m_lblWl.Size = new System.Drawing.Size(72, 16);
			this.m_lblWl.TabIndex = 1;
			this.m_lblWl.Text = "9 999.999";
			this.m_lblWl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_lblLevel
			// 
			this.m_lblLevel.BackColor = System.Drawing.SystemColors.ControlText;
			this.m_lblLevel.ForeColor = System.Drawing.Color.White;
			this.m_lblLevel.ImageAlign = System.Drawing.ContentAlignment.TopRight;
			this.m_lblLevel.Location = new System.Drawing.Point(136, 0);
			this.m_lblLevel.Name = "m_lblLevel";
			this.m_lblLevel.Size = new System.Drawing.Size(64, 16);
			this.m_lblLevel.TabIndex = 2;
			this.m_lblLevel.Text = "999.99";
			this.m_lblLevel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// MultiPeakData
			// 
			this.BackColor = System.Drawing.SystemColors.ControlText;
			this.Controls.Add(this.m_lblLevel);
			this.Controls.Add(this.m_lblWl);
			this.Controls.Add(this.m_lblNo);
			this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "MultiPeakData";
			this.Size = new System.Drawing.Size(200, 16);
			this.ResumeLayout(false);
		}
		#endregion Windows Form Designer generated code
		
		#region UIЗpPubliфXbh

		/// <summary>
		/// The result must not be null, because its DoubleWave and DoubleLevel values are read
		/// directly.
		/// </summary>
		public void SetResult( long index, OsaClassLibrary.ResultWDMDetail result )
		{
			// The "##0" format forces at least one digit, so index 0 shows "0", index 7 shows "7",
			// and index 1234 shows "1234".
			m_lblNo.Text		= index.ToString("##0");
			m_lblWl.Text		= OsaClassLibrary.MeasureResultBase.GetStringValue(result.DoubleWave, 4, 3);
			m_lblLevel.Text		= OsaClassLibrary.MeasureResultBase.GetStringValue(result.DoubleLevel, 3, 2);
		}
		#endregion UIЗpPubliфXbh
	}
}
