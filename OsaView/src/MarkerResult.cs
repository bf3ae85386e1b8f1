/*
 * Fills the marker area of the measurement display with eight text objects, driven by three
 * switches: trace marker, delta marker and peak-to-peak. Initialize creates the texts and
 * subscribes Update to ten parameters, so any marker, wave, frequency, unit, active-trace or
 * peak-to-peak change rebuilds the whole area. Update reads every string fresh from paramLib each
 * time and keeps no result of its own. Slots 0 and 1 carry a title and the active trace, slots 2
 * to 5 the marker wave, level and delta pair, and slots 6 and 7 the peak-to-peak pair.
 */
using System;
using System.Drawing;
using GraphLibrary;
using OsaClassLibrary;
using AppMainPlatform;

namespace OsaView
{
    /// <summary>
    /// 測定値表示エリアのMarker用表示クラス
    /// </summary>
    public class MarkerResult : GraphPartsBase
    {
        private const int MKR_RES_TEXT_NUM = 8;
        private StrObject[] text = null;
        /// <summary>
        /// Offsets passed through AddOffsetPoint; text[i] goes to points[i], with values at x 80
        /// and their units at x 90 on rows 31, 45 and 59.
        /// </summary>
        private Point[] points =
            {
                new Point(  5,  17)
                    , new Point( 50,  17), new Point( 80,  31), new Point( 90,  31)
                    , new Point( 80,  45), new Point( 90,  45)
                    , new Point( 80,  59), new Point( 90,  59)
            };

        public MarkerResult()
            : base()
        {
        }

        #region function
        public override void Initialize(OSAGraph graphInstance)
        {
            base.Initialize(graphInstance);

            text = new StrObject[MKR_RES_TEXT_NUM];
            for (int i = 0; i < MKR_RES_TEXT_NUM; i++) {
                text[i] = new StrObject(graphInstance);
            }

            paramLib.GetParameter(ParamDef.IDP_LIST_TRACE_MARKER_SWITCH).AddAfterNotification(new AfterFuncDelegate(Update));
            paramLib.GetParameter(ParamDef.IDP_LIST_DELTA_MARKER_SWITCH).AddAfterNotification(new AfterFuncDelegate(Update));
            paramLib.GetParameter(ParamDef.IDP_NUM_TRACE_MARKER_WAVE).AddAfterNotification(new AfterFuncDelegate(Update));
            paramLib.GetParameter(ParamDef.IDP_NUM_DELTA_MARKER_WAVE).AddAfterNotification(new AfterFuncDelegate(Update));
            paramLib.GetParameter(ParamDef.IDP_LIST_TRACE_ACTIVE).AddAfterNotification(new AfterFuncDelegate(Update));
            paramLib.GetParameter(ParamDef.IDP_NUM_TRACE_MARKER_FREQ).AddAfterNotification(new AfterFuncDelegate(Update));
            paramLib.GetParameter(ParamDef.IDP_LIST_MARKER_VALUE_UNIT).AddAfterNotification(new AfterFuncDelegate(Update));
            paramLib.GetParameter(ParamDef.IDP_NUM_DELTA_MARKER_FREQ).AddAfterNotification(new AfterFuncDelegate(Update));
            paramLib.GetParameter(ParamDef.IDP_NUM_PP_PEAK_WAVE).AddAfterNotification(new AfterFuncDelegate(Update));
            paramLib.GetParameter(ParamDef.IDP_LIST_PEAK_TO_PEAK).AddAfterNotification(new AfterFuncDelegate(Update));
        }

        public override void Update(Int64 id, object newvalue)
        {
            if (IsNullParamLib()) return;

            // IsSwitchOff is inverted, so each flag is true when its switch is on.
            bool bMarker = !IsSwitchOff(ParamDef.IDP_LIST_TRACE_MARKER_SWITCH);
            bool bDelta = !IsSwitchOff(ParamDef.IDP_LIST_DELTA_MARKER_SWITCH);
            bool bNumeric = !IsSwitchOff(ParamDef.IDP_LIST_PEAK_TO_PEAK);
            // Set only by the peak-to-peak-only case; the final else uses it to decide whether the
            // texts stay visible.
            bool bPP = false;

            // With all three switches off nothing is shown, and the method returns after asking
            // for a redraw.
            if (!bMarker && !bDelta && !bNumeric) {
                GraphObjectBase[] tmp0 = text;
                this.SetObjectEnable(tmp0, false);
                this.osaGraph.IsNeedRedraw = true;
                return;
            }
            string strText = string.Empty;
            UInt32 pt = 10;

            string strWL = string.Empty;
            string strLevel = string.Empty;
            string strDelta = string.Empty;
            string strLambda = string.Empty;
            string strPPWL = string.Empty;
            string strPPLevel = string.Empty;

            // Slots 0 to 5 are blanked rather than disabled, because the final else enables all
            // eight texts when bPP is true.
            if (bNumeric && !bMarker && !bDelta) {
                // ピーク検索ONOFF がOFF かつ相対値測定OFF
                this.text[0].SetData(this.AddOffsetPoint(this.points[0]), "");
                this.text[1].SetData(this.AddOffsetPoint(this.points[1]), "");
                this.text[2].SetData(this.AddOffsetPoint(this.points[2]), "");
                this.text[3].SetData(this.AddOffsetPoint(this.points[3]), "");
                this.text[4].SetData(this.AddOffsetPoint(this.points[4]), "");
                this.text[5].SetData(this.AddOffsetPoint(this.points[5]), "");
                this.paramLib.GetDispPPStrTrace(ref strPPWL, ref strPPLevel);
                this.text[6].SetData(this.AddOffsetPoint(this.points[6]), strPPWL, pt);
                this.text[7].SetData(this.AddOffsetPoint(this.points[7]), strPPLevel + "(p-p)");
                bPP = true;
            }

            // Only one of these cases runs: marker alone, marker with delta, or anything else.
            // Delta on with the marker off falls to the final else with bPP false and hides every
            // text, even if peak-to-peak is on.
            if (bMarker && !bDelta) {
                // ピーク検索ONOFF がON かつ 相対値測定OFF
                int isActive;
                // isActive is an inverse flag: a nonzero active-trace value gives 0 and keeps
                // text[1] visible, while a zero value gives 1 and hides it below.
                if (this.paramLib.GetParamValue(ParamDef.IDP_LIST_TRACE_ACTIVE) != 0) {
                    isActive = 0;
                }
                else {
                    isActive = 1;
                }

                this.text[0].SetData(this.AddOffsetPoint(this.points[0]), this.paramLib.GetParameter(ParamDef.IDP_NUM_TRACE_MARKER_WAVE).strTitle);
                this.text[1].SetData(this.AddOffsetPoint(this.points[1]), this.paramLib.GetParamString(ParamDef.IDP_LIST_TRACE_ACTIVE));
                // Fills strWL, strLevel, strLambda and strDelta by ref for slots 2 to 5.
                this.paramLib.GetDispStrTrace(ref strWL, ref strLevel, ref strLambda, ref strDelta);
                this.text[2].SetData(this.AddOffsetPoint(this.points[2]), strWL, pt);
                this.text[3].SetData(this.AddOffsetPoint(this.points[3]), strLevel);
                this.text[4].SetData(this.AddOffsetPoint(this.points[4]), strLambda, pt);
                this.text[5].SetData(this.AddOffsetPoint(this.points[5]), strDelta);

                // Without peak-to-peak, the last two slots are blanked so earlier p-p text does
                // not remain while all slots are enabled.
                if (bNumeric) {
                    this.paramLib.GetDispPPStrTrace(ref strPPWL, ref strPPLevel);
                    this.text[6].SetData(this.AddOffsetPoint(this.points[6]), strPPWL, pt);
                    this.text[7].SetData(this.AddOffsetPoint(this.points[7]), strPPLevel + "(p-p)");
                }
                else {
                    this.text[6].SetData(this.AddOffsetPoint(this.points[6]), "");
                    this.text[7].SetData(this.AddOffsetPoint(this.points[7]), "");
                }

                GraphObjectBase[] tempoarly1 = text;
                // All slots are enabled first and text[1] is turned off afterwards; reversing the
                // order would re-enable it.
                this.SetObjectEnable(tempoarly1, true);
                if (isActive != 0) {
                    this.text[1].Enabled = false;
                }
            }
            else if (bMarker & bDelta) {
                // ピーク検索ONOFF がON かつ 相対値測定ON
                this.text[0].SetData(this.AddOffsetPoint(this.points[0]), this.paramLib.GetParameter(ParamDef.IDP_NUM_DELTA_MARKER_WAVE).strTitle);

                // GetDispStrDelta supplies the delta marker strings in the same ref order as the
                // trace case.
                this.paramLib.GetDispStrDelta(ref strWL, ref strLevel, ref strLambda, ref strDelta);
                this.text[2].SetData(this.AddOffsetPoint(this.points[2]), strWL, pt);
                this.text[3].SetData(this.AddOffsetPoint(this.points[3]), strLevel);
                this.text[4].SetData(this.AddOffsetPoint(this.points[4]), strLambda, pt);
                this.text[5].SetData(this.AddOffsetPoint(this.points[5]), strDelta);

                if (bNumeric) {
                    this.paramLib.GetDispPPStrTrace(ref strPPWL, ref strPPLevel);
                    this.text[6].SetData(this.AddOffsetPoint(this.points[6]), strPPWL, pt);
                    this.text[7].SetData(this.AddOffsetPoint(this.points[7]), strPPLevel + "(p-p)");
                }
                else {
                    this.text[6].SetData(this.AddOffsetPoint(this.points[6]), "");
                    this.text[7].SetData(this.AddOffsetPoint(this.points[7]), "");
                }

                GraphObjectBase[] tempoarly = text;
                this.SetObjectEnable(tempoarly, true);

                this.text[1].Enabled = false;
            }
            else {
                GraphObjectBase[] tempoarly = text;
                // Reached when neither marker case applies; bPP true means only the peak-to-peak
                // data is shown.
                this.SetObjectEnable(tempoarly, bPP);
            }

            // Every path except the early return ends here with a redraw request.
            this.osaGraph.IsNeedRedraw = true;
        }
        #endregion
    }
}
