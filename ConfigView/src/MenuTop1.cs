/*
 * First page of the two-page configuration top menu. Buttons 1 to 3 each build a new
 * ConfigComDataSetDialog. When it initializes, they register it as the platform's current dialog
 * and open it on tab 0, 1 or 2. Button6 builds the option information dialog under the shared
 * MENU_CLOSE menu, and buttons 5 and 7 only navigate. The platform lock state decides whether
 * buttons 1, 2, 3, 5, 6 and 7 are usable. It is applied in BeforeLoadMenu and again on every
 * OnLockUpdateEvent, and Button8 (paging) is never gated.
 */
using System;
using System.Windows.Forms;
using AppMainPlatform;
using ConfigLib;
using CommonImpl;

namespace ConfigView
{
    /// <summary>
    /// top dialog class
    /// </summary>
    public class MenuTop1 : MenuConfigBase
    {
        #region Member Variants
        /// <summary>
        /// Shared by buttons 1 to 3 and replaced on each of their presses, so it holds whichever of
        /// those dialogs was opened last.
        /// </summary>
        ConfigComDataSetDialog m_ConfigComDataSetDialog;
        ConfigOptionInfoView m_ConfigOptionInfo;
        EventCollection m_Events;
        /// <summary>
        /// Used only for the owner form of the combined settings dialog; the option dialog takes
        /// SaPlatform.SaMainForm instead.
        /// </summary>
        Platform m_Platform;
        ParamBaseView[] m_ParamArray;
        MenuInfo[] m_Menuarray;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="platform"></param>
        /// <param name="paramArray"></param>
        /// <param name="events"></param>
        public MenuTop1(Platform platform, ParamBaseView[] paramArray, EventCollection events)
        : base(platform, paramArray)
        {
            //Menu Title
            menuTitle = "Configuration";
            // Page values are fixed in the constructor; 1 of 2 matches Button8 "More 1/2", which
            // leads to MENUTOP2.
            PageNo = 1;
            PageMax = 2;
            EraseDialog = false;
            m_Events = events;
            m_ParamArray = paramArray;
            m_Platform = platform;
        }
        #endregion

        #region Override method
        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="menuArray">menu array</param>
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            // Handlers index this with ConfigMenu values, which start at 13: MENU_COMDATASETTING
            // is 15, MENU_SYSTEMINFO1 is 18 and MENU_CLOSE is 32. The array therefore needs at
            // least 33 entries.
            m_Menuarray = menuArray;

            //Connect Screen
            NextMenu = menuArray[(int)ConfigMenu.MENUTOP2];

            ParamBaseView[] paramArray = GetParamArray();

            //Button Name
            Button1 = new ButtonInfo("Interface\nSettings", ButtonType.BUTTON_TYPE_DIALOG, m_ConfigComDataSetDialog, menuArray[(int)ConfigMenu.MENU_COMDATASETTING]);
            // Buttons 1 to 3 share the target menu and dialog type and differ only in the tab
            // their handlers select.
            Button2 = new ButtonInfo("Copy\nSettings", ButtonType.BUTTON_TYPE_DIALOG, m_ConfigComDataSetDialog, menuArray[(int)ConfigMenu.MENU_COMDATASETTING]);
            Button3 = new ButtonInfo("System\nSettings", ButtonType.BUTTON_TYPE_DIALOG, m_ConfigComDataSetDialog, menuArray[(int)ConfigMenu.MENU_COMDATASETTING]);
            // Buttons 5 and 7 only switch menus; OnFunctionButton5 does nothing beyond the base
            // handler.
            Button5 = new ButtonInfo("System\nInfo", ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)ConfigMenu.MENU_SYSTEMINFO1]);
            Button6 = new ButtonInfo("Option\nInfo", ButtonType.BUTTON_TYPE_DIALOG, m_ConfigOptionInfo, menuArray[(int)ConfigMenu.MENU_CLOSE]);
                 
            Button7 = new ButtonInfo("File\nOperation", ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)ConfigMenu.MENU_FILEOPERATION1]);
            
            Button8 = new ButtonInfo("More 1/2", ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)ConfigMenu.MENUTOP2]);
           
        }

        /// <summary>
        /// BeforeLoadMenu
        /// </summary>
        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
            UpdateButtonCondition(SaPlatform.LockStat);
        }

        /// <summary>
        /// Function Button event method
        /// </summary>
        public override void OnFunctionButton1()
        {
            base.OnFunctionButton1();

            // A new dialog is built on every press. If InitializeDialog returns false,
            // Button1.Dialog and CurrentDialog keep their previous values.
            m_ConfigComDataSetDialog = new ConfigComDataSetDialog(m_Events, SaPlatform, m_ParamArray, m_Menuarray[(int)ConfigMenu.MENU_COMDATASETTING], m_Platform.SaMainForm);
 
            if (m_ConfigComDataSetDialog.InitializeDialog())
            {
                Button1.Dialog = m_ConfigComDataSetDialog;
                SaPlatform.CurrentDialog = m_ConfigComDataSetDialog;
                // Tab 0 is the interface settings page; buttons 2 and 3 choose tabs 1 and 2 the
                // same way.
                m_ConfigComDataSetDialog.tabControl.SelectedIndex = 0;  
            }
        }

        /// <summary>
        /// Function Button event method
        /// </summary>
        public override void OnFunctionButton2()
        {
            base.OnFunctionButton2();

            m_ConfigComDataSetDialog = new ConfigComDataSetDialog(m_Events, SaPlatform, m_ParamArray, m_Menuarray[(int)ConfigMenu.MENU_COMDATASETTING], m_Platform.SaMainForm);
            
            if (m_ConfigComDataSetDialog.InitializeDialog())
            {
                Button2.Dialog = m_ConfigComDataSetDialog;
                SaPlatform.CurrentDialog = m_ConfigComDataSetDialog;
                m_ConfigComDataSetDialog.tabControl.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// Function Button event method
        /// </summary>
        public override void OnFunctionButton3()
        {
            base.OnFunctionButton3();

            m_ConfigComDataSetDialog = new ConfigComDataSetDialog(m_Events, SaPlatform, m_ParamArray, m_Menuarray[(int)ConfigMenu.MENU_COMDATASETTING], m_Platform.SaMainForm);
           
            if (m_ConfigComDataSetDialog.InitializeDialog())
            {
                Button3.Dialog = m_ConfigComDataSetDialog;
                SaPlatform.CurrentDialog = m_ConfigComDataSetDialog;
                m_ConfigComDataSetDialog.tabControl.SelectedIndex = 2;
            }
        }

        /// <summary>
        /// Function Button event method
        /// </summary>
        public override void OnFunctionButton5()
        {
            base.OnFunctionButton5();
        }

        /// <summary>
        /// Function Button event method
        /// </summary>
        public override void OnFunctionButton6()
        {
            base.OnFunctionButton6();

            //Display option dialog
            m_Menuarray[(int)ConfigMenu.MENU_CLOSE].menuTitle = "Option Information";
            // MENU_CLOSE is a menu entry shared by several dialogs, so its title is set to "Option
            // Information" before each build; MenuSystemInfo1 sets its own titles on the same
            // entry.
            m_ConfigOptionInfo = new ConfigOptionInfoView(m_Events, SaPlatform, m_ParamArray, m_Menuarray[(int)ConfigMenu.MENU_CLOSE], SaPlatform.SaMainForm);
 
            if (m_ConfigOptionInfo.InitializeDialog())
            {
                // Unlike buttons 1 to 3, this dialog is not registered as
                // SaPlatform.CurrentDialog.
                Button6.Dialog = m_ConfigOptionInfo;
            }
        }

        /// <summary>
        /// Event when the attribute of locked is updated.
        /// </summary>
        /// <param name="statLock"></param>
        public override void OnLockUpdateEvent(OsaLockStat statLock)
        {
            base.OnLockUpdateEvent(statLock);

            // Re-applies the gating when the lock changes, without reloading the menu.
            UpdateButtonCondition(statLock);
        }

        /// <summary>
        /// UpdateButtonCondition
        /// </summary>
        /// <param name="statLock"></param>
        private void UpdateButtonCondition(OsaLockStat statLock)
        {
            Boolean isValid;
            String errmsg;
            // FREE enables the buttons with m_strInvalidButton as their message. AUTO_MEAS and
            // CALIB_ADJUST disable them, each with its own error text. Any other state returns
            // early and leaves the buttons as they were.
            switch (statLock)
            {
                case OsaLockStat.FREE:
                    errmsg = m_strInvalidButton;
                    isValid = true;
                    break;
                case OsaLockStat.AUTO_MEAS:
                    errmsg = ErrorControlConfig.GetErrorMessage(ErrorCodeId_Config.INVALID_TRIGGER_STAT_APPL_CONFIG);
                    isValid = false;
                    break;
                case OsaLockStat.CALIB_ADJUST:
                    errmsg = ErrorControlConfig.GetErrorMessage(ErrorCodeId_Config.INVALID_TRIGGER_STAT_CLOSE_CONFIG);
                    isValid = false;
                    break;
                default:
                    return;
            }
            // The Button fields are created in Initialize, so this must not run before it; all six
            // gated buttons get the same flag and message.
            Button1.Enabled = isValid;
            Button1.ErrorMessage = errmsg;
            Button2.Enabled = isValid;
            Button2.ErrorMessage = errmsg;
            Button3.Enabled = isValid;
            Button3.ErrorMessage = errmsg;
            Button5.Enabled = isValid;
            Button5.ErrorMessage = errmsg;
            Button6.Enabled = isValid;
            Button6.ErrorMessage = errmsg;
            Button7.Enabled = isValid;
            Button7.ErrorMessage = errmsg;
        }
        #endregion
    }
}
