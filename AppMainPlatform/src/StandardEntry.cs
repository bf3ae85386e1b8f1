using System;
using System.Windows.Forms;

namespace AppMainPlatform
{
    /// <summary>
    /// How the entry steps its parameter (one shared instance per kind, chosen by the parameter's
    /// CurrentEntry). The standard kind adds the parameter's up/down, left/right or encoder step
    /// to its value and sends the new value to the document, unless the parameter has its own
    /// callback for that input.
    /// </summary>
    public class StandardEntry
    {
        static StandardEntry m_singleton;
        private Platform m_Platform;
        private PlatformEntry m_PlatformEntry;

        public static StandardEntry Instance()
        {
            if (m_singleton == null)
            {
                m_singleton = new StandardEntry();
            }
            return m_singleton;
        }

        public StandardEntry()
        {
        }

        public Platform SaPlatform { get { return m_Platform; } set { m_Platform = value; } }
        public PlatformEntry SaPlatformEntry { get { return m_PlatformEntry; } set { m_PlatformEntry = value; } }

        public void DownUpKeyDown(Keys KeyCode, short Delta) { OnDownUpKeyDown(KeyCode, Delta); }
        public void LeftRightKeyDown(Keys KeyCode, short Delta) { OnLeftRightKeyDown(KeyCode, Delta); }
        public void WheelEvent(long Delta) { OnWheelEvent(Delta); }

        protected virtual void OnDownUpKeyDown(Keys KeyCode, short Delta)
        {
            ViewParamEntry param = SaPlatformEntry.entryParam;
            long sign = (KeyCode == Keys.Down) ? -1 : 1;
            if (param.UpDownDelegate != null)
                param.UpDownDelegate(sign);
            else
                ChangeParamStep(param.UpDownStep * sign, DocMsgType.SETUP_INC_PARAM);
        }

        protected virtual void OnLeftRightKeyDown(Keys KeyCode, short Delta)
        {
            ViewParamEntry param = SaPlatformEntry.entryParam;
            long sign = (KeyCode == Keys.Left) ? -1 : 1;
            if (param.RightLeftDelegate != null)
                param.RightLeftDelegate(sign);
            else
                ChangeParamStep(param.LeftRightStep * sign, DocMsgType.SETUP_LARGE_INC_PARAM);
        }

        protected virtual void OnWheelEvent(long Delta)
        {
            ViewParamEntry param = SaPlatformEntry.entryParam;
            if (param.KnobDelegate != null)
                param.KnobDelegate(Delta);
            else
                ChangeParamStep(param.EncoderStep * Delta, DocMsgType.SETUP_TWIDDLE_PARAM);
        }

        /// <summary>Sends the parameter's value plus step to the document.</summary>
        protected virtual void ChangeParamStep(long step, DocMsgType source)
        {
            SendValue(SaPlatformEntry.entryParam.Value + step, source);
        }

        protected void SendValue(long value, DocMsgType source)
        {
            DocMsg docMessage = new DocMsg();
            docMessage.ID = SaPlatformEntry.entryParam.ID;
            docMessage.Type = source;
            docMessage.Obj = value;
            SaPlatform.SendToDocument(docMessage);
        }
    }

    /// <summary>
    /// Entry of a value list parameter (ViewParamEntryNumList): the value is an index into the
    /// list, and every input moves it by one entry per step, kept within Min..Max.
    /// </summary>
    public class NumListEntry : StandardEntry
    {
        static NumListEntry m_singleton;
        public static new NumListEntry Instance()
        {
            if (m_singleton == null)
            {
                m_singleton = new NumListEntry();
            }
            return m_singleton;
        }

        protected override void OnDownUpKeyDown(Keys KeyCode, short Delta)
        {
            MoveIndex(KeyCode == Keys.Down ? -1 : 1, DocMsgType.SETUP_INC_PARAM);
        }

        protected override void OnLeftRightKeyDown(Keys KeyCode, short Delta)
        {
            MoveIndex(KeyCode == Keys.Left ? -1 : 1, DocMsgType.SETUP_LARGE_INC_PARAM);
        }

        protected override void OnWheelEvent(long Delta)
        {
            MoveIndex(Delta, DocMsgType.SETUP_TWIDDLE_PARAM);
        }

        private void MoveIndex(long count, DocMsgType source)
        {
            ViewParamEntry param = SaPlatformEntry.entryParam;
            SendValue(Math.Min(param.Max, Math.Max(param.Min, param.Value + count)), source);
        }
    }

    /// <summary>
    /// Entry whose arrow keys move the value by a factor of ten (1, 10, 100, ...); the knob
    /// steps it as the standard entry does.
    /// </summary>
    public class StepExponentEntry : StandardEntry
    {
        static StepExponentEntry m_singleton;
        public static new StepExponentEntry Instance()
        {
            if (m_singleton == null)
            {
                m_singleton = new StepExponentEntry();
            }
            return m_singleton;
        }

        protected override void OnDownUpKeyDown(Keys KeyCode, short Delta)
        {
            SendValue(NextValue(SaPlatformEntry.entryParam.Value, KeyCode == Keys.Up, new long[] { 1 }), DocMsgType.SETUP_INC_PARAM);
        }

        /// <summary>
        /// The next (or previous) value of the series mantissa x 10^n: from 30 with {1, 2, 5}
        /// up gives 50 and down gives 20.
        /// </summary>
        protected static long NextValue(long value, bool up, long[] mantissa)
        {
            long sign = value < 0 ? -1 : 1;
            long abs = Math.Abs(value);
            if (value < 0)
                up = !up;
            long result = up ? long.MaxValue : 0;
            for (long decade = 1; decade > 0 && decade <= long.MaxValue / 10; decade *= 10)
            {
                foreach (long m in mantissa)
                {
                    long v = m * decade;
                    if (up && v > abs && v < result) result = v;
                    if (!up && v < abs && v > result) result = v;
                }
            }
            return result * sign;
        }
    }

    /// <summary>
    /// Entry whose arrow keys move the value through the 1-2-5 series (1, 2, 5, 10, 20, ...);
    /// the knob steps it as the standard entry does.
    /// </summary>
    public class Step1_2_5Entry : StepExponentEntry
    {
        static Step1_2_5Entry m_singleton;
        public static new Step1_2_5Entry Instance()
        {
            if (m_singleton == null)
            {
                m_singleton = new Step1_2_5Entry();
            }
            return m_singleton;
        }

        protected override void OnDownUpKeyDown(Keys KeyCode, short Delta)
        {
            SendValue(NextValue(SaPlatformEntry.entryParam.Value, KeyCode == Keys.Up, new long[] { 1, 2, 5 }), DocMsgType.SETUP_INC_PARAM);
        }
    }
}
