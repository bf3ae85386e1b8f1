/*
 * Button base class that turns off the Selectable style, so clicking it does not take keyboard
 * focus.
 */
using System.Windows.Forms;

namespace ButtonControlLibrary
{
    public class NoFocusButton : Button
    {
        private void InitializeComponent()
        {
            this.TabStop        = false;
        }

        public NoFocusButton()
        {
            this.SetStyle(ControlStyles.Selectable, false);
        }
    }
}
