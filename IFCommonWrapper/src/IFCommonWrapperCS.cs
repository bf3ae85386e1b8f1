/*
 * Exposes a native IFCommon.dll library to managed code through one disposable class. Constructing
 * an instance calls the library's initialize entry point, and disposing or finalizing it calls
 * terminate, so the native calls belong between those two points. The other public methods pass
 * their arguments straight to the matching native function and return its result. Deriving from
 * MarshalByRefObject lets callers in another application domain use the instance by reference
 * through a proxy.
 */
using System;
using System.Runtime.InteropServices;


namespace IFCommonWrapper
{
    public class IFCommonWrapperCS : MarshalByRefObject, IDisposable
    {
        public const uint DEFAULT = 0;
        private const uint IF_BOARD_NUM = 0;
        public const uint IFC_FPGA_CONF_LENGTH = 402936;   /* Confsize */
        public const uint IFC_ERROR_SUCCESS = 0;
        public const uint IFC_ERROR_INVALID_HANDLE = 1;
        public const uint IFC_ERROR_INVALID_PARAMETER = 2;
        public const uint IFC_ERROR_INVALID_CALL = 3;
        public const uint IFC_ERROR_WIN32API = 4;
        public const uint IFC_ERROR_IB_DLL = 5;
        public const uint IFC_ERROR_FPGA_DLL = 6;
        public const uint IFC_ERROR_OTHER = 7;
        public const uint IFC_TEMPERATURE0 = 0;
        public const uint IFC_TEMPERATURE1 = 1;
        public const uint IFC_TEMPERATURE2 = 2;
        public const uint IFC_TEMPERATURE3 = 3;
        public const uint IFC_TEMPERATURE4 = 4;
        public const uint IFC_TEMPERATURE5 = 5;
        public const uint IFC_TEMPERATURE6 = 6;
        public const uint IFC_TEMPERATURE7 = 7;
        public const uint IFC_TEMPERATURE8 = 8;
        public const uint IFC_BUZZER1 = 1;
        public const uint IFC_BUZZER2 = 2;
        public const uint IFC_RF_OUTPUT = (1 << 3);    /* Radio frequency output mode. */
        public const uint IFC_REMOTELED = (1 << 1);    /* Indicate operation mode. */
        /// <summary>
        /// The three HWC values are distinct single bits (4, 2, 1), so they can be tested together
        /// in one status word with a bitwise AND.
        /// </summary>
        public const uint IFC_HWC_CONFIG_DONE = (1 << 2);   /* Configuration done */
        public const uint IFC_HWC_CONFIG_SUCCESS = (1 << 1);    /* Configuration success */
        public const uint IFC_HWC_CONFIG_START = (1 << 0);      /* Configuration start */
        public const uint IFC_REFCLOCK_ROOT_AUTO = 1;  /* Set reference clock mode to "Auto Mode" */
        public const uint IFC_REFCLOCK_ROOT_INT = 0;   /* Set reference clock mode to "Internal Root Mode" */

        /// <summary>
        /// No calling convention or bool marshaling is given, so the platform defaults apply: bool
        /// results are read as a four-byte Win32 BOOL.
        /// </summary>
        [DllImport("IFCommon.dll", EntryPoint = "IFC_Initialize")]
        private static extern bool IFC_Initialize();
        [DllImport("IFCommon.dll", EntryPoint = "IFC_Terminate")]
        private static extern bool IFC_Terminate();
        [DllImport("IFCommon.dll", EntryPoint = "IFC_Buzzer")]
        private static extern bool IFC_Buzzer(uint dwIndex, uint dwBuzzer);
        [DllImport("IFCommon.dll", EntryPoint = "IFC_SetLEDStatus")]
        private static extern bool IFC_SetLEDStatus(uint dwIndex, uint dwLED);
        [DllImport("IFCommon.dll", EntryPoint = "IFC_GetLEDStatus")]
        private static extern bool IFC_GetLEDStatus(uint dwIndex, out uint lpLED);
        [DllImport("IFCommon.dll", EntryPoint = "IFC_GetLastError")]
        private static extern uint IFC_GetLastError();

        public IFCommonWrapperCS()
        {
            IFC_Initialize();
        }
        public void Dispose()
        {
            IFC_Terminate();
            // Suppressing finalization after terminating keeps the finalizer from calling
            // IFC_Terminate a second time for the same instance.
            GC.SuppressFinalize(this);
        }
        ~IFCommonWrapperCS()
        {
            // Dispose suppresses finalization, so only an undisposed instance reaches this
            // call when collected.
            IFC_Terminate();
        }
        public bool BuzzerCS(uint dwIndex, uint dwBuzzer)
        {
            return IFC_Buzzer(dwIndex, dwBuzzer);
        }
        public bool SetLEDStatusCS(uint dwIndex, uint dwLED)
        {
            return IFC_SetLEDStatus(dwIndex, dwLED);
        }
        public bool GetLEDStatusCS(uint dwIndex, out uint lpLED)
        {
            lpLED = 0;
            // lpLED goes to the native function as a pointer to a uint, and the function writes
            // the LED status into it.
            return IFC_GetLEDStatus(dwIndex, out lpLED);
        }
        public uint GetLastErrorCS()
        {
            // Returns the native library's own error value as an unsigned integer, with no
            // conversion.
            return IFC_GetLastError();
        }
    }   /* class IFCommonWrapperCS */
}
