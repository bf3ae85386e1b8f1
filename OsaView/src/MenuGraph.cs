/*
 * Builds a one-page "Graph" menu whose two radio buttons both drive the single parameter picked at
 * construction. Pressing either one goes straight back to the Trace menu. The constructor stores
 * the parameter index, and Initialize later turns it into the buttons and the Back target. The key
 * handler lets the base class process the press before it loads the Trace menu.
 */
using System;
using AppMainPlatform;
using ClassLibrary;
using OsaClassLibrary;
using OsaClassLibrary.OSAUi;

namespace OsaView
{
    /// <summary>
    /// MenuGraph の概要の説明です。
    /// </summary>
    public class MenuGraph : MenuMenuBack
    {
        private long m_Id;

        public MenuGraph(Platform platform, ParamBaseView[] paramArray, ParamDef id)
            : base(platform, paramArray)
        {
            // m_Id later indexes the parameter array, so id must fall inside that array's bounds.
            m_Id = (int)id;

            this.menuTitle = "Graph";		// Menu タイトル
            this.PageNo = 1;		// ページ番号
            this.PageMax = 1;		// 最大ページ番号
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            ParamBaseView[] paramArray = this.GetParamArray();
            if (menuArray != null && paramArray != null)
            {
                // Button1 carries radio value 1 and Button2 carries 0, the reverse of the
                // ascending value order the trace-select menus use.
                Button1 = new ButtonInfo(paramArray[m_Id], ButtonType.BUTTON_TYPE_RADIO, 1);
                Button2 = new ButtonInfo(paramArray[m_Id], ButtonType.BUTTON_TYPE_RADIO, 0);

                // Trace is both where these choices lead and the Back target.
                BackMenu = menuArray[(int)OSA_Menu.MENU_TRACE];
            }
        }

        public override void OnFunctionButtonDownEvent(System.Object sender, System.EventArgs eventarg, int FKey)
        {
            base.OnFunctionButtonDownEvent(sender, eventarg, FKey);
            switch (FKey)
            {
                // After either choice the menu returns to the Trace menu at once.
                case 1:	// スペクトル
                case 2: // Histgram
                    SaPlatform.LoadMenu(BackMenu);
                    break;
            }
        }
    }
}
