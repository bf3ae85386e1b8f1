/*
 * Binds the optical amplifier test controls to view parameters from the ViewParamLib singleton,
 * then commits them when Set is confirmed. The constructor builds the control layout, collects the
 * numeric fields into m_numtbl and binds every control. The selection-change handlers then decide
 * which fields are editable, and which show a stored value or the "*.**" placeholder. Set first
 * runs ValidateInputData, which can clamp a value and refocus a field, and only on success does
 * SendDatas commit the radio choices and the enabled numeric fields before the dialog closes. The
 * m_numtbl array is the state that validation and commit share.
 */
using System;
using System.Windows.Forms;
using OsaClassLibrary;
using System.Drawing;

namespace OsaView
{
    public partial class OptAmpMultiDialog : AppMainPlatform.SaBaseDialog
    {
        /// <summary>
        /// TitleString is assigned before InitializeComponent, and both steps must finish before
        /// m_numtbl is built, because the control fields are null until InitializeComponent creates
        /// them.
        /// </summary>
        public OptAmpMultiDialog(AppMainPlatform.EventCollection events, AppMainPlatform.Platform platform, AppMainPlatform.MenuInfo menu) : base(events, platform, menu)
        {
            TitleString = "Opt Amp Test Parameter";
            InitializeComponent();

            // ValidateInputData and SendDatas loop over this array, so a numeric field left out of
            // it is neither validated nor committed.
            m_numtbl = new OSACustomNumUpDown[] { m_numFittingSpan, m_numMaskedSpan, m_numPoint,
                                                m_numPinLoss, m_numPoutLoss, m_numBPFLvl, m_numBPFBW, m_numNFCal};
            SetParameter();
        }

        /// <summary>
        /// Each control gets the platform and its parameter object from the singleton; numeric
        /// fields also get the event collection. Handlers are then subscribed for the four radio
        /// groups whose choice changes other controls.
        /// </summary>
        private void SetParameter()
        {
            ViewParamLib viewParmLib = ViewParamLib.GetInstance();

            //--- Optical Detection Type ---
            m_rdoDetectionType.SetParameter(SaPlatform, (AppMainPlatform.ViewParamList)viewParmLib.GetParameter(ParamDef.IDP_LIST_OAMP_MULTI_DETECTION_TYPE));
            m_rdoDetectionType.SelectButtonChanged += new SelectButtonChangedEventHandler(m_rdoDetectionType_SelectButtonChanged);

            //--- Point Mode ---
            m_rdoPointMode.GrpWidthOffset = 140;
            m_rdoPointMode.SetParameter(SaPlatform, (AppMainPlatform.ViewParamList)viewParmLib.GetParameter(ParamDef.IDP_LIST_OAMP_MULTI_NOISE_POSITION_MODE));
            m_rdoPointMode.SelectButtonChanged += new SelectButtonChangedEventHandler(m_rdoPointMode_SelectButtonChanged);

            //--- FWHM Point ---
            m_numPoint.SaPlatform = SaPlatform;
            m_numPoint.EventsCol = SaEvents;
            m_numPoint.Parameter = (AppMainPlatform.ViewParamNum)viewParmLib.GetParameter(ParamDef.IDP_NUM_OAMP_MULTI_NOISE_POSITION);

            //--- Limited Fitting Area ---
            m_rdoFittingCurve.SetParameter(SaPlatform, (AppMainPlatform.ViewParamList)viewParmLib.GetParameter(ParamDef.IDP_LIST_OAMP_MULTI_FITTING_CURVE));

            //--- Range ---
            m_rdoFittingSpan.GrpWidthOffset = 140;
            m_rdoFittingSpan.SetParameter(SaPlatform, (AppMainPlatform.ViewParamList)viewParmLib.GetParameter(ParamDef.IDP_LIST_OAMP_MULTI_FITTING_SPAN_MODE));
            m_rdoFittingSpan.SelectButtonChanged += new SelectButtonChangedEventHandler(m_rdoFittingSpan_SelectButtonChanged);

            //--- Fitting Span ---
            m_numFittingSpan.SaPlatform = SaPlatform;
            m_numFittingSpan.EventsCol = SaEvents;
            m_numFittingSpan.Parameter = (AppMainPlatform.ViewParamNum)viewParmLib.GetParameter(ParamDef.IDP_NUM_OAMP_MULTI_FITTING_SPAN);

            //--- Masked Span ---
            m_numMaskedSpan.SaPlatform = SaPlatform;
            m_numMaskedSpan.EventsCol = SaEvents;
            m_numMaskedSpan.Parameter = (AppMainPlatform.ViewParamNum)viewParmLib.GetParameter(ParamDef.IDP_NUM_OAMP_MULTI_MASKED_SPAN);

            //--- ASE Dsiplay Leval ---
            m_rdoASEDisp.SetParameter(SaPlatform, (AppMainPlatform.ViewParamList)viewParmLib.GetParameter(ParamDef.IDP_LIST_OAMP_MULTI_FITTING_CURVE_DISPLAY));

            //--- NF Select ---
            m_rdoNFSelect.SetParameter(SaPlatform, (AppMainPlatform.ViewParamList)viewParmLib.GetParameter(ParamDef.IDP_LIST_OAMP_MULTI_NF_SELECT));
            m_rdoNFSelect.SelectButtonChanged += new SelectButtonChangedEventHandler(m_rdoNFSelect_SelectButtonChanged);

            //--- Actual Resolution ---
            m_rdoActRes.SetParameter(SaPlatform, (AppMainPlatform.ViewParamList)viewParmLib.GetParameter(ParamDef.IDP_LIST_OAMP_MULTI_ACTUAL_RESOLUTION));

            //--- NF Calibration ---
            m_numNFCal.SaPlatform = SaPlatform;
            m_numNFCal.EventsCol = SaEvents;
            m_numNFCal.Parameter = (AppMainPlatform.ViewParamNum)viewParmLib.GetParameter(ParamDef.IDP_NUM_OAMP_MULTI_NF_CAL);

            //--- Pin Loss (Offset) ---
            m_numPinLoss.SaPlatform = SaPlatform;
            m_numPinLoss.EventsCol = SaEvents;
            m_numPinLoss.Parameter = (AppMainPlatform.ViewParamNum)viewParmLib.GetParameter(ParamDef.IDP_NUM_OAMP_MULTI_PIN_LOSS);

            //--- Pout Loss (Offset) ---
            m_numPoutLoss.SaPlatform = SaPlatform;
            m_numPoutLoss.EventsCol = SaEvents;
            m_numPoutLoss.Parameter = (AppMainPlatform.ViewParamNum)viewParmLib.GetParameter(ParamDef.IDP_NUM_OAMP_MULTI_POUT_LOSS);

            // BPF Lvl.
            m_numBPFLvl.SaPlatform = SaPlatform;
            m_numBPFLvl.EventsCol = SaEvents;
            m_numBPFLvl.Parameter = (AppMainPlatform.ViewParamNum)viewParmLib.GetParameter(ParamDef.IDP_NUM_OAMP_MULTI_OPTICAL_BPF_LEVEL_CAL);

            // BPF BW.
            m_numBPFBW.SaPlatform = SaPlatform;
            m_numBPFBW.EventsCol = SaEvents;
            m_numBPFBW.Parameter = (AppMainPlatform.ViewParamNum)viewParmLib.GetParameter(ParamDef.IDP_NUM_OAMP_MULTI_OPTICAL_BPF_BAND_WIDTH);

            // The handlers are run once by hand, with null arguments that they never read, to set
            // the starting enabled states and values. Detection type goes first because the
            // point-mode and fitting-span handlers read its SetValue to force their fields off.
            m_rdoDetectionType_SelectButtonChanged(null, null);
            m_rdoPointMode_SelectButtonChanged(null, null);
            m_rdoFittingSpan_SelectButtonChanged(null, null);
            m_rdoNFSelect_SelectButtonChanged(null, null);
        }

        /// <summary>
        /// SendKeys.SendWait posts an Enter keystroke to the focused control and waits until it has
        /// been processed.
        /// </summary>
        public override void OnDialogFunctionButton5_Down()
        {
            base.OnDialogFunctionButton5_Down();
            SendKeys.SendWait("{ENTER}");
        }

        /// <summary>
        /// Function button 7 goes through the same validate, commit and close path as a click on
        /// Set.
        /// </summary>
        public override void OnDialogFunctionButton7_Down()
        {
            base.OnDialogFunctionButton7_Down();

            m_BtnSet_Click_1(null, null);
        }

        public override void OnDialogFunctionButton8_Down()
        {
            base.OnDialogFunctionButton8_Down();
        }

        /// <summary>
        /// Only while Cancel has focus, Down or Right moves focus forward through tab stops,
        /// wrapping at the end. Cancel has the highest TabIndex (9), so this returns to the first
        /// control; all other keys go to the base class.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (m_btnCancel.Focused)
            {
                if (keyData == Keys.Down || keyData == Keys.Right)
                {
                    return SelectNextControl(this.ActiveControl, true, true, true, true);
                }
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// When validation fails the dialog stays open with focus on the field that failed, and
        /// nothing is committed.
        /// </summary>
        private void m_BtnSet_Click_1(object sender, System.EventArgs e)
        {
            if (!ValidateInputData())
            {
                return;
            }

            SendDatas();

            this.Close();
        }

        private void m_btnCancel_Click_1(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Radio groups are committed first, then the numeric fields in m_numtbl order.
        /// </summary>
        private void SendDatas()
        {
            //--- Optical Detection Type ---
            m_rdoDetectionType.ParamValDecide();

            //--- Point Mode ---
            m_rdoPointMode.ParamValDecide();

            //--- Limited Fitting Area ---
            m_rdoFittingCurve.ParamValDecide();

            //--- Range ---
            m_rdoFittingSpan.ParamValDecide();

            //--- ASE Display Level ---
            m_rdoASEDisp.ParamValDecide();

            //--- NF Select ---
            m_rdoNFSelect.ParamValDecide();

            //--- Actual Resolution ---
            m_rdoActRes.ParamValDecide();

            for (int uiCntNum = 0; uiCntNum < m_numtbl.Length; uiCntNum++)
            {
                // Disabled fields are skipped, so values grayed out by the handlers (for example
                // the BPF fields when NF select is 0) keep their stored parameter.
                if (m_numtbl[uiCntNum].Enabled)
                {
                    // A field still in direct-input mode has its typed text accepted first, so
                    // that ParamValDecide commits what the user typed.
                    if (m_numtbl[uiCntNum].CurrentStatus == AppMainPlatform.CustomGUI.NumericUpDown.ControlCurrentStatus.DIRECTINPUTMODE)
                    {
                        m_numtbl[uiCntNum].OnInputAccept();
                    }

                    m_numtbl[uiCntNum].ParamValDecide();
                }
            }
        }

        private bool ValidateInputData()
        {
            // Only the two span fields are normalized, turning a lone sign or separator into "0"
            // before they are parsed below.
            m_numFittingSpan.CurrentText = SpecialConvert(m_numFittingSpan.CurrentText);
            m_numMaskedSpan.CurrentText = SpecialConvert(m_numMaskedSpan.CurrentText);

            if (!m_numFittingSpan.IsTryInputAccept())
            {
                m_numFittingSpan.Focus();
                return false;
            }

            // The masked span is checked only in range mode 1, the mode in which the fitting-span
            // handler enables editing.
            if (m_rdoFittingSpan.SetValue == 1)
            {
                if (!m_numMaskedSpan.IsTryInputAccept())
                {
                    m_numMaskedSpan.Focus();
                    return false;
                }

                // Decimal.Parse is safe to call here only because both texts have just passed
                // IsTryInputAccept.
                decimal decFittingSpan = Decimal.Parse(m_numFittingSpan.CurrentText);
                decimal decMaskedSpan = Decimal.Parse(m_numMaskedSpan.CurrentText);

                // Example: fitting span 10 and masked span 12 sets the masked field to 10 and
                // returns false, so the user sees the clamped value and must press Set again.
                if (decFittingSpan < decMaskedSpan)
                {
                    m_numMaskedSpan.CurrentValue = decFittingSpan;
                    m_numMaskedSpan.setCurrentStatus(AppMainPlatform.CustomGUI.NumericUpDown.ControlCurrentStatus.NORMALINPUTMODE);
                    m_numMaskedSpan.Focus();
                    return false;
                }
            }

            // Every enabled field in m_numtbl must then accept its input, and the first one that
            // fails gets focus.
            foreach (OSACustomNumUpDown numControl in m_numtbl)
            {
                if (numControl.Enabled == true)
                {
                    if (!numControl.IsTryInputAccept())
                    {
                        numControl.Focus();
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns "0" for "-", for the culture decimal separator alone, or for "-" followed by it;
        /// with "." as separator, "-." gives "0" while "-1" is unchanged. szInput must not be null,
        /// since CompareTo is called on it.
        /// </summary>
        private string SpecialConvert(string szInput)
        {
            string szResult = szInput;

            if(szInput.CompareTo("-") == 0 ||
                szInput.CompareTo(AppMainPlatform.SaCurrentCulture.NumberDecimalSeparator()) == 0 ||
                szInput.CompareTo("-" + AppMainPlatform.SaCurrentCulture.NumberDecimalSeparator()) == 0)
            {
                szResult = "0";
            }

            return szResult;
        }
        #region RadioCheckEvent

        private void m_rdoDetectionType_SelectButtonChanged(object sender, System.EventArgs e)
        {
            // Value 0 turns the fitting-area section off and point mode on; any other value does
            // the reverse. Each branch reruns the matching handler so that its numeric field
            // follows.
            if (m_rdoDetectionType.SetValue == 0)
            {
                //--- Limited Fitting Area ---
                m_rdoFittingCurve.Enabled = false;

                //--- Range ---
                m_rdoFittingSpan.Enabled = false;

                grpArea.Enabled = false;

                //--- Point Mode ---
                m_rdoPointMode.Enabled = true;

                m_rdoPointMode_SelectButtonChanged(sender, e);
            }
            else
            {

                //--- Point Mode ---
                m_rdoPointMode.Enabled = false;

                m_numPoint.Enabled = false;
                lblPointUnit.Enabled = false;

                //--- Limited Fitting Area ---
                m_rdoFittingCurve.Enabled = true;

                //--- Range ---
                m_rdoFittingSpan.Enabled = true;

                grpArea.Enabled = true;

                m_rdoFittingSpan_SelectButtonChanged(sender, e);
            }
        }
        #endregion

        #region NumUpDownEvent

        /// <summary>
        /// Point Mode
        /// </summary>
        private void m_rdoPointMode_SelectButtonChanged(object sender, System.EventArgs e)
        {
            // The field starts from 0 and disabled, and only Custom enables it.
            ViewParamLib param = ViewParamLib.GetInstance();
            decimal numDef = 0.0m;
            bool isEnabled = false;
            switch (m_rdoPointMode.SetValue)
            {
                // Custom loads the stored noise-position value into the field for editing.
                case 2:     // Custom
                    numDef = (decimal)param.GetParamDouble(ParamDef.IDP_NUM_OAMP_MULTI_NOISE_POSITION);
                    m_numPoint.CurrentValue = numDef;
                    isEnabled = true;
                    break;

                case 1:     // Typical
                    // Typical reads the selected pin, and when wave data exists for it, reads the
                    // parameter with id 179 plus that pin value. The mapping below turns that
                    // value into a fixed default: for example 2 gives 0.8, and values outside 0 to
                    // 6 leave 0. The field stays disabled.
                    long spot = param.GetParamValue(ParamDef.IDP_LIST_OAMP_MULTI_PIN);

                    if (param.IsWaveDataExist((int)spot))
                    {
                        long span = param.GetParamValue(179 + spot);

                        switch (span)
                        {
                            case 0:  numDef = 2.2m; break;
                            case 1:  numDef = 1.3m; break;
                            case 2:  numDef = 0.8m; break;
                            case 3:  numDef = 0.65m; break;
                            case 4:  numDef = 0.6m; break;
                            case 5:  numDef = 0.53m; break;
                            case 6:  numDef = 0.5m; break;
                            default: break;
                        }

                        m_numPoint.CurrentValue = numDef;
                    }
                    else
                    {
                        // Without wave data for the selected pin, the placeholder text is shown
                        // instead of a number.
                        m_numPoint.CurrentText = "*.**";
                    }
                    break;

                case 0:     // Best
                    m_numPoint.CurrentText = "*.**";
                    break;

                default:
                    break;
            }

            // Detection type 1 disables the field whatever point mode is selected.
            if (m_rdoDetectionType.SetValue == 1)
            {
                isEnabled = false;
            }

            m_numPoint.Enabled = isEnabled;
            lblPointUnit.Enabled = isEnabled;
        }

        /// <summary>
        /// Range
        /// </summary>
        private void m_rdoFittingSpan_SelectButtonChanged(object sender, System.EventArgs e)
        {
            ViewParamLib param = ViewParamLib.GetInstance();

            decimal numDef = 0.0m;
            bool isEnabled = false;

            // Mode 1 loads the stored fitting span for editing; any other mode shows the
            // placeholder and leaves the field disabled.
            if (m_rdoFittingSpan.SetValue == 1)
            {
                numDef = (decimal)param.GetParamDouble(ParamDef.IDP_NUM_OAMP_MULTI_FITTING_SPAN);
                m_numFittingSpan.CurrentValue = numDef;
                isEnabled = true;
            }
            else
            {
                m_numFittingSpan.CurrentText = "*.**";
                isEnabled = false;
            }

            // Detection type 0 disables the field in every mode, matching the fitting-area group
            // that the detection-type handler turns off.
            if (m_rdoDetectionType.SetValue == 0)
            {
                isEnabled = false;
            }
            m_numFittingSpan.Enabled = isEnabled;
            lblFitSpanUnit.Enabled = isEnabled;
        }
        #endregion

        private void m_rdoNFSelect_SelectButtonChanged(object sender, System.EventArgs e)
        {
            // NF select 0 disables both BPF fields and any other value enables them; disabled
            // fields are skipped by both validation and commit.
            if (m_rdoNFSelect.SetValue == 0)
            {
                m_numBPFLvl.Enabled = false;
                m_numBPFBW.Enabled = false;
            }
            else
            {
                m_numBPFLvl.Enabled = true;
                m_numBPFBW.Enabled = true;
            }
        }
    }
}
