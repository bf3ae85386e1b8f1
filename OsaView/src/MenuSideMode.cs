/*
 * A radio menu that chooses the side mode (2nd peak, left or right) for the parameter named in the
 * constructor. The three radio buttons are bound to that parameter with the SidModeList values.
 * After the base class handles a press of key 1, 2 or 3, the menu returns to the parent menu given
 * to the constructor.
 */
using AppMainPlatform;
using OsaClassLibrary;
using System;

namespace OsaView
{
    /// <summary>
    /// サイドモードメニュー(1/1)クラス
    /// </summary>
    public class MenuSideMode : MenuMenuBack
    {
        /// <summary>
        /// Indices into paramArray and menuArray, kept as numbers because the constructor does not
        /// receive the arrays' contents for later use; Initialize resolves them.
        /// </summary>
        long m_lId;
        long m_lMenu;

        /// <summary>
        /// MenuSideModeの新しいインスタンスを初期化
        /// </summary>
        /// <param name="platform">OSAプラットフォーム</param>
        /// <param name="paramArray">パラメータ配列</param>
        public MenuSideMode(AppMainPlatform.Platform platform, AppMainPlatform.ParamBaseView[] paramArray, ParamDef id, OSA_Menu menu)
            : base(platform, paramArray)
        {
            m_lId = (long)id;
            m_lMenu = (long)menu;
            this.menuTitle = "";
            this.PageNo = 1;
            this.PageMax = 1;
        }

        /// <summary>
        /// メニューを生成する。
        /// </summary>
        /// <param name="menuArray">メニュー配列</param>
        public override void Initialize(AppMainPlatform.MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            AppMainPlatform.ParamBaseView[] paramArray = GetParamArray();
            if (menuArray != null && paramArray != null)
            {
                // Only button 1 gets an explicit caption. Buttons 2 and 3 use the overload without
                // text.
                this.Button1 = new AppMainPlatform.ButtonInfo("2nd Peak", paramArray[m_lId], AppMainPlatform.ButtonType.BUTTON_TYPE_RADIO, (long)SidModeList._2nd);
                this.Button2 = new AppMainPlatform.ButtonInfo(paramArray[m_lId], AppMainPlatform.ButtonType.BUTTON_TYPE_RADIO, (long)SidModeList.Left);
                this.Button3 = new AppMainPlatform.ButtonInfo(paramArray[m_lId], AppMainPlatform.ButtonType.BUTTON_TYPE_RADIO, (long)SidModeList.Right);
                this.BackMenu = menuArray[(long)m_lMenu];
            }
        }
        /// <summary>
        /// ファンクションボタンが押された時の処理
        /// </summary>
        public override void OnFunctionButtonDownEvent(object sender,
            EventArgs eventarg, int FKey)
        {
            // The base class handles the press first. Only keys 1 to 3 then return to the parent
            // menu, and other keys do nothing further here.
            base.OnFunctionButtonDownEvent(sender, eventarg, FKey);
            switch (FKey)
            {
                case 1:
                case 2:
                case 3:
                    SaPlatform.LoadMenu(this.BackMenu);
                    break;
                default:
                    break;
            }
        }
    }
}
