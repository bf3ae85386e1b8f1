/*
 * Holds a string parameter with an inclusive length range and a set of forbidden characters, and
 * checks candidate strings against them. The MinLength, MaxLength and DisableLetters setters store
 * the limit, push it to the document through UpdateDocumentParam and then test the current Value
 * against it. ParameterSetString instead writes the fields directly and passes the whole set to
 * the base initializer. RangeCheck reads the same fields, so a limit set by either path applies to
 * the next check.
 */
using System;
namespace AppMainPlatform
{
	/// <summary>
	/// Parameter Expansion String
	/// 
	/// </summary>
	public class DocParamString : ParamBaseDoc
	{
        /// <summary>
        /// Inclusive bounds compared against string.Length in RangeCheck.
        /// </summary>
        long m_MinLength;
        long m_MaxLength;
        /// <summary>
        /// Each character here is forbidden and matched exactly, char by char, so an empty string
        /// forbids nothing.
        /// </summary>
        string m_DisableLetters = "";

        /// <summary>
        /// set and get
        /// </summary>
        public string Value
        {
            // Casts the stored object to string, so BaseValue must hold a string or null.
            get { return (string)BaseValue; }
            set { this.BaseValue = value; }
        }

        /// <summary>
        /// set and get
        /// </summary>
        public string paramDefault
        {
            get { return (string)BaseDefault; }
            set { this.BaseDefault = value; }
        }

        /// <summary>
        /// set and get
        /// </summary>
        public long MinLength
        {
            get { return m_MinLength; }
            // The bool from SetStringMinLength is discarded, so a current Value that is now too
            // short is kept as it is.
            set { m_MinLength = value; this.UpdateDocumentParam(TargetProperty.MIN, value); this.SetStringMinLength(value); }
        }

        /// <summary>
        /// set and get
        /// </summary>
        public long MaxLength
        {
            get { return m_MaxLength; }
            set { m_MaxLength = value; this.UpdateDocumentParam(TargetProperty.MAX, value); this.SetStringMaxLength(value); }
        }

        /// <summary>
        /// set and get
        /// </summary>
        public string DisableLetters
        {
            get { return m_DisableLetters; }
            // SetStringDisableLetter stores the letters and sends the DISNABLESTRING update again
            // itself, so the document receives this change twice.
            set { m_DisableLetters = value; this.UpdateDocumentParam(TargetProperty.DISNABLESTRING, value); this.SetStringDisableLetter(value); }
        }

        
        /// <summary>
        /// get
        /// </summary>
        public override object ObjMax
        {
            // Returns the long limit boxed, so readers of ObjMax and ObjMin get a long, not a
            // string.
            get { return MaxLength; }
        }

        /// <summary>
        /// get
        /// </summary>
        public override object ObjMin
        {
            get { return MinLength; }
        }

        /// <summary>
        /// Documentation Constructor
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="savetitle"></param>
        /// <param name="inilevel"></param>
        public DocParamString(long Id, string savetitle, bool save, bool powerdownsave, IniLevel inilevel)
			: base(Id, savetitle, save, powerdownsave)
		{
            SaIniLevel = inilevel;
		}

        /// <summary>
        /// 文字入力型の初期化処理
        /// </summary>
        /// <param name="title">通知タイトル文字</param>
        /// <param name="sameset">再通知フラグ</param>
        /// <param name="defval">デフォルト値</param>
        /// <param name="minlength">文字列の最小長</param>
        /// <param name="maxlength">文字列の最大長</param>
        /// <param name="disableletters">入力不許可文字(*の場合は入力可能)</param>
        public override void ParameterSetString(string title, bool sameset, string defval, long minlength, long maxlength, string disableletters)
        {
            // The fields are written directly, bypassing the property setters, so no MIN, MAX or
            // DISNABLESTRING update is sent from this method.
            m_MinLength = minlength;
            m_MaxLength = maxlength;
            m_DisableLetters = disableletters;
            base.ParameterSetString(title, sameset, defval, minlength, maxlength, disableletters);
        }

        /// <summary>
        /// 文字列長チェック
        /// </summary>
        /// <param name="id">双方向への返信用ID</param>
        /// <param name="obj">チェック対象データ</param>
        /// <returns>RangeErrCode>返信値</returns>
        public override RangeErrCode RangeCheck(long id, object obj)
        {
            // obj is a local copy, so anything the ref overload assigns to it is not seen by the
            // caller.
            return RangeCheck(id, ref obj);
        }

        /// <summary>
        /// 文字列長チェック
        /// </summary>
        /// <param name="id">双方向への返信用ID</param>
        /// <param name="obj">チェック対象データ</param>
        /// <returns>入力不可文字列が入っている場合はDisableStringが返る</returns>
        public override RangeErrCode RangeCheck(long id, ref object obj)
        {
            if (obj == null)
            {
                return RangeErrCode.NoObject;
            }

            string setdata;

            // A non-string obj throws InvalidCastException here. With MinLength 2 and MaxLength 5,
            // "ab" and "abcde" pass, and "abcdef" returns OutofOverRange.
            if (((string) obj).Length > MaxLength)
            {
                return RangeErrCode.OutofOverRange;
            }
            if (((string) obj).Length < MinLength)
            {
                return RangeErrCode.OutofUnderRange;
            }

            setdata = obj.ToString();
            for (int i = 0; i < setdata.Length; i++)
            {
                for (int j = 0; j < m_DisableLetters.Length; j++)
                {
                    if (setdata[i] == m_DisableLetters[j])
                    {
                        return RangeErrCode.DisableString;
                    }
                }
            }
            return RangeErrCode.Ok;
        }

        /// <summary>
        /// 文字列を取得
        /// </summary>
        /// <returns>現在の文字列</returns>
        public override string[] GetQryString()
        {
            // A single-element array, whose element is null while no value is set.
            return new string[] { Value };
        }

        /// <summary>
        /// 最小文字列数を変更
        /// </summary>
        /// <param name="min">最小数</param>
        /// <returns>設定中の文字列が設定最小数より短い場合はfalseを返す</returns>
        private bool SetStringMinLength(long min)
        {
            bool ret = true;

           
            if (Value != null)
            {
                // False when the new minimum exceeds the current length, e.g. min 3 with Value
                // "ab"; a null Value also gives false.
                if (min > Value.Length)
                {
                    ret = false;
                }
            }
            else
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// 最大文字列数を変更
        /// </summary>
        /// <param name="max">最大数</param>
        /// <returns>設定中の文字列が設定最大数より長い場合はfalseを返す</returns>
        public bool SetStringMaxLength(long max)
        {
            bool ret = true;
            if (Value != null)
            {
                // False when the current length exceeds the new maximum, e.g. max 2 with Value
                // "abc".
                if (max < Value.Length)
                {
                    ret = false;
                }
            }
            else
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// 入力不許可文字の変更
        /// </summary>
        /// <param name="letters">入力不許可文字</param>
        /// <returns>設定中の文字列に不許可文字が入っている場合はfalseを返す</returns>
        public bool SetStringDisableLetter(string letters)
        {
            // The letters are stored and pushed before the check, so they take effect even when
            // the method returns false.
            m_DisableLetters = letters;

            this.UpdateDocumentParam(TargetProperty.DISNABLESTRING, letters);

            if (Value != null)
            {
                for (int i = 0; i < Value.Length ; i++)            
                {
                    for (int j = 0; j < letters.Length; j++)
                    {
                        if (Value[i] == letters[j])
                        {
                            return false;
                        }
                    }
                }
                // Reached only when no character matches, so empty letters with a non-null Value
                // give true.
                return true;
            }           
            return false;
        }
    }
}
