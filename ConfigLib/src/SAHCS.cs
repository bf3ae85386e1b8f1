using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LogWrapper;

namespace ConfigLib
{
    /// <summary>
    /// Config向けのSAHCSアクセス管理クラス
    /// </summary>
    public class SAHCS
    {
        #region Enum・構造体定義
        /// <summary>
        /// 外部参照信号切替指示
        /// </summary>
        public enum SAHCS_EXT_REFCLOCK_SWITCH
        {
            /// <summary>
            /// Member order fixes the int values 0, 1 and 2 passed to the native call. Reordering
            /// them changes the meaning sent to SAHCS.dll.
            /// </summary>
            EXT_REFCLOCK_SWITCH_10MHZ,      // 10MHz外部参照入力（10MHz基準信号出力操作）
            EXT_REFCLOCK_SWITCH_13MHZ,      // 13MHz外部参照入力（10MHz基準信号出力操作）
            EXT_REFCLOCK_SWITCH_TERM        // 終端設定
            ,
            // The on/off values the document stores in the common parameter (ON = _1GHz, OFF = _Off).
            OFF = EXT_REFCLOCK_SWITCH_10MHZ, ON = EXT_REFCLOCK_SWITCH_13MHZ, _Off = OFF, _1GHz = ON,
        }

        /// <summary>
        /// 測定ユニット情報構造体
        /// </summary>
        public struct SAHCS_HARD_INFO
        {
            /// <summary>
            /// Field order must match the native struct, since the substructs are marshalled in
            /// sequence.
            /// </summary>
            public SAHCS_INTERFACE_INFO xInterfaceInfo;     // インターフェイス情報
            public SAHCS_MEASURE_INFO xMeasureInfo;         // 測定情報
            public SAHCS_IF_LOCAL_INFO xIfLocalInfo;        // IF LOCAL情報
            public SAHCS_RF_MICRO_INFO xRfMicroInfo;        // RF MICRO情報
        }

        /// <summary>
        /// 測定ユニット情報構造体
        /// </summary>
        public struct SAHCS_IF_LOCAL_INFO
        {
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 ulBoardId;                        // ボード ID
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 ulBoardRevision;                  // ボード リビジョン
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 ulRfFpgaVersion;                  // RF-IF FPGA バージョン情報
        }

        /// <summary>
        /// インターフェイス情報構造体
        /// </summary>
        public struct SAHCS_INTERFACE_INFO
        {
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 ulBoardRevision;                  // ボード リビジョン
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 ulHwcFpgaVersion;                 // HWC FPGAバージョン情報
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 ulControlPldVersion;              // コントロール PLD バージョン情報
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 ulKeyPldVersion;                  // キー PLD バージョン情報
        }

        /// <summary>
        /// 測定ユニット情報構造体
        /// </summary>
        public struct SAHCS_MEASURE_INFO
        {
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 ulBoardId;                        // ボード ID
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 ulBoardRevision;                  // ボード リビジョン
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 ulOptionBoardId;                  // オプションボード ID
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 ulOptionBoardRevision;            // オプションボード リビジョン

            [MarshalAs(UnmanagedType.U4)]
            public UInt32 ulPciFpgaVersion;                 // PCI FPGAバージョン情報
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 ulCoreFpgaVersion;                // コアFPGAバージョン情報

            [MarshalAs(UnmanagedType.U4)]
            public UInt32 ulComDspVersion;                  // COM DSPバージョン情報
        }

        /// <summary>
        /// 測定ユニット情報構造体
        /// </summary>
        public struct SAHCS_RF_MICRO_INFO
        {
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 ulBoardId;                        // ボード ID
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 ulBoardRevision;                  // ボード リビジョン
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 ulRfFpgaVersion;                  // RF MICRO FPGA バージョン情報
        }

        /// <summary>
        /// ユーザ帯域補正情報構造体
        /// </summary>
        public struct SAHCS_USER_CORRECTION
        {
            /// <summary>
            /// The 8-byte frequency comes before the 4-byte level. With default sequential layout,
            /// each array element may be padded to 16 bytes, and the native side must agree.
            /// </summary>
            public Int64 frequency;			// [out] 周波数
            public Int32 level;				// [out] レベル
        }
        #endregion

        #region dll呼び出し定義
        /// <summary>
        /// 環境関数公開期関数読出し
        /// </summary>
        /// <returns>ハンドル</returns>
        [DllImport("SAHCS.dll")]
        private static extern IntPtr SAHCS_SysServiceOpen();
        /// <summary>
        /// 環境関数公開期関数削除
        /// </summary>
        /// <param name="hSAHCS">ハンドル</param>
        /// <returns>サブサーバー間通信を停止状態で公開期関数の削除の有無</returns>
        [DllImport("SAHCS.dll")]
        private static extern bool SAHCS_SysServiceSuspend(IntPtr hSAHCS);
        /// <summary>
        /// 環境関数公開期関数削除
        /// </summary>
        /// <param name="hSAHCS">ハンドル</param>
        /// <returns>サブサーバー間通信を再開状態で公開期関数を呼出の有無</returns>
        [DllImport("SAHCS.dll")]
        private static extern bool SAHCS_SysServiceResume(IntPtr hSAHCS);
        /// <summary>
        /// 環境関数公開期関数削除
        /// </summary>
        /// <param name="hSAHCS">ハンドル</param>
        /// <returns>オープン済みの環境関数公開期関数を読取る有無</returns>
        [DllImport("SAHCS.dll")]
        private static extern bool SAHCS_SysServiceClose(IntPtr hSAHCS);
        /// <summary>
        /// 環境関数処理期関数XXを決定し連続で呼出す関数1
        /// </summary>
        /// <param name="hSAHCS">ハンドル</param>
        /// <param name="pHardInfo">測定ユニット情報</param>
        /// <returns>処理結果</returns>
        [DllImport("SAHCS.dll")]
        private static extern bool SAHCS_ComReadHardwareInformation(IntPtr hSAHCS, ref SAHCS_HARD_INFO pHardInfo);
        /// <summary>
        /// 外部参照信号を切替える
        /// </summary>
        /// <param name="hSAHCS">ハンドル</param>
        /// <param name="eExtRefClockSW">外部参照指示</param>
        /// <returns>処理結果</returns>
        [DllImport("SAHCS.dll")]
        private static extern bool SAHCS_ComSetExternalReferenceSwitch(IntPtr hSAHCS, SAHCS_EXT_REFCLOCK_SWITCH eExtRefClockSW);
        /// <summary>
        /// ユーザ帯域補正機能の設定を行う
        /// </summary>
        /// <param name="hSAHCS">ハンドル</param>
        /// <param name="eExtRefClockSW">true:機能ｏｎ,false:機能ｏｆｆ</param>
        /// <returns>処理結果</returns>
        [DllImport("SAHCS.dll")]
        private static extern bool SAHCS_AppComSetUserCorrectionSwitch(IntPtr hSAHCS, bool eExtRefClockSW);
        /// <summary>
        /// ユーザ帯域補正テーブルのデータ更新をおこなう
        /// </summary>
        /// <param name="hSAHCS">ハンドル</param>
        /// <param name="plCorrectionPoint">ユーザ帯域補正テーブル数</param>
        /// <param name="aCorrectionData">ユーザ帯域補正情報</param>
        /// <returns>処理結果</returns>
        [DllImport("SAHCS.dll")]
        private static extern bool SAHCS_AppComSetUserCorrection(IntPtr hSAHCS, int plCorrectionPoint, SAHCS_USER_CORRECTION[] aCorrectionData);
        #endregion

        #region 変数宣言
        //----- < private > -----
        /// <summary>
        /// ハンドル値
        /// </summary>
        private IntPtr	m_hSAHCS = IntPtr.Zero;
		/// <summary>
		/// インスタンス
		/// </summary>
		private	static SAHCS m_Instance;
        #endregion

        #region 外部/公開メソッド
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private SAHCS() 
		{
			// ハンドル値を取得
			this.m_hSAHCS = SAHCS_SysServiceOpen();				
		}

		/// <summary>
		/// デストラクタ
		/// </summary>
		~SAHCS()
		{
			// ハンドル値が確保済みですか
			if (this.m_hSAHCS != IntPtr.Zero)
			{
				// ハンドルを開放する
				SAHCS_SysServiceClose(this.m_hSAHCS);				
			}
		}

		/// <summary>
		/// クラスのプロパティ
		/// </summary>
		public static SAHCS Instance
		{
			get
			{
				// This is the same single-handle lazy creation as OSAHCS. The open result is not
				// checked.
				lock(typeof(SAHCS))
				{
					if (SAHCS.m_Instance == null)
					{
						SAHCS.m_Instance = new SAHCS();
					}
				}
				return SAHCS.m_Instance;
			}
		}

        /// <summary>
        /// サブサーバー間通信を停止状態へ移行する
        /// </summary>
        /// <returns>処理結果</returns>
        public bool SysServiceSuspend()
        {
            // 処理を開始する
            return SAHCS_SysServiceSuspend(m_hSAHCS);
        }

        /// <summary>
        /// サブサーバー間通信を再開状態へ移行する
        /// </summary>
        /// <returns>処理結果</returns>
        public bool SysServiceResume()
        {
            // 処理を開始する
            return SAHCS_SysServiceResume(m_hSAHCS);
        }

        /// <summary>
        /// 測定ユニット情報を取得する
        /// </summary>
        /// <param name="pHardInfo">測定ユニット情報</param>
        /// <returns>処理結果</returns>
        public bool ComReadHardwareInformation(ref SAHCS_HARD_INFO pHardInfo)
        {
            return SAHCS_ComReadHardwareInformation(this.m_hSAHCS, ref pHardInfo);
        }

        /// <summary>
        /// 外部参照信号を切替える
        /// </summary>
        /// <param name="eExtRefClockSW">外部参照指示</param>
        /// <returns>処理結果</returns>
        public bool ComSetExternalReferenceSwitch(SAHCS_EXT_REFCLOCK_SWITCH eExtRefClockSW)
        {
            return SAHCS_ComSetExternalReferenceSwitch(this.m_hSAHCS, eExtRefClockSW);
        }

        /// <summary>
        /// ユーザ帯域補正機能の設定を行う
        /// </summary>
        /// <param name="bOnOff">true:機能ｏｎ,false:機能ｏｆｆ</param>
        /// <returns>処理結果</returns>
        public bool AppComSetUserCorrectionSwitch(bool bOnOff)
        {
            // サブサーバー間通信を再開する
            if (!this.SysServiceResume())
            {
                return false;
            }

            // 処理を開始する
            if (!SAHCS_AppComSetUserCorrectionSwitch(m_hSAHCS, bOnOff))
            {
                return false;
            }

            // サブサーバー間通信を停止する
            if (!this.SysServiceSuspend())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// ユーザ帯域補正テーブルのデータ更新をおこなう
        /// </summary>
        /// <param name="plCorrectionPoint">ユーザ帯域補正テーブル数</param>
        /// <param name="aCorrectionData">ユーザ帯域補正情報</param>
        /// <returns>処理結果</returns>
        public bool AppComSetUserCorrection(int plCorrectionPoint, SAHCS_USER_CORRECTION[] aCorrectionData)
        {
            // サブサーバー間通信を再開する
            if (!this.SysServiceResume())
            {
                return false;
            }

            // 処理を開始する
            if (!SAHCS_AppComSetUserCorrection(m_hSAHCS, plCorrectionPoint, aCorrectionData))
            {
                return false;
            }

            // サブサーバー間通信を停止する
            if (!this.SysServiceSuspend())
            {
                return false;
            }

            return true;
        }
        #endregion		
    }
}
