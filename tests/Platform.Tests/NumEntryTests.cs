using System.Collections.Generic;
using System.Windows.Forms;
using AppMainPlatform;
using Xunit;

namespace Platform.Tests
{
    // The numeric entry dialog: ten-key digits and a unit key of the unit menu set the value of
    // its parameter in the document.
    public class NumEntryTests
    {
        // The host of the dialog: records what is sent to the document and loads menus.
        private class HostPlatform : AppMainPlatform.Platform
        {
            public readonly List<DocMsg> Sent = new List<DocMsg>();

            public HostPlatform()
                : base("", "", new BaseAppInfo("MS9740A", "Optical Spectrum Analyzer", "OSA", "1.0", ""))
            {
                SaWndStatMode = WndStatMode.ACT;
            }

            public override ReturnStatus SendToDocument(DocMsg msg)
            {
                Sent.Add(msg);
                return ReturnStatus.SUCCESS;
            }

            public override void LoadMenu(MenuInfo menu)
            {
                CurrentMenu = menu;
            }
        }

        // Keys and the knob reach the dialog through the host's handlers.
        private static EventCollection Events()
        {
            var events = new EventCollection();
            events.KeyEvent = delegate { };
            events.WheelEvent = delegate { };
            return events;
        }

        private static ViewParamEntry Frequency(MenuInfo units)
        {
            var param = new ViewParamEntry(10, 0, 1, PrefixDef.FLOATING, 4, 1000, 1, 10);
            param.Resolution = 1;
            param.Min = 0;
            param.Max = 20000000;
            param.Value = 1000;
            param.paramMenu = units;
            return param;
        }

        [Fact]
        public void DigitsAndUnitKeySetTheParameter()
        {
            var platform = new HostPlatform();
            var units = new MenuFreqUnits(platform, null);
            var dialog = new numDialog(Events(), platform, Frequency(units), units);
            dialog.Show();
            foreach (Keys key in new[] { Keys.D1, Keys.D2, Keys.Decimal, Keys.D5 })
                dialog.KeyEvents(key);
            Assert.Equal("12.5", dialog.NumInputControl.NumTextLabel.Text);

            // "MHz" (F2) as the soft-key panel raises it: the dialog first, then the menu.
            units.RaiseFunctionButtonEvent(2);
            units.RaiseFunctionButtonDownEvent(2);
            Application.DoEvents();

            DocMsg msg = Assert.Single(platform.Sent);
            Assert.Equal(10, msg.ID);
            Assert.Equal(DocMsgType.SETUP_CHG_PARAM, msg.Type);
            Assert.Equal(12500000L, msg.Obj);
            Assert.True(dialog.IsDisposed);
            Assert.Equal(1.0, units.UnitInput);
        }

        // The arrow keys step from the value and stop at the maximum; Set without a unit sends
        // the stepped value, Escape sends nothing.
        [Fact]
        public void StepsStopAtMaximumAndEscapeSendsNothing()
        {
            var platform = new HostPlatform();
            var units = new MenuFreqUnits(platform, null);
            ViewParamEntry param = Frequency(units);
            param.Value = 19999500;

            var dialog = new numDialog(Events(), platform, param, units);
            dialog.Show();
            dialog.KeyEvents(Keys.Up);
            Assert.Equal("20000000", dialog.NumInputControl.NumTextLabel.Text);
            dialog.KeyEvents(Keys.Return);
            Assert.Equal(20000000L, Assert.Single(platform.Sent).Obj);

            var cancelled = new numDialog(Events(), platform, param, units);
            cancelled.Show();
            cancelled.KeyEvents(Keys.D7);
            cancelled.KeyEvents(Keys.Escape);
            Assert.Single(platform.Sent);
            Assert.True(cancelled.IsDisposed);
        }
    }
}
