using System;

namespace AppMainPlatform
{
	/// <summary>
	/// UIパラメータ整数8進数クラス
	/// </summary>
	public class ViewParamIntOctal : ViewParamInteger
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="Id"></param>
		/// <param name="menu"></param>
		/// <param name="step"></param>
		/// <param name="updown"></param>
		/// <param name="enc"></param>
		public ViewParamIntOctal(long Id, long menu, long step, Int64 updown, Int64 enc) : base(Id, menu, step)
		{
			this.ParameterType = ParamType.TypeOctal;
		}

		/// <summary>
		/// 値をUI用のStringへ変換する
		/// </summary>
		protected override void UpdateDisplayValueImpl()
		{
			// Octal is shown with no prefix, and negative values show in two's complement form.
			DisplayValue = System.Convert.ToString(this.Value, 8);
			DisplayUnit = Unit;
		}
	}
}
