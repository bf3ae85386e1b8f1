using System;
using System.Runtime.InteropServices;

namespace Melvedex.Service.Common
{
    /// <summary>
    /// Static P/Invoke surface over nsamb.dll, the mailbox counterpart of nsaib. Constants and
    /// structs mirror nsaib but are separate types, so values from one API are not passed to the
    /// other.
    /// </summary>
    public abstract class nsamb
    {
        #region Error code定義
        /// <summary>
        /// Codes read back through MB_GetLastError after a call returns false. The numbers equal
        /// their IB_ERROR_* counterparts, but they are kept as separate constants.
        /// </summary>
        public const uint MB_ERROR_SUCCESS = 0x0;   // success.
        public const uint MB_ERROR_INVALID_HANDLE = 0x1;    // invalid handle.
        public const uint MB_ERROR_INVALID_PARAMETER = 0x2; // invalid parameter.
        public const uint MB_ERROR_INVALID_CALL = 0x3;  // invalid calling.
        /// <summary>
        /// Returned when MB_WaitDoorBell or MB_WaitInterruptEvent runs out its timeout, so a false
        /// result with this code is an expected outcome rather than a driver fault.
        /// </summary>
        public const uint MB_ERROR_TIMEOUT = 0x4;   // time out on wait.
        /// <summary>
        /// When this code comes back, the underlying Win32 failure is not carried in the code
        /// itself.
        /// </summary>
        public const uint MB_ERROR_WIN32API = 0x5;  // WIN32 API error.
        public const uint MB_ERROR_OTHER = 0x6; // other error.
        #endregion

        /// <summary>
        /// Width values are bit counts: 8, 16 or 32, written in hex as 0x8, 0x10 and 0x20. Passing
        /// a byte count such as 4 for 32 bits does not match any of these constants.
        /// </summary>
        public const uint MB_DATA_BIT_WIDTH_8 = 0x8;    // 8ビット(バイト単位)
        public const uint MB_DATA_BIT_WIDTH_16 = 0x10;  // 16ビット(ワード単位)
        public const uint MB_DATA_BIT_WIDTH_32 = 0x20;  // 32ビット(ロングワード単位)

        #region Event Pattern定義
        /// <summary>
        /// The event bits are OR-combined; this board type defines only three. The full mask is 1 |
        /// 2 | 4 = 7.
        /// </summary>
        public const uint MB_EVENT_DMA0 = 1;    // DMA0終了割り込み
        public const uint MB_EVENT_DMA1 = 2;    // DMA1終了割り込み
        /// <summary>
        /// A doorbell event arrives with mailbox data; see MB_WaitDoorBell, which returns an
        /// MB_MAILBOXINFO alongside it.
        /// </summary>
        public const uint MB_EVENT_DOORBELL = 4;    // DOORBELL割り込み
        #endregion

        #region 構造体定義
        /// <summary>
        /// The layout must byte-match the native struct filled by MB_GetDriverInfo. It is identical
        /// in shape to IB_DRIVERINFO: four arrays of 10 uints and one of 4 uints, placed between
        /// the scalar fields.
        /// </summary>
        public struct MB_DRIVERINFO
        {
            public uint dwPortNum;  //!< ポート数
            /// <summary>
            /// There are exactly 10 inline slots. Entries beyond dwPortNum are unused, and resizing
            /// any array shifts dwRegisterNum and everything after it.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public uint[] adwPortPhysicalAddress;   //!< ポート物理アドレス
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public uint[] adwPortPhysicalLength;    //!< ポート物理空間長
            /// <summary>
            /// Register array entries are meaningful only up to this count.
            /// </summary>
            public uint dwRegisterNum;  //!< レジスタ数
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public uint[] adwRegisterPhysicalAddress;   //!< レジスタ物理アドレス
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public uint[] adwRegisterPhysicalLength;    //!< レジスタ物理空間長
            /// <summary>
            /// This field sits after the four 10-element arrays, so its offset depends on all of
            /// their SizeConst values.
            /// </summary>
            public uint dwIRQNo;    //!< 割り込み番号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public uint[] adwVersion;   //!< ドライババージョン
        };

        /// <summary>
        /// There is one element per operation in the MB_*Multi* calls. The three 32-bit fields fix
        /// the per-element stride the driver walks, so field order and width must not change.
        /// </summary>
        public struct MB_MULTICONTROL
        {
            public UInt32 dwAddress;    //!< 操作アドレス
            public UInt32 dwValue;  //!< 操作値
            /// <summary>
            /// The delay is in microseconds and runs after this element's operation, before the
            /// next element.
            /// </summary>
            public UInt32 dwWaitTime;   //!< 実行後のウエイト時間[usec]
        };

        /// <summary>
        /// The units differ: liDLLTime holds a performance-counter value, while liDriverTime counts
        /// 100 ns units; 10,000 driver counts equal 1 ms.
        /// </summary>
        public struct MB_DEBUGINFO
        {
            public Int64 liDLLTime; //!< DLL API呼び出し時刻(現在はRtlQueryPerformanceCounter()値)
            public Int64 liDriverTime;  //!< ドライバAPI呼び出し時刻(1カウントは100ナノ秒)
        };

        //定数定義
        public const UInt32 MB_EVENTPARAM_COUNT = 18;   //!< MB_EVENTPARAMINFO.adwParamの要素数
        /// <summary>
        /// The struct is filled by MB_WaitInterruptEvent and also passed by ref into MB_CALLBACK.
        /// The array is always MB_EVENTPARAM_COUNT (18) uints inline, so changing the constant
        /// changes the struct size on both paths.
        /// </summary>
        public struct MB_EVENTPARAMINFO
        {
            /// <summary>
            /// The cast is required because SizeConst takes an int while the constant is UInt32.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)MB_EVENTPARAM_COUNT)]
            public UInt32[] adwParam;   //!< イベントパラメータ
        };

        /// <summary>
        /// This delegate is called from native code on an interrupt. Unlike IB_CALLBACK, the
        /// parameters arrive as an MB_EVENTPARAMINFO by ref rather than as two uints. The delegate
        /// instance passed to MB_SetCallBack must stay referenced by the caller for as long as it
        /// is registered, because the marshaler keeps no reference to it.
        /// </summary>
        public delegate void MB_CALLBACK(IntPtr hMB, UInt32 dwEventPattern, ref MB_EVENTPARAMINFO ParamInfo, IntPtr pCallBackParam);

        /// <summary>
        /// Receives the mailbox values alongside a doorbell in MB_WaitDoorBell. Its inline size is
        /// fixed by MB_MAILBOX_COUNT, which is declared below but is a const, so the declaration
        /// order does not matter.
        /// </summary>
        public struct MB_MAILBOXINFO
        {
            /// <summary>
            /// The array holds 16 inline uints. Valid indexes into it are 0 to 15, which presumably
            /// bounds dwMailBoxIndex in MB_NotifyDoorBell.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)MB_MAILBOX_COUNT)]
            public UInt32[] adwMailBox;
        }
        #endregion
        /// <summary>
        /// This constant sets the size of MB_MAILBOXINFO. Changing it alters the struct the driver
        /// writes into, so it must match the native definition.
        /// </summary>
        public const UInt32 MB_MAILBOX_COUNT = 16;  //!< MB_MAILBOXINFO.adwMailBoxの要素数

        #region API関数定義
        /// <summary>
        /// MailBox内部を初期化する
        /// </summary>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_Initialize();

        /// <summary>
        /// MailBox内部を開放する
        /// </summary>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_Terminate();

        /// <summary>
        /// ボード数を取得する
        /// </summary>
        /// <returns>ボード数</returns>
        [DllImport("nsamb.dll")]
        public static extern UInt32 MB_GetBoardCount();

        /// <summary>
        /// ボードハンドルをオープンする
        /// </summary>
        /// <param name="dwBoardNo">ボードIndexNo</param>
        /// <returns>ボードハンドル(INVALID_HANDLE(0)であれば失敗)</returns>
        [DllImport("nsamb.dll")]
        public static extern IntPtr MB_Open(UInt32 dwBoardNo);

        /// <summary>
        /// ボードハンドルをクローズする
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_Close(IntPtr hMB);

        /// <summary>
        /// コールバック関数と動作パラメータを設定する
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <param name="pCallBack">割り込み発生時のコールバック関数</param>
        /// <param name="pCallBackParam">コールバック関数実行時の引数</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_SetCallBack(IntPtr hMB, MB_CALLBACK pCallBack, IntPtr pCallBackParam);

        /// <summary>
        /// 単一ポートを読み込む
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <param name="dwIndexNo">MailBoxレジスタIndexNo</param>
        /// <param name="dwOffset">リード元のIndexNoからのオフセット</param>
        /// <param name="pdwReadedValue">取得値</param>
        /// <param name="dwDataBitWidth">データビット幅(MB_DATA_BIT_WIDTH_8/16/32)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_ReadSinglePort(IntPtr hMB, UInt32 dwIndexNo, UInt32 dwOffset, out UInt32 pdwReadedValue, UInt32 dwDataBitWidth);

        /// <summary>
        /// 単一ポートを書き込む
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <param name="dwIndexNo">MailBoxレジスタIndexNo</param>
        /// <param name="dwOffset">設定先のIndexNoからのオフセット</param>
        /// <param name="dwWriteValue">設定値</param>
        /// <param name="dwDataBitWidth">データビット幅(MB_DATA_BIT_WIDTH_8/16/32)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_WriteSinglePort(IntPtr hMB, UInt32 dwIndexNo, UInt32 dwOffset, UInt32 dwWriteValue, UInt32 dwDataBitWidth);

        /// <summary>
        /// 単一レジスタを読み込む
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <param name="dwIndexNo">MailBoxレジスタIndexNo</param>
        /// <param name="dwOffset">リード元のIndexNoからのオフセット</param>
        /// <param name="pdwReadedValue">取得値</param>
        /// <param name="dwDataBitWidth">データビット幅(MB_DATA_BIT_WIDTH_8/16/32)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_ReadSingleRegister(IntPtr hMB, UInt32 dwIndexNo, UInt32 dwOffset, out UInt32 pdwReadedValue, UInt32 dwDataBitWidth);

        /// <summary>
        /// 単一レジスタを書き込む
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <param name="dwIndexNo">MailBoxレジスタIndexNo</param>
        /// <param name="dwOffset">設定先のIndexNoからのオフセット</param>
        /// <param name="dwWriteValue">設定値</param>
        /// <param name="dwDataBitWidth">データビット幅(MB_DATA_BIT_WIDTH_8/16/32)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_WriteSingleRegister(IntPtr hMB, UInt32 dwIndexNo, UInt32 dwOffset, UInt32 dwWriteValue, UInt32 dwDataBitWidth);

        /// <summary>
        /// バッファポートを読み込む
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <param name="dwIndexNo">MailBoxレジスタIndexNo</param>
        /// <param name="dwOffset">リード元のIndexNoからのオフセット</param>
        /// <param name="pBuffer">バッファポインタ</param>
        /// <param name="dwCount">読み込むデータ数</param>
        /// <param name="dwDataBitWidth">データビット幅(MB_DATA_BIT_WIDTH_8/16/32)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_ReadBufferPort(IntPtr hMB, UInt32 dwIndexNo, UInt32 dwOffset, UInt32[] pBuffer, UInt32 dwCount, UInt32 dwDataBitWidth);

        /// <summary>
        /// バッファポートを書き込む
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <param name="dwIndexNo">MailBoxレジスタIndexNo</param>
        /// <param name="dwOffset">設定先のIndexNoからのオフセット</param>
        /// <param name="pBuffer">バッファポインタ</param>
        /// <param name="dwCount">書き込むデータ数</param>
        /// <param name="dwDataBitWidth">データビット幅(MB_DATA_BIT_WIDTH_8/16/32)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_WriteBufferPort(IntPtr hMB, UInt32 dwIndexNo, UInt32 dwOffset, UInt32[] pBuffer, UInt32 dwCount, UInt32 dwDataBitWidth);

        /// <summary>
        /// バッファレジスタを読み込む
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <param name="dwIndexNo">MailBoxレジスタIndexNo</param>
        /// <param name="dwOffset">リード元のIndexNoからのオフセット</param>
        /// <param name="pBuffer">バッファポインタ</param>
        /// <param name="dwCount">読み込むデータ数</param>
        /// <param name="dwDataBitWidth">データビット幅(MB_DATA_BIT_WIDTH_8/16/32)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_ReadBufferRegister(IntPtr hMB, UInt32 dwIndexNo, UInt32 dwOffset, UInt32[] pBuffer, UInt32 dwCount, UInt32 dwDataBitWidth);

        /// <summary>
        /// バッファレジスタを書き込む
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <param name="dwIndexNo">MailBoxレジスタIndexNo</param>
        /// <param name="dwOffset">設定先のIndexNoからのオフセット</param>
        /// <param name="pBuffer">バッファポインタ</param>
        /// <param name="dwCount">書き込むデータ数</param>
        /// <param name="dwDataBitWidth">データビット幅(MB_DATA_BIT_WIDTH_8/16/32)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_WriteBufferRegister(IntPtr hMB, UInt32 dwIndexNo, UInt32 dwOffset, UInt32[] pBuffer, UInt32 dwCount, UInt32 dwDataBitWidth);

        /// <summary>
        /// マルチポートを読み込む
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <param name="dwIndexNo">MailBoxレジスタIndexNo</param>
        /// <param name="pMultiPortRead">読み取り用MB_MULTICONTROL構造体</param>
        /// <param name="dwCount">読み取り用MB_MULTICONTROL構造体要素数</param>
        /// <param name="dwDataBitWidth">データビット幅(MB_DATA_BIT_WIDTH_8/16/32)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_ReadMultiPort(IntPtr hMB, UInt32 dwIndexNo, [In, Out] MB_MULTICONTROL[] pMultiPortRead, UInt32 dwCount, UInt32 dwDataBitWidth);

        /// <summary>
        /// マルチポートを書き込む
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <param name="dwIndexNo">MailBoxレジスタIndexNo</param>
        /// <param name="pMultiPortWrite">書き込み用MB_MULTICONTROL構造体</param>
        /// <param name="dwCount">書き込み用MB_MULTICONTROL構造体要素数</param>
        /// <param name="dwDataBitWidth">データビット幅(MB_DATA_BIT_WIDTH_8/16/32)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_WriteMultiPort(IntPtr hMB, UInt32 dwIndexNo, [In, Out] MB_MULTICONTROL[] pMultiPortWrite, UInt32 dwCount, UInt32 dwDataBitWidth);

        /// <summary>
        /// マルチレジスタを読み込む
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <param name="dwIndexNo">MailBoxレジスタIndexNo</param>
        /// <param name="pMultiRegisterRead">読み取り用MB_MULTICONTROL構造体</param>
        /// <param name="dwCount">読み取り用MB_MULTICONTROL構造体要素数</param>
        /// <param name="dwDataBitWidth">データビット幅(MB_DATA_BIT_WIDTH_8/16/32)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_ReadMultiRegister(IntPtr hMB, UInt32 dwIndexNo, [In, Out] MB_MULTICONTROL[] pMultiRegisterRead, UInt32 dwCount, UInt32 dwDataBitWidth);

        /// <summary>
        /// マルチレジスタを書き込む
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <param name="dwIndexNo">MailBoxレジスタIndexNo</param>
        /// <param name="pMultiRegisterWrite">書き込み用MB_MULTICONTROL構造体</param>
        /// <param name="dwCount">書き込み用MB_MULTICONTROL構造体要素数</param>
        /// <param name="dwDataBitWidth">データビット幅(MB_DATA_BIT_WIDTH_8/16/32)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_WriteMultiRegister(IntPtr hMB, UInt32 dwIndexNo, [In, Out] MB_MULTICONTROL[] pMultiRegisterWrite, UInt32 dwCount, UInt32 dwDataBitWidth);

        /// <summary>
        /// シリアルメモリDMAリード開始
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <param name="dwOffset">Index0からのオフセット</param>
        /// <param name="pBuffer">データリード先バッファ</param>
        /// <param name="dwSize">要求サイズ</param>
        /// <param name="dwChannel">リードチャンネル(0～1)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_StartDMASerialMemoryRead(IntPtr hMB, UInt32 dwOffset, UInt32[] pBuffer, UInt32 dwSize, UInt32 dwChannel);

        /// <summary>
        /// シリアルメモリDMAライト開始
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <param name="dwOffset">Index0からのオフセット</param>
        /// <param name="pBuffer">データライト先バッファ</param>
        /// <param name="dwSize">要求サイズ</param>
        /// <param name="dwChannel">ライトチャンネル(0～1)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_StartDMASerialMemoryWrite(IntPtr hMB, UInt32 dwOffset, UInt32[] pBuffer, UInt32 dwSize, UInt32 dwChannel);

        /// <summary>
        /// ソフトウェアスキャッタギャザーリード開始
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <param name="dwOffset">Index0からのオフセット</param>
        /// <param name="pBuffer">スキャッタギャザー構造体</param>
        /// <param name="dwSize">スキャッタギャザーディスクリプタ数</param>
        /// <param name="dwChannel">リードチャンネル(0～1)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_StartDMASoftScatterGatherRead(IntPtr hMB, UInt32 dwOffset, UInt32[] pBuffer, UInt32 dwSize, UInt32 dwChannel);

        /// <summary>
        /// ソフトウェアスキャッタギャザーライト開始
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <param name="dwOffset">Index0からのオフセット</param>
        /// <param name="pBuffer">スキャッタギャザー構造体</param>
        /// <param name="dwSize">スキャッタギャザーディスクリプタ数</param>
        /// <param name="dwChannel">ライトチャンネル(0～1)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_StartDMASoftScatterGatherWrite(IntPtr hMB, UInt32 dwOffset, UInt32[] pBuffer, UInt32 dwSize, UInt32 dwChannel);

        /// <summary>
        /// ハードウェアスキャッタギャザーリード開始
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <param name="dwOffset">Index0からのオフセット</param>
        /// <param name="pBuffer">スキャッタギャザー構造体</param>
        /// <param name="dwSize">スキャッタギャザー構造体要素数</param>
        /// <param name="dwChannel">リードチャンネル(0～1)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_StartDMAHardScatterGatherRead(IntPtr hMB, UInt32 dwOffset, UInt32[] pBuffer, UInt32 dwSize, UInt32 dwChannel);

        /// <summary>
        /// ハードウェアスキャッタギャザーライト開始
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <param name="dwOffset">Index0からのオフセット</param>
        /// <param name="pBuffer">スキャッタギャザー構造体</param>
        /// <param name="dwSize">スキャッタギャザー構造体要素数</param>
        /// <param name="dwChannel">ライトチャンネル(0～1)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_StartDMAHardScatterGatherWrite(IntPtr hMB, UInt32 dwOffset, UInt32[] pBuffer, UInt32 dwSize, UInt32 dwChannel);

        /// <summary>
        /// DMA転送の強制終了
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <param name="dwChannel">DMAチャンネル</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_StopDMATransfer(IntPtr hMB, UInt32 dwChannel);

        /// <summary>
        /// ソフトウェアでシリアルメモリDMAリード
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <param name="dwOffset">Index0からのオフセット</param>
        /// <param name="pBuffer">データリード先バッファ</param>
        /// <param name="dwSize">要求サイズ</param>
        /// <param name="dwChannel">リードチャンネル(0～1)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_ReadDMASerialMemory(IntPtr hMB, UInt32 dwOffset, UInt32[] pBuffer, UInt32 dwSize, UInt32 dwChannel);

        /// <summary>
        /// ソフトウェアでシリアルメモリDMAライト
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <param name="dwOffset">Index0からのオフセット</param>
        /// <param name="pBuffer">データライト先バッファ</param>
        /// <param name="dwSize">要求サイズ</param>
        /// <param name="dwChannel">ライトチャンネル(0～1)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_WriteDMASerialMemory(IntPtr hMB, UInt32 dwOffset, UInt32[] pBuffer, UInt32 dwSize, UInt32 dwChannel);

        /// <summary>
        /// ソフトウェアスキャッタギャザーリード
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <param name="dwOffset">Index0からのオフセット</param>
        /// <param name="pBuffer">スキャッタギャザー構造体</param>
        /// <param name="dwSize">スキャッタギャザーディスクリプタ数</param>
        /// <param name="dwChannel">リードチャンネル(0～1)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_ReadDMASoftScatterGather(IntPtr hMB, UInt32 dwOffset, UInt32[] pBuffer, UInt32 dwSize, UInt32 dwChannel);

        /// <summary>
        /// ソフトウェアスキャッタギャザーライト
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <param name="dwOffset">Index0からのオフセット</param>
        /// <param name="pBuffer">スキャッタギャザー構造体</param>
        /// <param name="dwSize">スキャッタギャザーディスクリプタ数</param>
        /// <param name="dwChannel">ライトチャンネル(0～1)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_WriteDMASoftScatterGather(IntPtr hMB, UInt32 dwOffset, UInt32[] pBuffer, UInt32 dwSize, UInt32 dwChannel);

        /// <summary>
        /// ハードウェアスキャッタギャザーリード
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <param name="dwOffset">Index0からのオフセット</param>
        /// <param name="pBuffer">スキャッタギャザー構造体</param>
        /// <param name="dwSize">スキャッタギャザー構造体要素数</param>
        /// <param name="dwChannel">リードチャンネル(0～1)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_ReadDMAHardScatterGather(IntPtr hMB, UInt32 dwOffset, UInt32[] pBuffer, UInt32 dwSize, UInt32 dwChannel);

        /// <summary>
        /// ハードウェアスキャッタギャザーライト
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <param name="dwOffset">Index0からのオフセット</param>
        /// <param name="pBuffer">スキャッタギャザー構造体</param>
        /// <param name="dwSize">スキャッタギャザー構造体要素数</param>
        /// <param name="dwChannel">ライトチャンネル(0～1)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_WriteDMAHardScatterGather(IntPtr hMB, UInt32 dwOffset, UInt32[] pBuffer, UInt32 dwSize, UInt32 dwChannel);

        /// <summary>
        /// ドアベルマスクパターン情報を取得する
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <param name="pdwMaskPattern">マスクパターン入力値</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_GetDoorBellMask(IntPtr hMB, out UInt32 pdwMaskPattern);

        /// <summary>
        /// ドアベルマスクパターン情報を設定する
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <param name="dwMaskPattern">マスクするドアベルのbit</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_SetDoorBellMask(IntPtr hMB, UInt32 dwMaskPattern);

        /// <summary>
        /// ドアベル情報を発行する
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <param name="dwMailBoxIndex">設定するMailBox値</param>
        /// <param name="dwMailBoxValue">対応するMailBox値</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_NotifyDoorBell(IntPtr hMB, UInt32 dwMailBoxIndex, UInt32 dwMailBoxValue);

        /// <summary>
        /// ドアベル情報を受信する
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <param name="dwDoorBellPattern">ドアベル情報入力値</param>
        /// <param name="pdwDoorBellValue">受信したドアベル情報</param>
        /// <param name="MailBox">受信したMailBox値を格納する構造体</param>
        /// <param name="dwTimeout">タイムアウト値[ms]</param>
        /// <returns>成功したらtrue</returns>
        /// <remarks>dwTimeoutにUInt32.MaxValueを指定した場合は無限待ちになる</remarks>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_WaitDoorBell(IntPtr hMB, UInt32 dwDoorBellPattern, out UInt32 pdwDoorBellValue, out MB_MAILBOXINFO MailBox, UInt32 dwTimeout);

        /// <summary>
        /// PCIブリッジレジスタを読み込む
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <param name="dwOffset">リード元のIndexNoからのオフセット</param>
        /// <param name="pdwReadedValue">取得値</param>
        /// <param name="dwDataBitWidth">データビット幅(MB_DATA_BIT_WIDTH_8/16/32)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_ReadPCIBridgeRegister(IntPtr hMB, UInt32 dwOffset, out UInt32 pdwReadedValue, UInt32 dwDataBitWidth);

        /// <summary>
        /// PCIブリッジレジスタを書き込む
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <param name="dwOffset">設定先のIndexNoからのオフセット</param>
        /// <param name="dwWriteValue">設定値</param>
        /// <param name="dwDataBitWidth">データビット幅(MB_DATA_BIT_WIDTH_8/16/32)</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_WritePCIBridgeRegister(IntPtr hMB, UInt32 dwOffset, UInt32 dwWriteValue, UInt32 dwDataBitWidth);

        /// <summary>
        /// コールバック関数の呼び出し条件を取得する
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <param name="pdwMaskPattern">マスクパターン</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_GetCallBackMask(IntPtr hMB, out UInt32 pdwMaskPattern);

        /// <summary>
        /// コールバック関数の呼び出し条件を設定する
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <param name="dwMaskPattern">マスクパターン</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_SetCallBackMask(IntPtr hMB, UInt32 dwMaskPattern);

        /// <summary>
        /// 割り込みイベントを待つ
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <param name="dwEventPattern">待つイベントのパターン</param>
        /// <param name="pdwEventPattern">イベント発生時のイベントパターン</param>
        /// <param name="ParamInfo">イベントパラメータ情報</param>
        /// <param name="dwTimeout">タイムアウト値</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_WaitInterruptEvent(IntPtr hMB, UInt32 dwEventPattern, out UInt32 pdwEventPattern, out MB_EVENTPARAMINFO ParamInfo, UInt32 dwTimeout);

        /// <summary>
        /// MailBoxの情報を取得する
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <param name="pDriverInfo">取得情報構造体</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_GetDriverInfo(IntPtr hMB, out MB_DRIVERINFO pDriverInfo);

        /// <summary>
        /// PCIBridgeの動作情報を取得する
        /// </summary>
        /// <param name="hMB">ボードハンドル</param>
        /// <param name="pDebugInfo">動作情報構造体</param>
        /// <returns>成功したらtrue</returns>
        [DllImport("nsamb.dll")]
        public static extern Boolean MB_GetDebugInfo(IntPtr hMB, out MB_DEBUGINFO pDebugInfo);

        /// <summary>
        /// MailBox内部で発生した最後のエラー値を取得する
        /// </summary>
        /// <returns>最後に発生したエラー値</returns>
        [DllImport("nsamb.dll")]
        public static extern UInt32 MB_GetLastError();
        #endregion
    }
}
