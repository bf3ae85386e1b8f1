/*
 * Defines the unit menu for entering the trigger delay. The ms, µs and ns buttons set UnitInput
 * before MenuUnitBase handles the key; Set and Cancel use the base handling.
 */
namespace AppViewBase.Menu
{
    using AppMainPlatform;

    public class MenuTriggerDelay : MenuUnitBase
    {
        public MenuTriggerDelay(Platform platform, ParamBaseView[] paramArray) : base(platform, paramArray)
        {
            this.menuTitle = "Trigger Delay";
            this.PageNo = 1;
            this.PageMax = 1;
            this.EraseDialog = false;
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            // Cleared after the base setup, so it overrides anything the base Initialize assigned.
            base.NextMenu = null;
            base.Button1 = new ButtonInfo("s", ButtonType.None);
            base.Button2 = new ButtonInfo("ms", ButtonType.None);
            base.Button3 = new ButtonInfo("\u00b5s", ButtonType.None);
            base.Button4 = new ButtonInfo("ns", ButtonType.None);
            base.Button7 = new ButtonInfo("Set", ButtonType.None);
            base.Button8 = new ButtonInfo("Cancel", ButtonType.None);
        }

        public override void OnFunctionButton2_Down()
        {
            // ms maps to 0.001, µs to 1E-06 and ns to 1E-09. The s button has no override here and
            // keeps the base behaviour.
            base.UnitInput = 0.001;
            base.OnFunctionButton2_Down();
        }

        public override void OnFunctionButton3_Down()
        {
            base.UnitInput = 1E-06;
            base.OnFunctionButton3_Down();
        }

        public override void OnFunctionButton4_Down()
        {
            base.UnitInput = 1E-09;
            base.OnFunctionButton4_Down();
        }
    }
}
