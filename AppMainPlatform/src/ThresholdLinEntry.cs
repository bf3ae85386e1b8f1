/*
 * Turns key and encoder input into linear changes of the current entry's threshold parameter.
 * Up/Down and Left/Right use the parameter's small and large steps, negated for Down and Left, and
 * the wheel scales the encoder step by Delta. Each path hands the step to ChangeParamStep, which
 * sends the current value plus the step to the document as a DocMsg tagged with the kind of input.
 */
using System;
using System.Windows.Forms;

namespace AppMainPlatform
{
    public class ThresholdLinEntry : StandardEntry
    {
        static ThresholdLinEntry m_singleton;
        public static ThresholdLinEntry Instance()
        {
            if (m_singleton == null)
            {
                m_singleton = new ThresholdLinEntry();
            }
            return m_singleton;
        }
        public ThresholdLinEntry()
            : base()
        {
        }

        protected override void OnDownUpKeyDown(System.Windows.Forms.Keys KeyCode, short Delta)
        {
            double dStep = ((ViewParamThresholdLin)SaPlatform.SaEntryInfo.entryParam).dUpDownStep;

            if (KeyCode == Keys.Down)
            {
                dStep *= -1;
            }
            ChangeParamStep(dStep, DocMsgType.SETUP_INC_PARAM);
        }

        protected override void OnLeftRightKeyDown(System.Windows.Forms.Keys KeyCode, short Delta)
        {
            double dStep = ((ViewParamThresholdLin)SaPlatform.SaEntryInfo.entryParam).dLeftRightStep;

            if (KeyCode == Keys.Left)
            {
                dStep *= -1;
            }
            ChangeParamStep(dStep, DocMsgType.SETUP_LARGE_INC_PARAM);
        }

        protected override void OnWheelEvent(long Delta)
        {
            double dStep = ((ViewParamThresholdLin)SaPlatform.SaEntryInfo.entryParam).dEncStep;
            // Delta carries both sign and count; for example, dEncStep 0.1 with Delta -3 gives a
            // step of -0.3.
            ChangeParamStep(dStep * Delta, DocMsgType.SETUP_TWIDDLE_PARAM);
        }

        protected virtual void ChangeParamStep(double step, DocMsgType source)
        {
            ViewParamThresholdLin viewParam = (ViewParamThresholdLin)SaPlatformEntry.entryParam;
            // Only the proposed value is computed here; the parameter itself is changed only
            // through the document message.
            double newvalue = viewParam.DoubleValue + step;
            DocMsg docMessage = new DocMsg();

            docMessage.ID = viewParam.ID;
            docMessage.Type = source;
            docMessage.Obj = newvalue;
            SaPlatform.SendToDocument(docMessage);

        }


    }
}
