using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ButtonControlLibrary;
using Xunit;

namespace ConfigDocView.Tests
{
    // The function keys of the menus.
    public class FunctionButtonTests
    {
        static void Call(FunctionButton button, string name, object arg)
        {
            typeof(FunctionButton).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new[] { arg });
        }

        // A title of five lines paints (its first four lines).
        [Fact]
        public void FiveLineTitlePaints()
        {
            var button = new FunctionButton { Text = "A\nB\nC\nD\nE" };
            using (var bmp = new Bitmap(button.Width, button.Height))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                Call(button, "OnPaint", new PaintEventArgs(g, button.ClientRectangle));
            }
        }

        // Space held down (the key repeating) and released leaves the key as it was.
        [Fact]
        public void HeldSpaceLeavesTheKeyAsItWas()
        {
            var button = new FunctionButton();
            Call(button, "OnKeyDown", new KeyEventArgs(Keys.Space));
            Call(button, "OnKeyDown", new KeyEventArgs(Keys.Space));
            Call(button, "OnKeyUp", new KeyEventArgs(Keys.Space));
            Assert.Equal(FunctionButton.ButtonStatus.Normal, button.btnStatus);
        }
    }
}
