using System;

namespace AppMainPlatform
{
	/// <summary>
	/// UIパラメータ整数2進数クラス
	/// </summary>
	public class ViewParamIntBinary : ViewParamInteger
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="Id"></param>
		/// <param name="menu"></param>
		/// <param name="step"></param>
		public ViewParamIntBinary(long Id, long menu, long step)
			: base(Id, menu, step)
		{
			this.ParameterType = ParamType.TypeBinary;
		}

		/// <summary>
		/// 表示文字列設定メソッド
		/// </summary>
		protected override void UpdateDisplayValueImpl()
		{
			// Negative values are formatted as 64-bit two's complement.
			this.DisplayValue = System.Convert.ToString(this.Value, 2);
			DisplayUnit = this.Unit;
		}
	}
}
