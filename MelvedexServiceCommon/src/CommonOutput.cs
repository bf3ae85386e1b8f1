/*
 * Shows an exception's message in a message box, either on its own or over a given form. Overloads
 * add an optional custom caption and an optional callback run after the box closes.
 */
using System;
using System.Windows.Forms;

namespace Melvedex.Service.Common
{
	public class CommonOutput
	{
		public	CommonOutput() {}
	
		/// <summary>
		/// Restores the form to a shown, normal, taskbar-visible window and makes it TopMost for
		/// the duration of the blocking MessageBox.Show, which the form owns. Only TopMost is put
		/// back afterwards; the other three changes remain.
		/// </summary>
		public	void	OutputException(Form Me, Exception Ex)
		{
			Me.Show();
			Me.ShowInTaskbar = true;
			Me.WindowState = FormWindowState.Normal;
			bool	prevTopMost = Me.TopMost;
			if (prevTopMost == false) {
				Me.TopMost = true;
			}
			MessageBox.Show(Me, Ex.Message, Ex.Source);
			Me.TopMost = prevTopMost;
		}
		
		public	void	OutputException(Exception Ex)
		{
			MessageBox.Show(Ex.Message, Ex.Source);
		}
		
		public	void	OutputException(Form Me, Exception Ex, CommonMessage.CallBackGUIDisable CallBackGUI)
		{
			Me.Show();
			Me.ShowInTaskbar = true;
			Me.WindowState = FormWindowState.Normal;
			bool	prevTopMost = Me.TopMost;
			if (prevTopMost == false) {
				Me.TopMost = true;
			}
			MessageBox.Show(Me, Ex.Message, Ex.Source);
			Me.TopMost = prevTopMost;
			
			// Runs only after the box is dismissed, because MessageBox.Show blocks until then.
			CallBackGUI();
		}
		
		public	void	OutputException(Exception Ex, CommonMessage.CallBackGUIDisable CallBackGUI)
		{
			MessageBox.Show(Ex.Message, Ex.Source);
			
			CallBackGUI();
		}
		
		public	void	OutputException(Form Me, Exception Ex, string Title)
		{
			Me.Show();
			Me.ShowInTaskbar = true;
			Me.WindowState = FormWindowState.Normal;
			bool	prevTopMost = Me.TopMost;
			if (prevTopMost == false) {
				Me.TopMost = true;
			}
			MessageBox.Show(Me, Ex.Message, Title);
			Me.TopMost = prevTopMost;
		}
		
		public	void	OutputException(Exception Ex, string Title)
		{
			MessageBox.Show(Ex.Message, Title);
		}
	}
}
