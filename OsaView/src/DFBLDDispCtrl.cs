/*
 * Shows DFB-LD test results in a fixed grid of labels and lets a few DFB-LD settings be viewed and
 * edited beside them. The constructor builds the layout. If the parameter library singleton is
 * available, it binds four ValueDispCtrl fields to their parameters, hooks a change callback for
 * the k-sigma multiplier, and draws an empty result. Setdatas stores a result and ClearDatas
 * clears the stored one. Both then call SetResult, which formats each measurement into its label
 * through MeasureResultBase.GetStringValue. m_Result is the state these methods share, and it is
 * non-null only once SetParameter or Setdatas has run.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AppMainPlatform;
using OsaClassLibrary;

namespace OsaView
{
/////////////////////////////////////////////////////////////////////////////
//	+@Class		DFBLDDispCtrl
//	+@Base		UserControl
//	+@Brief		DFB-LD Test result display User Control
//	+@Descr		Testing Dialog display
//	+@Param     
//	+@Date		2021/07/05
/////////////////////////////////////////////////////////////////////////////
public class DFBLDDispCtrl : UserControl
	{
        /// <summary>
        /// Settings field bound to the slice-level parameter in SetParameter; it sits beside the
        /// "Slice Level" caption and a "dB" unit label.
        /// </summary>
        private ValueDispCtrl m_SliceLevel;
        private ValueDispCtrl m_SideMode;
        private System.Windows.Forms.Label m_kSigma;
        private System.Windows.Forms.Label m_kSigmaWavelength;
        private System.Windows.Forms.Label m_CenterOffset;
        private System.Windows.Forms.Label m_StopBand;
        private System.Windows.Forms.Label m_ModeOffset;
        private System.Windows.Forms.Label m_SMSR;
        private System.Windows.Forms.Label m_SideModePeakWavelength;
        private System.Windows.Forms.Label m_MainPeakLevelWaveLength;
        private System.Windows.Forms.Label m_Scale_Level_Unit2;
        private System.Windows.Forms.Label m_Scale_Level_Unit1;
        private System.Windows.Forms.Label lblTest;
        private System.Windows.Forms.Label Line;
        /// <summary>
        /// Result currently drawn. SetResult, Setdatas and ClearDatas read it, and it stays null if
        /// the parameter library was missing at construction.
        /// </summary>
        private ResultDFBLD		m_Result;
        /// <summary>
        /// Parameter library singleton, used both to bind the settings fields and to read the
        /// k-sigma value on each callback.
        /// </summary>
        private ViewParamLib m_ParamLib;
        private System.Windows.Forms.Label m_SideModePeakLevel;
		private System.Windows.Forms.Label m_MainPeakLevel;
		private System.Windows.Forms.Label  lblPeak;
		private System.Windows.Forms.Label  lbPeak2;
		private System.Windows.Forms.Label lblWidth;
		private System.Windows.Forms.Label lblSMSR;
		private System.Windows.Forms.Label lblnm1;
		private System.Windows.Forms.Label lblnm2;
		private System.Windows.Forms.Label lblnm3;
		private System.Windows.Forms.Label lbldB;
		private System.Windows.Forms.Label lblModeOffset;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblSigma2;
		private System.Windows.Forms.Label lblnm4;
		private System.Windows.Forms.Label lblnm5;
		private System.Windows.Forms.Label lblnm6;
		private System.Windows.Forms.Label lblnm7;
		private System.Windows.Forms.Label lblnm8;
		/// <summary>
		/// Settings field bound to the search-resolution parameter; unlike the other settings
		/// fields, its value is right-aligned.
		/// </summary>
		private ValueDispCtrl m_SearchRes;
		private System.Windows.Forms.Label lblSearchRes;
		private System.Windows.Forms.Label lbldB2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lblnm10;
		/// <summary>
		/// Result label for the width measured at the n-dB level chosen in m_ndBWidth, shown in the
		/// (4, 3) form.
		/// </summary>
		private System.Windows.Forms.Label m_ndBWidthResult;
		/// <summary>
		/// Shows the k-sigma multiplier followed by the sigma symbol; only SetKSigma writes it at
		/// run time.
		/// </summary>
		private System.Windows.Forms.Label m_Sigma;
		/// <summary>
		/// Settings field bound to the n-dB width parameter, placed left of the "dB Width" caption.
		/// </summary>
		private ValueDispCtrl m_ndBWidth;

        // Required designer variable.
        private System.ComponentModel.Container components = null;
        //
        /////////////////////////////////////////////////////////////////////////
		// +Name	DFBLDDispCtrl::DFBLDDispCtrl
		// ?Function	Constructor
		// +Param
		// 	None
		// +RetVal
		// 	None
		// +Caution
		// 	None
		// +Note
		// 	None
		// +Date		2021/07/05
		/////////////////////////////////////////////////////////////////////////
		public DFBLDDispCtrl()
		{
            // InitializeComponent has to run first because SetParameter and SetResult write into
            // the controls it creates; calling them earlier would dereference null fields.
            InitializeComponent();

            // The null check below shows that GetInstance can return null. Everything else in the
            // constructor depends on its result.
            m_ParamLib = ViewParamLib.GetInstance();

			// When the parameter library is absent, the settings controls stay unbound and
			// m_Result stays null, so SetResult and ClearDatas must not run in that state.
			if (m_ParamLib != null)
			{
                // The sigma caption and the multiplier label both take their symbol from
                // ParamLib.SIGMA, so they stay alike.
                lblSigma2.Text = ParamLib.SIGMA;

                // SetParameter binds the settings fields and draws the first empty result, so the
                // control is ready before any Setdatas call.
                SetParameter();
			}
		}
        /////////////////////////////////////////////////////////////////////////
        // -Name	DFBLDDispCtrl::Dispose
        // ?Function	Clean up any resources being used.
        // +Param
        //		disposing [I/-]	true if managed resources should be deposed
        // +RetVal
        // 	None
        // +Caution
        // 	None
        // +Note
        // 	None
        // +Date	1999/01/23
		/////////////////////////////////////////////////////////////////////////
		protected override void Dispose(bool disposing)
		{
			// Only a true disposing argument releases managed resources; finalizer-path calls skip
			// straight to the base.
			if (disposing)
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
			// The base UserControl disposes the child controls added to Controls, so the labels
			// and settings fields need no separate cleanup here.
			base.Dispose(disposing);
		}
        /////////////////////////////////////////////////////////////////////////
        // -Name	DFBLDDispCtrl::InitializeComponent
        // ?Function	IniitalizeComponent	
        // +Param
        // 	None
        // +RetVal
        // 	None
        // +Caution
        // 	None
        // +Note
        // 	None
        // +Date	2021/07/05
		/////////////////////////////////////////////////////////////////////////
		#region コンポーネント デザイナで生成されたコード
		private void InitializeComponent()
		{
            this.m_SliceLevel = new OsaView.ValueDispCtrl();
            this.m_SideMode = new OsaView.ValueDispCtrl();
            this.m_kSigma = new System.Windows.Forms.Label();
            this.m_kSigmaWavelength = new System.Windows.Forms.Label();
            this.m_CenterOffset = new System.Windows.Forms.Label();
            this.m_StopBand = new System.Windows.Forms.Label();
            this.m_ModeOffset = new System.Windows.Forms.Label();
            this.m_SMSR = new System.Windows.Forms.Label();
            this.m_SideModePeakLevel = new System.Windows.Forms.Label();
            this.m_Scale_Level_Unit2 = new System.Windows.Forms.Label();
            this.m_SideModePeakWavelength = new System.Windows.Forms.Label();
            this.m_Scale_Level_Unit1 = new System.Windows.Forms.Label();
            this.m_MainPeakLevel = new System.Windows.Forms.Label();
            this.m_MainPeakLevelWaveLength = new System.Windows.Forms.Label();
            this.lblTest = new System.Windows.Forms.Label();
            this.Line = new System.Windows.Forms.Label();
            this.lblPeak = new System.Windows.Forms.Label();
            this.lbPeak2 = new System.Windows.Forms.Label();
            this.lblWidth = new System.Windows.Forms.Label();
            this.lblSMSR = new System.Windows.Forms.Label();
            this.lblnm1 = new System.Windows.Forms.Label();
            this.lblnm2 = new System.Windows.Forms.Label();
            this.lblnm3 = new System.Windows.Forms.Label();
            this.lbldB = new System.Windows.Forms.Label();
            this.lblModeOffset = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblSigma2 = new System.Windows.Forms.Label();
            this.lblnm4 = new System.Windows.Forms.Label();
            this.lblnm5 = new System.Windows.Forms.Label();
            this.lblnm6 = new System.Windows.Forms.Label();
            this.lblnm7 = new System.Windows.Forms.Label();
            this.lblnm8 = new System.Windows.Forms.Label();
            this.m_SearchRes = new OsaView.ValueDispCtrl();
            this.lblSearchRes = new System.Windows.Forms.Label();
            this.lbldB2 = new System.Windows.Forms.Label();
            this.m_ndBWidth = new OsaView.ValueDispCtrl();
            this.label3 = new System.Windows.Forms.Label();
            this.m_ndBWidthResult = new System.Windows.Forms.Label();
            this.lblnm10 = new System.Windows.Forms.Label();
            this.m_Sigma = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_SliceLevel
            // 
            this.m_SliceLevel.BackColor = System.Drawing.Color.Black;
            this.m_SliceLevel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_SliceLevel.ForeColor = System.Drawing.Color.White;
            this.m_SliceLevel.Location = new System.Drawing.Point(336, 72);
            this.m_SliceLevel.Name = "m_SliceLevel";
            this.m_SliceLevel.Size = new System.Drawing.Size(40, 16);
            this.m_SliceLevel.TabIndex = 73;
            // 
            // m_SideMode
            // 
            this.m_SideMode.BackColor = System.Drawing.Color.Black;
            this.m_SideMode.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_SideMode.ForeColor = System.Drawing.Color.White;
            this.m_SideMode.Location = new System.Drawing.Point(40, 40);
            this.m_SideMode.Name = "m_SideMode";
            this.m_SideMode.Size = new System.Drawing.Size(40, 16);
            this.m_SideMode.TabIndex = 72;
            // 
            // m_kSigma
            // 
            this.m_kSigma.BackColor = System.Drawing.SystemColors.ControlText;
            this.m_kSigma.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_kSigma.ForeColor = System.Drawing.Color.White;
            this.m_kSigma.Location = new System.Drawing.Point(136, 56);
            this.m_kSigma.Name = "m_kSigma";
            this.m_kSigma.Size = new System.Drawing.Size(72, 16);
            this.m_kSigma.TabIndex = 69;
            this.m_kSigma.Text = "999.999";
            this.m_kSigma.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_kSigmaWavelength
            // 
            this.m_kSigmaWavelength.BackColor = System.Drawing.SystemColors.ControlText;
            this.m_kSigmaWavelength.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_kSigmaWavelength.ForeColor = System.Drawing.Color.White;
            this.m_kSigmaWavelength.Location = new System.Drawing.Point(128, 72);
            this.m_kSigmaWavelength.Name = "m_kSigmaWavelength";
            this.m_kSigmaWavelength.Size = new System.Drawing.Size(80, 16);
            this.m_kSigmaWavelength.TabIndex = 68;
            this.m_kSigmaWavelength.Text = "9 999.999 9";
            this.m_kSigmaWavelength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_CenterOffset
            // 
            this.m_CenterOffset.BackColor = System.Drawing.SystemColors.ControlText;
            this.m_CenterOffset.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_CenterOffset.ForeColor = System.Drawing.Color.White;
            this.m_CenterOffset.Location = new System.Drawing.Point(528, 72);
            this.m_CenterOffset.Name = "m_CenterOffset";
            this.m_CenterOffset.Size = new System.Drawing.Size(80, 16);
            this.m_CenterOffset.TabIndex = 67;
            this.m_CenterOffset.Text = "9 999.999";
            this.m_CenterOffset.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_StopBand
            // 
            this.m_StopBand.BackColor = System.Drawing.SystemColors.ControlText;
            this.m_StopBand.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_StopBand.ForeColor = System.Drawing.Color.White;
            this.m_StopBand.Location = new System.Drawing.Point(528, 56);
            this.m_StopBand.Name = "m_StopBand";
            this.m_StopBand.Size = new System.Drawing.Size(80, 16);
            this.m_StopBand.TabIndex = 66;
            this.m_StopBand.Text = "9 999.999";
            this.m_StopBand.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_ModeOffset
            // 
            this.m_ModeOffset.BackColor = System.Drawing.SystemColors.ControlText;
            this.m_ModeOffset.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ModeOffset.ForeColor = System.Drawing.Color.White;
            this.m_ModeOffset.Location = new System.Drawing.Point(528, 40);
            this.m_ModeOffset.Name = "m_ModeOffset";
            this.m_ModeOffset.Size = new System.Drawing.Size(80, 16);
            this.m_ModeOffset.TabIndex = 65;
            this.m_ModeOffset.Text = "9 999.999";
            this.m_ModeOffset.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_SMSR
            // 
            this.m_SMSR.BackColor = System.Drawing.SystemColors.ControlText;
            this.m_SMSR.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_SMSR.ForeColor = System.Drawing.Color.White;
            this.m_SMSR.Location = new System.Drawing.Point(544, 24);
            this.m_SMSR.Name = "m_SMSR";
            this.m_SMSR.Size = new System.Drawing.Size(64, 16);
            this.m_SMSR.TabIndex = 64;
            this.m_SMSR.Text = "999.99";
            this.m_SMSR.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_SideModePeakLevel
            // 
            this.m_SideModePeakLevel.BackColor = System.Drawing.SystemColors.ControlText;
            this.m_SideModePeakLevel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_SideModePeakLevel.ForeColor = System.Drawing.Color.White;
            this.m_SideModePeakLevel.Location = new System.Drawing.Point(240, 40);
            this.m_SideModePeakLevel.Name = "m_SideModePeakLevel";
            this.m_SideModePeakLevel.Size = new System.Drawing.Size(64, 16);
            this.m_SideModePeakLevel.TabIndex = 62;
            this.m_SideModePeakLevel.Text = "999.999";
            this.m_SideModePeakLevel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_Scale_Level_Unit2
            // 
            this.m_Scale_Level_Unit2.BackColor = System.Drawing.SystemColors.ControlText;
            this.m_Scale_Level_Unit2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_Scale_Level_Unit2.ForeColor = System.Drawing.Color.White;
            this.m_Scale_Level_Unit2.Location = new System.Drawing.Point(312, 40);
            this.m_Scale_Level_Unit2.Name = "m_Scale_Level_Unit2";
            this.m_Scale_Level_Unit2.Size = new System.Drawing.Size(40, 16);
            this.m_Scale_Level_Unit2.TabIndex = 75;
            this.m_Scale_Level_Unit2.Text = "dBm";
            // 
            // m_SideModePeakWavelength
            // 
            this.m_SideModePeakWavelength.BackColor = System.Drawing.SystemColors.ControlText;
            this.m_SideModePeakWavelength.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_SideModePeakWavelength.ForeColor = System.Drawing.Color.White;
            this.m_SideModePeakWavelength.Location = new System.Drawing.Point(136, 40);
            this.m_SideModePeakWavelength.Name = "m_SideModePeakWavelength";
            this.m_SideModePeakWavelength.Size = new System.Drawing.Size(72, 16);
            this.m_SideModePeakWavelength.TabIndex = 61;
            this.m_SideModePeakWavelength.Text = "9 999.999";
            this.m_SideModePeakWavelength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_Scale_Level_Unit1
            // 
            this.m_Scale_Level_Unit1.BackColor = System.Drawing.SystemColors.ControlText;
            this.m_Scale_Level_Unit1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_Scale_Level_Unit1.ForeColor = System.Drawing.Color.White;
            this.m_Scale_Level_Unit1.Location = new System.Drawing.Point(312, 24);
            this.m_Scale_Level_Unit1.Name = "m_Scale_Level_Unit1";
            this.m_Scale_Level_Unit1.Size = new System.Drawing.Size(40, 16);
            this.m_Scale_Level_Unit1.TabIndex = 76;
            this.m_Scale_Level_Unit1.Text = "dBm";
            // 
            // m_MainPeakLevel
            // 
            this.m_MainPeakLevel.BackColor = System.Drawing.SystemColors.ControlText;
            this.m_MainPeakLevel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_MainPeakLevel.ForeColor = System.Drawing.Color.White;
            this.m_MainPeakLevel.Location = new System.Drawing.Point(240, 24);
            this.m_MainPeakLevel.Name = "m_MainPeakLevel";
            this.m_MainPeakLevel.Size = new System.Drawing.Size(64, 16);
            this.m_MainPeakLevel.TabIndex = 60;
            this.m_MainPeakLevel.Text = "999.999";
            this.m_MainPeakLevel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_MainPeakLevelWaveLength
            // 
            this.m_MainPeakLevelWaveLength.BackColor = System.Drawing.SystemColors.ControlText;
            this.m_MainPeakLevelWaveLength.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_MainPeakLevelWaveLength.ForeColor = System.Drawing.Color.White;
            this.m_MainPeakLevelWaveLength.Location = new System.Drawing.Point(136, 24);
            this.m_MainPeakLevelWaveLength.Name = "m_MainPeakLevelWaveLength";
            this.m_MainPeakLevelWaveLength.Size = new System.Drawing.Size(72, 16);
            this.m_MainPeakLevelWaveLength.TabIndex = 59;
            this.m_MainPeakLevelWaveLength.Text = "9 999.999";
            this.m_MainPeakLevelWaveLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTest
            // 
            this.lblTest.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTest.ForeColor = System.Drawing.Color.White;
            this.lblTest.Location = new System.Drawing.Point(16, 0);
            this.lblTest.Name = "lblTest";
            this.lblTest.Size = new System.Drawing.Size(88, 16);
            this.lblTest.TabIndex = 78;
            this.lblTest.Text = "DFB-LD Test";
            // 
            // Line
            // 
            this.Line.BackColor = System.Drawing.Color.White;
            this.Line.Location = new System.Drawing.Point(0, 8);
            this.Line.Name = "Line";
            this.Line.Size = new System.Drawing.Size(680, 1);
            this.Line.TabIndex = 77;
            this.Line.Text = "label1";
            // 
            // lblPeak
            // 
            this.lblPeak.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPeak.ForeColor = System.Drawing.Color.White;
            this.lblPeak.Location = new System.Drawing.Point(40, 24);
            this.lblPeak.Name = "lblPeak";
            this.lblPeak.Size = new System.Drawing.Size(72, 16);
            this.lblPeak.TabIndex = 79;
            this.lblPeak.Text = "Peak";
            // 
            // lbPeak2
            // 
            this.lbPeak2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbPeak2.ForeColor = System.Drawing.Color.White;
            this.lbPeak2.Location = new System.Drawing.Point(88, 40);
            this.lbPeak2.Name = "lbPeak2";
            this.lbPeak2.Size = new System.Drawing.Size(48, 16);
            this.lbPeak2.TabIndex = 80;
            this.lbPeak2.Text = "Peak";
            // 
            // lblWidth
            // 
            this.lblWidth.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWidth.ForeColor = System.Drawing.Color.White;
            this.lblWidth.Location = new System.Drawing.Point(248, 72);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(80, 16);
            this.lblWidth.TabIndex = 81;
            this.lblWidth.Text = "Slice Level";
            // 
            // lblSMSR
            // 
            this.lblSMSR.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSMSR.ForeColor = System.Drawing.Color.White;
            this.lblSMSR.Location = new System.Drawing.Point(432, 24);
            this.lblSMSR.Name = "lblSMSR";
            this.lblSMSR.Size = new System.Drawing.Size(72, 16);
            this.lblSMSR.TabIndex = 82;
            this.lblSMSR.Text = "SMSR";
            // 
            // lblnm1
            // 
            this.lblnm1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblnm1.ForeColor = System.Drawing.Color.White;
            this.lblnm1.Location = new System.Drawing.Point(208, 24);
            this.lblnm1.Name = "lblnm1";
            this.lblnm1.Size = new System.Drawing.Size(32, 16);
            this.lblnm1.TabIndex = 83;
            this.lblnm1.Text = "nm";
            // 
            // lblnm2
            // 
            this.lblnm2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblnm2.ForeColor = System.Drawing.Color.White;
            this.lblnm2.Location = new System.Drawing.Point(208, 40);
            this.lblnm2.Name = "lblnm2";
            this.lblnm2.Size = new System.Drawing.Size(32, 16);
            this.lblnm2.TabIndex = 84;
            this.lblnm2.Text = "nm";
            // 
            // lblnm3
            // 
            this.lblnm3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblnm3.ForeColor = System.Drawing.Color.White;
            this.lblnm3.Location = new System.Drawing.Point(376, 72);
            this.lblnm3.Name = "lblnm3";
            this.lblnm3.Size = new System.Drawing.Size(32, 16);
            this.lblnm3.TabIndex = 85;
            this.lblnm3.Text = "dB";
            // 
            // lbldB
            // 
            this.lbldB.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbldB.ForeColor = System.Drawing.Color.White;
            this.lbldB.Location = new System.Drawing.Point(608, 24);
            this.lbldB.Name = "lbldB";
            this.lbldB.Size = new System.Drawing.Size(32, 16);
            this.lbldB.TabIndex = 86;
            this.lbldB.Text = "dB";
            // 
            // lblModeOffset
            // 
            this.lblModeOffset.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModeOffset.ForeColor = System.Drawing.Color.White;
            this.lblModeOffset.Location = new System.Drawing.Point(432, 40);
            this.lblModeOffset.Name = "lblModeOffset";
            this.lblModeOffset.Size = new System.Drawing.Size(88, 16);
            this.lblModeOffset.TabIndex = 87;
            this.lblModeOffset.Text = "Mode Offset";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(432, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 16);
            this.label1.TabIndex = 88;
            this.label1.Text = "Stop Band";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(432, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 16);
            this.label2.TabIndex = 89;
            this.label2.Text = "Center Offset";
            // 
            // lblSigma2
            // 
            this.lblSigma2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSigma2.ForeColor = System.Drawing.Color.White;
            this.lblSigma2.Location = new System.Drawing.Point(40, 56);
            this.lblSigma2.Name = "lblSigma2";
            this.lblSigma2.Size = new System.Drawing.Size(80, 16);
            this.lblSigma2.TabIndex = 91;
            this.lblSigma2.Text = "σ";
            // 
            // lblnm4
            // 
            this.lblnm4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblnm4.ForeColor = System.Drawing.Color.White;
            this.lblnm4.Location = new System.Drawing.Point(608, 40);
            this.lblnm4.Name = "lblnm4";
            this.lblnm4.Size = new System.Drawing.Size(32, 16);
            this.lblnm4.TabIndex = 92;
            this.lblnm4.Text = "nm";
            // 
            // lblnm5
            // 
            this.lblnm5.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblnm5.ForeColor = System.Drawing.Color.White;
            this.lblnm5.Location = new System.Drawing.Point(608, 56);
            this.lblnm5.Name = "lblnm5";
            this.lblnm5.Size = new System.Drawing.Size(32, 16);
            this.lblnm5.TabIndex = 93;
            this.lblnm5.Text = "nm";
            // 
            // lblnm6
            // 
            this.lblnm6.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblnm6.ForeColor = System.Drawing.Color.White;
            this.lblnm6.Location = new System.Drawing.Point(608, 72);
            this.lblnm6.Name = "lblnm6";
            this.lblnm6.Size = new System.Drawing.Size(32, 16);
            this.lblnm6.TabIndex = 94;
            this.lblnm6.Text = "nm";
            // 
            // lblnm7
            // 
            this.lblnm7.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblnm7.ForeColor = System.Drawing.Color.White;
            this.lblnm7.Location = new System.Drawing.Point(208, 72);
            this.lblnm7.Name = "lblnm7";
            this.lblnm7.Size = new System.Drawing.Size(32, 16);
            this.lblnm7.TabIndex = 95;
            this.lblnm7.Text = "nm";
            // 
            // lblnm8
            // 
            this.lblnm8.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblnm8.ForeColor = System.Drawing.Color.White;
            this.lblnm8.Location = new System.Drawing.Point(208, 56);
            this.lblnm8.Name = "lblnm8";
            this.lblnm8.Size = new System.Drawing.Size(32, 16);
            this.lblnm8.TabIndex = 96;
            this.lblnm8.Text = "nm";
            // 
            // m_SearchRes
            // 
            this.m_SearchRes.BackColor = System.Drawing.Color.Black;
            this.m_SearchRes.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_SearchRes.ForeColor = System.Drawing.Color.White;
            this.m_SearchRes.Location = new System.Drawing.Point(565, 88);
            this.m_SearchRes.Name = "m_SearchRes";
            this.m_SearchRes.Size = new System.Drawing.Size(40, 16);
            this.m_SearchRes.TabIndex = 97;
            // 
            // lblSearchRes
            // 
            this.lblSearchRes.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSearchRes.ForeColor = System.Drawing.Color.White;
            this.lblSearchRes.Location = new System.Drawing.Point(432, 88);
            this.lblSearchRes.Name = "lblSearchRes";
            this.lblSearchRes.Size = new System.Drawing.Size(128, 16);
            this.lblSearchRes.TabIndex = 98;
            this.lblSearchRes.Text = "Search Resolution";
            // 
            // lbldB2
            // 
            this.lbldB2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbldB2.ForeColor = System.Drawing.Color.White;
            this.lbldB2.Location = new System.Drawing.Point(608, 88);
            this.lbldB2.Name = "lbldB2";
            this.lbldB2.Size = new System.Drawing.Size(32, 16);
            this.lbldB2.TabIndex = 99;
            this.lbldB2.Text = "dB";
            // 
            // m_ndBWidth
            // 
            this.m_ndBWidth.BackColor = System.Drawing.Color.Black;
            this.m_ndBWidth.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_ndBWidth.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ndBWidth.ForeColor = System.Drawing.Color.White;
            this.m_ndBWidth.Location = new System.Drawing.Point(41, 88);
            this.m_ndBWidth.Name = "m_ndBWidth";
            this.m_ndBWidth.Size = new System.Drawing.Size(40, 16);
            this.m_ndBWidth.TabIndex = 100;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(72, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 18);
            this.label3.TabIndex = 101;
            this.label3.Text = "dB Width";
            // 
            // m_ndBWidthResult
            // 
            this.m_ndBWidthResult.BackColor = System.Drawing.SystemColors.ControlText;
            this.m_ndBWidthResult.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ndBWidthResult.ForeColor = System.Drawing.Color.White;
            this.m_ndBWidthResult.Location = new System.Drawing.Point(136, 88);
            this.m_ndBWidthResult.Name = "m_ndBWidthResult";
            this.m_ndBWidthResult.Size = new System.Drawing.Size(72, 16);
            this.m_ndBWidthResult.TabIndex = 103;
            this.m_ndBWidthResult.Text = "9 999.999";
            this.m_ndBWidthResult.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblnm10
            // 
            this.lblnm10.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblnm10.ForeColor = System.Drawing.Color.White;
            this.lblnm10.Location = new System.Drawing.Point(208, 88);
            this.lblnm10.Name = "lblnm10";
            this.lblnm10.Size = new System.Drawing.Size(32, 16);
            this.lblnm10.TabIndex = 104;
            this.lblnm10.Text = "nm";
            // 
            // m_Sigma
            // 
            this.m_Sigma.BackColor = System.Drawing.SystemColors.ControlText;
            this.m_Sigma.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_Sigma.ForeColor = System.Drawing.Color.White;
            this.m_Sigma.Location = new System.Drawing.Point(41, 72);
            this.m_Sigma.Name = "m_Sigma";
            this.m_Sigma.Size = new System.Drawing.Size(47, 16);
            this.m_Sigma.TabIndex = 105;
            this.m_Sigma.Text = "99.99";
            this.m_Sigma.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DFBLDDispCtrl
            // 
            this.BackColor = System.Drawing.SystemColors.ControlText;
            this.Controls.Add(this.m_Sigma);
            this.Controls.Add(this.lblnm10);
            this.Controls.Add(this.m_ndBWidthResult);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.m_ndBWidth);
            this.Controls.Add(this.lbldB2);
            this.Controls.Add(this.m_SearchRes);
            this.Controls.Add(this.lblSearchRes);
            this.Controls.Add(this.lblnm8);
            this.Controls.Add(this.lblnm7);
            this.Controls.Add(this.lblnm6);
            this.Controls.Add(this.lblnm5);
            this.Controls.Add(this.lblnm4);
            this.Controls.Add(this.lblSigma2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblModeOffset);
            this.Controls.Add(this.lbldB);
            this.Controls.Add(this.lblnm3);
            this.Controls.Add(this.lblnm2);
            this.Controls.Add(this.lblnm1);
            this.Controls.Add(this.lblSMSR);
            this.Controls.Add(this.lblWidth);
            this.Controls.Add(this.lbPeak2);
            this.Controls.Add(this.lblPeak);
            this.Controls.Add(this.lblTest);
            this.Controls.Add(this.Line);
            this.Controls.Add(this.m_SliceLevel);
            this.Controls.Add(this.m_SideMode);
            this.Controls.Add(this.m_kSigma);
            this.Controls.Add(this.m_kSigmaWavelength);
            this.Controls.Add(this.m_CenterOffset);
            this.Controls.Add(this.m_StopBand);
            this.Controls.Add(this.m_ModeOffset);
            this.Controls.Add(this.m_SMSR);
            this.Controls.Add(this.m_SideModePeakLevel);
            this.Controls.Add(this.m_Scale_Level_Unit2);
            this.Controls.Add(this.m_SideModePeakWavelength);
            this.Controls.Add(this.m_Scale_Level_Unit1);
            this.Controls.Add(this.m_MainPeakLevel);
            this.Controls.Add(this.m_MainPeakLevelWaveLength);
            this.Name = "DFBLDDispCtrl";
            this.Size = new System.Drawing.Size(684, 112);
            this.ResumeLayout(false);

		}
		#endregion

        /////////////////////////////////////////////////////////////////////////
        // +Name	DFBLDDispCtrl::SetParameter
        // ?Function	Set parameters to display controls	
        // +Param
        // 	None
        // +RetVal
        // 	None
        // +Caution
        // 	None
        // +Note
        // 	None
        // +Date	2021/07/05
		/////////////////////////////////////////////////////////////////////////
        private void SetParameter()
        {
            // Passing false to ParameterSet is the same for every settings field bound here, so
            // they all behave the same way.
            m_SideMode.ParameterSet(m_ParamLib.GetParameter(ParamDef.IDP_LIST_DFB_LD_SIDE_MODE), false);
            // Left alignment keeps the side-mode value flush against its caption row; the same
            // setting is repeated for slice level and n-dB width.
            m_SideMode.SetValueTextAlign(ContentAlignment.MiddleLeft);

            // The slice-level field is bound the same way as side mode, with an immediate display
            // of the current parameter value.
            m_SliceLevel.ParameterSet(m_ParamLib.GetParameter(ParamDef.IDP_NUM_DFB_LD_SLICE_LEVEL), false);
            m_SliceLevel.SetValueTextAlign(ContentAlignment.MiddleLeft);
            // Registers SetKSigma so the sigma multiplier label follows later edits of the k-sigma
            // parameter; without it the label keeps the value read at construction.
            m_ParamLib.GetParameter(ParamDef.IDP_NUM_DFB_LD_K_SIGMA).AddAfterNotification(new AfterFuncDelegate(SetKSigma));

            // The search-resolution parameter is shown in the lower-right row next to its own "dB"
            // unit label.
            m_SearchRes.ParameterSet(m_ParamLib.GetParameter(ParamDef.IDP_NUM_DFB_LD_SEARCH_RESOLUTION), false);
            m_SearchRes.SetValueTextAlign(ContentAlignment.MiddleRight);
            
            // The n-dB width parameter selects the level whose width appears in m_ndBWidthResult
            // after a measurement.
            m_ndBWidth.ParameterSet(m_ParamLib.GetParameter(ParamDef.IDP_NUM_DFB_LD_NDB_WIDTH), false);
            m_ndBWidth.SetValueTextAlign(ContentAlignment.MiddleLeft);

            // Fills the multiplier label once now, since the notification registered above only
            // runs on a later change.
            SetKSigma(0, null);
            // Starts from an empty result so SetResult always has an object to read and ClearDatas
            // never dereferences null before the first Setdatas.
            m_Result = new ResultDFBLD();
            // Draws the empty result so the design-time placeholders such as "9 999.999" are
            // replaced before the control is first shown.
            SetResult();
        }
        /// <summary>
        /// The signature matches AfterFuncDelegate, so it can be registered as a parameter
        /// notification. For example, a k-sigma of 2.5 displays as "2.50" followed by the sigma
        /// symbol.
        /// </summary>
        private void SetKSigma(long id, Object newvalue)
        {
            // Called once from SetParameter with (0, null), then again whenever the k-sigma
            // parameter changes; both arguments are ignored because the value is read back from
            // the parameter library.
            m_Sigma.Text = m_ParamLib.GetParamDouble(ParamDef.IDP_NUM_DFB_LD_K_SIGMA).ToString("0.00")
                + ParamLib.SIGMA;
        }
        /////////////////////////////////////////////////////////////////////////
        // +Name	DFBLDDispCtrl::Setdatas	
        // ?Function	Set display data	
        // +Param
        // 	result [I/O]	result
        // +RetVal
        // 	None
        // +Caution
        // 	None
        // +Note
        // 	None
        // +Date	2021/06/14
		/////////////////////////////////////////////////////////////////////////
        public void Setdatas(ResultDFBLD result)
        {
            // Keeps the caller's object, so a later ClearDatas clears that same instance in place.
            m_Result = result;

            // An invalid result is replaced by an empty one, so the labels show cleared values
            // instead of a failed measurement's numbers; a null result throws here.
            if (!m_Result.bValid)
            {
                // The replacement is a fresh object that is not the caller's, so a later
                // ClearDatas clears this instance and leaves the caller's invalid result
                // untouched.
                m_Result = new ResultDFBLD();
            }
            // Redraws every label from whichever object m_Result now holds.
            SetResult();
        }
        /// <summary>
        /// Display DFB-LD Test Result
        /// </summary>
        private void SetResult()
        {
            //peak
            m_MainPeakLevelWaveLength.Text = MeasureResultBase.GetStringValue(m_Result.DoubleMainPeakWave, 4, 3);
            // Peak levels use (2, 2) and sit beside fixed "dBm" unit labels, which this code never
            // changes.
            m_MainPeakLevel.Text = MeasureResultBase.GetStringValue(m_Result.MainPeakLevel, 2, 2);

            // The side-mode peak row uses the same formats as the main peak row above it, so the
            // two rows line up column by column.
            m_SideModePeakWavelength.Text = MeasureResultBase.GetStringValue(m_Result.DoubleSideModePeakWave, 4, 3);
            m_SideModePeakLevel.Text = MeasureResultBase.GetStringValue(m_Result.SideModePeakLevel, 2, 2);

            // SMSR is given one format argument and sits in a 64-pixel label sized for "999.99".
            m_SMSR.Text = MeasureResultBase.GetStringValue(m_Result.DoubleSMSR, 2);

            // Mode offset and stop band use the same (4, 3) form as the other wavelength-type
            // values, to fit their 80-pixel labels.
            m_ModeOffset.Text = MeasureResultBase.GetStringValue(m_Result.DoubleModeOffset, 4, 3);
            m_StopBand.Text = MeasureResultBase.GetStringValue(m_Result.DoubleStopBand, 4, 3);

            //sigma
            m_CenterOffset.Text = MeasureResultBase.GetStringValue(m_Result.DoubleCenterOffset, 4, 3);
            // Wavelength-type values use the (4, 3) form, matching the "9 999.999" placeholders
            // sized at design time; widening the format may overflow the label widths.
            m_kSigmaWavelength.Text = MeasureResultBase.GetStringValue(m_Result.DoubleKSigma, 4, 3);
            // The sigma value uses only the single-argument form, matching its shorter "999.999"
            // placeholder.
            m_kSigma.Text = MeasureResultBase.GetStringValue(m_Result.DoubleSigma, 3);

            //Width
            m_ndBWidthResult.Text = MeasureResultBase.GetStringValue(m_Result.MainNdBWidth, 4, 3);
        }

        /// <summary>
        /// Clear Result Display
        /// </summary>
        public void ClearDatas()
        {
            // Clears the held result object itself and redraws from it; any caller still holding
            // that object sees it cleared too.
            m_Result.ClearDatas();
            // Redraws after clearing, so the labels show whatever GetStringValue produces for the
            // cleared values rather than the old numbers.
            SetResult();
        }
	}
}
