/*
 * Defines the single-page "Common Setting" menu for display settings. The constructor sets its
 * title and page count, and Initialize only runs the base set-up and reads the parameter array, so
 * this class sets no buttons of its own.
 */
using AppMainPlatform;
using AppLibBase;

namespace AppViewBase.Menu
{
    ///<summary>
    /// 表示設定メニュークラス
    ///</summary>
    public class MenuCommonSetting : MenuInfo
    {
        #region コンストラクタ ######################################################
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        /// <param name="platform"></param>
        /// <param name="paramArray"></param>
        public MenuCommonSetting(Platform platform, ParamBaseView[] paramArray)
            :base(platform, paramArray)
        {
            this.menuTitle = "Common Setting";
            this.PageNo = 1;
            this.PageMax = 1;
        }
        #endregion

        #region オーバーライド #####################################################
        // ******************************************************
        /// <summary>
        /// MenuCommonSettingの初期化処理
        /// </summary>
        /// <param name="menuArray"></param>
        // ------------------------------------------------------
        public override void Initialize(MenuInfo[] menuArray)
        {
            // All of this menu's initialization happens in the base class; this override adds no
            // buttons.
            base.Initialize(menuArray);
            ParamBaseView[] paramArray = GetParamArray();
        }
        #endregion
    }
}
