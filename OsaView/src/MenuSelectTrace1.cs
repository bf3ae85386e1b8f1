/*
 * Builds the first of two trace-selection pages: six radio buttons that all drive one parameter,
 * plus a More button. Initialize binds the buttons to values 0 to 5 of the parameter chosen at
 * construction. It also wires Back to the Trace menu and More to the second page. On keys 1 to 6
 * the base class handles the press first, then the menu returns to Trace.
 */
using System;
using AppMainPlatform;
using ClassLibrary;
using OsaClassLibrary;
using OsaClassLibrary.OSAUi;

namespace OsaView
{
    /// <summary>
    /// MenuSelectTrace1 の概要の説明です。
    /// </summary>
    public class MenuSelectTrace1 : MenuMoreBack
    {
        private long m_Id;

        public MenuSelectTrace1(Platform platform, ParamBaseView[] paramArray, ParamDef id)
            : base(platform, paramArray)
        {
            // The id is kept as an index into the parameter array given at construction. It must
            // stay within that array's length, or every button created in Initialize fails.
            m_Id = (int)id;

            this.menuTitle = "Trace 1/2";		// Menu タイトル
            this.PageNo = 1;		// ページ番号
            this.PageMax = 2;		// 最大ページ番号
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            ParamBaseView[] paramArray = this.GetParamArray();
            if (menuArray != null && paramArray != null)
            {
                // Keys 1 to 6 map to radio values 0 to 5 in order, so key n selects value n-1. The
                // second page continues at value 6.
                Button1 = new ButtonInfo(paramArray[m_Id], ButtonType.BUTTON_TYPE_RADIO, 0);
                Button2 = new ButtonInfo(paramArray[m_Id], ButtonType.BUTTON_TYPE_RADIO, 1);
                Button3 = new ButtonInfo(paramArray[m_Id], ButtonType.BUTTON_TYPE_RADIO, 2);
                Button4 = new ButtonInfo(paramArray[m_Id], ButtonType.BUTTON_TYPE_RADIO, 3);
                Button5 = new ButtonInfo(paramArray[m_Id], ButtonType.BUTTON_TYPE_RADIO, 4);
                Button6 = new ButtonInfo(paramArray[m_Id], ButtonType.BUTTON_TYPE_RADIO, 5);
                // Button7 is not replaced here; only its label is set, and the page switch comes
                // from NextMenu.
                Button7.ButtonText = "More 1/2";

                BackMenu = menuArray[(int)OSA_Menu.MENU_TRACE];
                // The More button leads to MENU_ACT_SELTRACE_2, which is expected to hold the second
                // trace page.
                NextMenu = menuArray[(int)OSA_Menu.MENU_ACT_SELTRACE_2];
            }
        }

        public override void OnFunctionButtonDownEvent(System.Object sender, System.EventArgs eventarg, int FKey)
        {
            base.OnFunctionButtonDownEvent(sender, eventarg, FKey);
            // Key 7 (More) has no case, so it is left to the base handler, which already ran
            // above.
            switch (FKey)
            {
                case 1:	// TraceA
                case 2: // TraceB
                case 3: // TraceC
                case 4: // TraceD
                case 5: // TraceE
                case 6: // TraceF
                    // Choosing any trace returns to the Trace menu.
                    SaPlatform.LoadMenu(BackMenu);
                    break;
            }
        }
    }
}
