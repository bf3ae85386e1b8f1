/*
 * A settings dialog for WDM peak search. It builds its controls, then SetParameter binds six of
 * them to parameters from the shared ViewParamLib instance and attaches two selection handlers.
 * Those handlers turn the Cut Level and Signal Span inputs on or off. Set, or function key 7,
 * checks the four numeric inputs in a fixed order, commits all six controls through SendDatas and
 * then closes. Cancel closes without committing, and function key 5 sends Enter to the focused
 * control.
 */
using AppMainPlatform;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using OsaClassLibrary;
using OSACustomNumUpDown = OsaClassLibrary.OSACustomNumUpDown;

namespace OsaView
{
    public class WDMPeakDialog : SaBaseDialog
    {
        private FocusOut m_btnCancel;
        private FocusOut m_BtnSet;
        private OSACustomNumUpDown m_numSLevel;
        /// <summary>
        /// Dispose releases this container only when it is non-null. InitializeComponent does not
        /// assign it.
        /// </summary>
        private Container components = null;
        private Label lblSlevelUnit;
        private Label lblSLevel;
        private GroupBox grpSignalWavelength;
        private GroupBox grpSignalLevel;
        private OSACustomRadioCtrl m_rdoSignalLevel;
        private GroupBox grpSigmaPower;
        private Label lblSignalBW;
        private Label lblSignalBWUnit;
        private OSACustomNumUpDown m_numSignalWidth;
        private Label lblThresholdUnit;
        private OsaClassLibrary.OSACustomNumUpDown m_numThreshold;
        private Label lblThreshold;
        private OSACustomRadioCtrl m_numPeakType;
        private Label lblSearchTh;
        private OSACustomNumUpDown m_numSearchTh;
        private Label lblSearchThUnit;
        private GroupBox grpPeakThreshold;

        public WDMPeakDialog(
            EventCollection events,
            Platform platform,
            MenuInfo menu)
            : base(events, platform, menu)
        {
            this.TitleString = "Signal Parameter";
            InitializeComponent();
            // Must run after InitializeComponent, because it binds parameters to the controls
            // created there.
            SetParameter();
        }

        protected override void Dispose(bool disposing)
        {
            // Unhooks the handlers that SetParameter attached. This runs whatever the disposing
            // flag is, so it expects SetParameter to have run in the constructor first.
            m_numPeakType.SelectButtonChanged -= new SelectButtonChangedEventHandler(m_numPeakType_SelectButtonChanged);
            m_rdoSignalLevel.SelectButtonChanged -= new SelectButtonChangedEventHandler(m_rdoSignalLevel_SelectButtonChanged);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Numeric inputs get ranges of 0 to 100 here (Signal Span gets 0 to 5000), zero decimal
        /// places, an encoder step of 1 and a step-key value of 10, and they all start at 0. Their
        /// platform, events and parameter are left null until SetParameter fills them. Each
        /// SetChildIndex(x, 0) call brings a control to the front, so the last one called,
        /// lblSearchThUnit, ends on top. The base-class m_lblIcon is reordered in the same
        /// sequence.
        /// </summary>
        private void InitializeComponent()
		{
			this.lblSLevel = new System.Windows.Forms.Label();
			this.lblSlevelUnit = new System.Windows.Forms.Label();
			this.grpSignalWavelength = new System.Windows.Forms.GroupBox();
			this.grpPeakThreshold = new System.Windows.Forms.GroupBox();
			this.lblThresholdUnit = new System.Windows.Forms.Label();
			this.lblThreshold = new System.Windows.Forms.Label();
			this.grpSignalLevel = new System.Windows.Forms.GroupBox();
			this.grpSigmaPower = new System.Windows.Forms.GroupBox();
			this.lblSignalBWUnit = new System.Windows.Forms.Label();
			this.lblSignalBW = new System.Windows.Forms.Label();
			this.lblSearchTh = new System.Windows.Forms.Label();
			this.lblSearchThUnit = new System.Windows.Forms.Label();
			this.m_numSearchTh = new OsaClassLibrary.OSACustomNumUpDown();
			this.m_numSLevel = new OsaClassLibrary.OSACustomNumUpDown();
			this.m_numThreshold = new OsaClassLibrary.OSACustomNumUpDown();
			this.m_numSignalWidth = new OsaClassLibrary.OSACustomNumUpDown();
			this.m_btnCancel = new FocusOut();
			this.m_BtnSet = new FocusOut();
			this.m_numPeakType = new OsaView.OSACustomRadioCtrl();
			this.m_rdoSignalLevel = new OsaView.OSACustomRadioCtrl();
			this.grpSignalWavelength.SuspendLayout();
			this.grpPeakThreshold.SuspendLayout();
			this.grpSignalLevel.SuspendLayout();
			this.grpSigmaPower.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblSLevel
			// 
			this.lblSLevel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSLevel.ForeColor = System.Drawing.Color.White;
			this.lblSLevel.Location = new System.Drawing.Point(16, 43);
			this.lblSLevel.Name = "lblSLevel";
			this.lblSLevel.Size = new System.Drawing.Size(64, 16);
			this.lblSLevel.TabIndex = 21;
			this.lblSLevel.Text = "S.Level";
			// 
			// lblSlevelUnit
			// 
			this.lblSlevelUnit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSlevelUnit.ForeColor = System.Drawing.Color.White;
			this.lblSlevelUnit.Location = new System.Drawing.Point(310, 43);
			this.lblSlevelUnit.Name = "lblSlevelUnit";
			this.lblSlevelUnit.Size = new System.Drawing.Size(24, 16);
			this.lblSlevelUnit.TabIndex = 27;
			this.lblSlevelUnit.Text = "dB";
			// 
			// grpSignalWavelength
			// 
			this.grpSignalWavelength.Controls.Add(this.grpPeakThreshold);
			this.grpSignalWavelength.Controls.Add(this.m_numPeakType);
			this.grpSignalWavelength.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
			this.grpSignalWavelength.ForeColor = System.Drawing.Color.White;
			this.grpSignalWavelength.Location = new System.Drawing.Point(8, 114);
			this.grpSignalWavelength.Name = "grpSignalWavelength";
			this.grpSignalWavelength.Size = new System.Drawing.Size(352, 136);
			this.grpSignalWavelength.TabIndex = 2;
			this.grpSignalWavelength.TabStop = false;
			this.grpSignalWavelength.Text = "Wavelength";
			// 
			// grpPeakThreshold
			// 
			this.grpPeakThreshold.Controls.Add(this.lblThresholdUnit);
			this.grpPeakThreshold.Controls.Add(this.m_numThreshold);
			this.grpPeakThreshold.Controls.Add(this.lblThreshold);
			this.grpPeakThreshold.Location = new System.Drawing.Point(24, 72);
			this.grpPeakThreshold.Name = "grpPeakThreshold";
			this.grpPeakThreshold.Size = new System.Drawing.Size(320, 56);
			this.grpPeakThreshold.TabIndex = 1;
			this.grpPeakThreshold.TabStop = false;
			this.grpPeakThreshold.Text = "Threshold";
			// 
			// lblThresholdUnit
			// 
			this.lblThresholdUnit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblThresholdUnit.ForeColor = System.Drawing.Color.White;
			this.lblThresholdUnit.Location = new System.Drawing.Point(280, 27);
			this.lblThresholdUnit.Name = "lblThresholdUnit";
			this.lblThresholdUnit.Size = new System.Drawing.Size(24, 16);
			this.lblThresholdUnit.TabIndex = 31;
			this.lblThresholdUnit.Text = "dB";
			// 
			// lblThreshold
			// 
			this.lblThreshold.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblThreshold.ForeColor = System.Drawing.Color.White;
			this.lblThreshold.Location = new System.Drawing.Point(56, 27);
			this.lblThreshold.Name = "lblThreshold";
			this.lblThreshold.Size = new System.Drawing.Size(72, 16);
			this.lblThreshold.TabIndex = 30;
			this.lblThreshold.Text = "Cut Level";
			// 
			// grpSignalLevel
			// 
			this.grpSignalLevel.Controls.Add(this.grpSigmaPower);
			this.grpSignalLevel.Controls.Add(this.m_rdoSignalLevel);
			this.grpSignalLevel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
			this.grpSignalLevel.ForeColor = System.Drawing.Color.White;
			this.grpSignalLevel.Location = new System.Drawing.Point(8, 258);
			this.grpSignalLevel.Name = "grpSignalLevel";
			this.grpSignalLevel.Size = new System.Drawing.Size(352, 128);
			this.grpSignalLevel.TabIndex = 3;
			this.grpSignalLevel.TabStop = false;
			this.grpSignalLevel.Text = "Level";
			// 
			// grpSigmaPower
			// 
			this.grpSigmaPower.Controls.Add(this.lblSignalBWUnit);
			this.grpSigmaPower.Controls.Add(this.lblSignalBW);
			this.grpSigmaPower.Controls.Add(this.m_numSignalWidth);
			this.grpSigmaPower.Location = new System.Drawing.Point(24, 72);
			this.grpSigmaPower.Name = "grpSigmaPower";
			this.grpSigmaPower.Size = new System.Drawing.Size(320, 48);
			this.grpSigmaPower.TabIndex = 1;
			this.grpSigmaPower.TabStop = false;
			this.grpSigmaPower.Text = "ΣPower";
			// 
			// lblSignalBWUnit
			// 
			this.lblSignalBWUnit.Location = new System.Drawing.Point(280, 23);
			this.lblSignalBWUnit.Name = "lblSignalBWUnit";
			this.lblSignalBWUnit.Size = new System.Drawing.Size(32, 24);
			this.lblSignalBWUnit.TabIndex = 1;
			this.lblSignalBWUnit.Text = "nm";
			// 
			// lblSignalBW
			// 
			this.lblSignalBW.Location = new System.Drawing.Point(56, 19);
			this.lblSignalBW.Name = "lblSignalBW";
			this.lblSignalBW.Size = new System.Drawing.Size(88, 16);
			this.lblSignalBW.TabIndex = 0;
			this.lblSignalBW.Text = "Signal Span";
			// 
			// lblSearchTh
			// 
			this.lblSearchTh.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSearchTh.ForeColor = System.Drawing.Color.White;
			this.lblSearchTh.Location = new System.Drawing.Point(16, 83);
			this.lblSearchTh.Name = "lblSearchTh";
			this.lblSearchTh.Size = new System.Drawing.Size(140, 16);
			this.lblSearchTh.TabIndex = 21;
			this.lblSearchTh.Text = "Search Threshold";
			// 
			// lblSearchThUnit
			// 
			this.lblSearchThUnit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSearchThUnit.ForeColor = System.Drawing.Color.White;
			this.lblSearchThUnit.Location = new System.Drawing.Point(310, 79);
			this.lblSearchThUnit.Name = "lblSearchThUnit";
			this.lblSearchThUnit.Size = new System.Drawing.Size(24, 16);
			this.lblSearchThUnit.TabIndex = 27;
			this.lblSearchThUnit.Text = "dB";
			// 
			// m_numSearchTh
			// 
			this.m_numSearchTh.BackColor = System.Drawing.Color.Black;
			this.m_numSearchTh.BorderStyles = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_numSearchTh.CurrentAddArea = AppMainPlatform.CustomGUI.NumericUpDown.ControlAddArea.DIALOG_MANYENTRY;
			this.m_numSearchTh.CurrentText = "0";
			this.m_numSearchTh.CurrentValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.m_numSearchTh.DecimalPlaces = 0;
			this.m_numSearchTh.DisplaySpinButton = true;
			this.m_numSearchTh.EncoderStepValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.m_numSearchTh.EventsCol = null;
			this.m_numSearchTh.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_numSearchTh.Hexadecimal = false;
			this.m_numSearchTh.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.m_numSearchTh.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.m_numSearchTh.Location = new System.Drawing.Point(208, 80);
			this.m_numSearchTh.MaximumStringsLength = -1;
			this.m_numSearchTh.MaximumValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.m_numSearchTh.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.m_numSearchTh.Name = "m_numSearchTh";
			this.m_numSearchTh.Parameter = null;
			this.m_numSearchTh.RangeRevision = true;
			this.m_numSearchTh.SaPlatform = null;
			this.m_numSearchTh.Size = new System.Drawing.Size(96, 23);
			this.m_numSearchTh.StepKeyStepValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.m_numSearchTh.TabIndex = 1;
			this.m_numSearchTh.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_numSearchTh.TextBackColor = System.Drawing.SystemColors.Window;
			this.m_numSearchTh.TextForeColor = System.Drawing.SystemColors.WindowText;
			this.m_numSearchTh.ThousandsSeparator = false;
			// 
			// m_numSLevel
			// 
			this.m_numSLevel.BackColor = System.Drawing.Color.Black;
			this.m_numSLevel.BorderStyles = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_numSLevel.CurrentAddArea = AppMainPlatform.CustomGUI.NumericUpDown.ControlAddArea.DIALOG_MANYENTRY;
			this.m_numSLevel.CurrentText = "0";
			this.m_numSLevel.CurrentValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.m_numSLevel.DecimalPlaces = 0;
			this.m_numSLevel.DisplaySpinButton = true;
			this.m_numSLevel.EncoderStepValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.m_numSLevel.EventsCol = null;
			this.m_numSLevel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_numSLevel.Hexadecimal = false;
			this.m_numSLevel.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.m_numSLevel.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.m_numSLevel.Location = new System.Drawing.Point(208, 40);
			this.m_numSLevel.MaximumStringsLength = -1;
			this.m_numSLevel.MaximumValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.m_numSLevel.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.m_numSLevel.Name = "m_numSLevel";
			this.m_numSLevel.Parameter = null;
			this.m_numSLevel.RangeRevision = true;
			this.m_numSLevel.SaPlatform = null;
			this.m_numSLevel.Size = new System.Drawing.Size(96, 23);
			this.m_numSLevel.StepKeyStepValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.m_numSLevel.TabIndex = 0;
			this.m_numSLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_numSLevel.TextBackColor = System.Drawing.SystemColors.Window;
			this.m_numSLevel.TextForeColor = System.Drawing.SystemColors.WindowText;
			this.m_numSLevel.ThousandsSeparator = false;
			// 
			// m_numThreshold
			// 
			this.m_numThreshold.BackColor = System.Drawing.Color.Black;
			this.m_numThreshold.BorderStyles = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_numThreshold.CurrentAddArea = AppMainPlatform.CustomGUI.NumericUpDown.ControlAddArea.DIALOG_MANYENTRY;
			this.m_numThreshold.CurrentText = "0";
			this.m_numThreshold.CurrentValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.m_numThreshold.DecimalPlaces = 0;
			this.m_numThreshold.DisplaySpinButton = true;
			this.m_numThreshold.EncoderStepValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.m_numThreshold.EventsCol = null;
			this.m_numThreshold.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_numThreshold.Hexadecimal = false;
			this.m_numThreshold.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.m_numThreshold.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.m_numThreshold.Location = new System.Drawing.Point(176, 24);
			this.m_numThreshold.MaximumStringsLength = -1;
			this.m_numThreshold.MaximumValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.m_numThreshold.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.m_numThreshold.Name = "m_numThreshold";
			this.m_numThreshold.Parameter = null;
			this.m_numThreshold.RangeRevision = true;
			this.m_numThreshold.SaPlatform = null;
			this.m_numThreshold.Size = new System.Drawing.Size(96, 23);
			this.m_numThreshold.StepKeyStepValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.m_numThreshold.TabIndex = 0;
			this.m_numThreshold.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_numThreshold.TextBackColor = System.Drawing.SystemColors.Window;
			this.m_numThreshold.TextForeColor = System.Drawing.SystemColors.WindowText;
			this.m_numThreshold.ThousandsSeparator = false;
			// 
			// m_numSignalWidth
			// 
			this.m_numSignalWidth.BackColor = System.Drawing.Color.Black;
			this.m_numSignalWidth.BorderStyles = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_numSignalWidth.CurrentAddArea = AppMainPlatform.CustomGUI.NumericUpDown.ControlAddArea.DIALOG_MANYENTRY;
			this.m_numSignalWidth.CurrentText = "0";
			this.m_numSignalWidth.CurrentValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.m_numSignalWidth.DecimalPlaces = 0;
			this.m_numSignalWidth.DisplaySpinButton = true;
			this.m_numSignalWidth.EncoderStepValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.m_numSignalWidth.EventsCol = null;
			this.m_numSignalWidth.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_numSignalWidth.Hexadecimal = false;
			this.m_numSignalWidth.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.m_numSignalWidth.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.m_numSignalWidth.Location = new System.Drawing.Point(176, 16);
			this.m_numSignalWidth.MaximumStringsLength = -1;
			this.m_numSignalWidth.MaximumValue = new decimal(new int[] {
            5000,
            0,
            0,
            0});
			this.m_numSignalWidth.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.m_numSignalWidth.Name = "m_numSignalWidth";
			this.m_numSignalWidth.Parameter = null;
			this.m_numSignalWidth.RangeRevision = true;
			this.m_numSignalWidth.SaPlatform = null;
			this.m_numSignalWidth.Size = new System.Drawing.Size(96, 23);
			this.m_numSignalWidth.StepKeyStepValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.m_numSignalWidth.TabIndex = 0;
			this.m_numSignalWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_numSignalWidth.TextBackColor = System.Drawing.SystemColors.Window;
			this.m_numSignalWidth.TextForeColor = System.Drawing.SystemColors.WindowText;
			this.m_numSignalWidth.ThousandsSeparator = false;
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.BackColor = System.Drawing.Color.Silver;
			this.m_btnCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btnCancel.Location = new System.Drawing.Point(256, 398);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(88, 28);
			this.m_btnCancel.TabIndex = 5;
			this.m_btnCancel.Text = "Cancel";
			this.m_btnCancel.UseVisualStyleBackColor = false;
			this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click_1);
			// 
			// m_BtnSet
			// 
			this.m_BtnSet.BackColor = System.Drawing.Color.Silver;
			this.m_BtnSet.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_BtnSet.Location = new System.Drawing.Point(152, 398);
			this.m_BtnSet.Name = "m_BtnSet";
			this.m_BtnSet.Size = new System.Drawing.Size(88, 28);
			this.m_BtnSet.TabIndex = 4;
			this.m_BtnSet.Text = "Set";
			this.m_BtnSet.UseVisualStyleBackColor = false;
			this.m_BtnSet.Click += new System.EventHandler(this.m_BtnSet_Click_1);
			// 
			// m_numPeakType
			// 
			this.m_numPeakType.BackColor = System.Drawing.Color.Black;
			this.m_numPeakType.ButtonWidth = 104;
			this.m_numPeakType.EventsCol = null;
			this.m_numPeakType.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_numPeakType.ForeColor = System.Drawing.Color.White;
			this.m_numPeakType.Location = new System.Drawing.Point(8, 20);
			this.m_numPeakType.Name = "m_numPeakType";
			this.m_numPeakType.SetValue = ((long)(0));
			this.m_numPeakType.Size = new System.Drawing.Size(272, 56);
			this.m_numPeakType.TabIndex = 0;
			// 
			// m_rdoSignalLevel
			// 
			this.m_rdoSignalLevel.BackColor = System.Drawing.Color.Black;
			this.m_rdoSignalLevel.ButtonWidth = 104;
			this.m_rdoSignalLevel.EventsCol = null;
			this.m_rdoSignalLevel.ForeColor = System.Drawing.Color.White;
			this.m_rdoSignalLevel.Location = new System.Drawing.Point(8, 20);
			this.m_rdoSignalLevel.Name = "m_rdoSignalLevel";
			this.m_rdoSignalLevel.SetValue = ((long)(0));
			this.m_rdoSignalLevel.Size = new System.Drawing.Size(272, 64);
			this.m_rdoSignalLevel.TabIndex = 0;
			// 
			// WDMPeakDialog
			// 
			this.ClientSize = new System.Drawing.Size(368, 442);
			this.Controls.Add(this.lblSearchThUnit);
			this.Controls.Add(this.lblSlevelUnit);
			this.Controls.Add(this.m_numSearchTh);
			this.Controls.Add(this.m_numSLevel);
			this.Controls.Add(this.m_btnCancel);
			this.Controls.Add(this.m_BtnSet);
			this.Controls.Add(this.lblSearchTh);
			this.Controls.Add(this.lblSLevel);
			this.Controls.Add(this.grpSignalWavelength);
			this.Controls.Add(this.grpSignalLevel);
			this.Name = "WDMPeakDialog";
			this.Controls.SetChildIndex(this.grpSignalLevel, 0);
			this.Controls.SetChildIndex(this.grpSignalWavelength, 0);
			this.Controls.SetChildIndex(this.lblSLevel, 0);
			this.Controls.SetChildIndex(this.m_lblIcon, 0);
			this.Controls.SetChildIndex(this.lblSearchTh, 0);
			this.Controls.SetChildIndex(this.m_BtnSet, 0);
			this.Controls.SetChildIndex(this.m_btnCancel, 0);
			this.Controls.SetChildIndex(this.m_numSLevel, 0);
			this.Controls.SetChildIndex(this.m_numSearchTh, 0);
			this.Controls.SetChildIndex(this.lblSlevelUnit, 0);
			this.Controls.SetChildIndex(this.lblSearchThUnit, 0);
			this.grpSignalWavelength.ResumeLayout(false);
			this.grpPeakThreshold.ResumeLayout(false);
			this.grpSignalLevel.ResumeLayout(false);
			this.grpSigmaPower.ResumeLayout(false);
			this.ResumeLayout(false);

		}


		/// <summary>
		/// Numeric inputs get their platform and events before their Parameter. Each radio control
		/// receives both through its own SetParameter call. The handlers are attached before they
		/// are run by hand at the end, so later user selections keep the enabled states in step.
		/// </summary>
		private void SetParameter()
		{
			// The same instance supplies all six parameters read below, so the controls share its
			// parameter objects.
			ViewParamLib viewParamLib = ViewParamLib.GetInstance();

			// Peak Type
			m_numPeakType.SetParameter(base.SaPlatform, (ViewParamList)viewParamLib.GetParameter(ParamDef.IDP_LIST_WDM_PEAK_TYPE));
			m_numPeakType.SelectButtonChanged += new SelectButtonChangedEventHandler(m_numPeakType_SelectButtonChanged);

			// S.Level
			m_numSLevel.SaPlatform = base.SaPlatform;
			m_numSLevel.EventsCol = base.SaEvents;
			// A cast failure here means the parameter registry gave back a type other than
			// ViewParamNum for this key.
			m_numSLevel.Parameter = (ViewParamNum)viewParamLib.GetParameter(ParamDef.IDP_NUM_WDM_PEAK_SLICE_LEVEL);

			// Search Threshold
			m_numSearchTh.SaPlatform = base.SaPlatform;
			m_numSearchTh.EventsCol = base.SaEvents;
			// Search Threshold follows the S.Level pattern: platform, events, then a parameter
			// cast to ViewParamNum.
			m_numSearchTh.Parameter = (ViewParamNum)viewParamLib.GetParameter(ParamDef.IDP_NUM_WDM_PEAK_SEARCH_THRESHOLD);

			// Threshold
			m_numThreshold.SaPlatform = base.SaPlatform;
			m_numThreshold.EventsCol = base.SaEvents;
			m_numThreshold.Parameter = (ViewParamNum)viewParamLib.GetParameter(ParamDef.IDP_NUM_WDM_PEAK_THRESHOLD_CUT_LEVEL);

			// Area
			m_rdoSignalLevel.SetParameter(base.SaPlatform, (ViewParamList)viewParamLib.GetParameter(ParamDef.IDP_LIST_WDM_SIGNAL_DETECTION_TYPE));
			m_rdoSignalLevel.SelectButtonChanged += new SelectButtonChangedEventHandler(m_rdoSignalLevel_SelectButtonChanged);

			// Signal Span
			m_numSignalWidth.SaPlatform = base.SaPlatform;
			m_numSignalWidth.EventsCol = base.SaEvents;
			m_numSignalWidth.Parameter = (ViewParamNum)viewParamLib.GetParameter(ParamDef.IDP_NUM_WDM_SIGMA_POWER_SIGNAL_BW);

			// Runs both selection handlers once by hand so the Cut Level and Signal Span inputs
			// start enabled or disabled to match the loaded parameters. The handlers ignore sender
			// and e, so passing null is fine.
			m_numPeakType_SelectButtonChanged(null, null);
			m_rdoSignalLevel_SelectButtonChanged(null, null);
		}

		
		/// <summary>
		/// The base handling runs first, and then Enter is sent synchronously, so the focused
		/// control has handled it before this method returns.
		/// </summary>
		public override void OnDialogFunctionButton5_Down()
		{
			base.OnDialogFunctionButton5_Down();
			// Function key 5 acts like pressing Enter on whichever control has focus.
			SendKeys.SendWait("{ENTER}");
		}

		
		/// <summary>
		/// Passing null is fine because the Set handler does not read sender or e.
		/// </summary>
		public override void OnDialogFunctionButton7_Down()
		{
			base.OnDialogFunctionButton7_Down();
			// Function key 7 goes through the same validation and save path as clicking Set.
			m_BtnSet_Click_1(null, null);
		}

		
		/// <summary>
		/// Adds nothing to the base handling for function key 8.
		/// </summary>
		public override void OnDialogFunctionButton8_Down()
		{
			base.OnDialogFunctionButton8_Down();
		}


        #region 内部関数

        /// <summary>
        /// フォーカス移動
        /// </summary>
        protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData)
        {
            bool ret;

            // Up or Left on the Set button moves focus backward through the tab order instead of
            // taking the default key handling.
            if ((m_BtnSet.Focused == true)
                && ((keyData == System.Windows.Forms.Keys.Up)
                || (keyData == System.Windows.Forms.Keys.Left)))
            {
                // Arguments: start from the active control, go backward, tab-stop controls only,
                // nested containers included, wrap at the start. The bool result tells the caller
                // whether the key was handled.
                ret = base.SelectNextControl(base.ActiveControl, false, true, true, true);
            }
            else
            {
                ret = base.ProcessDialogKey(keyData);
            }

            return ret;

        }

        #endregion

        /// <summary>
        /// Closes without calling SendDatas, so nothing this dialog edited is committed.
        /// </summary>
        private void m_btnCancel_Click_1(object sender, System.EventArgs e)
        {
            Close();
        }


		/// <summary>
		/// 設定処理
		/// </summary>
		private void SendDatas()
		{
			// Peak Type
			this.m_numPeakType.ParamValDecide();

			// S.Level
			if (m_numSLevel.CurrentStatus == AppMainPlatform.CustomGUI.NumericUpDown.ControlCurrentStatus.DIRECTINPUTMODE)
			{
				// Commits text still being typed in the field. Without this, ParamValDecide would
				// store the value from before the edit.
				m_numSLevel.OnInputAccept();
			}
			m_numSLevel.ParamValDecide();

			// Search Threshold
			if (m_numSearchTh.CurrentStatus == AppMainPlatform.CustomGUI.NumericUpDown.ControlCurrentStatus.DIRECTINPUTMODE)
			{
				// Same step as for S.Level: accept pending typed text before deciding the value.
				m_numSearchTh.OnInputAccept();
			}
			m_numSearchTh.ParamValDecide();

			// Threshold
			if (m_numThreshold.CurrentStatus == AppMainPlatform.CustomGUI.NumericUpDown.ControlCurrentStatus.DIRECTINPUTMODE)
			{
				m_numThreshold.OnInputAccept();
			}
			m_numThreshold.ParamValDecide();

			// Area
			this.m_rdoSignalLevel.ParamValDecide();

			// Signal Span
			if (m_numSignalWidth.CurrentStatus == AppMainPlatform.CustomGUI.NumericUpDown.ControlCurrentStatus.DIRECTINPUTMODE)
			{
				m_numSignalWidth.OnInputAccept();
			}
			// Signal Span is committed last. Like Cut Level, it is saved even while disabled.
			m_numSignalWidth.ParamValDecide();
		}

		/// <summary>
		/// Setボタンクリックイベント
		/// </summary>
		private void m_BtnSet_Click_1(object sender, System.EventArgs e)
		{
			// S.Level
			if (!this.m_numSLevel.IsTryInputAccept())
			{
				// The checks run in the order S.Level, Search Threshold, Cut Level, Signal Span,
				// so only the first input that fails gets focus. Cut Level and Signal Span are
				// checked even when the selection handlers have disabled them. Example: if both
				// Search Threshold and Signal Span are invalid, only Search Threshold is focused.
				// Signal Span is not checked until the next press.
				m_numSLevel.Focus();
				return;
			}

			// Search Threshold
			if (!this.m_numSearchTh.IsTryInputAccept())
			{
				m_numSearchTh.Focus();
				return;
			}

			// Threshold
			if (!this.m_numThreshold.IsTryInputAccept())
			{
				m_numThreshold.Focus();
				return;
			}

			// Signal Span
			if (!this.m_numSignalWidth.IsTryInputAccept())
			{
				m_numSignalWidth.Focus();
				return;
			}
			
			// Runs only after all four checks pass. Close follows, so a failed check keeps the
			// dialog open for correction.
			SendDatas();

			Close();
		}

		private void m_numPeakType_SelectButtonChanged(object sender, System.EventArgs e)
		{
			// Cut Level can be edited only when the peak type value is 1. Every other value
			// disables it, and its old value is still saved by SendDatas.
			if (m_numPeakType.SetValue == 1L)
			{
				// Threshold
				m_numThreshold.Enabled = true;
			}
			else
			{
				// Threshold
				m_numThreshold.Enabled = false;
			}
		}
		private void m_rdoSignalLevel_SelectButtonChanged(object sender, System.EventArgs e)
		{
			// Signal Span is disabled only for area value 0. Any other value enables it.
			if (m_rdoSignalLevel.SetValue == 0L)
			{
				// Value 0 disables Signal Span. Values 1, 2 and so on all take the else branch and
				// enable it.
				m_numSignalWidth.Enabled = false;
			}
			else
			{
				m_numSignalWidth.Enabled = true;
			}
		}
	}
}
