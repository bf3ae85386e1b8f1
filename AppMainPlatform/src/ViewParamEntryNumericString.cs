/*
 * Entry parameter tagged TypeNumericalString. Each constructor sets that type after the base
 * constructor has set TypeDouble. SignificantDigit starts at -1 and is only stored and returned
 * here.
 */
using System;

namespace AppMainPlatform
{
	/// <summary>
	/// 数値文字列のViewParamクラス
	/// </summary>
	public class ViewParamEntryNumericString : ViewParamEntry
	{
		// ソフトウェアキーでの変更可能な最大桁数
		private int m_SignificantDigit = -1;

		public ViewParamEntryNumericString(long Id, PrefixDef prifix, int digit)
			: base(Id, prifix, digit)
		{
			ParameterType = ParamType.TypeNumericalString;
		}

		public ViewParamEntryNumericString(long Id, long menu, long step, PrefixDef prifix, int digit, Int64 upDown, Int64 enc, Int64 leftright)
			: base(Id, menu, step, prifix, digit, upDown, enc, leftright)
		{
			ParameterType = ParamType.TypeNumericalString;
		}

		public ViewParamEntryNumericString(long Id, long menu, long step, PrefixDef prifix, int digit, Int64 upDown, Int64 enc, Int64 leftright, bool bInsertSpace)
			: base(Id, menu, step, prifix, digit, upDown, enc, leftright, bInsertSpace)
		{
			ParameterType = ParamType.TypeNumericalString;
		}

		// ソフトウェアキーでの変更可能な最大桁数
		public int SignificantDigit
		{
			// The value stays -1 until a caller assigns a digit count.
			get { return m_SignificantDigit; }
			set { m_SignificantDigit = value; }
		}
	}
}
