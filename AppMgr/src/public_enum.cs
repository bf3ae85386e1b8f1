using System;

namespace AppMgr
{

	#region -----独自の列挙型-----
	/// <summary>
	///  動作構成の列挙体
	///  構成値と数値を定義
	/// </summary>
	public enum eAppMode 
	{ 
		/// <summary>
		/// The numeric values may be stored or compared as plain integers elsewhere, so existing
		/// numbers should not be renumbered.
		/// </summary>
		CONFIG    = 0,		//!< 動作構成:CONFIG
		STDAPP    = 1,		//!< 動作構成:STDAPP
		APPMGR    = 2		//!< 動作構成:APPMGR
	}

	/// <summary>
	///  システム状態の列挙体
	/// </summary>
	public enum eSysMode
	{ 
		/// <summary>
		/// States run from NONE through loading and terminating to the remote and local pairs, with
		/// a transitional state before REMOTE and before LOCAL.
		/// </summary>
		NONE        = 0,		//!< システム不定
		LOADING     = 1,		//!< アプリケーション矛盾状態
		TERMINATING = 2,		//!< システム終了中状態
		REMOTING    = 3,		//!< リモートへ遷移中状態
		REMOTE      = 4,		//!< リモート状態
		LOCALIZING  = 5,		//!< ローカルへ遷移中状態
		LOCAL       = 6,		//!< ローカル状態
	}

	/// <summary>
	///  App状態の列挙体
	/// </summary>
	public enum eAPPSTAT
	{
		NONE		  = 0,		//!< App状態 不明
		LOADING		  = 1,		//!< App状態 ロード状態
		LOAD		  = 2,		//!< App状態 ロード完了
		UNLOADING	  = 3,		//!< App状態 アンロード中
		UNLOAD		  = 4,		//!< App状態 アンロード完了
		/// <summary>
		/// ABORT marks an unload requested while the application was still loading, which is
		/// separate from UNLOADING of a loaded application.
		/// </summary>
		ABORT		  = 5,		//!< App状態 ロード中アンロード指定
		ADDIN		  = 6,		//!< App状態 アドインアプリケーション
		NOLICENSE	  = 7		//!< App状態　不正ライセンス
	}

	/// <summary>
	///  アプリ共通ウインドウ状態の列挙体
	/// </summary>
	public enum eWNDSTAT
	{
		ACT		     = 0,		//!< WND状態 ウインドウアクティブ
		INACT	     = 1,		//!< WND状態 ウインドウインアクティブ
		MIN		     = 2,		//!< WND状態 ウインドウ最小化
		/// <summary>
		/// MIN_TEMP is a minimization held only during loading, which sets it apart from MIN
		/// requested by the user.
		/// </summary>
		MIN_TEMP     = 3,		//!< WND状態 ウインドウ一時最小化(ロード中)
		WAIT_ACT     = 4,		//!< WND状態 ウインドウアクティブ待ち
		CLOSING      = 5,		//!< WND状態 ウインドウクローズ中
		NONE         = 6
	}


	#endregion

	#region -----コマンド処理で使用する列挙体-----


	/// <summary>
	///  コマンドラインの指令種類に対する列挙体
	/// </summary>
	public enum eCmdMode
	{ NONE=-1, 
		/// <summary>
		/// NONE is -1 so that zero stays a valid LOAD command.
		/// </summary>
		LOAD = 0,		//!< ":APPLICATION:LOAD"	コマンドモードでアプリケーションロードを定義
		UNLOAD = 1,		//!< ":APPLICATION:UNLOAD"	コマンドモードでアプリケーションアンロードを定義
		CONNECT = 2,	//!< ":APPLICATION:CONNECT"	コマンドモードで接続を定義
		REMOTE = 3,		//!< ":SYSTEM:REMOTE"		コマンドモードでリモート遷移を定義
		LOCAL = 4,		//!< ":SYSTEM:LOCAL"		コマンドモードでローカル遷移を定義
		SYS = 5,		//!< "SYSTEM シテイ"		コマンドモードでシステムを定義
		WNDSTAT = 6,	//!< ":APPLICATION:WNDSTAT"	コマンドモードでWindowState変更を定義
		ACTIVATE = 7,	//!< ":APPLICATION:ACTIVE"	コマンドモードで画面アクティブ化を定義
		PRESET = 8,		//!< "APPLICATION:PRESET"	コマンドモードでアプリケーションプリセットを定義
		SVPRM = 9,		//!< ":PARAM:SAVE"			コマンドモードで保存を定義
		RCPRM = 10,		//!< ":PARAM:RECALL"		コマンドモードで再現を定義
		SETREG = 11,	//!< "SETREG ..."			コマンドモードで状態レジスタ書き込みを定義
		QRY = 12,		//!< "QUERY ..."			コマンドモードで状態レジスタ読込みを定義
		MODESET = 13,	//!< ":APPLICATION:SETMODE"	コマンドモードでアプリケーションの動作モードを定義
		CMDCONF = 14,	//!< ":APPLICATION:CONFIG"	コマンドモードでコンフィグ実行を定義
		OCAS = 15,		//!< "ORGCASE ..."			コマンドモードでオリジナルケース制御を定義
		CLEAR = 16,		//!< ":DIAG:CLEAR"			コマンドモードで状態レジスタクリアを定義
		CMDEXT = 17,	//!< ":EXT..."				コマンドモードでアプリケーション拡張コマンドを定義
		ESR = 18,		//!< "*ESR ?"				コマンドモードでXXRSTAT(動作処刑完了レジスタ)を定義
		STB = 19,		//!< "*STB ?"				コマンドモードでSYSSTAT(システムレジスタ)を定義
		SETCOND = 20,	//!< ":APPLICATION:SETCON"	コマンドモードでアプリケーションの条件付きプリセットを定義
		UPDMENU = 21,
		CALMEAS = 22,	//!< ":APPLICATION:CALIB"	コマンドモードで条件付きノーマルプリセットを定義
		TOKENFUNC = 23,	//!< ":APPLICATION TOKEN:***"コマンドモードでトークン関連の処理
		APPERRDLG = 24, //!< ":APPLICATION:ERRDLG ?" コマンドモードでアプリケーションごとのエラー発生ダイアログを抑制するかどうかを示す定義
		SHUTDOWN = 25   //!< ":SYSTEM:SHUTDOWN"		コマンドモードでシャットダウン
	};

	/// <summary>
	///  コマンドラインが実行中,終了状態かの総称化に対する列挙体
	/// </summary>
	public enum eCmdOpe
	{ NONE = 0,		//!< コマンド 不定
		EXEC = 1,	//!< コマンド 実行可能
		WAIT = 2,	//!< コマンド 実行待ち
		NACT = 3,	//!< コマンド 不定
		FAIL = 4,	//!< コマンド 実行失敗
		CANC = 5,	//!< コマンド 実行キャンセル
		PAIR = 6	//!< コマンド実行と終了のペア
	};
	#endregion

	#region ----- Task配下で使用する列挙体-----
	/// <summary>
	/// 受付コマンドエラー種類定義
	/// </summary>
	public enum eParseCmd 
	{ 
		/// <summary>
		/// Only the first two values mean a successful parse; Run treats every other value as an
		/// error and reports it through OnCmdSystErr.
		/// </summary>
		APPMGRCMD         = 0,		//!< 受付コマンドエラー種類定義：APPMGRCMD
		EXTCMD            = 1,		//!< 受付コマンドエラー種類定義：EXTCMD
		INSUFFICIENT_DATA = 2,		//!< 受付コマンドエラー種類定義：INSUFFICIENT_DATA
		INVALID_STRING_DATA = 3,    //!< 受付コマンドエラー種類定義：INVALID_STRING_DATA
		INVALID_NUMERIC_DATA = 4,   //!< 受付コマンドエラー種類定義：INVALID_NUMERIC_DATA
		OUT_OF_RANGE = 5,           //!< 受付コマンドエラー種類定義：OUT_OF_RANGE
		NOT_SELECT_TARGET_APP = 6,  //!< 受付コマンドエラー種類定義：NOT_SELECT_TARGET_APP
		NOT_CAL_INFO_FILE = 7,      //!< 受付コマンドエラー種類定義：NOT_CAL_INFO_FILE
		NOT_HAVE_CAL_INFO = 8,      //!< 受付コマンドエラー種類定義：NOT_HAVE_CAL_INFO
		UNLOAD_APPLICATION = 9,
		MSG_INVALID_DATA  = 10,
		FAILURE           = 11		//!< 受付コマンドエラー種類定義：FAILURE
	}

	/// <summary>
	/// 設定ファイル区分
	///		MGR:APPMGR設定ファイル
	///		INSTALL:インストール情報ファイル
	///		SYSTEM:アプリケーション設定ファイル
	/// </summary>
	public enum ePARAMTYPE
	{
		MGRPARAM		= 0,					//!< 設定ファイル区分	 MGR    :APPMGR設定ファイル
		INSTALLPARAM	= 1,					//!< 設定ファイル区分	 INSTALL:インストール情報ファイル
		INSTALLPARAM2	= 2,					//!< 設定ファイル区分  機器構成ファイル
		SVPARAM			= 3						//!< 設定ファイル区分	 SYSTEM :アプリケーション設定ファイル
	}

	/// <summary>
	/// 応答コードのステータス
	///		SUCCESS:正常終了
	///		PARAM_NOTFOUND:該当データ無し
	///		PARAM_SYNTAXERR:引数異常
	///		PARAM_NOINSTALL:インストールファイル存在せず
	///		PARAM_FILEERR:設定ファイルアクセスエラー
	/// </summary>
	public enum eStat
	{
		SUCCESS			= 0,					//!< 応答コードのステータス：正常終了
		OK				= SUCCESS,
		PARAM_NOTFOUND	= 1,					//!< 応答コードのステータス：該当データ無し
		PARAM_SYNTAXERR	= 2,					//!< 応答コードのステータス：引数異常
		PARAM_NOINSTALL	= 3,					//!< 応答コードのステータス：インストールファイル存在せず
		PARAM_FILEERR	= 4						//!< 応答コードのステータス：設定ファイルアクセスエラー
	}

	/// <summary>
	/// 拡張機能用のアクション
	/// </summary>
	public enum eSubMode
	{
		NORMAL			= 0,					//!< 拡張機能用のアクション：Normal
		CLEAR			= 1						//!< 拡張機能用のアクション：Clear
	}
	#endregion

	#region ----- 測定フェーズの列挙体-----
	/// <summary>
	///  MEAS_PHASEレジスタの状態
	/// </summary>
	[FlagsAttribute]
	public enum MeasPhaseList
	{
		/// <summary>
		/// Though marked with the Flags attribute, these are sequential values rather than single
		/// bits, for example Repeat_Measure 3 equals Stop_Measure 1 ORed with Single_Measure 2, so
		/// they must be compared for equality and not tested bit by bit.
		/// </summary>
		Startup         = 0,	//!< システムセットアップ
		Stop_Measure    = 1,	//!< Measure 停止
		Single_Measure  = 2,	//!< 単発Measure
		Repeat_Measure  = 3,	//!< 連続Measure(Repeatモード)
		Interval        = 4,	//!< 間欠Measure
		Auto_Measure    = 5,	//!< 自動Measure
		Calibration     = 6,	//!< Calibration処理
		Power_Monitor_Measurement = 7,		//!< 測定の制御
		Auto_Calibration= 8,	//!< AutoCalibration処理
	}
	#endregion

	#region コマンド実行エラー及びダイアログ表示要因定義
	/// <summary>
	/// コマンド実行エラー及びダイアログ表示要因定義：Save/Recall
	/// </summary>
	[FlagsAttribute]
	public enum ErrorCodeId_AppMgr
    {
        /// <summary>
        /// As with the phase list, these values are counted up, not powers of two, so combining
        /// them with OR gives a different code, and Count comes out as 13, the number of codes.
        /// </summary>
        No_Error = 0,		//!< エラーなし
        SaveRecall_NoDisk = 1,		//!< 保存先のメディアが指定されていない
        SaveRecall_NoFolder = 2,		//!< 指定したフォルダが存在しない
        SaveRecall_NoFile = 3,		//!< 指定したファイルが存在なし
        SaveRecall_NoItemSelected = 4,		//!< ファイルが選択されていない
        SaveRecall_ReadOnly = 5,		//!< Readonlyメディアが選択されている
        SaveRecall_FileMaxFull = 6,		//!< ファイル数が最大のため保存できない
        SaveRecall_FileExists = 7,		//!< 同名ファイルが存在する
        SaveRecall_SaveFileNameEmpty = 8,		//!< 保存するファイル名が無い
        SaveRecall_EmptyCapacity = 9,		//!< 媒体の空容量なし
        SaveRecall_WriteError = 10,		//!< SetReg書き込みエラー
        SaveRecall_ReadError = 11,		//!< SetReg読み込みエラー
        SaveRecall_SuccessSave = 12,		//!< 設定保存に成功
        Count
    }
	#endregion

	#region メッセージ関連列挙体
	/// <summary>
	/// アプリから借りてきたメッセージ
	/// </summary>
	public enum eAppMgrCmd
	{
		/// <summary>
		/// Each name is tied to a fixed number, so new messages should be added at the end to keep
		/// existing numbers unchanged.
		/// </summary>
		MSG_LICENSE_INFO_FILE_NOTFOUND	= 0,
		MSG_SAVE_FILE_NAME_INPUT		= 1,
		MSG_SPECIFY_DRIVE_NOTFOUND		= 2,
		MSG_SPECIFY_FILE_NOTFOUND		= 3,
		MSG_SPECIFY_APP_NOTFOUND		= 4,
		MSG_LONADING_APP_FAILED			= 5,
		MSG_UNLONADING_APP_FAILED		= 6,
		MSG_READ_FILE_FAILED			= 7,
		MSG_WRITE_FILE_FAILED			= 8,
		MSG_INSTALL_EXE_FILE_NOTFOUND	= 9,
		MSG_INSTALL_INFO_FILE_NOTFOUND	= 10,
		MSG_XML_FILE_ACCESS_ERROR		= 11,
		MSG_CAL_CAN						= 12,
		MSG_CAL_INI						= 13,
		MSG_CAL_FAILED					= 14,
		MSG_TOKEN_FAILED				= 15,
		MSG_TIMEOUT_ERROR				= 16,
		MSG_LICENSE_ILLEGAl				= 17,
		MSG_APPLI_TOKEN_FAILED			= 18,
		MSG_APPLI_INACT_FAILED			= 19,
		MSG_TOKEN_RELEASE_FAILED		= 20,
		MSG_FAILE_NOT_SPECIFIED			= 21,
		MSG_DRIVER_NOT_FOUND			= 22,
		MSG_NOT_FOUND_RESTO				= 23,
		MSG_ADD_IN_NOT_CONFIG			= 24,
		MSG_SPECIFIED_LOAD_APPLI		= 25,
		MSG_APPLI_LOADED				= 26,
		MSG_NOT_FOUND_APPLI				= 27,
		MSG_LOCAL_FAILED				= 28,
		MSG_PROGRAM_NOT_FOUND			= 29,
		MSG_OPENING_SHUTDOWN_FAILED		= 30,
		MSG_LOOKUP_SHUTDOWN_FAILED		= 31,
		MSG_SET_SHUTDOWN_FAILED			= 32,
		MSG_SYSTEM_NOT_START			= 33,
		MSG_GENERATING_FAILED			= 34,
		MSG_READING_FAILED				= 35,
		MSG_CONTRADICT_PARAMETER		= 36,
		MSG_OUT_OFRANGE_NUMBER			= 37,
		MSG_SELECT_FAILED				= 38,
		MSG_NOT_REGISTER_RESOURCE		= 39,
		MSG_LAUNCHER_FAILED				= 40,
		MSG_PAGE_ACQUISITION_FAILED		= 41,
		MSG_NUMBER_ACQUISITION_FAILED	= 42,
		MSG_NOT_FOUND_VOLUME			= 43,
		MSG_INVALID_DATA				= 44,
		MSG_SUCCESS						= 0,
		MSG_NOT_SATISFY					= 45
	}
	#endregion

	#region APPMGRのシャットダウン中のAppMainCtrlからの誘発メッセージ
	/// <summary>
	/// AppMainからの誘発メッセージコマンドタイプ
	/// </summary>
	public enum eManagerTerminateType
    {
		/// <summary>
		/// NONE is zero so a default value means no terminate request.
		/// </summary>
		NONE = 0,
		NORMAL_TERMINATE = NONE,
		SHUTDOWN = 1,
		REBOOT = 2,
		BOOTLOADER_EVENT = 3,
		LOGOFF = 4
	}


	#endregion
}
