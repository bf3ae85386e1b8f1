using System;
using System.Drawing;
using System.Windows.Forms;

namespace AppMgr
{
	/// <summary>
	/// Small window that tells which CAL measurement is running.
	/// </summary>
	public class ProgressBar : Form
	{
		public Label lblProg;

		public ProgressBar()
		{
			lblProg = new Label();
			lblProg.Dock = DockStyle.Fill;
			lblProg.TextAlign = ContentAlignment.MiddleCenter;
			Controls.Add(lblProg);
			ClientSize = new Size(320, 80);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			ControlBox = false;
			TopMost = true;
		}
	}
}
