/*
 * Second page of the configuration top menu, holding a Software Install button and a "More 2/2"
 * button. Both NextMenu and Button8 lead back to MENUTOP1. Button1 is enabled or disabled from the
 * platform lock state, with the same rules as page 1, when the menu is about to load and on each
 * lock update.
 */
using System;
using System.Windows.Forms;

using AppMainPlatform;
using ConfigLib;

namespace ConfigView
{
    /// <summary>
    /// top dialog class
    /// </summary>
    public class MenuTop2 : MenuConfigBase
    {
        #region Member Variants
        EventCollection m_Events = null;
        MenuInfo[] m_Menuarray = null;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="platform"></param>
        /// <param name="paramArray"></param>
        /// <param name="events"></param>
        public MenuTop2(Platform platform, ParamBaseView[] paramArray, EventCollection events)
        : base(platform, paramArray)
        {
            m_Events = events;
            //Menu Title
            this.menuTitle = "Configuration";
            // Page 2 of 2, so paging from here wraps to MENUTOP1 (index 13).
            PageNo = 2;
            PageMax = 2;
            //Clean the previous dialog
            EraseDialog = false;
        }
        #endregion

        #region Override method
        /// <summary>
        /// Screen initial method
        /// </summary>
        /// <param name="menuArray">menu information</param>
        public override void Initialize(MenuInfo[] menuArray)
        {
            m_Menuarray = menuArray;
            base.Initialize(menuArray);
            //Connect Screen
            NextMenu = menuArray[(int)ConfigMenu.MENUTOP1];
            //Button name
            Button1 = new ButtonInfo("Software\nInstall", ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)ConfigMenu.MENU_SELECTINSTALL]);
            // Button8 is never gated, so the user can page back even while the install button is
            // disabled.
            Button8 = new ButtonInfo("More 2/2", ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)ConfigMenu.MENUTOP1]);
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
        /// Event when the attribute of locked is updated.
        /// </summary>
        /// <param name="statLock"></param>
        public override void OnLockUpdateEvent(OsaLockStat statLock)
        {
            base.OnLockUpdateEvent(statLock);

            UpdateButtonCondition(statLock);
        }

        /// <summary>
        /// Same state mapping as MenuTop1, applied only to Button1. FREE enables it, AUTO_MEAS and
        /// CALIB_ADJUST disable it with their own messages, and any other state leaves it
        /// unchanged.
        /// </summary>
        private void UpdateButtonCondition(OsaLockStat statLock)
        {
            Boolean isValid;
            String errmsg;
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
            // Runs only after one of the three known states has set both values; the early return
            // keeps them from being read unassigned.
            Button1.Enabled = isValid;
            Button1.ErrorMessage = errmsg;
        }
        #endregion
    }
}
