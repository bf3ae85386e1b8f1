/*
 * Two-state image button: the constructor loads a normal and a pushed bitmap from the
 * FuncMenuWindow resources, a left press switches to the pushed image and release switches back,
 * and each paint resizes the control to the current bitmap. The parameterless constructor loads no
 * images, so such a button paints only what the base button draws.
 */
using System;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;

namespace ButtonControlLibrary
{
    public class ButtonBase : NoFocusButton
    {
        #region Enum
        /// <summary>
        /// The values are used as indexes into m_ButtonImage, so they must stay 0 and 1.
        /// </summary>
        [FlagsAttribute()]
        public enum ButtonImage
        {
            Normal          = 0,
            Pushed          = 1,
        };
        #endregion Enum

        #region  local variable
        Bitmap[]            m_ButtonImage;
        ButtonImage         m_Status;
        #endregion

        public ButtonBase()
        {
        }

        /// <summary>
        /// 破棄
        /// </summary>
        ~ButtonBase()
        {

        }
        #region Generate
        public ButtonBase(string normal, string push)
        {
            ResourceManager rm      = new ResourceManager("ButtonControlLibrary.FuncMenuWindow", typeof(FunctionButton).Assembly);
            m_ButtonImage           = new Bitmap[2];

            m_ButtonImage[0]        = (Bitmap)rm.GetObject(normal);
            m_ButtonImage[1]        = (Bitmap)rm.GetObject(push);
            m_Status                = ButtonImage.Normal;
        }
		#endregion Generate
		#region Destroy
		public void Close(){
			this.Dispose();
		}
		#endregion Destroy
		#region PaintHandler
		protected override void OnPaint(PaintEventArgs eventarg)
        {
            base.OnPaint(eventarg);

            try {
                if(m_ButtonImage != null && m_ButtonImage[(int)m_Status] != null) {
                    Graphics g          = eventarg.Graphics;
                    // A copy is drawn and released at once, so painting does not dispose the
                    // stored resource bitmaps.
                    using(Bitmap Bmp    = new Bitmap(m_ButtonImage[(int)m_Status])) {
                    this.Width          = Bmp.Width;
                    this.Height         = Bmp.Height;
                    Rectangle rect      = this.ClientRectangle;
                    g.DrawImage(Bmp, rect);
                    }
                }
            }
            catch(System.Exception err) {
                AppMainPlatform.LogWrapperPlatform.Instance().EventLogPlatform(AppMainPlatform.LogWrapperPlatform.EventType.Error,
                    this.ToString(), "(OnPaint)" + err.Message);
            }
        }
        #endregion PaintHandler

        #region MouseHandler
        protected override void OnMouseDown(MouseEventArgs eventarg) 
        {
            if(eventarg.Button == MouseButtons.Left) {

                m_Status    = ButtonImage.Pushed;
                this.Invalidate();
            }
        }

        /// <summary>
        /// マウスボタンが離されたときのイベントハンドラです。
        /// </summary>
        /// <param name="eventarg">ボタン情報と座標を持つ引数</param>
        protected override void OnMouseUp(MouseEventArgs eventarg)
        {
            if(eventarg.Button == MouseButtons.Left) {
                m_Status    = ButtonImage.Normal;
                this.Invalidate();
            }
            // base.OnMouseUp is not called, so this call is what raises Click, and it does so for
            // every mouse button.
            this.OnClick(eventarg);
        }
        #endregion MouseHandler
    }
}
