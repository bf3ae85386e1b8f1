using System;
using System.Globalization;
using System.Windows.Forms;
using AppMainPlatform;
using AppMainPlatform.CustomGUI.NumericUpDown;

namespace OsaClassLibrary
{
    /// <summary>
    /// Numeric entry of the OSA dialogs bound to a numeric view parameter. It shows the parameter's
    /// value in display units (value / Resolution) within the parameter's range, takes typed text,
    /// steps by StepKeyStepValue on the arrow keys and by EncoderStepValue on the knob (wheel), and
    /// sends the value to the document on ParamValDecide.
    /// </summary>
    public class OSACustomNumUpDown : EnhancedNumericUpDown
    {
        private const decimal LIMIT = 1000000000000000m;

        private Platform m_Platform;
        private EventCollection m_Events;
        private ViewParamNum m_Param;
        private decimal m_Min;
        private decimal m_Max = 100;
        private bool m_RangeRevision = true;
        private decimal m_StepKeyStep = 1;
        private decimal m_EncoderStep = 1;
        private int m_MaxLength = -1;
        private ControlAddArea m_AddArea;
        private ControlCurrentStatus m_Status = ControlCurrentStatus.NORMALINPUTMODE;

        public OSACustomNumUpDown()
        {
            base.Minimum = -LIMIT;
            base.Maximum = LIMIT;
        }

        #region properties
        public Platform SaPlatform { get { return m_Platform; } set { m_Platform = value; } }
        public EventCollection EventsCol { get { return m_Events; } set { m_Events = value; } }
        public ControlAddArea CurrentAddArea { get { return m_AddArea; } set { m_AddArea = value; } }
        public ControlCurrentStatus CurrentStatus { get { return m_Status; } }
        /// <summary>Out-of-range input is set to the nearest limit (else it is refused).</summary>
        public bool RangeRevision { get { return m_RangeRevision; } set { m_RangeRevision = value; } }
        public decimal StepKeyStepValue { get { return m_StepKeyStep; } set { m_StepKeyStep = value; } }
        public decimal EncoderStepValue { get { return m_EncoderStep; } set { m_EncoderStep = value; } }
        /// <summary>Maximum count of typed characters; -1 for no limit.</summary>
        public int MaximumStringsLength { get { return m_MaxLength; } set { m_MaxLength = value; } }
        public BorderStyle BorderStyles { get { return BorderStyle; } set { BorderStyle = value; } }
        public System.Drawing.Color TextForeColor { get { return ForeColor; } set { ForeColor = value; } }
        public System.Drawing.Color TextBackColor { get { return BackColor; } set { BackColor = value; } }

        public bool DisplaySpinButton
        {
            get { return Controls.Count == 0 || Controls[0].Visible; }
            set { if (Controls.Count > 0) Controls[0].Visible = value; }
        }

        public decimal MinimumValue
        {
            get { return m_Min; }
            set { m_Min = value; }
        }

        public decimal MaximumValue
        {
            get { return m_Max; }
            set { m_Max = value; }
        }

        /// <summary>The text in the edit box (also while it is being typed).</summary>
        public string CurrentText
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>The value shown; a value set is limited to the range.</summary>
        public decimal CurrentValue
        {
            get { return Value; }
            set { Value = Math.Max(-LIMIT, Math.Min(LIMIT, value)); }
        }

        /// <summary>
        /// The parameter entered: its range and resolution set the range and decimal places, and the
        /// control follows its value changes.
        /// </summary>
        public ViewParamNum Parameter
        {
            get { return m_Param; }
            set
            {
                if (m_Param != null)
                {
                    m_Param.SubtractAfterNotification(new AfterFuncDelegate(UpdateValue));
                    m_Param.RangeChanged -= new ViewParamNum.RangeChangedEventHandler(OnRangeChanged);
                }
                m_Param = value;
                if (m_Param == null)
                    return;
                long reso = m_Param.Resolution;
                DecimalPlaces = reso > 1 ? (int)Math.Ceiling(Math.Log10(reso)) : 0;
                OnRangeChanged(m_Param, m_Param.Max, m_Param.Min);
                m_Param.AddAfterNotification(new AfterFuncDelegate(UpdateValue));
                m_Param.RangeChanged += new ViewParamNum.RangeChangedEventHandler(OnRangeChanged);
                UpdateValue(m_Param.ID, null);
            }
        }
        #endregion

        #region input
        public void setCurrentStatus(ControlCurrentStatus status)
        {
            m_Status = status;
        }

        /// <summary>Whether the typed text is a number that can be accepted (a disabled entry, which
        /// may show a placeholder, has nothing to accept).</summary>
        public bool IsTryInputAccept()
        {
            decimal val;
            if (!Enabled)
                return true;
            if (!TryParse(Text, out val))
                return false;
            return m_RangeRevision || (val >= m_Min && val <= m_Max);
        }

        /// <summary>Takes the typed text as the value (limited to the range) and ends the input.</summary>
        public void OnInputAccept()
        {
            decimal val;
            if (TryParse(Text, out val))
                Value = Math.Round(Math.Max(m_Min, Math.Min(m_Max, val)), DecimalPlaces, MidpointRounding.AwayFromZero);
            UpdateEditText();
            m_Status = ControlCurrentStatus.NORMALINPUTMODE;
        }

        /// <summary>Sends the value to the document when it differs from the parameter's.</summary>
        public void ParamValDecide()
        {
            if (m_Param == null || m_Platform == null)
                return;
            long count = ToCount(Value);
            if (count == m_Param.Value)
                return;
            DocMsg msg = new DocMsg();
            msg.SaDocMsgKind = DocMsgKind.SETUP;
            msg.Type = DocMsgType.SETUP_CHG_PARAM;
            msg.ID = m_Param.ID;
            msg.Obj = count;
            m_Platform.SendToDocument(msg);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar))
            {
                if (m_MaxLength >= 0 && Text.Length >= m_MaxLength)
                {
                    e.Handled = true;
                    return;
                }
                m_Status = ControlCurrentStatus.DIRECTINPUTMODE;
            }
            else if (e.KeyChar == '\b')
            {
                m_Status = ControlCurrentStatus.DIRECTINPUTMODE;
            }
            base.OnKeyPress(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                    Step(e.KeyCode == Keys.Up ? m_StepKeyStep : -m_StepKeyStep);
                    e.Handled = true;
                    return;
                case Keys.Enter:
                    OnInputAccept();
                    break;
            }
            base.OnKeyDown(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            Step(e.Delta > 0 ? m_EncoderStep : -m_EncoderStep);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            if (m_Status == ControlCurrentStatus.DIRECTINPUTMODE)
                OnInputAccept();
            base.OnLostFocus(e);
        }

        public override void UpButton()
        {
            Step(Increment);
        }

        public override void DownButton()
        {
            Step(-Increment);
        }

        private void Step(decimal step)
        {
            decimal val;
            if (!TryParse(Text, out val))
                val = Value;
            Value = Math.Max(m_Min, Math.Min(m_Max, val + step));
            UpdateEditText();
            m_Status = ControlCurrentStatus.NORMALINPUTMODE;
        }

        private bool TryParse(string text, out decimal val)
        {
            NumberStyles style = Hexadecimal ? NumberStyles.AllowHexSpecifier
                : NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands;
            if (Hexadecimal)
            {
                long hex;
                bool ok = long.TryParse(text, style, CultureInfo.InvariantCulture, out hex);
                val = hex;
                return ok;
            }
            return decimal.TryParse(text, style, CultureInfo.InvariantCulture, out val);
        }
        #endregion

        #region parameter
        private decimal ToDisplay(long count)
        {
            long reso = m_Param.Resolution;
            decimal val = count;
            if (reso > 0)
                val /= reso;
            else if (reso < 0)
                val *= -reso;
            return Math.Max(-LIMIT, Math.Min(LIMIT, val));
        }

        private long ToCount(decimal val)
        {
            long reso = m_Param.Resolution;
            if (reso > 0)
                val *= reso;
            else if (reso < 0)
                val /= -reso;
            return (long)Math.Round(val, 0, MidpointRounding.AwayFromZero);
        }

        private void OnRangeChanged(object sender, long nMax, long nMin)
        {
            m_Min = ToDisplay(nMin);
            m_Max = ToDisplay(nMax);
        }

        /// <summary>Shows the parameter's value unless a value is being typed.</summary>
        private void UpdateValue(long id, object newvalue)
        {
            MethodInvoker show = delegate()
            {
                if (m_Param != null && m_Status != ControlCurrentStatus.DIRECTINPUTMODE)
                {
                    Value = ToDisplay(m_Param.Value);
                    UpdateEditText();
                }
            };
            if (InvokeRequired)
                BeginInvoke(show);
            else
                show();
        }
        #endregion
    }
}
