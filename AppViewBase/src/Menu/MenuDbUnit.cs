/*
 * Defines a one-page popup for choosing dB as the log-scale unit, built on MenuUnitBase.
 * Initialize gives it a "dB" unit button plus Set and Cancel, and pressing the unit button sets
 * UnitInput to 1.0 before the base handler runs.
 */
using AppMainPlatform;

namespace AppViewBase.Menu
{
    ///<summary>
    ///MenuDbUnitポップアップメニュークラス
    ///</summary>
    public class MenuDbUnit : MenuUnitBase
    {
        #region コンストラクタ ######################################################
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        /// <param name="platform"></param>
        /// <param name="paramArray"></param>
        public MenuDbUnit(Platform platform, ParamBaseView[] paramArray)
            :base(platform, paramArray)
        {
            this.menuTitle = "Log Scale Unit(dB)";
            this.PageNo = 1;
            this.PageMax = 1;
            this.EraseDialog = false;
        }
        #endregion

        #region オーバーライド #############################################

        //**************************************************
        /// <summary>
        /// MenuDbUnitの初期化処理
        /// </summary>
        /// <param name="menuArray"></param>
        //--------------------------------------------------
        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);

            // NextMenu is cleared after base.Initialize, so it replaces whatever the base
            // assigned, and no follow-on menu is linked.
            this.NextMenu = null;
            this.Button1 = new ButtonInfo("dB", ButtonType.None);
            this.Button7 = new ButtonInfo("Set", ButtonType.None);
            this.Button8 = new ButtonInfo("Cancel", ButtonType.None);
        }

        //***************************************************
        /// <summary>
        /// Function Button 1 ハンドラ。
        /// メニュー電圧単位をデシベルにセットする。
        /// </summary>
        //-------------------------------------------------
        public override void OnFunctionButton1_Down()
        {
            //基準単位を決定する
            UnitInput = 1.0;
            // UnitInput is assigned before the base call so that the base handler sees the 1.0
            // reference factor for dB.
            base.OnFunctionButton1_Down();
        }
        #endregion
    }
}
