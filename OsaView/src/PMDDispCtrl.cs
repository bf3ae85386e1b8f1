/*
 * Shows PMD measurement results (differential group delay, first and last peak wavelength, peak
 * count) and two parameter-bound fields, auto/normal and mode coupling factor. The constructor
 * builds the child controls. When a ViewParamLib instance exists, it binds the two ValueDispCtrl
 * fields and shows an empty ResultPMD. Callers pass results to Setdatas, which stores them in
 * m_Result and reformats the four value labels through SetResult. ClearDatas clears the stored
 * result and redraws, so it needs m_Result to be set first by SetParameter or an earlier Setdatas
 * call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using OsaClassLibrary;
using AppMainPlatform;
using DCntlLibraryCs;

namespace OsaView
{
    /// <summary>
    /// PMD Display Control
    /// </summary>
    public class PMDDispCtrl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Value label for the peak count, written by SetResult; the designer text "999" is only
        /// visible until the first SetResult call.
        /// </summary>
        private System.Windows.Forms.Label m_PeakCount;
        private System.Windows.Forms.Label m_LastPeakWavelength;
        private System.Windows.Forms.Label m_1stPeakWavelength;
        private System.Windows.Forms.Label m_DifferentiateGroupDelay;
        /// <summary>
        /// Bound in SetParameter to the PMD auto/normal list parameter and never written by
        /// SetResult.
        /// </summary>
        private ValueDispCtrl m_AutoNormal;
        /// <summary>
        /// Bound in SetParameter to the PMD mode coupling factor numeric parameter; SetResult does
        /// not update it.
        /// </summary>
        private ValueDispCtrl m_ModeCouplingFactor;
        private System.Windows.Forms.Label lblTest;
        /// <summary>
        /// A white label 680 pixels wide and 1 pixel high at y = 8, drawn as a horizontal rule
        /// behind the title.
        /// </summary>
        private System.Windows.Forms.Label Line;

        //#### Result data ####
        private ResultPMD m_Result;

        //#### Workspace ####
        private ViewParamLib m_ParamLib;

        private Label lblDiff;
        private Label lbl1stPeak;
        private Label lblLastPeak;
        private Label lblPeakCount;
        private Label lblfs;
        private Label lblnm1;
        private Label lblnm2;
        private Label lblMode;
        /// <summary>
        /// Dispose disposes this container only when it is non-null.
        /// </summary>
        private System.ComponentModel.Container components;

        /// <summary>
        /// Constructor
        /// </summary>
        public PMDDispCtrl()
        {
            // This must run first, because SetParameter uses the controls it creates.
            InitializeComponent();

            // SetParameter is skipped when no parameter library instance is available.
            m_ParamLib = ViewParamLib.GetInstance();
            if (m_ParamLib != null)
            {
                SetParameter();
            }

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed child resources are released only on an explicit dispose; base.Dispose still
            // runs in both cases and disposes the child controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// 
        /// </summary>
        private void InitializeComponent()
        {
            this.m_PeakCount = new System.Windows.Forms.Label();
            this.m_LastPeakWavelength = new System.Windows.Forms.Label();
            this.m_1stPeakWavelength = new System.Windows.Forms.Label();
            this.m_DifferentiateGroupDelay = new System.Windows.Forms.Label();
            this.lblTest = new System.Windows.Forms.Label();
            this.Line = new System.Windows.Forms.Label();
            this.m_AutoNormal = new OsaView.ValueDispCtrl();
            this.m_ModeCouplingFactor = new OsaView.ValueDispCtrl();
            this.lblDiff = new System.Windows.Forms.Label();
            this.lbl1stPeak = new System.Windows.Forms.Label();
            this.lblLastPeak = new System.Windows.Forms.Label();
            this.lblPeakCount = new System.Windows.Forms.Label();
            this.lblfs = new System.Windows.Forms.Label();
            this.lblnm1 = new System.Windows.Forms.Label();
            this.lblnm2 = new System.Windows.Forms.Label();
            this.lblMode = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_PeakCount
            // 
            this.m_PeakCount.BackColor = System.Drawing.SystemColors.InfoText;
            this.m_PeakCount.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_PeakCount.ForeColor = System.Drawing.Color.White;
            this.m_PeakCount.Location = new System.Drawing.Point(192, 84);
            this.m_PeakCount.Name = "m_PeakCount";
            this.m_PeakCount.Size = new System.Drawing.Size(80, 20);
            this.m_PeakCount.TabIndex = 26;
            this.m_PeakCount.Text = "999";
            this.m_PeakCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_LastPeakWavelength
            // 
            this.m_LastPeakWavelength.BackColor = System.Drawing.SystemColors.InfoText;
            this.m_LastPeakWavelength.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LastPeakWavelength.ForeColor = System.Drawing.Color.White;
            this.m_LastPeakWavelength.Location = new System.Drawing.Point(192, 64);
            this.m_LastPeakWavelength.Name = "m_LastPeakWavelength";
            this.m_LastPeakWavelength.Size = new System.Drawing.Size(80, 20);
            this.m_LastPeakWavelength.TabIndex = 25;
            this.m_LastPeakWavelength.Text = "9 999.999";
            this.m_LastPeakWavelength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_1stPeakWavelength
            // 
            this.m_1stPeakWavelength.BackColor = System.Drawing.SystemColors.InfoText;
            this.m_1stPeakWavelength.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_1stPeakWavelength.ForeColor = System.Drawing.Color.White;
            this.m_1stPeakWavelength.Location = new System.Drawing.Point(192, 44);
            this.m_1stPeakWavelength.Name = "m_1stPeakWavelength";
            this.m_1stPeakWavelength.Size = new System.Drawing.Size(80, 20);
            this.m_1stPeakWavelength.TabIndex = 24;
            this.m_1stPeakWavelength.Text = "9 999.999";
            this.m_1stPeakWavelength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_DifferentiateGroupDelay
            // 
            this.m_DifferentiateGroupDelay.BackColor = System.Drawing.SystemColors.InfoText;
            this.m_DifferentiateGroupDelay.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_DifferentiateGroupDelay.ForeColor = System.Drawing.Color.White;
            this.m_DifferentiateGroupDelay.Location = new System.Drawing.Point(192, 24);
            this.m_DifferentiateGroupDelay.Name = "m_DifferentiateGroupDelay";
            this.m_DifferentiateGroupDelay.Size = new System.Drawing.Size(80, 20);
            this.m_DifferentiateGroupDelay.TabIndex = 23;
            this.m_DifferentiateGroupDelay.Text = "9 999.999 9";
            this.m_DifferentiateGroupDelay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTest
            // 
            this.lblTest.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTest.ForeColor = System.Drawing.Color.White;
            this.lblTest.Location = new System.Drawing.Point(16, 0);
            this.lblTest.Name = "lblTest";
            this.lblTest.Size = new System.Drawing.Size(88, 24);
            this.lblTest.TabIndex = 81;
            this.lblTest.Text = "PMD Test";
            // 
            // Line
            // 
            this.Line.BackColor = System.Drawing.Color.White;
            this.Line.ForeColor = System.Drawing.Color.White;
            this.Line.Location = new System.Drawing.Point(0, 8);
            this.Line.Name = "Line";
            this.Line.Size = new System.Drawing.Size(680, 1);
            this.Line.TabIndex = 80;
            this.Line.Text = "label1";
            // 
            // m_AutoNormal
            // 
            this.m_AutoNormal.BackColor = System.Drawing.Color.Black;
            this.m_AutoNormal.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_AutoNormal.ForeColor = System.Drawing.Color.White;
            this.m_AutoNormal.Location = new System.Drawing.Point(104, 0);
            this.m_AutoNormal.Name = "m_AutoNormal";
            this.m_AutoNormal.Size = new System.Drawing.Size(72, 16);
            this.m_AutoNormal.TabIndex = 82;
            // 
            // m_ModeCouplingFactor
            // 
            this.m_ModeCouplingFactor.BackColor = System.Drawing.Color.Black;
            this.m_ModeCouplingFactor.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ModeCouplingFactor.ForeColor = System.Drawing.Color.White;
            this.m_ModeCouplingFactor.Location = new System.Drawing.Point(512, 24);
            this.m_ModeCouplingFactor.Name = "m_ModeCouplingFactor";
            this.m_ModeCouplingFactor.Size = new System.Drawing.Size(48, 16);
            this.m_ModeCouplingFactor.TabIndex = 83;
            // 
            // lblDiff
            // 
            this.lblDiff.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDiff.ForeColor = System.Drawing.Color.White;
            this.lblDiff.Location = new System.Drawing.Point(80, 24);
            this.lblDiff.Name = "lblDiff";
            this.lblDiff.Size = new System.Drawing.Size(112, 16);
            this.lblDiff.TabIndex = 84;
            this.lblDiff.Text = "Diff Group Delay";
            // 
            // lbl1stPeak
            // 
            this.lbl1stPeak.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl1stPeak.ForeColor = System.Drawing.Color.White;
            this.lbl1stPeak.Location = new System.Drawing.Point(80, 44);
            this.lbl1stPeak.Name = "lbl1stPeak";
            this.lbl1stPeak.Size = new System.Drawing.Size(86, 16);
            this.lbl1stPeak.TabIndex = 85;
            this.lbl1stPeak.Text = "1st Peak Wl";
            // 
            // lblLastPeak
            // 
            this.lblLastPeak.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLastPeak.ForeColor = System.Drawing.Color.White;
            this.lblLastPeak.Location = new System.Drawing.Point(80, 64);
            this.lblLastPeak.Name = "lblLastPeak";
            this.lblLastPeak.Size = new System.Drawing.Size(88, 16);
            this.lblLastPeak.TabIndex = 86;
            this.lblLastPeak.Text = "Last Peak Wl";
            // 
            // lblPeakCount
            // 
            this.lblPeakCount.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPeakCount.ForeColor = System.Drawing.Color.White;
            this.lblPeakCount.Location = new System.Drawing.Point(80, 84);
            this.lblPeakCount.Name = "lblPeakCount";
            this.lblPeakCount.Size = new System.Drawing.Size(88, 16);
            this.lblPeakCount.TabIndex = 87;
            this.lblPeakCount.Text = "Peak Count";
            // 
            // lblfs
            // 
            this.lblfs.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblfs.ForeColor = System.Drawing.Color.White;
            this.lblfs.Location = new System.Drawing.Point(272, 24);
            this.lblfs.Name = "lblfs";
            this.lblfs.Size = new System.Drawing.Size(24, 16);
            this.lblfs.TabIndex = 88;
            this.lblfs.Text = "fs";
            // 
            // lblnm1
            // 
            this.lblnm1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblnm1.ForeColor = System.Drawing.Color.White;
            this.lblnm1.Location = new System.Drawing.Point(272, 44);
            this.lblnm1.Name = "lblnm1";
            this.lblnm1.Size = new System.Drawing.Size(34, 16);
            this.lblnm1.TabIndex = 89;
            this.lblnm1.Text = "nm";
            // 
            // lblnm2
            // 
            this.lblnm2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblnm2.ForeColor = System.Drawing.Color.White;
            this.lblnm2.Location = new System.Drawing.Point(272, 64);
            this.lblnm2.Name = "lblnm2";
            this.lblnm2.Size = new System.Drawing.Size(34, 16);
            this.lblnm2.TabIndex = 90;
            this.lblnm2.Text = "nm";
            // 
            // lblMode
            // 
            this.lblMode.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMode.ForeColor = System.Drawing.Color.White;
            this.lblMode.Location = new System.Drawing.Point(360, 24);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new System.Drawing.Size(152, 16);
            this.lblMode.TabIndex = 91;
            this.lblMode.Text = "Mode Coupling Factor";
            // 
            // PMDDispCtrl
            // 
            this.BackColor = System.Drawing.SystemColors.InfoText;
            this.Controls.Add(this.lblMode);
            this.Controls.Add(this.lblnm2);
            this.Controls.Add(this.lblnm1);
            this.Controls.Add(this.lblfs);
            this.Controls.Add(this.lblPeakCount);
            this.Controls.Add(this.lblLastPeak);
            this.Controls.Add(this.lbl1stPeak);
            this.Controls.Add(this.lblDiff);
            this.Controls.Add(this.m_ModeCouplingFactor);
            this.Controls.Add(this.m_AutoNormal);
            this.Controls.Add(this.lblTest);
            this.Controls.Add(this.Line);
            this.Controls.Add(this.m_PeakCount);
            this.Controls.Add(this.m_LastPeakWavelength);
            this.Controls.Add(this.m_1stPeakWavelength);
            this.Controls.Add(this.m_DifferentiateGroupDelay);
            this.Name = "PMDDispCtrl";
            this.Size = new System.Drawing.Size(693, 112);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Set parameter
        /// </summary>
        private void SetParameter()
        {
            //### Auto/Normalize
            m_AutoNormal.ParameterSet(m_ParamLib.GetParameter(ParamDef.IDP_LIST_PMD_AUTO_NORMAL), false);
            // The auto/normal value is centred in its box, unlike the right-aligned numeric
            // fields.
            m_AutoNormal.SetValueTextAlign(ContentAlignment.MiddleCenter);

            //### Mode Coupling Factor
            m_ModeCouplingFactor.ParameterSet(m_ParamLib.GetParameter(ParamDef.IDP_NUM_PMD_MODE_COUPLING_FACTOR), false);
            m_ModeCouplingFactor.SetValueTextAlign(ContentAlignment.MiddleRight);
            // The value area is given the whole width of the control, so the right alignment is
            // measured across all of it.
            m_ModeCouplingFactor.SetValueWidth(m_ModeCouplingFactor.Width);

            // An empty result is shown at start-up so the designer placeholder texts are replaced.
            // This only happens when the parameter library exists; otherwise the placeholders stay
            // and m_Result stays null.
            m_Result = new ResultPMD();
            Setdatas(m_Result);
        }

        /// <summary>
        /// Setdatas.
        /// </summary>
        public void
        Setdatas(ResultPMD result)
        {
            // From here on, m_Result is the object that SetResult reads and that ClearDatas
            // clears.
            m_Result = result;
            // An invalid result is swapped for a fresh ResultPMD, so the labels show the no-data
            // text and the caller's invalid object is not kept. A null result throws here.
            if (!m_Result.bValid)
            {
                m_Result = new ResultPMD();  	// Nodata Result
            }

            // The labels are refreshed on every call, whether the result was valid or replaced.
            SetResult();
        }


        /// <summary>
        /// Set result (DGD)
        /// </summary>
        private
        void SetResult()
        {
            // Each label is formatted with its own integer and decimal digit counts; the peak
            // count uses 2 and 0, so it has no fraction.
            m_PeakCount.Text = MeasureResultBase.GetStringValue(
               m_Result.PeakCount,  // Long data
               2,           // Integer digit
               0);          // Decimal digit


            // The last peak wavelength uses 4 integer and 3 decimal digits, the same as the first
            // peak, and sits beside the lblnm2 "nm" unit label.
            m_LastPeakWavelength.Text = MeasureResultBase.GetStringValue(
               m_Result.DoubleLastPeakWave, // Double data
               4,           // Integer digit
               3);           // Decimal digit

            m_1stPeakWavelength.Text = MeasureResultBase.GetStringValue(
               m_Result.Double1stPeakWave, // Double data
               4,           // Integer digit
               3);           // Decimal digit

            // The differential group delay uses 6 integer and 2 decimal digits and is shown beside
            // the "fs" unit label.
            m_DifferentiateGroupDelay.Text = MeasureResultBase.GetStringValue(
               m_Result.DoubleDiffGroupDelay, // Double data
               6,           // Integer digit
               2);           // Decimal digit
        }

        /// <summary>
        /// Function that erases Measurement result data.
        /// </summary>
        public void
        ClearDatas()
        {
            // When the last Setdatas call got a valid result, m_Result is that same caller's
            // object, so this clears the caller's data as well.
            m_Result.ClearDatas();
            // The labels are redrawn from the cleared data right away.
            SetResult();
        }

    }
}
