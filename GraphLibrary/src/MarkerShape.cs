using System;

namespace GraphLibrary
{
	/// <summary>
	/// グラフオブジェクトのマーカー形状列挙定数
	/// </summary>
	[Flags]
		public enum MarkerShape : int
	{
		/// <summary>
		/// 三角形 下向き
		/// </summary>
		TriangleDownDirection,
		/// <summary>
		/// 三角形 右向き
		/// </summary>
		TriangleRightDirection,
		/// <summary>
		/// 三角形左半分
		/// </summary>
		TriangleRightHalf,
		/// <summary>
		/// 三角形右半分
		/// </summary>
		TriangleLeftHalf,
		/// <summary>
		/// 四角形
		/// </summary>
		Square,
		/// <summary>
		/// Triangle pointing up, its tip on the marker point.
		/// </summary>
		TRIANGLE_UP,
		/// <summary>
		/// Diamond centred on the marker point.
		/// </summary>
		KEY_POINT
	}
}
