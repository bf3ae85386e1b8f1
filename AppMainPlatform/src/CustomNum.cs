using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace AppMainPlatform
{
    /// <summary>
    /// Ten-key input of a numeric parameter: shows the parameter's value (value / Resolution),
    /// takes digits, point, sign and backspace, steps with the arrow keys and the knob, and sends
    /// the entered value to the document, scaled by the unit chosen on the parameter's unit menu
    /// (MenuUnitBase.UnitInput) and by the parameter's resolution.
    /// </summary>
    public class CustomNum : UserControl
    {
        private Label m_NumTextLabel;
        private ViewParamNum m_Param;
        private Platform m_Platform;
        private string m_PreTenkeyvalue;
        private string m_Format = "0";
        private InputStatEnum m_InputStatus = InputStatEnum.NonInput;
        private bool m_Hexadecimal;

        public CustomNum()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.m_NumTextLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_NumTextLabel
            // 
            this.m_NumTextLabel.BackColor = System.Drawing.Color.White;
            this.m_NumTextLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_NumTextLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_NumTextLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_NumTextLabel.Name = "m_NumTextLabel";
            this.m_NumTextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CustomNum
            // 
            this.Controls.Add(this.m_NumTextLabel);
            this.Name = "CustomNum";
            this.Size = new System.Drawing.Size(240, 28);
            this.ResumeLayout(false);
        }

        public Label NumTextLabel { get { return m_NumTextLabel; } }
        public Platform PlatformProp { get { return m_Platform; } set { m_Platform = value; } }
        /// <summary>Text typed before a step key; the next step starts from it.</summary>
        public string PreTenkeyvalue { get { return m_PreTenkeyvalue; } set { m_PreTenkeyvalue = value; } }
        /// <summary>Display format of the value, with as many decimals as the resolution has.</summary>
        public string Format { get { return m_Format; } set { m_Format = value; } }
        public InputStatEnum InputStatus { get { return m_InputStatus; } set { m_InputStatus = value; } }
        /// <summary>The value is entered and shown in hexadecimal (no unit, no resolution).</summary>
        public bool Hexadecimal { get { return m_Hexadecimal; } set { m_Hexadecimal = value; UpdateValue(0, null); } }

        /// <summary>The parameter entered; the control follows its value changes.</summary>
        public ViewParamNum ParamProp
        {
            get { return m_Param; }
            set
            {
                if (m_Param != null)
                    m_Param.SubtractAfterNotification(new AfterFuncDelegate(UpdateValue));
                m_Param = value;
                if (m_Param != null)
                {
                    int decimals = m_Param.Resolution > 1 ? (int)Math.Ceiling(Math.Log10(m_Param.Resolution)) : 0;
                    m_Format = decimals > 0 ? "0." + new string('0', decimals) : "0";
                    m_Param.AddAfterNotification(new AfterFuncDelegate(UpdateValue));
                }
                UpdateValue(0, null);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (m_Param != null)
                m_Param.SubtractAfterNotification(new AfterFuncDelegate(UpdateValue));
            base.Dispose(disposing);
        }

        #region input
        /// <summary>
        /// Digits (A-F in hexadecimal), point, minus and backspace edit the typed text; Up and
        /// Down step the value. Returns false for any other key.
        /// </summary>
        public bool KeyInput(Keys key)
        {
            char c = KeyChar(key);
            if (c != '\0')
            {
                string text = (m_InputStatus == InputStatEnum.TenkeyInput) ? m_NumTextLabel.Text : "";
                if (c == '-')
                    text = text.StartsWith("-") ? text.Substring(1) : "-" + text;
                else if (c != '.' || text.IndexOf('.') < 0)
                    text += c;
                SetTyped(text);
                return true;
            }
            switch (key)
            {
                case Keys.Back:
                    if (m_InputStatus == InputStatEnum.TenkeyInput && m_NumTextLabel.Text.Length > 0)
                        SetTyped(m_NumTextLabel.Text.Substring(0, m_NumTextLabel.Text.Length - 1));
                    return true;
                case Keys.Up:
                case Keys.Down:
                    if (m_Param != null)
                        ChangeValueUpDown(m_Param.UpDownStep, key == Keys.Up);
                    return true;
            }
            return false;
        }

        /// <summary>The knob steps the value by the parameter's encoder step per detent.</summary>
        public void WheelInput(long delta)
        {
            if (m_Param != null && delta != 0)
                ChangeValueUpDown((double)m_Param.EncoderStep * Math.Abs(delta), delta > 0);
        }

        private char KeyChar(Keys key)
        {
            if (key >= Keys.D0 && key <= Keys.D9) return (char)('0' + (key - Keys.D0));
            if (key >= Keys.NumPad0 && key <= Keys.NumPad9) return (char)('0' + (key - Keys.NumPad0));
            if (m_Hexadecimal)
                return (key >= Keys.A && key <= Keys.F) ? (char)('A' + (key - Keys.A)) : '\0';
            if (key == Keys.Decimal || key == Keys.OemPeriod) return '.';
            if (key == Keys.Subtract || key == Keys.OemMinus) return '-';
            return '\0';
        }

        private void SetTyped(string text)
        {
            m_NumTextLabel.Text = text;
            m_PreTenkeyvalue = text;
            m_InputStatus = InputStatEnum.TenkeyInput;
            if (m_Platform != null && m_Platform.SaEntryInfo != null)
                m_Platform.SaEntryInfo.InputStatus = true;
        }
        #endregion

        #region text
        /// <summary>Whether text is a number this control can send.</summary>
        public bool CheckInputString(string text)
        {
            if (text == null || text.Length == 0)
                return false;
            long hex;
            decimal value;
            if (m_Hexadecimal)
                return long.TryParse(text, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out hex);
            return decimal.TryParse(text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>Completes typed text: "." becomes "0.", a trailing point is dropped, a lone sign is empty.</summary>
        public string SpecialConvert(string text)
        {
            if (text == "-")
                return "";
            if (text.StartsWith("-."))
                text = "-0" + text.Substring(1);
            else if (text.StartsWith("."))
                text = "0" + text;
            return text.EndsWith(".") ? text.Substring(0, text.Length - 1) : text;
        }
        #endregion

        #region value
        /// <summary>Steps the shown value by step (in resolution units), within Min..Max.</summary>
        protected virtual void ChangeValueUpDown(double step, bool bUp)
        {
            string text = m_PreTenkeyvalue != null ? m_PreTenkeyvalue : m_NumTextLabel.Text;
            m_PreTenkeyvalue = null;
            decimal val = CheckInputString(SpecialConvert(text)) ? ToCount(SpecialConvert(text), 1) : m_Param.Value;
            val += bUp ? (decimal)step : -(decimal)step;
            val = Math.Min(m_Param.Max, Math.Max(m_Param.Min, val));
            m_NumTextLabel.Text = FromCount((long)val);
            InputStatus = InputStatEnum.SetInput;
        }

        /// <summary>
        /// Sends the entered value to the document as SETUP_CHG_PARAM. Empty text sends nothing;
        /// text that is no number reports Out_of_Range.
        /// </summary>
        public virtual ReturnStatus SetParameterValueToDocument()
        {
            string text = SpecialConvert(m_NumTextLabel.Text);
            if (text.Length == 0)
                return ReturnStatus.SUCCESS;
            if (!CheckInputString(text))
            {
                ErrorControlCommon.SendError(ErrorCode.Out_of_Range);
                return ReturnStatus.FAILURE;
            }
            DocMsg msg = NewSetupMessage();
            decimal val;
            try
            {
                val = ToCount(text, TakeUnitInput());
            }
            catch (OverflowException)
            {
                val = text.StartsWith("-") ? long.MinValue : long.MaxValue;
                msg.Error = true;
            }
            msg.Obj = (long)Math.Min(long.MaxValue, Math.Max(long.MinValue, val));
            return m_Platform.SendToDocument(msg);
        }

        /// <summary>Sends the entered value, with its unit but unscaled, as a double.</summary>
        public ReturnStatus SetParameterDoubleToDocument()
        {
            string text = SpecialConvert(m_NumTextLabel.Text);
            if (text.Length == 0)
                return ReturnStatus.SUCCESS;
            if (!CheckInputString(text))
            {
                ErrorControlCommon.SendError(ErrorCode.Out_of_Range);
                return ReturnStatus.FAILURE;
            }
            DocMsg msg = NewSetupMessage();
            msg.Obj = (double)decimal.Parse(text, CultureInfo.InvariantCulture) * TakeUnitInput();
            return m_Platform.SendToDocument(msg);
        }

        private DocMsg NewSetupMessage()
        {
            DocMsg msg = new DocMsg();
            msg.SaDocMsgKind = DocMsgKind.SETUP;
            msg.Type = DocMsgType.SETUP_CHG_PARAM;
            msg.ID = m_Param.ID;
            return msg;
        }

        /// <summary>The multiplier of the unit key pressed last; it applies once.</summary>
        private double TakeUnitInput()
        {
            MenuUnitBase units = m_Param.paramMenu as MenuUnitBase;
            if (units == null)
                return 1;
            double unit = units.UnitInput;
            units.UnitInput = 1;
            return unit;
        }

        /// <summary>Typed text to the parameter's count: times the unit and the resolution.</summary>
        private decimal ToCount(string text, double unit)
        {
            if (m_Hexadecimal)
                return long.Parse(text, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);
            decimal val = decimal.Parse(text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
            val *= (decimal)unit;
            if (m_Param.Resolution > 0)
                val *= m_Param.Resolution;
            else if (m_Param.Resolution < 0)
                val /= Math.Abs(m_Param.Resolution);
            return Math.Round(val, 0, MidpointRounding.AwayFromZero);
        }

        private string FromCount(long count)
        {
            if (m_Hexadecimal)
                return count.ToString("X");
            decimal val = count;
            if (m_Param.Resolution > 0)
                val /= m_Param.Resolution;
            else if (m_Param.Resolution < 0)
                val *= Math.Abs(m_Param.Resolution);
            return val.ToString(m_Format, CultureInfo.InvariantCulture);
        }

        /// <summary>Shows the parameter's value (after-notification of the parameter).</summary>
        protected virtual void UpdateValue(long id, object newvalue)
        {
            if (m_Param == null)
                return;
            MethodInvoker show = delegate()
            {
                m_NumTextLabel.Text = FromCount(m_Param.Value);
                m_InputStatus = InputStatEnum.NonInput;
            };
            if (InvokeRequired)
                BeginInvoke(show);
            else
                show();
        }
        #endregion
    }
}
