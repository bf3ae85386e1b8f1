/*
 * A modal dialog for LD noise settings. SetParameter binds each radio and numeric control to a
 * parameter object taken from the shared ViewParamLib instance. Two selection handlers then switch
 * related controls and groups on and off. Pressing Set or F7 runs ValidateInputData, then
 * SendDatas commits every control through ParamValDecide, and then the dialog closes. Cancel only
 * calls Close. The selection handlers are subscribed in SetParameter and removed in Dispose, so
 * both methods must keep the same pairs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DCntlLibraryCs;
using AppMainPlatform;
using AppMainPlatform.CustomGUI;
using OsaClassLibrary;

namespace OsaView
{
	/// <summary>
	/// Builds on SaBaseDialog, which supplies SaPlatform, SaEvents, SaCurrentCulture, TitleString,
	/// m_lblIcon and the function-key hooks that are overridden below.
	/// </summary>
	public class LDNoiseDlg : SaBaseDialog
	{
        /// <summary>
        /// A radio control despite its prefix. It is bound to the LD noise type list and is enabled
        /// only while m_rdoNoiseType.SetValue is 0.
        /// </summary>
        private OSACustomRadioCtrl m_numDipType;
        private FocusOut m_btnCancel;
        /// <summary>
        /// Set button. ProcessDialogKey gives Up and Left on this button their own focus handling.
        /// </summary>
        private FocusOut m_BtnSet;
        private System.Windows.Forms.Label lblNoiseBW;
        private OsaClassLibrary.OSACustomNumUpDown m_numNoiseBW;
        private OSACustomRadioCtrl m_rdoNoiseType;
        /// <summary>
        /// Holds the fitting, display and area-type radios plus both area subgroups. The whole
        /// group is disabled while the noise type selection is 0.
        /// </summary>
        private System.Windows.Forms.GroupBox grpNoiseArea;
        private OSACustomRadioCtrl m_rdoFittingType;
        private OSACustomRadioCtrl m_rdoFittingDisplay;
        private OSACustomRadioCtrl m_rdoAreaType;
        /// <summary>
        /// Channel area inputs (fitting and masked span). Enabled only while m_rdoAreaType.SetValue
        /// is 0, and always the opposite of grpUser.
        /// </summary>
        private System.Windows.Forms.GroupBox grpChNoise;
        private OsaClassLibrary.OSACustomNumUpDown m_numNoiseFittingSpan;
        private System.Windows.Forms.Label lblFittingSpan;
        private OsaClassLibrary.OSACustomNumUpDown m_numNoiseMaskSpan;
        private System.Windows.Forms.Label lblMaskSpan;
        private System.Windows.Forms.Label lblNm1;
        private System.Windows.Forms.Label lblNm2;
        private System.Windows.Forms.Label lblNm3;
        private System.Windows.Forms.Label lblNm4;
        private OsaClassLibrary.OSACustomNumUpDown m_numLeftNoisePosition;
        private System.Windows.Forms.Label lblLeftArea;
        private System.Windows.Forms.Label lblNm5;
        private OsaClassLibrary.OSACustomNumUpDown m_numLeftBandWidth;
        private OsaClassLibrary.OSACustomNumUpDown m_numRightBandWidth;
        private OsaClassLibrary.OSACustomNumUpDown m_numRightNoisePosition;
        private System.Windows.Forms.Label lblNoisePosition1;
        private System.Windows.Forms.Label lblBandWidth1;
        private System.Windows.Forms.Label lblBandWidth2;
        private System.Windows.Forms.Label lblNm7;
        private System.Windows.Forms.Label lblNoisePosition2;
        private System.Windows.Forms.Label lblNm6;
        private System.Windows.Forms.Label lblRightArea;
        /// <summary>
        /// Left and right user-specified area inputs. Enabled only while the area type selection is
        /// not 0.
        /// </summary>
        private System.Windows.Forms.GroupBox grpUser;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The order matters: InitializeComponent creates the controls that SetParameter then binds
		/// and reads.
		/// </summary>
		public LDNoiseDlg(EventCollection	 events, Platform	 platform, MenuInfo menu)
            : base(events, platform, menu)
		{
            TitleString = "Noise Parameter";

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            SetParameter();

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Detaches the two handlers that SetParameter attached. This runs before the disposing
            // check, so it happens on both dispose paths.
            m_rdoNoiseType.SelectButtonChanged -= new SelectButtonChangedEventHandler(m_rdoNoiseType_SelectButtonChanged);
            m_rdoAreaType.SelectButtonChanged -= new SelectButtonChangedEventHandler(m_rdoAreaType_SelectButtonChanged);
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_numDipType = new OSACustomRadioCtrl();
            this.m_btnCancel = new OsaView.FocusOut();
            this.m_BtnSet = new OsaView.FocusOut();
            this.lblNoiseBW = new System.Windows.Forms.Label();
            this.m_numNoiseBW = new OsaClassLibrary.OSACustomNumUpDown();
            this.lblNm1 = new System.Windows.Forms.Label();
            this.m_rdoNoiseType = new OSACustomRadioCtrl();
            this.grpNoiseArea = new System.Windows.Forms.GroupBox();
            this.grpUser = new System.Windows.Forms.GroupBox();
            this.lblRightArea = new System.Windows.Forms.Label();
            this.lblBandWidth2 = new System.Windows.Forms.Label();
            this.lblNm7 = new System.Windows.Forms.Label();
            this.m_numRightBandWidth = new OsaClassLibrary.OSACustomNumUpDown();
            this.lblNoisePosition2 = new System.Windows.Forms.Label();
            this.lblNm6 = new System.Windows.Forms.Label();
            this.m_numRightNoisePosition = new OsaClassLibrary.OSACustomNumUpDown();
            this.lblBandWidth1 = new System.Windows.Forms.Label();
            this.lblNm5 = new System.Windows.Forms.Label();
            this.m_numLeftBandWidth = new OsaClassLibrary.OSACustomNumUpDown();
            this.lblNoisePosition1 = new System.Windows.Forms.Label();
            this.lblNm4 = new System.Windows.Forms.Label();
            this.m_numLeftNoisePosition = new OsaClassLibrary.OSACustomNumUpDown();
            this.lblLeftArea = new System.Windows.Forms.Label();
            this.grpChNoise = new System.Windows.Forms.GroupBox();
            this.lblNm3 = new System.Windows.Forms.Label();
            this.m_numNoiseMaskSpan = new OsaClassLibrary.OSACustomNumUpDown();
            this.lblMaskSpan = new System.Windows.Forms.Label();
            this.lblNm2 = new System.Windows.Forms.Label();
            this.m_numNoiseFittingSpan = new OsaClassLibrary.OSACustomNumUpDown();
            this.lblFittingSpan = new System.Windows.Forms.Label();
            this.m_rdoAreaType = new OSACustomRadioCtrl();
            this.m_rdoFittingDisplay = new OSACustomRadioCtrl();
            this.m_rdoFittingType = new OSACustomRadioCtrl();
            this.grpNoiseArea.SuspendLayout();
            this.grpUser.SuspendLayout();
            this.grpChNoise.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblIcon
            // 
            this.m_lblIcon.Name = "m_lblIcon";
            // 
            // m_numDipType
            // 
            this.m_numDipType.BackColor = System.Drawing.Color.Black;
            this.m_numDipType.ButtonWidth = 80;
            this.m_numDipType.EventsCol = null;
            this.m_numDipType.ForeColor = System.Drawing.Color.White;
            this.m_numDipType.Location = new System.Drawing.Point(240, 80);
            this.m_numDipType.Name = "m_numDipType";
            this.m_numDipType.SetValue = 0;
            this.m_numDipType.Size = new System.Drawing.Size(336, 56);
            this.m_numDipType.TabIndex = 3;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.BackColor = System.Drawing.Color.Silver;
            this.m_btnCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_btnCancel.Location = new System.Drawing.Point(488, 408);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(88, 28);
            this.m_btnCancel.TabIndex = 6;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click_1);
            // 
            // m_BtnSet
            // 
            this.m_BtnSet.BackColor = System.Drawing.Color.Silver;
            this.m_BtnSet.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_BtnSet.Location = new System.Drawing.Point(384, 408);
            this.m_BtnSet.Name = "m_BtnSet";
            this.m_BtnSet.Size = new System.Drawing.Size(88, 28);
            this.m_BtnSet.TabIndex = 5;
            this.m_BtnSet.Text = "Set";
            this.m_BtnSet.Click += new System.EventHandler(this.m_BtnSet_Click_1);
            // 
            // lblNoiseBW
            // 
            this.lblNoiseBW.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblNoiseBW.ForeColor = System.Drawing.Color.White;
            this.lblNoiseBW.Location = new System.Drawing.Point(16, 51);
            this.lblNoiseBW.Name = "lblNoiseBW";
            this.lblNoiseBW.Size = new System.Drawing.Size(72, 16);
            this.lblNoiseBW.TabIndex = 26;
            this.lblNoiseBW.Text = "Noise BW";
            // 
            // m_numNoiseBW
            // 
            this.m_numNoiseBW.BackColor = System.Drawing.Color.Black;
            this.m_numNoiseBW.BorderStyles = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_numNoiseBW.CurrentAddArea = AppMainPlatform.CustomGUI.NumericUpDown.ControlAddArea.DIALOG_MANYENTRY;
            this.m_numNoiseBW.CurrentText = "0";
            this.m_numNoiseBW.CurrentValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numNoiseBW.DecimalPlaces = 0;
            this.m_numNoiseBW.DisplaySpinButton = true;
            this.m_numNoiseBW.EncoderStepValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numNoiseBW.EventsCol = null;
            this.m_numNoiseBW.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_numNoiseBW.Hexadecimal = false;
            this.m_numNoiseBW.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.m_numNoiseBW.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numNoiseBW.Location = new System.Drawing.Point(88, 48);
            this.m_numNoiseBW.MaximumStringsLength = -1;
            this.m_numNoiseBW.MaximumValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.m_numNoiseBW.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numNoiseBW.Name = "m_numNoiseBW";
            this.m_numNoiseBW.Parameter = null;
            this.m_numNoiseBW.RangeRevision = true;
            this.m_numNoiseBW.SaPlatform = null;
            this.m_numNoiseBW.Size = new System.Drawing.Size(72, 23);
            this.m_numNoiseBW.StepKeyStepValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_numNoiseBW.TabIndex = 1;
            this.m_numNoiseBW.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_numNoiseBW.TextBackColor = System.Drawing.SystemColors.Window;
            this.m_numNoiseBW.TextForeColor = System.Drawing.SystemColors.WindowText;
            this.m_numNoiseBW.ThousandsSeparator = false;
            // 
            // lblNm1
            // 
            this.lblNm1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblNm1.ForeColor = System.Drawing.Color.White;
            this.lblNm1.Location = new System.Drawing.Point(168, 51);
            this.lblNm1.Name = "lblNm1";
            this.lblNm1.Size = new System.Drawing.Size(32, 16);
            this.lblNm1.TabIndex = 28;
            this.lblNm1.Text = "nm";
            // 
            // m_rdoNoiseType
            // 
            this.m_rdoNoiseType.BackColor = System.Drawing.Color.Black;
            this.m_rdoNoiseType.ButtonWidth = 104;
            this.m_rdoNoiseType.EventsCol = null;
            this.m_rdoNoiseType.ForeColor = System.Drawing.Color.White;
            this.m_rdoNoiseType.Location = new System.Drawing.Point(8, 80);
            this.m_rdoNoiseType.Name = "m_rdoNoiseType";
            this.m_rdoNoiseType.SetValue = 0;
            this.m_rdoNoiseType.Size = new System.Drawing.Size(224, 56);
            this.m_rdoNoiseType.TabIndex = 2;
            // 
            // grpNoiseArea
            // 
            this.grpNoiseArea.Controls.Add(this.grpUser);
            this.grpNoiseArea.Controls.Add(this.grpChNoise);
            this.grpNoiseArea.Controls.Add(this.m_rdoAreaType);
            this.grpNoiseArea.Controls.Add(this.m_rdoFittingDisplay);
            this.grpNoiseArea.Controls.Add(this.m_rdoFittingType);
            this.grpNoiseArea.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.grpNoiseArea.ForeColor = System.Drawing.Color.White;
            this.grpNoiseArea.Location = new System.Drawing.Point(8, 136);
            this.grpNoiseArea.Name = "grpNoiseArea";
            this.grpNoiseArea.Size = new System.Drawing.Size(568, 264);
            this.grpNoiseArea.TabIndex = 4;
            this.grpNoiseArea.TabStop = false;
            this.grpNoiseArea.Text = "Area";
            // 
            // grpUser
            // 
            this.grpUser.Controls.Add(this.lblRightArea);
            this.grpUser.Controls.Add(this.lblBandWidth2);
            this.grpUser.Controls.Add(this.lblNm7);
            this.grpUser.Controls.Add(this.m_numRightBandWidth);
            this.grpUser.Controls.Add(this.lblNoisePosition2);
            this.grpUser.Controls.Add(this.lblNm6);
            this.grpUser.Controls.Add(this.m_numRightNoisePosition);
            this.grpUser.Controls.Add(this.lblBandWidth1);
            this.grpUser.Controls.Add(this.lblNm5);
            this.grpUser.Controls.Add(this.m_numLeftBandWidth);
            this.grpUser.Controls.Add(this.lblNoisePosition1);
            this.grpUser.Controls.Add(this.lblNm4);
            this.grpUser.Controls.Add(this.m_numLeftNoisePosition);
            this.grpUser.Controls.Add(this.lblLeftArea);
            this.grpUser.Location = new System.Drawing.Point(8, 160);
            this.grpUser.Name = "grpUser";
            this.grpUser.Size = new System.Drawing.Size(552, 96);
            this.grpUser.TabIndex = 4;
            this.grpUser.TabStop = false;
            this.grpUser.Text = "User Specify";
            // 
            // lblRightArea
            // 
            this.lblRightArea.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblRightArea.ForeColor = System.Drawing.Color.White;
            this.lblRightArea.Location = new System.Drawing.Point(280, 16);
            this.lblRightArea.Name = "lblRightArea";
            this.lblRightArea.Size = new System.Drawing.Size(88, 16);
            this.lblRightArea.TabIndex = 45;
            this.lblRightArea.Text = "Right Area";
            // 
            // lblBandWidth2
            // 
            this.lblBandWidth2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblBandWidth2.ForeColor = System.Drawing.Color.White;
            this.lblBandWidth2.Location = new System.Drawing.Point(336, 67);
            this.lblBandWidth2.Name = "lblBandWidth2";
            this.lblBandWidth2.Size = new System.Drawing.Size(40, 16);
            this.lblBandWidth2.TabIndex = 44;
            this.lblBandWidth2.Text = "Span";
            // 
            // lblNm7
            // 
            this.lblNm7.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblNm7.ForeColor = System.Drawing.Color.White;
            this.lblNm7.Location = new System.Drawing.Point(496, 67);
            this.lblNm7.Name = "lblNm7";
            this.lblNm7.Size = new System.Drawing.Size(32, 16);
            this.lblNm7.TabIndex = 43;
            this.lblNm7.Text = "nm";
            // 
            // m_numRightBandWidth
            // 
            this.m_numRightBandWidth.BackColor = System.Drawing.Color.Black;
            this.m_numRightBandWidth.BorderStyles = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_numRightBandWidth.CurrentAddArea = AppMainPlatform.CustomGUI.NumericUpDown.ControlAddArea.DIALOG_MANYENTRY;
            this.m_numRightBandWidth.CurrentText = "0";
            this.m_numRightBandWidth.CurrentValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numRightBandWidth.DecimalPlaces = 0;
            this.m_numRightBandWidth.DisplaySpinButton = true;
            this.m_numRightBandWidth.EncoderStepValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numRightBandWidth.EventsCol = null;
            this.m_numRightBandWidth.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_numRightBandWidth.Hexadecimal = false;
            this.m_numRightBandWidth.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.m_numRightBandWidth.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numRightBandWidth.Location = new System.Drawing.Point(392, 64);
            this.m_numRightBandWidth.MaximumStringsLength = -1;
            this.m_numRightBandWidth.MaximumValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.m_numRightBandWidth.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numRightBandWidth.Name = "m_numRightBandWidth";
            this.m_numRightBandWidth.Parameter = null;
            this.m_numRightBandWidth.RangeRevision = true;
            this.m_numRightBandWidth.SaPlatform = null;
            this.m_numRightBandWidth.Size = new System.Drawing.Size(96, 23);
            this.m_numRightBandWidth.StepKeyStepValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_numRightBandWidth.TabIndex = 3;
            this.m_numRightBandWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_numRightBandWidth.TextBackColor = System.Drawing.SystemColors.Window;
            this.m_numRightBandWidth.TextForeColor = System.Drawing.SystemColors.WindowText;
            this.m_numRightBandWidth.ThousandsSeparator = false;
            // 
            // lblNoisePosition2
            // 
            this.lblNoisePosition2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblNoisePosition2.ForeColor = System.Drawing.Color.White;
            this.lblNoisePosition2.Location = new System.Drawing.Point(280, 35);
            this.lblNoisePosition2.Name = "lblNoisePosition2";
            this.lblNoisePosition2.Size = new System.Drawing.Size(104, 16);
            this.lblNoisePosition2.TabIndex = 41;
            this.lblNoisePosition2.Text = "Noise Position";
            // 
            // lblNm6
            // 
            this.lblNm6.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblNm6.ForeColor = System.Drawing.Color.White;
            this.lblNm6.Location = new System.Drawing.Point(496, 35);
            this.lblNm6.Name = "lblNm6";
            this.lblNm6.Size = new System.Drawing.Size(32, 16);
            this.lblNm6.TabIndex = 40;
            this.lblNm6.Text = "nm";
            // 
            // m_numRightNoisePosition
            // 
            this.m_numRightNoisePosition.BackColor = System.Drawing.Color.Black;
            this.m_numRightNoisePosition.BorderStyles = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_numRightNoisePosition.CurrentAddArea = AppMainPlatform.CustomGUI.NumericUpDown.ControlAddArea.DIALOG_MANYENTRY;
            this.m_numRightNoisePosition.CurrentText = "0";
            this.m_numRightNoisePosition.CurrentValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numRightNoisePosition.DecimalPlaces = 0;
            this.m_numRightNoisePosition.DisplaySpinButton = true;
            this.m_numRightNoisePosition.EncoderStepValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numRightNoisePosition.EventsCol = null;
            this.m_numRightNoisePosition.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_numRightNoisePosition.Hexadecimal = false;
            this.m_numRightNoisePosition.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.m_numRightNoisePosition.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numRightNoisePosition.Location = new System.Drawing.Point(392, 32);
            this.m_numRightNoisePosition.MaximumStringsLength = -1;
            this.m_numRightNoisePosition.MaximumValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.m_numRightNoisePosition.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numRightNoisePosition.Name = "m_numRightNoisePosition";
            this.m_numRightNoisePosition.Parameter = null;
            this.m_numRightNoisePosition.RangeRevision = true;
            this.m_numRightNoisePosition.SaPlatform = null;
            this.m_numRightNoisePosition.Size = new System.Drawing.Size(96, 23);
            this.m_numRightNoisePosition.StepKeyStepValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_numRightNoisePosition.TabIndex = 2;
            this.m_numRightNoisePosition.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_numRightNoisePosition.TextBackColor = System.Drawing.SystemColors.Window;
            this.m_numRightNoisePosition.TextForeColor = System.Drawing.SystemColors.WindowText;
            this.m_numRightNoisePosition.ThousandsSeparator = false;
            // 
            // lblBandWidth1
            // 
            this.lblBandWidth1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblBandWidth1.ForeColor = System.Drawing.Color.White;
            this.lblBandWidth1.Location = new System.Drawing.Point(64, 67);
            this.lblBandWidth1.Name = "lblBandWidth1";
            this.lblBandWidth1.Size = new System.Drawing.Size(40, 16);
            this.lblBandWidth1.TabIndex = 38;
            this.lblBandWidth1.Text = "Span";
            // 
            // lblNm5
            // 
            this.lblNm5.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblNm5.ForeColor = System.Drawing.Color.White;
            this.lblNm5.Location = new System.Drawing.Point(224, 67);
            this.lblNm5.Name = "lblNm5";
            this.lblNm5.Size = new System.Drawing.Size(32, 16);
            this.lblNm5.TabIndex = 37;
            this.lblNm5.Text = "nm";
            // 
            // m_numLeftBandWidth
            // 
            this.m_numLeftBandWidth.BackColor = System.Drawing.Color.Black;
            this.m_numLeftBandWidth.BorderStyles = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_numLeftBandWidth.CurrentAddArea = AppMainPlatform.CustomGUI.NumericUpDown.ControlAddArea.DIALOG_MANYENTRY;
            this.m_numLeftBandWidth.CurrentText = "0";
            this.m_numLeftBandWidth.CurrentValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numLeftBandWidth.DecimalPlaces = 0;
            this.m_numLeftBandWidth.DisplaySpinButton = true;
            this.m_numLeftBandWidth.EncoderStepValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numLeftBandWidth.EventsCol = null;
            this.m_numLeftBandWidth.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_numLeftBandWidth.Hexadecimal = false;
            this.m_numLeftBandWidth.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.m_numLeftBandWidth.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numLeftBandWidth.Location = new System.Drawing.Point(120, 64);
            this.m_numLeftBandWidth.MaximumStringsLength = -1;
            this.m_numLeftBandWidth.MaximumValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.m_numLeftBandWidth.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numLeftBandWidth.Name = "m_numLeftBandWidth";
            this.m_numLeftBandWidth.Parameter = null;
            this.m_numLeftBandWidth.RangeRevision = true;
            this.m_numLeftBandWidth.SaPlatform = null;
            this.m_numLeftBandWidth.Size = new System.Drawing.Size(96, 23);
            this.m_numLeftBandWidth.StepKeyStepValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_numLeftBandWidth.TabIndex = 1;
            this.m_numLeftBandWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_numLeftBandWidth.TextBackColor = System.Drawing.SystemColors.Window;
            this.m_numLeftBandWidth.TextForeColor = System.Drawing.SystemColors.WindowText;
            this.m_numLeftBandWidth.ThousandsSeparator = false;
            // 
            // lblNoisePosition1
            // 
            this.lblNoisePosition1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblNoisePosition1.ForeColor = System.Drawing.Color.White;
            this.lblNoisePosition1.Location = new System.Drawing.Point(8, 35);
            this.lblNoisePosition1.Name = "lblNoisePosition1";
            this.lblNoisePosition1.Size = new System.Drawing.Size(104, 16);
            this.lblNoisePosition1.TabIndex = 35;
            this.lblNoisePosition1.Text = "Noise Position";
            // 
            // lblNm4
            // 
            this.lblNm4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblNm4.ForeColor = System.Drawing.Color.White;
            this.lblNm4.Location = new System.Drawing.Point(224, 35);
            this.lblNm4.Name = "lblNm4";
            this.lblNm4.Size = new System.Drawing.Size(32, 16);
            this.lblNm4.TabIndex = 34;
            this.lblNm4.Text = "nm";
            // 
            // m_numLeftNoisePosition
            // 
            this.m_numLeftNoisePosition.BackColor = System.Drawing.Color.Black;
            this.m_numLeftNoisePosition.BorderStyles = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_numLeftNoisePosition.CurrentAddArea = AppMainPlatform.CustomGUI.NumericUpDown.ControlAddArea.DIALOG_MANYENTRY;
            this.m_numLeftNoisePosition.CurrentText = "0";
            this.m_numLeftNoisePosition.CurrentValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numLeftNoisePosition.DecimalPlaces = 0;
            this.m_numLeftNoisePosition.DisplaySpinButton = true;
            this.m_numLeftNoisePosition.EncoderStepValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numLeftNoisePosition.EventsCol = null;
            this.m_numLeftNoisePosition.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_numLeftNoisePosition.Hexadecimal = false;
            this.m_numLeftNoisePosition.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.m_numLeftNoisePosition.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numLeftNoisePosition.Location = new System.Drawing.Point(120, 32);
            this.m_numLeftNoisePosition.MaximumStringsLength = -1;
            this.m_numLeftNoisePosition.MaximumValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.m_numLeftNoisePosition.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numLeftNoisePosition.Name = "m_numLeftNoisePosition";
            this.m_numLeftNoisePosition.Parameter = null;
            this.m_numLeftNoisePosition.RangeRevision = true;
            this.m_numLeftNoisePosition.SaPlatform = null;
            this.m_numLeftNoisePosition.Size = new System.Drawing.Size(96, 23);
            this.m_numLeftNoisePosition.StepKeyStepValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_numLeftNoisePosition.TabIndex = 0;
            this.m_numLeftNoisePosition.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_numLeftNoisePosition.TextBackColor = System.Drawing.SystemColors.Window;
            this.m_numLeftNoisePosition.TextForeColor = System.Drawing.SystemColors.WindowText;
            this.m_numLeftNoisePosition.ThousandsSeparator = false;
            // 
            // lblLeftArea
            // 
            this.lblLeftArea.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblLeftArea.ForeColor = System.Drawing.Color.White;
            this.lblLeftArea.Location = new System.Drawing.Point(8, 16);
            this.lblLeftArea.Name = "lblLeftArea";
            this.lblLeftArea.Size = new System.Drawing.Size(88, 16);
            this.lblLeftArea.TabIndex = 32;
            this.lblLeftArea.Text = "Left Area";
            // 
            // grpChNoise
            // 
            this.grpChNoise.Controls.Add(this.lblNm3);
            this.grpChNoise.Controls.Add(this.m_numNoiseMaskSpan);
            this.grpChNoise.Controls.Add(this.lblMaskSpan);
            this.grpChNoise.Controls.Add(this.lblNm2);
            this.grpChNoise.Controls.Add(this.m_numNoiseFittingSpan);
            this.grpChNoise.Controls.Add(this.lblFittingSpan);
            this.grpChNoise.Location = new System.Drawing.Point(240, 64);
            this.grpChNoise.Name = "grpChNoise";
            this.grpChNoise.Size = new System.Drawing.Size(320, 96);
            this.grpChNoise.TabIndex = 3;
            this.grpChNoise.TabStop = false;
            this.grpChNoise.Text = "Channel";
            // 
            // lblNm3
            // 
            this.lblNm3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblNm3.ForeColor = System.Drawing.Color.White;
            this.lblNm3.Location = new System.Drawing.Point(264, 59);
            this.lblNm3.Name = "lblNm3";
            this.lblNm3.Size = new System.Drawing.Size(29, 16);
            this.lblNm3.TabIndex = 34;
            this.lblNm3.Text = "nm";
            // 
            // m_numNoiseMaskSpan
            // 
            this.m_numNoiseMaskSpan.BackColor = System.Drawing.Color.Black;
            this.m_numNoiseMaskSpan.BorderStyles = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_numNoiseMaskSpan.CurrentAddArea = AppMainPlatform.CustomGUI.NumericUpDown.ControlAddArea.DIALOG_MANYENTRY;
            this.m_numNoiseMaskSpan.CurrentText = "0";
            this.m_numNoiseMaskSpan.CurrentValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numNoiseMaskSpan.DecimalPlaces = 0;
            this.m_numNoiseMaskSpan.DisplaySpinButton = true;
            this.m_numNoiseMaskSpan.EncoderStepValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numNoiseMaskSpan.EventsCol = null;
            this.m_numNoiseMaskSpan.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_numNoiseMaskSpan.Hexadecimal = false;
            this.m_numNoiseMaskSpan.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.m_numNoiseMaskSpan.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numNoiseMaskSpan.Location = new System.Drawing.Point(160, 56);
            this.m_numNoiseMaskSpan.MaximumStringsLength = -1;
            this.m_numNoiseMaskSpan.MaximumValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.m_numNoiseMaskSpan.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numNoiseMaskSpan.Name = "m_numNoiseMaskSpan";
            this.m_numNoiseMaskSpan.Parameter = null;
            this.m_numNoiseMaskSpan.RangeRevision = true;
            this.m_numNoiseMaskSpan.SaPlatform = null;
            this.m_numNoiseMaskSpan.Size = new System.Drawing.Size(96, 23);
            this.m_numNoiseMaskSpan.StepKeyStepValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_numNoiseMaskSpan.TabIndex = 1;
            this.m_numNoiseMaskSpan.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_numNoiseMaskSpan.TextBackColor = System.Drawing.SystemColors.Window;
            this.m_numNoiseMaskSpan.TextForeColor = System.Drawing.SystemColors.WindowText;
            this.m_numNoiseMaskSpan.ThousandsSeparator = false;
            // 
            // lblMaskSpan
            // 
            this.lblMaskSpan.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblMaskSpan.ForeColor = System.Drawing.Color.White;
            this.lblMaskSpan.Location = new System.Drawing.Point(48, 59);
            this.lblMaskSpan.Name = "lblMaskSpan";
            this.lblMaskSpan.Size = new System.Drawing.Size(96, 16);
            this.lblMaskSpan.TabIndex = 32;
            this.lblMaskSpan.Text = "Masked Span";
            // 
            // lblNm2
            // 
            this.lblNm2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblNm2.ForeColor = System.Drawing.Color.White;
            this.lblNm2.Location = new System.Drawing.Point(264, 27);
            this.lblNm2.Name = "lblNm2";
            this.lblNm2.Size = new System.Drawing.Size(29, 16);
            this.lblNm2.TabIndex = 31;
            this.lblNm2.Text = "nm";
            // 
            // m_numNoiseFittingSpan
            // 
            this.m_numNoiseFittingSpan.BackColor = System.Drawing.Color.Black;
            this.m_numNoiseFittingSpan.BorderStyles = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_numNoiseFittingSpan.CurrentAddArea = AppMainPlatform.CustomGUI.NumericUpDown.ControlAddArea.DIALOG_MANYENTRY;
            this.m_numNoiseFittingSpan.CurrentText = "0";
            this.m_numNoiseFittingSpan.CurrentValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numNoiseFittingSpan.DecimalPlaces = 0;
            this.m_numNoiseFittingSpan.DisplaySpinButton = true;
            this.m_numNoiseFittingSpan.EncoderStepValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numNoiseFittingSpan.EventsCol = null;
            this.m_numNoiseFittingSpan.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_numNoiseFittingSpan.Hexadecimal = false;
            this.m_numNoiseFittingSpan.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.m_numNoiseFittingSpan.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numNoiseFittingSpan.Location = new System.Drawing.Point(160, 24);
            this.m_numNoiseFittingSpan.MaximumStringsLength = -1;
            this.m_numNoiseFittingSpan.MaximumValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.m_numNoiseFittingSpan.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numNoiseFittingSpan.Name = "m_numNoiseFittingSpan";
            this.m_numNoiseFittingSpan.Parameter = null;
            this.m_numNoiseFittingSpan.RangeRevision = true;
            this.m_numNoiseFittingSpan.SaPlatform = null;
            this.m_numNoiseFittingSpan.Size = new System.Drawing.Size(96, 23);
            this.m_numNoiseFittingSpan.StepKeyStepValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_numNoiseFittingSpan.TabIndex = 0;
            this.m_numNoiseFittingSpan.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_numNoiseFittingSpan.TextBackColor = System.Drawing.SystemColors.Window;
            this.m_numNoiseFittingSpan.TextForeColor = System.Drawing.SystemColors.WindowText;
            this.m_numNoiseFittingSpan.ThousandsSeparator = false;
            // 
            // lblFittingSpan
            // 
            this.lblFittingSpan.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblFittingSpan.ForeColor = System.Drawing.Color.White;
            this.lblFittingSpan.Location = new System.Drawing.Point(48, 27);
            this.lblFittingSpan.Name = "lblFittingSpan";
            this.lblFittingSpan.Size = new System.Drawing.Size(88, 16);
            this.lblFittingSpan.TabIndex = 29;
            this.lblFittingSpan.Text = "Fitting Span";
            // 
            // m_rdoAreaType
            // 
            this.m_rdoAreaType.BackColor = System.Drawing.Color.Black;
            this.m_rdoAreaType.ButtonWidth = 104;
            this.m_rdoAreaType.EventsCol = null;
            this.m_rdoAreaType.ForeColor = System.Drawing.Color.White;
            this.m_rdoAreaType.Location = new System.Drawing.Point(8, 112);
            this.m_rdoAreaType.Name = "m_rdoAreaType";
            this.m_rdoAreaType.SetValue = 0;
            this.m_rdoAreaType.Size = new System.Drawing.Size(232, 56);
            this.m_rdoAreaType.TabIndex = 2;
            // 
            // m_rdoFittingDisplay
            // 
            this.m_rdoFittingDisplay.BackColor = System.Drawing.Color.Black;
            this.m_rdoFittingDisplay.ButtonWidth = 104;
            this.m_rdoFittingDisplay.EventsCol = null;
            this.m_rdoFittingDisplay.ForeColor = System.Drawing.Color.White;
            this.m_rdoFittingDisplay.Location = new System.Drawing.Point(8, 64);
            this.m_rdoFittingDisplay.Name = "m_rdoFittingDisplay";
            this.m_rdoFittingDisplay.SetValue = 0;
            this.m_rdoFittingDisplay.Size = new System.Drawing.Size(232, 56);
            this.m_rdoFittingDisplay.TabIndex = 1;
            // 
            // m_rdoFittingType
            // 
            this.m_rdoFittingType.BackColor = System.Drawing.Color.Black;
            this.m_rdoFittingType.ButtonWidth = 104;
            this.m_rdoFittingType.EventsCol = null;
            this.m_rdoFittingType.ForeColor = System.Drawing.Color.White;
            this.m_rdoFittingType.Location = new System.Drawing.Point(8, 16);
            this.m_rdoFittingType.Name = "m_rdoFittingType";
            this.m_rdoFittingType.SetValue = 0;
            this.m_rdoFittingType.Size = new System.Drawing.Size(536, 56);
            this.m_rdoFittingType.TabIndex = 0;
            // 
            // LDNoiseDlg
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(584, 448);
            this.Controls.Add(this.grpNoiseArea);
            this.Controls.Add(this.m_rdoNoiseType);
            this.Controls.Add(this.lblNm1);
            this.Controls.Add(this.m_numNoiseBW);
            this.Controls.Add(this.lblNoiseBW);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_BtnSet);
            this.Controls.Add(this.m_numDipType);
            this.Name = "LDNoiseDlg";
            this.Controls.SetChildIndex(this.m_lblIcon, 0);
            this.Controls.SetChildIndex(this.m_numDipType, 0);
            this.Controls.SetChildIndex(this.m_BtnSet, 0);
            this.Controls.SetChildIndex(this.m_btnCancel, 0);
            this.Controls.SetChildIndex(this.lblNoiseBW, 0);
            this.Controls.SetChildIndex(this.m_numNoiseBW, 0);
            this.Controls.SetChildIndex(this.lblNm1, 0);
            this.Controls.SetChildIndex(this.m_rdoNoiseType, 0);
            this.Controls.SetChildIndex(this.grpNoiseArea, 0);
            this.grpNoiseArea.ResumeLayout(false);
            this.grpUser.ResumeLayout(false);
            this.grpChNoise.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Æ°²¯¤Î¥»¥Ã¥È
        /// </summary>
        private void SetParameter()
        {
            // Every control below gets its parameter object from this one shared instance, looked
            // up by ParamDef id.
            ViewParamLib viewParamLib = ViewParamLib.GetInstance();

            m_numDipType.SetParameter(SaPlatform, viewParamLib.GetParameter(ParamDef.IDP_LIST_LD_NOISE_TYPE));
            m_rdoNoiseType.SetParameter(SaPlatform, viewParamLib.GetParameter(ParamDef.IDP_LIST_LD_NOISE_DETECTION_TYPE));
            // Attached only after the control has its parameter. It is detached in Dispose, so
            // adding another subscription needs a matching removal there.
            m_rdoNoiseType.SelectButtonChanged += new SelectButtonChangedEventHandler(m_rdoNoiseType_SelectButtonChanged);
            m_rdoFittingType.SetParameter(SaPlatform, viewParamLib.GetParameter(ParamDef.IDP_LIST_LD_FITTING_CURVE));
            m_rdoFittingDisplay.SetParameter(SaPlatform, viewParamLib.GetParameter(ParamDef.IDP_LIST_LD_FITTING_CURVE_DISPLAY));
            m_rdoAreaType.SetParameter(SaPlatform, viewParamLib.GetParameter(ParamDef.IDP_LIST_LD_AREA_TYPE));
            m_rdoAreaType.SelectButtonChanged += new SelectButtonChangedEventHandler(m_rdoAreaType_SelectButtonChanged);
            m_numNoiseBW.SaPlatform = SaPlatform;
            m_numNoiseBW.EventsCol = SaEvents;
            // The explicit cast throws InvalidCastException if the id maps to something other than
            // a ViewParamNum.
            m_numNoiseBW.Parameter = (ViewParamNum)viewParamLib.GetParameter(ParamDef.IDP_NUM_LD_NOISE_BAND_WIDTH);
            m_numNoiseFittingSpan.SaPlatform = SaPlatform;
            m_numNoiseFittingSpan.EventsCol = SaEvents;
            m_numNoiseFittingSpan.Parameter = (ViewParamNum)viewParamLib.GetParameter(ParamDef.IDP_NUM_LD_CH_NOISE_FITTING_SPAN);
            m_numNoiseMaskSpan.SaPlatform = SaPlatform;
            m_numNoiseMaskSpan.EventsCol = SaEvents;
            m_numNoiseMaskSpan.Parameter = (ViewParamNum)viewParamLib.GetParameter(ParamDef.IDP_NUM_LD_CH_NOISE_MASK_SPAN);
            m_numLeftNoisePosition.SaPlatform = SaPlatform;
            m_numLeftNoisePosition.EventsCol = SaEvents;
            m_numLeftNoisePosition.Parameter = (ViewParamNum)viewParamLib.GetParameter(ParamDef.IDP_NUM_LD_LEFT_AREA_NOISE_POSITION);
            m_numLeftBandWidth.SaPlatform = SaPlatform;
            m_numLeftBandWidth.EventsCol = SaEvents;
            m_numLeftBandWidth.Parameter = (ViewParamNum)viewParamLib.GetParameter(ParamDef.IDP_NUM_LD_LEFT_AREA_SPAN);
            m_numRightNoisePosition.SaPlatform = SaPlatform;
            m_numRightNoisePosition.EventsCol = SaEvents;
            m_numRightNoisePosition.Parameter = (ViewParamNum)viewParamLib.GetParameter(ParamDef.IDP_NUM_LD_RIGHT_AREA_NOISE_POSITION);
            m_numRightBandWidth.SaPlatform = SaPlatform;
            m_numRightBandWidth.EventsCol = SaEvents;
            m_numRightBandWidth.Parameter = (ViewParamNum)viewParamLib.GetParameter(ParamDef.IDP_NUM_LD_RIGHT_AREA_SPAN);

            // Calling both handlers directly sets the starting enabled state from the loaded
            // values. Neither handler reads sender or e, so null is fine here. The noise-type call
            // comes first because it sets grpNoiseArea, which contains both groups that the
            // area-type call toggles.
            m_rdoNoiseType_SelectButtonChanged(null, null);
            m_rdoAreaType_SelectButtonChanged(null, null);


        }

        /// <summary>
        /// F5¥­¡¼¤¬²¡¤µ¤ì¤¿»þ¤Î²¼·²½èÍý¡£
        /// </summary>
        public override void OnDialogFunctionButton5_Down()
        {
            base.OnDialogFunctionButton5_Down();
            // SendWait blocks until the Enter keystroke has been processed by whichever control
            // has focus.
            SendKeys.SendWait("{ENTER}");
        }

        /// <summary>
        /// F7¥­¡¼¤¬²¡¤µ¤ì¤¿»þ¤Î²¼·²½èÍý¡£
        /// </summary>
        public override void OnDialogFunctionButton7_Down()
        {
            base.OnDialogFunctionButton7_Down();
            // F7 takes the same path as clicking Set, including validation and closing on success.
            m_BtnSet_Click_1(null, null);
        }

        /// <summary>
        /// F8¥­¡¼¤¬²¡¤µ¤ì¤¿»þ¤Î²¼·²½èÍý¡£
        /// </summary>
        public override void OnDialogFunctionButton8_Down()
        {
            // F8 adds nothing beyond the base handling.
            base.OnDialogFunctionButton8_Down();
        }

        /// <summary>
        /// ¥«¡¼¥½¥ë¥­¡¼ÆþÎÏÊÞ´¹
        /// </summary>
        /// <param name="keyData">¤·¤è¤¦¤¤¤­</param>
        /// <returns></returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            bool retVal;
            // Up or Left on Set moves focus backward through tab stops (forward is false),
            // including nested controls and wrapping at the start. Every other key and focus case
            // falls through to the base handling.
            if (m_BtnSet.Focused && (keyData == Keys.Up || keyData == Keys.Left))
            {
                retVal = SelectNextControl(ActiveControl, false, true, true, true);
            }
            else
            {
                retVal = base.ProcessDialogKey(keyData);
            }

            return retVal;
        }

        /// <summary>
        /// SET¥Ü¥¿¥ó¤¬²¡¤µ¤ì¤¿»þ¤Î²¼·²½èÍý¡£
        /// </summary>
        private void m_BtnSet_Click_1(object sender, System.EventArgs e)
        {
            // On failure the dialog stays open. ValidateInputData has already moved focus to the
            // offending control.
            if (!ValidateInputData())
            {
                return;
            }

            // Values are committed before Close, while the controls still exist.
            SendDatas();

            Close();

        }

        /// <summary>
        /// Cancel¥Ü¥¿¥ó¤¬²¡¤µ¤ì¤¿»þ¤Î²¼·²½èÍý¡£
        /// </summary>
        private void m_btnCancel_Click_1(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// ctrl¤ËÆþÎÏ¤µ¤ì¤¿¥Ñ¥é¥á¡¼¥¿¤ò¥Í¥¤¥Æ¥£¥Ö¤ËÁ÷¿®¤¹¤ë
        /// </summary>
        private void SendDatas()
        {
            // Radio selections are committed first, then each numeric box.
            m_numDipType.ParamValDecide();
            m_rdoNoiseType.ParamValDecide();
            m_rdoFittingType.ParamValDecide();
            m_rdoFittingDisplay.ParamValDecide();
            m_rdoAreaType.ParamValDecide();
            // A box still in direct-input mode has its typed text accepted first, so
            // ParamValDecide runs on the accepted entry. The same pattern repeats for each numeric
            // box below.
            if (m_numNoiseBW.CurrentStatus == AppMainPlatform.CustomGUI.NumericUpDown.ControlCurrentStatus.DIRECTINPUTMODE)
            {
                m_numNoiseBW.OnInputAccept();
            }
            m_numNoiseBW.ParamValDecide();
            if (m_numNoiseFittingSpan.CurrentStatus == AppMainPlatform.CustomGUI.NumericUpDown.ControlCurrentStatus.DIRECTINPUTMODE)
            {
                m_numNoiseFittingSpan.OnInputAccept();
            }
            m_numNoiseFittingSpan.ParamValDecide();
            if (m_numNoiseMaskSpan.CurrentStatus == AppMainPlatform.CustomGUI.NumericUpDown.ControlCurrentStatus.DIRECTINPUTMODE)
            {
                m_numNoiseMaskSpan.OnInputAccept();
            }
            m_numNoiseMaskSpan.ParamValDecide();
            if ( m_numLeftNoisePosition.CurrentStatus == AppMainPlatform.CustomGUI.NumericUpDown.ControlCurrentStatus.DIRECTINPUTMODE )
            {
                m_numLeftNoisePosition.OnInputAccept();
            }
            m_numLeftNoisePosition.ParamValDecide();
            if (m_numLeftBandWidth.CurrentStatus == AppMainPlatform.CustomGUI.NumericUpDown.ControlCurrentStatus.DIRECTINPUTMODE)
            {
                m_numLeftBandWidth.OnInputAccept();
            }
            m_numLeftBandWidth.ParamValDecide();
            if (m_numRightNoisePosition.CurrentStatus == AppMainPlatform.CustomGUI.NumericUpDown.ControlCurrentStatus.DIRECTINPUTMODE)
            {
                m_numRightNoisePosition.OnInputAccept();
            }
            m_numRightNoisePosition.ParamValDecide();
            if (m_numRightBandWidth.CurrentStatus == AppMainPlatform.CustomGUI.NumericUpDown.ControlCurrentStatus.DIRECTINPUTMODE)
            {
                m_numRightBandWidth.OnInputAccept();
            }
            m_numRightBandWidth.ParamValDecide();
        }

        /// <summary>
        /// ÆþÎÏÃÍ¤òÄ´ÀÚ¤¹¤ë
        /// </summary>
        /// <returns>ÆþÎÏÃÍ¤¬ÀµÅö¤Ê¾ì¹ç¤Ïtrue ¤½¤ì°Ê³°¤Ïfalse¡£</returns>
        private bool ValidateInputData()
        {

            // Only these two boxes are normalized, because only their text is passed to
            // Decimal.Parse below.
            m_numNoiseFittingSpan.CurrentText = SpecialConvert(m_numNoiseFittingSpan.CurrentText);
            m_numNoiseMaskSpan.CurrentText = SpecialConvert(m_numNoiseMaskSpan.CurrentText);


            // The fitting span must be accepted before its text is parsed, because the comparison
            // with the mask span depends on it. The mask span text is accepted the same way
            // before it is parsed.
            if (!m_numNoiseFittingSpan.IsTryInputAccept())
            {
                m_numNoiseFittingSpan.Focus();
                return false;
            }
            if (!m_numNoiseMaskSpan.IsTryInputAccept())
            {
                m_numNoiseMaskSpan.Focus();
                return false;
            }

            // Parsing depends on both accept checks above having passed.
            decimal fitting = Decimal.Parse(m_numNoiseFittingSpan.CurrentText);
            decimal mask = Decimal.Parse(m_numNoiseMaskSpan.CurrentText);

            // Example: fitting 10 and mask 20 sets the mask to 10, returns the box to normal mode,
            // focuses it, and fails. The user must then press Set again. Equal values, such as 10
            // and 10, pass.
            if (fitting < mask)
            {
                m_numNoiseMaskSpan.CurrentValue = fitting;
                m_numNoiseMaskSpan.setCurrentStatus(AppMainPlatform.CustomGUI.NumericUpDown.ControlCurrentStatus.NORMALINPUTMODE);
                m_numNoiseMaskSpan.Focus();
                return false;
            }

            // Each numeric box is then checked in layout order, and the first failure receives
            // focus. Fitting and mask are accepted a second time here.
            if (!m_numNoiseBW.IsTryInputAccept())
            {
                m_numNoiseBW.Focus();
                return false;
            }
            else if (!m_numNoiseFittingSpan.IsTryInputAccept())
            {
                m_numNoiseFittingSpan.Focus();
                return false;
            }
            else if (!m_numNoiseMaskSpan.IsTryInputAccept())
            {
                m_numNoiseMaskSpan.Focus();
                return false;
            }
            else if (!m_numLeftNoisePosition.IsTryInputAccept())
            {
                m_numLeftNoisePosition.Focus();
                return false;
            }
            else if (!m_numLeftBandWidth.IsTryInputAccept())
            {
                m_numLeftBandWidth.Focus();
                return false;
            }
            else if (!m_numRightNoisePosition.IsTryInputAccept())
            {
                m_numRightNoisePosition.Focus();
                return false;
            }
            else if (!m_numRightBandWidth.IsTryInputAccept())
            {
                m_numRightBandWidth.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Maps exact partial entries to "0": a lone "-", the culture's decimal separator, or "-"
        /// plus that separator. With "." as the separator, "-." becomes "0" while "-1" and "0." are
        /// returned unchanged. The input must not be null, since CompareTo is called on it.
        /// </summary>
        private string SpecialConvert(string szInput)
        {
            string szRet = szInput;

            if (szInput.CompareTo("-") == 0 ||
                szInput.CompareTo(SaCurrentCulture.NumberDecimalSeparator()) == 0 ||
                szInput.CompareTo("-" + SaCurrentCulture.NumberDecimalSeparator()) == 0)
            {

                szRet = "0";
            }
            return szRet;
        }

        private void m_rdoNoiseType_SelectButtonChanged(object sender, EventArgs e)
        {
            // Selection 0 enables only the dip type radio. Any other value enables the fitting and
            // area controls and disables the dip type radio, so the two sides are never enabled
            // together.
            if (m_rdoNoiseType.SetValue == 0)
            {
                m_numDipType.Enabled = true;
                m_rdoFittingType.Enabled = false;
                m_rdoFittingDisplay.Enabled = false;
                m_rdoAreaType.Enabled = false;
                grpNoiseArea.Enabled = false;
            }
            else
            {
                m_rdoFittingType.Enabled = true;
                m_rdoFittingDisplay.Enabled = true;
                m_rdoAreaType.Enabled = true;
                grpNoiseArea.Enabled = true;
                m_numDipType.Enabled = false;
            }
        }

        private void m_rdoAreaType_SelectButtonChanged(object sender, EventArgs e)
        {
            // Selection 0 uses the channel span inputs. Any other value switches to the left and
            // right user area inputs.
            if (m_rdoAreaType.SetValue == 0)
            {
                grpChNoise.Enabled = true;
                grpUser.Enabled = false;
            }
            else
            {
                grpUser.Enabled = true;
                grpChNoise.Enabled = false;
            }

 
        }	
	}
}
