using System;
using System.Collections;

namespace AppMainPlatform
{
	/// <summary>
    /// DBUnitCheck에 대한 요약 설명입니다.
	/// </summary>
	public sealed class DBUnitCheck : BaseUnitCheck
	{
		[FlagsAttribute] 
		public enum Option: int
		{
            // Note : ARRAY_NUM 을 추가할때는 꼭!!! UseUnit에 추가해줘야 겠죵??
			OPT_ALL,
		}
		[FlagsAttribute] 
		public enum FigureUnit : int
		{
			FIGURE_NOTHING= 0,
		}

		public DBUnitCheck(int opt) : base(opt)
		{
		}

		// Initialize() 가 호출인되는 순서는 부모 생성자 호출 다음 부터이니 재정의 한 메소드를 잘 이용하자.
		protected override void Initialize(int opt)
		{
			// With any opt other than OPT_ALL the list stays empty, so DeleteUnit finds no match
			// and every value is rejected.
			UseUnit = new ArrayList();
			if(opt == (int)Option.OPT_ALL)
			{
				UseUnit.Add("DB");
			}

			//DBm, DBmV 단위는 사용하지 않는다. 그래서 추가하지 않음
			UseFigureUnit = new ArrayList();
			UseFigureUnit.Add("");
		}

		/// <summary>
		/// Only an unprefixed value converted to FIGURE_NOTHING passes, with its magnitude
		/// unchanged. Anything else returns false.
		/// </summary>
		protected override bool OnConvertFigureUnit(ref string szValue, string szUnit, int nFigureUnit)
		{
			try
			{
				decimal dParam = decimal.Parse(szValue);

				switch(szUnit)
				{				
					case "":
						dParam *= (new decimal(1));
						break;
					default:
						return false;
				}
				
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
