using System;


using System.Windows.Forms;

namespace Melvedex.Service.Common
{
	/// <summary>
	/// Shows exceptions in message boxes; the Form overloads first bring the form up so the box is
	/// not hidden behind other windows.
	/// </summary>
	public class CommonOutput
	{
		public CommonOutput()
		{
		}


		// Operation
		public void OutputException(Form Me, Exception Ex)
		{
			// Output full screen to the Main Form  and set topmost
			Me.Show();
			Me.ShowInTaskbar = true;
			Me.WindowState = FormWindowState.Normal;
			// The prior TopMost state is saved and restored after the box closes, so the form only
			// stays topmost for the duration of the message.
			bool b = Me.TopMost;
			if (b == false) {
				Me.TopMost = true;
			}
			// Ex.Source is the caption; it is the assembly or application name unless set when the
			// exception was thrown.
			MessageBox.Show(Me, Ex.Message, Ex.Source);
			Me.TopMost = b;
		}


		public void OutputException(Exception Ex)
		{
			// Output to MessageBox
			MessageBox.Show(Ex.Message, Ex.Source);
		}


		/// <summary>
		/// The callback runs only after the user closes the message box, since MessageBox.Show is
		/// modal.
		/// </summary>
		public void OutputException(Form Me, Exception Ex, CommonMessage.CallBackGUIDisable CallBackGUI)
		{
			// Output full screen to the Main Form  and set topmost
			Me.Show();
			Me.ShowInTaskbar = true;
			Me.WindowState = FormWindowState.Normal;
			bool b = Me.TopMost;
			if (b == false) {
				Me.TopMost = true;
			}
			MessageBox.Show(Me, Ex.Message, Ex.Source);
			Me.TopMost = b;

			// Call GUI disable function
			CallBackGUI();
		}

		/// <summary>
		/// The callback must not be null or the call throws after the message is shown.
		/// </summary>
		public void OutputException(Exception Ex, CommonMessage.CallBackGUIDisable CallBackGUI)
		{
			// Output to MessageBox
			MessageBox.Show(Ex.Message, Ex.Source);

			// Call GUI disable function
			CallBackGUI();
		}

		/// <summary>
		/// Same as the first overload but with a caller-supplied caption instead of Ex.Source.
		/// </summary>
		public void OutputException(Form Me, Exception Ex, string Title)
		{
			// Output full screen to the Main Form  and set topmost
			Me.Show();
			Me.ShowInTaskbar = true;
			Me.WindowState = FormWindowState.Normal;
			bool b = Me.TopMost;
			if (b == false) {
				Me.TopMost = true;
			}
			MessageBox.Show(Me, Ex.Message, Title);
			Me.TopMost = b;
		}

		public void OutputException(Exception Ex, string Title)
		{
			// Output to MessageBox
			MessageBox.Show(Ex.Message, Title);
		}
	}
}
