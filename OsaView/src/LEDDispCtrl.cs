/*
 * Shows one LED measurement result as a fixed panel of caption, value and unit labels on a dark
 * background. The constructor lays out the panel, binds two cut-level controls to one shared
 * parameter, and subscribes to k-sigma changes so the k label follows the setting. Setdatas keeps
 * the given ResultLED, swapping an invalid one for a default instance, and SetResult formats each
 * field into its label through MeasureResultBase.GetStringValue. ClearDatas clears the kept result
 * and redraws it, so it needs Setdatas to have run first, which the constructor only does when a
 * parameter library is present.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using OsaClassLibrary;
using AppMainPlatform;


namespace OsaView
{
	/// <summary>
	/// LED表示用UserControlクラス
	/// </summary>
	public class LEDDispCtrl : UserControl
	{

		private Label m_Sigma;
		private Label m_kSigmaWavelength;
		private Label m_FWHM;
		private Label m_MeanWavelengthFWHM;
		private Label m_MeanWavelengthThreshold;
		private Label m_MainPeakWavelength;
		private ValueDispCtrl m_lblCutLevel1;
		private ValueDispCtrl m_lblCutLevel2;
		private Label m_TotalPowerLevel;
		private Label m_PKDensity1nmLevel;
		private Label m_MainPeakLevel;
		private Label m_Cut_Level_Wavelength_Num;

		private Label lblTest;
		private Label Line;

		/// <summary>
		/// The result currently on screen: never an invalid one once set, and null until Setdatas
		/// first runs.
		/// </summary>
		private ResultLED m_Result;

		/// <summary>
		/// Shared instance supplying the cut level and the k-sigma value; it is read again on every
		/// k-sigma change.
		/// </summary>
		private ViewParamLib m_ParamLib;
		private Label lblPeak;
		private Label lblMean1;
		private Label lblMean2;
		private Label lblMeanFWHM;
		private Label lbldBWidth;
		private Label lblnm2;
		private Label lblnm3;
		private Label lbldBm1;
		private Label lblFWHM;
		private Label lblPkDens;
		private Label lblTotalPower;
		private Label lblsigma2;
		private Label lblnm4;
		private Label lblnm5;
		private Label m_lblDensUnit;
		private Label m_lblTotalPowerUnit;
		private Label lblnm1;
		private Label m_lblMainPeakUnit;
		private Label lblnm6;
		private Label m_lblKSigma;



		/// <summary>
		/// Designerで使う変数。使用しない。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public LEDDispCtrl()
		{
			InitializeComponent();
			// Fetched after InitializeComponent, because the code that follows writes to labels
			// created there.
			m_ParamLib = ViewParamLib.GetInstance();


			// Without a parameter library the cut-level controls stay unbound, the k label keeps
			// its designer text, and no result is shown.
			if (m_ParamLib != null)
			{
				// Replaces the designer text so the sigma sign comes from ParamLib.SIGMA in both
				// labels.
				lblFWHM.Text = "FWHM(2.35" + ParamLib.SIGMA + ")";
				lblsigma2.Text = ParamLib.SIGMA;
 
				SetParameter();
			}
		}
		/// <summary>
		/// 使用中のリソースを解放する
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード 
		/// <summary>
		/// Lays out three columns of caption, value and unit rows from y 24 to 88, 16 pixels apart;
		/// value labels start with placeholder text such as 999.99 until SetResult overwrites them.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_TotalPowerLevel = new System.Windows.Forms.Label();
			this.m_PKDensity1nmLevel = new System.Windows.Forms.Label();
			this.m_MainPeakLevel = new System.Windows.Forms.Label();
			this.m_Sigma = new System.Windows.Forms.Label();
			this.m_kSigmaWavelength = new System.Windows.Forms.Label();
			this.m_FWHM = new System.Windows.Forms.Label();
			this.m_Cut_Level_Wavelength_Num = new System.Windows.Forms.Label();
			this.m_MeanWavelengthFWHM = new System.Windows.Forms.Label();
			this.m_MeanWavelengthThreshold = new System.Windows.Forms.Label();
			this.m_MainPeakWavelength = new System.Windows.Forms.Label();
			this.lblTest = new System.Windows.Forms.Label();
			this.Line = new System.Windows.Forms.Label();
			this.m_lblCutLevel1 = new ValueDispCtrl();
			this.m_lblCutLevel2 = new ValueDispCtrl();
			this.lblPeak = new System.Windows.Forms.Label();
			this.lblMean1 = new System.Windows.Forms.Label();
			this.lblMean2 = new System.Windows.Forms.Label();
			this.lblMeanFWHM = new System.Windows.Forms.Label();
			this.lbldBWidth = new System.Windows.Forms.Label();
			this.lblnm1 = new System.Windows.Forms.Label();
			this.lblnm2 = new System.Windows.Forms.Label();
			this.lblnm3 = new System.Windows.Forms.Label();
			this.lbldBm1 = new System.Windows.Forms.Label();
			this.lblFWHM = new System.Windows.Forms.Label();
			this.lblPkDens = new System.Windows.Forms.Label();
			this.lblTotalPower = new System.Windows.Forms.Label();
			this.lblsigma2 = new System.Windows.Forms.Label();
			this.lblnm4 = new System.Windows.Forms.Label();
			this.m_lblDensUnit = new System.Windows.Forms.Label();
			this.m_lblTotalPowerUnit = new System.Windows.Forms.Label();
			this.lblnm5 = new System.Windows.Forms.Label();
			this.m_lblMainPeakUnit = new System.Windows.Forms.Label();
			this.lblnm6 = new System.Windows.Forms.Label();
			this.m_lblKSigma = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_TotalPowerLevel
			// 
			this.m_TotalPowerLevel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_TotalPowerLevel.ForeColor = System.Drawing.Color.White;
			this.m_TotalPowerLevel.Location = new System.Drawing.Point(504, 56);
			this.m_TotalPowerLevel.Name = "m_TotalPowerLevel";
			this.m_TotalPowerLevel.Size = new System.Drawing.Size(90, 20);
			this.m_TotalPowerLevel.TabIndex = 69;
			this.m_TotalPowerLevel.Text = "999.99";
			this.m_TotalPowerLevel.TextAlign = ContentAlignment.MiddleRight;
			// 
			// m_PKDensity1nmLevel
			// 
			this.m_PKDensity1nmLevel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_PKDensity1nmLevel.ForeColor = System.Drawing.Color.White;
			this.m_PKDensity1nmLevel.Location = new System.Drawing.Point(504, 40);
			this.m_PKDensity1nmLevel.Name = "m_PKDensity1nmLevel";
			this.m_PKDensity1nmLevel.Size = new System.Drawing.Size(90, 20);
			this.m_PKDensity1nmLevel.TabIndex = 68;
			this.m_PKDensity1nmLevel.Text = "999.99";
			this.m_PKDensity1nmLevel.TextAlign = ContentAlignment.MiddleRight;
			// 
			// m_MainPeakLevel
			//
			this.m_MainPeakLevel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_MainPeakLevel.ForeColor = System.Drawing.Color.White;
			this.m_MainPeakLevel.Location = new System.Drawing.Point(280, 24);
			this.m_MainPeakLevel.Name = "m_MainPeakLevel";
			this.m_MainPeakLevel.Size = new System.Drawing.Size(64, 16);
			this.m_MainPeakLevel.TabIndex = 67;
			this.m_MainPeakLevel.Text = "999.99";
			this.m_MainPeakLevel.TextAlign = ContentAlignment.MiddleRight;
			// 
			// m_Sigma
			// 
			this.m_Sigma.BackColor = System.Drawing.SystemColors.InfoText;
			this.m_Sigma.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_Sigma.ForeColor = System.Drawing.Color.White;
			this.m_Sigma.Location = new System.Drawing.Point(504, 88);
			this.m_Sigma.Name = "m_Sigma";
			this.m_Sigma.Size = new System.Drawing.Size(90, 20);
			this.m_Sigma.TabIndex = 66;
			this.m_Sigma.Text = "999.999";
			this.m_Sigma.TextAlign = ContentAlignment.MiddleRight;
			// 
			// m_kSigmaWavelength
			// 
			this.m_kSigmaWavelength.BackColor = System.Drawing.SystemColors.InfoText;
			this.m_kSigmaWavelength.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_kSigmaWavelength.ForeColor = System.Drawing.Color.White;
			this.m_kSigmaWavelength.Location = new System.Drawing.Point(488, 72);
			this.m_kSigmaWavelength.Name = "m_kSigmaWavelength";
			this.m_kSigmaWavelength.Size = new System.Drawing.Size(106, 20);
			this.m_kSigmaWavelength.TabIndex = 64;
			this.m_kSigmaWavelength.Text = "9 999.999 9";
			this.m_kSigmaWavelength.TextAlign = ContentAlignment.MiddleRight;
			// 
			// m_FWHM
			// 
			this.m_FWHM.BackColor = System.Drawing.SystemColors.InfoText;
			this.m_FWHM.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_FWHM.ForeColor = System.Drawing.Color.White;
			this.m_FWHM.Location = new System.Drawing.Point(504, 24);
			this.m_FWHM.Name = "m_FWHM";
			this.m_FWHM.Size = new System.Drawing.Size(90, 20);
			this.m_FWHM.TabIndex = 53;
			this.m_FWHM.Text = "9 999.999";
			this.m_FWHM.TextAlign = ContentAlignment.MiddleRight;
			// 
			// m_Cut_Level_Wavelength_Num
			// 
			this.m_Cut_Level_Wavelength_Num.BackColor = System.Drawing.SystemColors.InfoText;
			this.m_Cut_Level_Wavelength_Num.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_Cut_Level_Wavelength_Num.ForeColor = System.Drawing.Color.White;
			this.m_Cut_Level_Wavelength_Num.Location = new System.Drawing.Point(176, 72);
			this.m_Cut_Level_Wavelength_Num.Name = "m_Cut_Level_Wavelength_Num";
			this.m_Cut_Level_Wavelength_Num.Size = new System.Drawing.Size(72, 20);
			this.m_Cut_Level_Wavelength_Num.TabIndex = 45;
			this.m_Cut_Level_Wavelength_Num.Text = "9 999.999";
			this.m_Cut_Level_Wavelength_Num.TextAlign = ContentAlignment.MiddleRight;
			// 
			// m_MeanWavelengthFWHM
			// 
			this.m_MeanWavelengthFWHM.BackColor = System.Drawing.SystemColors.InfoText;
			this.m_MeanWavelengthFWHM.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_MeanWavelengthFWHM.ForeColor = System.Drawing.Color.White;
			this.m_MeanWavelengthFWHM.Location = new System.Drawing.Point(176, 56);
			this.m_MeanWavelengthFWHM.Name = "m_MeanWavelengthFWHM";
			this.m_MeanWavelengthFWHM.Size = new System.Drawing.Size(72, 20);
			this.m_MeanWavelengthFWHM.TabIndex = 44;
			this.m_MeanWavelengthFWHM.Text = "9 999.999";
			this.m_MeanWavelengthFWHM.TextAlign = ContentAlignment.MiddleRight;
			// 
			// m_MeanWavelengthThreshold
			// 
			this.m_MeanWavelengthThreshold.BackColor = System.Drawing.SystemColors.InfoText;
			this.m_MeanWavelengthThreshold.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_MeanWavelengthThreshold.ForeColor = System.Drawing.Color.White;
			this.m_MeanWavelengthThreshold.Location = new System.Drawing.Point(176, 40);
			this.m_MeanWavelengthThreshold.Name = "m_MeanWavelengthThreshold";
			this.m_MeanWavelengthThreshold.Size = new System.Drawing.Size(72, 20);
			this.m_MeanWavelengthThreshold.TabIndex = 43;
			this.m_MeanWavelengthThreshold.Text = "9 999.999";
			this.m_MeanWavelengthThreshold.TextAlign = ContentAlignment.MiddleRight;
			// 
			// m_MainPeakWavelength
			// 
			this.m_MainPeakWavelength.BackColor = System.Drawing.SystemColors.InfoText;
			this.m_MainPeakWavelength.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_MainPeakWavelength.ForeColor = System.Drawing.Color.White;
			this.m_MainPeakWavelength.Location = new System.Drawing.Point(176, 24);
			this.m_MainPeakWavelength.Name = "m_MainPeakWavelength";
			this.m_MainPeakWavelength.Size = new System.Drawing.Size(72, 20);
			this.m_MainPeakWavelength.TabIndex = 42;
			this.m_MainPeakWavelength.Text = "9 999.999";
			this.m_MainPeakWavelength.TextAlign = ContentAlignment.MiddleRight;
			// 
			// lblTest
			// 
			this.lblTest.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTest.ForeColor = System.Drawing.Color.White; 
			this.lblTest.Location = new System.Drawing.Point(16, 0);
			this.lblTest.Name = "lblTest";
			this.lblTest.Size = new System.Drawing.Size(64, 16);
			this.lblTest.TabIndex = 81;
			this.lblTest.Text = "LED Test";
			this.Line.BackColor = System.Drawing.Color.White;
			this.Line.ForeColor = System.Drawing.Color.White;
			
			this.Line.Location = new System.Drawing.Point(0, 8);
			this.Line.Name = "Line";
			this.Line.Size = new System.Drawing.Size(680, 1);
			this.Line.TabIndex = 80;
			this.Line.Text = "label1";
			this.m_lblCutLevel1.BackColor = System.Drawing.Color.Black;
			this.m_lblCutLevel1.ForeColor = System.Drawing.Color.White;
			this.m_lblCutLevel1.Location = new System.Drawing.Point(104, 40);
			this.m_lblCutLevel1.Name = "m_lblCutLevel1";
			this.m_lblCutLevel1.Size = new System.Drawing.Size(32, 16);
			this.m_lblCutLevel1.TabIndex = 82;
			this.m_lblCutLevel2.BackColor = System.Drawing.Color.Black;
			this.m_lblCutLevel2.ForeColor = System.Drawing.Color.White;
			this.m_lblCutLevel2.Location = new System.Drawing.Point(32, 72);
			this.m_lblCutLevel2.Name = "m_lblCutLevel2";
			this.m_lblCutLevel2.Size = new System.Drawing.Size(42, 16);
			this.m_lblCutLevel2.TabIndex = 83;
			// 
			// lblPeak
			// 
			this.lblPeak.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPeak.ForeColor = System.Drawing.Color.White;
			this.lblPeak.Location = new System.Drawing.Point(32, 24);
			this.lblPeak.Name = "lblPeak";
			this.lblPeak.Size = new System.Drawing.Size(56, 16);
			this.lblPeak.TabIndex = 85;
			this.lblPeak.Text = "Peak";
			// 
			// lblMean1
			// 
			this.lblMean1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMean1.ForeColor = System.Drawing.Color.White;
			this.lblMean1.Location = new System.Drawing.Point(32, 40);
			this.lblMean1.Name = "lblMean1";
			this.lblMean1.Size = new System.Drawing.Size(72, 16);
			this.lblMean1.TabIndex = 86;
			this.lblMean1.Text = "Mean Wl  (";
			// 
			// lblMean2
			// 
			this.lblMean2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMean2.ForeColor = System.Drawing.Color.White;
			this.lblMean2.Location = new System.Drawing.Point(136, 40);
			this.lblMean2.Name = "lblMean2";
			this.lblMean2.Size = new System.Drawing.Size(42, 16);
			this.lblMean2.TabIndex = 87;
			this.lblMean2.Text = "dB  )";
			// 
			// lblMeanFWHM
			// 
			this.lblMeanFWHM.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMeanFWHM.ForeColor = System.Drawing.Color.White;
			this.lblMeanFWHM.Location = new System.Drawing.Point(32, 56);
			this.lblMeanFWHM.Name = "lblMeanFWHM";
			this.lblMeanFWHM.Size = new System.Drawing.Size(136, 16);
			this.lblMeanFWHM.TabIndex = 88;
			this.lblMeanFWHM.Text = "Mean Wl  ( FWHM )";
			// 
			// lbldBWidth
			// 
			this.lbldBWidth.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbldBWidth.ForeColor = System.Drawing.Color.White;
			this.lbldBWidth.Location = new System.Drawing.Point(72, 72);
			this.lbldBWidth.Name = "lbldBWidth";
			this.lbldBWidth.Size = new System.Drawing.Size(72, 16);
			this.lbldBWidth.TabIndex = 89;
			this.lbldBWidth.Text = "dB Width";
			// 
			// lblnm1
			// 
			this.lblnm1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblnm1.ForeColor = System.Drawing.Color.White;
			this.lblnm1.Location = new System.Drawing.Point(256, 24);
			this.lblnm1.Name = "lblnm1";
			this.lblnm1.Size = new System.Drawing.Size(26, 16);
			this.lblnm1.TabIndex = 90;
			this.lblnm1.Text = "nm";
			// 
			// lblnm2 
			// 
			this.lblnm2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblnm2.ForeColor = System.Drawing.Color.White;
			this.lblnm2.Location = new System.Drawing.Point(256, 40);
			this.lblnm2.Name = "lblnm2";
			this.lblnm2.Size = new System.Drawing.Size(26, 16);
			this.lblnm2.TabIndex = 91;
			this.lblnm2.Text = "nm";
			// 
			// lblnm3
			// 
			this.lblnm3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblnm3.ForeColor = System.Drawing.Color.White;
			this.lblnm3.Location = new System.Drawing.Point(256, 56);
			this.lblnm3.Name = "lblnm3";
			this.lblnm3.Size = new System.Drawing.Size(26, 16);
			this.lblnm3.TabIndex = 92;
			this.lblnm3.Text = "nm";
			// 
			// lbldBm1
			// 
			this.lbldBm1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbldBm1.ForeColor = System.Drawing.Color.White;
			this.lbldBm1.Location = new System.Drawing.Point(256, 72);
			this.lbldBm1.Name = "lbldBm1";
			this.lbldBm1.Size = new System.Drawing.Size(40, 16);
			this.lbldBm1.TabIndex = 93;
			this.lbldBm1.Text = "nm";
			// 
			// lblFWHM
			// 
			this.lblFWHM.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFWHM.ForeColor = System.Drawing.Color.White;
			this.lblFWHM.Location = new System.Drawing.Point(424, 24);
			this.lblFWHM.Name = "lblFWHM";
			this.lblFWHM.Size = new System.Drawing.Size(96, 16);
			this.lblFWHM.TabIndex = 95;
			this.lblFWHM.Text = "FWHM(2.35σ)";
			// 
			// lblPkDens
			// 
			this.lblPkDens.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPkDens.ForeColor = System.Drawing.Color.White;
			this.lblPkDens.Location = new System.Drawing.Point(424, 40);
			this.lblPkDens.Name = "lblPkDens";
			this.lblPkDens.Size = new System.Drawing.Size(96, 16);
			this.lblPkDens.TabIndex = 96;
			this.lblPkDens.Text = "PkDens(/1nm)";
			// 
			// lblTotalPower
			// 
			this.lblTotalPower.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTotalPower.ForeColor = System.Drawing.Color.White;
			this.lblTotalPower.Location = new System.Drawing.Point(424, 56);
			this.lblTotalPower.Name = "lblTotalPower";
			this.lblTotalPower.Size = new System.Drawing.Size(96, 16);
			this.lblTotalPower.TabIndex = 97;
			this.lblTotalPower.Text = "Total Power";
			// 
			// lblsigma2
			// 
			this.lblsigma2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblsigma2.ForeColor = System.Drawing.Color.White;
			this.lblsigma2.Location = new System.Drawing.Point(424, 88);
			this.lblsigma2.Name = "lblsigma2";
			this.lblsigma2.Size = new System.Drawing.Size(22, 16);
			this.lblsigma2.TabIndex = 99;
			this.lblsigma2.Text = "σ";
			// 
			// lblnm4
			// 
			this.lblnm4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblnm4.ForeColor = System.Drawing.Color.White;
			this.lblnm4.Location = new System.Drawing.Point(600, 24);
			this.lblnm4.Name = "lblnm4";
			this.lblnm4.Size = new System.Drawing.Size(26, 16);
			this.lblnm4.TabIndex = 100;
			this.lblnm4.Text = "nm";
			// 
			// m_lblDensUnit
			// 
			this.m_lblDensUnit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblDensUnit.ForeColor = System.Drawing.Color.White;
			this.m_lblDensUnit.Location = new System.Drawing.Point(600, 40);
			this.m_lblDensUnit.Name = "m_lblDensUnit";
			this.m_lblDensUnit.Size = new System.Drawing.Size(40, 16);
			this.m_lblDensUnit.TabIndex = 101;
			this.m_lblDensUnit.Text = "dBm";
			// 
			// m_lblTotalPowerUnit
			// 
			this.m_lblTotalPowerUnit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblTotalPowerUnit.ForeColor = System.Drawing.Color.White;
			this.m_lblTotalPowerUnit.Location = new System.Drawing.Point(600, 56);
			this.m_lblTotalPowerUnit.Name = "m_lblTotalPowerUnit";
			this.m_lblTotalPowerUnit.Size = new System.Drawing.Size(40, 16);
			this.m_lblTotalPowerUnit.TabIndex = 1;
			this.m_lblTotalPowerUnit.Text = "dBm";
			// 
			// lblnm5
			// 
			this.lblnm5.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblnm5.ForeColor = System.Drawing.Color.White;
			this.lblnm5.Location = new System.Drawing.Point(600, 72);
			this.lblnm5.Name = "lblnm5";
			this.lblnm5.Size = new System.Drawing.Size(32, 16);
			this.lblnm5.TabIndex = 0;
			this.lblnm5.Text = "nm";
			// 
			// m_lblMainPeakUnit
			// 
			this.m_lblMainPeakUnit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblMainPeakUnit.ForeColor = System.Drawing.Color.White;
			this.m_lblMainPeakUnit.Location = new System.Drawing.Point(344, 24);
			this.m_lblMainPeakUnit.Name = "m_lblMainPeakUnit";
			this.m_lblMainPeakUnit.Size = new System.Drawing.Size(40, 16);
			this.m_lblMainPeakUnit.TabIndex = 102;
			this.m_lblMainPeakUnit.Text = "dBm";
			// 
			// lblnm6
			// 
			this.lblnm6.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblnm6.ForeColor = System.Drawing.Color.White;
			this.lblnm6.Location = new System.Drawing.Point(600, 88);
			this.lblnm6.Name = "lblnm6";
			this.lblnm6.Size = new System.Drawing.Size(32, 16);
			this.lblnm6.TabIndex = 0;
			this.lblnm6.Text = "nm";
			// 
			// m_lblKSigma
			// 
			this.m_lblKSigma.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblKSigma.ForeColor = System.Drawing.Color.White;
			this.m_lblKSigma.Location = new System.Drawing.Point(424, 72);
			this.m_lblKSigma.Name = "m_lblKSigma";
			this.m_lblKSigma.Size = new System.Drawing.Size(48, 16);
			this.m_lblKSigma.TabIndex = 103;
			this.m_lblKSigma.Text = "99.99";
			this.m_lblKSigma.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// LEDDispCtrl
			// 
			this.BackColor = System.Drawing.SystemColors.InfoText;
			this.Controls.Add(this.m_lblKSigma);
			this.Controls.Add(this.m_lblMainPeakUnit);
			this.Controls.Add(this.lblnm5);
			this.Controls.Add(this.m_lblTotalPowerUnit);
			this.Controls.Add(this.m_lblDensUnit);
			this.Controls.Add(this.lblnm4);
			this.Controls.Add(this.lblsigma2);
			this.Controls.Add(this.lblTotalPower);
			this.Controls.Add(this.lblPkDens);
			this.Controls.Add(this.lblFWHM);
			this.Controls.Add(this.lbldBm1);
			this.Controls.Add(this.lblnm3);
			this.Controls.Add(this.lblnm2);
			this.Controls.Add(this.lblnm1);
			this.Controls.Add(this.lbldBWidth);
			this.Controls.Add(this.lblMeanFWHM);
			this.Controls.Add(this.lblMean2);
			this.Controls.Add(this.lblMean1);
			this.Controls.Add(this.lblPeak);
			this.Controls.Add(this.m_lblCutLevel2);
			this.Controls.Add(this.m_lblCutLevel1);
			this.Controls.Add(this.lblTest);
			this.Controls.Add(this.Line);
			this.Controls.Add(this.m_TotalPowerLevel);
			this.Controls.Add(this.m_PKDensity1nmLevel);
			this.Controls.Add(this.m_MainPeakLevel);
			this.Controls.Add(this.m_Sigma);
			this.Controls.Add(this.m_kSigmaWavelength);
			this.Controls.Add(this.m_FWHM);
			this.Controls.Add(this.m_Cut_Level_Wavelength_Num);
			this.Controls.Add(this.m_MeanWavelengthFWHM);
			this.Controls.Add(this.m_MeanWavelengthThreshold);
			this.Controls.Add(this.m_MainPeakWavelength);
			this.Controls.Add(this.lblnm6);
			this.Name = "LEDDispCtrl";
			this.Size = new System.Drawing.Size(693, 112);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// パラメータの設定
		/// </summary>
		private void SetParameter()
		{
			// Both cut-level controls show the same PARAM_CUTLINE value, once beside the mean
			// wavelength and once beside the dB width, each with its own alignment.
			m_lblCutLevel1.ParameterSet(m_ParamLib.GetParameter(ParamDef.IDP_NUM_LED_NDB_WIDTH_LEVEL	) , false);
			m_lblCutLevel1.SetValueTextAlign(ContentAlignment.MiddleCenter);
			m_lblCutLevel1.SetValueWidth(m_lblCutLevel1.Width);

			m_lblCutLevel2.ParameterSet(m_ParamLib.GetParameter(ParamDef.IDP_NUM_LED_NDB_WIDTH_LEVEL	) , false);
			m_lblCutLevel2.SetValueTextAlign(ContentAlignment.MiddleLeft);

			// Registers for k-sigma changes so the k label follows the setting; the direct call
			// after it fills the label once at start, since no notification has fired yet.
			m_ParamLib.GetParameter(ParamDef.IDP_NUM_LED_K_SIGMA).AddAfterNotification(new AfterFuncDelegate(SetKSigma));
			// The arguments are dummies, since SetKSigma reads the current value itself.
			SetKSigma(0,null);

			// Fills the panel with default values before any measurement arrives.
			ResultLED result = new ResultLED();

			Setdatas(result);
		}

		/// <summary>
		/// Matches AfterFuncDelegate, but ignores id and newvalue and reads the setting from
		/// m_ParamLib instead.
		/// </summary>
		private void SetKSigma(long id, object newvalue)
		{
			// The k value is shown with two decimals and the sigma sign, such as 2.00σ.
			m_lblKSigma.Text = m_ParamLib.GetParamDouble(ParamDef.IDP_NUM_LED_K_SIGMA).ToString("0.00") + OsaClassLibrary.ParamLib.SIGMA;
		}



		/// <summary>
		/// 結果をセットするとともに表示を行う
		/// </summary>
		public void Setdatas(ResultLED result)
		{
			//保持しておく
			m_Result = result;

			//無効だったら初期値を入れて表示させておく
			if (m_Result.bValid == false)
			{
				// An invalid result is swapped for a fresh ResultLED, so the panel shows default
				// values and never the invalid one's fields.
				m_Result = new ResultLED();
			}
			//表示
			SetResult();
		}

		/// <summary>
		/// 持っているデータで表示する
		/// </summary>
		private void SetResult()
		{
			// Wavelength and width values all pass 4,3 to GetStringValue, while the dBm levels
			// (main peak, total power, peak density) pass 3,2.
			m_kSigmaWavelength.Text = MeasureResultBase.GetStringValue(m_Result.DoubleKSigma,4,3);
			m_FWHM.Text = MeasureResultBase.GetStringValue(m_Result.DoubleFWHM2p35Sigma,4,3);//2.35σの値です
			// The Mean Wl (FWHM) row shows DoubleFWHM, and the row above it shows DoubleMeanWave.
			m_MeanWavelengthFWHM.Text = MeasureResultBase.GetStringValue(m_Result.DoubleFWHM,4,3);
			m_MeanWavelengthThreshold.Text = MeasureResultBase.GetStringValue(m_Result.DoubleMeanWave,4,3);
			m_MainPeakWavelength.Text = MeasureResultBase.GetStringValue(m_Result.DoubleMainPeakWave,4,3);
			m_MainPeakLevel.Text = MeasureResultBase.GetStringValue(m_Result.MainPeakLevel,3,2);
			
			// Sigma takes only one format argument, unlike the other values.
			m_Sigma.Text = MeasureResultBase.GetStringValue(m_Result.DoubleSigma, 3);
			// This label sits in the dB Width row beside m_lblCutLevel2, so it goes with the cut
			// level shown there.
			m_Cut_Level_Wavelength_Num.Text = MeasureResultBase.GetStringValue(m_Result.DoubleCutLevelWidth,4,3);

			m_TotalPowerLevel.Text = MeasureResultBase.GetStringValue(m_Result.TotalPower,3,2);


			m_PKDensity1nmLevel.Text = MeasureResultBase.GetStringValue(m_Result.PeakDens1nm,3,2);




		}

		/// <summary>
		/// 結果をクリアして表示する
		/// </summary>
		public void ClearDatas()
		{
			// Clears the held result in place, so the object last passed to Setdatas is cleared
			// too when it was valid.
			m_Result.ClearDatas();
			// Redraws every label from the cleared values.
			SetResult();
		}
	}
}
