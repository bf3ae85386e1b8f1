/*
 * Turns key and encoder input into integer steps for an entry parameter that can be shown in
 * several units, and sends the result to the document. The three handlers take UpDownStep,
 * LeftRightStep or EncoderStep, negate it or scale it by Delta, and pass it to
 * ChangeUnitParamStep. That method uses the parameter's current unit index to decide how the new
 * value is expressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AppMainPlatform
{
    public class UnitEntry : StandardEntry
    {
        static UnitEntry m_singleton;
        public static UnitEntry Instance()
        {
            if (m_singleton == null)
            {
                m_singleton = new UnitEntry();
            }
            return m_singleton;
        }
        public UnitEntry()
            : base()
        {
        }

        protected override void OnDownUpKeyDown(System.Windows.Forms.Keys KeyCode, short Delta)
        {
            long dStep = ((ViewParamWUnitConvert)SaPlatform.SaEntryInfo.entryParam).UpDownStep;

            if (KeyCode == Keys.Down)
            {
                dStep *= -1;
            }
            ChangeUnitParamStep(dStep, DocMsgType.SETUP_INC_PARAM);
        }

        protected override void OnLeftRightKeyDown(System.Windows.Forms.Keys KeyCode, short Delta)
        {
            long dStep = ((ViewParamWUnitConvert)SaPlatform.SaEntryInfo.entryParam).LeftRightStep;

            if (KeyCode == Keys.Left)
            {
                dStep *= -1;
            }
            ChangeUnitParamStep(dStep, DocMsgType.SETUP_LARGE_INC_PARAM);
        }

        protected override void OnWheelEvent(long Delta)
        {
            long dStep = ((ViewParamWUnitConvert)SaPlatform.SaEntryInfo.entryParam).EncoderStep;
            ChangeUnitParamStep(dStep * Delta, DocMsgType.SETUP_TWIDDLE_PARAM);
        }

        protected virtual void ChangeUnitParamStep(long step, DocMsgType source)
        {
            ViewParamWUnitConvert viewParam = (ViewParamWUnitConvert)SaPlatform.SaEntryInfo.entryParam;
            long newvalue = viewParam.Value + step;
            Object newObjvalue;
            int newUnit = viewParam.ParamIndex;
            DocMsg docMessage;

            // For time units the raw count is divided by the base resolution and then converted
            // from unit 0 to the current unit; the cast to double keeps the fraction, so 1010 /
            // 1000 gives 1.01 instead of 1.
            if(newUnit == (int)UnitConvert.UnitType.PSec  || newUnit == (int)UnitConvert.UnitType.Sec)
            {
                double currValue = ((double)newvalue / viewParam.ParamResoArray[0]);
                newObjvalue = UnitConvert.Convert(viewParam.ParamUnitArray[0], viewParam.ParamUnitArray[newUnit], (double)currValue);
            }
            else if (newUnit == (int)UnitConvert.UnitType.Point)
            {
                // Points are sent as the raw stepped count.
                newObjvalue = newvalue;
            }
            else
            {
                // For other units the step is rescaled between the resolutions of unit 0 and the
                // current unit, then added to the value as already held in that unit.
                step = UnitConvert.GetIntValue(step, viewParam.ParamResoArray[0], viewParam.ParamResoArray[newUnit]);
                newObjvalue = (long)viewParam.ObjValue + step;
            }

            docMessage = new DocMsg();

            docMessage.ID = viewParam.ID;
            docMessage.Type = source;
            docMessage.Obj = newObjvalue;
            SaPlatform.SendToDocument(docMessage);
        }

    }
}
