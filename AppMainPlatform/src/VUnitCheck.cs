/*
 * Converts values suffixed with V or with the DB-based units listed below; the constructor option
 * picks which units and which figure prefixes Initialize accepts. The base class strips the
 * longest matching unit, then the longest matching prefix. OnConvertFigureUnit then scales through
 * the unprefixed value: K multiplies by 1000, while M, U and N divide by 1000, 10^6 and 10^9.
 * Target codes are this class's FigureUnit values.
 */
using System;
using System.Collections;

namespace AppMainPlatform
{
	/// <summary>
    /// VUnitCheck에 대한 요약 설명입니다.
	/// </summary>
	public sealed class VUnitCheck : BaseUnitCheck
	{
		[FlagsAttribute] 
		public enum Option: int
		{
            // Note : ARRAY_NUM 을 추가할때는 꼭!!! UseUnit에 추가해줘야 겠죵??
			OPT_ALL,
			OPT_DBUVM,
			OPT_DBMV_DBUV_DBUVE,	// For common configuration
			OPT_V,					// SDG V 만
			OPT_V_MV_UV,			// SDG V mV uV만
			OPT_KV_V_MV_UV_NV,
            OPT_DISPLAY_STRING,
		}
		[FlagsAttribute] 
		public enum FigureUnit : int
		{
			FIGURE_NOTHING= 0,
			FIGURE_K,
			FIGURE_M,
			FIGURE_U,
			FIGURE_N,
		}
		
		public VUnitCheck(int opt) : base(opt)
		{
		}

		// Initialize() 가 호출인되는 순서는 부모 생성자 호출 다음 부터이니 재정의 한 메소드를 잘 이용하자.
		protected override void Initialize(int opt)
		{
			UseUnit = new ArrayList();

			// DeleteUnit keeps the longest matching suffix, so overlapping entries can coexist:
			// "10dBuV" ends with both V and DBUV, loses DBUV and leaves "10".
			switch(opt)
			{
				case (int)Option.OPT_ALL :
					UseUnit.Add("V");
					UseUnit.Add("DBMV");
					UseUnit.Add("DBUV");
					UseUnit.Add("DBU");
					UseUnit.Add("DBUVE");
					break;
				case (int)Option.OPT_DBMV_DBUV_DBUVE :
					UseUnit.Add("DBMV");
					UseUnit.Add("DBUV");
					UseUnit.Add("DBUVE");
					break;
				case (int)Option.OPT_V :
				// These three options share the single V unit and differ only in the prefix list
				// below.
				case (int)Option.OPT_V_MV_UV:
				case (int)Option.OPT_KV_V_MV_UV_NV:
					UseUnit.Add("V");
					break;
				case (int)Option.OPT_DBUVM :
					UseUnit.Add("DBUVM");
					break;
                case (int)Option.OPT_DISPLAY_STRING:
                    UseUnit.Add("V");
                    UseUnit.Add("DBMV");
                    UseUnit.Add("DBUV");
                    UseUnit.Add("DBU");
                    UseUnit.Add("DBUVE");
                    UseUnit.Add("DBUV(EMF)");
                    UseUnit.Add("DBUV/M");
                    break;
            }

			UseFigureUnit = new ArrayList();
			UseFigureUnit.Add("");
			// Options other than the two below accept no prefix. Under OPT_V, "5mV" leaves "5m",
			// matches only the empty prefix and fails to parse.
			switch(opt)
			{
				case (int)Option.OPT_V_MV_UV:
					UseFigureUnit.Add("U");
					UseFigureUnit.Add("M");
					break;
				case (int)Option.OPT_KV_V_MV_UV_NV:
					UseFigureUnit.Add("K");
					UseFigureUnit.Add("M");
					UseFigureUnit.Add("U");
					UseFigureUnit.Add("N");
					break;
				default:
					break;
			}
		}

		protected override bool OnConvertFigureUnit(ref string szValue, string szUnit, int nFigureUnit)
		{
			try
			{
				decimal dParam = decimal.Parse(szValue);

				// Normalise to the unprefixed value first; an empty prefix leaves the number as
				// is.
				switch(szUnit)
				{				
					case "K":
						dParam *= (new decimal(1000));
						break;
					case "":
						dParam *= (new decimal(1));
						break;
					case "M":
						dParam /= (new decimal(1000));
						break;
					case "U":
						dParam /= (new decimal(1000000));
						break;
					case "N":
						dParam /= (new decimal(1000000000));
						break;
					default:
						return false;
				}

				// Then scale to the target, e.g. "250mV" to FIGURE_U: 250 / 1000 = 0.25, times
				// 1000000 = 250000.
				switch(nFigureUnit)
				{
					case (int)FigureUnit.FIGURE_K:
						dParam /= (new decimal(1000));
						break;
					case (int)FigureUnit.FIGURE_NOTHING:
						dParam *= (new decimal(1));
						break;
					case (int)FigureUnit.FIGURE_M:
						dParam *= (new decimal(1000));
						break;
					case (int)FigureUnit.FIGURE_U:
						dParam *= (new decimal(1000000));
						break;
					case (int)FigureUnit.FIGURE_N:
						dParam *= (new decimal(1000000000));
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
