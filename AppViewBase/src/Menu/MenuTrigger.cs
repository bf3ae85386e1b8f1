/*
 * Builds the Trigger menu from parameters 0x74 to 0x77. It adds the video and wide-IF video level
 * entries only when SETTING_TRIGGER_SOURCE enables them. Every button it creates gets message 50
 * as its error text.
 */
namespace AppViewBase.Menu
{
    using AppLibBase;
    using AppMainPlatform;

    public class MenuTrigger : MenuInfo
    {
        public MenuTrigger(Platform platform, ParamBaseView[] paramArray) : base(platform, paramArray)
        {
            this.menuTitle = "Trigger";
            this.PageNo = 1;
            this.PageMax = 1;
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            ParamBaseView[] paramArray = base.GetParamArray();
            base.Button1 = new ButtonInfo(paramArray[0x74], ButtonType.ToggleSwitch);
            base.Button2 = new ButtonInfo(paramArray[0x75], ButtonType.Menu, menuArray[0x16]);
            base.Button3 = new ButtonInfo(paramArray[0x76], ButtonType.ToggleSwitch);
            base.Button8 = new ButtonInfo(paramArray[0x77], ButtonType.Entry, menuArray[0x21]);
            // Bit 4 adds the video level entry and bit 8 the wide-IF one; for example, a setting
            // of 12 adds both and 4 adds only Button4.
            if ((BaseAppDefine.SETTING_TRIGGER_SOURCE & 4L) != 0L)
            {
                base.Button4 = new ButtonInfo(paramArray[0x7a], ButtonType.Entry, menuArray[0x1f]);
                base.Button4.ButtonText = "Video\nTrigger Level";
            }
            if ((BaseAppDefine.SETTING_TRIGGER_SOURCE & 8L) != 0L)
            {
                base.Button5 = new ButtonInfo(paramArray[0x7b], ButtonType.Entry, menuArray[0x1f]);
                base.Button5.ButtonText = "Wide IF Video\nTrigger Level";
            }
            string message = BaseMessageControl.GetMessage(50);
            base.Button1.ErrorMessage = message;
            base.Button2.ErrorMessage = message;
            base.Button3.ErrorMessage = message;
            base.Button8.ErrorMessage = message;
            // Buttons 4 and 5 can be absent, so their error text is set only when they exist.
            if (base.Button4 != null)
            {
                base.Button4.ErrorMessage = message;
            }
            if (base.Button5 != null)
            {
                base.Button5.ErrorMessage = message;
            }
        }
    }
}
