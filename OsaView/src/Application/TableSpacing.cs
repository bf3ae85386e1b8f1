/*
 * Shows one cell pair of a table: a wavelength label and a frequency label inside a 144 by 24
 * black box. White one-pixel Label strips draw the top and bottom edges, the side edges and the
 * divider at x=72. Callers fill the pair with either a single wavelength and its frequency, or the
 * gap between two wavelengths, and DataClear blanks it. Frequencies come from the ViewParamLib
 * instance fetched in the constructor.
 */
using OsaClassLibrary;

namespace OsaView.Application
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing;

    /// <summary>
    /// Summary description for TableSpacing.
    /// </summary>
    public class TableSpacing : UserControl
    {
        public TableSpacing()
        {
            // Held for the control's lifetime; both SetResult overloads convert through it, so it
            // must be set before either is called.
            m_ParamLib = ViewParamLib.GetInstance();		
            // This call is required by the Windows.Forms Designer.			
            InitializeComponent();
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
            m_lblWl = new Label();
            m_lblFrq = new Label();
            Line1 = new Label();
            Line2 = new Label();
            label1 = new Label();
            Line4 = new Label();
            Line5 = new Label();
            SuspendLayout();
            // 
            // m_lblWl
            // 
            m_lblWl.BackColor = Color.Black;
            m_lblWl.ForeColor = Color.White;
            m_lblWl.Location = new Point(8, 4);
            m_lblWl.Name = "m_lblWl";
            m_lblWl.Size = new Size(64, 16);
            m_lblWl.TabIndex = 0;
            m_lblWl.Text = "99.999";
            m_lblWl.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_lblFrq
            // 
            m_lblFrq.BackColor = Color.Black;
            m_lblFrq.ForeColor = Color.White;
            m_lblFrq.Location = new Point(73, 4);
            m_lblFrq.Name = "m_lblFrq";
            m_lblFrq.Size = new Size(70, 16);
            m_lblFrq.TabIndex = 1;
            m_lblFrq.Text = "999 999.9";
            m_lblFrq.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // Line1
            // 
            Line1.BackColor = Color.White;
            Line1.Location = new Point(0, 0);
            Line1.Name = "Line1";
            Line1.Size = new Size(144, 1);
            Line1.TabIndex = 2;
            Line1.Text = "label1";
            // 
            // Line2
            // 
            Line2.BackColor = Color.White;
            Line2.Location = new Point(0, 24);
            Line2.Name = "Line2";
            Line2.Size = new Size(144, 1);
            Line2.TabIndex = 3;
            Line2.Text = "label1";
            // 
            // label1
            // 
            label1.BackColor = Color.White;
            label1.Location = new Point(0, 0);
            label1.Name = "label1";
            label1.Size = new Size(1, 24);
            label1.TabIndex = 4;
            label1.Text = "label1";
            // 
            // Line4
            // 
            Line4.BackColor = Color.White;
            Line4.Location = new Point(72, 0);
            Line4.Name = "Line4";
            Line4.Size = new Size(1, 24);
            Line4.TabIndex = 5;
            Line4.Text = "label2";
            // 
            // Line5
            // 
            Line5.BackColor = Color.White;
            Line5.Location = new Point(143, 0);
            Line5.Name = "Line5";
            Line5.Size = new Size(1, 24);
            Line5.TabIndex = 6;
            Line5.Text = "label2";
            // 
            // TableSpacing
            // 
            BackColor = Color.Black;
            Controls.Add(Line5);
            Controls.Add(Line4);
            Controls.Add(label1);
            Controls.Add(Line2);
            Controls.Add(Line1);
            Controls.Add(m_lblFrq);
            Controls.Add(m_lblWl);
            Name = "TableSpacing";
            Size = new Size(144, 24);
            ResumeLayout(false);
        }
        private Label m_lblWl;
        private Label m_lblFrq;
        private Label Line1;
        private Label Line2;

        #endregion

        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private Label label1;
        private Label Line4;
        private Label Line5;


        #region Member Variables
        private ViewParamLib m_ParamLib;

        #endregion		

        #region Public Mehtods

        /// <summary>
        /// Puts waveLength unchanged in the left cell and its frequency from ConvertWlToFreqG in
        /// the right cell.
        /// </summary>
        public void SetResult(ResultWDMDetail result, double waveLength)
        {
            m_lblWl.Text = MeasureResultBase.GetStringValue(waveLength, 2, 3);
            double dblFrequency =  m_ParamLib.ConvertWlToFreqG(waveLength);
            
            m_lblFrq.Text = MeasureResultBase.GetStringValue(dblFrequency, 4, 1);
        }

        public void SetResult(double previousWaveLength, double followingWaveLength)
        {
            double dblPreFrequency = m_ParamLib.ConvertWlToFreqG(previousWaveLength);
            double dblFolFrequency = m_ParamLib.ConvertWlToFreqG(followingWaveLength);

            // The frequency spacing is taken from the two converted frequencies, not by converting
            // the wavelength difference, because frequency is inversely, not linearly, related to
            // wavelength.
            double dblSpacing = m_ParamLib.GetFreqDiff(dblPreFrequency, dblFolFrequency, 1);

            // Following minus previous, so the value is negative when the following wavelength is
            // shorter; for example 1550.12 and 1550.92 give 0.80.
            m_lblWl.Text = MeasureResultBase.GetStringValue(followingWaveLength - previousWaveLength, 2, 3);
            m_lblFrq.Text = MeasureResultBase.GetStringValue(dblSpacing, 4, 1);
        }

        
        /// <summary>
        /// Empty strings rather than zero, so a cleared cell shows nothing until SetResult runs
        /// again.
        /// </summary>
        public void DataClear()
        {
            m_lblWl.Text = "";
            m_lblFrq.Text = "";
        }
        #endregion

        
    }
}
