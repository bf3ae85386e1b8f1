/*
 * Runs the install-type menu. Each install button reads the drive list, preselects a drive and
 * opens a device-selection dialog, and that dialog's Closed handler checks the chosen drive before
 * going on. Software install then opens the installation dialog directly. A license install first
 * opens a list of license XML files, and only opens the installation dialog when that list closes
 * with a file chosen. m_DialogClosedEvent holds whichever Closed handler is subscribed at the
 * moment, and m_stReadDriveLetter carries the drive from the device step to the file step.
 * modeCode must be set before CheckSelectDevice runs, because it picks the check.
 */
using System;
using System.IO;

using AppMainPlatform;
using ConfigLib;
using DCNTL;
using ConfigXmlClass.InstallConfigurationClass;

namespace ConfigView
{
    public partial class MenuSelectInstallType : MenuConfigBase
    {
        /// <summary>
        /// Shared parameter views. The UpDevice entry's BaseValue holds the drive index that the
        /// button handlers write before opening the device dialog and that the Closed handlers read
        /// back as the user's choice.
        /// </summary>
        private AppMainPlatform.ParamBaseView[] m_paramArray;
        // モード
        private int modeCode;
        // ドライブ表示情報
        private ViewParamList m_DeviceParam = null;
        // デバイスリスト
        private ConfigDeviceSelect m_ListDevice = null;
        // デバイスリストのメニューID
        private MenuInfo m_listDeviceDialogMenu = null;
        // ボタン表示名称
        private string m_strButton1Title;
        // ダイアログ終了ハンドラ
        private System.EventHandler m_DialogClosedEvent;
        // ファイルリストダイアログ
        private LicenseFileListDialog m_LicenseFileListDlg;
        // Read先ドライブ文字
        private string m_stReadDriveLetter;
        // ダイアログ基底クラス
        private ConfigInstallation instDlg;
        //イベント
        private EventCollection m_Events;
        //メニューリストクラス
        private MenuInfo[] m_MenuArray;
        //プラットフォーム
        private Platform m_platform;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="platform">プラットフォームクラス</param>
        /// <param name="paramArray">パラメータクラスの配列</param>
        public MenuSelectInstallType(Platform platform, ParamBaseView[] paramArray, EventCollection events)
            : base(platform, paramArray)
        {
            // 引数を保存する
            m_platform = platform;
            // Every dialog and file menu this class builds receives these events.
            m_Events = events;
            // The UpDevice entry must be a ViewParamList, or this cast throws InvalidCastException
            // during construction.
            m_DeviceParam = (ViewParamList)paramArray[(int)UpDevice];
            m_paramArray = paramArray;
        }

        /// <summary>
        /// メニューの初期化を行う
        /// </summary>
        /// <param name="menuArray">メニュー情報配列</param>
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            // Kept so the handlers can reach the shared install menu at FunctionIndex.SoftInstall
            // and go back to SoftConfiguration.
            m_MenuArray = menuArray;

            //メニュータイトル
            this.menuTitle = "Select Install Type";

            // ダイアログの画面消去を抑止する
            this.EraseDialog = false;

            //メニュー表示ボタンの設定
            this.m_listDeviceDialogMenu = menuArray[(int)AppMainPlatform.FunctionIndex.DeviceList];

            // Both install buttons are dialog buttons bound to the device-list menu. Which Closed
            // handler runs afterwards is chosen in OnFunctionButton1 or OnFunctionButton3.
            this.Button1 = new ButtonInfo("Software\nInstall", ButtonType.BUTTON_TYPE_DIALOG, this.m_listDeviceDialogMenu);
            this.Button3 = new ButtonInfo("Software\nLicense\nInstall", ButtonType.BUTTON_TYPE_DIALOG, this.m_listDeviceDialogMenu);
            // Back opens no dialog. OnFunctionButton8 handles it by loading the software
            // configuration menu.
            this.Button8 = new ButtonInfo("Back", ButtonType.BUTTON_TYPE_NON);
        }

        /// <summary>
        /// 配列に新しいIndexを設定する。
        /// </summary>
        /// <param name="stDriveName">デバイス文字サイズ配列</param>
        /// <param name="nIndexOriginal">現在のインデクス番号</param>
        /// <returns>格納後のインデクス番号</returns>
        private int GetNewIndexInArray(string[] stDriveName, long nIndexOriginal)
        {
            // Starts at DefaultDriveIndex, so that raw value comes back if neither name matches.
            // Example: for stDriveName {A, B, C} and a saved name C, the result is 2. If C is gone
            // and the default name is B, the result is 1. If neither name is present, the result
            // is DefaultDriveIndex.
            int nSetIndex = (int)FileControl.DefaultDriveIndex;
            // The saved index is turned into a name first, so the lookup goes by exact,
            // case-sensitive name rather than position. An index outside FileControl.DriveNameAll
            // throws here.
            string stIndex = FileControl.DriveNameAll[nIndexOriginal];
            string stDefault = FileControl.DriveNameAll[FileControl.DefaultDriveIndex];
            int i = 0;
            for (i = 0; i < stDriveName.Length; i++)
            {
                if (stIndex.Equals(stDriveName[i]))
                {
                    nSetIndex = i;
                    break;
                }
            }
            //前回の文字を使用しなかった場合、DefaultDriveNameを使用する。
            if (i >= stDriveName.Length)
            {
                // i reaches the array length only when the first loop found no match; only then is
                // the default drive name searched.
                for (i = 0; i < stDriveName.Length; i++)
                {
                    if (stDefault.Equals(stDriveName[i]))
                    {
                        nSetIndex = i;
                        break;
                    }
                }
            }
            return nSetIndex;
        }

        /// <summary>
        /// ドライブ選択画面終了ハンドラを行う
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="eventArg">引数</param>
        private void OnSelectDeviceDialogClosed(object sender, System.EventArgs eventArg)
        {
            // m_ListDevice is non-null only while a device dialog started by this menu is pending;
            // otherwise the handler does nothing.
            if (null != m_ListDevice)
            {
                // Unsubscribes before anything else, because the license paths later store a
                // different handler in the same m_DialogClosedEvent field.
                m_ListDevice.Closed -= m_DialogClosedEvent;
                //ボタン名称を元に戻す
                Button1.ButtonText = m_strButton1Title;
                // A cancelled selection skips all checks and dialogs.
                if (false == m_ListDevice.Cancel)
                {
                    string[] driveNameAll;
                    // The drive list is read again at close time, and the stored BaseValue is
                    // mapped by name onto this fresh array to get the chosen drive.
                    string[] driveNameList = FileControl.GetDriveInfo(out driveNameAll);
                    long driveIndex = (long)((ParamBase)m_paramArray[(int)UpDevice]).BaseValue;
                    long nIndex = GetNewIndexInArray(driveNameAll, driveIndex);
                    string driveLetter = driveNameAll[nIndex];
                    //Read先ドライブ文字
                    m_stReadDriveLetter = driveLetter;

                    // Must be set before CheckSelectDevice, which switches on modeCode. A value
                    // that matches no case passes with no check.
                    modeCode = 0;
                    // When the check fails, CheckSelectDevice has already shown the error, so
                    // nothing more happens here.
                    if (CheckSelectDevice(driveLetter))
                    {
                        // The shared install menu is taken from the menu array and its Mode is set
                        // before the dialog is built with it. The cast throws if that slot holds
                        // another menu type.
                        MenuSoftwareInstall menu = (MenuSoftwareInstall)m_MenuArray[(int)AppMainPlatform.FunctionIndex.SoftInstall];
                        menu.Mode = 0;

                        instDlg = new ConfigInstallation(m_Events, SaPlatform, GetParamArray(), m_MenuArray, menu, SaPlatform.SaMainForm);
                        instDlg.Mode = (int)ConfigInstallation.DialogMode.SelectMode;
                        instDlg.ReadDriveLetter = driveLetter;

                        bool bret = instDlg.InitializeDialog();
                        // If initialization fails, a fatal error is shown and the installation
                        // dialog is never opened.
                        if (false == bret)
                        {
                            ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.FATAL);
                            return;
                        }

                        SaPlatform.OpenDialog(instDlg);

                        // Runs only after OpenDialog has been called for the new dialog. Then the
                        // platform's menu buttons are hidden.
                        instDlg.AddDataAfterDeviceSelect();
                        SaPlatform.MenuButtonVisible(false);
                    }
                }
                // Cleared so the null check above treats the device step as finished.
                m_ListDevice = null;
            }
            return;
        }

        /// <summary>
        /// ソフトライセンス ドライブ選択画面終了ハンドラを行う
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="eventArg">引数</param>
        private void OnSoftLicenseSelectDeviceDialogClosed(object sender, System.EventArgs eventArg)
        {
            // Same drive handling as OnSelectDeviceDialogClosed, but a license file list is opened
            // in place of the installation dialog.
            if (null != m_ListDevice)
            {
                m_ListDevice.Closed -= m_DialogClosedEvent;
                //ボタン名称を元に戻す
                Button1.ButtonText = m_strButton1Title;
                if (false == m_ListDevice.Cancel)
                {
                    string[] driveNameAll;
                    string[] driveNameList = FileControl.GetDriveInfo(out driveNameAll);
                    long driveIndex = (long)((ParamBase)m_paramArray[(int)UpDevice]).BaseValue;
                    long nIndex = GetNewIndexInArray(driveNameAll, driveIndex);
                    string driveLetter = driveNameAll[nIndex];
                    //Read先ドライブ文字
                    m_stReadDriveLetter = driveLetter;

                    // In this mode CheckSelectDevice requires at least one .xml file in the
                    // drive's license directory.
                    modeCode = (int)ConfigInstallation.SoftMode.Software_License_Install;

                    if (CheckSelectDevice(driveLetter))
                    {
                        // A new MenuSelectFile is built on every run to serve as the file list's
                        // menu.
                        MenuSelectFile menu = new MenuSelectFile(this.SaPlatform, this.GetParamArray(), m_Events);
                        menu.menuTitle = "Select Software License";

                        // Kept in a field so OnSoftLicenseSelectFileDialogClosed can read Cancel
                        // and SelectFileName from it.
                        m_LicenseFileListDlg = new LicenseFileListDialog(m_Events, SaPlatform, GetParamArray(), menu, SaPlatform.SaMainForm);

                        // ディレクトリ情報定義
                        m_LicenseFileListDlg.FileParam_ExtHide = false;
                        m_LicenseFileListDlg.Title = "Select Software License";
                        m_LicenseFileListDlg.FileParam_DateTime = false;
                        m_LicenseFileListDlg.FileParam_Size = false;
                        m_LicenseFileListDlg.FileParam_Protect = false;
                        m_LicenseFileListDlg.ReadFileExt = ".xml";
                        // The folder is appended to driveLetter with no separator added, so
                        // driveLetter supplies its own.
                        m_LicenseFileListDlg.ReadFilePath = driveLetter + "Rendalor Corporation\\Optical Spectrum Analyzer\\Install\\";
                        m_LicenseFileListDlg.DriveIdName = driveNameAll[nIndex];
                        m_LicenseFileListDlg.LicenseFileType = enLicenseFileType.Soft;

                        m_LicenseFileListDlg.UpdateDisp();
                        // ListCount is checked after UpdateDisp. An empty list shows
                        // LICENSE_NOTFOUND and the file dialog is not opened.
                        if (m_LicenseFileListDlg.ListCount == 0)
                        {
                            ErrorMessageShow.Instance().ErrorShow(ConfigLib.ErrorCodeId_Config.LICENSE_NOTFOUND);
                            return;
                        }

                        // The device handler was already removed above, so the field now holds the
                        // file-list handler.
                        m_DialogClosedEvent = new System.EventHandler(this.OnSoftLicenseSelectFileDialogClosed);
                        m_LicenseFileListDlg.Closed += m_DialogClosedEvent;
                        SaPlatform.CurrentDialog = m_LicenseFileListDlg;
                        // The file list becomes the platform's current dialog and is opened tied
                        // to the F8 key.
                        SaPlatform.OpenDialogOnButton(m_LicenseFileListDlg, FKeyID.F8);
                    }
                }
            }
            return;
        }

        /// <summary>
        /// SGライセンス ドライブ選択画面終了ハンドラを行う
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="eventArg">引数</param>
        private void OnSGLicenseSelectDeviceDialogClosed(object sender, System.EventArgs eventArg)
        {
            // Mirrors the software-license handler, with the SG wave mode, title, folder and
            // license type. The chosen file goes on to OnSGLicenseSelectFileDialogClosed.
            if (null != m_ListDevice)
            {
                m_ListDevice.Closed -= m_DialogClosedEvent;
                //ボタン名称を元に戻す
                Button1.ButtonText = m_strButton1Title;
                if (false == m_ListDevice.Cancel)
                {
                    string[] driveNameAll;
                    string[] driveNameList = FileControl.GetDriveInfo(out driveNameAll);
                    long driveIndex = (long)((ParamBase)m_paramArray[(int)UpDevice]).BaseValue;
                    long nIndex = GetNewIndexInArray(driveNameAll, driveIndex);
                    string driveLetter = driveNameAll[nIndex];
                    //Read先ドライブ文字
                    m_stReadDriveLetter = driveLetter;

                    // SG wave mode uses the same license-directory check in CheckSelectDevice as
                    // software licenses.
                    modeCode = (int)ConfigInstallation.SoftMode.SgWave_License_Install;

                    if (CheckSelectDevice(driveLetter))
                    {
                        MenuSelectFile menu = new MenuSelectFile(this.SaPlatform, this.GetParamArray(), m_Events);
                        menu.menuTitle = "Select SG Wave License";
                        m_LicenseFileListDlg = new LicenseFileListDialog(m_Events, SaPlatform, GetParamArray(), menu, SaPlatform.SaMainForm);

                        // ディレクトリ情報定義
                        m_LicenseFileListDlg.FileParam_ExtHide = false;
                        m_LicenseFileListDlg.Title = "Select SG Wave License";
                        m_LicenseFileListDlg.FileParam_DateTime = false;
                        m_LicenseFileListDlg.FileParam_Size = false;
                        m_LicenseFileListDlg.FileParam_Protect = false;
                        m_LicenseFileListDlg.ReadFileExt = ".xml";
                        // SG wave licenses are listed from their own install folder under the
                        // drive.
                        m_LicenseFileListDlg.ReadFilePath = driveLetter + "Rendalor Corporation\\Signal Analyzer\\Install\\";
                        m_LicenseFileListDlg.DriveIdName = driveNameAll[nIndex];
                        m_LicenseFileListDlg.LicenseFileType = enLicenseFileType.SG;
                        m_LicenseFileListDlg.UpdateDisp();
                        if (m_LicenseFileListDlg.ListCount == 0)
                        {
                            ErrorMessageShow.Instance().ErrorShow(ConfigLib.ErrorCodeId_Config.LICENSE_NOTFOUND);
                            return;
                        }

                        m_DialogClosedEvent = new System.EventHandler(this.OnSGLicenseSelectFileDialogClosed);
                        m_LicenseFileListDlg.Closed += m_DialogClosedEvent;
                        SaPlatform.OpenDialogOnButton(m_LicenseFileListDlg, FKeyID.F8);
                    }
                }
            }
            return;
        }

        /// <summary>
        /// ソフトライセンス ファイル選択画面終了ハンドラを行う
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="eventArg">引数</param>
        private void OnSoftLicenseSelectFileDialogClosed(object sender, System.EventArgs eventArg)
        {
            // m_LicenseFileListDlg is non-null only while a license list opened by this menu is
            // pending.
            if (null != m_LicenseFileListDlg)
            {
                if (false == m_LicenseFileListDlg.Cancel)
                {
                    m_LicenseFileListDlg.Closed -= m_DialogClosedEvent;
                    // The shared install menu's Mode records that this is a software license
                    // install.
                    MenuSoftwareInstall menu = (MenuSoftwareInstall)m_MenuArray[(int)AppMainPlatform.FunctionIndex.SoftInstall];
                    menu.Mode = (int)ConfigInstallation.SoftMode.Software_License_Install;

                    instDlg = new ConfigInstallation(m_Events, SaPlatform, GetParamArray(), m_MenuArray, menu, SaPlatform.SaMainForm);
                    instDlg.Mode = (int)ConfigInstallation.DialogMode.SoftLicenseInstallMode;
                    // The drive comes from the device step through m_stReadDriveLetter, and the
                    // file name comes from the list's selection.
                    instDlg.ReadDriveLetter = m_stReadDriveLetter;
                    instDlg.ReadFileLetter = m_LicenseFileListDlg.SelectFileName;


                    // On failure a fatal error is shown and the installation dialog is not opened.
                    bool bret = instDlg.InitializeDialog();
                    if (false == bret)
                    {
                        ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.FATAL);
                        return;
                    }

                    SaPlatform.OpenDialog(instDlg);

                    instDlg.AddDataAfterDeviceSelect();
                    SaPlatform.MenuButtonVisible(false);
                }
                // Dropped whether the list was accepted or cancelled, so a later call finds
                // nothing pending.
                m_LicenseFileListDlg = null;
            }
        }

        /// <summary>
        /// SGライセンス ファイル選択画面終了ハンドラを行う
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="eventArg">引数</param>
        private void OnSGLicenseSelectFileDialogClosed(object sender, System.EventArgs eventArg)
        {
            // Same flow as the software-license file handler, but with SgWave_License_Install on
            // the menu and SgLicenseInstallMode on the dialog.
            if (null != m_LicenseFileListDlg)
            {
                if (false == m_LicenseFileListDlg.Cancel)
                {
                    m_LicenseFileListDlg.Closed -= m_DialogClosedEvent;
                    MenuSoftwareInstall menu = (MenuSoftwareInstall)m_MenuArray[(int)AppMainPlatform.FunctionIndex.SoftInstall];
                    menu.Mode = (int)ConfigInstallation.SoftMode.SgWave_License_Install;

                    instDlg = new ConfigInstallation(m_Events, SaPlatform, GetParamArray(), m_MenuArray, menu, SaPlatform.SaMainForm);
                    instDlg.Mode = (int)ConfigInstallation.DialogMode.SgLicenseInstallMode;
                    instDlg.ReadDriveLetter = m_stReadDriveLetter;
                    instDlg.ReadFileLetter = m_LicenseFileListDlg.SelectFileName;

                    bool bret = instDlg.InitializeDialog();
                    if (false == bret)
                    {
                        ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.FATAL);
                        return;
                    }

                    SaPlatform.OpenDialog(instDlg);

                    instDlg.AddDataAfterDeviceSelect();
                    SaPlatform.MenuButtonVisible(false);
                }
                m_LicenseFileListDlg = null;
            }
        }
        /// <summary>
        /// 選択後の確認判断
        /// </summary>
        /// <param name="stReadDriveLetter">読込先ドライブ文字</param>
        /// <returns></returns>
        public bool CheckSelectDevice(string stReadDriveLetter)
        {
            // Returns true when the drive holds what the current modeCode needs; otherwise it
            // shows an error first and returns false. The caller must set modeCode beforehand.
            string dir = null;
            string[] filelist = null;
            bool isGetFile = true;
            switch (modeCode)
            {
                case (int)ConfigInstallation.SoftMode.Software_Install:
                    // Software install needs the installer file at the InstConf path on the drive.
                    if (!File.Exists(stReadDriveLetter + InstConf.FilePath_InstallExe))
                    {
                        ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.INSTALLER_NOT_SUPPORTED);
                        return false;
                    }

                    break;
                case (int)ConfigInstallation.SoftMode.Software_License_Install:
                    dir = stReadDriveLetter + InstConf.DirPath_License;
                    try
                    {
                        // Any exception from GetFiles, such as a missing or unreadable folder,
                        // counts as no license found, the same as an empty result.
                        filelist = Directory.GetFiles(dir, "*.xml");
                        if (0 == filelist.Length)
                        {
                            isGetFile = false;
                        }
                    }
                    catch
                    {
                        isGetFile = false;
                    }
                    if (isGetFile == false)
                    {
                        ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.LICENSE_NOTFOUND);
                        return false;
                    }

                    break;
                case (int)ConfigInstallation.SoftMode.SgWave_License_Install:
                    // SG wave licenses are checked in the same directory and in the same way as
                    // software licenses.
                    dir = stReadDriveLetter + InstConf.DirPath_License;
                    try
                    {
                        filelist = Directory.GetFiles(dir, "*.xml");
                        if (0 == filelist.Length)
                        {
                            isGetFile = false;
                        }
                    }
                    catch
                    {
                        isGetFile = false;
                    }
                    if (isGetFile == false)
                    {
                        ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.LICENSE_NOTFOUND);
                        return false;
                    }
                    break;
                // Any other modeCode passes without a check.
                default:
                    break;
            }
            return true;
        }

        /// <summary>
        /// メニューボタン1が押下されたときの処理
        /// </summary>
        public override void OnFunctionButton1()
        {
            // Any open dialog is closed before the device list opens.
            SaPlatform.CloseDialog();

            // ドライブ情報作成
            string[] driveNameAll;
            // The drive list is read fresh, and the last chosen drive is mapped into it by name so
            // it comes up preselected.
            string[] driveNameList = FileControl.GetDriveInfo(out driveNameAll);
            long driveIndex = (long)((ParamBase)m_paramArray[(int)UpDevice]).BaseValue;
            long nIndex = GetNewIndexInArray(driveNameAll, driveIndex);

            // ドライブ表示設定
            ((ParamBase)m_paramArray[(int)UpDevice]).ParameterSetList
                ("Select Device", true, nIndex, 0, FileControl.DriveNameAll.Length - 1
                , driveNameList);

            // ドライブ表示情報
            ((ParamBase)m_paramArray[(int)UpDevice]).BaseValue = nIndex;


            // Button1's text is saved here so the Closed handler can put it back.
            m_strButton1Title = Button1.ButtonText;

            // The device dialog gets the shared UpDevice parameter, whose BaseValue the Closed
            // handler reads back as the chosen drive.
            m_ListDevice = new ConfigDeviceSelect(m_Events, SaPlatform, m_paramArray[(int)UpDevice], m_listDeviceDialogMenu, this);
            // The handler is stored in m_DialogClosedEvent so the handler itself can unsubscribe
            // it.
            m_DialogClosedEvent = new EventHandler(this.OnSelectDeviceDialogClosed);
            m_ListDevice.Closed += m_DialogClosedEvent;
            SaPlatform.OpenDialog(m_ListDevice);

        }

        /// <summary>
        /// メニューボタン3が押下されたときの処理
        /// </summary>
        public override void OnFunctionButton3()
        {
            // Same device setup as OnFunctionButton1; only the Closed handler differs.
            SaPlatform.CloseDialog();

            // ドライブ情報作成
            string[] driveNameAll;
            string[] driveNameList = FileControl.GetDriveInfo(out driveNameAll);
            long driveIndex = (long)((ParamBase)m_paramArray[(int)UpDevice]).BaseValue;
            long nIndex = GetNewIndexInArray(driveNameAll, driveIndex);

            // ドライブ表示設定
            ((ParamBase)m_paramArray[(int)UpDevice]).ParameterSetList
                ("Select Device", true, nIndex, 0, FileControl.DriveNameAll.Length - 1
                , driveNameList);

            // ドライブ表示情報
            ((ParamBase)m_paramArray[(int)UpDevice]).BaseValue = nIndex;


            // Button1's text is saved, matching what every Closed handler restores.
            m_strButton1Title = Button1.ButtonText;

            m_ListDevice = new ConfigDeviceSelect(m_Events, SaPlatform, m_paramArray[(int)UpDevice], m_listDeviceDialogMenu, this);
            // Closing the device list leads into the software-license path.
            m_DialogClosedEvent = new EventHandler(this.OnSoftLicenseSelectDeviceDialogClosed);
            m_ListDevice.Closed += m_DialogClosedEvent;
            SaPlatform.OpenDialog(m_ListDevice);
        }

        /// <summary>
        /// メニューボタン8が押下されたときの処理
        /// </summary>
        public override void OnFunctionButton8()
        {
            SaPlatform.CloseDialog();

            // Back returns to the software configuration menu.
            SaPlatform.LoadMenu(m_MenuArray[(int)AppMainPlatform.FunctionIndex.SoftConfiguration]);
        }
    }
}
