/*
 * Turns a remote command string and its parameter list into a DocMsg. The command is looked up in
 * a built-in platform table first and in a table given to Create(tbl) second. Create(tbl) stores
 * that table and builds two SCPI trees plus a flat convert table keyed by SCPI path;
 * CreateSCPITree later rebuilds the trees for the current RmtLangMode. Parse trims the input,
 * records it, picks the active table and tree, and calls OnParse, which finds the row, checks
 * query/setup/control type and argument count, and builds the message through CreateMsg. Parse
 * then runs the row's status checks and IsValiable, which validates and converts each parameter
 * through CheckParamValue and its string, numeric-keyword, unit and quoted-string helpers.
 * Per-parse state such as NativeCommand, IsScpiParamMode and ConvertParamCount lives in fields, so
 * GetCommandString and GetCmdParamString reflect the last Parse.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AppMainPlatform.Scpi;

namespace AppMainPlatform{
    /// <summary>
    /// コマンド変換クラス（ベースクラス）
    /// </summary>
    public class BaseRemote {
        /// <summary>再起動型以外のコマンド一覧</summary>
        public ArrayList KillCommonCmd {
            get { return m_KillCommonCmd; }
            // Setting null turns kill-command filtering off, because IsKillCmd returns false for a
            // null list.
            set { m_KillCommonCmd = value; }
        }
        /// <summary>現在設定されているコマンドテーブル</summary>
        private RemoteCommandTable[] m_ActiveTmtCmdTbl;
        /// <summary>AppMainPlatform固有のコマンドテーブル</summary>
        private RemoteCommandTable[] m_CommonTmtCmdTbl;
        /// <summary>プラットフォームから指定されたコマンドテーブル</summary>
        private RemoteCommandTable[] m_TmtCmdTbl;
        /// <summary>グローバルに保持しておくコマンドの文字列 ex.)*RST,*IDN?</summary>
        private ArrayList m_KillCommonCmd;

        /// <summary>最後に実行したクエリ結果</summary>
        private string m_szLastQueryResult = "";
        private string m_szCommand = "";
        /// <summary>
        /// Holds a shallow clone of the parameter list; in SCPI mode its first ConvertParamCount
        /// entries are values that the tree search inserted ahead of the user's parameters.
        /// </summary>
        private ArrayList m_szCommandParams;
        /// <summary>
        /// Name compared against KillCommonCmd: the trimmed input in the native path, or the row's
        /// NativeName without a leading colon, plus "?" for queries, in the tree and convert-table
        /// paths.
        /// </summary>
        private string m_szNativeCommand = "";
        /// <summary>
        /// Tree searched by OnParse in SCPI mode; Parse points it at the common tree for the first
        /// pass and at the application tree for the retry, and it stays null until the first Parse.
        /// </summary>
        private TreeMgr m_SCPITree;
        /// <summary>
        /// The common tree holds the SCPI rows of the built-in table and the application tree those
        /// of the table given to Create(tbl); each also receives the aliases whose base command
        /// lives in its table.
        /// </summary>
        private TreeMgr m_ComSCPITree;
        private TreeMgr m_AppSCPITree;

        /// <summary>
        /// Bit mask for the remote language: zero sends OnParse down the native name search and any
        /// other value down the SCPI tree, and CreateSCPITree keeps only rows and aliases whose
        /// mode contains every bit set here.
        /// </summary>
        private RemoteLanguage.Mode m_rmtLangMode;

        /// <summary>
        /// Maps an SCPI path, minus its first character, to its row for both tables; it is filled
        /// once in InitializeSCPITree and not rebuilt by CreateSCPITree, so it keeps entries for
        /// every language mode.
        /// </summary>
        private Hashtable m_SCPIConvertTbl;

        /// <summary>
        /// When true, a native-path miss also looks in the convert table; Parse clears it for the
        /// common pass and sets it for the application pass.
        /// </summary>
        private bool m_isSearchSCPIConvertTbl;
        /// <summary>
        /// Selects the SCPI string and unit tables and enables short-form matching in the parameter
        /// helpers; each successful lookup sets it, and GetCmdParamString reads it back after the
        /// parse.
        /// </summary>
        private bool m_isScpiParamMode = false;
        /// <summary>
        /// Number of leading parameters inserted by the SCPI tree; GetCommandString skips that many
        /// when it rebuilds the command text.
        /// </summary>
        private int m_convertParamCount = 0;

        /// <summary>最後に実行されたクエリ結果</summary>
        public string LastQueryResult {
            get { return m_szLastQueryResult;}
            set {m_szLastQueryResult = value;}
        }
        /// <summary>入力されたコマンド文</summary>
        public string InputCommand{
            get {return m_szCommand;}
            set{m_szCommand = value;}
        }
        /// <summary>入力されたコマンドのパラメータ</summary>
        public ArrayList InputCommandParams{
            get {return m_szCommandParams;}
            // Stores a shallow clone, so later insertions into the caller's list are not seen
            // until the setter runs again, as OnParse does after each insertion; a null value
            // throws.
            set{m_szCommandParams = (ArrayList)value.Clone();}
        }
        /// <summary>
        /// Changing the mode here does not rebuild the trees; CreateSCPITree has to run afterwards
        /// for the tree filtering to match, while OnParse picks native or SCPI search from this
        /// value at once.
        /// </summary>
        public RemoteLanguage.Mode RmtLangMode {
            get { return m_rmtLangMode; }
            set { m_rmtLangMode = value; }
        }
        public string NativeCommand {
            get { return m_szNativeCommand; }
            set { m_szNativeCommand = value; }
        }

        public bool IsScpiParamMode {
            get { return m_isScpiParamMode; }
            set { m_isScpiParamMode = value; }
        }

        public int ConvertParamCount {
            get { return m_convertParamCount; }
            set { m_convertParamCount = value; }
        }

        public bool IsSearchSCPIConvertTbl {
            get { return m_isSearchSCPIConvertTbl; }
            set { m_isSearchSCPIConvertTbl = value; }
        }

        /// <summary>
        /// AppMainPlatform固有のコマンドテーブルの取得
        /// </summary>
        /// <returns>AppMainPlatform固有のコマンドテーブル</returns>
        public RemoteCommandTable[] GetTmtCmdTbl() {
            return m_TmtCmdTbl;
        }

        /// <summary>
        /// AppMainPlatform固有のコマンドテーブルの設定
        /// </summary>
        /// <param name="TmtCmdTbl">設定するテーブル</param>
        public void SetTmtCmdTbl(RemoteCommandTable[] TmtCmdTbl) {
            // Only swaps the reference: the trees keep the old rows until CreateSCPITree runs, and
            // the convert table keeps them for good.
            m_TmtCmdTbl = TmtCmdTbl;
        }

        /// <summary>
        /// 入力されたコマンドを文字列で取得
        /// </summary>
        /// <returns>入力されたコマンド</returns>
        public string GetCommandString() {
            // Rebuilds the command text from the input name and the user's parameters, skipping
            // the first ConvertParamCount entries. For example, InputCommand "ABC" with parameters
            // [1,10,20] and ConvertParamCount 1 gives "ABC 10,20"; with no parameters past the
            // skipped ones the result is "ABC". InputCommandParams must have been set, as Parse
            // does.
            string cmd = m_szCommand;

            int start = ConvertParamCount;
            //パラメータ取得（ConvertParamCount以降を処理）
            for (int i = start; i < m_szCommandParams.Count; i++) {
                // The first kept parameter is preceded by a space and each later one by a comma.
                if (i>start) {
                    cmd += ',' ;
                }else if (i==start) {
                    cmd += ' ';
                }
                cmd += m_szCommandParams[i];
            }
            return cmd;
        }

        /// <summary>
        /// データ保持領域の生成
        /// </summary>
        public BaseRemote() {
            // The kill list starts empty, so no command is filtered until entries are added.
            m_KillCommonCmd = new ArrayList();
            m_ActiveTmtCmdTbl = null;
            m_CommonTmtCmdTbl = null;
            m_TmtCmdTbl = null;

            //プラットフォーム共通コマンドテーブルを作成
            m_CommonTmtCmdTbl = CreateCommonCommandTable();

            // The trees and convert table start empty; only Create(tbl) fills them, through
            // InitializeSCPITree, and Parse relies on that whenever the language mode is non-zero.
            m_AppSCPITree = new TreeMgr();
            m_ComSCPITree = new TreeMgr();
            m_SCPIConvertTbl = new Hashtable();

            m_isScpiParamMode = false;
            m_isSearchSCPIConvertTbl = false;
        }

        /// <summary>
        /// Builds the common tree, then the application tree, then the aliases; the alias step
        /// needs both tables in place because each alias is looked up in the application table
        /// first and the common table second. The first failing step stops the rest and returns
        /// false.
        /// </summary>
        protected bool InitializeSCPITree() {
            if (!CreateSCPITreeInitialize(m_ComSCPITree, m_CommonTmtCmdTbl)) {
                return false;
            }

            if (!CreateSCPITreeInitialize(m_AppSCPITree, m_TmtCmdTbl)) {
                return false;
            }

            if (!AddCommandScpiInitialize()) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// SCPIツリーの生成(初期化時)
        /// </summary>
        /// <param name="tree">生成ツリー</param>
        /// <param name="tbl">設定するコマンドテーブル</param>
        /// <returns>処理結果</returns>
        protected bool CreateSCPITreeInitialize(TreeMgr tree, RemoteCommandTable[] tbl) {
            // Adds each row with a non-empty ScpiName to the tree with no mode filtering, records
            // the path the tree built in the convert table, and gives rows with an empty
            // NativeName that path as their name. tbl must not be null.
            if (tree == null) {
                return false;
            }

            string cmd = string.Empty;
            // cmd receives the path built for each row; the convert-table key drops its first
            // character, and Hashtable.Add throws ArgumentException when two rows or an alias
            // produce the same key, which also happens if this runs twice on one instance since
            // the table is never cleared.
            foreach (RemoteCommandTable scpi in tbl) {
                if (scpi.ScpiName.Length == 0) {
                    continue;
                }

                //追加
                if (!tree.AddCommand(scpi.ScpiName, scpi, ref cmd)) {
                    // A rejected path stops the build; rows added before it stay in the tree and
                    // the convert table.
                    return false;
                }
                //コンバートテーブルにも追加（cmdの先頭文字":"を取る）
                m_SCPIConvertTbl.Add(cmd.Substring(1, cmd.Length - 1), scpi);

                //ネイティブ名が空の場合はSCPIコマンドを設定
                if (scpi.NativeName != null) {
                    // A null NativeName stays null; only an empty one takes the path, including
                    // the first character the convert key drops, which is why SetNativeCommand
                    // strips a leading colon and why SearchCmdTbl, rejecting input that starts
                    // with a colon, cannot reach these rows by name.
                    if (scpi.NativeName.Length == 0) {
                        scpi.NativeName = cmd;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// SCPIコマンドに文字列を追加する
        /// </summary>
        /// <returns>処理結果</returns>
        protected bool AddCommandScpiInitialize() {
            // 継承先でSCPIの変換テーブルをセット
            ScpiAddCommandTable[] tbl;
            // Aliases come from the virtual OnSetAddCommandScpi: each entry names an existing row
            // by ScpiName (BaseCommand, compared case-sensitively) and gives an extra path
            // (AddCommand) that is to resolve to that same row.
            OnSetAddCommandScpi(out tbl);
            int i, j;

            // tbl is used without a null check, so an override has to return an array, possibly
            // empty.
            int nAddCount = tbl.Length;
            // 追加コマンドなし
            if (0 == nAddCount) {
                return true;
            }

            string addString = string.Empty;

            // Each alias is searched in the application table first; a hit adds it to the
            // application tree and convert table and skips the common table.
            for (i = 0; i < nAddCount; i++) {
                // コマンドテーブルから検索
                for (j = 0; j < m_TmtCmdTbl.Length; j++) {
                    // m_TmtCmdTbl must be non-null here whenever the override returns any entries.
                    if (m_TmtCmdTbl[j].ScpiName != tbl[i].BaseCommand) {
                        continue;
                    }

                    // ツリーのコマンド追加
                    if (!m_AppSCPITree.AddCommand(tbl[i].AddCommand, m_TmtCmdTbl[j], ref addString)) {
                        return false;
                    }

                    // 変換テーブルにも追加
                    m_SCPIConvertTbl.Add(addString.Substring(1, addString.Length - 1), m_TmtCmdTbl[j]);
                    break;
                }

                // アプリから見つかった場合はここではない
                if (j != m_TmtCmdTbl.Length) {
                    // j equals the table length only when the inner loop ran out without a hit, so
                    // this separates a found alias from one still to look up.
                    continue;
                }

                // 共通コマンドテーブルから検索
                for (j = 0; j < m_CommonTmtCmdTbl.Length; j++) {
                    if (m_CommonTmtCmdTbl[j].ScpiName == tbl[i].BaseCommand) {
                        break;
                    }
                }
                // 見つかったら追加
                if (j != m_CommonTmtCmdTbl.Length) {
                    // A base command found in the common table puts the alias into the common tree
                    // and convert table; one found in neither table makes the whole initialization
                    // return false.
                    if (!m_ComSCPITree.AddCommand(tbl[i].AddCommand, m_CommonTmtCmdTbl[j], ref addString)) {
                        return false;
                    }

                    // 変換テーブルにも追加
                    m_SCPIConvertTbl.Add(addString.Substring(1, addString.Length - 1), m_CommonTmtCmdTbl[j]);
                }
                else {
                    // 見つからなければErr
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// SCPIツリーの生成
        /// </summary>
        /// <returns>処理結果</returns>
        public bool CreateSCPITree() {
            // SCPIツリーを初期化
            m_ComSCPITree.Initialize();
            // Both trees are cleared before refilling, so rows and aliases excluded by the new
            // mode stop matching; the convert table is left as built at creation.
            m_AppSCPITree.Initialize();

            // 文字列の取捨選択
            if (!CreateSCPITreeChangeMode(m_ComSCPITree, m_CommonTmtCmdTbl)) {
                return false;
            }
            if (!CreateSCPITreeChangeMode(m_AppSCPITree, m_TmtCmdTbl)) {
                return false;
            }

            // 変換テーブルからSCPIコマンド追加
            if (!AddCommandScpiChangeMode()) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// SCPIツリーの生成(動作モード変更時)
        /// </summary>
        /// <param name="tree">生成ツリー</param>
        /// <param name="tbl">設定するコマンドテーブル</param>
        protected bool CreateSCPITreeChangeMode(TreeMgr tree, RemoteCommandTable[] tbl) {
            // Unlike the creation pass, rows are kept only when their ScpiMode contains every bit
            // of the current mode, and no convert-table entries or NativeName values are touched.
            if (tree == null) {
                return false;
            }

            foreach (RemoteCommandTable scpi in tbl) {
                //無効のScpi及び、コマンドモードが動作モードと不一致ならばスルー
                if (scpi.ScpiName.Length == 0
                    || (m_rmtLangMode & scpi.ScpiMode) != m_rmtLangMode) {
                    // For example, mode 0x1 keeps a row with ScpiMode 0x3 (0x1 & 0x3 = 0x1) but
                    // skips one with 0x2 (0x1 & 0x2 = 0); a mode of 0 keeps every row with a path,
                    // because 0 & anything is 0.
                    continue;
                }

                //追加
                if (!tree.AddCommand(scpi.ScpiName, scpi)) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// SCPIコマンドに文字列を追加する
        /// </summary>
        /// <returns>処理結果</returns>
        protected bool AddCommandScpiChangeMode() {
            // 継承先でSCPIの変換テーブルをセット
            ScpiAddCommandTable[] tbl;
            // Repeats the alias pass for the current mode, adding an alias only when its LangMode
            // contains every bit of the mode; the override runs again here, so the aliases follow
            // whatever it returns now.
            OnSetAddCommandScpi(out tbl);
            int i, j;

            int nAddCount = tbl.Length;
            // 追加コマンドなし
            if (0 == nAddCount) {
                return true;
            }

            for (i = 0; i < nAddCount; i++) {
                // コマンドテーブルから検索
                for (j = 0; j < m_TmtCmdTbl.Length; j++) {
                    if (m_TmtCmdTbl[j].ScpiName != tbl[i].BaseCommand) {
                        continue;
                    }

                    // A filtered-out alias still leaves the loop with j below the length, so it is
                    // skipped instead of being looked up in the common table.
                    if ((m_rmtLangMode & tbl[i].LangMode) != m_rmtLangMode) {
                        break;
                    }

                    // ツリーのコマンド追加
                    if (!m_AppSCPITree.AddCommand(tbl[i].AddCommand, m_TmtCmdTbl[j])) {
                        return false;
                    }
                    break;
                }

                // アプリから見つかった場合はここではない
                if (j != m_TmtCmdTbl.Length) {
                    continue;
                }

                // 共通コマンドテーブルから検索
                for (j = 0; j < m_CommonTmtCmdTbl.Length; j++) {
                    if (m_CommonTmtCmdTbl[j].ScpiName == tbl[i].BaseCommand) {
                        break;
                    }
                }
                // 見つかったら追加
                if (j != m_CommonTmtCmdTbl.Length) {
                    // Here a filtered-out alias just moves on to the next entry; a base command
                    // found in neither table still fails the rebuild, whatever its mode.
                    if ((m_rmtLangMode & tbl[i].LangMode) != m_rmtLangMode) {
                        continue;
                    }
                    if (!m_ComSCPITree.AddCommand(tbl[i].AddCommand, m_CommonTmtCmdTbl[j])) {
                        return false;
                    }
                }
                else {
                    // 見つからなければErr
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// SCPIコマンドに文字列を追加するコマンド一覧を生成（仮想関数）
        /// </summary>
        /// <param name="addCommandTable">変換テーブル</param>
        /// <remarks>
        /// 動作概要：
        /// この関数はオーバーライドして継承先で設定する。
        /// 変換テーブルは”通信のベースになるコマンド”と”追加したいSCPIコマンド”
        /// </remarks>
        protected virtual void OnSetAddCommandScpi(out ScpiAddCommandTable[] addCommandTable) {
            // The base supplies no aliases, so both alias passes return true straight away.
            addCommandTable = new ScpiAddCommandTable[0];
            return;
        }

        /// <summary>
        /// 制御データ保持領域の生成
        /// </summary>
        /// <returns>成否</returns>
        public bool Create() {
            // Clears the application table reference without touching the trees or the convert
            // table, builds nothing and returns true.
            bool bRet = true;
            SetCommandInfo(null);
            return (bRet);
        }

        /// <summary>
        /// 制御データ保持領域の生成
        /// </summary>
        /// <param name="tbl">テーブル</param>
        /// <returns>成否</returns>
        public bool Create(RemoteCommandTable[] tbl) {
            // Stores the table and builds the trees and convert table; since the convert table
            // rejects duplicate keys, this is for a single call per instance, and tbl must be
            // non-null.
            SetCommandInfo(tbl);
            return InitializeSCPITree();
        }

        /// <summary>
        /// コマンドテーブルから、文字列を探して、各情報を取得する
        /// </summary>
        /// <param name="platform">プラットフォーム</param>
        /// <param name="cmd">リモートコマンド</param>
        /// <param name="param">パラメータ</param>
        /// <param name="msg">作成するメッセージ</param>
        /// <returns>0:正常終了 それ以外:異常終了</returns>
        public int Parse(Platform platform, string cmd, ArrayList param, out DocMsg msg) {
            msg = null;
            // cmd must be non-null; trimming here means both passes and the native name search see
            // the same text.
            cmd = cmd.Trim();

            //入力されたコマンド文をメンバ変数に設定
            InputCommand = cmd;

            //入力されたコマンドパラメータをメンバ変数に設定
            InputCommandParams = param;

            // Reset so GetCommandString does not skip parameters left over from an earlier SCPI
            // parse when this one takes the native path.
            ConvertParamCount = 0;

            //コマンドテーブル設定
            m_ActiveTmtCmdTbl = m_CommonTmtCmdTbl;
            // The first pass uses the built-in table and common tree with the convert table off; a
            // second pass against the application table and tree, with the convert table on, runs
            // only if this one reports INVALID_CMD.
            m_SCPITree = m_ComSCPITree;

            // 変換テーブルも検索するフラグ
            m_isSearchSCPIConvertTbl = false;

            // 共通コマンド内にあるか検索
            RemoteCommandTable cmdTbl;
            // msg and cmdTbl are only meaningful when ret is SUCCESS.
            int ret = OnParse(cmd, param, out msg, out cmdTbl);

            // 正常終了
            if ((int)RmtReturnStatus.SUCCESS == ret) {
                // NativeCmdが再起動型以外のコマンドは特殊なコマンドに分類
                if (IsKillCmd(NativeCommand)) {
                    // A kill command resolved in the common pass becomes INVALID_CMD and is
                    // retried on the application table, where the base OnParse rejects the same
                    // NativeCommand again.
                    ret = (int)RmtReturnStatus.INVALID_CMD;
                }

                // CTRL・PLATFORMヘッダになるときは、メッセージタイプ修正
                if (msg.Type == DocMsgType.CTRL_APP_CMD) {
                    // A control message resolved from the built-in table is relabelled as a
                    // platform control command; the application pass keeps CTRL_APP_CMD.
                    msg.Type = DocMsgType.CTRL_PLATFORM_CMD;
                }
            }

            // 失敗した場合
            if ((int)RmtReturnStatus.SUCCESS != ret) {
                // Only INVALID_CMD falls through to the second pass; a known command with a bad
                // argument count, for example, returns INVALID_PARAM_CNT without the application
                // table being tried.
                if ((int)RmtReturnStatus.INVALID_CMD != ret) {
                    return ret;
                }

                // MainCmdTblに切り替えて再検索
                m_ActiveTmtCmdTbl = m_TmtCmdTbl;
                m_SCPITree = m_AppSCPITree;
                // 変換テーブルも検索
                m_isSearchSCPIConvertTbl = true;

                // 再検索
                ret = OnParse(cmd, param, out msg, out cmdTbl);

                if ((int)RmtReturnStatus.SUCCESS != ret) {
                    return ret;
                }
            }

            //リモートチェック
            RemoteCommandCheckStatus[] pRemCheck = cmdTbl.CheckTbl;
            // The row's status checks run in order against the platform and the first that fails
            // turns the result into INVALID_CMD; a null array means no checks, after which
            // IsValiable decides the final status.
            if (pRemCheck != null) {
                for (int j = 0; j < pRemCheck.Length; j++) {
                    if (!pRemCheck[j].CheckStatus(platform)) {
                        return (int)RmtReturnStatus.INVALID_CMD;
                    }
                }
            }

            // 準備完了
            ret = IsValiable(cmd, msg, cmdTbl);

            return ret;
        }

        /// <summary>
        /// コマンドテーブルの保持処理
        /// </summary>
        /// <param name="tbl">コマンドテーブル</param>
        /// <returns>成否</returns>
        public bool SetCommandInfo(RemoteCommandTable[] tbl) {
            // Only stores the reference; Create(tbl) is the path that also builds the trees.
            bool bRet = true;
            m_TmtCmdTbl = tbl;
            return (bRet);
        }

        /// <summary>
        /// カスタムセットアップ後呼び出し
        /// </summary>
        /// <param name="msg">Docメッセージ</param>
        /// <param name="SetupResult">セットアップ結果ステータス</param>
        /// <returns>ステータスバイト値</returns>
        public virtual int OnAfterSetup(DocMsg msg, ReturnStatus SetupResult) {
            // The base hook ignores the setup result and returns 0.
            return 0;
        }

        /// <summary>
        /// カスタムクエリー後呼び出し
        /// </summary>
        /// <param name="msg">Docメッセージ</param>
        /// <param name="szQueryResult">クエリー結果文字列</param>
        /// <param name="SetupResult">クエリー結果ステータス</param>
        /// <returns>ステータスバイト値</returns>
        public virtual int OnAfterQuery(DocMsg msg, string szQueryResult, ReturnStatus SetupResult) {
            // Keeps the query text for LastQueryResult and returns 0; an override that does not
            // call the base leaves LastQueryResult unchanged.
            LastQueryResult = szQueryResult;
            return 0;
        }

        /// <summary>
        /// ESRレジスタのエラーBitの設定
        /// </summary>
        /// <param name="ErrorCode">エラーコード</param>
        /// <returns>ESRのビット値</returns>
        public virtual int SetESR(Platform platform, string cmd, ArrayList ParamList, int ErrorCode) {
            // Maps an error code to an event status register bit value: code 1 gives 32, codes 2
            // to 6 give 16, and any other code, 0 included, keeps 1. By value, code 1 matches
            // INVALID_CMD and 2 to 6 match INVALID_PARAM_CNT through NOT_POSSIBLE; in IEEE 488.2
            // terms 32 is the command error bit and 16 the execution error bit.
            int ESR_BIT = 1;
            switch (ErrorCode) {
            case 1:
                ESR_BIT = 32;
                break;
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
                ESR_BIT = 16;
                break;
            default:
                break;
            }
            return ESR_BIT;
        }

        /// <summary>
        /// コマンドテーブルから文字列を探して各情報を取得
        /// </summary>
        /// <param name="cmd">リモート制御コマンド</param>
        /// <param name="param">パラメータ</param>
        /// <param name="msg">取得メッセージ</param>
        /// <param name="cmdTbl">取得したコマンドテーブル</param>
        /// <returns>判定</returns>
        protected virtual int OnParse(string cmd, ArrayList param, out DocMsg msg, out RemoteCommandTable cmdTbl) {
            // Outputs are nulled first, so each early return leaves msg and cmdTbl null.
            cmdTbl = null;
            msg = null;

            //コマンドテーブルが存在しない場合はInvalidCommandを返す
            if (m_ActiveTmtCmdTbl == null)
                return (int)RmtReturnStatus.INVALID_CMD;

            bool isScpi;

            //SCPIならツリーを検索
            if (0 != (int)m_rmtLangMode) {
                ArrayList OutParam;
                // A non-zero language mode searches the active tree, which also reports whether
                // the input was a query (returned in isScpi, used as the query flag from here on)
                // and a list of values to insert ahead of the user's parameters.
                cmdTbl = (RemoteCommandTable)m_SCPITree.SearchCommand(cmd, out isScpi, out OutParam);
                if (null == cmdTbl) {
                    return (int)RmtReturnStatus.INVALID_CMD;
                }
                if (false == CheckCommandType(cmdTbl, isScpi)) {
                    return (int)RmtReturnStatus.INVALID_CMD;
                }

                //コンバートパラメータ数のみ先頭からParamに追加
                for (int i = 0; i < OutParam.Count; i++) {
                    // Values go in at the front in order, shifting the user's parameters right;
                    // param is the caller's own list, and the stored copy is re-cloned after each
                    // insertion. For example, tree values [A] and user parameters [X,Y] give
                    // [A,X,Y] and ConvertParamCount 1.
                    param.Insert(i, OutParam[i]);
                    InputCommandParams = param;
                }
                ConvertParamCount = OutParam.Count;
                //入力コマンドとヒットするSCPIコマンドを保持
                SetNativeCommand(cmdTbl, isScpi);
                //SCPIモードとする
                IsScpiParamMode = true;
            }
            else {
                // 前後の半角スペースを外すのはSCPI解析へ到達する前に実施
                GetBaseCmd(ref cmd, out isScpi);
                // コマンドテーブルを検索
                int nCmdTblIndex = -1;
                // The native path strips one trailing "?" to set the query flag, then matches the
                // bare name against NativeName ignoring case; for example "ttl?" becomes "ttl",
                // matches the "TTL" row and counts as a query.
                if (0 == SearchCmdTbl(cmd, ref nCmdTblIndex)) {
                    cmdTbl = m_ActiveTmtCmdTbl[nCmdTblIndex];

                    if (false == CheckCommandType(cmdTbl, isScpi)) {
                        cmdTbl = null;
                    }
                    else {
                        // The native path keeps the trimmed input, including any "?", as
                        // NativeCommand.
                        NativeCommand = InputCommand;
                        IsScpiParamMode = false;
                    }
                }
                else {
                    // A name missing from the active table falls back to the convert table, which
                    // answers only when IsSearchSCPIConvertTbl is set, that is in the application
                    // pass.
                    cmdTbl = CheckScpiConvertCommand(cmd, isScpi);
                }
                if (cmdTbl == null) {
                    return (int)RmtReturnStatus.INVALID_CMD;
                }
            }

            // NativeCmdが再起動型以外のコマンドは特殊なコマンドに分類
            if (IsKillCmd(NativeCommand)) {
                // Kill commands are rejected here for every lookup path, after NativeCommand has
                // been set.
                return (int)RmtReturnStatus.INVALID_CMD;
            }

            // コマンド存在チェック
            bool isFind = false;
            // 引数チェック（クエリ）
            if ((cmdTbl.CheckBit & (int)RmtCmdType.CMD_REQUEST) > 0) {
                // The query range applies only to queries, the setup and control ranges only to
                // non-queries, and any one range holding the count, tree-inserted values included,
                // is enough. For example, a row allowing queries with 0 to 0 and setups with 1 to
                // 1 parameters accepts "X?" alone and "X 5", and returns INVALID_PARAM_CNT for a
                // bare "X".
                if (isScpi && cmdTbl.ArgQueryMinCnd <= param.Count && cmdTbl.ArgQueryMaxCnd >= param.Count) {
                    isFind = true;
                }
            }
            // 引数チェック（セットアップ）
            if ((cmdTbl.CheckBit & (int)RmtCmdType.CMD_SETTING) > 0 && false == isScpi) {
                if (cmdTbl.ArgSetupMinCnd <= param.Count && cmdTbl.ArgSetupMaxCnd >= param.Count) {
                    isFind = true;
                }
            }
            // 引数チェック（コントロール）
            if ((cmdTbl.CheckBit & (int)RmtCmdType.CMD_CONTROL) > 0 && false == isScpi) {
                if (cmdTbl.ArgControlMinCnd <= param.Count && cmdTbl.ArgControlMaxCnd >= param.Count) {
                    isFind = true;
                }
            }
            // 引き数が条件を満たさない
            if (false == isFind) {
                return (int)RmtReturnStatus.INVALID_PARAM_CNT;
            }

            // msgのメンバへ保存
            CreateMsg(param, out msg, cmdTbl, isScpi);
            return (int)RmtReturnStatus.SUCCESS;
        }

        /// <summary>
        /// msgのメンバへ保存する(仮想関数)
        /// </summary>
        /// <param name="param">引数</param>
        /// <param name="msg">作成するメッセージ</param>
        /// <param name="cmdTbl">コマンドテーブル</param>
        /// <param name="isQuery">クエリかどうか</param>
        protected virtual void CreateMsg(ArrayList param, out DocMsg msg, RemoteCommandTable cmdTbl, bool isQuery) {
            // A new message is always produced; a null row leaves it with only its defaults.
            msg = new DocMsg();
            if (null == cmdTbl)
                return;

            if (isQuery) {
                //クエリ
                if (0 != (cmdTbl.Type & (int)RmtCmdType.CMD_REQUEST)) {
                    // The kind comes from the row's Type bits rather than CheckBit; a query whose
                    // Type lacks CMD_REQUEST keeps the default kind and type.
                    msg.SaDocMsgKind = DocMsgKind.QUERY;
                    msg.Type = DocMsgType.QRY_APP_CMD;
                }
            }
            else {
                //コントロール
                if (0 != (cmdTbl.Type & (int)RmtCmdType.CMD_CONTROL)) {
                    // For non-queries CMD_CONTROL wins over CMD_SYSTEM, which wins over
                    // CMD_SETTING, when Type holds more than one of these bits.
                    msg.SaDocMsgKind = DocMsgKind.CONTROL;
                    msg.Type = DocMsgType.CTRL_APP_CMD;
                }
                //システム
                else if (0 != (cmdTbl.Type & (int)RmtCmdType.CMD_SYSTEM)) {
                    msg.SaDocMsgKind = DocMsgKind.SYSTEM;
                    msg.Type = DocMsgType.SYS_EXT;
                }
                //セットアップ
                else if (0 != (cmdTbl.Type & (int)RmtCmdType.CMD_SETTING)) {
                    msg.SaDocMsgKind = DocMsgKind.SETUP;
                    msg.Type = DocMsgType.SETUP_CHG_PARAM;
                }
            }
            // The message holds the parameter list itself, so IsValiable's conversions are written
            // straight into it.
            msg.ID = cmdTbl.ID;
            msg.Obj = param;
            msg.TimeOut = cmdTbl.TimeOut;
        }

        /// <summary>
        /// Paramの許容範囲、ParamStringなど制御
        /// </summary>
        /// <param name="cmd">リモート制御コマンド</param>
        /// <param name="msg">取得メッセージ</param>
        /// <param name="cmdTbl">コマンドテーブル</param>
        /// <returns>判定</returns>
        protected virtual int IsValiable(string cmd, DocMsg msg, RemoteCommandTable cmdTbl) {
            if (null == cmdTbl)
                return (int)RmtReturnStatus.INVALID_CMD;

            int ret = (int)RmtReturnStatus.SUCCESS;

            int Type;
            // The message kind selects which parameter entries apply: 0 for setup, 1 for query, 2
            // for control, compared with each entry's CmdType; any other kind, SYSTEM among them,
            // returns INVALID_CMD here.
            switch (msg.SaDocMsgKind){
            case DocMsgKind.SETUP:
                Type = 0;
                break;
            case DocMsgKind.QUERY:
                Type = 1;
                break;
            case DocMsgKind.CONTROL:
                Type = 2;
                break;
            default:
                return (int)RmtReturnStatus.INVALID_CMD;
            }

            //パラメータの値を取得し、検査してストアする。
            bool isFind;
            // Each parameter position i is checked against the entries with that CmdType and
            // ParamIndex i in table order, and the first that validates replaces the value with
            // its converted form; several entries for one position act as alternatives, such as a
            // keyword table or else a number.
            for (int i = 0; i < ((ArrayList)msg.Obj).Count; i++) {
                isFind = false;
                for (int j = 0; j < cmdTbl.ParamTbl.Length; j++) {
                    object param;
                    if (Type == cmdTbl.ParamTbl[j].CmdType
                        && i == cmdTbl.ParamTbl[j].ParamIndex) {
                        param = ((ArrayList)msg.Obj)[i];
                        ret = CheckParamValue(cmdTbl.ParamTbl[j], ref param);
                        if (ret == (int)RmtReturnStatus.SUCCESS) {
                            isFind = true;

                            // パラメータ変換を反映させる
                            ((ArrayList)msg.Obj)[i] = param;

                            break;
                        }
                    }
                }
                // With no accepted entry, ret holds the last tried entry's error; if no entry was
                // tried it is still SUCCESS from earlier positions, and the position counts as one
                // parameter too many, reported as INVALID_CMD. Either way later parameters are not
                // checked.
                if (false == isFind) {
                    if ((int)RmtReturnStatus.SUCCESS != ret) {
                        // パラメータの問題なのでそのまま返す
                        break;
                    }
                    // パラメータ個数オーバー
                    ret = (int)RmtReturnStatus.INVALID_CMD;
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// コマンドテーブルから文字列を探して、テーブルのインデックスを返す。
        /// </summary>
        /// <param name="cmd">リモートコマンド</param>
        /// <param name="nCmdTblIndex">テーブルのインデックス</param>
        /// <returns>0で見つかった、それ以外は見つからない</returns>
        private int SearchCmdTbl(string cmd, ref int nCmdTblIndex) {
            // nCmdTblIndex is zeroed first, so callers must test the return value rather than the
            // index.
            nCmdTblIndex = 0;

            // コマンドテーブル保持してない場合は、検索もしない
            if (null == m_ActiveTmtCmdTbl)
                return (int)RmtReturnStatus.INVALID_CMD;

            //":"始まりだったら弾く。
            if (cmd.StartsWith(":")) {
                // Input starting with a colon never matches a native name and goes on to the
                // convert-table lookup instead.
                return (int)RmtReturnStatus.INVALID_CMD;
            }

            // 引数の文字列に一致するテーブルを検索
            for (int i = 0; i < m_ActiveTmtCmdTbl.Length; i++) {
                // string.Compare with ignoreCase true, so "ttl" matches "TTL"; the first matching
                // row wins.
                if (0 == string.Compare(m_ActiveTmtCmdTbl[i].NativeName, cmd, true)) {
                    nCmdTblIndex = i;
                    return (int)RmtReturnStatus.SUCCESS;
                }
            }

            return (int)RmtReturnStatus.INVALID_CMD;
        }
        /// <summary>
        /// コマンドテーブルからＩＤをさがす。
        /// </summary>
        /// <param name="id">コマンドID</param>
        /// <param name="nCmdTblIndex">テーブルのインデックス</param>
        /// <returns>0で見つかった、それ以外は見つからない</returns>
        private int SearchCmdTbl(long id, ref int nCmdTblIndex) {
            // Returns the first row with the ID; in the built-in table IDs 0, 3, 6 and 10 each
            // appear on more than one row, and the native row listed first is the one found.
            nCmdTblIndex = 0;

            // コマンドテーブル保持してない場合は、検索もしない
            if (null == m_ActiveTmtCmdTbl)
                return (int)RmtReturnStatus.INVALID_CMD;

            // 引数のIDに一致するテーブルを検索
            for (int i = 0; i < m_ActiveTmtCmdTbl.Length; i++) {
                if (id == m_ActiveTmtCmdTbl[i].ID) {
                    nCmdTblIndex = i;
                    return (int)RmtReturnStatus.SUCCESS;
                }
            }

            return (int)RmtReturnStatus.INVALID_CMD;
        }

        /// 最後が"?"だったら取り除く
        private static void GetBaseCmd(ref string strData) {
            // Removes a single trailing "?", so "A??" becomes "A?".
            if (0 < strData.Length && strData.Substring(strData.Length - 1, 1) == "?") {
                strData = strData.Remove(strData.Length - 1, 1);
            }
        }

        private static void GetBaseCmd(ref string strData, out bool isRemote) {
            // Same removal, also reporting whether a "?" was there; an empty string stays empty
            // with the flag false, and OnParse uses the flag as its query flag.
            isRemote = false;
            if (0 < strData.Length && strData.EndsWith("?")) {
                strData = strData.Remove(strData.Length - 1, 1);
                isRemote = true;
            }
        }

        /// <summary>
        /// 文字列をNumericチェック
        /// </summary>
        /// <param name="strData">文字列</param>
        /// <returns>結果</returns>
        public static bool IsNumeric(string strData) {
            // Anchored pattern: optional sign, digits, optional dot, digits; "-1.5" and "12"
            // match, while exponent forms such as "1e3" do not.
            System.Text.RegularExpressions.Regex reg =
                new System.Text.RegularExpressions.Regex("^[-+]?[0-9]+\\.?[0-9]+$");
            return reg.Match(strData).Success;
        }

        /// <summary>
        /// アルファベットと数値の文字列であるか
        /// </summary>
        /// <param name="strData">文字列</param>
        /// <returns>結果</returns>
        public static bool IsAlphaNumeric(string strData) {
            // The pattern is not anchored, so any string containing at least one ASCII letter or
            // digit matches, for example "#a".
            System.Text.RegularExpressions.Regex reg =
                new System.Text.RegularExpressions.Regex("[0-9a-zA-Z]+");
            return reg.Match(strData).Success;
        }

        /// <summary>
        /// 半角文字列であるか
        /// </summary>
        /// <remarks>
        /// SCPIなので、パラメータを想定した文字のみ受け付ける。
        /// </remarks>
        /// <param name="strData">文字列</param>
        /// <returns>true:半角英数字のみ</returns>
        public static bool IsSingleByteString(string strData) {
            // Anchored and needs at least one character, so an empty string fails; inside the
            // class ")-=" is a range from ) to =, which also admits * + , - . / : ; and <, and any
            // non-ASCII character fails.
            System.Text.RegularExpressions.Regex reg =
                new System.Text.RegularExpressions.Regex(@"^[0-9a-zA-Z!""#$%&'()-=^~|@`{;+:*}\[\]\\\,<.>/?_ ]+$");
            return reg.Match(strData).Success;
        }

        /// <summary>
        /// 再起動型以外のコマンドの判定
        /// </summary>
        /// <param name="cmd">コマンド</param>
        /// <returns>true:再起動型以外のコマンド</returns>
        protected bool IsKillCmd(string cmd) {
            // A null list means no command is treated as a kill command.
            if (null == KillCommonCmd) {
                return false;
            }
            else {
                bool bRet = false;
                int i = 0;
                for (i = 0; i < KillCommonCmd.Count; i++) {
                    // Compare without ignoreCase, so an entry has to match NativeCommand's case
                    // and its trailing "?" exactly; "*idn?" does not match an entry "*IDN?".
                    if (0 == string.Compare(cmd, (string)KillCommonCmd[i])) {
                        bRet = true;
                        break;
                    }
                }
                return bRet;
            }
        }

        /// <summary>
        /// パラメータ設定値取得
        /// </summary>
        /// <param name="ParamTbl">パラメータテーブル</param>
        /// <param name="param">引数(パラメータ)</param>
        /// <returns>判定</returns>
        protected virtual int CheckParamValue(RemoteCommandParam ParamTbl, ref object param) {
            // A non-empty string parameter has to pass IsSingleByteString before its type check,
            // so a string with other characters fails with INVALID_PARAM_STR whatever the entry
            // type; empty strings skip this check.
            int ret = (int)RmtReturnStatus.SUCCESS;
            // Spec.:202131 文字列と判断できる場合は文字列チェック
            if (param is string) {
                if (0 < ((string)param).Length) {
                    if (false == IsSingleByteString((string)param)) {
                        return (int)RmtReturnStatus.INVALID_PARAM_STR;
                    }
                }
            }
            switch (ParamTbl.ParamType) {
            case (int)RemoteCommandParam.RmtCmdParamType.PRM_STRING:
                RemoteCommandString[] strTbl;
                // SCPI lookups read the SCPI string table and native lookups the plain one,
                // following the IsScpiParamMode set during OnParse.
                if (IsScpiParamMode) {
                    strTbl = ParamTbl.ParamScpiStringTbl;
                }
                else {
                    strTbl = ParamTbl.ParamStringTbl;
                }
                // コンバートできなかった場合
                if (false == CheckParamString(ref param, strTbl)) {
                    ret = (int)RmtReturnStatus.INVALID_PARAM_STR;
                }
                break;
            case (int)RemoteCommandParam.RmtCmdParamType.PRM_NUMCHAR:
                // A numeric parameter is tried first as a special numeric keyword, then through
                // the unit tables; only when both fail is it INVALID_PARAM_NUM.
                if (false == CheckParamNumChar(ref param, ParamTbl)) {
                    if (false == CheckParamUnit(ref param, ParamTbl)) {
                        ret = (int)RmtReturnStatus.INVALID_PARAM_NUM;
                    }
                }
                break;
            case (int)RemoteCommandParam.RmtCmdParamType.PRM_BINARYDATA:
                bool bRet = false;
                // Binary data has to arrive as a quoted string; any other value fails with
                // INVALID_PARAM_STR.
                if (param is string) {
                    string strResult = (string)param;

                    bRet = CheckParamUncertaintyString(ref strResult, ParamTbl.NumberofParamCharacters);

                    param = strResult;
                }

                if (false == bRet) {
                    ret = (int)RmtReturnStatus.INVALID_PARAM_STR;
                }
                break;
            case (int)RemoteCommandParam.RmtCmdParamType.PRM_ANY:
                ret = (int)RmtReturnStatus.SUCCESS;
                break;
            // An unknown parameter type leaves the value untouched and counts as success.
            default:
                break;
            }

            return (ret);
        }

        /// <summary>
        /// 文字列をDoc.Signal用に変更する。
        /// </summary>
        /// <param name="param">(in)コマンドパラメータ (out)変換パラメータ</param>
        /// <param name="StringTbl">変換テーブル</param>
        /// <returns>判定</returns>
        protected virtual bool CheckParamString(ref object param, RemoteCommandString[] StringTbl) {
            // Compares the text with each entry in order, ignoring case, and on the first hit
            // replaces the parameter by that entry's IndexValue, parsed to Int64 when the entry's
            // cast is CST_INT64. For example, with the SCPI boolean table "on" matches "ON" and
            // becomes 1 as Int64.
            bool bRet = false;

            string sCmdParam = param.ToString();
            int i;

            // 文字列テーブルとおんなじか調べる
            for (i = 0; i < StringTbl.Length; i++) {
                if (null == param) {
                    continue;
                }
                string sTblParam = StringTbl[i].Parameter.ToString();

                if (0 == string.Compare(sCmdParam, sTblParam, true)) {
                    bRet = true;
                    break;
                }

                // SCPIモードでは短縮形のチェック判定を入れる
                // 6文字未満のみ、短いコマンドと短縮形を受け付けないものはチェックしない
                if (IsScpiParamMode && 6 > sCmdParam.Length && 3 < sTblParam.Length && StringTbl[i].ToShortForm
                    && 0 == string.Compare(sCmdParam, ScpiString.ToShortForm(sTblParam), true)) {
                    // In SCPI mode an input under 6 characters may also match an entry's short
                    // form, as produced by ScpiString.ToShortForm, provided the entry text is
                    // longer than 3 characters and the entry allows short forms.
                    bRet = true;
                    break;
                }
            }

            // 文字列が見つかったときはインデクス変換して設定する
            if (bRet) {
                // i still indexes the matching entry because the loop broke on the hit.
                param = StringTbl[i].IndexValue;
                if (StringTbl[i].ParamType == RemoteCommandString.CastType.CST_INT64) {
                    param = Int64.Parse(param.ToString());
                }
            }

            return bRet;
        }

        /// <summary>
        /// 数値＋文字列をDoc.Signal用に変更する。
        /// </summary>
        /// <param name="param">(in)コマンドパラメータ (out)変換パラメータ</param>
        /// <param name="ParamTbl">パラメータテーブル</param>
        /// <returns>判定</returns>
        protected virtual bool CheckParamNumChar(ref object param, RemoteCommandParam ParamTbl) {
            // Applies only in SCPI mode to non-empty strings starting with a letter; numbers and
            // other values fall through to the unit check.
            if (!IsScpiParamMode) {
                return false;
            }
            //文字以外は通常パスを通る
            string strParam = param as string;
            if (null == strParam) {
                return false;
            }
            if (string.Empty == strParam) {
                return false;
            }
            //先頭文字が文字以外は通常パスを通る
            if (!char.IsLetter(strParam[0])) {
                return false;
            }

            //種別を取得
            SpecificNumChar.NumberForm form = SpecificNumChar.IsSpecificNumChar(strParam);
            // SpecificNumChar classifies the text, and an Unknown form means it is not a keyword.
            if (SpecificNumChar.NumberForm.Unknown == form) {
                return false;
            }

            //クラス作成
            SpecificNumChar spcNumChar = OnCreateSpecificNumChar(form);
            // The parameter becomes the object built by the overridable factory, so a derived
            // class can supply its own SpecificNumChar subtype.
            param = spcNumChar;
            return true;
        }

        /// <summary>
        /// SpecificNumChar派生クラス作成（オーバーライド用仮想関数）
        /// </summary>
        /// <param name="numForm">数値の種別</param>
        /// <returns>SpecificNumCharクラス</returns>
        protected virtual SpecificNumChar OnCreateSpecificNumChar(SpecificNumChar.NumberForm numForm) {
            return new SpecificNumChar(numForm);
        }

        /// <summary>
        /// Unit判定
        /// </summary>
        /// <param name="param">(in)コマンドパラメータ (out)変換パラメータ</param>
        /// <param name="ParamTbl">パラメータテーブル</param>
        /// <returns>成否</returns>
        protected virtual bool CheckParamUnit(ref object param, RemoteCommandParam ParamTbl) {
            // 文字型になってない場合は文字型に変更
            if (!(param is string)) {
                // Non-string values are turned into text so the unit checkers and the decimal
                // parsing see a single form.
                param = param.ToString();
            }

            bool bRet = false;
            int nUnit;
            RemoteCommandUnit[] unitTbl = ParamTbl.ParamUnitTbl;

            // SCPI mode replaces the native unit table with the SCPI one.
            if (IsScpiParamMode) {
                unitTbl = ParamTbl.ParamScpiUnitTbl;
            }

            for (int i = 0; i < unitTbl.Length; i++) {
                nUnit = (int)unitTbl[i].Unit;
                BaseUnitCheck UnitCheck = null;
                // unit型クラス取得
                if (GetUnitObject(nUnit, out UnitCheck)) {
                    // Unit entries are tried in order and the first checker that recognises the
                    // text decides the result: its conversion runs and the loop ends whether or
                    // not the range check below succeeds; unit codes without a checker are
                    // skipped.
                    if (UnitCheck.IsUnitValue((string)param)) {
                        // 併記された単位に合わせて整える
                        string data = (string)param;
                        // ConvertParam rewrites data according to the entry's convert setting and
                        // the parameter's resolution before it is parsed.
                        UnitCheck.ConvertParam(ref data, unitTbl[i].ConvertFigureUnit, ParamTbl.Resolution);
                        try {
                            switch (unitTbl[i].Unit) {
                            // 整数型にキャストできないとExceptionが出るので確認
                            case RemoteCommandUnit.RmtCmdUnit.UNIT_NOUNIT:
                            case RemoteCommandUnit.RmtCmdUnit.UNIT_NOUNIT_NOFIGRE:
                            case RemoteCommandUnit.RmtCmdUnit.UNIT_DB:
                            case RemoteCommandUnit.RmtCmdUnit.UNIT_DB_DBM_DM:
                            case RemoteCommandUnit.RmtCmdUnit.UNIT_DBMV_DBUV_DBUVE:
                            case RemoteCommandUnit.RmtCmdUnit.UNIT_DBM_DM:
                            case RemoteCommandUnit.RmtCmdUnit.UNIT_V:
                            case RemoteCommandUnit.RmtCmdUnit.UNIT_HZ:
                            case RemoteCommandUnit.RmtCmdUnit.UNIT_SEC:
                            case RemoteCommandUnit.RmtCmdUnit.UNIT_SEC_NS:
                            case RemoteCommandUnit.RmtCmdUnit.UNIT_PERCENT:
                            case RemoteCommandUnit.RmtCmdUnit.UNIT_PPM:
                            case RemoteCommandUnit.RmtCmdUnit.UNIT_BIT:
                            case RemoteCommandUnit.RmtCmdUnit.UNIT_ANGLE:
                                // decimal.Parse is used for the range test because the Int64
                                // limits are exact in decimal; the value is then cast through
                                // double, which drops any fraction, so "2.7" becomes 2. Text that
                                // decimal cannot parse throws and is caught below.
                                if ((decimal)Int64.MaxValue >= decimal.Parse(data)
                                    && (decimal)Int64.MinValue <= decimal.Parse(data)) {
                                    param = (Int64)double.Parse(data);
                                    bRet = true;
                                }
                                break;
                            // doubleはdecimalに合わせられるためdecimalに合わせる
                            case RemoteCommandUnit.RmtCmdUnit.UNIT_W:
                                // Only watts stay fractional: the value stored is the decimal
                                // parse converted to double, and text beyond decimal's range
                                // throws in decimal.Parse and is caught below.
                                if (double.MaxValue >= double.Parse(data)
                                    && double.MinValue <= double.Parse(data)) {
                                    param = (double)decimal.Parse(data);
                                    bRet = true;
                                }
                                break;
                            // 上記以外
                            default:
                                // Units without a case of their own, such as UNIT_DBUVM, take the
                                // same Int64 path.
                                if ((decimal)Int64.MaxValue >= decimal.Parse(data)
                                    && (decimal)Int64.MinValue <= decimal.Parse(data)) {
                                    param = (Int64)double.Parse(data);
                                    bRet = true;
                                }
                                break;
                            }
                        }
                        catch (System.Exception e) {
                            // A parse failure is logged and reported as no match.
                            LogWrapperPlatform.Instance().EventLogPlatform(
                                LogWrapperPlatform.EventType.Dialog,
                                ToString(),
                                "(CheckParamUnit)" + e.Message);
                            bRet = false;
                        }

                        break;
                    }
                }
            }

            return bRet;
        }

        /// <summary>
        /// パラメータが固有のデータ（文字型）のチェック
        /// </summary>
        /// <param name="param">データ</param>
        /// <param name="nLength">データ長</param>
        /// <returns>正か否か</returns>
        public virtual bool CheckParamUncertaintyString(ref string param, int nLength) {
            // nLength 0 means unlimited; otherwise the text minus two quote characters may not
            // exceed nLength. For example, a quoted ABCD has length 6, so 6 - 2 = 4 passes with
            // nLength 4 and fails with nLength 3.
            bool bRet = true;

            // 引数データ長チェック（0の場合は長さ無限）
            if (nLength != 0)
            {
                if (param.Length - 2 > nLength)
                {
                    bRet = false;
                }
            }
            
            // The text counts as quoted only when it has at least two characters and the same
            // quote character is both first and last; a single quote at the start with a double
            // quote at the end fails both tests.
            bool bStartWithDouble = false;
            // ダブルクォートかつ文字列先頭がダブルクォート（SCPI仕様で文字列のはずなので先頭チェック）
            if (1 < param.Length && 0 == param.IndexOf("\"") && param.LastIndexOf("\"") == param.Length - 1) {
                bStartWithDouble = true;
            }
            bool bStartWithSingle = false;
            // シングルクォートかつ文字列先頭がシングルクォート（SCPI仕様で文字列のはずなので先頭チェック）
            if (1 < param.Length && 0 == param.IndexOf("'") && param.LastIndexOf("'") == param.Length - 1) {
                bStartWithSingle = true;
            }

            // シングルもダブルもつかない場合
            if (!bStartWithDouble && !bStartWithSingle) {
                bRet = false;
            }
            else if ('"' == param[0] && '"' == param[param.Length - 1]
                || param.StartsWith("'") && param.EndsWith("'")) {
                // 先頭文字列からクォートをはずす
                param = param.Remove(0, 1);
                // 末尾文字列からクォートをはずす
                param = param.Remove(param.Length - 1, 1);
            }

            // Returns the combined length and quote result; a quoted value loses one character at
            // each end, so a double-quoted AB becomes AB, and any inner quotes stay.
            return bRet;
        }

        /// <summary>
        /// 単位チェッククラスの取捨選択
        /// </summary>
        /// <param name="nUnit">単位</param>
        /// <param name="UnitCheck">単位チェッククラス</param>
        /// <returns>true:該当あり</returns>
        protected virtual bool GetUnitObject(int nUnit, out BaseUnitCheck UnitCheck) {
            // Builds a new checker on each call from the unit code; codes not listed give false
            // with a null checker, and CheckParamUnit then skips that entry.
            UnitCheck = null;
            bool bRet = true;

            switch (nUnit) {
            case (int)RemoteCommandUnit.RmtCmdUnit.UNIT_NOUNIT:
                UnitCheck = new BaseUnitCheck(0);
                break;
            case (int)RemoteCommandUnit.RmtCmdUnit.UNIT_NOUNIT_NOFIGRE:
                UnitCheck = new BaseUnitCheck(1);
                break;
            case (int)RemoteCommandUnit.RmtCmdUnit.UNIT_PERCENT:
                UnitCheck = new PercentUnitCheck(0);
                break;
            case (int)RemoteCommandUnit.RmtCmdUnit.UNIT_PPM:
                UnitCheck = new PpmUnitCheck(0);
                break;
            case (int)RemoteCommandUnit.RmtCmdUnit.UNIT_HZ:
                UnitCheck = new HzUnitCheck(0);
                break;
            case (int)RemoteCommandUnit.RmtCmdUnit.UNIT_DB:
                UnitCheck = new DBUnitCheck(0);
                break;
            case (int)RemoteCommandUnit.RmtCmdUnit.UNIT_DB_DBM_DM:
                UnitCheck = new WUnitCheck(1);
                break;
            case (int)RemoteCommandUnit.RmtCmdUnit.UNIT_DBMV_DBUV_DBUVE:
                UnitCheck = new VUnitCheck(2);
                break;
            case (int)RemoteCommandUnit.RmtCmdUnit.UNIT_DBM_DM:
                UnitCheck = new WUnitCheck(2);
                break;
            case (int)RemoteCommandUnit.RmtCmdUnit.UNIT_V:
                UnitCheck = new VUnitCheck(4);
                break;
            case (int)RemoteCommandUnit.RmtCmdUnit.UNIT_W:
                UnitCheck = new WUnitCheck(3);
                break;
            case (int)RemoteCommandUnit.RmtCmdUnit.UNIT_SEC:
                UnitCheck = new SUnitCheck(1);
                break;
            case (int)RemoteCommandUnit.RmtCmdUnit.UNIT_SEC_NS:
                UnitCheck = new SUnitCheck(2);
                break;
            case (int)RemoteCommandUnit.RmtCmdUnit.UNIT_DBUVM:
                UnitCheck = new DbuvmUnitCheck(0);
                break;
            case (int)RemoteCommandUnit.RmtCmdUnit.UNIT_BIT:
                UnitCheck = new BitUnitCheck(0);
                break;
            case (int)RemoteCommandUnit.RmtCmdUnit.UNIT_ANGLE:
                UnitCheck = new AngleUnitCheck(0);
                break;
            default:
                bRet = false;
                break;
            }

            return bRet;
        }

        /// <summary>
        /// パラメータ文字列テーブルに全BaseRemoteで共通で使われている文字列を追加する
        /// </summary>
        /// <param name="nType">選択された文字列ビットの値</param>
        protected RemoteCommandString[] GetCommonParamString(ParamString nType) {
            // Without an extra table the result is just the base table for the type.
            return GetCommonParamString(nType, null);
        }

        /// <summary>
        /// パラメータ文字列テーブルに全BaseRemoteで共通で使われている文字列を追加する
        /// </summary>
        /// <param name="nType">選択された文字列ビットの値</param>
        /// <param name="AddTbl">派生クラスの追加テーブル</param>
        protected virtual RemoteCommandString[] GetCommonParamString(ParamString nType, RemoteCommandString[] AddTbl) {
            // Each call builds new arrays and entries, so no two rows share a string table.
            RemoteCommandString[] strTbl1 = null;
            switch (nType) {
            case ParamString.PRM_ON_OFF:
                // ON and OFF map to 1 and 0 as Int64; PRM_SCPI_BOOL adds "1" and "0" with the same
                // values.
                strTbl1 = new RemoteCommandString[]{
                    new RemoteCommandString("ON", 1, RemoteCommandString.CastType.CST_INT64),
                    new RemoteCommandString("OFF",0, RemoteCommandString.CastType.CST_INT64)
                    };
                break;
            case ParamString.PRM_SCPI_BOOL:
                strTbl1 = new RemoteCommandString[]{
                    new RemoteCommandString( "1", 1, RemoteCommandString.CastType.CST_INT64),
                    new RemoteCommandString( "0", 0, RemoteCommandString.CastType.CST_INT64),
                    new RemoteCommandString( "ON", 1, RemoteCommandString.CastType.CST_INT64),
                    new RemoteCommandString( "OFF", 0, RemoteCommandString.CastType.CST_INT64)
                    };
                break;
            case ParamString.PRM_SCPI_BOOL_REV:
                // Same strings as PRM_SCPI_BOOL with the values swapped, so "ON" and "1" yield 0
                // and "OFF" and "0" yield 1.
                strTbl1 = new RemoteCommandString[]{
                    new RemoteCommandString( "1", 0, RemoteCommandString.CastType.CST_INT64),
                    new RemoteCommandString( "0", 1, RemoteCommandString.CastType.CST_INT64),
                    new RemoteCommandString( "ON", 0, RemoteCommandString.CastType.CST_INT64),
                    new RemoteCommandString( "OFF", 1, RemoteCommandString.CastType.CST_INT64)
                    };
                break;
            case ParamString.PRM_SCPI_POSNEG:
                // The mixed-case spelling is compared ignoring case, so "positive" matches the
                // first entry.
                strTbl1 = new RemoteCommandString[]{
                    new RemoteCommandString( "POSitive", 1, RemoteCommandString.CastType.CST_INT64),
                    new RemoteCommandString( "NEGative", 0, RemoteCommandString.CastType.CST_INT64)
                };
                break;
            default:
                break;
            }

            // An unknown type leaves strTbl1 null, which AddStringTbl leaves alone, so the result
            // is null even when AddTbl is given; extra entries follow the base ones, so on a
            // repeated string the base entry matches first.
            AddStringTbl(ref strTbl1, AddTbl);
            return strTbl1;
        }

        /// <summary>
        /// テーブル追加
        /// </summary>
        /// <param name="BaseTbl">基本テーブル</param>
        /// <param name="AddTbl">追加テーブル</param>
        private bool AddStringTbl(ref RemoteCommandString[] BaseTbl, RemoteCommandString[] AddTbl) {
            // Returns false without change when either table is null; otherwise BaseTbl is
            // replaced by a new array of the base entries followed by the added ones, so 2 and 3
            // entries give 5. Callers ignore the result.
            if (null == BaseTbl) {
                return false;
            }
            if (null == AddTbl) {
                return false;
            }
            bool ret = true;

            RemoteCommandString[] workTbl = new RemoteCommandString[BaseTbl.Length + AddTbl.Length];
            int i;
            for (i = 0; i < BaseTbl.Length; i++) {
                workTbl[i] = BaseTbl[i];
            }
            for (i = 0; i < AddTbl.Length; i++) {
                workTbl[BaseTbl.Length + i] = AddTbl[i];
            }

            BaseTbl = workTbl;

            return ret;
        }

        /// <summary>
        /// パラメータの単位テーブルに、BaseRemteで共通で使われている単位を追加する
        /// </summary>
        /// <param name="nType">選択された単位ビットの値</param>
        protected RemoteCommandUnit[] GetCommonParamUnit(ParamUnit nType) {
            // Casting null picks the overload that takes an extra table, without adding one.
            return GetCommonParamUnit(nType, (RemoteCommandUnit[])null);
        }

        /// <summary>
        /// パラメータの単位テーブルに、BaseRemteで共通で使われている単位を追加する
        /// </summary>
        /// <param name="nType">選択された単位ビットの値</param>
        /// <param name="AddTbl">派生クラスの追加テーブル</param>
        protected virtual RemoteCommandUnit[] GetCommonParamUnit(ParamUnit nType, RemoteCommandUnit[] AddTbl) {
            // Every type except PRM_NOUNIT starts with a UNIT_NOUNIT_NOFIGRE entry ahead of its
            // own unit entry, so CheckParamUnit tries that checker first.
            switch (nType) {
            case ParamUnit.PRM_NOUNIT:
                RemoteCommandUnit[] unitTbl1 = new RemoteCommandUnit[1]{
					new RemoteCommandUnit( RemoteCommandUnit.RmtCmdUnit.UNIT_NOUNIT,  (int)RemoteCommandUnit.RmtCmbUnitConvert.UNITCONVERT_0)
					};
                AddUnitTbl(ref unitTbl1, AddTbl);
                return unitTbl1;
            case ParamUnit.PRM_NOUNIT_NOFIGURE:
                RemoteCommandUnit[] unitTbl2 = new RemoteCommandUnit[1]{
                    new RemoteCommandUnit( RemoteCommandUnit.RmtCmdUnit.UNIT_NOUNIT_NOFIGRE,  (int)RemoteCommandUnit.RmtCmbUnitConvert.UNITCONVERT_0)
					};
                AddUnitTbl(ref unitTbl2, AddTbl);
                return unitTbl2;
            case ParamUnit.PRM_DB:
                RemoteCommandUnit[] unitTbl3 = new RemoteCommandUnit[2]{
					new RemoteCommandUnit( RemoteCommandUnit.RmtCmdUnit.UNIT_NOUNIT_NOFIGRE,  (int)RemoteCommandUnit.RmtCmbUnitConvert.UNITCONVERT_0),
					new RemoteCommandUnit( RemoteCommandUnit.RmtCmdUnit.UNIT_DB,  (int)RemoteCommandUnit.RmtCmbUnitConvert.UNITCONVERT_0)
					};
                AddUnitTbl(ref unitTbl3, AddTbl);
                return unitTbl3;
            case ParamUnit.PRM_DB_DBM_DM:
                RemoteCommandUnit[] unitTbl4 = new RemoteCommandUnit[2]{
                    new RemoteCommandUnit( RemoteCommandUnit.RmtCmdUnit.UNIT_NOUNIT_NOFIGRE,  (int)RemoteCommandUnit.RmtCmbUnitConvert.UNITCONVERT_0),
                    new RemoteCommandUnit( RemoteCommandUnit.RmtCmdUnit.UNIT_DB_DBM_DM,  (int)RemoteCommandUnit.RmtCmbUnitConvert.UNITCONVERT_0)
					};
                AddUnitTbl(ref unitTbl4, AddTbl);
                return unitTbl4;
            case ParamUnit.PRM_DB_DBM_DM_DBMV_DBUV_DBUVE:
                RemoteCommandUnit[] unitTbl5 = new RemoteCommandUnit[3]{
                    new RemoteCommandUnit( RemoteCommandUnit.RmtCmdUnit.UNIT_NOUNIT_NOFIGRE,  (int)RemoteCommandUnit.RmtCmbUnitConvert.UNITCONVERT_0),
                    new RemoteCommandUnit( RemoteCommandUnit.RmtCmdUnit.UNIT_DB_DBM_DM,  (int)RemoteCommandUnit.RmtCmbUnitConvert.UNITCONVERT_0),
                    new RemoteCommandUnit( RemoteCommandUnit.RmtCmdUnit.UNIT_DBMV_DBUV_DBUVE,  (int)RemoteCommandUnit.RmtCmbUnitConvert.UNITCONVERT_0)
					};
                AddUnitTbl(ref unitTbl5, AddTbl);
                return unitTbl5;
            case ParamUnit.PRM_DBM_DM:
                RemoteCommandUnit[] unitTbl6 = new RemoteCommandUnit[2]{
                    new RemoteCommandUnit( RemoteCommandUnit.RmtCmdUnit.UNIT_NOUNIT_NOFIGRE,  (int)RemoteCommandUnit.RmtCmbUnitConvert.UNITCONVERT_0),
                    new RemoteCommandUnit( RemoteCommandUnit.RmtCmdUnit.UNIT_DBM_DM,  (int)RemoteCommandUnit.RmtCmbUnitConvert.UNITCONVERT_0)
					};
                AddUnitTbl(ref unitTbl6, AddTbl);
                return unitTbl6;
            case ParamUnit.PRM_V:
                RemoteCommandUnit[] unitTbl7 = new RemoteCommandUnit[2]{
                    new RemoteCommandUnit( RemoteCommandUnit.RmtCmdUnit.UNIT_NOUNIT_NOFIGRE,  (int)RemoteCommandUnit.RmtCmbUnitConvert.UNITCONVERT_0),
                    new RemoteCommandUnit( RemoteCommandUnit.RmtCmdUnit.UNIT_V,  (int)RemoteCommandUnit.RmtCmbUnitConvert.UNITCONVERT_0)
					};
                AddUnitTbl(ref unitTbl7, AddTbl);
                return unitTbl7;
            case ParamUnit.PRM_W:
                RemoteCommandUnit[] unitTbl8 = new RemoteCommandUnit[2]{
                    new RemoteCommandUnit( RemoteCommandUnit.RmtCmdUnit.UNIT_NOUNIT_NOFIGRE,  (int)RemoteCommandUnit.RmtCmbUnitConvert.UNITCONVERT_0),
                    new RemoteCommandUnit( RemoteCommandUnit.RmtCmdUnit.UNIT_W,  (int)RemoteCommandUnit.RmtCmbUnitConvert.UNITCONVERT_0)
					};
                AddUnitTbl(ref unitTbl8, AddTbl);
                return unitTbl8;
            case ParamUnit.PRM_HZ:
                RemoteCommandUnit[] unitTbl9 = new RemoteCommandUnit[2]{
                    new RemoteCommandUnit( RemoteCommandUnit.RmtCmdUnit.UNIT_NOUNIT_NOFIGRE,  (int)RemoteCommandUnit.RmtCmbUnitConvert.UNITCONVERT_0),
                    new RemoteCommandUnit( RemoteCommandUnit.RmtCmdUnit.UNIT_HZ,  (int)RemoteCommandUnit.RmtCmbUnitConvert.UNITCONVERT_0)
					};
                AddUnitTbl(ref unitTbl9, AddTbl);
                return unitTbl9;
            case ParamUnit.PRM_SEC:
                // PRM_SEC and PRM_SEC_NS give the leading no-unit entry the UNITCONVERT_E1 setting
                // instead of UNITCONVERT_0.
                RemoteCommandUnit[] unitTbl10 = new RemoteCommandUnit[2]{
                    new RemoteCommandUnit( RemoteCommandUnit.RmtCmdUnit.UNIT_NOUNIT_NOFIGRE,  (int)RemoteCommandUnit.RmtCmbUnitConvert.UNITCONVERT_E1),
                    new RemoteCommandUnit( RemoteCommandUnit.RmtCmdUnit.UNIT_SEC,  (int)RemoteCommandUnit.RmtCmbUnitConvert.UNITCONVERT_0)
					};
                AddUnitTbl(ref unitTbl10, AddTbl);
                return unitTbl10;
            case ParamUnit.PRM_SEC_NS:
                RemoteCommandUnit[] unitTbl11 = new RemoteCommandUnit[2]{
                    new RemoteCommandUnit( RemoteCommandUnit.RmtCmdUnit.UNIT_NOUNIT_NOFIGRE,  (int)RemoteCommandUnit.RmtCmbUnitConvert.UNITCONVERT_E1),
                    new RemoteCommandUnit( RemoteCommandUnit.RmtCmdUnit.UNIT_SEC_NS,  (int)RemoteCommandUnit.RmtCmbUnitConvert.UNITCONVERT_0)
					};
                AddUnitTbl(ref unitTbl11, AddTbl);
                return unitTbl11;
            case ParamUnit.PRM_SEC_SCPI:
                // Same units as PRM_SEC_NS, differing only in the UNITCONVERT_0 setting of the
                // no-unit entry.
                RemoteCommandUnit[] unitTbl12 = new RemoteCommandUnit[2]{
                    new RemoteCommandUnit( RemoteCommandUnit.RmtCmdUnit.UNIT_NOUNIT_NOFIGRE,  (int)RemoteCommandUnit.RmtCmbUnitConvert.UNITCONVERT_0),
                    new RemoteCommandUnit( RemoteCommandUnit.RmtCmdUnit.UNIT_SEC_NS,  (int)RemoteCommandUnit.RmtCmbUnitConvert.UNITCONVERT_0)
					};
                AddUnitTbl(ref unitTbl12, AddTbl);
                return unitTbl12;
            case ParamUnit.PRM_PERSENT:
                RemoteCommandUnit[] unitTbl13 = new RemoteCommandUnit[2]{
                    new RemoteCommandUnit( RemoteCommandUnit.RmtCmdUnit.UNIT_NOUNIT_NOFIGRE,  (int)RemoteCommandUnit.RmtCmbUnitConvert.UNITCONVERT_0),
                    new RemoteCommandUnit( RemoteCommandUnit.RmtCmdUnit.UNIT_PERCENT,  (int)RemoteCommandUnit.RmtCmbUnitConvert.UNITCONVERT_0)
					};
                AddUnitTbl(ref unitTbl13, AddTbl);
                return unitTbl13;
            case ParamUnit.PRM_PPM:
                RemoteCommandUnit[] unitTbl14 = new RemoteCommandUnit[2]{
                    new RemoteCommandUnit( RemoteCommandUnit.RmtCmdUnit.UNIT_NOUNIT_NOFIGRE,  (int)RemoteCommandUnit.RmtCmbUnitConvert.UNITCONVERT_0),
                    new RemoteCommandUnit( RemoteCommandUnit.RmtCmdUnit.UNIT_PPM, (int)RemoteCommandUnit.RmtCmbUnitConvert.UNITCONVERT_0)
					};
                AddUnitTbl(ref unitTbl14, AddTbl);
                return unitTbl14;
            case ParamUnit.PRM_DBUVM:
                RemoteCommandUnit[] unitTbl15 = new RemoteCommandUnit[2]{
                    new RemoteCommandUnit( RemoteCommandUnit.RmtCmdUnit.UNIT_NOUNIT_NOFIGRE,  (int)RemoteCommandUnit.RmtCmbUnitConvert.UNITCONVERT_0),
                    new RemoteCommandUnit( RemoteCommandUnit.RmtCmdUnit.UNIT_DBUVM, (int)RemoteCommandUnit.RmtCmbUnitConvert.UNITCONVERT_0)
					};
                AddUnitTbl(ref unitTbl15, AddTbl);
                return unitTbl15;
            case ParamUnit.PRM_BIT:
                RemoteCommandUnit[] unitTbl16 = new RemoteCommandUnit[2]{
                    new RemoteCommandUnit( RemoteCommandUnit.RmtCmdUnit.UNIT_NOUNIT_NOFIGRE,  (int)RemoteCommandUnit.RmtCmbUnitConvert.UNITCONVERT_0),
                    new RemoteCommandUnit( RemoteCommandUnit.RmtCmdUnit.UNIT_BIT, (int)RemoteCommandUnit.RmtCmbUnitConvert.UNITCONVERT_0)
					};
                AddUnitTbl(ref unitTbl16, AddTbl);
                return unitTbl16;
            case ParamUnit.PRM_RAD_DEG:
                RemoteCommandUnit[] unitTbl17 = new RemoteCommandUnit[2]{
                    new RemoteCommandUnit( RemoteCommandUnit.RmtCmdUnit.UNIT_NOUNIT_NOFIGRE,  (int)RemoteCommandUnit.RmtCmbUnitConvert.UNITCONVERT_0),
                    new RemoteCommandUnit( RemoteCommandUnit.RmtCmdUnit.UNIT_ANGLE,  (int)RemoteCommandUnit.RmtCmbUnitConvert.UNITCONVERT_0)
					};
                AddUnitTbl(ref unitTbl17, AddTbl);
                return unitTbl17;
            // Unknown types return null, so AddTbl is ignored.
            default:
                break;
            }

            // 該当なしならnull
            return null;
        }

        /// <summary>
        /// テーブル追加
        /// </summary>
        /// <param name="BaseTbl">基本テーブル</param>
        /// <param name="AddTbl">追加テーブル</param>
        private bool AddUnitTbl(ref RemoteCommandUnit[] BaseTbl, RemoteCommandUnit[] AddTbl) {
            // Same merge as AddStringTbl, for unit entries.
            if (null == BaseTbl) {
                return false;
            }
            if (null == AddTbl) {
                return false;
            }
            bool ret = true;

            RemoteCommandUnit[] workTbl = new RemoteCommandUnit[BaseTbl.Length + AddTbl.Length];
            int i;
            for (i = 0; i < BaseTbl.Length; i++) {
                workTbl[i] = BaseTbl[i];
            }
            for (i = 0; i < AddTbl.Length; i++) {
                workTbl[BaseTbl.Length + i] = AddTbl[i];
            }

            BaseTbl = workTbl;

            return ret;
        }

        /// <summary>
        /// 文字列テーブルから指定されたパラメータと、同じ文字列を返す。
        /// </summary>
        /// <param name="id">コマンドID</param>
        /// <param name="param">パラメータ</param>
        /// <param name="nParamIndex">パラメータのインデックス</param>
        /// <returns>パラメータと同じ文字列テーブルの文字列</returns>
        public string GetCmdParamString(long id, object param, int nParamIndex) {
            // Reverse of CheckParamString: finds the row by ID, then a string entry for
            // nParamIndex whose IndexValue prints the same as param, and returns its text; for
            // example, on a row using the ON/OFF table, param 1 as Int64 returns "ON".
            RemoteCommandString[] pAbsTbl;
            int nTblCount;

            if (null == m_CommonTmtCmdTbl) {
                return "";
            }
            // The built-in table is searched first and the application table second, and
            // m_ActiveTmtCmdTbl is left pointing at the last one searched until the next Parse
            // sets it again.
            m_ActiveTmtCmdTbl = m_CommonTmtCmdTbl;
            int nCmdTblIndex = 0;
            if (0 != SearchCmdTbl(id, ref nCmdTblIndex)) {
                m_ActiveTmtCmdTbl = m_TmtCmdTbl;
                if (0 != SearchCmdTbl(id, ref nCmdTblIndex)) {
                    return "";
                }
            }
            if (null == m_ActiveTmtCmdTbl[nCmdTblIndex].ParamTbl) {
                return "";
            }

            for (int i = 0; i < m_ActiveTmtCmdTbl[nCmdTblIndex].ParamTbl.Length; i++) {
                if (m_ActiveTmtCmdTbl[nCmdTblIndex].ParamTbl[i].ParamType != (int)RemoteCommandParam.RmtCmdParamType.PRM_STRING) {
                    continue;
                }
                if (m_ActiveTmtCmdTbl[nCmdTblIndex].ParamTbl[i].ParamIndex != nParamIndex) {
                    continue;
                }

                // Uses IsScpiParamMode from the last parse to choose the SCPI or the native
                // strings.
                if (IsScpiParamMode) {
                    pAbsTbl = m_ActiveTmtCmdTbl[nCmdTblIndex].ParamTbl[i].ParamScpiStringTbl;
                }
                else {
                    pAbsTbl = m_ActiveTmtCmdTbl[nCmdTblIndex].ParamTbl[i].ParamStringTbl;
                }

                nTblCount = pAbsTbl.Length;
                //文字比較し、型が合うものを返す
                for (int j = 0; j < nTblCount; j++) {
                    // Values are compared as text, so Int64 1 and the string "1" both match
                    // IndexValue 1; the type test then accepts only Int64 for CST_INT64 entries,
                    // and Int64 or string for entries whose cast value is 0.
                    if (0 != string.Compare(pAbsTbl[j].IndexValue.ToString(), param.ToString())) {
                        continue;
                    }
                    if ((RemoteCommandString.CastType.CST_INT64 == pAbsTbl[j].ParamType && param is Int64)
                        || (0 == (int)pAbsTbl[j].ParamType
                        && (param is Int64 || param is string))) {
                        // In SCPI mode an entry that allows short forms is returned in short form.
                        if (IsScpiParamMode && pAbsTbl[j].ToShortForm) {
                            return ScpiString.ToShortForm(pAbsTbl[j].Parameter.ToString());
                        }
                        return (pAbsTbl[j].Parameter.ToString());
                    }
                }
            }
            // An empty string means the row, the parameter entry or a matching value was not
            // found.
            return "";
        }

        /// <summary>
        /// リモートパラメータでの属性が合致するか
        /// </summary>
        /// <param name="cmdTbl">リモートパラメータ</param>
        /// <param name="isQuery">クエリかどうか</param>
        /// <returns>true:合致 false:非合致</returns>
        private bool CheckCommandType(RemoteCommandTable cmdTbl, bool isQuery) {
            //クエリにならないかつ、クエリ要求はNG
            if (0 == (cmdTbl.CheckBit & (int)RmtCmdType.CMD_REQUEST)) {
                // A query needs CMD_REQUEST in CheckBit, and a non-query needs CMD_SETTING or
                // CMD_CONTROL; for example, the request-only ESREND row accepts "ESREND?" but
                // rejects "ESREND".
                if (isQuery) {
                    return false;
                }
            }
            //クエリでないときは、セットアップ、コントロールのいずれも対応していない場合
            if ((0 == (cmdTbl.CheckBit & (int)RmtCmdType.CMD_SETTING))
                && (0 == (cmdTbl.CheckBit & (int)RmtCmdType.CMD_CONTROL)) && !isQuery) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// コンバートテーブルにあるコマンドかどうか
        /// </summary>
        /// <param name="cmd">コマンド</param>
        /// <param name="isQuery">クエリがあるかどうか</param>
        /// <returns>該当するコマンドテーブル</returns>
        private RemoteCommandTable CheckScpiConvertCommand(string cmd, bool isQuery) {
            // Hashtable lookup of strings is case-sensitive, so the input has to match the stored
            // path text exactly, keeping in mind that keys lack the path's first character.
            RemoteCommandTable cmdTbl = null;
            // SCPIからの設定コマンドであるか
            if (IsSearchSCPIConvertTbl && m_SCPIConvertTbl.Contains(cmd)) {
                cmdTbl = (RemoteCommandTable)m_SCPIConvertTbl[cmd];

                if (false == CheckCommandType(cmdTbl, isQuery)) {
                    cmdTbl = null;
                }
                else {
                    // A hit sets NativeCommand from the row, so the kill check compares the row's
                    // name rather than the typed text.
                    SetNativeCommand(cmdTbl, isQuery);
                    if (IsKillCmd(NativeCommand)) {
                        cmdTbl = null;
                    }
                    // SCPIモードとする
                    IsScpiParamMode = true;
                }
            }

            return cmdTbl;
        }

        /// <summary>
        /// SCPIにヒットしたコマンドからネイティブコマンドを保持する
        /// </summary>
        /// <param name="cmdTbl">コマンド</param>
        /// <param name="isQuery">クエリがあるかどうか</param>
        private void SetNativeCommand(RemoteCommandTable cmdTbl, bool isQuery) {
            // NativeNameにコロンが入っていたら取り除く
            if (cmdTbl.NativeName.StartsWith(":")) {
                // A leading colon is dropped, so a row named ":ABC" yields "ABC", or "ABC?" for a
                // query.
                NativeCommand = cmdTbl.NativeName.Substring(1, cmdTbl.NativeName.Length - 1);
            }
            else {
                NativeCommand = cmdTbl.NativeName;
            }

            //クエリの場合は?を付ける
            if (isQuery) {
                NativeCommand += "?";
            }
        }

        /// <summary>
        /// プラットホームコマンドテーブルの作成
        /// </summary>
        /// <returns>共通コマンドテーブル</returns>
        private RemoteCommandTable[] CreateCommonCommandTable() {
            // AUTO and PRESET convert to fixed index values; scrambleParam pairs this table with a
            // numeric entry under the same leading arguments, so one parameter may be either a
            // keyword or a number.
            RemoteCommandString[] syn2Elements = new RemoteCommandString[] {
                new RemoteCommandString("AUTO",  255, RemoteCommandString.CastType.CST_INT64),
                new RemoteCommandString("PRESET", 254, RemoteCommandString.CastType.CST_INT64),
            };

            // A single quoted-string parameter, shared by TTL and the SCPI title-data row.
            RemoteCommandParam[] trigParam1 = new RemoteCommandParam[1]{
				new RemoteCommandParam( 0, 0, (int)RemoteCommandParam.RmtCmdParamType.PRM_BINARYDATA, null, null, 32, 0L)
			};

            // Carries two string tables, ON/OFF and the SCPI boolean set; CheckParamString reads
            // one or the other according to IsScpiParamMode.
            RemoteCommandParam[] span1 = new RemoteCommandParam[]{
				new RemoteCommandParam( 0, 0, (int)RemoteCommandParam.RmtCmdParamType.PRM_STRING,
                GetCommonParamString(ParamString.PRM_ON_OFF),
                GetCommonParamString(ParamString.PRM_SCPI_BOOL), null, 0, 0L)
			};

            // A single number with no unit, used by the ESE rows.
            RemoteCommandParam[] gsshape = new RemoteCommandParam[] {
                new RemoteCommandParam(0, 0, (int)RemoteCommandParam.RmtCmdParamType.PRM_NUMCHAR,
                null, GetCommonParamUnit(ParamUnit.PRM_NOUNIT), 0, 0L)
            };

            RemoteCommandParam[] scrambleParam = new RemoteCommandParam[] {
                new RemoteCommandParam( 0, 0, (int)RemoteCommandParam.RmtCmdParamType.PRM_STRING, syn2Elements, null, 0, 0L),
                new RemoteCommandParam( 0, 0, (int)RemoteCommandParam.RmtCmdParamType.PRM_NUMCHAR, null, GetCommonParamUnit(ParamUnit.PRM_NOUNIT), 0, 0L)
            };
            RemoteCommandParam[] scrambleParam2 = new RemoteCommandParam[]{
                new RemoteCommandParam( 0, 0, (int)RemoteCommandParam.RmtCmdParamType.PRM_NUMCHAR, null, GetCommonParamUnit(ParamUnit.PRM_NOUNIT), 0, 0L)
            };

            // Native rows have an empty ScpiName and stay out of the trees, while SCPI rows have
            // an empty NativeName that CreateSCPITreeInitialize fills with their path; several IDs
            // are shared by a native row and an SCPI row, so both spellings give messages with the
            // same ID.
            return new RemoteCommandTable[]{
            //AppMainPlatform共通ベースクラスのコマンドテーブル
            //							"NativeName",	"ScpiName",		ID,		CheckBit,Type,MinA,MaxA,MinS,MaxS,MinC,MaxC,Param
			new RemoteCommandTable( "TTL",					"",	0,	(int)(RmtCmdType.CMD_REQUEST | RmtCmdType.CMD_SETTING),(int)(RmtCmdType.CMD_REQUEST | RmtCmdType.CMD_SETTING),0,0,1,1,0,0,	trigParam1),
            new RemoteCommandTable( "ESEEND",				"",	13,	(int)(RmtCmdType.CMD_REQUEST | RmtCmdType.CMD_SETTING),(int)(RmtCmdType.CMD_REQUEST | RmtCmdType.CMD_SETTING),0,0,1,1,0,0,	gsshape),
            new RemoteCommandTable( "ESEERR",				"",	14,	(int)(RmtCmdType.CMD_REQUEST | RmtCmdType.CMD_SETTING),(int)(RmtCmdType.CMD_REQUEST | RmtCmdType.CMD_SETTING),0,0,1,1,0,0,	gsshape),
            new RemoteCommandTable( "ESE2",					"",	15,	(int)(RmtCmdType.CMD_REQUEST | RmtCmdType.CMD_SETTING),(int)(RmtCmdType.CMD_REQUEST | RmtCmdType.CMD_SETTING),0,0,1,1,0,0,	gsshape),
            new RemoteCommandTable( "ESE3",					"",	16,	(int)(RmtCmdType.CMD_REQUEST | RmtCmdType.CMD_SETTING),(int)(RmtCmdType.CMD_REQUEST | RmtCmdType.CMD_SETTING),0,0,1,1,0,0,	gsshape),
            new RemoteCommandTable( "ESREND",				"",	17,	(int)RmtCmdType.CMD_REQUEST,(int)RmtCmdType.CMD_REQUEST,0,0,0,0,0,0,					null),
            new RemoteCommandTable( "ESRERR",				"",	18,	(int)RmtCmdType.CMD_REQUEST,(int)RmtCmdType.CMD_REQUEST,0,0,0,0,0,0,					null),
            new RemoteCommandTable( "ESR2",					"",	19,	(int)RmtCmdType.CMD_REQUEST,(int)RmtCmdType.CMD_REQUEST,0,0,0,0,0,0,					null),
            new RemoteCommandTable( "ESR3",					"",	20,	(int)RmtCmdType.CMD_REQUEST,(int)RmtCmdType.CMD_REQUEST,0,0,0,0,0,0,					null),
            new RemoteCommandTable( "PRESEL",				"",	10,	(int)(RmtCmdType.CMD_REQUEST | RmtCmdType.CMD_SETTING),(int)(RmtCmdType.CMD_REQUEST | RmtCmdType.CMD_SETTING),0,0,1,1,0,0,	scrambleParam),
            new RemoteCommandTable( "LOADLASTPRM",			"",	3,	(int)RmtCmdType.CMD_CONTROL,(int)RmtCmdType.CMD_CONTROL,0,0,0,0,0,0,					null),
            new RemoteCommandTable( "VIEWINIT",				"",	6,	(int)RmtCmdType.CMD_CONTROL,(int)RmtCmdType.CMD_CONTROL,0,0,0,0,0,0,					null),
            //SCPIの文字列対応は別で
            new RemoteCommandTable( "",	":DISPlay:ANNotation:TITLe:DATA",			0,  (int)(RmtCmdType.CMD_REQUEST | RmtCmdType.CMD_SETTING),(int)(RmtCmdType.CMD_REQUEST | RmtCmdType.CMD_SETTING),0,0,1,1,0,0,	trigParam1),
            new RemoteCommandTable( "",	":DISPlay:ANNotation:TITLe[:STATe]",		1,  (int)(RmtCmdType.CMD_REQUEST | RmtCmdType.CMD_SETTING),(int)(RmtCmdType.CMD_REQUEST | RmtCmdType.CMD_SETTING),0,0,1,1,0,0,	span1),
            new RemoteCommandTable( "",	":DISPlay:ANNotation:WUP:ERASe",			3,	(int)RmtCmdType.CMD_SETTING,(int)RmtCmdType.CMD_SETTING,0,0,0,0,0,0,	null),
            new RemoteCommandTable( "",	":CALibration:YTF",							11,	(int)(RmtCmdType.CMD_REQUEST | RmtCmdType.CMD_SETTING),(int)(RmtCmdType.CMD_REQUEST | RmtCmdType.CMD_SETTING),0,0,0,0,0,0,	null),
            new RemoteCommandTable( "",	"[:SENSe]:POWer[:RF]:PADJust",				10, (int)(RmtCmdType.CMD_REQUEST | RmtCmdType.CMD_SETTING),(int)(RmtCmdType.CMD_REQUEST | RmtCmdType.CMD_SETTING),0,0,1,1,0,0,	scrambleParam2),
            new RemoteCommandTable( "",	":LOADLASTPRM",								3,	(int)RmtCmdType.CMD_CONTROL,(int)RmtCmdType.CMD_CONTROL,0,0,0,0,0,0,	null),
            new RemoteCommandTable( "",	":VIEWINIT",								6,	(int)RmtCmdType.CMD_CONTROL,(int)RmtCmdType.CMD_CONTROL,0,0,0,0,0,0,	null)
            };
        }

        /// <summary>
        /// パラメータ文字列テーブル
        /// </summary>
        [FlagsAttribute]
        public enum ParamString {
            /// <summary>ON,OFF</summary>
            PRM_ON_OFF = 0x00,
            /// <summary>SCPI基準の BOOL(1,0,ON,OFF)</summary>
            PRM_SCPI_BOOL = 0x01,
            /// <summary>逆(1,0,ON,OFF → 0,1,0,1) SCPIと逆にしたいときに使用する</summary>
            PRM_SCPI_BOOL_REV = 0x02,
            /// <summary>SCPI POSITIVE, NEGATIVEテーブル</summary>
            PRM_SCPI_POSNEG = 0x03
        }

        /// <summary>
        /// パラメータ単位テーブル
        /// </summary>
        [FlagsAttribute]
        public enum ParamUnit {
            /// <summary>単位なし</summary>
            PRM_NOUNIT = 0x00,
            /// <summary>単位なし(チェックせぬ)</summary>
            PRM_NOUNIT_NOFIGURE = 0x01,
            /// <summary>単位はｄB</summary>
            PRM_DB = 0x02,
            /// <summary>単位はｄB、ｄＢｍ、ｄＢｍ</summary>
            PRM_DB_DBM_DM = 0x03,
            /// <summary>単位はｄB、ｄＢｍ、ｄＢｍ、ｄＢμＶ、ｄＢμＶ、ｍＶ</summary>
            PRM_DB_DBM_DM_DBMV_DBUV_DBUVE = 0x04,
            /// <summary>単位はｄＢｍ、ｄＢｍ</summary>
            PRM_DBM_DM = 0x05,
            /// <summary>単位はＶ</summary>
            PRM_V = 0x06,
            /// <summary>単位はＷ</summary>
            PRM_W = 0x07,
            /// <summary>単位はＨｚ</summary>
            PRM_HZ = 0x08,
            /// <summary>単位はs</summary>
            PRM_SEC = 0x09,
            /// <summary>単位はs, ms, us, ns</summary>
            PRM_SEC_NS = 0x0A,
            /// <summary>単位はs, ms, us, ns</summary>
            PRM_SEC_SCPI = 0x0B,
            /// <summary>単位は％</summary>
            PRM_PERSENT = 0x0C,
            /// <summary>単位はｐｐｍ</summary>
            PRM_PPM = 0x0D,
            /// <summary>単位はｂｉｔ</summary>
            PRM_BIT = 0x0E,
            /// <summary>単位はｄＢμＶ/ｍ</summary>
            PRM_DBUVM = 0x0F,
            /// <summary>単位はrad,deg</summary>
            PRM_RAD_DEG = 0x10
        }

        /// <summary>
        /// リモートパラメータ属性
        /// </summary>
        [FlagsAttribute]
        public enum RmtCmdType {
            /// <summary>クエリ型</summary>
            CMD_REQUEST = 0x01,
            /// <summary>セットアップ型</summary>
            CMD_SETTING = 0x02,
            /// <summary>コントロール型</summary>
            CMD_CONTROL = 0x04,
            /// <summary>システム型</summary>
            CMD_SYSTEM = 0x08,
        }

        /// <summary>
        /// リターンステータス定義テーブル
        /// </summary>
        [FlagsAttribute]
        public enum RmtReturnStatus {
            /// <summary>成功</summary>
            SUCCESS = 0x00,
            /// <summary>コマンド異常</summary>
            INVALID_CMD = 0x01,
            /// <summary>引数の数の異常</summary>
            INVALID_PARAM_CNT = 0x02,
            /// <summary>引数不正 文字列パラメータ</summary>
            INVALID_PARAM_STR = 0x03,
            /// <summary>引数不正 数値パラメータ</summary>
            INVALID_PARAM_NUM = 0x04,
            /// <summary>引数値異常 値が範囲外</summary>
            INVALID_PARAM_RANGE = 0x05,
            /// <summary>実行不可</summary>
            NOT_POSSIBLE = 0x06,
            /// <summary>前提条件異常</summary>
            PRE_PRO_NONE = 0x07,
        }
    }
}
