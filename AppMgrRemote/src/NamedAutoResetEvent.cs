/*
 * Creates or opens a named Win32 auto-reset event through CreateEvent and exposes it as a
 * WaitHandle. The inherited wait methods and the Set and Reset here all act on the same kernel
 * object, which other processes can open by the same name.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace AppMgrRemote
{
    /// <summary>
    /// WaitHandler
    /// </summary>
    public class NamedAutoResetEvent : System.Threading.WaitHandle
    {
        private string m_EventName = "";
        public string EventName
        {
            get { return m_EventName; }
        }

        [DllImport("kernel32.dll", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern IntPtr CreateEvent(
            IntPtr security,
            bool isManualReset,
            bool initialState,
            string name);

        [DllImport("kernel32.dll")]
        private static extern void SetLastError(int errorCode);

        [DllImport("kernel32.dll")]
        private static extern bool SetEvent(IntPtr handle);

        [DllImport("kernel32.dll")]
        private static extern bool ResetEvent(IntPtr handle);

        [DllImport("kernel32", SetLastError = true, ExactSpelling = true)]
        private static extern Int32 WaitForSingleObject(
            IntPtr handle, UInt32 milliseconds);

        /// <see cref="http://msdn.microsoft.com/ja-jp/library/windows/desktop/ms682396.aspx"/>
        public NamedAutoResetEvent(bool initialState, string name, out bool createdNew)
        {
            // If an event with this name already exists, CreateEvent returns a handle to it and
            // initialState has no effect; a null name creates an unnamed event.
            IntPtr handle = CreateEvent(IntPtr.Zero, false, initialState, name);
            // The error code is read right away, before another call can overwrite it; createdNew
            // depends on it even when the handle is valid.
            int error = Marshal.GetLastWin32Error();
            if (handle == IntPtr.Zero)
            {
                Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
            }
            this.Handle = handle;
            m_EventName = name;


            if (error == 183) //ERROR_ALREADY_EXISTS = 183 http://msdn.microsoft.com/ja-jp/library/windows/desktop/ms681382.aspx
            {
                createdNew = false;
            }
            else
            {
                createdNew = true;
            }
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
