using AppMainPlatform;
using Xunit;

namespace Platform.Tests
{
    // The parameter model's unit conversion, display formatting and remote unit parsing.
    public class ParamModelTests
    {
        // 0 dBm is 1 mW; the way back gives 0 dBm again, and dBm to dBuV adds the 50 ohm offset.
        [Fact]
        public void UnitConvertConvertsLevelUnits()
        {
            new UnitConvert(null);
            Assert.Equal(0.001, UnitConvert.Convert(UnitConvert.UNIT_DBM, UnitConvert.UNIT_W, 0.0), 9);
            Assert.Equal(0.0, UnitConvert.Convert(UnitConvert.UNIT_W, UnitConvert.UNIT_DBM, 0.001), 9);
            Assert.Equal(106.99, UnitConvert.Convert(UnitConvert.UNIT_DBM, UnitConvert.UNIT_DBUV, 0.0), 6);
        }

        // A level written in dBm is carried into every unit of the list, the last one (dBµV/m)
        // too, which takes the same offset as dBµV; one written in W (a fraction of a watt) or in
        // V is carried into dBm and the other units as well.
        [Fact]
        public void UnitConvertParamCarriesAWriteIntoEveryUnit()
        {
            new UnitConvert(null);
            var units = new DocParamList(2, "Unit", false, false, IniLevel.PRESET);
            units.ParameterSetList("Unit", false, 0, 0, 6, new string[] { "dBm", "dBuV", "emf", "dBmV", "W", "V", "dBuV/m" });
            var impedance = new DocParamList(3, "Impedance", false, false, IniLevel.PRESET);
            impedance.ParameterSetList("Impedance", false, 0, 0, 1, new string[] { "50", "75" });
            var level = new DocParamUnitConvert(1, "Level", false, false);
            level.ParameterSetUnitVal("Level", false, 0, -10000, 10000, new long[] { 100, 100, 100, 100, 1000000, 100000, 100 },
                new string[] { UnitConvert.UNIT_DBM, UnitConvert.UNIT_DBUV, UnitConvert.UNIT_DBUVEMF, UnitConvert.UNIT_DBMV,
                    UnitConvert.UNIT_W, UnitConvert.UNIT_V, UnitConvert.UNIT_DBUVM }, units, impedance);
            level.BaseValue = -1000L;
            Assert.Equal(level.ParamValueArray[1], level.ParamValueArray[6]);
            Assert.Equal(new long[] { -1000, 9699, 7071 }, new[] { level.ParamValueArray[0], level.ParamValueArray[1], level.ParamValueArray[5] });

            units.Value = 4;            // W: 1000 µW is 0 dBm
            level.BaseValue = 1000L;
            Assert.Equal(new long[] { 0, 10699, 22361 }, new[] { level.ParamValueArray[0], level.ParamValueArray[1], level.ParamValueArray[5] });

            units.Value = 5;            // V: 0.07071 V is -10 dBm
            level.BaseValue = 7071L;
            Assert.Equal(new long[] { -1000, 9699 }, new[] { level.ParamValueArray[0], level.ParamValueArray[1] });
        }

        // A value is shown with an SI prefix, but a unit that takes none (dBm) is shifted back to
        // the base unit; 0.9999 at three digits rounds up to 1.00 in the base unit, not milli.
        [Fact]
        public void DisplayValueHandlingFormatsWithPrefix()
        {
            int unitIndex;
            string text = DisplayValueHandling.CreateNumStringByFloating(1500000.0, 5, 1, out unitIndex,
                DisplayValueHandling.SpaceCharacter.NOT_INSERT);
            Assert.Equal("1.5000", text);
            Assert.Equal("M", DisplayValueHandling.GetDigitUnit(unitIndex));

            string dbm = text;
            DisplayValueHandling.AdjustmentSuffix(ref dbm, ref unitIndex, "dBm");
            Assert.Equal((int)UnitIndex.BASE, unitIndex);
            Assert.Equal(1500000.0, double.Parse(dbm.Replace(" ", "")), 3);

            text = DisplayValueHandling.CreateNumStringByFloating(0.9999, 3, 1, out unitIndex,
                DisplayValueHandling.SpaceCharacter.NOT_INSERT);
            Assert.Equal("1.00", text);
            Assert.Equal("", DisplayValueHandling.GetDigitUnit(unitIndex));
        }

        // A callback that sets the value again stops at LoopMax, and later changes still reach
        // the callbacks.
        [Fact]
        public void AfterCallbacksRunAgainAfterLoopLimit()
        {
            var param = new DocParamNum(1, "Test", false, false);
            param.LoopMax = 1;
            var seen = new System.Collections.Generic.List<object>();
            param.AddAfterNotification(delegate(long id, object value)
            {
                seen.Add(value);
                if ((long)value == 5)
                    param.BaseValue = 6L;
            });
            param.BaseValue = 5L;
            param.BaseValue = 7L;
            Assert.Equal(7L, seen[seen.Count - 1]);
        }

        // "1.5MHz" is accepted for Hz and scaled to kHz; a volt value is refused.
        [Fact]
        public void HzUnitCheckParsesAndScales()
        {
            var check = new HzUnitCheck((int)HzUnitCheck.Option.OPT_ALL);
            Assert.True(check.IsUnitValue("1.5MHz"));
            Assert.False(check.IsUnitValue("1.5MV"));
            string value = "1.5MHz";
            Assert.True(check.ConvertParam(ref value, (int)BaseUnitCheck.FigureUnit.FIGURE_K, 0));
            Assert.Equal(1500.0, double.Parse(value), 6);
        }
    }
}
