using System;
using System.Collections;
using DCNTL.Library;
using Xunit;

namespace DCNTL.Tests
{
    // CDCntlLib as AppMgr and the configuration open it, over the instrument records that the
    // DCntlLibrary stand-in keeps in bin/native/DCntlLibrary.txt (shipped in runtime/native/).
    public class CDCntlLibTests
    {
        [Fact]
        public void OpensAndReportsProductAndOptions()
        {
            var lib = new CDCntlLib();
            string model = null, serial = null;
            Assert.True(lib.PropertyProductInfo.GetProductModelName(ref model));
            Assert.True(lib.PropertyProductInfo.GetProductSerialNum(ref serial));
            Assert.Equal("OSA0001A", model);
            Assert.Equal("6200000001", serial);
            var options = new ArrayList();
            Assert.True(lib.PropertyOptionInfo.GetArrayHardOption(ref options));
            Assert.Equal(2, options.Count);
            var gpib = (DCNT_OPTION_INFO_ITEM)options[0];
            Assert.Equal(new object[] { 1u, (uint)OPTIONSWITCH_INDEX.ON, "OSA0001A-001" }, new object[] { gpib.uiOptionNum, gpib.uiOptionSwitch, gpib.strOptionModelName });
            Assert.True(lib.Terminate());
        }

        // The running time that one instance stores is what another instance reads back.
        [Fact]
        public void HouresWorkedReadsBackStoredValue()
        {
            var writer = new CDCntlLib();
            uint before = 0, after = 0;
            Assert.True(writer.PropertyAccumuInfoSwitch.GetHouresWorked(ref before));
            try
            {
                Assert.True(writer.PropertyAccumuInfoSwitch.SetHouresWorked(before + 90));
                Assert.True(new CDCntlLib().PropertyAccumuInfoSwitch.GetHouresWorked(ref after));
                Assert.Equal(before + 90, after);
            }
            finally
            {
                writer.PropertyAccumuInfoSwitch.SetHouresWorked(before);
            }
        }

        // A licence is held only while it is stored.
        [Fact]
        public void LicenceQueryAnswersFromStoredLicences()
        {
            var licences = new CDCntlLib().PropertyLicenseInfo;
            const string name = "TEST-LICENCE-01";
            Assert.False(licences.IsSoftLicenseName(name));
            var licence = new DCNT_LICENSE_SOFT_INFO { strLicenseSerialNum = "6200000001", strLicenseModelName = name, strLicenseName = "Test" };
            try
            {
                Assert.True(licences.AddSoftLicenseInfo(licence));
                Assert.True(licences.IsSoftLicenseName(name));
            }
            finally
            {
                licences.DeleteSoftLicenseInfo(name);
            }
            Assert.False(licences.IsSoftLicenseName(name));
        }

        // An option is in force only when it is stored and switched on.
        [Fact]
        public void HardOptionIsInForceOnlyWhenStoredAndOn()
        {
            var options = new CDCntlLib().PropertyOptionInfo;
            Assert.True(options.IsHardOptionNum(1));
            Assert.False(options.IsHardOptionNum(2));
            Assert.False(options.IsHardOptionNum(33));
            Assert.True(options.IsRecallHardOptionNum(2, OPTIONSWITCH_INDEX.OFF));
            Assert.False(options.IsRecallHardOptionNum(2, OPTIONSWITCH_INDEX.ON));
        }

        // The mechanical switch counter is set by switch name and read back by position.
        [Fact]
        public void SwitchCounterUpdatesNamedSwitch()
        {
            var switches = new CDCntlLib().PropertyAccumuInfoSwitch;
            var item = new DCNT_ACCUMU_INFO_SWITCH();
            Assert.True(switches.GetAccumuInfoSwitch(3, ref item));
            uint before = item.uiSwitchNumOfTimeChange;
            try
            {
                Assert.True(switches.UpdateSwitchNumOfTimeChange(item.strSwitchName, before + 7));
                Assert.True(switches.GetAccumuInfoSwitch(3, ref item));
                Assert.Equal(before + 7, item.uiSwitchNumOfTimeChange);
                Assert.False(switches.UpdateSwitchNumOfTimeChange("no such switch", 1));
            }
            finally
            {
                switches.UpdateSwitchNumOfTimeChange(item.strSwitchName, before);
            }
        }
    }
}
