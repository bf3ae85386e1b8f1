/*
 * Handles values suffixed with PPM, which the base class strips without regard to case. The only
 * figure prefix is the empty one, so the number passes through unchanged: "12.5ppm" becomes
 * "12.5".
 */
using System;
using System.Collections;
namespace AppMainPlatform
{
	/// <summary>
    /// PpmUnitCheck에 대한 요약 설명입니다.
	/// </summary>
	public sealed class PpmUnitCheck : BaseUnitCheck
	{
		[FlagsAttribute] 
		public enum Option: int
		{
			OPT_ALL,
		}
		[FlagsAttribute] 
		public enum FigureUnit : int
		{
			FIGURE_NOTHING= 0,
		}

        public PpmUnitCheck(int opt) : base(opt)
		{
		}

		// Initialize() 가 호출인되는 순서는 부모 생성자 호출 다음 부터이니 재정의 한 메소드를 잘 이용하자.
		protected override void Initialize(int opt)
		{
			UseUnit = new ArrayList();
			UseUnit.Add("PPM");

			UseFigureUnit = new ArrayList();
			UseFigureUnit.Add("");
		}

		protected override bool OnConvertFigureUnit(ref string szValue, string szUnit, int nFigureUnit)
		{
			try
			{
				// A letter left behind by an unlisted prefix ("5kppm" leaves "5k") throws here and
				// is returned as false below.
				decimal dParam = decimal.Parse(szValue);

				switch(szUnit)
				{				
					case "":
						dParam *= (new decimal(1));
						break;
					default:
						return false;
				}
				
				// Only FIGURE_NOTHING (0) is accepted as a target; any other code fails.
				switch(nFigureUnit)
				{
					case (int)FigureUnit.FIGURE_NOTHING:
						dParam *= (new decimal(1));
						break;
					default:				
						return false;
				}

				szValue = dParam.ToString(); 
			}
			catch(Exception)
			{
				return false;
			}
			
			return true;
		}
	}
}
