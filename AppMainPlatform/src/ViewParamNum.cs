/*
 * Holds a numeric parameter whose value is kept as a long in the base class's object slot,
 * together with its range, resolution, unit, step sizes and display text. Setting Min or Max
 * raises RangeChanged, and setting Resolution or Unit refreshes the display text and the button.
 * ParameterSetNumDisp and ParameterSetNumVal write the fields directly and raise nothing, leaving
 * the refresh to Initialize. CopyPropertyFromDoc copies the same settings from a document-side
 * parameter through the properties, so their notifications fire.
 */
using System.Windows.Forms;
using ScpiIFCWrapper;
using AppMainPlatformWeb;

namespace AppMainPlatform
{
    public class ViewParamNum : ParamBaseView
    {
        #region private member

        /// <summary>
        /// Text part of the display; GetDisplayValue appends m_DisplayUnit to it.
        /// </summary>
        private string m_DisplayValue = "";

        /// <summary>
        /// 変更後差分の単位 
        /// </summary> 
        /// <remarks>
        /// 上下カーソル　-> レゾリューション単位での増減
        /// </remarks>
        protected long m_StepSize = 1;

        /// <summary>
        /// 上下カーソル増減値
        /// </summary>
        /// <remarks>
        /// 上下カーソル　-> 定数値増減
        /// </remarks>
        protected long m_UpDownStep = 1;

        /// <summary>
        /// エンコーダ増減値
        /// </summary>
        /// <remarks>
        /// エンコーダ　-> エンコード単位での増減
        /// </remarks>
        protected long m_EncoderStep = 1;

        /// <summary>
        /// 設定値最小値
        /// </summary>
        /// <remarks>
        /// レゾリューション倍した値
        /// </remarks>
        protected long m_Min = long.MinValue;

        /// <summary>
        /// 設定値最大値
        /// </summary>
        /// <remarks>
        /// レゾリューション倍した値
        /// </remarks>
        protected long m_Max = long.MaxValue;

        private string m_DisplayUnit = "";

        /// <summary>
        /// Handlers receive the maximum before the minimum.
        /// </summary>
        public delegate void RangeChangedEventHandler(object sender, long nMax, long nMin);

        /// <summary>
        /// レゾリューション
        /// </summary>
        /// <remarks>
        /// 固定値としてはDBMを主に使用　Watt⇒dBm等の単位変換の時は一時的に1000
        /// </remarks>
        private long m_Resolution = 1;

        /// <summary>
        /// 単位
        /// </summary>
        private string m_Unit = "";

        #endregion private member

        /// <summary>
        /// 倍率による表示桁数制御の時だけ使う
        /// </summary>
        /// <remarks>
        /// Scpi.FormatNumericListen引数
        /// vBhAbbreviate = false:指数部なし表示 
        /// vBhAbbreviate = true :单位フィールドで指数表示 
        /// </remarks>
        private int m_Digit;

        /// <summary>
        /// 単位変更時の上下／スケールのデリゲート呼出制御
        /// </summary>
        /// <remarks>
        /// スケールクラスのユニット変更処理からの上下・スケール処理呼びだし対策
        /// 単位変更時の対象HDLの差分による上下等のデリゲート起動を抑制する
        /// </remarks>
        private bool m_EnableDialogStep = false;

        #region Properties

        /// <summary>
        /// 値
        /// </summary>
        public virtual long Value
        {
            get
            {
                // A null value reads as 0. A non-null value must be a boxed long, because unboxing
                // any other boxed type to long throws InvalidCastException.
                if (base.BaseValue != null)
                {
                    return (long)base.BaseValue;
                }
                return 0;
            }
            set
            {
                base.BaseValue = (object)value;
            }
        }

        /// <summary>
        /// デフォルト値
        /// </summary>
        public long paramDefault
        {
            get
            {
                // Unlike Value there is no null fallback, so a null or non-long default throws
                // when it is unboxed.
                return (long)base.BaseDefault;
            }
            set
            {
                base.BaseDefault = (object)value;
            }
        }

        public virtual long Min
        {
            get
            {
                return this.m_Min;
            }
            set
            {
                this.m_Min = value;

                // Sends both current bounds each time, so changing Min and then Max fires the
                // event twice, the first time with a half-updated range.
                this.RaiseRangeChanged();
            }
        }

        public virtual long Max
        {
            get
            {
                return this.m_Max;
            }
            set
            {
                this.m_Max = value;

                this.RaiseRangeChanged();
            }
        }

        public virtual long Resolution
        {
            get
            {
                return m_Resolution;
            }
            set
            {
                this.m_Resolution = value;

                // Changing Resolution re-renders the display text and the button;
                // ParameterSetNumDisp and ParameterSetNumVal skip this by writing m_Resolution
                // directly.
                this.UpdateDisplayValue();

                this.UpdateButton();
            }
        }

        public virtual string Unit
        {
            get
            {
                return this.m_Unit;
            }
            set
            {
                this.m_Unit = value;

                this.UpdateDisplayValue();

                this.UpdateButton();
            }
        }

        public virtual string DisplayUnit
        {
            get
            {
                return this.m_DisplayUnit;
            }
            set
            {
                this.m_DisplayUnit = value;
            }
        }

        public virtual string DisplayValue
        {
            get
            {
                return this.m_DisplayValue;
            }
            set
            {
                this.m_DisplayValue = value;
            }
        }

        public virtual long StepSize
        {
            get
            {
                return m_StepSize;
            }
            set
            {
                this.m_StepSize = value;
            }
        }

        public virtual long UpDownStep
        {
            get
            {
                return this.m_UpDownStep;
            }
            set
            {
                this.m_UpDownStep = value;
            }
        }

        public virtual long EncoderStep
        {
            get
            {
                return m_EncoderStep;
            }
            set
            {
                this.m_EncoderStep = value;
            }
        }

        public virtual PrefixDef paramPrefix
        {
            get
            {
                return this.m_Prefix;
            }
            set
            {
                this.m_Prefix = value;

                // A prefix or digit change refreshes only the display text and leaves the button
                // as it is.
                this.UpdateDisplayValue();
            }
        }

        public virtual int Digit
        {
            get
            {
                return this.m_Digit;
            }
            set
            {
                this.m_Digit = value;

                this.UpdateDisplayValue();
            }
        }

        public virtual bool EnableDialogStep
        {
            get
            {
                return m_EnableDialogStep;
            }
            set
            {
                this.m_EnableDialogStep = value;
            }
        }

        private PrefixDef m_Prefix = PrefixDef.FIXED;

        #endregion Properties

        #region Constructors

        /// <summary>
        /// This constructor leaves ParameterType unset here and keeps all three step sizes at 1.
        /// </summary>
        public ViewParamNum(long Id)
            : base(Id, -1)
        {
        }

        public ViewParamNum(long Id,long menu,long step)
            : base(Id, menu)
        {
            // One step value seeds all three step sizes; each can be changed on its own afterwards
            // through its property.
            this.m_StepSize = step;

            this.m_UpDownStep = step;

            this.m_EncoderStep = step;

            ParameterType = ParamType.TypeDecimal;
        }

        #endregion Constructors

        #region Methods

        public override void ParameterSetNumDisp(string title, bool sameset, long defval, long reso, string unit)
        {
            // Fields are written directly, so no display refresh, button update or RangeChanged
            // event happens here; Initialize refreshes the display and button later.
            this.m_Resolution = reso;

            this.m_Unit = unit;

            base.ParameterSetNumDisp(title, sameset, defval, reso, unit);
        }

        public override void ParameterSetNumVal(string title, bool sameset, long defval, long min, long max, long reso, string unit)
        {
            this.m_Min = min;

            this.m_Max = max;

            this.m_Resolution = reso;

            this.m_Unit = unit;

            base.ParameterSetNumVal(title, sameset, defval, min, max, reso, unit);
        }

        public override void Initialize()
        {
            // Display text and button are rebuilt from the stored settings before the base
            // initialization runs.
            this.UpdateDisplayValue();
            this.UpdateButton();

            base.Initialize();
        }

        public override string GetDisplayValue()
        {
            // Example: value text 12.50 and unit dBm give 12.50dBm, with no separator.
            return m_DisplayValue + m_DisplayUnit;
        }


        /// <summary>
        /// ドキュメントパラメータ->画面パラメータ
        /// 処理：アプリ内部(数値パラメータの子孫)にて利用している文字列、数値などを含めた
        /// パラメータアイテムのプロパティデータを利用する場合に、
        /// ドキュメントクラスで管理している自身のプロパティ値セットと置き替える
        /// </summary>
        /// <param name="docParam"></param>
        public override void CopyPropertyFromDoc(ParamBaseDoc docParam)
        {
            //親のパラメータプロパティセット
            base.CopyPropertyFromDoc(docParam);

            // Throws InvalidCastException unless the document parameter is a DocParamNum.
            DocParamNum refDocParam = (DocParamNum)docParam;

            // Max is set before Min, so RangeChanged fires twice, and its first call pairs the new
            // Max with the old Min.
            this.Max = refDocParam.Max;
            this.Min = refDocParam.Min;

            this.Resolution = refDocParam.Resolution;
            this.Unit = refDocParam.Unit;

        }

        /// <summary>
        /// 最大値 or 最小値を変更した時に通知させるデリゲートを追加する
        /// </summary>
        protected virtual void RaiseRangeChanged()
        {
            if (this.RangeChanged != null)
            {
                this.RangeChanged(this, this.m_Max, this.m_Min);
            }
        }

        #endregion Methods

        /// <summary>
        /// 最大値 or 最小値を変更した時に通知させるイベント
        /// </summary>
        public event RangeChangedEventHandler RangeChanged;
    }
}
