namespace AppMainPlatform
{
    /// <summary>
    /// The OSA's numeric entry dialog (OSAMain.OpenEntryDialog, dialog number 0): the platform's
    /// numDialog under its own type, so that the linear level preset menus (MenuLinear1/2) can find
    /// it open and write their value into its entry.
    /// </summary>
    public class OSAnumDialog : numDialog
    {
        public OSAnumDialog(EventCollection events, Platform platform, ParamBaseView param, MenuInfo menu)
            : base(events, platform, param, menu)
        {
        }
    }
}
