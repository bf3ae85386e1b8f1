/*
 * Defines the one-page "Frequency" menu, whose single entry button edits the oscillator frequency
 * parameter. Initialize binds Button1 to that parameter from the parameter array and to the
 * frequency-setting menu from menuArray. It also attaches message 50 from BaseMessageControl as
 * the button's error text.
 */
using AppMainPlatform;
using AppLibBase;
using AppDocBase;

namespace AppViewBase.Menu
{
    /// <summary>
    /// 周波数を設定するメニューのクラス
    /// </summary>
    public class MenuFrequency : MenuInfo
    {
        // ============================================================
        // constructor
        // ============================================================
        #region コンストラクタ ######################################################
        /// <summary>
        /// 
        /// コンストラクタ
        /// 
        /// </summary>
        /// <param name="platform"></param>
        /// <param name="paramArray"></param>
        /// <param name="events"></param>
        // --------------------------------------------------
        public MenuFrequency(
            Platform platform,
            ParamBaseView[] paramArray,
            EventCollection events
            )
            : base(platform, paramArray)
        {
            m_Events = events;

            this.menuTitle = "Frequency";
            this.PageNo = 1;
            this.PageMax = 1;
        }
        #endregion

        #region オーバーライド #####################################################
        // ============================================================
        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="menuArray"></param>
        // --------------------------------------------------
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            m_MenuArray = menuArray;

            ParamBaseView[] paramArray = GetParamArray();
            // menuArray must be non-null and long enough to hold index
            // EnumMenuID.MENU_ID_FREQSETTING, and the parameter array must hold
            // PARAMID_OSC_FREQUENCE; otherwise indexing throws before Button1 is set.
            this.Button1                = new ButtonInfo(paramArray[(int)ParamID.PARAMID_OSC_FREQUENCE], ButtonType.Entry, menuArray[(int)EnumMenuID.MENU_ID_FREQSETTING]);
            // The error message is fetched once, when the menu is initialized, not at the moment
            // an error occurs.
            this.Button1.ErrorMessage   = BaseMessageControl.GetMessage(50);
        }
        #endregion
        #region メンバー変数 ###############################################

        // 各Menuクラス 
        private EventCollection    m_Events = null;
        private MenuInfo[]         m_MenuArray = null;

        #endregion
    }
}
