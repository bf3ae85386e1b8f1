/*
 * Shows the SMSR analysis result as nine text objects: a title with the selected side mode, the
 * gap between the two peak waves, and the level difference. Initialize builds the texts and
 * subscribes Update to changes of the analysis type, side mode and active trace. Update(object)
 * replaces res with the incoming result and rewrites every slot. The parameter-change overload
 * replays res, and SetClear marks it invalid, so the next replay passes bValid false to both
 * formatters.
 */
using System;
using System.Drawing;
using GraphLibrary;
using OsaClassLibrary;
using AppMainPlatform;

namespace OsaView
{
    public class SMSRResult : GraphPartsBase
    {
        private const int SMSR_RES_TEXT_NUM = 9;
        private StrObject[] text = null;
        /// <summary>
        /// text[i] is drawn at points[i] through AddOffsetPoint; the second row holds the side-mode
        /// name at x 175 and "Peak" at 215.
        /// </summary>
        private Point[] points =
            {
                new Point(165, 17), new Point(175, 31), new Point(215, 31)
                    , new Point(175, 45), new Point(295, 45), new Point(305, 45)
                    , new Point(175, 59), new Point(295, 59), new Point(305, 59)
            };

        private ResultSMSR res = new ResultSMSR();

        public SMSRResult()
            : base()
        {
        }

        #region function
        public override void Initialize(OSAGraph graphInstance)
        {
            base.Initialize(graphInstance);

            text = new StrObject[SMSR_RES_TEXT_NUM];
            for (int i = 0; i < SMSR_RES_TEXT_NUM; i++) {
                text[i] = new StrObject(graphInstance);
            }

            // パラメータライブラリから通知先登録
            paramLib.GetParameter(ParamDef.IDP_LIST_ANAL_TYPE).AddAfterNotification(new AfterFuncDelegate(Update));
            paramLib.GetParameter(ParamDef.IDP_LIST_ANAL_SMSR_SIDE_MODE).AddAfterNotification(new AfterFuncDelegate(Update));
            paramLib.GetParameter(ParamDef.IDP_LIST_TRACE_ACTIVE).AddAfterNotification(new AfterFuncDelegate(Update));
        }

        public override void Update(object result)
        {
            if (IsNullParamLib()) return;
            // When CanDisplay rejects SMSR, all texts are hidden and res is left unchanged.
            if (!this.CanDisplay(AnalTypeList.SMSR)) {
                GraphObjectBase[] tmp = text;
                this.SetObjectEnable(tmp, false);
                this.osaGraph.IsNeedRedraw = true;
                return;
            }

            // Any other result type throws InvalidCastException.
            this.res = (ResultSMSR)result;

            bool bSmsr = this.res.bValid;
            string strText = string.Empty;

            // The side-mode name comes from the parameter's list, indexed by its current value; a
            // value outside the list throws IndexOutOfRangeException.
            string[] list = this.paramLib.GetParameter(ParamDef.IDP_LIST_ANAL_SMSR_SIDE_MODE).GetList();
            UInt32 pt = 10;
            Int64 indexPar = this.paramLib.GetParamValue(ParamDef.IDP_LIST_ANAL_SMSR_SIDE_MODE);
            string strPType = list[indexPar];

            string strDelta = ParamLib.DELTA;

            ViewParamLib viewParamLib = ViewParamLib.GetInstance();

            double pdp1, pdp2;
            // pdp1 always gets the smaller and pdp2 the larger of the two peak waves, whichever
            // one is the maximum. For example, max 1550.2 and side 1549.6 give pdp1 1549.6 and
            // pdp2 1550.2; equal values take this first branch.
            if (this.res.DoubleMaxPeakWave >= this.res.DoubleSideModePeakWave) {
                pdp1 = this.res.DoubleSideModePeakWave;
                pdp2 = this.res.DoubleMaxPeakWave;
            }
            else {
                pdp1 = this.res.DoubleMaxPeakWave;
                pdp2 = this.res.DoubleSideModePeakWave;
            }

            this.text[0].SetData(this.AddOffsetPoint(this.points[0]), "SMSR");
            this.text[1].SetData(this.AddOffsetPoint(this.points[1]), strPType);
            this.text[2].SetData(this.AddOffsetPoint(this.points[2]), "Peak");
            this.text[3].SetData(this.AddOffsetPoint(this.points[3]), strDelta + viewParamLib.GetLambdaFreqString());
            // strText carries the unit of this gap into text[5] before GetDeltaLevelStr overwrites
            // it for text[8].
            this.text[4].SetData(this.AddOffsetPoint(this.points[4]), this.GetWlFreqStrDeltaLambda(bSmsr, pdp1, pdp2, ref strText), pt);
            this.text[5].SetData(this.AddOffsetPoint(this.points[5]), strText);
            this.text[6].SetData(this.AddOffsetPoint(this.points[6]), strDelta + "l");
            this.text[7].SetData(this.AddOffsetPoint(this.points[7]), this.GetDeltaLevelStr(bSmsr, this.res.DoubleDeltaLevel, ref strText), pt);
            this.text[8].SetData(this.AddOffsetPoint(this.points[8]), strText);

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
