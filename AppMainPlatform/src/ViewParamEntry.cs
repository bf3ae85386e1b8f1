/*
 * Double-valued view parameter that carries what an entry operation needs. It holds step sizes for
 * up/down, encoder and left/right moves, optional knob, up/down, left/right and special-display
 * callbacks, and the entry strategy in CurrentEntry. The full constructors set all three steps,
 * and subclasses swap CurrentEntry for other entry singletons.
 */
using System;

namespace AppMainPlatform
{
	public class ViewParamEntry : ViewParamDouble
	{
		/// <summary>
		/// 左右ステップサイズ
		/// </summary>
		protected Int64 m_LeftRightStep;
		/// <summary>
		/// ノブコールバック
		/// </summary>
		private EntryDelegate m_KnobDelegate;
		/// <summary>
		/// 上下ステップコールバック
		/// </summary>
		private EntryDelegate m_UpDownDelegate;
		/// <summary>
		/// 左右ステップコールバック
		/// </summary>
		private EntryDelegate m_RightLeftDelegate;
		/// <summary>
		/// エントリ表示コールバック
		/// </summary>
		private SpecialDispDelegate m_EntryDispDelegate;
		/// <summary>
		/// 左右ステップの取得・設定
		/// </summary>
		public virtual Int64 LeftRightStep
		{
			get { return m_LeftRightStep; }
			set { m_LeftRightStep = value; }
		}

		public StandardEntry CurrentEntry
		{
			get { return m_CurrentEntry; }
			set { m_CurrentEntry = value; }
		}

		/// <summary>
		/// Starts as the shared StandardEntry instance; subclass constructors overwrite it after
		/// this initializer has run.
		/// </summary>
		private StandardEntry m_CurrentEntry = StandardEntry.Instance();

		public EntryDelegate KnobDelegate
		{
			get { return (m_KnobDelegate); }
			set { m_KnobDelegate = value;}
		}

		/// <summary>
		/// 上下ステップコールバック属性
		/// </summary>
		public EntryDelegate UpDownDelegate
		{
			get { return (m_UpDownDelegate); }
			set { m_UpDownDelegate = value; }
		}

		/// <summary>
		/// 左右ステップコールバック属性
		/// </summary>
		public EntryDelegate RightLeftDelegate
		{
			get { return (m_RightLeftDelegate); }
			set { m_RightLeftDelegate = value; }
		}

		/// <summary>
		/// エントリ表示コールバック属性
		/// </summary>
		public SpecialDispDelegate EntryDispDelegate
		{
			get { return (m_EntryDispDelegate); }
			set { m_EntryDispDelegate = value; }
		}

		/// <summary>
		/// This constructor leaves the step sizes and callbacks at their defaults.
		/// </summary>
		public ViewParamEntry(long Id, PrefixDef prifix, int digit) : base(Id, prifix, digit)
		{
		}

		public ViewParamEntry(long Id, long menu, long step, PrefixDef prifix, int digit, Int64 upDown, Int64 enc, Int64 leftright)
			: base(Id, menu, step, prifix, digit)
		{
			UpDownStep = upDown;
			EncoderStep = enc;
			LeftRightStep = leftright;
		}

		public ViewParamEntry(long Id, long menu, long step, PrefixDef prifix, int digit, Int64 upDown, Int64 enc, Int64 leftright, bool bInsertSpace)
			: base(Id, menu, step, prifix, digit, bInsertSpace)
		{
			UpDownStep = upDown;
			EncoderStep = enc;
			LeftRightStep = leftright;
		}
	}
}
