using System.Drawing;
using System.Windows.Forms;
using OsaView;
using Xunit;

// The view's forms and the label drawing share Mono's one GDI+ and WinForms driver: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OsaView.Tests
{
    // The labels of the main screen's level scale and condition box are as tall as a line of
    // their font: each one paints its text (white on black), not an empty box, and a right-aligned
    // one keeps its last glyph whole (no ink cut off at its right edge).
    public class LabelPaintTests
    {
        [Fact]
        public void ScaleAndConditionLabelsPaintTheirText()
        {
            using (var form = new Form())
            {
                var scale = new YScaleDispCtrl();
                var condition = new ConditionDispCtrl();
                condition.Top = scale.Bottom;
                form.Controls.Add(scale);
                form.Controls.Add(condition);
                form.Show();
                foreach (Control parent in new Control[] { scale, condition })
                {
                    foreach (Control label in parent.Controls)
                    {
                        // (the box's frame lines are white labels)
                        if (!(label is Label) || label.Text.Trim().Length == 0 || label.BackColor.GetBrightness() > 0.5f)
                            continue;
                        int lit = 0, edge = 0;
                        bool right = (((int)((Label)label).TextAlign) & 0x444) != 0;
                        using (var bmp = new Bitmap(label.Width, label.Height))
                        {
                            label.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
                            for (int y = 0; y < bmp.Height; y++)
                                for (int x = 0; x < bmp.Width; x++)
                                    if (bmp.GetPixel(x, y).GetBrightness() > 0.5f)
                                    {
                                        lit++;
                                        if (right && x == bmp.Width - 1)
                                            edge++;
                                    }
                        }
                        Assert.True(lit > 0, label.Name + " \"" + label.Text + "\" painted nothing");
                        Assert.True(edge == 0, label.Name + " \"" + label.Text + "\" cut at its right edge");
                    }
                }
            }
        }
    }
}
