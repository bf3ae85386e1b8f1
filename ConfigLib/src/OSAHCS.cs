/*
 * Wraps the native OSAHCS library for the configuration code. One lazily created shared instance
 * opens a service handle in its constructor, every public method passes that handle to the
 * matching native call, and the finalizer closes it. Callers switch inter-server communication
 * between the suspended and resumed states, read the measurement unit information or the last
 * native error number, and reset the FRAM calibration data. No wrapper here resumes or suspends
 * around its own call, so each call runs in whatever state the caller last set.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LogWrapper;

namespace ConfigLib
{
    /// <summary>
    /// コンフィグレーションからのOSAHCSアクセス管理クラス
    /// </summary>
    public class OSAHCS
    {
        #region 構造体定義

        /// <summary>
        /// 測定ユニット情報構造体
        /// </summary>
        public struct OSAHCS_OPT_UNIT_INFO
        {
            /// <summary>
            /// The struct has no layout attribute, so it gets the default sequential layout. Each
            /// string is an inline fixed buffer of SizeConst characters, marshalled as ANSI by
            /// default. Field order and sizes must match the native structure, or the native code
            /// will fill the wrong fields.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szMainUnitName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
            public string szMainUnitType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
            public string szMainInitSerial;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szSldUnitName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
            public string szSldUnitType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
            public string szSldUnitSerial;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szOptUnitName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
            public string szOptUnitType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
            public string szOptUnitSerial;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string szOptUnitFarmVersion;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string szOptUnitFarmDate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string szOptUnitFpgaVersion;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string szOptUnitFpgaData;
            /// <summary>
            /// The one numeric field comes after all thirteen string buffers, so its offset depends
            /// on the sum of their sizes.
            /// </summary>
            public uint nOptUnitCpldVersion;
        }

        #endregion
        #region 関数定義
        /// <summary>
        /// 環境関数公開期関数読出し
        /// </summary>
        /// <returns>ハンドル</returns>
        [DllImport("OSAHCS.dll")]
        private static extern IntPtr OSAHCS_SysServiceOpen();
        /// <summary>
        /// 環境関数公開期関数削除
        /// </summary>
        /// <param name="hOSAHCS">ハンドル</param>
        /// <returns>サブサーバー間通信を停止状態で公開期関数の削除の有無</returns>
        [DllImport("OSAHCS.dll")]
        private static extern bool OSAHCS_SysServiceSuspend(IntPtr hOSAHCS);
        /// <summary>
        /// 環境関数公開期関数削除
        /// </summary>
        /// <param name="hOSAHCS">ハンドル</param>
        /// <returns>サブサーバー間通信を再開状態で公開期関数を呼出の有無</returns>
        [DllImport("OSAHCS.dll")]
        private static extern bool OSAHCS_SysServiceResume(IntPtr hOSAHCS);
        /// <summary>
        /// 環境関数公開期関数削除
        /// </summary>
        /// <param name="hOSAHCS">ハンドル</param>
        /// <returns>オープン済みの環境関数公開期関数を読取る有無</returns>
        [DllImport("OSAHCS.dll")]
        private static extern bool OSAHCS_SysServiceClose(IntPtr hOSAHCS);
        /// <summary>
        /// 環境関数処理期関数XXを決定し連続で呼出す関数1
        /// </summary>
        /// <param name="hOSAHCS">ハンドル</param>
        /// <param name="pHardInfo">測定ユニット情報</param>
        /// <returns>処理結果</returns>
        [DllImport("OSAHCS.dll")]
        private static extern bool OSAHCS_ComReadHardwareInformation(IntPtr hOSAHCS, ref OSAHCS_OPT_UNIT_INFO pHardInfo);
        /// <summary>
        /// エラー情報取得関数
        /// </summary>
        /// <param name="hOSAHCS">ハンドル</param>
        /// <param name="unErrorNo">エラー情報</param>
        /// <returns>取得結果</returns>
        [DllImport("OSAHCS.dll")]
        private static extern bool OSAHCS_ComGetLastError(IntPtr hOSAHCS, ref uint unErrorNo);
        /// <summary>
        /// FRAMキャリブレーション情報初期化関数
        /// </summary>
        /// <param name="hOSAHCS">ハンドル</param>
        /// <returns>処理結果</returns>
        [DllImport("OSAHCS.dll")]
        private static extern bool OSAHCS_InitializeFRAM(IntPtr hOSAHCS);
        #endregion
        #region 変数宣言
        //----- < private > -----
        /// <summary>
        /// ハンドル値
        /// </summary>
        private IntPtr m_hOSAHCS = IntPtr.Zero;
        /// <summary>
        /// インスタンス
        /// </summary>
        private static OSAHCS m_Instance;
        #endregion

        #region 外部/公開メソッド
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private OSAHCS()
        {
            // ハンドル値を取得
            this.m_hOSAHCS = OSAHCS_SysServiceOpen(); 
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~OSAHCS()
        {
            // ハンドル値が確保済みですか
            if (this.m_hOSAHCS != IntPtr.Zero)
            {
                // ハンドルを開放する
                OSAHCS_SysServiceClose(this.m_hOSAHCS); 
            }
        }

        /// <summary>
        /// クラスのプロパティ
        /// </summary>
        public static OSAHCS Instance
        {
            // The instance is created on first access and kept in a static field, so the handle
            // stays open as long as that reference lives; the finalizer runs only after the
            // instance is collected.
            get
            {
                // Locking on the type object makes concurrent first accesses create a single
                // instance, so the service is opened only once.
                lock (typeof(OSAHCS))
                {
                    if (OSAHCS.m_Instance == null)
                    {
                        // The result of the open call is stored even when it is IntPtr.Zero. Later
                        // calls then pass a zero handle, and the finalizer skips the close for it.
                        OSAHCS.m_Instance = new OSAHCS();
                    }
                }
                // Reading the field after the lock is released works because the field is assigned
                // only once, inside the lock.
                return OSAHCS.m_Instance;
            }
        }

        /// <summary>
        /// サブサーバー間通信を停止状態へ移行する
        /// </summary>
        /// <returns>処理結果</returns>
        public bool SysServiceSuspend()
        {
            // 処理を開始する
            return OSAHCS_SysServiceSuspend(m_hOSAHCS);
        }

        /// <summary>
        /// サブサーバー間通信を再開状態へ移行する
        /// </summary>
        /// <returns>処理結果</returns>
        public bool SysServiceResume()
        {
            // 処理を開始する
            return OSAHCS_SysServiceResume(m_hOSAHCS);
        }

        /// <summary>
        /// 測定ユニット情報を取得する
        /// </summary>
        /// <param name="pHardInfo">測定ユニット情報</param>
        /// <returns>処理結果</returns>
        public bool ComReadHardwareInformation(ref OSAHCS_OPT_UNIT_INFO pHardInfo)
        {
            // The caller's struct is passed by reference and filled in place by the native call.
            // The bool return marshals as a 4-byte Win32 BOOL, and false reports a failed read.
            return OSAHCS_ComReadHardwareInformation(this.m_hOSAHCS, ref pHardInfo);
        }

        /// <summary>
        /// エラー情報取得
        /// </summary>
        /// <param name="unErrorNo">エラー情報</param>
        /// <returns>取得結果</returns>
        public bool ComGetLastError(ref uint unErrorNo)
        {
            // The number arrives through the ref argument; the return value only reports whether
            // it could be fetched, so the number is meaningful only when true comes back.
            return OSAHCS_ComGetLastError(this.m_hOSAHCS, ref unErrorNo);
        }

        /// <summary>
        /// FRAMキャリブレーション情報初期化関数
        /// </summary>
        /// <returns>処理結果</returns>
        public bool InitializeFRAM()
        {
            // 処理を開始する
            return OSAHCS_InitializeFRAM(m_hOSAHCS);
        }
        #endregion
    }
}
