/*
 * Implements the configuration application's document. Initialize creates the shared helper
 * objects and the remote command handlers, and incoming DocMsg values are then routed by kind,
 * type and numeric ID to one of them. MessageHandler lets the base document handle each message
 * first. Only when the base succeeds does it pass SETUP, QUERY, CONTROL and system-change messages
 * on to RemoteCommandSetup, RemoteCommandQuery, RemoteCommandControl or OnSystemChange.
 * SaveParameter and LoadParameter save and recall parameter XML files; LoadParameterCheck
 * validates a file and records a recall error code, which ToErrorMessageId later turns into the
 * last-error message. The Common and Correction properties return null until Initialize has
 * assigned their fields.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using AppConfig;
using AppMainPlatform;
using AppMainPlatform.ConfigXml;
using ConfigLib;
using DCNTL.Library;
using DataConst;

namespace ConfigDoc
{
    /// <summary>
    ///  Document実装クラス
    /// </summary>
    public partial class ConfigurationDoc : BaseDocument
    {
        #region フィールド

        /// <summary>
        /// Created in Initialize from the platform and the parameter array. Most control-command
        /// IDs go to it, as do display changes, termination and the reinstall of the last
        /// parameters after a failed recall.
        /// </summary>
        private CommonClass     m_Common;                          // 共通クラス
        /// <summary>
        /// Built in Initialize with this document passed to its constructor, then initialized
        /// there. It reads the last correction data at application start, is told when a
        /// correction-table save finishes, and writes the table on termination.
        /// </summary>
        private CorrectionManager m_CorrectionMgr;                        // 補正管理クラス
        /// <summary>
        /// Handles application load and unload, the setup commands and queries (delimiter, USB,
        /// sound, frequency reference, screen copy) and the correction-table operations. Unlike the
        /// other command objects, it is constructed with this document instead of the platform and
        /// parameter array.
        /// </summary>
        private RemoteConfigCommand  m_RemoteConfigCommand;           // 初期設定コマンド
        /// <summary>
        /// Handles file move, copy, delete, protect and listing requests. The FileKind argument
        /// given with each call selects which category of files is acted on.
        /// </summary>
        private RemoteFileCommand    m_RemoteFileCommand;             // ファイル操作コマンド
        /// <summary>
        /// Answers information queries: versions, revisions, running time, option information,
        /// system parameter tabs and the RF temperature sensor.
        /// </summary>
        private RemoteInformationCommand  m_RemoteInformationCommand; // システム情報取得コマンド
        /// <summary>
        /// Answers license-key name, count and version queries, and installs or deletes software
        /// and SGWave license keys for the setup path.
        /// </summary>
        private RemoteLicenseCommand m_RemoteLicenseCommand;          // ライセンス操作コマンド
        /// <summary>
        /// Reads and writes maintenance data: product type, model, serial number, counters, option
        /// switches, USB identifiers and option information.
        /// </summary>
        private RemoteMaintenanceCommand m_RemoteMaintenanceCommand;  //保守操作コマンド
        /// <summary>
        /// Result of the latest LoadParameterCheck. It is reset to SUCCESS when that method starts
        /// and set at the first check that fails. ToErrorMessageId reads it to choose the
        /// last-error message, so the check must run before the conversion for the message to
        /// match.
        /// </summary>
        private ReturnCodeSaveRecall m_RecallErrorCode;                //リコール読み込み中のエラーコード

        /// <summary>
        /// Log number for failures reading or validating a saved XML file, including product-type
        /// and option mismatches. LoadParameter also uses it for its summary failure entries.
        /// </summary>
        private const Int32 E_MAIN_READXML_FAIL = 1000;               // ログ用エラー番号（読み込み失敗）
        /// <summary>
        /// Log number used only in LoadParameter, when reinstalling the last parameters after a
        /// failed recall also fails.
        /// </summary>
        private const Int32 E_MAIN_INSTALL_FAIL = 1010;               // ログ用エラー番号（インストール失敗）
        /// <summary>
        /// Log number for recall steps after the file has been read: the license check, Recall(),
        /// the license update, the launcher notification and the per-application unload and load
        /// sends.
        /// </summary>
        private const Int32 E_MAIN_RECALL_FAIL = 1100;                // ログ用エラー番号（リコール失敗）
        #endregion

        #region プロパティ
        /// <summary>
        /// 共通クラスプロパティ
        /// </summary>
        public CommonClass Common
        {
            // Returns null until Initialize has run, because the field is assigned only there.
            get { return m_Common; }
        }

        /// <summary>
        /// 補正管理クラスプロパティ
        /// </summary>
        public CorrectionManager Correction
        {
            // Also null before Initialize; the manager is created and initialized only in that
            // method.
            get { return m_CorrectionMgr; }
        }

        #endregion

        /// <summary>
        /// Executeアプリステートデレゲート
        /// </summary>
        public ExecuteFunctionHandler ExecuteFunction = null;

        #region メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ConfigurationDoc()
        {
            // Stores the parameter count on the base document; the constructor does nothing else.
            base.ParamNum = 222;
        }

        /// <summary>
        /// パラメータの初期化
        /// </summary>
        protected override void InitializeParameter()
        {
            //  for ソフト版FIXED
            new ConfigLib.ErrorControlConfig(this.SaPlatform);
            // Neither object is kept in a field, so any effect comes from their constructors. Both
            // receive this document's platform, and AppParam also receives the document itself.
            new AppParam(this, this.SaPlatform, 10);
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        protected override void Initialize()
        {
            // Base initialization runs before any helper is built from SaPlatform and
            // GetParamArray().
            base.Initialize();
            // 共通クラスのインスタンス作成
            m_Common = new CommonClass(this.SaPlatform, this.GetParamArray());

            // 補正管理クラスインスタンス作成
            m_CorrectionMgr = new CorrectionManager(this);

            // コマンドクラスのインスタンス作成
            m_RemoteConfigCommand = new RemoteConfigCommand(this);

            // The file, information, license and maintenance command objects each receive the
            // platform and the result of GetParamArray(), as m_Common did.
            m_RemoteFileCommand = new RemoteFileCommand(this.SaPlatform, this.GetParamArray());

            m_RemoteInformationCommand = new RemoteInformationCommand(this.SaPlatform, this.GetParamArray());

            m_RemoteLicenseCommand = new RemoteLicenseCommand(this.SaPlatform, this.GetParamArray());
            
            m_RemoteMaintenanceCommand = new RemoteMaintenanceCommand(this.SaPlatform, this.GetParamArray());

            // SetAfterDelegate is called before SetBeforeDelegate, and both run on m_Common only
            // after every command object exists.
            m_Common.SetAfterDelegate();

            m_Common.SetBeforeDelegate();
            //補正管理クラスの初期化
            m_CorrectionMgr.Initialize();

            //リモート実装クラスを初期化
            this.SaPlatform.Remote = new ConfigRemote();

            // The path is built by appending the file name after a backslash. With a configured
            // uninstall folder of D:\Apps\Inst the result is D:\Apps\Inst\Uninstall.bat.
            string szUninstallBat = ConfigLib.InstConf.FilePath_Uninstall + @"\Uninstall.bat";

            // The script is removed on each initialization when it is present; when it is absent
            // nothing is done.
            if (File.Exists(szUninstallBat))
            {
                File.Delete(szUninstallBat);
            }
        }

        /// <summary>
        /// オブザーバメッセージ通信処理
        /// </summary>
        /// <param name="msg"> 制御用メッセージ</param>
        /// <returns>0:正常、-1:失敗</returns>
        protected override ReturnStatus MessageHandler(DocMsg msg)
        {
            // Starts as NoErr, so a kind with no case, or a SYSTEM message of another type,
            // reports success once the base handler has succeeded.
            ReturnStatus retVal = ReturnStatus.NoErr;

            // A null message fails at once, before the base handler sees it.
            if (msg == null)
            {   // error
                retVal = ReturnStatus.Err;
                return retVal;
            }

            // The base handler runs first for every non-null message. Any status other than NoErr
            // is returned unchanged, and this document's own dispatch below is then skipped.
            retVal = base.MessageHandler(msg);
            if (retVal != ReturnStatus.NoErr)
            {   // error
                return retVal;
            }

            // Each handled kind goes to exactly one method, and that method's status becomes the
            // result for the whole message.
            switch (msg.SaDocMsgKind)
            {
                case DocMsgKind.SETUP:          // セットアップコマンド
                    retVal = RemoteCommandSetup(msg);
                    break;

                case DocMsgKind.QUERY:          // クエリコマンド
                    retVal = RemoteCommandQuery(msg);
                    break;

                case DocMsgKind.CONTROL:        // コントロールコマンド
                    retVal = RemoteCommandControl(msg);
                    break;

                case DocMsgKind.SYSTEM:         // the System Information menu's requests (the base leaves them)
                    // Only SYS_SYSTEM_CHANGE is acted on; any other SYSTEM type keeps the NoErr
                    // result.
                    if (msg.Type == DocMsgType.SYS_SYSTEM_CHANGE)
                    {
                        retVal = OnSystemChange(msg);
                    }
                    break;

                default:
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Driven制御
        /// </summary>
        /// <param name="msg"> 制御用メッセージ</param>
        /// <returns>処理結果</returns>
        protected override ReturnStatus OnControl(DocMsg msg)
        {
            // Handles two IDs of CTRL_APP_CMD messages directly. Every other type or ID returns
            // NoErr without any action.
            ReturnStatus retVal = ReturnStatus.NoErr;
            DocMsgType type = msg.Type;

            switch (type)
            {
                case DocMsgType.CTRL_APP_CMD:       // リモートドキュメントインターフェース
                    Int64 nID;
                    nID = msg.ID;

                    switch (nID)
                    {
                        // Runs the registered ExecuteFunction once and writes a console line if it
                        // reports an error. It then clears the delegate, so a later notice does
                        // nothing until a new handler is assigned. The notice itself reports NoErr
                        // whatever the handler returned.
                        case DataDefineC.CONFIG_NOTICE_TERMNATE:
                            //アプリケーション終了中かどうかのデレゲート確認
                            if (ExecuteFunction != null)
                            {
                                retVal = ExecuteFunction();
                                if (retVal != ReturnStatus.NoErr)
                                {
                                    Console.WriteLine("ExecuteFunction ERROR.");
                                }
                            }
                            //デレゲート初期化
                            ExecuteFunction = null;
                            retVal = ReturnStatus.NoErr;
                            break;

                        case DataDefineC.CONFIG_NOTICE_CORRECTION_SAVE_FINISH:
                            // Passes msg.Obj, which must be a string or null, to the correction
                            // manager after a correction-table save has finished, and returns the
                            // manager's status.
                            retVal = m_CorrectionMgr.OnSaveCorrectionTable((string)msg.Obj);
                            break;
                        default:
                            break;
                    }
                    break;

                default:
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// 制御コマンドリモート実行関数
        /// </summary>
        /// <param name="msg">制御コマンドメッセージ</param>
        /// <returns>0:正常、-1:すでに登録済み</returns>
        private ReturnStatus RemoteCommandControl(DocMsg msg)
        {
            // Dispatches CTRL_APP_CMD messages by ID to the command objects or m_Common. An ID
            // with no case, or any other message type, leaves NoErr. Many handlers cast msg.Obj to
            // the type they expect, so a payload of another type throws InvalidCastException here,
            // while a null payload passes the cast.
            ReturnStatus retVal = ReturnStatus.NoErr;
            switch (msg.Type)
            {
                case DocMsgType.CTRL_APP_CMD:       // リモートドキュメントインターフェース
                    Int64 id = msg.ID;

                    switch (id)
                    {
                        // *** Remote Control Command ***

                        // *** FileViewTypeEvent ***

                        // *** RemoteApplicationStatus ***
                        case DataDefineC.RMCS_APPL_LOAD:			// アプリケーションロードコマンド
                            // Before the load command runs, the config status becomes Loading and
                            // the platform is told the application is disabled. After the command
                            // returns, enable and Idle are restored in reverse order, whatever
                            // status the command produced.
                            ConfigIF.GetInstance().SetConfigStatus(ConfigStatusId.Loading);
                            SaPlatform.RaiseAppEnableChangeEvent(false);
                            retVal = m_RemoteConfigCommand.ApplicationLoadCommand(msg.Obj);
                            SaPlatform.RaiseAppEnableChangeEvent(true);
                            ConfigIF.GetInstance().SetConfigStatus(ConfigStatusId.Idle);
                            break;

                        case DataDefineC.RMCS_APPL_UNLOAD:			// アプリケーションアンロードコマンド
                            // Same bracketing as the load case, with the Unloading status around
                            // the unload command.
                            ConfigIF.GetInstance().SetConfigStatus(ConfigStatusId.Unloading);
                            SaPlatform.RaiseAppEnableChangeEvent(false);
                            retVal = m_RemoteConfigCommand.ApplicationUnLoadCommand(msg.Obj);
                            SaPlatform.RaiseAppEnableChangeEvent(true);
                            ConfigIF.GetInstance().SetConfigStatus(ConfigStatusId.Idle);
                            break;

                        // *** SETUP ***
                        // *** RECALL DATA ***

                        
                        case DataDefineC.RMCS_MOVE_RECALL:		// 画面データ（ﾘｺｰﾙ）転送コマンド
                            // Recall, hard-copy, trace, digitizer, correction and
                            // system-information transfers come in move and copy pairs. Each
                            // expects msg.Obj to be an ArrayList, whose contents the file command
                            // object interprets.
                            retVal = m_RemoteFileCommand.MoveRecallDataCommand((ArrayList)msg.Obj);
                            break;

                        case DataDefineC.RMCS_COPY_RECALL:			// 画面データ（ﾘｺｰﾙ）ｺﾋﾟｰｺﾏﾝﾄﾞ
                            retVal = m_RemoteFileCommand.CopyRecallDataCommand((ArrayList)msg.Obj);
                            break;

                        // *** HARD COPY DATA ***
                        case DataDefineC.RMCS_MOVE_HARD:			// ﾊｰﾄﾞｺﾋﾟｰﾃﾞｰﾀ(ｲﾒｰｼﾞﾌｧｲﾙ)転送ｺﾏﾝﾄﾞ
                            retVal = m_RemoteFileCommand.MoveHardCopyDataCommand((ArrayList)msg.Obj);
                            break;

                        case DataDefineC.RMCS_COPY_HARD:			// ﾊｰﾄﾞｺﾋﾟｰﾃﾞｰﾀ(ｲﾒｰｼﾞﾌｧｲﾙ)ｺﾋﾟｰｺﾏﾝﾄﾞ
                            retVal = m_RemoteFileCommand.CopyHardCopyDataCommand((ArrayList)msg.Obj);
                            break;

                        case DataDefineC.RMCS_MOVE_TRC:				// ﾄﾚｰｽ値（csv形式)ﾃﾞｰﾀ転送コマンド
                            retVal = m_RemoteFileCommand.MoveTraceDataCommand((ArrayList)msg.Obj);
                            break;

                        case DataDefineC.RMCS_COPY_TRC:				// ﾄﾚｰｽ値ﾃﾞｰﾀ(csv形式）ｺﾋﾟｰｺﾏﾝﾄﾞ
                            retVal = m_RemoteFileCommand.CopyTraceDataCommand((ArrayList)msg.Obj);
                            break;

                        case DataDefineC.RMCS_MOVE_DIGT:			// デジタイザーデータ（csv/csv_event形式）転送コマンド
                            retVal = m_RemoteFileCommand.MoveDigitizerDataCommand((ArrayList)msg.Obj);
                            break;

                        case DataDefineC.RMCS_COPY_DIGT:			// デジタイザーデータ（csv/csv_event形式）コピーコマンド
                            retVal = m_RemoteFileCommand.CopyDigitizerDataCommand((ArrayList) msg.Obj);
                            break;

                        case DataDefineC.RMCS_MOVE_CORR:			// 補正データ（xml/csv形式）転送コマンド
                            retVal = m_RemoteFileCommand.MoveCorrectionFileCommand((ArrayList) msg.Obj);
                            break;

                        case DataDefineC.RMCS_COPY_CORR:			// 補正データ（xml/csv形式）コピーコマンド
                            retVal = m_RemoteFileCommand.CopyCorrectionFileCommand((ArrayList)msg.Obj);
                            break;
	
                        case DataDefineC.RMCS_MOVE_SYSTEM:			// システム情報（csv/xml）転送コマンド
                            retVal = m_RemoteFileCommand.MoveSystemInfoDataCommand((ArrayList)msg.Obj);
                            break;

                        case DataDefineC.RMCS_COPY_SYSTEM:			// システム情報（csv/xml）コピーコマンド
                            retVal = m_RemoteFileCommand.CopySystemInfoDataCommand((ArrayList)msg.Obj);
                            break;
	
                        // *** LICENSE ***
                        case DataDefineC.RMCS_MAINTENANCE_MODE:		// 保守モード変更
                            // A maintenance-mode change goes to the maintenance command object
                            // with the raw payload.
                            retVal = m_RemoteMaintenanceCommand.MaintenanceModeCommand(msg.Obj);
                            break;

                        // *** FILE OPERATION ***
                        case DataDefineC.RMCS_FILE_DELETE_XML:			// ファイル削除コマンド（ＸＭＬ）
                            // Deletion maps each ID to a FileKind: XML to ParameterSave, image to
                            // Copy, CSV to Trace, SNAP_MESR to Correction, SNAP_MODUL to Digitizer
                            // and TEMP to SystemInformation. The whole message is passed, not only
                            // msg.Obj.
                            retVal = m_RemoteFileCommand.FileDeleteCommand(FileKind.ParameterSave, msg);
                            break;

                        case DataDefineC.RMCS_FILE_DELETE_IMAGE:		// ファイル削除コマンド（イメージ）
                            retVal = m_RemoteFileCommand.FileDeleteCommand(FileKind.Copy, msg);
                            break;

                        case DataDefineC.RMCS_FILE_DELETE_CSV:			// ファイル削除コマンド（ＣＳＶ）
                            retVal = m_RemoteFileCommand.FileDeleteCommand(FileKind.Trace, msg);
                            break;

                        case DataDefineC.RMCS_FILE_DELETE_SNAP_MESR:	// ファイル削除コマンド（２０１２Ａ＿特殊機能製作＿スナップ計測）
                            retVal = m_RemoteFileCommand.FileDeleteCommand(FileKind.Correction, msg);
                            break;

                        case DataDefineC.RMCS_FILE_DELETE_SNAP_MODUL:	// ファイル削除コマンド（２０１２Ａ＿特殊機能製作＿スナップ変調）
                            retVal = m_RemoteFileCommand.FileDeleteCommand(FileKind.Digitizer, msg);
                            break;
                        
                        case DataDefineC.RMCS_FILE_DELETE_TEMP:		// ファイル削除コマンド(ｼｽﾃﾑﾃﾝﾎﾟﾗﾘﾌｧｲﾙ)
                            retVal = m_RemoteFileCommand.FileDeleteCommand(FileKind.SystemInformation, msg);
                            break;

                        case DataDefineC.RMCS_FILE_PROTECT_XML:			// ファイルプロテクト設定コマンド（ＸＭＬ）
                            // Protect settings use the same ID-to-FileKind mapping as deletion and
                            // also pass the whole message.
                            retVal = m_RemoteFileCommand.FileProtectCommand(FileKind.ParameterSave, msg);
                            break;

                        case DataDefineC.RMCS_FILE_PROTECT_IMAGE:  		// ファイルプロテクト設定コマンド（イメージ）
                            retVal = m_RemoteFileCommand.FileProtectCommand(FileKind.Copy, msg);
                            break;

                        case DataDefineC.RMCS_FILE_PROTECT_SNAP_MESR:	// ファイルプロテクト設定コマンド（２０１２Ａ＿特殊機能製作＿スナップ計測）
                            retVal = m_RemoteFileCommand.FileProtectCommand(FileKind.Correction, msg);
                            break;

                        case DataDefineC.RMCS_FILE_PROTECT_CSV:			// ファイルプロテクト設定コマンド（ＣＳＶ）
                            retVal = m_RemoteFileCommand.FileProtectCommand(FileKind.Trace, msg);
                            break;

                        case DataDefineC.RMCS_FILE_PROTECT_SNAP_MODUL:	// ファイルプロテクト設定コマンド（２０１２Ａ＿特殊機能製作＿スナップ変調）
                            retVal = m_RemoteFileCommand.FileProtectCommand(FileKind.Digitizer, msg);
                            break;
						
                        case DataDefineC.RMCS_FILE_PROTECT_TEMP:		// ファイルプロテクト設定コマンド(ｼｽﾃﾑﾃﾝﾎﾟﾗﾘﾌｧｲﾙ)
                            retVal = m_RemoteFileCommand.FileProtectCommand(FileKind.SystemInformation, msg);
                            break;
	
                        

						
                        // *** Front Control Command ***
                        case DataDefineC.RMCS_MAINTENANCE_Product:		// 製品情報取得
                            // Product information and license requests go to m_Common. The get
                            // calls take no payload, while the set and delete calls pass msg.Obj
                            // unchanged.
                            retVal = m_Common.Dcl_ProductInfoGet();
                            break;

                        case DataDefineC.RMCS_SOFT_LICENS_GET:			// ソフトウェアライセンス情報取得
                            retVal = m_Common.Dcl_SoftwareLicenseGet();
                            break;

                        case DataDefineC.RMCS_SOFT_LICENS_SET:			// ソフトウェアライセンスキー登録
                            retVal = m_Common.Dcl_SoftwareLicenseSet(msg.Obj);
                            break;

                        case DataDefineC.RMCS_SOFT_LICENS_DEL:			// ソフトウェアライセンスキー削除
                            retVal = m_Common.Dcl_SoftwareLicenseDel(msg.Obj);
                            break;

                        case DataDefineC.RMCS_SWAV_LICENS_GET:			// ソフトウェアライセンス情報取得
                            retVal = m_Common.Dcl_SgWaveLicenseGet();
                            break;

                        case DataDefineC.RMCS_SWAV_LICENS_SET:			// ソフトウェアライセンスキー登録
                            retVal = m_Common.Dcl_SgWaveLicenseSet(msg.Obj);
                            break;

                        case DataDefineC.RMCS_SWAV_LICENS_DEL:			// ソフトウェアライセンスキー削除
                            retVal = m_Common.Dcl_SgWaveLicenseDel(msg.Obj);
                            break;

                        case DataDefineC.RMCS_SOFT_OPT_LICENS_SET:		// 機能オプションキー登録
                            retVal = m_Common.Dcl_SoftOptionLicenseSet(msg.Obj);
                            break;

                        case DataDefineC.RMCS_SOFT_OPT_LICENS_DEL:		// 機能オプションキー削除
                            retVal = m_Common.Dcl_SoftOptionLicenseDel(msg.Obj);
                            break;

                        case DataDefineC.RMCS_HARD_OPT_LICENS_SET:		// 機能オプションキー登録
                            retVal = m_Common.Dcl_HardOptionLicenseSet(msg.Obj);
                            break;

                        case DataDefineC.RMCS_HARD_OPT_LICENS_DEL:		// 機能オプションキー削除
                            retVal = m_Common.Dcl_HardOptionLicenseDel(msg.Obj);
                            break;

                        case DataDefineC.RMCS_FLASH_WRITE_ALL:			// フラッシュメモリ取得
                            // Writes all flash memory through m_Common with no payload.
                            retVal = m_Common.Dcl_FlashRomWriteAll();
                            break;

                        case DataDefineC.RMCS_XML_APPLINFO_SET:			// アプリケーション情報インストール
                            // msg.Obj must be an XML_APPLICATION_INFO_ITEM here, otherwise the
                            // cast fails before the install call is made.
                            retVal = m_Common.Xml_ApplSwSet((XML_APPLICATION_INFO_ITEM)msg.Obj);
                            break;

                        case DataDefineC.RMCS_BOOT_STOP_ENABLE_SET:		// ブートローダ停止プロセス停止要求設定
                            // Both boot-loader stop-process settings pass the raw payload to
                            // m_Common.
                            retVal = m_Common.Xml_BootLoaderStopProcessStopRequestSet(msg.Obj);
                            break;

                        case DataDefineC.RMCS_BOOT_STOP_PROCESS_SET:	// ブートローダ停止プロセスコマンドライン設定（RFModsetupItem）

                            retVal = m_Common.Xml_BootLoaderStopProcessCommandLineSet(msg.Obj);

                            break;

                        case DataDefineC.RMCS_SETUP_APP_XML_GET:		// インストールアプリケーションXML取得
                            // The setup-application XML request and the license-certification XML
                            // request each pass the raw payload.
                            retVal = m_Common.Xml_SaSetupApplicationGet(msg.Obj);
                            break;

                        case DataDefineC.RMCS_SOFT_LICENS_XML_GET:		// ソフトウェアライセンスXML取得
                            retVal = m_Common.Xml_LicenseCertificationInfoGet(msg.Obj);
                            break;
                        #region PRJ_OPTAPPL
                        case DataDefineC.RMCS_OPT_APPLICATTION_LOAD:// SA32_01001010803  
                            // Optional application load and unload cast msg.Obj to a string and
                            // hand it to the application-manager send in m_Common.
                            retVal = m_Common.AppManager_LoadApp_Send((string)msg.Obj);
                            break;

                        case DataDefineC.RMCS_OPT_APPLICATTION_UNLOAD:// SA32_01001010804
                            retVal = m_Common.AppManager_UnloadApp_Send((string)msg.Obj);
                            break;
                        #endregion

                        case DataDefineC.RMCS_LAUNCHER_MENU_POS_NOTIFY: //SA32_01001050707:  
                            // The launcher-menu position notice and the remote-address send take
                            // no payload. LoadParameterExecute also makes the position notice
                            // during a recall.
                            retVal = m_Common.AppManager_NotifyLauncherMenuPos_Send();
                            break;

                        case DataDefineC.AppManager_SetRemoteAddr: //SA32_01001050708            
                            retVal = m_Common.AppManager_SendRemoteAddr_Send();
                            break;

                        // *** INITIALIZE ***
                        case DataDefineC.RMCS_LAST_PARA_INI:			// *LST*コマンド:setup元状態初期化
                            // Initializes the last-parameter configuration in the data library
                            // through m_Common.
                            retVal = m_Common.LastParamConfig_SetDataLib();
                            break;

                        case DataDefineC.RMCS_UNINSTALL_DATA:			// アプリケーションアンインストールコマンド
                            // Uninstall passes the raw payload. Uninstall-and-install, on the next
                            // case, requires msg.Obj to be a ListViewItem array.
                            retVal = m_Common.ExeUninstallSoftware(msg.Obj);
                            break;

                        case DataDefineC.RMCS_UNINSTALL_DATA_INSTALL:	// アプリケーションアンインストールアンドインストールコマンド
                            retVal = m_Common.ExeUninstallAndInstallSoftware((ListViewItem[])msg.Obj);
                            break;

                        // *** CONTROL SETUP ***
                        case DataDefineC.RMCS_PRNT_SCRN:				// コピースクリーンコマンド
                            // Screen copy and event screen copy require an ArrayList payload. The
                            // screen open, close, display and pre-modulation commands pass msg.Obj
                            // as it is.
                            retVal = m_Common.ExeCopyScreen((ArrayList)msg.Obj);
                            break;

                        case DataDefineC.RMCS_CPY_SCRN_EVT:				// コピースクリーン（イベントファイル）コマンド
                            retVal = m_Common.ExeCopyScreenEvent((ArrayList)msg.Obj);
                            break;

                        case DataDefineC.RMCS_SCRN_OPT:					// 画面状態設定コマンド(オープン)
                            retVal = m_Common.ExeScreenOpen(msg.Obj);
                            break;

                        case DataDefineC.RMCS_SCRN_CSE:					// 画面状態設定コマンド(クローズ)
                            retVal = m_Common.ExeScreenClose(msg.Obj);
                            break;

                        case DataDefineC.RMCS_DISP:						// 表示状態設定コマンド
                            retVal = m_Common.ExeDisplay(msg.Obj);
                            break;

                        case DataDefineC.RMCS_PMOD:						// プリモジュレーションコマンド
                            retVal = m_Common.ExePmod(msg.Obj);
                            break;

                        case DataDefineC.RMCS_CNCL:						// インストールコマンド
                            // Cancel and load-last-parameter take no payload. ExeLoadLastParameter
                            // is the same call LoadParameter uses to reinstall the last parameters
                            // after a failed recall.
                            retVal = m_Common.ExeCancel();
                            break;

                        case DataDefineC.RMCS_LOAD_INI:					// 初期インストールコマンド
                            retVal = m_Common.ExeLoadLastParameter();
                            break;

                        case DataDefineC.RMCS_MAINTE:					// 保守モードリモート対応
                            // The maintenance command passes the raw payload to m_Common.
                            retVal = m_Common.ExeMaintenance(msg.Obj);
                            break;

                        // *** ALARM ***
                        case DataDefineC.RMCS_AL:						// アラームコマンド
                            // The alarm, warning and error commands each cast msg.Obj to a string
                            // before calling m_Common.
                            retVal = m_Common.DeviceCheck((string)msg.Obj);
                            break;

                        case DataDefineC.RMCS_WARNING:					// アプリケーションワーニングコマンド
                            retVal = m_Common.AppWarning((string)msg.Obj);
                            break;

                        case DataDefineC.RMCS_ERROR:					// アプリケーションエラーコマンド
                            retVal = m_Common.AppError((string)msg.Obj);
                            break;

                        // *** Application Exec Start End ***
                        case DataDefineC.RMCS_AE_START:					// 起動性をいかしてLastparameterのSettingをreflectさせる
                            // At application start the last-parameter settings are applied first,
                            // then the last correction file is read. The read runs even when the
                            // first step failed, and only the first step's status is returned.
                            retVal = m_Common.LastParamConfigXmlParameterSet();
                            //デフォルト(最終)補正ファイルの読み込み
                            m_CorrectionMgr.ReadLastCorrData();
                            break;

                        case DataDefineC.RMCS_AE_READLASTXML:			// RMCS_AE_READLASTXMLのJudge
                            // Initializes the last-parameter XML through m_Common and returns its
                            // status.
                            retVal = m_Common.LastParamConfigXmlInitialize();
                            break;

						case DataDefineC.CONFIG_NOTICE_FILE_PATH_GET_END:// RMCS_AE_READSETUPXMLのJudge
                            // Once file paths are available, the user data files are initialized
                            // first and then the shared correction information. Only the first
                            // call's status is returned.
                            retVal = m_Common.UserDataFilesInitialize();
                            m_CorrectionMgr.CommonCorrInfo.Initialize();
							break;

                        case DataDefineC.RMCS_AE_END:					// RMCS_AE_ENDのJudge
                            // At application end the system-initialization send goes to the
                            // application manager. At finish the system-information XML is
                            // written.
                            retVal = m_Common.AppManager_SysInit_Send();
                            break;

                        case DataDefineC.RMCS_AE_FIN:					// RMCS_AE_FINのJudge
                            retVal = m_Common.SystemInfoXmlWrite();	
                            break;

                        // *** FILE OPERATION COMMAND ***
                        case DataDefineC.RMCS_DATA_SET:					// データファイル指定（カレントデータ）
                            // Current-data selection, move, copy, delete and root copy take an
                            // ArrayList payload. File protection, on the next case, takes a
                            // string.
                            retVal = m_Common.ConfigDataSetting((ArrayList)msg.Obj);
                            break;

                        case DataDefineC.RMCS_FILE_PROTECT:				// ファイルプロテクト設定
                            retVal = m_Common.FileOperationProtect((string)msg.Obj);
                            break;

                        case DataDefineC.RMCS_FILE_MOVE:				// ファイルムーブ
                            retVal = m_Common.FileOperationMove((ArrayList)msg.Obj);
                            break;

                        case DataDefineC.RMCS_FILE_COPY:				// ファイルコピー
                            retVal = m_Common.FileOperationCopy((ArrayList)msg.Obj);
                            break;

                        case DataDefineC.RMCS_FILE_DELETE:				// ファイルデリート
                            retVal = m_Common.FileOperationDelete((ArrayList)msg.Obj);
                            break;

                        case DataDefineC.RMCS_FILE_COPY_ROOT:			// ルートディレクトリコピー
                            retVal = m_Common.FileCopy((ArrayList)msg.Obj);
                            break;

                        case DataDefineC.CONFIG_NOTICE_LOADPARAM_CHECK_FROM_APPMGR:
                            // Runs the same recall checks as LoadParameter, but without turning
                            // the recorded error code into a last-error message.
                            retVal = LoadParameterCheckFromAppMgr(msg);
                            break;
                        case DataDefineC.APPMGR_LAUNCHER_MENUBTN_ERASE:  // SA32_01001060801
                            // Erases the last-parameter entry for the XML_APPLICATION_INFO_ITEM
                            // carried in msg.Obj.
                            retVal = m_Common.LastParameter_Erase((XML_APPLICATION_INFO_ITEM)msg.Obj);
                            break;

                        case DataDefineC.RMCS_FILE_COPY_TEMP:			// ファイル(システムテンポラリファイル)ファイルコピー
							// The system-temporary file copy ignores msg.Obj and initializes the
							// backup files through m_Common.
							retVal = m_Common.FramBackupFilesInitialize();
							break;
						case DataDefineC.TEST_FILE_DELETE:
                            // Element 2 of the ArrayList picks the file kind: "bmp" or "png" maps
                            // to Copy, "xml" to ParameterSave and "csv" to Trace. The comparison
                            // is case-sensitive, so "PNG" matches nothing and the result stays
                            // NoErr without any delete. A list with fewer than three elements
                            // throws ArgumentOutOfRangeException.
                            ArrayList CheckArray = (ArrayList)msg.Obj;
                            if ((string)CheckArray[2] == "bmp" || (string)CheckArray[2] == "png")
                            {
                                retVal = m_RemoteFileCommand.FileDeleteCommand(FileKind.Copy, msg);
                            }
                            else if ((string)CheckArray[2] == "xml")
                            {
                                retVal = m_RemoteFileCommand.FileDeleteCommand(FileKind.ParameterSave, msg);
                            }
                            else if ((string)CheckArray[2] == "csv")
                            {
                                retVal = m_RemoteFileCommand.FileDeleteCommand(FileKind.Trace, msg);
                            }
							break;
				
                            // *** other Command ***
                        
                        default:
                            break;
                    }
                    break;

                case DocMsgType.DATA_SETUP:		// 画面データテスト用
                    {
                        // Builds a DATA view message carrying five random integers, each from 0 to
                        // 29 because Random.Next(30) excludes 30, for example {3, 29, 0, 17, 8}.
                        // It sends the message to the view, and this case then reports Err.
                        ViewMsg srcMsg = new ViewMsg();

                        srcMsg.SaViewMsgType = ViewMsgType.DATA;

                        Random rnd = new Random();
                        int[] test = new int[5];
                        for (int i = 0; i < test.Length; i++)
                        {
                            test[i] = rnd.Next(30);
                        }

                        srcMsg.Obj = test;

                        SaPlatform.SendToView(srcMsg);

                        retVal = ReturnStatus.Err;
                    }
                    break;

                default:
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// アプリケーション間コマンド処理
        /// </summary>
        /// <param name="msg"> 制御用メッセージ</param>
        /// <returns>0:正常、-1:異常</returns>
        protected override ReturnStatus OnNotifyControl(DocMsg msg)
        {
            // Handles only the termination notice, as OnControl does: it runs ExecuteFunction once
            // if set, logs a failure to the console, clears the delegate and returns NoErr. Here
            // the message type is not checked, only the ID, and any other ID returns NoErr.
            ReturnStatus retVal = ReturnStatus.NoErr;
            Int64 nID;

            nID = msg.ID;

            switch (nID)
            {
                case DataDefineC.CONFIG_NOTICE_TERMNATE:
                    //アプリケーション終了中かどうかのデレゲート確認
                    if (ExecuteFunction != null)
                    {
                        retVal = ExecuteFunction();
                        if (retVal != ReturnStatus.NoErr)
                        {
                            Console.WriteLine("ExecuteFunction ERROR.");
                        }
                    }
                    
                    ExecuteFunction = null;
                    retVal = ReturnStatus.NoErr;
                    break;
                
                default:
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// クエリコマンドリモート実行関数
        /// </summary>
        /// <param name="msg">クエリコマンドメッセージ</param>
        /// <returns>0:正常、-1:すでに登録済み</returns>
        private ReturnStatus RemoteCommandQuery(DocMsg msg)
        {
            // Dispatches QRY_APP_CMD messages by ID to the config, information, license,
            // maintenance or file command objects. Unmatched IDs and other message types return
            // NoErr.
            ReturnStatus retVal = ReturnStatus.NoErr;

            switch (msg.Type)
            {
                case DocMsgType.QRY_APP_CMD:       // リモートドキュメントインターフェース

                    Int64 id = msg.ID;

                    switch (id)
                    {
                        // *** CONFIGURE SETUP STATUS ***
                        case DataDefineC.RMCQ_DELIMTR_TERMNTR:			// 区切り文字／終端文字選択
                        case DataDefineC.RMCQ_DELIMTR_DRCTRY:			// データ区切り文字選択
                            // Both delimiter query IDs share one handler, which receives the raw
                            // payload.
                            retVal = m_RemoteConfigCommand.DelimiterTerminatorQuery(msg.Obj);
                            break;

                        case DataDefineC.RMCQ_USBSET:					// ＵＳＢポートの外部制御設定
                            // The USB, sound, frequency-reference offset, external reference and
                            // screen-copy queries all go to the config command object with the raw
                            // payload.
                            retVal = m_RemoteConfigCommand.ConnectedControlSettingOfUSBPortQuery(msg.Obj);
                            break;

                        case DataDefineC.RMCQ_SNDSET:					// サウンド設定
                            retVal = m_RemoteConfigCommand.SoundSetupQuery(msg.Obj);
                            break;

                        case DataDefineC.RMCQ_FREQREFOFFSET:
                            retVal = m_RemoteConfigCommand.FreqrefSetupQuery(msg.Obj);
                            break;

                        case DataDefineC.RMCQ_EXTREF:
                            retVal = m_RemoteConfigCommand.ExtRefFreqQuery(msg.Obj);
                            break;

                        case DataDefineC.RMCQ_SCRNCPY:					// スクリーンキャプチャー設定
                            retVal = m_RemoteConfigCommand.CopyScreenColorSetupQuery(msg.Obj);
                            break;

                        // *** CONFIGURE REPORT OUTPUT STATUS ***
                        case DataDefineC.RMCQ_SUM:						// カレントファイル情報を出力
                            // The current-file summary, running time, option, software version,
                            // FPGA version and hardware revision queries go to the information
                            // command object.
                            retVal = m_RemoteInformationCommand.SystemInformationQuery(msg.Obj);
                            break;

                        case DataDefineC.RMCQ_RUNTIME:					// ランニングタイムカウント値取得
                            retVal = m_RemoteInformationCommand.RunningTimeCountReadQuery(msg.Obj);
                            break;

                        case DataDefineC.RMCQ_OPT:						// オプション情報取得
                            retVal = m_RemoteInformationCommand.OptionInformationQuery(msg.Obj);
                            break;

                        case DataDefineC.RMCQ_VER:						// ソフトウェアバージョン取得
                            retVal = m_RemoteInformationCommand.SoftwareVersionQuery(msg.Obj);
                            break;

                        case DataDefineC.RMCQ_FPGAVER:					// ＦＰＧＡバージョン取得
                            retVal = m_RemoteInformationCommand.FpgaVersionQuery(msg.Obj);
                            break;

                        case DataDefineC.RMCQ_REVA:						// ハードウェア改版番号取得
                            retVal = m_RemoteInformationCommand.HardwareRevisionQuery(msg.Obj);
                            break;

                        // *** CONFIGURE LICENSE FILE STATUS ***
                        case DataDefineC.RMCQ_SOFT_LICENS_NAME:			// ライセンスキー名取得
                            // The software and SGWave license-name, key-count and version queries
                            // go to the license command object.
                            retVal = m_RemoteLicenseCommand.SoftwareLicenseNameQuery(msg.Obj);
                            break;

                        case DataDefineC.RMCQ_SOFT_LICENS_COUNT:		// 保存済みライセンスキー数取得
                            retVal = m_RemoteLicenseCommand.NumberOfSoftwareLicenseKeysQuery(msg.Obj);
                            break;

                        case DataDefineC.RMCQ_SWAV_LICENS_NAME:			// ライセンスキー名取得
                            retVal = m_RemoteLicenseCommand.SGWaveLicenseNameQuery(msg.Obj);
                            break;

                        case DataDefineC.RMCQ_SWAV_LICENS_COUNT:		// 保存済みライセンスキー数取得
                            retVal = m_RemoteLicenseCommand.NumberOfSGWaveLicenseKeysQuery(msg.Obj);
                            break;

                        case DataDefineC.RMCQ_SWAV_VER:					// ライセンスバージョン取得
                            retVal = m_RemoteLicenseCommand.SGWaveLicenseKeysVersionQuery(msg.Obj);
                            break;

                        // *** CONFIGURE MAINTENANCE STATUS ***
                        case DataDefineC.RMCQ_TYPE:						// 製品タイプ名取得
                            // The maintenance queries go to the maintenance command object.
                            // RMCQ_SISETU and RMCQ_OPT_SISETU both call OptionDisplaySwitchQuery,
                            // so they give the same answer for the same payload.
                            retVal = m_RemoteMaintenanceCommand.ProductTypeQuery(msg.Obj);
                            break;

                        case DataDefineC.RMCQ_MODEL:					// 製品種類取得
                            retVal = m_RemoteMaintenanceCommand.ProductModelQuery(msg.Obj);
                            break;

                        case DataDefineC.RMCQ_SERIAL:					// 製造番号取得
                            retVal = m_RemoteMaintenanceCommand.SerialNumberQuery(msg.Obj);
                            break;

                        case DataDefineC.RMCQ_RUNTIME_MT:				// ランニングタイムカウント値取得
                            retVal = m_RemoteMaintenanceCommand.RunningTimeCountQuery(msg.Obj);
                            break;

                        case DataDefineC.RMCQ_COUNT:					// メカニカルリレー操作回数取得
                            retVal = m_RemoteMaintenanceCommand.MechanicalSwitchCounterQuery(msg.Obj);
                            break;

                        case DataDefineC.RMCQ_SISETU:					// 保守モードスイッチ取得
                            retVal = m_RemoteMaintenanceCommand.OptionDisplaySwitchQuery(msg.Obj);
                            break;

                        case DataDefineC.RMCQ_OPT_SISETU:				// ハードウェア機能オプションスイッチ取得
                            retVal = m_RemoteMaintenanceCommand.OptionDisplaySwitchQuery(msg.Obj);
                            break;

                        case DataDefineC.RMCQ_HARDOPT:					// ハードウェア機能オプション情報取得
                            retVal = m_RemoteMaintenanceCommand.OptionInformationQuery(msg.Obj);
                            break;

                        case DataDefineC.RMCQ_ADDRES:					// オプションボードSWバンクAアドレス取得
                            retVal = m_RemoteMaintenanceCommand.UsbVendorIdQuery(msg.Obj);
                            break;

                        case DataDefineC.RMCQ_ADDRES2:					// オプションボードSWバンクBアドレス取得
                            retVal = m_RemoteMaintenanceCommand.UsbProductIdQuery(msg.Obj);
                            break;

                        case DataDefineC.RMCQ_ADDRES4:					// USB シリアルナンバ取得
                            retVal = m_RemoteMaintenanceCommand.UsbSerialNumberQuery(msg.Obj);
                            break;

                        case DataDefineC.RMCQ_SOFTOPT_SISETU:			// ソフトウェアオプションスイッチ取得
                            retVal = m_RemoteMaintenanceCommand.SoftwareOptionDisplaySwitchQuery(msg.Obj);
                            break;

                        case DataDefineC.RMCQ_SOFTOPT:					// ソフトウェア機能オプション情報取得
                            retVal = m_RemoteMaintenanceCommand.SoftwareOptionInformationQuery(msg.Obj);
                            break;
                        // *** ファイル操作 ***
                        case DataDefineC.RMCQ_FILE_PROTECT_XML:				// ファイルプロテクト取得コマンド（ＸＭＬ）
                            // Protect queries use the same ID-to-FileKind mapping as the protect
                            // and delete control commands, and pass the whole message.
                            retVal = m_RemoteFileCommand.FileProtectCommand(FileKind.ParameterSave, msg);
                            break;

                        case DataDefineC.RMCQ_FILE_PROTECT_IMAGE:  			// ファイルプロテクト取得コマンド（イメージ）
                            retVal = m_RemoteFileCommand.FileProtectCommand(FileKind.Copy, msg);
                            break;

                        case DataDefineC.RMCQ_FILE_PROTECT_SNAP_MESR:		// ファイルプロテクト取得コマンド（２０１２Ａ＿特殊機能製作＿スナップ計測）
                            retVal = m_RemoteFileCommand.FileProtectCommand(FileKind.Correction, msg);
                            break;

                        case DataDefineC.RMCQ_FILE_PROTECT_CSV:				// ファイルプロテクト取得コマンド（ＣＳＶ）
                            retVal = m_RemoteFileCommand.FileProtectCommand(FileKind.Trace, msg);
                            break;

                        case DataDefineC.RMCQ_FILE_PROTECT_SNAP_MODUL:		// ファイルプロテクト取得コマンド（２０１２Ａ＿特殊機能製作＿スナップ変調）
                            retVal = m_RemoteFileCommand.FileProtectCommand(FileKind.Digitizer, msg);
                            break;

                        case DataDefineC.RMCQ_FILE_PROTECT_TEMP:			// ファイルプロテクト設定コマンド(ｼｽﾃﾑﾃﾝﾎﾟﾗﾘﾌｧｲﾙ)
                            retVal = m_RemoteFileCommand.FileProtectCommand(FileKind.SystemInformation, msg);
                            break;

                        case DataDefineC.RMCQ_FILE_MOVE_XML:				// ＸＭＬファイルリスト取得
                            // List queries use that mapping too. Each calls FileListQuery with the
                            // whole message.
                            retVal = m_RemoteFileCommand.FileListQuery(FileKind.ParameterSave, msg);
                            break;

                        case DataDefineC.RMCQ_FILE_MOVE_IMAGE:				// イメージファイルリスト取得
                            retVal = m_RemoteFileCommand.FileListQuery(FileKind.Copy, msg);
                            break;

                        case DataDefineC.RMCQ_FILE_MOVE_SNAP_MESR:			// ２０１２Ａ＿特殊機能製作＿スナップ計測ファイルリスト取得
                            retVal = m_RemoteFileCommand.FileListQuery(FileKind.Correction, msg);
                            break;

                        case DataDefineC.RMCQ_FILE_MOVE_CSV:				// ＣＳＶファイルリスト取得
                            retVal = m_RemoteFileCommand.FileListQuery(FileKind.Trace, msg);
                            break;

                        case DataDefineC.RMCQ_FILE_MOVE_SNAP_MODUL:			// ２０１２Ａ＿特殊機能製作＿スナップ変調ファイルリスト取得
                            retVal = m_RemoteFileCommand.FileListQuery(FileKind.Digitizer, msg);
                            break;

                        case DataDefineC.RMCQ_FILE_MOVE_TEMP:				// ファイルリスト取得コマンド(ｼｽﾃﾑﾃﾝﾎﾟﾗﾘﾌｧｲﾙ)
                            retVal = m_RemoteFileCommand.FileListQuery(FileKind.SystemInformation, msg);
                            break;
                            // *** CONFIGURE INFOMATION STATUS ***
                        case DataDefineC.RMCQ_VERSION1_SAPP:			// 本体ソフトバージョン取得
                            // The application and FPGA version queries, option catalog queries and
                            // hardware revision queries each pass the raw payload to the
                            // information command object.
                            retVal = m_RemoteInformationCommand.SystApplVersQuery(msg.Obj);
                            break;

                        case DataDefineC.RMCQ_VERSION2_SAPP:			// アプリケーションソフトバージョン取得
                            retVal = m_RemoteInformationCommand.SystApplVersCatQuery(msg.Obj);
                            break;

                        case DataDefineC.RMCQ_VERSION3_FPGA:			// 本体ＦＰＧＡバージョン取得
                            retVal = m_RemoteInformationCommand.SystFpgaVersQuery(msg.Obj);
                            break;

                        case DataDefineC.RMCQ_VERSION4_FPGA:			// システムレベル別ＦＰＧＡ取得
                            retVal = m_RemoteInformationCommand.SystFpgaVersCatQuery(msg.Obj);
                            break;

                        case DataDefineC.RMCQ_VERSION5:					// 確認未実装
                            retVal = m_RemoteInformationCommand.SystHardOptCatQuery(msg.Obj);
                            break;

                        case DataDefineC.RMCQ_VERSION6:					// 確認未実装
                            retVal = m_RemoteInformationCommand.SystSoftOptCatQuery(msg.Obj);
                            break;

                        case DataDefineC.RMCQ_VERSION7_HARD:			// 本体改訂番号取得
                            retVal = m_RemoteInformationCommand.SystHardRevQuery(msg.Obj);
                            break;

                        case DataDefineC.RMCQ_VERSION8_HARD:			// システムレベル別改訂番号取得
                            retVal = m_RemoteInformationCommand.SystHardRevCatQuery(msg.Obj);
                            break;

                        case DataDefineC.RMCQ_TAB_SYS:					// [SYSTEM]パラメータファイル取得
                            // Each parameter-tab ID selects a SysInfCmdType kind, passed as a
                            // UInt32; msg.Obj is not used by these cases.
                            retVal = m_RemoteInformationCommand.SystInfQuery((UInt32)SysInfCmdType.KindSystem);
                            break;

                        case DataDefineC.RMCQ_TAB_USER:					// [USER]パラメータファイル取得
                            retVal = m_RemoteInformationCommand.SystInfQuery((UInt32)SysInfCmdType.KindUser);
                            break;

                        case DataDefineC.RMCQ_TAB_APEX:					// [APEX]パラメータファイル取得
                            retVal = m_RemoteInformationCommand.SystInfQuery((UInt32)SysInfCmdType.KindApex);
                            break;

                        case DataDefineC.RMCQ_TAB_EXT:					// [EXT]パラメータファイル取得
                            retVal = m_RemoteInformationCommand.SystInfQuery((UInt32)SysInfCmdType.KindExt);
                            break;

                        case DataDefineC.RMCQ_TAB_LPT:					// [LPT]パラメータファイル取得
                            retVal = m_RemoteInformationCommand.SystInfQuery((UInt32)SysInfCmdType.KindLpt);
                            break;

                        case DataDefineC.RMCQ_TAB_LAST:					// [LAST]パラメータファイル取得
                            retVal = m_RemoteInformationCommand.SystInfQuery((UInt32)SysInfCmdType.KindLast);
                            break;
                        case DataDefineC.RMCQ_TAB_FUNC:					// [FUNC]パラメータファイル取得
                            retVal = m_RemoteInformationCommand.SystInfQuery((UInt32)SysInfCmdType.KindFunc);
                            break;

                        case DataDefineC.RMCQ_THERMALSENSOR_RF:			// RF系の温度センサの温度取得
                            // The RF temperature query takes no payload.
                            retVal = m_RemoteInformationCommand.SystTempRfQuery();
                            break;

                        case DataDefineC.RMCQ_File_STATUS:	//ファイル情報取得
                            // Lists four file kinds in order: parameter XML through FileListQuery,
                            // then system temporary, image and CSV through FileListQueryCatalog.
                            // Each call's status replaces retVal.
                            retVal = m_RemoteFileCommand.FileListQuery(FileKind.ParameterSave, msg);            //XML
                            retVal = m_RemoteFileCommand.FileListQueryCatalog(FileKind.SystemInformation, msg);    //TEMP
                            retVal = m_RemoteFileCommand.FileListQueryCatalog(FileKind.Copy, msg);   //IMAGE
                            retVal = m_RemoteFileCommand.FileListQueryCatalog(FileKind.Trace, msg);     //CSV
                            break;
                        default:
                            break;
                    }
                    break;

                default:
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// セットアップコマンドリモート実行関数
        /// </summary>
        /// <param name="msg">セットアップコマンドメッセージ</param>
        /// <returns>0:正常、-1:すでに登録済み</returns>
        private ReturnStatus RemoteCommandSetup(DocMsg msg)
        {
            // Dispatches SETUP_CHG_PARAM messages by ID. Each handler receives the raw msg.Obj,
            // and unmatched IDs or other message types return NoErr.
            ReturnStatus retVal = ReturnStatus.NoErr;
            switch (msg.Type)
            {
                case DocMsgType.SETUP_CHG_PARAM:       // リモートドキュメントインターフェース
                    Int64 id = msg.ID;

                    switch (id)
                    {
                        // *** CONFIGURE SETUP STATUS ***

                        case DataDefineC.RMCS_DELIMTR_TERMNTR:			// 区切り文字／終端文字選択
                        case DataDefineC.RMCS_DELIMTR_DRCTRY:			// データ区切り文字選択
                            // Both delimiter setup IDs share one handler, mirroring the query
                            // side.
                            retVal = m_RemoteConfigCommand.DelimiterTerminatorCommand(msg.Obj);
                            break;

                        case DataDefineC.RMCS_USBSET:					// ＵＳＢポートの外部制御設定
                            // The USB, sound, screen-copy and frequency-reference offset settings
                            // go to the config command object.
                            retVal = m_RemoteConfigCommand.ConnectedControlSettingOfUSBPortCommand(msg.Obj);
                            break;

                        case DataDefineC.RMCS_SNDSET:					// サウンド設定
                            retVal = m_RemoteConfigCommand.SoundSetupCommand(msg.Obj);
                            break;

                        case DataDefineC.RMCS_SCRNCPY:					// スクリーンキャプチャー設定
                            retVal = m_RemoteConfigCommand.CopyScreenColorSetupCommand(msg.Obj);
                            break;

                        case DataDefineC.RMCS_FREQREFOFFSET:
                            retVal = m_RemoteConfigCommand.FreqrefSetupCommand(msg.Obj);
                            break;

                        // *** CONFIGURE LICENSE FILE STATUS ***
                        case DataDefineC.RMCS_SOFT_LICENS_INSTALL:		// ソフトウェアライセンス登録コマンド
                            // Software and SGWave license install and delete go to the license
                            // command object.
                            retVal = m_RemoteLicenseCommand.SoftwareLicenseInstallCommand(msg.Obj);
                            break;

                        case DataDefineC.RMCS_SOFT_LICENS_DELETE:		// ソフトウェアライセンス削除コマンド
                            retVal = m_RemoteLicenseCommand.SoftwareLicenseDeleteCommand(msg.Obj);
                            break;

                        case DataDefineC.RMCS_SWAV_LICENS_INSTALL:		// ソフトウェアライセンス登録コマンド
                            retVal = m_RemoteLicenseCommand.SGWaveLicenseInstallCommand(msg.Obj);
                            break;

                        case DataDefineC.RMCS_SWAV_LICENS_DELETE:		// ソフトウェアライセンス削除コマンド
                            retVal = m_RemoteLicenseCommand.SGWaveLicenseDeleteCommand(msg.Obj);
                            break;

                        // *** CONFIGURE MAINTENANCE STATUS ***
                        case DataDefineC.RMCS_TYPE:						// 製品タイプ名書き込みコマンド
                            // The product type, model, serial number, running-time and
                            // relay-counter writes go to the maintenance command object.
                            retVal = m_RemoteMaintenanceCommand.ProductTypeCommand(msg.Obj);
                            break;

                        case DataDefineC.RMCS_MODEL:					// 製品種類書き込みコマンド
                            retVal = m_RemoteMaintenanceCommand.ProductModelCommand(msg.Obj);
                            break;

                        case DataDefineC.RMCS_SERIAL:					// 製造番号書き込みコマンド
                            retVal = m_RemoteMaintenanceCommand.SerialNumberCommand(msg.Obj);
                            break;

                        case DataDefineC.RMCS_RUNTIME_MT:				// ランニングタイムカウントキリ番カウント値設定
                            retVal = m_RemoteMaintenanceCommand.RunningTimeCountCommand(msg.Obj);
                            break;

                        case DataDefineC.RMCS_COUNT:					// メカニカルリレー操作回数設定
                            retVal = m_RemoteMaintenanceCommand.MechanicalSwitchCounterCommand(msg.Obj);
                            break;

                        case DataDefineC.RMCS_SISETU:					// 保守モードスイッチ設定
                            // As on the query side, RMCS_SISETU and RMCS_OPT_SISETU both call
                            // OptionDisplaySwitchCommand.
                            retVal = m_RemoteMaintenanceCommand.OptionDisplaySwitchCommand(msg.Obj);
                            break;

                        case DataDefineC.RMCS_OPT_SISETU:				// ハードウェア機能オプションスイッチ設定
                            retVal = m_RemoteMaintenanceCommand.OptionDisplaySwitchCommand(msg.Obj);
                            break;
                        
                        case DataDefineC.RMCS_ADDRES:					// オプションボードSWバンクAアドレス設定
                            // The option-board bank A and bank B addresses and the USB serial
                            // number are written by the USB vendor, product and serial commands
                            // respectively.
                            retVal = m_RemoteMaintenanceCommand.UsbVendorIdCommand(msg.Obj);
                            break;

                        case DataDefineC.RMCS_ADDRES2:					// オプションボードSWバンクBアドレス設定
                            retVal = m_RemoteMaintenanceCommand.UsbProductIdCommand(msg.Obj);
                            break;

                        case DataDefineC.RMCS_ADDRES4:					// USB シリアルナンバ設定
                            retVal = m_RemoteMaintenanceCommand.UsbSerialNumberCommand(msg.Obj);
                            break;

                        case DataDefineC.RMCS_SW_LICENS_INSTALL:		// アプリケーションライセンス登録コマンド
                            // These two license installs go to the maintenance command object, not
                            // to the license command object used above.
                            retVal = m_RemoteMaintenanceCommand.InstallApplicationLicenseCommand(msg.Obj);
                            break;

                        case DataDefineC.RMCS_SWAV_LICENS_INSTALL2:		// ソフトウェアライセンス登録コマンド(SG)
                            retVal = m_RemoteMaintenanceCommand.InstallSGWaveLicenseCommand(msg.Obj);
                            break;
                        case DataDefineC.RMCS_HARDOPT:					// ハードウェア機能オプション情報設定
                            // The hardware option information, software option switch and software
                            // option information settings go to the maintenance command object.
                            retVal = m_RemoteMaintenanceCommand.OptionInformationCommand(msg.Obj);
                            break;

                        case DataDefineC.RMCS_SOFTOPT_SISETU:			// ソフトウェアオプションスイッチ設定
                            retVal = m_RemoteMaintenanceCommand.SoftwareOptionDisplaySwitchCommand(msg.Obj);
                            break;

                        case DataDefineC.RMCS_SOFTOPT:					// ソフトウェア機能オプション情報設定
                            retVal = m_RemoteMaintenanceCommand.SoftwareOptionInformationCommand(msg.Obj);
                            break;
                        
                        case DataDefineC.RMCS_Ext_Ref_Freq:
                            // The external reference frequency setting goes to the config command
                            // object.
                            retVal = m_RemoteConfigCommand.ExtRefFreqSetup(msg.Obj);
                            break;
                        case DataDefineC.RMCQ_CORRECTION:
                            // The correction-table IDs on the setup path all go to the config
                            // command object with the raw payload.
                            retVal = m_RemoteConfigCommand.CorrectionMakeup(msg.Obj);
                            break;

                        case DataDefineC.MMEMoryLoadCORRection:
                            retVal = m_RemoteConfigCommand.CorrectionClear(msg.Obj);
                            break;
                        case DataDefineC.MMEMorySTORe:
                            retVal = m_RemoteConfigCommand.CorrectionSave(msg.Obj);
                            break;
                        case DataDefineC.MMEM_LOAD:
                            retVal = m_RemoteConfigCommand.CorrectionLoad(msg.Obj);
                            break;
                        default:
                            break;
                    }
                    break;

                default:
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// セットアップ
        /// </summary>
        /// <param name="msg"> 制御用メッセージ</param>
        /// <returns>0:正常、-1:失敗</returns>
        protected override ReturnStatus Preset(DocMsg msg)
        {
            // Sends a DATA message with ID 0 to the view and reports success; msg is not read.
            ReturnStatus retVal = ReturnStatus.NoErr;
            ViewMsg viewmsg = new ViewMsg();
            viewmsg.SaViewMsgType = ViewMsgType.DATA;
            viewmsg.ID = 0;
            SaPlatform.SendToView(viewmsg);
            return retVal;
        }

        /// <summary>
        /// パラメータのセーブ
        /// </summary>
        /// <param name="msg"> 制御用メッセージ</param>
        /// <returns>正常：0　異常：-1</returns>
        protected override ReturnStatus SaveParameter(DocMsg msg)
        {
            // Saves the parameter XML named by msg.Obj, then appends a base section (product data
            // and software version) and one option entry per hardware option. Any step that
            // reports failure returns Err at once, so later sections are not written. Any
            // exception is reported as an error and returns Err.
            try
            {
                // msg.Obj must be the file name as a string.
                SaveRecallXml xmlSaveRecall = new SaveRecallXml((string)msg.Obj);

                if (!xmlSaveRecall.Save())
                {
                    return ReturnStatus.Err;
                }
                // Product information and the hardware option list are read only after the main
                // save has succeeded.
                DCNT_PRODUCT_INFO_ITEM producInfoItem = new DCNT_PRODUCT_INFO_ITEM();
                if (!SaPlatform.DataLib.PropertyProductInfo.GetProductInfo(ref producInfoItem))
                {
                    return ReturnStatus.Err;
                }
                ArrayList HardOptionSWArray = new ArrayList();
                if (!SaPlatform.DataLib.PropertyOptionInfo.GetArrayHardOption(ref HardOptionSWArray))
                {
                    return ReturnStatus.Err;
                }
                ArrayList baseHardOption = new ArrayList();
                ArrayList licenseOption = new ArrayList();
                // The base entries are added in a fixed order: classification, model name, serial
                // number, then the software version from ConfigIF.
                baseHardOption.Add(producInfoItem.strClassif);
                baseHardOption.Add(producInfoItem.strModelName);
                baseHardOption.Add(producInfoItem.strSerialNum);
                baseHardOption.Add(ConfigIF.GetInstance().GetSoftVersion());
                XML_LICENSE_OPTION_LICENSE insertItem = new XML_LICENSE_OPTION_LICENSE();
                for (int i = 0; i < HardOptionSWArray.Count; i++)
                {
                    DCNT_OPTION_INFO_ITEM optionInfoItem = (DCNT_OPTION_INFO_ITEM)HardOptionSWArray[i];
                    // Maps each option switch value to its text form: OFF, ON, NOFF for the
                    // dummy-off value and NON for the dummy-on value. Any other value is written
                    // as OFF.
                    switch (optionInfoItem.uiOptionSwitch)
                    {
                        case (UInt32)OPTIONSWITCH_INDEX.OPTION_OFF:
                            insertItem.strOptionSwitch = "OFF";
                            break;

                        case (UInt32)OPTIONSWITCH_INDEX.OPTION_ON:
                            insertItem.strOptionSwitch = "ON";
                            break;

                        case (UInt32)OPTIONSWITCH_INDEX.OPTION_DUMMY_OFF:
                            insertItem.strOptionSwitch = "NOFF";
                            break;

                        case (UInt32)OPTIONSWITCH_INDEX.OPTION_DUMMY_ON:
                            insertItem.strOptionSwitch = "NON";
                            break;

                        default:
                            insertItem.strOptionSwitch = "OFF";
                            break;
                    }
                    //オプション番号は３桁のストリングで設定
                    insertItem.strOptionNo = string.Format("{0:000}", optionInfoItem.uiOptionNum);

                    licenseOption.Add(insertItem);
                }

                // The collected base and option lists are written together in one call; a false
                // result returns Err.
                if (!xmlSaveRecall.SaveBaseHardOption(baseHardOption, licenseOption))
                {
                    return ReturnStatus.Err;
                }
            }
            catch
            {
                // Any exception in the steps above is reported with the XML/INI read error code,
                // and the method returns Err.
                ErrorControlConfig.SendError(ErrorCodeId_Config.ConvXmlIniFileReadErr, "Read [OptionDisplaySwitchCommand]");
                return ReturnStatus.Err;
            }
            return ReturnStatus.NoErr;
        }

        /// <summary>
        /// ディスプレイチェンジ
        /// </summary>
        /// <param name="nDisplayStatus"> 表示状態</param>
        /// <returns>0:正常、-1:異常</returns>
        protected override ReturnStatus OnChangeDisplay(Int32 nDisplayStatus)
        {
            // Converts the platform display status into the "OFF" or "ON" string that
            // m_Common.ExeDisplay takes, and returns ExeDisplay's status.
            ReturnStatus retVal = ReturnStatus.NoErr;
            string szDisp;

            // The base class is notified first, even for a status that is rejected below.
            base.OnChangeDisplay(nDisplayStatus);

            if (nDisplayStatus == (Int32)DisplayStatus.Off)
            {
                szDisp = "OFF";
            }
            else if (nDisplayStatus == (Int32)DisplayStatus.On)
            {
                szDisp = "ON";
            }
            else
            {
                // Any status other than Off or On returns Err without calling ExeDisplay.
                return ReturnStatus.Err;
            }
            retVal = m_Common.ExeDisplay(szDisp);
            return retVal;
        }

        /// <summary>
        /// リモート/ローカルの変更通知
        /// </summary>
        /// <param name="msg">変更を通知するメッセージ</param>
        /// <returns>0:正常、-1:失敗</returns>
        protected override ReturnStatus OnChangeRemote(DocMsg msg)
        {
            // Lets the base class handle the change, then reports NoErr whatever the base did.
            base.OnChangeRemote(msg);
            return ReturnStatus.NoErr;
        }

        /// <summary>
        /// Collapses any failing status from LoadParameterCheck to Err. Unlike LoadParameter it
        /// does not call ToErrorMessageId, so m_RecallErrorCode is set but no last-error message is
        /// produced here.
        /// </summary>
        private ReturnStatus LoadParameterCheckFromAppMgr(DocMsg msg)
        {
            //リコール前のチェック
            ReturnStatus Stat = LoadParameterCheck(msg);
            if (Stat != ReturnStatus.NoErr)
            {
                //メッセージをドキュメントでだすため、AppMgrにエラー通知はださない。
                return ReturnStatus.Err;
            }
            return ReturnStatus.NoErr;
        }

        /// <summary>
        /// リコール前のチェック
        /// </summary>
        /// <param name="msg"> 制御用メッセージ</param>
        /// <returns>0:正常、-1:異常</returns>
        private ReturnStatus LoadParameterCheck(DocMsg msg)
        {
            // Runs the recall checks in order: read the application list, check licenses, load and
            // check the file, compare the product type, then compare hardware options. The first
            // failure sets m_RecallErrorCode, logs and returns Err, and the later checks are
            // skipped.
            m_RecallErrorCode = ReturnCodeSaveRecall.SUCCESS;

            string fileName = ((string)msg.Obj);
            // msg.Obj must be a non-null string. The name is upper-cased before the extension
            // test, so "setup1" becomes "SETUP1.XML" and "a.xml" becomes "A.XML" with no second
            // extension added.
            fileName = fileName.ToUpper();
            if (!fileName.EndsWith(".XML"))
            {
                fileName = fileName + ".XML";
            }
            
            SaveRecallXml xmlSaveRecall = new SaveRecallXml(fileName);

            ArrayList xmlList = new ArrayList();

            //読み込むファイルからアプリケーションリストを取得
            if (!xmlSaveRecall.GetApplications(ref xmlList))
            {
                m_RecallErrorCode = ReturnCodeSaveRecall.READ_ERR;
                LogConfig.GetInstance().LogError("ConfigMain", (Int32)E_MAIN_READXML_FAIL, "cannot read appList from saved xml file.");
                return ReturnStatus.Err;
            }

            DCNTL.Library.CDCntlLib cdc = SaPlatform.DataLib;

            // The license checker receives the platform's data library by reference and checks the
            // application list read from the file.
            AppConfig.AppLicenseCheck LicenseCheck = new AppConfig.AppLicenseCheck(ref cdc);
            if (!LicenseCheck.CheckLicenseForRecall(xmlList))
            {
                m_RecallErrorCode = ReturnCodeSaveRecall.OPTION_MISMATCH;
                LogConfig.GetInstance().LogError("ConfigMain", (Int32)E_MAIN_RECALL_FAIL, "cannot recall becasue license check error.");
                return ReturnStatus.Err;
            }



            string productType;
            XmlDataInfo xmlData;
            // Recall_LoadAndCheck supplies the product type and the option key/value data used by
            // the two checks that follow.
            if (!xmlSaveRecall.Recall_LoadAndCheck(out productType, out xmlData))
            {
                //ハードオプション整合性，読込み失敗
                m_RecallErrorCode = ReturnCodeSaveRecall.OPTION_MISMATCH;
                LogConfig.GetInstance().LogError("ConfigMain", (Int32)E_MAIN_READXML_FAIL, "Recall_LoadAndCheck() option error.");

                return ReturnStatus.Err;
            }
            // A model-name mismatch is recorded as MODEL_ERR, while the option failures before and
            // after it are recorded as OPTION_MISMATCH.
            if (!Check_ProductType(productType))
            {
                m_RecallErrorCode = ReturnCodeSaveRecall.MODEL_ERR;
                LogConfig.GetInstance().LogError("ConfigMain", (Int32)E_MAIN_READXML_FAIL, "The ProductType is different.");
                return ReturnStatus.Err;
            }

            if (!CheckHardOption(xmlData))
            {
                m_RecallErrorCode = ReturnCodeSaveRecall.OPTION_MISMATCH;
                LogConfig.GetInstance().LogError("ConfigMain", (Int32)E_MAIN_READXML_FAIL, "The option configuration is different. saved xml");
                return ReturnStatus.Err;
            }
            return ReturnStatus.NoErr;
        }

        /// <summary>
        /// パラメータのロード
        /// </summary>
        /// <param name="msg"> 制御用メッセージ</param>
        /// <returns>正常：0　異常：-1</returns>
        protected override ReturnStatus LoadParameter(DocMsg msg)
        {
            // Clears the platform's last message, then checks and executes the recall. For
            // requests that are not Preset, a failed execution reinstalls the last parameters and
            // stores a Recall_NG last error before returning Err.
            SaPlatform.ClearLastMessage();
            ReturnStatus Stat = new ReturnStatus();
            // Preset loads skip the validation and go straight to execution.
            if (msg.ID != (UInt32)LoadParameterID.Preset)
            {
                //リコール前のチェック
                Stat = LoadParameterCheck(msg);
                if (Stat != ReturnStatus.NoErr)
                {
                    LogConfig.GetInstance().LogError("LoadParameter", (Int32)E_MAIN_READXML_FAIL, "LoadParameterCheck() error.");
                    // Turns the code recorded by the failed check into the last-error message
                    // before returning Err.
                    ToErrorMessageId();
                    return ReturnStatus.Err;
                }
            }

            //リコールの実行
            Stat = LoadParameterExecute(msg);
            // A failure during execution is logged whether or not the load was a Preset.
            if (Stat != ReturnStatus.NoErr)
            {
                LogConfig.GetInstance().LogError("LoadParameter", (Int32)E_MAIN_READXML_FAIL, "return failure because Load param error().");

                // For recall loads the previous parameters are reinstalled even though the result
                // will still be Err. A failure of that reinstall is only logged.
                if (msg.ID != (UInt32)LoadParameterID.Preset)
                {
                    //クイックリコール、Recallの場合、直近パラメータを再インストールしたのち失敗とする
                    Stat = m_Common.ExeLoadLastParameter();
                    if (Stat != ReturnStatus.NoErr)
                    {
                        LogConfig.GetInstance().LogError("LoadParameter", (Int32)E_MAIN_INSTALL_FAIL, "ExeLoadLastParameter error().");
                    }

                    // REMOTE対応（リコール時は最終状態に無条件に戻す対応だが、
                    // 後続しているエラーハンドリング処理をまとめるために、ここでメッセージを格納する）
                    MessageInfo messageinfo = new MessageInfo(
                    ErrorControlConfig.GetErrorMessage(ErrorCodeId_Config.Recall_NG), "");
                    // Stores the Recall_NG message as the platform's last error, with an empty
                    // second text and the flag set to true.
                    SaPlatform.SetLastError(messageinfo, true);
                }
                return ReturnStatus.Err;
            }
            // Only reached after a successful execution, so the value here is NoErr.
            return Stat;
        }

        /// <summary>
        /// 読み込めたリターンコードを変換
        /// </summary>
        private void ToErrorMessageId()
        {
            // Converts m_RecallErrorCode into the error code that ErrorControlCommon stores as the
            // last error message.
            switch (m_RecallErrorCode)
            {
                case ReturnCodeSaveRecall.READ_ERR:
                    ErrorControlCommon.SetLastErrorMessage(ErrorCode.SaveRecall_ReadError);
                    break;
                case ReturnCodeSaveRecall.OPTION_MISMATCH:
                    ErrorControlCommon.SetLastErrorMessage(ErrorCode.SaveRecall_HeadOptionError);
                    break;
                case ReturnCodeSaveRecall.MODEL_ERR:
                    ErrorControlCommon.SetLastErrorMessage(ErrorCode.SaveRecall_ModelError);
                    break;
                // SUCCESS and any unlisted value fall back to the read-error message, so a message
                // is set even when no specific code was recorded.
                case ReturnCodeSaveRecall.SUCCESS:
                default:
                    ErrorControlCommon.SetLastErrorMessage(ErrorCode.SaveRecall_ReadError);
                    break;
            }

            

        }
        /// <summary>
        /// リコールの実行
        /// </summary>
        /// <param name="msg"> 制御用メッセージ</param>
        /// <returns>正常：0　異常：-1</returns>
        private ReturnStatus LoadParameterExecute(DocMsg msg)
        {

            // Performs the recall in order: pre-save the last-parameter configuration, recall the
            // file, update licenses for its application list, unload applications, notify the
            // launcher for non-Preset loads, then load applications. The first failing step logs
            // and returns Err. Steps already done, including applications already unloaded or
            // loaded, are not undone here. The file name is normalized to upper case with .XML as
            // in LoadParameterCheck.
            string fileName = ((string)msg.Obj);
            fileName = fileName.ToUpper();
            if (!fileName.EndsWith(".XML"))
            {
                fileName = fileName + ".XML";
            }

            SaveRecallXml xmlSaveRecall = new SaveRecallXml(fileName);

            //pre-save LastParamConfig
            bool bRet = xmlSaveRecall.SaveLastParamConfig();
            // The current last-parameter configuration is saved before Recall() runs; if that save
            // fails, nothing is recalled.
            if (!bRet)
            {
                LogConfig.GetInstance().LogError("ConfigMain", (Int32)E_MAIN_READXML_FAIL, "SaveLastParamConfig() pre-save error.");
                return ReturnStatus.Err;
            }

            // Recall() reads the file into the xmlSaveRecall object, which afterwards supplies the
            // unload and load lists used below.
            if (!xmlSaveRecall.Recall())
            {
                LogConfig.GetInstance().LogError("ConfigMain", (Int32)E_MAIN_RECALL_FAIL, "recall()  error");
                return ReturnStatus.Err;
            }

            //読み込むファイルからアプリケーションリストを取得
            ArrayList xmlList = new ArrayList();

            // The application list is read again here because this method does not share the list
            // read during the checks.
            bRet = xmlSaveRecall.GetApplications(ref xmlList);
            if (!bRet)
            {
                LogConfig.GetInstance().LogError("ConfigMain", (Int32)E_MAIN_READXML_FAIL, "cannot read appList from saved xml file for UpdateForRecallNolicenseApp.");
                return ReturnStatus.Err;
            }

            DCNTL.Library.CDCntlLib cdc = SaPlatform.DataLib;
            AppConfig.AppLicenseCheck LicenseCheck = new AppConfig.AppLicenseCheck(ref cdc);
            // The license state is updated for the recalled applications before any application is
            // unloaded or loaded.
            bRet = LicenseCheck.UpdateForRecallNolicenseApp(xmlList);
            if (!bRet)
            {
                LogConfig.GetInstance().LogError("ConfigMain", (Int32)E_MAIN_RECALL_FAIL, "cannot recall becasue UpdateForRecallNolicenseApp error.");
                return ReturnStatus.Err;
            }

            //UNLOAD実行
            XML_APPLICATION_INFO_ITEM applItem;
            // Each application in the unload list is sent to the manager by its internal name. A
            // nonzero reply stops the loop and the whole recall.
            ArrayList applUnload = xmlSaveRecall.GetArrAppUnload();
            for (int i = 0; i < applUnload.Count; i++)
            {
                applItem = (XML_APPLICATION_INFO_ITEM)applUnload[i];
                if (ConfigIF.GetInstance().GetConfigIFInstance().SendUnloadApp("CONFIG", "MGR", applItem.strInternalName) != 0)
                {
                    LogConfig.GetInstance().LogError("ConfigMain", (Int32)E_MAIN_RECALL_FAIL, "SendUnloadApp unload  error:" + applItem.strInternalName);
                    return ReturnStatus.Err;
                }
            }

            // The launcher-position notice is sent only for non-Preset loads, between the unloads
            // and the loads.
            if (msg.ID != (UInt32)LoadParameterID.Preset)
            {
                //キックするときの前にランチャー再表示を指示
                ReturnStatus retSta = m_Common.AppManager_NotifyLauncherMenuPos_Send();
                if (retSta != ReturnStatus.NoErr)
                {
                    LogConfig.GetInstance().LogError("ConfigMain", (Int32)E_MAIN_RECALL_FAIL, "NotifyLauncherMenuPos_Send error.");
                    return ReturnStatus.Err;
                }
            }
            // Loads follow the same rule as unloads: they run in list order, and the first nonzero
            // reply returns Err with the remaining applications not sent.
            ArrayList applLoad = xmlSaveRecall.GetArrAppLoad();;

            for (int i = 0; i < applLoad.Count; i++)
            {
                applItem = (XML_APPLICATION_INFO_ITEM)applLoad[i];
                if (ConfigIF.GetInstance().GetConfigIFInstance().SendLoadApp("CONFIG", "MGR", applItem.strInternalName) != 0)
                {
                    LogConfig.GetInstance().LogError("ConfigMain", (Int32)E_MAIN_RECALL_FAIL, "SendLoadApp load  error:" + applItem.strInternalName);
                    return ReturnStatus.Err;
                }
            }
            return ReturnStatus.NoErr;

        }
        /// <summary>
        /// ハードウェアタイプの照合
        /// </summary>
        /// <param name="strProductType"></param>
        /// <returns>true：		成功<BR>
        ///          false：	失敗</returns>
        private bool Check_ProductType( string strProductType )
        {
            // Returns false when the model name cannot be read, or when it differs from the file's
            // product type.
            bool bRet = true;
            string productModelName = "";

            bRet = SaPlatform.DataLib.PropertyProductInfo.GetProductModelName(ref productModelName);
            if (!bRet)
            {
                return bRet;
            }
            // The comparison ignores case, so a saved type "ab-10" matches a model name "AB-10".
            if (String.Compare(strProductType ,productModelName,true) != 0)
            {
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// ハードオプション整合性照合
        /// </summary>
        /// <param name="xmlStruct">xmlデータ</param>
        /// <returns>true：		成功<BR>
        ///          false：	失敗</returns>
        private bool CheckHardOption(XmlDataInfo xmlStruct)
        {
            // Checks every key/value pair of the saved option data against the current hardware
            // options. An empty list returns true, and the first mismatch returns false.
            bool bRet = true;

            try
            {
                for (int i = 0; i < xmlStruct.XmlData.Count; i++)
                {
                    XmlKeyValueInfo tempStruct = (XmlKeyValueInfo)xmlStruct.XmlData[i];
                    HardOptionData HardOption = new HardOptionData(tempStruct.XmlKey, tempStruct.XmlValue);
                    // A negative value index means the saved value text was not recognized, and
                    // the check fails for the whole file.
                    if (HardOption.GetValueIndex() < 0)
                    {
                        return false;
                    }
                    // The option name must parse as a UInt32, so "012" becomes option 12. A
                    // non-numeric name throws FormatException, which the catch below turns into
                    // false.
                    bRet = SaPlatform.DataLib.PropertyOptionInfo.IsRecallHardOptionNum(((UInt32)UInt32.Parse(HardOption.Name)), (OPTIONSWITCH_INDEX)HardOption.GetValueIndex());
                    if (!bRet)
                    {
                        return bRet;
                    }

                }
            }
            catch
            {
                // Any exception while reading or comparing options makes the check fail instead of
                // propagating.
                return false;
            }
            return bRet;
        }

        /// <summary>
        /// アプリケーション終了要求
        /// ConfigAppではapp終了要求はFalseを返し、doc終了処理のみ実施
        /// </summary>
        /// <param name="msg"> 制御用メッセージ</param>
        /// <returns>正常：0　異常：-1</returns>
        protected override ReturnStatus AppTerminate(DocMsg msg)
        {
            // Starts termination through m_Common and returns that status.
            ReturnStatus retStus = new ReturnStatus();


            // The correction table is written after ExeTerminate, whatever status ExeTerminate
            // returned.
            retStus = m_Common.ExeTerminate();


            //補正係数テーブルを保存しておく
            m_CorrectionMgr.WriteLastCorrData();
            return retStus;
        }

        /// <summary>
        /// アプリの画面ロック通知
        /// </summary>
        /// <param name="msg">メッセージ</param>
        /// <returns></returns>
        protected override ReturnStatus OnAppLock(DocMsg msg)
        {
            // Passes the lock notice to the base class and returns its status unchanged.
            return base.OnAppLock(msg);
        }

        /// <summary>
        /// リモート言語の変更通知
        /// </summary>
        /// <param name="rmtLangMode">言語モード</param>
        /// <returns>処理結果</returns>
        protected override ReturnStatus OnChangeRemoteLanguageMode(AppMainPlatform.RemoteLanguage.Mode rmtLangMode)
        {
            //ConfigAppはdocでリモート言語のモード値を保持しておかないといけない。
            ((ParamBase)GetParamArray()[(Int32)DataDefineC.CONFIG_AP_COM_REMOTE_LANG]).BaseValue = (Int64)rmtLangMode;

            // Returns NoErr once the mode has been written, as an Int64, into the ParamBase held
            // at index CONFIG_AP_COM_REMOTE_LANG of the parameter array; an element of another
            // type makes the cast above throw.
            return ReturnStatus.NoErr;
        }

        /// <summary>
        /// リモートコマンドのエラー処理
        /// </summary>
        /// <param name="code">エラーコード</param>
        public void SendError(ErrorCodeId_Config code)
        {
            // In remote mode the error is sent together with the current remote command string and
            // an empty extra text. Otherwise it is shown or logged through the plain SendError.
            if (SaPlatform.RemoteLocalStatus ==
                RemoteLocalType.Remote)
            { // リモートコマンド
                String remoteCommand = SaPlatform.Remote.GetCommandString();
                ErrorControlConfig.SendError_ForRemote(code, remoteCommand, "");
            }
            else
            { // リモートコマンド以外
                // メッセージ表示/LOG出力
                ErrorControlConfig.SendError(code);
            }
        }

        /// <summary>
        /// Same routing as the one-argument SendError, but addinfo is passed on in both the remote
        /// and the local paths.
        /// </summary>
        public void SendError(ErrorCodeId_Config code, string addinfo)
        {
            if (SaPlatform.RemoteLocalStatus ==
                RemoteLocalType.Remote)
            { // リモートコマンド
                String remoteCommand = SaPlatform.Remote.GetCommandString();
                ErrorControlConfig.SendError_ForRemote(code, remoteCommand, addinfo);
            }
            else
            { // リモートコマンド以外
                // メッセージ表示/LOG出力
                ErrorControlConfig.SendError(code, addinfo);
            }
        }

        /// <summary>
        /// Fatal codes go straight to SendFatalError and set no last error. Other codes become the
        /// platform's last error message, carrying the remote command string when the platform is
        /// in remote mode.
        /// </summary>
        public void SetError(ErrorCodeId_Config code)
        {
            if (ErrorControlConfig.IsFatalError(code))
            {
                ErrorControlConfig.SendFatalError();
            }
            else
            {
                String errMsg = ErrorControlConfig.GetErrorMessage(code);
                string remoteCommand = null;
                MessageInfo messageinfo = new MessageInfo(errMsg);

                if (SaPlatform.RemoteLocalStatus ==
                RemoteLocalType.Remote)
                {  // リモートコマンド
                    remoteCommand = SaPlatform.Remote.GetCommandString();
                    messageinfo.strRemoteCommand = SaPlatform.Remote.GetCommandString();
                }
                // The message is stored as the last error with the flag set to true, in both local
                // and remote mode.
                SaPlatform.SetLastError(messageinfo, true);
            }
        }

        /// <summary>
        /// ImplementEraseMessage()関数でメッセージを消去するコマンドか判定する。
        /// </summary>
        /// <param name="szSender">発信元TAG１文字列</param>
        /// <param name="szCmd">コマンド文字列</param>
        /// <param name="aParam">コマンド付属パラメータリスト</param>
        /// <returns>判定結果</returns>
        protected override bool IsEraseMessageCommandImpl(String szSender, String szCmd, ArrayList aParam)
        {
            // 親クラスの処理を呼び出して、正常にコマンドが受信できた場合は、
            // メッセージ消去の処理を行う
            bool ret = base.IsEraseMessageCommandImpl(szSender, szCmd, aParam);

            // Only when the base class accepts the command is the command string checked further;
            // a false result from the base is returned as it is.
            if (ret)
            {
                switch (szCmd)
                {
                    // MMEMoryStoreCORReciton（相対パスも）（スルー）
                    case "MMEM:STOR:CORR":
                        
                    // MMEMoryLoadCORRecition （無絶対パス、相対パスも）（スルー）
                    case "MMEM:LOAD:CORR":
                        
                        // The two correction store and load commands return false, so they do not
                        // erase the message. The string switch is case-sensitive: "mmem:stor:corr"
                        // does not match here and keeps the base result.
                        ret = false;
                        break;

                    default:
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// リコールファイルをコンバート後にLastparam読み込み失敗した時の処理
        /// </summary>
        /// <param name="msg">Documentに伝えるメッセージ</param>
        /// <returns></returns>
        protected override ReturnStatus OnLoadLastParameterOfRecallFail(DocMsg msg)
        {
            // Returns NoErr without any action when reading the last parameters fails after a
            // recall file was converted.
            return ReturnStatus.NoErr;
        }

        #endregion

        /// <summary>
        /// Executeアプリステートデレゲート型
        /// </summary>
        /// <returns>処理結果</returns>
        public delegate ReturnStatus ExecuteFunctionHandler();
    }
}
