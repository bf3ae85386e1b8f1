/*
 * Shows the Envelope analysis result as ten text objects in the measurement display area: a title,
 * the cut level in dB, the centre value, and the width between the left and right waves, each with
 * its unit. Initialize must run first, because it builds the text objects and subscribes Update to
 * changes of the analysis type, envelope cut level and active trace. Update(object) stores the
 * result it receives in res and lays out every slot. The parameter-change overload replays that
 * stored result, and SetClear only marks it invalid, so the next replay hands bValid false to the
 * formatters.
 */
using System;
using System.Drawing;
using GraphLibrary;
using OsaClassLibrary;
using AppMainPlatform;

namespace OsaView
{
    public class EnvelopeResult : GraphPartsBase
    {
        private const int ENVELOPE_RES_TEXT_NUM = 10;
        /// <summary>
        /// One StrObject per display slot; text[i] is placed at points[i], so both arrays need
        /// ENVELOPE_RES_TEXT_NUM entries.
        /// </summary>
        private StrObject[] text = null;
        /// <summary>
        /// Offsets passed through AddOffsetPoint; rows are 14 px apart (y 17, 31, 45, 59), with
        /// labels at x 175, values at 295 and units at 305.
        /// </summary>
        private Point[] points =
            {
                new Point(165,  17), new Point(175,  31), new Point(295,  31), new Point(305,  31)
                    , new Point(175,  45), new Point(295,  45), new Point(305,  45)
                    , new Point(175,  59), new Point(295,  59), new Point(305,  59)
            };

        private ResultEnvelope res = new ResultEnvelope();

        public EnvelopeResult()
            : base()
        {
        }

        #region function
        public override void Initialize(OSAGraph graphInstance)
        {
            base.Initialize(graphInstance);

            text = new StrObject[ENVELOPE_RES_TEXT_NUM];
            for (int i = 0; i < ENVELOPE_RES_TEXT_NUM; i++) {
                text[i] = new StrObject(graphInstance);
            }

            paramLib.GetParameter(ParamDef.IDP_LIST_ANAL_TYPE).AddAfterNotification(new AfterFuncDelegate(Update));
            paramLib.GetParameter(ParamDef.IDP_NUM_ANAL_ENVELOPE_CUT_LEVEL).AddAfterNotification(new AfterFuncDelegate(Update));
            paramLib.GetParameter(ParamDef.IDP_LIST_TRACE_ACTIVE).AddAfterNotification(new AfterFuncDelegate(Update));
        }

        public override void Update(object result)
        {
            if (IsNullParamLib()) return;
            // When CanDisplay rejects the Envelope type, every slot is hidden and a redraw
            // requested before res is replaced.
            if (!this.CanDisplay(AnalTypeList.Envelope)) {
                GraphObjectBase[] tmp = text;
                this.SetObjectEnable(tmp, false);
                this.osaGraph.IsNeedRedraw = true;
                return;
            }

            // A result of any other type throws InvalidCastException here.
            this.res = (ResultEnvelope)result;

            bool bEnvelope = this.res.bValid;
            string strOneDB = string.Empty;
            string strLambda = ParamLib.DELTA;
            UInt32 pt = 10;

            double dbCutLvl = this.paramLib.GetParamDouble(ParamDef.IDP_NUM_ANAL_ENVELOPE_CUT_LEVEL);

            ViewParamLib viewParamLib = ViewParamLib.GetInstance();

            this.text[0].SetData(this.AddOffsetPoint(this.points[0]), "Envelope");
            this.text[1].SetData(this.AddOffsetPoint(this.points[1]), "Cut Lvl");
            // "##0.0" always keeps one decimal, so a cut level of 3 shows as "3.0".
            this.text[2].SetData(this.AddOffsetPoint(this.points[2]), dbCutLvl.ToString("##0.0"), pt);
            this.text[3].SetData(this.AddOffsetPoint(this.points[3]), "dB");
            this.text[4].SetData(this.AddOffsetPoint(this.points[4]), viewParamLib.GetLambdaFreqString() + "c");
            // GetWlFreqStr returns the value and writes the unit into strOneDB, which text[6] must
            // read before GetWlFreqStrDeltaLambda overwrites it for text[9].
            this.text[5].SetData(this.AddOffsetPoint(this.points[5]), this.GetWlFreqStr(bEnvelope, this.res.DoubleLambdaCenter, ref strOneDB), pt);
            this.text[6].SetData(this.AddOffsetPoint(this.points[6]), strOneDB);
            this.text[7].SetData(this.AddOffsetPoint(this.points[7]), strLambda + viewParamLib.GetLambdaFreqString());
            this.text[8].SetData(this.AddOffsetPoint(this.points[8]), this.GetWlFreqStrDeltaLambda(bEnvelope, this.res.DoubleLeftWave, this.res.DoubleRightWave, ref strOneDB), pt);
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
