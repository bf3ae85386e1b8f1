/*
 * Holds one shared record of whether an app sync is active, which application and mode it is for,
 * and the SEM template names. Callers get it through Instance, which builds it once with a
 * replaceable factory. The mode-key constants are the keys used in the sync thread's command
 * table.
 */
using AppMgrRemote;
using AppMainPlatform;

namespace AppDocBase{
  public class AppSyncInfo {
    public const string MOD_STR             = ",EVM";
    public const string PVT_STR             = ",PVT";
    public const string SA_ACP_STR           = "SA,ADJ";
    public const string SPA_ACP_STR          = "SPA,ADJ";
    public const string SA_CHP_STR           = "SA,CHPWR";
    public const string SPA_CHP_STR          = "SPA,CHPWR";
    public const string SA_OBW_STR           = "SA,OBW";
    public const string SPA_OBW_STR          = "SPA,OBW";
    public const string SA_BAP_STR           = "SA,BRSTAVGPWR";
    public const string SPA_BAP_STR          = "SPA,BRSTAVGPWR";
    public const string SA_SEM_STR           = "SA,SEM";
    public const string SPA_SEM_STR          = "SPA,SEM";
    public const string PA_CCDF_STR          = "SA,CCDF";

    public delegate AppSyncInfo FactoryDelegate();
    /// <summary>
    /// Swapping this before the first Instance call lets a subclass become the shared instance;
    /// swapping it later has no effect.
    /// </summary>
    public static AppSyncInfo.FactoryDelegate m_Factory = new FactoryDelegate(DefaultFactory);
    public static string APP_NAME = "TDSCDMA";
    protected bool m_IsAppSync = false;
    protected string m_MeasureAppName = "";
    protected string m_MeasureMode = "";
    /// <summary>
    /// Slot 0 holds the uplink template name and slot 1 the downlink name; the two setters below
    /// write into these slots.
    /// </summary>
    protected string[] m_SEMTemplateNameArray = new string[]{"UL55", "DL26U"};
    
    private static AppSyncInfo m_Instance = null;
    
    private static AppSyncInfo DefaultFactory(){ return new AppSyncInfo(); }

    public static AppSyncInfo Instance()
    {
      if(m_Instance == null){
        m_Instance = m_Factory();
      }
      return m_Instance;
    }

    public bool IsAppSync{
      get{ return m_IsAppSync; }
    }
    public string MeasureAppName{
      get{ return m_MeasureAppName; }
    }
    public string MeasureMode{
      get{ return m_MeasureMode; }
    }

    public string[] SEMTemplateNameArray{
      // Returns the array itself, so a caller holding it sees later setter writes.
      get{ return m_SEMTemplateNameArray; }
    }
    public string SEMUplinkTemplateName{
      set{ m_SEMTemplateNameArray[0] = value; }
    }
    public string SEMDownlinkTemplateName{
      set{ m_SEMTemplateNameArray[1] = value; }
    }

    protected AppSyncInfo()
    {
    }

    /// <summary>
    /// Clears the sync state but leaves the SEM template names as they are.
    /// </summary>
    public virtual void Initialize()
    {
      m_IsAppSync = false;
      m_MeasureAppName = "";
      m_MeasureMode = "";
    }
    public virtual void SetAppSyncInfo(string szMeasureAppName, string szMeasureMode)
    {
      m_IsAppSync = true;
      m_MeasureAppName = szMeasureAppName;
      m_MeasureMode = szMeasureMode;
    }
  }
}
