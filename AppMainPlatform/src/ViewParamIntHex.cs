using System;

namespace AppMainPlatform
{
	/// <summary>
	/// UIパラメータ整数16進数クラス
	/// </summary>
	public class ViewParamIntHex : ViewParamInteger
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="Id"></param>
		/// <param name="menu"></param>
		/// <param name="step"></param>
		/// <param name="updown"></param>
		/// <param name="enc"></param>
		public ViewParamIntHex(long Id, long menu, long step, Int64 updown, Int64 enc) : base(Id, menu, step)
		{
			this.ParameterType = ParamType.TypeHexadecimal;
		}

		/// <summary>
		/// 値をUI用のStringへ変換する
		/// </summary>
		protected override void UpdateDisplayValueImpl()
		{
			// Hex is uppercase with no prefix, and negative values show as 16 digits of two's
			// complement. The updown and enc arguments are not used.
			DisplayValue = Value.ToString("X");
			DisplayUnit = Unit;
		}
	}
}
