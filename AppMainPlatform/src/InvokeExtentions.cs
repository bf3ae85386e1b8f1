/*
 * Runs an action on the thread that owns a container control: InvokeIfRequired waits for the
 * action to finish, BeginInvokeIfRequired queues it and returns.
 */
using System;
using System.Windows.Forms;
using AppMainPlatform;

namespace AppMainPlatform
{
    static public class InvokeExtentions
    {
        static public void InvokeIfRequired(this ContainerControl control, Action func)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(func);
            }
            else
            {
                func();
            }
        }

        /// <summary>
        /// On the owning thread the action runs at once and synchronously, the same as in
        /// InvokeIfRequired.
        /// </summary>
        static public void BeginInvokeIfRequired(this ContainerControl control, Action func)
        {
            if (control.InvokeRequired)
            {
                control.BeginInvoke(func);
            }
            else
            {
                func();
            }
        }
    }
}
