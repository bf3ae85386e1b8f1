/*
 * Converts values suffixed with S, with the prefix letters N, U and M scaled by the factors below
 * (M is a 1/1000 step here, not mega). After the base class strips the S and the longest matching
 * prefix, OnConvertFigureUnit rescales the number to the requested prefix. The target int must
 * come from this class's FigureUnit, whose codes differ from the base enum's: base FIGURE_M (2) is
 * read as FIGURE_U here.
 */
using System;
using System.Collections;

namespace AppMainPlatform
{
	/// <summary>
    /// SUnitCheck에 대한 요약 설명입니다.
	/// </summary>
	public sealed class SUnitCheck : BaseUnitCheck
	{
		[FlagsAttribute] 
		public enum Option: int
		{
            // Note : ARRAY_NUM 을 추가할때는 꼭!!! UseUnit에 추가해줘야 겠죵??
			OPT_ALL,
			OPT_US_MS_S,
			OPT_NS_US_MS_S,
		}
		[FlagsAttribute] 
		public enum FigureUnit : int
		{
			FIGURE_NOTHING= 0,
			FIGURE_N,
			FIGURE_U,
			FIGURE_M,
		}

		public SUnitCheck(int opt) : base(opt)
		{
		}

		// Initialize() 가 호출인되는 순서는 부모 생성자 호출 다음 부터이니 재정의 한 메소드를 잘 이용하자.
		protected override void Initialize(int opt)
		{
			UseUnit = new ArrayList();
			UseUnit.Add("S");

			UseFigureUnit = new ArrayList();
			// OPT_ALL and OPT_NS_US_MS_S build the same list. OPT_US_MS_S leaves out N, so "5ns"
			// keeps its "n" after the S is stripped, matches only the empty prefix and fails to
			// parse.
			switch(opt)
			{
				case (int)Option.OPT_ALL :
					UseFigureUnit.Add("N");
					UseFigureUnit.Add("U");
					UseFigureUnit.Add("M");
					UseFigureUnit.Add("");
					break;
				case (int)Option.OPT_US_MS_S :
					UseFigureUnit.Add("U");
					UseFigureUnit.Add("M");
					UseFigureUnit.Add("");
					break;
				case (int)Option.OPT_NS_US_MS_S :
					UseFigureUnit.Add("N");
					UseFigureUnit.Add("U");
					UseFigureUnit.Add("M");
					UseFigureUnit.Add("");
					break;
			}
		}

		protected override bool OnConvertFigureUnit(ref string szValue, string szUnit, int nFigureUnit)
		{
			try
			{
				decimal dParam = decimal.Parse(szValue);

				// First normalise to the M scale, so each prefix needs one factor here and one
				// below.
				switch(szUnit)
				{				
					case "N":
						dParam /= (new decimal(1000000));
						break;
					case "U":
						dParam /= (new decimal(1000));
						break;
					case "M":
						dParam *= (new decimal(1));
						break;
					case "":
						dParam *= (new decimal(1000));
						break;
					default:
						return false;
				}

				// Then scale to the target, e.g. "2us" to FIGURE_N: 2 / 1000 = 0.002, times
				// 1000000 = 2000.
				switch(nFigureUnit)
				{
					case (int)FigureUnit.FIGURE_N:
						dParam *= (new decimal(1000000));
						break;
					case (int)FigureUnit.FIGURE_U:
						dParam *= (new decimal(1000));
						break;
					case (int)FigureUnit.FIGURE_M:
						dParam *= (new decimal(1));
						break;
					case (int)FigureUnit.FIGURE_NOTHING:
						dParam /= (new decimal(1000));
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
