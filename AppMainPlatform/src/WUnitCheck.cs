/*
 * Converts values suffixed with W or with the DB, DBM and DM units chosen by the constructor
 * option. Every option shares one prefix list, from K down to F. OnConvertFigureUnit goes through
 * the unprefixed value: K multiplies by 1000, and M, U, N, P and F divide by 10^3 up to 10^15. The
 * target code from this class's FigureUnit then scales it back out. A prefix letter not in the
 * list stays in the string and makes the parse fail.
 */
using System;
using System.Collections;

namespace AppMainPlatform
{
	/// <summary>
    /// WUnitCheck에 대한 요약 설명입니다.
	/// </summary>
	public sealed class WUnitCheck : BaseUnitCheck
	{
		[FlagsAttribute] 
		public enum Option: int
		{
            // Note : ARRAY_NUM 을 추가할때는 꼭!!! UseUnit에 추가해줘야 겠죵??
			OPT_ALL,
			OPT_DB_DBM_DM,
			OPT_DBM_DM,		//SDS5xx
			OPT_W,			//SDS5xx
		}
		[FlagsAttribute] 
		public enum FigureUnit : int
		{
			FIGURE_NOTHING= 0,
			FIGURE_F,
			FIGURE_P,
			FIGURE_N,
			FIGURE_U,
			FIGURE_M,
			FIGURE_K,
		}

		public WUnitCheck(int opt) : base(opt)
		{
		}

		// Initialize() 가 호출인되는 순서는 부모 생성자 호출 다음 부터이니 재정의 한 메소드를 잘 이용하자.
		protected override void Initialize(int opt)
		{
			UseUnit = new ArrayList();

			// An opt outside the four cases leaves the unit list empty, so DeleteUnit finds no
			// suffix and both IsUnitValue and ConvertParam return false.
			switch(opt)
			{
				case (int)Option.OPT_W:
				{
					UseUnit.Add("W");
					break;
				}
				// With DB, DBM and DM all listed, "-30dBm" matches only DBM, since "-30DBM" ends
				// with neither DB nor DM.
				case (int)Option.OPT_DB_DBM_DM:
				{
					UseUnit.Add("DB");
					UseUnit.Add("DBM");
					UseUnit.Add("DM");
					break;
				}
				case (int)Option.OPT_DBM_DM:
				{
					UseUnit.Add("DBM");
					UseUnit.Add("DM");
					break;
				}
				case (int)Option.OPT_ALL:
				{
					UseUnit.Add("W");
					UseUnit.Add("DB");
					UseUnit.Add("DBM");
					UseUnit.Add("DM");
					break;
				}
                default:
                    break;
			}

			UseFigureUnit = new ArrayList();
			UseFigureUnit.Add("");
			UseFigureUnit.Add("K");
			UseFigureUnit.Add("M");
			UseFigureUnit.Add("U");
			UseFigureUnit.Add("N");
			UseFigureUnit.Add("P");
			UseFigureUnit.Add("F");
		}

		protected override bool OnConvertFigureUnit(ref string szValue, string szUnit, int nFigureUnit)
		{
			try
			{
				decimal dParam = decimal.Parse(szValue);

				switch(szUnit)
				{
					case "F":
		
						// The (long) cast picks the decimal(long) constructor, since 10^15 and
						// 10^12 do not fit in an int.
						dParam /= (new decimal((long)1000000000000000));
						break;
					case "P":
						dParam /= (new decimal((long)1000000000000));
						break;
					case "N":
						dParam /= (new decimal(1000000000));
						break;
					case "U":
						dParam /= (new decimal(1000000));
						break;
					case "M":
						dParam /= (new decimal(1000));
						break;
					case "":
						dParam *= (new decimal(1));
						break;
					case "K":
						dParam *= (new decimal(1000));
						break;
					default:
						return false;
				}

				// Scale to the target, e.g. "2.5uW" to FIGURE_N: 2.5 / 1000000 = 0.0000025, times
				// 1000000000 = 2500.
				switch(nFigureUnit)
				{
					case (int)FigureUnit.FIGURE_F:
						dParam *= (new decimal((long)1000000000000000));
						break;
					case (int)FigureUnit.FIGURE_P:
						dParam *= (new decimal((long)1000000000000));
						break;
					case (int)FigureUnit.FIGURE_N:
						dParam *= (new decimal(1000000000));
						break;
					case (int)FigureUnit.FIGURE_U:
						dParam *= (new decimal(1000000));
						break;
					case (int)FigureUnit.FIGURE_M:
						dParam *= (new decimal(1000));
						break;
					case (int)FigureUnit.FIGURE_NOTHING: 
						dParam *= (new decimal(1));
						break;
					case (int)FigureUnit.FIGURE_K:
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
