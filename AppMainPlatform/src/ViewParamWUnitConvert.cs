/*
 * Adds to the seven-unit parameter a real-valued slot for index 4, kept in m_W_Value instead of
 * the long value array. When the companion list selects index 4, the value, DoubleValue, range and
 * unit conversion use this double, while other indices defer to the base class. SetDefaultValue
 * fills the double from the default, and SetArray copies it from the update's W_Value before the
 * base handles the long array. Step sizes and Value ignore the selected unit and return the stored
 * index-0 figures.
 */
using System;
using System.Text;
using System.Windows.Forms;
using ScpiIFCWrapper;
using AppMainPlatformWeb;

namespace AppMainPlatform
{
    public class ViewParamWUnitConvert : ViewParamUnitConvert
    {
        private double m_W_Value;

        #region Override
        public override object BaseValue
        {
            get
            {
                // At index 4 this returns a boxed double, so callers must not unbox it as a long.
                if (ParamIndex == 4)
                {
                    return m_W_Value;
                }
                return base.BaseValue;
            }
        }

        public override object ObjValue
        {
            get
            {
                if (ParamIndex == 4)
                {
                    return m_W_Value;
                }
                return base.ObjValue;
            }
        }

        public override long Min
        {
            get
            {
                // At index 4 the stored index-0 bound is returned without conversion, because the
                // base getter unboxes GetUnitValue as a long, and that would throw on the double
                // returned for this index.
                if (ParamIndex == 4)
                {
                    return this.m_Min;
                }
                return base.Min;
            }
        }

        public override long Max
        {
            get
            {
                if (ParamIndex == 4)
                {
                    return this.m_Max;
                }
                return base.Max;
            }
        }

        public override long StepSize
        {
            get
            {
                // This getter and the three step getters below return the stored index-0 steps for
                // every unit, because the base getters unbox GetUnitValue as a long and index 4
                // returns a double.
                return this.m_StepSize;
            }
        }

        public override long UpDownStep
        {
            get
            {
                return this.m_UpDownStep;
            }
            set
            {
                base.UpDownStep = value;
            }
        }

        public override long LeftRightStep
        {
            get
            {
                return this.m_LeftRightStep;
            }
            set
            {
                base.LeftRightStep = value;
            }
        }

        public override long EncoderStep
        {
            get
            {
                return this.m_EncoderStep;
            }
            set
            {
                base.EncoderStep = value;
            }
        }

        public override long Value
        {
            get
            {
                // Always the index-0 value, whatever unit is selected.
                if (ParamValueArray != null) return ParamValueArray[0];
                else return 0;
            }
        }
        #endregion

        public double WValue
        {
            get
            {
                return this.m_W_Value;
            }
            set
            {
                this.m_W_Value = value;
            }
        }

        #region Constructors

        public ViewParamWUnitConvert(long Id, PrefixDef[] prefix, int[] digit)
            : base(Id, prefix, digit)
        {
            DoubleValue = 0;
            ParameterType = ParamType.TypeUnit;
        }

        public ViewParamWUnitConvert(long Id, long[] menu, long step, PrefixDef[] prefix, int[] digit)
            : base(Id, menu, step, prefix, digit)
        {
            DoubleValue = 0;
            ParameterType = ParamType.TypeUnit;
        }

        public ViewParamWUnitConvert(long Id, long[] menu, long step, PrefixDef[] prifix, int[] digit, long updown, long enc, long leftright)
            : base(Id, menu, step, prifix, digit, updown, enc, leftright)
        {
            DoubleValue = 0;

            ParameterType = ParamType.TypeUnit;
        }

        #endregion //#region Constructors

        protected override void SetDefaultValue()
        {
            // The base default is divided as a real number, so its fraction is kept in watts.
            m_W_Value = UnitConvert.Convert(ParamUnitArray[0], ParamUnitArray[4], ((double)(long)BaseDefault / ParamResoArray[0]));

            // The base then fills every index up to the companion list's Max from the default,
            // index 4 included, and sends its value-changed notification. Only after that is index
            // 4 of the long array overwritten with long.MaxValue.
            base.SetDefaultValue();

            //WはmaxValueが初期値
            ParamValueArray[4] = long.MaxValue;
        }

        protected override string UpdateDoubleValue()
        {
            if (Param != null)
            {
                // Index 4 takes the stored double directly, while other indices divide the long by
                // the resolution, so 1255 at resolution 100 gives 12.55. Returns the selected unit
                // name, or an empty string when there is no companion list.
                int unit = (int)ParamIndex;

                if (unit == 4)
                {
                    DoubleValue = m_W_Value;
                }
                else
                {
                    DoubleValue = (double)ParamValueArray[ParamIndex] / (double)ParamResoArray[ParamIndex];
                }

                return ParamUnitArray[unit];
            }

            return "";
        }

        /// <summary>
        /// 単位変更用のデータクラスセット
        /// </summary>
        /// <param name="unitaray"></param>
        public override void SetArray(UnitArray unitaray)
        {
            object obj = (object)unitaray;
            TargetProperty target = unitaray.ParamProperty;
            switch (target)
            {
                case TargetProperty.VALUE:
                    // Same gate as the base class; when EnableDelegate is true, DoBeforeDelegates
                    // runs here and again inside base.SetArray.
                    if ((EnableDelegate == false) || (EnableDelegate && DoBeforeDelegates(obj))) //下位から単位を利用する場合等
                    {
                        if (EnableValueChange)//基本の変更処理
                        {
                            m_W_Value = unitaray.W_Value;
                        }
                    }
                    break;
                default:
                    break;
            }
            // Always runs, so the long array and resolution updates follow the base rules.
            base.SetArray(unitaray);
        }

        protected override object GetUnitValue(long DBMValue)
        {
            // Index 4 returns the converted real value boxed as a double, without multiplying by a
            // resolution; other indices use the base long conversion.
            if(ParamIndex == 4)
            {
                double val = (double)DBMValue / (double)ParamResoArray[0];
                return (object)(UnitConvert.Convert(ParamUnitArray[0], ParamUnitArray[4], val));
            }

            return base.GetUnitValue(DBMValue);
        }

        protected override int GetRealDigit()
        {
            // Uses the per-unit digit count for the selected index.
            return Digit;
        }
    }
}
