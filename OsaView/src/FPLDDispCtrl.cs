/*
 * Shows one FP-LD measurement as formatted text in a fixed grid of labels, with captions and units
 * beside each reading. The constructor lays out the controls. When the shared view parameter
 * library is available, it then sets the sigma captions and calls SetParameter, which binds the
 * cut-level display to its parameter and shows a new ResultFPLD. Callers pass results to Setdatas,
 * which keeps the result (replacing an invalid one with a new instance), and SetResult formats
 * every reading from the held result into its label. ClearDatas resets the held result and formats
 * it again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AppManagerRemote;
using OsaClassLibrary;

using OsaView.Properties;

namespace OsaView
{
	/// <summary>
	/// Display control for FP-LD test results
	/// </summary>
	public class FPLDDispCtrl : System.Windows.Forms.UserControl
	{
		#region Private Variables(Windows Form Designer)
		private System.Windows.Forms.Label m_ndBLossModeCount;
        private System.Windows.Forms.Label m_ModeSpacing;
		private System.Windows.Forms.Label m_FWHM;
		private System.Windows.Forms.Label m_MeanWavelength;
		private System.Windows.Forms.Label m_MainPeakWavelength;
		/// <summary>
		/// Unlike the other value fields, this control gets its value from a bound parameter in
		/// SetParameter, not from SetResult.
		/// </summary>
		private ValueDispCtrl m_lblCutLevel;
		private System.Windows.Forms.Label m_lblSigma;
		private System.Windows.Forms.Label Scale_Level_Unit2;
        private System.Windows.Forms.Label Scale_Level_Unit1;
		private System.Windows.Forms.Label Line;
		private System.Windows.Forms.Label lblTest;
		#endregion

		#region  Private Variables(User declartation)
		/// <summary>
		/// The result that SetResult formats; Setdatas replaces it and ClearDatas resets it in
		/// place.
		/// </summary>
		private ResultFPLD	m_Result = null;
		private ViewParamLib m_ParamLib = null;
		private System.Windows.Forms.Label lblModeSpacing;
		private System.Windows.Forms.Label m_TotalPowerLevel;
		private System.Windows.Forms.Label m_MainPeakLevel;
		private System.Windows.Forms.Label lblPeak;
		private System.Windows.Forms.Label lblMeanWl;
		private System.Windows.Forms.Label lblFWHM;
		private System.Windows.Forms.Label lblTotalPower;
		private System.Windows.Forms.Label lblnm1;
		/// <summary>
		/// Unit caption on the same row as the mean wavelength reading, since both sit at y 44 in
		/// the layout.
		/// </summary>
		private System.Windows.Forms.Label v;
		private System.Windows.Forms.Label lbnm3;
		private System.Windows.Forms.Label lblMode1;
		private System.Windows.Forms.Label lblMode2;
		private System.Windows.Forms.Label lblSigma;
		private System.Windows.Forms.Label lblnm4;
		private System.Windows.Forms.Label lblnm5;
		private System.ComponentModel.Container components = null;
		#endregion
		#region Constructor(Destructor)
		public FPLDDispCtrl()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();

			// Every label setup below depends on the shared parameter library; if GetInstance
			// returns null the designer placeholder texts and the default sigma symbol stay in
			// place.
			m_ParamLib = ViewParamLib.GetInstance();
			if( m_ParamLib != null)
			{
				lblSigma.Text = ParamLib.SIGMA;
				// The FWHM caption is rebuilt from the same sigma symbol so both captions always
				// match.
				lblFWHM.Text = "FWHM (2.35" + ParamLib.SIGMA +")"; 
				// SetParameter also creates m_Result, so ClearDatas relies on this branch having
				// run; without the parameter library m_Result stays null.
				SetParameter();
			}
		}

		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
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
		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_lblCutLevel = new ValueDispCtrl();
			this.m_TotalPowerLevel = new System.Windows.Forms.Label();
			this.m_MainPeakLevel = new System.Windows.Forms.Label();
			this.m_ndBLossModeCount = new System.Windows.Forms.Label();
			this.m_ModeSpacing = new System.Windows.Forms.Label();
			this.m_lblSigma = new System.Windows.Forms.Label();
			this.Scale_Level_Unit2 = new System.Windows.Forms.Label();
			this.Scale_Level_Unit1 = new System.Windows.Forms.Label();
			this.m_FWHM = new System.Windows.Forms.Label();
			this.m_MeanWavelength = new System.Windows.Forms.Label();
			this.m_MainPeakWavelength = new System.Windows.Forms.Label();
			this.Line = new System.Windows.Forms.Label();
			this.lblTest = new System.Windows.Forms.Label();
			this.lblModeSpacing = new System.Windows.Forms.Label();
			this.lblPeak = new System.Windows.Forms.Label();
			this.lblMeanWl = new System.Windows.Forms.Label();
			this.lblFWHM = new System.Windows.Forms.Label();
			this.lblTotalPower = new System.Windows.Forms.Label();
			this.lblnm1 = new System.Windows.Forms.Label();
			this.v = new System.Windows.Forms.Label();
			this.lbnm3 = new System.Windows.Forms.Label();
			this.lblMode1 = new System.Windows.Forms.Label();
			this.lblMode2 = new System.Windows.Forms.Label();
			this.lblSigma = new System.Windows.Forms.Label();
			this.lblnm4 = new System.Windows.Forms.Label();
			this.lblnm5 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_lblCutLevel
			// 
			this.m_lblCutLevel.BackColor = System.Drawing.Color.Black;
			this.m_lblCutLevel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblCutLevel.ForeColor = System.Drawing.Color.White;
			this.m_lblCutLevel.Location = new System.Drawing.Point(480, 24);
			this.m_lblCutLevel.Name = "m_lblCutLevel";
			this.m_lblCutLevel.Size = new System.Drawing.Size(32, 16);
			this.m_lblCutLevel.TabIndex = 51;
			// 
			// m_TotalPowerLevel
			// 
			this.m_TotalPowerLevel.BackColor = System.Drawing.SystemColors.InfoText;
			this.m_TotalPowerLevel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_TotalPowerLevel.ForeColor = System.Drawing.Color.White;
			this.m_TotalPowerLevel.Location = new System.Drawing.Point(136, 84);
			this.m_TotalPowerLevel.Name = "m_TotalPowerLevel";
			this.m_TotalPowerLevel.Size = new System.Drawing.Size(72, 16);
			this.m_TotalPowerLevel.TabIndex = 50;
			this.m_TotalPowerLevel.Text = "999.99";
			this.m_TotalPowerLevel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_MainPeakLevel
			// 
			this.m_MainPeakLevel.BackColor = System.Drawing.SystemColors.InfoText;
			this.m_MainPeakLevel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_MainPeakLevel.ForeColor = System.Drawing.Color.White;
			this.m_MainPeakLevel.Location = new System.Drawing.Point(248, 24);
			this.m_MainPeakLevel.Name = "m_MainPeakLevel";
			this.m_MainPeakLevel.Size = new System.Drawing.Size(56, 16);
			this.m_MainPeakLevel.TabIndex = 49;
			this.m_MainPeakLevel.Text = "99.99";
			this.m_MainPeakLevel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_ndBLossModeCount
			// 
			this.m_ndBLossModeCount.BackColor = System.Drawing.SystemColors.InfoText;
			this.m_ndBLossModeCount.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_ndBLossModeCount.ForeColor = System.Drawing.Color.White;
			this.m_ndBLossModeCount.Location = new System.Drawing.Point(568, 24);
			this.m_ndBLossModeCount.Name = "m_ndBLossModeCount";
			this.m_ndBLossModeCount.Size = new System.Drawing.Size(33, 16);
			this.m_ndBLossModeCount.TabIndex = 48;
			this.m_ndBLossModeCount.Text = "99";
			this.m_ndBLossModeCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_ModeSpacing
			// 
			this.m_ModeSpacing.BackColor = System.Drawing.SystemColors.InfoText;
			this.m_ModeSpacing.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_ModeSpacing.ForeColor = System.Drawing.Color.White;
			this.m_ModeSpacing.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.m_ModeSpacing.Location = new System.Drawing.Point(536, 44);
			this.m_ModeSpacing.Name = "m_ModeSpacing";
			this.m_ModeSpacing.Size = new System.Drawing.Size(80, 16);
			this.m_ModeSpacing.TabIndex = 47;
			this.m_ModeSpacing.Text = "9 999.999";
			this.m_ModeSpacing.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_lblSigma
			// 
			this.m_lblSigma.BackColor = System.Drawing.SystemColors.InfoText;
			this.m_lblSigma.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblSigma.ForeColor = System.Drawing.Color.White;
			this.m_lblSigma.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.m_lblSigma.Location = new System.Drawing.Point(552, 64);
			this.m_lblSigma.Name = "m_lblSigma";
			this.m_lblSigma.Size = new System.Drawing.Size(64, 16);
			this.m_lblSigma.TabIndex = 43;
			this.m_lblSigma.Text = "999.999";
			this.m_lblSigma.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// Scale_Level_Unit2
			// 
			this.Scale_Level_Unit2.BackColor = System.Drawing.SystemColors.InfoText;
			this.Scale_Level_Unit2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Scale_Level_Unit2.ForeColor = System.Drawing.Color.White;
			this.Scale_Level_Unit2.Location = new System.Drawing.Point(312, 24);
			this.Scale_Level_Unit2.Name = "Scale_Level_Unit2";
			this.Scale_Level_Unit2.Size = new System.Drawing.Size(50, 16);
			this.Scale_Level_Unit2.TabIndex = 40;
			this.Scale_Level_Unit2.Text = "dBm";
			this.Scale_Level_Unit2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Scale_Level_Unit1
			// 
			this.Scale_Level_Unit1.BackColor = System.Drawing.SystemColors.InfoText;
			this.Scale_Level_Unit1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Scale_Level_Unit1.ForeColor = System.Drawing.Color.White;
			this.Scale_Level_Unit1.Location = new System.Drawing.Point(216, 84);
			this.Scale_Level_Unit1.Name = "Scale_Level_Unit1";
			this.Scale_Level_Unit1.Size = new System.Drawing.Size(50, 16);
			this.Scale_Level_Unit1.TabIndex = 39;
			this.Scale_Level_Unit1.Text = "dBm";
			this.Scale_Level_Unit1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_FWHM
			// 
			this.m_FWHM.BackColor = System.Drawing.SystemColors.InfoText;
			this.m_FWHM.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_FWHM.ForeColor = System.Drawing.Color.White;
			this.m_FWHM.Location = new System.Drawing.Point(136, 64);
			this.m_FWHM.Name = "m_FWHM";
			this.m_FWHM.Size = new System.Drawing.Size(72, 16);
			this.m_FWHM.TabIndex = 33;
			this.m_FWHM.Text = "99.99";
			this.m_FWHM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_MeanWavelength
			// 
			this.m_MeanWavelength.BackColor = System.Drawing.SystemColors.InfoText;
			this.m_MeanWavelength.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_MeanWavelength.ForeColor = System.Drawing.Color.White;
			this.m_MeanWavelength.Location = new System.Drawing.Point(136, 44);
			this.m_MeanWavelength.Name = "m_MeanWavelength";
			this.m_MeanWavelength.Size = new System.Drawing.Size(72, 16);
			this.m_MeanWavelength.TabIndex = 32;
			this.m_MeanWavelength.Text = "9 999.999";
			this.m_MeanWavelength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_MainPeakWavelength
			// 
			this.m_MainPeakWavelength.BackColor = System.Drawing.SystemColors.InfoText;
			this.m_MainPeakWavelength.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_MainPeakWavelength.ForeColor = System.Drawing.Color.White;
			this.m_MainPeakWavelength.Location = new System.Drawing.Point(136, 24);
			this.m_MainPeakWavelength.Name = "m_MainPeakWavelength";
			this.m_MainPeakWavelength.Size = new System.Drawing.Size(72, 16);
			this.m_MainPeakWavelength.TabIndex = 31;
			this.m_MainPeakWavelength.Text = "9 999.999";
			this.m_MainPeakWavelength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// Line
			// 
			this.Line.BackColor = System.Drawing.Color.White;
			this.Line.ForeColor = System.Drawing.Color.White;
			this.Line.Location = new System.Drawing.Point(0, 8);
			this.Line.Name = "Line";
			this.Line.Size = new System.Drawing.Size(680, 1);
			this.Line.TabIndex = 78;
			this.Line.Text = "label1";
			// 
			// lblTest
			// 
			this.lblTest.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTest.ForeColor = System.Drawing.Color.White;
			this.lblTest.Location = new System.Drawing.Point(16, 0);
			this.lblTest.Name = "lblTest";
			this.lblTest.Size = new System.Drawing.Size(80, 16);
			this.lblTest.TabIndex = 79;
			this.lblTest.Text = "FP-LD Test";
			// 
			// lblModeSpacing
			// 
			this.lblModeSpacing.BackColor = System.Drawing.SystemColors.InfoText;
			this.lblModeSpacing.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblModeSpacing.ForeColor = System.Drawing.Color.White;
			this.lblModeSpacing.Location = new System.Drawing.Point(432, 44);
			this.lblModeSpacing.Name = "lblModeSpacing";
			this.lblModeSpacing.Size = new System.Drawing.Size(96, 16);
			this.lblModeSpacing.TabIndex = 80;
			this.lblModeSpacing.Text = "Mode Spacing";
			this.lblModeSpacing.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblPeak
			// 
			this.lblPeak.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPeak.Location = new System.Drawing.Point(48, 24);
			this.lblPeak.Name = "lblPeak";
			this.lblPeak.Size = new System.Drawing.Size(80, 16);
			this.lblPeak.TabIndex = 81;
			this.lblPeak.Text = "Peak";
			// 
			// lblMeanWl
			// 
			this.lblMeanWl.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblMeanWl.Location = new System.Drawing.Point(48, 44);
			this.lblMeanWl.Name = "lblMeanWl";
			this.lblMeanWl.Size = new System.Drawing.Size(80, 16);
			this.lblMeanWl.TabIndex = 82;
			this.lblMeanWl.Text = "Mean Wl";
			// 
			// lblFWHM
			// 
			this.lblFWHM.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblFWHM.Location = new System.Drawing.Point(48, 64);
			this.lblFWHM.Name = "lblFWHM";
			this.lblFWHM.Size = new System.Drawing.Size(104, 16);
			this.lblFWHM.TabIndex = 83;
			this.lblFWHM.Text = "FWHM (2.35σ)";
			// 
			// lblTotalPower
			// 
			this.lblTotalPower.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTotalPower.Location = new System.Drawing.Point(48, 84);
			this.lblTotalPower.Name = "lblTotalPower";
			this.lblTotalPower.Size = new System.Drawing.Size(88, 16);
			this.lblTotalPower.TabIndex = 84;
			this.lblTotalPower.Text = "Total Power";
			// 
			// lblnm1
			// 
			this.lblnm1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblnm1.Location = new System.Drawing.Point(216, 24);
			this.lblnm1.Name = "lblnm1";
			this.lblnm1.Size = new System.Drawing.Size(30, 16);
			this.lblnm1.TabIndex = 85;
			this.lblnm1.Text = "nm";
			// 
			// v
			// 
			this.v.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.v.Location = new System.Drawing.Point(216, 44);
			this.v.Name = "v";
			this.v.Size = new System.Drawing.Size(30, 16);
			this.v.TabIndex = 86;
			this.v.Text = "nm";
			// 
			// lbnm3
			// 
			this.lbnm3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbnm3.Location = new System.Drawing.Point(216, 64);
			this.lbnm3.Name = "lbnm3";
			this.lbnm3.Size = new System.Drawing.Size(30, 16);
			this.lbnm3.TabIndex = 87;
			this.lbnm3.Text = "nm";
			// 
			// lblMode1
			// 
			this.lblMode1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblMode1.Location = new System.Drawing.Point(432, 24);
			this.lblMode1.Name = "lblMode1";
			this.lblMode1.Size = new System.Drawing.Size(48, 16);
			this.lblMode1.TabIndex = 88;
			this.lblMode1.Text = "Mode(";
			// 
			// lblMode2
			// 
			this.lblMode2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblMode2.Location = new System.Drawing.Point(512, 24);
			this.lblMode2.Name = "lblMode2";
			this.lblMode2.Size = new System.Drawing.Size(32, 16);
			this.lblMode2.TabIndex = 89;
			this.lblMode2.Text = "dB)";
			// 
			// lblSigma
			// 
			this.lblSigma.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSigma.Location = new System.Drawing.Point(432, 64);
			this.lblSigma.Name = "lblSigma";
			this.lblSigma.Size = new System.Drawing.Size(30, 16);
			this.lblSigma.TabIndex = 90;
			this.lblSigma.Text = "σ";
			// 
			// lblnm4
			// 
			this.lblnm4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblnm4.Location = new System.Drawing.Point(616, 44);
			this.lblnm4.Name = "lblnm4";
			this.lblnm4.Size = new System.Drawing.Size(30, 16);
			this.lblnm4.TabIndex = 91;
			this.lblnm4.Text = "nm";
			// 
			// lblnm5
			// 
			this.lblnm5.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblnm5.Location = new System.Drawing.Point(616, 64);
			this.lblnm5.Name = "lblnm5";
			this.lblnm5.Size = new System.Drawing.Size(30, 16);
			this.lblnm5.TabIndex = 91;
			this.lblnm5.Text = "nm";
			// 
			// FPLDDispCtrl
			// 
			this.BackColor = System.Drawing.SystemColors.ControlText;
			this.Controls.Add(this.lblnm4);
			this.Controls.Add(this.lblSigma);
			this.Controls.Add(this.lblMode2);
			this.Controls.Add(this.lblMode1);
			this.Controls.Add(this.lbnm3);
			this.Controls.Add(this.v);
			this.Controls.Add(this.lblnm1);
			this.Controls.Add(this.lblTotalPower);
			this.Controls.Add(this.lblFWHM);
			this.Controls.Add(this.lblMeanWl);
			this.Controls.Add(this.lblPeak);
			this.Controls.Add(this.lblModeSpacing);
			this.Controls.Add(this.lblTest);
			this.Controls.Add(this.Line);
			this.Controls.Add(this.m_lblCutLevel);
			this.Controls.Add(this.m_TotalPowerLevel);
			this.Controls.Add(this.m_MainPeakLevel);
			this.Controls.Add(this.m_ndBLossModeCount);
			this.Controls.Add(this.m_ModeSpacing);
			this.Controls.Add(this.m_lblSigma);
			this.Controls.Add(this.Scale_Level_Unit2);
			this.Controls.Add(this.Scale_Level_Unit1);
			this.Controls.Add(this.m_FWHM);
			this.Controls.Add(this.m_MeanWavelength);
			this.Controls.Add(this.m_MainPeakWavelength);
			this.Controls.Add(this.lblnm5);
			this.ForeColor = System.Drawing.Color.White;
			this.Name = "FPLDDispCtrl";
			this.Size = new System.Drawing.Size(693, 112);
			this.ResumeLayout(false);

		}
		#endregion

		private void SetParameter()
		{
			// The cut level shown here is the level at which the mode count is taken, so it is
			// bound to the shared scale parameter rather than stored locally.
			m_lblCutLevel.ParameterSet(m_ParamLib.GetParameter(ParamDef.IDP_NUM_FP_LD_MODE_CUT_LEVEL),false);
			m_lblCutLevel.SetValueTextAlign(System.Drawing.ContentAlignment.MiddleCenter);
			// Passes the control's own width, 32 pixels from the designer, as the value width, so
			// the centred value uses the whole box.
			m_lblCutLevel.SetValueWidth(m_lblCutLevel.Width);
			m_Result = new ResultFPLD();
			Setdatas(m_Result);
		}


		public void Setdatas(ResultFPLD result)
		{
			// The caller's object is kept by reference, so ClearDatas later clears that same
			// instance.
			m_Result = result;
			// An invalid result is swapped for a fresh ResultFPLD, so the panel shows default
			// readings rather than stale or meaningless values.
			if(m_Result.bValid == false)
				m_Result = new ResultFPLD();

			// Labels change only here, so any other code that replaces m_Result must also call
			// SetResult afterwards.
			SetResult();
		}

		private void SetResult()
		{
			// Wavelength fields use 4 integer and 3 decimal digits, matching the "9 999.999"
			// placeholder width.
			m_MainPeakWavelength.Text = MeasureResultBase.GetStringValue(m_Result.DoubleMainPeakWave, 4, 3);
			// Each digit pair matches its label's placeholder: 2 and 2 fit "99.99", 3 and 2 below
			// fit the total power's "999.99", and 2 and 0 give the whole-number "99" of the mode
			// count.
			m_MainPeakLevel.Text = MeasureResultBase.GetStringValue(m_Result.MainPeakLevel, 2, 2);
			m_MeanWavelength.Text = MeasureResultBase.GetStringValue(m_Result.DoubleMeanWave, 4, 3);
			m_FWHM.Text = MeasureResultBase.GetStringValue(m_Result.DoubleFWHM2p35Sigma, 2, 3);
			m_TotalPowerLevel.Text = MeasureResultBase.GetStringValue(m_Result.TotalPower, 3, 2);
			m_ndBLossModeCount.Text = MeasureResultBase.GetStringValue(m_Result.NdbLossModeCount, 2, 0);
			m_ModeSpacing.Text = MeasureResultBase.GetStringValue(m_Result.DoubleModeSpacing, 4, 3);
			// Only one precision argument is given here, unlike the digit pairs used for the other
			// readings.
			m_lblSigma.Text = MeasureResultBase.GetStringValue(m_Result.DoubleSigma, 3);
		}

		public void ClearDatas()
		{
			// Clears the held result in place and redraws, so all readings reset together.
			m_Result.ClearDatas();
			SetResult();
		}
	}
}
