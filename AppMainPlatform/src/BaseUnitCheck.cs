using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Globalization;

namespace AppMainPlatform
{
	/// <summary>
    /// BaseUnitCheck에 대한 요약 설명입니다.
	/// </summary>
	public class BaseUnitCheck
	{
		[FlagsAttribute] 
		public enum Option: int
		{
            // Note : ARRAY_NUM 을 추가할때는 꼭!!! UseUnit에 추가해줘야 겠죵??
			OPT_ALL,
			OPT_NO_FIGURE
		}
		[FlagsAttribute] 
		public enum FigureUnit : int
		{
			FIGURE_NOTHING= 0,
			FIGURE_K,
			FIGURE_M,
			FIGURE_G
		}

		#region property

		public ArrayList UseUnit
		{
			get
			{
				return m_UseUnit;
			}
			set
			{
				m_UseUnit = value;
			}
		}
		public ArrayList UseFigureUnit
		{
			get
			{
				return m_FigureUnit;
			}
			set
			{
				m_FigureUnit = value;
			}
		}
		#endregion

		ArrayList m_UseUnit;		// 사용하는 단위 리스트
		ArrayList m_FigureUnit;		// 사용하는 단위(숫자) 리스트

		/// <summary>
		/// Base for unit-checked parameters. It strips a unit suffix, then a prefix, scales to the
		/// requested prefix, applies the resolution and the format.
		/// </summary>
		public BaseUnitCheck(int opt)
		{
			// Initialize의 호출인 BaseUnitCheck 생성자 호출 전에
			// 반드시 UseUnit을 null로 초기화 하고 그 다음 UseUnit을 생성하고 값을 넣어줘야함
			// 여기서 null로 안해주면 파생 클래스에서 원하지 않는 값이 들어갈수 있음.
			// 이 이유는 c# 생성자 호출 순서 때문 
			UseUnit = null;
			UseFigureUnit = null;
			// Initialize is virtual and runs inside this constructor, so a derived override runs
			// before the derived constructor body. Overrides must only fill UseUnit and
			// UseFigureUnit.
			Initialize(opt);
        }
		
		// 생성자에 옵션인자를 줘서 초기화하기 귀찮음! 상속 받은 사람은 그냥 HzUnitCheck 만들때 마치 BaseUnitCheck 만들때 처럼 옵션을 안줘도 되게 만들자!
		protected virtual void Initialize(int opt)
		{
			m_UseUnit = new ArrayList();
			m_UseUnit.Add("");

			m_FigureUnit = new ArrayList();
			m_FigureUnit.Add("");

			// Any opt other than OPT_ALL leaves only the empty prefix, so OPT_NO_FIGURE accepts
			// bare numbers only.
			if(opt != (int)Option.OPT_ALL)
			{
				return;
			}

			m_FigureUnit.Add("K");
			m_FigureUnit.Add("M");
			m_FigureUnit.Add("G");
		}
		
		#region Public Function

		public bool IsUnitValue(string szCmdParam)
		{
			bool flag = true;

			// 인자가 적절해? 에 대해서 체크한다.
			if(!OnIsUnitValue(szCmdParam))
			{
				flag = false;
			}

			return flag;
		}

		// 단위, 숫자 제한이 있든 없든
		// 입력한 인자 값에 대해서 원하는 단위의 인자로 변환하고 max min 값을 알아서 수행
		// szCmdParam은 입출력 변수다.
		// nChangeFigureUnit 은 변환할 단위를 정수 값으로 표시한 것, nResolution은 주파수 단위에만 사용하는 항목임으로 다른 UnitCheck에서는 0을 넣어주자.
		// szFormat은 출력 자리수
		public bool ConvertParam(ref string szCmdParam, int nChangeFigureUnit, long nResolution)
		{
			return ConvertParam(ref szCmdParam, nChangeFigureUnit, nResolution, "");
		}
		public bool ConvertParam(ref string szCmdParam, int nChangeFigureUnit, long nResolution, string szFormat)
		{
			bool flag = true;

			// Formatting runs only after conversion succeeds. On any failure szCmdParam keeps its
			// input value.
			if(OnConvertParam(ref szCmdParam, nChangeFigureUnit, nResolution))
			{
				if( !FormatValue(ref szCmdParam, szFormat)) //szCmdParam is changed!!
				{
						flag = false;
				}
			}
			else
			{
				flag = false;
			}	

			return flag;
		}
		#endregion

		#region virtual

		// 값에 숫자, 공백(" ") , '.' 외의 문자나 기호가 조합되지 않게 검사한다.
		// 적절하면 true
		protected virtual bool OnIsUnitValue(string szCmdParam)
		{
			// Suffixes are matched after upper-casing. A list without an empty entry rejects a
			// value that lacks its unit, so plain "10" fails for Hz.
			bool flag = true;

			szCmdParam = szCmdParam.Trim();
			Regex U_MU = new Regex("µ");
			szCmdParam = U_MU.Replace(szCmdParam, "u");

            // 입력된 값에서 단위를 삭제
			flag = DeleteUnit(ref szCmdParam, UseUnit);
			if(!flag)
			{
				return false;
			}

            // 입력된 값에서 단위뒤에 숫자를 삭제
			flag = DeleteUnit(ref szCmdParam, UseFigureUnit);
			if(!flag)
			{
				return false;
			}

			bool bFlag = false;
			// The sign may be followed by spaces, and at least one digit must follow the point, so
			// ".5" passes but "5." fails.
			Regex r = new Regex(@"^[-+]?[ ]*[0-9]*[.]?[0-9]+$");	// float 형
			if(r.Match(szCmdParam).Success) 
			{
				bFlag = true;
			}
			r = new Regex(@"^[-+]?[ ]*[0-9]*[.]?[0-9]+[eE]{1}[+-]?[0-9]+$");	// e형 즉 31.28e+3 . 총 형태
			if(r.Match(szCmdParam).Success) 
			{
				bFlag = true;
			}

			if(bFlag)
			{
				flag = true;
			}
			else
			{
				flag = false;
			}

			return flag;
		}


		// 출력할 숫자의 단위만 다시 표시해서 리턴한다. 출력의 단위는 배수 정보를 말한다. 	
		// nChangeFigureUnit은 바꾸고자 하는 단위의  FigureUnit 을 정수 값으로 표현한 값
		protected virtual bool OnConvertParam(ref string szCmdParam, int nChangeFigureUnit, long nResolution)
		{
			bool flag = true;
			string szOut = szCmdParam;
			Regex a = new Regex(" ");
			// Unlike OnIsUnitValue, every space is removed, so "1 024" becomes "1024".
			szOut = a.Replace(szOut, "");	// 1 024 형식의 숫자에 대처
			Regex U_MU = new Regex("µ");
			szOut = U_MU.Replace(szOut, "u");

            // 입력된 값에서 단위를 삭제
			if(!DeleteUnit(ref szOut, UseUnit))
			{
				return false;
			}
			
            // Convert FIGURE Ex) 2KHz --> 2000
			if(!ConvertFigureUnit(szOut, nChangeFigureUnit, UseFigureUnit, out szOut))
			{
				return false;
			}

			// Resolution is applied to the value already scaled to the target prefix.
			if(!ConvertResolution(szOut, nResolution, out szOut))
			{
				return false;
			}

			szCmdParam = szOut;

            return flag;
		}
		#endregion

		#region Protected Function

		protected bool DeleteUnit(ref string szCmdParam, ArrayList UnitList)
		{
			string szUnit = "";

			return DeleteUnit(ref szCmdParam, UnitList, out szUnit);
		}
		/// <summary>
		/// Picks the longest list entry the upper-cased value ends with. For example "10dBuV"
		/// against V, DBUV and DBU strips DBUV and leaves "10". An empty entry matches every value.
		/// Empty input, a null list or no match returns false.
		/// </summary>
		protected bool DeleteUnit(ref string szCmdParam, ArrayList UnitList, out string szUnit)
		{
			string szValue = szCmdParam;
			szUnit = "";

			if(szValue.Length < 1)
			{
				return false;
			}

			if(UnitList == null)
			{
				return false;
			}


			ArrayList UnitCapsList = new ArrayList();

			string szCaps = szValue.ToUpper();	// 단위 무시
			int i;
			for(i = 0; i < UnitList.Count; i++)
			{
				if(szCaps.EndsWith((string)UnitList[i]))
				{
					UnitCapsList.Add(UnitList[i]);	// 일단 찾으면 Add해둔다
				}
			}

			if(UnitCapsList.Count < 1)
			{
				return false;
			}

			szUnit = (string)UnitCapsList[0];		// 찾은 것들 중 제일 긴 것을 찾는다.
			for(i = 0; i < UnitCapsList.Count; i++)
			{
				if(szUnit.Length < ((string)UnitCapsList[i]).Length)
				{
					szUnit = (string)UnitCapsList[i];
				}
			}

			// Removal is done by length on the original-case text.
			szValue = szValue.Remove(szValue.Length - szUnit.Length, szUnit.Length);
			szCmdParam = szValue;

			return true;
		}
	
		// nFigureUnit은 변환할 단위를 정수 값으로 표시한 것.
		protected bool ConvertFigureUnit(string szValue, int nFigureUnit, ArrayList FigureUnitList, out string szChangedValue)
		{
			szChangedValue = szValue;

			if(szValue.Length < 1)
			{
				return false;
			}

			string szUnit;
			// The result is not needed here. Without a match, szUnit stays empty and szValue is
			// unchanged, which the override reads as no prefix.
			DeleteUnit(ref szValue, FigureUnitList, out szUnit);

			// This must run before OnConvertFigureUnit, because decimal.Parse with default styles
			// does not accept an exponent.
			if( !ConvertIndex(ref szValue) )	// e형 변환
			{
				return false;
			}

			if( !OnConvertFigureUnit(ref szValue, szUnit, nFigureUnit) )
			{
				return false;
			}

			szChangedValue = szValue;

			return true;
		}

		// 파생 클래스에서 재정의 한다. 인자에 바꾸고 싶은 단위의 정보와 단위값을 같이 넘겨 준다.
		// 그래서 szValue를 변환함.
		// nFigureUnit은 변환할 단위를 정수 값으로 표시한 것.
		protected virtual bool OnConvertFigureUnit(ref string szValue, string szUnit, int nFigureUnit)
		{
			try
			{
				double temp;
				// Rejects non-numeric text before decimal.Parse. A value outside the decimal range
				// still throws and is caught below.
				if (!double.TryParse(szValue, NumberStyles.Any, null, out temp))
				{
					return false;
				}
				decimal dParam = decimal.Parse(szValue);
				
				// Scales to the base unit by the input prefix, then divides by the target. For
				// example "2K" with FIGURE_M gives 2 × 1000 / 1000000 = 0.002.
				switch(szUnit)
				{				
					case "":
						dParam *= (new decimal(1));
						break;
					case "K":
						dParam *= (new decimal(1000));
						break;
					case "M":
						dParam *= (new decimal(1000000));
						break;
					case "G":
						dParam *= (new decimal(1000000000));
						break;
					default:
						return false;
				}

				switch(nFigureUnit)
				{
					case (int)FigureUnit.FIGURE_NOTHING:
						dParam *= (new decimal(1));
						break;
					case (int)FigureUnit.FIGURE_K:
						dParam /= (new decimal(1000));
						break;
					case (int)FigureUnit.FIGURE_M:
						dParam /= (new decimal(1000000));
						break;
					case (int)FigureUnit.FIGURE_G:
						dParam /= (new decimal(1000000000));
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

		// 일단 ConverUnit() 말고 OnConverUnit()은 값을 그대로 넘겨주고, nResolution 값만 0으로 안하면 오버라이드 되어서 값이 바뀌게 됨
		protected virtual bool ConvertResolution(string szValue, long nResolution, out string szConvertValue)
		{
			szConvertValue = szValue;

			// Zero skips this step. A positive value multiplies and a negative one divides by its
			// magnitude: 1.5 with 1000 gives 1500, and 1234 with -100 gives 12.
			if (nResolution == 0)	// 0이 들어오면 변환을 무시하자
			{
				return true;
			}

			try
			{
				decimal dParam = decimal.Parse(szValue);
				if(nResolution > 0)		// 주파수
				{
					dParam *= (decimal)nResolution;
				}
				else	// Delay time
				{
					nResolution = Math.Abs(nResolution);
					dParam /= (decimal)nResolution;
				}
				// The cast truncates toward zero. A result outside the long range throws and
				// returns false.
				szConvertValue = ((long)(dParam)).ToString();
			}
			catch(Exception)
			{
				return false;
			}
			return true;
		}
		
		// e형을 검사해서 변환해준다.
		// 8.65e+5 --> 865000, 122e-1 --> 12.2
		protected virtual bool ConvertIndex(ref string szValue)
		{
			// Non-exponent text returns true unchanged. The power of ten is built in decimal, so
			// "122e-1" becomes exactly 12.2.
			string szTemp = szValue;
			
			Regex r = new Regex(@"^[-+]?[0-9]*[.]?[0-9]+[eE]{1}[+-]?[0-9]+$");	// e형 즉 31.28e+3 . 총 형태
			if(!r.Match(szTemp).Success) 
			{
				return true;	// e 형이 아니므로 변화시킬 필요 없음.
			}
			
			r = new Regex(@"[eE]{1}[+-]?[0-9]+$");							// e+3, E-14를 검출
			// Remove(0, 1) drops the e and leaves the signed exponent for long.Parse.
			long lSign = long.Parse(r.Match(szTemp).Value.Remove(0, 1));	// 마지막 부호와 숫자 리턴 : e-3, E+14

			decimal dIndex = (decimal)(1.0);
			try
			{

				for(int i = 0; i < Math.Abs(lSign); i++)
				{
					if(lSign > 0)
					{
						dIndex*= (new decimal(10));
					}
					else
					{
						dIndex/= (new decimal(10));
					}
				}
				decimal dParam = decimal.Parse(r.Replace(szTemp, ""));
				dParam*= dIndex;
				szValue = dParam.ToString();
			}
			catch(Exception)
			{
				return false;
			}

			return true;
		}

		//Format("F0")	소수점이하 없이 출력
		//Format("F2")	소수점이하 2째자리까지 출력
		//Format("N0")	천단위 구분자 붙이기.
		protected virtual bool FormatValue(ref string szValue, string szFormat)
		{
			// A null or empty format leaves the converted text as it is.
			if(szFormat == null || szFormat == "")
			{
				return true;
			}

			bool flag = true;

			try
			{
				decimal dParam = decimal.Parse(szValue);
				szValue = dParam.ToString(szFormat);
			}
			catch(Exception)
			{
				flag = false;
			}

			return flag;
		}
		#endregion
	}
}
