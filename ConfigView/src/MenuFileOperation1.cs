/*
 * Builds the file-operation menu whose buttons pick a storage drive and open a file dialog for
 * image, XML, CSV or system-information files on that drive. Initialize lays out the buttons once.
 * Each press of buttons 3, 4, 5 or 7 re-reads the DEVICE_SELECT parameter and checks that the
 * drive name it yields agrees with its stored code. Only then does it build a fresh
 * ConfigFileOperationDialog for a fixed folder and extension list. The dialog is attached to the
 * pressed button when InitializeDialog succeeds, and the button's Dialog is cleared otherwise.
 * Button 1 writes the refreshed drive list into that same parameter before opening the
 * device-select dialog, so later presses use the updated choice.
 */
using System;
using System.IO;

using ConfigLib;
using AppMainPlatform;

namespace ConfigView
{
    public class MenuFileOperation1 : MenuConfigBase
    {
        private string btn1Text;
        /// <summary>
        /// Rebuilt on every press of buttons 3, 4, 5 and 7 and shared between them, so it holds
        /// only the dialog from the latest press.
        /// </summary>
        private ConfigFileOperationDialog foDlg = null;
        private ConfigDeviceSelect dsDlg = null;
        private EventCollection m_Events = null;
        /// <summary>
        /// Shared parameter table: button 1 writes the DEVICE_SELECT entry, and the other handlers
        /// read it to find the drive.
        /// </summary>
        private ParamBaseView[] m_ParamArray = null;
        private MenuInfo[] m_MenuArray = null;

        public MenuFileOperation1(Platform platform, ParamBaseView[] paramArray, EventCollection events)
            : base(platform, paramArray)
        {
            this.m_Events = events;
            this.m_ParamArray = paramArray;
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            this.m_MenuArray = menuArray;

            this.menuTitle = "File Operation Select";
            this.EraseDialog = true;
            this.PageMax = 1;
            this.PageNo = 1;
            this.NextMenu = null;
            this.BackMenu = null;
            // Buttons 3, 4, 5 and 7 are passed foDlg while it is still null; their handlers later
            // assign the dialog they build to ButtonN.Dialog on each press.
            this.Button1 = new ButtonInfo("Device\n(D:)", ButtonType.BUTTON_TYPE_NON, m_MenuArray[(int)MenuNo.ConfigMenuNo.MENU_DEVICE_SELECT]);
            this.Button3 = new ButtonInfo("Image", ButtonType.BUTTON_TYPE_DIALOG, (System.Windows.Forms.Form)this.foDlg, m_MenuArray[(int)MenuNo.ConfigMenuNo.MENU_FILE_OPERATION_START]);
            this.Button4 = new ButtonInfo("XML", ButtonType.BUTTON_TYPE_DIALOG, (System.Windows.Forms.Form)this.foDlg, m_MenuArray[(int)MenuNo.ConfigMenuNo.MENU_FILE_OPERATION_START]);
            this.Button5 = new ButtonInfo("CSV", ButtonType.BUTTON_TYPE_DIALOG, (System.Windows.Forms.Form)this.foDlg, m_MenuArray[(int)MenuNo.ConfigMenuNo.MENU_FILE_OPERATION_START]);
            this.Button7 = new ButtonInfo("System\nInfo", ButtonType.BUTTON_TYPE_DIALOG, (System.Windows.Forms.Form)this.foDlg, m_MenuArray[(int)MenuNo.ConfigMenuNo.MENU_FILE_OPERATION_START]);
            // OnFunctionButton8 also loads the config file-operation menu after the base Back
            // handling.
            this.Button8 = new ButtonInfo("Back", ButtonType.BUTTON_TYPE_PREV_MENU); 
        }

        /// <summary>
        /// Closes any open dialog, refreshes the drive list held in the DEVICE_SELECT parameter,
        /// then opens the device-select dialog directly through SaPlatform.OpenDialog.
        /// </summary>
        public override void OnFunctionButton1()
        {
            // Erase dialog
            this.SaPlatform.CloseDialog();

            string[] driveNames;
            // driveInfo becomes the list items of the parameter below; driveNames goes to
            // GetNewIndex together with the currently stored index to work out the new selection.
            string[] driveInfo = FileControl.GetDriveInfo(out driveNames);
            FoParamControl ctrl = new FoParamControl();
            long index = (long)this.m_ParamArray[(int)ParamMenuNo.MenuPara_No.DEVICE_SELECT].BaseValue;
            long newIndex = ctrl.GetNewIndex(driveNames, index);
            // The list range is fixed to 0 through DriveNameAll.Length - 1, not to the number of
            // drives found now; for example four entries in DriveNameAll give the range 0 to 3.
            this.m_ParamArray[(int)ParamMenuNo.MenuPara_No.DEVICE_SELECT].ParameterSetList("Select Device", true, newIndex,
                0, FileControl.DriveNameAll.Length - 1, driveInfo);
            // BaseValue is written again after ParameterSetList so the stored selection is the
            // recomputed index that the other handlers read.
            this.m_ParamArray[(int)ParamMenuNo.MenuPara_No.DEVICE_SELECT].BaseValue = newIndex;
            this.btn1Text = this.Button1.ButtonText;
            // The dialog receives the DEVICE_SELECT parameter it edits and this menu itself.
            this.dsDlg = new ConfigDeviceSelect(this.m_Events, SaPlatform, m_ParamArray[(int)ParamMenuNo.MenuPara_No.DEVICE_SELECT],
                this.m_MenuArray[(int)MenuNo.ConfigMenuNo.MENU_DEVICE_SELECT], this);
            this.SaPlatform.OpenDialog(this.dsDlg);
        }

        /// <summary>
        /// Opens the image dialog for the pathCpData folder, listing .bmp and .png files.
        /// </summary>
        public override void OnFunctionButton3()
        {
            FoParamControl ctrl = new FoParamControl();
            // The colon is appended on both sides so the drive name and the checker string are
            // compared in the same form.
            string DriveIdName = ctrl.GetDriveNameFromParameter(this.m_ParamArray[(int)ParamMenuNo.MenuPara_No.DEVICE_SELECT]) + ":";
            string ReadFilePath = DriveIdName + FoConf.pathCpData;
            long Value = (long)this.m_ParamArray[(int)ParamMenuNo.MenuPara_No.DEVICE_SELECT].BaseValue;
            string strChecker = FoParamControl.ConvertDlCodeToDlStr((int)Value) + ":";
            // The drive name obtained from the parameter must equal the name converted from its
            // stored code; on a mismatch the not-exist error is shown and the button is left
            // without a dialog.
            if (DriveIdName.CompareTo(strChecker) != 0)
            {
                ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.CVS_SELECTED_DRIVE_NOT_EXIST);
                this.Button3.Dialog = null;
                return;
            }
            System.Collections.ArrayList ReadFileExts = new System.Collections.ArrayList();
            ReadFileExts.Add(".bmp");
            ReadFileExts.Add(".png");
            this.foDlg = new ConfigFileOperationDialog(m_Events, this.SaPlatform, m_ParamArray,  m_MenuArray[(int)MenuNo.ConfigMenuNo.MENU_FILE_OPERATION_START], this.SaPlatform.SaMainForm);
            this.foDlg.TargetFileKind = FileKind.Copy;
            this.foDlg.Title = FoConf.titleCpData;
            this.foDlg.DriveIdName = DriveIdName;
            // The trailing separator makes ReadFilePath a folder path: the drive name, then
            // pathCpData, then the separator.
            this.foDlg.ReadFilePath = ReadFilePath + Path.DirectorySeparatorChar;
            this.foDlg.ReadFileExts = ReadFileExts;
            // Only a dialog whose InitializeDialog returns true is attached; otherwise the
            // button's Dialog is cleared instead of keeping the new instance.
            if (this.foDlg.InitializeDialog())
            {
                this.Button3.Dialog = this.foDlg;
            }
            else
            {
                this.Button3.Dialog = null;
            }
        }

        /// <summary>
        /// Same steps as button 3, but for parameter-save XML files under pathPsData with the XML
        /// title.
        /// </summary>
        public override void OnFunctionButton4()
        {
            FoParamControl ctrl = new FoParamControl();
            string DriveIdName = ctrl.GetDriveNameFromParameter(this.m_ParamArray[(int)ParamMenuNo.MenuPara_No.DEVICE_SELECT]) + ":";
            string ReadFilePath = DriveIdName + FoConf.pathPsData;
            long Value = (long)this.m_ParamArray[(int)ParamMenuNo.MenuPara_No.DEVICE_SELECT].BaseValue;
            string strChecker = FoParamControl.ConvertDlCodeToDlStr((int)Value) + ":";
            if (DriveIdName.CompareTo(strChecker) != 0)
            {
                ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.CVS_SELECTED_DRIVE_NOT_EXIST);
                this.Button4.Dialog = null;
                return;
            }
            System.Collections.ArrayList ReadFileExts = new System.Collections.ArrayList();
            ReadFileExts.Add(".xml");
            this.foDlg = new ConfigFileOperationDialog(m_Events, this.SaPlatform, m_ParamArray, m_MenuArray[(int)MenuNo.ConfigMenuNo.MENU_FILE_OPERATION_START], this.SaPlatform.SaMainForm);
            this.foDlg.TargetFileKind = FileKind.ParameterSave;
            this.foDlg.Title = FoConf.titleXmlData;
            this.foDlg.DriveIdName = DriveIdName;
            this.foDlg.ReadFilePath = ReadFilePath + Path.DirectorySeparatorChar;
            this.foDlg.ReadFileExts = ReadFileExts;
            if (this.foDlg.InitializeDialog())
            {
                this.Button4.Dialog = this.foDlg;
            }
            else
            {
                this.Button4.Dialog = null;
            }
        }

        /// <summary>
        /// Same steps as button 3, but for trace CSV files under pathTcData.
        /// </summary>
        public override void OnFunctionButton5()
        {
            FoParamControl ctrl = new FoParamControl();
            string DriveIdName = ctrl.GetDriveNameFromParameter(this.m_ParamArray[(int)ParamMenuNo.MenuPara_No.DEVICE_SELECT]) + ":";
            string ReadFilePath = DriveIdName + FoConf.pathTcData;
            long Value = (long)this.m_ParamArray[(int)ParamMenuNo.MenuPara_No.DEVICE_SELECT].BaseValue;
            string strChecker = FoParamControl.ConvertDlCodeToDlStr((int)Value) + ":";
            if (DriveIdName.CompareTo(strChecker) != 0)
            {
                ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.CVS_SELECTED_DRIVE_NOT_EXIST);
                this.Button5.Dialog = null;
                return;
            }
            System.Collections.ArrayList ReadFileExts = new System.Collections.ArrayList();
            ReadFileExts.Add(".csv");
            this.foDlg = new ConfigFileOperationDialog(m_Events, this.SaPlatform, m_ParamArray, m_MenuArray[(int)MenuNo.ConfigMenuNo.MENU_FILE_OPERATION_START], this.SaPlatform.SaMainForm);
            this.foDlg.TargetFileKind = FileKind.Trace;
            this.foDlg.Title = FoConf.titleCsvData;
            this.foDlg.DriveIdName = DriveIdName;
            this.foDlg.ReadFilePath = ReadFilePath + Path.DirectorySeparatorChar;
            this.foDlg.ReadFileExts = ReadFileExts;
            if (this.foDlg.InitializeDialog())
            {
                this.Button5.Dialog = this.foDlg;
            }
            else
            {
                this.Button5.Dialog = null;
            }
        }

        /// <summary>
        /// Same steps as button 3 for system-information files under pathSiData; it shares the .xml
        /// filter with button 4 and differs only in folder, title and file kind.
        /// </summary>
        public override void OnFunctionButton7()
        {
            FoParamControl ctrl = new FoParamControl();
            string DriveIdName = ctrl.GetDriveNameFromParameter(this.m_ParamArray[(int)ParamMenuNo.MenuPara_No.DEVICE_SELECT]) + ":";
            string ReadFilePath = DriveIdName + FoConf.pathSiData;
            long Value = (long)this.m_ParamArray[(int)ParamMenuNo.MenuPara_No.DEVICE_SELECT].BaseValue;
            string strChecker = FoParamControl.ConvertDlCodeToDlStr((int)Value) + ":";
            if (DriveIdName.CompareTo(strChecker) != 0)
            {
                ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.CVS_SELECTED_DRIVE_NOT_EXIST);
                this.Button7.Dialog = null;
                return;
            }
            System.Collections.ArrayList ReadFileExts = new System.Collections.ArrayList();
            ReadFileExts.Add(".xml");
            this.foDlg = new ConfigFileOperationDialog(m_Events, this.SaPlatform, m_ParamArray, m_MenuArray[(int)MenuNo.ConfigMenuNo.MENU_FILE_OPERATION_START], this.SaPlatform.SaMainForm);
            this.foDlg.TargetFileKind = FileKind.SystemInformation;
            this.foDlg.Title = FoConf.titleSiData;
            this.foDlg.DriveIdName = DriveIdName;
            this.foDlg.ReadFilePath = ReadFilePath + Path.DirectorySeparatorChar;
            this.foDlg.ReadFileExts = ReadFileExts;
            if (this.foDlg.InitializeDialog())
            {
                this.Button7.Dialog = this.foDlg;
            }
            else
            {
                this.Button7.Dialog = null;
            }
        }

        /// <summary>
        /// Runs the base Back handling first, then loads the config file-operation menu.
        /// </summary>
        public override void OnFunctionButton8()
        {
            base.OnFunctionButton8();
            this.SaPlatform.LoadMenu(m_MenuArray[(int)MenuNo.ConfigMenuNo.MENU_CONFIG_FILE_OPERATION]);
        }
    }
}
