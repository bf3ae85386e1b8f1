/*
 * Offers three uninstall choices: software, software license and SG wave license. Each button
 * handler sets the matching DialogMode on the shared uninstall menu and on a new
 * ConfigUnInstallation, initializes the dialog and binds it to the pressed button. BeforeLoadMenu
 * shows the SG wave license button only when the hardware option check succeeds. Close returns to
 * the software configuration menu.
 */
using System;

using AppMainPlatform;
using DCNTL;
using DCNTL.Library;

namespace ConfigView
{
    public class MenuSelectUnInstallType : MenuInfo
    {
        // ダイアログ基底クラス
        private ConfigUnInstallation uninstDlg;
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
        public MenuSelectUnInstallType(Platform platform, ParamBaseView[] paramArray, EventCollection events)
            : base(platform, paramArray)
        {
            // 引数を保存する
            m_platform = platform;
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
            this.menuTitle = "Select Install Type";

            // ダイアログの画面消去を抑止する
            this.EraseDialog = false;

            //メニュー表示ボタンの設定
            this.Button1 = new ButtonInfo("Software", ButtonType.BUTTON_TYPE_DIALOG, uninstDlg, menuArray[(int)AppMainPlatform.FunctionIndex.SoftUnconfiguration]);
            // uninstDlg is still null when Initialize runs, so each button starts with no dialog
            // until its handler assigns Dialog.
            this.Button3 = new ButtonInfo("Software\nLicense", ButtonType.BUTTON_TYPE_DIALOG, uninstDlg, menuArray[(int)AppMainPlatform.FunctionIndex.SoftUnconfiguration]);
            this.Button4 = new ButtonInfo("SG Wave\nLicense", ButtonType.BUTTON_TYPE_DIALOG, uninstDlg, menuArray[(int)AppMainPlatform.FunctionIndex.SoftUnconfiguration]);
            // Close opens no dialog. OnFunctionButton8 loads the software configuration menu.
            this.Button8 = new ButtonInfo("Close", ButtonType.BUTTON_TYPE_NON);
        }

        /// <summary>
        /// メニューボタン1が押下されたときの処理
        /// </summary>
        public override void OnFunctionButton1()
        {
            SaPlatform.CloseDialog();

            // The shared uninstall menu gets the mode and is passed to the dialog. The cast throws
            // if that slot holds another type.
            MenuSoftwareUnInstall menu = (MenuSoftwareUnInstall)m_MenuArray[(int)AppMainPlatform.FunctionIndex.SoftUnconfiguration];
            menu.Mode = (int)ConfigUnInstallation.DialogMode.UninstallMode;

            uninstDlg = new ConfigUnInstallation(m_Events, SaPlatform, GetParamArray(), m_MenuArray, menu, SaPlatform.SaMainForm);
            uninstDlg.Mode = (int)ConfigUnInstallation.DialogMode.UninstallMode;
            uninstDlg.Initialization();

            // Every press builds a new dialog and replaces the one bound to the button.
            Button1.Dialog = uninstDlg;
        }

        /// <summary>
        /// メニューボタン3が押下されたときの処理
        /// </summary>
        public override void OnFunctionButton3()
        {
            SaPlatform.CloseDialog();

            MenuSoftwareUnInstall menu = (MenuSoftwareUnInstall)m_MenuArray[(int)AppMainPlatform.FunctionIndex.SoftUnconfiguration];
            // License uninstall uses its own mode on both the menu and the dialog.
            menu.Mode = (int)ConfigUnInstallation.DialogMode.UninstallLicenseMode;

            uninstDlg = new ConfigUnInstallation(m_Events, SaPlatform, GetParamArray(), m_MenuArray, menu, SaPlatform.SaMainForm);
            uninstDlg.Mode = (int)ConfigUnInstallation.DialogMode.UninstallLicenseMode;
            uninstDlg.Initialization();

            Button3.Dialog = uninstDlg;
        }

        /// <summary>
        /// メニューボタン4が押下されたときの処理
        /// </summary>
        public override void OnFunctionButton4()
        {
            SaPlatform.CloseDialog();

            MenuSoftwareUnInstall menu = (MenuSoftwareUnInstall)m_MenuArray[(int)AppMainPlatform.FunctionIndex.SoftUnconfiguration];
            // SG wave license uninstall is reached only while BeforeLoadMenu keeps Button4.
            menu.Mode = (int)ConfigUnInstallation.DialogMode.UninstallSgLicenseMode;

            uninstDlg = new ConfigUnInstallation(m_Events, SaPlatform, GetParamArray(), m_MenuArray, menu, SaPlatform.SaMainForm);
            uninstDlg.Mode = (int)ConfigUnInstallation.DialogMode.UninstallSgLicenseMode;
            uninstDlg.Initialization();

            Button4.Dialog = uninstDlg;
        }

        /// <summary>
        /// メニューボタン8が押下されたときの処理
        /// </summary>
        public override void OnFunctionButton8()
        {
            SaPlatform.CloseDialog();

            SaPlatform.LoadMenu(m_MenuArray[(int)AppMainPlatform.FunctionIndex.SoftConfiguration]);
        }

        /// <summary>
        /// メニューロード前の処理を行う
        /// </summary>
        public override void BeforeLoadMenu()
        {
            // Rebuilt on each load, so the SG button follows the current option state. A null
            // Button4 leaves that slot empty.
            if (IsOptionSgBeing())
            {
                Button4 = new ButtonInfo("SG Wave\nLicense", ButtonType.BUTTON_TYPE_DIALOG, uninstDlg, m_MenuArray[(int)AppMainPlatform.FunctionIndex.SoftUnconfiguration]);
            }
            else
            {
                Button4 = null;
            }
        }

        /// <summary>
        /// SGオプションがインストール済みか
        /// </summary>
        /// <returns>SGオプションがインストール済みか</returns>
        private bool IsOptionSgBeing()
        {
            // Starts as true, but any exception from the option lookup returns false, which hides
            // the SG button.
            bool ret = true;
            CDCntlLib lib = m_platform.DataLib;
            try
            {
                ret = lib.PropertyOptionInfo.IsHardOptionNum(20); //20:オプション番号(SG Waveform Measurement)
            }
            catch
            {
                return false;
            }

            return ret;
        }
    }

}
