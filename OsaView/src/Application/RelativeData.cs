/*
 * Shows one measured peak as a 544×16 black row of white labels: index, wavelength, wavelength
 * minus the reference, level, and level minus the reference. SetResult overwrites every label on
 * each call. Each difference is shown only when guard checks pass on both results; otherwise the
 * int.MinValue text is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using OsaClassLibrary;

namespace OsaView.Application
{
	/// <summary>
	/// RelativeData の概要の説明です。
	/// </summary>
	public class RelativeData : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label			m_lblNo;
		private System.Windows.Forms.Label			m_lblWl;
		private System.Windows.Forms.Label			m_lblWlRef;
		private System.Windows.Forms.Label			m_lblLevel;
		private System.Windows.Forms.Label			m_lblLevelRef;
	    private System.ComponentModel.Container components;

		public RelativeData()
		{
			// この呼び出しはデザイナで必要です。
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
                {
                    components.Dispose();
                }
            }
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード 
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.m_lblNo = new System.Windows.Forms.Label();
			this.m_lblWl = new System.Windows.Forms.Label();
			this.m_lblWlRef = new System.Windows.Forms.Label();
			this.m_lblLevel = new System.Windows.Forms.Label();
			this.m_lblLevelRef = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_lblNo
			// 
			this.m_lblNo.BackColor = System.Drawing.SystemColors.ControlText;
			this.m_lblNo.ForeColor = System.Drawing.Color.White;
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
			this.m_lblWl.Location = new System.Drawing.Point(80, 0);
			this.m_lblWl.Name = "m_lblWl";
			this.m_lblWl.Size = new System.Drawing.Size(80, 16);
			this.m_lblWl.TabIndex = 1;
			this.m_lblWl.Text = "9 999.999";
			this.m_lblWl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_lblWlRef
			// 
			this.m_lblWlRef.BackColor = System.Drawing.SystemColors.ControlText;
			this.m_lblWlRef.ForeColor = System.Drawing.Color.White;
			this.m_lblWlRef.Location = new System.Drawing.Point(280, 0);
			this.m_lblWlRef.Name = "m_lblWlRef";
			this.m_lblWlRef.Size = new System.Drawing.Size(80, 16);
			this.m_lblWlRef.TabIndex = 3;
			this.m_lblWlRef.Text = "9 999.999";
			this.m_lblWlRef.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_lblLevel
			// 
			this.m_lblLevel.BackColor = System.Drawing.SystemColors.ControlText;
			this.m_lblLevel.ForeColor = System.Drawing.Color.White;
			this.m_lblLevel.Location = new System.Drawing.Point(392, 0);
			this.m_lblLevel.Name = "m_lblLevel";
			this.m_lblLevel.Size = new System.Drawing.Size(64, 16);
			this.m_lblLevel.TabIndex = 4;
			this.m_lblLevel.Text = "999.99";
			this.m_lblLevel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_lblLevelRef
			// 
			this.m_lblLevelRef.BackColor = System.Drawing.SystemColors.ControlText;
			this.m_lblLevelRef.ForeColor = System.Drawing.Color.White;
			this.m_lblLevelRef.Location = new System.Drawing.Point(480, 0);
			this.m_lblLevelRef.Name = "m_lblLevelRef";
			this.m_lblLevelRef.Size = new System.Drawing.Size(64, 16);
			this.m_lblLevelRef.TabIndex = 5;
			this.m_lblLevelRef.Text = "999.99";
			this.m_lblLevelRef.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// RelativeData
			// 
			this.BackColor = System.Drawing.Color.Black;
			this.Controls.Add(this.m_lblLevelRef);
			this.Controls.Add(this.m_lblLevel);
			this.Controls.Add(this.m_lblWlRef);
			this.Controls.Add(this.m_lblWl);
			this.Controls.Add(this.m_lblNo);
			this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.Name = "RelativeData";
			this.Size = new System.Drawing.Size(544, 16);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Both result and Ref must be non-null, since their members are read without checks.
		/// </summary>
		public void SetResult( long index, ResultWDMDetail result, ResultWDMDetail Ref )
		{
			// With "##0", index 0 shows "0" and 1234 shows "1234".
			m_lblNo.Text = index.ToString( "##0" );

			m_lblWl.Text = MeasureResultBase.GetStringValue( result.DoubleWave, 4, 3 );
            // The wavelength offset is gated on the SNR and the wavelength of both peaks;
            // if any of them is int.MinValue the cell shows the int.MinValue text instead of a
            // difference.
            if ((result.DoubleSNR != int.MinValue) && (Ref.DoubleSNR != int.MinValue)
                && (result.Wave != int.MinValue) && (Ref.Wave != int.MinValue))
            {
                // For example, 1550.120 minus 1550.000 gives 0.120.
                m_lblWlRef.Text = MeasureResultBase.GetStringValue(result.DoubleWave - Ref.DoubleWave, 4, 3);
            }
            else
            {
                m_lblWlRef.Text = MeasureResultBase.GetStringValue(int.MinValue, 4, 3);
            }

			m_lblLevel.Text = MeasureResultBase.GetStringValue( result.DoubleLevel, 3, 2 );
			// Levels at or below -999 count as missing. For example, -10.50 minus -12.00 gives
			// 1.50.
			if( ( result.DoubleLevel > -999 ) && ( Ref.DoubleLevel > -999 ) )
			{
				m_lblLevelRef.Text = MeasureResultBase.GetStringValue( result.DoubleLevel - Ref.DoubleLevel, 3, 2 );
			}
			else
			{
				// Uses the same int.MinValue text that marks a missing wavelength difference.
				m_lblLevelRef.Text = MeasureResultBase.GetStringValue( int.MinValue, 3, 2 );
			}
		}
	}
}
