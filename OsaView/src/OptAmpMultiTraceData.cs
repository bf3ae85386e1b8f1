/*
 * Shows one row of measurement results as eight right-aligned white labels on a black 680-by-16
 * strip, laid out left to right by InitializeComponent and filled by SetResult.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using OsaClassLibrary;

namespace OsaView
{
	public class OptAmpMultiTraceData : UserControl
	{
		private Label lblNo;
		private Label lblWl;
		private Label lblPin;
		private Label lblPout;
		private Label lblASE;
		private Label lblRes;
		private Label lblGain;
		private Label lblNF;
		private System.ComponentModel.Container components = null;

		public OptAmpMultiTraceData()
		{
			//呼び出しは Windows.Forms デザイナで必要です。
			InitializeComponent();

		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container is released only when disposing is true;
			// InitializeComponent never assigns it, so it stays null here.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナ生成のコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.lblNo = new System.Windows.Forms.Label();
			this.lblWl = new System.Windows.Forms.Label();
			this.lblPin = new System.Windows.Forms.Label();
			this.lblPout = new System.Windows.Forms.Label();
			this.lblASE = new System.Windows.Forms.Label();
			this.lblRes = new System.Windows.Forms.Label();
			this.lblGain = new System.Windows.Forms.Label();
			this.lblNF = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblNo
			// 
			this.lblNo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNo.ForeColor = System.Drawing.Color.White;
			this.lblNo.Location = new System.Drawing.Point(0, 0);
			this.lblNo.Name = "lblNo";
			this.lblNo.Size = new System.Drawing.Size(32, 16);
			this.lblNo.TabIndex = 89;
			this.lblNo.Text = "999";
			this.lblNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblWl
			// 
			this.lblWl.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblWl.ForeColor = System.Drawing.Color.White;
			this.lblWl.Location = new System.Drawing.Point(48, 0);
			this.lblWl.Name = "lblWl";
			this.lblWl.Size = new System.Drawing.Size(72, 16);
			this.lblWl.TabIndex = 89;
			this.lblWl.Text = "9 999.999";
			this.lblWl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblPin
			// 
			this.lblPin.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPin.ForeColor = System.Drawing.Color.White;
			this.lblPin.Location = new System.Drawing.Point(144, 0);
			this.lblPin.Name = "lblPin";
			this.lblPin.Size = new System.Drawing.Size(64, 16);
			this.lblPin.TabIndex = 89;
			this.lblPin.Text = "- 99.99";
			this.lblPin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblPout
			// 
			this.lblPout.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPout.ForeColor = System.Drawing.Color.White;
			this.lblPout.Location = new System.Drawing.Point(232, 0);
			this.lblPout.Name = "lblPout";
			this.lblPout.Size = new System.Drawing.Size(64, 16);
			this.lblPout.TabIndex = 89;
			this.lblPout.Text = "- 99.99";
			this.lblPout.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblASE
			// 
			this.lblASE.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblASE.ForeColor = System.Drawing.Color.White;
			this.lblASE.Location = new System.Drawing.Point(320, 0);
			this.lblASE.Name = "lblASE";
			this.lblASE.Size = new System.Drawing.Size(64, 16);
			this.lblASE.TabIndex = 89;
			this.lblASE.Text = "- 99.99";
			this.lblASE.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblRes
			// 
			this.lblRes.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblRes.ForeColor = System.Drawing.Color.White;
			this.lblRes.Location = new System.Drawing.Point(408, 0);
			this.lblRes.Name = "lblRes";
			this.lblRes.Size = new System.Drawing.Size(64, 16);
			this.lblRes.TabIndex = 89;
			this.lblRes.Text = "9.999";
			this.lblRes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblGain
			// 
			this.lblGain.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblGain.ForeColor = System.Drawing.Color.White;
			this.lblGain.Location = new System.Drawing.Point(488, 0);
			this.lblGain.Name = "lblGain";
			this.lblGain.Size = new System.Drawing.Size(64, 16);
			this.lblGain.TabIndex = 89;
			this.lblGain.Text = "- 99.99";
			this.lblGain.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblNF
			// 
			this.lblNF.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNF.ForeColor = System.Drawing.Color.White;
			this.lblNF.Location = new System.Drawing.Point(576, 0);
			this.lblNF.Name = "lblNF";
			this.lblNF.Size = new System.Drawing.Size(64, 16);
			this.lblNF.TabIndex = 89;
			this.lblNF.Text = "99.99";
			this.lblNF.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// OptAmpMultiTraceData
			// 
			this.BackColor = System.Drawing.Color.Black;
			this.Controls.Add(this.lblNo);
			this.Controls.Add(this.lblWl);
			this.Controls.Add(this.lblPin);
			this.Controls.Add(this.lblPout);
			this.Controls.Add(this.lblASE);
			this.Controls.Add(this.lblRes);
			this.Controls.Add(this.lblGain);
			this.Controls.Add(this.lblNF);
			this.Name = "OptAmpMultiTraceData";
			this.Size = new System.Drawing.Size(680, 16);
			this.ResumeLayout(false);

		}
		#endregion

		public	void	SetResult(long index,ResultOptAmpMultiDetail result)
		{
			// The "##0" format always shows at least one digit, so 0 becomes "0", 7 becomes "7"
			// and 1234 stays "1234".
			this.lblNo.Text=index.ToString("##0");
			// The wave value is passed 4 and 3, the resolution value 1 and 3, and the remaining
			// values 2 and 2.
			this.lblWl.Text=OsaClassLibrary.MeasureResultBase.GetStringValue(result.DoubleWave,4,3);
			this.lblPin.Text=OsaClassLibrary.MeasureResultBase.GetStringValue(result.DoublePinLevel,2,2);
			this.lblPout.Text=OsaClassLibrary.MeasureResultBase.GetStringValue(result.DoublePoutLevel,2,2);
			this.lblASE.Text=OsaClassLibrary.MeasureResultBase.GetStringValue(result.DoubleASELevelRes,2,2);
			this.lblRes.Text=OsaClassLibrary.MeasureResultBase.GetStringValue(result.DoubleRes,1,3);
			this.lblGain.Text=OsaClassLibrary.MeasureResultBase.GetStringValue(result.DoubleGain,2,2);
			this.lblNF.Text=OsaClassLibrary.MeasureResultBase.GetStringValue(result.DoubleNF,2,2);
		}
	}
}
