using System;
using System.Windows.Forms;

namespace OsaView
{
    /// <summary>
    /// Button of the OSA dialogs (Set, Cancel) that takes the focus when clicked, so an entry box
    /// being edited loses it (and accepts its text) before the click is handled.
    /// </summary>
    public class FocusOut : Button
    {
        protected override void OnClick(EventArgs e)
        {
            Focus();
            base.OnClick(e);
        }
    }
}
