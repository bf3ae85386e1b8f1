/*
 * Makes a "More" card button that differs from the checkout card button only in its resource
 * names. It fills FunctionButton's image hook with the "More" key bitmaps, uses white text, and
 * sets a white background and a bold font when the button is built.
 */
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace ButtonControlLibrary
{
    public class CardMoreButton : FunctionButton
    {
        public CardMoreButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// All three slots of each array hold the same resource, so whichever index is read shows
        /// the same picture. A null from GetObject casts to a null Bitmap.
        /// </summary>
        protected override void SetButtonImage(System.Resources.ResourceManager rm, out Bitmap[] NormalImage, out Bitmap[] SelectedImage, out Bitmap[] DisableImage, out Color FontColor)
        {
            NormalImage = new Bitmap[3];
            NormalImage[0] = (Bitmap)rm.GetObject("ImgCKeyMoreNormal");
            NormalImage[1] = (Bitmap)rm.GetObject("ImgCKeyMoreNormal");
            NormalImage[2] = (Bitmap)rm.GetObject("ImgCKeyMoreNormal");

            SelectedImage = new Bitmap[3];
            SelectedImage[0] = (Bitmap)rm.GetObject("ImgCKeyMoreSelected");
            SelectedImage[1] = (Bitmap)rm.GetObject("ImgCKeyMoreSelected");
            SelectedImage[2] = (Bitmap)rm.GetObject("ImgCKeyMoreSelected");

            // The disabled state shows the normal bitmap.
            DisableImage = new Bitmap[3];
            DisableImage[0] = (Bitmap)rm.GetObject("ImgCKeyMoreNormal");
            DisableImage[1] = (Bitmap)rm.GetObject("ImgCKeyMoreNormal");
            DisableImage[2] = (Bitmap)rm.GetObject("ImgCKeyMoreNormal");

            FontColor = Color.White;
        }

        /// <summary>
        /// Runs from the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.BackColor = System.Drawing.Color.White;
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
        }
    }
}
