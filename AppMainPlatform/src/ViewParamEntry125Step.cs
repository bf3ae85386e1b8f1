/*
 * Entry parameter whose CurrentEntry is the Step1_2_5Entry singleton, so stepping goes through
 * that strategy. The three-argument constructor keeps the StandardEntry default.
 */
using System;

namespace AppMainPlatform
{
	/// <summary>
	/// 125進数エントリクラス
	/// </summary>
	public class ViewParamEntry125Step : ViewParamEntry
	{
		public ViewParamEntry125Step(long Id, PrefixDef prifix, int digit)
			: base(Id, prifix, digit)
		{
		}

		public ViewParamEntry125Step(long Id, long menu, long step, PrefixDef prifix, int digit, Int64 upDown, Int64 enc, Int64 leftright)
			: base(Id, menu, step, prifix, digit, upDown, enc, leftright)
		{
			// Repeats the step assignments that the base constructor has already made.
			UpDownStep = upDown;
			EncoderStep = enc;
			LeftRightStep = leftright;
			CurrentEntry = Step1_2_5Entry.Instance();
		}

		public ViewParamEntry125Step(long Id, long menu, long step, PrefixDef prifix, int digit, Int64 upDown, Int64 enc, Int64 leftright, bool bInsertSpace)
			: base(Id, menu, step, prifix, digit, upDown, enc, leftright, bInsertSpace)
		{
			UpDownStep = upDown;
			EncoderStep = enc;
			LeftRightStep = leftright;
			CurrentEntry = Step1_2_5Entry.Instance();
		}
	}
}
