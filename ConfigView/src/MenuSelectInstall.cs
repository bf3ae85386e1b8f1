/*
 * Menu offering Install and Uninstall buttons that lead to their own menus, and a Close button
 * that loads the menu at MenuName.CONFIG_AP_INSTALL.
 */
using System;
using AppMainPlatform;
using ConfigLib;

namespace ConfigView
{
    /// <summary>
    /// メニュー、Select Install
    /// </summary>
    public class MenuSelectInstall : MenuConfigBase
    {
        EventCollection m_Events;
        MenuInfo[] m_MenuArray;

        public MenuSelectInstall(Platform platform, ParamBaseView[] paramArray, EventCollection events)
            : base(platform, paramArray)
        {
            m_Events = events;
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);

            // Stored here because OnFunctionButton8 looks up its target in it; Initialize must run
            // before Close is pressed.
            m_MenuArray = menuArray;

            menuTitle = "Select Install Type";
            EraseDialog = false;

            Button1 = new ButtonInfo("Install", ButtonType.BUTTON_TYPE_NEXT_MENU, m_MenuArray[(int)MenuName.SELECT_INSTALL_INSTALL]);
            Button2 = new ButtonInfo("Uninstall", ButtonType.BUTTON_TYPE_NEXT_MENU, m_MenuArray[(int)MenuName.SELECT_INSTALL_UNINSTALL]);
            Button8 = new ButtonInfo("Close", ButtonType.NORMAL);
        }

        /// <summary>
        /// The button 1 and 2 overrides only call the base handlers.
        /// </summary>
        public override void OnFunctionButton1()
        {
            base.OnFunctionButton1();
        }

        public override void OnFunctionButton2()
        {
            base.OnFunctionButton2();
        }

        /// <summary>
        /// Close loads the CONFIG_AP_INSTALL menu rather than the top menu.
        /// </summary>
        public override void OnFunctionButton8()
        {
            //SuperAgentメニューへ戻す
            SaPlatform.LoadMenu(m_MenuArray[(int)MenuName.CONFIG_AP_INSTALL]);
        }
    }
}
