/*
 * Builds the one-page top menu, whose buttons open the Frequency, Amplitude, Common Setting,
 * Measure, Marker, Trigger and Accessory submenus by index in menuArray. Each load re-checks
 * whether Trigger is usable.
 */
namespace AppViewBase.Menu
{
    using AppLibBase;
    using AppMainPlatform;

    public class MenuTop : MenuInfo
    {
        public MenuTop(Platform platform, ParamBaseView[] paramArray) : base(platform, paramArray)
        {
            this.menuTitle = "TD-SCDMA";
            this.PageNo = 1;
            this.PageMax = 1;
        }

        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
            ParamBaseView[] paramArray = base.GetParamArray();
            // Trigger stays enabled only while parameter 130 is 0; for example, a value of 1
            // disables it and shows message 50.
            long baseValue = (long) paramArray[130].BaseValue;
            bool flag = true;
            if (baseValue != 0L)
            {
                flag = false;
            }
            // Button6 is created in Initialize, and this check keeps an earlier load from failing.
            if (base.Button6 != null)
            {
                base.Button6.Enabled = flag;
            }
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            ParamBaseView[] paramArray = base.GetParamArray();
            base.Button1 = new ButtonInfo("Frequency", ButtonType.Menu, menuArray[14]);
            base.Button2 = new ButtonInfo("Amplitude", ButtonType.Menu, menuArray[15]);
            base.Button3 = new ButtonInfo("Common\nSetting", ButtonType.Menu, menuArray[0x10]);
            base.Button4 = new ButtonInfo("Measure", ButtonType.Menu, menuArray[0x11]);
            base.Button5 = new ButtonInfo("Marker", ButtonType.Menu, menuArray[0x13]);
            base.Button6 = new ButtonInfo("Trigger", ButtonType.Menu, menuArray[20]);
            base.Button8 = new ButtonInfo("Accessory", ButtonType.Menu, menuArray[0x15]);
            base.Button6.ErrorMessage = BaseMessageControl.GetMessage(50);
        }
    }
}
