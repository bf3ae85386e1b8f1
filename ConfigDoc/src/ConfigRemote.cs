/*
 * Builds this application's remote command setup for BaseRemote: a table that pairs short command
 * names and colon-separated long headers with numeric ids, count fields and parameter definitions,
 * plus a list of command strings that the constructor stores in base.KillCommonCmd. The
 * constructor calls CreateCommandTable and passes the result to base.Create, then builds the kill
 * list, so both are in place once construction ends. Parameter definitions come from small
 * word-to-enum lists and from RemoteCommandParam arrays, several of which are shared by more than
 * one table row. The one override, CheckParamUncertaintyString, passes its work straight to the
 * base class.
 */
using AppMainPlatform;

/// <summary>
/// Configuration(DOC)アプリ用リモートコマンドクラス
/// </summary>
namespace ConfigDoc
{
    /// <summary>
    /// Keeps no per-instance state of its own: everything it builds is handed to BaseRemote in the
    /// constructor. The constant DEF_FileNameMaxLength (32) sets the length limit on the name-like
    /// parameter entries in CreateCommandTable.
    /// </summary>
    public class ConfigRemote : BaseRemote
    {
        /// <summary>
        /// ファイル名最大バイト数
        /// </summary>
        private const int DEF_FileNameMaxLength = 32;

        /// <summary>
        /// アプリ名最大バイト数
        /// </summary>
        private const int DEF_AllpicationNameMaxLength = 10;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ConfigRemote()
        {
            // リモートコマンド処理テーブル作成
            RemoteCommandTable[] rmtCmdTable = CreateCommandTable();

            // リモートコマンド解析部の作成
            base.Create(rmtCmdTable);

            // 製品共通のキルコマンドリスト作成
            base.KillCommonCmd = CreateKillCmdList();
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~ConfigRemote()
        {
        }

        /// <summary>
        /// 製品共通のキルコマンドリストを作成する
        /// </summary>
        /// <returns>共通キルコマンドリスト</returns>
        private System.Collections.ArrayList CreateKillCmdList()
        {
            // A fresh non-generic ArrayList is built on each call. Entries are plain strings and
            // stay in the order they are added.
            System.Collections.ArrayList arrayList = new System.Collections.ArrayList();

            // Set forms and query forms ("?") are listed as separate strings. To cover both forms
            // of a command, add both entries, as is done here for TITLE and TTL.
            arrayList.Add("TITLE");
            arrayList.Add("TITLE?");
            arrayList.Add("TTL");
            arrayList.Add("TTL?");
            // ERASEWUP has only a set form. It is followed by the ESE0 to ESE3, ESEEND and ESEERR
            // pairs, each listed with and without the trailing "?".
            arrayList.Add("ERASEWUP");
            arrayList.Add("ESE0");
            arrayList.Add("ESE0?");
            arrayList.Add("ESE1");
            arrayList.Add("ESE1?");
            arrayList.Add("ESEEND");
            arrayList.Add("ESEEND?");
            arrayList.Add("ESEERR");
            arrayList.Add("ESEERR?");
            arrayList.Add("ESE2");
            arrayList.Add("ESE2?");
            arrayList.Add("ESE3");
            arrayList.Add("ESE3?");
            // The ESR group has only query forms: ESR0?, ESR1?, ESREND?, ESRERR?, ESR2? and ESR3?.
            // No set form of these names appears in this list.
            arrayList.Add("ESR0?");
            arrayList.Add("ESR1?");
            arrayList.Add("ESREND?");
            arrayList.Add("ESRERR?");
            arrayList.Add("ESR2?");
            arrayList.Add("ESR3?");
            // PRESEL appears in both forms, and LOADLASTPRM only in its set form.
            arrayList.Add("PRESEL");
            arrayList.Add("PRESEL?");
            arrayList.Add("LOADLASTPRM");
            // These are colon-separated long headers rather than short names. DISP:ANN:TITL:DATA
            // and DISP:ANN:TITL each appear with and without "?", and DISP:ANN:WUP:ERAS has a set
            // form only.
            arrayList.Add("DISP:ANN:TITL:DATA");
            arrayList.Add("DISP:ANN:TITL:DATA?");
            arrayList.Add("DISP:ANN:TITL");
            arrayList.Add("DISP:ANN:TITL?");
            arrayList.Add("DISP:ANN:WUP:ERAS");
            // The last two headers, CAL:YTF and POW:PADJ, each appear in both set and query form.
            // In total the list holds 35 strings.
            arrayList.Add("CAL:YTF");
            arrayList.Add("CAL:YTF?");
            arrayList.Add("POW:PADJ");
            arrayList.Add("POW:PADJ?");

            // The caller, the constructor, assigns this list to base.KillCommonCmd right after
            // base.Create has run.
            return arrayList;
        }

        /// <summary>
        /// リモートコマンド処理テーブルの作成
        /// </summary>
        /// <returns>リモートコマンド処理テーブル</returns>
        private RemoteCommandTable[] CreateCommandTable()
        {
            // 入出力形式
            RemoteCommandString[] rmtCmdStr_RemoteIOFormat = new RemoteCommandString[] {
                new RemoteCommandString("Normal", (int)RemoteIOFormat.NORMAL, RemoteCommandString.CastType.CST_STRING),
                new RemoteCommandString("Reverse", (int)RemoteIOFormat.REVERSE, RemoteCommandString.CastType.CST_STRING),
                new RemoteCommandString("0", (int)RemoteIOFormat.NORMAL, RemoteCommandString.CastType.CST_STRING),
                new RemoteCommandString("1", (int)RemoteIOFormat.REVERSE, RemoteCommandString.CastType.CST_STRING)
            };

            // リモート出力制御コード
            RemoteCommandString[] rmtCmdStr_RemoteDelimiter = new RemoteCommandString[] {
                new RemoteCommandString("LF", (int)RemoteDelimiter.LF, RemoteCommandString.CastType.CST_STRING),
                new RemoteCommandString("CR/LF", (int)RemoteDelimiter.CRLF, RemoteCommandString.CastType.CST_STRING),
                new RemoteCommandString("CRLF", (int)RemoteDelimiter.CRLF, RemoteCommandString.CastType.CST_STRING),                
                new RemoteCommandString("NONE", (int)RemoteDelimiter.NONE, RemoteCommandString.CastType.CST_STRING),
                new RemoteCommandString("0", (int)RemoteDelimiter.LF, RemoteCommandString.CastType.CST_STRING),
                new RemoteCommandString("1", (int)RemoteDelimiter.CRLF, RemoteCommandString.CastType.CST_STRING),
                new RemoteCommandString("2", (int)RemoteDelimiter.NONE, RemoteCommandString.CastType.CST_STRING),
            };

            // オン/オフ
            RemoteCommandString[] rmtCmdStr_OnOff = new RemoteCommandString[] {
                new RemoteCommandString("OFF", (int)OnOff.OFF, RemoteCommandString.CastType.CST_STRING),
                new RemoteCommandString("ON", (int)OnOff.ON, RemoteCommandString.CastType.CST_STRING),
                new RemoteCommandString("0", (int)OnOff.OFF, RemoteCommandString.CastType.CST_STRING),
                new RemoteCommandString("1", (int)OnOff.ON, RemoteCommandString.CastType.CST_STRING)
            };

            // エラー情報出力対象ハード
            RemoteCommandString[] rmtCmdStr_ErrLogTarget = new RemoteCommandString[] {
                new RemoteCommandString("ALL", (int)ErrLogTarget.ERRLOGTARGET_ALL, RemoteCommandString.CastType.CST_STRING),
                new RemoteCommandString("TYPE", (int)ErrLogTarget.ERRLOGTARGET_DSPTYPE, RemoteCommandString.CastType.CST_STRING),
                new RemoteCommandString("MODEL", (int)ErrLogTarget.ERRLOGTARGET_DSPMODEL, RemoteCommandString.CastType.CST_STRING),
                new RemoteCommandString("SERIAL", (int)ErrLogTarget.ERRLOGTARGET_SERIAL, RemoteCommandString.CastType.CST_STRING)
            };

            // 制御対象
            RemoteCommandString[] rmtCmdStr_CtrlTarget = new RemoteCommandString[] {
                new RemoteCommandString("REMOTE", (int)CtrlTarget.REMOTE, RemoteCommandString.CastType.CST_STRING),
                new RemoteCommandString("STORAGE", (int)CtrlTarget.STORAGE, RemoteCommandString.CastType.CST_STRING)
            };

            // デリミタ種別
            RemoteCommandString[] rmtCmdStr_RemoteCommandKind = new RemoteCommandString[] {
                new RemoteCommandString("LF", (int)RemoteCommandKind.LF, RemoteCommandString.CastType.CST_STRING),
                new RemoteCommandString("CRLF", (int)RemoteCommandKind.CRLF, RemoteCommandString.CastType.CST_STRING), 
                new RemoteCommandString("NONE", (int)RemoteCommandKind.NONE, RemoteCommandString.CastType.CST_STRING), 
            };

            // コマンドパラメータ定義
            RemoteCommandParam[] rmtCmdParam_TRM = new RemoteCommandParam[] {
                    new RemoteCommandParam(0, 0, 0, rmtCmdStr_RemoteDelimiter, rmtCmdStr_RemoteCommandKind, null, 0, 0)};

            // From here on, each parameter array's first constructor argument is a group number
            // (0, 1 or 2) and its second is the entry's position inside that group. TRM above is
            // the only entry built with two word lists: the delimiter list and the delimiter-kind
            // list, followed by null.
            RemoteCommandParam[] rmtCmdParam_USBCNCT = new RemoteCommandParam[] {
                    new RemoteCommandParam(0, 0, 0, rmtCmdStr_CtrlTarget, null, 0, 0)};

            // The word lists map a word and a digit to the same value. For example,
            // rmtCmdStr_OnOff turns both "ON" and "1" into OnOff.ON. In rmtCmdStr_RemoteDelimiter,
            // "CR/LF", "CRLF" and "1" all give RemoteDelimiter.CRLF.
            RemoteCommandParam[] rmtCmdParam_BUZ = new RemoteCommandParam[] {
                    new RemoteCommandParam(0, 0, 0, rmtCmdStr_OnOff, null, 0, 0)};

            // COLOR's single entry uses the input/output format list. Here "Normal" and "0" both
            // map to NORMAL, and "Reverse" and "1" both map to REVERSE.
            RemoteCommandParam[] rmtCmdParam_COLOR = new RemoteCommandParam[] {
                    new RemoteCommandParam(0, 0, 0, rmtCmdStr_RemoteIOFormat, null, 0, 0)};

            // パラメータ
            RemoteCommandParam[] rmtCmdParam_MVXML = new RemoteCommandParam[] {
                    new RemoteCommandParam(2, 0, 2, null, null, DEF_FileNameMaxLength, 0), 
                    new RemoteCommandParam(2, 1, 4, null, null, 1, 0) 
                    };
            // Move/copy definitions share one shape. Entry 0 of group 2 has third argument 2 and
            // the 32-byte name limit. Entry 1 of group 2 has third argument 4 and the value 1
            // where entry 0 has the limit.
            RemoteCommandParam[] rmtCmdParam_CPXML = new RemoteCommandParam[] {
                    new RemoteCommandParam(2, 0, 2, null, null, DEF_FileNameMaxLength, 0), 
                    new RemoteCommandParam(2, 1, 4, null, null, 1, 0) 
                    };
            // MVCOPYDAT uses the same two entries as MVXML and CPXML. It is still built as its own
            // array rather than shared.
            RemoteCommandParam[] rmtCmdParam_MVCOPYDAT = new RemoteCommandParam[] {
                    new RemoteCommandParam(2, 0, 2, null, null, DEF_FileNameMaxLength, 0), 
                    new RemoteCommandParam(2, 1, 4, null, null, 1, 0) 
                    };
            // CPCOPYDAT repeats that shape once more as a separate array.
            RemoteCommandParam[] rmtCmdParam_CPCOPYDAT = new RemoteCommandParam[] {
                    new RemoteCommandParam(2, 0, 2, null, null, DEF_FileNameMaxLength, 0), 
                    new RemoteCommandParam(2, 1, 4, null, null, 1, 0) 
                    };
            // The CSV pair differs from the XML and graphics pairs in one way. Entry 1 also
            // carries DEF_FileNameMaxLength (32) instead of 1.
            RemoteCommandParam[] rmtCmdParam_MVCSV = new RemoteCommandParam[] {
                    new RemoteCommandParam(2, 0, 2, null, null, DEF_FileNameMaxLength, 0), 
                    new RemoteCommandParam(2, 1, 4, null, null, DEF_FileNameMaxLength, 0) 
                    };
            // CPCSV matches MVCSV entry for entry, with both entries carrying the 32-byte limit.
            RemoteCommandParam[] rmtCmdParam_CPCSV = new RemoteCommandParam[] {
                    new RemoteCommandParam(2, 0, 2, null, null, DEF_FileNameMaxLength, 0), 
                    new RemoteCommandParam(2, 1, 4, null, null, DEF_FileNameMaxLength, 0) 
                    };
            // MVSYSINFO returns to the XML shape: a name entry limited to 32 bytes, then a group-2
            // entry carrying 1.
            RemoteCommandParam[] rmtCmdParam_MVSYSINFO = new RemoteCommandParam[] {
                    new RemoteCommandParam(2, 0, 2, null, null, DEF_FileNameMaxLength, 0), 
                    new RemoteCommandParam(2, 1, 4, null, null, 1, 0) 
                    };
            // The CPSYSINFO array is used by three table rows: ":MMEMory:COPY:SYSinfo",
            // ":MMEMory:STORe:SETTing" and the row with an empty long header.
            RemoteCommandParam[] rmtCmdParam_CPSYSINFO = new RemoteCommandParam[] {
                    new RemoteCommandParam(2, 0, 2, null, null, DEF_FileNameMaxLength, 0), 
                    new RemoteCommandParam(2, 1, 4, null, null, 1, 0) 
                    };

            // This is the only group-1 entry that uses a word list. ALL, TYPE, MODEL and SERIAL
            // map to the ErrLogTarget values.
            RemoteCommandParam[] rmtCmdParam_SYSINFO = new RemoteCommandParam[] {
                    new RemoteCommandParam(1, 0, 0, rmtCmdStr_ErrLogTarget, null, 0, 0)};

            // The same array is shared by the SOFTVER rows with ids 147 and 199.
            RemoteCommandParam[] rmtCmdParam_SOFTVER = new RemoteCommandParam[] { 
                    new RemoteCommandParam(1, 0, 4, null, null, 0, 0) };

            // These are group-0 entries: a 32-byte-limited name at position 0 and a
            // third-argument-4 entry at position 1. SWKEYINST's table row gives the count pair 2,2
            // to match.
            RemoteCommandParam[] rmtCmdParam_SWKEYINST = new RemoteCommandParam[] {
                    new RemoteCommandParam(0, 0, 2, null, null, DEF_FileNameMaxLength, 0),
                    new RemoteCommandParam(0, 1, 4, null, null, 0, 0) };
           
            // SWKEYDEL keeps only the first SWKEYINST entry, and its table row gives the count
            // pair 1,1 to match.
            RemoteCommandParam[] rmtCmdParam_SWKEYDEL = new RemoteCommandParam[] {
                    new RemoteCommandParam(0, 0, 2, null, null, DEF_FileNameMaxLength, 0) };

            // Uses the common unit table for ParamUnit.PRM_NOUNIT instead of a string list.
            RemoteCommandParam[] rmtCmdParam_SWKEYNAME = new RemoteCommandParam[] {
                    new RemoteCommandParam(1, 0, 1, null, base.GetCommonParamUnit(BaseRemote.ParamUnit.PRM_NOUNIT), 0, 0)};

            // This array is shared by DELXML, DELCOPYDAT, DELCSV and DELSYSINFO. Changing it
            // changes all four commands.
            RemoteCommandParam[] rmtCmdParam_DELXML = new RemoteCommandParam[] {
                    new RemoteCommandParam(2, 0, 2, null, null, DEF_FileNameMaxLength, 0),
                    new RemoteCommandParam(2, 1, 4, null, null, 1, 0)}; 

            // This is the only array that mixes groups: three group-2 entries and two group-1
            // entries. The four PRT rows give group-2 counts 3,3 and group-1 counts 2,2 to match.
            RemoteCommandParam[] rmtCmdParam_PRTXML = new RemoteCommandParam[] {
                    new RemoteCommandParam(2, 0, 2, null, null, DEF_FileNameMaxLength, 0),
                    new RemoteCommandParam(2, 1, 4, null, null, 3, 0),
                    new RemoteCommandParam(2, 2, 4, null, null, 1, 0),
                    new RemoteCommandParam(1, 0, 2, null, null, DEF_FileNameMaxLength, 0),
                    new RemoteCommandParam(1, 1, 4, null, null, 1, 0)}; 

            // This is a single group-1 entry. It is shared by the four LIST rows and by
            // ":MMEMory:CATalog".
            RemoteCommandParam[] rmtCmdParam_LISTXML = new RemoteCommandParam[] {
                    new RemoteCommandParam(1, 0, 4, null, null, 1, 0)};

            // This parameter takes its unit table from the base class for ParamUnit.PRM_HZ. Its
            // third argument is 1, the same as the other entries that use unit tables.
            RemoteCommandParam[] rmtCmdParam_EXTREF = new RemoteCommandParam[] {
                    new RemoteCommandParam(0, 0, 1, null, base.GetCommonParamUnit(BaseRemote.ParamUnit.PRM_HZ), 0, 0)};

            // CORRECTION reuses the same on/off word list as BUZ, so "0"/"OFF" and "1"/"ON" are
            // accepted alike.
            RemoteCommandParam[] rmtCmdParam_CORRECTION = new RemoteCommandParam[] {
                    new RemoteCommandParam(0, 0, 0, rmtCmdStr_OnOff, null, 0, 0)};

            // The frequency comes first and the level (dB) second. Only the level entry has 1000 as its
            // last argument: it is kept in 1/1000 dB.
            RemoteCommandParam[] rmtCmdParam_CORRECTIONMAKE = new RemoteCommandParam[] {
                    new RemoteCommandParam(0, 0, 1, null, base.GetCommonParamUnit(BaseRemote.ParamUnit.PRM_HZ), 0, 0),
                    new RemoteCommandParam(0, 1, 1, null, base.GetCommonParamUnit(BaseRemote.ParamUnit.PRM_DB), 0, 1000)};

            // This is a group-0 pair. The path entry carries 34 rather than the 32-byte file name
            // constant, and the second entry carries 1. It is shared by the store and load rows,
            // whose group-0 counts are 0,2 and 1,2 rather than equal numbers.
            RemoteCommandParam[] rmtCmdParam_CORRECTIONFILE = new RemoteCommandParam[] {
                    new RemoteCommandParam(0, 0, 4, null, null, 34, 0), //プリセットファイルパス
                    new RemoteCommandParam(0, 1, 4, null, null, 1, 0)};

            // This has three group-2 entries: a 32-byte-limited name followed by two entries that
            // each carry 1. The ":MMEMory:DELete" row gives 3,3 as its group-2 counts.
            RemoteCommandParam[] rmtCmdParam_MMEMDEL = new RemoteCommandParam[] {
                    new RemoteCommandParam(2, 0, 2, null, null, DEF_FileNameMaxLength, 0),
                    new RemoteCommandParam(2, 1, 4, null, null, 1, 0),
                    new RemoteCommandParam(2, 2, 4, null, null, 1, 0)};

            // コマンド処理テーブルの作成
            RemoteCommandTable[] RmtCmdTable = {
				new RemoteCommandTable("TRM",       	":FORMat:DELimiter",		            126,    3, 3, 0, 0, 1, 1, 0, 0,    rmtCmdParam_TRM),
				new RemoteCommandTable("DELM",       	"",						                127,    3, 3, 0, 0, 1, 1, 0, 0,    rmtCmdParam_TRM),
    			new RemoteCommandTable("USBCNCT",       ":SYSTem:COMMunicate:USB:CONNect",      128,    3, 3, 0, 0, 1, 1, 0, 0,    rmtCmdParam_USBCNCT),
                new RemoteCommandTable("BUZ",       	":SYSTem:BUZZer",		                129,    3, 3, 0, 0, 1, 1, 0, 0,    rmtCmdParam_BUZ),
				new RemoteCommandTable("COLOR",			":MMEMory:STORe:COLor",                 130,    3, 3, 0, 0, 1, 1, 0, 0,    rmtCmdParam_COLOR),

       			new RemoteCommandTable("MVXML",		    ":MMEMory:MOVE:XML",		            132,    4, 4, 0, 0, 0, 0, 2, 2,    rmtCmdParam_MVXML),
				new RemoteCommandTable("CPXML",			":MMEMory:COPY:XML",		            133,    4, 4, 0, 0, 0, 0, 2, 2,    rmtCmdParam_CPXML),
				new RemoteCommandTable("MVCOPYDAT",		":MMEMory:MOVE:GRAPhics",	            134,    4, 4, 0, 0, 0, 0, 2, 2,    rmtCmdParam_MVCOPYDAT),
				new RemoteCommandTable("CPCOPYDAT",		":MMEMory:COPY:GRAPhics",	            135,    4, 4, 0, 0, 0, 0, 2, 2,    rmtCmdParam_CPCOPYDAT),
				new RemoteCommandTable("MVCSV",		    ":MMEMory:MOVE:CSV",		            136,    4, 4, 0, 0, 0, 0, 2, 2,    rmtCmdParam_MVCSV),
				new RemoteCommandTable("CPCSV",			":MMEMory:COPY:CSV",		            137,    4, 4, 0, 0, 0, 0, 2, 2,    rmtCmdParam_CPCSV),
     			new RemoteCommandTable("MVSYSINFO",	    ":MMEMory:MOVE:SYSinfo",	            142,    4, 4, 0, 0, 0, 0, 2, 2,    rmtCmdParam_MVSYSINFO),
				new RemoteCommandTable("CPSYSINFO",	    ":MMEMory:COPY:SYSinfo",	            143,    4, 4, 0, 0, 0, 0, 2, 2,    rmtCmdParam_CPSYSINFO),
				new RemoteCommandTable("SYSINFO",		":SYSTem:INFormation",		            144,    1, 1, 1, 1, 0, 0, 0, 0,    rmtCmdParam_SYSINFO),
				new RemoteCommandTable("SOFTVER",		":SYSTem:SOFTware:VERSion",	            147,    1, 1, 1, 1, 0, 0, 0, 0,    rmtCmdParam_SOFTVER),
    			new RemoteCommandTable("SWKEYINST",	    ":SYSTem:APPLication:LICence:INSTall",	151,    2, 2, 0, 0, 2, 2, 0, 0,    rmtCmdParam_SWKEYINST),
				new RemoteCommandTable("SWKEYDEL",		":SYSTem:APPLication:LICence:DELete",	152,    2, 2, 0, 0, 1, 1, 0, 0,    rmtCmdParam_SWKEYDEL),
				new RemoteCommandTable("SWKEYNAME",	    ":SYSTem:APPLication:LICence:NAME",		153,    1, 1, 1, 1, 0, 0, 0, 0,    rmtCmdParam_SWKEYNAME),            
				new RemoteCommandTable("SWKEYNUM",      ":SYSTem:APPLication:LICence:COUNt",    154,    1, 1, 0, 0, 0, 0, 0, 0,    null),
                new RemoteCommandTable("DELXML",		":MMEMory:DELete:STATe",                176,    4, 4, 0, 0, 0, 0, 2, 2,    rmtCmdParam_DELXML),
				new RemoteCommandTable("DELCOPYDAT",	":MMEMory:DELete:SCReen",               177,    4, 4, 0, 0, 0, 0, 2, 2,    rmtCmdParam_DELXML),
				new RemoteCommandTable("DELCSV",		":MMEMory:DELete:TRACe",                179,    4, 4, 0, 0, 0, 0, 2, 2,    rmtCmdParam_DELXML),
				new RemoteCommandTable("DELSYSINFO",	":MMEMory:DELete:SYSinfo",              181,    4, 4, 0, 0, 0, 0, 2, 2,    rmtCmdParam_DELXML),
				new RemoteCommandTable("PRTXML",		":MMEMory:PROTect:XML",                 182,    5, 5, 2, 2, 0, 0, 3, 3,    rmtCmdParam_PRTXML),
				new RemoteCommandTable("PRTCOPYDAT",	":MMEMory:PROTect:GRAPhics",            183,    5, 5, 2, 2, 0, 0, 3, 3,    rmtCmdParam_PRTXML),
				new RemoteCommandTable("PRTCSV",		":MMEMory:PROTect:CSV",                 185,    5, 5, 2, 2, 0, 0, 3, 3,    rmtCmdParam_PRTXML),
				new RemoteCommandTable("PRTSYSINFO",	":MMEMory:PROTect:SYSinfo",             187,    5, 5, 2, 2, 0, 0, 3, 3,    rmtCmdParam_PRTXML),
				new RemoteCommandTable("LISTXML",		":MMEMory:CATalog:STATe",               188,    1, 1, 1, 1, 0, 0, 0, 0,    rmtCmdParam_LISTXML),
				new RemoteCommandTable("LISTCOPYDAT",	":MMEMory:CATalog:SCReen",              189,    1, 1, 1, 1, 0, 0, 0, 0,    rmtCmdParam_LISTXML),
				new RemoteCommandTable("LISTCSV",		":MMEMory:CATalog:TRACe",               191,    1, 1, 1, 1, 0, 0, 0, 0,    rmtCmdParam_LISTXML),
				new RemoteCommandTable("LISTSYSINFO",	":MMEMory:CATalog:SYSinfo",             193,    1, 1, 1, 1, 0, 0, 0, 0,    rmtCmdParam_LISTXML),

				new RemoteCommandTable("",              "[:SENSe]:ROSCillator:EXTernal:FREQuency",  215,    3, 3, 0, 0, 1, 1, 0, 0,    rmtCmdParam_EXTREF),
				new RemoteCommandTable("SOFTVER",		":SYSTem:APPLication:VERSion",	        199,    1, 1, 1, 1, 0, 0, 0, 0,    rmtCmdParam_SOFTVER),
				new RemoteCommandTable("SOFTVER",		":SYSTem:APPLication:VERSion:CATalog",	200,    1, 1, 0, 0, 0, 0, 0, 0,    null),
                new RemoteCommandTable("SYSINFO",		":SYSTem:INFormation:CATalog",	        207,    1, 1, 0, 0, 0, 0, 0, 0,    null),
				new RemoteCommandTable("SYSINFO",		":SYSTem:INFormation:CALTime",	        208,    1, 1, 0, 0, 0, 0, 0, 0,    null),
                new RemoteCommandTable("SYSINFO",		":SYSTem:INFormation:MODel",	        209,    1, 1, 0, 0, 0, 0, 0, 0,    null),
				new RemoteCommandTable("SYSINFO",		":SYSTem:INFormation:RTIMe",	        210,    1, 1, 0, 0, 0, 0, 0, 0,    null),
				new RemoteCommandTable("SYSINFO",		":SYSTem:INFormation:SERial",	        211,    1, 1, 0, 0, 0, 0, 0, 0,    null),
                new RemoteCommandTable("SYSINFO",		":SYSTem:INFormation:TYPE",	            212,    1, 1, 0, 0, 0, 0, 0, 0,    null),
				new RemoteCommandTable("SYSINFO",		":SYSTem:INFormation:SWITch",	        213,    1, 1, 0, 0, 0, 0, 0, 0,    null),
				new RemoteCommandTable("",              ":SYSTem:TEMPerature:RF",	            214,    1, 1, 0, 0, 0, 0, 0, 0,    null),

          		new RemoteCommandTable("",              "[:SENSe]:CORRection[:STATe]",          8,      3, 3, 0, 0, 1, 1, 0, 0,    rmtCmdParam_CORRECTION),        // 誤差補正
				new RemoteCommandTable("",              "[:SENSe]:CORRection:MAKE",             216,    2, 2, 0, 0, 2, 2, 0, 0,    rmtCmdParam_CORRECTIONMAKE),    // Correction実行
				new RemoteCommandTable("",              "[:SENSe]:CORRection:MAKE:CLEar",       217,    2, 2, 0, 0, 0, 0, 0, 0,    null),                          // Correction実行取消
  				new RemoteCommandTable("",              ":MMEMory:STORe:CORRection",            218,    2, 2, 0, 0, 0, 2, 0, 0,    rmtCmdParam_CORRECTIONFILE),    // Correction設定保存
				new RemoteCommandTable("",              ":MMEMory:LOAD:CORRection",             219,    2, 2, 0, 0, 1, 2, 0, 0,    rmtCmdParam_CORRECTIONFILE),    // Correction設定読込

				new RemoteCommandTable("COLOR",			":MMEMory:STORe:GRAPhics",	            130,    3, 3, 0, 0, 1, 1, 0, 0,    rmtCmdParam_COLOR),
				new RemoteCommandTable("CPSYSINFO",	    ":MMEMory:STORe:SETTing",	            143,    4, 4, 0, 0, 0, 0, 2, 2,    rmtCmdParam_CPSYSINFO),
				new RemoteCommandTable("CPSYSINFO",	    "",	                                    143,    4, 4, 0, 0, 0, 0, 2, 2,    rmtCmdParam_CPSYSINFO),

                new RemoteCommandTable("",	            ":MMEMory:DELete",	                    220,    4, 4, 0, 0, 0, 0, 3, 3,    rmtCmdParam_MMEMDEL),
				new RemoteCommandTable("",              ":MMEMory:CATalog",                     221,    1, 1, 1, 1, 0, 0, 0, 0,    rmtCmdParam_LISTXML)
			};

            // In each row, the fifth to tenth integers come in pairs that match the parameter
            // arrays. The 5th/6th pair tracks group-1 entries, the 7th/8th pair group-0 entries,
            // and the 9th/10th pair group-2 entries; rows with null have zeros in all three pairs.
            // Short names such as SOFTVER and SYSINFO, and ids 130 and 143, appear in more than
            // one row. Entries keep the order written above.
            return RmtCmdTable;
        }

        /// <summary>
        /// The param argument is passed by ref, so any change the base makes to the string reaches
        /// this method's caller through the same reference.
        /// </summary>
        public override bool CheckParamUncertaintyString(ref string param, int nLength)
        {
            // nLength is passed on unchanged. The only check done here is the base implementation.
            bool ret = base.CheckParamUncertaintyString(ref param, nLength);

            // The base result is returned as is, so this override behaves exactly like the base
            // method.
            return ret;
        }

    }
}
