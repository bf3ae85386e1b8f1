/*
 * Holds a text parameter whose value and default are kept as strings in the base class's object
 * slots, along with a minimum length, a maximum length and a string of disallowed characters. The
 * limits are set either by ParameterSetString before the base setup or copied from a
 * DocParamString in CopyPropertyFromDoc. This class only stores the limits and applies no check to
 * them itself. The display text is the raw value, with no unit.
 */
using System.Windows.Forms;
using ScpiIFCWrapper;
using AppMainPlatformWeb;

namespace AppMainPlatform
{
    public class ViewParamString : ParamBaseView
    {
        /// <summary>
        /// Empty by default, so no characters are listed.
        /// </summary>
        private string m_DisableLetters = "";
        /// <summary>
        /// 最小文字長さ
        /// </summary>
        private long m_MinLength;

        /// <summary>
        /// 最大文字長さ
        /// </summary>
        private long m_MaxLength;

        #region Properties

        /// <summary>
        /// 値
        /// </summary>
        public string Value
        {
            get
            {
                // Returns null when nothing is stored; a stored value that is not a string throws
                // InvalidCastException.
                return (string)base.BaseValue;
            }
            set
            {
                base.BaseValue = value;
            }
        }

        /// <summary>
        /// デフォルト値
        /// </summary>
        public string paramDefault
        {
            get
            {
                return (string)base.BaseDefault;
            }
            set
            {
                base.BaseDefault = value;
            }
        }

        /// <summary>
        /// 最小文字長さ
        /// </summary>
        public long MinLength
        {
            get
            {
                return this.m_MinLength;
            }
            set
            {
                this.m_MinLength = value;
            }
        }

        /// <summary>
        /// 最大文字長さ
        /// </summary>
        public long MaxLength
        {
            get
            {
                return this.m_MaxLength;
            }
            set
            {
                this.m_MaxLength = value;
            }
        }

        /// <summary>
        /// 禁止文字
        /// </summary>
        public string DisableLetters
        {
            get
            {
                return this.m_DisableLetters;
            }
            set
            {
                this.m_DisableLetters = value;
            }
        }
        #endregion Properties

        #region Constructors

        public ViewParamString(long Id, long menu)
            : base(Id, menu)
        {
            ParameterType = ParamType.TypeString;
        }

        #endregion Constructors

        public override void ParameterSetString(string title, bool sameset, string defval, long minlength, long maxlength, string disableletters)
        {
            this.m_MinLength = minlength;

            this.m_MaxLength = maxlength;

            this.m_DisableLetters = disableletters;

            base.ParameterSetString(title, sameset, defval, minlength, maxlength, disableletters);
        }

        public override void Initialize()
        {
            // Only the button is refreshed, since the display text is the value itself and there
            // is nothing separate to rebuild.
            this.UpdateButton();

            base.Initialize();
        }

        public override string GetDisplayValue()
        {
            // Can return null when no value has been set.
            return this.Value;
        }

        /// <summary>
        /// ドキュメントパラメータ->画面パラメータ
        /// 処理：アプリ内部にて利用している文字列、数値などを含めた
        /// パラメータアイテムのプロパティデータを利用する場合に、
        /// ドキュメントクラスで管理している自身のプロパティ値セットと置き替える
        /// </summary>
        /// <param name="docParam"></param>
        public override void CopyPropertyFromDoc(ParamBaseDoc docParam)
        {
            //親のパラメータプロパティセット
            base.CopyPropertyFromDoc(docParam);

            // Throws InvalidCastException unless the document parameter is a DocParamString.
            DocParamString refDocParam = (DocParamString)docParam;

            //自パラメータの最小文字数制限をドキュメントから取得
            this.MinLength = refDocParam.MinLength;

            //自パラメータの最大文字数制限をドキュメントから取得
            this.MaxLength = refDocParam.MaxLength;

            //自パラメータの禁止文字をドキュメントから取得
            this.DisableLetters = refDocParam.DisableLetters;
        }
    }
}
