using System;
using System.Drawing;
using System.Windows.Forms;
using AppMainPlatform;
using OsaClassLibrary;

namespace OsaView
{
    /// <summary>
    /// Trace status strip below the graph: one entry per trace A to J with its type and storage
    /// (or calculation) setting, the active trace marked, traces with display off dimmed and
    /// traces whose calculation failed shown in red.
    /// </summary>
    public class AllTraceDispCtrl : UserControl
    {
        private const string TRACE_NAME = "ABCDEFGHIJ";
        private Label[] m_Labels = new Label[DrawInfo.TRACE_NUM];
        private ViewParamLib m_ParamLib;

        public AllTraceDispCtrl()
        {
            for (int i = 0; i < m_Labels.Length; i++)
            {
                m_Labels[i] = new Label();
                m_Labels[i].Font = new Font("Arial", 8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                m_Labels[i].TextAlign = ContentAlignment.MiddleLeft;
                Controls.Add(m_Labels[i]);
            }
        }

        /// <summary>Follows the trace settings and shows them once.</summary>
        public void Initialize()
        {
            m_ParamLib = ViewParamLib.GetInstance();
            AfterFuncDelegate update = new AfterFuncDelegate(OnTraceChanged);
            m_ParamLib.GetParameter(ParamDef.IDP_LIST_TRACE_ACTIVE).AddAfterNotification(update);
            for (int i = 0; i < m_Labels.Length; i++)
            {
                TraceIndex index = (TraceIndex)i;
                m_ParamLib.GetParamTraceType(index).AddAfterNotification(update);
                m_ParamLib.GetParamTraceStrageMode(index).AddAfterNotification(update);
                m_ParamLib.GetParamCaluclateTrace1(index).AddAfterNotification(update);
                m_ParamLib.GetParamCaluclateTrace2(index).AddAfterNotification(update);
                m_ParamLib.GetParamTraceDisplay(index).AddAfterNotification(update);
            }
            OnTraceChanged(0, null);
        }

        /// <summary>Shows in red the traces whose data came with an error (calculation failed).</summary>
        public void SetCalcError()
        {
            OnTraceChanged(0, null);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            int width = this.Width / m_Labels.Length;
            for (int i = 0; i < m_Labels.Length; i++)
            {
                m_Labels[i].Bounds = new Rectangle(i * width, 0, width, this.Height);
            }
        }

        private void OnTraceChanged(long id, object newvalue)
        {
            if (m_ParamLib == null)
            {
                return;
            }
            MethodInvoker show = new MethodInvoker(ShowTraces);
            if (InvokeRequired)
            {
                BeginInvoke(show);
            }
            else
            {
                show();
            }
        }

        private void ShowTraces()
        {
            long active = m_ParamLib.GetParamValue(ParamDef.IDP_LIST_TRACE_ACTIVE);
            ViewTraceCollection traces = ViewTraceCollection.GetInstance();
            for (int i = 0; i < m_Labels.Length; i++)
            {
                TraceIndex index = (TraceIndex)i;
                bool enabled = true;
                string storage = m_ParamLib.GetTraceStorageString(index, ref enabled);
                string type = m_ParamLib.GetParamString(m_ParamLib.GetParamTraceType(index));
                m_Labels[i].Text = TRACE_NAME[i] + ":" + type + (enabled ? " " + storage : "");
                m_Labels[i].BackColor = (i == active) ? Color.DimGray : this.BackColor;
                if (traces.GetTraceData(i).IsError)
                {
                    m_Labels[i].ForeColor = Color.Red;
                }
                else
                {
                    m_Labels[i].ForeColor = m_ParamLib.GetValueTraceDisplay(index) == (long)OnOffSwitch.SwOn ? this.ForeColor : Color.Gray;
                }
            }
        }
    }
}
