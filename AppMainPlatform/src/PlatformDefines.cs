// Small defines of the platform that no file of the first commit holds: namespaces that the
// using lines name and that hold nothing the code uses, and the small enums and constant sets
// the callers use.

namespace IFCommon { }
namespace ScpiIFCWrapper { }
namespace AppMainPlatformWeb { }
namespace AppMgrRemoteMessageKind { }
namespace DCntlNameSpaceCs { }
namespace SaCommonCs { }
namespace ParamCs { }
namespace BitmapPanelCs { }
namespace AppCommonMessage { }
namespace AppManageIF { }
namespace ifCOMMON { }
namespace ifEvent { }
namespace ifMENU { }
namespace ifMANAGER { }
namespace ifDEFINE { }
namespace ifCONTROL { }
namespace brarelor.AppMgrInterface { }
namespace Interop.PopUpDialogLib { }
namespace Interop.AppManagerLib { }
namespace AppMessageDefine
{
    public static class ApplicationSwitchDef { }
}
namespace AppMainPlatform.Define { }
namespace AppMainPlatform.XmlStruct { }
namespace AppMainPlatform.PlatformManager
{
    // A namespace is visible to other assemblies only through a type it holds (027 OsaMain's using line).
    internal static class NamespaceHolder { }
}
namespace AppMainPlatform.Header { }
namespace AppMainPlatform.HcsV2.Cpu { }
namespace AppMainPlatform.ConfigXml
{
    public static class ConfigXmlAppSwitch { }
}
namespace AppMainPlatform
{
    public static class AppMain { }
}
namespace AppMainPlatform
{
    using System.Collections;

    /// <summary>FKey numbers of MenuInfo.FunctionButtonEvent: 1-8 function keys, 9-16 card keys.</summary>
    public static class MENUKEYINFO
    {
        public const int Functionkey1 = 1, Functionkey2 = 2, Functionkey3 = 3, Functionkey4 = 4,
            Functionkey5 = 5, Functionkey6 = 6, Functionkey7 = 7, Functionkey8 = 8;
        public const int CardKey1 = 9, CardKey2 = 10, CardKey3 = 11, CardKey4 = 12,
            CardKey5 = 13, CardKey6 = 14, CardKey7 = 15, CardKey8 = 16;
    }

    /// <summary>IDs of the event messages (ViewMsgType.MESSAGE) that BaseView.SetEvents handles.</summary>
    public enum ScpiEventSubId
    {
        KEYDOWN,
        KEYUP,
        WHEEL,
        DIALOGCLOSEKEYDOWN,
    }

    /// <summary>Values of Platform.AppMgrStat: 0 while the AppMgr link is up (remote requests possible).</summary>
    public static class AppMgrStatus
    {
        public const int PREREMOTE = 0;
    }

    /// <summary>Items of the common parameter 3 "WarmUp Status".</summary>
    public enum WarmUpStatusType
    {
        Show,
        Hide,
    }

    /// <summary>Menu tree tops (MenuInfo.TreeTopMenuID).</summary>
    public enum SaState
    {
        SaStateMain,
        SaStateRoot,
    }

    /// <summary>Window messages the controls handle in WndProc.</summary>
    public static class Constants
    {
        public enum SaPlatformMessage
        {
            WM_SETFOCUS = 0x0007,
        }
    }

    public static class ConstantManager
    {
        public static class ERROR_CODE
        {
            public const ReturnStatus ERROR_NONE = ReturnStatus.SUCCESS;
        }
    }

    /// <summary>
    /// Unit indices of an amplitude DocParamUnitConvert, whose unit list is dBm, dBµV,
    /// dBµV(emf), dBmV, W, V, dBµV/m (the units of UnitConvert; W at 4 as in ViewParamWUnitConvert).
    /// </summary>
    public enum AmpParameterType
    {
        dBm = 0,
        dBV = 1,
        VSWR8Y = 2,
        dBmV = 3,
        dB = 4,
        V = 5,
        VSWR4Y = 6,
    }

    /// <summary>Unit prefixes (UnitIndex) a unit may be shown with; a unit not listed takes any.</summary>
    public class SuffixRecord
    {
        public string BaseUnit;
        public ArrayList UnitIndex = new ArrayList();

        public SuffixRecord(string baseUnit, params UnitIndex[] indices)
        {
            BaseUnit = baseUnit;
            UnitIndex.AddRange(indices);
        }
    }

    public static class SuffixTable
    {
        public static SuffixRecord[] CreateTable()
        {
            UnitIndex b = AppMainPlatform.UnitIndex.BASE;
            return new SuffixRecord[] {
                new SuffixRecord("dB", b), new SuffixRecord("dBm", b), new SuffixRecord("dBmV", b),
                new SuffixRecord("dBµV", b), new SuffixRecord("dBµV(emf)", b), new SuffixRecord("dBµV/m", b),
                new SuffixRecord("nm", b), new SuffixRecord("%", b),
                new SuffixRecord("Hz", b, AppMainPlatform.UnitIndex.KILO, AppMainPlatform.UnitIndex.MEGA, AppMainPlatform.UnitIndex.GIGA),
                new SuffixRecord("s", AppMainPlatform.UnitIndex.PICO, AppMainPlatform.UnitIndex.NANO, AppMainPlatform.UnitIndex.MICRO, AppMainPlatform.UnitIndex.MILLI, b),
                new SuffixRecord("W", AppMainPlatform.UnitIndex.PICO, AppMainPlatform.UnitIndex.NANO, AppMainPlatform.UnitIndex.MICRO, AppMainPlatform.UnitIndex.MILLI, b),
                new SuffixRecord("V", AppMainPlatform.UnitIndex.NANO, AppMainPlatform.UnitIndex.MICRO, AppMainPlatform.UnitIndex.MILLI, b),
            };
        }
    }

    /// <summary>Common parameter 1, the title switch ("On", "Off").</summary>
    public static class COMMON_PARAM
    {
        public const int COMP_EXPOSURE_MODE_XPOS = 1;
    }

    public static class EnumParamValue
    {
        public enum COMxEXPOSURE_MODE : long
        {
            EXPOSE = 0,
            NOT = 1,
        }
    }

    /// <summary>Parameters, menus and setup IDs of the accessory (title) menu of the SA applications.</summary>
    public enum ViewParamKindID
    {
        VIEW_PARAM_ID_TITLE_STRING = 0,
        VIEW_PARAM_ID_ENABLE_DISABLE = 1,
        VIEW_PARAM_ID_TITLE_COLOR = 12,
    }

    public enum AccessoryMenuArrayKind
    {
        TITLE_ENTRY,
        AMP_INFO,
    }

    public enum SetupKindID
    {
        SETUPITEM_UID_CHANGE_TITLECOLOR = 12,
    }
}
