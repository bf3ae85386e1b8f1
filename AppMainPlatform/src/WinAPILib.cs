/*
 * Passes a Windows Forms window's handle to the native SetAbsoluteForegroundWindow export in
 * WindowActive.dll, switching to the form's UI thread first when the caller is on another thread.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AppMainPlatform
{
    public sealed class WinAPILib
    {
        [DllImport("WindowActive.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetAbsoluteForegroundWindow(IntPtr hWnd);

        public static void Activate(Form form)
        {
            if (form.InvokeRequired)
            {
                // Invoke blocks until the UI thread runs the delegate, so the handle is read and
                // the native call made on the thread that owns the form.
                form.Invoke(new MethodInvoker(() => SetAbsoluteForegroundWindow(form.Handle)));
            }
            else
            {
                SetAbsoluteForegroundWindow(form.Handle);
            }
            
        }
    }

}
