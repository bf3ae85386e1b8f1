// Small defines of the OSA view that no file of the first commit holds: namespaces that the
// using lines name and that hold nothing the code uses, and the small enums and constant sets
// the callers use.

namespace DCntlLibraryCs.OsaBL { }
namespace ClassLibrary { }
namespace ClassLibraryCs { }
namespace Utility { }
namespace AnalyzerCommonDef { }
namespace DianaControl { }
namespace AppRemoting { }
namespace OSACustomControl { }
namespace AppManager { }
namespace AppManagerRemote { }
namespace AppManagerPlatform { }
namespace AppIF { }
namespace AppCommon { }
namespace OSAParam { }
namespace OSAMenuBase { }
namespace OsaClassLibrary.OSAUi { }
namespace OsaView.Properties { }
namespace AppMainPlatform.Header { }
namespace OsaView
{
    /// <summary>Slots of OSAGraph's graph parts array.</summary>
    internal enum GraphPartsIndex
    {
        LevelMarker = 2,
    }
}
namespace OsaView
{
    /// <summary>Function buttons (0 = Button1) that the panel keys open an entry on.</summary>
    internal static class ButtonDef
    {
        public const long CENTER_BUTTON = 0;
        public const long REF_BUTTON = 1;
    }

    /// <summary>IDs of the OSA's own system view messages (after the platform's ViewMsgID).</summary>
    internal enum SaSystemMsgID
    {
        MOVE_WINDOW = 8,
    }
}
namespace OsaView
{
    /// <summary>Item page of the WDM filter table (IDP_LIST_WDM_FLT_MEAS_ITEM): channel items first.</summary>
    internal enum WDMFltDisplayType
    {
        CHANNEL = 0,
    }
}
