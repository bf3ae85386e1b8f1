/*
 * Shows the progress of a long operation in a dialog with a title, a progress label, a custom bar,
 * a comment and a Cancel button. The constructor stores up to four view parameters (progress,
 * count, title, comment) and then InitProgress registers after-notification callbacks on them and
 * fills the labels from their current values. Later value changes arrive through the
 * parameterXxxValueChanged handlers, which rebuild the label text. Dispose removes the same
 * callbacks. When percent display is off, the progress label stays empty and OnStartProgress may
 * reset the progress parameter to zero through a document message.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using SaCommonCs;
using ParamCs;
using BitmapPanelCs;
using AppCommonMessage;

namespace AppMainPlatform
{
    public class progressDialog : SaBaseDialog
    {
        #region field
        /// <summary>
        /// Progress value in raw units; divided by its Resolution to get a percent, so 4500 with
        /// Resolution 100 gives 45.
        /// </summary>
        ViewParamInteger m_Param;
        /// <summary>
        /// Optional counter shown as "value/max" after the percent, both divided by its Resolution.
        /// </summary>
        ViewParamInteger m_CountParam;
        ViewParamString m_TitleParam;
        ViewParamString m_CommentParam;
        /// <summary>
        /// When true, OnStartProgress sends a message that sets m_Param to zero.
        /// </summary>
        bool             m_bReset;
        CustomProgressBar m_customProgressBar;
        System.Windows.Forms.Label m_lblTitle;
        System.Windows.Forms.Label m_lblProgress;
        System.Windows.Forms.Label m_lblComment;
        System.Windows.Forms.Button m_btnCancel;
        ParameterEnableChangedEventHandler m_EnabledChangedEvent;
        ParameterEnableChangedEventHandler m_EnabledCountChangedEvent;
        ParameterEnableChangedEventHandler m_EnabledTitleChangedEvent;
        ParameterEnableChangedEventHandler m_EnabledCommentChangedEvent;
        /// <summary>
        /// When false, the progress and count callbacks are not registered and the progress label
        /// is blank.
        /// </summary>
        bool             m_bDispProgress; 
        System.ComponentModel.IContainer components;
        #endregion

        #region Object
        /// <summary>
        /// These setters only swap the field reference; they do not add the new control to Controls
        /// or remove the old one.
        /// </summary>
        public Label dlgTitleLabel      { get { return m_lblTitle; }    set { m_lblTitle = value; } }
        public Label dlgProgressLabel   { get { return m_lblProgress; } set { m_lblProgress = value; } }
        public CustomProgressBar dlgProgressBar    { get { return m_customProgressBar; } set { m_customProgressBar = value; } }
        public Label dlgCommentLabel    { get { return m_lblComment; }  set { m_lblComment = value; } }
        public System.Windows.Forms.Button dlgCancelButton   { get { return m_btnCancel; } set { m_btnCancel = value; } }
        #endregion

        #region Designer Generated Code
        /// <summary>
        /// Constructor
        /// </summary>
        public progressDialog()
        {
            //
            // Required for Designer support
            //
            InitializeComponent();
        }
        #endregion

        #region initialize

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="events">the collection of Event objects</param>
        /// <param name="platform">the Platform object</param>
        /// <param name="menu">the menu information</param>
        /// <param name="param">the ViewParamInteger object for the Integer Parameter</param>
        /// <param name="countparam">the ViewParamInteger object for the count Parameter</param>
        /// <param name="titleparam">the ViewParamString object for the title Parameter</param>
        /// <param name="commentparam">the ViewParamString object for the comment Parameter</param>
        /// <param name="bReset">the flag to initialize the Parameter to default value</param>
        /// <param name="bDispProgress">the flag to display the percent in progress dialog</param>
        public progressDialog(EventCollection events, Platform platform, MenuInfo menu,
            ViewParamInteger param, ViewParamInteger countparam, ViewParamString titleparam, ViewParamString commentparam,
            bool bReset, bool bDispProgress)
            : base(events, platform, menu)
        {
            // Must run before InitProgress, which writes to the labels and bar that it creates.
            InitializeComponent();

            m_Param = param;
            m_CountParam = countparam;
            m_TitleParam = titleparam;
            m_CommentParam = commentparam;
            m_bReset = bReset;
            m_bDispProgress = bDispProgress;

            // Registers callbacks and fills labels, so the parameters must be stored before this
            // call.
            InitProgress();
        }

        /// <summary>
        /// Initialize the progress dialog
        /// </summary>
        private void InitProgress()
        {
            // Progress and count callbacks are registered only in display mode; title and comment
            // callbacks are registered whenever their parameter exists.
            if (m_Param != null && m_bDispProgress)
            {
                m_Param.AddAfterNotification(new AfterFuncDelegate(parameterValueChanged));
                m_Param.ParameterEnableChanged += m_EnabledChangedEvent;
                // The immediate call passes null, which fails the handler's Int64 test, so nothing
                // is shown yet; the direct assignments below fill the label.
                parameterValueChanged(m_Param.ID, null);
            }

            if (m_CountParam != null && m_bDispProgress)
            {
                m_CountParam.AddAfterNotification(new AfterFuncDelegate(parameterCountValueChanged));
                m_CountParam.ParameterEnableChanged += m_EnabledCountChangedEvent;
                parameterCountValueChanged(m_CountParam.ID, null);
            }

            if (m_TitleParam != null)
            {
                m_TitleParam.AddAfterNotification(new AfterFuncDelegate(parameterTitleValueChanged));
                m_TitleParam.ParameterEnableChanged += m_EnabledTitleChangedEvent;
                parameterTitleValueChanged(m_TitleParam.ID, null);
            }
            if (m_CommentParam != null)
            {
                m_CommentParam.AddAfterNotification(new AfterFuncDelegate(parameterCommentValueChanged));
                m_CommentParam.ParameterEnableChanged += m_EnabledCommentChangedEvent;
                parameterCommentValueChanged(m_CommentParam.ID, null);
            }

            // Title and comment are copied straight from the parameter values, because the handler
            // calls above pass null and change nothing.
            if (m_TitleParam != null) m_lblTitle.Text = m_TitleParam.Value;
            if (m_bDispProgress)
            {
                // Reads m_Param without a null check, so display mode expects a progress
                // parameter. Unlike parameterValueChanged this keeps fractions: Value 4550 with
                // Resolution 100 gives "45.5%".
                string stProgress = (decimal)m_Param.Value/(decimal)m_Param.Resolution + "%";
                string stCount = "";
                if (m_CountParam != null)
                {
                    // A max of zero leaves the count out, giving "45% " with a trailing space.
                    // With Value 3, Max 10 and Resolution 1 the label reads "45% 3/10".
                    if ((decimal)m_CountParam.Max / (decimal)m_CountParam.Resolution != 0)
                    {
                        stCount = (decimal)m_CountParam.Value/(decimal)m_CountParam.Resolution + "/" + (decimal)m_CountParam.Max / (decimal)m_CountParam.Resolution;
                    }
                }
                m_lblProgress.Text = stProgress + " " + stCount;
            }
            if (m_CommentParam != null) m_lblComment.Text = m_CommentParam.Value;

            if (!m_bDispProgress)
            {
                m_lblProgress.Text = "";
                // This virtual call runs inside the constructor, so an override runs before a
                // derived class's own constructor body.
                OnStartProgress();
            }

            //init custom progress
            m_customProgressBar.SetParameter(SaPlatform, m_Param);
        }
        #endregion

        #region max value method

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The base dispose runs first, and the parameter callbacks are removed after it,
            // whatever the value of disposing.
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);

            if (m_Param != null)
            {
                // The delegate is built from the same method on this instance as in InitProgress,
                // so it matches the one added there.
                m_Param.SubtractAfterNotification(new AfterFuncDelegate(parameterValueChanged));
                m_Param.ParameterEnableChanged -= m_EnabledChangedEvent;
            }

            if (m_CountParam != null)
            {
                m_CountParam.SubtractAfterNotification(new AfterFuncDelegate(parameterCountValueChanged));
                m_CountParam.ParameterEnableChanged -= m_EnabledCountChangedEvent;
            }

            if (m_TitleParam != null)
            {
                m_TitleParam.SubtractAfterNotification(new AfterFuncDelegate(parameterTitleValueChanged));
                m_TitleParam.ParameterEnableChanged -= m_EnabledTitleChangedEvent;
            }

            if (m_CommentParam != null)
            {
                m_CommentParam.SubtractAfterNotification(new AfterFuncDelegate(parameterCommentValueChanged));
                m_CommentParam.ParameterEnableChanged -= m_EnabledCommentChangedEvent;
            }
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = 
                new System.Resources.ResourceManager(typeof(progressDialog));

            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_customProgressBar = new CustomProgressBar();
            this.m_lblTitle = new System.Windows.Forms.Label();
            this.m_lblProgress = new System.Windows.Forms.Label();
            this.m_lblComment = new System.Windows.Forms.Label();
 
            this.SuspendLayout();

            // 
            // m_lblIcon
            // 
            this.m_lblIcon.Name = "m_lblIcon";
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_btnCancel.Location = new System.Drawing.Point(284, 166);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(100, 30);
            this.m_btnCancel.TabIndex = 4;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // m_customProgressBar
            // 
            this.m_customProgressBar.BackColor = System.Drawing.Color.DarkGray;
            this.m_customProgressBar.BarOffset = new System.Drawing.Point(0, 0);
            this.m_customProgressBar.EventsCol = null;
            this.m_customProgressBar.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_customProgressBar.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.m_customProgressBar.LeftBar = ((System.Drawing.Bitmap)(resources.GetObject("m_customProgressBar.LeftBar")));
            this.m_customProgressBar.LeftTrack = ((System.Drawing.Bitmap)(resources.GetObject("m_customProgressBar.LeftTrack")));
            this.m_customProgressBar.Location = new System.Drawing.Point(16, 114);
            this.m_customProgressBar.MiddleBar = ((System.Drawing.Bitmap)(resources.GetObject("m_customProgressBar.MiddleBar")));
            this.m_customProgressBar.MiddleTrack = ((System.Drawing.Bitmap)(resources.GetObject("m_customProgressBar.MiddleTrack")));
            this.m_customProgressBar.Name = "m_customProgressBar";
            this.m_customProgressBar.RightBar = ((System.Drawing.Bitmap)(resources.GetObject("m_customProgressBar.RightBar")));
            this.m_customProgressBar.RightTrack = ((System.Drawing.Bitmap)(resources.GetObject("m_customProgressBar.RightTrack")));
            this.m_customProgressBar.Size = new System.Drawing.Size(368, 12);
            this.m_customProgressBar.TabIndex = 2;
            this.m_customProgressBar.TrackOffset = new System.Drawing.Point(0, 0);
            // 
            // m_lblTitle
            // 
            this.m_lblTitle.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_lblTitle.ForeColor = System.Drawing.Color.White;
            this.m_lblTitle.Location = new System.Drawing.Point(16, 42);
            this.m_lblTitle.Name = "m_lblTitle";
            this.m_lblTitle.Size = new System.Drawing.Size(368, 32);
            this.m_lblTitle.TabIndex = 0;
            this.m_lblTitle.Text = "* title *";
            this.m_lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblProgress
            // 
            this.m_lblProgress.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_lblProgress.ForeColor = System.Drawing.Color.White;
            this.m_lblProgress.Location = new System.Drawing.Point(16, 82);
            this.m_lblProgress.Name = "m_lblProgress";
            this.m_lblProgress.Size = new System.Drawing.Size(368, 24);
            this.m_lblProgress.TabIndex = 1;
            this.m_lblProgress.Text = "* progress *";
            this.m_lblProgress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblComment
            // 
            this.m_lblComment.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_lblComment.ForeColor = System.Drawing.Color.White;
            this.m_lblComment.Location = new System.Drawing.Point(16, 134);
            this.m_lblComment.Name = "m_lblComment";
            this.m_lblComment.Size = new System.Drawing.Size(368, 24);
            this.m_lblComment.TabIndex = 3;
            this.m_lblComment.Text = "* comment *";
            this.m_lblComment.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // progressDialog
            // 
            this.AutoScale = false;
            this.AutoScaleBaseSize = new System.Drawing.Size(8, 16);
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(400, 212);
            this.Controls.Add(this.m_lblComment);
            this.Controls.Add(this.m_lblProgress);
            this.Controls.Add(this.m_lblTitle);
            this.Controls.Add(this.m_customProgressBar);
            this.Controls.Add(this.m_btnCancel);
            this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "progressDialog";
            this.Text = "progressDialog";
            this.Controls.SetChildIndex(this.m_lblIcon, 0);
            this.Controls.SetChildIndex(this.m_btnCancel, 0);
            this.Controls.SetChildIndex(this.m_customProgressBar, 0);
            this.Controls.SetChildIndex(this.m_lblTitle, 0);
            this.Controls.SetChildIndex(this.m_lblProgress, 0);
            this.Controls.SetChildIndex(this.m_lblComment, 0);
            this.ResumeLayout(false);

        }

        #endregion

        #region button click event

        /// <summary>
        /// the process when the button "Cancel" is pushed
        /// </summary>
        /// <param name="sender">the object that detects the click event </param>
        /// <param name="e">event infomation</param>
        protected virtual void btnClose_Click(Object sender, System.EventArgs e)
        {
            // Also reached by the Escape key, because this button is set as the form's
            // CancelButton.
            this.Close();
        }
        #endregion

        #region event process method

        /// <summary>
        /// the process when the progress is started without percent display
        /// </summary>
        protected virtual void OnStartProgress()
        {
            // Does nothing unless the dialog was built with bReset true; it reads m_Param.ID, so a
            // progress parameter is then needed.
            if (m_bReset)
            {
                DocMsg msg = new DocMsg();

                msg.SaDocMsgKind = DocMsgKind.SETUP;
                msg.Type = DocMsgType.SETUP_CHG_PARAM;
                msg.ID = m_Param.ID;

                // Boxed as Int64 because the value handlers accept only a boxed Int64; a plain 0
                // would box as Int32.
                msg.Obj = (Object)(Int64)0;

                // Asks the document to set the progress parameter to zero instead of writing the
                // parameter directly.
                SaPlatform.SendToDocument(msg);
            }
        }



        /// <summary>
        /// process when the Parameter value is changed
        /// </summary>
        /// <param name="Id">the ID of the Parameter</param>
        /// <param name="value">the changed Parameter value</param>
        public virtual void parameterValueChanged(Int64 Id, Object value)
        {
            // Uses the new value from the notification, not m_Param.Value. The decimal result is
            // truncated by the Int64 cast, so 4550 with Resolution 100 shows "45%". A Resolution
            // of 0 throws DivideByZeroException.
            if (m_Param != null && value is Int64)
            {
                Int64 newValue = (Int64)((decimal)(Int64)value/(decimal)m_Param.Resolution);
                string stNewValue = newValue.ToString() + "%";
                string stCount = "";
                if (m_CountParam != null)
                {
                    if ((decimal)m_CountParam.Max / (decimal)m_CountParam.Resolution != 0)
                    {
                        stCount = (decimal)m_CountParam.Value/(decimal)m_CountParam.Resolution + "/" + (decimal)m_CountParam.Max/(decimal)m_CountParam.Resolution;
                    }
                }
                m_lblProgress.Text = stNewValue + " " + stCount;
            }
        }

        /// <summary>
        /// Fires when the count changes. It rebuilds the whole progress label, reading the current
        /// percent from m_Param.Value, so both parts stay in step.
        /// </summary>
        public virtual void parameterCountValueChanged(Int64 Id, Object value)
        {
            // Needs m_Param as well as a boxed Int64 count value; without a progress parameter a
            // count change leaves the label as it is.
            if (m_Param != null && value is Int64)
            {
                Int64 newValue = (Int64)((decimal)m_Param.Value/(decimal)m_Param.Resolution);
                string stNewValue = newValue.ToString() + "%";
                string stCount = "";
                if (m_CountParam != null)
                {
                    if ((decimal)m_CountParam.Max / (decimal)m_CountParam.Resolution != 0)
                    {
                        stCount = (decimal)m_CountParam.Value/(decimal)m_CountParam.Resolution + "/" + (decimal)m_CountParam.Max / (decimal)m_CountParam.Resolution;
                    }
                }
                m_lblProgress.Text = stNewValue + " " + stCount;
            }
        }

        /// <summary>
        /// Replaces the title label with the notified value's text. It requires m_Param to be set
        /// and ignores a null value.
        /// </summary>
        public virtual void parameterTitleValueChanged(Int64 Id, Object value)
        {
            if (m_Param != null && value != null)
            {
                string strTitle = value.ToString();
                m_lblTitle.Text = strTitle;
            }
        }

        /// <summary>
        /// Works like the title handler, but for the comment label, and has the same m_Param and
        /// null checks.
        /// </summary>
        public virtual void parameterCommentValueChanged(Int64 Id, Object value)
        {
            if (m_Param != null && value != null)
            {
                string strComment = value.ToString();
                m_lblComment.Text = strComment;
            }
        }
        #endregion
    }
}
