/*
 * Resets the second parameter to zero whenever the first one changes through ordinary editing, but
 * keeps it while a preset or a recall is being applied. Initialize attaches the handler to the
 * first parameter, and the Before and After overrides for preset and recall raise and lower the
 * two flags that the handler checks.
 */
using System;

namespace AppMainPlatform
{
    public class CommonParamMgr : BaseParamMgr
    {

        public CommonParamMgr(BaseDocument basedoc, Platform platform, int loopMax)
            : base(basedoc, platform, loopMax)
        { }

        public override void Initialize()
        {
            base.Initialize();
            // The handler is attached only after the base initialization has run, so the array it
            // reads is the one the base class has set up.
            SetDelegate(GetParamArray());

        }


        private void SetDelegate(ParamBaseDoc[] paramArray)
        {
          
            // A change to element 0 is the only trigger for the reset.
            paramArray[0].AddAfterNotification(new AfterFuncDelegate(OnChangeTitleEntry));
        
        }

        public override void BeforePreset()
        {
            base.BeforePreset();
            m_bPreset = true;
           
        }

        public override void AfterPreset()
        {
            base.AfterPreset();
            m_bPreset = false;
           

        }

        public override void BeforeRecall()
        {
            base.BeforeRecall();
            m_bRecall = true;
           
        }

        public override void AfterRecall()
        {
            base.AfterRecall();
            m_bRecall = false;
            
        }

        protected virtual void OnChangeTitleEntry(Int64 ID, Object newvalue)
        {
            // Both flags must be clear. During a preset or a recall, parameter 1 keeps the value
            // being applied instead of being zeroed.
            if (m_bRecall == false && m_bPreset == false)
            {
                GetParamArray()[1L].BaseValue = 0L;
            }

        }
        /// <summary>
        /// Each flag is set after its Before base call and cleared after its After base call. A
        /// preset inside a recall still leaves m_bRecall set.
        /// </summary>
        private bool m_bRecall;
        private bool m_bPreset;

    }
}
