/*
 * A one-row, 410 by 24 pixel black user control that shows a single measurement result in six
 * white text cells framed by a grid of 1-pixel white labels. InitializeComponent creates and
 * places every label, and designer placeholder text sets the cell widths until data arrives.
 * SetResult fills the cells from a ResultWDMDetail, formatting numbers through
 * MeasureResultBase.GetStringValue and working out the frequency cell from the wavelength with
 * ViewParamLib. GetSNRString turns an integer code into the one-letter marker. DataClear blanks
 * all six text cells and leaves the grid drawn, so a row can be reused or shown empty.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using OsaClassLibrary;

namespace OsaView.Application
{
	/// <summary>
	/// Summary description for TableData.
	/// </summary>
	public class TableData : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The six value cells, left to right: index, wavelength, frequency, level, SNR and the
		/// one-letter marker, all set only through SetResult and DataClear.
		/// </summary>
		private System.Windows.Forms.Label m_lblNo;
		private System.Windows.Forms.Label m_lblSignalWl;
		private System.Windows.Forms.Label m_lblSignalFrq;
		private System.Windows.Forms.Label m_lblLevel;
		private System.Windows.Forms.Label m_lblSNR;
		private System.Windows.Forms.Label m_lblLRA;
		/// <summary>
		/// Line1 to Line9 draw the grid: Line1 and Line2 are the top and bottom edges at y 0 and
		/// 23, Line3 and Line4 the left and right edges at x 0 and 409, and Line5 to Line9 the
		/// column separators.
		/// </summary>
		private System.Windows.Forms.Label Line1;
		private System.Windows.Forms.Label Line2;
		private System.Windows.Forms.Label Line3;
		private System.Windows.Forms.Label Line4;
		private System.Windows.Forms.Label Line5;
		private System.Windows.Forms.Label Line6;
		private System.Windows.Forms.Label Line7;
		private System.Windows.Forms.Label Line8;
		private System.Windows.Forms.Label Line9;
		/// <summary>
		/// Dispose disposes this container only when it is not null.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Marker texts that GetSNRString returns for the three SNRDataEnum codes; changing them
		/// changes what the last cell shows.
		/// </summary>
		private string strSNR_L = "L";
		private string strSNR_R = "R";
		private string strSNR_A = "A";

		public TableData()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The implicit values 0, 1 and 2 are compared against a plain int in GetSNRString, so
		/// reordering these members changes which letter each code shows.
		/// </summary>
		private enum SNRDataEnum
		{
			SNR_L,
			SNR_R,
			SNR_A
		};

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent ()
		{
			this.m_lblNo = new System.Windows.Forms.Label();
            this.m_lblSignalWl = new System.Windows.Forms.Label();
            this.m_lblSignalFrq = new System.Windows.Forms.Label();
            this.m_lblLevel = new System.Windows.Forms.Label();
            this.m_lblSNR = new System.Windows.Forms.Label();
            this.m_lblLRA = new System.Windows.Forms.Label();
            this.Line1 = new System.Windows.Forms.Label();
            this.Line2 = new System.Windows.Forms.Label();
            this.Line3 = new System.Windows.Forms.Label();
            this.Line4 = new System.Windows.Forms.Label();
            this.Line5 = new System.Windows.Forms.Label();
            this.Line6 = new System.Windows.Forms.Label();
            this.Line7 = new System.Windows.Forms.Label();
            this.Line8 = new System.Windows.Forms.Label();
            this.Line9 = new System.Windows.Forms.Label();
            // Layout is suspended while the labels are set up; ResumeLayout(false) at the end
            // resumes it without forcing an immediate layout pass.
            this.SuspendLayout();
            // 
            // m_lblNo
            // 
            this.m_lblNo.BackColor = System.Drawing.Color.Black;
            this.m_lblNo.ForeColor = System.Drawing.Color.White;
            this.m_lblNo.Location = new System.Drawing.Point(8, 4);
            this.m_lblNo.Name = "m_lblNo";
            this.m_lblNo.Size = new System.Drawing.Size(32, 16);
            this.m_lblNo.TabIndex = 0;
            // Placeholder shown only at design time; SetResult or DataClear replaces it.
            this.m_lblNo.Text = "999";
            this.m_lblNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lblSignalWl
            // 
            this.m_lblSignalWl.BackColor = System.Drawing.Color.Black;
            this.m_lblSignalWl.ForeColor = System.Drawing.Color.White;
            this.m_lblSignalWl.Location = new System.Drawing.Point(56, 4);
            this.m_lblSignalWl.Name = "m_lblSignalWl";
            this.m_lblSignalWl.Size = new System.Drawing.Size(80, 16);
            this.m_lblSignalWl.TabIndex = 1;
            // The digit layout of this placeholder (4 before the point, 3 after) matches the 4, 3
            // arguments SetResult passes to GetStringValue for this cell.
            this.m_lblSignalWl.Text = "9 999.999";
            this.m_lblSignalWl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblSignalFrq
            // 
            this.m_lblSignalFrq.BackColor = System.Drawing.Color.Black;
            this.m_lblSignalFrq.ForeColor = System.Drawing.Color.White;
            this.m_lblSignalFrq.Location = new System.Drawing.Point(144, 4);
            this.m_lblSignalFrq.Name = "m_lblSignalFrq";
            this.m_lblSignalFrq.Size = new System.Drawing.Size(72, 16);
            this.m_lblSignalFrq.TabIndex = 2;
            // Matches the 3, 4 arguments SetResult uses for the frequency cell.
            this.m_lblSignalFrq.Text = "999.999 9";
            this.m_lblSignalFrq.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblLevel
            // 
            this.m_lblLevel.BackColor = System.Drawing.Color.Black;
            this.m_lblLevel.ForeColor = System.Drawing.Color.White;
            this.m_lblLevel.Location = new System.Drawing.Point(232, 4);
            this.m_lblLevel.Name = "m_lblLevel";
            this.m_lblLevel.Size = new System.Drawing.Size(64, 16);
            this.m_lblLevel.TabIndex = 3;
            this.m_lblLevel.Text = "999.99";
            this.m_lblLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblSNR
            // 
            this.m_lblSNR.BackColor = System.Drawing.Color.Black;
            this.m_lblSNR.ForeColor = System.Drawing.Color.White;
            this.m_lblSNR.Location = new System.Drawing.Point(312, 4);
            this.m_lblSNR.Name = "m_lblSNR";
            this.m_lblSNR.Size = new System.Drawing.Size(64, 16);
            this.m_lblSNR.TabIndex = 4;
            this.m_lblSNR.Text = "999.99";
            this.m_lblSNR.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblLRA
            // 
            this.m_lblLRA.BackColor = System.Drawing.Color.Black;
            this.m_lblLRA.ForeColor = System.Drawing.Color.White;
            this.m_lblLRA.Location = new System.Drawing.Point(384, 4);
            this.m_lblLRA.Name = "m_lblLRA";
            this.m_lblLRA.Size = new System.Drawing.Size(16, 16);
            this.m_lblLRA.TabIndex = 5;
            // The 16-pixel width fits a single character, since GetSNRString returns only one
            // letter or "*".
            this.m_lblLRA.Text = "L";
            this.m_lblLRA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Line1
            // 
            this.Line1.BackColor = System.Drawing.Color.White;
            this.Line1.Location = new System.Drawing.Point(0, 0);
            this.Line1.Name = "Line1";
            // Full width of the control, so the top edge spans the whole row.
            this.Line1.Size = new System.Drawing.Size(410, 1);
            this.Line1.TabIndex = 6;
            this.Line1.Text = "label1";
            // 
            // Line2
            // 
            this.Line2.BackColor = System.Drawing.Color.White;
            this.Line2.Location = new System.Drawing.Point(0, 23);
            this.Line2.Name = "Line2";
            this.Line2.Size = new System.Drawing.Size(410, 1);
            this.Line2.TabIndex = 7;
            this.Line2.Text = "label2";
            // 
            // Line3
            // 
            this.Line3.BackColor = System.Drawing.Color.White;
            this.Line3.Location = new System.Drawing.Point(0, 0);
            this.Line3.Name = "Line3";
            this.Line3.Size = new System.Drawing.Size(1, 24);
            this.Line3.TabIndex = 8;
            this.Line3.Text = "label3";
            // 
            // Line4
            // 
            this.Line4.BackColor = System.Drawing.Color.White;
            // x 409 is the last pixel column of the 410-pixel-wide control, so this is the right
            // border.
            this.Line4.Location = new System.Drawing.Point(409, 0);
            this.Line4.Name = "Line4";
            this.Line4.Size = new System.Drawing.Size(1, 24);
            this.Line4.TabIndex = 9;
            this.Line4.Text = "label4";
            // 
            // Line5
            // 
            this.Line5.BackColor = System.Drawing.Color.White;
            // Each separator sits in the gap between two cells, for example m_lblNo spans x 8 to
            // 40 and m_lblSignalWl starts at 56, with this line at 48; keep these x values in step
            // when resizing a cell.
            this.Line5.Location = new System.Drawing.Point(48, 0);
            this.Line5.Name = "Line5";
            this.Line5.Size = new System.Drawing.Size(1, 24);
            this.Line5.TabIndex = 10;
            this.Line5.Text = "label5";
            // 
            // Line6
            // 
            this.Line6.BackColor = System.Drawing.Color.White;
            this.Line6.Location = new System.Drawing.Point(136, 0);
            this.Line6.Name = "Line6";
            this.Line6.Size = new System.Drawing.Size(1, 24);
            this.Line6.TabIndex = 11;
            this.Line6.Text = "label6";
            // 
            // Line7
            // 
            this.Line7.BackColor = System.Drawing.Color.White;
            this.Line7.Location = new System.Drawing.Point(224, 0);
            this.Line7.Name = "Line7";
            this.Line7.Size = new System.Drawing.Size(1, 24);
            this.Line7.TabIndex = 12;
            this.Line7.Text = "label7";
            // 
            // Line8
            // 
            this.Line8.BackColor = System.Drawing.Color.White;
            this.Line8.Location = new System.Drawing.Point(304, 0);
            this.Line8.Name = "Line8";
            this.Line8.Size = new System.Drawing.Size(1, 24);
            this.Line8.TabIndex = 13;
            this.Line8.Text = "label8";
            // 
            // Line9
            // 
            this.Line9.BackColor = System.Drawing.Color.White;
            // At x 376 this touches the right end of m_lblSNR (312 + 64) and sits before m_lblLRA
            // at 384.
            this.Line9.Location = new System.Drawing.Point(376, 0);
            this.Line9.Name = "Line9";
            this.Line9.Size = new System.Drawing.Size(1, 24);
            this.Line9.TabIndex = 14;
            this.Line9.Text = "label9";
            // 
            // TableData
            // 
            this.BackColor = System.Drawing.Color.Black;
            // Controls added earlier sit higher in z-order, so the grid lines are drawn over any
            // value label that overlaps them.
            this.Controls.Add(this.Line9);
            this.Controls.Add(this.Line8);
            this.Controls.Add(this.Line7);
            this.Controls.Add(this.Line6);
            this.Controls.Add(this.Line5);
            this.Controls.Add(this.Line4);
            this.Controls.Add(this.Line3);
            this.Controls.Add(this.Line2);
            this.Controls.Add(this.Line1);
            this.Controls.Add(this.m_lblLRA);
            this.Controls.Add(this.m_lblSNR);
            this.Controls.Add(this.m_lblLevel);
            this.Controls.Add(this.m_lblSignalFrq);
            this.Controls.Add(this.m_lblSignalWl);
            this.Controls.Add(this.m_lblNo);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "TableData";
            // Matches the extent of the grid lines; a different size would leave the borders short
            // or inset.
            this.Size = new System.Drawing.Size(410, 24);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Fills every cell from one result, so result must not be null or the first field access
		/// throws. The frequency is computed here from result.DoubleWave through the ViewParamLib
		/// singleton rather than read from the result, so both cells always derive from the same
		/// wavelength.
		/// </summary>
		public void SetResult(long index, ResultWDMDetail result)
		{
			// The "0" format writes the index as plain digits with no group separators.
			m_lblNo.Text = index.ToString("0");
			m_lblSignalWl.Text = MeasureResultBase.GetStringValue(result.DoubleWave, 4, 3);
			// The 3, 4 argument pair matches the "999.999 9" design placeholder of this cell.
			m_lblSignalFrq.Text = MeasureResultBase.GetStringValue(ViewParamLib.GetInstance().ConvertWlToFreqT(result.DoubleWave), 3, 4);
			m_lblLevel.Text = MeasureResultBase.GetStringValue(result.DoubleLevel, 3, 2);
			m_lblSNR.Text = MeasureResultBase.GetStringValue(result.DoubleSNR, 3, 2);
			// result.MainPeakWave is passed as an int code that GetSNRString maps to a letter.
			m_lblLRA.Text = GetSNRString(result.MainPeakWave);
		}

		/// <summary>
		/// Maps a code to a marker string: 0 gives "L", 1 gives "R", 2 gives "A"; any other value,
		/// such as 5 or -1, falls through the switch and returns the "*" default.
		/// </summary>
		private string GetSNRString(int val)
		{
			// Default kept for codes outside SNRDataEnum so the cell never shows a stale or empty
			// value after SetResult.
			string strRet = "*";
			switch(val)
			{
				case (int)SNRDataEnum.SNR_L:
					strRet = strSNR_L;
					break;
				
				case (int)SNRDataEnum.SNR_R:
					strRet = strSNR_R;
					break;
				
				case (int)SNRDataEnum.SNR_A:
					strRet = strSNR_A;
					break;
			}
			return strRet;
		}

		/// <summary>
		/// Sets all six value cells to empty text, including the marker cell that starts as "L";
		/// the grid labels are untouched, so the row stays framed but blank until the next
		/// SetResult.
		/// </summary>
		public void DataClear()
		{
			m_lblNo.Text = "";
			m_lblSignalWl.Text = "";
			m_lblSignalFrq.Text = "";
			m_lblLevel.Text ="";
			m_lblSNR.Text = "";
			m_lblLRA.Text = "";
		}
	}
}
