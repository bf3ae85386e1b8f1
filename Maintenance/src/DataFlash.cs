/*
 * Reads firmware images for three memory targets, either from the board's flash or from a file,
 * and writes them back to flash. Both read paths fill a 64-byte header and then build
 * m_DownloadData as that header followed by the image. The header properties decode fixed offsets
 * of m_HeaderData, so one of the read methods must run before they are used. m_MemoryID picks
 * which IBLibraryFlash routine each switch calls. Every flash operation is bracketed by FlashOpen
 * and FlashClose.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using Encoding = System.Text.Encoding;

namespace Maintenance
{
    public class DataFlash
    {
        /// <summary>
        /// ID_NIOS2 starts at 1, so ID_FPGA is 2 and ID_FPGABACKUP is 3. Zero, the field default,
        /// matches no case in the switches below.
        /// </summary>
        public enum MEMORY_ID
        {
            ID_NIOS2 = 1,
            ID_FPGA,
            ID_FPGABACKUP
        };

        // データ
        byte[] m_HeaderData;
        /// <summary>
        /// Holds the 64-byte header followed by the image bytes, and is sent as a whole by
        /// WriteDownloadData. After a header-only flash read it holds only the 64 header bytes.
        /// </summary>
        byte[] m_DownloadData;
        string m_strFilePath;

        /// <summary>
        /// In this class it is assigned only in ReadDownloadDataFormFile. ReadNowDownloadData and
        /// WriteDownloadData both branch on its current value.
        /// </summary>
        protected MEMORY_ID m_MemoryID;

        /// <summary>
        /// Holds the result of IBLibraryFlash.CheckSum over m_DownloadData from the last full read.
        /// A header-only read leaves it as it was.
        /// </summary>
        bool m_CheckSum;

        /// <summary>
        /// Set true only at the end of a full, successful ReadNowDownloadData; reading from a file
        /// does not change it.
        /// </summary>
        bool m_bLoaded;

        /// <summary>
        /// Copies header bytes 0 to 3 and returns the count 4. m_HeaderData must already be filled
        /// by a read method.
        /// </summary>
        public int GetModelCode(out byte[] byGetCode)
        {
            byGetCode = new byte[(byte)4];
            Array.Clear(byGetCode, 0, 4);
            const int Offset = 0;
            Array.Copy(m_HeaderData, Offset, byGetCode, 0, 4);
            return 4;
        }

        /// <summary>
        /// Same as GetModelCode but takes header bytes 4 to 7.
        /// </summary>
        public int GetTypeCode(out byte[] byGetCode)
        {
            byGetCode = new byte[(byte)4];
            Array.Clear(byGetCode, 0, 4);
            const int Offset = (byte)4;
            Array.Copy(m_HeaderData, Offset, byGetCode, 0, 4);
            return 4;
        }

        // バージョン情報取得
        public string Version
        {
            // Copies 16 bytes from offset 8 into a 17-byte buffer. The last byte stays zero, so
            // the Shift_JIS string always ends with a NUL character after any padding held in the
            // header.
            get
            {
                byte[] byGetCode = new byte[17];
                Array.Clear(byGetCode, 0, (byte)17);
                const int Offset = (byte)8;
                Array.Copy(m_HeaderData, Offset, byGetCode, 0, (byte)16);

                Encoding Encoder = Encoding.GetEncoding("Shift_JIS");            
                string strBufer = Encoder.GetString(byGetCode);
                return strBufer;
            }
        }

		// タイムスタンプ取得
        public string TimeStamp
        {
            // Takes 20 bytes from offset 24 into a 21-byte buffer, so the decoded string likewise
            // ends with a NUL character.
            get
            {
                byte[] byGetCode = new byte[21];
                Array.Clear(byGetCode, 0, 21);
                const int Offset = (byte)24;
                Array.Copy(m_HeaderData, Offset, byGetCode, 0, (byte)20);

                Encoding Encoder = Encoding.GetEncoding("Shift_JIS");
                string strBufer = Encoder.GetString(byGetCode);

                return strBufer;
            }
        }

		// チェックサム取得
        public UInt16 CheckSum
        {
            // Decodes a little-endian 16-bit value from header bytes 58 and 59. For example, 0x34
            // at 58 and 0x12 at 59 give 0x1234. This is the value stored in the header, separate
            // from EnableCheckSum.
            get 
            { 
                UInt16 wCheckSum = new UInt16();
                wCheckSum = 0;
                int nOffset = (byte)58;
                int value = (int)m_HeaderData[nOffset + 1];
                wCheckSum |= ((UInt16)(value << 8));
                wCheckSum |= (UInt16)m_HeaderData[nOffset];
                return wCheckSum;
            }
        }
        
        public bool EnableCheckSum
        {
            get { return m_CheckSum; }
        }

		// 読み込みフラグプロパティ
        public bool Loaded
        {
            get { return m_bLoaded; }
            set { m_bLoaded = value; }
        }

        // データサイズ取得プロパティ
        public int DataSize
        {
            // Decodes a little-endian 32-bit value from header bytes 60 to 63. For example, 00 10
            // 00 00 gives 0x1000, which is 4096. A top byte of 0x80 or more yields a negative int.
            get
            {
                int nDataSize = 0;
                int nOffset = (byte)60;
                nDataSize = ((int)m_HeaderData[nOffset + 3]) << 24;
                int value = (int)m_HeaderData[nOffset + 2];
                nDataSize |= value << 16;
                value = (int)m_HeaderData[nOffset + 1];
                nDataSize |= value << 8;
                nDataSize |= (int)m_HeaderData[nOffset];

                return nDataSize;
            }
        }

        // コンストラクタ
        public DataFlash()
        {
            m_CheckSum = false;
        }

        // データを読み込み
        public bool ReadNowDownloadData(bool bHeaderOnly)
        {
            // The header reads may set this by ref, but it is overwritten with DataSize before any
            // image read.
            UInt32 FirmwareImageSize = 0;
            // Cleared first so that every failure path leaves Loaded false.
            m_bLoaded = false;
            m_HeaderData = new byte[(byte)64];
            Array.Clear(m_HeaderData, 0, m_HeaderData.Length);

            // OSA内蔵ボードをオープンする。
            bool bRet = IBLibraryFlash.FlashOpen();
            // An open failure returns without FlashClose; each later failure path closes the board
            // before returning.
            if (!bRet)
            {
                return false;
            }

            // ヘッダデータ読み込み
            byte[] pSourceData = null;
            switch (m_MemoryID)
            {
                case MEMORY_ID.ID_NIOS2:
                    // ヘッダデータ読み込み
                    if (!IBLibraryFlash.ReadNIOS2FirmwareHeaderData(ref m_HeaderData, ref FirmwareImageSize))
                    {
                        // OSA内蔵ボードをクローズする。
                        IBLibraryFlash.FlashClose();

                        return false;
                    }
                    // ヘッダの情報からイメージのサイズを確認
                    if (DataSize <= 0)
                    {
                        // OSA内蔵ボードをクローズする。
                        IBLibraryFlash.FlashClose();

                        return false;
                    }

                    // The image length comes from the header just read, not from the size the
                    // header routine returned. A failed image read leaves pSourceData null, and
                    // the check after the switch turns that into a false return.
                    if (!bHeaderOnly)
                    {
                        // ファームウェアイメージを読み込み
                        FirmwareImageSize = (uint)DataSize;
                        if (!IBLibraryFlash.ReadNIOS2FirmwareData(ref pSourceData, FirmwareImageSize))
                        {
                            pSourceData = null;
                        }
                    }

                    break;
                case MEMORY_ID.ID_FPGA:
                    if (!IBLibraryFlash.ReadFPGAHeaderData(ref m_HeaderData, ref FirmwareImageSize))
                    {
                        // OSA内蔵ボードをクローズする。
                        IBLibraryFlash.FlashClose();
                        return false;
                    }
                    // ヘッダの情報からイメージのサイズを確認
                    if (DataSize <= 0)
                    {
                        // OSA内蔵ボードをクローズする。
                        IBLibraryFlash.FlashClose();
                        return false;
                    }

                    if (!bHeaderOnly)
                    {
                        // ファームウェアイメージを読み込み
                        FirmwareImageSize = (uint)DataSize;
                        if (!IBLibraryFlash.ReadFPGAData(ref pSourceData, ref FirmwareImageSize))
                        {
                            pSourceData = null;
                        }
                    }
                    break;
                case MEMORY_ID.ID_FPGABACKUP:
                    // ヘッダデータ読み込み
                    if (!IBLibraryFlash.ReadFPGABackupHeaderData(ref m_HeaderData, ref FirmwareImageSize))
                    {
                        // OSA内蔵ボードをクローズする。
                        IBLibraryFlash.FlashClose();

                        return false;
                    }
                    // ヘッダの情報からイメージのサイズを確認
                    if (DataSize <= 0)
                    {
                        // OSA内蔵ボードをクローズする。
                        IBLibraryFlash.FlashClose();

                        return false;
                    }

                    if (!bHeaderOnly)
                    {
                        // ファームウェアイメージを読み込み
                        FirmwareImageSize = (uint)DataSize;
                        if (!IBLibraryFlash.ReadFPGABackupData(ref pSourceData, ref FirmwareImageSize))
                        {
                            pSourceData = null;
                        }
                    }
                    break;
            }
            // A header-only read makes m_DownloadData a 64-byte copy of the header and returns
            // true. It leaves both m_bLoaded and m_CheckSum untouched.
            if (bHeaderOnly)
            {
                m_DownloadData = new byte[(byte)64];

                Array.Clear(m_DownloadData, 0, m_DownloadData.Length);
                Array.Copy(m_HeaderData, 0, m_DownloadData, 0, (byte)64);
                // OSA内蔵ボードをクローズする。
                IBLibraryFlash.FlashClose();
                return true;
            }
            // This also catches a full read when m_MemoryID matched no case, because pSourceData
            // is then still null.
            if (pSourceData == null || pSourceData.Length == 0)
            {
                // OSA内蔵ボードをクローズする。
                IBLibraryFlash.FlashClose();
                return false;
            }
            // For example, a DataSize of 4096 gives a 4160-byte buffer, with the header first so
            // its offsets still match the header properties.
            m_DownloadData = new byte[(byte)64 + pSourceData.Length];
            Array.Clear(m_DownloadData, 0, m_DownloadData.Length);
            Array.Copy(m_HeaderData, 0, m_DownloadData, 0, (byte)64);
            Array.Copy(pSourceData, 0, m_DownloadData, (byte)64, pSourceData.Length);
            FirmwareImageSize = (UInt32)m_DownloadData.Length;
            // The checksum covers the header and image together, and uses the assembled buffer's
            // length.
            m_CheckSum = IBLibraryFlash.CheckSum(ref m_DownloadData, FirmwareImageSize);


            // OSA内蔵ボードをクローズする。
            IBLibraryFlash.FlashClose();

            m_bLoaded = true;

            return true;

        }

        // ダウンロード用データをファイルから読み込み
        public bool ReadDownloadDataFormFile(string strFilePath, MEMORY_ID MemoryID)
        {
            FileStream fileData = null;

            try
            {
                // Any open failure, such as a missing or locked file, is reported only as false.
                fileData = new FileStream(strFilePath, FileMode.Open, FileAccess.Read);
            }
            catch (Exception)
            {
                return false;
            }

            // Files shorter than the 64-byte header are rejected before anything is read.
            if (fileData.Length < (byte)64)
            {
                fileData.Close();
                return false;
            }


            m_HeaderData = new byte[(byte)64];
            Array.Clear(m_HeaderData, 0, m_HeaderData.Length);

            int FileSize = (int)fileData.Length;
            if (fileData.Read(m_HeaderData, 0, m_HeaderData.Length) < (byte)64)
            {
                fileData.Close();
                return false;
            }

            byte[] byGetCode;

            GetModelCode(out byGetCode);
            // The model code must equal one fixed byte pattern for every memory target.
            if (byGetCode[3] != 0x97 || byGetCode[2] != 0x40 || byGetCode[1] != 0xA0 || byGetCode[0] != 0)
            {
                fileData.Close();
                return false;
            }

            GetTypeCode(out byGetCode);

            // This is assigned before the type code check, so a file rejected below still leaves
            // the new memory ID in place.
            m_MemoryID = MemoryID;


            // NIOS2 requires a type code of byte 0 equal to 1 with the other three bytes zero.
            // FPGA and FPGA backup share byte 0 equal to 2.
            switch (m_MemoryID)
            {
                case MEMORY_ID.ID_NIOS2:
                    if (byGetCode[3] != 0x00 || byGetCode[2] != 0x00 || byGetCode[1] != 0x00 || byGetCode[0] != 0x01)
                    {
                        fileData.Close();
                        return false;
                    }
                    break;
                case MEMORY_ID.ID_FPGA:
                case MEMORY_ID.ID_FPGABACKUP:
                    if (byGetCode[3] != 0x00 || byGetCode[2] != 0x00 || byGetCode[1] != 0x00 || byGetCode[0] != 0x02)
                    {
                        fileData.Close();
                        return false;
                    }
                    break;
            }

            // ヘッダを読みこみ終わって、データがない=invalid
            if (DataSize == 0)
            {
                fileData.Close();
                return false;
            }

            // ダウンロード用の全データを読み込む
            m_DownloadData = new byte[DataSize + (byte)64];

            // The header read left the position at 64, so the stream is rewound and the header is
            // read again as the start of m_DownloadData.
            fileData.Seek(0, SeekOrigin.Begin);

            Array.Clear(m_DownloadData, 0, m_DownloadData.Length);
            int nFileSize = fileData.Read(m_DownloadData, 0, m_DownloadData.Length);
            // The file must hold at least DataSize + 64 bytes, for example 4160 when DataSize is
            // 4096. Any bytes beyond that are not read.
            if (nFileSize != m_DownloadData.Length)
            {
                fileData.Close();
                return false;
            }

            // チェックサム取得
            UInt32 wSize = (UInt32)m_DownloadData.Length;
            m_CheckSum = IBLibraryFlash.CheckSum(ref m_DownloadData, wSize);


            // The path is stored only once every check has passed.
            m_strFilePath = strFilePath;
            fileData.Close();

            return true;
        }

        // ダウンロード実行
        public bool WriteDownloadData()
        {
            bool bRet = false;
            bRet = IBLibraryFlash.FlashOpen();
            if (!bRet)
            {
                return false;
            }

            // m_DownloadData must already have been filled by one of the read methods.
            UInt32 wSize = (UInt32)m_DownloadData.Length;
            switch (m_MemoryID)
            {
                case MEMORY_ID.ID_NIOS2:
                    // The full buffer, including the 64-byte header, is passed along with its
                    // length.
                    bRet = IBLibraryFlash.WriteNIOS2FirmwareData(ref m_DownloadData, wSize);
                    break;
                case MEMORY_ID.ID_FPGA:
                    bRet = IBLibraryFlash.WriteFPGAData(ref m_DownloadData, wSize);
                    break;
                case MEMORY_ID.ID_FPGABACKUP:
                    bRet = IBLibraryFlash.WriteFPGABackupData(ref m_DownloadData, wSize);
                    break;
            }

            // The board is closed whatever the write result, and that result is returned.
            IBLibraryFlash.FlashClose();

            return bRet;
        }
    }
}
