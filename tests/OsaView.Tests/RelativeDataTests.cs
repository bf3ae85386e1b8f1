using System.Windows.Forms;
using OsaClassLibrary;
using OsaView.Application;
using Xunit;

namespace OsaView.Tests
{
    // A row of the WDM relative table: the offsets from the reference peak.
    public class RelativeDataTests
    {
        private static ResultWDMDetail Peak(int wave, int level)
        {
            var peak = new MeasDocInterfaceWrapperOSA.OSA_WDM_DETAIL_RESULT();
            peak.nWave = wave;
            peak.nLevel = level;
            peak.nSNR = 2350;
            peak.nWaveCurvePoint = new int[MeasDocInterfaceWrapperOSA.FITTING_CURVE_NUM];
            peak.dLevelCurvePoint = new double[MeasDocInterfaceWrapperOSA.FITTING_CURVE_NUM];
            var detail = new ResultWDMDetail();
            detail.SetStructToData(ref peak);
            return detail;
        }

        // A reference number past the detected peaks gives an empty reference peak: the row
        // shows the invalid-value text for the wavelength offset, not a difference with its
        // sentinel.
        [Fact]
        public void ReferencePastTheDetectedPeaksShowsNoWavelengthOffset()
        {
            using (var row = new RelativeData())
            {
                row.SetResult(2, Peak(1550920, -10500), Peak(1550120, -12250));
                Assert.Equal("0.800", row.Controls.Find("m_lblWlRef", true)[0].Text.Trim());

                row.SetResult(2, Peak(1550920, -10500), new ResultWDMDetail());
                Assert.Equal("* ***.***", row.Controls.Find("m_lblWlRef", true)[0].Text.Trim());
                Assert.Equal("***.**", row.Controls.Find("m_lblLevelRef", true)[0].Text.Trim());
            }
        }
    }
}
