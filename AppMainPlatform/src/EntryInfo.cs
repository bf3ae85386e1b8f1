using System;
using System.Windows.Forms;

namespace AppMainPlatform
{
    /// <summary>
    /// The entry area: the parameter that the knob, the arrow keys and the ten-key currently act on,
    /// shown as a title label and a value label (both set by the application's view).
    /// </summary>
    public class EntryInfo
    {
        private ViewParamEntry m_EntryParam;
        private Label m_TitleLabel;
        private Label m_Label;
        private bool m_Visible = true;
        private bool m_DispMode;
        private bool m_InputStatus;

        public ViewParamEntry entryParam { get { return m_EntryParam; } }
        public Label TitleLabel { get { return m_TitleLabel; } set { m_TitleLabel = value; UpdateDisplay(); } }
        public Label Label { get { return m_Label; } set { m_Label = value; UpdateDisplay(); } }
        /// <summary>Display only: the entry shows its parameter but takes no input.</summary>
        public bool DispMode { get { return m_DispMode; } set { m_DispMode = value; } }
        /// <summary>Set while a value typed on the ten-key is waiting to be confirmed.</summary>
        public bool InputStatus { get { return m_InputStatus; } set { m_InputStatus = value; } }
        /// <summary>The entry takes keys when it holds a parameter and is not display only.</summary>
        public bool Active { get { return m_EntryParam != null && !m_DispMode; } }

        public bool Visible
        {
            get { return m_Visible; }
            set
            {
                m_Visible = value;
                UpdateDisplay();
            }
        }

        /// <summary>
        /// Makes param the entry target; null clears the entry. Only numeric entry parameters
        /// (ViewParamEntry and its subclasses) can be the target.
        /// </summary>
        public virtual void SetCurrentParameter(ParamBaseView param)
        {
            if (m_EntryParam != null)
                m_EntryParam.SubtractAfterNotification(new AfterFuncDelegate(OnParamChanged));
            m_EntryParam = param as ViewParamEntry;
            m_InputStatus = false;
            if (m_EntryParam != null)
                m_EntryParam.AddAfterNotification(new AfterFuncDelegate(OnParamChanged));
            UpdateDisplay();
        }

        private void OnParamChanged(long id, object newvalue)
        {
            UpdateDisplay();
        }

        /// <summary>
        /// Shows the parameter's title and value (or the application's own entry text) in the
        /// labels, or blanks them when there is no parameter.
        /// </summary>
        public void UpdateDisplay()
        {
            string title = "";
            string value = "";
            if (m_EntryParam != null)
            {
                title = m_EntryParam.strTitle;
                if (m_EntryParam.EntryDispDelegate != null)
                {
                    value = m_EntryParam.EntryDispDelegate();
                }
                else
                {
                    m_EntryParam.UpdateDisplayValue();
                    value = m_EntryParam.DisplayValue + " " + m_EntryParam.DisplayUnit;
                }
            }
            SetLabel(m_TitleLabel, title);
            SetLabel(m_Label, value);
        }

        private void SetLabel(Label label, string text)
        {
            if (label == null)
                return;
            MethodInvoker set = delegate()
            {
                label.Text = text;
                label.Visible = m_Visible;
            };
            if (label.InvokeRequired)
                label.BeginInvoke(set);
            else
                set();
        }
    }

    /// <summary>
    /// The platform's entry area: routes the knob, the arrow keys and the ten-key to the current
    /// entry parameter.
    /// </summary>
    public class PlatformEntry : EntryInfo
    {
        private readonly Platform m_Platform;

        public PlatformEntry(Platform platform)
        {
            m_Platform = platform;
        }

        public Platform SaPlatform { get { return m_Platform; } }

        /// <summary>
        /// Arrow keys step the parameter, and a digit, point or sign opens the numeric entry
        /// dialog with that first key. Returns false when the key is not an entry key.
        /// </summary>
        public bool KeyEvent(Keys key, short delta)
        {
            if (!Active)
                return false;
            StandardEntry entry = Prepare();
            switch (key)
            {
                case Keys.Up:
                case Keys.Down:
                    entry.DownUpKeyDown(key, delta);
                    return true;
                case Keys.Left:
                case Keys.Right:
                    entry.LeftRightKeyDown(key, delta);
                    return true;
            }
            if (IsTenKey(key))
            {
                m_Platform.OpenEntryDialog(entryParam, entryParam.paramMenu, key, (long)InputEntryDialog.Num);
                return true;
            }
            return false;
        }

        public bool WheelEvent(long delta)
        {
            if (!Active)
                return false;
            Prepare().WheelEvent(delta);
            return true;
        }

        public static bool IsTenKey(Keys key)
        {
            return (key >= Keys.D0 && key <= Keys.D9) || (key >= Keys.NumPad0 && key <= Keys.NumPad9)
                || key == Keys.Decimal || key == Keys.OemPeriod || key == Keys.Subtract || key == Keys.OemMinus;
        }

        private StandardEntry Prepare()
        {
            StandardEntry entry = entryParam.CurrentEntry;
            entry.SaPlatform = m_Platform;
            entry.SaPlatformEntry = this;
            return entry;
        }
    }
}
