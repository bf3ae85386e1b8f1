/*
 * A tab control that reroutes arrow keys. When the form's active control is named tabControl1, Up
 * and Down move focus to the previous or next control instead of changing tabs. Any arrow key
 * pressed with both Shift and Ctrl skips the base key handling entirely. ProcessKeyEventArgs sees
 * the raw key messages before this and reports F4 and Shift+Ctrl+arrow messages as handled.
 * Exceptions raised in OnKeyDown are caught and dropped.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace AppMainPlatform
{
	public class CustomTabControl : TabControl
	{
		//-------------
		// コンポーネント
		//-------------
		private System.ComponentModel.Container components = null;

		//-------------
		// プラットフォーム
		//-------------
		private Platform		m_Platform = null;

		//
		// コンストラクタ
		//
		public CustomTabControl()
		{
			//この呼び出しは、Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();
		}

		//
		// コンストラクタ
		//
		public CustomTabControl(Platform platform, ViewParamInteger param)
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

		//---------
		// InitializeComponent
		//---------
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		//-------------
		// プラットフォーム
		//-------------
		public Platform SaPlatform
		{
			get {return m_Platform;} 
			set {m_Platform = value;}
		}

		//-------------
		// OnKeyDown
		//-------------
		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Set to false once the key has been dealt with here, so that base.OnKeyDown is
			// skipped.
			bool bRet = true;

			// 例外
			try
			{
				//
				// キー操作
				//
				if ((e.KeyCode == Keys.Up)	||
					(e.KeyCode == Keys.Down)	||
					(e.KeyCode == Keys.Left) ||
					(e.KeyCode == Keys.Right))
				{
					// Both Shift and Ctrl must be held. Shift alone or Ctrl alone still falls
					// through to the focus and base handling below.
					if (((Control.ModifierKeys & Keys.Shift) != 0) &&
						((Control.ModifierKeys & Keys.Control) != 0))
					{
						bRet = false;
					}
				}

				//
				// 親コンテナがとっても操作はさせない
				// 
				if (bRet == true)
				{
					// A null Parent, form or active control throws here. The catch below then
					// drops the key, and the base handler is skipped.
					Form form = Parent.FindForm();

					// The name of the active control is checked, not this instance, so focus only
					// moves when that name matches.
					if (form.ActiveControl.Name.CompareTo("tabControl1") == 0)
					{
						switch(e.KeyCode)
						{
							case Keys.Up:
								SelectNextControl(this, false, true, true, true);
								bRet = false;
								break;

							case Keys.Down:
								SelectNextControl(this, true, true, true, true);
								bRet = false;
								break;
						}
					}
				}

				//
				// 親の処理
				//
				if (bRet == true)
				{
					base.OnKeyDown(e);
				}
			}
			catch(Exception ex)
			{
				string str = ex.Message;
			}
		}

		//-------------
		// ProcessKeyEventArgs
		//-------------
		protected override bool ProcessKeyEventArgs(ref Message m)
		{
			// 256 and 257 are the Win32 key-down and key-up messages; other messages go straight
			// to the base.
			if (m.Msg == 256 || m.Msg == 257)
			{
				// F4
				if (m.WParam.ToInt32() == 115)
				{
					base.ProcessKeyEventArgs(ref m);
					// Returns true whatever the base returned, so the message counts as handled
					// after the base has raised its key events.
					return true;
				}
				// These are the virtual-key codes of the four arrow keys checked in OnKeyDown.
				if (	(m.WParam.ToInt32() == 38) ||
						(m.WParam.ToInt32() == 40) ||
						(m.WParam.ToInt32() == 37) ||
						(m.WParam.ToInt32() == 39))
				{
					if(((Control.ModifierKeys & Keys.Shift) != 0) &&
						((Control.ModifierKeys & Keys.Control) != 0))
					{
						base.ProcessKeyEventArgs(ref m);
						return true;
					}
				}
			}
			return base.ProcessKeyEventArgs(ref m);
		}
	}
}
