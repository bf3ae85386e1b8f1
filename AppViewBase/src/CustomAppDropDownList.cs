/*
 * An owner-drawn drop-down list that paints each item's text centered vertically in its bounds. In
 * the closed edit area it shows the item at DecideParamIndex, the last index that was set
 * successfully, rather than the index passed with the draw event. When the control is disabled,
 * the text is drawn in the system gray text color instead of the event's foreground color.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AppMainPlatform.CustomGUI;
using AppMainPlatform;


namespace AppViewBase
{
    public class CustomAppDropDownList : CustomDropDownList
	{
		/// <summary>
		/// Created in InitializeComponent and disposed in Dispose together with the control.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CustomAppDropDownList()
		{
			// この呼び出しは , Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();
		}

        public CustomAppDropDownList(Platform platform, ViewParamList param)
            : base(platform, param)
		{
			// この呼び出しは , Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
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
            components = new System.ComponentModel.Container();
        }
		#endregion

        /// <summary>
        /// 描画（特に描画位置を調整）
        /// Enabled状態の場合に表示する色をデフォルトの色に定義しなおす
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // DropDownListBoxであっても、通常の描画を行う
            e.DrawBackground();

            // The edit area takes its text from DecideParamIndex, list rows from e.Index; a
            // negative index in either case draws an empty string instead of throwing.
            String menu;

            // DropDownListBoxであったら
            if ((DrawItemState.ComboBoxEdit & e.State) == DrawItemState.ComboBoxEdit)
            {
                // 選択している項目が分からない場合（コード実行時に項目が選択されていない等）にエラーを起こさなくする
                if (-1 < DecideParamIndex)
                {
                    // DecideParamIndexは、最後に正常に設定された値を保持している
                    menu = Items[DecideParamIndex].ToString();
                }
                else
                {
                    menu = "";
                }
            }
            else
            {
                // 選択している項目が分からない場合（コード実行時に項目が選択されていない等）にエラーを起こさなくする
                if (-1 < e.Index)
                {
                    menu = Items[e.Index].ToString();
                }
                else
                {
                    menu = "";
                }
            }

            // Chosen by the control's Enabled state, not by the item's own draw state.
            Color c;
        
            if (Enabled == true)
            {
                //Enableの場合には、指定された色で
                c = e.ForeColor;
            }
            else
            {
                //Disableの場合には、色を変更する
                c = SystemColors.GrayText;
            }

            // A new brush per item, disposed below; the offset computed next centers the text,
            // e.g. bounds height 20 and measured text height 14 give an offset of 3.
            Brush b = new SolidBrush(c);

            // 表示するテキストを上下中央に配置するための、
            // ドローするテキストの上下位置を指定 
            float h = (e.Bounds.Height - e.Graphics.MeasureString(menu, Font).Height) / 2;

            // Menu表示
            e.Graphics.DrawString(menu, Font, b, e.Bounds.X, e.Bounds.Y + h);

            b.Dispose();

            // The focus rectangle is drawn last, on top of the text.
            e.DrawFocusRectangle();
        }
    }
}
