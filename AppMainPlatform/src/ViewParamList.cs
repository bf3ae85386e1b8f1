/*
 * View parameter that selects one string from a list by its integer Value, which is stored in
 * BaseValue. Lists are copied element by element, and each copy refreshes the button through
 * UpdateButton. SetList also raises ParameterListChanged with the new copy. UpdateDisplayValueImpl
 * caches the selected string for GetDisplayValue and gives empty text for a null or empty list.
 * Initialize updates the text and the button before the base initialization runs.
 */
using System;

namespace AppMainPlatform
{
	public class ViewParamList : ParamBaseView
	{
		/// <summary>
		/// ステップサイズのメンバ変数
		/// </summary>
		private Int64 m_StepSize;

		/// <summary>
		/// The limits stay unbounded until ParameterSetList or CopyPropertyFromDoc sets them.
		/// </summary>
		private Int64 m_Min = Int64.MinValue;

		private Int64 m_Max = Int64.MaxValue;

		private string[] m_List;

		private string m_DisplayParam;

		private string m_FixedTitleStr;

		/// <summary>
		/// ステップサイズの取得／設定プロパティ
		/// </summary>
		public Int64 StepSize
		{
			get { return m_StepSize; }
			set { m_StepSize = value; }
		}

		public Int64 Value
		{
			get { return ((long)BaseValue); }
			set { BaseValue = value; }
		}

		public Int64 paramDefault
		{
			get { return ((long)BaseDefault); }
			set { BaseDefault = value; }
		}

		public Int64 Min
		{
			get { return m_Min; }
			set { m_Min = value; }
		}

		public Int64 Max
		{
			get { return m_Max; }
			set { m_Max = value; }
		}

		protected string DisplayParam
		{
			get { return (m_DisplayParam); }
			set { m_DisplayParam = value; }
		}

		public String FixedTitleStr
		{
			get { return (m_FixedTitleStr); }
			set { m_FixedTitleStr = value; }
		}

		/// <summary>
		/// The step argument becomes StepSize, and menu goes to the base constructor.
		/// </summary>
		public ViewParamList(long Id, long menu, long step) : base(Id, menu)
		{
			m_StepSize = step;
			ParameterType = ParamType.TypeList;
		}

		public override void ParameterSetList(string title, bool sameset, long defval, long min, long max, string[] list)
		{
			// The limits and the list copy are stored here before the base ParameterSetList
			// receives the same arguments.
			m_Min = (long)min;
			m_Max = (long)max;
			CopyList(list);
			base.ParameterSetList(title, sameset, defval, min, max, list);
		}

		public override void Initialize()
		{
			UpdateDisplayValue();
			UpdateButton();
			base.Initialize();
		}

		/// <summary>
		/// 表示文字列設定メソッド
		/// </summary>
		protected override void UpdateDisplayValueImpl()
		{
			if (m_List == null || m_List.Length == 0)
			{
				m_DisplayParam = "";
			}
			else
			{
				// Value is used as the index without a range check, so it must lie within the
				// list; a value outside it makes the array access throw.
				m_DisplayParam = m_List[Value];
			}
		}

		/// <summary>
		/// エントリ文字列取得関数
		/// </summary>
		/// <returns></returns>
		public override string GetDisplayValue()
		{
			return (m_DisplayParam);
		}

		/// <summary>
		/// エントリリストの取得
		/// </summary>
		/// <returns></returns>
		public override string[] GetList()
		{
			return m_List;
		}

		/// <summary>
		/// エントリリストの設定
		/// </summary>
		public void SetList(string[] list)
		{
			CopyList(list);

			// Listeners receive the internal copy, not the caller's array.
			RaiseParameterListChanged(m_List);

			UpdateButton();
		}

		/// <summary>
		/// リストコピー
		/// </summary>
		/// <param name="list"></param>
		public void CopyList(string[] list)
		{
			//ボタンには含まれる文字の横幅が登録されているので、このタイミングでボタンのUpdateBount関数を呼び、
			//横幅の情報の更新しておく必要がある。
			if (list == null)
			{
				// A null list clears the stored one, and this path also refreshes the button.
				m_List = null;
				UpdateButton();
				return;
			}
			int size = list.Length;
			m_List = new string[size];
			for (int i = 0; i < size; i++)
			{
				m_List[i] = list[i];
			}
			UpdateButton();
		}

		public override void CopyPropertyFromDoc(ParamBaseDoc docParam)
		{
			//親のParamBaseViewクラスのCopyPropertyFromDoc()をコールする。
			base.CopyPropertyFromDoc(docParam);

			//自クラスでの他のパラメータのコピー
			DocParamList DocList = (DocParamList)docParam;
			Max = DocList.Max;
			Min = DocList.Min;
			CopyList(DocList.GetList());
		}

		/// <summary>
		/// エントリリスト変更イベント通知ハンドラ
		/// </summary>
		public delegate void ParameterListChangedEventHandler(Object sender, String[] newList);

		/// <summary>
		/// エントリリスト変更イベント。リスト引数に「変更した時に表示したい文字列リスト」で呼び出される
		/// </summary>
		public event ParameterListChangedEventHandler ParameterListChanged;

		/// <summary>
		/// エントリリスト変更イベントを発行する
		/// </summary>
		/// <param name="newList"></param>
		protected void RaiseParameterListChanged(string[] newList)
		{
			try
			{
				// An exception thrown by a handler is logged and not passed on to the caller.
				if (ParameterListChanged != null)
				{
					ParameterListChanged(this, newList);
				}
			}
			catch (Exception e)
			{
				LogWrapperPlatform.Instance().EventLogPlatform(
					LogWrapperPlatform.EventType.Dialog, this.ToString(), "RaiseParameterListChanged -> " + e.Message);
				return;
			}
		}
	}
}
