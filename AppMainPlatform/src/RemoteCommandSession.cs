/*
 * Describes remote-command tables and the replay sync record that is carried as XML.
 * RemoteLanguage maps between mode names and Mode values. RemoteCommandTable describes one
 * command: its two spellings, argument-count limits, timeout and mode, plus an array of
 * RemoteCommandParam. Each RemoteCommandParam in turn holds arrays of RemoteCommandString choices
 * and RemoteCommandUnit units. These table classes only assign what their constructors and setters
 * receive, and they keep arrays by reference. ReplayAppSyncInfo turns itself into, and reads
 * itself back from, a root element whose first child is the parameter sync info and whose second
 * child is the error info from ReplayAppSyncErrorInfo.
 */
using System;

namespace AppMainPlatform
{
    #region リモートコマンドテーブル定義クラス群
    #region リモートコマンド言語
    /// <summary>
    /// Static helper holding the Mode values and their text names; the private constructor below
    /// keeps it from being instantiated, so it is used only through its static members and nested
    /// types.
    /// </summary>
    public sealed class RemoteLanguage
    {
        private RemoteLanguage() { }

        #region 変数名称定義
        /// <summary>
        /// リモートコマンドモードを示す変数値の定義を行います。
        /// </summary>
        [Flags]
        public enum Mode
        {
            /// <summary>
            /// AllSCPI = 255 has the SCPI bit (1) set, so a bitwise AND with SCPI gives SCPI;
            /// RemoteCommandTable uses it as its default so a command applies in every mode unless
            /// a constructor narrows it.
            /// </summary>
            Native = 0, SCPI = 1, AllSCPI = 255
        }
        #endregion

        #region 変数名称定義
        /// <summary>
        /// リモートコマンドモードの名称を示す変数値の定義を行います。
        /// </summary>
        public sealed class Name
        {
            /// <summary>
            /// These strings are the exact texts NameToMode accepts and ModeToName returns; they
            /// are const so they can serve as switch case labels.
            /// </summary>
            public const String Native = "Native";
            public const String SCPI = "SCPI";

            /// <summary>
            /// Private so Name stays a holder of constants and is never instantiated.
            /// </summary>
            private Name() { }
        }
        #endregion

        /// <summary>
        /// リモートコマンドモードの名称からモード情報への変換を行います。
        /// </summary>
        /// <param name="name">モードの名称</param>
        /// <param name="mode">モード情報</param>
        /// <returns>モードの名称からモード情報への変換を行いました。</returns>
        public static bool NameToMode(String name, ref RemoteLanguage.Mode mode)
        {
            // Matching is exact and case-sensitive: "scpi" or " SCPI" falls through to false. A
            // null name also matches no case and returns false without throwing.
            switch (name)
            {
                case RemoteLanguage.Name.Native:
                    mode = RemoteLanguage.Mode.Native;
                    return true;
                case RemoteLanguage.Name.SCPI:
                    mode = RemoteLanguage.Mode.SCPI;
                    return true;
            }
            // On an unknown name the ref argument is left exactly as the caller passed it, so
            // callers must check the return value before trusting mode.
            return false;
        }

        /// <summary>
        /// リモートコマンドモードのモード情報から名称への変換を行います。
        /// </summary>
        /// <param name="mode">モード情報</param>
        /// <returns>リモートコマンドモードの名称</returns>
        public static String ModeToName(Mode mode)
        {
            // Starts empty so that any mode without its own case, including AllSCPI (255) or a
            // combined flag value, comes back as an empty string rather than a name.
            String sRet = String.Empty;

            // Only the two single modes are mapped; ModeToName(NameToMode result) round-trips for
            // "Native" and "SCPI" only.
            switch (mode)
            {
                case RemoteLanguage.Mode.Native:
                    sRet = RemoteLanguage.Name.Native;
                    break;
                case RemoteLanguage.Mode.SCPI:
                    sRet = RemoteLanguage.Name.SCPI;
                    break;
            }

            // Returns String.Empty, never null, for modes that have no name.
            return sRet;
        }
    }
    #endregion


    #region リモートコマンドパラメータ
    /// <summary>
    /// One parameter slot of a remote command: its index, type code, allowed string choices and
    /// units for both Native and SCPI spelling, and numeric formatting limits. It only stores
    /// values; the consumer decides which table to read.
    /// </summary>
    public class RemoteCommandParam
    {
        #region 定数
        /// <summary>
        /// リモートコマンド種別を示す変数値の定義を行います。
        /// </summary>
        [Flags]
        public enum RmtCmdType
        {
            /// <summary>
            /// Values run 0, 1, 2, matching the Setup/Query/Control argument-count groups in
            /// RemoteCommandTable; CmdType stores them as int, so callers cast.
            /// </summary>
            CMD_SETUP = 0,
            CMD_QUERY,
            CMD_CONTROL
        };

        /// <summary>
        /// リモートコマンドパラメータ型を示す変数値の定義を行います。
        /// </summary>
        [Flags]
        public enum RmtCmdParamType
        {
            /// <summary>
            /// Sequential values: CMD_STRING 0, CMD_NUMBER 1, CMD_UNCERTAINTY_STRING 2, CMD_USERDEF
            /// 3, CMD_NOCHECK 4, CMD_UNKNOWN 5.
            /// </summary>
            CMD_STRING = 0,
            CMD_NUMBER,
            CMD_UNCERTAINTY_STRING,
            CMD_USERDEF,
            CMD_NOCHECK,
            CMD_UNKNOWN,
            /// <summary>
            /// The PRM_ names are aliases that share the CMD_ values (PRM_STRING 0, PRM_NUMCHAR 1,
            /// PRM_BINARYDATA 2, PRM_ANY 4). Because two names share one value, Enum.ToString on
            /// such a value may return either name, so compare the numeric value, not the text.
            /// </summary>
            PRM_STRING = CMD_STRING, PRM_NUMCHAR = CMD_NUMBER,
            PRM_BINARYDATA = CMD_UNCERTAINTY_STRING, PRM_ANY = CMD_NOCHECK,
        }
        #endregion

        #region Property
        /// <summary>
        /// コマンド種別を取得・設定します。
        /// </summary>
        public int CmdType
        {
            // Stored as a plain int, so values outside RmtCmdType are accepted without any check.
            get { return (m_nCmdType); }
            set { m_nCmdType = value; }
        }

        /// <summary>
        /// パラメータのインデックスを取得・設定します。
        /// </summary>
        public int ParamIndex
        {
            // Plain storage; no uniqueness or range check is done here.
            get { return (m_nParamIndex); }
            set { m_nParamIndex = value; }
        }

        /// <summary>
        /// パラメータの型を取得・設定します。
        /// </summary>
        public int ParamType
        {
            // Holds an RmtCmdParamType value as int; for example, (int)RmtCmdParamType.PRM_NUMCHAR
            // stores 1, the same value as CMD_NUMBER.
            get { return (m_nParamType); }
            set { m_nParamType = value; }
        }

        /// <summary>
        /// パラメータ文字列の配列を取得・設定します。
        /// </summary>
        public RemoteCommandString[] ParamStringTbl
        {
            // Returns the stored array itself, not a copy, so changing an element through it also
            // changes the table entry, and also the SCPI table when a constructor made both fields
            // point to one array.
            get { return (m_ParamStringTbl); }
            set { m_ParamStringTbl = value; }
        }

        /// <summary>
        /// SCPIパラメータ文字列の配列を取得・設定します。
        /// </summary>
        public RemoteCommandString[] ParamScpiStringTbl
        {
            // May be the very same array as ParamStringTbl when the constructor was not given a
            // separate SCPI string table.
            get { return (m_ParamScpiStringTbl); }
            set { m_ParamScpiStringTbl = value; }
        }

        /// <summary>
        /// パラメータ単位の配列を取得・設定します。
        /// </summary>
        public RemoteCommandUnit[] ParamUnitTbl
        {
            // Same array-by-reference rule as the string tables; may be shared with
            // ParamScpiUnitTbl.
            get { return (m_ParamUnitTbl); }
            set { m_ParamUnitTbl = value; }
        }

        /// <summary>
        /// パラメータSCPI単位の配列を取得・設定します。
        /// </summary>
        public RemoteCommandUnit[] ParamScpiUnitTbl
        {
            // Equals ParamUnitTbl by reference unless a constructor received a separate SCPI unit
            // table; after the default constructor it is null.
            get { return (m_ParamScpiUnitTbl); }
            set { m_ParamScpiUnitTbl = value; }
        }

        /// <summary>
        /// コマンドパラメータ名の上桁数を取得・設定します。
        /// </summary>
        /// <remarks>
        /// パラメータが数値の場合は、指数運算を使用して何桁まで表記を許すかを設定します。
        /// パラメータが文字列の場合は、表記を許される文字の数を設定します。
        /// </remarks>
        public int NumberofParamCharacters
        {
            // Plain int storage; no limit or sign check is applied here.
            get { return (m_nNumberofParamCharacters); }
            set { m_nNumberofParamCharacters = value; }
        }

        /// <summary>
        /// コマンドパラメータ名の最小桁数を取得・設定します。
        /// </summary>
        /// <remarks>
        /// パラメータが数値の場合は、指数運算を使用して変換不可能な桁数を設定します。
        /// </remarks>
        public long Resolution
        {
            // Kept as long, unlike the int digit count; zero is the default from the parameterless
            // constructor.
            get { return (m_nResolution); }
            set { m_nResolution = value; }
        }
        #endregion


        #region コンストラクタ
        /// <summary>
        /// デフォルトの初期化処理
        /// </summary>
        public RemoteCommandParam()
        {
            // All numeric fields start at zero and all tables at null; the two SCPI table fields
            // are not assigned here and keep their default null, so callers must null-check every
            // table after this constructor.
            m_nCmdType = 0;                         // コマンド種別0
            m_nParamIndex = 0;                      // パラメータID
            m_nParamType = 0;                       // パラメータ型[((RmtCmdParamType.CMD_STRING)]
            m_ParamStringTbl = null;                // パラメータ文字列テーブル(System.String)
            m_ParamUnitTbl = null;                  // パラメータ単位テーブル(System.String)
            m_nNumberofParamCharacters = 0;         // デシマル表記できる桁数
            m_nResolution = 0;                      // 分解能（指数表記できない桁数）
        }

        /// <summary>
        /// 指定された値で初期化
        /// </summary>
        /// <param name="nParamIndex">パラメータID</param>
        /// <param name="nParamType">パラメータ型[((RmtCmdParamType.CMD_STRING)]</param>
        /// <param name="ParamStringTbl">パラメータ文字列テーブル</param>
        /// <param name="ParamUnitTbl">パラメータ単位テーブル</param>
        /// <param name="nNumberofParamCharacters">デシマル表記できる桁数</param>
        /// <param name="nResolution">分解能（指数表記できない桁数）</param>
        public RemoteCommandParam(int nCmdType, int nParamIndex, int nParamType, RemoteCommandString[] ParamStringTbl, RemoteCommandUnit[] ParamUnitTbl, int nNumberofParamCharacters, long nResolution)
        {
            // This overload takes one string table and one unit table and uses each for both
            // spellings.
            m_nCmdType = nCmdType;                      // コマンド種別
            m_nParamIndex = nParamIndex;                // パラメータID
            m_nParamType = nParamType;                  // パラメータ型[((RmtCmdParamType.CMD_STRING)]
            m_ParamStringTbl = ParamStringTbl;          // パラメータ文字列テーブル(System.String)
            // The same array object goes into both the Native and SCPI string fields, so Native
            // and SCPI share their string choices.
            m_ParamScpiStringTbl = ParamStringTbl;      // SCPIパラメータ文字列テーブル(System.String)
            m_ParamUnitTbl = ParamUnitTbl;              // パラメータ単位テーブル(System.String)
            // Likewise the unit array is shared between the Native and SCPI unit fields.
            m_ParamScpiUnitTbl = ParamUnitTbl;          // パラメータSCPI単位テーブル(System.String)
            m_nNumberofParamCharacters = nNumberofParamCharacters;     // デシマル表記できる桁数
            m_nResolution = nResolution;                               // 分解能（指数表記できない桁数）
        }

        /// <summary>
        /// 指定された値で初期化
        /// </summary>
        /// <param name="nParamIndex">パラメータID</param>
        /// <param name="nParamType">パラメータ型[((RmtCmdParamType.CMD_STRING)]</param>
        /// <param name="ParamStringTbl">パラメータ文字列テーブル</param>
        /// <param name="ParamUnitTbl">パラメータ単位テーブル</param>
        /// <param name="nNumberofParamCharacters">デシマル表記できる桁数</param>
        /// <param name="nResolution">分解能（指数表記できない桁数）</param>
        public RemoteCommandParam(int nCmdType, int nParamIndex, int nParamType, RemoteCommandString[] ParamStringTbl, RemoteCommandString[] ParamScpiStringTbl, RemoteCommandUnit[] ParamUnitTbl, int nNumberofParamCharacters, long nResolution)
        {
            // This overload differs only in having a separate SCPI string table; units are still
            // shared. Passing null literals for both of the fifth and sixth arguments is ambiguous
            // with the next overload, whose sixth parameter is a unit array, so a typed null is
            // needed.
            m_nCmdType = nCmdType;                      // コマンド種別
            m_nParamIndex = nParamIndex;                // パラメータID
            m_nParamType = nParamType;                  // パラメータ型[((RmtCmdParamType.CMD_STRING)]
            m_ParamStringTbl = ParamStringTbl;          // パラメータ文字列テーブル(System.String)
            // Here the SCPI strings come from their own argument, so Native and SCPI choices can
            // differ.
            m_ParamScpiStringTbl = ParamScpiStringTbl;  // SCPIパラメータ文字列テーブル(System.String)
            m_ParamUnitTbl = ParamUnitTbl;              // パラメータ単位テーブル(System.String)
            // No SCPI unit table is taken by this overload, so the Native unit array is reused for
            // SCPI.
            m_ParamScpiUnitTbl = ParamUnitTbl;          // パラメータSCPI単位テーブル(System.String)
            m_nNumberofParamCharacters = nNumberofParamCharacters;     // デシマル表記できる桁数
            m_nResolution = nResolution;                               // 分解能（指数表記できない桁数）
        }

        /// <summary>
        /// 指定された値で初期化
        /// </summary>
        /// <param name="nParamIndex">パラメータID</param>
        /// <param name="nParamType">パラメータ型[((RmtCmdParamType.CMD_STRING)]</param>
        /// <param name="ParamStringTbl">パラメータ文字列テーブル</param>
        /// <param name="ParamUnitTbl">パラメータ単位テーブル</param>
        /// <param name="nNumberofParamCharacters">デシマル表記できる桁数</param>
        /// <param name="nResolution">分解能（指数表記できない桁数）</param>
        public RemoteCommandParam(int nCmdType, int nParamIndex, int nParamType, RemoteCommandString[] ParamStringTbl, RemoteCommandUnit[] ParamUnitTbl, RemoteCommandUnit[] ParamScpiUnitTbl, int nNumberofParamCharacters, long nResolution)
        {
            // Mirror of the previous overload: shared strings, separate SCPI units.
            m_nCmdType = nCmdType;                      // コマンド種別
            m_nParamIndex = nParamIndex;                // パラメータID
            m_nParamType = nParamType;                  // パラメータ型[((RmtCmdParamType.CMD_STRING)]
            m_ParamStringTbl = ParamStringTbl;          // パラメータ文字列テーブル(System.String)
            // The string array is shared between both spellings because no SCPI string table is
            // passed.
            m_ParamScpiStringTbl = ParamStringTbl;      // SCPIパラメータ文字列テーブル(System.String)
            m_ParamUnitTbl = ParamUnitTbl;              // パラメータ単位テーブル(System.String)
            // SCPI units come from their own argument, so unit sets can differ between the two
            // spellings.
            m_ParamScpiUnitTbl = ParamScpiUnitTbl;      // パラメータSCPI単位テーブル(System.String)
            m_nNumberofParamCharacters = nNumberofParamCharacters;     // デシマル表記できる桁数
            m_nResolution = nResolution;                               // 分解能（指数表記できない桁数）
        }

        /// <summary>
        /// 指定された値で初期化
        /// </summary>
        /// <param name="nParamIndex">パラメータID</param>
        /// <param name="nParamType">パラメータ型[((RmtCmdParamType.CMD_STRING)]</param>
        /// <param name="ParamStringTbl">パラメータ文字列テーブル</param>
        /// <param name="ParamUnitTbl">パラメータ単位テーブル</param>
        /// <param name="nNumberofParamCharacters">デシマル表記できる桁数</param>
        /// <param name="nResolution">分解能（指数表記できない桁数）</param>
        public RemoteCommandParam(int nCmdType, int nParamIndex, int nParamType, RemoteCommandString[] ParamStringTbl, RemoteCommandString[] ParamScpiStringTbl, RemoteCommandUnit[] ParamUnitTbl, RemoteCommandUnit[] ParamScpiUnitTbl, int nNumberofParamCharacters, long nResolution)
        {
            // Full overload: each of the four tables is set independently; any of them may still
            // be the same array if the caller passes the same reference twice.
            m_nCmdType = nCmdType;                      // コマンド種別
            m_nParamIndex = nParamIndex;                // パラメータID
            m_nParamType = nParamType;                  // パラメータ型[((RmtCmdParamType.CMD_STRING)]
            m_ParamStringTbl = ParamStringTbl;          // パラメータ文字列テーブル(System.String)
            m_ParamScpiStringTbl = ParamScpiStringTbl;  // パラメータ文字列テーブル(System.String)
            m_ParamUnitTbl = ParamUnitTbl;              // パラメータ単位テーブル(System.String)
            m_ParamScpiUnitTbl = ParamScpiUnitTbl;      // パラメータSCPI単位テーブル(System.String)
            m_nNumberofParamCharacters = nNumberofParamCharacters;     // デシマル表記できる桁数
            m_nResolution = nResolution;                               // 分解能（指数表記できない桁数）
        }

        #endregion


        #region メンバ変数の宣言
        /// <summary>
        /// Fields behind the properties above; int type codes are not checked against their enums.
        /// </summary>
        private int m_nCmdType;		                // コマンド種別
        private int m_nParamIndex;		            // パラメーターのインデックス
        private int m_nParamType;		            // パラメータの型

        /// <summary>
        /// These four arrays are held by reference; none of the constructors copies them.
        /// </summary>
        private RemoteCommandString[] m_ParamStringTbl;		    // パラメータ文字列
        /// <summary>
        /// Null after the default constructor; otherwise either its own array or the Native string
        /// array.
        /// </summary>
        private RemoteCommandString[] m_ParamScpiStringTbl;		// SCPIパラメータ文字列
        private RemoteCommandUnit[] m_ParamUnitTbl;             // コマンドパラメータ単位
        private RemoteCommandUnit[] m_ParamScpiUnitTbl;         // コマンドパラメータSCPI単位
        private int m_nNumberofParamCharacters;                // コマンドパラメータ名の上桁数
        private long m_nResolution;			                    // コマンドパラメータ名の最小桁数
        #endregion
    }
    #endregion

    #region リモートコマンド
    /// <summary>
    /// Describes one remote command: its Native and SCPI names, ID, argument-count limits for
    /// Setup, Query and Control, timeout, parameter and check tables, and the modes it applies to.
    /// Constructors differ only in which of timeout, check table and mode they take; anything not
    /// passed gets the defaults set in the parameterless constructor.
    /// </summary>
    public class RemoteCommandTable
    {
        #region Property
        /// <summary>
        /// ネイティブコマンド名を取得・設定します。
        /// </summary>
        public String NativeName
        {
            // Plain storage; the parameterless constructor sets it to an empty string, never null.
            get { return (m_szNativeName); }
            set { m_szNativeName = value; }
        }

        /// <summary>
        /// SCPIコマンド名を取得・設定します。
        /// </summary>
        public String ScpiName
        {
            // Empty string after the parameterless constructor.
            get { return (m_szScpiName); }
            set { m_szScpiName = value; }
        }

        /// <summary>
        /// コマンドIDを取得・設定します。
        /// </summary>
        public int ID
        {
            // Plain int; no uniqueness check is made here.
            get { return (m_nID); }
            set { m_nID = value; }
        }

        /// <summary>
        /// リプレイ時のチェック方法を取得・設定します。
        /// </summary>
        public int CheckBit
        {
            // Stored as given; its bits are interpreted elsewhere.
            get { return (m_nCheckBit); }
            set { m_nCheckBit = value; }
        }

        /// <summary>
        /// リモートコマンドモード
        /// </summary>
        public RemoteLanguage.Mode ScpiMode
        {
            // Defaults to AllSCPI in every constructor that has no mode argument, so the command
            // matches both modes by default.
            get { return (m_scpiMode); }
            set { m_scpiMode = value; }
        }

        /// <summary>
        /// Queryの最少引数個数を取得・設定します。
        /// </summary>
        public int ArgQueryMinCnd
        {
            // Zero by default; the constructor comments treat 0 as "none".
            get { return (m_nArgQueryMinCnd); }
            set { m_nArgQueryMinCnd = value; }
        }

        /// <summary>
        /// リモートコマンドの種別を取得・設定します。
        /// </summary>
        public int Type
        {
            // Stored as int with no range check.
            get { return (m_nType); }
            set { m_nType = value; }
        }

        /// <summary>
        /// Queryの最大引数個数を取得・設定します。
        /// </summary>
        public int ArgQueryMaxCnd
        {
            // Together with ArgQueryMinCnd this gives the allowed argument range for the query
            // form, for example 1..2.
            get { return (m_nArgQueryMaxCnd); }
            set { m_nArgQueryMaxCnd = value; }
        }

        /// <summary>
        /// Setupの最少引数個数を取得・設定します。
        /// </summary>
        public int ArgSetupMinCnd
        {
            // Minimum argument count for the setup form; zero by default.
            get { return (m_nArgSetupMinCnd); }
            set { m_nArgSetupMinCnd = value; }
        }

        /// <summary>
        /// Setupの最大引数個数を取得・設定します。
        /// </summary>
        public int ArgSetupMaxCnd
        {
            // Upper bound for the setup form; zero by default.
            get { return (m_nArgSetupMaxCnd); }
            set { m_nArgSetupMaxCnd = value; }
        }

        /// <summary>
        /// Controlの最少引数個数を取得・設定します。
        /// </summary>
        public int ArgControlMinCnd
        {
            // Minimum argument count for the control form; zero by default.
            get { return (m_nArgControlMinCnd); }
            set { m_nArgControlMinCnd = value; }
        }

        /// <summary>
        /// Controlの最大引数個数を取得・設定します。
        /// </summary>
        public int ArgControlMaxCnd
        {
            // Upper bound for the control form; zero by default.
            get { return (m_nArgControlMaxCnd); }
            set { m_nArgControlMaxCnd = value; }
        }

        /// <summary>
        /// タイムアウトを取得・設定します。
        /// </summary>
        public int TimeOut
        {
            // Milliseconds; 100000 (100 seconds) unless an overload with a timeout argument is
            // used.
            get { return (m_TimeOut); }
            set { m_TimeOut = value; }
        }

        /// <summary>
        /// パラメータテーブルを取得・設定します。
        /// </summary>
        public RemoteCommandParam[] ParamTbl
        {
            // The parameter array is held by reference, so later element changes affect this
            // command.
            get { return (m_ParamTbl); }
            set { m_ParamTbl = value; }
        }

        /// <summary>
        /// ステータスチェックテーブルを取得・設定します。
        /// </summary>
        public RemoteCommandCheckStatus[] CheckTbl
        {
            // Null means no status check table; only the two overloads with a CheckTbl argument
            // set it.
            get { return (m_CheckTbl); }
            set { m_CheckTbl = value; }
        }
        #endregion


        #region コンストラクタ
        /// <summary>
        /// デフォルトの初期化処理
        /// </summary>
        public RemoteCommandTable()
        {
            //---- 変数初期化 ----
            m_szNativeName = "";                    // ネイティブコマンド
            // Both names start as empty strings rather than null, so string comparisons on them do
            // not need a null check after this constructor.
            m_szScpiName = "";                      // SCPIコマンド
            m_nID = 0;                              // コマンドID
            m_nCheckBit = 0;                        // リモートコマンド制御用フラグビットの変数値定義ファイル
            m_nType = 0;                            // コマンド種別
            m_nArgQueryMinCnd = 0;                  // Queryの最少引数個数：0=なし
            m_nArgQueryMaxCnd = 0;                  // Queryの最大引数個数：0=なし
            m_nArgSetupMinCnd = 0;                  // Setupの最少引数個数：0=なし
            m_nArgSetupMaxCnd = 0;                  // Setupの最大引数個数：0=なし
            m_nArgControlMinCnd = 0;                // Controlの最少引数個数
            m_nArgControlMaxCnd = 0;                // Controlの最大引数個数
            // Same 100000 ms default as the overloads without a timeout argument.
            m_TimeOut = 100000;                     // タイムアウト(msec)
            m_ParamTbl = null;                      // パラメータ値保持NULL
            m_CheckTbl = null;                      // チェック対象外
            // AllSCPI (255) includes the SCPI bit, so an unconfigured command applies in every
            // mode.
            m_scpiMode = RemoteLanguage.Mode.AllSCPI;       // すべてのコマンドモードが対象
        }

        /// <summary>
        /// 指定された値で初期化
        /// </summary>
        /// <param name="szNativeName">ネイティブコマンド</param>
        /// <param name="szScpiName">SCPIコマンド</param>
        /// <param name="nID">コマンドID</param>
        /// <param name="nCheckBit">リモートコマンド制御用フラグビットの変数値定義ファイル</param>
        /// <param name="nType">リモートコマンドの種別: True=サポートされているがSBIの命令セット以外で実行不可能,False=正確にSBIのすべてを実装</param>
        /// <param name="nArgQueryMinCnd">Queryの最少引数個数：0=なし</param>
        /// <param name="nArgQueryMaxCnd">Queryの最大引数個数：0=なし</param>
        /// <param name="nArgSetupMinCnd">Setupの最少引数個数：0=なし</param>
        /// <param name="nArgSetupMaxCnd">Setupの最大引数個数：0=なし</param>
        public RemoteCommandTable(String szNativeName, String szScpiName, int nID, int nCheckBit, int nType, int nArgQueryMinCnd, int nArgQueryMaxCnd, int nArgSetupMinCnd, int nArgSetupMaxCnd, int nArgControlMinCnd, int nArgControlMaxCnd, RemoteCommandParam[] ParamTbl)
        {
            // Overload without timeout, check table or mode: takes the defaults 100000 ms, null
            // and AllSCPI.
            m_szNativeName = szNativeName;		// ネイティブコマンド
            m_szScpiName = szScpiName;		    // SCPIコマンド
            m_nID = nID;			            // コマンドID
            m_nCheckBit = nCheckBit;	        // リモートコマンド制御用フラグビットの変数値定義ファイル
            m_nType = nType;                    // リモートコマンドの種別: True=サポートされているがSBIの命令セット以外で実行不可能,False=正確にSBIのすべてを実装
            m_nArgQueryMinCnd = nArgQueryMinCnd;	// Queryの最少引数個数：0=なし
            m_nArgQueryMaxCnd = nArgQueryMaxCnd;	// Queryの最大引数個数：0=なし
            m_nArgSetupMinCnd = nArgSetupMinCnd;	// Setupの最少引数個数：0=なし
            m_nArgSetupMaxCnd = nArgSetupMaxCnd;	// Setupの最大引数個数：0=なし
            m_nArgControlMinCnd = nArgControlMinCnd;    // Controlの最少引数個数
            m_nArgControlMaxCnd = nArgControlMaxCnd;    // Controlの最大引数個数
            // Fixed default because this overload has no timeout argument.
            m_TimeOut = 100000;                         // タイムアウト(msec)
            m_ParamTbl = ParamTbl;                      // パラメータ値
            m_CheckTbl = null;                          // チェック対象外
            m_scpiMode = RemoteLanguage.Mode.AllSCPI;   // すべてのリモートコマンドモードが対象
        }

        /// <summary>
        /// 指定された値で初期化
        /// </summary>
        /// <param name="szNativeName">ネイティブコマンド</param>
        /// <param name="szScpiName">SCPIコマンド</param>
        /// <param name="nID">コマンドID</param>
        /// <param name="nCheckBit">リモートコマンド制御用フラグビットの変数値定義ファイル</param>
        /// <param name="nType">リモートコマンドの種別: True=サポートされているがSBIの命令セット以外で実行不可能,False=正確にSBIのすべてを実装</param>
        /// <param name="nArgQueryMinCnd">Queryの最少引数個数：0=なし</param>
        /// <param name="nArgQueryMaxCnd">Queryの最大引数個数：0=なし</param>
        /// <param name="nArgSetupMinCnd">Setupの最少引数個数：0=なし</param>
        /// <param name="nArgSetupMaxCnd">Setupの最大引数個数：0=なし</param>
        /// <param name="nTimeOut">タイムアウト(msec)</param>
        public RemoteCommandTable(String szNativeName, String szScpiName, int nID, int nCheckBit, int nType, int nArgQueryMinCnd, int nArgQueryMaxCnd, int nArgSetupMinCnd, int nArgSetupMaxCnd, int nArgControlMinCnd, int nArgControlMaxCnd, RemoteCommandParam[] ParamTbl, int nTimeOut)
        {
            // Adds an explicit timeout; check table stays null and mode stays AllSCPI.
            m_szNativeName = szNativeName;		    // ネイティブコマンド
            m_szScpiName = szScpiName;		        // SCPIコマンド
            m_nID = nID;			                // コマンドID
            m_nCheckBit = nCheckBit;	            // リモートコマンド制御用フラグビットの変数値定義ファイル
            m_nType = nType;                        // リモートコマンドの種別: True=サポートされているがSBIの命令セット以外で実行不可能,False=正確にSBIのすべてを実装
            m_nArgQueryMinCnd = nArgQueryMinCnd;	// Queryの最少引数個数：0=なし
            m_nArgQueryMaxCnd = nArgQueryMaxCnd;	// Queryの最大引数個数：0=なし
            m_nArgSetupMinCnd = nArgSetupMinCnd;	// Setupの最少引数個数：0=なし
            m_nArgSetupMaxCnd = nArgSetupMaxCnd;	// Setupの最大引数個数：0=なし
            m_nArgControlMinCnd = nArgControlMinCnd;    // Controlの最少引数個数
            m_nArgControlMaxCnd = nArgControlMaxCnd;    // Controlの最大引数個数
            // The timeout is assigned again two lines below with the same value; the result is
            // simply nTimeOut.
            m_TimeOut = nTimeOut;                       // タイムアウト(msec)
            m_ParamTbl = ParamTbl;                      // パラメータ値
            m_TimeOut = nTimeOut;                       // タイムアウト(msec)
            m_CheckTbl = null;                          // チェック対象外
            m_scpiMode = RemoteLanguage.Mode.AllSCPI;   // すべてのリモートコマンドモードが対象
        }

        /// <summary>
        /// 指定された値で初期化
        /// </summary>
        /// <param name="szNativeName">ネイティブコマンド</param>
        /// <param name="szScpiName">SCPIコマンド</param>
        /// <param name="nID">コマンドID</param>
        /// <param name="nCheckBit">リモートコマンド制御用フラグビットの変数値定義ファイル</param>
        /// <param name="nType">リモートコマンドの種別: True=サポートされているがSBIの命令セット以外で実行不可能,False=正確にSBIのすべてを実装</param>
        /// <param name="nArgQueryMinCnd">Queryの最少引数個数：0=なし</param>
        /// <param name="nArgQueryMaxCnd">Queryの最大引数個数：0=なし</param>
        /// <param name="nArgSetupMinCnd">Setupの最少引数個数：0=なし</param>
        /// <param name="nArgSetupMaxCnd">Setupの最大引数個数：0=なし</param>
        /// <param name="nTimeOut">タイムアウト(msec)</param>
        /// <param name="CheckTbl">リモートコマンドのチェック条件表</param>
        public RemoteCommandTable(String szNativeName, String szScpiName, int nID, int nCheckBit, int nType, int nArgQueryMinCnd, int nArgQueryMaxCnd, int nArgSetupMinCnd, int nArgSetupMaxCnd, int nArgControlMinCnd, int nArgControlMaxCnd, RemoteCommandParam[] ParamTbl, int nTimeOut, RemoteCommandCheckStatus[] CheckTbl)
        {
            // Adds the check table on top of the timeout; mode still defaults to AllSCPI.
            m_szNativeName = szNativeName;		    // ネイティブコマンド
            m_szScpiName = szScpiName;		        // SCPIコマンド
            m_nID = nID;			                // コマンドID
            m_nCheckBit = nCheckBit;	            // リモートコマンド制御用フラグビットの変数値定義ファイル
            m_nType = nType;                        // リモートコマンドの種別: True=サポートされているがSBIの命令セット以外で実行不可能,False=正確にSBIのすべてを実装
            m_nArgQueryMinCnd = nArgQueryMinCnd;	// Queryの最少引数個数：0=なし
            m_nArgQueryMaxCnd = nArgQueryMaxCnd;	// Queryの最大引数個数：0=なし
            m_nArgSetupMinCnd = nArgSetupMinCnd;	// Setupの最少引数個数：0=なし
            m_nArgSetupMaxCnd = nArgSetupMaxCnd;	// Setupの最大引数個数：0=なし
            m_nArgControlMinCnd = nArgControlMinCnd;    // Controlの最少引数個数
            m_nArgControlMaxCnd = nArgControlMaxCnd;    // Controlの最大引数個数
            m_TimeOut = nTimeOut;                       // タイムアウト(msec)
            m_ParamTbl = ParamTbl;                      // パラメータ値
            m_TimeOut = nTimeOut;                       // タイムアウト(msec)
            // Stored by reference; a null argument leaves the command without checks, the same as
            // the shorter overloads.
            m_CheckTbl = CheckTbl;                      // リモートコマンドのチェック条件表
            m_scpiMode = RemoteLanguage.Mode.AllSCPI;   // すべてのリモートコマンドモードが対象
        }

        /// <summary>
        /// 指定された値で初期化
        /// </summary>
        /// <param name="szNativeName">ネイティブコマンド</param>
        /// <param name="szScpiName">SCPIコマンド</param>
        /// <param name="nID">コマンドID</param>
        /// <param name="nCheckBit">リモートコマンド制御用フラグビットの変数値定義ファイル</param>
        /// <param name="nType">リモートコマンドの種別: True=サポートされているがSBIの命令セット以外で実行不可能,False=正確にSBIのすべてを実装</param>
        /// <param name="nArgQueryMinCnd">Queryの最少引数個数：0=なし</param>
        /// <param name="nArgQueryMaxCnd">Queryの最大引数個数：0=なし</param>
        /// <param name="nArgSetupMinCnd">Setupの最少引数個数：0=なし</param>
        /// <param name="nArgSetupMaxCnd">Setupの最大引数個数：0=なし</param>
        /// <param name="eScpiMode">リモートコマンドモード</param>
        public RemoteCommandTable(String szNativeName, String szScpiName, int nID, int nCheckBit, int nType, int nArgQueryMinCnd, int nArgQueryMaxCnd, int nArgSetupMinCnd, int nArgSetupMaxCnd, int nArgControlMinCnd, int nArgControlMaxCnd, RemoteCommandParam[] ParamTbl, RemoteLanguage.Mode eScpiMode)
        {
            // Takes an explicit mode but no timeout, so the timeout falls back to 100000 ms and
            // the check table to null.
            m_szNativeName = szNativeName;		    // ネイティブコマンド
            m_szScpiName = szScpiName;		        // SCPIコマンド
            m_nID = nID;			                // コマンドID
            m_nCheckBit = nCheckBit;	            // リモートコマンド制御用フラグビットの変数値定義ファイル
            m_nType = nType;                        // リモートコマンドの種別: True=サポートされているがSBIの命令セット以外で実行不可能,False=正確にSBIのすべてを実装
            m_nArgQueryMinCnd = nArgQueryMinCnd;	// Queryの最少引数個数：0=なし
            m_nArgQueryMaxCnd = nArgQueryMaxCnd;	// Queryの最大引数個数：0=なし
            m_nArgSetupMinCnd = nArgSetupMinCnd;	// Setupの最少引数個数：0=なし
            m_nArgSetupMaxCnd = nArgSetupMaxCnd;	// Setupの最大引数個数：0=なし
            m_nArgControlMinCnd = nArgControlMinCnd;    // Controlの最少引数個数
            m_nArgControlMaxCnd = nArgControlMaxCnd;    // Controlの最大引数個数
            // Default timeout because this overload has no timeout argument.
            m_TimeOut = 100000;                         // タイムアウト(msec)
            m_ParamTbl = ParamTbl;                      // パラメータ値
            m_CheckTbl = null;                          // チェック対象外
            // The caller's mode is stored as given, so Native (0) narrows the command to Native,
            // SCPI (1) to SCPI.
            m_scpiMode = eScpiMode;                     // 指定されたモードに依存するコマンド
        }

        /// <summary>
        /// 指定された値で初期化
        /// </summary>
        /// <param name="szNativeName">ネイティブコマンド</param>
        /// <param name="szScpiName">SCPIコマンド</param>
        /// <param name="nID">コマンドID</param>
        /// <param name="nCheckBit">リモートコマンド制御用フラグビットの変数値定義ファイル</param>
        /// <param name="nType">リモートコマンドの種別: True=サポートされているがSBIの命令セット以外で実行不可能,False=正確にSBIのすべてを実装</param>
        /// <param name="nArgQueryMinCnd">Queryの最少引数個数：0=なし</param>
        /// <param name="nArgQueryMaxCnd">Queryの最大引数個数：0=なし</param>
        /// <param name="nArgSetupMinCnd">Setupの最少引数個数：0=なし</param>
        /// <param name="nArgSetupMaxCnd">Setupの最大引数個数：0=なし</param>
        /// <param name="nTimeOut">タイムアウト(msec)</param>
        /// <param name="eScpiMode">リモートコマンドモード</param>
        public RemoteCommandTable(String szNativeName, String szScpiName, int nID, int nCheckBit, int nType, int nArgQueryMinCnd, int nArgQueryMaxCnd, int nArgSetupMinCnd, int nArgSetupMaxCnd, int nArgControlMinCnd, int nArgControlMaxCnd, RemoteCommandParam[] ParamTbl, int nTimeOut, RemoteLanguage.Mode eScpiMode)
        {
            // Explicit timeout and mode; no check table.
            m_szNativeName = szNativeName;		    // ネイティブコマンド
            m_szScpiName = szScpiName;		        // SCPIコマンド
            m_nID = nID;			                // コマンドID
            m_nCheckBit = nCheckBit;	            // リモートコマンド制御用フラグビットの変数値定義ファイル
            m_nType = nType;                        // リモートコマンドの種別: True=サポートされているがSBIの命令セット以外で実行不可能,False=正確にSBIのすべてを実装
            m_nArgQueryMinCnd = nArgQueryMinCnd;	// Queryの最少引数個数：0=なし
            m_nArgQueryMaxCnd = nArgQueryMaxCnd;	// Queryの最大引数個数：0=なし
            m_nArgSetupMinCnd = nArgSetupMinCnd;	// Setupの最少引数個数：0=なし
            m_nArgSetupMaxCnd = nArgSetupMaxCnd;	// Setupの最大引数個数：0=なし
            m_nArgControlMinCnd = nArgControlMinCnd;    // Controlの最少引数個数
            m_nArgControlMaxCnd = nArgControlMaxCnd;    // Controlの最大引数個数
            m_TimeOut = nTimeOut;                   // タイムアウト(msec)
            m_ParamTbl = ParamTbl;                  // パラメータ値
            m_TimeOut = nTimeOut;                   // タイムアウト(msec)
            m_CheckTbl = null;                      // チェック対象外
            m_scpiMode = eScpiMode;                 // 指定されたモードに依存するコマンド
        }

        /// <summary>
        /// 指定された値で初期化
        /// </summary>
        /// <param name="szNativeName">ネイティブコマンド</param>
        /// <param name="szScpiName">SCPIコマンド</param>
        /// <param name="nID">コマンドID</param>
        /// <param name="nCheckBit">リモートコマンド制御用フラグビットの変数値定義ファイル</param>
        /// <param name="nType">リモートコマンドの種別: True=サポートされているがSBIの命令セット以外で実行不可能,False=正確にSBIのすべてを実装</param>
        /// <param name="nArgQueryMinCnd">Queryの最少引数個数：0=なし</param>
        /// <param name="nArgQueryMaxCnd">Queryの最大引数個数：0=なし</param>
        /// <param name="nArgSetupMinCnd">Setupの最少引数個数：0=なし</param>
        /// <param name="nArgSetupMaxCnd">Setupの最大引数個数：0=なし</param>
        /// <param name="nTimeOut">タイムアウト(msec)</param>
        /// <param name="CheckTbl">リモートコマンドのチェック条件表</param>
        /// <param name="eScpiMode">リモートコマンドモード</param>
        public RemoteCommandTable(String szNativeName, String szScpiName, int nID, int nCheckBit, int nType, int nArgQueryMinCnd, int nArgQueryMaxCnd, int nArgSetupMinCnd, int nArgSetupMaxCnd, int nArgControlMinCnd, int nArgControlMaxCnd, RemoteCommandParam[] ParamTbl, int nTimeOut, RemoteCommandCheckStatus[] CheckTbl, RemoteLanguage.Mode eScpiMode)
        {
            // Full overload: every field comes from an argument, none from defaults.
            m_szNativeName = szNativeName;		    // ネイティブコマンド
            m_szScpiName = szScpiName;		        // SCPIコマンド
            m_nID = nID;			                // コマンドID
            m_nCheckBit = nCheckBit;	            // リモートコマンド制御用フラグビットの変数値定義ファイル
            m_nType = nType;                        // リモートコマンドの種別: True=サポートされているがSBIの命令セット以外で実行不可能,False=正確にSBIのすべてを実装
            m_nArgQueryMinCnd = nArgQueryMinCnd;	// Queryの最少引数個数：0=なし
            m_nArgQueryMaxCnd = nArgQueryMaxCnd;	// Queryの最大引数個数：0=なし
            m_nArgSetupMinCnd = nArgSetupMinCnd;	// Setupの最少引数個数：0=なし
            m_nArgSetupMaxCnd = nArgSetupMaxCnd;	// Setupの最大引数個数：0=なし
            m_nArgControlMinCnd = nArgControlMinCnd;    // Controlの最少引数個数
            m_nArgControlMaxCnd = nArgControlMaxCnd;    // Controlの最大引数個数
            m_TimeOut = nTimeOut;                   // タイムアウト(msec)
            m_ParamTbl = ParamTbl;                  // パラメータ値
            m_TimeOut = nTimeOut;                   // タイムアウト(msec)
            m_CheckTbl = CheckTbl;                  // リモートコマンドのチェック条件表
            m_scpiMode = eScpiMode;                 // 指定されたモードに依存するコマンド
        }

        #endregion


        #region メンバ変数の宣言
        /// <summary>
        /// Backing fields for the properties above.
        /// </summary>
        private String m_szNativeName;	        // ネイティブコマンド
        private String m_szScpiName;	        // SCPIコマンド
        private int m_nID;			            // コマンドID
        private int m_nCheckBit;			    // リモートコマンド制御用フラグビットの変数値定義ファイル
        private int m_nType;                    // リモートコマンドの種別: True=サポートされているがSBIの命令セット以外で実行不可能,False=正確にSBIのすべてを実装
        private int m_nArgQueryMinCnd;			// Queryの最少引数個数：0=なし
        private int m_nArgQueryMaxCnd;			// Queryの最大引数個数：0=なし
        private int m_nArgSetupMinCnd;			// Setupの最少引数個数：0=なし
        private int m_nArgSetupMaxCnd;			// Setupの最大引数個数：0=なし
        private int m_nArgControlMinCnd;        //　Controlの最少引数個数
        private int m_nArgControlMaxCnd;        //　Controlの最大引数個数
        private int m_TimeOut;		            // タイムアウト(msec)
        /// <summary>
        /// Both tables are stored by reference and may be null.
        /// </summary>
        private RemoteCommandParam[] m_ParamTbl;	    // パラメータ値
        private RemoteCommandCheckStatus[] m_CheckTbl;	// リモートコマンドのチェック条件表

        /// <summary>
        /// リモートコマンドモード 
        /// </summary>
        private RemoteLanguage.Mode m_scpiMode;

        #endregion
    }
    #endregion

    #region リモートコマンド有効パラメータ
    /// <summary>
    /// One allowed value for a string parameter: the text or value itself (Parameter), the value it
    /// maps to (IndexValue), how to cast it (ParamType), and whether the short form is accepted.
    /// Both are object, so the consumer casts according to ParamType.
    /// </summary>
    public class RemoteCommandString
    {
        /// <summary>
        /// リモートコマンドコマンド種別を示す変数値を定義します。
        /// </summary>
        /// <remarks>
        /// リモートコマンドの種別を示す変数値を定義します。
        /// </remarks>
        [Flags]
        public enum RmtCmdType
        {
            /// <summary>
            /// Values 0, 1, 2, the same numbers as RemoteCommandParam.RmtCmdType, though
            /// CMD_COMMAND here stands in the SETUP position.
            /// </summary>
            CMD_COMMAND = 0,		// コマンド
            CMD_QUERY,		        // クエリー
            CMD_CONTROL             // コントロール
        }

        /// <summary>
        /// 変数のキャスト方法を示す変数値を定義
        /// </summary>
        [Flags]
        public enum CastType
        {
            /// <summary>
            /// CST_STRING 0 and CST_INT64 1; the default constructors use CST_STRING.
            /// </summary>
            CST_STRING = 0,
            CST_INT64
        }


        #region Property
        /// <summary>
        /// パラメータを取得・設定します。
        /// </summary>
        public object Parameter
        {
            // object, so it can hold a string or a boxed Int64; the reader must cast to match
            // ParamType.
            get { return (m_Parameter); }
            set { m_Parameter = value; }
        }

        /// <summary>
        /// パラメータのインデックスを取得・設定します。
        /// </summary>
        public object IndexValue
        {
            // Also object; null after the parameterless constructor.
            get { return (m_IndexValue); }
            set { m_IndexValue = value; }
        }

        /// <summary>
        /// パラメータの型を取得・設定します。
        /// </summary>
        public CastType ParamType
        {
            // Tells the reader which cast applies to Parameter and IndexValue.
            get { return (m_ParamType); }
            set { m_ParamType = value; }
        }

        /// <summary>
        /// ショートフォームを取得・設定します。
        /// </summary>
        public bool ToShortForm
        {
            // True by default in both constructors that lack this argument.
            get { return (m_ToShortForm);}
            set { m_ToShortForm = value;}
        }
        #endregion


        /// <summary>
        /// デフォルトの初期化処理
        /// </summary>
        public RemoteCommandString()
        {
            // Both value slots start null, so code reading them after this constructor must handle
            // null.
            m_Parameter = null;
            m_IndexValue = null;
            m_ParamType = CastType.CST_STRING;
            // Short form is on unless the four-argument constructor turns it off.
            m_ToShortForm = true;
        }

        /// <summary>
        /// 指定された値で初期化
        /// </summary>
        /// <param name="Parameter">パラメーター</param>
        /// <param name="IndexValue">パラメーターインデックス</param>
        public RemoteCommandString(object Parameter, object IndexValue, CastType ParamType)
        {
            // Values are stored as passed; boxed value types stay boxed.
            m_Parameter = Parameter;
            m_IndexValue = IndexValue;
            m_ParamType = ParamType;
            // This overload has no short-form argument, so it enables the short form by default.
            m_ToShortForm = true;
        }

        /// <summary>
        /// ショートフォーム対応
        /// </summary>
        /// <param name="Parameter"></param>
        /// <param name="IndexValue"></param>
        /// <param name="ParamType"></param>
        /// <param name="ToShortForm"></param>
        public RemoteCommandString(object Parameter, object IndexValue, CastType ParamType, bool ToShortForm)
        {
            // Only this overload lets the caller disable the short form.
            m_Parameter = Parameter;
            m_IndexValue = IndexValue;
            m_ParamType = ParamType;
            m_ToShortForm = ToShortForm;
        }


        #region メンバ変数の宣言

        /// <summary>
        /// Backing fields; both objects may be null.
        /// </summary>
        private object m_Parameter;		    // パラメーター
        private object m_IndexValue;		// パラメーターインデックス
        private CastType m_ParamType;	    // 変数の型
        private bool m_ToShortForm;         // ショートフォーム対応
        #endregion
    }
    #endregion

    #region リモートコマンド有効パラメータ
    /// <summary>
    /// One unit option for a parameter: the unit kind and the index used when scaling digits
    /// (ConvertFigureUnit). Parameters hold arrays of these, one set for Native and one for SCPI.
    /// </summary>
    public class RemoteCommandUnit
    {
        /// <summary>
        /// リモートコマンドパラメータ単位を示す変数値を定義します。
        /// </summary>
        /// <remarks>
        /// リモートコマンドの種別を示す変数値を定義します。
        /// </remarks>
        [Flags]
        public enum RmtCmdUnit
        {
            /// <summary>
            /// Sequential values from UNIT_NOUNIT 0 to UNIT_ANGLE 15; UNIT_NOUNIT_NOFIGRE (1)
            /// differs from UNIT_NOUNIT (0) by skipping numeric conversion and digit handling.
            /// </summary>
            UNIT_NOUNIT = 0,   //ユニットなし
            UNIT_NOUNIT_NOFIGRE,  //ユニットなし（数値変換、桁出しを行なわない）
            UNIT_DB,  //ｄＢ単位
            UNIT_DB_DBM_DM,  //ｄＢ・ｄＢｍ単位
            UNIT_DBMV_DBUV_DBUVE,  //ｄＢｍＶ・ｄＢμＶ・ｄＢμＶ単位
            UNIT_DBM_DM,  //ｄＢｍ単位
            UNIT_V,  //Ｖ単位
            UNIT_W,  //Ｗ単位
            UNIT_HZ,  //Ｈｚ単位
            UNIT_SEC, //秒・ｗｄ
            UNIT_SEC_NS, //秒・ｗｄｎｓ
            UNIT_PERCENT, //ｐｅｒｃｅｎｔ
            UNIT_PPM,//ＰＰＭ
            UNIT_DBUVM, //dBuV/m
            UNIT_BIT,   //[Bit]
            UNIT_ANGLE,  //deg,rad
        }

        /// <summary>
        /// 桁出し単位 (ConvertFigureUnit): the FigureUnit index of the unit check, 0 = none.
        /// </summary>
        public enum RmtCmbUnitConvert
        {
            /// <summary>
            /// UNITCONVERT_0 is 0 and UNITCONVERT_E1 is 1; ConvertFigureUnit is an int, so these
            /// are cast when stored.
            /// </summary>
            UNITCONVERT_0 = 0,
            UNITCONVERT_E1,
        }

        #region Property
        /// <summary>
        /// リモートコマンドパラメータ型を取得・設定します。
        /// </summary>
        public RmtCmdUnit Unit
        {
            // UNIT_NOUNIT after the default constructor.
            get { return (m_nUnit); }
            set { m_nUnit = value; }
        }

        /// <summary>
        /// 桁出し単位を取得・設定します。
        /// </summary>
        public int ConvertFigureUnit
        {
            // Plain int; 0 by default, matching UNITCONVERT_0.
            get { return (m_nConvertFigureUnit); }
            set { m_nConvertFigureUnit = value; }
        }
        #endregion


        /// <summary>
        /// デフォルトの初期化処理
        /// </summary>
        public RemoteCommandUnit()
        {
            // Default is no unit and a scaling index of 0.
            m_nUnit = RemoteCommandUnit.RmtCmdUnit.UNIT_NOUNIT;
            m_nConvertFigureUnit = 0;
        }

        /// <summary>
        /// 指定された値で初期化
        /// </summary>
        /// <param name="nUnit">ユニットの種別</param>
        /// <param name="nConvertFigureUnit">桁出し単位</param>
        public RemoteCommandUnit(RmtCmdUnit nUnit, int nConvertFigureUnit)
        {
            // Both values are stored without checks.
            m_nUnit = nUnit;
            m_nConvertFigureUnit = nConvertFigureUnit;
        }


        #region メンバ変数の宣言

        /// <summary>
        /// Backing fields for Unit and ConvertFigureUnit.
        /// </summary>
        private RmtCmdUnit m_nUnit;         //単位の種類
        private int m_nConvertFigureUnit;   //桁出し単位
        #endregion
    }
    #endregion
    #endregion

    #region リプレイ同期情報定義クラス
    /// <summary>
    /// Aggregates the parameter and error sync info for replay and moves them to and from one XML
    /// element. The two parts are created with the object and are only replaced in content, never
    /// in reference, so the ParamInfo and ErrorInfo getters always return the same instances.
    /// </summary>
    public class ReplayAppSyncInfo
    {
        #region 定数
        /// <summary>
        /// Root element name; ParseXmlElement rejects any element with a different name and resets
        /// both parts instead.
        /// </summary>
        public const String ROOT_ELEMENT_TITLE = "ReplayAppSyncInfo";
        #endregion

        #region プロパティ
        /// <summary>
        /// パラメータ同期情報を返します。
        /// </summary>
        public ReplayAppSyncParamInfo ParamInfo
        {
            // Read-only reference; callers change its content, not the object itself.
            get { return m_ParamInfo; }
        }
        /// <summary>
        /// エラー同期情報を返します。
        /// </summary>
        public ReplayAppSyncErrorInfo ErrorInfo
        {
            // Same instance for the object's whole lifetime.
            get { return m_ErrorInfo; }
        }
        #endregion

        /// <summary>
        /// Both parts are already built by the field initializers, so nothing is needed here.
        /// </summary>
        public ReplayAppSyncInfo()
        {
        }

        #region メソッド
        /// <summary>
        /// XMLエレメントを生成します。
        /// </summary>
        /// <returns></returns>
        public override String ToString() { return ToXmlElement().OuterXml; }

        /// <summary>
        /// リプレイ同期情報XMLから、メンバ変数に読み込みます。
        /// </summary>
        /// <param name="szXmlString">リプレイ同期情報XML</param>
        /// <returns></returns>
        public void Parse(String szXmlString)
        {
            // An empty string resets both parts to their initial state instead of attempting to
            // parse.
            if (szXmlString == "")
            {
                m_ParamInfo.Initialize();
                m_ErrorInfo.Initialize();
                return;
            }
            // A fresh document per call, so no state is kept between parses.
            System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
            try
            {
                // A load failure is caught, leaving the document empty; its FirstChild is then
                // null, which makes ParseXmlElement reset both parts.
                xmldoc.LoadXml(szXmlString);
            }
            catch
            {
                //読み込みエラー
            }
            // The input must start directly with the root element, as ToString produces it: a
            // leading declaration or comment node is not an XmlElement and the cast would throw.
            System.Xml.XmlElement element = (System.Xml.XmlElement)xmldoc.FirstChild;
            // All field updates happen in ParseXmlElement, so both string input and element input
            // follow the same path.
            ParseXmlElement(element);
        }

        /// <summary>
        /// メンバ変数の値からXMLエレメントを生成します。
        /// </summary>
        /// <returns></returns>
        public System.Xml.XmlElement ToXmlElement()
        {
            // A temporary document only to create nodes; the returned element is not appended to
            // it, but OuterXml still works on it.
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            System.Xml.XmlElement ReplayInfoElement = xmlDoc.CreateElement(ROOT_ELEMENT_TITLE);
            System.Xml.XmlElement TempElement, ElementCopy;
            TempElement = m_ParamInfo.ToXmlElement();
            // Each part builds its element in its own XmlDocument, so a deep ImportNode copy is
            // required: AppendChild rejects a node that belongs to a different document.
            ElementCopy = (System.Xml.XmlElement)xmlDoc.ImportNode(TempElement, true);
            ReplayInfoElement.AppendChild(ElementCopy);
            TempElement = m_ErrorInfo.ToXmlElement();
            ElementCopy = (System.Xml.XmlElement)xmlDoc.ImportNode(TempElement, true);
            ReplayInfoElement.AppendChild(ElementCopy);
            // Children are in a fixed order, parameter info first and error info second, which is
            // the order ParseXmlElement relies on.
            return ReplayInfoElement;
        }

        /// <summary>
        /// 指定されたXMLエレメントから、メンバ変数に読み込みます。
        /// </summary>
        /// <param name="CReplayInfoElement">リプレイ同期情報</param>
        /// <returns></returns>
        public void ParseXmlElement(System.Xml.XmlElement CReplayInfoElement)
        {
            // A null or misnamed element counts as failure: both parts are reset rather than left
            // holding earlier values.
            if (CReplayInfoElement == null || CReplayInfoElement.Name != ROOT_ELEMENT_TITLE)
            {
                //失敗
                m_ParamInfo.Initialize();
                m_ErrorInfo.Initialize();
                return;
            }
            // Children are read by position, not by name: the first is handed to the parameter
            // part.
            System.Xml.XmlElement Element = (System.Xml.XmlElement)CReplayInfoElement.FirstChild;
            m_ParamInfo.ParseXmlElement(Element);
            // The second child goes to the error part, so the element must contain at least the
            // parameter child; the error part itself validates the name of what it receives.
            Element = (System.Xml.XmlElement)Element.NextSibling;
            m_ErrorInfo.ParseXmlElement(Element);
        }
        #endregion

        #region メンバ変数宣言
        /// <summary>
        /// Created once here and reused; Parse and ParseXmlElement only reinitialise or refill
        /// them.
        /// </summary>
        private ReplayAppSyncParamInfo m_ParamInfo = new ReplayAppSyncParamInfo();
        private ReplayAppSyncErrorInfo m_ErrorInfo = new ReplayAppSyncErrorInfo();
        #endregion
    }
    #endregion

    #region リプレイ時エラー同期情報定義クラス
    /// <summary>
    /// Error state for replay: an on/off flag and, when on, the send timing, two messages and an
    /// SCPI error code. It is serialised as a ReplayErrorInfo element holding Attribute children
    /// with Name and Value attributes, and parsed back from the same layout.
    /// </summary>
    public class ReplayAppSyncErrorInfo
    {
        #region 定数
        /// <summary>
        /// The root name checked in ParseXmlElement; ReplayAppSyncInfo places this element second
        /// under its own root.
        /// </summary>
        private const String ROOT_ELEMENT_TITLE = "ReplayErrorInfo";
        /// <summary>
        /// Tag of each name/value child; ParseXmlElement finds them with GetElementsByTagName, so
        /// the tag must match exactly.
        /// </summary>
        private const String ELEMENT_TITLE = "Attribute";	//最後にSを付けないように
        private const String NAME_ATTRIBUTE_TITLE = "Name";
        private const String NAME_ATTR_ERROR_MODE = "ErrorMode";
        private const String NAME_ATTR_ERROR_TIMING = "ErrorTiming";
        private const String NAME_ATTR_ERROR_MESSAGE = "ErrorMessage";
        private const String NAME_ATTR_ADD_MESSAGE = "AddMessage";
        private const String NAME_ATTR_SCPI_ERROR_CODE = "SCPIErrorCode";
        /// <summary>
        /// Each Attribute child stores its data in these two XML attributes, for example
        /// Name="ErrorTiming" Value="2".
        /// </summary>
        private const String VALUE_ATTRIBUTE_TITLE = "Value";
        #endregion

        #region プロパティ
        /// <summary>
        /// エラー状態を返します。
        /// true :エラー状態
        /// false:正常状態
        /// </summary>
        public bool IsError
        {
            get
            {
                // Only OnOffEnum.On counts as an error; Off or any other value reads as false.
                if (m_ErrorMode != OnOffEnum.On) return false;
                return true;
            }
            // Setting true stores On and false stores Off, so the getter round-trips.
            set { m_ErrorMode = (value ? OnOffEnum.On : OnOffEnum.Off); }
        }
        /// <summary>
        /// 送信タイミングを格納します。
        /// </summary>
        public ErrorTiming SendErrorTiming
        {
            get { return m_SendErrorTiming; }
            set { m_SendErrorTiming = value; }
        }
        /// <summary>
        /// エラーメッセージを格納します。
        /// </summary>
        public String ErrorMessage
        {
            get { return m_ErrorMessage; }
            set { m_ErrorMessage = value; }
        }
        /// <summary>
        /// 付加メッセージを格納します。
        /// </summary>
        public String AddMessage
        {
            get { return m_AddMessage; }
            set { m_AddMessage = value; }
        }
        /// <summary>
        /// SCPIエラーコードを格納します。
        /// </summary>
        public AppMainPlatform.Scpi.ErrorEventCode SCPIErrorCode
        {
            // Stored as long and cast on each read, so any long value, even one with no named
            // ErrorEventCode, is kept as is.
            get { return (AppMainPlatform.Scpi.ErrorEventCode)m_SCPIErrorCode; }
            // Cast to long on set so it can be written and parsed as a plain number.
            set { m_SCPIErrorCode = (long)value; }
        }
        #endregion

        /// <summary>
        /// Field initializers already give Off, empty messages, Always timing (0) and code 0, the
        /// same state Initialize sets.
        /// </summary>
        public ReplayAppSyncErrorInfo()
        {
        }

        #region メソッド
        /// <summary>
        /// メンバ変数の値からXMLエレメントを生成します。
        /// </summary>
        /// <returns></returns>
        public System.Xml.XmlElement ToXmlElement()
        {
            // Temporary document used only to create nodes; ReplayAppSyncInfo imports the result
            // into its own document.
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            System.Xml.XmlElement ParamInfoElement = xmlDoc.CreateElement(ROOT_ELEMENT_TITLE);
            System.Xml.XmlElement AttributeElement;
            AttributeElement = xmlDoc.CreateElement(ELEMENT_TITLE);
            AttributeElement.SetAttribute(NAME_ATTRIBUTE_TITLE, NAME_ATTR_ERROR_MODE);
            // The enum name is written (for example "On" or "Off"), not its number;
            // ParseXmlElement reads it back by name with Enum.Parse.
            AttributeElement.SetAttribute(VALUE_ATTRIBUTE_TITLE, m_ErrorMode.ToString());
            ParamInfoElement.AppendChild(AttributeElement);
            // The other four values are written only while the error mode is On. With Off the
            // output is just <ReplayErrorInfo><Attribute Name="ErrorMode" Value="Off"
            // /></ReplayErrorInfo>, so after a round trip the timing, messages and code come back
            // as Initialize defaults.
            if (m_ErrorMode == OnOffEnum.On)
            {
                AttributeElement = xmlDoc.CreateElement(ELEMENT_TITLE);
                AttributeElement.SetAttribute(NAME_ATTRIBUTE_TITLE, NAME_ATTR_ERROR_TIMING);
                // Timing is written as its number, for example Term becomes "2", and read back
                // with long.Parse.
                AttributeElement.SetAttribute(VALUE_ATTRIBUTE_TITLE, ((long)m_SendErrorTiming).ToString());
                ParamInfoElement.AppendChild(AttributeElement);
                AttributeElement = xmlDoc.CreateElement(ELEMENT_TITLE);
                AttributeElement.SetAttribute(NAME_ATTRIBUTE_TITLE, NAME_ATTR_ERROR_MESSAGE);
                // Message text goes into the XML attribute as is; the XML writer escapes
                // characters such as quotes and ampersands.
                AttributeElement.SetAttribute(VALUE_ATTRIBUTE_TITLE, m_ErrorMessage);
                ParamInfoElement.AppendChild(AttributeElement);
                AttributeElement = xmlDoc.CreateElement(ELEMENT_TITLE);
                AttributeElement.SetAttribute(NAME_ATTRIBUTE_TITLE, NAME_ATTR_ADD_MESSAGE);
                AttributeElement.SetAttribute(VALUE_ATTRIBUTE_TITLE, m_AddMessage);
                ParamInfoElement.AppendChild(AttributeElement);
                AttributeElement = xmlDoc.CreateElement(ELEMENT_TITLE);
                AttributeElement.SetAttribute(NAME_ATTRIBUTE_TITLE, NAME_ATTR_SCPI_ERROR_CODE);
                // The code is written in decimal from the long field, matching the long.Parse on
                // read.
                AttributeElement.SetAttribute(VALUE_ATTRIBUTE_TITLE, m_SCPIErrorCode.ToString());
                ParamInfoElement.AppendChild(AttributeElement);
            }
            // Returns the element without adding it to its document; the caller imports it.
            return ParamInfoElement;
        }

        /// <summary>
        /// 指定されたXMLエレメントから、メンバ変数に読み込みます。
        /// </summary>
        /// <returns></returns>
        public void ParseXmlElement(System.Xml.XmlElement CErrorInfoElement)
        {
            // Reset first, so any value absent from the XML keeps its default rather than a value
            // left from an earlier parse.
            Initialize();
            // A null or misnamed element leaves the object in its Initialize state.
            if (CErrorInfoElement == null || CErrorInfoElement.Name != ROOT_ELEMENT_TITLE) return;
            // GetElementsByTagName searches all descendants, not only direct children; when a name
            // appears twice, the later element wins.
            foreach (System.Xml.XmlElement Element in CErrorInfoElement.GetElementsByTagName(ELEMENT_TITLE))
            {
                String szAttributeName;
                szAttributeName = Element.GetAttribute(NAME_ATTRIBUTE_TITLE);
                // Names not listed below are ignored without error.
                switch (szAttributeName)
                {
                    case NAME_ATTR_ERROR_MODE:
                        // Enum.Parse is case-sensitive here; an unknown text throws
                        // ArgumentException, which is not caught in this method.
                        m_ErrorMode = (OnOffEnum)Enum.Parse(typeof(OnOffEnum), Element.GetAttribute(VALUE_ATTRIBUTE_TITLE));
                        break;
                    case NAME_ATTR_ERROR_TIMING:
                        // The number is parsed as long and cast; a non-numeric value throws
                        // FormatException, and a number with no ErrorTiming member is still
                        // stored.
                        m_SendErrorTiming = (ErrorTiming)long.Parse(Element.GetAttribute(VALUE_ATTRIBUTE_TITLE));
                        break;
                    case NAME_ATTR_ERROR_MESSAGE:
                        m_ErrorMessage = Element.GetAttribute(VALUE_ATTRIBUTE_TITLE);
                        break;
                    case NAME_ATTR_ADD_MESSAGE:
                        m_AddMessage = Element.GetAttribute(VALUE_ATTRIBUTE_TITLE);
                        break;
                    case NAME_ATTR_SCPI_ERROR_CODE:
                        // Parsed as long to match how ToXmlElement writes it; a malformed value
                        // throws FormatException.
                        m_SCPIErrorCode = long.Parse(Element.GetAttribute(VALUE_ATTRIBUTE_TITLE));
                        break;
                }
            }
        }

        /// <summary>
        /// 初期化を行います。
        /// </summary>
        /// <returns></returns>
        public void Initialize()
        {
            // Sets the no-error state: Off, Always timing, empty messages and code 0; both
            // ParseXmlElement methods rely on this reset.
            m_ErrorMode = OnOffEnum.Off;
            m_SendErrorTiming = ErrorTiming.Always;
            m_ErrorMessage = "";
            m_AddMessage = "";
            m_SCPIErrorCode = 0;
        }
        #endregion

        /// <summary>
        /// エラー送信タイミング種類の列挙体
        /// </summary>
        public enum ErrorTiming
        {
            /// <summary>
            /// Values Always 0, ApplicationACT 1, Term 2; these numbers are what the XML holds for
            /// ErrorTiming.
            /// </summary>
            Always = 0, //常時
            ApplicationACT,	//リプレイアプリケーションプロセスがアクティブの時
            Term	//次送信命令の送信メッセージ受信時
        }

        #region メンバ変数宣言
        /// <summary>
        /// Starts Off, so IsError is false for a new object.
        /// </summary>
        private OnOffEnum m_ErrorMode = OnOffEnum.Off;
        /// <summary>
        /// No initializer; the default 0 equals ErrorTiming.Always.
        /// </summary>
        private ErrorTiming m_SendErrorTiming;
        private String m_ErrorMessage = "";
        private String m_AddMessage = "";
        /// <summary>
        /// No initializer; defaults to 0, the same value Initialize sets.
        /// </summary>
        private long m_SCPIErrorCode;
        #endregion
    }
    #endregion
}
