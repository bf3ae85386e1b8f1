/*
 * Lets the user pick the drive that install files are read from, as a menu shown while an install
 * dialog is open. Each drive button first checks that its drive root is among the logical drives,
 * then takes the current dialog as a ConfigInstallation, puts it in read-select mode and stores
 * the drive on it. Next, depending on modeCode, it checks that the installer executable exists or
 * that the license folder holds exactly one .xml file. Only when that check passes does it call
 * AddDataAfterDeviceSelect on the dialog, while Button8 closes the dialog and hides the menu
 * buttons.
 */
using System;
using System.IO;

using AppMainPlatform;
using ConfigLib;
using DCNTL;

namespace ConfigView
{
    /// <summary>
    /// Drive selection menu: USB uses E: or F:, network uses Z:. It checks the install files for
    /// modeCode, then passes the drive to the install dialog that is currently open.
    /// </summary>
    public class MenuSelectReadDevice : MenuConfigBase
    {
        // ダイアログ基底クラス
        private ConfigInstallation instDlg;
        //USBメモリドライブ情報
        private bool chkUSB_E;
        /// <summary>
        /// Both USB flags are set again on every Button1 press, and only that same press reads
        /// them, so a drive plugged in later is found on the next press.
        /// </summary>
        private bool chkUSB_F;
        //ネットワークドライブ情報
        private bool chkNET_Z;
        //イベント
        private EventCollection m_Events;
        //メニューリストクラス
        private MenuInfo[] m_MenuArray;
        //モード
        private int modeCode = (int)ConfigInstallation.SoftMode.Software_Install;

        /// <summary>
        /// Selects which check the two drive buttons run; the default is software install, and a
        /// value that matches none of the three cases skips all checks, so AddDataAfterDeviceSelect
        /// is called right after the drive is stored.
        /// </summary>
        public int Mode
        {
            get { return this.modeCode; }
            set { this.modeCode = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="platform">プラットフォームクラス</param>
        /// <param name="paramArray">パラメータクラスの配列</param>
        public MenuSelectReadDevice(Platform platform, ParamBaseView[] paramArray, EventCollection events)
            : base(platform, paramArray)
        {
            // Only the events are kept here; the platform is reached through the inherited
            // SaPlatform.
            m_Events = events;
        }

        /// <summary>
        /// メニューの初期化を行う
        /// </summary>
        /// <param name="menuArray">メニュー情報配列</param>
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            m_MenuArray = menuArray;

            //メニュータイトル
            this.menuTitle = "Select Device";

            // ダイアログの画面消去を抑止する
            this.EraseDialog = false;

            //メニュー表示ボタンの設定
            this.Button8 = new ButtonInfo("Close", ButtonType.BUTTON_TYPE_NON);
        }

        /// <summary>
        /// USB1ボタンが押下されたときの処理
        /// </summary>
        public override void OnFunctionButton1()
        {
            string dir = null;
            string[] filelist = null;
            // クリック状態を判定 && USBメモリドライブ判定
            chkUSB_E = CheckDriveLetter("E:\\");
            chkUSB_F = CheckDriveLetter("F:\\");
            // The drive counts as found if either E: or F: is present; when both are present, the
            // letter stored on the dialog is E.
            if (false == (chkUSB_E || chkUSB_F))
            {
                ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.DRIVE_FIND);
                return;
            }

            // CurrentDialog must be a ConfigInstallation, or the cast throws.
            instDlg = (ConfigInstallation)(SaPlatform.CurrentDialog);
            // ReadSelectMode is added to the ones digit of the dialog's current mode; pressing the
            // button again leaves it added once.
            instDlg.Mode = instDlg.Mode % 10 + (int)ConfigInstallation.DialogMode.ReadSelectMode;

            //Read先ドライブ文字
            if (chkUSB_E) instDlg.ReadDriveLetter = "E";
            else instDlg.ReadDriveLetter = "F";

            switch (modeCode)
            {
                case (int)ConfigInstallation.SoftMode.Software_Install:
                    // On this path ReadDriveLetter holds only the letter, so a colon is inserted
                    // before InstConf.FilePath_InstallExe; for example, E becomes "E:" followed by
                    // that path.
                    if (!File.Exists(instDlg.ReadDriveLetter + ":" + InstConf.FilePath_InstallExe))
                    {
                        ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.INSTALLER_NOT_SUPPORTED);
                        return;
                    }
                    break;

                case (int)ConfigInstallation.SoftMode.Software_License_Install:
                    // The license folder is built as the letter, then ":\", then a fixed product
                    // folder ending in Install\, so an E drive gives "E:\" and then that folder.
                    dir = instDlg.ReadDriveLetter + ":\\Rendalor Corporation\\Optical Spectrum Analyzer\\Install\\";
                    // If the folder is missing, Directory.GetFiles throws, and this method does
                    // not catch it.
                    filelist = Directory.GetFiles(dir, "*.xml");
                    // With no .xml file the dialog is left as it was and AddDataAfterDeviceSelect
                    // is not called.
                    if (0 == filelist.Length)
                    {
                        ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.LICENSE_NOTFOUND);
                        return;
                    }
                    // Exactly one license file is required; two or more give a separate error
                    // message.
                    if (1 != filelist.Length)
                    {
                        MessageInfo msg1 = new MessageInfo("Two or more license data exists in the device.");
                        MsgError msg = new MsgError(SaPlatform, m_Events, msg1);
                        msg.TitleString = "Error";
                        msg.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                        // The message is shown centered on screen, and the method returns before
                        // the dialog is updated, as on the other error paths.
                        SaPlatform.DisplayMessage(msg);
                        return;
                    }
                    break;

                case (int)ConfigInstallation.SoftMode.SgWave_License_Install:
                    // The SG license check reads the same folder as the software license check.
                    dir = instDlg.ReadDriveLetter + ":\\Rendalor Corporation\\Optical Spectrum Analyzer\\Install\\";
                    filelist = Directory.GetFiles(dir, "*.xml");
                    if (0 == filelist.Length)
                    {
                        ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.LICENSE_NOTFOUND);
                        return;
                    }
                    if (1 != filelist.Length)
                    {
                        MessageInfo msg1 = new MessageInfo("Two or more SG Waveform license data exists in the device.");
                        MsgError msg = new MsgError(SaPlatform, m_Events, msg1);
                        msg.TitleString = "Error";
                        msg.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                        SaPlatform.DisplayMessage(msg);
                        return;
                    }
                    break;

                default:
                    break;
            }
            // This is reached only when the mode's check passed or the mode matched no case.
            instDlg.AddDataAfterDeviceSelect();
        }

        /// <summary>
        /// NET1ボタンが押下されたときの処理
        /// </summary>
        public override void OnFunctionButton2()
        {
            string dir = null;
            string[] filelist = null;
            // ネットワークドライブ判定
            chkNET_Z = CheckDriveLetter("Z:\\");
            if (false == chkNET_Z)
            {
                ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.DRIVE_FIND);
                return;
            }

            instDlg = (ConfigInstallation)(SaPlatform.CurrentDialog);
            // The mode keeps only the ones digit of its current value and adds ReadSelectMode; for
            // example, a mode of 21 keeps 1, and the result is 1 plus ReadSelectMode.
            instDlg.Mode = instDlg.Mode % 10 + (int)ConfigInstallation.DialogMode.ReadSelectMode;
            // The full root "Z:\" is stored, so paths below are appended without a separator.
            instDlg.ReadDriveLetter = "Z:\\";

            switch (modeCode)
            {
                case (int)ConfigInstallation.SoftMode.Software_Install:
                    // The Setup.exe path is written out here and joined directly after the "Z:\"
                    // root stored above, whereas the USB path uses InstConf.FilePath_InstallExe.
                    string tmppath = "Rendalor Corporation\\Optical Spectrum Analyzer\\Install\\Setup.exe";
                    if (!File.Exists(instDlg.ReadDriveLetter + tmppath))
                    {
                        ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.INSTALLER_NOT_SUPPORTED);
                        return;
                    }
                    break;

                case (int)ConfigInstallation.SoftMode.Software_License_Install:
                    dir = instDlg.ReadDriveLetter + "Rendalor Corporation\\Optical Spectrum Analyzer\\Install\\";
                    // As on the USB path, a missing folder makes Directory.GetFiles throw, and the
                    // exception is not caught here.
                    filelist = Directory.GetFiles(dir, "*.xml");
                    if (0 == filelist.Length)
                    {
                        ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.LICENSE_NOTFOUND);
                        return;
                    }
                    if (1 != filelist.Length)
                    {
                        MessageInfo msg1 = new MessageInfo("Two or more license data exists in the device.");
                        MsgError msg = new MsgError(SaPlatform, m_Events, msg1);
                        msg.TitleString = "Error";
                        msg.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                        SaPlatform.DisplayMessage(msg);
                        return;
                    }
                    break;

                case (int)ConfigInstallation.SoftMode.SgWave_License_Install:
                    // The SG license check on the network drive reads the same folder as the
                    // software license check.
                    dir = instDlg.ReadDriveLetter + "Rendalor Corporation\\Optical Spectrum Analyzer\\Install\\";
                    filelist = Directory.GetFiles(dir, "*.xml");
                    if (0 == filelist.Length)
                    {
                        ErrorMessageShow.Instance().ErrorShow(ErrorCodeId_Config.LICENSE_NOTFOUND);
                        return;
                    }
                    if (1 != filelist.Length)
                    {
                        // Two or more SG files give this separate message, and the dialog is not
                        // updated.
                        MessageInfo msg1 = new MessageInfo("Two or more SG Waveform license data exists in the device.");
                        MsgError msg = new MsgError(SaPlatform, m_Events, msg1);
                        msg.TitleString = "Error";
                        msg.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                        SaPlatform.DisplayMessage(msg);
                        return;
                    }
                    break;
                default:
                    break;
            }
            instDlg.AddDataAfterDeviceSelect();
        }

        /// <summary>
        /// メニューボタン8が押下されたときの処理
        /// </summary>
        public override void OnFunctionButton8()
        {
            // Closing here ends the drive choice without calling AddDataAfterDeviceSelect, so the
            // dialog gets no drive from this menu.
            SaPlatform.CloseDialog();
            SaPlatform.MenuButtonVisible(false);
        }


        /// <summary>
        /// 引数で指定したドライブレターが存在するかチェック
        /// </summary>
        /// <param name="str">チェックするドライブレター</param>
        /// <returns>ドライブが存在するか: true</returns>
        private bool CheckDriveLetter(String str)
        {
            // ドライブレター一覧を取得する
            string[] drives = System.Environment.GetLogicalDrives();
            // GetLogicalDrives returns roots such as "E:\", so the argument must use the same
            // form; the comparison ignores case.
            foreach (string drive in drives)
            {
                // 引数で指定したドライブと等しいかチェック
                if (0 == String.Compare(drive, str, true))
                {
                    // The first match ends the search, and because the comparison ignores case,
                    // "e:\" would match as well.
                    return true;
                }
            }
            // False is also the result when GetLogicalDrives returns an empty list.
            return false;
        }
    }
}
