namespace ConfigDoc
{
    using System.IO;
    using System.Threading;
    using AppConfig;
    using AppMainPlatform;
    using ConfigLib;

    /// <summary>
    /// The System Information menu's requests (SYS_SYSTEM_CHANGE with an ApplicationMessageId):
    /// System Reset and System Information Save.
    /// </summary>
    public partial class ConfigurationDoc
    {
        protected override ReturnStatus OnSystemChange(DocMsg msg)
        {
            switch ((ApplicationMessageId)msg.ID)
            {
                case ApplicationMessageId.VARIABLE_INIT:
                    // The user data, logs and other last parameters are deleted; the configuration's
                    // last parameter file is made again with its defaults and applied.
                    ReturnStatus ret = m_Common.UserDataFilesInitialize();
                    File.Delete(ConfigCommonXmlString.Xml_FileName_LastParamConfigXsl);
                    return m_Common.LastParamConfigXmlInitialize() == ReturnStatus.SUCCESS ? ret : ReturnStatus.FAILURE;
                case ApplicationMessageId.VARIABLE_CORRECTION_INIT:
                    m_CorrectionMgr.CommonCorrInfo.Initialize();
                    return ReturnStatus.SUCCESS;
                case ApplicationMessageId.EXIT_SYSTEM:
                    // AppMgr ends the system as on End, once the view's request has returned.
                    ThreadPool.QueueUserWorkItem(delegate { ConfigIF.GetInstance().GetConfigIFInstance().SendSessionEnd("CONFIG", "MGR"); });
                    return ReturnStatus.SUCCESS;
                case ApplicationMessageId.PRIT_PARAM_SV:
                    return ConfigIF.GetInstance().WriteSysInfo(FoConf.defaultDevice + ":" + FoConf.pathSiData, "") ? ReturnStatus.SUCCESS : ReturnStatus.FAILURE;
            }
            return base.OnSystemChange(msg);
        }
    }
}
