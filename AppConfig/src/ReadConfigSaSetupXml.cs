/*
 * Provides one shared SaSetupXml reader over a fixed install configuration path and caches its
 * less-option list, so only the first GetLessOptionList call reaches the base reader.
 */
namespace AppConfig
{
    using AppMainPlatform;
    using AppMainPlatform.ConfigXml;
    using System.Collections;

    public class ReadConfigSaSetupXml : SaSetupXml
    {
        private const string DEF_SaSetupXmlName = @"C:\Program Files\Rendalor Corporation\Signal Analyzer\Install\Config_SaSetup.xml";
        private static ReadConfigSaSetupXml m_singleton;
        private ArrayList m_ArrLessOption;

        private ReadConfigSaSetupXml() : base(@"C:\Program Files\Rendalor Corporation\Signal Analyzer\Install\Config_SaSetup.xml")
        {
        }

        /// <summary>
        /// The first call fills the cache and returns the base result. Later calls return true with
        /// the cached list, even if that first read failed. Callers get a shallow copy, so changing
        /// the returned list leaves the cache intact.
        /// </summary>
        public override bool GetLessOptionList(ref ArrayList ArrLessOption)
        {
            bool flag = true;
            if (this.m_ArrLessOption == null)
            {
                this.m_ArrLessOption = new ArrayList();
                flag = base.GetLessOptionList(ref this.m_ArrLessOption);
            }
            ArrLessOption = (ArrayList) this.m_ArrLessOption.Clone();
            return flag;
        }

        /// <summary>
        /// Creates the instance on first use and returns that same instance afterwards.
        /// </summary>
        public static ReadConfigSaSetupXml Instance()
        {
            if (m_singleton == null)
            {
                m_singleton = new ReadConfigSaSetupXml();
            }
            return m_singleton;
        }
    }
}
