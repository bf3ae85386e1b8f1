/*
 * Defines the one-page "Exec Digitize" menu. Its only button of its own is Cancel, which is set in
 * the constructor, and Initialize adds nothing beyond the base set-up.
 */
using AppMainPlatform;
using AppLibBase;

namespace AppViewBase.Menu
{
    ///<summary>
    ///MENUCharacterization
    ///</summary>
    public class MenuExecDigitize : MenuInfo
    {
        #region コンストラクタ ######################################################
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        /// <param name="platform"></param>
        /// <param name="paramArray"></param>
        public MenuExecDigitize(Platform platform, ParamBaseView[] paramArray)
            :base(platform, paramArray)
        {
            this.menuTitle = "Exec Digitize";
            this.PageNo = 1;
            this.PageMax = 1;
            this.NextMenu = null;
            this.EraseDialog = false;

            // デジタイズ処理の取消ボタンのみ別途定義する
            this.Button8 = new ButtonInfo("Cancel", ButtonType.None);
        }
        #endregion

        #region オーバーライド #############################################

        // ============================================================
        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="menuArray"></param>
        // --------------------------------------------------
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
        }
        #endregion
    }
}
