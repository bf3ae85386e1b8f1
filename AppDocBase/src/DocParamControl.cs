/*
 * Gives indexed read, write and range-check access to the document's shared parameter array
 * through a single lazily created instance. Instance builds the object once through the
 * replaceable m_Factory. The constructor copies the array reference from AppBaseDocument, so the
 * document must be ready and any custom factory assigned before the first call. Reads that
 * range-check the ID signal failure with long.MinValue or an empty string instead of throwing, and
 * write variants differ in whether before-delegates run, whether the delegate flag is suspended,
 * and whether the document's ParentID is kept. RangeCheck chains BeforeRangeCheck, the parameter's
 * own check, clamping or error reporting, and AfterRangeCheck, which subclasses can override.
 */
using System;
using AppMainPlatform;

namespace AppDocBase {
    /// <summary>
    /// パラメータを扱うドキュメント管理側のクラス
    /// </summary>
    public class DocParamControl {
        /// <summary>パラメータドキュメント制御クラスのインスタンスを生成するデリゲートの型</summary>
        public delegate DocParamControl FactoryDelegate();

        /// <summary>パラメータドキュメント制御クラスのインスタンスを生成するデリゲート</summary>
        public static FactoryDelegate m_Factory = new FactoryDelegate(DefaultFactory);

        /// <summary>ドキュメントのパラメータ配列</summary>
        protected ParamBaseDoc[] m_ParamArray = null;
        /// <summary>
        /// Created on the first Instance call and reused afterwards; reassigning m_Factory after
        /// that has no effect.
        /// </summary>
        private static DocParamControl m_Instance = null;

        private static DocParamControl DefaultFactory() {
            return new DocParamControl();
        }
        /// <summary>
        /// パラメータドキュメント制御クラスのインスタンスを返す
        /// </summary>
        /// <returns>生成したインスタンス</returns>
        public static DocParamControl Instance() {
            if (m_Instance == null) {
                m_Instance = m_Factory();
            }
            return m_Instance;
        }

        /// <summary>
        /// ドキュメントのパラメータ配列を取得する
        /// </summary>
        public ParamBaseDoc[] ParamArray {
            get {
                return m_ParamArray;
            }
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        protected DocParamControl() {
            // ドキュメントのパラメータ配列を取得
            m_ParamArray = AppBaseDocument.Instance().GetParamArray();
        }

        /// <summary>
        /// パラメータIDを元にパラメータの値を取得する
        /// </summary>
        /// <param name="lParamID">パラメータのID</param>
        /// <returns>パラメータの値</returns>
        public virtual long GetParamValue(long lParamID) {
            // long.MinValue is the failure sentinel for an ID outside 0..Length-1, a null entry,
            // or a value that cannot be unboxed as long.
            long lValue = long.MinValue;
            if (ParamIDRangeCheck(lParamID)) {
                // パラメータの値を取得する
                lValue = GetParamValue(m_ParamArray[lParamID]);
            }
            return lValue;
        }

        /// <summary>
        /// パラメータベースを元にパラメータの値を取得する
        /// </summary>
        /// <param name="CParamBase">パラメータベース</param>
        /// <returns>パラメータの値</returns>
        public virtual long GetParamValue(ParamBaseDoc CParamBase) {
            long lValue = long.MinValue;
            if (CParamBase == null) {
                return lValue;
            }

            try {
                // Unboxing needs BaseValue to be a boxed long exactly; a boxed int or any other
                // type throws, is swallowed, and leaves the sentinel.
                lValue = (long)CParamBase.BaseValue;
            }
            catch {
            }
            return lValue;
        }

        /// <summary>
        /// パラメータの値を文字列で取得する
        /// </summary>
        /// <param name="lParamID">パラメータのID</param>
        /// <returns>リストパラメータの文字列</returns>
        public virtual string GetParamValueString(long lParamID) {
            string szParamValue = "";
            long lParamValue = GetParamValue(lParamID);
            // A parameter whose real value is long.MinValue cannot be told apart from a failure,
            // and it also yields an empty string.
            if (lParamValue != long.MinValue) {
                szParamValue = lParamValue.ToString();
            }
            return szParamValue;
        }

        /// <summary>
        /// パラメータの値を文字列で取得する
        /// </summary>
        /// <param name="lParamID">パラメータのID</param>
        /// <returns>埋め込み文字列付きのリストパラメータの文字列</returns>
        public virtual string GetParamListString(long lParamID) {
            // The ID is used as an index directly, so it must lie within the array; this overload
            // does not call ParamIDRangeCheck.
            return GetParamListString(m_ParamArray[lParamID]);
        }

        /// <summary>
        /// パラメータの値を文字列で取得する
        /// </summary>
        /// <param name="CListParam">リストパラメータの文字列</param>
        /// <returns>リストパラメータの文字列</returns>
        public virtual string GetParamListString(DocParamList CListParam) {
            // The cast selects the ParamBaseDoc overload instead of calling this one again.
            return GetParamListString((ParamBaseDoc)CListParam);
        }

        /// <summary>
        /// パラメータの値を文字列で取得する
        /// </summary>
        /// <param name="CParamBase">リストパラメータ</param>
        /// <returns>リストパラメータの文字列</returns>
        public virtual string GetParamListString(ParamBaseDoc CParamBase) {
            string szParamValue = "";
            if (CParamBase == null || !(CParamBase is DocParamList)) {
                return szParamValue;
            }

            // The stored value is the index into the list's strings; for example, value 2 with
            // list {"A","B","C"} returns "C", so the value must be a valid index.
            long lIndex = GetParamValue(CParamBase);
            szParamValue = CParamBase.GetList()[lIndex];

            return szParamValue;
        }

        /// <summary>
        /// パラメータの値のConstから、該当する文字列を取得
        /// </summary>
        /// <param name="lParamID">目的のパラメータのID</param>
        /// <returns>Constの文字列</returns>
        public virtual string[] GetParamList(long lParamID) {
            // Also indexes without a range check; returns null for a null entry or a parameter
            // that is not a DocParamList.
            ParamBaseDoc CParamBase = m_ParamArray[lParamID];
            string[] szList = null;
            if (CParamBase == null) {
                return szList;
            }
            if (!(CParamBase is DocParamList)) {
                return szList;
            }

            szList = CParamBase.GetList();

            return szList;
        }

        /// <summary>
        /// パラメータの値を設定する
        /// </summary>
        /// <param name="CDocMsg">DocMsg</param>
        /// <remarks>パラメータ1つだけの値を変更する場合</remarks>
        public virtual ReturnStatus SetParamValue(DocMsg CDocMsg) {
            // Stays ERROR for an invalid ID, a null entry, or a value rejected by
            // DoBeforeDelegates, and in each of those cases BaseValue is left unchanged.
            ReturnStatus eReturn = ReturnStatus.ERROR;
            long lParamID = CDocMsg.ID;
            object obj = CDocMsg.Obj;

            if (ParamIDRangeCheck(lParamID)) {
                if (m_ParamArray[lParamID] != null) {
                    ParamBaseDoc CParamWk = m_ParamArray[lParamID];
                    // Before-delegates see the new value first and can veto the change before it
                    // is assigned.
                    if (CParamWk.DoBeforeDelegates(obj)) {
                        CParamWk.BaseValue = obj;
                        eReturn = ReturnStatus.NORMAL;
                    }
                }
            }
            return eReturn;
        }

        /// <summary>
        /// パラメータの値を設定する
        /// </summary>
        /// <param name="lParamID">目的のパラメータのID</param>
        /// <param name="obj">パラメータの値データ型はobject</param>
        /// <returns>正常に変更できた場合はtrue</returns>
        /// <remarks>パラメータ1つだけの値を変更する場合</remarks>
        /// <remarks>パラメータの値を設定する際のデリゲートを実行する。</remarks>
        public virtual bool SetParamValue(long lParamID, object obj) {
            bool bRetVal = false;

            if (ParamIDRangeCheck(lParamID)) {
                if (m_ParamArray[lParamID] != null) {
                    // Assigns directly without DoBeforeDelegates; whatever the BaseValue setter
                    // itself triggers still runs.
                    m_ParamArray[lParamID].BaseValue = obj;
                    bRetVal = true;
                }
            }
            return bRetVal;
        }

        /// <summary>
        /// パラメータの値を設定する
        /// </summary>
        /// <param name="lParamID">目的のパラメータのID</param>
        /// <param name="obj">パラメータの値データ型はobject</param>
        /// <returns>正常に変更できた場合はtrue</returns>
        /// <remarks>パラメータ1つだけの値を変更する場合</remarks>
        /// <remarks>パラメータの値を設定する際のデリゲートを実行ない</remarks>
        public virtual bool SetParamValueWithoutOnSetup(long lParamID, object obj) {
            // 画面反映時に不都合のあるOnSetupの動作を、一時的にスキップする。
            // Tag値を保持
            long id = AppBaseDocument.Instance().ParentID;

            // Any change to the document's ParentID made while the value is set is undone by
            // restoring the saved value afterwards.
            bool bRetVal = SetParamValue(lParamID, obj);

            // Tag値を復元
            AppBaseDocument.Instance().ParentID = id;

            return bRetVal;
        }

        /// <summary>
        /// パラメータの値を設定する
        /// </summary>
        /// <param name="lParamID">目的のパラメータのID</param>
        /// <param name="obj">パラメータの値データ型はobject</param>
        /// <returns>正常に変更できた場合はtrue</returns>
        /// <remarks>パラメータ1つだけの値を変更する場合</remarks>
        /// <remarks>パラメータの値を設定する際のデリゲートを実行ない</remarks>
        public virtual bool SetParamValueWithoutDoDelegate(long lParamID, object obj) {
            bool bRetVal = false;
            if (ParamIDRangeCheck(lParamID)) {
                if (m_ParamArray[lParamID] != null) {
                    // The previous EnableDelegate flag is saved and restored, so a parameter whose
                    // delegates were already off stays off.
                    bool bEnableDelegate = m_ParamArray[lParamID].EnableDelegate;
                    m_ParamArray[lParamID].EnableDelegate = false;
                    m_ParamArray[lParamID].BaseValue = obj;
                    m_ParamArray[lParamID].EnableDelegate = bEnableDelegate;
                    bRetVal = true;
                }
            }
            return bRetVal;
        }

        /// <summary>
        /// 設定可能な範囲かどうかをチェックする
        /// </summary>
        /// <param name="msg">チェック対象の情報(このメソッドで値を補正する可能性があるのでref</param>
        /// <returns>正常に値を設定できる場合はNORMAL</returns>
        public virtual ReturnStatus RangeCheck(DocMsg msg) {
            ReturnStatus eState = ReturnStatus.NORMAL;
            // BeforeRangeCheck may adjust msg.Obj before the parameter's own check, and an ERROR
            // from it ends the check at once.
            eState = BeforeRangeCheck(msg);
            if (eState == ReturnStatus.ERROR) {
                return eState;
            }
            long lParamID = msg.ID;
            object obj = msg.Obj;
            // msg.ID is used as an index without ParamIDRangeCheck, so callers must pass a valid
            // ID.
            ParamBaseDoc CParamBase = m_ParamArray[lParamID];

            // The parameter's check can correct the value through ref, and the corrected value is
            // written back to msg.Obj even when an error follows.
            RangeErrCode eErr = CParamBase.RangeCheck(lParamID, ref obj);
            msg.Obj = obj;

            if (eErr == RangeErrCode.OutofUnderRange ||
                eErr == RangeErrCode.OutofOverRange) {
                long lValue = (long)msg.Obj;
                switch (msg.Type) {
                // A direct change that lands outside the range is always an error.
                case DocMsgType.SETUP_CHG_PARAM:
                    eState = ReturnStatus.ERROR;
                    break;
                // Step changes are clamped unless the parameter already sits at the bound being
                // crossed. For example, with ObjMin 0 and a current value of 10, a decrement to -5
                // is clamped to 0, and the next decrement from 0 is an error.
                case DocMsgType.SETUP_INC_PARAM:
                case DocMsgType.SETUP_TWIDDLE_PARAM:
                case DocMsgType.SETUP_LARGE_INC_PARAM:
                    // CF/SPAN/SWEEP将来対応：
                    //     以下の考え方により、_MIN と _MAX の最小／最大範囲外を
                    //     個別に ERROR 対策する必要性はない
                    //    ・入力値が_MINを越えている → _MINに補正のみ良い
                    //    ・入力値が_MAXを越えている → _MAXに補正のみ良い
                    if (eErr == RangeErrCode.OutofUnderRange &&
                        CParamBase.BaseValue.Equals(CParamBase.ObjMin)) {
                        eState = ReturnStatus.ERROR;
                    } else if (eErr == RangeErrCode.OutofOverRange &&
                        CParamBase.BaseValue.Equals(CParamBase.ObjMax)) {
                        eState = ReturnStatus.ERROR;
                    }
                    break;
                }
                if (eState == ReturnStatus.ERROR) {
                    // The out-of-range message is recorded against this parameter; for large
                    // increments, PopLastError is also cleared on the document.
                    ErrorControlCommon.SetLastErrorMessage(ErrorCode.Out_of_Range, CParamBase);
                    if (msg.Type == DocMsgType.SETUP_LARGE_INC_PARAM)
                    {
                        AppBaseDocument.Instance().PopLastError = false;
                    }
                }
                else {
                    // Reached for a step change not already at its bound, and for any message type
                    // outside the switch, which keeps NORMAL; the value is replaced by the bound
                    // it crossed.
                    msg.Obj = (eErr == RangeErrCode.OutofUnderRange) ? CParamBase.ObjMin : CParamBase.ObjMax;
                }
            }
            else if (eErr != RangeErrCode.Ok) {
                // Any other non-Ok code is an error, and no message is recorded for it.
                eState = ReturnStatus.ERROR;
            }
            if (eState == ReturnStatus.NORMAL) {
                // AfterRangeCheck runs only when the value has been accepted.
                eState = AfterRangeCheck(msg);
            }
            return eState;
        }

        /// <summary>
        /// 分解能で丸める
        /// </summary>
        /// <param name="lValue">値</param>
        /// <param name="lResolution">分解能</param>
        /// <returns>丸め後の値</returns>
        public virtual long Round(long lValue, long lResolution) {
            long lSign;
            long lWk;
            long lNum;

            // Rounds the magnitude up to the next multiple of lResolution and restores the sign,
            // so negative values move away from zero: 1234 with 100 gives 1300, -1234 gives -1300,
            // and 1200 is unchanged. lResolution must be nonzero, because the modulo throws on
            // zero.
            if (lValue >= 0) {
                lSign = 1;
            }
            else {
                lSign = -1;
            }
            lWk = System.Math.Abs(lValue);
            if (lWk % lResolution != 0) {
                lWk /= lResolution;
                lWk = ((lWk + 1) * lResolution);
            }
            lNum = lWk * lSign;

            return lNum;
        }

        /// <summary>
        /// 設定値の範囲チェック 引数のIDが適切なものかを調べる
        /// </summary>
        /// <param name="lParamID">目的のパラメータのID</param>
        /// <returns>適切ならtrue</returns>
        protected virtual bool ParamIDRangeCheck(long lParamID) {

            // Valid IDs are 0 through Length-1, and m_ParamArray must not be null.
            if (lParamID < 0 || m_ParamArray.Length <= lParamID) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 設定可能な範囲かどうかをチェックする前行う処理
        /// </summary>
        /// <param name="msg">チェック対象の情報(このメソッドで値を補正する可能性があるのでref</param>
        /// <returns>正常に値を設定できる場合はNORMAL</returns>
        protected virtual ReturnStatus BeforeRangeCheck(DocMsg msg) {
            ReturnStatus eState = ReturnStatus.NORMAL;
            switch (msg.ID) {
            // Both branches round toward positive infinity on a step of 50, because integer
            // division truncates toward zero: 120 becomes 150 and -120 becomes -100. Values
            // already on a step are left alone.
            case (long)ParamID.PARAM_WBW_ATTEN_VALUE: // 帯域外製品対応
                {
                    // 50刻みに強制変更
                    long lVal = (long)msg.Obj;
                    if (lVal >= 0) {
                        if (lVal % 50 != 0) {
                            lVal = lVal / 50;
                            lVal = (lVal + 1) * 50;
                            msg.Obj = lVal;
                        }
                    }
                    else {
                        if (lVal % 50 != 0) {
                            lVal = lVal / 50;
                            lVal = lVal * 50;
                            msg.Obj = lVal;
                        }
                    }
                }
                break;
            case (long)ParamID.PARAM_FREQ_LO_VALUE: 
                // Issue No. #293098
                {
                    // 範囲外の場合は処理を抜けて、変換しない
                    long lVal = (long)msg.Obj;
                    // Out-of-range input passes through unchanged so the main RangeCheck reports
                    // or clamps it; a rounded value is also checked there afterwards.
                    if (this.m_ParamArray[msg.ID].RangeCheck(msg.ID, msg.Obj) != RangeErrCode.Ok) {
                        break;
                    }
                    // 100Hz区切りに設定されていない場合、変換する
                    if (lVal % 100 != 0) {
                        if (lVal >= 0) {
                            lVal = ((lVal / 100) + 1) * 100;
                        }
                        else {
                            lVal = (lVal / 100) * 100;
                        }
                        msg.Obj = lVal;
                    }
                }
                break;
            }
            return eState;
        }

        /// <summary>
        /// 設定可能な範囲かどうかをチェックした後に行う処理
        /// </summary>
        /// <param name="msg">チェック対象の情報(このメソッドで値を補正する可能性があるのでref</param>
        /// <returns>正常に値を設定できる場合はNORMAL</returns>
        protected virtual ReturnStatus AfterRangeCheck(DocMsg msg) {
            // The base hook accepts every value; subclasses override it to post-process or reject
            // the corrected value.
            ReturnStatus eState = ReturnStatus.NORMAL;
            return eState;
        }

    }
}
