/*
 * Keeps one numeric parameter in seven slots (indices 0 to 6) at once: each slot holds a long in
 * ParamValueArray, scaled by that slot's entry in ParamResoArray, and slot 4 is held instead as
 * the double m_W_Value. Writes arrive through BaseValue or Value and pass SetBaseValue's delegate
 * and enable checks. SetUnitArray then converts the input from the slot chosen by ParamIndex into
 * the other slots, going through slot 0. After each change the whole array and the W value are
 * pushed to the document as a UnitArray, and SetArray applies such a bundle coming back.
 * RecallParameter and SavePrameter persist slots 0 and 3 plus the W value as one comma-separated
 * string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace AppMainPlatform
{
	public class DocParamWUnitConvert : DocParamUnitConvert
	{
		/// <summary>
		/// W value in the units of slot 4. Because it is a double, it is not truncated to a
		/// resolution step like the long slots, and BaseValue reads it instead of slot 4 of the
		/// array.
		/// </summary>
		private double m_W_Value = 0.0;

		public override object BaseValue
		{
			get
			{
				// For slot 4 the getter returns a boxed double, and for every other slot a boxed
				// long, so callers must check the runtime type before unboxing.
				if (this.ParamIndex == 4)
					return this.m_W_Value;
				return this.ParamValueArray[this.ParamIndex];
			}
			set { this.SetBaseValue(value); }
		}

		public override long Value
		{
			get
			{
				// Value always reports slot 0, whatever ParamIndex selects, and returns 1 before
				// the array exists.
				if (this.ParamValueArray != null)
				{
					return this.ParamValueArray[0];
				}
				return 1;
			}
			set
			{
				// The long is taken as a slot-0 count. GetUnitValue turns it into the current
				// slot's value (a double for slot 4), and the result then goes through the full
				// BaseValue set path, including clamping.
				this.BaseValue = this.GetUnitValue(value);
			}
		}

		public override long Max
		{
			get
			{
				return this.m_Max;
			}
			set
			{
				this.m_Max = value;
				// Lowering Max below the current slot-0 value re-sets Value to the new limit,
				// which runs the whole SetBaseValue path under the same enable flags as any other
				// write.
				if (this.Value > value)
					this.Value = value;
			}
		}

		public override long Min
		{
			get
			{
				return this.m_Min;
			}
			set
			{
				this.m_Min = value;

				// Mirror of Max: raising Min above the current slot-0 value pulls Value up to it.
				if (this.Value < value)
					this.Value = value;
			}
		}

		public double WValue
		{
			get { return this.m_W_Value; }
			set { this.m_W_Value = value; }
		}

		public DocParamWUnitConvert(long Id, string savetitle, bool save, bool powerdownsave) : base(Id, savetitle, save, powerdownsave) { }
		public DocParamWUnitConvert(long Id, string savetitle, bool save, bool powerdownsave, IniLevel inilevel) : base(Id, savetitle, save, powerdownsave, inilevel) { }

		protected override void SetDefaultValue()
		{
            // BaseDefault must be a boxed long here, taken as a slot-0 count. It is divided by
            // slot-0 resolution and converted from unit 0 to unit 4; for example, 1500 at
            // resolution 100 gives 15.0 in unit 0 before the conversion.
            this.m_W_Value = UnitConvert.Convert(this.ParamUnitArray[0], this.ParamUnitArray[4], (double)(long)this.BaseDefault / this.ParamResoArray[0]);
			base.SetDefaultValue();
			// After the base defaults are applied, slot 4 of the long array is filled with
			// long.MaxValue, and the W value itself lives only in m_W_Value.
			this.ParamValueArray[4] = long.MaxValue;
		}

		/// <summary>
		/// Restores from the string written by SavePrameter: slot 0 count, slot 3 count, W value.
		/// Slots 3 and 4 keep the stored values and the other slots are recomputed from slot 0.
		/// This write bypasses SetBaseValue, so no delegates, enable flags or Min/Max clamping
		/// apply, and the result goes to the document as a VALUE-tagged UnitArray.
		/// </summary>
		public override bool RecallParameter(string Name, string Val)
		{
			bool ret = true;
			// Split into at most three parts, so any further commas stay inside the third part.
			string[] pairs = Val.Split(",".ToCharArray(), 3);

			if (pairs[0] != null && this.IsNumericValue(pairs[0]))
			{
				long value = Int64.Parse(pairs[0]);
				this.ParamValueArray[0] = value;
			}
			else
			{
				// A non-numeric field returns false at once, and fields parsed before it stay
				// stored.
				return false;
			}
			if (pairs[1] != null && this.IsNumericValue(pairs[1]))
			{
				long value = Int64.Parse(pairs[1]);
				this.ParamValueArray[3] = value;
			}
			else
			{
				return false;
			}
			if (pairs[2] != null && this.IsNumericValue(pairs[2]))
			{
				double value = Double.Parse(pairs[2]);
				this.m_W_Value = value;
			}
			else
			{
				return false;
			}
			// Indices 3 and 4 are skipped because they were restored directly above. Index 0 is
			// also recomputed, from itself.
			for (int i = 0; i < 7; i++)
			{
				if (i != 3 && i != 4)
				{
					// The division is done in double so the fraction is kept. For example,
					// 1234 / 100 gives 12.34.
					var res = UnitConvert.Convert(this.ParamUnitArray[0], this.ParamUnitArray[i], ((double)this.ParamValueArray[0] / (double)this.ParamResoArray[0]));
					// AwayFromZero rounds halves outward, so 2.5 steps becomes 3 and -2.5 becomes
					// -3 before the cast to long.
					this.ParamValueArray[i] = (long)Math.Round(res * this.ParamResoArray[i], MidpointRounding.AwayFromZero);
				}
			}
			var ua = new UnitArray();
			// The bundle carries the live ParamValueArray reference, not a copy, so the receiver
			// sees later in-place changes.
			ua.Array = this.ParamValueArray;
			ua.W_Value = this.m_W_Value;
			ua.ParamProperty = TargetProperty.VALUE;
			this.UpdateDocumentParam(TargetProperty.ARRAY, ua);
			return ret;
		}

		/// <summary>
		/// Writes one Attribute element whose Value is slot 0, slot 3 and the W value joined by
		/// commas, which is the format RecallParameter parses. A skipped save still returns true.
		/// </summary>
		public override bool SavePrameter(XmlTextWriter writer, bool SaveType)
		{
			bool ret = false;
			if (SaveType == true && this.Save != true) // called by PresetSave / 保存
			{
				return true;
			}
			if (SaveType == false && this.PowerDownSave != true) // called by DownloadSave / ダウンロード保存
			{
				return true;
			}

			if (this.BaseValue != null)
			{
				writer.WriteStartElement("Attribute");
				writer.WriteAttributeString("Name", this.strSaveTitle);

				string tmpVal = this.ParamValueArray[0].ToString() + "," + this.ParamValueArray[3].ToString() + "," + this.m_W_Value.ToString();

				writer.WriteAttributeString("Value", tmpVal);
				writer.WriteEndElement();
				ret = true;
			}
			return ret;
		}

		/// <summary>
		/// Converts an incoming value for the slot at ParamIndex into every other slot. Each case
		/// first produces buffer (the slot-0 count), micro (the value in slot 3's units) and the W
		/// value, and then buffer is clamped and the array is filled. Adding half a resolution step
		/// away from zero before truncating rounds half away from zero: 1.237 at resolution 100
		/// becomes 1.242 and then 124, and -1.237 becomes -124.
		/// </summary>
		protected override void SetUnitArray(object newvalue)
		{
			double dbVal = 0.0;
			long buffer = 0;
			double micro = 0.0;
			double offset = 0.0;

			switch (this.ParamIndex)
			{
				case 3:
					// Slot 3 accepts either a double already in slot-3 units or a long count
					// divided by slot 3's resolution; for example, 2500 at resolution 1000 gives
					// 2.5.
					if (newvalue is double)
					{
						micro = (double)newvalue;
					}
					else
					{
						micro = (double)((double)((long)newvalue) / (double)this.ParamResoArray[this.ParamIndex]);
					}

					// The W value and slot 0 are each derived from micro, not from one another.
					this.m_W_Value = UnitConvert.Convert(this.ParamUnitArray[3], this.ParamUnitArray[4], micro);
					dbVal = UnitConvert.Convert(this.ParamUnitArray[this.ParamIndex], this.ParamUnitArray[0], micro);
					offset = 1.0 / (this.ParamResoArray[0] * 2.0);
					dbVal += dbVal > 0 ? offset : -offset;
					buffer = (long)(dbVal * this.ParamResoArray[0]);
					break;

				case 4:
					// Input for slot 4 must be a boxed double, or the unboxing cast throws
					// InvalidCastException. Both micro and slot 0 are derived from it.
					this.m_W_Value = (double)newvalue;
					micro = UnitConvert.Convert(this.ParamUnitArray[this.ParamIndex], this.ParamUnitArray[3], this.m_W_Value);
					dbVal = UnitConvert.Convert(this.ParamUnitArray[this.ParamIndex], this.ParamUnitArray[0], this.m_W_Value);
					offset = 1.0 / (this.ParamResoArray[0] * 2.0);
					dbVal += dbVal > 0 ? offset : -offset;
					buffer = (long)(dbVal * ParamResoArray[0]);
					break;
				default:
					// Other slots require a boxed long count. Unless it is already slot 0,
					// ConvertIntdBmRound turns it into a slot-0 count, and micro and the W value
					// come from that count divided by slot-0 resolution.
					buffer = (long)newvalue;
					if (this.ParamIndex != 0)
					{
						buffer = ConvertIntdBmRound(this.ParamUnitArray[this.ParamIndex], this.ParamUnitArray[0], buffer);
					}
					dbVal = (double)buffer / (double)(this.ParamResoArray[0]);
					micro = UnitConvert.Convert(this.ParamUnitArray[0], this.ParamUnitArray[3], dbVal);
					this.m_W_Value = UnitConvert.Convert(this.ParamUnitArray[0], this.ParamUnitArray[4], dbVal);
					break;
			}
			// Only buffer is clamped to Min and Max; micro, the W value and the input slot keep
			// what was computed above.
			if (buffer < this.Min)
			{
				buffer = this.Min;
			}
			if (buffer > this.Max)
			{
				buffer = this.Max;
			}
			for (int i = 0; i < 7; i++)
			{
				// Slot 4 is never written here, because its value lives in m_W_Value.
				if (i != 4)
				{
					// The input slot stores the input itself: a double is scaled by that slot's
					// resolution and truncated, and a long is kept as is. This branch is tested
					// first, so when ParamIndex is 0, slot 0 gets the input rather than the
					// clamped buffer.
					if (i == this.ParamIndex)
					{
						if (newvalue is double)
						{
							this.ParamValueArray[this.ParamIndex] = (long)((double)newvalue * this.ParamResoArray[this.ParamIndex]);
						}
						else
						{
							this.ParamValueArray[this.ParamIndex] = (long)newvalue;
						}
					}
					else if (i == 0)
					{
						this.ParamValueArray[i] = buffer;
					}
					else if (i == 3)
					{
						// Uses the same half-step rounding as above, applied to micro with slot
						// 3's resolution.
						double rivisionAmount = 1.0 / (ParamResoArray[i] * 2.0);
						micro += micro > 0 ? (rivisionAmount) : (-rivisionAmount);
						this.ParamValueArray[i] = (long)(micro * ParamResoArray[i]);
					}
					else
					{
						// The remaining slots (1, 2, 5 and 6, less the input slot) are converted
						// from the clamped slot-0 count.
						this.ParamValueArray[i] = ConvertIntdBmRound(this.ParamUnitArray[0], this.ParamUnitArray[i], buffer);
					}
				}
			}
		}

		/// <summary>
		/// The order matters: before-delegates may veto the write, then the arrays change, then the
		/// document receives the whole array and the W value, and only then do the after-delegates
		/// run. Each step is gated by its own enable flag.
		/// </summary>
		private void SetBaseValue(object value)
		{
			// Both operands are object, so these are reference comparisons. The getter boxes a
			// fresh object on each read, so an equal number does not count as unchanged.
			if ((this.BaseValue != value) || ((this.BaseValue == value) && (this.SameSet)))
			{
				if (((this.EnableDelegate) && (this.DoBeforeDelegates(value)))
					|| (!this.EnableDelegate))
				{
					if (this.EnableValueChange == true)
					{
						this.SetUnitArray(value);
					}
					if (this.EnableNotifyChanged == true)
					{
						UnitArray unitary = new UnitArray();
						unitary.W_Value = this.m_W_Value;
						unitary.Array = this.ParamValueArray;
						unitary.ParamProperty = TargetProperty.VALUE;
						this.UpdateDocumentParam(TargetProperty.ARRAY, unitary);
					}
					if (this.EnableDelegate == true)
					{
						this.DoAfterDelegates();
					}
				}
			}
		}

		public override RangeErrCode RangeCheck(long id, object obj)
		{
			return this.RangeCheck(id, ref obj);
		}

		public override RangeErrCode RangeCheck(long id, ref object obj)
		{
			// Without a Param the check reports NoObject, just as it does for a null value.
			if (this.Param != null)
			{
				if (this.ParamIndex == 4)
				{
					if (obj != null)
					{
						// The W slot is compared as doubles, with each limit widened by 1e-15 of
						// itself so that pure floating-point error still passes; a limit of 10.0
						// accepts up to about 10.00000000000001. Both obj and the limits must be
						// boxed doubles here.
						if ((double)obj > (double)this.ObjMax + (double)this.ObjMax * 1.0E-15)
						{
							return RangeErrCode.OutofOverRange;
						}
						if ((double)obj < (double)this.ObjMin - (double)this.ObjMin * 1.0E-15)
						{
							return RangeErrCode.OutofUnderRange;
						}
						return RangeErrCode.Ok;
					}
					return RangeErrCode.NoObject;
				}
				else
				{
					if (obj != null)
					{
						long longObj;
						if (obj is double)
						{
							// Other slots compare counts: a double is scaled by the current slot's
							// resolution and truncated, so 1.239 at resolution 100 is checked as
							// 123.
							longObj = (long)((double)obj * this.ParamResoArray[this.ParamIndex]);
						}
						else
						{
							longObj = (long)obj;
						}
						if (longObj > (long)this.ObjMax)
						{
							return RangeErrCode.OutofOverRange;
						}
						if (longObj < (long)this.ObjMin)
						{
							return RangeErrCode.OutofUnderRange;
						}
						return RangeErrCode.Ok;
					}
					return RangeErrCode.NoObject;
				}
			}
			return RangeErrCode.NoObject;
		}

		/// <summary>
		/// Applies a bundle sent back from the document side. An ARRAY bundle replaces the values
		/// array (by reference) and the W value, behind the same delegate and enable gating as
		/// SetBaseValue. A RESOLUTION bundle replaces the resolution array.
		/// </summary>
		public override void SetArray(UnitArray unitaray)
		{
			UnitArray unitary = unitaray;
			TargetProperty target = unitaray.ParamProperty;
			switch (target)
			{
				case TargetProperty.ARRAY:
					if ((this.EnableDelegate && this.DoBeforeDelegates(unitaray)) || !this.EnableDelegate)
					{
						if (this.EnableValueChange == true)
						{
							this.ParamValueArray = unitaray.Array;
							this.m_W_Value = unitaray.W_Value;
						}
						if (this.EnableNotifyChanged == true)
						{
							this.OnParameterValueChanged(unitaray);
						}
						if (this.EnableDelegate == true)
						{
							this.DoAfterDelegates();
						}
					}
					break;
				case TargetProperty.RESOLUTION:
					this.ParamResoArray = unitaray.Array;
					break;
			}
			// Echoed to the document for every target, even when the before-delegates rejected the
			// change.
			this.UpdateDocumentParam(TargetProperty.ARRAY, unitary);
		}

		protected override object GetUnitValue(long DBMValue)
		{
			if (this.ParamIndex == 4)
			{
				// For the W slot the count is read in slot-0 units: it is divided by slot-0
				// resolution and converted from unit 0 to unit 4, and a double is returned.
				double longValue = ((double)DBMValue / (double)ParamResoArray[0]);   // 計算
				return UnitConvert.Convert(ParamUnitArray[0], ParamUnitArray[4],longValue);

			}
			else
			{
				return base.GetUnitValue(DBMValue);
			}
		}

		public override string[] GetQryString()
		{
			string[] list1 = new string[1];
			if (this.ParamIndex == 4)
			{
				double uV = 0.0;
				// The W value is sent scaled by one million and formatted with the current
				// culture, so 0.5 becomes 500000.
				uV = this.m_W_Value * 1000000;
				list1[0] = uV.ToString();
				return list1;
			}
			else
			{
				return base.GetQryString();
			}

		}

		/// <summary>
		/// For the W slot, builds both range labels with one shared unit. Signs are split off and
		/// re-added, the values are formatted by DisplayValueHandling, and the min's scale decides
		/// the unit, with max converted to match. Any exception is logged and the earlier strings
		/// stay.
		/// </summary>
		protected override void UpdateRangeMaxMinString()
		{
			try
			{
				if (this.ParamIndex == 4)
				{
					double maxDbVal = System.Convert.ToDouble(this.ObjMax);
					double minDbVal = System.Convert.ToDouble(this.ObjMin);

					string strMaxMinus = "";
					string strMinMinus = "";

					if (maxDbVal < 0.0)
						strMaxMinus = "-";
					if (minDbVal < 0.0)
						strMinMinus = "-";

					maxDbVal = Math.Abs(maxDbVal);
					minDbVal = Math.Abs(minDbVal);

					int val1 = 0;
					int val2 = 0;
					// The digit count passed on is the length of the value's own default ToString
					// text.
					int len1 = maxDbVal.ToString().Length;
					int len2 = minDbVal.ToString().Length;
					var strMax = DisplayValueHandling.CreateNumStringByFloating(maxDbVal, len1, Resolution, out val1);
					var strMin = DisplayValueHandling.CreateNumStringByFloating(minDbVal, len2, Resolution, out val2);

					strMax = strMax.Replace(" ", "");
					strMin = strMin.Replace(" ", "");
					// The suffix adjustment runs on min first. The resulting val2 then drives both
					// SuffixConvert for max and the unit text, so both labels share one unit.
					DisplayValueHandling.AdjustmentSuffix(ref strMin, ref val2, this.Unit);
					DisplayValueHandling.SuffixConvert(ref strMax, val1, val2);

					// Trailing zeros are trimmed only when a decimal separator is present, and
					// then a bare trailing separator is removed: 12.500 becomes 12.5 and 3.000
					// becomes 3.
					if (strMax.IndexOf(SaCurrentCulture.NumberDecimalSeparator()) != -1)
					{
						while (strMax.EndsWith("0"))
						{
							strMax = strMax.Remove(strMax.Length - 1, 1);
						}

						if (strMax.EndsWith(SaCurrentCulture.NumberDecimalSeparator()))
						{
							strMax = strMax.Remove(strMax.Length - 1, 1);
						}
					}

					if (strMin.IndexOf(SaCurrentCulture.NumberDecimalSeparator()) != -1)
					{
						while (strMin.EndsWith("0"))
						{
							strMin = strMin.Remove(strMin.Length - 1, 1);
						}

						if (strMin.EndsWith(SaCurrentCulture.NumberDecimalSeparator()))
						{
							strMin = strMin.Remove(strMin.Length - 1, 1);
						}
					}

					int unitDigit = 0;
					// Above 8, the digit limit is the length, minus one, of "1" after
					// SuffixConvert takes it from val2 to 8.
					if (val2 > 8)
					{
						string tmpstr = "1";
						DisplayValueHandling.SuffixConvert(ref tmpstr, val2, 8);
						unitDigit = tmpstr.Length - 1;
						strMax = DisplayValueHandling.GetDigitNum(strMax, unitDigit);
						strMin = DisplayValueHandling.GetDigitNum(strMin, unitDigit);
					}

					if (strMax.Length >= 6)
					{
						strMax = DisplayValueHandling.InsertSpaceinFractionalPart(strMax, " ", true, true);
					}
					if (strMin.Length >= 6)
					{
						strMin = DisplayValueHandling.InsertSpaceinFractionalPart(strMin, " ", true, true);
					}

					// Both labels end with the unit for val2, which is the min's scale.
					this.RangeMaxString = strMaxMinus + strMax + " " + DisplayValueHandling.GetDigitUnit(val2);
					this.RangeMinString = strMinMinus + strMin + " " + DisplayValueHandling.GetDigitUnit(val2);
				}
				else
				{
					base.UpdateRangeMaxMinString();
				}
			}
			catch (Exception ex)
			{
				LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.Dialog, this.ToString(), "UpdateRangeMaxMinString -> " + ex.Message);
			}
		}

	}
}
