/*
 * Time-unit dialog offering s, ms, µs and ns buttons plus Set and Cancel. The ms, µs and ns
 * handlers store the multiplier 1e-3, 1e-6 or 1e-9 in UnitInput, then run the base button handler.
 * The s button has no override here, so it relies on MenuUnitBase's default of 1.
 */
using AppMainPlatform.Scpi;
using IFCommon;


namespace AppMainPlatform
{
    /// <summary>
    /// 時間単位設定ダイアログ
    /// </summary>
    public class MenuTimeUnits : MenuUnitBase
    {
        public MenuTimeUnits(Platform platform, ParamBaseView[] paramArray)
            : base(platform, paramArray)
        {
			// 各メニュー共通設計仕様
            menuTitle = "Time Units";	// [Time Units] [時間単位]
            PageNo = 1;
            PageMax = 1;
            this.EraseDialog = false;
        }

		public override void Initialize(MenuInfo[] menuArray)
		{
			base.Initialize(menuArray);

			NextMenu = null;

			// [*]ボタン	F1相当	時間：[s]
			// [*]ボタン	F2相当	時間：[ms]
			// [*]ボタン	F3相当	時間：[µs]
			// [*]ボタン	F4相当	時間：[ns]
			Button1 = new ButtonInfo("s", ButtonType.BUTTON_TYPE_NON);
			Button2 = new ButtonInfo("ms", ButtonType.BUTTON_TYPE_NON);
			Button3 = new ButtonInfo("µs", ButtonType.BUTTON_TYPE_NON);
			Button4 = new ButtonInfo("ns", ButtonType.BUTTON_TYPE_NON);

			// [Set]ボタン	F7
			// [Cancel]ボタン	F8
			Button7 = new ButtonInfo("Set", ButtonType.BUTTON_TYPE_NON);
			Button8 = new ButtonInfo("Cancel", ButtonType.BUTTON_TYPE_NON);
		}

		public override void OnFunctionButton2_Down()
		{
			// The multiplier is set before calling the base handler, so anything that handler does
			// runs with the new value.
			UnitInput = 1e-3;

			base.OnFunctionButton2_Down();
		}

		public override void OnFunctionButton3_Down()
		{
			UnitInput = 1e-6;

			base.OnFunctionButton3_Down();
		}

		public override void OnFunctionButton4_Down()
		{
			UnitInput = 1e-9;

			base.OnFunctionButton4_Down();
		}

	}
}
