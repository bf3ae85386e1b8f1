using System.Windows.Forms;

namespace AppMainPlatform
{
    /// <summary>
    /// The small title-bar button of the platform dialogs (close, minimise, maximise): a flat
    /// button that never takes the focus.
    /// </summary>
    public class CustomCloseButton : Button
    {
        public CustomCloseButton()
        {
            FlatStyle = FlatStyle.Flat;
            SetStyle(ControlStyles.Selectable, false);
        }
    }
}

namespace QA_TEST_RC0
{
    /// <summary>The title-bar button under the name SaBaseDialog's designer code uses.</summary>
    public class CustomCloseButton : AppMainPlatform.CustomCloseButton
    {
    }
}
