/*
 * Defines the single-page "Analysis Time" menu: the constructor sets its title and page count, and
 * Initialize adds nothing to the base set-up beyond reading the parameter array.
 */
using AppMainPlatform;

namespace AppViewBase.Menu
{
    ///<summary>
    ///MENUAnalysisTime
    ///</summary>
    public class MenuAnalysisTime : MenuInfo
    {
        #region コンストラクタ ######################################################
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        /// <param name="platform"></param>
        /// <param name="paramArray"></param>
        public MenuAnalysisTime(Platform platform, ParamBaseView[] paramArray)
            :base(platform, paramArray)
        {
            this.menuTitle = "Analysis Time";
            // PageNo and PageMax are both 1, which describes a menu with exactly one page.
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
            ParamBaseView[] paramArray = GetParamArray();
        }
        #endregion
    }
}
