/*
 * Power-unit dialog with W, mW, µW, nW and pW buttons plus Set and Cancel. Buttons 2 to 5 set
 * UnitInput to 1e-3, 1e-6, 1e-9 and 1e-12, each a thousandth of the one before. W has no handler
 * and relies on MenuUnitBase's default of 1.
 */
using AppMainPlatform.Scpi;
using IFCommon;


namespace AppMainPlatform
{
    /// <summary>
    /// W単位設定ダイアログ
    /// </summary>
    public class MenuWattUnits : MenuUnitBase
    {
        public MenuWattUnits(Platform platform, ParamBaseView[] paramArray)
            : base(platform, paramArray)
        {
			// 各メニュー共通設計仕様
            menuTitle = "Level Units (W)"; // [Level Units (W)]
            PageNo = 1;
            PageMax = 1;
            this.EraseDialog = false;
        }

		public override void Initialize(MenuInfo[] menuArray)
		{
			base.Initialize(menuArray);

			NextMenu = null;

			// [*]ボタン	F1相当	単位指定ボタン
			Button1 = new ButtonInfo("W", ButtonType.BUTTON_TYPE_NON);
			Button2 = new ButtonInfo("mW", ButtonType.BUTTON_TYPE_NON);
			Button3 = new ButtonInfo("µW", ButtonType.BUTTON_TYPE_NON);
			Button4 = new ButtonInfo("nW", ButtonType.BUTTON_TYPE_NON);
			Button5 = new ButtonInfo("pW", ButtonType.BUTTON_TYPE_NON);

			// [Set]ボタン	F7
			// [Cancel]ボタン	F8
			Button7 = new ButtonInfo("Set", ButtonType.BUTTON_TYPE_NON);
			Button8 = new ButtonInfo("Cancel", ButtonType.BUTTON_TYPE_NON);
		}

		public override void OnFunctionButton2_Down()
		{
			// Like the other handlers here, this only stores the multiplier and does not call the
			// base button handler.
			UnitInput = 1e-3;
		}

		public override void OnFunctionButton3_Down()
		{
			UnitInput = 1e-6;
		}

		public override void OnFunctionButton4_Down()
		{
			UnitInput = 1e-9;
		}

		public override void OnFunctionButton5_Down()
		{
			UnitInput = 1e-12;
		}
	}
}
