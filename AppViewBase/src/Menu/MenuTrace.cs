/*
 * Builds the one-page Trace menu with Trace Mode, Scale and Storage submenu buttons, and on each
 * load decides whether Storage is usable.
 */
namespace AppViewBase.Menu
{
    using AppLibBase;
    using AppMainPlatform;

    public class MenuTrace : MenuInfo
    {
        public MenuTrace(Platform platform, ParamBaseView[] paramArray) : base(platform, paramArray)
        {
            this.menuTitle = "Trace";
            this.PageNo = 1;
            this.PageMax = 1;
        }

        public override void BeforeLoadMenu()
        {
            base.BeforeLoadMenu();
            this.OnSetStorageButton();
        }

        public override void Initialize(MenuInfo[] menuArray)
        {
            base.Initialize(menuArray);
            base.GetParamArray();
            base.Button1 = new ButtonInfo("Trace Mode", ButtonType.Menu, menuArray[0x1b]);
            base.Button3 = new ButtonInfo("Scale", ButtonType.Menu, menuArray[0x1c]);
            base.Button4 = new ButtonInfo("Storage", ButtonType.Menu, menuArray[0x1d]);
        }

        /// <summary>
        /// Storage is disabled with message 44 only when parameters 0x7c and 0x7d are both 1.
        /// Otherwise it is enabled with empty error text, which clears a disabled state left by an
        /// earlier load. Example: values 1 and 0 keep it enabled.
        /// </summary>
        protected virtual void OnSetStorageButton()
        {
            // Does nothing until Initialize has created Button4.
            if (base.Button4 != null)
            {
                ParamBaseView[] paramArray = base.GetParamArray();
                long baseValue = (long) paramArray[0x7c].BaseValue;
                long num2 = (long) paramArray[0x7d].BaseValue;
                string errorMessage = string.Empty;
                bool flag = true;
                if ((baseValue == 1L) && (num2 == 1L))
                {
                    errorMessage = BaseMessageControl.GetMessage(44);
                    flag = false;
                }
                base.Button4.ErrorMessage = errorMessage;
                base.Button4.Enabled = flag;
            }
        }
    }
}
