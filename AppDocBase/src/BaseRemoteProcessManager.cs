/*
 * Dispatches remote commands by numeric ID to handler objects kept in a Hashtable, after two
 * checks against the application's current state. One shared instance is built on first use
 * through the replaceable m_Factory delegate. Its constructor fills three tables through virtual
 * methods: the ID-to-handler map, the IDs still allowed while ExecDigitize is set, and per-ID
 * flags read when parameter 130 is nonzero. ExecuteRemoteProcess looks up the ID, runs
 * OnCheckDigitizeEnable and then OnCheckReplayDisable, and only then calls ReceiveFunc. Derived
 * managers override the builders or checks and assign m_Factory before Instance is first called.
 */
using System;
using System.Collections;

namespace AppDocBase
{
    /// <summary>
    /// リモートコマンド処理クラス
    /// </summary>
    public class BaseRemoteProcessManager
    {
        //------------------------------------------
        //         メンバ変数宣言
        //------------------------------------------
        /// <summary>
        /// 継承先作成用デリゲートクラス
        /// </summary>
        /// <returns>生成したインスタンス</returns>
        public delegate BaseRemoteProcessManager FactoryDelegate();

        /// <summary>リモートコマンドテーブル</summary>
        protected Hashtable m_RemoteProcessTable;

        /// <summary>デジタイズ開始許可チェックリスト</summary>
        protected Hashtable m_DigitizeEnableTable;

        /// <summary>再生解析不許可チェックテーブル</summary>
        protected Hashtable m_ReplayDisableTable;

        /// <summary>このクラスのインスタンス(singleton)</summary>
        private static BaseRemoteProcessManager m_Instance = null;

        /// <summary>このクラスのデリゲートインスタンス</summary>
        public static FactoryDelegate m_Factory = new FactoryDelegate(DefaultFactory);

        #region ○インスタンスを取得するデフォルトデリゲートメソッド
        /// <returns>このクラスの新しいインスタンス</returns>
        static private BaseRemoteProcessManager DefaultFactory()
        {
            // Default value of m_Factory. The constructor is protected, so a derived manager is
            // created by assigning its own factory that returns the subclass.
            return new BaseRemoteProcessManager();
        }
        #endregion

        #region ○ シングルトンを取得する方法を提供する（継承不可）
        /// <summary>
        /// このクラスのインスタンス(singleton)を生成.既にインスタンスが一つでも
        /// 生成されていた場合は、既に生成されたものを返す。
        /// </summary>
        /// <returns>シングルトンへの参照</returns>
        static public BaseRemoteProcessManager Instance()
        {
            // The factory runs only while no instance exists, so reassigning m_Factory after the
            // first call has no effect. Every later call returns the same object, and so the same
            // handler objects stored in its tables.
            if (m_Instance == null)
            {
                m_Instance = m_Factory();
            }
            return m_Instance;
        }
        #endregion

        #region ○生成処理
        /// <summary>
        /// コンストラクタ
        /// </summary>
        protected BaseRemoteProcessManager()
        {

            // Each table is created just before the method that fills it. Those methods call Add
            // on the field, so swapping the order would hit a null reference.
            m_RemoteProcessTable = new Hashtable();

            // CreateTable and the two builders below are virtual and are called from this base
            // constructor. A derived override therefore runs before the derived constructor body:
            // it can rely on the derived class's field initializers but not on anything that body
            // assigns.
            CreateTable();      // リモートコマンドテーブル作成

            m_DigitizeEnableTable = new Hashtable();

            // Only the keys of this table are consulted later; the stored values are never read.
            CreateTableDigitizeEnable();

            m_ReplayDisableTable = new Hashtable();

            CreateTableReplayDisable();

        }

        #endregion

        #region ○リモートコマンド実行
        /// <summary>
        /// リモートコマンド実行
        /// </summary>
        /// <param name="msg">実行メッセージ</param>
        /// <returns>実行結果</returns>
        public AppMainPlatform.ReturnStatus ExecuteRemoteProcess(AppMainPlatform.DocMsg msg)
        {
            AppMainPlatform.ReturnStatus status = AppMainPlatform.ReturnStatus.NO_ERROR;
            // The ID is copied before any handler runs. Handlers such as RemoteProcConf and
            // RemoteProcMeasMode overwrite msg.ID during their own processing, so inside the
            // handler msg.ID may no longer match this key.
            long id = msg.ID;

            // 対象リモートコマンドのチェック
            if (m_RemoteProcessTable.ContainsKey(id) == true)
            {
                // デジタイズチェック
                if (OnCheckDigitizeEnable(msg) == false)
                {
                    // The check has already recorded its error message, so only the status is
                    // returned and the handler never runs.
                    return AppMainPlatform.ReturnStatus.ERROR;
                }

                // 再生中チェック
                if (OnCheckReplayDisable(msg) == false)
                {
                    // This check runs only after the digitize check has passed. A command refused
                    // by both checks therefore reports the digitize message, not this one.
                    return AppMainPlatform.ReturnStatus.ERROR;
                }

                // IDs mapped to null pass both checks and go on to the document unchanged; only
                // IDs with a handler object run one here.
                if (m_RemoteProcessTable[id] != null)
                    status = ((BaseRemoteProcess)m_RemoteProcessTable[id]).ReceiveFunc(msg);
            }
            // An ID that is not in the table is not an error: it falls through and returns
            // NO_ERROR without doing anything.
            return status;

        }
        #endregion

        #region ○テーブル作成
        /// <summary>
        /// リモートコマンドテーブルの作成
        /// </summary>
        protected virtual void CreateTable()
        {
            // Keys are the incoming command IDs. The number passed to each handler's constructor
            // is the ID the handler works on, which need not equal the key; for example, key 1200
            // builds a handler for 102. Hashtable.Add throws ArgumentException on a repeated key,
            // so each ID may appear once, and an override that registers an ID already added here
            // has to use the indexer.
            long ID;

            ///リモートコマンドテーブルの作成 ///

            ID = 105;
            // Entries 105 to 128 use the plain handler with a ParamType and, where given, a
            // QueryFormat. For these entries the key and the handler ID are the same.
            m_RemoteProcessTable.Add(ID, new BaseRemoteProcess(ID, ParamType.LIST));

            ID = 106;
            m_RemoteProcessTable.Add(ID, new BaseRemoteProcess(ID, ParamType.LIST));

            ID = 107;
            m_RemoteProcessTable.Add(ID, new BaseRemoteProcess(ID, ParamType.NUMERIC, QueryFormat.FREQ));

            ID = 109;
            m_RemoteProcessTable.Add(ID, new BaseRemoteProcess(ID, ParamType.NUMERIC, QueryFormat.POWER));

            ID = 112;
            m_RemoteProcessTable.Add(ID, new BaseRemoteProcess(ID, ParamType.NUMERIC, QueryFormat.POWER));

            ID = 111;
            m_RemoteProcessTable.Add(ID, new BaseRemoteProcess(ID, ParamType.ONOFF_SWITCH));

            ID = 110;
            m_RemoteProcessTable.Add(ID, new BaseRemoteProcess(ID, ParamType.ONOFF_SWITCH));

            ID = 113;
            m_RemoteProcessTable.Add(ID, new BaseRemoteProcess(ID, ParamType.LIST, QueryFormat.ORDINAL_NUMBER));

            ID = 114;
            m_RemoteProcessTable.Add(ID, new BaseRemoteProcess(ID, ParamType.NUMERIC));

            ID = 115;
            m_RemoteProcessTable.Add(ID, new BaseRemoteProcess(ID, ParamType.ONOFF_SWITCH));

            ID = 116;
            m_RemoteProcessTable.Add(ID, new BaseRemoteProcess(ID, ParamType.ONOFF_SWITCH));

            ID = 119;
            m_RemoteProcessTable.Add(ID, new BaseRemoteProcess(ID, ParamType.NUMERIC, QueryFormat.TIME));

            ID = 120;
            m_RemoteProcessTable.Add(ID, new BaseRemoteProcess(ID, ParamType.NUMERIC, QueryFormat.POWER));

            ID = 121;
            m_RemoteProcessTable.Add(ID, new BaseRemoteProcess(ID, ParamType.LIST));

            ID = 122;
            m_RemoteProcessTable.Add(ID, new BaseRemoteProcess(ID, ParamType.NUMERIC, QueryFormat.NONE));

            ID = 123;
            m_RemoteProcessTable.Add(ID, new BaseRemoteProcess(ID, ParamType.NUMERIC, QueryFormat.NONE));

            ID = 124;
            m_RemoteProcessTable.Add(ID, new BaseRemoteProcess(ID, ParamType.LIST));

            ID = 125;
            m_RemoteProcessTable.Add(ID, new BaseRemoteProcess(ID, ParamType.NUMERIC, QueryFormat.NONE));

            ID = 128;
            m_RemoteProcessTable.Add(ID, new BaseRemoteProcess(ID, ParamType.NUMERIC, QueryFormat.FREQ));

            ////測定制御系 ////

            ID = 3;
            // This is the only entry built with the platform flag true, which makes
            // RemoteProcReplayDisable skip the base setup step. Key 3 is also listed with false in
            // the replay table.
            m_RemoteProcessTable.Add(ID, new RemoteProcReplayDisable(ID, ParamType.NUMERIC, QueryFormat.FREQ, true));

            ID = 1200;
            // Keys 1200 to 1203 share parameter 102 but each gets its own instance.
            // RemoteProcMeasMode tells them apart by the incoming msg.ID before rewriting it to
            // 102.
            m_RemoteProcessTable.Add(ID, new RemoteProcMeasMode(102));

            ID = 1201;
            m_RemoteProcessTable.Add(ID, new RemoteProcMeasMode(102));

            ID = 1202;
            m_RemoteProcessTable.Add(ID, new RemoteProcMeasMode(102));

            ID = 1203;
            m_RemoteProcessTable.Add(ID, new RemoteProcMeasMode(102));

            ID = 1204;
            // Keys 1204 and 1210 receive their constructor ID only as a starting value.
            // RemoteProcConf.PreControl replaces m_ID from parameters 105 and 106, and because
            // this one instance is reused, the replaced value stays for later calls.
            m_RemoteProcessTable.Add(ID, new RemoteProcConf(104));

            ID = 1205;
            m_RemoteProcessTable.Add(ID, new RemoteProcConf(103));

            ID = 1206;
            m_RemoteProcessTable.Add(ID, new RemoteProcConf(104));

            ID = 1207;
            m_RemoteProcessTable.Add(ID, new RemoteProcConf(112));

            ID = 1208;
            m_RemoteProcessTable.Add(ID, new RemoteProcConf(112));

            ID = 1209;
            m_RemoteProcessTable.Add(ID, new RemoteProcConf(112));

            ID = 1210;
            m_RemoteProcessTable.Add(ID, new RemoteProcConf(108));

            ID = 1211;
            m_RemoteProcessTable.Add(ID, new RemoteProcConf(107));

            ID = 1212;
            m_RemoteProcessTable.Add(ID, new RemoteProcConf(108));

            ID = 1213;
            m_RemoteProcessTable.Add(ID, new RemoteProcTrigSour(117));

            ID = 1214;
            m_RemoteProcessTable.Add(ID, new RemoteProcTrigSlop(118));

            ID = 1215;
            // Key 1215 is handled as parameter 114, the same target as key 114, but through a
            // separate instance.
            m_RemoteProcessTable.Add(ID, new BaseRemoteProcess(114, ParamType.NUMERIC));

            ID = 1219;
            // Its query override returns MeasCtrl.ResultStatus as a number and does not look at
            // the message.
            m_RemoteProcessTable.Add(ID, new RemoteProcStatErr(ID));

            ID = 1220;
            m_RemoteProcessTable.Add(ID, new RemoteProcResultAll());

            ID = 1224;
            // Entries 1224 to 1227 are built with ID 0 because their PreControl overrides set
            // msg.ID themselves, to 116, 116, 117 and 118.
            m_RemoteProcessTable.Add(ID, new RemoteProcDigitizeStart());

            ID = 1225;
            // 1225 is the only key in m_DigitizeEnableTable. Apart from CTRL_PLATFORM_CMD
            // messages, it is the one remote command not refused while ExecDigitize is set.
            m_RemoteProcessTable.Add(ID, new RemoteProcDigitizeStop());

            ID = 1226;
            m_RemoteProcessTable.Add(ID, new RemoteProcReAnalysisStart());

            ID = 1227;
            m_RemoteProcessTable.Add(ID, new RemoteProcReplay());

            ID = 1228;
            m_RemoteProcessTable.Add(ID, new RemoteProcConf(119));

            ID = 1229;
            // Keys 1229 to 1237 each get a separate RemoteProcReplayInfo instance, whose query
            // override picks its answer by msg.ID.
            m_RemoteProcessTable.Add(ID, new RemoteProcReplayInfo());

            ID = 1230;
            m_RemoteProcessTable.Add(ID, new RemoteProcReplayInfo());

            ID = 1231;
            m_RemoteProcessTable.Add(ID, new RemoteProcReplayInfo());

            ID = 1232;
            m_RemoteProcessTable.Add(ID, new RemoteProcReplayInfo());

            ID = 1233;
            m_RemoteProcessTable.Add(ID, new RemoteProcReplayInfo());

            ID = 1234;
            m_RemoteProcessTable.Add(ID, new RemoteProcReplayInfo());

            ID = 1235;
            m_RemoteProcessTable.Add(ID, new RemoteProcReplayInfo());

            ID = 1236;
            m_RemoteProcessTable.Add(ID, new RemoteProcReplayInfo());

            ID = 1237;
            m_RemoteProcessTable.Add(ID, new RemoteProcReplayInfo());

            ID = 1217;
            // Registered with a null handler, so these IDs are known to the table and appear in
            // the replay table; the dispatch leaves them to the document.
            m_RemoteProcessTable.Add(ID, null);

            ID = 1218;
            m_RemoteProcessTable.Add(ID, null);

            ID = 1221;
            m_RemoteProcessTable.Add(ID, new RemoteProcSysMeasEnd(AppLibBase.BaseAppDefine.COMMAND_MAX));

        }
        #endregion

        #region ○デジタイズチェック
        /// <summary>
        /// デジタイズチェック
        /// </summary>
        /// <param name="msg">実行メッセージ</param>
        /// <returns>チェック結果(true:可、false:不可)</returns>
        protected virtual bool OnCheckDigitizeEnable(AppMainPlatform.DocMsg msg)
        {
            /// Appdoc取得
            AppBaseDocument appDoc = AppBaseDocument.Instance();

            /// デジタイズ実行中でないならreturn ///
            if (appDoc.ExecDigitize == false)
            {
                // When no digitize is running, every ID passes this check.
                return true;
            }

            /// デジタイズ開始指示の場合はreturn ///
            if (msg.Type == AppMainPlatform.DocMsgType.CTRL_PLATFORM_CMD)
            {
                // While digitizing, messages of type CTRL_PLATFORM_CMD pass whatever their ID.
                return true;
            }

            /// 指定のコマンドは実行できる ///
            if (m_DigitizeEnableTable.ContainsKey(msg.ID))
            {
                // Only the keys matter here. With the table built below, ID 1225 is the one remote
                // command that passes.
                return true;
            }

            /// 実行エラーメッセージ設定 ///
            AppLibBase.BaseMessageControl.SetLastErrorMessage(47);

            // Example: during digitizing, a non-platform message with ID 105 reaches this point,
            // error 47 is recorded, and ExecuteRemoteProcess returns ERROR.
            return false;
        }
        #endregion

        #region ○デジタイズ許可テーブル作成
        /// <summary>
        /// リモートコマンド実行可能テーブルを作成
        /// </summary>
        /// <returns>実行結果</returns>
        protected virtual AppMainPlatform.ReturnStatus CreateTableDigitizeEnable()
        {
            long ID;

            /// デジタイズ停止 ///
            ID = 1225;
            // Stored with a null value, since only ContainsKey is used on this table.
            m_DigitizeEnableTable.Add(ID, null);

            // Always returns NO_ERROR.
            return AppMainPlatform.ReturnStatus.NO_ERROR;
        }
        #endregion

        #region ○再生解析実行チェック
        /// <summary>
        /// 再生解析チェック
        /// </summary>
        /// <param name="msg">実行メッセージ</param>
        /// <returns>チェック結果(true:可、false:不可)</returns>
        protected virtual bool OnCheckReplayDisable(AppMainPlatform.DocMsg msg)
        {
            AppBaseDocument appDoc = AppBaseDocument.Instance();
            DocParamControl docParamCtrl = DocParamControl.Instance();

            // Parameter 130 is read fresh for every command. Any value other than 0, not only 1,
            // puts the table check into effect.
            long lStatus = docParamCtrl.GetParamValue(130);
            
            /// 非再生中なら、スルー ///
            if (lStatus == 0)
            {
                return true;
            }

            // Table内容格納配列
            if (m_ReplayDisableTable.ContainsKey(msg.ID))
            {
                // メッセージタイプがPROGRAMCTL、かつ、コマンド停止前実行が可ならばスルー
                if (msg.Type == AppMainPlatform.DocMsgType.CTRL_PLATFORM_CMD
                && ((bool?)m_ReplayDisableTable[msg.ID] ?? false) == false)
                {
                    // Platform messages pass when the entry is false or null; an entry of true is
                    // refused even for them. Example with parameter 130 = 1: ID 107 sent as
                    // CTRL_PLATFORM_CMD passes, ID 107 of another type is refused, and ID 1217 of
                    // any type is refused.
                    return true;
                }

                //"再生解析中には実行できません"
                AppLibBase.BaseMessageControl.SetLastErrorMessage(50);
                return false;
            }
            // IDs absent from the table are never refused by this check, whatever parameter 130
            // holds.
            return true;
        }
        #endregion

        #region ○再生解析実行チェックテーブル作成
        /// <summary>
        /// 再生解析実行チェック用テーブルを作成
        /// NULL時はfalse
        /// true  ：無条件に明示的に実行可
        /// false ：無条件に明示的に実行不可
        /// 他    ：上記以外
        /// </summary>
        /// <returns>実行結果</returns>
        protected virtual AppMainPlatform.ReturnStatus CreateTableReplayDisable()
        {
            // Values are read as bool in OnCheckReplayDisable, where a null entry is read as
            // false, as the summary says.
            long ID = 0;

            ///リモートコマンドテーブルの作成 ///

            ID = 3;
            // As OnCheckReplayDisable reads these entries while parameter 130 is nonzero, false
            // refuses only non-platform messages and true refuses every message.
            m_ReplayDisableTable.Add(ID, false);

            ID = 107;
            m_ReplayDisableTable.Add(ID, false);

            ID = 120;
            // A null entry behaves exactly like false.
            m_ReplayDisableTable.Add(ID, null);

            ID = 109;
            m_ReplayDisableTable.Add(ID, false);

            ID = 110;
            m_ReplayDisableTable.Add(ID, false);

            ID = 116;
            m_ReplayDisableTable.Add(ID, false);

            ID = 1213;
            m_ReplayDisableTable.Add(ID, false);

            ID = 1214;
            m_ReplayDisableTable.Add(ID, false);

            ID = 119;
            m_ReplayDisableTable.Add(ID, false);

            ID = 124;
            m_ReplayDisableTable.Add(ID, false);

            ID = 125;
            m_ReplayDisableTable.Add(ID, false);

            ID = 122;
            m_ReplayDisableTable.Add(ID, false);

            ID = 123;
            m_ReplayDisableTable.Add(ID, false);

            ID = 1200;
            m_ReplayDisableTable.Add(ID, false);

            ID = 1201;
            m_ReplayDisableTable.Add(ID, false);

            ID = 1202;
            m_ReplayDisableTable.Add(ID, false);

            ID = 1203;
            m_ReplayDisableTable.Add(ID, false);

            ID = 1217;
            // 1217 and 1218 have null handlers in the command table and are the only true entries
            // here. They are refused for every message type while parameter 130 is nonzero.
            m_ReplayDisableTable.Add(ID, true);

            ID = 1218;
            m_ReplayDisableTable.Add(ID, true);

            // Always returns NO_ERROR.
            return AppMainPlatform.ReturnStatus.NO_ERROR;
        }
        #endregion

    }
}
