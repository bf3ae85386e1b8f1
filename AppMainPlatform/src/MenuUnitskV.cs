/*
 * Voltage-unit dialog with V, mV and µV buttons plus Set and Cancel. The mV and µV buttons write
 * 1e-3 and 1e-6 into UnitInput. V has no handler here and keeps the base default of 1.
 */
using AppMainPlatform.Scpi;
using IFCommon;


namespace AppMainPlatform
{
    /// <summary>
    /// kV単位設定ダイアログ
    /// </summary>
    public class MenuUnitskV : MenuUnitBase
    {
        public MenuUnitskV(Platform platform, ParamBaseView[] paramArray)
            : base(platform, paramArray)
        {
			// 各メニュー共通設計仕様
            menuTitle = "Level Units (V)"; // [Level Units (V)]
            PageNo = 1;
            PageMax = 1;
            this.EraseDialog = false;
        }

		public override void Initialize(MenuInfo[] menuArray)
		{
			base.Initialize(menuArray);

			NextMenu = null;

			// [*]ボタン	F1相当	単位指定ボタン
			Button1 = new ButtonInfo("V", ButtonType.BUTTON_TYPE_NON);
			Button2 = new ButtonInfo("mV", ButtonType.BUTTON_TYPE_NON);
			Button3 = new ButtonInfo("µV", ButtonType.BUTTON_TYPE_NON);

			// [Set]ボタン	F7
			// [Cancel]ボタン	F8
			Button7 = new ButtonInfo("Set", ButtonType.BUTTON_TYPE_NON);
			Button8 = new ButtonInfo("Cancel", ButtonType.BUTTON_TYPE_NON);
		}

		public override void OnFunctionButton2_Down()
		{
			// This override only stores the multiplier and does not call
			// base.OnFunctionButton2_Down; the µV handler below does the same.
			UnitInput = 1e-3;
		}

		public override void OnFunctionButton3_Down()
		{
			UnitInput = 1e-6;
		}
	}
}
