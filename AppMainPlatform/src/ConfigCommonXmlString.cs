/*
 * Holds fixed strings shared by the application: absolute XML and XSL file paths, option state
 * tokens for hardware and software, license markers, application load state names, resource status
 * names and a remote parameter keyword. Most of them are private static fields that are read
 * through static get-only properties. Xml_Application_ResourceStatus is the one public field, and
 * Get_Application_ResourceStatus_Default reads it through a private index. The class is sealed and
 * has a private constructor, so it is used only through its static members.
 */
namespace AppMainPlatform
{
    public sealed class ConfigCommonXmlString
    {
        /// <summary>
        /// The private constructor blocks instances, since every member is static.
        /// </summary>
        private ConfigCommonXmlString()
        {
        }

        /// <summary>
        /// All five file paths are absolute and fixed. Nothing here derives them from where the
        /// program actually runs.
        /// </summary>
        private static string xml_FileName_SaSetupXml = @"C:\Program Files\Rendalor Corporation\Signal Analyzer\Install\SaSetup.xml";
        private static string xml_FileName_ConfigSaSetupXml = @"C:\Program Files\Rendalor Corporation\Signal Analyzer\Install\Config_SaSetup.xml";
        private static string xml_FileName_VersionXml = @"C:\Program Files\Rendalor Corporation\Signal Analyzer\LastParameter\Application Manager and Config\version\version.xml";
        private static string xml_FileName_VersionXsl = @"C:\Program Files\Rendalor Corporation\Signal Analyzer\LastParameter\Application Manager and Config\version\version.xsl";
        private static string xml_FileName_LastParamConfigXsl = @"C:\Program Files\Rendalor Corporation\Signal Analyzer\LastParameter\Application Manager and Config\LastParamConfig.xml";

        public static string Xml_FileName_SaSetupXml
        {
            get { return xml_FileName_SaSetupXml; }
        }
        public static string Xml_FileName_ConfigSaSetupXml
        {
            get { return xml_FileName_ConfigSaSetupXml; }
        }
         public static string Xml_FileName_VersionXml
        {
            get { return xml_FileName_VersionXml; }
        }
        public static string Xml_FileName_VersionXsl
        {
            get { return xml_FileName_VersionXsl; }
        }
        public static string Xml_FileName_LastParamConfigXsl
        {
            get { return xml_FileName_LastParamConfigXsl; }
        }

        /// <summary>
        /// The hardware and software tokens use identical text (ON, OFF, NON, NOFF), so comparing a
        /// string cannot tell which group a value belongs to.
        /// </summary>
        private static string xml_Option_Hard_On = "ON";
        private static string xml_Option_Hard_Off = "OFF";
        private static string xml_Option_Hard_NDspOn = "NON";
        private static string xml_Option_Hard_NDispOff = "NOFF";
        private static string xml_Option_Soft_On = "ON";
        private static string xml_Option_Soft_Off = "OFF";
        private static string xml_Option_Soft_NDspOn = "NON";
        private static string xml_Option_Soft_NDispOff = "NOFF";
        /// <summary>
        /// This is the only software option with no matching hardware token.
        /// </summary>
        private static string xml_Option_Soft_SampleSoftware = "Sample Software";

        public static string Xml_Option_Hard_On
	    {
            get { return xml_Option_Hard_On; }
        }
        public static string Xml_Option_Hard_Off
        {
            get { return xml_Option_Hard_Off; }
        }
        public static string Xml_Option_Hard_NDspOn
        {
            get { return xml_Option_Hard_NDspOn; }
        }
        public static string Xml_Option_Hard_NDispOff
        {
            get { return xml_Option_Hard_NDispOff; }
        }
        public static string Xml_Option_Soft_On
        {
            get { return xml_Option_Soft_On; }
        }
        public static string Xml_Option_Soft_Off
        {
            get { return xml_Option_Soft_Off; }
        }
        public static string Xml_Option_Soft_NDspOn
        {
            get { return xml_Option_Soft_NDspOn; }
        }
        public static string Xml_Option_Soft_NDispOff
        {
            get { return xml_Option_Soft_NDispOff; }
        }
        public static string Xml_Option_Soft_SampleSoftware
        {
            get { return xml_Option_Soft_SampleSoftware; }
        }

        /// <summary>
        /// This holds the same text as Xml_Application_NoLicense, so the two compare equal.
        /// </summary>
        private static string xml_License_NoLicense = "NoLicense";
        private static string xml_License_NoPosition = "P2F7";

        public static string Xml_License_NoLicense
        {
            get { return xml_License_NoLicense; }
        }
        public static string Xml_License_NoPosition
        {
            get { return xml_License_NoPosition; }
        }

        /// <summary>
        /// These are the state names an application entry can carry: loaded, unloaded, aborted,
        /// add-in or unlicensed.
        /// </summary>
        private static string xml_Application_Loaded = "Loaded";
        private static string xml_Application_Unload = "Unloaded";
        private static string xml_Application_Abort = "Aborted";
        private static string xml_Application_AddIn = "Add-In";
        private static string xml_Application_NoLicense = "NoLicense";

        /// <summary>
        /// This is the position of "Release" in Xml_Application_ResourceStatus. It has no property,
        /// so only Get_Application_ResourceStatus_Default uses it.
        /// </summary>
        private static int Xml_Application_ResourceStatus_ReleaseIndex = 0;
        /// <summary>
        /// This is the only public field, and it is not readonly. The default getter reads its
        /// contents at call time, so whatever the array holds at that moment decides the result.
        /// </summary>
        public static string[] Xml_Application_ResourceStatus = new string[] { "Release", "Catch" };

        public static string Xml_Application_Loaded
        {
            get { return xml_Application_Loaded; }
        }
        public static string Xml_Application_Unload
        {
            get { return xml_Application_Unload; }
        }
        public static string Xml_Application_Abort
        {
            get { return xml_Application_Abort; }
        }
        public static string Xml_Application_AddIn
        {
            get { return xml_Application_AddIn; }
        }
        public static string Xml_Application_NoLicense
        {
            get { return xml_Application_NoLicense; }
        }

        private static string m_Remote_Param_ALL = "ALL";
        public static string Remote_Param_ALL
        {
            get { return m_Remote_Param_ALL; }
        }

        /// <summary>
        /// Indexes the status array with the release index on every call. With the initial contents
        /// { "Release", "Catch" }, index 0 gives "Release".
        /// </summary>
        public static string Get_Application_ResourceStatus_Default()
        {
            return Xml_Application_ResourceStatus[Xml_Application_ResourceStatus_ReleaseIndex];
        }
    }
}
