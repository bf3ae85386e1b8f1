/*
 * List entry whose stepping uses the NumListEntry singleton. The shorter constructors pass null
 * for the range list, which SetRangeValueList ignores, so GetRangeValueList returns null.
 * ParameterSetListNum replaces the string list and the range list, but not the number list, before
 * applying the title, default and limits.
 */
using System;

namespace AppMainPlatform
{
	/// <summary>
	/// 数値リストキーによるエントリクラス
	/// </summary>
	public class ViewParamEntryNumListValue : ViewParamEntryNumList
	{
		public ViewParamEntryNumListValue(long Id, long menu, long step, PrefixDef prifix, int digit, Int64[] nlist, Int64[] nrangelist, System.Int64 reso, string unit)
			: base(Id, menu, step, prifix, digit, nlist, nrangelist, reso, unit)
		{
			this.CurrentEntry = NumListEntry.Instance();
		}

		public ViewParamEntryNumListValue(long Id, long menu, long step, PrefixDef prifix, int digit, Int64[] nlist, Int64[] nrangelist, System.Int64 reso, string unit, bool bInsertSpace)
			: base(Id, menu, step, prifix, digit, nlist, nrangelist, reso, unit, bInsertSpace)
		{
			this.CurrentEntry = NumListEntry.Instance();
		}

		public ViewParamEntryNumListValue(long Id, long menu, long step, PrefixDef prifix, int digit, Int64[] nlist,  System.Int64 reso, string unit)
			: base(Id, menu, step, prifix, digit, nlist, null, reso, unit)
		{
			this.CurrentEntry = NumListEntry.Instance();
		}

		public ViewParamEntryNumListValue(long Id, long menu, long step, PrefixDef prifix, int digit, Int64[] nlist, System.Int64 reso, string unit, bool bInsertSpace)
			: base(Id, menu, step, prifix, digit, nlist, null, reso, unit, bInsertSpace)
		{
			this.CurrentEntry = NumListEntry.Instance();
		}

		/// <summary>
		/// パラメータ設定
		/// </summary>
		/// <param name="title"></param>
		/// <param name="sameset"></param>
		/// <param name="defval"></param>
		/// <param name="min"></param>
		/// <param name="max"></param>
		/// <param name="list"></param>
		/// <param name="NumList"></param>
		public override void ParameterSetListNum(string title, bool sameset, long defval, long min, long max, string[] list, Int64[] NumList)
		{
			SetStrList(list);
			// The NumList argument becomes the range list; the value list given to the constructor
			// stays unchanged.
			SetRangeValueList(NumList);
			ParameterSetNumVal(title, sameset, defval, min, max, Resolution, Unit);
		}
	}
}
