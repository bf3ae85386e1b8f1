/*
 * Shows a selectable list in a CustomListBox under a title label, with Set and Cancel buttons. The
 * Enter key, a double-click on the list and function button 7 all run the Set handler, which logs
 * the selected index and text as a dialog event and then closes the dialog. Cancel and function
 * button 8 only close it. initialize() builds the controls if they are missing, binds the list box
 * to a new empty collection and then runs the base initialization. Subclasses override initialize
 * and the two button handlers to fill the list and act on the choice.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AppMainPlatform;
using static AppMainPlatform.LogWrapperPlatform;
using AppMainPlatform.CustomGUI;
using System.Web.UI.WebControls;

namespace AppViewBase
{
	/// <summary>
	/// Summary description for listDialog.
	/// </summary>
    public class BaseListDialog : SaBaseDialog
    {
        /// <summary>
        /// A null m_listSel is the sign that InitializeComponent has not run yet; both constructors
        /// and initialize() test it.
        /// </summary>
        private CustomListBox m_listSel;
        private System.Windows.Forms.Label m_lblTitle;
        private System.Windows.Forms.Button m_btnSet;
        private System.Windows.Forms.Button m_btnCancel;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Replaced with a new empty collection on each initialize() call, so any items bound
        /// earlier are dropped.
        /// </summary>
        private ListItemCollection m_ListBoxData;

        #region プロパティ
        public System.Windows.Forms.Label lblTitle
        {
            get
            {
                return m_lblTitle;
            }
            set
            {
                m_lblTitle = value;
            }
        }

        public CustomListBox listSel
        {
            get
            {
                return m_listSel;
            }
            set
            {
                m_listSel = value;
            }
        }

        /// <summary>
        /// Reads and writes the list box selection directly; -1 means no item is selected.
        /// </summary>
        public int SelectIndex
        {
            get
            {
                return m_listSel.SelectedIndex;
            }
            set
            {
                m_listSel.SelectedIndex = value;
            }
        }
        #endregion プロパティ

        #region メソッド
        public BaseListDialog() 
        {
            // initialize() builds the controls only when they do not exist yet.
            InitializeComponent();

            initialize();
        }
		
        public BaseListDialog(EventCollection events, Platform platform, MenuInfo menu)
            : base(events, platform, menu) 
        {
            // Same build as the default constructor, unless the base constructor's initialize()
            // has built the controls already; subclasses then refill the list.
            if (m_listSel == null)
            {
                InitializeComponent();
            }

            initialize();
        }

        /// <summary>
        /// Public entry to the protected Dispose, for callers that hold the dialog only by
        /// reference.
        /// </summary>
        public void Terminate(bool disposing)
        {
            Dispose(disposing);
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            m_lblTitle = new System.Windows.Forms.Label();
            m_listSel = new CustomListBox();
            m_btnSet = new System.Windows.Forms.Button();
            m_btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_lblIcon 
            // 
            this.m_lblIcon.Name = "m_lblIcon";
            // 
            // m_lblTitle
            // 
            this.m_lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTitle.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.m_lblTitle.ForeColor = System.Drawing.Color.Black;
            this.m_lblTitle.Location = new System.Drawing.Point(16, 42);
            this.m_lblTitle.Name = "m_lblTitle";
            this.m_lblTitle.Size = new System.Drawing.Size(368, 24);
            this.m_lblTitle.TabIndex = 2;
            this.m_lblTitle.Text = "Title";
            this.m_lblTitle.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // m_listSel
            // 
            this.m_listSel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.m_listSel.ItemHeight = 16;
            this.m_listSel.Location = new System.Drawing.Point(33, 74);
            this.m_listSel.Name = "m_listSel";
            this.m_listSel.Size = new System.Drawing.Size(351, 148);
            this.m_listSel.TabIndex = 3;
            this.m_listSel.DoubleClick += new System.EventHandler(this.m_listSel_DoubleClick_1);
            // 
            // m_btnSet
            // 
            this.m_btnSet.Location = new System.Drawing.Point(176, 254);
            this.m_btnSet.Name = "m_btnSet";
            this.m_btnSet.Size = new System.Drawing.Size(100, 30);
            this.m_btnSet.TabIndex = 20;
            this.m_btnSet.Text = "Set";
            this.m_btnSet.Click += new System.EventHandler(this.m_btnSet_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Location = new System.Drawing.Point(284, 254);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(100, 30);
            this.m_btnCancel.TabIndex = 20;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // listDialog
            // 
            this.AutoScale = false;
            this.AutoScaleBaseSize = new System.Drawing.Size(8, 16);
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Controls.Add(this.m_btnSet);
            this.Controls.Add(this.m_listSel);
            this.Controls.Add(this.m_lblTitle);
            this.Controls.Add(this.m_btnCancel);
            this.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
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

        /// <summary>
        /// Safe to call more than once: controls are built only on the first call, while the data
        /// source is reset on every call.
        /// </summary>
        public override void initialize()
        {
            if (m_listSel == null)
            {
                InitializeComponent();
            }

            m_ListBoxData = new ListItemCollection();
            m_listSel.DataSource = m_ListBoxData;

            base.initialize();
        }

        /// <summary>
        /// Event handler called when keyboard event have occured in ListBox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventarg"></param>
        protected virtual void listDialog_KeyDown(object sender, KeyEventArgs eventarg)
        {
            Keys key =  eventarg.KeyCode;
            KeyEvents(key);
        }

        /// <summary>
        /// Enter runs the Set handler, which closes the dialog, and the key is then still passed on
        /// to the base class.
        /// </summary>
        public override void KeyEvents(Keys key)
        {
            Keys m_keys = key;
            switch(m_keys)
            {
                case Keys.Enter:
                    // The sender and event args are null here, so overriding handlers must not
                    // depend on them.
                    m_btnSet_Click(null, null);
                    break;
                default:
                    break;
            }    
            base.KeyEvents(key);
        }

        /// <summary>
        /// Function button 7 acts like the Set button.
        /// </summary>
        public override void OnDialogFunctionButton7_Down()
        {
            m_btnSet_Click(null, null);
        }

        /// <summary>
        /// Function button 8 acts like the Cancel button.
        /// </summary>
        public override void OnDialogFunctionButton8_Down()
        {
            m_btnCancel_Click(null, null);
        }


        private void m_listSel_DoubleClick_1(object sender, System.EventArgs eventarg)
        {
            m_btnSet_Click(sender, eventarg);
        }

		/// <summary>
		/// Occures when set button is pushed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>

		protected virtual void m_btnSet_Click(object sender, System.EventArgs e)
		{
            // Builds the log text from index and text, e.g. index 2 with text "USB" gives
            // "[2]USB"; with no selection the index part is "[-1]".
            string temp 
                = "["
                + m_listSel.SelectedIndex 
                + "]"
                + m_listSel.Text;
            // Logging comes before Close, so the selection is recorded while the list still holds
            // it.
            SaPlatform.OutputEventLog(
                EventType.Dialog,
                "Set",
                temp);
			
			// Close listDialog.
			Close();
		}

		/// <summary>
		/// Occures when cancel button is pushed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void m_btnCancel_Click(object sender, System.EventArgs e)
		{
			// Close listDialog.
			Close();
		}
		#endregion メソッド
	}
}
