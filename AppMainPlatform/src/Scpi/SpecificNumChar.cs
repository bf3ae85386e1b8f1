/*
 * Recognises the SCPI keywords that may stand in for a numeric parameter and turns the recognised
 * keyword into a value. The static IsSpecificNumChar matches raw text against a fixed table and
 * yields a NumberForm. An instance holds one NumberForm, and its virtual CharacterToValue reads
 * limits, default and step from a DocParamNum to produce the replacement value. GetRespStr maps a
 * NumberForm back to response text.
 */
using System;

namespace AppMainPlatform.Scpi
{
    /// <summary>
    /// 数値データ未入力（オプション指定）時に特定の文字列入力で特殊な処理を行うクラスです
    /// [LOGGER保護対象可]
    /// </summary>
    public class SpecificNumChar
    {
        /// <summary>SCPI規定の特殊文字列の型 応答改行も含むためString型</summary>
        public enum NumberForm { MIN, MAX, DEF, UP, DOWN, NAN, INF, NINF, Unknown }
        /// <summary>特殊文字列の型格納構造体</summary>
        protected struct SearchTbl
        {
            /// <summary>SCPI規定の特殊文字列</summary>
            public string m_CharactorName;
            /// <summary>特殊文字列</summary>
            public NumberForm m_FormType;
            /// <summary>SearchTblの初期化</summary>
            public SearchTbl(string charactorName, NumberForm formType)
            {
                m_CharactorName = charactorName;
                m_FormType = formType;
            }
        }
        /// <summary>検索テーブル SCPI規定の特殊文字列を記述</summary>
        static SearchTbl[] searchTbl = new SearchTbl[]
            {
                new SearchTbl("MIN",NumberForm.MIN),new SearchTbl("MINimum",NumberForm.MIN),
                new SearchTbl("MAX",NumberForm.MAX),new SearchTbl("MAXimum",NumberForm.MAX),
                new SearchTbl("DEF",NumberForm.DEF),new SearchTbl("DEFault",NumberForm.DEF),
                new SearchTbl("UP",NumberForm.UP),  new SearchTbl("DOWN",NumberForm.DOWN),
                new SearchTbl("NAN",NumberForm.NAN),
                new SearchTbl("INF",NumberForm.INF),new SearchTbl("INFinity",NumberForm.INF),
                new SearchTbl("NINF",NumberForm.NINF),new SearchTbl("NINFinity",NumberForm.NINF),
            };
        ///<summary>判定した特殊文字列を格納する変数</summary>
        private NumberForm m_numForm;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="numForm">判定した特殊文字列を格納の変数 GetTokenParam.IsSpectialNunCharの戻り値値</param>
        public SpecificNumChar(NumberForm numForm)
        {
            m_numForm = numForm;
        }
        /// <summary>
        /// 特殊文字列処理(仮想)を行うメソッドです
        /// </summary>
        /// <param name="paramObject">特殊文字列に置き換わる数値を格納したオブジェクトを参照渡しで受け取る</param>
        /// <param name="convertValue">特殊文字列に置き換わる数値を返す数値のBoxingを参照渡しで返す 失当等で変えられなかった場合返却値がRefParam.BaseValueと一致</param>
        /// <returns>true のとき正常、false のとき何もしない（特殊文字ではない）もしくは不正値（MAX,MIN等）</returns>
        public virtual bool CharacterToValue(DocParamNum paramObject, out object convertValue)
        {
            // convertValue starts as the parameter's BaseValue, which is what the caller gets back
            // whenever the result is false.
            convertValue = paramObject.BaseValue;
            bool retVal = true;
            switch (m_numForm)
            {
                case NumberForm.MIN:
                    convertValue = paramObject.ObjMin;
                    break;
                case NumberForm.MAX:
                    convertValue = paramObject.ObjMax;
                    break;
                case NumberForm.DEF:
                    convertValue = paramObject.BaseDefault;
                    break;
                case NumberForm.UP:
                    // UP with a zero step reports false and leaves BaseValue in convertValue.
                    long upValue = paramObject.Value + paramObject.UpDownStep;
                    if (paramObject.UpDownStep == 0)
                    {
                        retVal = false;
                    }
                    else
                    {
                        // A value still below Max is clamped at Max: Value 8, step 5 and Max 10
                        // give 10. A value already at or above Max is not clamped, so Value 10
                        // with step 5 gives 15.
                        if (paramObject.Value < paramObject.Max)
                        {
                            if (upValue > paramObject.Max)
                            {
                                convertValue = paramObject.Max;
                            }
                            else
                            {
                                convertValue = upValue;
                            }
                        }
                        else
                        {
                            convertValue = upValue;
                        }
                    }
                    break;
                case NumberForm.DOWN:
                    long downValue = paramObject.Value - paramObject.UpDownStep;
                    if (paramObject.UpDownStep == 0)
                    {
                        retVal = false;
                    }
                    else
                    {
                        // DOWN mirrors UP around Min: Value 3, step 5 and Min 0 give 0, but a
                        // value already at or below Min keeps moving down unclamped.
                        if (paramObject.Value > paramObject.Min)
                        {
                            if (downValue < paramObject.Min)
                            {
                                convertValue = paramObject.Min;
                            }
                            else
                            {
                                convertValue = downValue;
                            }
                        }
                        else
                        {
                            convertValue = downValue;
                        }
                    }
                    break;
                default:
                    // NAN, INF, NINF and Unknown have no numeric mapping here and report false.
                    retVal = false; // Code上は文字列であり、false指定！
                    break;
            }
            return retVal;
        }
        /// <summary>
        /// 特殊な文字の応答文字列を決定するメソッドです
        /// </summary>
        /// <param name="numForm">応答を行う文字列のSCPI文字列ID</param>
        /// <returns>SCPI文字列</returns>
        public static string GetRespStr(NumberForm numForm)
        {
            if (numForm == NumberForm.Unknown)
            {
                return string.Empty;
            }
            // The response is the enum name, which is the short uppercase form, so NINF gives
            // "NINF" even if "NINFinity" was received.
            return (numForm.ToString());
        }
        /// <summary>
        /// 入力された文字列が特殊文字列要素か否かを解析して判定するメソッドです
        /// </summary>
        /// <param name="strParam">入力された文字列</param>
        /// <returns>入力文字が特殊文字の場合対応するNumberFormの有効値、それ以外は NumberForm.Unknownを返します</returns>
        public static NumberForm IsSpecificNumChar(string strParam)
        {
            NumberForm retVal = NumberForm.Unknown;
            // The first matching table entry wins, and a null string matches nothing and yields
            // Unknown.
            foreach (SearchTbl sear_tbl in searchTbl)
            {
                if (string.Compare(sear_tbl.m_CharactorName, strParam, true) == 0)
                {
                    retVal = sear_tbl.m_FormType;
                    break;
                }
            }
            return retVal;
        }
        /// <summary>
        /// 数値の特殊文字型のプロパティです
        /// </summary>
        public NumberForm Type { get { return (m_numForm); } }   // 各種プロパティ定義
    }
}
