/*
 * Provides a numeric entry control whose values come from a range list held by the parameter
 * entry, rather than being free numbers. Up/down stepping starts from the shown text or pending
 * keypad input, moves by step divided by resolution, and clamps to the list entries picked by Max
 * and Min. UpdateValue shows the list entry indexed by the parameter's Value.
 * SetParameterValueToDocument scales the shown text by any menu unit factor and by the resolution,
 * clamps it to the long range and sends it to the document as a setup change message.
 */
using System;
using System.ComponentModel;

namespace AppMainPlatform
{
    /// <summary>
    /// Its methods cast ParamProp to ViewParamEntryNumList, so the bound parameter entry must be of
    /// that type for stepping and display to work.
    /// </summary>
    public class CustomNumList : CustomNum
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomNumList"/> class.
        /// </summary>
        public CustomNumList()
            : base()
        {
            InitializeComponent();
        }
        #endregion Constructors

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
		private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion Component Designer generated code

        /// <summary>
        ///   Change value with step ratio , by pressing up and down buttons
        /// </summary>
        /// <param name="step">step size</param>
        /// <param name="bUp">true for up plus; false for up minus</param>
        protected override void ChangeValueUpDown(double step, bool bUp)
        {
            decimal val = 0;
            string s = NumTextLabel.Text;
            // Pending keypad input takes priority over the label text and is cleared, so it is
            // used by one step only.
            if (PreTenkeyvalue != null)
            {
                s = PreTenkeyvalue;
                PreTenkeyvalue = null;
            }
            try
            {
                // Text that fails the check or the conversion makes stepping start from zero.
                if (CheckInputString(s))
                {
                    val = Convert.ToDecimal(s);
                }
                else
                {
                    val = 0;
                }
            }
            catch
            {
                val = 0;
            }
            if (!bUp)
            {
                // For example, step 1 with Resolution 10 moves the value by 0.1.
                val -= Convert.ToDecimal(step / ParamProp.Resolution);
            }
            else
            {
                val += Convert.ToDecimal(step / ParamProp.Resolution);
            }
            long[] resList = ((ViewParamEntryNumList)ParamProp).GetRangeValueList();
            // The limits are list entries, not indices: with list {0, 50, 100}, Max 2 and
            // Resolution 10, max is 100 / 10 = 10.
            double max = (double)resList[((ViewParamEntryNumList)ParamProp).Max] / (double)((ViewParamEntryNumList)ParamProp).Resolution;
            double min = (double)resList[((ViewParamEntryNumList)ParamProp).Min] / (double)((ViewParamEntryNumList)ParamProp).Resolution;
            if (val > Convert.ToDecimal(max)) val = Convert.ToDecimal(max);
            else if (val < Convert.ToDecimal(min)) val = Convert.ToDecimal(min);
            NumTextLabel.Text = val.ToString(Format);
            // Marks the label as holding input that has not yet been sent to the document.
            InputStatus = InputStatEnum.SetInput;
        }

        /// <summary>
        /// Gets the parameter value a to set to base doc andconverts to all required units
        ///  and returns them
        /// </summary>
        /// <returns> True -set parameter value to document
        ///           otherwise  False</returns>
        public override ReturnStatus SetParameterValueToDocument()
        {
            decimal val = 0;
            ReturnStatus retVal = ReturnStatus.FAILURE;
            //-- Special convert - value correction
            NumTextLabel.Text = SpecialConvert(NumTextLabel.Text);
            if (CheckInputString(NumTextLabel.Text))
            {
                DocMsg msg = new DocMsg();
                try
                {
                    val = Convert.ToDecimal(NumTextLabel.Text);
                    if (ParamProp.paramMenu != null)
                    {
                        // The menu's unit factor is applied once and then reset to 1, so a later
                        // submission is not scaled again.
                        val = val * Convert.ToDecimal(((MenuUnitBase)ParamProp.paramMenu).UnitInput);
                        ((MenuUnitBase)ParamProp.paramMenu).UnitInput = 1;
                    }
                    // Positive resolution multiplies and negative divides: text 1.5 gives 15 with
                    // Resolution 10 and 0.15 with Resolution -10; zero leaves the value unscaled.
                    if (ParamProp.Resolution > 0)
                        val *= Convert.ToDecimal(ParamProp.Resolution);
                    else if (ParamProp.Resolution < 0)
                        val /= Convert.ToDecimal(Math.Abs(ParamProp.Resolution));
                    // Decision of problem of value becomes in PLC is not equal value in user dialog
                    val = Decimal.Parse(DisplayValueHandling.GetDigitNum(val.ToString(), 0));
                }
                catch (Exception ex)
                {
                    LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.Dialog, this.ToString(), "(SetParameterValueToDocument)" + ex.Message);
                    // The clamp below turns this into Int64.MaxValue, so a message flagged as an
                    // error is still sent.
                    val = Decimal.MaxValue; // duumy value
                    msg.Error = true;
                }

                if (val > Int64.MaxValue)
                {
                    val = Int64.MaxValue;
                    msg.Error = true;
                }
                else if (val < Int64.MinValue)
                {
                    val = Int64.MinValue;
                    msg.Error = true;
                }
                msg.SaDocMsgKind = DocMsgKind.SETUP;
                msg.Type = DocMsgType.SETUP_CHG_PARAM;
                msg.ID = ParamProp.ID;
                // After clamping, the cast cannot overflow; any fraction left is truncated.
                msg.Obj = (long)val;
                retVal = PlatformProp.SendToDocument(msg);
            }
            else
            {
                // Empty text counts as success and sends nothing; any other rejected text reports
                // Out_of_Range against this parameter's document entry.
                if (NumTextLabel.Text.CompareTo("") == 0)
                {
                    retVal = ReturnStatus.SUCCESS;
                }
                else
                {
                    ErrorCode curErrorCode = ErrorCode.Out_of_Range;
                    ParamBaseDoc curError = ((BaseDocument)PlatformProp.Active.pDocument).GetParamArray()[ParamProp.ID];
                    ErrorControlCommon.SendError(curErrorCode, curError);
                    retVal = ReturnStatus.FAILURE;
                }
            }
            return retVal;
        }

        protected override void UpdateValue(long id, object newvalue)
        {
            double val = 0;
            try
            {
                if (ParamProp != null)
                {
                    // ParamProp.Value is an index into the range list, not the value itself. With
                    // list {0, 50, 100}, Value 1 and Resolution 10, the label shows 5.
                    val = ((ViewParamEntryNumList)ParamProp).GetRangeValueList()[ParamProp.Value];
                    val = val / ParamProp.Resolution;
                    NumTextLabel.Text = val.ToString(Format);
                }
            }
            catch (Exception ex)
            {
                // Any error, such as an index outside the list, is logged, and the label then
                // shows whatever val holds: zero if the lookup itself failed.
                LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.Dialog, this.ToString(), "(UpdateValue)" + ex.Message);
                NumTextLabel.Text = val.ToString(Format);
            }
        }
    }
}
