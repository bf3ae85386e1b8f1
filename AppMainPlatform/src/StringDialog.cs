using System;
using System.Drawing;
using System.Windows.Forms;

namespace AppMainPlatform
{
	/// <summary>
	/// Character palette of the text entry dialogs, for entry with the arrow keys and the knob:
	/// a grid of PalletState.numOfLine cells per row holding letters, digits, symbols and the
	/// edit codes "Space", "BS", "Clear" and the dialog's end code.
	/// </summary>
	public class CharacterPallet : Control
	{
		private const string Characters = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789!#$%&'()-=^~@_";
		private readonly string[] m_Codes;
		private int m_Current;

		public event EventHandler CodeSelected;

		public CharacterPallet(string endCode)
		{
			m_Codes = new string[(int)PalletState.endChar - (int)PalletState.topChar + 1];
			for (int i = 0; i < Characters.Length; i++)
				m_Codes[i] = Characters[i].ToString();
			m_Codes[Characters.Length] = "Space";
			m_Codes[Characters.Length + 1] = "BS";
			m_Codes[Characters.Length + 2] = "Clear";
			m_Codes[Characters.Length + 3] = endCode;
			Size = new Size((int)PalletState.numOfLine * (int)PalletState.cellWidth + 1,
				(m_Codes.Length + (int)PalletState.numOfLine - 1) / (int)PalletState.numOfLine * (int)PalletState.cellHeight + 1);
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

		/// <summary>The code of the selected cell.</summary>
		public string CurrentCode()
		{
			return m_Codes[m_Current];
		}

		/// <summary>Moves the selection by columns and rows; it wraps around the palette.</summary>
		public void Move(int columns, int rows)
		{
			int index = m_Current + columns + rows * (int)PalletState.numOfLine;
			m_Current = ((index % m_Codes.Length) + m_Codes.Length) % m_Codes.Length;
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			int index = e.Y / (int)PalletState.cellHeight * (int)PalletState.numOfLine + e.X / (int)PalletState.cellWidth;
			if (index < m_Codes.Length)
			{
				m_Current = index;
				Invalidate();
				if (CodeSelected != null)
					CodeSelected(this, EventArgs.Empty);
			}
			base.OnMouseDown(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			for (int i = 0; i < m_Codes.Length; i++)
			{
				Rectangle cell = new Rectangle(i % (int)PalletState.numOfLine * (int)PalletState.cellWidth,
					i / (int)PalletState.numOfLine * (int)PalletState.cellHeight, (int)PalletState.cellWidth, (int)PalletState.cellHeight);
				e.Graphics.FillRectangle(i == m_Current ? Brushes.Navy : Brushes.White, cell);
				e.Graphics.DrawRectangle(Pens.Gray, cell);
				TextRenderer.DrawText(e.Graphics, m_Codes[i].Length == 1 ? m_Codes[i] : m_Codes[i].Substring(0, 2), Font, cell,
					i == m_Current ? Color.White : Color.Black, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
			}
		}
	}

	/// <summary>
	/// Text entry dialog of a string parameter: text is typed on the keyboard or picked on the
	/// character palette (arrow keys move, Enter applies the code); Set (F7, the end code) sends
	/// it to the document, Cancel (F8) closes the dialog.
	/// </summary>
	public class StringDialog : SaBaseDialog
	{
		private ViewParamString m_Param;
		private string m_NoInputMessage = "";
		protected System.Windows.Forms.Label m_lblTitle;
		protected System.Windows.Forms.TextBox m_txtInput;
		private CharacterPallet m_EditPallet;

		public StringDialog()
		{
			InitializeComponent("end");
		}

		public StringDialog(EventCollection events, Platform platform, MenuInfo menu, ViewParamString param)
			: this(events, platform, menu, param, "end")
		{
		}

		protected StringDialog(EventCollection events, Platform platform, MenuInfo menu, ViewParamString param, string endCode)
			: base(events, platform, menu)
		{
			InitializeComponent(endCode);
			m_Param = param;
			if (param != null)
			{
				Text = param.strTitle;
				m_lblTitle.Text = param.strTitle;
				m_txtInput.Text = param.Value;
				if (param.MaxLength > 0)
					m_txtInput.MaxLength = (int)Math.Min(int.MaxValue, param.MaxLength);
			}
			initialize();
		}

		private void InitializeComponent(string endCode)
		{
			this.m_lblTitle = new System.Windows.Forms.Label();
			this.m_txtInput = new System.Windows.Forms.TextBox();
			this.m_EditPallet = new CharacterPallet(endCode);
			this.SuspendLayout();
			// 
			// m_lblTitle
			// 
			this.m_lblTitle.BackColor = System.Drawing.Color.Transparent;
			this.m_lblTitle.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.m_lblTitle.Location = new System.Drawing.Point(16, 36);
			this.m_lblTitle.Name = "m_lblTitle";
			this.m_lblTitle.Size = new System.Drawing.Size(600, 24);
			// 
			// m_txtInput
			// 
			this.m_txtInput.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_txtInput.Location = new System.Drawing.Point(16, 64);
			this.m_txtInput.Name = "m_txtInput";
			this.m_txtInput.Size = new System.Drawing.Size(this.m_EditPallet.Width, 24);
			// 
			// m_EditPallet
			// 
			this.m_EditPallet.Location = new System.Drawing.Point(16, 100);
			this.m_EditPallet.Name = "m_EditPallet";
			this.m_EditPallet.TabStop = false;
			this.m_EditPallet.CodeSelected += new EventHandler(this.m_EditPallet_CodeSelected);
			// 
			// StringDialog
			// 
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ClientSize = new System.Drawing.Size(this.m_EditPallet.Width + 32, this.m_EditPallet.Bottom + 16);
			this.Controls.Add(this.m_EditPallet);
			this.Controls.Add(this.m_txtInput);
			this.Controls.Add(this.m_lblTitle);
			this.Name = "StringDialog";
			this.Controls.SetChildIndex(this.m_lblTitle, 0);
			this.Controls.SetChildIndex(this.m_txtInput, 0);
			this.Controls.SetChildIndex(this.m_EditPallet, 0);
			this.ResumeLayout(false);
		}

		/// <summary>The error text shown when Set is pressed with no text.</summary>
		public string NoInputMessage { get { return m_NoInputMessage; } set { m_NoInputMessage = value; } }
		public CharacterPallet EditPallet { get { return m_EditPallet; } }
		public string InputString { get { return m_txtInput.Text; } set { m_txtInput.Text = value; } }
		public ViewParamString DialogParameter { get { return m_Param; } }

		/// <summary>
		/// The arrow keys move on the palette and Enter applies its code; F7 sets and F8 cancels.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Up: m_EditPallet.Move(0, -1); break;
				case Keys.Down: m_EditPallet.Move(0, 1); break;
				case Keys.Left: m_EditPallet.Move(-1, 0); break;
				case Keys.Right: m_EditPallet.Move(1, 0); break;
				case Keys.Return: ApplyCode(m_EditPallet.CurrentCode()); break;
				case Keys.F7: OnDialogFunctionButton7_Down(); break;
				case Keys.F8: OnDialogFunctionButton8_Down(); break;
				default:
					base.OnKeyDown(e);
					return;
			}
			e.Handled = true;
		}

		public override void OnMouseWheel(object sender, MouseEventArgs eventarg)
		{
			m_EditPallet.Move(-eventarg.Delta / 120, 0);
		}

		private void m_EditPallet_CodeSelected(object sender, EventArgs e)
		{
			ApplyCode(m_EditPallet.CurrentCode());
		}

		/// <summary>Inserts a character at the caret, or runs an edit code.</summary>
		protected virtual void ApplyCode(string code)
		{
			int caret = m_txtInput.SelectionStart;
			string text = m_txtInput.Text;
			if (code.Length == 1 || code == "Space")
			{
				if (text.Length < m_txtInput.MaxLength)
				{
					m_txtInput.Text = text.Insert(caret, code.Length == 1 ? code : " ");
					m_txtInput.SelectionStart = caret + 1;
				}
			}
			else if (code == "BS")
			{
				if (caret > 0)
				{
					m_txtInput.Text = text.Remove(caret - 1, 1);
					m_txtInput.SelectionStart = caret - 1;
				}
			}
			else if (code == "Clear")
			{
				m_txtInput.Text = "";
			}
			else
			{
				OnDialogFunctionButton7_Down();
			}
		}

		/// <summary>Set: sends the text to the document and closes, or reports that it is empty.</summary>
		public override void OnDialogFunctionButton7_Down()
		{
			if (InputString.Length == 0)
			{
				ErrorControlCommon.SendError(m_NoInputMessage, "");
				return;
			}
			if (m_Param != null && SaPlatform != null)
			{
				SaPlatform.SendToDocumentObj(DocMsgKind.SETUP, DocMsgType.SETUP_CHG_PARAM, m_Param.ID, InputString);
				SaPlatform.OutputEventLog(LogWrapperPlatform.EventType.Dialog, "Set", InputString);
			}
			Close();
		}
	}
}
