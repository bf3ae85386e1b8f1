/*
 * Keeps one selection record per data type and, next to it, the object that holds that type's
 * loaded image. A type is selected through ReadFileDownloadData, which loads and checks the file,
 * and is later sent to the board by RunDownload. Until that, RunDownload would write whatever the
 * image object last held. DataWriteToFile and DataReadFromFile save and restore the seven records
 * as flag and path line pairs, and a restore reloads each file that has a path. ReadSLDUnitEnable
 * bypasses the image objects and queries one board register directly through the native library.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

namespace Maintenance
{
    /// <summary>
    /// Holds the seven selectable images and saves or restores their selection in a fixed order:
    /// firmware, logic chip, logic-chip backup, calibration, then the three memory sections.
    /// </summary>
    public class Download : MaintenanceData
    {

        /// <summary>
        /// Each selection record carries the Enable flag, the path and the bFileReaded flag used
        /// below; the bytes themselves live in the image objects that follow.
        /// </summary>
        DOWNLOAD_FILE m_FirmwareDownloadFile;
        DOWNLOAD_FILE m_FPGAFileDownloadFile;
        DOWNLOAD_FILE m_FPGABackupFileDownloadFile;
        DOWNLOAD_FILE m_CalibrationFileDownloadFile;
        DOWNLOAD_FILE m_FRAMMeasDownloadFile;
        DOWNLOAD_FILE m_FRAMOptDownloadFile;
        DOWNLOAD_FILE m_FRAMSldDownloadFile;

        /// <summary>
        /// One object per flash area; the MEMORY_ID passed when loading decides both which type
        /// code a file must carry and which area WriteDownloadData targets.
        /// </summary>
        FirmwareDataFlash m_FirmwareDataFile;
        FPGABackupDataFlash m_FPGABackupDataFile;
        FPGADataFlash m_FPGADataFile;

        /// <summary>
        /// Images for the three memory sections, each loaded whole from a file and written whole by
        /// its own write method.
        /// </summary>
        MainUnitDataFRAM m_MeasDataFRAM;
        OpticalDataFRAM m_OpticaDataFRAM;
        SLDDataFRAM m_SLDDataFRAM;

        /// <summary>
        /// Kept separate from m_OpticaDataFRAM so calibration data can be loaded on its own and
        /// then merged by CopyCalibrationDataToOpticaDataFRAM.
        /// </summary>
        OpticalDataFRAM m_OpticalCalibrationDataFRAM;

        /// <summary>
        /// DLL内で使用される関数群の定義(OPT-A)
        /// </summary>
        #region "OSA内蔵ボードI/F用関数定義"
        [DllImport("osaib.dll")]
        public extern static bool IB_Initialize();

        /// <summary>
        /// Called only after IB_Initialize has succeeded and the board handle has been closed.
        /// </summary>
        [DllImport("osaib.dll")]
        public extern static bool IB_Terminate();

        /// <summary>
        /// Returns a board handle; 0 is treated as a failed open in ReadSLDUnitEnable.
        /// </summary>
        [DllImport("osaib.dll")]
        public extern static UInt32 IB_Open(UInt32 dwBoardNo);

        [DllImport("osaib.dll")]
        public extern static bool IB_Close(UInt32 hIB);

        /// <summary>
        /// Reads one register value through the out parameter; the caller supplies the handle,
        /// index, offset and bit width.
        /// </summary>
        [DllImport("osaib.dll")]
        public extern static bool IB_ReadSingleRegister(UInt32 hIB, UInt32 dwIndexNo, UInt32 dwOffset, out UInt32 pdwReadedValue, UInt32 dwDataBitWidth);
        #endregion


        /// <summary>
        /// Writes two lines per entry, "true" or "false" and then the path, which
        /// InputDownloadFileInfo reads back in the same order.
        /// </summary>
        bool OutputDownloadFileInfo(StreamWriter Writer, ref DOWNLOAD_FILE DownloadFile)
        {
            // Writes the lowercase literal that InputDownloadFileInfo tests for, so the flag
            // survives a save and restore.
            if (DownloadFile.Enable)
            {
                Writer.WriteLine("true");
            }
            else
            {
                Writer.WriteLine("false");
            }
            // The path is written even when empty, and on restore an empty line means no file is
            // loaded for that entry.
            Writer.WriteLine(DownloadFile.DownloadFilePath);

            // Never reports failure itself; a write error from the StreamWriter surfaces as an
            // exception rather than a false result.
            return true;
        }

        /// <summary>
        /// Reads one flag and path pair and then loads the file through ReadFileDownloadData; the
        /// Enable flag does not gate loading, so a disabled entry with a path is still loaded.
        /// </summary>
        bool InputDownloadFileInfo(StreamReader Reader, ref DOWNLOAD_FILE DownloadFile, DL_DATA_TYPE DlDataType)
        {
            string strBuf = "";
            // ReadLine returns null at the end of the stream, which fails the entry here.
            strBuf = Reader.ReadLine();
            // An empty flag line fails the entry, but the path line is then left unread, so every
            // later entry reads one line off.
            if (strBuf == null || strBuf.Length == 0)
            {
                return false;
            }
            // Any text other than exactly "true" counts as disabled.
            if (strBuf == "true")
            {
                DownloadFile.Enable = true;
            }
            else
            {
                DownloadFile.Enable = false;
            }

            // A missing path line fails the entry after Enable has already been updated.
            strBuf = Reader.ReadLine();
            if (strBuf == null)
            {
                return false;
            }
            // The path is stored before the load is tried, so unlike ReadFileDownloadData a failed
            // load here still leaves the new path in the record.
            DownloadFile.DownloadFilePath = strBuf;

            // An empty path leaves the entry unloaded and still reports success.
            if (DownloadFile.DownloadFilePath.Length > 0)
            {
                // Loads the file whether the entry is enabled or not; a failure here makes
                // DataReadFromFile return false.
                if (!ReadFileDownloadData(strBuf, DlDataType))
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Loads the file for one data type and records its path only if the load succeeds, so a
        /// failed load keeps the previous path.
        /// </summary>
        public bool ReadFileDownloadData(string strPath, DL_DATA_TYPE DataType)
        {
            // A type not listed in the switch does nothing and still returns true.
            switch (DataType)
            {
                case DL_DATA_TYPE.DATA_FIRM:
                    // Firmware files must carry type code 1, which the loader checks against
                    // ID_NIOS2.
                    if (!m_FirmwareDataFile.ReadDownloadDataFormFile(strPath, DataFlash.MEMORY_ID.ID_NIOS2))
                    {
                        return false;
                    }
                    m_FirmwareDownloadFile.bFileReaded = true;
                    m_FirmwareDownloadFile.DownloadFilePath = strPath;
                    break;
                // The main and backup logic-chip areas both accept files with type code 2, so the
                // same file can be chosen for either.
                case DL_DATA_TYPE.DATA_FPGA_FIRM:
                    if (!m_FPGADataFile.ReadDownloadDataFormFile(strPath, DataFlash.MEMORY_ID.ID_FPGA))
                    {
                        return false;
                    }
                    m_FPGAFileDownloadFile.bFileReaded = true;
                    m_FPGAFileDownloadFile.DownloadFilePath = strPath;

                    break;
                case DL_DATA_TYPE.DATA_FPGA_FIRM_BACK_UP:
                    if (!m_FPGABackupDataFile.ReadDownloadDataFormFile(strPath, DataFlash.MEMORY_ID.ID_FPGABACKUP))
                    {
                        return false;
                    }
                    m_FPGABackupFileDownloadFile.bFileReaded = true;
                    m_FPGABackupFileDownloadFile.DownloadFilePath = strPath;

                    break;
                case DL_DATA_TYPE.DATA_CALIBRATION:
                    // Reads the current optical unit data from the device before reading the
                    // calibration file, so the calibration is applied on top of the data now on
                    // the board.
                    if (!m_OpticalCalibrationDataFRAM.ReadOpticalUnitData())
                    {
                        return false;
                    }
                    // If the device read succeeds but this file load fails, the object keeps the
                    // device data without the calibration applied and bFileReaded is left
                    // unchanged.
                    if (!m_OpticalCalibrationDataFRAM.ReadDownloadCalibrationDataFormFile(strPath))
                    {
                        return false;
                    }
                    // bFileReaded is set only after both the device read and the file load
                    // succeed.
                    m_CalibrationFileDownloadFile.bFileReaded = true;
                    m_CalibrationFileDownloadFile.DownloadFilePath = strPath;

                    break;
                case DL_DATA_TYPE.DATA_FRAM_MEAS:
                    if (!m_MeasDataFRAM.ReadDownloadDataFormFile(strPath))
                    {
                        return false;
                    }
                    m_FRAMMeasDownloadFile.bFileReaded = true;
                    m_FRAMMeasDownloadFile.DownloadFilePath = strPath;
                    break;
                case DL_DATA_TYPE.DATA_FRAM_OPT:
                    if (!m_OpticaDataFRAM.ReadDownloadDataFormFile(strPath))
                    {
                        return false;
                    }
                    m_FRAMOptDownloadFile.bFileReaded = true;
                    m_FRAMOptDownloadFile.DownloadFilePath = strPath;
                    break;
                case DL_DATA_TYPE.DATA_FRAM_SLD:
                    if (!m_SLDDataFRAM.ReadDownloadDataFormFile(strPath))
                    {
                        return false;
                    }
                    m_FRAMSldDownloadFile.bFileReaded = true;
                    m_FRAMSldDownloadFile.DownloadFilePath = strPath;
                    break;
            }
            // bFileReaded is set on success but never cleared on failure, so an earlier true value
            // survives a failed load.
            return true;
        }

        /// <summary>
        /// Reloads from the path already stored for the type, as when a file has changed on disk
        /// since it was selected.
        /// </summary>
        public bool ReadFileDownloadData(DL_DATA_TYPE DataType)
        {
            // An empty or null stored path makes the FileStream constructor throw inside the
            // loader, which catches it and returns false.
            switch (DataType)
            {
                case DL_DATA_TYPE.DATA_FIRM:
                    if (!m_FirmwareDataFile.ReadDownloadDataFormFile(m_FirmwareDownloadFile.DownloadFilePath, DataFlash.MEMORY_ID.ID_NIOS2))
                    {
                        return false;
                    }
                    // As with the path overload, a failed reload leaves any earlier true
                    // bFileReaded in place.
                    m_FirmwareDownloadFile.bFileReaded = true;
                    break;
                case DL_DATA_TYPE.DATA_FPGA_FIRM:
                    if (!m_FPGADataFile.ReadDownloadDataFormFile(m_FPGAFileDownloadFile.DownloadFilePath, DataFlash.MEMORY_ID.ID_FPGA))
                    {
                        return false;
                    }
                    m_FPGAFileDownloadFile.bFileReaded = true;

                    break;
                case DL_DATA_TYPE.DATA_FPGA_FIRM_BACK_UP:
                    if (!m_FPGABackupDataFile.ReadDownloadDataFormFile(m_FPGABackupFileDownloadFile.DownloadFilePath, DataFlash.MEMORY_ID.ID_FPGABACKUP))
                    {
                        return false;
                    }
                    m_FPGABackupFileDownloadFile.bFileReaded = true;
                    break;
                case DL_DATA_TYPE.DATA_CALIBRATION:
                    // The board data is read again before the calibration file, so a reload
                    // applies the calibration to whatever is on the board now.
                    if (!m_OpticalCalibrationDataFRAM.ReadOpticalUnitData())
                    {
                        return false;
                    }
                    if (!m_OpticalCalibrationDataFRAM.ReadDownloadCalibrationDataFormFile(m_CalibrationFileDownloadFile.DownloadFilePath))
                    {
                        return false;
                    }
                    m_CalibrationFileDownloadFile.bFileReaded = true;
                    break;
                case DL_DATA_TYPE.DATA_FRAM_MEAS:
                    if (!m_MeasDataFRAM.ReadDownloadDataFormFile(m_FRAMMeasDownloadFile.DownloadFilePath))
                    {
                        return false;
                    }
                    m_FRAMMeasDownloadFile.bFileReaded = true;
                    break;
                case DL_DATA_TYPE.DATA_FRAM_OPT:
                    if (!m_OpticaDataFRAM.ReadDownloadDataFormFile(m_FRAMOptDownloadFile.DownloadFilePath))
                    {
                        return false;
                    }
                    m_FRAMOptDownloadFile.bFileReaded = true;
                    break;
                case DL_DATA_TYPE.DATA_FRAM_SLD:
                    if (!m_SLDDataFRAM.ReadDownloadDataFormFile(m_FRAMSldDownloadFile.DownloadFilePath))
                    {
                        return false;
                    }
                    m_FRAMSldDownloadFile.bFileReaded = true;
                    break;
            }
            return true;

        }

        /// <summary>
        /// Every entry is attempted even after one fails, so one bad file does not stop the others
        /// from loading; the result is false if any entry failed.
        /// </summary>
        public override bool DataReadFromFile(StreamReader Reader)
        {
            // Starts true and only ever drops to false, so one failed entry marks the whole
            // restore as failed without stopping the rest.
            bool bRet = true;

            // ファームウエア
            if (!InputDownloadFileInfo(Reader, ref m_FirmwareDownloadFile, DL_DATA_TYPE.DATA_FIRM))
            {
                bRet = false;
            }

            // ＦＰＧＡ
            if (!InputDownloadFileInfo(Reader, ref m_FPGAFileDownloadFile, DL_DATA_TYPE.DATA_FPGA_FIRM))
            {
                bRet = false;
            }

            // ＦＰＧＡバックアップ
            if (!InputDownloadFileInfo(Reader, ref m_FPGABackupFileDownloadFile, DL_DATA_TYPE.DATA_FPGA_FIRM_BACK_UP))
            {
                bRet = false;
            }
            // 校正データ
            if (!InputDownloadFileInfo(Reader, ref m_CalibrationFileDownloadFile, DL_DATA_TYPE.DATA_CALIBRATION))
            {
                bRet = false;
            }

            // 本体メインFRAM
            if (!InputDownloadFileInfo(Reader, ref m_FRAMMeasDownloadFile, DL_DATA_TYPE.DATA_FRAM_MEAS))
            {
                bRet = false;
            }
            // 光学ユニットFRAM
            if (!InputDownloadFileInfo(Reader, ref m_FRAMOptDownloadFile, DL_DATA_TYPE.DATA_FRAM_OPT))
            {
                bRet = false;
            }
            // SLDユニットFRAM
            if (!InputDownloadFileInfo(Reader, ref m_FRAMSldDownloadFile, DL_DATA_TYPE.DATA_FRAM_SLD))
            {
                bRet = false;
            }
            // Entries that failed keep their Enable flag and stored path as far as they were read.
            return bRet;
        }

        /// <summary>
        /// The order here must match DataReadFromFile, because the file has no keys and entries are
        /// matched by position.
        /// </summary>
        public override bool DataWriteToFile(StreamWriter Writer)
        {
            // ファームウエア
            if (!OutputDownloadFileInfo(Writer, ref m_FirmwareDownloadFile))
            {
                // In practice every branch continues, since OutputDownloadFileInfo always returns
                // true, so all seven pairs (fourteen lines) are written.
                return false;
            }
            // ＦＰＧＡ
            if (!OutputDownloadFileInfo(Writer, ref m_FPGAFileDownloadFile))
            {
                return false;
            }
            // ＦＰＧＡバックアップ
            if (!OutputDownloadFileInfo(Writer, ref m_FPGABackupFileDownloadFile))
            {
                return false;
            }
            // 校正データ
            if (!OutputDownloadFileInfo(Writer, ref m_CalibrationFileDownloadFile))
            {
                return false;
            }
            // 本体メインFRAM
            if (!OutputDownloadFileInfo(Writer, ref m_FRAMMeasDownloadFile))
            {
                return false;
            }
            // 光学ユニットFRAM
            if (!OutputDownloadFileInfo(Writer, ref m_FRAMOptDownloadFile))
            {
                return false;
            }
            // SLDユニットFRAM
            if (!OutputDownloadFileInfo(Writer, ref m_FRAMSldDownloadFile))
            {
                return false;
            }

            // The writer is not flushed or closed here; that stays with the caller who owns it.
            return true;

        }

        /// <summary>
        /// Writes the already loaded image for one type to the board; the matching
        /// ReadFileDownloadData must have succeeded first.
        /// </summary>
        public bool RunDownload(DL_DATA_TYPE DataType)
        {
            // An unlisted type writes nothing and returns true.
            switch (DataType)
            {
                case DL_DATA_TYPE.DATA_FIRM:
                    // The flash write opens the board, writes header plus payload to the area set
                    // at load time, and closes the board again.
                    if (!m_FirmwareDataFile.WriteDownloadData())
                    {
                        return false;
                    }

                    break;
                case DL_DATA_TYPE.DATA_FPGA_FIRM:
                    if (!m_FPGADataFile.WriteDownloadData())
                    {
                        return false;
                    }

                    break;
                case DL_DATA_TYPE.DATA_FPGA_FIRM_BACK_UP:
                    if (!m_FPGABackupDataFile.WriteDownloadData())
                    {
                        return false;
                    }


                    break;
                // Calibration is written through the separate calibration object, not the optical
                // memory image.
                case DL_DATA_TYPE.DATA_CALIBRATION:

                    // Sends the calibration object as it stands, meaning the board data read at
                    // load time with the calibration file applied on top.
                    if (!m_OpticalCalibrationDataFRAM.WriteOpticalUnitData())
                    {
                        return false;
                    }
                    break;
                case DL_DATA_TYPE.DATA_FRAM_MEAS:
                    // Each memory-section image is written through its own object; nothing here
                    // checks that a file was loaded first.
                    if (!m_MeasDataFRAM.WriteMainUnitData())
                    {
                        return false;
                    }
                    break;
                case DL_DATA_TYPE.DATA_FRAM_OPT:
                    if (!m_OpticaDataFRAM.WriteOpticalUnitData())
                    {
                        return false;
                    }
                    break;
                case DL_DATA_TYPE.DATA_FRAM_SLD:
                    if (!m_SLDDataFRAM.WriteSLDUnitData())
                    {
                        return false;
                    }
                    break;
            }
            return true;
        }
        /// <summary>
        /// Hands the separate calibration object by reference to the optical image object; what
        /// gets copied is decided by CopyCalibrationData.
        /// </summary>
        public bool CopyCalibrationDataToOpticaDataFRAM()
        {
            return m_OpticaDataFRAM.CopyCalibrationData(ref m_OpticalCalibrationDataFRAM);
        }

        /// <summary>
        /// Stores the shared data object in the field inherited from MaintenanceData and creates
        /// every image object; the seven selection records keep their default values until loaded
        /// or set.
        /// </summary>
        public Download(OnOSADatas OSADatas)
        {
            m_rOnOSADatas = OSADatas;
            m_FirmwareDataFile = new FirmwareDataFlash();

            m_FPGABackupDataFile = new FPGABackupDataFlash();

            m_FPGADataFile = new FPGADataFlash();

            // A second OpticalDataFRAM instance, independent of the one created below for the
            // optical memory section.
            m_OpticalCalibrationDataFRAM = new OpticalDataFRAM();

            m_MeasDataFRAM = new MainUnitDataFRAM();
            m_OpticaDataFRAM = new OpticalDataFRAM();
            m_SLDDataFRAM = new SLDDataFRAM();
        }

        /// <summary>
        /// Setting a record only replaces it; no file is loaded and the matching image object is
        /// left unchanged.
        /// </summary>
        public DOWNLOAD_FILE FirmwareDownloadFile
        {
            get { return m_FirmwareDownloadFile; }
            set { m_FirmwareDownloadFile = value; }
        }
        public DOWNLOAD_FILE FPGAFileDownloadFile
        {
            get { return m_FPGAFileDownloadFile; }
            set { m_FPGAFileDownloadFile = value; }
        }
        public DOWNLOAD_FILE FPGABackupFileDownloadFile
        {
            get { return m_FPGABackupFileDownloadFile; }
            set { m_FPGABackupFileDownloadFile = value; }
        }
        public DOWNLOAD_FILE CalibrationFileDownloadFile
        {
            get { return m_CalibrationFileDownloadFile; }
            set { m_CalibrationFileDownloadFile = value; }
        }
        public DOWNLOAD_FILE FRAMMeasDownloadFile
        {
            get { return m_FRAMMeasDownloadFile; }
            set { m_FRAMMeasDownloadFile = value; }
        }
        public DOWNLOAD_FILE FRAMOptDownloadFile
        {
            get { return m_FRAMOptDownloadFile; }
            set { m_FRAMOptDownloadFile = value; }
        }
        public DOWNLOAD_FILE FRAMSldDownloadFile
        {
            get { return m_FRAMSldDownloadFile; }
            set { m_FRAMSldDownloadFile = value; }
        }

        // OSA内部にてソフトウェア波長校正が有効になっているかどうかを確認する
        public bool ReadSLDUnitEnable()
        {
            // Talks to the board directly through the native library rather than through the flash
            // or memory helpers.
            uint hIB;
            UInt32	dwExt_Control = 0;
            bool bRet = false;
            // IB_Initialize must succeed before IB_Open is called.
            bRet = IB_Initialize();
            if( bRet == false )
            {
                return false;
            }
            // A handle of 0 means the open failed.
            hIB = IB_Open(0);
            if( hIB == 0 )
            {
                // A failed open returns false, the same value as a disabled result, so callers
                // cannot tell the two apart.
                return false;
            }
            // Reads a 32-bit value from index 0 at the fixed offset; a failed read also returns
            // false.
            bRet = IB_ReadSingleRegister(hIB, 0, 0x0001003c, out dwExt_Control, 32);
            if( bRet == false )
            {
                return false;
            }
            bool bSWCalRes;
            // Any non-zero value counts as enabled; for example 0x00000001 gives true and 0 gives
            // false.
            if ( dwExt_Control != 0 )
            {
                bSWCalRes = true;
            }
            else
            {
                bSWCalRes = false;
            }
            // The handle is closed and the library terminated only on this path, after a
            // successful read.
            IB_Close(hIB);
            IB_Terminate();
            return bSWCalRes;
        }
    }
}
