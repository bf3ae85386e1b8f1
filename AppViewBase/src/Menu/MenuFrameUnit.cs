/*
 * Defines a one-page popup for the frame unit, built on MenuUnitBase. Initialize gives it a
 * "Frame" unit button plus Set and Cancel, and pressing the unit button sets UnitInput to 1.0
 * before handing off to the base handler.
 */
using AppMainPlatform;

namespace AppViewBase.Menu
{
    ///<summary>
    ///MenuFrameUnitポップアップメニュークラス
    ///</summary>
    public class MenuFrameUnit : MenuUnitBase
    {
        #region コンストラクタ ######################################################
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        /// <param name="platform"></param>
        /// <param name="paramArray"></param>
        public MenuFrameUnit(Platform platform, ParamBaseView[] paramArray)
            :base(platform, paramArray)
        {
            this.menuTitle = "Frame Unit";
            this.PageNo = 1;
            this.PageMax = 1;
            this.EraseDialog = false;
        }
        #endregion

        #region オーバーライド #############################################

        /// -----------------------------------------
        /// <summary>
        /// MenuFrameUnitの初期化処理
        /// </summary>
        /// <param name="menuArray"></param>
        /// -----------------------------------------
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);

            // Set after base.Initialize, so it replaces anything the base assigned; no follow-on
            // menu opens from this popup.
            this.NextMenu = null;

            this.Button1 = new ButtonInfo("Frame", ButtonType.None);
            this.Button7 = new ButtonInfo("Set", ButtonType.None);
            this.Button8 = new ButtonInfo("Cancel", ButtonType.None);
        }

        //---------------------------------------------
        /// <summary>
        /// Function Button 1 ハンドラ。
        /// メニュー単位をフレームにセットする。
        /// </summary>
        //---------------------------------------------
        public override void OnFunctionButton1_Down()
        {
            //基準単位を決定する
            UnitInput = 1.0;
            // Frame is the reference unit with factor 1.0, and it is placed in UnitInput before
            // the base call so that the base handler sees it.
            base.OnFunctionButton1_Down();
        }
        #endregion
    }
}
