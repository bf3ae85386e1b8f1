using System.Windows.Forms;

namespace AppMainPlatform.CustomGUI
{
    /// <summary>
    /// Selection list of the platform list dialogs; the dialogs handle its keys themselves.
    /// </summary>
    public class CustomListBox : ListBox
    {
    }
}
