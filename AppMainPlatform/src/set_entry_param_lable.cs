/*
 * Provides labels bound to parameter views that update themselves through after-notifications.
 * DisplayLabel enables or shows itself only while a list parameter equals a chosen value, and
 * builds its text by formatting one or two parameters' display values. Its ParameterSet overloads
 * store the bindings, register the handlers and apply the current state at once. ImageLabel shows
 * the image whose index is a list parameter's value. Failures inside the handlers are logged
 * rather than thrown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AppMainPlatform
{
    /// <summary>
    /// Common base for the labels below; it adds nothing to Label.
    /// </summary>
    public class BaseLabel : Label
    {
        public BaseLabel() : base()
        {

        }
    }

    public class DisplayLabel : BaseLabel
    {
        private LabelType m_LabelType;
        /// <summary>
        /// m_Param1 drives Enabled or Visible and is exposed as DispParamProp; m_Param2 and
        /// m_Param3 supply format arguments {0} and {1} and are exposed as StrParam1Prop and
        /// StrParam2Prop. A null m_Param3 selects the one-argument format.
        /// </summary>
        private ParamBaseView m_Param1;
        private ParamBaseView m_Param2;
        private ParamBaseView m_Param3;
        /// <summary>
        /// The list value at which the label is enabled or visible.
        /// </summary>
        private long m_ParamValue;
        private string m_TextFormat;

        public LabelType LabelTypeProp
        {
            get { return m_LabelType; }
            set { m_LabelType = value; }
        }

        public ParamBaseView DispParamProp
        {
            get { return m_Param1; }
        }

        public ParamBaseView StrParam1Prop
        {
            get { return m_Param2; }
        }

        public ParamBaseView StrParam2Prop
        {
            get { return m_Param3; }
        }

        public long ValueProp
        {
            get { return m_ParamValue; }
            set { m_ParamValue = value; }
        }

        public string FormatProp
        {
            get { return m_TextFormat; }
            set
            {
                m_TextFormat = value;
                // Redraws at once with the new format; if no text parameter is bound yet,
                // ChangeText's null reference is caught and logged and the text stays as it was.
                if (m_TextFormat != null)
                {
                    ChangeText(0, null);
                }
             }
        }

        public DisplayLabel()
            : base()
        {

        }

        public virtual ReturnStatus ParameterSet(LabelType type, long Value, ParamBaseView param1)
        {
            // A null param1 fails before anything is stored, but an unsupported type fails only
            // after type, value and param1 are stored.
            if (param1 == null)
            {
                return ReturnStatus.FAILURE;
            }
            m_LabelType = type;
            m_ParamValue = Value;
            m_Param1 = param1;
            switch (type)
            {
                case LabelType.Enable:
                    // Each handler is removed before it is added, so every registration is paired
                    // with a prior removal of the same handler on the same parameter.
                    m_Param1.SubtractAfterNotification(ChangeEnable);
                    m_Param1.AddAfterNotification(ChangeEnable);
                    break;
                case LabelType.Visible:
                    m_Param1.SubtractAfterNotification(ChangeVisible);
                    m_Param1.AddAfterNotification(ChangeVisible);
                    break;
                default:
                    return ReturnStatus.FAILURE;
            }
            // Applies the parameter's current value now rather than at its next change.
            ChangeEnableVisible(0, null);
            return ReturnStatus.SUCCESS;
        }

        public virtual ReturnStatus ParameterSet(LabelType type, string format, ParamBaseView param2)
        {
            if (type != LabelType.Text)
            {
                return ReturnStatus.FAILURE;
            }
            m_LabelType = type;
            m_TextFormat = format;
            // An empty format falls back to the display value alone; type and format are stored
            // even if param2 then turns out to be null.
            if (m_TextFormat == "")
            {
                m_TextFormat = "{0}";
            }

            if (param2 == null)
            {
                return ReturnStatus.FAILURE;
            }

            m_Param2 = param2;
            // Clearing m_Param3 switches ChangeText to the one-argument path.
            m_Param3 = null;

            m_Param2.SubtractAfterNotification(ChangeText);
            m_Param2.AddAfterNotification(ChangeText);
            ChangeText(0, null);

            return ReturnStatus.SUCCESS;
        }

        public virtual ReturnStatus ParameterSet(LabelType type, string format, ParamBaseView param2, ParamBaseView param3)
        {
            if (type != LabelType.Text)
            {
                return ReturnStatus.FAILURE;
            }
            m_LabelType = type;
            m_TextFormat = format;
            if (m_TextFormat == "")
            {
                // The default joins both values, so display values "12" and "ms" give "12ms".
                m_TextFormat = "{0}{1}";
            }

            if (param2 == null || param3 == null)
            {
                return ReturnStatus.FAILURE;
            }
            m_Param2 = param2;
            m_Param3 = param3;

            m_Param2.SubtractAfterNotification(ChangeText);
            m_Param2.AddAfterNotification(ChangeText);

            m_Param3.SubtractAfterNotification(ChangeText);
            m_Param3.AddAfterNotification(ChangeText);

            ChangeText(0, null);

            return ReturnStatus.SUCCESS;
        }

        public virtual ReturnStatus ParameterSet(LabelType type, long Value, ParamBaseView param1, string format, ParamBaseView param2)
        {
            // EnableText and VisibleText map to the plain Enable or Visible binding, and the text
            // is then bound through the matching Text overload; any other type fails before any
            // state changes.
            LabelType eType;
            switch (type)
            {
                case LabelType.EnableText:
                    eType = LabelType.Enable;
                    break;
                case LabelType.VisibleText:
                    eType = LabelType.Visible;
                    break;
                default:
                    return ReturnStatus.FAILURE;
            }

            m_LabelType = type;
            // The first step that fails returns at once, and bindings made before it stay in
            // place.
            if (ParameterSet(eType, Value, param1) != ReturnStatus.SUCCESS)
            {
                return ReturnStatus.FAILURE;
            }

            if (ParameterSet(LabelType.Text, format, param2) != ReturnStatus.SUCCESS)
            {
                return ReturnStatus.FAILURE;
            }

            ChangeEnableVisible(0, null);
            ChangeText(0, null);

            return ReturnStatus.SUCCESS;
        }

        public virtual ReturnStatus ParameterSet(LabelType type, long Value, ParamBaseView param1, string format, ParamBaseView param2, ParamBaseView param3)
        {
            LabelType eType;
            switch (type)
            {
                case LabelType.EnableText:
                    eType = LabelType.Enable;
                    break;
                case LabelType.VisibleText:
                    eType = LabelType.Visible;
                    break;
                default:
                    return ReturnStatus.FAILURE;
            }
            
            m_LabelType = type;
            if (ParameterSet(eType, Value, param1) != ReturnStatus.SUCCESS)
            {
                return ReturnStatus.FAILURE;
            }

            if (ParameterSet(LabelType.Text, format, param2, param3) != ReturnStatus.SUCCESS)
            {
                return ReturnStatus.FAILURE;
            }

            ChangeEnableVisible(0, null);
            ChangeText(0, null);

            return ReturnStatus.SUCCESS;
        }

        /// <summary>
        /// Chooses the enable or visibility handler from m_LabelType; any other type does nothing.
        /// </summary>
        protected virtual void ChangeEnableVisible(long id, Object newvalue)
        {
            switch (m_LabelType)
            {
                case LabelType.Enable:
                case LabelType.EnableText:
                    ChangeEnable(id, newvalue);
                    break;
                case LabelType.Visible:
                case LabelType.VisibleText:
                    ChangeVisible(id, newvalue);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Ignores its arguments and re-reads the list value: with m_ParamValue 2, the label is
        /// enabled while the value is 2 and disabled at 3. If m_Param1 is not a ViewParamList, the
        /// cast throws, which is logged and leaves Enabled unchanged.
        /// </summary>
        protected virtual void ChangeEnable(long id, Object newvalue)
        {
            try
            {
                if (((ViewParamList)m_Param1).Value == m_ParamValue)
                {
                    this.Enabled = true;
                }
                else
                {
                    this.Enabled = false;
                }
            }
            catch (Exception e)
            {
                LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.Dialog, this.ToString(), "ChangeEnable -> " + e.Message);
            }
        }

        /// <summary>
        /// Same test as ChangeEnable, applied to Visible.
        /// </summary>
        protected virtual void ChangeVisible(long id, Object newvalue)
        {
            try
            {
                if (((ViewParamList)m_Param1).Value == m_ParamValue)
                {
                    this.Visible = true;
                }
                else
                {
                    this.Visible = false;
                }
            }
            catch (Exception e)
            {
                LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.Dialog, this.ToString(), "ChangeVisible -> " + e.Message);
            }
        }

        /// <summary>
        /// Ignores its arguments and formats the current display values. A format that refers to an
        /// argument not supplied, such as "{1}" with one parameter, makes string.Format throw a
        /// FormatException, which is logged and leaves Text unchanged.
        /// </summary>
        protected virtual void ChangeText(long id, Object newvalue)
        {
            try
            {
                if (m_Param3 == null)
                {
                    string param1String = m_Param2.GetDisplayValue();
                    this.Text = string.Format(m_TextFormat, param1String);
                }
                else
                {
                    string param1String = m_Param2.GetDisplayValue();
                    string param2String = m_Param3.GetDisplayValue();
                    this.Text = string.Format(m_TextFormat, param1String, param2String);
                }
            }
            catch (Exception e)
            {
                LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.Dialog, this.ToString(), "ChangeText -> " + e.Message);
            }
        }
    }

    public class ImageLabel : BaseLabel
    {
        /// <summary>
        /// The list parameter whose value selects the image; assigning ListParamProp directly
        /// registers no notification.
        /// </summary>
        private ParamBaseView m_Param;
        private System.Windows.Forms.ImageList m_LabelImages;

        public ParamBaseView ListParamProp
        {
            get { return m_Param; }
            set { m_Param = value; }
        }

        public System.Windows.Forms.ImageList LabelImagesProp
        {
            get { return m_LabelImages; }
        }

        public ImageLabel()
            : base()
        {

        }

        /// <summary>
        /// Null inputs fail without storing anything. Values 0..Max need Max+1 images, so Max 3
        /// needs at least 4; with fewer images, or a parameter that is not a list, the call fails
        /// with both fields still stored and no handler registered.
        /// </summary>
        public virtual ReturnStatus ParameterSet(ParamBaseView param, System.Windows.Forms.ImageList labelImage)
        {
            if (param == null || labelImage == null)
            {
                return ReturnStatus.FAILURE;
            }
            m_Param = param;
            m_LabelImages = labelImage;

            try
            {
                if (((ViewParamList)m_Param).Max + 1 > m_LabelImages.Images.Count)
                {
                    return ReturnStatus.FAILURE;
                }
            }
            catch (Exception e)
            {
                LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.Dialog, this.ToString(), "ParameterSet -> " + e.Message);
                return ReturnStatus.FAILURE;
            }

            m_Param.AddAfterNotification(Update);
            // Shows the image for the current value right away.
            Update(0, null);

            return ReturnStatus.SUCCESS;
        }

        /// <summary>
        /// Ignores its arguments and reads the current list value; a failed cast or read, or an
        /// index outside the image list, returns early and keeps the previous image.
        /// </summary>
        public virtual void Update(long id, Object newvalue)
        {
            int iLabelNo = 0;
            try
            {
                iLabelNo = (int)((ViewParamList)m_Param).Value;
            }
            catch (Exception e)
            {
                LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.Dialog, this.ToString(), "Update -> " + e.Message);
                return;
            }
            if (iLabelNo < 0 || iLabelNo >= m_LabelImages.Images.Count)
            {
                return;
            }
            this.Refresh();
            this.Image = m_LabelImages.Images[iLabelNo];
        }
    }
}
