/*
 * Shows a dialog where two radio-button controls pick the two operands of a trace calculation,
 * which are then sent to the document as one control message. SetParameter loads each control's
 * parameter list from ViewParamLib for the active trace. It also attaches one handler to both
 * controls and disables, on each side, the value chosen on the other. OnChangeSelectButton keeps
 * the two choices distinct as the selection changes. Set, or function key 7, packs both values
 * into an array, sends it through the platform and closes the dialog. Cancel closes without
 * sending.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AppRemoting;
using AppMainPlatform;
using OSACustomControl;
using OsaClassLibrary;
using DCntlLibraryCs.OsaBL;

namespace OsaView
{
	public class TraceFormulaDialog : SaBaseDialog
	{
		private FocusOut m_btnCancel;
		private FocusOut m_BtnSet;

		/// <summary>
		/// The ID of this list is compared with the sender in OnChangeSelectButton to tell which
		/// control raised the change.
		/// </summary>
		private ViewParamList trace1Param;
		private ViewParamList trace2Param;
		private GroupBox groupBox1;
		private Button button1;
		private OSACustomRadioCtrl m_RdoTrace2;
		private OSACustomRadioCtrl m_RdoTrace1;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public TraceFormulaDialog(EventCollection events, Platform platform, MenuInfo menu)
															: base(events, platform, menu)
		{
            base.TitleString = "Calculation";
			InitializeComponent();

			// This must follow InitializeComponent, because it calls into the radio controls
			// created there.
			SetParameter();
		} // public TraceFormulaDialog()

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.button1 = new FocusOut();
			this.m_btnCancel = new FocusOut();
			this.m_BtnSet = new FocusOut();
			this.m_RdoTrace1 = new OSACustomRadioCtrl();
			this.m_RdoTrace2 = new OSACustomRadioCtrl();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_lblIcon
			// 
			this.m_lblIcon.Name = "m_lblIcon";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.button1);
			this.groupBox1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox1.ForeColor = System.Drawing.Color.White;
			this.groupBox1.Location = new System.Drawing.Point(16, 104);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(516, 48);
			this.groupBox1.TabIndex = 22;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Calculation";
			// 
			// button1
			// 
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.button1.Location = new System.Drawing.Point(8, 16);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(50, 24);
			this.button1.TabIndex = 0;
			this.button1.TabStop = false;
			this.button1.Text = "-";
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.BackColor = System.Drawing.Color.Silver;
			this.m_btnCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_btnCancel.Location = new System.Drawing.Point(440, 232);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(88, 28);
			this.m_btnCancel.TabIndex = 27;
			this.m_btnCancel.Text = "Cancel";
			this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
			// 
			// m_BtnSet
			// 
			this.m_BtnSet.BackColor = System.Drawing.Color.Silver;
			this.m_BtnSet.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_BtnSet.Location = new System.Drawing.Point(344, 232);
			this.m_BtnSet.Name = "m_BtnSet";
			this.m_BtnSet.Size = new System.Drawing.Size(88, 28);
			this.m_BtnSet.TabIndex = 26;
			this.m_BtnSet.Text = "Set";
			this.m_BtnSet.Click += new System.EventHandler(this.m_BtnSet_Click);
			// 
			// m_RdoTrace1
			// 
			this.m_RdoTrace1.BackColor = System.Drawing.Color.Black;
			this.m_RdoTrace1.ButtonWidth = 50;
			this.m_RdoTrace1.EventsCol = null;
			this.m_RdoTrace1.ForeColor = System.Drawing.Color.White;
			this.m_RdoTrace1.Location = new System.Drawing.Point(16, 32);
			this.m_RdoTrace1.Name = "m_RdoTrace1";
			this.m_RdoTrace1.SetValue = ((long)0);
			this.m_RdoTrace1.Size = new System.Drawing.Size(528, 64);
			this.m_RdoTrace1.TabIndex = 28;
			// 
			// m_RdoTrace2
			// 
			this.m_RdoTrace2.BackColor = System.Drawing.Color.Black;
			this.m_RdoTrace2.ButtonWidth = 50;
			this.m_RdoTrace2.EventsCol = null;
			this.m_RdoTrace2.ForeColor = System.Drawing.Color.White;
			this.m_RdoTrace2.Location = new System.Drawing.Point(16, 160);
			this.m_RdoTrace2.Name = "m_RdoTrace2";
			this.m_RdoTrace2.SetValue = ((long)0);
			this.m_RdoTrace2.Size = new System.Drawing.Size(520, 64);
			this.m_RdoTrace2.TabIndex = 29;
			// 
			// TraceFormulaDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(552, 272);
			this.Controls.Add(this.m_RdoTrace2);
			this.Controls.Add(this.m_RdoTrace1);
			this.Controls.Add(this.m_btnCancel);
			this.Controls.Add(this.m_BtnSet);
			this.Controls.Add(this.groupBox1);
			this.Name = "TraceFormulaDialog";
			this.Controls.SetChildIndex(this.groupBox1, 0);
			this.Controls.SetChildIndex(this.m_BtnSet, 0);
			this.Controls.SetChildIndex(this.m_btnCancel, 0);
			this.Controls.SetChildIndex(this.m_RdoTrace1, 0);
			this.Controls.SetChildIndex(this.m_RdoTrace2, 0);
			this.Controls.SetChildIndex(this.m_lblIcon, 0);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void SetParameter()
		{
			ViewParamLib paramLib = ViewParamLib.GetInstance();
			// The cast expects the library to return a ViewParamList; any other type throws here.
			trace1Param = (ViewParamList)paramLib.GetParamCaluclateTrace1(TraceIndex.Active);
			m_RdoTrace1.SetParameter(SaPlatform, trace1Param);

			trace2Param = (ViewParamList)paramLib.GetParamCaluclateTrace2(TraceIndex.Active);
			m_RdoTrace2.SetParameter(SaPlatform, trace2Param);
            // The handlers are attached only after both controls are loaded, so any selection
            // events raised while loading never reach OnChangeSelectButton.
            m_RdoTrace1.SelectButtonChanged += new SelectButtonChangedEventHandler(OnChangeSelectButton);
            m_RdoTrace2.SelectButtonChanged += new SelectButtonChangedEventHandler(OnChangeSelectButton);
            // Runs after both SetParameter calls so each side's starting value is blocked on the
            // other side.
            m_RdoTrace2.SetEnabled(m_RdoTrace1.SetValue, false);
            m_RdoTrace1.SetEnabled(m_RdoTrace2.SetValue, false);
		}

        /// <summary>
        /// ファンクションキー５
        /// </summary>
        public override void OnDialogFunctionButton5_Down()
        {
            base.OnDialogFunctionButton5_Down();
            // Enter goes to whichever control has focus.
            SendKeys.SendWait("{ENTER}");
        }

        /// <summary>
        /// ファンクションキー７
        /// </summary>
        public override void OnDialogFunctionButton7_Down()
        {
            base.OnDialogFunctionButton7_Down();
            // Sends the selection and closes the dialog, the same as clicking Set.
            m_BtnSet_Click(null, null);
        }

		private void m_BtnSet_Click(object sender, EventArgs e)
		{
            // Index 0 is the first operand and index 1 the second.
            long[] set = new long[2];
            set[0] = m_RdoTrace1.SetValue;
            set[1] = m_RdoTrace2.SetValue;
            DocMsg msg = new DocMsg();
			msg.SaDocMsgKind = DocMsgKind.CONTROL;
            // The message carries the control's SetValue pair as its object, with the formula type
            // cast to the document message type.
            msg.Type = (DocMsgType)OSADocMsgAppCtrl_Type.OSA_CTRL_FORMULA;
            msg.Obj = set;
            SaPlatform.SendToDocument(msg);
			// The dialog closes right after the message is sent.
			this.Close();
		}

		private void m_btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void OnChangeSelectButton( object sender, EventArgs e )
		{
			// The sender here is the parameter ID as a boxed long, not the control, so any other
			// sender type makes this cast throw. Any ID other than trace 1's is handled as trace
			// 2.
			if ((long)sender == trace1Param.ID)
			{
				// Free the value this side held before, then block its new one, so each value is
				// chosen on one side only. If the old and new values match, this order still
				// leaves the value blocked.
				long lastValue = m_RdoTrace1.LastValue;
				m_RdoTrace2.SetEnabled(lastValue, true);

				long newValue = m_RdoTrace1.SetValue;
				m_RdoTrace2.SetEnabled(newValue, false);
			}
			else
			{
				long lastValue = m_RdoTrace2.LastValue;
				m_RdoTrace1.SetEnabled(lastValue, true);

				long newValue = m_RdoTrace2.SetValue;
				m_RdoTrace1.SetEnabled(newValue, false);
			}

		}
	}
}
