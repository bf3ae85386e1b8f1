/*
 * Shared constants and interop layouts for the measurement library. It holds numeric ID ranges for
 * messages (from 35, capped at 84), parameters (from 101, capped at 200) and remote commands (from
 * 1200, capped at 1250), plus status and callback codes for measuring, analysis and digitizing. It
 * also holds value structs for replay settings and code-domain results. Nothing here executes:
 * other code exchanges these numbers, so inserting a member mid-enum renumbers every implicit
 * member after it. Some structs carry marshalling attributes that fix how strings and bools are
 * laid out when passed to native code.
 */
namespace AppLibBase
{
    //------------------------------------------------------------------
    #region	Message ID
    public enum BaseMessageID : long
    {
        /// <summary>
        /// Later members take implicit values counting up by one, so MSG_PREAMP_DISABLE is 36 and
        /// MSG_NOSUPPORT_CAPTURESAMPLE is 56; a line inserted here shifts every ID below it.
        /// </summary>
        MSG_CARRIER_FREQ_DISABLE = 35,
        MSG_PREAMP_DISABLE,
        MSG_SG_MARKER_DISABLE,

        MSG_UNDEF_FORMAT_ERR,

        MSG_SAVEFILE_NUMBER_LIMIT,
        MSG_WRITE_ERROR,
        MSG_FILE_NOT_FOUND,

        MSG_CAPTURETIME_AUTO,
        MSG_CAPTURETIME_MANUAL,
        MSG_CAPTURETIME_MANUAL_STORAGE,

        MSG_UNMEASUREMENT_DISABLE,
        MSG_MEASUREMENT_DISABLE,
        MSG_DIGITIZE_DISABLE,
        MSG_STORAGE_DISABLE,
        MSG_SELECTED_ITEM_EMPTY,

        MSG_REPLAY_DISABLE,
        MSG_NO_REPLAY_DISABLE,
        MSG_NOSUPPORT_SPANFREQ,
        MSG_NOSUPPORT_SAMPLINGCLOCK,
        MSG_NOSUPPORT_IQREVERSE,
        MSG_NOSUPPORT_TERMINAL,
        MSG_NOSUPPORT_CAPTURESAMPLE,

        /// <summary>
        /// MSG_ID_TERM lands on 57 while MSG_ID_MAX is pinned at 84, so more than 27 new messages
        /// would push TERM past MAX.
        /// </summary>
        MSG_ID_TERM,
        MSG_ID_MAX = 84,
    }
    #endregion

    #region	Parameter ID
    public enum BaseParamID : long
    {
        /// <summary>
        /// Numbering runs up from 101, so PARAM_CARRIER_FREQ is 107 and PARAM_REPLAY_INTERNAL_GAIN
        /// is 150.
        /// </summary>
        PARAM_MEAS_STATUS = 101,
        PARAM_MEAS_MODE,
        PARAM_WARM_UP_DISP,
        PARAM_REF_CLOCK_DISP,
        PARAM_ACP_TARGET,
        PARAM_OBW_TARGET,
        PARAM_CARRIER_FREQ,
        PARAM_REAL_INPUT_LEVEL,
        PARAM_INPUT_LEVEL,
        PARAM_PRE_AMP_ONOFF,
        PARAM_INPUT_LEVEL_ONOFF,
        PARAM_INPUT_LEVEL_OFFSET,
        PARAM_STORAGE_MODE,
        PARAM_STORAGE_COUNT,
        PARAM_MARKER,
        PARAM_TRIGGER_SWITCH,
        PARAM_TRIGGER_SOURCE,
        PARAM_TRIGGER_SLOPE,
        PARAM_TRIGGER_DELAY,
        PARAM_REFERENCE_LEVEL,
        PARAM_SAVE_AS_TYPE,
        PARAM_TRIGGER_LEVEL_VIDEO,
        PARAM_TRIGGER_LEVEL_WIDE_IF_VIDEO,
        PARAM_CAPTURE_TIME,
        PARAM_CAPTURE_TIME_LENGTH,
        PARAM_DIGITIZE_DEVICE,
        PARAM_DIGITIZE_FILENAME,
        PARAM_OUTPUT_RATE,
        PARAM_DIGITIZE_PROGRESS,
        PARAM_REPLAY_STATUS,
        PARAM_REPLAY_ERROR_INFO,
        PARAM_REPLAY_CONDITION,
        PARAM_REPLAY_DEVICE,
        PARAM_REPLAY_APPLICATION,
        PARAM_REPLAY_SELECT_FILE,
        PARAM_REPLAYING_DEVICE,
        PARAM_REPLAYING_APPLICATION,
        PARAM_REPLAYING_CORRECTION,
        PARAM_FREQ_SPAN,
        PARAM_REFERENCE_POS,
        PARAM_PRE_SAMPLING_POINT,
        PARAM_POST_SAMPLING_POINT,
        PARAM_APP_FRAME,
        PARAM_CAPTURE_SAMPLE,
        PARAM_CONVERTED_CAPTURE_SAMPLE,
        PARAM_CONVERTED_REFERENCE_POS,
        PARAM_CONVERTED_PRE_SAMPLING_POINT,
        PARAM_CONVERTED_POST_SAMPLING_POINT,
        PARAM_REPLAY_FORMAT,
        PARAM_REPLAY_INTERNAL_GAIN,

        /// <summary>
        /// PARAM_ID_TERM resolves to 151; PARAM_ID_MAX stays 200 however many members precede it.
        /// </summary>
        PARAM_ID_TERM,
        PARAM_ID_MAX = 200,
    }
    #endregion
    #region Remote ID

    public enum BaseRemoteID : long
    {
        /// <summary>
        /// Counts up from 1200, so REMOTE_READ_EVM is 1217 and REMOTE_REPLAY_INFO_EXTREF is 1237.
        /// </summary>
        REMOTE_INIT_CONT = 1200,
        REMOTE_INIT_MODE_SING,
        REMOTE_INIT_MODE_CONT,
        REMOTE_INIT,
        REMOTE_CONF_ACP,
        REMOTE_CONF_FFT_ACP,
        REMOTE_CONF_SWEP_ACP,
        REMOTE_CONF_SEM,
        REMOTE_CONF_FFT_SEM,
        REMOTE_CONF_SWEP_SEM,
        REMOTE_CONF_OBW,
        REMOTE_CONF_FFT_OBW,
        REMOTE_CONF_SWEP_OBW,
        REMOTE_TRIG_SOUR,
        REMOTE_TRIG_SLOP,
        REMOTE_INIT_EVM,
        REMOTE_FETC_EVM,
        REMOTE_READ_EVM,
        REMOTE_MEAS_EVM,
        REMOTE_STAT_ERR,
        REMOTE_SAVE_ALL_RESULT_DATA,
        REMOTE_SYSMEAS_END,
        REMOTE_CAPTURE_TIME,
        REMOTE_CAPTURE_TIME_LENGTH,
        REMOTE_DIGITIZE_START,
        REMOTE_DIGITIZE_STOP,
        REMOTE_REANALYSIS_START,
        REMOTE_REPLAY_START,
        REMOTE_REPLAY_STOP,
        REMOTE_REPLAY_INFO,
        REMOTE_REPLAY_INFO_STATE,
        REMOTE_REPLAY_INFO_FILE,
        REMOTE_REPLAY_INFO_DEVICE,
        REMOTE_REPLAY_INFO_APP,
        REMOTE_REPLAY_INFO_COND,
        REMOTE_REPLAY_INFO_ERROR,
        REMOTE_REPLAY_INFO_CORR,
        REMOTE_REPLAY_INFO_EXTREF,


        /// <summary>
        /// REMOTE_ID_TERM is 1238 against a fixed REMOTE_ID_MAX of 1250, so adding more than twelve
        /// commands above would put TERM beyond MAX.
        /// </summary>
        REMOTE_ID_TERM,
        REMOTE_ID_MAX = 1250,
    }

    #endregion
    #region Trace Info

    // 波形の情報
    // 時間軸波形下のグラフ目盛り間隔指定引数enum
    public enum GRAPH_KIND
    {
        /// <summary>
        /// POWER is 0, so an unassigned GRAPH_KIND field reads as POWER.
        /// </summary>
        POWER,
        ERROR,
        OTHER
    }

    /// <summary>
    /// Takes and returns nothing, so any data the drawing needs must reach the target through its
    /// own object or captured variables.
    /// </summary>
    public delegate void DrawUnderScaleDelegate();

    /// <summary>
    /// Has the (sender, EventArgs) shape of the standard handler but is its own delegate type, so
    /// an EventHandler instance cannot be assigned to it directly.
    /// </summary>
    public delegate void ScaleEnableChangedEventHandler(object sender, System.EventArgs e);
    #endregion
    #region Measurement

    /// <summary>
    /// 測定時のコールバックイベント
    /// </summary>
    [System.FlagsAttribute()]
    public enum MEAS_CALLBACK_TYPE
    {
        /// <summary>
        /// Members are consecutive codes 0 through 5 rather than single bits; ANALYSIS_COMPLETE is
        /// 0, the value a default field holds.
        /// </summary>
        ANALYSIS_COMPLETE,       // アナライズ完了
        ANALYSIS_ERROR,          // アナライズエラー発生
        UPDATE_MEASURE_STATUS,   // 測定状態が更新した
        UPDATE_DISPLAY,          // 画面描画が必要
        UPDATE_REFERENCE_INFO,   // リファレンス表示が更新した
        TERM
    };

    /// <summary>
    /// 測定状態
    /// </summary>
    [System.FlagsAttribute()]
    public enum MEAS_MEASURE_STATUS
    {
        /// <summary>
        /// IDLE is 0, ERROR is 3 and TERM is 4, again consecutive codes and not bit values.
        /// </summary>
        IDLE,			// アイドル
        MEASURING,		// 測定中
        TRIGGER_WAIT,	// トリガ待ち中
        ERROR,			// 測定エラー
        TERM
    };

    /// <summary> 測定結果ステータス</summary>
    [System.FlagsAttribute()]
    public enum MEAS_RESULT_STATUS
    {
        /// <summary>
        /// These are single bits that combine: a result with both a sync error and a level over
        /// holds 0x0006, tested with (status &amp; LEVELOVER) != 0, and DONE (0) means no bit is
        /// set.
        /// </summary>
        DONE		                = 0x0000,	///< エラーなし
        SIGNALABNORMAL              = 0x0001,	///< CODEドメインパワー用
        SYNCERROR	                = 0x0002,	///< Syncエラー
        LEVELOVER	                = 0x0004,	///< 入力レベルオーバー
        REACHEDENDOFWAVEFORMDATA    = 0x0008,	///< リプレイデータ終端に達した
        REPLAYDGZERROR	            = 0x0010,	///< デジタイズエラーなど

        /// <summary>
        /// TERM takes the next free bit, 0x0020.
        /// </summary>
        TERM                        = 0x0020
    };

    // 再解析種類
    [System.FlagsAttribute()]
    public enum MEAS_ANALYSIS_TYPE
    {
        /// <summary>
        /// RECAPTURE is 0, REANALYSIS 1 and TERM 2.
        /// </summary>
        RECAPTURE,
        REANALYSIS,
        TERM
    };
    // Preampの状態
    [System.FlagsAttribute()]
    public enum MEAS_PRE_AMP
    {
        /// <summary>
        /// OFF 0 and ON 1 line up with a 0/1 integer when cast.
        /// </summary>
        OFF,
        ON,
        TERM
    };

    // アナライズ処理種類
    [System.FlagsAttribute()]
    public enum MEAS_READ_PROC_TYPE
    {
        /// <summary>
        /// NORMAL is 0 and so is the default value; CALLBACK is 1.
        /// </summary>
        NORMAL,     // （通常）時間合わせのみ
        CALLBACK,    // 再取込する
    }


    // リプレイ時、Device,Trigger,Freq情報の種類
    [System.FlagsAttribute()]
    public enum MEAS_REFERENCE_INFO
    {
        /// <summary>
        /// The four states take 0 to 3 in order and TERM is 4.
        /// </summary>
        INT_LOCK,
        EXT_LOCK,
        INT_UNLOCK,
        EXT_UNLOCK,
        TERM
    };


    // 測定のパラメータ
    [System.FlagsAttribute()]
    public enum MEAS_SETPARAM_INFO
    {
        /// <summary>
        /// Bit values from 0x01 to 0x20 can be OR-ed to pick several settings at once, e.g.
        /// CARRIER_FREQ | INPUT_LEVEL is 0x0C.
        /// </summary>
        NONE            = 0x00,    // 設定指定なし
        MEASURE_PARAM   = 0x01,	// 測定パラメータを条件ファイルから設定
        ANALYSIS_PARAM  = 0x02,	// 解析パラメータを条件ファイルから設定
        CARRIER_FREQ    = 0x04,	// キャリア周波数
        INPUT_LEVEL     = 0x08,	// 入力レベル
        PRE_AMP         = 0x10,	// プリアンプon/off
        TRIGGER         = 0x20,	// トリガタイプ
        /// <summary>
        /// TERM has no initializer, so it takes TRIGGER + 1 = 0x21, a value with two bits set
        /// rather than a new bit.
        /// </summary>
        TERM
    };
    // トリガスイッチ
    [System.FlagsAttribute()]
    public enum MEAS_TRIGGER_SWITCH
    {
        /// <summary>
        /// OFF 0, ON 1, TERM 2.
        /// </summary>
        OFF,
        ON,

        TERM
    };

    // sxcファイルのパラメータのチェック項目
    public enum intEnabledEnum
    {
        /// <summary>
        /// Casting an integer to this enum does not check it: 2 converts without error but matches
        /// neither member.
        /// </summary>
        int_false = 0x0,
        int_true = 0x1,
    }

    // DIGITIZE_CALLBACK_TYPE
    [System.FlagsAttribute()]
    public enum DIGITIZE_CALLBACK_TYPE
    {
        /// <summary>正常完了</summary>
        DIGITIZER_EVENT_COMPLETE                    = 0x01,

        /// <summary>中断処理完了</summary>
        DIGITIZER_EVENT_CANCEL_COMPLETE             = 0x02,

        /// <summary>中断処理エラー</summary>
        DIGITIZER_EVENT_CANCEL_ERROR                = 0x03,

        /// <summary>デジタイズファイルのOPENで異常発生</summary>
        DIGITIZER_EVENT_FILE_OPEN_ERROR             = 0x04,

        /// <summary>デジタイズファイルのCLOSEで異常発生</summary>
        DIGITIZER_EVENT_FILE_CLOSE_ERROR            = 0x05,

        /// <summary>デジタイズファイルへの書込みで異常発生</summary>
        DIGITIZER_EVENT_FILE_WRITE_ERROR            = 0x06,

        /// <summary>読込み処理中に設定変更が発生</summary>
        DIGITIZER_EVENT_SETPARAM_DURING_READ_WAVE   = 0x07,

        /// <summary>デジタイズパラメータ設定で異常</summary>
        DIGITIZER_EVENT_PARAM_ERROR                 = 0x08,

        /// <summary>SAにサービス要求で異常</summary>
        DIGITIZER_EVENT_SA_SERVICE_ERROR            = 0x09,

        /// <summary>読み込みに一時配列作成で異常</summary>
        DIGITIZER_EVENT_READAREA_CREATE_ERROR       = 0x0a,

        /// <summary>デジタイズファイルへの書込み量が空き容量をオーバー</summary>
        DIGITIZER_EVENT_FREE_DISK_SIZE_ERROR        = 0x0b,

        /// <summary>経過時間通知</summary>
        DIGITIZER_EVENT_PROGRESS                    = 0x0c,

        /// <summary>
        /// The two reserved codes occupy 0x0d and 0x0e, keeping TERM at 0x0f; codes 0x01 through
        /// 0x0e are contiguous and 0 has no member.
        /// </summary>
        DIGITIZER_EVENT_RESERVED_1                  = 0x0d,

        DIGITIZER_EVENT_RESERVED_2                  = 0x0e,

        TERM                                        = 0x0f
    }

    /// <summary>
    /// 結果ステータス詳細（アナライズに失敗した時）
    /// </summary>
    [System.FlagsAttribute()]
    public enum MEAS_ANALYSIS_ERROR_DETAIL
    {
        /// <summary >トリガー信号はかかるが,信号が評価できない場合に発生</summary >
        SIGNALABNORMAL,
        /// <summary >無信号でトリガで,Syncエラー</summary >
        SYNCERROR,
        /// <summary>
        /// Here SIGNALABNORMAL is 0 and SYNCERROR 1, while MEAS_RESULT_STATUS gives the same names
        /// 0x0001 and 0x0002, so a cast between the two enums does not carry a name across.
        /// </summary>
        TERM
    };

    #endregion
    #region Digitizing

    /// <summary>再解析使用時のプロパティ</summary>
    public struct RESULT_DIGITIZING_INFOMATION
    {
        /// <summary>実際のキャプチャ時間</summary>
        public int lActualCaptureTimeLength;
        /// <summary>実際のキャプチャ開始時間</summary>
        public int lActualCaptureStartTime;
        /// <summary>実際の予備ゲイン</summary>
        public APP_STEPAMP eInternalGain;
        /// <summary>Reサンプリングした場合</summary>
        public bool bReSample;
        /// <summary>リファレンス位置</summary>
        public int lReferencePosition;
        /// <summary>測定ポイント数</summary>
        public int lDataPoint;

    };

    /// <summary>リプレイで変換後の値</summary>
    public struct MEAS_REPLAY_CONVERT_PARAM
    {
        /// <summary>
        /// nSamplingClock is int while the span and sample counts are long; a zero-initialized
        /// instance has every field 0.
        /// </summary>
        public long nSpan;
        public int nSamplingClock;
        public long nReferencePosition;	//Reference Position
        public long nPreCaptureSample;	//Pre CaptureSample
        public long nPostCaptureSample;	//Post CaptureSample
        public long nCaptureSample;		//Capture Sample
    };

    #region デジタイズファイル作成処理で使用する定数値

    /// <summary>ハードニックオプション番号</summary>
    public enum HARD_OPTION
    {
        /// <summary>
        /// Option numbers are sparse (1, 3, 4, 8, 20) and are plain numbers, not bits;
        /// HARD_OPTION_MAX sits at 99 above all of them.
        /// </summary>
        RUBIDIUM                    = 1,
        PRESELECTOR_LOWER_LIMIT_3GHZ= 3,   // MS2690A only option
        WIDEBAND_ANALYSIS_HARDWARE  = 4,
        PREAMP                      = 8,
        VECTOR_SG                   = 20,
        HARD_OPTION_MAX             = 99
    };

    /// <summary>書き込み方法</summary>
    [System.FlagsAttribute()]
    public enum WriteType
    {
        /// <summary>ファイルを新規作成して書き込む尾をする</summary>
        REWRITE,
        /// <summary>先頭に新たに書き込みをする</summary>
        OVERWRITE,
        /// <summary>末尾に新たに書き込みをする</summary>
        CONTINUOUS
    };
    #endregion
    #endregion
    #region リプレイ設定用変数
    /// <summary>
    /// With no StructLayout attribute a C# struct is laid out sequentially, so these fields marshal
    /// in declaration order.
    /// </summary>
    public struct MEAS_SET_PARAMS_REPLAY
    {
        /// <summary>
        /// ByValTStr embeds the path in a fixed 256-character buffer that includes the terminator,
        /// so at most 255 characters pass and a longer path is truncated.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 256)]
        public string strReplayFilePath;
        public APP_DIGITIZE_DATA_TYPE eInputDataFormat;
        public long nInputSpan;
        public int nInputSamplingClock;
        public APP_DIGITIZE_DATA_TYPE eOutputDataFormat;
        public long nOutputSpan;
        public int nOutputSamplingClock;
        public long nTriggerPosition;
        public float fInternalGain;
        public float fIQReference0dBm;
        public long nReferencePosition;
        public long nCaptureSample;
        /// <summary>
        /// A bool struct field without MarshalAs marshals as a 4-byte Win32 BOOL.
        /// </summary>
        public bool  bIQReverse;    // IQ反転
    }
    #endregion

    #region WIDEBAND Analyses

    #region CodeDomain処理用構造体

    /// <summary>
    /// The IntPtr members carry addresses only, with no length of their own, so any read through
    /// them needs an element count such as CodeToalNum or CodeActChan.
    /// </summary>
    public struct WBS_CODEDOMAIN_VALUE
    {
        /// <summary>
        /// UnmanagedType.Bool marshals the flag as a 4-byte value in which any nonzero value means
        /// true.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Bool)]
        public bool	fUpdate;					//	データ更新フラグ

	    public long	CodeToalNum;       //  抽出されたデータ要素数
        public long	CodeActChan;       //  抽出された実際のCODE数

        public System.IntPtr SpreadFactor;      //  拡散率
        public System.IntPtr CodeNumber;        //  コード番号
        public System.IntPtr SignalJudge;       //  *信号判定結果
        public System.IntPtr ModulateType;      //  *変調方式
        public System.IntPtr CodeDomainPwr;     //  *コードドメインパワー
        public System.IntPtr CodeDomainPwrAbs;  //  *絶対パワー
        public System.IntPtr CodeDomainErr;     //  *エラー率
    };

    /// <summary>
    /// Noise is 0, so a zero-filled judge entry reads as Noise.
    /// </summary>
    [System.FlagsAttribute()]
    public enum CodeSignalJudge
    {
        Noise   = 0,    //  雑音
        Signal  = 1     //  信号
    };

    #endregion

    #endregion
}
