/*
 * Shows a WDM SNR measurement result: gain variation, slice level, peak count, and a page of up to
 * eight per-peak rows set out in two columns of four. The constructor builds the layout. When the
 * view parameter library is available, SetParameter then collects the row controls, binds the
 * header displays to parameters and registers change handlers. Setdatas fetches and caches the
 * result, and SetResult fills the summary labels before redrawing the table and the SNR headings.
 * Later parameter changes rerun only the handler tied to them, and all of these handlers read the
 * current parameter values directly instead of using their arguments.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AppMainPlatform;
using ClassLibrary;
using DCntlLibraryCs;
using OsaClassLibrary;

namespace OsaView.Application
{
	public class SNRDispCtrl : UserControl
	{
		/// <summary>
		/// Its count of 8 equals the number of row controls, the length of m_SNRDatas and the loop
		/// bound in SetResultTable.
		/// </summary>
		private enum SNRDataEnum
		{
			count = 8
		}

		private Label m_lblGainVari;

		private Label m_lblNormilze1;

		private Label m_lblNormalize2;

		private Label m_lblSliceLevelResult;

		private Label m_lblPeakCount;

		private Label lbldBm;

		private Label lblPeakCount;

		private DisplayLabel m_lblNoisePositionUnit;

		private ValueDispCtrl m_PeakSliceLevel;

		private ValueDispCtrl m_lblDipType;

		private DispValueDispCtrl m_lblDaltaLambda;

		private SNRData snrData1;

		private SNRData snrData2;

		private SNRData snrData3;

		private SNRData snrData4;

		private SNRData snrData5;

		private SNRData snrData6;

		private SNRData snrData7;

		private SNRData snrData8;

		private DisplayLabel m_lblRambda;

		private Label lblGainVari;

		private Label lbldB2;

		private Label lblTitle1;

		private Label lblTitle2;

		private Label lblTitle3;

		private Label Line;

		private Label lblSLevel;

		private Label lbldB;

		private Label lblTest;

		/// <summary>
		/// Written only by Setdatas. SetResult and SetResultTable read this cached result, so a
		/// page change redraws from the last fetched result.
		/// </summary>
		protected ResultWDM m_Result;

		protected ViewParamLib m_ParamLib;

		/// <summary>
		/// Slots 0 to 3 hold the left column of rows, placed at x 0 with y from 48 to 96. Slots 4
		/// to 7 hold the right column, placed at x 352. Every entry stays null until SetParameter
		/// fills it.
		/// </summary>
		private SNRData[] m_SNRDatas = new SNRData[8];

		/// <summary>
		/// Heading text used when resolution normalisation is off.
		/// </summary>
		private string ResoNorm_Off = "SNR";

		private Container components = null;

		private DispValueDispCtrl m_SigmaPowBW;

		private DisplayLabel m_SigmaPow;

		private DisplayLabel m_SigmaPowUnit;

		private Label lblSignalLevel;

		private ValueDispCtrl m_SignalLevel;

		private Label m_NoiseType;

		private DisplayLabel m_Fitting;

		private DispValueDispCtrl m_FittingType;

		private Label lblNoiseType;

		private Label label1;

		public SNRDispCtrl()
		{
			InitializeComponent();
			m_ParamLib = ViewParamLib.GetInstance();
			// With no parameter library, no handlers are registered and the row array stays empty.
			if (m_ParamLib != null)
			{
				SetParameter();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lblTest = new System.Windows.Forms.Label();
			this.m_lblDipType = new ValueDispCtrl();
			this.m_lblGainVari = new System.Windows.Forms.Label();
			this.m_lblNormilze1 = new System.Windows.Forms.Label();
			this.m_lblNormalize2 = new System.Windows.Forms.Label();
			this.snrData1 = new OsaView.Application.SNRData();
			this.snrData2 = new OsaView.Application.SNRData();
			this.snrData3 = new OsaView.Application.SNRData();
			this.snrData4 = new OsaView.Application.SNRData();
			this.snrData5 = new OsaView.Application.SNRData();
			this.snrData6 = new OsaView.Application.SNRData();
			this.snrData7 = new OsaView.Application.SNRData();
			this.snrData8 = new OsaView.Application.SNRData();
			this.lblGainVari = new System.Windows.Forms.Label();
			this.lbldB2 = new System.Windows.Forms.Label();
			this.m_lblRambda = new DisplayLabel();
			this.lblTitle1 = new System.Windows.Forms.Label();
			this.lblTitle2 = new System.Windows.Forms.Label();
			this.lblTitle3 = new System.Windows.Forms.Label();
			this.Line = new System.Windows.Forms.Label();
			this.m_lblSliceLevelResult = new System.Windows.Forms.Label();
			this.m_PeakSliceLevel = new ValueDispCtrl();
			this.m_lblPeakCount = new System.Windows.Forms.Label();
			this.lblSLevel = new System.Windows.Forms.Label();
			this.lbldB = new System.Windows.Forms.Label();
			this.lbldBm = new System.Windows.Forms.Label();
			this.m_lblDaltaLambda = new DispValueDispCtrl();
			this.m_lblNoisePositionUnit = new DisplayLabel();
			this.lblPeakCount = new System.Windows.Forms.Label();
			this.m_SigmaPowBW = new DispValueDispCtrl();
			this.m_SigmaPow = new DisplayLabel();
			this.m_SigmaPowUnit = new DisplayLabel();
			this.lblSignalLevel = new System.Windows.Forms.Label();
			this.m_SignalLevel = new ValueDispCtrl();
			this.m_NoiseType = new System.Windows.Forms.Label();
			this.m_Fitting = new DisplayLabel();
			this.m_FittingType = new DispValueDispCtrl();
			this.lblNoiseType = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			base.SuspendLayout();
			this.lblTest.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblTest.ForeColor = System.Drawing.Color.White;
			this.lblTest.Location = new System.Drawing.Point(16, 0);
			this.lblTest.Name = "lblTest";
			this.lblTest.Size = new System.Drawing.Size(36, 16);
			this.lblTest.TabIndex = 79;
			this.lblTest.Text = "SNR";
			this.m_lblDipType.BackColor = System.Drawing.Color.Black;
			this.m_lblDipType.Location = new System.Drawing.Point(312, 16);
			this.m_lblDipType.Name = "m_lblDipType";
			this.m_lblDipType.Size = new System.Drawing.Size(72, 16);
			this.m_lblDipType.TabIndex = 82;
			this.m_lblGainVari.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.m_lblGainVari.ForeColor = System.Drawing.Color.White;
			this.m_lblGainVari.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.m_lblGainVari.Location = new System.Drawing.Point(100, 16);
			this.m_lblGainVari.Name = "m_lblGainVari";
			this.m_lblGainVari.Size = new System.Drawing.Size(64, 16);
			this.m_lblGainVari.TabIndex = 86;
			this.m_lblGainVari.Text = "999.99";
			this.m_lblGainVari.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.m_lblNormilze1.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.m_lblNormilze1.ForeColor = System.Drawing.Color.White;
			this.m_lblNormilze1.Location = new System.Drawing.Point(208, 32);
			this.m_lblNormilze1.Name = "m_lblNormilze1";
			this.m_lblNormilze1.Size = new System.Drawing.Size(100, 16);
			this.m_lblNormilze1.TabIndex = 87;
			this.m_lblNormilze1.Text = "SNR nm";
			this.m_lblNormilze1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_lblNormalize2.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.m_lblNormalize2.ForeColor = System.Drawing.Color.White;
			this.m_lblNormalize2.Location = new System.Drawing.Point(560, 32);
			this.m_lblNormalize2.Name = "m_lblNormalize2";
			this.m_lblNormalize2.Size = new System.Drawing.Size(100, 16);
			this.m_lblNormalize2.TabIndex = 88;
			this.m_lblNormalize2.Text = "SNR nm";
			this.m_lblNormalize2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.snrData1.BackColor = System.Drawing.SystemColors.ControlText;
			this.snrData1.Location = new System.Drawing.Point(0, 48);
			this.snrData1.Name = "snrData1";
			this.snrData1.Size = new System.Drawing.Size(328, 16);
			this.snrData1.TabIndex = 89;
			this.snrData2.BackColor = System.Drawing.SystemColors.ControlText;
			this.snrData2.Location = new System.Drawing.Point(0, 64);
			this.snrData2.Name = "snrData2";
			this.snrData2.Size = new System.Drawing.Size(328, 16);
			this.snrData2.TabIndex = 90;
			this.snrData3.BackColor = System.Drawing.SystemColors.ControlText;
			this.snrData3.Location = new System.Drawing.Point(0, 80);
			this.snrData3.Name = "snrData3";
			this.snrData3.Size = new System.Drawing.Size(328, 16);
			this.snrData3.TabIndex = 91;
			this.snrData4.BackColor = System.Drawing.SystemColors.ControlText;
			this.snrData4.Location = new System.Drawing.Point(0, 96);
			this.snrData4.Name = "snrData4";
			this.snrData4.Size = new System.Drawing.Size(328, 16);
			this.snrData4.TabIndex = 92;
			this.snrData5.BackColor = System.Drawing.SystemColors.ControlText;
			this.snrData5.Location = new System.Drawing.Point(352, 48);
			this.snrData5.Name = "snrData5";
			this.snrData5.Size = new System.Drawing.Size(328, 16);
			this.snrData5.TabIndex = 93;
			this.snrData6.BackColor = System.Drawing.SystemColors.ControlText;
			this.snrData6.Location = new System.Drawing.Point(352, 64);
			this.snrData6.Name = "snrData6";
			this.snrData6.Size = new System.Drawing.Size(328, 16);
			this.snrData6.TabIndex = 94;
			this.snrData7.BackColor = System.Drawing.SystemColors.ControlText;
			this.snrData7.Location = new System.Drawing.Point(352, 80);
			this.snrData7.Name = "snrData7";
			this.snrData7.Size = new System.Drawing.Size(328, 16);
			this.snrData7.TabIndex = 95;
			this.snrData8.BackColor = System.Drawing.SystemColors.ControlText;
			this.snrData8.Location = new System.Drawing.Point(352, 96);
			this.snrData8.Name = "snrData8";
			this.snrData8.Size = new System.Drawing.Size(328, 16);
			this.snrData8.TabIndex = 96;
			this.lblGainVari.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblGainVari.ForeColor = System.Drawing.Color.White;
			this.lblGainVari.Location = new System.Drawing.Point(24, 16);
			this.lblGainVari.Name = "lblGainVari";
			this.lblGainVari.Size = new System.Drawing.Size(72, 16);
			this.lblGainVari.TabIndex = 111;
			this.lblGainVari.Text = "Gain Vari";
			this.lbldB2.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lbldB2.ForeColor = System.Drawing.Color.White;
			this.lbldB2.Location = new System.Drawing.Point(164, 16);
			this.lbldB2.Name = "lbldB2";
			this.lbldB2.Size = new System.Drawing.Size(24, 16);
			this.lbldB2.TabIndex = 112;
			this.lbldB2.Text = "dB";
			this.lbldB2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_lblRambda.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.m_lblRambda.ForeColor = System.Drawing.Color.White;
			this.m_lblRambda.Location = new System.Drawing.Point(456, 16);
			this.m_lblRambda.Name = "m_lblRambda";
			this.m_lblRambda.Size = new System.Drawing.Size(112, 16);
			this.m_lblRambda.TabIndex = 113;
			this.m_lblRambda.Text = "Noise Position";
			this.m_lblRambda.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblTitle1.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblTitle1.ForeColor = System.Drawing.Color.White;
			this.lblTitle1.Location = new System.Drawing.Point(-8, 32);
			this.lblTitle1.Name = "lblTitle1";
			this.lblTitle1.Size = new System.Drawing.Size(216, 16);
			this.lblTitle1.TabIndex = 114;
			this.lblTitle1.Text = "    No.       Wl(nm)        Level(dBm)";
			this.lblTitle2.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblTitle2.ForeColor = System.Drawing.Color.White;
			this.lblTitle2.Location = new System.Drawing.Point(300, 32);
			this.lblTitle2.Name = "lblTitle2";
			this.lblTitle2.Size = new System.Drawing.Size(32, 16);
			this.lblTitle2.TabIndex = 115;
			this.lblTitle2.Text = "L/R";
			this.lblTitle3.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblTitle3.ForeColor = System.Drawing.Color.White;
			this.lblTitle3.Location = new System.Drawing.Point(648, 32);
			this.lblTitle3.Name = "lblTitle3";
			this.lblTitle3.Size = new System.Drawing.Size(40, 16);
			this.lblTitle3.TabIndex = 116;
			this.lblTitle3.Text = " L/R";
			this.Line.BackColor = System.Drawing.Color.White;
			this.Line.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.Line.ForeColor = System.Drawing.Color.Black;
			this.Line.Location = new System.Drawing.Point(0, 8);
			this.Line.Name = "Line";
			this.Line.Size = new System.Drawing.Size(68, 1);
			this.Line.TabIndex = 78;
			this.m_lblSliceLevelResult.BackColor = System.Drawing.Color.Black;
			this.m_lblSliceLevelResult.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.m_lblSliceLevelResult.ForeColor = System.Drawing.Color.White;
			this.m_lblSliceLevelResult.Location = new System.Drawing.Point(433, 0);
			this.m_lblSliceLevelResult.Name = "m_lblSliceLevelResult";
			this.m_lblSliceLevelResult.Size = new System.Drawing.Size(64, 16);
			this.m_lblSliceLevelResult.TabIndex = 104;
			this.m_lblSliceLevelResult.Text = "999.99";
			this.m_lblSliceLevelResult.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.m_PeakSliceLevel.BackColor = System.Drawing.Color.Black;
			this.m_PeakSliceLevel.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.m_PeakSliceLevel.ForeColor = System.Drawing.Color.Black;
			this.m_PeakSliceLevel.Location = new System.Drawing.Point(348, 0);
			this.m_PeakSliceLevel.Name = "m_PeakSliceLevel";
			this.m_PeakSliceLevel.Size = new System.Drawing.Size(64, 16);
			this.m_PeakSliceLevel.TabIndex = 105;
			this.m_lblPeakCount.BackColor = System.Drawing.Color.Black;
			this.m_lblPeakCount.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.m_lblPeakCount.ForeColor = System.Drawing.Color.White;
			this.m_lblPeakCount.Location = new System.Drawing.Point(640, 0);
			this.m_lblPeakCount.Name = "m_lblPeakCount";
			this.m_lblPeakCount.Size = new System.Drawing.Size(40, 16);
			this.m_lblPeakCount.TabIndex = 106;
			this.m_lblPeakCount.Text = "300";
			this.m_lblPeakCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblSLevel.BackColor = System.Drawing.Color.Black;
			this.lblSLevel.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblSLevel.ForeColor = System.Drawing.Color.White;
			this.lblSLevel.Location = new System.Drawing.Point(324, 0);
			this.lblSLevel.Name = "lblSLevel";
			this.lblSLevel.Size = new System.Drawing.Size(59, 16);
			this.lblSLevel.TabIndex = 107;
			this.lblSLevel.Text = "S.Level  ";
			this.lblSLevel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbldB.BackColor = System.Drawing.Color.Black;
			this.lbldB.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lbldB.ForeColor = System.Drawing.Color.White;
			this.lbldB.Location = new System.Drawing.Point(412, 0);
			this.lbldB.Name = "lbldB";
			this.lbldB.Size = new System.Drawing.Size(32, 16);
			this.lbldB.TabIndex = 108;
			this.lbldB.Text = "dB (";
			this.lbldB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lbldBm.BackColor = System.Drawing.Color.Black;
			this.lbldBm.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lbldBm.ForeColor = System.Drawing.Color.White;
			this.lbldBm.Location = new System.Drawing.Point(494, 0);
			this.lbldBm.Name = "lbldBm";
			this.lbldBm.Size = new System.Drawing.Size(48, 16);
			this.lbldBm.TabIndex = 109;
			this.lbldBm.Text = " dBm )";
			this.lbldBm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_lblDaltaLambda.BackColor = System.Drawing.SystemColors.InfoText;
			this.m_lblDaltaLambda.Location = new System.Drawing.Point(584, 16);
			this.m_lblDaltaLambda.Name = "m_lblDaltaLambda";
			this.m_lblDaltaLambda.Size = new System.Drawing.Size(40, 16);
			this.m_lblDaltaLambda.TabIndex = 117;
			this.m_lblNoisePositionUnit.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.m_lblNoisePositionUnit.ForeColor = System.Drawing.Color.White;
			this.m_lblNoisePositionUnit.Location = new System.Drawing.Point(624, 16);
			this.m_lblNoisePositionUnit.Name = "m_lblNoisePositionUnit";
			this.m_lblNoisePositionUnit.Size = new System.Drawing.Size(40, 16);
			this.m_lblNoisePositionUnit.TabIndex = 113;
			this.m_lblNoisePositionUnit.Text = "nm";
			this.m_lblNoisePositionUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblPeakCount.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblPeakCount.ForeColor = System.Drawing.Color.White;
			this.lblPeakCount.Location = new System.Drawing.Point(568, 0);
			this.lblPeakCount.Name = "lblPeakCount";
			this.lblPeakCount.Size = new System.Drawing.Size(80, 16);
			this.lblPeakCount.TabIndex = 118;
			this.lblPeakCount.Text = "Peak Count";
			this.lblPeakCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_SigmaPowBW.BackColor = System.Drawing.SystemColors.InfoText;
			this.m_SigmaPowBW.Location = new System.Drawing.Point(231, 0);
			this.m_SigmaPowBW.Name = "m_SigmaPowBW";
			this.m_SigmaPowBW.Size = new System.Drawing.Size(33, 16);
			this.m_SigmaPowBW.TabIndex = 187;
			this.m_SigmaPow.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.m_SigmaPow.ForeColor = System.Drawing.Color.White;
			this.m_SigmaPow.Location = new System.Drawing.Point(221, 0);
			this.m_SigmaPow.Name = "m_SigmaPow";
			this.m_SigmaPow.Size = new System.Drawing.Size(10, 16);
			this.m_SigmaPow.TabIndex = 188;
			this.m_SigmaPow.Text = "(";
			this.m_SigmaPow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_SigmaPowUnit.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.m_SigmaPowUnit.ForeColor = System.Drawing.Color.White;
			this.m_SigmaPowUnit.Location = new System.Drawing.Point(263, 0);
			this.m_SigmaPowUnit.Name = "m_SigmaPowUnit";
			this.m_SigmaPowUnit.Size = new System.Drawing.Size(32, 16);
			this.m_SigmaPowUnit.TabIndex = 186;
			this.m_SigmaPowUnit.Text = "nm)";
			this.m_SigmaPowUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblSignalLevel.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblSignalLevel.ForeColor = System.Drawing.Color.White;
			this.lblSignalLevel.Location = new System.Drawing.Point(72, 0);
			this.lblSignalLevel.Name = "lblSignalLevel";
			this.lblSignalLevel.Size = new System.Drawing.Size(88, 16);
			this.lblSignalLevel.TabIndex = 185;
			this.lblSignalLevel.Text = "Signal Level";
			this.lblSignalLevel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_SignalLevel.BackColor = System.Drawing.Color.Black;
			this.m_SignalLevel.Location = new System.Drawing.Point(160, 0);
			this.m_SignalLevel.Name = "m_SignalLevel";
			this.m_SignalLevel.Size = new System.Drawing.Size(62, 16);
			this.m_SignalLevel.TabIndex = 184;
			this.m_NoiseType.ForeColor = System.Drawing.Color.White;
			this.m_NoiseType.Location = new System.Drawing.Point(336, 16);
			this.m_NoiseType.Name = "m_NoiseType";
			this.m_NoiseType.Size = new System.Drawing.Size(108, 16);
			this.m_NoiseType.TabIndex = 189;
			this.m_NoiseType.Text = "Point";
			this.m_NoiseType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_Fitting.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.m_Fitting.ForeColor = System.Drawing.Color.White;
			this.m_Fitting.Location = new System.Drawing.Point(582, 16);
			this.m_Fitting.Name = "m_Fitting";
			this.m_Fitting.Size = new System.Drawing.Size(96, 16);
			this.m_Fitting.TabIndex = 190;
			this.m_Fitting.Text = "Fitting";
			this.m_Fitting.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_FittingType.BackColor = System.Drawing.SystemColors.InfoText;
			this.m_FittingType.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.m_FittingType.ForeColor = System.Drawing.Color.White;
			this.m_FittingType.Location = new System.Drawing.Point(464, 16);
			this.m_FittingType.Name = "m_FittingType";
			this.m_FittingType.Size = new System.Drawing.Size(118, 16);
			this.m_FittingType.TabIndex = 191;
			this.lblNoiseType.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblNoiseType.ForeColor = System.Drawing.Color.White;
			this.lblNoiseType.Location = new System.Drawing.Point(256, 16);
			this.lblNoiseType.Name = "lblNoiseType";
			this.lblNoiseType.Size = new System.Drawing.Size(80, 16);
			this.lblNoiseType.TabIndex = 192;
			this.lblNoiseType.Text = "Noise";
			this.lblNoiseType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label1.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(360, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(208, 16);
			this.label1.TabIndex = 193;
			this.label1.Text = "No.     Wl(nm)          Level(dBm)";
			this.BackColor = System.Drawing.Color.Black;
			base.Controls.Add(this.m_NoiseType);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.lblNoiseType);
			base.Controls.Add(this.m_FittingType);
			base.Controls.Add(this.m_Fitting);
			base.Controls.Add(this.m_SigmaPowBW);
			base.Controls.Add(this.m_SigmaPow);
			base.Controls.Add(this.m_SigmaPowUnit);
			base.Controls.Add(this.lblSignalLevel);
			base.Controls.Add(this.m_SignalLevel);
			base.Controls.Add(this.lblPeakCount);
			base.Controls.Add(this.m_lblDaltaLambda);
			base.Controls.Add(this.lblTitle3);
			base.Controls.Add(this.lblTitle2);
			base.Controls.Add(this.lblTitle1);
			base.Controls.Add(this.m_lblRambda);
			base.Controls.Add(this.lbldB2);
			base.Controls.Add(this.lblGainVari);
			base.Controls.Add(this.lbldBm);
			base.Controls.Add(this.lbldB);
			base.Controls.Add(this.lblSLevel);
			base.Controls.Add(this.m_lblPeakCount);
			base.Controls.Add(this.m_PeakSliceLevel);
			base.Controls.Add(this.m_lblSliceLevelResult);
			base.Controls.Add(this.snrData8);
			base.Controls.Add(this.snrData7);
			base.Controls.Add(this.snrData6);
			base.Controls.Add(this.snrData5);
			base.Controls.Add(this.snrData4);
			base.Controls.Add(this.snrData3);
			base.Controls.Add(this.snrData2);
			base.Controls.Add(this.snrData1);
			base.Controls.Add(this.m_lblNormalize2);
			base.Controls.Add(this.m_lblNormilze1);
			base.Controls.Add(this.m_lblGainVari);
			base.Controls.Add(this.m_lblDipType);
			base.Controls.Add(this.lblTest);
			base.Controls.Add(this.Line);
			base.Controls.Add(this.m_lblNoisePositionUnit);
			this.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.ForeColor = System.Drawing.Color.Black;
			base.Name = "SNRDispCtrl";
			base.Size = new System.Drawing.Size(680, 112);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// The row array must be filled before Setdatas runs, because SetResultTable indexes it.
		/// </summary>
		private void SetParameter()
		{
			m_SNRDatas[0] = snrData1;
			m_SNRDatas[1] = snrData2;
			m_SNRDatas[2] = snrData3;
			m_SNRDatas[3] = snrData4;
			m_SNRDatas[4] = snrData5;
			m_SNRDatas[5] = snrData6;
			m_SNRDatas[6] = snrData7;
			m_SNRDatas[7] = snrData8;
			m_PeakSliceLevel.ParameterSet(m_ParamLib.GetParameter(ParamDef.IDP_NUM_WDM_PEAK_SLICE_LEVEL), false);
			m_PeakSliceLevel.SetValueTextAlign(ContentAlignment.MiddleRight);
			// The noise position label, its unit and the delta lambda display all take the same
			// switch parameter with value 0, so they are configured as a group.
			m_lblDaltaLambda.ParameterSet(m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_DELTA_LAMBDA_SWITCH), 0L, m_ParamLib.GetParameter(ParamDef.IDP_NUM_WDM_DELTA_LAMBDA), bDisp: false);
			m_lblRambda.ParameterSet(LabelType.Visible, 0L, (ParamBaseView)m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_DELTA_LAMBDA_SWITCH));
			m_lblNoisePositionUnit.ParameterSet(LabelType.Visible, 0L, (ParamBaseView)m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_DELTA_LAMBDA_SWITCH));
			// Both parameters feed the SNR heading text, so both share one handler.
			m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_DIP_RES_NORMALIZE).AddAfterNotification(SetWDMNormlize);
			m_ParamLib.GetParameter(ParamDef.IDP_NUM_WDM_NOISE_BAND_WIDTH).AddAfterNotification(SetWDMNormlize);
			// Changing the page's top number redraws only the rows, not the summary labels.
			m_ParamLib.GetParameter(ParamDef.IDP_NUM_WDM_PAGE_TOP_NO).AddAfterNotification(SetResultTable);
			m_SignalLevel.ParameterSet(m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_SIGNAL_DETECTION_TYPE), false);
			// The sigma power group and its bandwidth display are all keyed to value 1 of the
			// signal detection type.
			m_SigmaPow.ParameterSet(LabelType.Visible, 1L, (ParamBaseView)m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_SIGNAL_DETECTION_TYPE));
			m_SigmaPowUnit.ParameterSet(LabelType.Visible, 1L, (ParamBaseView)m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_SIGNAL_DETECTION_TYPE));
			m_SigmaPowBW.ParameterSet(m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_SIGNAL_DETECTION_TYPE), 1L, m_ParamLib.GetParameter(ParamDef.IDP_NUM_WDM_SIGMA_POWER_SIGNAL_BW), bDisp: false);
			// The fitting label and the fitting curve display are keyed to value 1 of the noise
			// detection type.
			m_Fitting.ParameterSet(LabelType.Visible, 1L, (ParamBaseView)m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_NOISE_DETECTION_TYPE));
			m_FittingType.ParameterSet(m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_NOISE_DETECTION_TYPE), 1L, m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_FITTING_CURVE), bDisp: false);
			// The noise label depends on three parameters, so each one registers the same handler.
			m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_NOISE_DETECTION_TYPE).AddAfterNotification(SetNoiseType);
			m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_DIP_TYPE).AddAfterNotification(SetNoiseType);
			m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_AREA_TYPE).AddAfterNotification(SetNoiseType);
			// The noise detection type has a second handler, which toggles the L/R headings.
			m_ParamLib.GetParameter(ParamDef.IDP_LIST_WDM_NOISE_DETECTION_TYPE).AddAfterNotification(SetLRDisp);
			// The handlers are called once directly so the labels match the current settings
			// before any change notification arrives.
			SetNoiseType(0L, null);
			Setdatas();
		}

		private void SetNoiseType(long id, object newvalue)
		{
			string value = string.Empty;
			// Value 0 selects Point mode, and the label becomes "Point(" followed by the dip type
			// display string and ")".
			if (m_ParamLib.GetParamValue(ParamDef.IDP_LIST_WDM_NOISE_DETECTION_TYPE) == 0L)
			{
				value = m_ParamLib.GetParamString(ParamDef.IDP_LIST_WDM_DIP_TYPE);
				m_NoiseType.Text = $"Point({value})";
				return;
			}
			value = m_ParamLib.GetParamString(ParamDef.IDP_LIST_WDM_AREA_TYPE);
			// "User Specify" is shown shortened, as "Area(User)".
			if (value == "User Specify")
			{
				value = "User";
			}
			m_NoiseType.Text = $"Area({value})";
		}

		/// <summary>
		/// The L/R headings are hidden in Area mode. The mode is tested by its display string here,
		/// while SetNoiseType tests the value 0.
		/// </summary>
		protected void SetLRDisp(long id, object newval)
		{
			if (m_ParamLib.GetParamString(ParamDef.IDP_LIST_WDM_NOISE_DETECTION_TYPE) == "Area")
			{
				lblTitle2.Visible = false;
				lblTitle3.Visible = false;
			}
			else
			{
				lblTitle2.Visible = true;
				lblTitle3.Visible = true;
			}
		}

		/// <summary>
		/// Fetches the current result each time. Later peak-number changes redraw from this cached
		/// m_Result until Setdatas is called again.
		/// </summary>
		public virtual void Setdatas()
		{
			// Replaces the cached result, so every handler that runs afterwards sees this fetch.
			m_Result = WDMResultData.GetInstance().GetResultData();
			SetResult();
		}

		private void SetResult()
		{
			m_lblGainVari.Text = MeasureResultBase.GetStringValue(m_Result.DoubleGainVal, 3, 2);
			m_lblSliceLevelResult.Text = MeasureResultBase.GetStringValue(m_Result.DoubleSliceLevel, 3, 2);
			m_lblPeakCount.Text = MeasureResultBase.GetStringValue(m_Result.PeakCount, 0);
			// The arguments 0 and null only fill the handler signature. Both methods ignore them
			// and read the parameters directly.
			SetResultTable(0L, null);
			SetWDMNormlize(0L, null);
		}

		/// <summary>
		/// Shows eight consecutive peaks starting at RESULT_PEAK_NO, which is 1-based, so it is
		/// decremented to a 0-based index into Detail. Rows past PeakCount are hidden. For example,
		/// with a start of 5 and 9 peaks, rows 1 to 5 show peaks 5 to 9 and rows 6 to 8 are hidden.
		/// </summary>
		private void SetResultTable(long id, object newval)
		{
			long paramValue = m_ParamLib.GetParamValue(ParamDef.IDP_NUM_WDM_PAGE_TOP_NO);
			int i = 0;
			paramValue--;
			for (i = 0; i < 8; i++)
			{
				// When PeakCount is 0, every row is hidden.
				if (paramValue < m_Result.PeakCount)
				{
					// The row is given the 1-based peak number, not the array index.
					m_SNRDatas[i].SetResult(paramValue + 1, m_Result.Detail[paramValue]);
					m_SNRDatas[i].Visible = true;
				}
				else
				{
					m_SNRDatas[i].Visible = false;
				}
				// The index also advances for hidden rows, so once one row is hidden, every later
				// row is hidden too.
				paramValue++;
			}
		}

		/// <summary>
		/// Both column headings always show the same text. A value of 0 means normalised, so a
		/// width of 0.1 gives "SNR(/0.1nm)".
		/// </summary>
		protected void SetWDMNormlize(long id, object newval)
		{
			double paramDouble = 0.0;
			if (m_ParamLib.GetParamValue(ParamDef.IDP_LIST_WDM_DIP_RES_NORMALIZE) == 0L)
			{
				paramDouble = m_ParamLib.GetParamDouble(ParamDef.IDP_NUM_WDM_NOISE_BAND_WIDTH);
				// The "0.0" format rounds the width to one decimal, so a width of 0.26 reads
				// "SNR(/0.3nm)".
				m_lblNormilze1.Text = $"SNR(/{paramDouble:0.0}nm)";
				m_lblNormalize2.Text = $"SNR(/{paramDouble:0.0}nm)";
			}
			else
			{
				m_lblNormilze1.Text = ResoNorm_Off;
				m_lblNormalize2.Text = ResoNorm_Off;
			}
		}
	}
}
