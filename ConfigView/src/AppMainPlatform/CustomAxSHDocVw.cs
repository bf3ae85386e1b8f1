/*
 * Hosts the web browser ActiveX control and turns the Up and Down arrow keys into focus moves to
 * the previous or next control, so the browser never sees them, while every other key reaches the
 * base handler. It also carries a Platform reference through SaPlatform and owns a component
 * container that is disposed along with the control.
 */
using System.Windows.Forms;
using System.ComponentModel;
using AxSHDocVw;

namespace AppMainPlatform
{
	public class CustomAxSHDocVw : AxWebBrowser
	{
		private System.ComponentModel.Container components = null;
		private Platform m_Platform = null;

		public CustomAxSHDocVw()
		{
			//この呼び出しは、Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();
		}

		public CustomAxSHDocVw(Platform platform, ViewParamInteger param)
		{
			//この呼び出しは、Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();
		}

		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}


		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		public Platform SaPlatform
		{
			get
			{
				return m_Platform;
			}
			set
			{
				m_Platform = value;
			}
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			return base.ProcessDialogKey(keyData);
		}

		//-------------
		// OnKeyDown
		//-------------
		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Stays true only for keys other than Up and Down, so only those other keys reach
			// base.OnKeyDown.
			bool bRet = true;

			switch(e.KeyCode)
			{
				case Keys.Up:
					// Moves backwards through tab-stop controls, including nested ones, and wraps
					// from the first control to the last.
					SelectNextControl(this, false, true, true, true);
					bRet = false;
					break;

				case Keys.Down:
					SelectNextControl(this, true, true, true, true);
					bRet = false;
					break;

			}

			if (bRet == true)
			{
				base.OnKeyDown(e);
			}
		}
	}
}
