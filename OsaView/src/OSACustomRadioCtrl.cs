using System;
using System.Drawing;
using System.Windows.Forms;
using AppMainPlatform;

namespace OsaView
{
    /// <summary>
    /// Radio button group of the OSA dialogs bound to a list view parameter: one button per list
    /// item (the item index is the value), titled with the parameter's title. A click selects the
    /// value (SetValue) and raises SelectButtonChanged with the parameter ID as sender;
    /// ParamValDecide sends the selected value to the document.
    /// </summary>
    public class OSACustomRadioCtrl : UserControl
    {
        private GroupBox m_Group;
        private RadioButton[] m_Buttons = new RadioButton[0];
        private Platform m_Platform;
        private EventCollection m_Events;
        private ViewParamList m_Param;
        private int m_ButtonWidth = 104;
        private int m_GrpWidthOffset;
        private long m_Value;
        private long m_LastValue;

        public event SelectButtonChangedEventHandler SelectButtonChanged;

        public OSACustomRadioCtrl()
        {
            m_Group = new GroupBox();
            m_Group.Dock = DockStyle.Fill;
            m_Group.ForeColor = Color.White;
            Controls.Add(m_Group);
        }

        public EventCollection EventsCol { get { return m_Events; } set { m_Events = value; } }
        public int ButtonWidth { get { return m_ButtonWidth; } set { m_ButtonWidth = value; LayoutButtons(); } }
        /// <summary>Width at the right of the group kept free of buttons (for a control placed there).</summary>
        public int GrpWidthOffset { get { return m_GrpWidthOffset; } set { m_GrpWidthOffset = value; LayoutButtons(); } }
        /// <summary>The value selected before the last change.</summary>
        public long LastValue { get { return m_LastValue; } }

        /// <summary>The selected value (list index).</summary>
        public long SetValue
        {
            get { return m_Value; }
            set
            {
                m_Value = value;
                for (int i = 0; i < m_Buttons.Length; i++)
                    m_Buttons[i].Checked = (i == value);
            }
        }

        public void SetParameter(Platform platform, ParamBase param)
        {
            m_Platform = platform;
            if (m_Param != null)
                m_Param.SubtractAfterNotification(new AfterFuncDelegate(UpdateValue));
            m_Param = param as ViewParamList;
            if (m_Param == null)
                return;
            m_Group.Text = m_Param.strTitle;
            foreach (RadioButton b in m_Buttons)
                m_Group.Controls.Remove(b);
            string[] list = m_Param.GetList();
            m_Buttons = new RadioButton[list == null ? 0 : list.Length];
            for (int i = 0; i < m_Buttons.Length; i++)
            {
                RadioButton b = new RadioButton();
                b.Text = list[i];
                b.Tag = (long)i;
                b.CheckedChanged += new EventHandler(OnButtonChanged);
                m_Buttons[i] = b;
                m_Group.Controls.Add(b);
            }
            LayoutButtons();
            m_Param.AddAfterNotification(new AfterFuncDelegate(UpdateValue));
            m_LastValue = m_Param.Value;
            SetValue = m_Param.Value;
        }

        /// <summary>Enables or disables the button of one value.</summary>
        public void SetEnabled(long value, bool enabled)
        {
            if (value >= 0 && value < m_Buttons.Length)
                m_Buttons[value].Enabled = enabled;
        }

        /// <summary>Sends the selected value to the document when it differs from the parameter's.</summary>
        public void ParamValDecide()
        {
            if (m_Param == null || m_Platform == null || m_Value == m_Param.Value)
                return;
            DocMsg msg = new DocMsg();
            msg.SaDocMsgKind = DocMsgKind.SETUP;
            msg.Type = DocMsgType.SETUP_CHG_PARAM;
            msg.ID = m_Param.ID;
            msg.Obj = m_Value;
            m_Platform.SendToDocument(msg);
        }

        private void LayoutButtons()
        {
            int perRow = Math.Max(1, (Width - m_GrpWidthOffset - 8) / (m_ButtonWidth + 4));
            for (int i = 0; i < m_Buttons.Length; i++)
            {
                m_Buttons[i].Bounds = new Rectangle(8 + (i % perRow) * (m_ButtonWidth + 4), 20 + (i / perRow) * 24, m_ButtonWidth, 22);
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            LayoutButtons();
        }

        private void OnButtonChanged(object sender, EventArgs e)
        {
            RadioButton b = (RadioButton)sender;
            if (!b.Checked || (long)b.Tag == m_Value)
                return;
            m_LastValue = m_Value;
            m_Value = (long)b.Tag;
            if (SelectButtonChanged != null)
                SelectButtonChanged(m_Param == null ? (object)0L : (object)m_Param.ID, EventArgs.Empty);
        }

        private void UpdateValue(long id, object newvalue)
        {
            MethodInvoker show = delegate() { SetValue = m_Param.Value; };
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
}
