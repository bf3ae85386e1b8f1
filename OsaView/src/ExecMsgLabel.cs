using System.Drawing;
using System.Windows.Forms;

namespace OsaView
{
    /// <summary>
    /// Execution message box of the main screen ("Calibrating…", "Auto-measuring"): centred white
    /// text on the dialogs' title color.
    /// </summary>
    public class ExecMsgLabel : Label
    {
        public ExecMsgLabel()
        {
            TextAlign = ContentAlignment.MiddleCenter;
            ForeColor = Color.White;
            BorderStyle = BorderStyle.FixedSingle;
            Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            Visible = false;
        }

        /// <summary>Background color of the box (the title color of the dialogs).</summary>
        public Color TitleColor
        {
            get { return BackColor; }
            set { BackColor = value; }
        }
    }
}
