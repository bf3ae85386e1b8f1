/*
 * Accessory menu whose only local work is on the fourth function button, on top of the buttons
 * AccessoryMenuBase provides. Initialize sets message 50 as that button's error text once.
 * BeforeLoadMenu runs before every open, reads the analyze parameter and enables the button only
 * while that value is zero.
 */
using System;
using System.Windows.Forms;

using AppMainPlatform;

using AppLibBase;
using AppDocBase;

namespace AppViewBase.Menu
{
    /// -------------------------------------------------------------------
    /// <summary>
    /// 
    /// アクセサリーメニュークラス
    /// 
    /// </summary>
    /// -------------------------------------------------------------------
    public class MenuAccessory : AccessoryMenuBase
    {
        // ============================================================
        #region コンストラクタ #############################################
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        /// <param name="platform"></param>
        /// <param name="paramArray"></param>
        /// <param name="events"></param>
        // --------------------------------------------------
        public MenuAccessory(
            Platform        platform,
            ParamBaseView[] paramArray,
            EventCollection events
            )
            : base(platform, paramArray, events)
        {
            this.menuTitle = "Accessory";
	    }
        #endregion

        #region オーバーライドメソッド #############################################

        // ============================================================
        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="menuArray"></param>
        // --------------------------------------------------
        public override void Initialize(MenuInfo[] menuArray)
        {
            // The base setup runs first, so Button4 is whatever the base assigned before its error
            // text is set.
            base.Initialize(menuArray);

            // Message 50 is the same error text that the amplitude, capture and frequency menus
            // give their entry buttons.
            string Reason = BaseMessageControl.GetMessage(50);
            // Button4 can be null when the base menu sets no fourth button.
            if (null != Button4 )
            {
                Button4.ErrorMessage = Reason;
            }
        }

        //*************************************************************
        /// <summary>
        /// メニューを開こうとする直前に呼ばれます。
        /// 必要に応じて各ボタンの表記等を変更します。
        /// </summary>
        //-------------------------------------------------------------
        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
            // BaseValue is boxed, so the (Int64) unboxing throws InvalidCastException unless the
            // stored value really is a long.
            ParamBaseView[] paramArray = GetParamArray();

            //処理選択状態のパラメータを取得する
            long Analyze = (long)(Int64)((ParamBase)paramArray[(byte)ParamID.PARAMID_ANALYZE]).BaseValue;

            bool bEnable = true;
            // Any nonzero analyze state disables Button4.
            if (0 != Analyze)
            {
                bEnable = false;
            }

            if (null != Button4 )
            {
                // The state is worked out again only when the menu opens, so a change to the
                // analyze parameter while this menu is showing does not update the button here.
                Button4.Enabled = bEnable;
            }
        }
        #endregion
    }
}
