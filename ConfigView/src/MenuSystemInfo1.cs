using System.Windows.Forms;
using AppMainPlatform;
using CommonImpl;
using ConfigLib;

namespace ConfigView
{
    /// <summary>
    /// System Information menu for Last information
    /// </summary>
    public class MenuSystemInfo1 : MenuConfigBase
    {
        #region Member Variants
        Platform m_platform;
        EventCollection m_Events = null;
        ParamBaseView[] m_ParamArray = null;
        MenuInfo[] m_MenuArray = null;
        ConfigProductInfoView m_ConfigProductInfoView = null;
        ConfigSoftLicenseView m_ConfigSoftLicenseView = null;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="platform"></param>
        /// <param name="paramArray"></param>
        /// <param name="events"></param>
        public MenuSystemInfo1(Platform platform, ParamBaseView[] paramArray, EventCollection events)
        : base(platform, paramArray)
        {
            m_Events = events;
            m_ParamArray = paramArray;
            m_platform = platform;
        }
        #endregion

        #region override method
        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="menuArray"></param>
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);

            m_MenuArray = menuArray;

            //menu title
            menuTitle = "System Information";

            //Clean the previous dialog
            EraseDialog = true;

            //Number of pages
            this.PageMax = 2;
            this.PageNo = 1;

            //Link Menu
            this.NextMenu = m_MenuArray[(int)ConfigMenu.MENU_SYSTEMINFO2];
            this.BackMenu = null;

            //button name
            Button1 = new ButtonInfo("System\nInfo\nView", ButtonType.BUTTON_TYPE_DIALOG);
            // m_ConfigSoftLicenseView is still null at this point; the button gets its real dialog
            // only when OnFunctionButton4 runs.
            Button4 = new ButtonInfo("Software\nLicense\nView", ButtonType.BUTTON_TYPE_DIALOG, m_ConfigSoftLicenseView, menuArray[(int)ConfigMenu.MENU_CLOSE]);
            Button7 = new ButtonInfo("More 1/2", ButtonType.BUTTON_TYPE_NEXT_MENU, menuArray[(int)ConfigMenu.MENU_SYSTEMINFO2]);
            Button8 = new ButtonInfo("Back", ButtonType.BUTTON_TYPE_PREV_MENU);
        }

        /// <summary>
        /// show the system status dialog
        /// </summary>
        public override void OnFunctionButton1()
        {
            //close the previous dialog and clean
            base.OnFunctionButton2();

            // MENU_CLOSE is one menu shared by several dialogs, so its title is set again each
            // time just before the dialog that uses it is built.
            m_MenuArray[(int)ConfigMenu.MENU_CLOSE].menuTitle = "System Information";
            // A new view is built on every press, so no state carries over from an earlier opening
            // of this dialog.
            m_ConfigProductInfoView = new ConfigProductInfoView(m_Events, SaPlatform, m_MenuArray[(int)ConfigMenu.MENU_CLOSE], SaPlatform.SaMainForm);

            // Button1 is handed a dialog only when InitializeDialog succeeds; on failure it is set
            // to null so an older view is not shown again.
            if (m_ConfigProductInfoView.InitializeDialog())
            {
                Button1.Dialog = m_ConfigProductInfoView;
            }
            else
            {
                Button1.Dialog = null;
            }
        }

        /// <summary>
        /// show the software license dialog
        /// </summary>
        public override void OnFunctionButton4()
        {
            //close the previous dialog and clean
            base.OnFunctionButton4();

            m_MenuArray[(int)ConfigMenu.MENU_CLOSE].menuTitle = "Software License";
            // Unlike the product info view, this view also takes the parameter array.
            m_ConfigSoftLicenseView = new ConfigSoftLicenseView(m_Events, SaPlatform, m_ParamArray, m_MenuArray[(int)ConfigMenu.MENU_CLOSE], SaPlatform.SaMainForm);

            if (m_ConfigSoftLicenseView.InitializeDialog())
            {
                Button4.Dialog = m_ConfigSoftLicenseView;
            }
            else
            {
                Button4.Dialog = null;
            }
        }

        /// <summary>
        /// the screen switch to MENUTOP1
        /// </summary>
        public override void OnFunctionButton8()
        {
            //close the previous dialog and clean
            base.OnFunctionButton8();

            //Load top menu
            SaPlatform.LoadMenu(m_MenuArray[(int)ConfigMenu.MENUTOP1]);
        }
        #endregion
    }
}
