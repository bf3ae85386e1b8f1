/*
 * Moves strings between managed callers and the native AppSyncSharedMemory library: a command
 * list, an app-information list, an execution argument, and sender and target app names. Each
 * instance opens one native handle in its constructor and keeps one reusable StringBuilder per
 * kind of string. Every public setter or getter locks the instance, refills or empties the
 * matching buffer, and passes it with the handle to the native entry point. The two lists go
 * through SetStrCommon and GetStrCommon, which share one buffer and pick the native call by
 * STR_TYPE. The GC handles and the native handle are released only through the finalizer.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Collections;

namespace AppMgrRemote
{
    /// <summary>
    /// AppSyncSharedMemoryWrapper のExpressionです。
    /// </summary>
    public class AppSyncWrapper
    {
        /// <summary>
        /// The DLL is loaded on the first native call, which is AppSync_Open in Initialize, so a
        /// missing DLL surfaces there as an exception.
        /// </summary>
        private const string APP_SYNC_DLL_NAME = "AppSyncSharedMemory.dll";

        /// <summary>
        /// Capacity of the shared list buffer and the length limit for list entries;
        /// CheckStringLength rejects a string whose length reaches this value, so entries hold at
        /// most 127 characters.
        /// </summary>
        private const int COMMON_LENGTH_MAX = 128;
        /// <summary>
        /// Upper bound on list entries: SetStrCommon examines at most this many items, and
        /// GetStrCommon reads at most this many.
        /// </summary>
        private const int COMMON_ARRAY_MAX = 100;
        /// <summary>
        /// Capacities of the single-value buffers, each also used as that string's length limit: a
        /// string must be strictly shorter, so a 20-character sender name is rejected and a
        /// 19-character one is sent.
        /// </summary>
        private const int STR_MENU_LENGTH_MAX = 30;
        private const int STR_ARGUMENT_LENGTH_MAX = 128;
        private const int STR_ERROR_MESSAGE_LENGTH_MAX = 80;
        private const int STR_SENDER_APP_NAME_LENGTH_MAX = 20;
        private const int STR_TARGET_APP_NAME_LENGTH_MAX = 20;

        /// <summary>
        /// Native handle from AppSync_Open, passed as the first argument to every native call; it
        /// is IntPtr.Zero until Open succeeds and again after Dispose.
        /// </summary>
        private IntPtr m_hCAppSync; //!< Handle

        /// <summary>
        /// These handles are filled per instance, and each instance holds the handles to its own
        /// buffers.
        /// </summary>
        private GCHandle m_GCH_StrCommon;
        private GCHandle m_GCH_StrMenu;
        private GCHandle m_GCH_StrArgument;
        private GCHandle m_GCH_StrErrorMessage;
        private GCHandle m_GCH_StrSenderAppName;
        private GCHandle m_GCH_StrTargetAppName;

        /// <summary>
        /// Each buffer's capacity sets the size of the buffer the marshaller passes to native code.
        /// m_StrCommon serves both the command list and the app-information list, so list
        /// operations rely on the instance lock to keep them apart.
        /// </summary>
        private StringBuilder m_StrCommon = new StringBuilder(COMMON_LENGTH_MAX);
        private StringBuilder m_StrMenu = new StringBuilder(STR_MENU_LENGTH_MAX);
        private StringBuilder m_StrArgument = new StringBuilder(STR_ARGUMENT_LENGTH_MAX);
        private StringBuilder m_StrErrorMessage = new StringBuilder(STR_ERROR_MESSAGE_LENGTH_MAX);
        private StringBuilder m_StrSenderAppName = new StringBuilder(STR_SENDER_APP_NAME_LENGTH_MAX);
        private StringBuilder m_StrTargetAppName = new StringBuilder(STR_TARGET_APP_NAME_LENGTH_MAX);

        #region ----- ***DLL Function*** -----
        /// <summary>
        /// The native exports are bound by their EntryPoint names; the AppSync_ prefix exists only
        /// on the managed side.
        /// </summary>
        [DllImport(APP_SYNC_DLL_NAME, EntryPoint = "Open")]
        private static extern IntPtr AppSync_Open();

        [DllImport(APP_SYNC_DLL_NAME, EntryPoint = "Close")]
        private static extern bool AppSync_Close(IntPtr hCAppSync);

        // Command Set/Get
        [DllImport(APP_SYNC_DLL_NAME, EntryPoint = "AddCommand")]
        private static extern bool AppSync_AddCommand(IntPtr hCAppSync, StringBuilder strCommand);

        [DllImport(APP_SYNC_DLL_NAME, EntryPoint = "GetCommand")]
        private static extern bool AppSync_GetCommand(IntPtr hCAppSync, StringBuilder strCommand);

        [DllImport(APP_SYNC_DLL_NAME, EntryPoint = "ClearCommand")]
        private static extern bool AppSync_ClearCommand(IntPtr hCAppSync);

        // Menu Information Set/Get
        [DllImport(APP_SYNC_DLL_NAME, EntryPoint = "SetMenuInformation")]
        private static extern bool AppSync_SetMenuInformation(IntPtr hCAppSync, int nPos, [MarshalAs(UnmanagedType.Bool)] bool bVisible, [MarshalAs(UnmanagedType.Bool)] bool bEnabled, StringBuilder strMenu, StringBuilder strArgument, StringBuilder strErrorMessage);

        [DllImport(APP_SYNC_DLL_NAME, EntryPoint = "GetMenuInformation")]
        private static extern bool AppSync_GetMenuInformation(IntPtr hCAppSync, int nPos,
            ref bool bVisible, ref bool bEnabled, StringBuilder strMenu, StringBuilder strArgument, StringBuilder strErrorMessage);

        [DllImport(APP_SYNC_DLL_NAME, EntryPoint = "ClearMenuInformation")]
        private static extern bool AppSync_ClearMenuInformation(IntPtr hCAppSync);

        // ExecArgument Set/Get
        [DllImport(APP_SYNC_DLL_NAME, EntryPoint = "SetExecArgument")]
        private static extern bool AppSync_SetExecArgument(IntPtr hCAppSync, StringBuilder strArgument);

        [DllImport(APP_SYNC_DLL_NAME, EntryPoint = "GetExecArgument")]
        private static extern bool AppSync_GetExecArgument(IntPtr hCAppSync, StringBuilder strArgument);

        // SenderName Set/Get
        [DllImport(APP_SYNC_DLL_NAME, EntryPoint = "SetSenderAppName")]
        private static extern bool AppSync_SetSenderAppName(IntPtr hCAppSync, StringBuilder strSenderAppName);

        [DllImport(APP_SYNC_DLL_NAME, EntryPoint = "GetSenderAppName")]
        private static extern bool AppSync_GetSenderAppName(IntPtr hCAppSync, StringBuilder strSenderAppName);

        // TargetName Set/Get
        [DllImport(APP_SYNC_DLL_NAME, EntryPoint = "SetTargetAppName")]
        private static extern bool AppSync_SetTargetAppName(IntPtr hCAppSync, StringBuilder strTargetAppName);

        [DllImport(APP_SYNC_DLL_NAME, EntryPoint = "GetTargetAppName")]
        private static extern bool AppSync_GetTargetAppName(IntPtr hCAppSync, StringBuilder strTargetAppName);

        // AppInfo Set/Get
        [DllImport(APP_SYNC_DLL_NAME, EntryPoint = "AddAppInformation")]
        private static extern bool AppSync_AddAppInformation(IntPtr hCAppSync, StringBuilder strAppInfo);

        [DllImport(APP_SYNC_DLL_NAME, EntryPoint = "GetAppInformation")]
        private static extern bool AppSync_GetAppInformation(IntPtr hCAppSync, StringBuilder strAppInfo);

        [DllImport(APP_SYNC_DLL_NAME, EntryPoint = "ClearAppInformation")]
        private static extern bool AppSync_ClearAppInformation(IntPtr hCAppSync);
        #endregion

        /// <summary>
        /// Shared instance created on demand by Instance(); the public constructor still lets
        /// callers make separate instances, each with its own native handle and buffers.
        /// </summary>
        private static AppSyncWrapper m_Instance = null;
        /// <summary>
        /// Creates the instance on the first call and returns that same object on later calls.
        /// </summary>
        public static AppSyncWrapper Instance()
        {
            if (m_Instance == null)
            {
                m_Instance = new AppSyncWrapper();
            }
            return m_Instance;
        }

        /// <summary>
        /// The handle is zeroed before Initialize, so if Open throws, the finalizer sees zero and
        /// skips Dispose.
        /// </summary>
        public AppSyncWrapper()
        {
            m_hCAppSync = IntPtr.Zero;

            this.Initialize();
        }

        /// <summary>
        /// Dispose is private and is called only from here, so native resources are released only
        /// when the object is finalized.
        /// </summary>
        ~AppSyncWrapper()
        {
            if (m_hCAppSync != IntPtr.Zero)
                this.Dispose();
        }

        /// <summary>
        /// Allocates one GC handle per buffer, then opens the native handle; the whole sequence
        /// runs under the instance lock.
        /// </summary>
        private void Initialize()
        {
            lock (this)
            {
                m_GCH_StrCommon = GCHandle.Alloc(m_StrCommon);
                m_GCH_StrMenu = GCHandle.Alloc(m_StrMenu);
                m_GCH_StrArgument = GCHandle.Alloc(m_StrArgument);
                m_GCH_StrErrorMessage = GCHandle.Alloc(m_StrErrorMessage);
                m_GCH_StrSenderAppName = GCHandle.Alloc(m_StrSenderAppName);
                m_GCH_StrTargetAppName = GCHandle.Alloc(m_StrTargetAppName);

                try
                {
                    // The returned handle is stored unchanged; a zero return leaves the object in
                    // the same state as a failed open.
                    this.m_hCAppSync = AppSync_Open();
                }
                catch (Exception ex)
                {
                    // The exception, for example a load failure of the DLL, is shown and
                    // swallowed: construction still completes, and later native calls receive the
                    // zero handle.
                    System.Windows.Forms.MessageBox.Show(ex.Message + "\nIs AppSyncSharedMemory.dll file exist?");
                }
            }
        }

        /// <summary>
        /// Frees the six GC handles first, then closes the native handle and zeroes the field.
        /// </summary>
        private void Dispose()
        {
            lock (this)
            {
                m_GCH_StrCommon.Free();
                m_GCH_StrMenu.Free();
                m_GCH_StrArgument.Free();
                m_GCH_StrErrorMessage.Free();
                m_GCH_StrSenderAppName.Free();
                m_GCH_StrTargetAppName.Free();

                AppSync_Close(this.m_hCAppSync);
                this.m_hCAppSync = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Replaces the whole native command list with the strings in CmdList; SetStrCommon sets
        /// the limits and the failure handling.
        /// </summary>
        public bool SetCommand(ArrayList CmdList)
        {
            return SetStrCommon(STR_TYPE.COMMAND, CmdList);
        }

        public ArrayList GetCommand()
        {
            return GetStrCommon(STR_TYPE.COMMAND);
        }

        /// <summary>
        /// The native argument is first set to an empty string. A rejected argument of 128 or more
        /// characters therefore returns false with the stored value left empty, not at its previous
        /// value. A null argument throws in CheckStringLength after that clearing call.
        /// </summary>
        public bool SetExecArgument(String strArgument)
        {
            bool ret = true;
            lock (this)
            {
                this.m_StrArgument.Remove(0, this.m_StrArgument.Length);
                AppSync_SetExecArgument(this.m_hCAppSync, this.m_StrArgument);

                // The length check runs only after the native clear and shows a message box when
                // it fails.
                if (!CheckStringLength(strArgument, STR_ARGUMENT_LENGTH_MAX))
                {
                    ret = false;
                    return ret;
                }
                ConvertStringToStringBuilder(strArgument, ref this.m_StrArgument);
                // Set
                ret = AppSync_SetExecArgument(this.m_hCAppSync, this.m_StrArgument);
                if (!ret)
                {
                    return ret;
                }
            }
            return ret;
        }

        /// <summary>
        /// Clears the buffer, lets the native call fill it, and clears it again on a false return.
        /// A failed read therefore yields an empty string, never leftover text from an earlier
        /// call.
        /// </summary>
        public string GetExecArgument()
        {
            lock (this)
            {
                this.m_StrArgument.Remove(0, this.m_StrArgument.Length);

                if (!AppSync_GetExecArgument(this.m_hCAppSync, this.m_StrArgument))
                {
                    this.m_StrArgument.Remove(0, this.m_StrArgument.Length);
                }
            }

            return m_StrArgument.ToString();
        }

        /// <summary>
        /// Same sequence as SetExecArgument with the 20-character buffer: clear natively, check the
        /// length, then set. A 20-character name returns false and leaves the native name empty.
        /// </summary>
        public bool SetSenderAppName(String strSenderAppName)
        {
            bool ret = true;
            lock (this)
            {
                this.m_StrSenderAppName.Remove(0, this.m_StrSenderAppName.Length);
                AppSync_SetSenderAppName(this.m_hCAppSync, this.m_StrSenderAppName);

                if (!CheckStringLength(strSenderAppName, STR_SENDER_APP_NAME_LENGTH_MAX))
                {
                    ret = false;
                    return ret;
                }
                ConvertStringToStringBuilder(strSenderAppName, ref this.m_StrSenderAppName);
                // Set
                ret = AppSync_SetSenderAppName(this.m_hCAppSync, this.m_StrSenderAppName);
                if (!ret)
                {
                    return ret;
                }
            }
            return ret;
        }

        /// <summary>
        /// Same pattern as GetExecArgument: any native failure gives an empty string.
        /// </summary>
        public string GetSenderAppName()
        {
            lock (this)
            {
                this.m_StrSenderAppName.Remove(0, this.m_StrSenderAppName.Length);

                if (!AppSync_GetSenderAppName(this.m_hCAppSync, this.m_StrSenderAppName))
                {
                    this.m_StrSenderAppName.Remove(0, this.m_StrSenderAppName.Length);
                }
            }

            return this.m_StrSenderAppName.ToString();
        }

        /// <summary>
        /// Same sequence as SetSenderAppName for the target name, also limited to 19 characters.
        /// </summary>
        public bool SetTargetAppName(String strTargetAppName)
        {
            bool ret = true;
            lock (this)
            {
                this.m_StrTargetAppName.Remove(0, this.m_StrTargetAppName.Length);
                AppSync_SetTargetAppName(this.m_hCAppSync, this.m_StrTargetAppName);

                if (!CheckStringLength(strTargetAppName, STR_TARGET_APP_NAME_LENGTH_MAX))
                {
                    ret = false;
                    return ret;
                }
                ConvertStringToStringBuilder(strTargetAppName, ref this.m_StrTargetAppName);
                // Set
                ret = AppSync_SetTargetAppName(this.m_hCAppSync, this.m_StrTargetAppName);
                if (!ret)
                {
                    return ret;
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns an empty string when the native read fails.
        /// </summary>
        public string GetTargetAppName()
        {
            lock (this)
            {
                this.m_StrTargetAppName.Remove(0, this.m_StrTargetAppName.Length);

                if (!AppSync_GetTargetAppName(this.m_hCAppSync, this.m_StrTargetAppName))
                {
                    this.m_StrTargetAppName.Remove(0, this.m_StrTargetAppName.Length);
                }
            }

            return this.m_StrTargetAppName.ToString();
        }

        /// <summary>
        /// Replaces the native app-information list under the same buffer, entry limit and length
        /// limit as SetCommand.
        /// </summary>
        public bool SetAppInfo(ArrayList AppInfoList)
        {
            return SetStrCommon(STR_TYPE.APP_INFO, AppInfoList);
        }

        public ArrayList GetAppInfo()
        {
            return GetStrCommon(STR_TYPE.APP_INFO);
        }

        #region ***USER*** protected / private methods

        /// <summary>
        /// Replaces a native list as a whole. It clears the list, adds the entries one by one, and
        /// clears the list again if any entry fails, so a failing call leaves the list empty rather
        /// than partly filled. If the first clear fails, the method returns false before anything
        /// is added.
        /// </summary>
        private bool SetStrCommon(STR_TYPE eType, ArrayList StrList)
        {
            bool ret = true;

            lock (this)
            {
                ret = ClearStrCommonEntry(eType);
                if (!ret)
                {
                    return ret;
                }

                // At most 100 items are examined: with 105 items, indexes 100 to 104 are ignored
                // and the call can still return true. An empty list only clears the native list
                // and returns the result of that clear. A null list throws at Count.
                int nListCount = (StrList.Count < COMMON_ARRAY_MAX) ? StrList.Count : COMMON_ARRAY_MAX;
                for (int nCnt = 0; nCnt < nListCount; nCnt++)
                {
                    // Items that are not strings are skipped but still use up one of the 100
                    // slots. A null item is skipped too, because null is not a string.
                    if (!(StrList[nCnt] is string)) continue;

                    string CheckStr = (string)StrList[nCnt];

                    // One string of 128 or more characters ends the loop with false after a
                    // message box; entries already added are removed by the clear below.
                    if (!CheckStringLength(CheckStr, COMMON_LENGTH_MAX))
                    {
                        ret = false;
                        break;
                    }

                    ConvertStringToStringBuilder(CheckStr, ref m_StrCommon);
                    // Set
                    ret = SetStrCommonEntry(eType, m_StrCommon);
                    if (!ret)
                    {
                        break;
                    }
                }

                // The result of this cleanup clear is ignored; the method returns the failure that
                // triggered it.
                if (!ret)
                {
                    ClearStrCommonEntry(eType);
                }
            }

            return ret;
        }

        /// <summary>
        /// Calls the native getter up to 100 times with the shared buffer, stops at the first
        /// false, and returns the strings read so far. When the first call fails, the result is an
        /// empty ArrayList, never null.
        /// </summary>
        private ArrayList GetStrCommon(STR_TYPE eType)
        {
            ArrayList Ret = new ArrayList();

            lock (this)
            {
                for (int nCnt = 0; nCnt < COMMON_ARRAY_MAX; nCnt++)
                {
                    // The buffer is emptied before each call so text from the previous entry
                    // cannot carry over into the next.
                    this.m_StrCommon.Remove(0, m_StrCommon.Length);

                    if (!GetStrCommonEntry(eType, this.m_StrCommon))
                    {
                        break;
                    }
                    Ret.Add(this.m_StrCommon.ToString());
                }
            }

            return Ret;
        }

        /// <summary>
        /// Chooses the native add for the selected list; any STR_TYPE value outside the two cases
        /// returns false without calling native code.
        /// </summary>
        private bool SetStrCommonEntry(STR_TYPE eType, StringBuilder strCommon)
        {
            bool bResult = false;

            switch (eType)
            {
                case STR_TYPE.COMMAND:
                    bResult = AppSync_AddCommand(this.m_hCAppSync, strCommon);
                    break;

                case STR_TYPE.APP_INFO:
                    bResult = AppSync_AddAppInformation(this.m_hCAppSync, strCommon);
                    break;

                default:
                    break;
            }

            return bResult;
        }

        /// <summary>
        /// Chooses the native read for the selected list; any other STR_TYPE value returns false,
        /// which ends GetStrCommon's loop at once.
        /// </summary>
        private bool GetStrCommonEntry(STR_TYPE eType, StringBuilder strCommon)
        {
            bool bResult = false;

            switch (eType)
            {
                case STR_TYPE.COMMAND:
                    bResult = AppSync_GetCommand(this.m_hCAppSync, strCommon);
                    break;

                case STR_TYPE.APP_INFO:
                    bResult = AppSync_GetAppInformation(this.m_hCAppSync, strCommon);
                    break;

                default:
                    break;
            }

            return bResult;
        }

        /// <summary>
        /// Chooses the native clear for the selected list; any other STR_TYPE value returns false,
        /// which makes SetStrCommon stop before adding entries.
        /// </summary>
        private bool ClearStrCommonEntry(STR_TYPE eType)
        {
            bool bResult = false;

            switch (eType)
            {
                case STR_TYPE.COMMAND:
                    bResult = AppSync_ClearCommand(m_hCAppSync);
                    break;

                case STR_TYPE.APP_INFO:
                    bResult = AppSync_ClearAppInformation(this.m_hCAppSync);
                    break;

                default:
                    break;
            }

            return bResult;
        }

        /// <summary>
        /// Returns false, after a message box naming the string, when its length is equal to or
        /// greater than nStrLength; with nStrLength 20, the longest accepted string has 19
        /// characters. A null string throws NullReferenceException at Length.
        /// </summary>
        private bool CheckStringLength(String sCheckStr, int nStrLength)
        {
            bool ret = true;

            if (nStrLength <= sCheckStr.Length)
            {
                System.Windows.Forms.MessageBox.Show("[AppSyncWrapper]\nString is out of range -> " + sCheckStr);
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Overwrites the buffer's text in place; the StringBuilder object itself is never
        /// replaced. Callers run CheckStringLength first, so the text stays shorter than the
        /// buffer's initial capacity.
        /// </summary>
        private void ConvertStringToStringBuilder(String strInput, ref StringBuilder strOutput)
        {
            strOutput.Remove(0, strOutput.Length);
            strOutput.Append(strInput);
        }
        #endregion

        /// <summary>
        /// Selects the native list in the three switch helpers; COMMAND is 0 and APP_INFO is 1.
        /// </summary>
        [FlagsAttribute()]
        private enum STR_TYPE
        {
            COMMAND = 0,    /*!< Command  */
            APP_INFO,       /*!< AppInfo  */
        }
    }
}
