/*
 * An EnhancedNumericUpDown that adds only a designer component container, created in
 * InitializeComponent and disposed with the control.
 */
using System.ComponentModel;
using System.Windows.Forms;
using AppMainPlatform.CustomGUI;
using AppMainPlatform.CustomGUI.NumericUpDown;

namespace AppViewBase
{
    public class CustomAppNumUpDown : AppMainPlatform.CustomGUI.NumericUpDown.EnhancedNumericUpDown
	{
		private System.ComponentModel.IContainer components = null;

		public CustomAppNumUpDown()
		{
			// この呼び出しは , Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container is disposed only on an explicit dispose, not during finalization.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
            components = new System.ComponentModel.Container();
        }
		#endregion
	}
}
