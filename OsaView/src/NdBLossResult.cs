/*
 * Shows the n-dB-loss analysis result as ten text objects: the loss level with a "dB-Loss" label,
 * the centre value, the width between the left and right waves, and N taken from the result's
 * spectrum number. Initialize builds the texts and subscribes Update to changes of the analysis
 * type, loss level and active trace, so it must run before any Update. Update(object) replaces res
 * with the incoming result and rewrites every slot. The parameter-change overload replays res, and
 * SetClear marks it invalid, so the next replay passes bValid false to each formatter.
 */
using System;
using System.Drawing;
using GraphLibrary;
using OsaClassLibrary;
using AppMainPlatform;

namespace OsaView
{
    public class NdBLossResult : GraphPartsBase
    {
        private const int NDB_LOSS_RES_TEXT_NUM = 10;
        private StrObject[] text = null;
        /// <summary>
        /// text[i] is drawn at points[i] via AddOffsetPoint; the last row at y 59 holds only the
        /// "N" label and its value.
        /// </summary>
        private Point[] points =
            {
                new Point(180,  17), new Point(190,  17),
                new Point(175,  31), new Point(295,  31), new Point(305,  31),
                new Point(175,  45), new Point(295,  45), new Point(305,  45), 
                new Point(175,  59), new Point(295,  59)
            };

        private ResultNdbLoss res = new ResultNdbLoss();

        public NdBLossResult()
            : base()
        {
        }

        #region function
        public override void Initialize(OSAGraph graphInstance)
        {
            base.Initialize(graphInstance);

            text = new StrObject[NDB_LOSS_RES_TEXT_NUM];
            for (int i = 0; i < NDB_LOSS_RES_TEXT_NUM; i++) {
                text[i] = new StrObject(graphInstance);
            }

            // パラメータライブラリから通知先登録
            paramLib.GetParameter(ParamDef.IDP_LIST_ANAL_TYPE).AddAfterNotification(new AfterFuncDelegate(Update));
            paramLib.GetParameter(ParamDef.IDP_NUM_ANAL_NDB_LOSS_LEVEL).AddAfterNotification(new AfterFuncDelegate(Update));
            paramLib.GetParameter(ParamDef.IDP_LIST_TRACE_ACTIVE).AddAfterNotification(new AfterFuncDelegate(Update));
        }

        public override void Update(object result)
        {
            if (IsNullParamLib()) return;
            // When CanDisplay rejects the ndB_Loss type, the texts are hidden and res is left
            // unchanged.
            if (!this.CanDisplay(AnalTypeList.ndB_Loss)) {
                GraphObjectBase[] tmp = text;
                this.SetObjectEnable(tmp, false);
                this.osaGraph.IsNeedRedraw = true;
                return;
            }

            // Any other result type throws InvalidCastException.
            this.res = (ResultNdbLoss)result;

            bool bNdbLoss = this.res.bValid;
            string strOneDB = string.Empty;
            string strLambda = ParamLib.DELTA;
            UInt32 pt = 10;

            double dbNdB = this.paramLib.GetParamDouble(ParamDef.IDP_NUM_ANAL_NDB_LOSS_LEVEL);

            ViewParamLib viewParamLib = ViewParamLib.GetInstance();

            // The level value keeps one decimal through "##0.0", so 20 shows as "20.0".
            this.text[0].SetData(this.AddOffsetPoint(this.points[0]), dbNdB.ToString("##0.0"), pt);
            this.text[1].SetData(this.AddOffsetPoint(this.points[1]), "dB-Loss");
            this.text[2].SetData(this.AddOffsetPoint(this.points[2]), viewParamLib.GetLambdaFreqString() + "c");
            // strOneDB receives the unit for text[4]; it is read before GetWlFreqStrDeltaLambda
            // overwrites it for text[7].
            this.text[3].SetData(this.AddOffsetPoint(this.points[3]), this.GetWlFreqStr(bNdbLoss, this.res.DoubleLambdaCenter, ref strOneDB), pt);
            this.text[4].SetData(this.AddOffsetPoint(this.points[4]), strOneDB);
            this.text[5].SetData(this.AddOffsetPoint(this.points[5]), strLambda + viewParamLib.GetLambdaFreqString());
            this.text[6].SetData(this.AddOffsetPoint(this.points[6]), this.GetWlFreqStrDeltaLambda(bNdbLoss, this.res.DoubleLeftWave, this.res.DoubleRightWave, ref strOneDB), pt);
            this.text[7].SetData(this.AddOffsetPoint(this.points[7]), strOneDB);

            this.text[8].SetData(this.AddOffsetPoint(this.points[8]), "N");
            this.text[9].SetData(this.AddOffsetPoint(this.points[9]), this.GetNStr(bNdbLoss, this.res.SpectrumNumber));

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
