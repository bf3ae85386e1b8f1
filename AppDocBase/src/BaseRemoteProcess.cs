/*
 * Turns one received remote-command DocMsg into an operation on a single parameter index, and
 * reports failures to the platform's error queue. ReceiveFunc dispatches on the message type to
 * PreSetup, PreControl or PreQuery. It then maps the resulting RemoteProcReturnStatus to NORMAL or
 * ERROR. The constructor caches the document singletons and the shared parameter array, so
 * AppBaseDocument and DocParamControl must be usable before any instance is built. PreSetup
 * converts the argument list into one long, using OnSpecificNumCharCommand for symbolic arguments,
 * and PreQuery renders the current value as text through GetOutputQueryString.
 */
using System;
using System.Collections;
using AppMainPlatform;
using AppMainPlatform.Scpi;

namespace AppDocBase {
    /// <summary>
    /// リモートコマンド。受けたコマンドの基本処理を行う
    /// </summary>
    /// <remarks>
    /// このクラスを継承して、アプリケーションごとのクラスを作成する予定
    /// </remarks>
    public class BaseRemoteProcess {
        /// <summary>
        /// Index of the handled parameter in m_ParamArray; PreSetup and PreControl also stamp it
        /// onto msg.ID so later processing targets this parameter.
        /// </summary>
        protected long m_ID;
        protected ParamType m_ParamType;
        protected QueryFormat m_QueryFormat;
        /// <summary>
        /// Zero-based position in the message's argument ArrayList from which PreSetup reads the
        /// value; the shorter constructors pass 0.
        /// </summary>
        protected int m_ArgGetPosition;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ID">IDの設定</param>
        /// <param name="eParamType">RemoteProcが扱うパラメータのタイプ</param>
        /// <history>
        /// Date        : 2010-06-28
        /// Description : Issue No. 179024: ESC用Remote処理対応
        /// </history>
        public BaseRemoteProcess(long ID, ParamType eParamType) : this(ID, eParamType, QueryFormat.NONE, 0) {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ID">IDの設定</param>
        /// <param name="eParamType">RemoteProcが扱うパラメータのタイプ</param>
        /// <param name="eQueryFormat">问い合わせのフォーマット</param>
        /// <history>
        /// Date        : 2010-06-29
        /// Description : Issue No. 179024: ESC用Remote処理対応
        /// </history>
        public BaseRemoteProcess(long ID, ParamType eParamType, QueryFormat eQueryFormat) : this(ID, eParamType, eQueryFormat, 0) {
        }


        // 各担当のドキュメントクラス
        protected AppBaseDocument m_AppDoc = null;

        /// <summary>
        /// プラットフォームクラス
        /// </summary>
        protected Platform m_Platform = null;

        /// <summary>
        /// パラメータ制御クラス
        /// </summary>
        protected DocParamControl m_ParamCtrl = null;
        /// <summary>
        /// 各担当のパラメータ配列
        /// </summary>
        protected ParamBaseDoc[] m_ParamArray = null;
        /// <summary>
        /// ターゲットになる数値データタイプ
        /// </summary>
        protected ArrayList m_TargetNumberForm = new ArrayList();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ID">IDの設定</param>
        /// <param name="eParamType">RemoteProcが扱うパラメータのタイプ</param>
        /// <param name="eQueryFormat">问い合わせのフォーマット</param>
        /// <param name="nArgGetPosition">受け取るターゲット引数の位置</param>
        //----- コンストラクタ
        public BaseRemoteProcess(long ID, ParamType eParamType, QueryFormat eQueryFormat, int nArgGetPosition) {
            // 各自のドキュメントクラスのインスタンスを取得
            m_AppDoc = AppBaseDocument.Instance();
            // プラットフォームクラスを取得
            m_Platform = m_AppDoc.SaPlatform;
            // 各自のパラメータのドキュメント制御クラスのインスタンスを取得
            m_ParamCtrl = DocParamControl.Instance();
            // 各自のドキュメントのパラメータ配列
            m_ParamArray = m_AppDoc.SaParamArray;

            m_ID = ID;
            m_ParamType = eParamType;
            m_QueryFormat = eQueryFormat;       // 問い掛け用のフォーマットをセット
            m_ArgGetPosition = nArgGetPosition;

            // ターゲットになる数値データタイプを登録

            // 10進数対応
            // #293091
            m_TargetNumberForm.Add(SpecificNumChar.NumberForm.Unknown);
            // MINとMAXの数値は、引数が書かれていなかった場合に対応
            m_TargetNumberForm.Add(SpecificNumChar.NumberForm.MIN);
            // Only forms in this list are accepted by OnSpecificNumCharCommand; because the list
            // is protected, a subclass can register more after this constructor runs.
            m_TargetNumberForm.Add(SpecificNumChar.NumberForm.MAX);
        }

        /// <summary>
        /// 受けたコマンドの引数処理の判別を行うクラス。
        /// </summary>
        /// <param name="msg">受けたリモートコマンドのメッセージ</param>
        /// <returns>ちゃんと処理できたかどうか</returns>
        //----- 引数処理の判別を行うクラス
        public virtual AppMainPlatform.ReturnStatus ReceiveFunc(AppMainPlatform.DocMsg msg) {
            // エラーメッセージ
            RemoteProcReturnStatus res = RemoteProcReturnStatus.FAILURE_DURING_EXECUTION;

            // Setupか、Controleか、Queryかによって適当な関数へ飛ばす
            switch (msg.Type) {
            // Setup messages carry the argument list in msg.Obj, and PreSetup replaces it with the
            // converted long.
            case DocMsgType.SETUP_CHG_PARAM:
                res = this.PreSetup(msg);
                break;
            case DocMsgType.CTRL_APP_CMD:
                res = this.PreControl(msg);
                break;
            // The query text is stored on the platform's remote object even when PreQuery leaves
            // it empty, so the previous answer is always replaced.
            case DocMsgType.QRY_APP_CMD:
                string szQuery = "";
                res = this.PreQuery(msg, ref szQuery);
                m_Platform.Remote.LastQueryResult = szQuery;
                break;
            }

            // エラー検索（エラー結果の場合エラーキューにエラー内容を入れ込む)
            string szErrorMessage = "";
            // Only SUCCESS returns NORMAL and every other status returns ERROR, but only the four
            // listed argument errors push a message, so INVALID_STATUS and
            // FAILURE_DURING_EXECUTION fail without one.
            switch (res) {
            case RemoteProcReturnStatus.SUCCESS:
                return ReturnStatus.NORMAL;
            case RemoteProcReturnStatus.UNDEFINED_COMMAND_HEADER:
                szErrorMessage = ErrorControlCommon.GetErrorMessage(ErrorCode.RMT_Undefine_Cmd);
                break;
            case RemoteProcReturnStatus.INSUFFICIENT_DATA:
                szErrorMessage = ErrorControlCommon.GetErrorMessage(ErrorCode.RMT_InsufficientData);
                break;
            case RemoteProcReturnStatus.INVALID_STRING_DATA:
                szErrorMessage = ErrorControlCommon.GetErrorMessage(ErrorCode.RMT_InvalidStringData);
                break;
            case RemoteProcReturnStatus.INVALID_NUMERIC_DATA:
                szErrorMessage = ErrorControlCommon.GetErrorMessage(ErrorCode.RMT_InvalidNumericData);
                break;
            case RemoteProcReturnStatus.INVALID_STATUS:
                break;
            }
            if (szErrorMessage != "") {
                m_Platform.SetLastError(new MessageInfo(szErrorMessage), true);
            }

            return ReturnStatus.ERROR;
        }

        /// <summary>
        /// セットアップコマンドの引数を読み取り、msgに記録
        /// </summary>
        /// <param name="msg">受けたリモートコマンドのメッセージ</param>
        /// <returns>ちゃんと処理できたかどうか</returns>
        //----- セットアップコマンドの引数を読み取る関数
        protected virtual RemoteProcReturnStatus PreSetup(AppMainPlatform.DocMsg msg) {
            // Starts as SUCCESS and is downgraded by each failing branch; any exception, such as
            // msg.Obj not being an ArrayList, becomes INVALID_NUMERIC_DATA.
            RemoteProcReturnStatus res = RemoteProcReturnStatus.SUCCESS;
            msg.ID = m_ID;
            try {
                ArrayList wkArrArg = (ArrayList)msg.Obj;    // ここでリスト型に入っている引数を切り分ける
                // Example: with m_ArgGetPosition 0, an empty list gives INSUFFICIENT_DATA, and a
                // one-element list is read from index 0.
                if (wkArrArg.Count > m_ArgGetPosition) {
                    long lRetVal = 0;
                    // A boxed long or int is taken as is, and a SpecificNumChar such as MIN or MAX
                    // is resolved against the parameter. Any other type, such as a string, is
                    // rejected as INVALID_STRING_DATA.
                    if (wkArrArg[m_ArgGetPosition] is long) {
                        lRetVal = (long)wkArrArg[m_ArgGetPosition];
                    } else if (wkArrArg[m_ArgGetPosition] is int) {
                        lRetVal = (int)wkArrArg[m_ArgGetPosition];
                    } else if (wkArrArg[m_ArgGetPosition] is SpecificNumChar) {
                        res = OnSpecificNumCharCommand((SpecificNumChar)wkArrArg[m_ArgGetPosition], ref lRetVal);
                    } else {
                        res = RemoteProcReturnStatus.INVALID_STRING_DATA;
                    }

                    // On/off switches are stored inverted: a remote 1 becomes 0, and 0 or any
                    // other value becomes 1; PreQuery applies the reverse mapping.
                    if (m_ParamType == ParamType.ONOFF_SWITCH) {
                        lRetVal = (lRetVal == 1) ? 0 : 1;
                    }

                    msg.Obj = lRetVal;  // 取得した数値を設定する

                } else {
                    // 引数がない
                    res = RemoteProcReturnStatus.INSUFFICIENT_DATA;
                }
            } catch {
                // パラメータにおける変換エラー発生
                res = RemoteProcReturnStatus.INVALID_NUMERIC_DATA;
            }
            return res;
        }

        /// <summary>
        /// コントロールコマンドの引数を取得する
        /// </summary>
        /// <param name="msg">受けたリモートコマンドのメッセージ</param>
        /// <returns>ちゃんと処理できたかどうか</returns>
        //----- コントロールコマンドの引数を読み取る関数
        protected virtual RemoteProcReturnStatus PreControl(AppMainPlatform.DocMsg msg) {
            // Control commands get no argument conversion; only the target ID is set, and the
            // result is always SUCCESS.
            msg.ID = m_ID;
            return RemoteProcReturnStatus.SUCCESS;

        }

        /// <summary>
        /// クエリコマンドの指定引数を読み取りmsgに返す
        /// </summary>
        /// <param name="msg">受けたリモートコマンドのメッセージ</param>
        /// <param name="szQuery">リモートコマンドで要求されているデータ</param>
        /// <returns>ちゃんと処理できたかどうか</returns>
        //----- クエリコマンドの引数を読み取る関数
        protected virtual RemoteProcReturnStatus PreQuery(AppMainPlatform.DocMsg msg, ref string szQuery) {
            // Always returns SUCCESS. A failed lookup only leaves szQuery empty, and parameter
            // types not handled here leave it as the caller passed it.
            switch (m_ParamType) {
            case ParamType.NUMERIC:
                try {
                    DocParamNum wkDocParamNum = (DocParamNum)m_ParamArray[m_ID];
                    // Stored values are integers scaled by Resolution; for example, Value 12345
                    // with Resolution 100 gives 123.45. A Resolution of 0, or an entry that is not
                    // DocParamNum, throws and is caught, giving an empty answer.
                    decimal wVal = (decimal)wkDocParamNum.Value / (decimal)wkDocParamNum.Resolution;

                    // クエリの回答
                    szQuery = GetOutputQueryString(m_QueryFormat, wVal);
                } catch {
                    // パラメータにおいて変換エラー発生時
                    szQuery = "";
                }
                break;
            case ParamType.LIST: {  // パラメータがリストだったとき
                    // ORDINAL_NUMBER answers with the stored index as a number rather than its
                    // list text.
                    if (m_QueryFormat == QueryFormat.ORDINAL_NUMBER) {           // リストパラメータのインデックスを取得
                        szQuery = m_ParamCtrl.GetParamValueString(m_ID);     // インデックスを文字列で取得
                    } else {
                        // A DocParamList entry is answered with the remote parameter string the
                        // platform maps to its current BaseValue. The fallback goes through
                        // DocParamControl, which returns an empty string for entries that are not
                        // DocParamList.
                        DocParamList wLstParam = m_ParamArray[m_ID] as DocParamList;   // リストパラメータをキャスト
                        if (wLstParam != null) {
                            szQuery = m_Platform.Remote.GetCmdParamString(m_ID, wLstParam.BaseValue, 0);
                        } else {
                            szQuery = m_ParamCtrl.GetParamListString(m_ID);
                        }
                    }
                    break;
                }
            case ParamType.ONOFF_SWITCH: {    // オンオフスイッチのパラメータだったとき
                    long wVal = m_ParamCtrl.GetParamValue(m_ID);           // オンオフスイッチの取得
                    // Inverse of the PreSetup mapping: a stored 0 answers "1" and anything else
                    // answers "0".
                    szQuery = (wVal == 0) ? "1" : "0";
                    break;
                }
            }
            return RemoteProcReturnStatus.SUCCESS;
        }

        /// <summary>
        /// 引数送られたキャラクターデータ値の値を返す
        /// </summary>
        /// <param name="CSpecNumChar">特定記号数値</param>
        /// <param name="lSetValue">数値</param>
        /// <returns>引数処理結果</returns>
        protected RemoteProcReturnStatus OnSpecificNumCharCommand(SpecificNumChar CSpecNumChar, ref long lSetValue) {
            // Starts as INVALID_STRING_DATA so that a form missing from m_TargetNumberForm is
            // rejected as string data.
            RemoteProcReturnStatus result = RemoteProcReturnStatus.INVALID_STRING_DATA;

            // 数値引数のフォームスキームがあるかどうかをチェックする
            for (int i = 0; i < m_TargetNumberForm.Count; i++) {
                // Each ArrayList entry is unboxed to NumberForm and compared with the argument's
                // form.
                if ((SpecificNumChar.NumberForm)m_TargetNumberForm[i] == CSpecNumChar.Type) {
                    result = RemoteProcReturnStatus.SUCCESS;
                    break;
                }
            }
            // フォームスキームがある場合は、値を渡す
            if (result == RemoteProcReturnStatus.SUCCESS) {
                // パラメータ数値型に対する引数入力かどうかをチェックする
                if (m_ParamArray[m_ID] is DocParamNum) {
                    // Symbolic values apply only to numeric parameters; CharacterToValue resolves
                    // the form against that DocParamNum, and its output must unbox as long. Other
                    // parameter kinds give FAILURE_DURING_EXECUTION, which ReceiveFunc reports
                    // without an error message.
                    object obj;
                    CSpecNumChar.CharacterToValue((DocParamNum)m_ParamArray[m_ID], out obj);
                    lSetValue = (long)obj;
                } else {
                    // エラーが発生
                    result = RemoteProcReturnStatus.FAILURE_DURING_EXECUTION;
                }
            }
            return result;
        }

        /// <summary>
        /// クエリー応答データ生成
        /// </summary>
        /// <param name="eQueryFormat">応答データの単位</param>
        /// <param name="mValue">送信パラメータ</param>
        /// <returns>応答文字列</returns>
        //----- クエリ文字列の出力フォーマットに従って出力する値を返す
        protected string GetOutputQueryString(QueryFormat eQueryFormat, decimal mValue) {
            // Each QueryFormat fixes the number of decimals; for example, 1234.567 gives "1234.57"
            // for POWER and "1235" for FREQ. NONE and any unlisted format keep an empty format
            // string, which decimal.ToString treats as the general format.
            string szRet = "";
            string szWkFormat = "";
            switch (eQueryFormat) {
            case QueryFormat.POWER:
                szWkFormat = @"0.00";
                break;
            case QueryFormat.FREQ:
                szWkFormat = @"0";
                break;
            case QueryFormat.TIME:
                szWkFormat = @"0.00000000";
                break;
            case QueryFormat.PERCENT:
                szWkFormat = @"0.0000";
                break;
            case QueryFormat.THRESHOLD:
                szWkFormat = @"0.0";
                break;
            case QueryFormat.ORDINAL_NUMBER:
                szWkFormat = @"0";
                break;
            }
            szRet = mValue.ToString(szWkFormat);
            return szRet;
        }
    }
}
