/*
 * Entry parameter whose Value indexes parallel lists: a string list for the display text and a
 * number list for the matching numeric value, plus a range list. UpdateDisplayValueImpl caches the
 * string and number at index Value, and GetDisplayValue and GetDisplayNumValue return those cached
 * values. Each setter copies its array element by element and ignores null, which leaves the
 * earlier list in place.
 */
using System;

namespace AppMainPlatform
{
	/// <summary>
	/// 文字列リストキーによるエントリクラス
	/// </summary>
	public class ViewParamEntryNumList : ViewParamEntry
	{
		private string[] m_szValueList;

		private System.Int64[] m_nValueList;

		private System.Int64[] m_nRangeValueList;

		private string m_DisplayParam;

		private long m_nValue;

		/// <summary>
		/// All three step sizes are fixed at 1. The type becomes TypeList, replacing the TypeDouble
		/// set by ViewParamDouble.
		/// </summary>
		public ViewParamEntryNumList(long Id, long menu, long step, PrefixDef prifix, int digit, Int64[] nlist, Int64[] nrangelist,
										System.Int64 reso, string unit)
			: base(Id, menu, step, prifix, digit, 1, 1, 1)
		{
			Resolution = reso;
			Unit = unit;
			SetNumList(nlist);
			SetRangeValueList(nrangelist);
			ParameterType = ParamType.TypeList;
		}

		public ViewParamEntryNumList(long Id, long menu, long step, PrefixDef prifix, int digit, Int64[] nlist, Int64[] nrangelist,
										System.Int64 reso, string unit, bool bInsertSpace)
			: base(Id, menu, step, prifix, digit, 1, 1, 1, bInsertSpace)
		{
			Resolution = reso;
			Unit = unit;
			SetNumList(nlist);
			SetRangeValueList(nrangelist);
			ParameterType = ParamType.TypeList;
		}

		/// <summary>
		/// Replaces the string list, then applies the title, default and limits using this object's
		/// own Resolution and Unit.
		/// </summary>
		public override void ParameterSetList(string title, bool sameset, long defval, long min, long max, string[] szlist)
		{
			SetStrList(szlist);
			ParameterSetNumVal(title, sameset, defval, min, max, Resolution, Unit);
		}

		protected override void UpdateDisplayValueImpl()
		{
			try
			{
				if ((m_szValueList != null))
				{
					// Only the string list's length is checked, so the number list must be at
					// least as long. If the number list is null or shorter, the exception is
					// logged below. An out-of-range Value keeps the previous text and number.
					if ((Value >= 0 & Value < m_szValueList.Length))
					{
						m_DisplayParam = GetStrList()[(int)Value];
						m_nValue = GetNumList()[(int)Value];
					}
				}
			}
			catch (Exception e)
			{
				LogWrapperPlatform.Instance().EventLogPlatform(
					LogWrapperPlatform.EventType.Dialog, this.ToString(), "UpdateDisplayValueImpl -> " + e.Message);
				return;
			}
		}

		public override string GetDisplayValue()
		{
			return m_DisplayParam;
		}

		public virtual Int64 GetDisplayNumValue()
		{
			return m_nValue;
		}

		public virtual string[] GetStrList()
		{
			return m_szValueList;
		}

		public virtual Int64[] GetNumList()
		{
			return m_nValueList;
		}

		public virtual Int64[] GetRangeValueList()
		{
			return m_nRangeValueList;
		}

		protected void SetStrList(string[] szlist)
		{
			if (szlist != null)
			{
				int listSize = szlist.Length;
				m_szValueList = new string[listSize];
				for (int i = 0; i < listSize; i++)
				{
					m_szValueList[i] = szlist[i];
				}
			}
		}

		public void SetNumList(Int64[] nlist)
		{
			if (nlist != null)
			{
				int listSize = nlist.Length;
				m_nValueList = new System.Int64[listSize];
				for (int i = 0; i < listSize; i++)
				{
					m_nValueList[i] = nlist[i];
				}
			}
		}

		protected void SetRangeValueList(System.Int64[] nlist)
		{
			if (nlist != null)
			{
				int listSize = nlist.Length;
				m_nRangeValueList = new System.Int64[listSize];
				for (int i = 0; i < listSize; i++)
				{
					m_nRangeValueList[i] = nlist[i];
				}
			}
		}

		/// <summary>
		/// Only the properties listed here and the string list come from the document; the number
		/// and range lists keep their constructor values.
		/// </summary>
		public override void CopyPropertyFromDoc(ParamBaseDoc docParam)
		{
			//基本プロパティのコピー
			BaseDefault = docParam.BaseDefault;
			Enabled = docParam.Enabled;
			SameSet = docParam.SameSet;
			strTitle = docParam.strTitle;
			//自クラスでの他のパラメータのコピー
			DocParamList DocList = (DocParamList)docParam;
			Max = DocList.Max;
			Min = DocList.Min;
			// This copies the document's list into this view's string list.
			SetStrList(DocList.GetList());
		}
	}
}
