/*
 * Shows the RMS analysis result as fourteen text objects on four rows: slice level, centre value,
 * k times sigma value, and sigma value, each with its unit. Initialize builds the texts and
 * subscribes Update to changes of the analysis type, k sigma, slice level and active trace.
 * Update(object) replaces res with the given result and rewrites all slots. The parameter-change
 * overload replays res, and SetClear marks it invalid, so later replays pass bValid false.
 */
using System;
using System.Drawing;
using GraphLibrary;
using OsaClassLibrary;
using AppMainPlatform;

namespace OsaView
{
    public class RMSResult : GraphPartsBase
    {
        private const int RMS_RES_TEXT_NUM = 14;
        private StrObject[] text = null;
        /// <summary>
        /// text[i] goes to points[i]; values sit at x 335 and units at 345, and the third row also
        /// carries the k coefficient at x 242 with the sigma sign at 245.
        /// </summary>
        private Point[] points =
            {
                new Point(165,  17), new Point(210,  17), new Point(335,  17), new Point(345,  17)
                    , new Point(210,  31), new Point(335,  31), new Point(345,  31), new Point(242,  45)
                    , new Point(245,  45), new Point(335,  45), new Point(345,  45)
                    , new Point(210,  59), new Point(335,  59), new Point(345,  59)
            };

        private ResultRMS res = new ResultRMS();

        public RMSResult()
            : base()
        {
        }

        #region function
        public override void Initialize(OSAGraph graphInstance)
        {
            base.Initialize(graphInstance);

            text = new StrObject[RMS_RES_TEXT_NUM];
            for (int i = 0; i < RMS_RES_TEXT_NUM; i++) {
                text[i] = new StrObject(graphInstance);
            }

            paramLib.GetParameter(ParamDef.IDP_LIST_ANAL_TYPE).AddAfterNotification(new AfterFuncDelegate(Update));
            paramLib.GetParameter(ParamDef.IDP_NUM_ANAL_RMS_K_SIGMA).AddAfterNotification(new AfterFuncDelegate(Update));
            paramLib.GetParameter(ParamDef.IDP_NUM_ANAL_RMS_SLICE_LEVEL).AddAfterNotification(new AfterFuncDelegate(Update));
            paramLib.GetParameter(ParamDef.IDP_LIST_TRACE_ACTIVE).AddAfterNotification(new AfterFuncDelegate(Update));
        }

        public override void Update(object result)
        {
            if (IsNullParamLib()) return;
            // Hides all texts without touching res when CanDisplay rejects the RMS type.
            if (!this.CanDisplay(AnalTypeList.RMS)) {
                GraphObjectBase[] tmp = text;
                this.SetObjectEnable(tmp, false);
                this.osaGraph.IsNeedRedraw = true;
                return;
            }

            // Any other result type throws InvalidCastException.
            this.res = (ResultRMS)result;

            bool bRms = this.res.bValid;
            string strString = string.Empty;
            string strSigma = ParamLib.SIGMA;
            UInt32 pt = 10;

            // coeff holds the slice level shown after "S.Lvl", and dbCutLvl holds the k sigma
            // coefficient shown on the third row.
            double coeff = this.paramLib.GetParamDouble(ParamDef.IDP_NUM_ANAL_RMS_SLICE_LEVEL);
            double dbCutLvl = this.paramLib.GetParamDouble(ParamDef.IDP_NUM_ANAL_RMS_K_SIGMA);

            ViewParamLib viewParamLib = ViewParamLib.GetInstance();

            this.text[0].SetData(this.AddOffsetPoint(this.points[0]), "RMS");
            this.text[1].SetData(this.AddOffsetPoint(this.points[1]), "S.Lvl");
            this.text[2].SetData(this.AddOffsetPoint(this.points[2]), coeff.ToString("##0.0"), pt);
            this.text[3].SetData(this.AddOffsetPoint(this.points[3]), "dB");
            this.text[4].SetData(this.AddOffsetPoint(this.points[4]), viewParamLib.GetLambdaFreqString() + "c");
            // strString carries the unit from each GetWlFreqStr call; every unit slot is set right
            // after its value, because the next call overwrites it.
            this.text[5].SetData(this.AddOffsetPoint(this.points[5]), this.GetWlFreqStr(bRms, this.res.DoubleLambdaCenter, ref strString), pt);
            this.text[6].SetData(this.AddOffsetPoint(this.points[6]), strString);

            // "##0.00" keeps two decimals, so 2 shows as "2.00", while the slice level uses one.
            this.text[7].SetData(this.AddOffsetPoint(this.points[7]), dbCutLvl.ToString("##0.00"), pt);
            this.text[8].SetData(this.AddOffsetPoint(this.points[8]), strSigma);
            // This GetWlFreqStr overload takes the centre value plus DoubleKSigma; the last row
            // uses the same overload with DoubleSigma.
            this.text[9].SetData(this.AddOffsetPoint(this.points[9]), this.GetWlFreqStr(bRms, this.res.DoubleLambdaCenter, this.res.DoubleKSigma, ref strString), pt);
            this.text[10].SetData(this.AddOffsetPoint(this.points[10]), strString);
            this.text[11].SetData(this.AddOffsetPoint(this.points[11]), strSigma);
            this.text[12].SetData(this.AddOffsetPoint(this.points[12]), this.GetWlFreqStr(bRms, this.res.DoubleLambdaCenter, this.res.DoubleSigma, ref strString), pt);
            this.text[13].SetData(this.AddOffsetPoint(this.points[13]), strString);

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
