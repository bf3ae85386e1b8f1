using System;
using System.Collections;

namespace AppMainPlatform
{
	/// <summary>
    /// HzUnitCheck에 대한 요약 설명입니다.
	/// </summary>
	public sealed class HzUnitCheck : BaseUnitCheck
	{
		[FlagsAttribute] 
		public enum Option: int
		{
			OPT_ALL,
		}

		public HzUnitCheck(int opt) : base(opt)
		{
		}

		// Initialize() 가 호출인되는 순서는 부모 생성자 호출 다음 부터이니 재정의 한 메소드를 잘 이용하자.
		protected override void Initialize(int opt)
		{
			UseUnit = new ArrayList();
			UseUnit.Add("HZ");
			// Because the longest suffix wins, "10HZ" strips HZ while "10Z" strips Z. With the
			// base scaling, "1.5MHz" to FIGURE_K gives 1500.
			UseUnit.Add("Z");

			UseFigureUnit = new ArrayList();
			UseFigureUnit.Add("");
			UseFigureUnit.Add("K");
			UseFigureUnit.Add("M");
			UseFigureUnit.Add("G");
		}
	}
}
