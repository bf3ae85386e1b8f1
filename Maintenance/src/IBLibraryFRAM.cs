/*
 * Wraps a native FRAM library and a native board-register library behind static methods that pass
 * each native boolean result straight back to the caller. FRAMOpen and FRAMClose bracket use of
 * the FRAM library. ReadData and WriteData move bytes for a region ID at a byte offset, and each
 * transfer holds that ID's semaphore. CheckSum accepts a buffer when the 16-bit sum from
 * GenericFunction.Calc_16checksum over Size bytes is zero. Nios2Reset separately initializes the
 * register library, opens board 0, writes one 32-bit value and closes it.
 */
using System;
using System.Runtime.InteropServices;

namespace Maintenance
{
    /// <summary>
    /// Holds no instance state, so every caller shares the same native library state through these
    /// static members.
    /// </summary>
    public class IBLibraryFRAM
    {
        #region 宣言

        /// <summary>
        /// Region IDs such as this one and FR_ID_OPTICAL and FR_ID_SLD are what callers pass as nID
        /// to ReadData, WriteData and the semaphore calls.
        /// </summary>
        public const int FR_ID_CONTOROL = 1;
        /// <summary>
        /// OSA共通
        /// </summary>
        public const int MAIN_INFO_SIZE = 0x40;
        /// <summary>
        /// Together with MAIN_INFO_SIZE, these region sizes add up to 6870 bytes, which is below
        /// MAIN_FRAM_SIZE.
        /// </summary>
        public const int MAIN_PRODUCTS_INFO_SIZE = 0x200;
        public const int HARD_OPTION_INFO_SIZE = 0x4c8;
        public const int SOFT_OPTION_INFO_SIZE = 0x4c8;
        public const int LICENSE_INFO_SIZE = 0xf04;
        public const int CHEKSUM_INFO_SIZE = 2;
        /// <summary>
        /// 0x2000 is 8192 bytes, the buffer length that CreateBlankMainData returns.
        /// </summary>
        public const int MAIN_FRAM_SIZE = 0x2000;

        //IBB-LASER用
        public const int FR_ID_OPTICAL = 2;
        public const int FR_ID_SLD = 3;

        //追加200909 USB接続のSLD/IPブロック用1
        //SLD用FRAM
        public const int SLD_INFO_SIZE = 0x40;
        public const int SLD_PRODUCTS_INFO_SIZE = 0x200;
        /// <summary>
        /// 0x2000 is 8192 bytes, the same length as the main FRAM.
        /// </summary>
        public const int SLD_FRAM_SIZE = 0x2000;

        //追加200909 USB接続のSLD/IPブロック用2
        //オプチカルFRAMのサイズは32Kbyte
        public const int OPTICAL_INFO_SIZE      = 0x40;
        public const int OPTICAL_PRODUCTS_INFO_SIZE = 0x200;
        /// <summary>
        /// 0x8000 is 32768 bytes, four times the main and SLD sizes.
        /// </summary>
        public const int OPTICAL_FRAM_SIZE      = 0x8000;

        //エラー定数
        public const int FR_ERROR_SUCCESS = 0;
        public const int FR_ERROR_INVALID_HANDLE = -1;
        public const int FR_ERROR_INVALID_PARAMETER = -2;
        public const int FR_ERROR_INVALID_CALL = -3;
        public const int FR_ERROR_TIMEOUT = -5;
        public const int FR_ERROR_WIN32API = -6;
        public const int FR_ERROR_IB_DLL = -7;
        public const int FR_ERROR_GET_SEMAPHORE_TIMEOUT = -8;
        public const int FR_ERROR_OTHER = -9;

        /// <summary>
        /// With the default marshalling, the bool return is read from a 4-byte Win32 BOOL.
        /// </summary>
        [DllImport("fram.dll")]
        private static extern bool FR_Initialize();

        [DllImport("fram.dll")]
        private static extern bool FR_Terminate();

        /// <summary>
        /// SizeParamIndex = 3 names the Size argument as the element count of Buffer.
        /// </summary>
        [DllImport("fram.dll")]
        private static extern bool FR_Write(
            int nID,	//書込先ID
            UInt32 Offset,	//書込オフセット
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 3)]
		    Byte[] Buffer,	//書込データのポインタ
            UInt32 Size	//書込サイズ
            );

        [DllImport("fram.dll")]
        private static extern bool FR_Erase(
            int nID, //消去先ID
		    UInt32 Offset,	//消去オフセット
		    UInt32 dwSize//消去サイズ
            );

        /// <summary>
        /// A byte array is blittable and is pinned for the call, so bytes that the native side
        /// writes into Buffer land in the caller's array.
        /// </summary>
        [DllImport("fram.dll")]
        private static extern bool FR_Read(
            int nID,	//読込元ID
            UInt32 Offset,	//読込オフセット
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 3)]
		    Byte[] Buffer,	//書込データのポインタ
            UInt32 Size	//読込サイズ
            );

        [DllImport("fram.dll")]
        private static extern int FR_GetLastError();

        //セマフォ
        [DllImport("fram.dll")]
        private static extern bool FR_GetSemaphore(int nID);

        [DllImport("fram.dll")]
        private static extern bool FR_ReleaseSemaphore(int nID);

        #endregion 宣言

        #region LCD映像ON-OFF制御用ライブラリ

        /// <summary>
        /// [osaib.dll]:IB初期化関数
        /// </summary>
        [DllImport("osaib.dll")]
        private static extern bool IB_Initialize();

        /// <summary>
        /// [osaib.dll]:IB終了関数
        /// </summary>
        [DllImport("osaib.dll")]
        private static extern bool IB_Terminate();

        /// <summary>
        /// [osaib.dll]:IBオープン関数
        /// </summary>
        /// <param name="dwBoardNo">ボードNo.</param>
        /// <returns>ハンドル</returns>
        [DllImport("osaib.dll")]
        private static extern uint IB_Open(uint dwBoardNo);

        /// <summary>
        /// [osaib.dll]:IBクローズ関数
        /// </summary>
        /// <param name="hIB">ユーザハンドル</param>
        /// <returns>成功：true 失敗：false</returns>
        [DllImport("osaib.dll")]
        public static extern bool IB_Close(uint hIB);

        /// <summary>
        /// [osaib.dll]:単一レジスタを書き込み関数
        /// </summary>
        /// <param name="hIB">ユーザハンドル</param>
        /// <param name="dwIndexNo">Index No.</param>
        /// <param name="dwOffset">オフセット</param>
        /// <param name="pdwReadedValue">データ格納</param>
        /// <param name="dwDataBitWidth">8bit / 16bit / 32bit</param>
        /// <returns>成功：true 失敗：false</returns>
        [DllImport("osaib.dll")]
        private static extern bool IB_WriteSingleRegister(uint hIB, uint dwIndexNo, uint dwOffset, uint pdwReadedValue, uint dwDataBitWidth);
        #endregion

        /// <summary>
        /// FRAMオープン処理
        /// </summary>
        /// <returns>正常終了：true 異常終了：false</returns>
        public static bool FRAMOpen()
        {
            // The native result is returned unchanged.
            return FR_Initialize();//ライブラリ側１つだけしか使用させないこと
        }

        /// <summary>
        /// FRAMクローズ処理
        /// </summary>
        /// <returns>正常終了：true 異常終了：false</returns>
        public static bool FRAMClose()
        {
            return FR_Terminate();
        }

        /// <summary>
        /// メインFRAMデータ作成
        /// </summary>
        /// <param name="ReadData">作成されたデータ</param>
        /// <param name="Size">書き込みデータサイズ</param>
        /// <returns>正常終了：true 異常終了：false</returns>
        public static bool CreateBlankMainData(ref Byte[] ReadData, ref UInt32 Size)
        {
            // A new array replaces whatever the caller's reference pointed to.
            ReadData = new Byte[MAIN_FRAM_SIZE];//データは8kbyteFIX
            Array.Clear(ReadData, 0, ReadData.Length);
            // The returned Size equals the array length, so the pair can be passed directly to
            // WriteData.
            Size = MAIN_FRAM_SIZE;
            return true;
        }
       
        /// <summary>
        /// FRAM読込
        /// </summary>
        /// <param name="ReadData">読み込んだデータ</param>
        /// <param name="Size">読込データサイズ</param>
        /// <returns>true:正常 false:異常</returns>
        public static bool ReadData(int nID,ref Byte[] ReadData, UInt32 Offset, ref UInt32 Size)
        {
            // This clears the caller's existing buffer, which must therefore be non-null. If the
            // semaphore cannot be taken, the caller gets back a zeroed buffer and false.
            Array.Clear(ReadData, 0, ReadData.Length);
            if (!FR_GetSemaphore(nID))
            {
                return false;
            }
            // The semaphore is released whatever the read returns, and ret carries the read result
            // back.
            bool ret = FR_Read(nID, Offset, ReadData, Size);
            FR_ReleaseSemaphore(nID);
            return ret;
        }

        /// <summary>
        /// チェックサムチェック
        /// </summary>
        public static bool CheckSum(ref Byte[] MemData, UInt32 Size)
        {
            // A sum of 0 means the stored data includes a checksum field that cancels the rest, so
            // any nonzero value fails the check.
            ushort value = CreateCheckSum(ref MemData, Size);
            return value == 0;
        }

        /// <summary>
        /// チェックサム生成
        /// </summary>
        public static UInt16 CreateCheckSum(ref Byte[] MemData, UInt32 Size)
        {
            // CreateCheckSum and CheckSum hash the same Size bytes, so the value stored before
            // writing and the value tested after reading cover the same range.
            return GenericFunction.Calc_16checksum(ref MemData, Size);
        }

        /// <summary>
        /// Nios2リセット
        /// </summary>
        /// <param name="val">書込データ</param>
        /// <returns>true:正常 false:異常</returns>
        public static bool Nios2Reset(UInt32 val)
        {
            UInt32 writeValue = val;

            if (!IB_Initialize())
            {
                return false;
            }
            //IBを開く
            UInt32 hIB;
            // Board number 0 is opened, and a returned handle of 0 is treated as failure.
            hIB = IB_Open(0);
            if (hIB == 0)
            {
                return false;
            }
            // Writes the caller's value as a 32-bit register at offset 0x00010028, with register
            // index 0.
            if (!IB_WriteSingleRegister(hIB, 0, 0x00010028, writeValue, 32))
            {
                return false;
            }
            // Close and terminate run only after every earlier step has succeeded.
            IB_Close(hIB);
            IB_Terminate();
            return true;
        }

        /// <summary>
        /// FRAM書込
        /// </summary>
        /// <param name="WriteData">書込データ</param>
        /// <param name="Size">書込データサイズ</param>
        /// <returns>true:正常 false:異常</returns>
        public static bool WriteData(int nID, ref Byte[] WriteData, UInt32 Offset, ref UInt32 Size)
        {
            bool ret;
            if (!FR_GetSemaphore(nID))
            {
                return false;
            }
            // Unlike ReadData, nothing is cleared beforehand. Size is taken by reference but is
            // not changed.
            ret = FR_Write(nID, Offset, WriteData, Size);
            FR_ReleaseSemaphore(nID);
            return ret;
        }
    }
}
