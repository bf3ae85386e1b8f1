/*
 * A WinForms control that writes vertical-axis level labels for a graph, using settings read from
 * the ViewParamLib instance. Initialize subscribes two handlers to parameter change notifications.
 * OnScaleLevelChanged rebuilds the label text from the values GetScaleVal computes, and
 * SetLabelPosition recomputes each label's Top from the control height. Both handlers share the
 * paramLib field and do nothing until Initialize has set it, so resizing or notifications before
 * then leave the designer layout in place. The labels are reached through scaleLabel by index: 0
 * top, 1 middle, 2 division value, 3 caption, 4 bottom.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using AppMainPlatform;
using OsaClassLibrary;


namespace OsaView
{
    /// <summary>
    /// Shows five level labels beside the graph: top, middle, per-division value, the "/ div"
    /// caption, and bottom. Text comes from OnScaleLevelChanged and vertical placement from
    /// SetLabelPosition.
    /// </summary>
    public class YScaleDispCtrl : UserControl
    {
        /// <summary>
        /// Sizes scaleLabel. The constructor fills exactly five slots and both handlers index up to
        /// 4, so changing this needs matching labels and handler code.
        /// </summary>
        private const int LABEL_NUM = 5;
        /// <summary>
        /// Pixel gap between the division value label and the "/ div" caption below it. It matches
        /// the 16-pixel label height set in InitializeComponent.
        /// </summary>
        private const int LABLE_HEIGHT = 16;
        /// <summary>
        /// TOP_OFFSET and BOTTOM_OFFSET are taken off the control height to get the graph height.
        /// For Height 424 that is 424 - 20 - 15 = 389.
        /// </summary>
        private const int TOP_OFFSET = 20;
        private const int BOTTOM_OFFSET = 15;

        private System.ComponentModel.Container components = null;

        #region Variable
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        /// <summary>
        /// Holds the same Label objects as label1 to label5. Until the constructor fills it after
        /// InitializeComponent, every slot is null.
        /// </summary>
        private Label[] scaleLabel = new Label[LABEL_NUM];
        #endregion

        /// <summary>
        /// Null until Initialize runs. IsNullParamLib checks this field so the handlers can run
        /// safely from OnSizeChanged before then.
        /// </summary>
        private ViewParamLib paramLib;

        public YScaleDispCtrl()
        {
            // Prevent the form to get the focus
            this.SetStyle(ControlStyles.Selectable, false);

            // Double-buffered user painting, so the black background and labels are drawn without
            // visible flicker on resize.
            this.SetStyle(ControlStyles.UserPaint |
                          ControlStyles.AllPaintingInWmPaint |
                          ControlStyles.DoubleBuffer, true);

            // Must come before the array fill, because the labels are created here. Filling the
            // array first would store nulls.
            InitializeComponent();
            // The index order is the contract the handlers rely on. Swapping entries would put the
            // wrong text at the wrong height.
            scaleLabel[0] = label1;
            scaleLabel[1] = label2;
            scaleLabel[2] = label3;
            scaleLabel[3] = label4;
            scaleLabel[4] = label5;
        }

        /// <summary>
        /// Must be called before parameter changes are shown, because both handlers return early
        /// while paramLib is null. Each handler is run once right after subscribing so the labels
        /// match current settings. Calling this again would register the handlers again.
        /// </summary>
        public void Initialize()
        {
            // Assigned before any subscription, because the immediate handler calls at the end of
            // this method would otherwise return without doing anything.
            paramLib = ViewParamLib.GetInstance();

            // The log/linear switch changes both the range formula in GetScaleVal and the layout
            // in SetLabelPosition.
            paramLib.GetParameter(ParamDef.IDP_LIST_SCALE_LEVEL_UNIT).AddAfterNotification(new AfterFuncDelegate(OnScaleLevelChanged));
            // Each log scale kind has its own per-division parameter. GetScaleVal reads the one
            // that matches the active trace's kind.
            paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_LOG_DIV_ABS).AddAfterNotification(new AfterFuncDelegate(OnScaleLevelChanged));
            paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_LOG_DIV_NORM).AddAfterNotification(new AfterFuncDelegate(OnScaleLevelChanged));
            paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_LOG_DIV_REL).AddAfterNotification(new AfterFuncDelegate(OnScaleLevelChanged));
            paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_LINEAR_ABS).AddAfterNotification(new AfterFuncDelegate(OnScaleLevelChanged));
            paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_LINEAR_REL).AddAfterNotification(new AfterFuncDelegate(OnScaleLevelChanged));
            paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_LINEAR_NORM).AddAfterNotification(new AfterFuncDelegate(OnScaleLevelChanged));
            paramLib.GetParameter(ParamDef.IDP_LIST_SCALE_LEVEL_NORMALIZE).AddAfterNotification(new AfterFuncDelegate(OnScaleLevelChanged));
            // The reference level parameters feed GetRefLinLevelDouble, which sets max, min and
            // middle in every branch.
            paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_REF_ABS).AddAfterNotification(new AfterFuncDelegate(OnScaleLevelChanged));
            paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_REF_REL).AddAfterNotification(new AfterFuncDelegate(OnScaleLevelChanged));
            paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_REF_NORM).AddAfterNotification(new AfterFuncDelegate(OnScaleLevelChanged));

            // The active trace and the trace types A to J decide the scale kind and trace type
            // that GetScaleVal and SetLabelPosition read. Changing any of them therefore refreshes
            // the labels.
            paramLib.GetParameter(ParamDef.IDP_LIST_TRACE_ACTIVE).AddAfterNotification(new AfterFuncDelegate(OnScaleLevelChanged));
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_A).AddAfterNotification(new AfterFuncDelegate(OnScaleLevelChanged));
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_B).AddAfterNotification(new AfterFuncDelegate(OnScaleLevelChanged));
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_C).AddAfterNotification(new AfterFuncDelegate(OnScaleLevelChanged));
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_D).AddAfterNotification(new AfterFuncDelegate(OnScaleLevelChanged));
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_E).AddAfterNotification(new AfterFuncDelegate(OnScaleLevelChanged));
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_F).AddAfterNotification(new AfterFuncDelegate(OnScaleLevelChanged));
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_G).AddAfterNotification(new AfterFuncDelegate(OnScaleLevelChanged));
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_H).AddAfterNotification(new AfterFuncDelegate(OnScaleLevelChanged));
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_I).AddAfterNotification(new AfterFuncDelegate(OnScaleLevelChanged));
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_J).AddAfterNotification(new AfterFuncDelegate(OnScaleLevelChanged));
            
            // Dummy arguments are fine here because the handler ignores id and newvalue.
            OnScaleLevelChanged(0, null);

            // Placement handlers are registered after the text handlers, so for parameters in both
            // lists the text is set first.
            paramLib.GetParameter(ParamDef.IDP_LIST_SCALE_LEVEL_UNIT).AddAfterNotification(
                    new AfterFuncDelegate(SetLabelPosition));
            // Only the log/linear unit, one reference parameter and the trace settings trigger
            // repositioning. Label text can change on other parameters without the Top values
            // being recomputed.
            paramLib.GetParameter(ParamDef.IDP_NUM_LEVEL_LINEAR_ABS).AddAfterNotification(
                    new AfterFuncDelegate(SetLabelPosition));

            paramLib.GetParameter(ParamDef.IDP_LIST_TRACE_ACTIVE).AddAfterNotification(
                    new AfterFuncDelegate(SetLabelPosition));
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_A).AddAfterNotification(
                    new AfterFuncDelegate(SetLabelPosition));
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_B).AddAfterNotification(
                    new AfterFuncDelegate(SetLabelPosition));
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_C).AddAfterNotification(
                    new AfterFuncDelegate(SetLabelPosition));
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_D).AddAfterNotification(
                    new AfterFuncDelegate(SetLabelPosition));
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_E).AddAfterNotification(
                    new AfterFuncDelegate(SetLabelPosition));
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_F).AddAfterNotification(
                    new AfterFuncDelegate(SetLabelPosition));
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_G).AddAfterNotification(
                    new AfterFuncDelegate(SetLabelPosition));
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_H).AddAfterNotification(
                    new AfterFuncDelegate(SetLabelPosition));
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_I).AddAfterNotification(
                            new AfterFuncDelegate(SetLabelPosition));
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_TRACE_TYPE_J).AddAfterNotification(
                    new AfterFuncDelegate(SetLabelPosition));
            
            // Sets the initial positions from the current Height and trace settings, replacing the
            // designer Locations.
            SetLabelPosition(0, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The label offsets scale with control height, so they are computed again on resize.
            // Before Initialize this does nothing.
            SetLabelPosition(0, null);
        }

        #region Source Code of "Windows.Form Designer"
        /// <summary>
        /// The Locations set here are only a starting layout, since SetLabelPosition overwrites
        /// every Top once Initialize has run. The "label1" texts are placeholders replaced by
        /// OnScaleLevelChanged. label4 keeps "/ div", because no handler writes scaleLabel[3].Text.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(0, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(0, 104);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 16);
            this.label2.TabIndex = 0;
            this.label2.Text = "label1";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(0, 160);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 16);
            this.label3.TabIndex = 0;
            this.label3.Text = "label1";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(0, 224);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 16);
            this.label4.TabIndex = 0;
            this.label4.Text = "/ div";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(0, 280);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 16);
            this.label5.TabIndex = 0;
            this.label5.Text = "label1";
            // 
            // YScaleDispCtrl
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Name = "YScaleDispCtrl";
            this.Size = new System.Drawing.Size(150, 424);
            this.ResumeLayout(false);

        }
        #endregion

        #region Private Methods, etc.

        /// <summary>
        /// Returns true while Initialize has not run. Both handlers use it as an early-exit guard.
        /// </summary>
        private bool IsNullParamLib()
        {
            bool error = false;
            if (paramLib == null)
            {
                error = true;
            }

            return error;
        }

        /// <summary>
        /// The id and newvalue arguments are ignored; all values are read again from the parameter
        /// library.
        /// </summary>
        private void OnScaleLevelChanged(Int64 id, Object newvalue)
        {
            if (IsNullParamLib())
            {
                return;
            }
            
            // These zero starting values reach the labels unchanged when GetScaleVal hits an
            // unhandled scale kind. The text then reads "0.0" plus the unit.
            double tempMax = 0;
            double tempMiddle = 0;
            double tempMin = 0;
            double tempDiv = 0;
            String tempBaseUnit = String.Empty;
            String dispResoString = String.Empty;
            String dispMultiPrefix = String.Empty;

            // Get value form param library
            GetScaleVal(ref tempMax, ref tempMiddle, ref tempMin, ref tempDiv, ref tempBaseUnit);

            // For watts the prefix chosen for the top value is reused for middle and division, so
            // all labels share one prefix. The bottom label is a fixed "0.0".
            if (tempBaseUnit == "W")
            {
                // Picks a display string and a multiplier prefix for the top value and writes the
                // prefix into dispMultiPrefix. The calls below take that prefix as input instead
                // of choosing their own.
                dispResoString = OSACommonDef.GetDesignatedDispResoString(tempMax, ref dispMultiPrefix, 1);
                scaleLabel[0].Text = dispResoString + dispMultiPrefix + tempBaseUnit;

                dispResoString = OSACommonDef.GetDesignatedDispPrefixString(tempMiddle, dispMultiPrefix, 2);
                scaleLabel[1].Text = dispResoString + dispMultiPrefix + tempBaseUnit;

                dispResoString = OSACommonDef.GetDesignatedDispPrefixString(tempDiv, dispMultiPrefix, 2);
                scaleLabel[2].Text = dispResoString + dispMultiPrefix + tempBaseUnit;

                // For watts the bottom label is not taken from tempMin, so its text has no unit.
                scaleLabel[4].Text = "0.0";
            }
            else
            {
                // Set text
                scaleLabel[0].Text = tempMax.ToString("##0.0") + tempBaseUnit;
                // The "##0.0" format always gives at least one integer digit and exactly one
                // decimal. For example, -35 shows as "-35.0" and 0.5 as "0.5".
                scaleLabel[1].Text = tempMiddle.ToString("##0.0") + tempBaseUnit;

                // In dBm the per-division value is a ratio, so it takes the unit dB.
                if (tempBaseUnit == "dBm")
                {
                    scaleLabel[2].Text = tempDiv.ToString("##0.0") + "dB";
                }
                else
                {
                    scaleLabel[2].Text = tempDiv.ToString("##0.0") + tempBaseUnit;
                }

                // For the linear scale min is always 0, so this reads "0.0" followed by the unit.
                scaleLabel[4].Text = tempMin.ToString("##0.0") + tempBaseUnit;
            }
        }

        /// <summary>
        /// The outputs are set only in the handled cases. For an unlisted log scale kind, max,
        /// middle, min and div keep the caller's values (zero from OnScaleLevelChanged).
        /// </summary>
        private void GetScaleVal(ref double max, ref double middle, ref double min, ref double div, ref string baseUnit)
        {
            // The unit setting is compared only with LogLinList.Log. Any other value takes the
            // linear branch.
            long l_quadPart = paramLib.GetParamValue(ParamDef.IDP_LIST_SCALE_LEVEL_UNIT);

            // The unit comes from the reference level parameter. The cast throws
            // InvalidCastException if that parameter is not a ViewParamNum.
            double dRefLinLevel = paramLib.GetRefLinLevelDouble();
            baseUnit = ((ViewParamNum)paramLib.GetRefLinLevelParam()).Unit;

            if (l_quadPart == (long)LogLinList.Log)
            {
                // The scale kind of the active trace only, so the labels always describe the
                // active trace.
                LevelScaleKind eLevScaleType = paramLib.GetLevelScaleKind(TraceIndex.Active);
                switch (eLevScaleType)
                {
                    case LevelScaleKind.Absolute:
                        {
                            div = paramLib.GetParamDouble(ParamDef.IDP_NUM_LEVEL_LOG_DIV_ABS);
                            // Log scale, 10 divisions below the reference. With reference -10 and
                            // 5 per division, the range is -10 to -60 with -35 in the middle.
                            min = dRefLinLevel - div * 10;
                            max = dRefLinLevel;
                            middle = dRefLinLevel - div * 5;
                            break;
                        }
                    case LevelScaleKind.Relative:
                        {
                            div = paramLib.GetParamDouble(ParamDef.IDP_NUM_LEVEL_LOG_DIV_REL);
                            // 12 divisions centred on the reference. With reference 0 and 2 per
                            // division, the range is -12 to 12.
                            min = dRefLinLevel - div * 6;
                            max = dRefLinLevel + div * 6;
                            middle = dRefLinLevel;
                            break;
                        }
                    // Same 10-division layout as Absolute but with the normalise division
                    // parameter. With reference 0 and 3 per division, the range is 0 to -30 with
                    // -15 in the middle.
                    case LevelScaleKind.Normalize:
                        {
                            div = paramLib.GetParamDouble(ParamDef.IDP_NUM_LEVEL_LOG_DIV_NORM);
                            min = dRefLinLevel - div * 10;
                            max = dRefLinLevel;
                            middle = dRefLinLevel - div * 5;
                            break;
                        }
                    
                    // Leaves max, middle, min and div as passed in. baseUnit has already been set
                    // above.
                    default:
                        break;
                }
            }
            else
            {
                // Linear scale runs from 0 to the reference in 10 divisions. With reference 1.0,
                // div is 0.1 and middle 0.5.
                div = dRefLinLevel / 10;
                min = 0;
                max = dRefLinLevel;
                middle = dRefLinLevel / 2;
            }
        }

        /// <summary>
        /// The graph height is split into 12 steps of yPand. With Height 424, graphHeight is 389
        /// and yPand about 32.4, so labels sit at 12 plus a whole number of steps and the bottom
        /// label at 401.
        /// </summary>
        private void SetLabelPosition(Int64 id, Object newvalue)
        {
            if (IsNullParamLib())
            {
                return;
            }

            // Used twice: as the 12-pixel offset added to every Top, and as the 12 steps the graph
            // height is split into.
            int margin = 12;
            int graphHeight = this.Height - TOP_OFFSET - BOTTOM_OFFSET;
            // Multiplying by 1.0 forces floating-point division. Integer division would truncate
            // 389 / 12 to 32 and push the lower labels up.
            double yPand = graphHeight / (margin * 1.0);

            if(paramLib.GetParamValue(ParamDef.IDP_LIST_SCALE_LEVEL_UNIT) == (long)LogLinList.Log)
            {
                // Trace type of the active trace. Together with IsNormalize it chooses between the
                // two log layouts.
                long tempTraceType = paramLib.GetValueTraceType(TraceIndex.Active);
                // A non-normalised trace type 2 has its top at the first grid line, so the top and
                // middle labels move up to steps 0 and 6.
                if (!paramLib.IsNormalize() && tempTraceType == 2)
                {
                    // With Height 424 this layout gives Tops 12, 206, 303, 319 and 401. yPand * 6
                    // = 194.5 truncates to 194, and yPand * 9 = 291.75 truncates to 291.
                    scaleLabel[0].Top = margin;
                    scaleLabel[1].Top = margin + (int)(yPand * 6);
                    scaleLabel[2].Top = margin + (int)(yPand * 9);
                    // The "/ div" caption always sits one label height below the division value.
                    scaleLabel[3].Top = scaleLabel[2].Top + LABLE_HEIGHT;
                    // The bottom label sits at the end of the graph height. With Height 424 it
                    // starts at 401, and its 16-pixel height ends at 417, inside the control.
                    scaleLabel[4].Top = margin + graphHeight;
                }
                else
                {
                    // With Height 424 this layout gives Tops 76, 238, 303, 319 and 401. yPand * 2
                    // = 64.83 truncates to 64, and yPand * 7 = 226.9 truncates to 226.
                    scaleLabel[0].Top = margin + (int)(yPand * 2);
                    scaleLabel[1].Top = margin + (int)(yPand * 7);
                    scaleLabel[2].Top = margin + (int)(yPand * 9);
                    scaleLabel[3].Top = scaleLabel[2].Top + LABLE_HEIGHT;
                    scaleLabel[4].Top = margin + graphHeight;
                }
            }
            else
            {
                // The linear scale uses the same positions as the default log layout, so the two
                // branches must be edited together to stay aligned.
                scaleLabel[0].Top = margin + (int)(yPand * 2);
                scaleLabel[1].Top = margin + (int)(yPand * 7);
                scaleLabel[2].Top = margin + (int)(yPand * 9);
                scaleLabel[3].Top = scaleLabel[2].Top + LABLE_HEIGHT;
                scaleLabel[4].Top = margin + graphHeight;
            }

        }
        #endregion
    }
}
