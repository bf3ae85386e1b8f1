using System;
using System.Drawing;
using System.Windows.Forms;
using AppMainPlatform;
using OsaClassLibrary;

namespace OsaView.Graph
{
    /// <summary>
    /// Wavelength axis labels below the graph (sibling of YScaleDispCtrl): start wavelength at the
    /// left, centre and wavelength per division in the middle, stop wavelength at the right, all
    /// taken from the graph's start and stop wavelength; in zero span the sampling point range.
    /// </summary>
    public class XScaleDispCtrl : UserControl
    {
        private const int DIV_COUNT = 10;
        private Label m_lblStart;
        private Label m_lblCenter;
        private Label m_lblStop;
        private ViewParamLib paramLib;

        public XScaleDispCtrl()
        {
            this.SetStyle(ControlStyles.Selectable, false);
            m_lblStart = NewLabel(ContentAlignment.TopLeft);
            m_lblCenter = NewLabel(ContentAlignment.TopCenter);
            m_lblStop = NewLabel(ContentAlignment.TopRight);
            this.BackColor = Color.Black;
            this.Size = new Size(408, 32);
        }

        private Label NewLabel(ContentAlignment align)
        {
            Label label = new Label();
            label.Font = new Font("Arial", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label.ForeColor = Color.White;
            label.TextAlign = align;
            Controls.Add(label);
            return label;
        }

        /// <summary>Follows the graph's wavelength range and shows it once.</summary>
        public void Initialize()
        {
            paramLib = ViewParamLib.GetInstance();
            paramLib.GetParameter(ParamDef.IDP_NUM_GRAPH_START_WAVELENGTH).AddAfterNotification(new AfterFuncDelegate(OnWaveLengthChanged));
            paramLib.GetParameter(ParamDef.IDP_NUM_GRAPH_STOP_WAVELENGTH).AddAfterNotification(new AfterFuncDelegate(OnWaveLengthChanged));
            paramLib.GetParameter(ParamDef.IDP_LIST_COND_SAMPLING_POINTS).AddAfterNotification(new AfterFuncDelegate(OnWaveLengthChanged));
            OnWaveLengthChanged(0, null);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            int width = this.Width / 3;
            m_lblStart.Bounds = new Rectangle(0, 0, width, this.Height);
            m_lblCenter.Bounds = new Rectangle(width, 0, this.Width - 2 * width, this.Height);
            m_lblStop.Bounds = new Rectangle(this.Width - width, 0, width, this.Height);
        }

        private void OnWaveLengthChanged(long id, object newvalue)
        {
            if (paramLib == null)
            {
                return;
            }
            MethodInvoker show = delegate()
            {
                if (paramLib.IsZeroSpan())
                {
                    m_lblStart.Text = "0";
                    m_lblCenter.Text = "Zero Span";
                    m_lblStop.Text = (paramLib.GetSamplingPointsValue(TraceIndex.Active) - 1).ToString();
                    return;
                }
                double start = paramLib.GetParamDouble(ParamDef.IDP_NUM_GRAPH_START_WAVELENGTH);
                double stop = paramLib.GetParamDouble(ParamDef.IDP_NUM_GRAPH_STOP_WAVELENGTH);
                m_lblStart.Text = start.ToString("0.000") + "nm";
                m_lblCenter.Text = ((start + stop) / 2).ToString("0.000") + "nm  " + ((stop - start) / DIV_COUNT).ToString("0.000") + "nm/div";
                m_lblStop.Text = stop.ToString("0.000") + "nm";
            };
            if (InvokeRequired)
            {
                BeginInvoke(show);
            }
            else
            {
                show();
            }
        }
    }
}
