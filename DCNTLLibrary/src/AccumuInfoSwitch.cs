using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace DCNTL.Library
{
    /// <summary>
    /// Wraps the native calls for the accumulated running time and the mechanical switch counters
    /// of one instrument instance. Same error pattern as LicenseInfo: a native exception with text
    /// becomes an Exception, one without text becomes false.
    /// </summary>
    public sealed class AccumuInfoSwitch
    {
        private DCNT_INSTANCE_INFO   m_DCntlInstanceInfo;
        private String               m_strErrorMsg;

        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_GetHouresWorked(DCNT_INSTANCE_INFO stDCntlInstanceInfo, ref UInt32 uiHouresWorked);
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_SetHouresWorked(DCNT_INSTANCE_INFO stDCntlInstanceInfo, UInt32 uiHouresWorked);
        /// <summary>
        /// Looks a switch up by position; positions start at 1, as for CS_GetSoftLicenseInfo.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool CS_GetAccumuInfoSwitch(DCNT_INSTANCE_INFO stDCntlInstanceInfo, UInt16 usAddNum, ref DCNT_ACCUMU_INFO_SWITCH stSwitch);
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_GetAccumuInfoSwitchCount(DCNT_INSTANCE_INFO stDCntlInstanceInfo, ref UInt16 usSwitchCount);
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_UpdateSwitchNumOfTimeChange(DCNT_INSTANCE_INFO stDCntlInstanceInfo, String strSwitchName, UInt32 uiSwitchNumOfTimeChange);

        public AccumuInfoSwitch(DCNT_INSTANCE_INFO pDCntlInstanceInfo)
        {
            m_DCntlInstanceInfo = pDCntlInstanceInfo;
        }

        /// <summary>
        /// The stored running time; its callers count it in minutes.
        /// </summary>
        public bool GetHouresWorked(ref UInt32 uiHouresWorked)
        {
            try
            {
                return DCNTL_GetHouresWorked(m_DCntlInstanceInfo, ref uiHouresWorked);
            }
            catch
            {
                return Failed();
            }
        }

        public bool SetHouresWorked(UInt32 uiHouresWorked)
        {
            try
            {
                return DCNTL_SetHouresWorked(m_DCntlInstanceInfo, uiHouresWorked);
            }
            catch
            {
                return Failed();
            }
        }

        /// <summary>
        /// usAddNum is the switch position, starting at 1.
        /// </summary>
        public bool GetAccumuInfoSwitch(UInt16 usAddNum, ref DCNT_ACCUMU_INFO_SWITCH stSwitch)
        {
            try
            {
                return CS_GetAccumuInfoSwitch(m_DCntlInstanceInfo, usAddNum, ref stSwitch);
            }
            catch
            {
                return Failed();
            }
        }

        public bool GetAccumuInfoSwitchCount(ref UInt16 usSwitchCount)
        {
            try
            {
                return DCNTL_GetAccumuInfoSwitchCount(m_DCntlInstanceInfo, ref usSwitchCount);
            }
            catch
            {
                return Failed();
            }
        }

        /// <summary>
        /// Clears the list, then adds the switches at positions 1..count; it stops at the first
        /// failed read and returns false, keeping the entries read before it.
        /// </summary>
        public bool GetArrayAccumuInfoSwitch(ref ArrayList arrAccumuInfoSwitch)
        {
            UInt16 usCount = 0;
            DCNT_ACCUMU_INFO_SWITCH stSwitch = new DCNT_ACCUMU_INFO_SWITCH();
            try
            {
                arrAccumuInfoSwitch.Clear();
                bool bRt = DCNTL_GetAccumuInfoSwitchCount(m_DCntlInstanceInfo, ref usCount);
                for (UInt16 usNext = 1; bRt && usNext <= usCount; usNext++)
                {
                    bRt = CS_GetAccumuInfoSwitch(m_DCntlInstanceInfo, usNext, ref stSwitch);
                    if (bRt)
                    {
                        arrAccumuInfoSwitch.Add((object)stSwitch);
                    }
                }
                return bRt;
            }
            catch
            {
                return Failed();
            }
        }

        /// <summary>
        /// Sets the change counter of the switch with this name.
        /// </summary>
        public bool UpdateSwitchNumOfTimeChange(String strSwitchName, UInt32 uiSwitchNumOfTimeChange)
        {
            try
            {
                return DCNTL_UpdateSwitchNumOfTimeChange(m_DCntlInstanceInfo, strSwitchName, uiSwitchNumOfTimeChange);
            }
            catch
            {
                return Failed();
            }
        }

        /// <summary>
        /// The catch path of every wrapper, called inside the catch block: fetch the native
        /// exception text, then throw it, or return false when it is empty.
        /// </summary>
        private bool Failed()
        {
            IntPtr poCS_ERROR_INFO = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
            m_strErrorMsg = Marshal.PtrToStringAnsi(poCS_ERROR_INFO);
            if (m_strErrorMsg.Length > 0)
            {
                throw new Exception(m_strErrorMsg);
            }
            return false;
        }
    }
}
