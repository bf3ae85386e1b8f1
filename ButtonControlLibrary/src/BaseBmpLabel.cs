/*
 * Label that paints itself as a bitmap: each paint copies the background image, draws the label
 * text onto the copy, resizes the control to the bitmap and blits it. Subclasses change the
 * picture by overriding CreateBackgroundImage, DrawStringImage or DrawString, which CreateImage
 * calls in that order. With no background image, nothing is drawn past the base label painting.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ButtonControlLibrary
{
	public class BaseBmpLabel : Label
	{

		private System.ComponentModel.IContainer components;
        Bitmap                  m_BackImage     = null;
        Color                   m_StringColor   = Color.White;

        /// <summary>
        /// Source bitmap for painting. It is copied on every paint, so the caller keeps ownership,
        /// and setting it does not repaint by itself.
        /// </summary>
        public Bitmap bmpBackImage {
            get { return this.m_BackImage; }
            set { this.m_BackImage = value; }
        }

        public Color StringColor {
            get { 
                return m_StringColor; 
            }
            set { 
                m_StringColor = value; 
            }
        }

		public BaseBmpLabel(){
			
		}
        /// <summary>
        /// 破棄
        /// </summary>
        ~BaseBmpLabel()
        {
        }

        protected override void Dispose( bool disposing )
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

		public void Close(){
			this.Dispose();
		}

		private void InitializeComponent()
		{
            this.BackColor = Color.White;
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
        }
	
        protected override void OnPaint( PaintEventArgs eventarg )
        {
            base.OnPaint(eventarg);

            Graphics g      = eventarg.Graphics;
            Bitmap Bmp      = null;
            this.CreateImage(out Bmp);
            if(Bmp == null) return;
            // The control is resized to the bitmap on each paint, so the bitmap size wins over any
            // size set from outside.
            this.Width      = Bmp.Width;
            this.Height     = Bmp.Height;
            Rectangle rect  = this.ClientRectangle;
            g.DrawImage(Bmp, rect);
            // The copy made in CreateBackgroundImage is owned here and released after drawing.
            Bmp.Dispose();
        }

        protected virtual void CreateImage(out Bitmap Bmp)
        {
            CreateBackgroundImage(out Bmp);
            if(Bmp == null) return;

            Graphics g              = Graphics.FromImage(Bmp);
            Rectangle pr            = new Rectangle(0, 0, Bmp.Width, Bmp.Height);
            this.DrawStringImage(g, pr);
            g.Dispose();
        }

        protected virtual void CreateBackgroundImage(out Bitmap Bmp)
        {
            Bmp         = null;

            if(m_BackImage != null) {
                Bmp     = new Bitmap(m_BackImage);
            }
        }

        protected virtual void DrawStringImage(Graphics g, Rectangle ParentRect)
        {
            // Leaves a 2-pixel margin on every side; a 100x20 image gives a 96x16 text box at
            // (2,2).
            ParentRect.Inflate(-2, -2);
            this.DrawString(g, Text, Font, ParentRect);
        }

        protected virtual void DrawString(Graphics g, string Str, Font StringFont, Rectangle StringRect)
        {
            Brush StrBrush      = new SolidBrush(this.StringColor);
            RectangleF rect     = new RectangleF((float)StringRect.X, (float)StringRect.Y, (float)StringRect.Width, (float)StringRect.Height);
            g.DrawString(Str, this.Font, StrBrush, rect);
            StrBrush.Dispose();
        }
	}
}
