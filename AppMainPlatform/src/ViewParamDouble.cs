/*
 * Turns the integer Value of a numeric view parameter into a double and builds the DisplayValue
 * and DisplayUnit text from it. UpdateDisplayValueImpl first calls the overridable
 * UpdateDoubleValue, which refreshes m_DoubleValue and returns the unit. It then formats by
 * paramPrefix: ORDINARY gives a scaled number with a digit prefix in front of the unit; FIXED
 * gives a fixed-format number whose unit is shown only when a unit checker accepts the text; any
 * other prefix shows the raw integer.
 */
using System;
using System.Text.RegularExpressions;

namespace AppMainPlatform
{
	/// <summary>
	/// UI番号管理クラス
	/// </summary>
	public class ViewParamDouble : ViewParamNum
	{
		/// <summary>
		/// Doubleの値
		/// </summary>
		private double m_DoubleValue;
		public virtual double DoubleValue
		{
			get { return m_DoubleValue; }
			set { m_DoubleValue = value; }
		}

		/// <summary>
		/// 空白挿入フラグ
		/// </summary>
		private bool m_bInsertSpace = true;
		/// <summary>
		/// 空白挿入フラグを設定する
		/// </summary>
		public virtual bool InsertSpace
		{
			get { return m_bInsertSpace; }
			set { m_bInsertSpace = value; }
		}

		public ViewParamDouble(long Id, PrefixDef prefix, int digit)
			: base(Id)
		{
			// パラメータの各メンバに値を設定
			this.paramPrefix = prefix;
			this.Digit = digit;
			this.m_DoubleValue = 0;
			this.ParameterType = ParamType.TypeDouble;
		}

		public ViewParamDouble(long Id, long menu, long step, PrefixDef prefix, int digit)
			: base(Id, menu, step)
		{
			// パラメータの各メンバに値を設定
			this.paramPrefix = prefix;
			this.Digit = digit;
			this.m_DoubleValue = 0;
			this.ParameterType = ParamType.TypeDouble;
		}

		public ViewParamDouble(long Id, long menu, long step, PrefixDef prefix, int digit, bool bInsertSpace)
			: base(Id, menu, step)
		{
			// パラメータの各メンバに値を設定
			this.paramPrefix = prefix;
			this.Digit = digit;
			this.m_DoubleValue = 0;
			this.ParameterType = ParamType.TypeDouble;
			this.m_bInsertSpace = bInsertSpace;
		}

		protected override void UpdateDisplayValueImpl()
		{
			// This must run before the branches below, since they format m_DoubleValue;
			// ViewParamEntryPresel overrides it to return Hz when Value is zero.
			string unit = UpdateDoubleValue();

			// Cleared first so that in the FIXED branch the unit stays empty unless a checker
			// matches.
			DisplayUnit = "";

			// 表示値がdoubleの場合
			if (paramPrefix == PrefixDef.ORDINARY)
			{
				int nRealDigit = this.GetRealDigit();
				int digitNum = 0;
				// 進数変換後の文字列を取得
				this.DisplayValue = DisplayValueHandling.CreateNumStringByFloating(m_DoubleValue, nRealDigit,
														Resolution, out digitNum, DisplayValueHandling.SpaceCharacter.NOT_INSERT);

				// 取得した文字列の整数部の数と単位を調整する
				string digitNumStr = this.DisplayValue;
				// digitNum is passed by reference so it moves together with the string; it then
				// selects the prefix from GetDigitUnit.
				DisplayValueHandling.AdjustmentSuffix(ref digitNumStr, ref digitNum, unit);

				// 小数部分に空白を挿入
				digitNumStr = DisplayValueHandling.InsertSpaceinFractionalPart(digitNumStr, " ", false, true);

				this.DisplayValue = digitNumStr;

				// 単位の文字列を作成
				DisplayUnit = DisplayValueHandling.GetDigitUnit(digitNum);
								// 単位の文字列を作成
				DisplayUnit = DisplayUnit + unit;

			}
			// 表示値がFIXEDの場合
			else if (paramPrefix == PrefixDef.FIXED)
			{
				DisplayValue = DisplayValueHandling.CreateNumStringByFixed(this.m_DoubleValue, this.Digit, this.Resolution);

				// ユーザー設定挿入分を除去
				if (m_bInsertSpace == false)
				{
					DisplayValue = DisplayValue.Replace(" ", "");	// 空白削除
				}

				string dispunitstr = DisplayValue + unit;

				string displaywithunit = dispunitstr;
				bool bSuffix = false;
				BaseUnitCheck[] p = {new BaseUnitCheck(0), new NMUnitCheck(0), new DBUnitCheck(0), new HzUnitCheck(0),
								new PercentUnitCheck(0), new PpmUnitCheck(0), new SUnitCheck(0),
								new VUnitCheck((int)PrefixDef.FIXED),
								new WUnitCheck(0), new AngleUnitCheck(0), new BitUnitCheck(0), new DbuvmUnitCheck(0)};
				// Every digit is masked to 0 and a leading sign is dropped, giving the number's
				// shape for the checkers; for example, "-12.5" becomes "00.0".
				Regex regex = new Regex("[0-9]");
				String tmpNumber = regex.Replace(DisplayValue, "0");
				Regex reg2 = new Regex("^[-+]");
				tmpNumber = reg2.Replace(tmpNumber, "");
				displaywithunit = dispunitstr;
				int i;
				for (i = 0; i < p.Length; i++)
				{	// ２つ以上の単位が２回ずつ検索されるのを避けるためforループ
					if (p[i].ConvertParam(ref displaywithunit, 0, 0, tmpNumber))
					{
						bSuffix = true;
						break;
					}
				}
				// When no checker matched, DisplayUnit keeps the empty value set above, so the
				// unit is not shown.
				if (bSuffix)
				{
					DisplayUnit = unit;
				}
			}
			// その他の場合
			else
			{
				DisplayValue = this.Value.ToString() + " ";
				// 単位を文字列情報ブロックに追加
				DisplayUnit = DisplayUnit + unit;
			}
			
		}

		/// <summary>
		/// A Resolution of 0 uses the raw Value and avoids a division by zero; otherwise, for
		/// example, Value 1500 with Resolution 1000 gives 1.5.
		/// </summary>
		protected virtual string UpdateDoubleValue()
		{
			if (Resolution == 0)
			{
				m_DoubleValue = (double)Value;
			}
			else
			{
				m_DoubleValue = (double)Value / (double)Resolution;
			}

			return (Unit);
		}

		protected virtual Int32 GetRealDigit()
		{
			return DisplayValueHandling.GetRealDigit(Value, Digit);
		}
	}
}
