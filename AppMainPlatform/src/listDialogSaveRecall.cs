/*
 * Specializes the list dialog for choosing a save/recall drive. FileControl turns the selected
 * entry into a drive index, which is stored in the parameter, copied onto a parent-menu button's
 * text and sent to the document. The selection shown at startup is remembered, so Escape, Cancel,
 * function button 8, or closing without a successful Set restores that drive. m_IsSetMenuForNext
 * records whether a commit or restore has already happened, and OnClosing checks it before
 * restoring. Because the base constructor calls the overridden initialize, the list is filled
 * during base construction and again from these constructors.
 */
using AppMainPlatform;
using static AppMainPlatform.LogWrapperPlatform;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AppMainPlatform
{
	/// <summary>
	/// Summary description for listDialogSaveRecall.
	/// </summary>
	public class listDialogSaveRecall : listDialog
	{
        //-------------------------------------------------------------------------
        protected int m_InitialSelectedIndex;           // for escape function
        /// <summary>
        /// Starts false in initialize and becomes true after a successful SetParameter or a
        /// restore; OnClosing restores the initial drive only while it is false.
        /// </summary>
        protected bool m_IsSetMenuForNext;              // for lock button-event from parent menu
        protected MenuInfo m_menuParent;                // Parent Menu
        /// <summary>
        /// The button whose text is replaced with the parameter's title whenever a drive is set or
        /// restored.
        /// </summary>
        protected ButtonInfo m_CurrentButton;
        //
        //-------------------------------------------------------------------------
        //settings for other classes
        #region --- Setter ---
        public int InitialSelectedIndex
        {
            get { return m_InitialSelectedIndex; }
            set { m_InitialSelectedIndex = value; }
        }
        public bool IsSetMenuForNext
        {
            get { return m_IsSetMenuForNext; }
            set { m_IsSetMenuForNext = value; }
        }

        //
        // Save / Recall use members
        public MenuInfo MenuParent
        {
            get { return m_menuParent; }
            set { m_menuParent = value; }
        }
        public ButtonInfo CurrentButton
        {
            get { return m_CurrentButton; }
            set { m_CurrentButton = value; }
        }
        #endregion
        //-------------------------------------------------------------------------
        //construction
        #region --- Constructor/Destructor ---
        public listDialogSaveRecall(EventCollection events, Platform platform, ParamBaseView param, MenuInfo menu, MenuInfo menuParent) : base(events, platform, param, menu)
		{
			m_menuParent = menuParent;
			// When no button is given, the parent menu's first button is the one that gets
			// relabelled.
			m_CurrentButton = menuParent.Button1;
			// The base constructor has already run the base designer setup and this class's
			// initialize; these calls apply this form's own layout and fill the list again.
			InitializeComponent();
			initialize();
		}
		//
		// Save / Recall use constructor
		public listDialogSaveRecall(EventCollection events, Platform platform, ParamBaseView param, MenuInfo menu, MenuInfo menuParent, ButtonInfo currentButton) : base(events, platform, param, menu)
		{
			m_menuParent = menuParent;
			m_CurrentButton = currentButton;
			InitializeComponent();
			initialize();
		}
		//---------------------------------------------------------------------------
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}
        #endregion
		//---------------------------------------------------------------------------
		protected override void OnClosing(CancelEventArgs e)
		{
			SaPlatform.OutputEventLog(EventType.Dialog, "ListDlg", "OnClosing <in>");
			// Closing without a committed or restored selection reverts the parameter to the drive
			// shown when the dialog opened, for example after a failed Set.
			if (m_IsSetMenuForNext == false)
				KeyEventEscape();
			SaPlatform.OutputEventLog(EventType.Dialog, "ListDlg", "OnClosing <out>");
			base.OnClosing(e);
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // listDialogSaveRecall
            // 
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "listDialogSaveRecall";
            this.Text = "listDoalig";
            this.ResumeLayout(false);

        }
        #endregion
        //----------------------------------------------------
        public override void initialize()
		{
			if (Param != null)
			{
	            // Cleared on each initialization so the dialog starts uncommitted.
	            m_IsSetMenuForNext = false;
				this.Text = Param.strTitle;
				lblTitle.Text = Param.strTitle;
				// set initial data
				string[] listNames = Param.GetList();
				int i;
	            System.Web.UI.WebControls.ListItemCollection itemsList = new System.Web.UI.WebControls.ListItemCollection();
            	for (i = 0; i < listNames.GetLength(0); i++)
					itemsList.Add(listNames.GetValue(i).ToString());
				listSel.DataSource = itemsList;
				if (itemsList.Count > 0)
					listSel.SelectedIndex = (Int32)Param.Value;
				// KeyEventEscape restores this index later; a negative value turns the restore
				// off.
				m_InitialSelectedIndex = listSel.SelectedIndex; // for escape function
			}
			// This calls listDialog.initialize, which repopulates the list and may replace the
			// title with FixedTitleStr before the platform base initialization.
			base.initialize();
		}
		//------------------------------------------------------------------------------
    	protected override ReturnStatus SetParameter()
    	{
			ReturnStatus ret = ReturnStatus.FAILURE;
			long driveIndex = listSel.SelectedIndex;
			// The list position is converted into a drive index over all drives, using the entry
			// text and its position.
			driveIndex = FileControl.GetDriveIndexFromListToAll(listSel.Text, (int)driveIndex);
			// If the drive is missing or the index is negative, the no-disk error is raised and
			// FAILURE is returned without marking a commit, so the Close that follows in
			// m_btnSet_Click restores the initial drive.
			if (FileControl.IsExistDriveForListBox(listSel.Text) == false || driveIndex < 0)
			{
				ErrorControlCommon.SendError(ErrorCode.SaveRecall_NoDisk);
				return ret;
			}
			// The parameter is updated first, and the button text is then taken from the
			// parameter's title.
			FileControl.SetSelectedDriveInfo(Param, driveIndex);
			m_CurrentButton.ButtonText = Param.strTitle;
            if (Param != null)
                ret = SaPlatform.SendToDocumentVal(DocMsgKind.SETUP, DocMsgType.SETUP_CHG_PARAM, Param.ID, driveIndex);
			// Marks the commit so that OnClosing does not restore the initial drive.
			m_IsSetMenuForNext = true;
            return ret;
    	}
		//----------------------------------------------------------------------
    	// Handling keyDown for this
		protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData)
		{
			// Escape restores the initial drive and closes; the key is then still passed on to the
			// base processing.
			if (keyData == Keys.Escape)
			{
				KeyEventEscape();
				Close();
			}
			return base.ProcessDialogKey(keyData);
		}
		//---------------------------------------------------------------------------
		protected virtual void KeyEventEscape()
		{
			// Runs only with a platform and a non-negative remembered index. The entry text at
			// that index goes through StringControl and FileControl to get a drive index, as in
			// SetParameter, but nothing is sent to the document.
			if (SaPlatform != null && m_InitialSelectedIndex >= 0)
			{
				string str = Param.GetList()[m_InitialSelectedIndex];
				long driveIndex = FileControl.GetDriveIndexFromListToAll(StringControl.GetByteStringFromStartContinue(str, -1), m_InitialSelectedIndex);
				FileControl.SetSelectedDriveInfo(Param, driveIndex);
				m_CurrentButton.ButtonText = Param.strTitle;
				// Marking the restore keeps OnClosing from repeating it.
				m_IsSetMenuForNext = true;
			}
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
		private void listSel_DoubleClick_1(object sender, System.EventArgs eventarg)
		{
			// Commits through m_btnSet_Click, like the base double-click handler.
			m_btnSet_Click(sender, eventarg);
		}
		//---------------------------------------------------------------------------
		protected override void m_btnCancel_Click(object sender, System.EventArgs e)
		{
			// Cancel and function button 8 both restore the initial drive before closing.
			KeyEventEscape();
			Close();
		}
		//---------------------------------------------------------------------------
	}
}
