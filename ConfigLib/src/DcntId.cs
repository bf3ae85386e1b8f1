namespace ConfigLib
{
	/// <summary>
	/// DCNT ID列挙体
	/// </summary>
	public enum DcntId : int
	{
        /*====================================================================*/
		APP_CMD_ID_0 = 0,				//!< (DCNT)ローカルコネクションライブラリ
        /// <summary>
        /// These IDs are explicit numbers shared with the message partner. They are not in numeric
        /// order, so check for duplicates when adding one.
        /// </summary>
        APP_CMD_ID_1 = 1,				//!< (DCNT)データライブラリ
        APP_CMD_ID_2 = 2,                // !< (DCNT)プラットフォーム
        APP_CMD_ID_PRODUCTINFO_DCL = 3,                  //!< [Config] 製品情報取得
        APP_CMD_ID_SOUND_SET_XML = 4,                   //!< [Config] ブザーデータ取得/設定
        APP_CMD_ID_APPLICATIONINFO_SET_XML = 5,       //!< [Config] アプリケーション情報取得・設定
        APP_CMD_ID_APPLICATIONINFO_SENDLOAD_MGR = 6,  //!< [Config] アプリケーション情報通知
        APP_CMD_ID_APPLICATIONINFO_SENDUNLOAD_MGR = 7,//!< [Config] アプリケーション情報削除部通知
        APP_CMD_ID_SOFTWARELICENSE_GET_DCL = 8,	//!< [Config] ソフトウェアライセンス情報の取得
        APP_CMD_ID_SOFTWARELICENSE_SET_DCL = 9,	//!< [Config] ソフトウェアライセンス情報の設定
        APP_CMD_ID_SOFTWARELICENSE_DEL_DCL = 10,	//!< [Config] ソフトウェアライセンス情報の削除	
        APP_CMD_ID_SGWAVELICENSE_GET_DCL = 11,	//!< [Config] SG波形データのオプションライセンス取得
        APP_CMD_ID_SGWAVELICENSE_SET_DCL = 12,	//!< [Config] SG波形データのオプションライセンス設定
        APP_CMD_ID_SGWAVELICENSE_DEL_DCL = 13,	//!< [Config] SG波形データのオプションライセンス削除
        APP_CMD_ID_SOFTOPTIONLICENSE_SET_DCL = 14,	//!< [Config] ソフトウェアオプションライセンス情報の設定
        APP_CMD_ID_SOFTOPTIONLICENSE_DEL_DCL = 15,	//!< [Config] ソフトウェアオプションライセンス情報の削除
        APP_CMD_ID_HARDOPTIONLICENSE_SET_DCL = 16,	//!< [Config] ハードウェアオプションライセンス情報の設定
        APP_CMD_ID_HARDOPTIONLICENSE_DEL_DCL = 17,	//!< [Config] ハードウェアオプションライセンス情報の削除
        APP_CMD_ID_FLASHROM_WRITE_ALL_DCL = 18,		//!< [Config] フラッシュROMデータ書き込み
        APP_CMD_ID_BOOTLOADER_STOPPROCESS_STOPREQUEST_SET_XML = 19,	//!< [Config] ブートローダ処理中断命令ファイル書出し
        APP_CMD_ID_BOOTLOADER_STOPPROCESS_COMMANDLINE_SET_XML = 20,	//!< [Config] ブートローダ処理中断コマンドライン文字列取得
        APP_CMD_ID_SASETUPXML_APPLICATION_GET_XML = 21,	//!< [Config] SaSetup.xml情報取得
        APP_CMD_ID_LICENSE_CI_GET_XML = 22,	//!< [Config] CIライセンス情報取得
        APP_CMD_ID_LASTPARAM_XML_SET_PARAMETER = 23,					//!< [Config] last parameter Xml Set Parameter
        APP_CMD_ID_SYSTEMINFO_XML_WRITE = 24,	//!< [Config] System情報ファイル書き込み
        APP_CMD_ID_LASTPARAM_XML_INITIALIZE_PARAMETER = 25,				//!< [Config] last parameter Xml initialize parameter
        APP_CMD_ID_USERDATA_INITIALIZE_DELETE = 26,					//!< [Config] UserData 初期化、削除
        APP_CMD_ID_APPLICATIONINFO_MENUPOS_MGR = 27,	//!< [Config] AppliBalen メニュー位置通知
        APP_CMD_ID_APPLICATIONINFO_SENDRREMOTEADDR_SEND = 28,		//!< [Config] Remote情報通知
        APP_CMD_ID_APPLICATIONINFO_SENDSYSINIT_MGR = 29,				//!< [Config] Load / Unload終了通知
        APP_CMD_ID_LASTPARAMCONFIG_SET_DATALIB = 30,					//!< [Config] LastParameterファイルにパラメータを設定する
        APP_CMD_ID_EXE_UNINSTALL_SOFTWARE = 31,				//!< [Config] Uninstallソフトウェア（Console起動）
        APP_CMD_ID_EXE_UNINSTALL_AND_INSTALL_SOFTWARE = 32,	//!< [Config] Uninstall/Installソフトウェア（Console起動）
        APP_CMD_ID_EXE_SCREEN_OPEN = 33,	//!< [Config] Screen起動の前処理	
        APP_CMD_ID_EXE_SCREEN_CLOSE = 34,	//!< [Config] Screen終了の後処理
        APP_CMD_ID_EXE_DISPLAY = 35,		//!< [Config] 状態表示のリクエスト処理
        APP_CMD_ID_EXE_COPY_SCREEN = 36,	//!< [Config] スクリーンコピー処理
        APP_CMD_ID_EXE_COPY_SCREEN_EVENT = 37,	//!< [Config] スクリーンコピーイベント処理
        APP_CMD_ID_EXE_PMOD = 38,			//!< [Config] Power set/reset処理
        APP_CMD_ID_EXE_CANCEL = 39,		//!< [Config] Cancel Lastparameter Configuration処理
        APP_CMD_ID_EXE_LOAD_LAST_PARAMETER = 40,			//!< [Config] Load Last parameter of Configuration処理
        APP_CMD_ID_EXE_MAINTENANCE = 41,		//!< [Config] for Maintenance  Call Management Tool処理(startプロセスでの起動になるので、本来ならコマンドレスポンスはありませんが、呼び出し元とのI/F上、定義しています)
        APP_CMD_ID_EXE_TERMINATE = 42,		//!< [Config] 終了処理
        APP_CMD_ID_DEVICE_CHECK = 43,		//!< [Config] デバイス状態チェック
        APP_CMD_ID_CONFIG_DATA_SETTING = 44,		//!< [Config] 各種データ設定
        APP_CMD_ID_FILE_OPERATION_PROTECT = 45,		//!< [Config] FileControl プロテクト
        APP_CMD_ID_FILE_OPERATION_MOVE = 46,		//!< [Config] FileControl 移動
        APP_CMD_ID_FILE_OPERATION_COPY = 47,		//!< [Config] FileControl コピー
        APP_CMD_ID_FILE_OPERATION_DELETE = 48,		//!< [Config] FileControl 削除
        APP_CMD_ID_FILE_COPY = 49,		            //!< [Config] FileControl ファイルコピー
        /// <summary>
        /// 54 is listed ahead of 50 to 53. The value, not the position, is what counts.
        /// </summary>
        APP_CMD_ID_APPLICATIONINFO_LASTPARAM_ERASE = 54,    //!< [Config] 最終パラメータファイル削除
        APP_CMD_ID_WARNING = 50,  //!< Warning表示
        APP_CMD_ID_ERROR = 51,	//!< Error表示
        APP_CMD_ID_END_PARAM = 52,		    //!< [Config] 終了
        APP_CMD_ID_RCPRM_CHECK = 53,	//!< [Config] RC PRMファイルチェック
        APP_CMD_ID_EXEC_FUNCTION = 55,						//!< [Config] PerformHWTest or PerformSystemInit実行
        APP_CMD_ID_SAVE_CORRECTION_TABLE = 56,                 // 帯域補正（周波数補正・ハードウェアユーザ）テーブル保存
        APP_CMD_ID_FRAMBACKUP_INITIALIZE_DELETE = 57,					//!< [Config] FramBackup初期化、削除

	};
}
