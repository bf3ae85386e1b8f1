/*
 * Wraps a set of DCntlLibrary.dll exports behind instance methods that share one
 * DCNT_INSTANCE_INFO. The constructor stores it, and each wrapper passes it as the first argument
 * of its single native call. A wrapper returns the native bool as is. If the call raises any
 * exception, the catch block turns it into text through
 * RethrowException.RethrowExceptionClass.GetExceptionString and keeps that text for GetLastError.
 * It then throws a plain Exception with the text, or returns false when the text is empty. Calls
 * have no required order at this level.
 */
using System;
using System.Runtime.InteropServices;

namespace DCNTL.Library
{
    public sealed class FlashROM
    {
        /// <summary>
        /// Instance info given to the constructor and never replaced, so all wrapper calls on one
        /// object go to the same native target.
        /// </summary>
        private DCNT_INSTANCE_INFO   m_DCntlInstanceInfo;
        /// <summary>
        /// Text of the last caught exception. It is set only inside the catch blocks, so it stays
        /// null until the first exception. A plain false result from the native side leaves any
        /// earlier message in place.
        /// </summary>
        private String               m_strErrorMsg;


        /// <summary>
        /// With no marshaling options given, each bool result is marshaled as a 4-byte Win32 BOOL,
        /// so any nonzero native return reads as true.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_FlashROMIntialize(DCNT_INSTANCE_INFO  stDCntlInstanceInfo);

        /// <summary>
        /// The data package read and write exports take only the instance info, and nothing besides
        /// the bool result comes back through them.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_FlashROMDataPackageRead(DCNT_INSTANCE_INFO  stDCntlInstanceInfo);

        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_FlashROMDataPackageWrite(DCNT_INSTANCE_INFO  stDCntlInstanceInfo);

        /// <summary>
        /// The block number is an enum, so it crosses to native code as its underlying integer
        /// value.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_FlashROMBlockRead(DCNT_INSTANCE_INFO  stDCntlInstanceInfo, FLASH_ROM_BLOCK eBlockNum);

        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_FlashROMBlockWrite(DCNT_INSTANCE_INFO  stDCntlInstanceInfo, FLASH_ROM_BLOCK eBlockNum);

        /// <summary>
        /// The Sa base, Sa cal file and Sg exports form read/write pairs with the same
        /// single-argument signature as the data package pair.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_FlashROMSaBaseRead(DCNT_INSTANCE_INFO  stDCntlInstanceInfo);

        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_SaCalFileRead(DCNT_INSTANCE_INFO  stDCntlInstanceInfo);

        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_FlashROMSgRead(DCNT_INSTANCE_INFO  stDCntlInstanceInfo);

        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_FlashROMSaBaseWrite(DCNT_INSTANCE_INFO  stDCntlInstanceInfo);

        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_SaCalFileWrite(DCNT_INSTANCE_INFO  stDCntlInstanceInfo);

        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_FlashROMSgWrite(DCNT_INSTANCE_INFO  stDCntlInstanceInfo);

        /// <summary>
        /// The _ForStruct pair adds an SG_COMP_COMMON_INDEX enum, passed as its integer value like
        /// the block number.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_FlashROMSgRead_ForStruct(DCNT_INSTANCE_INFO  stDCntlInstanceInfo, SG_COMP_COMMON_INDEX enIndex);

        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_FlashROMSgWrite_ForStruct(DCNT_INSTANCE_INFO  stDCntlInstanceInfo, SG_COMP_COMMON_INDEX enIndex);


        /// <summary>
        /// Only stores the instance info and does no check or native call, so a bad instance info
        /// surfaces on the first wrapper call.
        /// </summary>
        public FlashROM(DCNT_INSTANCE_INFO  pDCntlInstanceInfo)
        {
            m_DCntlInstanceInfo = pDCntlInstanceInfo;
        }

        /// <summary>
        /// False here means the native call reported failure without raising an exception. In that
        /// case m_strErrorMsg is not updated.
        /// </summary>
        public bool FlashROMIntialize()
        {
            IntPtr poCS_ERROR_INFO;

            // The try covers only the native call. A missing DLL, a missing export, or an
            // exception raised inside the native code all land in the untyped catch below.
            try
            {
                return DCNTL_FlashROMIntialize(m_DCntlInstanceInfo);
            }

            catch
            {
                // Marshal.GetExceptionPointers describes the exception currently being handled.
                // The helper maps it to a pointer to ANSI text, which is copied into a managed
                // string and kept for GetLastError.
                poCS_ERROR_INFO = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(poCS_ERROR_INFO);
                if(m_strErrorMsg.Length > 0)
                {
                    // A non-empty message replaces the caught exception with a plain Exception
                    // that carries only this text, so the original type and stack trace are not
                    // passed on.
                    throw NewException(m_strErrorMsg);
                }

                // Reached only when the message text is empty. The caller then gets the same false
                // as a native failure, and GetLastError returns an empty string.
                return false;
            }
        }

        /// <summary>
        /// The native result goes straight back to the caller, and no buffer is passed, so only the
        /// bool crosses back here.
        /// </summary>
        public bool FlashROMDataPackageRead()
        {
            IntPtr poCS_ERROR_INFO;

            try
            {
                return DCNTL_FlashROMDataPackageRead(m_DCntlInstanceInfo);
            }

            catch
            {
                poCS_ERROR_INFO = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(poCS_ERROR_INFO);
                if(m_strErrorMsg.Length > 0)
                {
                    throw NewException(m_strErrorMsg);
                }
                return false;
            }
        }

        /// <summary>
        /// This method and the Sa base, Sa cal file and Sg methods that follow differ only in the
        /// export they call. Their error handling is identical to FlashROMIntialize.
        /// </summary>
        public bool FlashROMSgRead()
        {
            IntPtr poCS_ERROR_INFO;

            try
            {
                return DCNTL_FlashROMSgRead(m_DCntlInstanceInfo);
            }

            catch
            {
                poCS_ERROR_INFO = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(poCS_ERROR_INFO);
                if(m_strErrorMsg.Length > 0)
                {
                    throw NewException(m_strErrorMsg);
                }
                return false;
            }
        }

        public bool FlashROMSaBaseWrite()
        {
            IntPtr poCS_ERROR_INFO;

            try
            {
                return DCNTL_FlashROMSaBaseWrite(m_DCntlInstanceInfo);
            }

            catch
            {
                poCS_ERROR_INFO = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(poCS_ERROR_INFO);
                if(m_strErrorMsg.Length > 0)
                {
                    throw NewException(m_strErrorMsg);
                }
                return false;
            }
        }

        public bool SaCalFileWrite()
        {
            IntPtr poCS_ERROR_INFO;

            try
            {
                return DCNTL_SaCalFileWrite(m_DCntlInstanceInfo);
            }

            catch
            {
                poCS_ERROR_INFO = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(poCS_ERROR_INFO);
                if(m_strErrorMsg.Length > 0)
                {
                    throw NewException(m_strErrorMsg);
                }
                return false;
            }
        }

        public bool FlashROMSgWrite()
        {
            IntPtr poCS_ERROR_INFO;

            try
            {
                return DCNTL_FlashROMSgWrite(m_DCntlInstanceInfo);
            }

            catch
            {
                poCS_ERROR_INFO = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(poCS_ERROR_INFO);
                if(m_strErrorMsg.Length > 0)
                {
                    throw NewException(m_strErrorMsg);
                }
                return false;
            }
        }

        public bool FlashROMSaBaseRead()
        {
            IntPtr poCS_ERROR_INFO;

            try
            {
                return DCNTL_FlashROMSaBaseRead(m_DCntlInstanceInfo);
            }

            catch
            {
                poCS_ERROR_INFO = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(poCS_ERROR_INFO);
                if(m_strErrorMsg.Length > 0)
                {
                    throw NewException(m_strErrorMsg);
                }
                return false;
            }
        }

        public bool SaCalFileRead()
        {
            IntPtr poCS_ERROR_INFO;

            try
            {
                return DCNTL_SaCalFileRead(m_DCntlInstanceInfo);
            }

            catch
            {
                poCS_ERROR_INFO = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(poCS_ERROR_INFO);
                if(m_strErrorMsg.Length > 0)
                {
                    throw NewException(m_strErrorMsg);
                }
                return false;
            }
        }

        /// <summary>
        /// Write counterpart of FlashROMDataPackageRead. The class sets no order between reads and
        /// writes, so any sequence the device needs is up to the caller.
        /// </summary>
        public bool FlashROMDataPackageWrite()
        {
            IntPtr poCS_ERROR_INFO;

            try
            {
                return DCNTL_FlashROMDataPackageWrite(m_DCntlInstanceInfo);
            }

            catch
            {
                poCS_ERROR_INFO = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(poCS_ERROR_INFO);
                if(m_strErrorMsg.Length > 0)
                {
                    throw NewException(m_strErrorMsg);
                }
                return false;
            }
        }

        /// <summary>
        /// eBlockNum is forwarded without any check here, so an out-of-range enum value reaches the
        /// native call unchanged.
        /// </summary>
        public bool FlashROMBlockRead(FLASH_ROM_BLOCK eBlockNum)
        {
            IntPtr poCS_ERROR_INFO;

            try
            {
                return DCNTL_FlashROMBlockRead(m_DCntlInstanceInfo, eBlockNum);
            }

            catch
            {
                poCS_ERROR_INFO = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(poCS_ERROR_INFO);

                if(m_strErrorMsg.Length > 0)
                {
                    throw NewException(m_strErrorMsg);
                }
                return false;
            }
        }

        /// <summary>
        /// Same forwarding as FlashROMBlockRead, with the block enum passed unchecked to the write
        /// export.
        /// </summary>
        public bool FlashROMBlockWrite(FLASH_ROM_BLOCK eBlockNum)
        {
            IntPtr poCS_ERROR_INFO;

            try
            {
                return DCNTL_FlashROMBlockWrite(m_DCntlInstanceInfo, eBlockNum);
            }

            catch
            {
                poCS_ERROR_INFO = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(poCS_ERROR_INFO);

                if(m_strErrorMsg.Length > 0)
                {
                    throw NewException(m_strErrorMsg);
                }
                return false;
            }		
        }

        /// <summary>
        /// enIndex selects the item to read and is passed unchecked, like eBlockNum.
        /// </summary>
        public bool FlashROMSgRead_ForStruct(SG_COMP_COMMON_INDEX enIndex)
        {
            IntPtr poCS_ERROR_INFO;

            try
            {
                return DCNTL_FlashROMSgRead_ForStruct(m_DCntlInstanceInfo, enIndex);
            }

            catch
            {
                poCS_ERROR_INFO = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(poCS_ERROR_INFO);

                if(m_strErrorMsg.Length > 0)
                {
                    throw NewException(m_strErrorMsg);
                }
                return false;
            }		
        }

        /// <summary>
        /// Write counterpart of FlashROMSgRead_ForStruct, taking the same unchecked
        /// SG_COMP_COMMON_INDEX.
        /// </summary>
        public bool FlashROMSgWrite_ForStruct(SG_COMP_COMMON_INDEX enIndex)
        {
            IntPtr poCS_ERROR_INFO;

            try
            {
                return DCNTL_FlashROMSgWrite_ForStruct(m_DCntlInstanceInfo, enIndex);
            }

            catch
            {
                poCS_ERROR_INFO = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(poCS_ERROR_INFO);

                if(m_strErrorMsg.Length > 0)
                {
                    throw NewException(m_strErrorMsg);
                }
                return false;
            }		
        }

        /// <summary>
        /// Returns the message from the most recent exception caught by any wrapper on this object.
        /// Later successful calls do not clear it.
        /// </summary>
        public String GetLastError()
        {
            return m_strErrorMsg;
        }

        /// <summary>
        /// Single place that builds the exception thrown by every catch block, so changing the
        /// thrown type here changes it for all wrappers.
        /// </summary>
        private Exception NewException(String strMsg)
        {
            return new Exception(strMsg);
        }
    }
}
