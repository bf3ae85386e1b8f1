/*
 * Entry parameter that shows Hz as its unit whenever Value is zero and uses Unit otherwise. Each
 * constructor registers OnSpecialDisp as EntryDispDelegate. That method formats Value / Resolution
 * with as many decimals as Resolution has factors of ten.
 */
using System;

namespace AppMainPlatform
{
	public class ViewParamEntryPresel : ViewParamEntry
	{
		public ViewParamEntryPresel(long Id, PrefixDef prifix, int digit)
			: base(Id, prifix, digit)
		{
			this.EntryDispDelegate = new SpecialDispDelegate(OnSpecialDisp);
		}

		public ViewParamEntryPresel(long Id, long menu, long step, PrefixDef prifix, int digit, Int64 upDown, Int64 enc, Int64 leftright)
			: base(Id, menu, step, prifix, digit, upDown, enc, leftright)
		{
			this.EntryDispDelegate = new SpecialDispDelegate(OnSpecialDisp);
		}

		public ViewParamEntryPresel(long Id, long menu, long step, PrefixDef prifix, int digit, Int64 upDown, Int64 enc, Int64 leftright, bool bInsertSpace)
			: base(Id, menu, step, prifix, digit, upDown, enc, leftright, bInsertSpace)
		{
			this.EntryDispDelegate = new SpecialDispDelegate(OnSpecialDisp);
		}

		protected override String UpdateDoubleValue()
		{
			String unit = base.UpdateDoubleValue();

			if (this.Value == 0)
			{
				unit = "Hz";
			}
			return unit;
		}

		/// <summary>
		///  nValue = 0からReso-1の値をDouble表現化して入力単位を付与する
		/// </summary>
		/// <returns></returns>
		private string OnSpecialDisp()
		{
			double dValue = (double)Value / (double)Resolution;
			Int64 nDisp = Resolution;
			// With InsertSpace, the integer part is grouped in threes by spaces instead of using
			// the plain pattern.
			string strPar = "####################0";
			if (InsertSpace)
			{
				strPar = "### ### ### ### ### ### ##0";
			}

			// 小数点以下の桁数を付加
			if (nDisp > 1)
			{
				// For example, Resolution 1000 yields ".000", three decimals. With InsertSpace and
				// Resolution 10000, a space comes before the fourth decimal, giving ".000 0".
				strPar += ".0";
				nDisp = nDisp / (long)10;
				long lDigit = 0;
				while (nDisp > 1)
				{
					nDisp = nDisp / 10;
					if (((lDigit + 1) % 3) == 0 && InsertSpace)
					{
						strPar += " ";
					}
					strPar += "0";
					lDigit++;
				}
			}
			// The two leading characters hold a space or a minus sign, and the number is formatted
			// from its absolute value.
			string strDis = "  ";
			if (dValue < 0)
			{
				strDis = "- ";
			}
			strDis += Math.Abs(dValue).ToString(strPar).Trim();
			if (this.Value == 0)
			{
				strDis += " Hz";
			}
			else
			{
				strDis = strDis + " " + this.Unit;
			}
			return strDis;
		}
	}
}
