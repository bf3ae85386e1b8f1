using System.Drawing;
using System.Windows.Forms;
using OsaClassLibrary;

namespace OsaView.Application
{
    /// <summary>
    /// LD module test result panel (sibling of DFBLDDispCtrl): signal peak, SMSR (side mode, delta
    /// lambda and level), OSNR, ndB width, RMS (sigma, k sigma), mode offset, stop band and centre
    /// offset of a ResultLD, each as a title, a value and a unit.
    /// </summary>
    public class LDDispCtrl : UserControl
    {
        private static readonly string[] TITLES = {
            "Peak Wl", "Peak Level", "SMSR", "Side Mode Wl", "Side Mode Level", "OSNR",
            "OSNR(Res)", "ndB Width", "Sigma", "k Sigma", "Mode Offset", "Stop Band", "Center Offset" };
        private static readonly string[] UNITS = {
            "nm", "dBm", "dB", "nm", "dBm", "dB", "dB", "nm", "nm", "nm", "nm", "nm", "nm" };
        private const int COLUMNS = 3;
        private Label[] m_Values = new Label[TITLES.Length];
        private ResultLD m_Result = new ResultLD();

        public LDDispCtrl()
        {
            Font font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            for (int i = 0; i < TITLES.Length; i++)
            {
                int x = 8 + (i % COLUMNS) * 224;
                int y = 4 + (i / COLUMNS) * 21;
                AddLabel(TITLES[i], font, new Rectangle(x, y, 100, 18), ContentAlignment.MiddleLeft);
                m_Values[i] = AddLabel("", font, new Rectangle(x + 100, y, 80, 18), ContentAlignment.MiddleRight);
                AddLabel(UNITS[i], font, new Rectangle(x + 182, y, 36, 18), ContentAlignment.MiddleLeft);
            }
            this.Size = new Size(680, 112);
            SetResult();
        }

        private Label AddLabel(string text, Font font, Rectangle bounds, ContentAlignment align)
        {
            Label label = new Label();
            label.Text = text;
            label.Font = font;
            label.ForeColor = Color.White;
            label.Bounds = bounds;
            label.TextAlign = align;
            Controls.Add(label);
            return label;
        }

        /// <summary>Shows a result; an invalid one is shown as cleared values.</summary>
        public void Setdatas(ResultLD result)
        {
            m_Result = result;
            if (!m_Result.bValid)
            {
                m_Result = new ResultLD();
            }
            SetResult();
        }

        /// <summary>Clears the result shown.</summary>
        public void ClearDatas()
        {
            m_Result.ClearDatas();
            SetResult();
        }

        private void SetResult()
        {
            double[] values = {
                m_Result.DoubleSignalPeakWave, m_Result.DoubleSignalPeakLevel, m_Result.DoubleDeltaLevel,
                m_Result.DoubleSideModePeak, m_Result.DoubleSideModePeakLevel, m_Result.DoubleOSNR,
                m_Result.DoubleOSNRRes, m_Result.DoubleNdbWidth, m_Result.DoubleSigma, m_Result.DoubleKSigma,
                m_Result.DoubleModeOffset, m_Result.DoubleStopBand, m_Result.DoubleCenterOffset };
            for (int i = 0; i < values.Length; i++)
            {
                bool wave = UNITS[i] == "nm";
                m_Values[i].Text = wave ? MeasureResultBase.GetStringValue(values[i], 4, 3)
                                        : MeasureResultBase.GetStringValue(values[i], 2);
            }
        }
    }
}
