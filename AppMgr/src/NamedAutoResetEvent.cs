using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace AppMgr
{
    /// <summary>
    /// named auto-reset event created through the Windows API
    /// </summary>
    public class NamedAutoResetEvent : WaitHandle
    {
        /// <summary>
        /// C# does not have conditional variables, but use the Windows API to make Event variables.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern IntPtr CreateEvent(IntPtr security, Boolean isManualReset, Boolean initialState, String name);

        [DllImport("kernel32.dll")]
        private static extern void SetLastError(int errorCode);

        [DllImport("kernel32.dll")]
        private static extern bool SetEvent(IntPtr handle);

        [DllImport("kernel32.dll")]
        private static extern bool ResetEvent(IntPtr handle);

        [DllImport("kernel32", SetLastError = true, ExactSpelling = true)]
        private static extern Int32 WaitForSingleObject(
            IntPtr handle, // handle to object
            UInt32 milliseconds  // time-out interval 
        );

        /// <summary>
        /// constructor: creates or opens the named event
        /// </summary>
        public NamedAutoResetEvent(bool initialState, string name, out bool createdNew)
        {
            // Passing false for manual reset makes an auto-reset event, so a wait releases one
            // waiter and clears the event.
            IntPtr h = CreateEvent(IntPtr.Zero, false, initialState, name);
            // The error code is read right away, because later calls can overwrite the thread's
            // last error.
            int n = Marshal.GetLastWin32Error(); // get the status immediately to prevent the status from changing.

            // throw an exception if the event could not be created.
            // WaitHandle is defined to throw an exception with the error code, so convert and throw.
            if (h == IntPtr.Zero)
                Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());

            // The WaitHandle base takes this native handle and closes it when disposed.
            Handle = h;

            // determine the result from the Win32 error code (183 = ERROR_ALREADY_EXISTS)
            createdNew = (n == 183) ? false : true;
        }

        public bool Set()
        {
            return SetEvent(this.Handle);
        }

        public bool Reset()
        {
            return ResetEvent(this.Handle);
        }
    }
}
