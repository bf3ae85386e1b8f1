using System;

namespace GraphLibrary
{
	/// <summary>
	/// グラフ表示方式
	/// リアルタイム表示の際、デフォルト値はREWRITE
	/// オフライン表示の際、デフォルト値はCONTINUOS
	/// </summary>
	[Flags]
	public enum WriteType
	{
		/// <summary>
		/// 上書き
		/// </summary>
		REWRITE = 0,
		/// <summary>
		/// 重ね書き
		/// </summary>
		OVERWRITE = 1,
		/// <summary>
		/// 連続表示
		/// </summary>
		CONTINUOUS = 2,
		/// <summary>
		/// 連続表示 (several traces drawn over one another, each kept to its longest point count)
		/// </summary>
		MultiOver = CONTINUOUS
	}

	/// <summary>
	/// Numeric on/off values, matching the int Enabled field of WaveInfo.
	/// </summary>
	public enum intEnabledEnum
	{
		/// <summary>
		/// 非
		/// </summary>
		int_false = 0,
		/// <summary>
		/// 可
		/// </summary>
		int_true = 1
	}
}
