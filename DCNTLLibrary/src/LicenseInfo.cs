/*
 * Exposes license records through DCntlLibrary.dll in two parallel families, Soft and SGWave. Each
 * family has calls to add, look up by model name, look up by number, delete, count, check a name
 * and read a data version. Every native call receives the instance info stored by the constructor
 * as its first argument. GetArraySoftLicenseInfo and GetArraySgLicenseInfo chain two of these
 * calls: they read the count, then fetch each record by a number starting at 1 into an ArrayList.
 * In every method, an exception is turned into text kept for GetLastError and rethrown as a plain
 * Exception, or becomes false when the text is empty.
 */
using System;
using System.Collections;
using System.Text;
using System.Runtime.InteropServices;

namespace DCNTL.Library
{
    public sealed class  LicenseInfo
    {
        /// <summary>
        /// Instance info fixed at construction and passed to every native call in this class.
        /// </summary>
        private DCNT_INSTANCE_INFO   m_DCntlInstanceInfo;
        /// <summary>
        /// Message from the last caught exception. It is null until one occurs and is not reset by
        /// later successful calls.
        /// </summary>
        private String               m_strErrorMsg;


        /// <summary>
        /// The add exports receive a license record without ref, so the bool result is the only
        /// thing returned to the caller.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_AddSoftLicenseInfo(DCNT_INSTANCE_INFO  stDCntlInstanceInfo, DCNT_LICENSE_SOFT_INFO  stLicense);
        [DllImport("DCntlLibrary.dll")]    
        private static extern bool DCNTL_AddSGWaveLicenseInfo(DCNT_INSTANCE_INFO  stDCntlInstanceInfo, DCNT_LICENSE_SG_INFO  stLicense);


        /// <summary>
        /// Model names use the default DllImport string marshaling, as ANSI character pointers. The
        /// matching record is written into the ref argument.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_GetSoftLicenseInfo(DCNT_INSTANCE_INFO  stDCntlInstanceInfo, String strLicenseModelName, ref DCNT_LICENSE_SOFT_INFO  stLicense);
        [DllImport("DCntlLibrary.dll")]    
        private static extern bool DCNTL_GetSGWaveLicenseInfo(DCNT_INSTANCE_INFO  stDCntlInstanceInfo, String strLicenseModelName, ref DCNT_LICENSE_SG_INFO  stLicense);

        /// <summary>
        /// The CS_ exports select a record by a 16-bit number instead of a name. The array methods
        /// below number records from 1.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool CS_GetSoftLicenseInfo      (DCNT_INSTANCE_INFO  stDCntlInstanceInfo, UInt16 usAddNum, ref DCNT_LICENSE_SOFT_INFO  stLicense);
        [DllImport("DCntlLibrary.dll")]    
        private static extern bool CS_GetSGWaveLicenseInfo    (DCNT_INSTANCE_INFO  stDCntlInstanceInfo, UInt16 usAddNum, ref DCNT_LICENSE_SG_INFO  stLicense);


        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_DeleteSoftLicenseInfo(DCNT_INSTANCE_INFO  stDCntlInstanceInfo, String strLicenseModelName);
        [DllImport("DCntlLibrary.dll")]    
        private static extern bool DCNTL_DeleteSGWaveLicenseInfo(DCNT_INSTANCE_INFO  stDCntlInstanceInfo, String strLicenseModelName);


        /// <summary>
        /// Counts come back through a ref UInt16, so at most 65535 records can be reported.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_GetSoftLicenseCount(DCNT_INSTANCE_INFO  stDCntlInstanceInfo, ref UInt16 usSoftCount);
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_GetSGWaveLicenseCount(DCNT_INSTANCE_INFO  stDCntlInstanceInfo, ref UInt16 usSGWaveCount);


        /// <summary>
        /// The name checks return only a bool and fill nothing.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_IsSoftLicenseName(DCNT_INSTANCE_INFO  stDCntlInstanceInfo, String strLicenseModelName);
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_IsSGWaveLicenseName(DCNT_INSTANCE_INFO  stDCntlInstanceInfo, String strLicenseModelName);


        /// <summary>
        /// The data version exports write text into a StringBuilder buffer supplied by the caller.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_GetSoftLicenseDataVer(DCNT_INSTANCE_INFO  stDCntlInstanceInfo, StringBuilder strDataVer);
        [DllImport("DCntlLibrary.dll")]    
        private static extern bool DCNTL_GetSGWaveLicenseDataVer(DCNT_INSTANCE_INFO  stDCntlInstanceInfo, StringBuilder strDataVer);      
        
        


        /// <summary>
        /// Stores the instance info unchecked. No native work happens until a method is called.
        /// </summary>
        public LicenseInfo(DCNT_INSTANCE_INFO  pDCntlInstanceInfo)
        {
            m_DCntlInstanceInfo = pDCntlInstanceInfo;
        }

        /// <summary>
        /// False from the native side is returned directly and leaves m_strErrorMsg untouched. Only
        /// an exception updates it.
        /// </summary>
        public bool AddSoftLicenseInfo(DCNT_LICENSE_SOFT_INFO stLicense)
        {
            IntPtr poCS_ERROR_INFO;
            try
            {
                return  DCNTL_AddSoftLicenseInfo(m_DCntlInstanceInfo, stLicense);
            }

            catch
            {
                // The exception record is mapped to ANSI text by the helper. The copy kept here is
                // what GetLastError returns afterwards.
                poCS_ERROR_INFO = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(poCS_ERROR_INFO);
                if(m_strErrorMsg.Length > 0)
                {
                    // Throws a plain Exception carrying only the text, so the original exception
                    // type is not visible to the caller.
                    throw NewException(m_strErrorMsg);
                }

                // Reached when the text is empty, so this looks the same to the caller as a native
                // false.
                return false;
            }
        }
        /// <summary>
        /// SGWave counterpart of AddSoftLicenseInfo, taking a DCNT_LICENSE_SG_INFO record.
        /// </summary>
        public bool AddSGWaveLicenseInfo(DCNT_LICENSE_SG_INFO stLicense)
        {
            IntPtr poCS_ERROR_INFO;
            try
            {
                return  DCNTL_AddSGWaveLicenseInfo(m_DCntlInstanceInfo, stLicense);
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
        /// The native call is the only thing that fills stLicense, so check the result before
        /// reading it.
        /// </summary>
        public bool GetSoftLicenseInfo(String strLicenseModelName, ref DCNT_LICENSE_SOFT_INFO stLicense)
        {
            IntPtr poCS_ERROR_INFO;
            try
            {
                return DCNTL_GetSoftLicenseInfo(m_DCntlInstanceInfo, strLicenseModelName, ref stLicense);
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
        /// SGWave form of the lookup by model name, filling a DCNT_LICENSE_SG_INFO.
        /// </summary>
        public bool GetSGWaveLicenseInfo(String strLicenseModelName, ref DCNT_LICENSE_SG_INFO stLicense)
        {
            IntPtr poCS_ERROR_INFO;
            try
            {
                return DCNTL_GetSGWaveLicenseInfo(m_DCntlInstanceInfo, strLicenseModelName, ref stLicense);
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
        /// Same lookup as GetSoftLicenseInfo, but the record is picked by usAddNum.
        /// GetArraySoftLicenseInfo asks for 1 through the count, so 1 is the first record there.
        /// </summary>
        public bool GetSoftLicense(UInt16 usAddNum, ref DCNT_LICENSE_SOFT_INFO stLicense)
        {
            IntPtr poCS_ERROR_INFO;
            try
            {
                return CS_GetSoftLicenseInfo(m_DCntlInstanceInfo, usAddNum, ref stLicense);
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
        /// SGWave form of the lookup by number, using the same numbering as GetArraySgLicenseInfo.
        /// </summary>
        public bool GetSGWaveLicense(UInt16 usAddNum, ref DCNT_LICENSE_SG_INFO stLicense)
        {
            IntPtr poCS_ERROR_INFO;
            try
            {
                return CS_GetSGWaveLicenseInfo(m_DCntlInstanceInfo, usAddNum, ref stLicense);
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
        /// Removes the Soft record with the given model name. A false result means the native side
        /// refused it without an exception.
        /// </summary>
        public bool DeleteSoftLicenseInfo(String strLicenseModelName)
        {
            IntPtr poCS_ERROR_INFO;
            try
            {
                return  DCNTL_DeleteSoftLicenseInfo(m_DCntlInstanceInfo, strLicenseModelName);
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
        /// SGWave counterpart of DeleteSoftLicenseInfo.
        /// </summary>
        public bool DeleteSGWaveLicenseInfo(String strLicenseModelName)
        {
            IntPtr poCS_ERROR_INFO;
            try
            {
                return  DCNTL_DeleteSGWaveLicenseInfo(m_DCntlInstanceInfo, strLicenseModelName);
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
        /// If the native call does not write usSoftCount, it keeps the caller's value, which is why
        /// the array method starts its count at 0.
        /// </summary>
        public bool GetSoftLicenseCount(ref UInt16 usSoftCount)
        {
            IntPtr poCS_ERROR_INFO;
            try
            {
                return  DCNTL_GetSoftLicenseCount(m_DCntlInstanceInfo, ref usSoftCount);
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
        public bool GetSGWaveLicenseCount(ref UInt16 usSGWaveCount)
        {
            IntPtr poCS_ERROR_INFO;
            try
            {
                return  DCNTL_GetSGWaveLicenseCount(m_DCntlInstanceInfo, ref usSGWaveCount);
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
        /// A false result covers both "name not known" and a native failure that raised no
        /// exception. Only an exception sets a message.
        /// </summary>
        public bool IsSoftLicenseName(String strLicenseModelName)
        {
            IntPtr poCS_ERROR_INFO;
            try
            {
                return DCNTL_IsSoftLicenseName(m_DCntlInstanceInfo, strLicenseModelName);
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
        /// SGWave form of the name check, with the same meaning of false.
        /// </summary>
        public bool IsSGWaveLicenseName(String strLicenseModelName)
        {
            IntPtr poCS_ERROR_INFO;
            try
            {
                return DCNTL_IsSGWaveLicenseName(m_DCntlInstanceInfo, strLicenseModelName);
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
        /// The version text travels through a fixed-size StringBuilder and is then copied into the
        /// ref string.
        /// </summary>
        public bool GetSoftLicenseDataVer(ref String strDataVer)
        {
            IntPtr poCS_ERROR_INFO;
            
            try
            {
                // The capacity of 16 sets the size of the character buffer the marshaler passes to
                // the native function.
                StringBuilder Sb = new StringBuilder(16);
                Boolean bRt = DCNTL_GetSoftLicenseDataVer(m_DCntlInstanceInfo, Sb);
                // Copied out before the result is checked, so strDataVer is overwritten even when
                // bRt is false. It is empty if nothing was written.
                strDataVer = Sb.ToString();
                return bRt;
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
        /// SGWave form of GetSoftLicenseDataVer, using the same 16-character buffer.
        /// </summary>
        public bool GetSGWaveLicenseDataVer(ref String strDataVer)
        {
            IntPtr poCS_ERROR_INFO;

            try
            {
                StringBuilder Sb = new StringBuilder(16);
                Boolean bRt = DCNTL_GetSGWaveLicenseDataVer(m_DCntlInstanceInfo, Sb);
                strDataVer = Sb.ToString();
                return bRt;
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
        /// Clears the list first. On any false result it therefore holds only the records fetched
        /// before the failure, or nothing if the count call failed.
        /// </summary>
        public bool GetArraySoftLicenseInfo(ref ArrayList arrSofuLicense)
        {
            IntPtr poCS_ERROR_INFO;
            // Starts at 0 so the count has a known value before the native call fills it.
            UInt16 usCount     =  0;
            DCNT_LICENSE_SOFT_INFO stInfo = new DCNT_LICENSE_SOFT_INFO();
            Boolean bRt;

            try
            {
                arrSofuLicense.Clear();

                // The count is read once. The loop relies on it and does not notice records added
                // or removed during the loop.
                bRt  = DCNTL_GetSoftLicenseCount(m_DCntlInstanceInfo, ref usCount);
                if(!bRt)
                {
                    return false;
                }



                // usItem counts the records already added, and usNext is the 1-based number
                // requested. With a count of 3 the loop asks for 1, 2 and 3, then stops when
                // usItem reaches 3. usNext never exceeds usCount, so it cannot wrap past 65535.
                UInt16 usItem  = 0;
                UInt16 usNext  = 0;
                while(usItem < usCount)
                { 
                    usNext = usItem;
                    usNext++;

                    // A failed lookup ends the loop, and bRt stays false for the return below.
                    bRt = CS_GetSoftLicenseInfo(m_DCntlInstanceInfo, usNext, ref stInfo);
                    if(!bRt)
                    {
                        break;
                    }

                    // ArrayList stores entries as object, so callers cast each one back to
                    // DCNT_LICENSE_SOFT_INFO.
                    arrSofuLicense.Add((object)stInfo);
                    usItem ++;
                }
                // True when every record was fetched. This includes a count of 0, where the loop
                // never runs and the true from the count call is returned with an empty list.
                return bRt;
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
        /// Same steps as GetArraySoftLicenseInfo, using the SGWave count and
        /// CS_GetSGWaveLicenseInfo. The list entries are DCNT_LICENSE_SG_INFO.
        /// </summary>
        public bool GetArraySgLicenseInfo(ref ArrayList arrSgLicense)
        {
            IntPtr poCS_ERROR_INFO;
            UInt16 usCount     =  0;
            DCNT_LICENSE_SG_INFO stInfo = new DCNT_LICENSE_SG_INFO();
            Boolean bRt;

            try
            {
                arrSgLicense.Clear();

                bRt  = DCNTL_GetSGWaveLicenseCount(m_DCntlInstanceInfo, ref usCount);
                if(!bRt)
                {
                    return false;
                }



                UInt16 usItem  = 0;
                UInt16 usNext  = 0;
                while(usItem < usCount)
                { 
                    usNext = usItem;
                    usNext++;

                    // The same 1-based numbering applies. A count of 2 requests records 1 and 2.
                    bRt = CS_GetSGWaveLicenseInfo(m_DCntlInstanceInfo, usNext, ref stInfo);
                    if(!bRt)
                    {
                        break;
                    }

                    arrSgLicense.Add((object)stInfo);
                    usItem ++;
                }
                // False after a break, with the list holding the SGWave records fetched up to that
                // point.
                return bRt;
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
        /// Returns the last caught exception's text for this object, or null if none has occurred.
        /// </summary>
        public String GetLastError()
        {
            return m_strErrorMsg;
        }

        /// <summary>
        /// Builds the plain Exception that every catch block in this class throws.
        /// </summary>
        private Exception NewException(String strMsg)
        {
            return new Exception(strMsg);
        }



    }
}
