using System;
using System.Windows.Forms;

namespace AppMainPlatform
{
	/// <summary>
	/// Numeric entry dialog of a parameter: the ten-key, the arrow keys and the knob edit the value
	/// (NumInputControl); a unit key (F1-F5 of the parameter's unit menu), Set (F7, Enter) or the
	/// Set button sends it to the document, Cancel (F8, Esc) closes the dialog.
	/// </summary>
	public class numDialog : SaBaseDialog
	{
        //-------------------------------------------------------------------------
        private ParamBaseView m_Param;
        private System.Windows.Forms.Label m_lblTitle;
        private System.Windows.Forms.Label m_lblUnit;
        private CustomNum m_NumInputControl;
        private System.Windows.Forms.Button m_btnSet;
        private System.Windows.Forms.Button m_btnCancel;
        //-------------------------------------------------------------------------
        #region --- Setter ---
        public CustomNum NumInputControl
        {
            get { return m_NumInputControl; }
        }
        public ParamBaseView Param
        {
            get { return m_Param; }
        }
        #endregion
        //-------------------------------------------------------------------------
        #region --- Constructor ---
        public numDialog()
		{
			InitializeComponent(new CustomNum());
		}
		public numDialog(EventCollection events, Platform platform, ParamBaseView param, MenuInfo menu) : base(events, platform, menu)
		{
			// A value-list parameter is entered through its list of values.
			InitializeComponent(param is ViewParamEntryNumList ? new CustomNumList() : new CustomNum());
			m_Param = param;
			m_NumInputControl.PlatformProp = platform;
			m_NumInputControl.ParamProp = param as ViewParamNum;
			Text = param.strTitle;
			m_lblTitle.Text = param.strTitle;
			if (param is ViewParamNum)
				m_lblUnit.Text = ((ViewParamNum)param).Unit;
			initialize();
		}
        #endregion
        //-------------------------------------------------------------------------
        #region --- Component Designer generated code ---
        private void InitializeComponent(CustomNum numInput)
        {
            this.m_lblTitle = new System.Windows.Forms.Label();
            this.m_lblUnit = new System.Windows.Forms.Label();
            this.m_NumInputControl = numInput;
            this.m_btnSet = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_lblTitle
            // 
            this.m_lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTitle.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.m_lblTitle.ForeColor = System.Drawing.Color.Black;
            this.m_lblTitle.Location = new System.Drawing.Point(16, 36);
            this.m_lblTitle.Name = "m_lblTitle";
            this.m_lblTitle.Size = new System.Drawing.Size(368, 24);
            this.m_lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_NumInputControl
            // 
            this.m_NumInputControl.Location = new System.Drawing.Point(33, 66);
            this.m_NumInputControl.Name = "m_NumInputControl";
            this.m_NumInputControl.Size = new System.Drawing.Size(260, 28);
            // 
            // m_lblUnit
            // 
            this.m_lblUnit.BackColor = System.Drawing.Color.Transparent;
            this.m_lblUnit.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.m_lblUnit.Location = new System.Drawing.Point(300, 66);
            this.m_lblUnit.Name = "m_lblUnit";
            this.m_lblUnit.Size = new System.Drawing.Size(84, 28);
            this.m_lblUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_btnSet
            // 
            this.m_btnSet.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.m_btnSet.Location = new System.Drawing.Point(176, 106);
            this.m_btnSet.Name = "m_btnSet";
            this.m_btnSet.Size = new System.Drawing.Size(100, 30);
            this.m_btnSet.TabStop = false;
            this.m_btnSet.Text = "Set";
            this.m_btnSet.Click += new System.EventHandler(this.m_btnSet_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.m_btnCancel.Location = new System.Drawing.Point(284, 106);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(100, 30);
            this.m_btnCancel.TabStop = false;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // numDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(8, 16);
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(400, 146);
            this.Controls.Add(this.m_btnSet);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_NumInputControl);
            this.Controls.Add(this.m_lblUnit);
            this.Controls.Add(this.m_lblTitle);
            this.Name = "numDialog";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numDialog_KeyDown);
            this.Controls.SetChildIndex(this.m_lblTitle, 0);
            this.Controls.SetChildIndex(this.m_lblUnit, 0);
            this.Controls.SetChildIndex(this.m_NumInputControl, 0);
            this.Controls.SetChildIndex(this.m_btnCancel, 0);
            this.Controls.SetChildIndex(this.m_btnSet, 0);
            this.ResumeLayout(false);
        }
        #endregion
        //------------------------------------------------------------------
        // The keys typed in the dialog; keys of other windows come through the platform.
        private void numDialog_KeyDown(object sender, System.Windows.Forms.KeyEventArgs eventarg)
        {
            KeyEvents(eventarg.KeyCode);
        }
        //------------------------------------------------------------------
        /// <summary>
        /// Enter sets and Escape cancels; every other key goes to the numeric input.
        /// </summary>
        public override void KeyEvents(System.Windows.Forms.Keys key)
		{
			if (key == Keys.Return)
				OnControlSetCancel(SettingStatEnum.StatSet);
			else if (key == Keys.Escape)
				OnControlSetCancel(SettingStatEnum.StatCancel);
			else
				m_NumInputControl.KeyInput(key);
			base.KeyEvents(key);
		}
        //------------------------------------------------------------------
        /// <summary>The knob steps the value instead of moving the focus.</summary>
        public override void OnMouseWheel(object sender, System.Windows.Forms.MouseEventArgs eventarg)
        {
            m_NumInputControl.WheelInput(eventarg.Delta / 120);
        }
        //------------------------------------------------------------------
        /// <summary>
        /// Set sends the value and closes the dialog; cancel only closes it.
        /// </summary>
        protected virtual void OnControlSetCancel(SettingStatEnum Status)
        {
            if (Status == SettingStatEnum.StatSet)
            {
                m_NumInputControl.SetParameterValueToDocument();
                if (SaPlatform != null && SaPlatform.SaEntryInfo != null)
                    SaPlatform.SaEntryInfo.InputStatus = false;
            }
            Close();
        }
        //-------------------------------------------------------------------------
        // F1-F5 are the unit keys: the unit menu stores the unit when its own handler runs,
        // after this one, so the value is sent once the key has been handled.
        public override void OnDialogFunctionButton1_Down() { SetWithUnit(); }
        public override void OnDialogFunctionButton2_Down() { SetWithUnit(); }
        public override void OnDialogFunctionButton3_Down() { SetWithUnit(); }
        public override void OnDialogFunctionButton4_Down() { SetWithUnit(); }
        public override void OnDialogFunctionButton5_Down() { SetWithUnit(); }
        //-------------------------------------------------------------------------
        public override void OnDialogFunctionButton6_Down()
        {
            // Clear
            m_NumInputControl.NumTextLabel.Text = "";
            m_NumInputControl.InputStatus = InputStatEnum.TenkeyInput;
        }
        //-------------------------------------------------------------------------
		public override void OnDialogFunctionButton7_Down()
		{
			OnControlSetCancel(SettingStatEnum.StatSet);
		}
		//-------------------------------------------------------------------------
		public override void OnDialogFunctionButton8_Down()
		{
			OnControlSetCancel(SettingStatEnum.StatCancel);
		}
        //-------------------------------------------------------------------------
        private void SetWithUnit()
        {
            MethodInvoker set = delegate() { OnControlSetCancel(SettingStatEnum.StatSet); };
            if (IsHandleCreated)
                BeginInvoke(set);
            else
                set();
        }
        //---------------------------------------------------------------------------
        private void m_btnSet_Click(object sender, System.EventArgs e)
		{
			OnControlSetCancel(SettingStatEnum.StatSet);
		}
		//---------------------------------------------------------------------------
		private void m_btnCancel_Click(object sender, System.EventArgs e)
		{
			OnControlSetCancel(SettingStatEnum.StatCancel);
		}
	}
}
