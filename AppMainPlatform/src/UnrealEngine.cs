using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace AppMainPlatform
{
    /// <summary>
    /// 応答状態
    /// </summary>
    public enum AckTime
    {
        /// <summary> TimeOut時間(ms) </summary>
        ACKTIMEOUT = 100000,
    }

    /// <summary> ファンクション値を更新後に発生するデリゲート </summary>
    public delegate void AfterFuncDelegate(Int64 Id, Object newvalue);

    /// <summary>
    /// 機能がタイプ変更時に発生するイベントのデリゲート
    /// </summary>
    /// <param name="bEnabled">変更後の機能の有効/無効フラグ</param>
    public delegate void AppEnableChangeEventHandler(Boolean bEnabled);

    /// <summary> Application Managerの状態 </summary>
    [Flags]
    public enum AppMgrStatEnum
    {
        /// <summary> 接続</summary>
        Connected,
        /// <summary> 非接続</summary>
        NoConnected,
    };

    /// <summary>
    /// アプリケーションタイトルの変更時に発生するイベントのデリゲート
    /// </summary>
    /// <param name="newValue">変更後のアプリケーションタイトル</param>
    public delegate void AppliTitleChangeEventHandler(String newValue);

    /// <summary> ファンクション値を更新前に発生するデリゲート </summary>
    public delegate Boolean BeforeFuncDelegate(Int64 Id, Object newvalue);

    /// <summary> ボタンアクション発生時に返却されるデリゲート </summary>
    public delegate Boolean BtnDelegate(Int64 count);

    /// <summary> ボタンタイプ定義 </summary>
    public enum ButtonType
    {
        /// <summary> 未定義</summary>
        BUTTON_TYPE_NON,
        /// <summary> 実行ボタン</summary>
        BUTTON_TYPE_EXECUTE,
        /// <summary> ラジオボタン形式選択</summary>
        BUTTON_TYPE_RADIO,
        /// <summary> 次メニュー遷移ボタン(固定)</summary>
        BUTTON_TYPE_NEXT_MENU,
        /// <summary> 前メニュー遷移ボタン(固定)</summary>
        BUTTON_TYPE_PREV_MENU,
        /// <summary> パラメータ入力ボタン</summary>
        BUTTON_TYPE_ENTRY,
        /// <summary> ダイアログボックスを表示する独自ボタン</summary>
        BUTTON_TYPE_DIALOG,
        /// <summary> トグルボタン</summary>
        BUTTON_TYPE_TOGGLE,
        /// <summary> 選択ボタン</summary>
        BUTTON_TYPE_SELECTED,
        /// <summary> 次カードメニュー遷移ボタン(固定)</summary>
        BUTTON_TYPE_NEXT_CARD_MENU,
        // Names the soft-key controls (032) and the menus of other parts use.
        BT_NONE = BUTTON_TYPE_NON, None = BUTTON_TYPE_NON, NORMAL = BUTTON_TYPE_NON,
        BT_EXECUTION = BUTTON_TYPE_EXECUTE, NonConfig = BUTTON_TYPE_EXECUTE,
        BT_RADIO = BUTTON_TYPE_RADIO, Radio = BUTTON_TYPE_RADIO,
        BT_MENU = BUTTON_TYPE_NEXT_MENU, Menu = BUTTON_TYPE_NEXT_MENU,
        BT_LAST_MENU = BUTTON_TYPE_PREV_MENU, BackDialog = BUTTON_TYPE_PREV_MENU,
        BT_ENTRY = BUTTON_TYPE_ENTRY, Entry = BUTTON_TYPE_ENTRY,
        BT_DIALOG = BUTTON_TYPE_DIALOG, DisplayDialog = BUTTON_TYPE_DIALOG,
        BT_TOGGLE_SWITCH = BUTTON_TYPE_TOGGLE, ToggleSwitch = BUTTON_TYPE_TOGGLE,
    };

    /// <summary> ボタン種別 </summary>
    public enum CardPage
    {
        /// <summary> ページ1 </summary>
        PAGE_1,
        /// <summary> ページ2 </summary>
        PAGE_2
    };

    /// <summary>
    /// 子ダイアログの表示状態から発生するデリゲート
    /// </summary>
    /// <param name="visibleVal">表示状態(true:表示状態 false:非表示状態)</param>
    public delegate void ChildDialogDelegate(Boolean visibleVal);

    /// <summary>
    /// サブウィンドウ(ダイアログ)が終了するイベントのハンドラ
    /// </summary>
    /// <param name="param">任意の文字列(ある場合)</param>
    public delegate void CloseSubWndEventHandler(String param);

    /// <summary> 共通機能のコマンド文字列 </summary>
    [Flags]
    public enum CommonCtrlCmdDef
    {
        /// <summary> キャリブレーション</summary>
        IDC_CAL = 0,
        /// <summary> プリセレクタ</summary>
        IDC_PRESEL,
        /// <summary> ファイル削除</summary>
        IDC_FILE_DEL,
        /// <summary> Last Parameterロード</summary>
        IDP_LOADLASTPRM,
        /// <summary> 画面Copy前</summary>
        IDP_BEFORE_COPYSCREEN,
        /// <summary> 画面Copy後</summary>
        IDP_AFTER_COPYSCREEN,
        /// <summary> View部初期化</summary>
        IDC_VIEWINIT,
        /// <summary> 共通機能コマンド数</summary>
        IDC_COMMON_MAX = 100,
    };

    /// <summary> 共通機能のMENU </summary>
    [Flags]
    public enum CommonMenu
    {
        /// <summary> メニュークローズ </summary>
        MENU_CLOSE,
        /// <summary> ClearMenu</summary>
        MENU_CLEAR,
        /// <summary> SETUPメニュー</summary>
        MENU_SET,
        /// <summary> ENDMenu</summary>
        MENU_END,
        /// <summary> プリセットメニュー</summary>
        MENU_PRESET,
        /// <summary> トップメニューSAVEメニュー</summary>
        MENU_SAVE_TOP,
        /// <summary> アプリパラメータの保存メニュー</summary>
        MENU_SAVE_APP_PARAM,
        /// <summary> トップメニューRECALLメニュー</summary>
        MENU_RECALL_TOP,
        /// <summary> アプリパラメータのリコールメニュー</summary>
        MENU_RECALL_APP_PARAM,
        /// <summary> キャリブレーションメニュー</summary>
        MENU_CAL,
        /// <summary> プリセレクタメニュー</summary>
        MENU_PRESELECTOR,
        /// <summary> 単位選択MHzメニュー</summary>
        MENU_UNIT_MHZ,

        /// <summary> メニュー終端 </summary>
        END_MENU
    };

    /// <summary> 共通機能のパラメータ </summary>
    public enum CommonParamDef
    {
        /// <summary> EntryTitle </summary>
        IDP_TITLEENTRY,
        /// <summary> IDP_TITLE_SW</summary>
        IDP_TITLE_SW,
        /// <summary> IDP_WARMUP_CAPTION</summary>
        IDP_WARMUP_CAPTION,
        /// <summary> IDP_WARMUP_STATUS</summary>
        IDP_WARMUP_STATUS,
        /// <summary> IDP_WARMUP_STRING</summary>
        IDP_WARMUP_STRING,
        /// <summary> IDP_SAVE_RECALL_DEVICE</summary>
        IDP_SAVE_RECALL_DEVICE,
        /// <summary> IDP_SAVE_RECALL_FILE_NAME</summary>
        IDP_SAVE_RECALL_FILE_NAME,
        /// <summary> IDP_COPY_SCREEN</summary>
        IDP_COPY_SCREEN,
        /// <summary> IDP_CORRECTION</summary>
        IDP_CORRECTION,
        /// <summary> EXT REF</summary>
        IDP_EXTREF,
        /// <summary> プリセレクタのバイアス情報</summary>
        IDP_PRESEL_BIAS,
        /// <summary> プリセレクタの最適化のResult情報</summary>
        IDP_PRESEL_AUTO_RESULT,
        /// <summary> IDP_ERROR</summary>
        IDP_ERROR,
        /// <summary> ERROR STATUS EVENT BIT</summary>
        IDP_ESE0,
        /// <summary> ERROR STATUS EVENT BIT</summary>
        IDP_ESE1,
        /// <summary> ERROR STATUS EVENT BIT</summary>
        IDP_ESE2,
        /// <summary> ERROR STATUS EVENT BIT</summary>
        IDP_ESE3,
        /// <summary> ERROR STATUS EVENT REGISTER</summary>
        IDP_ESR0,
        /// <summary> ERROR STATUS EVENT REGISTER</summary>
        IDP_ESR1,
        /// <summary> ERROR STATUS EVENT REGISTER</summary>
        IDP_ESR2,
        /// <summary> ERROR STATUS EVENT REGISTER</summary>
        IDP_ESR3,

        /// <summary> 共通機能パラメータ終端 </summary>
        IDP_COMMON_PARAM_END,
        /// <summary>
        /// IDP_COMMON_PARAM_END is implicitly 21, so IDs 22 to 99 are unused. Up to 78 more common
        /// parameters can be added before IDP_COMMON_PARAM_END while it still stays below
        /// IDP_COMMON_MAX.
        /// </summary>
        IDP_COMMON_MAX = 100
    };

    /// <summary>
    /// 確認メッセージ表示ダイアログのOk/Cancelの状態から発生するデリゲート
    /// </summary>
    /// <param name="LeftSelect">左側に選択されている状態(true:Okボタン選択状態 false:Cancelボタン選択状態)</param>
    public delegate void ConfirmMsgDelegate(Boolean LeftSelect);

    /// <summary>
    /// 右クリックメニュー使用可能状態が変更された時に発生するイベントのデリゲート
    /// </summary>
    /// <param name="bEnabled">変更後の右クリックメニュー使用可の状態</param>
    public delegate void ContextMenuEnableChangeEventHandler(Boolean bEnabled);

    /// <summary> ボタンの制御状態 </summary>
    [Flags]
    public enum ControlState
    {
        /// <summary> 非選択</summary>
        NOT_SELECT,
        /// <summary> 選択</summary>
        SELECT,
        /// <summary> 入力</summary>
        ENTRY,
    };

    /// <summary>
    /// 実行中にエラーが発生した通知を行うメソッドへのデリゲート
    /// </summary>
    /// <param name="lID">パラメータID</param>
    /// <param name="szMsg">戻り値のエラーメッセージ</param>
    public delegate void DelegateCallExceptionEventHandler(Int64 lID, String szMsg);

    /// <summary>
    /// 終了処理時に返却されるデリゲート
    /// </summary>
    /// <param name="count">デリゲートを実行するパラメータの個数</param>
    /// <param name="MeasEnd">測定の最終か判定</param>
    public delegate void DispEndDelegate(Int64 count, Boolean MeasEnd);

    /// <summary> 表示位置 </summary>
    [Flags]
    public enum DisplayPositions
    {
        /// <summary> メニュー位置</summary>
        MenuSide,
        /// <summary> センタ位置</summary>
        Center,
    };

    /// <summary> 表示状態 </summary>
    /// <remarks> LogController.cs用に使用 </remarks>
    [Flags]
    public enum DisplayStat
    {
        /// <summary> 表示OFF</summary>
        DISPLAY_OFF,
        /// <summary> 表示ON</summary>
        DISPLAY_ON,
    };

    /// <summary>
    /// ドキュメントメッセージ型
    /// </summary>
    public enum DocMsgKind
    {
        /// <summary> システムメッセージ </summary>
        SYSTEM,
        /// <summary> コントロールメッセージ </summary>
        CONTROL,
        /// <summary> セットアップメッセージ </summary>
        SETUP,
        /// <summary> データメッセージ </summary>
        DATA,
        /// <summary> クエリメッセージ </summary>
        QUERY,
        /// <summary> 結果更新メッセージ </summary>
        RESULT_UPDATE,
        /// <summary> 結果計算メッセージ </summary>
        RESULT_CALCULATION,
        /// <summary> ハードウェア情報メッセージ </summary>
        HW_INFO,

        /// <summary> 終端 </summary>
        DOCMSGKIND_MAX,
        DOC_SAVE_APPLY = SETUP, PARAMETER = SETUP,
    };

    /// <summary>
    /// ドキュメントメッセージ分類
    /// </summary>
    public enum DocMsgType
    {
        /// <summary> (Only View系) 遠隔言語中の測定実行/結果表示切替え </summary>
        SYS_RMT_LANG_MODE = -2, //【ITS50:Case 10_14(No.64)】
        /// <summary> (Only View系) 異常時の測定/結果表示切替え </summary>
        SYS_MEAS_RES_MODE = -1, //[ITS45:COMMAND_ M-45_01]DocumentのSendCommand内の判断対処

        /// <summary> 終了処理 </summary>
        SYS_TERMINATE = 0,
        /// <summary> 初期化処理 </summary>
        SYS_INIT = 1,
        /// <summary> 測定モードコマンド:ローカル </summary>
        SYS_LOCAL = 2,
        /// <summary> 測定モードコマンド:リモート </summary>
        SYS_REMOTE = 3,
        /// <summary> READYコマンド </summary>
        SYS_READY = 4,
        /// <summary> 解放 </summary>
        SYS_RELEASE = 5,
        /// <summary> リモートコマンドによるアボート / 本体操作停止 </summary>
        SYS_ABORT = 6,
        /// <summary> 表示用優先度 </summary>
        SYS_DISPLAY = 7,
        /// <summary> サブウィンドウクランズ要求メッセージ </summary>
        SYS_SUBWNDCLOSE = 8,
        /// <summary> ウィンドウステータス変更通知 </summary>
        SYS_WNDSTAT = 9,
        /// <summary> 起動終了 </summary>
        SYS_BOOTEND = 10,
        /// <summary> 外部制御 </summary>
        SYS_EXT = 11,
        /// <summary> 外部制御 -検索 </summary>
        SYS_EXTQUERY = 12,
        /// <summary> パラメータの保存 </summary>
        SYS_SAVE_PARAM = 13,
        /// <summary> パラメータのロード </summary>
        SYS_LOAD_PARAM = 14,
        /// <summary> 最終パラメータの保存 </summary>
        SYS_SAVE_LAST_PARAM = 15,
        /// <summary> 最終パラメータのロード </summary>
        SYS_LOAD_LAST_PARAM = 16,
        /// <summary> データ保存 </summary>
        SYS_SAVE_DATA = 17,
        /// <summary> データロード </summary>
        SYS_LOAD_DATA = 18,
        /// <summary> メンテナンスモードの設定 </summary>
        SYS_MAINTE = 19,
        /// <summary> エラー通知のモード変更(vxdにも) </summary>
        SYS_ERR_MSG_MODE = 20,
        /// <summary> ステータス、エラー状態をクリアーする </summary>
        SYS_CLS = 21,
        /// <summary> 表示中のダイアログを取得する </summary>
        SYS_ACT_CURRENT_DLG = 22,
        /// <summary> エラー表示をすべて取得する </summary>
        SYS_ACT_CURRENT_MSG = 23,
        /// <summary> SYSTEM:OPTの対象オプションかどうか Q:ON/OFF </summary>
        SYS_OPTION_CHECK = 24,

        /// <summary>
        /// Every value from SYS_TERMINATE to SYS_UNLOAD_APP is numbered by hand and runs without
        /// gaps from 0 to 44. A new entry must get the next free number, or an existing value must
        /// be renumbered. DOC_MSG_TYPE_MAX then follows implicitly as 45. The negative View-only
        /// entries are not counted in it.
        /// </summary>
        SYS_APP_LOCK = 25,

        /// <summary> プラットフォーム制御 </summary>
        CTRL_PLATFORM_CMD = 26,
        /// <summary> アプリ制御 </summary>
        CTRL_APP_CMD = 27,
        /// <summary> 1サイクルトリガ </summary>
        CTRL_DO_MEASUREMENT = 28,
        /// <summary> 測定停止コマンド本体操作停止 </summary>
        CTRL_STOP_MEASUREMENT = 29,
        /// <summary> 測定中止 </summary>
        CTRL_CANCEL_MEASUREMENT = 30,
        /// <summary> マルチパラメータ設定開始 </summary>
        CTRL_START_MULTI_PARAM = 31,
        /// <summary> マルチパラメータ設定終了 </summary>
        CTRL_END_MULTI_PARAM = 32,
        /// <summary> 現在の設定をすべて取得 </summary>
        CTRL_GET_ALL_SETUP = 33,
        /// <summary> プリセレクタ補正 </summary>
        CTRL_PRESEL_AUTO = 34,
        /// <summary> プリセレクタPresetコマンド </summary>
        CTRL_PRESEL_PRESET = 35,

        /// <summary> 測定条件(最初の) </summary>
        DATA_SETUP = 36,
        /// <summary> Ref 更新(手動) </summary>
        DATA_REFCLOCK_UPDATE = 37, //[ITS30:COMMAND_ M-45_09]

        /// <summary> パラメータ変更 </summary>
        SETUP_CHG_PARAM = 38,
        /// <summary> パラメータ増減 </summary>
        SETUP_INC_PARAM = 39,
        /// <summary> パラメータ増減(x10) </summary>
        SETUP_LARGE_INC_PARAM = 40,
        /// <summary> パラメータ(カーソル)増減 </summary>
        SETUP_TWIDDLE_PARAM = 41,
        /// <summary> アプリ制御(QUERY) 実行可否</summary>
        QRY_APP_CMD = 42,
        /// <summary> システム状態変更 </summary>
        SYS_SYSTEM_CHANGE = 43,
        /// <summary> アプリケーションのアンロード</summary>
        SYS_UNLOAD_APP = 44,

        /// <summary> メッセージ分類数 </summary>
        DOC_MSG_TYPE_MAX,
        // The four setup types in the order the document's SETUP handler lists them.
        SETUP_START_STOP_RES = SETUP_CHG_PARAM, SETUP_START_STOP_SIM = SETUP_INC_PARAM,
        SETUP_FREQ_RANGE_LIMIT = SETUP_LARGE_INC_PARAM, SETUP_IO_CONFIG = SETUP_TWIDDLE_PARAM,
        DOC_MSG_SET_VALUE = SETUP_CHG_PARAM, FORCED = SETUP_CHG_PARAM,
    };

    /// <summary>
    /// 入力更新時に発生するデリゲート
    /// </summary>
    /// <param name="Delta">ノブ回転によるカウント数</param>
    public delegate void EntryDelegate(Int64 Delta);

    /// <summary> エラーコードID </summary>
    [Flags]
    public enum ErrorCode
    {
        /// <summary> 保存でディスクに異常がある</summary>
        SaveRecall_NoDisk,
        /// <summary> 保存でフォルダが存在なし</summary>
        SaveRecall_NoFolder,
        /// <summary> 保存でファイルが存在なし</summary>
        SaveRecall_NoFile,
        /// <summary> 保存でアイテムが選択されていない</summary>
        SaveRecall_NoItemSelected,
        /// <summary> 保存で選択アイテムが読み取り専用</summary>
        SaveRecall_ReadOnly,
        /// <summary> 保存でファイル数が最大値を超えた</summary>
        SaveRecall_FileMaxFull,
        /// <summary> 保存でファイルが存在する</summary>
        SaveRecall_FileExists,
        /// <summary> 保存でファイル名がセットされていない</summary>
        SaveRecall_SaveFileNameEmpty,
        /// <summary> 保存で容量が足りない</summary>
        SaveRecall_EmptyCapacity,
        /// <summary> 保存でファイルの書き込みエラー</summary>
        SaveRecall_WriteError,

        /// <summary> ロードでファイルの読み込みエラー</summary>
        SaveRecall_ReadError,
        /// <summary> ロードでファイルのオプションVerが違っている</summary>
        SaveRecall_HeadOptionError,
        /// <summary> ロードでファイルのヘッドVerが違っている</summary>
        SaveRecall_ModelError,

        /// <summary> 保存完了</summary>
        SaveRecall_Completed,
        /// <summary> ロード完了</summary>
        Recall_Completed,

        /// <summary> スクリーンコピー実施中</summary>
        CopyScreen_Doing,
        /// <summary> リコール実施中</summary>
        Recall_Doing,

        /// <summary> 上書き確認メッセージ</summary>
        Confirmation_FileOverwrite,
        /// <summary> 削除確認メッセージ</summary>
        Confirmation_FileDelete,

        /// <summary> 警告</summary>
        WARNING,
        /// <summary> EまたはZドライブがないためファイルコピー失敗</summary>
        WARNING_E_Z_DriveNotFound,
        /// <summary> ファイル未選択</summary>
        WARNING_File_NoSelect,

        /// <summary> 無効なボタン</summary>
        BTN_InvalidButton,
        /// <summary> 存在しないコマンド</summary>
        RMT_Undefine_Cmd,
        /// <summary> データ不足</summary>
        RMT_InsufficientData,
        /// <summary> 無効な文字列データ</summary>
        RMT_InvalidStringData,
        /// <summary> 無効な数値データ</summary>
        RMT_InvalidNumericData,
        /// <summary> パラメータエラー</summary>
        RMT_ParameterError,
        /// <summary> 範囲外の値</summary>
        Out_of_Range,
        /// <summary> 文字数オーバ</summary>
        StringLengthOver,
        /// <summary> ファイル名に使用できない記号</summary>
        InvalidCharacter_Main,
        /// <summary> ファイル名に使用できないニーモニック</summary>
        InvalidCharacter_Sub,

        /// <summary>
        /// Members here take implicit sequential values, so TitleNameEmpty is 32. Inserting any
        /// member above it shifts every later code and Count. [Flags] does not make these values
        /// distinct bits, so they must not be combined with '|'.
        /// </summary>
        TitleNameEmpty, // No81_本体の名前変更機能()対応 TitleName空白ケース対応

        /// <summary> 再起動要求</summary>
        SYS_REBOOT,
        /// <summary> 光学系のエラー</summary>
        Optical_Error_RAM,
        /// <summary> 光学系のエラー</summary>
        Optical_Error_Slit_1,
        /// <summary> 光学系のエラー</summary>
        Optical_Error_Slit_2,
        /// <summary> 光学系のエラー</summary>
        Optical_Error_Wl_Align,
        /// <summary> 光学系のエラー</summary>
        Optical_Error_Opt_ATT,
        /// <summary> 光学系のエラー</summary>
        Optical_Error_CHOP,
        /// <summary> 光学系のエラー</summary>
        Optical_Error_Light_Source,
        /// <summary> 光学系のエラー</summary>
        Optical_Error_Grating,
        /// <summary> 光学系のエラー</summary>
        Optical_Error_Offset,
        /// <summary> 光学系のエラー</summary>
        Optical_Error_Over_Power,
        /// <summary> 光学系のエラー</summary>
        Optical_Error_Firmwere,
        /// <summary> 光学系のエラー</summary>
        Optical_Error_Cal_Data,
        /// <summary> 光学系のエラー</summary>
        Optical_Error_FPGA,
        /// <summary> 光学系のエラー</summary>
        Optical_Error,
        /// <summary> 光学系の警告</summary>
        Optical_Warning_FPGA_Config,

        /// <summary> エラーコード数</summary>
        Count
    };

    /// <summary>
    /// ファンクション割り当てキーのID
    /// </summary>
    [Flags]
    public enum FKeyID
    {
        /// <summary> ファンクション1</summary>
        F1,
        /// <summary> ファンクション2</summary>
        F2,
        /// <summary> ファンクション3</summary>
        F3,
        /// <summary> ファンクション4</summary>
        F4,
        /// <summary> ファンクション5</summary>
        F5,
        /// <summary> ファンクション6</summary>
        F6,
        /// <summary> ファンクション7</summary>
        F7,
        /// <summary> ファンクション8</summary>
        F8,
    };

    /// <summary> ファイル種別 </summary>
    [Flags]
    public enum FileKind
    {
        /// <summary> パラメータセーブ</summary>
        ParameterSave,
        /// <summary> 画面ハードコピー</summary>
        Copy,
        /// <summary> コンスタレーショントレース</summary>
        Trace,
        /// <summary> デジタイザ</summary>
        Digitizer,
        /// <summary> 信号生成器の波形メモリ</summary>
        SgWave,
        /// <summary> 補正値</summary>
        Correction,
        /// <summary> システム情報</summary>
        SystemInformation,
    };

    /// <summary>
    /// ファンクションキー押下時に発生するイベントのデリゲート
    /// </summary>
    /// <param name="sender">イベント発行ソースのオブジェクト</param>
    /// <param name="eventarg">イベントの引数</param>
    /// <param name="Fkey">押されたファンクションキーの値(0～7)</param>
    public delegate void FunctionEventHandler(Object sender, EventArgs eventarg, int Fkey);

    /// <summary> ファンクションの制御状態 </summary>
    [Flags]
    public enum FunctionState
    {
        /// <summary> 処理終了</summary>
        END,
        /// <summary> 処理中</summary>
        CLOSE,
    }

    /// <summary>
    /// データ更新時に発生するデリゲート
    /// </summary>
    /// <param name="count">デリゲートを実行するパラメータの個数</param>
    /// <param name="start">データの更新個数</param>
    /// <param name="num">Traceのトータル数(再スキャン前)</param>
    public delegate void GotDataDelegate(Int64 count, Int64 start, Int64 num);

    /// <summary>
    /// ドキュメント
    /// </summary>
    public interface IDocument
    {
        /// <summary>
        /// ドキュメント生成
        /// </summary>
        /// <returns>ドキュメントオブジェクト</returns>        
        Object Build();

        /// <summary>
        /// プラットフォーム登録
        /// </summary>
        /// <param name="obj">生成したドキュメントオブジェクト</param>
        /// <param name="platform">プラットフォーム基底クラス</param>
        /// <returns>処理結果</returns>
        Boolean SetPlatform(Object obj, Platform platform);

        /// <summary>
        /// ドキュメントメッセージコマンド送受信
        /// </summary>
        /// <param name="obj">生成したドキュメントオブジェクト</param>
        /// <param name="msg">ドキュメントメッセージ</param>
        /// <returns>送受信結果</returns>
        ReturnStatus SendCommand(Object obj, DocMsg msg);

        /// <summary>
        /// 一般機パラメータの共通部分の取得
        /// </summary>
        /// <param name="obj">生成したドキュメントオブジェクト</param>
        /// <param name="paramArray">パラメータ配列</param>
        void SetCommonParameter(Object obj, ParamBase[] paramArray);

        /// <summary>
        /// アプリケーションマネージャへのメッセージ送信
        /// </summary>
        /// <param name="obj">生成したドキュメントオブジェクト</param>
        /// <param name="msg">ドキュメントメッセージ</param>
        /// <returns>送信結果</returns>
        /// <remarks>共通機能(version.xml等)は、Configuration側に用意。</remarks>
        ReturnStatus NotifyAppMgr(Object obj, DocMsg msg);
    }

    /// <summary>
    /// ビュー
    /// </summary>
    public interface IView
    {
        /// <summary>
        /// View部 生成
        /// </summary>
        /// <param name="events">イベント</param>
        /// <returns>View部のオブジェクトのポインタ</returns>
        Object Build(EventCollection events);

        /// <summary>
        /// プラットフォームへのポインタ設定
        /// </summary>
        /// <param name="obj">View部のオブジェクトのポインタ</param>
        /// <param name="platform">プラットフォームのオブジェクトのポインタ</param>
        /// <returns>設定結果(true:設定完了、false:設定失敗)</returns>
        Boolean SetPlatform(Object obj, Platform platform);

        /// <summary>
        /// 生成したオブジェクトの追加
        /// </summary>
        /// <param name="obj">View部のオブジェクトのポインタ</param>
        /// <returns>設定結果(true:設定完了、false:設定失敗)</returns>
        Boolean Attach(Object obj);

        /// <summary>
        /// 生成したオブジェクトの削除
        /// </summary>
        /// <param name="obj">View部のオブジェクトのポインタ</param>
        /// <returns>設定結果(true:設定完了、false:設定失敗)</returns>
        Boolean Remove(Object obj);

        /// <summary>
        /// ビューメッセージ送信
        /// </summary>
        /// <param name="obj">View部のオブジェクトのポインタ</param>
        /// <param name="msg">送信するメッセージ</param>
        /// <returns>送受信結果</returns>
        Boolean SendCommand(Object obj, ViewMsg msg);
    }

    /// <summary> 初期レベル </summary>
    [Flags]
    public enum IniLevel
    {
        /// <summary> FACTORY DEFAULT</summary>
        FACTORY_DEFAULT,		// FACTORY DEFAULT
        /// <summary> SYSTEM DEFAULT</summary>
        SYSTEM_INI,		// SYSTEM DEFAULT
        /// <summary> プリセット</summary>
        PRESET,		// プリセット
        // A preset resets the parameters at HIGH_INITIAL or above.
        HIGH_INITIAL = SYSTEM_INI, FORWARD = SYSTEM_INI,
        IniLess = FACTORY_DEFAULT, IniHigh = SYSTEM_INI, IniLow = PRESET,
        IncludeBlankIni = FACTORY_DEFAULT, SaveModule = PRESET,
    };

    /// <summary>
    /// インピーダンス選択肢
    /// </summary>
    [Flags]
    public enum InpedanceEnum
    {
        /// <summary> 50Ω</summary>
        inp50,
        /// <summary> 75Ω</summary>
        inp75,
    };

    /// <summary>
    /// テンキー入力ダイアログの数値型
    /// </summary>
    [Flags]
    public enum InputEntryDialog
    {
        /// <summary> 数値</summary>
        Num,     //数値
        /// <summary> 小数</summary>
        Double,  //小数
        /// <summary> 選択</summary>
        List,    //選択
    }

    /// <summary> 入力状態制御 </summary>
    [Flags]
    public enum InputStatEnum
    {
        /// <summary> 非Focus</summary>
        NonFocus,
        /// <summary> 非入力</summary>
        NonInput,
        /// <summary> Set入力</summary>
        SetInput,
        /// <summary> テンキー入力</summary>
        TenkeyInput,
    };

    /// <summary> キー入力フォーカス </summary>
    public enum KeyType
    {
        /// <summary> 自動測定</summary>
        AUTOMEASURE,
        /// <summary> 中心周波数</summary>
        CENTER,
        /// <summary> SPAN</summary>
        SPAN,
        /// <summary> RESOLUTION</summary>
        RES,
        /// <summary> LOG</summary>
        LOG,
        /// <summary> REF</summary>
        REF,
        /// <summary> VBW</summary>
        VBW,
        /// <summary> ピーク周波数</summary>
        PEAKCENTER,
        /// <summary> ピーク振幅</summary>
        PEAKREFLVL,
        /// <summary> マーカセレクト</summary>
        MARKERSELECT,
        /// <summary> ゾーンマーカ</summary>
        ZONEMARKER,
        /// <summary> ピークサーチ</summary>
        PEAKSEARCH,
        /// <summary> 1回測定</summary>
        SINGLE,
        /// <summary> 連続繰り返し</summary>
        REPEAT,
        /// <summary> 測定停止</summary>
        STOP,
        /// <summary> プリセット</summary>
        PRESET,
        /// <summary> ローカル</summary>
        LOCAL,
        /// <summary> セーブ</summary>
        SAVE,
        /// <summary> リコール</summary>
        RECALL,
        /// <summary> コピー</summary>
        COPY,
        /// <summary> 終端</summary>
        KEYTYPE_MAX
    };

    /// <summary>
    /// ラベルの状態
    /// </summary>
    [Flags]
    public enum LabelType
    {
        /// <summary> 有効無効のみ</summary>
        Enable,
        /// <summary> 表示非表示のみ</summary>
        Visible,
        /// <summary> テキストのみ</summary>
        Text,
        /// <summary> 有効無効とテキスト</summary>
        EnableText,
        /// <summary> 表示非表示とテキスト</summary>
        VisibleText,
    };

    /// <summary> タイプ </summary>
    [Flags]
    public enum MachineType
    {
        /// <summary> Anacle Function POD</summary>
        Type_MS2690A,
        /// <summary> ANACLE</summary>
        Type_MS2691A,
        /// <summary> ANACLE</summary>
        Type_MS2692A,
    };

    /// <summary>
    /// ソフトウェアキーのメッセージを表示時に返却されるデリゲート
    /// </summary>
    /// <param name="count">デリゲートを実行するパラメータの個数</param>
    public delegate void MsgDelegate(Int64 count);

    /// <summary>
    /// マルチパラメータ設定開始/終了のID
    /// </summary>
    [Flags]
    public enum MultiParamID
    {
        /// <summary> マルチパラメータ</summary>
        MALTIPARAM = -1,// マルチパラメータ
    };

    /// <summary>
    /// アプリケーション・マネージャー以外のインストール情報
    /// </summary>
    public struct OTHER_INSTALL_ITEM
    {
        #region メンバ変数

        /// <summary>アイテム名</summary>
        public String strName;

        /// <summary>設置バージョン</summary>
        public String strVersion;

        #endregion
    }

    /// <summary>
    /// 入力状態制御
    /// </summary>
    [Flags]
    public enum OnOffEnum
    {
        /// <summary> オン</summary>
        On,
        /// <summary> オフ</summary>
        Off,
    };

    /// <summary> OSA排他制御ステータス </summary>
    [Flags]
    public enum OsaLockStat
    {
        /// <summary> 不明</summary>
        UNKNOWN = -1,
        /// <summary> 解放中</summary>
        FREE,
        /// <summary> オート測定中</summary>
        AUTO_MEAS,
        /// <summary> CALIB調整中</summary>
        CALIB_ADJUST,
        /// <summary> ステータス数</summary>
        COUNT,
        DOING_AUTO_MEAS = AUTO_MEAS, DOING_CALIB_ADJUST = CALIB_ADJUST, MAX = COUNT,
    }

    public enum PalletState
    {
        /// <summary>
        /// Grid size of the character palette: 26 lines of cells, each 24 by 24 pixels, so a full
        /// column of cells is 26 × 24 = 624 pixels tall.
        /// </summary>
        numOfLine = 26,
        cellWidth = 24,
        /// <summary>
        /// cellWidth and cellHeight share the value 24. Enum.GetName or ToString on 24 may return
        /// either name, so compare these members by value, never by name.
        /// </summary>
        cellHeight = 24,

        /// <summary>
        /// The character range is inclusive, from topChar 0x00 to endChar 0x4F, which is 0x4F + 1 =
        /// 80 codes. Changing either end changes how many cells the palette needs.
        /// </summary>
        topChar = 0x00,
        endChar = 0x4F
    };

    /// <summary> パラメータタイプ </summary>
    [Flags]
    public enum ParamType
    {
        /// <summary> 10進数</summary>
        TypeDecimal,
        /// <summary> 10進(D.DD)</summary>
        TypeDouble,
        /// <summary> 数値(単位無し)</summary>
        TypeUnit,
        /// <summary> 数値(単位付)</summary>
        TypeWUnit,
        /// <summary> 16進</summary>
        TypeHexadecimal,
        /// <summary> 8進</summary>
        TypeOctal,
        /// <summary> 2進</summary>
        TypeBinary,
        /// <summary> リスト</summary>
        TypeList,
        /// <summary> 文字列</summary>
        TypeString,
        /// <summary> 数値文字列</summary>
        TypeNumericalString,
        P_NUM = TypeDecimal, Numerical = TypeDecimal, NUMERIC = TypeDecimal,
        P_HEX_ASCII = TypeUnit, Scale = TypeUnit,
        P_HEX = TypeHexadecimal, HexNum = TypeHexadecimal,
        P_LIST = TypeList, List = TypeList, LIST = TypeList,
        P_CHAR = TypeNumericalString, NumStr = TypeNumericalString,
    };

    /// <summary>
    /// パラメータ状態変更通知イベント
    /// </summary>
    public delegate void ParameterEnableChangedEventHandler(object sender,
                                                  EventArgs e);

    /// <summary> ポップアップメッセージ表示モード </summary>
    [Flags]
    public enum PopupMsgMode
    {
        /// <summary> 従来どおり</summary>
        NORMAL,
        /// <summary> 先に登録されたメッセージだけ表示</summary>
        REMAINFIRST,
        /// <summary> 後に登録されたメッセージだけ表示</summary>
        REMAINLATEST,
        Message = REMAINFIRST, Error = REMAINFIRST,
        InvalidCmd = REMAINLATEST, IMP = REMAINLATEST, POPUP_MSG_NEW_ALWAYS = REMAINLATEST,
    };

    ///<summary> 桁送り種別 </summary>
    [Flags]
    public enum PrefixDef
    {
        /// <summary> 可変桁</summary>
        FLOATING,
        /// <summary> 固定桁</summary>
        FIXED,
        ORDINARY = FLOATING, None = FIXED,
    };

    /// <summary> プリセットターゲット </summary>
    public enum PresetTarget
    {
        /// <summary> すべてのアプリケーション</summary>
        ALL,
        /// <summary> 実行中のアプリケーション</summary>
        CURRENT,
        /// <summary> 終了しているアプリケーションの復帰</summary>
        TERM,
    }

    /// <summary>
    /// fDlgKeyEvent メソッドへのデリゲート
    /// </summary>
    /// <param name="KeyData">キー情報</param>
    public delegate Boolean ProcessDialogKeyDelegate(System.Windows.Forms.Keys KeyData);

    /// <summary>
    /// パラメータ設定時のチェック結果
    /// </summary>
    [Flags]
    public enum RangeErrCode
    {
        /// <summary> 範囲外の値</summary>
        OutofRange = -1,	//範囲外の値
        /// <summary> パラメータオブジェクトが確保されていない</summary>
        NoObject = -4,	//パラメータオブジェクトが確保されていない
        /// <summary> 本値が文字列データで変更不可</summary>
        DisableString = -3,	//本値が文字列データで変更不可
        /// <summary> 最大値より大きい</summary>
        OutofOverRange = -2,	//最大値より大きい
        /// <summary> 最小値より小さい</summary>
        OutofUnderRange = -5,	//最小値より小さい
        /// <summary> OK</summary>
        Ok = 0,	//OK
    };

    /// <summary>
    /// プリセットターゲット
    /// </summary>
    public enum RecallTarget
    {
        /// <summary> すべてのアプリケーション</summary>
        ALL,
        /// <summary> 実行中のアプリケーション</summary>
        CURRENT,
        /// <summary> 終了しているアプリケーションの復帰</summary>
        TERM,
    }

    /// <summary>
    /// UI表示時に返却されるデリゲート
    /// </summary>
    /// <param name="cntPlace">切り替え先の許可/禁止制御</param>
    public delegate void RemoteLocalChangeEventHandler(RemoteLocalType cntPlace);

    /// <summary> GPIB通信制御 </summary>
    [Flags]
    public enum RemoteLocalType
    {
        /// <summary> ローカル</summary>
        Local,
        /// <summary> リモート</summary>
        Remote,
        LOCAL = Local, REMOTE = Remote,
    };

    /// <summary>
    ///  同時起動アプリケーションの間の排他制御
    /// </summary>
    public enum ReplayAppSyncState
    {
        /// <summary> 変更中でない</summary>
        NotReplay,
        /// <summary> 変更中</summary>
        Changing,
        /// <summary> 実行中</summary>
        Executing,
        /// <summary> 解放中</summary>
        Releasing,
        /// <summary> 終了</summary>
        Term,
    };

    /// <summary>
    /// メッセージ送信の制御
    /// </summary>
    [Flags]
    public enum ReturnStatus
    {
        /// <summary> 送信成功</summary>
        SUCCESS,	// 処理成功
        /// <summary> 送信失敗</summary>
        FAILURE,	// 処理失敗
        /// <summary> 他のプロセスが送信中</summary>
        BUSY,		// 他のプロセスが送信中
        // Names the other parts use for success and failure.
        OK = SUCCESS, NoError = SUCCESS, NO_ERROR = SUCCESS, NORMAL = SUCCESS, StatusOk = SUCCESS,
        RETURN_OK = SUCCESS, RETURN_SUCCESS = SUCCESS, ST_OK = SUCCESS, NoneError = SUCCESS,
        NoErr = SUCCESS, SUCSESS = SUCCESS,
        ERROR = FAILURE, RETURN_NG = FAILURE, RETURN_FAILED = FAILURE, ST_NG = FAILURE,
        ErrorStatus = FAILURE, Err = FAILURE, IllegalReturn = FAILURE,
    };

    /// <summary> 動作モード </summary>
    [Flags]
    public enum RunMode
    {
        /// <summary> 通常モード</summary>
        NORMAL,
        /// <summary> メンテナンスモード</summary>
        MAINTENANCE,
    }

    /// <summary> 状態 </summary>
    [Flags]
    public enum RunStatus
    {
        /// <summary> 通常</summary>
        NORMAL,
        /// <summary> 起動終了待ち</summary>
        ON_INIT,
        /// <summary> シャットダウン</summary>
        SHUTDOWN
    }

    /// <summary> シェルのファイル情報 </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct SHFILEINFO
    {
        /// <summary> アイコンハンドル</summary>
        public IntPtr hIcon;
        /// <summary> アイコンインデックス</summary>
        public int iIcon;
        /// <summary> 属性</summary>
        public int dwAttributes;
        /// <summary> ディスプレイ名</summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public String szDisplayName;
        /// <summary> 種類名</summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public String szTypeName;
    }

    /// <summary> セーブ/リコール種別 </summary>
    public enum SaveRecallKind
    {
        /// <summary> 通常</summary>
        NORMAL,
        /// <summary> アプリケーション同期</summary>
        APPSYNC,
        /// <summary> 終了</summary>
        TERM,
    }

    /// <summary> 呼び出し元 </summary>
    [Flags]
    public enum SenderName
    {
        /// <summary> View部</summary>
        View,
        /// <summary> Measure部</summary>
        Measure,
        /// <summary> Remote部</summary>
        Remote,
        /// <summary> Document itself</summary>
        Doc,
        VIEW = View,
    }

    /// <summary>
    /// データ送信時に発生するデリゲート
    /// </summary>
    /// <param name="data">送信データ</param>
    public delegate void SendDataDelegate(int[] data);

    /// <summary>
    /// データ送信時に発生するデリゲート
    /// </summary>
    /// <param name="data">送信データ</param>
    public delegate void SendFloatDataDelegate(float[] data);

    /// <summary>
    /// 測定状態
    /// </summary>
    [Flags]
    public enum SettingStatEnum
    {
        /// <summary> セット</summary>
        StatSet,
        /// <summary> キャンセル</summary>
        StatCancel,
        SETTING_OK = StatSet,
    };

    /// <summary> ファイル操作種別 </summary>
    public enum ShellFileInfoFlags
    {
        /// <summary> アイコン</summary>
        SHGFI_ICON = 0x000000100,
        /// <summary> ディスプレイ名</summary>
        SHGFI_DISPLAYNAME = 0x000000200,
        /// <summary> 種類名</summary>
        SHGFI_TYPENAME = 0x000000400,
        /// <summary> 属性</summary>
        SHGFI_ATTRIBUTES = 0x000000800,
        /// <summary> アイコン位置</summary>
        SHGFI_ICONLOCATION = 0x000001000,
        /// <summary> 実行形式</summary>
        SHGFI_EXETYPE = 0x000002000,
        /// <summary> システムインデックス</summary>
        SHGFI_SYSICONINDEX = 0x000004000,
        /// <summary> オーバーレイ</summary>
        SHGFI_LINKOVERLAY = 0x000008000,
        /// <summary> 選択</summary>
        SHGFI_SELECTED = 0x000010000,
        /// <summary> 属性指示</summary>
        SHGFI_ATTR_SPECIFIED = 0x000020000,

        /// <summary> 大アイコン</summary>
        SHGFI_LARGEICON = 0x000000000,
        /// <summary> 小アイコン</summary>
        SHGFI_SMALLICON = 0x000000001,
        /// <summary> 開いているアイコン</summary>
        SHGFI_OPENICON = 0x000000002,
        /// <summary> シェルのアイコンサイズ</summary>
        SHGFI_SHELLICONSIZE = 0x000000004,
        /// <summary> pszPathはPIDLのアドレス</summary>
        SHGFI_PIDL = 0x000000008,
        /// <summary> ファイル属性を使用</summary>
        SHGFI_USEFILEATTRIBUTES = 0x000000010,
    };

    /// <summary>
    /// 測定状態表示時に返却されるデリゲート
    /// </summary>
    /// <returns>測定状態</returns>
    public delegate string SpecialDispDelegate();

    /// <summary> システムメッセージID </summary>
    [Flags]
    public enum SystemMsgID
    {
        /// <summary> ﾘﾓｰﾄ言語ﾓｰﾄﾞ終了</summary>
        END_ONCMDREMOTE = -3,		//ﾘﾓｰﾄ言語ﾓｰﾄﾞ終了
        /// <summary> リモート言語モード開始</summary>
        ONCMDREMOTE_PROCESS = -2,	//リモート言語モード開始
        /// <summary> 現表示面初期化</summary>
        VIEWINIT = -1, //現表示面初期化(View部のみ)


        /// <summary> パラメータコピー</summary>
        COPY_PARAMS = 0,
        /// <summary> パラメータコピー一覧</summary>
        COPY_PARAMS_LIST = 1,

        /// <summary> システムメッセージ数</summary>
        SYSMSG_ID_MAX = 2
    };

    /// <summary> パラメータ属性 </summary>
    public enum TargetProperty
    {
        /// <summary> 現在値</summary>
        VALUE,
        /// <summary> 初期値</summary>
        DEFAULT,
        /// <summary> 最小値</summary>
        MIN,
        /// <summary> 最大値</summary>
        MAX,
        /// <summary> ステップ幅</summary>
        STEPSIZE,

        /// <summary>
        /// From here on values are implicit, continuing after STEPSIZE = 4: INILEVEL is 5, SAVE 6,
        /// TITLE 7, SAVETITLE 8 and LIST 9. Inserting a member above any of these renumbers
        /// everything after it.
        /// </summary>
        INILEVEL,//初期化レベル
        SAVE,//保存可能指示
        TITLE,//タイトル
        SAVETITLE,
        LIST,//リスト表示用文字列
        /// <summary>
        /// ENABLED is 10, UNIT 11, RESOLUTION 12, PREFIX 13 and DIGIT 14.
        /// </summary>
        ENABLED,
        UNIT,
        RESOLUTION,
        PREFIX,
        DIGIT,
        /// <summary>
        /// POWERDOWNSAVE is 15, DISNABLESTRING 16 and SAMESET 17.
        /// </summary>
        POWERDOWNSAVE,
        DISNABLESTRING,
        SAMESET,
        /// <summary>
        /// The integer step values are ENCODERSTEP 18, UPDOWNSTEP 19 and LEFTRIGHTSTEP 20. Their
        /// decimal-input counterparts follow as 21 to 23.
        /// </summary>
        ENCODERSTEP,
        UPDOWNSTEP,
        LEFTRIGHTSTEP,
        DOUBLEENCODERSTEP,//小数入力時のノブステップ
        DOUBLEUPDOWNSTEP,//小数入力時の⇔キーステップ
        DOUBLELEFTRIGHTSTEP,//小数入力時の⇔キーステップ

        /// <summary>
        /// ARRAY is 24.
        /// </summary>
        ARRAY,

        /// <summary>
        /// LIST_ID is 25 and LIST_ITEM_ENABLE is 26, the last value. A new property appended here
        /// gets 27 without shifting the others.
        /// </summary>
        LIST_ID,
        LIST_ITEM_ENABLE,

    }

    /// <summary> ターミネータ </summary>
    public enum Terminator
    {
        /// <summary> CR、LF</summary>
        CRLF,
        /// <summary> LFのみ</summary>
        LF,
        /// <summary> 無し</summary>
        NONE,
    };

    /// <summary> 単位定義 </summary>
    [Flags]
    public enum UnitEnum
    {
        /// <summary> dBm</summary>
        dBm,
        /// <summary> dBuV</summary>
        dBuV,
        /// <summary> dBmV</summary>
        dBmV,
        /// <summary> 電力</summary>
        V,
        /// <summary> W</summary>
        W,
        /// <summary> dBuV(emf)</summary>
        dBuV_emf,
        /// <summary> dBuV/m</summary>
        dBuV_m,

        /// <summary> UNIT数</summary>
        Count
    };

    /// <summary> 単位基準値 </summary>
    [Flags]
    public enum UnitEnumBase
    {
        /// <summary> 単位式オフセットベース値</summary>
        UnitBase = 0,
        V = 4,
        /// <summary>
        /// UnitMICRORESO is 1000 times UnitConvReso, so a value scaled by UnitMICRORESO holds 1000
        /// times the value scaled by UnitConvReso. For example, 1.5 scales to 1500 and 1500000.
        /// </summary>
        UnitConvReso = 1000,
        UnitMICRORESO = 1000000
    }

    /// <summary> 単位指数 </summary>
    [Flags]
    public enum UnitIndex
    {
        /// <summary> 10^-24</summary>
        YOCTO,
        /// <summary> 10^-21</summary>
        ZSEC,
        /// <summary> 10^-18</summary>
        ATTO,
        /// <summary> 10^-15</summary>
        FEMTO,
        /// <summary> 10^-12</summary>
        PICO,
        /// <summary> 10^-9</summary>
        NANO,
        /// <summary> 10^-6</summary>
        MICRO,
        /// <summary> 10^-3</summary>
        MILLI,
        /// <summary> 10^0</summary>
        BASE,
        /// <summary> 10^3</summary>
        KILO,
        /// <summary> 10^6</summary>
        MEGA,
        /// <summary> 10^9</summary>
        GIGA,
        /// <summary> 10^12</summary>
        TERRA,
    }

    /// <summary> ビューメッセージ分類 </summary>
    public enum ViewMsgID
    {
        /// <summary> キー押下</summary>
        KEYEVENT,
        /// <summary> 制御キー押下</summary>
        CONTROLKEYEVENT,
        /// <summary> WHEELキー押下</summary>
        WHEELEVENT,
        /// <summary> MENUキー押下</summary>
        MENUCLOSE,
        /// <summary> VIEWメッセージ分類数</summary>
        VIEWMSGID_MAX,
        // System message IDs (ViewMsgType.SYSTEM): 0 and 1 as the document's SystemMsgID.
        DOC_REQVAL = 0, VIEW_PARAMLIST = 1,
        CLOSE_DIALOG = 5, VIEW_TITLE_RETURN, VIEW_TITLE_RETURN_1,
    }
    /// <summary> View部送信メッセージ分類 </summary>
    public enum ViewMsgType
    {
        /// <summary> システム</summary>
        SYSTEM,
        /// <summary> ハードキー</summary>
        HARDKEY,
        /// <summary> 同期</summary>
        SYNC,
        /// <summary> セットアップ</summary>
        SETUP,
        /// <summary> データ</summary>
        DATA,
        /// <summary> ERROR</summary>
        ERROR,
        /// <summary> WARNING</summary>
        WARNING,
        /// <summary> メッセージ</summary>
        MESSAGE,
        /// <summary> 確認メッセージ</summary>
        CONFIRM,
        /// <summary> 開始</summary>
        DOING_MESSAGE, //処理を実施中…のメッセージ表示
        /// <summary> 設定時間付き開始</summary>
        DOING_MESSAGE_TIME, //処理を実施中…のメッセージ表示(時間指定付)
        /// <summary> 最終POP</summary>
        POP_LASTERROR, //最後のPOPをアボートする。
        /// <summary> ビープ音出力</summary>
        BEEP,
        /// <summary> ダイアログボックスのタイトル</summary>
        DIALOGTITLE,
        /// <summary> ビュー同期</summary>
        VIEWSYNC,
        /// <summary> メッセージタイプ数</summary>
        VIEWMSGTYPE_MAX
    };

    /// <summary>
    /// ウィンドウの透明度変更時に発生するイベントのデリゲート
    /// </summary>
    /// <param name="dOpacity">変更後のウィンドウ透明度</param>
    public delegate void WindowOpacityChangeEventHandler(double dOpacity);

    /// <summary> サイズ </summary>
    public enum WindowSize
    {
        /// <summary> X軸</summary>
        X_SIZE = 1024,
        /// <summary> Y軸</summary>
        Y_SIZE = 768
    };

    /// <summary>
    /// ウィンドウの状態変更要求時に発生するイベントのデリゲート
    /// </summary>
    /// <param name="WindStat">ウィンドウの状態の文字列</param>
    public delegate void WindowStatusChangeEventHandler(String WindStat);

    /// <summary>
    /// ウィンドウの状態変更要求時に発生するイベントのデリゲート
    /// </summary>
    /// <param name="WindStat">ウィンドウの状態の文字列</param>
    public delegate void WindowViewStatusChangeEventHandler(String WindStat);

    /// <summary>
    /// ウィンドウプロシージャのデリゲータ
    /// </summary>
    /// <param name="message">送られてきたメッセージを含む System.Windows.Forms.Messageオブジェクト</param>
    public delegate void WndProcDelegate(ref System.Windows.Forms.Message message);

    /// <summary> ウィンドウステータス状態 </summary>
    [Flags]
    public enum WndStatMode
    {
        /// <summary> アクティブ中</summary>
        ACT,
        /// <summary> 非アクティブ中</summary>
        INACT,
        /// <summary> 非アクティブ中</summary>
        MIN,
        NON = ACT, Normal = ACT, ACTNOR = ACT,
    }

    /// <summary> 保存対象パラメータ情報 </summary>
    [Flags]
    public enum XmlType
    {
        /// <summary> アプリ側のXMLの保存ルール借用</summary>
        ParameterApp,
        /// <summary> トレースデータ用のXMLの保存ルール</summary>
        Data,
    };

    /// <summary> ライセンスファイル種別 </summary>
    public enum enLicenseFileType
    {
        /// <summary> ソフトライセンス</summary>
        Soft,
        /// <summary> SGライセンス</summary>
        SG,
    };

    /// <summary>
    /// メッセージ定数
    /// </summary>
    public enum g
    {
        /// <summary> Win32定数</summary>
        WM_USER = 1024,
        /// <summary>Win32定数</summary>
        WM_APP = 32768, //0x8000
        /// <summary> 未使用</summary>
        MSG_QUERY_HANDLE = 257,
        /// <summary> メッセージ転送完了		</summary>
        MELVEDEX_MESSAGE_COMPLETEDTRANSFER = 1025,   //メッセージ転送完了		
        /// <summary> 独自プロトコル</summary>
        MSG_COMMAND_SEND = 1026,                //Contents→アプリケーション・マネージャ 独自プロトコル
        /// <summary> 独自プロトコル</summary>
        MSG_COMMAND_RECEIVED = 1027,            //アプリケーション・マネージャ→ Contents 独自プロトコル
        /// <summary> 独自プロトコル</summary>
        MSG_HW_PARAM = 1028,                    //Contents→アプリケーション・マネージャ 独自プロトコル
        /// <summary> MsgSetup</summary>
        MSG_HANDLE = 1029,                      //MsgSetup
        /// <summary> アナライシス用 初期化要求 MsgSetup</summary>
        MSG_ANALYSIS_INIT = 1030,               //アナライシス用 初期化要求

        /// <summary> Win32定数</summary>
        WM_XMA = 1031,
        /// <summary> Win32定数</summary>
        WM_SNGLS = 1032,                        //Win32定数                                                   
        /// <summary> Win32定数</summary>
        WM_ESR2 = 1033,                         //Win32定数

        /// <summary> Win32定数</summary>
        MELVEDEX_CALLBACK_FUNCTION = 0x0001,         //CallBackFunctionを使用   
        /// <summary> Win32定数</summary>
        MELVEDEX_CALLBACK_WINDOW = 0x0002,           //CallBackWindowを使用

        //マクロ
        /// <summary> ファンクション数</summary>
        FUNC_MAX_NUM = 8,                       //ファンクション数	
        /// <summary> カード数</summary>
        CARD_MAX_NUM = 8,                       //カード数	
        /// <summary> ボタン数</summary>
        BUTTON_MAX_NUM = 16,                    //ボタン数	

        //その他
        WM_MOUSEWHEEL = 0x020A,	//マウスホイール
        /// <summary>
        /// 0xF060 is the Win32 SC_CLOSE command carried in the wParam of WM_SYSCOMMAND. Windows
        /// uses the low four bits of that wParam internally, so compare (wParam &amp; 0xFFF0)
        /// against it.
        /// </summary>
        SC_CLOSE = 0xF060,		//SystemMenuを閉じる
        /// <summary>
        /// WM_QUERYENDSESSION (0x11) arrives first when Windows is logging off or shutting down.
        /// Answering it with zero asks Windows to hold the session open.
        /// </summary>
        WM_QUERYENDSESSION = 0x11,
        /// <summary>
        /// WM_ENDSESSION (0x16) follows the query. Its wParam is nonzero only when the session
        /// really is ending.
        /// </summary>
        WM_ENDSESSION = 0x16,

    }
}
