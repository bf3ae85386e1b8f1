using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Services.Tests
{
    public class MaintenanceTests
    {
        static bool ReadUnits(Maintenance.OnOSADatas datas)
        {
            return datas.GetMainUnitDataFRAMInstance().ReadMainUnitData() && datas.GetOpticalDataFRAMInstance().ReadOpticalUnitData()
                && datas.GetSLDDataFRAMInstance().ReadSLDUnitData();
        }

        // System Config saves the units' names as Shift_JIS; it runs on the three FRAMs read by
        // the main form, which are put back afterwards.
        static void WithUnits(Action<Maintenance.OnOSADatas> job)
        {
            var saved = new Maintenance.OnOSADatas();
            saved.DataInitialize();
            var datas = new Maintenance.OnOSADatas();
            datas.DataInitialize();
            Assert.True(ReadUnits(saved) && ReadUnits(datas));
            try
            {
                job(datas);
            }
            finally
            {
                saved.GetMainUnitDataFRAMInstance().WriteMainUnitData();
                saved.GetOpticalDataFRAMInstance().WriteOpticalUnitData();
                saved.GetSLDDataFRAMInstance().WriteSLDUnitData();
            }
        }

        // Japanese names are stored whole, in the main unit's and the optical unit's records; a
        // light source name of 20 Japanese characters (40 bytes), too long for the SLD unit's
        // 32-byte field, does not stop the save.
        [Fact]
        public void SystemConfigSavesDoubleByteNames()
        {
            WithUnits(datas =>
            {
                var config = new Maintenance.SystemConfig(ref datas);
                Assert.True(config.UpdateData(false));
                config.Main = new Maintenance.SYSTEM_DATA { Name = "光スペクトラムアナライザ", TypeName = "本体", SerialNumber = "6200000001" };
                config.Optical = new Maintenance.SYSTEM_DATA { Name = "光学ユニット", TypeName = "光学", SerialNumber = "番号１" };
                config.HardOptionCount = 1;
                config.HardOptin[0] = new Maintenance.OPTION_DATA { No = 2, Switch = 1, TypeName = "光源オプション", Option = "内蔵光源" };
                config.SLD = new Maintenance.SYSTEM_DATA { Name = new string('光', 20), TypeName = "SLD", SerialNumber = "1" };
                Assert.True(config.UpdateData(true));

                var check = new Maintenance.OnOSADatas();
                check.DataInitialize();
                Assert.True(ReadUnits(check));
                var reread = new Maintenance.SystemConfig(ref check);
                Assert.True(reread.UpdateData(false));
                var main = check.GetMainUnitDataFRAMInstance();
                Assert.Equal(new[] { "光スペクトラムアナライザ", "本体", "光学ユニット", "光学", "番号１" },
                    new[] { reread.Main.Name, reread.Main.TypeName, reread.Optical.Name, reread.Optical.TypeName, reread.Optical.SerialNumber }.Select(s => s.TrimEnd('\0')));
                Assert.Equal(new[] { "光学ユニット", "光学", "番号１" },
                    new[] { main.OpticalProductInfo, main.OpticalModelInfo, main.OpticalSerialInfo }.Select(s => s.TrimEnd('\0')));
                Assert.Equal(new[] { "光源オプション", "内蔵光源" }, new[] { reread.HardOptin[0].TypeName, reread.HardOptin[0].Option }.Select(s => s.TrimEnd('\0')));
            });
        }

        // Reading the LCD setting (4 bytes at offset 4) of a main unit image just written with a
        // running time of 90 minutes keeps its checksum OK.
        [Fact]
        public void PartialReadKeepsTheImageCheckSum()
        {
            WithUnits(datas =>
            {
                var main = datas.GetMainUnitDataFRAMInstance();
                main.RunningTime = 90;
                Assert.True(main.WriteMainUnitData() && main.ReadMainUnitLCDData());
                Assert.True(main.CheckSum);
            });
        }

        // Typing into the LCD brightness box (an unsigned number) drops the character just typed
        // when it is no digit, wherever the caret is.
        [Fact]
        public void NumberBoxDropsTheWrongCharacter()
        {
            foreach (var c in new[] { new { Text = "x12", Caret = 1 }, new { Text = "1x2", Caret = 2 }, new { Text = "-5", Caret = 1 } })
            {
                var box = new TextBox { Text = c.Text };
                box.SelectionStart = c.Caret;
                Maintenance.GenericFunction.InputCheckLong(ref box, false);
                Assert.Equal(c.Text.Replace("x", "").Replace("-", ""), box.Text);
            }
        }
    }
}
