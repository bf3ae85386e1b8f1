/*
 * Shows one value in any of seven units, chosen by the current Value of a companion list parameter
 * (ParamIndex). Per-unit arrays hold the unit name, resolution, prefix, digit count, menu and
 * value, and the overridden getters return the entry at ParamIndex, falling back to defaults when
 * an array is missing. Range and step sizes are stored once in the index-0 unit and converted on
 * read by GetUnitValue. ParameterSetUnitDisp or ParameterSetUnitVal must run first: they allocate
 * the arrays, attach the companion list, compute each unit's value from the default and subscribe
 * to unit changes.
 */
using System;
using System.Text;
using System.Windows.Forms;
using ScpiIFCWrapper;
using AppMainPlatformWeb;

namespace AppMainPlatform
{
    public class ViewParamUnitConvert: ViewParamEntry
    {
        /// <summary>
        /// Every per-unit array has exactly seven entries indexed by ParamIndex; index 0 is the
        /// unit in which the default, range and steps are given.
        /// </summary>
        private string[] m_UnitArray;
        private long[] m_ResoArray;
        private long[] m_ValueArray;
        private ViewParamList m_Param;
        private long[] m_MenuIDArray;

        /// <summary>
        /// Allocated only by the constructors that take a menu array; the MenuArray setter writes
        /// into it and throws if it was never allocated.
        /// </summary>
        private MenuInfo[] m_MenuArray;
        private PrefixDef[] m_PrefixArray;
        private int[] m_DigitArray;

        #region null オーバーライドプロパティ
        public MenuInfo[] MenuArray
        {
            get
            {
                return m_MenuArray;
            }
            set
            {
                // Copies exactly seven items, so a shorter source throws IndexOutOfRangeException.
                for (int i = 0; i < 7; i++)
                {
                    m_MenuArray[i] = value[i];
                }
            }
        }
        public long[] MenuIDArray
        {
            get
            {
                return m_MenuIDArray;
            }
            set
            {
                CopyArray(value, m_MenuIDArray);
            }
        }
        #endregion//#region null オーバーライドプロパティ

        #region オーバーライドプロパティ
        public override object BaseValue
        {
            get
            {
                // Only the getter is overridden, so assignments still go to the inherited setter.
                if (ParamValueArray != null) return ParamValueArray[ParamIndex];
                else return 0;
            }
        }
        public override int Digit
        {
            get
            {
                if (m_DigitArray != null) return m_DigitArray[ParamIndex];
                else return 0;
            }
        }

        public override long Max
        {
            get
            {
                // Stored in the index-0 unit and converted to the selected unit on each read.
                return (long)GetUnitValue(this.m_Max);
            }
        }

        public override long Min
        {
            get
            {
                return (long)GetUnitValue(this.m_Min);
            }
            // Writes the field directly, without calling a base setter or raising any range
            // notification.
            set
            {
                this.m_Min = value;
            }
        }

        public override PrefixDef paramPrefix
        {
            get
            {
                if (m_PrefixArray != null) return m_PrefixArray[ParamIndex];
                else return PrefixDef.FLOATING;
            }
        }

        public override long Resolution
        {
            get
            {
                if (m_ResoArray != null) return m_ResoArray[ParamIndex];
                else return 1;
            }
        }

        public override long StepSize
        {
            get
            {
                return (long)GetUnitValue(m_StepSize);
            }
        }

        public override string Unit
        {
            get
            {
                if (m_UnitArray != null) return m_UnitArray[ParamIndex];
                else return "";
            }
        }

        public override long Value
        {
            get
            {
                if (m_ValueArray != null) return m_ValueArray[ParamIndex];
                else return 0;
            }
        }
        #endregion // オーバーライドプロパティ

        #region 各種パラメータ連携

        #region Array
        public string[] ParamUnitArray
        {
            get
            {
                return this.m_UnitArray;
            }
            set
            {
                // Like CopyArray, copies exactly seven entries into the existing array, which must
                // already be allocated.
                for (int i = 0; i < 7; i++)
                {
                    m_UnitArray[i] = value[i];
                }
            }
        }

        public long[] ParamResoArray
        {
            get
            {
                return this.m_ResoArray;
            }
            set
            {
                CopyArray(value, m_ResoArray);
            }
        }

        public long[] ParamValueArray
        {
            get
            {
                return this.m_ValueArray;
            }
            set
            {
                CopyArray(value, m_ValueArray);
            }
        }
        #endregion //#region Array

        public override ViewParamList Param
        {
            get
            {
                return m_Param;
            }
            set
            {
                m_Param = value;
            }
        }

        public override MenuInfo paramMenu
        {
            get
            {
                if (m_MenuArray != null) return m_MenuArray[ParamIndex];
                else return null;
            }
        }

        public int ParamIndex
        {
            get
            {
                // The companion list's Value is used directly as an array index, so it must stay
                // within 0..6. Without a list the index is 0.
                if (Param != null) return (int)Param.Value;
                else return 0;
            }
        }

        public virtual object ObjValue
        {
            get
            {
                // Needs the value array to exist; unlike Value there is no fallback.
                return ParamValueArray[ParamIndex];
            }
        }

        public override long LeftRightStep
        {
            set
            {
                base.LeftRightStep = value;
            }
            get
            {
                // Left/right, up/down and encoder steps are all stored in the index-0 unit and
                // converted on read like Max; writes pass the index-0 value to the base setter
                // unchanged.
                return (long)GetUnitValue(this.m_LeftRightStep);
            }
        }

        public override long UpDownStep
        {
            set
            {
                base.UpDownStep = value;
            }
            get
            {
                return (long)GetUnitValue(this.m_UpDownStep);
            }
        }

        public override long EncoderStep
        {
            set
            {
                base.EncoderStep = value;
            }
            get
            {
                return (long)GetUnitValue(this.m_EncoderStep);
            }
        }
        #endregion //#region 各種パラメータ連携

        public virtual object ObjMax
        {
            get
            {
                // Returns the converted value boxed. The setter takes a boxed long in the index-0
                // unit and stores it without conversion.
                return GetUnitValue(this.m_Max);
            }
            set
            {
                m_Max = (long)value;
            }
        }

        public virtual object ObjMin
        {
            get
            {
                return GetUnitValue(this.m_Min);
            }
            set
            {
                // Goes through Min, which in this class only writes m_Min.
                Min = (long)value;
            }
        }
        public virtual object ObjLeftRight
        {
            get
            {
                return GetUnitValue(m_LeftRightStep);
            }
            set
            {
                LeftRightStep = (long)value;
            }
        }
        public virtual object ObjUpDown
        {
            get
            {
                return GetUnitValue(m_UpDownStep);
            }
            set
            {
                UpDownStep = (long)value;
            }
        }
        public virtual object ObjEnc
        {
            get
            {
                return GetUnitValue(m_EncoderStep);
            }
            set
            {
                EncoderStep = (long)value;
            }
        }

        #region Constructors

        public ViewParamUnitConvert(long Id, PrefixDef[] prefix, int[] digit)
            : base(Id, prefix[0], digit[0])
        {
            // Only the prefix and digit arrays are allocated here, so the menu arrays stay null.
            // Both inputs need at least seven entries, and entry 0 also seeds the base.
            m_PrefixArray = new PrefixDef[7];
            m_DigitArray = new int[7];

            for (int i = 0; i < 7; i++)
            {
                m_PrefixArray[i] = prefix[i];
                m_DigitArray[i] = digit[i];
            }

            DoubleValue = 0;

            ParameterType = ParamType.TypeUnit;

            CurrentEntry = UnitEntry.Instance();
        }

        public ViewParamUnitConvert(long Id, long[] menu, long step, PrefixDef[] prefix, int[] digit)
            : base(Id, -2, step, prefix[0], digit[0], 1, 1, 1)
        {
            // All four arrays are allocated with seven entries, but only prefixes and digits are
            // filled here.
            m_MenuIDArray = new long[7];
            m_PrefixArray = new PrefixDef[7];
            m_DigitArray = new int[7];
            m_MenuArray = new MenuInfo[7];

            for (int i = 0; i < 7; i++)
            {
                m_PrefixArray[i] = prefix[i];
                m_DigitArray[i] = digit[i];
            }

            DoubleValue = 0;

            ParameterType = ParamType.TypeUnit;

            CurrentEntry = UnitEntry.Instance();
        }

        public ViewParamUnitConvert(long Id, long[] menu, long step, PrefixDef[] prifix, int[] digit, long updown, long enc, long leftright)
            : base(Id, -2, step, prifix[0], digit[0], updown, enc, leftright)
        {
            m_PrefixArray = new PrefixDef[7];
            m_DigitArray = new int[7];
            m_MenuIDArray = new long[7];
            m_MenuArray = new MenuInfo[7];

            // Copies the first seven menu IDs, so menu must hold at least seven entries.
            CopyArray(menu, m_MenuIDArray);

            for (int i = 0; i < 7; i++)
            {
                m_PrefixArray[i] = prifix[i];
                m_DigitArray[i] = digit[i];
            }

            DoubleValue = 0;

            ParameterType = ParamType.TypeUnit;

            CurrentEntry = UnitEntry.Instance();
        }

        #endregion //#region Constructors

        public override void ParameterSetUnitDisp(string title, bool sameset, long defval, long[] reso, string[] unit, ParamBase param, ParamBase inpedance)
        {
            // The arrays are allocated first because the ParamResoArray and ParamUnitArray setters
            // copy into existing arrays instead of replacing them.
            m_ResoArray = new long[7];
            m_UnitArray = new string[7];

            this.ParamResoArray = reso;
            this.ParamUnitArray = unit;

            // The companion must be a ViewParamList or the cast throws. It is stored before
            // SetDefaultValue, which loops up to its Max.
            m_Param = (ViewParamList)param;

            base.ParameterSetUnitDisp(title, sameset, defval, reso, unit, param, inpedance);

            // Runs after the base setup because it reads BaseDefault and the unit and resolution
            // arrays.
            SetDefaultValue();

            // From here on, each change of the selected unit calls OnUnitIndexChanged.
            m_Param.AddAfterNotification(OnUnitIndexChanged);
        }

        public override void ParameterSetUnitVal(string title, bool sameset, long defval, long min, long max, long[] reso, string[] unit, ParamBase param, ParamBase inpedance)
        {
            m_ResoArray = new long[7];

            m_UnitArray = new string[7];

            this.ParamResoArray = reso;

            this.ParamUnitArray = unit;

            // Min and Max are stored as given, in the index-0 unit, and converted only when read.
            m_Min = min;

            m_Max = max;

            m_Param = (ViewParamList)param;

            base.ParameterSetUnitVal(title, sameset, defval, min, max, reso, unit, param, inpedance);

            SetDefaultValue();

            m_Param.AddAfterNotification(OnUnitIndexChanged);
        }

        protected virtual void SetDefaultValue()
        {
            // Index 0 holds the default itself, and each index from 1 up to the companion list's
            // Max is converted from it, so that Max must not exceed 6. On a fresh array the
            // entries beyond it stay 0.
            if (m_ValueArray == null) m_ValueArray = new long[7];

            this.m_ValueArray[0] = (long)BaseDefault;

            double dval;
            long lval;
            int i = 1;
            for (; i <= this.m_Param.Max; i++)
            {
                // A volt unit on either side takes the real-valued path, which truncates the
                // scaled result toward zero. All other unit pairs take the integer path through
                // UnitConvert.GetIntValue, with 1000 as the intermediate resolution.
                if ((m_UnitArray[0] == "V") || (m_UnitArray[i] == "V"))
                {
                    // The base value is scaled to a real number before conversion: 1255 / 100
                    // gives 12.55.
                    dval = UnitConvert.Convert(this.m_UnitArray[0], this.m_UnitArray[i], ((double)(long)BaseDefault / (double)this.m_ResoArray[0]));
                    // Example: a converted 0.0179 with resolution 1000 gives 17.9, stored as 17.
                    this.m_ValueArray[i] = (long)(dval * this.m_ResoArray[i]);
                }
                else
                {
                    lval = UnitConvert.GetIntValue((long)BaseDefault, this.m_ResoArray[0], 1000);
                    lval = UnitConvert.Convert(this.m_UnitArray[0], this.m_UnitArray[i], lval);
                    this.m_ValueArray[i] = UnitConvert.GetIntValue(lval, 1000, m_ResoArray[i]);
                }
            }
            // Sends a notification with no data once all per-unit values are in place.
            OnParameterValueChanged(null);
        }

        /// <summary>
        /// 単位変更用のデータクラスセット
        /// </summary>
        /// <param name="unitaray"></param>
        public virtual void SetArray(UnitArray unitaray)
        {
            TargetProperty target = unitaray.ParamProperty;
            switch (target)
            {
                case TargetProperty.VALUE:
                    // DoBeforeDelegates is called only when EnableDelegate is true, and a false
                    // result skips the whole update. Otherwise the array is copied if
                    // EnableValueChange is set, listeners are notified if EnableNotifyChanged is
                    // set, and the after-delegates run if EnableDelegate is set.
                    if ((EnableDelegate == false) || (EnableDelegate && DoBeforeDelegates(unitaray))) //下位から単位を利用する場合等
                    {
                        if (EnableValueChange)//基本の変更処理
                        {
                            ParamValueArray = unitaray.Array;
                        }

                        if (EnableNotifyChanged) OnParameterValueChanged(unitaray); //選択値の変更処理

                        if (EnableDelegate) DoAfterDelegates();
                    }
                    break;

                case TargetProperty.RESOLUTION:
                    // Replaces the seven resolutions only; stored values are not rescaled and no
                    // notification is raised.
                    ParamResoArray = unitaray.Array;
                    break;
                // Other target properties are ignored.
                default:
                    break;
            }
        }

        private void CopyArray(long[] src, long[] des)
        {
            for (int i = 0; i < 7; i++)
            {
                des[i] = src[i];
            }
        }

        /// <summary>
        /// 単位ドロップダウンの選択が変更された時のコールバック
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="obj"></param>
        private void OnUnitIndexChanged(long Id, object obj)
        {
            // Both arguments are ignored; any unit change raises a value-changed notification with
            // no data.
            OnParameterValueChanged(null);
        }

        /// <summary>
        /// 指定の単位での値を返す
        /// </summary>
        /// <param name="DBMValue"></param>
        /// <returns></returns>
        protected virtual object GetUnitValue(long DBMValue)
        {
            long value = DBMValue;
            // Index 0 returns the stored value unchanged. Otherwise the value is divided by the
            // index-0 resolution, converted between the two units, multiplied by the target
            // resolution and truncated. Example: 1255 at resolution 100 is 12.55 in the first unit
            // before conversion.
            if(ParamIndex != 0)
            {
                double val = (double)DBMValue / (double)ParamResoArray[0];
                value = (long)(UnitConvert.Convert(m_UnitArray[0], m_UnitArray[ParamIndex], val) * m_ResoArray[ParamIndex]);
            }
            return value;
        }
    }
}
