using System;
using System.Runtime.InteropServices;

namespace RethrowException
{
    /// <summary>
    /// Turns the exception pointers of the exception being handled (Marshal.GetExceptionPointers,
    /// an EXCEPTION_POINTERS block) into the ANSI text that the catch blocks of DCNTL.Library and
    /// AppConfig read with PtrToStringAnsi: an empty text when there is no exception record, so the
    /// caller returns false, else the exception code and address, which the caller rethrows.
    /// </summary>
    public static class RethrowExceptionClass
    {
        /// <summary>
        /// The text handed out last on this thread; it is freed on the thread's next call, after the
        /// caller has read it.
        /// </summary>
        [ThreadStatic]
        private static IntPtr s_pText;

        public static IntPtr GetExceptionString(IntPtr pExceptionPointers)
        {
            string strText = "";
            // EXCEPTION_POINTERS starts with the EXCEPTION_RECORD pointer. The record holds the
            // code and flags (two DWORDs), the chained record pointer, then the address.
            IntPtr pRecord = (pExceptionPointers == IntPtr.Zero) ? IntPtr.Zero : Marshal.ReadIntPtr(pExceptionPointers);
            if (pRecord != IntPtr.Zero)
            {
                strText = String.Format("Exception 0x{0:X8} at 0x{1:X}",
                    (uint)Marshal.ReadInt32(pRecord), Marshal.ReadIntPtr(pRecord, 8 + IntPtr.Size).ToInt64());
            }
            if (s_pText != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(s_pText);
            }
            s_pText = Marshal.StringToHGlobalAnsi(strText);
            return s_pText;
        }
    }
}
