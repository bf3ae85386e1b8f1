/*
 * Edits the LD peak search settings: the peak type and its cut-level threshold, the signal level
 * detection type, the include-noise option and the signal span. The constructor builds the
 * controls. SetParameter then binds each control to a shared view parameter and wires two
 * selection handlers, which enable or disable the threshold and span fields. Edits stay in the
 * controls until Set, or function button 7, checks both numeric fields; SendDatas then commits
 * every control and the dialog closes. Cancel closes without committing, and Dispose detaches the
 * two handlers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using AppMainPlatform;
using OsaClassLibrary;

namespace OsaView
{
	/// <summary>
	/// LDPeakDialog の概要の説明です。
	/// </summary>
	public class LDPeakDialog : SaBaseDialog
	{
        /// <summary>
        /// Set is tab index 4 and Cancel is 5; ProcessDialogKey checks whether Set has focus to
        /// change arrow-key navigation.
        /// </summary>
        FocusOut m_btnCancel;
        FocusOut m_BtnSet;

		private System.ComponentModel.IContainer components;
        /// <summary>
        /// A radio control despite its prefix; its SetValue decides whether m_numThreshold is
        /// enabled.
        /// </summary>
        private OSACustomRadioCtrl m_numPeakType;
        private System.Windows.Forms.GroupBox grpSignalWavelength;
        private System.Windows.Forms.GroupBox grpSignalLevel;
        /// <summary>
        /// Its SetValue decides whether m_numSignalWidth is enabled.
        /// </summary>
        private OSACustomRadioCtrl m_rdoSignalLevel;
        private System.Windows.Forms.GroupBox grpSigmaPower;
        private System.Windows.Forms.Label lblSignalBW;
        private System.Windows.Forms.Label lblSignalBWUnit;
        /// <summary>
        /// Whole numbers from 0 to 5000, shown with the nm label.
        /// </summary>
        private OSACustomNumUpDown m_numSignalWidth;
        private System.Windows.Forms.Label lblThresholdUnit;
        /// <summary>
        /// Whole numbers from 0 to 100, shown with the dB label.
        /// </summary>
        private OsaClassLibrary.OSACustomNumUpDown m_numThreshold;
        private System.Windows.Forms.Label lblThreshold;
        private OSACustomRadioCtrl m_rdoIncNoise;
        private System.Windows.Forms.GroupBox grpPeakThreshold;

        public LDPeakDialog(EventCollection events, Platform platform, MenuInfo menu) : base(events, platform, menu)
		{
			TitleString = "Signal Parameter";

            InitializeComponent();

            // The designer leaves EventsCol, SaPlatform and Parameter null on the numeric fields,
            // and SetParameter fills them in.
            SetParameter();
		}

		protected override void Dispose( bool disposing )
		{
            // These handlers are attached in SetParameter, so they are detached here before the
            // base dispose runs.
            m_numPeakType.SelectButtonChanged -= new SelectButtonChangedEventHandler(m_numPeakType_SelectButtonChanged);
            m_rdoSignalLevel.SelectButtonChanged -= new SelectButtonChangedEventHandler(m_rdoSignalLevel_SelectButtonChanged);

			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// SetChildIndex(x, 0) moves x to the front each time, so the last call wins. The
		/// front-to-back order ends as m_numPeakType, Cancel, Set, m_lblIcon, the wavelength group,
		/// then the level group. m_numPeakType, at (16,56), sits over the wavelength group, at
		/// (8,40), and is therefore drawn above it.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_btnCancel = new FocusOut();
            this.m_BtnSet = new FocusOut();
            this.m_numPeakType = new OSACustomRadioCtrl();
            this.grpSignalWavelength = new System.Windows.Forms.GroupBox();
            this.grpPeakThreshold = new System.Windows.Forms.GroupBox();
            this.lblThresholdUnit = new System.Windows.Forms.Label();
            this.m_numThreshold = new OsaClassLibrary.OSACustomNumUpDown();
            this.lblThreshold = new System.Windows.Forms.Label();
            this.grpSignalLevel = new System.Windows.Forms.GroupBox();
            this.grpSigmaPower = new System.Windows.Forms.GroupBox();
            this.lblSignalBWUnit = new System.Windows.Forms.Label();
            this.lblSignalBW = new System.Windows.Forms.Label();
            this.m_numSignalWidth = new OsaClassLibrary.OSACustomNumUpDown();
            this.m_rdoSignalLevel = new OSACustomRadioCtrl();
            this.m_rdoIncNoise = new OSACustomRadioCtrl();
            this.grpSignalWavelength.SuspendLayout();
            this.grpPeakThreshold.SuspendLayout();
            this.grpSignalLevel.SuspendLayout();
            this.grpSigmaPower.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblIcon
            // 
            this.m_lblIcon.Name = "m_lblIcon";
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.BackColor = System.Drawing.Color.Silver;
            this.m_btnCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnCancel.Location = new System.Drawing.Point(256, 392);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(88, 28);
            this.m_btnCancel.TabIndex = 5;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click_1);
            // 
            // m_BtnSet
            // 
            this.m_BtnSet.BackColor = System.Drawing.Color.Silver;
            this.m_BtnSet.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_BtnSet.Location = new System.Drawing.Point(152, 392);
            this.m_BtnSet.Name = "m_BtnSet";
            this.m_BtnSet.Size = new System.Drawing.Size(88, 28);
            this.m_BtnSet.TabIndex = 4;
            this.m_BtnSet.Text = "Set";
            this.m_BtnSet.Click += new System.EventHandler(this.m_BtnSet_Click_1);
            // 
            // m_numPeakType
            // 
            this.m_numPeakType.BackColor = System.Drawing.Color.Black;
            this.m_numPeakType.ButtonWidth = 104;
            this.m_numPeakType.EventsCol = null;
            this.m_numPeakType.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_numPeakType.ForeColor = System.Drawing.Color.White;
            this.m_numPeakType.Location = new System.Drawing.Point(16, 56);
            this.m_numPeakType.Name = "m_numPeakType";
            this.m_numPeakType.SetValue = ((long)(0));
            this.m_numPeakType.Size = new System.Drawing.Size(272, 56);
            this.m_numPeakType.TabIndex = 1;
            // 
            // grpSignalWavelength
            // 
            this.grpSignalWavelength.Controls.Add(this.grpPeakThreshold);
            this.grpSignalWavelength.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.grpSignalWavelength.ForeColor = System.Drawing.Color.White;
            this.grpSignalWavelength.Location = new System.Drawing.Point(8, 40);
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
            this.grpPeakThreshold.TabIndex = 0;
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
            this.m_numThreshold.TabIndex = 29;
            this.m_numThreshold.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_numThreshold.TextBackColor = System.Drawing.SystemColors.Window;
            this.m_numThreshold.TextForeColor = System.Drawing.SystemColors.WindowText;
            this.m_numThreshold.ThousandsSeparator = false;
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
            this.grpSignalLevel.Controls.Add(this.m_rdoIncNoise);
            this.grpSignalLevel.Controls.Add(this.grpSigmaPower);
            this.grpSignalLevel.Controls.Add(this.m_rdoSignalLevel);
            this.grpSignalLevel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.grpSignalLevel.ForeColor = System.Drawing.Color.White;
            this.grpSignalLevel.Location = new System.Drawing.Point(8, 184);
            this.grpSignalLevel.Name = "grpSignalLevel";
            this.grpSignalLevel.Size = new System.Drawing.Size(352, 200);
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
            this.m_numSignalWidth.TabIndex = 31;
            this.m_numSignalWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_numSignalWidth.TextBackColor = System.Drawing.SystemColors.Window;
            this.m_numSignalWidth.TextForeColor = System.Drawing.SystemColors.WindowText;
            this.m_numSignalWidth.ThousandsSeparator = false;
            // 
            // m_rdoSignalLevel
            // 
            this.m_rdoSignalLevel.BackColor = System.Drawing.Color.Black;
            this.m_rdoSignalLevel.ButtonWidth = 104;
            this.m_rdoSignalLevel.EventsCol = null;
            this.m_rdoSignalLevel.ForeColor = System.Drawing.Color.White;
            this.m_rdoSignalLevel.Location = new System.Drawing.Point(8, 24);
            this.m_rdoSignalLevel.Name = "m_rdoSignalLevel";
            this.m_rdoSignalLevel.SetValue = ((long)(0));
            this.m_rdoSignalLevel.Size = new System.Drawing.Size(272, 64);
            this.m_rdoSignalLevel.TabIndex = 0;
            // 
            // m_rdoIncNoise
            // 
            this.m_rdoIncNoise.BackColor = System.Drawing.Color.Black;
            this.m_rdoIncNoise.ButtonWidth = 104;
            this.m_rdoIncNoise.EventsCol = null;
            this.m_rdoIncNoise.ForeColor = System.Drawing.Color.White;
            this.m_rdoIncNoise.Location = new System.Drawing.Point(24, 128);
            this.m_rdoIncNoise.Name = "m_rdoIncNoise";
            this.m_rdoIncNoise.SetValue = ((long)(0));
            this.m_rdoIncNoise.Size = new System.Drawing.Size(256, 64);
            this.m_rdoIncNoise.TabIndex = 2;
            // 
            // LDPeakDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(368, 432);
            this.Controls.Add(this.m_numPeakType);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_BtnSet);
            this.Controls.Add(this.grpSignalWavelength);
            this.Controls.Add(this.grpSignalLevel);
            this.Name = "LDPeakDialog";
            this.Controls.SetChildIndex(this.grpSignalLevel, 0);
            this.Controls.SetChildIndex(this.grpSignalWavelength, 0);
            this.Controls.SetChildIndex(this.m_lblIcon, 0);
            this.Controls.SetChildIndex(this.m_BtnSet, 0);
            this.Controls.SetChildIndex(this.m_btnCancel, 0);
            this.Controls.SetChildIndex(this.m_numPeakType, 0);
            this.grpSignalWavelength.ResumeLayout(false);
            this.grpPeakThreshold.ResumeLayout(false);
            this.grpSignalLevel.ResumeLayout(false);
            this.grpSigmaPower.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Binds each control to its stored parameter and wires the change handlers; it runs once
        /// from the constructor after InitializeComponent, so the controls already exist.
        /// </summary>
        private void SetParameter()
        {
            // Every control reads its parameter from this one shared instance by ParamDef id. Each
            // result is cast to ViewParamList or ViewParamNum to match the control, and a
            // mismatched id throws InvalidCastException at the cast.
            ViewParamLib viewParm = ViewParamLib.GetInstance();

            m_numPeakType.SetParameter(SaPlatform, (ViewParamList)viewParm.GetParameter(ParamDef.IDP_LIST_LD_PEAK_TYPE));
            // The handler is attached only after binding; the enabled state that matches the
            // loaded values is applied by the direct calls at the end.
            m_numPeakType.SelectButtonChanged += new SelectButtonChangedEventHandler(m_numPeakType_SelectButtonChanged);

            m_numThreshold.SaPlatform = SaPlatform;
            m_numThreshold.EventsCol = SaEvents;
            m_numThreshold.Parameter = (ViewParamNum)viewParm.GetParameter(ParamDef.IDP_NUM_LD_PEAK_THRESHOLD_CUT_LEVEL);

            m_rdoSignalLevel.SetParameter(SaPlatform, (ViewParamList)viewParm.GetParameter(ParamDef.IDP_LIST_LD_SIGNAL_DETECTION_TYPE));
            m_rdoSignalLevel.SelectButtonChanged += new SelectButtonChangedEventHandler(m_rdoSignalLevel_SelectButtonChanged);

            m_rdoIncNoise.SetParameter(SaPlatform, (ViewParamList)viewParm.GetParameter(ParamDef.IDP_LIST_LD_INCLUDE_NOISE_LEVEL));

            m_numSignalWidth.SaPlatform = SaPlatform;
            m_numSignalWidth.EventsCol = SaEvents;
            m_numSignalWidth.Parameter = (ViewParamNum)viewParm.GetParameter(ParamDef.IDP_NUM_LD_SIGMA_POWER_SIGNAL_BW);

            // Called once with null arguments so the enabled state of the threshold and span
            // fields matches the loaded parameters before the user changes anything; the handlers
            // ignore their arguments.
            m_numPeakType_SelectButtonChanged(null, null);
            m_rdoSignalLevel_SelectButtonChanged(null, null);
        }

        /// <summary>
        /// Function button 5 acts as Enter on whatever control has focus.
        /// </summary>
        public override void OnDialogFunctionButton5_Down()
        {
            base.OnDialogFunctionButton5_Down();

            // SendWait delivers the Enter keystroke to the active window and returns only after it
            // has been processed.
            SendKeys.SendWait("{ENTER}");
        }

        /// <summary>
        /// Function button 7 runs the same path as clicking Set, including the input checks.
        /// </summary>
        public override void OnDialogFunctionButton7_Down()
        {
            base.OnDialogFunctionButton7_Down();

            m_BtnSet_Click_1(null, null);
        }

        /// <summary>
        /// No dialog-specific action; only the base handling runs.
        /// </summary>
        public override void OnDialogFunctionButton8_Down()
        {
            base.OnDialogFunctionButton8_Down();
        }

        /// <summary>
        /// With Set focused, Up and Left move focus backwards through the tab order; every other
        /// key, and every key elsewhere, keeps the base handling.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            bool res;

            if (m_BtnSet.Focused)
            {
                if (keyData == Keys.Up || keyData == Keys.Left)
                {
                    // Arguments: backwards, tab stops only, descend into nested groups, and wrap
                    // from the first control to the last; the return value tells whether focus
                    // moved. Down and Right still fall through to the base handling.
                    res = SelectNextControl(ActiveControl, false, true, true, true);
                }
                else
                {
                    res = base.ProcessDialogKey(keyData);
                }
            }
            else
            {
                res = base.ProcessDialogKey(keyData);
            }

            return res;
        }

        /// <summary>
        /// Closing without SendDatas leaves every parameter as it was, which drops the edits.
        /// </summary>
        private void m_btnCancel_Click_1(object sender, EventArgs e)
        {
            Close();
        }

        // Getting and setting information,in dialog to each parameter.
        private void SendDatas()
        {
            // Confirm the parameter
            m_numPeakType.ParamValDecide();

            // A value still being typed is only in the edit box while the field has focus, so it
            // is accepted first; otherwise ParamValDecide would commit the older value.
            if (m_numThreshold.CurrentStatus == AppMainPlatform.CustomGUI.NumericUpDown.ControlCurrentStatus.DIRECTINPUTMODE)
            {
                m_numThreshold.OnInputAccept();
            }
            m_numThreshold.ParamValDecide();

            // ParamValDecide runs on every control whether or not a selection handler disabled it.
            // A disabled threshold or span is therefore committed too.
            m_rdoSignalLevel.ParamValDecide();

            m_rdoIncNoise.ParamValDecide();

            // Same as the threshold: accept pending typed text before committing the signal span.
            if (m_numSignalWidth.CurrentStatus == AppMainPlatform.CustomGUI.NumericUpDown.ControlCurrentStatus.DIRECTINPUTMODE)
            {
                m_numSignalWidth.OnInputAccept();
            }
            m_numSignalWidth.ParamValDecide();
        }
        /// <summary>
        /// Both numeric fields must accept their typed text before anything is committed; if either
        /// rejects it, focus moves there and nothing is sent, so Set never applies a partial set of
        /// values.
        /// </summary>
        private void m_BtnSet_Click_1(object sender, EventArgs e)
        {
            // The threshold is checked first. When both fields reject their text, focus lands on
            // the threshold and the span is not checked.
            if (!m_numThreshold.IsTryInputAccept())
            {
                m_numThreshold.Focus();
                return;
            }
            if (!m_numSignalWidth.IsTryInputAccept())
            {
                m_numSignalWidth.Focus();
                return;
            }

            // Getting and setting information.
            SendDatas();

            // Close runs only after SendDatas has committed all five controls.
            Close();
        }
        /// <summary>
        /// The cut-level threshold is editable only when the peak type value is 1; every other
        /// value disables it.
        /// </summary>
        private void m_numPeakType_SelectButtonChanged(object sender, EventArgs e)
        {
            // Only the exact value 1 enables the field; for example, 0 or 2 both disable it.
            if (m_numPeakType.SetValue == 1)
            {
                m_numThreshold.Enabled = true;
            }
            else
            {
                m_numThreshold.Enabled = false;
            }
        }

        /// <summary>
        /// The signal span is disabled only when the signal level value is 0; any other value
        /// enables it.
        /// </summary>
        private void m_rdoSignalLevel_SelectButtonChanged(object sender, EventArgs e)
        {
            if (m_rdoSignalLevel.SetValue == 0)
            {
                m_numSignalWidth.Enabled = false;
            }
            else
            {
                m_numSignalWidth.Enabled = true;
            }
        }
    }
}
