using System;
using System.Collections;

namespace AppMainPlatform
{
	/// <summary>
    /// BitUnitCheck에 대한 요약 설명입니다.
	/// </summary>
	public sealed class BitUnitCheck : BaseUnitCheck
	{
		[FlagsAttribute] 
		public enum Option: int
		{
            // Note : ARRAY_NUM 을 추가할때는 꼭!!! UseUnit에 추가해줘야 겠죵??
			OPT_ALL,
		}

		public BitUnitCheck(int opt) : base(opt)
		{
		}

		// Initialize() 가 호출인되는 순서는 부모 생성자 호출 다음 부터이니 재정의 한 메소드를 잘 이용하자.
		protected override void Initialize(int opt)
		{
			// A trailing BIT is required and opt is ignored. Prefixes K, M and G use the base
			// scaling, so "2kbit" to FIGURE_NOTHING gives 2000.
			UseUnit = new ArrayList();
			UseUnit.Add("BIT");

			UseFigureUnit = new ArrayList();
			UseFigureUnit.Add("");
            UseFigureUnit.Add("K");
            UseFigureUnit.Add("M");
            UseFigureUnit.Add("G");
        }
	}
}
