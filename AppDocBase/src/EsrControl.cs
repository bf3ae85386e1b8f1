/*
 * Holds back the completion report (ESR) for selected remote commands and sends it later for the
 * stacked command. IsSendESRCommand matches a command header against four private lists. On a
 * match, it stores the platform's full current input command in m_StackCommandList under a
 * StackCommandType key. SendESR later passes that stored text and a code to the platform and
 * removes the entry, so at most one command is pending per type. The singleton created through
 * m_Factory keeps this state between calls, and the Add methods extend the lists the constructor
 * seeds.
 */
using System;
using System.Collections;
using AppLibBase;

namespace AppDocBase {
    /// <summary>
    /// ESR送信制御クラス
    /// 測定開始時にリモー源コマンドをスタックしておき、指定時点でESR送信指示的クラス。
    /// </summary>
    public class EsrControl {
        /// <summary>ESR送信制御クラスのインスタンスを生成するデリゲートの型</summary>
        public delegate EsrControl FactoryDelegate();

        /// <summary>ESR送信制御クラスのインスタンスを生成するデリゲート</summary>
        public static FactoryDelegate m_Factory = new FactoryDelegate(DefaultFactory);
        /// <summary>
        /// Created on the first Instance call; reassigning m_Factory afterwards has no effect.
        /// </summary>
        private static EsrControl m_Instance = null;

        /// <summary>ESR送信が必要なリモートコマンドを保存</summary>
        protected Hashtable m_StackCommandList = new Hashtable();

        /// <summary>ESR送信クラスのインスタンスを返す</summary>
        /// <returns>生成したインスタンス</returns>
        public static EsrControl Instance() {
            if (m_Instance == null) {
                m_Instance = m_Factory();
            }
            return m_Instance;
        }

        /// <summary>
        /// Headers are matched by ArrayList.Contains, which means exact, case-sensitive string
        /// equality; duplicates added through the Add methods do no harm.
        /// </summary>
        private ArrayList m_SingleCommands = new ArrayList();
        private ArrayList m_InitiateCommands = new ArrayList();
        private ArrayList m_AppSyncCommands = new ArrayList();
        private ArrayList m_FileCommands = new ArrayList();

        private static EsrControl DefaultFactory() {
            return new EsrControl();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        protected EsrControl() {
            // 登録リモートコマンドの初期設定
            // シングルだった場合の登録が必要なコマンド
            m_SingleCommands.Add("INIT:MODE:SING");
            m_SingleCommands.Add("INIT:CALC");

            // ESR送信に関与するトリガコマンド
            m_InitiateCommands.Add("INIT");

            // ESR送信に関与するConfigure設定
            // 共通
            m_AppSyncCommands.Add("CONF:ACP");
            m_AppSyncCommands.Add("CONF:FFT:ACP");
            m_AppSyncCommands.Add("CONF:SWEP:ACP");
            m_AppSyncCommands.Add("CONF:CHP");
            m_AppSyncCommands.Add("CONF:FFT:CHP");
            m_AppSyncCommands.Add("CONF:SWEP:CHP");
            m_AppSyncCommands.Add("CONF:OBW");
            m_AppSyncCommands.Add("CONF:FFT:OBW");
            m_AppSyncCommands.Add("CONF:SWEP:OBW");
            m_AppSyncCommands.Add("CONF:SEM");
            m_AppSyncCommands.Add("CONF:FFT:SEM");
            m_AppSyncCommands.Add("CONF:SWEP:SEM");

            // ESR送信に関与するFile 設定
            m_FileCommands.Add("MMEM:STOR:IQD");
        }

        /// <summary>
        /// ESR送信の必要性を判定する
        /// </summary>
        /// <param name="szCommand">送信されたリモートコマンド</param>
        /// <returns>一般コマンドならtrue、ESR送信対象のリモートコマンドの場合はfalseを返す</returns>
        public virtual bool IsSendESRCommand(string szCommand) {

            bool result;

            string szInputCommand =
            AppBaseDocument.Instance().SaPlatform.Remote.InputCommand;

            AppMainPlatform.ParamBaseDoc[] CParamArray =
            AppBaseDocument.Instance().GetParamArray();

            // 現在の測定モードを取得
            APP_MEASURE_MODE appMeasureMode =
            (APP_MEASURE_MODE)(int)(long)CParamArray[(long)ParamID.PARAM_APP_MEASURE_MODE].BaseValue;

            // INIT headers count only in NORMAL measure mode, while single-mode headers count in
            // every mode; returning false tells the caller the report is deferred.
            if ((m_InitiateCommands.Contains(szCommand) && appMeasureMode == APP_MEASURE_MODE.NORMAL)
            || m_SingleCommands.Contains(szCommand)) {
                result = false;
                // Any still-pending INIT_MODE_SING entry is first reported as Complete and
                // removed, because Hashtable.Add throws on an existing key.
                SendESR(StackCommandType.INIT_MODE_SING);
                m_StackCommandList.Add(StackCommandType.INIT_MODE_SING,
                szInputCommand);
            } else if (m_AppSyncCommands.Contains(szCommand)) {
                result = false;
                // Configure and file commands use the indexer, so a newer command replaces a
                // pending one of the same type.
                m_StackCommandList[StackCommandType.CONF] =
                szInputCommand;
            } else if (m_FileCommands.Contains(szCommand)) {
                result = false;
                m_StackCommandList[StackCommandType.FILE] =
                szInputCommand;
            } else {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// ESR送信を実施する。
        /// </summary>
        /// <param name="eStackCommandTtype">送信するStackタイプ</param>
        public virtual void SendESR(StackCommandType eStackCommandType) {
            SendESR(eStackCommandType, EsrCode.Complete);
        }

        /// <summary>
        /// ESR送信を実施する。
        /// </summary>
        /// <param name="eStackCommandTtype">送信するStackタイプ</param>
        /// <param name="EsrCode">ESR value</param>
        public virtual void SendESR(StackCommandType eStackCommandType, EsrCode eEsrCode) {
            // Does nothing when no command of that type is pending, so repeated calls send at most
            // one report.
            if (m_StackCommandList.Contains(eStackCommandType)) {
                string lastCommand = (string)m_StackCommandList[eStackCommandType];
                // ESR通知メソッドは各アプリではオーバーライドされているので
                // 個別実装された内容にもとづき送信を行うことになる
                AppBaseDocument.Instance().SaPlatform.SendESR(lastCommand, (int)eEsrCode);
                m_StackCommandList.Remove(eStackCommandType);
            }
        }

        /// <summary>
        /// INIT::REST に対するESR送信機能を提供する
        /// </summary>
        /// <param name="SingleCommand">INIT::RESTコマンド</param>
        public void AddSingleCommand(string SingleCommand) {
            // Appends without a duplicate check and affects IsSendESRCommand from its next call
            // on.
            m_SingleCommands.Add(SingleCommand);
        }

        /// <summary>
        /// INIT に対するESR送信機能を提供する
        /// </summary>
        /// <param name="AppSyncCommand">INITに対するコマンド</param>
        public void AddInitiateCommand(string InitiateCommand) {
            m_InitiateCommands.Add(InitiateCommand);
        }

        /// <summary>
        ///  CONFigure と SENSe に対するSEND ESR機能を提供する
        /// </summary>
        /// <param name="AppSyncCommand">CONFigure/SENSeに対するコマンド</param>
        public void AddAppSyncCommand(string AppSyncCommand) {
            m_AppSyncCommands.Add(AppSyncCommand);
        }

        /// <summary>
        /// File コマンドに対するSEND ESR機能を提供する。
        /// </summary>
        /// <param name="FileSyncloadCommand">FILE コマンドに対するコマンド</param>
        public void AddFileCommand(string FileCommand) {
            m_FileCommands.Add(FileCommand);
        }
    }
}
