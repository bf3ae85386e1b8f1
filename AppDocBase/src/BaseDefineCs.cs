/*
 * Declares the shared enums for this document layer: status bits for *ESR? replies, parameter data
 * kinds, query output formats, stack command kinds and the result codes of remote procedure
 * handling.
 */
using System;

using AppLibBase;

namespace AppDocBase {
    public enum StackCommandType {
        INIT_MODE_SING,
        CONF,
        FILE,
        TERM
    }

    /// <summary>
    /// 標準状態を示す定数(*ESR?)
    /// </summary>
    [Flags] public enum EsrCode {
        /// <summary>
        /// -1 sets every bit, so in this Flags enum it passes any mask test; compare it by equality
        /// instead.
        /// </summary>
        NoSend = -1,    // 送信抑止フラグ(非標準拡張)
        Complete = 1,
        QueryError = 4,
        ExecError = 16,
        CmdError = 32,
    }

    /// <summary>
    /// データ型列挙
    /// </summary>
    public enum ParamType {
        NUMERIC,
        LIST,
        ONOFF_SWITCH
    }

    /// <summary>
    /// パラメータ問い合わせ時のフォーマットを格納(e.g. Power, FREQ, Count).
    /// </summary>
    public enum QueryFormat {
        POWER,
        FREQ,
        TIME,           // s
        PERCENT,        // %
        THRESHOLD,      // dB
        ORDINAL_NUMBER, // count
        NONE
    }

    /// <summary>
    /// リモートプロシージャ処理の結果ステータスを格納(ミラーObj対応).
    /// </summary>
    public enum RemoteProcReturnStatus {
        SUCCESS = 0,
        UNDEFINED_COMMAND_HEADER = 1,
        /// <summary>
        /// Values continue from the explicit 1, so INSUFFICIENT_DATA is 2 and
        /// FAILURE_DURING_EXECUTION is 6.
        /// </summary>
        INSUFFICIENT_DATA,
        INVALID_STRING_DATA,
        INVALID_NUMERIC_DATA,
        INVALID_STATUS,
        FAILURE_DURING_EXECUTION,
    }
}
