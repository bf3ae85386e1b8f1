/*
 * Shows a list-type view parameter as a list of choices and sends the chosen index to the
 * document. The second constructor keeps the parameter only when its type is TypeList. initialize
 * then sets the title, fills the list box from the parameter's list and preselects its current
 * value. The Set button, the Enter key, function button 7 and a double-click all go through
 * m_btnSet_Click, which sends the value, logs it and closes. Cancel and function button 8 only
 * close. Subclasses override SetParameter and the click handlers to change what gets committed.
 */
using AppMainPlatform;
using AppMgrInterface;
using static AppMainPlatform.LogWrapperPlatform;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AppMainPlatform
{
	/// <summary>
	/// Summary description for listDialog.
	/// </summary>
	public class listDialog : SaBaseDialog
	{
        //-------------------------------------------------------------------------
        private ViewParamList m_Param;
        private System.Windows.Forms.Label m_lblTitle;
        private AppMainPlatform.CustomGUI.CustomListBox m_listSel;
        private System.Windows.Forms.Button m_btnSet;
        private System.Windows.Forms.Button m_btnCancel;
        /// <summary>
        /// Dispose releases this container only when it is non-null and disposing is true.
        /// </summary>
        private System.ComponentModel.Container components;
        //-------------------------------------------------------------------------
        //settingfor each other
        #region --- Setter ---
        public System.Windows.Forms.Label lblTitle
        {
            get { return m_lblTitle; }
            set { m_lblTitle = value; }
        }
        public AppMainPlatform.CustomGUI.CustomListBox listSel
        {
            get { return m_listSel; }
            set { m_listSel = value; }
        }
        public ViewParamList Param
        {
            get { return m_Param; }
            set { m_Param = value; }
        }
        #endregion
        //-------------------------------------------------------------------------
        //construction
        #region --- Constructor/Destructor ---
        public listDialog()
		{
			// No parameter is assigned here, so initialize skips the title and list setup and only
			// runs the base initialization.
			InitializeComponent();
			initialize();
		}
		public listDialog(EventCollection events, Platform platform, ParamBaseView param, MenuInfo menu) : base(events, platform, menu)
		{
			InitializeComponent();
			// A parameter of any other type leaves m_Param null, so initialize shows no title or
			// entries and SetParameter returns FAILURE.
			if (param.ParameterType == ParamType.TypeList)
				m_Param = (ViewParamList)param;
			initialize();
		}
		~listDialog()
		{
		}
        //---------------------------------------------------------------------
        public void Terminate(bool disposing)
        {
            // Passes the caller's flag on: true also releases components, while false leaves only
            // the base class disposal.
            Dispose(disposing);
            return;
        }
        //-------------------------------------------------------------------------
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
        #endregion
        //-------------------------------------------------------------------------
        #region --- Component Designer generated code ---
		
		// Required method for Designer support - do not modify
		// the contents of this method with the code editor.
		
        private void InitializeComponent()
        {
            this.m_lblTitle = new System.Windows.Forms.Label();
            this.m_listSel = new AppMainPlatform.CustomGUI.CustomListBox();
            this.m_btnSet = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_lblIcon
            // 
            this.m_lblIcon.Name = "m_lblIcon";
            // 
            // m_lblTitle
            // 
            this.m_lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTitle.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.m_lblTitle.ForeColor = System.Drawing.Color.Black;
            this.m_lblTitle.Location = new System.Drawing.Point(16, 42);
            this.m_lblTitle.Name = "m_lblTitle";
            this.m_lblTitle.Size = new System.Drawing.Size(368, 24);
            this.m_lblTitle.TabIndex = 2;
            this.m_lblTitle.Text = "Title";
            this.m_lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_listSel
            // 
            this.m_listSel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.m_listSel.Location = new System.Drawing.Point(33, 74);
            this.m_listSel.Name = "m_listSel";
            this.m_listSel.Size = new System.Drawing.Size(351, 147);
            this.m_listSel.TabIndex = 3;
            this.m_listSel.DoubleClick += new System.EventHandler(this.m_listSel_DoubleClick_1);
            // 
            // m_btnSet
            // 
            this.m_btnSet.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.m_btnSet.Location = new System.Drawing.Point(176, 254);
            this.m_btnSet.Name = "m_btnSet";
            this.m_btnSet.Size = new System.Drawing.Size(100, 30);
            this.m_btnSet.TabIndex = 20;
            this.m_btnSet.Text = "Set";
            this.m_btnSet.Click += new System.EventHandler(this.m_btnSet_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.m_btnCancel.Location = new System.Drawing.Point(284, 254);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(100, 30);
            this.m_btnCancel.TabIndex = 20;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // listDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(8, 16);
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Controls.Add(this.m_btnSet);
            this.Controls.Add(this.m_listSel);
            this.Controls.Add(this.m_lblTitle);
            this.Controls.Add(this.m_btnCancel);
            this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "listDialog";
            this.Text = "listDoalig";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listDialog_KeyDown);
            this.Controls.SetChildIndex(this.m_btnCancel, 0);
            this.Controls.SetChildIndex(this.m_lblIcon, 0);
            this.Controls.SetChildIndex(this.m_lblTitle, 0);
            this.Controls.SetChildIndex(this.m_listSel, 0);
            this.Controls.SetChildIndex(this.m_btnSet, 0);
            this.ResumeLayout(false);

        }
        #endregion
		//-------------------------------------------------------------------------
		public override void initialize()
		{
			if (m_Param != null)
			{
	            // A fixed title takes priority over strTitle for both the window caption and the
	            // label.
	            if (m_Param.FixedTitleStr != null)
				{
					this.Text = m_Param.FixedTitleStr;
					m_lblTitle.Text = m_Param.FixedTitleStr;
				}
				else
				{
					this.Text = m_Param.strTitle;
					m_lblTitle.Text = m_Param.strTitle;
				}
				// set initial data
				string[] listNames = m_Param.GetList();
				int i;
	            // Each list name is added as an item to a ListItemCollection, which is then bound
	            // as the list box's data source.
	            System.Web.UI.WebControls.ListItemCollection itemsList = new System.Web.UI.WebControls.ListItemCollection();
            	for (i = 0; i < listNames.GetLength(0); i++)
					itemsList.Add(listNames.GetValue(i).ToString());
	            m_listSel.DataSource = itemsList;
				// Preselection happens only for a non-empty list; the parameter's Value is cast to
				// an index, so a Value of 2 selects the third entry.
				if (itemsList.Count > 0)
					m_listSel.SelectedIndex = (Int32)m_Param.Value;
			}
			// The base initialization runs after the list has been populated.
			base.initialize();
		}
		//------------------------------------------------------------------------------
    	protected virtual ReturnStatus SetParameter()
    	{
			ReturnStatus ret = ReturnStatus.FAILURE;
            // Without a parameter or a platform, nothing is sent and FAILURE is returned;
            // otherwise the selected index is sent as the new value for the parameter's ID.
            if (m_Param != null && SaPlatform != null)
                ret = SaPlatform.SendToDocumentVal(DocMsgKind.SETUP, DocMsgType.SETUP_CHG_PARAM, m_Param.ID, m_listSel.SelectedIndex);
            return ret;
    	}
		//----------------------------------------------------------------------
    	// Handling keyDown for this
    	protected virtual void listDialog_KeyDown(object sender, System.Windows.Forms.KeyEventArgs eventarg)
		{
			Keys key = eventarg.KeyCode;
			KeyEvents(key);
		}
        //------------------------------------------------------------------
        // Key eventHandler
        public override void KeyEvents(System.Windows.Forms.Keys key)
		{
			// Enter commits the selection just like the Set button, and the key is still passed to
			// the base handler afterwards.
			if (key == Keys.Return)
        		m_btnSet_Click(null, null);
			base.KeyEvents(key);
		}
		//-------------------------------------------------------------------------
		public override void OnDialogFunctionButton7_Down()
		{
			m_btnSet_Click(null, null);             // set
		}
		//-------------------------------------------------------------------------
		public override void OnDialogFunctionButton8_Down()
		{
			m_btnCancel_Click(null, null);          // cancel
		}
        //-------------------------------------------------------------------------
        private void m_listSel_DoubleClick_1(object sender, System.EventArgs eventarg)
        {
            // A double-click on an entry commits it the same way as the Set button.
            m_btnSet_Click(sender, eventarg);
        }
        //---------------------------------------------------------------------------
        protected virtual void m_btnSet_Click(object sender, System.EventArgs e)
		{
			// The result of SetParameter is not checked here, so the log entry is written and the
			// dialog closes in either case.
			SetParameter();
 			// Log
			string str = "[" + m_listSel.SelectedIndex + "]" + m_listSel.Text;
			SaPlatform.OutputEventLog(EventType.Dialog, "Set", str);
			Close();
		}
		//---------------------------------------------------------------------------
		protected virtual void m_btnCancel_Click(object sender, System.EventArgs e)
		{
			// Closes without sending anything to the document.
			Close();
		}
		//---------------------------------------------------------------------------
	}
}
