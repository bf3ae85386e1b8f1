/*
 * Base for parameter managers: the constructor records the platform and a loop limit and registers
 * the manager with the document, and Initialize copies that limit onto each non-null entry of the
 * parameter array. The remaining virtual hooks do nothing by default, so subclasses override only
 * the ones they need.
 */
using LogWrapper;
using IFCommon;
using DCntlNameSpaceCs;

namespace AppMainPlatform
{
    public class BaseParamMgr : BaseSAObj
    {
        protected int LoopMax
        {
            set { m_LoopMax = value; }
            get { return m_LoopMax; }
        }
        /// <summary>
        /// The -1 here is always replaced by the constructor argument.
        /// </summary>
        private int m_LoopMax = -1;

        public BaseParamMgr(BaseDocument basedoc, Platform platform, int loopMax)
        {
            this.SaPlatform = platform;
            LoopMax = loopMax;

            // Registration runs before any derived constructor body, so the document holds this
            // manager before subclass fields are set.
            basedoc.AddParamMgr(this);
        }

        public virtual void CreateParams(ParamBaseDoc[] paramArray) { return; }
        public virtual void SetCommonParameter(ParamBase[] paramArray) { return; }
        
        //Common message handler
        public virtual ReturnStatus MessageHandler(DocMsg msg) { return ReturnStatus.SUCCESS; }

        //Preset initialize
        public virtual void PresetInitialize() { return; }

        //Initialize
        public virtual void Initialize()
        {
            ParamBaseDoc[] array = this.GetParamArray();

            // A null array or null entries are skipped, leaving those entries' LoopMax unchanged.
            if (array != null)
            {
                for(int i=0;i<array.Length;i++)
                {
                    if (array[i] != null)
                    {
                        array[i].LoopMax = m_LoopMax;
                    }
                }
            }

            return;
        }

        //Called before recall
        public virtual void BeforeRecall() { return; }

        //Called after recall
        public virtual void AfterRecall() { return; }

        //Called before preset
        public virtual void BeforePreset() { return; }

        //Called after preset
        public virtual void AfterPreset() { return; }

    }
}
