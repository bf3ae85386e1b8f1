using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace Maintenance
{
    public class IBLibraryFlash
    {
        /// <summary>
        /// 正常に終了した
        /// </summary>
        public const int FL_ERROR_SUCCESS = 0;
        /// <summary>
        /// 指定したIDが不正
        /// </summary>
        public const int FL_ERROR_INVALID_HANDLE = 1;
        /// <summary>
        /// 引数が不正
        /// </summary>
        public const int FL_ERROR_INVALID_PARAMETER = 2;
        /// <summary>
        /// 使用不可能な関数
        /// </summary>
        public const int FL_ERROR_INVALID_CALL = 3;
        /// <summary>
        /// Win32APIが失敗
        /// </summary>
        public const int FL_ERROR_WIN32API = 4;
        /// <summary>
        /// IBライブラリが失敗
        /// </summary>
        public const int FL_ERROR_IB_DLL = 5;
        /// <summary>
        /// FPGAライブラリが失敗
        /// </summary>
        public const int FL_ERROR_FPGA_DLL = 6;
        /// <summary>
        /// 原因不明
        /// </summary>
        public const int FL_ERROR_OTHER = 7;
        //ID定数
        public const int FL_ID_NIOS2 = 1;			//NiosIIファームウェア
        public const int FL_ID_FPGA = 2;			//FPGAファームウェア
        public const int FL_ID_FPGABACKUP = 3;		//FPGAファームウェアバックアップ

        [DllImport("Flash.dll")]
        private static extern bool FL_Initialize();

        [DllImport("Flash.dll")]
        private static extern bool FL_Terminate();

        [DllImport("Flash.dll")]
        private static extern bool FL_Write(
            int nID,	//書込先ID
            UInt32 Offset,	//書込オフセット
            [MarshalAs(UnmanagedType.LPArray,ArraySubType=UnmanagedType.U1,SizeParamIndex=3)]
		    Byte[] Buffer,	//書込データのポインタ
            UInt64 Size	//書込サイズ
            );

        [DllImport("Flash.dll")]
        private static extern bool FL_Read(
            int nID,	//読込元ID
            UInt32 Offset,	//読込オフセット
            [MarshalAs(UnmanagedType.LPArray,ArraySubType=UnmanagedType.U1,SizeParamIndex=3)]
		    Byte[] Buffer,	//書込データのポインタ
            UInt64 Size	//読込サイズ
            );

        [DllImport("Flash.dll")]
        private static extern bool FL_Erase(
            int nID,	//消去先ID
            uint Offset,	//消去オフセット
            uint Size	//消去サイズ
            );

        [DllImport("Flash.dll")]
        private static extern int FL_GetLastError();

        /// <summary>
        /// Flash初期化
        /// </summary>
        public static bool FlashOpen()
        {
            return (FL_Initialize());
        }

        /// <summary>
        /// Flash終了
        /// </summary>
        public static bool FlashClose()
        {
            return (FL_Terminate());
        }


        #region NIOS2アプリケーションファームウェア用

        /// <summary>
        /// Nios2ファームウェア読込
        /// </summary>
        /// <param name="ReadData">読み込んだデータ</param>
        /// <param name="Size">読込データサイズ</param>
        /// <returns>true:正常 false:異常</returns>
        public static bool ReadNIOS2FirmwareHeaderData(ref byte[] ReadData, ref UInt32 Size)
        {
            // Every firmware region starts with a fixed 64-byte header, and the read for it begins
            // at offset 0.
            ReadData = new byte[64]; Size = 64; //ヘッダは64バイトでFIX
            Array.Clear(ReadData, 0, ReadData.Length);
            return FL_Read(FL_ID_NIOS2, 0, ReadData, Size);
        }

        /// <summary>
        /// Nios2ファームウェア読込
        /// </summary>
        /// <param name="ReadData">読み込んだデータ</param>
        /// <param name="ReadSize">読込データサイズ</param>
        /// <returns>true:正常 false:異常</returns>
        public static bool ReadNIOS2FirmwareData(ref byte[] ReadData, UInt32 ReadSize)
        {
            ReadData = new byte[ReadSize];
            Array.Clear(ReadData, 0, ReadData.Length);
            // The image body is read from offset 64, just past the header. ReadSize is the body
            // length only, not header plus body.
            return FL_Read(FL_ID_NIOS2, 64, ReadData, ReadSize);
        }

        /// <summary>
        /// Nios2ファームウェア書込
        /// </summary>
        /// <param name="WriteData">書込データ</param>
        /// <param name="WriteSize">書込データサイズ</param>
        /// <returns>true:正常 false:異常</returns>
        public static bool WriteNIOS2FirmwareHeaderData(ref byte[] WriteData, UInt32 WriteSize)
        {
            // This writes at offset 0 with the caller's size, so WriteData must hold exactly the
            // bytes meant for the start of the region.
            return FL_Write(FL_ID_NIOS2, 0, WriteData, WriteSize);
        }

        /// <summary>
        /// Nios2ファームウェア書込
        /// </summary>
        /// <param name="WriteData">書込データ</param>
        /// <param name="WriteSize">書込データサイズ</param>
        /// <returns>true:正常 false:異常</returns>
        public static bool WriteNIOS2FirmwareData(ref byte[] WriteData, UInt32 WriteSize)
        {
            // This also writes at offset 0, unlike the body read at offset 64. A buffer passed
            // here lands over the header bytes.
            return FL_Write(FL_ID_NIOS2, 0, WriteData, WriteSize);
        }
        #endregion NIOS2アプリケーションファームウェア


        #region FPGA用
        /// <summary>
        /// FPGAファームウェア読込
        /// </summary>
        /// <param name="ReadData">読み込んだデータ</param>
        /// <param name="Size">読込データサイズ</param>
        /// <returns>true:正常 false:異常</returns>
        public static bool ReadFPGAHeaderData(ref byte[] ReadData, ref UInt32 Size)
        {
            ReadData = new byte[64]; Size = 64;//ヘッダは64バイトでFIX
            Array.Clear(ReadData, 0, ReadData.Length);
            return FL_Read(FL_ID_FPGA, 0, ReadData, Size);
        }

        /// <summary>
        /// FPGAファームウェア読込
        /// </summary>
        /// <param name="ReadData">読み込んだデータ</param>
        /// <param name="ReadSize">読込データサイズ</param>
        /// <returns>true:正常 false:異常</returns>
        public static bool ReadFPGAData(ref byte[] ReadData, ref UInt32 ReadSize)
        {
            // Unlike the NIOS2 and backup readers this does not clear the buffer. A freshly
            // allocated array is already zeroed, so the result is the same.
            ReadData = new byte[ReadSize];
            return FL_Read(FL_ID_FPGA, 64, ReadData, ReadSize);
        }

        /// <summary>
        /// FPGAファームウェア書込
        /// </summary>
        /// <param name="WriteData">書込データ</param>
        /// <param name="WriteSize">書込データサイズ</param>
        /// <returns>true:正常 false:異常</returns>
        public static bool WriteFPGAHeaderData(ref byte[] WriteData, UInt32 WriteSize)
        {
            // The header goes to offset 0 of the FPGA region. Write the header and body buffers so
            // they do not overlap.
            return FL_Write(FL_ID_FPGA, 0, WriteData, WriteSize);
        }

        /// <summary>
        /// FPGAファームウェア書込
        /// </summary>
        /// <param name="WriteData">書込データ</param>
        /// <param name="WriteSize">書込データサイズ</param>
        /// <returns>true:正常 false:異常</returns>
        public static bool WriteFPGAData(ref byte[] WriteData, UInt32 WriteSize)
        {
            // This writes at offset 0 like the header writer, while ReadFPGAData reads the body
            // from offset 64.
            return FL_Write(FL_ID_FPGA, 0, WriteData, WriteSize);
        }

        #endregion FPGA用

        #region FPGAバックアップ用
        /// <summary>
        /// FPGAバックアップファームウェア読込
        /// </summary>
        /// <param name="ReadData">読み込んだデータ</param>
        /// <param name="Size">読込データサイズ</param>
        /// <returns>true:正常 false:異常</returns>
        public static bool ReadFPGABackupHeaderData(ref byte[] ReadData, ref UInt32 Size)
        {
            // The backup region uses the same 64-byte fixed header layout as the primary FPGA
            // region.
            ReadData = new byte[64]; Size = 64;//ヘッダは64バイトでFIX
            Array.Clear(ReadData, 0, ReadData.Length);
            return FL_Read(FL_ID_FPGABACKUP, 0, ReadData, Size);
        }

        /// <summary>
        /// FPGAファームウェア読込
        /// </summary>
        /// <param name="ReadData">読み込んだデータ</param>
        /// <param name="ReadSize">読込データサイズ</param>
        /// <returns>true:正常 false:異常</returns>
        public static bool ReadFPGABackupData(ref byte[] ReadData, ref UInt32 ReadSize)
        {
            ReadData = new byte[ReadSize];
            Array.Clear(ReadData, 0, ReadData.Length);
            // The body read starts after the 64-byte header, matching the primary FPGA reader.
            return FL_Read(FL_ID_FPGABACKUP, 64, ReadData, ReadSize);
        }

        /// <summary>
        /// FPGAファームウェア書込
        /// </summary>
        /// <param name="WriteData">書込データ</param>
        /// <param name="WriteSize">書込データサイズ</param>
        /// <returns>true:正常 false:異常</returns>
        public static bool WriteFPGABackupHeaderData(ref byte[] WriteData, UInt32 WriteSize)
        {
            return FL_Write(FL_ID_FPGABACKUP, 0, WriteData, WriteSize);
        }

        /// <summary>
        /// FPGAファームウェア書込
        /// </summary>
        /// <param name="WriteData">書込データ</param>
        /// <param name="WriteSize">書込データサイズ</param>
        /// <returns>true:正常 false:異常</returns>
        public static bool WriteFPGABackupData(ref byte[] WriteData, UInt32 WriteSize)
        {
            // This writes from offset 0 of the backup region, like the other body writers.
            return FL_Write(FL_ID_FPGABACKUP, 0, WriteData, WriteSize);
        }

        #endregion FPGAバックアップ用

        /// <summary>
        /// チェックサムチェック
        /// </summary>
        public static bool CheckSum(ref Byte[] MemData, UInt32 Size)
        {
            // The image is taken as valid only when the 16-bit sum over Size bytes comes out to
            // zero. A stored checksum word is expected inside the checked range to bring the total
            // to 0.
            ushort num = CreateCheckSum(ref MemData, Size);
            if (num == 0)
            {
                return true;//正常
            }
            else
            {

                return false;//不正常
            }
        }

        /// <summary>
        /// チェックサム生成
        /// </summary>
        public static UInt16 CreateCheckSum(ref Byte[] MemData, UInt32 Size)
        {
            return GenericFunction.Calc_16checksum(ref MemData, Size);
        }

    }
}
