/*
 * Builds a one- or two-page menu of loaded applications, where each button opens a file dialog on
 * that application's folder. A caller sets DialogTitle, ReadDirectoryPath, TargetFileKind and
 * ReadFileExtensions, and must run Initialize before SetupMenu, which needs the menu table.
 * SetupMenu reads the application list and the folder entries for the file kind, and turns each
 * loaded application with a matching entry into a button label. It fills buttons 1–7 here and 8–14
 * on the MENU_FILE_OPERATION3 menu, then copies the four settings onto that menu. Each button
 * handler checks the selected drive, joins drive, ReadDirectoryPath and the button's own label
 * into a folder path, and attaches a fresh dialog only when it initializes.
 */
using System;
using System.IO;

using ConfigLib;

using AppMainPlatform;
using AppMainPlatform.ConfigXml;

namespace ConfigView
{
    public class MenuFileOperation2 : MenuConfigBase
    {
        /// <summary>
        /// Upper limit on application buttons across both pages; SetupMenu rejects a longer list
        /// with FO_MENU_FIELD_READ_FAILURE.
        /// </summary>
        private const int applMaxNum = 14;
        /// <summary>
        /// Buttons per page; labels beyond this count go to the second page.
        /// </summary>
        private const int applMaxNumParMenu = 7;
        /// <summary>
        /// Replaced on each button press; only the latest press's dialog is held.
        /// </summary>
        private ConfigFileOperationDialog foDlg = null;
        private string dlgTitle = null;
        private string readDirPath = null;
        /// <summary>
        /// Selects the folder entries read in SetupMenu, and is copied to each dialog and to the
        /// second-page menu.
        /// </summary>
        private FileKind fileKind;
        /// <summary>
        /// The same ArrayList reference is handed to the second-page menu and to every dialog
        /// created here.
        /// </summary>
        private System.Collections.ArrayList fileExts = null;
        private EventCollection m_Events = null;
        // Param
        private ParamBaseView[] m_ParamArray = null;   // パラメータテーブル
        // Menu
        private MenuInfo[] m_MenuArray = null; // メニューテーブル

        /// <summary>
        /// Used as the title of every dialog opened from this menu, and copied to the second-page
        /// menu by SetupMenu.
        /// </summary>
        public string DialogTitle
        {
            set { this.dlgTitle = value; }
            get { return this.dlgTitle; }
        }
        
        /// <summary>
        /// Folder under the drive that holds one sub-folder per application label; the handlers
        /// combine it with the button text.
        /// </summary>
        public string ReadDirectoryPath
        {
            set { this.readDirPath = value; }
            get { return this.readDirPath; }
        }
        
        /// <summary>
        /// Must be set before SetupMenu, because the folder entries it reads depend on this value.
        /// </summary>
        public FileKind TargetFileKind
        {
            set { this.fileKind = value; }
            get { return this.fileKind; }
        }
        
        public System.Collections.ArrayList ReadFileExtensions
        {
            set { this.fileExts = value; }
            get { return this.fileExts; }
        }

        public MenuFileOperation2(Platform platform, ParamBaseView[] paramArray, EventCollection events)
            : base(platform, paramArray)
        {
            this.m_Events = events;
            // パラメータ配列
            this.m_ParamArray = paramArray;
        }

        /// <summary>
        /// All eight buttons start empty here; buttons 1–7 are filled only by SetupMenu.
        /// </summary>
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            // メニュー配列
            this.m_MenuArray = menuArray;
            this.menuTitle = "Application Select";
            this.EraseDialog = true;
            this.PageMax = 1;
            this.PageNo = 1;
            this.NextMenu = null;
            this.BackMenu = null;
            this.Button1 = null;
            this.Button2 = null;
            this.Button3 = null;
            this.Button4 = null;
            this.Button5 = null;
            this.Button6 = null;
            this.Button7 = null;
            this.Button8 = null;
        }

        /// <summary>
        /// Returns false after showing an error when the application list or folder entries cannot
        /// be read, when no application yields a label, or when more than 14 do; returns true once
        /// both pages are laid out.
        /// </summary>
        public bool SetupMenu()
        {
            // Application Menu create
            this.PageMax = 1;
            // Resets this menu to a single page with no next menu; the two-page layout is restored
            // below only when the label count needs it.
            this.PageNo = 1;
            this.NextMenu = null;
            this.BackMenu = null;
            this.Button1 = null;
            this.Button2 = null;
            this.Button3 = null;
            this.Button4 = null;
            this.Button5 = null;
            this.Button6 = null;
            this.Button7 = null;

            // set 2page button
            MenuFileOperation3 nextMenu = (MenuFileOperation3)m_MenuArray[(int)MenuNo.ConfigMenuNo.MENU_FILE_OPERATION3];
            // The second page is cleared as well, so a shorter list leaves no buttons from an
            // earlier call, and every early return below leaves both pages without application
            // buttons.
            nextMenu.Button1 = null;
            nextMenu.Button2 = null;
            nextMenu.Button3 = null;
            nextMenu.Button4 = null;
            nextMenu.Button5 = null;
            nextMenu.Button6 = null;
            nextMenu.Button7 = null;
            System.Collections.ArrayList applicationlist = new System.Collections.ArrayList();
            ApplicationSwitchXml appSwitch = new ApplicationSwitchXml();
            // A failed read of the application list aborts before any label or button is built.
            if (false == appSwitch.GetApplications(ref applicationlist))
            {
                ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.MainMenu_InValid_AppList_Read);
                return false;
            }
            // モデルオプション情報取得
            SaSetupXml sasetupXml = new SaSetupXml(ConfigCommonXmlString.Xml_FileName_ConfigSaSetupXml);
            XmlDataInfo applicationDirs;    // applicationファイル操作ディレクトリ情報
            // The folder entries depend on the current fileKind, which is why TargetFileKind must
            // already be set.
            bool ret = sasetupXml.GetApplicationFolders(this.fileKind, out applicationDirs);
            if (false == ret)
            {
                ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.FO_MENU_FIELD_READ_FAILURE);
                return false;
            }

            System.Collections.ArrayList appNameList = new System.Collections.ArrayList();
            string menuName = null;
            // The order of applicationlist decides the button order; applications not in loaded
            // status, or without a label, are skipped.
            for (int i = 0; i < applicationlist.Count; i++)
            {
                XML_APPLICATION_INFO_ITEM aItem = (XML_APPLICATION_INFO_ITEM)applicationlist[i];
                if (aItem.strProgramStatus == ConfigCommonXmlString.Xml_Application_Loaded)
                {

                    // 変換
                    menuName = this.GetMenuNameFromTypeName(aItem, applicationDirs);
                    if (menuName == null)
                    {
                        continue;
                    }
                    // 追加
                    appNameList.Add(menuName);
                }
            }


            //CSV出力種類がない時はエラーにする（xmlのボタン表示方法が分からない）----
            if (appNameList.Count == 0)
            {
                ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.CVS_WRITE_KIND_NONE_READ_ERROR);
                return false;
            }

            // Example: 15 labels exceed applMaxNum and abort, while 14 fit exactly on two pages of
            // seven.
            if (appNameList.Count > applMaxNum)
            {
                ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.FO_MENU_FIELD_READ_FAILURE);
                return false;
            }
            
            // Buttonの表示名作成
            ButtonInfo[] btnNames = new ButtonInfo[applMaxNum];
            // Slots beyond the label count stay null; with 9 labels, slots 9 to 13 leave the last
            // five second-page buttons empty.
            for (int i = 0; i < applMaxNum; i++)
            {
                btnNames[i] = null;
                if (i < appNameList.Count)
                {
                    // foDlg is passed as it stands now; the handlers assign the dialog they build
                    // to ButtonN.Dialog on each press.
                    btnNames[i] = new ButtonInfo((string)appNameList[i], ButtonType.BUTTON_TYPE_DIALOG, (System.Windows.Forms.Form)this.foDlg, m_MenuArray[(int)MenuNo.ConfigMenuNo.MENU_FILE_OPERATION_START]);
                }
            }

            // パラメータ読出し用メニュー設定
            this.Button1 = btnNames[0];
            this.Button2 = btnNames[1];
            this.Button3 = btnNames[2];
            this.Button4 = btnNames[3];
            this.Button5 = btnNames[4];
            this.Button6 = btnNames[5];
            this.Button7 = btnNames[6];

            // Example: 10 labels give PageMax 2, with labels 8 to 10 on the next menu's Buttons
            // 1–3; 7 or fewer keep PageMax 1 and NextMenu null.
            if (appNameList.Count > applMaxNumParMenu)
            {
                this.PageMax = 2;
                this.PageNo = 1;
                this.NextMenu = nextMenu;
                // set next menu button
                nextMenu.Button1 = btnNames[7];
                nextMenu.Button2 = btnNames[8];
                nextMenu.Button3 = btnNames[9];
                nextMenu.Button4 = btnNames[10];
                nextMenu.Button5 = btnNames[11];
                nextMenu.Button6 = btnNames[12];
                nextMenu.Button7 = btnNames[13];
            }

            // set value
            nextMenu.DialogTitle = this.dlgTitle;
            nextMenu.ReadDirectoryPath = this.readDirPath;
            nextMenu.TargetFileKind = this.fileKind;
            nextMenu.ReadFileExtensions = this.fileExts;
            return true;
        }

        /// <summary>
        /// Opens the file dialog for the application shown on Button1; the handlers for Buttons 2–7
        /// repeat these steps, each with its own button.
        /// </summary>
        public override void OnFunctionButton1()
        {
            FoParamControl ctrl = new FoParamControl();
            string DriveIdName = ctrl.GetDriveNameFromParameter(this.m_ParamArray[(int)ParamMenuNo.MenuPara_No.DEVICE_SELECT]) + ":";
            long Value = (long)this.m_ParamArray[(int)ParamMenuNo.MenuPara_No.DEVICE_SELECT].BaseValue;
            string strChecker = FoParamControl.ConvertDlCodeToDlStr((int)Value) + ":";
            // The drive name obtained from the parameter must equal the name converted from its
            // stored code; on a mismatch the not-exist error is shown and Button1 is left without
            // a dialog.
            if (DriveIdName.CompareTo(strChecker) != 0)
            {
                ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.CVS_SELECTED_DRIVE_NOT_EXIST);
                this.Button1.Dialog = null;
                return;
            }

            // The folder comes from the button's label with Environment.NewLine replaced by a
            // space; e.g. drive D:, ReadDirectoryPath \Trc and label App + NewLine + A give
            // D:\Trc\App A, and a separator is appended below.
            string ReadFilePath = Path.Combine((DriveIdName + this.readDirPath), this.Button1.ButtonText.Replace(Environment.NewLine," "));
            this.foDlg = new ConfigFileOperationDialog(m_Events, this.SaPlatform, m_ParamArray, m_MenuArray[(int)MenuNo.ConfigMenuNo.MENU_FILE_OPERATION_START], this.SaPlatform.SaMainForm);
            // Every dialog from this menu shares the file kind, title and extensions; only the
            // folder differs per button.
            this.foDlg.TargetFileKind = this.fileKind;
            this.foDlg.Title = this.dlgTitle;
            this.foDlg.DriveIdName = DriveIdName;
            // The trailing separator marks ReadFilePath as a folder path.
            this.foDlg.ReadFilePath = ReadFilePath + Path.DirectorySeparatorChar;
            this.foDlg.ReadFileExts = this.fileExts;
            // The dialog is attached only when InitializeDialog returns true; otherwise Button1's
            // Dialog is cleared.
            if (this.foDlg.InitializeDialog())
            {
                this.Button1.Dialog = this.foDlg;
            }
            else
            {
                this.Button1.Dialog = null;
            }
        }

        /// <summary>
        /// Same steps as OnFunctionButton1, with Button2's label naming the folder.
        /// </summary>
        public override void OnFunctionButton2()
        {
            FoParamControl ctrl = new FoParamControl();
            string DriveIdName = ctrl.GetDriveNameFromParameter(this.m_ParamArray[(int)ParamMenuNo.MenuPara_No.DEVICE_SELECT]) + ":";
            long Value = (long)this.m_ParamArray[(int)ParamMenuNo.MenuPara_No.DEVICE_SELECT].BaseValue;
            string strChecker = FoParamControl.ConvertDlCodeToDlStr((int)Value) + ":";
            if (DriveIdName.CompareTo(strChecker) != 0)
            {
                ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.CVS_SELECTED_DRIVE_NOT_EXIST);
                this.Button2.Dialog = null;
                return;
            }

            string ReadFilePath = Path.Combine((DriveIdName + this.readDirPath), this.Button2.ButtonText.Replace(Environment.NewLine, " "));
            this.foDlg = new ConfigFileOperationDialog(m_Events, this.SaPlatform, m_ParamArray, m_MenuArray[(int)MenuNo.ConfigMenuNo.MENU_FILE_OPERATION_START], this.SaPlatform.SaMainForm);
            this.foDlg.TargetFileKind = this.fileKind;
            this.foDlg.Title = this.dlgTitle;
            this.foDlg.DriveIdName = DriveIdName;
            this.foDlg.ReadFilePath = ReadFilePath + Path.DirectorySeparatorChar;
            this.foDlg.ReadFileExts = this.fileExts;
            if (this.foDlg.InitializeDialog())
            {
                this.Button2.Dialog = this.foDlg;
            }
            else
            {
                this.Button2.Dialog = null;
            }
        }

        /// <summary>
        /// Same steps as OnFunctionButton1, with Button3's label naming the folder.
        /// </summary>
        public override void OnFunctionButton3()
        {
            FoParamControl ctrl = new FoParamControl();
            string DriveIdName = ctrl.GetDriveNameFromParameter(this.m_ParamArray[(int)ParamMenuNo.MenuPara_No.DEVICE_SELECT]) + ":";
            long Value = (long)this.m_ParamArray[(int)ParamMenuNo.MenuPara_No.DEVICE_SELECT].BaseValue;
            string strChecker = FoParamControl.ConvertDlCodeToDlStr((int)Value) + ":";
            if (DriveIdName.CompareTo(strChecker) != 0)
            {
                ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.CVS_SELECTED_DRIVE_NOT_EXIST);
                this.Button3.Dialog = null;
                return;
            }

            string ReadFilePath = Path.Combine((DriveIdName + this.readDirPath), this.Button3.ButtonText.Replace(Environment.NewLine, " "));
            this.foDlg = new ConfigFileOperationDialog(m_Events, this.SaPlatform, m_ParamArray, m_MenuArray[(int)MenuNo.ConfigMenuNo.MENU_FILE_OPERATION_START], this.SaPlatform.SaMainForm);
            this.foDlg.TargetFileKind = this.fileKind;
            this.foDlg.Title = this.dlgTitle;
            this.foDlg.DriveIdName = DriveIdName;
            this.foDlg.ReadFilePath = ReadFilePath + Path.DirectorySeparatorChar;
            this.foDlg.ReadFileExts = this.fileExts;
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
        /// Same steps as OnFunctionButton1, with Button4's label naming the folder.
        /// </summary>
        public override void OnFunctionButton4()
        {
            FoParamControl ctrl = new FoParamControl();
            string DriveIdName = ctrl.GetDriveNameFromParameter(this.m_ParamArray[(int)ParamMenuNo.MenuPara_No.DEVICE_SELECT]) + ":"; 
            long Value = (long)this.m_ParamArray[(int)ParamMenuNo.MenuPara_No.DEVICE_SELECT].BaseValue;
            string strChecker = FoParamControl.ConvertDlCodeToDlStr((int)Value) + ":";
            if (DriveIdName.CompareTo(strChecker) != 0)
            {
                ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.CVS_SELECTED_DRIVE_NOT_EXIST);
                this.Button4.Dialog = null;
                return;
            }

            string ReadFilePath = Path.Combine((DriveIdName + this.readDirPath), this.Button4.ButtonText.Replace(Environment.NewLine, " "));
            this.foDlg = new ConfigFileOperationDialog(m_Events, this.SaPlatform, m_ParamArray, m_MenuArray[(int)MenuNo.ConfigMenuNo.MENU_FILE_OPERATION_START], this.SaPlatform.SaMainForm);
            this.foDlg.TargetFileKind = this.fileKind;
            this.foDlg.Title = this.dlgTitle;
            this.foDlg.DriveIdName = DriveIdName;
            this.foDlg.ReadFilePath = ReadFilePath + Path.DirectorySeparatorChar;
            this.foDlg.ReadFileExts = this.fileExts;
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
        /// Same steps as OnFunctionButton1, with Button5's label naming the folder.
        /// </summary>
        public override void OnFunctionButton5()
        {
            FoParamControl ctrl = new FoParamControl();
            string DriveIdName = ctrl.GetDriveNameFromParameter(this.m_ParamArray[(int)ParamMenuNo.MenuPara_No.DEVICE_SELECT]) + ":";
            long Value = (long)this.m_ParamArray[(int)ParamMenuNo.MenuPara_No.DEVICE_SELECT].BaseValue;
            string strChecker = FoParamControl.ConvertDlCodeToDlStr((int)Value) + ":";
            if (DriveIdName.CompareTo(strChecker) != 0)
            {
                ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.CVS_SELECTED_DRIVE_NOT_EXIST);
                this.Button5.Dialog = null;
                return;
            }

            string ReadFilePath = Path.Combine((DriveIdName + this.readDirPath), this.Button5.ButtonText.Replace(Environment.NewLine, " "));
            this.foDlg = new ConfigFileOperationDialog(m_Events, this.SaPlatform, m_ParamArray, m_MenuArray[(int)MenuNo.ConfigMenuNo.MENU_FILE_OPERATION_START], this.SaPlatform.SaMainForm);
            this.foDlg.TargetFileKind = this.fileKind;
            this.foDlg.Title = this.dlgTitle;
            this.foDlg.DriveIdName = DriveIdName;
            this.foDlg.ReadFilePath = ReadFilePath + Path.DirectorySeparatorChar;
            this.foDlg.ReadFileExts = this.fileExts;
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
        /// Same steps as OnFunctionButton1, with Button6's label naming the folder.
        /// </summary>
        public override void OnFunctionButton6()
        {
            FoParamControl ctrl = new FoParamControl();
            string DriveIdName = ctrl.GetDriveNameFromParameter(this.m_ParamArray[(int)ParamMenuNo.MenuPara_No.DEVICE_SELECT]) + ":";
            long Value = (long)this.m_ParamArray[(int)ParamMenuNo.MenuPara_No.DEVICE_SELECT].BaseValue;
            string strChecker = FoParamControl.ConvertDlCodeToDlStr((int)Value) + ":";
            if (DriveIdName.CompareTo(strChecker) != 0)
            {
                ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.CVS_SELECTED_DRIVE_NOT_EXIST);
                this.Button6.Dialog = null;
                return;
            }

            string ReadFilePath = Path.Combine((DriveIdName + this.readDirPath), this.Button6.ButtonText.Replace(Environment.NewLine, " "));
            this.foDlg = new ConfigFileOperationDialog(m_Events, this.SaPlatform, m_ParamArray, m_MenuArray[(int)MenuNo.ConfigMenuNo.MENU_FILE_OPERATION_START], this.SaPlatform.SaMainForm);
            this.foDlg.TargetFileKind = this.fileKind;
            this.foDlg.Title = this.dlgTitle;
            this.foDlg.DriveIdName = DriveIdName;
            this.foDlg.ReadFilePath = ReadFilePath + Path.DirectorySeparatorChar;
            this.foDlg.ReadFileExts = this.fileExts;
            if (this.foDlg.InitializeDialog())
            {
                this.Button6.Dialog = this.foDlg;
            }
            else
            {
                this.Button6.Dialog = null;
            }
        }

        /// <summary>
        /// Same steps as OnFunctionButton1, with Button7's label naming the folder; on a second
        /// page the next menu's own handlers are used.
        /// </summary>
        public override void OnFunctionButton7()
        {
            FoParamControl ctrl = new FoParamControl();
            string DriveIdName = ctrl.GetDriveNameFromParameter(this.m_ParamArray[(int)ParamMenuNo.MenuPara_No.DEVICE_SELECT]) + ":";
            long Value = (long)this.m_ParamArray[(int)ParamMenuNo.MenuPara_No.DEVICE_SELECT].BaseValue;
            string strChecker = FoParamControl.ConvertDlCodeToDlStr((int)Value) + ":";
            if (DriveIdName.CompareTo(strChecker) != 0)
            {
                ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.CVS_SELECTED_DRIVE_NOT_EXIST);
                this.Button7.Dialog = null;
                return;
            }

            string ReadFilePath = Path.Combine((DriveIdName + this.readDirPath), this.Button7.ButtonText.Replace(Environment.NewLine, " "));
            this.foDlg = new ConfigFileOperationDialog(m_Events, this.SaPlatform, m_ParamArray, m_MenuArray[(int)MenuNo.ConfigMenuNo.MENU_FILE_OPERATION_START], this.SaPlatform.SaMainForm);
            this.foDlg.TargetFileKind = this.fileKind;
            this.foDlg.Title = this.dlgTitle;
            this.foDlg.DriveIdName = DriveIdName;
            this.foDlg.ReadFilePath = ReadFilePath + Path.DirectorySeparatorChar;
            this.foDlg.ReadFileExts = this.fileExts;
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
        /// Returns the application's short name, cut to at most 70 characters, when some folder
        /// entry's XmlValue equals the application's strName. It returns null when no entry matches
        /// or the short name is null or empty, which makes SetupMenu skip that application.
        /// </summary>
        private string GetMenuNameFromTypeName(XML_APPLICATION_INFO_ITEM apInfo, XmlDataInfo xmlStuct)
        {
            string menuName = null;
            for (int i = 0; i < xmlStuct.XmlData.Count; i++)
            {
                XmlKeyValueInfo xmlValue = (XmlKeyValueInfo)xmlStuct.XmlData[i];
                // strNameと一致するxmlvalueを検索---------------------
                if (xmlValue.XmlValue.CompareTo(apInfo.strName) == 0)
                {
                    // 最大70文字----------------
                    if (apInfo.strShortName != null && apInfo.strShortName.Length > 0)
                    {
                        if (apInfo.strShortName.Length > 70)
                        {
                            // Example: an 85-character short name becomes its first 70 characters,
                            // which is also the folder name the button handlers later join into
                            // the path.
                            apInfo.strShortName = apInfo.strShortName.Substring(0, 70);
                        }
                        menuName = apInfo.strShortName;
                        break;
                    }
                }
            }
            return menuName;
        }
    }
}
