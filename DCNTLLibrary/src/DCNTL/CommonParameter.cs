/*
 * Reads, writes and presets common parameters for one native DCntlLibrary.dll instance, either by
 * numeric row through the ID values or through dedicated reference signal and external reference
 * frequency calls. Each wrapper forwards the instance info stored by the constructor to its native
 * export and returns the native result. A native exception becomes a managed Exception carrying
 * the ANSI message, which is also kept for GetLastError. Getters return -1 and setters false only
 * when that exception has no message.
 */
using System;
using System.Runtime.InteropServices;      // DllImport

namespace DCNTL
{
    // Common parameter class
    namespace Library
    {
        // Common parameter
        public sealed class CommonParameter
        {
            // Common parameter ID
            public enum ID
            {
                 /// <summary>
                 /// These values are the lRow numbers passed to Get_Common_Param and
                 /// Set_Common_Param. Only rows 0 and 1 have meaningful names; rows 2 to 49 carry
                 /// RESERVE names.
                 /// </summary>
                 REFERENCE_SIGNAL = 0			// Reference signal setting
                ,EXTERNAL_REFERENCE_FREQUENCY = 1	// External reference Frequency
							
                ,RESERVE_2 = 2
                ,RESERVE_3 = 3
                ,RESERVE_4 = 4
                ,RESERVE_5 = 5
                ,RESERVE_6 = 6
                ,RESERVE_7 = 7
                ,RESERVE_8 = 8
                ,RESERVE_9 = 9
                ,RESERVE_10 = 10
                ,RESERVE_11 = 11
                ,RESERVE_12 = 12
                ,RESERVE_13 = 13
                ,RESERVE_14 = 14
                ,RESERVE_15 = 15
                ,RESERVE_16 = 16
                ,RESERVE_17 = 17
                ,RESERVE_18 = 18
                ,RESERVE_19 = 19
                ,RESERVE_20 = 20
                ,RESERVE_21 = 21
                ,RESERVE_22 = 22
                ,RESERVE_23 = 23
                ,RESERVE_24 = 24
                ,RESERVE_25 = 25
                ,RESERVE_26 = 26
                ,RESERVE_27 = 27
                ,RESERVE_28 = 28
                ,RESERVE_29 = 29
                ,RESERVE_30 = 30
                ,RESERVE_31 = 31
                ,RESERVE_32 = 32
                ,RESERVE_33 = 33
                ,RESERVE_34 = 34
                ,RESERVE_35 = 35
                ,RESERVE_36 = 36
                ,RESERVE_37 = 37
                ,RESERVE_38 = 38
                ,RESERVE_39 = 39
                ,RESERVE_40 = 40
                ,RESERVE_41 = 41
                ,RESERVE_42 = 42
                ,RESERVE_43 = 43
                ,RESERVE_44 = 44
                ,RESERVE_45 = 45
                ,RESERVE_46 = 46
                ,RESERVE_47 = 47
                ,RESERVE_48 = 48
                ,RESERVE_49 = 49
            }
            // Reference signal (0:INT internal reference signal / 1:AUTO external reference signal)
            public enum eReferenceSignal
            {
                /// <summary>
                /// Get_ReferenceSignal and Set_ReferenceSignal take and return long rather than
                /// this enum, so callers cast between the two, for example
                /// (long)eReferenceSignal.AUTO, which is 1.
                /// </summary>
                INT  = 0			// INT internal reference signal
                ,AUTO = 1          // AUTO external reference signal
            }

            // External reference Frequency (0:10MHz/1:13MHz)
            public enum eExternalReferenceFrequency
            {
                /// <summary>
                /// The external reference frequency wrappers also use long, so _13MHz is passed as
                /// 1 and a getter result of 0 means _10MHz.
                /// </summary>
                _10MHz = 0			// 10MHz
                ,_13MHz = 1			// 13MHz
            }

            /// <summary>
            /// Assigned once by the constructor and passed to every native call, which binds each
            /// object to a single native instance.
            /// </summary>
            private DCNT_INSTANCE_INFO m_DCntlInstanceInfo;	// Instance
            /// <summary>
            /// Written only in the catch blocks and never cleared on success.
            /// </summary>
            private string m_strErrorMsg;

            // Common parameter acquisition
            [DllImport("DCntlLibrary.dll")]
            private static extern int DCNTL_Get_Common_Param(DCNT_INSTANCE_INFO stDCntlInstanceInfo, int lRow);

            // Common parameter setting
            [DllImport("DCntlLibrary.dll")]
            private static extern bool DCNTL_Set_Common_Param(DCNT_INSTANCE_INFO stDCntlInstanceInfo, int lRow, long llData);

            // Common parameter forceup to the default
            [DllImport("DCntlLibrary.dll")]
            private static extern bool DCNTL_Preset_Common_Param(DCNT_INSTANCE_INFO stDCntlInstanceInfo);

            // Reference signal acquisition
            [DllImport("DCntlLibrary.dll")]
            private static extern int DCNTL_Get_ReferenceSignal(DCNT_INSTANCE_INFO stDCntlInstanceInfo);

            // Reference signal Setting
            [DllImport("DCntlLibrary.dll")]
            private static extern bool DCNTL_Set_ReferenceSignal(DCNT_INSTANCE_INFO stDCntlInstanceInfo, long llData);

            // External referencel output frequency acquisition*
            [DllImport("DCntlLibrary.dll")]
            private static extern int DCNTL_Get_ExternalReferenceFrequency(DCNT_INSTANCE_INFO stDCntlInstanceInfo);

            // External referencel output frequency setting*
            [DllImport("DCntlLibrary.dll")]
            private static extern bool DCNTL_Set_ExternalReferenceFrequency(DCNT_INSTANCE_INFO stDCntlInstanceInfo, long llData);


            // Constructor
            public CommonParameter(DCNT_INSTANCE_INFO pDCntlInstanceInfo)
            {
                // Instance //
                m_DCntlInstanceInfo = pDCntlInstanceInfo;
            }

            // [Get] Get Common Param
            public long Get_Common_Param(int lRow)
            {
                try
                {
                    // The native int result is widened to the long return type.
                    return DCNTL_Get_Common_Param(m_DCntlInstanceInfo, lRow);
                }
                catch
                {
                    // Same recovery path as every other wrapper here: read the pending native
                    // exception's message and keep it in m_strErrorMsg.
                    IntPtr intptr = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                    m_strErrorMsg = Marshal.PtrToStringAnsi(intptr);
                    if (m_strErrorMsg.Length > 0)
                    {
                        // A non-empty message is thrown as a plain Exception, so the -1 below is
                        // returned only for an empty message.
                        throw NewException(m_strErrorMsg);
                    }
                    // -1 is the error value for all three getters in this class.
                    return -1;
                }
            }

            // [Set] Set Common Param
            public bool Set_Common_Param(int lRow, long llData)
            {
                try
                {
                    // No range check is made on lRow or llData here; both go straight to the
                    // native export.
                    return DCNTL_Set_Common_Param(m_DCntlInstanceInfo, lRow, llData);
                }
                catch
                {
                    IntPtr intptr = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                    m_strErrorMsg = Marshal.PtrToStringAnsi(intptr);
                    if (m_strErrorMsg.Length > 0)
                    {
                        throw NewException(m_strErrorMsg);
                    }
                    return false;
                }
            }

            // [Execute] Preset Common Param
            public bool Preset_Common_Param()
            {
                try
                {
                    // Takes only the instance, and returns the native success flag.
                    return DCNTL_Preset_Common_Param(m_DCntlInstanceInfo);
                }
                catch
                {
                    IntPtr intptr = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                    m_strErrorMsg = Marshal.PtrToStringAnsi(intptr);
                    if (m_strErrorMsg.Length > 0)
                    {
                        throw NewException(m_strErrorMsg);
                    }
                    return false;
                }
            }

            // [Get] ReferenceSignal
            public long Get_ReferenceSignal()
            {
                try
                {
                    // A raw 0 or 1 here corresponds to eReferenceSignal.INT or AUTO.
                    return DCNTL_Get_ReferenceSignal(m_DCntlInstanceInfo);
                }
                catch
                {
                    IntPtr intptr = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                    m_strErrorMsg = Marshal.PtrToStringAnsi(intptr);
                    if (m_strErrorMsg.Length > 0)
                    {
                        throw NewException(m_strErrorMsg);
                    }
                    return -1;
                }
            }

            // [Set] ReferenceSignal
            public bool Set_ReferenceSignal(long llData)
            {
                try
                {
                    // llData is not checked against eReferenceSignal here; any long is forwarded.
                    return DCNTL_Set_ReferenceSignal(m_DCntlInstanceInfo, llData);
                }
                catch
                {
                    IntPtr intptr = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                    m_strErrorMsg = Marshal.PtrToStringAnsi(intptr);
                    if (m_strErrorMsg.Length > 0)
                    {
                        throw NewException(m_strErrorMsg);
                    }
                    return false;
                }
            }

            // [Get] ExternalReferenceFrequency
            public long Get_ExternalReferenceFrequency()
            {
                try
                {
                    // A raw 0 or 1 here corresponds to eExternalReferenceFrequency._10MHz or
                    // _13MHz.
                    return DCNTL_Get_ExternalReferenceFrequency(m_DCntlInstanceInfo);
                }
                catch
                {
                    IntPtr intptr = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                    m_strErrorMsg = Marshal.PtrToStringAnsi(intptr);
                    if (m_strErrorMsg.Length > 0)
                    {
                        throw NewException(m_strErrorMsg);
                    }
                    return -1;
                }
            }

            // [Set] ExternalReferenceFrequency
            public bool Set_ExternalReferenceFrequency(long llData)
            {
                try
                {
                    // As with the reference signal setter, the value is forwarded without checking
                    // it against the enum.
                    return DCNTL_Set_ExternalReferenceFrequency(m_DCntlInstanceInfo, llData);
                }
                catch
                {
                    IntPtr intptr = RethrowException.RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                    m_strErrorMsg = Marshal.PtrToStringAnsi(intptr);
                    if (m_strErrorMsg.Length > 0)
                    {
                        throw NewException(m_strErrorMsg);
                    }
                    return false;
                }
            }

            // GetLastError
            public string GetLastError()
            {
                // Returns null until some call has failed; after that it returns the most recent
                // failure message, even if later calls succeeded.
                return (m_strErrorMsg);
            }

            /// <summary>
            /// Wraps the message in a plain System.Exception, and every catch block in the class
            /// throws through here.
            /// </summary>
            private Exception NewException(string strMsg)
            {
                return new Exception(strMsg);
            }
        }
    }
}
