/*
 * Entry parameter whose CurrentEntry is the StepExponentEntry singleton, so stepping goes through
 * that strategy. The three-argument constructor keeps the StandardEntry default.
 */
using System;

namespace AppMainPlatform
{
	/// <summary>
	/// 指数ステップエントリクラス
	/// </summary>
	public class ViewParamEntryExponentStep : ViewParamEntry
	{
		public ViewParamEntryExponentStep(long Id, PrefixDef prifix, int digit)
			: base(Id, prifix, digit)
		{
		}

		public ViewParamEntryExponentStep(long Id, long menu, long step, PrefixDef prifix, int digit, Int64 upDown, Int64 enc, Int64 leftright)
			: base(Id, menu, step, prifix, digit, upDown, enc, leftright)
		{
			// Repeats the step assignments that the base constructor has already made.
			UpDownStep = upDown;
			EncoderStep = enc;
			LeftRightStep = leftright;
			CurrentEntry = StepExponentEntry.Instance();
		}

		public ViewParamEntryExponentStep(long Id, long menu, long step, PrefixDef prifix, int digit, Int64 upDown, Int64 enc, Int64 leftright, bool bInsertSpace)
			: base(Id, menu, step, prifix, digit, upDown, enc, leftright, bInsertSpace)
		{
			UpDownStep = upDown;
			EncoderStep = enc;
			LeftRightStep = leftright;
			CurrentEntry = StepExponentEntry.Instance();
		}
	}
}
