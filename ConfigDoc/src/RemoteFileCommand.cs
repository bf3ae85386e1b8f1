namespace ConfigDoc
{
    using System.Collections;
    using AppMainPlatform;
    using ConfigLib;

    /// <summary>
    /// Remote file commands of the configuration (:MMEMory:MOVE|COPY|DELete|PROTect|CATalog):
    /// the files of one kind live in that kind's folder of a drive; MOVE and COPY take a file of
    /// the internal drive (FoConf.defaultDevice) to the same folder of the given drive. The work
    /// is done by FileOperation.
    /// </summary>
    public class RemoteFileCommand
    {
        private Platform m_Platform;
        private ParamBaseDoc[] m_Param;
        private FileOperation m_FileOp = new FileOperation();

        public RemoteFileCommand(Platform platform, ParamBaseDoc[] param)
        {
            m_Platform = platform;
            m_Param = param;
        }

        public ReturnStatus MoveRecallDataCommand(ArrayList arg) { return MoveCopy(FileKind.ParameterSave, arg, ExeMode.Move); }
        public ReturnStatus CopyRecallDataCommand(ArrayList arg) { return MoveCopy(FileKind.ParameterSave, arg, ExeMode.Copy); }
        public ReturnStatus MoveHardCopyDataCommand(ArrayList arg) { return MoveCopy(FileKind.Copy, arg, ExeMode.Move); }
        public ReturnStatus CopyHardCopyDataCommand(ArrayList arg) { return MoveCopy(FileKind.Copy, arg, ExeMode.Copy); }
        public ReturnStatus MoveTraceDataCommand(ArrayList arg) { return MoveCopy(FileKind.Trace, arg, ExeMode.Move); }
        public ReturnStatus CopyTraceDataCommand(ArrayList arg) { return MoveCopy(FileKind.Trace, arg, ExeMode.Copy); }
        public ReturnStatus MoveDigitizerDataCommand(ArrayList arg) { return MoveCopy(FileKind.Digitizer, arg, ExeMode.Move); }
        public ReturnStatus CopyDigitizerDataCommand(ArrayList arg) { return MoveCopy(FileKind.Digitizer, arg, ExeMode.Copy); }
        public ReturnStatus MoveCorrectionFileCommand(ArrayList arg) { return MoveCopy(FileKind.Correction, arg, ExeMode.Move); }
        public ReturnStatus CopyCorrectionFileCommand(ArrayList arg) { return MoveCopy(FileKind.Correction, arg, ExeMode.Copy); }
        public ReturnStatus MoveSystemInfoDataCommand(ArrayList arg) { return MoveCopy(FileKind.SystemInformation, arg, ExeMode.Move); }
        public ReturnStatus CopySystemInfoDataCommand(ArrayList arg) { return MoveCopy(FileKind.SystemInformation, arg, ExeMode.Copy); }

        /// <summary>Deletes "name",drive[,extension] of the kind.</summary>
        public ReturnStatus FileDeleteCommand(FileKind kind, DocMsg msg)
        {
            ArrayList arg = (ArrayList)msg.Obj;
            string path = GetFilePath(kind, arg, 1);
            if (path == null)
            {
                return ReturnStatus.FAILURE;
            }
            return m_FileOp.ExeFileOperationDeleteSelectSender(enControlFrom.Remote, path, kind) ? ReturnStatus.SUCCESS : ReturnStatus.FAILURE;
        }

        /// <summary>Sets ("name",ON|OFF,drive) or queries ("name",drive) the protection of a file.</summary>
        public ReturnStatus FileProtectCommand(FileKind kind, DocMsg msg)
        {
            ArrayList arg = (ArrayList)msg.Obj;
            bool isQuery = (msg.SaDocMsgKind == DocMsgKind.QUERY);
            string path = GetFilePath(kind, arg, isQuery ? 1 : 2);
            if (path == null)
            {
                return ReturnStatus.FAILURE;
            }
            if (isQuery)
            {
                string status;
                ReturnStatus ret = m_FileOp.FileOperationProtectRemoteQuery(enControlFrom.Remote, path, out status);
                if (ret == ReturnStatus.SUCCESS)
                {
                    m_Platform.Remote.LastQueryResult = m_Platform.Remote.IsScpiParamMode ? (status == "ON" ? "1" : "0") : status;
                }
                return ret;
            }
            enFileStatus enStatus;
            string strStatus = arg[1].ToString();
            if (!m_FileOp.IsFileStatusParam(strStatus, out enStatus) && !m_FileOp.IsFileStatusParamScpi(strStatus, out enStatus))
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.RmtLang_ParamRange);
                return ReturnStatus.FAILURE;
            }
            return m_FileOp.FileOperationProtectRemote(enControlFrom.Remote, path, enStatus);
        }

        /// <summary>Answers "count,name,name..." of the kind's files on the drive.</summary>
        public ReturnStatus FileListQuery(FileKind kind, DocMsg msg)
        {
            string list;
            ReturnStatus ret = GetFileList(kind, (ArrayList)msg.Obj, out list);
            if (ret == ReturnStatus.SUCCESS)
            {
                m_Platform.Remote.LastQueryResult = list;
            }
            return ret;
        }

        /// <summary>Appends the kind's list to the answer of :MMEMory:CATalog?.</summary>
        public ReturnStatus FileListQueryCatalog(FileKind kind, DocMsg msg)
        {
            string list;
            ReturnStatus ret = GetFileList(kind, (ArrayList)msg.Obj, out list);
            if (ret == ReturnStatus.SUCCESS)
            {
                m_Platform.Remote.LastQueryResult += "," + list;
            }
            return ret;
        }

        private ReturnStatus MoveCopy(FileKind kind, ArrayList arg, ExeMode mode)
        {
            StFileOperation st = new StFileOperation();
            st.strSrcFilePath = GetFilePath(kind, new ArrayList { arg[0], FoConf.defaultDevice }, 1);
            st.strDstFilePath = GetFilePath(kind, arg, 1);
            if (st.strSrcFilePath == null || st.strDstFilePath == null)
            {
                return ReturnStatus.FAILURE;
            }
            st.fileKind = kind;
            st.exeMode = mode;
            return m_FileOp.ExeFileOperationRemote(st) ? ReturnStatus.SUCCESS : ReturnStatus.FAILURE;
        }

        private ReturnStatus GetFileList(FileKind kind, ArrayList arg, out string list)
        {
            string drive = (arg != null && arg.Count > 0) ? arg[0].ToString() : FoConf.defaultDevice;
            return m_FileOp.GetFileList(drive.Substring(0, 1) + ":" + GetFolder(kind), GetExtensions(kind), out list);
        }

        /// <summary>
        /// Path of the file arg[0] (a name without extension) on the drive arg[driveIndex]; an
        /// argument after the drive gives the extension. The file of the kind's extensions that
        /// exists is taken. Null (error sent) for a bad name.
        /// </summary>
        private string GetFilePath(FileKind kind, ArrayList arg, int driveIndex)
        {
            string name = arg[0].ToString();
            m_Platform.Remote.CheckParamUncertaintyString(ref name, name.Length);
            if (!m_FileOp.IsFileNameLength(name) || !m_FileOp.IsFileNameForRemote(name))
            {
                ErrorControlConfig.SendError_ForRemote(ErrorCodeId_Config.RmtLang_ParamRange);
                return null;
            }
            string drive = (arg.Count > driveIndex) ? arg[driveIndex].ToString() : FoConf.defaultDevice;
            string basePath = drive.Substring(0, 1) + ":" + GetFolder(kind) + name;
            if (arg.Count > driveIndex + 1)
            {
                return basePath + "." + arg[driveIndex + 1].ToString().ToLower();
            }
            string[] exts = GetExtensions(kind);
            foreach (string ext in exts)
            {
                if (System.IO.File.Exists(basePath + ext))
                {
                    return basePath + ext;
                }
            }
            return basePath + exts[0];
        }

        private static string GetFolder(FileKind kind)
        {
            switch (kind)
            {
                case FileKind.Copy: return FoConf.pathCpData;
                case FileKind.Trace: return FoConf.pathTcData;
                case FileKind.SystemInformation: return FoConf.pathSiData;
                case FileKind.Digitizer: return FoConf.pathDgData;
                case FileKind.SgWave: return FoConf.pathWfData;
                case FileKind.Correction: return FoConf.pathCrData;
                default: return FoConf.pathPsData;
            }
        }

        private static string[] GetExtensions(FileKind kind)
        {
            switch (kind)
            {
                case FileKind.Copy: return new string[] { FoConf.extHardCopyDataBmp, FoConf.extHardCopyDataPng };
                case FileKind.Trace: return new string[] { FoConf.extTraceData };
                case FileKind.SystemInformation: return new string[] { FoConf.extSystemInformationData };
                case FileKind.Digitizer: return new string[] { FoConf.extDigitizerData };
                case FileKind.SgWave: return new string[] { FoConf.extSgWaveformInfo };
                case FileKind.Correction: return new string[] { FoConf.extCorrectionFile };
                default: return new string[] { FoConf.extRecallData };
            }
        }
    }
}
