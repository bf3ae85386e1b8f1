using System;

namespace DCNTL.Library
{
    //
    // %%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%
    // %/// 基礎
    // %%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%

    /// <summary>
    /// TRUEFALSE
    /// </summary>
    [Serializable]
    public enum TRUE_FALSE
    {
        FALSE = 0
        , TRUE = 1
    }

    /// <summary>
    /// 製品情報各値の文字列長を定義
    /// </summary>
    [Serializable]
    public enum PRODUCT
    {
        ARTICLE_NAME_LEN = 32
        , MODEL_NAME_LEN = 24
        , CLASSIF_LEN = 24
        , SERIAL_NUM_LEN = 24

        , VENDOR_ID_LEN = 16
        , PRODUCT_ID_LEN = 16
        , USB_SERIAL_NUMBER_LEN = 16
    }

    /// <summary>
    /// ライセンス値の定義
    /// </summary>
    [Serializable]
    public enum LICENSE
    {
        TOTAL_MAX = 100, // [1ビットを一つの商品コードに対応させ、合計100の商品の保持可能]

        /// <summary>
        /// 製造番号の文字列長
        /// </summary>
        SERIAL_NUM_LEN = 24,

        /// <summary>
        /// 機種名の文字列長
        /// </summary>
        MODEL_NAME_LEN = 32,

        /// <summary>
        /// 品名の文字列長
        /// </summary>
        NAME_LEN = 56,

        /// <summary>
        /// ライセンス取得したSgwaveFPGAのバージョン文字列長
        /// </summary>
        SGWAVE_VER_LEN = 16
    }

    /// <summary>
    /// オプションの定義
    /// </summary>
    [Serializable]
    public enum OPTION
    {
        TOTAL_MAX = 100, // [1ビットを一つの商品コードに対応させ、合計100の商品の保持可能]

        /// <summary>
        /// 機種名
        /// </summary>
        MODEL_NAME_LEN = 24,

        /// <summary>
        /// 品名
        /// </summary>
        NAME_LEN = 56
    }

    /// <summary>
    /// 校正調整RBW設定値構造体
    /// </summary>
    public struct OPT_CAL_RBW_MINMAX
    {
        /// [校正・調整値取得・設定用定義]
        public short[] stResoCode; ///<RBW時のResoCode
    }
    /// <summary>
    /// Indexed in order waveband, then min/max entry, then ResoCode. A default instance holds null
    /// arrays until they are allocated.
    /// </summary>
    public struct OPT_CAL_RBW_WAVEBAND
    {
        /// [校正・調整値取得・設定用定義]
        public OPT_CAL_RBW_MINMAX[] stMinMax;
    }
    public struct OPT_CAL_RBW_INFO
    {
        /// [校正・調整値取得・設定用定義]
        public OPT_CAL_RBW_WAVEBAND[] stWaveBand;
    }

    /// <summary>
    /// SGコンペンセーションのインデックス定義(共通)
    /// </summary>
    [Serializable]
    public enum SG_COMP_COMMON_INDEX : int
    {
        /// <summary>
        /// Each value is where its group starts in SG_COMP_UNIQ_INDEX: amp balance takes 0–6,
        /// orthogonal 7–13, carrier leak 14–15, step att 16–17 and ALC att 18–19. Changing either
        /// enum's layout breaks this match.
        /// </summary>
        enCompAmpBalance = 0
        , enCompOrthogonal = 7
        , enCompCarrierLeak = 14
        , enCompStepAtt = 16
        , enCompAlcAtt = 18
    }

    /// <summary>
    /// SGコンペンセーションのインデックス定義(個別)
    /// </summary>
    [Serializable]
    public enum SG_COMP_UNIQ_INDEX : int
    {
        /// <summary>
        /// Members count up from 0 with no gaps, so each group's first member equals the common
        /// index, e.g. enCompCarrierLeak1 = 14. enMaxCount is 20, the number of entries.
        /// </summary>
        enCompAmpBalance1 = 0
        , enCompAmpBalance2
        , enCompAmpBalance3
        , enCompAmpBalance4
        , enCompAmpBalance5
        , enCompAmpBalance6
        , enCompAmpBalance7
        , enCompOrthogonal1
        , enCompOrthogonal2
        , enCompOrthogonal3
        , enCompOrthogonal4
        , enCompOrthogonal5
        , enCompOrthogonal6
        , enCompOrthogonal7
        , enCompCarrierLeak1
        , enCompCarrierLeak2
        , enCompStepAtt1
        , enCompStepAtt2
        , enCompAlcAtt1
        , enCompAlcAtt2
        , enMaxCount
    }

    //
    // %%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%
    // %/// 設定
    // %%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%
    /// <summary>
    /// 設定のビット指定
    /// </summary>
    [Flags]
    public enum INFO_CLASSIF : int
    {
        // The names the callers use for these values.
        FILE_INFO_NEW = enINFO_CLASSIF_NOTHING,
        /// <summary>
        /// The unnumbered second member takes the value 1. The same holds for the flag enums below.
        /// </summary>
        enINFO_CLASSIF_NOTHING = 0x00,
        enINFO_CLASSIF_THERE_IS
    }
    [Flags]
    public enum INFO_COLOR : int
    {
        // The names the callers use for these values.
        COLOR_NORMAL = enCOLOR_INFO_NORMAL, COLOR_REVERSE = enCOLOR_INFO_REVERS, Normal = enCOLOR_INFO_NORMAL, Invert = enCOLOR_INFO_REVERS,
        enCOLOR_INFO_NORMAL = 0x00,
        enCOLOR_INFO_REVERS
    }
    [Flags]
    public enum INFO_SOUND : int
    {
        // The names the callers use for these values.
        INFO_SOUND_OFF = enSOUND_INFO_OFF, INFO_SOUND_ON = enSOUND_INFO_ON, Off = enSOUND_INFO_OFF, On = enSOUND_INFO_ON,
        enSOUND_INFO_OFF = 0x00,
        enSOUND_INFO_ON
    }
    [Flags]
    public enum STORING_PLACE : int
    {
        // The names the callers use for these values.
        STORING_PLACE_USB = enSTORING_PLACE_USB, STORING_PLACE_STORAGE = enSTORING_PLACE_HD,
        enSTORING_PLACE_USB = 0x00,
        enSTORING_PLACE_HD
    }

    /// <summary>
    /// Unlike the enums around it, 0 here means ON and 1 means OFF.
    /// </summary>
    [Flags]
    public enum MAINTENANCE_MODE : int
    {
        // The names the callers use for these values.
        MT_MODE_ON = enMAINTENANCE_MODE_ON, MT_MODE_OFF = enMAINTENANCE_MODE_OFF,
        enMAINTENANCE_MODE_ON = 0x00,
        enMAINTENANCE_MODE_OFF
    }

    [Flags]
    public enum PICTURE_CLASSIF : int
    {
        // The names the callers use for these values.
        BITMAPS = enPICTURE_CLASSIF_BMP, PNG = enPICTURE_CLASSIF_PNG,
        enPICTURE_CLASSIF_BMP = 0x00,
        enPICTURE_CLASSIF_PNG
    }

    [Flags]
    public enum FILE_NAMING_RULE : int
    {
        // The names the callers use for these values.
        FILE_NAMING_RULE_NUMBER = enFILE_NAMING_RULE_DATA_NUM, SRM_RULE = enFILE_NAMING_RULE_DATA_NUM, AUTO_ASSIGN = enFILE_NAMING_RULE_DATA_NUM,
        FILE_NAMING_RULE_ARBITRARY_NAME = enFILE_NAMING_RULE_ARBITRARINESS,
        enFILE_NAMING_RULE_DATA_NUM = 0x00,
        enFILE_NAMING_RULE_ARBITRARINESS
    }

    /// @brief  フィルタオプション
    /// <remarks>ビット指定</remarks>
    [Serializable]
    public enum OPTIONSWITCH_INDEX
    {
        // The names the callers use for these values.
        OPTION_OFF = OFF, OPTION_ON = ON, OPTION_DUMMY_OFF = NoDispOFF, OPTION_DUMMY_ON = NoDispON,
        /// <summary>
        /// LENGTH is 4, the number of states before it, so it can size arrays.
        /// </summary>
        OFF = 0,
        ON,
        NoDispOFF,
        NoDispON,
        LENGTH,
    }


    /// <summary>
    /// NORアドレス
    /// </summary>
    [Serializable]
    public enum FLASH_ROM_BLOCK
    {
        /// <summary>
        /// Blocks are 0x10000 (64 KiB) apart, so block n starts at n × 0x10000. For example, BA13
        /// starts at 0x130000.
        /// </summary>
        enFLASH_ROM_BLOCK_BA0   = 0x00000
        , enFLASH_ROM_BLOCK_BA1 = 0x10000
        , enFLASH_ROM_BLOCK_BA2 = 0x20000
        , enFLASH_ROM_BLOCK_BA3 = 0x30000
        , enFLASH_ROM_BLOCK_BA4 = 0x40000
        , enFLASH_ROM_BLOCK_BA13 = 0x130000
    }


    //
    // %%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%
    // %/// マッチング
    // %%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%%
    /// <summary>
    /// 外部局発周波数バンド
    /// </summary>
    [Serializable]
    public enum E_FREQ_BAND
    {
        CAL_FREQ_BAND_0L = 0,
        CAL_FREQ_BAND_0,
        CAL_FREQ_BAND_1_MINUS_L,
        CAL_FREQ_BAND_1_MINUS,
        CAL_FREQ_BAND_1_PLUS,
        CAL_FREQ_BAND_2_MINUS,
        CAL_FREQ_BAND_2_PLUS
    }

    /// <summary>
    /// IF周波数系RES_VATT補正帯域
    /// </summary>
    [Serializable]
    public enum IF_FREQ_RES_VATT_INDEX
    {
        /// <summary>
        /// The index equals the dB step, so 11 entries cover 0 to 10 dB.
        /// </summary>
        CAL_IF_FREQ_RES_VATT_00_DB = 0, /// 0dB 帯域
        CAL_IF_FREQ_RES_VATT_01_DB,     /// 1dB 帯域
        CAL_IF_FREQ_RES_VATT_02_DB,     /// 2dB 帯域
        CAL_IF_FREQ_RES_VATT_03_DB,     /// 3dB 帯域
        CAL_IF_FREQ_RES_VATT_04_DB,     /// 4dB 帯域
        CAL_IF_FREQ_RES_VATT_05_DB,     /// 5dB 帯域
        CAL_IF_FREQ_RES_VATT_06_DB,     /// 6dB 帯域
        CAL_IF_FREQ_RES_VATT_07_DB,     /// 7dB 帯域
        CAL_IF_FREQ_RES_VATT_08_DB,     /// 8dB 帯域
        CAL_IF_FREQ_RES_VATT_09_DB,     /// 9dB 帯域
        CAL_IF_FREQ_RES_VATT_10_DB      /// 10dB 帯域
    }
}
