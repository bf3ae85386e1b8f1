using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace AppMainPlatform
{
	/// <summary>
	/// Expanded parameters Linear
	/// 
	/// saved value rewritten, saving unit changed	
	/// </summary>
    public class DocParamThresholLin : DocParamNum
    {
		//for Line to Range trancnilary
		private const double V_Border = 224;

		/// <summary>
		/// With the border of the resolution high side
		/// The following resolution by changing the resolution of the upper
		/// </summary>
		private long m_VResoUpper = (long)1e12;

		/// <summary>
		/// Resolution of the lower side of the border
		/// Bottom Resolution
		/// </summary>
		private long m_VResoLower = (long)1e14;

		/// <summary>
		/// default resolution
		/// </summary>
		private long m_VResoDefault = (long)1e14;

		/// <summary>
		/// Maximum values ??before expansion
		/// </summary>
        private double m_VMax;

		/// <summary>
		/// Extended Minimum Before
		/// </summary>
		private double m_VMin;

		/// <summary>
		/// Displayed on the face expanded parameter values 
		/// </summary>
		private double m_VValue;


        /// <summary>
        /// To enlarge the parameters of the maximum resolution when
        /// </summary>
		public virtual long VResoUpper
		{
			get{ return m_VResoUpper; }
            set { m_VResoUpper = value; }
		}

        /// <summary>
        /// To enlarge the parameter minimum resolution when the
        /// </summary>
		public virtual long VResoLower
		{
			get{ return m_VResoLower; }
            set { m_VResoLower = value; }
		}

		/// <summary>
		/// value by the internal calendar
		/// </summary>
        public override object BaseValue
        {
            get
            {
                // get : BaseValue/Resolution-> like a display value
                return (double)((decimal)(long)base.BaseValue / (decimal)Resolution);
            }
            set
            {
                if (value is double)
                {
                    // Resolution is picked from the new value before scaling, so the stored long
                    // uses the resolution that matches the value's size.
                    ChangeVResolution((double)value);
                    // set : newvalue * Rsolution -> internal value
                    base.BaseValue = (long)((decimal)((double)value) * (decimal)Resolution);
                    m_VValue = (double)value;
                }
                else
                {
                    base.BaseValue = (long)value;
                    // m_VValue follows a long write only when the base kept it, not when it was
                    // refused or changed.
                    if ((long)base.BaseValue == (long)value)
                    {
                        m_VValue = (double)((decimal)(long)value / (decimal)Resolution);
                    }
                }        
            }
        } 

        /// <summary>
        /// The default value of setting for the internal calendar
        /// </summary>  
        public override object BaseDefault
        {
            get
            {
                return base.BaseDefault;
            }
            set
            {
                base.BaseDefault = value;
                // Unlike BaseValue, a non-double default makes this cast throw, so defaults must
                // be passed as double.
                UpdateDocumentParam(TargetProperty.DEFAULT, (long)((double)value * Resolution));
            }
        }

        /// <summary>
        /// The default value by the internal calendar
        /// </summary>    
        public override long Value
        {
            get
            {
                if (BaseValue != null)
                {
                    // Computed from VValue rather than the stored long, so it follows the display
                    // value at the current Resolution.
                    return (long)(VValue * (Resolution));
                }
                return 0;

            }
        }

		/// <summary>
		/// value by the expansion parameters
		/// <value>The m_ V Value.VValue = m_Value / m_VResolutionSpecies</value>
		/// </summary>
		public virtual double VValue
		{
			get{ return m_VValue;}
			set{ SetValue(value);}
		}

        /// <summary>
        /// mVValue conversion coefficients for a value
        /// </summary>
        public virtual long VResoDefault
		{
			get{ return m_VResoDefault; }
            set { m_VResoDefault = value; }
		}

        /// <summary>
        /// get: and Maximum by the internal calendar
        /// set: expanded according to their conversion parameter to the maximum value of
        /// </summary>
        public override object ObjMax
        {
            get { return m_VMax; }
            set { m_VMax = (double)value; 
                // A lower maximum clamps the current value down through VValue, which also
                // notifies and may change the resolution.
                if (VValue > (double)value)
                {
                    VValue = (double)value;
                }
                // The document gets the maximum in internal units at the Resolution current after
                // any clamp.
                UpdateDocumentParam(TargetProperty.MAX, (long)((double)value * Resolution)); 
            }
        }

        /// <summary>
        /// get: and Minimum by the internal calendar
        /// set: expanded according to their conversion parameter to the minimum value of
        /// </summary>
        public override object ObjMin
        {
            get { return m_VMin; }
            set { m_VMin = (double)value; 
                // A higher minimum raises the current value to it in the same way.
                if (VValue < (double)value)
                {
                    VValue = (double)value;
                }
                UpdateDocumentParam(TargetProperty.MIN, (long)((double)value * Resolution));
            }
        }

        /// <summary>
        /// get: and Minimum by the internal calendar
        /// set: expanded according to their conversion parameter to the minimum value of
        /// </summary>
        public override long Min
        {
            get { return (long)(m_VMin * Resolution); }
            // m_VMin follows the Resolution current when set; a later resolution change moves the
            // long read back by the getter.
            set { m_Min = value; m_VMin = (double)value / Resolution; }
        }

        /// <summary>
        /// get: and Maximum by the internal calendar
        /// set: expanded according to their conversion parameter to the maximum value of
        /// </summary>
        public override long Max
        {
            get { return (long)(m_VMax * Resolution); }
            set { m_Max = value; m_VMax = (double)value / Resolution; }
        }

        /// <summary>
        /// Documentation に登録され、通知される DigitNum #パラメータ
        /// 
        /// 拡張パラメータの初期化
        /// 更新の場合はfor by expanding parameters, and update
        /// </summary>
		public DocParamThresholLin(long Id, string savetitle, bool save, bool powerdownsave)
			: base(Id, savetitle, save, powerdownsave)
		{
		}

        /// <summary>
        /// Documentation に登録され、通知される DigitNum #パラメータ
        /// 
        /// 拡張パラメータの初期化
        /// </summary>
		public DocParamThresholLin(long Id, string savetitle, bool save, bool powerdownsave, IniLevel inilevel,long vupper,long vlower)
			: base(Id, savetitle, save, powerdownsave)
		{
			m_VResoUpper = vupper;
			m_VResoLower = vlower;
			// The lower-side resolution becomes the default, so initialisation and preset scale by
			// it whatever the value's size.
			this.VResoDefault = m_VResoLower;
            SaIniLevel = inilevel;
		}

        /// <summary>
        /// 各通知パラメータを初期化
        /// 数値のとき
        /// </summary>
        /// <param name="title"> 通知タイトル文字</param>
        /// <param name="sameset">再通知フラグ</param>
        /// <param name="def"> 既定値</param>
        /// <param name="min"> 最小値</param>
        /// <param name="max"> 最大値</param>
        /// <param name="unit"> 単位表示</param>
        public override void ParameterSetNumVal(string title, bool sameset, long defval, long min, long max, long reso, string unit)
        {
            base.ParameterSetNumVal(title, sameset, defval, min, max, reso, unit);
            // The default and range are converted with VResoDefault, and Resolution is set to it
            // only after the base has run.
            m_VValue = (defval / (double)VResoDefault);
            m_VMax = max / (double)VResoDefault;
            m_VMin = min / (double)VResoDefault;
            Resolution = VResoDefault;
        }


        /// <summary>
        /// 初期化
        /// MeasSettingManagerから呼ばれる
        /// スナップショットの読み込み後に、層ごとに呼ばれる
        /// 1. 下層からの、初期化
        /// 2. 上層からの、初期化。パラメータによっては、実行しない(ex.帯域幅)
        /// MeasSettingMangerに初期圧もとに戻した旨を通知を出す。
        /// （再測定か、単位のみかを決定するため）
        /// 
        /// </summary>
        public override bool PresetInitialize()
        {
            // Only FORWARD and higher levels restore the default; lower levels keep the current
            // value.
            if (SaIniLevel >= IniLevel.FORWARD)
            {
                Resolution = VResoDefault;
                if (BaseDefault is double)
                {
                    // BaseDefault may hold a double after BaseDefault's setter, or a long scaled
                    // by the default resolution from setup.
                    VValue = (double)BaseDefault;
                }
                else
                {
                    VValue = ((long)BaseDefault) / (double)Resolution;
                }
            }
            return true;
        }

        /// <summary>
        /// 本体のパラメータをそのまま保存する
        /// </summary>
        /// <param name="writer">ファイルライタ</param>
        public override bool SavePrameter(XmlTextWriter writer, bool SaveType)
        {
            bool ret = false;

            // SaveType true is a normal settings save and false a power-down save; a parameter not
            // flagged for that kind skips it and still reports success.
            if (SaveType == true && Save == false)
            {
                return true;
            }
            if (SaveType == false && PowerDownSave == false)
            {
                return true;
            }
            if(BaseValue != null)
            {
                writer.WriteStartElement("Attribute");
                writer.WriteAttributeString("Name", strSaveTitle);
                // The display value is written, not the internal long, so RecallParameter parses a
                // double. ToString uses the invariant culture, so the text does not depend on the
                // current decimal separator.
                string strValue = ((double)VValue).ToString(CultureInfo.InvariantCulture);
                writer.WriteAttributeString("Value", strValue);
                writer.WriteEndElement();
                ret = true;
            }
            return ret;

        }

        /// <summary>
        /// セッティングファイルからの復帰
        /// </summary>
        /// <param name="xmlelm">指定されたタグ</param>
        /// <returns>常に復帰する</returns>
        public override bool RecallParameter(string Name, string Val)
        {
            if (Val != null && IsNumericValue(Val))
            {
                // Parsed as double so the BaseValue setter takes the double path and picks the
                // resolution from the value.
                double value;
                if (!double.TryParse(Val, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                {
                    value = double.Parse(Val);
                }
                PreSave = BaseValue;
                BaseValue = value;
                return true;
            }
            return false;
        }

       /// <summary>
		/// Expansion parameter value of the internal method of setting by the substitution
		/// by the Conversion Parameter resolution adjustment
		/// </summary>
		/// <value></value>
        private void SetValue(object newvalue)
        {
            // Only a long is scaled; the cast (double)newvalue on a boxed long throws
            // InvalidCastException, so longs cannot pass this branch.
            if (newvalue is long)
            {
               newvalue = (double)((decimal)(double)newvalue * (decimal)Resolution); 
            }

            // The same value is applied again only when SameSet is on; BaseValue returns a boxed
            // double, so Equals compares it as a double.
            if (BaseValue == null || !BaseValue.Equals(newvalue) || BaseValue.Equals(newvalue) && SameSet)
            {
                // A before-delegate returning false cancels the change and all notification.
                if (!this.EnableDelegate || (this.EnableDelegate && this.DoBeforeDelegates(newvalue)))
                {

                    if (EnableValueChange)
                    {                  
                        m_VValue = (double) newvalue;
                        // The resolution is chosen before the long Value is written, so the long
                        // uses the scale that fits the new value.
                        ChangeVResolution(VValue);
                        Value = (long)(m_VValue * Resolution);
                    }

                    if (EnableNotifyChanged)
                    {
                        OnParameterValueChanged((long)(VValue * Resolution));
                    }

                    if (this.EnableDelegate)
                    {
                        this.DoAfterDelegates();
                    }
                    
                }
            }

        }

        /// <summary>
        /// Values according to the resolution changes and set resolution
        /// </summary>
        /// <param name="newvalue"></param>
        private void ChangeVResolution(double newvalue)
        {
            long reso = GetVResolution(newvalue);
            // Resolution is assigned only when it differs, so its setter does not run for no
            // change.
            if (reso != Resolution)
            {
                Resolution = reso;
            }
        }

        /// <summary>
        /// Line to Range trancnilary
        /// </summary>
        /// <returns></returns>
        private long GetVResolution(double newvalue)
        {
            long reso = m_VResoUpper;
            // Values below V_Border (224) use m_VResoLower, others m_VResoUpper; by default 100
            // maps to 1e14 and 300 to 1e12.
            if (newvalue < V_Border)
            {
                reso = m_VResoLower;
            }
            return reso;
        }

        /// <summary>
        /// Documentationへのアクセス。
        /// ここはhogeの覚えにもなっています
        /// double -> vmax -> vval -> vmin
        /// long -> max -> value -> min
        /// </summary>
        /// <param name="id"> 被送元 Object ID</param>
        /// <param name="obj">  送信する値</param>
        /// <returns>行しない Return Value</returns>
        public override RangeErrCode RangeCheck(long id, ref object obj)
        {

            if (obj == null)
            {
                return RangeErrCode.NoObject;
            }
            // A double is compared with the display range, a long with the internal range at the
            // current Resolution; the bounds are inclusive.
            if (obj is double)
            {
                if ((double)obj > (double)ObjMax)
                {
                    return RangeErrCode.OutofOverRange;
                }
                if ((double)obj < (double)ObjMin)
                {
                    return RangeErrCode.OutofUnderRange;
                }
            }
            else
            {
                if ((long)obj > Max)
                {
                    return RangeErrCode.OutofOverRange;
                }
                if ((long)obj < Min)
                {
                    return RangeErrCode.OutofUnderRange;
                }
            }
            return RangeErrCode.Ok;
        }

        /// <summary>
        /// 最大値、最小値の文字列を更新する
        /// </summary>
        protected override void UpdateRangeMaxMinString()
        {
            // Expand the parameters to update the maximum and minimum strings
            try
            {
                double fmax = 0.0;
                double fmin = 0.0;
                // Calculated on the basis of parameter of the maximum and minimum values ??displayed on the screen
                if (ObjMax is double)
                {
                    fmax = double.Parse(ObjMax.ToString());
                    fmin = double.Parse(ObjMin.ToString());
                }
                else
                {
                    // Only taken when ObjMax is not a double; in this class ObjMax always returns
                    // m_VMax, a double.
                    fmax = double.Parse((System.Convert.ToDouble(ObjMax) / System.Convert.ToDouble(Resolution)).ToString());
                    fmin = double.Parse((System.Convert.ToDouble(ObjMin) / System.Convert.ToDouble(Resolution)).ToString());
                }
                
                string preMax = "";
                string preMin = "";

                // Negative only take the sign
                if (fmax < 0.0)
                {
                    preMax = "-";
                }
                if (fmin < 0.0)
                {
                    preMin = "-";
                }

                // Since the sign taken off a minus
                fmax = Math.Abs(fmax);
                fmin = Math.Abs(fmin);

                int maxsuffix = 0;
                int minsuffix = 0;


                // Calculate the length of integer digits to digits
                int maxdig = fmax.ToString().Length;
                int mindig = fmin.ToString().Length;

                // Expression in numerical strings of minimum and maximum values
                string max = DisplayValueHandling.CreateNumStringByFloating(fmax, maxdig, Resolution, out maxsuffix);
                string min = DisplayValueHandling.CreateNumStringByFloating(fmin, mindig, Resolution, out minsuffix);

                max = max.Replace(" ", "");
                min = min.Replace(" ", "");

                // The min suffix is fixed first and max is converted to it, so both strings share
                // one unit prefix.
                DisplayValueHandling.AdjustmentSuffix(ref min, ref minsuffix, Unit);
                DisplayValueHandling.SuffixConvert(ref max, (int)maxsuffix, (int)minsuffix);


                // Delete the post decimal "0"
                if (max.IndexOf(SaCurrentCulture.NumberDecimalSeparator()) != -1)
                {
                    // Zeros are trimmed only when a decimal separator is present, so integer zeros
                    // such as 100 stay.
                    while (max.EndsWith("0"))
                    {
                        max = max.Remove(max.Length - 1, 1);
                    }
                    if (max.EndsWith(SaCurrentCulture.NumberDecimalSeparator()))
                    {
                        // Delete the decimal point of character
                        max = max.Remove(max.Length - 1, 1);
                    }
                }
                // Minimum value Delete the post decimal "0" removed
                if (min.IndexOf(SaCurrentCulture.NumberDecimalSeparator()) != -1)
                {
                    while (min.EndsWith("0"))
                    {
                        min = min.Remove(min.Length - 1, 1);
                    }
                    if (min.EndsWith(SaCurrentCulture.NumberDecimalSeparator()))
                    {
                        // Delete the decimal point of character
                        min = min.Remove(min.Length - 1, 1);
                    }
                }

                // Number of digits larger than the case of Reso
                if (Resolution != 0)
                {
                    // Minimum resolution string
                    string resString = ((decimal)1 / (decimal)Resolution).ToString();
                    // The resolution step 1/Resolution is scaled to the same suffix so both limits
                    // are cut to the same precision.
                    DisplayValueHandling.SuffixConvert(ref resString, 8, minsuffix);

                    max = DisplayValueHandling.GetDigitNum(max, resString);
                    min = DisplayValueHandling.GetDigitNum(min, resString);
                }

                // A blank space insertion need
                if (max.Length >= 6)
                {
                    max = DisplayValueHandling.InsertSpaceinFractionalPart(max, " ", true, true);
                }
                if (min.Length >= 6)
                {
                    min = DisplayValueHandling.InsertSpaceinFractionalPart(min, " ", true, true);
                }

                // Update the maximum and minimum strings (stored as strings Max / Min with characters that do not need the display) to be displayed one way on the screen
                RangeMaxString = (preMax + max + " " + DisplayValueHandling.GetDigitUnit(minsuffix));
                RangeMinString = (preMin + min + " " + DisplayValueHandling.GetDigitUnit(minsuffix));

            }
            catch (Exception ex)
            {
                // A formatting failure is logged and the old range strings are left as they were.
                LogWrapperPlatform.Instance().EventLogPlatform( 
                    LogWrapperPlatform.EventType.Dialog,
                    this.ToString(),
                    "UpdateRangeMaxMinString -> " + ex.Message);
            }
        }

    }
}
