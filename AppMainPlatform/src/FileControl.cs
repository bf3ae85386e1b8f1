using System;
using System.IO;
using System.Runtime.InteropServices;

namespace AppMainPlatform
{
    /// <summary>
    /// Drives and user-data folders for save and recall. A drive is chosen by its index in
    /// DriveNameAll; the device parameters list every drive, so an index keeps naming the same
    /// drive whether or not it is connected. Paths are Windows paths ("D:\...\").
    /// </summary>
    public static class FileControl
    {
        /// <summary>Status of a path for writing (IsWritableStatus) or reading (IsRecallableStatus).</summary>
        public enum ErrorCodeId
        {
            /// <summary>The file can be written (or read).</summary>
            Ok = 0,
            /// <summary>The drive or folder is write-protected.</summary>
            ReadOnly = 1,
            /// <summary>The drive has no free space.</summary>
            EmptyCapacity = 2,
            /// <summary>The folder does not exist.</summary>
            FileFindError = 3,
            /// <summary>The drive is not connected.</summary>
            NoDisk = 4,
            /// <summary>The file exists and can be overwritten.</summary>
            FileExists = 5,
            /// <summary>The file exists and is read-only.</summary>
            FileExistsReadOnly = 6,
            /// <summary>The folder part of the path is not valid.</summary>
            BadPath = 7,
            /// <summary>The file name is empty or not valid.</summary>
            BadFileName = 8,
            /// <summary>The folder holds no more files.</summary>
            FileLimit = 9,
            /// <summary>The file system reported an error.</summary>
            AccessError = 10,
            /// <summary>The file does not exist.</summary>
            NoFile = 11,
            /// <summary>Any other failure.</summary>
            Undefined = 12,

            // The names the callers use for these states.
            NoError = Ok, Normal = Ok, NONE = Ok,
            ReadOnlyMode = ReadOnly, WRITE_DISABLED = ReadOnly, WRITE_DISABLE = ReadOnly, WRITE_PROTECTED = ReadOnly,
            WRITE_INHIBIT = ReadOnly, PermissionDenied = ReadOnly, PARENT_READ_ONLY = ReadOnly, READ_ONLY_FOLDER = ReadOnly,
            CurProtect = ReadOnly,
            DISK_FULL = EmptyCapacity, UnavailibilityDrive = EmptyCapacity, NO_DISKSPACE = EmptyCapacity,
            FILE_WRITE_OVER = EmptyCapacity, INVALID_PARAM = EmptyCapacity,
            NotFolder = FileFindError, DirectoryNotExistError = FileFindError, FOLDER_NONE = FileFindError,
            FileNotFound = FileFindError,
            OutOfDriveError = NoDisk, OutofDrive = NoDisk, FILE_ACCESS = NoDisk, ILLEGAL_DRIVE_STATUS = NoDisk,
            NOT_EXISTS = NoDisk, READ_FAIL = NoDisk,
            ExistingFile = FileExists, FILE_EXISTS = FileExists, FILE_WRITE_EXIST = FileExists, Result_IsExistFile = FileExists,
            READ_ONLY_FILE = FileExistsReadOnly, FILE_WRITE_READONLY = FileExistsReadOnly, FileAccessError = FileExistsReadOnly,
            Param_BadPath = BadPath, FolderChars = BadPath, FILE_WRITE_PATH_ERROR = BadPath, Detect = BadPath,
            Param_BadFile = BadFileName, FileChars = BadFileName, PathNoName = BadFileName,
            FILE_LIMIT = FileLimit, FullOfFiles = FileLimit, FILE_SIZE_OVER = FileLimit,
            FILE_WRITE_ERROR = AccessError, WRITE_FAIL = AccessError, Function_Error = AccessError, NoMedia = AccessError,
            Internal_Error = Undefined,
        }

        /// <summary>Why a drive cannot be read (IsReadableDiskAndFileExist).</summary>
        public enum DriveReadErrorInfo
        {
            None = 0,
            NoDisk = 1,
            NoFolder = 2,
            NoFile = 3,
            DEVICE_NOT_EXISTS = NoDisk, NOT_EXIST_DRIVE = NoDisk,
            NO_DIVISION = NoFolder,
            FILE_NOT_EXISTS_IN_DRIVE = NoFile, NO_FILE = NoFile,
        }

        /// <summary>The user-data folders of a drive.</summary>
        public enum UserSubFolder
        {
            USERSAVE_FOLDER,
            WAVE_DATA_FOLDER,
            PROPERTY,
            COUPLING_WINDOW,
            DIGITIZE,
            REPLAY,
            Digitize = DIGITIZE, DigitizeData = DIGITIZE,
        }

        /// <summary>
        /// File-operation requests to the configuration document (DocMsgType.FL_APP); the values
        /// are its command ids (ConfigLib APP_CMD_ID_DEVICE_CHECK, _FILE_OPERATION_*).
        /// </summary>
        public const long REQ_FL_INITIALIZE = 43;
        public const long REQ_FL_CHANGE_PROTECT = 45;
        public const long REQ_FL_MOVE_FILE = 46;
        public const long REQ_FL_COPY_FILE = 47;
        public const long REQ_FL_DELETE_FILE = 48;

        /// <summary>The drives the instrument offers: C is the system drive, D the user-data drive, the others removable media.</summary>
        public static readonly string[] DriveNameAll = { "C:", "D:", "E:", "F:", "G:", "H:" };
        public static readonly long DefaultDriveIndex = 1;
        public const string DefaultFileExt = ".xml";

        private const string UserDataRoot = "\\Rendalor Corporation\\";
        private static readonly string[] SubFolderPath = {
            "Optical Spectrum Analyzer\\User Data\\All Trace Data\\",
            "Optical Spectrum Analyzer\\User Data\\CSV Data\\",
            "Signal Analyzer\\User Data\\Corrections\\",
            "Signal Analyzer\\User Data\\Corrections\\",
            "Signal Analyzer\\User Data\\Digitized Data\\",
            "Signal Analyzer\\User Data\\Digitized Data\\",
        };

        [DllImport("kernel32.dll", EntryPoint = "SetErrorMode")]
        private static extern uint SetErrorModeWin32(uint mode);

        /// <summary>Sets the process error mode (critical-error pop-ups) and returns the old one.</summary>
        public static uint SetErrorMode(uint mode)
        {
            return SetErrorModeWin32(mode);
        }

        #region drives
        private static bool IsDriveIndex(long drive)
        {
            return 0 <= drive && drive < DriveNameAll.Length;
        }

        private static string DriveRoot(long drive)
        {
            return DriveNameAll[drive] + "\\";
        }

        /// <summary>The drive index of a drive name or of a text starting with one ("D", "D:", "D:\..."), or -1.</summary>
        private static long IndexOfDrive(string text)
        {
            if (text == null || text.Length == 0 || (text.Length > 1 && text[1] != ':'))
                return -1;
            return Array.IndexOf(DriveNameAll, char.ToUpper(text[0]) + ":");
        }

        public static bool IsExistDisk(long drive)
        {
            return IsDriveIndex(drive) && Directory.Exists(DriveRoot(drive));
        }

        public static bool IsExistDisk(string driveLetter)
        {
            return IsExistDisk(IndexOfDrive(driveLetter));
        }

        /// <summary>
        /// Display names of all drives (list index = drive index), and in driveLetters the drive
        /// letters.
        /// </summary>
        public static string[] GetDriveInfo(out string[] driveLetters)
        {
            driveLetters = (string[])DriveNameAll.Clone();
            return (string[])DriveNameAll.Clone();
        }

        /// <summary>
        /// The drive to select after the drive list was renewed: the previous one while it is
        /// connected, else the default drive, else the first connected one.
        /// </summary>
        public static long GetNewIndexInArray(string[] driveLetters, long preIndex)
        {
            if (IsExistDisk(preIndex))
                return preIndex;
            if (IsExistDisk(DefaultDriveIndex))
                return DefaultDriveIndex;
            for (long i = 0; i < driveLetters.Length; i++)
            {
                if (IsExistDisk(driveLetters[i]))
                    return IndexOfDrive(driveLetters[i]);
            }
            return DefaultDriveIndex;
        }

        /// <summary>The drive name ("D:") of a connected drive, or null.</summary>
        public static string[] GetDriveName(long drive)
        {
            if (!IsExistDisk(drive))
                return null;
            return new string[] { DriveNameAll[drive] };
        }

        /// <summary>The drive letter of a path ("D" for "D:\a\b.xml"), or "".</summary>
        public static string GetDriveName(string path)
        {
            return (path != null && path.Length >= 2 && path[1] == ':') ? path.Substring(0, 1).ToUpper() : "";
        }

        public static string GetFileNameWithoutExtension(string path)
        {
            string name = path.Substring(path.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
            int dot = name.LastIndexOf('.');
            return dot > 0 ? name.Substring(0, dot) : name;
        }

        /// <summary>The drive index that a drive list entry ("D:") names, or -1.</summary>
        public static long GetDriveIndexFromListToAll(string listText, int listIndex)
        {
            return IndexOfDrive(listText);
        }

        public static bool IsExistDriveForListBox(string listText)
        {
            return IsExistDisk(GetDriveIndexFromListToAll(listText, 0));
        }

        /// <summary>
        /// Fills a device parameter with the drive list and selects the default drive when the
        /// selected one is not connected; the title shows the selected drive.
        /// </summary>
        public static void SetInitialDriveInfo(ParamBase deviceParam)
        {
            ViewParamList param = deviceParam as ViewParamList;
            if (param == null)
                return;
            string[] letters;
            param.SetList(GetDriveInfo(out letters));
            param.Max = DriveNameAll.Length - 1;
            SetSelectedDriveInfo(param, GetNewIndexInArray(letters, param.Value));
        }

        /// <summary>Renews the drive list of the common device parameter (slot 5).</summary>
        public static void SetDriveInfoRealTime(ParamBase[] paramArray)
        {
            SetInitialDriveInfo(paramArray[5]);
        }

        public static void SetSelectedDriveInfo(ViewParamList deviceParam, long drive)
        {
            if (!IsDriveIndex(drive))
                return;
            deviceParam.Value = drive;
            deviceParam.strTitle = DriveNameAll[drive];
        }
        #endregion

        #region folders
        /// <summary>The parameter save folder of a drive.</summary>
        public static string GetFolderPath(long drive)
        {
            return GetFolderPath(null, drive, UserSubFolder.USERSAVE_FOLDER, false);
        }

        /// <summary>A user-data folder of a drive, created on request; "" for no drive.</summary>
        public static string GetFolderPath(Platform platform, long drive, UserSubFolder folder, bool create)
        {
            if (!IsDriveIndex(drive))
                return "";
            string path = DriveNameAll[drive] + UserDataRoot + SubFolderPath[(int)folder];
            if (create)
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch (Exception e)
                {
                    LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.Dialog, "FileControl", "GetFolderPath -> " + e.Message);
                }
            }
            return path;
        }

        private static string FolderOf(string path)
        {
            int end = path.LastIndexOfAny(new char[] { '\\', '/' });
            return end < 0 ? "" : path.Substring(0, end + 1);
        }

        private static bool IsReadOnly(FileSystemInfo info)
        {
            return (info.Attributes & FileAttributes.ReadOnly) != 0;
        }
        #endregion

        #region status
        /// <summary>Whether a file can be written at path, and if not, why.</summary>
        public static ErrorCodeId IsWritableStatus(string path)
        {
            try
            {
                if (path == null)
                    return ErrorCodeId.BadFileName;
                string folder = FolderOf(path);
                string name = path.Substring(folder.Length);
                if (name.Trim().Length == 0 || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name.IndexOfAny(new char[] { ':', '*', '?', '"', '<', '>', '|' }) >= 0)
                    return ErrorCodeId.BadFileName;
                if (folder.IndexOfAny(new char[] { '*', '?', '"', '<', '>', '|' }) >= 0)
                    return ErrorCodeId.BadPath;
                string letter = GetDriveName(path);
                if (letter.Length != 0 && !IsExistDisk(letter))
                    return ErrorCodeId.NoDisk;
                DirectoryInfo dir = new DirectoryInfo(folder.Length != 0 ? folder : ".");
                if (!dir.Exists)
                    return ErrorCodeId.FileFindError;
                if (IsReadOnly(dir))
                    return ErrorCodeId.ReadOnly;
                FileInfo file = new FileInfo(path);
                if (file.Exists)
                    return IsReadOnly(file) ? ErrorCodeId.FileExistsReadOnly : ErrorCodeId.FileExists;
                if (new DriveInfo(dir.FullName).AvailableFreeSpace == 0)
                    return ErrorCodeId.EmptyCapacity;
                return ErrorCodeId.Ok;
            }
            catch (Exception e)
            {
                LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.Dialog, "FileControl", "IsWritableStatus -> " + e.Message);
                return ErrorCodeId.AccessError;
            }
        }

        /// <summary>Whether path can be written; an existing file counts only when existIsError is false.</summary>
        public static bool IsWritableStatus(string path, bool existIsError)
        {
            ErrorCodeId status = IsWritableStatus(path);
            return status == ErrorCodeId.Ok || (!existIsError && status == ErrorCodeId.FileExists);
        }

        /// <summary>Whether the file at path can be recalled: Ok, NoDisk, FileFindError or NoFile.</summary>
        public static ErrorCodeId IsRecallableStatus(string path)
        {
            string letter = GetDriveName(path);
            if (letter.Length != 0 && !IsExistDisk(letter))
                return ErrorCodeId.NoDisk;
            if (!Directory.Exists(FolderOf(path)))
                return ErrorCodeId.FileFindError;
            return File.Exists(path) ? ErrorCodeId.Ok : ErrorCodeId.NoFile;
        }

        /// <summary>Whether the folder holds a file matching pattern ("*.xml"), and if not, why.</summary>
        public static bool IsReadableDiskAndFileExist(Platform platform, string folderPath, string pattern, out DriveReadErrorInfo error)
        {
            error = DriveReadErrorInfo.None;
            string letter = GetDriveName(folderPath);
            if (letter.Length != 0 && !IsExistDisk(letter))
                error = DriveReadErrorInfo.NoDisk;
            else if (!Directory.Exists(folderPath))
                error = DriveReadErrorInfo.NoFolder;
            else if (Directory.GetFiles(folderPath, pattern.StartsWith("*") ? pattern : "*" + pattern).Length == 0)
                error = DriveReadErrorInfo.NoFile;
            return error == DriveReadErrorInfo.None;
        }

        public static bool IsReadableDiskAndFileExist(long drive, string pattern, out DriveReadErrorInfo error)
        {
            if (!IsExistDisk(drive))
            {
                error = DriveReadErrorInfo.NoDisk;
                return false;
            }
            return IsReadableDiskAndFileExist(null, GetFolderPath(drive), pattern, out error);
        }

        public static bool IsReadableDiskAndFileExist(Platform platform, long drive, UserSubFolder folder, bool create, string pattern, out DriveReadErrorInfo error)
        {
            if (!IsExistDisk(drive))
            {
                error = DriveReadErrorInfo.NoDisk;
                return false;
            }
            return IsReadableDiskAndFileExist(platform, GetFolderPath(platform, drive, folder, create), pattern, out error);
        }
        #endregion

        /// <summary>Puts the file source in place of target (the target folder is created).</summary>
        public static ReturnStatus ExchangeFiles(string source, string target)
        {
            try
            {
                string folder = FolderOf(target);
                if (folder.Length != 0)
                    Directory.CreateDirectory(folder);
                File.Copy(source, target, true);
                return ReturnStatus.SUCCESS;
            }
            catch (Exception e)
            {
                LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.Dialog, "FileControl", "ExchangeFiles -> " + e.Message);
                return ReturnStatus.FAILURE;
            }
        }
    }
}
