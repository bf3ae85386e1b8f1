/*
 * Shows the threshold analysis result as ten text objects: a title, the cut level in dB, the
 * centre value, and the width between the left and right waves, each with its unit. Initialize
 * builds the texts and subscribes Update to changes of the analysis type, threshold cut level and
 * active trace. Update(object) replaces res with the incoming result and rewrites every slot. The
 * parameter-change overload replays res, and SetClear marks it invalid, so the next replay passes
 * bValid false to the formatters.
 */
using System;
using System.Drawing;
using GraphLibrary;
using OsaClassLibrary;
using AppMainPlatform;

namespace OsaView
{
    public class ThresholdResult : GraphPartsBase
    {
        private const int THRESHOLD_RES_TEXT_NUM = 10;
        private StrObject[] text = null;
        /// <summary>
        /// text[i] is drawn at points[i] through AddOffsetPoint, with labels at x 175, values at
        /// 295 and units at 305, on rows 14 px apart.
        /// </summary>
        private Point[] points =
            {
                new Point(165, 17), new Point(175, 31), new Point(295, 31), new Point(305, 31)
                    , new Point(175, 45), new Point(295, 45), new Point(305, 45)
                    , new Point(175, 59), new Point(295, 59), new Point(305, 59)
            };

        private ResultThreshold res = new ResultThreshold();

        public ThresholdResult()
            : base()
        {
        }

        #region function
        public override void Initialize(OSAGraph graphInstance)
        {
            base.Initialize(graphInstance);

            text = new StrObject[THRESHOLD_RES_TEXT_NUM];
            for (int i = 0; i < THRESHOLD_RES_TEXT_NUM; i++) {
                text[i] = new StrObject(graphInstance);
            }

            paramLib.GetParameter(ParamDef.IDP_LIST_ANAL_TYPE).AddAfterNotification(new AfterFuncDelegate(Update));
            paramLib.GetParameter(ParamDef.IDP_NUM_ANAL_THRESHOLD_CUT_LEVEL).AddAfterNotification(new AfterFuncDelegate(Update));
            paramLib.GetParameter(ParamDef.IDP_LIST_TRACE_ACTIVE).AddAfterNotification(new AfterFuncDelegate(Update));
        }

        public override void Update(object result)
        {
            if (IsNullParamLib()) return;
            // Hides all texts and leaves res unchanged when CanDisplay rejects the Threshold type.
            if (!this.CanDisplay(AnalTypeList.Threshold)) {
                GraphObjectBase[] tmp = text;
                this.SetObjectEnable(tmp, false);
                this.osaGraph.IsNeedRedraw = true;
                return;
            }

            // Any other result type throws InvalidCastException.
            this.res = (ResultThreshold)result;

            bool bResult = this.res.bValid;
            string strOneDB = string.Empty;
            string strLambda = ParamLib.DELTA;
            UInt32 pt = 10;

            double dbCutLvl = this.paramLib.GetParamDouble(ParamDef.IDP_NUM_ANAL_THRESHOLD_CUT_LEVEL);

            this.text[0].SetData(this.AddOffsetPoint(this.points[0]), "Threshold");
            this.text[1].SetData(this.AddOffsetPoint(this.points[1]), "Cut Lvl");
            // "##0.0" keeps one decimal, so a cut level of 3 shows as "3.0".
            this.text[2].SetData(this.AddOffsetPoint(this.points[2]), dbCutLvl.ToString("##0.0"), pt);
            this.text[3].SetData(this.AddOffsetPoint(this.points[3]), "dB");
            // The label text here comes from paramLib's GetLambdaFreqString, and the same call
            // labels text[7].
            this.text[4].SetData(this.AddOffsetPoint(this.points[4]), this.paramLib.GetLambdaFreqString() + "c");
            // strOneDB receives this unit for text[6] and is then overwritten by
            // GetWlFreqStrDeltaLambda for text[9], so the order of these lines matters.
            this.text[5].SetData(this.AddOffsetPoint(this.points[5]), this.GetWlFreqStr(bResult, this.res.DoubleLambdaCenter, ref strOneDB), pt);
            this.text[6].SetData(this.AddOffsetPoint(this.points[6]), strOneDB);
            this.text[7].SetData(this.AddOffsetPoint(this.points[7]), strLambda + this.paramLib.GetLambdaFreqString());
            this.text[8].SetData(this.AddOffsetPoint(this.points[8]), this.GetWlFreqStrDeltaLambda(bResult, this.res.DoubleLeftWave, this.res.DoubleRightWave, ref strOneDB), pt);
            this.text[9].SetData(this.AddOffsetPoint(this.points[9]), strOneDB);

            GraphObjectBase[] tempoarly = text;
            this.SetObjectEnable(tempoarly, true);

            this.osaGraph.IsNeedRedraw = true;
        }

        public override void Update(Int64 id, object newvalue)
        {
            this.Update(this.res);
        }

        public override void SetClear()
        {
            this.res.bValid = false;
        }
        #endregion
    }
}
