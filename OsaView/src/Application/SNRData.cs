/*
 * Shows one measured result as a single 320 by 16 row of five labels: index, wavelength, level,
 * SNR and a one-letter dip search type. The constructor builds the labels and takes the shared
 * ViewParamLib instance. SetResult then overwrites every label from a ResultWDMDetail. Whether the
 * letter appears depends on a display parameter that is read again on each call.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using OsaClassLibrary;
using GraphLibrary;

namespace OsaView.Application
{
	/// <summary>
	/// [Sample UserControl]
    /// Project SNR Detail Data
	/// </summary>
	public class SNRData : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Set once in the constructor and read on every SetResult call to decide whether the
        /// search-type letter is shown.
        /// </summary>
        protected ViewParamLib		m_ParamLib;

        #region SNRData Enum
        /// <summary>
        /// Values match the integers carried in result.SearchType, and each maps to one of the
        /// three letter fields below.
        /// </summary>
        private enum SNRDataEnum : int
        {
            Dip_L = 0,
            Dip_R = 1,
            Dip_A = 2
        }
        #endregion
        private string strDipS_L = "L";
        private string strDipS_R = "R";
        private string strDipS_A = "A";

        #region System.Windows.Forms.Label m_lblNo
        private System.Windows.Forms.Label m_lblNo;
        #endregion
        #region System.Windows.Forms.Label m_lblWl
        private System.Windows.Forms.Label m_lblWl;
        #endregion
        #region System.Windows.Forms.Label m_lblLevel
        private System.Windows.Forms.Label m_lblLevel;
        #endregion
        #region System.Windows.Forms.Label m_lblSNR
        private System.Windows.Forms.Label m_lblSNR;
        #endregion
        #region System.Windows.Forms.Label m_lblLR
        private System.Windows.Forms.Label m_lblLR;
        #endregion

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#region Initialize

		public SNRData()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // Fetched after InitializeComponent, so SetResult must not run before construction
            // finishes.
            m_ParamLib = ViewParamLib.GetInstance();
		}
		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is released here; the five labels are in Controls and
			// are disposed by base.Dispose.
			if( disposing )
			{
				if (components != null) 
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
            this.m_lblNo = new System.Windows.Forms.Label();
            this.m_lblWl = new System.Windows.Forms.Label();
            this.m_lblLevel = new System.Windows.Forms.Label();
            this.m_lblSNR = new System.Windows.Forms.Label();
            this.m_lblLR = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_lblNo
            // 
            this.m_lblNo.BackColor = System.Drawing.SystemColors.ControlText;
            this.m_lblNo.ForeColor = System.Drawing.Color.White;
            this.m_lblNo.Location = new System.Drawing.Point(0, 0);
            this.m_lblNo.Name = "m_lblNo";
            this.m_lblNo.Size = new System.Drawing.Size(32, 16);
            this.m_lblNo.TabIndex = 0;
            this.m_lblNo.Text = "999";
            this.m_lblNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lblWl
            // 
            this.m_lblWl.BackColor = System.Drawing.SystemColors.ControlText;
            this.m_lblWl.ForeColor = System.Drawing.Color.White;
            this.m_lblWl.Location = new System.Drawing.Point(40, 0);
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
            this.m_lblLevel.Location = new System.Drawing.Point(144, 0);
            this.m_lblLevel.Name = "m_lblLevel";
            this.m_lblLevel.Size = new System.Drawing.Size(64, 16);
            this.m_lblLevel.TabIndex = 2;
            this.m_lblLevel.Text = "999.99";
            this.m_lblLevel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lblSNR
            // 
            this.m_lblSNR.BackColor = System.Drawing.SystemColors.ControlText;
            this.m_lblSNR.ForeColor = System.Drawing.Color.White;
            this.m_lblSNR.Location = new System.Drawing.Point(216, 0);
            this.m_lblSNR.Name = "m_lblSNR";
            this.m_lblSNR.Size = new System.Drawing.Size(64, 16);
            this.m_lblSNR.TabIndex = 3;
            this.m_lblSNR.Text = "999.99";
            this.m_lblSNR.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_lblLR
            // 
            this.m_lblLR.BackColor = System.Drawing.SystemColors.ControlText;
            this.m_lblLR.ForeColor = System.Drawing.Color.White;
            this.m_lblLR.Location = new System.Drawing.Point(304, 0);
            this.m_lblLR.Name = "m_lblLR";
            this.m_lblLR.Size = new System.Drawing.Size(16, 16);
            this.m_lblLR.TabIndex = 4;
            this.m_lblLR.Text = "L";
            this.m_lblLR.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SNRData
            // 
            this.BackColor = System.Drawing.SystemColors.ControlText;
            this.Controls.Add(this.m_lblLR);
            this.Controls.Add(this.m_lblSNR);
            this.Controls.Add(this.m_lblLevel);
            this.Controls.Add(this.m_lblWl);
            this.Controls.Add(this.m_lblNo);
            this.Name = "SNRData";
            this.Size = new System.Drawing.Size(320, 16);
            this.ResumeLayout(false);

		}
		#endregion 
	
        #region public void SetResult(long index, ResultWDMDetail result)
        /// <summary>
        /// Set Result
        /// </summary>
        public void SetResult(long index, ResultWDMDetail result)
        {
            // "##0" forces at least one digit with no grouping: 0 gives "0" and 1234 gives "1234".
            m_lblNo.Text = index.ToString("##0");
            m_lblWl.Text = MeasureResultBase.GetStringValue(result.DoubleWave, 4, 3);
            m_lblLevel.Text = MeasureResultBase.GetStringValue(result.DoubleLevel, 3, 2);
            m_lblSNR.Text = MeasureResultBase.GetStringValue(result.DoubleSNR, 3, 2);
            m_lblLR.Text = GeDipSearchTypeString(result.SearchType);
        }
        #endregion

        #region private string GeDipSearchTypeString(int val)
        private string GeDipSearchTypeString(int val)
        {
            string strRslt = "*";
            // Read before the switch because it can override whichever letter the switch picks.
            long longSDipDispType = m_ParamLib.GetParamValue(ParamDef.IDP_LIST_WDM_DIP_TYPE);
            // 0:L, 1:R, 2:A, 
            switch (val)
            {
                case (int)SNRDataEnum.Dip_L:
                    strRslt = strDipS_L;
                    break;

                case (int)SNRDataEnum.Dip_R:
                    strRslt = strDipS_R;
                    break;

                case (int)SNRDataEnum.Dip_A:
                    strRslt = strDipS_A;
                    break;

                // Any search type outside 0 to 2, for example 3, keeps the "*" placeholder.
                default:
                    break;
            }
            // A value of 1 blanks the column even for valid types, so type 1 shows "" instead of
            // "R"; any other value keeps the letter or "*".
            if (longSDipDispType == 1L)
            {
                strRslt = "";
            }
            return (strRslt);
        }
        #endregion
    }
}
