/*
 * Shows a channel-settings dialog with a peak-type selector and three numeric fields, each tied to
 * a view parameter taken from the shared ViewParamLib instance. The constructor builds the
 * controls, then SetParameter gives each one the platform, the event collection and its parameter.
 * It also hooks the peak-type change handler, which turns the cut-level field on or off. Set, or
 * function key 7, validates all three numeric fields and then runs SendDatas, which calls
 * ParamValDecide on each control before the dialog closes. Cancel closes without deciding
 * anything.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AppMainPlatform;
using OsaView;
using OsaClassLibrary;

namespace OsaView
{
	public class OptAmpChannelDialog : SaBaseDialog
	{
		/// <summary>
		/// Both buttons are FocusOut controls placed below the group box; Set has TabIndex 4 and
		/// Cancel has TabIndex 5.
		/// </summary>
		private FocusOut	m_btnCancel;
		private FocusOut	m_BtnSet;
		private OSACustomNumUpDown	m_numSLevel;
        private System.ComponentModel.IContainer components;
        private Label lblSlevelUnit;
        private Label lblSLevel;
        private GroupBox grpSignalWavelength;
        private Label lblThresholdUnit;
        private OSACustomNumUpDown m_numThreshold;
        private Label lblThreshold;
        private OSACustomNumUpDown m_numSThreshold;
        private Label lblSearchUnit;
        private Label lblSearchThreshold;
        private OSACustomRadioCtrl m_rdoPeakType;
        private GroupBox grpPeakThreshold;

		public OptAmpChannelDialog(EventCollection events, Platform platform, MenuInfo menu)
			: base( events, platform, menu ) 
		{
			this.TitleString = "Channel Parameter";

			this.InitializeComponent();
			// Parameters are bound after InitializeComponent so the controls exist and the
			// designer's null defaults are overwritten.
			this.SetParameter();
		}

		protected override void Dispose(bool disposing)
		{
            // Unhooks the handler added in SetParameter so the radio control holds no reference
            // back to this dialog after disposal.
            this.m_rdoPeakType.SelectButtonChanged -= new SelectButtonChangedEventHandler(this.m_rdoPeakType_SelectButtonChanged);
            // The container is released only when disposing is true, and not on the finalizer
            // path.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout; the numeric controls leave Parameter, SaPlatform and EventsCol null
		/// until SetParameter runs. Each SetChildIndex(…, 0) call brings a control to the front in
		/// turn, so the last one, m_rdoPeakType, ends up on top. That matters because it sits at
		/// (16,128), inside the bounds of grpSignalWavelength at (8,112).
		/// </summary>
		private void InitializeComponent()
		{
            this.lblSLevel = new System.Windows.Forms.Label();
            this.m_btnCancel = new OsaView.FocusOut();
            this.m_BtnSet = new OsaView.FocusOut();
            this.m_numSLevel = new OsaClassLibrary.OSACustomNumUpDown();
            this.lblSlevelUnit = new System.Windows.Forms.Label();
            this.m_rdoPeakType = new OsaView.OSACustomRadioCtrl();
            this.grpSignalWavelength = new System.Windows.Forms.GroupBox();
            this.grpPeakThreshold = new System.Windows.Forms.GroupBox();
            this.lblThresholdUnit = new System.Windows.Forms.Label();
            this.m_numThreshold = new OsaClassLibrary.OSACustomNumUpDown();
            this.lblThreshold = new System.Windows.Forms.Label();
            this.m_numSThreshold = new OsaClassLibrary.OSACustomNumUpDown();
            this.lblSearchUnit = new System.Windows.Forms.Label();
            this.lblSearchThreshold = new System.Windows.Forms.Label();
            this.grpSignalWavelength.SuspendLayout();
            this.grpPeakThreshold.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblIcon
            // 
            this.m_lblIcon.Name = "m_lblIcon";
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
            // m_btnCancel
            // 
            this.m_btnCancel.BackColor = System.Drawing.Color.Silver;
            this.m_btnCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnCancel.Location = new System.Drawing.Point(256, 264);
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
            this.m_BtnSet.Location = new System.Drawing.Point(152, 264);
            this.m_BtnSet.Name = "m_BtnSet";
            this.m_BtnSet.Size = new System.Drawing.Size(88, 28);
            this.m_BtnSet.TabIndex = 4;
            this.m_BtnSet.Text = "Set";
            this.m_BtnSet.Click += new System.EventHandler(this.m_BtnSet_Click_1);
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
            // m_rdoPeakType
            // 
            this.m_rdoPeakType.BackColor = System.Drawing.Color.Black;
            this.m_rdoPeakType.ButtonWidth = 104;
            this.m_rdoPeakType.EventsCol = null;
            this.m_rdoPeakType.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_rdoPeakType.ForeColor = System.Drawing.Color.White;
            this.m_rdoPeakType.Location = new System.Drawing.Point(16, 128);
            this.m_rdoPeakType.Name = "m_rdoPeakType";
            this.m_rdoPeakType.SetValue = ((long)(0));
            this.m_rdoPeakType.Size = new System.Drawing.Size(272, 56);
            this.m_rdoPeakType.TabIndex = 1;
            // 
            // grpSignalWavelength
            // 
            this.grpSignalWavelength.Controls.Add(this.grpPeakThreshold);
            this.grpSignalWavelength.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.grpSignalWavelength.ForeColor = System.Drawing.Color.White;
            this.grpSignalWavelength.Location = new System.Drawing.Point(8, 112);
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
            // m_numSThreshold
            // 
            this.m_numSThreshold.BackColor = System.Drawing.Color.Black;
            this.m_numSThreshold.BorderStyles = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_numSThreshold.CurrentAddArea = AppMainPlatform.CustomGUI.NumericUpDown.ControlAddArea.DIALOG_MANYENTRY;
            this.m_numSThreshold.CurrentText = "0";
            this.m_numSThreshold.CurrentValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numSThreshold.DecimalPlaces = 0;
            this.m_numSThreshold.DisplaySpinButton = true;
            this.m_numSThreshold.EncoderStepValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numSThreshold.EventsCol = null;
            this.m_numSThreshold.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_numSThreshold.Hexadecimal = false;
            this.m_numSThreshold.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.m_numSThreshold.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numSThreshold.Location = new System.Drawing.Point(208, 80);
            this.m_numSThreshold.MaximumStringsLength = -1;
            this.m_numSThreshold.MaximumValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.m_numSThreshold.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_numSThreshold.Name = "m_numSThreshold";
            this.m_numSThreshold.Parameter = null;
            this.m_numSThreshold.RangeRevision = true;
            this.m_numSThreshold.SaPlatform = null;
            this.m_numSThreshold.Size = new System.Drawing.Size(96, 23);
            this.m_numSThreshold.StepKeyStepValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_numSThreshold.TabIndex = 0;
            this.m_numSThreshold.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_numSThreshold.TextBackColor = System.Drawing.SystemColors.Window;
            this.m_numSThreshold.TextForeColor = System.Drawing.SystemColors.WindowText;
            this.m_numSThreshold.ThousandsSeparator = false;
            // 
            // lblSearchUnit
            // 
            this.lblSearchUnit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSearchUnit.ForeColor = System.Drawing.Color.White;
            this.lblSearchUnit.Location = new System.Drawing.Point(310, 84);
            this.lblSearchUnit.Name = "lblSearchUnit";
            this.lblSearchUnit.Size = new System.Drawing.Size(24, 16);
            this.lblSearchUnit.TabIndex = 27;
            this.lblSearchUnit.Text = "dB";
            // 
            // lblSearchThreshold
            // 
            this.lblSearchThreshold.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSearchThreshold.ForeColor = System.Drawing.Color.White;
            this.lblSearchThreshold.Location = new System.Drawing.Point(16, 84);
            this.lblSearchThreshold.Name = "lblSearchThreshold";
            this.lblSearchThreshold.Size = new System.Drawing.Size(144, 16);
            this.lblSearchThreshold.TabIndex = 21;
            this.lblSearchThreshold.Text = "Search Threshold";
            // 
            // OptAmpChannelDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(368, 304);
            this.Controls.Add(this.m_rdoPeakType);
            this.Controls.Add(this.lblSlevelUnit);
            this.Controls.Add(this.m_numSLevel);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_BtnSet);
            this.Controls.Add(this.lblSLevel);
            this.Controls.Add(this.grpSignalWavelength);
            this.Controls.Add(this.m_numSThreshold);
            this.Controls.Add(this.lblSearchUnit);
            this.Controls.Add(this.lblSearchThreshold);
            this.Name = "OptAmpChannelDialog";
            this.Controls.SetChildIndex(this.lblSearchThreshold, 0);
            this.Controls.SetChildIndex(this.lblSearchUnit, 0);
            this.Controls.SetChildIndex(this.m_numSThreshold, 0);
            this.Controls.SetChildIndex(this.grpSignalWavelength, 0);
            this.Controls.SetChildIndex(this.lblSLevel, 0);
            this.Controls.SetChildIndex(this.m_lblIcon, 0);
            this.Controls.SetChildIndex(this.m_BtnSet, 0);
            this.Controls.SetChildIndex(this.m_btnCancel, 0);
            this.Controls.SetChildIndex(this.m_numSLevel, 0);
            this.Controls.SetChildIndex(this.lblSlevelUnit, 0);
            this.Controls.SetChildIndex(this.m_rdoPeakType, 0);
            this.grpSignalWavelength.ResumeLayout(false);
            this.grpPeakThreshold.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		/// <summary>
		/// The explicit casts throw InvalidCastException if the library returns a different
		/// parameter type for an ID.
		/// </summary>
		private void SetParameter()
		{
			ViewParamLib LibObj = ViewParamLib.GetInstance();

            this.m_rdoPeakType.SetParameter(base.SaPlatform, (ViewParamList)LibObj.GetParameter(ParamDef.IDP_LIST_OAMP_MULTI_WL_DETECTION_TYPE));
            // Dispose removes this subscription.
            this.m_rdoPeakType.SelectButtonChanged += new SelectButtonChangedEventHandler(this.m_rdoPeakType_SelectButtonChanged);

			this.m_numSLevel.SaPlatform = base.SaPlatform;
			this.m_numSLevel.EventsCol	= base.SaEvents;
			this.m_numSLevel.Parameter	= (ViewParamNum)LibObj.GetParameter( ParamDef.IDP_NUM_OAMP_MULTI_SLICE_LEVEL );

            this.m_numSThreshold.SaPlatform = base.SaPlatform;
            this.m_numSThreshold.EventsCol = base.SaEvents;
            this.m_numSThreshold.Parameter = (ViewParamNum)LibObj.GetParameter(ParamDef.IDP_NUM_OAMP_MULTI_SEARCH_THRESHOLD);

            this.m_numThreshold.SaPlatform = base.SaPlatform;
            this.m_numThreshold.EventsCol = base.SaEvents;
            this.m_numThreshold.Parameter = (ViewParamNum)LibObj.GetParameter(ParamDef.IDP_NUM_OAMP_MULTI_PEAK_THRESHOLD_CUT_LEVEL);

            // Called directly so the cut-level control's enabled state matches the peak type
            // loaded from the parameter before the dialog is shown; the handler ignores its sender
            // and args, so nulls are fine.
            this.m_rdoPeakType_SelectButtonChanged(null, null);
		}

		/// <summary>
		/// The base handling runs before the Enter key is sent.
		/// </summary>
		public override void OnDialogFunctionButton5_Down()
		{
			base.OnDialogFunctionButton5_Down ();
			// Sends Enter to whichever control has focus, so the function key acts like pressing
			// Enter there.
			SendKeys.SendWait("{ENTER}");
		}

		public override void OnDialogFunctionButton7_Down()
		{
			base.OnDialogFunctionButton7_Down ();
			// Same path as clicking Set, including validation; the handler does not use its
			// arguments.
			this.m_BtnSet_Click_1( null, null );
		}

		/// <summary>
		/// Does nothing beyond the base behaviour.
		/// </summary>
		public override void OnDialogFunctionButton8_Down()
		{
			base.OnDialogFunctionButton8_Down ();
		}



		/// <summary>
		/// Example: with Set focused, Up calls SelectNextControl with forward false, tab stops
		/// only, nested and wrap all set, so focus goes to the previous tab stop. The result tells
		/// the framework whether the key was handled.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			bool	bRtn;

			// With Set focused, Up and Left move focus backwards through the tab order instead of
			// taking the default dialog-key handling.
			if( this.m_BtnSet.Focused )
			{
				if( keyData == Keys.Up || keyData == Keys.Left )
				{
					bRtn = base.SelectNextControl( base.ActiveControl, false, true, true, true );
				}
				else
				{
					bRtn = base.ProcessDialogKey(keyData);
				}
			}
			else
			{
				bRtn = base.ProcessDialogKey(keyData);
			}
			return bRtn;
		}
        

		/// <summary>
		/// SendDatas is not called, so values edited in the fields are never decided.
		/// </summary>
		private void m_btnCancel_Click_1(object sender, System.EventArgs e)
		{
            this.Close();
		}


		/// <summary>
		/// A field still being edited is accepted before its value is decided, so the typed text is
		/// applied rather than the value it had before editing.
		/// </summary>
		private void SendDatas()
		{
            // The radio selection has no typed-in state, so it is decided straight away.
            this.m_rdoPeakType.ParamValDecide();

            if (this.m_numSLevel.CurrentStatus == AppMainPlatform.CustomGUI.NumericUpDown.ControlCurrentStatus.DIRECTINPUTMODE)
            {
                this.m_numSLevel.OnInputAccept();
            }
            this.m_numSLevel.ParamValDecide();

            if (this.m_numThreshold.CurrentStatus == AppMainPlatform.CustomGUI.NumericUpDown.ControlCurrentStatus.DIRECTINPUTMODE)
            {
                this.m_numThreshold.OnInputAccept();
            }
            this.m_numThreshold.ParamValDecide();

            if (this.m_numSThreshold.CurrentStatus == AppMainPlatform.CustomGUI.NumericUpDown.ControlCurrentStatus.DIRECTINPUTMODE)
            {
                this.m_numSThreshold.OnInputAccept();
            }
            this.m_numSThreshold.ParamValDecide();
		}

		/// <summary>
		/// The cut-level field is validated even when the peak type has disabled it, so an invalid
		/// value there still blocks Set.
		/// </summary>
		private void m_BtnSet_Click_1(object sender, System.EventArgs e)
		{
			// All three inputs are checked before anything is sent, so a bad entry leaves every
			// parameter unchanged; focus moves to the first failing field and the dialog stays
			// open.
			if(false == m_numSLevel.IsTryInputAccept())
			{
				this.m_numSLevel.Focus();
				return;
			}

			if( false == m_numSThreshold.IsTryInputAccept() )
			{
				this.m_numSThreshold.Focus();
				return;
			}

            if (false == m_numThreshold.IsTryInputAccept())
            {
                this.m_numThreshold.Focus();
                return;
            }


			// Reached only after all three checks pass.
			SendDatas();
            this.Close();
		}

        /// <summary>
        /// Runs when the selection changes and once at the end of SetParameter. It reads SetValue
        /// rather than the event arguments.
        /// </summary>
        private void m_rdoPeakType_SelectButtonChanged(object sender, EventArgs e)
        {
            // The cut-level threshold only applies to the peak-level-within-range type; for other
            // types the control is disabled, though its value is still decided when Set is
            // pressed.
            if (this.m_rdoPeakType.SetValue == (long)(WDMPeakTypList.Threshold))
            {
                this.m_numThreshold.Enabled = true;
            }
            else
            {
                this.m_numThreshold.Enabled = false;
            }
        }
    }
}
