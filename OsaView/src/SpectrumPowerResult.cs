/*
 * Shows the spectrum power analysis result as nine text objects: a title, the centre value, the
 * measured power in its display unit, and the same power passed through ConvertLogToLin.
 * Initialize builds the texts and subscribes Update to changes of the analysis type and active
 * trace. Update(object) replaces res with the incoming result and rewrites every slot. The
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
    public class SpectrumPowerResult : GraphPartsBase
    {
        private const int SPECTRUM_PWR_RES_TEXT_NUM = 9;
        private StrObject[] text = null;
        /// <summary>
        /// text[i] is drawn at points[i]; the last row has no label, only a value at x 295 and a
        /// unit at 305 under the "Pow" row.
        /// </summary>
        private Point[] points =
            {
                new Point(165, 17), new Point(175, 31), new Point(295, 31), new Point(305, 31)
                    , new Point(175, 45), new Point(295, 45), new Point(305, 45)
                    , new Point(295, 59), new Point(305, 59)
            };

        private ResultSpectPower res = new ResultSpectPower();

        public SpectrumPowerResult()
            : base()
        {
        }

        #region function
        public override void Initialize(OSAGraph graphInstance)
        {
            base.Initialize(graphInstance);

            text = new StrObject[SPECTRUM_PWR_RES_TEXT_NUM];
            for (int i = 0; i < SPECTRUM_PWR_RES_TEXT_NUM; i++) {
                text[i] = new StrObject(graphInstance);
            }

            paramLib.GetParameter(ParamDef.IDP_LIST_ANAL_TYPE).AddAfterNotification(new AfterFuncDelegate(Update));
            paramLib.GetParameter(ParamDef.IDP_LIST_TRACE_ACTIVE).AddAfterNotification(new AfterFuncDelegate(Update));
        }

        public override void Update(object result)
        {
            if (IsNullParamLib()) return;
            if (!this.CanDisplay(AnalTypeList.Spectrum_Power)) {
                GraphObjectBase[] tmp = text;
                this.SetObjectEnable(tmp, false);
                this.osaGraph.IsNeedRedraw = true;
                return;
            }

            // Any other result type throws InvalidCastException; when CanDisplay rejects
            // Spectrum_Power, the method returns earlier with res unchanged.
            this.res = (ResultSpectPower)result;

            bool bResult = this.res.bValid;
            string strTitle = string.Empty;
            UInt32 pt = 10;

            ViewParamLib viewParamLib = ViewParamLib.GetInstance();

            this.text[0].SetData(this.AddOffsetPoint(this.points[0]), "Spectrum Power");
            this.text[1].SetData(this.AddOffsetPoint(this.points[1]), viewParamLib.GetLambdaFreqString() + "c");
            this.text[2].SetData(this.AddOffsetPoint(this.points[2]), this.GetWlFreqStr(bResult, this.res.DoubleLambdaCenter, ref strTitle), pt);
            this.text[3].SetData(this.AddOffsetPoint(this.points[3]), strTitle);
            this.text[4].SetData(this.AddOffsetPoint(this.points[4]), "Pow");
            // strTitle is reused for each unit, so every unit slot is set right after its value.
            this.text[5].SetData(this.AddOffsetPoint(this.points[5]), this.GetMeasPowerRefStr(bResult, this.res.DoubleMeasurePower, ref strTitle), pt);
            this.text[6].SetData(this.AddOffsetPoint(this.points[6]), strTitle);

            // The conversion runs whether or not the result is valid; bResult is handed to
            // GetStringValueW, whose out parameter supplies the unit for text[8].
            double tempDouble = this.paramLib.ConvertLogToLin(res.DoubleMeasurePower);
            this.text[7].SetData(this.AddOffsetPoint(this.points[7]), this.GetStringValueW(bResult, tempDouble, 3, 3, out strTitle), pt);
            this.text[8].SetData(this.AddOffsetPoint(this.points[8]), strTitle);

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
