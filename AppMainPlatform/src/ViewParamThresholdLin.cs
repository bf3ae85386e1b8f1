/*
 * Holds a threshold as a long scaled by Resolution while still accepting real numbers. Assigning a
 * double to BaseValue multiplies it by Resolution and rounds it, and UpdateDoubleValue divides the
 * long back to fill DoubleValue. Real-valued step sizes are kept here, while the integer steps
 * passed to the base are fixed at 1. The entry handler is the shared ThresholdLinEntry instance.
 * Display text in pV gets two decimals for very small magnitudes.
 */
using System;
using System.Windows.Forms;
using ScpiIFCWrapper;
using AppMainPlatformWeb;

namespace AppMainPlatform
{
    public class ViewParamThresholdLin:ViewParamEntry
    {
        private double m_dUpDownStep;
        private double m_dEncStep;
        private double m_dLeftRightStep;

        //+++++++++++++++++++++++++++++++++++++++++++
        #region Properties

        /// <summary>
        /// 上下カーソルステップ
        /// </summary>
        public virtual double dUpDownStep
        {
            get
            {
                return this.m_dUpDownStep;
            }
            set
            {
                this.m_dUpDownStep = value;
            }
        }

        /// <summary>
        /// エンコーダ増減ステップ
        /// </summary>
        public virtual double dEncStep
        {
            get
            {
                return this.m_dEncStep;
            }
            set
            {
                this.m_dEncStep = value;
            }
        }

        /// <summary>
        /// 左右カーソル増減値
        /// </summary>
        public virtual double dLeftRightStep
        {
            get
            {
                return this.m_dLeftRightStep;
            }
            set
            {
                this.m_dLeftRightStep = value;
            }
        }

        #region 計算結果用
        public override long Value
        {
            get
            {
                if (base.BaseValue != null)
                {
                    // Must hold a boxed long; the BaseValue setter below stores a long in both of
                    // its branches.
                    return (long)base.BaseValue;
                }
                return 0;
            }
            set
            {
                base.Value = value;
            }
        }

        public override object BaseValue
        {
            get
            {
                return base.BaseValue;
            }
            set
            {
                // Math.Round here rounds halves to even, so a product of 2.5 becomes 2 and 3.5
                // becomes 4.
                if (value is double)
                {
                    double DoubleValue = (double)value;
                    // The product is rounded to the nearest integer: 0.0129 at Resolution 1000 gives
                    // 12.9, stored as 13. Large values overflow silently.
                    long LongValue = (long)Math.Round(DoubleValue * Resolution);
                    base.BaseValue = (object)LongValue;
                }
                else
                {
                    // Any value that is not a double must be a boxed long; a boxed int throws
                    // InvalidCastException on this unboxing.
                    long LongValue = (long)value;
                    base.BaseValue = (object)LongValue;
                }
            }
        }
        #endregion //#region 計算結果用

        #endregion Properties

        public ViewParamThresholdLin(long Id,  PrefixDef prifix, int digit)
            : base(Id, prifix, digit)
        {
        }

        public ViewParamThresholdLin(long Id,  long menu, long step, PrefixDef prifix, int digit, double upDown, double enc, double leftright)
            : base(Id,  menu, step, prifix, digit, 1, 1, 1)
        {
            // The real-valued steps are kept here, while the base receives 1 for its up/down,
            // encoder and left/right steps.
            m_dUpDownStep = upDown;
            m_dEncStep = enc;
            m_dLeftRightStep = leftright;
            CurrentEntry = ThresholdLinEntry.Instance();
        }

        #region ユニットエントリ
        //継承先必須明示　親のユニット情報からdoubleValueを更新

        protected override string UpdateDoubleValue()
        {
            // A null BaseValue leaves DoubleValue unchanged. Example: a stored 13 with Resolution
            // 1000 gives 0.013.
            if (BaseValue != null)
            {
                if (BaseValue is double)
                {
                    DoubleValue = (double)BaseValue;
                }else
                {
                    DoubleValue = (double)((long)BaseValue / (double)Resolution);
                }
            }
            return Unit;
        }
        #endregion //ユニットエントリ

        protected override void UpdateDisplayValueImpl()
        {
            base.UpdateDisplayValueImpl();

            //表示単位がpVの時は、桁数表示を変更したい
            if (DisplayUnit == "pV")
            {
                // Scales the magnitude to picovolts, so a DoubleValue of -3.456e-12 becomes 3.456
                // and shows as 3.46. Values of 10 or more keep the text produced by the base
                // implementation.
                double val = Math.Abs(DoubleValue) * 1000000000000;

                //10pV以下までの表示にする
                if(val < 10)DisplayValue = val.ToString("F2");
            }
        }
    }
}
