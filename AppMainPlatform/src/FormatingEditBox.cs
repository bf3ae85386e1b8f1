/*
 * Shows a number as a row of fixed-width character cells packed against the right edge, with a
 * sign cell at the far left, and moves a blinking caret over the digits so a caller can raise or
 * lower the digit under it. The caret position is held three ways: a logical index counted from
 * the right end of ValueFormat, a screen cell, and a scroll offset used when the caret runs past
 * the last visible cell. NextCalet, PrevCalet and the CurrentCaletIndex setter keep these in step.
 * A bound ViewParamCursorEntry sets the caret position and Enabled through its notifications.
 */
namespace AppMainPlatform
{
    using System;
    using System.ComponentModel;
    using System.Drawing;

    public class FormatingEditBox : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Pixel sizes: VALUE_BLANK is the gap added after every character cell and
        /// FOCUS_PEN_WIDTH_DEFAULT is the width of the focus pen.
        /// </summary>
        private enum FQ
        {
            UNIT_RIGHT_BLANK_DEFAULT = 20,
            UNIT_BOTTOM_BLANK_DEFAULT = 2,
            TITLE_TOP_BLANK_DEFAULT = 0,
            TITLE_LEFT_BLANK_DEFAULT = 0,
            FOCUS_PEN_WIDTH_DEFAULT = 2,
            VALUE_BLANK = 2,
        }
        private const bool FQ_FOCUS_DEFAULT = false;
        private const bool FQ_ZEROPADDING_DEFAULT = false;
        private const bool FQ_SIGN_DEFAULT = true;

        private System.Drawing.Color m_colFocus;
        private System.Drawing.Pen m_penFocus;
        private bool m_bFocused;
        private uint m_uUnitRightBlank;
        private System.Drawing.Font m_fntValue;
        private double m_dValue;
        private string m_strValueFormat;
        /// <summary>
        /// NextCalet refuses to move past this logical index.
        /// </summary>
        private uint m_uCaletMaxIndex;
        /// <summary>
        /// PrevCalet refuses to move below this logical index.
        /// </summary>
        private uint m_uCaletMinIndex;
        private double m_dMaxValue;
        private double m_dMinValue;
        /// <summary>
        /// Logical caret index counted from the rightmost character of ValueFormat, 0 being that
        /// last character; moves skip spaces, commas and the decimal separator whenever a digit
        /// position lies ahead.
        /// </summary>
        private uint m_uCurrentCaletIndex;
        /// <summary>
        /// Bounds of a measured "0"; its width plus VALUE_BLANK is the pitch of every cell and its
        /// Y is the top at which all characters and the caret block are drawn.
        /// </summary>
        private System.Drawing.Rectangle m_ValueRect;
        /// <summary>
        /// Number of digit cells that fit in the width; the cell with this index, the leftmost, is
        /// reserved for the sign.
        /// </summary>
        private Int32 m_DrawCaletMaxCount;
        private bool m_bZeroPadding;
        private bool m_bSign;
        /// <summary>
        /// Scroll offset: cell ii shows the character ii + Scroll places from the right of the
        /// formatted text, so a positive value pushes the rightmost characters out of view.
        /// </summary>
        private Int32 m_nScroll;

        [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = false)]
        private static extern UInt32 GetCaretBlinkTime();
        /// <summary>
        /// When true, every FocusMode change sends the caret back to the rightmost position.
        /// </summary>
        private bool m_bCaletReset = true;
        private	System.Windows.Forms.Timer m_BlinkTimer;
        /// <summary>
        /// Blink phase; while true in focus mode the caret cell is filled white and its character
        /// is drawn dark blue.
        /// </summary>
        private bool m_bBlink;
        /// <summary>
        /// Screen cell of the caret counted from the right, kept below m_DrawCaletMaxCount by
        /// NextCalet.
        /// </summary>
        private Int32 m_nDrawCaletIndex;
        private ViewParamCursorEntry m_Param;
        /// <summary>
        /// Held in a field so the same delegate instance that was added can be removed again in
        /// Dispose and the Parameter setter.
        /// </summary>
        private ParameterEnableChangedEventHandler m_EnabledChangedEvent;
        private System.ComponentModel.IContainer components;
                        
        public FormatingEditBox()

        {
            // Creates m_BlinkTimer, which ResetBlinkTimer further down needs.
            InitializeComponent();

            m_DrawCaletMaxCount = 0;

            FocusColor = System.Drawing.Color.FromArgb(16, 216, 21);
            // The pen takes the colour assigned just above; the FocusColor setter does not rebuild
            // it, so later colour changes leave the pen as created.
            m_penFocus = new System.Drawing.Pen(m_colFocus, (float)FQ.FOCUS_PEN_WIDTH_DEFAULT);
            FocusMode = (bool)FQ_FOCUS_DEFAULT;
            UnitRightBlank = (uint)FQ.UNIT_RIGHT_BLANK_DEFAULT;
            // The ValueFont setter measures the cell and divides the current width by it, so it
            // must run after InitializeComponent has sized the control.
            ValueFont = new System.Drawing.Font("Arial", (float)20.0, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            ResetBlinkTimer();
            // With both limits at 0, SetValue clamps every value to 0 until the caller sets a real
            // range.
            MaxValue = (double)0.0;
            MinValue = (double)0.0;
            CaletMinIndex = 0;
            CaletMaxIndex = 0;
            CurrentCaletIndex = 0;
            DrawCaletIndex = 0;
            m_nScroll = 0;
            m_EnabledChangedEvent = new ParameterEnableChangedEventHandler(this.parameterStatusChanged);
            
            ZeroPadding = FQ_ZEROPADDING_DEFAULT;
            Sign = FQ_SIGN_DEFAULT;
            ValueFormat = "### ##0.00";
            // Stores 0 through the clamp and paints it at once.
            SetValue((double)0.0);

            // User painting with double buffering in WM_PAINT only, so the frequent caret
            // invalidations repaint without erasing the background first.
            SetStyle(System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.DoubleBuffer, true);
        }
        protected override void Dispose( bool disposing )
        {
			if( disposing )
			{
                // Detaches the handlers added by the Parameter setter so the parameter stops
                // calling into this disposed control.
                if (m_Param != null)
                {
                    m_Param.SubtractAfterNotification(new AfterFuncDelegate(this.parameterValueChanged));
                    m_Param.ParameterEnableChanged -= m_EnabledChangedEvent;
                }

				if(components != null)
				{
					components.Dispose();
				}
			}			
			base.Dispose( disposing );
        }

        #region Designer generated code
		private void InitializeComponent()
		{
   			this.components = new System.ComponentModel.Container();
			this.m_BlinkTimer = new System.Windows.Forms.Timer(this.components);

			this.SuspendLayout();

			this.m_BlinkTimer.Tick += new System.EventHandler(this.m_BlinkTimer_Tick);

			this.BackColor = System.Drawing.Color.FromArgb(0, 0, 80);
			this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "FormatingEditBox";
			this.Size = new System.Drawing.Size(576, 56);
			this.Resize += new System.EventHandler(this.FrequencyEditBox_Resize);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.FrequencyEditBox_Paint);

			this.ResumeLayout(false);

		}
        #endregion

        #region Event Handler
        /// <summary>
        /// The caret block is filled first, so the sign and digits drawn afterwards sit on top of
        /// it.
        /// </summary>
        private void FrequencyEditBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            if (FocusMode)
            {
                DrawCalet(e.Graphics);
            }
            DrawSign(e.Graphics);
            DrawValue(e.Graphics);
        }

        #region Draw Image
        /// <summary>
        /// Draws an L-shaped frame down the left edge and along the bottom to the right edge;
        /// points are inset by half the pen width so the stroke stays inside, e.g. width 2 and
        /// height 56 put the lines at x = 1 and y = 55.
        /// </summary>
        private void DrawFocusLines(System.Drawing.Graphics graphic)
        {
            System.Drawing.Point[] pts = new System.Drawing.Point[]{
                                                                       new System.Drawing.Point((int)(System.Math.Floor((double)m_penFocus.Width / 2)), 0),
                                                                       new System.Drawing.Point((int)(System.Math.Floor((double)m_penFocus.Width / 2)), (int)(System.Math.Floor(Size.Height - (double)m_penFocus.Width / 2))),
                                                                       new System.Drawing.Point(Size.Width, (int)(System.Math.Floor(Size.Height - (double)m_penFocus.Width / 2)))
                                                                   };

            graphic.DrawLines(m_penFocus, pts);
        }

        /// <summary>
        /// The minus sign is removed and the ends trimmed, because the sign has its own cell; the
        /// remaining characters fill cells from the right, e.g. "12.50" with Scroll 0 gives cell 0
        /// '0', cell 1 '5', cell 2 '.', cell 3 '2', cell 4 '1'.
        /// </summary>
        private void DrawValue(System.Drawing.Graphics graphic)
        {                                   
            String strValue = GetValue().ToString(ValueFormat);
            // Nothing is drawn until font and width leave room for at least one digit cell.
            if ((strValue.Length > 0) && (m_DrawCaletMaxCount > 0)) {
                strValue = strValue.Replace("-", "");
                strValue = strValue.Trim();

                for (Int32 ii = 0; ii < m_DrawCaletMaxCount; ii++)
                {
                    Int32 nIndex = strValue.Length - 1 - (ii + Scroll);
                    if((nIndex < strValue.Length) && (nIndex >= 0))
                    {
                        String strDrawChar = strValue.Substring(nIndex, 1);
                        DrawValueIndex(graphic, strDrawChar, (int)(ii));
                    }
                    else if(ZeroPadding)
                    {
                        // Cells past the formatted text get a padding "0" only up to the caret, so
                        // padding grows as the caret moves left; positions holding a space, comma
                        // or decimal separator in the format stay blank, and positions beyond the
                        // format's left end are padded without that check.
                        if (ii <= ((int)m_uCurrentCaletIndex) - Scroll)
                        {
                            String strFormat = ValueFormat;
                            if (strFormat.Length > ii)
                            {
                                Int32 nFormatIndex = strFormat.Length - 1 - (ii + Scroll);
                                if ((nFormatIndex < strFormat.Length) && (nFormatIndex >= 0))
                                {
                                    String strFormatChar = strFormat.Substring(nFormatIndex, 1);
                                    if (!(strFormatChar.CompareTo(" ") == 0 ||
                                          strFormatChar.CompareTo(SaCurrentCulture.NumberDecimalSeparator()) == 0 ||
                                          strFormatChar.CompareTo(",") == 0))
                                    {
                                        DrawValueIndex(graphic, "0", (int)(ii));
                                    }
                                }
                                else
                                {
                                    DrawValueIndex(graphic, "0", (int)(ii));
                                }
                            }
                            else
                            {
                                DrawValueIndex(graphic, "0", (int)(ii));
                            }
                        }
                    }
                }
            }
        }
                
        /// <summary>
        /// Uses the same pitch as DrawValueIndex: with a width of 576 and a 14-pixel cell the pitch
        /// is 16, so caret cell 0 starts at x = 560 and cell 3 at x = 512.
        /// </summary>
        private void DrawCalet(System.Drawing.Graphics graphic)
        {
            if (m_bBlink)
            {
                Point drawPoint = new Point(this.Size.Width - ((DrawCaletIndex + 1) * (m_ValueRect.Width + (int)FQ.VALUE_BLANK)), m_ValueRect.Y);
                Rectangle rectDraw = new Rectangle(drawPoint, m_ValueRect.Size);
                graphic.FillRectangle(System.Drawing.Brushes.White, rectDraw);
            }
        }

        /// <summary>
        /// Zero counts as positive. "+" is drawn only when Sign is set, "-" whenever the value is
        /// negative, both in the leftmost cell m_DrawCaletMaxCount.
        /// </summary>
        private void DrawSign(System.Drawing.Graphics graphic)
        {
            String strDrawString;
	        if ( GetValue() >= 0 )
            {
                strDrawString = "+";
            }
	        else
            {
                strDrawString ="-";
            }
	        if ( Sign || strDrawString.Equals("-"))
	        {
                DrawValueIndex(graphic, strDrawString, m_DrawCaletMaxCount);
	        }
        }

        /// <summary>
        /// Cell nIndex starts at x = Width - (nIndex + 1) * (cell width + VALUE_BLANK) and the
        /// character is centred in it. The caret cell in its blink-on phase is drawn dark blue to
        /// show on the white block, other cells in focus mode white, and every cell pale blue when
        /// not in focus mode.
        /// </summary>
        private void DrawValueIndex(System.Drawing.Graphics graphic, String szDrawString, Int32 nIndex)
        {
            System.Drawing.Point drawPoint = new System.Drawing.Point(this.Size.Width - (((int)nIndex + 1) * (m_ValueRect.Width + (int)FQ.VALUE_BLANK)), m_ValueRect.Y);
            System.Drawing.RectangleF rectF = new System.Drawing.RectangleF(drawPoint, m_ValueRect.Size);
            System.Drawing.StringFormat drawFormat = new System.Drawing.StringFormat();
            drawFormat.Alignment = System.Drawing.StringAlignment.Center;
            System.Drawing.SolidBrush drawBrush;
            if (FocusMode)
            {
                if (nIndex == DrawCaletIndex && m_bBlink)
                {
                    drawBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(0, 0, 192));
                }
                else
                {
                    drawBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(255,255,255));
                }
            }
            else
            {
                drawBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(160,160,255));
            }
            graphic.DrawString(szDrawString, ValueFont, drawBrush, rectF, drawFormat);           
        }

        /// <summary>
        /// Measures strDraw centred in ValueFont on a temporary Graphics, which is disposed before
        /// returning, and gives the bounds of its one character range rounded to whole pixels.
        /// </summary>
        private System.Drawing.Rectangle GetDrawStringRectangle(String strDraw)
        {
            System.Drawing.Graphics graphic = this.CreateGraphics();
            System.Drawing.StringFormat drawFormat = new System.Drawing.StringFormat();
            drawFormat.Alignment = System.Drawing.StringAlignment.Center;
            System.Drawing.SizeF sizeF = graphic.MeasureString(strDraw, this.ValueFont, this.Width, drawFormat);

            System.Drawing.CharacterRange[] charRanges = {new System.Drawing.CharacterRange(0, strDraw.Length)};
            drawFormat.SetMeasurableCharacterRanges(charRanges);
            System.Drawing.RectangleF rect = new System.Drawing.RectangleF(0, 0, (float)sizeF.Width, (float)sizeF.Height);

            System.Drawing.Region[] charRegions = graphic.MeasureCharacterRanges(strDraw, this.ValueFont, rect, drawFormat);
            System.Drawing.RectangleF rectFChar = charRegions[0].GetBounds(graphic);

            graphic.Dispose();

            return System.Drawing.Rectangle.Round(rectFChar);
            
        }
        #endregion

        /// <summary>
        /// A new width changes how many cells fit, so the count is recomputed before the
        /// synchronous repaint.
        /// </summary>
        private void FrequencyEditBox_Resize(object sender, System.EventArgs eArgs)
        {
            UpdateSetting();
            this.Refresh();
        }
        #endregion

        #region Property
        public System.Drawing.Color FocusColor
        {
            get
            {
                return m_colFocus;
            }
            set
            {
                m_colFocus = value;
            }
        }
        /// <summary>
        /// Setting the mode resets the caret when CaletReset is true and then repaints at once,
        /// switching all cells between focus and unfocused colours.
        /// </summary>
        public bool FocusMode
        {
            get
            {
                return m_bFocused;
            }
            set
            {
                m_bFocused = value;
                if (m_bCaletReset)
                {
                    ResetCalet();
                }
                
                this.Refresh();
            }
        }
        public bool CaletReset
        {
            get { return m_bCaletReset; }
            set { m_bCaletReset = value; }
        }
        public uint UnitRightBlank
        {
            get
            {
                return m_uUnitRightBlank;
            }
            set
            {
                m_uUnitRightBlank = value;
            }
        }
        /// <summary>
        /// Replacing the font remeasures the cell from "0" and recomputes the cell count; the caret
        /// and scroll are left as they were.
        /// </summary>
        public System.Drawing.Font ValueFont
        {
            get
            {
                return m_fntValue;
            }
            set
            {
                m_fntValue = value;
                m_ValueRect = GetDrawStringRectangle("0");
                UpdateSetting();
            }
        }
        /// <summary>
        /// Caret positions are counted from the right end of this string, and its spaces, commas
        /// and decimal separator mark where the caret cannot stop; setting it does not repaint.
        /// </summary>
        public string ValueFormat
        {
            get
            {
                return m_strValueFormat;
            }
            set
            {
                m_strValueFormat = value;
            }
        }
        public uint CaletMaxIndex
        {
            get { return m_uCaletMaxIndex; }
            set { m_uCaletMaxIndex = value; }
        }
        public uint CaletMinIndex
        {
            get { return m_uCaletMinIndex; }
            set { m_uCaletMinIndex = value; }
        }
        public double MaxValue
        {
            get { return m_dMaxValue; }
            set { m_dMaxValue = value; }
        }
        public double MinValue
        {
            get { return m_dMinValue; }
            set { m_dMinValue = value; }
        }

        /// <summary>
        /// Repaints at once because the padding zeros depend on this flag.
        /// </summary>
        public bool ZeroPadding
        {
            get { return m_bZeroPadding; }
            set 
            { 
                m_bZeroPadding = value;
                this.Refresh();
            }
        }
        /// <summary>
        /// Repaints at once; a negative value shows "-" whatever this flag is.
        /// </summary>
        public bool Sign
        {
            get { return m_bSign; }
            set 
            { 
                m_bSign = value;
                this.Refresh();
            }
        }
        #endregion

        #region Function
        /// <summary>
        /// Adds one unit of the digit under the caret. Example: value 12.5, format "### ##0.00",
        /// caret at logical index 3 (the '2'): GetCurrentNumCaletIndex returns 2, so currv = 100;
        /// the text "12.50" has two decimals, so currv = 100 * 0.01 = 1 and the result is 13.5.
        /// </summary>
        public bool ValueUp()
        {
            String strValue = GetValue().ToString(ValueFormat);
            // Power of ten of the digit counted from the rightmost digit, before any decimals are
            // taken into account.
            decimal currv = (decimal)System.Math.Pow(10, GetCurrentNumCaletIndex());
            strValue = strValue.Replace(" ", "");
            strValue = strValue.Replace(",", "");
            strValue = strValue.Replace("-", "");
            // Spaces, commas and minus are stripped first, so the decimal count is the number of
            // characters after the separator; a separator found at position 0 is not scaled.
            int nIndexDec = strValue.LastIndexOf(SaCurrentCulture.NumberDecimalSeparator());
            if (nIndexDec > 0)
            {
                nIndexDec = strValue.Length - 1 - nIndexDec;
                currv = (decimal)System.Math.Pow(10, -nIndexDec) * currv;
            }

            // The step is added in decimal, so 0.01 steps do not collect binary rounding error.
            decimal val = (decimal)GetValue();
            val += currv;
            // SetValue clamps the sum to MaxValue and repaints; the return is true even when
            // clamping leaves the value unchanged.
            SetValue((double)val);
            return true;
        }

        /// <summary>
        /// Mirrors ValueUp with the step subtracted; the result is clamped to MinValue by SetValue.
        /// </summary>
        public bool ValueDown()
        {
            String strValue = GetValue().ToString(ValueFormat);
            decimal currv = (decimal)System.Math.Pow(10, GetCurrentNumCaletIndex());
            strValue = strValue.Replace(" ", "");
            strValue = strValue.Replace(",", "");
            strValue = strValue.Replace("-", "");
            int nIndexDec = strValue.LastIndexOf(SaCurrentCulture.NumberDecimalSeparator());
            if (nIndexDec > 0)
            {
                nIndexDec = strValue.Length - 1 - nIndexDec;
                currv = (decimal)System.Math.Pow(10, -nIndexDec) * currv;
            }
           
            decimal val = (decimal)GetValue();
            val -= currv;
            SetValue((double)val);
            return true;
        }
        
        public bool NextCalet()
        {
            Int32 step = 1;
            // uint plus int is evaluated as long, so the bound test cannot wrap; false means
            // nothing moved.
            if (m_uCurrentCaletIndex + step > CaletMaxIndex)
            {
                return false;
            }
            
            // The screen caret moves left one cell until it would reach the sign cell; from there
            // the text scrolls instead, for at most CaletMaxIndex - m_DrawCaletMaxCount + 1 steps.
            if (DrawCaletIndex + step < m_DrawCaletMaxCount)
            {
                DrawCaletIndex = DrawCaletIndex + step;
            }
            else
            {
                if (Scroll <= CaletMaxIndex - m_DrawCaletMaxCount)
                {
                    Scroll = Scroll + 1;
                }
            }
           
            // Looks for a digit position in the format between the next index and CaletMaxIndex;
            // positions beyond the format's left end are not digits here.
            bool bfind = false;
            String strDraw = ValueFormat;
            for (int ii = (int)(m_uCurrentCaletIndex + step); ii <= CaletMaxIndex; ii++)
            {
                if (ii < strDraw.Length)
                {
                    String strDrawFlag = strDraw.Substring((strDraw.Length - 1) - ii, 1);
                    if (!(strDrawFlag.CompareTo(" ") == 0 ||
                         strDrawFlag.CompareTo(SaCurrentCulture.NumberDecimalSeparator()) == 0 ||
                         strDrawFlag.CompareTo(",") == 0))
                    {
                        bfind = true;
                        break;
                    }
                }
            }

            // Landing on a separator calls NextCalet again, which also advances the screen caret.
            // Example with "### ##0.00": from index 1 the step lands on '.' at 2, the recursion
            // moves to 3, and DrawCaletIndex goes from 1 to 3.
            if (bfind)
            {
                m_uCurrentCaletIndex = (uint)(m_uCurrentCaletIndex + step);
                Int32 nIndex = (Int32)(strDraw.Length - 1 - m_uCurrentCaletIndex);
                if (m_uCurrentCaletIndex < strDraw.Length)
                {
                    String strDrawFlag = strDraw.Substring(nIndex, 1);
                    if (strDrawFlag.CompareTo(" ") == 0 ||
                         strDrawFlag.CompareTo(SaCurrentCulture.NumberDecimalSeparator()) == 0 ||
                         strDrawFlag.CompareTo(",") == 0)
                    {
                        NextCalet();
                    }
                }
            }
            else
            {
                // With no digit ahead the caret still advances one position, onto whatever lies
                // there.
                m_uCurrentCaletIndex = (uint)(m_uCurrentCaletIndex + step);
            }
            
            // Starts the blink in its visible phase so the caret shows at once after a move.
            m_bBlink = true;
            return true;
        }

        public bool PrevCalet()
        {
            Int32 step = -1;
            // Evaluated as long, so from index 0 the sum is -1 and the call returns false rather
            // than wrapping.
            if (m_uCurrentCaletIndex + step < CaletMinIndex)
            {
                return false;
            }
            // The screen caret moves right until cell 0; from there the scroll shrinks back toward
            // 0.
            if (DrawCaletIndex + step >= 0)
            {
                DrawCaletIndex = DrawCaletIndex + step;
            }
            else
            {
                if (Scroll > 0)
                {
                    Scroll = Scroll - 1;
                }
            }
            bool bfind = false;
            String strDraw = ValueFormat;
            for (int ii = (int)(m_uCurrentCaletIndex + step); ii >= CaletMinIndex; ii--)
            {
                 
                // Unlike NextCalet, this search skips the leftmost format character as well as
                // positions beyond the format.
                if (ii < strDraw.Length - 1)
                {
                    String strDrawFlag = strDraw.Substring((strDraw.Length - 1) - ii, 1);
                    if (!(strDrawFlag.CompareTo(" ") == 0 ||
                         strDrawFlag.CompareTo(SaCurrentCulture.NumberDecimalSeparator()) == 0 ||
                         strDrawFlag.CompareTo(",") == 0))
                    {
                        bfind = true;
                        break;
                    }
                }
            }

            // Landing on a separator calls PrevCalet again, so a separator is stepped over
            // together with its screen cell.
            if (bfind)
            {
                m_uCurrentCaletIndex = (uint)(m_uCurrentCaletIndex + step);
                Int32 nIndex = (Int32)(strDraw.Length - 1 - m_uCurrentCaletIndex);
                if (m_uCurrentCaletIndex < strDraw.Length - 1)
                {
                    String strDrawFlag = strDraw.Substring(nIndex, 1);
                    if (strDrawFlag.CompareTo(" ") == 0 ||
                         strDrawFlag.CompareTo(SaCurrentCulture.NumberDecimalSeparator()) == 0 ||
                         strDrawFlag.CompareTo(",") == 0)
                    {
                        PrevCalet();
                    }
                }
            }
            else
            {
                m_uCurrentCaletIndex = (uint)(m_uCurrentCaletIndex + step);
            }

            m_bBlink = true;
            return true;
        }

        public uint CurrentCaletIndex
        {
            get
            {
                return m_uCurrentCaletIndex;
            }
            set
            {
                // The sign of the difference fixes the direction; 0 means no move.
                long dif = (long)m_uCurrentCaletIndex - (long)value;

                // Walks one step at a time so separators are skipped and the screen caret and
                // scroll follow; stops when a step fails. Requesting a separator overshoots: from
                // 1 toward 2 on "### ##0.00" the walk ends at 3.
                while ((dif > 0) ? (m_uCurrentCaletIndex > value) : (m_uCurrentCaletIndex < value))
                {
                    if (dif > 0)
                    {
                        if (!PrevCalet()) break;
                    }
                    else
                    {
                        if (!NextCalet()) break;
                    }
                }
            }
        }

        /// <summary>
        /// Setting this property, even to the same value, invalidates both the old and the new
        /// caret cells so each repaints.
        /// </summary>
        public Int32 DrawCaletIndex
        {
            get
            {
                return m_nDrawCaletIndex;
            }
            set
            {
                // Invalidates the cell the caret is leaving, computed with the old index.
                System.Drawing.Point drawPoint = new System.Drawing.Point(this.Size.Width - (int)(((int)m_nDrawCaletIndex + 1) * (m_ValueRect.Width + (int)FQ.VALUE_BLANK)), m_ValueRect.Y);
                System.Drawing.Rectangle rectDraw = new System.Drawing.Rectangle(drawPoint, m_ValueRect.Size);
                this.Invalidate(rectDraw);

                m_nDrawCaletIndex = value;

                // Invalidates the cell the caret moves to.
                drawPoint = new System.Drawing.Point(this.Size.Width - (int)(((int)m_nDrawCaletIndex + 1) * (m_ValueRect.Width + (int)FQ.VALUE_BLANK)), m_ValueRect.Y);
                rectDraw = new System.Drawing.Rectangle(drawPoint, m_ValueRect.Size);
                this.Invalidate(rectDraw);

            }
        }
        #endregion

        #region Reset
        /// <summary>
        /// Every cell shifts when the scroll changes, so the setter repaints the whole control
        /// synchronously.
        /// </summary>
        private Int32 Scroll
        {
            set
            {
                m_nScroll = value;
                this.Refresh();
            }
            get
            {
                return m_nScroll;
            }
        }

        /// <summary>
        /// Assigns the logical index directly, without the separator walk; index 0 is the rightmost
        /// format character, which is a digit in the default format.
        /// </summary>
        private void ResetCalet()
        {
            DrawCaletIndex = 0;
            m_uCurrentCaletIndex = 0;
            this.Scroll = 0;
        }
        /// <summary>
        /// Invalidate plus Update paints straight away instead of waiting for the message queue.
        /// </summary>
        private void ReDrawValue()
        {
            this.Invalidate();
            this.Update();
        }
        /// <summary>
        /// Cells that fit minus one for the sign: a 576-wide control with a 14-pixel "0" gives 576
        /// / 16 = 36, so 35 digit cells and the sign in cell 35 at x = 0.
        /// </summary>
        private void UpdateSetting()
        {
            Int32 nWidth = this.Size.Width;
            m_DrawCaletMaxCount = (int)(nWidth / (m_ValueRect.Width + (int)FQ.VALUE_BLANK));
            m_DrawCaletMaxCount = m_DrawCaletMaxCount - 1;
        }
        #endregion

        #region EventTimer
        /// <summary>
        /// Each tick flips the phase and repaints only the caret cell.
        /// </summary>
        private void m_BlinkTimer_Tick(object sender, System.EventArgs eArgs)
        {
            m_bBlink = !m_bBlink;
            // Self-assignment runs the setter, which invalidates the caret cell so it repaints in
            // the new phase.
            DrawCaletIndex = DrawCaletIndex;
        }

        /// <summary>
        /// Restarts blinking with the caret hidden for the first interval.
        /// </summary>
        private void ResetBlinkTimer()
        {
            m_bBlink = false;
            m_BlinkTimer.Stop();
            UInt32 uBlinkTime = GetCaretBlinkTime();
            if (uBlinkTime == UInt32.MaxValue)
            {
                // Blinking is disabled on the desktop, so the caret is shown steadily.
                m_bBlink = true;
                return;
            }
            // The system caret blink time is in milliseconds, which the timer interval uses
            // directly.
            m_BlinkTimer.Interval = (int)uBlinkTime;
            m_BlinkTimer.Start();
        }
        #endregion

        /// <summary>
        /// Converts the logical caret index into a digit exponent by counting digit characters from
        /// the right up to the caret and subtracting one. Example: "12.50" with the caret at 3
        /// counts '0', '5' and '2', skips '.', and returns 2. Past the value's text the format's
        /// characters are counted instead, so padding positions still count as digits.
        /// </summary>
        public uint GetCurrentNumCaletIndex()
        {
            uint numIndex = 0;
            String strValue = GetValue().ToString(ValueFormat);
            strValue = strValue.Replace("-", "");
            strValue = strValue.Trim();
            for (int ii = 0; ii <= CurrentCaletIndex; ii++)
            {
                if (ii < strValue.Length)
                {
                    String strDrawFlag = strValue.Substring((strValue.Length - 1) - ii, 1);
                    if (!(strDrawFlag.CompareTo(" ") == 0 ||
                         strDrawFlag.CompareTo(SaCurrentCulture.NumberDecimalSeparator()) == 0 ||
                         strDrawFlag.CompareTo(",") == 0))
                    {
                        numIndex = numIndex + 1;
                    }
                }
                else
                {
                    if (ValueFormat.Length - 1 - ii >= 0)
                    {
                        String strDrawFlag = ValueFormat.Substring((ValueFormat.Length - 1) - ii, 1);
                        if (!(strDrawFlag.CompareTo(" ") == 0 ||
                             strDrawFlag.CompareTo(SaCurrentCulture.NumberDecimalSeparator()) == 0 ||
                             strDrawFlag.CompareTo(",") == 0))
                        {
                            numIndex = numIndex + 1;
                        }
                    }
                }
            }
            // Returns 0 when nothing was counted, so the step stays at one unit.
            if (numIndex > 0)
            {
                numIndex = numIndex - 1;
            }
            
            return (numIndex);
        }

        public System.Drawing.Color GetBackGroundColor()
        {
            return (BackColor);
        }

        /// <summary>
        /// A colour change also sends the caret back to the rightmost position and repaints.
        /// </summary>
        public void SetBackGroundColor(System.Drawing.Color color)
        {
            BackColor = color;
            ResetCalet();
            this.Refresh();
        }

        public double GetValue()
        {
            // Passes through decimal, so the result is the value rounded by the double-to-decimal
            // conversion; NaN, infinity or values outside decimal's range throw OverflowException.
            return ((double)(decimal)m_dValue);
        }

        /// <summary>
        /// Out-of-range values are clamped rather than rejected, then painted at once.
        /// </summary>
        public void SetValue(double dValue)
        {
            if (dValue > MaxValue)
            {
                m_dValue = MaxValue;
            }
            else if (dValue < MinValue)
            {
                m_dValue = MinValue;
            }
            else
            {
                m_dValue = dValue;
            }            
            ReDrawValue();
        }

        /// <summary>
        /// Unlike SetValue, a value outside the range is ignored instead of clamped, and nothing is
        /// repainted.
        /// </summary>
        public void SetStepUpValue(double dValue)
        {
            if (!(dValue > MaxValue) && !(dValue < MinValue))
            {
                m_dValue = dValue;
            }
        }

        /// <summary>
        /// Detaches the old parameter before attaching the new one, so one instance is never
        /// subscribed twice.
        /// </summary>
        public ViewParamCursorEntry Parameter
        {
            set
            {
                if (m_Param != null)
                {
                    m_Param.SubtractAfterNotification(new AfterFuncDelegate(this.parameterValueChanged));
                    m_Param.ParameterEnableChanged -= m_EnabledChangedEvent;
                }
                m_Param = value;
                if (m_Param != null)
                {
                    m_Param.AddAfterNotification(new AfterFuncDelegate(this.parameterValueChanged));
                    m_Param.ParameterEnableChanged += m_EnabledChangedEvent;

                    // The null value makes parameterValueChanged leave the caret alone; only
                    // Enabled is synced right away.
                    this.parameterValueChanged(m_Param.ID, null);
                    parameterStatusChanged(this, new EventArgs());
                }
            }
            get
            {
                return m_Param;
            }
        }

        /// <summary>
        /// Mirrors the bound parameter's Enabled flag; without a parameter Enabled is left as it
        /// is.
        /// </summary>
        virtual public void parameterStatusChanged(object sender, EventArgs eArgs)
        {
            if (m_Param != null)
            {
                this.Enabled = m_Param.Enabled;
            }
        }

        /// <summary>
        /// The value moves the caret, not the displayed number. It must be a boxed long, since
        /// unboxing any other type throws InvalidCastException; null is ignored.
        /// </summary>
        virtual public void parameterValueChanged(long paramId, object value)
        {
            if (m_Param != null && value != null)
            {
                this.CurrentCaletIndex = (uint)(long)value;
            }
        }

        /// <summary>
        /// Moves the caret to the parameter's FirstCursor through the stepping walk; Parameter must
        /// have been set first, as m_Param is not checked for null.
        /// </summary>
        virtual public void getParameterInfo()
        {
            this.CurrentCaletIndex = (uint)(m_Param.FirstCursor);
        }

    }
}
