/*
 * A GroupBox that cannot take focus and, after its normal painting, draws its own gray frame while
 * leaving its leftmost pixel column unpainted.
 */
using System.Drawing;
using System.Windows.Forms;

namespace AppViewBase
{
    public class CustomAppGroupBox : GroupBox
	{
		/// <summary>
		/// Turning off Selectable keeps the box out of focus handling.
		/// </summary>
		public CustomAppGroupBox() : base()
		{
            this.SetStyle(ControlStyles.Selectable, false);
        }

        /// <summary>
        /// 標準の描画に加えて、枠線を描画する
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            //
            // 1つ目の矩形は、隠す範囲をここで計算した矩形で隠す
            //
            Rectangle r = new Rectangle(0,		//指定した矩形の左上の点のx座標
                0,									//指定した矩形の左上の点のｙ座標
                1,		//指定した矩形の幅
                this.Size.Height);			//指定した矩形の高さ


            // 指定した矩形を除外したClippingを作る
            e.Graphics.ExcludeClip(r);

            // 定義しなおす
            Graphics g = e.Graphics;

            // 標準のGroupBoxと同じ描画を行う。
            base.OnPaint(e);

            // Draw the box around the group box
            Pen pen = new Pen(Color.FromArgb(102, 102, 102));
            // For a 200×100 box the frame runs from x 1 to 199 and y 8 to 99, staying inside the
            // control.
            g.DrawRectangle(pen, 1, 8, this.Size.Width - 2, this.Size.Height - 9);
        }
	}
}
