namespace DCNTL.Library
{
    using System;
    using System.Runtime.InteropServices;
    using RethrowException;

    /// <summary>
    /// Copy setting class
    /// </summary>
    public sealed class CopySetupInfo
    {
        /// <summary>
        /// Instance info handed to every native call below. It is set once in the constructor and
        /// never reassigned in this class.
        /// </summary>
        private DCNT_INSTANCE_INFO  m_DCntlInstanceInfo;

        /// <summary>
        /// Text of the most recent caught failure. It stays null until the first failure, and
        /// successful calls other than GetMaintenanceMode leave it unchanged.
        /// </summary>
        private string m_strErrorMsg;

        /// <summary>
        /// Only stores the instance info from the owning control object. No native call happens
        /// here, so a bad value first shows up on the first setter or getter.
        /// </summary>
        public CopySetupInfo (DCNT_INSTANCE_INFO pDCntlInstanceInfo)
        {
            m_DCntlInstanceInfo = pDCntlInstanceInfo;
        }

        /// <summary>
        /// [Logical setting] User-specified photo classification
        /// </summary>
        public bool SetPicClassif (PICTURE_CLASSIF enPicClassif) 
        {
            IntPtr pExceptionString;
            // Every wrapper in this class follows the same pattern: one native call, a bool
            // result, and a shared error path in the catch block.
            try
            {
                // The default marshalling reads the native result as a 4-byte Win32 BOOL, where
                // any nonzero value is true.
                return DCNTL_SetPicClassif (m_DCntlInstanceInfo, enPicClassif);
            }
            catch
            {
                // A bare catch also receives exceptions coming out of the native call. Their
                // exception pointers go to RethrowExceptionClass, and the returned pointer is read
                // as an ANSI string on the next line.
                pExceptionString = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(pExceptionString);
                // A non-empty message is rethrown as a plain System.Exception. Callers therefore
                // see only the text, not the original exception type or its stack.
                if (m_strErrorMsg.Length > 0)
                {
                    throw NewException (m_strErrorMsg);
                }

                // With an empty message nothing is rethrown. False is the only signal, and
                // GetLastError then returns that empty text.
                return false;
            }
        }

        /// <summary>
        /// [Logical setting] Get user-specified image classification
        /// </summary>
        public bool GetPicClassif(ref PICTURE_CLASSIF enPicClassif) 
        {
            IntPtr pExceptionString;
            try
            {
                // The native call writes the current classification into the caller's variable
                // through the ref argument. The bool result reports whether the call went through.
                return DCNTL_GetPicClassif (m_DCntlInstanceInfo, ref enPicClassif);
            }
            catch
            {
                pExceptionString = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(pExceptionString);
                if (m_strErrorMsg.Length > 0)
                {
                    throw NewException (m_strErrorMsg);
                }

                return false;
            }
        }

        /// <summary>
        /// [Logical setting] Nominated file naming rules
        /// </summary>
        public bool SetFileNamingRule(FILE_NAMING_RULE enFileNamingRule)
        {
            IntPtr pExceptionString;
            try
            {
                // Same pattern as SetPicClassif, passing the naming rule enum straight through
                // with no check in this wrapper.
                return DCNTL_SetFileNamingRule (m_DCntlInstanceInfo, enFileNamingRule);
            }
            catch
            {
                pExceptionString = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(pExceptionString);
                if (m_strErrorMsg.Length > 0)
                {
                    throw NewException (m_strErrorMsg);
                }

                return false;
            }
        }

        /// <summary>
        /// [Logical setting] Gets the specified file naming rule
        /// </summary>
        public bool GetFileNamingRule(ref FILE_NAMING_RULE enFileNamingRule)
        {
            IntPtr pExceptionString;
            try
            {
                // The current naming rule is written into the caller's variable through the ref
                // argument.
                return DCNTL_GetFileNamingRule (m_DCntlInstanceInfo, ref enFileNamingRule);
            }
            catch
            {
                pExceptionString = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(pExceptionString);
                if (m_strErrorMsg.Length > 0)
                {
                    throw NewException (m_strErrorMsg);
                }

                return false;
            }
        }

        /// <summary>
        /// [Logical setting] Set the destination folder
        /// </summary>
        public bool SetStoringPlace(STORING_PLACE enStoringPlace)
        {
            IntPtr pExceptionString;
            try
            {
                // The storing place enum is passed through unchecked. Validation, if any, is left
                // to the native call.
                return DCNTL_SetStoringPlace (m_DCntlInstanceInfo, enStoringPlace);
            }
            catch
            {
                pExceptionString = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(pExceptionString);
                if (m_strErrorMsg.Length > 0)
                {
                    throw NewException (m_strErrorMsg);
                }

                return false;
            }
        }

        /// <summary>
        /// [Logical setting] Gets the destination folder
        /// </summary>
        public bool GetStoringPlace(ref STORING_PLACE enStoringPlace)
        {
            IntPtr pExceptionString;
            try
            {
                // The current storing place is written into the caller's variable through the ref
                // argument.
                return DCNTL_GetStoringPlace (m_DCntlInstanceInfo, ref enStoringPlace);
            }
            catch
            {
                pExceptionString = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(pExceptionString);
                if (m_strErrorMsg.Length > 0)
                {
                    throw NewException (m_strErrorMsg);
                }

                return false;
            }
        }

        /// <summary>
        /// [Logical setting] Information classification
        /// </summary>
        public bool SetInfoClassIf(INFO_CLASSIF enInfoClassIf)
        {
            IntPtr pExceptionString;
            try
            {
                return DCNTL_SetInfoClassIf (m_DCntlInstanceInfo, enInfoClassIf);
            }
            catch
            {
                pExceptionString = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(pExceptionString);
                if (m_strErrorMsg.Length > 0)
                {
                    throw NewException (m_strErrorMsg);
                }

                return false;
            }
        }

        /// <summary>
        /// [Logical setting] Gets information classification
        /// </summary>
        public bool GetInfoClassIf(ref INFO_CLASSIF enInfoClassIf)
        {
            IntPtr pExceptionString;
            try
            {
                return DCNTL_GetInfoClassIf (m_DCntlInstanceInfo, ref enInfoClassIf);
            }
            catch
            {
                pExceptionString = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(pExceptionString);
                if (m_strErrorMsg.Length > 0)
                {
                    throw NewException (m_strErrorMsg);
                }

                return false;
            }
        }

        /// <summary>
        /// [Logical setting] Set the maximum number of saved files
        /// </summary>
        public bool SetMaxNumOfStorFiles(ushort usMaxNumOfStorFiles)
        {
            IntPtr pExceptionString;
            try
            {
                // The parameter type limits the value to 0 through 65535. This wrapper adds no
                // further range check before the native call.
                return DCNTL_SetMaxNumOfStorFiles (m_DCntlInstanceInfo, usMaxNumOfStorFiles);
            }
            catch
            {
                pExceptionString = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(pExceptionString);
                if (m_strErrorMsg.Length > 0)
                {
                    throw NewException (m_strErrorMsg);
                }

                return false;
            }
        }

        /// <summary>
        /// [Logical setting] Get the maximum number of saved files
        /// </summary>
        public bool GetMaxNumOfStorFiles(ref ushort usMaxNumOfStorFiles)
        {
            IntPtr pExceptionString;
            try
            {
                // The count is returned through a ushort, so a value read here is always within 0
                // through 65535.
                return DCNTL_GetMaxNumOfStorFiles (m_DCntlInstanceInfo, ref usMaxNumOfStorFiles);
            }
            catch
            {
                pExceptionString = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(pExceptionString);
                if (m_strErrorMsg.Length > 0)
                {
                    throw NewException (m_strErrorMsg);
                }

                return false;
            }
        }

        /// <summary>
        /// [Logical setting] Setting the sound generation function
        /// </summary>
        public bool SetSoundInfo(INFO_SOUND enSoundInfo)
        {
            IntPtr pExceptionString;
            try
            {
                // The sound setting enum is passed through unchecked, the same as the other
                // setters.
                return DCNTL_SetSoundInfo (m_DCntlInstanceInfo, enSoundInfo);
            }
            catch
            {
                pExceptionString = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(pExceptionString);
                if (m_strErrorMsg.Length > 0)
                {
                    throw NewException (m_strErrorMsg);
                }

                return false;
            }
        }

        /// <summary>
        /// [Logical setting] Get the sound generation function setting
        /// </summary>
        public bool GetSoundInfo(ref INFO_SOUND enSoundInfo)
        {
            IntPtr pExceptionString;
            try
            {
                return DCNTL_GetSoundInfo (m_DCntlInstanceInfo, ref enSoundInfo);
            }
            catch
            {
                pExceptionString = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(pExceptionString);
                if (m_strErrorMsg.Length > 0)
                {
                    throw NewException (m_strErrorMsg);
                }

                return false;
            }
        }
        
        /// <summary>
        /// [Logical setting] Setting color display function
        /// </summary>
        public bool SetColorInfo(INFO_COLOR enColorInfo)
        {
            IntPtr pExceptionString;
            try
            {
                // The colour setting enum is passed through unchecked, the same as the other
                // setters.
                return DCNTL_SetColorInfo (m_DCntlInstanceInfo, enColorInfo);
            }
            catch
            {
                pExceptionString = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(pExceptionString);
                if (m_strErrorMsg.Length > 0)
                {
                    throw NewException (m_strErrorMsg);
                }

                return false;
            }
        }

        /// <summary>
        /// [Logical setting] Get color display function setting
        /// </summary>
        public bool GetColorInfo(ref INFO_COLOR enColorInfo)
        {
            IntPtr pExceptionString;
            try
            {
                return DCNTL_GetColorInfo (m_DCntlInstanceInfo, ref enColorInfo);
            }
            catch
            {
                pExceptionString = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(pExceptionString);
                if (m_strErrorMsg.Length > 0)
                {
                    throw NewException (m_strErrorMsg);
                }

                return false;
            }
        }

        /// <summary>
        /// [Control setting] Is loaded into Flash memory
        /// </summary>
        public bool SetMaintenanceMode(MAINTENANCE_MODE enMaintenanceMode)
        {
            IntPtr pExceptionString;
            try
            {
                // This control setting uses the same error path as the logical settings. A
                // non-empty native message still surfaces as System.Exception.
                return DCNTL_SetMaintenanceMode (m_DCntlInstanceInfo, enMaintenanceMode);
            }
            catch
            {
                pExceptionString = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(pExceptionString);
                if (m_strErrorMsg.Length > 0)
                {
                    throw NewException (m_strErrorMsg);
                }

                return false;
            }
        }

        /// <summary>
        /// [Control setting] In order to load the Flash memory, that gets set to "maintenance mode"
        /// </summary>
        public bool GetMaintenanceMode(ref MAINTENANCE_MODE enMaintenanceMode)
        {
            IntPtr pExceptionString;
            try
            {
                // Only this method clears the message before its call. After a success here,
                // GetLastError returns an empty string instead of an earlier failure.
                m_strErrorMsg = "";
                return DCNTL_GetMaintenanceMode (m_DCntlInstanceInfo, ref enMaintenanceMode);
            }
            catch
            {
                pExceptionString = RethrowExceptionClass.GetExceptionString(Marshal.GetExceptionPointers());
                m_strErrorMsg = Marshal.PtrToStringAnsi(pExceptionString);
                if (m_strErrorMsg.Length > 0)
                {
                    throw NewException (m_strErrorMsg);
                }

                return false;
            }
        }

        /// <summary>
        /// Returns the message stored by the latest caught failure on this object. It is null if no
        /// failure has happened yet.
        /// </summary>
        public string GetLastError ()
        {
            return m_strErrorMsg;
        }

        /// <summary>
        /// Single place that builds the exception thrown by every wrapper, so the thrown type is
        /// always System.Exception.
        /// </summary>
        private System.Exception NewException (string strMsg)
        {
            return new System.Exception (strMsg);
        }

        /// <summary>
        /// [Logical setting] User-specified photo classification
        /// @attention Since all are common in each control instance you can call using any control instance.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_SetPicClassif( DCNT_INSTANCE_INFO stDCntlInstanceInfo,
                                                        PICTURE_CLASSIF enPicClassif
                                            );

        /// <summary>
        /// [Logical setting] Get user-specified image classification
        /// @attention Since all are common in each control instance you can call using any control instance.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_GetPicClassif( DCNT_INSTANCE_INFO stDCntlInstanceInfo,
                                                        ref PICTURE_CLASSIF enPicClassif
                                              );

        /// <summary>
        /// [Logical setting] Nominated file naming rules
        /// @attention Since all are common in each control instance you can call using any control instance.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_SetFileNamingRule( DCNT_INSTANCE_INFO stDCntlInstanceInfo,
                                                            FILE_NAMING_RULE enFileNamingRule
                                                );

        /// <summary>
        /// [Logical setting] Gets the specified file naming rule
        /// @attention Since all are common in each control instance you can call using any control instance.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_GetFileNamingRule( DCNT_INSTANCE_INFO stDCntlInstanceInfo,
                                                            ref FILE_NAMING_RULE enFileNamingRule
                                                  );

        /// <summary>
        /// [Logical setting] Set the destination folder
        /// @attention Since all are common in each control instance you can call using any control instance.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_SetStoringPlace(   DCNT_INSTANCE_INFO stDCntlInstanceInfo,
                                                            STORING_PLACE enStoringPlace
                                                );

        /// <summary>
        /// [Logical setting] Gets the destination folder
        /// @attention Since all are common in each control instance you can call using any control instance.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_GetStoringPlace(   DCNT_INSTANCE_INFO stDCntlInstanceInfo,
                                                            ref STORING_PLACE enStoringPlace
                                                  );

        /// <summary>
        /// [Logical setting] Information classification
        /// @attention Since all are common in each control instance you can call using any control instance.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_SetInfoClassIf(DCNT_INSTANCE_INFO stDCntlInstanceInfo,
                                                        INFO_CLASSIF enInfoClassIf
                                                );

        /// <summary>
        /// [Logical setting] Gets information classification
        /// @attention Since all are common in each control instance you can call using any control instance.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_GetInfoClassIf(DCNT_INSTANCE_INFO stDCntlInstanceInfo,
                                                        ref INFO_CLASSIF enInfoClassIf
                                                );

        /// <summary>
        /// [Logical setting] Set the maximum number of saved files
        /// @attention Since all are common in each control instance you can call using any control instance.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_SetMaxNumOfStorFiles(  DCNT_INSTANCE_INFO stDCntlInstanceInfo,
                                                                ushort usMaxNumOfStorFiles
                                                    );

        /// <summary>
        /// [Logical setting] Get the maximum number of saved files
        /// @attention Since all are common in each control instance you can call using any control instance.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_GetMaxNumOfStorFiles(  DCNT_INSTANCE_INFO stDCntlInstanceInfo,
                                                                ref ushort usMaxNumOfStorFiles
                                                      );

        /// <summary>
        /// [Logical setting] Setting the sound generation function
        /// @attention Since all are common in each control instance you can call using any control instance.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_SetSoundInfo(  DCNT_INSTANCE_INFO stDCntlInstanceInfo,
                                                        INFO_SOUND enSoundInfo
                                                );

        /// <summary>
        /// [Logical setting] Get the sound generation function setting
        /// @attention Since all are common in each control instance you can call using any control instance.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_GetSoundInfo(  DCNT_INSTANCE_INFO stDCntlInstanceInfo, 
                                                        ref INFO_SOUND enSoundInfo
                                              );

        /// <summary>
        /// [Logical setting] Setting color display function
        /// @attention Since all are common in each control instance you can call using any control instance.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_SetColorInfo(  DCNT_INSTANCE_INFO stDCntlInstanceInfo,
                                                        INFO_COLOR enColorInfo
                                                );

        /// <summary>
        /// [Logical setting] Get color display function setting
        /// @attention Since all are common in each control instance you can call using any control instance.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_GetColorInfo(  DCNT_INSTANCE_INFO stDCntlInstanceInfo,
                                                        ref INFO_COLOR enColorInfo
                                              );

        /// <summary>
        /// [Control setting] Is loaded into Flash memory
        /// @attention Since all are common in each control instance you can call using any control instance.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_SetMaintenanceMode(DCNT_INSTANCE_INFO stDCntlInstanceInfo,
                                                            MAINTENANCE_MODE enMaintenanceMode
                                                  );

        /// <summary>
        /// [Control setting] In order to load the Flash memory, that gets set to "maintenance mode"
        /// @attention Since all are common in each control instance you can call using any control instance.
        /// </summary>
        [DllImport("DCntlLibrary.dll")]
        private static extern bool DCNTL_GetMaintenanceMode(DCNT_INSTANCE_INFO stDCntlInstanceInfo,
                                                            ref MAINTENANCE_MODE enMaintenanceMode
                                                  );
    }
}
