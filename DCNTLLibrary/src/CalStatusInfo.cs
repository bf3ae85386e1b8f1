using System;
using System.Runtime.InteropServices;

namespace DCNTL.Library
{
    /// <summary>
    /// Wraps the native calibration status calls of one instrument instance. Same error pattern as
    /// LicenseInfo: a native exception with text becomes an Exception, one without text becomes
    /// false.
    /// </summary>
    public sealed class CalStatusInfo
    {
        private DCNT_INSTANCE_INFO   m_DCntlInstanceInfo;
        private String               m_strErrorMsg;

        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_GetCalFinalInfo(DCNT_INSTANCE_INFO stDCntlInstanceInfo, ref DCNT_CAL_FAINAL_INFO stCalFinalInfo);

        public CalStatusInfo(DCNT_INSTANCE_INFO pDCntlInstanceInfo)
        {
            m_DCntlInstanceInfo = pDCntlInstanceInfo;
        }

        /// <summary>
        /// The temperature and the time of day of the last calibration.
        /// </summary>
        public bool GetCalFinalInfo(ref DCNT_CAL_FAINAL_INFO stCalFinalInfo)
        {
            IntPtr poCS_ERROR_INFO;
            try
            {
                return DCNTL_GetCalFinalInfo(m_DCntlInstanceInfo, ref stCalFinalInfo);
            }
            catch
            {
                poCS_ERROR_INFO = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(poCS_ERROR_INFO);
                if (m_strErrorMsg.Length > 0)
                {
                    throw new Exception(m_strErrorMsg);
                }
                return false;
            }
        }
    }
}
