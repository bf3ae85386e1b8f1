/*
 * Makes a checkout (card) function button by filling FunctionButton's image hook with the "Reg"
 * key bitmaps from the given ResourceManager, and by giving the control a white background and a
 * bold 9-point font in its constructor.
 */
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace ButtonControlLibrary
{
    /// <summary>
    /// 会計（カード）
    /// </summary>
    public class CardButton : FunctionButton
    {
        public CardButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each of the three slots in every array gets the same bitmap, so every index reads the
        /// same picture; a name missing from the resources comes back as null and is stored as
        /// null.
        /// </summary>
        protected override void SetButtonImage(System.Resources.ResourceManager rm, out Bitmap[] NormalImage, out Bitmap[] SelectedImage, out Bitmap[] DisableImage, out Color FontColor)
        {
            NormalImage = new Bitmap[3];
            NormalImage[0] = (Bitmap)rm.GetObject("ImgCKeyRegNormal");
            NormalImage[1] = (Bitmap)rm.GetObject("ImgCKeyRegNormal");
            NormalImage[2] = (Bitmap)rm.GetObject("ImgCKeyRegNormal");

            SelectedImage = new Bitmap[3];
            SelectedImage[0] = (Bitmap)rm.GetObject("ImgCKeyRegSelected");
            SelectedImage[1] = (Bitmap)rm.GetObject("ImgCKeyRegSelected");
            SelectedImage[2] = (Bitmap)rm.GetObject("ImgCKeyRegSelected");

            // The disabled state reuses the normal bitmap.
            DisableImage = new Bitmap[3];
            DisableImage[0] = (Bitmap)rm.GetObject("ImgCKeyRegNormal");
            DisableImage[1] = (Bitmap)rm.GetObject("ImgCKeyRegNormal");
            DisableImage[2] = (Bitmap)rm.GetObject("ImgCKeyRegNormal");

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
