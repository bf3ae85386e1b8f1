/*
 * A reusable two-choice radio menu. The constructor chooses which parameter the buttons set (0 on
 * FN1, 1 on FN2) and which menu to return to, and either choice goes straight back to that menu.
 */
using AppMainPlatform;
using OsaClassLibrary;
using System;

namespace OsaView
{
    public class MenuOnOff : MenuMenuBack
    {
        private ParamBaseView m_param;
        private UInt64 m_menuID;

        public MenuOnOff(Platform platform, ParamBaseView[] paramArray, ParamDef targetParam, OSA_Menu menuID) : base(platform, paramArray)
        {
            menuTitle = "";
            PageNo = 1;
            PageMax = 1;
            m_menuID = (UInt64)menuID;

            // Indexes the constructor's array at once, so that array must be non-null and must
            // hold targetParam.
            m_param = paramArray[(uint)targetParam];
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            var kParamArray = GetParamArray();
            if (menuArray != null && kParamArray != null)
            {
                Button1 = new ButtonInfo(m_param, ButtonType.BUTTON_TYPE_RADIO, 0L);
                Button2 = new ButtonInfo(m_param, ButtonType.BUTTON_TYPE_RADIO, 1L);
                BackMenu = menuArray[m_menuID];
            }
        }

        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();

            //　現在のメニューがON/OFF再描画メニューの場合は、メニューを戻る
            if (LastMenu is MenuUnitOffnm)
            {
                // The entry parameter is cleared before CurrentMenu is set to BackMenu directly,
                // without going through LoadMenu.
                SaPlatform.SaEntryInfo.SetCurrentParameter(null);
                SaPlatform.CurrentMenu = BackMenu;
            }
        }

        public override void OnFunctionButtonDownEvent(Object sender, EventArgs eventarg, Int32 FKey)
        {
            base.OnFunctionButtonDownEvent(sender, eventarg, FKey);

            switch (FKey)
            {
                case MENUKEYINFO.Functionkey1:
                case MENUKEYINFO.Functionkey2:
                    // Other keys get no navigation here beyond the base handler.
                    SaPlatform.LoadMenu(BackMenu);
                    break;
            }
        }
    }
}
