/*
 * A Windows Forms user control that lays out an optical amplifier test panel. It holds fixed
 * captions and unit labels, read-only labels for measured values, and ValueDispCtrl instances
 * bound to parameters from the shared ViewParamLib. The constructor builds the layout, then binds
 * the parameters, seeds an empty ResultOptAmp and applies the method-dependent visibility. Callers
 * push results through Setdatas, which falls back to an empty result when the one given is not
 * valid, and SetResult formats the seven numbers into their labels. ClearDatas empties the held
 * result in place and redraws it, and a change notification on the method parameter re-runs the
 * visibility switch.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using OsaClassLibrary;

namespace OsaView
{
	/// <summary>
	/// OptAmpDispCtrl ÇÃäTóvÇÃê‡ñæÇ≈Ç∑ÅB
	/// </summary>
	public class OptAmpDispCtrl : System.Windows.Forms.UserControl
	{
		#region Fields
		/// <summary>
		/// The seven labels m_Resolution through m_lblPoutLvl are the only labels whose Text
		/// changes at run time, and SetResult rewrites all seven on every call.
		/// </summary>
		private System.Windows.Forms.Label m_Resolution;
		private System.Windows.Forms.Label m_ASELevelRes;
		private System.Windows.Forms.Label m_SignalWavelength;
		private System.Windows.Forms.Label m_Gain;
		private System.Windows.Forms.Label m_NF;
		private System.Windows.Forms.Label m_PinLvl;
		private System.Windows.Forms.Label m_lblPoutLvl;
		/// <summary>
		/// These ValueDispCtrl instances get their parameters in SetParameter, and they stay
		/// unbound when no parameter library exists.
		/// </summary>
		private ValueDispCtrl m_PinLoss;
		private ValueDispCtrl m_OpticalBPFBandWidth;
		private ValueDispCtrl m_OpticalBPFLevelCalibration;
		private ValueDispCtrl m_PolLoss;
		private ValueDispCtrl m_FittingSpan;
		private ValueDispCtrl m_NFCalibration;
		private ValueDispCtrl m_TestPoutLoss;
		private ValueDispCtrl m_MaskedSpan;
		private ValueDispCtrl m_NFSelect;
		private ValueDispCtrl m_lblMethod;
		/// <summary>
		/// Caption, bracket and unit labels keep their designer text. Only the Pol Loss, Fitting
		/// and Mask groups among them are shown or hidden, by OnChangeMethod.
		/// </summary>
		private System.Windows.Forms.Label lblTest;
		private System.Windows.Forms.Label Line;
		private System.Windows.Forms.Label lblNf;
		private System.Windows.Forms.Label lblKakko1;
		private System.Windows.Forms.Label lblKakko2;
		private System.Windows.Forms.Label lblGain;
		private System.Windows.Forms.Label lblSignalWl;
		private System.Windows.Forms.Label lblASE_Lvl;
		private System.Windows.Forms.Label lblPin_Lvl;
		private System.Windows.Forms.Label lblPout_Lvl;
		private System.Windows.Forms.Label lbldB1;
		private System.Windows.Forms.Label lbldB2;
		private System.Windows.Forms.Label lblnm1;
		private System.Windows.Forms.Label lbldBm;
		private System.Windows.Forms.Label lbldB4;
		private System.Windows.Forms.Label lbldB5;
		private System.Windows.Forms.Label lblRes;
		private System.Windows.Forms.Label lblLoss_Pin;
		private System.Windows.Forms.Label lblFitting_Fit;
		private System.Windows.Forms.Label lblPol_Loss;
		private System.Windows.Forms.Label lblOpt_BPF_Lvl_Cal;
		private System.Windows.Forms.Label lblOpt_BPF_BW;
		private System.Windows.Forms.Label lblnm2;
		private System.Windows.Forms.Label lbldB6;
		private System.Windows.Forms.Label lblnm3;
		private System.Windows.Forms.Label lbldB7;
		private System.Windows.Forms.Label lbldB8;
		private System.Windows.Forms.Label lblnm4;
		private System.Windows.Forms.Label lblNF_Cal;
		private System.Windows.Forms.Label lblLoss_Pout;
		private System.Windows.Forms.Label lblFitting_Mask;
		private System.Windows.Forms.Label lbldB9;
		private System.Windows.Forms.Label lblnm6;

		/// <summary>
		/// The result currently shown. Setdatas replaces it and ClearDatas empties it in place.
		/// </summary>
		private ResultOptAmp m_Result;
		/// <summary>
		/// SetParameter and OnChangeMethod both read this without a null check, so they rely on it
		/// having been non-null when the handler was registered.
		/// </summary>
		private ViewParamLib m_ParamLib;

		private System.ComponentModel.Container components;
		#endregion

		#region Å° ÉRÉìÉXÉgÉâÉNÉ^
		//==========================================================
		public OptAmpDispCtrl()
		{
			// Must run first, because SetParameter reads the Width of child controls and calls
			// into them, and those controls exist only after this call.
			InitializeComponent();

			// The control stays usable when no parameter library is available. In that case no
			// parameters are bound, m_Result stays null, and calling Setdatas with a valid result
			// is the only path that fills m_Result.
			m_ParamLib = ViewParamLib.GetInstance();
			// When this is skipped, OnChangeMethod is never registered or run, so every field
			// keeps the visibility given by the designer.
			if( null != m_ParamLib )
			{
				// Each constructed instance registers one more handler on the shared method
				// parameter through this call.
				SetParameter();
			}
		}
		#endregion

		#region Å° Dispose
		/// <summary>
		/// Ç±ÇÃÉåÉCÉAÉEÉgÇ™îjä¸Ç≥ÇÍÇÈÇ∆Clean upÇåƒÇ—èoÇµÇ‹Ç∑ÅB
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only components is disposed here. The child labels and ValueDispCtrl instances are
			// released through the Controls collection by base.Dispose.
			if( disposing )
			{
				// InitializeComponent never assigns components, which is why it is tested for null
				// here.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Web ÉtÉHÅ[Éì ÉfÉUÉCÉìÇ≈ê∂ê¨Ç≥ÇÍÇΩÉRÅ[Éh 
		/// <summary>
		/// ÉfÉUÉCÉiÉTÉ|Å[ÉgÇ…ïKóvÇ»ÉÅÉ\ÉbÉhÇ≈Ç∑ÅB
		/// ÉÅÉ\ÉbÉhÇÃì‡óeÇ[Ç±ÇÃÉÅÉ\ÉbÉhÇÃì‡óeÇÇ±ÇÃÉmÅ[ÉgèÍïÒë§ÇÃTextï“èWÉÑÅ[ÉãÇ≈
		/// ïœçXÇµÇ»Ç¢Ç≈Ç≠ÇæÇ≥Ç¢ÅB
		/// </summary>
		private void InitializeComponent()
		{
			this.m_Resolution = new System.Windows.Forms.Label();
			this.m_ASELevelRes = new System.Windows.Forms.Label();
			this.m_SignalWavelength = new System.Windows.Forms.Label();
			this.m_Gain = new System.Windows.Forms.Label();
			this.m_NF = new System.Windows.Forms.Label();
			this.lblTest = new System.Windows.Forms.Label();
			this.Line = new System.Windows.Forms.Label();
			this.m_NFSelect = new OsaView.ValueDispCtrl();
			this.lblNf = new System.Windows.Forms.Label();
			this.lblKakko1 = new System.Windows.Forms.Label();
			this.m_OpticalBPFBandWidth = new OsaView.ValueDispCtrl();
			this.m_OpticalBPFLevelCalibration = new OsaView.ValueDispCtrl();
			this.m_PolLoss = new OsaView.ValueDispCtrl();
			this.m_FittingSpan = new OsaView.ValueDispCtrl();
			this.m_PinLoss = new OsaView.ValueDispCtrl();
			this.m_NFCalibration = new OsaView.ValueDispCtrl();
			this.m_TestPoutLoss = new OsaView.ValueDispCtrl();
			this.m_MaskedSpan = new OsaView.ValueDispCtrl();
			this.m_PinLvl = new System.Windows.Forms.Label();
			this.m_lblPoutLvl = new System.Windows.Forms.Label();
			this.m_lblMethod = new OsaView.ValueDispCtrl();
			this.lblKakko2 = new System.Windows.Forms.Label();
			this.lblGain = new System.Windows.Forms.Label();
			this.lblSignalWl = new System.Windows.Forms.Label();
			this.lblASE_Lvl = new System.Windows.Forms.Label();
			this.lblPin_Lvl = new System.Windows.Forms.Label();
			this.lblPout_Lvl = new System.Windows.Forms.Label();
			this.lbldB1 = new System.Windows.Forms.Label();
			this.lbldB2 = new System.Windows.Forms.Label();
			this.lblnm1 = new System.Windows.Forms.Label();
			this.lbldBm = new System.Windows.Forms.Label();
			this.lbldB4 = new System.Windows.Forms.Label();
			this.lbldB5 = new System.Windows.Forms.Label();
			this.lblRes = new System.Windows.Forms.Label();
			this.lblLoss_Pin = new System.Windows.Forms.Label();
			this.lblFitting_Fit = new System.Windows.Forms.Label();
			this.lblPol_Loss = new System.Windows.Forms.Label();
			this.lblOpt_BPF_Lvl_Cal = new System.Windows.Forms.Label();
			this.lblOpt_BPF_BW = new System.Windows.Forms.Label();
			this.lblnm2 = new System.Windows.Forms.Label();
			this.lbldB6 = new System.Windows.Forms.Label();
			this.lblnm3 = new System.Windows.Forms.Label();
			this.lbldB7 = new System.Windows.Forms.Label();
			this.lbldB8 = new System.Windows.Forms.Label();
			this.lblnm4 = new System.Windows.Forms.Label();
			this.lblNF_Cal = new System.Windows.Forms.Label();
			this.lblLoss_Pout = new System.Windows.Forms.Label();
			this.lblFitting_Mask = new System.Windows.Forms.Label();
			this.lbldB9 = new System.Windows.Forms.Label();
			this.lblnm6 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_Resolution
			// 
			this.m_Resolution.BackColor = System.Drawing.SystemColors.InfoText;
			this.m_Resolution.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_Resolution.ForeColor = System.Drawing.Color.White;
			this.m_Resolution.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.m_Resolution.Location = new System.Drawing.Point(392, 16);
			this.m_Resolution.Name = "m_Resolution";
			this.m_Resolution.Size = new System.Drawing.Size(90, 16);
			this.m_Resolution.TabIndex = 78;
			this.m_Resolution.Text = "9.999";
			this.m_Resolution.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_ASELevelRes
			// 
			this.m_ASELevelRes.BackColor = System.Drawing.SystemColors.InfoText;
			this.m_ASELevelRes.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_ASELevelRes.ForeColor = System.Drawing.Color.White;
			this.m_ASELevelRes.Location = new System.Drawing.Point(136, 64);
			this.m_ASELevelRes.Name = "m_ASELevelRes";
			this.m_ASELevelRes.Size = new System.Drawing.Size(72, 20);
			this.m_ASELevelRes.TabIndex = 57;
			this.m_ASELevelRes.Text = "99.99";
			this.m_ASELevelRes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_SignalWavelength
			// 
			this.m_SignalWavelength.BackColor = System.Drawing.SystemColors.InfoText;
			this.m_SignalWavelength.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_SignalWavelength.ForeColor = System.Drawing.Color.White;
			this.m_SignalWavelength.Location = new System.Drawing.Point(120, 48);
			this.m_SignalWavelength.Name = "m_SignalWavelength";
			this.m_SignalWavelength.Size = new System.Drawing.Size(88, 20);
			this.m_SignalWavelength.TabIndex = 56;
			this.m_SignalWavelength.Text = "9 999.999";
			this.m_SignalWavelength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_Gain
			// 
			this.m_Gain.BackColor = System.Drawing.SystemColors.InfoText;
			this.m_Gain.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_Gain.ForeColor = System.Drawing.Color.White;
			this.m_Gain.Location = new System.Drawing.Point(144, 32);
			this.m_Gain.Name = "m_Gain";
			this.m_Gain.Size = new System.Drawing.Size(64, 20);
			this.m_Gain.TabIndex = 55;
			this.m_Gain.Text = "99.99";
			this.m_Gain.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_NF
			// 
			this.m_NF.BackColor = System.Drawing.SystemColors.InfoText;
			this.m_NF.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_NF.ForeColor = System.Drawing.Color.White;
			this.m_NF.Location = new System.Drawing.Point(144, 16);
			this.m_NF.Name = "m_NF";
			this.m_NF.Size = new System.Drawing.Size(64, 20);
			this.m_NF.TabIndex = 54;
			this.m_NF.Text = "99.99";
			this.m_NF.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblTest
			// 
			this.lblTest.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTest.ForeColor = System.Drawing.Color.White;
			this.lblTest.Location = new System.Drawing.Point(16, 0);
			this.lblTest.Name = "lblTest";
			this.lblTest.Size = new System.Drawing.Size(120, 16);
			this.lblTest.TabIndex = 93;
			this.lblTest.Text = "Optical Amp Test";
			// 
			// Line
			// 
			this.Line.BackColor = System.Drawing.Color.White;
			this.Line.ForeColor = System.Drawing.Color.White;
			this.Line.Location = new System.Drawing.Point(0, 8);
			this.Line.Name = "Line";
			this.Line.Size = new System.Drawing.Size(680, 1);
			this.Line.TabIndex = 92;
			this.Line.Text = "label1";
			// 
			// m_NFSelect
			// 
			this.m_NFSelect.BackColor = System.Drawing.Color.Black;
			this.m_NFSelect.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_NFSelect.ForeColor = System.Drawing.Color.White;
			this.m_NFSelect.Location = new System.Drawing.Point(56, 16);
			this.m_NFSelect.Name = "m_NFSelect";
			this.m_NFSelect.Size = new System.Drawing.Size(64, 16);
			this.m_NFSelect.TabIndex = 94;
			// 
			// lblNf
			// 
			this.lblNf.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNf.ForeColor = System.Drawing.Color.White;
			this.lblNf.Location = new System.Drawing.Point(16, 16);
			this.lblNf.Name = "lblNf";
			this.lblNf.Size = new System.Drawing.Size(32, 16);
			this.lblNf.TabIndex = 95;
			this.lblNf.Text = "NF";
			// 
			// lblKakko1
			// 
			this.lblKakko1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblKakko1.ForeColor = System.Drawing.Color.White;
			this.lblKakko1.Location = new System.Drawing.Point(128, 16);
			this.lblKakko1.Name = "lblKakko1";
			this.lblKakko1.Size = new System.Drawing.Size(8, 16);
			this.lblKakko1.TabIndex = 96;
			this.lblKakko1.Text = ")";
			// 
			// m_OpticalBPFBandWidth
			// 
			this.m_OpticalBPFBandWidth.BackColor = System.Drawing.Color.Black;
			this.m_OpticalBPFBandWidth.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_OpticalBPFBandWidth.ForeColor = System.Drawing.Color.White;
			this.m_OpticalBPFBandWidth.Location = new System.Drawing.Point(416, 96);
			this.m_OpticalBPFBandWidth.Name = "m_OpticalBPFBandWidth";
			this.m_OpticalBPFBandWidth.Size = new System.Drawing.Size(64, 16);
			this.m_OpticalBPFBandWidth.TabIndex = 99;
			// 
			// m_OpticalBPFLevelCalibration
			// 
			this.m_OpticalBPFLevelCalibration.BackColor = System.Drawing.Color.Black;
			this.m_OpticalBPFLevelCalibration.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_OpticalBPFLevelCalibration.ForeColor = System.Drawing.Color.White;
			this.m_OpticalBPFLevelCalibration.Location = new System.Drawing.Point(416, 80);
			this.m_OpticalBPFLevelCalibration.Name = "m_OpticalBPFLevelCalibration";
			this.m_OpticalBPFLevelCalibration.Size = new System.Drawing.Size(64, 16);
			this.m_OpticalBPFLevelCalibration.TabIndex = 101;
			// 
			// m_PolLoss
			// 
			this.m_PolLoss.BackColor = System.Drawing.Color.Black;
			this.m_PolLoss.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_PolLoss.ForeColor = System.Drawing.Color.White;
			this.m_PolLoss.Location = new System.Drawing.Point(416, 64);
			this.m_PolLoss.Name = "m_PolLoss";
			this.m_PolLoss.Size = new System.Drawing.Size(64, 16);
			this.m_PolLoss.TabIndex = 102;
			// 
			// m_FittingSpan
			// 
			this.m_FittingSpan.BackColor = System.Drawing.Color.Black;
			this.m_FittingSpan.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_FittingSpan.ForeColor = System.Drawing.Color.White;
			this.m_FittingSpan.Location = new System.Drawing.Point(416, 48);
			this.m_FittingSpan.Name = "m_FittingSpan";
			this.m_FittingSpan.Size = new System.Drawing.Size(64, 16);
			this.m_FittingSpan.TabIndex = 103;
			// 
			// m_PinLoss
			// 
			this.m_PinLoss.BackColor = System.Drawing.Color.Black;
			this.m_PinLoss.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_PinLoss.ForeColor = System.Drawing.Color.White;
			this.m_PinLoss.Location = new System.Drawing.Point(416, 32);
			this.m_PinLoss.Name = "m_PinLoss";
			this.m_PinLoss.Size = new System.Drawing.Size(64, 16);
			this.m_PinLoss.TabIndex = 104;
			// 
			// m_NFCalibration
			// 
			this.m_NFCalibration.BackColor = System.Drawing.Color.Black;
			this.m_NFCalibration.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_NFCalibration.ForeColor = System.Drawing.Color.White;
			this.m_NFCalibration.Location = new System.Drawing.Point(576, 16);
			this.m_NFCalibration.Name = "m_NFCalibration";
			this.m_NFCalibration.Size = new System.Drawing.Size(48, 16);
			this.m_NFCalibration.TabIndex = 105;
			// 
			// m_TestPoutLoss
			// 
			this.m_TestPoutLoss.BackColor = System.Drawing.Color.Black;
			this.m_TestPoutLoss.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_TestPoutLoss.ForeColor = System.Drawing.Color.White;
			this.m_TestPoutLoss.Location = new System.Drawing.Point(576, 32);
			this.m_TestPoutLoss.Name = "m_TestPoutLoss";
			this.m_TestPoutLoss.Size = new System.Drawing.Size(48, 16);
			this.m_TestPoutLoss.TabIndex = 106;
			// 
			// m_MaskedSpan
			// 
			this.m_MaskedSpan.BackColor = System.Drawing.Color.Black;
			this.m_MaskedSpan.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_MaskedSpan.ForeColor = System.Drawing.Color.White;
			this.m_MaskedSpan.Location = new System.Drawing.Point(576, 48);
			this.m_MaskedSpan.Name = "m_MaskedSpan";
			this.m_MaskedSpan.Size = new System.Drawing.Size(48, 16);
			this.m_MaskedSpan.TabIndex = 107;
			// 
			// m_PinLvl
			// 
			this.m_PinLvl.BackColor = System.Drawing.SystemColors.InfoText;
			this.m_PinLvl.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_PinLvl.ForeColor = System.Drawing.Color.White;
			this.m_PinLvl.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.m_PinLvl.Location = new System.Drawing.Point(136, 80);
			this.m_PinLvl.Name = "m_PinLvl";
			this.m_PinLvl.Size = new System.Drawing.Size(72, 16);
			this.m_PinLvl.TabIndex = 108;
			this.m_PinLvl.Text = "99.9";
			this.m_PinLvl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_lblPoutLvl
			// 
			this.m_lblPoutLvl.BackColor = System.Drawing.SystemColors.InfoText;
			this.m_lblPoutLvl.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblPoutLvl.ForeColor = System.Drawing.Color.White;
			this.m_lblPoutLvl.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.m_lblPoutLvl.Location = new System.Drawing.Point(136, 96);
			this.m_lblPoutLvl.Name = "m_lblPoutLvl";
			this.m_lblPoutLvl.Size = new System.Drawing.Size(72, 16);
			this.m_lblPoutLvl.TabIndex = 109;
			this.m_lblPoutLvl.Text = "99.9";
			this.m_lblPoutLvl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_lblMethod
			// 
			this.m_lblMethod.BackColor = System.Drawing.Color.Black;
			this.m_lblMethod.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_lblMethod.ForeColor = System.Drawing.Color.White;
			this.m_lblMethod.Location = new System.Drawing.Point(184, 0);
			this.m_lblMethod.Name = "m_lblMethod";
			this.m_lblMethod.Size = new System.Drawing.Size(120, 16);
			this.m_lblMethod.TabIndex = 110;
			// 
			// lblKakko2
			// 
			this.lblKakko2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblKakko2.ForeColor = System.Drawing.Color.White;
			this.lblKakko2.Location = new System.Drawing.Point(40, 16);
			this.lblKakko2.Name = "lblKakko2";
			this.lblKakko2.Size = new System.Drawing.Size(8, 16);
			this.lblKakko2.TabIndex = 111;
			this.lblKakko2.Text = "(";
			// 
			// lblGain
			// 
			this.lblGain.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblGain.ForeColor = System.Drawing.Color.White;
			this.lblGain.Location = new System.Drawing.Point(16, 32);
			this.lblGain.Name = "lblGain";
			this.lblGain.Size = new System.Drawing.Size(120, 15);
			this.lblGain.TabIndex = 112;
			this.lblGain.Text = "Gain";
			// 
			// lblSignalWl
			// 
			this.lblSignalWl.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSignalWl.ForeColor = System.Drawing.Color.White;
			this.lblSignalWl.Location = new System.Drawing.Point(16, 48);
			this.lblSignalWl.Name = "lblSignalWl";
			this.lblSignalWl.Size = new System.Drawing.Size(88, 16);
			this.lblSignalWl.TabIndex = 113;
			this.lblSignalWl.Text = "Signal Wl";
			// 
			// lblASE_Lvl
			// 
			this.lblASE_Lvl.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblASE_Lvl.ForeColor = System.Drawing.Color.White;
			this.lblASE_Lvl.Location = new System.Drawing.Point(16, 64);
			this.lblASE_Lvl.Name = "lblASE_Lvl";
			this.lblASE_Lvl.Size = new System.Drawing.Size(120, 15);
			this.lblASE_Lvl.TabIndex = 114;
			this.lblASE_Lvl.Text = "ASE Lvl(/Res)";
			// 
			// lblPin_Lvl
			// 
			this.lblPin_Lvl.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPin_Lvl.ForeColor = System.Drawing.Color.White;
			this.lblPin_Lvl.Location = new System.Drawing.Point(16, 80);
			this.lblPin_Lvl.Name = "lblPin_Lvl";
			this.lblPin_Lvl.Size = new System.Drawing.Size(120, 15);
			this.lblPin_Lvl.TabIndex = 115;
			this.lblPin_Lvl.Text = "Pin Lvl";
			// 
			// lblPout_Lvl
			// 
			this.lblPout_Lvl.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPout_Lvl.ForeColor = System.Drawing.Color.White;
			this.lblPout_Lvl.Location = new System.Drawing.Point(16, 96);
			this.lblPout_Lvl.Name = "lblPout_Lvl";
			this.lblPout_Lvl.Size = new System.Drawing.Size(120, 15);
			this.lblPout_Lvl.TabIndex = 116;
			this.lblPout_Lvl.Text = "Pout Lvl";
			// 
			// lbldB1
			// 
			this.lbldB1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbldB1.ForeColor = System.Drawing.Color.White;
			this.lbldB1.Location = new System.Drawing.Point(216, 16);
			this.lbldB1.Name = "lbldB1";
			this.lbldB1.Size = new System.Drawing.Size(26, 15);
			this.lbldB1.TabIndex = 117;
			this.lbldB1.Text = "dB";
			// 
			// lbldB2
			// 
			this.lbldB2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbldB2.ForeColor = System.Drawing.Color.White;
			this.lbldB2.Location = new System.Drawing.Point(216, 32);
			this.lbldB2.Name = "lbldB2";
			this.lbldB2.Size = new System.Drawing.Size(24, 16);
			this.lbldB2.TabIndex = 118;
			this.lbldB2.Text = "dB";
			// 
			// lblnm1
			// 
			this.lblnm1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblnm1.ForeColor = System.Drawing.Color.White;
			this.lblnm1.Location = new System.Drawing.Point(216, 48);
			this.lblnm1.Name = "lblnm1";
			this.lblnm1.Size = new System.Drawing.Size(32, 16);
			this.lblnm1.TabIndex = 119;
			this.lblnm1.Text = "nm";
			// 
			// lbldBm
			// 
			this.lbldBm.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbldBm.ForeColor = System.Drawing.Color.White;
			this.lbldBm.Location = new System.Drawing.Point(216, 64);
			this.lbldBm.Name = "lbldBm";
			this.lbldBm.Size = new System.Drawing.Size(40, 16);
			this.lbldBm.TabIndex = 120;
			this.lbldBm.Text = "dBm";
			// 
			// lbldB4
			// 
			this.lbldB4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbldB4.ForeColor = System.Drawing.Color.White;
			this.lbldB4.Location = new System.Drawing.Point(216, 80);
			this.lbldB4.Name = "lbldB4";
			this.lbldB4.Size = new System.Drawing.Size(40, 16);
			this.lbldB4.TabIndex = 121;
			this.lbldB4.Text = "dBm";
			// 
			// lbldB5
			// 
			this.lbldB5.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbldB5.ForeColor = System.Drawing.Color.White;
			this.lbldB5.Location = new System.Drawing.Point(216, 96);
			this.lbldB5.Name = "lbldB5";
			this.lbldB5.Size = new System.Drawing.Size(40, 16);
			this.lbldB5.TabIndex = 122;
			this.lbldB5.Text = "dBm";
			// 
			// lblRes
			// 
			this.lblRes.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblRes.ForeColor = System.Drawing.Color.White;
			this.lblRes.Location = new System.Drawing.Point(296, 16);
			this.lblRes.Name = "lblRes";
			this.lblRes.Size = new System.Drawing.Size(72, 15);
			this.lblRes.TabIndex = 123;
			this.lblRes.Text = "Res";
			// 
			// lblLoss_Pin
			// 
			this.lblLoss_Pin.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblLoss_Pin.ForeColor = System.Drawing.Color.White;
			this.lblLoss_Pin.Location = new System.Drawing.Point(296, 32);
			this.lblLoss_Pin.Name = "lblLoss_Pin";
			this.lblLoss_Pin.Size = new System.Drawing.Size(120, 15);
			this.lblLoss_Pin.TabIndex = 124;
			this.lblLoss_Pin.Text = "Loss            (   Pin";
			// 
			// lblFitting_Fit
			// 
			this.lblFitting_Fit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblFitting_Fit.ForeColor = System.Drawing.Color.White;
			this.lblFitting_Fit.Location = new System.Drawing.Point(296, 48);
			this.lblFitting_Fit.Name = "lblFitting_Fit";
			this.lblFitting_Fit.Size = new System.Drawing.Size(120, 16);
			this.lblFitting_Fit.TabIndex = 125;
			this.lblFitting_Fit.Text = "Fitting         (   Fit";
			// 
			// lblPol_Loss
			// 
			this.lblPol_Loss.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPol_Loss.ForeColor = System.Drawing.Color.White;
			this.lblPol_Loss.Location = new System.Drawing.Point(296, 64);
			this.lblPol_Loss.Name = "lblPol_Loss";
			this.lblPol_Loss.Size = new System.Drawing.Size(96, 15);
			this.lblPol_Loss.TabIndex = 126;
			this.lblPol_Loss.Text = "Pol Loss";
			// 
			// lblOpt_BPF_Lvl_Cal
			// 
			this.lblOpt_BPF_Lvl_Cal.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblOpt_BPF_Lvl_Cal.ForeColor = System.Drawing.Color.White;
			this.lblOpt_BPF_Lvl_Cal.Location = new System.Drawing.Point(296, 80);
			this.lblOpt_BPF_Lvl_Cal.Name = "lblOpt_BPF_Lvl_Cal";
			this.lblOpt_BPF_Lvl_Cal.Size = new System.Drawing.Size(112, 15);
			this.lblOpt_BPF_Lvl_Cal.TabIndex = 127;
			this.lblOpt_BPF_Lvl_Cal.Text = "Opt BPF Lvl Cal";
			// 
			// lblOpt_BPF_BW
			// 
			this.lblOpt_BPF_BW.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblOpt_BPF_BW.ForeColor = System.Drawing.Color.White;
			this.lblOpt_BPF_BW.Location = new System.Drawing.Point(296, 96);
			this.lblOpt_BPF_BW.Name = "lblOpt_BPF_BW";
			this.lblOpt_BPF_BW.Size = new System.Drawing.Size(96, 15);
			this.lblOpt_BPF_BW.TabIndex = 128;
			this.lblOpt_BPF_BW.Text = "Opt BPF BW";
			// 
			// lblnm2
			// 
			this.lblnm2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblnm2.ForeColor = System.Drawing.Color.White;
			this.lblnm2.Location = new System.Drawing.Point(488, 16);
			this.lblnm2.Name = "lblnm2";
			this.lblnm2.Size = new System.Drawing.Size(32, 16);
			this.lblnm2.TabIndex = 129;
			this.lblnm2.Text = "nm";
			// 
			// lbldB6
			// 
			this.lbldB6.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbldB6.ForeColor = System.Drawing.Color.White;
			this.lbldB6.Location = new System.Drawing.Point(488, 32);
			this.lbldB6.Name = "lbldB6";
			this.lbldB6.Size = new System.Drawing.Size(40, 16);
			this.lbldB6.TabIndex = 130;
			this.lbldB6.Text = "dB  /";
			// 
			// lblnm3
			// 
			this.lblnm3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblnm3.ForeColor = System.Drawing.Color.White;
			this.lblnm3.Location = new System.Drawing.Point(488, 48);
			this.lblnm3.Name = "lblnm3";
			this.lblnm3.Size = new System.Drawing.Size(40, 16);
			this.lblnm3.TabIndex = 131;
			this.lblnm3.Text = "nm  /";
			// 
			// lbldB7
			// 
			this.lbldB7.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbldB7.ForeColor = System.Drawing.Color.White;
			this.lbldB7.Location = new System.Drawing.Point(488, 64);
			this.lbldB7.Name = "lbldB7";
			this.lbldB7.Size = new System.Drawing.Size(24, 16);
			this.lbldB7.TabIndex = 132;
			this.lbldB7.Text = "dBm";
			// 
			// lbldB8
			// 
			this.lbldB8.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbldB8.ForeColor = System.Drawing.Color.White;
			this.lbldB8.Location = new System.Drawing.Point(488, 80);
			this.lbldB8.Name = "lbldB8";
			this.lbldB8.Size = new System.Drawing.Size(24, 16);
			this.lbldB8.TabIndex = 133;
			this.lbldB8.Text = "dBm";
			// 
			// lblnm4
			// 
			this.lblnm4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblnm4.ForeColor = System.Drawing.Color.White;
			this.lblnm4.Location = new System.Drawing.Point(488, 96);
			this.lblnm4.Name = "lblnm4";
			this.lblnm4.Size = new System.Drawing.Size(32, 16);
			this.lblnm4.TabIndex = 134;
			this.lblnm4.Text = "nm";
			// 
			// lblNF_Cal
			// 
			this.lblNF_Cal.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNF_Cal.ForeColor = System.Drawing.Color.White;
			this.lblNF_Cal.Location = new System.Drawing.Point(528, 16);
			this.lblNF_Cal.Name = "lblNF_Cal";
			this.lblNF_Cal.Size = new System.Drawing.Size(48, 15);
			this.lblNF_Cal.TabIndex = 135;
			this.lblNF_Cal.Text = "NF Cal";
			// 
			// lblLoss_Pout
			// 
			this.lblLoss_Pout.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblLoss_Pout.ForeColor = System.Drawing.Color.White;
			this.lblLoss_Pout.Location = new System.Drawing.Point(528, 32);
			this.lblLoss_Pout.Name = "lblLoss_Pout";
			this.lblLoss_Pout.Size = new System.Drawing.Size(40, 15);
			this.lblLoss_Pout.TabIndex = 136;
			this.lblLoss_Pout.Text = "Pout";
			// 
			// lblFitting_Mask
			// 
			this.lblFitting_Mask.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblFitting_Mask.ForeColor = System.Drawing.Color.White;
			this.lblFitting_Mask.Location = new System.Drawing.Point(528, 48);
			this.lblFitting_Mask.Name = "lblFitting_Mask";
			this.lblFitting_Mask.Size = new System.Drawing.Size(40, 15);
			this.lblFitting_Mask.TabIndex = 137;
			this.lblFitting_Mask.Text = "Mask";
			// 
			// lbldB9
			// 
			this.lbldB9.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbldB9.ForeColor = System.Drawing.Color.White;
			this.lbldB9.Location = new System.Drawing.Point(632, 32);
			this.lbldB9.Name = "lbldB9";
			this.lbldB9.Size = new System.Drawing.Size(32, 15);
			this.lbldB9.TabIndex = 138;
			this.lbldB9.Text = "dB )";
			// 
			// lblnm6
			// 
			this.lblnm6.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblnm6.ForeColor = System.Drawing.Color.White;
			this.lblnm6.Location = new System.Drawing.Point(632, 48);
			this.lblnm6.Name = "lblnm6";
			this.lblnm6.Size = new System.Drawing.Size(40, 15);
			this.lblnm6.TabIndex = 140;
			this.lblnm6.Text = "nm )";
			// 
			// OptAmpDispCtrl
			// 
			this.BackColor = System.Drawing.SystemColors.InfoText;
			this.Controls.Add(this.lblnm6);
			this.Controls.Add(this.lbldB9);
			this.Controls.Add(this.lblLoss_Pout);
			this.Controls.Add(this.lblNF_Cal);
			this.Controls.Add(this.lblnm4);
			this.Controls.Add(this.lbldB8);
			this.Controls.Add(this.lbldB7);
			this.Controls.Add(this.lblnm3);
			this.Controls.Add(this.lbldB6);
			this.Controls.Add(this.lblnm2);
			this.Controls.Add(this.lblOpt_BPF_BW);
			this.Controls.Add(this.lblOpt_BPF_Lvl_Cal);
			this.Controls.Add(this.lblPol_Loss);
			this.Controls.Add(this.lblFitting_Fit);
			this.Controls.Add(this.lblLoss_Pin);
			this.Controls.Add(this.lblRes);
			this.Controls.Add(this.lbldB5);
			this.Controls.Add(this.lbldB4);
			this.Controls.Add(this.lbldBm);
			this.Controls.Add(this.lblnm1);
			this.Controls.Add(this.lbldB2);
			this.Controls.Add(this.lbldB1);
			this.Controls.Add(this.lblPout_Lvl);
			this.Controls.Add(this.lblPin_Lvl);
			this.Controls.Add(this.lblASE_Lvl);
			this.Controls.Add(this.lblSignalWl);
			this.Controls.Add(this.lblGain);
			this.Controls.Add(this.lblKakko2);
			this.Controls.Add(this.m_lblMethod);
			this.Controls.Add(this.m_lblPoutLvl);
			this.Controls.Add(this.m_PinLvl);
			this.Controls.Add(this.m_MaskedSpan);
			this.Controls.Add(this.m_TestPoutLoss);
			this.Controls.Add(this.m_NFCalibration);
			this.Controls.Add(this.m_PinLoss);
			this.Controls.Add(this.m_FittingSpan);
			this.Controls.Add(this.m_PolLoss);
			this.Controls.Add(this.m_OpticalBPFLevelCalibration);
			this.Controls.Add(this.m_OpticalBPFBandWidth);
			this.Controls.Add(this.lblKakko1);
			this.Controls.Add(this.lblNf);
			this.Controls.Add(this.m_NFSelect);
			this.Controls.Add(this.lblTest);
			this.Controls.Add(this.Line);
			this.Controls.Add(this.m_Resolution);
			this.Controls.Add(this.m_ASELevelRes);
			this.Controls.Add(this.m_SignalWavelength);
			this.Controls.Add(this.m_Gain);
			this.Controls.Add(this.m_NF);
			this.Controls.Add(this.lblFitting_Mask);
			this.Name = "OptAmpDispCtrl";
			this.Size = new System.Drawing.Size(693, 112);
			this.ResumeLayout(false);

		}
		#endregion

		#region ÉfÅ[É^ê›íË
		//===================================================
		private void SetParameter( )
		{
			//PinLoss
			this.m_PinLoss.ParameterSet( m_ParamLib.GetParameter(
                ParamDef.IDP_NUM_OAMP_PIN_LOSS), false );
			//OpticalBPFBandWidth
			this.m_OpticalBPFBandWidth.ParameterSet( m_ParamLib.GetParameter(
                ParamDef.IDP_NUM_OAMP_OPTICAL_BPF_BAND_WIDTH ), false );
			//OpticalBPFLevelCalibration
			this.m_OpticalBPFLevelCalibration.ParameterSet( m_ParamLib.GetParameter(
                ParamDef.IDP_NUM_OAMP_OPTICAL_BPF_LEVEL_CAL ), false );
			//PolLoss
			this.m_PolLoss.ParameterSet( m_ParamLib.GetParameter(
                ParamDef.IDP_NUM_OAMP_POL_LOSS ), false );
			//FittingSpan
			this.m_FittingSpan.ParameterSet( m_ParamLib.GetParameter(
                ParamDef.IDP_NUM_OAMP_FITTING_SPAN ), false );
			//NFalibration
			this.m_NFCalibration.ParameterSet( m_ParamLib.GetParameter(
                ParamDef.IDP_NUM_OAMP_NF_CAL ), false );
			// These three narrow right-column controls take right-aligned values across their full
			// width, so their numbers line up under one another.
			this.m_NFCalibration.SetValueTextAlign( ContentAlignment.MiddleRight );
			this.m_NFCalibration.SetValueWidth( this.m_NFCalibration.Width );
			//TestPoutLoss
			this.m_TestPoutLoss.ParameterSet( m_ParamLib.GetParameter(
                ParamDef.IDP_NUM_OAMP_POUT_LOSS ), false );
			this.m_TestPoutLoss.SetValueTextAlign( ContentAlignment.MiddleRight );
			this.m_TestPoutLoss.SetValueWidth( this.m_TestPoutLoss.Width );
			//MaskedSpan
			this.m_MaskedSpan.ParameterSet( m_ParamLib.GetParameter(
                ParamDef.IDP_NUM_OAMP_MASKED_SPAN ), false );
			this.m_MaskedSpan.SetValueTextAlign( ContentAlignment.MiddleRight );
			this.m_MaskedSpan.SetValueWidth( this.m_MaskedSpan.Width );
			
			//NFSelect
			this.m_NFSelect.ParameterSet( m_ParamLib.GetParameter(
                ParamDef.IDP_LIST_OAMP_NF_SELECT ), false );
			// Centered so the NF type reads evenly between the "(" and ")" labels drawn on either
			// side of it.
			this.m_NFSelect.SetValueTextAlign( ContentAlignment.MiddleCenter );

			//ï™îÕìùåv
			this.m_lblMethod.ParameterSet( m_ParamLib.GetParameter(
                ParamDef.IDP_LIST_OAMP_METHOD ), false );
			// Setting the width before the alignment lets the method name be centered across the
			// whole 120-pixel control.
			this.m_lblMethod.SetValueWidth( this.m_lblMethod.Width );
			this.m_lblMethod.SetValueTextAlign( ContentAlignment.MiddleCenter );

			// Registers OnChangeMethod to run after the calculation method parameter changes, so
			// the fitting, mask and polarization fields follow the method without the panel being
			// rebuilt.
			m_ParamLib.GetParameter(ParamDef.IDP_LIST_OAMP_METHOD).AddAfterNotification(new AppMainPlatform.AfterFuncDelegate(OnChangeMethod));
			
			// Starts with an empty result so the value labels replace their designer placeholder
			// text, and so ClearDatas has an object to clear before any real result arrives.
			m_Result = new ResultOptAmp();

			// Going through Setdatas rather than SetResult means the bValid check also applies to
			// this first result.
			this.Setdatas( m_Result );
			// Applies the visibility rules once at startup, because the notification fires only on
			// a later change. The arguments are not read by OnChangeMethod.
			OnChangeMethod(0,null);
		}
		#endregion

		#region Å° åãâ ï\é¶
		//==========================================================
		public void Setdatas( ResultOptAmp result )
		{
			// The result must not be null, because bValid is read from it right away.
			m_Result = result;
			// An invalid result is replaced by a new empty one. Callers that pass bValid == false
			// therefore see a cleared display, and this control never keeps their object.
			if( false == m_Result.bValid )
			{
				// The caller's object is dropped here, so a later ClearDatas clears this fresh
				// object and leaves the caller's untouched.
				m_Result = new ResultOptAmp();
			}

			// Only the labels are refreshed. The bound ValueDispCtrl fields show parameters, and a
			// result does not touch them.
			SetResult();
		}
		#endregion

		#region Å° åãâ ï\é¶
		//==========================================================
		private void SetResult( )
		{
			// The two numbers passed to GetStringValue set the digits before and after the decimal
			// point. Each pair matches the placeholder text of its label, e.g. 1 and 3 for
			// "9.999", and 4 and 3 for "9 999.999".
			m_Resolution.Text = MeasureResultBase.GetStringValue(
				m_Result.DoubleRes, 1, 3 );
			m_ASELevelRes.Text = MeasureResultBase.GetStringValue(
				m_Result.DoubleASELevelRes, 2, 2 );
			m_SignalWavelength.Text = MeasureResultBase.GetStringValue(
				m_Result.DoubleSignalWave, 4, 3 );
			m_Gain.Text = MeasureResultBase.GetStringValue(
				m_Result.DoubleGain, 2, 2 );
			m_NF.Text = MeasureResultBase.GetStringValue(
				m_Result.DoubleNF, 2, 2 );
			// Pin and Pout levels use the same 2 and 2 digit pair as gain and NF.
			m_PinLvl.Text = MeasureResultBase.GetStringValue(
				m_Result.DoublePinLevel, 2, 2 );
			m_lblPoutLvl.Text = MeasureResultBase.GetStringValue(
				m_Result.DoublePoutLevel, 2, 2 );
		}
		#endregion

			#region Å° Ç«ÇÃê ÉÇÅ[Éhé¿ñ±éûï™ICç~å»èàóù
			//----------------------------------
		private void OnChangeMethod( long id , Object newval )
		{
			// Visibility follows the method value alone. 0 and 1 show fitting and mask only, 2
			// also shows the polarization loss fields, 3 and 4 hide all of them. Any other value
			// matches no case, so the fields keep whatever visibility they last had.
			switch ( m_ParamLib.GetParamValue( ParamDef.IDP_LIST_OAMP_METHOD ) )
			{
				case 0 :
				case 1 :	
					// Every case sets the same nine Visible properties, so the last method value
					// applied fully decides these fields, whatever they showed before.
					this.m_PolLoss.Visible = false;
					this.lblPol_Loss.Visible = false;
					this.lbldB7.Visible = false;
					this.m_FittingSpan.Visible = true;
					this.lblFitting_Fit.Visible = true;
					this.lblnm3.Visible = true;
					this.m_MaskedSpan.Visible = true;
					this.lblFitting_Mask.Visible = true;
					this.lblnm6.Visible = true;
					break;
				// Cases 3 and 4 hide the same nine controls, each in its own block, so either can
				// be changed without touching the other.
				case 3 :
					this.m_PolLoss.Visible = false;
					this.lblPol_Loss.Visible = false;
					this.lbldB7.Visible = false;
					this.m_FittingSpan.Visible = false;
					this.lblFitting_Fit.Visible = false;
					this.lblnm3.Visible = false;
					this.m_MaskedSpan.Visible = false;
					this.lblFitting_Mask.Visible = false;
					this.lblnm6.Visible = false;
					break;
				case 4 :
					this.m_PolLoss.Visible = false;
					this.lblPol_Loss.Visible = false;
					this.lbldB7.Visible = false;
					this.m_FittingSpan.Visible = false;
					this.lblFitting_Fit.Visible = false;
					this.lblnm3.Visible = false;
					this.m_MaskedSpan.Visible = false;
					this.lblFitting_Mask.Visible = false;
					this.lblnm6.Visible = false;
					break;
				// This is the only case that shows m_PolLoss together with its caption and its dBm
				// unit label.
				case 2 :
					this.m_PolLoss.Visible = true;
					this.lblPol_Loss.Visible = true;
					this.lbldB7.Visible = true;
					this.m_FittingSpan.Visible = true;
					this.lblFitting_Fit.Visible = true;
					this.lblnm3.Visible = true;
					this.lblFitting_Mask.Visible = true;
					this.m_MaskedSpan.Visible = true;
					this.lblnm6.Visible = true;
					break;
				default:
					break;
			}
		}
		#endregion

		#region Å° ì¡ê´ÉÅÉ\ÉbÉh
		//----------------------------------
		public void ClearDatas( )
		{
			// This depends on m_Result having been set already, either by SetParameter in the
			// constructor or by an earlier call to Setdatas.
			m_Result.ClearDatas();
			// Redraws from the emptied object so the labels show whatever GetStringValue returns
			// for the cleared values.
			SetResult();
		}
		#endregion
	}
}
