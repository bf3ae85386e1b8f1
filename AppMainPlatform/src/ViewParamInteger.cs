namespace AppMainPlatform
{
	/// <summary>
	/// UIパラメータ整数クラス
	/// </summary>
	public class ViewParamInteger : ViewParamNum
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="Id"></param>
		public ViewParamInteger(long Id) : base(Id)
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="Id"></param>
		/// <param name="menu"></param>
		/// <param name="step"></param>
		public ViewParamInteger(long Id, long menu, long step) : base(Id, menu, step)
		{
		}

		/// <summary>
		/// 表示文字列設定メソッド
		/// </summary>
		protected override void UpdateDisplayValueImpl()
		{
			// 末尾にスペースを挿入
			DisplayValue = Value.ToString() + " ";
			// A trailing space separates the number from the unit.
			DisplayUnit = Unit;
		}
	}
}
