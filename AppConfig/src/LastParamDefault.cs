using DCNTL.Library;
using AppMainPlatform.ConfigXml;

namespace AppConfig
{
    /// <summary>
    /// The configuration's last parameters (LastParamConfig.xml) and their copy in DCntl.
    /// </summary>
    public class LastParamDefault
    {
        private const string DEF_SoundOn = "On";
        private const string DEF_SoundOff = "Off";

        private CDCntlLib m_DataCntlLib;

        public LastParamDefault(ref CDCntlLib DataCntlLib)
        {
            m_DataCntlLib = DataCntlLib;
        }

        /// <summary>
        /// Makes sure the last parameter file can be read: a missing or unreadable file is
        /// written again with the default values; a readable one keeps the saved values.
        /// </summary>
        public bool SetLastParamDefault()
        {
            LastParamConfigXml xml = new LastParamConfigXml();
            XML_INTERFACE_ITEM stInterface = new XML_INTERFACE_ITEM();
            if (xml.GetInterface(ref stInterface))
            {
                return true;
            }
            try
            {
                System.IO.Directory.CreateDirectory(ApplicationSwitchBase.GetApplicationSwitchPath());
            }
            catch (System.Exception)
            {
                return false;
            }
            return xml.CreateXmlFile("1.00", "1.00", "Configuration") && xml.GetInterface(ref stInterface);
        }

        /// <summary>The sound setting of the last parameters is written to DCntl.</summary>
        public bool WriteDataCntlLib()
        {
            string strSound = "";
            if (m_DataCntlLib == null || !new LastParamConfigXml().GetSound(ref strSound))
            {
                return false;
            }
            return m_DataCntlLib.PropertyCopySetupInfo.SetSoundInfo(strSound == DEF_SoundOff ? INFO_SOUND.Off : INFO_SOUND.On);
        }

        /// <summary>The sound setting held by DCntl is written to the last parameters.</summary>
        public bool ReadDataCntlLib()
        {
            INFO_SOUND enSound = INFO_SOUND.On;
            if (m_DataCntlLib == null || !m_DataCntlLib.PropertyCopySetupInfo.GetSoundInfo(ref enSound))
            {
                return false;
            }
            return new LastParamConfigXml().SetSound(enSound == INFO_SOUND.Off ? DEF_SoundOff : DEF_SoundOn);
        }
    }
}
