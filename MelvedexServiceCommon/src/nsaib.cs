using System;
using System.Runtime.InteropServices;

namespace Melvedex.Service.Common
{
    /// <summary>
    /// Static P/Invoke surface over nsaib.dll; abstract only so it is never instantiated. Every
    /// Boolean call reports failure as false, after which IB_GetLastError gives one of the
    /// IB_ERROR_* codes below.
    /// </summary>
    public abstract class nsaib
    {
        #region Error code定義
        /// <summary>
        /// Codes returned by IB_GetLastError; they are not the Boolean results of the calls.
        /// Compare against them only after a call has returned false.
        /// </summary>
        public const uint IB_ERROR_SUCCESS = 0x0;   // success.
        public const uint IB_ERROR_INVALID_HANDLE = 0x1;    // invalid handle.
        public const uint IB_ERROR_INVALID_PARAMETER = 0x2; // invalid parameter.
        public const uint IB_ERROR_INVALID_CALL = 0x3;  // invalid calling.
        /// <summary>
        /// Set when a wait such as IB_WaitDoorBell or IB_WaitInterruptEvent runs out its timeout,
        /// so a false result with this code is an expected outcome rather than a driver fault.
        /// </summary>
        public const uint IB_ERROR_TIMEOUT = 0x4;   // time out on wait.
        /// <summary>
        /// When this code comes back, the underlying Win32 failure is not carried in the code
        /// itself.
        /// </summary>
        public const uint IB_ERROR_WIN32API = 0x5;  // WIN32 API error.
        public const uint IB_ERROR_OTHER = 0x6; // other error.
        #endregion

        /// <summary>
        /// Width values are bit counts, not byte counts: 0x8, 0x10 and 0x20 equal 8, 16 and 32.
        /// Pass one of these three as dwDataBitWidth; the buffer calls still take UInt32[] whatever
        /// the width.
        /// </summary>
        public const uint IB_DATA_BIT_WIDTH_8 = 0x8;    // 8ビット(バイト単位)
        public const uint IB_DATA_BIT_WIDTH_16 = 0x10;  // 16ビット(ワード単位)
        public const uint IB_DATA_BIT_WIDTH_32 = 0x20;  // 32ビット(ロングワード単位)

        #region Event Pattern定義
        /// <summary>
        /// Each event is a distinct bit, so patterns are OR-combined. For example, DMA0 | DOORBELL
        /// = 1 | 4 = 5, and an event pattern of 5 reports or waits on both.
        /// </summary>
        public const uint IB_EVENT_DMA0 = 1;    // DMA0終了割り込み
        public const uint IB_EVENT_DMA1 = 2;    // DMA1終了割り込み
        public const uint IB_EVENT_DOORBELL = 4;    // DOORBELL割り込み
        public const uint IB_EVENT_PANELKEY = 8;    // Panel-Key割り込み
        /// <summary>
        /// GPIB and FPGA (16 and 32) exist only on this board type; nsamb stops at DOORBELL.
        /// </summary>
        public const uint IB_EVENT_GPIB = 16;   // GPIB割り込み
        public const uint IB_EVENT_FPGA = 32;   // FPGA割り込み
        #endregion

        #region 構造体定義
        //型定義
        //コールバック関数
        public delegate void IB_CALLBACK(IntPtr hIB, UInt32 dwEventPattern, UInt32 dwParam1, UInt32 dwParam2, IntPtr pCallBackParam);

        //！< I/O Board情報
        public struct IB_DRIVERINFO
        {
            /// <summary>
            /// This struct has no StructLayout attribute, so it relies on the default sequential
            /// layout for structs. Field order must match the native layout exactly, because the
            /// driver fills it through IB_GetDriverInfo.
            /// </summary>
            public uint dwPortNum;  //!< ポート数
            /// <summary>
            /// Each array is inlined as exactly 10 uints in the native struct. Changing SizeConst
            /// shifts every later field, and entries past dwPortNum carry no port.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public uint[] adwPortPhysicalAddress;   //!< ポート物理アドレス
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public uint[] adwPortPhysicalLength;    //!< ポート物理空間長
            /// <summary>
            /// Register entries are valid only up to this count; the remaining slots of the
            /// 10-element arrays are padding.
            /// </summary>
            public uint dwRegisterNum;  //!< レジスタ数
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public uint[] adwRegisterPhysicalAddress;   //!< レジスタ物理アドレス
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public uint[] adwRegisterPhysicalLength;    //!< レジスタ物理空間長
            public uint dwIRQNo;    //!< 割り込み番号
            /// <summary>
            /// The version is 4 uints inline at the end of the struct. The size fixes the total
            /// struct size the driver writes into.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public uint[] adwVersion;   //!< ドライババージョン
        };
        //！< ポート／レジスタ操作
        public struct IB_MULTICONTROL
        {
            /// <summary>
            /// Field order and the three 32-bit fields must match the native per-element stride,
            /// because the multi-port and multi-register calls pass arrays of these structs.
            /// </summary>
            public UInt32 dwAddress;    //!< 操作アドレス
            public UInt32 dwValue;  //!< 操作値
            /// <summary>
            /// The delay is in microseconds and applies after this element's operation, before the
            /// next element in the same array is processed.
            /// </summary>
            public UInt32 dwWaitTime;   //!< 実行後のウエイト時間[usec]
        };
        //PCIBridge動作情報
        public struct IB_DEBUGINFO
        {
            /// <summary>
            /// The two timestamps have different units. liDLLTime is a performance-counter tick,
            /// while liDriverTime counts 100 ns units; convert before comparing, for example
            /// 10,000,000 driver counts equal 1 s.
            /// </summary>
            public Int64 liDLLTime; //!< DLL API呼び出し時刻(現在はRtlQueryPerformanceCounter()値)
            public Int64 liDriverTime;  //!< ドライバAPI呼び出し時刻(1カウントは100ナノ秒)
        };
        #endregion

        #region API関数定義
        /// <summary>
        /// IntelliBus内部を初期化する
        /// </summary>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_Initialize();

        /// <summary>
        /// IntelliBus内部を開放する
        /// </summary>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_Terminate();

        /// <summary>
        /// ボード数を取得する
        /// </summary>
        /// <returns>ボード数</returns>
        [DllImport("nsaib.dll")]
        public static extern UInt32 IB_GetBoardCount();

        /// <summary>
        /// ボードハンドルをオープンする
        /// </summary>
        /// <param name="dwBoardNo">ボードIndexNo</param>
        /// <returns>ボードハンドル(INVALID_HANDLE(0)であれば失敗)</returns>
        [DllImport("nsaib.dll")]
        public static extern IntPtr IB_Open(UInt32 dwBoardNo);

        /// <summary>
        /// ボードハンドルをクローズする
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_Close(IntPtr hIB);

        /// <summary>
        /// コールバック関数と動作パラメータを設定する
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <param name="pCallBack">割り込み発生時のコールバック関数</param>
        /// <param name="pCallBackParam">コールバック関数実行時の引数</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_SetCallBack(IntPtr hIB, IB_CALLBACK pCallBack, IntPtr pCallBackParam);

        /// <summary>
        /// 単一ポートを読み込む
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <param name="dwIndexNo">IntelliBusレジスタIndexNo</param>
        /// <param name="dwOffset">リード元のIndexNoからのオフセット</param>
        /// <param name="pdwReadedValue">取得値</param>
        /// <param name="dwDataBitWidth">データビット幅(IB_DATA_BIT_WIDTH_8/16/32)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_ReadSinglePort(IntPtr hIB, UInt32 dwIndexNo, UInt32 dwOffset, out UInt32 pdwReadedValue, UInt32 dwDataBitWidth);

        /// <summary>
        /// 単一ポートを書き込む
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <param name="dwIndexNo">IntelliBusレジスタIndexNo</param>
        /// <param name="dwOffset">設定先のIndexNoからのオフセット</param>
        /// <param name="dwWriteValue">設定値</param>
        /// <param name="dwDataBitWidth">データビット幅(IB_DATA_BIT_WIDTH_8/16/32)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_WriteSinglePort(IntPtr hIB, UInt32 dwIndexNo, UInt32 dwOffset, UInt32 dwWriteValue, UInt32 dwDataBitWidth);

        /// <summary>
        /// 単一レジスタを読み込む
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <param name="dwIndexNo">IntelliBusレジスタIndexNo</param>
        /// <param name="dwOffset">リード元のIndexNoからのオフセット</param>
        /// <param name="pdwReadedValue">取得値</param>
        /// <param name="dwDataBitWidth">データビット幅(IB_DATA_BIT_WIDTH_8/16/32)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_ReadSingleRegister(IntPtr hIB, UInt32 dwIndexNo, UInt32 dwOffset, out UInt32 pdwReadedValue, UInt32 dwDataBitWidth);

        /// <summary>
        /// 単一レジスタを書き込む
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <param name="dwIndexNo">IntelliBusレジスタIndexNo</param>
        /// <param name="dwOffset">設定先のIndexNoからのオフセット</param>
        /// <param name="dwWriteValue">設定値</param>
        /// <param name="dwDataBitWidth">データビット幅(IB_DATA_BIT_WIDTH_8/16/32)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_WriteSingleRegister(IntPtr hIB, UInt32 dwIndexNo, UInt32 dwOffset, UInt32 dwWriteValue, UInt32 dwDataBitWidth);

        /// <summary>
        /// バッファポートを読み込む
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <param name="dwIndexNo">IntelliBusレジスタIndexNo</param>
        /// <param name="dwOffset">リード元のIndexNoからのオフセット</param>
        /// <param name="pBuffer">バッファポインタ</param>
        /// <param name="dwCount">読み込むデータ数</param>
        /// <param name="dwDataBitWidth">データビット幅(IB_DATA_BIT_WIDTH_8/16/32)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_ReadBufferPort(IntPtr hIB, UInt32 dwIndexNo, UInt32 dwOffset, UInt32[] pBuffer, UInt32 dwCount, UInt32 dwDataBitWidth);

        /// <summary>
        /// バッファポートを書き込む
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <param name="dwIndexNo">IntelliBusレジスタIndexNo</param>
        /// <param name="dwOffset">設定先のIndexNoからのオフセット</param>
        /// <param name="pBuffer">バッファポインタ</param>
        /// <param name="dwCount">書き込むデータ数</param>
        /// <param name="dwDataBitWidth">データビット幅(IB_DATA_BIT_WIDTH_8/16/32)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_WriteBufferPort(IntPtr hIB, UInt32 dwIndexNo, UInt32 dwOffset, UInt32[] pBuffer, UInt32 dwCount, UInt32 dwDataBitWidth);

        /// <summary>
        /// バッファレジスタを読み込む
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <param name="dwIndexNo">IntelliBusレジスタIndexNo</param>
        /// <param name="dwOffset">リード元のIndexNoからのオフセット</param>
        /// <param name="pBuffer">バッファポインタ</param>
        /// <param name="dwCount">読み込むデータ数</param>
        /// <param name="dwDataBitWidth">データビット幅(IB_DATA_BIT_WIDTH_8/16/32)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_ReadBufferRegister(IntPtr hIB, UInt32 dwIndexNo, UInt32 dwOffset, UInt32[] pBuffer, UInt32 dwCount, UInt32 dwDataBitWidth);

        /// <summary>
        /// バッファレジスタを書き込む
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <param name="dwIndexNo">IntelliBusレジスタIndexNo</param>
        /// <param name="dwOffset">設定先のIndexNoからのオフセット</param>
        /// <param name="pBuffer">バッファポインタ</param>
        /// <param name="dwCount">書き込むデータ数</param>
        /// <param name="dwDataBitWidth">データビット幅(IB_DATA_BIT_WIDTH_8/16/32)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_WriteBufferRegister(IntPtr hIB, UInt32 dwIndexNo, UInt32 dwOffset, UInt32[] pBuffer, UInt32 dwCount, UInt32 dwDataBitWidth);

        /// <summary>
        /// マルチポートを読み込む
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <param name="dwIndexNo">IntelliBusレジスタIndexNo</param>
        /// <param name="pMultiPortRead">読み取り用IB_MULTICONTROL構造体</param>
        /// <param name="dwCount">読み取り用IB_MULTICONTROL構造体要素数</param>
        /// <param name="dwDataBitWidth">データビット幅(IB_DATA_BIT_WIDTH_8/16/32)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_ReadMultiPort(IntPtr hIB, UInt32 dwIndexNo, [In, Out] IB_MULTICONTROL[] pMultiPortRead, UInt32 dwCount, UInt32 dwDataBitWidth);

        /// <summary>
        /// マルチポートを書き込む
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <param name="dwIndexNo">IntelliBusレジスタIndexNo</param>
        /// <param name="pMultiPortWrite">書き込み用IB_MULTICONTROL構造体</param>
        /// <param name="dwCount">書き込み用IB_MULTICONTROL構造体要素数</param>
        /// <param name="dwDataBitWidth">データビット幅(IB_DATA_BIT_WIDTH_8/16/32)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_WriteMultiPort(IntPtr hIB, UInt32 dwIndexNo, [In, Out] IB_MULTICONTROL[] pMultiPortWrite, UInt32 dwCount, UInt32 dwDataBitWidth);

        /// <summary>
        /// マルチレジスタを読み込む
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <param name="dwIndexNo">IntelliBusレジスタIndexNo</param>
        /// <param name="pMultiRegisterRead">読み取り用IB_MULTICONTROL構造体</param>
        /// <param name="dwCount">読み取り用IB_MULTICONTROL構造体要素数</param>
        /// <param name="dwDataBitWidth">データビット幅(IB_DATA_BIT_WIDTH_8/16/32)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_ReadMultiRegister(IntPtr hIB, UInt32 dwIndexNo, [In, Out] IB_MULTICONTROL[] pMultiRegisterRead, UInt32 dwCount, UInt32 dwDataBitWidth);

        /// <summary>
        /// マルチレジスタを書き込む
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <param name="dwIndexNo">IntelliBusレジスタIndexNo</param>
        /// <param name="pMultiRegisterWrite">書き込み用IB_MULTICONTROL構造体</param>
        /// <param name="dwCount">書き込み用IB_MULTICONTROL構造体要素数</param>
        /// <param name="dwDataBitWidth">データビット幅(IB_DATA_BIT_WIDTH_8/16/32)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_WriteMultiRegister(IntPtr hIB, UInt32 dwIndexNo, [In, Out] IB_MULTICONTROL[] pMultiRegisterWrite, UInt32 dwCount, UInt32 dwDataBitWidth);

        /// <summary>
        /// シリアルメモリDMAリード開始
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <param name="dwOffset">Index0からのオフセット</param>
        /// <param name="pBuffer">データリード先バッファ</param>
        /// <param name="dwSize">要求サイズ</param>
        /// <param name="dwChannel">リードチャンネル(0～1)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_StartDMASerialMemoryRead(IntPtr hIB, UInt32 dwOffset, UInt32[] pBuffer, UInt32 dwSize, UInt32 dwChannel);

        /// <summary>
        /// シリアルメモリDMAライト開始
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <param name="dwOffset">Index0からのオフセット</param>
        /// <param name="pBuffer">データライト先バッファ</param>
        /// <param name="dwSize">要求サイズ</param>
        /// <param name="dwChannel">ライトチャンネル(0～1)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_StartDMASerialMemoryWrite(IntPtr hIB, UInt32 dwOffset, UInt32[] pBuffer, UInt32 dwSize, UInt32 dwChannel);

        /// <summary>
        /// ソフトウェアスキャッタギャザーリード開始
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <param name="dwOffset">Index0からのオフセット</param>
        /// <param name="pBuffer">スキャッタギャザー構造体</param>
        /// <param name="dwSize">スキャッタギャザーディスクリプタ数</param>
        /// <param name="dwChannel">リードチャンネル(0～1)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_StartDMASoftScatterGatherRead(IntPtr hIB, UInt32 dwOffset, UInt32[] pBuffer, UInt32 dwSize, UInt32 dwChannel);

        /// <summary>
        /// ソフトウェアスキャッタギャザーライト開始
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <param name="dwOffset">Index0からのオフセット</param>
        /// <param name="pBuffer">スキャッタギャザー構造体</param>
        /// <param name="dwSize">スキャッタギャザーディスクリプタ数</param>
        /// <param name="dwChannel">ライトチャンネル(0～1)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_StartDMASoftScatterGatherWrite(IntPtr hIB, UInt32 dwOffset, UInt32[] pBuffer, UInt32 dwSize, UInt32 dwChannel);

        /// <summary>
        /// ハードウェアスキャッタギャザーリード開始
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <param name="dwOffset">Index0からのオフセット</param>
        /// <param name="pBuffer">スキャッタギャザー構造体</param>
        /// <param name="dwSize">スキャッタギャザー構造体要素数</param>
        /// <param name="dwChannel">リードチャンネル(0～1)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_StartDMAHardScatterGatherRead(IntPtr hIB, UInt32 dwOffset, UInt32[] pBuffer, UInt32 dwSize, UInt32 dwChannel);

        /// <summary>
        /// ハードウェアスキャッタギャザーライト開始
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <param name="dwOffset">Index0からのオフセット</param>
        /// <param name="pBuffer">スキャッタギャザー構造体</param>
        /// <param name="dwSize">スキャッタギャザー構造体要素数</param>
        /// <param name="dwChannel">ライトチャンネル(0～1)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_StartDMAHardScatterGatherWrite(IntPtr hIB, UInt32 dwOffset, UInt32[] pBuffer, UInt32 dwSize, UInt32 dwChannel);

        /// <summary>
        /// DMA転送の強制終了
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <param name="dwChannel">DMAチャンネル</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_StopDMATransfer(IntPtr hIB, UInt32 dwChannel);

        /// <summary>
        /// ソフトウェアでシリアルメモリDMAリード
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <param name="dwOffset">Index0からのオフセット</param>
        /// <param name="pBuffer">データリード先バッファ</param>
        /// <param name="dwSize">要求サイズ</param>
        /// <param name="dwChannel">リードチャンネル(0～1)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_ReadDMASerialMemory(IntPtr hIB, UInt32 dwOffset, UInt32[] pBuffer, UInt32 dwSize, UInt32 dwChannel);

        /// <summary>
        /// ソフトウェアでシリアルメモリDMAライト
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <param name="dwOffset">Index0からのオフセット</param>
        /// <param name="pBuffer">データライト先バッファ</param>
        /// <param name="dwSize">要求サイズ</param>
        /// <param name="dwChannel">ライトチャンネル(0～1)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_WriteDMASerialMemory(IntPtr hIB, UInt32 dwOffset, UInt32[] pBuffer, UInt32 dwSize, UInt32 dwChannel);

        /// <summary>
        /// ソフトウェアスキャッタギャザーリード
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <param name="dwOffset">Index0からのオフセット</param>
        /// <param name="pBuffer">スキャッタギャザー構造体</param>
        /// <param name="dwSize">スキャッタギャザーディスクリプタ数</param>
        /// <param name="dwChannel">リードチャンネル(0～1)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_ReadDMASoftScatterGather(IntPtr hIB, UInt32 dwOffset, UInt32[] pBuffer, UInt32 dwSize, UInt32 dwChannel);

        /// <summary>
        /// ソフトウェアスキャッタギャザーライト
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <param name="dwOffset">Index0からのオフセット</param>
        /// <param name="pBuffer">スキャッタギャザー構造体</param>
        /// <param name="dwSize">スキャッタギャザーディスクリプタ数</param>
        /// <param name="dwChannel">ライトチャンネル(0～1)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_WriteDMASoftScatterGather(IntPtr hIB, UInt32 dwOffset, UInt32[] pBuffer, UInt32 dwSize, UInt32 dwChannel);

        /// <summary>
        /// ハードウェアスキャッタギャザーリード
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <param name="dwOffset">Index0からのオフセット</param>
        /// <param name="pBuffer">スキャッタギャザー構造体</param>
        /// <param name="dwSize">スキャッタギャザー構造体要素数</param>
        /// <param name="dwChannel">リードチャンネル(0～1)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_ReadDMAHardScatterGather(IntPtr hIB, UInt32 dwOffset, UInt32[] pBuffer, UInt32 dwSize, UInt32 dwChannel);

        /// <summary>
        /// ハードウェアスキャッタギャザーライト
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <param name="dwOffset">Index0からのオフセット</param>
        /// <param name="pBuffer">スキャッタギャザー構造体</param>
        /// <param name="dwSize">スキャッタギャザー構造体要素数</param>
        /// <param name="dwChannel">ライトチャンネル(0～1)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_WriteDMAHardScatterGather(IntPtr hIB, UInt32 dwOffset, UInt32[] pBuffer, UInt32 dwSize, UInt32 dwChannel);

        /// <summary>
        /// ドアベルマスクパターン情報を取得する
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <param name="pdwMaskPattern">マスクパターン入力値</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_GetDoorBellMask(IntPtr hIB, out UInt32 pdwMaskPattern);

        /// <summary>
        /// ドアベルマスクパターン情報を設定する
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <param name="dwMaskPattern">マスクするドアベルのbit</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_SetDoorBellMask(IntPtr hIB, UInt32 dwMaskPattern);

        /// <summary>
        /// ドアベル情報を発行する
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <param name="dwDoorBellValue">発行するドアベル情報</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_NotifyDoorBell(IntPtr hIB, UInt32 dwDoorBellValue);

        /// <summary>
        /// ドアベル情報を受信する
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <param name="dwDoorBellPattern">ドアベル情報入力値</param>
        /// <param name="pdwDoorBellValue">受信したドアベル情報</param>
        /// <param name="dwTimeout">タイムアウト値[ms]</param>
        /// <returns>成功したらtrue</returns>
        /// <remarks>dwTimeoutにUInt32.MaxValueを指定した場合は無限待ちになる
        /// ドアベル情報を受信後、ドアベル情報は自動クリアされる</remarks>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_WaitDoorBell(IntPtr hIB, UInt32 dwDoorBellPattern, out UInt32 pdwDoorBellValue, UInt32 dwTimeout);

        /// <summary>
        /// PCIブリッジレジスタを読み込む
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <param name="dwOffset">リード元のIndexNoからのオフセット</param>
        /// <param name="pdwReadedValue">取得値</param>
        /// <param name="dwDataBitWidth">データビット幅(IB_DATA_BIT_WIDTH_8/16/32)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_ReadPCIBridgeRegister(IntPtr hIB, UInt32 dwOffset, out UInt32 pdwReadedValue, UInt32 dwDataBitWidth);

        /// <summary>
        /// PCIブリッジレジスタを書き込む
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <param name="dwOffset">設定先のIndexNoからのオフセット</param>
        /// <param name="dwWriteValue">設定値</param>
        /// <param name="dwDataBitWidth">データビット幅(IB_DATA_BIT_WIDTH_8/16/32)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_WritePCIBridgeRegister(IntPtr hIB, UInt32 dwOffset, UInt32 dwWriteValue, UInt32 dwDataBitWidth);

        /// <summary>
        /// コールバック関数の呼び出し条件を取得する
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <param name="pdwMaskPattern">マスクパターン</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_GetCallBackMask(IntPtr hIB, out UInt32 pdwMaskPattern);

        /// <summary>
        /// コールバック関数の呼び出し条件を設定する
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <param name="dwMaskPattern">マスクパターン</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_SetCallBackMask(IntPtr hIB, UInt32 dwMaskPattern);

        /// <summary>
        /// 割り込みイベントを待つ
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <param name="dwEventPattern">待つイベントのパターン</param>
        /// <param name="pdwEventPattern">イベント発生時のイベントパターン</param>
        /// <param name="pdwParam1">割り込み満了時のパラメータ1</param>
        /// <param name="pdwParam2">割り込み満了時のパラメータ2</param>
        /// <param name="dwTimeout">タイムアウト値</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_WaitInterruptEvent(IntPtr hIB, UInt32 dwEventPattern, out UInt32 pdwEventPattern, out UInt32 pdwParam1, out UInt32 pdwParam2, UInt32 dwTimeout);

        /// <summary>
        /// I/O Boardの情報を取得する
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <param name="pDriverInfo">取得情報構造体</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_GetDriverInfo(IntPtr hIB, out IB_DRIVERINFO pDriverInfo);

        /// <summary>
        /// PCIBridgeの動作情報を取得する
        /// </summary>
        /// <param name="hIB">ボードハンドル</param>
        /// <param name="pDebugInfo">動作情報構造体</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsaib.dll")]
        public static extern Boolean IB_GetDebugInfo(IntPtr hIB, out IB_DEBUGINFO pDebugInfo);

        /// <summary>
        /// IntelliBus内部で発生した最後のエラー値を取得する
        /// </summary>
        /// <returns>最後に発生したエラー値</returns>
        [DllImport("nsaib.dll")]
        public static extern UInt32 IB_GetLastError();
        #endregion
    }
}
