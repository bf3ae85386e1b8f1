/*
 * Fills one row of a WDM filter result table with a row number and five value cells. SetResult
 * reads the horizontal-unit parameter from the shared ViewParamLib. For nm it prints wavelengths
 * as stored; for any other unit it converts them to frequency. The channel argument then decides
 * which result fields fill the last four cells: the peak set (peak wavelength, channel level, XdB
 * and YdB bandwidths) or the other set (peak level, ripple, MdB and NdB wavelengths).
 */
using OsaClassLibrary;

namespace OsaView.Application
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing;

    /// <summary>
    /// Summary description for WDMFltTableData.
    /// </summary>
    public class WDMFltTableData : System.Windows.Forms.UserControl
    {
        public WDMFltTableData()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Fetched after InitializeComponent, which does not use it; SetResult depends on it
            // being set.
            m_ParamLib = ViewParamLib.GetInstance();
        }

        /// <summary>
        /// 사용중인 모든 리소스를 정리합니다.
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

        #region Windows Form 디자이너 생성 코드
        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            m_lblNo = new Label();
            m_lblChWl = new Label();
            m_lblChLvlRipple = new Label();
            m_lbl3dBBwWl = new Label();
            m_lbl20dBBwWl = new Label();
            m_lblPkWlPkLvl = new Label();
            SuspendLayout();
            // 
            // m_lblNo
            // 
            m_lblNo.BackColor = SystemColors.ControlText;
            m_lblNo.ForeColor = Color.White;
            m_lblNo.Location = new Point(0, 4);
            m_lblNo.Name = "m_lblNo";
            m_lblNo.Size = new Size(40, 16);
            m_lblNo.TabIndex = 0;
            m_lblNo.Text = "999";
            m_lblNo.TextAlign = ContentAlignment.MiddleRight;
            // 
            // m_lblChWl
            // 
            m_lblChWl.BackColor = SystemColors.ControlText;
            m_lblChWl.ForeColor = Color.White;
            m_lblChWl.Location = new Point(44, 4);
            m_lblChWl.Name = "m_lblChWl";
            m_lblChWl.Size = new Size(80, 16);
            m_lblChWl.TabIndex = 1;
            m_lblChWl.Text = "9 999.999";
            m_lblChWl.TextAlign = ContentAlignment.MiddleRight;
            // 
            // m_lblChLvlRipple
            // 
            m_lblChLvlRipple.BackColor = SystemColors.ControlText;
            m_lblChLvlRipple.ForeColor = Color.White;
            m_lblChLvlRipple.Location = new Point(352, 4);
            m_lblChLvlRipple.Name = "m_lblChLvlRipple";
            m_lblChLvlRipple.Size = new Size(80, 16);
            m_lblChLvlRipple.TabIndex = 4;
            m_lblChLvlRipple.Text = "9 999.999";
            m_lblChLvlRipple.TextAlign = ContentAlignment.MiddleRight;
            // 
            // m_lbl3dBBwWl
            // 
            m_lbl3dBBwWl.BackColor = SystemColors.ControlText;
            m_lbl3dBBwWl.ForeColor = Color.White;
            m_lbl3dBBwWl.Location = new Point(456, 4);
            m_lbl3dBBwWl.Name = "m_lbl3dBBwWl";
            m_lbl3dBBwWl.Size = new Size(80, 16);
            m_lbl3dBBwWl.TabIndex = 5;
            m_lbl3dBBwWl.Text = "9 999.999";
            m_lbl3dBBwWl.TextAlign = ContentAlignment.MiddleRight;
            // 
            // m_lbl20dBBwWl
            // 
            m_lbl20dBBwWl.BackColor = SystemColors.ControlText;
            m_lbl20dBBwWl.ForeColor = Color.White;
            m_lbl20dBBwWl.Location = new Point(568, 4);
            m_lbl20dBBwWl.Name = "m_lbl20dBBwWl";
            m_lbl20dBBwWl.Size = new Size(80, 16);
            m_lbl20dBBwWl.TabIndex = 6;
            m_lbl20dBBwWl.Text = "9 999.999";
            m_lbl20dBBwWl.TextAlign = ContentAlignment.MiddleRight;
            // 
            // m_lblPkWlPkLvl
            // 
            m_lblPkWlPkLvl.BackColor = SystemColors.ControlText;
            m_lblPkWlPkLvl.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            m_lblPkWlPkLvl.ForeColor = Color.White;
            m_lblPkWlPkLvl.Location = new Point(240, 4);
            m_lblPkWlPkLvl.Name = "m_lblPkWlPkLvl";
            m_lblPkWlPkLvl.Size = new Size(80, 16);
            m_lblPkWlPkLvl.TabIndex = 3;
            m_lblPkWlPkLvl.Text = "9 999.999";
            m_lblPkWlPkLvl.TextAlign = ContentAlignment.MiddleRight;
            // 
            // WDMFltTableData
            // 
            BackColor = Color.Black;
            Controls.Add(m_lbl20dBBwWl);
            Controls.Add(m_lbl3dBBwWl);
            Controls.Add(m_lblChLvlRipple);
            Controls.Add(m_lblPkWlPkLvl);
            Controls.Add(m_lblChWl);
            Controls.Add(m_lblNo);
            Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            Name = "WDMFltTableData";
            Size = new Size(664, 24);
            ResumeLayout(false);
        }
        private Label m_lblNo;
        private Label m_lblChWl;
        private Label m_lblPkWlPkLvl;
        private Label m_lblChLvlRipple;
        private Label m_lbl3dBBwWl;
        private Label m_lbl20dBBwWl;

        #endregion
        /// <summary> 
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.Container components;

        /// <summary>
        /// Supplies the unit setting and both wavelength-to-frequency conversions used by
        /// SetResult.
        /// </summary>
        protected ViewParamLib m_ParamLib = null;

        #region Public Methods
        /// <summary>
        /// index goes only to the number cell; the "##0" format prints 0 as "0" and 1234 as "1234",
        /// with no padding and no truncation.
        /// </summary>
        public void SetResult(long index, long channel, ResultWDMFLTDetail result)
        {
            m_lblNo.Text = index.ToString("##0");

            int nType;
            // The parameter value is cast to int and compared with WDMFltUnitHMeasVal.nm; every
            // other value takes the frequency branch.
            nType = (int)m_ParamLib.GetParamValue(ParamDef.IDP_LIST_WDM_FLT_UNIT_HORIZONTAL);

            m_ParamLib.GetValueTraceType(TraceIndex.Active);

            if (nType == (int)WDMFltUnitHMeasVal.nm)
            {
                m_lblChWl.Text = MeasureResultBase.GetStringValue(result.DblCHWl, 4, 3);

                // Any channel value other than WDMFltChDetectionType.Peak selects the level and
                // ripple layout, in both unit branches.
                if (channel == (int)WDMFltChDetectionType.Peak)
                {
                    m_lblPkWlPkLvl.Text = MeasureResultBase.GetStringValue(result.DblPKWl, 4, 3);
                    m_lblChLvlRipple.Text = MeasureResultBase.GetStringValue(result.DblCHLvl, 3, 2);
                    m_lbl3dBBwWl.Text = MeasureResultBase.GetStringValue(result.DblXdBBW, 1, 3);
                    m_lbl20dBBwWl.Text = MeasureResultBase.GetStringValue(result.DblYdBBW, 1, 3);
                }
                else
                {
                    // Peak level and ripple are levels, so they are printed the same way in both
                    // unit branches; only the wavelength columns change.
                    m_lblPkWlPkLvl.Text = MeasureResultBase.GetStringValue(result.DblPKLvl, 3, 2);
                    m_lblChLvlRipple.Text = MeasureResultBase.GetStringValue(result.DblRipple, 1, 2);
                    m_lbl3dBBwWl.Text = MeasureResultBase.GetStringValue(result.DblMdBWl, 4, 3);
                    m_lbl20dBBwWl.Text = MeasureResultBase.GetStringValue(result.DblNdBWl, 4, 3);
                }
            }
            else
            {
                // Centre and peak wavelengths use ConvertWlToFreqT with format (3, 4), while the
                // bandwidth columns use ConvertWlToFreqG with format (2, 4).
                double dblFrequency = m_ParamLib.ConvertWlToFreqT(result.DblCHWl);
                m_lblChWl.Text = MeasureResultBase.GetStringValue(dblFrequency, 3, 4);

                if (channel == (int)WDMFltChDetectionType.Peak)
                {
                    dblFrequency = m_ParamLib.ConvertWlToFreqT(result.DblPKWl);
                    m_lblPkWlPkLvl.Text = MeasureResultBase.GetStringValue(dblFrequency, 3, 4);
                    m_lblChLvlRipple.Text = MeasureResultBase.GetStringValue(result.DblCHLvl, 3, 2);

                    double dblFrequency1;

                    dblFrequency1 = m_ParamLib.ConvertWlToFreqG(result.DblXdBBWLambda1);
                    double dblFrequency2 = m_ParamLib.ConvertWlToFreqG(result.DblXdBBWLambda2);

                    // The bandwidth in frequency is the frequency at Lambda1 minus the frequency
                    // at Lambda2, computed from the converted edge wavelengths. Because frequency
                    // falls as wavelength rises, the result is positive only when Lambda1 is the
                    // shorter edge.
                    dblFrequency = dblFrequency1 - dblFrequency2;

                    m_lbl3dBBwWl.Text = MeasureResultBase.GetStringValue(dblFrequency, 2, 4);

                    // The YdB bandwidth uses the same edge subtraction, reusing both temporaries.
                    dblFrequency1 = m_ParamLib.ConvertWlToFreqG(result.DblYdBBWLambda1);
                    dblFrequency2 = m_ParamLib.ConvertWlToFreqG(result.DblYdBBWLambda2);

                    dblFrequency = dblFrequency1 - dblFrequency2;
                    m_lbl20dBBwWl.Text = MeasureResultBase.GetStringValue(dblFrequency, 2, 4);
                }
                else
                {
                    m_lblPkWlPkLvl.Text = MeasureResultBase.GetStringValue(result.DblPKLvl, 3, 2);
                    m_lblChLvlRipple.Text = MeasureResultBase.GetStringValue(result.DblRipple, 1, 2);
                    // Only the MdB and NdB wavelengths are converted here; level and ripple were
                    // written above without conversion.
                    dblFrequency = m_ParamLib.ConvertWlToFreqT(result.DblMdBWl);
                    m_lbl3dBBwWl.Text = MeasureResultBase.GetStringValue(dblFrequency, 3, 4);
                    dblFrequency = m_ParamLib.ConvertWlToFreqT(result.DblNdBWl);
                    m_lbl20dBBwWl.Text = MeasureResultBase.GetStringValue(dblFrequency, 3, 4);
                }
            }
        }


        #endregion
    }
}
