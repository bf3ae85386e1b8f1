// Small defines of the configuration view that no file of the first commit holds: the
// namespaces its using lines name, the bases of its custom controls, the small enums and the
// index tables (menu slots = ConfigMenu, view parameter slots = the document parameter indexes).
using System;
using System.Collections;
using System.Windows.Forms;
using AppMainPlatform;
using ConfigLib;

namespace MainPlatformLib { }
namespace ConfigXmlClass.InstallConfigurationClass { }
namespace ClassLibrary { }
namespace DCntlLibraryCs { }
namespace CommonImpl { }
namespace AxSHDocVw { }
namespace SHDocVw { }

namespace AppConfig
{
    /// <summary>Size of the view parameter array (= the document's, ConfigLib.ParamDef).</summary>
    public enum SaViewParam { EndOfEnum = ParamDef.IDP_END_PARAM }

    /// <summary>Context menu size of the dialogs and the menu loaded when the window closes.</summary>
    public enum MenuEnumIndex { KeyCount = 10, LogoutMenu = ConfigView.ConfigMenu.MENUTOP1 }
}

namespace AppMainPlatform
{
    /// <summary>Menu slots of the install/uninstall menus.</summary>
    public enum FunctionIndex
    {
        SoftConfiguration = ConfigView.ConfigMenu.MENU_SELECTINSTALL,
        DeviceList = ConfigView.ConfigMenu.MENU_SELECTREADDEVICE,
        SoftInstall = ConfigView.ConfigMenu.MENU_SOFTWAREINSTALL,
        SoftUnconfiguration = ConfigView.ConfigMenu.MENU_SOFTWAREUNINSTALL,
    }
}

namespace ConfigView
{
    /// <summary>
    /// Button of the configuration dialogs (Close, Set) that takes the focus when clicked, so an
    /// entry being edited loses it before the click is handled.
    /// </summary>
    public class FocusOut : Button
    {
        protected override void OnClick(EventArgs e)
        {
            Focus();
            base.OnClick(e);
        }
    }

    /// <summary>Bases of the setting dialog's controls (CustomConfigCheckBox, ...).</summary>
    public class CustomCheckBox : CheckBox { }
    public class CustomRadioButton : RadioButton { }
    public class CustomListRadioButton : RadioButton { }

    // Menu slots under the names the menus use.
    public class MenuNo
    {
        public enum ConfigMenuNo
        {
            MENU_CONFIG_FILE_OPERATION = ConfigMenu.MENUTOP1,
            MENU_FILE_OPERATION3 = ConfigMenu.MENU_FILEOPERATION3,
            MENU_FILE_OPERATION_START = ConfigMenu.MENU_FILEOPERATION4,
            MENU_DEVICE_SELECT = ConfigMenu.MENU_DEVICE_SET,
        }
    }

    public enum MenuName
    {
        CONFIG_SYSTEM = ConfigMenu.MENUTOP1,
        CONFIG_AP_INSTALL = ConfigMenu.MENUTOP2,
        NEXT_MENU_FILE = ConfigMenu.MENU_FILEOPERATION2,
        FILE_LIST = ConfigMenu.MENU_FILEOPERATION4,
        SELECT_INSTALL_INSTALL = ConfigMenu.MENU_SELECTINSTALLTYPE,
        SELECT_INSTALL_UNINSTALL = ConfigMenu.MENU_SELECTUNINSTALLTYPE,
    }

    public class ConfigApplication
    {
        public enum MenuCode
        {
            APPLICATION_SELECT = ConfigMenu.MENU_APPSWITCHSETTING2,
            SAVE_FILE_LIST2 = ConfigMenu.MENU_SAVE_CORR,
            LOAD_FILE_LIST2 = ConfigMenu.MENU_LOAD_CORR,
        }

        /// <summary>The correction on/off parameter (document common parameter 8).</summary>
        public enum ParamDataName { CALIBRATION = 8 }
    }

    // View parameter slots (the document parameter indexes of AppParam).
    public class ParamMenuNo
    {
        public enum MenuPara_No { DEVICE_SELECT = ParamDef.IDP_LIST_SELECT_DEVICE }
    }

    public enum ParamID
    {
        ID_CONF_DEVICE = ParamDef.IDP_LIST_SELECT_DEVICE,
        ID_FUN2_FO_DL = ParamDef.IDP_LIST_SELECT_DEVICE,
    }

    public enum PARAM_INDEX_CNFG
    {
        ID_345 = ParamDef.IDP_NUM_INTEGER_FILE_MAX,
        ID_348 = ParamDef.IDP_LIST_SELECT_DEVICE,
    }

    /// <summary>View -> document requests of the uninstall dialog (ConfigLib.DcntId numbers).</summary>
    public enum DocCommand
    {
        ViewClose_Request = DcntId.APP_CMD_ID_PRODUCTINFO_DCL,
        ViewSetupFile_UnInstall_Request = DcntId.APP_CMD_ID_SASETUPXML_APPLICATION_GET_XML,
        ViewSoftLicenseInfo_UnInstall_Request = DcntId.APP_CMD_ID_SOFTWARELICENSE_GET_DCL,
        ViewSgWaveInfo_Delete_Request = DcntId.APP_CMD_ID_SGWAVELICENSE_GET_DCL,
        ViewUnInstallAPFile_Delete_Request = DcntId.APP_CMD_ID_EXE_UNINSTALL_SOFTWARE,
        ViewSoftLicense_Delete_Request = DcntId.APP_CMD_ID_SOFTWARELICENSE_DEL_DCL,
        ViewSgWave_Delete_Request = DcntId.APP_CMD_ID_SGWAVELICENSE_DEL_DCL,
        ViewSoftOption_Delete_Request = DcntId.APP_CMD_ID_SOFTOPTIONLICENSE_DEL_DCL,
        ViewHardOption_Delete_Request = DcntId.APP_CMD_ID_HARDOPTIONLICENSE_DEL_DCL,
        ViewAllSoftOption_Delete_Request = DcntId.APP_CMD_ID_FLASHROM_WRITE_ALL_DCL,
    }

    /// <summary>Document -> view data (the ID is the DcntId of the request answered).</summary>
    public enum ViewCommand
    {
        ProductInfoGet_Success = DcntId.APP_CMD_ID_PRODUCTINFO_DCL,
        SoftLicenseRecall_Request = DcntId.APP_CMD_ID_SOFTWARELICENSE_GET_DCL,
        SoftLicenseInfo_UnInstall_Success = DcntId.APP_CMD_ID_SGWAVELICENSE_GET_DCL,
        AppInstallFileInfo_Transmit_Success = DcntId.APP_CMD_ID_SASETUPXML_APPLICATION_GET_XML,
    }

    /// <summary>Application switch edits sent to the document.</summary>
    public enum DocMsgEditType
    {
        UpdateSw_ApplicationOptionItem = DcntId.APP_CMD_ID_APPLICATIONINFO_SET_XML,
        UpdateSw_ApplicationMenuXml = DcntId.APP_CMD_ID_APPLICATIONINFO_MENUPOS_MGR,
    }

    /// <summary>Correction table save (document CONFIG_NOTICE_CORRECTION_SAVE_FINISH).</summary>
    public enum SA_SYSID { SAVE_COR = DcntId.APP_CMD_ID_SAVE_CORRECTION_TABLE }

    /// <summary>The file name parameter of the correction save dialog (no menu).</summary>
    public enum DataLibConstant { SYSTEM = ParamDef.IDP_CORR_FILE_NAME }
    public enum ConfigSystemID { SAVE_CORRECTION = -1 }

    public static class Keywords
    {
        public const int WM_KEYDOWN = 0x0100;
        public const int WM_KEYUP = 0x0101;
    }

    /// <summary>Drive parameters of the file operation menus (values index FileControl.DriveNameAll).</summary>
    public class FoParamControl
    {
        /// <summary>Drive letter ("D") of the drive the parameter selects.</summary>
        public string GetDriveNameFromParameter(ParamBaseView param)
        {
            return FileControl.DriveNameAll[(long)((ParamBase)param).BaseValue].Substring(0, 1);
        }

        /// <summary>The index to select after the drive list was renewed.</summary>
        public long GetNewIndex(string[] driveNames, long index)
        {
            return FileControl.GetNewIndexInArray(driveNames, index);
        }

        /// <summary>Drive letter of the drive code when that drive is connected, else "".</summary>
        public static string ConvertDlCodeToDlStr(int code)
        {
            string[] name = FileControl.GetDriveName((long)code);
            return (name == null) ? "" : name[0].Substring(0, 1);
        }
    }

    /// <summary>Orders licence rows by name, then by option number.</summary>
    public class SoftLicSortableItem : IComparer
    {
        public int Compare(object x, object y)
        {
            ListViewItem a = (ListViewItem)x;
            ListViewItem b = (ListViewItem)y;
            int ret = string.Compare(a.Text, b.Text, StringComparison.Ordinal);
            if (ret == 0 && a.SubItems.Count > 1 && b.SubItems.Count > 1)
            {
                ret = string.Compare(a.SubItems[1].Text, b.SubItems[1].Text, StringComparison.Ordinal);
            }
            return ret;
        }
    }

    public partial class MenuSelectInstallType
    {
        /// <summary>The install/uninstall device parameter.</summary>
        private const int UpDevice = (int)ParamDef.IDP_INSTALL_UNINSTALL_DEVICE;
    }

    public partial class ConfigInstallation
    {
        /// <summary>Mode ones digit: what is installed.</summary>
        public enum SoftMode { Software_Install = 0, Software_License_Install = 1, SgWave_License_Install = 2 }

        /// <summary>Dialog modes (ones digit as SoftMode; ReadSelectMode is added once a drive is read).</summary>
        public enum DialogMode { None = 0, SelectMode = 0, SoftLicenseInstallMode = 1, SgLicenseInstallMode = 2, ReadSelectMode = 10 }
    }

    public partial class ConfigUnInstallation
    {
        public enum DialogMode { UninstallMode = 0, UninstallLicenseMode = 1, UninstallSgLicenseMode = 2 }
    }
}
