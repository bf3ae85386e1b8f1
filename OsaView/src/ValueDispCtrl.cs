using System;
using System.Drawing;
using System.Windows.Forms;
using AppMainPlatform;

namespace OsaView
{
    /// <summary>
    /// Shows the display value of a view parameter (list item, or number with unit) and follows
    /// its changes; with bDisp the parameter's title is shown before it.
    /// </summary>
    public class ValueDispCtrl : UserControl
    {
        private Label m_lblValue;
        private ParamBase m_Param;
        private bool m_bDisp;

        public ValueDispCtrl()
        {
            m_lblValue = new Label();
            m_lblValue.Dock = DockStyle.Fill;
            m_lblValue.ForeColor = Color.White;
            m_lblValue.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            m_lblValue.TextAlign = ContentAlignment.MiddleLeft;
            Controls.Add(m_lblValue);
        }

        public void ParameterSet(ParamBase param, bool bDisp)
        {
            if (m_Param != null)
                m_Param.SubtractAfterNotification(new AfterFuncDelegate(UpdateValue));
            m_Param = param;
            m_bDisp = bDisp;
            if (m_Param != null)
                m_Param.AddAfterNotification(new AfterFuncDelegate(UpdateValue));
            UpdateValue(0, null);
        }

        public void SetValueTextAlign(ContentAlignment align)
        {
            m_lblValue.TextAlign = align;
        }

        /// <summary>Width of the value text, right-aligned in the control.</summary>
        public void SetValueWidth(int width)
        {
            m_lblValue.Dock = DockStyle.None;
            m_lblValue.Bounds = new Rectangle(Math.Max(0, Width - width), 0, width, Height);
            m_lblValue.Anchor = AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
        }

        /// <summary>The text shown for the parameter.</summary>
        protected virtual string GetText()
        {
            if (m_Param == null)
                return "";
            string text = (m_Param is ParamBaseView) ? ((ParamBaseView)m_Param).GetDisplayValue()
                : Convert.ToString(m_Param.BaseValue);
            return m_bDisp ? m_Param.strTitle + " " + text : text;
        }

        protected void UpdateValue(long id, object newvalue)
        {
            MethodInvoker show = delegate() { m_lblValue.Text = GetText(); };
            if (InvokeRequired)
                BeginInvoke(show);
            else
                show();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_Param != null)
                m_Param.SubtractAfterNotification(new AfterFuncDelegate(UpdateValue));
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// A ValueDispCtrl shown only while a switch parameter has a given value (for example the
    /// actual resolution while Actual Res is on).
    /// </summary>
    public class DispValueDispCtrl : ValueDispCtrl
    {
        private ParamBase m_DispParam;
        private long m_DispValue;

        public void ParameterSet(ParamBase dispParam, long dispValue, ParamBase param, bool bDisp)
        {
            if (m_DispParam != null)
                m_DispParam.SubtractAfterNotification(new AfterFuncDelegate(UpdateVisible));
            m_DispParam = dispParam;
            m_DispValue = dispValue;
            if (m_DispParam != null)
                m_DispParam.AddAfterNotification(new AfterFuncDelegate(UpdateVisible));
            ParameterSet(param, bDisp);
            UpdateVisible(0, null);
        }

        private void UpdateVisible(long id, object newvalue)
        {
            MethodInvoker show = delegate()
            {
                Visible = m_DispParam == null || Convert.ToInt64(m_DispParam.BaseValue) == m_DispValue;
            };
            if (InvokeRequired)
                BeginInvoke(show);
            else
                show();
        }
    }
}
