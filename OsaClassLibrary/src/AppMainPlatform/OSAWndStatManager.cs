/*
 * Raises SelfAvtivate when the menu activates, provided CmdWndStat is false, the platform mode
 * isn't Normal and a handler is attached.
 */
namespace AppMainPlatform
{
    public class OSAWndStatManager : WndStatManager
    {
        public delegate void ActivateEventHandler();
        public event ActivateEventHandler SelfAvtivate;

        public OSAWndStatManager(Platform platform) : base(platform)
        {
        }

        protected override void OnActiveMenu()
        {
            if (!base.CmdWndStat && base.SaPlatform.SaWndStatMode != WndStatMode.Normal  && SelfAvtivate != null)
            {
                this.SelfAvtivate();
            }
            // Base menu handling runs afterward, whether or not the event fired.
            base.OnActiveMenu();
        }
    }
}
