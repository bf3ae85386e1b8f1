using System.Windows.Forms;

namespace AppMainPlatform
{
    /// <summary>
    /// List view of the configuration screens: a details list with full-row selection.
    /// </summary>
    public class CustomListView : ListView
    {
        public CustomListView()
        {
            View = View.Details;
            FullRowSelect = true;
            HideSelection = false;
        }
    }
}
