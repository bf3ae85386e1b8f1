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
        /// <summary>
        /// Number of text slots; it must equal the length of points, because slot i is drawn at
        /// points[i].
        /// </summary>
        private const int MKR_RES_TEXT_NUM = 8;
        private StrObject[] text = null;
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

            paramLib.GetParameter(ParamDef.RES_MARKER_MARKERSEARCH).AddAfterNotification(new AfterFuncDelegate(Update));
            paramLib.GetParameter(ParamDef.RES_MARKER_TRACE).AddAfterNotification(new AfterFuncDelegate(Update));
            paramLib.GetParameter(ParamDef.RES_MARKER_RESULT).AddAfterNotification(new AfterFuncDelegate(Update));
            paramLib.GetParameter(ParamDef.RES_MARKER_RESULT_DELTA).AddAfterNotification(new AfterFuncDelegate(Update));
            paramLib.GetParameter(ParamDef.RES_DISP_NUMERICMKR).AddAfterNotification(new AfterFuncDelegate(Update));
            paramLib.GetParameter(ParamDef.RES_DISP_ACTIVE_SIDE).AddAfterNotification(new AfterFuncDelegate(Update));
            paramLib.GetParameter(ParamDef.UNIT_DELTA).AddAfterNotification(new AfterFuncDelegate(Update));
            paramLib.GetParameter(ParamDef.RES_DISP_SPAN_TYPE).AddAfterNotification(new AfterFuncDelegate(Update));
            paramLib.GetParameter(ParamDef.N_READOUT_FUNCTION).AddAfterNotification(new AfterFuncDelegate(Update));
            paramLib.GetParameter(ParamDef.N_READOUT_LEVEL).AddAfterNotification(new AfterFuncDelegate(Update));
        }

        /// <summary>
        /// Unlike the analysis blocks, this has no result overload: all of its text is read from
        /// paramLib, so every trigger rebuilds it in full.
        /// </summary>
        public override void Update(Int64 id, object newvalue)
        {
            if (IsNullParamLib()) return;

            bool bMarker = !IsSwitchOff(ParamDef.RES_MARKER_MARKERSEARCH);
            bool bDelta = !IsSwitchOff(ParamDef.RES_MARKER_TRACE);
            bool bNumeric = !IsSwitchOff(ParamDef.N_READOUT_LEVEL);
            // Set only on the numeric-only path, so the final else branch can keep the
            // peak-to-peak readout visible when the marker is off.
            bool bPP = false;

            // With marker search, delta and the N readout all off, every slot is hidden.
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

            // With only the N readout on, the marker slots are blanked and the peak-to-peak values
            // fill the last row. The following if-chain then reaches the else branch and enables
            // the slots based on bPP.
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

            if (bMarker && !bDelta) {
                // ピーク検索ONOFF がON かつ 相対値測定OFF
                int isActive;
                // A nonzero RES_DISP_NUMERICMKR shows the marker name in slot 1; a zero hides that
                // slot after all slots are enabled below.
                if (this.paramLib.GetParamValue(ParamDef.RES_DISP_NUMERICMKR) != 0) {
                    isActive = 0;
                }
                else {
                    isActive = 1;
                }

                this.text[0].SetData(this.AddOffsetPoint(this.points[0]), this.paramLib.GetParameter(ParamDef.RES_MARKER_RESULT).strTitle);
                this.text[1].SetData(this.AddOffsetPoint(this.points[1]), this.paramLib.GetParamString(ParamDef.RES_DISP_NUMERICMKR));
                this.paramLib.GetDispStrTrace(ref strWL, ref strLevel, ref strLambda, ref strDelta);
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

                GraphObjectBase[] tempoarly1 = text;
                this.SetObjectEnable(tempoarly1, true);
                // This must come after SetObjectEnable(true), which would otherwise show slot 1
                // again.
                if (isActive != 0) {
                    this.text[1].Enabled = false;
                }
            }
            else if (bMarker & bDelta) {
                // ピーク検索ONOFF がON かつ 相対値測定ON
                this.text[0].SetData(this.AddOffsetPoint(this.points[0]), this.paramLib.GetParameter(ParamDef.RES_MARKER_RESULT_DELTA).strTitle);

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
                // Only the numeric-only path sets bPP; if it is false, the slots are hidden.
                GraphObjectBase[] tempoarly = text;
                this.SetObjectEnable(tempoarly, bPP);
            }

            this.osaGraph.IsNeedRedraw = true;
        }
        #endregion
    }
}
